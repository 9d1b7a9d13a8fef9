using UnityEngine;


namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// Values 3 to 5 add panel opening to None, LocalInner and LocalWorld; the numbers are explicit
    /// so they stay fixed if members are reordered.
    /// </summary>
    public enum LocalType
    {
        None = 0,
        LocalInner = 1,
        LocalWorld = 2,

        OpenPanel = 3,
        LocalInnerOpenPanel = 4,
        LocalWorldOpenPanel = 5,
    };

    public enum MarketTYPE
    {
        /// <summary>
        /// Implicit numbering from 0; inserting a member shifts the values after it.
        /// </summary>
        MARKET_SOURCE,          // 资源市场
        MARKET_CAPITAL,         // 资本市场
        MARKET_HERO_CARD,       // 英雄卡
        MARKET_REDIF,           // 转生
        MARKET_DYNAMIC_RES,     // 限时限量
    }

    /// <summary>
    /// A config table: an asset whose rows the engine fills from the table's data.
    /// </summary>
    public class Serializer : ScriptableObject
    {
        /// <summary>
        /// Releases the table; a table that keeps lookups clears them and then calls this.
        /// </summary>
        public virtual void Destroy()
        {
            Resources.UnloadAsset(this);
        }
    }
}
