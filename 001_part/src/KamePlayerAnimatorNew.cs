/*
 * Player character controller that turns cross-platform input into walking, dashing, a punch
 * combo, ki blasts, a special attack and projectile reflection, and tracks life, energy,
 * resistance, invulnerability, knockback and falling. Update reads button presses and releases
 * each frame, sets flags and timers, and starts the attack coroutines. FixedUpdate counts those
 * timers down, moves the transform and copies timers and flags into the CharacterAnimator
 * component. OnTriggerEnter applies damage from named enemy triggers and reacts to the dead zone
 * and life fruit. Start must finish its two-second wait before control turns on.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class KamePlayerAnimatorNew : MonoBehaviour {

	#region Var`s
	
	//Control
	public bool
		control;
	
	//Estados
	public bool
		atacando;
	/// <summary>
	/// Life points: FixedUpdate clamps it to at most 6, and at 0 or below it starts death.
	/// </summary>
	public int
		vida;
	/// <summary>
	/// Energy starts at 100. Once it drops below 100, delaytocharge counts 3 seconds, then charge
	/// regains 7.5 per second (15/2) until it caps at 100. Example: from 0 it takes 3 s of delay
	/// plus about 13.3 s to refill.
	/// </summary>
	public float
		energia,
		delaytocharge;
	public bool
		charge;
	/// <summary>
	/// Indices read here: [1] per ki blast, [2] per second of dashing, [3] per special.
	/// </summary>
	public int[]
		gastoEnergy;
	
	//Component
	public Transform
		Player,
		myTransform;
	public Animator 
		anim;
	/// <summary>
	/// Seconds left of hit stun. While above zero it blocks walking, turning, new attacks and
	/// incoming hits; it is set to invunecooldown when resistance breaks.
	/// </summary>
	public float 
		invuneravel,
		invunecooldown;
	/// <summary>
	/// Punches and specials take 4 resistance, ki blasts take 1. Once it goes below zero it refills
	/// to resistenciavalue. Example: with 8, hits give 4, 0, then -4, and that last hit triggers
	/// the reset.
	/// </summary>
	public int 
		resistencia,
		resistenciavalue;
	public float 
		recomporresisttimer,
		resistenciacooldown;

	//Estatisticas
	public float
		speed,
		rotspeed,
		dashspeed;

	//Ataques
	public GameObject
		target;
	public Transform
		targetray;
	public float
		raydist;
	/// <summary>
	/// Set by Combo, Kiblast, Especial and Dash. While nonzero it blocks walking, turning and
	/// starting other attacks.
	/// </summary>
	public float
		inattacktimer,
		combotimer,
		combocooldown;
	public GameObject
		comboObj;
	public float
		dashtimer,
		dashcooldown;
	public GameObject
		dashObj;
	public GameObject
		dasheffectobj;
	/// <summary>
	/// Seconds of forward drift at speed/3 after a power punch.
	/// </summary>
	public float
		afterPP,
		afterPPcooldown;
	public float
		kiblasttimer,
		kiblastcooldown;
	public GameObject
		kiblastObj;
	public float
		especialtimer,
		especialcooldown;
	public GameObject
		especialObj;
	public GameObject[]
		especialObjAnim;
	/// <summary>
	/// Seconds of knockback, during which the body is pushed backward at movetobackforce.
	/// movetobackcooldown[0] is used for punches and ki blasts, [1] for specials.
	/// </summary>
	public float 
		movetoback;
	public float[]
		movetobackcooldown;
	public float
		movetobackforce;
	public float
		rodaraocolidirTime,
		rodaraocolidirCooldown;
	public float
		atacipationactiontime;
	public float[] 
		atacipationactioncooldown;
	public int
		wait;
	public float
		scapetimer,
		scapecooldown;
	public float
		jumpbacktimer,
		jumpbackcooldown;
	/// <summary>
	/// pressed means ki blast is held, pressed1 means dash is held, and pressionaranalogico means
	/// the stick is pushed.
	/// </summary>
	public bool
		pressed,
		pressed1,
		pressionaranalogico;
	/// <summary>
	/// Slide-effect countdown after the stick is released. release works as a 0/1 latch so the 0.5
	/// s timer is armed once per release.
	/// </summary>
	public float
		releasetimer;
	public int
		release;
	public GameObject
		slideeefect,
		groundSmokeSlide;
	public float
		slide,
		slidecooldown;
	public float
		dashantecipationtimer;
	public int
		dashantecipation;
	public GameObject
		dashantecipationeffect;
	/// <summary>
	/// Latch that limits RockCrushHitImpact to one spawn per knockback. It resets when movetoback
	/// clears.
	/// </summary>
	public int
		callrockcrush;
	public GameObject RockCrushHitImpact;

	//Barreira
	public float
		Berserker,
		Berserkercooldown;

	//Morte Personagem
	public bool
		destroyed;
	public GameObject
		destroyedObj,
		morteControll;

	//Unknow
	public float
		dist,
		distMax,
		distMin;
	public int
		randomattack;

	public LayerMask 
		layermask;

	/// <summary>
	/// A 5-degree yaw step. The dash scan rotates the ray 10 times, covering 0 to 50 degrees to one
	/// side of targetray.forward.
	/// </summary>
	public Quaternion 
		stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public Vector3
		InitialRotaion,
		poss,
		pointtomove;
	public float
		disttopoint,
		rot;
	public Vector3
		posplayer;
	public float
		newdist;
	public Vector3
		movement;
	public GameObject 
		groundeffect;

	public GameObject[]
		punchseffects;
	public GameObject 
		speedbody;

	#endregion

	public ExSpeedLines 
		exCanvas;

	public float 
		clossestenemyTime;
	public int
		hits;
	public LayerMask 
		layermask2;
	public GameObject[]
		attack;
	public float
		raydist2;

	/// <summary>
	/// The reflect scan uses 20 rays at this step, covering 0 to 95 degrees.
	/// </summary>
	public Quaternion 
		stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);

	public GameObject
		 destroymagia,
		 effect;

	/// <summary>
	/// Reflect window in seconds. While it runs, Update does not start a combo.
	/// </summary>
	public float
		reflecttime,
		reflectcooldown;
	public bool
		reflect;
	public GameObject[]
		reflectpoints;

	/// <summary>
	/// Set by the dead zone. It stops the height pin and takes control away.
	/// </summary>
	public bool
		caindo;
	public Vector3
		caindoRotation;
	/// <summary>
	/// Fall direction: 0 until chosen, 1 for forward, 2 for backward. It is chosen only once per
	/// fall.
	/// </summary>
	public int
		caidoDirection;

	/// <summary>
	/// Runs as a coroutine. The named children under the tagged Player must exist, and the
	/// punchseffects and reflectpoints arrays must already hold at least 4 and 3 slots, because
	/// they are filled, not allocated.
	/// </summary>
	public IEnumerator Start () {
		exCanvas = GameObject.Find ("ExCanvas").gameObject.GetComponent<ExSpeedLines> ();
		energia = 100f;
		delaytocharge = 3f;
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		anim = GetComponent<Animator> ();
		target = Player.transform.Find ("target(Player)").gameObject;
		targetray = Player.transform.Find ("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find ("DashNormal").gameObject;
		destroyedObj = Player.transform.Find ("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find ("antecipationDash").gameObject;
		slideeefect = Player.transform.Find ("effectslide").gameObject;
		if (speedbody == null)
			speedbody = Player.transform.Find ("BodyNormal").gameObject;
		
		punchseffects [0] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects [1] = Player.transform.Find ("Punchs1/PunchL").gameObject;
		punchseffects [2] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects [3] = Player.transform.Find ("Punchs1/PunchL").gameObject;

		// Slots 2 and 3 point to the same objects as 0 and 1, so these two lines hide all four.
		punchseffects [0].active = false;
		punchseffects [1].active = false;

		reflectpoints [0] = Player.transform.Find ("target(Reflect)/Left").gameObject;
		reflectpoints [1] = Player.transform.Find ("target(Reflect)/Right").gameObject;
		reflectpoints [2] = Player.transform.Find ("target(Reflect)/Front").gameObject;

		resistencia = resistenciavalue;

		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active = false;

		dashantecipationeffect.active = false;
		control = false;
		// Control stays off for two seconds after spawning.
		yield return new WaitForSeconds(2);
		control = true;
	}
	
	public void FixedUpdate () {

		bool 
			ovj = true;
	
		// These are copied at the top of the step, so the animator sees the values from the
		// previous step and from Update.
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

		// Life and energy are written to PlayerPrefs every physics step.
		PlayerPrefs.SetInt ("Vida", vida);
		PlayerPrefs.SetFloat ("Energia", energia);

		myTransform = this.transform;

		if (!caindo) {
			// Pins the height to a fixed y unless the body is falling.
			float innnn = -1.53f;
			Vector3 po = transform.position;
			po.y = innnn;
			transform.position = po;
		}

		int innz = 0;
		// Zeroes the quaternion's z and x components directly; these are not Euler angles.
		Quaternion r1 = transform.rotation;
		r1.z = innz;
		transform.rotation = r1;

		int innx = 0;
		Quaternion r2 = transform.rotation;
		r2.x = innx;
		transform.rotation = r2;

		if (caindo) {

			#region caindo
			control = false;
			caindoRotation.y = gameObject.transform.rotation.y;
			caindoRotation.z = gameObject.transform.rotation.z;
			// A fall that starts with no knockback tips forward and slides forward.
			if (movetoback == 0) {
				if (caidoDirection == 0)
					caidoDirection = 1;
				
				if (caidoDirection == 1) {
					float ang = Mathf.Lerp (transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * (speed / 2));
					Vector3 v = transform.eulerAngles;
					v.x = ang;
					transform.eulerAngles = v;

					transform.Translate (Vector3.forward * Time.deltaTime * speed);
				}
			}
			// Knockback or death makes a backward fall. Holding movetoback at 1 keeps this branch
			// active, and the later knockback block keeps pushing backward.
			if (movetoback > 0 || destroyed == ovj) {
				if (caidoDirection == 0)
					caidoDirection = 2;
				
				if (caidoDirection == 2) {
					movetoback = 1;
					float ang = Mathf.LerpAngle (transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * (speed / 2));
					Vector3 v = transform.eulerAngles;
					v.x = ang;
					transform.eulerAngles = v;

					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}
			}

			#endregion

		}


		Vector3 rayDirection = targetray.forward;
		RaycastHit hit = new RaycastHit();

		//Controles - Mobile
		float mov1 = CrossPlatformInputManager.GetAxis ("Horizontal");
		float mov2 = CrossPlatformInputManager.GetAxis ("Vertical");

		// Scaled by deltaTime and speed, but used only for facing and the animator's magnitude.
		// Walking itself translates along the current forward.
		movement = new Vector3(mov1 * Time.deltaTime * speed, 0.0F, mov2 * Time.deltaTime * speed);


		clossestenemy 
			clo = GetComponent<clossestenemy> ();

		if (reflecttime > 0) {
			reflecttime -= Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator> ().timers [1] = 0;
		}
		if (reflecttime < 0) {
			reflecttime = 0;
			reflect = false;
		}

		#region Invunerabilidade

		if (invuneravel > 0) {
		}
		
		if (invuneravel < 0) {
			
		}

		#endregion

		// Regen waits for delaytocharge, and the attack starts in Update set charge to false to
		// pause it.
		if (!charge && energia < 100)
		{
			delaytocharge -= Time.deltaTime;
			if (delaytocharge < 0)
			{
				charge = true;
				delaytocharge = 3;
			}
		}
		if(charge)
			energia += Time.deltaTime * 15 / 2;

		if (energia > 100) {
			charge = false;
			energia = 100;
		}
		// Empty energy cancels a held dash.
		if (energia < 0) {
			energia = 0;
			pressed1 = false;
		}

		#region Verificação de Morte

		// MenosVida destroys the object one second later. Until then, destroyed drops control and
		// slides the body backward.
		if (vida <= 0) {
			StartCoroutine (MenosVida ());
			destroyed = true;
		}

		if (vida >= 6)
			vida = 6;

		if (destroyed) {
			control = false;
			destroyedObj.active = true;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}

		#endregion

		if (!destroyed) {
			
			dist = Vector3.Distance (myTransform.position, Player.position);

			#region Verificação de Resistência

			// Resistance break: refills resistance and starts both the recovery timer and
			// invulnerability.
			if(resistencia < 0){
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			// Timer pattern used throughout: decrement while positive, then clamp a negative value
			// to exactly 0, which other checks test with == 0.
			if (!(recomporresisttimer <= 0))
				recomporresisttimer -= Time.deltaTime;
			if (!(recomporresisttimer >= 0))
				recomporresisttimer = 0;

			#endregion

			#region Verificação de Invunerabilidade

			if (!(invuneravel <= 0)) {
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (!(invuneravel >= 0))
				invuneravel = 0;

			if (!(invuneravel <= 0) && !(invuneravel >= 1)) {
			}

			#endregion
			
			#region AfterPowerPunch
			
			if (!(afterPP <= 0)) {
				transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if (!(afterPP >= 0))
				afterPP = 0;
			
			#endregion

			//						TIMERS							//
			
			if (control) {

				// The timers from here on only tick while control is true, so they freeze during
				// the start delay and falls.
				if (!(inattacktimer <= 0))
					inattacktimer -= Time.deltaTime;
				if (!(inattacktimer >= 0))
					inattacktimer = 0;

				// The combo lunges forward at speed/3, but not while stunned.
				if (invuneravel == 0 && !(combotimer <= 0)) {
					transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				if (!(combotimer >= 0))
					combotimer = 0;
				
				// Steering follows the stick during the ki blast, and the clossestenemy
				// component's especial flag stays set until the timer runs out.
				if (!(kiblasttimer <= 0)) {
					if (movement != Vector3.zero)
						//rotação equals movimento
						transform.rotation = Quaternion.LookRotation(movement);
					
					kiblasttimer -= Time.deltaTime;

					clo.especial = true;
				}
				// This runs only on the step the timer crosses below zero, because after the clamp
				// the timer reads exactly 0.
				if (!(kiblasttimer >= 0)) {
					atacando = false;
					kiblasttimer = 0;

					clo.especial = false;

				}

				// Started at 0.3 s by a dash press in Update. Dash movement waits until it reaches
				// 0.
				if (!(dashantecipationtimer <= 0)) {
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if (!(dashantecipationtimer >= 0)) {
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
				
				// Dash drains gastoEnergy[2] per second and refreshes Berserker each step, so
				// invulnerability stays suppressed while dashing.
				if (invuneravel == 0 && pressed1 && !(dashtimer <= 0) && dashantecipationtimer == 0) {

					energia -= Time.deltaTime * gastoEnergy [2];
					
					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
					
					if (!atacando) {
					}
						int
					//						RAYCAST - DASH						//
					counta = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance (transform.position, posplayer);
					// Draws all 11 rays, but only the first hit starts AttackPunch, because counta
					// latches.
					for (int i = 0; i < 11; i++) {
							Debug.DrawRay (targetray.position, rayDirection * raydist, Color.green);
							if (counta == 0 && Physics.Raycast (targetray.position, rayDirection, out hit, raydist, layermask)) {
								StartCoroutine(AttackPunch());
								counta = 1;
							}
							rayDirection = stepAngle * rayDirection;
						}
					}
				// Releasing dash sets the timer to -0.1 so the block below clears it to 0 and
				// turns off the dash effect in the same step.
				// It waits while a special runs, which keeps its Berserker.
				if (!pressed1 && especialtimer == 0)
					dashtimer = -0.1f;
				if (!(dashtimer >= 0)) {
					Berserker = 0;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0;
				}

				// Stick steering works only during the first clossestenemyTime seconds, which
				// Especial sets to 1.
				if (!(especialtimer <= 0)) {
					if (!(clossestenemyTime >= 0))
						clossestenemyTime = 0;
					if (!(clossestenemyTime <= 0)) {
						clossestenemyTime -= Time.deltaTime;

						if (movement != Vector3.zero)
							//rotação equals movimento
							transform.rotation = Quaternion.LookRotation (movement);
					}

					especialtimer -= Time.deltaTime;

					clo.especial = true;
				}
				if (!(especialtimer >= 0)) {
					atacando = false;
					especialtimer = 0;
					
					clo.especial = false;
				}
				// Berserker overrides any stun timer each step.
				if (!(Berserker <= 0)) {
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (!(Berserker >= 0))
					Berserker = 0;
				// Moves backward at speed while the jump-back timer runs.
				if (!(jumpbacktimer <= 0)) {
					jumpbacktimer -= Time.deltaTime;
					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}
				if (!(jumpbacktimer >= 0))
					jumpbacktimer = 0;
				// Below 20 energy, a held ki blast is released.
				if (!(energia >= 20) && pressed)
					pressed = false;
		
			}
			
		}


		// Knockback runs outside the control and death checks, so it continues during falls and
		// death.
		if (movetoback > 0) {
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		// The end of knockback clears the animator hit flags and re-arms the rock crush latch.
		if(movetoback < 0){
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
			callrockcrush = 0;
		}

		// Fires once, in the last 0.1 s of a knockback taken while stunned. Example: with a 0.5 s
		// knockback, it spawns as the remaining time drops under 0.1.
		if (callrockcrush == 0 && invuneravel > 0 &&  movetoback > 0 &&  movetoback < 0.1f) {
			callrockcrush ++;
			GameObject effect = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
			effect.transform.parent = transform;

		}

	
		#region Andar

		if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0) {
			//protege outros elementos mobile
			if(CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0){
				pressionaranalogico = true;
				release = 0;
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
				if (afterPP == 0) {

				}
			}else{
				pressionaranalogico  = false;
			}
		}

		#endregion

		#region restart Slide Effect

		// The first step without stick input arms a 0.5 s slide effect.
		if (release == 0 && !pressionaranalogico) {
			releasetimer = 0.5f;
			release = 1;
		}

		if (inattacktimer == 0 && releasetimer > 0) {
			slideeefect.active = true;
			if (dashtimer == 0) {
			}

			releasetimer -= Time.deltaTime;
		}

		if (releasetimer < 0) {
			slideeefect.active = false;
			releasetimer = 0;
		}

		#endregion


		// Faces the stick direction whenever not stunned or mid-attack.
		if (control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)
				//rotação equals movimento
				transform.rotation = Quaternion.LookRotation(movement);

		if (movement == Vector3.zero && !destroyed && invuneravel == 0 && inattacktimer == 0 && dashtimer == 0 && kiblasttimer == 0 && especialtimer == 0 && combotimer == 0 && releasetimer == 0) {

		}
	}

	/// <summary>
	/// Button presses and releases are read here because they hold for one frame only. FixedUpdate
	/// consumes the flags and timers set here.
	/// </summary>
	public void Update () {
		Vector3 rayDirection = targetray.forward * 1;
		RaycastHit hit;
		hit = new RaycastHit ();

		// A ki blast release is also caught outside the control check, so pressed clears even when
		// control is off.
		if (CrossPlatformInputManager.GetButtonUp ("Kiblast")) {
			pressed = false;
		}
		if (control && !destroyed && invuneravel == 0) {
			if (CrossPlatformInputManager.GetButtonUp ("Dash")) {
				dashtimer = -0.1f;
				pressed1 = false;
			}
			if (CrossPlatformInputManager.GetButtonUp ("Kiblast")) {
				pressed = false;
			}
			// A dash press starts the 0.3 s anticipation, before the dash timer is checked below.
			if (invuneravel == 0 && CrossPlatformInputManager.GetButtonDown ("Dash")) {
				pressed1 = true;
				dashantecipationtimer = 0.3f;
			}

			//CONDITIONS DASH
			if (dashtimer == 0 && inattacktimer == 0 && energia > 0) {
				if (CrossPlatformInputManager.GetButton ("Dash")) {
					dashtimer = dashcooldown;
				} else {
					pressed1 = false;
				}
			}


			if (combotimer == 0) {
				// The reflect scan runs before the combo check. A hit sets reflecttime through
				// Reflect, so the combo below is skipped that frame.
				if (CrossPlatformInputManager.GetButtonDown ("Attack") || CrossPlatformInputManager.GetButton("Attack")) {
					//raio
					int
						count = 0;
					for (int i = 0; i < 20; i++) {
						Debug.DrawRay (targetray.position, rayDirection * raydist2, Color.green);
							if (count == 0 && Physics.Raycast (targetray.position, rayDirection, out hit, raydist2, layermask2)) {
							GameObject att = hit.transform.gameObject;
								destroymagia = att;
								Reflect();
								count = 1;

							}
							rayDirection = stepAngle2 * rayDirection;
					}

				}
			}

			if (reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0) {
				if (CrossPlatformInputManager.GetButtonDown ("Attack") || CrossPlatformInputManager.GetButton ("Attack")) {
					//golpes de 5
					StartCoroutine (Combo ());
				}
			}

			//kiblast
			if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20) {
				if (CrossPlatformInputManager.GetButton ("Kiblast")) {
					charge = false;
					pressed = true;
					StartCoroutine (Kiblast ());
				}
			}

			//especial
			if (dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && energia >= 50) {
				if (CrossPlatformInputManager.GetButtonDown ("Especial") ) {
					charge = false;
					StartCoroutine (Especial ());
				}
			}

			if (CrossPlatformInputManager.GetButtonDown ("Pause")) {
				// Pauses the editor.
				UnityEngine.Debug.Break();
			}
		}
	}
	
	#region TextColision

	/// <summary>
	/// Runs as a coroutine. The hits latch counts only the first enemy trigger and ignores more for
	/// 0.05 s before resetting.
	/// </summary>
	public IEnumerator OnTriggerEnter (Collider colliderTrigger) {
		if (colliderTrigger.gameObject.tag == "DeadZone") {
			StartCoroutine (MenosVida ());
			caindo = true;
		}

		// Life fruit adds 2, and FixedUpdate caps life at 6.
		if(hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
			vida += 2;

		if (invuneravel == 0) {
			//Script de Cause de Hits
			#region Enemy

			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy") {

				// Enemy punch: ignored while Berserker or scapetimer is nonzero. It cancels the
				// combo and costs 1 life and 4 resistance.
				control = false;
				combotimer = 0;

				if (resistencia > 0) {
				}

				// The ground effect appears only when resistance was already at zero or below
				// before this hit.
				if (resistencia <= 0) 
					StartCoroutine (Groundeffect ());

				vida -= 1;
				hits += 1;

				GetComponent<CharacterAnimator>().hit1 = true;

				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];

				Instantiate(groundSmokeSlide, transform.position, transform.rotation);

			}

			#region ImpulseKiblast

			// Enemy ki blast: under the same guards, it costs 1 life and 1 resistance.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy") {

				if (resistencia > 0) {
				}

				if (resistencia <= 0) 
					StartCoroutine (Groundeffect ());

				resistencia -= 1;
				vida -= 1;
				hits += 1;

				GetComponent<CharacterAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}

			// Enemy special: it bypasses Berserker and scapetimer and cancels every action. Here
			// the ground effect plays when resistance is still positive.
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

				if (resistencia > 0) {
					StartCoroutine (Groundeffect ());
				}
				resistencia -= 4;
				vida -= 1;
				hits += 1;

				GetComponent<CharacterAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}


			#endregion

		}


		#endregion


		// Resetting after the delay lets the next hit count.
		yield return new WaitForSeconds (0.05f);
		hits = 0;
	}



	#endregion

	#region Atacks

	/// <summary>
	/// Each of the four punches shows its effect after 0.1 s and hides it 0.1 s later, so the combo
	/// takes 0.8 s plus 0.5 s before atacando clears. Steps skipped by death or stun do not wait,
	/// so the combo ends early.
	/// </summary>
	public IEnumerator Combo () {
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int
			randanim = 0;

		if (control && invuneravel == 0) {
			GameObject combo = Instantiate (comboObj, gameObject.transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}

		
		for (int i = 0; i < 4; i++) {
			if (!destroyed && invuneravel == 0) {
				speedbody.active = false;

				if (i == 0) {
					yield return new WaitForSeconds (0.1f);
					punchseffects[i].active = true;
				}
				if (i == 1) {
					yield return new WaitForSeconds (0.1f);
					punchseffects[i].active = true;
				}
				if (i == 2) {
					yield return new WaitForSeconds (0.1f);
					punchseffects[i].active = true;
				}
				if (i == 3) {
					yield return new WaitForSeconds (0.1f);
					punchseffects[i].active = true;
				}

				yield return new WaitForSeconds (0.1f);
				punchseffects[i].active = false;

				Debug.Log(randanim);
			}
		}

		// Restores the body hidden during the punches.
		speedbody.active = true;

		randomattack = Random.Range (0, 4);

		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Four 0.2 s waits followed by 0.5 s, and no punch effects are shown.
	/// </summary>
	public IEnumerator Punchs () {
		combotimer = 0;
		int
			randanim = 0;

		if (control && invuneravel == 0) {
			GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}

		for (int i = 0; i < 4; i++) {
			if (randanim == 0) {
			}
			if (randanim == 1) {
			}
			if (randanim == 2) {
			}
			if (randanim == 3) {
			}

			yield return new WaitForSeconds(0.2f);
			randanim = Random.Range (0, 4);
		}
		randomattack = Random.Range (0, 4);

		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}


	/// <summary>
	/// Fires after kiblastcooldown seconds, and the energy is charged only if control and no stun
	/// still hold at that moment.
	/// </summary>
	public IEnumerator Kiblast () {
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;

		yield return new WaitForSeconds (kiblastcooldown);

		if (control && invuneravel == 0) {
			Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = Random.Range (0, 4);
		wait = 0;
	}


	/// <summary>
	/// Berserker starts at once, while the projectile and the gastoEnergy[3] cost come after 1 s,
	/// and only when not stunned.
	/// </summary>
	public IEnumerator Especial () {
		clossestenemyTime = 1f;

		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;

		yield return new WaitForSeconds (1);
		if (control && invuneravel == 0) {
			exCanvas.ExActive();
			Instantiate (especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}

		randomattack = Random.Range (0, 4);

		wait = 0;
	}


	/// <summary>
	/// Waits 1 s, then sets the dash, attack and Berserker timers.
	/// </summary>
	public IEnumerator Dash () {
		yield return new WaitForSeconds (1);

		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	/// <summary>
	/// Ends the dash at once, starts the afterPP drift, and holds the powerPunch animator flag for
	/// 0.5 s.
	/// </summary>
	public IEnumerator AttackPunch () {
		pressed1 = false;

		dashtimer = 0;

		GetComponent<CharacterAnimator>().powerPunch = true;
		if (control && invuneravel == 0)
			Instantiate(dashObj,transform.position, target.transform.rotation);
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds (0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range (0, 4);
	}

	#endregion

	#region Morte + Efeito ao receber Hit

	public IEnumerator MenosVida () {

		yield return new WaitForSeconds (1.0f);
		Destroy (gameObject);
	}

	/// <summary>
	/// Spawns the ground effect 1 s after the hit.
	/// </summary>
	public IEnumerator Groundeffect () {
		yield return new WaitForSeconds (1);
		Instantiate (groundeffect, transform.position, transform.rotation);
	}


	public IEnumerator Transformation () {
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds (0.3f);
		// Clears the animator's chargeRelease flag 0.3 s after enabling TransformationControl.
		GetComponent<CharacterAnimator>().chargeRelease = false;

	}
	#endregion



	/// <summary>
	/// Turns to face back along the projectile. The collider is disabled first because Destroy
	/// takes effect at the end of the frame. Random.Range(0,3) picks reflect point 0, 1 or 2 for
	/// the counter attack.
	/// </summary>
	public void Reflect(){

		reflecttime = reflectcooldown;
		transform.rotation = Quaternion.LookRotation (-destroymagia.transform.forward);

		destroymagia.GetComponent<BoxCollider>().enabled = false;
		Destroy(destroymagia);
		int index = Random.Range(0,3);
		

		Instantiate(attack[1], reflectpoints[index].transform.position, reflectpoints[index].transform.rotation);

	}

	public void Main () {
	}

}
