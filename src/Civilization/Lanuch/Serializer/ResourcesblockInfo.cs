using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// One resource tile kind, keyed by resource type and level; OccupyCard is the card that occupies it.
    /// </summary>
    [Serializable]
    public class ResourcesblockInfo
    {
        [SerializeField]
        private int mID = 0;

        [SerializeField]
        private int mResType = 0;

        [SerializeField]
        private int mResLevel = 0;

        [SerializeField]
        private string mRemark;

        [SerializeField]
        private string mOccupyCard;

        public int ID
        {
            get { return mID; }
        }

        public int ResType
        {
            get { return mResType; }
        }

        public int ResLevel
        {
            get { return mResLevel; }
        }

        public string Remark
        {
            get { return mRemark; }
        }

        public string OccupyCard
        {
            get { return mOccupyCard; }
        }
    }
}
