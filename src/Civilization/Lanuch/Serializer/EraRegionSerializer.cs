/*
 * Holds era map rows, offering lookup by era number and a list of all rows.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 时代地图
    /// </summary>
    public class EraRegionSerializer : Serializer
    {
        // 文件名（不带路径、后缀）
        public const string FileName = "EraRegion";

        [SerializeField]
        private EraRegionInfo[] mArrays;

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }

        public EraRegionInfo GetEraRegionInfoByEra(int AgeId)
        {
            EraRegionInfo res = null;
            if (mArrays != null)
            {
                // The scan runs to the end, so when several rows share an Era value the last one
                // wins; null rows are skipped.
                for (int i = 0; i < mArrays.Length; i++)
                {
                    EraRegionInfo val = mArrays[i];
                    if (val != null && val.Era == AgeId)
                    {
                        res = val;
                    }
                }
            }

            return res;
        }

        public List<EraRegionInfo> GetEraRegionInfo()
        {
            List<EraRegionInfo> list = new List<EraRegionInfo>();

            if (mArrays != null)
            {
                // Every row, null entries included, goes into a new list on each call, so callers
                // may change the list without touching the table.
                for (int i = 0; i < mArrays.Length; i++)
                {
                    EraRegionInfo res = mArrays[i];
                    list.Add(res);
                }
            }

            return list;
        }
    }
}
