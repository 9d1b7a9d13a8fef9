namespace UnityEngine.UI.Extends
{
    /// <summary>
    /// The kinds of atlas, whose resource folder the resource-head hook names.
    /// </summary>
    public enum AtlasType
    {
        UIAtlas,
        FontAtlas,
        TextureAtlas,
    }
}
