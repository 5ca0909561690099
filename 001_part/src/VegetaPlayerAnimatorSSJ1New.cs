/*
 * Runs a player-controlled fighter in Unity. Update reads CrossPlatformInput buttons and either
 * sets timers or starts coroutines (combo, ki blast, special, dash punch, reflect) that set them.
 * FixedUpdate then counts those timers down, clamps them at zero, moves and rotates the body, and
 * copies the state into the CharacterAnimator component every step. Many actions may start only
 * when the relevant timers are exactly zero, so the clamp-to-zero steps are what re-enable input.
 * OnTriggerEnter applies damage, knockback and falling from named or tagged colliders, and Start
 * holds control off for two seconds after it looks up its child effects.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class VegetaPlayerAnimatorSSJ1New: MonoBehaviour
{
	
	/// <summary>
	/// Gates input and most of FixedUpdate; it is false for two seconds after Start and is forced
	/// false while falling or destroyed.
	/// </summary>
	public bool control = false;
	public bool atacando;

	/// <summary>
	/// Clamped to at most 6 each step; at 0 or below the object is destroyed one second later.
	/// </summary>
	public int vida;
	/// <summary>
	/// Kept in 0..100; after 3 seconds below 100 with charge off it refills at 7.5 per second, so a
	/// refill from 0 to 100 takes about 13.3 seconds.
	/// </summary>
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Index 1 is the ki blast cost, index 2 the dash drain per second, index 3 the special cost.
	/// </summary>
	public int[] gastoEnergy;     
	
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	
	/// <summary>
	/// Hit-stun timer: while above zero, input and movement are ignored and atacando is cleared; a
	/// running Berserker forces it back to 0.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	
	/// <summary>
	/// Lowered by hits (4 per punch or special, 1 per ki blast); when it goes below 0 it is
	/// refilled from resistenciavalue and invuneravel is set to invunecooldown.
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
	/// Set by Combo, Kiblast and the specials; while nonzero it blocks stick movement, facing and
	/// starting another action.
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

	/// <summary>
	/// Forward glide time after a dash punch, moving at a third of speed.
	/// </summary>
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
	/// Knockback time: while above zero the body is pushed backward at movetobackforce, even while
	/// destroyed or falling, and it is copied to animator slots 8 and 9.
	/// </summary>
	public float movetoback;
	/// <summary>
	/// Index 0 is used for punch and ki blast knockback, index 1 for special knockback.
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
	/// While above zero, invuneravel is zeroed each step, so dashes and specials cannot be
	/// interrupted by hit-stun.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;

	public bool destroyed;
	public GameObject destroyedObj;
	

	public float dist;
	
	public float distMax, distMin;
	
	
	public bool pressed;
	public bool pressed1;
	
	public int randomattack;
	public LayerMask layermask;
	
	/// <summary>
	/// Each dash ray is turned 5 degrees about the up axis from the one before, so the 11 rays
	/// cover 0 to 50 degrees from targetray's forward.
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
	
	/// <summary>
	/// Counts down the 0.5 second slide effect shown after the stick is released.
	/// </summary>
	public float releasetimer;
	public int release;
	
	public GameObject slideeefect;
	
	
	//dash antecipation
	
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

	public float transformDegreaseDelay = 0;
	public float transformActiveDelay = 0;
	public bool pressed2;

	/// <summary>
	/// Nonzero for 0.05 seconds after a hit lands, so overlapping triggers in that window deal no
	/// further damage.
	/// </summary>
	public int hits = 0;
	private bool kiblastCancelled;




    public LayerMask layermask2;
    public GameObject[] attack;
    public float raydist2;
    /// <summary>
    /// The reflect sweep casts 20 rays 5 degrees apart, covering 0 to 95 degrees.
    /// </summary>
    public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
    public GameObject destroymagia;
    public GameObject effect;
    public float reflecttime;
    public float reflectcooldown;
    public bool reflect;
    public GameObject[] reflectpoints;
    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    public int callrockcrush;


	/// <summary>
	/// Set by a DeadZone trigger; it removes control and lets the body leave the fixed ground
	/// height.
	/// </summary>
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 until the first falling step, then latched to 1 (forward fall) or 2 (backward fall) so the
	/// fall keeps one direction.
	/// </summary>
	public int caidoDirection;



	public virtual IEnumerator Start()
	{
			// Throws if no object named ExCanvas exists or it has no ExSpeedLines.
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
		if (speedbody == null)
			speedbody = Player.transform.Find("BodyNormal").gameObject;

		// punchseffects needs at least four slots and reflectpoints at least three, sized in the
		// inspector, because Start only fills them.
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
		dasheffectobj2.active = false;
		slideeefect.active = false;

		dashantecipationeffect.active = false;

		// TransformEffects is not looked up here, so it must be assigned in the inspector.
		TransformEffects.active = false;

		control = false;
		// As a coroutine Start runs to this yield before the first Update, so every lookup above
		// is already done when input is read.
		yield return new WaitForSeconds(2);
		control = true;
	}

	public virtual void FixedUpdate()
	{

		// CharacterAnimator.timers needs at least 10 entries; slot 1 is zeroed again below while a
		// reflect is active.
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

		PlayerPrefs.SetInt("Vida",vida);
		PlayerPrefs.SetFloat("Energia",energia);


		myTransform = transform;

		// CAIDA
		if(!caindo)
		{
			// Pins the body to a fixed ground height unless it is falling.
			transform.position = new Vector3(transform.position.x,-1.53f,transform.position.z);
		}

		// Zeroing the quaternion's z and then x components leaves only yaw, cancelling any pitch
		// or roll before the falling code sets its own tilt.
		transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0 , transform.rotation.w);
		transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z , transform.rotation.w);


		if(caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;

			//CAI POR TRÁS
			if(movetoback == 0)
			{
				if(caidoDirection == 0)
					caidoDirection = 1;
				if(caidoDirection == 1)
				{
					float forwardTilt = Mathf.Lerp(transform.eulerAngles.x,caindoRotation.x, Time.deltaTime * speed/2);

					transform.eulerAngles = new Vector3(forwardTilt,transform.eulerAngles.y,transform.eulerAngles.z);

					transform.Translate(Vector3.forward * Time.deltaTime*speed);
				}
			}

			//CAI POR CIMA
			if(movetoback > 0 || destroyed == true)
			{
				if(caidoDirection == 0)
					caidoDirection = 2;
				if(caidoDirection == 2)
				{
					// Holding movetoback at 1 keeps the knockback branch and its backward push
					// active for the whole fall.
					movetoback = 1;

					float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x,-caindoRotation.x, Time.deltaTime * speed/2);

					transform.eulerAngles = new Vector3(backwardTilt,transform.eulerAngles.y,transform.eulerAngles.z);

					transform.Translate(Vector3.back * Time.deltaTime*speed);
				}
			}
		}
		

		Vector3 forward = this.targetray.forward;
		RaycastHit hit = new RaycastHit();

		
		float horizontalDirection = CrossPlatformInputManager.GetAxis("Horizontal");
		float verticalDirection = CrossPlatformInputManager.GetAxis("Vertical");
        // Both axes are scaled by deltaTime and speed; only its direction is used for facing, and
        // its magnitude goes to animator slot 7.
        movement = new Vector3(horizontalDirection * Time.deltaTime * speed, 0, verticalDirection * Time.deltaTime * speed);
		
		clossestenemy enemydir = GetComponent<clossestenemy>();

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
			
		
		PlayerPrefs.SetFloat("TransformEnergia", transformEnergia);
		
		// The 3 second delay runs only while charge is off and energy is below 100; once it
		// expires, charge stays on until energy passes 100.
		if(!charge)
			if(energia < 100)
		{
				delaytocharge -= Time.deltaTime;
				
				if(delaytocharge < 0)
				{
					
					charge = true;
					delaytocharge = 3;
					
				}
			}
		if(charge)
			energia += Time.deltaTime * 15 /2 ;
		
		if(energia > 100)
		{
			charge = false;
			energia = 100;
		}
		// Running out of energy releases the dash hold so the dash stops draining.
		if(energia < 0)
		{
			
			energia = 0;
			pressed1 = false;
		}
		
		
		
		// Destruction is delayed one second; meanwhile destroyed removes control and pushes the
		// body backward.
		if(vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		if(vida >= 6)
			vida = 6;
		
		//Destroyeds
		
		if(destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if(!destroyed)
		{ 
		dist = Vector3.Distance (myTransform.position, Player.position);
		
        

		// A broken guard refills resistance but grants recovery time and hit-stun in exchange.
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
		

		 if(invuneravel > 0)
		 {
		 	atacando = false;
		 	invuneravel -= Time.deltaTime;
		 }
		if(invuneravel < 0)
			invuneravel = 0;
		 
		 
		 //after pp
		 	
		if(afterPP >0)
		{
			transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
			afterPP -= Time.deltaTime;
		}
		if(afterPP <0)
			afterPP = 0;
		 
		 //Controle
			
			

			if(control)
			{

				//Transform

				if(transformEnergia > 100)
					transformEnergia = 100;
				if(transformEnergia < 0)
					transformEnergia = 0;

				if(!transformado)
				{
					// Holding charge at a full meter for more than 1 second transforms; charging
					// at 30 per second from 0 that is about 3.3 plus 1, so roughly 4.3 seconds.
					if(transformCharging)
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
								
					if(!transformCharging)
						transformActiveDelay = 0;
				}

				if(!transformado)
				{
				if(transformCharging == true)
				{
					transformEnergia += Time.deltaTime * 30;
					transformDegreaseDelay = 0;
					TransformEffects.active = true;
				}
				
				// Released charge starts a 10 second grace period; after it the meter drains 15
				// per second, and the delay is pinned at 10 so draining goes on until charging
				// resumes.
				if(!transformCharging)
				{
					TransformEffects.active = false;
					if(transformEnergia > 0)
					{
						transformDegreaseDelay += Time.deltaTime;
						if(transformDegreaseDelay > 10)
						{
							transformDegreaseDelay = 10;
							transformEnergia -= Time.deltaTime * 15;
						}
					}
				}
				}
				if(!transformado)
				{
					if(transformEnergia > 100)
						transformEnergia = 100;
				}
					
				if(!transformado)
					dasheffectobj2.active = false;
				
				// transformTime falls at half rate, so 10 units last 20 seconds, the same time the
				// meter takes to drain from 100 at 5 per second.
				if(transformado)
				{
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
				
				//speed when attacking1
				
				if(inattacktimer > 0)
					inattacktimer -= Time.deltaTime;
				
				if(inattacktimer < 0)
					inattacktimer = 0;

				// The combo glide is skipped during hit-stun, so combotimer then pauses instead of
				// counting down.
				if(invuneravel == 0)
				if(combotimer > 0)
				{
					transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
					combotimer -= Time.deltaTime;

				}

				if(combotimer < 0)
					combotimer = 0;

				//Movimento Kiblast
				if(kiblasttimer > 0)
				{
					if(movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation (movement);
					kiblasttimer -= Time.deltaTime;
					enemydir.especial = true;
				}

				if(kiblasttimer < 0)
				{	
					atacando = false;
					kiblasttimer = 0;
					enemydir.especial = false;
				}
				
				//Dash Antecipation Timer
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

				//Dash
				if(invuneravel == 0)
				if(pressed1)
				if(dashtimer > 0)
				if(dashantecipationtimer == 0)
				{	
					energia -= Time.deltaTime*gastoEnergy[2];
					
					Berserker = Berserkercooldown;
					if(!transformado)
						dasheffectobj.active = true;
					else
						dasheffectobj2.active = true;

					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					
					int waiting = 0;

					posplayer = Player.position;

					newdist = Vector3.Distance(transform.position,posplayer);

					

					// forward starts as targetray's forward taken at the top of this step; the
					// first ray that hits starts AttackPunch, which clears pressed1 and dashtimer
					// and so ends the dash.
					for (int i=0;i<11;i++)
					{
						
						Debug.DrawRay(targetray.position, forward * raydist, Color.green);
						if(waiting == 0)
						if(Physics.Raycast(targetray.position, forward, out hit, raydist, layermask))
						{
							StartCoroutine(AttackPunch());	
							waiting = 1;
						}
						forward = stepAngle * forward;
					}
				}
				// Setting the timer to a small negative value, rather than 0, lets the cleanup
				// block below run in this same step. It waits while a special runs, which keeps
				// its Berserker.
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

				//Especial
				if(especialtimer > 0)
				{
					
					if(clossestenemyTime < 0)
						clossestenemyTime = 0;
					if(clossestenemyTime > 0)
					{	
						clossestenemyTime -= Time.deltaTime;	

					if(movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation (movement);
					}

					especialtimer -= Time.deltaTime;
					enemydir.especial = true;
				}

				if(especialtimer < 0)
				{	
					atacando = false;
					especialtimer = 0;
					enemydir.especial = false;
				}

				
				if(Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;

				}
				if(Berserker < 0)
					Berserker = 0;

				//jump back
				if(jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}

				if(jumpbacktimer < 0)
					jumpbacktimer = 0;


				//energia
				
				if(energia < 20 && pressed == true)
				    pressed = false;
			}
		}
		 
		//Movetoback
		
		if(movetoback > 0)
		{
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		 
		// Knockback ending clears the animator hit flags and re-arms the rock crush effect.
		if(movetoback <0)
		{
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
			callrockcrush = 0;
		}

		// Spawns the impact effect once per knockback, in its last 0.1 seconds, and only when the
		// hit also caused hit-stun.
		if(callrockcrush == 0 && invuneravel > 0 && movetoback > 0  && movetoback < 0.1f)
		{
			callrockcrush++;
			GameObject effectinstacefront = (GameObject)Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
			effectinstacefront.transform.parent = this.transform;
		}	
	
		// Moves along the current facing; the rotation block at the end of the method turns that
		// facing toward the stick.
		if(control)
		if(!destroyed)
		if(!atacando)
		if(invuneravel == 0)
		if(!pressed)
		if(inattacktimer == 0)
		if(dashantecipationtimer == 0)
		if(!transformCharging)
		if(CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0 )
		{
			pressionaranalogico = true;
			release = 0;
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
		}
		else 
		{
			
			pressionaranalogico = false;
		}
		// release latches so the 0.5 second slide starts once per stick release; it is cleared
		// only while the stick is pushed.
		if(release == 0)
		if(!pressionaranalogico)
		{
			releasetimer = 0.5f;
			release = 1;
		}
		if(inattacktimer == 0)
		if(releasetimer > 0)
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
		if(!destroyed)
		if(invuneravel == 0)
		if(inattacktimer == 0)
		if(movement != Vector3.zero)
			transform.rotation = Quaternion.LookRotation (movement);
	}

	public virtual void Update()
	{
		
		Vector3 forward = this.targetray.forward;
		RaycastHit hit = new RaycastHit();

		// These release checks run whatever the control state, so letting go of Dash always ends a
		// dash; -0.1 makes FixedUpdate's cleanup run.
		if(CrossPlatformInputManager.GetButtonUp("Kiblast"))
			pressed = false;
		if(CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			dashtimer =  - 0.1f;
			pressed1 = false;
		}
		if(control)
		if(!destroyed)
		if(invuneravel == 0)
		{
			if(CrossPlatformInputManager.GetButtonUp("Kiblast"))
				pressed = false;

			if(CrossPlatformInputManager.GetButtonUp("Charge"))
			{
				transformCharging = false;
				pressed2 = false;
			}
			if(invuneravel == 0)
			{

			//Dash Button
			if(!transformCharging)
				if(CrossPlatformInputManager.GetButtonDown("Dash"))
				{
						pressed1 = true;
						dashantecipationtimer = 0.3f;
				}
				
			// The else pairs with the Dash held test, so pressed1 is cleared only when the other
			// conditions hold and the button is not down.
			if(dashtimer == 0 && inattacktimer == 0 && energia > 0)
				if(!transformCharging)
					if(CrossPlatformInputManager.GetButton("Dash"))
				{
						dashtimer = dashcooldown;
				}
				else
					pressed1 = false;
				
			//attack Button
			if(combotimer == 0 )
				if(CrossPlatformInputManager.GetButtonDown("Attack") ||  CrossPlatformInputManager.GetButton("Attack"))
			{
					int reflected = 0;
					for (int i=0;i<20;i++)
					{
						Debug.DrawRay(targetray.position, forward * raydist2, Color.green);
						if(reflected == 0)
						if(Physics.Raycast(targetray.position, forward, out hit, raydist2, layermask2))
						{
                                destroymagia = hit.transform.gameObject;
                                Reflect();
							    reflected = 1;
						    }

						    forward = stepAngle2 * forward;
					}
            }

                //Combo1
            if (reflecttime == 0)
			if(dashtimer == 0 && inattacktimer == 0)
			if(combotimer == 0)
				if(!transformCharging)
				if(CrossPlatformInputManager.GetButtonDown("Attack") ||  CrossPlatformInputManager.GetButton("Attack"))
			{
				StartCoroutine(Combo());
            }
				
			//Kiblast
			if(dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0)
			if(energia >= 20)
				if(!transformCharging)
					if(CrossPlatformInputManager.GetButton("Kiblast"))
				{
						charge = false;
						pressed = true;
						StartCoroutine(Kiblast());
				}
				
			//Especial

			if(dashtimer == 0 && especialtimer == 0 && inattacktimer == 0)
			if(energia >= 50)
				if(!transformCharging)
					if(CrossPlatformInputManager.GetButtonDown("Especial"))
				{	
						charge = false;
					if(!transformado)
						StartCoroutine(Especial());
					else
						StartCoroutine(Especial2());
				}

				//Transform Button

				if(!transformado)
					if(dashtimer == 0)
					if(invuneravel == 0)
						if(inattacktimer == 0)
						if(CrossPlatformInputManager.GetButtonDown("Charge"))
							pressed2 = true;
				
				if(!transformado)
				if(dashtimer == 0) 
					if(pressed2)
						if(CrossPlatformInputManager.GetButton("Charge"))
						{
							transformCharging = true;
						}
					
			}
			
			
			// Debug.Break pauses the editor and has no effect in a build.
			if(CrossPlatformInputManager.GetButtonDown("Pause"))
			{
				Debug.Break();
			}
		}
		
	}
	
	/// <summary>
	/// Runs as a coroutine so hits can be reset 0.05 seconds after any trigger.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// Falling into a DeadZone starts the one-second destruction as well as the fall.
		if(colliderTrigger.gameObject.tag == "DeadZone")
		{	
			StartCoroutine(MenosVida());

			caindo = true;
		}
		if(hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
			vida += 2;
		// Punch and ki blast hits also need Berserker and scapetimer at 0; a special hit ignores
		// both and cancels every running action.
		if(invuneravel == 0)
		{
			if(Berserker == 0)
				if(scapetimer == 0)
			if(hits == 0)
			if(colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
			{
				control = false;
				combotimer = 0;
				// E.g. with resistencia 5, two punches give 5, 1, then -3; the next FixedUpdate
				// refills it and grants hit-stun, and this ground effect appears only once it is
				// already at 0 or below.
				if(resistencia <= 0)
					StartCoroutine(Groundeffect());
				vida -= 1;
				
				hits ++;
				transformCharging = false;
				pressed2 = false;
				
				GetComponent<CharacterAnimator>().hit1 = true;

				control = true;

				resistencia -= 4;
				movetoback = movetobackcooldown[0];

				GameObject effect = (GameObject)Instantiate(groundSmokeSlide, transform.position, transform.rotation);

                
            }
			if(Berserker == 0)
				if(scapetimer == 0)
			if(hits == 0)
			if(colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
			{
				if(resistencia <= 0)
					StartCoroutine(Groundeffect());
				resistencia -= 1;
				vida -= 1;
				
				hits ++;
				transformCharging = false;
				pressed2 = false;
				
				GetComponent<CharacterAnimator>().hit = true;
				movetoback =  movetobackcooldown[0];

                
			}

			if(hits == 0)
			if(colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
			{	
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				// Stops a Kiblast coroutine still in its wait from spawning its projectile.
				kiblastCancelled = true;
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
				// For a special hit the ground effect is started while resistance is still above
				// 0.
				if(resistencia > 0)
					StartCoroutine(Groundeffect());
				resistencia -= 4;
				vida -= 1;
				
				hits ++;
				
				GetComponent<CharacterAnimator>().hitImpact = true;
				movetoback =  movetobackcooldown[1];

			}
		}
		
		yield return new WaitForSeconds(0.05f);
		hits = 0;	
	}
	

	/// <summary>
	/// Sets both the combo and attack timers, parents a combo object to the body, then shows four
	/// punch effects in turn, each appearing after 0.1 seconds and hidden 0.1 seconds later.
	/// </summary>
	public virtual IEnumerator Combo()
	{	
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = 0;
		if(control)
			if(invuneravel == 0)
		{
			GameObject combo = (GameObject)Instantiate(comboObj, transform.position, target.transform.rotation);
			combo.transform.parent = this.transform;
		}


			for (int i = 0; i < 4; i++)
				if(!destroyed)
			if(invuneravel == 0)
			{
				speedbody.active = false;

				if(i == 0)
				{

					yield return new WaitForSeconds(0.1f);

					punchseffects[i].active = true;
				}					
				if(i == 1)
				{
					
					yield return new WaitForSeconds(0.1f);
					
					punchseffects[i].active = true;
				}	
				if(i == 2)
				{


					yield return new WaitForSeconds(0.1f);
					
					punchseffects[i].active = true;
				}	
				if(i == 3)
				{
					
					yield return new WaitForSeconds(0.1f);
					
					punchseffects[i].active = true;
				}	
					

					
					yield return new WaitForSeconds(0.1f);

				punchseffects[i].active = false;
				 
				 Debug.Log(randanim);
				
			}

		speedbody.active = true;		

		randomattack = Random.Range(0,4);
		
		// atacando and wait are cleared only after a further 0.5 seconds.
		yield return new WaitForSeconds(0.5f);


		atacando = false;
		wait = 0;
	}	
	
	
	/// <summary>
	/// Clears the combo timer, spawns the combo object at the target point, then waits four 0.2
	/// second steps and 0.5 seconds before clearing atacando and wait.
	/// </summary>
	public virtual IEnumerator Punchs()
	{	
		combotimer = 0;
		int randanim = 0;
		if(control)
			if(invuneravel == 0)
		{
			GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = this.transform;
		}



		for (int i = 0; i < 4; i++ )
		{
			yield return new WaitForSeconds(0.2f);
			randanim = Random.Range(0,4);	
		}
		
			randomattack = Random.Range(0,4);
		
		yield return new WaitForSeconds(0.5f);

		atacando = false;
		wait = 0;
	}
	
	/// <summary>
	/// The projectile spawns after the full cooldown, and only if control is held, there is no
	/// hit-stun and no special hit cancelled it meanwhile.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		kiblastCancelled = false;
		yield return new WaitForSeconds(kiblastcooldown);

		if(control)
			if(invuneravel == 0 && !kiblastCancelled)
		{

			Instantiate(kiblastObj,target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		 }
		randomattack = Random.Range(0,4);
		wait = 0;
	}

	/// <summary>
	/// After a one second windup it triggers the speed lines, spawns the special and charges
	/// gastoEnergy[3], unless control or hit-stun blocks it.
	/// </summary>
	public virtual IEnumerator Especial()
	{	
		clossestenemyTime = 1;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;

		yield return new WaitForSeconds(1);
		if(control)
			if(invuneravel == 0)
		{
			exCanvas.ExActive();

			Instantiate(especialObj,target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = Random.Range(0,4);
		wait = 0;
	}	
	
	
	/// <summary>
	/// Transformed variant: a shorter 0.7 second windup, with the animation object kept visible for
	/// 2.2 seconds in all.
	/// </summary>
	public virtual IEnumerator Especial2()
	{	
		especialObjAnim[0].active = true;
		
		clossestenemyTime = 1;	
		
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;

		yield return new WaitForSeconds(0.7f);
		if(control)
			if(invuneravel == 0)
		{	
			
			exCanvas.ExActive();

			Instantiate(especialObj2,target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];

		}

		yield return new WaitForSeconds(1.5f);

		randomattack = Random.Range(0,4);
		especialObjAnim[0].active = false;
		wait = 0;
	}	

	/// <summary>
	/// After one second it sets Berserker and both the dash and attack timers to their cooldowns.
	/// </summary>
	public virtual IEnumerator Dash()
	{	
		yield return new WaitForSeconds(1);

		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;

		inattacktimer = dashcooldown;
	}
	
	
	/// <summary>
	/// Ends the dash at once, raises powerPunch for 0.5 seconds and starts the forward glide
	/// through afterPP.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = 0;

		GetComponent<CharacterAnimator>().powerPunch = true;

		if(control)
		if(invuneravel == 0)
			Instantiate(dashObj, transform.position, target.transform.rotation);
		afterPP = afterPPcooldown;

		yield return new WaitForSeconds(0.5f);
		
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
	
		public virtual IEnumerator MenosVida()
	{
		
		yield return new WaitForSeconds(1);
		
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// The effect spawns at the body's position one second later, not where the hit landed.
	/// </summary>
	public virtual IEnumerator Groundeffect()
	{
		
		yield return new WaitForSeconds(1);
		
		Instantiate(groundeffect,transform.position, transform.rotation);
	}

	/// <summary>
	/// Enables TransformationControl and pulses the animator's chargeRelease for 0.3 seconds.
	/// </summary>
	public virtual IEnumerator Transformation()

	{
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
	}

    /// <summary>
    /// Turns to face against the projectile's forward and disables its collider before Destroy,
    /// which takes effect only at the end of the frame, then spawns attack[1] at one of the three
    /// reflect points, picked by Random.Range(0, 3).
    /// </summary>
    public virtual void Reflect()
    {
        reflecttime = reflectcooldown;
        transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
        destroymagia.GetComponent<BoxCollider>().enabled = false;
        Destroy(destroymagia);
        int point = Random.Range(0, 3);

        GameObject effectinstacefront = (GameObject)Instantiate(attack[1], reflectpoints[point].transform.position,  reflectpoints[point].transform.rotation);
    }


    public virtual void Main()
    {
    }
}
