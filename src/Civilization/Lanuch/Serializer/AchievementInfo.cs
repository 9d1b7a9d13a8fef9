using System;
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 成就信息
    /// </summary>
    [Serializable]
    public class AchievementInfo
    {
        /// <summary>
        /// Unity fills these private fields. With no setters, values change only when the data is
        /// reloaded.
        /// </summary>
        [SerializeField]
        int mAchievementID;//成就ID
        [SerializeField]
        int mStage;//阶段
        [SerializeField]
        string mDesc;//描述
        [SerializeField]
        int mAwardID;//奖励ID
        [SerializeField]
        long mProgress;//进度

        /// <summary>
        /// 成就ID
        /// </summary>
        public int AchievementID
        {
            get { return mAchievementID; }
        }

        /// <summary>
        /// 阶段
        /// </summary>
        public int Stage
        {
            get { return mStage; }
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string Desc
        {
            get { return mDesc; }
        }

        /// <summary>
        /// 奖励ID
        /// </summary>
        public int AwardID
        {
            get { return mAwardID; }
        }

        /// <summary>
        /// 进度
        /// </summary>
        public long Progress
        {
            // Kept as long, so progress targets beyond the int range fit.
            get { return mProgress; }
        }
    }
}
