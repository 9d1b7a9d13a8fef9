/*
 * Serialized placement of one building tile: name, width, position, an int style and an icon
 * string, read-only after load.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class BuildtileInfo
    {
        /// <summary>
        /// Exposed as TileName, so serialized data must use the field name name.
        /// </summary>
        [SerializeField]
        private string name;
        [SerializeField]
        private float width;
        /// <summary>
        /// A Vector3 struct; Position returns a copy, so changing the result leaves the tile
        /// unchanged.
        /// </summary>
        [SerializeField]
        private Vector3 pos;
        [SerializeField]
        private int style;
        [SerializeField]
        private string icon;

        public string TileName
        {
            get
            {
                return name;
            }
        }

        public float Width
        {
            get
            {
                return width;
            }
        }

        public Vector3 Position
        {
            get
            {
                return pos;
            }
        }

        public int Style
        {
            get
            {
                return style;
            }
        }

        public string Icon
        {
            get
            {
                return icon;
            }
        }
    }
}
