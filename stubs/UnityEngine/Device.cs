// Stand-in for Unity's SystemInfo, Screen and Gizmos (which draw nothing), and the plain audio
// and camera components: they keep what is set on them.
using UnityEngine.Audio;

namespace UnityEngine
{
    public static class SystemInfo
    {
        internal static string s_DeviceModel = "PC";
        public static string deviceModel { get { return s_DeviceModel; } }
        /// <summary>
        /// The same "0" is returned on every device, unlike Unity, which gives each device its own
        /// identifier.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return "0"; } }
        public static string operatingSystem { get { return System.Environment.OSVersion.ToString(); } }
        /// <summary>
        /// This is a fixed 4096 megabytes, unlike Unity, which reports the device's actual memory.
        /// </summary>
        public static int systemMemorySize { get { return 4096; } }
    }

    public static class Screen
    {
        internal static int s_Width = 1280, s_Height = 720;
        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }
        /// <summary>
        /// This is a fixed 96, unlike Unity, which reports the screen's real density or 0 when it
        /// is unknown.
        /// </summary>
        public static float dpi { get { return 96f; } }
        /// <summary>
        /// This is always the whole screen, unlike Unity, where notches and system bars can shrink
        /// the safe area.
        /// </summary>
        public static Rect safeArea { get { return new Rect(0f, 0f, s_Width, s_Height); } }
        public static int sleepTimeout { get; set; }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static void DrawIcon(Vector3 center, string name) { }
        public static void DrawIcon(Vector3 center, string name, bool allowScaling) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }
    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float panStereo { get; set; }
        public float spatialBlend { get; set; }
        public bool bypassEffects { get; set; }
        public bool bypassListenerEffects { get; set; }
        public bool bypassReverbZones { get; set; }
        public float dopplerLevel { get; set; } = 1f;
        public float spread { get; set; }
        public int priority { get; set; } = 128;
        public bool mute { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public AudioRolloffMode rolloffMode { get; set; }
        public float reverbZoneMix { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// No sound is played, and isPlaying stays true until Stop is called, unlike Unity, where
        /// it turns false once a clip that does not loop has ended.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public partial class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; }
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }
}
