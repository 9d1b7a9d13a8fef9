/*
 * Serialized per-level castle row with an effect description and a tax addition, the latter kept
 * as a raw string that this class never parses into a number.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer {
    [Serializable]
    public class CastleDetailInfo {
        [SerializeField]
        private int level;
        [SerializeField]
        private string effectDes;
        [SerializeField]
        private string castleTaxAdd;

        public int Level {
            get {
                return this.level;
            }
        }

        public string EffectDes {
            get {
                return this.effectDes;
            }
        }

        public string CastleTaxAdd {
            get {
                return this.castleTaxAdd;
            }
        }
    }
}
