/*
 * Holds one general item pack: an ID and a list of PropInfo entries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
    /// <summary>
    /// 名将道具礼包标准数据存储类
    /// </summary>
   public class HeroPropPackInfo{
        [UnityEngine.SerializeField]
		private int mID;
		/// <summary>
		/// The initializer gives a newly constructed object an empty list. PropList returns that
		/// list itself, not a copy.
		/// </summary>
		[UnityEngine.SerializeField]
		private List<PropInfo> mPropList = new List<PropInfo>();
		public int ID{
			get{ return mID;}
		}
		public List<PropInfo> PropList{
			get{ return mPropList;}
		}
	}
}
