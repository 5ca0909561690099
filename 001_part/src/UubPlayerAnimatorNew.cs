/*
 * Runs a player-controlled fighter: reads cross-platform input, moves and turns the body, spends
 * and recharges energy, and starts attack coroutines that spawn prefabs. Start finds child objects
 * under the object tagged Player and holds control off for two seconds. Update reads buttons and
 * either sets timers or starts coroutines, which set timers on entry and clear flags after their
 * waits. FixedUpdate counts those shared timers toward zero, applies motion and copies the timers
 * to the CharacterAnimator each step. A timer at zero means that action is idle. OnTriggerEnter
 * applies damage chosen by the trigger object's name.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class UubPlayerAnimatorNew : MonoBehaviour {

	public bool control;

	public bool atacando;
	/// <summary>
	/// Life points, capped at 6 each physics step and saved to PlayerPrefs as "Vida"; at zero or
	/// below the object is destroyed a second later.
	/// </summary>
	public int vida;
	/// <summary>
	/// Energy from 0 to 100, saved as "Energia"; attacks spend it and FixedUpdate refills it.
	/// </summary>
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Costs by index: 1 per Kiblast, 2 per second of dashing, 3 per Especial; needs at least four
	/// entries.
	/// </summary>
	public int[] gastoEnergy;

	public Transform Player;

	public Transform myTransform;

	public Animator anim;

	/// <summary>
	/// Counts down to zero each physics step. Any nonzero value blocks movement, turning and every
	/// input in Update but the Kiblast and Dash releases, and also stops combo forward movement.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;

	/// <summary>
	/// Stagger meter: punch and Especial hits remove 4, Kiblast hits remove 1. Once below zero it
	/// refills to resistenciavalue and grants invunecooldown seconds of invulnerability.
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

	/// <summary>
	/// Set by attack coroutines to their cooldown; while nonzero it blocks new dash, kiblast and
	/// especial starts, and free movement.
	/// </summary>
	public float inattacktimer;

	public float combotimer;
	public  float combocooldown;
	public  GameObject comboObj;

	public float dashtimer;
	public  float dashcooldown;
	public  GameObject dashObj;
	public  GameObject dasheffectobj;

	/// <summary>
	/// Seconds left of a slow forward drift after a dash power punch lands.
	/// </summary>
	public float  afterPP;
	public float  afterPPcooldown;

	public float kiblasttimer;
	public  float kiblastcooldown;
	public  GameObject kiblastObj;

	public float especialtimer;
	public  float especialcooldown;
	public  GameObject especialObj;
	public GameObject[] especialObjAnim;

	public float movetoback;
	/// <summary>
	/// Knockback lengths: index 0 for punch and kiblast hits, index 1 for Especial hits.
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
	/// Dash sweep step: eleven rays at 0, 5, ... 50 degrees from targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis( 5 ,  Vector3.up );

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
	/// 0.5-second slide-effect window that starts when the stick returns to center.
	/// </summary>
	public float releasetimer;
	public int release;

	public GameObject slideeefect;

	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;

	public GameObject morteControll;

	public ExSpeedLines exCanvas;

	public float clossestenemyTime;

	/// <summary>
	/// Nonzero for 0.05 seconds after a trigger enters, so overlapping enemy triggers deal damage
	/// once.
	/// </summary>
	public int hits;

	public LayerMask layermask2;
	public GameObject[] attack;

	public float raydist2;
	/// <summary>
	/// Reflect sweep step: twenty rays at 0 to 95 degrees in 5-degree steps.
	/// </summary>
	public Quaternion stepAngle2 = Quaternion.AngleAxis( 5 ,  Vector3.up );

	public GameObject destroymagia;
	public GameObject effect;

	public float reflecttime;
	public float reflectcooldown;

	public bool reflect;
	public GameObject[] reflectpoints;

	public GameObject groundSmokeSlide;

	public GameObject RockCrushHitImpact;
	/// <summary>
	/// Limits the rock crush impact to one spawn per knockback; re-armed when movetoback expires.
	/// </summary>
	public int callrockcrush;

	/// <summary>
	/// Set by entering a DeadZone; stops the ground height clamp so the tumble can move freely.
	/// </summary>
	public bool caindo;

	public Vector3 caindoRotation;
	/// <summary>
	/// Tumble direction chosen once: 0 undecided, 1 forward, 2 backward.
	/// </summary>
	public int caidoDirection;

	public virtual IEnumerator  Start (){
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();

		energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = GetComponent<Animator>();
		target = Player.transform.Find("target(Player)").gameObject;

		targetray = Player.transform.Find("targetray(Player)");

		dasheffectobj = Player.transform.Find("DashNormal").gameObject;

		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
		slideeefect = Player.transform.Find("effectslide").gameObject;

		if(speedbody == null)
			speedbody = Player.transform.Find("BodyNormal").gameObject;

		// punchseffects needs at least four slots and reflectpoints three; the finds throw if a
		// child path is missing.
		punchseffects[0] = Player.transform.Find("PunchsUub/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("PunchsUub/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("PunchsUub/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("PunchsUub/PunchL").gameObject;


		punchseffects[0].active = false;
		punchseffects[1].active = false;

		reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
		reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
		reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;
		resistencia=resistenciavalue;

		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;

		control = false;
		// Input is locked for the first two seconds.
		yield return new WaitForSeconds(2);
		control = true;
	}
		
	public virtual void FixedUpdate (){
		bool ovj = true;

		// The animator reads these timers every step, so its timers array needs at least ten
		// entries.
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

		GetComponent<CharacterAnimator>().reflect = reflect;

		PlayerPrefs.SetInt ("Vida", vida);
		PlayerPrefs.SetFloat ("Energia", energia);



		myTransform = transform;

		// Keeps the body at a fixed height of -1.53 unless it is falling.
		if (!caindo) {
			Vector3 groundPosition = transform.position;
			groundPosition.y = -1.53f;
			transform.position = groundPosition;
		}

		// Zeroes the raw quaternion x and z components (not Euler angles), stripping pitch and
		// roll so only yaw remains.
		Quaternion rotationZ = transform.rotation;
		rotationZ.z = 0;
		transform.rotation = rotationZ;
		Quaternion rotationX = transform.rotation;
		rotationX.x = 0;
		transform.rotation = rotationX;


		// A fall tumbles forward when no knockback is active, otherwise backward. The choice
		// sticks in caidoDirection.
		if (caindo) {
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if (movetoback == 0) {
				if (caidoDirection == 0) {
					caidoDirection=1;
				}
				if (caidoDirection == 1) {
					float newRotationA = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					Vector3 eulerA = transform.eulerAngles;
					eulerA.x = newRotationA;
					transform.eulerAngles = eulerA;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if (movetoback > 0 || destroyed == ovj) {
				if (caidoDirection == 0) {
					caidoDirection=2;
				}
				if (caidoDirection == 2) {
					// Holding movetoback at 1 keeps the knockback push further down running every
					// step of a backward tumble.
					movetoback = 1;
					float newRotation = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					Vector3 eulerB = transform.eulerAngles;
					eulerB.x = newRotation;
					transform.eulerAngles = eulerB;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}



		Vector3 fwd10 = targetray.forward;
		RaycastHit hit = new RaycastHit();
		float x = CrossPlatformInputManager.GetAxis("Horizontal");
		float y = CrossPlatformInputManager.GetAxis("Vertical");

		// Per-step stick displacement; used as a facing direction and its magnitude feeds the
		// animator.
		movement = new Vector3(x * Time.deltaTime * speed, 0, y *  Time.deltaTime * speed);


		clossestenemy script = GetComponent<clossestenemy>();

		// While reflecttime runs, the reflect flag stays on and the animator's combo timer is
		// forced to zero.
		if (reflecttime > 0) {
			reflecttime -= Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator>().timers[1]=0;
		}
		if (reflecttime < 0) {
			reflecttime = 0;
			reflect=false;
		}

		// Recharge starts after 3 seconds without charging while below 100. It then adds 7.5 per
		// second, so refilling from 0 takes about 13.3 seconds. Kiblast and Especial clear charge,
		// restarting the delay.
		if(!charge && energia<100){
			delaytocharge -= Time.deltaTime;
			if(delaytocharge<0){
				charge=true;
				delaytocharge=3;
			}
		}


		if(charge)
			energia += Time.deltaTime * 15/2;

		if(energia>100){
			charge=false;
			energia = 100;
		}
		// Running out of energy also releases the dash.
		if(energia < 0){
			energia = 0;
			pressed1 = false;
		}



		// Each step with vida at or below zero starts another MenosVida; the first one to finish
		// destroys the object.
		if(vida<=0){
			StartCoroutine (MenosVida ());
			destroyed = true;
		}
		if(vida>=6){
			vida=6;
		}
		// A destroyed fighter loses control and slides backward at movetobackforce.
		if(destroyed){
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}




		if(!destroyed){
			dist = Vector3.Distance(myTransform.position,Player.position);
			// Example: with resistenciavalue 10, three punch hits take it 10, 6, 2, -2. The next
			// step refills it to 10 and starts invulnerability and the recovery timer.
			if (resistencia < 0) {
				Debug.Log ("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia=resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (recomporresisttimer > 0) {
				recomporresisttimer -= Time.deltaTime;
			}
			if (recomporresisttimer < 0) {
				recomporresisttimer = 0;
			}
			if (invuneravel > 0) {
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0) {
				invuneravel = 0;
			}
			if(afterPP>0){
				transform.Translate(Vector3.forward * speed /3* Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if(afterPP<0){
				afterPP = 0;
			}

			if (control) {
				if(inattacktimer > 0){
					inattacktimer -= Time.deltaTime;
				}
				if(inattacktimer < 0){
					inattacktimer = 0;
				}


				// While invulnerable the combo timer is frozen, not counted down, so the combo
				// resumes afterwards.
				if(invuneravel==0){
					if (combotimer > 0){
						transform.Translate(Vector3.forward * speed /3* Time.deltaTime);
						combotimer -= Time.deltaTime;
					}
				}
				if(combotimer < 0){
					combotimer = 0;
				}



				// During a kiblast the stick only turns the body; the closest-enemy script is told
				// a special is running.
				if(kiblasttimer > 0){
					if(movement != Vector3.zero){
						transform.rotation =Quaternion.LookRotation(movement); 
					}
					kiblasttimer -= Time.deltaTime;
					script.especial=true;
				}
				if(kiblasttimer < 0){
					atacando = false;
					kiblasttimer = 0;
					script.especial=false;
				}



				// Dash anticipation: the 0.3 seconds set by the Dash press show the effect and
				// hold back both the dash push and free movement.
				if(dashantecipationtimer >0){
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if(dashantecipationtimer < 0){
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;

				}


				// An active dash drains gastoEnergy[2] per second, keeps Berserker topped up and
				// pushes forward at dashspeed. The sweep casts against layermask; its first hit
				// starts AttackPunch, and x3 stops further casts that step.
				if(invuneravel==0 && pressed1 && dashtimer>0 && dashantecipationtimer==0){
					energia -= Time.deltaTime*gastoEnergy[2];
					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

					int x3 = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position,posplayer);
					for(int i = 0; i < 11; i++){
						Debug.DrawRay(targetray.position,fwd10*raydist,Color.green);
						if(x3==0){
							if(Physics.Raycast(targetray.position,fwd10,out hit,raydist,layermask)){
								StartCoroutine(AttackPunch());
								x3=1;
							}
						}
						fwd10 = stepAngle * fwd10;
					}
				}

				// Letting go of Dash sets the timer negative so the cleanup just below runs in
				// this same step. It waits while a special runs, which keeps its Berserker.
				if(!pressed1 && especialtimer == 0){
					dashtimer = -0.1f;
				}

				// A negative dash timer resets the dash state in one place, whether a release, a
				// button-up in Update or this step set it.
				if(dashtimer<0){
					Berserker = 0;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0;
				}


				// During the first second of an Especial (clossestenemyTime starts at 1) the stick
				// can still turn the body.
				if(especialtimer > 0){
					if(clossestenemyTime < 0){
						clossestenemyTime = 0;
					}
					if(clossestenemyTime > 0){
						clossestenemyTime -= Time.deltaTime;
						if(movement != Vector3.zero){
							transform.rotation =Quaternion.LookRotation(movement); 
						}

					}
					
					especialtimer -= Time.deltaTime;
					script.especial=true;
				}

				if(especialtimer < 0){
					atacando = false;
					especialtimer = 0;
					script.especial=false;
				}


				// Berserker cancels invulnerability each step; in OnTriggerEnter it also blocks
				// punch and kiblast damage.
				if(Berserker > 0){
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if(Berserker < 0){
					Berserker = 0;
				}

				if(jumpbacktimer>0){
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
					

				}
				if(jumpbacktimer<0){
					jumpbacktimer = 0;
				}

				// Below 20 energy a held Kiblast is released, which re-enables free movement.
				if(energia < 20){
					if(pressed){
						pressed = false;
					}
				}
			}
		}
		// Knockback runs even without control: it pushes back at movetobackforce, and when it
		// expires the animator's hit flags clear.
		if (movetoback > 0) {
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce *Time.deltaTime);

		}
		if (movetoback < 0) {
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit=false;
			GetComponent<CharacterAnimator>().hit1=false;
			GetComponent<CharacterAnimator>().hitImpact=false;
			callrockcrush=0;
		}
		// The rock crush impact spawns, parented to the body, once knockback has under 0.1 seconds
		// left while invulnerable.
		if(callrockcrush==0){
			if(invuneravel>0){
				if(movetoback>0){
					if(movetoback<0.1f){
						callrockcrush++;
						GameObject x5 = Instantiate(RockCrushHitImpact,transform.position,transform.rotation);
						x5.transform.parent=transform;
					}
				}
			}
		}
		// Free movement goes forward along the current facing at speed; turning toward the stick
		// happens separately below.
		if(control){
			if(!destroyed){
				if (!atacando) {
					if(invuneravel==0){
						if(!pressed){
							if(inattacktimer == 0){
								if(dashantecipationtimer==0){
									if(CrossPlatformInputManager.GetAxis ("Horizontal") != 0 || CrossPlatformInputManager.GetAxis ("Vertical") != 0) {
										pressionaranalogico=true;
										release=0;
										transform.Translate(Vector3.forward * speed * Time.deltaTime);
									}else{
										pressionaranalogico=false;
									}
								}
							}
						}
					}
				}
			}
		}
		// On the first step with the stick idle after moving, the slide window starts; release=1
		// stops a restart until the stick moves again.
		if(release==0 && !pressionaranalogico){
			releasetimer=0.5f;
			release=1;
		}
		// The slide effect shows only when no attack is running, though the timer is armed either
		// way.
		if(inattacktimer==0 && releasetimer>0){
			slideeefect.active = true;

			releasetimer -= Time.deltaTime;
		}
		if(releasetimer<0){
			slideeefect.active = false;
			releasetimer = 0;
		}
		// Faces the stick direction only when no attack, invulnerability or attack timer is
		// active.
		if(control){
			if(!destroyed){
				if (!atacando) {
					if(invuneravel==0){
						if(inattacktimer == 0){
							if(movement != Vector3.zero){
								transform.rotation =Quaternion.LookRotation(movement); 
							}
						}
					}
				}
			}
		}

	}
	public virtual void Update () {
		Vector3 fwd5=targetray.forward;
		RaycastHit hit2 = new RaycastHit();


		// Releases are read outside the control checks, so letting go always ends a held kiblast
		// or dash.
		if (CrossPlatformInputManager.GetButtonUp("Kiblast")) {
			pressed = false;
		}
		if (CrossPlatformInputManager.GetButtonUp("Dash")) {
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if(control){
			if (!destroyed) {
				if (invuneravel == 0) {
					if (CrossPlatformInputManager.GetButtonUp("Kiblast")) {
						pressed = false;
					}
					if (invuneravel==0) {
						// A Dash press arms the 0.3-second anticipation before the dash push
						// begins.
						if (CrossPlatformInputManager.GetButtonDown ("Dash")) {
							pressed1 = true;
							dashantecipationtimer=0.3f;
						}

					}
					// A dash starts only while the button is held, energy remains and no attack is
					// running; otherwise the dash hold clears.
					if (dashtimer == 0) {
						if (inattacktimer == 0) {
							if (energia > 0) {
								if (CrossPlatformInputManager.GetButton ("Dash")) {
									dashtimer = dashcooldown;
								}else{
									pressed1 = false;
								}
							}
						}
					}
					// An Attack press sweeps twenty rays against layermask2; the first projectile
					// hit is reflected.
					if (combotimer == 0) {
						if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")){

							int x3 = 0;
							for(int i = 0; i < 20; i++){
								Debug.DrawRay(targetray.position,fwd5*raydist2,Color.green);
								if(x3==0){
									if(Physics.Raycast(targetray.position,fwd5,out hit2,raydist2,layermask2)){
										destroymagia = hit2.transform.gameObject;
										Reflect();
										x3=1;
									}
								}
								fwd5 = stepAngle2 * fwd5;
							}
						}
					}
					// Reflect sets reflecttime first, so with a positive reflectcooldown a
					// reflected hit takes the place of the combo this frame.
					if (reflecttime == 0) {
						if (dashtimer == 0) {
							if (inattacktimer == 0) {
								if (combotimer == 0) {
									if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")){
										StartCoroutine(Combo());
									}
								}
							}
						}
					}
					if (dashtimer == 0) {
						if (inattacktimer == 0) {
							if (kiblasttimer == 0) {
								// Held Kiblast fires again each time kiblasttimer returns to zero,
								// while energy stays above 19.
								if (energia > 19) {
									if (CrossPlatformInputManager.GetButton ("Kiblast")) {
										charge=false;
										pressed = true;
										StartCoroutine (Kiblast ());

									}
								}
							}
						}
					}
					if (dashtimer == 0) {
						if (especialtimer == 0) {
							if(inattacktimer == 0){
								// An Especial needs more than 49 energy and a fresh press, not a
								// hold.
								if (energia > 49) {
									if (CrossPlatformInputManager.GetButtonDown ("Especial")) {
										charge=false;
										StartCoroutine (Especial ());
									}
								}
							}
						}
					}
					// The Pause button pauses the Unity editor.
					if (CrossPlatformInputManager.GetButtonDown ("Pause")) {
						Debug.Break ();
					}
				}
			}
		}
	}

	public virtual IEnumerator  OnTriggerEnter ( Collider colliderTrigger ){

		// A DeadZone starts the one-second destroy and the falling tumble.
		if(colliderTrigger.gameObject.tag=="DeadZone"){
			StartCoroutine(MenosVida());
			caindo=true;
		}


		// A LifeFruit heals 2; FixedUpdate caps life at 6.
		if(hits==0){
			if(colliderTrigger.gameObject.name=="LifeFruit"){
				vida += 2;
			}
		}
		if(invuneravel==0){
			if(Berserker==0){
				if(scapetimer==0){
					if(hits==0){
						// A punch hit costs 1 life and 4 stagger and starts knockback index 0. The
						// ground effect spawns only if stagger was already used up.
						if(colliderTrigger.gameObject.name=="ImpulsePunchEnemy"){
							control= false;
							combotimer = 0;
							if(resistencia<=0){
								StartCoroutine(Groundeffect());
							}
							vida -=1;
							hits +=1;
							GetComponent<CharacterAnimator>().hit1=true;

							control = true;
							resistencia-=4;
							movetoback = movetobackcooldown[0];

							Instantiate(groundSmokeSlide,transform.position,transform.rotation);



						}
					}
				}
			}
		}
		if(invuneravel==0){
			if(Berserker==0){
				if(scapetimer==0){
					if(hits==0){
						// A kiblast hit costs 1 life and 1 stagger, with the same knockback length
						// as a punch.
						if(colliderTrigger.gameObject.name=="ImpulseKiblastEnemy"){
							if(resistencia<=0){
								StartCoroutine(Groundeffect());
							}
							resistencia-=1;
							vida -=1;
							hits +=1;
							GetComponent<CharacterAnimator>().hit=true;
							movetoback = movetobackcooldown[0];


						}
					}
				}
			}
		}
		if(invuneravel==0){
			if(hits==0){
				// An Especial hit ignores Berserker and escape and cancels every running attack
				// and hold. Unlike the other hits, it spawns the ground effect while stagger
				// remains.
				if(colliderTrigger.gameObject.name=="ImpulseEspecialEnemy"){
					dashtimer = 0;
					combotimer = 0;
					especialtimer = 0;
					kiblasttimer = 0;
					scapetimer = 0;
					pressed= false;
					pressed1 = false;
					dasheffectobj.active = false;

					Berserker = 0;





					if(resistencia>0){
						StartCoroutine(Groundeffect());
					}

					resistencia-=4;
					vida -=1;
					hits +=1;
					GetComponent<CharacterAnimator>().hitImpact=true;
					movetoback = movetobackcooldown[1];

				}
			}
		}
		// Resets the hit gate after 0.05 seconds, so a trigger entering later can deal damage
		// again.
		yield return new WaitForSeconds(0.05f);
		hits=0;

	}

	public virtual IEnumerator  Combo (){
		// Both timers take combocooldown, which blocks other attacks and counts the forward drift
		// in FixedUpdate.
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = 0;
		if(control){
			if(invuneravel==0){
				GameObject combo = Instantiate(comboObj ,transform.position,target.transform.rotation);
				combo.transform.parent = transform;
			}
		}

		// Each of the four punches shows its effect for 0.1 seconds after a 0.1-second wait, so an
		// uninterrupted combo takes 0.8 seconds. Punches that start while destroyed or
		// invulnerable are skipped without waiting.
		for(int i = 0; i < 4; i++){
			if(!destroyed){
				if(invuneravel==0){
					speedbody.active = false;
					if(i==0){
						yield return new WaitForSeconds(0.1f);
						punchseffects[i].active = true;

					}
					if(i==1){
						yield return new WaitForSeconds(0.1f);
						punchseffects[i].active = true;

					}
					if(i==2){
						yield return new WaitForSeconds(0.1f);
						punchseffects[i].active = true;

					}
					if(i==3){
						yield return new WaitForSeconds(0.1f);
						punchseffects[i].active = true;

					}
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = false;
					Debug.Log(randanim);


				}
			}
		}
		speedbody.active = true;

		randomattack = UnityEngine.Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;

	}

	/// <summary>
	/// Spawns the combo prefab at the target point, then waits four 0.2-second steps and a further
	/// 0.5 seconds before clearing the attack flags.
	/// </summary>
	public virtual IEnumerator Punchs (){
		combotimer = 0;
		int randanim = 0;

		if(control){
			if(invuneravel==0){
				GameObject combo = Instantiate(comboObj ,target.transform.position,target.transform.rotation);
				combo.transform.parent = transform;
			}
		}
		for(int i = 0; i < 4; i++){

			yield return new WaitForSeconds(0.2f);
			randanim = UnityEngine.Random.Range(0,4);
		}
		randomattack = UnityEngine.Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	public virtual IEnumerator Kiblast (){
		// Timers are set before the wait, so the kiblast blocks other actions at once. Energy is
		// spent only if the projectile actually spawns.
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control){
			if(invuneravel==0){
				Instantiate(kiblastObj,target.transform.position,target.transform.rotation);
				energia-=gastoEnergy[1];
			}
		}
		randomattack = UnityEngine.Random.Range(0,4);
		wait = 0;
	}

	public virtual IEnumerator Especial (){
		// Berserker covers the wind-up; the projectile and the screen effect follow one second
		// later, if still in control and not invulnerable.
		clossestenemyTime = 1;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if(control){
			if(invuneravel==0){
				exCanvas.ExActive();

				Instantiate(especialObj,target.transform.position,target.transform.rotation);
				energia-=gastoEnergy[3];

			}
		}
		randomattack = UnityEngine.Random.Range(0,4);
		wait = 0;

	}

	/// <summary>
	/// Sets Berserker and the dash and attack timers to their cooldowns after waiting one second.
	/// </summary>
	public virtual IEnumerator Dash (){
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;

	}

	public virtual IEnumerator AttackPunch (){
		// Ends the dash at once and shows the power-punch animation for 0.5 seconds. afterPP then
		// carries the body forward.
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator>().powerPunch = true;

		if(control){
			if(invuneravel==0){
				Instantiate(dashObj,transform.position,target.transform.rotation);
			}
		}
		afterPP = afterPPcooldown;

		yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0,4);




	}

	/// <summary>
	/// Destroys the whole fighter one second after being started.
	/// </summary>
	public virtual IEnumerator  MenosVida (){
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
	}

	/// <summary>
	/// Spawns the ground impact effect at the current position after one second.
	/// </summary>
	public virtual IEnumerator  Groundeffect (){
		yield return new WaitForSeconds(1);
		Instantiate(groundeffect,transform.position,transform.rotation);


	}



	/// <summary>
	/// Enables TransformationControl, then clears the animator's chargeRelease flag after 0.3
	/// seconds.
	/// </summary>
	public virtual IEnumerator  Transformation (){
		GetComponent<TransformationControl>().enabled=true;
		yield return new WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;


	}

	/// <summary>
	/// Turns to face back along the projectile's path and removes it. Its collider is disabled
	/// first because Destroy takes effect at the end of the frame. Range(0,3) gives 0 to 2, one of
	/// the three reflect points where attack[1] spawns.
	/// </summary>
	public virtual void Reflect (){
		reflecttime = reflectcooldown;
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider>().enabled=false;
		Destroy(destroymagia);
		int X5 = UnityEngine.Random.Range(0,3);
		Instantiate(attack[1],reflectpoints[X5].transform.position,reflectpoints[X5].transform.rotation);
	}

}
