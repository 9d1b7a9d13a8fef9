/*
 * Stores draw-roll main rows and resolves one by ID with a linear scan.
 */
using UnityEngine;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
	public class DrawRollsMainSerializer : Serializer 
	{
		// 文件名（不带路径、后缀）
		public const string FileName = "DrawRollsMain";
	
		[SerializeField]
		private DrawRollsMainInfo[] mArrays;
		
		// 销毁内存
		public override void Destroy()
		{
			mArrays = null;

			base.Destroy();
		}

		public DrawRollsMainInfo GetDrawRollsMainInfo(int id)
        {
			DrawRollsMainInfo res = null;
            if (mArrays != null)
            {
                // The loop does not stop at a match, so when several rows share an ID the last one
                // is returned; null rows are skipped and a null array gives null.
                for (int i = 0; i < mArrays.Length; i++)
                {
					DrawRollsMainInfo val = mArrays[i];
                    if (val != null && val.ID == id)
                    {
						res = val;
                    }
                }
            }

            return res;
        }
	}
}
