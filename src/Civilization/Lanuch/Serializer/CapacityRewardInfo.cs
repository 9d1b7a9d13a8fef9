/*
 * Serialized reward tier with an id, name, description, the capacity it requires and an award id
 * string.
 */
using System;
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
	public class CapacityRewardInfo
	{
		[SerializeField]
		private int id;
		[SerializeField]
		private string name;
		[SerializeField]
		private int requireCapacity;
		[SerializeField]
		private string awardID;
		[SerializeField]
		private string desc;

		public int ID
		{
			get{
				return this.id;
			}
		}

		public string Name
		{
			get{
				return this.name;
			}
		}

		/// <summary>
		/// Exposes the requireCapacity field as Capacity; the value is not compared against
		/// anything here.
		/// </summary>
		public int Capacity
		{
			get{
				return this.requireCapacity;
			}
		}

		public string RewardID
		{
			get{
				return this.awardID;
			}
		}

		public string Desc
		{
			get{
				return this.desc;
			}
		}
	}
}
