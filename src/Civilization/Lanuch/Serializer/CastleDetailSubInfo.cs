/*
 * Same shape as CastleDetailInfo: a level, an effect description and a tax addition string,
 * read-only and unparsed, held as a separate serialized type.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer {
    [Serializable]
    public class CastleDetailSubInfo {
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
