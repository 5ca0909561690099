/*
 * Runs one enemy fighter's AI as a set of countdown timers: coroutines load a timer, and
 * FixedUpdate counts it down, moving, sweeping rays or striking while it runs. randomattack, from
 * 0 to 3, picks the plan: 0 and 1 close in and arm an attack inside distMin, while 2 and 3 arm one
 * 15 to 20 units away and dodge or combo when near. Trigger hits lower vida and resistencia.
 * resistencia below zero starts a recovery stagger, and vida at zero starts a backward death
 * slide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ZamasuEnemyAnimatorAdventure : MonoBehaviour {

	/// <summary>
	/// Gates every AI block in FixedUpdate. It is held false while stunned, recovering or
	/// destroyed.
	/// </summary>
	public bool control;
	/// <summary>
	/// Set while an attack is armed or running. It blocks chasing and dodging until a coroutine or
	/// the end of a timer clears it.
	/// </summary>
	public bool atacando;
	public bool destroyed;
	public GameObject destroyedObj;
	//vida
	public int vida;
	//player
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	//invuneravel
	public float invuneravel;
	public float invunecooldown;
	//resistencia
	public int resistencia;
	public int resistenciavalue;
	public float recomporresisttimer;
	public float resistenciacooldown;
	//ai modo
	public float speed;
	public float rotspeed;
	public float dashspeed;
	public float dist;
	public float distMax;
	public float distMin;
	public GameObject target;
	public Transform targetray;
	public float raydist;
	public int randomattack;
	public float inattacktimer;
	public LayerMask layermask;
	public Quaternion stepAngle;
	//combo
	public float combotimer;
	public float combocooldown;
	public GameObject comboObj;
	//dash
	public float dashtimer;
	public float dashcooldown;
	public GameObject dashObj;
	public GameObject dasheffectobj;
	//kiblast
	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;
	//especial
	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;
	public GameObject[] especialObjAnim;
	//moveback
	public float movetoback;
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	//antecipationaction
	public float atacipationactiontime;
	public float[] atacipationactioncooldown;
	public int wait;
	public float antecipationaction;
	public float antecipationactioncooldown;
	//scape
	public float scapetimer;
	public float scapecooldown;
	public float jumpbacktimer;
	public float jumpbackcooldown;
	public Vector3 InitialRotaion;
	public Vector3 poss;
	public float slide;
	public float slidecooldown;

	/// <summary>
	/// While positive, it keeps invuneravel at 0 and makes OnTriggerEnter refuse every hit except
	/// ImpulseEspecial. Dash and Especial set it.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	//random position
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

	/// <summary>
	/// Nonzero while a trigger hit is being handled. Every hit branch requires 0, so only one hit
	/// is accepted per 0.05 second window.
	/// </summary>
	public int hits;

	/// <summary>
	/// Set to one second by an ImpulsePunch hit. FixedUpdate counts it down and holds control false
	/// meanwhile.
	/// </summary>
	private float stunTimer;
	/// <summary>
	/// Makes the DeadZone kill count and the Destroy call happen only once.
	/// </summary>
	private bool deathCounted;


	/// <summary>
	/// stepAngle turns a ray 5 degrees about the up axis, so ten turns fan eleven rays from 0 to 50
	/// degrees off targetray.forward.
	/// </summary>
	public ZamasuEnemyAnimatorAdventure(){
		stepAngle = Quaternion.AngleAxis (5, Vector3.up);
	}

	// Use this for initialization
	public virtual void Start () {
		// Needs an object tagged Player. The spawn heading is random, and pointtomove starts
		// within 15 units of the spawn on x and z, at the player's height; for example, a spawn at
		// (0,0,0) gives x and z each between -15 and 15.
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = Random.Range (0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		// The integer overload excludes the maximum, so this gives 0, 1, 2 or 3. Punchs, Kiblast,
		// Especial and AttackPunch reroll it the same way when they finish.
		randomattack = Random.Range (0,4);
		initialPosition = transform.position;
		pointtomove = new Vector3 (Random.Range (initialPosition.x-15,initialPosition.x+15), Player.position.y
			,Random.Range (initialPosition.z-15,initialPosition.z+15));
		inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");
	}
	
	public virtual void FixedUpdate () {
		// control is recomputed here each step, so a false set elsewhere holds only if it is set
		// again every step, as recovery, death and a punch stun do.
		if (!GetComponent<InicialAnimAdventureMode>().active) control = true;
		if (control) {
			// Indices 1 to 10 mirror the AI timers for EnemyAnimatorAdventure, and indices 8 and 9
			// both take movetoback. These values freeze while control is false.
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
		if (stunTimer > 0) {
			stunTimer -= Time.deltaTime;
			control = false;
		}
		inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");
		// Without control (intro, stun, stagger, death) no attack or escape timer may keep running.
		if (!control || destroyed || recomporresisttimer > 0) {
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}

		myTransform = transform;
		disttopoint = Vector3.Distance (myTransform.position,pointtomove);

		// Pins the height to -1.53 and clears the x and z parts of the rotation quaternion one at
		// a time, so only the y and w parts carry over.
		Vector3 fixedPosition = transform.position;
		fixedPosition.y = -1.53f;
		transform.position = fixedPosition;
		Quaternion fixedRotation = transform.rotation;
		fixedRotation.z = 0;
		transform.rotation = fixedRotation;
		fixedRotation = transform.rotation;
		fixedRotation.x = 0;
		transform.rotation = fixedRotation;

		// r restarts at targetray.forward on each step, and the ray sweeps in the combo and dash
		// phases turn it.
		Vector3 r = targetray.forward;
		RaycastHit hit = new RaycastHit();

	


		// Once vida reaches 0, MenosVida and destroyed repeat every step. destroyed then holds
		// control false, shows destroyedObj, slides the body backward at movetobackforce and pins
		// dist to 0.
		if (vida <= 0) {
			MenosVida ();
			destroyed = true;
		}
		if (destroyed) {
			control = false;
			destroyedObj.active = true;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}
		// Once the enemy is within 10 units of pointtomove, a new target is drawn inside a sphere
		// of radius areasize around the world origin, not around the spawn, at the player's
		// height.
		if (moveinfixedarea) {
			if (disttopoint < 10) {
				pointtomove = Random.insideUnitSphere * areasize;
				pointtomove.y = Player.position.y;
			}
		}
		if (!destroyed) {
			// dist keeps its last value while a recovery stagger runs.
			if (Player != null) if (recomporresisttimer == 0) if (!destroyed) dist = Vector3.Distance (myTransform.position, Player.position);
			// Resistance broken: with resistenciavalue 3, for example, three ImpulseKiblast hits
			// bring it to 0 and a fourth gives -1, or one ImpulsePunch gives -1. This starts the
			// stagger, refills resistencia and grants invuneravel.
			if (resistencia < 0) {
				Debug.Log ("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			// Counts the stagger down with control off. On the step the timer passes below zero,
			// the branch below ends the stagger.
			if (recomporresisttimer > 0) {
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// Recovery over: face a random heading and escape-dash toward poss, a point 50 units
			// ahead along that heading.
			if (recomporresisttimer < 0) {
				var numero = Random.Range (0, 360);
				var euler = transform.eulerAngles;
				euler.y = numero;
				transform.eulerAngles = euler;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
				control = true;
			}
			// While invulnerable, combo and dash movement and the Impulse trigger hits are
			// skipped, since they all require invuneravel 0.
			if (invuneravel > 0) {
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0) {
				invuneravel = 0;
			}
			if (control) {










				// Kiblast, Especial, Dash and AttackPunch load antecipationaction. While it is
				// nonzero, the chase and attack-arming blocks further down are skipped.
				if (antecipationaction > 0) {
					antecipationaction -= Time.deltaTime;
				}
				if (antecipationaction < 0) {
					antecipationaction = 0;
				}
				// inattacktimer takes an attack's cooldown. While nonzero, it blocks arming,
				// chasing, dodging and turning toward the player.
				if (inattacktimer > 0) {
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0) {
					inattacktimer = 0;
				}
				if (invuneravel == 0) {
					// Combo phase: step forward at speed and sweep eleven 1-unit rays on
					// layermask. The first hit starts Punchs, which zeroes combotimer at once.
					// With no hit and the player under 2 units away, combotimer goes to -0.1, so
					// the block below fires Punchs on this same step; a timer that runs out on its
					// own ends the same way.
					if (combotimer > 0) {
						combotimer -= Time.deltaTime;
						int pc = 0;
						if (Player != null) { posplayer = Player.position; }
						newdist = Vector3.Distance (transform.position, posplayer);
						if (pc == 0) {
							transform.Translate (Vector3.forward * Time.deltaTime * speed);
						}
						for (int i = 0; i < 11; i++) {
							Debug.DrawRay (targetray.position, r * 1, Color.yellow);
							if (pc == 0) {
								if (Physics.Raycast (targetray.position, r, out hit, 1f, layermask)) {
									StartCoroutine (Punchs ());
									pc = 1;

								}
								// Unlike the dash sweep, r turns here only until a ray hits.
								r = stepAngle * r;
							}
						}
						if (pc == 0 && newdist < 2) {
							combotimer = -0.1f;
							pc = 1;
						}
					}
				}
				if (combotimer < 0) {
					wait = 0;
					StartCoroutine (Punchs ());
					combotimer = 0;
				} 
				if (kiblasttimer > 0) {
					kiblasttimer -= Time.deltaTime;
				}
				if (kiblasttimer < 0) {
					atacando = false;
					kiblasttimer = 0;
				}
				if (invuneravel == 0) {
					// Dash phase: works like the combo phase, but at dashspeed with rays raydist
					// long, and it ends in AttackPunch instead of Punchs.
					if (dashtimer > 0) {
						dasheffectobj.active = true;
						dashtimer -= Time.deltaTime;
						transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
						int dc = 0;
						if (Player != null) { posplayer = Player.position; }
						newdist = Vector3.Distance (transform.position, posplayer);


						for (int i = 0; i < 11; i++) {
							Debug.DrawRay (targetray.position, r * raydist, Color.green);
							if (dc == 0) {
								if (Physics.Raycast (targetray.position, r, out hit, raydist, layermask)) {
									StartCoroutine (AttackPunch ());
									dc = 1;
								}
							}
							r = stepAngle * r;
						}
						if (dc == 0 && newdist < 2) {
							dashtimer = -0.1f;
							dc = 1;
						}
					}
				}
				if (dashtimer < 0) {
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine (AttackPunch ());
					dashtimer = 0;
				}
				if (especialtimer > 0) {
					especialtimer -= Time.deltaTime;
				}
				if (especialtimer < 0) {
					atacando = false;
					especialtimer = 0;
				}
				// A Fire trigger starts rodaraocolidirTime. While it is nonzero, the enemy does
				// not turn toward the player and ignores further Fire turns.
				if (rodaraocolidirTime > 0) {
					rodaraocolidirTime -= Time.deltaTime;
				}
				if (rodaraocolidirTime < 0) {
					rodaraocolidirTime = 0;
				}
				if (Berserker > 0) {
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0) {
					Berserker = 0;
				}
				// Escape: dashes forward at dashspeed while turning toward poss at a rate of
				// Time.deltaTime. poss is set only when a stagger ends, so escapes rolled later
				// reuse the old point.
				if (scapetimer > 0) {
					dasheffectobj.active = true;
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
					var rotls = Quaternion.LookRotation (poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp (myTransform.rotation, rotls, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (scapetimer < 0) {
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				// Outside the square from -25 to 25 on x and z, a jump-back is cancelled, so
				// backing off stops at that border.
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
				// A jump-back retreats at speed for jumpbackcooldown seconds.
				if (jumpbacktimer > 0) {
					jumpbacktimer -= Time.deltaTime;
					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0) {
					jumpbacktimer = 0;
				}
				// The condition holds unless both the combo and dash timers are running. The push
				// is slide * 5 units per second and shrinks as slide counts down.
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
			// With no attack under way and no wind-up left, wait is cleared so that a new attack
			// can be armed below.
			if (!atacando) {
				if (atacipationactiontime <= 0) {
					if (wait > 0) {
						atacipationactiontime = 0;
						wait = 0;
					}
				}
			}
			// Knockback runs even without control. When it passes below zero, the hit animation
			// flags on EnemyAnimatorAdventure are cleared.
			if (movetoback > 0) {
				movetoback -= Time.deltaTime;
				transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if (movetoback < 0) {
				movetoback = 0;
				GetComponent<EnemyAnimatorAdventure> ().hit = false;
				GetComponent<EnemyAnimatorAdventure> ().hit1 = false;
				GetComponent<EnemyAnimatorAdventure> ().hitImpact = false;
			}
			if (control) {
				if (antecipationaction == 0) {
					// Plans 0 and 1 advance while farther than distMin, steering toward
					// pointtomove rather than toward the player.
					if (randomattack == 0 || randomattack == 1 ) {
						if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin &&
						   scapetimer == 0 && slide == 0) {
							//move to the player
							transform.Translate (Vector3.forward * speed * Time.deltaTime);
							var rots = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rots, rot * Time.deltaTime);
						}
					}
					// Inside distMin, plans 2 and 3 roll 0 to 2 on each eligible step: an escape
					// dash, a jump-back, or a Combo that sets atacando and starts its timer one
					// second later.
					if (randomattack == 2 || randomattack == 3) {
						if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist < distMin &&
						    scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
							int sr;
							sr = Random.Range (0, 3);
							Debug.Log (sr);
							if (sr == 0) {
								scapetimer = scapecooldown;
							}
							if (sr == 1) {
								jumpbacktimer = jumpbackcooldown;
							}
							if (sr == 2) {
								StartCoroutine (Combo ());
								atacando = true;
							}
						}
						if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
							//move to the player
							transform.Translate (Vector3.forward * speed * Time.deltaTime);
							var rots = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rots, rot * Time.deltaTime);
						}
					}
				}
			}
			if (control) {
				if (antecipationaction == 0) {
					if (invuneravel == 0 && scapetimer == 0) {



						// Arming: the first qualifying step with wait 0 loads the wind-up from
						// atacipationactioncooldown[randomattack] and sets atacando, so the array
						// needs four entries. Setting wait to 1 keeps later steps from reloading
						// it.
						if (randomattack == 0 || randomattack == 1) {
							if (dist < distMin && inattacktimer == 0) {
								if (wait == 0) {
									atacipationactiontime = atacipationactioncooldown [randomattack];
									atacando = true;
								}
								wait = 1;
							}
						}
						if (randomattack == 2 || randomattack == 3) {
							// Plans 2 and 3 arm only between 15 and 20 units from the player.
							if (dist > 15 && dist < 20 && inattacktimer == 0) {
								if (wait == 0) {
									atacipationactiontime = atacipationactioncooldown [randomattack];
									atacando = true;
								}
								wait = 1;
							}
						}
						//attacks
						if (atacando) {


							// When the wind-up passes below zero, the plan's attack starts if its
							// own timer is idle. For example, plan 1 with a 0.5 wind-up fires
							// Kiblast about 0.5 seconds after arming.
							if (atacipationactiontime < 0) {
								if (randomattack == 0) {
									if (combotimer == 0) {
										StartCoroutine (Combo ());
									}
								}
								if (randomattack == 1) {
									if (kiblasttimer == 0) {
										StartCoroutine (Kiblast ());
									}
								}
								if (randomattack == 2) {
									if (dashtimer == 0) {
										StartCoroutine (Dash ());
									}
								}
								if (randomattack == 3) {
									if (especialtimer == 0) {
										StartCoroutine (Especial ());
									}
								}
								atacipationactiontime = 0;
							}
						}




					}
					if (atacipationactiontime > 0) {
						atacipationactiontime -= Time.deltaTime;
					}
				}
			}
			if (control) {
				//rotate 
				if (randomattack == 0 || randomattack == 1) {
					// Idle turning toward the player at rotspeed: plans 0 and 1 turn within
					// distMax, and plans 2 and 3 within 20 units.
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0
					   && dist < distMax) {
						if (Player != null) {
							//move to the player
							var rots = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rots, rotspeed * Time.deltaTime);
						}
					}
				}
				if (randomattack == 2 || randomattack == 3) {
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0
					    && dist < 20) {
						if (Player != null) {
							//move to the player
							var rots = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rots, rotspeed * Time.deltaTime);
						}
					}
				}
				// The enemy also turns toward the player during a wind-up once atacando has been
				// cleared.
				if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 &&
				   atacipationactiontime > 0) {
					if (Player != null) {
						//move to the player
						var rots = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, rots, rotspeed * Time.deltaTime);
					}
				}

			}
		}
	}
	//collision

	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger){
		// Unity runs this as a coroutine. Each call accepts at most one hit, and 0.05 seconds
		// later it resets hits only if it raised them, so other triggers in that window fail the
		// hits == 0 checks. After an ImpulsePunch, the reset comes about 1.05 seconds later.
		int hitsBefore = hits;
		// DeadZone counts one kill in PlayerPrefs and destroys the enemy after one second.
		if (colliderTrigger.gameObject.tag == "DeadZone") {
			if (!deathCounted) {
				deathCounted = true;
				hits += 1;
				inimigosmortos += 1;
				PlayerPrefs.SetInt ("InimigosMortos",inimigosmortos);
				Destroy (gameObject, 1);
			}
		}
		//if player attack object colides with ai
		if (rodaraocolidirTime == 0) {

			// A Fire trigger turns the enemy to a random yaw within 50 degrees on either side of
			// hitrot's yaw and starts the rodaraocolidirTime cooldown.
			if (colliderTrigger.tag == "Fire") {
				rodaraocolidirTime = rodaraocolidirCooldown;
				Quaternion hitrot = Quaternion.LookRotation (-transform.position, colliderTrigger.transform.position);
				transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range (hitrot.eulerAngles.y -50, hitrot.eulerAngles.y +50), transform.rotation.z);
			}

		}
		if (Berserker == 0 && scapetimer == 0 && hits == 0) {

			// KiBlastStun costs resistance only, pushes the enemy back for half of
			// movetobackcooldown[0], and is not blocked by invuneravel.
			if (colliderTrigger.gameObject.name == "KiBlastStun") {
				resistencia -= 1;
				hits += 1;
				movetoback = movetobackcooldown [0] / 2;
			}
		}
		if (invuneravel == 0) {
			if (Berserker == 0 && scapetimer == 0 && hits == 0) {
				// ImpulsePunch stuns for one second through stunTimer, then costs 4 resistance and
				// starts the knockback.
				if (colliderTrigger.gameObject.name == "ImpulsePunch") {
					control = false;
					stunTimer = 1f;
					vida -= 1;
					hits += 1;
					GetComponent<EnemyAnimatorAdventure> ().hit1 = true;
					yield return new WaitForSeconds (1f);
					control = true;
					resistencia -= 4;
					movetoback = movetobackcooldown [0];
				}
			}
			if (Berserker == 0 && scapetimer == 0 && hits == 0) {
				if (colliderTrigger.gameObject.name == "ImpulseKiblast") {
					resistencia -= 1;
					vida -= 1;
					hits += 1;
					GetComponent<EnemyAnimatorAdventure> ().hit = true;
					movetoback = movetobackcooldown [0];
				}
			}
			if (hits == 0) {
				// ImpulseEspecial ignores Berserker and escapes. It cancels every attack timer and
				// Berserker, costs 4 resistance and one vida, and uses movetobackcooldown[1] for
				// the knockback, so that array needs two entries.
				if (colliderTrigger.gameObject.name == "ImpulseEspecial") {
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
					GetComponent<EnemyAnimatorAdventure> ().hitImpact = true;
					movetoback = movetobackcooldown [1];
				}
			}
		}
		yield return new WaitForSeconds (0.05f);
		if (hits > hitsBefore) hits = 0;
	}

	/// <summary>
	/// After one second, starts the combo phase in FixedUpdate and blocks new attacks for
	/// combocooldown seconds.
	/// </summary>
	public virtual IEnumerator Combo(){
		yield return new WaitForSeconds (1f);
		combotimer = combocooldown;
		inattacktimer = combotimer;


	}

	/// <summary>
	/// Zeroing combotimer happens before the first yield, so the combo phase stops on the same step
	/// that started this coroutine.
	/// </summary>
	public virtual IEnumerator Punchs(){
		combotimer = 0;
		GetComponent<EnemyAnimatorAdventure> ().combo = true;
		int randanim = 0; 
		if (control) {
			if (invuneravel == 0) {
				GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation)
				as GameObject;
				combo.transform.parent = transform;
			}
		}

		int r = 0;

		// Each of punchseffects[0] to [3] is shown after 0.1 seconds and hidden 0.1 seconds later,
		// 0.8 seconds in all, with speedbody hidden meanwhile.
		while (r < 4) {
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
			r += 1;
		}
		speedbody.active = true;

		// A new plan is rolled before the 0.5 second tail that clears atacando, the combo flag and
		// wait.
		randomattack= Random.Range (0,4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		GetComponent<EnemyAnimatorAdventure> ().combo = false;
		wait = 0;
	}

/// <summary>
/// Loads the wind-up guard and the kiblast timers, then spawns kiblastObj at target after
/// kiblastcooldown if control is on and invuneravel is 0. The kiblasttimer countdown in FixedUpdate
/// clears atacando at about the same time.
/// </summary>
public virtual IEnumerator Kiblast () {
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds (kiblastcooldown);
		if (control) {
			if (invuneravel == 0) {

		GameObject kiblast = Instantiate (kiblastObj, target.transform.position, target.transform.rotation)
				as GameObject;
			}
		}
		randomattack = Random.Range (0,4);
		wait = 0;
}

	/// <summary>
	/// Grants Berserker and starts the especial timers at once. especialObj spawns at 1.3 seconds,
	/// and the animation objects hide one second later.
	/// </summary>
	public virtual IEnumerator Especial () {
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimatorAdventure>().especial = true;
		especialObjAnim [0].active = true;
		especialObjAnim [1].active = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds (1.3f);
		if (control) {
			if (invuneravel == 0) {
				GameObject especial = Instantiate (especialObj, target.transform.position, target.transform.rotation)
				as GameObject;
			}
		}
		yield return new WaitForSeconds (1f);
		especialObjAnim [0].active = false;
		especialObjAnim [1].active = false;
		randomattack = Random.Range (0,4);
		GetComponent<EnemyAnimatorAdventure>().especial = false;
		wait = 0;
	}
	/// <summary>
	/// After one second, starts the dash phase with Berserker. AttackPunch rerolls the plan when
	/// the dash ends.
	/// </summary>
	public virtual IEnumerator Dash () {
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds (1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;

		
	}

	/// <summary>
	/// Zeroing dashtimer before the first yield stops the dash phase at once. powerPunch stays set
	/// for 0.5 seconds before the attack state is cleared and a new plan is rolled.
	/// </summary>
	public virtual IEnumerator AttackPunch(){
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimatorAdventure> ().powerPunch = true;
		if (control) {
			if (invuneravel == 0) {
				GameObject dash = Instantiate (dashObj, target.transform.position, target.transform.rotation)
				as GameObject;
			}
		}
		yield return new WaitForSeconds (.5f);
		GetComponent<EnemyAnimatorAdventure> ().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range (0,4);
	}


	/// <summary>
	/// Called on each step while vida is 0 or below, just before destroyed is set.
	/// </summary>
	public virtual void MenosVida(){



	}


}
