/*
 * Read-only record linking a custom prop index to a soldier level type and a stage, all integers
 * set by Unity serialization.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class CustomPropHeroInfo
    {
        [SerializeField]
        private int mCustomPropIndex;
        /// <summary>
        /// Shares its name with CorpsCostInfo.SoldierLvType, but here it is backed by its own
        /// field.
        /// </summary>
        [SerializeField]
        private int mSoldierLvType;
        [SerializeField]
        private int mStage;

        public int CustomPropIndex
        {
            get
            {
                return this.mCustomPropIndex;
            }
        }

        public int SoldierLvType
        {
            get
            {
                return this.mSoldierLvType;
            }
        }

        public int Stage
        {
            get
            {
                return this.mStage;
            }
        }
    }
}
