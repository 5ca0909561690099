using System;
using UnityEngine;

/// <summary>
/// Sits on a player fighter beside its Animator. The fighter script fills the timers and flags at
/// the top of every FixedUpdate (and sets the hit, charge and power punch flags where they
/// happen); every frame this hands them to the Animator as parameters named after the fighter's
/// own fields, so that the animation controller can choose the animations. Slots: 1 combotimer,
/// 2 dashtimer, 3 kiblasttimer, 4 especialtimer, 5 dashantecipationtimer, 6 recomporresisttimer,
/// 7 movement (its magnitude), 8 and 9 movetoback. Slot 0 is unused.
/// </summary>
[Serializable]
public class CharacterAnimator : MonoBehaviour
{
	public float[] timers = new float[10];
	public bool analogicoprecionado;
	public bool dashprecionado;
	public bool kiblastprecionado;
	public bool reflect;
	public bool chargePressionado;
	public bool chargeRelease;
	public bool transformado;
	public bool hit;
	public bool hit1;
	public bool hitImpact;
	public bool powerPunch;
	public Animator anim;

	// The Animator parameter of each timer slot; slot 10 is only in the longer array of
	// CharacterAnimatorBlue.
	private static readonly string[] timerNames = { "", "combotimer", "dashtimer", "kiblasttimer", "especialtimer", "dashantecipationtimer", "recomporresisttimer", "movement", "movetoback", "movetoback", "instantHaTimer" };

	public virtual void Start()
	{
		anim = GetComponent<Animator>();
	}

	// LateUpdate runs after the fighter's FixedUpdate, Update and coroutines of the frame, so the
	// Animator gets the values they left.
	public virtual void LateUpdate()
	{
		for (int i = 1; i < timers.Length; i++)
		{
			anim.SetFloat(timerNames[i], timers[i]);
		}
		anim.SetBool("analogicoprecionado", analogicoprecionado);
		anim.SetBool("dashprecionado", dashprecionado);
		anim.SetBool("kiblastprecionado", kiblastprecionado);
		anim.SetBool("reflect", reflect);
		anim.SetBool("chargePressionado", chargePressionado);
		anim.SetBool("chargeRelease", chargeRelease);
		anim.SetBool("transformado", transformado);
		anim.SetBool("hit", hit);
		anim.SetBool("hit1", hit1);
		anim.SetBool("hitImpact", hitImpact);
		anim.SetBool("powerPunch", powerPunch);
	}
}
