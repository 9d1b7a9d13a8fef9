/*
 * Holds one market goods row: id, level, weight, discount, a purchase description, and two
 * MarketItem values, GetRes and CostRes. The fields are protected, so derived classes can read or
 * set them directly, while other code gets only the getters.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class MarketGoodsInfo
    {
        [SerializeField]
        protected int mID;
        [SerializeField]
        protected int mLevel;
        [SerializeField]
        protected int mWeight;
        [SerializeField]
        protected MarketItem mGetRes;
        [SerializeField]
        protected MarketItem mCostRes;
        [SerializeField]
        protected int mDiscount;
        [SerializeField]
        protected string mPurchaseDes;
        public int ID
        {
            get { return mID; }
        }
        public int Level
        {
            get { return mLevel; }
        }
        public int Weight
        {
            get { return mWeight; }
        }
        public MarketItem GetRes
        {
            get { return mGetRes; }
        }
        public MarketItem CostRes
        {
            get { return mCostRes; }
        }
        public int Discount
        {
            get { return mDiscount; }
        }
        public string PurchaseDes
        {
            get { return mPurchaseDes; }
        }
    }
}
