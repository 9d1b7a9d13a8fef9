/*
 * Holds one outer-style row: id, description, image name, money type, price, an IsInit integer and
 * a buff string. IsInit is an int rather than a bool, so callers must compare it with a number.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class OuterStyleConfInfo
    {
        [SerializeField]
        private int mID;

        [SerializeField]
        private string mDesc;

        [SerializeField]
        private string mImg;

        [SerializeField]
        private int mMoneyType;

        [SerializeField]
        private int mPrice;

        [SerializeField]
        private int mIsInit;

        /// <summary>
        /// Raw buff text, left unparsed here.
        /// </summary>
        [SerializeField]
        private string mBuff;

        public int ID
        {
            get { return mID; }
        }
        public string Desc
        {
            get { return mDesc; }
        }
        public string Img
        {
            get { return mImg; }
        }
        public int MoneyType
        {
            get { return mMoneyType; }
        }
        public int Price
        {
            get { return mPrice; }
        }
        public int IsInit
        {
            get { return mIsInit; }
        }
        public string Buff
        {
            get { return mBuff; }
        }
    }
}
