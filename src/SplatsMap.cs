/*
 * Lazily loads the splat map texture once and caches its pixels and a per-pixel flag array in
 * static fields. PreProcess sets the river layer bit on each pixel whose color matches the river
 * color. GetFlag and GetFlagFlip read those flags and return 0 outside the map.
 */
using Civilization.Launch.Define;
using Civilization.Launch.Utils;

using UnityEngine;

public class SplatsMap
{
    static Texture2D m_Tex = null;
    static Color[] m_Pixels = null;
    static byte[] m_Flags = null;
    /// <summary>
    /// w and h are set only when GetTexture loads the texture; the pixel getters rely on GetPixels
    /// having called it.
    /// </summary>
    static int w;
    static int h;

    public static Texture2D GetTexture()
    {
        if ( m_Tex == null )
        {
            m_Tex = DelegateProxy.Instance.OnLoadAsset(TileMapResDefine.SplatsMap, null) as Texture2D;
            w = m_Tex.width;
            h = m_Tex.height;
        }

        return m_Tex;
    }

    public static Color[] GetPixels()
    {
        if (m_Pixels == null)
            m_Pixels = GetTexture().GetPixels();
        return m_Pixels;
    }

    /// <summary>
    /// Reads row y counted from the start of the array, with no flip; GetPixelInvert below flips y.
    /// </summary>
    public static Color GetPixel( int x , int y )
    {
        if (m_Pixels == null)
        {
            GetPixels();
        }
        return m_Pixels[y * w + x];
    }

    public static Color GetPixelInvert( int x , int y )
    {
        if (m_Pixels == null)
        {
            GetPixels();
        }
        return m_Pixels[( h - y - 1) * w + x];
    }

    /// <summary>
    /// Flips y, so y = 0 reads the last stored row, which GetPixels gives as the top row;
    /// GetFlagFlip uses y as stored.
    /// </summary>
    public static byte GetFlag( int x , int y )
    {
        if (m_Flags == null)
            PreProcess();

        if (x < 0 || x >= w)
            return 0;
        if (y < 0 || y >= h)
            return 0;
        return m_Flags[(h - y - 1) * w + x];
    }

    public static byte GetFlagFlip(int x, int y)
    {
        if (m_Flags == null)
            PreProcess();

        if (x < 0 || x >= w)
            return 0;
        if (y < 0 || y >= h)
            return 0;
        return m_Flags[y * w + x];
    }

    /// <summary>
    /// Only ORs in the river bit, so running it again leaves the flags unchanged; pixels of any
    /// other color keep 0.
    /// </summary>
    public static void PreProcess()
    {
        if (m_Pixels == null)
            GetPixels();

        int i = 0;
        int total = m_Pixels.Length;
        if ( m_Flags == null)
            m_Flags = new byte[total];

        for (i = 0; i < total; i++ )
        {
            Color col = m_Pixels[i];
            if ( FMathf.RGBEqual(col, LayerSetting.E_River_Color ))
            {
                m_Flags[i] = (byte)(m_Flags[i] | (byte)LayerSetting.LayerType.RiverType);
            }
        }
    }
}
