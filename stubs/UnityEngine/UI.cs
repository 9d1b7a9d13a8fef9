// Stand-in for Unity's uGUI (UnityEngine.UI): a Graphic's rebuild runs OnPopulateMesh into a
// VertexHelper and hands the mesh, material, texture and colour to its CanvasRenderer, where they
// can be read; Image, RawImage and Text draw as Unity does (Text through a deterministic
// monospace TextGenerator); Selectable state transitions and Button clicks. Dirty graphics are
// rebuilt after LateUpdate, as the canvas does before rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector4 tangent;
        public Color32 color;
        public Vector2 uv0;
        public Vector2 uv1;
        public Vector2 uv2;
        public Vector2 uv3;
        public static UIVertex simpleVert = new UIVertex { color = new Color32(255, 255, 255, 255), normal = Vector3.back, tangent = new Vector4(1f, 0f, 0f, -1f) };
    }

    public sealed class Mesh : Object
    {
        private Vector3[] m_Vertices = new Vector3[0];
        private Vector2[] m_UV = new Vector2[0];
        private Vector2[] m_UV2 = new Vector2[0];
        private Color32[] m_Colors = new Color32[0];
        private int[] m_Triangles = new int[0];
        public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = (Vector3[])value.Clone(); } }
        public Vector2[] uv { get { return (Vector2[])m_UV.Clone(); } set { m_UV = (Vector2[])value.Clone(); } }
        public Vector2[] uv2 { get { return (Vector2[])m_UV2.Clone(); } set { m_UV2 = (Vector2[])value.Clone(); } }
        public Color32[] colors32 { get { return (Color32[])m_Colors.Clone(); } set { m_Colors = (Color32[])value.Clone(); } }
        public Color[] colors { get { return Array.ConvertAll(m_Colors, c => (Color)c); } set { m_Colors = Array.ConvertAll(value, c => (Color32)c); } }
        public int[] triangles { get { return (int[])m_Triangles.Clone(); } set { m_Triangles = (int[])value.Clone(); } }
        public int vertexCount { get { return m_Vertices.Length; } }
        public Bounds bounds { get; set; }
        public void Clear() { m_Vertices = new Vector3[0]; m_UV = new Vector2[0]; m_UV2 = new Vector2[0]; m_Colors = new Color32[0]; m_Triangles = new int[0]; }
        public void SetVertices(List<Vector3> inVertices) { m_Vertices = inVertices.ToArray(); }
        public void SetColors(List<Color32> inColors) { m_Colors = inColors.ToArray(); }
        /// <summary>
        /// Only channels 0 and 1 are kept and any other channel is ignored here, while Unity's Mesh
        /// stores further UV channels.
        /// </summary>
        public void SetUVs(int channel, List<Vector2> uvs) { if (channel == 0) m_UV = uvs.ToArray(); else if (channel == 1) m_UV2 = uvs.ToArray(); }
        /// <summary>
        /// The submesh argument is ignored and the list replaces every triangle, unlike Unity,
        /// where each submesh keeps its own index list.
        /// </summary>
        public void SetTriangles(List<int> triangles, int submesh) { m_Triangles = triangles.ToArray(); }
        public void SetTriangles(int[] triangles, int submesh) { m_Triangles = (int[])triangles.Clone(); }
        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0) { bounds = new Bounds(); return; }
            Bounds b = new Bounds(m_Vertices[0], Vector3.zero);
            foreach (Vector3 v in m_Vertices) b.Encapsulate(v);
            bounds = b;
        }
        /// <summary>
        /// Empty: this stub keeps no normals at all, unlike Unity, which recomputes them from the
        /// triangles.
        /// </summary>
        public void RecalculateNormals() { }
        public void MarkDynamic() { }
    }

    public sealed class MeshFilter : Component
    {
        private Mesh m_Mesh;
        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
        /// <summary>
        /// Returns the shared mesh itself, unlike Unity, which on first access replaces an assigned
        /// shared mesh with a copy owned by this filter.
        /// </summary>
        public Mesh mesh { get { if (m_Mesh == null) m_Mesh = new Mesh(); return m_Mesh; } set { m_Mesh = value; } }
    }

    public class MeshRenderer : Renderer { }

    /// <summary>Plain: keeps its triggers and parameters.</summary>
    public class Animator : Behaviour
    {
        private readonly HashSet<string> m_Triggers = new HashSet<string>();
        private readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
        /// <summary>
        /// True from the start here, unlike Unity, where it is false while no controller or
        /// playable graph is bound; Selectable's Animation transition reads it.
        /// </summary>
        public bool hasBoundPlayables { get; set; } = true;
        public float speed { get; set; } = 1f;
        public void SetTrigger(string name) { m_Triggers.Add(name); }
        public void ResetTrigger(string name) { m_Triggers.Remove(name); }
        /// <summary>Not Unity's API: whether a trigger is set.</summary>
        public bool IsTriggerSet(string name) { return m_Triggers.Contains(name); }
        public void SetBool(string name, bool value) { m_Params[name] = value; }
        public bool GetBool(string name) { object v; return m_Params.TryGetValue(name, out v) && (bool)v; }
        public void SetFloat(string name, float value) { m_Params[name] = value; }
        public void SetInteger(string name, int value) { m_Params[name] = value; }
        /// <summary>
        /// Play only records the name under "$state"; no state machine runs, so triggers stay set
        /// until reset and parameters never drive any state, unlike Unity, where transitions
        /// consume triggers.
        /// </summary>
        public void Play(string stateName) { m_Params["$state"] = stateName; }
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public bool pixelPerfect { get; set; }
        public float planeDistance { get; set; } = 100f;
        public float scaleFactor { get; set; } = 1f;
        public string sortingLayerName { get; set; } = "Default";
        public bool isRootCanvas { get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null; } }
        public Canvas rootCanvas { get { Canvas c = this; foreach (Canvas p in GetComponentsInParent<Canvas>()) c = p; return c; } }
        public static void ForceUpdateCanvases() { UI.CanvasUpdateRegistry.PerformUpdate(); }
    }

    public sealed class CanvasRenderer : Component
    {
        private Color m_Color = Color.white;
        private Material m_Material;
        private Texture m_Texture;
        private Mesh m_Mesh;
        public bool cull { get; set; }
        /// <summary>
        /// Always false here, unlike Unity, which reports whether the renderer moved.
        /// </summary>
        public bool hasMoved { get { return false; } }
        public int materialCount { get; set; } = 1;
        public void SetColor(Color color) { m_Color = color; }
        public Color GetColor() { return m_Color; }
        public void SetAlpha(float alpha) { m_Color.a = alpha; }
        public float GetAlpha() { return m_Color.a; }
        public void SetMaterial(Material material, Texture texture) { m_Material = material; m_Texture = texture; }
        /// <summary>
        /// Only one material slot exists: the index is ignored here, and GetMaterial(int) gives the
        /// same material for any index, unlike Unity's per-slot materials.
        /// </summary>
        public void SetMaterial(Material material, int index) { m_Material = material; }
        public Material GetMaterial() { return m_Material; }
        public Material GetMaterial(int index) { return m_Material; }
        public void SetTexture(Texture texture) { m_Texture = texture; }
        public void SetMesh(Mesh mesh) { m_Mesh = mesh; }
        public void Clear() { m_Mesh = null; }
        /// <summary>Not Unity's API: the mesh last handed over, to read what a graphic drew.</summary>
        public Mesh mesh { get { return m_Mesh; } }
        /// <summary>Not Unity's API: the texture last handed over.</summary>
        public Texture texture { get { return m_Texture; } }
    }

    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public float scaleFactor;
        public FontStyle fontStyle;
        public TextAnchor textAnchor;
        public bool alignByGeometry;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize;
        public int resizeTextMaxSize;
        public bool updateBounds;
        public VerticalWrapMode verticalOverflow;
        public HorizontalWrapMode horizontalOverflow;
        public Vector2 generationExtents;
        public Vector2 pivot;
        public bool generateOutOfBounds;
    }

    /// <summary>
    /// A deterministic monospace layout: each character is half the font size wide and a line is
    /// the font size times the line spacing high; every character, tags and line breaks included,
    /// gives a quad of 4 vertices (top-left, top-right, bottom-right, bottom-left), and a final
    /// quad closes the text, as Unity's generator of that time does.
    /// </summary>
    public sealed class TextGenerator
    {
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();
        public IList<UIVertex> verts { get { return m_Verts; } }
        public int vertexCount { get { return m_Verts.Count; } }
        public int characterCount { get; private set; }
        public int characterCountVisible { get { return Mathf.Max(0, characterCount - 1); } }
        public int lineCount { get; private set; }
        public Rect rectExtents { get; private set; }
        private static float CharWidth(TextGenerationSettings s) { return Mathf.Max(1, s.fontSize) * 0.5f; }
        private static float LineHeight(TextGenerationSettings s) { return Mathf.Max(1, s.fontSize) * (s.lineSpacing == 0f ? 1f : s.lineSpacing); }
        /// <summary>
        /// Font, style, rich text, best fit, wrapping and overflow settings are all ignored and the
        /// result is always true, unlike Unity's generator, which lays text out with the font's
        /// glyphs and reports failure with false.
        /// </summary>
        public bool Populate(string str, TextGenerationSettings settings)
        {
            m_Verts.Clear();
            str = str ?? string.Empty;
            float cw = CharWidth(settings), lh = LineHeight(settings);
            string[] lines = str.Split('\n');
            float width = 0f;
            foreach (string l in lines) width = Mathf.Max(width, l.Length * cw);
            float height = lines.Length * lh;
            Vector2 ext = settings.generationExtents;
            Vector2 anchor = UI.Text.GetTextAnchorPivot(settings.textAnchor);
            float left = -settings.pivot.x * ext.x + (ext.x - width) * anchor.x;
            float top = -settings.pivot.y * ext.y + ext.y - (ext.y - height) * (1f - anchor.y);
            float x = left, y = top;
            foreach (char ch in str)
            {
                float w = ch == '\n' ? 0f : cw;
                AddQuad(x, y, w, lh, settings.color);
                if (ch == '\n') { x = left; y -= lh; }
                else x += cw;
            }
            AddQuad(x, y, 0f, lh, settings.color);
            characterCount = str.Length + 1;
            lineCount = lines.Length;
            rectExtents = new Rect(left, top - height, width, height);
            return true;
        }
        private void AddQuad(float x, float y, float w, float h, Color color)
        {
            UIVertex v = UIVertex.simpleVert;
            v.color = color;
            v.position = new Vector3(x, y, 0f); v.uv0 = new Vector2(0f, 1f); m_Verts.Add(v);
            v.position = new Vector3(x + w, y, 0f); v.uv0 = new Vector2(1f, 1f); m_Verts.Add(v);
            v.position = new Vector3(x + w, y - h, 0f); v.uv0 = new Vector2(1f, 0f); m_Verts.Add(v);
            v.position = new Vector3(x, y - h, 0f); v.uv0 = new Vector2(0f, 0f); m_Verts.Add(v);
        }
        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            float width = 0f;
            foreach (string l in (str ?? string.Empty).Split('\n')) width = Mathf.Max(width, l.Length * CharWidth(settings));
            return width;
        }
        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            return (str ?? string.Empty).Split('\n').Length * LineHeight(settings);
        }
        public void Invalidate() { m_Verts.Clear(); }
    }

    public struct Ray
    {
        private Vector3 m_Origin, m_Direction;
        public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }
        public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
        public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }
        public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
    }

    public struct Plane
    {
        private Vector3 m_Normal;
        private float m_Distance;
        public Plane(Vector3 inNormal, Vector3 inPoint) { m_Normal = inNormal.normalized; m_Distance = -Vector3.Dot(m_Normal, inPoint); }
        public Vector3 normal { get { return m_Normal; } }
        public float distance { get { return m_Distance; } }
        public bool Raycast(Ray ray, out float enter)
        {
            float vdot = Vector3.Dot(ray.direction, m_Normal);
            float ndot = -Vector3.Dot(ray.origin, m_Normal) - m_Distance;
            if (Mathf.Approximately(vdot, 0f)) { enter = 0f; return false; }
            enter = ndot / vdot;
            return enter > 0f;
        }
        public float GetDistanceToPoint(Vector3 point) { return Vector3.Dot(m_Normal, point) + m_Distance; }
    }

    /// <summary>Projection over the whole screen, perspective or orthographic, as Unity computes it.</summary>
    public partial class Camera
    {
        /// <summary>
        /// aspect, pixelWidth and pixelHeight come from the whole screen and aspect cannot be set,
        /// unlike Unity, where they follow the camera's viewport rect and aspect can be overridden.
        /// </summary>
        public float aspect { get { return Screen.height > 0 ? (float)Screen.width / Screen.height : 1f; } }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        private Vector2 Half(float depth)
        {
            float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * depth;
            return new Vector2(h * aspect, h);
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 half = Half(v.z);
            if (half.x == 0f || half.y == 0f) return new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, v.z);
            return new Vector3((v.x / half.x * 0.5f + 0.5f) * Screen.width, (v.y / half.y * 0.5f + 0.5f) * Screen.height, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector2 half = Half(position.z);
            Vector3 local = new Vector3((position.x / Screen.width * 2f - 1f) * half.x, (position.y / Screen.height * 2f - 1f) * half.y, position.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 s = WorldToScreenPoint(position);
            return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        }
        public Ray ScreenPointToRay(Vector3 position)
        {
            if (orthographic)
            {
                Vector3 o = ScreenToWorldPoint(new Vector3(position.x, position.y, 0f));
                return new Ray(o, transform.forward);
            }
            // The ray starts at the camera's position, unlike Unity, whose perspective ray starts
            // on the near clip plane.
            return new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1f)) - transform.position);
        }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector2.zero;
            if (cam == null)
            {
                Plane flat = new Plane(rect.rotation * Vector3.back, rect.position);
                Ray front = new Ray(new Vector3(screenPoint.x, screenPoint.y, -1000f), Vector3.forward);
                float d;
                // When the screen ray runs parallel to the rectangle, this stub still returns true
                // with the screen point at the rect's depth, unlike Unity, which returns false.
                if (!flat.Raycast(front, out d)) { worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z); return true; }
                worldPoint = front.GetPoint(d);
                return true;
            }
            Ray ray = cam.ScreenPointToRay(screenPoint);
            Plane plane = new Plane(rect.rotation * Vector3.back, rect.position);
            float enter;
            if (!plane.Raycast(ray, out enter)) return false;
            worldPoint = ray.GetPoint(enter);
            return true;
        }
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 world;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world)) return false;
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);
        }
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 local;
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local) && rect.rect.Contains(local);
        }
    }

    public static class UISystemProfilerApi
    {
        public static void AddMarker(string name, Object obj) { }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    /// <summary>Pointer input as the host sets it through InputHost; buttons go down and up between frames.</summary>
    public static class Input
    {
        internal static Vector3 s_Mouse;
        internal static readonly bool[] s_Held = new bool[3], s_Down = new bool[3], s_Up = new bool[3];
        internal static Touch[] s_Touches = new Touch[0];
        internal static float s_Scroll;
        public static Vector3 mousePosition { get { return s_Mouse; } }
        public static Vector2 mouseScrollDelta { get { return new Vector2(0f, s_Scroll); } }
        public static bool GetMouseButton(int button) { return s_Held[button]; }
        public static bool GetMouseButtonDown(int button) { return s_Down[button]; }
        public static bool GetMouseButtonUp(int button) { return s_Up[button]; }
        public static int touchCount { get { return s_Touches.Length; } }
        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
        public static Touch GetTouch(int index) { return s_Touches[index]; }
        /// <summary>
        /// Always true here, whatever the device, unlike Unity, which reports the device's support.
        /// </summary>
        public static bool touchSupported { get { return true; } }
        public static bool multiTouchEnabled { get; set; } = true;
        /// <summary>
        /// Only "Mouse ScrollWheel" is known; any other name gives 0 here, unlike Unity, which
        /// throws an ArgumentException for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? s_Scroll : 0f; }
        /// <summary>
        /// No keyboard is modelled: both key queries always return false.
        /// </summary>
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
    }
    public enum KeyCode { None = 0, Escape = 27, Space = 32, Mouse0 = 323 }

    /// <summary>Not Unity's API: the host's and the tests' hand on Input.</summary>
    public static class InputHost
    {
        public static void SetMousePosition(Vector3 position) { Input.s_Mouse = position; }
        /// <summary>Presses or releases a button; GetMouseButtonDown/Up answer until the next frame ends.</summary>
        public static void SetMouseButton(int button, bool held)
        {
            if (held && !Input.s_Held[button]) Input.s_Down[button] = true;
            if (!held && Input.s_Held[button]) Input.s_Up[button] = true;
            Input.s_Held[button] = held;
        }
        public static void SetTouches(params Touch[] touches) { Input.s_Touches = touches ?? new Touch[0]; }
        public static void SetScroll(float delta) { Input.s_Scroll = delta; }
        internal static void EndFrame()
        {
            for (int i = 0; i < 3; i++) { Input.s_Down[i] = false; Input.s_Up[i] = false; }
            Input.s_Scroll = 0f;
        }
    }
}

