/*
 * Pairs an integer terrain value with a description string, read-only through getters over
 * Unity-serialized private fields.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class PreLoseInfo
    {
        [SerializeField]
        private int mTerrain;

        [SerializeField]
        private string mPreLoseDes;

        public int Terrain
        {
            get { return mTerrain; }
        }
        public string PreLoseDes
        {
            get { return mPreLoseDes; }
        }
    }
}
