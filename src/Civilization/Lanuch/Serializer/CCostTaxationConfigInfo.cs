/*
 * Adds server-synced State and Money to CostTaxationConfigInfo; they stay false and 0 until
 * SyncDataByServer sets both together.
 */
using System;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
	[Serializable]
	public class CCostTaxationConfigInfo : CostTaxationConfigInfo
	{
		public CCostTaxationConfigInfo()
		{
			
		}

		public bool State {
			get;
			private set;
		}

		public int Money {
			get;
			private set;
		}

	    public void SyncDataByServer(bool state, int money)
	    {
	        State = state;
	        Money = money;
	    }
	}
}
