/*
 * Runs one player-controlled fighter. Update reads buttons and starts timed actions (combo, ki
 * blast, special, dash, charge), and FixedUpdate counts those timers down, moves and turns the
 * transform, refills energia, tracks transformEnergia and copies state into the CharacterAnimator
 * on the same object. The coroutines set timers such as combotimer, kiblasttimer, especialtimer
 * and inattacktimer at once. FixedUpdate decrements them and clamps them to exactly 0, and most
 * actions wait for that 0 before they can start. Trigger hits lower vida and resistencia and start
 * a knockback through movetoback. control stays false for the first two seconds after Start and
 * while destroyed.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class BlackPlayerAnimatorSSJRose : MonoBehaviour {

	/// <summary>
	/// Gates movement, timers and most input; cleared by Start for two seconds, for one second by
	/// an ImpulsePunchEnemy hit, and for good once destroyed.
	/// </summary>
	public bool control;
	public bool atacando;
	public int vida;
	/// <summary>
	/// Kept within 0..100 by FixedUpdate; dashing spends it per second, while ki blast and special
	/// spend it once per use.
	/// </summary>
	public float energia;
	/// <summary>
	/// Seconds to wait before a recharge begins; reset to 3 whenever a recharge starts.
	/// </summary>
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Indices 1 (ki blast), 2 (dash, per second) and 3 (both specials) are read, so the array
	/// needs at least four entries.
	/// </summary>
	public int[] gastoEnergy;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;

	/// <summary>
	/// Countdown in seconds; while above 0 it clears atacando and blocks walking, turning, new
	/// actions and damage. Berserker keeps it at 0.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Hits subtract from it; once it is below zero FixedUpdate refills it from resistenciavalue
	/// and starts invulnerability.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	public float recomporresisttimer;
	public float resistenciacooldown;

	// EIXO Z EH PRA FRENTE


	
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
	public GameObject[] especialObjAnim;

	public float movetoback;
	/// <summary>
	/// Index 0 is the knockback time for punch and ki blast hits, index 1 for special hits.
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
	/// Turns the dash probe ray 5 degrees about the vertical axis per step; 11 rays cover 0 to 50
	/// degrees from targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up );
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
	/// <summary>
	/// Latch, so releasetimer starts only once per release of the stick.
	/// </summary>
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

	/// <summary>
	/// Seconds since charging stopped, capped at 10; transformEnergia drains only once the cap is
	/// reached.
	/// </summary>
	public float transformDegreaseDelay;
	public float transformActiveDelay;
	public bool pressed2;

	/// <summary>
	/// Non-zero for a 0.05 s window after a hit; during it further damage and LifeFruit pickups are
	/// ignored.
	/// </summary>
	public int hits;

	/// <summary>
	/// Unity runs this as a coroutine. Every lookup runs before the first yield, so it is in place
	/// before the first FixedUpdate. Each Find expects the named object to exist; a missing one
	/// returns null and the following .gameObject or .transform access throws.
	/// </summary>
	public IEnumerator Start () {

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
		
		// An inspector-assigned speedbody is kept.
		if (speedbody == null) speedbody = Player.transform.Find("BodyNormal").gameObject;

		// The elements are assigned, not added, so punchseffects must already hold at least four
		// slots.
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;

		punchseffects[0].active = false;
		punchseffects[1].active = false;
	

		resistencia = resistenciavalue;


		
		destroyedObj.active = false;
		dasheffectobj.active = false;
		dasheffectobj2.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;

		TransformEffects.active = false;

		control = false;

		// Input and movement stay locked for two seconds after spawning.
		yield return new WaitForSeconds(2);
		control = true;

	}

	void FixedUpdate () 
	{
		// The animator receives last step's timer values, because the countdowns below run after
		// this copy. Slots 8 and 9 both receive movetoback.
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

		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);

		myTransform = transform;
		// Pins the height at -1.53 and keeps only the y and w parts of the rotation, so the body
		// does not tilt.
		myTransform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
		myTransform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
		myTransform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);

		Vector3 forward = targetray.forward;
		
		RaycastHit hitInfo = new RaycastHit();
		var x = CrossPlatformInputManager.GetAxis("Horizontal");
		var z = CrossPlatformInputManager.GetAxis("Vertical");
		// Scaled by deltaTime and speed. It serves as a facing direction for LookRotation and as a
		// magnitude for the animator, not as a displacement.
		movement = new Vector3(x * Time.deltaTime * speed,0f, z * Time.deltaTime * speed);

		var clossestenemy = GetComponent<clossestenemy>();

		PlayerPrefs.SetFloat("TransformEnergia", transformEnergia);


		// Once energia is below 100 and no recharge is running, a 3 s wait starts, then energia
		// rises 7.5 per second until it passes 100. From 40 that is 3 s of waiting plus 8 s of
		// refilling. Firing a ki blast or special sets charge false, which restarts the wait.
		if (charge == false && energia < 100)
		{
			delaytocharge -= Time.deltaTime;
			if (delaytocharge < 0)
			{
				charge = true;
				delaytocharge = 3;
			}
		}

		if (charge == true) energia += Time.deltaTime * 15/2;

		if (energia > 100)
		{
			charge = false;
			energia = 100;
		}
		if (energia < 0)
		{
			energia = 0;
			// Running out of energia ends a held dash.
			pressed1 = false;
		}

		// While vida is at or below zero, destroyed blocks control and pushes the body backward
		// until MenosVida removes the object one second later.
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
			
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}

		if (!destroyed)
		{
			
			dist = Vector3.Distance(myTransform.position, Player.position);

			
			// Overflowing resistencia refills it, starts its recovery timer and opens an
			// invulnerability window of invunecooldown seconds.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;

				invuneravel = invunecooldown;
				
			}
			
			if (recomporresisttimer > 0)
			{
				recomporresisttimer -= Time.deltaTime;
			}
			
			if (recomporresisttimer < 0)
			{
				recomporresisttimer = 0;
			}




			if (invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;

			}


			
			if (invuneravel < 0)
			{
				invuneravel = 0;

			}
			


			// Set by AttackPunch: after a power punch the body drifts forward at a third of speed.
			if (afterPP > 0)
			{
				
				transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
				afterPP -= Time.deltaTime;

			}
			if (afterPP < 0)
			{
				afterPP = 0;
			}

			if (control == true)
			{
				if (transformEnergia > 100)
				{
					transformEnergia = 100;
				}
				if (transformEnergia < 0)
				{
					transformEnergia = 0;
				}





				// Holding Charge with transformEnergia at exactly 100 for over 1 s transforms the
				// character for transformTime 10. Letting go resets the hold time.
				if (transformado == false)
				{
					if (transformCharging)
					{
						if (transformEnergia == 100)
						{
							transformActiveDelay += Time.deltaTime;

							if (transformActiveDelay > 1)
							{
								GetComponent<CharacterAnimator>().chargeRelease = true;
								
								transformado = true;
								transformTime = 10;
								StartCoroutine(Transformation());
							}


						}
					}
					else
					{
						transformActiveDelay = 0;
					}

				}


				if (transformado == false)
				{
					if (transformCharging)
					{
						// Charging adds 30 per second, so it fills from 0 in about 3.3 s and then
						// needs one more second of holding.
						transformEnergia += Time.deltaTime * 30;
						transformDegreaseDelay = 0;
						TransformEffects.active = true;
					}
				}

				if (transformado == false)
				{
					if (transformCharging == false)
					{
						TransformEffects.active = false;
						
						// After Charge is released there are 10 s of grace, then transformEnergia
						// drains 15 per second.
						if (transformEnergia > 0)
						{
							transformDegreaseDelay += Time.deltaTime;

							if (transformDegreaseDelay > 10)
							{
								transformDegreaseDelay = 10;
								transformEnergia -= Time.deltaTime * 15;
							}
						}
					}
				
				}




				if (transformado == false)
				{
					if (transformEnergia > 100)
					{
						transformEnergia = 100;
					}
				}


				if (transformado == false)
				{
					dasheffectobj2.active = false;
	
				}

				// transformTime falls at half the real rate, so a value of 10 lasts about 20 s,
				// the same time 5 per second takes to drain 100 transformEnergia.
				if (transformado)
				{
					transformTime -= Time.deltaTime/2;
					TransformEffects.active = false;
					transformEnergia -= Time.deltaTime * 5;
				}


				// When the transformation runs out, its energy and drain delay reset, and charging
				// can start again from empty.
				if (transformTime < 0)
				{
					transformTime = 0;
					transformEnergia = 0;
					
					transformTime = 0;
					transformDegreaseDelay = 0;
					
					transformado = false;
				}






				if (inattacktimer > 0)
				{
					inattacktimer -= Time.deltaTime;
				
				}
				// Each countdown overshoots below zero and is then clamped to exactly 0. Other
				// checks compare with == 0, so this clamp is what allows the next action.
				if (inattacktimer < 0)
				{
					inattacktimer = 0;
				
				}



				// A combo lunges forward at a third of speed, but only while not invulnerable.
				if (combotimer > 0 && invuneravel == 0)
				{
					transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
					combotimer -= Time.deltaTime;

				}
				if (combotimer < 0)
				{
					combotimer = 0;
			
				}

				// While the ki blast winds up, the stick can still turn the body;
				// clossestenemy.especial stays on until the timer ends.
				if (kiblasttimer > 0)
				{
					if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
					kiblasttimer -= Time.deltaTime;
					clossestenemy.especial = true;


				}
				if (kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
					clossestenemy.especial = false;
					
				}
				
				
				// Started by a Dash press; dash movement waits until these 0.3 s are over.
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

				// A dash drains gastoEnergy[2] per second; with a cost of 20, full energia lasts 5
				// s. It also keeps Berserker topped up and moves at dashspeed while sweeping 11
				// rays for a target.
				if (invuneravel == 0 && pressed1 == true)
				{
					if (dashtimer > 0 && dashantecipationtimer == 0) 
					{
						
						
						energia -= Time.deltaTime * gastoEnergy[2];
						
						Berserker = Berserkercooldown;
						

						if (transformado == false)
						{
							dasheffectobj.active = true;
						
						}
						else
						{
							dasheffectobj2.active = true;
							
						}

						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

						// Makes sure only one AttackPunch starts per step, however many rays hit.
						var powerpunc = 0;

						posplayer = Player.position;
						
						newdist = Vector3.Distance(transform.position, posplayer);
						
						for (int i=0; i < 11; i++)
						{
							Debug.DrawRay(targetray.position, forward * raydist, Color.green); 
							
							if (powerpunc == 0)
							{
								if (Physics.Raycast(targetray.position, forward, out hitInfo, raydist, layermask))
								{
									StartCoroutine(AttackPunch());

									powerpunc = 1;
									
									
								}
							}
							
							
							
							forward = stepAngle * forward;
						}


					}

				}

				if (pressed1 == false && especialtimer == 0)
				{
					// Set below zero rather than to 0, so the cleanup just below runs in this same
					// step.
					// It waits while a special runs, which keeps its Berserker.
					dashtimer = -0.1f;
				}

				// Ends the dash: drops Berserker, hides the effect for the current form and resets
				// dashtimer to 0 so a new dash can start.
				if ( dashtimer < 0)
				{
					Berserker = 0;
					if (transformado == false) dasheffectobj.active = false;
					else dasheffectobj2.active = false;
					wait = 0;
					
					dashtimer = 0;
				}




				// For the first clossestenemyTime seconds of a special (1 s from Especial) the
				// stick can still turn the body.
				if (especialtimer > 0)
				{
					if (clossestenemyTime < 0)
					{
						clossestenemyTime = 0;
					}
					
					if (clossestenemyTime > 0)
					{
						clossestenemyTime -= Time.deltaTime;
						if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);

					}


					especialtimer -= Time.deltaTime;
					clossestenemy.especial = true;

				}
				if (especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
					clossestenemy.especial = false;
				}


				// While Berserker runs, invulnerability is held at 0, and OnTriggerEnter ignores
				// punch and ki blast hits.
				if (Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}	
				if (Berserker < 0)
				{
					Berserker = 0;
				}



				if (jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}	
				if (jumpbacktimer < 0)
				{
					jumpbacktimer = 0;
				}
				

				// A held ki blast is dropped once energia falls below 20, the minimum Update needs
				// to start one.
				if (energia < 20)
				{
					if (pressed == true)
					{
						pressed = false;						
					}
				}


			}
		}
		
		
		
		// Knockback runs outside the control check, so it moves the body even while control is
		// false. When it ends, the animator's hit flags are cleared.
		if (movetoback > 0)
		{
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		
		if (movetoback < 0)
		{
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
		}
		


		// Walking always moves along the current facing; the facing itself comes from the stick at
		// the end of this method.
		if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0 && transformCharging == false)
		{

			if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 ||
			    CrossPlatformInputManager.GetAxis("Vertical") != 0)
			{
				pressionaranalogico = true;
				release = 0;
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
			}
			else 
			{
				pressionaranalogico = false;
			}

		}

		// When the stick is released, releasetimer shows the slide effect for 0.5 s. It counts
		// down only while no attack is running.
		if (release == 0 && pressionaranalogico == false)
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




		if (control && !destroyed && invuneravel == 0 && inattacktimer == 0)
		{
			// Skips the zero vector, which has no direction to face.
			if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
		}

	}
	
	
	
	// Update is called once per frame
	void Update () 
	{



		// Button releases are read whatever the state, so a held flag can clear even while control
		// is off.
		if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			pressed = false;
		}
		if (CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			// Set below zero so FixedUpdate's dash cleanup runs.
			dashtimer = -0.1f;
			pressed1 = false;
				
		}
		// Other inputs, including the Charge release, are read only while in control, alive and not
		// invulnerable.
		if (control && !destroyed && invuneravel == 0)
		{


			
			if (CrossPlatformInputManager.GetButtonUp("Charge"))
			{
				transformCharging = false;
				pressed2 = false;
			}

			if (invuneravel == 0)
			{
				if (transformCharging == false)
				{
					// A Dash press arms the 0.3 s anticipation. In the same frame GetButton below
					// is already true, so dashtimer starts at once.
					if (CrossPlatformInputManager.GetButtonDown("Dash"))
					{
						pressed1 = true;
						dashantecipationtimer = 0.3f;
					}
				}
				
				if (dashtimer == 0 && inattacktimer == 0 && energia > 0 && transformCharging == false)
				{
					
					if (CrossPlatformInputManager.GetButton("Dash"))
					{
						dashtimer = dashcooldown;
					}
					else  pressed1 = false;
				}

				
				// StartCoroutine runs Combo up to its first yield, so combotimer is set before the
				// next frame's check. Holding Attack chains combos but never overlaps them.
				if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0 && transformCharging == false)
				{	
					if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
					{
						StartCoroutine(Combo());
						
					}
					
				}
				
				// Needs 20 energia to start; Kiblast pays gastoEnergy[1] only when the projectile
				// spawns.
				if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20 && transformCharging == false)
				{	
					if (CrossPlatformInputManager.GetButton("Kiblast"))
					{
						charge = false;
						pressed = true;
						
						StartCoroutine(Kiblast());
						
					}
					
				}
				
				// Needs 50 energia; the transformed form uses Especial2.
				if (dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && energia >= 50 && transformCharging == false)
				{
					if (CrossPlatformInputManager.GetButtonDown("Especial"))
					{
						charge = false;	
						if (transformado == false) StartCoroutine(Especial());
						else StartCoroutine(Especial2());
					}
				}

				// A Charge press is latched into pressed2, and holding the button then sets
				// transformCharging. Releasing Charge clears both.
				if (transformado == false)
				{
					if (dashtimer == 0 && invuneravel == 0 && inattacktimer == 0 && CrossPlatformInputManager.GetButtonDown("Charge"))
					{
						pressed2 = true;
					}
					

					if (dashtimer == 0 && pressed2 == true)
					{
						if (CrossPlatformInputManager.GetButton("Charge"))
						{
							transformCharging = true;
						}
						
					}
				}

				if (CrossPlatformInputManager.GetButtonDown("Pause"))
				{
					// Debug.Break pauses the editor.
					Debug.Break();
				}

			}

		}

	}
	

	/// <summary>
	/// Returning IEnumerator makes Unity run this as a coroutine. hitsBefore lets only the call
	/// that added a hit reset hits 0.05 s later, so overlapping triggers in that window are
	/// ignored.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hitsBefore = hits;
		
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine (MenosVida());
		}

		if (hits == 0)
		{
			if (colliderTrigger.gameObject.name == "LifeFruit" )
			{
				vida += 2;
			}
		}



		if (invuneravel == 0)
		{
			
			if (Berserker == 0 && scapetimer == 0 && hits == 0)
			{	
				// The resistencia check runs before the subtraction, so Groundeffect follows the
				// value before this hit. resistencia and knockback change only after the
				// one-second loss of control.
				if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy" )
				{
					
					
					control = false;
					combotimer = 0;
					
					if (resistencia <= 0)
					{
						
						StartCoroutine(Groundeffect());
						
					}
					
					vida -= 1;
					hits ++;
					
					transformCharging = false;
					pressed2 = false;
					
					GetComponent<CharacterAnimator>().hit1 = true;
					
					yield return new WaitForSeconds(1);
					control = true;
					resistencia -= 4;
					
					movetoback = movetobackcooldown[0];
				}
			}

			if (Berserker == 0 && scapetimer == 0 && hits == 0)
			{

				// Ki blast hits cost 1 resistencia and cause no loss of control.
				if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy" )
				{
					
					if (resistencia <= 0)
					{

						StartCoroutine(Groundeffect());
			
					}
					
					resistencia--;
					vida -= 1;
					hits ++;
					
					transformCharging = false;
					pressed2 = false;
					
					GetComponent<CharacterAnimator>().hit = true;
					
					movetoback = movetobackcooldown[0];
				}
			}

			if (hits == 0)
			{

				// Special hits ignore Berserker and scapetimer, cancel every running action, and
				// cost 4 resistencia. With resistenciavalue 8, the third one takes it from 0 to
				// -4, and FixedUpdate then refills it.
				if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy" )
				{
					
					
					dashtimer = 0;
					combotimer = 0;
					especialtimer = 0;
					kiblasttimer = 0;
					scapetimer = 0;
					pressed = false;
					pressed1 = false;
					if (transformado == false) dasheffectobj.active = false;
					else dasheffectobj2.active = false;
					transformCharging = false;
					pressed2 = false;
					Berserker = 0;
					
					if (resistencia > 0) StartCoroutine(Groundeffect());
					
					resistencia -= 4;
					vida -= 1;
					hits ++;
					
					GetComponent<CharacterAnimator>().hitImpact = true;

					movetoback = movetobackcooldown[1];
				}
			}


		}
		bool tookHit = hits > hitsBefore;
		yield return new WaitForSeconds(0.05f);
		if (tookHit) hits = 0;
	}
	



	/// <summary>
	/// combotimer and inattacktimer are set before the first yield. Each of the four punch effects
	/// shows for 0.1 s after a 0.1 s wait, about 0.8 s in all. Iterations are skipped while
	/// destroyed or invulnerable.
	/// </summary>
	public IEnumerator Combo()
	{

		combotimer = combocooldown;
		inattacktimer = combotimer;

		int randanim = 0;
	
		if (control && invuneravel == 0)
		{
			GameObject combo = Instantiate(comboObj, transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		

		for (int i = 0; i < 4; i++)
		{
			if (destroyed == false && invuneravel == 0)
			{
				speedbody.active = false;
				

				if (i == 0)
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
		// Random.Range with int bounds excludes the maximum, so this picks 0 to 3.
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);

		atacando = false;
		wait = 0;

		

	}

	/// <summary>
	/// Clears combotimer, spawns comboObj at the target marker, and waits four times 0.2 s before
	/// releasing atacando.
	/// </summary>
	public IEnumerator Punchs()
	{


		combotimer = 0;

		int randanim = 0;
		
	
		if (control && invuneravel == 0)
		{
			GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}

		for (int i = 0; i < 4; i++)
		{
			yield return new WaitForSeconds(0.2f);
			randanim = UnityEngine.Random.Range(0, 4);
		}

		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		
		atacando = false;
		wait = 0;
		
		
	}
	
	/// <summary>
	/// The timers block other actions at once. The projectile and its gastoEnergy[1] cost come only
	/// after kiblastcooldown, and only if control is still held and the character is not
	/// invulnerable.
	/// </summary>
	public IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
				
		yield return new WaitForSeconds(kiblastcooldown);
			
		if (control && invuneravel == 0)
		{
			GameObject kiblast = Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}

		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
		

	}
	
	/// <summary>
	/// After a 1 s windup under Berserker, the projectile spawns and gastoEnergy[3] is paid, again
	/// only if control is held and the character is not invulnerable.
	/// </summary>
	public IEnumerator Especial()
	{
		clossestenemyTime = 1;

		especialObjAnim[0].active = true;

		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		
		yield return new WaitForSeconds(1);

		
		if (control && invuneravel == 0)
		{
			exCanvas.ExActive();
			GameObject especial = Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		
		randomattack = UnityEngine.Random.Range(0, 4);
		especialObjAnim[0].active = false;
		wait = 0;

		
		
	}

	/// <summary>
	/// Same as Especial, but with a 0.7 s windup and two animation objects that stay on 1.5 s
	/// longer.
	/// </summary>
	public IEnumerator Especial2()
	{
		clossestenemyTime = 1;

		especialObjAnim[1].active = true;
		especialObjAnim[2].active = true;
		
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		
		yield return new WaitForSeconds(0.7f);
		
		
		if (control && invuneravel == 0)
		{
			exCanvas.ExActive();
			GameObject especial = Instantiate(especialObj2, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		
		yield return new WaitForSeconds(1.5f);
		
		randomattack = UnityEngine.Random.Range(0, 4);
		especialObjAnim[1].active = false;
		especialObjAnim[2].active = false;
		
		wait = 0;
		
		
	}
	
	
	/// <summary>
	/// Arms Berserker and the dash timers after a one-second delay.
	/// </summary>
	public IEnumerator Dash()
	{
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
		
		
	}


	/// <summary>
	/// Sets dashtimer to 0 rather than below it, so FixedUpdate's dash cleanup does not run; this
	/// method hides the dash effect itself after 0.5 s. powerPunch stays on for that half second.
	/// </summary>
	public IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = 0;


		GetComponent<CharacterAnimator>().powerPunch = true;



		if (control && invuneravel == 0)
		{
			GameObject dash = Instantiate(dashObj, transform.position, target.transform.rotation);
		}
		afterPP = afterPPcooldown;

		yield return new WaitForSeconds(0.5f);

		GetComponent<CharacterAnimator>().powerPunch = false;

		
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		if (transformado == false) dasheffectobj.active = false;
		else dasheffectobj2.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	/// <summary>
	/// Removes the whole object one second after being started.
	/// </summary>
	public IEnumerator MenosVida()
	{
		yield return new WaitForSeconds(1);

		Destroy(gameObject);
	}

	/// <summary>
	/// Spawns the ground effect one second later at the pose the body has then.
	/// </summary>
	public IEnumerator Groundeffect()
	{

		yield return new WaitForSeconds(1);
		GameObject groundeffects = Instantiate(groundeffect, transform.position, transform.rotation);
	
	}


	/// <summary>
	/// Enables TransformationControl and clears chargeRelease 0.3 s after FixedUpdate set it.
	/// </summary>
	public IEnumerator Transformation()
	{
		GetComponent<TransformationControl>().enabled = true;

		yield return new WaitForSeconds(0.3f);

		GetComponent<CharacterAnimator>().chargeRelease = false;

	}

}
