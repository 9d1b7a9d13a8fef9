/*
 * Holds the broadcast rows in mArrays and looks them up by string ID through a dictionary that is
 * built on the first lookup. GetSystemBroadCastInfo triggers that build. GetGMCCBroadCastInfo
 * never reads the table; it builds a new entry from a comma-separated setting string instead.
 * Destroy drops the rows, empties the dictionary and clears the flag, so a later lookup rebuilds
 * from whatever mArrays then holds.
 */
using System.Collections.Generic;
using UnityEngine;
using Civilization.Launch.Helpers;
using Civilization.Lanuch.Utils;
namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 系统广播
    /// </summary>
    public class SystemBroadCastSerializer : Serializer
    {
        /// <summary>
        /// 文件名称
        /// </summary>
        public const string FileName = "SystemBroadCast";
        [SerializeField]
        private SystemBroadCastInfo[] mArrays;//全部数据
        Dictionary<string, SystemBroadCastInfo> dictionary;
        /// <summary>
        /// Set only at the end of Init and reset by Destroy; it stops the dictionary from being
        /// rebuilt on every lookup.
        /// </summary>
        bool bInit = false;//控制初始化


        void Init()
        {
            if (!bInit)
            {
                if (dictionary == null)
                {
                    dictionary = new Dictionary<string, SystemBroadCastInfo>();
                }
                dictionary.Clear();
                SystemBroadCastInfo info = null;
                for (int i = 0; i < mArrays.Length; i++)
                {
                    info = mArrays[i];
                    if (info != null)
                    {
                        // When an ID appears twice, the first row is kept and each later one only
                        // logs a warning that names this table's file.
                        if (dictionary.ContainsKey(info.ID))
                        {
                            LogHelper.LogWarning(info.ID, "has exist , Please Check Config", FileName, ".xml");
                        }
                        else
                        {
                            dictionary.Add(info.ID, info);
                        }
                    }
                }
                bInit = true;
            }
        }
        /// <summary>
        /// 获得指定的ID的
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public SystemBroadCastInfo GetSystemBroadCastInfo(string key)
        {
            if (!bInit)
            {
                Init();
            }
            SystemBroadCastInfo info = null;
            // An unknown key returns null rather than throwing.
            if (dictionary.TryGetValue(key, out info))
            {
                return info;
            }
            return null;
        }

        /// <summary>
        /// 根据配置的字符串获取广播对象
        /// </summary>
        /// <param name="id"></param>
        /// <param name="gmccStr"></param>
        /// <returns></returns>
        public SystemBroadCastInfo GetGMCCBroadCastInfo(string id, string gmccStr)
        {
            int gamecount = 5;  //循环的总次数
            int playtime = 2;   //每次播放的休息时间
            int interval = 3;   //每次播放之间的时间间隔
            // A null or empty string, or one that does not split on ',' into exactly three parts,
            // keeps the defaults 5, 2 and 3; for "10,4,6" the values become 10, 4 and 6, each read
            // through LaunchUtils.IntParse with 0 as its second argument.
            if (!string.IsNullOrEmpty(gmccStr))
            {
                string[] strs = LaunchUtils.Split(gmccStr, ',');
                if (strs.Length == 3)
                {
                    gamecount = LaunchUtils.IntParse(strs[0], 0);
                    playtime = LaunchUtils.IntParse(strs[1], 0);
                    interval = LaunchUtils.IntParse(strs[2], 0);
                }
            }
            // A new object is built on each call and is not stored in the dictionary.
            SystemBroadCastInfo info = new SystemBroadCastInfo(id, gamecount, playtime, interval);
            return info;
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
    }
}
