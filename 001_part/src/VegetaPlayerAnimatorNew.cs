/*
 * Drives a player-controlled fighter: Update turns cross-platform button presses into timer starts
 * and coroutines, and FixedUpdate counts those timers down, moves and turns the transform, refills
 * and clamps energia, and copies its state into a sibling CharacterAnimator. Trigger contacts
 * lower vida and resistencia and start a backward knockback. Almost all state is shared through
 * public fields, and by convention a timer at zero means its action is free while a positive value
 * means it is running. Start must look up the child objects under the "Player"-tagged transform
 * before the per-frame methods use them.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class VegetaPlayerAnimatorNew : MonoBehaviour
{
	/// <summary>
	/// Gates input, movement and most timers. Start keeps it false for two seconds, and falling or
	/// destruction clears it.
	/// </summary>
	public bool control = false;
	/// <summary>
	/// Checked by the walking gate in FixedUpdate. It is cleared while invulnerable and when each
	/// attack coroutine ends.
	/// </summary>
	public bool atacando = false;

	/// <summary>
	/// Clamped to at most 6 every step. At zero or below, the object is destroyed after one second.
	/// </summary>
	public int vida;
	/// <summary>
	/// Held between 0 and 100. Ki blast needs 20 and special needs 50.
	/// </summary>
	public float energia;

	/// <summary>
	/// Seconds energia must stay below 100 before recharging starts. Reset to 3 once recharging
	/// begins.
	/// </summary>
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Index 1 is the ki blast cost, index 2 the dash drain per second, and index 3 the special
	/// cost.
	/// </summary>
	public int[] gastoEnergy;

	public Transform Player;
	public Transform myTransform;
	public Animator anim;

	/// <summary>
	/// Invulnerability countdown in seconds. While positive it blocks walking, turning and button
	/// input.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Punch and special hits take 4 and ki blast hits take 1. Dropping below zero refills it from
	/// resistenciavalue and starts the invulnerability and recovery timers.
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

	/// <summary>
	/// Knockback countdown. While positive the body slides backward at movetobackforce, whether or
	/// not control is set.
	/// </summary>
	public float movetoback;
	/// <summary>
	/// Index 0 is the knockback length for punch and ki blast hits, index 1 for special hits.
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
	/// While positive it forces invuneravel to zero each step, and punch and ki blast triggers do
	/// no damage.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;

	public bool destroyed;
	public GameObject destroyedObj;

	public float dist;
	public float distMax;
	public float distMin;

	public bool pressed = false;
	public bool pressed1 = false;
	public int randomattack;

	public LayerMask layermask;
	/// <summary>
	/// Each dash ray turns 5 degrees further about the vertical axis, so 11 rays span 50 degrees.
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

	/// <summary>
	/// Set by the first damaging trigger and cleared 0.05 s later, so overlapping triggers in that
	/// window deal no extra damage.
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
	/// Lets the rock impact spawn once per knockback. It is reset when movetoback reaches zero.
	/// </summary>
	public int callrockcrush;

	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 means undecided, 1 means falling forward, 2 means falling backward. Once chosen, the
	/// direction stays for the rest of the fall.
	/// </summary>
	public int caidoDirection;

	/// <summary>
	/// Caches child objects of the player by path, so those children must exist or the .gameObject
	/// access throws. punchseffects needs at least four slots and reflectpoints needs three.
	/// </summary>
	public virtual IEnumerator Start()
	{
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100;
		delaytocharge = 3f;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = GetComponent<Animator>();
		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
		slideeefect = Player.transform.Find("effectslide").gameObject;
		if (speedbody == null)
		{
			speedbody = Player.transform.Find("BodyNormal").gameObject;
		}
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		// Slots 2 and 3 reuse the objects in slots 0 and 1, so the four-hit combo alternates
		// right, left, right, left.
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
		// Until this wait ends, the control-gated parts of FixedUpdate and Update do nothing.
		yield return new WaitForSeconds(2f);
		control = true;
	}

	public virtual void FixedUpdate()
	{
		bool myBool = true;

		// CharacterAnimator.timers needs at least ten entries. These values are the ones left by
		// the previous step, because the timers are updated further down.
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
		
		// Writes vida and energia under these keys on every physics step.
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);

		myTransform = transform;

		// Pins the height to -1.53 except while falling.
		if(!caindo)
		{
				transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
		}
		// Zeroes the raw x and z quaternion components, leaving only yaw, so the body stays
		// upright. The falling branch below then sets its own tilt.
		transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
		transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);

		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;

			// With no knockback running, the fall goes forward and tilts toward caindoRotation.x.
			if (movetoback == 0){
				if (caidoDirection == 0) caidoDirection = 1;
				if (caidoDirection == 1){
					float forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					transform.eulerAngles = new Vector3(forwardTilt, transform.eulerAngles.y, transform.eulerAngles.z);
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			
			if (movetoback > 0 || destroyed == myBool){
				if (caidoDirection == 0) caidoDirection = 2;
				if (caidoDirection == 2){
					// Keeping movetoback at 1 holds the backward fall, because the knockback
					// countdown later in this step only subtracts deltaTime.
					movetoback = 1;
					float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					transform.eulerAngles = new Vector3(backwardTilt, transform.eulerAngles.y, transform.eulerAngles.z);
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}


		Vector3 fwd = targetray.forward;
		RaycastHit hit;

		float horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
		float vertical = CrossPlatformInputManager.GetAxis("Vertical");

		// Already scaled by speed and deltaTime. Only its direction matters for LookRotation, and
		// its magnitude goes to timers[7] on the next step.
		movement = new Vector3(horizontal * Time.deltaTime * speed, 0.0f, vertical * Time.deltaTime * speed);
		var specialBool = GetComponent<clossestenemy>();

		// While the reflect window runs, timers[1] is forced to zero so the animator sees no
		// combo.
		if (reflecttime > 0)
		{
			reflecttime -= Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator>().timers[1] = 0;
		}
		if (reflecttime < 0)
		{
			reflecttime = 0;
			reflect = false;
		}
		// Example with delaytocharge at 3: after 3 s below 100, charge turns on and energia rises
		// by 7.5 per second, so refilling from 20 takes about 10.7 s. Starting a ki blast or
		// special clears charge, and the 3 s delay begins again.
		if ((!charge) && (energia < 100))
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
			energia += ((Time.deltaTime * 15) / 2);
		}
		if (energia > 100)
		{
			charge = false;
			energia = 100;
		}
		// Running out of energia drops the held dash.
		if (energia < 0)
		{
			energia = 0;
			pressed1 = false;
		}

		// MenosVida is started again on every step while vida stays at or below zero, and the
		// object is destroyed one second after the first start.
		if (vida <= 0)
		{
			StartCoroutine(MenosVida());			
			destroyed = true;
		}
		if (vida >= 6)
		{
			vida = 6;
		}
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate((Vector3.back * movetobackforce) * Time.deltaTime);
		}

		if (!destroyed)
		{
			dist = Vector3.Distance(myTransform.position, Player.position);
			
			// Example with resistenciavalue 8: two punches bring it to 0, which does not trigger a
			// reset. A third punch takes it to -4, which refills it to 8 and starts
			// invulnerability.
			if (resistencia < 0)
			{
				print("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (recomporresisttimer > 0)
				recomporresisttimer -= Time.deltaTime;
			if (recomporresisttimer < 0)
				recomporresisttimer = 0;

			if (invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0)
				invuneravel = 0;

			if (afterPP > 0)
			{
				transform.Translate(((Vector3.forward * speed) / 3) * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if (afterPP < 0)
				afterPP = 0;

			if (control)
			{
				if (inattacktimer > 0)
					inattacktimer -= Time.deltaTime;
				if (inattacktimer < 0)
					inattacktimer = 0;

				// The combo lunges forward at a third of walking speed, but only while not
				// invulnerable.
				if ((invuneravel == 0) && (combotimer > 0))
				{
					transform.Translate(((Vector3.forward * speed) / 3) * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				if (combotimer < 0)
					combotimer = 0;

				// During a ki blast the stick still turns the body, and the clossestenemy
				// component is flagged as busy.
				if (kiblasttimer > 0)
				{
					if (movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation(movement);
					kiblasttimer -= Time.deltaTime;
					specialBool.especial = true;
				}
				if (kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
					specialBool.especial = false;
				}

				if (dashantecipationtimer > 0)
				{
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if (dashantecipationtimer < 0)
				{
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}

				// A dash needs the button held, dashtimer started and the 0.3 s anticipation
				// finished. It drains gastoEnergy[2] per second and keeps refreshing Berserker.
				// The ray sweep starts AttackPunch on the first hit, and AttackPunch clears
				// pressed1 and dashtimer, which ends the dash.
				if ((invuneravel == 0) && (pressed1) && (dashtimer > 0) && (dashantecipationtimer == 0))
				{
					energia -= Time.deltaTime * gastoEnergy[2];

					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
					transform.Translate((Vector3.forward * Time.deltaTime) * dashspeed);
					int raycount = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, fwd * raydist, Color.green);

						if ((raycount == 0) && (Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask)))
						{
							StartCoroutine(AttackPunch());
							raycount = 1;
						}
						// fwd starts at targetray.forward and turns one step per ray. Only the
						// first hit counts because raycount is latched.
						fwd = stepAngle * fwd;
					}
				}
				// Letting go of dash forces the timer negative, so the cleanup below runs in this
				// same step. It waits while a special runs, which keeps its Berserker.
				if (!pressed1 && especialtimer == 0)
					dashtimer = -0.1f;
				if (dashtimer < 0)
				{
					Berserker = 0;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0;
				}

				// For the first clossestenemyTime second, which Especial sets to 1, the stick can
				// still aim the special.
				if (especialtimer > 0)
				{
					if (clossestenemyTime < 0)
						clossestenemyTime = 0;
					if (clossestenemyTime > 0)
					{
						clossestenemyTime -= Time.deltaTime;
						if (movement != Vector3.zero)
							transform.rotation = Quaternion.LookRotation(movement);
					}

					especialtimer -= Time.deltaTime;
					specialBool.especial = true;
				}
				if (especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
					specialBool.especial = false;
				}

				if (Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0)
					Berserker = 0;

				if (jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate((-Vector3.forward * Time.deltaTime) * speed);
				}
				if (jumpbacktimer < 0)
					jumpbacktimer = 0;
				
				// Uses the same 20-energy threshold that Update requires to start a ki blast.
				if (((energia < 20)) && (pressed))
					pressed = false;
			}
		}
		if (movetoback > 0)
		{
			movetoback -= Time.deltaTime;
			transform.Translate((-Vector3.forward * movetobackforce) * Time.deltaTime);
		}
		// When knockback ends, the animator's hit flags are cleared so the hit animations can
		// stop.
		if (movetoback < 0)
		{
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
			callrockcrush = 0;
		}
		// During the last 0.1 s of a knockback, and only while invulnerable, one rock impact is
		// spawned as a child of the body.
		if ((callrockcrush == 0) && (invuneravel > 0) && (movetoback > 0) && (movetoback < 0.1f))
		{
			callrockcrush++;
			GameObject rock = Instantiate(RockCrushHitImpact, transform.position, transform.rotation) as GameObject;
			rock.transform.parent = transform;
		}

		// Walking always moves along the current facing. The stick direction comes from the
		// LookRotation at the end of this method.
		if (control && !destroyed && !atacando && (invuneravel == 0) && !pressed && (inattacktimer == 0) && (dashantecipationtimer == 0))
		{
			if ((CrossPlatformInputManager.GetAxis("Horizontal") != 0) || (CrossPlatformInputManager.GetAxis("Vertical") != 0))
			{
				pressionaranalogico = true;
				release = 0;
				transform.Translate((Vector3.forward * speed) * Time.deltaTime);
			}
			else
			{
				pressionaranalogico = false;
			}
		}
		// When the stick is released, a 0.5 s slide effect starts once. Pressing the stick again
		// sets release back to 0, so the next release starts another slide.
		if (release == 0 && !pressionaranalogico)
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
		if (releasetimer < 0)
		{
			slideeefect.active = false;
			releasetimer = 0;
		}

		// Faces the stick direction whenever free to act. A zero stick leaves the facing
		// unchanged.
		if (control && !destroyed && (invuneravel == 0) && (inattacktimer == 0))
		{
			if (movement != Vector3.zero)
				transform.rotation = Quaternion.LookRotation(movement);
		}
	}

	public virtual void Update()
	{
		Vector3 fwd = targetray.forward;
		RaycastHit hit;
		// Button releases are read outside the control gate, so the held states clear even when
		// control is off.
		if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
			pressed = false;
		if (CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			// A negative dashtimer makes FixedUpdate run the dash cleanup on the next step.
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if (control && !destroyed)
		{
			if ((invuneravel == 0))
			{

				if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
					pressed = false;

				if (invuneravel == 0)
				{
					//Here you are pressing the button
					if (CrossPlatformInputManager.GetButtonDown("Dash"))
					{
						pressed1 = true;
						dashantecipationtimer = 0.3f;
					}
				}
				// When free, a held Dash button starts dashtimer at dashcooldown. If the button is
				// not held, the pending press is dropped.
				if ((dashtimer == 0) && (inattacktimer == 0) && (energia >0))
				{
					if(CrossPlatformInputManager.GetButton("Dash"))
						dashtimer = dashcooldown ;
					else
						pressed1 = false;
				}

				// While no combo is running, Attack first sweeps 20 rays 5 degrees apart on
				// layermask2, and the first projectile hit is reflected. Reflect sets reflecttime,
				// which stops the combo check below from starting in the same frame.
				if (combotimer == 0)
				{
					if ((CrossPlatformInputManager.GetButtonDown("Attack")) || (CrossPlatformInputManager.GetButton("Attack")))
					{
						int raycount = 0;
						for (int i = 0; i < 20; i++)
						{
							Debug.DrawRay(targetray.position, fwd * raydist2, Color.green);

							if ((raycount == 0) && (Physics.Raycast(targetray.position, fwd, out hit, raydist2, layermask2)))
							{
								destroymagia = hit.transform.gameObject;
								Reflect();
								raycount = 1;
							}
						fwd = stepAngle2 * fwd;
						}
					}
				}
				if ((reflecttime == 0) && (dashtimer == 0) && (inattacktimer == 0) && (combotimer == 0))
				{
					if ((CrossPlatformInputManager.GetButtonDown("Attack")) || (CrossPlatformInputManager.GetButton("Attack")))
					{
						StartCoroutine(Combo());
					}
				}

				// Uses GetButton, so holding Kiblast fires again as soon as kiblasttimer and
				// inattacktimer return to zero.
				if ((dashtimer == 0) && (inattacktimer == 0) && (kiblasttimer == 0) && (energia >= 20) &&(CrossPlatformInputManager.GetButton("Kiblast")))
				{
					charge = false;
					pressed = true;
					StartCoroutine(Kiblast());
				}	

				if ((dashtimer == 0) && (especialtimer == 0) && (inattacktimer == 0) && (energia >= 50) && (CrossPlatformInputManager.GetButtonDown("Especial")))
				{
					charge = false;
					StartCoroutine(Especial());
				}

				// Pauses the editor.
				if (CrossPlatformInputManager.GetButtonDown("Pause"))
					Debug.Break();
			}
		}
	}

	/// <summary>
	/// Unity runs this as a coroutine. The damage branches require hits to be 0, and the wait at
	/// the end reopens them after 0.05 s.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// Falling into a dead zone starts the fall motion and destroys the object one second
		// later.
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
			caindo = true;
		}

		if ((hits == 0) && (colliderTrigger.gameObject.name == "LifeFruit"))
			vida += 2;

		if (invuneravel == 0)
		{
			// A punch hit costs 1 vida and 4 resistencia and starts a movetobackcooldown[0]
			// knockback with a smoke effect. The ground effect spawns only when resistencia was
			// already at or below zero.
			if ((Berserker == 0) && (scapetimer == 0) && (hits == 0) && (colliderTrigger.gameObject.name == "ImpulsePunchEnemy"))
			{
				control = false;
				combotimer = 0;
				if (resistencia <= 0)
				{
					StartCoroutine(Groundeffect());
				}
				vida -= 1;
				hits += 1;
				GetComponent<CharacterAnimator>().hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				Instantiate(groundSmokeSlide, transform.position, transform.rotation);
			}
			if ((Berserker == 0) && (scapetimer == 0) && (hits == 0) && (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy"))
			{
				if (resistencia <= 0)
				{
					StartCoroutine(Groundeffect());
				}
				resistencia -= 1;
				vida -= 1;
				hits += 1;
				GetComponent<CharacterAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// Special hits ignore Berserker and scapetimer and cancel every running action. Here
			// the ground effect spawns when resistencia is still above zero, the reverse of the
			// two branches above.
			if (((hits == 0)) && (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy"))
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
	/// Locks other actions for combocooldown and spawns comboObj as a child. Each of the four
	/// punches waits 0.1 s, then shows its effect for 0.1 s, about 0.8 s in all. Punches are
	/// skipped while destroyed or invulnerable. speedbody is hidden during the punches and shown
	/// again afterwards.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = default(int);
		if ((control && (invuneravel == 0)))
		{
			GameObject combo = Instantiate(comboObj, transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		for (int i = 0; i < 4; i++)
		{
			if (!destroyed && (invuneravel == 0))
			{
				speedbody.active =false;
				if (i == 0)
				{
					yield return new WaitForSeconds((0.1f));
					punchseffects[i].active = true;
				}
				if (i == 1)
				{
					yield return new WaitForSeconds((0.1f));
					punchseffects[i].active = true;
				}
				if (i == 2)
				{
					yield return new WaitForSeconds((0.1f));
					punchseffects[i].active =true;
				}
				if (i == 3)
				{
					yield return new WaitForSeconds((0.1f));
					punchseffects[i].active = true;
				}

				yield return new WaitForSeconds((0.1f));
				punchseffects[i].active = false;

				Debug.Log(randanim);
			}
		}
		speedbody.active = true;
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds((0.5f));
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Same flow as Combo but with no punch effects, and combotimer is cleared instead of set.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0 ;
		int randanim = default(int);
		if ((control && (invuneravel == 0)))
		{
			GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		int i = 0;
		while (i < 4)
		{
			yield return new WaitForSeconds((0.2f));
			randanim = Random.Range(0, 4);
			i++;
		}
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds((0.5f));
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// The blast spawns only after the full kiblastcooldown. Energy is spent only if control is
	/// still on and the body is not invulnerable at that moment.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds((kiblastcooldown));
		if (((control && (invuneravel == 0))))
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Berserker keeps the body from being stunned while charging. The special fires after 1 s,
	/// showing the speed-lines canvas and spending gastoEnergy[3].
	/// </summary>
	public virtual IEnumerator Especial()
	{
		clossestenemyTime = 1;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);		
		if ((control && (invuneravel == 0)))
		{
			exCanvas.ExActive();
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Waits one second, then sets the dash, Berserker and lock timers.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		yield return new WaitForSeconds(1);	
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown ;
	}

	/// <summary>
	/// Ends the dash at once and sets powerPunch for 0.5 s. afterPP makes FixedUpdate keep lunging
	/// forward for afterPPcooldown seconds.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator>().powerPunch =true;
		if ((control && (invuneravel == 0)))
		{
			Instantiate(dashObj, transform.position, target.transform.rotation);
		}
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;		
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}

	public virtual IEnumerator MenosVida()
	{
		yield return new WaitForSeconds((1));
		Destroy(gameObject);
	}

	public virtual IEnumerator Groundeffect()
	{
		yield return new WaitForSeconds((1));
		Instantiate(groundeffect, transform.position, transform.rotation);
	}

	/// <summary>
	/// Enables TransformationControl, then clears chargeRelease after 0.3 s.
	/// </summary>
	public virtual IEnumerator Transformation()
	{
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
	}

	/// <summary>
	/// Turns to face the incoming projectile and disables its collider before destroying it, since
	/// Destroy only takes effect at the end of the frame. attack[1] then spawns at a random reflect
	/// point, index 0 to 2 because the integer Range excludes 3.
	/// </summary>
	public virtual void Reflect()
	{
		
		reflecttime = reflectcooldown;
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		((BoxCollider)destroymagia.GetComponent<BoxCollider>()).enabled = false;
		Destroy(destroymagia);
		int rand = UnityEngine.Random.Range(0, 3);
		Instantiate(attack[1], reflectpoints[rand].transform.position, reflectpoints[rand].transform.rotation);
	}
}
