/*
 * Holds the daily random world treasure rows and hands out the serialized array directly; after
 * Destroy, GetData returns null.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// 每日随机的世界宝箱
	/// </summary>
	public class DailyWorldTreasureSerializer : Serializer 
	{
		// 文件名（不带路径、后缀）
		public const string FileName = "DailyWorldTreasure";
	
		[SerializeField]
		private DailyWorldTreasureInfo[] mArrays;

		public DailyWorldTreasureInfo[] GetData()
		{
			return mArrays;
		}

		// 销毁内存
		public override void Destroy()
		{
			mArrays = null;
			
			base.Destroy();
		}
	}
}
