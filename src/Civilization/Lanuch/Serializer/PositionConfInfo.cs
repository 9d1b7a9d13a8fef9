/*
 * Holds one position row: id, position id, color level, identity demand, description, show flag,
 * picture name and two Vector2 offsets, plus two integer lists. Unlike the other fields,
 * AvailablePosID and InheritablePosID are public, so any code can replace or edit them directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class PositionConfInfo
    {
        [SerializeField]
        private int mID = 0;

        [SerializeField]
        private int mPositionID = 0;

        [SerializeField]
        private int mColorLv = 0;

        /// <summary>
        /// Public, so Unity would serialize it even without the attribute, and it has no property
        /// wrapper.
        /// </summary>
        [SerializeField]
        public List<int> AvailablePosID;

        [SerializeField]
        public List<int> InheritablePosID;

        [SerializeField]
        private int mIdentityDemand = 0;

        [SerializeField]
        private string mDesc;

        [SerializeField]
        private bool mShow = false;

        [SerializeField]
        private string mPic;

        /// <summary>
        /// Vector2 values reach callers as copies through PicPos and NamePos, so the stored offsets
        /// cannot be changed that way.
        /// </summary>
        [SerializeField]
        private Vector2 mPicPos;
        [SerializeField]
        private Vector2 mNamePos;


        public int ID
        {
            get { return mID; }
        }

        public int PositionID
        {
            get { return mPositionID; }
        }

        public int ColorLv
        {
            get { return mColorLv; }
        }

        public int IdentityDemand
        {
            get { return mIdentityDemand; }
        }

        public string Desc
        {
            get { return mDesc; }
        }

        public bool Show
        {
            get { return mShow; }
        }

        public string Pic
        {
            get { return mPic; }
        }

        public Vector2 PicPos
        {
            get { return mPicPos; }
        }

        public Vector2 NamePos
        {
            get { return mNamePos; }
        }

    }
}
