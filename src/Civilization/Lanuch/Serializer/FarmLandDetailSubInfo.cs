/*
 * Read-only per-level record pairing an integer level with an output string, the same shape as
 * FarmlanddetailInfo.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class FarmlandDetailSubInfo
    {
        [SerializeField]
        private int level;
        /// <summary>
        /// The output is text, and this class does not parse it.
        /// </summary>
        [SerializeField]
        private string output;

        public int Level
        {
            get
            {
                return this.level;
            }
        }

        public string Output
        {
            get
            {
                return this.output;
            }
        }
    }
}
