/*
 * Drives an enemy fighter each physics step: wandering, picking one of four attacks, running its
 * wind-up, movement and hit checks, reacting to trigger hits, and escaping or recovering when its
 * resistance breaks. FixedUpdate owns the flow. The coroutines Combo, Dash, Kiblast and Especial
 * arm timers that FixedUpdate then counts down. Punchs and AttackPunch finish the combo and the
 * dash when a forward ray sweep hits something or the player comes within 2 units. State is shared
 * through public timer fields, the wait and atacando flags, and randomattack, which Punchs,
 * Kiblast, Especial and AttackPunch re-roll when they finish. The sibling EnemyAnimator component
 * receives a copy of the timers and the hit, combo, powerPunch and especial flags.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class VidelEnemyAnimator : MonoBehaviour {
	/// <summary>
	/// control gates most movement and attacks, and while it is false FixedUpdate zeroes the attack
	/// timers each step. Start holds it false for 2 seconds, and resistance recovery and the
	/// ImpulsePunch stun also clear it.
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
	/// resistencia counts down from resistenciavalue as hits land, and once it is below zero
	/// FixedUpdate starts a recovery and refills it. Example: with resistenciavalue 5, an
	/// ImpulsePunch (-4) leaves 1, and two ImpulseKiblast hits leave -1, which starts recovery.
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
	/// <summary>
	/// While positive during the special, the enemy moves at twice dashspeed. Especial sets it to
	/// 0.3 after its 1 s wind-up, which gives a 0.3 s burst.
	/// </summary>
	public float FEagleKick;
	public GameObject especialObjAnim;
	public float movetoback;
	/// <summary>
	/// Index 0 is the knockback time for ordinary hits (halved for KiBlastStun), and index 1 is
	/// used for ImpulseEspecial.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Indexed by randomattack, so it needs at least four entries. It gives the wind-up time before
	/// the chosen attack fires.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Set to 1 once a wind-up has started, so the wind-up time is not reloaded every step while
	/// the player stays in range. The attack coroutines and FixedUpdate set it back to 0.
	/// </summary>
	public int wait;
	public float antecipationaction;
	public float antecipationactioncooldown;
	public float scapetimer;
	public float scapecooldown;
	public float jumpbacktimer;
	public float jumpbackcooldown;
	public float slide;
	public float slidecooldown;
	/// <summary>
	/// While positive, FixedUpdate forces invuneravel to 0, and OnTriggerEnter ignores KiBlastStun,
	/// ImpulsePunch and ImpulseKiblast.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	public bool destroyed;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	/// <summary>
	/// 0 is the combo, 1 the ki blast, 2 the dash and 3 the special. Values 0 and 1 wind up within
	/// distMin of the player, while 2 and 3 wind up at 15 to 20 units.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Each sweep step turns the ray 5 degrees about the up axis, so up to 11 rays cover 0 to 50
	/// degrees off targetray's forward.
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
	public int hits;
	private bool deadZoneCounted;
	
	/// <summary>
	/// Unity runs Start as a coroutine because it returns IEnumerator: setup happens at once and
	/// control turns on after 2 seconds. The first wander point lies within 15 units of the player
	/// on x and z. It needs an object tagged Player in the scene.
	/// </summary>
	public virtual IEnumerator Start () {
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = this.transform.eulerAngles;
		InitialRotaion.y = Random.Range(0,360);
		this.transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
		pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
	}
	
	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime is the fixed step. Most timers follow one pattern: they
	/// count down while positive, then act once and reset to 0 when they fall below zero.
	/// </summary>
	public virtual void FixedUpdate () {
		// Slots 8 and 9 both receive movetoback, and slot 0 is not written here. timers needs at
		// least 11 entries.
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
		
		// An attack in progress is dropped while stunned or recovering, so its timer does not keep
		// running.
		if (!control) {
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}
		
		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		Vector3 forwardV3;
		RaycastHit forwardhit;
		forwardV3 = targetray.forward;
		forwardhit = new RaycastHit();
		// MenosVida's body is empty here. Because it is virtual, a derived override runs on every
		// step while vida is 0 or less.
		if (vida <= 0) {
			MenosVida();
			destroyed = true;
		}
		
		// A destroyed enemy keeps sliding backward at movetobackforce and reports dist as 0.
		if (destroyed) {
			control = false;
			destroyedObj.active = true;
			this.transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}
		
		// The next wander point is picked inside a 50-unit sphere around the world origin, not
		// around the enemy, and set to the player's height.
		if (disttopoint < 10) {
			pointtomove = (Random.insideUnitSphere * 50);
			pointtomove.y = Player.position.y;
		}
		
		// Pins the height to -1.53 and zeroes the x and z parts of the rotation quaternion each
		// step, keeping the enemy on the floor plane and upright whatever contacts did.
		transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
		Quaternion uprightRotation = transform.rotation;
		uprightRotation.z = 0;
		transform.rotation = uprightRotation;
		uprightRotation = transform.rotation;
		uprightRotation.x = 0;
		transform.rotation = uprightRotation;
		if (!destroyed) {
			// dist freezes during resistance recovery because it is only refreshed while
			// recomporresisttimer is 0.
			if (Player != null && recomporresisttimer == 0 && !destroyed) {
				dist = Vector3.Distance(myTransform.position, Player.position);
			}
			
			// The test is strictly below zero, so a guard sitting at exactly 0 has not broken yet.
			if (resistencia < 0) {
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			
			// Recovery keeps control off, and the step in which the timer crosses zero runs the
			// escape block below.
			if (recomporresisttimer > 0) {
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			
			// Runs once when recovery passes below zero. The enemy picks a random heading and
			// flees toward a point 50 units ahead of it along it.
			if (recomporresisttimer < 0) {
				Vector3 escapeAngles = this.transform.eulerAngles;
				escapeAngles.y = Random.Range(0, 360);
				this.transform.eulerAngles = escapeAngles;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = this.transform.position + this.transform.forward * 50;
				control = true;
			}
			
			// Each step of invulnerability also cancels atacando.
			if (invuneravel > 0) {
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			
			if (invuneravel < 0) {
				invuneravel = 0;
			}
			
			if (control) {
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
			}
			
			if (control) {
				// Combo approach: the enemy walks forward and casts one-unit rays until one hits,
				// which starts Punchs and stops the sweep. Without a hit, coming within 2 units of
				// the player sets combotimer to -0.1, so the block below fires Punchs in the same
				// step.
				if (invuneravel == 0 && combotimer > 0) {
					combotimer -= Time.deltaTime;
					var strike = new byte();
					if (Player != null) {
						posplayer = Player.position;
					}
					
					newdist = Vector3.Distance(transform.position, posplayer);
					if (strike == 0) {
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
					}
					
					for (byte i = 0; i < 11; i++) {
						Debug.DrawRay(targetray.position, forwardV3 * 1, Color.yellow);
						if (strike == 0) {
							if (Physics.Raycast(targetray.position, forwardV3, out forwardhit, 1, layermask)) {
								StartCoroutine(Punchs());
								strike = 1;
							}
							
							forwardV3 = stepAngle * forwardV3;
						}
					}
					
					if (strike == 0 && newdist < 2) {
						combotimer = -0.1f;
						strike = 1;
					}
				}
				
				// Reached through that fallback or when the combo time runs out. Punchs itself
				// also zeroes combotimer.
				if (combotimer < 0) {
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}
				
				if (kiblasttimer > 0) {
					kiblasttimer -= Time.deltaTime;
				}
				
				if (kiblasttimer < 0) {
					atacando = false;
					kiblasttimer = 0;
				}
			}
			
			if (control) {
				// Dash approach: it works like the combo, but the rays are raydist long, the ray
				// keeps turning after a hit, and the enemy moves at dashspeed.
				if (invuneravel == 0 && dashtimer > 0) {
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					var attackdis = new byte();
					if (Player != null) {
						posplayer = Player.position;
					}
					
					newdist = Vector3.Distance(transform.position, posplayer);
					for (byte i = 0; i < 11; i++) {
						Debug.DrawRay(targetray.position, forwardV3 * raydist, Color.green);
						if (attackdis == 0 && Physics.Raycast(targetray.position, forwardV3, out forwardhit, raydist, layermask)) {
							StartCoroutine(AttackPunch());
							attackdis = 1;
						}
						
						forwardV3 = stepAngle * forwardV3;
					}
					
					if (attackdis == 0 && newdist < 2) {
						dashtimer = -0.1f;
						attackdis = 1;
					}
				}
				
				// AttackPunch zeroes dashtimer as well, so the dash block stops in the next step.
				if (dashtimer < 0) {
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}
			}
			
			if (control) {
				if (especialtimer > 0) {
					especialtimer -= Time.deltaTime;
					// FeagleKick keeps falling below zero after the burst. Only Especial or
					// ImpulseEspecial set it again.
					if (FEagleKick > 0) {
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed * 2);
					}
					
					FEagleKick -= Time.deltaTime;
				}
				
				if (especialtimer < 0) {
					atacando = false;
					especialtimer = 0;
				}
			}
			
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
			
			// Escape: the enemy runs at dashspeed while turning toward poss. A Slerp factor of
			// Time.deltaTime turns it only a small fraction of the way each step.
			if (scapetimer > 0) {
				dasheffectobj.active = true;
				transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
				var Targetscape = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
				transform.rotation = Quaternion.Slerp(myTransform.rotation, Targetscape, Time.deltaTime);
				scapetimer -= Time.deltaTime;
			}
			
			if (scapetimer < 0) {
				dasheffectobj.active = false;
				scapetimer = 0;
			}
			
			// A jump back is cancelled once the enemy is more than 25 units from the origin on x
			// or z.
			if (this.transform.position.x > 25) {
				jumpbacktimer = 0;
			}
			
			if (this.transform.position.z > 25) {
				jumpbacktimer = 0;
			}
			
			if (this.transform.position.x < -25) {
				jumpbacktimer = 0;
			}
			
			if (this.transform.position.z < -25) {
				jumpbacktimer = 0;
			}
			
			if (jumpbacktimer > 0) {
				jumpbacktimer -= Time.deltaTime;
				transform.Translate(-Vector3.forward * Time.deltaTime * speed);
			}
			
			if (jumpbacktimer < 0) {
				jumpbacktimer = 0;
			}
			
			// The push is 5 times the remaining slide, so it fades as slide counts down: slide 1
			// starts at 5 units/s. The test passes unless both combotimer and dashtimer are
			// running.
			if (slide > 0) {
				if (combotimer == 0 || dashtimer == 0) {
					transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
					slide -= Time.deltaTime;
				}
			}
			
			if (slide < 0) {
				slide = 0;
				atacando = false;
			}
		}
		
		// Clears the wind-up latch once no attack is in progress and no wind-up is pending.
		if (!atacando && atacipationactiontime <= 0 && wait > 0) {
			atacipationactiontime = 0;
			wait = 0;
		}
		
		// Knockback runs even without control or after destruction. When it ends, the
		// EnemyAnimator hit flags are cleared.
		if (movetoback > 0) {
			movetoback -= Time.deltaTime;
			this.transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		
		if (movetoback < 0) {
			movetoback = 0;
			GetComponent<EnemyAnimator>().hit = false;
			GetComponent<EnemyAnimator>().hit1 = false;
			GetComponent<EnemyAnimator>().hitImpact = false;
		}
		
		// Travel heads for the wander point, not the player, while farther than distMin. For
		// attacks 2 and 3, being too close picks an escape, a jump back or a Combo, each with a 1
		// in 3 chance.
		if (control && antecipationaction == 0) {
			if (randomattack == 0 || randomattack == 1) {
				if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0) {
					transform.Translate(Vector3.forward * speed * Time.deltaTime);
					var travelrot = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, travelrot, rot * Time.deltaTime);
				}
			}
			
			if (randomattack == 2 || randomattack == 3) {
				if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
					var randomrun = Random.Range(0, 3);
					Debug.Log(randomrun);
					if (randomrun == 0) {
						scapetimer = scapecooldown;
					}
					
					if (randomrun == 1) {
						jumpbacktimer = jumpbackcooldown;
					}
					
					if (randomrun == 2) {
						StartCoroutine(Combo());
						atacando = true;
					}
				}
				
				if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
					transform.Translate(Vector3.forward * speed * Time.deltaTime);
					var travelrot = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, travelrot, rot * Time.deltaTime);
				}
			}
		}
		
		// The below-zero check comes before the countdown, so the attack fires in the step after
		// the countdown crosses zero. Example: a 0.05 s wind-up with a 0.02 s step goes 0.05,
		// 0.03, 0.01, about -0.01, and the attack fires in the next step.
		if (control && antecipationaction == 0) {
			if (invuneravel == 0 && scapetimer == 0) {
				if (randomattack == 0 || randomattack == 1) {
					if (dist < distMin && inattacktimer == 0) {
						if (wait == 0) {
							atacipationactiontime = atacipationactioncooldown[randomattack];
							atacando = true;
						}
						
						wait = 1;
					}
				}
				
				if (randomattack == 2 || randomattack == 3) {
					if (dist > 15 && dist < 20 && inattacktimer == 0) {
						if (wait == 0) {
							atacipationactiontime = atacipationactioncooldown[randomattack];
							atacando = true;
						}
						
						wait = 1;
					}
				}
				
				// Each attack starts only if its own timer is idle. The wind-up is cleared even
				// when nothing starts.
				if (atacando && atacipationactiontime < 0) {
					if (randomattack == 0) {
						if (combotimer == 0) {
							StartCoroutine(Combo());
						}
					}
					
					if (randomattack == 1) {
						if (kiblasttimer == 0) {
							StartCoroutine(Kiblast());
						}
					}
					
					if (randomattack == 2) {
						if (dashtimer == 0) {
							StartCoroutine(Dash());
						}
					}
					
					if (randomattack == 3) {
						if (especialtimer == 0) {
							StartCoroutine(Especial());
						}
					}
					
					atacipationactiontime = 0;
				}
				
				if (atacipationactiontime > 0) {
					atacipationactiontime -= Time.deltaTime;
				}
			}
		}
		
		if (control) {
			// Faces the player when idle within distMax (attacks 0 and 1) or within 20 units
			// (attacks 2 and 3). A Fire contact blocks this for rodaraocolidirCooldown seconds.
			if (randomattack == 0 || randomattack == 1) {
				if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax) {
					Quaternion movecombo = default(Quaternion);
					if (Player != null) {
						movecombo = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					}
					
					transform.rotation = Quaternion.Slerp(myTransform.rotation, movecombo, rotspeed * Time.deltaTime);
				}
			}
			
			if (randomattack == 2 || randomattack == 3) {
				if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20) {
					Quaternion movecombo2 = default(Quaternion);
					if (Player != null) {
						movecombo2 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					}
					
					transform.rotation = Quaternion.Slerp(myTransform.rotation, movecombo2, rotspeed * Time.deltaTime);
				}
			}
			
			if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0) {
				Quaternion movecombo3 = default(Quaternion);
				if (Player != null) {
					movecombo3 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
				}
				
				transform.rotation = Quaternion.Slerp(myTransform.rotation, movecombo3, rotspeed * Time.deltaTime);
			}
		}
	}
	
	/// <summary>
	/// Runs as a coroutine for each trigger contact. hits latches the first qualifying hit so
	/// overlapping triggers count once. Its contact clears it 0.05 s later, or about 1.05 s later after an
	/// ImpulsePunch because of the stun wait.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter (Collider colliderTrigger) {
		int hitsAtStart = hits;
		// deadZoneCounted keeps a second DeadZone contact from counting the same kill twice. The object
		// is removed 1 second later.
		if (colliderTrigger.gameObject.tag == "DeadZone" && !deadZoneCounted) {
			deadZoneCounted = true;
			hits++;
			inimigosmortos += 1;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			Destroy(gameObject, 1);
		}
		
		// Fire turns the enemy to a random yaw within 50 degrees either side of a look rotation,
		// and it applies even while invulnerable.
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire") {
			rodaraocolidirTime = rodaraocolidirCooldown;
			var hitrot = Quaternion.LookRotation(-this.transform.position, colliderTrigger.transform.position);
			this.transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
		
		// KiBlastStun ignores invulnerability and costs 1 resistance and no health, with half the
		// ordinary knockback.
		if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun") {
			resistencia -= 1;
			hits++;
			movetoback = movetobackcooldown[0] / 2;
		}
		
		// The Impulse hits land only while the enemy is not invulnerable. A guard break sets
		// invuneravel, which gives invunecooldown seconds of protection.
		if (invuneravel == 0) {
			// The 1 s stun comes first, and the resistance loss and knockback apply only after it.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch") {
				control = false;
				vida -= 1;
				hits++;
				GetComponent<EnemyAnimator>().hit1 = true;
				yield return new WaitForSeconds(1);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}
			
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast") {
				resistencia -= 1;
				vida -= 1;
				hits++;
				GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			
			// ImpulseEspecial ignores Berserker and escape, cancels every running attack and uses
			// the stronger knockback.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial") {
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				FEagleKick = 0;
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
		
		yield return new WaitForSeconds(0.05f);
		if (hits > hitsAtStart) hits = 0;
	}
	
	/// <summary>
	/// After 1 s, Combo arms combotimer and sets inattacktimer to the same time. FixedUpdate then
	/// runs the approach.
	/// </summary>
	public virtual IEnumerator Combo () {
		yield return new WaitForSeconds(1);
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	
	/// <summary>
	/// Punchs shows each of four effects for 0.1 s after a 0.1 s gap, 0.8 s in all, with speedbody
	/// hidden meanwhile. Attacking ends 0.5 s later. punchseffects needs four entries.
	/// </summary>
	public virtual IEnumerator Punchs () {
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim;
		randanim = 0;
		if (control && invuneravel == 0) {
			var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		
		for (var r = 0; r < 4; r++) {
			speedbody.active = false;
			if (r == 0) {
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			
			if (r == 1) {
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			
			if (r == 2) {
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			
			if (r == 3) {
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			
			yield return new WaitForSeconds(0.1f);
			punchseffects[r].active = false;
			Debug.Log(randanim);
		}
		
		speedbody.active = true;
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}
	
	/// <summary>
	/// antecipationaction holds off travel and new wind-ups while it counts down. The blast spawns
	/// after kiblastcooldown seconds, about when FixedUpdate ends atacando as kiblasttimer drops
	/// below zero.
	/// </summary>
	public virtual IEnumerator Kiblast () {
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0) {
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}
		
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	
	/// <summary>
	/// Berserker is set at the start, so most hits are ignored. The two waits add up to
	/// especialcooldown when it is at least 1.
	/// </summary>
	public virtual IEnumerator Especial () {
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		FEagleKick = 0.3f;
		if (control && invuneravel == 0) {
			var inst = Instantiate(especialObj, target.transform.position, target.transform.rotation);
			inst.transform.parent = transform;
		}
		
		yield return new WaitForSeconds(especialcooldown - 1);
		randomattack = Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}
	
	/// <summary>
	/// After a 1 s wind-up, Dash arms the dash run and covers it with Berserker.
	/// </summary>
	public virtual IEnumerator Dash () {
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	/// <summary>
	/// Ends the dash and holds powerPunch on EnemyAnimator for 0.5 s. Unlike the combo and special
	/// objects, dashObj is not parented to the enemy.
	/// </summary>
	public virtual IEnumerator AttackPunch () {
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if (control && invuneravel == 0) {
			Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		
		yield return new WaitForSeconds(.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}
	
	public virtual void MenosVida () {
	}
	
	public virtual void Main () {
	}
}
