/*
 * Holds one item configuration row keyed by a string ID: name, photo, script, description, the
 * useOne int and a background ID.
 */
using UnityEngine;
using System;
namespace Civilization.Lanuch.Serializer{
	[Serializable]
    /// <summary>
    /// 道具配置表标准数据存储类
    /// </summary>
	public class ItemConfigInfo{
        [UnityEngine.SerializeField]
		private string mID;
		[UnityEngine.SerializeField]
		private string mName;
		[UnityEngine.SerializeField]
		private string mPhoto;
		[UnityEngine.SerializeField]
		private string mScript;
		[UnityEngine.SerializeField]
		private string mDesc;
		/// <summary>
		/// useOne and backgroundID have no m prefix. Unity matches serialized data by field name,
		/// so these exact names must be kept.
		/// </summary>
		[UnityEngine.SerializeField]
		private int useOne;
		[UnityEngine.SerializeField]
		private string backgroundID;
		public string ID{
			get{ return mID;}
		}
		public string Name{
			get{ return mName;}
		}
		public string Photo{
			get{ return mPhoto;}
		}
		public string Script{
			get{ return mScript;}
		}
		public string Desc{
			get{ return mDesc;}
		}
		public int UseOne{
			get{ return useOne;}
		}
		public string BackgroundID{
			get{ return backgroundID;}
		}
	}
}
