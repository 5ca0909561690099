/*
 * Drives an enemy fighter from FixedUpdate, which counts down a set of float action timers (combo,
 * dash, ki blast, special, escape, jump-back, knockback and recovery) and moves, turns and picks
 * attacks from randomattack and the distance to Player. The coroutines Punchs, Kiblast, Especial,
 * Dash and AttackPunch load those timers or clear them, and FixedUpdate reads them again on the
 * next physics step. OnTriggerEnter applies damage, stagger and knockback through the same fields.
 * Each step, FixedUpdate copies the timers into a sibling EnemyAnimator's timers array, and the
 * coroutines and triggers set that component's hit and attack flags. Start finds Player by tag;
 * later steps read Player.position without a null check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class VegetaEnemyAnimatorNew1 : MonoBehaviour
{
	public bool control;

	public bool atacando;

	public int vida;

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

	public float kiblasttimer;

	public float kiblastcooldown;

	public GameObject kiblastObj;

	public float especialtimer;

	public float especialcooldown;

	public GameObject especialObj;

	public GameObject especialObjAnim;

	public float movetoback;

	/// <summary>
	/// Index 0 sets knockback for KiBlastStun (halved), ImpulsePunch and ImpulseKiblast, and index
	/// 1 sets it for ImpulseEspecial.
	/// </summary>
	public float[] movetobackcooldown;

	public float movetobackforce;

	public float rodaraocolidirTime;

	public float rodaraocolidirCooldown;

	public float atacipationactiontime;

	/// <summary>
	/// Indexed by randomattack, so it needs at least four entries.
	/// </summary>
	public float[] atacipationactioncooldown;

	/// <summary>
	/// A 0/1 latch that loads the anticipation time only once while the fighter stays in attack
	/// range; leaving the range or finishing an attack sets it back to 0.
	/// </summary>
	public int wait;

	public float waitreturn;

	public float antecipationaction;

	public float antecipationactioncooldown;

	public float scapetimer;

	public float scapecooldown;

	public float jumpbacktimer;

	public float jumpbackcooldown;

	public float slide;

	public float slidecooldown;

	/// <summary>
	/// While positive, KiBlastStun, ImpulsePunch and ImpulseKiblast land nothing; ImpulseEspecial
	/// still lands and sets it back to zero.
	/// </summary>
	public float Berserker;

	public float Berserkercooldown;

	public bool destroyed;

	public GameObject destroyedObj;

	public float dist;

	public float distMax;

	public float distMin;

	/// <summary>
	/// Ranges from 0 to 3 and picks Combo, Kiblast, Dash or Especial in that order; 0 and 1 attack
	/// inside distMin, while 2 and 3 attack between 15 and 20 units.
	/// </summary>
	public int randomattack;

	public LayerMask layermask;

	/// <summary>
	/// Each ray in a sweep turns 5 degrees about the vertical, so the 11 rays span 0 to 50 degrees
	/// from targetray.forward.
	/// </summary>
	public Quaternion stepAngle;

	public Vector3 InitialRotaion;

	public Vector3 poss;

	public Vector3 pointtomove;

	public float disttopoint;

	public float rot;

	public Vector3 posplayer;

	public float newdist;

	public GameObject[] punchseffects;

	public GameObject speedbody;

	public int inimigosmortos;

	public int hits;

	public bool caindo;

	public Vector3 caindoRotation;

	/// <summary>
	/// Stays 0 until the first falling step, then latches to 1 (tilt and slide forward) or 2 (tilt
	/// and slide backward).
	/// </summary>
	public int caidoDirection;

	public VegetaEnemyAnimatorNew1()
	{
		stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
	}

	public virtual IEnumerator Start()
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		// Random.Range with int arguments excludes the maximum, so the yaw is a whole number from
		// 0 to 359.
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
		// The first wander target lies within 15 units of the player on x and on z.
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15f, Player.position.x + 15f), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15f, Player.position.z + 15f));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		// For these 2 s control stays false, so FixedUpdate zeroes every attack timer and the
		// fighter neither moves nor attacks.
		yield return new WaitForSeconds(2f);
		control = true;
	}

	public virtual void FixedUpdate()
	{
		// EnemyAnimator.timers needs at least 11 entries; slots 8 and 9 both receive movetoback.
		GetComponent<EnemyAnimator>().timers[1] = combotimer;
		GetComponent<EnemyAnimator>().timers[2] = dashtimer;
		GetComponent<EnemyAnimator>().timers[3] = kiblasttimer;
		GetComponent<EnemyAnimator>().timers[4] = especialtimer;
		GetComponent<EnemyAnimator>().timers[5] = scapetimer;
		GetComponent<EnemyAnimator>().timers[6] = recomporresisttimer;
		GetComponent<EnemyAnimator>().timers[7] = dist;
		GetComponent<EnemyAnimator>().timers[8] = movetoback;
		GetComponent<EnemyAnimator>().timers[9] = movetoback;
		GetComponent<EnemyAnimator>().timers[10] = jumpbacktimer;
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// control is also false during recovery, falling, death and the ImpulsePunch stun, so any
		// running attack is cancelled in each of those states.
		if (!control)
		{
			dashtimer = 0f;
			combotimer = 0f;
			especialtimer = 0f;
			scapetimer = 0f;
			kiblasttimer = 0f;
			atacando = false;
		}
		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		Quaternion lookAtPlayerNear = default(Quaternion);
		Quaternion lookAtPlayerFar = default(Quaternion);
		Quaternion lookAtPlayerWaiting = default(Quaternion);
		float fallAngle;
		// Unless falling, the height is pinned and the x and z parts of the rotation are zeroed,
		// leaving a turn about the vertical axis only.
		if (!caindo)
		{
			Vector3 position = transform.position;
			position.y = -1.53f;
			transform.position = position;
		}
		Quaternion rotation = transform.rotation;
		if (!caindo) rotation.z = 0f;
		transform.rotation = rotation;
		Quaternion rotationX = transform.rotation;
		if (!caindo) rotationX.x = 0f;
		transform.rotation = rotationX;
		// A fall with no knockback running tilts toward caindoRotation.x and moves forward; a fall
		// during knockback or after death tilts the other way and moves back, and holding
		// movetoback at 1 keeps that branch active.
		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if (movetoback == 0f)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 1;
				}
				if (caidoDirection == 1)
				{
					fallAngle = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2f);
					Vector3 eulerAngles = transform.eulerAngles;
					eulerAngles.x = fallAngle;
					transform.eulerAngles = eulerAngles;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if (movetoback > 0f || destroyed)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 2;
				}
				if (caidoDirection == 2)
				{
					movetoback = 1f;
					fallAngle = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2f);
					Vector3 eulerAngles2 = transform.eulerAngles;
					eulerAngles2.x = fallAngle;
					transform.eulerAngles = eulerAngles2;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}
		Vector3 forward = targetray.forward;
		RaycastHit hitInfo = default(RaycastHit);
		// destroyed latches, so the drift backward and the dist of zero go on for every later
		// step.
		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0f;
		}
		// Once the fighter is within 10 units of its wander target, the next target is up to 50
		// units from the world origin, not from the player, at the player's height.
		if (!(disttopoint >= 10f))
		{
			pointtomove = UnityEngine.Random.insideUnitSphere * 50f;
			pointtomove.y = Player.position.y;
		}
		if (!destroyed)
		{
			// While recovering, dist keeps its last value instead of following the player.
			if (Player != null && recomporresisttimer == 0f && !destroyed)
			{
				dist = Vector3.Distance(myTransform.position, Player.position);
			}
			// Stagger when resistance goes below zero; for example, with resistenciavalue 3, one
			// ImpulsePunch subtracts 4 and gives -1, which starts recovery, refills resistance and
			// grants invulnerability.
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
				control = false;
			}
			// Recovery ends on the step the timer drops below zero. The fighter turns to a random
			// yaw and escape-dashes toward poss, a point 50 units ahead of it along the
			// new facing.
			if (!(recomporresisttimer >= 0f))
			{
				int newYaw = UnityEngine.Random.Range(0, 360);
				Vector3 eulerAngles3 = transform.eulerAngles;
				eulerAngles3.y = newYaw;
				transform.eulerAngles = eulerAngles3;
				scapetimer = scapecooldown;
				recomporresisttimer = 0f;
				poss = transform.position + transform.forward * 50f;
				control = true;
			}
			if (invuneravel > 0f)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (!(invuneravel >= 0f))
			{
				invuneravel = 0f;
			}
			if (control)
			{
				// Each timer below counts down while positive; the step on which it first goes
				// negative triggers its end action, and then the timer is clamped to 0.
				if (!(antecipationaction <= 0f))
				{
					antecipationaction -= Time.deltaTime;
				}
				if (!(antecipationaction >= 0f))
				{
					antecipationaction = 0f;
				}
				if (!(inattacktimer <= 0f))
				{
					inattacktimer -= Time.deltaTime;
				}
				if (!(inattacktimer >= 0f))
				{
					inattacktimer = 0f;
				}
				// Combo chase moves forward and sweeps rays 1 unit long; the first ray that hits
				// starts Punchs, which sets combotimer to 0 before its first yield, so the
				// finisher check below does not fire a second time.
				if (invuneravel == 0f && !(combotimer <= 0f))
				{
					combotimer -= Time.deltaTime;
					int comboHit = 0;
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					if (comboHit == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
					}
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, forward * 1f, Color.yellow);
						if (comboHit == 0)
						{
							if (Physics.Raycast(targetray.position, forward, out hitInfo, 1f, layermask))
							{
								StartCoroutine(Punchs());
								comboHit = 1;
							}
							forward = stepAngle * forward;
						}
					}
					// With no ray hit but the player within 2 units, -0.1 forces the finisher at
					// once on this same step.
					if (comboHit == 0 && !(newdist >= 2f))
					{
						combotimer = -0.1f;
						comboHit = 1;
					}
				}
				// Also reached when the combo timer runs out without contact; for example, with
				// combocooldown 1.5 the fighter chases for about 1.5 s and then punches anyway.
				if (!(combotimer >= 0f))
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0f;
				}
				if (!(kiblasttimer <= 0f))
				{
					kiblasttimer -= Time.deltaTime;
				}
				if (!(kiblasttimer >= 0f))
				{
					atacando = false;
					kiblasttimer = 0f;
				}
				// The dash works like the combo chase but uses dashspeed and rays raydist long;
				// AttackPunch zeroes dashtimer synchronously, just as Punchs does for the combo.
				if (invuneravel == 0f && !(dashtimer <= 0f))
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					int dashHit = 0;
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					for (int j = 0; j < 11; j++)
					{
						Debug.DrawRay(targetray.position, forward * raydist, Color.green);
						if (dashHit == 0 && Physics.Raycast(targetray.position, forward, out hitInfo, raydist, layermask))
						{
							StartCoroutine(AttackPunch());
							dashHit = 1;
						}
						forward = stepAngle * forward;
					}
					if (dashHit == 0 && !(newdist >= 2f))
					{
						dashtimer = -0.1f;
						dashHit = 1;
					}
				}
				if (!(dashtimer >= 0f))
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0f;
				}
				if (!(especialtimer <= 0f))
				{
					especialtimer -= Time.deltaTime;
				}
				if (!(especialtimer >= 0f))
				{
					atacando = false;
					especialtimer = 0f;
				}
				if (!(rodaraocolidirTime <= 0f))
				{
					rodaraocolidirTime -= Time.deltaTime;
				}
				if (!(rodaraocolidirTime >= 0f))
				{
					rodaraocolidirTime = 0f;
				}
				// Holding invuneravel at zero keeps the movement and attack gates open during the
				// berserk period.
				if (!(Berserker <= 0f))
				{
					invuneravel = 0f;
					Berserker -= Time.deltaTime;
				}
				if (!(Berserker >= 0f))
				{
					Berserker = 0f;
				}
				// An escape runs only while no other action timer is active; the fighter dashes
				// forward while turning toward poss at a Slerp rate of deltaTime.
				if (!(scapetimer <= 0f) && combotimer == 0f && dashtimer == 0f && especialtimer == 0f && jumpbacktimer == 0f && kiblasttimer == 0f)
				{
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion escapeRotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, escapeRotation, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (!(scapetimer >= 0f))
				{
					dasheffectobj.active = false;
					scapetimer = 0f;
				}
				// Outside the square from -25 to 25 on x and z, the jump-back is cancelled so it
				// cannot carry the fighter further out.
				if (!(transform.position.x <= 25f))
				{
					jumpbacktimer = 0f;
				}
				if (!(transform.position.z <= 25f))
				{
					jumpbacktimer = 0f;
				}
				if (!(transform.position.x >= -25f))
				{
					jumpbacktimer = 0f;
				}
				if (!(transform.position.z >= -25f))
				{
					jumpbacktimer = 0f;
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
				// slide also acts as a speed factor: a slide of 1 starts at 5 units per second and
				// slows as it decays.
				if (!(slide <= 0f) && (combotimer == 0f || dashtimer == 0f))
				{
					transform.Translate(Vector3.forward * Time.deltaTime * slide * 5f);
					slide -= Time.deltaTime;
				}
				if (!(slide >= 0f))
				{
					slide = 0f;
					atacando = false;
				}
			}
			// When the fighter is not attacking and no anticipation time is left, clearing wait
			// lets the next time it enters range reload the anticipation.
			if (!atacando)
			{
				if (!(atacipationactiontime > 0f) && wait > 0)
				{
					atacipationactiontime = 0f;
					wait = 0;
				}
				if (!(atacipationactiontime > 0f))
				{
					atacipationactiontime = 0f;
				}
			}
			// During knockback the fighter is pushed backward; when the timer ends, the
			// EnemyAnimator hit flags are cleared.
			if (!(movetoback <= 0f))
			{
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if (!(movetoback >= 0f))
			{
				movetoback = 0f;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
			}
			if (control && antecipationaction == 0f)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					if (!atacando && invuneravel == 0f && inattacktimer == 0f && !(dist <= distMin) && scapetimer == 0f && slide == 0f)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion wanderRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, wanderRotation, this.rot * Time.deltaTime);
					}
				}
				// For ranged types inside distMin with every timer idle, Range(0, 3) picks escape,
				// jump-back or Combo with equal odds; attempts is reset on each step, so one pick
				// is made on each qualifying step.
				if (randomattack == 2 || randomattack == 3)
				{
					if (!atacando && invuneravel == 0f && inattacktimer == 0f && !(dist >= distMin) && scapetimer == 0f && jumpbacktimer == 0f && slide == 0f && combotimer == 0f && dashtimer == 0f && especialtimer == 0f && kiblasttimer == 0f)
					{
						int attempts = 0;
						if (attempts == 0)
						{
							int choice = UnityEngine.Random.Range(0, 3);
							Debug.Log(choice);
							if (choice == 0)
							{
								scapetimer = scapecooldown;
							}
							if (choice == 1)
							{
								jumpbacktimer = jumpbackcooldown;
							}
							if (choice == 2)
							{
								atacando = true;
								Combo();
							}
							attempts++;
							Debug.Log(attempts);
						}
					}
					if (!atacando && invuneravel == 0f && inattacktimer == 0f && !(dist <= distMin) && scapetimer == 0f && jumpbacktimer == 0f && slide == 0f)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion wanderRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, wanderRotation, this.rot * Time.deltaTime);
					}
				}
			}
			if (control && antecipationaction == 0f)
			{
				if (invuneravel == 0f && scapetimer == 0f)
				{
					// Entering range with wait 0 loads that type's anticipation time and sets
					// atacando; for example, with atacipationactioncooldown[1] = 0.8 the ki blast
					// launches about 0.8 s after the player comes within distMin.
					if (atacipationactiontime == 0f && (randomattack == 0 || randomattack == 1))
					{
						if (!(dist >= distMin))
						{
							Debug.Log("area1");
							if (inattacktimer == 0f)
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
					if (atacipationactiontime == 0f && (randomattack == 2 || randomattack == 3))
					{
						if (!(dist <= 15f) && !(dist >= 20f))
						{
							Debug.Log("area1");
							if (inattacktimer == 0f)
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
					// The countdown below runs after this check, so the attack launches on the
					// step after the time goes negative, and only if no other action timer is
					// running.
					if (atacando && !(atacipationactiontime >= 0f))
					{
						if (randomattack == 0 && kiblasttimer == 0f && dashtimer == 0f && especialtimer == 0f && jumpbacktimer == 0f && scapetimer == 0f && combotimer == 0f)
						{
							Combo();
						}
						if (randomattack == 1 && combotimer == 0f && dashtimer == 0f && especialtimer == 0f && jumpbacktimer == 0f && scapetimer == 0f && kiblasttimer == 0f)
						{
							StartCoroutine(Kiblast());
						}
						if (randomattack == 2 && combotimer == 0f && kiblasttimer == 0f && especialtimer == 0f && jumpbacktimer == 0f && scapetimer == 0f && dashtimer == 0f)
						{
							StartCoroutine(Dash());
						}
						if (randomattack == 3 && combotimer == 0f && kiblasttimer == 0f && dashtimer == 0f && jumpbacktimer == 0f && scapetimer == 0f && especialtimer == 0f)
						{
							StartCoroutine(Especial());
						}
						atacipationactiontime = 0f;
					}
				}
				if (!(atacipationactiontime <= 0f))
				{
					atacipationactiontime -= Time.deltaTime;
				}
			}
			if (control)
			{
				// Melee types face the player inside distMax and ranged types inside 20 units; a
				// fighter that is waiting out its anticipation also keeps turning toward the
				// player.
				if ((randomattack == 0 || randomattack == 1) && invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && scapetimer == 0f && dashtimer == 0f && combotimer == 0f && !(dist >= distMax))
				{
					if (Player != null)
					{
						lookAtPlayerNear = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					}
					transform.rotation = Quaternion.Slerp(myTransform.rotation, lookAtPlayerNear, rotspeed * Time.deltaTime);
				}
				if ((randomattack == 2 || randomattack == 3) && invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && scapetimer == 0f && dashtimer == 0f && combotimer == 0f && !(dist >= 20f))
				{
					if (Player != null)
					{
						lookAtPlayerFar = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					}
					transform.rotation = Quaternion.Slerp(myTransform.rotation, lookAtPlayerFar, rotspeed * Time.deltaTime);
				}
				if (!atacando && invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && !(atacipationactiontime <= 0f))
				{
					if (Player != null)
					{
						lookAtPlayerWaiting = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					}
					transform.rotation = Quaternion.Slerp(myTransform.rotation, lookAtPlayerWaiting, rotspeed * Time.deltaTime);
				}
			}
		}
	}

	/// <summary>
	/// hits latches one landed hit per contact. The trigger that set it clears it 0.05 s later, or after
	/// about 1.05 s for ImpulsePunch, which waits inside this coroutine.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// Keeping this snapshot means only a trigger that raised hits clears it; while hits is
		// above zero, any other trigger that arrives lands no damage.
		int hitsAtStart = hits;
		// The caindo check keeps one fall from counting the defeat twice.
		if (colliderTrigger.gameObject.tag == "DeadZone" && !caindo)
		{
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			caindo = true;
			// The object is destroyed 1 s later; until then caindo drives the fall in FixedUpdate.
			UnityEngine.Object.Destroy(gameObject, 1f);
		}
		if (rodaraocolidirTime == 0f && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion hitRotation = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			// The new yaw is random within 50 degrees either side of the computed rotation's yaw.
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitRotation.eulerAngles.y - 50f, hitRotation.eulerAngles.y + 50f), transform.rotation.z);
		}
		// This hit bypasses the invulnerability check and costs only resistance, with half the
		// usual knockback.
		if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			resistencia--;
			hits++;
			movetoback = movetobackcooldown[0] / 2f;
		}
		if (invuneravel == 0f)
		{
			// The stun lasts 1 s before the resistance loss and the knockback are applied, and
			// hits stays raised for the whole wait.
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				control = false;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hit1 = true;
				yield return new WaitForSeconds(1f);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				resistencia--;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// This hit ignores Berserker and scapetimer, cancels every running action and ends the
			// berserk period.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
			{
				dashtimer = 0f;
				combotimer = 0f;
				especialtimer = 0f;
				kiblasttimer = 0f;
				scapetimer = 0f;
				dasheffectobj.active = false;
				Berserker = 0f;
				atacando = false;
				resistencia -= 4;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}
		yield return new WaitForSeconds(0.05f);
		if (hits > hitsAtStart) hits = 0;
	}

	public virtual void Combo()
	{
		// Setting inattacktimer to the same value blocks wandering and the choice of a new attack
		// for the length of the combo.
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	public virtual IEnumerator Punchs()
	{
		// This runs synchronously inside StartCoroutine, so FixedUpdate sees the combo as ended on
		// the same step it started this coroutine.
		combotimer = 0f;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim = default(int);
		if (control && invuneravel == 0f)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
			gameObject.transform.parent = transform;
		}
		// Each of the four punches shows its effect after 0.1 s and hides it 0.1 s later; together
		// with the final 0.5 s, a combo lasts about 1.3 s, and punchseffects needs at least 4
		// entries.
		for (int r = 0; r < 4; r++)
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
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}

	public virtual IEnumerator Kiblast()
	{
		// The anticipation time blocks movement and attack selection while the ki blast winds up;
		// the projectile spawns only if the fighter still has control and is not invulnerable when
		// the wait ends.
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0f)
		{
			UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		// The special keeps the fighter berserk while it winds up, and the projectile spawns after
		// 1 s under the same control and invulnerability conditions as the ki blast.
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1f);
		if (control && invuneravel == 0f)
		{
			UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}

	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		// After a 1 s windup this only arms the timers; FixedUpdate carries out the dash movement,
		// and AttackPunch ends it.
		yield return new WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		// Zeroed before the first yield, so FixedUpdate does not run its own dash finisher on the
		// same step.
		dashtimer = 0f;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if (control && invuneravel == 0f)
		{
			UnityEngine.Object.Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		// After 0.5 s the fighter is released for a newly rolled attack type.
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0f;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	/// <summary>
	/// Called from FixedUpdate on every step while vida is zero or less; its body here is empty.
	/// </summary>
	public virtual void MenosVida()
	{
	}

	public virtual void Main()
	{
	}
}
