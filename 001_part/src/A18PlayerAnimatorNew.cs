/*
 * Drives a player character: Update turns button input into actions, and FixedUpdate runs the
 * countdowns, energy regeneration, movement, knockback and falling. Actions work by setting a
 * timer to a cooldown, either directly in Update or inside a coroutine; FixedUpdate then lowers
 * each timer by Time.deltaTime and clamps it at zero, and most actions start only while the
 * relevant timers are exactly zero. Each physics step copies timers and flags into a
 * CharacterAnimator on the same object and writes life and energy to PlayerPrefs. Trigger contacts
 * apply damage, resistance loss and knockback, and the hits counter blocks further damage until
 * 0.05 s after a hit lands.
 */
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine;

[System.Serializable]
public class A18PlayerAnimatorNew : MonoBehaviour
{
	/// <summary>
	/// Gates input and most of FixedUpdate's timer handling; it is false for the first 2 s after
	/// Start, while falling and once destroyed.
	/// </summary>
	public bool control = false;

	public bool atacando = false;

	/// <summary>
	/// Life, capped at 6 each physics step; at zero or below the object is flagged destroyed and
	/// removed through MenosVida.
	/// </summary>
	public int vida = 0;

	/// <summary>
	/// Energy, kept between 0 and 100 by FixedUpdate; ki blasts need 20 and specials need 50 to
	/// start.
	/// </summary>
	public float energia = 0;

	/// <summary>
	/// Seconds that must pass while not charging and below 100 energy before regeneration begins;
	/// reset to 3 each time it fires.
	/// </summary>
	public float delaytocharge = 0f;

	public bool charge = false;

	/// <summary>
	/// Read at index 1 (ki blast cost), 2 (dash drain per second) and 3 (special cost), so it needs
	/// at least four entries.
	/// </summary>
	public int[] gastoEnergy = null;

	public Transform Player = null;

	public Transform myTransform = null;

	public Animator anim = null;

	/// <summary>
	/// While above zero, movement, new actions and damage from triggers are blocked and atacando is
	/// cleared; set from invunecooldown when resistencia drops below zero.
	/// </summary>
	public float invuneravel = 0f;

	public float invunecooldown = 0f;

	/// <summary>
	/// Reduced by hits; once it goes negative FixedUpdate refills it from resistenciavalue and
	/// starts recomporresisttimer and invuneravel.
	/// </summary>
	public int resistencia = 0;

	public int resistenciavalue = 0;

	public float recomporresisttimer = 0f;

	public float resistenciacooldown = 0f;

	public float speed = 0f;

	public float rotspeed = 0f;

	public float dashspeed = 0f;

	public GameObject target = null;

	public Transform targetray = null;

	public float raydist = 0f;

	/// <summary>
	/// While positive, stick movement, turning and new dash, ki blast, special and combo starts are
	/// blocked.
	/// </summary>
	public float inattacktimer = 0f;

	public float combotimer = 0f;

	public float combocooldown = 0f;

	public GameObject comboObj = null;

	public float dashtimer = 0f;

	public float dashcooldown = 0f;

	public GameObject dashObj = null;

	public GameObject dasheffectobj = null;

	/// <summary>
	/// After a power punch the character keeps drifting forward at speed/3 until this runs out.
	/// </summary>
	public float afterPP = 0f;

	public float afterPPcooldown = 0f;

	public float kiblasttimer = 0f;

	public float kiblastcooldown = 0f;

	public GameObject kiblastObj = null;

	public float especialtimer = 0f;

	public float especialcooldown = 0f;

	public GameObject especialObj = null;

	public GameObject[] especialObjAnim = null;

	/// <summary>
	/// Knockback time left; while positive the body is pushed backward at movetobackforce, and when
	/// it ends the animator's hit flags are cleared.
	/// </summary>
	public float movetoback = 0f;

	/// <summary>
	/// Index 0 is the knockback length for punch and ki blast hits, index 1 for special hits.
	/// </summary>
	public float[] movetobackcooldown = null;

	public float movetobackforce = 0f;

	public float rodaraocolidirTime = 0f;

