/*
 * Maps a level to a MetalSpeedAdd value kept as text, so any numeric use means the caller must
 * parse it.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class MetalFacDetailInfo
    {
        [SerializeField]
        private int mLevel;
        [SerializeField]
        private string mMetalSpeedAdd;
        public int Level
        {
            get { return mLevel; }
        }
        public string MetalSpeedAdd
        {
            get { return mMetalSpeedAdd; }

        }
    }
}
