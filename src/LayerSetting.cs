/*
 * Rendering settings for the map. It holds sorting-order constants, a lookup from a layer number
 * to a render layer name, the terrain TypeEnum with a debug colour for each type, and a
 * walkability rule per terrain type. GetLayerColor builds a static TypeEnum-to-colour table on its
 * first call and serves every later call from it.
 */
using UnityEngine;
using System.Collections.Generic;
using Civilization.Launch.Helpers;

public class LayerSetting
{
    #region 渲染相关

    /// <summary>
    /// 渲染层 order 顺序
    /// </summary>
    public static int Order_TileLine = 0;

    /// <summary>
    /// Flags that a splat map pixel can carry.
    /// </summary>
    [System.Flags]
    public enum LayerType
    {
        None = 0,
        /// <summary>
        /// As a Flags enum, any further member needs its own power of two so it can be OR-ed with
        /// RiverType without clashing.
        /// </summary>
        RiverType = 1,
    }

    public static int Order_ResBackgroud = 1;
    public static int Order_Res = 2;
    public static int Order_Label = 3;
    public static int Order_WarFog = 4;
    public static string GetEffectRenderLayerName()
    {
        return "Effect";
    }

    /// <summary>
    /// Only layers 19 ("Label") and 20 ("Highest") get their own names. Layers 16 to 18 and any
    /// other value, including negative numbers, fall back to "Terrain".
    /// </summary>
    public static string GetRenderLayerName(int layer)
    {
        switch (layer)
        {
            case 16:
                return "Terrain";
            case 17:
                return "Terrain";
            case 18:
                return "Terrain";
            case 19:
                return "Label";
            case 20:
                return "Highest";
            default:
                return "Terrain";
        }
    }

    /// <summary>
    /// Members are numbered implicitly from DepthSea = 0, giving Desert 7, River 15, None 16 and
    /// All 17. Inserting a member renumbers every later one, which changes any stored integer
    /// values.
    /// </summary>
    public enum TypeEnum
    {
        //海
        DepthSea = 0,
        //湖泊
        Lake,
        //海滩
        Beach,
        //青草
        Grass,
        //沼泽
        Swamp,
        //沙漠
        SandyLand,
        //荒地
        DryLand,
        Desert,
        //低草
        GrassLow,
        //丘陵
        Hill,
        //高山
        Mountain,
        //雪峰
        Snow,
        //雪山
        SnowMountain,
        //森林
        Jungle,
        //浅海
        ShallowSea,
        //河流
        River,
        None,
        All,
    }

    /// <summary>
    /// Each colour is built from 0..255 Color32 bytes and converted to a 0..1 Color, and every one
    /// is fully opaque. E_Other_Color is not entered in GetLayerColor's table.
    /// </summary>
    public static Color E_None_Color = new Color32(255, 255, 255, 255);
    //白色
    public static Color E_DepthSea_Color = new Color32(0, 0, 250, 255);
    //深蓝
    public static Color E_ShallowSea_Color = new Color32(255, 0, 255, 255);
    //粉色
    public static Color E_Beach_Color = new Color32(250, 250, 0, 255);
    //黄色
    public static Color E_Lake_Color = new Color32(0, 150, 200, 255);
    //蓝色
    public static Color E_Grass_Color = new Color32(90, 120, 30, 255);
    //土绿
    public static Color E_GrassLow_Color = new Color32(200, 200, 100, 255);
    //棕色
    public static Color E_Hill_Color = new Color32(120, 80, 30, 255);
    //棕色
    public static Color E_Jungle_Color = new Color32(0, 100, 0, 255);
    //深绿
    public static Color E_Mountain_Color = new Color32(60, 40, 20, 255);
    //深褐
    public static Color E_SnowMountain_Color = new Color32(250, 250, 250, 255);
    //白色
    public static Color E_Snow_Color = new Color32(200, 200, 200, 255);
    //白灰
    public static Color E_Desert_Color = new Color32(200, 150, 100, 255);
    //粉色
    public static Color E_DryLand_Color = new Color32(220, 220, 220, 255);
    //白灰
    public static Color E_SandyLand_Color = new Color32(200, 180, 100, 255);
    //黄色
    public static Color E_Swamp_Color = new Color32(80, 150, 180, 255);
    //蓝色
    public static Color E_River_Color = new Color32(0, 200, 200, 255);
    //蓝色
    public static Color E_Other_Color = new Color32(30, 30, 30, 255);

    /// <summary>
    /// The two sea types, lake, river, mountain and snow mountain are unwalkable. Those six log a
    /// warning and return false, and every other value, None and All included, returns true.
    /// </summary>
    public static bool IsWalkableLayer(TypeEnum enumVal)
    {
        if (enumVal == TypeEnum.DepthSea ||
            enumVal == TypeEnum.ShallowSea ||
            enumVal == TypeEnum.Mountain ||
            enumVal == TypeEnum.SnowMountain ||
            enumVal == TypeEnum.River ||
            enumVal == TypeEnum.Lake)
        {
            LogHelper.LogWarning("TypeEnum is Error !");
            return false;
        }
        return true;
    }

    /// <summary>
    /// This static cache is shared by every caller. It stays null until GetLayerColor first runs.
    /// </summary>
    static Dictionary<TypeEnum, Color> layerCls;

    /// <summary>
    /// The table is filled on the first call and reused afterwards. All has no entry, so looking it
    /// up throws KeyNotFoundException.
    /// </summary>
    public static Color GetLayerColor(TypeEnum type)
    {
        if (layerCls == null)
        {
            // The table gets one entry for each of the 17 TypeEnum members except All.
            // Dictionary.Add would throw if a key were listed twice.
            layerCls = new Dictionary<TypeEnum, Color>();

            layerCls.Add(TypeEnum.None, E_None_Color);
            layerCls.Add(TypeEnum.DepthSea, E_DepthSea_Color);
            layerCls.Add(TypeEnum.ShallowSea, E_ShallowSea_Color);
            layerCls.Add(TypeEnum.Beach, E_Beach_Color);
            layerCls.Add(TypeEnum.Lake, E_Lake_Color);
            layerCls.Add(TypeEnum.Hill, E_Hill_Color);
            layerCls.Add(TypeEnum.Jungle, E_Jungle_Color);
            layerCls.Add(TypeEnum.Desert, E_Desert_Color);
            layerCls.Add(TypeEnum.Grass, E_Grass_Color);
            layerCls.Add(TypeEnum.Mountain, E_Mountain_Color);
            layerCls.Add(TypeEnum.SnowMountain, E_SnowMountain_Color);
            layerCls.Add(TypeEnum.Snow, E_Snow_Color);
            layerCls.Add(TypeEnum.River, E_River_Color);
            layerCls.Add(TypeEnum.Swamp, E_Swamp_Color);
            layerCls.Add(TypeEnum.SandyLand, E_SandyLand_Color);
            layerCls.Add(TypeEnum.DryLand, E_DryLand_Color);
            layerCls.Add(TypeEnum.GrassLow, E_GrassLow_Color);
        }

        return layerCls[type];
    }

    #endregion
}
