/*
 * Decides whether a resource ID counts as a treasure box by checking it against the
 * TypeBegin..TypeEnd ranges of the type rows.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 掉落包类型
    /// </summary>
    public class DynamicResTypeSerializer : Serializer
    {
        // 文件名（不带路径、后缀）
        public const string FileName = "DynamicResType";

        [SerializeField]
        private DynamicResTypeInfo[] mArrays;

        /// <summary>
        /// 判断是不是宝箱
        /// </summary>
        public bool bTreasureBox(int id)
        {
            if (mArrays.Length <= 0)
            {
                return false;
            }

            for (int i = 0; i < mArrays.Length; ++i)
            {
                var info = mArrays[i];

                // Both bounds are inclusive: with a row spanning 1000..1999, IDs 1000 and 1999
                // give true, while 2000 does not unless another row covers it.
                if (id >= info.TypeBegin && id <= info.TypeEnd)
                {
                    return true;
                }
            }

            return false;
        }

        // 销毁内存
        public override void Destroy()
        {
            mArrays = null;

            base.Destroy();
        }
    }
}
