/*
 * An Image that shows a sprite looked up by atlas name and sprite name through AtlasManager.
 * SetTexture requests the atlas asynchronously, and OnLoadedAtlasComplete applies the sprite as
 * overrideSprite, discarding results for an atlas that is no longer current. ChangeSprite swaps
 * sprites within an atlas that is already loaded. Awake calls Reconstruct, which rebuilds the base
 * sprite from the serialized names when that atlas is already loaded. CurAtlasName and
 * CurSpriteName are the shared state; they record what was last requested, not what is currently
 * shown.
 */
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Serialization;
using Civilization.Launch.Helpers;
using Civilization.Core.Var;

namespace UnityEngine.UI.Extends
{
	[AddComponentMenu("UI/Extends/CPhotoImage", 51)]
	public class CPhotoImage : Image, IReconstruct,IDiscrete
    {
        [SerializeField]
        Texture m_Texture;

        [SerializeField]
        string m_TextureName;
        [SerializeField]
        protected string m_SpriteName;

        /// <summary>
        /// Set as soon as a request is made, before any load finishes, so repeating the same
        /// request while it is still loading starts no second load.
        /// </summary>
        protected string CurSpriteName;
        protected string CurAtlasName;

        public override Material defaultMaterial
        {
            get
            {
                return UIGraphicExtension.s_defaultMaterial;
            }
        }
        /// <summary>
        /// Reports the current atlas name, not the serialized m_TextureName.
        /// </summary>
        public string TextureName
        {
            get
            {
                return CurAtlasName;
            }
        }

        public string SpriteName
        {
            get
            {
                return CurSpriteName;
            }
        }
        protected override void Awake()
        {
            base.Awake();
            this.Reconstruct();
        }
        protected override void OnDestroy()
        {
            destroied = true;
            base.OnDestroy();
        }
        public void SetTexture(string textureName,string spriteName)
        {
            // If either name is empty, both are still recorded, and sprite and overrideSprite are
            // cleared without loading anything.
            if (string.IsNullOrEmpty(textureName)|| string.IsNullOrEmpty(spriteName))
            {
                CurAtlasName = textureName;
                CurSpriteName = spriteName;
                    SetNull();
                return;
            }
            // A load starts only when the atlas/sprite pair differs from the current one.
            if (CurAtlasName!= textureName|| spriteName!= CurSpriteName)
            {
                VarStore varStore=VarStore.CreateVarStore();
                CurAtlasName = textureName;
                CurSpriteName = spriteName;
                // The order matters because OnLoadedAtlasComplete reads the sprite name first and
                // the atlas name second.
                varStore.AddString(spriteName);
                varStore.AddString(textureName);
                AtlasManager.Instance.GetTextureAtlasAsync(textureName, OnLoadedAtlasComplete, varStore);
            }
        }
        /// <summary>
        /// Set in OnDestroy, so an atlas load that finishes afterwards is ignored.
        /// </summary>
        protected bool destroied;
        void OnLoadedAtlasComplete(TextureAtlas textureAtlas, VarStore varStore)
        {
            if (destroied)
            {
                return;
            }
            if(this.gameObject == null || this.transform == null)
            {
                return;
            }
            if (varStore!=null)
            {
                string spriteName = varStore.GetString();
                string textureName= varStore.GetString();
                // Only the latest requested atlas is applied; if SetTexture was called with
                // another atlas in the meantime, this older result is dropped. The sprite used is
                // CurSpriteName, which may be newer than the name stored in varStore.
                if (CurAtlasName == textureName)
                {
                    if (textureAtlas != null)
                    {
                        var result = ChangeSprite(textureAtlas, CurSpriteName);
                    }
                    else
                    {
                        LogHelper.LogError("CPhotoImage::OnLoadedAtlasComplete textureAtlas is null. textureName = ", textureName);
                        // When no atlas comes back, the image falls back to the atlas named
                        // "default" with the current sprite name.
                        this.SetTexture("default");
                    }
                }
            }
        }

        public void SetTexture(string textureName)
        {
            SetTexture(textureName, CurSpriteName);
        }

