/*
 * Wraps the serialized affairs option table with an ID lookup that is built on first use. The
 * first GetAffairsOptionInfo call fills the dictionary from mArrays, and later calls read only the
 * dictionary. Destroy clears the dictionary and resets the flag, so the next lookup rebuilds it.
 */
using UnityEngine;
using System.Collections.Generic;
using Civilization.Lanuch.Utils;
namespace Civilization.Lanuch.Serializer
{
    public class AffairsOptionSerializer : Serializer
    {
        public const string							FileName 		= "AffairsOption";

        [SerializeField]
        AffairsOptionInfo[]                           mArrays;
        Dictionary<int, AffairsOptionInfo> dictionary;

        /// <summary>
        /// Set once the dictionary mirrors mArrays; while it is false, every lookup runs Init
        /// first.
        /// </summary>
        bool bInit = false;

        private void Init()
        {
            if( !bInit )
            {
                if (dictionary == null)
                {
                    dictionary = new Dictionary<int, AffairsOptionInfo>();
                }
                dictionary.Clear();
                AffairsOptionInfo mInfo = null;
                for (int index = 0; index < mArrays.Length; index++)
                {
                    mInfo = mArrays[index];
                    if (mInfo != null)
                    {
                        // Null rows are skipped, and for a repeated ID the first row in array
                        // order wins; later duplicates are ignored.
                        if (!dictionary.ContainsKey(mInfo.ID))
                        {
                            dictionary.Add(mInfo.ID, mInfo);
                        }
                    }
                }
                bInit = true;
            }
        }

        public AffairsOptionInfo GetAffairsOptionInfo(int ID)
        {
            if( !bInit )
            {
                Init();
            }
            AffairsOptionInfo mInfo1 = null;
            // An unknown ID yields null rather than an exception.
            if (dictionary.TryGetValue(ID, out mInfo1))
            {
                return mInfo1;
            }
            return null;
        }

        public override void Destroy()
        {
            mArrays = null;
            if (dictionary != null)
            {
                dictionary.Clear();
            }
            bInit = false;

            base.Destroy();
        }
    }
}
