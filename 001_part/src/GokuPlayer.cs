/*
 * Runs a player fighter: Update reads buttons and only arms actions, by setting timers and
 * starting coroutines, while FixedUpdate runs those timers down each physics step and turns them
 * into movement, animation and effects. OnTriggerEnter applies damage by the name of the enemy
 * hitbox it touches. Most shared state is timers in seconds: above zero means an action is
 * running, and each block clamps it back to exactly zero, which other blocks test with == 0 to
 * mean free. Energy regenerates after a delay and pays for dash, ki blast and special. Resistance
 * drops with each hit, and a negative value starts a knockdown with invulnerability.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

[System.Serializable]
public class GokuPlayer : MonoBehaviour {
	#region Variables
	/// <summary>
	/// Master input gate. It is false for Start's first two seconds, after death and for one second
	/// after an ImpulsePunchEnemy hit; walking, turning and every action started in Update need it.
	/// </summary>
	public bool control;

	public bool atacando;
	/// <summary>
	/// Hit points: each enemy hit takes 1 and LifeFruit adds 2. FixedUpdate caps it at 6, and at 0
	/// or below it starts the destroy sequence.
	/// </summary>
	public int vida;
	/// <summary>
	/// Kept between 0 and 100 by FixedUpdate. A ki blast needs 20 to start, a special 50 and a dash
	/// just above 0.
	/// </summary>
	public float energia;
	/// <summary>
	/// Seconds still to wait below full energy before regeneration starts; reset to 3 each time it
	/// starts.
	/// </summary>
	public float delaytocharge;
	public bool charge;

	/// <summary>
	/// Costs: [1] per ki blast, [2] per second of dash and [3] per special, so the array needs at
	/// least four entries.
	/// </summary>
	public int[] gastoEnergy;

	public Transform Player;
	public Transform myTransform;
	public Animation anim;

	/// <summary>
	/// Seconds of invulnerability left. While above zero enemy hits are ignored, Update starts
	/// nothing and the hit clips move to high layers.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;

	/// <summary>
	/// Stagger meter, refilled to resistenciavalue. With resistenciavalue 10, three punches at 4
	/// each give 6, 2 and -2, and the negative value starts a knockdown.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;

	/// <summary>
	/// Knockdown clock, set to resistenciacooldown; the fall clip plays while it is between 1 and
	/// 3.
	/// </summary>
	public float recomporresisttimer;
	public float resistenciacooldown;

	public float speed;
	public float rotspeed;
	public float dashspeed;

	public GameObject target;
	public Transform targetray;
	public float raydist;

	/// <summary>
	/// Lock set by Combo, Kiblast and Especial. Walking, turning, the stop slide countdown and new
	/// combos or ki blasts wait for it to reach zero.
	/// </summary>
	public float inattacktimer;
	public float combotimer;
	public float combocooldown;

	public GameObject comboObj;

	/// <summary>
	/// Never counted down in this class. Above zero means a dash is armed, -0.1 is the stop signal,
	/// and zero means free.
	/// </summary>
	public float dashtimer;
	public float dashcooldown;

	public GameObject dashObj;
	public GameObject dasheffectobj;

	/// <summary>
	/// Seconds of forward drift at a third of speed after a PowerPunch.
	/// </summary>
	public float afterPP;
	public float afterPPcooldown;

	public float kiblasttimer;
	public float kiblastcooldown;

	public GameObject kiblastObj;

	/// <summary>
	/// While above zero the dash stop signal is held back and enemytarget.especial stays true.
	/// </summary>
	public float especialtimer;
	public float especialcooldown;

	public GameObject especialObj;

	/// <summary>
	/// Knockback seconds left: movetobackcooldown[0] after a punch or ki blast hit, [1] after a
	/// special hit, so that array needs two entries.
	/// </summary>
	public float movetoback;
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
	/// Super armor in seconds. While above zero it forces invulnerability off and weak hits are
	/// skipped, but ImpulseEspecialEnemy still lands and clears it. A dash refreshes it every step.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;

	/// <summary>
	/// Set once vida reaches 0 and never cleared in this class; MenosVida destroys the object a
	/// second later.
	/// </summary>
	public bool destroyed;
	public GameObject destroyedObj;

	public float dist;

	public float distMax;
	public float distMin;

	/// <summary>
	/// True from a ki blast until Kiblast is released; walking is blocked meanwhile.
	/// </summary>
	public bool pressed;
	/// <summary>
	/// Dash button state. Release, empty energy, a special hit and AttackPunch all clear it, and a
	/// dash only moves while it is true.
	/// </summary>
	public bool pressed1;

	public int randomattack;

	public LayerMask layermask;
	/// <summary>
	/// Step between the 11 dash search rays, so they cover 0 to 50 degrees from targetray's
	/// forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

	public Vector3 InitialRotaion;
	public Vector3 poss;

	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;

	/// <summary>
	/// Only its direction and whether it is zero are used.
	/// </summary>
	public Vector3 movement;

	public GameObject groundeffect;

	public GameObject[] punchseffects;

	public GameObject speedbody;

	/// <summary>
	/// Stop slide state: release is 0 only after a walking step, and letting go of the stick then
	/// arms releasetimer once.
	/// </summary>
	public bool pressionaranalogico;
	public float releasetimer;
	public int release;

	public GameObject slideeefect;

	/// <summary>
	/// 0.3 s dash wind-up; dash movement and walking wait for it to reach zero.
	/// </summary>
	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;

	public GameObject morteControll;

	public ExSpeedLines exCanvas;

	#endregion

	#region Start
	/// <summary>
	/// Looks up children of the object tagged Player by exact name, and a missing one throws here.
	/// punchseffects must already have four slots: 0 and 2 get the same PunchR object, 1 and 3 the
	/// same PunchL.
	/// </summary>
	IEnumerator Start () {
		exCanvas = GameObject.Find ("ExCanvas").gameObject.GetComponent<ExSpeedLines> ();
		energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		anim = GetComponent<Animation>();

		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find ("targetray(Player)").transform;

		dasheffectobj = Player.transform.Find ("DashNormal").gameObject;
		destroyedObj = Player.transform.Find ("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find ("antecipationDash").gameObject;

		slideeefect = Player.transform.Find ("effectslide").gameObject;

		if (speedbody == null) 
			speedbody = Player.transform.Find ("BodyNormal").gameObject;
		
		// punches para o combo se mover.
		punchseffects[0] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find ("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find ("Punchs1/PunchL").gameObject;

		punchseffects [0].SetActive (false);
		punchseffects [1].SetActive (false);

		resistencia = resistenciavalue;

		// In legacy Animation a higher layer wins. PowerPunch on 3 overrides walking, and dash_001
		// on -1 loses to clips on layer 0.
		anim ["PowerPunch"].layer = 3;
		destroyedObj.SetActive (false);

		dasheffectobj.SetActive (false);

		slideeefect.SetActive (false);

		dashantecipationeffect.SetActive (false);

		anim ["dash_001"].layer = -1;

		control = false;
		// The first two seconds run FixedUpdate with input off.
		yield return new WaitForSeconds (2);
		control = true;
	}
	#endregion

	#region Fixed Update
	public void FixedUpdate () {
		// Stores health and energy under the keys Vida and Energia every physics step.
		PlayerPrefs.SetInt ("Vida", vida);
		PlayerPrefs.SetFloat ("Energia", energia);

		myTransform = transform;

		// Pins the height and drops the x and z rotation parts each step, so the character stays
		// upright on a fixed plane.
		transform.position = new Vector3 (transform.position.x, -1.53f, transform.position.z);
		transform.rotation = new Quaternion (transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
		transform.rotation = new Quaternion (0, transform.rotation.y, transform.rotation.z, transform.rotation.w);

		// Working ray direction; it restarts from targetray.forward every step and is rotated in
		// place during the sweep.
		Vector3 direction = targetray.forward;
		RaycastHit hit = new RaycastHit ();

		float h = CrossPlatformInputManager.GetAxis ("Horizontal");
		float v = CrossPlatformInputManager.GetAxis ("Vertical");
		// In FixedUpdate Time.deltaTime is the fixed step. With speed 0 movement would always be
		// zero, so the character would never turn to the stick and the idle check would see no
		// input.
		movement = new Vector3 (h * Time.deltaTime * speed, 0, v * Time.deltaTime * speed);

		// This object needs a clossestenemy component: the ki blast and special blocks write its
		// especial flag with no null check.
		clossestenemy enemytarget = GetComponent<clossestenemy> ();

		// While invulnerable, the hit, fall and dash clips go to layers 9 and 10 so they play over
		// attacks and walking.
		if (invuneravel > 0) {
			anim ["caido_001"].layer =	9;
			anim ["HitImpact"].layer =	10;
			anim ["Hit"].layer =   		10;
			anim ["Hit_001"].layer =   	10;
			anim ["dash_001"].layer = 	10;
		}

		// The clamp further down sets invuneravel to 0 in the same step as the decrement, never
		// below, so this reset runs whenever it is not above zero.
		if (invuneravel <= 0) {
			anim ["caido_001"].layer =	0;
			anim ["HitImpact"].layer =	0;
			anim ["Hit"].layer =   		0;
			anim ["Hit_001"].layer =   	0;
			anim ["dash_001"].layer = 	-1;			
		}

		// Example: from 40 energy, 3 s of delay, then 60 / 7.5 = 8 s of charging to full. Ki blast
		// and special set charge false, which stops a charge, and the full 3 s wait starts again.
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
			energia += Time.deltaTime * 15 / 2;
		}

		if (energia > 100) {
			charge = false;
			energia = 100;
		}

		// A dash can drain energy below zero; clamping also clears pressed1, so the dash ends.
		if (energia < 0) {
			energia = 0;
			pressed1 = false;
		}

		// Runs on every step while vida is at or below zero, starting MenosVida each time until
		// the object is gone.
		if (vida <= 0) {
			StartCoroutine ("MenosVida");
			destroyed = true;
		}

		if (vida >= 6) {
			vida = 6;
		}



		if (destroyed) {
			control = false;
			anim.CrossFade ("HitImpact", 0.3f);
			destroyedObj.SetActive (true);
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}

		if (!destroyed) {
			dist = Vector3.Distance (myTransform.position, Player.position);

			#region Resistencia
			// Knockdown: refills the meter, starts the fall clock and grants invunecooldown
			// seconds of invulnerability.
			if (resistencia < 0) {
				Debug.Log ("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}

			if (recomporresisttimer > 0) {
				if (recomporresisttimer > 1 && recomporresisttimer < 3) {
					anim.CrossFade ("caido_001", 0.3f);
				}
				recomporresisttimer -= Time.deltaTime;
			}

			if (recomporresisttimer < 0) {
				recomporresisttimer = 0;
			}
			#endregion

			#region InAttack
			// Invulnerability cancels the attack flag and the run clip, and its last second plays
			// the get-up clip.
			if (invuneravel > 0) {
				atacando = false;
				anim.Stop ("dash_001");
				invuneravel -= Time.deltaTime;
			}

			if (invuneravel < 0) {
				invuneravel = 0;
			}

			if (invuneravel > 0 && invuneravel < 1) {
				anim.CrossFade ("levantar", 0.3f);
			}

			#endregion

			// Outside the control check, so the PowerPunch drift goes on while input is off.
			if (afterPP > 0) {
				anim.Stop ("dash_001");

				transform.Translate (Vector3.forward * speed / 3* Time.deltaTime);
				afterPP -= Time.deltaTime;
			}

			if (afterPP < 0) {
				afterPP = 0;
			}


			// Every timer in this block holds its value while control is false and resumes when
			// control returns.
			if (control) {
				#region Timerattack

				if (inattacktimer > 0) {
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0) {
					inattacktimer = 0;
				}

				#endregion

				#region Combo


				// While invulnerable, combotimer holds, so a hit pauses the combo drift.
				if (invuneravel == 0 && combotimer > 0) {
					anim.Stop ("dash_001");
					transform.Translate (Vector3.forward * speed / 3 * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}

				if (combotimer < 0) {
					combotimer = 0;
				}

				#endregion

				#region KiBlast

				// During a ki blast the stick turns the character but does not move it.
				if (kiblasttimer > 0) {
					if (movement != Vector3.zero) {
						transform.rotation = Quaternion.LookRotation (movement);
					}

					kiblasttimer -= Time.deltaTime;
					enemytarget.especial = true;
				}

				if (kiblasttimer < 0) {
					atacando = false;
					kiblasttimer = 0;
					enemytarget.especial = false;
				}

				#endregion

				#region Dash antecipação

				if (dashantecipationtimer > 0) {
					anim.CrossFade ("dashantecipation", 0.3f);
					anim ["dashantecipation"].speed = 1;

					anim.Stop ("pose_005");
					dashantecipationtimer -= Time.deltaTime;

					dashantecipationeffect.SetActive (true);
				}

				if (dashantecipationtimer < 0) {
					dashantecipationtimer = 0;
					dashantecipationeffect.SetActive (false);
				}

				#endregion

				#region Dash

				// Runs only when not invulnerable, Dash still held, a dash armed and the wind-up
				// over. Berserker is refreshed every step, so a dash keeps super armor.
				if (invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0) {
					energia -= Time.deltaTime * gastoEnergy [2];
					anim.Stop ("pose_005");
					Berserker = Berserkercooldown;

					dasheffectobj.SetActive (true);

					transform.Translate (Vector3.forward * Time.deltaTime * (dashspeed));
					// aplica a annimation de correr;
					if (!atacando)
						anim.CrossFade ("dash_001", 0.3f);
					// The 11 rays go out 5 degrees apart against layermask. k lets only the first
					// ray that hits start AttackPunch in this step.
					int k = new int ();
					posplayer = Player.position;
					newdist = Vector3.Distance (transform.position, posplayer);

					// raycast que verifica onde o inimigo esta a altura que o goku esta deixando o player auto focus

					for (int i = 0; i < 11; i++) {
						Debug.DrawRay (targetray.position, direction * raydist, Color.green);

						if (k == 0) {
							if (Physics.Raycast (targetray.position, direction, out hit, raydist, layermask)) {
								anim.Stop ("dash_001");
								StartCoroutine ("AttackPunch");
								k = 1;
							}
						}

						direction = stepAngle * direction;
					}
				}
					
				// -0.1 is a stop signal. The dashtimer < 0 check below turns it into a full reset
				// of the dash state, including Berserker and the trail effect. It waits while a special
				// runs, which keeps its Berserker.
				if (!pressed1 && especialtimer == 0) {
					dashtimer = -0.1f;
				}
				// acaba a contagem para conseguir andar
				if (dashtimer < 0) {
					Berserker = 0;
					dasheffectobj.SetActive (false);
					wait = 0;
					dashtimer = 0;
				}
					


				#endregion

				#region Especial


				if (especialtimer > 0) {
					// The stick turns the character only in the special's first second: with
					// especialcooldown 3, only while the timer is above 2.
					if (especialtimer <= especialcooldown - 1) {
					} else if (movement != Vector3.zero) {
						transform.rotation = Quaternion.LookRotation (movement);
					}

					especialtimer -= Time.deltaTime;
					enemytarget.especial = true;
				}

				if (especialtimer < 0) {
					atacando = false;
					especialtimer = 0;
					enemytarget.especial = false;
				}

				#endregion

				#region Berserker
				// Forcing invulnerability to zero also lets Update start actions during Berserker.
				if (Berserker > 0) {
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}

				if (Berserker < 0) {
					Berserker = 0;
				}
				#endregion

				#region jumpback
				if (jumpbacktimer > 0) {
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade ("jumpBack", 0.3f);
					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}

				if (jumpbacktimer < 0) {
					jumpbacktimer = 0;
				}
				#endregion

			}
		}

		#region movetoback
		// Outside the control and destroyed checks, so knockback moves the character even with
		// input off.
		if (movetoback > 0) {
			anim.Stop ("dash_001");
			movetoback -= Time.deltaTime;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);

		}

		if (movetoback < 0) {
			movetoback = 0;
		}
		#endregion

		#region Caminhar
		// Routation
		if (control) {
			// Walking needs every lock clear, then moves along the current facing, which the
			// Rotation block turns toward the stick.
			if (!destroyed) {
				if (!atacando) {
					if (invuneravel == 0) {
						if (!pressed) {
							if (inattacktimer == 0) {
								if (dashantecipationtimer == 0) {
									if (CrossPlatformInputManager.GetAxis ("Horizontal") != 0 || CrossPlatformInputManager.GetAxis ("Vertical") != 0) {
										pressionaranalogico = true;
										release = 0;
										transform.Translate (Vector3.forward * speed * Time.deltaTime);
										anim.Stop ("pose_005");
										anim.Stop ("levantar");

										// After a PowerPunch the run clip waits until afterPP
										// ends.
										if (afterPP == 0) {
											anim.CrossFade ("dash_001", 0.3f);
										}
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

		#endregion

		#region Parar dash

		// One release of the stick arms one 0.5 s stop slide.
		if (release == 0) {
			if (!pressionaranalogico) {
				releasetimer = 0.5f;
				release = 1;
			}
		}

		// The slide countdown pauses during an attack lock. The braking clip plays at triple speed
		// only when no dash is armed.
		if (inattacktimer == 0) {
			if (releasetimer > 0) {
				slideeefect.SetActive (true);
				anim.Stop ("dash_001");
				if (dashtimer == 0) {
					anim.CrossFade ("dashStopGround", 0.3f);
					anim ["dashStopGround"].speed = 3;
				}
				releasetimer -= Time.deltaTime;
			}
		}

		if (releasetimer < 0) {
			slideeefect.SetActive (false);
			releasetimer = 0;
		}

		#endregion



		#region Rotation
		if (control) {
			if (!destroyed && invuneravel == 0 && inattacktimer == 0) {
				if (movement != Vector3.zero) {
					transform.rotation = Quaternion.LookRotation (movement);
				}
			}
		}

		#endregion

		#region Idle

		// The idle pose needs no stick input and every action timer at zero.
		if (movement == Vector3.zero && !destroyed && invuneravel == 0) {
			if (inattacktimer == 0) {
				if (dashtimer == 0 && kiblasttimer == 0 && especialtimer == 0 && combotimer == 0 && releasetimer == 0) {
					anim.Stop ("dash_001");
					anim.CrossFade ("pose_005");
				}
			}
		}
		#endregion
	}
	#endregion

	#region Update
	/// <summary>
	/// The zero checks on dashtimer, inattacktimer and each action's own timer keep one action from
	/// starting over another.
	/// </summary>
	public void Update () {

		if (CrossPlatformInputManager.GetButtonUp ("Kiblast")) {
			pressed = false;
		}

		if (!destroyed && invuneravel == 0) {

			if (CrossPlatformInputManager.GetButtonUp ("Dash")) {
				dashtimer = -0.1f;
				pressed1 = false;
			}
		}

		if (!destroyed) {
			if (control && invuneravel == 0) {

				#region Dash
				//DASH			
				//Atacipação Dash
				if (CrossPlatformInputManager.GetButtonDown ("Dash")) {
					// GetButton is also true in this frame, so the block below arms dashtimer at
					// once if there is energy; FixedUpdate waits out the wind-up.
					pressed1 = true;
					dashantecipationtimer = 0.3f;

				}

				//Start dash
				if (dashtimer == 0) {
					if (energia > 0) {
						if (CrossPlatformInputManager.GetButton ("Dash")) {
							dashtimer = dashcooldown;
						} else
							pressed1 = false;
					}
				}
				#endregion

				#region Attack
				//ATTACK COMBO 

				if (dashtimer == 0) {
					if (inattacktimer == 0) {
						if (combotimer == 0) {
							// Combo sets combotimer and inattacktimer before its first wait, so
							// holding Attack chains combos without double starts; a combocooldown
							// of 0 would start one every frame.
							if (CrossPlatformInputManager.GetButtonDown ("Attack") || CrossPlatformInputManager.GetButton ("Attack")) {
								StartCoroutine ("Combo");
							}
						}
					}
				}
				#endregion

				#region Kiblast
				//KIBALST
				if (dashtimer == 0) {
					if (inattacktimer == 0) {
						if (kiblasttimer == 0) {
							// Kiblast sets its timers before its first wait, so holding the button
							// fires again only after both clear.
							if (energia >= 20) { //20

								if (CrossPlatformInputManager.GetButton ("Kiblast")) {
									charge = false;
									pressed = true;
									StartCoroutine ("Kiblast");
								}
							}
						}
					}
				}
				#endregion

				#region Especial
				//Especial
				if (dashtimer == 0) {
					if (especialtimer == 0) {
						// Needs 50 energy to start, but gastoEnergy[3] is only taken a second
						// later, and only if the character still has control and is not
						// invulnerable.
						if (energia >= 50) { //50
							if (CrossPlatformInputManager.GetButtonDown ("Especial")) {
								charge = false;
								StartCoroutine ("Especial");
							}
						}
					}
				}
				#endregion

				#region MUditar
				// Debug.Break pauses the Editor.
				if (CrossPlatformInputManager.GetButtonDown ("Pause")) {
					Debug.Break ();
				}
				#endregion
			}
		}



	}

	#endregion

	#region Colliders
	/// <summary>
	/// Unity runs this trigger handler as a coroutine. hits lets at most one damage branch apply
	/// per contact. DeadZone and LifeFruit are handled even while invulnerable.
	/// </summary>
	public IEnumerator OnTriggerEnter (Collider colliderTrigger) {
		int hits = new int ();
		// Colisão para interação com o mundo dos players
		if (colliderTrigger.gameObject.tag == "DeadZone") {
			StartCoroutine ("MenosVida");
		}
		#region Frutas
		// Colisão para interação com as frutas do mundo
		if (hits == 0) {
			if (colliderTrigger.gameObject.name == "LifeFruit") {
				vida += 2;
			}
		}
		#endregion

		if (invuneravel == 0) {

			#region MEUS ATQUES

			#region ataques fracos
			if (Berserker == 0 && scapetimer == 0) {
				// segundo golpe do combo, nao muda a intensidade do impacto para nao ser muito desequilibrado;
				if (hits == 0) {
					// Control goes at once and vida drops, but resistance and knockback come only
					// after the one second wait. hits is already 1 by then, so the branches below
					// are skipped.
					if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy") {
						control = false;
						combotimer = 0;
						if (resistencia > 0) {
							anim.CrossFade ("Hit_001", 0.3f);	
						}

						// At zero or less the pre-fall clip plays. The knockdown itself starts
						// when FixedUpdate sees the meter below zero.
						if (resistencia <= 0) {
							anim.CrossFade ("caidopreaction", 0.3f);	
							StartCoroutine ("Groundeffect");
						}

						vida -= 1;
						hits++;
						yield return new WaitForSeconds (1);
						control = true;
						resistencia -= 4;
						movetoback = movetobackcooldown [0];
					}
				}
			}
			#endregion

			#region ataques de longa distancia

			if (Berserker == 0 && scapetimer == 0) {
				// Kiblast
				if (hits == 0) {
					// A ki blast hit leaves control on and takes only 1 resistance.
					if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy") {
						if (resistencia > 0) {
							anim.CrossFade ("Hit");
						}

						if (resistencia <= 0) {
							anim.CrossFade ("caidopreaction", 0.3f);	
							StartCoroutine ("Groundeffect");
						}

						resistencia -= 1;
						vida -= 1;
						hits++;
						movetoback = movetobackcooldown [0];
					}
				}
			}


			#endregion

			#region ataques fortes
			if (hits == 0) {
				// Especial
				if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy") {
					// A special hit cancels every running action, the dash and Berserker.
					dashtimer = 0;
					combotimer = 0;
					especialtimer = 0;
					kiblasttimer = 0;
					scapetimer = 0;
					pressed = false;
					pressed1 = false;
					dasheffectobj.SetActive (false);
					Berserker = 0;
					if (resistencia > 0) {
						anim.CrossFade ("HitImpact", 0.3f);
						StartCoroutine ("Groundeffect");
					}

					resistencia -= 4;
					vida -= 1;
					hits++;
					movetoback = movetobackcooldown [1];
				}
			}
			#endregion

			#endregion

		}
	}
	#endregion

	#region Combo
	/// <summary>
	/// Spawns comboObj as a child at the target marker, then four alternating punches at 5x speed,
	/// each 0.1 s before and 0.1 s after its effect shows. While destroyed or invulnerable, steps
	/// are skipped without waiting, so a full combo lasts 0.8 s plus the final 0.5 s.
	/// </summary>
	public IEnumerator Combo () {

		// Roda nas Skills Basicas de attack 
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = new int();
		if (control) {
			if (invuneravel == 0) {

				// PARTICULA -- SOCO
				GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation);
				combo.transform.parent = transform;
			}
		}

		for (int i = 0; i < 4; i++) {
			if (!destroyed) {
				if (invuneravel == 0) {
					speedbody.SetActive (false);

					if (i == 0) {
						anim.Play ("SocoR_001", PlayMode.StopAll);
						anim ["SocoR_001"].speed = 5;
						yield return new WaitForSeconds (0.1f);
						punchseffects [i].SetActive (true);
					}
					if (i == 1) {
						anim.Play ("SocoL_001", PlayMode.StopAll);
						anim ["SocoL_001"].speed = 5;
						yield return new WaitForSeconds (0.1f);
						punchseffects [i].SetActive (true);
					}
					if (i == 2) {
						anim.Play ("SocoR_001", PlayMode.StopAll);
						anim ["SocoR_001"].speed = 5;
						yield return new WaitForSeconds (0.1f);
						punchseffects [i].SetActive (true);
					}
					if (i == 3) {
						anim.Play ("SocoL_001", PlayMode.StopAll);
						anim ["SocoL_001"].speed = 5;
						yield return new WaitForSeconds (0.1f);
						punchseffects [i].SetActive (true);
					}
					yield return new WaitForSeconds (0.1f);
					punchseffects[i].SetActive (false);
					Debug.Log (randanim);
				}
			}
		}

		// speedbody comes back even when steps were skipped.
		speedbody.SetActive (true);
		//Final -- SOCO
		randomattack = Random.Range (0, 4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}
	#endregion

	#region Punchs
	/// <summary>
	/// Four random strikes 0.2 s apart, with no lock timers set. randanim starts at 0, so the first
	/// is always SocoR; Random.Range(0, 4) picks 0 to 3 for the rest.
	/// </summary>
	public IEnumerator Punchs () {

		// Roda nas Skills Basicas limpas
		combotimer = 0;
		int randanim = new int ();
		if (control) {
			if (invuneravel == 0) {
				// PARTICULAS
				GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation);
				combo.transform.parent = transform;
			}
		}

		for (int i = 0; i < 4; i++) {

			if (randanim == 0) {
				anim.CrossFade ("SocoR");
				anim ["SocoR"].speed = 5;
			}
			if (randanim == 1) {
				anim.CrossFade ("SocoL");
				anim ["SocoL"].speed = 5;
			}
			if (randanim == 2) {
				anim.CrossFade ("ChuteR");
				anim ["ChuteR"].speed = 5;
			}
			if (randanim == 3) {
				anim.CrossFade ("ChuteL");
				anim ["ChuteL"].speed = 5;
			}

			yield return new WaitForSeconds (0.2f);
			randanim = Random.Range (0, 4);
		}

		//Final
		randomattack = Random.Range (0, 4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}
	#endregion

	#region Kiblast
	/// <summary>
	/// The blast spawns only after kiblastcooldown seconds, so a hit during the wind-up cancels it
	/// and no energy is spent.
	/// </summary>
	public IEnumerator Kiblast () {

		anim.CrossFade ("Kiblast", 0.3f);
		anim ["Kiblast"].speed = 1;

		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;

		yield return new WaitForSeconds (kiblastcooldown);

		if (control) {
			if (invuneravel == 0) {
				GameObject kiblastinstance = Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
				energia -= gastoEnergy [1];
			}
		}

		//Final
		randomattack = Random.Range (0, 4);
		wait = 0;
	}
	#endregion

	#region Especial
	/// <summary>
	/// Berserker starts at once, so the wind-up has super armor. The beam, exCanvas.ExActive and
	/// the cost come a second later under the same checks.
	/// </summary>
	public IEnumerator Especial () {

		Berserker = Berserkercooldown;

		anim.CrossFade ("Kameha", 0.3f);
		anim ["Kameha"].speed = 2;

		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds (1);
		if (control) {
			if (invuneravel == 0) {
				exCanvas.ExActive ();
				GameObject especialinstance = Instantiate (especialObj, target.transform.position, target.transform.rotation);
				energia -= gastoEnergy [3];
			}
		}
		//Final
		randomattack = Random.Range (0, 4);
		wait = 0;
	}
	#endregion

	#region Dash
	/// <summary>
	/// After a one second delay, arms a dash with super armor and sets the lock timers like the
	/// other actions.
	/// </summary>
	public IEnumerator Dash () {
		yield return new WaitForSeconds (1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	#endregion

	#region AttackPunch
	/// <summary>
	/// Started by the dash ray hit. Clearing pressed1 and dashtimer ends the dash, and FixedUpdate
	/// turns that into the -0.1 reset unless a special is running.
	/// </summary>
	public IEnumerator AttackPunch () {

		pressed1 = false;

		dashtimer = 0;

		anim.CrossFade ("PowerPunch");
		anim ["PowerPunch"].speed = 2;

		if (control) {
			if (invuneravel == 0) {
				GameObject dashinstance = Instantiate (dashObj, target.transform.position, target.transform.rotation);
			}
		}

		afterPP = afterPPcooldown;


		yield return new WaitForSeconds (0.5f);
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.SetActive (false);
		randomattack = Random.Range (0, 4);
	}
	#endregion

	#region Colliders
	/// <summary>
	/// Destroys this object one second after it starts.
	/// </summary>
	public IEnumerator MenosVida () {
		yield return new WaitForSeconds (1);
		Destroy (gameObject);
	}
	#endregion

	#region ground Destroy
	/// <summary>
	/// Spawns groundeffect one second later, at the position the character has then, not parented
	/// to it.
	/// </summary>
	public IEnumerator Groundeffect () {
		yield return new WaitForSeconds (1);
		GameObject combo = Instantiate (groundeffect, transform.position, transform.rotation);
	}
	#endregion
}
