/*
 * Read-only record for one daily affair: an ID, opening soliloquy text, quality, NPC type, a list
 * of option IDs and a closing option.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    [Serializable]
    public class DailyAffairsInfo
    {
        [SerializeField]
        private int mID;
        [SerializeField]
        private string mStartSoliloquy;
        [SerializeField]
        private int mQuality;
        [SerializeField]
        private int mNpcType;
        /// <summary>
        /// Option returns this list itself, so a caller that edits it changes the loaded record for
        /// anyone else holding it.
        /// </summary>
        [SerializeField]
        private List<int> mLstOption;
        /// <summary>
        /// A single int kept apart from the mLstOption list, and this class does not check that it
        /// appears there.
        /// </summary>
        [SerializeField]
        private int mOverOption;

        public int ID
        {
            get
            {
                return this.mID;
            }
        }

        public string StartSoliloquy
        {
            get
            {
                return this.mStartSoliloquy;
            }
        }

        public int Quality
        {
            get
            {
                return this.mQuality;
            }
        }

        public int NpcType
        {
            get
            {
                return this.mNpcType;
            }
        }

        public List<int> Option
        {
            get
            {
                return this.mLstOption;
            }
        }

        public int OverOption
        {
            get
            {
                return this.mOverOption;
            }
        }
    }
}
