/*
 * Maps a public card pack ID to its real card pack ID by scanning the serialized mapping rows.
 */
using UnityEngine;
using Civilization.Lanuch.Utils;
namespace Civilization.Lanuch.Serializer
{
    public class CardPackReflectSerializer : Serializer
    {
        public const string FileName = "CardPackReflect";

        [SerializeField]
        CardPackReflectInfo[] mArrays;
        /// <summary>
        /// 查询正式查询包ID
        /// </summary>
        public int GetRealPackID( int pubPackId )
        {
            // The first row with a matching PubCardPackID decides the result, and 0 is returned
            // when no row matches.
            for (int i = 0; i < mArrays.Length; i++)
            {
                if( mArrays[i].PubCardPackID == pubPackId )
                {
                    return mArrays[i].RealCardPackID;
                }
            }
            return 0;
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }
}
