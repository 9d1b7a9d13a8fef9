// Stand-in for FXMaker's effect behaviours, in the game's own variant that the first commit's
// NcUICurveAnimation, NcUIDelayActive and EffectWatcher build on: the engine time, the timer, the
// curve animation over position, rotation, scale, colours and UV, and the delayed activation.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI.Extends;

namespace FXMaker
{
    /// <summary>FXMaker's editor-side namespace, which NcUIDelayActive imports.</summary>
    public static class FXMakerInfo
    {
        public const string Name = "FXMaker";
    }
}

public class NcEffectBehaviour : MonoBehaviour
{
    public static float GetEngineTime() { return Time.time; }
}

public class NcTimerTool
{
    private float m_fStartTime;
    public void Start() { m_fStartTime = NcEffectBehaviour.GetEngineTime(); }
    public float GetTime() { return NcEffectBehaviour.GetEngineTime() - m_fStartTime; }
}

public class NcEffectAniBehaviour : NcEffectBehaviour, IResetAnimation
{
    protected NcTimerTool m_Timer;
    private bool m_bEndAnimation;

    public void InitAnimationTimer()
    {
        if (m_Timer == null) m_Timer = new NcTimerTool();
        m_bEndAnimation = false;
        m_Timer.Start();
    }
    public bool IsEndAnimation() { return m_bEndAnimation; }
    public void OnEndAnimation() { m_bEndAnimation = true; }
    public virtual void ResetAnimation()
    {
        m_bEndAnimation = false;
        if (m_Timer != null) m_Timer.Start();
    }
}

/// <summary>
/// Nothing here moves the offsets over time, whereas FXMaker's NcUvAnimation scrolls the material's
/// texture offset each frame.
/// </summary>
public class NcUvAnimation : NcEffectAniBehaviour
{
    public float m_fOffsetX, m_fOffsetY;
    public float m_fTilingX = 1f, m_fTilingY = 1f;
    public override void ResetAnimation()
    {
        m_fOffsetX = m_fOffsetY = 0f;
        base.ResetAnimation();
    }
}

/// <summary>Activates its object's content after a delay; ResetAnimation starts the delay again.</summary>
public class NcDelayActive : MonoBehaviour
{
    /// <summary>
    /// No handler here counts m_fDelayTime, so nothing is ever activated. FXMaker's NcDelayActive
    /// activates the object once the delay has passed.
    /// </summary>
    public float m_fDelayTime;
    protected NcTimerTool timer = new NcTimerTool();
    protected bool usedflag;

    /// <summary>Runs the component's enable logic again, as turning it off and on does.</summary>
    public void ResetAnimation()
    {
        enabled = false;
        enabled = true;
    }
}

public class NcCurveAnimation : NcEffectAniBehaviour
{
    [System.Serializable]
    public class NcInfoCurve
    {
        public enum APPLY_TYPE { NONE, POSITION, ROTATION, SCALE, COLOR, TEXTUREUV, RANDOMANGLE, MESH_COLOR }
        public bool m_bEnabled = true;
        public AnimationCurve m_AniCurve = new AnimationCurve();
        public APPLY_TYPE m_ApplyType = APPLY_TYPE.POSITION;
        public float m_fValueScale = 1f;
        public bool[] m_bApplyOption = new bool[] { true, true, true, false };
        public bool m_bRecursively;
        public Vector4 m_ToColor = Vector4.one;
        public Vector4 m_FromColor = Vector4.one;
        public Vector4 m_OriginalValue;
        [System.NonSerialized] public float[] m_BeforeValue = new float[4];
    }

    private static int s_ColorID, s_TintColorID;

    public List<NcInfoCurve> m_CurveInfoList = new List<NcInfoCurve>();
    public float m_fDelayTime;
    public float m_fDurationTime = 0.6f;
    public bool m_bAutoDestruct = true;

    protected bool isStarted;
    protected bool m_fDelayTimeComplete;
    protected float m_fStartTime;
    protected float m_fElapsedRate;
    protected Transform m_Transform;
    protected Vector3 m_TransformScale;
    protected Vector3 m_TransformLocalPosition;
    protected Quaternion m_TransformLocalRotation;
    protected string m_ColorName;
    protected Material m_MainMaterial;
    protected Color m_MainMaterialOriginColor;
    protected string[] m_ChildColorNames;
    protected Renderer[] m_ChildRenderers;
    protected NcUvAnimation m_NcUvAnimation;
    protected MeshFilter m_MainMeshFilter;
    protected MeshFilter[] m_ChildMeshFilters;
    protected Renderer mthisRender;
    protected bool mbValidRender, mbValidMaterial, mbValidTransform, mbValidUvAnimation;
    protected bool[] mbValidChildRenders;

