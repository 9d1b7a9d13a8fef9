/*
 * Keeps a Dictionary plus a parallel key list, mList, that records keys in insertion order so
 * entries can be reached by position as well as by key. The hidden Add, Remove, indexer and Clear
 * keep the two in step, and the index getters read a key from mList and then look it up in the
 * base dictionary. Because these members hide rather than override, only calls made through a
 * DictionaryEx-typed reference update mList.
 */
using System;
using System.Collections.Generic;

namespace Civilization.Lanuch.Utils
{
    public class DictionaryEx<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public List<TKey> mList = new List<TKey>();

        public DictionaryEx() : base() { }

        public DictionaryEx(IEqualityComparer<TKey> comparer) : base(comparer) { }

        /// <summary>
        /// Keys are listed in the order the source dictionary enumerates them.
        /// </summary>
        public DictionaryEx(Dictionary<TKey, TValue> value) : base(value)
        {
            mList = new List<TKey>();
            mList.AddRange(value.Keys);
        }

        /// <summary>
        /// Key is listed after base.Add, so a duplicate key throws before it reaches mList.
        /// </summary>
        public new void Add(TKey tkey, TValue tvalue)
        {
            base.Add(tkey, tvalue);
            mList.Add(tkey);
        }

        public new bool Remove(TKey tkey)
        {
            bool value = base.Remove(tkey);

            if (value)
            {
                // Matches with the dictionary's own Comparer, so a key removed under a custom
                // equality is found in the list too; while mList mirrors the dictionary, the
                // search finds it.
                mList.RemoveAt(mList.FindIndex(key => Comparer.Equals(key, tkey)));
            }
            return value;
        }

        public new TValue this[TKey tkey]
        {
            get
            {
                return base[tkey];
            }
            // An existing key keeps its position in mList and only its value changes; a new key
            // goes through Add and is appended.
            set
            {
                if (this.ContainsKey(tkey)) base[tkey] = value;
                else
                    Add(tkey, value);
            }
        }

        /// <summary>
        /// Reads the key at index and fetches its value; an index outside 0..Count-1 or a null key
        /// gives false and default.
        /// </summary>
        public bool GetTryValue(int index, out TValue value)
        {
            TKey ikey;
            if (index >= 0 && index < mList.Count && GetTryKey(index, out ikey) && ikey != null)
            {
                base.TryGetValue(ikey, out value);
                return true;
            }
            value = default(TValue);
            return false;
        }

        public bool GetTryKey(int index, out TKey value)
        {
            if (index >= 0 && index < mList.Count)
            {
                value = mList[index];
                return true;
            }
            else
            {
                value = default(TKey);
                return false;
            }
        }

        public TValue GetValue(int index)
        {
            if (mList == null)
            {
                return default(TValue);
            }
            // Out-of-range indexes return default instead of throwing: with three keys, index 3 or
            // -1 gives default(TValue).
            if (index < 0 || index > mList.Count - 1)
            {
                return default(TValue);
            }
            TKey tkey = mList[index];
            TValue value;
            if (tkey != null && base.TryGetValue(tkey, out value))
            {
                return value;
            }
            return default(TValue);
        }

        public TKey GetKey(int index)
        {
            if (mList == null)
            {
                return default(TKey);
            }
            if (index < 0 || index > mList.Count - 1)
            {
                return default(TKey);
            }
            return mList[index];
        }

        public new void Clear()
        {
            mList.Clear();
            base.Clear();
        }
    }
}
