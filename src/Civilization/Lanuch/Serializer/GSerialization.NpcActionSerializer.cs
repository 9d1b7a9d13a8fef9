/*
 * Indexes NPC action rows by ID the first time an action is requested. Init runs once behind
 * bInit, GetNpcAction reads the resulting map, and Destroy clears both the map and the flag.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class NpcActionSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "NpcAction";
        [SerializeField]
        private NpcActionInfo[] mArrays = null;
        private Dictionary<int, NpcActionInfo> dictionary = null;
        private bool bInit = false;
        private void Init()
        {
            if (!bInit)
            {
                // Only a non-empty array creates and fills the dictionary. Otherwise the flag is
                // still set and lookups return null.
                if (mArrays != null && mArrays.Length > 0)
                {
                    if (dictionary == null) dictionary = new Dictionary<int, NpcActionInfo>();
                    dictionary.Clear();
                    NpcActionInfo info = null;
                    for (int i = 0; i < mArrays.Length; i++)
                    {
                        info = mArrays[i];
                        // The first row for an ID wins, and null rows are ignored.
                        if (info != null && !dictionary.ContainsKey(info.ID))
                        {
                            dictionary.Add(info.ID, info);
                        }
                    }
                }
                bInit = true;

            }
        }
        /// <summary>
        /// Returns the action for the ID, or null when the dictionary is missing or lacks that key.
        /// </summary>
        public NpcActionInfo GetNpcAction(int id)
        {
            if (!bInit)
            {
                Init();
            }
            NpcActionInfo result = null;
            if (dictionary != null && dictionary.TryGetValue(id, out result))
            {
                return result;
            }
            return null;
        }
        public override void Destroy()
        {
            mArrays = null;
            bInit = false;
            if (dictionary != null) dictionary.Clear();
            base.Destroy();
        }
    }
}
