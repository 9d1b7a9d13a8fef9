/*
 * Pairs an id with two integer lists, Conditions and Actions. The getters return the stored lists
 * themselves, so edits through them alter this config.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class NpcAIConfInfo
    {
        [SerializeField]
        private int mID = 0;

        [SerializeField]
        private List<int> mConditions;

        [SerializeField]
        private List<int> mActions;

        public int ID
        {
            get { return mID; }
        }

        public List<int> Conditions
        {
            get { return mConditions; }
        }

        public List<int> Actions
        {
            get { return mActions; }
        }
    }
}
