using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// One card pack of the pub.
    /// </summary>
    [Serializable]
    public class PubCardPackConfInfo
    {
        [SerializeField]
        private int mCardPackID = 0;

        public int CardPackID
        {
            get { return mCardPackID; }
        }
    }
}
