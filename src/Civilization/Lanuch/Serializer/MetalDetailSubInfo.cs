/*
 * A level-keyed row whose Output string is handed back exactly as stored; Unity serialization
 * fills both private fields.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class MetalDetailSubInfo
    {
        [SerializeField]
        private int mLevel;
        [SerializeField]
        private string mOutput;
        public int Level
        {
            get { return mLevel; }
        }
        public string Output
        {
            get { return mOutput; }

        }
    }
}
