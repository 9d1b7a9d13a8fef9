/*
 * Provides, by row position, the text shown when boosts and similar items take effect on entering
 * a city.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// 增益道具等进入城市后文本显示
	/// </summary>
	public class EnterCityNoticeSerializer : Serializer 
	{
		// 文件名（不带路径、后缀）
		public const string FileName = "EnterCityNotice";
	
		[SerializeField]
		private EnterCityNoticeInfo[] mArrays;

		public int Count
		{
			get { return (null==mArrays)?0:mArrays.Length; }
		}

		public string GetShowInfo(int index)
		{
			// An index outside 0..Count-1 or a null array gives string.Empty instead of throwing.
			if (null != mArrays && index > -1 && index < mArrays.Length)
			{
				return mArrays[index].ShowNotice;
			}

			return string.Empty;
		}
	
		// 销毁内存
		public override void Destroy()
		{
			mArrays = null;

			base.Destroy();
		}
	}
}
