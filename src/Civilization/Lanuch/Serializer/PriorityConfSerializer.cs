/*
 * Decodes a priority bit mask against the priority table, where each row's PriorityID is a bit
 * position.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class PriorityConfSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "PriorityConf";

        [SerializeField]
        private PriorityConfInfo[] mArrays;

        public PriorityConfInfo[] Prioritis {
            get { return mArrays; }
        }

        /// <summary>
        /// Returns the Desc of every row whose bit is set in nPriority, in table order.
        /// </summary>
        public List<string> PriorityNamesByInt(int nPriority) {
            List<string> list = new List<string>();
            for (int i = 0; i < mArrays.Length; i++) {
                if (HasPriority(nPriority, mArrays[i].PriorityID)) {
                    list.Add(mArrays[i].Desc);
                }
            }
            return list;        
        }

        /// <summary>
        /// True when bit priorityID is set in nPriority. For nPriority 5 (binary 101), ID 2 tests 4
        /// &amp; 5 = 4 and is true, while ID 1 tests 2 &amp; 5 = 0 and is false.
        /// </summary>
        public bool HasPriority(int nPriority, int priorityID) {
            return ((1 << priorityID) & nPriority) == (1<<priorityID);
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }
}
