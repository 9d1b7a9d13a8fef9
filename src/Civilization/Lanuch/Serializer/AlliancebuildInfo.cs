/*
 * Describes one alliance building entry filled by Unity serialization. It holds display text,
 * level and position numbers, and requirement, condition, consume and effect values that stay raw
 * strings with no parsing here. Every field is read-only except the build flag, which starts true
 * and is the one value code can change at runtime through CanBuild. Since CanBuild writes into the
 * instance itself, every holder of the same object sees the new value.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class AlliancebuildInfo
    {
        [SerializeField]
        private int id;
        [SerializeField]
        private string name;
        [SerializeField]
        private string textureName;
        [SerializeField]
        private string buildDesc;
        [SerializeField]
        private int guildLevel;
        [SerializeField]
        private int buffProp;
        [SerializeField]
        private int guildPostion;
        [SerializeField]
        private int armySoliders;
        [SerializeField]
        private int gridLevel;
        /// <summary>
        /// Kept as an unparsed string next to the separate int type in mNeedResType; reading its
        /// contents is left to callers.
        /// </summary>
        [SerializeField]
        private string needRes;
		[SerializeField]
		private int mNeedResType;
        [SerializeField]
        private bool canLevelUp;
		[SerializeField]
		private string mCondition;
		[SerializeField]
		private string mConsume;
		[SerializeField]
		private string mEffectID;
		/// <summary>
		/// Initialized to true, so instances created in code start as buildable until something
		/// sets CanBuild to false.
		/// </summary>
		[SerializeField]
		private bool _canBuild = true;

        public int ID
        {
            get
            {
                return id;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public string TextureName
        {
            get
            {
                return textureName;
            }
        }

        public string BuildDesc
        {
            get
            {
                return buildDesc;
            }
        }

        public int GuildLevel
        {
            get
            {
                return guildLevel;
            }
        }

        public int BuffProp
        {
	        get
	        {
		        return buffProp;
	        }
        }

        public int GuildPostion
        {
            get
            {
                return guildPostion;
            }
        }

        public int ArmySoliders
        {
            get
            {
                return armySoliders;
            }
        }

        public int GridLevel
        {
            get
            {
                return gridLevel;
            }
        }

        public string NeedRes
        {
            get
            {
                return needRes;
            }
        }

		public int NeedResType
		{
			get
			{
				return mNeedResType;
			}
		}

        public bool CanLevelUp
        {
            get
            {
                return canLevelUp;
            }
        }

		public string Condition
		{
			get
			{
				return mCondition;
			}
		}

		public string Consume
		{
			get
			{
				return mConsume;
			}
		}

		public string EffectID
		{
			get
			{
				return mEffectID;
			}
		}
		/// <summary>
		/// The only setter in the class; flipping it changes this shared record rather than a copy.
		/// </summary>
		public bool CanBuild{
			get { return _canBuild; }
			set { _canBuild = value; }
		}
    }
}
