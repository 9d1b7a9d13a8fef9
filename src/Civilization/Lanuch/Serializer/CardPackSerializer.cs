/*
 * Keeps the serialized card pack rows and collects every row belonging to one pack ID with a full
 * linear scan.
 */
using UnityEngine;
using System.Collections.Generic;
using Civilization.Lanuch.Utils;
namespace Civilization.Lanuch.Serializer
{
    public class CardPackSerializer : Serializer
    {
        public const string FileName = "CardPack";

        [SerializeField]
        CardPackInfo[] mArrays;

        /// <summary>
        /// 根据卡包id获取卡包信息列表
        /// </summary>
        /// <param name="PackId"></param>
        /// <returns></returns>
        public List<CardPackInfo> GetHeroIDsByPackId(int PackId)
        {
            // A fresh list is built on each call, in array order, and it is empty when the pack ID
            // has no rows.
            List<CardPackInfo> infoList = new List<CardPackInfo>();
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].CardPackID == PackId)
                {
                    infoList.Add(mArrays[i]);
                }
            }
            return infoList;
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }
}
