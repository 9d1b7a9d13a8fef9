/*
 * Read-only record of three string keys for an alliance activity task, filled through Unity's
 * serialized fields; no member of the class ever writes them.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
	[Serializable]
	public class AllianceActivityTaskInfo
	{
		[SerializeField]
		private string mID;
		[SerializeField]
		private string mDescID;
		[SerializeField]
		private string mRewardID;

		public string ID
        {
            get
            {
				return mID;
            }
        }

		public string DescID
        {
            get
            {
				return mDescID;
            }
        }

		public string RewardID
        {
            get
            {
				return mRewardID;
            }
        }
	}
}
