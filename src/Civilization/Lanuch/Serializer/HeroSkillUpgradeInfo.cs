/*
 * For a string skill ID and an int level, gives the money ID spent and the amount of it, as a
 * read-only serialized record.
 */
using UnityEngine;
using System;
namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    /// <summary>
    /// 名将技能升级标准数据存储类
    /// </summary>
    public class HeroSkillUpgradeInfo{
        [UnityEngine.SerializeField]
        private string mID;
        [UnityEngine.SerializeField]
        private int mLevel;
        [UnityEngine.SerializeField]
        private int mConsumeMoneyID;
        /// <summary>
        /// ConsumeNum is the amount paired with ConsumeMoneyID. Both come straight from the data
        /// with no checks in this class.
        /// </summary>
        [UnityEngine.SerializeField]
        private int mConsumeNum;
        public string ID{
            get{ return mID;}
        }
        public int Level{
            get{ return mLevel;}
        }
        public int ConsumeMoneyID{
            get{ return mConsumeMoneyID;}
        }
        public int ConsumeNum{
            get{ return mConsumeNum;}
        }
    }
}
