/*
 * Finds an interaction-type row by its InteractiveType value with a linear scan, and logs an error
 * through LogHelper whenever the lookup fails.
 */
using Civilization.Launch.Helpers;
using System;
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    public class InteractiveTypeSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "InteractiveType";
        [SerializeField]
        private InteractiveTypeInfo[] mArrays = null;
        public InteractiveTypeInfo GetInterActTypeByType(int InteractiveType)
        {
            if (mArrays != null)
            {
                for (int i=0;i < mArrays.Length; i++)
                {
                    // The first matching row wins, so later rows with the same InteractiveType are
                    // never returned.
                    if (mArrays[i].InteractiveType.Equals(InteractiveType))
                    {
                        return mArrays[i];
                    }
                }
                // Reached only after scanning every row without a match. The requested value is
                // passed along for the log.
                LogHelper.LogError("InteractiveTypeSerializer::GetInterActTypeByType not found InteractiveType = ", InteractiveType);

                return null;
            }
            // This separate log distinguishes "no data loaded" from "value not present".
            LogHelper.LogError("InteractiveTypeSerializer::GetInterActTypeByType mArrays is null");

            return null;
        }
        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }
}
