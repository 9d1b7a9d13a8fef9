/*
 * Finds a miracle upgrade row by its current level, scanning the serialized array.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class MiracleUpgradeSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "MiracleUpgrade";
        [SerializeField]
        private MiracleUpgradeInfo[] mArrays = null;
        /// <summary>
        /// Matches on CurrentLvl and returns the first row whose value equals nCurLevel. It returns
        /// null when no row matches.
        /// </summary>
        public MiracleUpgradeInfo GetInfo(int nCurLevel)
        {
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].CurrentLvl == nCurLevel)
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
