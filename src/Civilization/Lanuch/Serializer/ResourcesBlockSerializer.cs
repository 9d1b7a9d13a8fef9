/*
 * Serves resource block rows in three ways. Lookup by resource type and level goes through a
 * dictionary keyed with LaunchUtils.Mergeint. Lookup by ID and by OccupyCard use linear scans of
 * the array. InitDic fills the dictionary once and sets binit, which each type-and-level lookup
 * checks first. Destroy clears it, so the next lookup rebuilds.
 */
using Civilization.Lanuch.Utils;
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class ResourcesBlockSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "ResourcesBlock";

        [SerializeField]
        private ResourcesblockInfo[] mArrays;
        /// <summary>
        /// Maps a type-and-level key to its row. For rows that share a key, only the first in array
        /// order is kept.
        /// </summary>
        private Dictionary<int, ResourcesblockInfo> dictionary;

        private bool binit = false;
        void InitDic()
        {
            // The early return makes repeat calls cost nothing once the dictionary is built.
            if (binit)return ;
            if (this.dictionary == null)
            {
                this.dictionary = global::Civilization.Launch.Helpers.AllocHelper.CreateDictionary<int,ResourcesblockInfo>(0);
            }
            this.dictionary.Clear();
            ResourcesblockInfo info =null;
            int key = -1;
            for (int i = 0; i < this.mArrays.Length; i++)
            {
                info = this.mArrays[i];
                if (info != null)
                {
                    // GetBlockName and GetRessourceInfo build their keys with the same Mergeint
                    // call, so InitDic and those lookups must combine type and level the same way.
                    key = LaunchUtils.Mergeint(info.ResType, info.ResLevel);
                    if(!dictionary.ContainsKey(key))
                    {
                        dictionary.Add(key, info);
                    }
                }
            }

            this.binit = true;
        }
        /// <summary>
        /// Returns the row's Remark, or an empty string when the type and level have no row.
        /// </summary>
        public string GetBlockName(int resType,int resLevel)
        {
            if(!this.binit)InitDic();
            int key =   LaunchUtils.Mergeint(resType,resLevel);
            ResourcesblockInfo info = null;
            if(this.dictionary.TryGetValue(key, out info))
            {
                if (info != null)
                {
                    return info.Remark;
                }
            }
            

            return string.Empty;

        }
        /// <summary>
        /// Does the same lookup as GetBlockName but returns the whole row, or null.
        /// </summary>
        public ResourcesblockInfo GetRessourceInfo(int resType, int resLevel)
        {
            if (!this.binit) InitDic();
            int key = LaunchUtils.Mergeint(resType, resLevel);
            ResourcesblockInfo info = null;
            if (this.dictionary.TryGetValue(key, out info))
            {
                if (info != null)
                {
                    return info;
                }
            }


            return null;

        }
        /// <summary>
        /// 获取资源图块信息枚数据项
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public ResourcesblockInfo GetResourcesblockInfo(int ID)
        {
            // The dictionary is keyed by type and level, not by ID, so this scans the array and
            // returns the first non-null row with the ID.
            if (!this.binit) InitDic();
            ResourcesblockInfo info = null;
            for (int i = 0; i < this.mArrays.Length; i++)
            {
                info = this.mArrays[i];
                if (info != null && info.ID == ID)
                {
                    return info;
                }
            }
            return null;
        }

        public ResourcesblockInfo GetRscByCard(string card) {
            // A null array, or a null or empty card, returns null at once, so no row can match an
            // empty OccupyCard.
            if (this.mArrays == null || string.IsNullOrEmpty(card))
            {
                return null;
            }
            for (int i = 0; i < this.mArrays.Length; i++)
            {
                // Compares with string ==, which is an exact ordinal match, and returns the first
                // row with the card.
                if (card == this.mArrays[i].OccupyCard)
                {
                    return this.mArrays[i];
                }
            }
            return null;
        }


        public override void Destroy()
        {
            this.mArrays = null;
            if(this.dictionary != null)
            {
                this.dictionary.Clear();
            }
            this.binit = false;
            base.Destroy();
        }

    }

}
