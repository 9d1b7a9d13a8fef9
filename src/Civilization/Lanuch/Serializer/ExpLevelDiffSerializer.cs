/*
 * Turns a famous-general battle level difference into an experience multiplier.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// 名将战斗等级差
	/// </summary>
	public class ExpLevelDiffSerializer : Serializer 
	{
		// 文件名（不带路径、后缀）
		public const string FileName = "ExpLevelDiff";
	
		[SerializeField]
		private ExpLevelDiffInfo[] mArrays;



		// 销毁内存
		public override void Destroy()
		{
			mArrays = null;

			base.Destroy();
		}

        public float GetExpPercent(int levelDiff)
        {
            if (mArrays == null)
            {
                return 1.0f;
            }

            for (int i = 0; i < mArrays.Length; ++i)
            {
                // The first row whose inclusive StartLevel..EndLevel range holds levelDiff
                // supplies ExpRatio as a percentage; e.g. ExpRatio 80 gives 0.8. With no table or
                // no matching row the multiplier is 1.0, leaving experience unchanged.
                if (levelDiff >= mArrays[i].StartLevel && levelDiff <= mArrays[i].EndLevel)
                {
                    return mArrays[i].ExpRatio/100.0f;
                }
            }

            return 1.0f;
        }
	}
}
