/*
 * Runs a boss enemy's AI on a fixed tick: it counts down a set of float timers for combo, dash, ki
 * blast, special, escape, jump-back, knockback and stagger, moves and turns the boss, and chooses
 * attacks from the distance to the player and the value of randomattack. The attack timers block
 * each other: most branches start or advance only when the other timers are zero. Trigger contacts
 * from the player's attacks lower vida and resistencia and start a knockback, and resistencia
 * falling below zero starts a stagger. Coroutines spawn the attack objects after delays, then
 * release atacando, clear wait and roll a new randomattack. Timer values are copied into the
 * sibling EnemyAnimatorAdventure's timers array, and its hit and attack flags are set here.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using UnityEngine;

[Serializable]
public class FreezaEnemyAnimatorAdventureBoss : MonoBehaviour
{
	/// <summary>
	/// Gates timer countdowns, movement and attack choice; FixedUpdate sets it true at the start of
	/// each tick once the intro component is inactive, and later checks clear it during stagger,
	/// fall and death.
	/// </summary>
	public bool control;

	/// <summary>
	/// Set while an attack is wound up or running; most walking and new-choice branches need it
	/// false.
	/// </summary>
	public bool atacando;

	/// <summary>
	/// Hit points; each Impulse hit takes one, and at zero or below FixedUpdate calls MenosVida and
	/// sets destroyed.
	/// </summary>
	public int vida;

	public Transform Player;

	public Transform myTransform;

	public Animator anim;

	/// <summary>
	/// Seconds left of invulnerability after a stagger; while above zero, combo and dash don't
	/// advance and atacando is forced false.
	/// </summary>
	public float invuneravel;

	public float invunecooldown;

	/// <summary>
	/// Poise: ImpulsePunch and ImpulseEspecial take 4, ImpulseKiblast and KiBlastStun take 1; below
	/// zero a stagger starts and it refills from resistenciavalue.
	/// </summary>
	public int resistencia;

	public int resistenciavalue;

	/// <summary>
	/// Stagger countdown; a positive value means staggered, and the negative value reached on
	/// expiry ends the stagger in the same tick.
	/// </summary>
	public float recomporresisttimer;

	public float resistenciacooldown;

	public float speed ;

	public float rotspeed ;

	public float dashspeed ;

	public GameObject target;

	public Transform targetray;

	public float raydist ;

	/// <summary>
	/// Set to the running attack's duration by Combo, Kiblast, Especial and Dash; new windups and
	/// facing wait for it to reach zero.
	/// </summary>
	public float inattacktimer ;

	public float combotimer;

	public float combocooldown ;

	public GameObject comboObj;

	public float dashtimer;

	public float dashcooldown ;

	public GameObject dashObj;

	public GameObject dasheffectobj;

	public float kiblasttimer;

	public float kiblastcooldown ;

	public GameObject kiblastObj;

	public float especialtimer;

	public float especialcooldown;

	public GameObject especialObj;

	public GameObject especialObjAnim;

	public float movetoback;

	/// <summary>
	/// Index 0 is the knockback for punch and ki blast hits (halved for KiBlastStun), index 1 for
	/// ImpulseEspecial.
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
	/// 0/1 latch so the windup time is loaded once per approach; coroutines and leaving range reset
	/// it.
	/// </summary>
	public int wait;

	public float waitreturn;

	/// <summary>
	/// Lockout after an attack choice; while above zero no new attack is chosen and walking is
	/// skipped.
	/// </summary>
	public float antecipationaction;

	public float antecipationactioncooldown;

	public float scapetimer;

	public float scapecooldown;

	public float jumpbacktimer;

	public float jumpbackcooldown;

	public float slide;

	public float slidecooldown;

    /// <summary>
    /// While positive, invuneravel is zeroed each controlled tick and punch, ki blast and stun
    /// contacts are ignored; ImpulseEspecial clears it.
    /// </summary>
    public float Berserker;

	public float Berserkercooldown;

	public bool destroyed;

	public GameObject destroyedObj;

	public float dist;

	public float distMax ;

	public float distMin ;

	/// <summary>
	/// 0 combo, 1 ki blast, 2 dash, 3 special; Random.Range(0, 4) on ints yields 0 to 3. 0 and 1
	/// wind up inside distMin, 2 and 3 between 15 and 20 units.
	/// </summary>
	public int randomattack;

	public LayerMask layermask;

	/// <summary>
	/// The 11-step sweeps rotate the ray by this after each miss, testing 0, 5, ... 50 degrees to
	/// one side.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

	public Vector3 InitialRotaion;

	public Vector3 poss;

	public bool moveinfixedarea;

	public Vector3 initialPosition;

	public float areasize ;

	/// <summary>
	/// Wander goal; in fixed-area mode a new one is drawn within areasize of the start once the
	/// boss is within 10 units.
	/// </summary>
	public Vector3 pointtomove;

	public float disttopoint;

	public float rot ;

	public Vector3 posplayer;

	public float newdist;

	public GameObject[] punchseffects;

	public GameObject speedbody;

	public int inimigosmortos;

	public int hits;

	public GameObject groundSmokeSlide;

	public GameObject RockCrushHitImpact;

	/// <summary>
	/// 0/1 latch so RockCrushHitImpact spawns once per knockback; reset when movetoback ends.
	/// </summary>
	public int callrockcrush;

	public bool caindo;

	public Vector3 caindoRotation;

	/// <summary>
	/// 0 not chosen, 1 falls forward, 2 falls backward; chosen on the first falling tick and kept
	/// after that.
	/// </summary>
	public int caidoDirection;

	public GameObject esfera;

	/// <summary>
	/// Counts MenosVida calls; esfera is spawned only when it is zero, although MenosVida runs on
	/// every tick with vida at or below zero.
	/// </summary>
	public int call;


	/// <summary>
	/// Needs a GameObject tagged Player at start, since its transform is read at once.
	/// </summary>
	public virtual void Start()
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;

		InitialRotaion = transform.eulerAngles;
		// Integer Range excludes the upper bound, so the starting yaw is 0 to 359.
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;

		resistencia = resistenciavalue;

		destroyedObj.active = false;

		dasheffectobj.active = false;

		randomattack = UnityEngine.Random.Range(0, 4);

		initialPosition = transform.position;

		// First wander goal lies in a 30 by 30 square around the spawn at the player's height;
		// start at (0, y, 0) gives x and z in -15..15.
		pointtomove = new Vector3(UnityEngine.Random.Range(initialPosition.x - 15, initialPosition.x + 15),
								   Player.position.y,
        						   UnityEngine.Random.Range(initialPosition.z - 15, initialPosition.z + 15));

		// GetInt returns 0 when the key is unset.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

	}

	/// <summary>
	/// Step order matters: mirror timers, cancel attacks when out of control, pin height and tilt,
	/// fall, death, stagger, countdowns, knockback, walking, windup and attack start, then facing.
	/// </summary>
	public virtual void FixedUpdate()
	{
		bool owf = true;

		if(GetComponent<InicialAnimAdventureMode>().active == false)control = true;

		if(control)
		{
			// Written before this tick's updates, so the animator sees the previous tick's values;
			// indices 8 and 9 both take movetoback.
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

		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

		// While not in control (intro, recovery, fall, death), pending attack timers are cleared
		// and the attacking flag is released so nothing fires when control returns.
		if(!control || caindo || destroyed || recomporresisttimer > 0)
		{
			dashtimer = 0;

			combotimer = 0;

			especialtimer = 0;

			scapetimer = 0;

			kiblasttimer = 0;
			atacando = false;
		}


		myTransform = transform;
		// Measured before any movement this tick, and read by the fixed-area check below.
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);

		float height = 0;
        

		if(!caindo)
		{
			// Pins the boss to a fixed height each tick unless it is falling.
			height = -1.53f;

			transform.position = transform.position = new Vector3(transform.position.x , height , transform.position.z);
		}


		int z = 0;

		// Except while falling, zeroes the x and z quaternion components to keep the rotation about
		// the vertical axis.
		if (!caindo) transform.rotation = transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, z, transform.rotation.w);

		int x = 0;

		if (!caindo) transform.rotation = transform.rotation = new Quaternion(x, transform.rotation.y, transform.rotation.z, transform.rotation.w);



		if (caindo)
		{
            control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;

			// A fall that starts with no knockback pitches forward and slides ahead; with
			// knockback, or when destroyed, it pitches backward.
			if(movetoback == 0)
			{
				if (caidoDirection == 0) caidoDirection = 1;

				if (caidoDirection == 1)
				{
					float rotationX = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					transform.eulerAngles = new Vector3(rotationX ,transform.eulerAngles.y,transform.eulerAngles.z);
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if(movetoback > 0 || 
			   destroyed == owf)
			{
				if(caidoDirection == 0) caidoDirection = 2;

				if(caidoDirection == 2)
				{
					// Kept at 1 so the backward branch stays chosen and the knockback block below
					// keeps pushing the boss back each tick.
					movetoback = 1;
					
					float rotationX = Mathf.LerpAngle(transform.eulerAngles.x , -caindoRotation.x, Time.deltaTime * speed / 2);
					transform.eulerAngles = new Vector3(rotationX , transform.eulerAngles.y , transform.eulerAngles.z);
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}

		Vector3 forward = targetray.forward;

		RaycastHit hit = new RaycastHit();

		if (vida <= 0)
		{
            // Runs every tick while vida is at or below zero; call stops it from spawning more
            // than one esfera.
            MenosVida();

			destroyed = true;
		}

		if (destroyed == true)
		{
			control = false;

			destroyedObj.active = true;

			// Dead boss drifts backward at the knockback speed; dist is zeroed.
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);

			dist = 0;
		}


		if (moveinfixedarea)
		{
			if (disttopoint < 10)
			{
				// insideUnitSphere scaled by areasize, with y replaced by the player's height so
				// the boss walks level.
				pointtomove = initialPosition + UnityEngine.Random.insideUnitSphere * areasize;
				pointtomove.y = Player.position.y;
			}
		}

		if (destroyed == false)
		{
			// Not refreshed during a stagger, so dist keeps its last value until the stagger ends.
			if (Player != null && recomporresisttimer == 0 && destroyed == false)dist = Vector3.Distance(myTransform.position, Player.position);


			//====================================================================================


			if (resistencia < 0)
			{
				print("aaaaaa");

				recomporresisttimer = resistenciacooldown;

				resistencia = resistenciavalue;

				invuneravel = invunecooldown;
			}

			if (recomporresisttimer > 0)
			{
				recomporresisttimer -= Time.deltaTime;

				control = false;
			}

			// The stagger ends by facing a random direction and starting an escape dash. poss is a
			// point 50 units ahead of the boss along the new facing.
			if (recomporresisttimer < 0)
			{
				int rott = UnityEngine.Random.Range(0, 360);

				transform.eulerAngles = new Vector3(transform.eulerAngles.x,rott , transform.eulerAngles.z);

				// Stagger exit starts an escape dash toward poss.
				scapetimer = scapecooldown;

				recomporresisttimer = 0;

				poss = transform.position + transform.forward * 50;

				control = true;
			}

			//====================================================================================

			if (invuneravel > 0)
			{
				atacando = false;

				invuneravel -= Time.deltaTime;
			}

			if (invuneravel <= 0)
			{
				invuneravel = 0;
			}

			//====================================================================================

			if (control)
			{
				// Clamped to zero so the == 0 tests below can pass.
				if(antecipationaction > 0) antecipationaction -= Time.deltaTime;

				if(antecipationaction <= 0) antecipationaction = 0;


				if (inattacktimer > 0) inattacktimer -= Time.deltaTime;

				if (inattacktimer <= 0) inattacktimer = 0;
				
				//====================================================================================

				if (invuneravel == 0 && combotimer > 0)
				{
					combotimer -= Time.deltaTime;

					int raycheck = 0;

					if(Player != null)posplayer = Player.position;


					newdist = Vector3.Distance(transform.position, posplayer);


					if (raycheck == 0)transform.Translate(Vector3.forward * Time.deltaTime * speed);


					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, forward * 1, Color.yellow);

						if (raycheck == 0)
						{
							if (Physics.Raycast(targetray.position, forward, out hit, 1f,layermask))
							{
								StartCoroutine(Punchs());

								raycheck = 1;
							}

							forward = stepAngle * forward;

						}

					}

					// Within 2 units of the player with no ray hit, the timer is forced negative
					// so the block below starts the punches.
					if (raycheck == 0)
					{
						if (newdist < 2)
						{
							combotimer = -0.1f;

							raycheck = 1;
						
						}
					
					}
				}

				// Also reached when the chase runs out: with combocooldown 1.5, about 1.5 s
				// without a hit drives the timer negative and the punches fire anyway.
				if (combotimer < 0)
				{
					wait = 0;

					StartCoroutine(Punchs());

					combotimer = 0;
				}


				//====================================================================================

				if (kiblasttimer > 0) kiblasttimer -= Time.deltaTime;

				// Ki blast end releases atacando; the Kiblast coroutine doesn't.
				if (kiblasttimer < 0)
				{
					atacando = false;

					kiblasttimer = 0;
				}

				//====================================================================================

				if (invuneravel == 0 && dashtimer > 0)
				{
					dasheffectobj.active = true;

					dashtimer -= Time.deltaTime;

					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

					int raycheck = 0;

					if(Player != null)posplayer = Player.position;

					newdist = Vector3.Distance(transform.position, posplayer);


					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, forward * raydist, Color.green);
						if (raycheck == 0 && Physics.Raycast(targetray.position, forward, out hit, raydist,layermask))
						{
							StartCoroutine(AttackPunch());

							raycheck = 1;
						}

						forward = stepAngle * forward;
					}

					if (raycheck == 0)
					{
						if (newdist < 2)
						{
							dashtimer = -0.1f;

							raycheck = 1;
						}

					}
					
				}

				// Expired dash without a hit still ends in AttackPunch.
				if (dashtimer < 0)
				{
					dasheffectobj.active = false;
                    
                    wait = 0;

					StartCoroutine(AttackPunch());

					dashtimer = 0;
				}

				//====================================================================================

				if (especialtimer > 0) especialtimer -= Time.deltaTime;

				if (especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
				}

				//====================================================================================

				if (rodaraocolidirTime > 0) rodaraocolidirTime -= Time.deltaTime;

				if (rodaraocolidirTime <= 0)rodaraocolidirTime = 0;

				//====================================================================================

				if (Berserker > 0)
				{
					invuneravel = 0;

					Berserker -= Time.deltaTime;
				}

				if (Berserker <= 0) Berserker = 0;

				//====================================================================================

				if (scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
				{
					dasheffectobj.active = true;

					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

					Quaternion targetRotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime);

					scapetimer -= Time.deltaTime;
				}

				if (scapetimer < 0)
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}


				//====================================================================================

				if (transform.position.x > 25)jumpbacktimer = 0;
				if (transform.position.z > 25)jumpbacktimer = 0;
				if (transform.position.x < -25)jumpbacktimer = 0;
				if (transform.position.z < -25)jumpbacktimer = 0;

				if (jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;

					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}

				if (jumpbacktimer < 0)
				{
					jumpbacktimer = 0;
				}
				//====================================================================================

				if (slide > 0)
				{
					if(combotimer == 0 ||dashtimer == 0)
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

				//====================================================================================
				
			}

			//====================================================================================

			if (atacando == false)
			{
				// Once a windup has run out with no attack active, the latch clears so the next
				// approach reloads the windup.
				if(atacipationactiontime <= 0 && wait > 0)
				{
					atacipationactiontime = 0;

					wait = 0;
				}

				if (atacipationactiontime <= 0) atacipationactiontime = 0;

				//====================================================================================

			}

			//====================================================================================

			if (movetoback > 0)
			{
				movetoback -= Time.deltaTime;

				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}

			// Knockback end clears the animator's hit flags and re-arms the rock crush effect.
			if (movetoback < 0)
			{
				movetoback = 0;

				GetComponent<EnemyAnimatorAdventure>().hit = false;

				GetComponent<EnemyAnimatorAdventure>().hit1 = false;

				GetComponent<EnemyAnimatorAdventure>().hitImpact = false;

				callrockcrush = 0;
			}

			if(callrockcrush == 0)
			{
				// Spawns the impact in the last 0.1 s of a knockback that left the boss
				// invulnerable, parented so it follows the boss.
				if(invuneravel > 0)
				{
					if(movetoback > 0)if(movetoback < 0.1f)
					{
						callrockcrush ++;
						
						GameObject a_effectClone;
						
						a_effectClone = Instantiate( RockCrushHitImpact , transform.position , transform.rotation);
						a_effectClone.transform.parent = transform;
					}
				}
			}
			//====================================================================================

			if (control == true)
			{
				// Walking: randomattack 0 and 1 walk toward pointtomove when farther than distMin;
				// 2 and 3 pick a close-range reaction inside distMin and walk when farther.
				if(antecipationaction == 0)
				{
				if (randomattack == 0 || randomattack == 1)
				{
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 &&  dist > distMin && scapetimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);

						Quaternion targetRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rot * Time.deltaTime);
					}
				}

				if (randomattack == 2 || randomattack == 3)
				{
					int count = 0;
					if (atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && count == 0)
					{
						// Range(0, 3) gives 0 escape, 1 jump back or 2 combo, each with equal
						// odds.
						int action = UnityEngine.Random.Range(0, 3);

						print(action);

						if (action == 0)
						{
							scapetimer = scapecooldown;
							antecipationaction = 2;
						}

						if (action == 1)
						{
							jumpbacktimer = jumpbackcooldown;
							antecipationaction = 2;
						}

						if (action == 2)
						{
							antecipationaction = 2;
							atacando = true;

							// Combo sets antecipationaction to 2, which blocks new choices but not
							// the combo chase above, since that chase doesn't check it.
							Combo();
						}

						count ++;
						print(count);
					}
					else if (atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);

						Quaternion targetRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rot * Time.deltaTime);
					}
				}

				}
			}


			//====================================================================================

			if (control == true)
			{
				
			
				if(antecipationaction == 0)
				{
					if(invuneravel == 0 && scapetimer == 0)
					{

						// Windup stage: in range with no attack running, the wait latch loads the
						// delay for randomattack once and sets atacando; since these checks need
						// the delay at zero, leaving range mid-windup doesn't cancel it.
						if (atacipationactiontime == 0) if (randomattack == 0 || randomattack == 1)
						{
							if (dist < distMin)
							{
								print("area1");
								if (inattacktimer == 0)
								{
									if (wait == 0)
									{
										atacipationactiontime = atacipationactioncooldown[randomattack];

                                        atacando = true;

										print("area2");
									}

									wait = 1;

									print("area3");

								}
							}
							else
							{
								wait = 0;

								atacando = false;
							}
						}
						

						if (atacipationactiontime == 0) if (randomattack == 2 || randomattack == 3)
						{
							// Both bounds are exclusive, so dist must be strictly between 15 and
							// 20.
							if (dist > 15 && dist < 20)
							{
								
								print("area1");
								if (inattacktimer == 0)
								{
									if (wait == 0)
									{
										atacipationactiontime = atacipationactioncooldown[randomattack];

                                        atacando = true;

										print("area2");
									}

									wait = 1;

									print("area3");

								}
							}
							else
							{
								wait = 0;

								atacando = false;
							}
						}

						// The countdown below runs after this check, so the negative value is
						// acted on in the next tick: with a delay of 0.8 the attack starts about
						// 0.8 s after entering range.
						if (atacando == true && atacipationactiontime < 0 && inattacktimer == 0)
						{
							if (randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)Combo();

							if (randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)StartCoroutine(Kiblast());

							if (randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)StartCoroutine(Dash());

							if (randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)StartCoroutine(Especial());

							atacipationactiontime = 0;

						}
					}
				}

				// Windup time counts down only outside the post-attack lockout.
				if (antecipationaction == 0 && atacipationactiontime > 0) atacipationactiontime -= Time.deltaTime;
			}

			if (control == true)
			{
				// Turns toward the player at rotspeed when within range (distMax for 0 and 1, 20
				// for 2 and 3) and no attack, escape or Fire lockout is running.
				if (randomattack == 0 || randomattack == 1)if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0) if (dist < distMax)
					{
						Quaternion targetRotation = default(Quaternion);
						if(Player != null) targetRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
					}

				if (randomattack == 2 || randomattack == 3)if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0) if (dist < 20)
					{
						Quaternion targetRotation = default(Quaternion);
						if(Player != null) targetRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
					}

				// Also faces the player while a windup delay is pending and atacando is false.
				if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0)if (atacipationactiontime > 0)
					{
						Quaternion targetRotation = default(Quaternion);
						if(Player != null) targetRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
					}
			}
		}
	}



	/// <summary>
	/// Unity runs this as a coroutine: each call resets hits 0.05 s after it starts, so at most one
	/// damaging contact per call counts while hits stays above zero.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// Fire contact gives a random yaw within 50 degrees either side of hitrot's yaw, and
		// starts a lockout that blocks facing the player.
		if (rodaraocolidirTime == 0)if (colliderTrigger.tag == "Fire")
			{
				rodaraocolidirTime = rodaraocolidirCooldown;

				Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
				transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
			}

		// KiBlastStun costs poise and half the knockback, not vida, and isn't gated by
		// invulnerability.
		if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
        {
			resistencia --;
			hits ++;

			movetoback = movetobackcooldown[0] / 2;
		}

		if (invuneravel == 0)
		{
            // ImpulsePunch costs 1 vida and 4 poise, gives full knockback and spawns slide smoke
            // parented to the boss.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
            {
				control = false;

				vida --;

				hits ++;

				GetComponent<EnemyAnimatorAdventure>().hit1 = true;

                control = true;

                resistencia -= 4;

                movetoback = movetobackcooldown[0];

				GameObject slidesmoke;
						
						slidesmoke = Instantiate( groundSmokeSlide , transform.position , transform.rotation);
						slidesmoke.transform.parent = transform;
			}

			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				resistencia -= 1;

				vida --;

				hits ++;

				GetComponent<EnemyAnimatorAdventure>().hit = true;

				movetoback = movetobackcooldown[0];
			}

			// ImpulseEspecial ignores Berserker and escape, cancels every attack timer and the
			// dash effect, and uses the stronger knockback at index 1.
			if (hits == 0)if (colliderTrigger.gameObject.name == "ImpulseEspecial")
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

				hits ++;

				GetComponent<EnemyAnimatorAdventure>().hitImpact = true;

				movetoback = movetobackcooldown[1];
			}
		}

		yield return new WaitForSeconds(0.05f);

		hits = 0;
	}


	/// <summary>
	/// Both timers start at combocooldown, so no new windup begins until the chase time has passed.
	/// </summary>
	public virtual void Combo()
	{
        antecipationaction = 2;
        combotimer = combocooldown;
        inattacktimer = combotimer;
	}

	/// <summary>
	/// combotimer is zeroed before the first yield, so the chase stops in the same tick. The four
	/// effects each appear after 0.1 s and hide 0.1 s later, about 0.8 s in all, so punchseffects
	/// needs at least four entries. atacando is released 0.5 s after that.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;

		GetComponent<EnemyAnimatorAdventure>().combo = true;
		
		int randanim = 0;

		if(control == true)
		{
			if(invuneravel == 0)
			{
				GameObject combo;
			
			// Spawned only while in control and not invulnerable, parented so it moves with the
			// boss.
			combo = Instantiate(comboObj, target.transform.position,  target.transform.rotation);
			combo.transform.parent = transform;
			}
		}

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

			print(randanim);
		}

		speedbody.active = true;

		// New attack type is rolled before the final 0.5 s wait.
		randomattack = UnityEngine.Random.Range(0, 4);

		yield return new WaitForSeconds(0.5f);

        atacando = false;

		GetComponent<EnemyAnimatorAdventure>().combo = false;

		wait = 0;
	}

	/// <summary>
	/// Spawns the ki blast unparented after kiblastcooldown seconds; atacando is released by the
	/// kiblasttimer expiry in FixedUpdate.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;

		kiblasttimer = kiblastcooldown;

		inattacktimer = kiblastcooldown;  
		
		yield return new WaitForSeconds(kiblastcooldown);

		if(control == true)
		{
			if(invuneravel == 0)
			{
			  Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			}
		}

		randomattack = UnityEngine.Random.Range(0, 4);
	    
	    wait = 0;
	}

	/// <summary>
	/// Berserker makes punch and ki blast contacts miss during the special; the projectile spawns
	/// after 1 s if the boss is still in control and not invulnerable.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;

		GetComponent<EnemyAnimatorAdventure>().especial = true;

		especialObjAnim.active = true;

		Berserker = Berserkercooldown;

		especialtimer = especialcooldown;

		inattacktimer = especialcooldown;  
		
		yield return new WaitForSeconds(1f);

		if(control == true)
		{
			if(invuneravel == 0)
			{
			
			Instantiate(especialObj, target.transform.position, target.transform.rotation);

			}
		}

		especialObjAnim.active = false;

		randomattack = UnityEngine.Random.Range(0, 4);

		GetComponent<EnemyAnimatorAdventure>().especial = false;

		wait = 0;
	}

	/// <summary>
	/// The lockout is one second longer than usual, which covers the 1 s wait before the dash
	/// starts.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown + 1;
		
		yield return new WaitForSeconds(1f);
		
		Berserker = Berserkercooldown;

		dashtimer = dashcooldown;

		inattacktimer = dashcooldown;
	}

	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;

		// Zeroing dashtimer here, before the first yield, stops the dash movement in the same tick
		// that calls this.
		dashtimer = 0;

		GetComponent<EnemyAnimatorAdventure>().powerPunch = true;

		if(control == true)
		{
			if(invuneravel == 0)
			{
			
			Instantiate(dashObj, target.transform.position, target.transform.rotation);

			}
		}

		yield return new WaitForSeconds(0.5f);

		atacipationactiontime = 0;

		atacando = false;

		GetComponent<EnemyAnimatorAdventure>().powerPunch = false;

		wait = 0;

		dasheffectobj.active = false;

		randomattack = UnityEngine.Random.Range(0, 4);
	}
	
	/// <summary>
	/// Destroys the boss object one second after the call.
	/// </summary>
	public virtual void MenosVida()
	{
		if(call == 0)Instantiate(esfera, myTransform.position, esfera.transform.rotation);

		call ++;
		
		Destroy(gameObject,1);
	}

	public virtual void Main(){}

}
