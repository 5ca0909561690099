/*
 * Runs a player-controlled fighter. Update reads CrossPlatformInput buttons and either arms float
 * timers or starts coroutines (Combo, Kiblast, Especial/Especial2, Reflect). FixedUpdate counts
 * those timers down, moves the transform, regenerates and clamps `energia`, runs the
 * charge-and-transform cycle, and copies timers and flags into CharacterAnimator every step. The
 * timers are shared state: each is positive while its action runs, drops below zero for one step
 * when it ends, and is then snapped back to 0, so the many "== 0" checks mean "idle".
 * OnTriggerEnter applies damage and knockback based on the name of the collider that was entered.
 * A DeadZone, or `vida` reaching 0, leads to MenosVida destroying the object one second later.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class GotenksPlayerAnimatorSSJ1New : MonoBehaviour 
{
	/// <summary>
	/// Gate for walking, turning and every input-driven attack. It is false during Start's
	/// two-second wait, while destroyed and while `caindo`.
	/// </summary>
	public bool control;
	public bool atacando;
	/// <summary>
	/// Capped at 6 in FixedUpdate. At 0 or below, FixedUpdate starts MenosVida and sets destroyed.
	/// It is written to PlayerPrefs "Vida" every fixed step.
	/// </summary>
	public int vida;
	/// <summary>
	/// Kept within 0..100. Dashing drains gastoEnergy[2] per second, a kiblast costs gastoEnergy[1]
	/// and a special costs gastoEnergy[3]. Kiblast needs at least 20 and a special at least 50.
	/// </summary>
	public float energia;
	public float delaytocharge;
	/// <summary>
	/// True while `energia` regenerates. It is set after `delaytocharge` has counted 3 s below 100,
	/// and cleared at the cap or when a kiblast or special is fired.
	/// </summary>
	public bool charge;
	/// <summary>
	/// Indices 1, 2 and 3 are read, so the array needs at least four entries.
	/// </summary>
	public int [] gastoEnergy;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Stun timer. While it is above 0, walking, turning, new actions and trigger damage are all
	/// blocked. Berserker forces it back to 0.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Punch and special hits subtract 4 and kiblast hits subtract 1. Example with
	/// `resistenciavalue` 10: three punches give 6, 2, -2, and on the next step the negative value
	/// refills it to 10 and starts `invuneravel`.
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
	/// While above 0, this blocks walking, turning and starting any new dash, kiblast, special or
	/// combo.
	/// </summary>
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
	/// Power-punch follow-through: while above 0 the body drifts forward at speed/3.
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
		/// <summary>
		/// Knockback timer. While above 0 it pushes the body backward at `movetobackforce`. When it
		/// expires, the CharacterAnimator hit flags are cleared. The fall logic also reads it.
		/// </summary>
		public float movetoback;
	/// <summary>
	/// Index 0 is the knockback length for punch and kiblast hits, index 1 for special hits.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
		public float rodaraocolidirTime ;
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
	/// While above 0, `invuneravel` is held at 0 and punch and kiblast triggers are ignored.
	/// Dashing refreshes it every step, and specials set it.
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
	/// Each of the dash fan's 11 rays is rotated 5° about world up from the one before, so the rays
	/// cover 0° to 50° to the right of targetray's forward.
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
	/// <summary>
	/// Set only when every walking gate passes. It then reflects whether the stick is held, so when
	/// a gate blocks it keeps its last value.
	/// </summary>
	public bool pressionaranalogico;
		public float releasetimer;
		/// <summary>
		/// Latch that arms `releasetimer` once per stick release. Walking again resets it.
		/// </summary>
		public int release;
		public GameObject slideeefect;
		public float dashantecipationtimer;
		/// <summary>
		/// 0.3 s wind-up after Dash is pressed. Dash movement waits until it is back at 0.
		/// </summary>
		public int dashantecipation;
		public GameObject dashantecipationeffect;
		public GameObject morteControll;
		public ExSpeedLines exCanvas;
		/// <summary>
		/// During the first second of a special, the stick can still turn the body.
		/// </summary>
		public float clossestenemyTime;
		public bool transformado;
		public float transformTime;
		public bool transformCharging;
		/// <summary>
		/// Kept within 0..100. It fills at 30/s while charging, so an empty bar is full after about
		/// 3.33 s. After that, Charge must be held one more second (`transformActiveDelay`) to
		/// transform.
		/// </summary>
		public float transformEnergia ;
		public GameObject TransformEffects ;
		public GameObject transformBody;
		/// <summary>
		/// Counts up to 10 s of not charging. Only then does `transformEnergia` start decaying at
		/// 15/s.
		/// </summary>
		public float transformDegreaseDelay;
		public float transformActiveDelay;
		public bool pressed2;
		/// <summary>
		/// Damage latch. The first damaging trigger increments it, and OnTriggerEnter resets it
		/// 0.05 s later, so triggers entered in that window deal no extra damage.
		/// </summary>
		public int hits;
		public LayerMask layermask2;
		public GameObject[] attack;
		public float raydist2;
		/// <summary>
		/// The reflect scan casts 20 rays, each 5° further, covering 0° to 95°.
		/// </summary>
		public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
		public GameObject destroymagia;
		public GameObject effect;
		public float reflecttime;
		public float reflectcooldown;
		public bool reflect;
		/// <summary>
		/// Reflect picks index 0, 1 or 2, so this needs three entries. Start fills them.
		/// </summary>
		public GameObject[] reflectpoints;

		public GameObject groundSmokeSlide;
		public GameObject RockCrushHitImpact;
		/// <summary>
		/// Latch so RockCrushHitImpact spawns only once per knockback. It is reset when
		/// `movetoback` expires.
		/// </summary>
		public int callrockcrush;

		//Morte por cair no Void
		public bool caindo = false;
		/// <summary>
		/// Only its x component sets the pitch the body tilts toward while falling.
		/// </summary>
		public Vector3 caindoRotation;
		/// <summary>
		/// 0 means no direction chosen yet, 1 means falling forward, 2 means falling backward. Once
		/// chosen, it is kept for the rest of the fall.
		/// </summary>
		public int caidoDirection = 0;

	/// <summary>
	/// Finds the Player-tagged object and its named children, then holds `control` false for two
	/// seconds. The inspector arrays `punchseffects` and `reflectpoints` must already have at least
	/// 4 and 3 slots, because this method writes into those indices.
	/// </summary>
	public virtual IEnumerator Start() {
		exCanvas = GameObject.Find ("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		anim = GetComponent<Animator> ();
		target = Player.transform.Find ("target(Player)").gameObject;
		targetray = Player.transform.Find ("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find ("DashNormal").gameObject;
			dasheffectobj2 = Player.transform.Find ("DashNormal2").gameObject;
		destroyedObj = Player.transform.Find ("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find ("antecipationDash").gameObject;
			slideeefect = Player.transform.Find ("effectslide").gameObject;
		// A `speedbody` assigned in the inspector is kept rather than replaced.
		if(speedbody == null)
			speedbody = Player.transform.Find ("BodyNormal").gameObject;
		// Slots 2 and 3 reuse the same right and left effect objects as slots 0 and 1, so Combo's
		// four punches alternate right, left, right, left.
		punchseffects [0] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects [1] = Player.transform.Find ("Punchs1/PunchL").gameObject;
		punchseffects [2] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects [3] = Player.transform.Find ("Punchs1/PunchL").gameObject;
		punchseffects [0].active = false;
		punchseffects [1].active = false;
		reflectpoints [0] = Player.transform.Find ("target(Reflect)/Left").gameObject;
		reflectpoints [1] = Player.transform.Find ("target(Reflect)/Right").gameObject;
		reflectpoints [2] = Player.transform.Find ("target(Reflect)/Front").gameObject;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
			dasheffectobj2.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		TransformEffects.active = false;
		control = false;
		yield return new WaitForSeconds (2);
		control = true;
	}
	
	public virtual void FixedUpdate()
	{
		bool x = true;

		// Copies timer state into CharacterAnimator before this step changes it. The reflect
		// branch below can overwrite timers[1] with 0 within the same step.
		GetComponent<CharacterAnimator> ().timers [1] = combotimer;
		GetComponent<CharacterAnimator> ().timers [2] = dashtimer;
		GetComponent<CharacterAnimator> ().timers [3] = kiblasttimer;
		GetComponent<CharacterAnimator> ().timers [4] = especialtimer;
		GetComponent<CharacterAnimator> ().timers [5] = dashantecipationtimer;
		GetComponent<CharacterAnimator> ().timers [6] = recomporresisttimer;
		GetComponent<CharacterAnimator> ().timers [7] = movement.magnitude;
		GetComponent<CharacterAnimator> ().analogicoprecionado = pressionaranalogico;
		GetComponent<CharacterAnimator> ().timers [8] = movetoback;
		GetComponent<CharacterAnimator> ().timers [9] = movetoback;
		GetComponent<CharacterAnimator> ().dashprecionado = pressed1;
		GetComponent<CharacterAnimator> ().kiblastprecionado = pressed;
		GetComponent<CharacterAnimator> ().chargePressionado = transformCharging;
		GetComponent<CharacterAnimator> ().transformado = transformado;
		GetComponent<CharacterAnimator> ().reflect = reflect;
		PlayerPrefs.SetInt ("Vida", vida);
		PlayerPrefs.SetFloat ("Energia", energia);
		myTransform = transform;

			// Pins the body to height -1.53 so movement stays on the ground plane. Falling lifts
			// the pin.
			if (!caindo)
			{ 
			float y = -1.53f;
			Vector3 position = transform.position;
			position.y = y;
			transform.position = position;
			}

		// Zeroing the x and z parts of the rotation quaternion leaves only yaw, so the fall
		// branch's tilt lerp starts each step from a levelled pitch.
		int lockZ = 0;
		Quaternion lockTransformZ = transform.rotation;
		lockTransformZ.z = lockZ;
		transform.rotation = lockTransformZ;

		int lockX = 0;
		Quaternion lockTransformX = transform.rotation;
		lockTransformX.x = lockX;
		transform.rotation = lockTransformX;


	// Chooses a direction once. If there is no knockback on the first falling step, the body tips
	// and moves forward. If it is being knocked back or is destroyed, it falls backward.
	if (caindo)
	{
				control = false;

				caindoRotation.y = transform.rotation.y;
				caindoRotation.z = transform.rotation.z;

				if (movetoback == 0)
				{
					if (caidoDirection ==0)
						caidoDirection = 1;

					if (caidoDirection ==1)
					{
						float forwardTilt = Mathf.Lerp(transform.eulerAngles.x,caindoRotation.x,Time.deltaTime*speed/2);
						Vector3 fallAngles = transform.eulerAngles;
						fallAngles.x = forwardTilt;
						transform.eulerAngles = fallAngles;

						transform.Translate (Vector3.forward * Time.deltaTime * speed);
					}

				}

				if (movetoback >0 ||destroyed == x)
				{
					if (caidoDirection ==0)
						caidoDirection = 2;

					if (caidoDirection ==2)
					{
						// Holding `movetoback` at 1 keeps the knockback push further down running
						// for the whole backward fall, because that code subtracts only one step's
						// time before this resets it.
						movetoback =1;

						float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x,-caindoRotation.x,Time.deltaTime*speed/2);
						Vector3 fallAngles = transform.eulerAngles;
						fallAngles.x = backwardTilt;
						transform.eulerAngles = fallAngles;

						transform.Translate (Vector3.back * Time.deltaTime * speed);
					}

				}


	}


		Vector3 targetdir = targetray.forward;
		RaycastHit hit = new RaycastHit ();
		float x1 = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal");
		float z1 = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical");

		// Stick input scaled by deltaTime·speed. It only sets facing and the animator magnitude:
		// walking itself moves along the transform's forward. Example: Horizontal 1, Vertical 0
		// gives movement along +x, so LookRotation faces +x.
		movement = new Vector3(x1 * Time.deltaTime * speed , 0, z1 * Time.deltaTime * speed);

		clossestenemy clossest = GetComponent<clossestenemy>();



		//Refletir
		if (reflecttime > 0) {
			reflecttime -= Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator> ().timers [1] = 0; 
		}
		if (reflecttime < 0) {
			reflecttime = 0;
			reflect = false;
		}
		if (invuneravel > 0) {
		}

		if (invuneravel < 0) {
		}
		PlayerPrefs.SetFloat ("TransformEnergia", transformEnergia);
		// Regeneration runs even without `control`. Example: after dropping to 60, `energia` waits
		// 3 s, then gains 7.5/s and reaches 100 about 5.3 s later.
		if (!charge) {
		if (energia < 100) {
				delaytocharge -= Time.deltaTime;
				if (delaytocharge < 0){
					charge = true;
					delaytocharge = 3;
				}
			}}

			if (charge)
				energia += Time.deltaTime * 15/2;
			if (energia > 100) {
					charge = false;
				energia = 100;
			}

			// Clearing pressed1 here stops the dash once energy runs out.
			if (energia < 0) {
					energia = 0;
				pressed1 = false;
			}


		// MenosVida destroys the object after one second. Setting destroyed stops input and starts
		// the backward slide below.
		if (vida <=0) {
			StartCoroutine (MenosVida ());
				destroyed = true;
		}

		if (vida >=6) {
			vida = 6;
		}

			
		if (destroyed) {
				control = false;
			destroyedObj.active = true;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}

		if (!destroyed) {
						dist = Vector3.Distance (myTransform.position, Player.position);

			// A broken guard refills `resistencia` and starts the cooldown and the stun in the
			// same step.
			if (resistencia <0){
					Debug.Log ("aaaaaa");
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

			if (invuneravel > 0 && invuneravel < 1) {
			}

			if (afterPP > 0) {
				transform.Translate (Vector3.forward * speed / 3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}

			if (afterPP < 0) {
				afterPP = 0;

			}

			if (control) {

					if (transformEnergia > 100)
						transformEnergia = 100;

					if (transformEnergia < 0)
						transformEnergia = 0;

					// To transform, `transformEnergia` must sit at exactly 100 while Charge stays
					// held for more than one second. Releasing Charge resets that second.
					if (!transformado) {
						if (transformCharging) {
							if (transformEnergia == 100) {
								transformActiveDelay += Time.deltaTime;
								if (transformActiveDelay > 1) {
									GetComponent<CharacterAnimator> ().chargeRelease = true;                              
									transformado = true;
									transformTime = 10;
									StartCoroutine (Transformation ());
								}
							}
						} else
							transformActiveDelay = 0;
					}


					if (!transformado && transformCharging) {
						transformEnergia += Time.deltaTime * 30;
						transformDegreaseDelay = 0;
						TransformEffects.active = true;
					}


					if (!transformado && !transformCharging) {
						TransformEffects.active = false;
						if (transformEnergia > 0) {
							transformDegreaseDelay += Time.deltaTime;
							if (transformDegreaseDelay > 10) {
								transformDegreaseDelay = 10;
								transformEnergia -= Time.deltaTime * 15;
							}
						}
					}

					if (!transformado)
						if (transformEnergia > 100)
							transformEnergia = 100;

					if (!transformado)
						dasheffectobj2.active = false;

					// `transformTime` starts at 10 and falls at half speed, so the transformation
					// lasts about 20 s. Over that time `transformEnergia` drains from 100 at 5/s,
					// also reaching 0 after 20 s.
					if (transformado) {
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

				if (inattacktimer > 0) {
					inattacktimer -= Time.deltaTime;
				}


				if (inattacktimer < 0) {
					inattacktimer = 0;
				}



				// The combo's forward drift and its countdown both pause while stunned.
				if (invuneravel == 0)
					if (combotimer > 0) {
						transform.Translate (Vector3.forward * speed / 3 * Time.deltaTime);
						combotimer -= Time.deltaTime;
					}

				if (combotimer < 0) {
					combotimer = 0;
				}

				// While a kiblast runs, the stick steers the facing, and the clossestenemy
				// component is flagged.
				if (kiblasttimer > 0) {

					if (movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation (movement);
				

			kiblasttimer -= Time.deltaTime;
					clossest.especial = true;
		}

		if (kiblasttimer < 0) {
					atacando = false;
			kiblasttimer = 0;
					clossest.especial = false;
		}

					if (dashantecipationtimer > 0) {
						dashantecipationtimer -= Time.deltaTime;
						dashantecipationeffect.active = true;
					}
					if (dashantecipationtimer < 0) {
						dashantecipationtimer = 0;
						dashantecipationeffect.active = false;
					}
			// Dash movement needs a held Dash button, a running `dashtimer` and a finished
			// wind-up. Each step refreshes Berserker and fans 11 rays. The first ray that hits
			// `layermask` starts AttackPunch, which ends the dash by clearing pressed1 and
			// `dashtimer`.
			if (invuneravel == 0)
				if (pressed1)
					if (dashtimer > 0)
						if (dashantecipationtimer == 0) {
							energia -= Time.deltaTime * gastoEnergy [2];

							Berserker = Berserkercooldown;

							if (!transformado)
								dasheffectobj.active = true;
							else
								dasheffectobj2.active = true;

							transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);

							if (!atacando) {
							}

					

							int done = 0;
							posplayer = Player.position; //Posicao do player

							newdist = Vector3.Distance (transform.position, posplayer);

							for (int i = 0; i < 11; i++) {

								Debug.DrawRay (targetray.position, targetdir * raydist, Color.green);

								if (done == 0)
									if (Physics.Raycast (targetray.position, targetdir, out hit, raydist, layermask)) {
										StartCoroutine (AttackPunch ());
										done = 1;
									}
								targetdir = stepAngle * targetdir;
							}
						}

				// Setting the timer below zero sends it through the dash-end cleanup just below,
				// on this same step.
				// It waits while a special runs, which keeps its Berserker.
				if (!pressed1 && especialtimer == 0)
						dashtimer = 0f - 0.1f;

			

				// Dash cleanup runs on the step the timer goes negative. It drops Berserker and
				// hides whichever dash effect matches the current form.
				if (dashtimer < 0) {
					Berserker = 0;
					if (!transformado)
						dasheffectobj.active = false;
					else
						dasheffectobj2.active = false;
					wait = 0;
					dashtimer = 0;
				}


				// Specials reuse `clossestenemyTime` so the stick can aim only during their first
				// second.
				if (especialtimer > 0) {

					if (clossestenemyTime < 0)
						clossestenemyTime = 0;

					if (clossestenemyTime > 0) {
						clossestenemyTime -= Time.deltaTime;
						if (movement != Vector3.zero)
							transform.rotation = Quaternion.LookRotation (movement);
					}

					especialtimer -= Time.deltaTime;
					clossest.especial = true;
				}

				if (especialtimer < 0) {
					atacando = false;
					especialtimer = 0;
					clossest.especial = false;

				}


				if (Berserker > 0) {
					invuneravel = 0;
					Berserker -= Time.deltaTime;

				}

				if (Berserker < 0) {
					Berserker = 0;

				}

				if (jumpbacktimer > 0) {
					jumpbacktimer -= Time.deltaTime;
					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}

				if (jumpbacktimer < 0) {
					jumpbacktimer = 0;
				}

				// With less than 20 energy a held kiblast is released, and Update will not start a
				// new one.
				if (energia < 20 && pressed) {
					pressed = false;
				}
			}
		}

			// Knockback runs outside the `control` and destroyed gates, so it still pushes while
			// the body is stunned, dead or falling.
			if (movetoback >0) {
				movetoback -= Time.deltaTime;
				transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
			}

			if (movetoback < 0) {
				movetoback = 0;
				GetComponent<CharacterAnimator> ().hit = false;
				GetComponent<CharacterAnimator> ().hit1 = false;
				GetComponent<CharacterAnimator> ().hitImpact = false;
				callrockcrush =0;
			}


		
		// Fires during the last 0.1 s of a knockback while stunned. Example: with `movetoback` at
		// 0.08 and `invuneravel` above 0, one impact spawns as a child of this object.
		if (callrockcrush ==0)
			if (invuneravel > 0)
				if (movetoback!=0)
					if (movetoback<0.1f) {
						callrockcrush++;
						GameObject obj = Instantiate (RockCrushHitImpact, transform.position, transform.rotation) as GameObject;
						obj.transform.parent = transform;
					}




		//Andar
		if (control)
			if (!destroyed)
				if(!atacando)
					if (invuneravel == 0)
						if (!(pressed))
							if (inattacktimer == 0)
								if (dashantecipationtimer ==0)
									if (!transformCharging)
							if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0){
								// Walking moves along the current facing. The turn further down
								// runs after this move, so this step's translation uses last
								// step's heading.
								pressionaranalogico=true;
								release =0;
						transform.Translate (Vector3.forward * speed * Time.deltaTime);

								if (afterPP == 0){
								}
							}

							else{
				// This else belongs to the stick check only, so `pressionaranalogico` is cleared
				// just when every gate passes and the stick is centred.
				pressionaranalogico=false;
							}
			
			// On the first step after the stick is released, arms a 0.5 s slide effect.
			if (pressionaranalogico==false) {
				if (release == 0) {
					releasetimer = 0.5f;
					release = 1;
				}
			}

						// The slide effect is shown while `releasetimer` runs and hidden when it
						// goes below 0. The countdown pauses while `inattacktimer` is running.
						if (inattacktimer == 0)
							if (releasetimer > 0)
				{
					slideeefect.active = true;
					if (dashtimer == 0){

								
					}
					releasetimer -= Time.deltaTime;
				}
						if (releasetimer < 0) {
							slideeefect.active = false;
							releasetimer = 0;
						}




//girar para onde analogico aponta
		if (control)
			if (!destroyed)
				if(invuneravel == 0)
						if (inattacktimer == 0)
{
// Faces the stick direction. `movement` is zero when the stick is centred, and the check keeps
// LookRotation from being given a zero vector.
if (movement != Vector3.zero)
transform.rotation = Quaternion.LookRotation (movement);
}
			

		if (movement == Vector3.zero)
						if (!destroyed)
								if (invuneravel == 0)
										if (inattacktimer == 0)
												if (dashtimer == 0)
														if (kiblasttimer == 0)
																if (especialtimer == 0)
																		if (combotimer == 0)
																				if (releasetimer == 0) {
		}
	}

	/// <summary>
	/// Input is read here each frame, while the timers it arms are consumed in FixedUpdate.
	/// Releases are handled before presses so that a release always clears its flag.
	/// </summary>
	public virtual void Update()
	{

		Vector3 targetdir = targetray.forward;
		RaycastHit hit = new RaycastHit ();


			// Checked before any gate, so a kiblast release registers even while stunned or dead.
			if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp ("Kiblast")) {
				pressed = false;
			}
			if (control)
				if (!destroyed)
					if (invuneravel == 0) {


							// Setting the timer just below zero hands the dash to FixedUpdate's
							// dash-end cleanup.
							if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp ("Dash")) {
								dashtimer = 0f - 0.1f;
								pressed1 = false;
							}


							if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp ("Kiblast")) {
								pressed = false;
							}

							if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp ("Charge")) {
								transformCharging = false;
								pressed2 = false;
							}




							if (invuneravel == 0) {

						// Pressing Dash starts the 0.3 s wind-up. In the same frame, GetButton
						// below arms `dashtimer` with `dashcooldown`.
						if (transformCharging == false)
							if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown ("Dash")) {
								pressed1 = true;
								dashantecipationtimer = 0.3f;
							}

						// The else pairs with the GetButton check, so pressed1 is cleared only
						// when the dash is idle, energy remains, no charge is held and Dash is not
						// down.
						if (dashtimer == 0)
							if (inattacktimer == 0)
								if (energia > 0)
								if (transformCharging == false)
									if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("Dash")) {
										dashtimer = dashcooldown;
									} else
										pressed1 = false;

							



					//combo
						if (combotimer == 0)
							if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown ("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("Attack")) {
								int Refletir = 0;
								for (int i = 0; i < 20; i++) {

									Debug.DrawRay (targetray.position, targetdir * raydist2, Color.green);

									if (Refletir == 0)
										if (Physics.Raycast (targetray.position, targetdir, out hit, raydist2, layermask2)) {
											destroymagia = hit.transform.gameObject;
											Reflect ();
											Refletir = 1;
										}
									targetdir = stepAngle2 * targetdir;
								}
							}

						if (reflecttime == 0)
							if (dashtimer == 0)
								if (inattacktimer == 0)
									if (combotimer == 0)
										if (transformCharging == false)

											if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown ("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("Attack"))
												StartCoroutine (Combo ());


						//kiblast
						if (dashtimer == 0)
							if (inattacktimer == 0) 
								if (kiblasttimer == 0)
									if (energia >= 20)
										if (transformCharging == false) {
										
											// Holding Kiblast fires again each time `kiblasttimer`
											// returns to 0. Clearing charge makes regeneration
											// wait another 3 s.
											if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("Kiblast")) {
												charge = false;
												pressed = true;
												StartCoroutine (Kiblast ());
											}
										}
					
						//especial
						if (dashtimer == 0)
							if (especialtimer == 0)
								if (inattacktimer == 0) 
									if (energia >= 50) 
										if (transformCharging == false) {
											// The transformed form uses Especial2. Both variants
											// need at least 50 `energia`.
											if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown ("Especial")) {
												charge = false;
												if (!transformado) StartCoroutine (Especial ());
												else StartCoroutine (Especial2 ());
											}
										}

						// The Charge press must happen while idle to set pressed2, and only then
						// does holding Charge set `transformCharging`. Releasing Charge clears
						// both.
						if (!transformado)
							if (dashtimer == 0)
								if (invuneravel == 0)
									if (inattacktimer == 0)
										if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown ("Charge")) 
											pressed2 = true;

						if (!transformado)
							if (dashtimer == 0)
								if (pressed2)
									if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("Charge")) 
										transformCharging = true;
					
						// Debug.Break pauses the editor player.
						if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause"))
							Debug.Break ();

					}
				}

	}

		//dano de inimigo
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger) 
	{
			// Falling into a DeadZone starts the one-second destroy and switches FixedUpdate to
			// the falling branch.
			if (colliderTrigger.gameObject.tag == "DeadZone")
			{
				StartCoroutine (MenosVida ());
				caindo = true;
			}

			// Adds 2 `vida`. FixedUpdate caps the total at 6, so 5 becomes 7 and is then clamped
			// to 6.
			if (hits ==0)
				if (colliderTrigger.gameObject.name == "LifeFruit") {
					vida += 2;
				}

			if (invuneravel == 0) {//imune porque estah atacando


				// A punch costs 1 `vida` and 4 `resistencia` and starts knockback
				// `movetobackcooldown[0]`. The ground effect is queued only if `resistencia` was
				// already at 0 or below before this hit.
				if (Berserker == 0)
					if (scapetimer == 0)
						if (hits == 0)
							if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy") {
							control = false;
							combotimer = 0;
			if (resistencia >0)		{
			}
			if (resistencia <= 0){
				StartCoroutine(Groundeffect ());
			}
							vida-=1;
							hits++;
							transformCharging = false;
							pressed2=false;
							GetComponent<CharacterAnimator>().hit1 = true;
							control = true;
				resistencia-=4;
							movetoback = movetobackcooldown [0];
				GameObject Smoke = Instantiate (groundSmokeSlide, transform.position, transform.rotation) as GameObject;

				}

				// A kiblast costs 1 `resistencia` and 1 `vida`, with the same knockback length as
				// a punch.
				if (Berserker == 0)
					if (scapetimer == 0)
						if (hits == 0)
							if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy") {

			if (resistencia >0)		{
			}
			if (resistencia <= 0){
								StartCoroutine(Groundeffect ());
			}
								resistencia-=1;
								vida-=1;
								hits++;
								transformCharging = false;
								pressed2=false;
							GetComponent<CharacterAnimator>().hit = true;
							movetoback = movetobackcooldown [0];
				}

						// A special hit is not blocked by Berserker or `scapetimer`. It cancels
						// every running action, hides the dash effect, and uses the longer
						// knockback `movetobackcooldown[1]`.
						if (hits == 0)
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
			pressed2=false;
			Berserker = 0;
			if (resistencia >0)		{
			StartCoroutine(Groundeffect ());
			}
							resistencia-=4;
							vida-=1;
							hits++;
							GetComponent<CharacterAnimator>().hitImpact = true;
							movetoback = movetobackcooldown [1];
						}
			}
		yield return new WaitForSeconds (0.05f);
			hits = 0;
		}

	/// <summary>
	/// Combo locks new attacks for `combocooldown`. It then shows four punch effects, each after
	/// 0.1 s and for 0.1 s (0.8 s in all), and waits 0.5 s more. Punches that come while destroyed
	/// or stunned are skipped.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = 0;

		if (control)
			if (invuneravel == 0) {
				GameObject combo = Instantiate (comboObj, transform.position, target.transform.rotation) as GameObject;
				combo.transform.parent = transform;
			}

		int i = 0;
		while(i < 4)
		{
			if (!destroyed)
				if (invuneravel == 0) {
					speedbody.active = false;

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
			i++;
		}
		speedbody.active = true;
		randomattack = Random.Range (0, 4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Spawns `comboObj` at the target and then waits four times 0.2 s, with `combotimer` cleared
	/// at the start.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;
		int randanim = 0;

		if (control)
			if (invuneravel == 0) {
				GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;
				combo.transform.parent = transform;
			}

		int i = 0;
			while(i < 4)
		{
				if (randanim == 0) {
				}  
				if (randanim == 1) {
				}  
				if (randanim == 2) {
				}  
				if (randanim == 3) {
				}  

			yield return new WaitForSeconds (0.2f);

			randanim = Random.Range (0, 4);

			i++;
		}


		randomattack = Random.Range (0, 4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Waits the full `kiblastcooldown` before spawning. Energy is paid only if the shot actually
	/// spawns, which requires `control` and no stun at that moment.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds (kiblastcooldown);
		if (control)
			if (invuneravel == 0) {
				GameObject kiblast = Instantiate (kiblastObj, target.transform.position, target.transform.rotation) as GameObject;
				energia-=gastoEnergy[1];
			}
		randomattack = Random.Range (0, 4);
		wait = 0;
	}

	/// <summary>
	/// Berserker protects the user during the one-second lead-in. Energy is charged only if the
	/// special actually spawns.
	/// </summary>
	public virtual IEnumerator Especial()
	{
			clossestenemyTime = 1;
			Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds (1);
		if (control)
			if (invuneravel == 0) {
			exCanvas.ExActive ();
			GameObject especial = Instantiate (especialObj, target.transform.position, target.transform.rotation) as GameObject;
				energia-=gastoEnergy[3];
			}
	
		randomattack = Random.Range (0, 4);
		wait = 0;
	}

	/// <summary>
	/// Shows the animation object for 0.7 s plus 1.5 s, 2.2 s in all, with the transformed special
	/// spawned after the first 0.7 s.
	/// </summary>
	public virtual IEnumerator Especial2()
	{
			clossestenemyTime = 1;
		especialObjAnim [0].active = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds (0.7f);
		if (control)
			if (invuneravel == 0) {
			exCanvas.ExActive ();
			GameObject especial = Instantiate (especialObj2, target.transform.position, target.transform.rotation) as GameObject;
				energia-=gastoEnergy[3];
			}
			yield return new WaitForSeconds (1.5f);
		randomattack = Random.Range (0, 4);
		especialObjAnim [0].active = false;
		wait = 0;
	}

	public virtual IEnumerator Dash()
	{
		yield return new WaitForSeconds (1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

		
	/// <summary>
	/// Ends the dash at once by clearing pressed1 and `dashtimer`, spawns `dashObj`, holds
	/// powerPunch for 0.5 s, and starts the `afterPP` forward drift.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator> ().powerPunch = true;
		if (control)
			if (invuneravel == 0) {
			GameObject dash = Instantiate (dashObj, transform.position, target.transform.rotation) as GameObject;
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
		randomattack = Random.Range (0, 4);
	}

	public virtual IEnumerator MenosVida()
	{
		yield return new WaitForSeconds (1);
		Destroy (gameObject);
	}

		public virtual IEnumerator Groundeffect()
		{
			yield return new WaitForSeconds (1);
			Instantiate(groundeffect,transform.position,transform.rotation);
		}

		/// <summary>
		/// Enables TransformationControl and clears the chargeRelease flag that FixedUpdate raised,
		/// 0.3 s later.
		/// </summary>
		public virtual IEnumerator Transformation()
		{
			GetComponent<TransformationControl>().enabled = true;
			yield return new WaitForSeconds (0.3f);
			GetComponent<CharacterAnimator>().chargeRelease = false;
		}

		/// <summary>
		/// Turns to face against the projectile's forward direction. The collider is disabled first
		/// because Destroy only takes effect at the end of the frame. A counter-attack `attack[1]`
		/// then spawns at a random reflect point.
		/// </summary>
		public virtual void Reflect()
		{
			reflecttime = reflectcooldown;
			transform.rotation = Quaternion.LookRotation (-destroymagia.transform.forward);
			destroymagia.GetComponent<BoxCollider>().enabled = false;
			Destroy (destroymagia);
			int attackpoint = Random.Range (0, 3);
			Instantiate (attack [1], reflectpoints [attackpoint].transform.position, reflectpoints [attackpoint].transform.rotation);
		}

		public virtual void Main()
		{
		}
}
