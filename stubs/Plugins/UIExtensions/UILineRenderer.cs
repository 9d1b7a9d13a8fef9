// Stand-in for Unity UI Extensions' UILineRenderer: a polyline through Points, LineThickness
// wide, each segment a quad textured with the sprite.
using System.Collections.Generic;

namespace UnityEngine.UI.Extensions
{
    public class UILineRenderer : MaskableGraphic
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Vector2[] m_Points = new Vector2[0];
        public float LineThickness = 2f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { if (m_Sprite == value) return; m_Sprite = value; SetAllDirty(); }
        }

        public Vector2[] Points
        {
            get { return m_Points; }
            set { m_Points = value ?? new Vector2[0]; SetVerticesDirty(); }
        }

        public override Texture mainTexture
        {
            get { return m_Sprite != null ? m_Sprite.texture : base.mainTexture; }
        }

        /// <summary>
        /// Each segment becomes a separate quad with no joins or caps, and the points are used as
        /// given. The real renderer also offers line joins, caps, line lists and relative sizing.
        /// </summary>
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            Vector4 uv = m_Sprite != null ? Sprites.DataUtility.GetOuterUV(m_Sprite) : new Vector4(0f, 0f, 1f, 1f);
            Color32 c = color;
            for (int i = 1; i < m_Points.Length; i++)
            {
                Vector2 a = m_Points[i - 1], b = m_Points[i];
                Vector2 n = new Vector2(-(b - a).y, (b - a).x).normalized * (LineThickness * 0.5f);
                int start = vh.currentVertCount;
                vh.AddVert(a - n, c, new Vector2(uv.x, uv.y));
                vh.AddVert(a + n, c, new Vector2(uv.x, uv.w));
                vh.AddVert(b + n, c, new Vector2(uv.z, uv.w));
                vh.AddVert(b - n, c, new Vector2(uv.z, uv.y));
                vh.AddTriangle(start, start + 1, start + 2);
                vh.AddTriangle(start + 2, start + 3, start);
            }
        }
    }
}
