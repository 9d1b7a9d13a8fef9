/*
 * Defines one interaction type by string ID. It stores operation and interaction type codes, the
 * II_ItemInfo it consumes, a name and description, and three more strings for friendly gifts, a
 * sub-interaction list and reward money. Unity serialization fills the fields, which are exposed
 * read-only.
 */
using UnityEngine;
using System;

namespace Civilization.Lanuch.Serializer{
        [Serializable]
    /// <summary>
    /// 交互类型标准数据存储类
    /// </summary>
    public class InteractiveTypeInfo{
        [UnityEngine.SerializeField]
        private string mID;
        [UnityEngine.SerializeField]
        private int mInterActOpType;
        [UnityEngine.SerializeField]
        private int mInteractiveType;
        [UnityEngine.SerializeField]
        private II_ItemInfo mConsume;
        [UnityEngine.SerializeField]
        private string mDesc;
        [UnityEngine.SerializeField]
        private string mName;
        /// <summary>
        /// FriendlyGiven, SubInteractList and RewardMoney are kept as raw strings and are not split
        /// or parsed in this class.
        /// </summary>
        [UnityEngine.SerializeField]
        private string mFriendlyGiven;
        [UnityEngine.SerializeField]
        private string mSubInteractList;
        [UnityEngine.SerializeField]
        private string mRewardMoney;

        public string ID{
            get{ return mID;}
        }
        public int InterActOpType{
            get{ return mInterActOpType;}
        }
        public int InteractiveType{
            get{ return mInteractiveType;}
        }
        public II_ItemInfo Consume{
            get{ return mConsume;}
        }
        public string Desc{
            get{ return mDesc;}
        }
        public string Name{
            get{ return mName;}
        }
        public string FriendlyGiven{
            get{ return mFriendlyGiven;}
        }
        public string SubInteractList{
            get{ return mSubInteractList;}
        }
        public string RewardMoney{
            get{ return mRewardMoney;}
        }
    }
}
