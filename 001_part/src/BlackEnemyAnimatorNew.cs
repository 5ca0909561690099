/*
 * Runs one enemy's combat AI as a set of countdown timers, which FixedUpdate lowers by the frame
 * time on each physics step. The enemy wanders, turns toward the player and starts one of four
 * attacks chosen by randomattack. Attack coroutines arm timers, FixedUpdate moves the body while
 * the timers run, and when a timer drops below zero it starts a follow-up coroutine (Punchs or
 * AttackPunch) that spawns the hit object and rerolls the attack. OnTriggerEnter turns named
 * trigger objects into health loss, stamina loss (resistencia) and knockback (movetoback); when
 * resistencia drops below zero the enemy pauses to recover and then makes an escape dash. Timers
 * are copied into the sibling EnemyAnimator each step, and Start keeps control false for two
 * seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class BlackEnemyAnimatorNew : MonoBehaviour
{
	/// <summary>
	/// stepAngle is a 5 degree turn about the vertical axis, used to sweep the hit rays sideways;
	/// after 10 rotations a fan covers 0 to 50 degrees from targetray.forward.
	/// </summary>
	public BlackEnemyAnimatorNew()
	{
		stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	}
	/// <summary>
	/// Gates almost every action in FixedUpdate. It is false during the start delay, the stamina
	/// recovery, a fall and after death.
	/// </summary>
	public bool control;
	public bool atacando;
	/// <summary>
	/// Health; when it reaches zero or less, the enemy is marked destroyed on the next physics
	/// step.
	/// </summary>
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Seconds of invulnerability left. While it is above zero, attacks are cancelled and
	/// ImpulsePunch, ImpulseKiblast and ImpulseEspecial hits are ignored.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Stamina pool, refilled from resistenciavalue; hits subtract from it, and a value below zero
	/// starts recovery.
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
	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;
	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;
	/// <summary>
	/// Seconds of knockback left; while it is positive the body is pushed backward at
	/// movetobackforce.
	/// </summary>
	public float movetoback;
	/// <summary>
	/// Index 0 is the knockback time for punch and ki blast hits (the stun uses half of it); index
	/// 1 is the time for the special hit.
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
	/// Latch with values 0 and 1, so the anticipation countdown is armed only once per approach;
	/// attack coroutines clear it.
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
	/// While positive, invuneravel is forced to 0 and stun, punch and ki blast hits are ignored.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	public bool destroyed;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	/// <summary>
	/// Int Random.Range excludes the upper bound, so this holds 0 to 3: 0 combo, 1 ki blast, 2
	/// dash, 3 special.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	public Quaternion stepAngle;
	public Vector3 InitialRotaion;
	/// <summary>
	/// Escape destination, 50 units ahead on a random heading.
	/// </summary>
	public Vector3 poss;
	/// <summary>
	/// Wander target; the enemy walks here rather than straight at the player.
	/// </summary>
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;
	public GameObject[] punchseffects;
	public GameObject speedbody;
	/// <summary>
	/// Kill count shared through PlayerPrefs, reloaded every physics step.
	/// </summary>
	public int inimigosmortos;
	/// <summary>
	/// Per-contact guard: allows one damaging reaction, then resets 0.05 s after each trigger
	/// entry.
	/// </summary>
	public int hits;
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	/// <summary>
	/// Counts rock-crush spawns so only one is made per knockback; it is cleared when knockback
	/// ends.
	/// </summary>
	public int callrockcrush;
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 means not yet chosen, 1 falls forward, 2 falls backward; once set it stays for the rest of
	/// the fall.
	/// </summary>
	public int caidoDirection;
	

	/// <summary>
	/// Runs as a coroutine: it sets a random yaw and attack, and a wander point within ±15 units of
	/// the player on x and z, then waits 2 s before enabling control.
	/// </summary>
	public virtual IEnumerator Start()
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15),Player.position.y,UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
	}
	
	public virtual void FixedUpdate()
	{
		// owf never changes, so comparing destroyed with it equals testing destroyed.
		bool owf = true;
		// Slots 8 and 9 both receive movetoback.
		gameObject.GetComponent<EnemyAnimator>().timers[1] = combotimer;
		gameObject.GetComponent<EnemyAnimator>().timers[2] = dashtimer;
		gameObject.GetComponent<EnemyAnimator>().timers[3] = kiblasttimer;
		gameObject.GetComponent<EnemyAnimator>().timers[4] = especialtimer;
		gameObject.GetComponent<EnemyAnimator>().timers[5] = scapetimer;
		gameObject.GetComponent<EnemyAnimator>().timers[6] = recomporresisttimer;
		gameObject.GetComponent<EnemyAnimator>().timers[7] = dist;
		gameObject.GetComponent<EnemyAnimator>().timers[8] = movetoback;
		gameObject.GetComponent<EnemyAnimator>().timers[9] = movetoback;
		gameObject.GetComponent<EnemyAnimator>().timers[10] = jumpbacktimer;
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// Zeroing the attack timers while control is off stops any attack from continuing through
		// the delay, recovery or fall.
		if (!control)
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
		Vector3 rayDirection;
		RaycastHit hit;
		// Keeps the body at a fixed height unless it is falling.
		if (!caindo)
		{
			Vector3 position = transform.position;
			position.y = -1.53f;
			transform.position = position;
		}
		// This strips the x and z rotation components each step unless falling. The fall block
		// below applies pitch afterwards.
		Quaternion rotation = transform.rotation;
		if (!caindo)rotation.z = 0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		if (!caindo)rotation.x = 0;
		transform.rotation = rotation;
		// Falling takes control away. With no knockback the body tips forward and slides ahead;
		// otherwise it tips backward and slides back, and setting movetoback to 1 keeps the
		// backward branch active.
		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if (movetoback == 0)
			{
				if (caidoDirection == 0)caidoDirection = 1;
				if (caidoDirection == 1)
				{
					float forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					Vector3 euler = transform.eulerAngles;
					euler.x = forwardTilt;
					transform.eulerAngles = euler;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if (movetoback > 0 || destroyed == owf)
			{
				if (caidoDirection == 0)caidoDirection = 2;
				if (caidoDirection == 2)
				{
					movetoback = 1;
					float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					Vector3 euler = transform.eulerAngles;
					euler.x = backwardTilt;
					transform.eulerAngles = euler;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}
		rayDirection = targetray.forward;
		hit = default(RaycastHit);
		// MenosVida has an empty body here; destroyed then stays true for good.
		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		// A destroyed enemy keeps drifting backward every step, and dist is held at 0.
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}
		// Within 10 units of the wander point, a new one is picked inside a 50 unit sphere around
		// the world origin, at the player's height.
		if (!(disttopoint >= 10))
		{
			pointtomove = UnityEngine.Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}
		if (!destroyed)
		{
			// dist is only refreshed outside recovery, so it keeps its last value while
			// recovering.
			if (Player != null && recomporresisttimer == 0 && !destroyed)dist = Vector3.Distance(myTransform.position, Player.position);
			// Stamina broke: start recovery and invulnerability, and refill the pool.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (!(recomporresisttimer <= 0))
			{
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// This runs on the step the recovery timer passes zero. It picks a random heading and
			// starts an escape dash toward a point 50 units ahead of it along that
			// heading.
			if (!(recomporresisttimer >= 0))
			{
				Vector3 euler = transform.eulerAngles;
				euler.y = UnityEngine.Random.Range(0, 360);
				transform.eulerAngles = euler;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
				control = true;
			}
			// Invulnerability cancels any attack in progress.
			if (!(invuneravel <= 0))
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (!(invuneravel >= 0))invuneravel = 0;
			if (control)
			{
				if (!(antecipationaction <= 0))antecipationaction -= Time.deltaTime;
				if (!(antecipationaction >= 0))antecipationaction = 0;
				if (!(inattacktimer <= 0))inattacktimer -= Time.deltaTime;
				if (!(inattacktimer >= 0))inattacktimer = 0;
				// Combo lunge: walk forward and cast 11 rays of length 1, stepping 5 degrees each,
				// until one hits. Starting Punchs runs it up to its first yield at once, which
				// zeroes combotimer, so the expiry block below does not fire a second time. Within
				// 2 units with no ray hit, the timer is forced to -0.1 to strike anyway.
				if (invuneravel == 0 && !(combotimer <= 0))
				{
					combotimer -= Time.deltaTime;
					int hitFound = 0;
					if (Player != null)posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					if (hitFound == 0)transform.Translate(Vector3.forward * Time.deltaTime * speed);
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, rayDirection * 1, Color.yellow);
						if (hitFound == 0)
						{
							if (Physics.Raycast(targetray.position, rayDirection, out hit, 1, layermask))
							{
								StartCoroutine(Punchs());
								hitFound = 1;
							}
							rayDirection = stepAngle * rayDirection;
						}
					}
					if (hitFound == 0 && !(newdist >= 2))
					{
						combotimer = -0.1f;
						hitFound = 1;
					}
				}
				// A combo that runs out without a ray hit still ends in Punchs.
				if (!(combotimer >= 0))
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}
				if (!(kiblasttimer <= 0))kiblasttimer -= Time.deltaTime;
				if (!(kiblasttimer >= 0))
				{
					atacando = false;
					kiblasttimer = 0;
				}
				// Dash lunge: the same ray fan, with length raydist, at dashspeed; AttackPunch
				// zeroes dashtimer right away when it starts.
				if (invuneravel == 0 && !(dashtimer <= 0))
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					int hitFound = 0;
					if (Player != null)posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
						if (hitFound == 0 && Physics.Raycast(targetray.position, rayDirection, out hit, raydist, layermask))
						{
							StartCoroutine(AttackPunch());
							hitFound = 1;
						}
						rayDirection = stepAngle * rayDirection;
					}
					if (hitFound == 0 && !(newdist >= 2))
					{
						dashtimer = -0.1f;
						hitFound = 1;
					}
				}
				// When the dash expires, the power punch is thrown whether or not anything was
				// hit.
				if (!(dashtimer >= 0))
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}
				if (!(especialtimer <= 0))especialtimer -= Time.deltaTime;
				if (!(especialtimer >= 0))
				{
					atacando = false;
					especialtimer = 0;
				}
				if (!(rodaraocolidirTime <= 0))rodaraocolidirTime -= Time.deltaTime;
				if (!(rodaraocolidirTime >= 0))rodaraocolidirTime = 0;
				// Berserker removes invulnerability each step while it lasts.
				if (!(Berserker <= 0))
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (!(Berserker >= 0))Berserker = 0;
				// The escape runs only when no other action timer is active, steering toward poss
				// with a slerp factor of Time.deltaTime.
				if (!(scapetimer <= 0) && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
				{
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion scapeRotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, scapeRotation, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (!(scapetimer >= 0))
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				// Leaving the square from -25 to 25 on x or z cancels the backward jump.
				if (!(transform.position.x <= 25))jumpbacktimer = 0;
				if (!(transform.position.z <= 25))jumpbacktimer = 0;
				if (!(transform.position.x >= -25))jumpbacktimer = 0;
				if (!(transform.position.z >= -25))jumpbacktimer = 0;
				if (!(jumpbacktimer <= 0))
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (!(jumpbacktimer >= 0))jumpbacktimer = 0;
				// slide is both the time left and the speed factor: at slide 0.4 the step moves 2
				// units per second, easing to zero.
				if (!(slide <= 0))
				{
					if (combotimer == 0 || dashtimer == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
						slide -= Time.deltaTime;
					}
				}
				if (!(slide >= 0))
				{
					slide = 0;
					atacando = false;
				}
			}
			// Once the anticipation is over and no attack is running, the latch is released.
			if (!atacando)
			{
				if (!(atacipationactiontime > 0) && wait > 0)
				{
					atacipationactiontime = 0;
					wait = 0;
				}
				if (!(atacipationactiontime > 0))atacipationactiontime = 0;
			}
			if (!(movetoback <= 0))
			{
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			// When knockback ends, EnemyAnimator's hit flags and the rock-crush counter are
			// cleared.
			if (!(movetoback >= 0))
			{
				movetoback = 0;
				gameObject.GetComponent<EnemyAnimator>().hit = false;
				gameObject.GetComponent<EnemyAnimator>().hit1 = false;
				gameObject.GetComponent<EnemyAnimator>().hitImpact = false;
				callrockcrush = 0;
			}
			// Fires in the last 0.1 s of a knockback while invulnerable: for example movetoback
			// 0.5 spawns the effect once it falls below 0.1.
			if (callrockcrush == 0 && !(invuneravel <= 0) && !(movetoback <= 0) && !(movetoback >= 0.1f))
			{
				callrockcrush++;
				GameObject rockCrush = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
				rockCrush.transform.parent = transform;
			}
			// Movement: melee types (0 and 1) walk toward pointtomove while farther than distMin.
			if (control && antecipationaction == 0)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion moveRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, moveRotation, rot * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					int actions = 0;
					// actions is a local set to 0 just above, so that term always passes. When
					// close and idle, choice 0 escapes, 1 jumps back and 2 starts a combo, each
					// with a 2 s anticipation.
					if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && actions == 0)
					{
						int choice = UnityEngine.Random.Range(0, 3);
						Debug.Log(choice);
						if (choice == 0)
						{
							scapetimer = scapecooldown;
							antecipationaction = 2;
						}
						if (choice == 1)
						{
							jumpbacktimer = jumpbackcooldown;
							antecipationaction = 2;
						}
						if (choice == 2)
						{
							antecipationaction = 2;
							atacando = true;
							Combo();
						}
						actions++;
						Debug.Log(actions);
					}
					if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion moveRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, moveRotation, rot * Time.deltaTime);
					}
				}
			}
			// Arming: melee types start their anticipation inside distMin, while ranged types 2
			// and 3 need dist strictly between 15 and 20. Outside those ranges the latch and the
			// attack flag are cleared.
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
					// Fires on the step after the countdown at the end of this block drops below
					// zero; with a cooldown of 0.5 that is about 0.5 s after arming. Each attack
					// starts only when every other action timer is zero.
					if (atacando && !(atacipationactiontime >= 0) && inattacktimer == 0)
					{
						if (randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)Combo();
						if (randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)StartCoroutine(Kiblast());
						if (randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)StartCoroutine(Dash());
						if (randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)StartCoroutine(Especial());
						atacipationactiontime = 0;
					}
				}
				if (!(atacipationactiontime <= 0))atacipationactiontime -= Time.deltaTime;
			}
			// Turning: face the player within distMax (melee) or 20 units (ranged), and also while
			// an anticipation runs without an attack.
			if (control)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax))
					{
						Quaternion lookAtPlayer = default(Quaternion);
						if (Player != null)lookAtPlayer = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, lookAtPlayer, rotspeed * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20))
					{
						Quaternion lookAtPlayer = default(Quaternion);
						if (Player != null)lookAtPlayer = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, lookAtPlayer, rotspeed * Time.deltaTime);
					}
				}
				if (!atacando)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && !(atacipationactiontime <= 0))
					{
						Quaternion lookAtPlayer = default(Quaternion);
						if (Player != null)lookAtPlayer = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, lookAtPlayer, rotspeed * Time.deltaTime);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Runs as a coroutine so the hits guard can be reset 0.05 s later; within that window a second
	/// damaging contact is ignored.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		Quaternion hitrot;
		// Dead zone: the kill count is incremented and saved, the fall starts, and the object is
		// destroyed after 1 s.
		if (colliderTrigger.gameObject.tag == "DeadZone" && hits < 1)
		{
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			caindo = true;
			Destroy(gameObject, 1);
		}
		// Fire makes the enemy turn to a random yaw within 50 degrees of hitrot's yaw. It starts a
		// cooldown that blocks repeat reactions and stops it turning toward the player.
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
		// The stun is not gated by invulnerability: it costs 1 stamina and gives half the standard
		// knockback.
		if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			resistencia--;
			hits++;
			movetoback = movetobackcooldown[0] / 2;
		}
		if (invuneravel == 0)
		{
			// A punch costs 1 health and 4 stamina, gives the full knockback and spawns ground
			// smoke as a child.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				control = false;
				vida--;
				hits++;
				gameObject.GetComponent<EnemyAnimator>().hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				GameObject slidesmoke = Instantiate(groundSmokeSlide, transform.position, transform.rotation);
				slidesmoke.transform.parent = transform;
			}
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				resistencia--;
				vida--;
				hits++;
				gameObject.GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// The special hit ignores Berserker and escape, cancels every action timer, and uses
			// the longer knockback at index 1.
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
				gameObject.GetComponent<EnemyAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}
		yield return new WaitForSeconds(0.05f);
		hits = 0;
	}
	
	/// <summary>
	/// Arms the combo: both timers get combocooldown, and FixedUpdate then drives the lunge and the
	/// ray checks.
	/// </summary>
	public virtual void Combo()
	{
		antecipationaction = 2;
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	
	/// <summary>
	/// Four punch effects in turn, each switched on after 0.1 s and off 0.1 s later, about 0.8 s in
	/// total; then the attack is rerolled and atacando clears 0.5 s later. punchseffects needs at
	/// least four entries, and randanim stays 0.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;
		gameObject.GetComponent<EnemyAnimator>().combo = true;
		int randanim = default(int);
		if (control && invuneravel == 0)
		{
			GameObject combo;
			combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		for (int r = 0; r < 4; r += 1)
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
		gameObject.GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}
	
	/// <summary>
	/// Waits the full cooldown before spawning the projectile, so it appears as kiblasttimer and
	/// inattacktimer run out.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0)Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}
	
	/// <summary>
	/// Berserk special: the projectile spawns after 1 s and the flags clear at especialcooldown;
	/// with 3 that is spawn at 1 s, clear at 3 s.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		gameObject.GetComponent<EnemyAnimator>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control && invuneravel == 0)Instantiate(especialObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(especialcooldown - 1);
		randomattack = UnityEngine.Random.Range(0, 4);
		gameObject.GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}
	
	/// <summary>
	/// The anticipation gets an extra second to cover the 1 s wind-up before the dash timer starts
	/// the lunge in FixedUpdate.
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
	/// Ends the dash at once, holds the powerPunch flag for 0.5 s, then clears the attack state and
	/// rerolls.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		gameObject.GetComponent<EnemyAnimator>().powerPunch = true;
		if (control && invuneravel == 0)Instantiate(dashObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(0.5f);
		gameObject.GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}
	
	/// <summary>
	/// Called on every physics step while health is zero or less.
	/// </summary>
	public virtual void MenosVida()
	{
	}
	
	public virtual void Main()
	{
	}
	
}
