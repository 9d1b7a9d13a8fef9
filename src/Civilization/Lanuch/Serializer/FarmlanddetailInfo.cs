/*
 * Read-only per-level record of a level and an output string, with the same fields as
 * FarmlandDetailSubInfo.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class FarmlanddetailInfo
    {
        [SerializeField]
        private int level;
        /// <summary>
        /// The output stays a string exactly as loaded.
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
