/*
 * Holds an id, a picture name and three Vector2 values for picture position, name position and
 * picture size. Vector2 is a struct, so each getter returns a copy, and changing that copy leaves
 * the stored value intact.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class PosPicInfo
    {
        [SerializeField]
        private int mID = 0;
        [SerializeField]
        private string mPic;
        [SerializeField]
        private Vector2 mPicPos;
        [SerializeField]
        private Vector2 mNamePos;
        [SerializeField]
        private Vector2 mPicSize;
        public int ID
        {
            get { return mID; }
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
        public Vector2 PicSize
        {
            get { return mPicSize; }
        }
    }
}
