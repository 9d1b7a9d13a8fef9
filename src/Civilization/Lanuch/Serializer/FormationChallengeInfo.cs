/*
 * Read-only record for one formation challenge, with the same six fields as EliteChallengeInfo: a
 * difficulty ID, an army index, Terrian, an NPC ID, a message and a reward.
 */
namespace Civilization.Lanuch.Serializer
{
	using System;
	using UnityEngine;
	
	[Serializable]
	public class FormationChallengeInfo
	{
		[SerializeField]
		private int mDifficultID;
		
		[SerializeField]
		private int mArmyIndex;
		
		/// <summary>
		/// Unity matches serialized fields by name, so the spelling mTerrian must stay as it is for
		/// saved data to load.
		/// </summary>
		[SerializeField]
		private int mTerrian;
		
		[SerializeField]
		private int mNpcID;
		
		[SerializeField]
		private string mShowMessage;
		
		/// <summary>
		/// The reward is one string, returned unparsed.
		/// </summary>
		[SerializeField]
		private string mReward;
		
		
		/// <summary>
		/// DifficultID
		/// </summary>
		public int DifficultID
		{
			get
			{
				return this.mDifficultID;
			}
		}
		
		/// <summary>
		/// ArmyIndex
		/// </summary>
		public int ArmyIndex
		{
			get
			{
				return this.mArmyIndex;
			}
		}
		
		/// <summary>
		/// Terrian
		/// </summary>
		public int Terrian
		{
			get
			{
				return this.mTerrian;
			}
		}
		
		/// <summary>
		/// NpcID
		/// </summary>
		public int NpcID
		{
			get
			{
				return this.mNpcID;
			}
		}
		
		/// <summary>
		/// ShowMessage
		/// </summary>
		public string ShowMessage
		{
			get
			{
				return this.mShowMessage;
			}
		}
		
		/// <summary>
		/// Reward
		/// </summary>
		public string Reward
		{
			get
			{
				return this.mReward;
			}
		}
	}
}
