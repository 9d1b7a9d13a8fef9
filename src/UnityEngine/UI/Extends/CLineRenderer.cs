/*
 * Line renderer that can take its material and sprite from an atlas, and draws with the shared
 * default material until one has been set.
 */
namespace UnityEngine.UI.Extends
{
    [AddComponentMenu("UI/Extends/CLineRenderer", 52)]
    public class CLineRenderer : UnityEngine.UI.Extensions.UILineRenderer
    {
        protected Material mMaterial;
        public override Material defaultMaterial { get { return mMaterial != null ? mMaterial : UIGraphicExtension.s_defaultMaterial; } }
        public void SetSprite(ImageAtlas atlas, string spriteName)
        {
            // A null atlas is logged and leaves the material and sprite unchanged.
            if (atlas==null)
            {
                Civilization.Launch.Helpers.LogHelper.LogError("CLineRenderer SetSprite atlas is null.");
                return;
            }
            mMaterial = atlas.Material;
            sprite = atlas.GetSprite(spriteName);
        }
    }
}
