/*
 * Drives a boss enemy in Unity on each physics step. It holds its body at a fixed height, counts
 * down many float timers that each stand for one running action, and picks the next action from
 * randomattack and its distance to the player. randomattack values 0 and 1 (combo, ki blast) act
 * at close range; 2 and 3 (dash, special) act from a distance band. Hits from named trigger
 * objects lower vida and resistencia and start a knockback. Once resistencia drops below zero, a
 * recovery period runs and ends in an escape. Coroutines started from FixedUpdate set the timers,
 * spawn attack prefabs and reroll randomattack, and the timers are copied each step to a sibling
 * EnemyAnimatorAdventure.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TenShinHanEnemyAnimatorAdventureBoss : MonoBehaviour
{
		/// <summary>
		/// When false, most movement and attack branches in FixedUpdate are skipped. It is set true
		/// at the start of each step once the intro component is inactive, then cleared again in
		/// the same step by falling, death or recovery.
		/// </summary>
		public bool control;
		public bool atacando;
		/// <summary>
		/// Hit points. At zero or below, MenosVida runs every step and destroyed is set.
		/// </summary>
		public int vida;
		public Transform Player;
		public Transform myTransform;
		public Animator anim;
		/// <summary>
		/// Invulnerability countdown. While it is positive, atacando is cleared each step and the
		/// combo and dash runs pause. Punch, ki blast and special hits are ignored until it is
		/// zero.
		/// </summary>
		public float invuneravel;
		public float invunecooldown;
		/// <summary>
		/// Break meter, refilled from resistenciavalue. Hits subtract 1 or 4, and recovery starts
		/// once it goes below zero. Example: with resistenciavalue 10, three ImpulseEspecial hits
		/// give 6, 2, then -2, which triggers recovery.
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
		/// Index 0 is the knockback time for punch and ki blast hits, halved for KiBlastStun. Index
		/// 1 is used for ImpulseEspecial, so at least two entries are needed.
		/// </summary>
		public float[] movetobackcooldown;
		public float movetobackforce;
		public float rodaraocolidirTime;
		public float rodaraocolidirCooldown;
		public float atacipationactiontime;
		/// <summary>
		/// Wind-up durations indexed by randomattack, so at least four entries are needed.
		/// </summary>
		public float[] atacipationactioncooldown;
		/// <summary>
		/// A new wind-up starts only while this is 0. It is set to 1 on each in-range step so the
		/// same wind-up isn't restarted, and coroutines reset it when an attack ends.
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
		/// Integer 0 to 3, since Random.Range excludes its int upper bound. 0 is combo, 1 ki blast,
		/// 2 dash, 3 special.
		/// </summary>
		public int randomattack;
		public LayerMask layermask;
		/// <summary>
		/// Rotation step for the ray fans. With 11 rays, it sweeps directions from 0 to 50 degrees
		/// off targetray's forward.
		/// </summary>
		public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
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
		public int callrockcrush;
		/// <summary>
		/// Falling state. It releases the height clamp and the upright correction, and holds
		/// control off.
		/// </summary>
		public bool caindo;
		public Vector3 caindoRotation;
		/// <summary>
		/// 0 means not chosen yet, 1 is a forward fall and 2 a backward fall. It is chosen on the
		/// first falling step and kept after that.
		/// </summary>
		public int caidoDirection;
		
		public GameObject esfera;
		/// <summary>
		/// Counts MenosVida calls, so esfera spawns only on the first one.
		/// </summary>
		public int call;

	public virtual void Start ()
	{				
				// Requires an object tagged Player in the scene, or this line throws.
				Player = GameObject.FindGameObjectWithTag ("Player").transform;
				InitialRotaion = transform.eulerAngles;
				// Random yaw at spawn, so each boss starts facing a different way.
				InitialRotaion.y = Random.Range (0, 360);
				transform.eulerAngles = InitialRotaion;
				resistencia = resistenciavalue;
				destroyedObj.active = false;	
				dasheffectobj.active = false;		
				randomattack = Random.Range (0, 4);
				initialPosition = transform.position;						
				// First roaming point, within 15 units of the spawn on x and z, at the player's
				// height.
				pointtomove = new Vector3 (Random.Range (initialPosition.x - 15, initialPosition.x + 15), Player.position.y, Random.Range (initialPosition.z - 15, initialPosition.z + 15));
				inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");		
	}

	public virtual void FixedUpdate ()
	{
				bool owf = true;
				// The intro component gates control. Once that component is inactive, later blocks
				// can only hold control off by clearing it again on each step.
				if (!GetComponent<InicialAnimAdventureMode> ().active)
						control = true;
				if (control) {
						// Needs at least 11 slots in timers. The values are copied before this
						// step's updates, so the animator sees the previous step's state. Slots 8
						// and 9 both take movetoback.
						GetComponent<EnemyAnimatorAdventure> ().timers [1] = combotimer;
						GetComponent<EnemyAnimatorAdventure> ().timers [2] = dashtimer;
						GetComponent<EnemyAnimatorAdventure> ().timers [3] = kiblasttimer;
						GetComponent<EnemyAnimatorAdventure> ().timers [4] = especialtimer;
						GetComponent<EnemyAnimatorAdventure> ().timers [5] = scapetimer;
						GetComponent<EnemyAnimatorAdventure> ().timers [6] = recomporresisttimer;
						GetComponent<EnemyAnimatorAdventure> ().timers [7] = dist;
						GetComponent<EnemyAnimatorAdventure> ().timers [8] = movetoback;
						GetComponent<EnemyAnimatorAdventure> ().timers [9] = movetoback;
						GetComponent<EnemyAnimatorAdventure> ().timers [10] = jumpbacktimer;
				}
				inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");
					
				// Without control (intro, stagger, fall, death), the attack timers are cleared so no
				// half-run combo, dash, blast or escape resumes when control returns.
				if (!control || caindo || destroyed || recomporresisttimer > 0) {
						dashtimer = 0;
						combotimer = 0;
						especialtimer = 0;
						scapetimer = 0;
						kiblasttimer = 0;
				}
				
				myTransform = transform;
				// Measured from the position before any of this step's moves.
				disttopoint = Vector3.Distance (myTransform.position, pointtomove);
				
				if (!caindo) {
						// Pins the body to a fixed height on every non-falling step.
						transform.position = new Vector3 (transform.position.x, -1.53f, transform.position.z);
				}
				// Except while falling, clears the raw x, then z, quaternion components so the body
				// stays upright. Only the falling branch below tilts x, and its tilt accumulates.
				if (!caindo) transform.rotation = new Quaternion (transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
				if (!caindo) transform.rotation = new Quaternion (0, transform.rotation.y, transform.rotation.z, transform.rotation.w);
		
				if (caindo) {
						control = false;
						// Only caindoRotation.x is read below, as the tilt target.
						caindoRotation.y = transform.rotation.y;
						caindoRotation.z = transform.rotation.z;
						// With no knockback running, the fall goes forward. The x tilt eases
						// toward caindoRotation.x at rate speed/2 while the body moves forward.
						if (movetoback == 0) {
								if (caidoDirection == 0)
										caidoDirection = 1;				
								if (caidoDirection == 1) {
										float forwardTilt = Mathf.Lerp (transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
										Vector3 fallAngles = transform.eulerAngles;
										fallAngles.x = forwardTilt;				
										transform.eulerAngles = fallAngles;		
										transform.Translate (Vector3.forward * Time.deltaTime * speed);
								}
						}

						// owf is true, so a death also chooses the backward fall. Resetting
						// movetoback to 1 on each step keeps the knockback slide going for as long
						// as the fall lasts.
						if (movetoback > 0 || destroyed == owf) {
								if (caidoDirection == 0)
										caidoDirection = 2;		
						
								if (caidoDirection == 2) {
										movetoback = 1;
										float backwardTilt = Mathf.LerpAngle (transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
										Vector3 fallAngles = transform.eulerAngles;
										fallAngles.x = (backwardTilt);			
										transform.eulerAngles = fallAngles;
										transform.Translate (-Vector3.forward * Time.deltaTime * speed);					
								}
						}
				}		
				

		
				// Start direction of the ray fans. The combo and dash blocks both rotate this same
				// variable.
				Vector3 fwd = targetray.forward;
				RaycastHit hit;	
				
				#region morte
				// Runs on every step while vida is at or below zero, so MenosVida relies on its
				// own call counter.
				if (vida <= 0) {
						MenosVida ();
						destroyed = true;			
				}       
         
				if (destroyed == true) {
						control = false;
						destroyedObj.active = true;	
						// The dead body keeps sliding backward until Destroy removes it.
						transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);			
						dist = 0;
				}
				#endregion		

				// Within 10 units of the roaming point, a new one is picked inside a sphere of
				// areasize around the spawn, then flattened to the player's height. Without
				// moveinfixedarea, the point from Start is kept.
				if (disttopoint < 10) {
						if (moveinfixedarea == true) {
								pointtomove = initialPosition + Random.insideUnitSphere * areasize;
								pointtomove.y = Player.position.y;
						}
			
				}


				if (destroyed != true) {
						if (Player != null) {
								// dist freezes at its last value during recovery and is forced to
								// 0 after death.
								if (recomporresisttimer == 0 && destroyed == false) {
										dist = Vector3.Distance (myTransform.position, Player.position);
								}
						}
						
						// The break sets the recovery timer, refills the meter and grants
						// invulnerability, all in one step.
						if (resistencia < 0) {
								Debug.Log ("aaaaaa");
								recomporresisttimer = resistenciacooldown;
								resistencia = resistenciavalue;
								invuneravel = invunecooldown;
						}			

						// Together with the clearing at the top of FixedUpdate, this holds every
						// attack off until the timer goes negative.
						if (recomporresisttimer > 0) {
								recomporresisttimer -= Time.deltaTime;
								control = false;							
						}	
				
		// Recovery ends when the timer goes negative. The boss turns to a random heading and
		// starts an escape run. poss is 50 units along that heading, measured from the boss,
		// and the run steers toward it.
		if (recomporresisttimer < 0) {
								int randomDir1 = Random.Range (0, 360);
								Vector3 rota = transform.eulerAngles;
								rota.y = randomDir1;
								transform.eulerAngles = rota;	
								scapetimer = scapecooldown;
								recomporresisttimer = 0;
								poss = transform.position + transform.forward * 50;
								control = true;
						}
				
						if (invuneravel > 0) {
								atacando = false;	
								invuneravel -= Time.deltaTime;			
						}
			
						if (invuneravel < 0) {
								invuneravel = 0;
						}
			
						if (control == true) {
										
								// Countdown pattern used throughout: a value counts down while
								// positive, and the step on which it crosses below zero runs its
								// ending branch once before it is clamped to 0.
								if (antecipationaction > 0) {
										antecipationaction -= Time.deltaTime;														
								}
			
								if (antecipationaction < 0) {
										antecipationaction = 0;									
								}
			
				
								if (inattacktimer > 0) {
										inattacktimer -= Time.deltaTime;							
								}
           			
								if (inattacktimer < 0) {
										inattacktimer = 0;							
								}

								

								// Combo run: the boss advances at speed and scans 11 rays, each 1
								// unit long. The first ray that hits starts Punchs, which zeroes
								// combotimer and ends the run.
								if (invuneravel == 0 && combotimer > 0) {	
										combotimer -= Time.deltaTime;
										int hitSomthing = 0;

										if (Player != null) {
												posplayer = Player.position;		
										}
										newdist = Vector3.Distance (transform.position, posplayer);

										if (hitSomthing == 0) 
												transform.Translate (Vector3.forward * Time.deltaTime * speed);
										
					
										// The fan stops rotating after the first hit, so later
										// rays repeat the direction that hit.
										for (int n = 0; n < 11; n++) {					
												Debug.DrawRay (targetray.position, fwd * 1, Color.yellow);
					
												if (hitSomthing == 0) {
														if (Physics.Raycast (targetray.position, fwd, out hit, 1, layermask)) {						
																StartCoroutine (Punchs ());
																hitSomthing = 1;
														}			
														fwd = stepAngle * fwd;							
												}					
										}									
										
					
										// If no ray hit but the player is within 2 units, setting
										// combotimer to -0.1 makes the block below fire Punchs in
										// this same step.
										if (hitSomthing == 0 && newdist < 2) {
												combotimer = -0.1f;
												hitSomthing = 1;
										} 				
								}
			
								// Also reached when the run simply expires, so every combo ends in
								// Punchs.
								if (combotimer < 0) {
										wait = 0;
										StartCoroutine (Punchs ());
										combotimer = 0;				
								}
			
								// ki blast timer expiry is what clears atacando for attack 1. The
								// Kiblast coroutine doesn't clear it.
								if (kiblasttimer > 0) {
										kiblasttimer -= Time.deltaTime;	
								}
			
								if (kiblasttimer < 0) {		
										atacando = false;		
										kiblasttimer = 0;			
								}

								// Dash run: the boss moves at dashspeed and scans 11 rays of
								// length raydist. The first hit starts AttackPunch, which zeroes
								// dashtimer.
								if (invuneravel == 0 && dashtimer > 0) {
										dasheffectobj.active = true;	
										dashtimer -= Time.deltaTime;
					
										transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);		
					
										
										int hitSomthing = 0;
										
										if (Player != null) {
												posplayer = Player.position;		
										}
										newdist = Vector3.Distance (transform.position, posplayer);
					
										for (int t = 0; t < 11; t++) {					
												Debug.DrawRay (targetray.position, fwd * raydist, Color.green);
					
												if (hitSomthing == 0) {
														if (Physics.Raycast (targetray.position, fwd, out hit, raydist, layermask)) {						
																StartCoroutine (AttackPunch ());
																hitSomthing = 1;
														}			
												}					
												fwd = stepAngle * fwd;
										}
					
					
										if (hitSomthing == 0 && newdist < 2) {
												dashtimer = -0.1f;
												hitSomthing = 1;
										} 	
					
								}
			
								// As with the combo, an expired or close-range dash still ends in
								// AttackPunch.
								if (dashtimer < 0) {
										dasheffectobj.active = false;	
										wait = 0;
										StartCoroutine (AttackPunch ());
										dashtimer = 0;				
								}	

								if (especialtimer > 0) {
										especialtimer -= Time.deltaTime;	
								}
			
								// Special expiry clears atacando for attack 3.
								if (especialtimer < 0) {				
										atacando = false;	
										especialtimer = 0;			
								}	

								// After a Fire contact, this timer keeps the boss from turning
								// toward the player, so the random heading from OnTriggerEnter
								// lasts.
								if (rodaraocolidirTime > 0) {
										
										rodaraocolidirTime -= Time.deltaTime;
								}
			
								if (rodaraocolidirTime < 0) {
									
										rodaraocolidirTime = 0;
								}



								// Super armour: while it runs, invuneravel is held at 0, and punch
								// and ki blast hits are ignored in OnTriggerEnter. Especial and
								// Dash set it.
								if (Berserker > 0) {
					
										invuneravel = 0;
										Berserker -= Time.deltaTime;
								}
			
								if (Berserker < 0) {
										Berserker = 0;					
								}

				
								// The escape moves only while every other action timer is idle.
								// poss is assigned only when recovery ends, so an escape rolled at
								// close range steers toward whatever value poss last held.
								if (scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0) {
					
										dasheffectobj.active = true;	
										// Move our position a step forward
										transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
										Quaternion t1 = Quaternion.LookRotation (poss - myTransform.position, transform.up * Time.deltaTime);
										transform.rotation = Quaternion.Slerp (myTransform.rotation, t1, Time.deltaTime);
										scapetimer -= Time.deltaTime;																	
								}
			
								if (scapetimer < 0) {
										dasheffectobj.active = false;
										scapetimer = 0;							
								}

								// Leaving the square from -25 to 25 on x or z cancels any jump
								// back, so backing off can't carry the boss further out.
								if (transform.position.x > 25) {
										jumpbacktimer = 0;								
								}
						
								if (transform.position.z > 25) {
										jumpbacktimer = 0;							
								}
						
								if (transform.position.x < -25) {
										jumpbacktimer = 0;											
								}
			
								if (transform.position.z < -25) {
										jumpbacktimer = 0;
								}
			
				
								if (jumpbacktimer > 0) {
										jumpbacktimer -= Time.deltaTime;																		
										transform.Translate (-Vector3.forward * Time.deltaTime * speed);
								}
			
								if (jumpbacktimer < 0) {		
										jumpbacktimer = 0;										
								}
						
				
								// Forward speed is slide*5, so it decays as slide counts down.
								// Example: slide 1 starts at 5 units per second.
								if (slide > 0) {
										if (combotimer == 0 || dashtimer == 0) {
												transform.Translate (Vector3.forward * Time.deltaTime * slide * 5);
												slide -= Time.deltaTime;	
										}
								}
		
								if (slide < 0) {	
										slide = 0;				
										atacando = false;
								}
				
						}

						if (atacando == false) {
					
								// Clamped only while not attacking. When atacando is true, a
								// negative wind-up survives to the launch check below, which is
								// how expiry is detected.
								if (atacipationactiontime <= 0) {
									
										atacipationactiontime = 0;
						
										if (wait > 0) {

												atacipationactiontime = 0;					
												wait = 0;	
						
										}
								}
					
								if (atacipationactiontime <= 0) {
										atacipationactiontime = 0;

								}
						}

				
						// Knockback slide. On the step it crosses zero, it clears the animator hit
						// flags and allows another rock-crush effect.
						if (movetoback > 0) {
								movetoback -= Time.deltaTime;
								transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);							
						}
		
						if (movetoback < 0) {
								movetoback = 0;
								GetComponent<EnemyAnimatorAdventure> ().hit = false;
						GetComponent<EnemyAnimatorAdventure> ().hit1 = false;
						GetComponent<EnemyAnimatorAdventure> ().hitImpact = false;
								callrockcrush = 0;
						}

						// Spawns the rock-crush impact once during the last 0.1 s of an
						// invulnerable knockback. Example: movetoback 0.08 with invuneravel 0.5
						// spawns it, and callrockcrush then blocks repeats.
						if (callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f) {
								callrockcrush++;
								GameObject group1 = Instantiate (RockCrushHitImpact, transform.position, transform.rotation) as GameObject;
								group1.transform.parent = transform;
						}
			
						if (control == true && antecipationaction == 0) {
				
								// Close-range modes walk toward the roaming point, not the player,
								// while farther than distMin.
								if (randomattack == 0 || randomattack == 1) {
										if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0) {
												transform.Translate (Vector3.forward * speed * Time.deltaTime);	
												Quaternion rotation = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
												transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, rot * Time.deltaTime);
										}
								}
				
								if (randomattack == 2 || randomattack == 3) {
										int go = 0;
										// Ranged modes caught inside distMin roll 0 to 2: escape,
										// jump back, or an immediate combo. Each choice sets a 2 s
										// antecipationaction that pauses this block.
										if (atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && go == 0) {
												int randto = Random.Range (0, 3);
												Debug.Log (randto);
												switch (randto) {															
													case 0:
														scapetimer = scapecooldown;
														antecipationaction = 2;
														break;
													case 1:
														jumpbacktimer = jumpbackcooldown;
														antecipationaction = 2;
														break;
													case 2:
														antecipationaction = 2;
														atacando = true;
														Combo ();
														break;
												}
												go++;
												Debug.Log (go);
										}
					
										// Outside distMin, ranged modes also walk toward the
										// roaming point.
										if (atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {											
												transform.Translate (Vector3.forward * speed * Time.deltaTime);	
												Quaternion rotation = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
												transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, rot * Time.deltaTime);
										}
								}//boss
						}	
			
			
						// Wind-up selection. It runs only when no antecipationaction is pending,
						// and its countdown below pauses in the same way.
						if (control == true && antecipationaction == 0) {
				
								if (invuneravel == 0 && scapetimer == 0) {
										if (atacipationactiontime == 0) {
												if (randomattack == 0 || randomattack == 1) {
														// Leaving distMin resets wait and atacando, and
														// launch needs atacando, so a pending wind-up is
														// dropped.
														if (dist < distMin) {	
																Debug.Log ("area1");
																if (inattacktimer == 0) {	
																		if (wait == 0) {
																				atacipationactiontime = atacipationactioncooldown [randomattack];								
																				atacando = true;	
																				Debug.Log ("area2");
																		}
									
																		wait = 1;						
																		Debug.Log ("area3");
																}					
														} else {
																wait = 0;
																atacando = false;
														}
												}
										}
				
					
										if (atacipationactiontime == 0) {
												if (randomattack == 2 || randomattack == 3) {		
														// Ranged modes only start a wind-up between 15 and
														// 20 units. Example: randomattack 2 with
														// atacipationactioncooldown[2] at 1.5 launches about
														// 1.5 s later, if the boss is still in that band.
														if (dist > 15 && dist < 20) {	
																Debug.Log ("area1");
																if (inattacktimer == 0) {	
																		if (wait == 0) {
																				atacipationactiontime = atacipationactioncooldown [randomattack];											
																				atacando = true;										
																				Debug.Log ("area2");
																		}
									
																		wait = 1;						
																		Debug.Log ("area3");
																}					
														} else {
																wait = 0;
																atacando = false;
														}
												}
										}
					
					
										if (atacando == true) {
												// Launches the attack matching randomattack only if
												// every other action timer is idle, then zeroes the
												// wind-up either way.
												if (atacipationactiontime < 0 && inattacktimer == 0) {
												
														if (randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0) {	
															
																// The combo is driven by FixedUpdate's combo block
																// rather than by a coroutine.
																Combo ();
														}
							
														if (randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0) {
							
																StartCoroutine (Kiblast ());
														}
							
														if (randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0) {
						
																StartCoroutine (Dash ());
														}
													
														if (randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0) {
																
																StartCoroutine (Especial ());
														}

														atacipationactiontime = 0;										
												}
										}
								}

							
								if (atacipationactiontime > 0) {
										atacipationactiontime -= Time.deltaTime;			
								}																
						}
			
						if (control == true) {
								if (randomattack == 0 || randomattack == 1) {
										// dist >= distMax == false parses as (dist >= distMax) ==
										// false, so the boss turns toward the player only when
										// closer than distMax.
										if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist >= distMax == false) {
												if (Player != null) {
														Quaternion t1 = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
														transform.rotation = Quaternion.Slerp (myTransform.rotation, t1, rotspeed * Time.deltaTime);
												}
										}
								}	
				
								if (randomattack == 2 || randomattack == 3) {
										// Ranged modes track the player when closer than 20 units.
										if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist >= 20 == false) {
												if (Player != null) {
														Quaternion t1 = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
														transform.rotation = Quaternion.Slerp (myTransform.rotation, t1, rotspeed * Time.deltaTime);
												}
										}
								}//boss
			
								// During a wind-up that isn't yet attacking, the boss keeps
								// turning toward the player.
								if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0) {
										if (atacipationactiontime > 0) {
												if (Player != null) {			
														Quaternion t1 = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
														transform.rotation = Quaternion.Slerp (myTransform.rotation, t1, rotspeed * Time.deltaTime);
												}	
										}
								}
						}
			
			
			
			
				}	
		}	

		/// <summary>
		/// Unity runs this as a coroutine. hits works as a 0.05 s lockout: the first matching hit
		/// raises it, later entries in that window are ignored, then it is reset.
		/// </summary>
		public virtual IEnumerator OnTriggerEnter (Collider colliderTrigger)
		{
				if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire") {						
						rodaraocolidirTime = rodaraocolidirCooldown;	
						// The new yaw is random within 50 degrees either side of this rotation's
						// yaw. The timer blocks repeat turns until it expires.
						Quaternion hitrot = Quaternion.LookRotation (-transform.position, colliderTrigger.transform.position);
		
						transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range (hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);								
				}

				// Stun hits ignore invulnerability, cost only 1 resistencia and half a knockback,
				// and leave vida untouched.
				if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun") {
						resistencia--;
						hits++;	
						movetoback = movetobackcooldown [0] / 2;								
				}

		if(invuneravel == 0){
				// control is cleared and restored within the same call, so it stays true.
				if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch") {
						control = false;

						vida--;
						hits++;	
						GetComponent<EnemyAnimatorAdventure> ().hit1 = true;
						control = true;						
						resistencia -= 4;						
						movetoback = movetobackcooldown [0];									
						GameObject group2 = Instantiate (groundSmokeSlide, transform.position, transform.rotation) as GameObject;
						group2.transform.parent = transform;
				}

				if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast") {
						resistencia--;									
						vida--;
						hits++;

						GetComponent<EnemyAnimatorAdventure> ().hit = true;						
			
						movetoback = movetobackcooldown [0];	
				}

				// The special hit ignores Berserker and escapes. It cancels every running action
				// and the armour, and uses the longer knockback at index 1.
				if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial") {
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

						GetComponent<EnemyAnimatorAdventure> ().hitImpact = true;						
			
						movetoback = movetobackcooldown [1];	
				}
			}

				yield return new WaitForSeconds (0.05f);
				hits = 0;									
		}	
	
	
	/// <summary>
	/// inattacktimer matches the run length, which holds off the approach walk, wind-ups and player
	/// facing during the combo.
	/// </summary>
	public virtual void Combo ()
	{				
				antecipationaction = 2;
				combotimer = combocooldown;
				inattacktimer = combotimer;
	}	
		

	/// <summary>
	/// Shows four punch effects in turn, each after 0.1 s and for 0.1 s. That is about 0.8 s, then
	/// a 0.5 s pause before atacando clears. punchseffects needs four entries.
	/// </summary>
	public virtual IEnumerator Punchs ()
	{
				combotimer = 0;		
				GetComponent<EnemyAnimatorAdventure> ().combo = true;
				int randanim = 0;
				// The combo prefab spawns only while controllable and vulnerable, and it is
				// parented to the boss so it follows.
				if (control == true && invuneravel == 0) {
						GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;
						combo.transform.parent = transform;
				}
		
				for (int r = 0; r < 4; r++) {
						speedbody.active = false;	
						if (r == 0) {
								yield return new WaitForSeconds (0.1f);
								punchseffects [r].active = true;	
						}

						if (r == 1) {
								yield return new WaitForSeconds (0.1f);
								punchseffects [r].active = true;			
						}
						if (r == 2) {								
								yield return new WaitForSeconds (0.1f);
								punchseffects [r].active = true;					
						}
						if (r == 3) {	
								yield return new WaitForSeconds (0.1f);
								punchseffects [r].active = true;						
						}		
					
						yield return new WaitForSeconds (0.1f);
						punchseffects [r].active = false;
						Debug.Log (randanim);	
				}
		speedbody.active = true;
				// Rerolling here decides the next behaviour after the combo.
				randomattack = Random.Range (0, 4);
				yield return new WaitForSeconds (0.5f);			
				atacando = false;	
				GetComponent<EnemyAnimatorAdventure> ().combo = false;
				
				wait = 0;				
	}

	public virtual IEnumerator Kiblast ()
	{						
				// The blast spawns after kiblastcooldown, about when kiblasttimer expires and
				// clears atacando.
				antecipationaction = antecipationactioncooldown;	
				kiblasttimer = kiblastcooldown;
				inattacktimer = kiblastcooldown;
				
				yield return new WaitForSeconds (kiblastcooldown);	
				if (control == true && invuneravel == 0) {
						Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
				}
				randomattack = Random.Range (0, 4);
		
				wait = 0;
	}

	/// <summary>
	/// The prefab spawns at 1 s, and the flag stays on for the rest of especialcooldown. Berserker
	/// armour covers the start.
	/// </summary>
	public virtual IEnumerator Especial ()
	{											
				antecipationaction = antecipationactioncooldown;
				GetComponent<EnemyAnimatorAdventure> ().especial = true;
				Berserker = Berserkercooldown;
				especialtimer = especialcooldown;
				inattacktimer = especialcooldown;
				yield return new WaitForSeconds (1);
				if (control == true && invuneravel == 0) {
						Instantiate (especialObj, target.transform.position, target.transform.rotation);
				}
				yield return new WaitForSeconds (especialcooldown - 1);
				randomattack = Random.Range (0, 4);
				
				GetComponent<EnemyAnimatorAdventure> ().especial = false;
		
				wait = 0;
	}

	public virtual IEnumerator Dash ()
	{
				// The extra second covers the 1 s delay, so no other action starts before the run
				// begins.
				antecipationaction = antecipationactioncooldown + 1;											
				yield return new WaitForSeconds (1);
				// After the delay, the armour and dashtimer start the run that FixedUpdate's dash
				// block drives.
				Berserker = Berserkercooldown;
				dashtimer = dashcooldown;
				inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Ends the dash run at once, shows the power-punch flag for 0.5 s, then clears the attack
	/// state and rerolls randomattack.
	/// </summary>
	public virtual IEnumerator AttackPunch ()
	{											
				antecipationaction = antecipationactioncooldown;
				dashtimer = 0;
				GetComponent<EnemyAnimatorAdventure> ().powerPunch = true;
				if (control == true && invuneravel == 0) {
						Instantiate (dashObj, target.transform.position, target.transform.rotation);
				}

				yield return new WaitForSeconds (0.5f);										
				GetComponent<EnemyAnimatorAdventure> ().powerPunch = false;
			
				atacipationactiontime = 0;	
				atacando = false;						
				wait = 0;	
				dasheffectobj.active = false;				
				randomattack = Random.Range (0, 4);
	}

	/// <summary>
	/// Called on each step while vida is at or below zero. esfera spawns only on the first call,
	/// and each call queues Destroy with a 1 s delay.
	/// </summary>
	public virtual void MenosVida ()
	{
				if (call == 0) {
						Instantiate (esfera, myTransform.position, esfera.transform.rotation);
				}
				call++;						
				Destroy (gameObject, 1);	
	}

	public virtual void Main ()
	{					
	}
}
