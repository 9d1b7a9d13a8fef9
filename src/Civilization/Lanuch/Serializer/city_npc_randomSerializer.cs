/*
 * Looks up city NPC random rows by the pair of type and level, using linear scans that return the
 * first matching row or one of its values.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// 城市npc随机表格序列化
	/// </summary>
	public class city_npc_randomSerializer : Serializer 
	{
		// 文件名（不带路径、后缀）
		public const string FileName = "city_npc_random";
	
		[SerializeField]
		private city_npc_randomInfo[] mArrays;
	
		/// <summary>
		/// 获取CityNpc随机数
		/// </summary>
		public int GetConfigId(int type, int level) 
		{
			for (int i = 0; i < mArrays.Length; ++i) 
			{
				// Only the first entry of the row's Arrays is read; a missing or empty Arrays
				// gives 0, as does a type and level with no row.
				if (mArrays[i].Type == type && mArrays[i].Level == level) 
				{
					// 返回第一个随机数.后面的已经弃用
					if (mArrays[i].Arrays == null || mArrays[i].Arrays.Length == 0)
						return 0;
					return mArrays[i].Arrays[0].Config;
				}
			}

			return 0;
		}

		public int GetCount(int type,int level)
		{
			for (int i =0; i< mArrays.Length;++i)
			{
				if (mArrays[i].Type == type && mArrays[i].Level ==level)
				{
					// Returns the row's Count field, or 0 when no row matches the type and level.
					return mArrays[i].Count;
				}
			}

			return 0;
		}

		public city_npc_randomInfo GetInfo(int type, int level)
		{
			for (int i = 0; i < mArrays.Length; ++i)
			{
				if (mArrays[i].Type == type && mArrays[i].Level == level)
				{
					return mArrays[i];
				}
			}
			
			return null;
		}




		// 销毁内存
		public override void Destroy()
		{
			mArrays = null;
			base.Destroy();
		}
	}
}
