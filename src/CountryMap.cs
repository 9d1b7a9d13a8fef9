/*
 * Loads the country region texture once on first use and caches its size and one pixel array that
 * all callers share.
 */
using Civilization.Launch.Utils;
using UnityEngine;

public class CountryMap
{
    private static Texture2D m_Tex;
    private static Color[] m_Pixels;
    private static int w, h;

    public static Texture2D GetTexture()
    {
        if (m_Tex == null)
        {
            m_Tex = DelegateProxy.Instance.OnLoadAsset(Civilization.Launch.Define.TileMapResDefine.RegionClassCountry, null)
                as Texture2D;
            w = m_Tex.width;
            h = m_Tex.height;
        }

        return m_Tex;
    }

    public static Color[] GetPixels()
    {
        if (m_Pixels == null)
        {
            m_Pixels = GetTexture().GetPixels();
        }

        return m_Pixels;
    }

    public static Color GetPixel(int x, int y)
    {
        if (m_Pixels == null)
        {
            GetPixels();
        }

        // Pixels are row-major, and Unity's GetPixels starts at the bottom row; x is not checked,
        // so x ≥ w reads a pixel in the next row.
        return m_Pixels[y * w + x];
    }
}
