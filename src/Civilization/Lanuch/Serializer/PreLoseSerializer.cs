/*
 * Looks up the row in the serialized failure guide table whose Terrain matches a given value.
 */
using UnityEngine;
using Civilization.Lanuch;
using Civilization.Launch;
using Civilization.Launch.Helpers;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 副本失败引导界面
    /// </summary>
    public class PreLoseSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "PreLose";

        [SerializeField]
        private PreLoseInfo[] mArrays;

        /// <summary>
        /// Returns the first row whose Terrain equals TerrainId, or null. The argument is matched
        /// against the Terrain column, not against an ID column.
        /// </summary>
        public PreLoseInfo GetPreLoseInfoById(int TerrainId)
        {
            for (int i = 0; i < this.mArrays.Length; i++)
            {
                if (this.mArrays[i].Terrain == TerrainId)
                {
                    return this.mArrays[i];
                }
            }
            return null;
        }

        public override void Destroy()
        {
            this.mArrays = null;
            base.Destroy();
        }
    }
}
