/*
 * Holds the serialized id of one redeploy tip, readable only through ID.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// One redeploy tip.
    /// </summary>
    [Serializable]
    public class RedeployTipsInfo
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
