/*
 * Gives positional access to the commander house detail sub rows, with Count reporting how many
 * rows exist and zero after Destroy.
 */
using UnityEngine;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
	public class CommanderHouseDetailSubSerializer : Serializer 
	{
		// 文件名（不带路径、后缀）
		public const string FileName = "CommanderHouseDetailSub";
	
		[SerializeField]
		private CommanderHouseDetailSubInfo[] mArrays;
		
		#region 接口
		
		public int Count
		{
			get { return mArrays==null?0 : mArrays.Length; }
		}
		
		/// <summary>
		/// 获取玩家详细信息数据
		/// </summary>
		public CommanderHouseDetailSubInfo GetCommanderHouseDetailSubInfo(int index)
		{
			// Any index outside 0..Length-1 returns null, e.g. 3 on a 3-row table; the check reads
			// Length, so the array must be loaded.
			if (index < 0 || index > mArrays.Length-1)
			{
				return null;
			}
			
			return mArrays[index];
		}
		
		#endregion
		
		// 销毁内存
		public override void Destroy()
		{
			mArrays = null;
			
			base.Destroy();
		}
	}
}
