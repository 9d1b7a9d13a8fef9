/*
 * Maps a RedifType and Level pair to its recruiting row. InitDic, run on the first lookup, stores
 * each row under a key from LaunchUtils.GenerateKey. GetRecruitingredifInfo builds the same key to
 * read the row back.
 */
using UnityEngine;
using System.Collections.Generic;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
    public class RecruitingRedifSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "RecruitingRedif";

        [SerializeField]
        private RecruitingredifInfo[] mArrays;

        /// <summary>
        /// Filled by InitDic. For rows that share a key, only the first in array order is kept.
        /// </summary>
        private Dictionary<int, RecruitingredifInfo> mRecruitingredifInfoDic;
        private bool Init = false;

        void InitDic()
        {
            if (this.mRecruitingredifInfoDic == null)
            {
                this.mRecruitingredifInfoDic = new Dictionary<int, RecruitingredifInfo>();
            }
            mRecruitingredifInfoDic.Clear();
            RecruitingredifInfo info = null;
            for (int i = 0; i < this.mArrays.Length; i++)
            {
                info = this.mArrays[i];
                if (info != null)
                {
                    // Lookup makes the same GenerateKey call, so the two must stay in step for
                    // rows to be found.
                    int key = LaunchUtils.GenerateKey(info.RedifType, info.Level);
                    if (!this.mRecruitingredifInfoDic.ContainsKey(key))
                    {
                        this.mRecruitingredifInfoDic.Add(key, info);
                    }
                }
            }

            this.Init = true;
        }

        /// <summary>
        /// Returns null, without logging, when no row has the pair.
        /// </summary>
        public RecruitingredifInfo GetRecruitingredifInfo(int RedifType, int Level)
        {
            if (!Init) { this.InitDic(); }
            RecruitingredifInfo info = null;
            int key = LaunchUtils.GenerateKey(RedifType, Level);
            if (mRecruitingredifInfoDic.TryGetValue(key, out info))
            {
                return info;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Clearing the dictionary and Init together makes the next lookup rebuild the dictionary
        /// from mArrays.
        /// </summary>
        public override void Destroy()
        {
            if(mRecruitingredifInfoDic != null){
                this.mRecruitingredifInfoDic.Clear();
            }
            this.mArrays = null;
            Init = false;
            base.Destroy();
        }
        
    }
}
