/*
 * Holds the serialized arena grade rows and looks one up by GradeID with a linear scan that skips
 * null rows and returns the first match, or null.
 */
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    public class arena_grade_confSerializer : Serializer
    {
        public const string FileName                = "arena_grade_conf";

        [SerializeField]
        private arena_grade_confInfo[]                    mArrays;

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }

        public arena_grade_confInfo GetArenaGradeConfInfo( int GradeID )
        {
            for (int i = 0; i < mArrays.Length; i++)
            {
				arena_grade_confInfo mInfo = mArrays[i];
                if (mInfo != null)
                {
                    if( mInfo.GradeID == GradeID )
                    {
                        return mInfo;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the array itself, so callers share the same rows.
        /// </summary>
        public arena_grade_confInfo[] GetArenaGradeConfInfos()
        {
            return mArrays;
        }
    }
}
