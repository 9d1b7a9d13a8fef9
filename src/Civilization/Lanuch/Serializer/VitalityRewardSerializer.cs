/*
 * Groups the vitality reward rows into a two-level dictionary, first by Era and then by Index,
 * built on the first GetData(era) call. GetData() without an argument returns the raw array and
 * does not trigger the build. Destroy empties the outer dictionary and resets the flag.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 活力奖励
    /// </summary>
    public class VitalityRewardSerializer : Serializer
    {
        /// <summary>
        /// 文件名称
        /// </summary>
        public const string FileName = "VitalityReward";
        [SerializeField]
        private VitalityRewardInfo[] mArrays;
        //词典
        Dictionary<int, Dictionary<int, VitalityRewardInfo>> dictionary;
        //是否初始化
        bool bInit = false;
        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {
            if (!bInit)
            {
                if (dictionary == null)
                {
                    dictionary = new Dictionary<int, Dictionary<int, VitalityRewardInfo>>();
                }
                // A null or empty table leaves the dictionary empty, so every era query returns
                // null.
                if (mArrays != null && mArrays.Length > 0)
                {
                    VitalityRewardInfo info = null;
                    for (int i = 0; i < mArrays.Length; i++)
                    {
                        info = mArrays[i];
                        if (info != null)
                        {
                            if (dictionary.ContainsKey(info.Era))
                            {
                                // Within an era, the first row for an Index is kept and later
                                // repeats are dropped without warning.
                                if (!dictionary[info.Era].ContainsKey(info.Index))
                                {
                                    dictionary[info.Era].Add(info.Index, info);
                                }
                            }
                            else
                            {
                                // The first row seen for an era creates that era's inner
                                // dictionary; e.g. rows (era 1, index 0), (era 1, index 1) and
                                // (era 2, index 0) give era 1 two rows and era 2 one row.
                                Dictionary<int, VitalityRewardInfo> temp = new Dictionary<int, VitalityRewardInfo>();
                                temp.Add(info.Index,info);
                                dictionary.Add(info.Era, temp);
                            }
                        }
                    }
                }
                bInit = true;
            }
        }

        public VitalityRewardInfo[] GetData()
        {
            return mArrays;
        }

        /// <summary>
        /// 指定时代的数据
        /// </summary>
        /// <param name="era"></param>
        /// <returns></returns>
        public Dictionary<int, VitalityRewardInfo> GetData(int era)
        {
            if (!bInit)
            {
                Init();
            }
            Dictionary<int, VitalityRewardInfo> temp = null;
            // The stored inner dictionary itself is returned, so changes made by the caller alter
            // the cached data.
            if (dictionary.TryGetValue(era, out temp))
            {
                return temp;
            }
            return null;
        }
        /// <summary>
        /// 释放
        /// </summary>
        public override void Destroy()
        {
            if (dictionary != null)
                dictionary.Clear();
            bInit = false;
            mArrays = null;
            base.Destroy();
        }
    }
}