    protected virtual Renderer thisRenderer
    {
        get { return mthisRender; }
        set { mthisRender = value; mbValidRender = value != null; }
    }

    public static void GeneratePropertyID()
    {
        if (s_ColorID == 0)
        {
            s_ColorID = Shader.PropertyToID("_Color");
            s_TintColorID = Shader.PropertyToID("_TintColor");
        }
    }

    private static string ColorName(Material m)
    {
        if (m == null) return null;
        if (m.HasProperty("_TintColor")) return "_TintColor";
        return m.HasProperty("_Color") ? "_Color" : null;
    }

    public bool ContainsCurve(NcInfoCurve.APPLY_TYPE type)
    {
        foreach (NcInfoCurve info in m_CurveInfoList) if (info.m_bEnabled && info.m_ApplyType == type) return true;
        return false;
    }

    /// <summary>Records the transform and colours that the curves start from.</summary>
    public void InitAnimation()
    {
        m_fElapsedRate = 0f;
        m_Transform = transform;
        m_TransformScale = m_Transform.localScale;
        m_TransformLocalPosition = m_Transform.localPosition;
        m_TransformLocalRotation = m_Transform.localRotation;
        mbValidTransform = true;
        m_NcUvAnimation = GetComponent<NcUvAnimation>();
        mbValidUvAnimation = m_NcUvAnimation != null;
        m_MainMeshFilter = GetComponent<MeshFilter>();
        m_ColorName = mbValidRender ? ColorName(mthisRender.sharedMaterial) : null;
        m_ChildRenderers = GetComponentsInChildren<Renderer>(true);
        m_ChildColorNames = new string[m_ChildRenderers.Length];
        mbValidChildRenders = new bool[m_ChildRenderers.Length];
        for (int i = 0; i < m_ChildRenderers.Length; i++)
        {
            m_ChildColorNames[i] = ColorName(m_ChildRenderers[i].sharedMaterial);
            mbValidChildRenders[i] = m_ChildColorNames[i] != null;
        }
        m_ChildMeshFilters = GetComponentsInChildren<MeshFilter>(true);
        foreach (NcInfoCurve info in m_CurveInfoList)
        {
            info.m_BeforeValue = new float[4];
            if (info.m_ApplyType == NcInfoCurve.APPLY_TYPE.COLOR && m_ColorName != null)
                info.m_OriginalValue = mthisRender.sharedMaterial.GetColor(m_ColorName);
        }
    }

    /// <summary>The change of a curve's value for one axis since the last frame; 0 for an axis the curve leaves alone.</summary>
    public float GetNextValue(NcInfoCurve info, int index, float value)
    {
        if (!info.m_bApplyOption[index]) return 0f;
        float delta = value - info.m_BeforeValue[index];
        info.m_BeforeValue[index] = value;
        return delta;
    }

    public float GetNextScale(NcInfoCurve info, int index, float value)
    {
        return GetNextValue(info, index, value * m_TransformScale[index]);
    }

    public void SetChildMaterialColor(NcInfoCurve info, float value, int index)
    {
        Material m = m_ChildRenderers[index].material;
        Color offset = (Color)info.m_ToColor - (Color)info.m_OriginalValue;
        Color cur = m.GetColor(m_ChildColorNames[index]);
        for (int i = 0; i < 4; i++) cur[i] += GetNextValue(info, i, offset[i] * value);
        m.SetColor(m_ChildColorNames[index], cur);
    }

    public static void ChangeMeshColor(MeshFilter filter, Color color)
    {
        if (filter == null || filter.sharedMesh == null) return;
        Color32[] colors = new Color32[filter.sharedMesh.vertexCount];
        for (int i = 0; i < colors.Length; i++) colors[i] = color;
        filter.sharedMesh.colors32 = colors;
    }

    /// <summary>
    /// Only stores the rate here, and nothing calls it on a timer. FXMaker's NcCurveAnimation
    /// applies each enabled curve, evaluated at this rate, to the transform, colours or UV.
    /// </summary>
    protected virtual void UpdateAnimation(float fElapsedRate)
    {
        m_fElapsedRate = fElapsedRate;
    }

    public override void ResetAnimation()
    {
        base.ResetAnimation();
    }
}
