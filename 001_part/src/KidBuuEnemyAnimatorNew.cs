/*
 * Runs one melee enemy from its physics tick. FixedUpdate counts down a set of float timers, each
 * standing for one running action: combo rush, dash, ki blast, special, escape run, jump back,
 * knockback and stun recovery. Most branches run only while the other timers are zero.
 * randomattack is redrawn after each attack and picks both how the enemy approaches and which of
 * four attacks it winds up and launches; the attack methods set timers and start coroutines that
 * spawn effect objects and clear flags later. OnTriggerEnter applies hits from named colliders,
 * lowering vida and resistencia and starting knockback, and resistance below zero starts a
 * recovery with invulnerability. Every tick the timers are copied into the EnemyAnimator on the
 * same object, which must exist, as must a Player-tagged object when Start runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class KidBuuEnemyAnimatorNew : MonoBehaviour
{
	/// <summary>
	/// Gates all movement choices and attack decisions. It is false for the first 2 seconds, during
	/// recovery, while falling and after death.
	/// </summary>
	public bool control;
	/// <summary>
	/// True from the start of a wind-up until the attack's coroutine or timer expiry clears it.
	/// While true, wandering and the Modo 2 random reaction are blocked.
	/// </summary>
	public bool atacando;
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Seconds of invulnerability left. While above zero, ImpulsePunch, ImpulseKiblast and
	/// ImpulseEspecial are ignored, rushes and dashes do not advance, and atacando is cleared every
	/// tick.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Hit budget before a stun: punches and specials cost 4 and ki blasts 1. Recovery starts only
	/// below zero, so with resistenciavalue 4 one punch leaves 0 and a second hit is still needed.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	public float recomporresisttimer;
	public float resistenciacooldown;
	public float speed = 0f;
	public float rotspeed;
	public float dashspeed = 0f;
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
	/// Knockback durations: index 0 for punch and ki blast hits (halved for KiBlastStun) and index
	/// 1 for ImpulseEspecial, so at least two entries are read.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Indexed by randomattack, so four entries are read, one wind-up length per mode.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Set to 1 once a wind-up has started for the current approach, so the wind-up is not
	/// restarted every tick. Attack coroutines and leaving range reset it to 0.
	/// </summary>
	public int wait;
	public float waitreturn;
	/// <summary>
	/// Lockout in seconds after choosing an action. While above zero, no movement choice, attack
	/// decision or wind-up countdown runs.
	/// </summary>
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
	/// 0 combo, 1 ki blast, 2 dash, 3 special. Values 0 and 1 also select the close approach (Modo
	/// 1), and 2 and 3 select the ranged one (Modo 2).
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Yaw step between the rays of a fan. The first ray uses the unrotated forward, so 11 rays
	/// span 0° to 50°.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public Vector3 InitialRotaion;
	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot = 0f;
	public Vector3 posplayer;
	public float newdist;
	public GameObject[] punchseffects;
	public GameObject speedbody;
	public int inimigosmortos;
	/// <summary>
	/// Per-hit gate: any counted hit raises it, and OnTriggerEnter clears it 0.05 s later, so
	/// further hits in that window are ignored.
	/// </summary>
	public int hits;
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	/// <summary>
	/// Limits RockCrushHitImpact to one spawn per knockback; it is cleared when the knockback ends.
	/// </summary>
	public int callrockcrush;
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 until the fall begins. It is then fixed on the first falling tick to 1 (forward) or 2
	/// (backward) for the rest of the fall.
	/// </summary>
	public int caidoDirection;

	//Use this for initialization
	public virtual IEnumerator Start()
	{
		// Start returns IEnumerator, so Unity runs it as a coroutine. The .transform access throws
		// if no Player-tagged object exists.
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		// The integer Range excludes its upper bound, so the yaw is 0 to 359.
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;

		resistencia = resistenciavalue;

		destroyedObj.active = false;

		dasheffectobj.active = false;

		randomattack = UnityEngine.Random.Range(0, 4);

		// The first wander point lies in a 30×30 square centred on the player, at the player's
		// height.
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.transform.position.x - 15, Player.transform.position.x + 15), Player.transform.position.y, UnityEngine.Random.Range(Player.transform.position.z - 15, Player.transform.position.z + 15));

		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

		// During these 2 seconds, FixedUpdate keeps zeroing the attack timers because control is
		// off.
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
	}

	public virtual void FixedUpdate()
	{
		// timers needs at least 11 slots. Slots 8 and 9 both receive movetoback.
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

		// Re-read every tick so that a count stored since Start is picked up before OnTriggerEnter
		// increments it.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

		// The combo, dash, special, escape and ki blast timers are cleared without control, so
		// none of those actions resumes when control returns.
		if (!control)
		{
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
		}

		if (invuneravel > 0)
		{
		}

		if (invuneravel <= 0)
		{
		}

		myTransform = transform;

		disttopoint = Vector3.Distance(this.myTransform.position, pointtomove);
		
		if (!caindo)
		{
				
			// While not falling, the body is held at this height, and the x and z components of
			// its rotation quaternion are cleared every tick.
			float yPosicao = -1.53f;
			transform.position = new Vector3(transform.position.x, yPosicao, transform.position.z);
		}
			
		float zRotation = 0;
		if (!caindo) transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, zRotation, transform.rotation.w);
		float xRotation = 0;
		if (!caindo) transform.rotation = new Quaternion(xRotation, transform.rotation.y, transform.rotation.z, transform.rotation.w);			
		
		// The fall direction is chosen on the first falling tick. Without knockback the body tilts
		// toward caindoRotation.x and moves forward. With knockback or death it tilts toward the
		// negative and moves back, and movetoback is forced to 1 so this branch keeps being taken
		// and the knockback block below keeps pushing too.
		if (caindo)
		{

			
			control = false;
			// Only caindoRotation.x is read below; y and z take raw quaternion components.
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;

			if (movetoback == 0)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 1;
				}
				if(caidoDirection == 1)
				{
					float eulerAngleX = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					transform.eulerAngles = new Vector3(eulerAngleX, transform.eulerAngles.y, transform.eulerAngles.z);
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}

			if (movetoback > 0 || destroyed == true)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 2;
				}
				if(caidoDirection == 2)
				{
					movetoback = 1;
					float eulerAngleX = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					transform.eulerAngles = new Vector3(eulerAngleX, transform.eulerAngles.y, transform.eulerAngles.z);
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
			}
		}

		// fwd starts at the ray origin's forward each tick. Both fan loops rotate this same
		// variable in place.
		Vector3 fwd = targetray.forward;
		RaycastHit hit = new RaycastHit();

		// MenosVida is called on every tick while vida is zero or below, not once.
		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}

		if (destroyed == true)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}

		// The next wander point comes from a radius-50 sphere around the world origin, at the
		// player's height.
		if (disttopoint <= 10)
		{
			pointtomove = UnityEngine.Random.insideUnitSphere * 50;
			pointtomove.y = Player.transform.position.y;

		}
		
		if (destroyed == false)
		{
			if (Player != null)
			{
				// dist is recomputed only outside recovery, so during a stun it keeps its last
				// value.
				if (recomporresisttimer == 0)
				{
					if (destroyed == false)
					{
						dist = Vector3.Distance(this.myTransform.position, Player.transform.position);
					}
				}
			}

			// Example: with resistenciavalue 5, a punch leaves 1 and a second punch leaves -3,
			// which starts recovery. Control is off for resistenciacooldown seconds, the body is
			// invulnerable for invunecooldown seconds, and resistance is refilled.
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

			// A negative timer means recovery just ended. The body faces a random yaw and starts
			// an escape run toward poss, 50 units ahead along the new facing.
			if (recomporresisttimer < 0)
			{
				int randomrot = UnityEngine.Random.Range(0, 360);
				Vector3 tm = transform.eulerAngles;
				tm.y = randomrot;
				transform.eulerAngles = tm;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;

				control = true;
			}

			// Invulnerability cancels any attack in progress on every tick.
			if (invuneravel > 0)
			{
				atacando = false;

				invuneravel -= Time.deltaTime;
			}

			if (invuneravel < 0)
			{
				invuneravel = 0;
			}

			if (invuneravel > 0)
			{
				if (invuneravel < 1)
				{
				}
			}

			if (control)
			{






				// Countdown pattern used for most timers: subtract deltaTime, then snap a negative
				// value to 0 so the == 0 checks elsewhere see the timer as expired.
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

				//Attack 1, combo de socos.

				if (invuneravel == 0)
				{
					// Combo rush: the body moves forward at speed and sweeps 11 rays of length 1.
					// The first hit starts Punchs, whose code up to its first yield runs inside
					// StartCoroutine, so combotimer is zero before this tick ends.
					if (combotimer > 0)
					{
						combotimer -= Time.deltaTime;

						int continueraycast = 0;

						if (Player != null)
						{
							posplayer = Player.position;
						}

						newdist = Vector3.Distance(transform.position, posplayer);

						if (continueraycast == 0)
						{
							transform.Translate(Vector3.forward * Time.deltaTime * speed);
						}

						int u = 0;

						for (u = 0; u < 11; u++)
						{
							Debug.DrawRay(targetray.position, fwd * 1, Color.yellow);

							if (continueraycast == 0)
							{
								if (Physics.Raycast(targetray.position, fwd, out hit, 1, layermask))
								{
									StartCoroutine(Punchs());
									continueraycast = 1;
								}

								fwd = stepAngle * fwd;
							}
						}

						// With no ray hit but the player within 2 units, -0.1 sends control to the
						// expiry branch below in the same tick.
						if (continueraycast == 0)
						{
							if (newdist < 2)
							{
								combotimer = -0.1f;
								continueraycast = 1;
							}
						}
					}
				}

				// Reached through the proximity case or when the rush runs out, so a rush ends in
				// Punchs unless its timer is zeroed first.
				if (combotimer < 0)
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}

				//attack 2, kiiblast

				if (kiblasttimer > 0)
				{
					kiblasttimer -= Time.deltaTime;
				}

				// Ki blast expiry is what clears atacando for that attack.
				if (kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
				}

				//attack 3, Dash.

				if (invuneravel == 0)
				{
					// Same as the combo rush, but at dashspeed with rays raydist long, and it ends
					// in AttackPunch. dasheffectobj is shown while dashing.
					if (dashtimer > 0)
					{
						dasheffectobj.active = true;
						dashtimer -= Time.deltaTime;
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

						int continueraycast = 0;

						if (Player != null)
						{
							posplayer = Player.position;
						}

						newdist = Vector3.Distance(transform.position, posplayer);

						int u = 0;

						for (u = 0; u < 11; u++)
						{
							Debug.DrawRay(targetray.position, fwd * raydist, Color.green);

							if (continueraycast == 0)
							{
								if (Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask))
								{
									StartCoroutine(AttackPunch());
									continueraycast = 1;
								}

								fwd = stepAngle * fwd;
							}
						}

						if (continueraycast == 0)
						{
							if (newdist < 2)
							{
								dashtimer = -0.1f;
								continueraycast = 1;
							}
						}
					}
				}

				if (dashtimer < 0)
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}

				//attack 4, especial

				if (especialtimer > 0)
				{
					especialtimer -= Time.deltaTime;
				}

				if (especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
				}
			}

			// Cooldown after a Fire bounce. While it runs, every turn toward the player is
			// skipped. It counts down even without control.
			if (rodaraocolidirTime > 0)
			{
				rodaraocolidirTime -= Time.deltaTime;
			}

			if (rodaraocolidirTime < 0)
			{
				rodaraocolidirTime = 0;
			}

			// Berserker, set by Dash and Especial, forces invulnerability to 0 each tick so the
			// enemy can keep attacking. Meanwhile KiBlastStun, ImpulsePunch and ImpulseKiblast are
			// ignored because they need Berserker == 0.
			if (Berserker > 0)
			{
				invuneravel = 0;

				Berserker -= Time.deltaTime;
			}

			if (Berserker < 0)
			{
				Berserker = 0;
			}


			// Escape run toward poss at dashspeed, turning at a rate of deltaTime. It runs only
			// while no other action timer runs; otherwise scapetimer pauses instead of expiring.
			if (scapetimer > 0)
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

									Quaternion look = Quaternion.LookRotation(poss - this.myTransform.position, transform.up * Time.deltaTime);
									this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, look, Time.deltaTime);
									scapetimer -= Time.deltaTime;
								}
							}
						}
					}
				}
			}

			if (scapetimer < 0)
			{
				dasheffectobj.active = false;
				scapetimer = 0;
			}

			// Once x or z leaves -25..25, any jump back is cancelled, so the backward move below
			// stops.
			if (transform.position.x > 25)
			{
				jumpbacktimer = 0;
			}

			if (transform.position.z > 25)
			{
				jumpbacktimer = 0;
			}

			if (transform.position.x < -25)
			{
				jumpbacktimer = 0;
			}

			if (transform.position.z < -25)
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

			// Slide speed is 5 × the remaining seconds. For example, slide 1 starts at 5 units/s
			// and slows linearly to 0. The check passes unless both combo and dash are running.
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


		// If atacando was cleared during a wind-up that had set wait, the wind-up is dropped as
		// well.
		if (!atacando)
		{
			if (atacipationactiontime > 0)
			{
				if (wait > 0)
				{
					atacipationactiontime = 0;
					wait = 0;
				}
			}

			if (atacipationactiontime < 0)
			{
				atacipationactiontime = 0;
			}
		}


		
		// Knockback pushes the body back at movetobackforce. On expiry, the EnemyAnimator hit
		// flags are cleared.
		if (movetoback > 0)
		{
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}

		if (movetoback < 0)
		{
			movetoback = 0;
			GetComponent<EnemyAnimator>().hit = false;
			GetComponent<EnemyAnimator>().hit1 = false;
			GetComponent<EnemyAnimator>().hitImpact = false;

			callrockcrush = 0;
		}

		
		// The rock-crush effect spawns once, in the last 0.1 s of a knockback, and only while
		// invulnerability from a recovery is running. It is parented so it follows the body.
		if (callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f)
		{
			callrockcrush += 1;
			GameObject rockcrush = (GameObject)Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
			rockcrush.transform.parent = transform;
		}
		
		// Movement choice. Modo 1 walks toward pointtomove while farther than distMin. Modo 2
		// reacts when closer than distMin and wanders otherwise.
		if (control)
		{
			
			if (antecipationaction == 0)
			{
				if (destroyed == false)
				{
					//Modo 1

					if (randomattack == 0 || randomattack == 1)
					{
						if (!atacando)
						{
							if (invuneravel == 0)
							{
								if (inattacktimer == 0)
								{
									if (dist > distMin)
									{
										if (scapetimer == 0)
										{
											if (slide == 0)
											{
												transform.Translate(Vector3.forward * speed * Time.deltaTime);
												Quaternion look = Quaternion.LookRotation(pointtomove - this.myTransform.position, transform.up * Time.deltaTime);
												this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, look, rot * Time.deltaTime);
											}
										}
									}
								}
							}
						}
					}

					//Modo 2

					if (randomattack == 2 || randomattack == 3)
					{
						
						int go = 0;

						if (!atacando)
						{
							if (antecipationaction == 0)
							{
								if (invuneravel == 0)
								{
									if (inattacktimer == 0)
									{
										if (dist < distMin)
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
																		if (go == 0)
																		{
																			// Range(0, 3) yields 0, 1 or 2: escape run, jump
																			// back, or combo. Each sets antecipationaction to 2,
																			// which blocks this choice for the next 2 seconds.
																			int newattack = UnityEngine.Random.Range(0, 3);

																			Debug.Log(newattack);
																		
																			if (newattack == 0)
																			{
																				scapetimer = scapecooldown;
																				antecipationaction = 2;
																			}

																			if (newattack == 1)
																			{
																				jumpbacktimer = jumpbackcooldown;
																				antecipationaction = 2;
																			}

																			if (newattack == 2)
																			{
																				antecipationaction = 2;
																				atacando = true;
																				Combo();
																			}

																			go += 1;
																			Debug.Log(go);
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

						// Beyond distMin, Modo 2 wanders like Modo 1 but also waits for any jump
						// back to end.
						if (!atacando)
						{
							if (antecipationaction == 0)
							{
								if (invuneravel == 0)
								{
									if (inattacktimer == 0)
									{
										if (dist > distMin)
										{
											if (scapetimer == 0)
											{
												if (jumpbacktimer == 0)
												{
													if (slide == 0)
													{
														transform.Translate(Vector3.forward * speed * Time.deltaTime);
														Quaternion look = Quaternion.LookRotation(pointtomove - this.myTransform.position, transform.up * Time.deltaTime);
														this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, look, rot * Time.deltaTime);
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

		
		// Attack decision. A wind-up starts when in range: Modo 1 within distMin, Modo 2 between
		// 15 and 20. wait prevents restarts, and leaving range clears wait and atacando.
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
							if (randomattack == 0 || randomattack == 1)
							{
								if (dist < distMin)
								{

									Debug.Log("area1");

									if (inattacktimer == 0)
									{
										if (wait == 0)
										{
											// Example: with randomattack 1 and entry 1.5, the
											// wind-up lasts 1.5 s of lockout-free ticks, then the
											// launch block below fires Kiblast.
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
								if (dist > 15 && dist < 20)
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

						// Once the wind-up reaches zero or below, the current mode's attack is
						// launched if no action timer runs. atacipationactiontime is zeroed
						// whether or not an attack launched.
						if (atacando == true)
						{
							if (atacipationactiontime <= 0)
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
									atacipationactiontime = 0;
								}
							}
						}
					}
				}


				if (dist > distMin)
				{
				}
			
				// The wind-up counts down only while the lockout is 0. A negative result is picked
				// up by the launch block on the next tick.
				if (atacipationactiontime > 0)
				{
					atacipationactiontime -= Time.deltaTime;
				}
			}
		}
		
		if (control)
		{


			// Turn toward the player: Modo 1 within distMax, Modo 2 within 20, and only while no
			// combo, dash, escape or bounce is running.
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
										if (dist < distMax)
										{
											if (Player != null)
											{
												Quaternion look = Quaternion.LookRotation(this.Player.transform.position - this.myTransform.position, transform.up * Time.deltaTime);
												this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, look, rotspeed * Time.deltaTime);
											}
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
										if (dist < 20)
										{
											if (Player != null)
											{
												Quaternion look = Quaternion.LookRotation(this.Player.transform.position - this.myTransform.position, transform.up * Time.deltaTime);
												this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, look, rotspeed * Time.deltaTime);
											}
										}
									}
								}
							}
						}
					}
				}
			}

			// Also keep facing the player during a wind-up in which atacando has been cleared.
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
								if (atacipationactiontime > 0)
								{
									if (Player != null)
									{
										Quaternion look = Quaternion.LookRotation(this.Player.transform.position - this.myTransform.position, transform.up * Time.deltaTime);
										this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, look, rotspeed * Time.deltaTime);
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
	/// OnTriggerEnter returns IEnumerator, so Unity runs it as a coroutine. The 0.05 s wait at the
	/// end delays only the reset of hits.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			// caindo guards against counting the same fall twice. The object is destroyed 1
			// second later so the fall can play.
			if (!caindo)
			{
				hits++;
			


			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);

			caindo = true;
			Destroy(gameObject, 1);
			}
		}

		// Fire bounce: a random yaw within ±50° of hitrot's yaw, where hitrot faces from the body
		// toward the world origin.
		if (rodaraocolidirTime == 0)
		{
			if (colliderTrigger.tag == "Fire")
			{
				rodaraocolidirTime = rodaraocolidirCooldown;

				Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);

				transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
			}
		}

		// KiBlastStun costs only resistance and starts a half knockback. It loses no vida and
		// applies even while invulnerable.
		if (Berserker == 0)
		{
			if (scapetimer == 0)
			{
				if (hits == 0)
				{
					if (colliderTrigger.gameObject.name == "KiBlastStun")
					{
						if (resistencia > 0)
						{
						}

						if (resistencia <= 0)
						{
						}

						resistencia -= 1;

						hits += 1;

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
						// Punch: -1 vida, -4 resistance, full knockback, and a smoke effect
						// parented to the body. control is set false then true within this call,
						// so it ends true.
						if (colliderTrigger.gameObject.name == "ImpulsePunch")
						{
							control = false;

							if (resistencia > 0)
							{
							}

							if (resistencia <= 0)
							{
							}

							vida -= 1;

							hits += 1;

							GetComponent<EnemyAnimator>().hit1 = true;

							control = true;
							resistencia -= 4;
							movetoback = movetobackcooldown[0];

							GameObject slidesmoke = (GameObject)Instantiate(groundSmokeSlide, transform.position, transform.rotation);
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
						// Ki blast hit: -1 resistance and -1 vida, with the knockback from index
						// 0.
						if (colliderTrigger.gameObject.name == "ImpulseKiblast")
						{
							if (resistencia > 0)
							{
							}

							if (resistencia <= 0)
							{
							}

							resistencia -= 1;

							vida -= 1;

							hits += 1;

							GetComponent<EnemyAnimator>().hit = true;
							movetoback = movetobackcooldown[0];
						}
					}
				}
			}

			if (hits == 0)
			{
				// The special hit ignores Berserker and the escape run. It cancels every action,
				// then applies -4 resistance and -1 vida, with the knockback from index 1.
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

					if (resistencia > 0)
					{
					}

					resistencia -= 4;

					vida -= 1;

					hits += 1;

					GetComponent<EnemyAnimator>().hitImpact = true;
					movetoback = movetobackcooldown[1];
				}
			}
		}

		yield return new WaitForSeconds(0.05f);
			
		hits = 0;
	}

	//Combo

	public virtual void Combo()
	{
		// Starts a rush lasting combocooldown. inattacktimer is set to the same value, which
		// blocks new wind-ups until the rush ends. FixedUpdate drives the rush, and it ends in
		// Punchs.
		antecipationaction = 2;
		
		combotimer = combocooldown;

		inattacktimer = combotimer;
	}


	public virtual IEnumerator Punchs()
	{
		// Zeroed before the first yield, so the rush stops in the same tick that started this
		// coroutine.
		combotimer = 0;

		GetComponent<EnemyAnimator>().combo = true;

		int randanim;
		randanim = 0;
			
		if (control)
		{
			if (invuneravel == 0)
			{
				GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
				combo.transform.parent = transform;
			}
		}

		int r;
		r = 0;

		// Four punches: each waits 0.1 s, then shows its effect for 0.1 s, for 0.8 s in total.
		// punchseffects needs four entries.
		while (r < 4)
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
				
			
			r++;
		}

		speedbody.active = true;

		// The new mode is drawn before the final 0.5 s. Clearing atacando and wait afterwards
		// allows the next wind-up.
		randomattack = UnityEngine.Random.Range(0, 4);

		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}

	//Kiblast

	public virtual IEnumerator Kiblast()
	{
		// The projectile spawns only after the full kiblastcooldown, about when FixedUpdate
		// expires kiblasttimer and clears atacando.
		antecipationaction = antecipationactioncooldown;

		kiblasttimer = kiblastcooldown;

		inattacktimer = kiblastcooldown;

		yield return new WaitForSeconds(kiblastcooldown);

		if (control)
		{
			if (invuneravel == 0)
			{
				GameObject kiblast = (GameObject)Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			}
		}

		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	//Especial

	public virtual IEnumerator Especial()
	{
		// Berserker and the special animation start at once; the projectile follows after 1
		// second.
		antecipationaction = antecipationactioncooldown;

		GetComponent<EnemyAnimator>().especial = true;

		especialObjAnim.active = true;
		
		Berserker = Berserkercooldown;

		especialtimer = especialcooldown;

		inattacktimer = especialcooldown;

		yield return new WaitForSeconds(1);

		if (control)
		{
			if (invuneravel == 0)
			{
				GameObject espObj = (GameObject)Instantiate(especialObj, target.transform.position, target.transform.rotation);
			}
		}

		especialObjAnim.active = false;
		
		randomattack = UnityEngine.Random.Range(0, 4);

		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}

	//Dash

	public virtual IEnumerator Dash()
	{
		// For any non-negative antecipationactioncooldown, the +1 keeps the lockout longer than
		// the 1 s wait. This keeps the decision block from launching Dash again before dashtimer
		// is set.
		antecipationaction = antecipationactioncooldown + 1;

		yield return new WaitForSeconds(1);

		// The dash run itself is driven by FixedUpdate from here.
		Berserker = Berserkercooldown;

		dashtimer = dashcooldown;

		inattacktimer = dashcooldown;
	}


	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;

		// Ends any dash run still in progress. The dash rays call this coroutine from FixedUpdate
		// on a hit.
		dashtimer = 0;

		GetComponent<EnemyAnimator>().powerPunch = true;

		if (control)
		{
			if (invuneravel == 0)
			{
				GameObject powerpunch = (GameObject)Instantiate(dashObj, target.transform.position, target.transform.rotation);
			}
		}

		yield return new WaitForSeconds(0.5f);

		GetComponent<EnemyAnimator>().powerPunch = false;

		// Clearing the wind-up, atacando and wait lets the next attack cycle start with the newly
		// drawn mode.
		atacipationactiontime = 0;

		atacando = false;
		wait = 0;

		dasheffectobj.active = false;

		randomattack = UnityEngine.Random.Range(0, 4);
	}

	//Tirar vida

	public virtual void MenosVida()
	{
	}

	//Main

	public virtual void Main()
	{
	}
}
