/*
 * A RawImage that renders with the shared UIGraphicExtension default material and builds no
 * geometry while it has no texture, so an emptied image leaves no blank quad.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Sprites;

namespace UnityEngine.UI
{
	[AddComponentMenu("UI/Raw CImage", 12)]
	public class CRawImage : RawImage,UnityEngine.UI.Extends.IDiscrete
	{
      
        public override Material defaultMaterial
        {
            get
            {              
                return UIGraphicExtension.s_defaultMaterial;
            }
        }

        /// <summary>
        /// Drops the texture reference and returns true only if there was one to drop.
        /// </summary>
        public bool Discrete()
        {
            bool result = false;
            if(this.texture != null)
            {
                this.texture = null;
                result = true;
            }
            return result;
        }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            if (texture == null)
            {
                toFill.Clear();
            }
            else
            {
                base.OnPopulateMesh(toFill);
            }
        }
    }
}
