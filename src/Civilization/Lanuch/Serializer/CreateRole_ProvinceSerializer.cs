/*
 * Keeps role-creation province rows keyed by ProvinceID in a DictionaryEx that is filled the first
 * time GetDic or GetProvinceInfo runs. GetDic returns the dictionary field itself, so changes made
 * by a caller are seen by later lookups.
 */
using UnityEngine;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
    public class CreateRole_ProvinceSerializer : Serializer
    {
        // 文件名（不带路径、后缀）
        public const string FileName = "CreateRole_Province";

        [SerializeField]
        private CreateRole_ProvinceInfo[] mArrays;

        private bool bInit;
		private DictionaryEx<int, CreateRole_ProvinceInfo> dictionary;

        private void Init()
        {
            if (bInit) return;

            if (dictionary == null)
            {
				dictionary = new DictionaryEx<int, CreateRole_ProvinceInfo>();
            }
            dictionary.Clear();
            CreateRole_ProvinceInfo info = null;
            // Reads mArrays.Length directly, so Init requires the table to be loaded; null rows
            // are skipped.
            for (int i = 0; i < mArrays.Length; i++)
            {
                info = mArrays[i];
                if (info != null)
                {
                    dictionary.Add(info.ProvinceID, info);
                }
            }

            bInit = true;
        }

		public DictionaryEx<int, CreateRole_ProvinceInfo> GetDic()
        {
            if (!bInit)
            {
                Init();
            }

            return dictionary;
        }

        public CreateRole_ProvinceInfo GetProvinceInfo(int provinceID)
        {
            if (!bInit)
            {
                Init();
            }

            CreateRole_ProvinceInfo info = null;
            // TryGetValue leaves info null when the ID is absent, and that null is what the caller
            // gets back.
            dictionary.TryGetValue(provinceID, out info);
            return info;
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
