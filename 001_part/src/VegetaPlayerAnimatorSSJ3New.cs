/*
 * A Unity player controller that reads cross-platform input in Update to set flags and load
 * timers, and in FixedUpdate counts those timers down and turns them into movement, effects,
 * energy and transformation changes. Coroutines such as Combo, Kiblast, Especial, Especial2 and
 * AttackPunch start an attack by loading a timer and then spawn a prefab after a delay.
 * FixedUpdate decays that timer back to exactly zero, which reopens the gates that Update checks.
 * OnTriggerEnter applies hits from named enemy colliders by setting movetoback knockback and
 * CharacterAnimator hit flags, and FixedUpdate clears those flags when the knockback ends. Each
 * physics step also copies timers and flags into CharacterAnimator and writes vida, energia and
 * transformEnergia to PlayerPrefs.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class VegetaPlayerAnimatorSSJ3New : MonoBehaviour
{
	public bool control;
	public bool atacando;
	public int vida;
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Indexes 1, 2 and 3 are read here: [1] is paid once per ki blast shot, [2] is drained per
	/// second while dashing, and [3] is paid once per special.
	/// </summary>
	public int[] gastoEnergy;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Seconds counted down in FixedUpdate. While it is nonzero, walking, turning, dashing, combo
	/// lunges and new hits are all blocked.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Lowered by incoming hits. Once it goes below zero, FixedUpdate refills it from
	/// resistenciavalue and starts both recomporresisttimer and invuneravel.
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
	/// <summary>
	/// Seconds of forward drift at speed/3 after a dash punch, loaded from afterPPcooldown by
	/// AttackPunch.
	/// </summary>
	public float afterPP;
	public float afterPPcooldown;
	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;
	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;
	public GameObject especialObj2;
	public GameObject[] especialObjAnim;
	public float movetoback;
	/// <summary>
	/// Knockback durations: [0] is used for punch and ki blast hits, [1] for special hits.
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
	/// While above zero, FixedUpdate forces invuneravel to 0 each step, and OnTriggerEnter ignores
	/// punch and ki blast hits.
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
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Turn applied between successive rays of a sweep, so each ray is 5 degrees further round the
	/// up axis than the one before it.
	/// </summary>
	public Quaternion stepAngle;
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
	/// <summary>
	/// Latch that lets releasetimer start only once per stick release; stick movement resets it to
	/// 0.
	/// </summary>
	public int release;
	public GameObject slideeefect;
	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;
	public GameObject morteControll;
	public ExSpeedLines exCanvas;
	public float clossestenemyTime;
	//Transform
	public bool transformado;
	/// <summary>
	/// Set to 10 when transforming and reduced at half the frame time, so a transformation lasts
	/// about 20 seconds.
	/// </summary>
	public float transformTime;
	public bool transformCharging;
	public float transformEnergia;
	public GameObject TransformEffects;
	public GameObject transformBody;
	public float transformDegreaseDelay;
	public float transformActiveDelay;
	public bool pressed2;
	//reflect
	public int hits;
	public LayerMask layermask2;
	public GameObject[] attack;
	public float raydist2;
	public Quaternion stepAngle2;
	public GameObject destroymagia;
	public GameObject effect;
	public float reflecttime;
	public float reflectcooldown;
	public bool reflect;
	public GameObject[] reflectpoints;
	// Ground Smoke SLide
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	/// <summary>
	/// Limits the RockCrushHitImpact spawn to one per knockback; it is reset when movetoback runs
	/// out.
	/// </summary>
	public int callrockcrush;
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 means not yet chosen, 1 means falling forward and 2 means falling backward; the first
	/// value chosen sticks for the rest of the fall.
	/// </summary>
	public int caidoDirection;
	
	/// <summary>
	/// The 5-degree yaw steps are used by the dash sweep (11 rays, spanning 0 to 50 degrees) and
	/// the reflect sweep (20 rays, spanning 0 to 95 degrees).
	/// </summary>
	public VegetaPlayerAnimatorSSJ3New(){
		stepAngle = Quaternion.AngleAxis(5, Vector3.up);
		stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
	}

    public virtual IEnumerator Start()
    {
	    // Everything up to the first yield runs before the first frame. This line needs an object
	    // named ExCanvas that carries ExSpeedLines, and the lookups below need the named children
	    // under the Player-tagged transform.
	    exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
	    energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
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
		// The Inspector arrays must be large enough: punchseffects needs at least 4 slots and
		// reflectpoints at least 3.
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
		// Slots 2 and 3 hold the same objects as slots 0 and 1, so these two lines hide all four
		// slots.
		punchseffects[0].active = false;
		punchseffects[1].active = false;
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

		// FixedUpdate and Update gate movement and input on control, so the player cannot act
		// during the first two seconds.
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
	}
	
	public virtual void  FixedUpdate (){
		bool ovj = true;

        // Animator Call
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
        GetComponent<CharacterAnimator>().reflect = reflect;

        PlayerPrefs.SetInt("Vida",vida);
		PlayerPrefs.SetFloat ("Energia", energia);
			
	    myTransform = transform;
	    // While the player is not falling, the height is pinned to a fixed plane.
	    if(caindo == false){
	    	var negativeCaindoY = -1.53f;
	    	var caindoPosition = transform.position;
	    	caindoPosition.y = negativeCaindoY;
	    	transform.position = caindoPosition;	
	    }
	    // Zeroing the raw quaternion x and z components leaves a rotation about the up axis only.
	    var cancelZrot = 0f;
	    var transRot = transform.rotation;
		transRot.z = cancelZrot;
		transform.rotation = transRot;
		
		var cancelXrot = 0f;
		var transRot2 = transform.rotation;
		transRot2.x = cancelXrot;
    	transform.rotation = transRot2;

	    // The fall direction is chosen once: if there is no knockback when the fall starts, the
	    // player falls forward; if knocked back or destroyed, the player falls backward.
	    if(caindo){
	    	
	    	control = false;
	    	caindoRotation.y = transform.rotation.y;
		    caindoRotation.z = transform.rotation.z;

		    if(movetoback == 0){
				if(caidoDirection == 0)
					caidoDirection = 1;
				
				if(caidoDirection == 1){
					var forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
						var fallAngles = transform.eulerAngles;
						fallAngles.x = forwardTilt;
						transform.eulerAngles = fallAngles;
		    		transform.Translate(Vector3.forward * Time.deltaTime * speed);
		    	}
	    	}
	    	
	    	if(movetoback > 0 || destroyed == ovj){
				if(caidoDirection == 0)
					caidoDirection = 2;
			
				if(caidoDirection == 2){
					// Setting movetoback back to 1 on every step keeps the backward fall going,
					// because the knockback countdown below never reaches zero.
					movetoback = 1;
					var backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
						var fallAngles = transform.eulerAngles;
						fallAngles.x = backwardTilt;
						transform.eulerAngles = fallAngles;
			    	transform.Translate(Vector3.back * Time.deltaTime * speed);
		    	}	    
	    	}
	    }
		
		Vector3 Origin1 = targetray.forward;
		RaycastHit hit;
		float x = CrossPlatformInputManager.GetAxis("Horizontal");
		float y = CrossPlatformInputManager.GetAxis("Vertical");
		// Scaled by deltaTime, so it is tiny; it is used only for facing via LookRotation and for
		// the magnitude sent to the animator.
		movement = new Vector3(x * Time.deltaTime * speed, 0, y * Time.deltaTime * speed);
		clossestenemy enemyFinder = GetComponent<clossestenemy>();

		// While reflecting, timers[1] is forced to 0, which overrides the combotimer value copied
		// above.
		if(reflecttime > 0){
			reflecttime -= Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator>().timers[1] = 0;
		}
		
		if(reflecttime < 0){
			reflecttime = 0;
			reflect = false;
		}

		PlayerPrefs.SetFloat("TransformEnergia", transformEnergia);

		// Regeneration waits 3 s while energia is below 100 and then adds 7.5 per second. For
		// example, starting from 40, it takes a 3 s delay and then 60 / 7.5 = 8 s to refill.
		if(charge == false && energia < 100){
			delaytocharge -= Time.deltaTime;
			if(delaytocharge < 0){
				charge = true;
				delaytocharge = 3;
			}
		}

		if(charge == true){
			energia += Time.deltaTime * 15 / 2;
		}

		if(energia > 100){
			charge = false;
			energia = 100; 
		}

		// Running out of energy also releases the dash.
		if(energia < 0){
			energia = 0; 
			pressed1 = false;

		}

	    // While vida is at or below zero, a new MenosVida coroutine starts on every physics step;
	    // the first one to finish destroys the object one second later.
	    if(vida <= 0)
        {
	    	StartCoroutine(MenosVida());
		    destroyed = true;
		}

		if(vida >= 6) 
			 vida = 6;
		if(destroyed){
			control = false;
		    destroyedObj.active = true;
		    transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
	    }

		if(destroyed == false){
		    dist = Vector3.Distance(myTransform.position, Player.position);
		    
		    // Worked example with resistenciavalue 6: a punch brings it to 2, and a second punch
		    // brings it to -2. That refills it to 6 and starts invuneravel from invunecooldown.
		    if (resistencia < 0){
		    	Debug.Log("aaaaaa");
		      	recomporresisttimer = resistenciacooldown;
			   resistencia = resistenciavalue;
			   invuneravel = invunecooldown;
		    }

		    if(recomporresisttimer > 0){
		    	recomporresisttimer -= Time.deltaTime; 
		    }

		    if(recomporresisttimer < 0){
				recomporresisttimer = 0;
		    }
		    if (invuneravel > 0){
				atacando = false;
		    	invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0){
				invuneravel = 0;
			}

		    if(afterPP > 0){
				transform.Translate(Vector3.forward * speed/3  * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}

			if(afterPP < 0){
				afterPP = 0;
			}


		    // Transformation: holding Charge adds 30 per second, so filling from 0 to 100 takes
		    // about 3.3 s. Holding at exactly 100 for more than 1 s then transforms the player.
		    if(control == true) {
				if (transformEnergia > 100)
					transformEnergia = 100;
				if (transformEnergia < 0)
					transformEnergia = 0;
				if (transformado == false) {
					if (transformCharging == true) {
						// An exact 100 is only reached through the clamps at the top of this block
						// and below.
						if (transformEnergia == 100) {
							transformActiveDelay += Time.deltaTime;
							if (transformActiveDelay > 1) {
								GetComponent<CharacterAnimator> ().chargeRelease = true;
								transformado = true;
								transformTime = 10;
								StartCoroutine (Transformation ());
							}
						}
					} else {
						transformActiveDelay = 0;
					}
				}

				if (transformado == false && transformCharging == true) {
					transformEnergia += Time.deltaTime * 30;
					transformDegreaseDelay = 0;
					TransformEffects.active = true;
				}
				// Once Charge is released, the stored transform energy starts draining at 15 per
				// second, but only after 10 s without charging.
				if (transformado == false && transformCharging == false) {
					TransformEffects.active = false;
					if (transformEnergia > 0) {
						transformDegreaseDelay += Time.deltaTime;
						if (transformDegreaseDelay > 10) {
							transformDegreaseDelay = 10;
							transformEnergia -= Time.deltaTime * 15;
						}
					}
				}
				if (transformado == false && transformEnergia > 100) {
					transformEnergia = 100;
				}
				if (transformado == false) {
					dasheffectobj2.active = false;
				}
				// While transformed, transformEnergia drains at 5 per second, and the clamp above
				// stops it at 0.
				if (transformado == true) {
					transformTime -= Time.deltaTime / 2;
					TransformEffects.active = false;
					transformEnergia -= Time.deltaTime * 5;
				}
				if (transformTime < 0) {
					transformTime = 0;
					transformEnergia = 0;
					transformTime = 0;
					transformDegreaseDelay = 0;
					transformado = false;
				}

				// Each countdown below is followed by a clamp that snaps it to exactly 0, because
				// Update's gates test for == 0.
				if (inattacktimer > 0) {
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0) {
					inattacktimer = 0;
				}

		        // During a combo the player lunges forward at a third of walking speed.
		        if(invuneravel == 0 && combotimer > 0){
					transform.Translate(Vector3.forward * speed/3  * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				if(combotimer < 0){
					combotimer = 0;
				}

				// While a ki blast is winding up, the stick can steer the facing direction, and
				// clossestenemy.especial stays set until the timer runs out.
				if(kiblasttimer > 0){
					if(movement != Vector3.zero){	
						transform.rotation = Quaternion.LookRotation(movement);
					}
					kiblasttimer -= Time.deltaTime;
					enemyFinder.especial = true;
				}
				if(kiblasttimer < 0){
					atacando = false;
					kiblasttimer = 0;
					enemyFinder.especial = false;
				}

				// A 0.3 s windup, started by pressing Dash in Update, must finish before the dash
				// moves.
				if(dashantecipationtimer > 0){
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if(dashantecipationtimer < 0){
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}

		        // A dash drains gastoEnergy[2] per second and keeps Berserker topped up. It also
		        // sweeps 11 rays, and the first ray that hits starts AttackPunch, which ends the
		        // dash. The ataque flag limits this to one punch per step.
		        if(invuneravel == 0 &&pressed1 == true && dashtimer > 0 && dashantecipationtimer == 0){
					energia -= Time.deltaTime * gastoEnergy[2];
					Berserker = Berserkercooldown;
					if(transformado == false)
						dasheffectobj.active = true;
					else
						dasheffectobj2.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					int ataque = 0;
					
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);

					for (int i = 0; i < 11; i ++) {
						Debug.DrawRay(targetray.position, Origin1 * raydist, Color.green);
						if(ataque == 0 &&  Physics.Raycast(targetray.position, Origin1, out hit, raydist, layermask)){
							StartCoroutine("AttackPunch"); 
							ataque = 1;
						}
						Origin1 = stepAngle * Origin1;
					}
				}
				
			    // Letting go of Dash ends the dash unless a special is running. The value -0.1
			    // makes the cleanup branch below run in this same step.
			    if( pressed1 == false && especialtimer == 0){
			    	dashtimer = -0.1f;
			    }

		        if(dashtimer < 0){
					Berserker = 0;
					if(transformado == false)
						dasheffectobj.active = false;
					else
						dasheffectobj2.active = false;

					wait = 0;
					dashtimer = 0;
				}

				// The player can steer during the first clossestenemyTime second of a special
				// only, which Especial and Especial2 set to 1.
				if(especialtimer > 0){
					if(clossestenemyTime < 0){
						clossestenemyTime = 0;
					}
					if(clossestenemyTime > 0){
						clossestenemyTime -= Time.deltaTime;
						if(movement != Vector3.zero){	
						transform.rotation = Quaternion.LookRotation(movement);
					}
					}

					especialtimer -= Time.deltaTime;
					enemyFinder.especial = true;
				}
				if(especialtimer < 0){
					atacando = false;
					especialtimer = 0;
					enemyFinder.especial = false;
				}

				if (Berserker > 0){
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0){
					Berserker = 0;
				}


				if(jumpbacktimer > 0){
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed );
				}
				if(jumpbacktimer < 0){
					jumpbacktimer = 0;
				}

				// Holding the ki blast button is released once energy falls below 20.
				if (energia < 20 && pressed == true) pressed = false;
			}
	    }

		// Knockback runs outside the control gate, so it still applies while control is off or the
		// player is destroyed.
		if (movetoback > 0) {
			movetoback -= Time.deltaTime;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		} 
		if(movetoback < 0){
			movetoback = 0;
			GetComponent<CharacterAnimator> ().hit = false;
			GetComponent<CharacterAnimator> ().hit1 = false;
			GetComponent<CharacterAnimator> ().hitImpact = false;
			callrockcrush = 0;
		}

		// This fires in the last 0.1 s of a knockback, and only when resistencia has broken
		// (invuneravel is set). The spawned object is parented so it moves with the player.
		if(callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f){
			callrockcrush++;
			GameObject rockCrush = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
			rockCrush.transform.parent = transform;
		}
		
		// Walking always moves along the current facing, which the LookRotation step at the end of
		// this method aims along the stick direction.
		if(control == true && destroyed == false && atacando == false && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0 && transformCharging == false){
			if(CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0){
				pressionaranalogico = true;
				release = 0;
				transform.Translate(Vector3.forward * speed  * Time.deltaTime);
			} else{
				pressionaranalogico = false;
			}
		}
		// On stick release, the slide effect is shown for 0.5 s unless an attack is in progress.
		if(release == 0 && pressionaranalogico == false){
			releasetimer = 0.5f;
			release = 1;
		}
		if(inattacktimer == 0 && releasetimer > 0){
			slideeefect.active = true;
			releasetimer -= Time.deltaTime;
		}
		if(releasetimer < 0){
			slideeefect.active = false;
			releasetimer = 0;
		}

		if(control == true && destroyed == false && invuneravel == 0 && inattacktimer == 0){
			if(movement != Vector3.zero){	
				transform.rotation = Quaternion.LookRotation(movement);
			}
		}
	}

	public virtual void  Update (){
		// The reflect sweep below rotates this vector in place, 20 times.
		Vector3 Origin1 = targetray.forward;
		RaycastHit hit;
		if(CrossPlatformInputManager.GetButtonUp("Kiblast")){
			pressed = false;
		}
		// A dashtimer of -0.1 asks FixedUpdate to run its dash cleanup branch.
		if(CrossPlatformInputManager.GetButtonUp("Dash")){
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if(control == true && destroyed == false && invuneravel == 0){
			if(CrossPlatformInputManager.GetButtonUp("Charge")){
				transformCharging = false;
				pressed2 = false;

			}
			if(invuneravel == 0){
				
					// Pressing Dash starts the 0.3 s anticipation, but only when the player is not
					// charging a transformation.
					if(transformCharging == false)
					if(CrossPlatformInputManager.GetButtonDown("Dash")){
						pressed1 = true;
						dashantecipationtimer = 0.3f;
					}
				// While Dash is held, dashtimer is loaded each time it reaches 0; otherwise the
				// dash flag is dropped.
				if(dashtimer == 0 && inattacktimer == 0  && energia > 0 && transformCharging == false){
					if(CrossPlatformInputManager.GetButton("Dash")){
						dashtimer = dashcooldown;
					} else{
				 		pressed1 = false;
				 	}
				}
		     	// This check runs before the Combo check, so a successful reflect sets reflecttime
		     	// and that blocks Combo in the same frame. The first collider found on layermask2
		     	// is the one reflected.
		     	if(combotimer == 0){
		     		if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")){
		     			int attack = 0;
						for (int i = 0; i < 20; i ++) {
							Debug.DrawRay(targetray.position, Origin1 * raydist2, Color.green);
							if(attack == 0 &&  Physics.Raycast(targetray.position, Origin1, out hit, raydist2, layermask2)){
								destroymagia = hit.transform.gameObject;
								Reflect();
								attack = 1;
							}
							Origin1 = stepAngle2 * Origin1;
						}
					}
				}

			    if(reflecttime == 0 &&dashtimer == 0 && inattacktimer == 0 && combotimer == 0 && transformCharging == false){
			     if( CrossPlatformInputManager.GetButtonDown("Attack")  || CrossPlatformInputManager.GetButton("Attack")){
				     	// Combo sets combotimer before its first yield, so holding Attack does not
				     	// restart it on the next frame.
				     	StartCoroutine("Combo");
				    }
				}
				if(dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20 && transformCharging == false){
				    if( CrossPlatformInputManager.GetButton("Kiblast")){

						// Setting charge to false stops energy regeneration. Kiblast sets
						// kiblasttimer before yielding, which closes this gate until the timer
						// expires.
						charge = false;
						pressed = true;
						StartCoroutine("Kiblast");
				    }
				}

				if(dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && energia >= 50 &&  transformCharging == false){
				    // A special needs at least 50 energy. The transformed state picks Especial2
				    // instead of Especial.
				    if( CrossPlatformInputManager.GetButtonDown("Especial")){
					    charge = false;
					    if(transformado == false)
						StartCoroutine("Especial");
					    else
						StartCoroutine("Especial2");
				    }
				}

		     	// Charge must first be pressed under these conditions to arm pressed2; only then
		     	// does holding it set transformCharging.
		     	if(transformado == false && dashtimer == 0 && invuneravel == 0 && inattacktimer == 0){
					if(CrossPlatformInputManager.GetButtonDown("Charge")){
						pressed2 = true;
					}
				}

				if(transformado == false && dashtimer == 0 && pressed2 == true){
					if(CrossPlatformInputManager.GetButton("Charge")){
						transformCharging = true;
					}
				}



				if(CrossPlatformInputManager.GetButtonDown("Pause")){
					// Debug.Break pauses the editor.
					Debug.Break();
				}}}
	}

	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger){
		// Entering a DeadZone schedules destruction in one second and starts the fall.
		if (colliderTrigger.gameObject.tag == "DeadZone") {
	        StartCoroutine(MenosVida());
			caindo = true;
	    }
		// vida is capped at 6 by FixedUpdate.
		if(hits == 0 && colliderTrigger.gameObject.name == "LifeFruit"){
			vida += 2;
		}
	    if(invuneravel == 0){
			// A punch is blocked while Berserker or scapetimer is running. Groundeffect starts
			// only if resistencia was already at or below 0 before this hit; the hit then takes 4
			// resistencia and uses knockback [0].
			if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
	    	{
			    control = false;
			    combotimer = 0;
			    if(resistencia <= 0){
			    	StartCoroutine(Groundeffect());
			    }
			    vida -= 1;
				hits += 1;
				transformCharging = false;
				pressed2 = false;
				GetComponent<CharacterAnimator>().hit1 = true;
			    control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				Instantiate(groundSmokeSlide, transform.position, transform.rotation);
			}
			// A ki blast hit takes only 1 resistencia and shows the plain hit animation.
			if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy"){
			    if(resistencia <= 0){
			    	StartCoroutine(Groundeffect());
			    }
			    resistencia -= 1;
			    vida -= 1;   
				hits += 1; 
				transformCharging = false;
				pressed2 = false;
			    GetComponent<CharacterAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			
			// A special hit is not blocked by Berserker. It cancels every attack and dash in
			// progress, starts Groundeffect while resistencia is still above 0, and uses the
			// longer knockback [1].
			if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy"){
			    dashtimer = 0;
			    combotimer = 0;
			    especialtimer = 0;
			    kiblasttimer = 0;
			    scapetimer = 0;
			    pressed = false;
			    pressed1 = false;
			    if(transformado == false)
					dasheffectobj.active = false;
				else
					dasheffectobj2.active = false;
				transformCharging = false;
				pressed2 = false;
				Berserker = 0;
			    if(resistencia > 0){
			    	StartCoroutine(Groundeffect());
			    }
			    resistencia -= 4;   
			    vida -= 1;     
				hits += 1; 
			    GetComponent<CharacterAnimator>().hitImpact = true;
			    movetoback = movetobackcooldown[1];
			}
		}
		// Clearing hits after 0.05 s allows the next hit.
		yield return new WaitForSeconds(0.05f);
		hits = 0;
	}

	/// <summary>
	/// Four punch effects are each shown for 0.1 s after a 0.1 s delay, about 0.8 s in total, with
	/// speedbody hidden throughout. If the player is destroyed or becomes invulnerable
	/// mid-sequence, the remaining steps are skipped.
	/// </summary>
	public virtual IEnumerator Combo(){
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = 0;
		if(control == true && invuneravel == 0){
			GameObject combo = Instantiate(comboObj, transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		for (int i = 0; i < 4; i++) {
			if(destroyed == false && invuneravel == 0){
				speedbody.active = false;
				if(i == 0){
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}
				if(i == 1){
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}
				if(i == 2){
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}
				if(i == 3){
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = false;
				Debug.Log(randanim);
			}
		}
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Spawns comboObj at the target and waits 4 × 0.2 s plus 0.5 s before clearing atacando and
	/// wait.
	/// </summary>
	public virtual IEnumerator Punchs(){
		combotimer = 0;
		int randanim = 0;
		if(control == true && invuneravel == 0){
			GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		int i = 0;
		while (i < 4) {
			yield return new WaitForSeconds(0.2f);
			randanim = UnityEngine.Random.Range(0, 4);
			i++;
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	public virtual IEnumerator Kiblast(){
		// Both timers are set before the first yield, and the shot spawns, and costs energy, only
		// after the full cooldown and only if control is still on and the player is not
		// invulnerable.
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control == true && invuneravel == 0){
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	public virtual IEnumerator Especial(){
		clossestenemyTime = 1;
		// Berserker is started before the 1 s windup, so during it the player ignores punch and ki
		// blast hits.
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if(control == true && invuneravel == 0){
			exCanvas.ExActive();
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	public virtual IEnumerator Especial2(){
		clossestenemyTime = 1;
		// The animation object stays visible for about 2.2 s: the 0.7 s windup plus 1.5 s.
		especialObjAnim[0].active = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(0.7f);
		if(control == true && invuneravel == 0){
			exCanvas.ExActive();
			Instantiate(especialObj2, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		yield return new WaitForSeconds(1.5f);
		randomattack = UnityEngine.Random.Range(0, 4);
		especialObjAnim[0].active = false;
		wait = 0;
	}

	/// <summary>
	/// Waits one second, then loads Berserker, dashtimer and inattacktimer.
	/// </summary>
	public virtual IEnumerator Dash(){
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	public virtual IEnumerator AttackPunch(){
		// Clearing pressed1 and dashtimer stops the dash movement on the next physics step.
		// powerPunch stays true for 0.5 s, and afterPP adds a short forward drift.
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator>().powerPunch = true;
		if(control == true && invuneravel == 0)
			Instantiate(dashObj, transform.position, target.transform.rotation);
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		if(transformado == false)
			dasheffectobj.active = false;
		else
			dasheffectobj2.active = false; 
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	/// <summary>
	/// Destroys the whole player object after one second.
	/// </summary>
	public virtual IEnumerator MenosVida(){
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
	}

	public virtual IEnumerator Groundeffect(){
		yield return new WaitForSeconds(1);
		// Uses the position at spawn time, one second after the hit.
		Instantiate(groundeffect, transform.position, transform.rotation);
	}

	public virtual IEnumerator Transformation(){
		// chargeRelease was set by FixedUpdate; clearing it after 0.3 s makes it a short pulse for
		// the animator.
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
	}

	public virtual void Reflect(){
		reflecttime = reflectcooldown;
		// Faces back along the incoming projectile. The collider is disabled so it triggers
		// nothing more before Unity destroys it at the end of the frame.
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider>().enabled = false;
		Destroy(destroymagia);
		// Range with int arguments excludes 3, so this picks reflect point 0, 1 or 2.
		var reflect = UnityEngine.Random.Range(0, 3);
		Instantiate(attack[1], reflectpoints[reflect].transform.position, reflectpoints[reflect].transform.rotation);
	} 
}
