/*
 * Drives one enemy on each physics step as a set of countdown timers: combo, dash, ki blast,
 * special, escape, jump-back, knockback, stun and invulnerability values are decremented, clamped
 * at zero, and read by the move, face and attack blocks that follow. An attack starts with a
 * windup (atacipationactiontime) that begins when the player is in range for the current
 * randomattack. When the windup ends, the code calls Combo or starts Kiblast, Dash or Especial,
 * and these set the timers that FixedUpdate then runs down. FixedUpdate starts Punchs and
 * AttackPunch when the combo or dash rays touch something or the player is within 2 units.
 * OnTriggerEnter lowers vida and resistencia and sets knockback, and resistencia dropping below
 * zero starts a stun followed by an escape. Timer values are copied each step into the sibling
 * EnemyAnimator's timers array, and the kill count is shared through PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class BlackEnemyAnimatorNew1 : MonoBehaviour {
	/// <summary>
	/// Sets the turn between rays of the combo and dash ray fans: 11 rays 5 degrees apart sweep 50
	/// degrees from targetray's forward, toward its right when seen from above.
	/// </summary>
	public BlackEnemyAnimatorNew1() {
		stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	}
	public bool control;
	public bool atacando;
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Stagger points. Hits subtract 1 or 4, and going below zero starts a stun of
	/// resistenciacooldown seconds, refills this to resistenciavalue and grants invunecooldown
	/// seconds of invulnerability.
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
	/// Knockback durations: [0] for punch and ki blast hits (halved for KiBlastStun), [1] for
	/// ImpulseEspecial, so at least two entries are needed.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Windup seconds indexed by randomattack, which runs from 0 to 3, so at least four entries are
	/// needed.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Set to 1 once a windup has started for the current approach, so it is not restarted each
	/// step; cleared when the player leaves range or an attack coroutine finishes.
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
	public  float slidecooldown;
	/// <summary>
	/// While above zero, forces invuneravel to 0 each step and makes the punch, ki blast and stun
	/// triggers ignore hits; ImpulseEspecial still lands and clears it.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	public bool destroyed;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	/// <summary>
	/// Rolled from 0 to 3 after each attack: 0 combo, 1 ki blast, 2 dash, 3 special. Types 0 and 1
	/// close in and attack under distMin; 2 and 3 attack between 15 and 20 units.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	public Quaternion stepAngle;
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
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 until a fall starts, then latched to 1 (tip forward) or 2 (tip backward), so a fall keeps
	/// one direction.
	/// </summary>
	public int caidoDirection;
	/// <summary>
	/// Unity runs this as a coroutine. The integer Random.Range excludes its maximum, so
	/// randomattack is 0 to 3, and the first roam point lies within 15 units of the player on x and
	/// z. control stays off for 2 seconds, during which FixedUpdate zeroes the attack timers.
	/// </summary>
	public virtual IEnumerator Start () {
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion=transform.eulerAngles;
		InitialRotaion.y=Random.Range(0, 360);
		transform.eulerAngles=InitialRotaion;
		resistencia=resistenciavalue;
		destroyedObj.active=false;
		dasheffectobj.active=false;
		randomattack=Random.Range (0, 4);
		pointtomove = new Vector3 (Random.Range (Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range (Player.position.z - 15, Player.position.z + 15));
		inimigosmortos=PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
	}
	public virtual void FixedUpdate(){
		bool owe=true;
		// Copies the timers before this step changes them, so the animator sees the previous
		// step's values; index 0 is not written and movetoback fills both 8 and 9.
		GetComponent<EnemyAnimator> ().timers [1] = combotimer;
		GetComponent<EnemyAnimator> ().timers [2] = dashtimer;
		GetComponent<EnemyAnimator> ().timers [3] = kiblasttimer;
		GetComponent<EnemyAnimator> ().timers [4] = especialtimer;
		GetComponent<EnemyAnimator> ().timers [5] = scapetimer;
		GetComponent<EnemyAnimator> ().timers [6] = recomporresisttimer;
		GetComponent<EnemyAnimator> ().timers [7] = dist;
		GetComponent<EnemyAnimator> ().timers [8] = movetoback;
		GetComponent<EnemyAnimator> ().timers [9] = movetoback;
		GetComponent<EnemyAnimator> ().timers [10] = jumpbacktimer; 
		inimigosmortos=PlayerPrefs.GetInt("InimigosMortos");
		// While control is off, attack and escape timers are zeroed and the attacking flag is
		// released so nothing stays queued through the start delay, a stagger or a fall.
		if(!control){;
		dashtimer = 0;
		combotimer = 0; 
		especialtimer = 0;
		scapetimer = 0;
		kiblasttimer = 0;
		atacando = false;
		}
		myTransform = transform;
		disttopoint = Vector3.Distance (myTransform.position, pointtomove);
		// Unless falling, the enemy is held at height -1.53 every step, so movement only changes x
		// and z.
		if(!(caindo)){
			float kb = -1.53f;
			Vector3 on = transform.position;
			on.y = kb;
			transform.position=on;
		}
		int or = 0;
 		// Except while falling, zeroing the x and z rotation components keeps the enemy upright,
 		// leaving only its heading.
 		Quaternion sk= transform.rotation;
		if(!caindo)sk.z= or;
		transform.rotation=sk;
		int add = 0;
		Quaternion and= transform.rotation;
		if(!caindo)and.x= add;
		transform.rotation=and;
		// While falling, control stays off. With no knockback running, the enemy tips and slides
		// forward. With knockback, or once destroyed, it tips and slides backward, and movetoback
		// is held at 1 so that branch keeps running.
		if(caindo){
			this.control=false;
			caindoRotation.y=transform.rotation.y;
			caindoRotation.z=transform.rotation.z;
			if(this.movetoback==0){
				if(this.caidoDirection==0)
					this.caidoDirection=1;
				if(this.caidoDirection==1){
					float forwardTilt= Mathf.Lerp(transform.eulerAngles.x,caindoRotation.x,Time.deltaTime*this.speed/2);
					Vector3 fallAngles= transform.eulerAngles;
					fallAngles.x=forwardTilt;
					transform.eulerAngles=fallAngles;
					transform.Translate(Vector3.forward * Time.deltaTime * this.speed);
				}
			}
			if(this.movetoback>0 || destroyed==owe){
				if(this.caidoDirection==0)
					this.caidoDirection=2;
				if(this.caidoDirection==2){;
				this.movetoback=1;
				float backwardTilt= Mathf.LerpAngle(transform.eulerAngles.x,-caindoRotation.x,Time.deltaTime*this.speed/2);
				Vector3 fallAngles= transform.eulerAngles;
				fallAngles.x=backwardTilt;
				transform.eulerAngles=fallAngles;
				transform.Translate(Vector3.back * Time.deltaTime * this.speed);
				}
			}
		}	
		// A local vector that hides the target field; the ray fans below rotate it, so each step
		// starts again from targetray's forward.
		Vector3 target = this.targetray.forward; 
		RaycastHit stepHit = new RaycastHit(); 
		// MenosVida is called on every step while vida stays at or below zero, not just once.
		if(vida<=0){
			this.MenosVida();
			destroyed=true;
		}
		// Once destroyed, the enemy keeps drifting backward at movetobackforce and the whole
		// non-destroyed block below is skipped.
		if(destroyed){
			control=false;
			destroyedObj.active=true;
			transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);
			dist=0;
		}
		// Within 10 units of its roam point, a new one is picked inside a 50-unit radius around
		// the world origin, not the player, at the player's height.
		if(!(this.disttopoint>=10)){
			pointtomove = Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		};
		if(!this.destroyed){
			// dist stays frozen during a stun, because it is refreshed only while
			// recomporresisttimer is 0.
			if (Player != null && recomporresisttimer == 0 && destroyed == false)
					dist = Vector3.Distance (myTransform.position, Player.position);
			// For example, with resistenciavalue 3, one ImpulseEspecial hit (-4) leaves -1 and
			// starts the stun at once.
			if (resistencia < 0) {
				Debug.Log("aaaaaa");
					recomporresisttimer = resistenciacooldown;
					resistencia = resistenciavalue;
					invuneravel = invunecooldown;
			}
			if(!(recomporresisttimer <= 0)){;
				recomporresisttimer -= Time.deltaTime;
				control=false;
			};
			// When the stun ends, the enemy takes a random heading and escapes toward a point 1
			// unit ahead of it along that heading.
			if(!(recomporresisttimer >= 0)){;
				int equ = Random.Range (0, 360);
				Vector3 our = transform.eulerAngles;
				our.y = equ; 
				transform.eulerAngles = our;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward;
				poss *= 50;
				control=true;
			};
			// Invulnerability cancels atacando, and while it is nonzero the combo and dash timers
			// below do not run.
			if(!(invuneravel <= 0)){;
				atacando=false;
				invuneravel -= Time.deltaTime;
			};
			if(!(invuneravel >= 0)){;
				invuneravel=0;
			};
			if(control){;
				if(!(antecipationaction <= 0)){;
				antecipationaction-= Time.deltaTime;
				};
				if(!(antecipationaction >= 0)){;
				antecipationaction= 0;
				};
				
				if(!(inattacktimer <= 0)){;
				inattacktimer-=Time.deltaTime;
				};
				if(!(inattacktimer >= 0)){;
				inattacktimer=0;
				};
			};
			if(control){
				if(this.invuneravel==0){
					// During a combo the enemy walks forward and casts the fan of 1-unit rays. The
					// first hit starts Punchs and stops further casts. With no hit but the player
					// within 2 units, combotimer is pushed to -0.1, so the check after this block
					// starts Punchs in this same step.
					if (!(combotimer <= 0)){
						combotimer -= Time.deltaTime;
						int t=0;
						 if(Player!=null)
             				posplayer = Player.position;
						newdist =Vector3.Distance(this.transform.position, posplayer);
						if(t==0)
							transform.Translate (Vector3.forward * Time.deltaTime * this.speed);
						for(int i=0;i<11;i++){
							Debug.DrawRay (this.targetray.position, target * 1, Color.yellow);  // Show the ray in the editor
							if (t==0){
								//HIT
								if (Physics.Raycast (this.targetray.position, target, out stepHit, 1, layermask)) {
									StartCoroutine(Punchs());
									t=1;
								}
								target = stepAngle * target;
							}
						}


						if(t==0 && !(this.newdist>=2)){
							combotimer=-0.1f;
							t=1;
						}
					};
					// Reached when the close-range shortcut fires or the combo runs out; Punchs
					// clears combotimer as well.
					if(!(combotimer >= 0)){;
						wait=0;
						StartCoroutine(Punchs());
						combotimer=0;
					};
				};
				if(!(kiblasttimer <= 0)){;
				kiblasttimer-=Time.deltaTime;
				};
				if(!(kiblasttimer >= 0)){;
				atacando=false;
				kiblasttimer=0;
				};
				if( this.invuneravel==0){
				// The same fan as the combo, but with rays of length raydist and movement at
				// dashspeed. Casts stop after the first hit, while the vector keeps turning. A
				// hit, or the player within 2 units, ends the dash in AttackPunch.
				if(!(dashtimer <= 0)){;
					this.dasheffectobj.active=true;
					dashtimer-=Time.deltaTime;
					transform.Translate (Vector3.forward * Time.deltaTime * this.dashspeed);
					
					int t=0;
		if(Player!=null)
             posplayer = Player.position;
		newdist =Vector3.Distance(transform.position, posplayer);
		for(int i=0;i<11;i++){
			Debug.DrawRay(targetray.position, target * raydist, Color.green);// Show the ray in the editor
                                                                                                              
			if(t==0)
			if(Physics.Raycast(targetray.position,target, out stepHit, raydist,layermask)){
				StartCoroutine (AttackPunch ());
				t=1;
			}
			target = stepAngle * target;
		};
		if(t==0 && !(newdist>=2)){
			dashtimer=-0.1f;
			t=1;
		};
				}
				if(!(dashtimer >= 0)){;
					dasheffectobj.active=false;;
					wait=0;
					StartCoroutine(AttackPunch());
					dashtimer=0;
				};
				}
				if(!(especialtimer <= 0)){;
				especialtimer-=Time.deltaTime;
				};
				if(!(especialtimer >= 0)){;
				atacando=false;
				especialtimer=0;
				};
				if(!(rodaraocolidirTime <= 0)){;
				 rodaraocolidirTime-= Time.deltaTime;
				 };
				 if(!(rodaraocolidirTime >= 0)){;
					 rodaraocolidirTime = 0;
					};
				if(!(Berserker <= 0)){;
				invuneravel=0;
				Berserker-=Time.deltaTime;
				};
				if(!(Berserker >= 0)){;
				Berserker=0;
				};
				// The escape advances only while no attack or jump-back timer is running;
				// otherwise scapetimer pauses. It turns toward poss at a Slerp factor of
				// Time.deltaTime.
				if(!(scapetimer <= 0)){;
					if(combotimer==0 && dashtimer==0 && especialtimer==0 && jumpbacktimer==0 && kiblasttimer==0){
					dasheffectobj.active=true;
				transform.Translate (Vector3.forward * Time.deltaTime * this.dashspeed);
				Quaternion look= Quaternion.LookRotation(poss - myTransform.position, transform.up  * Time.deltaTime);
				transform.rotation = Quaternion.Slerp (myTransform.rotation, look, Time.deltaTime);
				scapetimer-= Time.deltaTime;
				}
				};
				if(!(scapetimer >= 0)){;
				dasheffectobj.active=false;;
				scapetimer=0;
				};
				// Leaving the square from -25 to 25 on x or z cancels a jump back, so it does not
				// carry the enemy further out.
				if(!(this.transform.position.x<=25)){;
				this.jumpbacktimer=0;
				}			
				if(!(this.transform.position.z<=25)){;
				this.jumpbacktimer=0;
				}			
				if(!(this.transform.position.x>=-25)){;
				this.jumpbacktimer=0;
				}			
				if(!(this.transform.position.z>=-25)){;
				this.jumpbacktimer=0;
				};
				if(!(jumpbacktimer <= 0)){;
				jumpbacktimer-=Time.deltaTime;
				transform.Translate (-Vector3.forward * Time.deltaTime * this.speed);
				};
				if(!(jumpbacktimer >= 0)){;
				jumpbacktimer=0;
				};
				// A slide moves forward at five times its remaining value, so it slows as it runs
				// out. It pauses only while both combo and dash timers are running.
				if(!(slide <= 0)){;
				if(this.combotimer==0 || this.dashtimer==0){
					transform.Translate (Vector3.forward * Time.deltaTime * this.slide*5);
					slide-=Time.deltaTime;
				}
				}
				if(!(slide >= 0)){;
				slide=0;
				atacando=false;
				};
			};
			// Once not attacking and the windup is over, a leftover wait flag is cleared so a new
			// windup can start.
			if(!this.atacando){;
				if(!(atacipationactiontime > 0)){;
				if(this.wait>0){
				atacipationactiontime=0;
				wait=0;
				}
				};
				if(!(atacipationactiontime > 0)){;
				atacipationactiontime=0;
				};
			};
			if(!(this.movetoback<=0)){;
				this.movetoback-=Time.deltaTime;
				transform.Translate (-Vector3.forward * this.movetobackforce * Time.deltaTime);
			};
			// True only on the step movetoback goes negative: the knockback ends and
			// EnemyAnimator's hit flags are cleared.
			if(!(this.movetoback>=0)){;
				this.movetoback=0;
				this.GetComponent<EnemyAnimator>().hit=false;
				this.GetComponent<EnemyAnimator>().hit1=false;
				this.GetComponent<EnemyAnimator>().hitImpact=false;
			};
			// Movement runs only while no anticipation pause (antecipationaction) is active.
			if(control && antecipationaction==0){;
				if(randomattack==0 || randomattack==1)
				if(!atacando && invuneravel==0 && inattacktimer==0 && dist > distMin && scapetimer==0 && slide==0){
				transform.Translate (Vector3.forward * speed * Time.deltaTime);
				Quaternion newlook= Quaternion.LookRotation(pointtomove - myTransform.position, transform.up  * Time.deltaTime );
				transform.rotation=Quaternion.Slerp(myTransform.rotation,newlook,this.rot*Time.deltaTime);
				};
				// Types 2 and 3 keep their distance. When the player comes within distMin with
				// everything idle, one of three reactions is rolled: escape, jump back or a combo.
				if(randomattack==2 || randomattack==3){
                	if(!atacando && invuneravel==0 && inattacktimer==0 && dist < distMin && scapetimer==0 && jumpbacktimer==0 && slide==0 && combotimer==0 && dashtimer==0 && especialtimer==0 && kiblasttimer==0){
                    	int escapetimer=0;
                    	if(escapetimer==0){
                        	int randanim= Random.Range(0,3);
                        	Debug.Log(randanim);
                        	if(randanim==0){
                            	scapetimer=scapecooldown;
                        	} if(randanim==1){
                            	jumpbacktimer=jumpbackcooldown;
                        	} if(randanim==2){
                            	atacando =true;
                            	Combo();
                        	}
                        	escapetimer+=1;
                        	Debug.Log(escapetimer);
                    	}
                	}
                	if (!atacando && invuneravel==0 && inattacktimer==0 && dist > distMin && scapetimer==0 && jumpbacktimer==0 && slide==0){
                    	transform.Translate (Vector3.forward * speed  * Time.deltaTime);
                    	Quaternion meulook= Quaternion.LookRotation(pointtomove - myTransform.position, transform.up  * Time.deltaTime);
                    	transform.rotation=Quaternion.Slerp(myTransform.rotation,meulook,this.rot*Time.deltaTime);
                	};
            	};
			};
			if(control && antecipationaction==0){;
				if(this.invuneravel==0 && this.scapetimer==0){
					// A windup starts only when none is pending. For types 0 and 1 the player must
					// be nearer than distMin; out of range, wait and atacando are reset on every
					// step.
					if(atacipationactiontime==0)
					if(randomattack==0 || randomattack==1)
					if(!(dist>=distMin)){;
						Debug.Log("area1");
						if(inattacktimer==0){
							if(wait==0){
							atacipationactiontime=atacipationactioncooldown[randomattack];
							atacando=true;
								Debug.Log("area2");
						}
						wait=1;
						Debug.Log("area3");
						}
					} else {
						wait=0;
						atacando=false;
					};

					
					if(atacipationactiontime==0)
					if(randomattack==2 || randomattack==3)
					if(!(dist<=15) && !(dist>=20)){;
						Debug.Log("area1");
						if(inattacktimer==0){
							if(wait==0){
							atacipationactiontime=atacipationactioncooldown[randomattack];
							atacando=true;
								Debug.Log("area2");
						}
						wait=1;
						Debug.Log("area3");
						}
					} else {
						wait=0;
						atacando=false;
					};
					

					// The windup counts down below and the attack fires on the step after it goes
					// negative, because the range checks above skip while it is nonzero. If
					// another timer is still running, nothing fires, but the windup is still
					// cleared.
					if(atacando && !(atacipationactiontime >= 0)){;
						if(randomattack==0 && kiblasttimer==0 && dashtimer==0 && especialtimer==0 && jumpbacktimer==0 && scapetimer==0 && combotimer==0)
						Combo();
						if(randomattack==1 && combotimer==0 && dashtimer==0 && especialtimer==0 && jumpbacktimer==0 && scapetimer==0 && kiblasttimer==0)
						StartCoroutine(Kiblast());
						if(randomattack==2 && combotimer==0 && kiblasttimer==0 && especialtimer==0 && jumpbacktimer==0 && scapetimer==0 && dashtimer==0)
						StartCoroutine(Dash());
						if(randomattack==3 && combotimer==0 && kiblasttimer==0 && dashtimer==0 && jumpbacktimer==0 && scapetimer==0 && especialtimer==0)
						StartCoroutine(Especial());
						atacipationactiontime=0;
					};
				};
					if(!(atacipationactiontime <= 0)){;
					atacipationactiontime-=Time.deltaTime;
					};
			};
			// Turns toward the player. Types 0 and 1 turn within distMax, types 2 and 3 within 20
			// units, and any type turns while a windup counts down after atacando has been
			// cleared. A Fire bounce (rodaraocolidirTime) pauses all three.
			if(control){;
				if(randomattack==0 || randomattack==1)
				if(invuneravel==0 && rodaraocolidirTime==0 && inattacktimer==0 && scapetimer==0 && dashtimer==0 && combotimer==0 &&!(dist>=distMax)){;
				Quaternion newlook= default(Quaternion);
				 if(Player!=null)
				newlook= Quaternion.LookRotation(Player.position - myTransform.position, transform.up  * Time.deltaTime);
				transform.rotation=Quaternion.Slerp(myTransform.rotation,newlook,rotspeed*Time.deltaTime);
				};
				if(randomattack==2 || randomattack==3)
				if(invuneravel==0 && rodaraocolidirTime==0 && inattacktimer==0 && scapetimer==0 && dashtimer==0 && combotimer==0 && !(dist>=20)){;
				Quaternion meulook= default(Quaternion);
				if(Player!=null)
				meulook= Quaternion.LookRotation(Player.position - myTransform.position, transform.up  * Time.deltaTime);
				transform.rotation=Quaternion.Slerp(myTransform.rotation,meulook,rotspeed*Time.deltaTime);
				};
				if(!atacando && invuneravel==0 && rodaraocolidirTime==0 && inattacktimer==0 && !(atacipationactiontime<=0)){;
				Quaternion look= default(Quaternion);
				if(Player!=null)
				look= Quaternion.LookRotation(Player.position - myTransform.position, transform.up  * Time.deltaTime);
				transform.rotation=Quaternion.Slerp(myTransform.rotation,look,rotspeed*Time.deltaTime);
				};
			};
		};
}
	/// <summary>
	/// Unity runs this as a coroutine on each trigger entry. hits is a one-hit latch: each damaging
	/// branch needs it at 0 and sets it to 1, so at most one of them lands per entry, and
	/// overlapping entries are ignored until it is cleared.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter (Collider colliderTrigger){
		int hitsAtEntry=hits;
		// caindo gates a fall so it counts once. A fall adds one kill, saves it, and destroys the
		// enemy 1 second later while it tips over.
		if(colliderTrigger.gameObject.tag=="DeadZone" && !caindo){
			hits+=1;
			inimigosmortos+=1;
			PlayerPrefs.SetInt("InimigosMortos",inimigosmortos);
			caindo=true;
			GameObject.Destroy(this.gameObject,1);
		}
		// On touching Fire, picks a heading within 50 degrees either side of hitrot's yaw and
		// blocks further Fire turns for rodaraocolidirCooldown seconds.
		if(rodaraocolidirTime==0 && colliderTrigger.tag == "Fire"){;
				rodaraocolidirTime = rodaraocolidirCooldown;
				Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
				transform.rotation = Quaternion.Euler(transform.rotation.x,Random.Range(hitrot.eulerAngles.y - 50,hitrot.eulerAngles.y + 50),transform.rotation.z);
		};
		// KiBlastStun has no invulnerability check. It only drains one resistencia point and gives
		// a half-length knockback.
		if(Berserker==0 && scapetimer==0 && hits==0 && colliderTrigger.gameObject.name== "KiBlastStun" ){;
				resistencia-=1;
		hits=1;
			movetoback=movetobackcooldown[0]/2;
		};
		if(this.invuneravel==0){;
			// The punch takes control away for 1 second before resistencia and knockback are
			// applied. Because the rest of this coroutine waits behind that yield, hits stays 1
			// for about 1.05 seconds.
			if(Berserker==0 && scapetimer==0 && hits==0 && colliderTrigger.gameObject.name== "ImpulsePunch" ){;
		this.control=false;
				vida-=1;
			hits=1;
			this.GetComponent<EnemyAnimator>().hit1=true;
			yield return new WaitForSeconds(1);
			this.control=true;
			resistencia-=4;
				movetoback=movetobackcooldown[0];
			};
			if(Berserker==0 && scapetimer==0 && hits==0 && colliderTrigger.gameObject.name== "ImpulseKiblast" ){;
				resistencia-=1;
				vida-=1;
				hits=1;
			this.GetComponent<EnemyAnimator>().hit=true;
				movetoback=movetobackcooldown[0];
			};
			// ImpulseEspecial ignores Berserker and scapetimer, cancels every attack and the
			// escape, and uses the longer knockback movetobackcooldown[1].
			if(hits==0 && colliderTrigger.gameObject.name== "ImpulseEspecial" ){;
				dashtimer=0;
				combotimer=0;
				especialtimer=0;
				kiblasttimer=0;
				scapetimer=0;
				this.dasheffectobj.active = false;
				this.Berserker=0;
				atacando=false;
				resistencia-=4;
				vida-=1;
				hits=1;
			this.GetComponent<EnemyAnimator>().hitImpact=true;
				movetoback=movetobackcooldown[1];
			};
		};
		// Other hits are accepted again 0.05 seconds after the trigger that took the hit.
		yield return new WaitForSeconds(0.05f);
		if(hits>hitsAtEntry)hits=0;
	}
	/// <summary>
	/// Fills combotimer so FixedUpdate walks forward and casts rays until a hit, the player within
	/// 2 units, or the timer running out starts Punchs. inattacktimer holds off new windups and
	/// movement meanwhile.
	/// </summary>
	public virtual void Combo () {
		combotimer=combocooldown;
		inattacktimer=combotimer;
	}
	/// <summary>
	/// Spawns the combo object as a child only if control is on and the enemy is not invulnerable.
	/// The four punch effects then show in turn, each after 0.1 seconds and for 0.1 seconds, about
	/// 0.8 seconds in all, with speedbody hidden, so punchseffects needs at least four entries. A
	/// new attack type is rolled 0.5 seconds before atacando and wait are released.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo=true;
		int randanim;
				randanim = 0;
				if(control==true && invuneravel==0){;
				//Instancia a objeto de combate corpo a corpo
				GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
				//Coloca o objeto como filho do inimigo
				combo.transform.parent = transform;
				};
		int r = 0;
		while (r < 4) {
			speedbody.active=false;
			if(r==0){;
			yield return new WaitForSeconds(0.1f);
			this.punchseffects[r].active = true;
			};
			if(r==1){;
			yield return new WaitForSeconds(0.1f);
			this.punchseffects[r].active = true;
			};
			if(r==2){;
			yield return new WaitForSeconds(0.1f);
			this.punchseffects[r].active = true;
			};
			if(r==3){;
			yield return new WaitForSeconds(0.1f);
			this.punchseffects[r].active = true;
			};
			yield return new WaitForSeconds(0.1f);
			this.punchseffects[r].active = false;
			Debug.Log(randanim);
			r++;
		};
        speedbody.active=true;
				randomattack=Random.Range (0, 4);
			yield return  new WaitForSeconds(0.5f);
			atacando=false;
		GetComponent<EnemyAnimator>().combo=false;
		wait=0;
	}
	/// <summary>
	/// antecipationaction pauses movement and new windups, and inattacktimer holds them off for
	/// kiblastcooldown seconds. After that the projectile spawns at the target object's pose
	/// without a parent, and only if control is on and the enemy is not invulnerable by then.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		antecipationaction=antecipationactioncooldown;
				kiblasttimer=kiblastcooldown;
			inattacktimer=kiblastcooldown;
		yield return  new WaitForSeconds(kiblastcooldown);
				if(control==true && invuneravel==0){;
				GameObject combo = (GameObject)Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
				};
				randomattack=Random.Range (0, 4);
		wait=0;
	}
	/// <summary>
	/// Berserker makes the enemy ignore most hits for Berserkercooldown seconds. especialObj spawns
	/// 1 second in, and the animator flag ends after especialcooldown seconds in total.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		antecipationaction=antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial=true;
			Berserker=Berserkercooldown;
			especialtimer=especialcooldown;
			inattacktimer=especialcooldown;
		yield return new WaitForSeconds(1);
				if(control==true && invuneravel==0){;
				GameObject especial = (GameObject)Instantiate(especialObj, target.transform.position, target.transform.rotation);
				};
		yield return new WaitForSeconds(especialcooldown-1);
				randomattack=Random.Range (0, 4);
		GetComponent<EnemyAnimator> ().especial = false;
		wait=0;
	}
	/// <summary>
	/// After 1 second of anticipation, fills dashtimer and Berserker. FixedUpdate then drives the
	/// rush and its ray checks, and AttackPunch ends it.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		antecipationaction=antecipationactioncooldown;
		yield return new WaitForSeconds(1);
				Berserker=Berserkercooldown;
				dashtimer=dashcooldown;
				inattacktimer=dashcooldown;
	}
	/// <summary>
	/// Clearing dashtimer first stops the rush. After 0.5 seconds, the windup, atacando, wait and
	/// the dash effect are reset and a new attack type is rolled.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction=antecipationactioncooldown;
		//Apaga a variavel do tempo para a proxima ataque
			dashtimer = 0;
			GetComponent<EnemyAnimator>().powerPunch = true;
			if(control==true && invuneravel==0){;
			//Instancia a objeto de combate corpo a corpo
			GameObject combo = (GameObject)Instantiate(dashObj, target.transform.position, target.transform.rotation);
			};
			yield return new WaitForSeconds(0.5f);
			GetComponent<EnemyAnimator>().powerPunch = false;			
			atacipationactiontime=0;
			atacando=false;
		wait=0;
				dasheffectobj.active=false;
				randomattack=Random.Range (0, 4);
	}
	/// <summary>
	/// Does nothing here; FixedUpdate calls it on each step while vida is at or below zero, so an
	/// override runs just as often.
	/// </summary>
	public virtual void MenosVida () {
	}
	public virtual void Main () {
	}
}
