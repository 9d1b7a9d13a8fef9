/*
 * Maps a region color to a Climate by comparing it with four fixed colors through FMathf.RGBEqual,
 * checked in declaration order so the first match wins; a color matching none gives Climate.None.
 */
using UnityEngine;


public class ClimateColor
{
    /// <summary>
    /// Components are given on a 0–255 scale and divided into Unity's 0–1 range, e.g. 150/255f ≈
    /// 0.588.
    /// </summary>
    public static Color C_Tropical = new Color(250 / 255f, 250 / 255f, 0 / 255f);
    public static Color C_Subtropical = new Color(150 / 255f, 250 / 255f, 0 / 255f);
    public static Color C_Temperate = new Color(0 / 255f, 250 / 255f, 0 / 255f);
    public static Color C_Polar = new Color(0 / 255f, 0 / 255f, 250 / 255f);

    public static Climate GetClimate(Color c)
    {
        if (FMathf.RGBEqual(c, C_Tropical))
        {
            return Climate.Tropical;
        }

        if (FMathf.RGBEqual(c, C_Subtropical))
        {
            return Climate.Subtropical;
        }

        if (FMathf.RGBEqual(c, C_Temperate))
        {
            return Climate.Temperate;
        }

        if (FMathf.RGBEqual(c, C_Polar))
        {
            return Climate.Polar;
        }

        return Climate.None;
    }
}
