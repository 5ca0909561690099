/*
 * Runs one enemy as a set of countdown timers checked on each physics tick. The Start coroutine
 * picks a heading, a wander point and an attack type, then keeps control off for 2 seconds.
 * FixedUpdate counts the action timers down, moves and turns the transform directly, and copies
 * several timers into the EnemyAnimator component's timers array. An attack first waits out a
 * wind-up timer. Then Combo, Kiblast, Dash or Especial set the timers that FixedUpdate acts on,
 * and Punchs or AttackPunch end the attack and pick the next type. OnTriggerEnter applies damage,
 * resistance loss and knockback from named colliders.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HittoEnemyAnimatorNew : MonoBehaviour {
	public bool control;
	public bool atacando;
	/// <summary>
	/// Health. At or below zero, FixedUpdate marks the enemy destroyed and pushes it backward.
	/// </summary>
	public int vida;
	
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Seconds of invulnerability left. While it is above zero it clears atacando and blocks
	/// charging, wind-ups and turning toward the player. A running Berserker timer forces it back
	/// to 0 on each tick.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Stagger meter. Hits take 1 or 4 from it, and recovery starts only once it drops below zero.
	/// For example, with resistenciavalue 5, two ImpulsePunch hits give 5 → 1 → -3, and the second
	/// hit starts recovery.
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
	/// Knockback durations. Index 0 serves ImpulsePunch and ImpulseKiblast, half of it serves
	/// KiBlastStun, and index 1 serves ImpulseEspecial, so the array needs two entries.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	
	public float atacipationactiontime;
	/// <summary>
	/// Wind-up lengths indexed by randomattack, so the array needs four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Latch set to 1 once a wind-up starts, so the wind-up is not restarted while the enemy stays
	/// in range. The attack coroutines reset it, and so does leaving range.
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
	/// Selects the attack FixedUpdate dispatches: 0 combo, 1 ki blast, 2 dash, 3 special. Types 0
	/// and 1 close in to distMin. Types 2 and 3 attack only when more than 15 and less than 20
	/// units away.
	/// </summary>
	public int randomattack;
	
	public LayerMask layermask;
	/// <summary>
	/// The ray sweeps rotate their direction by this 5 degree step about the vertical axis. Eleven
	/// steps span 0 to 50 degrees from targetray's forward.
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
	
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	public int callrockcrush;
	/// <summary>
	/// Set by the DeadZone trigger. It turns off the height pin and the upright correction and
	/// plays the fall instead.
	/// </summary>
	public bool caindo;
	public Vector3 caindoRotation;
	public int caidoDirection;

	public virtual IEnumerator Start(){
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = Random.Range(0,360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = Random.Range(0,4);
		// Random.Range with floats picks the first wander point within 15 units of the player on x
		// and z, at the player's height.
		pointtomove = new Vector3(Random.Range(Player.position.x-15,Player.position.x+15), Player.position.y, Random.Range(Player.position.z-15,Player.position.z+15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		// For these 2 seconds FixedUpdate zeroes the attack timers on each tick.
		yield return new WaitForSeconds(2);
		control = true;
	}

	public virtual void FixedUpdate(){
		bool a;
		a = true;
		// EnemyAnimator.timers needs at least 11 entries. Indexes 8 and 9 both receive movetoback.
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
		// Zeroing the timers here on each tick keeps any half-started attack from resuming when
		// control returns.
		if(!control){
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}
		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		float caindopos;
		Vector3 whatisthepos;
		Vector3 hitresult;
		RaycastHit hit;
		// While not falling, height is fixed at -1.53. Only the fall branch lets y change.
		if(!caindo){ 
			caindopos = -1.53f; 
			whatisthepos = transform.position; 
			whatisthepos.y = caindopos; 
			transform.position = whatisthepos; 
		} 
		int setz;
		Quaternion changez; 
		setz = 0; 
		// While not falling, these zero the raw quaternion x and z components, not Euler angles.
		// Only y and w remain, which leaves a rotation about the vertical axis alone.
		changez = transform.rotation; 
		if(!caindo) changez.z = setz; 
		transform.rotation = changez; 
		int setx;
		Quaternion changex; 
		setx = 0; 
		changex = transform.rotation; 
		if(!caindo) changex.x = setx; 
		transform.rotation = changex; 
		if(caindo){
			control = false;
			// These take raw quaternion components, not angles. caindoRotation.x is not assigned
			// in this class, so the forward and backward tilt targets come from its serialized
			// value.
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			// The fall direction is chosen once. With no knockback running, caidoDirection 0
			// becomes 1, a forward fall. A knockback or destruction makes it 2, a backward fall.
			// After that, only the matching branch moves the enemy.
			if(movetoback == 0){
				if(caidoDirection == 0){
					caidoDirection = 1;
				}
				if(caidoDirection == 1){
					float forwardTilt;
					forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);
					Vector3 fallAngles;
					fallAngles = transform.eulerAngles; 
					fallAngles.x = forwardTilt; 
					transform.eulerAngles = fallAngles; 
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if(movetoback > 0 || destroyed == a){ 
				if(caidoDirection == 0){
					caidoDirection = 2;
				}
				if(caidoDirection == 2){
					// Holding movetoback at 1 keeps this branch chosen. If the enemy is not
					// destroyed, the knockback step below also keeps pushing it backward.
					movetoback = 1;
					float backwardTilt;
					backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed/2);
					Vector3 fallAngles;
					fallAngles = transform.eulerAngles; 
					fallAngles.x = backwardTilt; 
					transform.eulerAngles = fallAngles; 
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}
		// Both ray sweeps start from this vector and rotate the same vector in place.
		hitresult = targetray.forward;
		hit = new RaycastHit();
		// MenosVida is called on every tick while health stays at or below zero.
		if(vida <= 0){
			MenosVida();
			destroyed = true;
		}
		if(destroyed){
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce *Time.deltaTime);
			dist = 0;
		}
		// Within 10 units of the wander point, a new point is drawn within 50 units of the world
		// origin, not of the player.
		if(!(disttopoint >= 10)){
			pointtomove = Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}
		if(!destroyed){
			// Distance to the player is measured only while no stagger recovery runs. During
			// recovery, dist keeps its last value.
			if(Player != null && recomporresisttimer == 0 && !destroyed)
				dist = Vector3.Distance(myTransform.position, Player.position);
			// A stagger sets the recovery timer, refills the meter and grants invunecooldown
			// seconds of invulnerability.
			if(resistencia < 0){
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			// Recovery holds control off until the timer passes zero.
			if(!(recomporresisttimer <= 0)){
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// This is the step where the recovery timer passes below zero. The enemy turns to a
			// random heading and starts an escape run toward a point 50 units ahead of it
			// along that heading.
			if(!(recomporresisttimer >= 0)){
				int valuez;
				Vector3 rotx;
				valuez = Random.Range(0, 360); 
				rotx = transform.eulerAngles; 
				rotx.y = valuez; 
				transform.eulerAngles = rotx; 
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50f;
				control = true;
			}
			if(invuneravel > 0){
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if(!(invuneravel >= 0)){
				invuneravel = 0;
			}
			if(control){
				if(antecipationaction > 0)antecipationaction -= Time.deltaTime;
				if(!(antecipationaction >= 0)){
					antecipationaction = 0;
				}
				if(inattacktimer > 0)inattacktimer -= Time.deltaTime;
				if(!(inattacktimer >= 0)){
					inattacktimer = 0;
				}
				// Combo charge: the enemy moves forward at speed and probes for the target each
				// tick until it hits or the timer runs out.
				if(invuneravel == 0 && combotimer > 0){
					combotimer -= Time.deltaTime;
					int bool0;
					bool0 = 0;
					if(Player != null)
						posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					if(bool0 == 0)transform.Translate(Vector3.forward * Time.deltaTime * speed);
					// A hit starts Punchs and stops the direction from rotating further. The
					// remaining passes of the loop then do nothing.
					for(int j=0;j<11;j++){
						Debug.DrawRay(targetray.position, hitresult * 1f, Color.yellow);
						if(bool0 == 0){
							if(Physics.Raycast(targetray.position, hitresult,out hit ,1f, layermask)){
								StartCoroutine(Punchs());
								bool0 = 1;
							}
							hitresult = stepAngle*hitresult;
						}
					}
					// Without a ray hit but within 2 units of the player, -0.1 makes the expiry
					// check just below start Punchs on this same tick.
					if(bool0 == 0 && !(newdist >= 2)){
						combotimer = -0.1f;
						bool0 = 1;
					}
				}
				// A timeout reaches here too. Punchs zeroes combotimer before its first yield, so
				// a ray hit above does not also end up here.
				if(!(combotimer >= 0)){
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}
				if(kiblasttimer > 0)kiblasttimer -= Time.deltaTime;
				if(!(kiblasttimer >= 0)){
					atacando = false;
					kiblasttimer = 0;
				}
				// Dash has the same pattern as the combo: dashspeed instead of speed, rays raydist
				// long, and AttackPunch as the finisher, which zeroes dashtimer when it starts.
				if(invuneravel == 0 && dashtimer > 0){
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					int bool1;
					bool1 = 0;
					if(Player != null)
						posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					for(int i=0;i<11;i++){
						Debug.DrawRay(targetray.position, hitresult * raydist, Color.green);
						if(bool1 == 0 && Physics.Raycast(targetray.position, hitresult,out hit , raydist, layermask)){
							StartCoroutine(AttackPunch());
							bool1 = 1;
						}
						hitresult = stepAngle*hitresult;
					}
					if(bool1 == 0 && !(newdist >= 2)){
						dashtimer = -0.1f;
						bool1 = 1;
					}
				}
				if(!(dashtimer >= 0)){
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}
				if(especialtimer > 0)especialtimer -= Time.deltaTime;
				if(!(especialtimer >= 0)){
					atacando = false;
					especialtimer = 0;
				}
				if(rodaraocolidirTime > 0){
					rodaraocolidirTime -= Time.deltaTime;
				}
				if(!(rodaraocolidirTime >= 0)){
					rodaraocolidirTime = 0;
				}
				// While Berserker runs, hits cannot leave the enemy invulnerable.
				if(Berserker > 0){
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if(!(Berserker >= 0)){
					Berserker = 0;
				}
				// The escape runs only when no other action timer is running. A Slerp factor of
				// Time.deltaTime turns it slowly, for example about 2% of the remaining angle per
				// tick at a 0.02 s step.
				if(scapetimer > 0 && combotimer == 0 && dashtimer == 0 & especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0){
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

					Quaternion rotation1 = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation1 , Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if(!(scapetimer >= 0)){
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				// Leaving the square from -25 to 25 on x or z cancels a jump back.
				if(!(transform.position.x <= 25)){
					jumpbacktimer = 0;
				}
				if(!(transform.position.z <= 25)){
					jumpbacktimer = 0;
				}
				if(!(transform.position.x >= -25)){
					jumpbacktimer = 0;
				}
				if(!(transform.position.z >= -25)){
					jumpbacktimer = 0;
				}
				if(jumpbacktimer > 0){
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if(!(jumpbacktimer >= 0)){
					jumpbacktimer = 0;
				}
				if(slide > 0){
					// Speed is slide × 5 and falls as slide decays. For example, slide 1 starts at
					// 5 units per second and reaches 0 with slide.
					if(combotimer == 0 || dashtimer == 0){
						transform.Translate(Vector3.forward * Time.deltaTime * slide * 5f);
						slide -= Time.deltaTime;
					}
				}
				if(!(slide >= 0)){
					slide = 0;
					atacando = false;
				}
			}
			// Once the wind-up is over and no attack is running, the latch is reset so a new
			// wind-up can start.
			if(!atacando){
				if(!(atacipationactiontime > 0) && wait > 0){
					atacipationactiontime = 0;
					wait = 0;
				}
				if(!(atacipationactiontime > 0)){
					atacipationactiontime = 0;
				}
			}
			// Knockback pushes the enemy backward at movetobackforce until the timer goes
			// negative.
			if(movetoback > 0){
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce *Time.deltaTime);
			}
			// The end of the knockback clears the EnemyAnimator hit flags and re-arms the
			// rock-crush effect.
			if(!(movetoback >= 0)){
				movetoback = 0;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
				callrockcrush = 0;
			}
			// The rock-crush effect spawns once per knockback, during its last 0.1 seconds, and
			// only while the enemy is invulnerable.
			if(callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && !(movetoback >= .1f)){
				callrockcrush++;
				GameObject RockImpact;
				RockImpact = Instantiate(RockCrushHitImpact, transform.position,transform.rotation) as GameObject;
				RockImpact.transform.parent = transform;
			}
			if(control && antecipationaction == 0){
				// Close-range types walk toward the wander point, not the player, while farther
				// than distMin.
				if(randomattack == 0 || randomattack == 1)if(!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0){
					transform.Translate(Vector3.forward*speed*Time.deltaTime);
					Quaternion rotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation , rot*Time.deltaTime);
				}
				if(randomattack == 2 || randomattack == 3){
					int bool2;
					bool2 = 0;
					
					// Inside distMin, the ranged types pick an escape, a jump back or a combo at
					// random. Setting antecipationaction to 2 blocks the next choice and also
					// stops the walk just below on this tick.
					if(!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && bool2 == 0){
						int attackperson;
						attackperson = Random.Range(0,3); Debug.Log(attackperson);
						if(attackperson == 0){ scapetimer = scapecooldown; antecipationaction = 2;}
						if(attackperson == 1){ jumpbacktimer = jumpbackcooldown; antecipationaction = 2;}
						if(attackperson == 2){ antecipationaction = 2; atacando=true; Combo();}
						bool2++; Debug.Log(bool2);
					}
					if(!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0){
						transform.Translate(Vector3.forward*speed*Time.deltaTime);
						Quaternion rotation2 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation2 , rot*Time.deltaTime);
					}
				}
			}
			if(control && antecipationaction == 0){
				if(invuneravel == 0 && scapetimer == 0){
					// The else binds to the innermost if. It runs when no wind-up is pending, the
					// type is 0 or 1, and dist is at least distMin.
					if(atacipationactiontime == 0)if(randomattack == 0 || randomattack == 1)if(!(dist >= distMin)){ Debug.Log("area1");
						if(inattacktimer == 0){
							if(wait == 0){
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true; Debug.Log("area2");
							}
							wait = 1; Debug.Log("area3");
						}
					}else{
						wait = 0; atacando = false;
					}
					// This is the ranged band. A wind-up starts only when dist is more than 15 and
					// less than 20.
					if(atacipationactiontime == 0)if(randomattack == 2 || randomattack == 3)if(!(dist <= 15) && !(dist >= 20)){ Debug.Log("area1");
						if(inattacktimer == 0){
							if(wait == 0){
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true; Debug.Log("area2");
							}
							wait = 1; Debug.Log("area3");
						}
					} else { wait = 0; atacando = false; }
					// The launch comes on the tick after the wind-up goes negative. For example,
					// 0.05 at a 0.02 s step goes 0.03, 0.01, -0.01, and the attack launches on the
					// next tick. The decrement below runs after this check.
					if(atacando && !(atacipationactiontime >= 0) && inattacktimer == 0){
						if(randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0) Combo();
						if(randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0) StartCoroutine(Kiblast());
						if(randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0) StartCoroutine(Dash());
						if(randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0) StartCoroutine(Especial());
						atacipationactiontime = 0;
					}
				}
				if(atacipationactiontime > 0)atacipationactiontime -= Time.deltaTime;
			}
			if(control){
				// The enemy faces the player only when idle and within distMax for types 0 and 1,
				// or within 20 for types 2 and 3.
				if(randomattack == 0 || randomattack == 1)if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax)){
					Quaternion rotation = default(Quaternion);
					if(Player != null)rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation , rotspeed*Time.deltaTime);
				}
				if(randomattack == 2 || randomattack == 3)if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20)){
					Quaternion rotation1 = default(Quaternion);
					if(Player != null)rotation1 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation1 , rotspeed*Time.deltaTime);
				}
				// This turn also applies while a wind-up is still counting and atacando is off.
				if(!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && !(atacipationactiontime <= 0)){
					Quaternion rotation2 = default(Quaternion);
					if(Player != null)rotation2 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation2 , rotspeed*Time.deltaTime);
				}
			}
		}
	}

	/// <summary>
	/// Unity runs this as a coroutine, so the wait at the end keeps hits nonzero for 0.05 seconds.
	/// That limits each contact window to one hit.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger){
		#region <<deadzonetrigger>>
		// The caindo guard stops one trigger contact from counting the kill twice. Destroy is
		// delayed by 1 second so the fall can play out.
		if(colliderTrigger.gameObject.tag == "DeadZone" && !caindo){
			// Raising hits here also blocks every damage branch below for this contact.
			hits++;
			inimigosmortos = inimigosmortos + 1;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			caindo = true;
			Destroy(gameObject,1);
		}
		#endregion
		#region <<ziguerfalltrigger>>
		// A Fire contact turns the enemy to a random heading within 50 degrees of the direction
		// toward the world origin. It also starts rodaraocolidirTime, which ignores further Fire
		// contacts and blocks turning toward the player until the timer ends.
		if(rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire"){
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position); 
			transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y-50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
		#endregion
		#region <<blastandimpacttrigger>>
		// Unlike the branches below, KiBlastStun is not blocked by invulnerability. It costs no
		// health and gives half a knockback.
		if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun"){
			resistencia -= 1;
			hits++;
			movetoback = movetobackcooldown[0]/2;
		}
		if(invuneravel == 0){ 
			if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch"){
				// No yield separates these two lines, so control ends up true.
				control = false;
				vida -= 1;
				hits++;
				GetComponent<EnemyAnimator>().hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				GameObject slidesmoke;
				slidesmoke = Instantiate(groundSmokeSlide,transform.position,transform.rotation) as GameObject;
				slidesmoke.transform.parent = transform;
			}
			if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast"){
				resistencia -= 1;
				vida -= 1;
				hits++;
				GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// ImpulseEspecial ignores Berserker and escape. It cancels every running action before
			// applying damage.
			if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial"){ 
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
				hits++;
				GetComponent<EnemyAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}
		#endregion
		yield return new WaitForSeconds(0.05f); 
		hits = 0;
	}

	/// <summary>
	/// Setting inattacktimer to the charge length keeps a new wind-up from starting while the combo
	/// charges.
	/// </summary>
	public virtual void Combo(){
		antecipationaction = 2;
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	
	/// <summary>
	/// The combo finisher. Zeroing combotimer first ends the charge in FixedUpdate.
	/// </summary>
	public virtual IEnumerator Punchs(){
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim;
		randanim = 0;
		if(control && invuneravel == 0){
			GameObject combo;
			combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		// Each of the four punch effects shows after 0.1 s and hides after another 0.1 s, 0.8 s in
		// all, so punchseffects needs four entries.
		for(int r=0;r<4;r++){
			speedbody.active = false;
			if(r == 0){ yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if(r == 1){ yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if(r == 2){ yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if(r == 3){ yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			yield return new WaitForSeconds(0.1f);
			punchseffects[r].active = false;
			Debug.Log(randanim);
		}
		speedbody.active = true;
		// The next attack type is picked before the 0.5 s recovery ends.
		randomattack = Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}

	/// <summary>
	/// The projectile appears after kiblastcooldown seconds, and only if the enemy still has
	/// control and is not invulnerable.
	/// </summary>
	public virtual IEnumerator Kiblast(){
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control && invuneravel == 0)Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		randomattack = Random.Range(0,4);
		wait = 0;
	}
	
	/// <summary>
	/// Timing example: with especialcooldown 3, the object spawns at 0.5 s and the flag clears at
	/// 2.5 s.
	/// </summary>
	public virtual IEnumerator Especial(){
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(0.5f);
		if(control && invuneravel == 0)Instantiate(especialObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(especialcooldown-1);
		randomattack = Random.Range(0,4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}

	/// <summary>
	/// antecipationaction runs one second longer than the wait, which blocks new choices. The dash
	/// charge in FixedUpdate starts after that second.
	/// </summary>
	public virtual IEnumerator Dash(){
		antecipationaction = antecipationactioncooldown+1;
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	/// <summary>
	/// This ends the dash, spawns dashObj at the target if the enemy can act, and resets the attack
	/// state 0.5 s later.
	/// </summary>
	public virtual IEnumerator AttackPunch(){
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if(control && invuneravel == 0)Instantiate(dashObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0,4);
	}

	/// <summary>
	/// Being virtual, a subclass override runs on every tick while health is at or below zero.
	/// </summary>
	public virtual void MenosVida(){
	}
}
