/*
 * Null checks that also count as null any object whose Equals(null) returns true, which covers
 * destroyed UnityEngine.Object instances because that type overrides equality.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Civilization.Launch.Helpers
{
    /// <summary>
    ///        判定Object不为空，且不为 null true为正常
    /// </summary>
    public static class SafeHelper
    {
        public static bool IsTargetValid(System.Object oFuncTarget)
        {
            if (oFuncTarget == null)
            {
                return false;
            }

            if (oFuncTarget.Equals(null))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The exact opposite of IsTargetValid and IsObjectNotNull, which give the same answer for
        /// every input.
        /// </summary>
        public static bool IsObjectNull(System.Object oObject)
        {
            if (oObject == null)
            {
                return true;
            }

            if (oObject.Equals(null))
            {
                return true;
            }
            return false;
        }

        public static bool IsObjectNotNull(object oObject)
        {
            if (oObject == null)
            {
                return false;
            }

            if (oObject.Equals(null))
            {
                return false;
            }
            return true;
        }
    }
}
