/*
 * Holds the serialized id of one redeploy button, readable only through ID.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// One redeploy button.
    /// </summary>
    [Serializable]
    public class RedeployButtonInfo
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
