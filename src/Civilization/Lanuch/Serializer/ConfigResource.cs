/*
 * Holds crop, wood, metal and stone amounts, which SetValue can fill from text made of
 * comma-separated "type:amount" pairs. SteCost splits the text and hands each pair to SetRes,
 * which stores the amount under its type code. The four amounts are read back through getters
 * only.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using Civilization.Lanuch.Utils;
    using UnityEngine;

    [Serializable]
    public class ConfigResource : CustomItemInfo
    {
        [SerializeField]
        private long crop;
        [SerializeField]
        private long wood;
        [SerializeField]
        private long metal;
        [SerializeField]
        private long stone;

        /// <summary>
        /// Entry point from CustomItemInfo, which parses strValue into the four fields. The fields
        /// are not cleared first, so any type missing from the text keeps its earlier value.
        /// </summary>
        public override void SetValue(string strValue)
        {
            this.SteCost(strValue);
        }

        public long Crop
        {
            get
            {
                return this.crop;
            }
        }

        public long Wood
        {
            get
            {
                return this.wood;
            }
        }

        public long Metal
        {
            get
            {
                return this.metal;
            }
        }

        public long Stone
        {
            get
            {
                return this.stone;
            }
        }

        /// <summary>
        /// Example: " 1:500, 3:20 " is trimmed, split at commas, and each piece is trimmed and
        /// split at ':'. If the numbers parse, this calls SetRes(1, 500) and SetRes(3, 20), leaving
        /// crop at 500 and metal at 20. Null or empty text changes nothing.
        /// </summary>
        private void SteCost(string strCost)
        {
            if (!string.IsNullOrEmpty(strCost))
            {
                strCost = strCost.Trim();
                string[] array = LaunchUtils.Split(strCost, ',');
                if ((array != null) && (strCost.Length > 0))
                {
                    string strVal = string.Empty;
                    for (int i = 0; i < array.Length; i++)
                    {
                        strVal = array[i].Trim();
                        if (!string.IsNullOrEmpty(strVal))
                        {
                            string[] strArray2 = LaunchUtils.Split(strVal, ':');
                            // Only pieces with exactly two parts are used, so "1:2:3" or "5" is
                            // skipped. A type code that appears twice overwrites the earlier
                            // amount.
                            if (((strArray2 != null) && (strArray2.Length > 0)) && (strArray2.Length == 2))
                            {
                                this.SetRes(LaunchUtils.IntParse(strArray2[0], 0), LaunchUtils.LongParse(strArray2[1], 0L));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps codes 1 to 4 to crop, wood, metal and stone in that order. Any other code falls
        /// through the switch and is ignored.
        /// </summary>
        private void SetRes(int mType, long Value)
        {
            switch (mType)
            {
                case 1:
                    this.crop = Value;
                    break;

                case 2:
                    this.wood = Value;
                    break;

                case 3:
                    this.metal = Value;
                    break;

                case 4:
                    this.stone = Value;
                    break;
            }
        }

        /// <summary>
        /// SetRes switches on raw integers, not on this enum. The enum's codes 1 to 4 line up with
        /// the switch cases there.
        /// </summary>
        private enum ResType
        {
            None = -1,
            CITY_RESOURCE_TYPE_REDIF_ARCHER = 0x67,
            CITY_RESOURCE_TYPE_REDIF_CAVALRY = 0x66,
            CITY_RESOURCE_TYPE_REDIF_INFANTRY = 0x65,
            RESOURCE_TYPE_CROP = 1,
            RESOURCE_TYPE_LEVEL1 = 0,
            RESOURCE_TYPE_MAX = 0x68,
            RESOURCE_TYPE_METAL = 3,
            RESOURCE_TYPE_STONE = 4,
            RESOURCE_TYPE_WOOD = 2
        }
    }
}
