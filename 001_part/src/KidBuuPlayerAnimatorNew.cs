/*
 * Runs a player-controlled fighter from input. Update reads button presses and releases and starts
 * timed actions as coroutines: combo, kiblast, especial, dash and reflect. FixedUpdate counts
 * those timers down and moves the transform while each is running. It also regenerates and clamps
 * energia and copies the timers and flags into CharacterAnimator. Most state is public float
 * timers that count as active while above zero: something sets one to a cooldown, FixedUpdate
 * subtracts Time.deltaTime and snaps it to zero once negative, and other branches test for exactly
 * zero to know an action is free. OnTriggerEnter applies hits from named enemy colliders.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KidBuuPlayerAnimatorNew : MonoBehaviour {

	public bool control;
	public bool atacando;
	public int vida;
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Indexed by action: [1] is spent once per kiblast, [2] is drained per second while dashing
	/// and [3] is spent once per especial.
	/// </summary>
	public int[] gastoEnergy;

	public Transform Player;
	public Transform myTransform;

	public Animator anim;

	/// <summary>
	/// While above zero, enemy hits are ignored in OnTriggerEnter and most actions are blocked. It
	/// is set from invunecooldown when resistencia drops below zero.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Lowered by hits: 4 for a punch or especial, 1 for a kiblast. Once below zero, FixedUpdate
	/// refills it from resistenciavalue and starts invuneravel. With resistenciavalue 10, three
	/// punches go 10, 6, 2, -2, and the next step breaks the guard.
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
	public GameObject[] especialObjAnim;

	public float movetoback;
	/// <summary>
	/// Index 0 is the knockback time for punch and kiblast hits; index 1 is for especial hits.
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
	/// Each of the 11 dash rays is turned 5 degrees from the last, so the sweep covers 0 to 50
	/// degrees on one side of targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up); //Angulo que ira mudar a cada raio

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

	//VidasControle
	public GameObject morteControll;
	public ExSpeedLines exCanvas;

	public float clossestenemyTime;
	public int hits;

	public LayerMask layermask2;

	public GameObject[] attack;
	public float raydist2;
	/// <summary>
	/// Used by the 20-ray reflect sweep, which covers 0 to 95 degrees.
	/// </summary>
	public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up); //Angulo que ira mudar a cada raio
	public GameObject destroymagia;
	public GameObject effect;
	public float reflecttime;
	public float reflectcooldown;
	public bool reflect;
	public GameObject[] reflectpoints;
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	public int callrockcrush;

	/// <summary>
	/// Set by touching a DeadZone trigger. While true, FixedUpdate stops pinning the height and
	/// tilts and slides the object instead.
	/// </summary>
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 means not chosen yet, 1 means fall forward, 2 means fall backward. Once chosen it stays
	/// for the rest of the fall.
	/// </summary>
	public int caidoDirection;

	/// <summary>
	/// The lookups and resets all run before the first yield, so they are done by the time Update
	/// and FixedUpdate use these fields; only the two-second lockout of control is delayed.
	/// </summary>
	public virtual System.Collections.IEnumerator Start() {
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = GetComponent<Animator>();
		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find ("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find ("DashNormal").gameObject;
		destroyedObj = Player.transform.Find ("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find ("antecipationDash").gameObject;
		slideeefect = Player.transform.Find ("effectslide").gameObject;
		// Looked up only when not already assigned in the inspector.
		if(speedbody == null)
			speedbody = Player.transform.Find ("BodyNormal").gameObject;

		// Slots are assigned, not created, so punchseffects needs at least four elements and
		// reflectpoints at least three before Start runs.
		punchseffects[0] = Player.transform.Find ("PunchsBuu/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find ("PunchsBuu/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find ("PunchsBuu/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find ("PunchsBuu/PunchL").gameObject;

		punchseffects [0].active = false;
		punchseffects [1].active = false;

		reflectpoints[0] = Player.transform.Find ("target(Reflect)/Left").gameObject;
		reflectpoints[1] = Player.transform.Find ("target(Reflect)/Right").gameObject;
		reflectpoints[2] = Player.transform.Find ("target(Reflect)/Front").gameObject;

		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;

		control = false;
		yield return new WaitForSeconds (2);
		control = true;
	}

	public virtual void FixedUpdate() {
		bool ovj = true;
		// These run before this step's countdowns, so the animator sees each timer's value from
		// the end of the previous step.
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
		GetComponent<CharacterAnimator> ().reflect = reflect;

		PlayerPrefs.SetInt ("Vida", vida);
		PlayerPrefs.SetFloat ("Energia", energia);

		myTransform = transform;

		// While not falling, the height is pinned to -1.53 every step, so vertical movement from
		// Translate or physics does not last.
		if(!caindo){
			float x2 = -1.53f;
			var scale2 = transform.position;
			scale2.y = x2;
			transform.position = scale2;
		}
		int a = 0;
		Quaternion temp1 = transform.rotation;
		temp1.z = a;
		transform.rotation = temp1;
		int b = 0;
		Quaternion temp2 = transform.rotation;
		temp2.x = b;
		transform.rotation = temp2;

		// The fall direction is picked on the first falling step: forward if there is no
		// knockback, backward if movetoback is running or the object is destroyed. Direction 2
		// pins movetoback at 1, so the knockback block further down keeps pushing back for the
		// whole fall.
		if(caindo){
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if(movetoback == 0){
				if(caidoDirection == 0)
					caidoDirection = 1;
				if (caidoDirection == 1) {
					// The lerp factor is Time.deltaTime * speed / 2. With speed 10 and a 0.02 s
					// step it is 0.1, so each step closes a tenth of the remaining angle.
					float x = Mathf.Lerp (transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					Vector3 fallAngles =  transform.eulerAngles;
					fallAngles.x = x;
					transform.eulerAngles = fallAngles;
					transform.Translate (Vector3.forward * Time.deltaTime * speed);
				}
			}
			if(movetoback > 0 || destroyed == ovj){
				if(caidoDirection == 0)
					caidoDirection = 2;
				if(caidoDirection==2){
					movetoback = 1;
					float x = Mathf.LerpAngle (transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					Vector3 fallAngles =  transform.eulerAngles;
					fallAngles.x = x;
					transform.eulerAngles = fallAngles;
					transform.Translate (Vector3.back * Time.deltaTime * speed);
				}
			}
		}

		Vector3 newDirection = targetray.forward;
		RaycastHit hit; 
		float Horizontal = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal");
		float Vertical = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical");
		// Already scaled by deltaTime and speed. It serves both as a facing direction for
		// LookRotation and, through its magnitude, as animator timers[7].
		movement = new Vector3(Horizontal*Time.deltaTime*speed, 0, Vertical*Time.deltaTime*speed);
		clossestenemy findControll = GetComponent<clossestenemy>();

		// While a reflect runs, animator timers[1] is forced to 0, which hides the combo timer set
		// above.
		if (reflecttime > 0){
			reflecttime -= Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator> ().timers [1] = 0;
		}
		if (reflecttime < 0){
			reflecttime = 0;
			reflect = false;
		}

		// Regeneration starts when energia is below 100 and delaytocharge has run out 3 seconds.
		// Energia then rises 7.5 per second until it passes 100, where it is clamped and charging
		// stops. From 40 that is 3 s of delay plus 8 s of charging. Kiblast and Especial clear
		// charge, which restarts the delay.
		if (!charge) {
			if (energia < 100) {
				delaytocharge -= Time.deltaTime;
				if (delaytocharge < 0) {
					charge = true;
					delaytocharge = 3;
				}
			}
		}

		if (charge) {
			energia += (Time.deltaTime *15)/2;
		}

		if (energia > 100) {
			charge = false;
			energia = 100;
		}

		// Running out of energy also drops the dash flag, and the release branch below then ends
		// the dash.
		if (energia < 0) {
			energia = 0;
			pressed1 = false;
		}

		if(vida <= 0){
			StartCoroutine (MenosVida ());
			destroyed = true;
		}

		// Caps vida at 6, including after a LifeFruit pickup adds 2.
		if (vida >= 6)
			vida = 6;

		// A destroyed fighter loses control and keeps drifting backward at movetobackforce until
		// MenosVida removes it.
		if(destroyed){
			control = false;
			destroyedObj.active = true;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}

		if (!destroyed){
			dist = Vector3.Distance(myTransform.position, Player.position);

			// Guard break: resistencia is refilled, invuneravel starts from invunecooldown and
			// recomporresisttimer starts from resistenciacooldown.
			if (resistencia < 0){
				Debug.Log ("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}

			if (recomporresisttimer > 0)
				recomporresisttimer -= Time.deltaTime;

			if(recomporresisttimer < 0)
				recomporresisttimer = 0;

			if (invuneravel > 0) {
				atacando = false;
				invuneravel -= Time.deltaTime;
			}

			if (invuneravel < 0)
				invuneravel = 0;

			// Set by AttackPunch: a short forward drift at a third of speed after a power punch.
			if(afterPP > 0){
				transform.Translate (Vector3.forward * (speed/3) * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}

			if(afterPP < 0)
				afterPP = 0;

			if (control){
				if (inattacktimer > 0)
					inattacktimer -= Time.deltaTime;

				if (inattacktimer < 0)
					inattacktimer = 0;

				// The combo lunge moves forward at a third of speed. It pauses while invuneravel
				// runs, so combotimer also stops counting then.
				if (invuneravel == 0 && combotimer > 0){
					transform.Translate (Vector3.forward * (speed/3) * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}

				if (combotimer < 0)
					combotimer = 0;


				// During a kiblast the fighter can turn with the stick but does not walk. The
				// walking block below is gated on inattacktimer, which Kiblast sets to the same
				// length.
				if(kiblasttimer > 0){
					if (movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation (movement); 
					kiblasttimer -= Time.deltaTime;
					findControll.especial = true;
				}

				if(kiblasttimer < 0){
					atacando = false;
					kiblasttimer = 0;
					findControll.especial = false;
				}

				// This 0.3 s wind-up is set on a Dash press in Update. Dash movement waits until
				// it is exactly zero.
				if (dashantecipationtimer > 0) {
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}

				if(dashantecipationtimer < 0){
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
				// dashtimer is not counted down here: the dash runs as long as Dash is held,
				// draining gastoEnergy[2] per second. It keeps Berserker full, so invuneravel
				// stays zero. Each step sweeps 11 rays, and the first one that hits starts
				// AttackPunch, which ends the dash. ax stops a second AttackPunch in the same
				// step.
				if (invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0) {
					energia -= Time.deltaTime * gastoEnergy [2];
					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
						transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
					int ax = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance (transform.position, posplayer);

					for (int i = 0; i < 11; i++) {
						Debug.DrawRay(targetray.position, newDirection * raydist, Color.green);
						if (ax == 0 &&  Physics.Raycast(targetray.position, newDirection, out hit, raydist, layermask)) {
							StartCoroutine (AttackPunch ());
							ax = 1;
						}
						newDirection = stepAngle * newDirection;
					}
				}

				// Releasing the dash forces dashtimer negative, so the cleanup block below runs in
				// this same step.
				// It waits while a special runs, which keeps its Berserker.
				if (!pressed1 && especialtimer == 0) {
					dashtimer = -0.1f;
				}

				// Clears the dash effect and Berserker, and returns dashtimer to 0 so Update can
				// start a new dash.
				if(dashtimer < 0){
					Berserker = 0;
						dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0;
				}

				// clossestenemyTime is a one-second window, set by Especial, in which the fighter
				// can still turn with the stick.
				if(especialtimer > 0){
					if (clossestenemyTime < 0){
						clossestenemyTime = 0;
					}
					if(clossestenemyTime  > 0){
						clossestenemyTime -= Time.deltaTime;
						if (movement != Vector3.zero)
							transform.rotation = Quaternion.LookRotation (movement); 
					}
					especialtimer -= Time.deltaTime;
					findControll.especial = true;
				}

				if(especialtimer < 0){
					atacando = false;
					especialtimer = 0;
					findControll.especial = false;
				}

				// While Berserker runs, invuneravel is held at zero, and OnTriggerEnter ignores
				// punch and kiblast hits.
				if (Berserker > 0) {
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}

				if (Berserker < 0)
					Berserker = 0;

				if (jumpbacktimer > 0){
					jumpbacktimer -= Time.deltaTime;
					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}

				if(jumpbacktimer < 0)
					jumpbacktimer = 0;
				
				// A held kiblast is let go once energia falls below the 20 that starting one
				// needs.
				if(energia < 20 && pressed)
					pressed = false;
			}
		}

		// Knockback runs outside the control check, so it also applies while stunned, falling or
		// destroyed. When it ends, the animator hit flags are cleared and callrockcrush is
		// rearmed.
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
		// Spawns the impact particle once per knockback, in its last 0.1 s and only during a guard
		// break. For example, with movetoback at 0.5 it fires once the value drops below 0.1.
		if (callrockcrush == 0) {
			if (invuneravel > 0) {
				if (movetoback > 0 && movetoback < 0.1f) {
					callrockcrush++;
					GameObject partic = Instantiate (RockCrushHitImpact, transform.position, transform.rotation) as GameObject;
					partic.transform.parent = transform;
				}
			}
		}

		// Walking moves the fighter forward along its facing, and the facing comes from movement
		// at the end of this method. pressionaranalogico records whether the stick is held.
		if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0) {
			if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0) {
				
				pressionaranalogico = true;
				release = 0;

				transform.Translate (Vector3.forward * speed * Time.deltaTime);
			}else pressionaranalogico = false;
		}
		// On each stick release, the slide effect shows for 0.5 s once. release rearms only when
		// the stick is pushed again.
		if(release == 0 && !pressionaranalogico){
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

		if (control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero) 
			transform.rotation = Quaternion.LookRotation (movement); 
	}

	public virtual void Update() {

		Vector3 newDirection = targetray.forward;
		RaycastHit hit; 

		// Releases are read outside the control checks, so letting go always clears the held
		// flags, even while stunned.
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast")){
			pressed = false;
		}
		// The -0.1 value makes the next FixedUpdate run the dash cleanup.
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash")){
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if (control) {
			if (!destroyed) {
				if (invuneravel == 0) {
					if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast")){
						pressed = false;
					}

					if (invuneravel == 0 && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown ("Dash")) {
						pressed1 = true;
						dashantecipationtimer = 0.3f;
					}
					// This only starts a dash, because dashtimer stays nonzero until the dash is
					// released. If Dash is not held here, the press flag from above is dropped.
					if (dashtimer == 0 && inattacktimer == 0 && energia > 0) {
						if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("Dash")) {
							dashtimer = dashcooldown;
						} else
							pressed1 = false;
					} 

					//Combo
					if(combotimer == 0){
						if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack")) {
							int aa = 0;
							for (int i = 0; i < 20; i++) {
								Debug.DrawRay(targetray.position, newDirection * raydist2, Color.green);
								if (aa == 0 &&  Physics.Raycast(targetray.position, newDirection, out hit, raydist2, layermask2)) {
									destroymagia = hit.transform.gameObject;
									Reflect();
									aa = 1;
								}
								newDirection = stepAngle2 * newDirection;
							}
						}
					}

					if (reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0) {
						if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack")) {
							StartCoroutine (Combo ());
						}
					}

					// Needs at least 20 energia. Clearing charge stops regeneration and restarts
					// its delay.
					if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20) {
						if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("Kiblast")) {
							charge = false;
							pressed = true;
							StartCoroutine (Kiblast ());
						} 
					}

					// Needs 50 energia and a fresh press; the energy is charged later, in
					// Especial.
					if (dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && energia >= 50 && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial")) {
						charge = false;
						StartCoroutine (Especial ());
					}

					// Debug.Break pauses the editor when running in the Unity editor.
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown ("Pause")) {
						Debug.Break ();
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine, so hits is reset 0.05 s after the first hit. Any other damaging trigger
	/// in that window is ignored, because every hit branch requires hits to be 0.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider colliderTrigger) {
		if(colliderTrigger.gameObject.tag == "DeadZone"){
			StartCoroutine(MenosVida());
			caindo = true;
		}

		if(hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
			vida += 2;

		if (invuneravel == 0) {
			
			// Punch hit: it needs Berserker and scapetimer at zero. Groundeffect is only started
			// if resistencia is already at or below zero before this hit lowers it.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy") {
				control = false;
				combotimer = 0;
				if(resistencia <= 0)
					StartCoroutine(Groundeffect());
				vida -= 1;
				hits++;
				GetComponent<CharacterAnimator> ().hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown [0];
				Instantiate (groundSmokeSlide, transform.position, transform.rotation);
			}

			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy") {
				if(resistencia <= 0)
					StartCoroutine(Groundeffect());
				resistencia -= 1;
				vida -= 1;
				hits++;
				GetComponent<CharacterAnimator> ().hit = true;
				movetoback = movetobackcooldown [0];
			}


			// Especial hit: it ignores Berserker and scapetimer and cancels every running action.
			// Unlike the other hits, it starts Groundeffect when resistencia is still positive,
			// and it uses the longer knockback slot.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy") {
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				pressed = false;
				pressed1 = false;
				dasheffectobj.active = false;
				Berserker = 0;
				if(resistencia > 0)
					StartCoroutine(Groundeffect());
				resistencia -= 4;
				vida -= 1;
				hits++;
				GetComponent<CharacterAnimator> ().hitImpact = true;
				movetoback = movetobackcooldown [1];
			}
		}
		yield return new WaitForSeconds (0.05f);
		hits = 0;
	}

	/// <summary>
	/// Sets combotimer and inattacktimer to combocooldown up front, which drives the lunge in
	/// FixedUpdate and blocks other actions. Each of the four punch effects shows for 0.1 s after a
	/// 0.1 s wait. A step is skipped if the fighter is destroyed or invulnerable at that point.
	/// </summary>
	public virtual System.Collections.IEnumerator Combo () {
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = 0;
		if (control && invuneravel == 0) {
			GameObject combo = Instantiate (comboObj, transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		for(int i = 0; i < 4; i++){
			if (!destroyed && invuneravel == 0) {
				speedbody.active = false;
				if (i == 0){
					yield return new WaitForSeconds (0.1f);
					punchseffects[i].active = true;
				}
				if (i == 1){
					yield return new WaitForSeconds (0.1f);
					punchseffects[i].active = true;
				}
				if (i == 2){
					yield return new WaitForSeconds (0.1f);
					punchseffects[i].active = true;
				}
				if (i == 3){
					yield return new WaitForSeconds (0.1f);
					punchseffects[i].active = true;
				}
				yield return new WaitForSeconds (0.1f);
				punchseffects[i].active= false;
				Debug.Log (randanim);
			}
		}
		speedbody.active = true;
		randomattack = Random.Range (0,4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Resets combotimer, spawns comboObj at the target point, then only waits four times 0.2 s
	/// before rolling randomattack.
	/// </summary>
	public virtual System.Collections.IEnumerator Punchs() {
		combotimer = 0;
		int randanim = 0;
		if (control && invuneravel == 0) {
			GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		for(int i = 0; i < 4; i++){
			yield return new WaitForSeconds (0.2f);
			randanim = Random.Range (0,4);
		}
		randomattack = Random.Range (0,4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// The timers are set first so FixedUpdate holds the fighter still during the wind-up. After
	/// kiblastcooldown the shot is spawned, and energy spent, only if the fighter still has control
	/// and is not invulnerable.
	/// </summary>
	public virtual System.Collections.IEnumerator Kiblast () {
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds (kiblastcooldown);
		if (control && invuneravel == 0) {
			GameObject kiblast = Instantiate (kiblastObj, target.transform.position, target.transform.rotation) as GameObject;
			energia -= gastoEnergy [1];
		}
		randomattack = Random.Range (0,4);
		wait = 0;
	}

	/// <summary>
	/// Berserker is started before the one-second wind-up, so punch and kiblast hits do not
	/// interrupt it. The blast and its gastoEnergy[3] cost only happen if the fighter still has
	/// control and is not invulnerable.
	/// </summary>
	public virtual System.Collections.IEnumerator Especial () {
		clossestenemyTime = 1;
		especialObjAnim[0].active = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds (1);
		if (control && invuneravel == 0) {
			exCanvas.ExActive ();
			GameObject blow = Instantiate (especialObj, target.transform.position, target.transform.rotation) as GameObject;
			
		energia -= gastoEnergy[3];
		}
		randomattack = Random.Range (0,4);
		especialObjAnim[0].active = false;
		wait = 0;
	}

	/// <summary>
	/// After one second, starts Berserker and sets dashtimer and inattacktimer to dashcooldown.
	/// </summary>
	public virtual System.Collections.IEnumerator Dash () {
		yield return new WaitForSeconds (1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;

	}

	/// <summary>
	/// Ends the dash at once by clearing pressed1 and dashtimer. The animator's powerPunch flag is
	/// raised for 0.5 s, and afterPP adds the forward drift.
	/// </summary>
	public virtual System.Collections.IEnumerator AttackPunch () {
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator> ().powerPunch = true;
		if (control && invuneravel == 0) {
			GameObject dash = Instantiate (dashObj, transform.position, target.transform.rotation) as GameObject;
		}
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds (0.5f);
		GetComponent<CharacterAnimator> ().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range (0,4);
	}

	/// <summary>
	/// Waits one second, then destroys this GameObject.
	/// </summary>
	public virtual System.Collections.IEnumerator MenosVida() {
		yield return new WaitForSeconds (1);
		Destroy (gameObject);
	}

	/// <summary>
	/// The ground effect appears one second after the hit, at the fighter's position at that later
	/// time.
	/// </summary>
	public virtual System.Collections.IEnumerator Groundeffect () {
		yield return new WaitForSeconds (1);
		Instantiate (groundeffect, transform.position, transform.rotation);
	}

	/// <summary>
	/// Enables TransformationControl and clears the animator's chargeRelease flag 0.3 s later.
	/// </summary>
	public virtual System.Collections.IEnumerator Transformation () {
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds (0.3f);
		GetComponent<CharacterAnimator> ().chargeRelease = false;
	}

	/// <summary>
	/// Turns the fighter to face against the projectile and disables its collider before Destroy,
	/// which Unity defers to the end of the frame. Random.Range(0, 3) picks one of the three
	/// reflectpoints, where attack[1] is spawned.
	/// </summary>
	public virtual void Reflect (){
		reflecttime = reflectcooldown;
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider> ().enabled = false;
		Destroy (destroymagia);
		int a = Random.Range (0, 3);
		Instantiate (attack[1], reflectpoints[a].transform.position, reflectpoints[a].transform.rotation);
	}

	public virtual void Main() {
	}
}
