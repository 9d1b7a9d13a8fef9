/*
 * Per-level archer row from serialized data: an int level with time and resource values kept as
 * raw strings, so any numeric reading of them is left to callers.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer {
    [Serializable]
    public class ArcherDetailInfo 
	{
        [SerializeField]
        private int level;
        [SerializeField]
        private string time;
        [SerializeField]
        private string res;

        public int Level {
            get {
                return this.level;
            }
        }

        public string Time {
            get {
                return this.time;
            }
        }

        public string Res {
            get {
                return this.res;
            }
        }
    }
}
