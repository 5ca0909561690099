/*
 * Runs a player fighter's movement, energy, dash, attacks and damage reactions. Start looks up
 * effect objects under the "Player"-tagged object, hides them and locks control for two seconds.
 * Update turns button presses into armed timers or attack coroutines, and FixedUpdate counts those
 * timers down by Time.deltaTime, moves the transform and copies the timers into the sibling
 * CharacterAnimator. Most timers share one convention: above 0 means running, exactly 0 means
 * idle, and a negative value is caught once, clamped to 0 and used as the end-of-action event.
 * OnTriggerEnter applies damage from enemy impulse objects by their names and uses the hits
 * counter as a short latch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
[System.Serializable]
public class VegitoPlayerAnimator : MonoBehaviour {
	/// <summary>
	/// Gates input, walking and turning; false for the first two seconds, during the one-second
	/// stun after an ImpulsePunchEnemy hit, and from the moment the player is destroyed.
	/// </summary>
	public bool control;
		public bool atacando;
		/// <summary>
		/// Life points, capped at 6 in FixedUpdate; at 0 or below the player is marked destroyed
		/// and MenosVida removes the object.
		/// </summary>
		public int vida;
		/// <summary>
		/// Energy from 0 to 100, spent by kiblast, dash and especial and refilled by the charge
		/// logic in FixedUpdate.
		/// </summary>
		public float energia;
		public float delaytocharge;
		public bool charge;
		/// <summary>
		/// Costs by index: [1] once per kiblast, [2] per second while dashing, [3] once per
		/// especial.
		/// </summary>
		public int[] gastoEnergy;

		//Gameobject
		public Transform Player;
		public Transform myTransform;
		public Animator anim;

		//Invuneravel---------------------------------------
		public float invuneravel;
		public float invunecooldown;

		//Resistencia
		public int resistencia;
		public int resistenciavalue;
		public float recomporresisttimer;
		public float resistenciacooldown;

		//Velocity----------------------------------
		public float speed;
		public float rotspeed;
		public float dashspeed;

		//Target------------------------------------
		public GameObject target;
		public Transform targetray;
		public float raydist;

		//Combo----------------------------------------------------------
		public float inattacktimer;
		public float combotimer;
		public float combocooldown;
		public GameObject comboObj;

		//Dash-----------------------------------------
		public float dashtimer;
		public float dashcooldown;
		public GameObject dashObj;
		public GameObject dasheffectobj;
		//AfterPowerpunch
		public float afterPP;
		public float afterPPcooldown;

		//Kiblast---------------------------------------------
		public float kiblasttimer;
		public float kiblastcooldown;
		public GameObject kiblastObj;

		//Especial--------------------------------------------
		public float especialtimer;
		public float especialcooldown;
		public GameObject especialObj;

		//MovetoBack------------------------------------------
		public float movetoback;
		/// <summary>
		/// Knockback durations: [0] for punch and kiblast hits, [1] for especial hits.
		/// </summary>
		public float[] movetobackcooldown;
		public float movetobackforce;
		public float rodaraocolidirTime;
		public float rodaraocolidirCooldown;

		//Antecipation-----------------------------------------
		public float atacipationactiontime;
		public float[] atacipationactioncooldown;

		//GlobalVariable---------------------------------------
		public int wait;
		public float scapetimer;
		public float scapecooldown;
		public float jumpbacktimer;
		public float jumpbackcooldown;
		public float slide;
		public float slidecooldown;
		public float Berserker;
		public float Berserkercooldown;

		//Destroyed--------------------------------------------
		public bool destroyed;
		public GameObject destroyedObj;

		//Distance---------------------------------------------
		public float dist;
		public float distMax;
		public float distMin;

		/// <summary>
		/// pressed tracks the kiblast button and pressed1 the dash button; pressed1 is also cleared
		/// when energy runs out or a dash hits.
		/// </summary>
		public bool pressed;
		public bool pressed1;
		public int randomattack;


		public LayerMask layermask;

		/// <summary>
		/// Five degrees about the up axis; the dash sweep rotates its ray by this 11 times,
		/// covering 0 to 50 degrees from targetray.forward.
		/// </summary>
		public Quaternion stepAngle = Quaternion.AngleAxis (5, Vector3.up);
		public Vector3 InitialRotaion;
		public Vector3 poss;
		public Vector3 pointtomove;
		public float disttopoint;
		public float rot;
		public Vector3 posplayer;
		public float newdist;
		public Vector3 movement;

		//Objects-----------------------------------------------
		public GameObject groundeffect;
		public GameObject[] punchseffects;
		public GameObject speedbody;

		/// <summary>
		/// These three drive the slide effect that shows for 0.5 seconds after the stick is
		/// released.
		/// </summary>
		public bool pressionaranalogico;
		public float releasetimer;
		public int release;
		public GameObject slideeefect;

		//Antecipation------------
		public float dashantecipationtimer;
		public int dashantecipation;
		public GameObject dashantecipationeffect;
		public GameObject morteControll;
		public ExSpeedLines exCanvas;
		public float clossestenemyTime;
		/// <summary>
		/// Set to 1 by a damaging trigger and reset shortly after, so overlapping triggers in that
		/// window deal no extra damage.
		/// </summary>
		public int hits = 0;

	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine. Every Find below needs a child of exactly
	/// that name, or .gameObject throws, and punchseffects must already have at least four slots.
	/// </summary>
	public IEnumerator Start () {
		exCanvas = GameObject.Find ("ExCanvas").gameObject.GetComponent<ExSpeedLines> ();
		energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		anim = GetComponent<Animator> ();

		target = Player.transform.Find ("target(Player)").gameObject;
		targetray = Player.transform.Find ("targetray(Player)").transform;

		dasheffectobj = Player.transform.Find ("DashNormal").gameObject;
		destroyedObj = Player.transform.Find ("DestroyedImpulse").gameObject;

		dashantecipationeffect = Player.transform.Find ("antecipationDash").gameObject;
		slideeefect = Player.transform.Find ("effectslide").gameObject;

		// Only fills speedbody when the inspector left it empty.
		if (speedbody == null)
			speedbody = Player.transform.Find ("BodyNormal").gameObject;

		punchseffects [0] = Player.transform.Find ("Kick/Kick1").gameObject;
		punchseffects [1] = Player.transform.Find ("Kick/Kick2").gameObject;
		punchseffects [2] = Player.transform.Find ("Kick/Kick3").gameObject;
		punchseffects [3] = Player.transform.Find ("Kick/Kick4").gameObject;
		punchseffects [0].SetActive (false);
		punchseffects [1].SetActive (false);
		punchseffects [2].SetActive (false);
		punchseffects [3].SetActive (false);

		resistencia = resistenciavalue;


		destroyedObj.SetActive (false);
		dasheffectobj.SetActive (false);
		slideeefect.SetActive (false);
		dashantecipationeffect.SetActive (false);

		control = false;
		// Input and walking stay off for two seconds after spawn.
		yield return new WaitForSeconds (2);
		control = true;
	}


	/// <summary>
	/// Physics-step driver: energy, stun, dash sweep, knockback, walking and facing all advance
	/// here in a fixed order, using the timers Update arms.
	/// </summary>
	public void FixedUpdate () {

			// The animator receives the timers every step; slots 8 and 9 both get movetoback.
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


		// vida persistente entre os niveis
		PlayerPrefs.SetInt ("Vida", vida);
		// Energy is saved the same way as life on every step.
		PlayerPrefs.SetFloat ("Energia", energia);

		myTransform = transform;

		// Pins height at -1.53 and zeroes the raw x and z quaternion components, leaving only the
		// y and w parts that carry the turn about the vertical axis.
		transform.position = new Vector3 (transform.position.x, -1.53f, transform.position.z);
		transform.rotation = new Quaternion (transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
		transform.rotation = new Quaternion (0, transform.rotation.y, transform.rotation.z, transform.rotation.w);

		// This local sweep direction restarts from targetray.forward every step, so the dash
		// raycasts always begin straight ahead of the ray origin.
		Vector3 InitialRotaion = targetray.forward;
		RaycastHit hit = new RaycastHit ();

		float h = CrossPlatformInputManager.GetAxis ("Horizontal");
		float v = CrossPlatformInputManager.GetAxis ("Vertical");

		// Only the direction and size of this vector are used, for LookRotation and the animator;
		// actual walking moves along transform.forward.
		movement = new Vector3 (h * Time.deltaTime * speed, 0.0f, v * Time.deltaTime * speed);

		clossestenemy especial = GetComponent<clossestenemy> ();

			// Regen waits 3 seconds while not charging and below 100, then adds 7.5 per second
			// until above 100. Example: from 40 it takes 3 s of delay plus 8 s of charging to
			// refill.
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
			// Running dry also releases the dash, which needs pressed1.
			if (energia < 0) {
				energia = 0;
				pressed1 = false;
			}
			// Marks the player destroyed; MenosVida removes the object one second later, and the
			// block below pushes it backward meanwhile.
			if (vida <= 0) {
				StartCoroutine(MenosVida());
				destroyed = true;
			}
			if (vida >= 6) {
				vida = 6;
			}

			// if para o player destruido
			if (destroyed) {
				control = false;
				destroyedObj.SetActive (true);
				transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
			}

			if (destroyed == false) {
				dist = Vector3.Distance (myTransform.position, Player.position);

				// Guard break: a negative meter starts the stun window and the recovery timer, and
				// refills the meter at once.
				if (resistencia < 0) {
					Debug.Log ("aaaaaa");
					recomporresisttimer = resistenciacooldown;
					resistencia = resistenciavalue;
					invuneravel = invunecooldown;
				}
				if (recomporresisttimer > 0) {
					recomporresisttimer -= Time.deltaTime;
				}
				if (recomporresisttimer <= 0) {
					recomporresisttimer = 0;
				}

				if (invuneravel > 0) {
					atacando = false;
					invuneravel -= Time.deltaTime;
				}

				if (invuneravel <= 0) {
					invuneravel = 0;
				}

				if (afterPP > 0) {
					transform.Translate (Vector3.forward * speed / 3 * Time.deltaTime);
					afterPP -= Time.deltaTime;
				}
				if (afterPP < 0) {
					afterPP = 0;
				}
					
				// CONTROLE TOTAL DO PLAYER
				if (control) {

					if (inattacktimer > 0) {
						inattacktimer -= Time.deltaTime;
					}
					if (inattacktimer < 0) {
						inattacktimer = 0;
					}

					// Andar dps do punch
					if (invuneravel == 0 && combotimer > 0) {
						transform.Translate (Vector3.forward * speed / 3 * Time.deltaTime);
						combotimer -= Time.deltaTime;

					}
					if (combotimer < 0) {
						combotimer = 0;
					}

					// While the kiblast winds up, the player turns toward the stick and
					// especial.especial stays on; the negative branch below turns it off once.
					if (kiblasttimer > 0) {
						if (movement != Vector3.zero)
							transform.rotation = Quaternion.LookRotation (movement);
						kiblasttimer -= Time.deltaTime;
						especial.especial = true;
						}
						
					if (kiblasttimer < 0) {
							atacando = false;
							kiblasttimer = 0;
						especial.especial = false;
						}

				// Antecipation do dash -----------
				if(dashantecipationtimer > 0){
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.SetActive(true);
				}
				if(dashantecipationtimer < 0){
					dashantecipationtimer = 0;
					dashantecipationeffect.SetActive(false);
				}

				// ------------Dash Controll-------------

				if (invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0) {
										energia -= Time.deltaTime * (float) gastoEnergy[2];

										Berserker = Berserkercooldown;
										dasheffectobj.SetActive (true);

										transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

												int dashattack = 0;

												 posplayer = Player.position;
												 newdist = Vector3.Distance (transform.position, posplayer);

												for (int i = 0; i < 11; i++) {
													Debug.DrawRay (targetray.position, InitialRotaion * raydist, Color.green);
													if (dashattack == 0) {
														if (Physics.Raycast (targetray.position, InitialRotaion, out hit, raydist, layermask)) {
															StartCoroutine (AttackPunch ());
															dashattack = 1;
														}
													}

													InitialRotaion = stepAngle * InitialRotaion;
												}
				}

							// Desliga o modo de invencibilidade
						if (pressed1 == false && especialtimer == 0) {
							dashtimer = -0.1f;
						}
						if (dashtimer < 0) {
							Berserker = 0;
							dasheffectobj.SetActive (false);
							wait = 0;
							dashtimer = 0;
						}

// ------------------ Especial --------------

						if (especialtimer > 0) {

							// For one second after Especial starts, the player can still turn
							// toward the stick.
							if(clossestenemyTime < 0){
								clossestenemyTime = 0;
							}
							if(clossestenemyTime > 0){
								clossestenemyTime -= Time.deltaTime;
								if (movement != Vector3.zero)
									transform.rotation = Quaternion.LookRotation (movement);
							}
							especialtimer -= Time.deltaTime;
							especial.especial = true;
							}
						if (especialtimer < 0) {
							atacando = false;
							especialtimer = 0;
							especial.especial = false;
							}

							// Aqui é ara desligar o invencibilidade de qualquer porra doida q aconteça

						if (Berserker > 0) {
							invuneravel = 0;
								Berserker -= Time.deltaTime;
							}
						if (Berserker < 0) {
								Berserker = 0;
							}

							// Backjump
						if (jumpbacktimer > 0) {
							jumpbacktimer -= Time.deltaTime;
							transform.Translate (-Vector3.forward * Time.deltaTime * speed);
						}
						if (jumpbacktimer < 0) {
							jumpbacktimer = 0;
						}

						} // Acaba aqui o CONTROLE do player
			} // Fim do IF q checa se o player está destruido ou não

				// Atacar e levar impacto
			if (movetoback > 0) {
				movetoback -= Time.deltaTime;
					transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
					
			}
			if (movetoback < 0) {
				movetoback = 0;
				
				GetComponent<CharacterAnimator> ().hit = false;
				GetComponent<CharacterAnimator> ().hit1 = false;
				GetComponent<CharacterAnimator> ().hitImpact = false;
					// As 3 animações de hit não ativam
			}

// ColInt1--------------------------------------------------

					//-----padrao
		if(control == true && destroyed == false && atacando == false && invuneravel == 0 && pressed == false &&
		   inattacktimer == 0 && dashantecipationtimer == 0){
				if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0){
				pressionaranalogico = true;
				release = 0;
				transform.Translate (Vector3.forward * speed * Time.deltaTime);
				} else {
				pressionaranalogico = false;
				}
			// Aqui fica o release do input analogico
		}
			// A release arms the 0.5 s slide effect once; release goes back to 0 only while the
			// stick is held, so the next release can fire again.
			if(release == 0){
				if(pressionaranalogico == false){
					releasetimer = 0.5f;
					release = 1;
				}
			}
			// The slide countdown pauses during attacks.
			if(inattacktimer == 0){
				if (releasetimer > 0) {
					slideeefect.SetActive (true);
					releasetimer -= Time.deltaTime;
				}
			}
			if (releasetimer < 0) {
				slideeefect.SetActive (false);
				releasetimer = 0;
			}
// ------------------------------------------

			// Aqui liga o rodar
		if (control == true && destroyed == false && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero) {
			transform.rotation = Quaternion.LookRotation (movement);
		}

	}


// UPDATE!!!!!!!--------------------------------------------------------------------------------------

	public void Update(){
		// Clears the kiblast flag even when destroyed or stunned, which the guarded block below
		// would skip.
		if (CrossPlatformInputManager.GetButtonUp ("Kiblast")) {
			pressed = false;
		}
		if (destroyed == false && invuneravel == 0) {

				//KeySolto
			if (CrossPlatformInputManager.GetButtonUp ("Dash")) {
				// A negative dashtimer makes FixedUpdate run its dash cleanup on the next step.
				dashtimer = -0.1f;
				pressed1 = false;
			}

			if (CrossPlatformInputManager.GetButtonUp ("Kiblast")) {
				pressed = false;
			}

			if (control && invuneravel == 0) {
					// KeyDown
				
				if (CrossPlatformInputManager.GetButtonDown ("Dash")) {
					// Button down starts the 0.3 s wind-up; the held check below starts the dash
					// timer.
					pressed1 = true;
					dashantecipationtimer = 0.3f;
				}

				// dashcontroll ---------
				if (dashtimer == 0) {
					if (energia > 0) {
						if (CrossPlatformInputManager.GetButton ("Dash")) {
								dashtimer = dashcooldown;
						} else {
							pressed1 = false;
						}
					}

				}

				// Attack combo--------
				if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0) {
					if (CrossPlatformInputManager.GetButtonDown ("Attack") || CrossPlatformInputManager.GetButton ("Attack")) {
							StartCoroutine (Combo ());
					}
				}




					//KB--------------
				if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0) {
						if(energia >= 20){
							if (CrossPlatformInputManager.GetButton ("Kiblast")) {
							charge = false;
							pressed = true;
							StartCoroutine (Kiblast ());
							}
					}
				}

				// Especial-------
				if (dashtimer == 0 && especialtimer == 0) {
						if(energia >= 50){
							if (CrossPlatformInputManager.GetButtonDown ("Especial")) {
							charge = false;
							StartCoroutine (Especial ());
							}
						}
				}

					
				if (CrossPlatformInputManager.GetButtonDown ("Pause")) {
					// Debug.Break pauses the editor player.
					Debug.Break ();
				}
			}
		}
	}




// Ontrigger ------------------------------------------StionTriger-----------------------------

		public IEnumerator OnTriggerEnter(Collider colliderTrigger){
			int hitsBefore = hits;
			// A DeadZone removes the player after one second regardless of life or stun.
			if (colliderTrigger.gameObject.tag == "DeadZone") {
				StartCoroutine (MenosVida ());
			}

			// LifeFruit
			if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit") {
				vida += 2;
			}
			if (invuneravel == 0) {
				// Punch hit: ignored during Berserker or scape time; removes control for one
				// second, then costs 4 guard and starts knockback. The ground effect spawns only
				// if the guard was already at or below 0.
				if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy") {
						control = false;
						combotimer = 0;

					if(resistencia <= 0){
							StartCoroutine(Groundeffect());
						}
					
						vida -= 1;
						hits += 1;
					GetComponent<CharacterAnimator>().hit1 = true;
					yield return new WaitForSeconds (1);
					control = true;
					resistencia -= 4;
					movetoback = movetobackcooldown [0];
				}

				// Kiblast hit: no control loss and only 1 guard; same ground-effect condition as
				// the punch.
				if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy") {
						if(resistencia <= 0){
							StartCoroutine(Groundeffect());
						}
					
						resistencia -= 1;
						vida -= 1;
						hits += 1;
					GetComponent<CharacterAnimator>().hit = true;
						movetoback = movetobackcooldown [0];
				}
				// Especial hit ignores Berserker and scape time, cancels every running action and
				// uses the longer knockback; here the ground effect spawns while guard is still
				// above 0.
				if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy") {
						dashtimer = 0;
						combotimer = 0;
						especialtimer = 0;
						kiblasttimer = 0;
						scapetimer = 0;
						pressed = false;
						pressed1 = false;
						dasheffectobj.SetActive (false);
						Berserker = 0;

					if(resistencia > 0){

						StartCoroutine(Groundeffect());
					}

						resistencia -= 4;
						vida -= 1;
						hits += 1;
					GetComponent<CharacterAnimator>().hitImpact = true;
						movetoback = movetobackcooldown [1];
				}
			}
			bool tookHit = hits > hitsBefore;
			yield return new WaitForSeconds (0.05f);
			if (tookHit) hits = 0;
	}

// Punch Combo

		public IEnumerator Combo(){
				combotimer = combocooldown;
				inattacktimer = combotimer;
				int randanim = 0;
					if (control == true && invuneravel == 0) {
						GameObject combo = Instantiate (comboObj, transform.position, target.transform.rotation) as GameObject;
						combo.transform.parent = transform;
					}
				for (int i = 0; i < 4; i++) {
					if (destroyed == false && invuneravel == 0) {

					speedbody.SetActive (false);
					//Response Punch Activate
					if (i == 0) {
							yield return new WaitForSeconds (0.1f);
							punchseffects [i].SetActive (true);
					}
					if (i == 1) {
							yield return new WaitForSeconds (0.1f);
							punchseffects [i].SetActive (true);
					}
					if (i == 2) {
							yield return new WaitForSeconds (0.1f);
							punchseffects [i].SetActive (true);
					}
					if (i == 3) {
							yield return new WaitForSeconds (0.1f);
							punchseffects [i].SetActive (true);
					}

						yield return new WaitForSeconds (0.1f);
						punchseffects [i].SetActive (false);
						Debug.Log(randanim);
				}
			}
			//Response Punch Desactivate
				speedbody.SetActive (true);
				randomattack = Random.Range (0, 4);
				yield return new WaitForSeconds (0.5f);
				atacando = false;
				wait = 0;
		}

// Punch

// Esse é antigo

		public IEnumerator Punchs(){
				// Spawns comboObj at the target's position, waits four times 0.2 s, then finishes
				// like Combo without touching the kick effects.
				combotimer = 0;
				int randanim = 0;

					if (control == true && invuneravel == 0) {
						GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;
						combo.transform.parent = transform;
					}
				for (int r = 0; r < 4; r++) {
					yield return new WaitForSeconds (0.2f);
					randanim = Random.Range (0, 4);
				
				}
				randomattack = Random.Range (0, 4);
				yield return new WaitForSeconds (0.5f);
				atacando = false;
				wait = 0;

			}

	/// <summary>
	/// Locks movement for the full cooldown, then fires; if control is lost or a stun is running at
	/// that moment, nothing spawns and no energy is spent.
	/// </summary>
	public IEnumerator Kiblast(){
				kiblasttimer = kiblastcooldown;
				inattacktimer = kiblastcooldown;
				yield return new WaitForSeconds (kiblastcooldown
				);
				if (control == true && invuneravel == 0) {
					Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
					energia -= (float) gastoEnergy[1];
				}
				randomattack = Random.Range (0, 4);
				wait = 0;
			}

	/// <summary>
	/// Berserker starts at once, so stuns are wiped during the one-second wind-up; then the
	/// speed-lines canvas is triggered, especialObj spawns and gastoEnergy[3] is paid under the
	/// same control and stun check.
	/// </summary>
	public IEnumerator Especial(){
			clossestenemyTime = 1;
				Berserker = Berserkercooldown;
				especialtimer = especialcooldown;
				inattacktimer = especialcooldown;
				yield return new WaitForSeconds (1);
				if (control == true && invuneravel == 0) {
				exCanvas.ExActive();
				Instantiate (especialObj, target.transform.position, target.transform.rotation);
					energia -= (float) gastoEnergy[3] ;
				}
				randomattack = Random.Range (0, 4);
				wait = 0;
			}

	/// <summary>
	/// After a one-second delay, arms Berserker and both dash and attack timers with dashcooldown.
	/// </summary>
	public IEnumerator Dash(){
				yield return new WaitForSeconds (1);
				Berserker = Berserkercooldown;
				dashtimer = dashcooldown;
				inattacktimer = dashcooldown;
			}

	/// <summary>
	/// Ends the dash at once and holds powerPunch on the animator for 0.5 s. dashObj spawns at the
	/// player facing the target, and afterPP starts the forward drift.
	/// </summary>
	public IEnumerator AttackPunch(){
				pressed1 = false;
				dashtimer = 0;
			GetComponent<CharacterAnimator>().powerPunch = true;
				if (control == true && invuneravel == 0) {
					Instantiate (dashObj, transform.position, target.transform.rotation);
				}

				afterPP = afterPPcooldown;
			yield return new WaitForSeconds(0.5f);
			GetComponent<CharacterAnimator>().powerPunch = false;
			atacipationactiontime = 0;
			atacando = false;
			wait = 0;
			dasheffectobj.SetActive (false);
			randomattack = Random.Range(0, 4);

			}

	/// <summary>
	/// Removes the whole player object one second after being started.
	/// </summary>
	public IEnumerator MenosVida(){
				yield return new WaitForSeconds (1);
				Destroy (gameObject);
			}

	/// <summary>
	/// Spawns groundeffect one second later, at wherever the player is by then.
	/// </summary>
	public IEnumerator Groundeffect(){
				
				yield return new WaitForSeconds (1);
				Instantiate (groundeffect, transform.position, transform.rotation);
			}
	}
