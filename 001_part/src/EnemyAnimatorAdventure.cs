using UnityEngine;

/// <summary>
/// The EnemyAnimator of the adventure bosses: it also hands on initialanimation, which
/// InicialAnimAdventureMode holds on while the boss plays its intro.
/// </summary>
[System.Serializable]
public class EnemyAnimatorAdventure : EnemyAnimator
{
	public bool initialanimation;

	public override void LateUpdate()
	{
		base.LateUpdate();
		anim.SetBool("initialanimation", initialanimation);
	}
}
