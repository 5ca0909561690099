/*
 * Runs an enemy fighter one physics step at a time. FixedUpdate counts down a set of per-action
 * timers, moves and turns the enemy, picks and starts attacks, and copies its state into the
 * EnemyAnimator component on the same object. randomattack picks one of four attack styles: 0
 * combo, 1 ki blast, 2 dash and 3 special. Combo and the coroutines arm the timers, FixedUpdate
 * acts while they run, and Punchs or AttackPunch end the melee moves and pick a new style.
 * OnTriggerEnter applies hits to vida and resistencia and starts knockback; falling into a
 * DeadZone counts a kill in PlayerPrefs and destroys the enemy.
 */
using UnityEngine;
using System.Collections;
using Object = UnityEngine.Object;

[System.Serializable]
public class VegetaEnemyAnimatorNew : MonoBehaviour {

	/// <summary>
	/// Master switch for self-driven behaviour; it is cleared while stunned, falling or destroyed,
	/// and while it is false the attack timers are zeroed each step.
	/// </summary>
	public bool control;
	/// <summary>
	/// True from the moment an attack is armed until the move ends; it blocks walking and the
	/// picking of a new attack.
	/// </summary>
	public bool atacando = false;

	public int vida;

	public Transform Player;

	public Transform myTransform;

	public Animator anim;

	/// <summary>
	/// Remaining invulnerability in seconds; at 0 the enemy can be hit and can attack, and any
	/// positive value also cancels atacando each step.
	/// </summary>
	public float invuneravel;

	public float invunecooldown;

	/// <summary>
	/// Current stagger points, reset to resistenciavalue; when a hit takes it below zero,
	/// FixedUpdate starts a recovery of resistenciacooldown seconds. For example, with
	/// resistenciavalue 5, one ImpulsePunch (-4) leaves 1 and a second leaves -3, which starts the
	/// recovery.
	/// </summary>
	public int resistencia;

	public int resistenciavalue;

	/// <summary>
	/// Counts down the recovery stun; dist is not refreshed while it is non-zero, and its step past
	/// zero starts an escape run.
	/// </summary>
	public float recomporresisttimer;
	public float resistenciacooldown;

	public float speed; //walking speed
	public float rotspeed;
	public float dashspeed; //dashing speed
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

	/// <summary>
	/// Knockback seconds left; while positive the enemy slides backward at movetobackforce, and
	/// when it ends the hit flags in EnemyAnimator are cleared.
	/// </summary>
	public float movetoback;

	/// <summary>
	/// Index 0 is the knockback length for punch and ki-blast hits (halved for KiBlastStun), and
	/// index 1 is the length for ImpulseEspecial.
	/// </summary>
	public float[] movetobackcooldown;

	public float movetobackforce;

	public float rodaraocolidirTime;

	public float rodaraocolidirCooldown;

	public float atacipationactiontime;

	/// <summary>
	/// Wind-up time per attack style, read with randomattack as the index, so it needs an entry for
	/// each of the values 0 to 3.
	/// </summary>
	public float[] atacipationactioncooldown;

	/// <summary>
	/// Latch for the attack-arming code: 1 means the wind-up was already started for the current
	/// approach, so it is not restarted on every step in range.
	/// </summary>
	public int wait;

	public float waitreturn;

	/// <summary>
	/// Global pause in seconds after an action starts; while it is non-zero no movement choice,
	/// attack choice or arming is made.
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
	/// While positive, invuneravel is forced to 0 each step, so hits land even during a recovery;
	/// it is set by Dash and Especial.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;


	public bool destroyed;
	public GameObject destroyedObj;

	public float dist;    //the enemy's distance from the player
	public float distMax;
	public float distMin;

	/// <summary>
	/// Attack style: 0 and 1 arm at melee range (dist &lt; distMin), and 2 and 3 arm at range (15
	/// &lt; dist &lt; 20).
	/// </summary>
	public int randomattack;

