/*
 * Resolves camera effect rows by string ID with a linear scan of the serialized array, returning
 * the first row with an equal ID, or null. Destroy releases the array.
 */
using UnityEngine;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
    public class CameraEffectSerializer : Serializer
    {
        public const string FileName = "CameraEffect";

        [SerializeField]
        CameraEffectInfo[] mArrays;

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }

        public CameraEffectInfo GetCameraEffectInfo(string effectId)
        {
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].ID == effectId)
                {
                    return mArrays[i];
                }
            }
            return null;
        }
    }
}
