/*
 * Names of sorting layers as string constants, from Default and Lowest up to Highest, so callers
 * share one spelling.
 */
using UnityEngine;

namespace Civilization.Launch.Define
{
    public class GameLayerSortDefine
    {
        public const string Layer_Default = "Default";
        public const string Layer_Lowest = "Lowest";
        public const string Layer_Lower = "Lower";
        public const string Layer_Low = "Low";
        public const string Layer_Normal = "Normal";
        public const string Layer_High = "High";
        public const string Layer_Higher = "Higher";
        public const string Layer_Highest = "Highest";
    }
}
