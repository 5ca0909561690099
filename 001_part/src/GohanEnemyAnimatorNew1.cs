/*
 * Drives an enemy fighter's AI each physics step. It wanders toward random points, picks one of
 * four attacks through randomattack, winds up, then carries the attack out through countdown
 * timers and coroutines. Each action is a float timer that counts down. A value just below zero
 * marks the step where it ended: the follow-up runs and the timer is set back to 0, and most
 * actions start only while the other timers are all 0. OnTriggerEnter turns hits into health,
 * stagger and knockback changes, and a stagger meter below zero stuns the enemy and then sends it
 * fleeing. Timers and hit flags are mirrored into a sibling EnemyAnimator, and the kill count is
 * shared through PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public class GohanEnemyAnimatorNew1 : MonoBehaviour {

	/// <summary>
	/// While false, FixedUpdate zeroes the attack timers and skips the movement and decision
	/// blocks; Start, stun, falling, destruction and a punch hit all clear it.
	/// </summary>
	public bool control;

	/// <summary>
	/// Set when a wind-up is armed or an attack runs; cleared by invulnerability, by ki and special
	/// timers ending, by leaving range and by some attack coroutines.
	/// </summary>
	public bool atacando;
	public int vida;

	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Stagger meter. Hits subtract from it, and below zero the enemy is stunned and the meter
	/// refilled; with resistenciavalue 3, one ImpulseEspecial (minus 4) leaves -1 and stuns at
	/// once, while KiBlastStun hits need four.
	/// </summary>
	public int resistencia = 0;
	public int resistenciavalue = 0;
	/// <summary>
	/// Stun countdown; while above zero, control is held off and the distance to the player is not
	/// refreshed.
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
	/// Knockback lengths by hit type: index 0 for punch and ki hits (halved for the stun hit),
	/// index 1 for the special hit, so at least two entries are needed.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Wind-up lengths indexed by randomattack, which ranges 0 to 3, so this needs at least four
	/// entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Latch set to 1 once a wind-up is armed, so the same approach does not re-arm it every step;
	/// reset on leaving range or when an attack finishes.
	/// </summary>
	public int wait;
	public float waitreturn;
	/// <summary>
	/// While above zero, the wander and attack-decision blocks in FixedUpdate are skipped; each
	/// attack coroutine sets it from antecipationactioncooldown.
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
	/// While above zero, invulnerability is forced to 0 each step and stun, punch and ki hits are
	/// ignored, but the special hit still lands and clears it.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	public bool destroyed;
	public GameObject destroyedObj;
	/// <summary>
	/// Distance to the player, compared with distMin, distMax and the 15 to 20 band used by ranged
	/// picks; set to 0 once destroyed.
	/// </summary>
	public float dist;
	public float distMax;
	public float distMin;
	/// <summary>
	/// 0 combo, 1 ki blast, 2 dash, 3 special; rerolled in the range 0 to 3 when most attacks
	/// finish.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Each sweep turns the probe direction by this 5 degree step about the vertical axis, so
	/// eleven rays fan 50 degrees to one side of targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public Vector3 InitialRotaion;
	public Vector3 poss;

	/// <summary>
	/// Wander goal; replaced once the enemy comes within 10 units of it.
	/// </summary>
	public Vector3 pointtomove;
	public float disttopoint;
    public float rot;
    public Vector3 posplayer;
    public float newdist;
    public GameObject[] punchseffects;
    public GameObject speedbody;

    public int inimigosmortos;
	public int hits;

	/// <summary>
	/// Set by the DeadZone trigger; while true, the height and upright clamps are skipped and the
	/// fall motion runs.
	/// </summary>
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 until the fall starts, then fixed at 1 (tip forward) or 2 (back away) so the fall keeps
	/// one direction.
	/// </summary>
	public int caidoDirection;

	/// <summary>
	/// Runs as a coroutine. It sets a random yaw, a full stagger meter, a random first attack and a
	/// wander point within 15 units of the player on x and z, then holds control off for two
	/// seconds before the AI may act.
	/// </summary>
	public virtual IEnumerator Start () {
		// Requires an object tagged Player; without one, reading .transform here throws.
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range (0,360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range (0, 4);
		pointtomove = new Vector3 (UnityEngine.Random.Range (Player.position.x-15,Player.position.x+15), Player.position.y, UnityEngine.Random.Range(Player.position.z-15,Player.position.z+15));
		// Stored in PlayerPrefs so that every enemy instance adds to one shared total.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");


		control = false;
		yield return new WaitForSeconds (2);
		control = true;
	}

	/// <summary>
	/// Order matters, since later blocks read timers that earlier blocks just changed: publish
	/// timers, death and falling, stun and escape, countdowns and charges, movement, attack
	/// decision, then facing the player.
	/// </summary>
	public virtual void FixedUpdate(){
		// Slots 8 and 9 both receive movetoback.
		GetComponent<EnemyAnimator> ().timers [1] = combotimer;
		GetComponent<EnemyAnimator> ().timers [2] = dashtimer;
		GetComponent<EnemyAnimator> ().timers [3] = kiblasttimer;
		GetComponent<EnemyAnimator> ().timers [4] = especialtimer;
		GetComponent<EnemyAnimator> ().timers [5] = scapetimer;
		GetComponent<EnemyAnimator> ().timers [6] = recomporresisttimer;
		GetComponent<EnemyAnimator> ().timers [7] = dist;
		GetComponent<EnemyAnimator> ().timers [8] = movetoback;
		GetComponent<EnemyAnimator> ().timers [9] = movetoback;
        GetComponent<EnemyAnimator> ().timers[10] = jumpbacktimer;
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

		// Without control no attack may carry on, so their timers are cleared.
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
		Vector3 forwardallways = this.targetray.forward;


		// instantiate the variable
		RaycastHit hit = new RaycastHit ();

		// MenosVida runs every step while health is at or below zero, and destroyed stays true
		// from then on.
		if (vida <= 0) {
			MenosVida ();
			destroyed = true;
		}


       
		//grounded coliders

		if(caindo==false){
			// Pins the enemy to a fixed ground height, so all movement stays on one plane.
			transform.position = new Vector3(transform.position.x,-1.53f,transform.position.z);
		}

		// These write raw quaternion components, not angles. Except while falling, zeroing z and
		// then x leaves only y and w, so the result is a turn about the vertical axis.
		if(caindo==false) transform.rotation = new Quaternion(transform.rotation.x,transform.rotation.y,0,transform.rotation.w);
		if(caindo==false) transform.rotation = new Quaternion(0,transform.rotation.y,transform.rotation.z,transform.rotation.w);
		//grounded coliders

		if(caindo==true){
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;

			// Direction is chosen on the first falling step: with no knockback running the enemy
			// tips forward and moves ahead, otherwise it leans back and moves backward.
			if(movetoback==0){
				if(caidoDirection==0) caidoDirection = 1;
				if(caidoDirection==1){
					float xCaido = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime*speed/2);
					transform.eulerAngles = new Vector3(xCaido,transform.eulerAngles.y,transform.eulerAngles.z);
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}

			if(movetoback>0 || destroyed==true){
				if(caidoDirection==0) caidoDirection = 2;
				if(caidoDirection==2){
				// Keeps movetoback above zero for the rest of the fall.
				movetoback = 1;
					float xCaido = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime*speed/2);
					transform.eulerAngles = new Vector3(xCaido,transform.eulerAngles.y,transform.eulerAngles.z);
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
			}

		}

		// Once destroyed, the enemy drifts backward at movetobackforce and dist is zeroed; the
		// whole AI block below is skipped.
		if (destroyed == true) {
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward *movetobackforce * Time.deltaTime);
			dist = 0;
            

        }


		if(disttopoint<10){
			// The new goal lies within 50 units of the world origin, not of the player, with y set
			// to the player's height.
			pointtomove = UnityEngine.Random.insideUnitSphere*50;
			pointtomove.y = Player.position.y;
		}

		if (destroyed == false) {
		
			// Not refreshed during a stun, so dist keeps its last value until the stun ends.
			if (Player != null && recomporresisttimer == 0 && destroyed == false) {
				dist = Vector3.Distance (myTransform.position, Player.position);
			}
 
			// Stun: starts the stun timer, refills the meter and grants invulnerability for
			// invunecooldown.
			if (resistencia < 0) {
				Debug.Log ("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}

			if (recomporresisttimer>0) {
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}

			// The stun timer has just passed zero. The enemy turns to a random heading and flees
			// toward poss, a point 50 units ahead of it along that heading.
			if (recomporresisttimer<0) {
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, UnityEngine.Random.Range (0, 360), transform.eulerAngles.z);
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
				control = true;

			}


			// Invulnerability counts down and cancels the attack flag while it lasts; the clamp to
			// 0 matters because many checks test for exactly 0.
			if (invuneravel>0) {
				atacando = false;
				invuneravel -= Time.deltaTime;
			}

			if (invuneravel<0) {
				invuneravel = 0;
			}




			if (control == true) {

				if(antecipationaction>0){
					antecipationaction -= Time.deltaTime;
				}

				if (antecipationaction<0) {
					antecipationaction = 0;
				}
               
                if (inattacktimer>0) {
					inattacktimer -= Time.deltaTime;
				}

				if (inattacktimer<0) {
					inattacktimer = 0;
				}

				//attack combo
				if (invuneravel == 0 && combotimer>0) {
					combotimer -= Time.deltaTime;

					int ranmov = 0;
					if (Player != null) {
						posplayer = Player.position;
					}
					newdist = Vector3.Distance (transform.position, posplayer);

					if (ranmov == 0) {
						transform.Translate (Vector3.forward * Time.deltaTime * speed);
					}
					for (int i = 0; i < 11; ++i) {
						Debug.DrawRay (targetray.position, forwardallways * 1, Color.yellow);
						if (ranmov == 0) {
							if (Physics.Raycast (targetray.position, forwardallways, out hit, 1, layermask)) {
								// StartCoroutine runs Punchs up to its first yield at once, and
								// Punchs zeroes combotimer, so the finish check below does not
								// start a second volley.
								StartCoroutine (Punchs ());
								ranmov = 1;
							}
							forwardallways = stepAngle * forwardallways;
						} 

					}
					// No ray hit but the player is within 2 units: a value just below zero makes
					// the next check finish the combo in this same step.
					if (ranmov == 0) {
						if (newdist < 2) {
							combotimer = -0.1f;
							ranmov = 1;
						} 
					}
                    
                }

				// The combo ended by timing out or by closeness; either way the punches play.
				if (combotimer<0) {
					wait = 0;
					StartCoroutine (Punchs ());
					combotimer = 0;
				}


				//Tiro de Ki
				if (kiblasttimer>0) {
					kiblasttimer -= Time.deltaTime;
				}

				if (kiblasttimer<0) {
					atacando = false;
					kiblasttimer = 0;
				}
				//Tiro de Ki







				//Dash para atacar
				if (invuneravel == 0 && dashtimer > 0) {
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
					int ranmov = 0;
					if (Player != null) {
						posplayer = Player.position;
					}
					newdist = Vector3.Distance (transform.position, posplayer);
					for (int i = 0; i < 11; ++i) {
						Debug.DrawRay (targetray.position, forwardallways * raydist, Color.green);
						if (ranmov == 0 && Physics.Raycast (targetray.position, forwardallways, out hit, raydist, layermask)) {
							StartCoroutine (AttackPunch ());
							ranmov = 1;
						}
						forwardallways = stepAngle * forwardallways;
					}

					if (ranmov == 0) {
						if (newdist < 2) {
							dashtimer = -0.1f;
							ranmov = 1;
						}
					}

					
				}

				// The dash ended without a ray hit (timed out or within 2 units), so the power
				// punch fires anyway.
				if (dashtimer<0) {
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch ());
					dashtimer = 0;
				}
				//Dash para atacar


				//Ataque Especial
				if (especialtimer>0) {
					especialtimer -= Time.deltaTime;
				}

				if (especialtimer<0) {
					atacando = false;
					especialtimer = 0;
				}
				//Ataque Especial



				if (rodaraocolidirTime>0) {
					rodaraocolidirTime -= Time.deltaTime;
				}

				if (rodaraocolidirTime<0) {
					rodaraocolidirTime = 0;
				}
					
					
				//Berserker
				if (Berserker>0) {
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}

				if (Berserker<0) {
					Berserker = 0;
				}
				//Berserker


				//Fuga
				if (scapetimer>0 && combotimer==0 && dashtimer==0 && especialtimer==0 && jumpbacktimer==0 && kiblasttimer==0) {
					dasheffectobj.active = true;
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion newrot = Quaternion.LookRotation (poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp (myTransform.rotation, newrot, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}

				if (scapetimer<0) {
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				//Fuga

				if(transform.position.x>25){
					jumpbacktimer = 0;
				}
				if(transform.position.z>25){
					jumpbacktimer = 0;
				}
				if(transform.position.x<-25){
					jumpbacktimer = 0;
				}
				if(transform.position.z<-25){
					jumpbacktimer = 0;
				}

				// Jump back: moves straight backward at speed until the timer ends.
				if(jumpbacktimer>0){
					jumpbacktimer-=Time.deltaTime;
					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}
				if(jumpbacktimer<0){
					jumpbacktimer = 0;
				}

				// Slide pushes forward at five times its remaining value, so it slows as it
				// decays; the inner test passes unless both the combo and dash timers are running.
				if(slide>0){
				if (combotimer == 0 || dashtimer == 0){
						transform.Translate (Vector3.forward * Time.deltaTime*slide*5);
					slide-=Time.deltaTime;
				}
			}
				if(slide<0){
					slide = 0;
					atacando = false;
			}
				

		}

		// Outside an attack, a finished wind-up releases the wait latch so a new one can be armed.
		if(atacando==false){
			if(atacipationactiontime<=0 && wait>0){
				atacipationactiontime = 0;
				wait = 0;
			}
				if (atacipationactiontime < 0) {
					atacipationactiontime = 0;
				}
		}

			// Knockback: moves backward for the movetoback time set by a hit, then clears the
			// EnemyAnimator hit flags.
			if (movetoback>0) {
				movetoback -= Time.deltaTime;
				transform.Translate (-Vector3.forward * Time.deltaTime * movetobackforce);
			}
			if (movetoback<0) {
				movetoback = 0;
				GetComponent<EnemyAnimator> ().hit = false;
				GetComponent<EnemyAnimator> ().hit1 = false;
				GetComponent<EnemyAnimator> ().hitImpact = false;
			}


			if(control==true && antecipationaction == 0){
				// Combo and ki picks roam toward pointtomove while farther than distMin from the
				// player.
				if (randomattack == 0 || randomattack == 1) {
				if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0) {
					transform.Translate (Vector3.forward * speed * Time.deltaTime);
					Quaternion newrot = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp (myTransform.rotation, newrot, this.rot * Time.deltaTime);
				}


                }
				if (randomattack == 2 || randomattack == 3) {
					// Dash and special picks avoid close range: when idle within distMin, they
					// choose at random between escaping, jumping back and starting a combo.
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer==0 && slide==0 && combotimer==0 &&
                        dashtimer==0 && especialtimer==0 && kiblasttimer==0) {
						int pdiu = 0;
                        if(pdiu == 0){
                            // Random.Range with int arguments excludes the upper bound, giving 0,
                            // 1 or 2.
                            int diuod = UnityEngine.Random.Range (0, 3);
                            Debug.Log(diuod);
						    if (diuod == 0) {
							    scapetimer = scapecooldown;
						    }
						    if (diuod == 1) {
							    jumpbacktimer = jumpbackcooldown;
						    }
						    if (diuod == 2) {
							    atacando = true;
							    Combo ();
						    }
                            pdiu++;
                            Debug.Log(pdiu);
                        }
					}


					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer==0 && slide==0) {
						transform.Translate (Vector3.forward * speed * Time.deltaTime);
						Quaternion newrot = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, newrot, this.rot * Time.deltaTime);
					}

				}
			}

			// Attack decision: arms a wind-up when the player is in range for the current pick,
			// then fires the pick once the wind-up has run out.
			if(control==true && antecipationaction == 0){
			if (invuneravel == 0 && scapetimer == 0) {
					
					//Should i Attack
					if(atacipationactiontime==0){
					if (randomattack == 0 || randomattack == 1) {
						// Combo and ki picks arm within distMin; randomattack 1, for example,
						// takes atacipationactioncooldown[1] as its wind-up.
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


					if(atacipationactiontime==0){

					if (randomattack == 2 || randomattack == 3) {
						// Dash and special picks arm only when the player is between 15 and 20
						// units away.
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

					}
						//Should i Attack
					/////////////////////
					if (atacando == true) {
						// The wind-up is counted down below this check, so an attack fires on the
						// step after it drops below zero, and each branch also requires every
						// other action timer to be idle.
						if (atacipationactiontime < 0) {



							if (randomattack == 0) {
								if (kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0) {
									Combo ();
								}
							}
							if (randomattack == 1) {
								if (combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0) {
									StartCoroutine (Kiblast ());
								}
							}


							if (randomattack == 2) {
								if (combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0) {
									StartCoroutine (Dash ());
								}
							}
							if (randomattack == 3) {
								if (combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0) {
									StartCoroutine (Especial ());	
								}
							}
							// Reset even when a running timer blocked the attack, so the wind-up
							// must be armed again.
							atacipationactiontime = 0;
						}
				
					}

				}


					if (atacipationactiontime>0) {
						atacipationactiontime -= Time.deltaTime;
					}

			}


				// Facing: turns toward the player at rotspeed when no other motion owns the
				// heading; combo and ki picks turn within distMax, dash and special picks within
				// 20 units.
				if (control == true) {
					if (randomattack == 0 ||randomattack == 1) {
						if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer==0  && dist < distMax) {
							if (Player != null) {
								Quaternion newrot = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
								transform.rotation = Quaternion.Slerp (myTransform.rotation, newrot, rotspeed * Time.deltaTime);
							}
						}
					}
				if (randomattack == 2 || randomattack == 3) {
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer==0  && dist < 20) {
						if (Player != null) {
							Quaternion newrot = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, newrot, rotspeed * Time.deltaTime);
						}
					}
				}
				
					// During a wind-up with the attack flag clear, the enemy also turns to face
					// the player.
					if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0) {
						if (Player != null) {
							Quaternion newrot = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, newrot, rotspeed * Time.deltaTime);
						}
					}
					

				}


	}//Destroyed == false Condition

	}

	/// <summary>
	/// Unity starts an IEnumerator OnTriggerEnter as a coroutine. hits works as a short lock: a
	/// registered hit raises it, the other hit types need it at 0, and only the call that
	/// registered clears it, after 0.05 seconds.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger){
		bool registered = false;
		// Counts the kill once, stores it, starts the fall and destroys the object one second
		// later.
		if (colliderTrigger.gameObject.tag == "DeadZone") {
			if (!caindo) {
				hits++;
				registered = true;
				inimigosmortos++;
				PlayerPrefs.SetInt ("InimigosMortos", inimigosmortos);
				caindo = true;
				Destroy (gameObject, 1f);
			}
		}

		// A Fire trigger turns the enemy to a random yaw within 50 degrees either side of hitrot's
		// yaw and starts the turn cooldown.
		if (rodaraocolidirTime == 0) {
			if (colliderTrigger.tag == "Fire") {
				rodaraocolidirTime = rodaraocolidirCooldown;
				Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
				transform.rotation = Quaternion.Euler(transform.rotation.x,UnityEngine.Random.Range(hitrot.eulerAngles.y-50, hitrot.eulerAngles.y+50),transform.rotation.z);
			}
		}


		// Stun hits land even while invulnerable, but not during Berserker or escape, and push
		// back for half of the first knockback length.
		if (Berserker == 0 && scapetimer==0) {

			if (hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun") {
				resistencia--;
				hits++;
				registered = true;
				movetoback = movetobackcooldown [0] /2;

			}
		}

		if (invuneravel == 0) {

			if (Berserker == 0 && scapetimer==0) {
				// Yields one second with control off before applying stagger and knockback, so
				// hits stays locked for about 1.05 seconds.
				if (hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch") {
					control = false;
					vida--;
					hits++;
					registered = true;
					GetComponent<EnemyAnimator> ().hit1 = true;
					yield return new WaitForSeconds (1);
					control = true;
					resistencia -= 4;
					movetoback = movetobackcooldown [0];
				}
			}
	
			if (Berserker == 0 && scapetimer==0) {
				if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast") {
					resistencia--;
					vida--;
					hits++;
					registered = true;
					GetComponent<EnemyAnimator> ().hit = true;

					movetoback = movetobackcooldown [0];
				}

			}

			// The special hit ignores Berserker and escape, cancels every action and the Berserker
			// state, and uses the second knockback entry.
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
				vida--;
				hits++;
				registered = true;
				GetComponent<EnemyAnimator> ().hitImpact = true;
				movetoback = movetobackcooldown [1];


			
			}

		}
			
			yield return new WaitForSeconds (.05f);
			if (registered) hits = 0;
		

	}



	/// <summary>
	/// Starts the combo charge in FixedUpdate; inattacktimer gets the same length, which blocks new
	/// wind-ups and facing until it runs out.
	/// </summary>
	public virtual void Combo(){
		combotimer = combocooldown;
		inattacktimer = combotimer;
    }

    /// <summary>
    /// Plays four punch effects in turn, each shown after a 0.1 s pause and hidden 0.1 s later, so
    /// the volley takes 0.8 s; after 0.5 s more it releases the attack flag and the wait latch.
    /// </summary>
    public virtual IEnumerator Punchs(){
		combotimer = 0;
        GetComponent<EnemyAnimator>().combo = true;
        if (control == true && invuneravel == 0)
        {
            // Parented to the enemy, so it moves along with it.
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = gameObject.transform;
        }
        int randanim = 0;
		for(int r = 0; r < 4; r++){
            speedbody.active = false;
            if (r == 0) {
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].active = true;
			}
			if(r==1){
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].active = true;
            }
			if(r==2){
                yield return new WaitForSeconds(0.1f);
                punchseffects [r].active = true;
			}
			if(r==3){
                yield return new WaitForSeconds(0.1f);
                punchseffects [r].active = true;
            }
            yield return new WaitForSeconds(0.1f);
            punchseffects[r].active = false;
            Debug.Log(randanim);
        }
        speedbody.active = true;
        // Rerolls the pick, so the next approach may use a different attack.
        randomattack = UnityEngine.Random.Range (0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimator>().combo = false;
        wait = 0;
        }

	/// <summary>
	/// Pauses movement and decisions for antecipationaction, waits kiblastcooldown, then spawns the
	/// projectile at target if the enemy still has control and is not invulnerable.
	/// </summary>
	public virtual IEnumerator Kiblast(){
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds (kiblastcooldown);
		if (control == true && invuneravel == 0) {
			GameObject kiblast = Instantiate (kiblastObj, target.transform.position, target.transform.rotation) as GameObject;
		}
		randomattack = UnityEngine.Random.Range (0, 4);

		wait = 0;
	}

	/// <summary>
	/// Grants Berserker, spawns the special after one second and clears the animator flag once
	/// especialcooldown has elapsed in total.
	/// </summary>
	public virtual IEnumerator Especial(){
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator> ().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds (1);
		if (control == true && invuneravel == 0) {
			GameObject special = Instantiate (especialObj, target.transform.position, target.transform.rotation) as GameObject;
		}
		yield return new WaitForSeconds (especialcooldown-1);

		randomattack = UnityEngine.Random.Range (0, 4);
		GetComponent<EnemyAnimator> ().especial = false;
		wait = 0;
	}

    /// <summary>
    /// Only arms the dash after a one second pause; the charge, ray sweep and closing punch run in
    /// FixedUpdate.
    /// </summary>
    public virtual IEnumerator Dash(){
	  	antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds (1);
		Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
		inattacktimer = dashcooldown;

	}

    /// <summary>
    /// Zeroes dashtimer before its first yield, so FixedUpdate stops the charge in the same step;
    /// after 0.5 s it clears the power punch state and rerolls the pick.
    /// </summary>
    public virtual IEnumerator AttackPunch(){
	  	antecipationaction = antecipationactioncooldown;
			dashtimer = 0;
		GetComponent<EnemyAnimator> ().powerPunch = true;
		if (control == true && invuneravel == 0) {
			GameObject dasheff = Instantiate (dashObj, target.transform.position, target.transform.rotation) as GameObject;
		}

		yield return new WaitForSeconds (.5f);
		GetComponent<EnemyAnimator> ().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range (0, 4);
	}

	/// <summary>
	/// Called every physics step while vida is at or below zero; empty and virtual here.
	/// </summary>
	public virtual void MenosVida(){
		
	}
	public virtual void Main () {
		
	

    }
 }
