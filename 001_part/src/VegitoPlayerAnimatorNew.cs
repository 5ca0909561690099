/*
 * Drives a player-controlled fighter. Update reads cross-platform input to start dashes, reflects,
 * combos, ki blasts and specials. FixedUpdate counts down the timers those actions set, moves the
 * body, regenerates energy, and applies knockback, falling and death. Most state is public float
 * timers: a coroutine sets a timer to its cooldown, FixedUpdate lowers it, and when it passes
 * below zero a clamp resets it to 0 and switches off the matching effect. Each physics step copies
 * these timers and input flags into the CharacterAnimator and writes health and energy to
 * PlayerPrefs, while OnTriggerEnter turns incoming hits into damage and knockback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class VegitoPlayerAnimatorNew : MonoBehaviour {

	public bool control;
	public bool atacando;
	/// <summary>
	/// Health; FixedUpdate caps it at 6, and at 0 or below the object is destroyed after a second.
	/// </summary>
	public int vida;
	/// <summary>
	/// Held between 0 and 100 by FixedUpdate; ki blast needs 20, special needs 50, dash needs more
	/// than 0.
	/// </summary>
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Indexed as [1] per ki blast, [2] per second of dashing and [3] per special, so it needs at
	/// least four entries.
	/// </summary>
	public int[] gastoEnergy;

	public Transform Player;



	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Seconds of invulnerability left; while above zero, movement, attacks and the hit checks in
	/// OnTriggerEnter are skipped.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Lowered by incoming hits; once it drops below zero it is refilled from resistenciavalue and
	/// grants invunecooldown seconds of invulnerability.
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
	/// Knockback durations: [0] for punch and ki blast hits, [1] for special hits.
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
	/// Rotation applied between successive rays of the dash sweep, 5 degrees about the up axis by
	/// default.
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
	/// Must already hold four slots when Start runs, since Start writes indices 0 to 3.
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

	public GameObject[] attack;
	public float raydist2;
	public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
	public GameObject destroymagia;
	public GameObject effect;

	public float reflecttime;
	public float reflectcooldown;

	public bool reflect;
	/// <summary>
	/// Must already hold three slots, filled by Start and picked from at random by Reflect.
	/// </summary>
	public GameObject[] reflectpoints;

	public GameObject groundSmokeSlide;

	public GameObject RockCrushHitImpact;

	/// <summary>
	/// Keeps the rock-crush impact to one spawn per knockback; reset when the knockback timer
	/// clears.
	/// </summary>
	public int callrockcrush;

	public bool caindo;

	public Vector3 caindoRotation;
	/// <summary>
	/// 0 until a fall starts, then 1 to tip forward or 2 to tip backward, and it stays fixed for
	/// the rest of the fall.
	/// </summary>
	public int caidoDirection;

	public IEnumerator Start()
	{
		// Runs as a coroutine, so the lookups finish on the first frame and control is only
		// granted after the wait at the end.
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100;
		delaytocharge = 3;
        Player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = GetComponent<Animator>();

		// Effect objects are found by child path under the Player-tagged object; a missing child
		// throws when .gameObject is read.
		target = Player.transform.GetComponent<Transform>().Find("target(Player)").gameObject;
		targetray = Player.transform.GetComponent<Transform>().Find("targetray(Player)");
		dasheffectobj = Player.transform.GetComponent<Transform>().Find("DashNormal").gameObject;
		destroyedObj = Player.transform.GetComponent<Transform>().Find("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.GetComponent<Transform>().Find("antecipationDash").gameObject;
		slideeefect = Player.transform.GetComponent<Transform>().Find("effectslide").gameObject;
		if (speedbody == null)
			speedbody = Player.transform.GetComponent<Transform>().Find("BodyNormal").gameObject;

		punchseffects[0] = Player.transform.GetComponent<Transform>().Find("Kick/Kick1") .gameObject;
		punchseffects[1] = Player.transform.GetComponent<Transform>().Find("Kick/Kick2") .gameObject;
		punchseffects[2] = Player.transform.GetComponent<Transform>().Find("Kick/Kick3") .gameObject;
		punchseffects[3] = Player.transform.GetComponent<Transform>().Find("Kick/Kick4") .gameObject;

		punchseffects[0].active = false;
		punchseffects[1].active = false;
		punchseffects[2].active = false;
		punchseffects[3].active = false;

		reflectpoints[0] = Player.transform.GetComponent<Transform>().Find("target(Reflect)/Left").gameObject;
		reflectpoints[1] = Player.transform.GetComponent<Transform>().Find("target(Reflect)/Right").gameObject;
		reflectpoints[2] = Player.transform.GetComponent<Transform>().Find("target(Reflect)/Front").gameObject;

		// Resistance starts full so the first hits do not break it.
		resistencia = resistenciavalue;

		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		// Input stays off for 2 seconds after spawning; FixedUpdate and Update gate almost all
		// actions on control.
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
	}
	
	void FixedUpdate ()
	{
		var ovj = true;
		// Mirrors local timers and input flags into the animator every physics step; timers[1] is
		// overwritten with 0 further down while a reflect is running.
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

        // Health and energy are written out every physics step under the keys Vida and Energia.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);

        myTransform = transform;

		// Pins the body to a fixed height except while falling, where the fall code below moves it
		// freely.
		if(!caindo)
		{
			var pos = transform.position;
			pos.y = -1.53f;
			transform.position = pos;
		}

		// Zeroes the x and z components of the rotation quaternion each step so only turning about
		// the vertical axis persists between steps.
		var rotz = 0;
		var eurot = transform.rotation;
		eurot.z = rotz;
		transform.rotation = eurot;

		var rotx = 0;
		var eurot2 = transform.rotation;
		eurot2.x = rotx;
		transform.rotation = eurot2;

		// Falling from a DeadZone: control is removed and the body tips and slides until MenosVida
		// destroys it.
		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if (movetoback == 0)
			{
				// The direction is picked once: with no knockback running it tips forward,
				// otherwise, or if already destroyed, backward.
				if (caidoDirection == 0)
					caidoDirection = 1;
				if(caidoDirection == 1)
				{
					// Because pitch is flattened above every step, this lerp moves only a fraction
					// of the way toward caindoRotation.x each time.
					float angle = Mathf.Lerp(this.transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);
					var euler = this.transform.eulerAngles;
					euler.x = angle;
					transform.eulerAngles = euler;
					this.transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if(movetoback > 0 || destroyed == ovj)
			{
				if (caidoDirection == 0)
					caidoDirection = 2;
				if (caidoDirection == 2)
				{
					// Holding movetoback at 1 keeps the knockback branch below running and keeps
					// its clamp from clearing the hit flags during the fall.
					movetoback = 1;
					float angle = Mathf.LerpAngle(this.transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					var euler = this.transform.eulerAngles;
					euler.x = angle;
					transform.eulerAngles = euler;
					this.transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}

		Vector3 dir = targetray.forward;
		RaycastHit hit = new RaycastHit();

		float LeftRightBack = CrossPlatformInputManager.GetAxis("Horizontal");
		float UpDownBack = CrossPlatformInputManager.GetAxis("Vertical");
		
		// Scaled by delta time and speed; it is used only as a facing direction and as a magnitude
		// for the animator, while actual walking uses Translate below.
		movement = new Vector3((LeftRightBack * Time.deltaTime * speed), 0, (UpDownBack * Time.deltaTime * speed));
		var clossestchecking = GetComponent<clossestenemy>();
		// A reflect keeps the reflect flag on and hides the combo timer from the animator until
		// reflecttime runs out.
		if (reflecttime > 0)
		{
			reflecttime -= Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator>().timers[1] = 0;
		}
		// Countdown pattern used throughout: the timer is lowered while positive, passes below
		// zero on one step, and this branch then resets it to 0 and runs the cleanup once.
		if (!(reflecttime >= 0))
		{
			reflecttime = 0;
			reflect = false;
		}
		// After 3 seconds below full energy, regeneration starts at 7.5 per second; from 40,
		// refilling to 100 takes 8 more seconds.
		if (!charge && energia < 100)
		{
			delaytocharge -= Time.deltaTime;
			if (delaytocharge < 0)
			{
				charge = true;
				delaytocharge = 3;
			}
		}
		if (charge)
		{
			energia += (Time.deltaTime * 15)/2;
		}
		if (energia > 100)
		{
			charge = false;
			energia = 100;
		}
		// Running out of energy also ends a held dash, since pressed1 is what keeps the dash
		// moving.
		if (!(energia >= 0))
		{
			energia = 0;
			pressed1 = false;
		}
		// Starts the delayed destroy and switches to the pushed-back destroyed state, which
		// disables control.
		if (vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}

		if (vida >= 6)
			vida = 6;

		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (!destroyed)
		{
			dist = Vector3.Distance(myTransform.position, Player.position);
			// A broken resistance refills it, starts the recovery timer shown to the animator, and
			// grants invulnerability.
			if(resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (recomporresisttimer > 0)
				recomporresisttimer -= Time.deltaTime;
			if (recomporresisttimer <= 0)
				recomporresisttimer = 0;

			// While invulnerable the attacking flag is held false.
			if (invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (!(invuneravel >= 0))
			{
				
				invuneravel = 0;
			}
			// Forward drift after a dash punch lands, at a third of walking speed for
			// afterPPcooldown seconds.
			if (afterPP > 0)
			{
				transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if (afterPP <= 0)
				afterPP = 0;
			if (control)
			{
				if (inattacktimer > 0)
					inattacktimer -= Time.deltaTime;
				if (inattacktimer <= 0)
					inattacktimer = 0;

				// During a combo the body drifts forward at a third of walking speed unless
				// invulnerable.
				if (invuneravel == 0)
				{
					if(combotimer > 0)
					{
						transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
						combotimer -= Time.deltaTime;
					}
				}
				if (combotimer <= 0)
					combotimer = 0;

				// While a ki blast is charging, the stick turns the body to aim it.
				if (kiblasttimer > 0)
				{
					if (movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation(movement);
					kiblasttimer -= Time.deltaTime;
					clossestchecking.especial = true;
				}
				if (!(kiblasttimer >= 0))
				{
					atacando = false;
					kiblasttimer = 0;
					clossestchecking.especial = false;
				}

				// The 0.3 second wind-up set by pressing Dash; the dash itself cannot move until
				// this reaches 0.
				if (dashantecipationtimer > 0)
				{
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if (!(dashantecipationtimer >= 0))
				{
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}

				if (invuneravel == 0)
				{

					if (pressed1)
					{
						// Nothing in this class counts dashtimer down, so the dash lasts until the
						// button is released, energy runs out, or a ray hits.
						if (dashtimer > 0 && dashantecipationtimer == 0)
						{
							energia -= Time.deltaTime * gastoEnergy[2];
							Berserker = Berserkercooldown;
							dasheffectobj.active = true;
							transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
							var attacked = 0;

							posplayer = Player.position;
							newdist = Vector3.Distance(transform.position, posplayer);
							// Eleven rays fan out from targetray.forward in stepAngle steps, 0 to
							// 50 degrees with the default angle; only the first hit starts
							// AttackPunch.
							for (int i = 0; i < 11; i++)
							{
								Debug.DrawRay(targetray.position, dir * raydist, Color.green);
								if (attacked == 0)
								{
									if (Physics.Raycast(targetray.position, dir, out hit, raydist, layermask))
									{
										StartCoroutine(AttackPunch());
										attacked = 1;
									}
								}
								dir = stepAngle * dir;
							}
						}
					}
				}
				// Releasing dash forces the timer negative, so the clamp just below runs its
				// cleanup and turns off the Berserker and dash effects in the same step. It waits
				// while a special runs, which keeps its Berserker.
				if (!pressed1 && especialtimer == 0)
					dashtimer = -0.1f;
				if (!(dashtimer >= 0))
				{
					Berserker = 0;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0;
				}
				// For the first second of a special the stick can still steer the body.
				if (especialtimer > 0)
				{
					if (!(clossestenemyTime >= 0))
						clossestenemyTime = 0;
					if (clossestenemyTime > 0)
					{
						clossestenemyTime -= Time.deltaTime;
						if (movement != Vector3.zero)
							transform.rotation = Quaternion.LookRotation(movement);
					}

					especialtimer -= Time.deltaTime;
					clossestchecking.especial = true;
				}
				if (!(especialtimer >= 0))
				{
					atacando = false;
					especialtimer = 0;
					clossestchecking.especial = false;
				}

				// While Berserker runs, invulnerability is cancelled every step, so dashes and
				// specials can be entered straight out of a stagger.
				if (Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (!(Berserker >= 0))
				{
					Berserker = 0;
				}

				// Backward hop at walking speed for jumpbackcooldown seconds.
				if (jumpbacktimer > 0)
				{

					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer <= 0)
					jumpbacktimer = 0;

				// Below 20 energy a held ki blast is released.
				if (energia < 20)
				if (pressed)
					pressed = false;
			}
		}
		// Knockback slides the body backward at movetobackforce; when it ends the animator hit
		// flags are cleared.
		if (movetoback > 0)
		{
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (!(movetoback >= 0))
		{
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
			callrockcrush = 0;
		}

		// Spawns the rock impact once, in the last tenth of a second of a knockback that left the
		// body invulnerable, which happens after resistance breaks.
		if (callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f)
		{
			callrockcrush++;
			var rockCrush =
				 Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
			rockCrush.transform.parent = transform;
		}

		// Walking moves forward along the current facing; the facing itself is set from the stick
		// at the end of this method.
		if (control)
		{
			if (!destroyed)
			{
				if (atacando == false)
				{
					if (invuneravel == 0)
					{

						if (!pressed)
						{
							if (inattacktimer == 0 && dashantecipationtimer == 0)
							{
								if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
								{
									pressionaranalogico = true;
									release = 0;
									this.transform.Translate(Vector3.forward * speed * Time.deltaTime);
								}
								else
								{
									pressionaranalogico = false;
								}
							}
						}
					}
				}
			}
		}
		// When the stick is let go after being held, a 0.5 second slide effect plays, and release
		// blocks it from restarting until the stick is held again.
		if(release == 0)
		if (!pressionaranalogico)
		{
			releasetimer = 0.5f;
			release = 1;
		}
		if (inattacktimer == 0)
		{
			if (releasetimer > 0)
			{
				slideeefect.active = true;
				releasetimer -= Time.deltaTime;
			}
		}

		if (!(releasetimer >= 0))
		{
			slideeefect.active = false;
			releasetimer = 0;
		}
		// Turns the body toward the stick direction whenever no attack timer is running.
		if (control)
		{
			if (!destroyed)
			{
				if (invuneravel == 0)
				{
					if(inattacktimer == 0)
					if (movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation(movement);
				}
			}
		}
	}

    void Update()
    {
		Vector3 dir = targetray.forward;
		RaycastHit hit = new RaycastHit();
		if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
			pressed = false;
		// Releasing Dash pushes the timer below zero so FixedUpdate's clamp turns off the dash
		// effects.
		if (CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if (control)
		{
			if (!destroyed)
			{
				
				if (invuneravel == 0)
				{
					
					if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
						pressed = false;

					if (invuneravel == 0)
					{
						// Pressing Dash starts the 0.3 second wind-up; GetButton below then arms
						// dashtimer on the same frame if energy allows.
						if (CrossPlatformInputManager.GetButtonDown("Dash"))
						{
							pressed1 = true;
							dashantecipationtimer = 0.3f;
						}
					}

					// Runs only when no dash is armed; an unheld button clears pressed1 here, so a
					// dash needs the button held.
					if (dashtimer == 0)
						if (inattacktimer == 0)
							if(energia > 0)
								if (CrossPlatformInputManager.GetButton("Dash"))
								{
									dashtimer = dashcooldown;
								} else{
									pressed1 = false; 
								}
					// Twenty rays at stepAngle2 intervals, 0 to 95 degrees with the default angle,
					// look for a projectile on layermask2; the first hit is reflected.
					if (combotimer == 0)
						if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")) {

							var attacked = 0;
							for(int i = 0; i< 20; i++)
							{
								Debug.DrawRay(targetray.position, dir * raydist2, Color.green);
								if (attacked == 0)
								{
									if (Physics.Raycast(targetray.position, dir, out hit, raydist2, layermask2))
									{
										destroymagia = hit.transform.gameObject;
										Reflect();
										attacked = 1;
									}
								}
								dir = stepAngle2 * dir;
							}
						}
					// Checked after the reflect sweep, so a successful reflect with a nonzero
					// reflectcooldown blocks the combo on that frame.
					if (reflecttime == 0)
					if (dashtimer == 0)
							if (inattacktimer == 0)
								if (combotimer == 0)
					if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
						{
							StartCoroutine(Combo());
						}
					// Charging a ki blast stops energy regeneration; delaytocharge keeps its
					// current value, so the next refill waits out what is left of it.
					if (dashtimer == 0)
						if (inattacktimer == 0)
						if (kiblasttimer == 0)
						if (energia >= 20)
							if (CrossPlatformInputManager.GetButton("Kiblast"))
							{
								charge = false;
								pressed = true;
								StartCoroutine(Kiblast());
							}
					if (dashtimer == 0)
						if (especialtimer == 0)
						if (inattacktimer == 0)
						if (energia >= 50)
							if (CrossPlatformInputManager.GetButtonDown("Especial"))
							{
								charge = false;
								StartCoroutine(Especial());
							}

					// Debug.Break pauses the editor only.
					if (CrossPlatformInputManager.GetButtonDown("Pause"))
					{
						Debug.Break();
					}
				}
			}
		}
    }
	/// <summary>
	/// Written as a coroutine so hits can reset after a short wait; the hits counter lets only one
	/// damaging trigger count within that 0.05 second window.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
        // Falling into a DeadZone starts the fall in FixedUpdate and destroys the object a second
        // later.
        if (colliderTrigger.gameObject.tag == "DeadZone")
        {
            StartCoroutine(MenosVida());
			caindo = true;
        }
        // Health gained here is capped at 6 by FixedUpdate.
        if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
        {
			vida += 2;
        }

		// All damage needs the player not to be invulnerable; punch and ki blast hits are also
		// ignored during Berserker or an escape.
		if (invuneravel == 0)
			{
				if (Berserker == 0)
					if (scapetimer == 0)
				{
					if (hits == 0)
						if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
						{
							control = false;
							combotimer = 0;
							// The ground effect appears only if resistance was already at or below
							// zero before this hit.
							if (resistencia <= 0)
								StartCoroutine(Groundeffect());
							vida -= 1;
							hits += 1;
							GetComponent<CharacterAnimator>().hit1 = true;
							control = true;
							resistencia -= 4;
							movetoback = movetobackcooldown[0];
							Instantiate(groundSmokeSlide, transform.position, transform.rotation);
						}
					if (hits == 0)
						if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
						{
							if (resistencia <= 0)
								StartCoroutine(Groundeffect());

							resistencia -= 1;
							vida -= 1;
							hits += 1;
							GetComponent<CharacterAnimator>().hit = true;
							movetoback = movetobackcooldown[0];
						}
				}

				// Special hits ignore Berserker and escapes, cancel every running action, and use
				// the longer knockback from movetobackcooldown[1].
				if (hits == 0)
					if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
				{
					dashtimer = 0;
					combotimer = 0;
					especialtimer = 0;
					kiblasttimer = 0;
					scapetimer = 0;
					pressed = false;
					pressed1 = false;
					dasheffectobj.active = false;
					Berserker = 0;
					// Unlike the other hits, the ground effect here plays while resistance is
					// still above zero.
					if (resistencia > 0)
						StartCoroutine(Groundeffect());
					resistencia -= 4;
					vida -= 1;
					hits += 1;
					GetComponent<CharacterAnimator>().hitImpact = true;
					movetoback = movetobackcooldown[1];
				}
			}
		yield return new WaitForSeconds(0.05f);
		hits = 0;
	}

	/// <summary>
	/// Four punch effects each turn on after 0.1 s and off after another 0.1 s, about 0.8 s in all;
	/// a punch is skipped if the body is destroyed or invulnerable.
	/// </summary>
	public IEnumerator Combo()
	{ 
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = 0;
		if(control)
			if(invuneravel == 0)
		{
			var combo =
				 Instantiate(comboObj, transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		for (int i = 0; i < 4; i++)
		{
			if (!destroyed)
				if (invuneravel == 0)
				{
					speedbody.active = false;
					if(i == 0)
					{
						yield return new WaitForSeconds(0.1f);

						punchseffects[i].active = true;
					}
					if (i == 1)
					{
						yield return new WaitForSeconds(0.1f);

						punchseffects[i].active = true;
					}
					if (i == 2)
					{
						yield return new WaitForSeconds(0.1f);
						punchseffects[i].active = true;
					}
					if (i == 3)
					{
						yield return new WaitForSeconds(0.1f);
						punchseffects[i].active = true;
					}
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = false;
					Debug.Log(randanim);
				}
		}
		speedbody.active = true;

		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}
	/// <summary>
	/// Spawns the combo object at the target point, then waits four 0.2 s steps and 0.5 s before
	/// clearing the attack state.
	/// </summary>
	public IEnumerator Punchs()
	{
		combotimer = 0;
		int randanim = 0;
		if (control)
		if (invuneravel == 0)
		{
			var combo =
				 Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		int k = 0;
		while(k < 4)
			{
			yield return new WaitForSeconds(0.2f);
			randanim = Random.Range(0, 4);
			k += 1;
		}

		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Both timers are set to the cooldown before the wait, which keeps other actions locked out
	/// while the blast charges.
	/// </summary>
	public IEnumerator Kiblast()
	{	
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control)
			if (invuneravel == 0)
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Berserker is set at once, so the player cannot be staggered during the 1 second before the
	/// special fires.
	/// </summary>
	public IEnumerator Especial()
	{
		clossestenemyTime = 1;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control)
			if (invuneravel == 0)
		{
			exCanvas.ExActive();
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}

		randomattack = Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// After a 1 second delay, arms the dash and locks other actions for dashcooldown seconds.
	/// </summary>
	public IEnumerator Dash()
	{
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
		/// <summary>
		/// Clears pressed1 and dashtimer so the dash ends on the next step; afterPP then carries
		/// the body forward.
		/// </summary>
		public IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator>().powerPunch = true;
		if (control)
			if (invuneravel == 0)
				Instantiate(dashObj, transform.position, target.transform.rotation);
		afterPP = afterPPcooldown;

		yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}
	/// <summary>
	/// The wait gives fall and death animations a second before the object is removed.
	/// </summary>
	public IEnumerator MenosVida()
	{
		yield return new WaitForSeconds(1);
			Destroy(gameObject);
	}

	public IEnumerator Groundeffect()
	{
		yield return new WaitForSeconds(1);
		Instantiate(groundeffect, transform.position, transform.rotation);
	}
	/// <summary>
	/// Turns on TransformationControl, then after 0.3 s clears the animator's chargeRelease flag.
	/// </summary>
	public IEnumerator Transformation()
	{
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
	}
	/// <summary>
	/// Turns the body to face back along the projectile's path, removes the projectile, and fires
	/// attack[1] from one of three reflect points.
	/// </summary>
	public void Reflect()
	{
		reflecttime = reflectcooldown;
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);

		destroymagia.GetComponent<BoxCollider>().enabled = false;
		Destroy(destroymagia);

		// Random.Range with integers excludes the upper bound, so this picks index 0, 1 or 2.
		int randomref = Random.Range(0, 3);
		var rockcrush = Instantiate(attack[1], reflectpoints[randomref].transform.position, reflectpoints[randomref].transform.rotation);
	}
}
