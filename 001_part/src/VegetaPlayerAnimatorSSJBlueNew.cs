/*
 * Drives a player-controlled fighter with dash, combo, ki blast, special, reflect and a timed
 * transformation. Update turns button presses into flags, timers and coroutines, and FixedUpdate
 * works through those timers each physics step to move the body, spend and refill energy and track
 * the transformation gauge. Each physics step also copies the timers and flags into
 * CharacterAnimatorBlue and writes vida and energia to PlayerPrefs. Most timers are floats that
 * count down by deltaTime and are clamped back to exactly zero, and many checks test for zero, so
 * the clamps are what free the next action. OnTriggerEnter applies damage and knockback from enemy
 * hitboxes, which it tells apart by object name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
[System.Serializable]
public class VegetaPlayerAnimatorSSJBlueNew : MonoBehaviour {
    /// <summary>
    /// Gates input. Start holds it false for the first two seconds, and falling or being destroyed
    /// forces it false.
    /// </summary>
    public bool control = false;
	public bool atacando;
	public int vida;	
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Per-action energy costs: [1] is taken once per ki blast, [2] per second of dashing, and [3]
	/// once per special shot.
	/// </summary>
	public int [] gastoEnergy;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Countdown that starts when resistencia breaks. While it is above zero, input, dashing and
	/// combo movement are blocked, and OnTriggerEnter skips damage.
	/// </summary>
	public float invuneravel = 0;
	public float invunecooldown  = 0;
	/// <summary>
	/// Poise meter. A punch takes 4, a ki blast 1 and a special 4. When it goes below zero,
	/// FixedUpdate refills it from resistenciavalue and starts invulnerability. With
	/// resistenciavalue 8, two punches bring it to 0, and the third brings it to -4 and breaks it.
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
	public GameObject dasheffectobj2;
	public float afterPP;
	public float afterPPcooldown;

	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;

	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;
	public GameObject especialObjBig;
	public GameObject especialObj2;
	public GameObject [] especialObjAnim;

	public float movetoback;
	/// <summary>
	/// Knockback lengths in seconds: [0] after a punch or ki blast hit, [1] after a special hit.
	/// </summary>
	public float [] movetobackcooldown;
	public float movetobackforce;
	
	
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	
	public float atacipationactiontime;
	public float [] atacipationactioncooldown;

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
	/// Five-degree yaw step used by the dash sweep: eleven rays, 5 degrees apart, cover 50 degrees
	/// from targetray's forward.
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
	public float releasetimer;
	public int release;
	public GameObject slideeefect;

	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;


	public GameObject morteControll;


	public ExSpeedLines exCanvas;

	public float clossestenemyTime;

	public bool transformado;
	public float transformTime;
	public bool transformCharging;
	public float transformEnergia;
	public GameObject TransformEffects;

	public GameObject transformBody;
	public float transformDegreaseDelay;
	public float transformActiveDelay;
	public bool pressed2;
	public int hits;


	public LayerMask layermask2;
	public GameObject[] attack;
	public float raydist2;
	/// <summary>
	/// Reflect sweep step: twenty rays, 5 degrees apart, cover 95 degrees from targetray's forward.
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
	public int callrockcrush;
	
	
	public bool caindo;
	public Vector3 caindoRotation;
	public int caidoDirection;

	public float jftimer;
	public float jfcooldown;
	/// <summary>
	/// Attack lands the follow-up special only while jftimer is strictly between jflimit[0] and
	/// jflimit[1].
	/// </summary>
	public float[] jflimit;
	public GameObject jfeffect;
	public bool jf;
	/// <summary>
	/// Set in Update and cleared at the end of the JF check in FixedUpdate, so a press counts only
	/// toward the next physics step.
	/// </summary>
	private bool jfAttackDown;

	public IEnumerator Start()
	{
        // Every Find path must exist under the Player transform, or the .gameObject access throws
        // and Start stops before control is enabled.
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
        energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = GetComponent<Animator>();
		target =  Player.transform.Find("target(Player)").gameObject;
		targetray =  Player.transform.Find("targetray(Player)").transform;

		//Dash Effect Control
		dasheffectobj =  Player.transform.Find("DashNormal").gameObject;
		dasheffectobj2 =  Player.transform.Find("DashNormal2").gameObject;
		destroyedObj =  Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect =  Player.transform.Find("antecipationDash").gameObject;
		slideeefect =  Player.transform.Find("effectslide").gameObject;
		
		if(speedbody == null)
		    speedbody =  Player.transform.Find("BodyNormal").gameObject;
		// punchseffects needs at least four slots and reflectpoints at least three in the
		// inspector. Slots 2 and 3 reuse the PunchR and PunchL objects from slots 0 and 1, so the
		// combo's four hits alternate between two objects.
		punchseffects[0] =  Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] =  Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2] =  Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] =  Player.transform.Find("Punchs1/PunchL").gameObject;
        punchseffects[0].SetActive(false);
        punchseffects[1].SetActive(false);	
		reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
		reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
		reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;
        resistencia = resistenciavalue;
		destroyedObj.SetActive(false);
		dasheffectobj.SetActive(false);
		dasheffectobj2.SetActive(false);
		slideeefect.SetActive(false);
		dashantecipationeffect.SetActive(false);
		TransformEffects.SetActive(false);
		// Locks input for two seconds after spawn.
		control = false;
		yield return new WaitForSeconds (2);
		control = true;
	}
	
	public void FixedUpdate () {		
	
		// The timers array must have at least ten entries. Slots 8 and 9 both get movetoback, and
		// timers[1] is overwritten with 0 further down while a reflect runs.
		GetComponent<CharacterAnimatorBlue>().timers[1] = combotimer;
		GetComponent<CharacterAnimatorBlue>().timers[2] = dashtimer;
		GetComponent<CharacterAnimatorBlue>().timers[3] = kiblasttimer;
		GetComponent<CharacterAnimatorBlue>().timers[4] = especialtimer;
		GetComponent<CharacterAnimatorBlue>().timers[5] = dashantecipationtimer;
		GetComponent<CharacterAnimatorBlue>().timers[6] = recomporresisttimer;
        GetComponent<CharacterAnimatorBlue>().timers[7] = movement.magnitude;
		GetComponent<CharacterAnimatorBlue>().analogicoprecionado = pressionaranalogico;
		GetComponent<CharacterAnimatorBlue>().timers[8] = movetoback;
		GetComponent<CharacterAnimatorBlue>().timers[9] = movetoback;
		GetComponent<CharacterAnimatorBlue>().dashprecionado = pressed1;
		GetComponent<CharacterAnimatorBlue>().kiblastprecionado = pressed;
		GetComponent<CharacterAnimatorBlue>().chargePressionado = transformCharging;
		GetComponent<CharacterAnimatorBlue>().transformado = transformado;
		GetComponent<CharacterAnimatorBlue>().reflect = reflect;
		
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		myTransform = transform;



   		// Pins the body to a fixed ground height unless it is falling.
   		if(!caindo){
		    Vector3 groundPos = transform.position;
		    groundPos.y = -1.530f;
		    transform.position = groundPos;
		}
		// Zeroes the quaternion's x and z components directly, not Euler angles. This leaves only
		// yaw, so the body stays upright.
		Quaternion flatRot = transform.rotation;
		flatRot.z = 0;
		transform.rotation = flatRot;
		flatRot = transform.rotation;
		flatRot.x = 0;
		transform.rotation = flatRot;
		
		
   		// While falling, caidoDirection is chosen once. It is 1 if there was no knockback (tip
   		// toward caindoRotation.x and move forward) and 2 if knocked back or destroyed (tip the
   		// other way and move back).
   		if(caindo){
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if(movetoback == 0){
				if(caidoDirection == 0 ){
					caidoDirection = 1;	
				}
				if(caidoDirection == 1 ){			
					float newRot = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime* speed/2);
					transform.eulerAngles = new Vector3(newRot, transform.eulerAngles.y, transform.eulerAngles.z);
					transform.Translate(Vector3.forward * Time.deltaTime * speed );
				}
			}
			if(movetoback >0 || destroyed == true){
				if(caidoDirection == 0 ){
					caidoDirection = 2;	
				}
				if(caidoDirection == 2 ){
		            // Pinning movetoback at 1 keeps the knockback block below pushing the body
		            // backward every step while it falls.
		            movetoback = 1;
					float x = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime* speed/2);
					transform.eulerAngles = new Vector3(x, transform.eulerAngles.y, transform.eulerAngles.z);
					transform.Translate(Vector3.back * Time.deltaTime * speed );
				}
			}
		}
		Vector3 direction = targetray.forward;
		RaycastHit hit = new RaycastHit();
		float gH = CrossPlatformInputManager.GetAxis("Horizontal");
        float gV = CrossPlatformInputManager.GetAxis("Vertical");

		// Stick input scaled per step. Only its direction (facing) and magnitude (timers[7]) are
		// used.
		movement = new Vector3(gH * Time.deltaTime * speed, 0, gV * Time.deltaTime * speed);


		clossestenemy clenemy =  GetComponent<clossestenemy>();
		if(reflecttime >0){
			reflecttime -= Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimatorBlue>().timers[1] = 0; 
		}
		if(reflecttime <0){
			reflecttime = 0;
			reflect = false;
		}
		 
		 
		 PlayerPrefs.SetFloat("TransformEnergia", transformEnergia);		
		 // Energy refills after 3 seconds without charging, at 7.5 per second. From 0 a full bar
		 // takes 3 s plus about 13.3 s. Firing a ki blast or special sets charge false, which
		 // restarts the delay.
		 if(charge == false && energia<100){
		 delaytocharge -= Time.deltaTime;		
		 if(delaytocharge < 0 ){ charge = true; delaytocharge = 3; } 
		}
		 if(charge == true)
		 	energia += Time.deltaTime* 15/2;
		 if(energia>100){ charge = false; energia = 100;	}
		 // Running out of energy releases the dash hold, which then ends the dash.
		 if(energia < 0){ energia = 0; pressed1 = false; }
		
		
		// Death destroys the object one second later through MenosVida. Lives above 6, such as
		// from a LifeFruit, are cut back to 6.
		if(vida <= 0 ){ StartCoroutine(MenosVida()); destroyed = true; }
		if(vida >= 6) vida = 6;
		if(destroyed == true){control = false; destroyedObj.SetActive(true); transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);}
		
		if(destroyed == false){
		
		 dist = Vector3.Distance (myTransform.position, Player.position);
		 
		 // Poise break: refills resistencia and starts both the recovery timer and
		 // invulnerability.
		 if(resistencia <0){Debug.Log("aaaaaa"); recomporresisttimer = resistenciacooldown; resistencia = resistenciavalue; invuneravel = invunecooldown; }
		 if(recomporresisttimer >0 ){recomporresisttimer -= Time.deltaTime; }
		 if(recomporresisttimer <0 ){recomporresisttimer = 0;}
	
		 //Invunerabilidade Do Player apos hit
		  if(invuneravel >0){
		  	atacando = false;
		  	invuneravel -= Time.deltaTime;
		  }
		  if(invuneravel <0){
		  	invuneravel = 0;						
		  }
		 
		 
		    //JF
			if(jftimer > 0){
				jftimer -= Time.deltaTime;	
				if(jftimer > jflimit[0]
					&& jftimer < jflimit[1])
				{jfeffect.SetActive(true);			
					if(jf==false && jfAttackDown){
						jf = true;
						StartCoroutine(EspecialBig());
					}
				}
				else
					jfeffect.SetActive(false);			
			}
			if(jftimer < 0){
				jftimer = 0;
				jf = false;				
			}
			jfAttackDown = false;

			
		 //Slide
		    if(afterPP >0){  	
		  	transform.Translate (Vector3.forward * speed/3 * Time.deltaTime);
		  	afterPP -= Time.deltaTime;
		    }
		  if(afterPP <0){  	
		  	afterPP = 0;
		  }

		

		//Script Control
		if(control == true) {


		if(transformEnergia>100)
			transformEnergia = 100;
			if(transformEnergia <0)
			transformEnergia = 0;

		// Charging fills at 30 per second, so 0 to 100 takes about 3.3 s. The gauge must then sit
		// at exactly 100 for more than one more second. The clamps above and below make 100
		// reachable.
		if(transformado == false){
		  if(transformCharging == true){
			if(transformEnergia == 100){
				 transformActiveDelay += Time.deltaTime;
				 if(transformActiveDelay >1){
					GetComponent<CharacterAnimatorBlue>().chargeRelease = true;							
					transformado = true;
					transformTime = 10;
					StartCoroutine(Transformation());
				}
			}
		  }
		  if(transformCharging == false){transformActiveDelay = 0;}
		}
		  
		if(transformado == false){
			if(transformCharging == true){			
			  transformEnergia += Time.deltaTime* 30;			  
				  transformDegreaseDelay = 0;			
				  TransformEffects.SetActive(true);
			}						
		}

		// After letting go, transformDegreaseDelay must pass 10 s before the gauge drains at 15
		// per second. A full gauge then empties in about 6.7 s.
		if(transformado == false){
		   if(transformCharging == false){		  
			TransformEffects.SetActive(false);	
				    if(transformEnergia >0){			    
				    transformDegreaseDelay += Time.deltaTime;
				    if(transformDegreaseDelay > 10){transformDegreaseDelay = 10;
				    transformEnergia -= Time.deltaTime* 15 ;
				    }
				    }
				}
      		}




		if(transformado == false){
		 if(transformEnergia>100){		 
			 transformEnergia = 100;
					
		 }
		}
		
		if(transformado==false)
			dasheffectobj2.SetActive(false);

		// transformTime falls at half speed, so transformTime 10 lasts 20 s. On expiry the gauge
		// and delays reset and the form ends.
		if(transformado==true){
			transformTime -= Time.deltaTime/2;
			TransformEffects.SetActive(false);	
			transformEnergia -= Time.deltaTime* 5;
		}
		if(transformTime <0){			
			transformTime = 0;
			transformEnergia =  0;
			
			transformTime = 0;
			transformDegreaseDelay = 0;
			transformado = false;					

		}





		// Blocks walking, new dashes, attacks and facing changes until it clamps to exactly zero.
		if(inattacktimer >0){inattacktimer -= Time.deltaTime;}
		if(inattacktimer <0){inattacktimer = 0;}
		//Combo Actions
		 if(invuneravel == 0 ){
		  if(combotimer > 0){		 
		  	transform.Translate (Vector3.forward * speed/3 * Time.deltaTime);
		  	combotimer -= Time.deltaTime;
		   }
		  }

		  if(combotimer <0){		  
		  	combotimer = 0;
		  }
		 
		
		//Kiblast Actions
		if(kiblasttimer >0){
		  if(movement != Vector3.zero)transform.rotation = Quaternion.LookRotation(movement);  			
		  kiblasttimer -= Time.deltaTime;
		  clenemy.especial = true;		
		}
		  if(kiblasttimer <0){		  	
		  	atacando = false;
		  	kiblasttimer = 0;
		  	clenemy.especial = false;		
		  }

		  //DashAntecipation
		  if(dashantecipationtimer >0){
		   dashantecipationtimer -= Time.deltaTime;
		   dashantecipationeffect.SetActive(true);
		  }
		if(dashantecipationtimer <0){		  	
		  	dashantecipationtimer = 0;
		  	dashantecipationeffect.SetActive(false);
		}
		 //Dash Actions
		  if(invuneravel ==0){
		  if(pressed1 == true){
			  if(dashtimer >0 && dashantecipationtimer == 0){		 	
			  	energia -= Time.deltaTime* gastoEnergy[2];
			  	Berserker = Berserkercooldown;					
			  	if(transformado == false)
			  	dasheffectobj.SetActive(true);
				  else
                    dasheffectobj2.SetActive(true);
					
			  	transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);				
			  	int y = 0;			  	
				posplayer = Player.position ;
			  	
 				newdist = Vector3.Distance (transform.position, posplayer );
			  	for (int i = 0; i < 11 ; i++) {
				
				Debug.DrawRay(targetray.position, direction * raydist, Color.green);
				if ((y == 0) && (Physics.Raycast(targetray.position, direction, out hit, raydist, layermask ))) {							
					StartCoroutine(AttackPunch());
					y = 1;																
				}
				direction = stepAngle * direction;
				}																				
			}
		  }
		}
		  // Releasing the dash outside a special sets dashtimer to -0.1 so the cleanup block right
		  // after runs once.
		  if(pressed1 == false && especialtimer == 0 )
			{dashtimer = -0.1f;}
		  if(dashtimer < 0)	
		  	{
		  		Berserker = 0;
		  		if(transformado == false)
		  		dasheffectobj.SetActive(false);
		  		else
		  		dasheffectobj2.SetActive(false);
		  	wait = 0; 
		  	dashtimer = 0;
		  	}
		   //Especial Actions
		   if(especialtimer >0){
		   	
		   	// For clossestenemyTime (1 s from each special) the body turns toward stick input.
		   	if(clossestenemyTime <0)		
		  		clossestenemyTime = 0;
		  	if(clossestenemyTime >0){
		  		clossestenemyTime -= Time.deltaTime;
				if(movement != Vector3.zero)transform.rotation = Quaternion.LookRotation(movement);  			
		  	}
		  	
		  	especialtimer -= Time.deltaTime;
		  	clenemy.especial = true;
		  }
		  if(especialtimer <0){
		  	atacando = false;		  	
		  	especialtimer = 0;
		  	clenemy.especial = false;		
		  }

		  //Berserker
		  if(Berserker >0){
		  	invuneravel = 0;
		  	Berserker -= Time.deltaTime;		
		  }
		  if(Berserker <0){
		    Berserker = 0;	
		  }

		    //JumpBack
		   if(jumpbacktimer > 0){
		  	jumpbacktimer -= Time.deltaTime;
		  	transform.Translate (-Vector3.forward * Time.deltaTime * speed);						  	
		   }
		  if(jumpbacktimer <0){
		  	jumpbacktimer = 0;
		   }		

		   // Holding Ki blast with under 20 energy drops the hold, which frees walking.
		   if(energia<20 && pressed == true){
		   	pressed = false;
		   }
		}
		}
		
		
		// Knockback pushes back at movetobackforce. When it ends, the hit flags are cleared and
		// the rock-crush guard is rearmed.
		if(movetoback > 0){
		  	movetoback -= Time.deltaTime;
		  	transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if(movetoback <0){
			movetoback = 0;
			GetComponent<CharacterAnimatorBlue>().hit = false;
			GetComponent<CharacterAnimatorBlue>().hit1 = false;
			GetComponent<CharacterAnimatorBlue>().hitImpact = false;

			callrockcrush = 0 ;		  	
		}
		
		
		// Spawns the rock-crush impact at most once per knockback, in the last 0.1 s of knockback
		// while invulnerable. callrockcrush guards it, and its reset happens when movetoback
		// clamps.
		if(callrockcrush == 0){
		if(invuneravel >0){
		if(movetoback >0){
		if(movetoback <0.100f){
			callrockcrush += 1;
			GameObject GRockCrush = (GameObject)Instantiate(RockCrushHitImpact, transform.position, transform.rotation);	
				GRockCrush.transform.parent = transform;			
			
		  }}}}
		
		// Walking happens only when no action, hit, charge or timer is active. It always moves
		// along the current facing, which the block at the end turns toward the stick.
		if(control == true && destroyed == false && atacando == false   && invuneravel == 0 && pressed == false  && inattacktimer == 0 && dashantecipationtimer == 0 && transformCharging == false){
		  if(CrossPlatformInputManager.GetAxis ("Horizontal") != 0 || CrossPlatformInputManager.GetAxis ("Vertical") != 0 )
		  {
		  			  
			pressionaranalogico = true;			  
		  	release = 0;
		  	transform.Translate (Vector3.forward * speed * Time.deltaTime);

		  }
		  else
		  {pressionaranalogico = false;}
		}


		// The first step without stick input starts a 0.5 s slide effect. release stops it from
		// restarting until the stick is pushed again.
		if(release == 0 && pressionaranalogico == false){
		releasetimer = 0.5f;
		release = 1;
		}
		
		
		if(inattacktimer == 0 && releasetimer > 0){
			slideeefect.SetActive(true);
	  		releasetimer -= Time.deltaTime;
  		}		
  		if(releasetimer <0){
  		slideeefect.SetActive(false);
  		releasetimer = 0;
  		}


		
		if(control == true &&
		 destroyed == false && 
		 invuneravel == 0 &&
		 inattacktimer == 0 )		 
		  if(movement != Vector3.zero)transform.rotation = Quaternion.LookRotation(movement);
		
	}
	
	/// <summary>
	/// Reads button edges each frame and leaves flags and timers for FixedUpdate. The releases are
	/// handled before the control checks, so letting go is never lost.
	/// </summary>
	public void Update(){
		if(CrossPlatformInputManager.GetButtonDown("Attack")) jfAttackDown = true;
		if(CrossPlatformInputManager.GetButtonUp("Kiblast")) pressed = false;
		if(CrossPlatformInputManager.GetButtonUp("Dash")) {dashtimer = -0.1f; pressed1 = false;}
	
	
		 Vector3 direction = targetray.forward;
		 RaycastHit hit = new RaycastHit();
        if(control == true && destroyed == false && invuneravel == 0){
		  	if(CrossPlatformInputManager.GetButtonUp("Kiblast")  )
		  	{pressed = false;}
		    if(CrossPlatformInputManager.GetButtonUp("Charge")  )
			{transformCharging = false; pressed2 = false;}
		}
        if(control == true )
		{
		        
		        /* Controls Dash, Kiblast Attack */
		         
			 if(control == true && destroyed == false && invuneravel == 0){
			 	if(transformCharging == false){			 		
				 	// A Dash press marks the hold and starts the 0.3 s anticipation. The next
				 	// check starts the dash with dashcooldown only if the button is still held.
				 	if( CrossPlatformInputManager.GetButtonDown("Dash") ){
				  	pressed1 = true;
				  	 	dashantecipationtimer = 0.3f;
				  	}				  
				}
			     if(dashtimer == 0 && inattacktimer == 0 && energia >0  && transformCharging == false){
			     
				   if(CrossPlatformInputManager.GetButton("Dash") )
                     dashtimer = dashcooldown;
                   else
                   pressed1 = false;
 
				 }
				 //Player Attack
				  if(combotimer == 0){
				  // Holding Attack with combotimer at zero sweeps twenty rays on layermask2. The
				  // first hit is reflected and destroyed.
				  if(CrossPlatformInputManager.GetButtonDown("Attack")  || CrossPlatformInputManager.GetButton("Attack"))
				  {
				  	int s = 0;				  	
						for (int i = 0; i < 20; i++) {
						Debug.DrawRay(targetray.position, direction * raydist2, Color.green);
						if ((s == 0) && (Physics.Raycast(targetray.position, direction, out hit, raydist2, layermask2 ))) {							
							destroymagia = hit.transform.gameObject;
							Reflect();
							s = 1;
																			
						}
						direction = stepAngle2 * direction;
						}
				  }
				  }

				   // Holding Attack repeats combos each time all the listed timers are back to
				   // zero.
				   if(reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0 && transformCharging == false)
				 if(CrossPlatformInputManager.GetButtonDown("Attack")  || CrossPlatformInputManager.GetButton("Attack"))
				  StartCoroutine(Combo());
				 
				 
				 //Ataque Kibland
			     if(dashtimer ==0 && inattacktimer == 0 && kiblasttimer ==0 && energia >= 20 && transformCharging == false){
				    if(CrossPlatformInputManager.GetButton("Kiblast") ){
				    charge = false;				    
				    	pressed = true;
				    	StartCoroutine(Kiblast());					  }
				 }
				
				 // Especial
				  if(dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && energia >= 50 && transformCharging == false){
				    if(CrossPlatformInputManager.GetButtonDown("Especial") ){
				    charge = false;
					if(transformado == false)			    	 
				    StartCoroutine(Especial());					  
					else
					StartCoroutine(Especial2());
					
				         }
				   }
				   
				   
				   

				   // Charging needs a fresh press under the listed conditions (pressed2) and then
				   // a held button. Hits and the release at the top clear both flags.
				   if(transformado == false){
				       if(dashtimer == 0 && invuneravel == 0 && inattacktimer == 0 &&  CrossPlatformInputManager.GetButtonDown("Charge") ){
				    
				    pressed2 = true;
				    							
					}
				      if(dashtimer == 0 && pressed2 == true && CrossPlatformInputManager.GetButton("Charge") ){
				      transformCharging = true;
				      
					}				   
				}
				   
				   
				 // Pauses the editor.
				 if(CrossPlatformInputManager.GetButtonDown("Pause")  )
				 Debug.Break();
				  
			 }
					
		}
	    
	}
	
	
	///////////////COllider Trigger/////////
		public IEnumerator OnTriggerEnter(Collider colliderTrigger) {

		// Runs as a coroutine. hits lets only one damaging contact through per 0.05 s, and the
		// reset at the end reopens it. DeadZone starts the fall and destroys the object one second
		// later.
		if(colliderTrigger.gameObject.tag == "DeadZone"){
		  StartCoroutine(MenosVida());
		  caindo = true;
		}

		    if(hits == 0)		
			 if(colliderTrigger.gameObject.name == "LifeFruit"){
				vida += 2;
			 }

			if(invuneravel==0){

			 // Punch damage applies only outside Berserker and scape. The ground effect spawns
			 // when resistencia was already at or below zero before this hit.
			 if(Berserker == 0 && scapetimer == 0 && hits==0){
			  if(colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
			 {
			 	control = false;
			 	combotimer = 0;
  		     if(resistencia <= 0)
  		     StartCoroutine(Groundeffect());
		    vida -= 1;
		    hits +=1;
		    transformCharging = false;
				  	pressed2 = false;
			GetComponent<CharacterAnimatorBlue>().hit1 = true;
			control = true;
			resistencia -=4;
			movetoback = movetobackcooldown[0];

				GameObject GroundSmValue = (GameObject)Instantiate(groundSmokeSlide, transform.position, transform.rotation);											
			 }}

			if(Berserker == 0 && scapetimer == 0 && hits==0){
			  if(colliderTrigger.gameObject.name == "ImpulseKiblastEnemy"){
                    if(resistencia <= 0)
                    StartCoroutine(Groundeffect());
		            resistencia -=1;
		            vida -= 1;
		            hits +=1;
		            transformCharging = false;
				  	pressed2 = false;
				  	GetComponent<CharacterAnimatorBlue>().hit = true;
					movetoback = movetobackcooldown[0];
				  }


			}
			if(hits==0)
			if(colliderTrigger.gameObject.name == "ImpulseEspecialEnemy"){
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
		  		pressed = false;
				pressed1 = false;						
		if(transformado == false)						
		  		dasheffectobj.SetActive(false);
				else
				dasheffectobj2.SetActive(false);
				transformCharging = false;
				pressed2 = false;

				Berserker = 0;
				if(resistencia>0)
				StartCoroutine(Groundeffect());
				resistencia -=4;
				vida -= 1;
				hits +=1;
        GetComponent<CharacterAnimatorBlue>().hitImpact = true;
        movetoback = movetobackcooldown[1];
	  }
			}
	
		yield return new WaitForSeconds(0.05f);
		hits = 0;
	}


	///////////////Functions/////////
	public IEnumerator Combo() {
		
		 // Both combotimer and inattacktimer equal combocooldown. Each of the four hits shows its
		 // punch effect for 0.1 s after a 0.1 s wait. If the fighter is destroyed or made
		 // invulnerable, the remaining hits are skipped without waiting.
		 combotimer = combocooldown;
		 inattacktimer = combotimer;
		 int randanim = 0 ;

		    if(control == true && invuneravel == 0 ){
			GameObject combo = (GameObject)Instantiate(comboObj, transform.position, target.transform.rotation);
				combo.transform.parent = transform;				
			}
		    for (int i = 0; i < 4; i++) {
			if(destroyed == false && invuneravel == 0 ){				
				speedbody.SetActive(false);			
			if(i==0){	yield return new WaitForSeconds(0.1f);			   punchseffects[i].SetActive(true);}
			if(i==1){	yield return new WaitForSeconds(0.1f);				punchseffects[i].SetActive(true);}
			if(i==2){	yield return new WaitForSeconds(0.1f);				punchseffects[i].SetActive(true);}
			if(i==3){	yield return new WaitForSeconds(0.1f);				punchseffects[i].SetActive(true);}
	
			yield return new WaitForSeconds(0.1f);
			punchseffects[i].SetActive(false);
			Debug.Log(randanim);	}			
		       
			
		    }
			speedbody.SetActive(true);		    
		    randomattack = Random.Range(0, 4);
			yield return new WaitForSeconds(0.5f);
		    atacando = false;
		    wait = 0;
	}
	
	
 
	
	
	///////////////Assets/////////
	public IEnumerator Punchs() {
		
		// Clears combotimer, spawns comboObj at the target, then waits 0.8 s and 0.5 s before
		// freeing atacando.
		combotimer = 0;
		 int randanim = 0 ;


		    if(control == true && invuneravel == 0 ){
			GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
				combo.transform.parent = transform;				
			}
			
		    for (int i = 0; i < 4; i++) {
			
			yield return new WaitForSeconds(0.2f);
			randanim = Random.Range(0, 4);
			}
		    
		    randomattack = Random.Range(0, 4);
			yield return new WaitForSeconds(0.5f);
		    atacando = false;
		    wait = 0;
	}

    public IEnumerator Kiblast() {
    	// The shot spawns only after kiblastcooldown seconds, and only if still controllable and
    	// not invulnerable. Energy is taken only when it spawns.
    	kiblasttimer = kiblastcooldown;
    	inattacktimer = kiblastcooldown;    	
    	yield return new WaitForSeconds(kiblastcooldown);
    	 if(control == true && invuneravel == 0 ){
	        Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
	        energia -= gastoEnergy[1];
         }
	    randomattack = Random.Range(0, 4); 	     
	    wait = 0;
	}

	public IEnumerator Especial() {
	    // Locks actions for 3 s, fires after a 2 s windup and opens the jump-follow window. The
	    // shot is skipped if EspecialBig already fired (jf).
	    clossestenemyTime = 1;
	   especialObjAnim[0].SetActive(true);
	   Berserker = Berserkercooldown;
	    especialtimer = 3;
		inattacktimer = 3;
		jftimer = jfcooldown;
		yield return new WaitForSeconds(2); 
		if(control == true && invuneravel == 0 && jf==false){
		exCanvas.ExActive();
		 Instantiate(especialObj, target.transform.position, target.transform.rotation);
		energia -= gastoEnergy[3];
		}
		 randomattack = Random.Range(0, 4);
		especialObjAnim[0].SetActive(false);
	    wait = 0;
	    
	}

	public IEnumerator EspecialBig() {
		// Follow-up special: it locks for especialcooldown and fires after 1 s.
		clossestenemyTime = 1;
	   especialObjAnim[0].SetActive(true);
	   Berserker = Berserkercooldown;
	    especialtimer = especialcooldown;
		inattacktimer = especialcooldown; 
		jftimer = jfcooldown;
		yield return new WaitForSeconds(1); 
		if(control == true && invuneravel == 0){
		exCanvas.ExActive();
		 Instantiate(especialObjBig, target.transform.position, target.transform.rotation);
		energia -= gastoEnergy[3];
		}
		 randomattack = Random.Range(0, 4);
		especialObjAnim[0].SetActive(false);
	    wait = 0;
	    
	}

	public IEnumerator Especial2() {
		// Transformed special: it uses animation slot 1 and fires after a 1.5 s windup.
		clossestenemyTime = 1;
	   especialObjAnim[1].SetActive(true);
	   Berserker = Berserkercooldown;
	    especialtimer = 3;
		inattacktimer = 3;
		yield return new WaitForSeconds(1.5f); 
		
		if(control == true && invuneravel == 0 ){
		exCanvas.ExActive();
		
		 Instantiate(especialObj2, target.transform.position, target.transform.rotation);
		energia -= gastoEnergy[3];
		}
		 randomattack = Random.Range(0, 4);
		especialObjAnim[1].SetActive(false);
	    wait = 0;
	    
	}


	public IEnumerator Dash() { 
		// After one second, starts a dash with Berserker armor and locks other actions for
		// dashcooldown.
		yield return new WaitForSeconds (1);        
	    Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;		
	  }

	public IEnumerator AttackPunch() {
		// Ends the dash at once. powerPunch stays on for 0.5 s, and the afterPP slide starts right
		// away.
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimatorBlue>().powerPunch = true;
		if(control == true && invuneravel == 0 ){
		Instantiate(dashObj, transform.position, target.transform.rotation);
		
		}
		afterPP = afterPPcooldown;
			yield return new WaitForSeconds(0.5f);	
			GetComponent<CharacterAnimatorBlue>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		if(transformado == false)
		dasheffectobj.SetActive(false);
		else
		dasheffectobj2.SetActive(false);
		randomattack = Random.Range(0, 4);
		
	}
	
     public IEnumerator MenosVida() {
		yield return new WaitForSeconds (1);
	    Destroy(gameObject);		
	}

     public IEnumerator Groundeffect() {
		yield return new WaitForSeconds (1);
	    // Spawns at the position one second after the hit, not where the hit landed.
	    Instantiate(groundeffect, transform.position, transform.rotation);		
	}

     public IEnumerator Transformation() {

    	// chargeRelease is raised in FixedUpdate just before this starts. It is cleared here after
    	// 0.3 s.
    	GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds (0.3f);								
	    GetComponent<CharacterAnimatorBlue>().chargeRelease = false;				
	}

    public void Reflect(){				
		// Faces back along the incoming projectile and disables its collider before Destroy so it
		// stops triggering. It then fires attack[1] from one of the three reflect points, chosen
		// by Random.Range(0,3), which returns 0 to 2.
		reflecttime = reflectcooldown;
	    transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);     
        destroymagia.GetComponent<BoxCollider>().enabled = false;
		Destroy(destroymagia);
		int x = Random.Range(0,3);
		Instantiate(attack[1], reflectpoints[x].transform.position, reflectpoints[x].transform.rotation);
	}

}
