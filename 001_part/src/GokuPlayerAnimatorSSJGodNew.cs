/*
 * Runs a player fighter. Start looks up effect objects under the "Player"-tagged object and holds
 * control off for two seconds. Update reads button edges for Dash, Attack, Kiblast, Especial and
 * Charge, then starts timers or coroutines. FixedUpdate counts those timers down, moves and turns
 * the body, recharges energy, runs the transformation, and copies its state into CharacterAnimator
 * for animation. OnTriggerEnter applies damage and knockback from enemy impulse objects it
 * recognises by name. Most actions share float timers: a positive value means the action is
 * running, and a value pushed below zero is a one-step signal that is cleared back to zero along
 * with its effects.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class GokuPlayerAnimatorSSJGodNew : MonoBehaviour {

	/// <summary>
	/// Gates input, walking and the action timers inside FixedUpdate. It is false for two seconds
	/// after Start and is switched off while falling or destroyed.
	/// </summary>
	public bool control = false;

	public bool atacando;

	/// <summary>
	/// Health. FixedUpdate caps it at 6, a LifeFruit adds 2, and at 0 or below the object is marked
	/// destroyed and removed a second later.
	/// </summary>
	public int vida;

	/// <summary>
	/// Kept between 0 and 100 by FixedUpdate. Kiblast needs at least 20 and Especial needs at least
	/// 50.
	/// </summary>
	public float energia;

	/// <summary>
	/// Seconds that energia must stay below 100 without charging before recharge starts. It is
	/// reset to 3 each time recharge begins.
	/// </summary>
	public float delaytocharge;

	public bool charge;

	/// <summary>
	/// Energy costs, indexed 1 for each kiblast shot, 2 for each second of dash and 3 for each
	/// special.
	/// </summary>
	public int[] gastoEnergy;

	public Transform Player;

	public Transform myTransform;

	public Animator anim;

	/// <summary>
	/// Invulnerability countdown started when the guard breaks. While it is positive, most input
	/// and movement is blocked and atacando is forced false. A running Berserker holds it at zero.
	/// </summary>
	public float invuneravel;

	public float invunecooldown;

	/// <summary>
	/// Guard points. A punch takes 4, a kiblast 1 and a special 4. Once the value drops below zero,
	/// FixedUpdate refills it from resistenciavalue and starts both recomporresisttimer and
	/// invuneravel.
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
	/// While positive, this blocks walking, turning toward the stick and starting new attacks.
	/// Combo, Kiblast and Especial all set it.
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
	/// Knockback seconds. While positive, the body is pushed backward by movetobackforce even
	/// without control. When it crosses below zero, the hit flags are cleared.
	/// </summary>
	public float movetoback;

	/// <summary>
	/// Index 0 is the knockback for punch and kiblast hits; index 1 is for special hits.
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
	/// While positive, it keeps invuneravel at zero and lets punch and kiblast hits pass without
	/// effect. Dash and the specials refill it.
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
	/// A 5 degree turn about the up axis. The dash applies it between each of its 11 rays, giving a
	/// fan from 0 to 50 degrees off targetray.forward.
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

	/// <summary>
	/// True while the stick is moved. Letting go arms releasetimer for 0.5 s of slide effect, and
	/// release latches so this happens once per let-go.
	/// </summary>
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

	//TransformSS1
	//TRASNFORM

	public bool transformado;

	/// <summary>
	/// Set to 10 on transforming but reduced at half of real time, so the form lasts about 20
	/// seconds.
	/// </summary>
	public float transformTime;

	public bool transformCharging;

	/// <summary>
	/// Fills at 30 per second while Charge is held, so it goes from 0 to 100 in about 3.3 s. The
	/// transformation checks for exactly 100, which the clamp to 100 provides.
	/// </summary>
	public float transformEnergia;



	public GameObject TransformEffects;

	public GameObject transformBody;
	/// <summary>
	/// Counts seconds without charging. After 10 seconds, transformEnergia drains at 15 per second.
	/// </summary>
	public float transformDegreaseDelay;
	/// <summary>
	/// Full charge must be held for more than 1 second before the transformation fires.
	/// </summary>
	public float transformActiveDelay;

	public bool pressed2;

	/// <summary>
	/// Non-zero for 0.05 s after a registered hit, so overlapping triggers in that window deal no
	/// further damage.
	/// </summary>
	public int hits;

	public LayerMask layermask2;
	public GameObject[] attack;
	public float raydist2;
	public Quaternion stepAngle2;
	public GameObject destroymagia;
	public GameObject effect;

	/// <summary>
	/// While positive, reflect is true and CharacterAnimator's combo timer slot is shown as 0.
	/// </summary>
	public float reflecttime;
	public float reflectcooldown;
	public bool reflect;
	public GameObject[] reflectpoints;

	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;

	/// <summary>
	/// A latch that lets RockCrushHitImpact spawn once per knockback. It is reset when movetoback
	/// ends.
	/// </summary>
	public int callrockcrush;

	/// <summary>
	/// Set by touching a DeadZone. It removes control and tilts the body into a tumble each physics
	/// step.
	/// </summary>
	public bool caindo;

	public Vector3 caindoRotation;

	/// <summary>
	/// 0 means not yet chosen, 1 means tumble forward and 2 means tumble backward. It is fixed on
	/// the first falling step.
	/// </summary>
	public int caidoDirection;

	/// <summary>
	/// Both sweep steps are assigned at construction, so the ray fans have their rotation before
	/// any Update runs.
	/// </summary>
	public GokuPlayerAnimatorSSJGodNew()
	{
		stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
		stepAngle2 = Quaternion.AngleAxis(5f, Vector3.up);
	}

	// Use this for initialization
	public virtual System.Collections.IEnumerator Start () {
		// Start runs as a coroutine. Every lookup below needs the named children to exist under
		// the Player object, or .gameObject throws.
		exCanvas = GameObject.Find ("ExCanvas").gameObject.GetComponent<ExSpeedLines> ();
		energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag ("Player").transform;

		anim = GetComponent<Animator>();

		target = Player.transform.Find ("target(Player)").gameObject;

		targetray = Player.transform.Find ("targetray(Player)").transform;

		dasheffectobj = Player.transform.Find ("DashNormal").gameObject;
		dasheffectobj2 = Player.transform.Find ("DashNormal2").gameObject;

		destroyedObj = Player.transform.Find ("DestroyedImpulse").gameObject;

		dashantecipationeffect = Player.transform.Find ("antecipationDash").gameObject;

		slideeefect = Player.transform.Find ("effectslide").gameObject;

		if(speedbody==null)speedbody=Player.transform.Find ("BodyNormal").gameObject;

		// The inspector arrays must already have at least 4 punch slots and 3 reflect slots. Slots
		// 2 and 3 find the same two objects as 0 and 1, so the four combo hits alternate right and
		// left.
		punchseffects[0] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find ("Punchs1/PunchL").gameObject;

		punchseffects[2] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find ("Punchs1/PunchL").gameObject;

		punchseffects[0].active = false;
		punchseffects[1].active = false;

		reflectpoints[0] = Player.transform.Find ("target(Reflect)/Left").gameObject;
		reflectpoints[1] = Player.transform.Find ("target(Reflect)/Right").gameObject;
		reflectpoints[2] = Player.transform.Find ("target(Reflect)/Front").gameObject;

		// The guard starts full. Only later hits lower it.
		resistencia = resistenciavalue;

		destroyedObj.active=false;

		dasheffectobj.active = false;
		dasheffectobj2.active = false;

		slideeefect.active = false;

		dashantecipationeffect.active = false;

		TransformEffects.active = false;
		control = false;
		// Input stays off for the first two seconds of the scene.
		yield return new WaitForSeconds (2);
		control = true;
	}
	
	public virtual void FixedUpdate () {

		// ovj is true, so the test destroyed==ovj below is just destroyed being true.
		bool ovj=true;

		// The animator slots are written before this step changes anything, so the animator sees
		// last step's values. Slot 1 is overwritten with 0 further down while reflecting, and
		// slots 8 and 9 both carry movetoback.
		GetComponent<CharacterAnimator> ().timers [1] = combotimer;

		GetComponent<CharacterAnimator> ().timers [2] = dashtimer;

		GetComponent<CharacterAnimator> ().timers [3] = kiblasttimer;

		GetComponent<CharacterAnimator> ().timers [4] = especialtimer;

		GetComponent<CharacterAnimator> ().timers [5] = dashantecipationtimer;

		GetComponent<CharacterAnimator> ().timers [6] = recomporresisttimer;

		GetComponent <CharacterAnimator>().timers [7] = movement.magnitude;

		GetComponent <CharacterAnimator>().analogicoprecionado = pressionaranalogico;

		GetComponent<CharacterAnimator> ().timers [8] = movetoback;

		GetComponent<CharacterAnimator> ().timers [9] = movetoback;

		GetComponent <CharacterAnimator>().dashprecionado = pressed1;

		GetComponent <CharacterAnimator>().kiblastprecionado = pressed;

		GetComponent <CharacterAnimator>().chargePressionado = transformCharging;

		GetComponent <CharacterAnimator>().transformado = transformado;

		GetComponent <CharacterAnimator>().reflect = reflect;

		// Health and energy are stored in PlayerPrefs on every physics step.
		PlayerPrefs.SetInt ("Vida", vida);
		PlayerPrefs.SetFloat ("Energia", energia);

		myTransform = transform;

		// Pins the body to the ground height unless it is falling.
		if (caindo==false) {
			float groundHeight = -1.53f;
			Vector3 groundPosition = transform.position;
			groundPosition.y = groundHeight;
			transform.position = groundPosition;
		}

		// Zeroes the raw x and z quaternion components, not Euler angles. A pure yaw rotation
		// already has both at zero, so turning is kept.
		float rotZ = 0;
		Quaternion t = transform.rotation;
		t.z = rotZ;
		transform.rotation = t;

		float u = 0;
		Quaternion t2 = transform.rotation;
		t2.x = u;
		transform.rotation = t2;

		// The tumble direction is decided once. With no knockback running it tips toward
		// caindoRotation.x and moves forward. With knockback or when destroyed, movetoback is held
		// at 1 so the body keeps sliding back while tipping the other way.
		if (caindo == true) {

			control = false;

			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;

			if (movetoback == 0) {
				if (caidoDirection == 0) caidoDirection = 1;
				if (caidoDirection == 1) {
					float angleX= Mathf.Lerp (transform.eulerAngles.x, caindoRotation.x, (Time.deltaTime * speed)/2);

					transform.eulerAngles = new Vector3(angleX,transform.eulerAngles.y,transform.eulerAngles.z);
					transform.Translate (Vector3.forward * Time.deltaTime * speed);
				}
			}
			if (movetoback > 0 || destroyed==ovj) {
				if (caidoDirection == 0) caidoDirection = 2;

				if (caidoDirection == 2) {
					movetoback = 1;
					float angleX= Mathf.LerpAngle (transform.eulerAngles.x, -caindoRotation.x, (Time.deltaTime * speed)/2);

					transform.eulerAngles = new Vector3(angleX,transform.eulerAngles.y,transform.eulerAngles.z);
					transform.Translate (Vector3.back * Time.deltaTime * speed);
				}
			}
		}





		Vector3 direction = targetray.forward;
		RaycastHit hit;

		// movement already includes deltaTime and speed. It is used only for facing and, through
		// its magnitude, for the animator.
		float horizontal = CrossPlatformInputManager.GetAxis ("Horizontal");
		float vertical = CrossPlatformInputManager.GetAxis ("Vertical");
		movement = new Vector3 (horizontal * Time.deltaTime * speed, 0, vertical * Time.deltaTime * speed);




		clossestenemy clossest = GetComponent<clossestenemy> ();



		if (reflecttime > 0) {
			reflecttime -= Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator> ().timers [1] = 0;
		}
		if (reflecttime < 0) {
			reflecttime = 0;
			reflect = false;
		}



		PlayerPrefs.SetFloat ("TransformEnergia", transformEnergia);

		//Cargar Energia

		if (charge == false && energia < 100) {
			delaytocharge -= Time.deltaTime;

			if (delaytocharge < 0) {
				charge = true;
				delaytocharge = 3;
			}
		}

		if (charge == true) {
			energia += Time.deltaTime * 15 / 2;
		}

		if (energia > 100) {
			charge = false;
			energia = 100;
		} 

		// Running out of energy also drops the dash button state, so the dash stops.
		if (energia < 0) {
			energia = 0;
			pressed1 = false;
		}


		//vida

		if (vida <= 0) {
			StartCoroutine (MenosVida ());
			destroyed = true;
		}

		if (vida >= 6) {
			vida = 6;
		}

		//destruido

		if (destroyed == true)
		{
			control = false;

			destroyedObj.active=true;


			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);

		}
		//andar

		if (destroyed == false) {

			dist = Vector3.Distance (myTransform.position, Player.position);

			// Guard break: the guard refills at once and invulnerability starts. While that lasts,
			// hits are ignored and most actions are blocked.
			if (resistencia < 0) {
				Debug.Log ("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}

			if (recomporresisttimer > 0) recomporresisttimer -= Time.deltaTime;
			if (recomporresisttimer <= 0) recomporresisttimer = 0;

			if (invuneravel > 0) {
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel <= 0) invuneravel = 0;


			//AfterPP

			if (afterPP > 0) {
				transform.Translate (Vector3.forward * speed/3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if (afterPP <= 0) afterPP = 0;

			if (control == true) {

				if (transformEnergia > 100) transformEnergia = 100;
				if (transformEnergia < 0) transformEnergia = 0;

				//TransformationSS

				if (transformado == false) {
					// With Charge held and energy at exactly 100, the hold must last over one more
					// second. Then the form starts for 10 timer units and Transformation enables
					// TransformationControl.
					if (transformCharging==true) {
						if (transformEnergia == 100) {
							transformActiveDelay += Time.deltaTime;
							if (transformActiveDelay > 1) {
								GetComponent<CharacterAnimator> ().chargeRelease = true;
								transformado = true;
								transformTime = 10;
								StartCoroutine (Transformation ());
							}	
						}
					} else transformActiveDelay = 0;
				}

				if (transformado == false && transformCharging == true) {
					transformEnergia += Time.deltaTime * 30;
					transformDegreaseDelay = 0;
					TransformEffects.active=true;			
				}
				// The charge aura switches off when Charge is released. Stored energy only starts
				// draining after 10 idle seconds.
				if (transformado == false && transformCharging == false) {
					TransformEffects.active=false;

					if (transformEnergia > 0) {
						transformDegreaseDelay += Time.deltaTime;

						if (transformDegreaseDelay > 10) {
							transformDegreaseDelay = 10;
							transformEnergia -= Time.deltaTime * 15;
						}
					}
				}
				if (transformado == false && transformEnergia > 100) transformEnergia = 100;

				if (transformado == false)dasheffectobj2.active=false;

				// Both drains finish together: 10 units at half speed and 100 energy at 5 per
				// second each take 20 s.
				if (transformado == true) {
					transformTime -= Time.deltaTime/2;
					TransformEffects.active=false;

					transformEnergia -= Time.deltaTime * 5;
				}

				if (transformTime < 0) {
					transformTime = 0;
					transformEnergia = 0;
					transformTime = 0;
					transformDegreaseDelay = 0;

					transformado = false;
				}
				//inatack

				if (inattacktimer > 0) inattacktimer -= Time.deltaTime;

				if (inattacktimer < 0) inattacktimer = 0;

				//Combo

				if (invuneravel == 0 && combotimer > 0) {
					transform.Translate (Vector3.forward * speed/3 * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}

				if (combotimer < 0) combotimer = 0;

				//kiblast

				if (kiblasttimer > 0) {

					if (movement != Vector3.zero) transform.rotation=Quaternion.LookRotation(movement);





					kiblasttimer -= Time.deltaTime;

					clossest.especial = true;
				}

				// This branch only sees a negative value on the step the countdown crosses zero,
				// so the cleanup runs once.
				if (kiblasttimer < 0) {
					atacando = false;
					kiblasttimer = 0;

					clossest.especial = false;
				}
				//dashantecipando

				if (dashantecipationtimer > 0) {

					dashantecipationtimer -= Time.deltaTime;

					dashantecipationeffect.active = true;
				}

				if (dashantecipationtimer < 0) {

					dashantecipationtimer = 0;

					dashantecipationeffect.active = false;
				}



				//Dash

				if (invuneravel == 0 && pressed1 == true && dashtimer > 0 && dashantecipationtimer ==0) {

					// The dash drains gastoEnergy[2] per second and keeps Berserker full, which
					// ignores normal hits and cancels invulnerability.
					energia -= Time.deltaTime*gastoEnergy[2];
					
					Berserker = Berserkercooldown;

					if(transformado==false)dasheffectobj.active = true;
					else dasheffectobj2.active=true;

					transform.Translate (Vector3.forward* Time.deltaTime * dashspeed);

					int ray = 0;

					posplayer = Player.position;
					newdist = Vector3.Distance (transform.position, posplayer);

					// Eleven rays step 5 degrees apart. The first one to hit layermask starts
					// AttackPunch, which clears dashtimer and pressed1 and so ends the dash. The
					// ray flag allows one punch per step.
					for (int z = 0; z < 11; z++) {
						Debug.DrawRay (targetray.position, direction * raydist, Color.green);
						if (ray==0 && Physics.Raycast (targetray.position, direction, out hit, raydist, layermask)) {
							StartCoroutine (AttackPunch ());
							ray=1;
						}

						direction = stepAngle * direction;

					}
				}

				// Letting go of the dash forces the timer below 0, so the branch below shuts the
				// dash down on this same step.
				// It waits while a special runs, which keeps its Berserker.
				if (pressed1 == false && especialtimer == 0) dashtimer = -0.1f;

				// Cleanup for the -0.1 signal, whether it came from the button or from the line
				// above.
				if (dashtimer < 0) {
					Berserker = 0;

					if(transformado==false)dasheffectobj.active = false;
					else dasheffectobj2.active=false;

					wait = 0;
					dashtimer = 0;
				}


				//especial

				if (especialtimer > 0) {

					// During the first clossestenemyTime second of a special (set to 1), the
					// fighter can still be steered with the stick.
					if (clossestenemyTime < 0) clossestenemyTime = 0;
					if (clossestenemyTime > 0) {
						clossestenemyTime -= Time.deltaTime;

						if (movement != Vector3.zero) transform.rotation=Quaternion.LookRotation(movement);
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
				if (Berserker < 0) Berserker = 0;

				//jumpback

				if (jumpbacktimer > 0) {
					jumpbacktimer -= Time.deltaTime;
					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0) jumpbacktimer = 0;

				//kiblastforce
				if(energia<20&&pressed==true)pressed=false;


			}
		}

		//pointtomovement

		if (movetoback > 0) {
			// Knockback runs outside the control block, so it keeps going while control is off.
			movetoback -= Time.deltaTime;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}

		if (movetoback < 0) {
			movetoback = 0;
			GetComponent<CharacterAnimator> ().hit = false;
			GetComponent<CharacterAnimator> ().hit1 = false;
			GetComponent<CharacterAnimator> ().hitImpact = false;

			callrockcrush = 0;
		}

		// Example: with a 0.5 s knockback after a guard break, the crush effect spawns once in the
		// last 0.1 s, parented to the body.
		if (callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1) {
			callrockcrush = 1;
			GameObject effectcrush = Instantiate (RockCrushHitImpact, transform.position, transform.rotation);
			effectcrush.transform.parent = transform;
		}


		if (control == true && destroyed == false) {

			if (atacando == false) {
				if (invuneravel == 0) {
					if (pressed == false) {
						if (inattacktimer == 0) {
							if (dashantecipationtimer == 0) {
								if (transformCharging == false) {
									if (CrossPlatformInputManager.GetAxis ("Horizontal") != 0 || CrossPlatformInputManager.GetAxis ("Vertical") != 0) {

										pressionaranalogico = true;
										release = 0;

										transform.Translate (Vector3.forward * speed * Time.deltaTime);
									} else
										pressionaranalogico = false;
								}

							}

						}
					}
				}
			}
		}

		// Moving the stick clears release. The first step after letting go arms a 0.5 s slide
		// effect, which waits for any attack timer to end.
		if (release == 0 && pressionaranalogico == false) {
			releasetimer = 0.5f;
			release = 1;
		}
		if (inattacktimer == 0 && releasetimer > 0) {

			slideeefect.active = true;

			releasetimer -= Time.deltaTime;
		}
		if (releasetimer < 0) {

			slideeefect.active = false;

			releasetimer = 0;
		}


		if (control == true && destroyed == false) if (invuneravel == 0 && inattacktimer == 0) 
				if (movement != Vector3.zero)transform.rotation=Quaternion.LookRotation(movement);
	}



	void Update()
	{
		// Button edges are read here because GetButtonDown and GetButtonUp only report within a
		// single frame. FixedUpdate then acts on the resulting flags and timers.
		Vector3 direction = targetray.forward;
		RaycastHit hit;
		// Releasing Kiblast is honoured even without control, so pressed cannot stay stuck.
		if (CrossPlatformInputManager.GetButtonUp ("Kiblast")) {
			pressed = false;
		}
		if (control == true && destroyed == false) {
			if (invuneravel == 0) {

				//DashCooldown
				if (CrossPlatformInputManager.GetButtonUp ("Dash")) {
					// The -0.1 value is the signal that FixedUpdate's dash cleanup reacts to.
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
						// The press only arms the anticipation. The dash timer itself starts below
						// while the button is held.
						if (CrossPlatformInputManager.GetButtonDown ("Dash")) {
							pressed1 = true;
							dashantecipationtimer = 0.3f;
						}
					}



					// The dash starts only from rest. If Dash is not held at that moment, pressed1
					// is cleared.
					if (dashtimer == 0 && inattacktimer == 0 && energia > 0 && transformCharging == false) {
						if (CrossPlatformInputManager.GetButton ("Dash")) {
							dashtimer = dashcooldown;
						} else
							pressed1 = false;

					}


					if (combotimer == 0) {
						if (CrossPlatformInputManager.GetButtonDown ("Attack") || CrossPlatformInputManager.GetButton ("Attack")) {
							int ray = 0;
							// Twenty rays 5 degrees apart cover 0 to 95 degrees. The first object
							// hit on layermask2 is reflected, and later hits in the sweep are
							// ignored.
							for (int i = 0; i < 20; i++) {
								Debug.DrawRay (targetray.position, direction * raydist2, Color.green);
								if (ray == 0 && Physics.Raycast (targetray.position, direction, out hit, raydist2, layermask2)) {

									destroymagia = hit.transform.gameObject;

									Reflect ();
									ray = 1;
								}

								direction = stepAngle2 * direction;


							}
						}
					}

					// Reflect sets reflecttime earlier in the same frame, so a press that reflects
					// does not also start a combo as long as reflectcooldown is positive.
					if (reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0 && transformCharging == false) {
						if (CrossPlatformInputManager.GetButtonDown ("Attack") || CrossPlatformInputManager.GetButton ("Attack"))
							StartCoroutine (Combo ());
					}
					// Kiblast sets kiblasttimer and inattacktimer right away, so holding the
					// button does not start a second one each frame.
					if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20 && transformCharging == false) {
						if (CrossPlatformInputManager.GetButton ("Kiblast")) {
							charge = false;
							pressed = true;
							StartCoroutine (Kiblast ());
						}
					}
					//especial
					if (dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && energia >= 50 && transformCharging == false) {
						// The transformed form uses Especial2, which fires without the one-second
						// windup.
						if (CrossPlatformInputManager.GetButtonDown ("Especial")) {
							charge = false;

							if (transformado==false)
								StartCoroutine (Especial ());
							else StartCoroutine (Especial2 ());
						}

					}


					// Charging must begin with a fresh press while idle. Holding the button alone
					// only turns charging on after that press.
					if (transformado == false && dashtimer == 0 && invuneravel == 0 && inattacktimer == 0 && CrossPlatformInputManager.GetButtonDown ("Charge")) {
						pressed2 = true;

					}

					if (transformado == false && dashtimer == 0 && pressed2 == true && CrossPlatformInputManager.GetButton ("Charge")) {
						transformCharging = true;
					}



					if (CrossPlatformInputManager.GetButtonDown ("Pause")) {
						// Pauses the editor when run inside it.
						Debug.Break ();
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine so that hits can be reset 0.05 s after any trigger.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter (Collider colliderTrigger){
		if (colliderTrigger.gameObject.tag == "DeadZone") {
			StartCoroutine (MenosVida ());
			caindo = true;
		}

		// The bonus is added on top, and FixedUpdate caps health at 6.
		if(hits==0)if(colliderTrigger.gameObject.name=="LifeFruit"){
				vida+=2;
			}

		if (invuneravel == 0) {
			// Punch hit. Berserker or escape time cancels it. The ground effect fires if the guard
			// was already at 0 or less before this hit lowers it by 4.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy") {
				control = false;
				combotimer = 0;




				if (resistencia <= 0)
					StartCoroutine (Groundeffect ());
				vida -= 1;
				hits += 1;

				transformCharging = false;
				pressed2 = false;

				GetComponent<CharacterAnimator> ().hit1 = true;
				control = true;

				resistencia -= 4;

				movetoback = movetobackcooldown [0];

				Instantiate (groundSmokeSlide, transform.position, transform.rotation);
			}

			// Kiblast hit: the same gates as a punch, but the guard only loses 1 point.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy") {
				if (resistencia <= 0)StartCoroutine (Groundeffect ());
				resistencia -= 1;
				vida -= 1;
				hits += 1;

				transformCharging = false;
				pressed2 = false;

				GetComponent<CharacterAnimator> ().hit = true;




				movetoback = movetobackcooldown [0];
			}

			// Special hit. It ignores Berserker and escape time, cancels every running action and
			// its effects, and uses the longer knockback in index 1. Here the ground effect fires
			// when the guard is still above 0.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy") {
				
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;

				scapetimer = 0;

				pressed = false;
				pressed1 = false;

				if(transformado==false)dasheffectobj.active = false;
				else dasheffectobj2.active=false;

				transformCharging = false;
				pressed2 = false;

				Berserker = 0;





				if (resistencia > 0)
					StartCoroutine (Groundeffect ());
				resistencia -= 4;

				vida -= 1;
				hits += 1;

				GetComponent<CharacterAnimator> ().hitImpact = true;

				movetoback = movetobackcooldown [1];
			}
		}
		yield return new WaitForSeconds (.05f);
		hits = 0;
	}
	public virtual System.Collections.IEnumerator Combo ()
	{  //combo1
		// The combo runs for combocooldown seconds through both timers. That blocks other attacks
		// and drives the forward push in FixedUpdate.
		combotimer =combocooldown;

		inattacktimer = combotimer;

		int randanim = 0;


		if (control == true && invuneravel == 0) {
			GameObject combo = Instantiate (comboObj, transform.position, target.transform.rotation );
			combo.transform.parent = transform;
		}
		// Four hits each wait 0.1 s, show one punch effect, then hide it 0.1 s later, about 0.8 s
		// in total. A hit is skipped if the body is destroyed or invulnerable at that point.
		for (int i = 0; i < 4; i++) {
			if (destroyed == false) {
				if (invuneravel == 0) {

					speedbody.active = false;

					if (i == 0) 
					{
						yield return new WaitForSeconds (.1f);

						punchseffects[i].active = true;
					}
					if (i == 1)
					{
						yield return new WaitForSeconds (.1f);

						punchseffects[i].active = true;
					}
					if (i == 2)
					{
						yield return new WaitForSeconds (.1f);

						punchseffects[i].active = true;
					}
					if (i == 3)
					{
						yield return new WaitForSeconds (.1f);

						punchseffects[i].active = true;
					}

					yield return new WaitForSeconds (.1f);

					punchseffects[i].active = false;

					Debug.Log (randanim);

				}
			}
		}
		speedbody.active = true;

		randomattack = Random.Range(0, 4);

		yield return new WaitForSeconds (.5f);
		atacando = false;

		wait = 0;
	}

	public virtual System.Collections.IEnumerator Punchs ()
	{// CombosMultiplos



		// Spawns the combo object at the target, then waits four times 0.2 s before ending.
		combotimer = 0;

		int randanim = 0;


		if (control == true && invuneravel == 0) {
			GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation );
			combo.transform.parent = transform;
		}
		for (int i = 0; i < 4; i++)
		{
			yield return new WaitForSeconds (.2f);

			randanim = Random.Range(0, 4);
		}

		randomattack = Random.Range(0, 4);

		yield return new WaitForSeconds (.5f);
		atacando = false;

		wait = 0;
	}

	public virtual System.Collections.IEnumerator Kiblast ()
	{//Kiblast

		// The shot spawns after kiblastcooldown seconds, and energy is charged only if control
		// holds and the body is not invulnerable by then.
		kiblasttimer = kiblastcooldown;

		inattacktimer = kiblastcooldown;

		yield return new WaitForSeconds (kiblastcooldown);

		if (control == true && invuneravel == 0) {
			Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}

		randomattack = Random.Range (0, 4);
		wait = 0;
	}

	public virtual System.Collections.IEnumerator Especial ()
	{
		// The one-second windup keeps Berserker running. The special, its screen effect and its
		// gastoEnergy[3] cost apply only if control holds when the second ends.
		clossestenemyTime = 1;

		Berserker = Berserkercooldown;

		especialtimer = especialcooldown;

		inattacktimer = especialcooldown;


		yield return new WaitForSeconds (1);


		if (control == true && invuneravel == 0) {
			exCanvas.ExActive ();
			Instantiate (especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = Random.Range (0, 4);
		wait = 0;
	}

	public virtual System.Collections.IEnumerator Especial2 ()
	{
		// Fires at once, then waits a second before choosing the next randomattack.
		clossestenemyTime = 1;

		Berserker = Berserkercooldown;

		especialtimer = especialcooldown;

		inattacktimer = especialcooldown;


		if (control == true && invuneravel == 0) {
			exCanvas.ExActive ();
			Instantiate (especialObj2, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}

		yield return new WaitForSeconds (1);
		randomattack = Random.Range (0, 4);
		wait = 0;
	}


	public virtual System.Collections.IEnumerator Dash ()
	{

		// Sets the same dash and Berserker state as Update, but only after a one-second delay.
		yield return new WaitForSeconds (1);
		Berserker = Berserkercooldown;

		dashtimer = dashcooldown;

		inattacktimer = dashcooldown;

	}

	public virtual System.Collections.IEnumerator AttackPunch ()
	{

		// Ends the dash at once. The powerPunch animator flag stays on for 0.5 s while afterPP
		// drifts the body forward.
		pressed1 = false;

		dashtimer = 0;

		GetComponent<CharacterAnimator> ().powerPunch = true;

		if (control == true && invuneravel == 0) Instantiate (dashObj, transform.position, target.transform.rotation);

		afterPP = afterPPcooldown;

		yield return new WaitForSeconds (.5f);

		GetComponent<CharacterAnimator> ().powerPunch = false;

		atacipationactiontime = 0;
		atacando = false;


		wait = 0;

		if(transformado==false)dasheffectobj.active = false;
		else dasheffectobj2.active=false;

		randomattack = Random.Range (0, 4);
	}

	public virtual System.Collections.IEnumerator MenosVida ()
	{

		// Removes the whole object one second after the call.
		yield return new WaitForSeconds (1);

		Destroy(gameObject);




	}

	public virtual System.Collections.IEnumerator Groundeffect ()
	{

		// The dust effect appears one second after the hit that called it.
		yield return new WaitForSeconds (1);
		Instantiate(groundeffect, transform.position, transform.rotation);
	}
	public virtual System.Collections.IEnumerator Transformation(){

		// chargeRelease, set when the transformation fired, is cleared 0.3 s later.
		GetComponent<TransformationControl> ().enabled = true;
		yield return new WaitForSeconds (.3f);
		GetComponent<CharacterAnimator> ().chargeRelease = false;

	}

	public virtual void Reflect(){
		// Turns to face away from the projectile's forward direction, disables and destroys it,
		// then fires attack[1] from one of the three reflect points, with Random.Range giving 0, 1
		// or 2.
		reflecttime = reflectcooldown;


		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider> ().enabled = false;
		Destroy (destroymagia);
		int p = Random.Range (0, 3);
		Instantiate (attack[1], reflectpoints[p].transform.position, reflectpoints[p].transform.rotation);
	}
}
