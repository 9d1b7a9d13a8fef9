/*
 * Finds battle effect rows by string ID with a linear scan of the serialized array. It returns the
 * first row whose ID equals the buff ID, or null, and Destroy drops the array.
 */
using UnityEngine;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
    public class BattleEffectSerializer : Serializer
    {
        public const string FileName = "BattleEffect";

        [SerializeField]
        BattleEffectInfo[] mArrays;

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }

        public BattleEffectInfo GetEffect(string buffId)
        {
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].ID == buffId)
                {
                    return mArrays[i];
                }
            }
            return null;
        }
    }
}
