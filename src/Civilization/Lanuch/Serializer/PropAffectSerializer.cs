/*
 * Finds an item effect row by its Type and AffectValue pair.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class PropAffectSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "PropAffect";

        [SerializeField]
        private PropAffectInfo[] mArrays;
         
        /// <summary>
        /// Both columns must match. The first matching row is returned, or null when the array is
        /// missing or nothing matches.
        /// </summary>
        public PropAffectInfo GetPropAffectTypeType(int type,int affectValue){
            if(mArrays != null){
                for(int i = 0;i < mArrays.Length;i++){
                    if(mArrays[i].Type == type && mArrays[i].AffectValue == affectValue){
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
