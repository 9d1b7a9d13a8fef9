using UnityEngine.Serialization;

namespace Civilization.Tests
{
    /// <summary>Fills a component's serialized fields from JSON, as the engine fills a prefab's.</summary>
    public static class Json
    {
        public static void Fill(object target, string json)
        {
            JsonAssetReader.Overwrite(json, target);
        }
    }
}
