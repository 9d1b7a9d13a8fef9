/*
 * Assigns a resource value to each tile of an area by weighted random choice. Start stores the
 * first instance in Ins and turns the configured weights into cumulative lower bounds, so Start
 * must run before Product. Tiles near the area center get GetAreaCenterResID. Other tiles get
 * nothing with probability 1 - ResRatioInArea; otherwise they get a packed id and level from the
 * chosen config entry.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

public class ResGenerator : MonoBehaviour {

    [System.Serializable]
    public struct ResInfo
    {
        public short Id;
        public short level;
        public float Weight;
    }

    public ResInfo[] resConfig;
    public static ResGenerator Ins;

    /// <summary>
    /// The chance that a tile outside the center gets any resource at all.
    /// </summary>
    public float ResRatioInArea = 0.6f;

    /// <summary>
    /// The cumulative lower bound of each config entry: weights 0.5, 0.3 and 0.2 give 0, 0.5 and
    /// 0.8.
    /// </summary>
    private float[] genRange;

    // Use this for initialization
    void Start()
    {
        // Only the first instance to start becomes Ins.
        if (Ins == null)
            Ins = this;
        if (resConfig.Length < 1)
        {
            Debug.LogError("Res config can't be Null!");
        }
        genRange = new float[resConfig.Length];
        for (int i = 0; i < resConfig.Length; i++)
        {
            if (i > 0)
                genRange[i] = genRange[i - 1] + resConfig[i - 1].Weight;
            else
                genRange[i] = 0;

            if (genRange[i] > 1)
            {
                Debug.LogError("Res weight must be 1f.");
            }
                
        }
        

    }

    public short[] Product(List<IntVector2> pTilesData, IntVector2 areaCenter)
    {
        short[] resData = new short[pTilesData.Count];
        for ( int i = 0 ; i < pTilesData.Count ; i++ )
        {
            if ( this.InCenterRange(pTilesData[i] , areaCenter ))
            {
                resData[i] = this.GetAreaCenterResID();
                continue;
            }

            float roll0 = UnityEngine.Random.Range(0f, 1f);
            if (roll0 > this.ResRatioInArea)
            {
                resData[i] = 0;
                continue;
            }
            
            float roll = UnityEngine.Random.Range(0f,1f);
            // Picks the last entry whose bound is below roll: with the bounds above, roll 0.6
            // picks entry 1. A roll of exactly 0 leaves j = -1, which the catch below turns into
            // 0.
            int j = genRange.Length - 1;
            for (; j >= 0; j--)
            {
                if (roll > genRange[j])
                    break;
            }

            try
            {
                int resID, resLevel;
                resID = resConfig[j].Id;
                resLevel = resConfig[j].level;
                // Packs id into the high byte and level into the low byte: id 3 and level 2 give
                // 0x0302, or 770.
                resData[i] = ( short ) ((resID << 8) | resLevel);
            }
            catch (System.Exception)
            {
                Debug.LogError("Fuck!");
                resData[i] = 0;
            }
        }

        return resData;
    }

    /// <summary>
    /// True when both axis offsets are below 3, which is a 5 by 5 square around center.
    /// </summary>
    public bool InCenterRange(IntVector2 coord , IntVector2 center )
    {
        if (Mathf.Abs(coord.x - center.x) < 3 && Mathf.Abs(coord.y - center.y) < 3)
        {
            return true;
        }

        return false;
    }

    public byte GetAreaCenterResID()
    {
        return 0;
    }
}
