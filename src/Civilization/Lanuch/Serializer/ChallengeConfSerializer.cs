/*
 * Serves challenge configuration rows three ways: as a cached list copied from the serialized
 * array, by the pair of challenge type and city type, and by NPC ID. Both lookups scan the array
 * in order, skip null rows and return the first match, or null. Destroy drops the array and
 * empties the cached list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class ChallengeConfSerializer : Serializer
    {
        public const string FileName                = "ChallengeConf";

        [SerializeField]
        private ChallengeConfInfo[]                    mArrays;
        /// <summary>
        /// Filled on the first GetList read, after which the same list instance is returned.
        /// </summary>
        private List<ChallengeConfInfo> list;

        public List<ChallengeConfInfo> GetList
        {
            get
            {
                // The copy is made only while the field is null, so later changes to the array are
                // not picked up.
                if( list == null)
                {
                    list = new List<ChallengeConfInfo>();
                    if (mArrays!=null)
                    {
                        list.Clear();
                        for (int i = 0; i < mArrays.Length; i++)
                        {
                            list.Add(mArrays[i]);
                        }
                    }
                }
                return list;
            }
        }

        public ChallengeConfInfo GetChallengeConfInfo(int ChallengeType, int CityType)
        {
            if( mArrays != null && mArrays.Length > 0 )
            {
				ChallengeConfInfo mInfo = null;
                for (int i = 0; i < mArrays.Length; i++)
                {
                    mInfo = mArrays[i];
                    if (mInfo != null)
                    {
                        // ChallengeType and CityType must both match; for example, asking for (2,
                        // 5) skips a row holding (2, 4).
                        if( ( mInfo.ChallengeType == ChallengeType ) && ( mInfo.CityType == CityType ) )
                        {
                            return mInfo;
                        }
                    }
                }
            }
            return null;
        }

        public ChallengeConfInfo GetChallengeConfInfo( int npcID )
        {
            if (mArrays != null && mArrays.Length > 0)
            {
                ChallengeConfInfo mInfo = null;
                for (int i = 0; i < mArrays.Length; i++)
                {
                    mInfo = mArrays[i];
                    if (mInfo != null)
                    {
                        // This overload is keyed only by NpcID, and the first row with that NPC is
                        // returned.
                        if ( mInfo.NpcID == npcID )
                        {
                            return mInfo;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 销毁
        /// </summary>
        public override void Destroy()
        {
            mArrays = null;
            if( list != null )
            {
                list.Clear();
            }
            base.Destroy();
        }
    }
}
