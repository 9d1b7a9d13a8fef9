/*
 * Groups BuildtileInfo tile entries under one build type.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer {
    [Serializable]
    public class BuildDetailTileInfo
    {
        [SerializeField]
        private int buildType;
        /// <summary>
        /// No initializer, so Arrays is null on an instance made in code until data fills it.
        /// </summary>
        [SerializeField]
        private BuildtileInfo[] arrays;

        public int BuildType
        {
            get
            {
                return buildType;
            }
        }

        public BuildtileInfo[] Arrays
        {
            get
            {
                return arrays;
            }
        }
    }
}