namespace UnityEngine.Sprites
{
    public static class DataUtility
    {
        public static Vector4 GetOuterUV(Sprite sprite)
        {
            if (sprite == null || sprite.texture == null) return new Vector4(0f, 0f, 1f, 1f);
            Rect r = sprite.textureRect;
            float w = Mathf.Max(1, sprite.texture.width), h = Mathf.Max(1, sprite.texture.height);
            return new Vector4(r.xMin / w, r.yMin / h, r.xMax / w, r.yMax / h);
        }
        /// <summary>
        /// The sprite's border is ignored: inner UV equals outer UV, and padding and minimum size
        /// are zero, unlike Unity, which derives them from the border and the packed texture.
        /// </summary>
        public static Vector4 GetInnerUV(Sprite sprite) { return GetOuterUV(sprite); }
        public static Vector4 GetPadding(Sprite sprite) { return Vector4.zero; }
        public static Vector2 GetMinSize(Sprite sprite) { return Vector2.zero; }
    }
}

namespace UnityEngine.UI
{
    public enum CanvasUpdate { Prelayout = 0, Layout = 1, PostLayout = 2, PreRender = 3, LatePreRender = 4, MaxUpdateValue = 5 }

    public interface ICanvasElement
    {
        void Rebuild(CanvasUpdate executing);
        Transform transform { get; }
        void LayoutComplete();
        void GraphicUpdateComplete();
        bool IsDestroyed();
    }
    public interface ICanvasRaycastFilter { bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera); }
    public interface IMaterialModifier { Material GetModifiedMaterial(Material baseMaterial); }
    public interface IMaskable { void RecalculateMasking(); }

    /// <summary>The elements to rebuild before the frame is drawn.</summary>
    public static class CanvasUpdateRegistry
    {
        private static readonly List<ICanvasElement> s_Dirty = new List<ICanvasElement>();
        static CanvasUpdateRegistry() { Engine.LateFrame += PerformUpdate; }
        public static void RegisterCanvasElementForGraphicRebuild(ICanvasElement element) { if (!s_Dirty.Contains(element)) s_Dirty.Add(element); }
        /// <summary>
        /// Layout rebuilds share the graphic list and get only the PreRender stage, unlike Unity,
        /// which runs Prelayout, Layout and PostLayout for layout elements before the graphic pass.
        /// </summary>
        public static void RegisterCanvasElementForLayoutRebuild(ICanvasElement element) { RegisterCanvasElementForGraphicRebuild(element); }
        public static void UnRegisterCanvasElementForRebuild(ICanvasElement element) { s_Dirty.Remove(element); }
        internal static void PerformUpdate()
        {
            ICanvasElement[] dirty = s_Dirty.ToArray();
            s_Dirty.Clear();
            foreach (ICanvasElement e in dirty)
            {
                if (e.IsDestroyed()) continue;
                // Only PreRender is passed and LayoutComplete is never called, unlike Unity's
                // canvas update, which runs every stage.
                try { e.Rebuild(CanvasUpdate.PreRender); e.GraphicUpdateComplete(); }
                catch (Exception ex) { Debug.LogException(ex); }
            }
        }
    }

    public class VertexHelper : IDisposable
    {
        private readonly List<Vector3> m_Positions = new List<Vector3>();
        private readonly List<Color32> m_Colors = new List<Color32>();
        private readonly List<Vector2> m_Uv0 = new List<Vector2>();
        private readonly List<Vector2> m_Uv1 = new List<Vector2>();
        private readonly List<Vector3> m_Normals = new List<Vector3>();
        private readonly List<Vector4> m_Tangents = new List<Vector4>();
        private readonly List<int> m_Indices = new List<int>();
        public VertexHelper() { }
        public VertexHelper(Mesh m)
        {
            m_Positions.AddRange(m.vertices); m_Colors.AddRange(m.colors32); m_Uv0.AddRange(m.uv); m_Uv1.AddRange(m.uv2); m_Indices.AddRange(m.triangles);
            while (m_Colors.Count < m_Positions.Count) m_Colors.Add(new Color32(255, 255, 255, 255));
            while (m_Uv0.Count < m_Positions.Count) m_Uv0.Add(Vector2.zero);
            while (m_Uv1.Count < m_Positions.Count) m_Uv1.Add(Vector2.zero);
            // Normals and tangents get fixed defaults instead of the mesh's own, as this stub's
            // Mesh keeps none; Unity's VertexHelper reads them from the mesh.
            while (m_Normals.Count < m_Positions.Count) { m_Normals.Add(Vector3.back); m_Tangents.Add(new Vector4(1f, 0f, 0f, -1f)); }
        }
        public int currentVertCount { get { return m_Positions.Count; } }
        public int currentIndexCount { get { return m_Indices.Count; } }
        public void Clear() { m_Positions.Clear(); m_Colors.Clear(); m_Uv0.Clear(); m_Uv1.Clear(); m_Normals.Clear(); m_Tangents.Clear(); m_Indices.Clear(); }
        public void PopulateUIVertex(ref UIVertex vertex, int i)
        {
            vertex.position = m_Positions[i]; vertex.color = m_Colors[i]; vertex.uv0 = m_Uv0[i]; vertex.uv1 = m_Uv1[i]; vertex.normal = m_Normals[i]; vertex.tangent = m_Tangents[i];
        }
        public void SetUIVertex(UIVertex vertex, int i)
        {
            m_Positions[i] = vertex.position; m_Colors[i] = vertex.color; m_Uv0[i] = vertex.uv0; m_Uv1[i] = vertex.uv1; m_Normals[i] = vertex.normal; m_Tangents[i] = vertex.tangent;
        }
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0, Vector2 uv1, Vector3 normal, Vector4 tangent)
        {
            m_Positions.Add(position); m_Colors.Add(color); m_Uv0.Add(uv0); m_Uv1.Add(uv1); m_Normals.Add(normal); m_Tangents.Add(tangent);
        }
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0) { AddVert(position, color, uv0, Vector2.zero, Vector3.back, new Vector4(1f, 0f, 0f, -1f)); }
        public void AddVert(UIVertex v) { AddVert(v.position, v.color, v.uv0, v.uv1, v.normal, v.tangent); }
        public void AddTriangle(int idx0, int idx1, int idx2) { m_Indices.Add(idx0); m_Indices.Add(idx1); m_Indices.Add(idx2); }
        public void AddUIVertexQuad(UIVertex[] verts)
        {
            int start = currentVertCount;
            for (int i = 0; i < 4; i++) AddVert(verts[i]);
            AddTriangle(start, start + 1, start + 2);
            AddTriangle(start + 2, start + 3, start);
        }
        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            for (int i = 0; i < verts.Count; i++) { AddVert(verts[i]); m_Indices.Add(currentVertCount - 1); }
        }
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in m_Indices) { UIVertex v = new UIVertex(); PopulateUIVertex(ref v, i); stream.Add(v); }
        }
        /// <summary>
        /// Normals and tangents are not written to the mesh, unlike Unity's FillMesh, which sets
        /// them too.
        /// </summary>
        public void FillMesh(Mesh mesh)
        {
            mesh.Clear();
            mesh.SetVertices(m_Positions);
            mesh.SetColors(m_Colors);
            mesh.SetUVs(0, m_Uv0);
            mesh.SetUVs(1, m_Uv1);
            mesh.SetTriangles(m_Indices, 0);
            mesh.RecalculateBounds();
        }
        public void Dispose() { Clear(); }
    }

    [RequireComponent(typeof(CanvasRenderer))]
    [RequireComponent(typeof(RectTransform))]
    [DisallowMultipleComponent]
    public abstract class Graphic : UIBehaviour, ICanvasElement
    {
        protected static Material s_DefaultUI;
        protected static Texture2D s_WhiteTexture;
        private static readonly List<Graphic> s_Active = new List<Graphic>();
        [SerializeField] protected Material m_Material;
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;
        private bool m_VertsDirty, m_MaterialDirty;
        private Mesh m_CachedMesh;
        private static VertexHelper s_VertexHelper = new VertexHelper();
        private Coroutine m_Tween;

        public static Material defaultGraphicMaterial { get { if (s_DefaultUI == null) s_DefaultUI = new Material(Shader.Find("UI/Default")) { name = "Default UI Material" }; return s_DefaultUI; } }
        public virtual Color color { get { return m_Color; } set { if (m_Color == value) return; m_Color = value; SetVerticesDirty(); } }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
        public CanvasRenderer canvasRenderer { get { CanvasRenderer r = GetComponent<CanvasRenderer>(); return r != null ? r : gameObject.AddComponent<CanvasRenderer>(); } }
        /// <summary>
        /// Gives the sibling index here, unlike Unity, where the canvas assigns depth in drawing
        /// order across the whole canvas.
        /// </summary>
        public int depth { get { return rectTransform != null ? rectTransform.GetSiblingIndex() : 0; } }
        public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }
        public virtual Material material { get { return m_Material != null ? m_Material : defaultMaterial; } set { if (m_Material == value) return; m_Material = value; SetMaterialDirty(); } }
        public virtual Material materialForRendering
        {
            get
            {
                Material m = material;
                foreach (Component c in GetComponents<Component>())
                {
                    IMaterialModifier mod = c as IMaterialModifier;
                    if (mod != null && (!(c is Behaviour) || ((Behaviour)c).enabled)) m = mod.GetModifiedMaterial(m);
                }
                return m;
            }
        }
        public virtual Texture mainTexture
        {
            get
            {
                if (s_WhiteTexture == null) s_WhiteTexture = Texture2D.whiteTexture;
                return material != null && material.mainTexture != null ? material.mainTexture : s_WhiteTexture;
            }
        }

        public virtual void SetAllDirty() { SetVerticesDirty(); SetMaterialDirty(); }
        public virtual void SetLayoutDirty() { }
        public virtual void SetVerticesDirty() { m_VertsDirty = true; CanvasUpdateRegistry.RegisterCanvasElementForGraphicRebuild(this); }
        public virtual void SetMaterialDirty() { m_MaterialDirty = true; CanvasUpdateRegistry.RegisterCanvasElementForGraphicRebuild(this); }

        public virtual void Rebuild(CanvasUpdate update)
        {
            if (update != CanvasUpdate.PreRender) return;
            if (m_VertsDirty) { UpdateGeometry(); m_VertsDirty = false; }
            if (m_MaterialDirty) { UpdateMaterial(); m_MaterialDirty = false; }
        }
        public virtual void LayoutComplete() { }
        public virtual void GraphicUpdateComplete() { }
        protected virtual void UpdateMaterial()
        {
            if (!IsActive()) return;
            canvasRenderer.SetMaterial(materialForRendering, mainTexture);
        }
        protected virtual void UpdateGeometry()
        {
            if (rectTransform == null || rectTransform.rect.width < 0f || rectTransform.rect.height < 0f) s_VertexHelper.Clear();
            else OnPopulateMesh(s_VertexHelper);
            if (m_CachedMesh == null) m_CachedMesh = new Mesh { name = "Shared UI Mesh" };
            // No IMeshModifier component gets to change the geometry, unlike Unity, which runs
            // them between OnPopulateMesh and filling the mesh; the renderer also gets its own
            // copy, which is what CanvasRenderer.mesh then reads back.
            s_VertexHelper.FillMesh(m_CachedMesh);
            Mesh copy = new Mesh();
            s_VertexHelper.FillMesh(copy);
            canvasRenderer.SetMesh(copy);
        }
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = GetPixelAdjustedRect();
            Color32 c = color;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }
        protected override void OnEnable() { s_Active.Add(this); SetAllDirty(); }
        protected override void OnDisable() { s_Active.Remove(this); CanvasUpdateRegistry.UnRegisterCanvasElementForRebuild(this); if (GetComponent<CanvasRenderer>() != null) canvasRenderer.Clear(); }
        protected override void OnDestroy() { s_Active.Remove(this); CanvasUpdateRegistry.UnRegisterCanvasElementForRebuild(this); }
        protected override void OnRectTransformDimensionsChange() { SetVerticesDirty(); }
        protected override void OnDidApplyAnimationProperties() { SetAllDirty(); }
        /// <summary>
        /// Points and rects are not snapped to pixels, even with pixelPerfect, unlike Unity.
        /// </summary>
        public Vector2 PixelAdjustPoint(Vector2 point) { return point; }
        public Rect GetPixelAdjustedRect() { return rectTransform != null ? rectTransform.rect : new Rect(); }
        /// <summary>
        /// Only filters on this object are asked, unlike Unity, which also asks
        /// ICanvasRaycastFilter components, such as a CanvasGroup, on the parents up to the canvas.
        /// </summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled) return false;
            foreach (Component c in GetComponents<Component>())
            {
                ICanvasRaycastFilter f = c as ICanvasRaycastFilter;
                if (f != null && !f.IsRaycastLocationValid(sp, eventCamera)) return false;
            }
            return true;
        }
        /// <summary>
        /// Every active graphic under every canvas is tested together, unlike Unity, where each
        /// canvas's GraphicRaycaster tests only its own graphics.
        /// </summary>
        internal static void RaycastAll(Vector2 position, Camera cam, List<RaycastResult> results)
        {
            List<Graphic> hits = new List<Graphic>();
            foreach (Graphic g in s_Active.ToArray())
            {
                if (g == null || !g.raycastTarget || !g.isActiveAndEnabled || g.rectTransform == null) continue;
                if (!RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, position, cam)) continue;
                if (g.Raycast(position, cam)) hits.Add(g);
            }
            // Drawing order is the hierarchy's order: what comes later is drawn on top.
            List<GameObject> order = new List<GameObject>(Engine.AllSceneObjects());
            hits.Sort((a, b) => order.IndexOf(b.gameObject).CompareTo(order.IndexOf(a.gameObject)));
            foreach (Graphic g in hits) results.Add(new RaycastResult { gameObject = g.gameObject, screenPosition = position, depth = order.IndexOf(g.gameObject) });
        }
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true); }
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            if (!useRGB && !useAlpha) return;
            Color from = canvasRenderer.GetColor();
            Color to = new Color(useRGB ? targetColor.r : from.r, useRGB ? targetColor.g : from.g, useRGB ? targetColor.b : from.b, useAlpha ? targetColor.a : from.a);
            if (m_Tween != null) StopCoroutine(m_Tween);
            if (duration <= 0f || !isActiveAndEnabled) { canvasRenderer.SetColor(to); return; }
            m_Tween = StartCoroutine(Fade(from, to, duration, ignoreTimeScale));
        }
        private IEnumerator Fade(Color from, Color to, float duration, bool ignoreTimeScale)
        {
            float elapsed = 0f;
            while (elapsed < duration)
            {
                elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                canvasRenderer.SetColor(Color.Lerp(from, to, elapsed / duration));
                yield return null;
            }
        }
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { CrossFadeColor(new Color(1f, 1f, 1f, alpha), duration, ignoreTimeScale, true, false); }
        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic, IMaterialModifier, IMaskable
    {
        public bool maskable { get; set; } = true;
        public bool isMaskingGraphic { get; set; }
        /// <summary>
        /// Masking and clipping do nothing here: the base material comes back unchanged, unlike
        /// Unity, which swaps in a stencil material under a Mask and clips under a RectMask2D.
        /// </summary>
        public virtual Material GetModifiedMaterial(Material baseMaterial) { return baseMaterial; }
        public virtual void RecalculateMasking() { }
        public virtual void RecalculateClipping() { }
        public virtual void SetClipRect(Rect clipRect, bool validRect) { }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        [SerializeField] private Sprite m_Sprite;
        [NonSerialized] private Sprite m_OverrideSprite;
        [SerializeField] private Type m_Type = Type.Simple;
        [SerializeField] private bool m_PreserveAspect;
        [SerializeField] private float m_FillAmount = 1f;
        public Sprite sprite { get { return m_Sprite; } set { if (m_Sprite == value) return; m_Sprite = value; SetAllDirty(); } }
        public Sprite overrideSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; } set { if (m_OverrideSprite == value) return; m_OverrideSprite = value; SetAllDirty(); } }
        /// <summary>
        /// type, preserveAspect and fillAmount are stored and mark the mesh dirty, but
        /// OnPopulateMesh always draws one full quad, unlike Unity, which slices, tiles, fills and
        /// keeps the aspect as set.
        /// </summary>
        public Type type { get { return m_Type; } set { m_Type = value; SetVerticesDirty(); } }
        public bool preserveAspect { get { return m_PreserveAspect; } set { m_PreserveAspect = value; SetVerticesDirty(); } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); SetVerticesDirty(); } }
        public bool hasBorder { get { return overrideSprite != null && overrideSprite.border.sqrMagnitude() > 0f; } }
        /// <summary>
        /// Fixed at 1 here, unlike Unity, which derives it from the sprite's pixels per unit and
        /// the canvas's reference pixels per unit.
        /// </summary>
        public float pixelsPerUnit { get { return 1f; } }
        public override Texture mainTexture
        {
            get
            {
                if (overrideSprite == null) return material != null && material.mainTexture != null ? material.mainTexture : (s_WhiteTexture ?? (s_WhiteTexture = Texture2D.whiteTexture));
                return overrideSprite.texture;
            }
        }
        public override void SetNativeSize()
        {
            if (overrideSprite == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = overrideSprite.rect.size;
            SetAllDirty();
        }
        /// <summary>Simple: one quad, bottom-left, top-left, top-right, bottom-right, with the sprite's outer UV.</summary>
        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            Rect r = GetPixelAdjustedRect();
            Vector4 uv = overrideSprite != null ? Sprites.DataUtility.GetOuterUV(overrideSprite) : new Vector4(0f, 0f, 1f, 1f);
            Color32 c = color;
            toFill.Clear();
            toFill.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(uv.x, uv.y));
            toFill.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(uv.x, uv.w));
            toFill.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(uv.z, uv.w));
            toFill.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(uv.z, uv.y));
            toFill.AddTriangle(0, 1, 2);
            toFill.AddTriangle(2, 3, 0);
        }
    }

    internal static class Vector4Extensions
    {
        internal static float sqrMagnitude(this Vector4 v) { return v.x * v.x + v.y * v.y + v.z * v.z + v.w * v.w; }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;
        [SerializeField] private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);
        public Texture texture { get { return m_Texture; } set { if (m_Texture == value) return; m_Texture = value; SetVerticesDirty(); SetMaterialDirty(); } }
        public Rect uvRect { get { return m_UVRect; } set { m_UVRect = value; SetVerticesDirty(); } }
        public override Texture mainTexture
        {
            get
            {
                if (m_Texture != null) return m_Texture;
                return material != null && material.mainTexture != null ? material.mainTexture : (s_WhiteTexture ?? (s_WhiteTexture = Texture2D.whiteTexture));
            }
        }
        public override void SetNativeSize()
        {
            if (mainTexture == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(mainTexture.width * uvRect.width, mainTexture.height * uvRect.height);
        }
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = GetPixelAdjustedRect();
            Color32 c = color;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(m_UVRect.xMin, m_UVRect.yMin));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(m_UVRect.xMin, m_UVRect.yMax));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(m_UVRect.xMax, m_UVRect.yMax));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(m_UVRect.xMax, m_UVRect.yMin));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }
    }

    [Serializable]
    public class FontData : ISerializationCallbackReceiver
    {
        [SerializeField] private Font m_Font;
        [SerializeField] private int m_FontSize = 14;
        [SerializeField] private FontStyle m_FontStyle;
        [SerializeField] private bool m_BestFit;
        [SerializeField] private int m_MinSize = 10;
        [SerializeField] private int m_MaxSize = 40;
        [SerializeField] private TextAnchor m_Alignment;
        [SerializeField] private bool m_AlignByGeometry;
        [SerializeField] private bool m_RichText = true;
        [SerializeField] private HorizontalWrapMode m_HorizontalOverflow;
        [SerializeField] private VerticalWrapMode m_VerticalOverflow;
        [SerializeField] private float m_LineSpacing = 1f;
        public static FontData defaultFontData { get { return new FontData(); } }
        public Font font { get { return m_Font; } set { m_Font = value; } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
        public FontStyle fontStyle { get { return m_FontStyle; } set { m_FontStyle = value; } }
        public bool bestFit { get { return m_BestFit; } set { m_BestFit = value; } }
        public int minSize { get { return m_MinSize; } set { m_MinSize = value; } }
        public int maxSize { get { return m_MaxSize; } set { m_MaxSize = value; } }
        public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; } }
        public bool alignByGeometry { get { return m_AlignByGeometry; } set { m_AlignByGeometry = value; } }
        public bool richText { get { return m_RichText; } set { m_RichText = value; } }
        public HorizontalWrapMode horizontalOverflow { get { return m_HorizontalOverflow; } set { m_HorizontalOverflow = value; } }
        public VerticalWrapMode verticalOverflow { get { return m_VerticalOverflow; } set { m_VerticalOverflow = value; } }
        public float lineSpacing { get { return m_LineSpacing; } set { m_LineSpacing = value; } }
        void ISerializationCallbackReceiver.OnBeforeSerialize() { }
        void ISerializationCallbackReceiver.OnAfterDeserialize() { }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] private FontData m_FontData = FontData.defaultFontData;
        [SerializeField] protected string m_Text = string.Empty;
        private TextGenerator m_TextCache, m_TextCacheForLayout;
        protected bool m_DisableFontTextureRebuiltCallback;
        private readonly UIVertex[] m_TempVerts = new UIVertex[4];

        public TextGenerator cachedTextGenerator { get { return m_TextCache ?? (m_TextCache = new TextGenerator()); } }
        public TextGenerator cachedTextGeneratorForLayout { get { return m_TextCacheForLayout ?? (m_TextCacheForLayout = new TextGenerator()); } }
        public override Texture mainTexture { get { return font != null && font.material != null && font.material.mainTexture != null ? font.material.mainTexture : base.mainTexture; } }
        public Font font { get { return m_FontData.font; } set { m_FontData.font = value; SetAllDirty(); } }
        public virtual string text { get { return m_Text; } set { if (string.IsNullOrEmpty(value)) { if (string.IsNullOrEmpty(m_Text)) return; m_Text = string.Empty; SetVerticesDirty(); } else if (m_Text != value) { m_Text = value; SetVerticesDirty(); SetLayoutDirty(); } } }
        public bool supportRichText { get { return m_FontData.richText; } set { m_FontData.richText = value; SetVerticesDirty(); } }
        public bool resizeTextForBestFit { get { return m_FontData.bestFit; } set { m_FontData.bestFit = value; SetVerticesDirty(); } }
        public int resizeTextMinSize { get { return m_FontData.minSize; } set { m_FontData.minSize = value; SetVerticesDirty(); } }
        public int resizeTextMaxSize { get { return m_FontData.maxSize; } set { m_FontData.maxSize = value; SetVerticesDirty(); } }
        public TextAnchor alignment { get { return m_FontData.alignment; } set { m_FontData.alignment = value; SetVerticesDirty(); } }
        public bool alignByGeometry { get { return m_FontData.alignByGeometry; } set { m_FontData.alignByGeometry = value; SetVerticesDirty(); } }
        public int fontSize { get { return m_FontData.fontSize; } set { m_FontData.fontSize = value; SetVerticesDirty(); } }
        public HorizontalWrapMode horizontalOverflow { get { return m_FontData.horizontalOverflow; } set { m_FontData.horizontalOverflow = value; SetVerticesDirty(); } }
        public VerticalWrapMode verticalOverflow { get { return m_FontData.verticalOverflow; } set { m_FontData.verticalOverflow = value; SetVerticesDirty(); } }
        public float lineSpacing { get { return m_FontData.lineSpacing; } set { m_FontData.lineSpacing = value; SetVerticesDirty(); } }
        public FontStyle fontStyle { get { return m_FontData.fontStyle; } set { m_FontData.fontStyle = value; SetVerticesDirty(); } }
        /// <summary>
        /// Fixed at 1, unlike Unity, which follows the canvas's scale factor.
        /// </summary>
        public float pixelsPerUnit { get { return 1f; } }
        public virtual float preferredWidth { get { return cachedTextGeneratorForLayout.GetPreferredWidth(m_Text, GetGenerationSettings(Vector2.zero)); } }
        public virtual float preferredHeight { get { return cachedTextGeneratorForLayout.GetPreferredHeight(m_Text, GetGenerationSettings(new Vector2(GetPixelAdjustedRect().size.x, 0f))); } }
        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            return new TextGenerationSettings
            {
                generationExtents = extents, font = font, color = color, fontSize = fontSize, lineSpacing = lineSpacing, richText = supportRichText,
                scaleFactor = 1f, fontStyle = fontStyle, textAnchor = alignment, alignByGeometry = alignByGeometry, resizeTextForBestFit = resizeTextForBestFit,
                resizeTextMinSize = resizeTextMinSize, resizeTextMaxSize = resizeTextMaxSize, updateBounds = false,
                verticalOverflow = verticalOverflow, horizontalOverflow = horizontalOverflow, pivot = rectTransform != null ? rectTransform.pivot : new Vector2(0.5f, 0.5f),
                generateOutOfBounds = false,
            };
        }
        public static Vector2 GetTextAnchorPivot(TextAnchor anchor)
        {
            switch (anchor)
            {
                case TextAnchor.LowerLeft: return new Vector2(0f, 0f);
                case TextAnchor.LowerCenter: return new Vector2(0.5f, 0f);
                case TextAnchor.LowerRight: return new Vector2(1f, 0f);
                case TextAnchor.MiddleLeft: return new Vector2(0f, 0.5f);
                case TextAnchor.MiddleCenter: return new Vector2(0.5f, 0.5f);
                case TextAnchor.MiddleRight: return new Vector2(1f, 0.5f);
                case TextAnchor.UpperLeft: return new Vector2(0f, 1f);
                case TextAnchor.UpperCenter: return new Vector2(0.5f, 1f);
                case TextAnchor.UpperRight: return new Vector2(1f, 1f);
                default: return Vector2.zero;
            }
        }
        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            // Text is drawn even without a font, unlike Unity, which draws nothing when font is
            // null; the vertices are also neither rounded to pixels nor divided by pixelsPerUnit
            // as Unity does.
            toFill.Clear();
            Vector2 extents = rectTransform.rect.size;
            cachedTextGenerator.Populate(text, GetGenerationSettings(extents));
            IList<UIVertex> verts = cachedTextGenerator.verts;
            int count = verts.Count - 4;
            for (int i = 0; i < count; ++i)
            {
                int q = i & 3;
                m_TempVerts[q] = verts[i];
                if (q == 3) toFill.AddUIVertexQuad(m_TempVerts);
            }
        }
        public void FontTextureChanged() { SetAllDirty(); }
    }

    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
        public Color pressedColor { get; set; }
        public Color disabledColor { get; set; }
        public float colorMultiplier { get; set; }
        public float fadeDuration { get; set; }
        public static ColorBlock defaultColorBlock
        {
            get
            {
                return new ColorBlock
                {
                    normalColor = new Color32(255, 255, 255, 255), highlightedColor = new Color32(245, 245, 245, 255),
                    pressedColor = new Color32(200, 200, 200, 255), disabledColor = new Color32(200, 200, 200, 128),
                    colorMultiplier = 1f, fadeDuration = 0.1f,
                };
            }
        }
    }

    [Serializable]
    public struct SpriteState
    {
        public Sprite highlightedSprite { get; set; }
        public Sprite pressedSprite { get; set; }
        public Sprite disabledSprite { get; set; }
    }

    [Serializable]
    public class AnimationTriggers
    {
        public string normalTrigger { get; set; } = "Normal";
        public string highlightedTrigger { get; set; } = "Highlighted";
        public string pressedTrigger { get; set; } = "Pressed";
        public string disabledTrigger { get; set; } = "Disabled";
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        protected enum SelectionState { Normal, Highlighted, Pressed, Disabled }

        [SerializeField] private Transition m_Transition = Transition.ColorTint;
        [SerializeField] private ColorBlock m_Colors = ColorBlock.defaultColorBlock;
        [SerializeField] private SpriteState m_SpriteState;
        [SerializeField] private AnimationTriggers m_AnimationTriggers = new AnimationTriggers();
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private Graphic m_TargetGraphic;
        /// <summary>
        /// Stays true: no CanvasGroup is consulted, unlike Unity, where a parent CanvasGroup with
        /// interactable off makes the Selectable non-interactable.
        /// </summary>
        private bool m_GroupsAllowInteraction = true;
        private SelectionState m_CurrentSelectionState;

        protected Selectable() { }
        public Transition transition { get { return m_Transition; } set { m_Transition = value; } }
        public ColorBlock colors { get { return m_Colors; } set { m_Colors = value; } }
        public SpriteState spriteState { get { return m_SpriteState; } set { m_SpriteState = value; } }
        public AnimationTriggers animationTriggers { get { return m_AnimationTriggers; } set { m_AnimationTriggers = value; } }
        public Graphic targetGraphic { get { return m_TargetGraphic; } set { m_TargetGraphic = value; } }
        public bool interactable { get { return m_Interactable; } set { if (m_Interactable == value) return; m_Interactable = value; OnSetProperty(); } }
        public Image image { get { return m_TargetGraphic as Image; } set { m_TargetGraphic = value; } }
        public Animator animator { get { return GetComponent<Animator>(); } }
        protected bool isPointerInside { get; set; }
        protected bool isPointerDown { get; set; }
        protected bool hasSelection { get; set; }
        protected SelectionState currentSelectionState { get { return m_CurrentSelectionState; } }

        protected override void Awake() { if (m_TargetGraphic == null) m_TargetGraphic = GetComponent<Graphic>(); }
        protected override void OnEnable() { isPointerDown = false; DoStateTransition(currentSelectionState, true); }
        protected override void OnDisable() { InstantClearState(); }
        protected override void OnDidApplyAnimationProperties() { OnSetProperty(); }
        private void OnSetProperty() { DoStateTransition(ComputeState(), false); }
        protected virtual void InstantClearState()
        {
            isPointerInside = false; isPointerDown = false; hasSelection = false;
            m_CurrentSelectionState = SelectionState.Normal;
            // Only the ColorTint transition is reset; Unity also clears a swapped sprite and fires
            // the normal trigger for the other transitions.
            if (m_Transition == Transition.ColorTint && m_TargetGraphic != null) m_TargetGraphic.CrossFadeColor(Color.white, 0f, true, true);
        }
        public virtual bool IsInteractable() { return m_GroupsAllowInteraction && m_Interactable; }
        private SelectionState ComputeState()
        {
            if (!IsInteractable()) return SelectionState.Disabled;
            if (isPointerDown) return SelectionState.Pressed;
            if (isPointerInside || hasSelection) return SelectionState.Highlighted;
            return SelectionState.Normal;
        }
        protected void UpdateSelectionState(BaseEventData eventData) { m_CurrentSelectionState = ComputeState(); }
        private void EvaluateAndTransitionToSelectionState(BaseEventData eventData)
        {
            if (!IsActive()) return;
            UpdateSelectionState(eventData);
            DoStateTransition(currentSelectionState, false);
        }
        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
            m_CurrentSelectionState = state;
            Color tint;
            Sprite swap;
            string trigger;
            switch (state)
            {
                case SelectionState.Highlighted: tint = m_Colors.highlightedColor; swap = m_SpriteState.highlightedSprite; trigger = m_AnimationTriggers.highlightedTrigger; break;
                case SelectionState.Pressed: tint = m_Colors.pressedColor; swap = m_SpriteState.pressedSprite; trigger = m_AnimationTriggers.pressedTrigger; break;
                case SelectionState.Disabled: tint = m_Colors.disabledColor; swap = m_SpriteState.disabledSprite; trigger = m_AnimationTriggers.disabledTrigger; break;
                default: tint = m_Colors.normalColor; swap = null; trigger = m_AnimationTriggers.normalTrigger; break;
            }
            if (!gameObject.activeInHierarchy) return;
            switch (m_Transition)
            {
                case Transition.ColorTint:
                    if (m_TargetGraphic != null) m_TargetGraphic.CrossFadeColor(tint * m_Colors.colorMultiplier, instant ? 0f : m_Colors.fadeDuration, true, true);
                    break;
                case Transition.SpriteSwap:
                    if (image != null) image.overrideSprite = swap;
                    break;
                case Transition.Animation:
                    Animator a = animator;
                    if (a != null && a.isActiveAndEnabled && a.hasBoundPlayables && !string.IsNullOrEmpty(trigger))
                    {
                        a.ResetTrigger(m_AnimationTriggers.normalTrigger); a.ResetTrigger(m_AnimationTriggers.pressedTrigger);
                        a.ResetTrigger(m_AnimationTriggers.highlightedTrigger); a.ResetTrigger(m_AnimationTriggers.disabledTrigger);
                        a.SetTrigger(trigger);
                    }
                    break;
            }
        }
        public virtual void Select()
        {
            if (EventSystem.current == null || EventSystem.current.alreadySelecting) return;
            EventSystem.current.SetSelectedGameObject(gameObject);
        }
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (IsInteractable() && EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            isPointerDown = true;
            EvaluateAndTransitionToSelectionState(eventData);
        }
        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            isPointerDown = false;
            EvaluateAndTransitionToSelectionState(eventData);
        }
        public virtual void OnPointerEnter(PointerEventData eventData) { isPointerInside = true; EvaluateAndTransitionToSelectionState(eventData); }
        public virtual void OnPointerExit(PointerEventData eventData) { isPointerInside = false; EvaluateAndTransitionToSelectionState(eventData); }
        public virtual void OnSelect(BaseEventData eventData) { hasSelection = true; EvaluateAndTransitionToSelectionState(eventData); }
        public virtual void OnDeselect(BaseEventData eventData) { hasSelection = false; EvaluateAndTransitionToSelectionState(eventData); }
    }

    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }
        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        protected Button() { }
        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
        private void Press()
        {
            if (!IsActive() || !IsInteractable()) return;
            UISystemProfilerApi.AddMarker("Button.onClick", this);
            m_OnClick.Invoke();
        }
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            Press();
        }
        /// <summary>
        /// Submit only clicks here; Unity also shows the Pressed state and fades back to the
        /// current state afterwards.
        /// </summary>
        public virtual void OnSubmit(BaseEventData eventData) { Press(); }
    }
}

