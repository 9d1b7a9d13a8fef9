/*
 * Read-only config record for a corps cost: a tag, a time, a remark, a ConfigResource holding
 * crop, wood, metal and stone amounts, and a soldier type. Unity fills the private fields through
 * [SerializeField], and nothing here changes them.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class CorpsCostInfo
    {
        [SerializeField]
        private int mTag;
        [SerializeField]
        private float mCostTime;
        [SerializeField]
        private string mRemark;
        [SerializeField]
        private ConfigResource mCostRes;
        [SerializeField]
        private int mSoldierType;

        /// <summary>
        /// Exposes mTag under a different name, with no other mapping applied.
        /// </summary>
        public int SoldierLvType
        {
            get
            {
                return this.mTag;
            }
        }

        public float CostTime
        {
            get
            {
                return this.mCostTime;
            }
        }

        public string Remark
        {
            get
            {
                return this.mRemark;
            }
        }

        public ConfigResource CostRes
        {
            get
            {
                return this.mCostRes;
            }
        }

        public int SoldierType
        {
            get
            {
                return this.mSoldierType;
            }
        }
    }
}
