/*
 * Indexes login-reward rows by ID on first use and serves one reward by ID or all rewards appended
 * to a caller's list. Init runs lazily behind mInit. Destroy clears the dictionary and flag so the
 * next call rebuilds it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class LoginRewardSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "LoginReward";
        [SerializeField]
        private LoginRewardInfo[] mArrays = null;
        private Dictionary<int, LoginRewardInfo> LoginRewardDic = null;
        private bool mInit = false;
        private void Init()
        { 
            // With a null array nothing is built and mInit stays false, so each later call tries
            // Init again.
            if (mArrays != null && !mInit)
            {
                if (LoginRewardDic == null)
                    LoginRewardDic = new Dictionary<int, LoginRewardInfo>();
                LoginRewardDic.Clear();
                LoginRewardInfo info = null;
                for (int i = 0; i < mArrays.Length; i++)
                {
                    info = mArrays[i];
                    // A repeated ID keeps the first row. Null rows are skipped.
                    if (info != null && !LoginRewardDic.ContainsKey(info.ID))
                    {
                        LoginRewardDic.Add(info.ID, info);
                    }
                }

                mInit = true;
            }
        }
        public override void Destroy()
        {
            mArrays = null;
            if (LoginRewardDic != null) LoginRewardDic.Clear();
            mInit = false;
            base.Destroy();
        }

        /// <summary>
        /// Scans the dictionary's entries and stops at the first whose key equals the ID. Keys are
        /// unique, so at most one can match, and null is returned when none does.
        /// </summary>
        public LoginRewardInfo GetLoginRewardByID(int loginRewardID)
        {

            LoginRewardInfo _LoginRewardInfo = null;

            if (!mInit)
                Init();
            if (LoginRewardDic != null)
            {
                foreach (var item in LoginRewardDic)
                {
                    if (item.Key == loginRewardID)
                    {
                        _LoginRewardInfo = item.Value;
                        break;
                    }
                }
            }

            return _LoginRewardInfo;
        }

        /// <summary>
        /// Appends every reward to the given list without clearing it first. The list must already
        /// exist, and the order follows the dictionary's enumeration.
        /// </summary>
        public void GetLoginRewards(ref List<LoginRewardInfo> list)
        {
            if (!mInit)
                Init();
            if (LoginRewardDic != null)
            {
                foreach (var item in LoginRewardDic)
                {
                    list.Add(item.Value);
                }
            }
           
        }
    }
}
