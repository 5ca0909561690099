/*
 * Runs a player character from cross-platform input: running toward the stick direction, a held
 * dash that drains energy, punch combos, ki blasts and a special attack. Update reads button
 * presses and releases and starts the attack coroutines. Those coroutines set timers such as
 * combotimer, kiblasttimer, especialtimer, dashtimer and inattacktimer. FixedUpdate counts each
 * timer down, clamps it at 0 and treats "timer == 0" as the idle test that lets other actions
 * begin. Trigger hits lower vida and resistencia and start a knockback, and once resistencia drops
 * below 0 a knockdown-and-recovery sequence follows. Vida and energy are written to PlayerPrefs
 * every physics step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Collections;
using Boo.Lang;
using UnityStandardAssets.CrossPlatformInput;
[Serializable]
public class PlayerControllerFinal4 : MonoBehaviour
{
	 	/// <summary>
	 	/// True only while the player may act; it is false for the first 2 seconds after Start,
	 	/// while destroyed, and for 1 second after an ImpulsePunchEnemy hit.
	 	/// </summary>
	 	public bool control;
 	public bool atacando;
 	public int vida;
 	/// <summary>
 	/// Kept within 0..100 by the clamps in FixedUpdate.
 	/// </summary>
 	public float energia;
 	public float delaytocharge;
 	public bool charge;
 	/// <summary>
 	/// Index 1 is the ki blast cost, index 3 the special cost, and index 2 both the dash drain per
 	/// second and twice the recharge per second, so the array needs at least four entries.
 	/// </summary>
 	public int[] gastoEnergy;
 	public Transform Player;
 	public Transform myTransform;
 	public Animation anim;
 	/// <summary>
 	/// Seconds of knockdown left; while above 0, movement and attacks are blocked and the hit clips
 	/// get higher animation layers.
 	/// </summary>
 	public float invuneravel;
 	public float invunecooldown;
 	/// <summary>
 	/// Hits subtract 1 or 4 from it, and once it goes below 0 it is reset to resistenciavalue and a
 	/// knockdown starts.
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
 	/// Knockback durations: index 0 for punch and ki blast hits, index 1 for the special hit.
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
 	/// <summary>
 	/// While above 0, invuneravel is forced to 0 each physics step and punch and ki blast triggers
 	/// are ignored.
 	/// </summary>
 	public float Berserker;
 	public float Berserkercooldown;
 	public bool destroyed;
 	public GameObject destroyedObj;
 	public float dist;
 	public float distMax;
 	public float distMin;
 	public bool pressed;
	public bool pressed1;
	/// <summary>
	/// Set by an ImpulseEspecialEnemy hit so that a Kiblast coroutine still waiting does not spawn
	/// its projectile.
	/// </summary>
	private bool kiblastCancelled;
 	public int randomattack;
 	public LayerMask layermask;
 	/// <summary>
 	/// A 5 degree turn about world up; the dash ray sweep applies it to the ray direction once per
 	/// ray.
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

	/// <summary>
	/// Unity runs Start as a coroutine here: it sets up state, gives PowerPunch a higher layer than
	/// dash_001 so the punch overrides the dash, and holds control off for 2 seconds.
	/// </summary>
	public virtual IEnumerator  Start (){
		energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
 		resistencia = resistenciavalue;
 		destroyedObj.active = false;
 		dasheffectobj.active = false;
 		slideeefect.active = false;
 		dashantecipationeffect.active = false;
 		anim["dash_001"].layer = -1;
 		anim["PowerPunch"].layer = 3;
		control = false;
		yield return new WaitForSeconds (2);
		control = true;
	}
 	public virtual void  FixedUpdate (){
 		
 		// Saved every physics step, so anything reading these keys sees values at most one step
 		// old.
 		PlayerPrefs.SetInt ("Vida", vida);
  		PlayerPrefs.SetFloat ("Energia", energia);

  		myTransform = transform;
 
 		var targetRotationEulerAngles = -1.53f;
 
		// Pins the body to a fixed height and zeroes the x and z components of the rotation
		// quaternion every step, so collisions cannot lift or tilt it.
		var position = transform.position;
		position.y = targetRotationEulerAngles;
		transform.position = position;

		var grausdoz = 0;
        var rotation = transform.rotation;
        rotation.z = grausdoz;
        transform.rotation = rotation;

		var grausdox = 0;
        rotation = transform.rotation;
        rotation.x = grausdox;
        transform.rotation = rotation;

 		// Ray direction for the dash sweep; it is recomputed from targetray each step, so each
 		// sweep starts from straight ahead.
 		var a = targetray.transform.forward;
 		var hit = new RaycastHit();
 		
 		var moveX = CrossPlatformInputManager.GetAxis("Horizontal");
		var moveZ = CrossPlatformInputManager.GetAxis("Vertical");

		// Used only for facing (LookRotation) and for the idle test; actual travel is always along
		// transform.forward.
		movement = new Vector3 (moveX * Time.deltaTime * speed, 0, moveZ * Time.deltaTime * speed);
		
 		// Its especial flag is kept true while a ki blast or special timer runs and cleared when
 		// that timer ends.
 		var cla = GetComponent(typeof(clossestenemy)) as clossestenemy;

		if(invuneravel > 0){
			anim["caido_001"].layer = 9;
			anim["HitImpact"].layer = 10;
			anim["Hit"].layer = 10;
			anim["Hit_001"].layer = 10;
			anim["dash_001"].layer = 10;
		}
		// Reached on every step where invulnerability has run out, since the countdown below is
		// clamped to 0. This is the only place the hit clips go back to
		// layer 0 and dash_001 to -1.
		if(invuneravel <= 0){
			anim["caido_001"].layer = 0;
			anim["HitImpact"].layer = 0;
			anim["Hit"].layer = 0;
			anim["Hit_001"].layer = 0;
			anim["dash_001"].layer = -1;
		}
		// Recharge waits 3 seconds once energy is below 100 and no charge is running; e.g. with
		// gastoEnergy[2] = 20 it refills at 10 per second, so from 0 to full takes 10 seconds
		// after the delay.
		if(!charge && energia < 100){
			delaytocharge = delaytocharge - Time.deltaTime;
			if(delaytocharge < 0){
				charge = true;
				delaytocharge = 3;
			}
		}
		
		// Dashing does not clear charge, so while both run the net drain is half of
		// gastoEnergy[2]: 20 spent and 10 recharged, a net 10 per second.
		if(charge){
		energia = energia + (Time.deltaTime * gastoEnergy[2]/2);
		}

		if(energia > 100){
			charge = false;
			energia = 100;
		}
		// Running dry clears pressed1, which ends the dash through the dashtimer reset further
		// down.
		if(energia < 0){
			energia = 0;
			pressed1 = false;
		}
		// Nothing in this class sets destroyed back to false, so MenosVida is called on every
		// later physics step as well.
		if(vida <= 0){
			MenosVida ();
			destroyed = true;
		}
		if(destroyed){
 			control = false;
 			anim.CrossFade ("HitImpact", 0.3f);
	    	destroyedObj.active = true;
	    	transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime); 
 		}

 		if(!destroyed){
 			dist = Vector3.Distance(myTransform.position,Player.position);
 			// Starts a knockdown: e.g. with resistenciacooldown 4, the fall clip is replayed while
 			// the timer is between 3 and 1 seconds, and invuneravel shows levantar in its last
 			// second.
 			if(resistencia < 0){
 				Debug.Log("aaaaaa");
 				recomporresisttimer = resistenciacooldown;
 				resistencia = resistenciavalue;
 				invuneravel = invunecooldown;
 			}
 			if(recomporresisttimer > 0){

 				if(recomporresisttimer > 1 && recomporresisttimer < 3){
 					anim.CrossFade ("caido_001", 0.3f);
 				}

			    recomporresisttimer = recomporresisttimer - Time.deltaTime;
			}
			if(recomporresisttimer < 0){
				recomporresisttimer = 0;
			}
			// Any attack in progress is dropped and the dash clip stopped for the whole knockdown.
			if(invuneravel > 0){
				atacando = false;
				anim.Stop("dash_001");

			    invuneravel = invuneravel - Time.deltaTime;
			}
			if(invuneravel < 0){
				invuneravel = 0;
			}
			if(invuneravel > 0 && invuneravel < 1)
			{
				anim.CrossFade("levantar", 0.3f);
			}
			
			// After a power punch the body drifts forward at a third of speed for afterPPcooldown
			// seconds.
			if(afterPP > 0){
				anim.Stop("dash_001");
				transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
			    afterPP = afterPP - Time.deltaTime;
			}
			if(afterPP < 0){
				afterPP = 0;
			}
			if(control){
				if(inattacktimer > 0){
				    inattacktimer = inattacktimer - Time.deltaTime;
				}
				if(inattacktimer < 0){
					inattacktimer = 0;
				}
				if(invuneravel == 0 && combotimer > 0){
					anim.Stop("dash_001");
					transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
				    combotimer = combotimer - Time.deltaTime;
				}
				if(combotimer < 0){
					combotimer = 0;
				}
				// While a ki blast winds up, facing follows the stick so it can be aimed.
				if(kiblasttimer > 0){
				    if(movement != Vector3.zero)
					transform.rotation = Quaternion.LookRotation (movement);
				    kiblasttimer = kiblasttimer - Time.deltaTime;
				    cla.especial = true;
				}
				if(kiblasttimer < 0){
					atacando = false;
					kiblasttimer = 0;
					cla.especial = false;
				}
				// A 0.3 second wind-up set by the Dash press; the dash movement below waits until
				// it reaches 0.
				if(dashantecipationtimer > 0){
					anim.CrossFade("dashantecipation");
					anim["dashantecipation"].speed = 1;
					anim.Stop("pose");
				    dashantecipationtimer = dashantecipationtimer - Time.deltaTime;
				    dashantecipationeffect.active = true;
				}
				if(dashantecipationtimer < 0){
						dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
				
				// Dash runs only while Dash is held, dashtimer is nonzero and the wind-up is over,
				// and energy drains each step.
				if(invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0){
					energia = energia - (Time.deltaTime * gastoEnergy[2]);
					anim.Stop("pose");
					
				    // Refreshed every dash step, so a dashing player ignores punch and ki blast
				    // hits.
				    Berserker = Berserkercooldown;
					dasheffectobj.active = true;
				    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
				    if(!atacando){
				    	anim.CrossFade ("dash_001", 0.3f);
				    }
				    var h = 0;
				    
				    posplayer = Player.position;
				    newdist = Vector3.Distance(transform.position,posplayer);
			    	// Casts 11 rays from 0 to 50 degrees, 5 degrees apart and turning right from
			    	// forward; the first one to hit on layermask stops the dash clip and starts
			    	// AttackPunch, and h keeps it to one punch per step.
			    	for (var i = 0; i < 11; i++) {
			    		Debug.DrawRay (targetray.position, a * raydist, Color.green);
				        if(h == 0){
				            if (Physics.Raycast (targetray.position, a, out hit, raydist, layermask)) {
				            	    anim.Stop("dash_001");
									StartCoroutine(AttackPunch());

									h = 1;

				            }
				        }
				        a = stepAngle * a;
				    }
				}
				if(!pressed1 && especialtimer == 0){
					// Set negative so the check below clears Berserker and the dash effect in this
					// same step. It waits while a special runs, which keeps its Berserker.
					dashtimer = -0.1f;
				}
				if(dashtimer < 0){
					Berserker = 0;
					dasheffectobj.active = false;
				    wait = 0;
				    dashtimer = 0;
				}
				// Facing follows the stick only during the special's first second.
				if(especialtimer > 0){
				    if(especialtimer > especialcooldown - 1){
				    	if(movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation (movement);
					}
				    especialtimer = especialtimer - Time.deltaTime;
				    cla.especial = true;
				}
				if(especialtimer < 0){
					atacando = false;
					especialtimer = 0;
					cla.especial = false;
				}
				if(Berserker > 0){
				invuneravel = 0;
				    Berserker = Berserker - Time.deltaTime;
				}
				if(Berserker < 0){
					Berserker = 0;
				}
				if(jumpbacktimer > 0){
				    jumpbacktimer = jumpbacktimer - Time.deltaTime;
				    anim.CrossFade("jumpBack", 0.3f);
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if(jumpbacktimer < 0){
					jumpbacktimer = 0;
				}
			}
		}
 		// Knockback runs outside the control and destroyed checks, so it still moves the body
 		// while control is off.
 		if(movetoback > 0){
 			anim.Stop("dash_001");
			movetoback = movetoback - Time.deltaTime;	
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if(movetoback < 0){
			movetoback = 0;
		}

		// Free running happens only when no attack, dash wind-up, knockdown or ki blast hold is
		// active; with any stick input the body moves forward at speed.
		if(control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0){
			
	 		if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0) {
	 			
				pressionaranalogico = true;
				release = 0;
 			transform.Translate(Vector3.forward * speed * Time.deltaTime);
		        anim.Stop("pose");
		        anim.Stop("levantar");
		        if(afterPP == 0)
		    		anim.CrossFade ("dash_001", 0.3f);
		    }
		    else{
		    	pressionaranalogico = false;
		    }
		}
			
			
			
			 // A one-shot slide on letting go of the stick: release becomes 1 so releasetimer is
			 // set to 0.5 only once per release, and pushing the stick again resets release to 0.
			 if(release == 0 && !pressionaranalogico){
				releasetimer = 0.5f;
				release = 1;
			}	
			// The slide plays dashStopGround at triple speed, but only when no dash is running.
			if(inattacktimer == 0){
				if(releasetimer > 0){
					slideeefect.active = true;
					anim.Stop("dash_001");
					if(dashtimer == 0){
						anim.CrossFade ("dashStopGround", 0.3f);
						anim["dashStopGround"].speed = 3;
					}
						
				releasetimer = releasetimer - Time.deltaTime;
				}
			}

			if(releasetimer < 0){
				slideeefect.active = false;
				releasetimer = 0;
			}
		
		if(control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)
			transform.rotation = Quaternion.LookRotation (movement);
		
		// The idle pose is chosen only when there is no stick input and every action timer is 0.
		if(movement == Vector3.zero && !destroyed && invuneravel == 0 && inattacktimer == 0 && dashtimer == 0 && kiblasttimer == 0 && especialtimer == 0 && combotimer == 0 && releasetimer == 0){
			anim.Stop("dash_001");
			anim.CrossFade ("pose");

		}

	}

 /// <summary>
 /// Button presses and releases are read here because they are per-frame values that FixedUpdate
 /// can miss.
 /// </summary>
 public virtual void  Update ()
 {
 	if(!destroyed){
 		 		 // A negative dashtimer makes the next FixedUpdate clear Berserker, the dash
 		 		 // effect and the timer in one pass.
 		 		 if(CrossPlatformInputManager.GetButtonUp("Dash")){
 		 	dashtimer = -0.1f;
 		 	pressed1 = false;
 		 }
 		 if(CrossPlatformInputManager.GetButtonUp("Kiblast")){
 		 	pressed = false;
 		 }
 		if(control && invuneravel == 0){
 		 // Starts the wind-up; holding the button afterwards begins the dash itself.
 		 if(CrossPlatformInputManager.GetButtonDown("Dash")){ 
 		 	pressed1 = true;
 		 	dashantecipationtimer = 0.3f;
 		 }

 		  
 		// Nothing in this class counts dashtimer down; it stays at dashcooldown until the -0.1
 		// reset path or AttackPunch brings it back to 0, so a dash lasts as long as it is held.
 		if(dashtimer == 0 && energia > 0){
 		 if(CrossPlatformInputManager.GetButton("Dash")){
 		
 		 dashtimer = dashcooldown;
 		 
 		 }

 		else{

 		 	pressed1 = false;
 		}}
 		// GetButton is checked as well as GetButtonDown, so holding Attack starts another combo as
 		// soon as combotimer returns to 0.
 		if(dashtimer == 0 && inattacktimer == 0 && combotimer == 0){
 		 if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")){
 		 
 		 StartCoroutine(Combo());
 		 
 		 }} 
		// Needs 20 energy to start, but Kiblast charges gastoEnergy[1] only when it fires.
		if(dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20){
 		 if(CrossPlatformInputManager.GetButton("Kiblast")){
 		 	charge = false;
 		 	pressed = true;
 		 StartCoroutine(Kiblast());
 		 
 		 }}
 		 // Needs 50 energy to start; Especial charges gastoEnergy[3] when it fires.
 		 if(dashtimer == 0 && especialtimer == 0 && energia >= 50){
 		 if(CrossPlatformInputManager.GetButtonDown("Especial")){
 		 
 		 charge = false;
 		 	StartCoroutine(Especial());
 		 
 		 }}
 		 // Debug.Break pauses play mode in the editor.
 		 if(CrossPlatformInputManager.GetButtonDown("Pause")){
 		 	
 		 	Debug.Break();
 		 
 		 }

 		 }

    }
}
 /// <summary>
 /// Runs as a coroutine so the punch branch can wait 1 second. hits starts at 0 on every trigger,
 /// so it only stops later branches within the same call.
 /// </summary>
 public virtual IEnumerator  OnTriggerEnter ( Collider colliderTrigger  ){
		int hits = new int();
		
		// A DeadZone trigger calls MenosVida whatever the invulnerability state.
		if(colliderTrigger.gameObject.tag == "DeadZone"){
			MenosVida();
		}
    
	if(invuneravel == 0){
    	// Control is off for 1 second, and the resistencia cost and knockback apply only after
    	// that wait; e.g. from resistencia 6, two hits leave -2 and the next physics step starts a
    	// knockdown.
    	if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy"){
    		
    		control = false;
		    
		    if(resistencia > 0){
		    anim.CrossFade ("Hit_001", 0.3f);
			}

		    if(resistencia <= 0){
		    	anim.CrossFade("caidopreaction", 0.3f);
		    	StartCoroutine(Groundeffect());
		    }
		    vida = vida - 1;
		    hits = hits + 1;
		    yield return new WaitForSeconds (1);
		    control = true;
		    resistencia = resistencia - 4;
		    movetoback = movetobackcooldown[0];
    	}
    	// A ki blast hit costs 1 resistencia, leaves control alone and starts the knockback at
    	// once.
    	if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy"){
    		
		    if(resistencia > 0){
		    anim.CrossFade ("Hit");
			}

		    if(resistencia <= 0){
		    	anim.CrossFade("caidopreaction", 0.3f);
		    	StartCoroutine(Groundeffect());
		    }
		    resistencia = resistencia - 1;
		    vida = vida - 1;
		    hits = hits + 1;

		    movetoback = movetobackcooldown[0];
    	}	
    	// The special hit ignores Berserker and scapetimer, cancels every running action including
    	// a pending ki blast, and uses the longer knockback.
    	if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy"){
    		

		    dashtimer = 0;
		    combotimer = 0;
		    especialtimer = 0;
		    kiblasttimer = 0;
		    kiblastCancelled = true;
		    scapetimer = 0;

		    dasheffectobj.active = false;
		    
		    Berserker = 0;
		    
		    if(resistencia > 0){
		    anim.CrossFade ("HitImpact", 0.3f);
			}
		    if(resistencia > 0){
		    	StartCoroutine(Groundeffect());
		    }
		    
		    resistencia = resistencia - 4;
		    vida = vida - 1;
		    hits = hits + 1;

		    movetoback = movetobackcooldown[1];
    	}

	}
}
 /// <summary>
 /// Four punches alternate right and left; each takes 0.1 seconds to its effect and 0.1 seconds
 /// more before the effect hides, so about 0.8 seconds in all plus a 0.5 second tail. A punch step
 /// is skipped when destroyed or invulnerable, and comboObj is spawned at target and parented to
 /// this object only under control.
 /// </summary>
 public virtual IEnumerator  Combo (){
	
	combotimer = combocooldown;
	inattacktimer = combotimer;
	var randanim = new int();
	if(control && invuneravel == 0){
		var combo = GameObject.Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
		combo.transform.parent = transform;
	}
	for (var r = 0; r < 4; r++) {
		if(!destroyed && invuneravel == 0){	
			speedbody.active = false;
		if(r == 0){
			anim.Play ("SocoR_001");
	    	anim["SocoR_001"].speed = 5;
			yield return new WaitForSeconds (0.1f);
			punchseffects[r].active = true;
		}
		if(r == 1){
			anim.Play ("SocoL_001");
	    	anim["SocoL_001"].speed = 5;
			yield return new WaitForSeconds (0.1f);
			punchseffects[r].active = true;
		}
		if(r == 2){
			anim.Play ("SocoR_001");
			anim["SocoR_001"].speed = 5;
			yield return new WaitForSeconds (0.1f);
			punchseffects[r].active = true;
		}
		if(r == 3){
			anim.Play ("SocoL_001");
	    	anim["SocoL_001"].speed = 5;
			yield return new WaitForSeconds (0.1f);
			punchseffects[r].active = true;
		}

		yield return new WaitForSeconds (0.1f);
		punchseffects[r].active = false;
		Debug.Log(randanim);
		
    }
   }
   speedbody.active = true;
   randomattack = UnityEngine.Random.Range(0,4);
   yield return new WaitForSeconds (0.5f);
   atacando = false;
   wait = 0;
}
 /// <summary>
 /// Plays four strikes 0.2 seconds apart; randanim starts at 0, so the first strike is always SocoR
 /// and later ones are picked at random from four clips.
 /// </summary>
 public virtual IEnumerator  Punchs (){
	
	combotimer = 0;
	var randanim = new int();
	if(control && invuneravel == 0){
		var combo = GameObject.Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
		combo.transform.parent = transform;
	}
	for (var r = 0; r < 4;) {
		
		if(randanim == 0){
			anim.CrossFade ("SocoR");
	    	anim["SocoR"].speed = 5;
		}
		if(randanim == 1){
			anim.CrossFade ("SocoL");
	    	anim["SocoL"].speed = 5;
		}
		if(randanim == 2){
			anim.CrossFade ("ChuteR");
			anim["ChuteR"].speed = 5;
		}
		if(randanim == 3){
			anim.CrossFade ("ChuteL");
	    	anim["ChuteL"].speed = 5;
		}

		yield return new WaitForSeconds (0.2f);
		randanim = UnityEngine.Random.Range(0,4);
		r++;
   }
   randomattack = UnityEngine.Random.Range(0,4);
   yield return new WaitForSeconds (0.5f);
   atacando = false;
   wait = 0;
   
}
 /// <summary>
 /// Locks other actions for kiblastcooldown seconds, then spawns kiblastObj at target and charges
 /// its cost, provided control is held, the player is not knocked down and the blast was not
 /// cancelled.
 /// </summary>
 public virtual IEnumerator  Kiblast (){
 anim.CrossFade ("Kiblast", 0.3f);
	anim["Kiblast"].speed = 1;
	kiblasttimer = kiblastcooldown;
	inattacktimer = kiblastcooldown;
	kiblastCancelled = false;
   	yield return new WaitForSeconds (kiblastcooldown);
   	
   	if(control && invuneravel == 0 && !kiblastCancelled){
   		
   		Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
   		energia = energia - gastoEnergy[1];
   	}
   	randomattack = UnityEngine.Random.Range(0,4);
   	wait = 0;		
}
 /// <summary>
 /// Berserker protects the player during the attack; especialObj is spawned after 1 second, under
 /// the same control and knockdown checks as the ki blast.
 /// </summary>
 public virtual IEnumerator  Especial (){
	Berserker = Berserkercooldown;
	anim.CrossFade ("FinalFlash", 0.3f);
	anim["FinalFlash"].speed = 2;
	especialtimer = especialcooldown;
	inattacktimer = especialcooldown;
   	yield return new WaitForSeconds (1);
   	
   	if(control && invuneravel == 0){
   	
   		Instantiate(especialObj, target.transform.position, target.transform.rotation);
   		energia = energia - gastoEnergy[3];
   	}
   	randomattack = UnityEngine.Random.Range(0,4);
   	wait = 0;
} 

 /// <summary>
 /// After a 1 second wait it sets Berserker, dashtimer and inattacktimer from their cooldowns.
 /// </summary>
 public virtual IEnumerator  Dash (){
 	
 yield return new WaitForSeconds (1);
	Berserker = Berserkercooldown;
 	dashtimer = dashcooldown;
 	inattacktimer = dashcooldown;
}
/// <summary>
/// Ends the dash at once, spawns dashObj at target, starts the afterPP forward drift, and after 0.5
/// seconds clears the attack state and hides the dash effect.
/// </summary>
public virtual IEnumerator  AttackPunch (){
 	pressed1 = false;
	dashtimer = 0;

	anim.CrossFade ("PowerPunch");
	anim["PowerPunch"].speed = 2;
	
	if(control && invuneravel == 0)
		Instantiate(dashObj, target.transform.position, target.transform.rotation);
	
	afterPP = afterPPcooldown;
	
   	yield return new WaitForSeconds (0.5f);
   	
   	atacipationactiontime = 0;
   	atacando = false;
   	wait = 0;
   	dasheffectobj.active = false;
   	randomattack = UnityEngine.Random.Range(0,4);
   
}
	/// <summary>
	/// Looks the object up by name on each call and enables its morteControll component.
	/// </summary>
	public virtual void MenosVida(){
		morteControll = GameObject.Find("MorteControll");
		morteControll.GetComponent<morteControll>().enabled = true;
		
}
 /// <summary>
 /// The effect appears 1 second later, at the position and rotation the body has by then.
 /// </summary>
 public virtual IEnumerator  Groundeffect (){
   	
   	yield return new WaitForSeconds (1);
   	
	Instantiate(groundeffect, transform.position, transform.rotation);

}
public GameObject morteControll; 
    
 public virtual void  Main (){
  
  }
}
