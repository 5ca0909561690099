using UnityEngine;
using System.Collections;

[System.Serializable]
public class BrolyPlayerAnimatorSSJ1New : MonoBehaviour 
{	
	public bool control;
	public bool atacando;
	public int vida;
	public float energia ;
	public float delaytocharge; 
	public bool charge;
	/// <summary>
	/// Energy costs by index: 1 is paid once per ki blast, 2 is drained per second while dashing,
	/// and 3 is paid once per special; index 0 is not read here.
	/// </summary>
	public int[] gastoEnergy;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;	
	/// <summary>
	/// Seconds left in the recovery window. Dash, combo, walking and all button input need it to be
	/// exactly 0, so the clamp to 0 in FixedUpdate is what reopens them.
	/// </summary>
	public float  invuneravel;
	public float  invunecooldown;
	/// <summary>
	/// Drops by 4 on a punch or special hit and by 1 on a ki blast hit; once it goes below 0,
	/// FixedUpdate refills it to resistenciavalue and starts invuneravel and recomporresisttimer.
	/// </summary>
	public int  resistencia;
	public int   resistenciavalue;
	public float  recomporresisttimer;
	public float resistenciacooldown;
	
	public float speed; 
	public float rotspeed;
	public float dashspeed;

	public GameObject target; 
	public Transform  targetray; 
	public float  raydist;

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
	/// Knockback lengths in seconds: index 0 is used for punch and ki blast hits, index 1 for
	/// special hits.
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
	
	public float dist ; 
	public float  distMax;
	public float  distMin ;

	public bool pressed;
	public bool pressed1; 
	
	public int randomattack;
 
	public LayerMask layermask; 
	/// <summary>
	/// Angle between neighbouring dash probe rays; with 5° and 11 rays the sweep spans 0° to 50°
	/// from targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5,Vector3.up);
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
	/// Latch for the slide effect: 0 while the stick is held, 1 once the 0.5 s slide has been
	/// armed, so it fires once per release.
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
	public float transformDegreaseDelay;
	public float transformActiveDelay;
	public bool pressed2;
	
	/// <summary>
	/// Hit debounce: the first damaging trigger sets it to 1, which makes every damage branch skip
	/// other triggers until OnTriggerEnter clears it 0.05 s later.
	/// </summary>
	public int hits;

	public LayerMask layermask2;
	public GameObject[] attack;
	public float raydist2;
	public Quaternion stepAngle2 = Quaternion.AngleAxis(5,Vector3.up);

	/// <summary>
	/// Runs as a coroutine. It fills the references from children of the object tagged "Player",
	/// hides the effects, then holds control off for 2 seconds so neither FixedUpdate nor Update
	/// acts during the intro.
	/// </summary>
	public IEnumerator Start () 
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
		
		if(speedbody == null)
			speedbody = Player.transform.Find("BodyNormal").gameObject;
		
		// Slots 2 and 3 get the same two children as slots 0 and 1, so Combo's four punches
		// alternate right, left, right, left; the array must already have at least 4 entries.
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject; 
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject; 
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
		
		punchseffects[0].active = false;
		punchseffects[1].active = false;
		
		
		// Filled by index, so reflectpoints needs at least 3 entries; Reflect picks one of these 3
		// at random.
		reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
		reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
		reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;
		
		// resistenciavalue is also the value restored when resistencia goes below zero in
		// FixedUpdate.
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		dasheffectobj2.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		
		TransformEffects.active = false;
		
		control = false;
		
