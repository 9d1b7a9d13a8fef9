/*
 * Drives curve animation for an object drawn through a UIRenderer, and hides that renderer while a
 * start delay is pending. Start records the start time. If a delay is set it hides the renderer;
 * otherwise it starts the timer and applies the rate-zero frame. LateUpdate waits out the delay,
 * restarts the timer, shows the renderer again and passes the elapsed rate to UpdateAnimation
 * every frame. ResetAnimation restores and re-initialises only after Start has set isStarted: it
 * puts back the saved material colour and transform, then reruns the same setup.
 */
using UnityEngine;
using UnityEngine.UI.Extends;

public class NcUICurveAnimation : NcCurveAnimation
{
	UIRenderer mUIRender;

	/// <summary>
	/// Setting this also sets mbValidRender, so every UIRenderer toggle below depends on whether
	/// Awake found one.
	/// </summary>
	protected UIRenderer thisUIRender
	{
		get { return	mUIRender; }
		set { mbValidRender = ( value != null );	mUIRender = value; }
	}

	protected override Renderer thisRenderer
	{
		// Reads the base field directly, while writes go through the base setter.
		get { return	mthisRender; }
		set { base.thisRenderer = value; }
	}

	public override void ResetAnimation()
	{
		if( true == isStarted )
		{
			// Recover material color :
			if( true == mbValidMaterial )
			{
				m_MainMaterial.SetColor( m_ColorName, m_MainMaterialOriginColor );
			}

			// Recover transform :
			if( true == mbValidTransform )
			{
				// Scale is restored only when a scale curve exists, while position and rotation
				// are always restored.
				if( true == ContainsCurve( NcInfoCurve.APPLY_TYPE.SCALE ) )
				{
					m_Transform.localScale = m_TransformScale;
				}

				m_Transform.localPosition = m_TransformLocalPosition;
				m_Transform.localRotation = m_TransformLocalRotation;
			}

			// Clearing the flag and restarting the clock makes LateUpdate wait out m_fDelayTime
			// again.
			m_fDelayTimeComplete = false;
			m_fStartTime = NcEffectBehaviour.GetEngineTime();
		}

		// GetComponentInParent also checks this object, so a NcDelayActive here or above, such as
		// NcUIDelayActive, keeps control of activation.
		if( null == transform.GetComponentInParent<NcDelayActive>() )
		{
			gameObject.SetActive( true );
		}

		if( true == isStarted )
		{
			//  UV Animation reset.
			if( true == mbValidUvAnimation )
			{
				m_NcUvAnimation.ResetAnimation();
			}

			base.ResetAnimation();

			InitAnimation();

			// Hides the renderer for the restarted delay, as Start does; LateUpdate shows it again
			// when the delay ends.
			if( 0f < m_fDelayTime && true == mbValidRender )
			{
				thisUIRender.Enable = false;
			}
		}
	}

	void Awake()
	{
		thisRenderer	=	gameObject.GetComponent<Renderer>();
		thisUIRender	=	gameObject.GetComponent<UIRenderer>();

		NcCurveAnimation.GeneratePropertyID();
	}

	// Use this for initialization
	void Start()
	{
		isStarted		=	true;
		m_fStartTime	=	NcEffectBehaviour.GetEngineTime();

		InitAnimation();

		if( 0f < m_fDelayTime )
		{
			if( true == mbValidRender )
			{
				thisUIRender.Enable = false;
			}

			// The timer is left for LateUpdate, which calls InitAnimationTimer once the delay
			// expires.
			return;
		}

		InitAnimationTimer();
		UpdateAnimation( 0f );
	}

	void LateUpdate()
	{
		// A zero start time means no start time has been recorded yet, so nothing animates.
		if( 0f == m_fStartTime )
		{
			return;
		}

		if( false == m_fDelayTimeComplete )
		{
			if( NcEffectBehaviour.GetEngineTime() < m_fStartTime + m_fDelayTime )
			{
				return;
			}

			//  timer initialized("Restart").
			m_fDelayTimeComplete = true;
			
			InitAnimationTimer();

			if( true == mbValidRender )
			{
				thisUIRender.Enable = true;
			}
		}

		if( null == m_Timer )		return;
		float fElapsedTime = m_Timer.GetTime();

		//  calculate update rate.
		float fElapsedRate = fElapsedTime;

		// Turns elapsed time into a rate: 1 of a 2 duration gives 0.5. With zero duration the raw
		// time is used as the rate.
		if( m_fDurationTime != 0 )
		{
			fElapsedRate = fElapsedTime / m_fDurationTime;
		}

		UpdateAnimation( fElapsedRate );
	}

