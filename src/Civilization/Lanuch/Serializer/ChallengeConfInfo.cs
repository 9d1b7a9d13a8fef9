/*
 * Serialized settings for one challenge type: whether it costs stamina, a daily count, the NPC,
 * city type and line it uses, and UI name, notice and tips text. Every member is a read-only
 * getter, so limits such as the daily count are only data here; nothing in the class counts or
 * enforces them.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
	[Serializable]
	public class ChallengeConfInfo
	{
        [SerializeField]
		private int challengeType;
        /// <summary>
        /// Only a flag; no stamina amount is stored alongside it.
        /// </summary>
        [SerializeField]
        private bool decStamina;
        /// <summary>
        /// Plain int with no lower bound; zero or negative values are returned as given.
        /// </summary>
        [SerializeField]
        private int dailyCount;
        [SerializeField]
        private int npcID;
        [SerializeField]
        private int cityType;
        [SerializeField]
        private int lineID;
        [SerializeField]
        private string uiChallengeName;
        [SerializeField]
        private string notice;
        [SerializeField]
        private string tips;

        public int ChallengeType
        {
            get
            {
				return this.challengeType;
            }
        }

        public bool DecStamina
        {
            get
            {
				return this.decStamina;
            }
        }

        public int DailyCount
        {
            get
            {
				return this.dailyCount;
            }
        }

        public int NpcID
        {
            get
            {
				return this.npcID;
            }
        }

        public int CityType
        {
            get
            {
				return this.cityType;
            }
        }

        public int LineID
        {
            get
            {
				return this.lineID;
            }
        }

        public string UIChallengeName
        {
            get
            {
				return this.uiChallengeName;
            }
        }

        public string Notice
        {
            get
            {
				return this.notice;
            }
        }

        public string Tips
        {
            get
            {
				return this.tips;
            }
        }
	}
}
