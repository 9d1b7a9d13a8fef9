using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// One star level of the pub.
    /// </summary>
    [Serializable]
    public class PubStarLevelInfo
    {
        [SerializeField]
        private int mStar = 0;

        public int Star
        {
            get { return mStar; }
        }
    }
}
