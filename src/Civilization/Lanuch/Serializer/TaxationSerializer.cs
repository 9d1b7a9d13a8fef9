/*
 * Looks up tax figures by building level. InitDic fills a DictionaryEx keyed by BuildLevel from
 * mArrays on first use. GetMinVaule, GetBaseVaule and GetCTaxationInfoByIndex all read through
 * that dictionary and fall back to 0 or null. Count reads the raw array instead, so it includes
 * rows the dictionary skipped, and Destroy clears the dictionary and the flag so the next query
 * rebuilds it.
 */
using UnityEngine;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 税
    /// </summary>
    public class TaxationSerializer : Serializer
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public const string FileName = "Taxation";
        [SerializeField]
        private CTaxationInfo[] mArrays;//全部数据
        //词典
        DictionaryEx<int, CTaxationInfo> dictionary;
        //是否初始化
        bool bInit = false;
        /// <summary>
        ///  总数
        /// </summary>
        public int Count
        {
            get { if (mArrays != null) return mArrays.Length; return 0; }
        }
        void InitDic()
        {
            if (!bInit)
            {
                if (dictionary == null)
                {
                    dictionary = new DictionaryEx<int, CTaxationInfo>();
                }

                dictionary.Clear();

                // With no rows, the dictionary stays empty and every query takes its fallback.
                if (mArrays != null && mArrays.Length > 0)
                {
                    CTaxationInfo Info = null;
                    for (int i = 0; i < mArrays.Length; i++)
                    {
                        Info = mArrays[i];
                        // Null rows are skipped, and a repeated BuildLevel keeps its first row.
                        if (Info != null && !dictionary.ContainsKey(Info.BuildLevel))
                        {
                            dictionary.Add(Info.BuildLevel, Info);
                        }
                    }
                }
                bInit = true;
            }
        }
        /// <summary>
        /// 最小值
        /// </summary>
        /// <param name="BuildLevel"></param>
        /// <returns></returns>
        public float GetMinVaule(int BuildLevel)
        {
            if (!bInit)
            {
                InitDic();
            }
            CTaxationInfo Info = null;
            // The result of TryGetValue is not checked; Info stays null for a missing level, and
            // the null check below covers that case.
            dictionary.TryGetValue(BuildLevel, out Info);
            if (Info != null)
                return Info.GetMinVaule();
            return 0f;
        }

        /// <summary>
        /// 基础值
        /// </summary>
        /// <param name="BuildLevel"></param>
        /// <returns></returns>
        public int GetBaseVaule(int BuildLevel)
        {
            if (!bInit)
            {
                InitDic();
            }
            CTaxationInfo Info = null;
            dictionary.TryGetValue(BuildLevel, out Info);
            // TaxationCount is returned as the base value; a missing level gives 0.
            if (Info != null)
                return Info.TaxationCount;
            return 0;
        }
        /// <summary>
        /// The argument is passed to the dictionary's GetValue, whose keys are build levels, so it
        /// is not used as a position in mArrays.
        /// </summary>
        public CTaxationInfo GetCTaxationInfoByIndex(int index)
        {
            if (!bInit)
            {
                InitDic();
            }
            CTaxationInfo info = dictionary.GetValue(index);

            if (info != null)
            {
                return info;
            }
            return null;

        }

        /// <summary>
        /// 释放
        /// </summary>
        public override void Destroy()
        {
            if (dictionary != null) dictionary.Clear();
            bInit = false;
            mArrays = null;
            base.Destroy();
        }
    }
}
