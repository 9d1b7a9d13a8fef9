/*
 * Finds a miracle texture row whose ID equals a given city type, scanning the serialized array.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class MiracleTexturesSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "MiracleTextures";
        [SerializeField]
        private MiracleTexturesInfo[] mArrays = null;
        /// <summary>
        /// The city type is compared against each row's ID. The first match is returned, or null if
        /// none matches.
        /// </summary>
        public MiracleTexturesInfo GetInfo(int cityType)
        {
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].ID == cityType)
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
