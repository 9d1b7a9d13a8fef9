using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 箭塔花费详细信息配置表
    /// </summary>
    public class TowerDetailSerializer : Serializer
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public const string FileName = "TowerDetail";
        [SerializeField]
        private TowerDetailInfo[] mArrays;//全部数据
        /// <summary>
        ///  总数
        /// </summary>
        public int Count
        {
            // Reads 0 once Destroy has dropped the data.
            get { if (mArrays != null) return mArrays.Length; return 0; }
        }
        /// <summary>
        /// 根据下标返回指定的 数据
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public TowerDetailInfo GetTowerDetailInfo(int index)
        {
            // Valid indices are 0 to Count - 1, and others return null rather than throwing. With
            // 4 rows, -1 and 4 both give null.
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
