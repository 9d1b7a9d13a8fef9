/*
 * Read-only record that ties a head ID and head type to an icon name and an integer color value,
 * all filled by Unity serialization of the private fields.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class CreateRole_HeadIconInfo
    {
        [SerializeField]
        private int mHeadType;
        [SerializeField]
        private string mIconName;
        [SerializeField]
        private int mHeadID;
        /// <summary>
        /// Kept as a single int, which this class does not split into components.
        /// </summary>
        [SerializeField]
        private int mColor;

        public int HeadType
        {
            get
            {
                return this.mHeadType;
            }
        }

        public string IconName
        {
            get
            {
                return this.mIconName;
            }
        }

        public int HeadID
        {
            get
            {
                return this.mHeadID;
            }
        }

        public int Color
        {
            get
            {
                return this.mColor;
            }
        }
    }
}
