/*
 * One condition row with an id, an integer type and raw Params text. It has the same three fields
 * as NpcActionInfo but is a separate type, so the two cannot be used in place of each other.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class NpcConditionInfo
    {
        [SerializeField]
        private int mID = 0;

        [SerializeField]
        private int mType;

        [SerializeField]
        private string mParams;

        public int ID
        {
            get
            {
                return mID;
            }
        }

        public int Type
        {
            get
            {
                return mType;
            }
        }

        public string Params
        {
            get
            {
                return mParams;
            }
        }
    }
}
