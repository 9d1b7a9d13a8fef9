/*
 * Looks up a percent value for each building type and level. InitDic, run lazily by GetInfo, folds
 * each row's PercentBuildID and BuildLevel into one int key with GetKey and stores the row under
 * that key. GetPercent builds the same key from its arguments and reads the row's Percent,
 * returning 0 when no row exists.
 */
using System.Collections.Generic;
using UnityEngine;
using Civilization.Lanuch;
using Civilization.Launch;
using Civilization.Launch.Helpers;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
    public class PercentBuildSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "PercentBuild";

        [SerializeField]
        private PercentBuildInfo[] mArrays;

        private Dictionary<int, PercentBuildInfo> mFunctionDic;

        //比率
        public const int Ratio = 10000;

        private bool Init = false;

        /// <summary>
        /// Packs type and level as type * 10000 + level, so type 3 at level 12 gives 30012. Levels
        /// must stay below 10000, or two different pairs can produce the same key.
        /// </summary>
        public int GetKey(int buildType, int buildLevel)
        {
            return buildType * Ratio + buildLevel;
        }

        private void InitDic()
        {
            if (this.mFunctionDic == null)
            {
                this.mFunctionDic = new Dictionary<int, PercentBuildInfo>();
            }
            mFunctionDic.Clear();
            PercentBuildInfo info = null;
            for (int i = 0; i < this.mArrays.Length; i++)
            {
                info = this.mArrays[i];
                if (info != null)
                {
                    int key = GetKey(info.PercentBuildID, info.BuildLevel);

                    // Add throws on a repeated key, so the table must hold each type and level
                    // pair only once.
                    this.mFunctionDic.Add(key, info);
                }
            }
            this.Init = true;
        }

        /// <summary>
        /// Expects a key already built by GetKey. It logs an error and returns null when the key is
        /// not present.
        /// </summary>
        public PercentBuildInfo GetInfo(int key)
        {
            if (!this.Init)
            {
                this.InitDic();
            }
            PercentBuildInfo info = null;
            if (this.mFunctionDic.TryGetValue(key, out info))
            {
                return info;
            }
            global::Civilization.Launch.Helpers.LogHelper.LogError("PercentBuildInfo key is null!!!"); 
            return null;
        }

        /// <summary>
        /// A miss is logged twice, once by GetInfo and once here, and the caller gets 0.
        /// </summary>
        public int GetPercent(int fResType,int fResLevel)
        {
            int key = GetKey(fResType, fResLevel);
            PercentBuildInfo info = GetInfo(key);
            if (info != null)
            {
                return info.Percent;
            }
            else
            {
                global::Civilization.Launch.Helpers.LogHelper.LogError("GetPercent is error! fResType:" + fResType + "  fResLevel:" + fResLevel);
                return 0;
            }
        }

        public override void Destroy()
        {
            if (this.mFunctionDic != null)
            {
                this.mFunctionDic.Clear();
            }
            this.mArrays = null;
            base.Destroy();
        }

    }

}
