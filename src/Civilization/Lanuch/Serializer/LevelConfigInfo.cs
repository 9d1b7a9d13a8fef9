/*
 * A read-only view of one level row: eight private fields that Unity serialization fills by field
 * name, each exposed through a getter-only property, so readers cannot change the row.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class LevelConfigInfo {
 
        //ID
        [SerializeField]
        int mID = 0;

        //等级
        [SerializeField]
        int mLevel = 0;

        //升级到下一级需要的经验
        [SerializeField]
        long mExp = 0;

        //获得奖励的ID
        [SerializeField]
        string mPackId;

        //城市中封地最大上限值
        [SerializeField]
        int mFortMaxCount =0;

        //玩家在联盟中可选择的昵称头衔
        [SerializeField]
        string mAvailablePos;

        //玩家在联盟中可选择的自定义头衔
        [SerializeField]
        int mCustomPosMax = 0;

        //联盟成员上限值
        [SerializeField]
        int mMemberNum = 0;

        public int ID
        {
            get { return mID; }
        }

        public int Level
        {
            get { return mLevel; }
        }

        /// <summary>
        /// Typed long, unlike the other numbers, so values beyond int range are kept. Storing the
        /// result in an int needs an explicit narrowing cast.
        /// </summary>
        public long Exp
        {
            get { return mExp; }
        }

        public string PackId
        {
            get { return mPackId; }
        }

        public int FortMaxCount
        {
            get { return mFortMaxCount; }
        }

        /// <summary>
        /// Returned as the raw stored string; splitting it into separate entries is up to the
        /// caller.
        /// </summary>
        public string AvailablePos
        {
            get { return mAvailablePos; }
        }

        public int CustomPosMax
        {
            get { return mCustomPosMax; }
        }

        public int MemberNum
        {
            get { return mMemberNum; }
        }

    }
}
