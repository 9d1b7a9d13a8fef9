/*
 * Holds drop group rows and finds the one for a DropGroupID by linear scan, walking the array on
 * every call.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 掉落包
    /// </summary>
    public class DropGroupConfSerializer : Serializer
    {
        // 文件名（不带路径、后缀）
        public const string FileName = "DropGroupConf";

        [SerializeField]
        private DropGroupConfInfo[] mArrays;

        public DropGroupConfInfo GetByItemGroupID(int groupID)
        {
            if (mArrays == null)
            {
                return null;
            }

            // The first non-null row with a matching DropGroupID is returned; a missing array or
            // an unknown group gives null.
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i] != null && mArrays[i].DropGroupID == groupID)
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
