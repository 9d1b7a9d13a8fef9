/*
 * Read-only per-level record with two string values, ArtSpeedUp and ArtCostReduce, keyed by an
 * integer level.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class CultureCenterDetialInfo
    {
        [SerializeField]
        private int level;
        /// <summary>
        /// Both values are strings returned as stored, and this class parses neither.
        /// </summary>
        [SerializeField]
        private string artSpeedUp;
        [SerializeField]
        private string artCostReduce;

        public int Level
        {
            get
            {
                return this.level;
            }
        }

        public string ArtSpeedUp
        {
            get
            {
                return this.artSpeedUp;
            }
        }

        public string ArtCostReduce
        {
            get
            {
                return this.artCostReduce;
            }
        }
    }
}
