/*
 * Holds guild state configuration and the parsing of its attack condition. GuildStateConfInfo is a
 * serialized record of one guild state, with era, level, city count, rank and member values and an
 * UpgradeAttckGuild condition. The UpgradeAttckGuild constructor splits a string such as "3:5;4:8"
 * on ';'. Each non-empty piece becomes an UpgradeGuildItemInfo, which splits it on ':' into a
 * guild level and a count.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
    /// <summary>
    /// 行会科技树标准数据存储类
    /// </summary>
	public class GuildStateConfInfo{
        [UnityEngine.SerializeField]
		private int mID;
		[UnityEngine.SerializeField]
		private int mOpenEra;
		[UnityEngine.SerializeField]
		private int mGuildLevel;
		/// <summary>
		/// Unlike its neighbours, this field has no m prefix. Unity serializes by field name, so
		/// the data must use upgradeNextToLimit exactly.
		/// </summary>
		[UnityEngine.SerializeField]
		private int upgradeNextToLimit;
		[UnityEngine.SerializeField]
		private int mUpgradeFamousCityCount;
		[UnityEngine.SerializeField]
		private int mGuildState;
		[UnityEngine.SerializeField]
		private int mRankLimit;
		[UnityEngine.SerializeField]
		private UpgradeAttckGuild mUpgradeAttckGuild;
		[UnityEngine.SerializeField]
		private int mDowngradeFamousCityCount;
		[UnityEngine.SerializeField]
		private int mGuildMemberAdd;
		[UnityEngine.SerializeField]
		private string mDesc;
		[UnityEngine.SerializeField]
		private string mIcon;
		[UnityEngine.SerializeField]
		private string mPlayerEffect;
		[UnityEngine.SerializeField]
		private II_ItemInfo mFamousLevelLimit;
		public int ID{
			get{ return mID;}
		}
		public int OpenEra{
			get{ return mOpenEra;}
		}
		public int GuildLevel{
			get{ return mGuildLevel;}
		}
		public int UpgradeNextToLimit{
			get{ return upgradeNextToLimit;}
		}
		public int UpgradeFamousCityCount{
			get{ return mUpgradeFamousCityCount;}
		}
		public int GuildState{
			get{ return mGuildState;}
		}
		public int RankLimit{
			get{ return mRankLimit;}
		}
		public UpgradeAttckGuild UpgradeAttckGuild{
			get{ return mUpgradeAttckGuild;}
		}
		public int DowngradeFamousCityCount{
			get{ return mDowngradeFamousCityCount;}
		}
		public int GuildMemberAdd{
			get{ return mGuildMemberAdd;}
		}
		public string Desc{
			get{ return mDesc;}
		}
		public string Icon{
			get{ return mIcon;}
		}
		public string PlayerEffect{
			get{ return mPlayerEffect;}
		}
		public II_ItemInfo FamousLevelLimit{
			get{ return mFamousLevelLimit;}
		}
	}
    [Serializable]
    /// <summary>
    /// 行会城市的特殊条件标准数据存储类
    /// </summary>
	public class UpgradeAttckGuild{
        [UnityEngine.SerializeField]
		private int mID;
		[UnityEngine.SerializeField]
		private List<UpgradeGuildItemInfo> mList = new List<UpgradeGuildItemInfo>();
		/// <summary>
		/// Builds the condition from an ID and an item list string. strItemList must not be null,
		/// because SetItem calls Split on it directly.
		/// </summary>
		public UpgradeAttckGuild(int id, string strItemList)
		{
			mID = id;
			SetItem(strItemList);
		}
		
		public int ID
		{
			get
			{
				return mID;
			}
		}
		public List<UpgradeGuildItemInfo> List
		{
			get
			{
				return mList;
			}
		}
		/// <summary>
		/// Returns true only when the list exists and holds at least one parsed entry. An empty
		/// string, or one made only of separators such as ";;", gives false.
		/// </summary>
		public bool HasItem()
		{
			if (mList != null && mList.Count > 0)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Private, and called only from the constructor; Clear ensures the list holds just the
		/// entries from this one string. Pieces left empty by doubled or trailing separators are
		/// skipped, so "3:5;" yields a single entry.
		/// </summary>
		private void SetItem(string table)
		{
			mList.Clear();
			string[] arrItemDat = table.Split(new char[]
			{
				';'
			});
			if (arrItemDat != null && arrItemDat.Length > 0)
			{
				string strItemData = string.Empty;
				for (int i=0;i<arrItemDat.Length;i++)
				{
					strItemData = arrItemDat[i];
					if (!string.IsNullOrEmpty(strItemData))
					{
						mList.Add(new UpgradeGuildItemInfo(strItemData));
					}
				}
			}
		}
	}
    [Serializable]
    /// <summary>
    /// 行会等级标准数据存储类
    /// </summary>
	public class UpgradeGuildItemInfo{
        [UnityEngine.SerializeField]
		private int mEliCount;
		[UnityEngine.SerializeField]
		private int BelongGuildLevel;
		/// <summary>
		/// Parses "level:count". A null or empty string, or one without exactly one ':', leaves
		/// both values at 0. For "4:8", GuildLevel is 4 and EliCount is 8. TryParse always writes
		/// its out value, and writes 0 on failure, so "4:x" gives EliCount 0 rather than a leftover
		/// 4.
		/// </summary>
		public UpgradeGuildItemInfo(string strUpgradeGuildItemInfo)
		{
			if (string.IsNullOrEmpty(strUpgradeGuildItemInfo))
			{
				return;
			}
			string[] arrItemArgs = strUpgradeGuildItemInfo.Split(new char[]
			{
				':'
			});
			if (arrItemArgs.Length == 2)
			{
				
				int tmpValue = 0;
				int.TryParse(arrItemArgs[0], out tmpValue);
				BelongGuildLevel = tmpValue;
				int.TryParse(arrItemArgs[1], out tmpValue);
				mEliCount = tmpValue;
			}
		}
		
		public int EliCount
		{
			get
			{
				return mEliCount;
			}
		}
		public int GuildLevel
		{
			get
			{
				return BelongGuildLevel;
			}
		}
	}
}
