/*
 * Runs a player-controlled fighter. Update reads buttons: it arms the dash, probes for projectiles
 * to reflect and starts the combo, ki blast and special coroutines. FixedUpdate counts the shared
 * float timers down by deltaTime and clamps them at zero, moves the transform, regenerates energy
 * and copies timers and flags into CharacterAnimator. Many actions start only when their timers
 * are exactly zero, so that clamp is what re-enables input. OnTriggerEnter applies damage and
 * knockback from enemy impulse colliders. Control stays off until Start's 2-second wait ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class GotenksPlayerAnimatorNew : MonoBehaviour
{
	/// <summary>
	/// Master gate for input and most movement; false during Start's first 2 s, while falling and
	/// once destroyed.
	/// </summary>
	public bool control;

	public bool atacando;

	/// <summary>
	/// Health; FixedUpdate caps it at 6, and at 0 or below the object is destroyed after 1 s.
	/// </summary>
	public int vida;

	/// <summary>
	/// Energy in 0..100; regenerates at 7.5 per second once charging starts.
	/// </summary>
	public float energia;

	/// <summary>
	/// Countdown in seconds before regeneration begins while energy is below 100; reset to 3 each
	/// time charging starts.
	/// </summary>
	public float delaytocharge;

	public bool charge;

	/// <summary>
	/// Index 1 is the cost of one ki blast, 2 the drain per second while dashing, 3 the cost of a
	/// special; the array needs at least 4 entries.
	/// </summary>
	public int[] gastoEnergy;

	public Transform Player;

	public Transform myTransform;

	public Animator anim;

	/// <summary>
	/// Stagger time; while positive, most actions are blocked and atacando is cleared each step.
	/// </summary>
	public float invuneravel;

	public float invunecooldown;

	/// <summary>
	/// Poise counter: punches take 4, ki blasts 1, specials 4; below zero it refills to
	/// resistenciavalue and starts a stagger.
	/// </summary>
	public int resistencia;

	public int resistenciavalue;

	public float recomporresisttimer;

	public float resistenciacooldown;

	public float speed;

	public float rotspeed;

	public float dashspeed;

	public GameObject target;

	public Transform targetray;

	public float raydist;

	public float inattacktimer;

	public float combotimer;

	public float combocooldown;

	public GameObject comboObj;

	public float dashtimer;

	public float dashcooldown;

	public GameObject dashObj;

	public GameObject dasheffectobj;

	public float afterPP;

	public float afterPPcooldown;

	public float kiblasttimer;

	public float kiblastcooldown;

	public GameObject kiblastObj;

	public float especialtimer;

	public float especialcooldown;

	public GameObject especialObj;

	public GameObject[] especialObjAnim;

	/// <summary>
	/// Knockback time left; while positive the body is pushed back at movetobackforce units per
	/// second.
	/// </summary>
	public float movetoback;

	/// <summary>
	/// Index 0 is the knockback length for punch and ki blast hits, index 1 for special hits.
	/// </summary>
	public float[] movetobackcooldown;

	public float movetobackforce;

	public float rodaraocolidirTime;

	public float rodaraocolidirCooldown;

	public float atacipationactiontime;

	public float[] atacipationactioncooldown;

	public int wait;

	public float scapetimer;

	public float scapecooldown;

	public float jumpbacktimer;

	public float jumpbackcooldown;

	public float slide;

	public float slidecooldown;

	/// <summary>
	/// While positive, stagger is cancelled every step and punch and ki blast hits are ignored.
	/// </summary>
	public float Berserker;

	public float Berserkercooldown;

	public bool destroyed;

	public GameObject destroyedObj;

	public float dist;

	public float distMax;

	public float distMin;

	public bool pressed;

	public bool pressed1;

	public int randomattack;

	public LayerMask layermask;

	/// <summary>
	/// 5 degrees about the up axis; each dash probe ray is the previous one turned by this, so 11
	/// rays span 0 to 50 degrees.
	/// </summary>
	public Quaternion stepAngle;

	public Vector3 InitialRotaion;

	public Vector3 poss;

	public Vector3 pointtomove;

	public float disttopoint;

	public float rot;

	public Vector3 posplayer;

	public float newdist;

	public Vector3 movement;

	public GameObject groundeffect;

	public GameObject[] punchseffects;

	public GameObject speedbody;

	public bool pressionaranalogico;

	public float releasetimer;

	public int release;

	public GameObject slideeefect;

	public float dashantecipationtimer;

	public int dashantecipation;

	public GameObject dashantecipationeffect;

	public GameObject morteControll;

	public ExSpeedLines exCanvas;

	public float clossestenemyTime;

	/// <summary>
	/// Set by OnTriggerEnter and cleared 0.05 s later, so further triggers in that window do no
	/// damage.
	/// </summary>
	public int hits;

	public LayerMask layermask2;

	public GameObject[] attack;

	public float raydist2;

	/// <summary>
	/// Same 5-degree step for the reflect probe, whose 20 rays span 0 to 95 degrees.
	/// </summary>
	public Quaternion stepAngle2;

	public GameObject destroymagia;

	public GameObject effect;

	public float reflecttime;

	public float reflectcooldown;

	public bool reflect;

	public GameObject[] reflectpoints;

	public GameObject groundSmokeSlide;

	public GameObject RockCrushHitImpact;

	public int callrockcrush;

	/// <summary>
	/// Set by a DeadZone trigger; frees the vertical position and runs the fall motion.
	/// </summary>
	public bool caindo;

	public Vector3 caindoRotation;

	/// <summary>
	/// 0 until the fall starts, then 1 to tumble forward or 2 to tumble backward; once chosen it
	/// never changes.
	/// </summary>
	public int caidoDirection;


	public GotenksPlayerAnimatorNew()
	{
		stepAngle = Quaternion.AngleAxis((float)5, Vector3.up);
		stepAngle2 = Quaternion.AngleAxis((float)5, Vector3.up);
	}

	/// <summary>
	/// The 2-second wait at the end keeps control off while the scene settles; the lookups assume
	/// the Player-tagged object has all the named children.
	/// </summary>
	public virtual System.Collections.IEnumerator Start()
	{
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = GetComponent<Animator>();
		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
		slideeefect = Player.transform.Find("effectslide").gameObject;
		if (speedbody == null)
		{
			speedbody = Player.transform.Find("BodyNormal").gameObject;
		}
		// punchseffects needs at least 4 slots; slots 2 and 3 hold the same objects as 0 and 1, so
		// turning off the first two hides all four.
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[0].active = false;
		punchseffects[1].active = false;
		// reflectpoints needs at least 3 slots, because Reflect picks an index from 0 to 2.
		reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
		reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
		reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		control = false;
		yield return new WaitForSeconds((float)2);
		control = true;
	}

	public virtual void FixedUpdate()
	{
		bool ovj = true;
		// These values are copied before this step's timers change, so the animator sees the
		// values left by the previous step.
		GetComponent<CharacterAnimator>().timers[1] = combotimer;
		GetComponent<CharacterAnimator>().timers[2] = dashtimer;
		GetComponent<CharacterAnimator>().timers[3] = kiblasttimer;
		GetComponent<CharacterAnimator>().timers[4] = especialtimer;
		GetComponent<CharacterAnimator>().timers[5] = dashantecipationtimer;
		GetComponent<CharacterAnimator>().timers[6] = recomporresisttimer;
		GetComponent<CharacterAnimator>().timers[7] = movement.magnitude;
		GetComponent<CharacterAnimator>().analogicoprecionado = pressionaranalogico;
		GetComponent<CharacterAnimator>().timers[8] = movetoback;
		GetComponent<CharacterAnimator>().timers[9] = movetoback;
		GetComponent<CharacterAnimator>().dashprecionado = pressed1;
		GetComponent<CharacterAnimator>().kiblastprecionado = pressed;
		GetComponent<CharacterAnimator>().reflect = reflect;
		// Health and energy are stored under the keys Vida and Energia every physics step.
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		myTransform = transform;
		// Height is pinned to a fixed value unless falling, so only a fall can change y.
		if (!caindo)
		{
			transform.position = new Vector3(transform.position.x, (float)-1.53, transform.position.z);
		}
		transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, (float)0, transform.rotation.w);
		transform.rotation = new Quaternion((float)0, transform.rotation.y, transform.rotation.z, transform.rotation.w);
		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			// The tumble direction is chosen on the first falling step: forward when no knockback
			// is running.
			if (movetoback == (float)0)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 1;
				}
				if (caidoDirection == 1)
				{
					float forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / (float)2);
					transform.eulerAngles = new Vector3(forwardTilt, transform.eulerAngles.y, transform.eulerAngles.z);
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			// Backward when knocked back or destroyed; re-setting movetoback to 1 each step keeps
			// the knockback push further down running as well.
			if (movetoback > (float)0 || destroyed == ovj)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 2;
				}
				if (caidoDirection == 2)
				{
					movetoback = 1;
					float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / (float)2);
					transform.eulerAngles = new Vector3(backwardTilt, transform.eulerAngles.y, transform.eulerAngles.z);
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
			}
		}
		Vector3 fwd = targetray.forward;
		RaycastHit hit = default(RaycastHit);
		float h = CrossPlatformInputManager.GetAxis("Horizontal");
		float v = CrossPlatformInputManager.GetAxis("Vertical");
		// Movement is scaled by deltaTime and speed; later code uses only its direction for
		// facing, and its magnitude goes to the animator.
		movement = new Vector3(h * Time.deltaTime * speed, (float)0, v * Time.deltaTime * speed);
		clossestenemy clossestenemy = GetComponent<clossestenemy>();
		// While a reflect runs, the animator is told the combo timer is 0, overriding the value
		// copied above.
		if (reflecttime > (float)0)
		{
			reflecttime -= Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator>().timers[1] = (float)0;
		}
		if (reflecttime < (float)0)
		{
			reflecttime = (float)0;
			reflect = false;
		}
		// Example: energy at 80 waits 3 s, then gains 7.5 per second, reaching 100 after about 2.7
		// s, where charging stops and the value is clamped.
		if (!charge)
		{
			if (energia < (float)100)
			{
				delaytocharge -= Time.deltaTime;
				if (delaytocharge < (float)0)
				{
					charge = true;
					delaytocharge = 3;
				}
			}
		}
		if (charge)
		{
			energia += Time.deltaTime * (float)15 / (float)2;
		}
		if (energia > (float)100)
		{
			charge = false;
			energia = (float)100;
		}
		// Running out of energy also releases the dash hold.
		if (energia < (float)0)
		{
			energia = (float)0;
			pressed1 = false;
		}
		// Setting destroyed here drives the backward push below and turns off control.
		if (vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		if (vida >= 6)
		{
			vida = 6;
		}
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (!destroyed)
		{
			dist = Vector3.Distance(myTransform.position, Player.position);
			// Example: with resistenciavalue 5, two punches take it from 5 to 1 to -3, which
			// refills it and starts both the recovery and stagger timers.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (recomporresisttimer > (float)0)
			{
				recomporresisttimer -= Time.deltaTime;
			}
			if (recomporresisttimer < (float)0)
			{
				recomporresisttimer = (float)0;
			}
			if (invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < (float)0)
			{
				invuneravel = (float)0;
			}
			// After a power punch the body keeps drifting forward at a third of speed.
			if (afterPP > (float)0)
			{
				transform.Translate(Vector3.forward * speed / (float)3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if (afterPP < (float)0)
			{
				afterPP = (float)0;
			}
			if (control)
			{
				if (inattacktimer > (float)0)
				{
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < (float)0)
				{
					inattacktimer = (float)0;
				}
				// The combo lunges forward at a third of speed; the combo timer pauses while
				// staggered.
				if (invuneravel == (float)0 && combotimer > (float)0)
				{
					transform.Translate(Vector3.forward * speed / (float)3 * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				if (combotimer < (float)0)
				{
					combotimer = (float)0;
				}
				// During a ki blast the player can turn with the stick, and clossestenemy.especial
				// stays true until the timer ends.
				if (kiblasttimer > (float)0)
				{
					if (movement != Vector3.zero)
					{
						transform.rotation = Quaternion.LookRotation(movement);
					}
					kiblasttimer -= Time.deltaTime;
					clossestenemy.especial = true;
				}
				if (kiblasttimer < (float)0)
				{
					atacando = false;
					kiblasttimer = (float)0;
					clossestenemy.especial = false;
				}
				if (dashantecipationtimer > (float)0)
				{
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if (dashantecipationtimer < (float)0)
				{
					dashantecipationtimer = (float)0;
					dashantecipationeffect.active = false;
				}
				// The dash moves only after the 0.3 s anticipation has finished; it drains energy
				// per second and keeps Berserker topped up.
				if (invuneravel == (float)0 && pressed1 && dashtimer > (float)0 && dashantecipationtimer == (float)0)
				{
					energia -= Time.deltaTime * (float)gastoEnergy[2];
					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					int on = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					// fwd starts at targetray.forward and turns 5 degrees per ray; on makes only
					// the first hit start AttackPunch, which ends the dash.
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, fwd * raydist, Color.green);
						if (on == 0 && Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask))
						{
							StartCoroutine(AttackPunch());
							on = 1;
						}
						fwd = stepAngle * fwd;
					}
				}
				// Letting go of the dash ends it on the next check: -0.1 falls into the reset
				// branch below.
				// It waits while a special runs, which keeps its Berserker.
				if (!pressed1 && especialtimer == (float)0)
				{
					dashtimer = -0.1f;
				}
				// Clearing Berserker here means a released dash loses its immunity at once.
				if (dashtimer < (float)0)
				{
					Berserker = (float)0;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = (float)0;
				}
				// clossestenemyTime gives the special one second in which the stick can still turn
				// the body.
				if (especialtimer > (float)0)
				{
					if (clossestenemyTime < (float)0)
					{
						clossestenemyTime = (float)0;
					}
					if (clossestenemyTime > (float)0)
					{
						clossestenemyTime -= Time.deltaTime;
						if (movement != Vector3.zero)
						{
							transform.rotation = Quaternion.LookRotation(movement);
						}
					}
					especialtimer -= Time.deltaTime;
					clossestenemy.especial = true;
				}
				if (especialtimer < (float)0)
				{
					atacando = false;
					especialtimer = (float)0;
					clossestenemy.especial = false;
				}
				// Berserker forces the stagger to zero every step, so nothing can stagger the
				// player while it runs.
				if (Berserker > (float)0)
				{
					invuneravel = (float)0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < (float)0)
				{
					Berserker = (float)0;
				}
				if (jumpbacktimer > (float)0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < (float)0)
				{
					jumpbacktimer = (float)0;
				}
				// Ki blasts need 20 energy, so the hold is dropped below that.
				if (energia < (float)20 && pressed)
				{
					pressed = false;
				}
			}
		}
		// Knockback runs even without control or after destruction.
		if (movetoback > (float)0)
		{
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		// The end of a knockback clears the hit flags and re-arms the rock-crush effect.
		if (movetoback < (float)0)
		{
			movetoback = (float)0;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
			callrockcrush = 0;
		}
		// Spawns the rock-crush effect once, in the last 0.1 s of a knockback taken while
		// staggered; callrockcrush blocks repeats until the next knockback ends.
		if (callrockcrush == 0 && invuneravel > 0 && movetoback > (float)0 && movetoback < 0.1f)
		{
			callrockcrush++;
			GameObject obj = (GameObject)Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
			obj.transform.parent = transform;
		}
		// Walking always moves along the body's forward axis; the stick only sets the facing,
		// through the rotation at the end of this method.
		if (control && !destroyed && !atacando && invuneravel == (float)0 && !pressed && inattacktimer == (float)0 && dashantecipationtimer == (float)0)
		{
			if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
			{
				pressionaranalogico = true;
				release = 0;
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
			}
			else
			{
				pressionaranalogico = false;
			}
		}
		// Releasing the stick starts a 0.5 s slide effect once; release stays 1 until the stick is
		// pushed again.
		if (release == 0 && !pressionaranalogico)
		{
			releasetimer = 0.5f;
			release = 1;
		}
		// The slide countdown pauses while an attack is running.
		if (inattacktimer == (float)0 && releasetimer > (float)0)
		{
			slideeefect.active = true;
			releasetimer -= Time.deltaTime;
		}
		if (releasetimer < (float)0)
		{
			slideeefect.active = false;
			releasetimer = (float)0;
		}
		if (control && !destroyed && invuneravel == (float)0 && inattacktimer == (float)0 && movement != Vector3.zero)
		{
			transform.rotation = Quaternion.LookRotation(movement);
		}
	}

	public virtual void Update()
	{
		Vector3 fwd = targetray.forward;
		RaycastHit hit;
		hit = default(RaycastHit);
		// Button releases are handled outside the control gate, so letting go always ends a ki
		// blast hold or a dash.
		if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			pressed = false;
		}
		if (CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if (control && !destroyed && invuneravel == (float)0)
		{
			if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
			{
				pressed = false;
			}
			// Pressing dash starts the 0.3 s anticipation during which FixedUpdate holds the dash
			// in place.
			if (invuneravel == (float)0 && CrossPlatformInputManager.GetButtonDown("Dash"))
			{
				pressed1 = true;
				dashantecipationtimer = 0.3f;
			}
			// The dash timer starts only when no attack is running and energy is left; otherwise
			// the dash hold is dropped.
			if (dashtimer == (float)0 && inattacktimer == (float)0 && energia > (float)0)
			{
				if (CrossPlatformInputManager.GetButton("Dash"))
				{
					dashtimer = dashcooldown;
				}
				else
				{
					pressed1 = false;
				}
			}
			// Probes 20 rays for a projectile on layermask2; the first hit is reflected, and the
			// reflect time it sets stops the combo check below from firing in the same frame.
			if (combotimer == (float)0 && (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")))
			{
				int on = 0;
				for (int i = 0; i < 20; i++)
				{
					Debug.DrawRay(targetray.position, fwd * raydist2, Color.green);
					if (on == 0 && Physics.Raycast(targetray.position, fwd, out hit, raydist2, layermask2))
					{
						destroymagia = hit.transform.gameObject;
						Reflect();
						on = 1;
					}
					fwd = stepAngle2 * fwd;
				}
			}
			if (reflecttime == (float)0 && dashtimer == (float)0 && inattacktimer == (float)0 && combotimer == (float)0 && (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")))
			{
				StartCoroutine(Combo());
			}
			// kiblasttimer must be 0, so only one ki blast runs at a time; stopping the charge
			// restarts the regeneration delay.
			if (dashtimer == (float)0 && inattacktimer == (float)0 && kiblasttimer == (float)0 && !(energia < (float)20) && CrossPlatformInputManager.GetButton("Kiblast"))
			{
				charge = false;
				pressed = true;
				StartCoroutine(Kiblast());
			}
			// A special needs at least 50 energy and a new press, not a held button.
			if (dashtimer == (float)0 && especialtimer == (float)0 && inattacktimer == (float)0 && !(energia < (float)50) && CrossPlatformInputManager.GetButtonDown("Especial"))
			{
				charge = false;
				StartCoroutine(Especial());
			}
			if (CrossPlatformInputManager.GetButtonDown("Pause"))
			{
				Debug.Break();
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine so hits can be cleared 0.05 s after the trigger.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
			caindo = true;
		}
		// Example: health 5 becomes 7 here and is capped to 6 on the next physics step.
		if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
		{
			vida += 2;
		}
		if (invuneravel == (float)0)
		{
			// A punch hit needs no Berserker and no escape; the ground effect starts only if poise
			// was already spent before this hit.
			if (Berserker == (float)0 && scapetimer == (float)0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
			{
				control = false;
				combotimer = (float)0;
				if (resistencia <= 0)
				{
					StartCoroutine(Groundeffect());
				}
				vida -= 1;
				hits += 1;
				GetComponent<CharacterAnimator>().hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				Instantiate(groundSmokeSlide, transform.position, transform.rotation);
			}
			if (Berserker == (float)0 && scapetimer == (float)0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
			{
				if (resistencia <= 0)
				{
					StartCoroutine(Groundeffect());
				}
				resistencia -= 1;
				vida -= 1;
				hits += 1;
				GetComponent<CharacterAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// A special hit ignores Berserker and escape, cancels every running action and uses
			// the longer knockback.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
			{
				dashtimer = (float)0;
				combotimer = (float)0;
				especialtimer = (float)0;
				kiblasttimer = (float)0;
				scapetimer = (float)0;
				pressed = false;
				pressed1 = false;
				dasheffectobj.active = false;
				Berserker = (float)0;
				if (resistencia > 0)
				{
					StartCoroutine(Groundeffect());
				}
				resistencia -= 4;
				vida -= 1;
				hits += 1;
				GetComponent<CharacterAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}
		yield return new WaitForSeconds(0.05f);
		hits = 0;
	}

	/// <summary>
	/// combotimer and inattacktimer both start at combocooldown, which blocks new attacks and
	/// drives the forward lunge in FixedUpdate.
	/// </summary>
	public virtual System.Collections.IEnumerator Combo()
	{
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = default(int);
		if (control && invuneravel == (float)0)
		{
			GameObject combo = (GameObject)Instantiate(comboObj, transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		// Each of the four punches waits 0.1 s, shows its effect, and hides it 0.1 s later; a
		// punch is skipped if the fighter is destroyed or staggered.
		for (int i = 0; i < 4; i++)
		{
			if (!destroyed && invuneravel == (float)0)
			{
				speedbody.active = false;
				if (i == 0)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}
				if (i == 1)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}
				if (i == 2)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}
				if (i == 3)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = false;
				Debug.Log(randanim);
			}
		}
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Spawns the combo object at the target, then waits four times 0.2 s and another 0.5 s before
	/// clearing the attack state.
	/// </summary>
	public virtual System.Collections.IEnumerator Punchs()
	{
		combotimer = (float)0;
		int randanim = default(int);
		if (control && invuneravel == (float)0)
		{
			GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		int i = 0;
		while (i < 4)
		{
			yield return new WaitForSeconds(0.2f);
			randanim = UnityEngine.Random.Range(0, 4);
			i++;
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// The projectile spawns only after the full cooldown, and energy is spent only if control is
	/// still on and no stagger is running.
	/// </summary>
	public virtual System.Collections.IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == (float)0)
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= (float)gastoEnergy[1];
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Turning on Berserker protects the one-second wind-up; the projectile spawns and energy is
	/// spent only if control is on and no stagger is running.
	/// </summary>
	public virtual System.Collections.IEnumerator Especial()
	{
		clossestenemyTime = 1;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds((float)1);
		if (control && invuneravel == 0)
		{
			exCanvas.ExActive();
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// After 1 s, sets the dash timers and Berserker together.
	/// </summary>
	public virtual System.Collections.IEnumerator Dash()
	{
		yield return new WaitForSeconds((float)1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Ends the dash at once and holds the animator's power-punch flag for 0.5 s while afterPP
	/// carries the body forward.
	/// </summary>
	public virtual System.Collections.IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = (float)0;
		GetComponent<CharacterAnimator>().powerPunch = true;
		if (control && invuneravel == 0)
		{
			Instantiate(dashObj, transform.position, target.transform.rotation);
		}
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = (float)0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	public virtual System.Collections.IEnumerator MenosVida()
	{
		yield return new WaitForSeconds((float)1);
		Destroy(gameObject);
	}

	/// <summary>
	/// Spawns at wherever the fighter stands one second after the hit.
	/// </summary>
	public virtual System.Collections.IEnumerator Groundeffect()
	{
		yield return new WaitForSeconds((float)1);
		Instantiate(groundeffect, transform.position, transform.rotation);
	}

	/// <summary>
	/// Clears the animator's charge-release flag 0.3 s after enabling TransformationControl.
	/// </summary>
	public virtual System.Collections.IEnumerator Transformation()
	{
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
	}

	/// <summary>
	/// Faces against the projectile's forward direction, disables its collider, then destroys it;
	/// Random.Range(0, 3) picks point 0, 1 or 2 for the returned attack.
	/// </summary>
	public virtual void Reflect()
	{
		reflecttime = reflectcooldown;
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider>().enabled = false;
		Destroy(destroymagia);
		int rand = UnityEngine.Random.Range(0, 3);
		Instantiate(attack[1], reflectpoints[rand].transform.position, reflectpoints[rand].transform.rotation);
	}
}
