/*
 * Runs one enemy's AI each physics step: it keeps the body at a fixed height and upright, counts
 * down a set of action timers, and chooses and runs one of four attack patterns from randomattack
 * and the distance to the object tagged Player. FixedUpdate is the state machine. Combo and the
 * string-started coroutines (Punchs, Kiblast, Especial, Dash, AttackPunch) only set timers and
 * flags, which FixedUpdate then counts down and acts on, and the finishing coroutines reroll
 * randomattack. OnTriggerEnter lowers vida and resistencia and starts a movetoback knockback,
 * taking one hit per 0.05 s window. Each step copies its timers into the sibling EnemyAnimator
 * component and sets that component's flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class GogetaEnemyAnimatorNew : MonoBehaviour {
	/// <summary>
	/// Gates walking, aiming and the attack timers. It is false for the first 2 seconds, during
	/// resistance recovery, while caindo is set and once destroyed.
	/// </summary>
	public bool control;
	public bool atacando;
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Countdown in seconds. While above zero, combo and dash do not advance, atacando is cleared
	/// each step, and every hit branch except the wall, DeadZone and KiBlastStun checks is skipped.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Drained by hits: 1 per kiblast, 4 per punch or especial. When it goes below zero it refills
	/// from resistenciavalue and starts recovery. With resistenciavalue 8, two punches leave
	/// exactly 0, and only a third hit of any kind triggers recovery.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// While above zero, control is held false and dist stops updating. The step where it drops
	/// below zero starts an escape.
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
	/// Index 0 is the knockback for punches and kiblasts; index 1 is the knockback for especial.
	/// The array needs at least two entries.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	
	public float atacipationactiontime;
	/// <summary>
	/// Indexed by randomattack, so it needs four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Set to 1 once the approach window has armed a wind-up, so the wind-up is not re-armed every
	/// step. The attack coroutines reset it to 0.
	/// </summary>
	public int wait;
	public float waitreturn;

	/// <summary>
	/// While positive, wandering, approaching and random picks are frozen. Attacks set it to 2 or
	/// to antecipationactioncooldown.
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
	/// While positive, invuneravel is forced to 0 each step and the kiblast and punch hit branches
	/// are skipped. Only an especial hit lands.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;

	public bool destroyed;
	public GameObject destroyedObj;

	public float dist;
	public float distMax;
	public float distMin;
	/// <summary>
	/// Values 0 to 3 choose combo, kiblast, dash or especial. Types 0 and 1 attack inside distMin.
	/// Types 2 and 3 attack between 15 and 20 units and react with random moves when closer than
	/// distMin.
	/// </summary>
	public int randomattack;
	
	public LayerMask layermask;
	/// <summary>
	/// Each of the 11 ray steps turns the ray 5 degrees about the up axis, so a fan spans 0 to 50
	/// degrees from targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	
	public Vector3 InitialRotaion;
	
	public Vector3 poss;

	/// <summary>
	/// Wander target. It is replaced once the enemy comes within 10 units of it.
	/// </summary>
	public Vector3 pointtomove;
	public float disttopoint;
	
	////para olhar para o player a cada ataque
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
	/// Set to 1 after the rock impact spawns, which limits it to one spawn per knockback. It
	/// returns to 0 when movetoback ends.
	/// </summary>
	public int callrockcrush;
	
	/// <summary>
	/// Set by the DeadZone trigger. It lifts the height pin and the upright lock and disables
	/// control every step.
	/// </summary>
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 until a fall direction is chosen; 1 tumbles forward, 2 tumbles backward. Once set, it is
	/// never cleared.
	/// </summary>
	public int caidoDirection;
	
	
	public virtual IEnumerator Start () {
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		
		InitialRotaion = transform.eulerAngles;
		// Starts facing a random heading.
		InitialRotaion.y = Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		
		resistencia = resistenciavalue;
		destroyedObj.SetActive(false);
		dasheffectobj.SetActive(false);
		
		randomattack = Random.Range(0,4);
		
		
		// The first wander point lies in a 30 by 30 square centred on the player, at the player's
		// height.
		pointtomove = new Vector3(
			Random.Range(Player.position.x - 15,Player.position.x + 15),Player.position.y,
			Random.Range(Player.position.z - 15,Player.position.z + 15)
		);
		
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		
		control = false;
		// Holds the enemy idle for 2 seconds after spawn.
		yield return new WaitForSeconds(2);
		control = true;		
	}
	
	
	
	public virtual void FixedUpdate () {
		// Every branch sets speed 1 except one. It is 0 only when control is true, caindo is true
		// and antecipationaction is positive.
		if(control == false) {
			anim.speed = 1;
		}
		else if( caindo == false) {
			anim.speed = 1;
		}
		else if(antecipationaction > 0) {
			anim.speed = 0;
		}
		else if(combotimer > 0){
			anim.speed = 1;
		}
		else if(dashtimer > 0){
			anim.speed = 1;
		}
		else if(kiblasttimer > 0){
			anim.speed = 1;
		}
		else if(especialtimer > 0){
			anim.speed = 1;
		}
		else if(kiblasttimer > 0){
			anim.speed = 1;
		}
		else if(scapetimer > 0){
			anim.speed = 1;
		}
		else if(movetoback > 0){
			anim.speed = 1;
		}
		else if(slide > 0){
			anim.speed = 1;
		}
		else{
			anim.speed = 1;
		
		}
		
		// Slot layout read by EnemyAnimator: 1 combo, 2 dash, 3 kiblast, 4 especial, 5 escape, 6
		// recovery, 7 distance, 8 and 9 movetoback, 10 jumpback.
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

		///////cortar/para os golpes ao desmaiar
		if(control == false) {
			// Zeroing the attack timers means no attack resumes when control returns.
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}
		
		
		myTransform = transform;
		
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		
		RaycastHit hitInfo;
		
		

		// Outside a fall, height is pinned at -1.53 so knockback and dashes cannot lift or sink
		// the body.
		if (caindo == false) {
			var pinned = transform.position;
			pinned.y = -1.53f;
			transform.position = pinned;
		}

		
		// Except while falling, zeroing the x and z quaternion components leaves a turn about the
		// vertical axis only, keeping the body upright.
		var rotmax = 0;
		var tortacax = transform.rotation;
		if (!caindo) tortacax.z = rotmax;
		transform.rotation = tortacax;
		var rotmax2 =0f;
			var torta = transform.rotation;
			if (!caindo) torta.x = rotmax2;
			transform.rotation = torta;
			
		if (caindo) {
		
		
			// Forced false on every step of a fall, so no later block can restore control.
			control = false;
			
			// Only caindoRotation.x is used below, as the target pitch of the tumble.
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			
			// With no knockback active, the body falls forward: pitch eases toward
			// caindoRotation.x while it moves ahead.
			if (movetoback == 0) {
				if (caidoDirection == 0) caidoDirection = 1;
				
				if (caidoDirection == 1) {
					var rot1x = transform.eulerAngles.x;
					rot1x = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);
		
					var fallAngles = transform.eulerAngles;
					fallAngles.x = rot1x;
					transform.eulerAngles = fallAngles;
		
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
				
				
			}

			if (movetoback > 0 || destroyed == true) {
				if (caidoDirection == 0) caidoDirection = 2;
				
				if (caidoDirection == 2) {
					// When not destroyed, holding movetoback at 1 keeps the knockback block below
					// also pushing the body backward each step.
					movetoback = 1;

					var rot1x = transform.eulerAngles.x;
					rot1x = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed/2);
		
					var fallAngles = transform.eulerAngles;
					fallAngles.x = rot1x;
					transform.eulerAngles = fallAngles;
					
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
			}

			
		}
		
		//variaveis da mira do tiro do olhobloco normal
		var direction = targetray.forward;

		
		///mortes inimigo
		if (vida <= 0){
			// The empty virtual hook runs on every step while vida is at or below zero, not just
			// once.
			MenosVida();
			destroyed = true;
		}
		
		if(destroyed == true){
			control = false;
			destroyedObj.SetActive(true);
			// A destroyed enemy keeps drifting backward, and zeroing dist stops distance-based
			// behaviour.
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}
		
		

		
		
		if(disttopoint < 10) {
			// insideUnitSphere * 50 picks a point within 50 units of the world origin, not of the
			// player, then flattens it to the player's height.
			pointtomove = Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}
		
		if(destroyed == false) {
			// The distance freezes during recovery, so the enemy resumes using its last measured
			// value.
			if(Player != null && recomporresisttimer == 0 && destroyed == false){
				dist= Vector3.Distance(myTransform.position, Player.position);
			}
			
			
			//recompor invunerabilidade ao levar muitos hits
			if(resistencia < 0){
			
				Debug.Log("aaaaaa");
				// Breaking resistance refills it, starts the recovery countdown and grants
				// invulnerability for invunecooldown seconds.
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
				
			}
			
			if (recomporresisttimer > 0){
				recomporresisttimer -= Time.deltaTime;
				control = false;
				
			
			}
			
			if(recomporresisttimer < 0){
				// Recovery ends with a random heading and an escape run toward a point 50 units
				// straight ahead.
				var rotrandom = Random.Range(0,360);
				var tortax = transform.eulerAngles;
				tortax.y = rotrandom;
				transform.eulerAngles = tortax;
				
		
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
				control = true;
			}	
			
			if(invuneravel > 0){
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			
			if (invuneravel < 0){
				invuneravel = 0;
			}

			
			//cone interno
			if (control == true)
			{
				
				// These countdowns advance only while control is true. They clamp at zero so the
				// == 0 tests below can fire.
				if(antecipationaction > 0){
					antecipationaction -= Time.deltaTime;
				}
				if(antecipationaction < 0){
					antecipationaction = 0;
				}
				
							
				if(inattacktimer > 0){
					inattacktimer -= Time.deltaTime;
				}
				if(inattacktimer < 0){
					inattacktimer = 0;
				}
				
				
				if(invuneravel == 0){
					// Combo run: the enemy walks forward and sweeps the 11-ray fan 1 unit out. The
					// first hit starts Punchs, which zeroes combotimer before its first yield, so
					// the combo ends in the same step.
					if(combotimer > 0){
						
						combotimer -= Time.deltaTime;
						var comboray = 0;
						
						if(Player != null) posplayer = Player.position;
						newdist = Vector3.Distance(transform.position, posplayer);
						
						if(comboray == 0) transform.Translate(Vector3.forward * Time.deltaTime * speed);
						
						
						
						
						for (int i=0; i<11; i++){
							
							Debug.DrawRay(targetray.position, direction * 1, Color.yellow);
							
		   					if(comboray == 0) {
								if (Physics.Raycast(targetray.position, direction, out hitInfo, 1, layermask)){
									StartCoroutine("Punchs"); 
									comboray = 1;
								}
	
								// The ray only turns until a hit. After that, direction stays
								// where it stopped for the dash fan in the same step.
								direction = stepAngle * direction;
							}
						}
						
						// Without a ray hit, getting within 2 units forces the timer to -0.1 so
						// the block below fires the punches.
						if(comboray == 0 && newdist < 2) {
							combotimer = -0.1f;
							comboray = 1;
						}
						

					}
				}
				
				///essa parte desativa o timer e chama a animação do combo no inimigo
				if(combotimer < 0){
					wait = 0;
					StartCoroutine("Punchs");
					combotimer = 0;
				}
				
				
				
				
				if(kiblasttimer > 0){
					kiblasttimer -= Time.deltaTime;
				}
				// The kiblast attack ends when its timer passes zero, which frees atacando.
				if(kiblasttimer < 0){
					atacando = false;
					kiblasttimer = 0;
				}
				
				
				
				
				
				if(invuneravel == 0){
					// Dash run: the enemy moves at dashspeed and casts the fan raydist units out.
					// A hit starts AttackPunch, which zeroes dashtimer right away.
					if(dashtimer > 0){
					
						dasheffectobj.SetActive(true);
						
						dashtimer -= Time.deltaTime;
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						
						var dashray = 0;
						
						if(Player != null) posplayer = Player.position;
						newdist = Vector3.Distance(transform.position, posplayer);
						

						for (int i=0; i<11; i++){
							
							Debug.DrawRay(targetray.position, direction * raydist, Color.green);
							
		   					if (dashray == 0 && Physics.Raycast(targetray.position, direction , out hitInfo, raydist, layermask)){
								StartCoroutine("AttackPunch"); 
								dashray = 1;
							}
							
							direction = stepAngle * direction;
						}
						
						// Being within 2 units without a ray hit forces the finishing punch
						// through the block below.
						if(dashray == 0 && newdist < 2) {
							dashtimer = -0.1f;
							dashray = 1;
						}
						

					}

				}
				
				



				///essa parte desativa o timer e chama a animação do dash no inimigo
				if(dashtimer < 0){
					dasheffectobj.SetActive(false);
					wait = 0;
					StartCoroutine("AttackPunch");
					dashtimer = 0;
				}
				
				
				
				
				
				
				
				
				
				if(especialtimer > 0){
					especialtimer -= Time.deltaTime;
				}
				if(especialtimer < 0){
					atacando = false;
					especialtimer = 0;
				}
				
				///parade no colidir
				if(rodaraocolidirTime > 0){
					rodaraocolidirTime -= Time.deltaTime;
	
				}
				if(rodaraocolidirTime < 0){
					rodaraocolidirTime = 0;
	
				}
	
				
				if(Berserker > 0){
					///durante o special o escudo quebra ao levar pancada
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if(Berserker < 0){
					Berserker = 0;
				}
				
				
				// Escape moves only when no other action timer is running. Steering toward poss
				// uses a Slerp factor of deltaTime, so the turn toward it is gradual.
				if(scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0){
				
					dasheffectobj.SetActive(true);
					
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					
					var look = Quaternion.LookRotation(poss - myTransform.position,transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, look, Time.deltaTime);
					
					
					scapetimer -= Time.deltaTime;
				}
				if(scapetimer < 0){
					dasheffectobj.SetActive(false);
					scapetimer = 0;
				}
				
				// quando chegar perto do limite
				if(transform.position.x > 25) jumpbacktimer = 0;
				if(transform.position.z > 25) jumpbacktimer = 0;
				if(transform.position.x < -25) jumpbacktimer = 0;
				if(transform.position.z < -25) jumpbacktimer = 0;
				
				if(jumpbacktimer > 0){
					jumpbacktimer -= Time.deltaTime;
					
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if(jumpbacktimer < 0){
					jumpbacktimer = 0;
				}
				
				// The movement runs unless combo and dash are both active. Speed is slide*5 as
				// slide decays; slide 1 starts at 5 units per second and slows to zero.
				if(slide > 0) {
					if(combotimer == 0 || dashtimer == 0){
						transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
						slide -= Time.deltaTime;
					}
				}
				if(slide < 0){
					slide = 0;
					atacando = false;
				}
			}
			
			if(atacando == false) {
				// Once the wind-up has run out and no attack holds atacando, the approach may arm
				// again.
				if(atacipationactiontime <= 0 && wait > 0) {
					atacipationactiontime = 0;
					wait = 0;
				}
	
				if(atacipationactiontime <= 0){
					atacipationactiontime = 0;
				
				}
			}
			
			
			
			
			// Knockback pushes backward at movetobackforce. When it ends, the hit flags of
			// EnemyAnimator are cleared.
			if(movetoback > 0){
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if(movetoback < 0){
				movetoback = 0;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
				callrockcrush = 0;
			}
			
			// The impact spawns once, in the last 0.1 s of a knockback, and only if the enemy is
			// still invulnerable.
			if(callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f){
				callrockcrush += 1;
				var slidesmoke = Instantiate(RockCrushHitImpact,transform.position,transform.rotation);
				slidesmoke.transform.parent = transform;
			}
	
			//anda em torno do player
			if(control == true && antecipationaction == 0) {
				// Types 0 and 1 wander toward pointtomove whenever farther than distMin, turning
				// at rate rot.
				if(randomattack == 0 || randomattack == 1){
					if(atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0){
								
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						var lookgoto3 = Quaternion.LookRotation(pointtomove - myTransform.position,transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, lookgoto3, rot * Time.deltaTime);
					}
				}
				
				
				
				if(randomattack == 2 || randomattack == 3){
					var go = 0;
					
					// When a type 2 or 3 enemy is cornered it picks once per step: escape, back
					// off or an immediate combo. Each choice sets antecipationaction to 2, which
					// blocks a new pick until it expires.
					if(atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && go == 0){
						var escolha = Random.Range(0,3);
						Debug.Log(escolha);

						if(escolha == 0){
							scapetimer = scapecooldown;	
							antecipationaction = 2;
						}
						
						
						if(escolha == 1){
							jumpbacktimer = jumpbackcooldown;
							antecipationaction = 2;
						}
						
						if(escolha == 2){
							antecipationaction = 2;
							atacando = true;
							Combo();
						}
						go += 1;
						Debug.Log(go);
					}
					
					if(atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0){
						
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						var lookgoto3 = Quaternion.LookRotation(pointtomove - myTransform.position,transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, lookgoto3, rot * Time.deltaTime);
					}
				}
				
				
			}
			
			
			
			
			/// approach fase1
			if(control == true && antecipationaction == 0) {
				
				if(invuneravel == 0 && scapetimer == 0){
					//super atack de aproximação
					if(atacipationactiontime == 0)
					{
						if(randomattack == 0 || randomattack == 1){
							// Inside distMin, the wind-up is armed from atacipationactioncooldown.
							// Outside distMin, the approach state is cleared. This block runs only
							// when no wind-up is pending, so leaving range does not cancel an
							// armed one.
							if(dist < distMin) {
								Debug.Log("area1");
								
								if(inattacktimer == 0) {				
									if (wait == 0) {
										atacipationactiontime = atacipationactioncooldown[randomattack];
										atacando = true;
										Debug.Log("area2");
									}
								
									wait = 1;
									Debug.Log("area3");
								}
							}
							else{
								wait = 0;
								atacando = false;
							}
						}
					}
							
					if(atacipationactiontime == 0)
					{
						if(randomattack == 2 || randomattack == 3){
							// Ranged types arm only in the ring between 15 and 20 units.
							if(dist > 15 && dist < 20) {
								Debug.Log("area1");
									
								if(inattacktimer == 0) {				
									if (wait == 0) {
										atacipationactiontime = atacipationactioncooldown[randomattack];
										atacando = true;
										Debug.Log("area2");
									}
								
									wait = 1;
									Debug.Log("area3");
								}
							}
							else{
								wait = 0;
								atacando = false;
							}
						}
					}
					
					
					
					
					// This test runs before the decrement below. With a cooldown of 1.5, the
					// attack fires on the step after the wind-up crosses zero, once every other
					// action timer is zero.
					if(atacando == true && atacipationactiontime < 0 && inattacktimer == 0){
								
					
						if(randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0){
							Combo();
						}	
						if(randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0){
							StartCoroutine("Kiblast");
						}
						
						
						if(randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0){
							StartCoroutine("Dash");
						}					
						if(randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0){
							StartCoroutine("Especial");
						}
						
						
						
						
						// The wind-up is reset even when the guards above blocked the attack, so
						// the pattern has to re-arm.
						atacipationactiontime = 0;
					}
				}
				
				
				
				
				///a cada frame após tempo de atacar dimunui o tempo de ataque
				if(atacipationactiontime > 0){
					atacipationactiontime -= Time.deltaTime;
		
				}
			}
			
			
			
			/// mira no player
			if(control == true){
				if(randomattack == 0 || randomattack == 1){	
					// Types 0 and 1 turn toward the player within distMin. Types 2 and 3 do so
					// within 20 units.
					if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0){
						if(dist < distMax){
		
							var lookplayer = default(Quaternion);
							if(Player != null) lookplayer = Quaternion.LookRotation(Player.position - myTransform.position,transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp(myTransform.rotation, lookplayer, rotspeed * Time.deltaTime);
						}
					}
				}	
				
				
				if(randomattack == 2 || randomattack == 3){	
					if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0){
						if(dist < 20){
		
							var lookplayer = default(Quaternion);
							if(Player != null) lookplayer = Quaternion.LookRotation(Player.position - myTransform.position,transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp(myTransform.rotation, lookplayer, rotspeed * Time.deltaTime);
						}
					}
				}	
				
				
				if(atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0
	
				){
					// During a wind-up the enemy keeps turning toward the player so the attack
					// leaves aimed.
					if(atacipationactiontime > 0){
						//antes de atacar ele mira no player
						
						

						var lookplayer = default(Quaternion);
						if(Player != null) lookplayer = Quaternion.LookRotation(Player.position - myTransform.position,transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, lookplayer, rotspeed * Time.deltaTime);
						
					}
					
				}
				
			}
			
	
			
			
		}
	
	
		
		
		
		
		
	}
	
	
	
	
	
	
	
	
	
	
	///Hits
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger) {
		
		
		///fora da ring
		if(colliderTrigger.gameObject.tag == "DeadZone"){
			// The DeadZone hit is counted only once: it adds a kill to the saved count, starts the
			// fall and destroys the object after 1 second.
			if (hits < 1){
			
				hits += 1;
				inimigosmortos += 1;
				PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
				caindo = true;
				Destroy(this.gameObject,1);
			}
		}
		
		
		//colisão com as paredes
		if(rodaraocolidirTime == 0){
			// On a wall hit, the enemy turns to a random yaw within 50 degrees of the computed
			// direction, then ignores walls for rodaraocolidirCooldown.
			if(colliderTrigger.tag == "Fire"){
				rodaraocolidirTime = rodaraocolidirCooldown;
				var hitrot = Quaternion.LookRotation(-transform.position,colliderTrigger.transform.position);
				transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y -50, hitrot.eulerAngles.y +50), transform.rotation.z);
			}
		}
		
		
		///hit kiblast normal
		
		if(Berserker == 0){
			if(scapetimer == 0){
				if(hits == 0){
					// Stun kiblasts land even on an invulnerable enemy. They drain 1 resistance
					// and give a half knockback without costing vida.
					if(colliderTrigger.gameObject.name == "KiBlastStun"){
						resistencia -= 1;
		
										
						hits += 1;
						
						movetoback = movetobackcooldown[0]/2;
							
					}
				}
			}
		}
		
		if(invuneravel == 0){
		///hit soco normal
		
			if(Berserker == 0){
				if(scapetimer == 0){
					if(hits == 0){
						if(colliderTrigger.gameObject.name == "ImpulsePunch"){
							// A punch costs 1 vida and 4 resistance, sets the full knockback and
							// leaves a smoke effect parented to the body.
							control = false;
							
							
							vida -= 1;
							hits += 1;
							GetComponent<EnemyAnimator>().hit1 = true;
							control = true;
							resistencia -= 4;
							
							movetoback = movetobackcooldown[0];
							
							var slidesmoke = Instantiate(groundSmokeSlide,transform.position,transform.rotation);
							slidesmoke.transform.parent = transform;
								
						}
					}
				}
			}
		
		
		
		///hit kiblast5
			if(Berserker == 0){
				if(scapetimer == 0){
					if(hits == 0){
						if(colliderTrigger.gameObject.name == "ImpulseKiblast"){
							resistencia -= 1;
							vida -= 1;
							hits += 1;
							GetComponent<EnemyAnimator>().hit = true;
							movetoback = movetobackcooldown[0];
						}				
					}
				}
		
			}
			
		/// hit especial
			if(hits == 0){
				// The especial hit ignores Berserker and escape. It cancels every action and
				// clears Berserker, so it can interrupt the enemy's own special.
				if(colliderTrigger.gameObject.name == "ImpulseEspecial"){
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
					hits += 1;
					GetComponent<EnemyAnimator>().hitImpact = true;
					movetoback = movetobackcooldown[1];
				}
	
			}
		
		
		
		
		
		}	





		// After 0.05 s, hits returns to 0. Triggers entering in between are ignored by the hit
		// branches.
		yield return new WaitForSeconds(0.05f);
		hits = 0;
	
	}
	
	
	
	//Combo
	public virtual void Combo(){
		// inattacktimer equals the combo length, which blocks walking and aiming while the run
		// lasts.
		antecipationaction = 2;
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	
	/// <summary>
	/// Four punches, each about 0.2 s: 0.1 s before showing its effect and 0.1 s before hiding it.
	/// A 0.5 s pause follows before atacando clears. punchseffects needs four entries, and
	/// randomattack is rerolled before the pause.
	/// </summary>
	public virtual IEnumerator Punchs() {
	
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;
		var randanim = 0;
		
		////instanciar obj de golpear
		if(control == true){
			if(invuneravel == 0){
				var combo = Instantiate(comboObj,target.transform.position,target.transform.rotation);
				combo.transform.parent = transform;
			}
		}
		
		
		
		
		
		
		for(var r=0;r<4;++r){

			speedbody.SetActive(false);
			
			if(r == 0) {
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].SetActive(true);
			}
			
			if(r == 1) {
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].SetActive(true);
			}
			
			if(r == 2) {
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].SetActive(true);
			}
			
			if(r == 3) {
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].SetActive(true);
			}
			
			
			yield return new WaitForSeconds(0.1f);
			punchseffects[r].SetActive(false);		
			Debug.Log(randanim);
		}
			
		speedbody.SetActive(true);
		randomattack = Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		
		
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}
	
	
	
	//KiBlast
	public virtual IEnumerator Kiblast() {
		// Both timers equal the shot delay. The projectile spawns only if the enemy is neither
		// stunned nor invulnerable once the delay ends.
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control == true){
			if(invuneravel == 0){
				Instantiate(kiblastObj,target.transform.position,target.transform.rotation);
			}
		}
	
		randomattack = Random.Range(0,4);
		wait = 0;
	}
	
	
	//Especial
	public virtual IEnumerator Especial()
	{
		// Berserker starts with the special. The projectile spawns after 1 second, and the
		// coroutine waits the rest of especialcooldown before rerolling.
		antecipationaction = antecipationactioncooldown;
		
		GetComponent<EnemyAnimator>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		
		yield return new WaitForSeconds(1);
		if(control == true){
				if(invuneravel == 0){
				Instantiate(especialObj,target.transform.position,target.transform.rotation);
			}
		}
		
		yield return new WaitForSeconds(especialcooldown -1);
		
		randomattack = Random.Range(0,4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}
	
	
	
	
	
	//Dash att
	public virtual IEnumerator Dash() {
		// The extra second in antecipationaction covers the 1 second wait before the dash timers
		// start.
		antecipationaction = antecipationactioncooldown+1;	
		yield return new WaitForSeconds(1 );
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
		
		
	}
	
	
	
	//Dash socando
	public virtual IEnumerator AttackPunch() {
			// Zeroing dashtimer first stops the dash run in FixedUpdate. powerPunch stays on for
			// 0.5 s, then the approach state resets and the next attack is rolled.
			antecipationaction = antecipationactioncooldown;
			dashtimer = 0;
			GetComponent<EnemyAnimator>().powerPunch = true;
			
			if(control == true){
				if(invuneravel == 0){
				Instantiate(dashObj,target.transform.position,target.transform.rotation);
				}
			}
		
		
			
			yield return new WaitForSeconds(0.5f);
			
			
			GetComponent<EnemyAnimator>().powerPunch = false;
			
			atacipationactiontime = 0;
			atacando = false;
			wait = 0;
			dasheffectobj.SetActive(false);
			randomattack = Random.Range(0,4);
	}
	
	/// <summary>
	/// Empty virtual hook, called every step while vida is at or below zero.
	/// </summary>
	public virtual void  MenosVida (){
	}
	
	public virtual void  Main (){
	}
	
	
	

}
