/*
 * Drives a boss enemy every physics step. It wanders toward patrol points, winds up one of four
 * attacks chosen by randomattack, runs that attack on countdown timers, and reacts to trigger hits
 * with knockback, recovery and death. FixedUpdate works as one state machine: most actions are
 * float timers that count down and fire a finishing step when they drop below zero, and most
 * actions start only while the other timers read exactly zero. The coroutines set those timers,
 * and when they end they clear atacando and wait and reroll randomattack, which hands the choice
 * back to FixedUpdate. Timer values and hit or attack flags are written into the
 * EnemyAnimatorAdventure component on the same object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KidBuuEnemyAnimatorAdventureBoss : MonoBehaviour
{
	/// <summary>
	/// While false, FixedUpdate skips approach, attacks and most countdowns. Each step sets it true
	/// once InicialAnimAdventureMode is inactive, and later lines set it false again while falling,
	/// recovering or destroyed.
	/// </summary>
	public bool control;
	public bool atacando;
	/// <summary>
	/// Each ImpulsePunch, ImpulseKiblast or ImpulseEspecial hit takes one; at zero or below the
	/// boss is destroyed.
	/// </summary>
	public int vida;
    public Transform Player;
	public Transform myTransform;	
	public Animator anim;
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// KiBlastStun and ImpulseKiblast lower it by 1, and ImpulsePunch and ImpulseEspecial by 4.
	/// Below zero it refills and recovery starts. Example: with resistenciavalue 5, two punches
	/// give 1 and then -3, so the second punch triggers recovery.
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
	public GameObject especialObjAnim;
	public float movetoback;
	/// <summary>
	/// Knockback lengths: index 0 for punch and kiblast hits (halved for KiBlastStun), index 1 for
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
	/// Set to 1 once a windup is armed, so the windup is not restarted on every step in range.
	/// Coroutines and the out-of-range branches set it back to 0.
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
	/// <summary>
	/// While positive, invuneravel is held at 0 and OnTriggerEnter ignores KiBlastStun,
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
	/// Value 0 to 3, rerolled as attacks finish: 0 is Combo and 1 is Kiblast, armed below distMin;
	/// 2 is Dash and 3 is Especial, armed between 15 and 20 units.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Each ray in a hit fan is this step further around the up axis than the last, so the 11 rays
	/// span 0 to 50 degrees from targetray.forward.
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
	/// <summary>
	/// Limits RockCrushHitImpact to one spawn per knockback; it resets when movetoback runs out.
	/// </summary>
	public int callrockcrush;
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 until a fall picks a way: 1 pitches toward caindoRotation.x and moves forward, 2 pitches
	/// the opposite way and moves back. Once set it is never changed back, so a fall keeps its
	/// direction.
	/// </summary>
	public int caidoDirection;
	public GameObject esfera;
    /// <summary>
    /// Counts MenosVida calls so esfera spawns only on the first one.
    /// </summary>
    public int call;
	public void Start () {
        // The Player-tagged object must exist here, because .transform is read straight from the
        // search result.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = Random.Range(0,360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active=false;
		dasheffectobj.active=false;
		// The integer Random.Range excludes its upper bound, giving 0 to 3.
		randomattack = Random.Range(0,4);
		initialPosition = transform.position;
		// The first patrol point is within 15 units of the spawn on x and z, at the player's
		// height.
		pointtomove = new Vector3(Random.Range(initialPosition.x-15,initialPosition.x+15),Player.position.y,Random.Range(initialPosition.z-15,initialPosition.z+15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
	}
	public void FixedUpdate () {
		// Always true, so destroyed == rtman below just tests destroyed.
		var rtman = true;
		if(!GetComponent<InicialAnimAdventureMode>().active)control=true;
		if(control){
			// Indices 8 and 9 both receive movetoback.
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
		// Without control (intro, stagger, fall, death), these action timers are zeroed so no
		// attack resumes when control returns.
		if(!control || caindo || destroyed || recomporresisttimer > 0){
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
		}
		myTransform = transform;
		// Measured before this step's movement; the fixed-area patrol uses it to decide when to
		// pick the next point.
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		// Height is pinned so walking and knockback never leave the ground level.
		if(!caindo){Vector3 pos = transform.position; pos.y = -1.53f; transform.position = pos;}
		// Except while falling, clearing the x and z quaternion components keeps the turns around
		// the vertical axis only.
		Quaternion rotation = transform.rotation;
		if(!caindo)rotation.z = 0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		if(!caindo)rotation.x = 0;
		transform.rotation = rotation;
		if(caindo){
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			// A fall that begins with no knockback pitches forward. A knockback in progress, or
			// destruction, makes it pitch backward instead.
			if(movetoback == 0){
				if(caidoDirection == 0){
					caidoDirection = 1;
				}
				if(caidoDirection == 1){
					var angleX = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime*speed/2);
					Vector3 angles = transform.eulerAngles;
					angles.x = angleX;
					transform.eulerAngles = angles;
					transform.Translate(Vector3.forward*Time.deltaTime*speed);
				}
			}
			if(movetoback > 0 || destroyed == rtman){
				if(caidoDirection == 0){
					caidoDirection = 2;
				}
				if(caidoDirection == 2){
					// Holding movetoback at 1 keeps the knockback push below running for the whole
					// backward fall.
					movetoback = 1;
					var angleX = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime*speed/2);
					Vector3 angles = transform.eulerAngles;
					angles.x = angleX;
					transform.eulerAngles = angles;
					transform.Translate(Vector3.back*Time.deltaTime*speed);
				}
			}
		}
		RaycastHit hitTag = new RaycastHit();
		Vector3 Direction = targetray.forward;
		// This runs on every step while vida stays at or below zero; the call counter in MenosVida
		// keeps esfera to one spawn.
		if(vida <=0){
            MenosVida();
			destroyed=true;
		}
		if(destroyed){
			control = false;
			destroyedObj.active =true;
			// The boss drifts backward until the delayed Destroy from MenosVida removes it.
			transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);
			dist = 0;
		}
		if(moveinfixedarea){
			if(disttopoint<10){
				// Within 10 units of the current point, the next point is chosen within areasize
				// of the spawn and flattened to the player's height.
				pointtomove = initialPosition + Random.insideUnitSphere * areasize;
				pointtomove.y = Player.position.y;
			}
		}
		if(!destroyed){
			// dist is refreshed only outside recovery, so it keeps its last value while
			// recovering.
			if ((Player !=null) && recomporresisttimer == 0 && !destroyed)   //tem target
	       	dist = Vector3.Distance(myTransform.position, Player.position);
			// Recovery refills resistencia and grants invuneravel for invunecooldown seconds.
			if(resistencia < 0){
                Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia=resistenciavalue;
				invuneravel = invunecooldown;
			}
			if(recomporresisttimer > 0){
				recomporresisttimer -=Time.deltaTime;
				control=false;
			}
			// Recovery ends by crossing below zero. It picks a random heading and starts an escape
			// toward poss, the point 50 units ahead along the new heading.
			if(recomporresisttimer < 0){
				Vector3 angles = transform.eulerAngles;
				angles.y = Random.Range(0,360);
				transform.eulerAngles = angles;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward*50;
				control=true;      
			}
			// Clearing atacando here lets the !atacando block below cancel a pending windup, so a
			// hit during a windup aborts it.
			if(invuneravel>0){
				atacando=false;
				invuneravel -=Time.deltaTime;
			}
			if(invuneravel<0){
				invuneravel=0;
			}
			if(control){
				// Timers that only gate other actions are clamped to exactly 0, because checks
				// elsewhere compare them with == 0.
				if(antecipationaction>0)antecipationaction-=Time.deltaTime;
				if(antecipationaction<0)antecipationaction = 0;
				if(inattacktimer>0)inattacktimer-=Time.deltaTime;
				if(inattacktimer<0)inattacktimer=0;
				// Combo rush: the boss advances at speed and casts a fan of 1-unit rays. The first
				// hit starts Punchs, which zeroes combotimer before its first yield, and collat
				// stops further casts.
				if(invuneravel == 0 && combotimer>0){
				combotimer -=Time.deltaTime;
					var collat = 0;
					if(Player !=null)
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position,posplayer);
					if(collat == 0) transform.Translate(Vector3.forward*Time.deltaTime*speed);
					for(int c = 0; c < 11; c++){					
						Debug.DrawRay (targetray.position, Direction*1f, Color.yellow);
						if(collat ==0){ 
							if(Physics.Raycast(targetray.position, Direction, out hitTag, 1f, layermask)){
								StartCoroutine(Punchs());
								collat =1;
							} Direction = stepAngle*Direction;
						}						
					}
					// With no ray hit but the player within 2 units, -0.1 sends the rush into the
					// finishing branch just below on this same step.
					if(collat ==0 && newdist < 2){
						combotimer = -0.1f;
						collat=1;
					}
				}
				// Natural expiry also lands here, so the flurry plays even when nothing was hit.
				if(combotimer<0){
					wait = 0;
					StartCoroutine(Punchs());
					combotimer=0;
				}
				if(kiblasttimer>0)kiblasttimer-=Time.deltaTime;
				if(kiblasttimer<0){atacando =false;kiblasttimer=0;}
				// Dash rush, the same pattern with dashspeed and raydist, ending in AttackPunch.
				if(invuneravel == 0 && dashtimer>0){
					dasheffectobj.active=true;
				dashtimer -=Time.deltaTime;
					transform.Translate(Vector3.forward*Time.deltaTime*dashspeed);
					var hitpunch =0;
					if(Player !=null)
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position,posplayer);
					for(int c = 0; c < 11; c++){					
						Debug.DrawRay (targetray.position, Direction*raydist, Color.green);
						if(hitpunch ==0){ if(Physics.Raycast(targetray.position, Direction, out hitTag, raydist, layermask)){
								StartCoroutine(AttackPunch());
								hitpunch =1;
							}
						Direction = stepAngle*Direction;
						}
					}
					if(hitpunch ==0 && newdist < 2){
						dashtimer = -0.1f;
						hitpunch=1;
					}
				}
				if(dashtimer<0){
					dasheffectobj.active=false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer=0;
				}
				if(especialtimer>0)especialtimer-=Time.deltaTime;
				if(especialtimer<0){atacando =false;especialtimer=0;}
				if(rodaraocolidirTime>0)rodaraocolidirTime-=Time.deltaTime;
				if(rodaraocolidirTime<0)rodaraocolidirTime=0;
				if(Berserker>0){
					invuneravel=0;
					Berserker-=Time.deltaTime;
				}
				if(Berserker<0){
					Berserker=0;
				}
				// Escape runs only when every other action timer is idle. It turns slowly toward
				// poss while dashing. poss is set only when recovery ends, so an escape chosen at
				// close range heads for the last stored point.
				if(scapetimer>0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0){
										dasheffectobj.active=true;
					transform.Translate(Vector3.forward*Time.deltaTime*dashspeed);
					var RIOT = Quaternion.LookRotation(poss - myTransform.position, transform.up*Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, RIOT, Time.deltaTime*1);
					scapetimer -=Time.deltaTime;
				}
				if(scapetimer<0){
					dasheffectobj.active=false;scapetimer=0;}
				// Leaving the ±25 square on x or z cancels any jump back.
				if(transform.position.x > 25){
					jumpbacktimer = 0;
				}
				if(transform.position.z > 25){
					jumpbacktimer = 0;
				}
				if(transform.position.x < -25){
					jumpbacktimer = 0;
				}
				if(transform.position.z < -25){
					jumpbacktimer = 0;
				}
				if(jumpbacktimer>0){
					jumpbacktimer -=Time.deltaTime;
					transform.Translate(-Vector3.forward*Time.deltaTime*speed);
				}
				if(jumpbacktimer<0)jumpbacktimer = 0;
				// Speed is slide*5 and falls as slide runs down; for example, slide 1 starts at 5
				// units per second. It runs unless combotimer and dashtimer are both nonzero.
				if(slide>0){if(combotimer == 0 || dashtimer==0){
					transform.Translate(Vector3.forward*Time.deltaTime*slide*5);
					slide-=Time.deltaTime;}
				}if(slide<0){slide=0;atacando =false;}
			}
			if(!atacando){
				// With no attack under way, an armed windup is dropped.
				if(atacipationactiontime>0 && wait> 0){
					atacipationactiontime = 0;
					wait = 0;
				}
				if(atacipationactiontime<0)atacipationactiontime = 0;
			}
		// Knockback runs even without control. When it drops below zero, the hit flags clear and
		// the next rock crush is allowed.
		if(movetoback > 0){
			movetoback-=Time.deltaTime;
			transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);
		}
		if(movetoback < 0){
			movetoback=0;
			GetComponent<EnemyAnimatorAdventure>().hit = false;
			GetComponent<EnemyAnimatorAdventure>().hit1 = false;
			GetComponent<EnemyAnimatorAdventure>().hitImpact=false;
			callrockcrush=0;
		}
		// The rock impact spawns once, in the last 0.1 s of a knockback taken while invulnerable.
		if(callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f){callrockcrush+=1;var roccrush =Instantiate(RockCrushHitImpact, transform.position, transform.rotation);roccrush.transform.parent = transform;}
			if(control && antecipationaction == 0){
				// Types 0 and 1 walk toward pointtomove (not the player) while farther than
				// distMin, steering at rate rot.
				if(randomattack == 0 || randomattack == 1)if((!atacando) && invuneravel == 0 && inattacktimer == 0 && (dist > distMin) && scapetimer == 0 && slide == 0){
					transform.Translate(Vector3.forward*speed*Time.deltaTime);
					var Rot = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up*Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, Rot, rot*Time.deltaTime);
				}
				if(randomattack == 2 || randomattack == 3){
					var availableattack = 0;
					// Types 2 and 3 up close pick escape, jump back or combo at random. Each
					// choice sets antecipationaction to 2, which keeps this block shut for two
					// seconds.
					if((!atacando) && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && (dist < distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && availableattack == 0){
						var randomSpecialAttacks = Random.Range(0,3);
						print(randomSpecialAttacks);
						if(randomSpecialAttacks == 0){
							scapetimer = scapecooldown;
							antecipationaction = 2;
						}
						if(randomSpecialAttacks == 1){
							jumpbacktimer = jumpbackcooldown;
							antecipationaction = 2;
						}
						if(randomSpecialAttacks == 2){ 
							antecipationaction = 2;
							atacando =true;
							Combo();
						}
						availableattack+=1;
						print(availableattack);
					}
					if((!atacando) && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && (dist > distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0){
					transform.Translate(Vector3.forward*speed*Time.deltaTime);
					var Rot = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up*Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, Rot, rot*Time.deltaTime);
					}
				}
			}
			if(control && antecipationaction == 0){
				if(invuneravel == 0 && scapetimer == 0){
				// The else belongs to the distance check: with no windup pending, being at or
				// beyond distMin clears wait and atacando.
				if(atacipationactiontime == 0) if(randomattack == 0 || randomattack == 1) if ((dist<distMin)){
				print("area1");
					if(inattacktimer==0){
					if(wait == 0){atacipationactiontime = atacipationactioncooldown[randomattack]; atacando = true; print("area2");}
					wait = 1; print("area3");
					}
				} else {wait = 0; atacando = false;}
				// Same arming for types 2 and 3, but only when dist is strictly between 15 and 20.
				if(atacipationactiontime == 0) if(randomattack == 2 || randomattack == 3) if ((dist>15 && dist < 20)){
				print("area1");
					if(inattacktimer==0){
					if(wait == 0){atacipationactiontime = atacipationactioncooldown[randomattack]; atacando = true; print("area2");}
					wait = 1; print("area3");
					}
				} else {wait = 0; atacando = false;}
				// The attack fires once the windup has dropped below zero. The decrement comes
				// after this check, so the negative value is seen on the next step. Example: a 0.5
				// s windup on a 0.02 s fixed step fires about 26 steps after arming.
				if(atacando && (atacipationactiontime<0) && (inattacktimer==0)){
				if(randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)Combo();
				if(randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)StartCoroutine(Kiblast());
				if(randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)StartCoroutine(Dash());
				if(randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)StartCoroutine(Especial());
				// wait stays 1 until something clears it, which keeps the windup from re-arming at
				// once while the target is still in range.
				atacipationactiontime = 0;
			}}
			if(atacipationactiontime>0)atacipationactiontime-=Time.deltaTime;
			}
			if(control){				
				// The boss faces the player within distMax for types 0 and 1, within 20 units for
				// types 2 and 3, and during an armed windup.
				if(randomattack == 0 || randomattack == 1) if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer==0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && (dist <distMax)){
					Quaternion lookPos = default(Quaternion);
					if ((Player != null))   //has target
               lookPos = Quaternion.LookRotation(Player.position - myTransform.position,transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, lookPos, rotspeed*Time.deltaTime);
				}
				if(randomattack == 2 || randomattack == 3) if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer==0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && (dist < 20)){
					Quaternion lookPos = default(Quaternion);
					if ((Player != null))   //has target
               lookPos = Quaternion.LookRotation(Player.position - myTransform.position,transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, lookPos, rotspeed*Time.deltaTime);
				}
				if(!atacando && invuneravel == 0 && rodaraocolidirTime==0 && scapetimer == 0 && inattacktimer==0 && (atacipationactiontime>0)){
					Quaternion lookPos = default(Quaternion);
					if ((Player != null))   //has target
               lookPos = Quaternion.LookRotation(Player.position - myTransform.position,transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, lookPos, rotspeed*Time.deltaTime);
				}
			}
		}
	}
	/// <summary>
	/// Runs as a coroutine: hits lets only one scoring hit through until it resets 0.05 s later.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colliderTrigger){
	    if(rodaraocolidirTime==0 && colliderTrigger.tag == "Fire"){
	    	rodaraocolidirTime = rodaraocolidirCooldown;
            // A Fire contact turns the boss to a random heading within 50 degrees of hitrot's yaw.
            // rodaraocolidirTime then blocks repeats and pauses turning toward the player.
            Quaternion hitrot = Quaternion.LookRotation(-transform.position,colliderTrigger.transform.position);
		    transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50) , transform.rotation.z);}
		// KiBlastStun is not gated by invuneravel, so it can chip resistencia even during
		// recovery.
		if(Berserker==0 && scapetimer==0 && hits==0 && colliderTrigger.gameObject.name == "KiBlastStun"){
			resistencia--;
			hits+=1;
			movetoback = movetobackcooldown[0] / 2;
		}
		if(invuneravel == 0){
			if(Berserker==0 && scapetimer==0 && hits==0 && colliderTrigger.gameObject.name == "ImpulsePunch"){
				control=false;
				vida-=1;
				hits+=1;
				GetComponent<EnemyAnimatorAdventure>().hit1 = true;
				control=true;
				resistencia-=4;
				movetoback = movetobackcooldown[0];
				var slidesmoke =Instantiate(groundSmokeSlide, transform.position, transform.rotation);
				slidesmoke.transform.parent = transform;
			}
			if(Berserker==0 && scapetimer==0 && hits==0 && colliderTrigger.gameObject.name == "ImpulseKiblast"){
				resistencia--;
				vida-=1;
				hits+=1;
				GetComponent<EnemyAnimatorAdventure>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// ImpulseEspecial ignores Berserker and escape. It cancels every action timer and the
			// windup before applying the heavier knockback.
			if(hits==0 && colliderTrigger.gameObject.name == "ImpulseEspecial"){
				dashtimer=0;combotimer=0;especialtimer=0;kiblasttimer=0;jumpbacktimer=0;scapetimer=0;
				dasheffectobj.active = false;Berserker=0;
				atacando = false;wait = 0;
				resistencia-=4;
				vida-=1;
				hits+=1;
				GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}
		yield return new WaitForSeconds(0.05f);
		hits=0;
	}
	/// <summary>
	/// Starts the combo rush. combotimer drives the rush in FixedUpdate, inattacktimer of the same
	/// length blocks arming, and antecipationaction 2 blocks new choices.
	/// </summary>
	public void  Combo (){
		antecipationaction = 2;
		combotimer=combocooldown;
		inattacktimer=combotimer;
	}
	/// <summary>
	/// Finishing flurry. It shows four punch effects over about 0.8 s, then holds 0.5 s before
	/// releasing the attack state.
	/// </summary>
	public IEnumerator Punchs(){
		combotimer=0;
		GetComponent<EnemyAnimatorAdventure>().combo = true;
		if(control && invuneravel == 0){
			var combo =Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		var randanim=0;
		for(var r = 0; r < 4; r++){
			speedbody.active = false;
			// Each pass waits 0.1 s, shows punchseffects[r], waits 0.1 s and hides it, so the
			// array needs at least four entries.
			if(r == 0){yield return new WaitForSeconds(0.1f);punchseffects[r].active = true;}
			if(r == 1){yield return new WaitForSeconds(0.1f);punchseffects[r].active = true;}
			if(r == 2){yield return new WaitForSeconds(0.1f);punchseffects[r].active = true;}
			if(r == 3){yield return new WaitForSeconds(0.1f);punchseffects[r].active = true;}
			yield return new WaitForSeconds(0.1f);
			punchseffects[r].active = false;
		    Debug.Log(randanim);
		}
		speedbody.active = true;
		randomattack = Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimatorAdventure>().combo = false;
		wait = 0;
	}
	/// <summary>
	/// The projectile spawns after kiblastcooldown only if the boss still has control and is not
	/// invulnerable, so recovery during the wait cancels the shot.
	/// </summary>
	public IEnumerator Kiblast(){
		antecipationaction = antecipationactioncooldown;
		kiblasttimer=kiblastcooldown;
		inattacktimer=kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control && invuneravel == 0)Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		randomattack = Random.Range(0,4);
		wait = 0;
	}
	/// <summary>
	/// The Berserker window lets most hits pass without effect while the special charges for one
	/// second.
	/// </summary>
	public IEnumerator Especial(){
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimatorAdventure>().especial = true;
		especialObjAnim.active = true;
		Berserker=Berserkercooldown;
		especialtimer=especialcooldown;
		inattacktimer=especialcooldown;
		yield return new WaitForSeconds(1f);
		if(control && invuneravel == 0)Instantiate(especialObj, target.transform.position, target.transform.rotation);
		especialObjAnim.active = false;
		randomattack = Random.Range(0,4);	
		GetComponent<EnemyAnimatorAdventure>().especial = false;
		wait = 0;
	}
	/// <summary>
	/// This windup is one second longer than the others. After one second, the dash timers start
	/// the rush that FixedUpdate runs.
	/// </summary>
	public IEnumerator Dash(){
		antecipationaction = antecipationactioncooldown+1;
		yield return new WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer=dashcooldown;
		inattacktimer=dashcooldown;
	}
	/// <summary>
	/// dashtimer is zeroed before the first yield, so the dash rush stops on the same step the ray
	/// hits.
	/// </summary>
	public IEnumerator AttackPunch(){
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimatorAdventure>().powerPunch = true;
		if(control && invuneravel == 0)Instantiate(dashObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimatorAdventure>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0,4);
	}
	/// <summary>
	/// Destroy is scheduled one second out; later calls only bump call.
	/// </summary>
	public void MenosVida(){
        if (call == 0)Instantiate(esfera, myTransform.position, esfera.transform.rotation);
        call += 1;
		Destroy(this.gameObject,1);
	}
}
