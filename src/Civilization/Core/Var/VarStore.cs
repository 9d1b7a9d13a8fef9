using System.Collections.Generic;

namespace Civilization.Core.Var
{
    /// <summary>
    /// A list of values handed from a caller to its callback. Values are read back in the order
    /// they were added through Position, which the writes do not move; an index reads a slot
    /// directly, counting every value whatever its type. Destroy returns the store to a pool.
    /// </summary>
    public class VarStore
    {
        private static readonly Stack<VarStore> mPool = new Stack<VarStore>();
        private readonly List<object> mValues = new List<object>();

        public static VarStore CreateVarStore()
        {
            lock (mPool)
            {
                return mPool.Count > 0 ? mPool.Pop() : new VarStore();
            }
        }

        /// <summary>
        /// The next slot that a read without an index takes.
        /// </summary>
        public int Position { get; set; }

        public int Count
        {
            get { return mValues.Count; }
        }

        public void Clear()
        {
            mValues.Clear();
            Position = 0;
        }

        public void Destroy()
        {
            Clear();
            lock (mPool)
            {
                if (!mPool.Contains(this))
                {
                    mPool.Push(this);
                }
            }
        }

        public void AddInt(int value)
        {
            mValues.Add(value);
        }

        public void AddString(string value)
        {
            mValues.Add(value);
        }

        public void AddObject(object value)
        {
            mValues.Add(value);
        }

        public void AddDelegate(System.Delegate value)
        {
            mValues.Add(value);
        }

        private object Next()
        {
            if (Position < 0 || Position >= mValues.Count)
            {
                return null;
            }
            return mValues[Position++];
        }

        private object At(int index)
        {
            return index >= 0 && index < mValues.Count ? mValues[index] : null;
        }

        public string GetString()
        {
            return Next() as string;
        }

        public string GetString(int index)
        {
            return At(index) as string;
        }

        public object GetObject()
        {
            return Next();
        }

        public System.Delegate GetDelegate()
        {
            return Next() as System.Delegate;
        }

        public System.Delegate GetDelegate(int index)
        {
            return At(index) as System.Delegate;
        }
    }
}
