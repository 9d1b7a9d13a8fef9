// Stand-in for Unity's renderers (they draw nothing; they keep their sprite, colour and
// materials, a renderer's own material copied from the shared one on first use as Unity does),
// the legacy Animation component with its clips in order, and a plain ParticleSystem.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] m_Shared = new Material[0];
        private Material[] m_Instances;
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        public Material sharedMaterial
        {
            get { return m_Shared.Length > 0 ? m_Shared[0] : null; }
            set { m_Shared = new[] { value }; m_Instances = null; }
        }
        public Material[] sharedMaterials
        {
            get { return (Material[])m_Shared.Clone(); }
            set { m_Shared = (Material[])value.Clone(); m_Instances = null; }
        }
        public Material material
        {
            get { Material[] m = materials; return m.Length > 0 ? m[0] : null; }
            set { sharedMaterial = value; m_Instances = new[] { value }; }
        }
        public Material[] materials
        {
            get
            {
                if (m_Instances == null)
                {
                    m_Instances = new Material[m_Shared.Length];
                    for (int i = 0; i < m_Shared.Length; i++)
                        m_Instances[i] = m_Shared[i] == null ? null : new Material(m_Shared[i]) { name = m_Shared[i].name + " (Instance)" };
                    m_Shared = (Material[])m_Instances.Clone();
                }
                return (Material[])m_Instances.Clone();
            }
            set { m_Shared = (Material[])value.Clone(); m_Instances = (Material[])value.Clone(); }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public SpriteRenderer() { sharedMaterial = new Material(Shader.Find("Sprites/Default")) { name = "Sprites-Default" }; }
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; }
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
    }

    public sealed class AnimationState
    {
        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }
        public bool enabled { get; set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; }
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
    }

    /// <summary>The legacy animation component: its states in the order the clips were added.</summary>
    public sealed class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationState> m_States = new List<AnimationState>();
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool isPlaying { get { return m_States.Exists(s => s.enabled); } }
        public AnimationState this[string name] { get { return m_States.Find(s => s.name == name); } }
        public int GetClipCount() { return m_States.Count; }
        public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s != null ? s.clip : null; }
        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            m_States.Add(new AnimationState { clip = clip, name = newName });
        }
        public void RemoveClip(AnimationClip clip) { m_States.RemoveAll(s => s.clip == clip); }
        public void RemoveClip(string clipName) { m_States.RemoveAll(s => s.name == clipName); }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null) return false;
            foreach (AnimationState o in m_States) o.enabled = false;
            s.enabled = true;
            s.time = 0f;
            return true;
        }
        public void Stop() { foreach (AnimationState o in m_States) o.enabled = false; }
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
        public IEnumerator GetEnumerator() { return new List<AnimationState>(m_States).GetEnumerator(); }
    }

    public sealed class ParticleSystem : Component
    {
        public float time { get; set; }
        public bool isPlaying { get; private set; }
        public int particleCount { get; private set; }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { isPlaying = true; }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { isPlaying = false; }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { particleCount = 0; }
        public void Simulate(float t) { time += t; }
    }
}
