/*
 * Holds one general rating rule. It stores an ID, a type item string, a list of FF_ItemInfo
 * coefficients, a description, a list of IS_ItemInfo promotion ways, and a string field named
 * mRedun.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
    /// <summary>
    /// 名将评分表标准数据存储类
    /// </summary>
    public class HeroScoreInfo{
        [UnityEngine.SerializeField]
		private int mID;
		[UnityEngine.SerializeField]
		private string mTypeItem;
		/// <summary>
		/// coefficient and promoWay have no m prefix. Because Unity serializes by field name, they
		/// must keep these exact names.
		/// </summary>
		[UnityEngine.SerializeField]
		private List<FF_ItemInfo> coefficient;
		[UnityEngine.SerializeField]
		private string mDes;
		[UnityEngine.SerializeField]
		private List<IS_ItemInfo> promoWay;
		[UnityEngine.SerializeField]
		private string mRedun;

		public int ID{
			get{ return mID;}
		}
		public string TypeItem{
			get{ return mTypeItem;}
		}
		public List<FF_ItemInfo> Coefficient{
			get{ return coefficient;}
		}
		public string Des{
			get{ return mDes;}
		}
		public List<IS_ItemInfo> PromoWay{
			get{ return promoWay;}
		}
		public string Redun{
			get{ return mRedun;}
		}
	}
}
