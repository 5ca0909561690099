/*
 * Runs a player-controlled fighter from cross-platform input, in three parts. Update reads
 * buttons, sets the dash flags and starts the attack coroutines. FixedUpdate counts down a set of
 * shared float timers that decide movement, facing, animation layers and energy. OnTriggerEnter
 * applies damage from named trigger objects. A coroutine or button sets a timer to a cooldown,
 * FixedUpdate lowers it and clamps it to zero, and many branches act only when a timer is exactly
 * zero. Start must run its lookups under the Player-tagged object before anything else uses them.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class Hitto : MonoBehaviour {
	
	/// <summary>
	/// Gates every input-driven action; it is false for the first two seconds after Start, while a
	/// punch hit is being taken, and once destroyed is set.
	/// </summary>
	public bool control;
	public bool atacando;
	/// <summary>
	/// Hit points; FixedUpdate caps them at 6 and starts destruction at zero or below.
	/// </summary>
	public int vida;
	/// <summary>
	/// Kept between 0 and 100 by FixedUpdate; dash drains it per second, while kiblast and especial
	/// spend fixed amounts.
	/// </summary>
	public float energia;
	/// <summary>
	/// Seconds that energia must sit below 100 with charge off before recharging starts.
	/// </summary>
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Indices 1 (kiblast), 2 (dash, per second) and 3 (especial) are read, so the array needs at
	/// least four entries.
	/// </summary>
	public int[] gastoEnergy;
	public Transform Player;   
	public Transform myTransform;   
	public Animation anim;	
	/// <summary>
	/// Seconds of invulnerability left; while it is above zero, attacks are blocked and hit and
	/// fall clips are raised to higher animation layers.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Poise pool: punches and specials remove 4 and kiblasts remove 1; going below zero triggers a
	/// fall and a reset to resistenciavalue.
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
	public float afterPP;
	public float afterPPcooldown;
	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;
	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;
	public float movetoback;
	/// <summary>
	/// Knockback durations: index 0 is used for punch and kiblast hits, index 1 for especial hits.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	public float[] atacipationactioncooldown;
	public int wait;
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
	public bool pressed;
	public bool pressed1;
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Yaw step of 5 degrees; the dash probe applies it between its 11 rays, so they fan across 0
	/// to 50 degrees from targetray's forward.
	/// </summary>
	public Quaternion stepAngle =  Quaternion.AngleAxis(5, Vector3.up);
	public Vector3 InitialRotaion;
	public Vector3 poss; 
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;
	public Vector3 movement;
	public GameObject groundeffect;
	/// <summary>
	/// Needs four slots, because Combo toggles slot r on punch r.
	/// </summary>
	public GameObject[] punchseffects;
	public GameObject speedbody;
	public bool pressionaranalogico;
	
	/// <summary>
	/// Seconds left of the stopping slide that plays after the stick is released.
	/// </summary>
	public float releasetimer;
	/// <summary>
	/// Set to 0 while the stick moves the fighter and to 1 once a slide has started, so each
	/// release starts only one slide.
	/// </summary>
	public int release;
    public GameObject slideeefect;
  	public float dashantecipationtimer;
  	public int dashantecipation;
    public GameObject dashantecipationeffect;
    public GameObject morteControll;
	public ExSpeedLines exCanvas;
	
	public IEnumerator Start(){
		
		// GameObject.Find returns null when no object named ExCanvas exists, so the .gameObject
		// access would throw here.
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
      anim = GetComponent<Animation>();
		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
      slideeefect = Player.transform.Find("effectslide").gameObject;
		
		if(!speedbody){
			speedbody = Player.transform.Find("BodyNormal").gameObject;
		}
		// Slots 0 and 2 get the same PunchR object and slots 1 and 3 the same PunchL, so the
		// combo's four punches alternate between two effect objects.
		punchseffects[0] = Player.transform.Find("PunchsHitto/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("PunchsHitto/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("PunchsHitto/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("PunchsHitto/PunchL").gameObject;
		punchseffects[0].active = false;
		punchseffects[1].active = false;
		
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
        slideeefect.active = false;
		dashantecipationeffect.active = false;
		
		// Layer -1 lets any default-layer clip override the dash clip; FixedUpdate moves it
		// between -1 and 10 with invulnerability.
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3;
		
		// Everything above runs before the first yield, so the lookups finish before FixedUpdate
		// can use them; control only opens after two seconds.
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
		
	}
	public void FixedUpdate () {
	
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		myTransform = transform;
		
		
				// Pins the fighter to a fixed height and zeroes the rotation quaternion's raw z
				// and then x components, keeping it on one plane.
				Vector3 position = transform.position;
				position.y = -1.53f;
				transform.position = position;
				Quaternion rotation = transform.rotation;
				rotation.z = 0;
				transform.rotation = rotation;
				rotation = transform.rotation;
				rotation.x = 0;
				transform.rotation = rotation;
		
		
		// Local per step, so the dash probe's rotated direction restarts from targetray's forward
		// every physics step.
		Vector3 dir = targetray.forward;
		RaycastHit hit = new RaycastHit();
		
		float x = CrossPlatformInputManager.GetAxis("Horizontal");
		float y = CrossPlatformInputManager.GetAxis("Vertical");
		// Only the direction and the zero test of this vector are used later, for LookRotation and
		// the idle check.
		movement = new Vector3(x * Time.deltaTime * speed, 0, y * Time.deltaTime * speed);
		
	 	// The component must be present; the kiblast and especial branches set its especial flag.
	 	clossestenemy cl = GetComponent<clossestenemy>();


		
		if(invuneravel > 0){
		anim["caido_001"].layer = 9;
		anim["HitImpact"].layer = 10;

		anim["Hit"].layer = 10;
		anim["Hit_001"].layer = 10;
		anim["dash_001"].layer = 10;
		
		
    } 
		if(invuneravel <= 0){
		anim["caido_001"].layer = 0;
		anim["HitImpact"].layer = 0;
		
		anim["Hit"].layer = 0;
		anim["Hit_001"].layer = 0;
		anim["dash_001"].layer = -1;
			
    }
	
		// Example: with energia at 60 and charge off, 3 seconds pass before charge starts, then
		// energia rises 7.5 per second and reaches 100 about 5.3 seconds later, where charge
		// switches off again. Kiblast and Especial clear charge, but delaytocharge is reset to 3
		// only when charging begins.
		if(!charge){
						if(energia < 100)
						{
							delaytocharge -= Time.deltaTime;
							if(delaytocharge < 0)
							{
               					charge = true;
               					delaytocharge = 3;
            				}
         				}
      				}
			if(charge)
				energia += (Time.deltaTime*15)/2;
      	
			if(energia > 100)
			{
         			charge = false;
        			energia = 100;
      	}
			
			// Running out of energy clears pressed1, which stops the dash branch and lets the next
			// check below end the dash.
			if(energia<0){
				energia = 0;
				pressed1 = false;
			}
			
		
		
		
		
		// This runs on every physics step while vida stays at or below zero, starting another
		// one-second destruction coroutine each time.
		if (vida <= 0) 
		{
         StartCoroutine(MenosVida());
         destroyed = true;
      	}
      		if(vida >=6)
      			vida = 6;


      	// While destroyed, input is locked and the fighter slides backwards at movetobackforce.
      	if(destroyed){

					control = false;
					anim.CrossFade("HitImpact",0.3f);
					destroyedObj.active = true;
					transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
       							
		}

      if(!destroyed){
						
				dist = Vector3.Distance(myTransform.position, Player.position);
						// Example: with resistenciavalue 10, two punches leave 2 and a third
						// leaves -2, which refills the pool and starts both the fall timer and
						// invulnerability.
						if(resistencia < 0){
									Debug.Log("aaaaaa");
									recomporresisttimer = resistenciacooldown;	
									resistencia = resistenciavalue;
									invuneravel = invunecooldown;
						}
						
						if (recomporresisttimer > 0){
							
							// The fall clip is played only while between 1 and 3 seconds of
							// recovery remain.
							if(recomporresisttimer > 1 && recomporresisttimer < 3){
										anim.CrossFade("caido_001",0.3f);
							}
							recomporresisttimer -= Time.deltaTime;
							
						
						}
			

						if(recomporresisttimer<0)
							recomporresisttimer = 0;
						
						if (invuneravel > 0){
							atacando = false;
								anim.Stop("dash_001");
								invuneravel -= Time.deltaTime;
														
						}

						if(invuneravel < 0)
							invuneravel = 0;
						
						// The last second of invulnerability plays the getting-up clip.
						if(invuneravel > 0 && invuneravel < 1){
							anim.CrossFade("levantar",0.3f);
						}
						
						// After a power punch, the fighter drifts forward at a third of its speed
						// for afterPPcooldown seconds.
						if (afterPP > 0){
							anim.Stop("dash_001");
								transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
								afterPP -= Time.deltaTime;
													
						}

						if(afterPP < 0)
							afterPP = 0;
						
																			
		if(control){ 				
						if (inattacktimer > 0)
							inattacktimer -= Time.deltaTime;
						
						
						if(inattacktimer < 0)
							inattacktimer = 0;
						
						// During a combo, the fighter drifts forward at a third of its speed
						// unless it is invulnerable.
						if (invuneravel == 0 && combotimer > 0) {
							anim.Stop("dash_001");
								transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
								combotimer -= Time.deltaTime;
													
						}

						if(combotimer < 0)
							combotimer = 0;
						
						
						
						// While the kiblast timer runs, the fighter turns toward the stick but
						// does not walk, since inattacktimer blocks the movement block.
						if (kiblasttimer > 0) {
							if(movement != Vector3.zero){
											transform.rotation = Quaternion.LookRotation(movement);	
								
							}
								
								kiblasttimer -= Time.deltaTime;	
								cl.especial = true;	
												
						}

						// Cleanup runs when the timer overshoots below zero; it leaves cl.especial
						// false and atacando false.
						if(kiblasttimer < 0){
									atacando = false;
									kiblasttimer = 0;	
									cl.especial = false;

						}	
						
						
						// Set to 0.3 seconds by pressing Dash in Update; the dash branch below
						// waits for it to reach zero.
						if(dashantecipationtimer > 0){
							anim.CrossFade("dashantecipation",0.3f);
							anim["dashantecipation"].speed = 1;
							anim.Stop("pose_007");
							dashantecipationtimer -= Time.deltaTime;

							dashantecipationeffect.active = true;
						}

						if(dashantecipationtimer < 0){

							dashantecipationtimer = 0;
							dashantecipationeffect.active = false;

						}
						
						// The dash timer is not counted down here. The dash lasts until Dash is
						// released, energy runs out or a probe ray hits. Meanwhile, Berserker is
						// refreshed on every step, which keeps invulnerability at zero and makes
						// punch and kiblast triggers ignored.
						if (invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer==0) {
							energia -= Time.deltaTime * gastoEnergy[2];
							anim.Stop("pose_007");
							Berserker = Berserkercooldown;
							dasheffectobj.active = true;
							transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
							if(!atacando) anim.CrossFade("dash_001",0.3f);
							int done = 0;
							posplayer = Player.position;
							newdist = Vector3.Distance(transform.position, posplayer);
							for (int i = 0; i<11; i++) {
									Debug.DrawRay(targetray.position, dir* raydist, Color.green);

									// done lets only the first ray that hits on layermask start
									// AttackPunch, even if later rays in the fan also hit.
									if(done == 0 && Physics.Raycast(targetray.position, dir, out hit, raydist, layermask)){
												anim.Stop("dash_001");
                                                StartCoroutine (AttackPunch ());
                                                done = 1;


									}
									dir = (stepAngle * dir);
					}
						}
			
						// Releasing dash, or running out of energy, ends the dash via the negative
						// sentinel, except while an especial is running.
						if (!pressed1 && especialtimer == 0){
							dashtimer = -0.1f;
						}
			
						if (dashtimer < 0) {
							Berserker = 0;
							dasheffectobj.active = false;
							wait = 0;
							dashtimer = 0;
						}

						if (especialtimer > 0) {
								// For the first second of the especial, facing is locked; after
								// that, it follows the stick.
								if(especialtimer<especialcooldown-1){
										if(movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);	
												}
							especialtimer -= Time.deltaTime;
							cl.especial = true;
						}

						if(especialtimer < 0){
							atacando = false;
							especialtimer = 0;
							cl.especial = false;
						}
						
						// While Berserker runs, invulnerability is forced to zero every step and
						// OnTriggerEnter skips punch and kiblast hits.
						if (Berserker > 0){
							invuneravel = 0;
							Berserker -= Time.deltaTime;
						
						}
						if(Berserker < 0)
							Berserker = 0;

							if (jumpbacktimer > 0) {
							jumpbacktimer -= Time.deltaTime;
							anim.CrossFade("jumpBack",0.3f);
							transform.Translate(-Vector3.forward * Time.deltaTime * speed);
						}
						
						if(jumpbacktimer < 0)
							jumpbacktimer = 0;
			}
		}
			// Knockback from hits runs whether or not the fighter has control.
			if(movetoback>0){
								anim.Stop("dash_001");
								movetoback -= Time.deltaTime;
								transform.Translate(-Vector3.forward * movetobackforce *Time.deltaTime);
			}
			if(movetoback<0)
					movetoback=0;

		// The stick only moves the fighter along its current facing; the turn toward the stick
		// happens in the facing block further down.
		if(control)
			
				if(!destroyed)
					if(!atacando)
						if(invuneravel == 0)
							if(!pressed)
				  				if(inattacktimer == 0)
				  				if(dashantecipationtimer == 0){

									if(CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0){
										pressionaranalogico = true;
										release = 0;
					                    transform.Translate(Vector3.forward*speed*Time.deltaTime);
					                    anim.Stop("pose_007");
					                    anim.Stop("levantar");
				  							if(afterPP == 0)
				                    			anim.CrossFade("dash_001",0.3f);
				  					}else{
										pressionaranalogico = false;
				  					}
				}

      	// When the stick goes neutral after moving, a 0.5 second slide starts once, because
      	// release flips to 1.
      	if(release == 0){
      		if(!pressionaranalogico){
				releasetimer = 0.5f;
      			release = 1;
      		}
		}
      				if(inattacktimer == 0)
										if(releasetimer>0){
											slideeefect.active=true;
                    						anim.Stop("dash_001");
											// The stop-slide clip plays at triple speed only when
											// no dash is active.
											if(dashtimer == 0){
                    							anim.CrossFade("dashStopGround",0.3f);
                    							anim["dashStopGround"].speed = 3;
                    						}
                    						releasetimer-=Time.deltaTime;
						}
				if(releasetimer<0){
					slideeefect.active=false;
					releasetimer = 0;
				}
		
         				
 
             
			if(control){

					if(!destroyed){
							if(invuneravel == 0){
								if(inattacktimer == 0){
									if(movement != Vector3.zero){
											transform.rotation = Quaternion.LookRotation(movement);	
											
									}
								}
								
							}
					}
					
				} 
		
					// The idle pose needs every action timer at exactly zero, which is why each
					// timer above is clamped to 0 rather than left negative.
					if(movement == Vector3.zero)
						if(!destroyed)
							if(invuneravel == 0)
								if(inattacktimer == 0)
									if(dashtimer == 0)
										if(kiblasttimer == 0)
											if(especialtimer == 0)
												if(combotimer == 0)
													if(releasetimer == 0){
														anim.Stop("dash_001");
														anim.CrossFade("pose_007");
													}
	}
	
	public void Update () {
		
		// pressed blocks stick movement, so the fighter stands still while Kiblast is held.
		if(CrossPlatformInputManager.GetButtonUp("Kiblast")){
			pressed = false;
		}
		
		if(!destroyed){
			// This runs even without control, so a dash released during a stun still ends.
			if(CrossPlatformInputManager.GetButtonUp("Dash")){
				dashtimer = -0.1f;
				pressed1 = false;
			}
            if(invuneravel == 0){
				
					if(control && invuneravel == 0){
						
						if(CrossPlatformInputManager.GetButtonDown("Dash")){
							pressed1 = true;
							dashantecipationtimer = 0.3f;
						}
								
						// While Dash is held with energy left, the dash timer is armed; letting go
						// while it is zero clears pressed1.
						if(dashtimer == 0)
											if(energia>0)
							if(CrossPlatformInputManager.GetButton("Dash")){
								dashtimer = dashcooldown;
							}else{
								pressed1 = false;
							}
									
						// Holding Attack is enough, and a new combo starts as soon as both
						// combotimer and inattacktimer are back to zero.
						if (dashtimer == 0)
							if(inattacktimer == 0)
								if(combotimer == 0)
									if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")){
										StartCoroutine (Combo ());
									}

 						// At least 20 energy is needed before the cost in gastoEnergy[1] is taken.
 						// Holding the button fires again each time kiblasttimer returns to zero.
 						if (dashtimer == 0)
							if(inattacktimer == 0)
							if(kiblasttimer == 0)
							if(energia >= 20)
								if(CrossPlatformInputManager.GetButton("Kiblast")){
									charge = false;
									pressed = true;
										StartCoroutine (Kiblast ());
																			
		 						}
								
						if (dashtimer == 0)
							if(especialtimer == 0)
							if(energia >= 50)
								if(CrossPlatformInputManager.GetButtonDown("Especial")){
									charge = false;
									StartCoroutine (Especial ());
								}
							
						// Debug.Break pauses the game when running in the Unity editor.
						if(CrossPlatformInputManager.GetButtonDown("Pause")){
							
							Debug.Break();
						}
			}
		}
		}
	}
		
	/// <summary>
	/// hits is local to each call and every damage branch needs it at zero, so one trigger applies
	/// at most one damage case.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider colliderTrigger) {
	 int hits = 0;
		if(colliderTrigger.gameObject.tag == "DeadZone"){
			StartCoroutine(MenosVida());
		}
		if(hits == 0)
			if(colliderTrigger.gameObject.name == "LifeFruit"){
						// This can go above 6, but FixedUpdate caps it on the next physics step.
						vida+=2;
				
			}
	
		if(invuneravel == 0){
		if(Berserker == 0)
				if(scapetimer == 0)
				if(hits == 0)
				if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy"){
					control = false;
					combotimer = 0;
					if(resistencia > 0)
											anim.CrossFade("Hit_001",0.3f);
							if(resistencia <= 0){
											anim.CrossFade("caidopreaction",0.3f);
											StartCoroutine(Groundeffect());
							}
                vida--;
              	hits++;
				yield return new WaitForSeconds(1);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				}

		if(Berserker == 0)
				if(scapetimer == 0)
				if(hits == 0)
    	      if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy"){
					if(resistencia > 0)
						anim.CrossFade("Hit");
        	      	if(resistencia <= 0){
											anim.CrossFade("caidopreaction",0.3f);
											StartCoroutine(Groundeffect());
							}
					resistencia -= 1;
					vida--;

					hits++;
					
					movetoback = movetobackcooldown[0];
    	      }
			
				if(hits == 0)
				if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy"){
								dashtimer = 0;
								combotimer = 0;
								especialtimer = 0;
								kiblasttimer = 0;
								scapetimer = 0;
								pressed = false;
								pressed1 = false;
								dasheffectobj.active = false;
								Berserker = 0;
								if(resistencia > 0){
										anim.CrossFade("HitImpact",0.3f);
                		      			StartCoroutine(Groundeffect());
								}
								resistencia -= 4;
								vida--;
								
								hits++;
								
								movetoback = movetobackcooldown[1];
								
					
				}			
								
			}
      	}

	/// <summary>
	/// Both timers are set to combocooldown, which is how long FixedUpdate's forward drift and the
	/// attack lock last. Each of the four punches takes 0.2 seconds, with its effect shown only
	/// during the second 0.1. Punches are skipped once destroyed or invulnerable.
	/// </summary>
	IEnumerator Combo() {
		combotimer = combocooldown;
		inattacktimer = combotimer;
        int randanim = 0;
		if(control)		
		if(invuneravel == 0){
			GameObject combo = Instantiate(comboObj,target.transform.position,target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}

		for(var r = 0; r < 4; r++){
			if(!destroyed)
			if(invuneravel == 0){
				speedbody.active = false;
                        if(r == 0){
                            anim.Play("SocoR_001");
                            anim["SocoR_001"].speed = 5;
                            yield return new WaitForSeconds(0.1f);
                            punchseffects[r].active = true;
                        }
                        if(r == 1){
                            anim.Play("SocoL_001");
                            anim["SocoL_001"].speed = 5;
                            yield return new WaitForSeconds(0.1f);
                            punchseffects[r].active = true;
                        }
                        if(r == 2){
                            anim.Play("SocoR_001");
                            anim["SocoR_001"].speed = 5;
                            yield return new WaitForSeconds(0.1f);
                            punchseffects[r].active = true;
                        }
                        if(r == 3){
                            anim.Play("SocoL_001");
                            anim["SocoL_001"].speed = 5;
                            yield return new WaitForSeconds(0.1f);
                            punchseffects[r].active = true;
                        }

                        yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = false;
				Debug.Log(randanim);
			
			}
		}
		speedbody.active = true;
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}
	
	/// <summary>
	/// Plays four clips 0.2 seconds apart; the first is always SocoR and the rest are picked at
	/// random.
	/// </summary>
	IEnumerator Punchs() {
		combotimer = 0;
        int randanim = 0;
		if(control)		
		if(invuneravel == 0){
			GameObject combo = Instantiate(comboObj,target.transform.position,target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		for(var r = 0; r < 4; r++){
			
			
				if(randanim == 0){
				anim.CrossFade("SocoR");
				anim["SocoR"].speed = 5;
			}

				if(randanim == 1){
					anim.CrossFade("SocoL");
					anim["SocoL"].speed = 5;
				}

				if(randanim == 2){
					anim.CrossFade("ChuteR");
					anim["ChuteR"].speed = 5;
				}

				if(randanim == 3){
					anim.CrossFade("ChuteL");
					anim["ChuteL"].speed = 5;
				}
				
				yield return new WaitForSeconds (0.2f);
					randanim = Random.Range(0, 4);
		}
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}
	
	/// <summary>
	/// The projectile and its energy cost come only after the full cooldown, and only if the
	/// fighter still has control and is not invulnerable; a hit during the wind-up cancels both.
	/// </summary>
	IEnumerator Kiblast() {
		anim.CrossFade("Kiblast",0.3f);
		anim["Kiblast"].speed = 1;
       	kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control)
		if(invuneravel == 0){
			Instantiate(kiblastObj,target.transform.position,target.transform.rotation);
			energia-=gastoEnergy[1];
			

		}
		randomattack = Random.Range(0, 4);
       	wait = 0;
	}
	
	/// <summary>
	/// Berserker starts at once, so punch and kiblast hits are ignored during the wind-up. The
	/// projectile, the canvas effect and the energy cost follow one second later under the same
	/// control checks as Kiblast.
	/// </summary>
	IEnumerator Especial() {
		Berserker = Berserkercooldown;
		anim.CrossFade("TemporalPunch",0.3f);
		anim["TemporalPunch"].speed = 2;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		
		if(control)
		if(invuneravel == 0){
                exCanvas.ExActive();
			Instantiate(especialObj,target.transform.position,target.transform.rotation);
			energia-=gastoEnergy[3];

		}
		randomattack = Random.Range(0, 4);
       	wait = 0;
	}
	
	/// <summary>
	/// After a one-second delay, arms Berserker, the dash timer and the attack lock with their
	/// cooldowns.
	/// </summary>
	IEnumerator Dash() {
		
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
		inattacktimer = dashcooldown;

	}
	
	/// <summary>
	/// Started by a dash probe hit. Clearing pressed1 and dashtimer stops the dash branch on the
	/// next physics step, and afterPP then drives the forward drift.
	/// </summary>
	IEnumerator AttackPunch() {
		pressed1 = false;
		
		dashtimer = 0;
        anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2;
		if(control)
			if(invuneravel == 0){
				Instantiate(dashObj,target.transform.position,target.transform.rotation);
			}
		
		afterPP = afterPPcooldown;
		
		yield return new WaitForSeconds (0.5f);
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0,4);
	}

	/// <summary>
	/// Removes the fighter's GameObject one second after being started.
	/// </summary>
	IEnumerator MenosVida() {
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Spawns the ground effect one second later, at the fighter's position at that moment rather
	/// than at the time of the hit.
	/// </summary>
	IEnumerator Groundeffect() {
		yield return new WaitForSeconds(1);
		Instantiate(groundeffect,transform.position,transform.rotation);
	}
}
