/*
 * Drives one melee enemy: it keeps the enemy on a fixed ground height, moves it, picks attacks and
 * takes hits. Start gives it a random heading and wander point near the player, then holds control
 * off for two seconds. Each FixedUpdate copies its timers into the sibling EnemyAnimator and
 * counts them down. It moves the enemy from whichever timers are running and starts the attack
 * coroutines Punchs, Kiblast, Dash, Especial and AttackPunch. Those coroutines set the timers,
 * spawn attack objects and reroll randomattack when they finish. OnTriggerEnter takes health,
 * resistance and knockback from named hit colliders, and a resistance break starts a stagger
 * followed by an escape run.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GotenksEnemyAnimatorNew : MonoBehaviour
{
	/// <summary>
	/// Master gate for movement and attack choice; it is off during the start delay, stagger
	/// recovery, falling and death.
	/// </summary>
	public  bool control;
	public  bool atacando;
	public  int vida;
	public  Transform Player;
	public  Transform myTransform;
	public  Animator anim;
	/// <summary>
	/// Invulnerability countdown. While it is positive, atacando is forced false and the combo and
	/// dash phases stall; Berserker holds it at zero.
	/// </summary>
	public  float invuneravel;
	public  float invunecooldown;
	/// <summary>
	/// Stagger counter: hits subtract 1 or 4, and only a value below zero starts recovery. For
	/// example, with resistenciavalue 3, one ImpulseEspecial leaves -1 and triggers it.
	/// </summary>
	public  int resistencia;
	public  int resistenciavalue;
	/// <summary>
	/// Stagger recovery countdown; while it is nonzero, dist is not refreshed and control is forced
	/// off.
	/// </summary>
	public float recomporresisttimer;
	public  float resistenciacooldown;
    public  float speed;
    public float rotspeed;
    public  float dashspeed;
    public GameObject target;
    public Transform targetray;
    public float raydist;
    /// <summary>
    /// Set to the running attack's cooldown; attack choice, approach and facing all wait until it
    /// returns to zero.
    /// </summary>
    public  float inattacktimer;
    public  float combotimer;
	public  float combocooldown;
	public  GameObject comboObj;
	public  float dashtimer;
	public  float dashcooldown;
	public  GameObject dashObj;
	public  GameObject dasheffectobj;
	public  float kiblasttimer;
	public  float kiblastcooldown;
	public  GameObject kiblastObj;
	public  float especialtimer;
	public  float especialcooldown;
	public  GameObject especialObj;
	public  float movetoback;

	/// <summary>
	/// Knockback durations: index 0 for punch and kiblast hits (half of it for KiBlastStun), index
	/// 1 for ImpulseEspecial.
	/// </summary>
	public  float[] movetobackcooldown;

	public  float movetobackforce;
	public  float rodaraocolidirTime;
	public  float rodaraocolidirCooldown;
	public  float atacipationactiontime;

    /// <summary>
    /// Indexed by randomattack, so it needs an entry for each value from 0 to 3.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Latch so atacipationactiontime is loaded only once per entry into attack range; entries are
    /// reset to 0 when the enemy leaves range or an attack ends.
    /// </summary>
    public int wait;

    public  float waitreturn;
	/// <summary>
	/// Pause countdown; while it is nonzero the approach/decision block in FixedUpdate is skipped.
	/// </summary>
	public float antecipationaction;
	public  float antecipationactioncooldown;

	public  float scapetimer;
    public  float scapecooldown;

    public float jumpbacktimer;
	public  float jumpbackcooldown;

	public float slide;
	public  float slidecooldown;

	/// <summary>
	/// Berserk countdown from Dash and Especial: invulnerability is zeroed each step, and
	/// punch/kiblast hits are ignored.
	/// </summary>
	public float Berserker;
	public  float Berserkercooldown;

	public bool destroyed;
	public  GameObject destroyedObj;

	public float dist;
	public float distMax;
	public float distMin;
	/// <summary>
	/// Attack type 0..3: 0 Combo, 1 Kiblast, 2 Dash, 3 Especial; 0 and 1 fight inside distMin, 2
	/// and 3 at 15 to 20 units.
	/// </summary>
	public  int randomattack;
	public  LayerMask layermask;

	/// <summary>
	/// Rotation of 5 degrees about the up axis; the ray sweeps apply it after each miss, so 11 rays
	/// cover 0 to 50 degrees from targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

	public  Vector3 InitialRotaion;
	public  Vector3 poss;

	public  Vector3 pointtomove;
	public  float disttopoint;
	public  float rot;

	public  Vector3 posplayer;
	public  float newdist;

	public GameObject[] punchseffects;
	public GameObject speedbody;	


	public int inimigosmortos;
	public  int hits;

	public  GameObject groundSmokeSlide;
	public  GameObject RockCrushHitImpact;

	/// <summary>
	/// One-shot flag for the rock-crush effect, rearmed when knockback ends.
	/// </summary>
	public  int callrockcrush;

	/// <summary>
	/// Set on entering a DeadZone; it lifts the height and tilt locks and drives the fall motion.
	/// </summary>
	public  bool caindo;
	public  Vector3 caindoRotation;
	/// <summary>
	/// Fall direction latch: 0 unset, 1 forward, 2 backward; the first choice sticks for the whole
	/// fall.
	/// </summary>
	public  int caidoDirection;
	/// <summary>
	/// Runs as a coroutine, so control stays false for the 2 s wait before the enemy acts.
	/// </summary>
	public virtual IEnumerator Start ()
	{
		// FindGameObjectWithTag returns null when nothing has the tag, so a Player-tagged object
		// must exist or .transform throws.
		Player = GameObject.FindGameObjectWithTag("Player").transform;	

		InitialRotaion = transform.eulerAngles;
		// Integer Range excludes the max, so the heading is a whole degree from 0 to 359.
		InitialRotaion.y = Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;

		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;

		randomattack = Random.Range (0,4);
			
		// Wander target within ±15 units of the player on x and z, at the player's height.
		pointtomove = new Vector3(Random.Range (Player.position.x - 15 ,Player.position.x + 15 
			),Player.position.y,Random.Range (Player.position.z - 15 ,Player.position.z + 15 
				));
		

		// GetInt returns 0 when the key has never been stored.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");


		control = false; 
		yield return new WaitForSeconds (2f);
		control = true;


	}

	public virtual void FixedUpdate ()
	{

		// EnemyAnimator.timers needs at least 11 slots; slot 0 is not written here, and slots 8
		// and 9 both receive movetoback.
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

		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

		// Zeroing these timers while control is off stops a half-finished attack from resuming
		// when control returns; jumpbacktimer is not among them.
		if (!control) {
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
			wait = 0;
		}
		
		myTransform = transform;
		// Read at the retarget check further down, where reaching within 10 units picks a new
		// wander point.
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		if(!caindo)
		{
			// Pins the enemy to ground height -1.53 unless it is falling.
			float newYpos = -1.53f;
			Vector3 newPos = transform.position;
			newPos.y = newYpos;
			transform.position = newPos;
		}
			


		// Zeroing the quaternion's x and z components leaves only its yaw part, removing roll and
		// pitch; a falling enemy keeps them so it can tilt.
		float zRotation = 0;
		Quaternion currentRotation = transform.rotation;
		if(!caindo) currentRotation.z = zRotation;
		transform.rotation = currentRotation;


		float xRotation = 0;
		Quaternion currentRotation2 = transform.rotation;
		if(!caindo) currentRotation2.x = xRotation;
		transform.rotation = currentRotation2;
		

		if(caindo)
		{
			control = false;

			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;


			// No knockback at the moment of falling means tipping forward; knockback or death
			// means tipping backward. Either way, the pitch eases toward caindoRotation.x by
			// speed/2 of the gap per second.
			if(movetoback == 0)
			{
				if(caidoDirection == 0)
					caidoDirection = 1;

				if(caidoDirection == 1)
				{
					float forwardTilt = Mathf.Lerp(transform.eulerAngles.x  ,caindoRotation.x, Time.deltaTime * speed/2);
					Vector3 fallAngles = transform.eulerAngles;
					fallAngles.x = forwardTilt;
					transform.eulerAngles = fallAngles;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}

			}

			if(movetoback > 0 || destroyed == true)
			{
			
				if(caidoDirection == 0)
					caidoDirection = 2;
			
				if(caidoDirection == 2)
				{
					// Keeping movetoback at 1 keeps this branch chosen. While not destroyed, the
					// knockback block below also pushes the enemy back each step.
					movetoback = 1;
					// LerpAngle takes the short way across 0/360, which the negated target needs.
					float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x  ,-caindoRotation.x, Time.deltaTime * speed/2);
					Vector3 fallAngles = transform.eulerAngles;
					fallAngles.x = backwardTilt;
					transform.eulerAngles = fallAngles;

					

					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}


			}



		}



 		// Shared ray direction for both sweeps below; each sweep rotates it in place.
 		var fwd = targetray.forward;
		RaycastHit hit;

		if(vida <= 0)
		{
			// MenosVida and the destroyed flag are applied on every step while health stays at or
			// below zero.
			MenosVida();
			destroyed = true;
		}

		if(destroyed == true)
		{
			control = false;
			destroyedObj.active = true;
			// A dead enemy keeps sliding backward, and dist pinned to 0 keeps the range checks
			// from firing.
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
			
			dist = 0;
		}
		if (disttopoint < 10)
		{
			// insideUnitSphere is scaled around the world origin, so the new target lies within 50
			// units of the origin, not of the enemy.
			pointtomove = Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}
		
		if(destroyed == false)
		{
			// During recovery dist keeps its last value; it refreshes again once the timer is
			// reset to 0.
			if(Player != null && recomporresisttimer == 0 && destroyed == false)
				dist = Vector3.Distance (myTransform.position, Player.position);

			if (resistencia < 0)
			{
				Debug.Log ("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				
				invuneravel = invunecooldown;
			}

			if (recomporresisttimer > 0)
			{
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			
			// Recovery end: face a random heading and run an escape dash toward the point 50 units
			// ahead.
			if (recomporresisttimer < 0) 
			{
				
				
				InitialRotaion.y = Random.Range(0, 360);
				transform.eulerAngles = InitialRotaion;
				
				scapetimer = scapecooldown;
				// The timer only goes negative by counting down past zero, so this branch runs
				// once per stagger; resetting to 0 also re-enables dist updates.
				recomporresisttimer = 0;
				
				// Escape target 50 units ahead on the new heading; the escape run steers toward
				// it.
				poss = transform.position + transform.forward * 50;
				control = true;
			}
			
			
			
			if (invuneravel > 0)
			{
				atacando = false;
				invuneravel = invuneravel - Time.deltaTime;
			}
			
			// Timers here count down by deltaTime, overshoot below zero for one step, and a "< 0"
			// branch then acts as the timer-end event and sets them back to 0, which the many "==
			// 0" checks rely on.
			if (invuneravel < 0)
				invuneravel = 0;
			
			if (control)
			{
				if (antecipationaction > 0) {
					antecipationaction = antecipationaction - Time.deltaTime;
				} 
				if (antecipationaction < 0) {
					antecipationaction = 0;
				}
				if(inattacktimer > 0){
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0) {
					inattacktimer = 0;
				}
				if (invuneravel == 0) {
					// Combo rush: the enemy moves forward and sweeps 1-unit rays; the first hit
					// starts Punchs. Punchs zeroes combotimer at once, so the rush ends that step.
					if (combotimer > 0) {
						combotimer -= Time.deltaTime;
						
						bool detectou = false;

						
						if (Player != null)
							posplayer = Player.position;
						
						newdist = Vector3.Distance(gameObject.transform.position, posplayer);

							transform.Translate(Vector3.forward * Time.deltaTime * speed);
						Debug.DrawRay(targetray.position, fwd * 1, Color.red);
						for (int i=0; i<11; i++) 
							{
							Debug.DrawRay(targetray.position, fwd * 1, Color.yellow);
							if (detectou == false) {
									if (Physics.Raycast(targetray.position, fwd, out hit, 1, layermask))
								{

										StartCoroutine (Punchs ());
										
										detectou = true;

									}
									
								 
									fwd = stepAngle * fwd;
								}
							}
					
						// No ray hit but within 2 units of the player: forcing -0.1 makes the end
						// branch below start Punchs in the same step.
						if (detectou == false)
							if(newdist <= 2)
							{
								combotimer  = -0.1f;
								detectou = true;
								
							}
					}

				}
					
				// Reached by timer overshoot or the forced -0.1; either way the combo finishes
				// with Punchs.
				if (combotimer < 0) {
					
				
					wait = 0;
					
					StartCoroutine(Punchs());
					
					combotimer = 0;
				}
				if (kiblasttimer > 0) {
					kiblasttimer -= Time.deltaTime;
				}
				// Kiblast ends here; clearing atacando lets the enemy choose its next action.
				if (kiblasttimer < 0) {
					
					atacando = false;
					kiblasttimer = 0;
				}
				if (invuneravel == 0) {
				// Dash phase: same sweep as the combo, but moving at dashspeed with rays raydist
				// long; a ray hit, closeness or expiry ends it in AttackPunch.
				if (dashtimer > 0) {
					dasheffectobj.active = true;
					dashtimer = dashtimer - Time.deltaTime;
					
					
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					
					bool detectou = false;
					
					if (Player != null) 
					{
						posplayer = Player.position;
					}
					
					newdist = Vector3.Distance(gameObject.transform.position, posplayer);
					
					
					for (int i=0; i<11; i++) 
					{

					
						Debug.DrawRay(targetray.position, fwd * raydist, Color.cyan);
						if (detectou == false) {
							if (Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask)) {

                                StartCoroutine (AttackPunch ());
								
								detectou = true;
								
							}
							
							
							fwd = stepAngle * fwd;
						}
					}
					
					
					if (detectou == false)
						if(newdist <= 2)
						{
							dashtimer  = -0.1f;
							detectou = true;
							
						}
				}
				}
				
				

				if (dashtimer < 0) {
					
						dasheffectobj.active = false;
					
					wait = 0;
					
					StartCoroutine(AttackPunch());
					
					dashtimer = 0;
				}
				
				
				if (especialtimer > 0) {
					especialtimer -= Time.deltaTime;
				}
				if (especialtimer < 0) {
					
					atacando = false;
					especialtimer = 0;
				}
				
				
				// Post-Fire cooldown; facing the player is suspended until it reaches zero.
				if (rodaraocolidirTime > 0) {
					rodaraocolidirTime -= Time.deltaTime;
				}
				
				if (rodaraocolidirTime < 0)
					rodaraocolidirTime = 0;
				
				if (Berserker > 0) {
					
					invuneravel = 0;
					
					Berserker = Berserker - Time.deltaTime;
				}
				if (Berserker < 0)
					Berserker = 0;
				
				// Escape runs only while no other action timer is active, and scapetimer counts
				// down only while it runs, so it pauses rather than expires while another action
				// is active.
				if (scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0) {
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion rotation11 = Quaternion.LookRotation(poss - myTransform.position,transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation11, Time.deltaTime);
					scapetimer = scapetimer - Time.deltaTime;
				}
				

				
				if (scapetimer < 0) {
					dasheffectobj.active = false;
					scapetimer = 0;
				}

				// Leaving the ±25 square on x or z cancels the jump back, so the backward walk
				// stops past the edge.
				if(transform.position.x > 25)
					jumpbacktimer = 0;
				if(transform.position.z > 25)
					jumpbacktimer = 0;
				if(transform.position.x < -25)
					jumpbacktimer = 0;
				if(transform.position.z < -25)
					jumpbacktimer = 0;

				if (jumpbacktimer > 0) 
				{


					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward* Time.deltaTime * speed);
				}
				
				if (jumpbacktimer < 0)
					jumpbacktimer = 0;
				
				if (slide > 0) {
					if (combotimer == 0 || dashtimer == 0){
						// Forward speed is slide*5, so it fades as slide counts down; slide 1
						// starts at 5 units per second.
						transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
						slide = slide - Time.deltaTime;
						
					}
				}
				if (slide < 0) {
					slide = 0;
					
					atacando = false;
				}
			}
			

			if (atacando == false) {

				// A loaded anticipation with the latch set is dropped whenever the enemy is not
				// attacking.
				if (atacipationactiontime > 0 && wait > 0)
				{
					atacipationactiontime = 0;
					wait = 0;
				}

				if(atacipationactiontime < 0)
					atacipationactiontime = 0;	
				
			}	
			// Knockback sits outside the control gate, so it moves the enemy even while stunned.
			if (movetoback > 0) {
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
    
			} 
			if (movetoback < 0) {
				movetoback = 0;
				// Knockback end clears the EnemyAnimator hit flags and rearms the rock-crush
				// effect.
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
				callrockcrush = 0;
			}


			if(callrockcrush == 0)
			{
				// Spawns once in the last 0.1 s of a knockback taken while invulnerable, parented
				// so it travels with the enemy.
				if(invuneravel > 0 && movetoback > 0 && movetoback < 0.1f)
				{
					callrockcrush ++;
					GameObject rockcrush = Instantiate (RockCrushHitImpact, transform.position,transform.rotation)as GameObject;
					rockcrush.transform.parent = transform;
				}
			}



			if (control == true && antecipationaction == 0) {

			// Types 0 and 1 walk toward the wander point while farther than distMin.
			if ((randomattack == 0 || randomattack == 1)) {
				if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin  && scapetimer == 0 && slide == 0) {


                    transform.Translate (Vector3.forward * speed * Time.deltaTime);
					Quaternion rotation2 = Quaternion.LookRotation(pointtomove - myTransform.position,transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation2,rot * Time.deltaTime);
				} 
			}
			if ((randomattack == 2 || randomattack == 3)) {

				int dobra001 = 0;

				if (atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && dobra001 == 0) {
					// Integer Range gives 0, 1 or 2: escape, jump back or combo, each followed by
					// a 2 s pause.
					int teste = Random.Range (0, 3);
					Debug.Log (teste);
					if (teste == 0) {
						scapetimer = scapecooldown;
						antecipationaction = 2f;
					} 

					if (teste == 1) {
						jumpbacktimer = jumpbackcooldown;
						antecipationaction = 2f;
					} 

					if (teste == 2) {
						
						antecipationaction = 2f;
						
						atacando = true;
						
						Combo();		
					} 
					
					dobra001++;
					Debug.Log (dobra001);
				}

				// Outside distMin, types 2 and 3 wander just like 0 and 1.
				if (atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
						transform.Translate (Vector3.forward * speed * Time.deltaTime);
					Quaternion rotation2 = Quaternion.LookRotation (pointtomove - myTransform.position,transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation2, rot * Time.deltaTime);


                }
			}
		}


				
				if (control) {
					if (invuneravel == 0) {
					if (scapetimer == 0) {
							if (atacipationactiontime <= 0) {
						if (randomattack == 0 || randomattack == 1) {
									
											
										if (dist < distMin) {
							
										Debug.Log ("area1");
							if (inattacktimer == 0) {
								
											if (wait == 0) {
												// With wait at 0 this loads the anticipation once
												// and marks the attack. For example, randomattack 1
												// loads atacipationactioncooldown[1], and wait 1
												// blocks reloads while in range.
												atacipationactiontime = atacipationactioncooldown [randomattack];

												atacando = true;
										Debug.Log ("area2");
											}
											wait = 1;
											
											Debug.Log ("area3");
									}

											
										}
					
										else {
											wait = 0;
											atacando = false;
												
										}
					
								}


							if (atacipationactiontime == 0)
								if (randomattack == 2 || randomattack == 3) {
									 // Types 2 and 3 start anticipation only strictly between 15
									 // and 20 units; outside that window the latch and atacando
									 // are cleared.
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
					
					if (atacando == true) {
						
							// The attack fires when the anticipation counted down below has dipped
							// under zero and every action timer is idle; resetting to 0 makes it
							// fire once.
							if (atacipationactiontime < 0) {
							
							if (inattacktimer == 0) {
								
								if (randomattack == 0  && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0) {
										
									Combo ();
					}
					
								

					if (randomattack == 1  && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0) {
							
						StartCoroutine (Kiblast ());
					}

					if (randomattack == 2  && combotimer == 0&& kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0) {
								
							StartCoroutine (Dash ());
					}

					if (randomattack == 3 && combotimer == 0&& kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0) {
							
                            StartCoroutine (Especial ());
					}
								atacipationactiontime = 0;

							}
						}
					}
				
					}
				}
					// The anticipation countdown, which only runs under control.
					if (atacipationactiontime > 0)
							atacipationactiontime = atacipationactiontime - Time.deltaTime;
			}

				if (control) {
					if ((randomattack == 0 || randomattack == 1)) {
					// Idle types 0 and 1 turn toward the player within distMax; types 2 and 3 turn
					// within 20 units.
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0)
					if (dist < distMax) {
						if (Player != null) {

								Quaternion rotation2 = Quaternion.LookRotation (Player.position - myTransform.position,transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation2, rotspeed * Time.deltaTime);
						}

					} 
					}
				if ((randomattack == 2 || randomattack == 3)) {
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0)
					if (dist < 20) {
						if (Player != null) {
								

								Quaternion rotation2 = Quaternion.LookRotation (Player.position - myTransform.position,transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation2, rotspeed * Time.deltaTime);
						}

					} 
				}


				// Faces the player while a loaded anticipation is counting down and the enemy is
				// not attacking.
				if (!atacando &&  invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && atacipationactiontime > 0) {
					if (Player != null) {

						Quaternion rotation2 = Quaternion.LookRotation (Player.position - myTransform.position,transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation2, rotspeed * Time.deltaTime);
					}
				}

			}
			
		}
		
	}
	
	/// <summary>
	/// Runs as a coroutine so hits can be reset after a short wait.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter (Collider colliderTrigger)
	{
		
		// Adds to the stored kill count, starts the fall, and destroys the enemy after 1 s; the
		// hits increment blocks damage in this same call.
		if (colliderTrigger.gameObject.tag == "DeadZone" && !caindo) {
			inimigosmortos = inimigosmortos + 1;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			hits = hits + 1;
			
			caindo = true;
			Destroy(gameObject,1);
		}
		

		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire") {
			
			rodaraocolidirTime = rodaraocolidirCooldown;
			
			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position );
			// New yaw is within ±50 degrees of a look rotation built from the negated own
			// position, with the collider's position as up.
			transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range (hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z );
		}


		// Stun hit: no health loss, half knockback, and it applies even while invulnerable.
		if (Berserker == 0 && scapetimer == 0  && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun") {
			
			resistencia = resistencia - 1;
			hits = hits + 1;
			movetoback = movetobackcooldown[0]/2;
		}
		if (invuneravel == 0) {
			
			// Control is set back to true before the branch ends, so the hit leaves control on.
			// The hit costs 1 health and 4 resistance and leaves a parented smoke trail.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch") {
				
				
				control = false;
				
				vida = vida - 1;
				hits = hits + 1;
				GetComponent<EnemyAnimator>().hit1 = true;
				
				control = true;
				
				resistencia = resistencia - 4;
				movetoback = movetobackcooldown[0];
				
				
				
				GameObject slidesmoke = Instantiate (groundSmokeSlide, transform.position,transform.rotation)as GameObject;
				slidesmoke.transform.parent = transform;

				
			}
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast") {
				
				resistencia = resistencia - 1;
				
				vida = vida - 1;
				hits = hits + 1;
				GetComponent<EnemyAnimator>().hit = true;

				movetoback = movetobackcooldown[0];
			}		
			
			
			// Not blocked by Berserker or escape: it cancels every action, ends berserk and uses
			// the longer knockback.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial") {

				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				jumpbacktimer = 0;
				
				scapetimer = 0;
				
				dasheffectobj.active = false;
				
				
				Berserker = 0;
				atacando = false;
				wait = 0;
				
				resistencia = resistencia - 4;
				
				vida = vida - 1;
				hits = hits + 1;
				GetComponent<EnemyAnimator>().hitImpact = true;

				movetoback = movetobackcooldown[1];
			}	
			
		}
		
		
		yield return new WaitForSeconds (0.05f);
		
		// Any damaging collider entering within these 0.05 s finds hits above zero and does
		// nothing.
		hits = 0;
		
		
	}
	
	/// <summary>
	/// Sets up the rush that FixedUpdate runs; the 2 s pause keeps the decision block from picking
	/// another action meanwhile.
	/// </summary>
	public virtual void Combo ()
	{
		

		antecipationaction = 2f;
		combotimer = combocooldown;
		inattacktimer = combotimer;
		
	}	
	
	public virtual IEnumerator Punchs ()
	{
		// Stops the rush at once so the end branch in FixedUpdate does not start a second Punchs.
		combotimer = 0;
		
		GetComponent<EnemyAnimator>().combo = true;
		int randanim;
		randanim = 0;
		

		if (control == true && invuneravel == 0) {
			GameObject combo = Instantiate (comboObj, target.transform.position,target.transform.rotation)as GameObject;
			combo.transform.parent = transform;
		}	
		
		// Four punch effects, each shown after 0.1 s and hidden 0.1 s later: 0.8 s in all, then
		// 0.5 s more before atacando clears; punchseffects needs at least four entries.
		for (int r = 0; r < 4; r++) {
			speedbody.active = false;
			if(r == 0)
			{
				yield return new WaitForSeconds (0.1f);
				punchseffects[r].active = true;
			}

			if(r == 1)
			{
				yield return new WaitForSeconds (0.1f);
				punchseffects[r].active = true;
			}

			if(r == 2)
			{
				yield return new WaitForSeconds (0.1f);
				punchseffects[r].active = true;
			}

			if(r == 3)
			{
				yield return new WaitForSeconds (0.1f);
				punchseffects[r].active = true;
			}



            yield return new WaitForSeconds (0.1f);
			punchseffects[r].active = false;
			Debug.Log (randanim);
		}
		
		speedbody.active = true;
		// Rerolling here picks the next attack type before the enemy is released to act.
		randomattack = Random.Range (0,4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
		
		
	}	
	
	
	
	public virtual IEnumerator Kiblast ()
	{
		antecipationaction = antecipationactioncooldown;
		
		// inattacktimer matches the wait below, so other actions stay blocked until the projectile
		// spawns; atacando is cleared when kiblasttimer ends in FixedUpdate.
		kiblasttimer  = kiblastcooldown ;
		inattacktimer  = kiblastcooldown ;
		
		yield return new WaitForSeconds (kiblastcooldown);
		
		if (control == true && invuneravel == 0) {
			Instantiate (kiblastObj, target.transform.position,target.transform.rotation);
		}	
		
		randomattack = Random.Range (0,4);	
		wait = 0;
	}
	
	public virtual IEnumerator Especial ()
	{
		antecipationaction = antecipationactioncooldown;

		GetComponent<EnemyAnimator>().especial = true;
		
		// Berserk keeps invulnerability at zero and ignores punch and kiblast hits while the
		// special plays.
		Berserker = Berserkercooldown;
		
		especialtimer = especialcooldown;
		inattacktimer  = especialcooldown ;
		
		yield return new WaitForSeconds (1);
		
		if (control == true && invuneravel == 0) {
			Instantiate (especialObj, target.transform.position,target.transform.rotation);
		}	
		
		// Together with the 1 s wait, the whole routine lasts especialcooldown seconds.
		yield return new WaitForSeconds (especialcooldown-1);
		
		randomattack = Random.Range (0,4);
		
		GetComponent<EnemyAnimator>().especial = false;
		
		wait = 0;
		
		
		
	}
	
	public virtual IEnumerator Dash ()
	{
		// The extra second covers the wind-up wait below, so no new decision is made before the
		// dash starts.
		antecipationaction = antecipationactioncooldown + 1 ;
		
		
		
		yield return new WaitForSeconds (1);
		
		
		Berserker = Berserkercooldown;
		
		// The dash movement itself runs in FixedUpdate's dash phase.
		dashtimer = dashcooldown ;
		inattacktimer  = dashcooldown ;
		
	}
	
	public virtual IEnumerator AttackPunch ()
	{
		antecipationaction = antecipationactioncooldown ;
		
		// Zeroing dashtimer stops the dash at once and keeps the end branch from starting a second
		// AttackPunch.
		dashtimer = 0;


		GetComponent<EnemyAnimator>().powerPunch = true;

		if (control == true && invuneravel == 0) {
			Instantiate (dashObj, target.transform.position,target.transform.rotation);
		}	
		
		yield return new WaitForSeconds (0.5f);
		
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		
		randomattack = Random.Range (0,4);
		
		
	}




	/// <summary>
	/// Empty virtual hook, called on every physics step while health is at or below zero.
	/// </summary>
	public virtual  void MenosVida(){}

	public virtual void Main (){}

	
}
