using System;

namespace pellaNo.Collections
{
	/// <summary>
	/// A fixed size generic pool.
	/// No references shall be leaked for this class to handle memory correctly (so no reference should exist outside the pool for a given value).
	/// </summary>
	public class gtPool<T> where T : class, new()
	{
		public delegate bool gtPoolIterationCb(T pItem, object pUserData);

		public class gtPoolUnit
		{
			public T		value;
			public gtPoolUnit next;
			public gtPoolUnit prev;

			public bool		isValid;

			public gtPoolUnit()
			{
				this.value	= new T();
			}
		}

		private gtPoolUnit		deadPool;
		private gtPoolUnit		alivePool;

		private gtPoolUnit		endUnit;		/* cached last item in the iterations */

		private gtPoolUnit[]	units;
		private int				count;

		/// <summary>
		/// Create a pool with the provided amount of slots.
		/// </summary>
		public gtPool(int size)
		{
			units		= new gtPoolUnit[size];
			Populate();

			deadPool	= units[0];
			alivePool	= null;

			endUnit		= null;

			count		= 0;
		}

		/// <summary>
		/// Get the number of alive items
		/// </summary>
		public int Count
		{
			get 
			{ 
				return count; 
			}
		}

		/// <summary>
		/// Get the total of slots
		/// </summary>
		public int Size
		{
			get 
			{ 
				return units != null ? units.Length : 0; 
			}
		}

		/// <summary>
		/// Warning: no reference shall be leak for be pool to handle memory correctly (so no reference should exist outside the pool for a given value)
		/// </summary>
		public void Destroy()
		{
			if(alivePool != null)
			{
				gtLogger.LogError("collections", BlErrorCode.kBadData, string.Empty);
			}
			deadPool	= null;
			units		= null;
		}

		public bool CanReserve()
		{
			return deadPool != null;
		}


		/// <summary>
		/// Throws an OutOfMemoryException if no more free slots
		/// </summary>
		public T Reserve()
		{
			if(deadPool == null)
			{
				throw new OutOfMemoryException();
			}

			gtPoolUnit poolUnit	= deadPool;
			deadPool = deadPool.next;

			poolUnit.prev		= null;
			poolUnit.next		= alivePool;

			if(alivePool != null)
			{
				alivePool.prev = poolUnit;
			}

			alivePool 			= poolUnit;

			if(endUnit == null)
			{
				endUnit			= poolUnit;
			}

			count++;

			poolUnit.isValid	= true;

			return poolUnit.value;
		}

		public T Reserve(out T val)
		{
			T ret	= Reserve();
			val 	= ret;
			return ret;
		}

		public void ReleaseAll(gtPoolIterationCb cleanupCb, object userData)
		{
			{
				gtPoolUnit cur = alivePool;
				while(cur != null)
				{
					if(cleanupCb != null)
					{
						cleanupCb(cur.value, userData);
					}
					gtPoolUnit next 	= cur.next;

					cur.next 			= deadPool;
					deadPool 			= cur;
					cur.isValid 		= false;
					cur 				= next;
				}

				alivePool	= null;
			}

			endUnit 	= null;
			count 		= 0;
		}

		public void ReleaseAll()
		{
			ReleaseAll(null, null);
		}

		public void Release(T value)
		{
			Release(null, value);
		}

		public void Release(gtPoolIterationCb cleanupCb, T value)
		{
			gtPoolUnit prevAlivePool	= GetPoolUnitFromValue(value);
			if (prevAlivePool == null)
			{
				//Cant find value
				gtLogger.LogError("collections", BlErrorCode.kBadHandle, string.Empty);
				return;
			}

			if (cleanupCb != null)
				cleanupCb(prevAlivePool.value, null);

			//Update endpool
			if (prevAlivePool == endUnit)
				endUnit			= endUnit.prev;

			//Unbound alive pool
			gtPoolUnit prev		= prevAlivePool.prev;
			gtPoolUnit next		= prevAlivePool.next;

			if (prev != null)
			{
				prev.next		= next;

				if(next != null)
				{
					next.prev	= prev;
				}

			}
			else
			{
				alivePool		= next;
				if (next != null)
				{
					next.prev	= null;
				}
			}

			//Bind it into the deadPool
			prevAlivePool.isValid 	= false;
			prevAlivePool.next		= deadPool;
			deadPool				= prevAlivePool;

			count--;
		}

		public T GetEnd()
		{
			return endUnit == null ? null : endUnit.value;
		}

		public gtPoolIterator<T> GetIterator()
		{
			return new gtPoolIterator<T>(this);
		}

		public bool IterationHasNext(T last)
		{
			if(last == null)
			{
				return alivePool != null;
			}

			gtPoolUnit unit = GetPoolUnitFromValue(last);

			//last is into the alivePool
			return unit.next != null;
		}

		public T IterationNext(T last)
		{
			if(last == null)
			{
				return alivePool == null ? null : alivePool.value;
			}

			gtPoolUnit unit	= GetPoolUnitFromValue(last);

			if(unit.next == null)
			{
				return null;
			}
			else
			{
				return unit.next.value;
			}
		}
		public T IterationPrevious(T last)
		{
			if(last == null)
			{
				return alivePool == null ? null : alivePool.value;
			}

			gtPoolUnit unit	= GetPoolUnitFromValue(last);

			if(unit.prev == null)
			{
				return null;
			}
			else
			{
				return unit.prev.value;
			}
		}

		public T GetRandom()
		{
			if(alivePool == null)
			{
				return null;
			}

			gtPoolUnit retPool 	= alivePool;
			int cur				= gtHelpers.Random_NextInt(0, count - 1);

			for(int i=0;i<cur;i++)
			{
				retPool	= retPool.next;
				if(retPool == null)
				{
					return null;
				}
			}

			return retPool.value;
		}


		private gtPoolUnit GetPoolUnitFromValue(T value) 
		{
			if (alivePool != null)
			{
				gtPoolUnit val		= alivePool;
				int len = count;
				for (int i = 0; i < len; ++i)
				{
					if (val.value == value)
						return val;

					val = val.next;
					if(val == null)
					{
						//Should not happend
						break;
					}
				}
			}

			return null;
		}
			
		private void Populate()
		{
			for(int i=units.Length-1;i>=0;i--)
			{
				units[i] = new gtPoolUnit();

				if(i < units.Length - 1)
				{
					units[i].next = units[i+1];
				}
				else
				{
					units[i].next = null;
				}
			}
		} 
	}
}
