/*
 * Runs one enemy fighter as a state machine of countdown timers checked once per physics step.
 * FixedUpdate decrements each timer and clamps it at zero, and for the combo, dash and
 * knockdown-recovery timers a negative value acts as a one-step signal that fires the follow-up
 * action. randomattack (0 to 3) picks the next attack: the enemy wanders or closes in, holds an
 * anticipation pause, then starts Combo, Kiblast, Dash or Especial, which set timers that
 * FixedUpdate plays out until Punchs or AttackPunch picks a new attack. OnTriggerEnter reads hit
 * colliders by tag or name to lower vida and resistencia and push the enemy back; vida at zero
 * enters the destroyed state, and kills are counted in PlayerPrefs under "InimigosMortos".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UubEnemy : MonoBehaviour
{
	/// <summary>
	/// Gates every AI action: false for the first 2 seconds after Start, for 1 second after a punch
	/// hit, and for good once destroyed.
	/// </summary>
	public bool control;
	/// <summary>
	/// Set when an anticipation or close-range combo begins and cleared when the attack coroutine
	/// or timer ends; while true, the enemy does not wander.
	/// </summary>
	public bool atacando;
	//vida
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animation anim;
	//resistencia e invune
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Hits left before a knockdown, refilled from resistenciavalue. A knockdown needs it to go
	/// below zero; reaching exactly zero is not enough.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;

	/// <summary>
	/// Knockdown countdown. The "caido_001" clip plays while between 1 and 3 seconds remain, and
	/// going negative starts the escape run.
	/// </summary>
	public float recomporresisttimer;

	public float resistenciacooldown;
	//controle
	public float speed;
	public float rotspeed;
	public float dashspeed;
	public GameObject target;
	public Transform targetray;
	public float raydist;

	public float inattacktimer;
	//combo
	public float combotimer;
	public float combocooldown;
	public GameObject comboObj ;
	//dash
	public float dashtimer;
	public float dashcooldown;
	public GameObject dashObj ;
	public GameObject dasheffectobj ;
	//kiblast
	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj ;
	//especial
	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj ;
	//movetoback
	public float movetoback;
	/// <summary>
	/// Index 0 sets the knockback for punch and ki blast hits (halved for a stun), and index 1 for
	/// an especial hit, so at least two entries are needed.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	//rodar ao lado
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	//antecipation
	public float atacipationactiontime;
	/// <summary>
	/// Indexed by randomattack, so it needs four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Set to 1 once the anticipation for the current attack has started, so it is not restarted on
	/// every step while the distance condition holds.
	/// </summary>
	public int wait;
	public float antecipationaction;
	public float antecipationactioncooldown;
	//scape
	public float scapetimer;
	public float scapecooldown;
	public float jumpbacktimer;
	public float jumpbackcooldown;
	//Slide
	public float slide;
	public float slidecooldown;
	//Berserker
	public float Berserker;
	public float Berserkercooldown;
	//destroyed
	public bool destroyed;
	public GameObject destroyedObj;
	//distancia
	public float dist;
	public float distMax;
	public float distMin;

	/// <summary>
	/// 0 is combo, 1 is ki blast, 2 is dash and 3 is especial. Attacks 0 and 1 fire when closer
	/// than distMin, and 2 and 3 fire between 15 and 20 units.
	/// </summary>
	public int randomattack;

	public LayerMask layermask;

	/// <summary>
	/// A 5° yaw step. An 11-ray fan rotated by it covers 0° to 50° to one side of targetray's
	/// forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public Vector3 InitialRotaion;
	public Vector3 poss;
	/// <summary>
	/// Wander destination, replaced when the enemy comes within 10 units of it.
	/// </summary>
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;

	public Vector3 posplayer;
	public float newdist;

	//enemy punch effects
	public GameObject[] punchseffects;
	public GameObject speedbody;

	public int inimigosmortos;

	/// <summary>
	/// Unity runs Start as a coroutine here, so the enemy faces a random heading and stays idle
	/// with control off for 2 seconds before acting.
	/// </summary>
	public IEnumerator Start ()
	{		
		Player = GameObject.FindGameObjectWithTag ("Player").transform;		
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = Random.Range (0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = Random.Range (0, 4);
		// The first wander point lies within ±15 units of the player on x and z.
		pointtomove = new Vector3(Random.Range (Player.position.x - 15, Player.position.x + 15),Player.position.y ,Random.Range (Player.position.z - 15, Player.position.z +15));
		// Putting dash_001 on layer -1 and PowerPunch on layer 3 separates them from layer-0
		// clips, so a StopSameLayer cross-fade to one does not stop the others.
		anim ["dash_001"].layer = -1;
		anim ["PowerPunch"].layer = 3;		
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
	}

	public void FixedUpdate ()
	{
        // Re-read every step so the increment in OnTriggerEnter starts from the stored total,
        // which other enemies may also write.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		//controlador de layer do animador
		if (invuneravel > 0) {
			anim ["caido_001"].layer = 9;
			anim ["HitImpact"].layer = 10;
			anim ["Hit"].layer = 10;
			anim ["Hit_001"].layer = 10;
			anim ["dash_001"].layer = 10;
		}
		if (invuneravel <= 0) {
			anim ["caido_001"].layer = 0;
			anim ["HitImpact"].layer = 0;
			anim ["Hit"].layer = 0;
			anim ["Hit_001"].layer = 0;
			anim ["dash_001"].layer = -1;
		}
		myTransform = transform;
		disttopoint = Vector3.Distance (myTransform.position, pointtomove);
		// forwardray is rotated in place by both ray fans below, so the dash fan starts where the
		// combo fan stopped.
		Vector3 forwardray = targetray.forward;
		RaycastHit hit = new RaycastHit ();
		//life-------------------------------------------
		if (vida <= 0) {
			MenosVida ();
			destroyed = true;
		}
		// The destroyed enemy slides backward and is pinned at height -1.53. Its rotation is
		// rebuilt from only the y and w components, which drops tilt.
		if (destroyed) {
			control = false;
			anim.CrossFade ("HitImpact", 0.3f, PlayMode.StopSameLayer);
			destroyedObj.active = true;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
			transform.position = new Vector3 (this.transform.position.x, -1.53f, this.transform.position.z);
			transform.rotation = new Quaternion (0, transform.rotation.y, 0, transform.rotation.w);
		}
		if (disttopoint < 10) {
			// The new point is within 50 units of the world origin, not of the player, and is
			// flattened to the player's height.
			pointtomove = Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}
		if (!destroyed) {
			if (Player != null)
				dist = Vector3.Distance (myTransform.position, Player.position);
            
			//resistencia----------------------------
			if (resistencia < 0) {
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			// Example: with resistenciacooldown 4, "caido_001" plays from 3 seconds down to 1
			// second remaining.
			if (recomporresisttimer > 0) {
				if (recomporresisttimer > 1 && recomporresisttimer < 3) {
					anim.CrossFade ("caido_001", 0.3f, PlayMode.StopSameLayer);
				}
				recomporresisttimer -= Time.deltaTime;
			}
			// A negative recovery timer marks the end of the fall: the enemy turns to a random
			// heading and escapes toward a point 50 units ahead along it.
			if (recomporresisttimer < 0) {
				int randomanglescape = Random.Range (0, 360);
				Vector3 rotscape = transform.eulerAngles;
				rotscape.y = randomanglescape;
				transform.eulerAngles = rotscape;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
			}
			if (invuneravel > 0) {
				atacando = false;
				//protecao
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0) {
				invuneravel = 0;
			}
			// The "levantar" clip plays during the final second of protection.
			if (invuneravel > 0 && invuneravel < 1) {
				anim.CrossFade ("levantar", 0.3f, PlayMode.StopSameLayer);
			}
			if (control) {
				//antecipationcontrol
				if (antecipationaction > 0) {
					antecipationaction -= Time.deltaTime;
				}
				if (antecipationaction < 0) {
					antecipationaction = 0;
				}
				//intervalo de ataque
				if (inattacktimer > 0) {
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0) {
					inattacktimer = 0;
				}
				// Stays 0 until the combo's ray fan hits something or the player is within 2
				// units. It is reset on every step.
				int front = 0;
				if (invuneravel == 0) {
					//combo
					if (combotimer > 0) {
						combotimer -= Time.deltaTime;
						if (Player != null)
							posplayer = Player.position;
						newdist = Vector3.Distance (transform.position, posplayer);
						if (front == 0) {
							transform.Translate (Vector3.forward * Time.deltaTime * speed);
							anim.CrossFade ("dash_001", 0.3f, PlayMode.StopSameLayer);
						}
						//front raycast
						for (int s = 0; s < 11; s++) {
							Debug.DrawRay (targetray.position, forwardray * 1, Color.yellow);
							if (front == 0) {
								if (Physics.Raycast (targetray.position, forwardray, out hit, 1, layermask)) {
									anim.Stop ("dash_001");
									StartCoroutine (Punchs ());
									front = 1;
								}
								forwardray = stepAngle * forwardray;
							}
						}
						// When the player is within 2 units, the timer is set to -0.1 so the next
						// block starts Punchs in this same step.
						if (front == 0 && newdist < 2) {
							combotimer = -0.1f;
							front = 1;
						}
					}
					
					// When the combo times out or is cut short, the punch flurry always follows.
					if (combotimer < 0) {
						anim.Stop ("dash_001");
						wait = 0;
						StartCoroutine (Punchs ());
						combotimer = 0;
					}
					//kiblast
					
					if (kiblasttimer > 0) {
						kiblasttimer -= Time.deltaTime;
					}
					if (kiblasttimer < 0) {
						atacando = false;
						kiblasttimer = 0;
					}
					//dash
					if (invuneravel == 0) {
						// Dash run: the same fan with rays raydist long, at dashspeed. A hit
						// starts AttackPunch, which zeroes dashtimer at once.
						if (dashtimer > 0) {			
							dasheffectobj.active = true;
							dashtimer -= Time.deltaTime;
							transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
							anim.CrossFade ("dash_001", 0.3f, PlayMode.StopSameLayer);
							
							if (Player != null)
								posplayer = Player.position;
							newdist = Vector3.Distance (transform.position, posplayer);
							int front2 = 0;
							//front raycast
							for (int s = 0; s < 11; s++) {
								Debug.DrawRay (targetray.position, forwardray * raydist, Color.green);					
								
								if (front2 == 0) {
									if (Physics.Raycast (targetray.position, forwardray, out hit, raydist, layermask)) {						
										anim.CrossFade ("PowerPunch", 0.3f, PlayMode.StopSameLayer);
										StartCoroutine (AttackPunch ());
										
										front2 = 1;
									}
									forwardray = stepAngle * forwardray;						
								}					
							}
							
							if (front2 == 0 && newdist < 2) {
								dashtimer = -0.1f;
								front2 = 1;
							}
						}
					}
					// When the dash runs out or the enemy gets within 2 units, the finisher starts
					// here.
					if (dashtimer < 0) {
						dasheffectobj.active = false;
						wait = 0;
						StartCoroutine (AttackPunch ());
						dashtimer = 0;
					}
					
					
					//Especial		
					if (especialtimer > 0) {
						especialtimer -= Time.deltaTime;
					}
					if (especialtimer < 0) {
						atacando = false;					
						especialtimer = 0;
					}
					//recibe anim rodar na colisao
					if (rodaraocolidirTime > 0) {					
						rodaraocolidirTime -= Time.deltaTime;
					}
					if (rodaraocolidirTime < 0) {					
						rodaraocolidirTime = 0;
					}
					//berserker		
					
					if (Berserker > 0) {
						invuneravel = 0;
						Berserker -= Time.deltaTime;
					}
					if (Berserker < 0) {					
						Berserker = 0;
					}
					
					//scape----------------------------------
					if (scapetimer > 0) {					
						dasheffectobj.active = true;
						anim.CrossFade ("dash_001", 0.3f, PlayMode.StopSameLayer);
						transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);			
						Quaternion rotscape = Quaternion.LookRotation (poss - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, rotscape, Time.deltaTime);
						scapetimer -= Time.deltaTime;				
						
					}
					if (scapetimer < 0) {
						dasheffectobj.active = false;
						scapetimer = 0;					
					}
					//jumpback--------------------------
					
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
						anim.CrossFade ("jumpBack", 0.3f, PlayMode.StopSameLayer);
						transform.Translate (-Vector3.forward * Time.deltaTime * speed);
					}
					if (jumpbacktimer < 0) {					
						jumpbacktimer = 0;					
					}
					
					//slidetimer---------------------------------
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
				//reseta ataque reoma a animation se o atacipation for concluido
				if (!atacando && atacipationactiontime <=0 && wait > 0) {
					atacipationactiontime = 0;
					wait = 0;
				}
				//movetoback
				if (movetoback > 0) {
					anim.Stop ("dash_001");
					movetoback -= Time.deltaTime;
					transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
				}
				if (movetoback < 0) {
					movetoback = 0;
				}
				//ataques aleatorios base segindo
				if (control) {
					if (antecipationaction == 0) {
						// Close-range attackers wander toward pointtomove while farther than
						// distMin.
						if (randomattack == 0 || randomattack == 1) {
							
							if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0) {
								transform.Translate (Vector3.forward * speed * Time.deltaTime);
								anim.CrossFade ("dash_001", 0.3f, PlayMode.StopSameLayer);
								Quaternion lookOnLook = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
								transform.rotation = Quaternion.Slerp (myTransform.rotation, lookOnLook, rot * Time.deltaTime);
							}
						}
						if (randomattack == 2 || randomattack == 3) {
							// Long-range attackers caught inside distMin pick one of three at
							// random: escape, jump back, or a close-range Combo.
							if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
								int randomback = Random.Range (0, 3);
								Debug.Log (randomback);
								if (randomback == 0) {
									scapetimer = scapecooldown;
								}
								if (randomback == 1) {
									jumpbacktimer = jumpbackcooldown;
								}
								if (randomback == 2) {
									StartCoroutine (Combo ());
									atacando = true;
								}
							}
							
							
							if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
								transform.Translate (Vector3.forward * speed * Time.deltaTime);
								anim.CrossFade ("dash_001", 0.3f, PlayMode.StopSameLayer);
								Quaternion lookOnLook = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
								transform.rotation = Quaternion.Slerp (myTransform.rotation, lookOnLook, rot * Time.deltaTime);
							}
						}
					}
					//ataque atacipation start
					if (antecipationaction == 0) {
						if (invuneravel == 0 && scapetimer == 0) {				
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
								if (dist > 15 && dist < 20 && inattacktimer == 0) {
									if (wait == 0) {
										atacipationactiontime = atacipationactioncooldown [randomattack];
										atacando = true;
									}
									wait = 1;
								}
							}
							// Each attack launches only if its own timer is idle, which keeps a
							// second copy from stacking on a running one.
							if (atacando && atacipationactiontime < 0) {
								if (randomattack == 0 && combotimer == 0) {
									StartCoroutine (Combo ());
								}
								if (randomattack == 1 && kiblasttimer == 0) {
									StartCoroutine (Kiblast ());
								}
								if (randomattack == 2 && dashtimer == 0) {
									StartCoroutine (Dash ());
								}
								if (randomattack == 3 && especialtimer == 0) {
									StartCoroutine (Especial ());
								}
								atacipationactiontime = 0;
							}					
						}
						if (atacipationactiontime > 0) {
							anim.CrossFade ("dashStop", 0.3f, PlayMode.StopSameLayer);
							atacipationactiontime -= Time.deltaTime;
						}
					}
				}//control
				//rotação start
				if (control) {
					// Attacks 0 and 1 turn toward the player within distMax, and attacks 2 and 3
					// within 20 units. Turning is skipped while any run, stun or knockback-turn
					// timer is active.
					if (randomattack == 0 || randomattack == 1) {
						
						if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0) {
							if (dist < distMax) {
								if (Player != null)
									posplayer = Player.position + new Vector3 (3, 0, 3);
								Quaternion lookOnLook = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
								transform.rotation = Quaternion.Slerp (myTransform.rotation, lookOnLook, rotspeed * Time.deltaTime);
							}		
						}
					}
					if (randomattack == 2 || randomattack == 3) {
						if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0) {
							if (dist < 20) {
								if (Player != null)
									posplayer = Player.position + new Vector3 (3, 0, 3);
								Quaternion lookOnLook = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
								transform.rotation = Quaternion.Slerp (myTransform.rotation, lookOnLook, rotspeed * Time.deltaTime);
							}		
						}
					}
					//rotação na antecipation
					if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0) {	
						if (atacipationactiontime > 0) {
							if (Player != null)
								posplayer = Player.position + new Vector3 (3, 0, 3);	
							Quaternion lookOnLook = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, lookOnLook, rotspeed * Time.deltaTime);
						}
					}
				}//control	
			}//control
		}//destroyed
	}
	//rodar no solo aps tomar impacto
	public IEnumerator OnTriggerEnter (Collider colliderTrigger)
	{
		int hits = 0;
		//isca de morte
		if(colliderTrigger.gameObject.tag =="DeadZone"){
			if(hits <1){
						hits++;				
						inimigosmortos++;
						PlayerPrefs.SetInt("InimigosMortos",inimigosmortos);
						Destroy(this.gameObject,1);
					}
		}//DeadZone
		if (rodaraocolidirTime == 0) {
			// A "Fire" contact turns the enemy to a random yaw within 50° of hitrot's yaw and
			// blocks further turns until rodaraocolidirTime runs out.
			if (colliderTrigger.tag == "Fire") {
				rodaraocolidirTime = rodaraocolidirCooldown;
				Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
				transform.rotation = Quaternion.Euler(transform.rotation.x,Random.Range(hitrot.eulerAngles.y -50 ,hitrot.eulerAngles.y +50),transform.rotation.z);
			}
		}
		if (Berserker == 0) {
			if (scapetimer == 0) {
				if (hits == 0) {					
					// A stun is not checked against invuneravel. It costs one resistencia and half
					// the usual knockback but no vida.
					if (colliderTrigger.gameObject.name == "KiBlastStun") {
						if (resistencia > 0) {
							anim.CrossFade ("Hit", 0.3f, PlayMode.StopSameLayer);
						}
						if (resistencia <= 0) {
							anim.CrossFade ("caidopreaction", 0.3f, PlayMode.StopSameLayer);
						}
						resistencia -= 1;
						hits++;
						movetoback = movetobackcooldown [0] / 2;
					}
				}
			}				
		}				
		//hits
		if (invuneravel == 0) {
			//punch					
			if (Berserker == 0) {
				if (scapetimer == 0) {
					if (hits == 0) {
						// Example: with resistenciavalue 6, a first punch leaves 2 and a second
						// leaves -2, which triggers a knockdown. The resistencia loss and
						// knockback land only after the 1-second wait.
						if (colliderTrigger.gameObject.name == "ImpulsePunch") {
							control = false;
							if (resistencia > 0) {
								anim.CrossFade ("Hit_001", 0.3f, PlayMode.StopSameLayer);
							}
							if (resistencia <= 0) {
								anim.CrossFade ("caidopreaction", 0.3f, PlayMode.StopSameLayer);
							}
							vida -= 1;
							hits++;
							yield return new WaitForSeconds(1);
							control = true;
							resistencia -= 4;
							movetoback = movetobackcooldown [0];
						}
					}
				}			
			}				
			//kiblat
			if (Berserker == 0) {
				if (scapetimer == 0) {
					if (hits == 0) {					
						if (colliderTrigger.gameObject.name == "ImpulseKiblast") {
							
							if (resistencia > 0) {
								anim.CrossFade ("Hit", 0.3f, PlayMode.StopSameLayer);
							}
							if (resistencia <= 0) {
								anim.CrossFade ("caidopreaction", 0.3f, PlayMode.StopSameLayer);
							}
							resistencia -= 1;
							vida -= 1;
							hits++;
							movetoback = movetobackcooldown [0];
						}
					}			
				}	
			}//powerpunch		

			if (hits == 0) {
				// An especial hit ignores Berserker and escape. It cancels every attack and run
				// timer and uses the stronger knockback at index 1.
				if (colliderTrigger.gameObject.name == "ImpulseEspecial") {
					dashtimer = 0;
					combotimer = 0;
					especialtimer = 0;
					kiblasttimer = 0;
					scapetimer = 0;
					dasheffectobj.active = false;
					Berserker = 0;
					atacando = false;
					if (resistencia > 0) {
						anim.CrossFade ("HitImpact", 0.3f, PlayMode.StopSameLayer);
					}
					resistencia -= 4;
					vida -= 1;
					hits++;
					movetoback = movetobackcooldown [1];
				}
			}
		}
		
	}
	//------------------------------------------------------------------------------
	//combomove
	public IEnumerator Combo ()
	{
		yield return new WaitForSeconds(1);
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	/// <summary>
	/// Spawns comboObj as a child at target, then throws four alternating punches at 5× speed. Each
	/// effect shows for 0.1 seconds after a 0.1-second delay, then a new attack is chosen and
	/// atacando and wait are cleared.
	/// </summary>
	public IEnumerator Punchs ()
	{		
		combotimer = 0;		
		int randanim = 0;
		if (control && invuneravel == 0) {
			GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = this.transform;
		}
		for(int r =0;r <4;r++){
			speedbody.active = false;
			if (r == 0) {
				anim.Play("SocoR_001",PlayMode.StopSameLayer);
				anim["SocoR_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if (r == 1) {
				anim.Play("SocoL_001",PlayMode.StopSameLayer);
				anim["SocoL_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if (r == 2) {
				anim.Play("SocoR_001",PlayMode.StopSameLayer);
				anim["SocoR_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if (r == 3) {
				anim.Play("SocoL_001",PlayMode.StopSameLayer);
				anim["SocoL_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}

			yield return new WaitForSeconds(0.1f);
			punchseffects[r].active = false;
			Debug.Log (randanim);
		}
		speedbody.active = true;

		randomattack = Random.Range (0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;		
	}

	//KINEBLAST--------------------------------------------------------------------------
	public IEnumerator Kiblast ()
	{
		// Setting antecipationaction pauses the wander and anticipation blocks in FixedUpdate
		// until it counts down.
		antecipationaction = antecipationactioncooldown;
		anim.CrossFade ("Kiblast", 0.3f, PlayMode.StopSameLayer);
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		// The projectile spawns only after the full cooldown, and only if the enemy is not stunned
		// or protected by then.
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0) {
			Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
		}
		randomattack = Random.Range (0, 4);
		wait = 0;		
	}

	//ESPECIAL--------------------------------------------------------------------------
	public IEnumerator Especial ()
	{
		antecipationaction = antecipationactioncooldown;
		// Berserker starts with the wave and makes the enemy ignore most hits while it lasts.
		Berserker = Berserkercooldown;
		anim.CrossFade ("BurstWave", 0.3f, PlayMode.StopSameLayer);
		anim["BurstWave"].speed = 2;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control && invuneravel == 0) {
			Instantiate (especialObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(especialcooldown);
		randomattack = Random.Range (0, 4);
		wait = 0;		
	}

	//DASH--------------------------------------------------------------------------
	public IEnumerator Dash ()
	{
		// After a 1-second wind-up, starts the dash run with Berserker active.
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Dash finisher: spawns dashObj at target, then after 0.5 seconds resets the attack state and
	/// picks a new attack.
	/// </summary>
	public IEnumerator AttackPunch ()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2;
		if (control && invuneravel == 0) {
			Instantiate (dashObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(0.5f);
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;		
		dasheffectobj.active = false;
		randomattack = Random.Range (0, 4);
	}	

	/// <summary>
	/// Empty hook that FixedUpdate calls on every step while vida is at or below zero.
	/// </summary>
	public virtual void MenosVida ()
	{
	}

	public virtual void Main ()
	{
	}

}