	public float rodaraocolidirCooldown = 0f;

	public float atacipationactiontime = 0f;

	public float[] atacipationactioncooldown = null;

	public int wait = 0;

	public float scapetimer = 0f;

	public float scapecooldown = 0f;

	public float jumpbacktimer = 0f;

	public float jumpbackcooldown = 0f;

	public float slide = 0f;

	public float slidecooldown = 0f;

	/// <summary>
	/// While positive it holds invuneravel at zero and makes punch and ki blast triggers deal no
	/// damage; refreshed every dash step and by Especial.
	/// </summary>
	public float Berserker = 0f;

	public float Berserkercooldown = 0f;

	public bool destroyed = false;

	public GameObject destroyedObj = null;

	public float dist = 0f;

	public float distMax = 0f;

	public float distMin = 0f;

	public bool pressed = false;

	public bool pressed1 = false;

	public int randomattack = 0;

	public LayerMask layermask = default(LayerMask);

	/// <summary>
	/// Each of the 11 dash rays is rotated 5° about the up axis from the previous one, so the sweep
	/// spans 50° from targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5f, Vector3.up);

	public Vector3 InitialRotaion = default(Vector3);

	public Vector3 poss = default(Vector3);

	public Vector3 pointtomove = default(Vector3);

	public float disttopoint = 0f;

	public float rot = 0f;

	public Vector3 posplayer = default(Vector3);

	public float newdist = 0f;

	public Vector3 movement = default(Vector3);

	public GameObject groundeffect = null;

	public GameObject[] punchseffects = null;

	public GameObject speedbody = null;

	public bool pressionaranalogico = false;

	/// <summary>
	/// Drives the 0.5 s slide effect shown after the stick is released.
	/// </summary>
	public float releasetimer = 0f;

	/// <summary>
	/// Latch so releasetimer is armed only once per release; cleared again when the stick moves.
	/// </summary>
	public int release = 0;

	public GameObject slideeefect = null;

	public float dashantecipationtimer = 0f;

	public int dashantecipation = 0;

	public GameObject dashantecipationeffect = null;

	public GameObject morteControll = null;

	public ExSpeedLines exCanvas = null;

	/// <summary>
	/// During this first part of a special the character may still turn toward the stick direction.
	/// </summary>
	public float clossestenemyTime = 0f;

	/// <summary>
	/// Nonzero after a damaging trigger contact, blocking the damage branches and LifeFruit until
	/// OnTriggerEnter resets it 0.05 s later.
	/// </summary>
	public int hits = 0;

	public LayerMask layermask2 = default(LayerMask);

	public GameObject[] attack = null;

	public float raydist2 = 0f;

	/// <summary>
	/// Each of the 20 reflect rays turns 5° further, so the sweep spans 95° from targetray.forward.
	/// </summary>
	public Quaternion stepAngle2 = Quaternion.AngleAxis(5f, Vector3.up);

	public GameObject destroymagia = null;

	public GameObject effect = null;

	/// <summary>
	/// Reflect window; while positive reflect is true and a new combo cannot start.
	/// </summary>
	public float reflecttime = 0f;

	public float reflectcooldown = 0f;

	public bool reflect = false;

	public GameObject[] reflectpoints = null;

	public GameObject groundSmokeSlide = null;

	public GameObject RockCrushHitImpact = null;

	/// <summary>
	/// Latch so only one rock-crush effect spawns per knockback; reset when movetoback reaches
	/// zero.
	/// </summary>
	public int callrockcrush = 0;

	/// <summary>
	/// Set by a DeadZone trigger; turns off the height pinning in FixedUpdate and starts the fall
	/// motion.
	/// </summary>
	public bool caindo = false;

	public Vector3 caindoRotation = default(Vector3);

