using System;
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 联盟活动主要信息
    /// </summary>
    [Serializable]
    public class AllianceActivityMainInfo
    {
        /// <summary>
        /// ID is a string here rather than an int, so lookups on it compare text.
        /// </summary>
        [SerializeField]
        string mID;//ID
        [SerializeField]
        string mGroup;//所属组
        [SerializeField]
        string mTitleDesc;//本界面标题文本
        /// <summary>
        /// A resource name kept as text. Unity matches it by field name when loading, so the field
        /// must keep its name.
        /// </summary>
        [SerializeField]
        string mUIType;//界面资源名

        /// <summary>
        /// ID
        /// </summary>
        public string ID
        {
            get { return mID; }
        }

        /// <summary>
        /// 所属组
        /// </summary>
        public string Group
        {
            get { return mGroup; }
        }

        /// <summary>
        /// 本界面标题文本
        /// </summary>
        public string TitleDesc
        {
            get { return mTitleDesc; }
        }

        /// <summary>
        /// 界面资源名
        /// </summary>
        public string UIType
        {
            get { return mUIType; }
        }
    }
}
