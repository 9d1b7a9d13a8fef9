/*
 * Adds nothing to MultidireData; sixteen-facing data reuses its lookups unchanged.
 */
using UnityEngine;

namespace Civilization.Launch.Utils.Character.Data
{
    public class SixteenDirData : MultidireData
    {
        public SixteenDirData()
        { }
    }
}
