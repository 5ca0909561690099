/*
 * Drives a player fighter: Update turns button input into timers and coroutines, and FixedUpdate
 * counts those timers down each physics step to move, rotate and gate the character. Nearly every
 * action is a float timer that counts down to zero, and zero means idle, so most checks compare
 * against exactly 0; each block clamps negative values back to 0 or uses them as a reset signal.
 * Attacks are coroutines that set their timers at once, wait, and spawn prefabs only if control is
 * still on and invuneravel is zero. Trigger hits lower vida and resistencia and start knockback,
 * and the timers are mirrored into the sibling CharacterAnimator every physics step.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class CaulilflaPlayerAnimator : MonoBehaviour
{
	public bool control;
	public bool atacando;
	public int vida;
	public float energia;
	public float delaytocharge;
	public bool charge;

	/// <summary>
	/// Indexed by action: [1] is taken once per kiblast, [2] is drained per second while dashing,
	/// and [3] is taken once per especial; index 0 is not read here.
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
	public GameObject 	target;
	public Transform    targetray;
	public float        raydist;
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

	public float movetoback;
	/// <summary>
	/// Knockback durations: [0] is used by enemy punch and kiblast hits, [1] by the enemy especial
	/// hit.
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

	/// <summary>
	/// Set while the Kiblast button is held; it blocks walking in FixedUpdate until the button is
	/// released.
	/// </summary>
	public bool pressed;
	/// <summary>
	/// Set while the Dash button is held; cleared on release, when energy runs out, or when a dash
	/// punch lands.
	/// </summary>
	public bool pressed1;

	public int randomattack;
	public LayerMask layermask;

	/// <summary>
	/// Rotates a direction 5 degrees about the vertical, so the dash scan's 11 rays cover 0 to 50
	/// degrees to one side of targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion .AngleAxis(5, Vector3.up);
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
    /// Start fills all four slots; slots 2 and 3 find the same PunchR and PunchL children as slots
    /// 0 and 1.
    /// </summary>
    public GameObject[] punchseffects;

	public GameObject speedbody;
    public bool pressionaranalogico;
	/// <summary>
	/// Slide effect countdown, started at 0.5 s once stick input stops; release makes it start once
	/// per stop.
	/// </summary>
	public float releasetimer;
    public int release;

    public GameObject slideeefect;

	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;
	public GameObject morteControll;
	public ExSpeedLines exCanvas;
	/// <summary>
	/// While positive during an especial, the player can still turn with the stick.
	/// </summary>
	public float clossestenemyTime =0;
	/// <summary>
	/// Reentry guard for OnTriggerEnter: damage and pickups apply only while it is 0.
	/// </summary>
	public int hits; 

	
	public virtual IEnumerator Start()
	{

		// ExCanvas, the tagged Player and the named children must exist, or these lookups throw
		// before control is ever enabled.
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100;
		delaytocharge = 3;
   
		Player			             = GameObject 		.FindGameObjectWithTag("Player").transform;
		anim 	                     = GetComponent<Animator>();
		target 	                     = Player 			.transform.Find("target(Player)")   	     .gameObject;
		targetray                    = Player 			.transform.Find("targetray(Player)")   	     .transform;
		dasheffectobj                = Player 			.transform.Find("DashNormal")   	         .gameObject;
		destroyedObj                 = Player 			.transform.Find("DestroyedImpulse")   	     .gameObject;
		dashantecipationeffect       = Player			.transform.Find("antecipationDash")          .gameObject;
		slideeefect                  = Player 			.transform.Find("effectslide")   	         .gameObject;

		if (speedbody == null)
		{speedbody                   = Player			.transform.Find("BodyNormal")                .gameObject;}
       
        punchseffects[0]             = Player           .transform.Find("Punchs1/PunchR")           .gameObject;
        punchseffects[1]             = Player           .transform.Find("Punchs1/PunchL")           .gameObject;
        punchseffects[2]             = Player           .transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[3]             = Player           .transform.Find("Punchs1/PunchL").gameObject;

        // Because slots 2 and 3 share objects with 0 and 1, turning off 0 and 1 hides all four.
        punchseffects[0]            .      active      = false;
        punchseffects[1]            .      active      = false;
        resistencia                  = resistenciavalue;
        destroyedObj                .      active      = false;
        dasheffectobj               .      active      = false;
        slideeefect                 .      active      = false;
        dashantecipationeffect      .      active      = false;
        control                      = false;

		// Input is ignored for the first 2 seconds, since nearly every action checks control.
		yield return new WaitForSeconds (2);
		control = true;
	}

	// Physics are updated at a fixed time

	public virtual void FixedUpdate()
	{
		// The animator reads these slots to choose animations, so the copies must happen every
		// step; slots 8 and 9 both receive movetoback.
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
        // The current health and energy are saved to PlayerPrefs every physics step, so other code
        // can read them by key.
        PlayerPrefs .SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);

		myTransform = transform;
		// Pins the body to a fixed height and zeroes the quaternion's z and then x components,
		// rereading the rotation between the two writes.
		transform.position = new Vector3(transform.position.x,-1.53f,transform.position.z);
		Quaternion rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.x = 0;
		transform.rotation = rotation;

		var 	targetdir           		= targetray.forward;
		RaycastHit 		hit                 		= new RaycastHit ();
		float 		  	h;
		float 		  	v;


		h 						= CrossPlatformInputManager.GetAxis("Horizontal");
		v 						= CrossPlatformInputManager.GetAxis("Vertical");


		// Scaled by deltaTime and speed; it is used only as a facing direction and, through its
		// magnitude, as an animator value, not to move the body.
		movement = new Vector3 (h * Time.deltaTime * speed, 0, v * Time.deltaTime * speed);

		clossestenemy checkenemy = GetComponent<clossestenemy>();

		// Recharge begins 3 seconds after energy last dropped below 100, then adds 7.5 per second;
		// from 50 it takes about 6.7 more seconds to refill. Kiblast and especial set charge
		// false, which stops a refill in progress.
		if (charge == false && energia < 100) {
			delaytocharge -= Time.deltaTime;
			if (delaytocharge < 0){
				charge = true;
				delaytocharge = 3;
			}
		}

		if (charge == true)
		{
			energia += Time.deltaTime*15/2;
		}
		if(energia > 100)
		{
			charge = false;
			energia = 100;
		}
		// Empty energy also drops the dash hold, so the dash block below stops draining.
		if(energia < 0)
		{
			energia = 0;
			pressed1 = false;
		}


		// Runs on every physics step while vida is 0 or less, so MenosVida is started repeatedly
		// until the object is destroyed.
		if (vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}

		// Health limit

		if (vida >= 6) {
			vida = 6;
		}

		if (destroyed == true)
		{
			// A defeated player loses control and keeps sliding backward until MenosVida removes
			// the object.
			control = false;
			destroyedObj			                    .active		=  true;
			transform		.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}

		if (destroyed == false)
		{
			dist = Vector3.Distance (myTransform.position , Player.position);


			// Breaking resistance refills it and grants invuneravel; for example, with
			// resistenciavalue 10, punches take it 10, 6, 2, -2, and the reset happens at -2.
			if(resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer	= 	resistenciacooldown;
				resistencia	= 	resistenciavalue;
				invuneravel	=	invunecooldown;
			}
			if (recomporresisttimer > 0)
			{
				recomporresisttimer		-=	Time.deltaTime;
			}
			if (recomporresisttimer < 0)
			{recomporresisttimer	=	0;}

			// While invuneravel counts down, no attack is active and most actions, damage checks
			// and movement are blocked.
			if (invuneravel > 0) {
				atacando					=	false;
				invuneravel				-=	Time.deltaTime;
			}
			if (invuneravel < 0) {invuneravel				=	0;}

			// The forward drift after a dash punch lands; it runs even when control is off.
			if (afterPP    > 0)
			{
				transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}

			if (afterPP <0) {afterPP = 0;}

            if (control == true)
			{
				if (inattacktimer > 0) {
					inattacktimer			-= Time.deltaTime;
				}
				if (inattacktimer < 0) {inattacktimer 			= 0;}

				// During a combo the body drifts forward at a third of its speed; invuneravel
				// pauses the drift but not the clamp below.
				if (invuneravel == 0)
					{
						if (combotimer > 0) 
						{
							transform		.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
							combotimer		-= Time.deltaTime;
						}
				}
				if (combotimer < 0) {combotimer 				= 0;}


				//Em cooldown do kiblast
				if (kiblasttimer > 0){
						// While the kiblast cooldown runs, the stick only turns the body, because
						// walking is blocked by inattacktimer.
						if(		movement != Vector3.zero  )
						transform.rotation = Quaternion.LookRotation(movement);
					kiblasttimer -= Time.deltaTime;
					checkenemy.especial = true;
				}
				if (kiblasttimer < 0){
					atacando = false;
					kiblasttimer 				= 0;
					checkenemy.especial = false;
				}



				//Duracao da antecipacao do dash
				if(  dashantecipationtimer  >  0){
					dashantecipationtimer 			-= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
					
				if(dashantecipationtimer  < 0){
					dashantecipationtimer 				= 0;
					dashantecipationeffect.active = false;
				}
				

				//Movimento do dash e energia;
				if ( invuneravel == 0 && pressed1 == true && dashtimer > 0 && dashantecipationtimer == 0)
				{
					energia -= Time.deltaTime * gastoEnergy[2];
					Berserker =  Berserkercooldown;
					dasheffectobj.      active  =            true;
					transform.Translate(Vector3.forward             * Time.deltaTime    * dashspeed);

					int espo = 0;

					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);

					// Fans 11 rays; the first ray to hit the layer mask starts AttackPunch, and
					// espo keeps later rays in the same step from starting another.
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay( targetray.position , targetdir* raydist , Color .green);


						if(espo == 0){
							if (Physics .Raycast(targetray.position , targetdir , out hit , raydist , layermask))
							{
								StartCoroutine(AttackPunch());
								espo = 1;
							}
						}

						// targetdir is rebuilt from targetray.forward each step, so the fan always
						// starts straight ahead.
						targetdir = stepAngle	*	targetdir;
					}
				}
				// Letting go of the dash forces dashtimer below zero so the reset block below runs
				// this step.
				// It waits while a special runs, which keeps its Berserker.
				if (pressed1 == false && especialtimer == 0)
				{dashtimer 				= -0.1f;}

				// Any negative dashtimer, whether from button release, Update or the clamp path,
				// ends the dash and clears Berserker.
				if (dashtimer < 0)
				{
					Berserker = 0;
					dasheffectobj                   .       active = false;
					wait = 0;
					dashtimer 					= 0;
				} // Resetar o dash

				// especialtimer counts down in parallel with the Especial coroutine, and the
				// closest enemy component is flagged while it runs.
				if(especialtimer > 0){
					
					if (clossestenemyTime < 0) {clossestenemyTime = 0;}

					if(clossestenemyTime > 0)
					{
						clossestenemyTime -= Time.deltaTime;
						if (movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation(movement);

					}
					especialtimer -= Time.deltaTime;
					checkenemy.especial = true;
				}
				if (especialtimer < 0){
					atacando = false;
					especialtimer 				= 0;
					checkenemy.especial = false;
				}

				// While Berserker lasts, invuneravel is held at 0, and enemy punch and kiblast
				// triggers do no damage.
				if (Berserker > 0) {
					invuneravel		= 	 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0) { Berserker 			=  0;}

				if (jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0) {jumpbacktimer = 0;}

			}
		}

		// Back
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
		#region move
		// Walking needs idle on every count: control on, not defeated, not attacking, not
		// invulnerable, Kiblast not held, no attack timer and no dash windup.
		if (control == true && destroyed == false && atacando == false && invuneravel == 0 && pressed == false  && inattacktimer == 0  && dashantecipationtimer == 0)
		{
			if (CrossPlatformInputManager .GetAxis("Horizontal")	!= 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
			{
	            pressionaranalogico = true;
				release = 0;
				// Always moves forward; the facing set at the end of this method decides the
				// direction.
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
			}
			else
			{
				pressionaranalogico = false;
			}
		}

		// Once stick input stops, this arms a 0.5 s slide effect; release blocks rearming until
		// walking starts again.
		if(release == 0 && pressionaranalogico == false){
			releasetimer = 0.5f;
			release = 1;
		}

        // The slide timer pauses while an attack timer runs, so the effect resumes afterward.
        if(inattacktimer == 0 && releasetimer > 0)
        {
			slideeefect.active = true;
			releasetimer -= Time.deltaTime;
		}

		if (releasetimer < 0)
        {
			slideeefect.active = false;
			releasetimer = 0;
		}


	// Faces the stick direction while free to act; kiblast and especial handle their own turning
	// while inattacktimer is set.
	if (control == true && destroyed == false && invuneravel == 0 && inattacktimer == 0) {
        if (movement != Vector3.zero)
        transform.rotation = Quaternion.LookRotation(movement);
    }
		#endregion
	}

    // Update is called once per frame
    #region Atack


    public virtual void Update()
	{
        if (destroyed == false)
        {

            // Button releases are handled even when control is off, so a dash or kiblast hold
            // cannot remain set after a stun.
            if (CrossPlatformInputManager.GetButtonUp("Dash"))
            {
                dashtimer = -0.1f;
                pressed1 = false;
            }


            if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
            {
                pressed = false;
            }


            if (control && invuneravel == 0)
            {

                #region DashInput


                // Pressing Dash always starts the 0.3 s windup, even when no energy is left.
                if (CrossPlatformInputManager.GetButtonDown("Dash"))
                {
                    pressed1 = true;
                    dashantecipationtimer = 0.3f;
                }

                // The dash is armed only from idle and with energy left; if the button is no
                // longer held at that point, the hold flag is dropped.
                if (dashtimer == 0 && energia > 0)
                {
                    if (CrossPlatformInputManager.GetButton("Dash"))
                    {
                        dashtimer = dashcooldown;
                    }
                    else
                    {
                        pressed1 = false;
                    }
                }


                #endregion DashInput

                #region AtackInput
                if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
                {
                    // Holding Attack starts a new combo whenever combotimer and inattacktimer are
                    // back at 0, so attacks repeat while the button stays down.
                    if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                    {
                        StartCoroutine(Combo());
                    }
                }

                // Combo, kiblast and especial check dashtimer == 0, so none of them can start
                // during a dash.
                if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20)
                {
                    if (CrossPlatformInputManager.GetButton("Kiblast"))
                    {
                        // Holding Kiblast also pauses recharge and blocks walking through pressed.
                        charge = false;
                        pressed = true;
                        StartCoroutine(Kiblast());
                    }
                }

                if (dashtimer == 0 && especialtimer == 0 && energia >= 50)
                {
                    if (CrossPlatformInputManager.GetButtonDown("Especial"))
                    {
                        charge = false;
                        StartCoroutine(Especial());
                    }
                }

                if (CrossPlatformInputManager.GetButtonDown("Pause"))
                {
                    // Debug.Break pauses the editor player.
                    Debug.Break();
                }

                #endregion
            }
        }
    }
	#endregion

	#region Ataques
	/// <summary>
	/// Written as a coroutine, which Unity allows for trigger messages, so a hit can wait before
	/// its last effects.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hitsBefore = hits;

		#region control
		// DeadZone leads to destruction after 1 s, whatever the invulnerability state.
		if(colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
		}
		// Health gained here is capped at 6 on the next physics step.
		if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
		{
			vida = vida + 2;
		}
		#endregion control
		if(invuneravel == 0)
		{

			#region Recebe dano
			//Colisao com as kikoyakis do impulso do inimigo
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
			{
				#region soco
				control = false;
				//Knock back
				combotimer = 0;
				if (resistencia <= 0)
				{
					StartCoroutine(Groundeffect());
				}

				vida--;
				hits = hits +1;
				GetComponent<CharacterAnimator>().hit1 = true;


				// Control stays off for 1 s; hits stays raised meanwhile, so other triggers and
				// pickups are ignored for that time.
				yield return new WaitForSeconds(1);
				control		=	true;
				resistencia -= 4 ;
				movetoback             = movetobackcooldown[0];
				#endregion
			}
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
			{
				#region kiblast
				if (resistencia <= 0)
				{
					StartCoroutine(Groundeffect());
				}

				resistencia -= 1 ;
				vida--;
				hits = hits +1;
				GetComponent<CharacterAnimator>().hit = true;
				movetoback             = movetobackcooldown[0];
				#endregion
			}
			// The enemy especial ignores Berserker and scapetimer, cancels every action timer and
			// held button, and uses the longer knockback.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
			{
				#region especial
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				pressed = false;
				pressed1 = false;
				dasheffectobj                   .      active  = false;
				Berserker 					= 0;
				if (resistencia > 0)
				{

					StartCoroutine(Groundeffect());
				}

				resistencia -= 4 ;
				vida--;
				hits = hits +1;
				GetComponent<CharacterAnimator>().hitImpact = true;
				movetoback             = movetobackcooldown[1];
				#endregion
			}
			#endregion

		}
		// Only the call that raised hits clears it after 0.05 s, so overlapping triggers in that
		// window are dropped.
		bool raised = hits > hitsBefore;
		yield return new WaitForSeconds(0.05f);
		if (raised)
			hits = 0;
	}
	#region Combo

	public virtual IEnumerator Combo()
	{

		// Both timers are set at once, which blocks a new combo, walking and facing changes until
		// they run out in FixedUpdate.
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = 0;

		if (control == true && invuneravel == 0)
		{
			// The combo object follows the player because it is parented to it.
			GameObject combo           = Instantiate(comboObj, transform	.position, target.transform.rotation) 	as GameObject;

			combo                     .transform.parent 						 	=   transform;

		}

		// Each punch shows its effect for 0.1 s after a 0.1 s lead-in, about 0.8 s for all four; a
		// punch is skipped without waiting if the player is defeated or invulnerable at that
		// point.
		for (int r = 0; r < 4; r++)
		{
			if (destroyed == false && invuneravel == 0)
			{
				speedbody.active = false;
				if (r == 0)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;



				}
				if (r == 1)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				if (r == 2)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				if (r == 3)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = false;
				Debug.Log(randanim);



			}

		}
		speedbody.active = true;
		// Random.Range with ints excludes the maximum, so randomattack is 0 to 3.
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		
		atacando = false; //ativa o fim do ataque
		wait = 0;

	}
	/// <summary>
	/// Spawns the combo object at the target point, then waits 0.8 s for four punches and 0.5 s
	/// more before clearing atacando.
	/// </summary>
	public virtual IEnumerator Punchs()// Punch
	{
		combotimer = 0;
		int randanim = 0;

		if (control == true && invuneravel == 0)
		{
			GameObject combo           = Instantiate(comboObj, target	.transform.position, target.transform.rotation)  as GameObject;

			combo                     .transform.parent 						 	=  transform;

		}

		for (int i = 0; i < 4; i++)
        {
			// no fim do soco manda pra comecar a animacao do outro

			yield return new WaitForSeconds(0.2f);
			randanim = Random.Range(0, 4);
		}

		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);

		atacando = false; //ativa o fim do ataque
		wait = 0;
		//reseta o ataque
	}
	#endregion Combo
	#region kiblast
	public virtual IEnumerator Kiblast()
	{

		// inattacktimer keeps the player from walking while the shot charges for the full
		// cooldown.
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		// Fazer kiblast
		yield return new WaitForSeconds(kiblastcooldown);

		// The shot and its energy cost happen only if the player was not stunned during the wait,
		// so an interrupted kiblast costs nothing.
		if (control == true && invuneravel == 0)
		{
			Instantiate(kiblastObj, target	.transform.position, target.transform.rotation);

			energia -= gastoEnergy[1];
		}

		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	#endregion kiblast

	#region Especial 
	public virtual IEnumerator Especial()
	{
		// Gives 1 s of steering and Berserker protection during the 1 s windup.
		clossestenemyTime = 1;
		Berserker =  Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);

		if (control == true && invuneravel == 0)
		{
			exCanvas.ExActive();

			Instantiate(especialObj, target	.transform.position, target.transform.rotation);

			// Energy is checked against 50 in Update but reduced here by gastoEnergy[3].
			energia -= gastoEnergy[3];
		}

		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	#endregion
	#region Dash
	/// <summary>
	/// Waits 1 s, then arms Berserker and both dash timers with dashcooldown.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		yield return new WaitForSeconds(1);
		Berserker =  Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}



	public virtual IEnumerator  AttackPunch()
    {
		// Ends the dash at once; with Dash released and no especial running, the next physics step
		// resets dashtimer, which clears Berserker and the dash effect.
		pressed1 = false;
		dashtimer = 0;
        GetComponent<CharacterAnimator>().powerPunch = true;

        if (control == true && invuneravel == 0)
			{
			Instantiate (dashObj, transform.position, target.transform.rotation);
			
			}

        // Starts the forward drift that FixedUpdate applies after the punch.
        afterPP = afterPPcooldown;

        // The animator's powerPunch flag stays set for 0.5 s.
        yield return new WaitForSeconds(0.5f);

        GetComponent<CharacterAnimator>().powerPunch = false;

        atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj                  .  		  active  =      false;
		randomattack = Random.Range(0, 4);
	}
	#endregion Dash

	#region Hit

	public virtual IEnumerator MenosVida()
	{
		// Removal comes 1 s later, so the defeat knockback is seen first.
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
		// Game over
	}

	public virtual IEnumerator Groundeffect()
    {
		// The ground effect appears 1 s after the hit, at wherever the player is by then.
		yield return new WaitForSeconds(1);
		Instantiate(groundeffect, transform.position, transform.rotation);
	}

	#endregion Hit


	#endregion Ataques
}
