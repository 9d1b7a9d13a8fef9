/// <summary>
/// 城市地图建筑类型
/// </summary>
public enum MapBuildType
{
    /// <summary>
    /// 要塞
    /// </summary>
    MapFortress = 0,

    /// <summary>
    /// 城池
    /// </summary>
    MapCity,

    /// <summary>
    /// 海上城池
    /// </summary>
    IslandCity,

    /// <summary>
    /// 要塞1建筑 
    /// </summary>
    Fortress_1 = 31,

    /// <summary>
    /// 要塞2建筑
    /// </summary>
    Fortress_2,

    /// <summary>
    /// 要塞3建筑
    /// </summary>
    Fortress_3,

    /// <summary>
    /// 要塞4建筑
    /// </summary>
    Fortress_4,

    /// <summary>
    /// 要塞5建筑
    /// </summary>
    Fortress_5,

    /// <summary>
    /// 要塞6建筑 
    /// </summary>
    Fortress_6,

    /// <summary>
    /// 要塞7建筑  
    /// </summary>
    Fortress_7,

    /// <summary>
    /// 要塞8建筑 
    /// </summary>
    Fortress_8,

    /// <summary>
    /// 要塞9建筑
    /// </summary>
    Fortress_9,

    /// <summary>
    /// 要塞10建筑  
    /// </summary>
    Fortress_10,

    /// <summary>
    /// 奇观(帕特农神庙)
    /// </summary>
    Wonders_1,

    /// <summary>
    /// 奇观(卧龙)
    /// </summary>
    Wonders_2,

    /// <summary>
    /// 奇观(大斜坡塔) 
    /// </summary>
    Wonders_3,

    /// <summary>
    /// 奇观(圣彼得斯教堂) 
    /// </summary>
    Wonders_4,

    /// <summary>
    /// 奇观(太阳门) 
    /// </summary>
    Wonders_5,

    /// <summary>
    /// 奇观(遗址(吉萨金字塔))
    /// </summary>
    Wonders_6,

    /// <summary>
    /// 奇观(谐和城) 
    /// </summary>
    Wonders_7,

    /// <summary>
    /// 奇观(军机处) 
    /// </summary>
    Wonders_8,

    /// <summary>
    /// 奇观(战争纪念碑) 
    /// </summary>
    Wonders_9,

    /// <summary>
    /// 奇观(悉尼歌剧院)
    /// </summary>
    Wonders_10
}
