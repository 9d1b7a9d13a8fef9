/*
 * Holds the city-construction pack rows and answers lookups by ID through a Dictionary built on
 * the first GetPackInfo call. Destroy drops the array, empties the dictionary and clears bInit, so
 * the next lookup rebuilds from whatever array is loaded by then.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// 城建礼包序列化
	/// </summary>
	public class CityPropPackSerializer : Serializer 
	{
		// 文件名（不带路径、后缀）
		public const string FileName = "CityPropPack";
	
		[SerializeField]
		private CityPropPackInfo[] mArrays;
		
		private Dictionary<int, CityPropPackInfo> dictionary;
		
		private bool bInit = false;
		
		private void Init() 
		{
			if (!bInit) 
			{
				if (dictionary == null) 
				{
					dictionary = new Dictionary<int, CityPropPackInfo>();
				}
				
				dictionary.Clear();
				
				if (mArrays != null && mArrays.Length > 0) 
				{
					CityPropPackInfo config = null;
					for(int i = 0; i < mArrays.Length; ++i) 
					{
						config = mArrays[i];
						// Null rows are skipped, and only the first row for a repeated ID is kept;
						// later rows with that ID are ignored.
						if (config != null && !dictionary.ContainsKey(config.ID)) 
						{
							dictionary.Add(config.ID, config);
						}
					}
				}
				
				bInit = true;
			}
		}
		
		public CityPropPackInfo GetPackInfo(int id) 
		{
			if (!bInit) 
			{
				Init();
			}
			
			CityPropPackInfo config = null;
			dictionary.TryGetValue(id, out config);
			
			return config;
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
