/*
 * Read-only record for one dialogue node: an ID, a name, a model name, two flags, a Vector2
 * position and the content text. DialogueInfo holds these nodes in an array.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class DiaNodeInfo
    {
        [SerializeField]
        private int mId;
        [SerializeField]
        private string mName;
        [SerializeField]
        private string mModel;
        /// <summary>
        /// mDrc and mBlack are plain flags returned by Drc and Black, and this class gives them no
        /// further meaning.
        /// </summary>
        [SerializeField]
        private bool mDrc;
        [SerializeField]
        private Vector2 mPos;
        [SerializeField]
        private string mContent;
        [SerializeField]
        private bool mBlack;

        public int Id
        {
            get
            {
                return this.mId;
            }
        }

        public string Name
        {
            get
            {
                return this.mName;
            }
        }

        public string Model
        {
            get
            {
                return this.mModel;
            }
        }

        public bool Drc
        {
            get
            {
                return this.mDrc;
            }
        }

        /// <summary>
        /// Vector2 is a struct, so callers get a copy and cannot change the stored position through
        /// it.
        /// </summary>
        public Vector2 Pos
        {
            get
            {
                return this.mPos;
            }
        }

        public string Content
        {
            get
            {
                return this.mContent;
            }
        }

        public bool Black
        {
            get
            {
                return this.mBlack;
            }
        }
    }
}
