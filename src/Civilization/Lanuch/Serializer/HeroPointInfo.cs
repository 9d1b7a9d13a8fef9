/*
 * Stores, for one point ID, separate normal and super point amounts as a serialized record whose
 * getters only return the stored ints.
 */
using UnityEngine;
using System;
namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    /// <summary>
    /// 名将技能点表标准数据存储类
    /// </summary>
    public class HeroPointInfo{
        [UnityEngine.SerializeField]
        private int mID;
        [UnityEngine.SerializeField]
        private int mPointID;
        [UnityEngine.SerializeField]
        private int mNormalPoint;
        [UnityEngine.SerializeField]
        private int mSuperPoint;
        public int ID{
            get{ return mID;}
        }
        public int PointID{
            get{ return mPointID;}
        }
        public int NormalPoint{
            get{ return mNormalPoint;}
        }
        public int SuperPoint{
            get{ return mSuperPoint;}
        }
    }
}
