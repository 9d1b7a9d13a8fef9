/*
 * Holds one item-group row from Unity-serialized fields and turns colon-separated item strings
 * into typed reward objects. ParsePrimary reads "type:subtype:amount" and ParseAffilate reads
 * "type:subtype:amount:percent". Each casts the first part to ItemType, keeps the subtype text,
 * maps it through GetItemSubType and reads the numbers with LaunchUtils.IntParse. The caller
 * passes a ref target, which the parser creates when null and then fills in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class ItemGroupConfInfo {

        [SerializeField]
        int mID = 0;
        [SerializeField]
        int mItemGroupID = 0;
        [SerializeField]
        string mPrimaryItems;
        [SerializeField]
        string mAffilateItems;

        /// <summary>
        /// Static, so every instance shares it, and Unity serialization ignores it.
        /// </summary>
        static Dictionary<string , int> ResValues = null;

        public int ID
        {
            get
            {
                return mID;
            }
        }

        public int ItemGroupID
        {
            get
            {
                return mItemGroupID;
            }
        }

        public string PrimaryItems
        {
            get
            {
                return mPrimaryItems;
            }
        }
        public string AffilateItems
        {
            get
            {
                return mAffilateItems;
            }
        }

        /// <summary>
        /// The numeric values matter because both parsers cast the first integer of an item string
        /// straight to this enum, so "2:..." yields Goods. A number with no matching member still
        /// casts without error.
        /// </summary>
        public enum ItemType
        {
            /// <summary>
            /// 资源
            /// </summary>
            Res = 0,
            /// <summary>
            /// 货币
            /// </summary>
            Currency = 1,
            /// <summary>
            /// 物品
            /// </summary>
            Goods = 2,
            /// <summary>
            /// 兵力
            /// </summary>
            Redif = 3,
        }

        /// <summary>
        /// GetItemSubType returns None (-1) for any text it does not map. RoleExp, Hero, Build,
        /// Buff and GuildExp have no string case there, so parsing never yields them.
        /// </summary>
        public enum ItemSubType
        {
            None = -1,
            /// <summary>
            /// 角色经验
            /// </summary>
            RoleExp = 0,
            /// <summary>
            /// 食物
            /// </summary>
            Crop = 1,
            /// <summary>
            /// 木材
            /// </summary>
            Wood = 2,
            /// <summary>
            /// 金属
            /// </summary>
            Metal = 3,
            /// <summary>
            /// 石料
            /// </summary>
            Stone = 4,
            /// <summary>
            /// 英雄
            /// </summary>
            Hero = 5,
            /// <summary>
            /// 建筑
            /// </summary>
            Build = 6,
            /// <summary>
            /// 铜钱
            /// </summary>
            Copper = 7,
            /// <summary>
            /// BUFF
            /// </summary>
            Buff = 8,
            /// <summary>
            /// 国家声望
            /// </summary>
            GuildExp = 9,
            /// <summary>
            /// 银币
            /// </summary>
            Silver = 10,
            /// <summary>
            /// 步兵重装
            /// </summary>
            InfantryRedif = 11,
            /// <summary>
            /// 骑兵重装
            /// </summary>
            CavalryRedif = 12,
            /// <summary>
            /// 弓兵重装
            /// </summary>
            ArcherRedif = 13,

        }
        /// <summary>
        /// Filled by ParsePrimary. itemSubTypeStr keeps the raw second part even when
        /// GetItemSubType reduced it to None.
        /// </summary>
        public class PrimaryItem
        {
            public ItemType itemType;
            public ItemSubType itemSubType;
            //子类型
            public string itemSubTypeStr;
            //数量
            public int rewardAmount;
        }

        /// <summary>
        /// Filled by ParseAffilate: the same three parts as PrimaryItem plus rewardAmountPercent
        /// from a fourth part.
        /// </summary>
        public class AffilateItem
        {
            public ItemType itemType;
            public ItemSubType itemSubType;
            public string itemSubTypeStr;
            //数量
            public int rewardAmount;
            //数量百分比
            public int rewardAmountPercent;
        }

        /// <summary>
        /// Splits on ':' and fills primaryItem only when exactly three parts result. For example,
        /// "0:ResWood:500" sets itemType Res, itemSubTypeStr "ResWood", itemSubType Wood, and
        /// rewardAmount to IntParse("500").
        /// </summary>
        public static void ParsePrimary(string strPrimaryItems , ref PrimaryItem primaryItem)
        {
            // An empty string returns before any allocation, leaving primaryItem exactly as
            // passed, null included.
            if(strPrimaryItems == string.Empty)
            {
                return;
            }
            // The parameter is ref so that the caller's variable receives this new object.
            if(primaryItem == null)
            {
                primaryItem = new PrimaryItem();
            }
            string[] itemArray = strPrimaryItems.Split(new char[] { ':' });
            // Any other part count, such as "1:Copper" or "1:Copper:5:10", changes nothing. A
            // freshly created object then keeps its defaults: itemType Res, itemSubType RoleExp
            // (not None) and amount 0.
            if(itemArray.Length == 3)
            {

                primaryItem.itemType = (ItemType)LaunchUtils.IntParse(itemArray[0]);
                primaryItem.itemSubTypeStr = itemArray[1];
                primaryItem.itemSubType = GetItemSubType(itemArray[1]);
                primaryItem.rewardAmount = LaunchUtils.IntParse(itemArray[2]);
            }
        }

        /// <summary>
        /// Same flow as ParsePrimary but needs exactly four parts. "1:Silver:200:50" gives
        /// Currency, Silver, IntParse("200") and IntParse("50").
        /// </summary>
        public static void ParseAffilate(string strAffilateItems, ref AffilateItem affilateItem)
        {
            if (strAffilateItems == string.Empty)
            {
                return;
            }
            if (affilateItem == null)
            {
                affilateItem = new AffilateItem();
            }
            string[] itemArray = strAffilateItems.Split(new char[] { ':' });
            if (itemArray.Length == 4)
            {

                affilateItem.itemType = (ItemType)LaunchUtils.IntParse(itemArray[0]);
                affilateItem.itemSubTypeStr = itemArray[1];
                affilateItem.itemSubType = GetItemSubType(itemArray[1]);
                affilateItem.rewardAmount = LaunchUtils.IntParse(itemArray[2]);
                affilateItem.rewardAmountPercent = LaunchUtils.IntParse(itemArray[3]);
            }
        }
        /// <summary>
        /// Matches exact, case-sensitive text. Resources carry a "Res" prefix and troops a
        /// "CityRes" prefix, so "Wood" or "copper" fall through to None.
        /// </summary>
        private static ItemSubType GetItemSubType(string rewardType)
        {
            switch (rewardType)
            {
                //金币
                case "Copper":
                    return ItemSubType.Copper;
                case "Silver":
                    return ItemSubType.Silver;
                case "ResCrop":
                    return ItemSubType.Crop;
                case "ResWood":
                    return ItemSubType.Wood;
                case "ResMetal":
                    return ItemSubType.Metal;
                case "ResStone":
                    return ItemSubType.Stone;
                //步兵重装
                case "CityResInfantry":
                    return ItemSubType.InfantryRedif;
                //骑兵重装
                case "CityResCavalry":
                    return ItemSubType.CavalryRedif;
                //弓兵重装
                case "CityResArcher":
                    return ItemSubType.ArcherRedif;
                default:
                    return ItemSubType.None;
            }
        }
    }
}
