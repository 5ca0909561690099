using UnityEngine;

/// <summary>
/// The EnemyAnimator of the adventure minions (AdventureEnemy, AdventureEnemy2). Slots: 0
/// tonewpositiontime, 1 especialtimer, 2 dist, 3 movetoback.
/// </summary>
[System.Serializable]
public class AdventureEnemyAnimator : EnemyAnimator
{
	public AdventureEnemyAnimator()
	{
		timerNames = new string[] { "tonewpositiontime", "especialtimer", "dist", "movetoback" };
		timers = new float[timerNames.Length];
	}
}
