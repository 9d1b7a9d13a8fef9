/*
 * Describes one training option by ID: a camp level, a coin cost, a resource cost kept as an
 * unparsed string, and the experience gained.
 */
using UnityEngine;
using System;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
    /// <summary>
    /// 名将训练标准数据存储类
    /// </summary>
    public class HeroTrainingInfo{
        [UnityEngine.SerializeField]
		private int mID;
		[UnityEngine.SerializeField]
		private int mCampLevel;
		[UnityEngine.SerializeField]
		private int mCostCoin;
		[UnityEngine.SerializeField]
		private string mCostRes;
		[UnityEngine.SerializeField]
		private int mGetExp;
		public int ID{
			get{ return mID;}
		}
		public int CampLevel{
			get{ return mCampLevel;}
		}
		public int CostCoin{
			get{ return mCostCoin;}
		}
		public string CostRes{
			get{ return mCostRes;}
		}
		public int GetExp{
			get{ return mGetExp;}
		}
	}
}
