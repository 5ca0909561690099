/*
 * Runs one fighter from input: Update turns button presses into started coroutines or set flags,
 * and FixedUpdate counts the resulting timers down, moves and turns the body, refills and spends
 * energia, and handles knockback, falling and destruction. The public fields are the shared state.
 * A coroutine sets a timer such as combotimer or especialtimer to its cooldown, FixedUpdate lowers
 * it and clamps it to zero, and Update reads zero as "ready" before accepting new input.
 * OnTriggerEnter applies damage from colliders picked by name or tag. Each physics step also
 * copies timers and flags into a CharacterAnimator component and writes vida, energia and
 * transformEnergia to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class BlackPlayerAnimatorSSJRoseNew : MonoBehaviour
{
	public bool control;
	public bool atacando;
	public int vida;
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Indices 1, 2 and 3 are read: the cost of one kiblast, the drain per second while dashing,
	/// and the cost of either special. The array therefore needs at least four entries.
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
	public GameObject [] especialObjAnim;
	public float movetoback;
	/// <summary>
	/// Index 0 is the knockback length for punch and kiblast hits, and index 1 is the knockback
	/// length for special hits.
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
	/// Each dash ray is turned 5 degrees about the up axis from the one before. With 11 rays, the
	/// fan spans 0 to 50 degrees from targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	/// <summary>
	/// The same 5 degree step is used for the 20 reflect rays in Update, so that fan spans 0 to 95
	/// degrees.
	/// </summary>
	public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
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
	/// Start writes slots 0 to 3 by index, so the array has to be sized to at least four in the
	/// inspector. Combo shows slot i during punch i.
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
	public bool transformado;
	public float transformTime;
	public bool transformCharging;
	public float transformEnergia;
	public GameObject TransformEffects;
	public GameObject transformBody;
	public float transformDegreaseDelay;
	public float transformActiveDelay;
	public bool pressed2;
	public int hits;
	public LayerMask layermask2;
	public GameObject[] attack;
	public float raydist2;
	public GameObject destroymagia;
	public GameObject effect;
	public float reflecttime;
	public float reflectcooldown;
	public bool reflect;
	/// <summary>
	/// Start fills three slots, and Reflect picks one of them at random with Random.Range(0,3).
	/// </summary>
	public GameObject[] reflectpoints;
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	public int callrockcrush;
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 means no fall direction has been picked yet, 1 is a forward fall and 2 is a backward fall.
	/// It is set on the first falling step and then kept.
	/// </summary>
	public int caidoDirection;


	
	/// <summary>
	/// Runs as a coroutine. Everything before the yield runs before the first Update, so every
	/// lookup under the object tagged "Player" is in place by then. It then keeps control false for
	/// two seconds. Each Find path must exist, or the .gameObject access on its result throws.
	/// </summary>
	public virtual IEnumerator Start()
	{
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
		// An effect body assigned in the inspector is kept; the child is looked up only when none
		// was set.
		if(speedbody == null)
			speedbody = Player.transform.Find("BodyNormal").gameObject;
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[0].active = false;
		punchseffects[1].active = false;

		reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
		reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
		reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;

		// The guard starts full, and FixedUpdate restores it to this same value when it drops
		// below zero.
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		dasheffectobj2.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		TransformEffects.active = false;
		control = false;
		yield return new WaitForSeconds(2f);
		control = true;

	}

	
	/// <summary>
	/// Order within a step matters. Animator values are copied before the timers change, and
	/// reflect then overrides timers[1]. The falling and knockback code runs outside the control
	/// checks. The whole !destroyed block is skipped once destroyed is set, but knockback keeps
	/// sliding the body.
	/// </summary>
	public virtual void FixedUpdate()
	{
		var ovj = true;
		// These writes need the CharacterAnimator timers array to hold at least ten entries.
		// timers[8] and timers[9] both receive movetoback.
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
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		myTransform = transform;

		if(!caindo)
		{
			// Height is pinned every step, except during a fall. There the tilted Translate is
			// allowed to change the height.
			transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
		}

		// Zeroing the z and then the x quaternion component removes roll and pitch, so outside a
		// fall the body keeps mostly its yaw.
		transform.rotation = new Quaternion(transform.rotation.x,transform.rotation.y,0,transform.rotation.w);
		transform.rotation = new Quaternion(0,transform.rotation.y,transform.rotation.z,transform.rotation.w);

		if(caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			// The fall direction is picked once. It is forward when no knockback is running, and
			// backward when knocked back or destroyed. caidoDirection then keeps the choice.
			if(movetoback == 0)
			{
				
				if(caidoDirection == 0)caidoDirection = 1;
				if(caidoDirection == 1)
				{
					// The lerp factor is deltaTime*speed/2. With speed 10 and a 0.02 step, the
					// tilt moves 10% of the way toward caindoRotation.x on each step.
					var forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime* speed/2);
					transform.eulerAngles = new Vector3(forwardTilt,transform.eulerAngles.y,transform.eulerAngles.z);
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if(movetoback > 0 || destroyed == ovj)
			{
				if(caidoDirection == 0)caidoDirection = 2;
				if(caidoDirection == 2)
				{
					// Holding movetoback at 1 keeps the knockback block further down from reaching
					// its reset. That block still subtracts deltaTime and slides the body back by
					// movetobackforce on top of this move.
					movetoback = 1;
					var backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime* speed/2);
					transform.eulerAngles = new Vector3(backwardTilt,transform.eulerAngles.y,transform.eulerAngles.z);
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}

		}

		Vector3 fwd = targetray.forward;
		RaycastHit hit = new RaycastHit();

		//input MOVEMENT
		float inputH = CrossPlatformInputManager.GetAxis("Horizontal");
		float inputV = CrossPlatformInputManager.GetAxis("Vertical");
		// Only the direction of this vector and whether it is zero steer rotation. Its magnitude
		// is sent to the animator as timers[7].
		movement = new Vector3(inputH * Time.deltaTime * speed, 0, inputV * Time.deltaTime * speed);



		//LOCKON PARA O PODER
		var clossestenemy = GetComponent<clossestenemy>();






		//REFLECIONAR 
		if(reflecttime > 0)
		{
			// While the reflect window runs, the combo timer reported to the animator is forced to
			// 0. This overrides the copy made at the top of the step.
			reflecttime -= Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator>().timers[1] = 0;
		}
		if(reflecttime < 0)
		{
			reflecttime = 0;
			reflect = false;
		}

		PlayerPrefs.SetFloat("TransformEnergia", transformEnergia);
		// Regeneration waits for delaytocharge to run out and then adds 7.5 per second. Example:
		// at 40 energy, 3 seconds of delay are followed by 60 / 7.5 = 8 seconds to reach 100.
		// delaytocharge is restored to 3 only when charge turns on, so a wait that Kiblast or a
		// special cuts short carries on later from what remained.
		if(!charge && energia < 100)
		{
			delaytocharge -= Time.deltaTime;
			if(delaytocharge < 0)
			{
				charge = true;
				delaytocharge = 3;
			}
		}
		if(charge)
			energia += Time.deltaTime * 15/2;
		if(energia > 100)
		{
			charge = false;
			energia = 100;
		}
		if(energia < 0)
		{
			energia = 0;
			// Running out of energy also drops the held dash flag, which stops the dash drain.
			pressed1 = false;
		}



		if(vida <= 0)
		{
			// MenosVida destroys this object one second later. Setting destroyed shuts off control
			// and all the timer handling below.
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		// LifeFruit adds 2 per pickup, and this step caps vida at 6.
		if(vida >= 6)
			vida = 6;

		
		if(destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);

		}
		if(!destroyed )
		{

			dist = Vector3.Distance(myTransform.position, Player.position);


			// When the guard drops below zero, it refills and opens a recovery window and an
			// invulnerability window. Example: with resistenciavalue 10, three punch hits at -4
			// each give 6, 2 and then -2, which triggers this block.
			if(resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if(recomporresisttimer > 0)
				recomporresisttimer -= Time.deltaTime;
			if(recomporresisttimer < 0)
				recomporresisttimer = 0;

			if( invuneravel > 0)
			{
				// While invulnerable, atacando is cleared and most input and movement checks read
				// invuneravel == 0, so the fighter stays inert.
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if( invuneravel < 0)
				invuneravel = 0;

			if(afterPP > 0)
			{
				// afterPP is set by AttackPunch, and while it runs the body drifts forward at a
				// third of walking speed.
				transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if(afterPP < 0)
				afterPP = 0;



			if(control)
			{

				if(transformEnergia > 100)
					transformEnergia = 100;
				if(transformEnergia < 0)
					transformEnergia = 0;
				



				if(!transformado && transformCharging)
					{

						// A transformation needs the meter held at exactly 100 while charging for
						// more than one second. The clamps above and below make the value equal
						// 100 once it overshoots. Example: at 30 per second, charging from 0 takes
						// about 3.3 seconds, and the 1 second hold comes after that.
						if(transformEnergia == 100)
						{
							transformActiveDelay += Time.deltaTime;
							if(transformActiveDelay > 1)
							{
								GetComponent<CharacterAnimator>().chargeRelease = true;
								transformado = true;
								transformTime = 10;
								StartCoroutine(Transformation());
							}
						}

					}else{
						// Releasing charge, or being transformed already, resets the hold, so a
						// later charge has to hold for a full second again.
						transformActiveDelay = 0;
					}
				if(!transformado && transformCharging)
				{
					transformEnergia += Time.deltaTime * 30;
					transformDegreaseDelay = 0;
					TransformEffects.active = true;
				}
				
				if(!transformado && !transformCharging)
				{
					TransformEffects.active = false;
					if(transformEnergia > 0)
					{
						// Once charging stops, the meter stays put for 10 seconds and then drains
						// at 15 per second. Pinning the delay at 10 keeps that drain going on
						// every later step.
						transformDegreaseDelay += Time.deltaTime;
						if(transformDegreaseDelay > 10)
						{
							transformDegreaseDelay = 10;
							transformEnergia -= Time.deltaTime * 15;
						}
					}
				}
				if(!transformado && transformEnergia > 100)
					transformEnergia = 100;


				if(!transformado)
					dasheffectobj2.active = false;

				if(transformado)
				{
					// transformTime drops at half rate, so the initial 10 lasts 20 seconds. Over
					// the same time the meter drains at 5 per second, from 100 to 0.
					transformTime -= Time.deltaTime/2;
					TransformEffects.active = false;
					transformEnergia -= Time.deltaTime * 5;
				}
				if(transformTime < 0)
				{
					transformTime = 0;
					transformEnergia = 0;
					transformTime = 0;
					transformDegreaseDelay = 0;
					transformado = false;
				}
				if(inattacktimer > 0)
					inattacktimer -= Time.deltaTime;
				if(inattacktimer < 0)
					inattacktimer = 0;
				// Combo sets combotimer, and this block pushes the body forward at a third of
				// walking speed while it runs, unless the fighter is invulnerable.
				if(invuneravel == 0 && combotimer > 0)
				{
					transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				if(combotimer < 0)
					combotimer = 0;

				if(kiblasttimer > 0)
				{
					// During a kiblast the body turns toward the stick. clossestenemy.especial
					// stays true until kiblasttimer runs out.
					if(movement != Vector3.zero)transform.rotation = Quaternion.LookRotation (movement); 
					kiblasttimer -= Time.deltaTime;
					clossestenemy.especial = true;

				}
				if(kiblasttimer < 0){
					atacando = false;
					kiblasttimer = 0;
					clossestenemy.especial = false;
				}






				// Update sets this 0.3 second wind-up when Dash is pressed. The dash below moves
				// the body only after it has reached zero.
				if(dashantecipationtimer > 0)
				{
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if(dashantecipationtimer < 0)
				{
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
				if(invuneravel == 0 && pressed1)
				{
					if(dashtimer > 0 && dashantecipationtimer == 0)
					{
						// The dash drains gastoEnergy[2] per second and keeps refreshing
						// Berserker. Berserker blocks punch and kiblast damage in OnTriggerEnter.
						energia -= Time.deltaTime * gastoEnergy[2];
						Berserker = Berserkercooldown;
						if(!transformado)
							dasheffectobj.active = true;
						else
							dasheffectobj2.active = true;
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						var dashraycastsinvo = 0;
						posplayer = Player.position;
						newdist = Vector3.Distance (transform.position, posplayer);
						for (int i = 0 ; i < 11 ; i++)
						{
							Debug.DrawRay(targetray.position, fwd * raydist, Color.green);
							// dashraycastsinvo makes sure only the first ray that hits starts
							// AttackPunch in a step. AttackPunch clears pressed1 and dashtimer,
							// which ends the dash.
							if(dashraycastsinvo == 0 && Physics.Raycast(targetray.position, fwd, out hit,raydist, layermask))
							{

								StartCoroutine(AttackPunch());
							
								dashraycastsinvo = 1;
							}
							// fwd began as targetray.forward on this step, so each physics step
							// casts a fresh fan.
							fwd = stepAngle * fwd;
						}
						
					}	
				}
				// Setting dashtimer below zero sends it through the reset block below on this same
				// step. That turns off the dash effects and returns dashtimer to 0, which lets a
				// new dash start.
				// It waits while a special runs, which keeps its Berserker.
				if(!pressed1 && especialtimer == 0)
					dashtimer = -0.1f;
				if(dashtimer < 0)
				{
					Berserker = 0;
					if(!transformado)
						dasheffectobj.active = false;
					else
						dasheffectobj2.active = false;

					wait = 0;
					dashtimer = 0;
				}



				
				if(especialtimer > 0)
				{
					if(clossestenemyTime < 0)
						clossestenemyTime = 0;
					// Facing follows the stick only during the first second of a special. Especial
					// and Especial2 both set clossestenemyTime to 1 for this.
					if(clossestenemyTime > 0)
					{
						clossestenemyTime -= Time.deltaTime;
						if(movement != Vector3.zero) transform.rotation = Quaternion.LookRotation (movement); 
					}

					especialtimer -= Time.deltaTime;
					clossestenemy.especial = true;
				}
				if(especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
					clossestenemy.especial = false;
				}

				if(Berserker > 0)
				{
					// While Berserker runs, invulnerability is forced off every step, so movement
					// and input gates stay open during a dash or a special.
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if(Berserker < 0)
					Berserker = 0;

				if(jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if(jumpbacktimer < 0)
					jumpbacktimer = 0;

				// This matches the 20 energy minimum that Update needs before it fires another
				// kiblast while the button is held.
				if(energia < 20 && pressed)
					pressed = false;

			}


		}
		// Knockback runs even while destroyed or without control. movetoback comes from
		// movetobackcooldown in OnTriggerEnter, or is held at 1 during a backward fall.
		if(movetoback > 0)
		{
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if(movetoback < 0)
		{
			// When knockback ends, the animator hit flags and the rock-crush counter are cleared,
			// so the next knockback can spawn its impact again.
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
			callrockcrush = 0;
		}

		// The impact spawns once per knockback, and only when the guard was broken (invuneravel >
		// 0) and less than 0.1 seconds of knockback remain. It is parented to this object so it
		// moves with it.
		if(callrockcrush == 0 && invuneravel > 0)
			{
				if(movetoback > 0)
				{
					if(movetoback < 0.1f)
					{
						callrockcrush ++;
						var rockCrush = Instantiate(RockCrushHitImpact, transform.position ,transform.rotation) as GameObject;
						rockCrush.transform.parent = gameObject.transform;
					}
				}
			}

		if(control)
		{
			if(!destroyed && !atacando)
			{
				if(invuneravel == 0)
				{
					if(!pressed)
					{	
						if(inattacktimer == 0 && dashantecipationtimer == 0)
						{
							if(!transformCharging)
							{
								// Walking moves along the current facing, and the block at the end
								// of this method turns that facing toward the stick. release = 0
								// arms the slide effect for the next time the stick is let go.
								if( CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
								{
									pressionaranalogico = true;
									release = 0;
									transform.Translate(Vector3.forward * speed * Time.deltaTime);
								}else
								{
									pressionaranalogico = false;
								}
							}
						}
					}
				}
			}
		}
		// On the first step after the stick is let go, a 0.5 second slide starts. release = 1
		// stops it from restarting until the stick is moved again.
		if(release == 0 && !pressionaranalogico)
		{
			releasetimer = 0.5f;
			release = 1;
		}
		if(inattacktimer == 0)
		{
			// The slide timer pauses while an attack runs, so the effect stays on until
			// inattacktimer is zero again.
			if(releasetimer > 0)
			{
				slideeefect.active = true;
				
				releasetimer -= Time.deltaTime;
			}
		}
		if(releasetimer < 0)
		{
			slideeefect.active = false;
			releasetimer = 0;
		}


		if(control)
		{

			if(!destroyed  && invuneravel == 0)
			{
				if(inattacktimer == 0)
				{
					// Turning happens only outside attacks, so an attack keeps the facing it
					// started with.
					if(movement != Vector3.zero)transform.rotation = Quaternion.LookRotation (movement); 
				}
			}
		}
	}

	/// <summary>
	/// Reads button edges and holds each frame. Attacks start only when their own timer, dashtimer
	/// and inattacktimer are zero and charging is off. That lets FixedUpdate's countdowns pace how
	/// often attacks can repeat.
	/// </summary>
	public virtual void Update()
	{

		Vector3 fwd = targetray.forward;
		RaycastHit hit = new RaycastHit ();



		// This release check sits outside the control and invulnerability gates, so letting go
		// still clears the kiblast hold during hitstun.
		if(CrossPlatformInputManager.GetButtonUp ("Kiblast"))
			pressed = false;
		if(control)
		{
			if(!destroyed && invuneravel == 0)
			{
				if(CrossPlatformInputManager.GetButtonUp ("Dash"))
				{
					// A negative dashtimer sends FixedUpdate through the dash reset block on its
					// next step.
					dashtimer = -0.1f;
					pressed1 = false;
				}
				if(CrossPlatformInputManager.GetButtonUp ("Kiblast"))
					pressed = false;

				if(CrossPlatformInputManager.GetButtonUp ("Charge"))
				{
					transformCharging = false; 
					pressed2 = false;
				}

				if(invuneravel == 0)
				{

					if(!transformCharging)
					{
						if (CrossPlatformInputManager.GetButtonDown ("Dash")) { // Dash
							pressed1 = true;
							dashantecipationtimer = 0.3f;
						}
					}
					if(dashtimer == 0)
					{
						if(inattacktimer == 0)
						{
							if(energia > 0)
							{
								if(!transformCharging)
								{
									// While Dash is held and the dash is idle, dashtimer is set to
									// its cooldown, and FixedUpdate moves the body while pressed1
									// stays true. Without the hold, the flag is dropped.
									if (CrossPlatformInputManager.GetButton ("Dash")) { // Dash
										dashtimer = dashcooldown;
									}
									else
										pressed1 = false;
								}
							}
						}
					}
					if(combotimer == 0)
					{
						if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton ("Attack")) { // ataque

							var reflectraycasts = 0;
							// Before a combo starts, 20 rays on layermask2 look for a projectile
							// in front. The first one hit is handed to Reflect. Reflect sets
							// reflecttime, so the reflecttime == 0 check just below blocks the
							// combo on that same frame.
							for (int i = 0 ; i < 20 ; i++)
							{
							Debug.DrawRay(targetray.position, fwd* raydist2	, Color.green);
								if(reflectraycasts == 0 && Physics.Raycast(targetray.position, fwd, out hit,raydist2, layermask2)){
								destroymagia = hit.transform.gameObject;
								
								Reflect();
								reflectraycasts = 1;
							}
							fwd = stepAngle2 * fwd;
						}
	
					}

					}
					if(reflecttime == 0)
					{
						if(dashtimer == 0)
						{
							if(inattacktimer == 0)
							{
								if(combotimer == 0)
								{
									if(!transformCharging)
									{
										if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton ("Attack")) { // ataque
											StartCoroutine(Combo());
										}
									}
								}
							}
						}
					}
					if(dashtimer == 0)
					{
						if(inattacktimer == 0)
						{
							if(kiblasttimer == 0)
							{
								if(energia >= 20)
								{
									if(!transformCharging)
									{
										// GetButton rather than GetButtonDown makes a held button
										// fire again each time kiblasttimer returns to zero.
										// Turning charge off restarts the wait before energy
										// regeneration.
										if (CrossPlatformInputManager.GetButton ("Kiblast")) { // ataque
											charge = false;
											pressed = true;
											StartCoroutine(Kiblast());
										}
									}
								}
							}
						}
					}
					if(dashtimer == 0)
					{
						if(especialtimer == 0)
						{
							if(inattacktimer == 0)
							{
								if(energia >= 50)
								{
									if(!transformCharging)
					                {
										// A special needs 50 energy and a fresh press. While
										// transformed, the longer Especial2 is used.
										if (CrossPlatformInputManager.GetButtonDown("Especial") )  { // ataque
											charge = false;
											if(!transformado)
												StartCoroutine(Especial());
											else
												StartCoroutine(Especial2());
										}
									}
								}
							}
						}
					}
	
					if(!transformado)
					{
						if(dashtimer == 0)
						{
							if(invuneravel == 0)
							{
								if(inattacktimer == 0)
								{
									// A press is only accepted while idle and untransformed. After
									// that, holding the button sets transformCharging every frame.
									// Releasing it, or taking a hit, clears both flags.
									if (CrossPlatformInputManager.GetButtonDown ("Charge"))
									{ // Charge
										 pressed2 = true;
									}
								}
							}
						}
					}
					
					if(!transformado)
					{
						if(dashtimer == 0)
						{
							if(pressed2)
							{
								if (CrossPlatformInputManager.GetButton ("Charge"))
								{ // Charge
									transformCharging = true;
								}
							}
						}
					}

					if(CrossPlatformInputManager.GetButtonDown ("Pause"))
						Debug.Break ();
				}

			}
		}
	}

	
	/// <summary>
	/// Runs as a coroutine so that hits can stay at 1 for 0.05 seconds. A second damage trigger
	/// arriving in that time is ignored, which keeps overlapping colliders from hitting more than
	/// once.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// Touching a DeadZone schedules destruction after one second and starts the fall handling
		// in FixedUpdate.
		if(colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
			caindo = true;
		}


		if(hits == 0)
		{
			if(colliderTrigger.gameObject.name == "LifeFruit")
				vida += 2;
		}


		if(invuneravel == 0)
		{
			// Punch and kiblast hits land only when the fighter is not invulnerable, not in
			// Berserker and scapetimer is zero. A dash or a special therefore shrugs them off.
			if(Berserker == 0 && scapetimer == 0)
			{
				if(hits == 0)
				{
					if(colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
					{
						control = false;
						combotimer = 0;
						// The ground effect spawns only if the guard was already at or below zero
						// before this hit's deduction.
						if(resistencia <= 0)
						{
							StartCoroutine(Groundeffect());
						}
						vida--;
						hits++;
						transformCharging = false;
						pressed2 = false;
						GetComponent<CharacterAnimator>().hit1 = true;

						control = true;
						resistencia -= 4;
						movetoback = movetobackcooldown[0];
						Instantiate(groundSmokeSlide, transform.position ,transform.rotation);
					}
					if(colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
					{
						if(resistencia <= 0)
						{
							StartCoroutine(Groundeffect());
						}
						resistencia--;
						vida--;
						hits++;
						transformCharging = false;
						pressed2 = false;
						GetComponent<CharacterAnimator>().hit = true;

						movetoback = movetobackcooldown[0];
		
					}
				}
			}
			if(hits == 0)
			{
				// A special hit skips the Berserker check. It cancels every running action and
				// timer, and it uses the longer knockback in index 1. Unlike the other hits, its
				// ground effect spawns while the guard is still above zero.
				if(colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
				{

					dashtimer = 0;
					combotimer = 0;
					especialtimer = 0;
					kiblasttimer = 0;
					scapetimer = 0;
					pressed = false;
					pressed1 = false;
					if(!transformado)
						dasheffectobj.active = false;
					else
						dasheffectobj2.active = false;
					transformCharging = false;
					pressed2 = false;
					Berserker = 0;
					if(resistencia > 0)
					{
						StartCoroutine(Groundeffect());
					}
					resistencia -= 4;
					vida--;
					hits++;
					GetComponent<CharacterAnimator>().hitImpact = true;

					movetoback = movetobackcooldown[1];
	
				}
			}
		}
		yield return new WaitForSeconds (0.05f);
		hits = 0;
	}

	/// <summary>
	/// Takes 0.8 seconds of punches followed by a 0.5 second tail. For each of the four punches it
	/// waits 0.1 seconds, shows punchseffects[i], waits another 0.1 seconds and hides it. A punch
	/// is skipped without waiting if the fighter is destroyed or invulnerable at that moment.
	/// combotimer and inattacktimer both start at combocooldown, and FixedUpdate counts them down.
	/// </summary>
	public virtual IEnumerator Combo(){
		combotimer = combocooldown;
		inattacktimer = combotimer;
		if(control)
		{
			if(invuneravel == 0)
			{
				GameObject combo = Instantiate (comboObj, transform.position, target.transform.rotation) as GameObject;
				combo.transform.parent = gameObject.transform;
			}
		}
		int randanim = 0;
		for (int i = 0; i < 4 ; i++) {
			if(!destroyed)
			{
				if(invuneravel == 0)
				{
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
		}
		speedbody.active = true;
		randomattack = Random.Range(0,4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}
	/// <summary>
	/// Spawns comboObj at the target marker and then just waits 4 × 0.2 + 0.5 seconds before
	/// clearing atacando. randanim is rerolled but does not drive anything.
	/// </summary>
	public virtual IEnumerator Punchs (){
		combotimer = 0;
		if(control)
		{
			if(invuneravel == 0)
			{
				GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;
				combo.transform.parent = gameObject.transform;
			}
		}
		int randanim = 0;
		for (int i = 0; i < 4 ; i++) {
			yield return new WaitForSeconds (0.2f);
			randanim = Random.Range (0, 4);


		}
		randomattack = Random.Range(0,4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;

	}
	/// <summary>
	/// Waits the full cooldown before spawning, so the shot leaves as the timers run out. Energy is
	/// spent only if the shot actually spawns.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds (kiblastcooldown);
		if(control)
		{
			if(invuneravel == 0)
			{
				Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
				energia -= gastoEnergy[1];
			}
		}
		randomattack = Random.Range(0,4);
		wait = 0;
	}
	/// <summary>
	/// Opens a one-second wind-up with Berserker immunity. The projectile spawns only if control is
	/// still on and the guard is not broken. especialObjAnim[0] is hidden again either way.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		clossestenemyTime = 1;
		especialObjAnim[0].active = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds (1.0f);
		if(control)
		{
			if(invuneravel == 0)
			{
				exCanvas.ExActive();
				Instantiate(especialObj, target.transform.position, target.transform.rotation);
				energia -= gastoEnergy[3];
			}
		}
		randomattack = Random.Range(0,4);
		especialObjAnim[0].active = false;
		wait = 0;
	}

	/// <summary>
	/// Like Especial, but the wind-up is 0.7 seconds, and the two anim objects stay visible for 1.5
	/// more seconds after the projectile, 2.2 seconds in all.
	/// </summary>
	public virtual IEnumerator Especial2()
	{
		clossestenemyTime = 1;
		especialObjAnim[1].active =true;
		especialObjAnim[2].active =true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds (0.7f);
		if(control)
		{
			if(invuneravel == 0)
			{
				exCanvas.ExActive();
				Instantiate(especialObj2, target.transform.position, target.transform.rotation);
				energia -= gastoEnergy[3];
			}
		}
		yield return new WaitForSeconds (1.5f);
		randomattack = Random.Range(0,4);
		especialObjAnim[1].active =false;
		especialObjAnim[2].active =false;
		wait = 0;
	}
	/// <summary>
	/// After a one second delay, this sets the dash and attack timers to dashcooldown and refreshes
	/// Berserker.
	/// </summary>
	public virtual IEnumerator Dash ()
	{
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown; 
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Starts when a dash ray hits. It ends the dash at once, raises the animator's powerPunch flag
	/// for 0.5 seconds and starts the afterPP forward drift. Because the dash flags are cleared
	/// first, FixedUpdate stops the dash movement on its next step.
	/// </summary>
	public virtual IEnumerator AttackPunch(){
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator>().powerPunch = true;
		if(control)
		{
			if(invuneravel == 0)
			{
				Instantiate (dashObj, transform.position, target.transform.rotation);

			}
		}
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds (0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;

		atacipationactiontime = 0;
		atacando = false;
		wait = 0;

		if(!transformado)
			dasheffectobj.active = false;
		else
			dasheffectobj2.active = false;
		randomattack = Random.Range(0,4);
	}
	
	/// <summary>
	/// Destroying the GameObject also stops every coroutine this component is running.
	/// </summary>
	public virtual IEnumerator MenosVida()
	{
		yield return new WaitForSeconds (1.0f);
		Destroy(gameObject);
	}
	public virtual IEnumerator Groundeffect()
	{
		// The effect spawns where the body is after the one-second delay, not where the hit
		// landed.
		yield return new WaitForSeconds (1.0f);
		Instantiate(groundeffect, transform.position ,transform.rotation);
	}
	public virtual IEnumerator Transformation()
	{
		// chargeRelease was set true in FixedUpdate just before this started. It goes back to
		// false after 0.3 seconds so the animator only sees a short pulse.
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds (0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
	}
	public virtual void Reflect()
	{
		reflecttime = reflectcooldown;
		// Turns to face against the projectile's forward direction, removes it, and fires
		// attack[1] from one of the three reflect points. The reflecttime window stops a combo
		// from starting in Update.
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider>().enabled = false;
		Destroy(destroymagia);
		var rands = Random.Range(0,3);
		Instantiate(attack[1], reflectpoints[rands].transform.position ,reflectpoints[rands].transform.rotation);
	}
	public virtual void Main()
	{
	}
}
