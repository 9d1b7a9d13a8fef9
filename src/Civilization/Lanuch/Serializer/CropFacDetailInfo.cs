/*
 * Read-only per-level record that pairs an integer level with a crop speed value.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class CropFacDetailInfo
    {
        [SerializeField]
        private int level;
        /// <summary>
        /// Held as a string, not a number, so any parsing is left to callers.
        /// </summary>
        [SerializeField]
        private string cropSpeedAdd;

        public int Level
        {
            get
            {
                return this.level;
            }
        }

        public string CropSpeedAdd
        {
            get
            {
                return this.cropSpeedAdd;
            }
        }
    }
}
