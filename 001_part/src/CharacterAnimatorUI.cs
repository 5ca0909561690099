using System;
using UnityEngine;

/// <summary>
/// CharacterAnimator for the ultra instinct form, which also hands over UImode and hitUI (set by
/// UltraInstinctMode when a hit is dodged).
/// </summary>
[Serializable]
public class CharacterAnimatorUI : CharacterAnimator
{
	public bool UImode;
	public bool hitUI;

	public override void LateUpdate()
	{
		base.LateUpdate();
		anim.SetBool("UImode", UImode);
		anim.SetBool("hitUI", hitUI);
	}
}
