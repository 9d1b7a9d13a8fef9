/*
 * Holds small shared map types: a fortress layout asset of levels and builder cells, an integer 2D
 * point with truncating conversions and distances, and an asset of per-layer material settings.
 * That asset is loaded once through Get, which also calls Init to index its items by layer for
 * GetItem.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FortressConfig : ScriptableObject
{
    [Serializable]
    public struct Builder
    {
        public int x;
        public int y;
        public byte id;
    }

    [Serializable]
    public struct DataItem
    {
        public byte level;
        public Builder[] builds;
    }
    public DataItem[] datas;
}

public struct IntVector2
{
    /// <summary>
    /// Both coordinates at int.MinValue mark no point. IsNull tests for exactly this pair, so
    /// (int.MinValue, 0) is not null.
    /// </summary>
    public static IntVector2 NONE = new IntVector2(int.MinValue , int.MinValue);

    public int x;
    public int y;

    public IntVector2(int px, int py)
    {
        x = px;
        y = py;
    }
    
    public IntVector2(IntVector2 copy)
    {
        x = copy.x;
        y = copy.y;
    }
    
    public IntVector2(Vector2 v)
    {
        x = (int)v.x;
        y = (int)v.y;
    }
    
    /// <summary>
    /// The casts truncate toward zero, so (-1.7, 2.9) becomes (-1, 2). The Vector2 constructor
    /// above does the same.
    /// </summary>
    public IntVector2(float px, float py)
    {
        x = (int)px;
        y = (int)py;
    }

    // Conversion function to Vector2.
    public Vector2 ToFloat()
    {
        return new Vector2((float)this.x, (float)this.y);
    }
    
    // Distance computation function.
    static int t1 = 0;
    static int t2 = 0;
    /// <summary>
    /// Truncates the square root. From (0,0) to (3,5) the squared distance is 34, its root is about
    /// 5.83, and the result is 5.
    /// </summary>
    public static int Distance(IntVector2 v1, IntVector2 v2)
    {
        t1 = v2.x - v1.x;
        t2 = v2.y - v1.y;
        return (int)Mathf.Sqrt(t1*t1 + t2*t2);
    }
    
    /// <summary>
    /// The squared distance with no root, such as 34 for (0,0) and (3,5). It orders points the same
    /// way as the true distance and never rounds.
    /// </summary>
    public static int Distance2(IntVector2 v1, IntVector2 v2)
    {
        t1 = v2.x - v1.x;
        t2 = v2.y - v1.y;
        return t1*t1+ t2*t2;
    }

    public bool IsNull()
    {
        if (this.x == int.MinValue && this.y == int.MinValue)
            return true;
        return false;
    }

    public static bool operator ==(IntVector2 lhs, IntVector2 rhs)
    {
        if (lhs.x == rhs.x && lhs.y == rhs.y)
            return true;
        return false;
    }

    public static bool operator !=(IntVector2 lhs, IntVector2 rhs)
    {
        return !(lhs == rhs);
    }

    public override string ToString()
    {
        return string.Format("Point : {0}-{1}" , x , y );
    }
}

[Serializable]
public class LayerMaterailSettingItem
{
    public LayerSetting.TypeEnum layer;
    public Material material;
    public float heightmapBlend;
}

public class LayerMaterailSetting : ScriptableObject
{
    public LayerMaterailSettingItem[] data;
    public Dictionary<int , LayerMaterailSettingItem> dic;

    public static LayerMaterailSetting s_Ins;
    /// <summary>
    /// Loads the asset on the first call and caches it. If loading yields nothing, s_Ins stays null
    /// and the next call tries the load again.
    /// </summary>
    public static LayerMaterailSetting Get()
    {
        if (s_Ins == null)
        {
            s_Ins = Civilization.Launch.Utils.DelegateProxy.Instance.OnLoadAsset(Civilization.Launch.Define.TileMapResDefine.LayerMaterailSettingPath, null) as LayerMaterailSetting;
            if (s_Ins != null)
                s_Ins.Init();
        }

        return s_Ins;
    }

    public void Init()
    {
        // Builds the index only once, so later changes to data are not picked up. Dictionary.Add
        // throws if two items share a layer.
        if (dic == null)
        {
            dic = new Dictionary<int , LayerMaterailSettingItem>();
            int i = 0;
            int len = data.Length;
            for (i = 0; i < len; ++i)
            {
                dic.Add((int)(data[i].layer) , data[i]);
            }
        }
    }

    /// <summary>
    /// Needs Init to have run, as Get does, because dic is null before that. A layer with no item
    /// gives null.
    /// </summary>
    public LayerMaterailSettingItem GetItem( int layer )
    {
        if (dic.ContainsKey(layer))
            return dic[layer];
        return null;
    }
}
