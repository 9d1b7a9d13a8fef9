/*
 * Holds one inner city building level: building type, chunk, level, model path, time, a PreBuild
 * list of II_ItemInfo entries, and a ConfigResource cost.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
    /// <summary>
    /// 城内建筑升级标准数据存储类
    /// </summary>
	public class InnercityLevelupInfo{
        [UnityEngine.SerializeField]
		private int mBuildType;
		/// <summary>
		/// mChunkID is public and has no property, so it is read and written directly as a field.
		/// </summary>
		[UnityEngine.SerializeField]
		public int mChunkID;
		[UnityEngine.SerializeField]
		private int mLevel;
		[UnityEngine.SerializeField]
		private string mModelPath;
		[UnityEngine.SerializeField]
		private int mTime;
		[UnityEngine.SerializeField]
		private List<II_ItemInfo> mPreBuild;
		[UnityEngine.SerializeField]
		private ConfigResource mCostProperty;
		public int BuildType{
			get{ return mBuildType;}
		}
		public int Level{
			get{ return mLevel;}
		}
		public string ModelPath{
			get{ return mModelPath;}
		}
		public int Time{
			get{ return mTime;}
		}
		public List<II_ItemInfo> PreBuild{
			get{ return mPreBuild;}
		}
		public ConfigResource CostProperty{
			get{ return mCostProperty;}
		}
	}
}
