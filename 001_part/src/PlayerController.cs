/*
 * Drives a melee fighter held at a fixed ground height, using cross-platform input. Update reads
 * the buttons and sets timers and flags. FixedUpdate counts those timers down, moves and turns the
 * body, and casts fans of rays ahead. Trigger coroutines apply incoming hits. Most states are
 * float timers where zero means idle, so checks compare against exactly 0f and every countdown is
 * clamped back to zero. The guard counter Hitsresistencia falls with each punch taken, stuns the
 * fighter at zero, and refills to 4 after recomportime seconds below 4.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerController : MonoBehaviour
{
	/// <summary>
	/// Legacy Animation layers decide which clip wins when several play at once. Higher layers take
	/// precedence, so hit reactions (2) override punches and kicks (1), and these override the run
	/// clip (0).
	/// </summary>
	public virtual void Start()
	{
		dashobj.active = false;
		anim["dash_001"].layer = 0;
		anim["SocoL"].layer = 1;
		anim["SocoR"].layer = 1;
		anim["ChuteL"].layer = 1;
		anim["ChuteR"].layer = 1;
		anim["Hit"].layer = 2;
		anim["HitImpact"].layer = 2;
	}

	public virtual void FixedUpdate()
	{
		// Each physics step pins the body to y = -1.53 and zeroes the x and z components of the
		// rotation quaternion before any movement below.
		Vector3 position = transform.position;
		position.y = -1.53f;
		transform.position = position;
		Quaternion rotation = transform.rotation;
		rotation.z = 0f;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.x = 0f;
		transform.rotation = rotation;
		// There are two separate copies of the aim direction because each fan loop turns its own
		// vector by stepAngle (5° about world up) after every ray. The 11 rays therefore cover 0°
		// to 50° from targetray.forward.
		Vector3 punchDirection = targetray.forward;
		Vector3 probeDirection = targetray.forward;
		float horizontal = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
		float vertical = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
		// Inside FixedUpdate, Time.deltaTime is the fixed step, so this is the per-step
		// displacement. It sets facing, while the walk step below uses only its direction.
		movement = new Vector3(horizontal * Time.deltaTime * speed, 0f, vertical * Time.deltaTime * speed);
		RaycastHit hit = default(RaycastHit);
		// Knockback: movetoback holds the seconds left. While it is positive, the body slides
		// backward in its own space at 20 units per second, so a 0.5 s punch knockback covers
		// about 10 units.
		if (movetoback > 0f)
		{
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * Time.deltaTime * 20f);
		}
		if (movetoback < 0f)
		{
			movetoback = 0f;
		}
		// This is the lunge after Attack. The run clip stops and the body moves forward at half
		// speed, unless last step's probe fan found something within 0.5 units.
		if (atkmovetimer > 0f)
		{
			atkmovetimer -= Time.deltaTime;
			anim.Stop("dash_001");
			if (!control)
			{
				transform.position = transform.position + transform.forward * Time.deltaTime * speed / 2f;
			}
		}
		if (atkmovetimer < 0f)
		{
			atkmovetimer = 0f;
		}
		if (Hitsresistencia <= 0)
		{
			Stunned = true;
		}
		// stunnedTime is consumed only while stunned and resets to 1 s once it goes negative, so
		// only the first stun uses the inspector value.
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
		// The fourth counted attack forces a 0.3 s combo pause, replacing the cooldown Update had
		// just set.
		if (AttackHits == 4)
		{
			AttackHits = 0;
			ComboAttackTimer = 0.3f;
		}
		if (Hitsresistencia <= 0 && recompor < 0f)
		{
			Hitsresistencia = 4;
		}
		// Recovery example: with recomportime 2 and one hit taken, recompor runs from 2 to below 0
		// in about 2 s. The guard then refills to 4, and the block below reloads recompor in the
		// same step.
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
		// dashtime is not counted down here. It keeps the value Update gave it while pressed1
		// stays true, so a dash lasts as long as the button is held, or until AttackPunch clears
		// pressed1.
		if (pressed1 && dashtime > 0f)
		{
			berserkermode = true;
			transform.position = transform.position + transform.forward * Time.deltaTime * dashspeed;
			dashobj.active = true;
		}
		// Setting -0.1 sends the release through the teardown block below in the same step.
		if (!pressed1)
		{
			dashtime = -0.1f;
		}
		if (dashtime < 0f)
		{
			berserkermode = false;
			dashtime = 0f;
			dashobj.active = false;
		}
		if (hitado > 0f)
		{
			hitado -= Time.deltaTime;
		}
		if (hitado < 0f)
		{
			hitado = 0f;
		}
		if (kiblasttimer > 0f)
		{
			kiblasttimer -= Time.deltaTime;
		}
		if (kiblasttimer < 0f)
		{
			kiblasttimer = 0f;
		}
		// This block runs after the dash teardown, so during a special berserkermode stays on even
		// when the dash block has just turned it off.
		if (especialtime > 0f)
		{
			especialtime -= Time.deltaTime;
			berserkermode = true;
		}
		if (especialtime < 0f)
		{
			especialtime = 0f;
			berserkermode = false;
		}
		// hitado is a short hit-stun: 0.1 s after a punch, 0.2 s after a blast or special. During
		// it, walking and dash punches are skipped.
		if (hitado == 0f && !Stunned)
		{
			if (!pressed && attacktimer == 0f && ComboAttackTimer == 0f && (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0f || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0f))
			{
				if (dashtime == 0f && especialtime == 0f)
				{
					if (!control)
					{
						// The step length is speed / 100 whatever the stick tilt, so speed 10
						// moves 0.1 units per physics step. The step is skipped while control
						// reports something close ahead.
						transform.position = transform.position + movement.normalized / 100f * speed;
					}
					anim.Play("dash_001");
				}
				movemento = true;
			}
			rotation = transform.rotation;
			rotation.x = 0f;
			transform.rotation = rotation;
			rotation = transform.rotation;
			rotation.z = 0f;
			transform.rotation = rotation;
			// Dash punch: the first ray of the fan that hits within raydist on layermask plays
			// PowerPunch, schedules the HitPunch spawn, blocks further punches for 0.5 s and
			// halves dashspeed. punched limits this to one punch per step.
			if (pressed1 && dashtime > 0f && attacktimer == 0f)
			{
				bool punched = false;
				for (int i = 0; i < 11; i++)
				{
					Debug.DrawRay(targetray.position, punchDirection * hit.distance, Color.green);
					if (!punched && Physics.Raycast(targetray.position, punchDirection, out hit, raydist, layermask))
					{
						anim.CrossFade("PowerPunch");
						anim["PowerPunch"].speed = 2f;
						Debug.Log("Hit");
						StartCoroutine(AttackPunch());
						attacktimer = 0.5f;
						dashspeed /= 2f;
						punched = true;
					}
					punchDirection = stepAngle * punchDirection;
				}
			}
		}
		// Facing follows the stick even during hit-stun, but not while stunned or in the 0.5 s
		// after a dash punch.
		if (!Stunned && attacktimer == 0f && movement != Vector3.zero)
		{
			transform.rotation = Quaternion.LookRotation(movement);
		}
		// control is set by the first ray and then only raised by later rays, so after the loop it
		// is true when any ray found something close.
		for (int j = 0; j < 11; j++)
		{
			Debug.DrawRay(targetray.position, probeDirection * hit.distance, Color.green);
			if (Physics.Raycast(targetray.position, probeDirection, out hit, 0.5f, layermask))
			{
				// dist keeps the player's distance to the hit point of the last ray in the fan
				// that hit.
				dist = Vector3.Distance(hit.point, transform.position);
				control = true;
			}
			else if (j == 0)
			{
				control = false;
			}
			probeDirection = stepAngle * probeDirection;
		}
	}

	public virtual void Update()
	{
		// On Dash release, clearing pressed1 ends the dash in the next FixedUpdate, and chargeatk
		// starts again from zero.
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			chargeatk = 0f;
			dashtime = -0.1f;
			pressed1 = false;
		}
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			// Releasing Kiblast lets walking resume, since FixedUpdate skips walking while pressed
			// is true.
			pressed = false;
		}
		if (!Stunned)
		{
			if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash"))
			{
				pressed1 = true;
			}
			// pressed1 is set only on the button's down frame. After AttackPunch clears it, a held
			// button re-arms dashtime here, but FixedUpdate drops it again, so a new dash needs a
			// fresh press.
			if (dashtime == 0f)
			{
				if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))
				{
					anim.CrossFade("dash_001");
					dashspeed = 30f;
					dashtime = dashtimecooldown;
				}
				else
				{
					pressed1 = false;
				}
			}
			// Holding Attack repeats an attack each time ComboAttackTimer reaches zero. AttackHits
			// counts only while chargeatk is under 0.15. Integer Random.Range excludes the upper
			// bound, so randanim is 0 to 3.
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
			// pressed stays true until the button is released, which blocks walking. kiblasttimer
			// spaces out the blasts.
			if (kiblasttimer == 0f && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast"))
			{
				pressed = true;
				anim.CrossFade("Kiblast");
				anim["Kiblast"].speed = 1f;
				kiblasttimer = kiblastcooldown;
				KiBlast();
			}
			if (attacktimer == 0f && especialtime == 0f && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial"))
			{
				Debug.Log("aaasasas");
				anim.CrossFade("FinalFlash");
				anim["FinalFlash"].speed = 1f;
				especialtime = especialcooldown;
				StartCoroutine(Especial());
			}
			if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause"))
			{
				// Debug.Break pauses the editor.
				Debug.Break();
			}
		}
	}

	/// <summary>
	/// Unity runs OnTriggerEnter as a coroutine here, so the waits below delay only this hit's
	/// cleanup. Each hit is recognised by the other object's name.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int impulsetime = default(int);
		if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
		{
			hitado = 0.1f;
			Hitsresistencia--;
			if (Hitsresistencia == 0)
			{
				Stunned = true;
			}
			if (!Stunned)
			{
				movetoback = 0.5f;
				yield return new WaitForSeconds(0.05f);
				transform.parent = null;
			}
			// Stunned is read again after the wait above, so if it became true meanwhile, this
			// branch runs too. While berserkermode is on, impulsetime stays 0. Otherwise
			// tempodeimpulso is cut to whole seconds, so 1.8 waits 1 s.
			if (Stunned)
			{
				movetoback = 0.05f;
				if (!berserkermode)
				{
					impulsetime = (int)colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
				}
				yield return new WaitForSeconds((float)impulsetime);
				transform.parent = null;
			}
		}
		// hits lets only the first blast contact through until the final 0.1 s wait sets it back
		// to zero.
		if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
		{
			movetoback = 0.03f;
			hitado = 0.2f;
			if (!berserkermode)
			{
				anim.CrossFade("Hit");
			}
			impulsetime = (int)colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
			yield return new WaitForSeconds((float)impulsetime);
			transform.parent = null;
			hits++;
		}
		if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
		{
			movetoback = 1f;
			hitado = 0.2f;
			Stunned = true;
			if (!berserkermode)
			{
				anim.CrossFade("HitImpact");
			}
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

	/// <summary>
	/// HitPunch appears 0.3 s after the dash punch starts, and clearing pressed1 then ends the
	/// dash.
	/// </summary>
	public virtual System.Collections.IEnumerator AttackPunch()
	{
		yield return new WaitForSeconds(0.3f);
		UnityEngine.Object.Instantiate<GameObject>(HitPunch, target.transform.position, target.transform.rotation);
		pressed1 = false;
		yield break;
	}

	/// <summary>
	/// Sets the lunge timer that FixedUpdate reads. It plays one of four clips at 5x speed, chosen
	/// by the randanim Update just rolled, and spawns HitPunch1 at once.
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

	/// <summary>
	/// Keeps berserkermode on for 3 s: the especial object spawns after 2 s and the flag drops 1 s
	/// later. Meanwhile a positive especialtime in FixedUpdate also forces the flag on.
	/// </summary>
	public virtual System.Collections.IEnumerator Especial()
	{
		berserkermode = true;
		yield return new WaitForSeconds(2f);
		GameObject atk = UnityEngine.Object.Instantiate<GameObject>(especial, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(1f);
		berserkermode = false;
		yield break;
	}

	public virtual void Main()
	{
	}

	/// <summary>
	/// True when last step's probe fan found a layermask object within 0.5 units. It suppresses
	/// walking and lunging.
	/// </summary>
	public bool control;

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

	public GameObject especial;

	public int randanim;

	/// <summary>
	/// Punches left before a stun. It is refilled to 4.
	/// </summary>
	public int Hitsresistencia;

	public int hits;

	public float recompor;

	public float recomportime;

	public bool Stunned;

	public float stunnedTime;

	public float hitado;

	public Vector3 movement;

	public float chargeatk;

	public float atkmovetimer;

	public float atkmovecooldown;

	public bool berserkermode;

	public float kiblasttimer;

	public float kiblastcooldown;

	public float especialtime;

	public float especialcooldown;

	public bool pressed;

	public bool pressed1;

	public float movetoback;

	public float dist;

	public Quaternion startingAngle = Quaternion.AngleAxis(-60f, Vector3.up);

	/// <summary>
	/// This rotation is applied after every ray in both fans.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
}
