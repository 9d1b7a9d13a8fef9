/*
 * Caches daily affairs rows in a Dictionary keyed by ID, built by Init on the first GetAffairsInfo
 * call; Destroy empties it and clears bInit so the next lookup rebuilds.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Civilization.Lanuch.Serializer
{
	public class DailyAffairsSerializer : Serializer 
	{
		// 文件名（不带路径、后缀）
		public const string FileName = "DailyAffairs";
	
		[SerializeField]
		private DailyAffairsInfo[] mArrays;
		
		private Dictionary<int, DailyAffairsInfo> dictionary;
		
		private bool bInit;
		
		private void Init() 
		{
			if (!bInit) 
			{
				if (dictionary == null) 
				{
					dictionary = new Dictionary<int, DailyAffairsInfo>();
					
				}
				
				dictionary.Clear();
				DailyAffairsInfo info = null;
				// The array must be loaded before the first lookup; null rows and repeated IDs are
				// skipped, so the first row per ID wins.
				for (int i = 0; i < mArrays.Length; ++i) 
				{
					info = mArrays[i];
					if (info == null) 
					{
						continue;
					}
					if (dictionary.ContainsKey(info.ID)) 
					{
						continue;
					}
					dictionary.Add(info.ID, info);
					
				}
				
				bInit = true;
			}
			
		}
		
		public DailyAffairsInfo GetAffairsInfo(int ID)
		{
			if (!bInit) 
			{
				Init();
			}
			
			DailyAffairsInfo info = null;
			if (dictionary.TryGetValue(ID, out info))
			{
				return info;
			}
			
			return null;		
		}
		
		// 销毁内存
		public override void Destroy() 
		{
			mArrays = null;
			if (dictionary != null)
			{
				dictionary.Clear();
			}
			bInit = false;
			
			base.Destroy();
		}
	}
}
