/*
 * Maps region IDs to world text rows through a dictionary built from mArrays on the first GetDic
 * or GetWorldTextInfo call. GetDic returns that cached dictionary itself. Destroy drops the array
 * and resets the flag, and bDestroied reports whether the array is gone.
 */
using System.Collections.Generic;
using UnityEngine;
using Civilization.Launch.Helpers;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 区域表
    /// </summary>
    public class WorldTextsSerializer : Serializer
    {

        /// <summary>
        /// 文件名
        /// </summary>
        public const string FileName = "WorldTexts";
        [SerializeField]
        private WorldTextsInfo[] mArrays;//全部数据
        Dictionary<int, WorldTextsInfo> dictionary;
        bool bInit = false;//控制初始化
        void Init()
        {
            if (!bInit)
            {
                if (dictionary == null)
                {
                    dictionary = new Dictionary<int, WorldTextsInfo>();
                }
                dictionary.Clear();
                int key = 0;
                WorldTextsInfo info = null;
                // Length is read without a null check, so mArrays must be assigned before the
                // first query.
                for (int i = 0; i < mArrays.Length; i++)
                {
                    info = mArrays[i];
                    if (info != null)
                    {
                        key = info.ID;
                        // A repeated ID logs a warning and the first row stays.
                        if (dictionary.ContainsKey(key))
                        {
                            LogHelper.LogWarning("WorldTexts has contain key ", info.ID);
                        }
                        else
                        {
                            dictionary.Add(key, info);
                        }
                    }
                }
                bInit = true;
            }
        }

        /// <summary>
        /// 获得
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, WorldTextsInfo> GetDic()
        {
            if (!bInit)
            {
                Init();
            }
            return dictionary;
        }

        /// <summary>
        /// 获得指定ID的城市信息
        /// </summary>
        /// <param name="regionID"></param>
        /// <returns></returns>
        public WorldTextsInfo GetWorldTextInfo(int regionID)
        {
            if (!bInit)
            {
                Init();
            }
            WorldTextsInfo info = null;
            if (dictionary.TryGetValue(regionID, out info))
            {
                return info;
            }
            // A missing region ID logs a warning and returns null.
            LogHelper.LogWarning("Get WorldTextsInfo Faild   ", regionID);
            return null;
        }

        /// <summary>
        /// True after Destroy, and also before rows are assigned.
        /// </summary>
        public bool bDestroied
        {
            get { return mArrays == null; }
        }
        /// <summary>
        /// 释放
        /// </summary>
        public override void Destroy()
        {
            mArrays = null;
            bInit = false;
            base.Destroy();
        }
    }
}
