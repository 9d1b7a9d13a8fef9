/*
 * Serialized row mapping an int id and a string key to a display name and an icon string, all
 * read-only.
 */
using System;
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
	public class CapitalIconInfo
	{
		[SerializeField]
		private int id;
		/// <summary>
		/// Key is separate from ID; nothing here checks either for uniqueness.
		/// </summary>
		[SerializeField]
		private string key;
		[SerializeField]
		private string name;
		[SerializeField]
		private string icon;

		public int ID
		{
			get{
				return this.id;
			}
		}

		public string Key
		{
			get{
				return this.key;
			}
		}

		public string Name
		{
			get{
				return this.name;
			}
		}

		public string Icon
		{
			get{
				return this.icon;
			}
		}
		
	}
}
