/*
 * Runs a player-controlled fighter. Start looks up effect objects under the "Player"-tagged object
 * and holds control off for 2 seconds. Update turns button presses into armed timers or started
 * coroutines for the combo, ki blast, special, dash and transformation charge. FixedUpdate counts
 * those timers down, moves the transform, manages energy and transformation energy, and copies
 * timers and flags to CharacterAnimator every physics step. OnTriggerEnter applies damage from
 * enemy trigger objects, matched by name. Most timers follow one pattern: a positive value counts
 * down by Time.deltaTime, a negative one is clamped to 0, and 0 means idle, which other actions
 * check before they start.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class GokuPlayerAnimatorSSJ3 : MonoBehaviour {

	public bool control = false;
	public bool atacando = false;
	public int  vida;
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Indexed by action: [1] is the cost of one ki blast, [2] the cost per second of dashing, and
	/// [3] the cost of either special. The array needs at least 4 entries.
	/// </summary>
	public int [] gastoEnergy;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	

	/// <summary>
	/// While above 0, FixedUpdate clears atacando and Update ignores most input. Berserker forces
	/// it back to 0.
	/// </summary>
	public float invuneravel = 0;
	public float invunecooldown;
	/// <summary>
	/// Lowered by hits. Once it drops below 0, FixedUpdate refills it from resistenciavalue and
	/// starts invuneravel and recomporresisttimer.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	public float recomporresisttimer = 0;
	public float resistenciacooldown;

	//Player 

	public float speed;
	public float rotspeed;
	public float dashspeed;
	public GameObject target;
	public Transform targetray;
	public float raydist;

	// Dash 
	public float inattacktimer = 0;
	
	public float combotimer;
	public float combocooldown;
	public GameObject comboObj;
	public float dashtimer = 0;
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
	public GameObject especialObjAnim;
	public float dragonfistTime;
	public float dragonfistCooldown;


	public float movetoback = 0;
	/// <summary>
	/// Index 0 is the knockback time for punch and ki-blast hits, and index 1 for special hits, so
	/// at least 2 entries are needed.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;

	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	
	public float atacipationactiontime = 0;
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

	public float dist = 0;
	public float distMax;
	public float distMin;
	

	public bool pressed = false;
	public bool pressed1 = false;


	public int randomattack;

	public LayerMask layermask;
	/// <summary>
	/// Used by the dash sweep in FixedUpdate: 11 rays, each turned 5 degrees about Y from the last,
	/// fan out 50 degrees from targetray's forward.
	/// </summary>
	public Quaternion stepAngle;

	public GokuPlayerAnimatorSSJ3()
	{
		// get 5 degrees rotating around the Y axis
		stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	}

	public Vector3 InitialRotaion;
	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint = 0;
	public float rot=0;
	public Vector3 posplayer;
	public float newdist;
 	public Vector3 movement;

	public GameObject groundeffect;

	/// <summary>
	/// Start fills four entries, so the inspector array must have at least 4 slots. Entries 2 and 3
	/// get the same objects as 0 and 1.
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

	// controle de morte!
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
	
	public bool pressed2 = false;

	public int hits;
	
	/// <summary>
	/// Runs as a coroutine. The lookups below need all the named children to exist under the Player
	/// object, or the .gameObject access throws.
	/// </summary>
	public IEnumerator Start ()
	{
		 exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		 
		 // Energy starts full, with the standard 3 s delay before regeneration can begin.
		 energia = 100;
		 delaytocharge = 3;

		 Player = GameObject.FindGameObjectWithTag("Player").transform;
		 
		 anim= GetComponent<Animator>();
		 

		 target = Player.transform.Find("target(Player)").gameObject;
		 targetray = Player.transform.Find("targetray(Player)").transform;
		 dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		 dasheffectobj2 = Player.transform.Find("DashNormal2").gameObject;
		 destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		 dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
		 slideeefect = Player.transform.Find("effectslide").gameObject;

		 if(speedbody == null)
		 speedbody = Player.transform.Find("BodyNormal").gameObject;

		 punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		 punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		 punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		 punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;

		
		 // Only the first two are switched off, because entries 2 and 3 are the same two objects.
		 punchseffects[0].active = false;
		 punchseffects[1].active = false;

		 resistencia = resistenciavalue;

		 destroyedObj.active = false;

		 dasheffectobj.active = false;
		 dasheffectobj2.active = false;
		 slideeefect.active = false;
		 dashantecipationeffect.active = false;

		 
		 // Not looked up here, so it must already be assigned in the inspector.
		 TransformEffects.active = false;
		 
		 
		 control = false;
		 // Control stays off for the first 2 seconds; FixedUpdate and Update gate every action on
		 // it.
		 yield return new WaitForSeconds(2f);
		 
		 control = true;
	}

	public Vector3 posPataxo;
	public Quaternion rotPataxo;
	public GameObject pataxoOBJ;


	public void FixedUpdate ()
	{	GetComponent<CharacterAnimator>().timers[1] = combotimer;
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
		GetComponent<CharacterAnimator>().chargePressionado = transformCharging;
		GetComponent<CharacterAnimator>().transformado = transformado;
		// Life and energy are written to PlayerPrefs each step, so other code can read them
		// without a reference to this component.
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		
 		 myTransform = transform;
		 // Pins the character to a fixed height and zeroes the x and z quaternion components, so
		 // only turns about Y survive.
		 float pointheight = -1.53f;
		 transform.position = new Vector3(transform.position.x, pointheight, transform.position.z);
		 Quaternion rotz = transform.rotation;
		 rotz.z = 0;
		 transform.rotation = rotz;
		 Quaternion rotx = transform.rotation;
		 rotx.x = 0;
		 transform.rotation = rotx;
 		 
		 
		 // The sweep direction restarts from targetray's forward every step, because the dash loop
		 // rotates this local copy.
		 Vector3 dir = targetray.forward;
         RaycastHit hit = new RaycastHit();

		 
		 float moveHorizontal = CrossPlatformInputManager.GetAxis ("Horizontal");
         float moveVertical = CrossPlatformInputManager.GetAxis ("Vertical");
	     // Scaled by deltaTime and speed, but used only for facing direction and the magnitude
	     // sent to the animator. Forward motion comes from Translate along the facing.
	     movement = new Vector3  (moveHorizontal * Time.deltaTime * speed, 0.0f, moveVertical * Time.deltaTime * speed);

		 
		clossestenemy getClosest = GetComponent<clossestenemy>();

 		PlayerPrefs.SetFloat("TransformEnergia", transformEnergia);

		// Regeneration: after energy stays below 100 with no charge for 3 s, charge turns on and
		// adds 7.5 per second until energy passes 100. From 50 that is 3 s of delay plus about 6.7
		// s of refilling. Firing a ki blast or special clears charge, so the 3 s delay starts
		// over.
		if(energia < 100 && !charge)
		{	
			delaytocharge -= Time.deltaTime;
			if(delaytocharge < 0)
			{
				
				charge = true;
				delaytocharge = 3;
			}
		}

		if(charge)
		{
			energia += Time.deltaTime * 15/2;
		}


		if(energia > 100)
		{
 			charge = false;
			energia = 100;
		}


		// Running dry also releases the dash, because the end-of-dash check further down reacts to
		// pressed1 being false.
		if(energia < 0)
		{
			energia = 0;
			
			pressed1 = false;
			
			
		}

		// MenosVida destroys this object after 1 s. Meanwhile destroyed turns control off and
		// pushes the body backward.
		if(vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		 
		}
		
		if(vida >= 6)
		vida = 6;
		
		if(destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}


		// Set by Especial2; carries the character forward at walking speed for the dragon-fist
		// duration.
		if(dragonfistTime > 0)
		{
			dragonfistTime -= Time.deltaTime;
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
		}

		if(dragonfistTime < 0)
		{
			dragonfistTime = 0;
		}



		if(!destroyed)
		{

		dist = Vector3.Distance (myTransform.position, Player.position);
		
			// Example with resistenciavalue 10: three punch hits (-4 each) leave -2, which
			// triggers this refill and a window of invunecooldown seconds of invulnerability.
			if(resistencia < 0 )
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
		
		
		if(invuneravel > 0)
		{
			atacando = false;
			invuneravel -= Time.deltaTime;
		}
		
		if(invuneravel < 0)
		invuneravel = 0;


 		// After a dash power punch, AttackPunch sets afterPP so the character glides forward at a
 		// third of walking speed.
 		if(afterPP > 0)
		{
		transform.Translate(Vector3.forward * (speed/3) * Time.deltaTime);	
		afterPP -= Time.deltaTime;
		}
		
		if(afterPP < 0)
		afterPP = 0;
		
		
		//Inputs
		
		
			if(control)
			{
								

				if(transformEnergia > 100)
				transformEnergia = 100;

				if(transformEnergia < 0)
				transformEnergia = 0;
//Transformar
				if(!transformado)
				{


					// Transformation triggers only when Charge is held with transformEnergia at
					// exactly 100, held there by the clamp above, for more than 1 s. Charging adds
					// 30 per second, so from 0 it takes about 3.3 s to fill plus the 1 s hold.
					if(transformCharging)
					{
						if(transformEnergia == 100)
						{
							transformActiveDelay += Time.deltaTime;
							if(transformActiveDelay > 1)
							{
							
								// Transformation clears this flag again after 0.3 s, so the
								// animator sees a short pulse.
								GetComponent<CharacterAnimator>().chargeRelease = true;
								
								transformado = true;
								// transformTime falls at half of deltaTime, so a value of 10 lasts
								// about 20 s. transformEnergia drains at 5 per second, which also
								// takes about 20 s from 100.
								transformTime = 10;

								StartCoroutine(Transformation());
							}

						}

					}
					else
					transformActiveDelay = 0;
					
				}
					//reabastecer
					if(!transformado &&transformCharging)
					{
						transformEnergia += Time.deltaTime * 30;
						transformDegreaseDelay = 0;
						TransformEffects.active = true;
						
					}

					//perder
					if(!transformado && !transformCharging)
					{
						TransformEffects.active = false;
 					if(transformEnergia >0)
						{
							transformDegreaseDelay += Time.deltaTime;
							if(transformDegreaseDelay > 10)
							{
								transformDegreaseDelay = 10;
								transformEnergia -= Time.deltaTime * 15	;
							}
						}
						 

					}
						if(!transformado && transformEnergia > 100)
						{
						transformEnergia = 100;
						}
						
							// Keeps the transformed dash effect from staying visible after the
							// character reverts.
							if(!transformado)
						dasheffectobj2.active = false;


					if(transformado)
					{
						 transformTime -= Time.deltaTime/2;
						 TransformEffects.active = false;
						 transformEnergia -= Time.deltaTime*5;
					}

					// When the transformed time runs out, transformation energy and its timers are
					// reset and the character reverts.
					if(transformTime < 0)
					{
						transformTime = 0;
						
						transformEnergia = 0;
						transformTime = 0;
						transformDegreaseDelay = 0;    
						
						transformado = false;
 					}



				//INATACK
					
						if(inattacktimer > 0)
						inattacktimer -= Time.deltaTime;
						
						if(inattacktimer < 0)
						inattacktimer = 0;
						
						
				//ANDAR ATACANDO
						
						if(invuneravel == 0 && combotimer > 0)
                       {
	            			transform.Translate(Vector3.forward * (speed/3) * Time.deltaTime); 
							combotimer -= Time.deltaTime;

					   }
						
						if(combotimer < 0)
						combotimer = 0;
						
						
						// During a ki blast the stick still turns the character, and
						// clossestenemy.especial stays set until the timer ends.
						if(kiblasttimer > 0)
						{
							if(movement != Vector3.zero)
		     				transform.rotation = Quaternion.LookRotation(movement);

							

							kiblasttimer -= Time.deltaTime;
							getClosest.especial = true;
						}
						
						if(kiblasttimer < 0)
						{
							atacando = false;
							kiblasttimer = 0;
							getClosest.especial = false;
						}


				//Dash Anticipation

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






				//DASH
					
						if(invuneravel == 0 && (pressed1) && dashtimer > 0 && dashantecipationtimer == 0)
						{
                		energia -= Time.deltaTime * gastoEnergy[2];

						



						Berserker = Berserkercooldown;
						
						if(transformado == false)
						dasheffectobj.active = true;
						else
						dasheffectobj2.active = true;
						
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
							
							bool haveplayer = false;
							
							posplayer = Player.position;
 							newdist = Vector3.Distance(transform.position, posplayer);
						
						
  							// Only the first ray that hits layermask starts AttackPunch;
  							// haveplayer blocks further punches in the same step.
  							for(int i = 0; i < 11; i++)
							{ 
						 	Debug.DrawRay(targetray.position, dir * raydist, Color.green);
						 	  if (haveplayer == false && Physics.Raycast(targetray.position, dir, out hit, raydist, layermask))
				       		 {
				            
							  StartCoroutine(AttackPunch());
				            
							  haveplayer = true;
				       		 }
						
						
						 	 dir = stepAngle * dir; 
							
 							}		
							
						
		
						}

						
						// A negative dashtimer is the signal to end the dash. The block below
						// turns the effects off and sets it back to 0 in the same step. Update
						// uses the same signal on Dash release.
						// It waits while a special runs, which keeps its Berserker.
						if(pressed1 == false && especialtimer == 0)
						dashtimer = -0.1f;
						
						
						// Whichever path ended the dash, the matching effect for the current form
						// is switched off and the timer goes back to idle.
						if(dashtimer < 0)
						{
							Berserker = 0;
							
							if(transformado == false)
							dasheffectobj.active = false;
						else
						dasheffectobj2.active = false;
							
							wait = 0;
							dashtimer = 0;
						}
						
					
						//ESPECIAL END
						
						
						
						if(especialtimer > 0)
						{

							// Especial and Especial2 set clossestenemyTime to 1 s, giving a short
							// window to aim the special with the stick.
							if(clossestenemyTime < 0)
							clossestenemyTime = 0;

							if(clossestenemyTime > 0)
							{
							 	clossestenemyTime -= Time.deltaTime;
							
							 		if(movement != Vector3.zero)
		     						transform.rotation = Quaternion.LookRotation(movement);

							}
						
							especialtimer -= Time.deltaTime;
							getClosest.especial = true;
						}
						
						if(especialtimer < 0)
						{
							atacando = false;
							especialtimer = 0;
							getClosest.especial = false;
						}
						
				
				
				
				
						
						//BERSERKER START
						
						if(Berserker > 0)
						{
							invuneravel = 0;
							Berserker -= Time.deltaTime;
						}
						
						if(Berserker < 0)
						{
							Berserker = 0;
						}
						
						if(jumpbacktimer > 0)
						{
							jumpbacktimer -= Time.deltaTime;
							transform.Translate(-Vector3.forward * Time.deltaTime * speed);
						}
						
						if(jumpbacktimer < 0)
						{
							jumpbacktimer = 0;
						}
				}
			}

		// Knockback runs outside the control block, so it still plays while a punch hit has
		// control turned off. When it ends, the animator's hit flags are cleared.
		if(movetoback > 0)
		{
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}

		if(movetoback < 0)
		{
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
		}

		// Walking needs every action timer idle. It moves along the current facing, which the
		// rotation step at the end of this method sets from the stick.
		if(control && !destroyed && !atacando && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0 && !transformCharging)
		{


			if(CrossPlatformInputManager.GetAxis ("Horizontal") != 0 || CrossPlatformInputManager.GetAxis ("Vertical") != 0)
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

		// On the first step with the stick released, a 0.5 s slide effect starts. release stays 1
		// until the stick is pushed again, so it fires once per release.
		if(release == 0 && !pressionaranalogico)
		{
			releasetimer = 0.5f;
			release = 1;
		}

		// The slide timer only runs while no attack is active, so an attack pauses the effect
		// rather than cancelling it.
		if(inattacktimer == 0 && releasetimer > 0)
		{
			slideeefect.active = true;
			
			 releasetimer -= Time.deltaTime;	

		}

		if(releasetimer < 0)
		{
			slideeefect.active = false;
			releasetimer = 0;
		}



				

		if(control)
		{
			
		      if(!destroyed && invuneravel == 0 && inattacktimer == 0)

 					if(movement != Vector3.zero)
		     		transform.rotation = Quaternion.LookRotation(movement);

		}
	
	}

	
	

	public void Update()
	{
		// Releases are read before the destroyed and invulnerable gate, so letting go of Kiblast
		// or Dash always registers.
		if(CrossPlatformInputManager.GetButtonUp("Kiblast"))
		pressed = false;

		if(CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			dashtimer = -0.1f;
			pressed1 = false;
			
		}

		if(!destroyed && invuneravel == 0)
		{
	
		
		

		
		if(CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			pressed = false;
			
		}


		
		if(CrossPlatformInputManager.GetButtonUp("Charge"))
		{
		
			transformCharging = false;
			pressed2 = false;
		}

		
	//INPUTS 
	
		if(control && invuneravel == 0)
		{

				if(!transformCharging && CrossPlatformInputManager.GetButtonDown("Dash"))
				{
				pressed1 = true;
				dashantecipationtimer = 0.3f;
				}
				
			

					// Holding Dash with energy left arms dashtimer with dashcooldown, so
					// dashcooldown must be positive. If Dash is not held while idle, the pending
					// press is dropped.
					if(dashtimer == 0 && energia > 0 && !transformCharging)
					{	
						if(CrossPlatformInputManager.GetButton("Dash"))
						dashtimer = dashcooldown;
 						else
						pressed1 = false;	
					}
						
					if(dashtimer == 0 && inattacktimer == 0 && combotimer == 0 && !transformCharging)
					{
 						if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
						StartCoroutine(Combo());

					}
				

					
					// A ki blast needs at least 20 energy and stops regeneration. The cost itself
					// is only deducted when the shot spawns.
					if(dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 &&  energia >= 20 && !transformCharging)
					if(CrossPlatformInputManager.GetButton("Kiblast"))
					{	
						charge = false;
						pressed = true;
						StartCoroutine(Kiblast());
					}
				



					// A special needs at least 50 energy. The transformed form uses Especial2,
					// which adds the dragon-fist rush.
					if(dashtimer == 0  && especialtimer == 0 && energia >= 50 && !transformCharging)
					if(CrossPlatformInputManager.GetButtonDown("Especial"))
					{
						charge = false;
						
						if(transformado == false)
						StartCoroutine(Especial());
						else
						StartCoroutine(Especial2());
 						
					}

					// Charging needs a fresh press of Charge (pressed2) before holding it counts.
					// Hits clear pressed2, so after a hit the button must be pressed again.
					if(transformado == false && invuneravel == 0)
					{
					if(CrossPlatformInputManager.GetButtonDown("Charge"))
					pressed2 = true;

					if(transformado == false && pressed2)
					{
					if(CrossPlatformInputManager.GetButton("Charge"))
					transformCharging = true;
					}
					
					}

					// Debug.Break pauses play mode in the Unity Editor.
					if(CrossPlatformInputManager.GetButtonDown("Pause"))
 					Debug.Break();

		}}}
	

	/// <summary>
	/// Unity runs this as a coroutine, so the waits inside delay only this handler's later steps.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hitsBefore = hits;
		// Falling into a DeadZone destroys the character after 1 s, whatever hits and invuneravel
		// are.
		if(colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
		}


	if(hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
	vida += 2;


	// All three enemy hit types need invuneravel at 0. Punch and ki-blast hits also need Berserker
	// and scapetimer at 0; the special hit does not check them.
	if(invuneravel == 0)
	{
	if(Berserker == 0)
	if(scapetimer == 0)
	if(hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
	{
		control = false;
		combotimer = 0;
	//logica do hit

	if(resistencia <= 0)
	{
		StartCoroutine(Groundeffect());
	}

	vida -= 1;
	hits += 1;
	transformCharging = false;
 	pressed2 = false;
	GetComponent<CharacterAnimator>().hit1 = true;

		// Control stays off for 1 s. Only after that are resistencia reduced and the knockback
		// started.
		yield return new WaitForSeconds(1f);
 		control = true;
		resistencia -= 4;


		 movetoback = movetobackcooldown[0]; 
 	}
 	

	if(Berserker == 0)
	if(scapetimer == 0)
	if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
	{
		//logica do hit
		
		 if(resistencia <= 0 )
		 {
		 	StartCoroutine(Groundeffect());
		 }
		
		resistencia -= 1;
		vida -= 1;
		hits += 1;
		transformCharging = false;
 		pressed2 = false;

		GetComponent<CharacterAnimator>().hit = true;
		 movetoback = movetobackcooldown[0]; 
 		
	}
	

		
	// A special hit cancels every running action and releases all held inputs. It spawns the
	// ground effect when resistencia is still above 0, and uses the longer knockback at index 1.
	if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
	{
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
		hits += 1;
		GetComponent<CharacterAnimator>().hitImpact = true;
		movetoback = movetobackcooldown[1]; 

	}}

	// Any hit or LifeFruit is ignored while hits is nonzero. It is cleared 0.05 s after the
	// trigger that raised it, but the punch branch waits 1 s first, so after a punch hit further
	// hits are ignored for about 1.05 s.
	bool raised = hits > hitsBefore;
	yield return new WaitForSeconds(0.05f);

	if(raised)
	hits = 0;
	}

	/// <summary>
	/// combotimer and inattacktimer both start at combocooldown, which blocks walking, dashing and
	/// further combos until they run out. The spawned comboObj is parented to this character, so it
	/// follows the character.
	/// </summary>
	public IEnumerator Combo()
	{
    combotimer = combocooldown;
	inattacktimer = combotimer;

	int randanim = 0;
	
 	if(control && invuneravel == 0)
 	{
	GameObject combo = Instantiate(comboObj, transform.position,  target.transform.rotation) as GameObject;
    combo.transform.parent = this.transform;
 	}

	// Four punches, each shown after 0.1 s and hidden 0.1 s later, take about 0.8 s with speedbody
	// hidden. A pass is skipped if the character is destroyed or invulnerable.
	for(int r = 0; r <4; r++)


	if(!destroyed && invuneravel == 0)
    {
	speedbody.active = false;

 if(r == 0)
	{
		
		yield return new WaitForSeconds(0.1f);
		punchseffects[r].active = true;
	
	}
		
	if(r == 1)
	{
 		yield return new WaitForSeconds(0.1f);
		punchseffects[r].active = true;
   	}
	
	if(r == 2)
	{
 		yield return new WaitForSeconds(0.1f);
		punchseffects[r].active = true;	
	}

	if(r == 3)
	{
 		yield return new WaitForSeconds(0.1f);
		punchseffects[r].active = true;	
   	}
  	
	yield return new WaitForSeconds(0.1f);
	punchseffects[r].active = false;
 	
	Debug.Log(randanim);
	}

	speedbody.active = true;
	
	randomattack = Random.Range(0, 4);
	
	// atacando and wait are cleared 0.5 s after the last punch.
	yield return new WaitForSeconds(0.5f);

 	atacando = false;
	wait = 0;
 
	}

	/// <summary>
	/// Clears combotimer and spawns comboObj at the target point. It waits four times 0.2 s and
	/// then 0.5 s more, about 1.3 s, before clearing atacando.
	/// </summary>
	public IEnumerator Punchs()
	{
 	combotimer = 0;

	int randanim = 0;
	
 	if(control && invuneravel == 0)
 	{
	GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
    combo.transform.parent = this.transform;
 	}

	for(int r = 0; r <4; r++)
    {
	
	yield return new WaitForSeconds(0.2f);
	
	 randanim = Random.Range(0, 4);

	}
	
	randomattack = Random.Range(0, 4);
	
	yield return new WaitForSeconds(0.5f);

 	atacando = false;
	wait = 0;
	 
	}
	//Kiblast
	public IEnumerator Kiblast()
	{
		// kiblasttimer counts down over the same time as the wait below, so FixedUpdate clears the
		// especial flag at about the moment the shot spawns.
		kiblasttimer = kiblastcooldown;
 		inattacktimer = kiblastcooldown;

		yield return new WaitForSeconds(kiblastcooldown);
		// If control was lost or a hit made the character invulnerable during the windup, neither
		// the shot nor its energy cost happens.
		if(control && invuneravel == 0)
		{
		Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		energia -= gastoEnergy[1];
        }
		
		randomattack = Random.Range(0, 4);
		wait = 0;

	}
	
	//Especial
	public IEnumerator Especial()
	{
		// Opens a 1 s aiming window, starts Berserker and blocks other actions for
		// especialcooldown. The blast and its cost come only after 1 s, and only if control
		// survived.
		clossestenemyTime  = 1f;
		
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		
		yield return new WaitForSeconds(1f);
		if(control && invuneravel == 0)
		{
		exCanvas.ExActive();
		Instantiate(especialObj, target.transform.position, target.transform.rotation);
		energia -= gastoEnergy[3];
        }
		
		randomattack = Random.Range(0, 4);
		wait = 0;
	}

	//Especial
	public IEnumerator Especial2()
	{

		// Same as Especial, but with the dragon-fist rush forward, a 0.5 s windup, and a further 1
		// s before randomattack is rerolled.
		dragonfistTime = dragonfistCooldown;
		clossestenemyTime  = 1f;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		
		yield return new WaitForSeconds(0.5f);
		if(control && invuneravel == 0)
		{
		exCanvas.ExActive();
					Instantiate(especialObj2, target.transform.position, target.transform.rotation);
		energia -= gastoEnergy[3];
        }
 		
		yield return new WaitForSeconds(1f);

		randomattack = Random.Range(0, 4);
		wait = 0;
	}

	
	/// <summary>
	/// Waits 1 s, then arms Berserker, the dash timer and the attack lock together.
	/// </summary>
	public IEnumerator Dash()
	{
		yield return new WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
			inattacktimer = dashcooldown;
		
		
	}
	
	
	public IEnumerator AttackPunch()
	{
		// Ends the dash at once, so the sweep in FixedUpdate stops and only one power punch is
		// thrown.
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator>().powerPunch = true;
		
		if(control && invuneravel == 0)
		Instantiate(dashObj, transform.position, target.transform.rotation);
		
		// Starts the forward glide that FixedUpdate applies while afterPP is positive.
		afterPP = afterPPcooldown;
		
		yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;

				atacipationactiontime = 0;
				atacando = false;
				wait = 0;
				
				
				// Turns off the dash effect of the current form, which may differ from the one
				// turned on if the form changed within the 0.5 s.
				if(transformado == false)
							dasheffectobj.active = false;
				else
							dasheffectobj2.active = false;
				
					
					randomattack = Random.Range(0, 4);
		
	}


	
		
		public IEnumerator MenosVida()
		{
				// The 1 s delay lets the knockback and destroyed effect play before the object is
				// removed.
				yield return new WaitForSeconds(1);
				Destroy(gameObject);
		}
		
		
		public IEnumerator Groundeffect()
		{

		// Spawns the ground effect at the character's position 1 s after the hit, not where the
		// hit landed.
		yield return new WaitForSeconds(1);
		
		Instantiate(groundeffect, transform.position, transform.rotation);
		
		}

	/// <summary>
	/// Enables TransformationControl, then resets chargeRelease after 0.3 s so the release acts as
	/// a one-off animator signal.
	/// </summary>
	public IEnumerator Transformation()
	{	GetComponent<TransformationControl>().enabled = true;
 			yield return new WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
		}
}
