/*
 * Looks up city map areas either by ID, through a dictionary filled from mArrays on first use, or
 * by X and Y coordinates, through a scan of the raw array. GetDic returns that same dictionary.
 * GetAreaNameById goes through the ID lookup and turns a miss into an empty string. Destroy drops
 * the array, clears the dictionary and resets the flag, and bDestroied reports true once the array
 * is gone.
 */
using System.Collections.Generic;
using UnityEngine;
using Civilization.Launch.Helpers;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 城市地图数据
    /// </summary>
    public class WorldAreaSerializer : Serializer
    {

        /// <summary>
        /// 文件名
        /// </summary>
        public const string FileName = "WorldArea";
        [SerializeField]
        private WorldAreaInfo[] mArrays;//全部数据
        Dictionary<int, WorldAreaInfo> dictionary;
        bool bInit = false;//控制初始化
        void Init()
        {
            if (!bInit)
            {
                if (dictionary == null)
                {
                    dictionary = new Dictionary<int, WorldAreaInfo>();
                }
                dictionary.Clear();
                int key = 0;
                WorldAreaInfo info = null;
                for (int i = 0; i < mArrays.Length; i++)
                {
                    info = mArrays[i];
                    if (info != null)
                    {
                        key = info.ID;
                        // A repeated ID logs a warning and keeps the first row.
                        if (dictionary.ContainsKey(key))
                        {
                            LogHelper.LogWarning("has contain key ", info.ID);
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
        public Dictionary<int, WorldAreaInfo> GetDic()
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
        public WorldAreaInfo GetWorldAreaInfo(int regionID)
        {
            if (!bInit)
            {
                Init();
            }
            WorldAreaInfo info = null;
            if (dictionary.TryGetValue(regionID, out info))
            {
                return info;
            }
            // A miss logs a warning before returning null, so callers that probe for IDs that may
            // be absent also produce log output.
            LogHelper.LogWarning("Get WroldAreaInfo Faild   ", regionID);
            return null;
        }

        /// <summary>
        /// 根据坐标返回信息
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public WorldAreaInfo GetWorldAreaInfo(int x, int y)
        {
            // The coordinate lookup does not use the dictionary; calling Init here only prepares
            // it for the other queries.
            if (!bInit)
            {
                Init();
            }
            WorldAreaInfo rst = null;
            if (mArrays != null)
            {
                for (int i = 0; i < mArrays.Length; i++)
                {
                    WorldAreaInfo info = mArrays[i];
                    // The loop runs to the end, so when several rows share a coordinate the last
                    // one is returned.
                    if (info != null && info.X == x && info.Y == y)
                    {
                        rst = info;
                    }
                }
            }
            return rst;
        }

        public string GetAreaNameById(int regionID)
        {
            WorldAreaInfo info = GetWorldAreaInfo(regionID);
            if(info != null)
            {
                return info.CityName;
            }
            return string.Empty;
        }

        private uint Mergeint(int high, int low)
        {
            uint num = 0;
            // Keeps the low 16 bits of high in the upper half and the low 16 bits of low in the
            // lower half; e.g. high 3 and low 5 give 0x00030005, which is 196613.
            num = (uint)((-65536 & (high << 16)) | 0xffff & low);
            return num;
        }
        /// <summary>
        /// 释放
        /// </summary>
        public override void Destroy()
        {
            mArrays = null;
            if (dictionary != null)
                dictionary.Clear();
            bInit = false;
            base.Destroy();
        }
        /// <summary>
        /// True once Destroy has run, and also before any rows are assigned.
        /// </summary>
        public bool bDestroied
        {
            get { return mArrays == null; }
        }
    }
}
