/*
 * Indexes building level-up rows by building type and then by level, and answers two lookups: one
 * row, or the highest level for a type. The serialized array mArrays becomes a two-level map on
 * the first query through InitDic, guarded by the Init flag. Destroy clears the map and resets the
 * flag, so the next query rebuilds it.
 */
using Civilization.Lanuch.Utils;
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class InnerCityLevelupSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "InnerCityLevelup";
        [SerializeField]
        private InnercityLevelupInfo[] mArrays = null;
        /// <summary>
        /// The outer key is BuildType and the inner key is Level. Only InitDic fills it.
        /// </summary>
        private Dictionary<int, DictionaryEx<int, InnercityLevelupInfo>> mBuildLevelupDic;
        private bool Init = false;
        private void InitDic()
        {
            if (mBuildLevelupDic == null)
            {
                mBuildLevelupDic = new Dictionary<int, DictionaryEx<int, InnercityLevelupInfo>>();
            }
            // Clearing first means a rebuild after Destroy starts empty while reusing the same
            // outer dictionary instance.
            mBuildLevelupDic.Clear();
            InnercityLevelupInfo lvlup = null;
            for (int i = 0; i < mArrays.Length; i++)
            {
                lvlup = mArrays[i];
                if(lvlup != null)
                {
                    DictionaryEx<int, InnercityLevelupInfo> dicLvUp = null;
                    if (mBuildLevelupDic.ContainsKey(lvlup.BuildType))
                    {
                        dicLvUp = mBuildLevelupDic[lvlup.BuildType];
                        // A repeated (BuildType, Level) pair keeps the later array entry. For rows
                        // [type 3 level 2 A, type 3 level 2 B], B ends up at [3][2].
                        if (dicLvUp.ContainsKey(lvlup.Level))
                        {
                            dicLvUp[lvlup.Level] = lvlup;
                        }
                        else
                        {
                            dicLvUp.Add(lvlup.Level, lvlup);
                        }
                    }
                    else
                    {
                        // The first row seen for a type creates that type's inner map, so no inner
                        // map is ever empty.
                        dicLvUp = new DictionaryEx<int, InnercityLevelupInfo>();
                        dicLvUp.Add(lvlup.Level, lvlup);
                        mBuildLevelupDic.Add(lvlup.BuildType, dicLvUp);
                    }
                }          
            }
            Init = true;
            return;
        }
        /// <summary>
        /// Returns the row for the given type and level, or null when either key is absent. The map
        /// is built on first use.
        /// </summary>
        public InnercityLevelupInfo GetInnercityLevelupInfo(int mType, int mlevel)
        {
            if(!Init)
            {
                InitDic();
            }
            if (mBuildLevelupDic.ContainsKey(mType))
            {
                var tInnerCityLevelupDic = mBuildLevelupDic[mType];
                if(tInnerCityLevelupDic != null && tInnerCityLevelupDic.Count > 0)
                {
                    if (tInnerCityLevelupDic.ContainsKey(mlevel))
                    {
                        return tInnerCityLevelupDic[mlevel];
                    }
                }             
            }
          
            return null;
        }
        
        public int GetBuildMaxLevel(int mType)
        {
            if (!Init)
            {
                InitDic();
            }
            if (mBuildLevelupDic.ContainsKey(mType))
            {
                var tInnerCityLevelupDic = mBuildLevelupDic[mType];
                if(tInnerCityLevelupDic != null && tInnerCityLevelupDic.Count > 0)
                {
                    // Starts at 0, so a type whose rows all have level 0 or below reports 0, the
                    // same as an unknown type. For levels 1, 2 and 5 the loop ends with 5.
                    int iMaxLevel = 0;
                    InnercityLevelupInfo innerLvUp = null;
                    // Walks the inner map by position through GetValue, because every entry must
                    // be checked to find the largest Level.
                    for (int i=0;i< tInnerCityLevelupDic.Count;i++)
                    {
                        innerLvUp = tInnerCityLevelupDic.GetValue(i);
                        if(innerLvUp != null &&innerLvUp.Level >iMaxLevel)
                        {
                            iMaxLevel = innerLvUp.Level;
                        }
                    }
                    return iMaxLevel;
                }
             
            }
            return 0;
        }

        public override void Destroy()
        {
            if (mBuildLevelupDic != null)
            {
                mBuildLevelupDic.Clear();
            }
            mArrays = null;
            // Clearing the flag makes a later lookup run InitDic again.
            Init = false;
            base.Destroy();
        }
    }
}
