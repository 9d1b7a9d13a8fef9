/*
 * Holds one constant string naming a native library for the fight scene.
 */
namespace Civilization.GameLogic.Scene.Fight
{
    internal struct InteropUtil
    {
        public const string PLATFORM_DLL = "battle";
    }
}
