using System;
using UnityEngine;

/// <summary>
/// CharacterAnimator for the blue forms, which also fill slot 10 with instantHaTimer.
/// </summary>
[Serializable]
public class CharacterAnimatorBlue : CharacterAnimator
{
	public CharacterAnimatorBlue()
	{
		timers = new float[11];
	}
}
