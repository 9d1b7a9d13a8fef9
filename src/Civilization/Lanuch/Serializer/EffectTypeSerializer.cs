/*
 * Keeps the effect table rows keyed by EffectID in a Dictionary that Init fills once;
 * GetEffectTypeInfo triggers it and returns null for unknown IDs.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// 效果表
	/// </summary>
	public class EffectTypeSerializer : Serializer 
	{
		public const string FileName = "EffectType";
	
		[SerializeField]
		private EffectTypeInfo[] mArrays;
		
		private Dictionary<int, EffectTypeInfo> dictionary;
		
		private bool bInit;
		
		private void Init() 
		{
			if (bInit) 
			{
				return;
			}
			
			if (dictionary == null) 
			{
				dictionary = new Dictionary<int, EffectTypeInfo>();
			}
			
			dictionary.Clear();
			
			EffectTypeInfo info = null;
			
			for (int i = 0; i < mArrays.Length; ++i) 
			{
				info = mArrays[i];
			
				if (info != null) 
				{
					// There is no duplicate check here: a repeated EffectID makes Dictionary.Add
					// throw an ArgumentException, leaving Init before bInit is set.
					dictionary.Add(info.EffectID, info);
				}
			}
			
			bInit = true;
		}
		
		public EffectTypeInfo GetEffectTypeInfo(int nEffectID) 
		{
			if (!bInit) 
			{
				Init();
			}
			
			EffectTypeInfo info = null;
			
			dictionary.TryGetValue(nEffectID, out info);
			
			return info;
		}
	
		// 销毁内存
		public override void Destroy()
		{
			mArrays = null;
			
			if (dictionary != null) 
			{
				dictionary.Clear();
			}
			
			// Clearing bInit makes the next lookup rebuild the dictionary from whatever array is
			// loaded then.
			bInit = false;
			
			base.Destroy();
		}
	}
}
