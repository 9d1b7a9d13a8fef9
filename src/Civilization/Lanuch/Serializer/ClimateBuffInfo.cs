/*
 * Serialized buff tied to a climate value: string id, name, icon and description plus a list of
 * int effect ids, all read-only through getters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer {
    [Serializable]
    public class ClimateBuffInfo {
        [SerializeField]
        private int climate;
        [SerializeField]
        private string buffID;
        [SerializeField]
        private string buffName;
        [SerializeField]
        private string buffIcon;
        [SerializeField]
        private string buffDes;
        /// <summary>
        /// No initializer, so EffectID is null on an instance made in code; the getter returns the
        /// live list, so edits through it change the record.
        /// </summary>
        [SerializeField]
        private List<int> effectID;

        public int Climate {
            get {
                return this.climate;
            }
        }

        public string BuffID {
            get {
                return this.buffID;
            }
        }

        public string BuffName {
            get {
                return this.buffName;
            }
        }

        public string BuffIcon {
            get {
                return this.buffIcon;
            }
        }

        public string BuffDes {
            get {
                return this.buffDes;
            }
        }

        public List<int> EffectID {
            get {
                return this.effectID;
            }
        }
    }
}
