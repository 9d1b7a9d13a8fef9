using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// A prop attribute and the talent type it belongs to.
    /// </summary>
    [Serializable]
    public class PropAttriInfo
    {
        [SerializeField]
        private string mPropName;

        [SerializeField]
        private int mTalentType = 0;

        public string PropName
        {
            get { return mPropName; }
        }

        public int TalentType
        {
            get { return mTalentType; }
        }
    }
}
