/*
 * Holds the serialized achievement table and finds entries by linear scan. GetAchievementInfoByID
 * needs both AchievementID and Stage to match and returns the first such entry, or null. Destroy
 * drops the array before base cleanup.
 */
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    public class AchievementSerializer : Serializer
    {
        public const string FileName 		= "Achievement";

        [SerializeField]
        AchievementInfo[]						mArrays;

        public AchievementInfo GetAchievementInfoByID( int id ,int stage)
        {
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].AchievementID == id && mArrays[i].Stage == stage)
                    return mArrays[i];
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
