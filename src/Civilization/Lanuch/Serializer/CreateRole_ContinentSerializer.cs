/*
 * Serves role-creation continent rows two ways: keyed by ContinentID through a DictionaryEx filled
 * once by Init, and by approximate RGB colour match over the raw array. GetDic and
 * GetContinentInfo both trigger Init, guarded by bInit, and GetDic hands out the dictionary field
 * itself.
 */
using UnityEngine;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
    public class CreateRole_ContinentSerializer : Serializer
    {
        // 文件名（不带路径、后缀）
        public const string FileName = "CreateRole_Continent";

        [SerializeField]
        private CreateRole_ContinentInfo[] mArrays;

        private bool bInit;
		private DictionaryEx<int, CreateRole_ContinentInfo> dictionary;

        private void Init()
        {
            if (bInit) return;

            if (dictionary == null)
            {
				dictionary = new DictionaryEx<int, CreateRole_ContinentInfo>();
            }
            dictionary.Clear();
            CreateRole_ContinentInfo config = null;
            for (int i = 0; i < mArrays.Length; i++)
            {
                config = mArrays[i];
                if (config != null)
                {
                    dictionary.Add(config.ContinentID, config);
                }
            }

            bInit = true;
        }

		public DictionaryEx<int, CreateRole_ContinentInfo> GetDic()
        {
            if (!bInit)
            {
                Init();
            }

            return dictionary;
        }

        #region 接口

        /// <summary>
        /// The value passed in is looked up as a ContinentID key, the same key Init stores rows
        /// under; an unknown key leaves info null.
        /// </summary>
        public CreateRole_ContinentInfo GetContinentInfo(int provinceID)
        {
            if (!bInit)
            {
                Init();
            }

            CreateRole_ContinentInfo info = null;
            dictionary.TryGetValue(provinceID, out info);
            return info;
        }

		/// <summary>
		/// 根据颜色查找省份信息
		/// </summary>
		/// <param name="destR">目标颜色r</param>
		/// <param name="destG">目标颜色g</param>
		/// <param name="destB">目标颜色b</param>
		/// <param name="offsetVal">差异值</param>
		/// <returns></returns>
		public CreateRole_ContinentInfo IsHasColor(int destR, int destG, int destB, int offsetVal)
		{
			// Every channel must differ by at most offsetVal; e.g. target (120,40,200) with offset
			// 5 matches a row of (118,44,200) but not (126,40,200). This scans mArrays directly
			// without Init, and the first qualifying row in array order is returned, so
			// overlapping tolerance ranges resolve by row order.
			for (int i = 0; i < mArrays.Length; ++i)
			{
				if (Mathf.Abs(destR - mArrays[i].R) <= offsetVal
				    && Mathf.Abs(destG - mArrays[i].G) <= offsetVal
				    && Mathf.Abs(destB - mArrays[i].B) <= offsetVal)
				{
					return mArrays[i];
				}
			}
			
			return null;
		}
        #endregion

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
