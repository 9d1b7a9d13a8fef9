/*
 * Photo image that adds a mask sprite. The mask's texture is bound as _MaskTex on a per-object
 * copy of the modified material. The mask's UV rectangle is written into the second UV channel of
 * a four-vertex quad. Without a mask sprite, the material passes through unchanged and the mask
 * UVs are zero.
 */
using Civilization.Launch.Utils;
using UnityEngine.UI.Extends;
using UnityEngine.Sprites;
namespace UnityEngine.UI.Extends
{
    public class CMaskPhotoImage : CPhotoImage{
        [SerializeField]
        Sprite maskSprite;
        Material maskMatInstance;
        /// <summary>
        /// Shared by all instances and built once, on the first read of defaultMaterial, from the
        /// loaded mask shader.
        /// </summary>
        static UnityEngine.Material maskMatDefault;
        public override Material defaultMaterial
        {
            get
            {
                if (maskMatDefault==null)
                {
                    maskMatDefault=new UnityEngine.Material(Civilization.Launch.Utils.DelegateProxy.Instance.LoadShader("Dalrador/UI/Default_Mask"));
                }
                return maskMatDefault;
            }

        }
        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            base.OnPopulateMesh(toFill);
            // Only a four-vertex mesh gets mask UVs. The outer UV holds (xMin, yMin, xMax, yMax),
            // so vertices 0 to 3 get (xMin, yMin), (xMin, yMax), (xMax, yMax) and (xMax, yMin) in
            // that order.
            if (toFill.currentVertCount == 4)
            {
                UIVertex vert = new UIVertex();
                var rect = maskSprite != null? DataUtility.GetOuterUV(maskSprite):Vector4.zero;
                for (int i = 0; i < toFill.currentVertCount; i++)
                {
                    toFill.PopulateUIVertex(ref vert, i);
                    if (i == 0)
                        vert.uv1 = new Vector2(rect.x, rect.y);
                    else if (i == 1)
                        vert.uv1 = new Vector2(rect.x, rect.w);
                    else if (i == 2)
                        vert.uv1 = new Vector2(rect.z , rect.w);
                    else if (i == 3)
                        vert.uv1 = new Vector2(rect.z , rect.y);
                    toFill.SetUIVertex(vert, i);
                }
            }
        }
        public override UnityEngine.Material GetModifiedMaterial(UnityEngine.Material baseMaterial)
        {
            var modeifiedMat = base.GetModifiedMaterial(baseMaterial);
            if (maskSprite != null)
            {
                // The mask texture goes onto a per-instance copy of the modified material, so
                // shared materials stay untouched.
                if (maskMatInstance == null)
                {
                    maskMatInstance = new Material(modeifiedMat);
                    // Hidden and not saved, so it exists only for this component, which destroys
                    // it in OnDestroy.
                    maskMatInstance.hideFlags = HideFlags.HideAndDontSave;
                }
                else
                {
                    // A reused copy takes the current shader and properties, so later changes to
                    // the base material still reach it.
                    maskMatInstance.shader = modeifiedMat.shader;
                    maskMatInstance.CopyPropertiesFromMaterial(modeifiedMat);
                }
                modeifiedMat = maskMatInstance;
                modeifiedMat.SetTexture("_MaskTex", maskSprite.texture);
            }
            return modeifiedMat;
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (maskMatInstance != null)
            {
                // Destroy is allowed only in play mode; in the editor the copy has to be removed
                // immediately.
                if (Application.isPlaying)
                    Destroy(maskMatInstance);
                else
                    DestroyImmediate(maskMatInstance);
                maskMatInstance = null;
            }
        }
    }
}
