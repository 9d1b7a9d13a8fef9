/*
 * Looks up custom recruit hero rows by CustomRecIndex through a Dictionary that Init fills once
 * from the serialized array. Null rows are skipped and a repeated index keeps its first row.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Civilization.Lanuch.Serializer
{
    public class CustomRecHeroSerializer : Serializer
    {
        // 文件名（不带路径、后缀）
        public const string FileName = "CustomRecHero";

        [SerializeField]
        private CustomRecHeroInfo[] mArrays;

        private Dictionary<int, CustomRecHeroInfo> dictionary;
        private bool bInit = false;

        private void Init()
        {
            if (!bInit)
            {
                if (dictionary == null)
                {
                    dictionary = new Dictionary<int, CustomRecHeroInfo>();
                }

                dictionary.Clear();

                // An absent or empty array still counts as initialized, so the dictionary stays
                // empty and later calls do not rebuild it.
                if (mArrays != null && mArrays.Length > 0)
                {
                    CustomRecHeroInfo config = null;
                    for (int i = 0; i < mArrays.Length; ++i)
                    {
                        config = mArrays[i];
                        if (config != null && !dictionary.ContainsKey(config.CustomRecIndex))
                        {
                            dictionary.Add(config.CustomRecIndex, config);
                        }
                    }
                }

                bInit = true;
            }
        }

        public CustomRecHeroInfo GetCustomRecHeroInfo(int index)
        {
            if (!bInit)
            {
                Init();
            }

            // The null and Count guards send an empty table straight to null; otherwise
            // TryGetValue decides between the row and null.
            if (dictionary !=null && dictionary.Count >0)
            {
                CustomRecHeroInfo info = null;
                if (dictionary.TryGetValue(index, out info))
                {
                    return info;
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
