/*
 * Walks a gtPool's alive items by remembering only the last value returned. A null current value
 * means the walk has not started, and each step asks the pool to find that value's neighbour.
 */
namespace pellaNo.Collections
{
	/// <summary>
	/// Used by gtPool to make iteration on pool
	/// </summary>
	public class gtPoolIterator<T> where T : class, new()
	{
		private gtPool<T>	parent;
		/// <summary>
		/// Starts null, so the first Next or Prev returns the pool's most recently reserved item.
		/// </summary>
		private T			currentValue;

		public gtPoolIterator(gtPool<T> parent)
		{
			this.parent	= parent;
		}

		public bool HasNext()
		{
			return parent.IterationHasNext(currentValue);
		}

		public T Next()
		{
			currentValue	= parent.IterationNext(currentValue);
			return currentValue;
		}

		public T Prev()
		{
			currentValue	= parent.IterationPrevious(currentValue);
			return currentValue;
		}

		public static gtPoolIterator<T> operator++(gtPoolIterator<T> iter)
		{
			iter.currentValue = iter.parent.IterationNext(iter.currentValue);
			return iter;
		}

		public static gtPoolIterator<T> operator--(gtPoolIterator<T> iter)
		{
			iter.currentValue = iter.parent.IterationPrevious(iter.currentValue);
			return iter;
		}
	}
}
