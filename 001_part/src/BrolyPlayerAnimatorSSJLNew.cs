/*
 * Drives a player-controlled fighter whose Update reads buttons and starts the timed actions:
 * combo, ki blast, special, dash, reflect and charge. FixedUpdate counts those timers down each
 * physics step, applies movement, knockback and falling, refills energia and the transformation
 * gauge, and copies the state into CharacterAnimator fields. Coroutines set a timer, wait, then
 * spawn prefabs and spend energia, so most behaviour comes from the countdown fields they share
 * rather than from direct calls. OnTriggerEnter turns enemy impulse colliders into hits, lowering
 * vida and resistencia and starting movetoback knockback. Start must first find the Player-tagged
 * object's children, and it keeps control false for two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class BrolyPlayerAnimatorSSJLNew : MonoBehaviour{
	
	/// <summary>
	/// Gates input handling and voluntary movement; falling (caindo) and destroyed force it false
	/// every step.
	/// </summary>
	public bool control;
	public bool atacando;

	public int vida;
	/// <summary>
	/// Kept within 0..100 by FixedUpdate. Kiblast needs at least 20 and Especial at least 50, while
	/// dashing drains gastoEnergy[2] per second.
	/// </summary>
	public float energia;
	public float delaytocharge;
	public bool charge;

	/// <summary>
	/// Indexes read here are 1 (kiblast cost), 2 (dash cost per second) and 3 (special cost).
	/// </summary>
	public int[] gastoEnergy;

	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Countdown in seconds, started from invunecooldown when resistencia drops below zero. While
	/// nonzero it blocks input, dash and walking and clears atacando, and any running Berserker
	/// forces it back to 0.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Lowered by 4 per punch or special hit and by 1 per kiblast hit. With resistenciavalue 10,
	/// punches give 6, 2, then -2, which refills it and starts invuneravel.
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
	public GameObject especialObj2;
	public GameObject[] especialObjAnim;

	public float movetoback;
	/// <summary>
	/// Index 0 is the knockback length for punch and kiblast hits, index 1 for special hits.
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
	/// Countdown set by dash and special; while positive, invuneravel is zeroed and punch and
	/// kiblast hits are ignored.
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
	/// Each ray in the dash sweep is turned 5 degrees about the vertical axis. The 11 rays cover 0
	/// to 50 degrees from targetray's forward.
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

	public GameObject[] speedbody;


	public bool pressionaranalogico;
	/// <summary>
	/// Together with release, this latches one 0.5 s slide effect each time the stick is let go.
	/// </summary>
	public float releasetimer;
	public int release;
	public GameObject slideeefect;

	/// <summary>
	/// Set to 0.3 s on a Dash press; dash movement waits until it reaches 0.
	/// </summary>
	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;

	public GameObject morteControll;

	public ExSpeedLines exCanvas;
	public float clossestenemyTime;


	public bool transformado;
	public float transformTime;
	public bool transformCharging;
	/// <summary>
	/// Gauge from 0 to 100: it fills at 30 per second while charging and drains after
	/// transformation ends or after 10 s idle.
	/// </summary>
	public float transformEnergia;
	public GameObject TransformEffects;
	public GameObject transformBody;
	public float transformDegreaseDelay;
	public float transformActiveDelay;
	public bool pressed2;



	/// <summary>
	/// Latch of 0 or 1 that OnTriggerEnter holds for 0.05 s, so overlapping triggers count as one
	/// hit.
	/// </summary>
	public int hits;

	public LayerMask layermask2;

	public GameObject[] attack;

	public float raydist2;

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
	/// Limits the rock-crush impact to one per knockback; reset when movetoback runs out.
	/// </summary>
	public int callrockcrush;

	/// <summary>
	/// Set by a DeadZone trigger; it stops the height clamp and takes control away.
	/// </summary>
	public bool caindo;
	public Vector3 caindoRotation;
	public int caidoDirection;

	/// <summary>
	/// Runs as a coroutine, but everything before the first yield runs at once, so the lookups are
	/// done before the first Update.
	/// </summary>
	public virtual IEnumerator Start (){
		
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();



		energia = 100;
		delaytocharge=3;


		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		anim = GetComponent<Animator>();

		target = Player.transform.Find ("target(Player)").gameObject;
		targetray = Player.transform.Find ("targetray(Player)").transform;

		dasheffectobj= Player.transform.Find ("DashNormal").gameObject;
		dasheffectobj2 = Player.transform.Find ("DashNormal2").gameObject;
		destroyedObj = Player.transform.Find ("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find ("antecipationDash").gameObject;

		slideeefect = Player.transform.Find ("effectslide").gameObject;

		if (speedbody == null) {
			speedbody [0] = Player.transform.Find ("BodyNormal").gameObject;
			speedbody [1] = Player.transform.Find ("BodyNormal").gameObject;



		}

		// Entries 0 and 2 share one child and so do 1 and 3, so punchseffects must already hold at
		// least four slots; reflectpoints needs three.
		punchseffects[0] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find ("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find ("Punchs1/PunchL").gameObject;

		// Because entries 2 and 3 are the same objects as 0 and 1, these two lines hide all four.
		punchseffects [0].active=false;
		punchseffects [1].active=false;

		reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
		reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
		reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;

		resistencia = resistenciavalue;
		destroyedObj.active=false;
		dasheffectobj.active=false;
		dasheffectobj2.active=false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		TransformEffects.active = false;
		control=false;
		// control stays false for two seconds after spawning, which blocks input and walking.
		yield return new WaitForSeconds (2);
		control=true;
		
	}

	public virtual void FixedUpdate (){

		// Timer slots 1 to 9 are overwritten every step. Slots 8 and 9 both receive movetoback,
		// and the reflect branch below rewrites slot 1 with 0.
		GetComponent<CharacterAnimator>().timers [1] = combotimer;
		GetComponent<CharacterAnimator>().timers [2] = dashtimer;
		GetComponent<CharacterAnimator>().timers [3] = kiblasttimer;
		GetComponent<CharacterAnimator>().timers [4] = especialtimer;
		GetComponent<CharacterAnimator>().timers [5] = dashantecipationtimer ;
		GetComponent<CharacterAnimator>().timers [6] = recomporresisttimer;
		GetComponent<CharacterAnimator>().timers [7] = movement.magnitude;

		GetComponent<CharacterAnimator>().analogicoprecionado = pressionaranalogico;
		GetComponent<CharacterAnimator>().timers [8] = movetoback;
		GetComponent<CharacterAnimator>().timers [9] = movetoback;
		GetComponent<CharacterAnimator>().dashprecionado = pressed1;
		GetComponent<CharacterAnimator>().kiblastprecionado = pressed;
		GetComponent<CharacterAnimator>().chargePressionado = transformCharging;
		GetComponent<CharacterAnimator> ().transformado = transformado;
		GetComponent<CharacterAnimator> ().reflect = reflect;

		// Written every physics step, not only on change.
		PlayerPrefs.SetInt ("Vida", vida);
		PlayerPrefs.SetFloat ("Energia", energia);



		myTransform = transform; 

		// Pins height to -1.53 except while falling off the stage.
		if (!caindo) {
			float y = -1.53f;
			Vector3 pos = transform.position;
			pos.y = y;
			transform.position = pos;
		}

		{
			// Zeroing the quaternion's x and z parts leaves only turning about the vertical axis,
			// which keeps the body upright.
			Quaternion rotationZ = transform.rotation;
			rotationZ.z = 0;
			transform.rotation = rotationZ;
		}
		{
			Quaternion rotationX = transform.rotation;
			rotationX.x = 0;
			transform.rotation = rotationX;
		}
		// The fall direction is chosen once and kept through caidoDirection: forward when there is
		// no knockback, backward when knocked back or destroyed.
		if (caindo) {
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;	

			if(movetoback == 0){
				if(caidoDirection == 0)caidoDirection = 1;
				if(caidoDirection == 1){
					float Forwards = Mathf.Lerp (transform.eulerAngles.x,caindoRotation.x, Time.deltaTime * speed/2);
					Vector3 newRotationTemp1;
					newRotationTemp1 = transform.eulerAngles;
					newRotationTemp1.x = Forwards;
					transform.eulerAngles = newRotationTemp1;
					transform.Translate (Vector3.forward * Time.deltaTime * speed);
				}
			}

			if(movetoback > 0 || destroyed == true){
				if(caidoDirection == 0)caidoDirection = 2;
				if(caidoDirection == 2){
					// Holding movetoback at 1 keeps the knockback branch below pushing backward
					// and stops its reset from running.
					movetoback = 1;
					float Backwards = Mathf.LerpAngle (transform.eulerAngles.x,-caindoRotation.x, Time.deltaTime * speed/2);
					Vector3 newRotationTemp2;
					newRotationTemp2=transform.eulerAngles;
					newRotationTemp2.x = Backwards;
					transform.eulerAngles=newRotationTemp2;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}
			

		Vector3 forwards = targetray.forward;
		RaycastHit hit = new RaycastHit ();

		float horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
		float vertical = CrossPlatformInputManager.GetAxis("Vertical");

		// Scaled by deltaTime and speed; LookRotation uses only its direction, and its magnitude
		// goes to timers[7].
		movement = new Vector3 (horizontal* Time.deltaTime*speed, 0.0f, vertical* Time.deltaTime*speed);



		// Looked up by name and used only to raise or clear its especial flag while a kiblast or
		// special runs.
		clossestenemy z = GetComponent("clossestenemy") as clossestenemy;



		if (reflecttime > 0) {
			reflecttime-=Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator> ().timers [1] = 0;
		}
		// A countdown that overshoots below 0 is snapped to 0 here and ends the reflect state; the
		// other timers follow the same pattern.
		if (reflecttime < 0) {
			reflecttime = 0;
			reflect = false;
		}

		PlayerPrefs.SetFloat ("TransformEnergia", transformEnergia);

		// Regeneration waits 3 s without charge, then refills at 7.5 per second until 100. For
		// example, 40 energia needs 8 s after the delay to refill.
		if (!charge && energia < 100) {
			delaytocharge -= Time.deltaTime;
			if (delaytocharge < 0) {
				charge = true;
				delaytocharge = 3;
			}
		}

		if (charge)
			energia += Time.deltaTime * 15/2;

		if (energia > 100) {
			charge = false;
			energia = 100;
		}

		if (energia < 0) {
			energia = 0;
			pressed1 = false;
		}

		// Checked each step while vida is at or below 0; MenosVida removes the object after one
		// second.
		if (vida <= 0) {
			StartCoroutine (MenosVida ());
			destroyed = true;
		}

		if (vida >= 6)
			vida = 6;



		if (destroyed) {
			control = false;
			destroyedObj.active=true;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}
			
		if (destroyed == false) {



			dist = Vector3.Distance (myTransform.position, Player.position);


			// Breaking resistencia starts both a recovery timer and invuneravel, then refills
			// resistencia to resistenciavalue.
			if (resistencia < 0) {
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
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

			// Carries the body forward at a third of speed for afterPPcooldown seconds after a
			// power punch.
			if (afterPP > 0) {
				this.transform.Translate (Vector3.forward * speed / 3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}

			if (afterPP < 0)
				afterPP = 0;

			if (control) {




				if (transformEnergia > 100)
					transformEnergia = 100;
				if (transformEnergia < 0)
					transformEnergia = 0;

				if (transformado == false) {
					if (transformCharging) {
						// Exact equality works because the clamps snap any overshoot to 100. From
						// 0 the gauge fills in about 3.3 s, and the button must then stay held for
						// over 1 s more.
						if (transformEnergia == 100) {
							transformActiveDelay +=Time.deltaTime;
							if(transformActiveDelay>1){
							GetComponent<CharacterAnimator> ().chargeRelease = true;
							transformado = true;
							transformTime = 10;
							StartCoroutine (Transformation ());
							}
						}
					}else transformActiveDelay = 0;
				}



				if (transformado == false && transformCharging == true) {
					transformEnergia +=  Time.deltaTime * 30;
					transformDegreaseDelay = 0;
					TransformEffects.active = true;
				}

				if (transformado == false && transformCharging == false) {
					TransformEffects.active = false;
					// Decay starts after 10 s without charging; the delay is capped at 10, so
					// draining then continues every step. A full gauge empties about 6.7 s after
					// the wait.
					if (transformEnergia > 0) {
						transformDegreaseDelay += Time.deltaTime;
						if (transformDegreaseDelay > 10) {
							transformDegreaseDelay = 10;
							transformEnergia -=  Time.deltaTime * 15;
						}
					}
				}

				if (transformado == false  ) {
					if (transformEnergia > 100)
						transformEnergia = 100;
				}
				if (transformado == false)
					dasheffectobj2.active = false;

				// transformTime falls 0.5 per second, so 10 lasts 20 s. That matches
				// transformEnergia draining 100 at 5 per second.
				if (transformado == true) {
					transformTime -=  Time.deltaTime /2;
					TransformEffects.active = false;
					transformEnergia -= Time.deltaTime * 5;
				}

				// Ends the transformation and clears the gauge, so it must be charged again from
				// zero.
				if (transformTime < 0) {
					transformTime = 0;
					transformEnergia = 0;
					transformTime = 0;
					transformDegreaseDelay = 0;
					transformado = false;
				}

				if (inattacktimer > 0) {
					inattacktimer -= Time.deltaTime;
				}

				if (inattacktimer < 0)
					inattacktimer = 0;

				// The combo lunge only moves while not invulnerable, but combotimer also counts
				// down only then.
				if (invuneravel == 0) {
					if (combotimer > 0) {
						this.transform.Translate (Vector3.forward * speed / 3 * Time.deltaTime);
						combotimer -= Time.deltaTime;
					}
				}

				if (combotimer < 0) {
					combotimer = 0;
				}





				if (kiblasttimer > 0) {
					
					// While a kiblast runs, the stick turns the body without moving it.
					if(movement != Vector3.zero )
					transform.rotation = Quaternion.LookRotation (movement);
					kiblasttimer -= Time.deltaTime;
					z.especial = true;
				}

				if (kiblasttimer < 0) {
					atacando = false;
					kiblasttimer = 0;
					z.especial = false;
				}



				if (dashantecipationtimer > 0) {
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if (dashantecipationtimer < 0) {
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}

				if (invuneravel == 0) {
					if (pressed1 == true) {
						// Dash movement starts only after the 0.3 s lead-in, and it drains energia
						// every step; energia falling below 0 clears pressed1 and stops the dash.
						if (dashtimer > 0 && dashantecipationtimer == 0) {
							energia -= Time.deltaTime * gastoEnergy [2];
							Berserker = Berserkercooldown;

							if (!transformado)
								dasheffectobj.active = true;
							else
								dasheffectobj2.active = true;



							this.transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
								
							int g = 0;



							posplayer = Player.position;


							newdist = Vector3.Distance (transform.position, posplayer);


							for (int i = 0; i < 11; i++) {
								Debug.DrawRay (targetray.position, forwards * raydist, Color.green);

								// The sweep starts AttackPunch on the first hit only, and g blocks
								// further hits in the same step. AttackPunch clears pressed1 and
								// dashtimer, which ends the dash.
								if (g == 0 && Physics.Raycast (targetray.position, forwards, out hit, raydist, layermask)) {

									StartCoroutine (AttackPunch ());
									g = 1;

								}

								forwards = stepAngle * forwards;
							}


						}
					} else if (especialtimer == 0) {
						// Releasing Dash sets the timer to -0.1, so the cleanup branch below turns
						// the dash effect off and zeroes it.
						// It waits while a special runs, which keeps its Berserker.
						dashtimer = -0.1f;
					}
					// Shared cleanup for a released dash, a dash ended by AttackPunch, or the -0.1
					// set on button release in Update.
					if (dashtimer < 0) {
						Berserker = 0;
						if (!transformado)
							dasheffectobj.active = false;
						else
							dasheffectobj2.active = false;
						wait = 0;
						dashtimer = 0;


					}
				}

				if (especialtimer > 0) {

					if (clossestenemyTime < 0) {
						clossestenemyTime = 0;
					}
					// For clossestenemyTime seconds at the start of a special, the stick can still
					// turn the body.
					if (clossestenemyTime > 0) {
						clossestenemyTime -= Time.deltaTime;
						if (movement != Vector3.zero)
							transform.rotation = Quaternion.LookRotation (movement);
					}

					especialtimer -= Time.deltaTime;
					z.especial = true;
				}

				if (especialtimer < 0) {
					atacando = false;
					especialtimer = 0;
					z.especial = false;
				}

				if (Berserker > 0) {
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}

				if (Berserker < 0)
					Berserker = 0;


				if (jumpbacktimer > 0) {
					jumpbacktimer -= Time.deltaTime;
					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}

				if (jumpbacktimer < 0)
					jumpbacktimer = 0;

				// Ends a held kiblast once energia cannot pay for another.
				if (energia < 20 && pressed == true) {
					pressed = false;
				}


			}
		}


		// Runs whether or not control is held, so knockback still pushes during falls and hit
		// stun.
		if (movetoback > 0) { 
			movetoback -= Time.deltaTime;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (movetoback < 0) {
			movetoback = 0;
			// The hit flags raised in OnTriggerEnter stay on for the whole knockback and are
			// cleared only here.
			GetComponent<CharacterAnimator> ().hit = false;
			GetComponent<CharacterAnimator> ().hit1 = false;
			GetComponent<CharacterAnimator> ().hitImpact = false;
			callrockcrush = 0;
		}



		// Fires once in the last 0.1 s of a knockback taken while invulnerable. For example,
		// movetoback 0.5 triggers it about 0.4 s after the hit.
		if (callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f) {
			callrockcrush++;
			GameObject blood;
			blood = (GameObject)Instantiate (RockCrushHitImpact, transform.position, transform.rotation);
			blood.transform.parent = transform;
		}

		if (control) {
			if (destroyed == false) {
				if (atacando == false) {
					if (invuneravel == 0) {
						if (!pressed) {
							if (inattacktimer == 0) {
								if (dashantecipationtimer == 0) {
									if (!transformCharging) {
										
								// The stick moves the body only along its facing; the rotation
								// block at the end of this method turns it toward the input.
								if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0) {
										pressionaranalogico = true;
										release = 0;

										this.transform.Translate (Vector3.forward * speed * Time.deltaTime);
									} else {
										pressionaranalogico = false;
									}

									}
								}
							}
						}
					}
				}
			}
		}


		// The first step without stick input arms a 0.5 s slide; moving the stick resets release
		// so the next letting go arms it again.
		if (release == 0 &&pressionaranalogico == false ) {
			releasetimer = 0.5f;
			release = 1;
		}
		// The slide countdown pauses while inattacktimer runs and resumes afterward.
		if (inattacktimer == 0) {
			if (releasetimer > 0) {
				slideeefect.active = true;
				releasetimer -= Time.deltaTime; 
			}
		}
		if (releasetimer < 0) {
			slideeefect.active = false;
			releasetimer = 0;
		}











		if (control) {
			if (destroyed == false) {
				if (invuneravel == 0 ){
					if (inattacktimer == 0) {
						if (movement != Vector3.zero) {
							transform.rotation = Quaternion.LookRotation (movement);
						}
					}
				}
			}
		}
	}


	public virtual void Update (){
		Vector3 forwards = targetray.forward;
		RaycastHit hit = new RaycastHit ();


		// Checked outside the control gate too, so a held kiblast ends even during hit stun.
		if (CrossPlatformInputManager.GetButtonUp ("Kiblast")) {
			pressed = false;
		}
		if (control) {

			if (destroyed == false) {
				if (invuneravel == 0) {
					

					if (CrossPlatformInputManager.GetButtonUp ("Dash")) {
						// Sends FixedUpdate into its dash cleanup on the next step.
						dashtimer = -0.1f;
						pressed1 = false;
					}

					if (CrossPlatformInputManager.GetButtonUp ("Kiblast")) {
						pressed = false;
					}

					if (CrossPlatformInputManager.GetButtonUp ("Charge")) {
						transformCharging = false;
						pressed2 = false;
					}

					


					if (invuneravel == 0) {
						if (transformCharging == false) {
							if (CrossPlatformInputManager.GetButtonDown ("Dash")) {
								pressed1 = true;
								dashantecipationtimer = 0.3f;
							}
						}
					}

					// Holding Dash while idle arms dashtimer; with no energia left, the press is
					// cancelled instead.
					if (dashtimer == 0) {
						if (inattacktimer == 0) {
							if (energia > 0) {
								if (transformCharging == false) {
									if (CrossPlatformInputManager.GetButton ("Dash")) {
	
							
										
											dashtimer = dashcooldown;
										
									}
								}
							} else {
								pressed1 = false;
							}
						}
					}

					if (combotimer == 0) {
						if (CrossPlatformInputManager.GetButtonDown ("Attack") || CrossPlatformInputManager.GetButton ("Attack")) {
							
							int k2 = 0;
							for (int i = 0; i < 20; i++) {
								Debug.DrawRay (targetray.position, forwards * raydist2, Color.green);
							
								// Attack sweeps 20 rays over 95 degrees on layermask2 and reflects
								// the first object it hits.
								if (k2 == 0 && Physics.Raycast (targetray.transform.position, forwards, out hit, raydist2, layermask2)) {
									destroymagia = hit.transform.gameObject;
									Reflect ();
									k2 = 1;
								}

								forwards = stepAngle2 * forwards;
							}


						}
					}



					// A reflect made in the block above sets reflecttime, which stops Combo from
					// starting in the same frame when reflectcooldown is above 0.
					if (reflecttime == 0) {
						if (dashtimer == 0) {
							if (inattacktimer == 0) {
								if (combotimer == 0) {
									if (transformCharging == false) {
										if (CrossPlatformInputManager.GetButtonDown ("Attack") || CrossPlatformInputManager.GetButton ("Attack")) {

												StartCoroutine (Combo ());

										}
									}
								}
							}
						}
					}

					if (dashtimer == 0) {
						if (inattacktimer == 0) {
							if (kiblasttimer == 0) {
								if (energia >= 20) {
									if (transformCharging == false) {
										// GetButton means holding Kiblast fires again each time
										// kiblasttimer returns to 0. Setting charge to false
										// pauses energia refill until the 3 s delay passes again.
										if (CrossPlatformInputManager.GetButton ("Kiblast")) {
											

											charge = false;
											pressed = true;
											StartCoroutine (Kiblast ());



										}
									}
								}
							}
						}
					}

					if (dashtimer == 0) {
						if (especialtimer == 0) {
							if (inattacktimer == 0) {
								if (energia >= 50) {
									if (transformCharging == false) {
										if (CrossPlatformInputManager.GetButtonDown ("Especial")) {


											charge = false;
											// The transformed state picks the longer Especial2.
											if (transformado == false)
												StartCoroutine (Especial ());
											else
												StartCoroutine (Especial2 ());



										}
									}
								}
							}
						}
					}


					if (transformado == false) {
						if (dashtimer == 0) {
							if (invuneravel == 0) {
								if (inattacktimer == 0) {
									// pressed2 requires the Charge press to begin under these
									// conditions; only then does holding Charge set
									// transformCharging.
									if (CrossPlatformInputManager.GetButtonDown ("Charge")) {
										pressed2 = true;
									}

								}
							}


						}
					}

					if (transformado == false) {
						if (dashtimer == 0) {
							if (pressed2 == true) {
								if (CrossPlatformInputManager.GetButton ("Charge")) {
									transformCharging = true;
								}
							}
						}
					}






					if (CrossPlatformInputManager.GetButtonDown ("Pause")) {
						// Debug.Break pauses the editor's play mode.
						Debug.Break ();
					}


				}
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine so it can clear the hits latch 0.05 s after the first counted hit.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter (Collider colliderTrigger){
		
		if (colliderTrigger.gameObject.tag == "DeadZone") {
			
			StartCoroutine (MenosVida ());
			caindo = true;
		}

		// vida can exceed 6 here for one step; FixedUpdate caps it at 6.
		if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit") {
			vida += 2;
		}


		if (invuneravel == 0) {
			

			if (Berserker == 0 && scapetimer == 0) {
				if (hits == 0) {
					if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy") {
					
							control = false;
							combotimer = 0;
								 
						// Groundeffect fires only when resistencia is already at or below 0 before
						// this hit's reduction.
						if (resistencia <= 0) {
							StartCoroutine (Groundeffect ());
						}


						vida--;
							hits ++;
						transformCharging = false;
						pressed2 = false;
						GetComponent<CharacterAnimator> ().hit1 = true;
							control = true;
						resistencia -=4;
						// Starts knockback; FixedUpdate pushes the body back at movetobackforce
						// until it runs out.
						movetoback = movetobackcooldown[0];
						GameObject blood2;
						blood2 = (GameObject)Instantiate (groundSmokeSlide, transform.position, transform.rotation);

					}
				}
			}


			if (Berserker == 0 && scapetimer == 0) {
				if (hits == 0) {
					if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy") {

						if (resistencia <= 0) {
							StartCoroutine (Groundeffect ());
						}
							resistencia--;
						vida--;
							hits ++;
						 transformCharging = false;
						pressed2 = false;
						GetComponent<CharacterAnimator> ().hit = true;
						movetoback = movetobackcooldown[0];

					}
				}

				}

			// Unlike punch and kiblast hits, this one ignores Berserker and scapetimer and cancels
			// every running action and timer.
			if (hits == 0) {
				if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy") {


					dashtimer = 0;
					combotimer = 0;
					especialtimer = 0;
					kiblasttimer = 0;
					scapetimer = 0;
					pressed = false;
					pressed1 = false;
					if (!transformado)
						dasheffectobj.active = false;
					else
						dasheffectobj2.active = false;
					transformCharging = false;
					pressed2 = false;

					Berserker = 0;


					// Here Groundeffect is started only while resistencia is still positive.
					if(resistencia>0)
					StartCoroutine (Groundeffect ());

					resistencia -=4;
					vida--;
					hits ++;
					GetComponent<CharacterAnimator> ().hitImpact = true;
					movetoback = movetobackcooldown[1];

				}
			}

		}


		yield return new WaitForSeconds (0.05f);
		hits = 0;
	}

	public virtual IEnumerator Combo (){
		
		// combotimer and inattacktimer start equal, which blocks other actions while the lunge
		// runs.
		combotimer = combocooldown;
		inattacktimer = combotimer;
		if (control) {
			if (invuneravel == 0) {
				GameObject combo = (GameObject)Instantiate (comboObj, this.transform.position, target.transform.rotation);
				combo.transform.parent = this.transform;
			}
		}






		int randanim = 0;


		// Each of the four punches waits 0.1 s to show its effect and 0.1 s to hide it, about 0.8
		// s in all. Iterations are skipped while destroyed or invulnerable.
		for (int i = 0; i < 4; i++) {
				if (!destroyed ) {
					if (invuneravel == 0) {
						speedbody [0].active = false;
						speedbody [1].active = false;

						if (i == 0) {
							yield return new WaitForSeconds (0.1f);
							punchseffects [i].active = true;
							
						}

						if (i == 1) {
							yield return new WaitForSeconds (0.1f);
							punchseffects [i].active = true;
							
						}

						if (i == 2) {
							yield return new WaitForSeconds (0.1f);
							punchseffects [i].active = true;
							
						}

						if (i == 3) {
							yield return new WaitForSeconds (0.1f);
							punchseffects [i].active = true;
							
						}

			

				yield return new WaitForSeconds (0.1f);
				punchseffects [i].active = false;

			
				Debug.Log (randanim);
					}
			}



		}


		// Restores the speed body that matches the current form after the punch effects.
		if (transformado == false) {
			speedbody [0].active = true;
			speedbody [1].active = false;
		}
		if (transformado == true) {
			speedbody [1].active = true;
			speedbody [0].active = false;
		}




		// The int overload gives 0 to 3.
		randomattack = (int)Random.Range (0, 4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;

	}

	public virtual IEnumerator Punchs (){
		combotimer = 0;
		if (control) {
			if (invuneravel == 0) {
				GameObject combo = (GameObject)Instantiate (comboObj, target.transform.position, target.transform.rotation);
				combo.transform.parent = this.transform;
			}
		}

		int randanim = 0;




		// Four 0.2 s waits, about 0.8 s, with no effect objects.
		for (int i = 0; i < 4; i++) {

			yield return new WaitForSeconds (0.2f);
			randanim = (int)Random.Range (0, 4);
		}




		randomattack = (int)Random.Range (0, 4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;


	}

	public virtual IEnumerator Kiblast (){
		kiblasttimer = kiblastcooldown;
		// The shot spawns only after the full cooldown, and only if control is held and not
		// invulnerable at that moment; otherwise no energia is spent.
		inattacktimer = kiblastcooldown;

		yield return new WaitForSeconds (kiblastcooldown);
		if (control) {
			if (invuneravel == 0) {
				Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
				energia -= gastoEnergy [1];
			}
		}
		randomattack = (int)Random.Range (0, 4);

		wait = 0;
	}

	public virtual IEnumerator Especial (){
		// One-second wind-up with Berserker protection, then the spawn and cost, then one more
		// second before the animation objects are hidden.
		clossestenemyTime = 1;
		especialObjAnim [0].active = true;
		especialObjAnim [1].active = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds (1);
		if (control) {
			if (invuneravel == 0) {
				exCanvas.ExActive ();
				Instantiate (especialObj, target.transform.position, target.transform.rotation);
				energia -= gastoEnergy [3];
			}
		}
		yield return new WaitForSeconds (1);


		randomattack = (int)Random.Range (0, 4);
		especialObjAnim [0].active = false;
		especialObjAnim [1].active = false;

		wait = 0;
	}

	public virtual IEnumerator Especial2 (){
		clossestenemyTime = 1;
		especialObjAnim [2].active = true;
		Berserker = Berserkercooldown;
		// One second longer than Especial, with a two-second wind-up before the spawn.
		especialtimer = especialcooldown+1;
		inattacktimer = especialcooldown+1;
		yield return new WaitForSeconds (2);
		if (control) {
			if (invuneravel == 0) {
				exCanvas.ExActive ();
				Instantiate (especialObj2, target.transform.position, target.transform.rotation);
				energia -= gastoEnergy [3];
			}
		}
		randomattack = (int)Random.Range (0, 4);
		especialObjAnim [2].active = false;

		wait = 0;
	}

	public virtual IEnumerator Dash (){


		// Sets the dash timers only after a one-second delay.
		yield return new WaitForSeconds (1);

		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;

	}


	public virtual IEnumerator  AttackPunch ()
	{
		// Ends the dash at once; afterPP then carries the body forward while powerPunch stays on
		// for 0.5 s.
		pressed1 = false;
			dashtimer = 0;
					GetComponent<CharacterAnimator> ().powerPunch = true;

					if (control) {

						if(invuneravel == 0)
						Instantiate (dashObj, transform.position, target.transform.rotation);
						
					}
					afterPP = afterPPcooldown;
					yield return new WaitForSeconds (0.5f);
					GetComponent<CharacterAnimator> ().powerPunch = false;
			atacipationactiontime = 0;
					atacando = false;
					wait = 0;

					if (!transformado)
						dasheffectobj.active = false;
					else
						dasheffectobj2.active = false;
					randomattack = (int)Random.Range (0, 4);
					

	}





	/// <summary>
	/// Removes this object one second after the call.
	/// </summary>
	public virtual IEnumerator MenosVida (){

		yield return new WaitForSeconds (1);

		Destroy (this.gameObject);

	}

	public virtual IEnumerator Groundeffect (){

		yield return new WaitForSeconds (1);

		Instantiate (groundeffect, transform.position, transform.rotation);

	}

	public virtual IEnumerator Transformation (){
	
		speedbody [1].active = true;

		// Turns on TransformationControl and raises chargeRelease for 0.3 s.
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds (0.3f);
		GetComponent<CharacterAnimator> ().chargeRelease = false;


	}


	public virtual void  Reflect ()
	{
		// Turns to face against the projectile's forward, disables its collider and destroys it.
		// It then spawns attack[1] at one of the three reflectpoints, since the int Random.Range
		// gives 0 to 2.
		reflecttime = reflectcooldown;
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider> ().enabled = false;
		Destroy (destroymagia);
		var randpos = Random.Range (0, 3);
		Instantiate(attack[1], reflectpoints[randpos].transform.position, reflectpoints[randpos].transform.rotation);

	}

	public virtual void  Main (){
	}
}
