/*
 * Ties a type, an NPC ID, a building type and a function ID to the icon name stored in ShowIcon,
 * as a read-only serialized record.
 */
using UnityEngine;
using System;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
    /// <summary>
    /// 城内建筑状态显示标准数据存储类
    /// </summary>
	public class InnerCityStateDisplayInfo{
        [UnityEngine.SerializeField]
		private int mType;
		[UnityEngine.SerializeField]
		private int mNpcID;
		[UnityEngine.SerializeField]
		private int mBuildType;
		[UnityEngine.SerializeField]
		private int mFuncID;
		[UnityEngine.SerializeField]
		private string mShowIcon;
		public int Type{
			get{ return mType;}
		}
		public int NpcID{
			get{ return mNpcID;}
		}
		public int BuildType{
			get{ return mBuildType;}
		}
		public int FuncID{
			get{ return mFuncID;}
		}
		public string ShowIcon{
			get{ return mShowIcon;}
		}
	}
}
