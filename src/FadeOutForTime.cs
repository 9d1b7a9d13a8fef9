/*
 * Fades one float shader property on this object's material down to a floor after a delay,
 * restarting from the original value whenever the object is re-enabled.
 */
using UnityEngine;

public class FadeOutForTime : MonoBehaviour {

	public float m_DelayTime = 2F;
	public float m_Fadeout = 0.5F;
	public string m_PropertyName = "_BumpAmt";
	public float m_EndTime = 0;

	Material mat = null;
	Material[] mats = null;

	int iPropertyID = -1;
	float fDistortionOld = 0;
	float fDistortion = 0;

	float fStartTime = 0;

	// Use this for initialization
	void Start () {

		iPropertyID = Shader.PropertyToID(m_PropertyName);

		Renderer render = gameObject.GetComponent<Renderer>();
		if (render != null)
		{
			// Renderer.materials returns per-renderer copies, which OnDestroy destroys; only the
			// first one having the property is animated.
			mats = render.materials;
			for (int i = 0; i < mats.Length; ++i)
			{
				if (mats[i].HasProperty(iPropertyID))
				{
					mat = mats[i];
					fDistortion = mat.GetFloat(iPropertyID);

					fDistortionOld = fDistortion;

					break;
				}
			}
		}

		fStartTime = Time.time;
	}
	
	void OnEnable()
	{
		// Unity runs OnEnable before the first Start, so mat is still null then; later enables
		// restore the saved value and restart the delay.
		if (null != mat)
		{
			mat.SetFloat(iPropertyID, fDistortionOld);
			fDistortion = fDistortionOld;
		}

		fStartTime = Time.time;
	}

	// Update is called once per frame
	void Update () {
	
		if (null != mat)
		{
			if (Time.time - fStartTime > m_DelayTime)
			{
				// With m_Fadeout 0.5 at 60 fps, each frame subtracts 0.5 × 0.0167 × 150 ≈ 1.25,
				// about 75 per second.
				fDistortion -= m_Fadeout * Time.deltaTime * 150;
			}

			// m_EndTime is used as the lowest property value, not a time.
			if (fDistortion < m_EndTime)
			{
				fDistortion = m_EndTime;
			}

			mat.SetFloat(iPropertyID, fDistortion);
		}
	}

	void OnDestroy()
	{
		if (null != mats)
		{
			for (int i = 0; i < mats.Length; ++i)
			{
				Destroy(mats[i]);
			}
		}
	}
}
