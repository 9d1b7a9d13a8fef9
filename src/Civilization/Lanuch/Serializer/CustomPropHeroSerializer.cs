/*
 * Indexes custom prop hero rows by CustomPropIndex in a Dictionary built on the first
 * GetCustomPropHero call, returning null for unknown indexes. Destroy drops the array reference
 * and empties the dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Civilization.Lanuch.Serializer
{
    public class CustomPropHeroSerializer : Serializer
    {
        // 文件名（不带路径、后缀）
        public const string FileName = "CustomPropHero";
         
        [SerializeField]
        private CustomPropHeroInfo[] mArrays;

        private Dictionary<int, CustomPropHeroInfo> dictionary;
        private bool bInit = false;

        private void Init()
        {
            if (!bInit)
            {
                if (dictionary == null)
                {
                    dictionary = new Dictionary<int, CustomPropHeroInfo>();
                }

                dictionary.Clear();

                // A null or empty array still sets bInit, leaving an empty dictionary so lookups
                // return null.
                if (mArrays != null && mArrays.Length > 0)
                {
                    CustomPropHeroInfo config = null;
                    for (int i = 0; i < mArrays.Length; ++i)
                    {
                        config = mArrays[i];
                        // Only the first row per CustomPropIndex is kept; e.g. two rows with index
                        // 7 leave the earlier one in the dictionary.
                        if (config != null && !dictionary.ContainsKey(config.CustomPropIndex))
                        {
                            dictionary.Add(config.CustomPropIndex, config);
                        }
                    }
                }

                bInit = true;
            }
        }

        public CustomPropHeroInfo GetCustomPropHero(int PropIndex)
        {
            if (!bInit)
            {
                Init();
            }

            CustomPropHeroInfo config = null;
            dictionary.TryGetValue(PropIndex, out config);

            return config;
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
