/*
 * Serialized description of one buff: string id, name, icon, description and effect id, an int
 * type and a source type name, all read-only after deserialization.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
	[Serializable]
	public class BufferInfo
	{
		[SerializeField]
		private string mBuffID;
		[SerializeField]
		private string mName;
		[SerializeField]
		private string mBuffIcon;
		[SerializeField]
		private string mBuffDes;
		/// <summary>
		/// The effect reference is a single string here, not parsed or split by this class.
		/// </summary>
		[SerializeField]
		private string mEffectID;
		/// <summary>
		/// Returned as a raw int; no set of allowed values is checked.
		/// </summary>
		[SerializeField]
		private int mBuffType;
		[SerializeField]
        private string mBuffSourceTypeName;

		public string BuffID
		{
			get
			{
				return mBuffID;
			}
		}

		public string Name
		{
			get
			{
				return mName;
			}
		}
		public string BuffIcon
		{
			get
			{
				return mBuffIcon;
			}
		}

		public string BuffDes
		{
			get
			{
				return mBuffDes;
			}
		}

		public string EffectID
		{
			get
			{
				return mEffectID;
			}
		}

		public int BuffType
		{
			get
			{
				return mBuffType;
			}
		}

        public string BuffSourceTypeName
        {
            get
            {
                return mBuffSourceTypeName;
            }
        }
	}
}
