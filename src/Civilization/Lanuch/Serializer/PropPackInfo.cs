/*
 * Holds the serialized id of one prop pack, readable only through ID.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// One prop pack.
    /// </summary>
    [Serializable]
    public class PropPackInfo
    {
        /// <summary>
        /// Nothing here writes it; serialized data fills it.
        /// </summary>
        [SerializeField]
        private int mID = 0;

        public int ID
        {
            get { return mID; }
        }
    }
}
