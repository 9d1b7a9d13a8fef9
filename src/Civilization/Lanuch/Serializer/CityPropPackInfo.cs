/*
 * Serialized pack of named properties under an int id, each PropInfo holding a name, an int type
 * and a float value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
	public class CityPropPackInfo
	{
		[SerializeField]
		private int id;
		/// <summary>
		/// Initialized empty, and PropList returns this same list, so additions through the getter
		/// change the pack.
		/// </summary>
		[SerializeField]
		private List<PropInfo> propList = new List<PropInfo>();

		public int ID
		{
			get{
				return this.id;
			}
		}

		public List<PropInfo> PropList
		{
			get{
				return this.propList;
			}
		}
	}
	
	[Serializable]
	public class PropInfo
	{
		[SerializeField]
		private string propName;
		[SerializeField]
		private int propType;
		[SerializeField]
		private float propVaule;

		/// <summary>
		/// Sets all three fields at once; none of them changes afterwards.
		/// </summary>
		public PropInfo(string propname, int type, float vaule)
		{
            this.propName = propname;
            this.propType = type;
            this.propVaule = vaule;
		}

		public string PropName
		{
			get{
				return this.propName;
			}
		}

		public int PropType
		{
			get{
				return this.propType;
			}
		}

		public float  PropVaule
		{
			get{
				return this.propVaule;
			}
		}
	}
}
