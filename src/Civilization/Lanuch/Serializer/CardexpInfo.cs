/*
 * Serialized row holding a string card key, an exp value, and a capital type and count as two
 * ints, all read-only through getters.
 */
using System;
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
	public class CardexpInfo
	{
		[SerializeField]
		private int id;
		[SerializeField]
		private string expcard;
		[SerializeField]
		private int exp;
		/// <summary>
		/// Type and count are separate fields; no pairing rule is enforced here.
		/// </summary>
		[SerializeField]
		private int capitaltype;
		[SerializeField]
		private int capitalnum;

		public int ID
		{
			get{
				return this.id;
			}
		}

		public string ExpCard
		{
			get{
				return this.expcard;
			}
		}

		public int Exp
		{
			get{
				return this.exp;
			}
		}

		public int CapitalType
		{
			get{
				return  this.capitaltype;
			}
		}

		public int CapitalNum
		{
			get{
				return this.capitalnum;
			}
		}
	}
}
