/*
 * Copies the serialized capacity reward rows into an ID-keyed dictionary on first use and hands
 * them out by appending them to a caller-supplied list. Destroy drops both the array and the
 * dictionary and resets the flag.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    public class CapacityRewardSerializer:Serializer
    {
        public const string FileName = "CapacityReward";

        [SerializeField]
		CapacityRewardInfo[] mArrays;

        Dictionary<int, CapacityRewardInfo> mCapacityRewardInfoDic;

        bool mInit = false;


        void Init()
        {
            // Nothing is built while the array is null, and the flag stays false, so a later call
            // tries again.
            if (mArrays != null && !mInit)
            {
                if (mCapacityRewardInfoDic == null)
                {
                    mCapacityRewardInfoDic = new Dictionary<int, CapacityRewardInfo>();
                }
                mCapacityRewardInfoDic.Clear();

                CapacityRewardInfo mInfo = null;
                for (int i = 0; i < mArrays.Length; i++)
                {
                    mInfo = mArrays[i];
                    if (mInfo != null)
                    {
                        // For a repeated ID, only the first row is kept.
                        if (!mCapacityRewardInfoDic.ContainsKey(mInfo.ID))
                        {
                            mCapacityRewardInfoDic.Add(mInfo.ID, mInfo);
                        }
                    }
                }

                mInit = true;
            }
        }

        public override void Destroy()
        {
			mArrays = null;
			if (mCapacityRewardInfoDic != null)
            {
                mCapacityRewardInfoDic.Clear();
                mCapacityRewardInfoDic = null;
            }
			mInit = false;

			base.Destroy ();
        }

        public void GetCapacityRewards( ref List<CapacityRewardInfo> list )
        {
            if (!mInit)
            {
                Init();
            }

            // The dictionary is still null when the array was never present, and then the caller's
            // list is left unchanged.
            if (mCapacityRewardInfoDic != null)
            {
                foreach (var item in mCapacityRewardInfoDic)
                {
                    // Rows are appended and existing entries in the caller's list are kept, so
                    // calling twice on the same list adds every reward twice.
                    list.Add(item.Value);
                }
            }
        }
    }
}