		yield return new WaitForSeconds(2);
		control = true;
	}

	/// <summary>
	/// Runs each physics step: it pushes state to CharacterAnimator, applies falling, energy regen
	/// and death, ticks all action timers under control, then applies knockback, walking, the slide
	/// effect and facing, in that order.
	/// </summary>
	public void FixedUpdate()
	{
		// Always true; it is used only so that destroyed == ovj reads as destroyed being true.
		bool ovj = true;
		//========================================================================= Code Animator
		GetComponent<CharacterAnimator>().timers[1] = combotimer;
		// movement is recomputed further down, so timers[7] receives the previous step's
		// magnitude, which is 0 when the stick was idle.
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
		
		// Copied before reflecttime is ticked below, so the animator sees the reflect flag from
		// the previous step.
		GetComponent<CharacterAnimator>().reflect = reflect;
		//========================================================================= Code Animator
		PlayerPrefs.SetInt("Vida", vida);
		// Overwritten every physics step under fixed keys, so the stored values track the current
		// ones.
		PlayerPrefs.SetFloat("Energia", energia);
		myTransform = transform;

		//========================================================================= Caindo

		if(!caindo){
			// Outside a fall the height is pinned to -1.53 each step, whatever the translations
			// below do.
			Vector3 groundPosition = transform.position;
			groundPosition.y = -1.53f;
			transform.position = groundPosition;
		}
		// Zeroing the x and z quaternion components each step keeps the body upright; while
		// falling, the tilt code below then re-applies one lerp step of pitch.
		Quaternion rotationZ = transform.rotation;
		rotationZ.z = 0;
		transform.rotation = rotationZ;
		Quaternion rotationX = transform.rotation;
		rotationX.x = 0;
		transform.rotation = rotationX;


		// caidoDirection is chosen once per fall: 1 (forward) if movetoback is 0, otherwise 2
		// (backward). Example: movetoback 0 and destroyed true gives direction 1 in the first
		// block, so the second block's check fails and only the forward slide runs.
		if(caindo){
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if(movetoback == 0){
				if(caidoDirection == 0) caidoDirection = 1;

				if(caidoDirection == 1){
					float forwardTilt 	= Mathf.Lerp (transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);
					Vector3 newRotation1 = transform.eulerAngles;
					newRotation1.x = forwardTilt;
					transform.eulerAngles = newRotation1;

					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}

			if(movetoback > 0  || destroyed == ovj){
				if(caidoDirection == 0)	caidoDirection = 2;

				if(caidoDirection == 2){
					// Holding movetoback at 1 keeps the knockback block below sliding backward on
					// every step and keeps it from reaching its reset.
					movetoback = 1;
					float backwardTilt 	= Mathf.LerpAngle (transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed/2);
					Vector3 newRotation = transform.eulerAngles;
					newRotation.x = backwardTilt;
					transform.eulerAngles = newRotation;

					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}

		//========================================================================= Caindo

		Vector3 targetRayDirecctionFoward = targetray.forward ;
		
		RaycastHit shit = new RaycastHit();

		//========================== New Imputs
		
		float x  = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
		float z  = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
		
		// A per-step displacement used only as a facing direction and for its magnitude. Example:
		// x = 1, z = 0, speed 10, deltaTime 0.02 gives (0.2, 0, 0), which faces +x.
		movement = new Vector3(x * Time.deltaTime * speed, 0, z * Time.deltaTime * speed ) ;
		
		//========================== New Imputs
		
		clossestenemy ce = GetComponent<clossestenemy>();
		
		// While a reflect runs, the combo timer sent to the animator is forced to 0. reflect is
		// only cleared once reflecttime goes negative and is clamped back to 0.
		if(reflecttime > 0){
			reflecttime = reflecttime - Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator>().timers[1] = 0;
		}
		
		if(reflecttime < 0){
			reflecttime = 0;
			reflect = false;
		}
		
		PlayerPrefs.SetFloat("TransformEnergia", transformEnergia);
		
		// Regen only starts after delaytocharge counts from 3 to below 0 without charging. Ki
		// blast and special set charge to false, so each use restarts this wait.
		if(charge == false & energia < 100){
			delaytocharge = delaytocharge - Time.deltaTime;
			if(delaytocharge < 0){
				charge = true;
				delaytocharge = 3;
			}
		}
		
		if(charge == true)
		{
			// deltaTime * 15 is a float before the division, so energy refills at 7.5 per second.
			// Example: from 20 to 100 takes about 10.7 s after the 3 s delay.
			energia = energia + Time.deltaTime * 15/2;
		}
		if(energia > 100){
			charge = false;
			energia = 100;
		}
		// Running out of energy releases the dash flag, so dashing stops here.
		if(energia < 0){
			energia = 0;
			pressed1 = false;
		}
		// While vida stays at or below 0, a new MenosVida is started on every step; the first one
		// to finish destroys the object 1 second later.
		if(vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		
		// Caps vida at 6. Example: 5 plus a LifeFruit (+2) gives 7, which is cut to 6 here.
		if(vida >= 6){
			vida = 6;
		}
		
		// After death the body slides backward at movetobackforce each step with control off.
		if(destroyed == true)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		
		if(destroyed == false)
		{
			dist = Vector3.Distance(myTransform.position, Player.position);
			
			// The test is strict, so exactly 0 does not reset. Example: with resistenciavalue 10,
			// two punches leave 2 and a third leaves -2, which refills to 10 and starts
			// invunecooldown seconds of invuneravel.
			if(resistencia < 0){
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			
			if(recomporresisttimer > 0){
				recomporresisttimer -= Time.deltaTime;
			}
			
			if(recomporresisttimer < 0){
				recomporresisttimer = 0;
			}
			
			//========================================================================= Invun
			if(invuneravel > 0)
			{
				// atacando is held false for the whole window. The equality tests elsewhere rely
				// on the clamp below landing on exactly 0.
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			
			if(invuneravel < 0)
			{
				invuneravel = 0;
			}
			//========================================================================= Invun
			
			//========================================================================= APunch
			if(afterPP > 0){
				// afterPP is set by AttackPunch; the body keeps drifting forward at a third of
				// speed until it runs out.
				transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if(afterPP < 0){
				afterPP = 0;
			}
			//========================================================================= APunch
			
			if(control)
			{
				
				
				//========================================================================= Transformation
				if(transformEnergia > 100)
					transformEnergia = 100;
				if(transformEnergia < 0)
					transformEnergia = 0;
				
				// Transforming needs transformEnergia to be exactly 100, which the clamps provide,
				// plus more than 1 s of holding at that level. Example: charging at 30 per second
				// from 0 reaches 100 in about 3.3 s, so the change happens about 4.3 s into the
				// hold.
				if(transformado == false){
					if (transformCharging == true){
						if( transformEnergia == 100){
							transformActiveDelay = transformActiveDelay + Time.deltaTime;
							if(transformActiveDelay > 1){
								// chargeRelease stays true for 0.3 s; Transformation clears it
								// afterwards.
								GetComponent<CharacterAnimator>().chargeRelease = true;
								transformado = true;
								transformTime = 10;
								StartCoroutine(Transformation());
							}
						}
					}
					else{
						transformActiveDelay = 0;
					}
				}
				
				if(transformado == false && transformCharging == true ){
					transformEnergia = transformEnergia + Time.deltaTime * 30; 
					
					// Charging resets the decay delay, so the decay below needs 10 uninterrupted
					// seconds without charging before it starts.
					transformDegreaseDelay = 0;
					
					TransformEffects.active = true;
				}
				
				if(transformado == false && transformCharging == false){
					
					TransformEffects.active = false;
					
					// The delay is held at 10, so once decay starts it drains 15 per second on
					// every step. Example: 60 empties in 4 s, and the clamp above stops it at 0.
					if(transformEnergia > 0){
						transformDegreaseDelay = transformDegreaseDelay + Time.deltaTime;
						if(transformDegreaseDelay > 10){
							transformDegreaseDelay = 10;
							transformEnergia = transformEnergia - Time.deltaTime * 15 ;
						}
					}
					
				}
				
				if(transformado == false && transformEnergia > 100)
					transformEnergia = 100;
				
				// dasheffectobj2 is the transformed dash effect, so it is forced off while not
				// transformed.
				if(transformado == false){
					dasheffectobj2.active = false;
				}
				
				if(transformado == true)
				{
					// transformTime runs at half speed, so 10 lasts 20 s. Energy drains 5 per
					// second, so 100 also lasts 20 s and the two run out together.
					transformTime -= Time.deltaTime/2;
					
					TransformEffects.active = false;
					
					
					transformEnergia = transformEnergia - Time.deltaTime * 5;
					
					
				}
				// Ends the transformation and resets the charge state. All of this sits under
				// control, so the timers pause while control is off.
				if(transformTime < 0){
					transformTime = 0;
					transformEnergia = 0;
					transformTime = 0;
					transformDegreaseDelay = 0;
					transformado = false;
				}
				
				//========================================================================= Transformation	
				
				
				//========================================================================= InAttack Timer
				if(inattacktimer > 0){
					// Combo, Kiblast and Especial set this to their own duration. The clamp to
					// exactly 0 reopens the attack inputs in Update and walking below.
					inattacktimer = inattacktimer - Time.deltaTime;
				}
				
				if(inattacktimer < 0){
					inattacktimer = 0;
				}
				//========================================================================= InAttack Timer
				
				
				//========================================================================= Combo
				if(invuneravel == 0){
					// combotimer only counts down while invuneravel is 0, so a hit during a combo
					// freezes it until recovery ends.
					if(combotimer > 0)
					{
						transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
						combotimer -= Time.deltaTime;
					}
				}
				
				if(combotimer < 0)
				{
					combotimer = 0;
				}
				//========================================================================= Combo
				
				//========================================================================= Kiblast
				if(kiblasttimer > 0)
				{
					// During a ki blast the body turns to follow the stick instead of the facing
					// code at the end of the step.
					if( movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation(movement);
					kiblasttimer -= Time.deltaTime;
					ce.especial = true;
				}
				
				if(kiblasttimer < 0)
				{
					atacando = false;
					
					kiblasttimer = 0;
					ce.especial = false;
				}
				//========================================================================= Kiblast
				
				//========================================================================= DashAntecipation
				if(dashantecipationtimer > 0){
					// Set to 0.3 by a Dash press; dash movement waits until this reaches exactly
					// 0.
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				
				if(dashantecipationtimer < 0){
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
				//========================================================================= DashAntecipation
				
				//========================================================================= Dash
				if(invuneravel == 0)
				{
					// The dash needs the button flag, an armed dashtimer and a finished
					// anticipation. It drains gastoEnergy[2] per second and refreshes Berserker
					// each step. dashtimer is not counted down here, so the dash lasts until the
					// button is released, the energy runs out or a punch lands.
					if(pressed1 == true)
					{
						if(dashtimer > 0){
							if(dashantecipationtimer == 0){
								energia = energia - Time.deltaTime * gastoEnergy[2];
								
								Berserker = Berserkercooldown;
								
								if(transformado == false)
									dasheffectobj.active = true;
								else
									dasheffectobj2.active = true;
								
								transform.Translate (Vector3.forward * Time.deltaTime * dashspeed );
								
								bool atack = false;
								
								posplayer = Player.position;
								
								newdist = Vector3.Distance(transform.position, posplayer);
								// Sweeps 11 rays by rotating the direction about world up; a
								// positive angle turns it clockwise seen from above. Only the
								// first hit starts AttackPunch, and the later rays are only drawn.
								for(int i = 0; i < 11; i++)
								{
									Debug.DrawRay(targetray.position, targetRayDirecctionFoward * raydist, Color.green);
									if(atack == false){ 
										if(Physics.Raycast(targetray.position, targetRayDirecctionFoward, out shit, raydist, layermask))
										{
											StartCoroutine(AttackPunch());
											atack = true;
										}
									}
									
									targetRayDirecctionFoward	= stepAngle * targetRayDirecctionFoward;
								}
							}
						}
					}
				}
				
				// A negative dashtimer signals that the dash ended; the block below turns effects
				// off and resets the timer to 0 so a new dash can start.
				// It waits while a special runs, which keeps its Berserker.
				if(pressed1 == false && especialtimer == 0){
					dashtimer = -0.1f;
				}
				
				
				// Berserker is cleared here, so its countdown below only runs once the dash has
				// ended, or during a special, which skips the reset above.
				if(dashtimer < 0){
					Berserker = 0;
					
					if(transformado == false)
						dasheffectobj.active = false;	
					else 
						dasheffectobj2.active = false;
					
					
					wait = 0;
					dashtimer = 0;
				}
				//========================================================================= Dash
				
				//========================================================================= Especial
				if(especialtimer > 0){
					
					// clossestenemyTime is set to 1 by both specials, giving about one second in
					// which the body still turns with the stick.
					if(clossestenemyTime < 0)
						clossestenemyTime = 0;
					
					if(clossestenemyTime > 0){
						clossestenemyTime -= Time.deltaTime;
						if(movement != Vector3.zero)
							transform.rotation = Quaternion.LookRotation(movement);
					}
					especialtimer -= Time.deltaTime;
					ce.especial = true;
				}
				
				if(especialtimer < 0){
					atacando = false;
					especialtimer = 0;
					ce.especial = false;
				}
				//========================================================================= Especial
				
				//========================================================================= Berserker
				if(Berserker > 0)
				{
					// Berserker forces invuneravel to 0 each step, which keeps inputs open. Punch
					// and ki blast hits are also ignored while it runs, because those branches
					// require Berserker == 0.
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				
				if(Berserker < 0)
				{
					Berserker = 0;
				}
				//========================================================================= Berserker
				
				//========================================================================= Jumpback
				if(jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed );
				}
				
				if(jumpbacktimer < 0)
				{
					jumpbacktimer = 0;
				}
				//========================================================================= Jumpback
				
				if(energia < 20 & pressed == true)
					pressed = false;
				
			}
			//========================== Fim do Control
			
		}
		
		
		// Knockback runs whatever the control and destroyed state. Crossing below zero clears the
		// animator hit flags and re-arms the rock effect.
		if(movetoback > 0){
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		
		if(movetoback < 0){
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit = false; 
			GetComponent<CharacterAnimator>().hit1 = false; 
			GetComponent<CharacterAnimator>().hitImpact = false; 
			callrockcrush = 0;
			
		}
		
		// Spawns the rock impact once per knockback, in the last 0.1 s and only while
		// invulnerable. Example: a 0.5 s knockback spawns it about 0.4 s in; callrockcrush blocks
		// repeats until the reset above.
		if(callrockcrush == 0 && invuneravel > 0 && movetoback > 0  && movetoback < 0.1f){
			callrockcrush += 1;
			GameObject rockhit = Instantiate(RockCrushHitImpact, transform.position, transform.rotation ) as GameObject;
			rockhit.transform.parent = transform;
		}
		
		
		// Walking needs every action flag and timer to be idle. The body moves along its current
		// facing, and the facing is updated after this at the end of the step.
		if(control && destroyed == false && atacando == false && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0 && transformCharging == false){
			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0)
			{
				pressionaranalogico = true;
				release = 0;
				transform.Translate(Vector3.forward * speed * Time.deltaTime); 
			}
			else{
				pressionaranalogico = false;
			}
			
		}
		
		//========================================================================= Release
		
		if(release == 0 && pressionaranalogico == false){
			// The first step with no stick input arms a 0.5 s slide effect; release then stays 1
			// until input resumes.
			releasetimer = 0.5f;			
			release = 1;
		}
		
		// The slide countdown pauses while an attack timer runs.
		if(inattacktimer == 0 && releasetimer > 0){
			slideeefect.active = true;
			releasetimer = releasetimer - Time.deltaTime;
		}
		
		if(releasetimer < 0){
			slideeefect.active = false;
			releasetimer = 0;
		}
		
		//========================================================================= Release
		
		if(control && destroyed == false && invuneravel == 0 && inattacktimer == 0 &&  movement != Vector3.zero){
			transform.rotation = Quaternion.LookRotation(movement);
		}
		
	}
	
	
	/// <summary>
	/// Reads the button edges each frame and sets the flags and timers that FixedUpdate consumes.
	/// Button-up edges for Kiblast and Dash are read before the control gate, so releasing them
	/// always takes effect.
	/// </summary>
	public void Update()
	{
		Vector3 targetRayDirecctionFoward = targetray.forward ;
		
		RaycastHit shit = new RaycastHit();
		
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast")){
			pressed = false;
		}
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash") ){
			// A negative dashtimer is picked up by FixedUpdate's reset block.
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if(control && destroyed == false && invuneravel == 0){
			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast")){
				pressed = false;
			}
			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Charge")){
				transformCharging = false;
				pressed2 = false;
				
			}
			
			if(invuneravel == 0){
				
				// Example of a tap: the press sets the 0.3 s anticipation and arms dashtimer in
				// the same frame, and the release a frame later sets it to -0.1, so no dash
				// movement happens.
				if(transformCharging == false && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash")){
					pressed1 = true;
					dashantecipationtimer = 0.3f;
				}
				
				// The dash is armed only when no other action or charge is active and energy
				// remains; otherwise a held flag without the button is dropped.
				if(dashtimer == 0 && inattacktimer == 0 && energia > 0 && transformCharging == false){
					if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))
						dashtimer = dashcooldown;
					else
						pressed1 = false;
				}
				
				//				Combo
				if(combotimer == 0){
					// Sweeps 20 rays against layermask2, from 0° to 95° with the default 5° step.
					// The first hit object goes to Reflect, which sets reflecttime in the same
					// frame, so the combo check below does not start.
					if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack")){
						
						bool atacreflect = false;
						
						for(int i = 0; i < 20; i++)
						{
							Debug.DrawRay(targetray.position, targetRayDirecctionFoward * raydist2, Color.green);
							if(atacreflect == false){ 
								if(Physics.Raycast(targetray.position, targetRayDirecctionFoward, out shit, raydist2, layermask2))
								{
									destroymagia = shit.transform.gameObject;
									Reflect();
									atacreflect = true;
								}
							}
							targetRayDirecctionFoward	= stepAngle2 * targetRayDirecctionFoward;
						}
					}
				}
				
				if(reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0 && transformCharging == false){
					if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack")){
						StartCoroutine(Combo());
					}
				}
				
				
				//				 Kiblast
				if(dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20 && transformCharging == false){
					// Needs 20 energy and an idle state. It stops regen and sets pressed, which
					// blocks walking; FixedUpdate clears pressed again if energy drops below 20.
					// Kiblast sets kiblasttimer at once, so this does not restart until it counts
					// back to 0.
					if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast")){
						charge = false;
						pressed = true;
						StartCoroutine(Kiblast());
					}
				}
				//				Especial
				if(dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && energia >= 50 && transformCharging == false){
					// Needs 50 energy and a fresh press; the untransformed or transformed variant
					// is chosen by transformado.
					if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial")){
						charge = false;
						if(transformado == false)
							StartCoroutine(Especial());
						else
							StartCoroutine(Especial2());
					}
				}
				
				//				Transform
				
				if(transformado == false && dashtimer == 0 && invuneravel == 0 && inattacktimer == 0){
					// Charging is a two-step gate: a press while idle sets pressed2, then holding
					// the button sets transformCharging. A release or any hit clears both.
					if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Charge")){
						pressed2 = true;
					}
				}
				
				if(transformado == false && dashtimer == 0 && pressed2 == true){
					if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Charge")){
						transformCharging = true;
					}
				}
				
				if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause")){
					// Pauses the editor.
					Debug.Break();
				}
				
			}
		}
		
		
	}
	
	
	
	
	
	/// <summary>
	/// Runs as a coroutine so it can clear hits after 0.05 s. Every trigger entry, damaging or not,
	/// schedules that reset.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		//========================================================================= Caindo
		if(colliderTrigger.gameObject.tag == "DeadZone"){
			// A DeadZone starts the fall and destroys this object 1 second later.
			StartCoroutine(MenosVida());
			caindo = true;
		}
		//========================================================================= Caindo
		
		//========================================================================= collision
		if(hits == 0){		
			
			
			//========================================================================= Fruta
			if (colliderTrigger.gameObject.name  == "LifeFruit") 
			{	
				// Matched by object name and only while hits is 0; FixedUpdate caps the result at
				// 6.
				vida = vida + 2;
			}
			//========================================================================= Fruta
			
			
			
			if(invuneravel == 0)
			{
				
				//========================================================================= Punch
				if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name  == "ImpulsePunchEnemy") 
				{
					// Control is set false and back to true in the same call with no yield in
					// between, so it ends up true. Groundeffect is only scheduled if resistencia
					// was already at or below 0 before this hit's -4.
					control = false;
					
					combotimer = 0;
					
					if(resistencia <= 0)
						StartCoroutine(Groundeffect());
					vida -= 1;
					hits = hits + 1;
					
					
					transformCharging = false;
					pressed2 = false;
					
					GetComponent<CharacterAnimator>().hit1 = true; 
					
					control = true;					
					resistencia -= 4;
					
					movetoback = movetobackcooldown[0];		
					
					GameObject swipeEffect = Instantiate(groundSmokeSlide, transform.position, transform.rotation);
					
				}
				//========================================================================= Punch
				
				//========================================================================= Kiblast
				if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name  == "ImpulseKiblastEnemy") 
				{				
					// Costs 1 resistencia and 1 vida and starts a knockback of
					// movetobackcooldown[0], with no control change.
					if(resistencia <= 0)
						StartCoroutine(Groundeffect());
					resistencia -= 1;
					vida -= 1;
					hits = hits + 1;
					
					transformCharging = false;
					pressed2 = false;
					GetComponent<CharacterAnimator>().hit = true; 
					
					movetoback = movetobackcooldown[0];		
				}
				//========================================================================= Kiblast
				
				
				//========================================================================= Especial 
				if(hits == 0 && colliderTrigger.gameObject.name  == "ImpulseEspecialEnemy") 
				{
					
					// Not gated by Berserker or scapetimer: it cancels every action timer, the
					// dash and the charge, and clears Berserker. Its Groundeffect test is
					// resistencia > 0, unlike the other two hits.
					dashtimer = 0;
					combotimer = 0;
					especialtimer = 0;
					kiblasttimer = 0;
					scapetimer = 0;
					
					pressed = false;
					pressed1 = false;
					
					if(transformado == false)
						dasheffectobj.active = false;
					else
						dasheffectobj2.active = false;
					
					transformCharging = false;
					pressed2 = false;
					
					Berserker = 0;
					
					if(resistencia > 0)
						StartCoroutine(Groundeffect());
					
					resistencia -= 4;
					vida -= 1;
					hits = hits + 1;
					GetComponent<CharacterAnimator>().hitImpact = true; 
					movetoback = movetobackcooldown[1];		
				}
				//========================================================================= Especial
				
			}
		}
		//========================================================================= collision
		
		yield return new WaitForSeconds(0.05f);
		// Reopens damage for the next trigger entry.
		hits = 0;
		
		
	}
	
	/// <summary>
	/// Sets both timers to combocooldown, spawns comboObj as a child, then plays four punches of
	/// 0.2 s each, showing each effect for 0.1 s with speedbody hidden. A punch step is skipped
	/// with no wait while destroyed or invulnerable.
	/// </summary>
	public IEnumerator Combo()
	{
		
		
		combotimer = combocooldown;
		inattacktimer = combotimer;
		
		int randanim = 0;
		
		if(control == true){
			if(invuneravel == 0){
				GameObject combo  = Instantiate(comboObj, transform.position, target.transform.rotation ) as GameObject;
				combo.transform.parent = transform;
			}
		}
		
		for (int i = 0; i < 4; i++)
		{
			if(destroyed == false){
				if(invuneravel == 0){
					speedbody.active = false;
					if(i == 0){
						yield return new WaitForSeconds(0.1f);
						punchseffects[i].active = true;
					}
					if(i == 1){
						yield return new WaitForSeconds(0.1f);
						punchseffects[i].active = true;
						
					}
					if(i == 2){
						yield return new WaitForSeconds(0.1f);
						punchseffects[i].active = true;
					}
					if(i == 3){
						yield return new WaitForSeconds(0.1f);
						punchseffects[i].active = true;
					}
					yield return new WaitForSeconds(0.1f);
					
					
					punchseffects[i].active = false;
					Debug.Log(randanim);
				}
			}
		}
		speedbody.active = true;
		
		// Random.Range on ints excludes the maximum, so this gives 0 to 3.
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
		
	}
	
	/// <summary>
	/// Like Combo, but it zeroes combotimer, spawns comboObj at the target's position, shows no
	/// punch effects and waits 0.8 s in total before the final 0.5 s.
	/// </summary>
	public IEnumerator Punchs()
	{
		combotimer = 0;
		
		int randanim = 0;
		
		if(control == true){
			if(invuneravel == 0){
				GameObject combo  = Instantiate(comboObj, target.transform.position, target.transform.rotation ) as GameObject;
				combo.transform.parent = transform;
			}
		}
		
		for (int i = 0; i < 4; i++)
		{
			yield return new WaitForSeconds(0.2f);
			
			randanim = Random.Range(0, 4);
		}
		
		
		
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
		
	}
	
	/// <summary>
	/// The shot spawns when the timer ends, not at the press. Example: kiblastcooldown 0.5 fires
	/// 0.5 s later, and gastoEnergy[1] is only charged if it spawns.
	/// </summary>
	public IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control == true){
			if(invuneravel == 0){
				Instantiate(kiblastObj, target.transform.position, target.transform.rotation ); 
				
				energia -= gastoEnergy[1];
			}
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	
	/// <summary>
	/// A 1 s windup with the first two effect objects on, then the shot; Berserker covers the
	/// windup. The 50 energy is checked at input but gastoEnergy[3] is charged here, only if the
	/// shot spawns.
	/// </summary>
	public IEnumerator Especial()
	{
		
		
		clossestenemyTime = 1;
		especialObjAnim[0].active = true;
		especialObjAnim[1].active = true;
		
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if(control == true){
			if(invuneravel == 0){
				exCanvas.ExActive();
				Instantiate(especialObj, target.transform.position, target.transform.rotation ); 
				energia -= gastoEnergy[3];
			}
		}
		yield return new WaitForSeconds(1);
		randomattack = Random.Range(0, 4);
		especialObjAnim[0].active = false;
		especialObjAnim[1].active = false;
		wait = 0;
	}
	
	/// <summary>
	/// Fires at once with no windup; both timers last one second longer than especialcooldown, and
	/// effect object 2 stays on for 2.5 s.
	/// </summary>
	public IEnumerator Especial2()
	{
		
		
		clossestenemyTime = 1;
		especialObjAnim[2].active = true;
		
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown + 1;
		inattacktimer = especialcooldown + 1;
		if(control == true){
			if(invuneravel == 0){
				exCanvas.ExActive();
				Instantiate(especialObj2, target.transform.position, target.transform.rotation ); 
				energia -= gastoEnergy[3];
			}
		}
		yield return new WaitForSeconds(2.5f);
		randomattack = Random.Range(0, 4);
		especialObjAnim[2].active = false;
		wait = 0;
	}
	
	public IEnumerator Dash()
	{
		// After a 1 s wait it sets Berserker, dashtimer and inattacktimer together.
		yield return new WaitForSeconds(1);
		
		
		
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	public IEnumerator AttackPunch()
	{
		// Clearing pressed1 ends the dash; on the next step FixedUpdate sees the released flag,
		// sets dashtimer negative and clears Berserker and the dash effect.
		pressed1 = false;
		dashtimer = 0;
		
		GetComponent<CharacterAnimator>().powerPunch = true;
		
		if(control == true){
			if(invuneravel == 0){
				Instantiate(dashObj, transform.position, target.transform.rotation ); 
			}
		}
		
		afterPP = afterPPcooldown;
		// powerPunch stays true for 0.5 s, while afterPP carries the forward drift.
		yield return new WaitForSeconds(0.5f);
		
		GetComponent<CharacterAnimator>().powerPunch = false;
		
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		
		if(transformado == false)
			dasheffectobj.active = false;
		else
			dasheffectobj2.active = false;
		
		
		randomattack = Random.Range(0, 4);
	}
	
	public IEnumerator MenosVida()
	{
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
	}
	
	public IEnumerator Groundeffect()
	{
		yield return new WaitForSeconds(1);
		// Spawns at wherever the body is after the 1 s wait.
		Instantiate(groundeffect, transform.position, transform.rotation);
	}
	
	
	//===================================================== Transform
	
	public IEnumerator Transformation()
	{
		// chargeRelease is only cleared 0.3 s after it was set, so the animator sees a short
		// pulse.
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
	}
	//===================================================== Transform
	
	
	//===================================================== Reflect
	public GameObject destroymagia;
	public GameObject effect;
	/// <summary>
	/// Counts down in FixedUpdate; while it is above 0, reflect is true and new combos are blocked.
	/// </summary>
	public float reflecttime;
	public float reflectcooldown;
	public bool reflect;
	public GameObject[] reflectpoints;
		
	/// <summary>
	/// Turns to face opposite the hit object's forward, then spawns attack[1] at one of three
	/// reflect points. The hit object needs a BoxCollider. Disabling it before Destroy, which Unity
	/// defers to the end of the frame, stops further contacts in the meantime.
	/// </summary>
	public void Reflect()
	{
		reflecttime = reflectcooldown;
		
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider>().enabled = false;
		Destroy(destroymagia);
		
		int rand = Random.Range(0,3);
		
		Instantiate(attack[1], reflectpoints[rand].transform.position, reflectpoints[rand].transform.rotation ); 
	}
	//===================================================== Reflect
	
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	/// <summary>
	/// 0 until the rock impact spawns during a knockback; reset when the knockback ends.
	/// </summary>
	public int callrockcrush;		
	/// <summary>
	/// Set by a DeadZone trigger; while true the y pin is skipped and FixedUpdate drives the fall.
	/// </summary>
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 until a fall picks a direction, then 1 for forward or 2 for backward.
	/// </summary>
	public int caidoDirection;
	public void Main (){}
}
