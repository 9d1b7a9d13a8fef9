/*
 * Answers queries over the serialized bond rows, each linking a bond ID to a hero and a pack; both
 * methods scan the whole array.
 */
using System.Collections.Generic;
using UnityEngine;
using Civilization.Lanuch.Utils;
namespace Civilization.Lanuch.Serializer
{
    public class BondInfoSerializer : Serializer
    {
        public const string FileName = "BondInfo";

        [SerializeField]
        BondinfoInfo[] mArrays;

        /// <summary>
        /// 根据羁绊id获取英雄id列表
        /// </summary>
        /// <param name="bondId"></param>
        /// <returns></returns>
        public List<string> GetHeroIdsByBondId(int bondId)
        {
            // A new list is returned on every call, and it is empty when no row has this bond ID.
            List<string> heroIds = new List<string>();
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].BondID == bondId)
                {
                    heroIds.Add(mArrays[i].Hero);
                }
            }
            return heroIds;
        }

        public int GetHeroBondPackId(int bondId, string heroId)
        {
            // Stays 0 when no row matches both the bond ID and the hero ID; otherwise the first
            // match's PackID is returned.
            int packId = 0;
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].BondID == bondId && mArrays[i].Hero == heroId)
                {
                    packId = mArrays[i].PackID;
                    break;
                }
            }
            return packId;
        }
    }
}
