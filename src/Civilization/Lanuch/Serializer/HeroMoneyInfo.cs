/*
 * For one ID and money ID, holds three II_ItemInfo values keyed to colour tiers three, four and
 * five. Unity serialization fills each one, and its getter returns it unchanged.
 */
using UnityEngine;
using System;
namespace Civilization.Lanuch.Serializer{
	[Serializable]
    /// <summary>
    /// 名将技能经验表标准数据存储类
    /// </summary>
    public class HeroMoneyInfo{
        [UnityEngine.SerializeField]
		private int mID;
		[UnityEngine.SerializeField]
		private int mMoneyID;
		[UnityEngine.SerializeField]
		private II_ItemInfo mThreeColorMoney;
		[UnityEngine.SerializeField]
		private II_ItemInfo mFourColorMoney;
		[UnityEngine.SerializeField]
		private II_ItemInfo mFiveColorMoney;
		public int ID{
			get{ return mID;}
		}
		public int MoneyID{
			get{ return mMoneyID;}
		}
		public II_ItemInfo ThreeColorMoney{
			get{ return mThreeColorMoney;}
		}
		public II_ItemInfo FourColorMoney{
			get{ return mFourColorMoney;}
		}
		public II_ItemInfo FiveColorMoney{
			get{ return mFiveColorMoney;}
		}
	}
}
