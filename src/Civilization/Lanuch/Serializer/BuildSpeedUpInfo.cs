/*
 * Describes one speed-up option, holding display text, keys and the numbers for time, cost and
 * count. Besides Unity serialization it can be built directly through its constructor, and Count
 * is the only value that changes afterwards, via UpdateCount.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer {
	[Serializable]
	public class BuildSpeedUpInfo {
        [SerializeField]
        private int mID;
        [SerializeField]
        private int mType;
        [SerializeField]
        private string mConfigID;
        [SerializeField]
        private string mPicID;
        [SerializeField]
        private int mTime;
        [SerializeField]
        private int mCost;
        [SerializeField]
        private string mOptionTitle;
        [SerializeField]
        private string mOptionDesc;
        [SerializeField]
        private int mCount;
        [SerializeField]
        private string mBackIGround;

        /// <summary>
        /// Sets only id, cost, title, description and count; type, time, config id, picture id and
        /// background stay at 0 or null. Example: new BuildSpeedUpInfo(5, 20, "a", "b", 1) gives
        /// Type 0, Time 0 and ConfigID null.
        /// </summary>
        public BuildSpeedUpInfo(int _id, int _cost, string _tile, string _desc, int _count) {
            this.mID = _id;
            this.mCost = _cost;
            this.mOptionTitle = _tile;
            this.mOptionDesc = _desc;
            this.mCount = _count;
        }

        public int ID {
            get {
                return this.mID;
            }
        }

        public int Type {
            get {
                return this.mType;
            }
        }

        public string ConfigID {
            get {
                return this.mConfigID;
            }
        }

        public string PicID {
            get {
                return this.mPicID;
            }
        }

        public int Time {
            get {
                return this.mTime;
            }
        }

        public int Cost {
            get {
                return this.mCost;
            }
        }

        public string OptionTitle {
            get {
                return this.mOptionTitle;
            }
        }

        public string OptionDesc {
            get {
                return this.mOptionDesc;
            }
        }

        public int Count {
            get {
                return this.mCount;
            }
        }

        public string BackIGround {
            get {
                return this.mBackIGround;
            }
        }
        /// <summary>
        /// Overwrites the count in place with no check, so zero or negative values are kept as
        /// given.
        /// </summary>
        public void UpdateCount(int _count) {
            this.mCount = _count;
        }
    }
}
