/*
 * Exposes the preloaded city table as its raw serialized array, with no lookup of its own.
 */
using UnityEngine;
using Civilization.Lanuch;
using Civilization.Launch;
using Civilization.Launch.Helpers;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 预读取 城池信息表
    /// </summary>
    public class PreEnTryCitySerializer : Serializer
    {
        public const string FileName = "PreEnTryCity";

        [SerializeField]
        private PreEnTryCityInfo[] mArrays;

        /// <summary>
        /// Hands out the live array, not a copy; after Destroy it returns null.
        /// </summary>
        public PreEnTryCityInfo[] Arrays { get { return mArrays; } }

        public override void Destroy()
        {
            this.mArrays = null;
            base.Destroy();
        }
    }
}
