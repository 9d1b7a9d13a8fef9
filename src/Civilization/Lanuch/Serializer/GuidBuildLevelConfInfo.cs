/*
 * Holds one level of an outer city building, keyed by city type and level. It stores a guild level
 * limit, an era limit, a cost list, upgrade time, buff, army capacity, durability, model and two
 * texts. Unity serialization fills the fields, and every property returns its field unchanged.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
    /// <summary>
    /// 外城标准数据存储类
    /// </summary>
    public class GuidBuildLevelConfInfo{
        [UnityEngine.SerializeField]
		private int mCityType;
		[UnityEngine.SerializeField]
		private int mLevel;
		[UnityEngine.SerializeField]
		private int mGuildLevelLimit;
		[UnityEngine.SerializeField]
		private IS_ItemInfo mEraLimit;
		[UnityEngine.SerializeField]
		private List<II_ItemInfo> mConsTab;
		[UnityEngine.SerializeField]
		private int mLevelUpTime;
		[UnityEngine.SerializeField]
		private int mBuffID;
		[UnityEngine.SerializeField]
		private int mArmyCapa;
		[UnityEngine.SerializeField]
		private int mMaxDur;
		[UnityEngine.SerializeField]
		private string mModel;
		[UnityEngine.SerializeField]
		private string mLevelText;
		[UnityEngine.SerializeField]
		private string mLevelDesc;
		public int CityType{
			get{ return mCityType;}
		}
		public int Level{
			get{ return mLevel;}
		}
		public int GuildLevelLimit{
			get{ return mGuildLevelLimit;}
		}
		public IS_ItemInfo EraLimit{
			get{ return mEraLimit;}
		}
		/// <summary>
		/// Returns the stored list itself, so adding or removing entries through it changes this
		/// object for any other code holding it.
		/// </summary>
		public List<II_ItemInfo> ConsTab{
			get{ return mConsTab;}
		}
		public int LevelUpTime{
			get{ return mLevelUpTime;}
		}
		public int BuffID{
			get{ return mBuffID;}
		}
		public int ArmyCapa{
			get{ return mArmyCapa;}
		}
		public int MaxDur{
			get{ return mMaxDur;}
		}
		public string Model{
			get{ return mModel;}
		}
		public string LevelText{
			get{ return mLevelText;}
		}
		public string LevelDesc{
			get{ return mLevelDesc;}
		}
	}
}
