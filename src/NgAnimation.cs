/*
 * Indexes an Animation's clips by enumeration order. One method replaces the clip at an index and
 * keeps later clips after it; the other returns the state at an index, or null if there is none.
 */
using UnityEngine;
using System.Collections.Generic;


public class NgAnimation{

	public static AnimationClip SetAnimation( Animation tarAnimation, int tarIndex, AnimationClip srcClip )
	{
		int nCurrentIndex = 0;
		// Holds the clips after tarIndex. With 5 clips and tarIndex 1 there are 5 slots; clips 2
		// to 4 fill slots 0 to 2, and the rest stay null.
		AnimationClip[] tmpBinding = new AnimationClip[ tarAnimation.GetClipCount() - tarIndex + 1 ];
		
		List<AnimationState> states = new List<AnimationState>();
		// States are copied first because clips are removed inside the loop.
		foreach (AnimationState s in tarAnimation) states.Add(s);
		foreach (AnimationState state_iter in states)
		{
			if( tarIndex == nCurrentIndex )
			{
				tarAnimation.RemoveClip(state_iter.clip);
			}
			
			if( tarIndex < nCurrentIndex )
			{
				tmpBinding[nCurrentIndex - tarIndex -1] = state_iter.clip;
				tarAnimation.RemoveClip(state_iter.clip);
			}
			nCurrentIndex++;
		}
		
		tarAnimation.AddClip( srcClip, srcClip.name );
		for( int i=0; i<tmpBinding.Length; ++i )
		{
			if( tmpBinding[i] == null ) continue;
			tarAnimation.AddClip(tmpBinding[i],tmpBinding[i].name);
		}

		return srcClip;
	}

	public static AnimationState GetAnimationByIndex(Animation anim,int nIndex)
	{
		int nCurrentIndex = 0;
		foreach( AnimationState state_iter in anim )
		{
			if( nCurrentIndex == nIndex )
			{
				return state_iter;
			}
			nCurrentIndex++;
		}
		
		return null;
	}
}
