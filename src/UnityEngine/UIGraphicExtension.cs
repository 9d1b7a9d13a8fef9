namespace UnityEngine
{
    /// <summary>
    /// How an atlas keeps its alpha: in its own texture, or split into a second one.
    /// </summary>
    public enum AtlasLayout
    {
        Single,
        SplitTwo,
    }

    /// <summary>
    /// The UI's default materials and the flags that the UI shader reads.
    /// </summary>
    public static class UIGraphicExtension
    {
        public static Material s_defaultMaterial = new Material(Shader.Find("UI/Default"));
        public static Material s_defaultHoleMaterial = new Material(Shader.Find("UI/Hole"));

        private const string GrayProperty = "_Gray";
        private const string LayoutProperty = "_AtlasLayout";

        public static bool IsGray(this Material material)
        {
            return material != null && material.HasProperty(GrayProperty) && material.GetFloat(GrayProperty) > 0.5f;
        }

        public static void SetGray(this Material material, bool value)
        {
            material.SetFloat(GrayProperty, value ? 1f : 0f);
        }

        public static void SetAtlasLayout(this Material material, int layout)
        {
            material.SetFloat(LayoutProperty, layout);
        }
    }
}
