/*
 * Maps corps cost rows by SoldierLvType in a Dictionary built on the first GetCorpsCostInfo call,
 * returning null for an unknown type. Destroy clears the dictionary and the Init flag so the next
 * lookup rebuilds.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Civilization.Lanuch.Serializer
{
	public class CorpsCostSerializer : Serializer
	{
		public const string FileName = "CorpsCost";
		
		[SerializeField]
		private CorpsCostInfo[] mArrays;

		private Dictionary<int,CorpsCostInfo> mCropsInfoDic;
		private bool Init = false;

		private void InitDic()
		{
			if (mCropsInfoDic == null)
			{
				mCropsInfoDic = new Dictionary<int, CorpsCostInfo>();
			}

			mCropsInfoDic.Clear();
			CorpsCostInfo info = null;
			for (int i = 0; i < mArrays.Length; ++i)
			{
				info = mArrays[i];
				
				if (info != null)
				{
					// Repeated keys are not filtered here: a second row with the same
					// SoldierLvType makes Dictionary.Add throw.
					mCropsInfoDic.Add(info.SoldierLvType, info);
				}
			}

			Init = true;
		}

		public CorpsCostInfo GetCorpsCostInfo(int mType)
		{
			if (!Init)
			{
				InitDic();
			}

			CorpsCostInfo info = null;

			//注意取出来的变量是*引用*
			if (mCropsInfoDic.TryGetValue(mType,out info))
			{
				return info;
			}

			return null;
		}

		public override void Destroy ()
		{
            if (null != mCropsInfoDic)
            {
                mCropsInfoDic.Clear();
            }
			Init = false;
			mArrays = null;

			base.Destroy ();
		}
	}
}
