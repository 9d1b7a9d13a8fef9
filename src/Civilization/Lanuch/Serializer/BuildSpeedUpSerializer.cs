/*
 * Groups the serialized speed-up rows into a two-level index, first by Type and then by ID, built
 * on the first call to any accessor. GetDic returns the ID map for one type. One overload of
 * GetBuildSpeedUpInfo looks up by type and ID, and the other scans a type's rows for a ConfigID.
 * Destroy clears the index, drops the array and resets the flag.
 */
using UnityEngine;
using Civilization.Lanuch.Utils;
namespace Civilization.Lanuch.Serializer
{
    public class BuildSpeedUpSerializer:Serializer
    {
        public const string             FileName            = "BuildSpeedUp";

        [SerializeField]
		BuildSpeedUpInfo[]				mArrays;

        /// <summary>
        /// The outer key is the row's Type and the inner key its ID; for example, rows (Type 1, ID
        /// 10) and (Type 1, ID 11) share one inner map under key 1.
        /// </summary>
        DictionaryEx<int, DictionaryEx<int, BuildSpeedUpInfo>> mSpeedUpInfoDic;

        bool Init = false;

        void InitDic()
        {
            if (mSpeedUpInfoDic == null)
            {
                mSpeedUpInfoDic = new DictionaryEx<int, DictionaryEx<int, BuildSpeedUpInfo>>();
            }
            mSpeedUpInfoDic.Clear();

            BuildSpeedUpInfo mInfo = null;
            // With a null array the loop runs zero times and the index stays empty.
            for (int i = 0; mArrays != null && i < mArrays.Length; i++)
            {
                mInfo = mArrays[i];
                if (mInfo != null)
                {
                    if (mSpeedUpInfoDic.ContainsKey(mInfo.Type))
                    {
                        // Within a type, the first row for an ID is kept and later duplicates are
                        // ignored.
                        if (!mSpeedUpInfoDic[mInfo.Type].ContainsKey(mInfo.ID))
                        {
                            mSpeedUpInfoDic[mInfo.Type].Add(mInfo.ID, mInfo);
                        }
                    }
                    else
                    {
                        // The first row of a new Type creates that type's inner map.
                        DictionaryEx<int, BuildSpeedUpInfo> tempDic = new DictionaryEx<int, BuildSpeedUpInfo>();
                        tempDic.Add(mInfo.ID, mInfo);
                        mSpeedUpInfoDic.Add(mInfo.Type, tempDic);
                    }
                }
            }
            // The flag becomes true only when an array was present, so with a null array every
            // accessor call rebuilds again.
            Init = mArrays != null;
        }

        public DictionaryEx<int, BuildSpeedUpInfo> GetDic( int type )
        {
            if( !Init )
            {
                InitDic();
            }
            DictionaryEx<int, BuildSpeedUpInfo> tempDic = null;
            if (mSpeedUpInfoDic.TryGetValue(type, out tempDic))
            {
                // Returns the stored inner map itself, or null for an unknown type.
                return tempDic;
            }
            return null;
        }

        public BuildSpeedUpInfo GetBuildSpeedUpInfo(int type, int mID)
        {
            if (!Init)
            {
                InitDic();
            }
            DictionaryEx<int, BuildSpeedUpInfo> tempDic = null;
            if (mSpeedUpInfoDic.TryGetValue(type, out tempDic))
            {
                BuildSpeedUpInfo mInfo = null;
                if (tempDic.TryGetValue(mID, out mInfo))
                {
                    return mInfo;
                }
            }

            return null;
        }
        
        public BuildSpeedUpInfo GetBuildSpeedUpInfo(int type, string mConfigID)
        {
            if (!Init)
            {
                InitDic();
            }
            DictionaryEx<int, BuildSpeedUpInfo> tempDic = null;
            if (mSpeedUpInfoDic.TryGetValue(type, out tempDic))
            {
                BuildSpeedUpInfo mInfo = null;
                // Walks the type's entries by position through GetValue and returns the first
                // whose ConfigID equals the argument; returns null if the type or the ConfigID is
                // absent.
                for (int i = 0; i < tempDic.Count; i++)
                {
                    mInfo = tempDic.GetValue(i);
                    if (mInfo != null)
                    {
                        if (mInfo.ConfigID.Equals(mConfigID))
                        {
                            return mInfo;
                        }
                    }
                }
            }

            return null;
        }

        public override void Destroy()
        {
            if (mSpeedUpInfoDic != null)
            {
                mSpeedUpInfoDic.Clear();
            }
            mArrays = null;
            Init = false;

            base.Destroy();
        }
    }
}
