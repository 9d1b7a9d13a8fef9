/*
 * Read-only record for one drop group entry: its ID, a drop group ID, and a list of II_ItemInfo
 * integer pairs.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    [Serializable]
    public class DropGroupConfInfo
    {
        [SerializeField]
        private int mID;
        [SerializeField]
        private int mDropGroupID;
        [SerializeField]
        private List<II_ItemInfo> mItemGroup;

        public int ID
        {
            get
            {
                return this.mID;
            }
        }

        public int DropGroupID
        {
            get
            {
                return this.mDropGroupID;
            }
        }

        /// <summary>
        /// Returns the stored list itself. Each element's two ints come through its ItemName and
        /// ItemVaule getters.
        /// </summary>
        public List<II_ItemInfo> ItemGroupList
        {
            get
            {
                return this.mItemGroup;
            }
        }
    }
}
