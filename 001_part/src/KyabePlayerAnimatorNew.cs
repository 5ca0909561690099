/*
 * Drives a player-controlled fighter each frame: walking, dashing into a power punch, punch
 * combos, ki blasts, a special attack, reflecting projectiles, taking hits, knockback, falling off
 * the stage and dying. Update reads button presses and starts attack coroutines. The coroutines
 * set countdown timers, and FixedUpdate counts them down, moves the body and regenerates energy.
 * Each step FixedUpdate also copies those timers and flags into the CharacterAnimator component on
 * the same object. OnTriggerEnter turns enemy hit volumes into lost life, lost resistance and
 * knockback. Health and energy are written to PlayerPrefs on every physics step.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class KyabePlayerAnimatorNew : MonoBehaviour
{
	public bool control;
	public bool atacando;
	public int vida;
	public float energia;
	public float delaytocharge;
	public bool charge;
	public int[] gastoEnergy;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	public float invuneravel;
	public float invunecooldown;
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
	public float movetoback;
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
	public int hits;
	public LayerMask layermask2;
	public GameObject[] attack;
	public float raydist2;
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
	public bool caindo;
	public Vector3 caindoRotation;
	public int caidoDirection;

	public KyabePlayerAnimatorNew()
	{
		// Each step of 5 degrees about the up axis fans the dash and reflect raycasts sideways
		// from targetray.forward.
		stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
		stepAngle2 = Quaternion.AngleAxis(5f, Vector3.up);
	}

	/// <summary>
	/// Runs as a coroutine. It finds the effect objects by child path under the object tagged
	/// "Player", so those children must exist. punchseffects must hold at least four slots and
	/// reflectpoints at least three. Control stays off for the first two seconds.
	/// </summary>
	public virtual IEnumerator Start()
	{
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100f;
		delaytocharge = 3f;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = GetComponent<Animator>();
		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
		slideeefect = Player.transform.Find("effectslide").gameObject;
		if (speedbody == null) speedbody = Player.transform.Find("BodyNormal").gameObject;
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[0].active = false;
		punchseffects[1].active = false;
		reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
		reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
		reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		control = false;
		yield return new WaitForSeconds(2f);
		control = true;
	}

	public virtual void FixedUpdate()
	{
		bool isTrue = true;
		// Publishes this step's timers before they are updated, so the animator sees last step's
		// values. Slots 8 and 9 both receive movetoback.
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
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		myTransform = this.transform;
		float forwardTilt;
		float backwardTilt;
		Vector3 rayDirection;
		RaycastHit rayHit = default(RaycastHit);
		float horizontal;
		float vertical;
		clossestenemy enemyFinder;
		// Unless falling, the height is pinned to -1.53 every step.
		if (!caindo)
		{
			float newAngle;
			Vector3 newPosition;
			newAngle = -1.53f;
			newPosition = this.transform.position;
			newPosition.y = newAngle;
			transform.position = newPosition;
		}
		int newAngleZ;
		Quaternion quaternionzz;
		newAngleZ = 0;
		quaternionzz = this.transform.rotation;
		quaternionzz.z = newAngleZ;
		this.transform.rotation = quaternionzz;
		int newAngleX;
		Quaternion quaternionxx;
		newAngleX = 0;
		quaternionxx = this.transform.rotation;
		quaternionxx.x = newAngleX;
		this.transform.rotation = quaternionxx;
		// Falling picks a direction once, through caidoDirection. Direction 1 (not being knocked
		// back) tilts forward and moves forward. Direction 2 (knocked back or destroyed) keeps
		// movetoback at 1 and slides backward. Once caidoDirection is non-zero, the other branch
		// no longer applies.
		if (caindo)
		{
			control = false;
			caindoRotation.y = this.transform.rotation.y;
			caindoRotation.z = this.transform.rotation.z;
			if (movetoback == 0)
			{
				if (caidoDirection == 0) caidoDirection = 1;
				if (caidoDirection == 1)
				{
					float newAngleX2;
					Vector3 newAnglesX;
					forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					newAngleX2 = forwardTilt;
					newAnglesX = transform.eulerAngles;
					newAnglesX.x = newAngleX2;
					transform.eulerAngles = newAnglesX;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if (movetoback > 0 || destroyed == isTrue)
			{
				if (caidoDirection == 0) caidoDirection = 2;
				if (caidoDirection == 2)
				{
					float newAngleX3;
					Vector3 newAnglesX2;
					movetoback = 1;
					backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					newAngleX3 = backwardTilt;
					newAnglesX2 = transform.eulerAngles;
					newAnglesX2.x = newAngleX3;
					transform.eulerAngles = newAnglesX2;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}
		rayDirection = targetray.forward;
		horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
		vertical = CrossPlatformInputManager.GetAxis("Vertical");
		// The deltaTime scaling doesn't matter for steering, because LookRotation only uses the
		// direction of this vector.
		movement = new Vector3(horizontal * Time.deltaTime * speed, 0f, vertical * Time.deltaTime * speed);
		enemyFinder = GetComponent<clossestenemy>();
		// Countdown pattern used throughout: decrement while positive, and the second check snaps
		// the overshoot back to exactly 0. Other code relies on that by comparing these timers
		// with == 0. While a reflect runs, the combo timer sent to the animator is forced to 0.
		if (!(reflecttime <= 0f))
		{
			reflecttime -= Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator>().timers[1] = 0f;
		}
		if (!(reflecttime >= 0f))
		{
			reflecttime = 0f;
			reflect = false;
		}
		// Regeneration starts 3 seconds after energy drops below 100 and then adds 7.5 per second.
		// For example, from 40 it takes 3 + 60/7.5 = 11 seconds to reach 100. Charging stops only
		// when the clamp at 100 is hit, or when a ki blast or special clears charge.
		if (!charge && !(energia >= 100f))
		{
			delaytocharge -= Time.deltaTime;
			if (!(delaytocharge >= 0f))
			{
				charge = true;
				delaytocharge = 3f;
			}
		}
		if (charge) energia += Time.deltaTime * 15f / 2f;
		if (!(energia <= 100f))
		{
			charge = false;
			energia = 100f;
		}
		// Running dry also releases a held dash. That makes dashtimer go negative below and ends
		// the dash.
		if (!(energia >= 0f))
		{
			energia = 0f;
			pressed1 = false;
		}
		// At zero life the object is marked destroyed and removed one second later by MenosVida.
		// Meanwhile it is pushed backward with control off.
		if (vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		if (vida >= 6) vida = 6;
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (!destroyed)
		{
			int punchStarted;
			dist = Vector3.Distance(myTransform.position, Player.position);
			// Resistance below zero refills it and grants invunecooldown seconds of
			// invulnerability. For example, with resistenciavalue 10, three punch hits give 10, 6,
			// 2, -2, which triggers this.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (!(recomporresisttimer <= 0f)) recomporresisttimer -= Time.deltaTime;
			if (!(recomporresisttimer >= 0f)) recomporresisttimer = 0f;
			if (!(invuneravel <= 0f))
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (!(invuneravel >= 0f)) invuneravel = 0f;
			// After a power punch the body glides forward at a third of walking speed for
			// afterPPcooldown seconds.
			if (!(afterPP <= 0f))
			{
				transform.Translate(Vector3.forward * speed / 3f * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if (!(afterPP >= 0f)) afterPP = 0f;
			if (control)
			{
				int rayIndex;
				if (!(inattacktimer <= 0f)) inattacktimer -= Time.deltaTime;
				if (!(inattacktimer >= 0f)) inattacktimer = 0f;
				if (invuneravel == 0 && !(combotimer <= 0f))
				{
					transform.Translate(Vector3.forward * speed / 3f * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				if (!(combotimer >= 0f)) combotimer = 0f;
				// While a ki blast winds up, the stick still steers the facing, and the enemy
				// finder is told a special is in progress.
				if (!(kiblasttimer <= 0f))
				{
					if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
					kiblasttimer -= Time.deltaTime;
					enemyFinder.especial = true;
				}
				if (!(kiblasttimer >= 0f))
				{
					atacando = false;
					kiblasttimer = 0f;
					enemyFinder.especial = false;
				}
				if (!(dashantecipationtimer <= 0f))
				{
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if (!(dashantecipationtimer >= 0f))
				{
					dashantecipationtimer = 0f;
					dashantecipationeffect.active = false;
				}
				// The dash moves only after the 0.3 second anticipation has run out, and it drains
				// gastoEnergy[2] per second. Nothing here counts dashtimer down, so it lasts until
				// the button is released, energy runs out or a punch or special hit ends it.
				// Eleven rays spaced 5 degrees apart cover a 50 degree fan. The first one to hit
				// layermask starts a single AttackPunch.
				if (invuneravel == 0 && pressed1 && !(dashtimer <= 0f) && dashantecipationtimer == 0)
				{
					energia -= Time.deltaTime * gastoEnergy[2];
					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					punchStarted = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					for (rayIndex = 0; rayIndex < 11; rayIndex++)
					{
						Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
						if (punchStarted == 0 && Physics.Raycast(targetray.position, rayDirection, out rayHit, raydist, layermask))
						{
							StartCoroutine(AttackPunch());
							punchStarted = 1;
						}
						rayDirection = stepAngle * rayDirection;
					}
				}
				// Releasing dash forces the timer negative so the clamp below ends the dash this
				// same step and clears Berserker and the dash effect.
				// It waits while a special runs, which keeps its Berserker.
				if (!pressed1 && especialtimer == 0f) dashtimer = -0.1f;
				if (!(dashtimer >= 0f))
				{
					Berserker = 0f;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0f;
				}
				// For the first clossestenemyTime seconds of a special (1 second, set by
				// Especial), the stick can still turn the body.
				if (!(especialtimer <= 0f))
				{
					if (!(clossestenemyTime >= 0f)) clossestenemyTime = 0;
					if (!(clossestenemyTime <= 0f))
					{
						clossestenemyTime -= Time.deltaTime;
						if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
					}
					especialtimer -= Time.deltaTime;
					enemyFinder.especial = true;
				}
				if (!(especialtimer >= 0f))
				{
					atacando = false;
					especialtimer = 0f;
					enemyFinder.especial = false;
				}
				// While Berserker runs, invulnerability is cancelled every step. OnTriggerEnter
				// also ignores punch and ki blast hits while it is non-zero.
				if (!(Berserker <= 0f))
				{
					invuneravel = 0f;
					Berserker -= Time.deltaTime;
				}
				if (!(Berserker >= 0f)) Berserker = 0f;
				if (!(jumpbacktimer <= 0f))
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (!(jumpbacktimer >= 0f)) jumpbacktimer = 0f;
				// Ki blast needs at least 20 energy to stay held.
				if (!(energia >= 20f) && pressed) pressed = false;
			}
		}
		// Knockback pushes backward at movetobackforce. When it ends, the animator hit flags clear
		// and the rock-crush effect is re-armed for the next knockback.
		if (!(movetoback <= 0f))
		{
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (!(movetoback >= 0f))
		{
			movetoback = 0f;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
			callrockcrush = 0;
		}
		// Spawns the rock-crush impact once per knockback, during its last 0.1 second and only
		// while invulnerable. It is parented so it follows the body.
		if (callrockcrush == 0 && !(invuneravel <= 0f) && !(movetoback <= 0f) && !(movetoback >= 0.1f))
		{
			GameObject once;
			callrockcrush++;
			once = (GameObject)Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
			once.transform.parent = transform;
		}
		// Walking is blocked by any attack, invulnerability, a held ki blast or dash anticipation.
		// When blocked, pressionaranalogico keeps its last value. Movement is always forward;
		// facing comes from the final line of this method.
		if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0)
		{
			if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
			{
				pressionaranalogico = true;
				release = 0;
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
			}
			else pressionaranalogico = false;
		}
		// Letting go of the stick starts a 0.5 second slide effect once per release. It only
		// counts down while no attack is active.
		if (release == 0 && !pressionaranalogico)
		{
			releasetimer = 0.5f;
			release = 1;
		}
		if (inattacktimer == 0 && !(releasetimer <= 0f))
		{
			slideeefect.active = true;
			releasetimer -= Time.deltaTime;
		}
		if (!(releasetimer >= 0f))
		{
			slideeefect.active = false;
			releasetimer = 0f;
		}
		if (control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
	}

	public virtual void Update()
	{
		Vector3 rayDirection = targetray.forward;
		RaycastHit rayHit;
		rayHit = default(RaycastHit);
		// Button releases are handled before the control check, so they still clear dash and ki
		// blast state during stuns.
		if (CrossPlatformInputManager.GetButtonUp("Kiblast")) pressed = false;
		if (CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if (control && !destroyed && invuneravel == 0)
		{
			if (invuneravel == 0 && CrossPlatformInputManager.GetButtonDown("Dash"))
			{
				pressed1 = true;
				dashantecipationtimer = 0.3f;
			}
			// Holding Dash arms dashtimer only when idle and with energy left; otherwise the held
			// flag is dropped.
			if (dashtimer == 0 && inattacktimer == 0 && !(energia <= 0f))
			{
				if (CrossPlatformInputManager.GetButton("Dash")) dashtimer = dashcooldown;
				else pressed1 = false;
			}
			// Attack first tries to reflect. Twenty rays spaced 5 degrees apart cover a 95 degree
			// fan against layermask2, and at most one projectile is reflected per frame.
			if (combotimer == 0)
			{
				if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
				{
					int reflected;
					reflected = 0;
					for (int rayIndex = 0; rayIndex < 20; rayIndex++)
					{
						Debug.DrawRay(targetray.position, rayDirection * raydist2, Color.green);
						if (reflected == 0 && Physics.Raycast(targetray.position, rayDirection, out rayHit, raydist2, layermask2))
						{
							destroymagia = rayHit.transform.gameObject;
							Reflect();
							reflected = 1;
						}
						rayDirection = stepAngle2 * rayDirection;
					}
				}
			}
			// Reflect sets reflecttime in the same frame, so a successful reflect prevents the
			// combo from starting.
			if (reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
			{
				if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")) StartCoroutine(Combo());
			}
			// Ki blast requires 20 energy and is re-triggered only after kiblasttimer returns to
			// 0. The special requires 50 energy and a fresh press. Both stop regeneration, and
			// their cost is charged later by the coroutine.
			if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && !(energia < 20f))
			{
				if (CrossPlatformInputManager.GetButton("Kiblast"))
				{
					charge = false;
					pressed = true;
					StartCoroutine(Kiblast());
				}
			}
			if (dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && !(energia < 50f))
			{
				if (CrossPlatformInputManager.GetButtonDown("Especial"))
				{
					charge = false;
					StartCoroutine(Especial());
				}
			}
			if (CrossPlatformInputManager.GetButtonDown("Pause")) Debug.Break();
		}
	}

	/// <summary>
	/// Runs as a coroutine. hits stays non-zero for 0.05 seconds, so overlapping triggers in that
	/// window count as one hit and also block life pickups. A punch costs 4 resistance and a ki
	/// blast 1; both knock back for movetobackcooldown[0].
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
			caindo = true;
		}
		if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit") vida += 2;
		if (invuneravel == 0)
		{
			// The ground effect here spawns only if resistance was already used up before this
			// hit.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
			{
				control = false;
				combotimer = 0f;
				if (resistencia <= 0) StartCoroutine(Groundeffect());
				vida--;
				hits++;
				GetComponent<CharacterAnimator>().hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				Instantiate(groundSmokeSlide, transform.position, transform.rotation);
			}
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
			{
				if (resistencia <= 0) StartCoroutine(Groundeffect());
				resistencia--;
				vida--;
				hits++;
				GetComponent<CharacterAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// A special hit ignores Berserker and escape, cancels every running action and knocks
			// back for movetobackcooldown[1], so that array needs two entries. Here the ground
			// effect spawns only while resistance is still positive.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
			{
				dashtimer = 0f;
				combotimer = 0f;
				especialtimer = 0f;
				kiblasttimer = 0f;
				scapetimer = 0f;
				pressed = false;
				pressed1 = false;
				dasheffectobj.active = false;
				Berserker = 0f;
				if (resistencia > 0) StartCoroutine(Groundeffect());
				resistencia -= 4;
				vida--;
				hits++;
				GetComponent<CharacterAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}
		yield return new WaitForSeconds(0.05f);
		hits = 0;
	}

	/// <summary>
	/// The timers are set before the first wait, so Update won't start another combo. There are
	/// four punches, each 0.1 seconds hidden and 0.1 seconds shown, for 0.8 seconds in total. Any
	/// punch is skipped once the fighter is destroyed or invulnerable.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		int randanim;
		combotimer = combocooldown;
		inattacktimer = combotimer;
		randanim = default(int);
		if (control && invuneravel == 0)
		{
			GameObject combo = (GameObject)Instantiate(comboObj, transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		for (int r = 0; r < 4; r++)
		{
			if (!destroyed && invuneravel == 0)
			{
				speedbody.active = false;
				if (r == 0)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				if (r == 1)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				if (r == 2)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				if (r == 3)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = false;
				Debug.Log(randanim);
			}
		}
		// The body effect is restored and atacando is cleared half a second after the punches.
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	public virtual IEnumerator Punchs()
	{
		combotimer = 0f;
		if (control && invuneravel == 0)
		{
			GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		int r = 0;
		while (r < 4)
		{
			yield return new WaitForSeconds(0.2f);
			r++;
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// The shot and its gastoEnergy[1] cost happen only after kiblastcooldown seconds, and only if
	/// control is on and the fighter isn't invulnerable then. A hit during the windup cancels both.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0)
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Berserker starts right away, so the one second windup is protected from punch and ki blast
	/// hits. The effect, projectile and gastoEnergy[3] cost follow after it.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		clossestenemyTime = 1;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1f);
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
	/// Starts a dash after one second, with Berserker and the action lock both set.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		yield return new WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Ends the dash right away and drops the held flag, so the dash branch in FixedUpdate stops.
	/// Then it raises the animator's powerPunch flag for half a second while afterPP glides the
	/// body forward.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = 0f;
		GetComponent<CharacterAnimator>().powerPunch = true;
		if (control && invuneravel == 0) Instantiate(dashObj, transform.position, target.transform.rotation);
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	public virtual IEnumerator MenosVida()
	{
		yield return new WaitForSeconds(1f);
		Destroy(gameObject);
	}

	public virtual IEnumerator Groundeffect()
	{
		yield return new WaitForSeconds(1f);
		Instantiate(groundeffect, transform.position, transform.rotation);
	}

	/// <summary>
	/// Enables TransformationControl, then clears the animator's chargeRelease flag 0.3 seconds
	/// later.
	/// </summary>
	public virtual IEnumerator Transformation()
	{
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
	}

	/// <summary>
	/// Turns to face back along the projectile's path. It then removes the projectile, with its
	/// collider disabled first, and fires attack[1] from one of the three reflect points;
	/// Random.Range with int bounds yields 0, 1 or 2. reflecttime then blocks combos and sets the
	/// animator's reflect flag.
	/// </summary>
	public virtual void Reflect()
	{
		reflecttime = reflectcooldown;
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider>().enabled = false;
		Destroy(destroymagia);
		int pointIndex;
		pointIndex = UnityEngine.Random.Range(0, 3);
		Instantiate(attack[1], reflectpoints[pointIndex].transform.position, reflectpoints[pointIndex].transform.rotation);
	}
}
