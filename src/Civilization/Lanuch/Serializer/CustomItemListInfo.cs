/*
 * Six CustomItemInfo subclasses, each storing one colon-separated pair as ItemName and ItemVaule.
 * Each SetValue passes both fields by ref to its matching helper, SplitSI, SplitSF, SplitSS,
 * SplitII, SplitIS or SplitFF, so the field types decide how each half is converted. The first
 * half always lands in ItemName, even when it is a number.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class SI_ItemInfo : CustomItemInfo
    {
        [SerializeField]
        private string itemName;
        [SerializeField]
        private int itemVaule;

        public string ItemName
        {
            get
            {
                return this.itemName;
            }
        }

        public int ItemVaule
        {
            get
            {
                return this.itemVaule;
            }
        }

        /// <summary>
        /// Example: "gold:30" gives ItemName "gold" and ItemVaule 30, while "gold:abc" gives
        /// ItemVaule 0.
        /// </summary>
        public override void SetValue(string strValue)
        {
            this.SplitSI(strValue, ref this.itemName, ref this.itemVaule);
        }
    }

    [Serializable]
    public class SF_ItemInfo : CustomItemInfo
    {
        [SerializeField]
        private string itemName;
        [SerializeField]
        private float itemVaule;

        public string ItemName
        {
            get
            {
                return this.itemName;
            }
        }

        public float ItemVaule
        {
            get
            {
                return this.itemVaule;
            }
        }

        /// <summary>
        /// The value is parsed as a float in the current culture. Text without ':' leaves both
        /// fields as they were.
        /// </summary>
        public override void SetValue(string strValue)
        {
            this.SplitSF(strValue, ref this.itemName, ref this.itemVaule);
        }
    }

    [Serializable]
    public class SS_ItemInfo : CustomItemInfo
    {
        [SerializeField]
        private string itemName;
        [SerializeField]
        private string itemVaule;

        public string ItemName
        {
            get
            {
                return this.itemName;
            }
        }

        public string ItemVaule
        {
            get
            {
                return this.itemVaule;
            }
        }

        /// <summary>
        /// Both halves are kept as text, with no conversion or trimming.
        /// </summary>
        public override void SetValue(string strValue)
        {
            this.SplitSS(strValue, ref this.itemName, ref this.itemVaule);
        }
    }

    [Serializable]
    public class II_ItemInfo : CustomItemInfo
    {
        /// <summary>
        /// ItemName is an int here and holds the parsed first half rather than a name.
        /// </summary>
        [SerializeField]
        private int itemName;
        [SerializeField]
        private int itemVaule;

        public int ItemName
        {
            get
            {
                return this.itemName;
            }
        }

        public int ItemVaule
        {
            get
            {
                return this.itemVaule;
            }
        }

        /// <summary>
        /// Example: "3:20" gives ItemName 3 and ItemVaule 20. DropGroupConfInfo and
        /// FamousCityUpgradeInfo keep lists of this type.
        /// </summary>
        public override void SetValue(string strValue)
        {
            this.SplitII(strValue, ref this.itemName, ref this.itemVaule);
        }
    }

    [Serializable]
    public class IS_ItemInfo : CustomItemInfo
    {
        [SerializeField]
        private int itemName;
        [SerializeField]
        private string itemVaule;

        public int ItemName
        {
            get
            {
                return this.itemName;
            }
        }

        public string ItemVaule
        {
            get
            {
                return this.itemVaule;
            }
        }

        /// <summary>
        /// Only the first half is parsed, so "7:abc" gives ItemName 7 and ItemVaule "abc".
        /// </summary>
        public override void SetValue(string strValue)
        {
            this.SplitIS(strValue, ref this.itemName, ref this.itemVaule);
        }
    }

    [Serializable]
    public class FF_ItemInfo : CustomItemInfo
    {
        [SerializeField]
        private float itemName;
        [SerializeField]
        private float itemVaule;

        public float ItemName
        {
            get
            {
                return this.itemName;
            }
        }

        public float ItemVaule
        {
            get
            {
                return this.itemVaule;
            }
        }

        /// <summary>
        /// Both halves become floats, and a half that fails to parse becomes 0.
        /// </summary>
        public override void SetValue(string strValue)
        {
            this.SplitFF(strValue, ref this.itemName, ref this.itemVaule);
        }
    }
}
