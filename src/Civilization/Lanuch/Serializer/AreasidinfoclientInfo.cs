/*
 * Serialized row linking an area id to a city level and a UI string, read only through getters.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class AreasidinfoclientInfo
    {
        /// <summary>
        /// Stored as a short, so ids must fit in -32768 to 32767; the value widens to int
        /// implicitly when compared with int ids.
        /// </summary>
        [SerializeField]
        private short areasID;
        [SerializeField]
        private int cityLevel;
        [SerializeField]
        private string uiString;

        public short AreasID
        {
            get
            {
                return this.areasID;
            }
        }

        public int CityLevel
        {
            get
            {
                return this.cityLevel;
            }
        }

        public string UIString
        {
            get
            {
                return this.uiString;
            }
        }
    }
}
