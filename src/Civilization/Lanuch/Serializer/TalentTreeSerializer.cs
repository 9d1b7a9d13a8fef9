/*
 * Holds the talent tree rows and answers two queries by scanning mArrays on each call, with no
 * cached index. One finds a single row by tree and point ID. The other collects every row that has
 * a condition entry naming the given condition ID with a required value the given point count
 * reaches. Both return null when mArrays is null or nothing matches.
 */
using System.Collections.Generic;
using UnityEngine;
using Civilization.Launch.Helpers;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 天赋树表
    /// </summary>
    public class TalentTreeSerializer : Serializer
    {
        public const string FileName = "TalentTree";
        /// <summary>
        /// 数据
        /// </summary>
        [SerializeField]
        private TalentTreeInfo[] mArrays;

        /// <summary>
        /// 获取指定TreeID和PointID的天赋信息
        /// </summary>
        public TalentTreeInfo GetTalentTreeInfoByPointID(int treeID, int pointID)
        {
            TalentTreeInfo info = null;
            if (mArrays != null)
            {
                // The loop does not stop on a match, so if several rows share the same TreeID and
                // PointID the last one is returned.
                for (int i = 0; i < mArrays.Length; i++)
                {
                    if (mArrays[i].TreeID == treeID && mArrays[i].PointID == pointID)
                    {
                        info = mArrays[i];
                    }
                }
            }
            return info;
        }

        /// <summary>
        /// 根据种类与点数获取条件满足的天赋
        /// </summary>
        public List<TalentTreeInfo> GetTalentTreeInfosByConditionIDFit(int conditionID, int point)
        {
            List<TalentTreeInfo> info = null;
            if (mArrays != null)
            {
                for (int i = 0; i < mArrays.Length; i++)
                {
                    TalentTreeInfo currentInfo = mArrays[i];
                    // Rows with a null or empty condition list never qualify.
                    if (currentInfo.ConditonPointID != null && currentInfo.ConditonPointID.Count > 0)
                    {
                        for (int k = 0; k < currentInfo.ConditonPointID.Count; k++)
                        {
                            // A point count equal to ItemVaule already satisfies the condition;
                            // e.g. ItemVaule 5 matches a point count of 5 or more.
                            if (currentInfo.ConditonPointID[k].ItemName == conditionID && point >= currentInfo.ConditonPointID[k].ItemVaule)
                            {
                                // The list is created only when a row qualifies, so callers get
                                // null, not an empty list, when nothing qualifies.
                                if (info == null)
                                {
                                    info = new List<TalentTreeInfo>();
                                }
                                info.Add(currentInfo);
                                // Leaving the inner loop after the first matching condition keeps
                                // a row from being added more than once.
                                break;
                            }
                        }
                    }
                }
            }
            return info;
        }

        /// <summary>
        /// 释放
        /// </summary>
        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }
}
