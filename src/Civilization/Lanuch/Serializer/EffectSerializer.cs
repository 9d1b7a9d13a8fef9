/*
 * Caches effect rows in a DictionaryEx keyed by ID, filled by InitDic on the first GetEffectInfo
 * call; unknown IDs return null.
 */
using UnityEngine;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
	public class EffectSerializer : Serializer 
	{
		// 文件名（不带路径、后缀）
		public const string FileName = "Effect";
	
		[SerializeField]
		private EffectInfo[] mArrays;

		private DictionaryEx<int, EffectInfo> dictionary;
		private bool Init = false;

		private void InitDic()
		{
			if (null == dictionary)
			{
				dictionary = new DictionaryEx<int, EffectInfo>();
			}
			dictionary.Clear();
			EffectInfo info = null;
			for (int i = 0; i < mArrays.Length; ++i)
			{
				info = mArrays[i];
				// Null rows are skipped and the first row for a repeated ID is kept.
				if (null != info && !dictionary.ContainsKey(info.ID))
				{
					dictionary.Add(info.ID, info);
				}
			}
			Init = true;
		}

		public EffectInfo GetEffectInfo(int EffectID)
		{
			if (!Init)
			{
				InitDic();
			}

			EffectInfo info = null;
			if (dictionary.TryGetValue(EffectID,out info))
			{
				return info;
			}
			return null;
		}

		// 销毁内存
		public override void Destroy()
		{
			if (null != dictionary)
			{
				dictionary.Clear();
			}
			mArrays = null;
			// Resetting Init after clearing lets the next GetEffectInfo rebuild from a newly
			// loaded array.
			Init = false;

			base.Destroy();
		}
	}
}