namespace UnityEngine.UI
{
    /// <summary>Plain: keeps its scaling settings.</summary>
    public class CanvasScaler : EventSystems.UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public enum ScreenMatchMode { MatchWidthOrHeight, Expand, Shrink }
        public ScaleMode uiScaleMode { get; set; }
        public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
        public ScreenMatchMode screenMatchMode { get; set; }
        public float matchWidthOrHeight { get; set; }
        public float scaleFactor { get; set; } = 1f;
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Dragging moves the content; released, it glides on with its velocity, slowing by the
    /// deceleration rate; Clamped and Elastic keep the content over the viewport. After each
    /// LateUpdate, onValueChanged reports the normalized position whenever the content moved.
    /// </summary>
    public class ScrollRect : EventSystems.UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private RectTransform m_Viewport;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] private bool m_Inertia = true;
        [SerializeField] private float m_DecelerationRate = 0.135f;
        [SerializeField] private float m_ScrollSensitivity = 1f;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        private Vector2 m_PointerStartLocal, m_ContentStartPosition, m_PrevPosition, m_Velocity;
        private bool m_Dragging;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public MovementType movementType { get { return m_MovementType; } set { m_MovementType = value; } }
        public bool inertia { get { return m_Inertia; } set { m_Inertia = value; } }
        public float decelerationRate { get { return m_DecelerationRate; } set { m_DecelerationRate = value; } }
        public float scrollSensitivity { get { return m_ScrollSensitivity; } set { m_ScrollSensitivity = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
        protected RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; } }

        /// <summary>The content's rect in the viewport's space.</summary>
        private Rect ContentInView()
        {
            Vector3[] corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            Vector2 min = viewRect.InverseTransformPoint(corners[0]), max = viewRect.InverseTransformPoint(corners[2]);
            return Rect.MinMaxRect(Mathf.Min(min.x, max.x), Mathf.Min(min.y, max.y), Mathf.Max(min.x, max.x), Mathf.Max(min.y, max.y));
        }
        private float Normalized(int axis)
        {
            Rect c = ContentInView(), v = viewRect.rect;
            float hidden = c.size[axis] - v.size[axis];
            return Mathf.Approximately(hidden, 0f) ? 0f : (v.min[axis] - c.min[axis]) / hidden;
        }
        private void SetNormalized(float value, int axis)
        {
            Rect c = ContentInView(), v = viewRect.rect;
            float hidden = c.size[axis] - v.size[axis];
            float target = v.min[axis] - value * hidden;
            Vector2 p = m_Content.anchoredPosition;
            p[axis] += target - c.min[axis];
            SetContentAnchoredPosition(p);
        }
        public Vector2 normalizedPosition { get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); } set { horizontalNormalizedPosition = value.x; verticalNormalizedPosition = value.y; } }
        public float horizontalNormalizedPosition { get { return m_Content != null ? Normalized(0) : 0f; } set { if (m_Content != null) SetNormalized(value, 0); } }
        public float verticalNormalizedPosition { get { return m_Content != null ? Normalized(1) : 0f; } set { if (m_Content != null) SetNormalized(value, 1); } }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (!m_Horizontal) position.x = m_Content.anchoredPosition.x;
            if (!m_Vertical) position.y = m_Content.anchoredPosition.y;
            m_Content.anchoredPosition = position;
        }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { m_Velocity = Vector2.zero; }
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null) return;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out m_PointerStartLocal);
            m_ContentStartPosition = m_Content.anchoredPosition;
            m_Dragging = true;
        }
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            Vector2 local;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out local)) return;
            SetContentAnchoredPosition(m_ContentStartPosition + (local - m_PointerStartLocal));
        }
        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            m_Dragging = false;
        }
        /// <summary>
        /// Scrolling works here even while inactive, and a rect that moves on one axis does not
        /// take the other wheel axis as its own, unlike Unity.
        /// </summary>
        public virtual void OnScroll(PointerEventData data)
        {
            if (m_Content == null) return;
            Vector2 delta = data.scrollDelta * m_ScrollSensitivity;
            delta.y *= -1f;
            SetContentAnchoredPosition(m_Content.anchoredPosition + delta);
        }
        public virtual void StopMovement() { m_Velocity = Vector2.zero; }
        protected virtual void LateUpdate()
        {
            if (m_Content == null) return;
            float dt = Time.unscaledDeltaTime;
            Vector2 position = m_Content.anchoredPosition;
            if (!m_Dragging && m_Velocity != Vector2.zero)
            {
                if (m_Inertia)
                {
                    m_Velocity *= Mathf.Pow(m_DecelerationRate, dt);
                    if (Mathf.Abs(m_Velocity.x) < 1f) m_Velocity.x = 0f;
                    if (Mathf.Abs(m_Velocity.y) < 1f) m_Velocity.y = 0f;
                    SetContentAnchoredPosition(position + m_Velocity * dt);
                }
                else m_Velocity = Vector2.zero;
            }
            // Elastic acts like Clamped here: the content snaps back within one frame and its
            // velocity is cleared, unlike Unity, which lets Elastic content overshoot while
            // dragging and springs it back over the elasticity time.
            if (m_MovementType != MovementType.Unrestricted) Clamp();
            if (m_Dragging && m_Inertia && dt > 0f) m_Velocity = Vector2.Lerp(m_Velocity, (m_Content.anchoredPosition - m_PrevPosition) / dt, dt * 10f);
            if (m_Content.anchoredPosition != m_PrevPosition)
            {
                m_OnValueChanged.Invoke(normalizedPosition);
                m_PrevPosition = m_Content.anchoredPosition;
            }
        }
        private void Clamp()
        {
            Rect c = ContentInView(), v = viewRect.rect;
            Vector2 offset = Vector2.zero;
            for (int axis = 0; axis < 2; axis++)
            {
                if (c.size[axis] <= v.size[axis]) offset[axis] = v.max[axis] - c.max[axis];
                else if (c.min[axis] > v.min[axis]) offset[axis] = v.min[axis] - c.min[axis];
                else if (c.max[axis] < v.max[axis]) offset[axis] = v.max[axis] - c.max[axis];
            }
            if (offset != Vector2.zero)
            {
                SetContentAnchoredPosition(m_Content.anchoredPosition + offset);
                m_Velocity = Vector2.zero;
            }
        }
    }
}
