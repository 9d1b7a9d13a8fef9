/*
 * Serialized row pairing a public card pack id with a real card pack id under its own row id; the
 * class stores the pair and does no lookup itself.
 */
using System;
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class CardPackReflectInfo
    {
        [SerializeField]
        private int id;
        [SerializeField]
        private int pubCardpackID;
        [SerializeField]
        private int realCardpackID;

        public int ID {
            get {
                return this.id;
            }
        }

        public int PubCardPackID {
            get {
                return this.pubCardpackID;
            }
        }

        public int RealCardPackID {
            get {
                return this.realCardpackID;
            }
        }
    }
}
