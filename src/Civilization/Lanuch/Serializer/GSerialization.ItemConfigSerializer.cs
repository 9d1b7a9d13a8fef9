/*
 * Indexes item configuration rows by their string ID on first use and serves the full list, a
 * single row, or a check for rows whose Script is "WorldNpc". Init is lazy and guarded by bInit.
 * Destroy clears the dictionary and the flag, so the next call rebuilds.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class ItemConfigSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "ItemConfig";
        [SerializeField]
        private ItemConfigInfo[] mArrays = null;
        private Dictionary<string,ItemConfigInfo> dictionary= null;
        private bool bInit = false;
        private void  Init()
        {
            // With a null array the flag stays false and the dictionary is never created, so every
            // call retries Init and lookups return null.
            if(mArrays != null)
            {
                if (!bInit) {
                    if (dictionary == null) dictionary = new Dictionary<string, ItemConfigInfo> ();
                    dictionary.Clear();
                    ItemConfigInfo info = null;
                    for (int i=0; i < mArrays.Length; i++)
                    {
                        info = mArrays [i];
                        // A repeated ID keeps the first row. Null rows are skipped.
                        if (info != null && !dictionary.ContainsKey (info.ID)) {
                            dictionary.Add (info.ID, info);
                        }
                    }
                }
                bInit = true;
            }
        }

        /// <summary>
        /// Runs Init as a side effect, then returns the serialized array itself rather than the
        /// dictionary.
        /// </summary>
        public ItemConfigInfo[] GetItemList()
        {
            if (!bInit) {
                Init ();
            }
            return mArrays;
        }
        public ItemConfigInfo GetItemConfigInfo(string strConfigID)
        {
            if (!bInit) {
                Init ();
            }
            ItemConfigInfo result = null;
            if (dictionary != null && dictionary.TryGetValue (strConfigID, out result)) {
                return result;
            }
            return null;
        }
        /// <summary>
        /// itemConfig receives the found row even when its Script is not "WorldNpc"; in that case
        /// the method returns false. It receives null when the ID is missing. If the dictionary is
        /// null, itemConfig keeps whatever value the caller passed in.
        /// </summary>
        public bool GetItemConfigInfo(string strConfigID,ref ItemConfigInfo itemConfig)
        {
            if (!bInit) {
                Init ();
            }

            if(dictionary != null && dictionary.TryGetValue(strConfigID, out itemConfig) && itemConfig != null && itemConfig.Script == "WorldNpc")
            {
                return true;
            }
            return false;
        }
        public override void Destroy()
        {
            mArrays = null;
            if(dictionary != null)
            {
                dictionary.Clear();
            }
            bInit = false;
            base.Destroy();
        }
    }
}
