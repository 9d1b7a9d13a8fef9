/*
 * Read-only record for one continent: its ID, an integer center position, and integer R, G and B
 * components. Unity serialization sets the fields, and the getters only return them.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class CreateRole_ContinentInfo
    {
        [SerializeField]
        private int mContinentID;
        [SerializeField]
        private int mCenterPosX;
        [SerializeField]
        private int mCenterPosY;
        /// <summary>
        /// R, G and B are ints here, not floats like the RGBA fields of
        /// CreateRole_ProvinceStateInfo, and this class does not check their range.
        /// </summary>
        [SerializeField]
        private int mR;
        [SerializeField]
        private int mG;
        [SerializeField]
        private int mB;

        public int ContinentID
        {
            get
            {
                return this.mContinentID;
            }
        }

        public int CenterPosX
        {
            get
            {
                return this.mCenterPosX;
            }
        }

        public int CenterPosY
        {
            get
            {
                return this.mCenterPosY;
            }
        }

        public int R
        {
            get
            {
                return this.mR;
            }
        }

        public int G
        {
            get
            {
                return this.mG;
            }
        }

        public int B
        {
            get
            {
                return this.mB;
            }
        }
    }
}
