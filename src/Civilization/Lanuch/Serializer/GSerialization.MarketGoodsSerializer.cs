/*
 * Indexes market goods rows by ID on first use and serves single rows by that ID. InitDic runs
 * once behind bInit, and Destroy clears the dictionary.
 */
using Civilization.Lanuch.Utils;
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class MarketGoodsSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "MarketGoods";
        
        [SerializeField]
        private MarketGoodsInfo[] mArrays = null;
        private Dictionary<int,MarketGoodsInfo> dictionary = null;
        private bool bInit = false;

        private void InitDic()
        {
            if (!bInit)
            {
                if (dictionary == null) dictionary = new Dictionary<int, MarketGoodsInfo>();
                dictionary.Clear();
                // A null or empty array still leaves an empty dictionary and sets the flag, so
                // lookups return null rather than failing.
                if (mArrays != null && mArrays.Length > 0)
                {
                    MarketGoodsInfo info = null;
                    for (int i = 0; i < mArrays.Length; i++)
                    {
                        info = mArrays[i];
                        // The first row for an ID wins and later duplicates are ignored.
                        if (info != null && !dictionary.ContainsKey(info.ID))
                        {
                            dictionary.Add(info.ID, info);
                        }
                    }
                }
                bInit = true;
            }
        }
        /// <summary>
        /// The argument is matched against row ID, not array position. result stays null when the
        /// ID is absent.
        /// </summary>
        public MarketGoodsInfo GetMarketGoodsInfo(int Index)
        {
            if (!bInit)
            {
                InitDic();
            }
            MarketGoodsInfo result = null;
            dictionary.TryGetValue(Index, out result);
            return result;
        }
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
