/*
 * Shows sprites looked up by atlas and sprite name through the atlas manager, and takes its normal
 * and gray materials from the same atlas. The names last applied are kept in CurAtlasName and
 * CurSpriteName. Repeated requests for the same pair therefore return early, and Reconstruct
 * reloads only when the serialized names differ from them. Discrete and ResetMaterials clear that
 * record, so the next Reconstruct or Awake loads again. ChangeSprite and ChangeAtlasSprite set the
 * override sprite, while reconstruction sets the base sprite, so clearing the override lets the
 * base sprite show again.
 */
using Civilization.Launch.Helpers;
using Civilization.Launch.Utils;
using UnityEngine;

namespace UnityEngine.UI.Extends
{
    [AddComponentMenu("UI/Extends/CImage", 51)]
    public class CImage : Image, IReconstruct,IDiscrete
    {
        private bool isGray = false;
        protected Material mMaterialGray;
        protected Material mMaterial;
        [SerializeField] protected string m_AtlasName;
        [SerializeField] protected string m_SpriteName;
        protected string CurSpriteName;
        protected string CurAtlasName;


        /// <summary>
        /// Falls back to the shared default material until an atlas has supplied one.
        /// </summary>
        public override Material defaultMaterial { get { return mMaterial != null ? mMaterial : UIGraphicExtension.s_defaultMaterial; } }

        public string AtlasPath
        {
            get { return m_AtlasName; }
            set { m_AtlasName = value; }
        }

        public string SpriteName
        {
            get { return m_SpriteName; }
            set { m_SpriteName = value; }
        }


        public string CurName
        {
            get { return CurSpriteName; }
        }

        #region 生命周期

        protected override void Awake()
        {
            base.Awake();

            // If nothing has been applied yet, loads from the serialized names. Otherwise names
            // were applied before Awake, and only the materials of that atlas are refreshed.
            if (string.IsNullOrEmpty(CurAtlasName) && string.IsNullOrEmpty(CurSpriteName))
            {
                ForceReconstruct();
            }
            else
            {
                ForceFreshAtlas(CurAtlasName);
            }
        }

        /// <summary>
        /// Copies the atlas's normal and gray materials. On a missing atlas it logs and returns
        /// null, keeping the materials it had.
        /// </summary>
        protected ImageAtlas ForceFreshAtlas(string atlasName)
        {
            ImageAtlas atlas = AtlasManager.Instance.GetAtlas(atlasName);
            if (atlas == null)
            {
                LogHelper.LogError("GetAtlas Faild ,this Atlas Name:", atlasName);
                return null;
            }

            mMaterial = atlas.Material;
            mMaterialGray = atlas.GrayMaterial;

            return atlas;
        }
        public void SetGray( bool isGray)
        {
            this.isGray = isGray;
            // Assigns only when the current material's gray state differs from the request, using
            // the materials of the last atlas loaded.
            if (material.IsGray() != isGray)
            {
                if (isGray)
                {
                    material = mMaterialGray;
                }
                else
                {
                    material = mMaterial;
                }
            }
        }
        /// <summary>
        /// After this, defaultMaterial returns the shared fallback, and the next Awake loads from
        /// the serialized names again.
        /// </summary>
        public void ResetMaterials()
        {
            CurSpriteName = string.Empty;
            CurAtlasName = string.Empty;


            mMaterialGray = null;
            mMaterial = null;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        #endregion 生命周期

        #region 方法

        /// <summary>
        /// Always uses the serialized atlas name and leaves the materials as they are. An empty
        /// name clears the override so the base sprite shows. The pair is recorded even if the
        /// lookup finds no sprite.
        /// </summary>
        public virtual void ChangeSprite(string spriteName)
        {
            if (CurSpriteName == spriteName && CurAtlasName == m_AtlasName)
                return;

            if (string.IsNullOrEmpty(spriteName))
            {
                overrideSprite = null;
            }
            else
            {
                overrideSprite = AtlasManager.Instance.GetSprite(m_AtlasName, spriteName);
            }

            CurSpriteName = spriteName;
            CurAtlasName = m_AtlasName;
        }

        /// <summary>
        /// Unlike ChangeSprite, this reloads the materials from the given atlas. If that atlas is
        /// missing, the previous override stays, yet the pair is still recorded, so repeating the
        /// call does nothing.
        /// </summary>
        public virtual void ChangeAtlasSprite(string atlasName, string spriteName)
        {
            if (CurSpriteName == spriteName && CurAtlasName == atlasName)
                return;

            if (string.IsNullOrEmpty(spriteName))
            {
                overrideSprite = null;
            }
            else
            {
                ImageAtlas atlas = ForceFreshAtlas(atlasName);
                if (atlas != null)
                {
                    overrideSprite = atlas.GetSprite(spriteName);
                }
            }

            CurSpriteName = spriteName;
            CurAtlasName = atlasName;
        }

        public virtual bool Reconstruct()
        {
            if (CurSpriteName != m_SpriteName || CurAtlasName != m_AtlasName)
            {
                return ForceReconstruct();
            }
            return false;
        }
        /// <summary>
        /// Returns whether a sprite was actually removed, e.g. false when both were already null.
        /// </summary>
        public bool Discrete()
        {
            bool changed = false;
            if (sprite!=null)
            {
                sprite = null;
                changed = true;
            }

            if (overrideSprite!=null)
            {
                overrideSprite = null;
                changed = true;
            }
            CurSpriteName = string.Empty;
            CurAtlasName = string.Empty;
            return changed;
        }
        /// <summary>
        /// Needs both serialized names; if either is empty, the base sprite is cleared and false is
        /// returned. Returns true whenever the atlas is found, even if the sprite was unchanged,
        /// and records the names only when it assigns the sprite.
        /// </summary>
        private bool ForceReconstruct()
        {
            if (!string.IsNullOrEmpty(m_AtlasName) && !string.IsNullOrEmpty(m_SpriteName))
            {
                ImageAtlas atlas = ForceFreshAtlas(m_AtlasName);
                if (atlas != null)
                {
                    Sprite sprite = atlas.GetSprite(m_SpriteName);
                    if (this.sprite == null || sprite != this.sprite)
                    {
                        CurSpriteName = m_SpriteName;
                        CurAtlasName = m_AtlasName;
                        this.sprite = sprite;
                    }
                    return true;
                }
                return false;
            }
            else
            {
                this.sprite = null;
                return false;
            }


        }

        #endregion 方法

    }
}
