using System.Collections.Generic;

namespace Civilization.Launch.Helpers
{
    /// <summary>
    /// Creates the collections the game keeps, with the capacity the caller expects.
    /// </summary>
    public static class AllocHelper
    {
        public static List<T> CreateList<T>(int capacity)
        {
            return new List<T>(capacity);
        }

        public static Dictionary<TKey, TValue> CreateDictionary<TKey, TValue>(int capacity)
        {
            return new Dictionary<TKey, TValue>(capacity);
        }
    }
}
