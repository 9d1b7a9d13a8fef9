/*
 * Read-only record of one Facebook share entry: an ID, a title, content, a description and three
 * URL strings, one each for Android, iOS and general content.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class FaceBookShareInfo
    {
        [SerializeField]
        private int mID;
        /// <summary>
        /// Text fields are returned exactly as loaded, with no formatting applied here.
        /// </summary>
        [SerializeField]
        private string mTitle;
        [SerializeField]
        private string mContent;
        /// <summary>
        /// The three URL fields are independent, and this class does not choose among them by
        /// platform.
        /// </summary>
        [SerializeField]
        private string mAndroidContentUrl;
        [SerializeField]
        private string mIOSContentUrl;
        [SerializeField]
        private string mDesc;
        /// <summary>
        /// mContentUrl is kept apart from the two platform-specific URLs.
        /// </summary>
        [SerializeField]
        private string mContentUrl;

        public int ID
        {
            get
            {
                return this.mID;
            }
        }

        public string Title
        {
            get
            {
                return this.mTitle;
            }
        }

        public string Content
        {
            get
            {
                return this.mContent;
            }
        }

        public string AndroidContentUrl
        {
            get
            {
                return this.mAndroidContentUrl;
            }
        }

        public string IOSContentUrl
        {
            get
            {
                return this.mIOSContentUrl;
            }
        }

        public string Desc
        {
            get
            {
                return this.mDesc;
            }
        }

        public string ContentUrl
        {
            get
            {
                return this.mContentUrl;
            }
        }
    }
}
