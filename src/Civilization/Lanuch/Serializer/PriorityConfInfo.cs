using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// One priority: PriorityID is the bit that a priority mask tests, Desc its name.
    /// </summary>
    [Serializable]
    public class PriorityConfInfo
    {
        [SerializeField]
        private int mPriorityID = 0;

        [SerializeField]
        private string mDesc;

        public int PriorityID
        {
            get { return mPriorityID; }
        }

        public string Desc
        {
            get { return mDesc; }
        }
    }
}
