using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    /// <summary>
    /// Keeps objects handed back for reuse, up to maxSize of them; further ones are let go.
    /// </summary>
    public sealed class DynamicObjectPool<T>
    {
        private readonly Stack<T> objects = new Stack<T>();
        private readonly int maxSize;

        public DynamicObjectPool() : this(16)
        {
        }

        public DynamicObjectPool(int maxSize)
        {
            this.maxSize = maxSize;
        }

        public void ReturnObject(T obj)
        {
            lock (objects)
            {
                if (objects.Count < maxSize)
                {
                    objects.Push(obj);
                }
            }
        }
    }
}
