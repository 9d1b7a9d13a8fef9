/*
 * Delays UI content. Enabling hides this object's UIRenderers and deactivates its direct children.
 * Once the timer passes m_fDelayTime, Update shows them again and resets any child animation, once
 * per enable.
 */
using UnityEngine;
using UnityEngine.UI.Extends;

using FXMaker;

public class NcUIDelayActive : NcDelayActive
{
	void Update()
	{
		if( m_fDelayTime < timer.GetTime() )
		{
			//  Active when the time comes.
			if( usedflag == false )
			{
				UIRenderer[] rds	=	GetComponents<UIRenderer>();
				for( int ni = 0, nic = rds.Length; ni < nic; ++ni )
				{
					if( null != rds[ ni ] ) rds[ ni ].Enable = true;
				}

				for( var b = 0; b < transform.childCount; b++ )
				{
					var t = transform.GetChild( b );
					t.gameObject.SetActive( true );

					var ani = t.GetComponent<IResetAnimation>();
					if( ani != null ) ani.ResetAnimation();
				}
				// usedflag limits the reveal to one per enable; OnEnable clears it.
				usedflag = true;
			}
		}
	}

	void OnEnable()
	{
		timer.Start();

		UIRenderer[] rds	=	GetComponents<UIRenderer>();
		for( int ni = 0, nic = rds.Length; ni < nic; ++ni )
		{
			rds[ ni ].Enable = false;
		}

		for( var b = 0; b < transform.childCount; b++ ){
			//  Disable all children.
			transform.GetChild( b ).gameObject.SetActive( false );
		}
		usedflag = false;
	}
}
