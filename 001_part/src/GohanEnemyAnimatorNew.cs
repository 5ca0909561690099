/*
 * Drives one enemy fighter as a timer-based state machine. Every physics step it chases, turns,
 * charges, escapes or gets knocked back according to countdown fields. When a timer first goes
 * below zero, FixedUpdate starts the matching attack coroutine. Those coroutines set the timers
 * and flags that later steps act on, and they also set boolean flags on the sibling EnemyAnimator.
 * OnTriggerEnter applies damage, knockback and the fall into the dead zone, reading and writing
 * the same shared timer fields.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GohanEnemyAnimatorNew : MonoBehaviour
{
	/// <summary>
	/// While false, the AI branches in FixedUpdate are skipped. Start holds it false for the first
	/// 2 s, and falls, stuns and death also clear it.
	/// </summary>
	public bool control;

	public bool atacando;

	public int vida;

	public Transform Player;

	public Transform myTransform;

	public Animator anim;

	public float invuneravel;

	public float invunecooldown;

	/// <summary>
	/// Stun meter. Hits subtract from it, and when it drops below zero FixedUpdate refills it from
	/// resistenciavalue and starts a recovery stun of resistenciacooldown seconds.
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

	public float movetoback;

	/// <summary>
	/// Knockback lengths: index 0 is used for punch and ki hits (halved for KiBlastStun), index 1
	/// for ImpulseEspecial.
	/// </summary>
	public float[] movetobackcooldown;

	public float movetobackforce;

	public float rodaraocolidirTime;

	public float rodaraocolidirCooldown;

	public float atacipationactiontime;

	/// <summary>
	/// Wind-up lengths indexed by randomattack, which is always 0 to 3, so at least four entries
	/// are read.
	/// </summary>
	public float[] atacipationactioncooldown;

	/// <summary>
	/// Latch set to 1 once an attack wind-up is armed, so the same approach doesn't re-arm it. The
	/// attack coroutines reset it to 0.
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

	public float Berserker;

	public float Berserkercooldown;

	public bool destroyed;

	public GameObject destroyedObj;

	public float dist;

	public float distMax;

	public float distMin;

	/// <summary>
	/// Chosen attack style: 0 combo, 1 ki blast, 2 dash, 3 special. Styles 0 and 1 engage inside
	/// distMin, while 2 and 3 engage between 15 and 20 units.
	/// </summary>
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

	public GameObject[] punchseffects;

	public GameObject speedbody;

	public int inimigosmortos;

	/// <summary>
	/// Per-trigger hit gate: only the first qualifying hit inside a 0.05 s window is applied.
	/// </summary>
	public int hits;

	public GameObject groundSmokeSlide;

	public GameObject RockCrushHitImpact;

	public int callrockcrush;

	public bool caindo;

	public Vector3 caindoRotation;

	/// <summary>
	/// Fall direction while caindo: 0 means undecided, 1 forward, 2 backward. Once set, it is kept
	/// for the rest of the fall.
	/// </summary>
	public int caidoDirection;

	public GohanEnemyAnimatorNew()
	{
		// A 5 degree turn about the vertical axis. Applying it repeatedly fans the attack raycasts
		// from targetray.forward to 50 degrees across 11 rays.
		stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
	}

	/// <summary>
	/// Runs as a coroutine, so control is switched on only after the 2 s wait and the fighter
	/// stands idle until then.
	/// </summary>
	public virtual IEnumerator Start()
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		// The integer Range excludes its upper bound, so the yaw is 0 to 359 and randomattack
		// below is 0 to 3.
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
		// The first wander point lies within 15 units of the player on x and z, at the player's
		// height.
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15f, Player.position.x + 15f), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15f, Player.position.z + 15f));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new WaitForSeconds(2f);
		control = true;
	}

	public virtual void FixedUpdate()
	{
		bool flag = true;
		// Copies ten timer values into EnemyAnimator's timers slots 1 to 10 each step (slots 8 and
		// 9 both get movetoback).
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
		if (!control)
		{
			// Without control, attack and escape timers are zeroed, so an attack in progress is
			// dropped rather than resumed.
			dashtimer = 0f;
			combotimer = 0f;
			especialtimer = 0f;
			scapetimer = 0f;
			kiblasttimer = 0f;
			atacando = false;
		}
		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		if (!caindo)
		{
			Vector3 position = transform.position;
			// Pins the height to a fixed floor level except while falling, so knockbacks and
			// charges stay on the ground plane.
			position.y = -1.53f;
			transform.position = position;
		}
		// Except while falling, clears the x and z parts of the rotation so turning toward targets
		// never tilts the fighter and the fall tilt below can accumulate.
		Quaternion rotationZ = transform.rotation;
		if (!caindo) rotationZ.z = 0f;
		transform.rotation = rotationZ;
		Quaternion rotationX = transform.rotation;
		if (!caindo) rotationX.x = 0f;
		transform.rotation = rotationX;
		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			// If no knockback is running when the fall starts, the fighter topples forward. The
			// second branch can't switch the direction afterwards, because it only claims an
			// undecided fall.
			if (movetoback == 0f)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 1;
				}
				if (caidoDirection == 1)
				{
					float forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2f);
					Vector3 fallAngles = transform.eulerAngles;
					fallAngles.x = forwardTilt;
					transform.eulerAngles = fallAngles;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if (movetoback > 0f || destroyed == flag)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 2;
				}
				if (caidoDirection == 2)
				{
					// Holding movetoback at 1 keeps the condition above true on later steps, so
					// the backward fall continues.
					movetoback = 1f;
					float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2f);
					Vector3 fallAngles = transform.eulerAngles;
					fallAngles.x = backwardTilt;
					transform.eulerAngles = fallAngles;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}
		Vector3 direction = targetray.forward;
		RaycastHit hitinfo = default(RaycastHit);
		if (vida <= 0)
		{
			// MenosVida is called on every step while vida stays at or below zero, not just once.
			MenosVida();
			destroyed = true;
		}
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			// A destroyed fighter keeps sliding backward at the knockback speed, and dist is
			// forced to 0.
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0f;
		}
		if (!(disttopoint >= 10f))
		{
			// Once within 10 units of the wander point, a new one is picked inside 50 units of the
			// world origin, not of the player, at the player's height.
			pointtomove = UnityEngine.Random.insideUnitSphere * 50f;
			pointtomove.y = Player.position.y;
		}
		if (!destroyed)
		{
			if (Player != null && recomporresisttimer == 0f && !destroyed)
			{
				// Distance to the player is frozen while a recovery stun runs, because it is only
				// refreshed when recomporresisttimer is exactly 0.
				dist = Vector3.Distance(myTransform.position, Player.position);
			}
			if (resistencia < 0)
			{
				UnityEngine.Debug.Log("aaaaaa");
				// Example: with resistenciavalue 5, two ImpulsePunch hits (minus 4 each) leave -3,
				// which starts a stun of resistenciacooldown seconds plus invulnerability of
				// invunecooldown.
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (!(recomporresisttimer <= 0f))
			{
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// Recovery over: pick a random heading and escape. poss is 50 units from the fighter
			// along that heading.
			if (!(recomporresisttimer >= 0f))
			{
				int num6 = UnityEngine.Random.Range(0, 360);
				Vector3 eulerAngles = transform.eulerAngles;
				eulerAngles.y = num6;
				transform.eulerAngles = eulerAngles;
				scapetimer = scapecooldown;
				recomporresisttimer = 0f;
				poss = transform.position + transform.forward * 50f;
				control = true;
			}
			// Invulnerability counts down to 0 and cancels the attacking flag while it runs. Every
			// attack and chase condition below requires it to be exactly 0.
			if (!(invuneravel <= 0f))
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
				// Each timer here follows the same pattern: count down while positive, clamp to 0
				// once negative. Exactly 0 means idle, and a negative value marks the step on
				// which a timer ran out.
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
				// Combo chase: runs forward while scanning the ray fan. StartCoroutine runs Punchs
				// up to its first yield at once, and Punchs zeroes combotimer, so the expiry check
				// below doesn't start a second combo on the same step.
				if (invuneravel == 0f && !(combotimer <= 0f))
				{
					combotimer -= Time.deltaTime;
					int num7 = 0;
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					if (num7 == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
					}
					for (int i = 0; i < 11; i++)
					{
						UnityEngine.Debug.DrawRay(targetray.position, direction * 1f, Color.yellow);
						if (num7 == 0)
						{
							if (Physics.Raycast(targetray.position, direction, out hitinfo, 1f, layermask))
							{
								StartCoroutine(Punchs());
								num7 = 1;
							}
							direction = stepAngle * direction;
						}
					}
					// With no ray hit but the player closer than 2 units, forcing combotimer to
					// -0.1 lets the check just below start the punches on this same step.
					if (num7 == 0 && !(newdist >= 2f))
					{
						combotimer = -0.1f;
						num7 = 1;
					}
				}
				// Also reached when the combo timer simply runs out, so the punches are thrown
				// even if nothing was hit.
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
				// Dash charge: the same scan pattern at dashspeed and raydist range. AttackPunch
				// zeroes dashtimer synchronously, so the expiry block below runs only for a
				// timeout or the under-2-units case.
				if (invuneravel == 0f && !(dashtimer <= 0f))
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					int num8 = 0;
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					for (int j = 0; j < 11; j++)
					{
						UnityEngine.Debug.DrawRay(targetray.position, direction * raydist, Color.green);
						if (num8 == 0 && Physics.Raycast(targetray.position, direction, out hitinfo, raydist, layermask))
						{
							StartCoroutine(AttackPunch());
							num8 = 1;
						}
						direction = stepAngle * direction;
					}
					if (num8 == 0 && !(newdist >= 2f))
					{
						dashtimer = -0.1f;
						num8 = 1;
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
				// While Berserker runs, invulnerability is forced off, so the fighter can't be
				// stunned out of its charge. Meanwhile OnTriggerEnter ignores every hit except
				// ImpulseEspecial.
				if (!(Berserker <= 0f))
				{
					invuneravel = 0f;
					Berserker -= Time.deltaTime;
				}
				if (!(Berserker >= 0f))
				{
					Berserker = 0f;
				}
				// Escape only moves when no attack timer is running. It dashes forward while
				// turning toward poss at a rate of one Time.deltaTime fraction per step.
				if (!(scapetimer <= 0f) && combotimer == 0f && dashtimer == 0f && especialtimer == 0f && jumpbacktimer == 0f && kiblasttimer == 0f)
				{
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion quaternion3 = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion3, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (!(scapetimer >= 0f))
				{
					dasheffectobj.active = false;
					scapetimer = 0f;
				}
				// Leaving the square from -25 to 25 on x or z cancels a jump-back, which keeps the
				// backward hop inside that area.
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
				// Slide speed is proportional to the remaining slide time. For example, slide 0.4
				// moves 2 units per second, fading to 0.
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
			if (!atacando)
			{
				// Once not attacking and the wind-up has finished, the wait latch is released so a
				// new approach can arm another wind-up.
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
			// Knockback pushes backward at movetobackforce until the timer goes negative. At that
			// point the EnemyAnimator hit flags and the rock-crush counter are reset for the next
			// hit.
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
				callrockcrush = 0;
			}
			// Spawns the rock-crush effect at most once per knockback, only while invulnerable and
			// inside the last 0.1 s of the push (0 < movetoback < 0.1).
			if (callrockcrush == 0 && !(invuneravel <= 0f) && !(movetoback <= 0f) && !(movetoback >= 0.1f))
			{
				callrockcrush++;
				GameObject gameObject = UnityEngine.Object.Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
				gameObject.transform.parent = transform;
			}
			if (control && antecipationaction == 0f)
			{
				// Styles 0 and 1 walk toward the wander point while farther than distMin.
				if (randomattack == 0 || randomattack == 1)
				{
					if (!atacando && invuneravel == 0f && inattacktimer == 0f && !(dist <= distMin) && scapetimer == 0f && slide == 0f)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion quaternion4 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion4, this.rot * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					int num9 = 0;
					// Styles 2 and 3, once closer than distMin and fully idle, pick escape, jump
					// back or combo at random. Each choice sets a 2 s anticipation, which stops
					// this block from choosing again until it expires.
					if (!atacando && antecipationaction == 0f && invuneravel == 0f && inattacktimer == 0f && !(dist >= distMin) && scapetimer == 0f && jumpbacktimer == 0f && slide == 0f && combotimer == 0f && dashtimer == 0f && especialtimer == 0f && kiblasttimer == 0f && num9 == 0)
					{
						int num10 = UnityEngine.Random.Range(0, 3);
						UnityEngine.Debug.Log(num10);
						if (num10 == 0)
						{
							scapetimer = scapecooldown;
							antecipationaction = 2f;
						}
						if (num10 == 1)
						{
							jumpbacktimer = jumpbackcooldown;
							antecipationaction = 2f;
						}
						if (num10 == 2)
						{
							antecipationaction = 2f;
							atacando = true;
							Combo();
						}
						num9++;
						UnityEngine.Debug.Log(num9);
					}
					if (!atacando && antecipationaction == 0f && invuneravel == 0f && inattacktimer == 0f && !(dist <= distMin) && scapetimer == 0f && jumpbacktimer == 0f && slide == 0f)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion quaternion5 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion5, this.rot * Time.deltaTime);
					}
				}
			}
			if (control && antecipationaction == 0f)
			{
				if (invuneravel == 0f && scapetimer == 0f)
				{
					// Arms the wind-up only when the wind-up timer is idle and the player is in
					// range. Leaving range clears wait and atacando, which disarms a pending
					// attack.
					if (atacipationactiontime == 0f && (randomattack == 0 || randomattack == 1))
					{
						if (!(dist >= distMin))
						{
							UnityEngine.Debug.Log("area1");
							if (inattacktimer == 0f)
							{
								if (wait == 0)
								{
									atacipationactiontime = atacipationactioncooldown[randomattack];
									atacando = true;
									UnityEngine.Debug.Log("area2");
								}
								wait = 1;
								UnityEngine.Debug.Log("area3");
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
							UnityEngine.Debug.Log("area1");
							if (inattacktimer == 0f)
							{
								if (wait == 0)
								{
									atacipationactiontime = atacipationactioncooldown[randomattack];
									atacando = true;
									UnityEngine.Debug.Log("area2");
								}
								wait = 1;
								UnityEngine.Debug.Log("area3");
							}
						}
						else
						{
							wait = 0;
							atacando = false;
						}
					}
					// The wind-up fires only after it goes negative. The countdown below runs
					// after this check, so the crossing is acted on one step later. Each attack
					// also needs every other attack timer idle, and the wind-up is cleared either
					// way.
					if (atacando && !(atacipationactiontime >= 0f) && inattacktimer == 0f)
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
				if (randomattack == 0 || randomattack == 1)
				{
					// Turns to face the player when in engagement range (distMax for styles 0 and
					// 1, 20 units for 2 and 3) and no charge, escape or fire-dodge turn is
					// running.
					if (invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && scapetimer == 0f && dashtimer == 0f && combotimer == 0f && !(dist >= distMax))
					{
						Quaternion quaternion6 = default(Quaternion);
						if (Player != null)
						{
							quaternion6 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						}
						transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion6, rotspeed * Time.deltaTime);
					}
				}
				if ((randomattack == 2 || randomattack == 3) && invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && scapetimer == 0f && dashtimer == 0f && combotimer == 0f && !(dist >= 20f))
				{
					Quaternion quaternion7 = default(Quaternion);
					if (Player != null)
					{
						quaternion7 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					}
					transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion7, rotspeed * Time.deltaTime);
				}
				// Also keeps facing the player during a wind-up before the attack flag is set.
				if (!atacando && invuneravel == 0f && rodaraocolidirTime == 0f && scapetimer == 0f && inattacktimer == 0f && !(atacipationactiontime <= 0f))
				{
					Quaternion quaternion8 = default(Quaternion);
					if (Player != null)
					{
						quaternion8 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					}
					transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion8, rotspeed * Time.deltaTime);
				}
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine so the 0.05 s pause can reopen the hit gate. The dead-zone fall also
	/// raises hits, which blocks the hit checks below during that call.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// caindo counts a fall into the dead zone only once. The object is destroyed after 1 s
		// so the fall can play.
		if (colliderTrigger.gameObject.tag == "DeadZone" && !caindo)
		{
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			caindo = true;
			UnityEngine.Object.Destroy(base.gameObject, 1f);
		}
		if (rodaraocolidirTime == 0f && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			// After touching fire, the fighter turns to a random heading within 50 degrees of this
			// look rotation's yaw. It can't be turned by fire again until rodaraocolidirTime runs
			// out.
			Quaternion quaternion = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(quaternion.eulerAngles.y - 50f, quaternion.eulerAngles.y + 50f), transform.rotation.z);
		}
		// KiBlastStun costs one stun point and a half-length knockback but no life, and it is
		// applied even during invulnerability.
		if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			resistencia--;
			hits++;
			movetoback = movetobackcooldown[0] / 2f;
		}
		if (invuneravel == 0f)
		{
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				control = false;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				GameObject gameObject = UnityEngine.Object.Instantiate(groundSmokeSlide, transform.position, transform.rotation);
				gameObject.transform.parent = transform;
			}
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				resistencia--;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// ImpulseEspecial ignores Berserker and the escape timer. It cancels every attack,
			// escape and Berserker timer before applying heavy stun damage and the longer
			// knockback from index 1.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
			{
				dashtimer = 0f;
				combotimer = 0f;
				especialtimer = 0f;
				kiblasttimer = 0f;
				jumpbacktimer = 0f;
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
		hits = 0;
	}

	/// <summary>
	/// Only starts the combo chase: FixedUpdate moves forward for combocooldown seconds and then
	/// starts Punchs, and inattacktimer blocks other attacks for the same length.
	/// </summary>
	public virtual void Combo()
	{
		antecipationaction = 2f;
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	/// <summary>
	/// Plays four punch effects, each enabled for 0.1 s after a 0.1 s delay, for 0.8 s in all. It
	/// then picks the next attack style and releases the attack flags after a further 0.5 s.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0f;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim = default(int);
		if (control && invuneravel == 0f)
		{
			// The combo effect object is parented to the fighter and spawned only when in control
			// and not invulnerable, while the punch visuals still play either way.
			GameObject gameObject = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
			gameObject.transform.parent = transform;
		}
		for (int i = 0; i < 4; i++)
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
			UnityEngine.Debug.Log(randanim);
		}
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}

	/// <summary>
	/// Fires after a delay equal to kiblastcooldown, the same length as kiblasttimer, and its
	/// expiry in FixedUpdate clears atacando. The projectile is spawned unparented at target.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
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

	/// <summary>
	/// Sets Berserker for the duration and spawns the special at 1 s. The remaining wait of
	/// especialcooldown minus 1 ends the animation flag at especialcooldown in total.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1f);
		if (control && invuneravel == 0f)
		{
			UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(especialcooldown - 1f);
		randomattack = UnityEngine.Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}

	/// <summary>
	/// Wind-up only: after 1 s it starts the dash timer, and FixedUpdate then performs the charge
	/// and calls AttackPunch on contact, timeout or close range.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown + 1f;
		yield return new WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Ends a dash: zeroes dashtimer at once, shows the power-punch flag for 0.5 s, then clears the
	/// wind-up, attack flags and dash effect and picks the next attack style.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0f;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if (control && invuneravel == 0f)
		{
			UnityEngine.Object.Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0f;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	/// <summary>
	/// Has no body here, so reaching zero life only marks the fighter destroyed.
	/// </summary>
	public virtual void MenosVida()
	{
	}
}
