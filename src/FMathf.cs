/*
 * Static helpers that test two axis-aligned rectangles for overlap, pack a Color into a 32-bit
 * RGBA integer and unpack it again, and compare the RGB channels of two colours within a small
 * tolerance.
 */
using UnityEngine;
using System;

public class FMathf
{
    private static float biasVal = 0.005f;

    /// <summary>
    /// Overlap is found by comparing centre distance with the summed half-extents on each axis, and
    /// touching edges count because of &lt;=. For example, rects (0,0,10,10) and (10,0,5,5) have
    /// centre x values of 5 and 12.5, and the distance 7.5 is within 5 + 2.5.
    /// </summary>
    public static bool RectIntersectrect(Rect rect1,Rect rect2)
    {
        Vector2 vet1 = new Vector2((rect1.x + rect1.x + rect1.width) / 2, (rect1.y + rect1.y + rect1.height) / 2);
        Vector2 vet2 = new Vector2((rect2.x + rect2.x + rect2.width) / 2, (rect2.y + rect2.y + rect2.height) / 2);
        if (Math.Abs(vet2.x - vet1.x) <= rect1.width / 2 + rect2.width / 2
                    && Math.Abs(vet2.y - vet1.y) <= (rect1.height / 2 + rect2.height / 2))
        { 
            return true;
        }
        else
        {
            return false; 
        }
    }

    /// <summary>
    /// Each channel is scaled to 0..255 and truncated, with red in the top byte and alpha in the
    /// lowest, so g = 0.5 becomes 127. Int2Color reverses the shifts.
    /// </summary>
    static public uint Color2Int( Color c )
    {
        uint r = (uint)(c.r * 255);
        uint g = (uint)(c.g * 255);
        uint b = (uint)(c.b * 255);
        uint a = (uint)( c.a * 255 );
        uint val = (r << 24) | (g << 16) | (b << 8) | a ;
        return val;
    }

    static public Color Int2Color( uint val )
    {
        uint r = (val & 0xFF000000) >> 24;
        uint g = (val & 0x00FF0000) >> 16;
        uint b = (val & 0x0000FF00) >> 8;
        uint a = (val & 0x000000FF);
        return new Color( r/255.0f , g/255.0f , b/255.0f , a /255.0f );
    }

    /// <summary>
    /// Alpha is ignored. Each of r, g and b may differ by up to biasVal (0.005, about 1.3 steps of
    /// 255).
    /// </summary>
    static public bool RGBEqual( Color lhd , Color rhd )
    {
        if (Mathf.Abs(lhd.r - rhd.r) > biasVal)
            return false;
        if (Mathf.Abs(lhd.g - rhd.g) > biasVal)
            return false;
        if (Mathf.Abs(lhd.b - rhd.b) > biasVal)
            return false;

        return true;
    }
}
