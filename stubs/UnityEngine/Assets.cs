// Stand-in for Unity's asset types and Resources: TextAsset, Texture/Texture2D (blank, of the
// asset's size), Sprite, Font, Shader, Material, AnimationCurve. Resources.Load reads
// Assets/Resources: text and bytes files as TextAssets, "<name>.asset.json" as a ScriptableObject,
// "<name>.prefab.json" as a prefab GameObject, "<name>.png" as a blank texture or sprite of the
// image's size, "<name>.ttf" as a font, "<name>.mat" (the shader's name) as a material.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;
        public TextAsset() : this(string.Empty) { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? string.Empty); }
        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }
        public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }
        public override string ToString() { return text; }
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, R8 = 63 }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }

    public class Texture : Object
    {
        internal int m_Width, m_Height;
        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; } = 1;
        public Vector2 texelSize { get { return new Vector2(1f / Mathf.Max(1, width), 1f / Mathf.Max(1, height)); } }
    }

    /// <summary>Its pixels start blank (clear) and keep what is set on them.</summary>
    public class Texture2D : Texture
    {
        private static Texture2D s_White, s_Black;
        private Color[] m_Pixels;
        private Color[] Pixels { get { if (m_Pixels == null) m_Pixels = new Color[Mathf.Max(0, m_Width * m_Height)]; return m_Pixels; } }
        public Color GetPixel(int x, int y)
        {
            if (m_Width == 0 || m_Height == 0) return Color.clear;
            // Out-of-range coordinates are always clamped here; Unity clamps or repeats them
            // according to the texture's wrapMode.
            x = Mathf.Clamp(x, 0, m_Width - 1); y = Mathf.Clamp(y, 0, m_Height - 1);
            return Pixels[y * m_Width + x];
        }
        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
            Pixels[y * m_Width + x] = color;
        }
        public Color[] GetPixels() { return (Color[])Pixels.Clone(); }
        public void SetPixels(Color[] colors)
        {
            if (colors.Length != Pixels.Length) throw new ArgumentException("Texture2D.SetPixels: size of data to be filled was larger than the size of data");
            m_Pixels = (Color[])colors.Clone();
        }
        public Color32[] GetPixels32() { return Array.ConvertAll(Pixels, c => (Color32)c); }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public bool Resize(int width, int height) { m_Width = width; m_Height = height; m_Pixels = null; return true; }
        public TextureFormat format { get; private set; }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            m_Width = width; m_Height = height; format = textureFormat;
        }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear) : this(width, height, textureFormat, mipChain) { }
        /// <summary>
        /// These pixels start clear, like those of any new texture here, unlike Unity's
        /// whiteTexture and blackTexture, which hold white and black pixels.
        /// </summary>
        public static Texture2D whiteTexture { get { if (s_White == null) s_White = new Texture2D(4, 4) { name = "white" }; return s_White; } }
        public static Texture2D blackTexture { get { if (s_Black == null) s_Black = new Texture2D(4, 4) { name = "black" }; return s_Black; } }
    }

    public enum SpriteMeshType { FullRect, Tight }
    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get { return rect; } }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }
        public Vector4 border { get; private set; }
        /// <summary>
        /// The box is centred on the origin whatever the pivot, while Unity offsets a sprite's
        /// bounds by its pivot. Example: a 200×100 rect at 100 pixels per unit gives a 2×1×0 box.
        /// </summary>
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f)); } }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f, 0, SpriteMeshType.Tight, Vector4.zero); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight, Vector4.zero); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
        {
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, border = border, name = texture != null ? texture.name : "Sprite" };
        }
    }

    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        public Material material { get; set; }
        public int fontSize { get; set; } = 14;
        public bool dynamic { get { return true; } }
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) { return new Font(fontname) { fontSize = size }; }
    }

    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        private static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
        private static readonly Dictionary<int, object> s_Globals = new Dictionary<int, object>();
        private Shader() { }
        /// <summary>Every shader name is known to the stand-in; the same name gives the same shader.</summary>
        public static Shader Find(string name)
        {
            // Any other name makes a new shader, unlike Unity, where Find gives null for a shader
            // it cannot find.
            if (string.IsNullOrEmpty(name)) return null;
            Shader s;
            if (!s_Shaders.TryGetValue(name, out s) || s == null) s_Shaders[name] = s = new Shader { name = name };
            return s;
        }
        public static int PropertyToID(string name)
        {
            int id;
            if (!s_Ids.TryGetValue(name, out id)) s_Ids[name] = id = s_Ids.Count + 1;
            return id;
        }
        internal static string NameOf(int id)
        {
            foreach (KeyValuePair<string, int> p in s_Ids) if (p.Value == id) return p.Key;
            return "#" + id;
        }
        public bool isSupported { get { return true; } }
        public int renderQueue { get; set; } = 2000;
        public static void SetGlobalFloat(string name, float value) { s_Globals[PropertyToID(name)] = value; }
        public static void SetGlobalFloat(int id, float value) { s_Globals[id] = value; }
        public static void SetGlobalVector(string name, Vector4 value) { s_Globals[PropertyToID(name)] = value; }
        public static void SetGlobalVector(int id, Vector4 value) { s_Globals[id] = value; }
        public static void SetGlobalColor(string name, Color value) { s_Globals[PropertyToID(name)] = value; }
        public static void SetGlobalTexture(string name, Texture value) { s_Globals[PropertyToID(name)] = value; }
        public static void SetGlobalTexture(int id, Texture value) { s_Globals[id] = value; }
        public static void SetGlobalMatrix(string name, Matrix4x4 value) { s_Globals[PropertyToID(name)] = value; }
        public static void SetGlobalMatrix(int id, Matrix4x4 value) { s_Globals[id] = value; }
        public static float GetGlobalFloat(string name) { object v; return s_Globals.TryGetValue(PropertyToID(name), out v) && v is float ? (float)v : 0f; }
        public static Vector4 GetGlobalVector(string name) { object v; return s_Globals.TryGetValue(PropertyToID(name), out v) && v is Vector4 ? (Vector4)v : Vector4.zero; }
        public static Texture GetGlobalTexture(string name) { object v; return s_Globals.TryGetValue(PropertyToID(name), out v) ? v as Texture : null; }
        public static Matrix4x4 GetGlobalMatrix(string name) { object v; return s_Globals.TryGetValue(PropertyToID(name), out v) && v is Matrix4x4 ? (Matrix4x4)v : Matrix4x4.identity; }
    }

    /// <summary>Keeps the values set on it, by property name.</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
        private readonly HashSet<string> m_Keywords = new HashSet<string>();
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : string.Empty; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            renderQueue = source.renderQueue;
            foreach (KeyValuePair<string, object> p in source.m_Props) m_Props[p.Key] = p.Value;
            foreach (string k in source.m_Keywords) m_Keywords.Add(k);
        }
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public string[] shaderKeywords { get { return new List<string>(m_Keywords).ToArray(); } set { m_Keywords.Clear(); foreach (string k in value) m_Keywords.Add(k); } }
        /// <summary>
        /// True for any property set on this material and for _Color and _MainTex; Unity answers
        /// from the shader's own property list.
        /// </summary>
        public bool HasProperty(string name) { return m_Props.ContainsKey(name) || name == "_Color" || name == "_MainTex"; }
        public bool HasProperty(int id) { return HasProperty(Shader.NameOf(id)); }
        public float GetFloat(int id) { return GetFloat(Shader.NameOf(id)); }
        public void SetFloat(int id, float value) { SetFloat(Shader.NameOf(id), value); }
        public Color GetColor(int id) { return GetColor(Shader.NameOf(id)); }
        public void SetColor(int id, Color value) { SetColor(Shader.NameOf(id), value); }
        private T Get<T>(string name, T def) { object v; return m_Props.TryGetValue(name, out v) && v is T ? (T)v : def; }
        public float GetFloat(string name) { return Get(name, 0f); }
        public void SetFloat(string name, float value) { m_Props[name] = value; }
        public int GetInt(string name) { return (int)Get(name, 0f); }
        public void SetInt(string name, int value) { m_Props[name] = (float)value; }
        public Color GetColor(string name) { return Get(name, name == "_Color" ? Color.white : Color.clear); }
        public void SetColor(string name, Color value) { m_Props[name] = value; }
        public Vector4 GetVector(string name) { return Get(name, Vector4.zero); }
        public void SetVector(string name, Vector4 value) { m_Props[name] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
        public void SetTexture(string name, Texture value) { m_Props[name] = value; }
        public void SetMatrix(string name, Matrix4x4 value) { m_Props[name] = value; }
        public void EnableKeyword(string keyword) { m_Keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { m_Keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return m_Keywords.Contains(keyword); }
        public void CopyPropertiesFromMaterial(Material mat) { foreach (KeyValuePair<string, object> p in mat.m_Props) m_Props[p.Key] = p.Value; }
    }

    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0f; outTangent = 0f; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

    /// <summary>Hermite interpolation between keys, clamped outside them, as Unity evaluates.</summary>
    [Serializable]
    public class AnimationCurve
    {
        private readonly List<Keyframe> m_Keys = new List<Keyframe>();
        public AnimationCurve(params Keyframe[] keys) { if (keys != null) m_Keys.AddRange(keys); Sort(); }
        public Keyframe[] keys { get { return m_Keys.ToArray(); } set { m_Keys.Clear(); m_Keys.AddRange(value); Sort(); } }
        public int length { get { return m_Keys.Count; } }
        public Keyframe this[int index] { get { return m_Keys[index]; } }
        public WrapMode preWrapMode { get; set; }
        public WrapMode postWrapMode { get; set; }
        private void Sort() { m_Keys.Sort((a, b) => a.time.CompareTo(b.time)); }
        public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }
        /// <summary>
        /// A key at a time that is already present is added again, while Unity refuses it and
        /// returns -1. IndexOf gives the first equal key.
        /// </summary>
        public int AddKey(Keyframe key) { m_Keys.Add(key); Sort(); return m_Keys.IndexOf(key); }
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float t = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, t), new Keyframe(timeEnd, valueEnd, t, 0f));
        }
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
        }
        public float Evaluate(float time)
        {
            if (m_Keys.Count == 0) return 0f;
            // Outside the keys the end values hold whatever preWrapMode and postWrapMode say;
            // Unity also loops or ping-pongs by them.
            if (time <= m_Keys[0].time) return m_Keys[0].value;
            Keyframe last = m_Keys[m_Keys.Count - 1];
            if (time >= last.time) return last.value;
            for (int i = 0; i < m_Keys.Count - 1; i++)
            {
                Keyframe a = m_Keys[i], b = m_Keys[i + 1];
                if (time > b.time) continue;
                float dt = b.time - a.time;
                if (dt <= 0f) return b.value;
                float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
                float m0 = a.outTangent * dt, m1 = b.inTangent * dt;
                if (float.IsInfinity(m0) || float.IsInfinity(m1)) return a.value;
                return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * m0 + (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * m1;
            }
            return last.value;
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public static class Resources
    {
        private static readonly string[] s_TextExtensions = { ".txt", ".bytes", ".json", ".xml", ".csv", ".html", ".htm", ".yaml", ".fnt", ".ini" };
        private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        internal static void ClearCache() { s_Cache.Clear(); }
        private static string Root { get { return Application.dataPath + "/Resources/"; } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            Type type = systemTypeInstance ?? typeof(Object);
            string key = path + "|" + type.FullName;
            Object cached;
            if (s_Cache.TryGetValue(key, out cached) && cached != null) return cached;
            Object o = Read(path, type);
            if (o != null) s_Cache[key] = o;
            return o;
        }
        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        /// <summary>
        /// Loads at once, so asset is already set when the request is returned; Unity loads in the
        /// background.
        /// </summary>
        public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest { asset = Load(path, type) }; }
        /// <summary>
        /// Gives at most the one asset at the path; Unity's LoadAll returns every asset in the
        /// folder or file at that path.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> l = new List<T>();
            T one = Load<T>(path);
            if (one != null) l.Add(one);
            return l.ToArray();
        }
        public static void UnloadAsset(Object assetToUnload)
        {
            List<string> keys = new List<string>();
            foreach (KeyValuePair<string, Object> p in s_Cache) if (ReferenceEquals(p.Value, assetToUnload)) keys.Add(p.Key);
            foreach (string k in keys) s_Cache.Remove(k);
        }
        /// <summary>
        /// Frees nothing. UnloadAsset here only drops cache entries, so a later Load reads the file
        /// again.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

        private static Object Read(string path, Type type)
        {
            string baseName = Root + path;
            string name = Path.GetFileName(path);
            bool any = type == typeof(Object);
            if ((any || type == typeof(GameObject)) && File.Exists(baseName + ".prefab.json"))
                return Serialization.JsonAssetReader.ReadPrefab(File.ReadAllText(baseName + ".prefab.json"), name);
            if ((any || typeof(ScriptableObject).IsAssignableFrom(type)) && File.Exists(baseName + ".asset.json"))
            {
                Object so = Serialization.JsonAssetReader.ReadScriptableObject(File.ReadAllText(baseName + ".asset.json"), name, any ? null : type);
                if (so != null) return so;
            }
            if (any || type == typeof(TextAsset))
            {
                foreach (string ext in s_TextExtensions)
                {
                    if (File.Exists(baseName + ext)) return new TextAsset(File.ReadAllBytes(baseName + ext)) { name = name };
                }
            }
            if ((any || type == typeof(Font)) && File.Exists(baseName + ".ttf")) return new Font(name);
            if ((any || type == typeof(Material)) && File.Exists(baseName + ".mat")) return new Material(Shader.Find(File.ReadAllText(baseName + ".mat").Trim())) { name = name };
            if ((any || type.IsAssignableFrom(typeof(Texture2D)) || type == typeof(Sprite)) && (File.Exists(baseName + ".png") || File.Exists(baseName + ".jpg")))
            {
                string file = File.Exists(baseName + ".png") ? baseName + ".png" : baseName + ".jpg";
                int w, h;
                ImageSize(file, out w, out h);
                Texture2D tex = new Texture2D(w, h) { name = name };
                // Only a request for Sprite makes a sprite, centred and at 100 pixels per unit
                // rather than by the import settings Unity would use. Loading as Object, Texture
                // or Texture2D gives the blank Texture2D.
                if (type == typeof(Sprite)) return Sprite.Create(tex, new Rect(0f, 0f, w, h), new Vector2(0.5f, 0.5f));
                return tex;
            }
            return null;
        }
        /// <summary>The art is blank: only a PNG's size is read from its header.</summary>
        private static void ImageSize(string file, out int w, out int h)
        {
            w = h = 4;
            byte[] b = File.ReadAllBytes(file);
            if (b.Length >= 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
            {
                // A JPEG or any file without the PNG signature stays 4×4. For a PNG, the width and
                // height are the big-endian ints at bytes 16 and 20 of its IHDR chunk, so bytes 00
                // 00 01 00 give 256.
                w = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
                h = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
            }
        }
    }
}
