/*
 * Runs an enemy fighter's behaviour in Unity. FixedUpdate counts down a set of float timers, and
 * whichever timers are nonzero decide what the enemy does: wander to a random point, wind up and
 * attack, flee, step back, or get knocked back. An attack starts when the player is in the range
 * that randomattack selects. That arms a wind-up countdown, and when it runs out one of Combo,
 * Kiblast, Dash or Especial runs; combo and dash end in Punchs or AttackPunch. OnTriggerEnter
 * lowers vida and resistencia on hits, and the timers and animation flags are mirrored into a
 * sibling EnemyAnimator component.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]

public class MiraiTrunksEnemyAnimatorNew1 : MonoBehaviour
{
	/// <summary>
	/// Master gate for movement and attack decisions. It is false for the first 2 s after Start,
	/// during resistance recovery, while falling or destroyed, and for 1 s after an ImpulsePunch.
	/// </summary>
	public bool control;

	/// <summary>
	/// True from the moment a wind-up is armed until an attack coroutine's cleanup. While it is
	/// set, wandering is skipped, and only while it is set can an expired wind-up fire at the
	/// attack dispatch.
	/// </summary>
	public bool atacando;

	public int vida;

	public Transform Player;

	public Transform myTransform;

	public Animator anim;

	/// <summary>
	/// Invulnerability countdown in seconds. While it is positive, combo and dash movement,
	/// wind-ups and turning toward the player are held off. It counts down even while control is
	/// false.
	/// </summary>
	public float invuneravel;

	public float invunecooldown;

	/// <summary>
	/// Stagger meter, refilled to resistenciavalue. With resistenciavalue 5, one ImpulsePunch (-4)
	/// leaves 1 and a second leaves -3, which triggers recovery on the next step.
	/// </summary>
	public int resistencia;

	public int resistenciavalue;

	/// <summary>
	/// Recovery countdown. While it is positive, control is forced off and dist stops updating.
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

	public float movetoback;

	/// <summary>
	/// Knockback durations: index 0 for ImpulsePunch and ImpulseKiblast (half of it for
	/// KiBlastStun), index 1 for ImpulseEspecial.
	/// </summary>
	public float[] movetobackcooldown;

	public float movetobackforce;

	public float rodaraocolidirTime;

	public float rodaraocolidirCooldown;

	public float atacipationactiontime;

	/// <summary>
	/// Wind-up lengths indexed by randomattack, so the array needs at least four entries.
	/// </summary>
	public float[] atacipationactioncooldown;

	/// <summary>
	/// 0 lets a new wind-up be armed. It is set to 1 while the player stays in range so the wind-up
	/// is not re-armed every step, and the attack coroutines reset it.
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

	/// <summary>
	/// Distance to the player. It is frozen during recovery and set to 0 once destroyed.
	/// </summary>
	public float dist;

	public float distMax;

	public float distMin;

	/// <summary>
	/// Rotation that turns each hit ray 5 degrees about the up axis, so 11 rays cover 0 to 50
	/// degrees from the aim direction.
	/// </summary>
	public Quaternion stepAngle;

	/// <summary>
	/// 0 is combo, 1 is ki blast, 2 is dash and 3 is special. Values 0 and 1 engage when closer
	/// than distMin; 2 and 3 engage between 15 and 20 units. It is re-rolled after each attack.
	/// </summary>
	public int randomattack;

	public LayerMask layermask;

	public Vector3 InitialRotaion;

	public Vector3 poss;

	/// <summary>
	/// Wander target. Once the enemy is within 10 units of it, it is replaced with a random point
	/// within 50 units of the world origin, at the player's height.
	/// </summary>
	public Vector3 pointtomove;

	public float disttopoint;

	public float rot;

	public Vector3 posplayer;

	public float newdist;

	public GameObject[] punchseffects;

	public GameObject speedbody;

	public int inimigosmortos;

	/// <summary>
	/// Debounce counter for trigger hits. Most damage branches need it at 0.
	/// </summary>
	public int hits;

	/// <summary>
	/// Set on entering a DeadZone. It turns off control and the height and tilt clamps so the fall
	/// animation can play.
	/// </summary>
	public bool caindo;

	public Vector3 caindoRotation;

	/// <summary>
	/// 0 means no fall direction has been chosen yet, 1 falls forward and 2 falls backward. Once
	/// set, it stays for the rest of the fall.
	/// </summary>
	public int caidoDirection;

	public MiraiTrunksEnemyAnimatorNew1()
	{
		// Quaternion.AngleAxis takes degrees, so this is a 5 degree step.
		stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	}

	public IEnumerator Start()
	{
		// Needs an object tagged Player in the scene; every later distance and turn is measured
		// against it.
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
		// First wander target, within ±15 units of the player on x and z.
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		// Holds control off for the first 2 s after spawning.
		yield return new WaitForSeconds(2f);
		control = true;
	}

	public void FixedUpdate()
	{
		float fallAngle = 0f;
		float backAngle = 0f;
		// The EnemyAnimator timers array must have at least 11 entries. Index 0 is not written
		// here.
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
		// Re-read every step, so any change written to PlayerPrefs since the last step is picked
		// up.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		if (!control)
		{
			// Clearing attack timers while control is off stops an interrupted attack from
			// resuming when control returns.
			dashtimer = 0f;
			combotimer = 0f;
			especialtimer = 0f;
			scapetimer = 0f;
			kiblasttimer = 0f;
			atacando = false;
		}
		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		// Unless falling, the enemy is pinned to height -1.53 and its tilt components are cleared,
		// so it stays upright on the ground.
		if (!caindo)
		{
			Vector3 position = transform.position;
			position.y = -1.53f;
			transform.position = position;
		}
		Quaternion rotation = transform.rotation;
		if (!caindo) rotation.z = 0f;
		transform.rotation = rotation;
		Quaternion rotation2 = transform.rotation;
		if (!caindo) rotation2.x = 0f;
		transform.rotation = rotation2;
		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			// The fall direction comes from knockback: with no knockback it falls forward, and
			// with knockback running or the enemy destroyed it falls backward. In the backward
			// case movetoback is held at 1 every step.
			if (movetoback == 0f)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 1;
				}
				if (caidoDirection == 1)
				{
					// The blend factor is deltaTime × speed / 2. With speed 10 and a 0.02 s step
					// that is 0.1, so each step covers 10% of the remaining angle.
					fallAngle = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2f);
					Vector3 eulerAngles = transform.eulerAngles;
					eulerAngles.x = fallAngle;
					transform.eulerAngles = eulerAngles;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if (movetoback > 0f || destroyed == true)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 2;
				}
				if (caidoDirection == 2)
				{
					movetoback = 1f;
					backAngle = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2f);
					Vector3 eulerAngles2 = transform.eulerAngles;
					eulerAngles2.x = backAngle;
					transform.eulerAngles = eulerAngles2;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}
		Vector3 forward = targetray.forward;
		RaycastHit raycastHit = default(RaycastHit);
		// destroyed is never cleared here. From then on the enemy drifts backward at
		// movetobackforce, and the rest of the AI is skipped.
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
		if (disttopoint < 10f)
		{
			// insideUnitSphere is centred on the world origin, not on the enemy or the player.
			pointtomove = UnityEngine.Random.insideUnitSphere * 50f;
			pointtomove.y = Player.position.y;
		}
		if (!destroyed)
		{
			// dist is measured only when no recovery is running, so turn and attack ranges use the
			// last measured value during recovery.
			if (Player != null && recomporresisttimer == 0f && !destroyed)
			{
				dist = Vector3.Distance(myTransform.position, Player.position);
			}
			// Resistance break: start recovery, refill the meter and grant invulnerability all on
			// the same step.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (recomporresisttimer > 0f)
			{
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// Recovery ends on the step the timer crosses below zero. The fighter turns to a
			// random heading and flees toward poss, a point 50 units ahead of it along that
			// heading.
			if (recomporresisttimer < 0f)
			{
				int escapeAngle = UnityEngine.Random.Range(0, 360);
				Vector3 eulerAngles3 = transform.eulerAngles;
				eulerAngles3.y = escapeAngle;
				transform.eulerAngles = eulerAngles3;
				scapetimer = scapecooldown;
				recomporresisttimer = 0f;
				poss = transform.position + transform.forward * 50f;
				control = true;
			}
			// This and the recovery countdown sit outside the control check, so they keep running
			// while control is off.
			if (invuneravel > 0f)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0f)
			{
				invuneravel = 0f;
			}
			// Each countdown below decrements while positive. The step it crosses below zero is
			// where its action ends, and there it is clamped to 0.
			if (control)
			{
				if (antecipationaction > 0f)
				{
					antecipationaction -= Time.deltaTime;
				}
				if (antecipationaction < 0f)
				{
					antecipationaction = 0f;
				}
				if (inattacktimer > 0f)
				{
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0f)
				{
					inattacktimer = 0f;
				}
				// Combo phase: advance, then fan 11 rays of length 1, and start Punchs on the
				// first hit. Punchs zeroes combotimer at once.
				if (invuneravel == 0f && combotimer > 0f)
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
					int i = 0;
					while (i < 11)
					{
						Debug.DrawRay(targetray.position, forward * 1f, Color.yellow);
						if (comboHit == 0)
						{
							if (Physics.Raycast(targetray.position, forward, out raycastHit, 1f, layermask))
							{
								StartCoroutine(Punchs());
								comboHit = 1;
							}
							forward = stepAngle * forward;
						}
						i++;
					}
					// Close to the player with no ray hit: a small negative value makes the branch
					// just below finish the combo on this same step.
					if (comboHit == 0 && newdist < 2f)
					{
						combotimer = -0.1f;
						comboHit = 1;
					}
				}
				// Reached after contact at close range or when the combo time runs out, so Punchs
				// runs either way.
				if (combotimer < 0f)
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0f;
				}
				if (kiblasttimer > 0f)
				{
					kiblasttimer -= Time.deltaTime;
				}
				if (kiblasttimer < 0f)
				{
					atacando = false;
					kiblasttimer = 0f;
				}
				// Dash phase: same ray fan as the combo, but the rays use raydist and the movement
				// uses dashspeed. It ends in AttackPunch.
				if (invuneravel == 0f && dashtimer > 0f)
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
					int j = 0;
					while (j < 11)
					{
						Debug.DrawRay(targetray.position, forward * raydist, Color.green);
						if (dashHit == 0 && Physics.Raycast(targetray.position, forward, out raycastHit, raydist, layermask))
						{
							StartCoroutine(AttackPunch());
							dashHit = 1;
						}
						forward = stepAngle * forward;
						j++;
					}
					if (dashHit == 0 && newdist < 2f)
					{
						dashtimer = -0.1f;
						dashHit = 1;
					}
				}
				if (dashtimer < 0f)
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0f;
				}
				if (especialtimer > 0f)
				{
					especialtimer -= Time.deltaTime;
				}
				if (especialtimer < 0f)
				{
					atacando = false;
					especialtimer = 0f;
				}
				if (rodaraocolidirTime > 0f)
				{
					rodaraocolidirTime -= Time.deltaTime;
				}
				if (rodaraocolidirTime < 0f)
				{
					rodaraocolidirTime = 0f;
				}
				// While Berserker runs, invulnerability is cancelled every step. OnTriggerEnter
				// also ignores hits except ImpulseEspecial, which zeroes it.
				if (Berserker > 0f)
				{
					invuneravel = 0f;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0f)
				{
					Berserker = 0f;
				}
				// Flee only when no other action timer is running. The heading slerps toward poss
				// with a factor of deltaTime, so it turns slowly.
				if (scapetimer > 0f && combotimer == 0f && dashtimer == 0f && especialtimer == 0f && jumpbacktimer == 0f && kiblasttimer == 0f)
				{
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion b = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, b, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (scapetimer < 0f)
				{
					dasheffectobj.active = false;
					scapetimer = 0f;
				}
				// Outside the ±25 square on x or z, any backstep is cancelled.
				if (transform.position.x > 25f)
				{
					jumpbacktimer = 0f;
				}
				if (transform.position.z > 25f)
				{
					jumpbacktimer = 0f;
				}
				if (transform.position.x < -25f)
				{
					jumpbacktimer = 0f;
				}
				if (transform.position.z < -25f)
				{
					jumpbacktimer = 0f;
				}
				if (jumpbacktimer > 0f)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0f)
				{
					jumpbacktimer = 0f;
				}
				// Speed is 5 × slide, so the push fades as slide counts down; slide at 0.4 gives 2
				// units per second.
				if (slide > 0f && (combotimer == 0f || dashtimer == 0f))
				{
					transform.Translate(Vector3.forward * Time.deltaTime * slide * 5f);
					slide -= Time.deltaTime;
				}
				if (slide < 0f)
				{
					slide = 0f;
					atacando = false;
				}
			}
			// When no attack is pending, an expired or negative wind-up is reset to 0. That stops
			// it from reaching the attack dispatch below.
			if (!atacando)
			{
				if (atacipationactiontime <= 0f && wait > 0)
				{
					atacipationactiontime = 0f;
					wait = 0;
				}
				if (atacipationactiontime <= 0f)
				{
					atacipationactiontime = 0f;
				}
			}
			// Knockback runs outside the control check, so it plays while stunned. Its end clears
			// the EnemyAnimator hit flags.
			if (movetoback > 0f)
			{
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if (movetoback < 0f)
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
					// Wander toward pointtomove while farther than distMin.
					if (!atacando && invuneravel == 0f && inattacktimer == 0f && !(dist <= distMin) && scapetimer == 0f && slide == 0f)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion b2 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, b2, rot * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					// For dash and special, an idle enemy closer than distMin picks one reaction
					// at random: flee, step back, or combo. A flee started here heads for whatever
					// poss currently holds.
					if (!atacando && invuneravel == 0f && inattacktimer == 0f && !(dist >= distMin) && scapetimer == 0f && jumpbacktimer == 0f && slide == 0f && combotimer == 0f && dashtimer == 0f && especialtimer == 0f && kiblasttimer == 0f)
					{
						int reactions = 0;
						if (reactions == 0)
						{
							int reaction = UnityEngine.Random.Range(0, 3);
							Debug.Log(reaction);
							if (reaction == 0)
							{
								scapetimer = scapecooldown;
							}
							if (reaction == 1)
							{
								jumpbacktimer = jumpbackcooldown;
							}
							if (reaction == 2)
							{
								atacando = true;
								Combo();
							}
							reactions++;
							Debug.Log(reactions);
						}
					}
					if (!atacando && invuneravel == 0f && inattacktimer == 0f && !(dist <= distMin) && scapetimer == 0f && jumpbacktimer == 0f && slide == 0f)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion b3 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, b3, rot * Time.deltaTime);
					}
				}
			}
			// Wind-up arming. Range is checked only while no wind-up is pending. Example:
			// randomattack 1, dist 3, distMin 5 gives atacipationactioncooldown[1], atacando true
			// and wait 1.
			if (control && antecipationaction == 0f)
			{
				if (invuneravel == 0f && scapetimer == 0f)
				{
					if (atacipationactiontime == 0f)
					{
						if (randomattack == 0 || randomattack == 1)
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
					}
					if (atacipationactiontime == 0f)
					{
						if (randomattack == 2 || randomattack == 3)
						{
							// Dash and special arm only when dist is strictly between 15 and 20.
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
					}
					// The wind-up crossed below zero during the previous countdown step. Each
					// branch needs every other attack timer idle; otherwise the wind-up is dropped
					// without attacking, since it is reset to 0 below.
					if (atacando && atacipationactiontime < 0f)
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
				if (atacipationactiontime > 0f)
				{
					atacipationactiontime -= Time.deltaTime;
				}
			}
			// Turn toward the player, within distMax for randomattack 0 and 1, within 20 units for
			// 2 and 3, and during a wind-up that is no longer marked as attacking.
			if (control)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					if (invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && scapetimer == 0f && dashtimer == 0f && combotimer == 0f && !(dist >= distMax))
					{
						if (Player != null)
						{
							Quaternion b4 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp(myTransform.rotation, b4, rotspeed * Time.deltaTime);
						}
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					if (invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && scapetimer == 0f && dashtimer == 0f && combotimer == 0f && !(dist >= 20f))
					{
						if (Player != null)
						{
							Quaternion b5 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp(myTransform.rotation, b5, rotspeed * Time.deltaTime);
						}
					}
				}
				if (!atacando && invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && !(atacipationactiontime <= 0f))
				{
					if (Player != null)
					{
						Quaternion b6 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, b6, rotspeed * Time.deltaTime);
					}
				}
			}
		}
	}

	/// <summary>
	/// hits debounces one contact and is reset 0.05 s later. The caindo check allows a single
	/// defeat count, stored in PlayerPrefs, which FixedUpdate re-reads every step.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hitsAtStart = hits;
		// A DeadZone counts one defeat, starts the fall and removes the object 1 s later.
		if (colliderTrigger.gameObject.tag == "DeadZone" && !caindo)
		{
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			caindo = true;
			Destroy(gameObject, 1f);
		}
		// Fire turns the enemy to a random yaw within 50 degrees of the heading toward the world
		// origin. It then blocks further Fire turns and turns toward the player until
		// rodaraocolidirTime ends.
		if (rodaraocolidirTime == 0f && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50f, hitrot.eulerAngles.y + 50f), transform.rotation.z);
		}
		// KiBlastStun costs only resistance and half a knockback, not health.
		if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			resistencia--;
			hits++;
			movetoback = movetobackcooldown[0] / 2f;
		}
		if (invuneravel == 0f)
		{
			// Because of the 1 s wait, hits stays raised for about 1.05 s, and the resistance loss
			// and knockback apply only after control returns.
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
			// ImpulseEspecial ignores Berserker and fleeing and cancels every running action
			// before applying damage.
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

	/// <summary>
	/// inattacktimer matches the combo length, which blocks wandering and turning toward the player
	/// while the combo runs.
	/// </summary>
	public void Combo()
	{
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	public IEnumerator Punchs()
	{
		// Zeroing combotimer first ends the combo movement branch whichever way Punchs was
		// started.
		combotimer = 0f;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim = 0;
		if (control && invuneravel == 0f)
		{
			// Parented to the enemy, so the combo object moves with it.
			GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		// Four punch effects, each shown for 0.1 s after a 0.1 s gap, so punchseffects needs at
		// least four entries. With the final 0.5 s, the attack lasts 1.3 s.
		for (int i = 0; i < 4; i++)
		{
			speedbody.active = false;
			yield return new WaitForSeconds(0.1f);
			punchseffects[i].active = true;
			yield return new WaitForSeconds(0.1f);
			punchseffects[i].active = false;
			Debug.Log(randanim);
		}
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}

	public IEnumerator Kiblast()
	{
		// antecipationaction pauses movement and wind-up decisions until it counts down. The shot
		// spawns only after the full kiblastcooldown, if control is on and the enemy is not
		// invulnerable.
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0f)
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	public IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		// Berserker covers the whole special, so most hits are ignored while it runs. The
		// projectile spawns after 1 s and the animation flag clears after especialcooldown in
		// total.
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1f);
		if (control && invuneravel == 0f)
		{
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(especialcooldown - 1);
		randomattack = UnityEngine.Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}

	public IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		// A 1 s pause before the dash starts. The dash movement itself runs in FixedUpdate while
		// dashtimer is positive.
		yield return new WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	public IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		// Zeroing dashtimer stops the dash branch so the strike spawns only once.
		dashtimer = 0f;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if (control && invuneravel == 0f)
		{
			Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		// Clearing the wind-up, the attack flag and wait lets the next wind-up be armed once the
		// player is in the new randomattack range.
		atacipationactiontime = 0f;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	/// <summary>
	/// Called by FixedUpdate on every step while vida is zero or below, just before destroyed is
	/// set.
	/// </summary>
	public void MenosVida()
	{
	}
}
