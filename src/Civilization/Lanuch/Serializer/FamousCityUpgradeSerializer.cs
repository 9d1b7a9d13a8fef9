/*
 * Holds famous city upgrade rows and returns the one whose CurrentLvl equals the given level.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 名城升级表
    /// </summary>
    public class FamousCityUpgradeSerializer : Serializer
    {
        // 文件名（不带路径、后缀）
        public const string FileName = "FamousCityUpgrade";

        [SerializeField]
        private FamousCityUpgradeInfo[] mArrays;

        public FamousCityUpgradeInfo GetInfo(int nCurLevel)
        {
            // The first matching row wins, and null comes back for a level with no row; the array
            // must be loaded before calling.
            for (int i = 0; i < mArrays.Length; ++i)
            {
                if (mArrays[i].CurrentLvl == nCurLevel)
                {
                    return mArrays[i];
                }
            }
            return null;
        }

        // 销毁内存
        public override void Destroy()
        {
            mArrays = null;

            base.Destroy();
        }
    }
}
