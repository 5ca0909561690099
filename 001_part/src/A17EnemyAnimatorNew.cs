/*
 * Drives one melee enemy each physics step: it stays on the ground plane, wanders and turns toward
 * the player, winds up and fires one of four attack types, and reacts to hits with knockback,
 * stagger and falling. Start places it and holds control off for two seconds, FixedUpdate runs one
 * shared set of countdown timers, and OnTriggerEnter changes those timers when the enemy is hit.
 * The attack coroutines Combo, Punchs, Kiblast, Especial, Dash and AttackPunch arm the timers;
 * FixedUpdate spends them and, when they run out, calls the finishing coroutines. Each frame the
 * timers are copied into a sibling EnemyAnimator, and the kill count is shared with other enemies
 * through PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class A17EnemyAnimatorNew : MonoBehaviour
{
	/// <summary>
	/// Master gate: when false, FixedUpdate zeroes the action timers and skips movement, attack
	/// choice and turning. Start, the stagger and falling set it to false, and the escape turns it
	/// back on.
	/// </summary>
	public bool control;
	public bool atacando;
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Invulnerability countdown in seconds. While it is above zero the enemy cannot attack,
	/// ImpulsePunch, ImpulseKiblast and ImpulseEspecial hits are ignored, and the ray-sweep charges
	/// do not advance.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Remaining poise. Hits lower it, and once it drops below zero the enemy is staggered and it
	/// is refilled from resistenciavalue.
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
	/// Knockback durations: entry 0 is used for punch and ki-blast hits (halved for KiBlastStun)
	/// and entry 1 for ImpulseEspecial, so the array needs at least two entries.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Windup time per attack type, indexed by randomattack, so it needs at least four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Latch set to 1 once a windup has started in range, so the windup is not restarted each
	/// frame. It is cleared when the player leaves range and when an attack finishes.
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
	/// Chosen attack type from 0 to 3: 0 combo, 1 ki blast, 2 dash, 3 special. Types 0 and 1 attack
	/// within distMin, while types 2 and 3 attack between 15 and 20 units and back off or dodge
	/// when closer than distMin.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Each ray in the 11-ray sweeps is turned a further 5 degrees about the vertical axis, so one
	/// sweep covers 50 degrees to one side of targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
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
	/// Per-contact guard: any handled trigger sets it above zero so only one damage branch runs,
	/// and OnTriggerEnter resets it 0.05 seconds later.
	/// </summary>
	public int hits;
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	/// <summary>
	/// Keeps the rock-crush effect to one spawn per knockback. It is reset when movetoback runs
	/// out.
	/// </summary>
	public int callrockcrush;
	/// <summary>
	/// Set when the enemy enters a DeadZone. It turns off the ground snap and the upright
	/// correction and plays the fall in FixedUpdate.
	/// </summary>
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// Fall direction, 0 while not chosen. It becomes 1 (tip forward) or 2 (tip backward) on the
	/// first falling frame and then stays fixed.
	/// </summary>
	public int caidoDirection;

	public virtual IEnumerator Start()
	{
		// Needs an object tagged Player in the scene. Its position is read from here on and is
		// used right away for the first wander point.
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		// Random.Range with int bounds excludes the upper bound, so the yaw is a whole degree from
		// 0 to 359; the same rule gives randomattack a value from 0 to 3.
		InitialRotaion.y = Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
		// The first wander target is a random point within 15 units of the player on x and z, at
		// the player's height.
		pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		// During these two seconds FixedUpdate holds every action timer at zero because control is
		// false.
		yield return new WaitForSeconds(2);
		control = true;
	}

	public virtual void FixedUpdate()
	{
		bool owf = true;
		// Requires an EnemyAnimator on the same object whose timers array has at least 11 entries,
		// because index 10 is written. Both 8 and 9 receive movetoback.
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
		// Reloaded every frame so a kill saved by another enemy is counted before this one writes
		// its own increment.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// While control is off, the action timers are held at zero and the attacking flag is
		// released, so nothing queued runs during the start delay or a stagger.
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
		float forwardTilt;
		float backwardTilt;
		Vector3 d;
		RaycastHit hit;
		int i;
		int blockneg;
		int just;
		int dashray;
		Quaternion escaperot;
		GameObject rockcrush;
		Quaternion triggerhitk;
		int tries;
		float tekk;
		Quaternion wanderrot;
		Quaternion usedtollrot = default(Quaternion);
		Quaternion localbozao = default(Quaternion);
		Quaternion triggerhitm = default(Quaternion);
		// Unless falling, the enemy is pinned to a height of -1.53 every step, so no translation
		// can lift it off or sink it into the ground.
		if (!caindo)
		{
			float groundy;
			Vector3 groundpos;
			groundy = -1.53f;
			groundpos = transform.position;
			groundpos.y = groundy;
			transform.position = groundpos;
		}

		int zrot;
		zrot = 0;
		Quaternion zrotq;
		zrotq = transform.rotation;
		float zf;
		zf = zrot;
		// Zeroing the x and z quaternion components leaves a turn about the vertical axis only,
		// which removes any pitch or roll picked up from steering. This is skipped while falling
		// so the fall tilt can show.
		if (!caindo) zrotq.z = zf;
		transform.rotation = zrotq;
		int xzrot;
		xzrot = 0;
		Quaternion xzrotq;
		xzrotq = transform.rotation;
		float xzf;
		xzf = xzrot;
		if (!caindo) xzrotq.x = xzf;
		transform.rotation = xzrotq;
		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			// Without an active knockback the enemy tips toward caindoRotation.x and slides
			// forward. Because caidoDirection is then fixed at 1, the backward branch below does
			// nothing for the rest of the fall.
			if (movetoback == 0)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 1;
				}

				if (caidoDirection == 1)
				{
					forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					float tiltx;
					tiltx = forwardTilt;
					Vector3 tilteuler;
					tilteuler = transform.eulerAngles;
					tilteuler.x = tiltx;
					transform.eulerAngles = tilteuler;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}

			// A knockback in progress or a destroyed enemy falls backward instead. Setting
			// movetoback to 1 each frame keeps it above zero, so the direction stays consistent.
			if (movetoback > 0 || destroyed == owf)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 2;
				}

				if (caidoDirection == 2)
				{
					movetoback = 1;
					backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					float backtiltx;
					backtiltx = backwardTilt;
					Vector3 backtilteuler;
					backtilteuler = transform.eulerAngles;
					backtilteuler.x = backtiltx;
					transform.eulerAngles = backtilteuler;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
			}
		}

		d = targetray.forward;
		hit = new RaycastHit();
		// MenosVida runs on every frame with vida at or below zero. The destroyed state that
		// follows then drifts the enemy backward at movetobackforce with control off.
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
			dist = 0;
		}

		// When the enemy is within 10 units of its wander target, a new target is picked inside a
		// radius-50 sphere around the world origin. The y is then set to the player's height so
		// steering stays level.
		if (disttopoint >= 10)
		{
		}
		else
		{
			pointtomove = Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}

		if (destroyed)
		{
		}
		else
		{
			// dist is frozen while a stagger recovery is counting, so range checks use the last
			// value until recomporresisttimer is reset to 0.
			if (Player != null & recomporresisttimer == 0 & !destroyed)
			{
				dist = Vector3.Distance(myTransform.position, Player.position);
			}

			// Stagger: poise below zero starts a recovery of resistenciacooldown seconds and
			// invulnerability of invunecooldown seconds, and refills poise.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}

			// Every countdown in this method follows this pattern: subtract deltaTime while
			// positive, then on the frame it passes below zero clamp it to 0 and run that timer's
			// ending action, if it has one.
			if (recomporresisttimer <= 0)
			{
			}
			else
			{
				recomporresisttimer -= (1 * (Time.deltaTime));
				control = false;
			}

			// When the recovery countdown passes zero, the enemy turns to a random yaw and escapes
			// toward a point 50 units ahead of it along that facing. Resetting the timer
			// to 0 lets dist update again.
			if (recomporresisttimer >= 0)
			{
			}
			else
			{
				int numr;
				numr = Random.Range(0, 360);
				Vector3 numrr;
				numrr = transform.eulerAngles;
				float newy;
				numrr.y = newy = numr;
				transform.eulerAngles = numrr;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
				control = true;
			}

			if (invuneravel <= 0)
			{
			}
			else
			{
				// Invulnerability cancels any attack in progress every frame it lasts.
				atacando = false;
				invuneravel -= (1 * (Time.deltaTime));
			}

			if (invuneravel >= 0)
			{
			}
			else
			{
				invuneravel = 0;
			}

			if (control)
			{
				if (antecipationaction <= 0)
				{
				}
				else
				{
					antecipationaction -= (1 * (Time.deltaTime));
				}

				if (antecipationaction >= 0)
				{
				}
				else
				{
					antecipationaction = 0;
				}

				if (inattacktimer <= 0)
				{
				}
				else
				{
					inattacktimer -= (1 * (Time.deltaTime));
				}

				if (inattacktimer >= 0)
				{
				}
				else
				{
					inattacktimer = 0;
				}

				// Combo charge: while combotimer runs, the enemy moves forward and sweeps 11
				// one-unit rays. The first ray hit starts Punchs, which sets combotimer to 0 so
				// the ending branch below is not reached.
				if (invuneravel == 0)
				{
					if (combotimer <= 0)
					{
					}
					else
					{
						combotimer -= (1 * (Time.deltaTime));
						i = 0;
						if (Player != null) posplayer = Player.position;
						newdist = Vector3.Distance(transform.position, posplayer);
						if (i == 0) transform.Translate(Vector3.forward * Time.deltaTime * speed);
						for (blockneg = 0; blockneg < 11; blockneg++)
						{
							Debug.DrawRay(targetray.position, d * 1, Color.yellow);
							if (i == 0)
							{
								if (Physics.Raycast(targetray.position, d, out hit, 1, layermask))
								{
									StartCoroutine(Punchs());
									i = 1;
								}

								d = stepAngle * d;
							}
						}

						// If no ray hit and the player is closer than 2 units, the timer is forced
						// to -0.1 so the ending branch below fires the punches this same frame.
						if (i == 0)
						{
							if (newdist >= 2)
							{
							}
							else
							{
								combotimer = -0.1f;
								i = 1;
							}
						}
					}
				}

				// Reached when the combo timer runs out or is forced negative. The punches then
				// fire whether or not anything was hit.
				if (combotimer >= 0)
				{
				}
				else
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}

				if (kiblasttimer <= 0)
				{
				}
				else
				{
					kiblasttimer -= (1 * (Time.deltaTime));
				}

				if (kiblasttimer >= 0)
				{
				}
				else
				{
					atacando = false;
					kiblasttimer = 0;
				}

				// Dash charge: the same sweep as the combo, but at dashspeed and with raydist-long
				// rays, and it ends in AttackPunch. Here d turns on every iteration, even after a
				// hit.
				if (invuneravel == 0)
				{
					if (dashtimer <= 0)
					{
					}
					else
					{
						dasheffectobj.active = true;
						dashtimer -= (1 * (Time.deltaTime));
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						just = 0;
						if (Player != null) posplayer = Player.position;
						newdist = Vector3.Distance(transform.position, posplayer);
						for (dashray = 0; dashray < 11; dashray++)
						{
							Debug.DrawRay(targetray.position, d * raydist, Color.green);
							if (just == 0)
							{
								if (Physics.Raycast(targetray.position, d, out hit, raydist, layermask))
								{
									StartCoroutine(AttackPunch());
									just = 1;
								}
							}

							d = stepAngle * d;
						}

						if (just == 0)
						{
							if (newdist >= 2)
							{
							}
							else
							{
								dashtimer = -0.1f;
								just = 1;
							}
						}
					}
				}

				// Dash ending on timeout or when within 2 units: hides the dash trail and delivers
				// the power punch.
				if (dashtimer >= 0)
				{
				}
				else
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}

				if (especialtimer <= 0)
				{
				}
				else
				{
					especialtimer -= (1 * (Time.deltaTime));
				}

				if (especialtimer >= 0)
				{
				}
				else
				{
					atacando = false;
					especialtimer = 0;
				}

				if (rodaraocolidirTime <= 0)
				{
				}
				else
				{
					rodaraocolidirTime -= (1 * (Time.deltaTime));
				}

				if (rodaraocolidirTime >= 0)
				{
				}
				else
				{
					rodaraocolidirTime = 0;
				}

				if (Berserker <= 0)
				{
				}
				else
				{
					// Berserker armour clears invulnerability every frame, so the enemy keeps
					// acting while it is active.
					invuneravel = 0;
					Berserker -= (1 * (Time.deltaTime));
				}

				if (Berserker >= 0)
				{
				}
				else
				{
					Berserker = 0;
				}

				// The escape only advances when every other action timer is 0, so an attack in
				// progress pauses it. It moves forward at dashspeed and turns toward poss.
				if (scapetimer <= 0)
				{
				}
				else
				{
					if (combotimer == 0)
					{
						if (dashtimer == 0)
						{
							if (especialtimer == 0)
							{
								if (jumpbacktimer == 0)
								{
									if (kiblasttimer == 0)
									{
										dasheffectobj.active = true;
										transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
										escaperot = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
										transform.rotation = Quaternion.Slerp(myTransform.rotation, escaperot, (1 * (Time.deltaTime)));
										scapetimer -= (1 * (Time.deltaTime));
									}
								}
							}
						}
					}
				}

				if (scapetimer >= 0)
				{
				}
				else
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}

				// Leaving the square from -25 to 25 on x or z cancels any jump-back, so backing
				// off cannot carry the enemy further out.
				if (transform.position.x <= 25)
				{
				}
				else
				{
					jumpbacktimer = 0;
				}

				if (transform.position.z <= 25)
				{
				}
				else
				{
					jumpbacktimer = 0;
				}

				if (transform.position.x >= -25)
				{
				}
				else
				{
					jumpbacktimer = 0;
				}

				if (transform.position.z >= -25)
				{
				}
				else
				{
					jumpbacktimer = 0;
				}

				if (jumpbacktimer <= 0)
				{
				}
				else
				{
					jumpbacktimer -= (1 * (Time.deltaTime));
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}

				if (jumpbacktimer >= 0)
				{
				}
				else
				{
					jumpbacktimer = 0;
				}

				if (slide <= 0)
				{
				}
				else
				{
					// Slide speed is slide*5 and falls as slide counts down; for example slide 1
					// starts at 5 units per second and slows to 0 over one second.
					if (combotimer == 0 || dashtimer == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
						slide -= (1 * (Time.deltaTime));
					}
				}

				if (slide >= 0)
				{
				}
				else
				{
					slide = 0;
					atacando = false;
				}
			}

			if (atacando)
			{
			}
			else
			{
				// When not attacking and no windup is left, the wait latch is released so a new
				// windup can start.
				if (atacipationactiontime > 0)
				{
				}
				else
				{
					if (wait > 0)
					{
						atacipationactiontime = 0;
						wait = 0;
					}
				}

				if (atacipationactiontime > 0)
				{
				}
				else
				{
					atacipationactiontime = 0;
				}
			}

			// Knockback: pushes the enemy backward at movetobackforce. When it ends, the animator
			// hit flags and the rock-crush guard are reset.
			if (movetoback <= 0)
			{
			}
			else
			{
				movetoback -= (1 * (Time.deltaTime));
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}

			if (movetoback >= 0)
			{
			}
			else
			{
				movetoback = 0;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
				callrockcrush = 0;
			}

			// In the last 0.1 seconds of a knockback while invulnerable, one rock-crush impact is
			// spawned and parented to the enemy.
			if (callrockcrush == 0)
			{
				if (invuneravel <= 0)
				{
				}
				else
				{
					if (movetoback <= 0)
					{
					}
					else
					{
						if (movetoback >= 0.1F)
						{
						}
						else
						{
							callrockcrush++;
							rockcrush = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
							rockcrush.transform.parent = transform;
						}
					}
				}
			}

			if (control)
			{
				if (antecipationaction == 0)
				{
					// Types 0 and 1 close in while dist is above distMin by moving forward and
					// turning toward the wander point at rate rot.
					if (randomattack == 0 || randomattack == 1)
					{
						if (!atacando)
						{
							if (invuneravel == 0)
							{
								if (inattacktimer == 0)
								{
									if (dist <= distMin)
									{
									}
									else
									{
										if (scapetimer == 0)
										{
											if (slide == 0)
											{
												transform.Translate(Vector3.forward * speed * Time.deltaTime);
												triggerhitk = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
												transform.rotation = Quaternion.Slerp(myTransform.rotation, triggerhitk, rot * Time.deltaTime);
											}
										}
									}
								}
							}
						}
					}
				}
			}

			// Types 2 and 3 keep their distance. Closer than distMin, with nothing else running,
			// they pick a dodge at random (escape, jump back or combo), and antecipationaction 2
			// blocks another pick for two seconds.
			if (randomattack == 2 || randomattack == 3)
			{
				if (control)
				{
					if (antecipationaction == 0)
					{
						tries = 0;
						if (!atacando)
						{
							if (antecipationaction == 0)
							{
								if (invuneravel == 0)
								{
									if (inattacktimer == 0)
									{
										if (dist >= distMin)
										{
										}
										else
										{
											if (scapetimer == 0)
											{
												if (jumpbacktimer == 0)
												{
													if (slide == 0)
													{
														if (combotimer == 0)
														{
															if (dashtimer == 0)
															{
																if (especialtimer == 0)
																{
																	if (kiblasttimer == 0)
																	{
																		if (tries == 0)
																		{
																			// The int overload returns 0, 1 or 2 and is stored
																			// in a float, so the exact comparisons below match.
																			tekk = Random.Range(0, 3);
																			Debug.Log(tekk);
																			if (tekk == 0)
																			{
																				scapetimer = scapecooldown;
																				antecipationaction = 2;
																			}

																			if (tekk == 1)
																			{
																				jumpbacktimer = jumpbackcooldown;
																				antecipationaction = 2;
																			}

																			if (tekk == 2)
																			{
																				antecipationaction = 2;
																				atacando = true;
																				Combo();
																			}

																			tries++;
																			Debug.Log(tries);
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
						// Farther than distMin, types 2 and 3 wander toward pointtomove like types
						// 0 and 1.
						if (!atacando)
						{
							if (antecipationaction == 0)
							{
								if (invuneravel == 0)
								{
									if (inattacktimer == 0)
									{
										if (dist <= distMin)
										{
										}
										else
										{
											if (scapetimer == 0)
											{
												if (jumpbacktimer == 0)
												{
													if (slide == 0)
													{
														transform.Translate(Vector3.forward * speed * Time.deltaTime);
														wanderrot = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
														transform.rotation = Quaternion.Slerp(myTransform.rotation, wanderrot, rot * Time.deltaTime);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}

			if (control)
			{
				if (antecipationaction == 0)
				{
					if (invuneravel == 0)
					{
						if (scapetimer == 0)
						{
							if (atacipationactiontime == 0)
							{
								// Windup start: the windup starts from
								// atacipationactioncooldown[randomattack] and sets atacando. Types
								// 0 and 1 start it when dist is below distMin, and types 2 and 3
								// only when dist is strictly between 15 and 20. Outside range, the
								// latch and attacking flag are cleared.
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

							// The attack fires one frame after the windup has been counted below
							// zero. The negative value survives because the clamp above runs only
							// when atacando is false. For example, a windup of 1 fires the attack
							// about one second after it started.
							if (atacando)
							{
								if (atacipationactiontime >= 0)
								{
								}
								else
								{
									if (inattacktimer == 0)
									{
										if (randomattack == 0)
										{
											if (kiblasttimer == 0)
											{
												if (dashtimer == 0)
												{
													if (especialtimer == 0)
													{
														if (jumpbacktimer == 0)
														{
															if (scapetimer == 0)
															{
																if (combotimer == 0)
																{
																	Combo();
																}
															}
														}
													}
												}
											}
										}

										if (randomattack == 1)
										{
											if (combotimer == 0)
											{
												if (dashtimer == 0)
												{
													if (especialtimer == 0)
													{
														if (jumpbacktimer == 0)
														{
															if (scapetimer == 0)
															{
																if (kiblasttimer == 0)
																{
																	StartCoroutine(Kiblast());
																}
															}
														}
													}
												}
											}
										}

										if (randomattack == 2)
										{
											if (combotimer == 0)
											{
												if (kiblasttimer == 0)
												{
													if (especialtimer == 0)
													{
														if (jumpbacktimer == 0)
														{
															if (scapetimer == 0)
															{
																if (dashtimer == 0)
																{
																	StartCoroutine(Dash());
																}
															}
														}
													}
												}
											}
										}

										if (randomattack == 3)
										{
											if (combotimer == 0)
											{
												if (kiblasttimer == 0)
												{
													if (dashtimer == 0)
													{
														if (jumpbacktimer == 0)
														{
															if (scapetimer == 0)
															{
																if (especialtimer == 0)
																{
																	StartCoroutine(Especial());
																}
															}
														}
													}
												}
											}
										}

										// Clearing the windup here makes each windup fire at most
										// one attack.
										atacipationactiontime = 0;
									}
								}
							}
						}
					}

					// The windup counts down here rather than in the stagger section, so it pauses
					// while antecipationaction is running.
					if (atacipationactiontime <= 0)
					{
					}
					else
					{
						atacipationactiontime -= (1 * (Time.deltaTime));
					}
				}
			}

			// Facing: types 0 and 1 turn toward the player within distMax, types 2 and 3 within 20
			// units, and any enemy still holding a windup while not attacking also turns. Each
			// turn happens only when no knockback turn, escape or charge is active.
			if (control)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					if (invuneravel == 0)
					{
						if (rodaraocolidirTime == 0)
						{
							if (inattacktimer == 0)
							{
								if (scapetimer == 0)
								{
									if (dashtimer == 0)
									{
										if (combotimer == 0)
										{
											if (!(dist >= distMax))
											{
												if (Player != null) usedtollrot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
												transform.rotation = Quaternion.Slerp(myTransform.rotation, usedtollrot, rotspeed * Time.deltaTime);
											}
										}
									}
								}
							}
						}
					}
				}

				if (randomattack == 2 || randomattack == 3)
				{
					if (invuneravel == 0)
					{
						if (rodaraocolidirTime == 0)
						{
							if (inattacktimer == 0)
							{
								if (scapetimer == 0)
								{
									if (dashtimer == 0)
									{
										if (combotimer == 0)
										{
											if (!(dist >= 20))
											{
												if (Player != null) localbozao = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
												transform.rotation = Quaternion.Slerp(myTransform.rotation, localbozao, rotspeed * Time.deltaTime);
											}
										}
									}
								}
							}
						}
					}
				}

				if (!atacando)
				{
					if (invuneravel == 0)
					{
						if (rodaraocolidirTime == 0)
						{
							if (scapetimer == 0)
							{
								if (inattacktimer == 0)
								{
									if (atacipationactiontime <= 0)
									{
									}
									else
									{
										if (Player != null) triggerhitm = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
										transform.rotation = Quaternion.Slerp(myTransform.rotation, triggerhitm, rotspeed * Time.deltaTime);
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Unity runs this trigger callback as a coroutine, which allows the 0.05-second wait before
	/// hits is reset.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			// A DeadZone counts one kill, saves it, starts the fall, and removes the enemy after
			// one second.
			if (hits < 1)
			{
				hits++;
				inimigosmortos++;
				PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
				caindo = true;
				Destroy(gameObject, 1);
			}
		}

		// Touching Fire turns the enemy to within 50 degrees either side of the heading toward the
		// world origin, at most once per rodaraocolidirCooldown.
		if (rodaraocolidirTime == 0)
		{
			if (colliderTrigger.tag == "Fire")
			{
				rodaraocolidirTime = rodaraocolidirCooldown;
				Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
				transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
			}
		}

		// KiBlastStun is checked outside the invulnerability test, so it still lowers poise and
		// gives a half-length knockback while the enemy is invulnerable. Berserker or an active
		// escape blocks it.
		if (Berserker == 0)
		{
			if (scapetimer == 0)
			{
				if (hits == 0)
				{
					if (colliderTrigger.gameObject.name == "KiBlastStun")
					{
						resistencia -= 1;
						hits++;
						movetoback = movetobackcooldown[0] / 2;
					}
				}
			}
		}

		if (invuneravel == 0)
		{
			if (Berserker == 0)
			{
				if (scapetimer == 0)
				{
					if (hits == 0)
					{
						if (colliderTrigger.gameObject.name == "ImpulsePunch")
						{
							// control is set to false and straight back to true in the same call,
							// so nothing observes the false value.
							control = false;
							vida -= 1;
							hits++;
							GetComponent<EnemyAnimator>().hit1 = true;
							control = true;
							resistencia -= 4;
							movetoback = movetobackcooldown[0];
							GameObject slidesmoke = Instantiate(groundSmokeSlide, transform.position, transform.rotation);
							slidesmoke.transform.parent = transform;
						}
					}
				}
			}

			if (Berserker == 0)
			{
				if (scapetimer == 0)
				{
					if (hits == 0)
					{
						if (colliderTrigger.gameObject.name == "ImpulseKiblast")
						{
							resistencia -= 1;
							vida -= 1;
							hits++;
							GetComponent<EnemyAnimator>().hit = true;
							movetoback = movetobackcooldown[0];
						}
					}
				}
			}

			// ImpulseEspecial ignores Berserker and escape: it cancels every action and the
			// armour, costs 4 poise and 1 life, and uses the longer knockback entry.
			if (hits == 0)
			{
				if (colliderTrigger.gameObject.name == "ImpulseEspecial")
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
					vida -= 1;
					hits++;
					GetComponent<EnemyAnimator>().hitImpact = true;
					movetoback = movetobackcooldown[1];
				}
			}
		}

		yield return new WaitForSeconds(0.05F);
		hits = 0;
	}

	/// <summary>
	/// Arms the combo charge that FixedUpdate runs. inattacktimer gets the same length, so chasing
	/// and new windups wait until the charge is over.
	/// </summary>
	public virtual void Combo()
	{
		antecipationaction = 2;
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	/// <summary>
	/// Ends the combo charge at once, then shows the four punch effects one at a time, each
	/// appearing 0.1 seconds after the last hid and staying 0.1 seconds. After that it picks the
	/// next attack type and frees the enemy 0.5 seconds later, about 1.3 seconds in all.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim;
		randanim = 0;
		if (control)
		{
			if (invuneravel == 0)
			{
				// The hit object is spawned only if the enemy is still in control and not
				// invulnerable, but the effect sequence runs either way.
				GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
				combo.transform.parent = transform;
			}
		}

		int r = 0;
		while (r < 4)
		{
			speedbody.active = false;
			if (r == 0)
			{
				yield return new WaitForSeconds(0.1F);
				punchseffects[r].active = true;
			}

			if (r == 1)
			{
				yield return new WaitForSeconds(0.1F);
				punchseffects[r].active = true;
			}

			if (r == 2)
			{
				yield return new WaitForSeconds(0.1F);
				punchseffects[r].active = true;
			}

			if (r == 3)
			{
				yield return new WaitForSeconds(0.1F);
				punchseffects[r].active = true;
			}

			yield return new WaitForSeconds(0.1F);
			punchseffects[r].active = false;
			Debug.Log(randanim);
			r++;
		}

		speedbody.active = true;
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5F);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}

	/// <summary>
	/// Locks the enemy for kiblastcooldown seconds, then spawns the projectile at target if it is
	/// still able to act. FixedUpdate's kiblasttimer covers the same span and clears atacando when
	/// it ends.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control)
		{
			if (invuneravel == 0)
			{
				GameObject kiblast = Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			}
		}

		randomattack = Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Gives Berserker armour, spawns the special at target after one second, and holds the
	/// animator flag for the rest of especialcooldown before picking the next attack type.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control)
		{
			if (invuneravel == 0)
			{
				GameObject especial = Instantiate(especialObj, target.transform.position, target.transform.rotation);
			}
		}

		yield return new WaitForSeconds(especialcooldown - 1);
		randomattack = Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}

	/// <summary>
	/// Waits one second while antecipationaction blocks other choices, then arms the dash charge
	/// and armour for FixedUpdate to run. The charge later ends in AttackPunch.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown + 1;
		yield return new WaitForSeconds(0.5F + 0.5F);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Ends the dash charge and shows the power punch for 0.5 seconds, spawning dashObj only while
	/// the enemy can act. It then clears the windup and attack state and picks the next attack
	/// type.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if (control)
		{
			if (invuneravel == 0)
			{
				GameObject dash = Instantiate(dashObj, target.transform.position, target.transform.rotation);
			}
		}

		yield return new WaitForSeconds(0.5F);
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}

	/// <summary>
	/// Called from FixedUpdate on each frame with vida at or below zero. Its body is empty, so the
	/// destroyed flag alone controls what follows.
	/// </summary>
	public virtual void MenosVida()
	{
	}
}
