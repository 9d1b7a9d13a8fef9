using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// What a prop affects: the affect type and its value.
    /// </summary>
    [Serializable]
    public class PropAffectInfo
    {
        [SerializeField]
        private int mType = 0;

        [SerializeField]
        private int mAffectValue = 0;

        public int Type
        {
            get { return mType; }
        }

        public int AffectValue
        {
            get { return mAffectValue; }
        }
    }
}
