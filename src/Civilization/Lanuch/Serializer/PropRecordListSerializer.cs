/*
 * Holds the item record list table as a serialized array; Destroy drops the reference before the
 * base cleanup runs.
 */
using UnityEngine;
using Civilization.Lanuch;
using Civilization.Launch;
using Civilization.Launch.Helpers;

namespace Civilization.Lanuch.Serializer
{
    public class PropRecordListSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "PropRecordList";

        [SerializeField]
        private PropRecordListInfo[] mArrays;

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }
}