	/// <summary>
	/// 0 until the first falling step picks a direction: 1 falls forward, 2 falls backward; once
	/// chosen it never changes.
	/// </summary>
	public int caidoDirection = 0;

	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so control is enabled 2 s after the lookups;
	/// punchseffects needs four slots and reflectpoints three, since these assignments do not
	/// resize the arrays.
	/// </summary>
	public IEnumerator Start()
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
		if (speedbody == null)
		{
			speedbody = Player.transform.Find("BodyNormal").gameObject;
		}
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		// Slots 2 and 3 point at the same objects as 0 and 1, so the four combo punches alternate
		// right, left, right, left.
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
		// Switching off slots 0 and 1 also hides slots 2 and 3, since they are the same objects.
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

	/// <summary>
	/// Runs once per physics step: syncs the animator, applies falling, energy and life rules, then
	/// counts down every timer and moves the body; timer blocks run before the movement checks that
	/// read them.
	/// </summary>
	public virtual void FixedUpdate()
	{
		bool alwaysTrue = true;
		// Timers 8 and 9 both receive movetoback; timer 7 is the length of this step's scaled
		// stick vector.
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
		myTransform = transform;
		float fallPitch = default(float);
		float backPitch = default(float);
		Vector3 rayDirection = default(Vector3);
		RaycastHit hit = default(RaycastHit);
		float horizontal = default(float);
		float vertical = default(float);
		clossestenemy enemyFinder = default(clossestenemy);
		int punchTriggered = default(int);
		int rayIndex = default(int);
		GameObject rockCrush = default(GameObject);
		// Outside a fall the body is held at y = -1.53 every step.
		if (!caindo)
		{
			float v = -1.53f;
			Vector3 position = transform.position;
			float z2 = (position.y = v);
			Vector3 vector3 = (transform.position = position);
		}
		// Clears the quaternion's x and z parts so only the yaw part remains before any fall pitch
		// is applied below.
		Quaternion rotation = transform.rotation;
		rotation.z = 0f;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.x = 0f;
		transform.rotation = rotation;
		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			// The fall direction is chosen on the first falling step: with no knockback active the
			// body tips toward caindoRotation.x and slides forward; with knockback or after being
			// destroyed it tips the other way and slides back.
			if (movetoback == 0f)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 1;
				}
				if (caidoDirection == 1)
				{
					fallPitch = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2f);
					Vector3 angles = transform.eulerAngles;
					angles.x = fallPitch;
					transform.eulerAngles = angles;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if (movetoback > 0f || destroyed == alwaysTrue)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 2;
				}
				if (caidoDirection == 2)
				{
					// Keeping movetoback at 1 also keeps the knockback push further down running
					// for the whole fall.
					movetoback = 1f;
					backPitch = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2f);
					Vector3 angles = transform.eulerAngles;
					angles.x = backPitch;
					transform.eulerAngles = angles;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}
		rayDirection = targetray.forward;
		hit = default(RaycastHit);
		horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
		vertical = CrossPlatformInputManager.GetAxis("Vertical");
		movement = new Vector3(horizontal * Time.deltaTime * speed, 0f, vertical * Time.deltaTime * speed);
		enemyFinder = GetComponent<clossestenemy>();
		if (!(reflecttime <= 0f))
		{
			reflecttime -= Time.deltaTime;
			reflect = true;
			// Zeroing the combo timer mirror keeps the animator from showing a combo while a
			// reflect runs.
			GetComponent<CharacterAnimator>().timers[1] = 0f;
		}
		if (!(reflecttime >= 0f))
		{
			reflecttime = 0f;
			reflect = false;
		}
		// Regeneration example: at 40 energy, not charging, the 3 s delay runs out, then energy
		// rises by 7.5 per second, reaching 100 after 8 more seconds, where it is clamped and
		// charging stops.
		if (!charge && !(energia >= 100f))
		{
			delaytocharge -= Time.deltaTime;
			if (!(delaytocharge >= 0f))
			{
				charge = true;
				delaytocharge = 3f;
			}
		}
		if (charge)
		{
			energia += Time.deltaTime * 15f / 2f;
		}
		if (!(energia <= 100f))
		{
			charge = false;
			energia = 100f;
		}
		if (!(energia >= 0f))
		{
			energia = 0f;
			// Running out of energy also drops the dash hold.
			pressed1 = false;
		}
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
			// Resistance example: with resistenciavalue 8, two punch hits (−4 each) reach 0 and a
			// third reaches −4, which refills it to 8 and starts invuneravel from invunecooldown.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (!(recomporresisttimer <= 0f))
			{
				recomporresisttimer -= Time.deltaTime;
			}
			if (!(recomporresisttimer >= 0f))
			{
				recomporresisttimer = 0f;
			}
			if (!(invuneravel <= 0f))
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (!(invuneravel >= 0f))
			{
				invuneravel = 0f;
			}
			if (!(afterPP <= 0f))
			{
				transform.Translate(Vector3.forward * speed / 3f * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if (!(afterPP >= 0f))
			{
				afterPP = 0f;
			}
			if (control)
			{
				if (!(inattacktimer <= 0f))
				{
					inattacktimer -= Time.deltaTime;
				}
				if (!(inattacktimer >= 0f))
				{
					inattacktimer = 0f;
				}
				// Combo steps drift the body forward at a third of walking speed, but not while
				// invulnerable.
				if (invuneravel == 0f && !(combotimer <= 0f))
				{
					transform.Translate(Vector3.forward * speed / 3f * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				if (!(combotimer >= 0f))
				{
					combotimer = 0f;
				}
				if (!(kiblasttimer <= 0f))
				{
					// During a ki blast the character turns toward the stick without moving, and
					// enemyFinder.especial stays true until the timer ends.
					if (movement != Vector3.zero)
					{
						transform.rotation = Quaternion.LookRotation(movement);
					}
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
				// A dash needs the button held, a running dashtimer and a finished 0.3 s
				// anticipation; it drains gastoEnergy[2] per second, refreshes Berserker and casts
				// the ray sweep, where the first hit starts AttackPunch, which ends the dash.
				if (invuneravel == 0f && pressed1 && !(dashtimer <= 0f) && dashantecipationtimer == 0f)
				{
					energia -= Time.deltaTime * gastoEnergy[2];
					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					punchTriggered = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					for (rayIndex = 0; rayIndex < 11; rayIndex++)
					{
						Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
						// punchTriggered keeps the sweep from starting more than one AttackPunch
						// per step.
						if (punchTriggered == 0 && Physics.Raycast(targetray.position, rayDirection, out hit, raydist, (int)layermask))
						{
							StartCoroutine(AttackPunch());
							punchTriggered = 1;
						}
						rayDirection = stepAngle * rayDirection;
					}
				}
				if (!pressed1 && especialtimer == 0)
				{
					// Any value below zero sends the dash into the reset branch below, which ends
					// the dash and its effects in the same step.
					// It waits while a special runs, which keeps its Berserker.
					dashtimer = -0.1f;
				}
				if (!(dashtimer >= 0f))
				{
					Berserker = 0f;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0f;
				}
				if (!(especialtimer <= 0f))
				{
					if (!(clossestenemyTime >= 0f))
					{
						clossestenemyTime = 0f;
					}
					if (!(clossestenemyTime <= 0f))
					{
						clossestenemyTime -= Time.deltaTime;
						if (movement != Vector3.zero)
						{
							transform.rotation = Quaternion.LookRotation(movement);
						}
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
				if (!(Berserker <= 0f))
				{
					invuneravel = 0f;
					Berserker -= Time.deltaTime;
				}
				if (!(Berserker >= 0f))
				{
					Berserker = 0f;
				}
				if (!(jumpbacktimer <= 0f))
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (!(jumpbacktimer >= 0f))
				{
					jumpbacktimer = 0f;
				}
				// A held ki blast is dropped once energy falls under 20.
				if (!(energia >= 20f) && pressed)
				{
					pressed = false;
				}
			}
		}
		// Knockback runs even without control or after destruction.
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
		// The rock-crush effect spawns once, in the last 0.1 s of a knockback while still
		// invulnerable, and follows the body as its child.
		if (callrockcrush == 0 && !(invuneravel <= 0f) && !(movetoback <= 0f) && !(movetoback >= 0.1f))
		{
			callrockcrush++;
			rockCrush = Object.Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
			rockCrush.transform.parent = transform;
		}
		// Stick input moves the body along its current facing; the facing itself is set from the
		// stick vector at the end of this method.
		if (control && !destroyed && !atacando && invuneravel == 0f && !pressed && inattacktimer == 0f && dashantecipationtimer == 0f)
		{
			if (CrossPlatformInputManager.GetAxis("Horizontal") != 0f || CrossPlatformInputManager.GetAxis("Vertical") != 0f)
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
		// The first step without stick input arms a 0.5 s slide effect, shown only while no attack
		// timer runs.
		if (release == 0 && !pressionaranalogico)
		{
			releasetimer = 0.5f;
			release = 1;
		}
		if (inattacktimer == 0f && !(releasetimer <= 0f))
		{
			slideeefect.active = true;
			releasetimer -= Time.deltaTime;
		}
		if (!(releasetimer >= 0f))
		{
			slideeefect.active = false;
			releasetimer = 0f;
		}
		// LookRotation only uses the direction of movement, so its Time.deltaTime and speed
		// scaling has no effect on the turn.
		if (control && !destroyed && invuneravel == 0f && inattacktimer == 0f && movement != Vector3.zero)
		{
			transform.rotation = Quaternion.LookRotation(movement);
		}
	}

	/// <summary>
	/// Reads input once per frame; button releases are handled before the control check so a held
	/// dash or ki blast ends even without control.
	/// </summary>
	public virtual void Update()
	{
		Vector3 rayDirection = targetray.forward;
		RaycastHit hit = default(RaycastHit);
		if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			pressed = false;
		}
		if (CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if (control && !destroyed && invuneravel == 0f)
		{
			if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
			{
				pressed = false;
			}
			// Pressing dash starts a 0.3 s anticipation; FixedUpdate only moves the dash once that
			// has run out.
			if (invuneravel == 0f && CrossPlatformInputManager.GetButtonDown("Dash"))
			{
				pressed1 = true;
				dashantecipationtimer = 0.3f;
			}
			// Holding dash while dashtimer is idle sets dashtimer from dashcooldown; without the
			// button, the dash hold is cleared.
			if (dashtimer == 0f && inattacktimer == 0f && !(energia <= 0f))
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
			// An attack press first sweeps 20 rays on layermask2, and the first object hit is
			// handed to Reflect through destroymagia.
			if (combotimer == 0f && (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")))
			{
				int reflected = 0;
				for (int i = 0; i < 20; i++)
				{
					Debug.DrawRay(targetray.position, rayDirection * raydist2, Color.green);
					if (reflected == 0 && Physics.Raycast(targetray.position, rayDirection, out hit, raydist2, (int)layermask2))
					{
						destroymagia = hit.transform.gameObject;
						Reflect();
						reflected = 1;
					}
					rayDirection = stepAngle2 * rayDirection;
				}
			}
			// A reflect in the same frame sets reflecttime first, so with a positive
			// reflectcooldown that press does not also start a combo.
			if (reflecttime == 0f && dashtimer == 0f && inattacktimer == 0f && combotimer == 0f && (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")))
			{
				StartCoroutine(Combo());
			}
			// Starting a ki blast or special stops any regeneration, and regeneration restarts
			// only after the charge delay.
			if (dashtimer == 0f && inattacktimer == 0f && kiblasttimer == 0f && !(energia < 20f) && CrossPlatformInputManager.GetButton("Kiblast"))
			{
				charge = false;
				pressed = true;
				StartCoroutine(Kiblast());
			}
			if (dashtimer == 0f && especialtimer == 0f && inattacktimer == 0f && !(energia < 50f) && CrossPlatformInputManager.GetButtonDown("Especial"))
			{
				charge = false;
				StartCoroutine(Especial());
			}
			if (CrossPlatformInputManager.GetButtonDown("Pause"))
			{
				// Debug.Break pauses the editor's play mode.
				Debug.Break();
			}
		}
	}

	/// <summary>
	/// Unity allows OnTriggerEnter to be a coroutine; the final wait lets the hits latch block
	/// other contacts for 0.05 s.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
			caindo = true;
		}
		// Life example: at 5, a LifeFruit raises it to 7, and the next physics step caps it at 6.
		if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
		{
			vida += 2;
		}
		if (invuneravel == 0f)
		{
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
			{
				// control is switched off and back on within this call, so its value is unchanged
				// afterwards.
				control = false;
				combotimer = 0f;
				if (resistencia <= 0)
				{
					StartCoroutine(Groundeffect());
				}
				vida--;
				hits++;
				GetComponent<CharacterAnimator>().hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				Object.Instantiate(groundSmokeSlide, transform.position, transform.rotation);
			}
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
			{
				if (resistencia <= 0)
				{
					StartCoroutine(Groundeffect());
				}
				resistencia--;
				vida--;
				hits++;
				GetComponent<CharacterAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// A special hit ignores Berserker and scapetimer, cancels every running action and
			// starts the ground effect while resistance is still positive.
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
				if (resistencia > 0)
				{
					StartCoroutine(Groundeffect());
				}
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
	/// Sets combocooldown as both the combo and attack timer, spawns the combo object as a child,
	/// then lights each punch effect for 0.1 s after a 0.1 s wait; four punches take 0.8 s.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = default(int);
		if (control && invuneravel == 0f)
		{
			GameObject combo = Object.Instantiate(comboObj, transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		for (int r = 0; r < 4; r++)
		{
			// A punch is skipped if the character was destroyed or became invulnerable, while the
			// loop still runs to the end.
			if (!destroyed && invuneravel == 0f)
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
		speedbody.active = true;
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Clears combotimer, spawns the combo object at the target, then waits four 0.2 s steps and
	/// 0.5 s before ending the attack state.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0f;
		int randanim = default(int);
		if (control && invuneravel == 0f)
		{
			GameObject combo = Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		for (int r = 0; r < 4; r++)
		{
			yield return new WaitForSeconds(0.2f);
			randanim = Random.Range(0, 4);
		}
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// The projectile spawns only after kiblastcooldown has passed and only if control remains and
	/// no invulnerability began; energy is charged only then.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0f)
		{
			Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// The special winds up for 1 s with Berserker active; the effect and energy cost apply only if
	/// control remains and no invulnerability began.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		clossestenemyTime = 1f;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1f);
		if (control && invuneravel == 0f)
		{
			exCanvas.ExActive();
			Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// After a 1 s wait, sets the dash, attack and Berserker timers from their cooldowns.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		yield return new WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Ends the dash at once, raises the animator's power punch flag for 0.5 s and starts the
	/// forward drift through afterPP.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = 0f;
		GetComponent<CharacterAnimator>().powerPunch = true;
		if (control && invuneravel == 0f)
		{
			Object.Instantiate(dashObj, transform.position, target.transform.rotation);
		}
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = 0f;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}

	public virtual IEnumerator MenosVida()
	{
		yield return new WaitForSeconds(1f);
		Object.Destroy(gameObject);
	}

	public virtual IEnumerator Groundeffect()
	{
		yield return new WaitForSeconds(1f);
		Object.Instantiate(groundeffect, transform.position, transform.rotation);
	}

	/// <summary>
	/// Enables TransformationControl, then clears the animator's chargeRelease flag after 0.3 s.
	/// </summary>
	public virtual IEnumerator Transformation()
	{
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
	}

	/// <summary>
	/// Needs destroymagia set by the caller; the body turns to face against the projectile's
	/// forward direction before it is removed.
	/// </summary>
	public virtual void Reflect()
	{
		reflecttime = reflectcooldown;
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		// Turning the collider off stops it from touching anything before Unity's deferred Destroy
		// takes effect at the end of the frame.
		destroymagia.GetComponent<BoxCollider>().enabled = false;
		Object.Destroy(destroymagia);
		// Random.Range with ints excludes the upper bound, so the spawn point is one of
		// reflectpoints 0 to 2.
		int pointIndex = Random.Range(0, 3);
		Object.Instantiate(attack[1], reflectpoints[pointIndex].transform.position, reflectpoints[pointIndex].transform.rotation);
	}
}
