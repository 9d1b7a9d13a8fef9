/*
 * Read-only per-level record with two string values, a help time reduction and a help count.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class EmbassyDetailInfo
    {
        [SerializeField]
        private int level;
        /// <summary>
        /// Both values are strings, and this class converts neither but returns them exactly as
        /// loaded.
        /// </summary>
        [SerializeField]
        private string helpTimeReduce;
        [SerializeField]
        private string helpNumbers;

        public int Level
        {
            get
            {
                return this.level;
            }
        }

        public string HelpTimeReduce
        {
            get
            {
                return this.helpTimeReduce;
            }
        }

        public string HelpNumbers
        {
            get
            {
                return this.helpNumbers;
            }
        }
    }
}
