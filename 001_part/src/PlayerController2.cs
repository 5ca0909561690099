/*
 * A dash-and-combo fighter with no hit-stun, knockback or special. Update turns buttons into
 * timers and flags. FixedUpdate counts them down, recovers the guard counter, moves, and punches
 * while dashing. Trigger coroutines apply incoming hits by the other object's name. Timers use
 * zero as idle and are clamped back to zero after each countdown. A dash lasts as long as Dash is
 * held, and the time held builds up in chargeatk. chargeatk decides whether attacks count toward
 * the four-hit combo.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerController2 : MonoBehaviour
{
	public virtual void Start()
	{
		dashobj.active = false;
	}

	public virtual void FixedUpdate()
	{
		float horizontal = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
		float vertical = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
		movement = new Vector3(horizontal * Time.deltaTime * speed, 0f, vertical * Time.deltaTime * speed);
		RaycastHit hit = default(RaycastHit);
		// For atkmovecooldown seconds after each attack, the run clip stops and the body moves
		// forward at half speed. Speed 10 gives 5 units per second.
		if (atkmovetimer > 0f)
		{
			atkmovetimer -= Time.deltaTime;
			anim.Stop("dash_001");
			transform.position = transform.position + transform.forward * Time.deltaTime * speed / 2f;
		}
		if (atkmovetimer < 0f)
		{
			atkmovetimer = 0f;
		}
		if (Hitsresistencia <= 0)
		{
			Stunned = true;
		}
		// A stun lasts stunnedTime seconds, which then resets to 1 s. Stunned is set again next
		// step while Hitsresistencia is still 0 or below.
		if (Stunned)
		{
			stunnedTime -= Time.deltaTime;
		}
		if (stunnedTime < 0f)
		{
			Stunned = false;
			stunnedTime = 1f;
		}
		if (attacktimer > 0f)
		{
			attacktimer -= Time.deltaTime;
		}
		if (attacktimer < 0f)
		{
			attacktimer = 0f;
		}
		if (ComboAttackTimer > 0f)
		{
			ComboAttackTimer -= Time.deltaTime;
		}
		if (ComboAttackTimer < 0f)
		{
			ComboAttackTimer = 0f;
		}
		// The fourth counted attack forces a 0.3 s pause before the next one.
		if (AttackHits == 4)
		{
			AttackHits = 0;
			ComboAttackTimer = 0.3f;
		}
		if (Hitsresistencia <= 0 && recompor < 0f)
		{
			Hitsresistencia = 4;
		}
		// Guard recovery: below 4, recompor counts down. Once it goes negative, the guard refills
		// and recompor reloads from recomportime.
		if (Hitsresistencia < 4)
		{
			recompor -= Time.deltaTime;
		}
		if (recompor < 0f)
		{
			Hitsresistencia = 4;
		}
		if (Hitsresistencia == 4)
		{
			recompor = recomportime;
		}
		// dashtime is not decremented. It stays positive until Dash is released, when Update sets
		// -0.1 and the block below ends the dash.
		if (dashtime > 0f)
		{
			transform.position = transform.position + transform.forward * Time.deltaTime * dashspeed;
			dashobj.active = true;
		}
		if (dashtime < 0f)
		{
			dashtime = 0f;
			dashobj.active = false;
		}
		if (!Stunned)
		{
			// With stick input, the run clip plays even during a dash, but the walk step is
			// skipped then.
			if (!pressed && attacktimer == 0f && ComboAttackTimer == 0f && (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0f || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0f))
			{
				if (dashtime == 0f)
				{
					// The step is speed / 100 whatever the tilt, so speed 10 moves 0.1 units per
					// step.
					transform.position = transform.position + movement.normalized / 100f * speed;
				}
				anim.Play("dash_001");
				movemento = true;
			}
			if (movement == Vector3.zero && attacktimer == 0f && dashtime == 0f && ComboAttackTimer == 0f)
			{
				anim.CrossFade("pose");
			}
			Quaternion rotation = transform.rotation;
			rotation.x = 0f;
			transform.rotation = rotation;
			rotation = transform.rotation;
			rotation.z = 0f;
			transform.rotation = rotation;
			// Each ray hit during a dash starts a punch and halves dashspeed. The dash continues
			// at the lower speed while Dash is held and can punch again after 0.5 s.
			if (dashtime > 0f && attacktimer == 0f)
			{
				Debug.DrawRay(targetray.position, targetray.forward * hit.distance, Color.green);
				if (Physics.Raycast(targetray.position, targetray.forward, out hit, raydist, layermask))
				{
					anim.CrossFade("PowerPunch");
					anim["PowerPunch"].speed = 2f;
					Debug.Log("Hit");
					StartCoroutine(AttackPunch());
					attacktimer = 0.5f;
					dashspeed /= 2f;
				}
			}
		}
		if (!Stunned && attacktimer == 0f && movement != Vector3.zero)
		{
			transform.rotation = Quaternion.LookRotation(movement);
		}
	}

	public virtual void Update()
	{
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			chargeatk = 0f;
			dashtime = -0.1f;
		}
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			pressed = false;
		}
		if (!Stunned)
		{
			// chargeatk grows while Dash is held and resets on release. Once it passes 0.15 s,
			// attacks no longer count toward the combo, so 0.2 s of dashing then an attack adds
			// nothing.
			if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))
			{
				chargeatk += Time.deltaTime;
			}
			// A dash begins whenever dashtime is 0 and Dash is held, resetting dashspeed to 30.
			if (dashtime == 0f && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))
			{
				anim.CrossFade("dash_001");
				dashspeed = 30f;
				dashtime = dashtimecooldown;
			}
			if (ComboAttackTimer == 0f && (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack")))
			{
				if (chargeatk < 0.15f)
				{
					AttackHits++;
				}
				ComboAttackTimer = ComboAttackCooldown;
				randanim = UnityEngine.Random.Range(0, 4);
				Attack();
			}
			// Blasts share attacktimer with dash punches, which blocks the idle pose and walking
			// until it expires. pressed also blocks walking while the button is held.
			if (attacktimer == 0f && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast"))
			{
				pressed = true;
				anim.CrossFade("Kiblast");
				anim["Kiblast"].speed = 1f;
				attacktimer = attackcooldown;
				KiBlast();
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine, so the waits delay only this hit's cleanup. Stunned is read again after
	/// the 0.05 s wait, so both branches can run for one punch.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int impulsetime = default(int);
		if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
		{
			Hitsresistencia--;
			if (Hitsresistencia == 0)
			{
				Stunned = true;
			}
			if (!Stunned)
			{
				anim.CrossFade("Hit");
				yield return new WaitForSeconds(0.05f);
				transform.parent = null;
			}
			if (Stunned)
			{
				anim.CrossFade("HitImpact");
				// tempodeimpulso is truncated to whole seconds before the wait.
				impulsetime = (int)colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
				yield return new WaitForSeconds((float)impulsetime);
				transform.parent = null;
			}
		}
		// hits admits one blast contact until the final wait clears it 0.1 s later.
		if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
		{
			anim.CrossFade("Hit");
			impulsetime = (int)colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
			yield return new WaitForSeconds((float)impulsetime);
			transform.parent = null;
			hits++;
		}
		if (colliderTrigger.gameObject.name == "ImpulseEspecial")
		{
			Stunned = true;
			anim.CrossFade("HitImpact");
			impulsetime = (int)colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
			yield return new WaitForSeconds((float)impulsetime);
			transform.parent = null;
		}
		yield return new WaitForSeconds(0.1f);
		hits = 0;
		yield break;
	}

	public virtual void KiBlast()
	{
		UnityEngine.Object.Instantiate<GameObject>(Kiblast, target.transform.position, target.transform.rotation);
	}

	public virtual System.Collections.IEnumerator AttackPunch()
	{
		yield return new WaitForSeconds(0.3f);
		UnityEngine.Object.Instantiate<GameObject>(HitPunch, target.transform.position, target.transform.rotation);
		yield break;
	}

	/// <summary>
	/// Sets the lunge timer, plays one of four clips at 5x speed chosen by randanim, and spawns
	/// HitPunch1 at target.
	/// </summary>
	public virtual void Attack()
	{
		atkmovetimer = atkmovecooldown;
		if (randanim == 0)
		{
			anim.CrossFade("SocoR");
			anim["SocoR"].speed = 5f;
		}
		if (randanim == 1)
		{
			anim.CrossFade("SocoL");
			anim["SocoL"].speed = 5f;
		}
		if (randanim == 2)
		{
			anim.CrossFade("ChuteR");
			anim["ChuteR"].speed = 5f;
		}
		if (randanim == 3)
		{
			anim.CrossFade("ChuteL");
			anim["ChuteL"].speed = 5f;
		}
		UnityEngine.Object.Instantiate<GameObject>(HitPunch1, target.transform.position, target.transform.rotation);
	}

	public virtual void Main()
	{
	}

	public Animation anim;

	public Transform myTransform;

	public float speed;

	public float rotspeed;

	public bool movemento;

	public float attacktimer;

	public float attackcooldown;

	public float ComboAttackTimer;

	public float ComboAttackCooldown;

	public int AttackHits;

	public GameObject Kiblast;

	public GameObject target;

	public float dashtime;

	public float dashtimecooldown;

	public GameObject dashobj;

	public float dashspeed;

	public bool stopanim;

	public Transform targetray;

	public float raydist;

	public LayerMask layermask;

	public GameObject HitPunch;

	public GameObject HitPunch1;

	public int randanim;

	public int Hitsresistencia;

	public int hits;

	public float recompor;

	public float recomportime;

	public bool Stunned;

	public float stunnedTime;

	public Vector3 movement;

	public float chargeatk;

	public float atkmovetimer;

	public float atkmovecooldown;

	public bool pressed;
}
