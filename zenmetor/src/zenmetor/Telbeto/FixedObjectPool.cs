/*
 * Lock-guarded fixed-size stack of preallocated T instances; position counts available items,
 * GetObject pops and ReturnObject pushes.
 */
using System;

namespace zenmetor.Telbeto
{
	public sealed class FixedObjectPool<T>
		where T : new()
	{
		private int position;
		private T[] objects;
		
		public FixedObjectPool(int size)
		{
			objects = new T[size];
			for (int i = 0; i < objects.Length; i++)
			{
				// Reference types get a fresh instance; value types just hold default(T).
				objects[i] = default(T) == null ? new T() : default(T);
			}
			position = objects.Length;
		}

		public T GetObject()
		{
			lock (this)
			{
				if (position > 0)
				{
					return objects[--position];
				}
				// An empty pool throws instead of growing.
				throw new OutOfMemoryException();
			}
		}

		public void ReturnObject(T obj)
		{
			lock (this)
			{
				if (position < objects.Length)
				{
					objects[position++] = obj;
				}
				else
				{
					throw new IndexOutOfRangeException();
				}
			}
		}
	}
}
