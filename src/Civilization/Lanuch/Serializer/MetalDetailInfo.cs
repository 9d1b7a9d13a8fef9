/*
 * Pairs a level with an output string, both filled by Unity serialization and exposed read-only;
 * the output is returned unparsed.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class MetalDetailInfo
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