        /// <summary>
        /// 用此接口，使用bundlename/assetname定位指定的sprite资源
        /// </summary>
        /// <param name="textureAtlas">已加载的图集</param>
        /// <param name="spriteName">改变后的spriteName</param>
        private bool ChangeSprite(TextureAtlas textureAtlas, string spriteName)
        {
            // A missing sprite leaves overrideSprite and CurSpriteName untouched and returns
            // false.
            Sprite sprite = textureAtlas.GetSprite(spriteName);
            if (sprite != null)
            {
                this.overrideSprite = sprite;
                CurSpriteName = spriteName;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 用此接口，使用bundlename/assetname定位指定的atlas，然后在atlas中查找出指定的sprite资源
        /// </summary>
        /// <param name="spriteName">改变后的spriteName</param>
        public virtual void ChangeSprite(string spriteName)
        {
            // Uses only an atlas that AtlasManager already holds; if CurAtlasName is not loaded,
            // only the name is updated and the shown sprite stays. A sprite missing from a loaded
            // atlas sets overrideSprite to null.
            if(this.CurSpriteName == spriteName)
            {
                return;
            }
            if (string.IsNullOrEmpty(spriteName))
            {
                this.SetNull();
            }
            else
            {
                TextureAtlas textureAtlas = AtlasManager.Instance.GetTextureAtlas(CurAtlasName);
                if(textureAtlas != null)
                {
                    Sprite sprite = textureAtlas.GetSprite(spriteName);
                    this.overrideSprite = sprite;
                }
            }
            CurSpriteName = spriteName;
        }

        private void SetNull()
        {
            this.sprite = null;
            this.overrideSprite = null;
        }

        /// <summary>
        /// Clears sprite, the cached texture and overrideSprite, and returns true if any of them
        /// was set.
        /// </summary>
        public bool Discrete()
        {
            bool result = false;
            if (this.sprite != null)
            {
                this.sprite = null;
                result = true;
            }

            if (m_Texture != null)
            {
                m_Texture = null;
                result = true;
            }

            if (this.overrideSprite != null)
            {
                this.overrideSprite = null;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 重新构建实体
        /// </summary>
        public bool Reconstruct()
        {
            bool result = false;
            // Rebuilds when no sprite is held or the serialized names differ from the current ones,
            // and only from an atlas that is already loaded.
            if (this.sprite == null || CurSpriteName != this.m_SpriteName || CurAtlasName!=m_TextureName)
            {
                if (!string.IsNullOrEmpty(m_TextureName)&& !string.IsNullOrEmpty(this.m_SpriteName))
                {
                    TextureAtlas atlas = AtlasManager.Instance.GetTextureAtlas(this.m_TextureName);
                    if (atlas != null)
                    {
                        Sprite sprite = atlas.GetSprite(this.m_SpriteName);
                        if (sprite != null)
                        {
                            CurSpriteName = this.m_SpriteName;
                            CurAtlasName=this.m_TextureName;
                            this.sprite = sprite;
                            // m_Texture caches the sprite's texture; Discrete clears it along with
                            // the sprites.
                            this.m_Texture = this.sprite.texture;
                        }
                    }
                    // result is true whenever both serialized names are set, even if the atlas or
                    // sprite was not found and nothing changed.
                    result = true;
                }
                else
                {
                    // With either serialized name empty, the base sprite is cleared.
                    this.sprite = null;
                }
            }
            return result;
        }


        private bool isGray;
        /// <summary>
        /// 设置置灰
        /// </summary>
        /// <param name="isGray"></param>
        public void SetGray(bool isGray)
        {
            this.isGray = isGray;
            // isGray is recorded either way, but the material is swapped only when its grey state
            // differs from the request.
            if (this.material.IsGray() != isGray)
            {

                if (isGray)
                {
                    // One grey material is created lazily per default material and shared by every
                    // CPhotoImage using it.
                    Material grayMat;
                    // A cached grey material that has been destroyed compares equal to null in
                    // Unity and is rebuilt here.
                    if (!globalGrayMats.TryGetValue(this.defaultMaterial, out grayMat) || grayMat == null)
                    {
                        grayMat = new Material(this.defaultMaterial);
                        grayMat.SetGray(true);
                        globalGrayMats[this.defaultMaterial] = grayMat;
                    }
                    this.material = grayMat;
                }
                else
                {
                    this.material = this.defaultMaterial;
                }
            }
        }
        /// <summary>
        /// Static, so the grey materials outlive any single image; each is keyed by the default
        /// material it was copied from.
        /// </summary>
        static Dictionary<Material, Material> globalGrayMats = new Dictionary<Material, Material>();
    }

}
