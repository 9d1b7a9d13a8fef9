/*
 * Gives the extra tax for a city type at a building level. Init turns each row's CityType and
 * BuildLevel into one int key with LaunchUtils.GenerateKey and stores the row under it.
 * GetTaxationAdd builds the key the same way and reads TaxationAdd from the matching row. The
 * dictionary is built on the first query and rebuilt after Destroy resets the flag.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 城堡等级加成
    /// </summary>
    public class TaxationCastleSerializer : Serializer
    {
        /// <summary>
        /// 文件名称
        /// </summary>
        public const string FileName = "TaxationCastle";
        [SerializeField]
        private TaxationCastleInfo[] mArrays;
        //词典
        Dictionary<int, TaxationCastleInfo> dictionary;
        //是否初始化
        bool bInit = false;

        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {
            if (!bInit)
            {
                if (dictionary == null)
                {
                    dictionary = new Dictionary<int, TaxationCastleInfo>();
                }
                dictionary.Clear();
                // A null or empty table leaves the dictionary empty, so every query then returns
                // 0.
                if (mArrays != null && mArrays.Length > 0)
                {
                    TaxationCastleInfo info = null;
                    int key = -1;
                    for (int i = 0; i < mArrays.Length; i++)
                    {
                        info = mArrays[i];
                        if (info != null)
                        {
                            key = Utils.LaunchUtils.GenerateKey(info.CityType, info.BuildLevel);
                            // The first row for a key is kept; later rows with the same CityType
                            // and BuildLevel are ignored without warning.
                            if (!dictionary.ContainsKey(key))
                            {
                                dictionary.Add(key, info);
                            }
                        }
                    }
                }
                bInit = true;
            }
        }

        /// <summary>
        /// 根据条件获得多余的税收
        /// </summary>
        public int GetTaxationAdd(int CityType, int BuildLevel)
        {
            if (!bInit)
            {
                Init();
            }
            // The key must be generated exactly as in Init for the lookup to hit.
            int mkey = Utils.LaunchUtils.GenerateKey(CityType, BuildLevel);
            TaxationCastleInfo info = null;
            if (dictionary.TryGetValue(mkey, out info) && info != null)
            {
                return info.TaxationAdd;
            }
            // A missing combination gives 0, which callers cannot tell apart from a configured
            // bonus of 0.
            return 0;
        }

        /// <summary>
        /// 释放
        /// </summary>
        public override void Destroy()
        {
            mArrays = null;
            if (dictionary != null)
                dictionary.Clear();
            bInit = false;
            base.Destroy();
        }
    }
}
