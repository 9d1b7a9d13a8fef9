/*
 * Maps a building function ID to its icon and display name, as a serialized record with getters
 * only.
 */
using UnityEngine;
using System;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
    /// <summary>
    /// 城内建筑功能标准数据存储类
    /// </summary>
	public class InnerCityBuildFuncInfo{
        [UnityEngine.SerializeField]
		private int mFuncID;
		[UnityEngine.SerializeField]
		private string mFuncIcon;
		[UnityEngine.SerializeField]
		private string mFuncName;
		public int FuncID{
			get{ return mFuncID;}
		}
		public string FuncIcon{
			get{ return mFuncIcon;}
		}
		public string FuncName{
			get{ return mFuncName;}
		}
	}
}
