/*
 * Runtime shop entry plus the MarketItem resource type it sells and charges. CShopItemInfo gets
 * id, weight, both items, discount and text from SetData and its position from SetIndex, while
 * State and Row can be changed at any time; no member here writes Level. MarketItem parses a
 * colon-separated type:config:count string in its constructor and receives its name, path, colour
 * and hero flag afterwards through ItemInfo.
 */
using System;
using UnityEngine;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
	[Serializable]
	public class CShopItemInfo
	{
		[SerializeField]
		private bool isSell;
		[SerializeField]
		private int row;
		[SerializeField]
		private int id;
		[SerializeField]
		private int index;
		[SerializeField]
		private int level;
		[SerializeField]
		private int weight;
		[SerializeField]
		private MarketItem getItem;
		[SerializeField]
		private MarketItem costItem;
		[SerializeField]
		private int discount;
		[SerializeField]
		private string mPurchaseDes;

		public CShopItemInfo()
		{
		}

        /// <summary>
        /// Exposes the isSell field under the name State.
        /// </summary>
        public bool State {
            get {
                return this.isSell;
            }
            set {
                this.isSell = value;
            }
        }

        public int Row {
            get {
                return this.row;
            }
            set {
                this.row = value;
            }
        }


        public int ID {
            get {
                return this.id;
            }
        }

        public int Index {
            get {
                return this.index;
            }
        }

        public int Level {
            get {
                return this.level;
            }
        }
		
		public int Weight
		{
			get{
				return  this.weight;
			}	
		}
		
		public MarketItem GetRes
		{
			get{
				return this.getItem;
			}
		}
			
		public MarketItem CostRes
		{
			get{
				return this.costItem;
			}
		}

		public int Discount 
		{
			get{
				return this.discount;
			}
		}

		public string PurchaseDes
		{
			get{
				return this.mPurchaseDes;
			}
		}
		
		/// <summary>
		/// Overwrites six fields in one call; index, row, level and isSell are left as they were.
		/// </summary>
		public void SetData(int id, int weigth,MarketItem getres, MarketItem costRes, int discount, string des)
		{
			this.id = id;
			this.weight = weigth;
			this.getItem = getres;
			this.costItem = costRes;
            this.discount = discount;
			this.mPurchaseDes = des;
		}

		public void SetIndex(int index){
			this.index = index;		
		}


	}

	// 资源对象信息
	[Serializable]
	public class MarketItem
	{
		[SerializeField]
		private int type;
		[SerializeField]
		private string configID;
		[SerializeField]
		private int count;

		/// <summary>
		/// Fills fields only when the string splits into exactly three parts; otherwise type and
		/// count stay 0 and configID stays null. Example: "2:77:5" gives Type 2, ConfigID "77",
		/// Count 5, while "2:77" or an empty string leaves all defaults. Both numbers are parsed
		/// with 0 as the fallback argument.
		/// </summary>
		public MarketItem(string config)
		{
			if(!string.IsNullOrEmpty(config))
			{
				string[] arrOne = LaunchUtils.Split(config, ':');
				if(arrOne != null && arrOne.Length == 3)
				{
                    type = LaunchUtils.IntParse(arrOne[0], 0);
                    configID = arrOne[1];
                    count = LaunchUtils.IntParse(arrOne[2], 0);
				}
			}
		}

        public int Type {
            get {
                return this.type;
            }
        }

        [SerializeField]
        public bool IsHero { get; private set; }

        public string ConfigID {
            get {
                return this.configID;
            }
        }

        public int Count {
            get {
                return this.count;
            }
        }

        /// <summary>
        /// True only when the parsed type is 1; for example "1:77:3" gives IsCapital true.
        /// </summary>
        public bool IsCapital {
            get {
                return this.type == 1;
            }
        }

        public string ItemName { get; private set; }

        public string ItemPath { get; private set; }

        public int ItemColor { get; private set; }

        /// <summary>
        /// Sets all four display values at once; until it is called ItemName and ItemPath are null,
        /// ItemColor is 0 and IsHero is false.
        /// </summary>
        public void ItemInfo(string Name, string Path, int color, bool hero) {
            this.ItemName = Name;

			this.ItemPath = Path;

			this.ItemColor = color;

            this.IsHero = hero;
        }
	}
}
