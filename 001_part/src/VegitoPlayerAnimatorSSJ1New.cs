/*
 * Drives a character from cross-platform input. Update reads button presses to arm actions such as
 * dash, combo, ki blast, special and charge, mostly by setting countdown timers or starting
 * coroutines. FixedUpdate advances those timers each physics step, moves the body, drains and
 * regenerates energy, and clamps underflowing timers to zero, which also runs each action's
 * cleanup. Nearly every action waits until the relevant timers are zero, so the timers act as
 * shared locks. Each step also copies timers and flags into a CharacterAnimator and writes health
 * and energy to PlayerPrefs, while trigger hits cut vida and resistencia and start a backward
 * knockback through movetoback.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class VegitoPlayerAnimatorSSJ1New : MonoBehaviour
{
    /// <summary>
    /// Master gate for input-driven actions. It is false for the first two seconds, while falling
    /// and while destroyed.
    /// </summary>
    public bool control;
	public bool atacando;
	
	// Vida---
	public int vida;
	/// <summary>
	/// Kept within 0..100 by FixedUpdate. Ki blast needs at least 20 and a special needs at least
	/// 50.
	/// </summary>
	public float energia;
	/// <summary>
	/// Seconds left before regeneration starts. It is reset to 3 each time regeneration begins.
	/// </summary>
	public float delaytocharge;
	public bool charge;
	
	// Gasto de Energia de cada ataque
	public int[] gastoEnergy;

	/// <summary>
	/// Found by tag in Start. The effect objects and targets below are looked up as its children,
	/// and dist is measured to it.
	/// </summary>
	public Transform Player;
	public Transform myTransform;
	public Animator anim;

	/// <summary>
	/// Invulnerability countdown. While it is above zero, most movement, dash and attack input is
	/// blocked and atacando is cleared every step.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	
	/// <summary>
	/// Hits subtract 1 or 4. Once it goes below zero it is refilled from resistenciavalue and
	/// invuneravel is set to invunecooldown.
	/// </summary>
	public int resistencia;
	public int resistenciavalue; 
	public float recomporresisttimer;
	public float resistenciacooldown;
	
	// Movement/Rotation
	public float speed;
	public float rotspeed;
	public float dashspeed;

	// Direction Raycast
	public GameObject target;
	public Transform targetray;
	public float raydist; 
	/// <summary>
	/// While this is above zero, stick movement, facing and new dash, ki blast, special and combo
	/// input are blocked.
	/// </summary>
	public float inattacktimer;
	public float combotimer;
	public float combocooldown;
	
	// Combo Attack
	public GameObject comboObj;
	
	public float dashtimer;
	public float dashcooldown;
	public GameObject dashObj;
	
	//part dash
	public GameObject dasheffectobj;
	public GameObject dasheffectobj2;
	public float afterPP;
	public float afterPPcooldown;
		
	// Atack Kiblast
	public float kiblasttimer;
	public float kiblastcooldown;

	public GameObject kiblastObj;
	
	// Atack Especial
	public float especialtimer;
	public float especialcooldown;

	public GameObject especialObj;
	public GameObject especialObj2;
	
	public GameObject[] especialObjAnim;
	
	
	/// <summary>
	/// Knockback time left. While it is positive, FixedUpdate pushes the body backward at
	/// movetobackforce units per second.
	/// </summary>
	public float movetoback;
	/// <summary>
	/// Index 0 is used for punch and ki blast hits, and index 1 for special hits.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	
	
	//ATACIPATION ACTION
	public float atacipationactiontime;
	public float[] atacipationactioncooldown;
	public int wait;
	public float scapetimer;
	public float scapecooldown;
	public float jumpbacktimer;
	public float jumpbackcooldown;
	public float slide;
	public float slidecooldown;
	
	/// <summary>
	/// While positive, it zeroes invuneravel every step and makes punch and ki blast triggers
	/// ignore hits.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;


	// Destroyed Text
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
	/// Each loop turns the ray 5 degrees about the up axis, so the 11 dash rays cover 0 to 50
	/// degrees from targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public Vector3 InitialRotaion;
	
	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	
	public Vector3 posplayer;
	public float newdist;
	
	public Vector3 movement;
	public GameObject groundeffect;
	
	public GameObject[] punchseffects;
	public GameObject speedbody;
	
	public bool pressionaranalogico;
	
	/// <summary>
	/// Slide effect time. It is set to 0.5 s on the first step after the stick is released.
	/// </summary>
	public float releasetimer;
	/// <summary>
	/// Latch with values 0 and 1, so a stick release arms the slide only once. Moving the stick
	/// resets it to 0.
	/// </summary>
	public int release;
	public GameObject slideeefect;
	
	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;
	
	public GameObject morteControll;
	public ExSpeedLines exCanvas;
	
	public float clossestenemyTime;
	
	public bool transformado;
	/// <summary>
	/// Set to 10 when the transform triggers, then drained at half of real time, so the form lasts
	/// about 20 seconds.
	/// </summary>
	public float transformTime;
	public bool transformCharging;
	/// <summary>
	/// Fills at 30 per second while charging. The transform needs exactly 100, which the clamps
	/// make reachable.
	/// </summary>
	public float transformEnergia;
	public GameObject TransformEffects;
	public GameObject transformBody;
	/// <summary>
	/// Counts idle seconds after charging stops. Decay begins once it passes 10 and it is then held
	/// at 10.
	/// </summary>
	public float transformDegreaseDelay;
	/// <summary>
	/// Time spent holding charge at full energy. Passing 1 s triggers the transform.
	/// </summary>
	public float transformActiveDelay;
	public bool pressed2;
	
	/// <summary>
	/// Set by the first hit in a trigger call and cleared 0.05 s later, so overlapping triggers in
	/// that window count once.
	/// </summary>
	public int hits;
	public LayerMask layermask2;
	public GameObject[] attack;
	public float raydist2;
	/// <summary>
	/// 20 rays of 5 degrees each cover 0 to 95 degrees when scanning for projectiles to reflect.
	/// </summary>
	public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
	public GameObject destroymagia;
	
	public GameObject effect;
	public float reflecttime;
	public float reflectcooldown;
	public bool reflect;
	public GameObject[] reflectpoints;
	
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	/// <summary>
	/// Latch with values 0 and 1, so only one rock crush effect spawns per knockback.
	/// </summary>
	public int callrockcrush;
	
	//DEAD ZONE ALGENDA
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 means no fall direction has been chosen yet, 1 means falling forward and 2 means falling
	/// backward. Once chosen, it is never cleared here.
	/// </summary>
	public int caidoDirection;
	
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so updates run during the two-second wait
	/// while control stays false.
	/// </summary>
	public IEnumerator Start () {
		
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100;
		delaytocharge = 3;

		Player   = GameObject.FindGameObjectWithTag("Player").transform;
		anim = GetComponent<Animator>();
		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		dasheffectobj2 = Player.transform.Find("DashNormal2").gameObject;
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
		slideeefect = Player.transform.Find("effectslide").gameObject;
		
		
		
		if(speedbody == null)
		    speedbody = Player.transform.Find("BodyNormal").gameObject;
		
	    // punchseffects must already have at least four slots, because Combo indexes 0 to 3.
	    punchseffects[0] = Player.transform.Find("Kick/Kick1").gameObject;
		punchseffects[1] = Player.transform.Find("Kick/Kick2").gameObject;
		punchseffects[2] = Player.transform.Find("Kick/Kick3").gameObject;
		punchseffects[3] = Player.transform.Find("Kick/Kick4").gameObject;
		punchseffects[0].active = false;
		punchseffects[1].active = false;
		punchseffects[2].active = false;
		punchseffects[3].active = false;
		
		// reflectpoints needs three slots, because Reflect picks index 0, 1 or 2 at random.
		reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
		reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
		reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;
		
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		dasheffectobj2.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		TransformEffects.active = false;
		
		control = false;
		
		yield return new WaitForSeconds(2);
		
		control = true;
	}
	
	
	//-------------------------------------------------------------------------------------
	
	public void FixedUpdate () {
		
		// Constant true, compared against destroyed below to choose the backward fall.
		bool ovj =true;
		// Animator mirroring runs every physics step, before this step's timer updates, so the
		// animator sees the previous step's values.
		GetComponent<CharacterAnimator>().timers[1] = combotimer;
		GetComponent<CharacterAnimator>().timers[2] = dashtimer;
		GetComponent<CharacterAnimator>().timers[3] = kiblasttimer;
		GetComponent<CharacterAnimator>().timers[4] = especialtimer;
		GetComponent<CharacterAnimator>().timers[5] = dashantecipationtimer;
		GetComponent<CharacterAnimator>().timers[6] = recomporresisttimer;
		GetComponent<CharacterAnimator>().timers[7] = movement.magnitude;
		GetComponent<CharacterAnimator>().analogicoprecionado = pressionaranalogico;
		GetComponent<CharacterAnimator>().timers[8] = movetoback;
		GetComponent<CharacterAnimator>().timers[9] = movetoback;
		GetComponent<CharacterAnimator>().dashprecionado = pressed1;
		GetComponent<CharacterAnimator>().kiblastprecionado = pressed;
		GetComponent<CharacterAnimator>().chargePressionado = transformCharging;
		GetComponent<CharacterAnimator>().transformado = transformado;
		GetComponent<CharacterAnimator>().reflect =reflect;
		
		 // Health and energy are written to PlayerPrefs every step, and the transform energy is
		 // written a little further down.
		 PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		
		myTransform = transform;
		
		// Keeps the body on a fixed ground height. Falling skips this so the fall can leave the
		// plane.
		if(caindo==false){
		  Vector3 position = transform.position;
		  position.y = (-1.53f);
		  transform.position = position;
		}
		
		// Zeroes the x and z components of the rotation quaternion each step, before the falling
		// branch below tilts x again.
		Quaternion rotation = transform.rotation;
		rotation.z = 0f;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.x = 0f;
		transform.rotation = rotation;
		
		if(caindo==true){
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			
			// The fall direction is picked once. With no knockback the character tips forward, and
			// with knockback or when destroyed it tips backward.
			if(movetoback==0){
				
				if(caidoDirection==0)
				  caidoDirection=1;
				
				if(caidoDirection==1){
				 // The lerp fraction is deltaTime*speed/2. For example, speed 10 at a 0.02 s step
				 // closes 10% of the remaining tilt each step.
				 float rot = Mathf.Lerp(transform.eulerAngles.x,caindoRotation.x,Time.deltaTime*speed/2);
				 Vector3 angles = transform.eulerAngles;
			     angles.x = rot;
				 transform.eulerAngles = angles;
			     transform.Translate(Vector3.forward*Time.deltaTime*speed);
				}
				
				
			}
			if(movetoback>0 || destroyed==ovj){
				
				if(caidoDirection==0)
				  caidoDirection=2;
			
				if(caidoDirection==2){
				// Holding movetoback at 1 keeps this branch selected and keeps the knockback block
				// below pushing backward every step.
				movetoback = 1f;
				float rot = Mathf.LerpAngle(transform.eulerAngles.x,-caindoRotation.x,Time.deltaTime*speed/2);
				Vector3 angles = transform.eulerAngles;
			    angles.x = rot;
				transform.eulerAngles = angles;
			    transform.Translate(-Vector3.forward*Time.deltaTime*speed);
				}
				
				
				
			}
		}
		
		
		Vector3 fwd = targetray.forward;
		RaycastHit hit;
		float horizontalAxis = CrossPlatformInputManager.GetAxis ("Horizontal");
        float verticalAxis = CrossPlatformInputManager.GetAxis ("Vertical");
		
		// Per-step displacement from the stick. For example, full right stick at speed 10 and dt
		// 0.02 gives (0.2, 0, 0). It is used for facing and for the animator's movement magnitude.
		movement = new Vector3( horizontalAxis * Time.deltaTime * speed , 0 , verticalAxis * Time.deltaTime * speed );
			
		
		
		var theClossestEnemy = GetComponent<clossestenemy>();
		
		// During the reflect window, the combo timer copied to the animator earlier this step is
		// overwritten with 0.
		if(reflecttime>0){
		  reflecttime-= Time.deltaTime;
		  reflect=true;
		  GetComponent<CharacterAnimator>().timers[1] = 0;
		}
		// Only going below zero ends the reflect, so the window lasts slightly longer than
		// reflectcooldown.
		if(reflecttime<0){
		reflecttime=0;
		reflect=false;
		}
		
		PlayerPrefs.SetFloat("TransformEnergia", transformEnergia);
		
		// Starting from 40 energy, the 3 s delay runs first and then 7.5 per second refills it in
		// 8 s. Ki blast and special set charge false, which halts refilling.
		if(charge==false){
			if(energia<100){
			   delaytocharge-=Time.deltaTime;
			   
			   if(delaytocharge<0){
				charge=true;
				delaytocharge=3;
			   }
			}
		}
		
		if(charge==true){
			energia+=Time.deltaTime*15/2;
		}
		
		if(energia>100){
			charge=false;
			energia = 100;
		}
		
		// Running out of energy also ends a held dash.
		if(energia<0){
			energia = 0;
			pressed1=false;
		}
		
		//morte
		if(vida<=0){
		   // This runs every step while vida is 0 or below, so several MenosVida coroutines start,
		   // and the first to finish destroys the object one second later.
		   StartCoroutine(MenosVida());
		   destroyed = true;
		}
		
		// Caps health after a LifeFruit pickup adds 2.
		if(vida>6)
		 vida=6;
		
		// Destroyed characters lose control, show the impulse effect and keep sliding backward.
		if(destroyed==true){
			
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);
		}
		
		
		
		
		if(destroyed==false){
			
			dist = Vector3.Distance(myTransform.position, Player.position);
			
			//RESISTENCIA
			
			if(resistencia<0){
				
				Debug.Log("aaaaaa");
				// Only a negative value triggers the refill. For example, with resistenciavalue 8,
				// two punch hits reach 0 and the third reaches -4, which refills resistance and
				// grants invulnerability.
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel=invunecooldown;
				
			}
			
			if(recomporresisttimer>0){
				recomporresisttimer-=Time.deltaTime;
			}
			
			if(recomporresisttimer<0){
				recomporresisttimer=0;
			}		
			
			if(invuneravel>0){
			   atacando=false;
			   invuneravel-=Time.deltaTime;
			}
		
			if(invuneravel<0){
			   invuneravel=0;
			}
			
			
			// Short glide forward at a third of speed after a dash power punch.
			if(afterPP>0){
				transform.Translate(Vector3.forward *speed/3* Time.deltaTime);
				afterPP-=Time.deltaTime;
			}
			if(afterPP<0){
				afterPP=0;
			}
		//INICIA TODAS AS AÇÕES CONTROLADAS 
		   if(control==true)
		   {	
			   
			   // trava os valores da 
			   if(transformEnergia>100){
				   // Clamping first lets the equality test against 100 below succeed after
				   // charging overshoots.
				   transformEnergia=100;
			   }
			   
			   if(transformEnergia<0){
				   transformEnergia=0;
			   }
			   
			   //transforma
			   if(transformado==false){
					if(transformCharging == true){
						// Starting from 0, about 3.3 s of charging at 30 per second fills the bar,
						// and then more than 1 s held at 100 transforms.
						if(transformEnergia==100){
							
							transformActiveDelay+=Time.deltaTime;
							
							if(transformActiveDelay>1){
							GetComponent<CharacterAnimator>().chargeRelease=true;
							transformado = true;
							transformTime = 10; 
							StartCoroutine(Transformation());
							}
							
						}
					}else{
						// Releasing charge resets the hold time, so the full second must be held
						// again.
						transformActiveDelay=0;
					}
				}
				
				if(transformado==false){
				  if(transformCharging==true){
				  	  transformEnergia+=Time.deltaTime*30;
						transformDegreaseDelay=0;
						TransformEffects.active=true;
				  }
				}
				
				if(transformado==false){
					if(transformCharging==false){
						TransformEffects.active=false;
						
						if(transformEnergia>0){
						  // Energy decays at 15 per second only after more than 10 idle seconds.
						  transformDegreaseDelay+=Time.deltaTime;
						  if(transformDegreaseDelay>10){
							   transformDegreaseDelay=10;
							  transformEnergia-=Time.deltaTime*15;
						  }
						  
						}
					}
				}
				
				if(transformado==false){
					if(transformEnergia>100){
					  transformEnergia=100;
					}
				}
				
				if(transformado==false){
					dasheffectobj2.active = false;
				}
				
				if(transformado==true){
					// Transformed, the timer runs at half speed and the transform energy drains at
					// 5 per second.
					transformTime-=Time.deltaTime/2;
					TransformEffects.active=false;
					transformEnergia-=Time.deltaTime*5;
	
				}
				
				// The end of the transform resets the charge state, so charging starts again from
				// 0.
				if(transformTime<0){
				   transformTime = 0;
				   transformEnergia = 0;
				   transformTime = 0;
				   transformDegreaseDelay = 0;
				   transformado = false;
				}
			
			 //normais timers
			  if(inattacktimer>0){
				 inattacktimer-=Time.deltaTime;
			  }
			  
			  if(inattacktimer<0){
				 inattacktimer=0;
			  }
			  
			  
			  // The combo lunges forward at a third of speed, but not while invulnerable.
			  if(invuneravel==0){
				  if(combotimer>0){
					 transform.Translate(Vector3.forward *speed/3* Time.deltaTime);
					 combotimer-= Time.deltaTime;
				  }
				}
			  
			  if(combotimer<0){
				 combotimer=0;
			  }
			  
			  //ataque especial kiblast
			  if(kiblasttimer>0){
				  
			    // During a ki blast the stick only turns the character and does not move it.
			    if(movement != Vector3.zero)
				 transform.rotation = Quaternion.LookRotation (movement);	
					
				kiblasttimer-=Time.deltaTime;
				
				theClossestEnemy.especial = true;
				
			  }
			  
			  if(kiblasttimer<0){
				 atacando=false;
				 kiblasttimer=0;
				 
				 theClossestEnemy.especial = false;
			  }
			  
			  // The 0.3 s anticipation set by pressing dash must finish before the dash itself
			  // moves.
			  if(dashantecipationtimer>0){
				  
				  dashantecipationtimer-=Time.deltaTime;
				  
				  dashantecipationeffect.active=true;
			  }
			  if(dashantecipationtimer<0){
                  
				  dashantecipationtimer=0;
				  dashantecipationeffect.active=false;
			  }
			  
			  
			  //ataque especial dash lazer
			  if(invuneravel==0){
				  // The dash drains gastoEnergy[2] per second and keeps refreshing Berserker,
				  // which holds invuneravel at 0 and blocks punch and ki blast hits.
				  if(pressed1==true){
					 if(dashtimer>0){
						 if(dashantecipationtimer==0){
							
							energia -= Time.deltaTime*gastoEnergy[2];
							Berserker = Berserkercooldown;
							if(transformado==false)
							  dasheffectobj.active = true;
							
							if(transformado==true){
							  dasheffectobj2.active = true;	
							}
							 transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
							 
							 // Latch so that only the first ray that hits starts AttackPunch,
							 // which then ends the dash.
							 var index = 0;
							 	 
							 
							 posplayer = Player.position;
							 newdist = Vector3.Distance(transform.position, posplayer);
						     
							 for(var i=0; i<11; i++) {
							    Debug.DrawRay(targetray.position, fwd * raydist,Color.green);
								if (index == 0 && Physics.Raycast(targetray.position, fwd, out hit, raydist , layermask.value)){
									StartCoroutine(AttackPunch());
									index = 1;
								}
								
								
																
								fwd = stepAngle * fwd;
								 
							 }
							
						 }
						 
						
					 }
				  }
                  
				  
				  
			  }
			
			  // Setting dashtimer to -0.1 instead of 0 makes the clamp below run its cleanup: dash
			  // effects are turned off and, outside a special, Berserker is reset.
			  if(pressed1==false){
				  dashtimer = -0.1f;
			  }
				  
			        
					
					if(dashtimer<0){
						if(especialtimer==0)
							Berserker = 0;
						if(transformado==false)
							dasheffectobj.active = false;
						if(transformado==true)
							dasheffectobj2.active = false;
						wait = 0;
						dashtimer=0;
					}
					
				
				
			  
			  //ataque especial 2
			  if(especialtimer>0){
				  
				  // clossestenemyTime is set to 1 by the specials, giving a one-second window to
				  // aim with the stick.
				  if(clossestenemyTime<0){
				  clossestenemyTime=0;
				  }
				  
				  if(clossestenemyTime>0){
				    clossestenemyTime-=Time.deltaTime;
					if(movement != Vector3.zero)
				      transform.rotation = Quaternion.LookRotation (movement);
				  }
				  especialtimer-=Time.deltaTime;
				  
				  theClossestEnemy.especial = true;
			  }
			  
			  if(especialtimer<0){
				 atacando=false;
				 especialtimer=0;
				 theClossestEnemy.especial = false;
			  }
			  
			 
				if(Berserker>0){
					
					
				     invuneravel = 0;
					
					Berserker-=Time.deltaTime;
				}
				if(Berserker<0){
					Berserker = 0;
				}
				
				if(jumpbacktimer>0){
				    
				    jumpbacktimer-=Time.deltaTime;
				
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if(jumpbacktimer<0){
					jumpbacktimer=0;
				
				}
			
			   
			   
			   // Below 20 energy a held ki blast is released. Update also refuses to start one
			   // below 20.
			   if(energia<20){
				   if(pressed==true) 
				      pressed=false;
			   }
			 
			
		     }
			 //finaliza todas as ações
			}
			
			// Runs regardless of destroyed or control, so knockback continues even after death.
			if(movetoback>0){
				
				movetoback-=Time.deltaTime;
				
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			
			// The end of the knockback clears the animator's hit flags and re-arms the rock crush
			// latch.
			if(movetoback<0){
				movetoback = 0;
				GetComponent<CharacterAnimator>().hit = false;
				GetComponent<CharacterAnimator>().hit1 = false;
				GetComponent<CharacterAnimator>().hitImpact = false;
				callrockcrush=0;
				
			}
			
			// Spawns once in the last 0.1 s of a knockback while invulnerable. For example, a 0.5
			// s knockback spawns it once movetoback drops below 0.1. It is parented so it moves
			// with the body.
			if(callrockcrush==0){
			   if(invuneravel>0){
				   if(movetoback>0){
					   if(movetoback<0.1f){
					   callrockcrush++;
					   var rockcrush = (GameObject) Instantiate(RockCrushHitImpact,transform.position,transform.rotation);
					   rockcrush.transform.parent = transform;
					   }
					   
				   }
			   }
			}
			
			
			if(control==true){
			  
			  if(destroyed==false){
			    if(atacando==false){
				 if(invuneravel==0){ 
				  if(pressed==false){
				   if(inattacktimer ==0){
					if(dashantecipationtimer==0 && transformCharging==false){
						
						
			       // Walking requires every gate above and moves along the facing, which the block
			       // at the end of this method turns toward the stick.
			       if (CrossPlatformInputManager.GetAxis ("Horizontal") != 0 || CrossPlatformInputManager.GetAxis ("Vertical") != 0 ) {
					   
					  pressionaranalogico = true;
					  release = 0;
					   
					   transform.Translate(Vector3.forward * speed * Time.deltaTime);
				   }
				
			       else{
					  pressionaranalogico = false;
				   }
				   }
				  }
				  }
				 }
				}
			  }
			}
			   
			   // At start-up release is 0 and the stick is idle, so the slide effect also arms on
			   // the first step.
			   if(release==0){
			     if(pressionaranalogico==false){
				 releasetimer = 0.5f;
				 release = 1;
				 }
			    }
				
				
			    if(inattacktimer ==0){
				  if(releasetimer>0){
					  slideeefect.active = true;
				      releasetimer-=Time.deltaTime;
					  
					  
					  
				  }
				}if(releasetimer<0){
					slideeefect.active = false;
				    releasetimer=0;
				}
				
			   
			     
			    // The character faces the stick direction only when free to act. Facing during ki
			    // blasts and specials is handled separately above.
			    if(control==true){
			      if(destroyed==false){
			        if(invuneravel==0){
			          if(inattacktimer ==0){
				        if(movement != Vector3.zero)
						 transform.rotation = Quaternion.LookRotation (movement);	
					  }
				    }
			      }
			}

				
	}
	
	
	//-------------------------------------------------------------------------------------
	
	public void Update () {
		
		
		Vector3 fwd = targetray.forward;
		RaycastHit hit;
		
		// Checked before the control gate, so releasing dash always ends it, even without control.
		if(CrossPlatformInputManager.GetButtonUp("Dash")){
			dashtimer=-0.1f;
			pressed1=false;
		}
		
			//INICIA TODAS AS AÇÕES CONTROLADAS 
		   if(control==true)
		   {
			  
			 
			 
			 if(destroyed==false){ 
					if(CrossPlatformInputManager.GetButtonUp("Kiblast")){
				    pressed=false;
				    }
					
				if(invuneravel==0){
					
					if(CrossPlatformInputManager.GetButtonUp("Charge")){
						transformCharging = false;
						pressed2=false;
					}
					
				    
				  if(invuneravel==0){ 
					 
					//parte do dash antes 
					if(transformCharging==false){
					   // Pressing dash arms it and starts the 0.3 s anticipation, and holding it
					   // then sets dashtimer below.
					   if(CrossPlatformInputManager.GetButtonDown("Dash")){
				          pressed1 = true;
						
						  dashantecipationtimer = 0.3f;
					    }
					}
			      
		          // The else belongs to the innermost if, so pressed1 is cleared only when every
		          // outer condition holds and the button is not held. dashtimer is re-armed each
		          // time it reaches 0 while the button is held.
		          if(dashtimer==0)
				  if(inattacktimer ==0)
				  if(energia>0)
			      if(transformCharging==false)
			      if(CrossPlatformInputManager.GetButton("Dash")){
				        dashtimer = dashcooldown;
						
				  }else{
				      pressed1 = false;
				  }
				 
				 if(combotimer==0)
				 if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")){
					
					
					// Latch so that only the first ray hitting a projectile calls Reflect in this
					// frame.
					var ray = 0;
					for(var i=0; i<20; i++) {
						
					Debug.DrawRay(targetray.position, fwd * raydist2,Color.green);
					
					
					if (ray == 0 && Physics.Raycast(targetray.position, fwd, out hit, raydist2 , layermask2.value)){
								destroymagia = hit.transform.gameObject;
								Reflect();
								ray = 1;
							}
							
							
							fwd = stepAngle2 * fwd;
					}
					}
					
					// Reflect sets reflecttime, so a successful reflect in this frame blocks the
					// combo that the same Attack press would start.
					if(reflecttime==0)
						if(dashtimer==0)
				          if(inattacktimer ==0)
				            if(combotimer==0)
							if(transformCharging==false)
				            if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")) 
						    {		
				                StartCoroutine(Combo());
						    }
						 
				     
				     if(dashtimer==0)
				      if(inattacktimer==0)
				        if(kiblasttimer==0)
						if(energia>=20)
						if(transformCharging==false)
				          if(CrossPlatformInputManager.GetButton("Kiblast"))
				          {
							 // Clearing charge halts energy regeneration, so the delay countdown
							 // must run again before refilling.
							 charge = false;
					         pressed=true;
					         StartCoroutine(Kiblast());
				          }
				          
				  
					if(dashtimer==0)
				      if(especialtimer==0)
				        if(inattacktimer==0)
						   if(energia>=50)
						     if(transformCharging==false)
							   if(CrossPlatformInputManager.GetButtonDown("Especial"))
				               {
								 charge = false;
								   // The transformed form uses Especial2 instead of Especial.
								   if(transformado==false)
					                 StartCoroutine(Especial());
								   else
									 StartCoroutine(Especial2());
				               }
					
					
					
					
					
						
					// A charge press is accepted only while idle and untransformed. pressed2 then
					// lets the held button keep transformCharging on.
					if(transformado==false) 
				      if(dashtimer==0)
				        if(invuneravel==0)
							if(inattacktimer==0)
				     
				      if(CrossPlatformInputManager.GetButtonDown("Charge"))
				      {
				          pressed2 = true;
						
					  }
					  
					  if(transformado==false)
					  if(dashtimer==0)
				      if(pressed2==true)
				     
				      if(CrossPlatformInputManager.GetButton("Charge"))
				      {
				          transformCharging = true;
						
					  }
					  
					  
					  
				  }
				  
				  // Debug.Break pauses playback in the editor.
				  if(CrossPlatformInputManager.GetButtonDown("Pause")){
					Debug.Break();
				}
                   
				  
			 } 
			}

   }
			
}
	
		//-------------------------------------------------------------------------------------
		
		public IEnumerator OnTriggerEnter(Collider colliderTrigger) {
			
			// The DeadZone starts the delayed destroy and the fall.
			if(colliderTrigger.gameObject.tag == "DeadZone"){
		       StartCoroutine(MenosVida());
				caindo = true;
			}
			
			
			// The pickup is ignored if a hit was registered in the last 0.05 s.
			if(hits==0)
			   if(colliderTrigger.gameObject.name == "LifeFruit"){
				   vida+=2;
			   }
			
			
			// Invulnerability blocks all three enemy hit types. The special hit is the only one
			// not blocked by Berserker or scapetimer.
			if(invuneravel==0){
			///ATACKS
			if(Berserker==0)
			if(scapetimer==0)
			if(hits==0)
				
			if(colliderTrigger.gameObject.name=="ImpulsePunchEnemy"){
				
				
				// control is set back to true further down in this same call, so no frame sees it
				// false.
				control = false;
				combotimer = 0;
				
				                // Ground effect plays only if resistance was already spent before
				                // this hit.
				                if(resistencia<=0)
					              StartCoroutine(Groundeffect());
				
					            vida-=1;
					            hits+=1;
				             
							transformCharging = false;
							pressed2 = false;
							
							GetComponent<CharacterAnimator>().hit1=true;
							
								control = true;
								
								 resistencia-=4;
				                 movetoback = movetobackcooldown[0];
							// A smoke effect spawns at the current position with each punch hit.
							var testesmoke = Instantiate(groundSmokeSlide, transform.position, transform.rotation);
				            
		    }
		  /*---------------------------------------*/
		    if(Berserker==0)
			if(scapetimer==0)
			if(hits==0)
				
			if(colliderTrigger.gameObject.name=="ImpulseKiblastEnemy"){
								
								// A ki blast hit costs only 1 resistance but still triggers the
								// normal knockback.
								if(resistencia<=0)
								    StartCoroutine(Groundeffect());
								
								resistencia-=1;
				                
								vida -= 1;
				                hits+=1;
				
							 transformCharging = false;
							 pressed2 = false;
							 GetComponent<CharacterAnimator>().hit=true;
				             
				                 movetoback = movetobackcooldown[0];
		    }
		  /*--------------------------------*/
		     if(hits==0)
				
			if(colliderTrigger.gameObject.name=="ImpulseEspecialEnemy"){
				 	 
				             	 // A special hit cancels every running action and dash effect
				             	 // before applying damage.
				             	 dashtimer = 0;
								 combotimer = 0 ;
								 especialtimer = 0 ;
				                 kiblasttimer = 0 ;
							     
								 scapetimer = 0;
								 
								 pressed = false; 
								 pressed1 = false ;
								 
								if(transformado==false)
								    dasheffectobj.active = false;
								if(transformado==true)
									dasheffectobj2.active = false;
								transformCharging = false;
							   pressed2 = false;
				                 Berserker = 0;
							
				                // Unlike the other hits, the ground effect here plays while
				                // resistance is still positive.
				                if(resistencia > 0){
								  StartCoroutine(Groundeffect());
								}
								resistencia-=4;
								vida -= 1;
				                hits+=1;
							   GetComponent<CharacterAnimator>().hitImpact=true;
								
								 // Special hits use the second knockback duration.
								 movetoback = movetobackcooldown[1];
				
		    }
		  /*--------------------------------*/
		  
			
		   }
		  // Unity runs an IEnumerator OnTriggerEnter as a coroutine, so this wait clears hits
		  // without blocking the frame.
		  yield return new WaitForSeconds(0.05f);
		  
		  hits=0;
		}
		
		
		//-------------------------------------------------------------------------------------
		
		public IEnumerator Combo(){

			
			// Setting inattacktimer to the same length locks other actions while FixedUpdate
			// lunges forward through the combo.
			combotimer = combocooldown;
				
			inattacktimer = combotimer;
			
			var randanim = 0;
			
			if(control==true)
			  if(invuneravel==0){
				// The combo object is parented so it follows the body, and is only spawned with
				// control and no invulnerability.
				var combo = Instantiate(comboObj, transform.position, target.transform.rotation);
				combo.transform.parent = transform;
				}
			
		  
		  // Each punch effect waits 0.1 s, shows for 0.1 s and then hides, so four punches take
		  // about 0.8 s. Iterations skipped by death or invulnerability take no time.
		  for(var r =0; r<4; r++){ 
			if(destroyed==false){ 
			if(invuneravel==0){
				
				speedbody.active = false;
				
				if(r==0){
				
				yield return new WaitForSeconds(0.1f);
				
				punchseffects[r].active = true;
				
				}
				
				if(r==1){
				yield return new WaitForSeconds(0.1f);
				
				punchseffects[r].active = true;
				}
				
				if(r==2){
				yield return new WaitForSeconds(0.1f);
				
                 punchseffects[r].active = true;
				}
				
				if(r==3){
				yield return new WaitForSeconds(0.1f);
				
                 punchseffects[r].active = true;
				}
				
				yield return new WaitForSeconds(0.1f);
				
				punchseffects[r].active = false;
				
				Debug.Log(randanim);
				
			}
		  }
		  }
		  
		  // The normal body returns after the punches.
		  speedbody.active=true;
		  
		  // Integer Random.Range excludes the upper bound, so this gives 0 to 3.
		  randomattack = Random.Range(0,4);
		  
			yield return new WaitForSeconds(0.5f);
			
			
			
			atacando=false;
			
	    	
			
		 wait = 0;
			
		}
		
		
		/// <summary>
		/// Spawns the combo object at the target's position, then waits 4 × 0.2 s plus 0.5 s
		/// without showing any punch effects.
		/// </summary>
		public IEnumerator Punchs(){
			
		 combotimer = 0;
		 
		 var randanim = 0;
		 
		if(control==true)
			if(invuneravel==0){
			var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
			}
			
			
		  
		  for(var r = 0;r<4;r++){
				
				yield return new WaitForSeconds(0.2f);
				randanim = Random.Range(0,4);
			}
			
			randomattack = Random.Range(0,4);
			yield return new WaitForSeconds(0.5f);
			atacando=false;
			
			
		  wait = 0;
			
		}
		
		
		//-------------------------------------------------------------------------------------
		
		public IEnumerator Kiblast() {
			
			// The blast fires only after kiblastcooldown, and energy is charged only if control is
			// held and there is no invulnerability at that moment.
			kiblasttimer = kiblastcooldown;
				
			inattacktimer = kiblastcooldown;
			
			yield return new WaitForSeconds(kiblastcooldown);
			
			
			if(control==true)
			if(invuneravel==0){
				Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
				energia -= gastoEnergy[1];
			}
		    randomattack = Random.Range(0,4);
			wait = 0;
		}
		
		public IEnumerator Especial() {
			
			// Opens a one-second aiming window and sets Berserker, so invulnerability stays at 0
			// during the special.
			clossestenemyTime = 1;
			
			Berserker = Berserkercooldown;
			
			especialtimer = especialcooldown;
				
			inattacktimer = especialcooldown;
			
			yield return new WaitForSeconds(1);
			if(control==true)
			if(invuneravel==0){
			exCanvas.ExActive();
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
			}
		    randomattack = Random.Range(0,4);
			wait = 0;
			
		}
		
		public IEnumerator Especial2() {
			
			clossestenemyTime = 1;
			
			// especialObjAnim needs at least three entries. Entries 1 and 2 show for about 2.2 s.
			especialObjAnim[1].active=true;
			especialObjAnim[2].active=true;
			
			Berserker = Berserkercooldown;
			
			especialtimer = especialcooldown;
				
			inattacktimer = especialcooldown;
			
			yield return new WaitForSeconds(0.7f);
			if(control==true)
			if(invuneravel==0){
			exCanvas.ExActive();
			Instantiate(especialObj2, target.transform.position, target.transform.rotation);
			
			energia -= gastoEnergy[3];
			}
			yield return new WaitForSeconds(1.5f);
			randomattack = Random.Range(0,4);
			
			especialObjAnim[1].active=false;
			especialObjAnim[2].active=false;
			wait = 0;
			
		}
		
		//--------------------
		
		public IEnumerator Dash() {
			
			// After one second, sets Berserker and locks the dash and action timers.
			yield return new WaitForSeconds(1);
			Berserker = Berserkercooldown;
			
			dashtimer = dashcooldown;
				
			inattacktimer = dashcooldown;
			
		}
		
		public IEnumerator AttackPunch() {
			
			// Clearing pressed1 and dashtimer stops the dash loop, so no further rays fire.
			pressed1 = false;
			dashtimer = 0;
			GetComponent<CharacterAnimator>().powerPunch=true;
			if(control==true)
			  if(invuneravel==0)
				Instantiate(dashObj, transform.position, target.transform.rotation);
		    
			afterPP=afterPPcooldown;
			
			yield return new WaitForSeconds(0.5f);
			GetComponent<CharacterAnimator>().powerPunch=false;
			
			// Resetting atacando and wait returns the character to idle once the power punch
			// animation flag is cleared.
			atacipationactiontime = 0;
			
			atacando=false;
			
			wait = 0;
			
			if(transformado==false)
				dasheffectobj.active = false;
			if(transformado==true)
				dasheffectobj2.active = false;
			randomattack = Random.Range(0,4);
			
		}
		
		public IEnumerator MenosVida() {
			
			yield return new WaitForSeconds(1);
			// Destroying the object also ends its running coroutines.
			Destroy(gameObject);
			
		}
		
		
		public IEnumerator Groundeffect() {
			
			yield return new WaitForSeconds(1);
			// Spawns the ground impact one second after a hit.
			var groundeffect1 = Instantiate(groundeffect, transform.position, transform.rotation);
			
		}
		
		public IEnumerator Transformation() {
			
			
			// Enables the transformation component and pulses the animator's chargeRelease flag
			// for 0.3 s.
			GetComponent<TransformationControl>().enabled = true;
			
			yield return new WaitForSeconds(0.3f);
			GetComponent<CharacterAnimator>().chargeRelease=false;
		}
		
		//--------------------
		
		public void Reflect(){
			
			// Starts the reflect window, which blocks combos and zeroes the animator's combo timer
			// in FixedUpdate.
			reflecttime=reflectcooldown;
			
			// Turns to face the incoming projectile by looking opposite its forward direction.
			transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
			
			// Destroy is deferred to the end of the frame, so the collider is disabled first to
			// stop further triggers.
			destroymagia.GetComponent<BoxCollider>().enabled = false;
			Destroy(destroymagia);
			// Integer Range(0,3) picks one of the three reflect points, and attack[1] spawns
			// there.
			var randpoint = Random.Range(0,3);
			Instantiate(attack[1], reflectpoints[randpoint].transform.position, reflectpoints[randpoint].transform.rotation);
			
		}

}