	protected override void UpdateAnimation( float fElapsedRate )
	{
		m_fElapsedRate = fElapsedRate;

		int Count = m_CurveInfoList.Count;

		for( int i = 0; i < Count; ++i )
		{
			NcInfoCurve item = m_CurveInfoList[ i ];
			if( false == item.m_bEnabled )		continue;

			float fValue = item.m_AniCurve.Evaluate( m_fElapsedRate );

			// Colour curves stay unscaled because their value is a fraction of the ToColor minus
			// OriginalValue offset; every other type, MESH_COLOR included, is multiplied by
			// m_fValueScale.
			if( item.m_ApplyType != NcInfoCurve.APPLY_TYPE.COLOR )
			{
				fValue *= item.m_fValueScale;
			}

			switch( item.m_ApplyType )
			{
				case NcInfoCurve.APPLY_TYPE.NONE:
					break;

				case NcInfoCurve.APPLY_TYPE.POSITION:
					// Option slot 3 selects world position instead of local.
					if( true == item.m_bApplyOption[ 3 ] )
					{
						Vector3	v3 = Vector3.zero;
						v3.x = GetNextValue( item, 0, fValue );
						v3.y = GetNextValue( item, 1, fValue );
						v3.z = GetNextValue( item, 2, fValue );

						m_Transform.position += v3;
					}
					else
					{
						Vector3	v3 = Vector3.zero;
						v3.x = GetNextValue( item, 0, fValue );
						v3.y = GetNextValue( item, 1, fValue );
						v3.z = GetNextValue( item, 2, fValue );

						m_Transform.localPosition += v3;
					}
					break;

				case NcInfoCurve.APPLY_TYPE.ROTATION:
					// The same world-or-local choice; the Euler values are composed onto the
					// current rotation each frame rather than assigned.
					if( true == item.m_bApplyOption[ 3 ] )
					{
						m_Transform.rotation *=	Quaternion.Euler(
								GetNextValue( item, 0, fValue ),
								GetNextValue( item, 1, fValue ),
								GetNextValue( item, 2, fValue ) );
					}
					else
					{
						m_Transform.localRotation *=	Quaternion.Euler(
								GetNextValue( item, 0, fValue ),
								GetNextValue( item, 1, fValue ),
								GetNextValue( item, 2, fValue ) );
					}
					break;

				case NcInfoCurve.APPLY_TYPE.SCALE:
					Vector3	v3t	=	Vector3.zero;
					v3t.x = GetNextScale( item, 0, fValue );
					v3t.y = GetNextScale( item, 1, fValue );
					v3t.z = GetNextScale( item, 2, fValue );

					// Values are added to the current local scale, not assigned.
					m_Transform.localScale += v3t;
					break;

				case NcInfoCurve.APPLY_TYPE.COLOR:
					if( true == item.m_bRecursively )
					{
						if( null == m_ChildColorNames || 0 > m_ChildColorNames.Length )		break;

						for( int j = 0; j < m_ChildColorNames.Length; ++j )
						{
							if( null == m_ChildColorNames[ j ] )		continue;
							if( false == mbValidChildRenders[ j ] )		continue;

							SetChildMaterialColor( item, fValue, j );
						}
					}
					else
					{
						if( true == mbValidRender && null != m_ColorName )
						{
							if( false == mbValidMaterial )
							{
								//  we already check validateRenderer.
								m_MainMaterial = thisRenderer.material;
								thisUIRender.material = m_MainMaterial;
								m_MainMaterialOriginColor = m_MainMaterial.GetColor( m_ColorName );
							}

							// Example: ToColor red 1, OriginalValue red 0.2 and curve value 0.5
							// pass 0.8 * 0.5 = 0.4 to GetNextValue, and its result is added to the
							// current red. Indices 0 to 3 are r, g, b, a.
							Color OffsetColor =	(Color)item.m_ToColor - (Color)item.m_OriginalValue;
							Color CurColor = m_MainMaterial.GetColor( m_ColorName );

							for( int i2 = 0; i2 < 4; ++i2 )
							{
								CurColor[i2] += GetNextValue( item, i2, OffsetColor[i2] * fValue );
							}

							m_MainMaterial.SetColor( m_ColorName, CurColor );
						}
					}
					break;

				case NcInfoCurve.APPLY_TYPE.MESH_COLOR:
					// Color.Lerp clamps its factor, so a scaled value above 1 still gives ToColor.
					Color MeshCurveColor = Color.Lerp( (Color)item.m_FromColor, (Color)item.m_ToColor, fValue );

					if( true == item.m_bRecursively )
					{
						if( null == m_ChildMeshFilters || 0 > m_ChildMeshFilters.Length )		break;

						for( int i2 = 0; i2 < m_ChildMeshFilters.Length; ++i2 )
						{
							ChangeMeshColor( m_ChildMeshFilters[ i2 ], MeshCurveColor );
						}
					}
					else
					{
						ChangeMeshColor( m_MainMeshFilter, MeshCurveColor );
					}
					break;

				case NcInfoCurve.APPLY_TYPE.TEXTUREUV:
					if( true == mbValidUvAnimation )
					{
						m_NcUvAnimation.m_fOffsetX	+=	GetNextValue( item, 0, fValue );
						m_NcUvAnimation.m_fOffsetY	+=	GetNextValue( item, 1, fValue );
						m_NcUvAnimation.m_fTilingX	+=	GetNextValue( item, 2, fValue );
						m_NcUvAnimation.m_fTilingY	+=	GetNextValue( item, 3, fValue );
					}
					break;

				case NcInfoCurve.APPLY_TYPE.RANDOMANGLE:
					break;
			}
		}

		if( m_fDurationTime != 0 )
		{
			// Once past the duration, OnEndAnimation runs only while IsEndAnimation is false, and
			// auto-destruct deactivates the object rather than destroying it. A zero duration
			// never ends here.
			if( 1f < m_fElapsedRate )
			{
				if( false == IsEndAnimation() )
				{
					OnEndAnimation();
				}

				if( true == m_bAutoDestruct )
				{
					gameObject.SetActive( false );
				}
			}
		}
	}
}
