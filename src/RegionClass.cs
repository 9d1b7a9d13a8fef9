/*
 * Holds region data for a map: a list of regions, each with subregions, and each subregion with a
 * list of area point ids. BuildRelationshipMap must run after loading, because the lookup methods
 * read only the four dictionaries it fills. GetBytes writes the whole tree to a binary buffer
 * through the nested GetBytes methods. During generation, RegionType.CollectPoints picks the
 * points whose region-texture pixel matches the region color. AllocPointsForSubRegion then splits
 * those points among subregions by CountryMap color, and SubRegionType.GenCity flood-fills map
 * pixels around each point into its Voronoi center. The static caches on RegionType and
 * SubRegionType are shared by every instance.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using System.IO;
using graphs;
using Civilization.Launch.Define;
using Civilization.Launch.Utils;

[System.Serializable]
public class RegionClass : ScriptableObject
{
    public int Version;
    public string ModifTime;
    public string Name;

    /// <summary>
    /// This serialized tree is not copied into the dictionaries below until BuildRelationshipMap
    /// runs.
    /// </summary>
    public List<RegionType> regions;
    /// <summary>
    /// Maps subregion id to subregion; when an id repeats, the first one is kept.
    /// </summary>
    Dictionary<int, SubRegionType> id2SubRegionType = new Dictionary<int, SubRegionType>();
    /// <summary>
    /// Maps area point id to the subregion that listed it first.
    /// </summary>
    Dictionary<ushort, int> area2SubRegion = new Dictionary<ushort, int>();
    /// <summary>
    /// Maps subregion id to the id of the region holding it.
    /// </summary>
    Dictionary<int, int> subRegion2Region = new Dictionary<int, int>();
    Dictionary<int, RegionType> regionMap = new Dictionary<int, RegionType>();
    
    public RegionClass()
    {
        this.Name = "RegionClass";
        this.regions = new List<RegionType>();
    }

    //  Build : For runtime code
    public void BuildRelationshipMap()
    {
        // Clearing first lets the maps be rebuilt after edits; without it, the Add calls below
        // would throw on ids already present.
        id2SubRegionType.Clear();
        area2SubRegion.Clear();
        subRegion2Region.Clear();
        regionMap.Clear();

        int i = 0, j = 0, k = 0;
        ushort pid = 0;
        int repeatCount = 0;
        for (i = 0; i < regions.Count; i++)
        {
            RegionType rt = regions[i];
            // Add throws ArgumentException if two regions share an id.
            regionMap.Add(rt.id, rt);
            for (j = 0; j < rt.subRegions.Count; j++)
            {
                SubRegionType srt = rt.subRegions[j];
                if (!id2SubRegionType.ContainsKey(srt.id))
                    id2SubRegionType.Add(srt.id, srt);
                // Unlike the check above, this Add throws if a subregion id repeats, even across
                // different regions.
                subRegion2Region.Add(srt.id, rt.id);

                for (k = 0; k < srt.points.Count; k++)
                {
                    // Point ids are stored as int but keyed as ushort, so a value of 65536 becomes
                    // key 0.
                    pid = (ushort)srt.points[k];
                    // The first subregion to list a point owns it; later claims only raise
                    // repeatCount.
                    if (!area2SubRegion.ContainsKey(pid))
                    {
                        area2SubRegion.Add(pid, srt.id);
                    }
                    else
                    {
                        repeatCount++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns null for an id that is not mapped.
    /// </summary>
    public RegionType GetRegion(int id)
    {
        if (!regionMap.ContainsKey(id))
            return null;

        return regionMap[id];
    }

    /// <summary>
    /// Example: an area that no subregion lists gets parent 0, and then TypeOfRegion.None unless
    /// some subregion has id 0.
    /// </summary>
    public TypeOfRegion GetAreaRegionType(ushort id)
    {
        int subRegionId = GetAreaParent(id);
        return GetSubRegionType(subRegionId);
    }

    /// <summary>
    /// Casts the stored int type to TypeOfRegion; an unknown id gives None.
    /// </summary>
    public TypeOfRegion GetSubRegionType(int id)
    {
        SubRegionType srt;
        if (id2SubRegionType.TryGetValue(id, out srt))
        {
            return (TypeOfRegion)srt.type;
        }
        return TypeOfRegion.None;
    }

    /// <summary>
    /// Returns -1 for an unknown subregion, while GetAreaParent below returns 0 for an unknown
    /// area.
    /// </summary>
    public int GetSubRegionParent(int id)
    {
        if (subRegion2Region.ContainsKey(id))
        {
            return subRegion2Region[id];
        }
        return -1;
    }

    public int GetAreaParent(ushort id)
    {
        if (area2SubRegion.ContainsKey(id))
        {
            return area2SubRegion[id];
        }
        return 0;
    }

    /// <summary>
    /// Returns the internal dictionary itself, so changes made by callers affect later lookups.
    /// </summary>
    public Dictionary<int, SubRegionType> GetSubRegions()
    {
        return id2SubRegionType;
    }

    /// <summary>
    /// The indexer throws KeyNotFoundException for an unknown id, unlike the lookups above, which
    /// return a default.
    /// </summary>
    public SubRegionType GetSubRegion(int id)
    {
        SubRegionType tp = id2SubRegionType[id];
        return tp;
    }

    /// <summary>
    /// Builds a new list on each call, casting each point to ushort; throws KeyNotFoundException
    /// for an unknown id.
    /// </summary>
    public List<ushort> GetSubRegionAreaIDs(int id)
    {
        List<ushort> list = new List<ushort>();
        SubRegionType subRegion = id2SubRegionType[id];
        for (int i = 0; i < subRegion.points.Count; i++)
        {
            list.Add((ushort)(subRegion.points[i]));
        }
        return list;
    }

    /// <summary>
    /// Names come back in list order, so index i matches regions[i] and GetTexture(i).
    /// </summary>
    public string[] GetRegionNames()
    {
        string[] sa = new string[regions.Count];
        for (int i = 0; i < regions.Count; i++)
        {
            sa[i] = regions[i].name;
        }       
        return sa;
    }

    /// <summary>
    /// Appends copies to newRc.regions without clearing it first. Because RegionType.Clone skips
    /// subregions, each copied region has only the empty subregion list made by its constructor.
    /// </summary>
    public void Clone(RegionClass newRc)
    {
        for ( int i = 0 ; i < regions.Count ; i++ )
        {
            RegionType rt = new RegionType();
            RegionType pt = regions[i];
            pt.Clone(rt);
            newRc.regions.Add(rt);
        }
    }

    /// <summary>
    /// Only the upper bound is checked; an index at or past Count gives null.
    /// </summary>
    public Texture2D GetTexture( int index )
    {
        if (index >= regions.Count)
            return null;
        return regions[index].texture;
    }

    /// <summary>
    /// Layout: a length-prefixed "Version" string, the Version int, the region count as an int,
    /// then each region as written by RegionType.GetBytes.
    /// </summary>
    public byte[] GetBytes()
    {
        MemoryStream ms = new MemoryStream();
        BinaryWriter bw = new BinaryWriter(ms);
        bw.Write("Version");
        bw.Write(Version);
        bw.Write(regions.Count);
        for (int i = 0; i < regions.Count; i++)
        {
            regions[i].GetBytes(bw);
        }

        return ms.ToArray();
    }
    

}

//  region level pixels
[System.Serializable]
public class RegionType
{
    public int level;
    public int type;
    public int parent;
    public int id;
    public string name;
    /// <summary>
    /// CollectPoints loads a default asset into this when it is null.
    /// </summary>
    public Texture2D texture;
    public Color color;
    public bool genState;

    [SerializeField]
    public List<SubRegionType> subRegions;

    /// <summary>
    /// Holds indices into the s_Points list passed to CollectPoints, not pixel indices.
    /// </summary>
    [HideInInspector]
    public List<int> points;
    public ushort center;

    /// <summary>
    /// Pixel arrays cached by texture instance id, shared by all RegionType instances and never
    /// cleared, so each texture's pixels are read only once.
    /// </summary>
    static Dictionary<int, Color[]> texMap;

    public RegionType()
    {
        subRegions = new List<SubRegionType>();
        points = new List<int>();
    }

    /// <summary>
    /// Level and type are written as one byte each, and parent and id as ushort, so larger values
    /// are truncated: level 300 is written as 44. Counts are 4-byte ints, and each point is a
    /// ushort.
    /// </summary>
    public void GetBytes(BinaryWriter bw)
    {
        bw.Write((byte)level);
        bw.Write((byte)type);
        bw.Write((ushort)parent);
        bw.Write((ushort)id);
        bw.Write(center);
        bw.Write(points.Count);
        for (int i = 0; i < points.Count; i++)
        {
            bw.Write((ushort)points[i]);
        }

        bw.Write(subRegions.Count);
        for (int i = 0; i < subRegions.Count; i++)
        {
            subRegions[i].GetBytes(bw);
        }
    }
    //  Do not clone subRegions here!!!
    public void Clone( RegionType newRT )
    {
        // Copies the scalar fields and a fresh points list; texture, center, genState and
        // subRegions on newRT are left as they were.
        newRT.level = this.level;
        newRT.type = this.type;
        newRT.parent = this.parent;
        newRT.id = this.id;
        newRT.name = this.name;
        newRT.color = this.color;
        // Copying into a new list keeps the clone's points independent of this region's list.
        int[] pa = this.points.ToArray();
        newRT.points = new List<int>();
        for (int j = 0; j < pa.Length; j++)
        {
            newRT.points.Add(pa[j]);
        }
    }
    
    /// <summary>
    /// Copies the same fields into a SubRegionType, with a new points list, so a region can become
    /// a subregion.
    /// </summary>
    public void CloneSub(SubRegionType newRT)
    {
        newRT.level = this.level;
        newRT.type = this.type;
        newRT.parent = this.parent;
        newRT.id = this.id;
        newRT.name = this.name;
        newRT.color = this.color;

        int[] pa = this.points.ToArray();

        newRT.points = new List<int>();
        for (int j = 0; j < pa.Length; j++)
        {
            newRT.points.Add(pa[j]);
        }
    }
    
    public string[] GetSubRegionNames()
    {
        string[] sa = new string[subRegions.Count];
        for (int i = 0; i < subRegions.Count; i++)
        {
            sa[i] = subRegions[i].name;
        }

        return sa;
    }

    /// <summary>
    /// Returns null for any index outside 0..Count-1 instead of throwing.
    /// </summary>
    public SubRegionType GetSub( int index )
    {
        if (index > -1 && index < subRegions.Count)
            return subRegions[index];
        return null;
    }
    /// <summary>
    /// Reuses tex when one is given; otherwise it makes a point-filtered ARGB32 texture of w by h.
    /// One random opaque color is picked per call and written to every pixel of each Voronoi center
    /// whose index is in points.
    /// </summary>
    public Texture2D GenTexture2D(int w, int h, VoronoiRegions voronoiRegions, Texture2D tex)
    {
        if (tex == null)
        {
            tex = new Texture2D(w, h, TextureFormat.ARGB32, false);
            tex.filterMode = FilterMode.Point;
        }

        Color pointColor = new Color
             (
                 Random.Range(0.0f, 1.0f),
                 Random.Range(0.0f, 1.0f),
                 Random.Range(0.0f, 1.0f), 1.0f
             );

        for (int j = 0; j < this.points.Count; j++)
        {
            graphs.Center c = voronoiRegions.centers[this.points[j]];
            for (int k = 0; k < c.points.Count; k++)
            {
                tex.SetPixel(c.points[k].x, c.points[k].y, pointColor);
            }
        }

        return tex;
    }

    /// <summary>
    /// The lookup uses id but the store uses tex.GetInstanceID(); callers pass that same id, so
    /// both keys agree.
    /// </summary>
    static Color[] GetTexPixels(int id , Texture2D tex)
    {
        if (texMap == null)
            texMap = new Dictionary<int, Color[]>();
        if (texMap.ContainsKey(id))
            return texMap[id];
        Color[] cols = tex.GetPixels();
        texMap.Add(tex.GetInstanceID(), cols);
        return cols;
    }

    /// <summary>
    /// Rebuilds points: for each entry of s_Points, its index is kept when the texture pixel at
    /// that coordinate matches color under FMathf.RGBEqual.
    /// </summary>
    public void CollectPoints(List<IntVector2> s_Points)
    {
        points.Clear();
        if (texture == null)
        {
            // Falls back to the shared region asset when no texture is set; if that load also
            // gives null, points stays empty.
            texture = DelegateProxy.Instance.OnLoadAsset(TileMapResDefine.RegionClassRegion, null) as Texture2D;
        }

        if ( texture != null )
        {
            int id = texture.GetInstanceID();
            Color[] cols = GetTexPixels(id, texture);

            int w = texture.width, h = texture.height;
            
            int total = s_Points.Count;
            int x = 0, y = 0;
            for (int i = 0; i < total; i++)
            {
                x = s_Points[i].x; y = s_Points[i].y;
                // GetPixels puts the bottom row first, so y is flipped: with h = 512, y = 0 reads
                // row 511.
                Color col = cols[(h - y - 1) * w + x];
                if (FMathf.RGBEqual(this.color, col))
                {
                    points.Add(i);
                }
            }
        }
    }

    /// <summary>
    /// texture must be non-null here, because GetInstanceID is called on it. Each subregion gets
    /// the region's points whose CountryMap pixel matches its color, and then GenCity builds its
    /// cities. A subregion that gets no points goes into failedlist with genState set to false.
    /// </summary>
    public void AllocPointsForSubRegion(List<IntVector2> s_Points, VoronoiRegions voronoiRegions, int w, int h, List<SubRegionType> failedlist,
        Dictionary<int, SubRegionType> repeatCheckMap)
    {
        if (this.subRegions.Count > 0)
        {
            int i = 0, j = 0;
            SubRegionType srt = null;
            List<IntVector2> subpoints = new List<IntVector2>();

            Color[] cols = GetTexPixels(texture.GetInstanceID() , texture);

            int total = subRegions.Count, total2 = points.Count;
            int index = 0;
            for (i = 0; i < total; i++)
            {
                srt = subRegions[i];
                // Each subregion's point list is rebuilt from scratch on every run.
                srt.points.Clear();
                subpoints.Clear();
                for (j = 0; j < total2; j++ )
                {
                    index = points[j];
                    IntVector2 p = s_Points[index];
                    // The y passed here is flipped as h - y - 1, the same way as in CollectPoints.
                    Color col = CountryMap.GetPixel(p.x, h - p.y - 1);
                    if (FMathf.RGBEqual(col, srt.color))
                    {
                        // The caller passes the same repeatCheckMap across calls. A point already
                        // given to any subregion, in this region or an earlier one, stays where it
                        // is and is only logged.
                        if (!repeatCheckMap.ContainsKey(index))
                        {
                            repeatCheckMap.Add(index, srt);
                            srt.points.Add(index);
                            subpoints.Add(p);
                        }
                        else
                        {
                            SubRegionType srt2 = repeatCheckMap[index];
                            Debug.Log("Color repeat : " + srt2.id + ":" + srt.id + "-" + srt2.color + ":" + srt.color);
                        }
                            
                    }
                }

                if (subpoints.Count > 0)
                {
                    // subpoints and srt.points grow together, so entry i of each names the same
                    // point; GenCity relies on that pairing.
                    srt.GenCity(subpoints, voronoiRegions, cols, color, w, h, failedlist);
                }
                else
                {
                    failedlist.Add(srt);
                    srt.genState = false;
                }   
            }
        }
    }
}

[System.Serializable]
public class SubRegionType
{
    public int level;
    public int type;
    public int parent;
    public int id;
    public string name;
    public Color color;
    public bool genState;
    public ushort center;
    /// <summary>
    /// Has no default value and is read by GetBytes, so it must be set before serializing.
    /// </summary>
    public List<int> neighbors;

    [HideInInspector]
    [SerializeField]
    public List<int> points;

    /// <summary>
    /// Scratch fields for the squared distances compared in AllocatePoints.
    /// </summary>
    int distance1;
    int distance2;
    
    public SubRegionType()
    {
    }

    /// <summary>
    /// Uses the same header layout as RegionType.GetBytes, followed by the neighbor count and ids,
    /// then the point count and ids, with each id as a ushort.
    /// </summary>
    public void GetBytes(BinaryWriter bw)
    {
        bw.Write((byte)level);
        bw.Write((byte)type);
        bw.Write((ushort)parent);
        bw.Write((ushort)id);
        bw.Write(center);
        
        bw.Write(neighbors.Count);
        for (int i = 0; i < neighbors.Count; i++)
        {
            bw.Write((ushort)neighbors[i]);
        }

        bw.Write(points.Count);
        for (int i = 0; i < points.Count; i++)
        {
            bw.Write((ushort)points[i]);
        }
    }

    /// <summary>
    /// Built once from CountryMap and kept for the life of the process.
    /// </summary>
    static Dictionary<Color, List<int>> colorMap = null;

    /// <summary>
    /// On the first call, groups every CountryMap pixel index by its exact Color, so alpha counts
    /// too; later calls only look up key. Returns the cached list itself, or null when no pixel has
    /// that color.
    /// </summary>
    public List<int> Scan(Color key)
    {
        if ( colorMap == null )
        {
            colorMap = new Dictionary<Color, List<int>>();
            Color[] cols = CountryMap.GetPixels();
            int total = cols.Length;
            for (int i = 0; i < total; i++ )
            {
                Color col = cols[i];
                if ( !colorMap.ContainsKey(col))
                {
                    colorMap.Add(col, new List<int>());
                }
                colorMap[col].Add(i);
            }
        }

        if (colorMap.ContainsKey(key))
            return colorMap[key];
        return null;
    }

    /// <summary>
    /// These work maps are shared by every SubRegionType, and GenCity clears the ones it uses when
    /// it starts, so calls must not overlap.
    /// </summary>
    static Dictionary<int, IntVector2> allocatePoints = new Dictionary<int, IntVector2>();
    static Dictionary<int, IntVector2> areaAllocteSucessPoints = new Dictionary<int, IntVector2>();
    static Dictionary<int, IntVector2> validPoints = new Dictionary<int, IntVector2>();
    static Dictionary<int, Dictionary<int, IntVector2>> leastPoints = new Dictionary<int, Dictionary<int, IntVector2>>();
    static Dictionary<int, int> areaIndexMap = new Dictionary<int, int>();

    static Dictionary<int, int> distanceMap = new Dictionary<int, int>();

    /// <summary>
    /// Splits this subregion's map pixels among the Voronoi centers listed in points. Pixels of
    /// this subregion's color without the river flag become candidates. Each center then
    /// flood-fills from its city point, and at the end each center's pixels are appended to its
    /// points list.
    /// </summary>
    public void GenCity(List<IntVector2> cityPoints, VoronoiRegions voronoiRegions, Color[] provinceCols,
        Color provinceCol, int w, int h, List<SubRegionType> failedlist)
    {
        if (voronoiRegions == null)
            return;

        if (this.points.Count < 1)
            return;

        int i = 0;
        Color[] cols = CountryMap.GetPixels();
        allocatePoints.Clear();
        areaIndexMap.Clear();
        leastPoints.Clear();
        int pixIndex = 0 , x = 0, y = 0 ;

        // Each index returned by Scan is a row-major index into the CountryMap pixel array.
        List<int> areaPoints = Scan(color);
        if (areaPoints != null)
        {
            int totalPoints = areaPoints.Count;
            for (i = 0; i < totalPoints; i++)
            {
                pixIndex = areaPoints[i];
                // Example with w = 4 and h = 3: index 1 gives x = 1, y = 0, which flips to y = 2,
                // so the key becomes 9.
                x = pixIndex % w;
                y = pixIndex / w;
                y = h - y - 1;
                pixIndex = y * w + x;

                // GetFlag flips y back, so it reads the flag at the same array index Scan
                // returned, provided both maps share w and h. A flag of 0 means PreProcess set no
                // river bit there.
                byte flag = SplatsMap.GetFlag(x, y);
                if (flag < 1)
                {
                    allocatePoints.Add(pixIndex, new IntVector2(x, y));
                }
            }
            genState = true;
        }
        else
        {
            // A color absent from CountryMap marks the subregion as failed, but the loops below
            // still run over the city points.
            failedlist.Add(this);
            genState = false;
        }

        // Maps each pixel key to the center that owns it. It is shared by all centers in this
        // call, so a nearer center can take a pixel from an earlier one.
        Dictionary<int, Center> points2CenterDic = new Dictionary<int, Center>();

        int index = 0;
        for (i = 0; i < cityPoints.Count; i++)
        {
            // points[i] is the Voronoi center index paired with cityPoints[i], so cityPoints must
            // not be longer than points.
            index = points[i];
            Center nr = voronoiRegions.centers[index];
            nr.parentName = name;
            // An integer copy of the center position, used by AllocatePoints for the distance
            // check when another center competes for a pixel.
            nr.intPoint = new IntVector2(nr.point);
            IntVector2 centerPoint = cityPoints[i];
            Dictionary<int, IntVector2> needAllocatPoints = new Dictionary<int, IntVector2>();
            // The fourth argument is the shared candidate pool and the fifth is this center's own
            // result map; inside AllocatePoints they arrive as needAllocatePoints and
            // allocatedPoints respectively.
            AllocatePoints(nr , centerPoint , centerPoint, allocatePoints, needAllocatPoints , points2CenterDic, w, h);
            // Stored before the next center runs, so a later center that takes a pixel can remove
            // it from this map.
            nr.pointsDic = needAllocatPoints;
        }

        // This is a second pass because later centers can still remove pixels from earlier
        // centers' maps; points are appended, not replaced.
        for (i = 0; i < cityPoints.Count; i++)
        {
            index = points[i];
            Center nr = voronoiRegions.centers[index];
            Dictionary<int, IntVector2> ips = nr.pointsDic;
            foreach ( KeyValuePair<int,IntVector2> kv in ips)
            {
                nr.points.Add(kv.Value);
            }
        }
    }

    /// <summary>
    /// A recursive flood fill from nextPoint over itself and its four edge neighbours. A pixel is
    /// taken when it is within 30 of centerPoint on both axes, is in the candidate pool, is not yet
    /// in this center's map and has splat flag 0. Each pixel is taken at most once per center, so
    /// there are at most 61 × 61 = 3721 nested calls.
    /// </summary>
    void AllocatePoints(Center center ,IntVector2 centerPoint ,IntVector2 nextPoint , Dictionary<int, IntVector2> needAllocatePoints,
        Dictionary<int, IntVector2> allocatedPoints , Dictionary<int , Center> points2CenterDic, int w,int h )
    {
        int index = 0;
        byte color;
        int i = 0, j = 0, len = 1;
        float ghf = 30;
        for ( i = -len; i <= len; i++)
        {
            for ( j = -len; j <= len;j++)
            {
                // Skipping cells where both offsets are nonzero leaves the four edge neighbours
                // plus nextPoint itself, so the first call can take the city point.
                if (i != 0 && j != 0)
                    continue;

                IntVector2 p = new IntVector2(nextPoint.x + i , nextPoint.y + j);
                //  distance check.

                if (Mathf.Abs(centerPoint.x - p.x) > ghf)
                    continue;
                if (Mathf.Abs(centerPoint.y - p.y) > ghf)
                    continue;

                // This is the same row-major key that GenCity builds after its y flip.
                index = p.y * w + p.x;
                if (allocatedPoints.ContainsKey(index))
                    continue;
                if (!needAllocatePoints.ContainsKey(index))
                    continue;

                color = SplatsMap.GetFlag(p.x, p.y);
                if (color < 1)
                {
                    // check 
                    if (points2CenterDic.ContainsKey(index))
                    {
                        distance1 = IntVector2.Distance2(p, points2CenterDic[index].intPoint);
                        distance2 = IntVector2.Distance2(p, centerPoint);
                        // Only a strictly nearer center wins the pixel. On a tie, or when this
                        // center is farther, the pixel stays with its owner and the fill does not
                        // spread through it.
                        if (distance1 > distance2)
                        {
                            // Removing the pixel from the old owner's pointsDic keeps each pixel
                            // in only one center's map.
                            points2CenterDic[index].pointsDic.Remove(index);
                            points2CenterDic[index] = center;
                        }
                        else
                            continue;
                    }

                    if (!points2CenterDic.ContainsKey(index))
                        points2CenterDic.Add(index, center);
                    allocatedPoints.Add(index, p);
                    AllocatePoints(center,centerPoint, p ,needAllocatePoints, allocatedPoints,points2CenterDic ,w,h);
                }
            }
        }
    }

   
}
