/*
 * Serves the second tower cost table by index, with Count at 0 once the array is null. Its getter
 * shares the name GetTowerDetailInfo with the first tower table's getter but returns
 * TowerDetailSubInfo rows.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 箭塔花费详细信息2配置表
    /// </summary>
    public class TowerDetailSubSerializer : Serializer
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public const string FileName = "TowerDetailSub";
        [SerializeField]
        private TowerDetailSubInfo[] mArrays;//全部数据
        /// <summary>
        ///  总数
        /// </summary>
        public int Count
        {
            get { if (mArrays != null) return mArrays.Length; return 0; }
        }
        /// <summary>
        /// 根据下标返回指定的 数据
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public TowerDetailSubInfo GetTowerDetailInfo(int index)
        {
            // Only indices from 0 through Length - 1 return a row; any other index gives null.
            if (index < 0 || index > mArrays.Length - 1)
            {
                return null;
            }
            return mArrays[index];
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
