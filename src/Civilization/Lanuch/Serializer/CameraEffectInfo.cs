/*
 * Serialized camera shake settings under a string id: strength, frequency and duration as floats,
 * read back unchanged through getters.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class CameraEffectInfo
    {
        /// <summary>
        /// A string id rather than an int, so lookups for this table need string keys.
        /// </summary>
        [SerializeField]
        private string id;
        [SerializeField]
        private float shakeStrenth;  //震动强度
        [SerializeField]
        private float rate;          //调节频率
        [SerializeField]
        private float shakeTime;     //震动时长

        public string ID
        {
            get
            {
                return this.id;
            }
        }

        public float ShakeStrenth
        {
            get
            {
                return this.shakeStrenth;
            }
        }

        public float Rate
        {
            get
            {
                return this.rate;
            }
        }

        /// <summary>
        /// No clamping: zero or negative floats are returned as stored.
        /// </summary>
        public float ShakeTime
        {
            get
            {
                return this.shakeTime;
            }
        }
    }
}
