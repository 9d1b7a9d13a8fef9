/*
 * Holds one fortress configuration row as read-only data. Unity's serializer fills the private
 * fields marked SerializeField, and each property returns one of them with no validation or
 * conversion.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace Civilization.Lanuch.Serializer{
	[Serializable]
    /// <summary>
    /// 要塞系统标准数据存储类
    /// </summary>
    public class FortConfigInfo{
        [UnityEngine.SerializeField]
		private int mID;
		[UnityEngine.SerializeField]
		private int mLevel;
		[UnityEngine.SerializeField]
		private int mType;
		/// <summary>
		/// The consumption table is stored twice: mConsTabStr is a raw string exposed through
		/// ConsTab, and mConsTab is a list exposed through Consume. This class does not link the
		/// two, so each holds only what the serialized data put in it.
		/// </summary>
		[UnityEngine.SerializeField]
		private string mConsTabStr;
		[UnityEngine.SerializeField]
		private int mLevelUpTime;
		[UnityEngine.SerializeField]
		private int mBuffID;
		[UnityEngine.SerializeField]
		private int mStorgeCapa;
		[UnityEngine.SerializeField]
		private int mArmyCapa;
		[UnityEngine.SerializeField]
		private int mAddDur;
		[UnityEngine.SerializeField]
		private string mModel;
		[UnityEngine.SerializeField]
		private List<II_ItemInfo> mConsTab;
		[UnityEngine.SerializeField]
		private string mBuffDes;
		public int ID{
			get{ return mID;}
		}
		public int Level{
			get{ return mLevel;}
		}
		public int Type{
			get{ return mType;}
		}
		public string ConsTab{
			get{ return mConsTabStr;}
		}
		public int LevelUpTime{
			get{ return mLevelUpTime;}
		}
		public int BuffID{
			get{ return mBuffID;}
		}
		public int StorgeCapa{
			get{ return mStorgeCapa;}
		}
		public int ArmyCapa{
			get{ return mArmyCapa;}
		}
		public int AddDur{
			get{ return mAddDur;}
		}
		public string Model{
			get{ return mModel;}
		}
		/// <summary>
		/// Returns the stored list itself, not a copy, so edits made through it change this object.
		/// </summary>
		public List<II_ItemInfo> Consume{
			get{ return mConsTab;}
		}
		public string BuffDes{
			get{ return mBuffDes;}
		}
	}
}
