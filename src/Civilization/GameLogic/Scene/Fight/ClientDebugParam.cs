namespace Civilization.GameLogic.Scene.Fight
{
    /// <summary>
    /// Debug switches handed to the battle library by ref when a battle is created; each bool
    /// crosses as four bytes.
    /// </summary>
    public struct ClientDebugParam
    {
        public bool isOneActor;
        public bool isDisableHeroSkill;
        public bool isDisableHeroAttr;
    }
}
