/*
 * Holds one infantry level with its time and resource values. Both are kept as raw strings and not
 * parsed here.
 */
using UnityEngine;
using System;
namespace Civilization.Lanuch.Serializer{
    [Serializable]
	public class InfantryDetailInfo{
		[UnityEngine.SerializeField]
		private int mLevel;
		[UnityEngine.SerializeField]
		private string mTime;
		[UnityEngine.SerializeField]
		private string mRes;
		public int Level{
			get{ return mLevel;}
		}
		public string Time{
			get{ return mTime;}
		}
		public string Res{
			get{ return mRes;}
		}
	}
}
