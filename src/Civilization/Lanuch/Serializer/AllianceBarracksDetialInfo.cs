/*
 * Serialized per-level row pairing a level number with a reinforcements count, both exposed
 * through getters that nothing in the class writes.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
	[Serializable]
	public class AllianceBarracksDetialInfo
	{
		[SerializeField]
		private int level;
		[SerializeField]
		private int reinforcementsCount;

		public int Level 
		{
			get 
			{
				return level;
			}
		}

		public int ReinforcementsCount 
		{
			get 
			{
				return reinforcementsCount;
			}
		}
	}
}
