/*
 * Finds a nobility configuration row by NobilityID with a linear scan.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class NobilityConfSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "NobilityConf";

        [SerializeField]
        private NobilityConfInfo[] mArrays = null;

        /// <summary>
        /// Returns the first row whose NobilityID equals the argument, or null after checking every
        /// row.
        /// </summary>
        public NobilityConfInfo GetNobilityInfoById(int NobilityID)
        {
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].NobilityID == NobilityID)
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
