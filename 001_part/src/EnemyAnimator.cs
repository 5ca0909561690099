using UnityEngine;

/// <summary>
/// Sits on an enemy fighter beside its Animator. The enemy script fills the timers at the top of
/// every FixedUpdate (and sets the hit, combo, special and power punch flags where they happen);
/// every frame this hands them to the Animator as parameters named after the enemy's own fields,
/// so that the animation controller can choose the animations. Slots: 1 combotimer, 2 dashtimer,
/// 3 kiblasttimer, 4 especialtimer, 5 scapetimer, 6 recomporresisttimer, 7 dist, 8 and 9
/// movetoback, 10 jumpbacktimer. Slot 0 is unused.
/// </summary>
[System.Serializable]
public class EnemyAnimator : MonoBehaviour
{
	public float[] timers;
	public string[] timerNames;
	public bool hit;
	public bool hit1;
	public bool hitImpact;
	public bool combo;
	public bool especial;
	public bool powerPunch;
	public Animator anim;

	public EnemyAnimator()
	{
		timerNames = new string[] { "", "combotimer", "dashtimer", "kiblasttimer", "especialtimer", "scapetimer", "recomporresisttimer", "dist", "movetoback", "movetoback", "jumpbacktimer" };
		timers = new float[timerNames.Length];
	}

	public virtual void Start()
	{
		anim = GetComponent<Animator>();
	}

	// LateUpdate runs after the enemy's FixedUpdate, Update and coroutines of the frame, so the
	// Animator gets the values they left.
	public virtual void LateUpdate()
	{
		for (int i = 0; i < timers.Length; i++)
		{
			if (timerNames[i] != "")
			{
				anim.SetFloat(timerNames[i], timers[i]);
			}
		}
		anim.SetBool("hit", hit);
		anim.SetBool("hit1", hit1);
		anim.SetBool("hitImpact", hitImpact);
		anim.SetBool("combo", combo);
		anim.SetBool("especial", especial);
		anim.SetBool("powerPunch", powerPunch);
	}
}
