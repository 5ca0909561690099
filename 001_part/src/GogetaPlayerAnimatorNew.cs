/*
 * Player-controlled fighter driven by Unity's frame callbacks. Update reads CrossPlatformInput
 * buttons and starts actions (dash, combo, kiblast, especial, reflect) by setting countdown timers
 * and starting coroutines. FixedUpdate counts those timers down, moves the transform while they
 * run, refills and clamps energia and vida, and copies timer values into a CharacterAnimator each
 * step. OnTriggerEnter applies hits from colliders matched by name and sets movetoback, a
 * knockback that FixedUpdate then plays out. Most shared state is a public float timer where 0
 * means idle and a positive value means active; a negative value is clamped back to 0 by a
 * following check, and that clamp is also used as a reset signal.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GogetaPlayerAnimatorNew : MonoBehaviour {
	public bool control;
	public bool atacando;
	public int vida;
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Indexed by action: [1] is paid once per kiblast, [2] is drained per second while dashing,
	/// and [3] is paid once per especial, so the array needs at least four entries.
	/// </summary>
	public int[] gastoEnergy;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	public float invuneravel;
	public float invunecooldown;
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
	/// Knockback durations: [0] for punch and kiblast hits, [1] for especial hits.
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
	/// Rotates a ray direction 5 degrees about world up; the dash sweep applies it 11 times,
	/// covering 0 to 50 degrees from targetray's forward.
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
	/// <summary>
	/// Needs four slots; Start fills slots 2 and 3 with the same right and left objects as slots 0
	/// and 1.
	/// </summary>
	public GameObject[] punchseffects;
	public GameObject speedbody;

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

	public int hits;
	public LayerMask layermask2;
	/// <summary>
	/// Reflect instantiates attack[1], so at least two entries are needed.
	/// </summary>
	public GameObject[] attack;
	public float raydist2;
	/// <summary>
	/// Same 5 degree step, used by the 20-ray reflect sweep in Update, covering 0 to 95 degrees.
	/// </summary>
	public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);



	public GameObject destroymagia;

	public GameObject effect;

	public float reflecttime;
	public float reflectcooldown;

	public bool reflect;

 	/// <summary>
 	/// Left, Right and Front spawn points; Reflect picks one of the three at random.
 	/// </summary>
 	public GameObject[] reflectpoints;

    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Limits the rock crush impact to one spawn per knockback; it is reset when movetoback returns
    /// to 0.
    /// </summary>
    public int callrockcrush;

	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 is undecided, 1 is a forward fall and 2 is a backward fall; once set it is never cleared,
	/// so the fall cannot switch direction.
	/// </summary>
	public int caidoDirection;
// Use this for initialization
IEnumerator  Start (){
		// Each lookup expects the named object to exist; a null result makes the chained
		// .gameObject or .transform call throw, which ends Start before control is ever set to
		// true.
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100f;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = this.GetComponent<Animator>();
		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
		slideeefect = Player.transform.Find("effectslide").gameObject;
		if(speedbody==null)
		speedbody = Player.transform.Find("BodyNormal").gameObject;
		// punchseffects and reflectpoints must already be sized in the inspector, since these
		// lines assign into existing slots.
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[0].active = false;
		punchseffects[1].active = false;

		reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
		reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
		reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;

		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		control = false;		
		// control stays false for two seconds, so every input-gated branch in Update and
		// FixedUpdate is skipped during that time.
		yield return new WaitForSeconds(2);
		control = true;
	}
	
	void  FixedUpdate ()
		{
		// Animator mirrors are written before this step's timer updates, so the animator sees last
		// step's values; timers[1] is overwritten with 0 further down while a reflect runs.
		this.GetComponent<CharacterAnimator>().timers[1] = combotimer;
		this.GetComponent<CharacterAnimator>().timers[2] = dashtimer;
		this.GetComponent<CharacterAnimator>().timers[3] = kiblasttimer;
		this.GetComponent<CharacterAnimator>().timers[4] = especialtimer;
		this.GetComponent<CharacterAnimator>().timers[5] = dashantecipationtimer;
		this.GetComponent<CharacterAnimator>().timers[6] = recomporresisttimer;
		this.GetComponent<CharacterAnimator>().timers[7] = movement.magnitude;
		this.GetComponent<CharacterAnimator>().analogicoprecionado = pressionaranalogico;
		this.GetComponent<CharacterAnimator>().timers[8] = movetoback;
		this.GetComponent<CharacterAnimator>().timers[9] = movetoback;
		this.GetComponent<CharacterAnimator>().dashprecionado = pressed1;
		this.GetComponent<CharacterAnimator>().kiblastprecionado = pressed;
		this.GetComponent<CharacterAnimator>().reflect = reflect;
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat ("Energia", energia);

		myTransform = transform;

		// Outside a fall, height is pinned to -1.53 every step, so no Translate below can change
		// altitude.
		if(!caindo)
		{
			var h = -1.53f;
		var therot = transform.position;
		therot.y =h;
		transform.position = therot;
		}

		// Clears the raw quaternion z and x components, not Euler angles, which leaves a rotation
		// built only from y and w, meaning about the up axis.
		var rot = 0;
		var therotation = transform.rotation;
		therotation.z =rot;
		transform.rotation = therotation;

		rot = 0;
		therotation = transform.rotation;
		therotation.x =rot;
		transform.rotation = therotation;



		// The first falling step picks a direction: with no knockback the fall tips forward,
		// otherwise it tips backward. Only caindoRotation.x feeds the tilt; the copied y and z are
		// not read.
		if(caindo == true)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if(movetoback == 0)
			{
				if(caidoDirection == 0)
					caidoDirection = 1;

				if(caidoDirection == 1)
				{
					var forwardTilt =Mathf.Lerp (transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					var fallAngles = transform.eulerAngles;
					fallAngles.x = forwardTilt;
					transform.eulerAngles = fallAngles;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}

			if(movetoback > 0 || destroyed == true)
			{
				if(caidoDirection == 0)
					caidoDirection = 2;

				if(caidoDirection == 2)
				{
					// Holding movetoback at 1 keeps the knockback block further down active every
					// step for the whole backward fall.
					movetoback = 1;
					var backwardTilt =Mathf.LerpAngle (transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					var fallAngles = transform.eulerAngles;
					fallAngles.x = backwardTilt;
					transform.eulerAngles = fallAngles;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}

		var direction = targetray.forward;
		RaycastHit hit;

		var x = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
		var y = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");

		// Per-step displacement from the stick, used as the facing direction. For example, x = 1,
		// y = 0, speed 10 and deltaTime 0.02 give (0.2, 0, 0); its magnitude goes to animator
		// timers[7].
		movement = new Vector3 (x * Time.deltaTime * speed, 0, y * Time.deltaTime * speed);

		clossestenemy clossest = GetComponent<clossestenemy>();

		// Decrementing first and clamping after means the step in which reflecttime crosses zero
		// already clears reflect.
		if(reflecttime > 0)
		{
			reflecttime-= Time.deltaTime;
			reflect = true;
			this.GetComponent<CharacterAnimator>().timers[1] = 0;
		}

		if(0 > reflecttime)
		{
			reflecttime =0;
			reflect = false;
		}

		// Refill cycle: below 100 with charging off, a 3 s delay runs, then energia rises by 7.5
		// per second until it passes 100, where it is clamped and charging stops. From 40, that is
		// 3 s of waiting plus 8 s of charging.
		if(charge == false && energia < 100 )
		{
			delaytocharge -= Time.deltaTime;
			if(0 > delaytocharge)
			{
				charge = true;
				delaytocharge = 3;
			}
		}

		if(charge == true)
		energia += Time.deltaTime * 15/2;

		if(100 < energia)
		{
			charge = false;
			energia = 100f;
		}

		// Dash drain can push energia negative; clamping it also drops the dash hold.
		if(0 > energia)
		{
			energia = 0;
			pressed1 = false;
		}

		// While vida stays at or below 0, a new MenosVida coroutine starts every physics step; the
		// first one destroys the object after 1 s.
		if(vida <= 0)
		{
		StartCoroutine("MenosVida");
			destroyed = true;
		}

		// Caps vida at 6, so a LifeFruit's +2 is trimmed on the next step.
		if(6 <= vida)
		{
			vida = 6;
		}

		if(destroyed == true)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}

		if(destroyed == false)
		{
		   dist = Vector3.Distance(myTransform.position, Player.position);

			// The break triggers only below zero, not at zero. With resistenciavalue 6, one punch
			// hit leaves 2 and a second leaves -2; resistencia is then refilled and both the
			// recovery timer and invuneravel start.
			if(0 > resistencia)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia =resistenciavalue;
				invuneravel = invunecooldown;
			}

			if(recomporresisttimer > 0)
				recomporresisttimer-= Time.deltaTime;

			if(0 > recomporresisttimer)
				recomporresisttimer =0;

			// While invuneravel runs, atacando is cleared and most input branches in Update and
			// FixedUpdate are skipped.
			if(invuneravel > 0)
			{
				atacando = false;
				invuneravel-= Time.deltaTime;
			}

			if(0 > invuneravel)
				invuneravel = 0;

			// After a dash punch, afterPP slides the character forward at a third of its walking
			// speed.
			if(afterPP > 0)
			{
				transform.Translate (Vector3.forward * speed/3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}

			if(0 > afterPP)
				afterPP =0;

			if(movetoback > 0)
			{
				for(var r =0;r<punchseffects.Length;r++)
				punchseffects[r].active = false;
			}

			// Every timer inside this block freezes while control is false, for example during a
			// fall or after destruction.
			if(control == true){
			if(inattacktimer > 0)
				inattacktimer-= Time.deltaTime;

			if(0 > inattacktimer)
				inattacktimer =0;

			// Both the lunge and the countdown pause while invuneravel is positive, so a combo
			// resumes after the stun ends.
			if(invuneravel == 0)
			if(combotimer > 0)
			{
				transform.Translate (Vector3.forward * speed/3 * Time.deltaTime);
				combotimer-= Time.deltaTime;
			}

			if(0 > combotimer)
				combotimer =0;

			// While a kiblast charges, the stick turns the character and clossest.especial stays
			// set.
			if(kiblasttimer > 0)
			{
				if(movement != Vector3.zero)
				transform.rotation = Quaternion.LookRotation(movement);

				kiblasttimer-= Time.deltaTime;

				clossest.especial = true;
			}

			if(0 > kiblasttimer)
			{
				atacando = false;
				kiblasttimer =0;
				
				clossest.especial = false;
			}

			if(dashantecipationtimer > 0)
			{
				dashantecipationtimer-= Time.deltaTime;
				dashantecipationeffect.active = true;
			}

			if(0 > dashantecipationtimer)
			{
				dashantecipationtimer =0;
				dashantecipationeffect.active =false;
			}

			// Movement starts only after the 0.3 s anticipation has run out. Each step then drains
			// gastoEnergy[2] per second, keeps Berserker topped up and sweeps 11 rays; the first
			// hit starts AttackPunch, and hited stops further casts that step. With a drain of 20,
			// full energy lasts 5 s.
			if((invuneravel == 0) && pressed1)
			if(dashtimer > 0)
			{
				if(dashantecipationtimer == 0)
				{
					energia -= Time.deltaTime * gastoEnergy[2];
					Berserker = Berserkercooldown;
					dasheffectobj.active =true;
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed );
					var hited = 0;

					posplayer = Player.position;

					
					newdist = Vector3.Distance(transform.position, posplayer);

					for(var r=0; r<11;r++)
					{
						
						Debug.DrawRay(targetray.position, direction * raydist, Color.green);

						if(hited == 0)	
						{
							if(Physics.Raycast (targetray.position, direction, out hit, raydist, layermask.value))
							{
								StartCoroutine("AttackPunch");
								hited = 1;
							}
			
						}
					 	// Rotating the direction each pass fans the rays out 5 degrees apart.
					 	direction = stepAngle * direction;
					}

				}
			}

			// Releasing the dash button pushes the timer negative, so the next check resets the
			// dash state in the same step.
			// It waits while a special runs, which keeps its Berserker.
			if(!pressed1 && especialtimer == 0)
			dashtimer = -0.1f;

			// A negative dashtimer, set here or by the Dash button release in Update, clears
			// Berserker and the dash effect in one place.
			if(0 > dashtimer)
			{
				Berserker = 0;
				dasheffectobj.active=false;
				wait = 0;
				dashtimer = 0;
			}

			// Especial sets clossestenemyTime to 1, so the stick can steer for only the first
			// second of the special.
			if(especialtimer > 0)
			{
				if(0 > clossestenemyTime)
					clossestenemyTime = 0;

				if(clossestenemyTime > 0)
				{
					clossestenemyTime -= Time.deltaTime;

					if(movement != Vector3.zero)
					transform.rotation = Quaternion.LookRotation(movement);
				}
				especialtimer -= Time.deltaTime;

				clossest.especial = true;
			}

			if(0 > especialtimer)
			{
				atacando = false;
				especialtimer = 0;
				
				clossest.especial = false;
			}		

			// Berserker forces invuneravel to 0, so input stays open. OnTriggerEnter also ignores
			// punch and kiblast hits while Berserker runs, though especial hits still land.
			if(Berserker > 0)
			{
				invuneravel = 0;
				Berserker -= Time.deltaTime;
			}

			if(0 > Berserker)
				Berserker = 0;

			if(jumpbacktimer > 0)
			{
				jumpbacktimer -= Time.deltaTime;
				transform.Translate (-Vector3.forward * Time.deltaTime * speed );
			}

			if(0 > jumpbacktimer)
				jumpbacktimer = 0;

			// Below 20 energia a held kiblast is released, matching the minimum Update needs to
			// fire.
			if(20 > energia)
				if(pressed)
					pressed = false;

		}    //fimif controll
    		   
      }

			// Knockback is handled outside the control block, so it still plays while control is
			// false.
			if(movetoback > 0)
			{
				movetoback -= Time.deltaTime;
				transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
			}

			// The end of knockback clears the animator hit flags and re-arms the rock crush spawn.
			if(0 > movetoback)
			{
				movetoback = 0;
				GetComponent<CharacterAnimator>().hit = false;
				GetComponent<CharacterAnimator>().hit1 = false;
				GetComponent<CharacterAnimator>().hitImpact = false;
				callrockcrush = 0;
			}

			//drop crush test
			if(callrockcrush == 0)
				if(invuneravel > 0)
			if(movetoback > 0)
				if(movetoback < 0.1f)
			{
				callrockcrush ++;
				var rockcrush = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
				rockcrush.transform.parent = transform;
			}


			//animator movement
			if(control == true)
			if(destroyed == false)
			if(atacando == false)
			if(invuneravel == 0)
			if(pressed == false)
			if(inattacktimer == 0)
			if(dashantecipationtimer == 0)
			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0)
			{
				pressionaranalogico = true;
				release = 0;
				transform.Translate (Vector3.forward * speed * Time.deltaTime);
			}

			else
			{
				pressionaranalogico = false;
			}

			// The first step after the stick centres starts a 0.5 s slide effect; release latches
			// so the effect cannot restart until the stick moves again.
			if(release == 0)
			if(pressionaranalogico == false)
			{
				 releasetimer = 0.5f;
				release = 1;
			}

			// The slide countdown pauses while an attack is running.
			if(inattacktimer == 0)
			if(0 < releasetimer)
			{
				slideeefect.SetActive(true);
				releasetimer -= Time.deltaTime;
			}

			if(0 > releasetimer)
			{
				slideeefect.SetActive(false);
				releasetimer = 0;
			}

			if(control == true)
			if(destroyed == false)
			if(invuneravel == 0)
			if(inattacktimer == 0)
			if(movement != Vector3.zero)
				transform.rotation = Quaternion.LookRotation(movement);
			//animaror movement fim		
	}

void Update()
		{
		// Reflect sweep direction: 20 rays, stepping 5 degrees apart by stepAngle2.
		var direction = targetray.forward;
		RaycastHit hit;

		// Button releases are read before the control gate, so the held flags clear even while
		// control is off.
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			pressed =false;
		}
		if(destroyed == false)
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			// The negative value makes FixedUpdate's reset branch run on its next step.
			dashtimer = (-0.1f);
			pressed1 = false;
		}

		if(control == true)
		if(destroyed == false)
		if(invuneravel == 0)
		{
			//button fix
			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
			{
				pressed =false;
			}

			if(invuneravel == 0)
			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown ("Dash"))
			{
				pressed1 = true;
				// Starts the 0.3 s anticipation that FixedUpdate waits for before the dash moves.
				dashantecipationtimer = 0.3f;
			}

			// The else pairs with GetButton("Dash"), so pressed1 is cleared only when the dash is
			// otherwise allowed and the button is not held.
			if(dashtimer == 0)
			if(inattacktimer == 0)
			if (energia > 0)
			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))
			{
				dashtimer = dashcooldown;
			}
			else
			{
				pressed1 = false;
			}


			// Attack first tries a reflect. If any ray hits layermask2, Reflect sets reflecttime,
			// and the combo check below then fails this frame because it requires reflecttime ==
			// 0.
			if(combotimer == 0)
			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown ("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("Attack"))
			{
				var hited = 0;

				for(var r=0; r<20;r++){
					
					Debug.DrawRay(targetray.position, direction * raydist2, Color.green);

					if(hited == 0)
					{
						if(Physics.Raycast (targetray.position, direction, out hit, raydist2, layermask2.value))
						{
							destroymagia = hit.transform.gameObject;

							Reflect();
 
							hited = 1;
						}
	
					}
				 direction = stepAngle2 * direction;
				}
			}

			if(reflecttime == 0)
			if(dashtimer == 0)
			if(inattacktimer == 0)
			if(combotimer == 0)
			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown ("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("Attack"))
				StartCoroutine("Combo");

			if(dashtimer == 0)
			if(inattacktimer == 0)
			if(kiblasttimer == 0)
			if(energia >= 20)
			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast"))
			{
				charge = false;
				pressed = true;
				// Kiblast sets kiblasttimer before yielding, which blocks a repeat start while the
				// button is held.
				StartCoroutine("Kiblast");
			}

			if(dashtimer == 0)
			if(especialtimer == 0)
			if(inattacktimer == 0)
			if(energia >= 50)
			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown ("Especial"))
			{
				charge = false;
				Especial();
			}

			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown ("Pause"))
			{
				// Debug.Break pauses the editor; in a built player it has no effect.
				Debug.Break();
			}

		}

		}

/// <summary>
/// Runs as a coroutine so hits acts as a debounce: colliders entered within 0.05 s of a counted hit
/// are ignored, then hits resets.
/// </summary>
IEnumerator OnTriggerEnter (Collider colliderTrigger) {		
		if(colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine("MenosVida");
			caindo = true;
		}

		// LifeFruit does not set hits, so it never blocks a following damage trigger.
		if(hits == 0)
		if(colliderTrigger.gameObject.name == "LifeFruit")
		{
			vida += 2;
		}

		// All three damage cases require invuneravel to be 0; punch and kiblast also require
		// Berserker and scapetimer to be 0.
		if(invuneravel == 0)
		{
		if(Berserker == 0)
		if(scapetimer == 0)
		if(hits == 0)
		if(colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
		{
			control = false;
			combotimer = 0;

			// The ground effect plays only if resistencia was already at or below 0 before this
			// hit.
			if(resistencia <= 0)
				StartCoroutine("Groundeffect");

			vida -= 1;
			hits += 1;
			GetComponent<CharacterAnimator>().hit1 = true;
			control = true;
			resistencia -= 4;

			movetoback = movetobackcooldown[0];

            // The smoke is not parented, so it stays where the hit happened.
            var groundSmoke = Instantiate(groundSmokeSlide, transform.position, transform.rotation);

        }

		if(Berserker == 0)
		if(scapetimer == 0)
		if(hits == 0)
		if(colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
		{
			if(resistencia <= 0)
				StartCoroutine("Groundeffect");

			resistencia -= 1;

			vida -= 1;
			hits += 1;
			GetComponent<CharacterAnimator>().hit =true;
			movetoback = movetobackcooldown[0];
		}

		if(hits == 0)
		if(colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
		{
			// An especial hit cancels every running action, including Berserker.
			dashtimer = 0;
			combotimer = 0;
			especialtimer =0;
			kiblasttimer = 0;
			scapetimer = 0;
			pressed = false;
			pressed1 = false;
			dasheffectobj.active =false;
			Berserker = 0;

			// Unlike the other hits, the ground effect here plays while resistencia is still
			// positive.
			if(resistencia > 0)
				StartCoroutine("Groundeffect");

			resistencia -= 4;

			vida -= 1;
			hits += 1;
			GetComponent<CharacterAnimator>().hitImpact =true;
			movetoback = movetobackcooldown[1];
		}
		}

		yield return new WaitForSeconds (0.05f);
		hits = 0;
	}

IEnumerator Combo () {
		// Both timers are set before any yield, so Update's gates see them at once. The four
		// punches take 0.2 s each (0.8 s in total), plus a 0.5 s tail.
		combotimer = combocooldown;
		inattacktimer = combotimer;

		var randanim = 0;

		if(control == true)
		if(invuneravel == 0){
		var combo = Instantiate(comboObj, transform.position, target.transform.rotation);
		combo.transform.parent = transform;
		}



		for(var r =0; r < 4 ; r++)
		 if(destroyed == false)
		  if(invuneravel == 0){
		speedbody.active = false;
		// Each branch waits 0.1 s and then shows effect r; the pause below hides it again.
		if(r==0)
		{
		yield return new WaitForSeconds (0.1f);
		punchseffects[r].SetActive(true);
		}

		if(r==1)
		{
		yield return new WaitForSeconds (0.1f);
		punchseffects[r].SetActive(true);
		}

		if(r==2)
		{
		yield return new WaitForSeconds (0.1f);
		punchseffects[r].SetActive(true);
		}

		if(r==3)
		{
		yield return new WaitForSeconds (0.1f);
		punchseffects[r].SetActive(true);
		}

		yield return new WaitForSeconds (0.1f);
		punchseffects[r].SetActive(false);

		Debug.Log(randanim);
		}
		// The speed body is restored after the loop even when every punch was skipped.
		speedbody.active = true;

		randomattack = Random.Range(0, 4);	
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}

IEnumerator Punchs () {
		// Clears combotimer immediately, then waits four 0.2 s intervals and 0.5 s more before
		// clearing atacando.
		combotimer = 0;

		var randanim = 0;

		if(control == true)
		if(invuneravel == 0){
		var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
		combo.transform.parent = transform;
		}


		for(var r =0; r < 4; r++)
		{		
		yield return new WaitForSeconds (0.2f);

		randanim = Random.Range(0,4);
		} //fim for

		randomattack = Random.Range(0, 4);	
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}

IEnumerator Kiblast () {
		// Blocks other actions for the whole charge. The projectile spawns and energy is deducted
		// only if control is still on and no stun is active after the wait.
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;

		yield return new WaitForSeconds (kiblastcooldown);

		if(control == true)
			if(invuneravel == 0){
		Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		energia -= gastoEnergy[1];
		}


		randomattack = Random.Range(0, 4);
		wait = 0;
	}

void Especial () {
		// Runs immediately with no yield: it starts the 1 s steering window and the Berserker
		// window, then spawns and pays gastoEnergy[3].
		clossestenemyTime = 1;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;

		if(control == true)
			if(invuneravel == 0){
		exCanvas.ExActive();
		Instantiate(especialObj, target.transform.position, target.transform.rotation);
		energia -= gastoEnergy[3];
		}

		randomattack = Random.Range(0, 4);
		wait = 0;
}
//dash attack
IEnumerator Dash () {
		// Nothing changes until the one-second wait ends; then Berserker and the dash timers are
		// set.
		yield return new WaitForSeconds (1);

		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;

	}

IEnumerator AttackPunch () {
		
		// Cancels the dash by zeroing dashtimer directly, so FixedUpdate's negative-timer reset
		// does not run; the dash effect is instead hidden here after 0.5 s.
		pressed1 = false;
		dashtimer = 0;

		GetComponent<CharacterAnimator>().powerPunch =true;
		if(control == true)
			if(invuneravel == 0)
		Instantiate(dashObj, transform.position, target.transform.rotation);

		// Starts the forward drift that FixedUpdate applies after the punch.
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds (0.5f);
		GetComponent<CharacterAnimator>().powerPunch =false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active =false;
		randomattack = Random.Range(0, 4);
	}

IEnumerator MenosVida () {
		// Destroying this GameObject also stops every coroutine still running on it.
		yield return new WaitForSeconds (1);
		Destroy(gameObject);
	}

IEnumerator Groundeffect () {
		yield return new WaitForSeconds (1);

		// Spawns the ground effect one second after the hit that requested it.
		Instantiate(groundeffect, transform.position, transform.rotation);
	}

IEnumerator Transformation () {
		// Enables TransformationControl at once and clears the animator's chargeRelease after 0.3
		// s.
		GetComponent<TransformationControl>().enabled =true;

		yield return new WaitForSeconds (0.3f);

		GetComponent<CharacterAnimator>().chargeRelease = false;
	}

void Reflect () {

		// Starting reflecttime also blocks this frame's combo in Update.
		reflecttime = reflectcooldown;
		// Faces opposite to the projectile's forward, back toward where it came from.
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		// Disabling the collider stops further trigger contacts before the deferred Destroy takes
		// effect at the end of the frame.
		destroymagia.GetComponent<BoxCollider>().enabled = false;
		Destroy(destroymagia);

		// The integer Random.Range excludes its upper bound, giving 0, 1 or 2, one index per
		// reflect point.
		var staticrand = Random.Range(0, 3);

		var refxpto = Instantiate(attack[1], reflectpoints[staticrand].transform.position, reflectpoints[staticrand].transform.rotation);

	}
}
