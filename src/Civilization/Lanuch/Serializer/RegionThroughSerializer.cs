/*
 * Indexes the region table by RegionID in a DictionaryEx that InitDic builds lazily. It offers a
 * lookup of a single row or the whole dictionary. Both public methods check bInit, so callers need
 * no setup step.
 */
using UnityEngine;
using Civilization.Lanuch;
using Civilization.Launch;
using Civilization.Launch.Helpers;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
    public class RegionThroughSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "RegionThrough";

        [SerializeField]
        private RegionThroughInfo[] mArrays;
        //豁免区域导表字典
        private DictionaryEx<int, RegionThroughInfo> dictionary;

        private bool bInit = false;

        private void InitDic()
        {
            // The repeated bInit test lets InitDic be called directly without rebuilding a second
            // time.
            if (!this.bInit)
            {
                if (this.dictionary == null)
                {
                    this.dictionary = new DictionaryEx<int, RegionThroughInfo>();
                }
                this.dictionary.Clear();
                // A null or empty array still ends with bInit set and an empty dictionary, so
                // lookups return null instead of failing.
                if (this.mArrays != null && this.mArrays.Length > 0)
                {
                    RegionThroughInfo info = null;
                    for (int i = 0; i < this.mArrays.Length; i++)
                    {
                        info = this.mArrays[i];

                        // The first row for each RegionID is kept; null rows and later duplicates
                        // are dropped.
                        if (info != null && !this.dictionary.ContainsKey(info.RegionID))
                        {
                            this.dictionary.Add(info.RegionID, info);
                        }
                    }
                }

                this.bInit = true;
            }
        }

        /// <summary>
        /// 获取区域导表的某一项数据
        /// </summary>
        /// <param name="id">区域ID</param>
        /// <returns></returns>
        public RegionThroughInfo GetRegionThroughInfo(int id)
        {
            if (!this.bInit)
            {
                this.InitDic();
            }
            RegionThroughInfo info = null;
            // The returned bool is ignored; on a miss info stays null, which the check below turns
            // into a null result.
            this.dictionary.TryGetValue(id, out info);
            if (info != null)
            {
                return info;
            }

            return null;
        }

        /// <summary>
        /// 获取区域导表数据字典
        /// </summary>
        /// <returns></returns>
        public DictionaryEx<int, RegionThroughInfo> GetRegionThroughInfoDic()
        {
            if (!this.bInit)
            {
                this.InitDic();
            }

            // Returns the cached dictionary itself, so changes a caller makes show up in later
            // GetRegionThroughInfo calls until the next rebuild.
            return this.dictionary;
        }

        /// <summary>
        /// Resetting bInit makes the next call rebuild the dictionary, and InitDic clears the old
        /// entries at that point.
        /// </summary>
        public override void Destroy()
        {
            mArrays = null;
            bInit = false;
            base.Destroy();
        }
    }

}
