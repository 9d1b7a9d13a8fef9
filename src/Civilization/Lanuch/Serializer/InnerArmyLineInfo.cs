/*
 * Describes one army route inside the city: forward and return times, an army model name, a list
 * of Vector3 path points and a list of int times.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
    /// <summary>
    /// 部队走线点网格标准数据存储类
    /// </summary>
	public class InnerArmyLineInfo{
        [UnityEngine.SerializeField]
		private int mID;
		[UnityEngine.SerializeField]
		private int mForwardTime;
		[UnityEngine.SerializeField]
		private int mBackTime;
		[UnityEngine.SerializeField]
		private string mArmyModel;
		/// <summary>
		/// This class keeps no link between Paths and Times, so code that pairs them by index must
		/// check both lengths itself.
		/// </summary>
		[UnityEngine.SerializeField]
		private List<Vector3> mPaths;
		[UnityEngine.SerializeField]
		private List<int> mTimes;
		public int ID{
			get{ return mID;}
		}
		public int ForwardTime{
			get{ return mForwardTime;}
		}
		public int BackTime{
			get{ return mBackTime;}
		}
		public string ArmyModel{
			get{ return mArmyModel;}
		}
		public List<Vector3> Paths{
			get{ return mPaths;}
		}
		public List<int> Times{
			get{ return mTimes;}
		}
	}
}
