/*
 * Maps a general's level ID to the experience value and maximum soldier count stored for it, as a
 * read-only serialized record.
 */
using UnityEngine;
using System;
namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    /// <summary>
    /// 名将升阶等级标准数据存储类
    /// </summary>
    public class HeroLevelInfo{
        [UnityEngine.SerializeField]
        private int mID;
        [UnityEngine.SerializeField]
        private int mExp;
        /// <summary>
        /// SoliderCountMax keeps this spelling because the field name is the serialized key.
        /// </summary>
        [UnityEngine.SerializeField]
        private int mSoliderCountMax;
        public int ID{
            get{ return mID;}
        }
        public int Exp{
            get{ return mExp;}
        }
        public int SoliderCountMax{
            get{ return mSoliderCountMax;}
        }
    }
}
