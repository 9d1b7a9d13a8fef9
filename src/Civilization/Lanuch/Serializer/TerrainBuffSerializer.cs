/*
 * Finds the buff row for a terrain ID by scanning mArrays on each call, with no cached lookup.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 地块Buff
    /// </summary>
    public class TerrainBuffSerializer : Serializer
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public const string FileName = "TerrainBuff";
        [SerializeField]
        private TerrainBuffInfo[] mArrays;//全部数据

        public TerrainBuffInfo GetTerrainBuffInfo(int ID)
        {
            // A null or empty table, or no row whose Terrain equals the ID, yields null. Null rows
            // are skipped, and the first matching row is returned.
            if (mArrays != null && mArrays.Length > 0)
            {
                TerrainBuffInfo info = null;
                for (int i = 0; i < mArrays.Length; i++)
                {
                    info = mArrays[i];
                    if (info != null)
                    {
                        if (info.Terrain == ID)
                        {
                            return info;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 释放
        /// </summary>
        public override void Destroy()
        {
            if (mArrays != null)
            {
                mArrays = null;
            }
            base.Destroy();
        }
    }
}
