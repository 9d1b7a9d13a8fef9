/*
 * Holds one general rank entry with an ID, an identity ID, a description and a list of ints in
 * LegalLimit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
    /// <summary>
    /// 名将官位表标准数据存储类
    /// </summary>
    public class IdentityConfInfo{
        [UnityEngine.SerializeField]
		private int mID;
		[UnityEngine.SerializeField]
		private int mIdentityID;
		/// <summary>
		/// LegalLimit is a public field with no property, so other code can reassign or edit it
		/// directly.
		/// </summary>
		[UnityEngine.SerializeField]
		public List<int> LegalLimit;
		[UnityEngine.SerializeField]
		private string mDesc;
		public int ID{
			get{ return mID;}
		}
		public int IdentityID{
			get{ return mIdentityID;}
		}
		public string Desc{
			get{ return mDesc;}
		}
	}
}
