/*
 * Maps an item name to its talent type through the attribute table.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class PropAttriSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "PropAttri";

        [SerializeField]
        private PropAttriInfo[] mArrays;

        /// <summary>
        /// Scans every row, so with repeated names the last match wins. It returns 0 when the array
        /// is missing or the name is absent, so a real talent type of 0 cannot be told apart from a
        /// miss.
        /// </summary>
        public int GetTalentTypeByPropName(string propName) {
            int talentType = 0;
            if (mArrays != null)
            {
                for (int i = 0; i < mArrays.Length; i++)
                {
                    if (mArrays[i].PropName.Equals(propName))
                    {
                        talentType = mArrays[i].TalentType;
                    }
                }
            }
            return talentType;
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }

}
