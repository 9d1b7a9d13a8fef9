/*
 * Holds the four serialized text fields of one area's random-name data and exposes each through a
 * read-only getter.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// The name parts of one area, each a comma-separated list.
    /// </summary>
    [Serializable]
    public class RandomNameInfo
    {
        [SerializeField]
        private string mArea;

        [SerializeField]
        private string mFirstName;

        [SerializeField]
        private string mSecondName;

        [SerializeField]
        private string mThirdName;

        public string Area
        {
            get { return mArea; }
        }

        /// <summary>
        /// Each getter returns its string as stored, without splitting the comma-separated list.
        /// </summary>
        public string FirstName
        {
            get { return mFirstName; }
        }

        public string SecondName
        {
            get { return mSecondName; }
        }

        public string ThirdName
        {
            get { return mThirdName; }
        }
    }
}
