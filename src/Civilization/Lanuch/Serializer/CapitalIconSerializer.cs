/*
 * Holds the serialized capital icon rows. GetCapitalIconList returns the array itself, not a copy,
 * and Destroy releases it.
 */
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    public class CapitalIconSerializer:Serializer
    {
        public const string FileName = "CapitalIcon";

        [SerializeField]
		CapitalIconInfo[] mArrays;

        public CapitalIconInfo[] GetCapitalIconList()
        {
            return mArrays;
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }
}
