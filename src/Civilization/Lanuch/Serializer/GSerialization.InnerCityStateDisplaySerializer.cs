/*
 * Builds a lookup of state-display rows, split by row Type into building entries (Type 0) and NPC
 * entries (Type 1), on first query. Building rows are keyed by BuildType.GenerateKey(FuncID), and
 * NPC rows are keyed by NpcID. Each of the two GetInnerCityStateDisplayInfo overloads reads only
 * its own bucket. Destroy clears the map and the flag so the next query rebuilds it.
 */
using Civilization.Lanuch.Utils;
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class InnerCityStateDisplaySerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "InnerCityStateDisplay";
        #region Static
        /// <summary>
        /// These values match InnerCityStateDisplayInfo.Type and select the bucket in the outer
        /// dictionary.
        /// </summary>
        private const int BuildType = 0;
        private const int NpcType   = 1;
        #endregion        
        [SerializeField]
        private InnerCityStateDisplayInfo[] mArrays = null;
        /// <summary>
        /// Outer key is the row Type. Inner key is NpcID for NPC rows and the generated
        /// build/function key for all other rows.
        /// </summary>
        private Dictionary<int, Dictionary<int, InnerCityStateDisplayInfo>> dictionary = null;
        private bool bInit = false;
        private void Init()
        {
            if (!bInit)
            {
                if (dictionary == null) dictionary = new Dictionary<int, Dictionary<int, InnerCityStateDisplayInfo>>();
                dictionary.Clear();
                if (mArrays != null && mArrays.Length > 0)
                {
                    InnerCityStateDisplayInfo info = null;
                    for (int i = 0; i < mArrays.Length; i++)
                    {
                        info = mArrays[i];
                        if (info != null)
                        {
                            int nType = info.Type;
                            // Any Type other than 1 is keyed as a building row, but only buckets 0
                            // and 1 are ever queried.
                            int key = nType == NpcType ? info.NpcID : info.BuildType.GenerateKey(info.FuncID);
                            // The first row of a Type creates its bucket. After that, a repeated
                            // key keeps the first row and later duplicates are dropped.
                            if (!dictionary.ContainsKey(nType))
                            {
                                Dictionary<int, InnerCityStateDisplayInfo> innerCitys = new Dictionary<int, InnerCityStateDisplayInfo>();
                                innerCitys.Add(key, info);
                                dictionary.Add(nType, innerCitys);
                            }
                            else
                            {
                                var innerCitys = dictionary[nType];
                                if (innerCitys != null && !innerCitys.ContainsKey(key))
                                {
                                    innerCitys.Add(key, info);
                                }
                            }
                        }
                    }
                }
                // The flag is set even when mArrays is null or empty, leaving an empty dictionary
                // that makes every lookup return null.
                bInit = true;
            }
        }
        /// <summary>
        /// Looks in bucket 0 with the same GenerateKey combination used when indexing. It returns
        /// null when the bucket or key is missing.
        /// </summary>
        public InnerCityStateDisplayInfo GetInnerCityStateDisplayInfo(int mBuildType, int FuncID)
        {
            if (!bInit)
            {
                Init();
            }
            Dictionary<int, InnerCityStateDisplayInfo> innerCitys = null;
            InnerCityStateDisplayInfo result = null;
            if (dictionary.TryGetValue(BuildType, out innerCitys) && innerCitys != null && innerCitys.Count > 0)
            {
                int key = mBuildType.GenerateKey(FuncID);
                innerCitys.TryGetValue(key, out result);
            }
            return result;
        }
        /// <summary>
        /// Looks up an NPC row by its raw NpcID in bucket 1. It returns null when nothing matches.
        /// </summary>
        public InnerCityStateDisplayInfo GetInnerCityStateDisplayInfo(int NpcID)
        {
            if (!bInit)
            {
                Init();
            }
            Dictionary<int, InnerCityStateDisplayInfo> innerCitys = null;
            InnerCityStateDisplayInfo result = null;
            if (dictionary.TryGetValue(NpcType, out innerCitys) && innerCitys != null && innerCitys.Count > 0)
            {
                innerCitys.TryGetValue(NpcID, out result);
            }

            return result;
        }
        public override void Destroy()
        {
            mArrays = null;
            if (dictionary != null)
            {
                dictionary.Clear();
            }
            // Resetting bInit makes the next lookup call Init again.
            bInit = false;
            base.Destroy();
        }
    }
}
