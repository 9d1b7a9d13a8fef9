/*
 * Finds an item group row by ItemGroupID through a linear scan over the serialized array.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class ItemGroupConfSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "ItemGroupConf";
        [SerializeField]
        private ItemGroupConfInfo[] mArrays = null;
        public ItemGroupConfInfo GetByItemGroupID(int itemGroupID)
        {
            if (mArrays == null)
            {
                return null;
            }
            for (int i = 0; i < mArrays.Length; i++)
            {
                // Null entries are skipped. The first row with a matching ItemGroupID is returned,
                // and null is returned if there is no match or no array.
                if (mArrays[i] != null && mArrays[i].ItemGroupID == itemGroupID)
                {
                    return mArrays[i];
                }
            }
            return null;
        }
        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }
}
