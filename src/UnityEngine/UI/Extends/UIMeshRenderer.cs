/*
 * Draws the mesh of a sibling MeshFilter through the UI canvas instead of the MeshRenderer,
 * stretching it to this graphic's rect. Initialize caches the filter and renderer, switches the
 * MeshRenderer off and copies its shared material into this graphic, and Update repeats that
 * whenever the renderer's material changes. OnPopulateMesh then copies vertices, uvs, optional
 * vertex colors and triangles into the VertexHelper, scaling vertex x and y by the rect's far
 * corner.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI.Extends
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(CanvasRenderer))][RequireComponent(typeof(MeshFilter)), RequireComponent(typeof(MeshRenderer))]
    [AddComponentMenu("UI/Effects/Extensions/UI Effect")]
    public class UIMeshRenderer : UIRenderer
    {
        private Transform _transform;
        private MeshFilter mFilter;
        private MeshRenderer mRenderer;
        private Texture m_Texture;
        public ColorRender mColorRender = ColorRender.image;
        
        private Rect m_Rect;

        public override Material material
        {
            get
            {
                // With no material set, the renderer's shared material is adopted through the
                // setter, which marks vertices and material dirty; the re-read then returns the
                // stored value.
                if (m_Material == null)
                {
                    if (mRenderer != null && mRenderer.sharedMaterial != null)
                    {
                        this.material = mRenderer.sharedMaterial;
                        return material;
                    }
                    else
                    {
                        return defaultMaterial;
                    }
                }
                return m_Material;
            }
            set
            {
                if (m_Material == value)
                    return;

                m_Material = value;

                SetVerticesDirty();
                SetMaterialDirty();
            }
        }

        public override Texture mainTexture
        {
            get
            {
                // m_Texture is only ever set to null in this class, so the texture comes from the
                // material or falls back to white.
                if (m_Texture == null)
                {
                    if (material != null && material.mainTexture != null)
                    {
                        return material.mainTexture;
                    }
                    return s_WhiteTexture;
                }
                return m_Texture;
            }
        }
        
        protected bool Initialize()
        {
            if (_transform == null)
            {
                _transform = transform;
            }
            if (mFilter == null)
            {
                mFilter = GetComponent<MeshFilter>();
                if (mFilter == null) { return false; }
            }
            if (mRenderer == null)
            {               
                mRenderer = GetComponent<MeshRenderer>();
                // The MeshRenderer is switched off, so the mesh appears only through the canvas.
                if (mRenderer != null)
                    mRenderer.enabled = false;
                if (mRenderer == null) { return false; }
            }
            
            m_Texture = null;
            material = mRenderer.sharedMaterial;
            SetAllDirty();

            return true;
        }

        protected override void Awake()
        {
            base.Awake();
            raycastTarget = false;
            if (!Initialize())
            {
                // A missing MeshFilter or MeshRenderer disables this component.
                enabled = false;
            }
        }
        
        
        private void Update()
        {
            // Comparing the cached material with the renderer's each frame lets a material swapped
            // on the MeshRenderer carry over to the canvas.
            if (mRenderer != null && m_Material != mRenderer.sharedMaterial)
            {
                Initialize();
            }
        }
        Vector3 vTemp = Vector3.zero;
        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            toFill.Clear();

            if (mFilter == null || mFilter.sharedMesh == null || !bShow)
            {
                return;
            }

            Vector4 v = GetDrawingDimensions();
            Vector3[] verts = mFilter.sharedMesh.vertices;
            Vector2[] uvs = mFilter.sharedMesh.uv;
            Color32[] colors = mFilter.sharedMesh.colors32;
            int[] trias = mFilter.sharedMesh.triangles;
           
            int cnt = verts.Length;
            for (int i = 0; i < cnt; )
            {
                // Vertices are scaled by the rect's xMax and yMax, not its size: a rect of x -50,
                // y -25, width 100, height 50 gives v = (-50, -25, 50, 25), so a vertex at (0.5,
                // 0.5) lands at (25, 12.5).
                vTemp = verts[i];
                vTemp.x *= v.z;
                vTemp.y *= v.w;
                if(mColorRender == ColorRender.image)
                    toFill.AddVert(vTemp, color, uvs[i++]);
                else
                    toFill.AddVert(vTemp, colors[i], uvs[i++]);
            }

            cnt = trias.Length;
            for (int j = 0; j < cnt; )
                toFill.AddTriangle(trias[j++], trias[j++], trias[j++]);
         }

        private Vector4 GetDrawingDimensions()
        {
            m_Rect = GetPixelAdjustedRect();
            Vector4 border = new Vector4(m_Rect.x, m_Rect.y, m_Rect.x + m_Rect.width, m_Rect.y + m_Rect.height);

            return border;
        }
    }
}
