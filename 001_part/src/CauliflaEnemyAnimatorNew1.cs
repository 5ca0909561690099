/*
 * Runs one enemy's behaviour in the physics step as a set of countdown timers. FixedUpdate counts
 * each timer down, moves and turns the enemy, and picks one of four attacks by randomattack: 0 is
 * Combo, 1 Kiblast, 2 Dash and 3 Especial. The attack coroutines set the timers that FixedUpdate
 * then runs out. OnTriggerEnter applies hits by collider name, cutting vida and resistencia and
 * starting a knockback through movetoback. The timers are copied into the sibling EnemyAnimator's
 * timers array each step, and its hit, combo, especial and powerPunch flags are set from here. The
 * kill count is shared through the PlayerPrefs key "InimigosMortos".
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]

public class CauliflaEnemyAnimatorNew1 : MonoBehaviour {
	/// <summary>
	/// Gates the whole timer and attack block. It is false for two seconds after Start, during
	/// recovery, while falling, once destroyed, and for one second after an ImpulsePunch hit.
	/// </summary>
	public bool control;
	/// <summary>
	/// Set when an attack wind-up starts and cleared when attacks end or while invuneravel is
	/// running. While it is true, the enemy neither wanders nor starts a new wind-up.
	/// </summary>
	public bool atacando;
	public int vida;
	public Transform Player;
	/// <summary>
	/// Countdown loaded from invunecooldown when resistencia breaks. While it is non-zero, the
	/// combo and dash phases don't tick, no attack is chosen and Impulse hits are ignored.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Reduced by 1 or 4 per hit. Below zero it is refilled from resistenciavalue and recovery
	/// starts. For example, with resistenciavalue 5, one ImpulsePunch (-4) and two ImpulseKiblast
	/// (-1 each) reach -1 and trigger it.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Recovery countdown. While it is positive, control stays false and dist is frozen.
	/// </summary>
	public float recomporresisttimer;
	public float resistenciacooldown;
	public float speed;
	public float rotspeed;
	public float dashspeed;
	public Transform myTransform;
	public Animator anim;
	public GameObject target;
	/// <summary>
	/// Origin and first direction of the 11-ray fan used by the combo and dash phases.
	/// </summary>
	public Transform targetray;
	/// <summary>
	/// Ray length for the dash fan only. The combo fan always uses length 1.
	/// </summary>
	public float raydist;
	/// <summary>
	/// Blocks wandering, new wind-ups and turning to the player while an attack is running.
	/// </summary>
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
	/// Knockback countdown. Each step it pushes the enemy back at movetobackforce. Index 0 of
	/// movetobackcooldown is used for punch and kiblast hits, half of it for a stun, and index 1
	/// for especial, so the array needs two entries.
	/// </summary>
	public float movetoback;
	public float[] movetobackcooldown;
	public float movetobackforce;
	/// <summary>
	/// After touching "Fire", this stops the enemy turning toward the player and blocks another
	/// Fire reaction until it runs out.
	/// </summary>
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	/// <summary>
	/// Turns a ray 5 degrees about world up, so 11 rays cover 50 degrees to one side of
	/// targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	/// <summary>
	/// Wind-up countdown before an attack launches. The cooldown array is indexed by randomattack,
	/// so it needs four entries.
	/// </summary>
	public float atacipationactiontime;
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Latch that lets a wind-up start only once while the enemy stays in range. Cleared when it
	/// leaves range or an attack ends.
	/// </summary>
	public int wait;
	public float waitreturn;
	/// <summary>
	/// Short freeze set when an attack starts. While it is non-zero, the enemy neither moves by
	/// itself nor starts a wind-up.
	/// </summary>
	public float antecipationaction;
	public float antecipationactioncooldown;
	/// <summary>
	/// Escape dash toward poss. It counts down only while no attack timer is running.
	/// </summary>
	public float scapetimer;
	public float scapecooldown;
	/// <summary>
	/// Backing-away countdown. It is cancelled whenever the enemy is outside the square of plus or
	/// minus 25 on x and z.
	/// </summary>
	public float jumpbacktimer;
	public float jumpbackcooldown;
	/// <summary>
	/// Forward drift at speed slide*5 that shrinks each step. When it clears, it also clears
	/// atacando.
	/// </summary>
	public float slide;
	public float slidecooldown;
	/// <summary>
	/// While positive, invuneravel is forced to 0 and stun, punch and kiblast hits are ignored.
	/// ImpulseEspecial still lands and resets it.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	public bool destroyed;
	public GameObject destroyedObj;
	/// <summary>
	/// Distance to the player. It is held at its last value during recovery and set to 0 once
	/// destroyed.
	/// </summary>
	public float dist;
	public float distMax;
	public float distMin;
	/// <summary>
	/// Attack type 0 to 3, rerolled at the end of Punchs, Kiblast, Especial and AttackPunch.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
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
	/// Per-hit latch. Every hit branch needs hits == 0, so triggers within one 0.05 s window, or
	/// within the 1 s ImpulsePunch wait, count once.
	/// </summary>
	public int hits;
	/// <summary>
	/// Fall state started by DeadZone. caidoDirection is chosen once: 1 tilts and moves forward, 2
	/// tilts the other way and moves back.
	/// </summary>
	public bool caindo;
	public Vector3 caindoRotation;
	public int caidoDirection;
	
	/// <summary>
	/// Unity runs this Start as a coroutine. Nothing in FixedUpdate's control block runs until the
	/// two-second wait ends.
	/// </summary>
	public virtual IEnumerator Start () {
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
		// First wander point lies within 15 units of the player on x and z. For a player at
		// (0,0,0), it lies in the square from -15 to 15.
		pointtomove = new Vector3 (UnityEngine.Random.Range (Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range (Player.position.z - 15, Player.position.z + 15));
		inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");
		control = false;
		yield return new WaitForSeconds (2f);
		control = true;
	}

	public virtual void FixedUpdate () {
		// Always true, so destroyed == owe is the same as testing destroyed.
		bool owe = true;
		// Copies the timers into EnemyAnimator each step. Slots 8 and 9 both get movetoback.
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
		inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");
		// While control is false, the attack timers are zeroed each step, so a paused attack
		// doesn't resume. jumpbacktimer and movetoback are untouched.
		if (control == false) {
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}
		myTransform = transform;
		disttopoint = Vector3.Distance (myTransform.position, pointtomove);

		// Pins the height to -1.53 except while falling.
		if (caindo == false) {
			Vector3 position = transform.position;
			position.y = -1.53f;
			transform.position = position;
		}
		// Writes 0 into the raw quaternion x and z components, not Euler angles, unless falling.
		int rotz = 0;
		Quaternion rotation4 = this.transform.rotation;
		if (!caindo) rotation4.z = rotz;
		transform.rotation = rotation4;
		int rotx = 0;
		Quaternion rotation5 = this.transform.rotation;
		if (!caindo) rotation5.x = rotx;
		transform.rotation = rotation5;
		if (caindo) {
			control = false;
			// Copies raw quaternion components into the Euler target. Only caindoRotation.x, which
			// is never set here, drives the tilt.
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if (movetoback == 0) {
				// If there is no knockback when the fall starts, direction 1 is taken. Once set,
				// the other branch's direction check no longer matches.
				if (caidoDirection == 0) caidoDirection = 1;
				if (caidoDirection == 1) {
		        	float newX = Mathf.Lerp (transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);
		        	Vector3 fallAngles = transform.eulerAngles;
		        	float x = fallAngles.x = newX;
		        	Vector3 rotation2 = transform.eulerAngles = fallAngles;
		            transform.Translate (Vector3.forward * Time.deltaTime * speed);
				}
			}
			if (movetoback > 0 || destroyed == owe) {
				if (caidoDirection == 0) caidoDirection = 2;
				if (caidoDirection == 2) {
					// Held at 1 each step, so the knockback block below keeps pushing the enemy
					// back for the whole fall.
					movetoback = 1;
		        	float newX2 = Mathf.LerpAngle (transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed/2);
		        	Vector3 fallAngles = transform.eulerAngles;
		        	float x = fallAngles.x = newX2;
		        	Vector3 rotation2 = transform.eulerAngles = fallAngles;
		            transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}
			}
		}
		Vector3 newDir2 = targetray.forward;
		RaycastHit hit = new RaycastHit();
		// Runs every step while vida <= 0, not once, because vida is never raised here.
		if (vida <= 0 ){
			MenosVida ();
			destroyed = true;
		}
		if (destroyed == true) {
			control = false;
			destroyedObj.active = true;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}
		// Within 10 units of the point, a new one is picked inside a 50-unit sphere around the
		// world origin rather than the player, at the player's height.
		if (disttopoint >= 10){
		} else {
			pointtomove = UnityEngine.Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}
		if (destroyed == false) {
			if (Player != null && recomporresisttimer == 0 && destroyed == false)
				dist = Vector3.Distance (myTransform.position, Player.position);
			if (resistencia < 0) {
				Debug.Log ("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (recomporresisttimer <= 0) {
			} else {
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// When recovery ends, the enemy escapes on a random heading. poss is 50 units along
			// that heading, measured from the enemy.
			if (recomporresisttimer >= 0) {
			} else {
				int rotationrange = UnityEngine.Random.Range(0, 360);
				Vector3 rotation3 = transform.eulerAngles;
				float y = rotation3.y = rotationrange;
				Vector3 rotation = transform.eulerAngles = rotation3;
				scapetimer = scapecooldown;
				// Zeroing the timer makes this escape branch run on one step only, and lets dist
				// update again.
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
				control = true;

			}
			// Each timer here uses the same pair: decrement while positive, then clamp the
			// negative overshoot to 0. Elsewhere, a timer == 0 test means idle. The combo and dash
			// timers differ, because a negative value is what triggers their finishers.
			if (invuneravel <= 0) {
			} else {
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel >= 0) {
			} else {
				invuneravel = 0;
			}

			if (control) {
				if (antecipationaction <= 0) {
				} else {
					antecipationaction -= Time.deltaTime;
				}
				if (antecipationaction >= 0) {
				} else {
					antecipationaction = 0;
				}
				if (inattacktimer <= 0) {
				} else {
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer >= 0) {
				} else {
					inattacktimer = 0;
				}
				// Combo phase: advance at speed and cast up to 11 one-unit rays. The first hit
				// starts Punchs, which zeroes combotimer and ends the phase next step. With no hit
				// but the player within 2 units, the timer is set to -0.1 so the block below
				// starts Punchs instead.
				if (invuneravel == 0)
				if (combotimer <= 0) {
				} else {
					combotimer -= Time.deltaTime;
					int acerto = 0;
					if (Player != null)
						posplayer = Player.position;
					newdist = Vector3.Distance (transform.position, posplayer);
					if (acerto == 0)
						transform.Translate (Vector3.forward * Time.deltaTime * speed);
					for (int i = 0; i < 11; i++) {
						Debug.DrawRay (targetray.position, newDir2 * 1, Color.yellow);
						if (acerto == 0) {
							if (Physics.Raycast (targetray.position, newDir2, out hit, 1, layermask)) {
								StartCoroutine (Punchs ());
								acerto = 1;
							} 
							newDir2 = stepAngle * newDir2;
						}
					}
					if (acerto == 0 && newdist < 2) {
						combotimer = -0.1f;
						acerto = 1;
					}
				}
				// Negative only from the close-range case or from running out, so a combo ends in
				// Punchs unless control drops first and zeroes the timer.
				if (combotimer >= 0) {
				} else {
					wait = 0;
					StartCoroutine (Punchs ());
					combotimer = 0;
				}
				// Kiblast and especial timers only count down here. Expiry clears atacando, and
				// the coroutines do the actual work.
				if (kiblasttimer <= 0) {
				} else
					kiblasttimer -= Time.deltaTime;
				if (kiblasttimer >= 0) {
				} else {
					atacando = false;
					kiblasttimer = 0;		
				}	
				// Dash phase: advance at dashspeed with the effect shown and cast the fan at
				// raydist. A hit starts AttackPunch, which zeroes dashtimer. Expiry or closing
				// within 2 units leads to the finisher below.
				if (invuneravel == 0)
				if (dashtimer <= 0) {
				} else {
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
					int acerto = 0;
					if (Player != null)
						posplayer = Player.position;
					newdist = Vector3.Distance (transform.position, posplayer);
					for (int i = 0; i < 11; i++) {
						Debug.DrawRay (targetray.position, newDir2 * raydist, Color.green);
						if (acerto == 0 && Physics.Raycast (targetray.position, newDir2, out hit, raydist, layermask)) {
							StartCoroutine (AttackPunch ());
							acerto = 1;
						} 
						newDir2 = stepAngle * newDir2;
					}
					if (acerto == 0 && newdist < 2) {
						dashtimer = -0.1f;
						acerto = 1;
					}
				}
				if (dashtimer >= 0) {
				} else {
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine (AttackPunch ());
					dashtimer = 0;		
				}	
				if (especialtimer <= 0) {
				} else
					especialtimer -= Time.deltaTime;
				if (especialtimer >= 0) {
				} else {

					atacando = false;
					especialtimer = 0;		
				}
				if (rodaraocolidirTime <= 0) {
				} else {
					rodaraocolidirTime -= Time.deltaTime;
				}
				if (rodaraocolidirTime >= 0) {
				} else {
					rodaraocolidirTime = 0;
				}
				if (Berserker <= 0) {
				} else {
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker >= 0) {
				} else {
					Berserker = 0;
				}
				// The escape pauses without counting down while any attack or jump-back timer is
				// running. Otherwise it dashes forward while slerping toward poss.
				if (scapetimer <= 0) {
				} else if (combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0){
					dasheffectobj.active = true;
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion dashRotation = Quaternion.LookRotation (poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp (myTransform.rotation, dashRotation, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (scapetimer >= 0) {
				} else {
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				// Leaving the plus or minus 25 square on either axis cancels a jump-back at once.
				if (transform.position.x <= 25) {
				} else {
					jumpbacktimer = 0;
				}
				if (transform.position.z <= 25) {
				} else {
					jumpbacktimer = 0;
				}
				if (transform.position.x >= -25) {
				} else {
					jumpbacktimer = 0;
				}
				if (transform.position.z >= -25) {
				} else {
					jumpbacktimer = 0;
				}
				if (jumpbacktimer <= 0) {
				} else {
					jumpbacktimer -= Time.deltaTime;
					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer >= 0) {
				} else {
					jumpbacktimer = 0;
				}
				if (slide <= 0) {
				} else if (combotimer == 0 || dashtimer == 0){
					transform.Translate (Vector3.forward * Time.deltaTime * slide * 5);
					slide -= Time.deltaTime;
				}
				if (slide >= 0) {
				} else {
					slide = 0;
					atacando = false;
				}
			}
			// With no attack and no wind-up pending, the wait latch is released so a new wind-up
			// can start.
			if (atacando == false) {
				if (atacipationactiontime > 0) {
				} else if (wait > 0) {
					atacipationactiontime = 0;
					wait = 0;
				}
				if (atacipationactiontime > 0) {
				} else {
					atacipationactiontime = 0;
				}
			}

			// Knockback runs outside the control gate, so it still moves a stunned or recovering
			// enemy. When it expires, it clears the animator's hit flags.
			if (movetoback <= 0) {
			} else {
				movetoback -= Time.deltaTime;
				transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if (movetoback >= 0) {
			} else {
				movetoback = 0;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
			}
			
			// Types 0 and 1 wander toward pointtomove while farther than distMin. The
			// turn-to-player slerp below runs in the same step, so the two headings blend.
			if (control == true && antecipationaction == 0) { 
				if (randomattack == 0 || randomattack == 1)
				if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0) {
					transform.Translate (Vector3.forward * speed * Time.deltaTime);

					Quaternion newRotation2 = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, newRotation2, this.rot*Time.deltaTime);
					
				} 
				if (randomattack == 2 || randomattack == 3){
					// Types 2 and 3, when idle and closer than distMin, roll once per qualifying
					// step: 0 escapes, 1 jumps back, 2 combos. jumpband is local, so every step
					// rolls again.
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0) {
						int jumpband = 0;
						if (jumpband == 0) {
							int jumprandom = UnityEngine.Random.Range(0, 3);
							Debug.Log (jumprandom);
							if (jumprandom == 0)
								scapetimer = scapecooldown;
							if (jumprandom == 1)
								jumpbacktimer = jumpbackcooldown;
							if (jumprandom == 2) {
								atacando = true;
								Combo ();
							}
							jumpband++;
							Debug.Log (jumpband);
						}
					}
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
						transform.Translate (Vector3.forward * speed * Time.deltaTime);
						
						Quaternion newRotation3 = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, newRotation3, this.rot*Time.deltaTime);
						
					}
				}
			}
			// Wind-up selection. Types 0 and 1 qualify when dist < distMin, types 2 and 3 when
			// dist is between 15 and 20. Leaving range before the wind-up starts clears atacando
			// and wait.
			if (control == true && antecipationaction == 0) { 
				if (invuneravel == 0 && scapetimer == 0) {
					if (atacipationactiontime == 0)
					if (randomattack == 0 || randomattack == 1)
					if (dist < distMin) {
						Debug.Log ("area1");
						if(inattacktimer == 0) {
							if(wait == 0) {
								atacipationactiontime = atacipationactioncooldown[randomattack];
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
					if (atacipationactiontime == 0)
					if (randomattack == 2 || randomattack == 3)
					if (dist > 15 && dist < 20) {
						Debug.Log ("area1");
						if(inattacktimer == 0) {
							if(wait == 0) {
								atacipationactiontime = atacipationactioncooldown[randomattack];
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
					// Launches once the wind-up has counted below zero. For example, 0.5 s at a
					// 0.02 s step reaches zero or slightly below after 25 steps and launches on
					// the next one. The attack starts only if every attack timer is idle, and the
					// wind-up is cleared either way.
					if (atacando == true && atacipationactiontime < 0) {
						if (randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
							Combo ();
						if (randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
							StartCoroutine (Kiblast ());
						if (randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
							StartCoroutine (Dash ());
						if (randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
							StartCoroutine (Especial ());
						atacipationactiontime = 0;
					}
				}
				if (atacipationactiontime <= 0) {
				} else {
					atacipationactiontime -= Time.deltaTime;
				}
			}
			// Turning to the player at rotspeed: types 0 and 1 within distMax, types 2 and 3
			// within 20, and any type during a wind-up.
			if (control) {
				if (randomattack == 0 || randomattack == 1)
				if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax) {
					Quaternion newRotation = new Quaternion ();
					if (Player != null)
						newRotation = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp (myTransform.rotation, newRotation, rotspeed * Time.deltaTime);
				}
				if (randomattack == 2 || randomattack == 3)
				if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20) {
					Quaternion newRotation = new Quaternion ();
					if (Player != null)
						newRotation = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp (myTransform.rotation, newRotation, rotspeed * Time.deltaTime);
				}
				if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0) {
					Quaternion newRotation = new Quaternion ();
					if (Player != null)
						newRotation = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp (myTransform.rotation, newRotation, rotspeed * Time.deltaTime);
				}
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine. hitsAtEntry lets the final reset clear hits only if this call raised
	/// it.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter (Collider colliderTrigger) {
		int hitsAtEntry = hits;
		// DeadZone adds to the stored kill count, starts the fall and destroys the enemy after one
		// second. It also raises hits, so other hits in the same window are ignored.
		if (colliderTrigger.gameObject.tag == "DeadZone" && caindo == false){
			hits += 1;
			inimigosmortos += 1;
			PlayerPrefs.SetInt ("InimigosMortos", inimigosmortos);
			caindo = true;
			Destroy(gameObject, 1);
		}
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire") {
			rodaraocolidirTime = rodaraocolidirCooldown;
			// Turns to a random heading within 50 degrees either side of the direction from the
			// enemy toward the world origin.
			Quaternion hitrot = Quaternion.LookRotation (-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
		// A stun costs resistencia only, with half the first knockback. It skips the invuneravel
		// check.
		if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun") {
			resistencia -= 1;
			hits += 1;
			movetoback = movetobackcooldown[0]/2;
		}		
		if (invuneravel == 0) {
			// The one-second yield delays the resistencia loss and knockback until control
			// returns. hits stays raised through the wait, blocking other hits for about 1.05 s.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch") {
				control = false;
				vida -= 1;
				hits += 1;
				GetComponent<EnemyAnimator>().hit1 = true;
				yield return new WaitForSeconds (1);
				control = true;
				resistencia -= 4;
		        movetoback = movetobackcooldown[0];
			} 
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast") {
				resistencia -= 1;
				vida -= 1;
				hits += 1;
				GetComponent<EnemyAnimator>().hit = true;
	        	movetoback = movetobackcooldown[0];
			} 
			// Not gated by Berserker or scapetimer. It cancels every running attack and the
			// Berserker state before applying the heavier knockback.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial") {
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				dasheffectobj.active = false;
				Berserker = 0;
				atacando = false;
				resistencia -= 4;
				vida -= 1;
				hits += 1;
				GetComponent<EnemyAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}
		bool raisedHits = hits > hitsAtEntry;
		yield return new WaitForSeconds (0.05f);
		if (raisedHits)
			hits = 0;
	}

	/// <summary>
	/// Starts the combo phase in FixedUpdate. inattacktimer matches its length so other actions
	/// wait.
	/// </summary>
	public virtual void Combo () {
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	
	/// <summary>
	/// Ends the combo phase, spawns comboObj on the target as a child of the enemy, then flashes
	/// four punch effects, each 0.1 s off then 0.1 s on. It lasts 0.8 s plus 0.5 s before atacando
	/// clears. punchseffects needs four entries.
	/// </summary>
	public virtual IEnumerator Punchs () {
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim;
		randanim = 0;
		if (control == true && invuneravel == 0) {
			GameObject Combo = Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;
			Combo.transform.parent = transform;
		}
		int r = 0; while(r < 4){
			speedbody.active = false;
			if (r == 0) {
				yield return new WaitForSeconds (.1f);
				punchseffects[r].active = true;
			}
			if (r == 1) {
				yield return new WaitForSeconds (.1f);
				punchseffects[r].active = true;
			}
			if (r == 2) {
				yield return new WaitForSeconds (.1f);
				punchseffects[r].active = true;
			}
			if (r == 3) {
				yield return new WaitForSeconds (.1f);
				punchseffects[r].active = true;
			}
			yield return new WaitForSeconds (.1f);
			punchseffects[r].active = false;
			Debug.Log (randanim);
		r++;}
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}
	
	/// <summary>
	/// The projectile spawns only after the full kiblastcooldown and only if the enemy still has
	/// control and isn't invulnerable. FixedUpdate clears atacando when kiblasttimer runs out.
	/// </summary>
	public virtual IEnumerator Kiblast () {
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds (kiblastcooldown);
		if (control == true && invuneravel == 0)
			Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Spawns especialObj one second in, then waits out the rest of especialcooldown. Berserker
	/// stops stuns, punches and kiblasts from landing meanwhile.
	/// </summary>
	public virtual IEnumerator Especial () {
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds (1);
		if (control == true && invuneravel == 0)
			Instantiate (especialObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds (especialcooldown-1);
		randomattack = UnityEngine.Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}

	/// <summary>
	/// After a one-second wind-up, it hands off to the dash phase in FixedUpdate, which ends in
	/// AttackPunch. It doesn't reroll randomattack itself.
	/// </summary>
	public virtual IEnumerator Dash () {
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds (1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Setting dashtimer to 0 rather than negative keeps FixedUpdate's finisher from starting a
	/// second AttackPunch.
	/// </summary>
	public virtual IEnumerator AttackPunch () {
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if (control == true && invuneravel == 0)
			Instantiate (dashObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds (0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	/// <summary>
	/// Empty here, and called every physics step while vida &lt;= 0.
	/// </summary>
	public virtual void MenosVida (){
	}
	public virtual void Main () {
	}
}
