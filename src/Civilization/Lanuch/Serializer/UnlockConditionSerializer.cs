/*
 * Maps unlock condition IDs to their rows through a DictionaryEx filled on the first
 * GetUnLockCondition call. Destroy clears it and resets the flag so it can be rebuilt from new
 * data.
 */
using UnityEngine;
using Civilization.Launch.Helpers;
using Civilization.Lanuch.Utils;
namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 城区内的组
    /// </summary>
    public class UnlockConditionSerializer : Serializer
    {
        /// <summary>
        /// 文件名称
        /// </summary>
        public const string FileName = "UnlockCondition";
        [SerializeField]
        private UnlockConditionInfo[] mArrays;//全部数据
        DictionaryEx<int, UnlockConditionInfo> mConditionDic;

        bool Init = false;
        void InitDic()
        {
            if (mConditionDic == null)
            {
                mConditionDic = new DictionaryEx<int, UnlockConditionInfo>();
            }
            mConditionDic.Clear();
            UnlockConditionInfo info = null;
            // Length is read without a null check, so mArrays must be set before the first lookup.
            for (int i = 0; i < mArrays.Length; i++)
            {
                info = mArrays[i];
                if (info != null)
                {
                    // Rows are keyed by ID with no duplicate check, so IDs are expected to be
                    // unique.
                    mConditionDic.Add(info.ID, info);
                }
            }
            Init = true;
        }
        /// <summary>
        /// 获得指定的ID的条件
        /// </summary>
        /// <param name="ConditionID"></param>
        /// <returns></returns>
        public UnlockConditionInfo GetUnLockCondition(int ConditionID)
        {
            if (!Init)
            {
                InitDic();
            }

            UnlockConditionInfo info = null;
            // A missing ID yields null.
            if (mConditionDic.TryGetValue(ConditionID, out info))
            {
                return info;
            }
            return null;
        }
        /// <summary>
        /// 释放
        /// </summary>
        public override void Destroy()
        {
            if (mConditionDic != null) mConditionDic.Clear();
            mArrays = null;
            Init = false;
            base.Destroy();
        }
    }
}
