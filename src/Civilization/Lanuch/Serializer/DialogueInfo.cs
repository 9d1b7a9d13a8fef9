/*
 * Read-only record of one dialogue: an ID and its DiaNodeInfo array.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class DialogueInfo
    {
        [SerializeField]
        private int mID;
        [SerializeField]
        private DiaNodeInfo[] mArrays;

        public int ID
        {
            get
            {
                return this.mID;
            }
        }

        /// <summary>
        /// Returns the stored array itself, so writes to its elements reach the loaded data.
        /// </summary>
        public DiaNodeInfo[] Arrays
        {
            get
            {
                return this.mArrays;
            }
        }
    }
}
