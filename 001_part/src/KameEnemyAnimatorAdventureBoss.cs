/*
 * Drives a Unity boss enemy: each physics step counts down a set of timers that control wandering,
 * attack wind-ups, attacks, escape, knockback, stagger recovery and falling, and copies those
 * timers into the sibling EnemyAnimatorAdventure component. The attack is picked by randomattack
 * (0 combo, 1 ki blast, 2 dash, 3 special), chosen at Start and chosen again when each attack
 * ends; it also decides the distance band that triggers an attack. The coroutines set timers,
 * flags and spawned objects, and FixedUpdate counts them down; FixedUpdate also starts Punchs or
 * AttackPunch when a combo or dash sweep hits something, comes close to the player or runs out.
 * Trigger contacts with named player attacks lower vida and resistencia and start a knockback, and
 * vida at or below zero leads to MenosVida.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityEngine.UI;

[Serializable()]
public class KameEnemyAnimatorAdventureBoss : MonoBehaviour
{
	/// <summary>
	/// Gate for most of FixedUpdate. It is forced on whenever InicialAnimAdventureMode is inactive,
	/// cleared by recovery, falling and death, and set on again when recovery ends.
	/// </summary>
	public bool control;

	/// <summary>
	/// True while an attack is wound up or running. It blocks wandering and new decisions, and it
	/// is cleared by expiring timers, by the end of the coroutines and by every step of
	/// invulnerability.
	/// </summary>
	public bool atacando;

	/// <summary>
	/// Health. Each Impulse hit subtracts one, and at zero or below the boss is marked destroyed.
	/// </summary>
	public int vida;

	public Transform Player;

	public Transform myTransform;

	public Animator anim;

	/// <summary>
	/// Countdown in seconds. While it is above zero the combo and dash movement and the decision
	/// blocks pause, and the three Impulse hits are ignored. KiBlastStun and Fire are checked
	/// outside that gate.
	/// </summary>
	public float invuneravel;

	public float invunecooldown;

	/// <summary>
	/// Stagger meter. KiBlastStun and ImpulseKiblast take 1, while ImpulsePunch and ImpulseEspecial
	/// take 4; below zero, recovery starts. Example: with resistenciavalue 6, two ImpulsePunch hits
	/// give 6, then 2, then -2, and the second one triggers recovery.
	/// </summary>
	public int resistencia;

	public int resistenciavalue;

	/// <summary>
	/// Recovery countdown. While it is above zero, control is off and dist stays frozen; once it
	/// drops below zero the boss turns to a random heading and escapes.
	/// </summary>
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

	public float kiblasttimer;

	public float kiblastcooldown;

	public GameObject kiblastObj;

	public float especialtimer;

	public float especialcooldown;

	public GameObject especialObj;

	/// <summary>
	/// Knockback countdown. While it is above zero the boss is pushed backward at movetobackforce;
	/// when it expires, the hit flags on EnemyAnimatorAdventure and callrockcrush are cleared.
	/// </summary>
	public float movetoback;

	/// <summary>
	/// Index 0 sets the knockback length for punch and ki blast hits (half of it for KiBlastStun),
	/// and index 1 sets it for ImpulseEspecial, so at least two entries are read.
	/// </summary>
	public float[] movetobackcooldown;

	public float movetobackforce;

	public float rodaraocolidirTime;

	public float rodaraocolidirCooldown;

	public float atacipationactiontime;

	/// <summary>
	/// Wind-up durations indexed by randomattack, so four entries are read.
	/// </summary>
	public float[] atacipationactioncooldown;

	/// <summary>
	/// Latch with values 0 and 1. It sets the wind-up time only once per approach and is reset when
	/// the boss leaves the trigger range or an attack coroutine finishes.
	/// </summary>
	public int wait;

	public float waitreturn;

	public float antecipationaction;

	public float antecipationactioncooldown;

	public float scapetimer;

	public float scapecooldown;

	public float jumpbacktimer;

	public float jumpbackcooldown;

	/// <summary>
	/// While above zero, moves the boss forward at slide times 5 units per second; when it drops
	/// below zero, atacando is released.
	/// </summary>
	public float slide;

	public float slidecooldown;

	/// <summary>
	/// Countdown started by Dash and Especial. While it runs, invuneravel is zeroed every step and
	/// KiBlastStun, ImpulsePunch and ImpulseKiblast are ignored.
	/// </summary>
	public float Berserker;

	public float Berserkercooldown;

	public bool destroyed;

	public GameObject destroyedObj;

	public float dist;

	public float distMax;

	public float distMin;

	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so the values are 0 to 3.
	/// </summary>
	public int randomattack;

	public LayerMask layermask;

	/// <summary>
	/// A 5 degree yaw step used to fan the attack raycasts: 11 rays cover 0 to 50 degrees to one
	/// side of targetray.forward.
	/// </summary>
	public Quaternion stepAngle;

	public Vector3 InitialRotaion;

	public Vector3 poss;

	public bool moveinfixedarea;

	public Vector3 initialPosition;

	public float areasize;

	public Vector3 pointtomove;

	public float disttopoint;

	public float rot;

	public Vector3 posplayer;

	public float newdist;

	public GameObject[] punchseffects;

	public GameObject speedbody;

	public int inimigosmortos;

	public int hits;

	public GameObject groundSmokeSlide;

	public GameObject RockCrushHitImpact;

	/// <summary>
	/// Counter that lets RockCrushHitImpact spawn only once per knockback.
	/// </summary>
	public int callrockcrush;

	public bool caindo;

	public Vector3 caindoRotation;

	/// <summary>
	/// 0 means undecided, 1 means falling forward and 2 means falling backward. It is set once, on
	/// the first fall step, and this class does not change it afterward.
	/// </summary>
	public int caidoDirection;

	public GameObject esfera;

	/// <summary>
	/// FixedUpdate calls MenosVida on every step while vida is at or below zero, so this counter
	/// limits the esfera spawn to the first call.
	/// </summary>
	public int call;

	/// <summary>
	/// stepAngle is built here because a field initializer cannot call Quaternion.AngleAxis outside
	/// Unity's main-thread setup order.
	/// </summary>
	public KameEnemyAnimatorAdventureBoss()
	{
		stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	}

	/// <summary>
	/// Needs an object tagged Player, and it needs destroyedObj and dasheffectobj assigned. The
	/// boss gets a random yaw, and the first wander point is up to 15 units from the spawn on x and
	/// z, at the player's height.
	/// </summary>
	public virtual void Start()
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
		initialPosition = transform.position;
		pointtomove = new Vector3(UnityEngine.Random.Range(initialPosition.x - 15, initialPosition.x + 15), Player.position.y, UnityEngine.Random.Range(initialPosition.z - 15, initialPosition.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
	}

	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime returns the fixed timestep. The order is: mirror timers,
	/// cancel attacks when control is lost, pin height, handle falling and death, count down, make
	/// decisions, then turn to face.
	/// </summary>
	public virtual void FixedUpdate()
	{
		var owf = true;
		if ((!GetComponent<InicialAnimAdventureMode>().active))
		{
			control = true;
		}
		if (control)
		{
			// The mirrored values come from the end of the previous step, because the updates
			// below run later. The timers array needs at least 11 slots, and slots 8 and 9 both
			// receive movetoback.
			GetComponent<EnemyAnimatorAdventure>().timers[1] = combotimer;
			GetComponent<EnemyAnimatorAdventure>().timers[2] = dashtimer;
			GetComponent<EnemyAnimatorAdventure>().timers[3] = kiblasttimer;
			GetComponent<EnemyAnimatorAdventure>().timers[4] = especialtimer;
			GetComponent<EnemyAnimatorAdventure>().timers[5] = scapetimer;
			GetComponent<EnemyAnimatorAdventure>().timers[6] = recomporresisttimer;
			GetComponent<EnemyAnimatorAdventure>().timers[7] = dist;
			GetComponent<EnemyAnimatorAdventure>().timers[8] = movetoback;
			GetComponent<EnemyAnimatorAdventure>().timers[9] = movetoback;
			GetComponent<EnemyAnimatorAdventure>().timers[10] = jumpbacktimer;
		}
		// Read again every step, so changes written elsewhere during play are picked up.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// While control is off (intro, stagger, fall, defeat), pending combo, dash, ki blast,
		// special and escape timers are cleared and the attacking flag is released. A stagger or
		// fall therefore cancels any attack that was running.
		if (!control || caindo || destroyed || recomporresisttimer > 0)
		{
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}
		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		// Outside a fall, the boss is held at a fixed height of -1.53 every step, so translations
		// can only move it across x and z.
		if ((!caindo))
		{
			var on = -1.53f;
			var _yInitializer1 = transform.position;
			_yInitializer1.y = on;
			_ = transform.position = _yInitializer1;
		}
		// This clears the x and z quaternion components every step except while falling, so the
		// fall code's tilt of the euler x angle accumulates.
		var sk = 0;
		var _zInitializer1 = transform.rotation;
		if (!caindo) _zInitializer1.z = sk;
		_ = transform.rotation = _zInitializer1;
		var _xInitializer2 = 0;
		var _xInitializer3 = transform.rotation;
		if (!caindo) _xInitializer3.x = _xInitializer2;
		_ = transform.rotation = _xInitializer3;
		// Forward falls lerp the x angle toward caindoRotation.x while moving forward. Backward
		// falls, chosen when knockback is running or the boss is destroyed, use LerpAngle toward
		// the negative angle and move backward.
		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if (movetoback == 0)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 1;
				}
				if (caidoDirection == 1)
				{
					var forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					var fallAngles = transform.eulerAngles;
					fallAngles.x = forwardTilt;
					_ = transform.eulerAngles = fallAngles;
					transform.Translate(Vector3.forward * 1 * Time.deltaTime * speed);
				}
			}
			if (movetoback > 0 || destroyed == owf)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 2;
				}
				if (caidoDirection == 2)
				{
					// Resetting to 1 every step keeps the knockback block below pushing backward
					// for as long as the backward fall lasts.
					movetoback = 1;
					var backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					var fallAngles = transform.eulerAngles;
					fallAngles.x = backwardTilt;
					_ = transform.eulerAngles = fallAngles;
					transform.Translate(Vector3.back * 1 * Time.deltaTime * speed);
				}
			}
		}
		// Each step starts the sweep from targetray.forward. The combo and dash sweeps then rotate
		// this shared direction in place.
		var cameraDirection = targetray.forward;
		var hit = new RaycastHit();
		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		// A destroyed boss keeps sliding backward and has dist zeroed until MenosVida's delayed
		// Destroy removes it.
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}
		// Once the boss is within 10 units of its wander point, a new point is drawn inside a
		// sphere of radius areasize around the spawn, then flattened to the player's height.
		if (moveinfixedarea && !(disttopoint >= 10))
		{
			pointtomove = initialPosition + UnityEngine.Random.insideUnitSphere * areasize;
			pointtomove.y = Player.position.y;
		}
		if (!destroyed)
		{
			// Freezing dist during recovery keeps the range checks from reacting to the player
			// while the boss is staggered.
			if (Player != null && recomporresisttimer == 0 && !destroyed)
			{
				dist = Vector3.Distance(myTransform.position, Player.position);
			}
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (recomporresisttimer > 0)
			{
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// When recovery ends, the boss faces a random heading and starts an escape. poss is 50
			// units along that heading, measured from the boss.
			if (recomporresisttimer < 0)
			{
				var rand = UnityEngine.Random.Range(0, 360);
				var _yInitializer6 = transform.eulerAngles;
				_yInitializer6.y = rand;
				_ = transform.eulerAngles = _yInitializer6;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
				control = true;
			}
			if (invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0)
			{
				invuneravel = 0;
			}
			if (control)
			{
				if (antecipationaction > 0)
				{
					antecipationaction -= Time.deltaTime;
				}
				if (antecipationaction < 0)
				{
					antecipationaction = 0;
				}
				if (inattacktimer > 0)
				{
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0)
				{
					inattacktimer = 0;
				}
				// Combo approach: the boss moves forward and casts up to 11 one-unit rays. The
				// first hit starts Punchs, which zeroes combotimer before its first yield, so the
				// expiry block below does not start a second one. With no hit but the player
				// closer than 2 units, combotimer is set to -0.1 so that the expiry block fires
				// Punchs in the same step.
				if (invuneravel == 0 && combotimer > 0)
				{
					combotimer -= Time.deltaTime;
					var end = default(int);
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					if (end == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
					}
					for (var i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, (cameraDirection * 1), Color.yellow);
						if (end == 0)
						{
							if ((Physics.Raycast(targetray.position, cameraDirection, out hit, 1, layermask)))
							{
								StartCoroutine(Punchs());
								end = 1;
							}
							cameraDirection = stepAngle * cameraDirection;
						}
					}
					if (end == 0 && !(newdist >= 2))
					{
						combotimer = -0.1f;
						end = 1;
					}
				}
				// Reached when the combo runs out without a hit, or when it was forced negative
				// just above.
				if (combotimer < 0)
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}
				if (kiblasttimer > 0)
				{
					kiblasttimer -= Time.deltaTime;
				}
				if (kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
				}
				// Same pattern as the combo, but it moves at dashspeed, casts rays raydist long
				// and ends in AttackPunch, which zeroes dashtimer at once.
				if (invuneravel == 0 && dashtimer > 0)
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					var end = default(int);
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					for (var i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, (cameraDirection * raydist), Color.green);
						if (end == 0 && Physics.Raycast(targetray.position, cameraDirection, out hit, raydist, layermask))
						{
							StartCoroutine(AttackPunch());
							end = 1;
						}
						cameraDirection = stepAngle * cameraDirection;
					}
					if (end == 0 && !(newdist >= 2))
					{
						dashtimer = -0.1f;
						end = 1;
					}
				}
				if (dashtimer < 0)
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}
				if (especialtimer > 0)
				{
					especialtimer -= Time.deltaTime;
				}
				if (especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
				}
				if (rodaraocolidirTime > 0)
				{
					rodaraocolidirTime -= Time.deltaTime;
				}
				if (rodaraocolidirTime < 0)
				{
					rodaraocolidirTime = 0;
				}
				if (Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0)
				{
					Berserker = 0;
				}
				// The escape runs only when no attack or jump-back timer is active. It dashes
				// forward and turns toward poss at a Slerp rate of Time.deltaTime.
				if (scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
				{
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					var lookRotationScape = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotationScape, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (scapetimer < 0)
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				// Outside the square from -25 to 25 on x and z, any jump-back is cancelled so the
				// backward move cannot carry the boss further out.
				if (!(transform.position.x <= 25))
				{
					jumpbacktimer = 0;
				}
				if (!(transform.position.z <= 25))
				{
					jumpbacktimer = 0;
				}
				if (!(transform.position.x >= -25))
				{
					jumpbacktimer = 0;
				}
				if (!(transform.position.z >= -25))
				{
					jumpbacktimer = 0;
				}
				if (jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0)
				{
					jumpbacktimer = 0;
				}
				if (slide > 0)
				{
					if (combotimer == 0 || dashtimer == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
						slide -= Time.deltaTime;
					}
				}
				if (slide < 0)
				{
					slide = 0;
					atacando = false;
				}
			}
			// When the boss is idle and the wind-up is no longer above zero, the wait latch is
			// reopened and a negative wind-up is clamped to 0.
			if (!atacando)
			{
				if (!(atacipationactiontime > 0) && wait > 0)
				{
					atacipationactiontime = 0;
					wait = 0;
				}
				if (!(atacipationactiontime > 0))
				{
					atacipationactiontime = 0;
				}
			}
			if (movetoback > 0)
			{
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if (movetoback < 0)
			{
				movetoback = 0;
				GetComponent<EnemyAnimatorAdventure>().hit = false;
				GetComponent<EnemyAnimatorAdventure>().hit1 = false;
				GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
				callrockcrush = 0;
			}
			// Spawns the impact once, during the last 0.1 seconds of a knockback taken while
			// invulnerable. Example: movetoback 0.08 with invuneravel 1 and callrockcrush 0 spawns
			// it, then the counter blocks any repeat.
			if (callrockcrush is 0 && invuneravel > 0 && movetoback > 0 && !(movetoback >= 0.1f))
			{
				callrockcrush += 1;
				var obj2 = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
				obj2.transform.parent = transform;
			}
			// For attacks 0 and 1, the boss wanders toward pointtomove while farther than distMin.
			// For attacks 2 and 3, inside distMin it picks escape, jump-back or combo with equal
			// odds, each followed by a 2 second anticipation pause; farther out, it wanders.
			if (control && antecipationaction == 0)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						var lookRotationProcura = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotationProcura, rot * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					var end = default(int);
					if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && end == 0)
					{
						var rand = UnityEngine.Random.Range(0, 3);
						Debug.Log(rand);
						if (rand == 0)
						{
							scapetimer = scapecooldown;
							antecipationaction = 2;
						}
						if (rand == 1)
						{
							jumpbacktimer = jumpbackcooldown;
							antecipationaction = 2;
						}
						if (rand == 2)
						{
							antecipationaction = 2;
							atacando = true;
							Combo();
						}
						end += 1;
						Debug.Log(end);
					}
					if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						var lookRotationProcura = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotationProcura, rot * Time.deltaTime);
					}
				}
			}
			// Wind-up: attacks 0 and 1 arm inside distMin, and attacks 2 and 3 arm when dist is
			// strictly between 15 and 20. The countdown at the end of this block drives
			// atacipationactiontime below zero, and the next step then launches the attack that
			// matches randomattack and resets the wind-up to 0.
			if (control && antecipationaction == 0)
			{
				if (invuneravel == 0 && scapetimer == 0)
				{
					if (atacipationactiontime == 0)
					{
						if (randomattack == 0 || randomattack == 1)
						{
							if (!(dist >= distMin))
							{
								Debug.Log("area1");
								if (inattacktimer == 0)
								{
									if (wait == 0)
									{
										atacipationactiontime = atacipationactioncooldown[randomattack];
										atacando = true;
										Debug.Log("area2");
									}
									wait = 1;
									Debug.Log("area3");
								}
							}
							else
							{
								wait = 0;
								atacando = false;
							}
						}
					}
					if (atacipationactiontime == 0)
					{
						if (randomattack == 2 || randomattack == 3)
						{
							if (!(dist <= 15) && !(dist >= 20))
							{
								Debug.Log("area1");
								if (inattacktimer == 0)
								{
									if (wait == 0)
									{
										atacipationactiontime = atacipationactioncooldown[randomattack];
										atacando = true;
										Debug.Log("area2");
									}
									wait = 1;
									Debug.Log("area3");
								}
							}
							else
							{
								wait = 0;
								atacando = false;
							}
						}
					}
					if (atacando && !(atacipationactiontime >= 0) && inattacktimer == 0)
					{
						if (randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
						{
							Combo();
						}
						if (randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
						{
							StartCoroutine(Kiblast());
						}
						if (randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
						{
							StartCoroutine(Dash());
						}
						if (randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
						{
							StartCoroutine(Especial());
						}
						atacipationactiontime = 0;
					}
				}
				if (atacipationactiontime > 0)
				{
					atacipationactiontime -= Time.deltaTime;
				}
			}
			// Turning toward the player: attacks 0 and 1 track inside distMax, attacks 2 and 3
			// inside 20. An idle boss with a wind-up still counting also turns toward the player.
			if (control)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax))
					{
						var lookRotationTracking = default(Quaternion);
						if (Player != null)
						{
							lookRotationTracking = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						}
						transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotationTracking, rotspeed * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20))
					{
						var lookRotationTracking = default(Quaternion);
						if (Player != null)
						{
							lookRotationTracking = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						}
						transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotationTracking, rotspeed * Time.deltaTime);
					}
				}
				if (!atacando)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && !(atacipationactiontime <= 0))
					{
						var lookRotationTracking = default(Quaternion);
						if (Player != null)
						{
							lookRotationTracking = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						}
						transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotationTracking, rotspeed * Time.deltaTime);
					}
				}
			}
		}
	}

	/// <summary>
	/// Unity allows this message to be a coroutine. Through hits and the 0.05 second wait, only the
	/// first Impulse or KiBlastStun contact in that window counts.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// A Fire contact, at most once per rodaraocolidirCooldown, turns the boss to a random yaw
		// within 50 degrees either side of a computed look rotation.
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			var hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
		if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			resistencia--;
			hits++;
			movetoback = movetobackcooldown[0] / 2;
		}
		if (invuneravel == 0)
		{
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				control = false;
				vida--;
				hits++;
				GetComponent<EnemyAnimatorAdventure>().hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				var slidesmoke = Instantiate(groundSmokeSlide, transform.position, transform.rotation);
				slidesmoke.transform.parent = transform;
			}
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				resistencia--;
				vida--;
				hits++;
				GetComponent<EnemyAnimatorAdventure>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// ImpulseEspecial skips the Berserker and escape checks, cancels every attack and
			// movement timer, and uses the longer knockback at index 1.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
			{
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				jumpbacktimer = 0;
				scapetimer = 0;
				dasheffectobj.active = false;
				Berserker = 0;
				atacando = false;
				resistencia -= 4;
				vida--;
				hits++;
				GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}
		yield return new WaitForSeconds(0.05f);
		hits = 0;
	}

	/// <summary>
	/// Sets inattacktimer equal to the combo length, which blocks new decisions and player tracking
	/// until the combo movement ends.
	/// </summary>
	public virtual void Combo()
	{
		antecipationaction = 2;
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	/// <summary>
	/// Spawns comboObj at target, parented to the boss. It then shows each of four punch effects
	/// after 0.1 seconds and hides it 0.1 seconds later, for 0.8 seconds in total, so punchseffects
	/// needs four entries. After another 0.5 seconds it picks a new attack and releases atacando,
	/// the combo flag and wait.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;
		GetComponent<EnemyAnimatorAdventure>().combo = true;
		if (control && invuneravel == 0)
		{
			var obj = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			obj.transform.parent = transform;
		}
		for (var r = 0; r < 4; r++)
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
			Debug.Log(0);
		}
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimatorAdventure>().combo = false;
		wait = 0;
	}

	/// <summary>
	/// Waits kiblastcooldown seconds before spawning the projectile, and only if the boss is still
	/// in control and not invulnerable. atacando is released when kiblasttimer expires in
	/// FixedUpdate.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0)
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Starts Berserker and fires at 1 second. The two waits add up to especialcooldown seconds
	/// before the animator flag is cleared and a new attack is picked.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimatorAdventure>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control && invuneravel == 0)
		{
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(especialcooldown - 1);
		randomattack = UnityEngine.Random.Range(0, 4);
		GetComponent<EnemyAnimatorAdventure>().especial = false;
		wait = 0;
	}

	/// <summary>
	/// Only arms the dash after a 1 second delay; the movement, the ray sweep and the end of the
	/// dash all happen in FixedUpdate.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown + 1;
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Zeroes dashtimer before yielding so the dash block stops at once. It then holds powerPunch
	/// for 0.5 seconds, clears the attack state and picks a new attack.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimatorAdventure>().powerPunch = true;
		if (control && invuneravel == 0)
		{
			Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimatorAdventure>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	/// <summary>
	/// myTransform is assigned earlier in the same FixedUpdate before this is called. Destroy with
	/// a 1 second delay leaves the boss on screen briefly.
	/// </summary>
	public virtual void MenosVida()
	{
		if (call == 0)
		{
			Instantiate(esfera, myTransform.position, esfera.transform.rotation);
		}
		call += 1;
		Destroy(gameObject, 1);
	}
}
