/*
 * Holds dialogue rows and finds one by ID with a linear scan.
 */
using UnityEngine;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// 明灯入城二次弹框
	/// </summary>
	public class DialogueSerializer : Serializer 
	{
		// 文件名（不带路径、后缀）
		public const string FileName = "Dialogue";
	
		[SerializeField]
		private DialogueInfo[] mArrays;

		public DialogueInfo GetDialogueInfoByID(int id)
		{
			// Returns the first row whose ID matches, or null; the array and each row are read
			// directly, so the table must be loaded.
			for(int i = 0; i < mArrays.Length; ++i)
			{
				if(mArrays[i].ID == id)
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
