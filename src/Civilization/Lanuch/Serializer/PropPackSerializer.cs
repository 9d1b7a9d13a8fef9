/*
 * Looks up an item pack row by ID with a linear scan of the serialized array.
 */
using UnityEngine;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
    public class PropPackSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "PropPack";

        [SerializeField]
        private PropPackInfo[] mArrays;

        /// <summary>
        /// Returns the first row with the ID, or null when no row matches.
        /// </summary>
        public PropPackInfo GetProppackInfoById(int id){
            for(int i=0;i<mArrays.Length;i++){
                if(mArrays[i].ID == id){
                    return mArrays[i];
                }
            }

            return null;

        }

    }


}
