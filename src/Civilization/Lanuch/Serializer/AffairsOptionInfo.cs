using System;
using System.Collections.Generic;
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 事件信息
    /// </summary>
    [Serializable]
    public class AffairsOptionInfo
    {
        /// <summary>
        /// Set only by Unity serialization. The properties expose the fields read-only.
        /// </summary>
        [SerializeField]
        int mID;//ID
        [SerializeField]
        List<int> mOption;//跳转选项
        /// <summary>
        /// Unity matches serialized fields by name, so renaming mSatrtSoliloquy would stop existing
        /// data from filling it.
        /// </summary>
        [SerializeField]
        string mSatrtSoliloquy;//抒情开始文本
        [SerializeField]
        string mEndSoliloquy;//抒情结束文本
        [SerializeField]
        string mContext;//文本

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return mID; }
        }
        /// <summary>
        /// 跳转选项
        /// </summary>
        public List<int> Option
        {
            // Returns the list itself, so a caller that edits it changes the shared configuration
            // row.
            get { return mOption; }
        }
        /// <summary>
        /// 抒情开始文本
        /// </summary>
        public string SatrtSoliloquy
        {
            get { return mSatrtSoliloquy; }
        }
        /// <summary>
        /// 抒情结束文本
        /// </summary>
        public string EndSoliloquy
        {
            get { return mEndSoliloquy; }
        }

        /// <summary>
        /// 文本
        /// </summary>
        public string Context
        {
            get { return mContext; }
        }
    }
}
