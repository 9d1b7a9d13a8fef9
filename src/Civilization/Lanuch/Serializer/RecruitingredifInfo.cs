using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// One recruiting step, keyed by its redif type and level.
    /// </summary>
    [Serializable]
    public class RecruitingredifInfo
    {
        [SerializeField]
        private int mRedifType = 0;

        [SerializeField]
        private int mLevel = 0;

        public int RedifType
        {
            get { return mRedifType; }
        }

        public int Level
        {
            get { return mLevel; }
        }
    }
}
