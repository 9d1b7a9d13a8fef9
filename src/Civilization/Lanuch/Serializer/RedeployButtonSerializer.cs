using UnityEngine;
using Civilization.Lanuch;
using Civilization.Launch;
using Civilization.Launch.Helpers;

namespace Civilization.Lanuch.Serializer
{
    public class RedeployButtonSerializer : Serializer
    {
        public const string FileName = "RedeployButton";

        [SerializeField]
        private RedeployButtonInfo[] mArrays;

        /// <summary>
        /// First row with this ID. Returns null when none matches or the rows were released.
        /// </summary>
        public RedeployButtonInfo GetButtonInfoById(int Id)
        {
            if (mArrays != null)
            {
                for (int i = 0; i < mArrays.Length; i++)
                {
                    if (mArrays[i].ID == Id)
                    {
                        return mArrays[i];
                    }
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
