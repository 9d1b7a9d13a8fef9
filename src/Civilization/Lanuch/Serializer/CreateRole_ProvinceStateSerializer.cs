/*
 * Maps province state IDs to their display colours: rows are indexed by StateID in a DictionaryEx
 * built once by Init, and two getters copy a row's normal or High-prefixed RGBA fields into a
 * UnityEngine Color. GetDic exposes the same dictionary field directly.
 */
using UnityEngine;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
    public class CreateRole_ProvinceStateSerializer : Serializer
    {
        // 文件名（不带路径、后缀）
        public const string FileName = "CreateRole_ProvinceState";

        [SerializeField]
        private CreateRole_ProvinceStateInfo[] mArrays;

        private bool bInit;
		private DictionaryEx<int, CreateRole_ProvinceStateInfo> dictionary;
        
		private void Init()
        {
            if (bInit) return;

            if (dictionary == null)
            {
				dictionary = new DictionaryEx<int, CreateRole_ProvinceStateInfo>();
            }
            dictionary.Clear();
            CreateRole_ProvinceStateInfo info = null;
            for (int i = 0; i < mArrays.Length; i++)
            {
                info = mArrays[i];
                if (info != null)
                {
                    // Rows are keyed by StateID; null rows are skipped.
                    dictionary.Add(info.StateID, info);
                }
            }

            bInit = true;
        }

		public DictionaryEx<int, CreateRole_ProvinceStateInfo> GetDic()
        {
            if (!bInit)
            {
                Init();
            }

            return dictionary;
        }

		/// <summary>
		/// 根据州ID获取颜色
		/// </summary>
		/// <param name="stateId">州ID</param>
		/// <returns></returns>
		public Color GetColorByID(int stateId)
		{
			// Starts from Color.clear (0,0,0,0), so an unknown state ID yields a fully transparent
			// colour rather than an error.
			Color color = Color.clear;
			if (!bInit)
			{
				Init();
			}
			
			if (dictionary.ContainsKey(stateId))
			{
				CreateRole_ProvinceStateInfo info = dictionary[stateId];
				// Components are copied straight across without scaling, so the Color holds
				// exactly the values stored in the row.
				color.r = info.R;
				color.g = info.G;
				color.b = info.B;
				color.a = info.A;
			}
			return color;
		}

		/// <summary>
        /// 根据州ID获取颜色
		/// </summary>
		/// <param name="stateId">州ID</param>
		/// <returns></returns>
		public Color GetHighColorByID(int stateId)
		{
			// Same flow as GetColorByID, but reads the HighR, HighG, HighB and HighA columns; an
			// unknown ID again gives Color.clear.
			Color color = Color.clear;
			if (!bInit)
			{
				Init();
			}
			
			if (dictionary.ContainsKey(stateId))
			{
				CreateRole_ProvinceStateInfo info = dictionary[stateId];
				color.r = info.HighR;
				color.g = info.HighG;
				color.b = info.HighB;
				color.a = info.HighA;;
			}
			return color;
		}
		
		// 销毁内存
		public override void Destroy()
        {
            mArrays = null;

            if (dictionary != null)
            {
                dictionary.Clear();
            }
            base.Destroy();
        }
    }
}
