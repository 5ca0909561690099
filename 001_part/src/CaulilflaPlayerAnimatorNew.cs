/*
 * Runs a player-controlled fighter. Update turns CrossPlatformInput button events into flags and
 * timers. FixedUpdate counts those timers down, moves and turns the body, refills energy and
 * handles the fall and knockback states, while coroutines such as Combo, Kiblast, Especial and
 * AttackPunch spawn the attack objects after their delays. Most actions are gated on exact zeros
 * of shared float timers, so each countdown is clamped back to 0 in the same step it goes
 * negative. Every fixed step also copies these timers and flags into the CharacterAnimator
 * component, and control stays off for the first two seconds after Start.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class CaulilflaPlayerAnimatorNew : MonoBehaviour
{
	public bool control;
	public bool atacando;
	public int vida;
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Energy costs by slot: [1] is taken once per kiblast, [2] is drained per second while dashing
	/// and [3] is taken once per special; slot 0 is not read here.
	/// </summary>
	public int[] gastoEnergy;
	
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	
	/// <summary>
	/// Seconds of invulnerability left. While above 0, damage triggers, combo movement, dashing and
	/// most input are ignored, and only exactly 0 counts as vulnerable.
	/// </summary>
	public float invuneravel = 0;
	public float invunecooldown;
	/// <summary>
	/// Hit buffer lowered by each damaging trigger; once it goes below 0, FixedUpdate refills it
	/// from resistenciavalue and grants invunecooldown seconds of invulnerability.
	/// </summary>
	public int resistencia =0;
	public int resistenciavalue = 0;
	public float recomporresisttimer;
	public float resistenciacooldown;
	
	public float speed;
	public float rotspeed;
	public float dashspeed;
	public GameObject target;
	public Transform targetray;
	public float raydist;
	/// <summary>
	/// Shared attack lock: while nonzero it blocks walking, starting a dash, combo, kiblast or
	/// special; Combo, Kiblast, Especial and Dash set it to their own length.
	/// </summary>
	public float inattacktimer = 0;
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
	/// Knockback lengths in seconds: [0] for punch and kiblast hits, [1] for special hits.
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
	/// Seconds during which invulnerability is forced to 0 every step and damage triggers are
	/// ignored; refreshed by dashing and by the special.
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
	/// Counts rock-crush spawns in the current knockback; anything but 0 blocks another spawn until
	/// the knockback ends.
	/// </summary>
	public int callrockcrush;
	
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// Fall direction, 0 until the fall state picks 1 for forward or 2 for backward; nothing in
	/// this class sets it back to 0.
	/// </summary>
	public int caidoDirection;

	public virtual IEnumerator Start()
	{
		// These scene and child lookups throw if a named object is missing; punchseffects must
		// already hold at least four slots and reflectpoints three.
		exCanvas = GameObject.Find ("ExCanvas").gameObject.GetComponent <ExSpeedLines>();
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

		if (speedbody == null)
			speedbody = Player.transform.Find ("BodyNormal").gameObject;


		// Slots 2 and 3 reuse the same right and left punch objects as slots 0 and 1, so Combo
		// alternates right, left, right, left.
		punchseffects [0] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects [1] = Player.transform.Find ("Punchs1/PunchL").gameObject;
		punchseffects [2] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects [3] = Player.transform.Find ("Punchs1/PunchL").gameObject;
		punchseffects [0].SetActive (false);
		punchseffects [1].SetActive (false);

		reflectpoints [0] = Player.transform.Find ("target(Reflect)/Left").gameObject;
		reflectpoints [1] = Player.transform.Find ("target(Reflect)/Right").gameObject;
		reflectpoints [2] = Player.transform.Find ("target(Reflect)/Front").gameObject;
		
		resistencia = resistenciavalue;


		destroyedObj.SetActive (false);
		dasheffectobj.SetActive (false);
		slideeefect.SetActive (false);
		dashantecipationeffect.SetActive (false);
		control = false;

		// Input is locked for two seconds after spawning, because FixedUpdate's movement and
		// action blocks and all of Update's actions check control.
		yield return new WaitForSeconds (2);
		control = true;
	}
	
	public virtual void FixedUpdate()
	{
		bool ovj = true;
		// Timer slots mirrored for the animator: 1 combo, 2 dash, 3 kiblast, 4 special, 5 dash
		// wind-up, 6 resistance recovery, 7 input speed, and both 8 and 9 knockback.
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
		// Life and energy are written to PlayerPrefs on every fixed step, before any of this
		// step's changes to them.
		PlayerPrefs.SetInt ("Vida",vida);
		PlayerPrefs.SetFloat ("Energia",energia);
       
		myTransform = transform;
       

		//morte
		if(!caindo)
		{
			// Outside the fall state the body is pinned to a fixed ground height, so knockback,
			// dash and walk translations only move it across the plane.
			Vector3 groundPosition = transform.position;
			groundPosition.y = -1.53f;
			transform.position = groundPosition;
		}

		//rotacao
		Quaternion flatRotation = transform.rotation;
		// Zeroes the x and z components of the rotation quaternion in two separate writes; the
		// fall code below then sets its own tilt within the same step.
		flatRotation.z = 0;
		transform.rotation = flatRotation;
		flatRotation = transform.rotation;
		flatRotation.x = 0;
		transform.rotation = flatRotation;
		// Fall after a DeadZone: the direction is chosen once, 1 (tilt and slide forward) when no
		// knockback is running at that moment, otherwise 2.
		if (caindo) 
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
					float forwardTilt = Mathf.Lerp(transform.eulerAngles.x,caindoRotation.x,Time.deltaTime * speed/2);
					Vector3 fallAngles = transform.eulerAngles;
					fallAngles.x = forwardTilt;
					transform.eulerAngles = fallAngles;

					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}

			// Direction 2 pins movetoback at 1 on every step, so the knockback push further down
			// keeps running for as long as the fall lasts.
			if(movetoback > 0 || destroyed == ovj)
			{
				if(caidoDirection == 0)
					caidoDirection = 2;
				
				if(caidoDirection == 2)
				{
					movetoback = 1;
					float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x,-caindoRotation.x,Time.deltaTime * speed/2);
					Vector3 fallAngles = transform.eulerAngles;
					fallAngles.x = backwardTilt;
					transform.eulerAngles = fallAngles;
					
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}


		Vector3 dir = targetray.forward;
		RaycastHit hit = new RaycastHit();
		
		float h =  UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
		float v = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
		// Input scaled by speed and delta time; only its direction is used by LookRotation, and
		// its length goes to animator slot 7.
		movement = new Vector3((h * Time.deltaTime) * speed, 0, (v * Time.deltaTime) * speed);

		clossestenemy clos = GetComponent <clossestenemy>();

		// While a reflect is active, the animator's combo slot is forced to 0 after being mirrored
		// above, and reflect stays true until the countdown passes 0.
		if (reflecttime > 0) 
		{
			reflecttime -= Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator> ().timers [1] = 0;
		}
		if (reflecttime < 0) 
		{
			reflecttime = 0;
			reflect = false;
		}


		//charge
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
			energia += Time.deltaTime*15/2;
		}
		if (energia > 100) 
		{
			charge = false;
			energia = 100;
		}
		// Running out of energy also releases the dash, so the dash drain stops at the next check.
		if (energia < 0) 
		{
			energia = 0;
			pressed1 = false;
		}

		//destroyed
		if (vida <= 0) 
		{
			StartCoroutine (MenosVida ());
			destroyed = true;
		}
		// Life is capped at 6, which also limits the gain from a LifeFruit in OnTriggerEnter.
		if (vida >= 6) 
		{
			vida = 6;
		}
		// A destroyed body loses control and slides backward at movetobackforce; the whole block
		// that follows is skipped for it.
		if (destroyed) 
		{
			control = false;
			destroyedObj.SetActive(true);
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (destroyed == false) 
		{
	
		dist = Vector3.Distance (myTransform.position, Player.position);
		
	
		//resistencia
		if(resistencia < 0)
		{
				Debug.Log ("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
		}
		
		if (recomporresisttimer > 0)
		recomporresisttimer -= Time.deltaTime;
		
		if (recomporresisttimer < 0)
		recomporresisttimer = 0;

		//invuneravel
		if (invuneravel > 0) 
		{

			atacando = false;
			invuneravel -= Time.deltaTime;
		}
		if (invuneravel < 0)
			invuneravel = 0;
		
		// afterPP is the forward drift set by AttackPunch, at a third of walking speed.
		if (afterPP > 0) 
		{
			transform.Translate (Vector3.forward * speed/3 * Time.deltaTime);
			afterPP -= Time.deltaTime;
		}
		if (afterPP < 0) 
		{
			afterPP = 0;
		}


		if (control == true) 
		{
			//distancia

			if (inattacktimer > 0) 
			{

				inattacktimer -= Time.deltaTime;
			}
			if (inattacktimer < 0) 
			{
				inattacktimer = 0;

			}


			//combo
			if (invuneravel == 0) 
			{
				if (combotimer > 0) {
					transform.Translate (Vector3.forward * speed/3 * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
			}
				if (combotimer < 0) 
				{
					combotimer = 0;

				}
			//especial
			if (kiblasttimer > 0) {
				if(movement != Vector3.zero)
				transform.rotation = Quaternion.LookRotation (movement);
				kiblasttimer -= Time.deltaTime;
				clos.especial = true;

			}
			if (kiblasttimer < 0) {
				atacando = false;
				kiblasttimer = 0;
				clos.especial = false;
		}

		// Dash wind-up: the 0.3 seconds set on the Dash press must run out before the dash moves
		// the body.
		if (dashantecipationtimer > 0) 
		{
						dashantecipationtimer -= Time.deltaTime;
						dashantecipationeffect.SetActive (true);
		}
		if (dashantecipationtimer < 0) 
		{
						dashantecipationtimer = 0;
						dashantecipationeffect.SetActive (false);
		}
		if (invuneravel == 0) 
		{
			// Dash: drains gastoEnergy[2] per second, keeps Berserker topped up and casts up to 11
			// rays from targetray, each turned further by stepAngle (5 degrees about up by
			// default, so 0 to 50 degrees to one side). The first ray that hits layermask starts
			// AttackPunch, which ends the dash.
			if (pressed1 == true) 
			{
				if (dashtimer > 0 && dashantecipationtimer == 0) 
				{
					energia -= Time.deltaTime*gastoEnergy[2];
					Berserker = Berserkercooldown;
					dasheffectobj.SetActive(true);
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
						
					int t = 0;

            posplayer = Player.position;
					newdist = Vector3.Distance (transform.position, posplayer);
					for (int i = 0; i < 11; i++) 
					{
						Debug.DrawRay (targetray.position, dir * raydist, Color.green);
						if (t == 0) {
							if (Physics.Raycast (targetray.position, dir, out hit, raydist, layermask)) {
								StartCoroutine(AttackPunch());
								t = 1;
							}
						}
		
						dir = stepAngle * dir;
					}
				}
			}
		}

			if (pressed1 == false && especialtimer == 0) 
			{
				// Releasing dash forces the timer negative so the cleanup block below runs in the
				// same frame.
				// It waits while a special runs, which keeps its Berserker.
				dashtimer = -0.1f;
			}
			// Dash cleanup, also reached in the same step a button release sets dashtimer to -0.1:
			// clears Berserker, the trail effect and wait.
			if (dashtimer < 0) 
			{
				Berserker = 0;
				dasheffectobj.SetActive(false);
				wait = 0;
				dashtimer = 0;
			}
			//Clossest
			if (especialtimer > 0) 
			{
				if(clossestenemyTime <0)
				clossestenemyTime = 0;

				if(clossestenemyTime > 0)
				{
						clossestenemyTime -= Time.deltaTime;

						if(movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation (movement);
				}
				especialtimer -= Time.deltaTime;
				clos.especial = true;
				
			}
			if (especialtimer < 0) 
			{
				atacando = false;
				especialtimer = 0;
				clos.especial = false;
			}

			//Berserk
			if (Berserker > 0) 
			{
				invuneravel = 0;
				Berserker -= Time.deltaTime;
			}
			if (Berserker < 0) 
			{
				Berserker = 0;
			}
			//jumpback
			if (jumpbacktimer > 0) 
			{
				jumpbacktimer -= Time.deltaTime;
				transform.Translate (-Vector3.forward * Time.deltaTime * speed);
			}
			if (jumpbacktimer < 0) 
			{
				jumpbacktimer = 0;
			}
			// Kiblast needs at least 20 energy, so once energy falls under that the held kiblast
			// flag is dropped.
			if (energia < 20 && pressed == true)
				pressed = false;

		}


		}
		// Knockback runs outside the destroyed check and pushes the body backward at
		// movetobackforce. When it ends, it clears the three hit flags on the animator and re-arms
		// the rock-crush spawn.
		if (movetoback > 0) 
		{
			movetoback -= Time.deltaTime;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (movetoback < 0) 
		{
			movetoback = 0;
			GetComponent<CharacterAnimator> ().hit = false;
			GetComponent<CharacterAnimator> ().hit1 = false;
			GetComponent<CharacterAnimator> ().hitImpact = false;
			callrockcrush = 0;
		}

		// Spawns one RockCrushHitImpact in the last 0.1 seconds of a knockback while invulnerable.
		// For example, at movetoback 0.08 with invuneravel 1 it spawns and callrockcrush becomes
		// 1, blocking repeats until the knockback ends and resets it.
		if (callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f)
		{
			callrockcrush ++;
			GameObject rockcrushHit3 = Instantiate (RockCrushHitImpact, transform.position,transform.rotation )as GameObject;
			rockcrushHit3.transform.parent = transform;
		}
		//Movimento
		if (control == true) {
				if (destroyed == false) {
					
						// Walking moves along the current facing, not the raw input; the turn
						// toward movement comes after the move in the same step.
						if (atacando == false && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0) {
								if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical") != 0) {
								pressionaranalogico = true;
								release = 0;
										transform.Translate (Vector3.forward * speed * Time.deltaTime);

								}
			else
			{
				pressionaranalogico = false;
			}

										}
						// On the first step with the stick released, a 0.5 second slide effect
						// starts; release keeps it from re-arming until the stick is pushed again.
						if (release == 0 && pressionaranalogico == false) 
						{
							releasetimer = 0.5f;
							release = 1;
						}
								// The slide timer only counts down while no attack is in progress,
								// so an attack pauses it with the effect still showing.
								if(inattacktimer == 0 && releasetimer > 0)
								{
									slideeefect.SetActive(true);

									releasetimer -= Time.deltaTime;
								}

						if (releasetimer < 0) {
							slideeefect.SetActive (false);
							releasetimer = 0;
						}
								if (invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)
										transform.rotation = Quaternion.LookRotation (movement);
		
						}
				}
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		Vector3 dir = targetray.forward;
		RaycastHit hit = new RaycastHit();

		
		// Kiblast release is checked before the control and invulnerability gates, so the held
		// flag clears even while control is locked.
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast")) 
		{
			pressed = false;
		}
		if (control == true) 
		{
			if (destroyed == false) 
			{
			// Releasing Dash ends the dash through a negative dashtimer, the same path as the
			// release check in FixedUpdate.
			if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash")) 
			{
				dashtimer = -0.1f;
				pressed1 = false;
			}
			if (invuneravel == 0) 
			{
				if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast")) 
				{
					pressed = false;
				}
				if (invuneravel == 0) 
				{
					// A Dash press arms pressed1 and the 0.3 second wind-up. The dash timer itself
					// starts below only while the button stays held, dash and attack timers are
					// idle and energy is above 0.
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash")) 
					{
						pressed1 = true;
						dashantecipationtimer = 0.3f;
					}
				}
				if (dashtimer == 0 && inattacktimer == 0 && energia > 0) 
				{
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash")) 
					{
						dashtimer = dashcooldown;
						
					}
					else
					{
						pressed1 = false;
					}
				}
				// Attack first sweeps 20 rays turned by stepAngle2 (5 degrees by default, so 0 to
				// 95 degrees) over layermask2 within raydist2; the first hit is handed to Reflect.
				if (combotimer == 0) 
				{
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") ||UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack")) 
					{
						int t = 0;
						for (int i = 0; i < 20; i++) 
						{
							Debug.DrawRay (targetray.position, dir * raydist2, Color.green);
							if (t == 0) {
								if (Physics.Raycast (targetray.position, dir, out hit, raydist2, layermask2)) {
									destroymagia = hit.transform.gameObject;
									Reflect ();
									t = 1;
								}
							}
							
							dir = stepAngle2 * dir;
						}
					}
				}
				// Reflect sets reflecttime, so an Attack press that reflects something does not
				// also start a combo. Combo sets combotimer before its first yield, which closes
				// this gate for a held button.
				if(reflecttime == 0)
				if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
				{

                        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") ||UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack"))
						{
							StartCoroutine(Combo());
						}
				}
				// Energy is only checked here; gastoEnergy[1] is subtracted later, when the
				// Kiblast coroutine fires.
				if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20) 
				{
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast")) 
					{
						charge = false;
						pressed = true;
						StartCoroutine(Kiblast ());	
					}
				}
				if (dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && energia >= 50) 
				{
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial")) 
					{
						charge = false;
						StartCoroutine(Especial ());	
					}
				}
					// Debug.Break pauses play mode in the editor.
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause")) 
					{
						Debug.Break();
					}
			}
		
			}
			
		}
	}




	/// <summary>
	/// The trigger handler runs as a coroutine so hits can be reset 0.05 seconds later; while hits
	/// is nonzero, triggers entered in that window deal no damage and give no fruit.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// DeadZone starts the one-second destroy and switches FixedUpdate into the fall state.
		if (colliderTrigger.gameObject.tag == "DeadZone") 
		{
			StartCoroutine (MenosVida());
			caindo = true;
		}
	if (hits == 0) 
	{
		if (colliderTrigger.gameObject.name == "LifeFruit") 
		{
			vida += 2;
		}
	}
		// Damage only lands when the body is not invulnerable, not in Berserker and not escaping.
		// Example with resistenciavalue 6: two punch hits take resistance 6 → 2 → -2, and the next
		// FixedUpdate refills it to 6 and grants invulnerability.
		if (invuneravel == 0) 
		{
			if (Berserker == 0)
				if (scapetimer == 0)
					if (hits == 0) 
					{
					// Punch hit: costs 1 life and 4 resistance, starts the short knockback and
					// leaves smoke; the ground effect is queued only when resistance was already
					// at or below 0.
					if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy") 
						{
							control = false;
							combotimer = 0;
							if (resistencia <= 0) 
							{
								StartCoroutine(Groundeffect());
							}
							vida --;
							hits ++;
							GetComponent<CharacterAnimator>().hit1 = true;
							control = true;
							resistencia -= 4;
							movetoback = movetobackcooldown [0];
						GameObject groundsmoke = Instantiate (groundSmokeSlide, transform.position, transform.rotation) as GameObject;
						}
					// Kiblast hit: costs 1 life and 1 resistance and starts the short knockback.
					if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy") 
					{
								if (resistencia <= 0) 
								{
									StartCoroutine(Groundeffect());
								}
								resistencia -= 1;
								vida --;
								hits ++;
								GetComponent<CharacterAnimator>().hit = true;
						movetoback = movetobackcooldown [0];
						}
					// Special hit cancels every running action and the dash, then uses the long
					// knockback; here the ground effect is queued when resistance is still above
					// 0.
					if(colliderTrigger.gameObject.name == "ImpulseEspecialEnemy") 
					{
													
								dashtimer = 0;
								combotimer = 0;
								especialtimer = 0;
								kiblasttimer = 0;
								scapetimer = 0;
								pressed = false;
						pressed1 = false;
						dasheffectobj.SetActive(false);
						Berserker = 0;
								if (resistencia > 0) 
								{
									StartCoroutine (Groundeffect());
								}
								resistencia -= 4;
								vida --;
								hits ++;
								GetComponent<CharacterAnimator>().hitImpact = true;
						movetoback = movetobackcooldown [1];
					}

				}
		}
        yield return new WaitForSeconds (0.05f);
		hits = 0;

	}
	//BUTTONS ATTACK
	public virtual IEnumerator Combo()
	{
		// Combo sets both timers before its first yield, so Update's gates close at once; the same
		// length in inattacktimer also holds off walking, dash and kiblast.
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = new int();
		if (control == true) 
		{
			if (invuneravel == 0) 
			{
				
				GameObject combo = Instantiate (comboObj, transform.position, target.transform.rotation)as GameObject;
				combo.transform.parent = transform;

			}
		}

		
		
		// Shows punch effects 0 to 3 in turn, each for 0.1 seconds after a 0.1 second gap, with
		// the speed body hidden. Steps are skipped while destroyed or invulnerable, so a full
		// combo takes about 0.8 seconds before the final 0.5 second wait.
		for (int i = 0; i < 4; i++) 
		{
			if(!destroyed)
			if(invuneravel == 0)
			{
				speedbody.SetActive(false);
				if(i == 0)
				{
					yield return new WaitForSeconds (0.1f);
					punchseffects[0].SetActive(true);
				}
				if(i == 1)
				{
					yield return new WaitForSeconds (0.1f);
					punchseffects[1].SetActive(true);
				}
				if(i == 2)
				{
					yield return new WaitForSeconds (0.1f);
					punchseffects[2].SetActive(true);
				}
				if(i == 3)
				{
					yield return new WaitForSeconds (0.1f);
					punchseffects[3].SetActive(true);
				}
				yield return new WaitForSeconds (0.1f);
				punchseffects[i].SetActive(false);
				Debug.Log (randanim);
			}
		}
		speedbody.SetActive(true);
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}
	/// <summary>
	/// Combo variant without the punch effects: clears combotimer, spawns comboObj at the target
	/// point, then waits four 0.2 second steps and 0.5 seconds before clearing atacando and wait.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;

		int randanim = new int();
		if (control == true) 
		{
			if (invuneravel == 0) 
			{
				
				GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation)as GameObject;
				combo.transform.parent = transform;
				
			}
		}

		for (int i = 0; i < 4; i++) 
		{
		yield return new WaitForSeconds (0.2f);
		randanim = UnityEngine.Random.Range(0, 4);
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}
	/// <summary>
	/// The kiblast fires only after kiblastcooldown, and only if control is on and the body is not
	/// invulnerable at that moment; energy is paid only when it fires.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		
		
        yield return new WaitForSeconds (kiblastcooldown);
		
		if (control == true)
		if(invuneravel == 0)
		{
			GameObject bulletKiblast = Instantiate (kiblastObj, target.transform.position, target.transform.rotation)as GameObject;

			energia -= gastoEnergy[1];


		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}
	/// <summary>
	/// Special: Berserker starts at once. After a second and one more frame, the speed-line canvas
	/// runs and especialObjAnim[0..2] spawn after 0.1 seconds, then the projectile spawns and
	/// gastoEnergy[3] is paid.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		clossestenemyTime = 1;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		
		
        yield return new WaitForSeconds (1);
		
		if (control == true)
		if(invuneravel == 0)
		{
			yield return 0;
			exCanvas.ExActive();

			for(int i = 0; i < 3; i++)
			{
				if(i == 0)
				yield return new WaitForSeconds (0.1f);
				
				GameObject bulletEspecialanim = Instantiate (especialObjAnim[i], target.transform.position, target.transform.rotation) as GameObject;

			}
				GameObject bulletEspecial = Instantiate (especialObj, target.transform.position, target.transform.rotation)as GameObject;

				energia -= gastoEnergy[3];
			

		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}
	/// <summary>
	/// Starts Berserker and the dash and attack timers after a one-second delay.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		
		yield return new WaitForSeconds (1);
		Berserker = Berserkercooldown;
		
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
		
	
		
	}

	/// <summary>
	/// Power punch after a dash ray hit: stops the dash, flags the animator for 0.5 seconds, spawns
	/// dashObj when able and starts the afterPP forward drift.
	/// </summary>
	public virtual IEnumerator AttackPunch ()
	{
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator> ().powerPunch = true;

		if (control == true)
			if (invuneravel == 0) {

				GameObject dashClose = Instantiate (dashObj, transform.position, target.transform.rotation) as GameObject;

			}
		afterPP = afterPPcooldown;

		yield return new WaitForSeconds (0.5F);
		GetComponent<CharacterAnimator> ().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.SetActive(false);
		randomattack = UnityEngine.Random.Range(0, 4);

	}
	/// <summary>
	/// Destroys this player one second after being started.
	/// </summary>
	public virtual IEnumerator MenosVida ()
	{

		yield return new WaitForSeconds (1);
		Destroy (gameObject);
	}
		/// <summary>
		/// Spawns groundeffect at the position the body has one second after the hit.
		/// </summary>
		public virtual IEnumerator Groundeffect ()
	{

		yield return new WaitForSeconds (1);
		GameObject groundeffectinstantiate = Instantiate (groundeffect, transform.position, transform.rotation) as GameObject;
	}
	/// <summary>
	/// Enables TransformationControl and clears the animator's chargeRelease flag 0.3 seconds
	/// later.
	/// </summary>
	public virtual IEnumerator Transformation ()
	{
		GetComponent<TransformationControl> ().enabled = true;
		yield return new WaitForSeconds (0.3f);
		GetComponent<CharacterAnimator> ().chargeRelease = false;
	}
	/// <summary>
	/// Turns the body to face against the hit object's forward, disables the object's BoxCollider
	/// before destroying it, and fires attack[1] from one of the three reflect points picked by
	/// Random.Range(0,3), which returns 0, 1 or 2. reflecttime then drives the reflect flag in
	/// FixedUpdate.
	/// </summary>
	public virtual void Reflect()
	{
		reflecttime = reflectcooldown;
		transform.rotation= Quaternion.LookRotation (-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider> ().enabled = false;
		Destroy (destroymagia);
        int randomPoint = UnityEngine.Random.Range(0,3);
        
        GameObject bulletReflect = Instantiate(attack[1],reflectpoints[randomPoint].transform.position, reflectpoints[randomPoint].transform.rotation )as GameObject;
	}

}
