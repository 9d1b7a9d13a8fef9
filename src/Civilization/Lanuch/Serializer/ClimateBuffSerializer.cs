/*
 * Stores the climate passive-skill rows and finds one by a linear scan.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// 气候被动技能序列化
	/// </summary>
	public class ClimateBuffSerializer : Serializer 
	{
		// 文件名（不带路径、后缀）
		public const string FileName = "ClimateBuff";
	
		[SerializeField]
		private ClimateBuffInfo[] mArrays;
	
		/// <summary>
		/// Matches on each row's Climate field, not on a row ID; the first matching non-null row
		/// wins, and a null or empty array gives null.
		/// </summary>
		public ClimateBuffInfo GetClimateBuff(int ID) 
		{
			if (mArrays != null && mArrays.Length > 0) 
			{
				ClimateBuffInfo info = null;
				for (int i = 0; i < mArrays.Length; ++i) 
				{
					info = mArrays[i];
					if (info != null && info.Climate == ID) 
					{
						return info;
					}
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
