using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// The prop limits of one era.
    /// </summary>
    [Serializable]
    public class PropTopLimitInfo
    {
        [SerializeField]
        private int mEra = 0;

        public int Era
        {
            get { return mEra; }
        }
    }
}
