/*
 * Holds dynamic resource hero rows and finds one either by its ID or by its resource type, each
 * through a linear scan that returns the first match or null.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 掉落包
    /// </summary>
    public class DynamicResHeroSerializer : Serializer
    {
        // 文件名（不带路径、后缀）
        public const string FileName = "DynamicResHero";

        [SerializeField]
        private DynamicResHeroInfo[] mArrays;

        public DynamicResHeroInfo GetResourceInfoById(int id)
        {
            // A null array makes this getter return null, as it does for GetResourceInfoByType.
            if (mArrays != null)
            {
                for (int i = 0; i < mArrays.Length; i++)
                {
                    if (mArrays[i].ID == id)
                    {
                        return mArrays[i];
                    }
                }
            }
            return null;
        }

        public DynamicResHeroInfo GetResourceInfoByType(int resType)
        {
            if (mArrays != null)
            {
                for (int i = 0; i < mArrays.Length; i++)
                {
                    // Several rows can share a ResType; only the earliest in array order is ever
                    // returned here.
                    if (mArrays[i].ResType == resType)
                    {
                        return mArrays[i];
                    }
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
