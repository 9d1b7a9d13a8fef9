/*
 * Holds one general stage step as read-only serialized data: a string config ID, the target stage,
 * the money consumed, and a string of added property IDs.
 */
using UnityEngine;
using System;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
    /// <summary>
    /// 名将升阶标准数据存储类
    /// </summary>
    public class HeroStageInfo{
        [UnityEngine.SerializeField]
		private string mConfigID;
		[UnityEngine.SerializeField]
		private int mTargetStage;
		[UnityEngine.SerializeField]
		private int mConsumeMoney;
		[UnityEngine.SerializeField]
		private string mAddPropsID;
		public string ConfigID{
			get{ return mConfigID;}
		}
		public int TargetStage{
			get{ return mTargetStage;}
		}
		public int ConsumeMoney{
			get{ return mConsumeMoney;}
		}
		public string AddPropsID{
			get{ return mAddPropsID;}
		}
	}
}
