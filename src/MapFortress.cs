/*
 * Extends MapCity with a square footprint of 11 by 11 cells and a range of 4, both set in the
 * constructor. It adds grid coordinates, a byte of component data, and static lookup members keyed
 * by coordinates, plus component methods keyed by ComponentDirection.
 */
using UnityEngine;
using System.Collections.Generic;

//要塞
public class MapFortress : MapCity
{
    public int dataX;
    public int dataY;
    private byte m_Data;

    private static short hash = 9999;

    #region

    /// <summary>
    /// Static, so one int-keyed map is shared by every MapFortress instance.
    /// </summary>
    private static Dictionary<int, MapFortress> m_FortressMap = new Dictionary<int, MapFortress>();
    #endregion

    #region
    private byte m_State;

    private int key;

    public MapFortress()
        : base()
    {
        // The chained assignment gives width and height the same value, so the footprint stays
        // square.
        m_Width = m_Height = 11;
        range = 4;
    }

    public static MapFortress New(int dataX, int dataY)
    {
        return null;
    }

    public static void Delete(int dataX, int dataY)
    {
       
    }

    public static MapFortress Get(int dataX, int dataY)
    {
        return null;
    }
    public void SetComponentState(ComponentDirection dir, bool buildState = true) { }

    public bool GetComponentState(ComponentDirection dir, bool buildState) { return false; }

    /// <summary>
    /// This one-argument overload returns a BuilderState; the two-argument overload with buildState
    /// returns a bool.
    /// </summary>
    public BuilderState GetComponentState(ComponentDirection dir)
    {
        return BuilderState.None;
    }

    public bool HasComponent(ComponentDirection dir)
    {
        return false;
    }

    #endregion

    #region

    public byte AddComponent(ComponentDirection dir)
    {
        // Returns the current m_Data byte as is.
        return m_Data;
    }

    public void InitComponents(byte data)
    {
      
    }
    #endregion
}
