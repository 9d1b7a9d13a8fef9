/*
 * Read-only record of one daily world treasure: an item ID kept as a string and an integer count,
 * both set by Unity serialization.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class DailyWorldTreasureInfo
    {
        [SerializeField]
        private string mItemID;
        [SerializeField]
        private int mNum;

        public string ItemID
        {
            get
            {
                return this.mItemID;
            }
        }

        public int Num
        {
            get
            {
                return this.mNum;
            }
        }
    }
}
