/*
 * Holds one login-reward row in Unity-serialized fields, each exposed through a getter-only
 * property. Day and ID are the only integers, and the reward is referenced by the string RewardID
 * rather than by a numeric key.
 */
using System;
using UnityEngine;


namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class LoginRewardInfo
    {
        [SerializeField]
        int mID=0;
        [SerializeField]
        string mType;
        [SerializeField]
        string mName;
        [SerializeField]
        int mDay=0;
        [SerializeField]
        string mRewardID;
        [SerializeField]
        string mDesc;

        public int ID
        {
            get { return mID; }
        }

        public string Type
        {
            get { return mType; }
        }

        public string Name
        {
            get { return mName; }
        }

        public int Day
        {
            get { return mDay; }
        }

        public string RewardID
        {
            get { return mRewardID; }
        }

        public string Desc
        {
            get { return mDesc; }
        }
    }
}
