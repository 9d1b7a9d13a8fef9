/*
 * Per-level cavalry row matching ArcherDetailInfo's shape: int level, with time and resource
 * values stored as raw strings left for callers to parse.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer {
    [Serializable]
    public class CavalryDetailInfo 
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
