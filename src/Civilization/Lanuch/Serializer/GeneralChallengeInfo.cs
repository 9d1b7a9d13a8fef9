/*
 * Holds one stage of the general challenge mode as a read-only serialized record: a round, an NPC,
 * a terrain, a message string and a reward string.
 */
using UnityEngine;
using System;
namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    /// <summary>
    /// 名将挑战v模式关卡标准数据存储类
    /// </summary>
	public class GeneralChallengeInfo{
        /// <summary>
        /// Unity matches serialized data to fields by name, so TerrianField and the other
        /// Field-suffixed names must stay exactly as written for existing data to load.
        /// </summary>
        [UnityEngine.SerializeField]
		private int RoundIdField;
		[UnityEngine.SerializeField]
		private int NpcIdField;
		[UnityEngine.SerializeField]
		private int TerrianField;
		[UnityEngine.SerializeField]
		private string ShowMessageField;
		[UnityEngine.SerializeField]
		private string RewardField;
		public int RoundID{
			get{ return RoundIdField;}
		}
		public int NpcID{
			get{ return NpcIdField;}
		}
		public int Terrian{
			get{ return TerrianField;}
		}
		public string ShowMessage{
			get{ return ShowMessageField;}
		}
		public string Reward{
			get{ return RewardField;}
		}
	}
}
