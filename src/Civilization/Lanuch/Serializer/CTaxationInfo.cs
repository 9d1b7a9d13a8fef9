/*
 * Adds a computed minimum value to the serialized taxation record it inherits from TaxationInfo.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class CTaxationInfo : TaxationInfo
    {
        /// <summary>
        /// Returns TaxationRatio.ItemName multiplied by TaxationCount when TaxationRatio is set,
        /// and TaxationCount alone when it is null.
        /// </summary>
        public float GetMinVaule()
        {
            if (base.TaxationRatio != null)
            {
                return (base.TaxationRatio.ItemName * base.TaxationCount);
            }
            return base.TaxationCount;
        }
    }
}