	public LayerMask layermask;

	/// <summary>
	/// One 5-degree turn about world up; applying it 10 times to the ray direction gives the 11-ray
	/// fan used in the combo and dash sweeps, which covers 0 to 50 degrees on one side of
	/// targetray.forward.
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
	/// Non-zero during a 0.05 second window after a trigger, which stops several overlapping
	/// colliders from landing more than one hit.
	/// </summary>
	public int hits;


	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	/// <summary>
	/// Makes the rock-crush effect spawn only once per knockback; it is reset when movetoback runs
	/// out.
	/// </summary>
	public int callrockcrush;


	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// Fall direction, fixed on the first falling step: 0 not yet chosen, 1 tip forward, 2 tip
	/// backward.
	/// </summary>
	public int caidoDirection;


	/// <summary>
	/// Unity runs Start as a coroutine here, so control stays off for the first 2 seconds. The
	/// facing is random, the style is an integer from 0 to 3 (the upper bound is exclusive), and
	/// the first wander point is within 15 units of the player on x and z.
	/// </summary>
	public virtual IEnumerator Start () {

		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range (0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.SetActive (false);
		dasheffectobj.SetActive (false);
		randomattack = UnityEngine.Random.Range (0, 4);
		pointtomove = new Vector3(UnityEngine.Random.Range (Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range (Player.position.z - 15, Player.position.z + 15));
		inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");
		control = false;
		yield return new WaitForSeconds (2);
		control = true;			
	}
	
	public virtual void FixedUpdate () {


		// Copies the timers into EnemyAnimator.timers at indices 1 to 10 on every step, so that
		// array needs at least 11 entries; indices 8 and 9 both get movetoback.
		GetComponent<EnemyAnimator>().timers [1] = combotimer;
		GetComponent<EnemyAnimator>().timers [2] = dashtimer;
		GetComponent<EnemyAnimator>().timers [3] = kiblasttimer;
		GetComponent<EnemyAnimator>().timers [4] = especialtimer;
		GetComponent<EnemyAnimator>().timers [5] = scapetimer;
		GetComponent<EnemyAnimator>().timers [6] = recomporresisttimer;
		GetComponent<EnemyAnimator>().timers [7] = dist;
		GetComponent<EnemyAnimator>().timers [8] = movetoback;
		GetComponent<EnemyAnimator>().timers [9] = movetoback;
		GetComponent<EnemyAnimator>().timers [10] = jumpbacktimer;

		inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");


	
		// Without control no attack timer may keep running; this also cancels an attack in
		// progress when a stun begins.
		if (!control) {

			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}

		myTransform = transform;

		disttopoint = Vector3.Distance (myTransform.position, pointtomove);

		// The enemy is held at a fixed ground height except while falling, when the fall code
		// moves it freely.
		if (!caindo) {

			Vector3 position = transform.position;
			position.y = -1.53f;
			transform.position = position;
		}

		// Except while falling, drops the x and z components so the enemy stays upright, so the
		// fall tilt below can accumulate.
		Quaternion flatRotation = transform.rotation;
		if (!caindo) flatRotation.z = 0;
		transform.rotation = flatRotation;
		flatRotation = transform.rotation;
		if (!caindo) flatRotation.x = 0;
		transform.rotation = flatRotation;

		// Falling: the choice of direction is latched in caidoDirection, so a later change in
		// movetoback or destroyed does not switch it mid-fall. caindoRotation.y and z take raw
		// quaternion components, not angles.
		if (caindo) {

			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;

			if (movetoback == 0) {

				if (caidoDirection == 0) caidoDirection = 1;

				if (caidoDirection == 1) {

					float fallAngle = Mathf.Lerp (transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					Vector3 fallAngles = transform.eulerAngles;
					fallAngles.x = fallAngle;
					transform.eulerAngles = fallAngles;
					transform.Translate (Vector3.forward * Time.deltaTime * speed);
				}
			}

			if (movetoback > 0 || destroyed) {

				if (caidoDirection == 0) caidoDirection = 2;

				if (caidoDirection == 2) {

					// Pinning movetoback at 1 keeps it above zero on every step, so the knockback
					// block further down keeps pushing the body backward during a backward fall.
					movetoback = 1;
					float fallAngle = Mathf.LerpAngle (transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					Vector3 fallAngles = transform.eulerAngles;
					fallAngles.x = fallAngle;
					transform.eulerAngles = fallAngles;
					transform.Translate (Vector3.back * Time.deltaTime * speed);
				}
			}
		}

		Vector3 temp = targetray.forward;
		RaycastHit hitRay = new RaycastHit();

		// MenosVida and destroyed are applied on every step while vida stays at or below zero, not
		// just once.
		if (vida <= 0) {

			MenosVida();
			destroyed = true;
		}

		if (destroyed) {

			control = false;
			destroyedObj.SetActive(true);

			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);

			dist = 0;
		}

		// Once within 10 units of the wander point, a new one is picked within 50 units of the
		// world origin (not of the enemy) at the player's height.
		if (disttopoint < 10) {

			pointtomove = UnityEngine.Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y; 

		}

		if (!destroyed) {
			if((Player!=null) && recomporresisttimer == 0 && !destroyed) dist = Vector3.Distance(myTransform.position, Player.position);

			// A drained resistencia starts the stun: recovery timer, refilled resistencia, and
			// invulnerability for invunecooldown seconds.
			if (resistencia < 0) {

				Debug.Log("aaaaaa");
				
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue; 
				invuneravel = invunecooldown;

			}
			if (recomporresisttimer > 0) {
				
				recomporresisttimer -= Time.deltaTime;
				
				control = false;

			}
			// The recovery timer just passed zero: face a random direction and escape toward a
			// point 50 units ahead along that facing.
			if (recomporresisttimer < 0) {

				int chance = UnityEngine.Random.Range(0, 360);
				Vector3 eulerAngles = transform.eulerAngles;
				eulerAngles.y = chance;
				transform.eulerAngles = eulerAngles;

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

			
			if (control) {

				// Each countdown below goes a little past zero on its last step and is then
				// clamped to exactly 0; the many "== 0" guards depend on that clamp.
				if (antecipationaction > 0) antecipationaction -= Time.deltaTime;
				
				if (antecipationaction < 0) antecipationaction = 0;


				if (inattacktimer > 0) inattacktimer -= Time.deltaTime;
				
				if (inattacktimer < 0) inattacktimer = 0;

				// Combo lunge: walk forward, and probe a 1-unit fan of 11 rays for the layermask;
				// the first hit starts Punchs. Punchs sets combotimer to 0 before its first yield,
				// so the "< 0" branch below does not start it a second time.
				if (invuneravel == 0) if (combotimer > 0) {
						
					combotimer -= Time.deltaTime;
				
				
					int coll = 0;

					if (Player != null) posplayer = Player.position;

					newdist = Vector3.Distance (transform.position, posplayer);

					if (coll == 0) transform.Translate (Vector3.forward * Time.deltaTime * speed);

					for (int i = 0; i < 11; i++) {
						Debug.DrawRay (targetray.position, temp * 1, Color.yellow);
						if (coll == 0) {
							if (Physics.Raycast (targetray.position, temp, out hitRay, 1, layermask)) {
								StartCoroutine ("Punchs");
								coll = 1;
							}
							temp = stepAngle * temp;
						}
					}
					if (coll == 0) {
							
						// With no ray hit but the player closer than 2 units, the timer is set to
						// -0.1 so the next check ends the lunge with Punchs.
						if (newdist < 2) {
							combotimer = -0.1f;
							coll = 1;
						}
					}
				}
				
				if (combotimer < 0) {
					wait = 0;
					StartCoroutine ("Punchs");
					combotimer = 0;
				}
			
			
				if (kiblasttimer > 0) kiblasttimer -= Time.deltaTime;
				
				if (kiblasttimer < 0) {
					atacando = false;
					kiblasttimer = 0;
				}
			
				// Dash charge: same fan sweep as the combo, but at dashspeed with rays raydist
				// long, ending in AttackPunch on a hit, at close range, or when the timer runs
				// out.
				if (invuneravel == 0) if (dashtimer > 0) {
						
					dasheffectobj.SetActive(true);
					dashtimer -= Time.deltaTime;
						
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
						
					int coll = 0;

					if (Player != null) posplayer = Player.position;

					newdist = Vector3.Distance (transform.position, posplayer);

					for (int i = 0; i < 11; i++) {
						Debug.DrawRay (targetray.position, temp * raydist, Color.green);
						if (coll == 0) if (Physics.Raycast (targetray.position, temp, out hitRay, raydist, layermask)) {
							StartCoroutine ("AttackPunch");
							coll = 1;
						}
						temp = stepAngle * temp;
					}
					if (coll == 0) {
								
						if (newdist < 2) {
							dashtimer = -0.1f;
							coll = 1;
						}
					}
				}
				if (dashtimer < 0) {
					dasheffectobj.SetActive(false);

					wait = 0;
					StartCoroutine ("AttackPunch");
					dashtimer = 0;
				}

				//Especial
				
				if (especialtimer > 0) especialtimer -= Time.deltaTime;
				
				if (especialtimer < 0) {
					atacando = false;
					especialtimer = 0;
				}

				if (rodaraocolidirTime > 0) rodaraocolidirTime -= Time.deltaTime;
				
				if (rodaraocolidirTime < 0) rodaraocolidirTime = 0;
				
				// Berserker overrides invulnerability for as long as it runs, which also lets the
				// combo and dash code run during it.
				if (Berserker > 0) {
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				
				if (Berserker < 0) Berserker = 0;


				
				// The escape run only advances, and its timer only counts down, while no other
				// action timer is running, so a running action pauses it. The enemy charges at
				// dashspeed and slowly turns toward poss.
				if (scapetimer > 0) {

					if (combotimer == 0)
					if (dashtimer == 0)
					if (especialtimer == 0)
					if (jumpbacktimer == 0)
					if (kiblasttimer == 0) {

						dasheffectobj.SetActive(true);
						
						transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);

						Quaternion rotation = Quaternion.LookRotation (poss - myTransform.position, transform.up * Time.deltaTime);

						transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, Time.deltaTime);

						scapetimer -= Time.deltaTime;

					}
				}
				
				if (scapetimer < 0) {
					
					dasheffectobj.SetActive(false);
					
					scapetimer = 0;
				}


				// Leaving the square from -25 to 25 on x or z cancels any backward jump, which
				// stops the retreat from pushing the enemy farther out.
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

				if (jumpbacktimer < 0) jumpbacktimer = 0;

				// The condition holds unless both combotimer and dashtimer are running. Speed is
				// slide*5, so the slide slows as its timer falls.
				if (slide > 0) if (combotimer == 0 || dashtimer == 0){
						
					transform.Translate (Vector3.forward * Time.deltaTime * slide * 5);
					
					slide -= Time.deltaTime;
				}
					
				if (slide < 0) {

					slide = 0;
					atacando = false;

				}

			}

	

			// Outside an attack, an expired wind-up also drops the wait latch, so the next
			// approach can arm a new wind-up.
			if (!atacando) {
			
				if (atacipationactiontime <= 0 && wait > 0) {
					atacipationactiontime = 0;
					wait = 0;
				}
			
				if (atacipationactiontime < 0) atacipationactiontime = 0;
			
			}
			
			// Knockback runs whether or not control is set, so stuns and hits still push the enemy
			// back.
			if (movetoback > 0) {
			
				movetoback -= Time.deltaTime;	
				

				transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
				
			}
			if (movetoback < 0) {
				
				movetoback = 0;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
				callrockcrush = 0;
			}

			// The rock-crush effect spawns in the last 0.1 seconds of a knockback, only while
			// invulnerable, and only once per knockback.
			if (callrockcrush == 0) if (invuneravel > 0) if (movetoback > 0) if (movetoback < 0.10f) {
				callrockcrush++;
				GameObject RockCrushHit =  Object.Instantiate (RockCrushHitImpact, transform.position, transform.rotation) as GameObject;
				RockCrushHit.transform.parent = transform;
			}

			
			if (control) 
				if (antecipationaction == 0) {

					// Melee styles walk toward the wander point (not the player) until within
					// distMin of the player.
					if (randomattack == 0 || randomattack == 1)
						if (!atacando)
						if (invuneravel == 0) 
						if (inattacktimer == 0) 
						if (dist > distMin)
						if (scapetimer == 0) 
						if (slide == 0) {
							transform.Translate (Vector3.forward * speed * Time.deltaTime);
							Quaternion rotation = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, this.rot*Time.deltaTime);
						}


					if (randomattack == 2 || randomattack == 3) {

						// chanceatk is a local that starts at 0 on every step, so this pick can
						// run again as soon as the 2-second antecipationaction pause it sets has
						// passed.
						int chanceatk = 0;

						if (!atacando)
							if (antecipationaction == 0)
							if (invuneravel == 0) 
							if (inattacktimer == 0)
							if (dist < distMin) 
							if (scapetimer == 0) 
							if (jumpbacktimer == 0) 
							if (slide == 0) 
							if (combotimer == 0) 
							if (dashtimer == 0) 
							if (especialtimer == 0) 
							if (kiblasttimer == 0)
							if (chanceatk == 0) {

							// At close range a ranged style picks one of three evenly: 0 escape
							// run, 1 backward jump, 2 a melee combo.
							int chance = UnityEngine.Random.Range(0, 3);

							Debug.Log(chance);

							if (chance == 0) {

								scapetimer = scapecooldown;
								antecipationaction = 2;
							}

							if (chance == 1) {

								jumpbacktimer = jumpbackcooldown;
								antecipationaction = 2;
							}

							if (chance == 2) {

								antecipationaction = 2;

								atacando = true;
								Combo ();
							}
					
							chanceatk ++;

							Debug.Log(chanceatk);

						}

					
						// Ranged styles also walk toward the wander point while farther than
						// distMin.
						if (!atacando)
							if (antecipationaction == 0)
							if (invuneravel == 0)
							if (inattacktimer == 0) 
							if (dist > distMin)
							if (scapetimer == 0) 
							if (jumpbacktimer == 0) 
							if (slide == 0) {
							transform.Translate (Vector3.forward * speed * Time.deltaTime);
							Quaternion rotation = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, this.rot*Time.deltaTime);
						}
					
					}
				}
			
			if (control)
				if (antecipationaction == 0) {
					if (invuneravel == 0 && scapetimer == 0) {

						// Arming: on the first step in range (wait is 0), the wind-up time for
						// this style is loaded and atacando is set; wait then stays 1. The else
						// belongs to the range test, so leaving the range clears wait and atacando
						// only while no wind-up is counting.
						if (atacipationactiontime == 0) if (randomattack == 0 || randomattack == 1)
							if (dist < distMin) {
					
								Debug.Log("area1");
					
								if (inattacktimer == 0) {
						
									if (wait == 0) {
						
										atacipationactiontime = atacipationactioncooldown [randomattack];
						
										atacando = true;

										Debug.Log("area2");
						
									} wait = 1;
									Debug.Log("area3");
								}

							} else {

								wait = 0;
						
								atacando = false;
						
							}

						if (atacipationactiontime == 0) if (randomattack == 2 || randomattack == 3)
							if (dist > 15 && dist < 20) {
							
								Debug.Log("area1");
							
								if (inattacktimer == 0) {
								
									if (wait == 0) {
									
										atacipationactiontime = atacipationactioncooldown [randomattack];
									
										atacando = true;
									
										Debug.Log("area2");
									
									} wait = 1;
									Debug.Log("area3");
								}
							
							} else {
							
								wait = 0;
							
								atacando = false;
							
							}
						
						// The attack fires when the wind-up has counted down past zero (the
						// countdown at the end of this block leaves it negative while atacando is
						// set) and no other action timer is busy; the time is then reset to 0.
						if (atacando)
							if (atacipationactiontime < 0)
							if (inattacktimer == 0) {

								if (randomattack == 0) {
									if (kiblasttimer == 0)
									if (dashtimer == 0)
									if (especialtimer == 0)
									if (jumpbacktimer == 0)
									if (scapetimer == 0)
									if (combotimer == 0) 
										Combo ();
								} else if (randomattack == 1) {
									if (combotimer == 0)
									if (dashtimer == 0)
									if (especialtimer == 0)
									if (jumpbacktimer == 0)
									if (scapetimer == 0)
									if (kiblasttimer == 0) 
										StartCoroutine (Kiblast ());
								} else if (randomattack == 2) {
									if (combotimer == 0)
									if (kiblasttimer == 0)
									if (especialtimer == 0)
									if (jumpbacktimer == 0)
									if (scapetimer == 0)
									if (dashtimer == 0) 
										StartCoroutine (Dash ());
								} else if (randomattack == 3) {
									if (combotimer == 0)
									if (kiblasttimer == 0)
									if (dashtimer == 0)
									if (jumpbacktimer == 0)
									if (scapetimer == 0)
									if (especialtimer == 0) 
										StartCoroutine (Especial ());
								}
							
								atacipationactiontime = 0;
							}
					}
						
					if (atacipationactiontime > 0) atacipationactiontime -= Time.deltaTime;
				}
			
			// Melee styles turn toward the player within distMax, ranged styles within 20 units,
			// and any style turns toward the player during a wind-up while not attacking.
			if (control)
				if (randomattack == 0 || randomattack == 1)
					if (invuneravel == 0) 
					if (rodaraocolidirTime == 0) 
					if (inattacktimer == 0)
					if (scapetimer == 0)
					if (dashtimer == 0)
					if (combotimer == 0) 
					if (dist < distMax) {

						if (Player != null) {
							Quaternion rot = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rot, rotspeed * Time.deltaTime);
						}

				}

			if (control)
				if (randomattack == 2 || randomattack == 3)
					if (invuneravel == 0) 
					if (rodaraocolidirTime == 0) 
					if (inattacktimer == 0)
					if (scapetimer == 0)
					if (dashtimer == 0)
					if (combotimer == 0) 
					if (dist < 20) {
						
						if (Player != null) {
							Quaternion rot = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rot, rotspeed * Time.deltaTime);
						}
						
					}

			if (control)
				if (!atacando)
					if (invuneravel == 0) 
					if (rodaraocolidirTime == 0)
					if (scapetimer == 0) 
					if (inattacktimer == 0) 
					if (atacipationactiontime > 0) {
								
						if (Player != null) {
							Quaternion rot = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rot, rotspeed * Time.deltaTime);
						}
					}
		}
	}


	/// <summary>
	/// Unity runs OnTriggerEnter as a coroutine here. Each hit adds to hits, and any further
	/// trigger in the next 0.05 seconds is ignored until hits is reset at the end.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{

		// Entering a DeadZone counts one kill in PlayerPrefs, starts the fall, and destroys the
		// enemy one second later; the caindo check keeps this to one count.
		if (colliderTrigger.gameObject.tag == "DeadZone") if (!caindo) {
			hits ++;
			inimigosmortos ++;
			PlayerPrefs.SetInt ("InimigosMortos", inimigosmortos);
			caindo = true;
			Destroy(this.gameObject, 1);
		}

		// Touching Fire turns the yaw to a random angle within 50 degrees of hitrot's yaw.
		// rodaraocolidirTime then blocks a repeat turn, and also blocks turning toward the player,
		// until it runs out.
		if (this.rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire") {
			
			rodaraocolidirTime = rodaraocolidirCooldown;
			
			Quaternion hitrot = Quaternion.LookRotation (-transform.position, colliderTrigger.transform.position);
				
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
			
		}

		// KiBlastStun ignores invuneravel: it costs one resistencia point and half a knockback,
		// but no vida.
		if (this.Berserker == 0)
			if (this.scapetimer == 0)
			if (this.hits == 0)
			if (colliderTrigger.gameObject.name == "KiBlastStun") {

			this.resistencia --;
			this.hits ++;
				
			this.movetoback = movetobackcooldown[0]/2;
				
		} 
			
		if (invuneravel == 0) {
				
			// Punch and ki-blast hits need no invulnerability, no Berserker and no escape run. The
			// punch costs 1 vida and 4 resistencia; the ki blast costs 1 of each. Both apply the
			// full knockback from index 0.
			if (Berserker == 0)
				if (scapetimer == 0)
				if (hits == 0)
				if (colliderTrigger.gameObject.name == "ImpulsePunch") {
				
				control = false;
				
				vida -= 1;
				hits ++;
				GetComponent<EnemyAnimator>().hit1 = true;
				control = true;

				resistencia -= 4;
				movetoback = movetobackcooldown[0];

				GameObject slidesmoke =  Object.Instantiate (groundSmokeSlide, transform.position, transform.rotation) as GameObject;
				slidesmoke.transform.parent = transform;

			} 

			if (Berserker == 0)
				if (scapetimer == 0)
				if (hits == 0)
				if (colliderTrigger.gameObject.name == "ImpulseKiblast") {

				resistencia --;
				vida -= 1;
				hits ++;

				GetComponent<EnemyAnimator>().hit = true;

				movetoback = movetobackcooldown[0];
				
			} 
				
			// ImpulseEspecial also lands during Berserker or an escape run. It cancels every
			// action timer and Berserker, then costs 4 resistencia and 1 vida with the longer
			// knockback from index 1.
			if (hits == 0)
				if (colliderTrigger.gameObject.name == "ImpulseEspecial") {

				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				jumpbacktimer = 0;
				scapetimer = 0;

				dasheffectobj.SetActive(false);

				Berserker = 0;
				atacando = false;

				resistencia -= 4;
				vida -= 1;
				hits ++;
				GetComponent<EnemyAnimator>().hitImpact = true;

				movetoback = movetobackcooldown[1];
					
			} 
		}

		yield return new WaitForSeconds(0.05f);
		hits = 0;
	}


	/// <summary>
	/// Arms a combo: a 2-second pause on new choices, and combocooldown seconds of lunge that
	/// FixedUpdate carries out.
	/// </summary>
	public virtual void Combo ()
	{ 
		antecipationaction = 2;
		
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}


	/// <summary>
	/// Punch flurry. The combo timer is zeroed at once to end the lunge, and comboObj is spawned
	/// and parented only while control is set and the enemy is not invulnerable. Then punchseffects
	/// 0 to 3 are each shown for 0.1 seconds after a 0.1-second gap, so the array needs 4 entries.
	/// After 0.8 seconds a new style is picked, and 0.5 seconds later atacando, the animator flag
	/// and wait are cleared.
	/// </summary>
	public virtual IEnumerator Punchs () {
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;

		int randAnim = 0;

		if (control) 
			if (invuneravel == 0)
			{
				GameObject combo = Object.Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;

				combo.transform.parent = transform;
			}

		int r = 0;
		while (r < 4)
		{
			speedbody.SetActive(false);

			if (r == 0) {
				yield return new WaitForSeconds (0.1f);

				punchseffects[r].SetActive(true);
			}
			if (r == 1) {
				yield return new WaitForSeconds (0.1f);

				punchseffects[r].SetActive(true);
			}
			if (r == 2) {
				yield return new WaitForSeconds (0.1f);

				punchseffects[r].SetActive(true);
			}
			if (r == 3) {
				yield return new WaitForSeconds (0.1f);

				punchseffects[r].SetActive(true);
			}
			yield return new WaitForSeconds (0.1f);
			punchseffects[r].SetActive(false);
			Debug.Log(randAnim);
			r ++;
		}
		speedbody.SetActive(true);

		randomattack = UnityEngine.Random.Range(0,4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;	
		GetComponent<EnemyAnimator>().combo = false;
			
		wait = 0;
	}


	/// <summary>
	/// kiblastObj is spawned at target after kiblastcooldown seconds, unparented, so it moves apart
	/// from the enemy. kiblasttimer counts down in FixedUpdate over the same time, and its end
	/// clears atacando.
	/// </summary>
	public virtual IEnumerator Kiblast () {

		antecipationaction = antecipationactioncooldown;
		
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;

		yield return new WaitForSeconds (kiblastcooldown);

		if (control) 
			if (invuneravel == 0) {
			
			Object.Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
			
		}

		randomattack = UnityEngine.Random.Range(0,4);
		
		wait = 0;
	}

	/// <summary>
	/// Sets Berserker for the length of the move, then spawns especialObj at target after 1 second.
	/// especialtimer's expiry in FixedUpdate clears atacando.
	/// </summary>
	public virtual IEnumerator Especial () {
		
		antecipationaction = antecipationactioncooldown;

		GetComponent<EnemyAnimator>().especial = true;
		
		Berserker = Berserkercooldown;
		
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;

		yield return new WaitForSeconds (1);

		if (control) 
			if (invuneravel == 0) {
			
			Object.Instantiate (especialObj, target.transform.position, target.transform.rotation);
			
		}

		randomattack = UnityEngine.Random.Range(0,4);

		GetComponent<EnemyAnimator>().especial = false;
			
		wait = 0;
	}

	/// <summary>
	/// Waits 1 second in place, then arms Berserker and the dash timer that FixedUpdate turns into
	/// the charge. The style is picked again only by AttackPunch, which ends the charge.
	/// </summary>
	public virtual IEnumerator Dash () {

		antecipationaction = antecipationactioncooldown + 1;

		yield return new WaitForSeconds (1);


		Berserker = Berserkercooldown;
		
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;

	}

	/// <summary>
	/// Ends a dash. dashtimer is zeroed before the first yield so the dash's "&lt; 0" branch cannot
	/// start it twice. dashObj spawns only while control is set and the enemy is not invulnerable,
	/// and after 0.5 seconds the flags, wind-up, latch and dash effect are cleared and a new style
	/// is picked.
	/// </summary>
	public virtual IEnumerator AttackPunch () {

		antecipationaction = antecipationactioncooldown;
		
		dashtimer = 0;

		
		GetComponent<EnemyAnimator>().powerPunch = true;
		
		if (control) 
			if (invuneravel == 0) {
			
			Object.Instantiate (dashObj, target.transform.position, target.transform.rotation);
			
		}

		
		yield return new WaitForSeconds (0.5f);
		
		GetComponent<EnemyAnimator>().powerPunch = false;
		

		atacipationactiontime = 0;
		atacando = false;
		
		wait = 0;

		dasheffectobj.SetActive(false);
			
		randomattack = UnityEngine.Random.Range(0,4);
		
	}


	/// <summary>
	/// Called on every step while vida is at or below zero; it is empty here and virtual, so a
	/// derived class can add death handling.
	/// </summary>
	public virtual void MenosVida () {}


}
