/*
 * Drives a player-controlled fighter in Unity. Update reads button presses and starts attack
 * coroutines, while FixedUpdate reads the movement axes, moves and turns the character, counts
 * down the per-action timers, recharges energy and handles death. Most actions run as timers: a
 * button or coroutine sets a timer field to its cooldown, FixedUpdate counts it down and snaps it
 * to 0, and other checks test for exactly 0 to see that an action is free. OnTriggerEnter applies
 * damage from enemy impulse objects, and each FixedUpdate copies timers and flags into the
 * CharacterAnimator component and stores life and energy in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class TenShinHanPlayerAnimator : MonoBehaviour
{
    /// <summary>
    /// When false, this blocks walking, the button handling in Update and the timer countdowns
    /// inside the control block of FixedUpdate. Start holds it false for two seconds, and punch
    /// hits and death also clear it.
    /// </summary>
    public bool control;
	/// <summary>
	/// While true, analog walking is suppressed; attack endings, stagger and special endings reset
	/// it to false.
	/// </summary>
	public bool atacando;
	
	/// <summary>
	/// Life points, clamped to at most 6 each FixedUpdate. At 0 or below the character is marked
	/// destroyed, and MenosVida removes the object one second later.
	/// </summary>
	public int vida;
	/// <summary>
	/// Kept within 0..100. It recharges at 15/2 = 7.5 per second while charge is set; dashing
	/// drains it per second, and ki blasts and specials subtract a fixed cost.
	/// </summary>
	public float energia;
	/// <summary>
	/// Seconds energy must sit below 100 without charging before recharge starts; it is reset to 3
	/// when charging begins.
	/// </summary>
	public float delaytocharge;
	public bool charge;
	
	/// <summary>
	/// Costs by action: index 1 per ki blast, index 2 per second of dash, index 3 per special, so
	/// the array needs at least four entries.
	/// </summary>
	public int[] gastoEnergy;
	
    public Transform Player;
	public Transform myTransform;
    public Animator anim;

    /// <summary>
    /// Seconds of stagger left after the guard breaks. While above 0, trigger damage is ignored,
    /// walking and most actions are blocked and atacando is cleared; Berserker forces it back to 0.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
	
	/// <summary>
	/// Guard value lowered by hits (4 for a punch or special, 1 for a ki blast). Example with
	/// resistenciavalue 10: punches take it 10, 6, 2, -2, and at -2 FixedUpdate refills it to 10
	/// and starts invuneravel and recomporresisttimer.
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

    /// <summary>
    /// Knockback seconds left. While positive the character moves backward at movetobackforce;
    /// movetobackcooldown[0] is used for punch and ki-blast hits and [1] for special hits.
    /// </summary>
    public float movetoback;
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
	/// While positive, invuneravel is forced to 0 each step and punch and ki-blast hits are
	/// ignored; dashing and Especial set it to Berserkercooldown.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;

	public bool destroyed;
	public GameObject destroyedObj;

    public float dist;
    public float distMax;
    public float distMin;
	
	/// <summary>
	/// pressed marks the ki-blast button as held and blocks walking; pressed1 marks the dash button
	/// as held and is the flag that keeps the dash moving in FixedUpdate.
	/// </summary>
	public bool pressed;
	public bool pressed1;
	
	//aleatoriedade dos ataques consecultivos
	public int randomattack;

    public LayerMask layermask;

    /// <summary>
    /// Turns a direction 5 degrees about the world up axis; the dash sweep applies it between 11
    /// raycasts, so the rays cover 0 to 50 degrees to one side of targetray.forward.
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
	
	public GameObject [] punchseffects;
	
	public GameObject speedbody;
	
	/// <summary>
	/// Set while the stick is moved; on release, release latches and releasetimer shows the slide
	/// effect for 0.5 seconds.
	/// </summary>
	public bool pressionaranalogico;
	public float releasetimer;
	public int release;
	public GameObject slideeefect;
	
	/// <summary>
	/// A 0.3-second wind-up started by pressing Dash; dash movement waits until it reaches 0.
	/// </summary>
	public float dashantecipationtimer;
	public int dashantecipation;

	public GameObject dashantecipationeffect;
	
	public GameObject morteControll;
	
	public ExSpeedLines exCanvas;

    /// <summary>
    /// A one-second window at the start of a special during which the character turns toward the
    /// stick direction.
    /// </summary>
    public float clossestenemyTime;

    /// <summary>
    /// Non-zero right after a hit lands; every damage branch and the LifeFruit pickup require it to
    /// be 0.
    /// </summary>
    public int hits;
	
	

	/// <summary>
	/// Runs as a coroutine. It finds ExCanvas and the Player-tagged transform, caches named child
	/// objects under that transform and hides the effect objects, then keeps control off for two
	/// seconds. A missing child name makes Find return null, and the following .gameObject access
	/// throws.
	/// </summary>
	public  virtual IEnumerator Start()
    {
		exCanvas = GameObject.Find ("ExCanvas").gameObject.GetComponent<ExSpeedLines>();

        energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag("Player").transform;

        anim = GetComponent<Animator>();

        target = Player.transform.Find("target(Player)").gameObject;

        targetray = Player.transform.Find("targetray(Player)").transform;
		
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
		
		slideeefect = Player.transform.Find("effectslide").gameObject;
		
		// Looked up only when it was not already assigned in the Inspector.
		if (speedbody == null)
		speedbody = Player.transform.Find("BodyNormal").gameObject;
		
		// punchseffects is filled by index, not created here, so it must already have at least
		// four slots; the combo walks them as right, left, right, left.
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[0].SetActive(false); 
		punchseffects[1].SetActive(false);
		
		resistencia = resistenciavalue;
		
		destroyedObj.SetActive(false);
		
		dasheffectobj.SetActive(false);
		slideeefect.SetActive(false);
		dashantecipationeffect.SetActive(false);

        control = false;
        yield return new WaitForSeconds(2);
        control = true;
	}

	public virtual void FixedUpdate () 
	{
		// Copies action timers into CharacterAnimator slots 1 to 9 on every step so the animation
		// follows them; slots 8 and 9 both receive movetoback, so the timers array needs at least
		// ten entries.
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

        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);
		
		myTransform = transform;

        // Pins the height to -1.53 and zeroes the x and z quaternion components each step, keeping
        // the character on the ground and turning only about the vertical axis.
        transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);

        transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);

        transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w); 

        // Starting direction of the dash ray sweep; the sweep rotates it by stepAngle after each
        // cast.
        Vector3 direction = targetray.forward;

        RaycastHit hit = new RaycastHit();



        float MoveHorizontal = CrossPlatformInputManager.GetAxis("Horizontal");

        float MoveVertical = CrossPlatformInputManager.GetAxis("Vertical");

        // Scaled by deltaTime and speed; it serves only as a facing direction and, through its
        // magnitude, as an animator value.
        movement = new Vector3(MoveHorizontal * Time.deltaTime * speed, 0.0f, MoveVertical * Time.deltaTime * speed);
		
        clossestenemy clossestenemyfunc = GetComponent<clossestenemy>();
			
		// Example: a ki blast leaves 80 energy and clears charge; after 3 seconds below 100
		// charging starts, and at 7.5 per second the remaining 20 takes about 2.7 seconds.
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
			energia += (Time.deltaTime*15)/2;
		
		if (energia > 100)
		{
			charge = false;
			energia = 100;
		}
		// Empty energy also clears the held-dash flag, so a dash stops when energy runs out.
		if (energia < 0)
		{
			energia = 0;
			pressed1 = false;
		}
		
		if (vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}
			
        if (vida >= 6)
            vida = 6;

        // A destroyed character loses control and drifts backward until MenosVida removes it.
        if (destroyed)
        {
			control = false;
			destroyedObj.SetActive(true);
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if (!destroyed)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);

			
			// Guard break: refills the guard and starts both the stagger and the guard-recovery
			// timer.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				
				invuneravel = invunecooldown;
			}
			
			// Countdown pattern used by every timer here: subtract deltaTime while positive, then
			// snap a negative overshoot to exactly 0, because other checks test for == 0.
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

            // Glides forward at a third of speed after a power punch, outside the control check.
            if (afterPP > 0)
            {
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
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

                // During a combo the character creeps forward at a third of speed, but not while
                // staggered.
                if (invuneravel == 0)
                {
                    if (combotimer > 0)
                    {
                        transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                        combotimer -= Time.deltaTime;
                    }
                }

                
                if (combotimer < 0)
                    combotimer = 0;
					
				
                // While a ki blast runs, the character faces the stick direction and the
                // clossestenemy component gets especial set.
                if (kiblasttimer > 0)
                {
                    if (movement != Vector3.zero)
                    transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer -= Time.deltaTime;
					
					clossestenemyfunc.especial = true;
                }

                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
					
					clossestenemyfunc.especial = false;
                }
				
				
				if (dashantecipationtimer > 0)
				{
					dashantecipationtimer -= Time.deltaTime;
					
					dashantecipationeffect.SetActive(true);
				}
				if (dashantecipationtimer < 0)
				{
					dashantecipationtimer = 0;
					dashantecipationeffect.SetActive(false);
				}

                // Dash moves only when not staggered, with the button still held, dashtimer armed
                // by Update and the 0.3-second wind-up done. It drains gastoEnergy[2] per second
                // and keeps Berserker refreshed.
                if (invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0)
                {
                    energia -= Time.deltaTime*(gastoEnergy[2]);

					
					Berserker = Berserkercooldown;
					
					dasheffectobj.SetActive(true);
					
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

						// d lets only the first ray hit in this step start AttackPunch; the loop
						// still rotates direction through all 11 steps.
						int d = 0;
						
						posplayer = Player.position;

						
						newdist = Vector3.Distance(transform.position,posplayer);
						for (int c = 0; c < 11; c++)
						{
							Debug.DrawRay(targetray.position, direction * raydist, Color.green);
                            if (d == 0 && Physics.Raycast(targetray.position, direction, out hit, raydist, layermask))
							{
								StartCoroutine(AttackPunch());
								d = 1;
							}
							direction = stepAngle * direction;
						}
                }

				// -0.1 is a sentinel. The next check sees a negative value, clears Berserker,
				// hides the dash effect and rests dashtimer at 0. It waits while a special runs,
				// which keeps its Berserker.
				if (pressed1 == false && especialtimer == 0)
					dashtimer = -0.1f;
					
                // Ends a dash: clears Berserker, hides the dash effect and returns dashtimer to
                // the idle value 0.
                if (dashtimer < 0)
                {
					Berserker = 0;
					dasheffectobj.SetActive(false);

  
					wait = 0;
                    dashtimer = 0;
                }

                // The special keeps the clossestenemy flag on for its whole duration, while stick
                // turning lasts only for clossestenemyTime.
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
					
					clossestenemyfunc.especial = true;
                }

                if (especialtimer < 0)
                { 
					atacando = false;
                    especialtimer = 0;
					
					clossestenemyfunc.especial = false;
                }


                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
					
                if (Berserker < 0)
                    Berserker = 0;
					
					
				
                // Moves backward at speed until jumpbacktimer runs out.
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;
            }
        }

        // Knockback sits outside the control and destroyed checks, so it still runs while control
        // is off after a hit. When it ends, the animator hit flags are cleared.
        if(movetoback >0)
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

        // Walking needs control, no attack, stagger, held ki blast, attack timer or dash wind-up.
        // It moves along the current facing, which the rotation at the end of this method turns
        // toward the stick.
        if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0)
                if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
                {
					pressionaranalogico = true;
					
					release = 0;
                    transform.Translate(Vector3.forward * speed * Time.deltaTime);
                }
				else
					pressionaranalogico = false;

			// release latches so the 0.5-second slide starts once per stick release; moving the
			// stick again resets it.
			if (release == 0)
				if (pressionaranalogico == false)
				{
					releasetimer = 0.5f;
					release = 1;
				}
				
			// The slide countdown pauses while an attack timer runs.
			if (inattacktimer == 0)
				if (releasetimer > 0)
				{
					slideeefect.SetActive(true);
					
					releasetimer -= Time.deltaTime;
				}
			if (releasetimer < 0)
			{
				slideeefect.SetActive(false);
				
				releasetimer = 0;
			}
            // Faces the stick direction only when free to act, so attacks keep their facing.
            if (control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)
				transform.rotation = Quaternion.LookRotation(movement);
    }


    /// <summary>
    /// Button edge events such as GetButtonDown and GetButtonUp are read here because they hold for
    /// one rendered frame, which a FixedUpdate step can miss.
    /// </summary>
    public virtual void Update() 
	{
			
		// Releasing Dash ends the dash through the negative dashtimer that FixedUpdate resets.
		if (!destroyed)
			if (CrossPlatformInputManager.GetButtonUp("Dash"))
			{
				dashtimer = -0.1f;
				pressed1 = false;
			}
		

			
		if (!destroyed)
			if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
				pressed = false;
			
        if (control && !destroyed && invuneravel == 0)
        {

            // Pressing Dash sets the held flag and starts the 0.3-second wind-up before dash
            // movement.
            if (invuneravel == 0 && CrossPlatformInputManager.GetButtonDown("Dash"))
            {
			
				pressed1 = true;
				dashantecipationtimer = 0.3f;

            }

            // The else belongs to the inner GetButton check: with energy but the button not held,
            // pressed1 is cleared. dashtimer is armed only from its idle 0.
            if (dashtimer == 0)
				if (energia > 0)
               		if (CrossPlatformInputManager.GetButton("Dash"))
                		dashtimer = dashcooldown;
					else
						pressed1 = false;

            // Holding Attack starts a new combo each time dashtimer, inattacktimer and combotimer
            // are all 0 again.
            if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
                if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                {
                   StartCoroutine(Combo());
                }

            // Needs 20 energy to start, although the amount subtracted later is gastoEnergy[1];
            // clearing charge stops any recharge in progress.
            if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0)
               if (energia >= 20)
                   if (CrossPlatformInputManager.GetButton("Kiblast"))
					{
						charge = false;
						
						pressed = true;
                   		StartCoroutine(Kiblast());
					}

            // A special needs 50 energy to start; clearing charge stops recharge.
            if (dashtimer == 0 && especialtimer == 0)
               if (energia >= 50)
                   if (CrossPlatformInputManager.GetButtonDown("Especial"))
					{
						charge = false;
                   		StartCoroutine(Especial());
					}

            // Debug.Break pauses the Unity editor.
            if (CrossPlatformInputManager.GetButtonDown("Pause"))
                Debug.Break();
        }
	}
	
	/// <summary>
	/// Runs as a coroutine so the punch branch can wait. hitsBefore lets only the call that landed
	/// a hit reset hits afterwards. Example: a punch sets hits to 1, waits 1 second, then 0.05
	/// seconds more, so further hits are ignored for about 1.05 seconds.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hitsBefore = hits;
		
		
		// A DeadZone schedules removal one second later, whatever the remaining life.
		if (colliderTrigger.gameObject.tag == "DeadZone")
		StartCoroutine(MenosVida());
		
		// Adds 2 life; FixedUpdate then clamps life to 6.
		if (hits == 0)
		if (colliderTrigger.gameObject.name == "LifeFruit")
			vida+=2;

        if (invuneravel == 0)
        {
          if (Berserker == 0)
          if (scapetimer == 0)
			if (hits == 0)
            if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
            {
                control = false;
                combotimer = 0;
					
					// Here the ground effect plays only when the guard was already at 0 or below
					// before this hit.
					if (resistencia <= 0)
					StartCoroutine(Groundeffect());
						
                vida -= 1;
				
				hits += 1;

				GetComponent<CharacterAnimator>().hit1 = true;

                // Control returns after one second, and only then is the guard lowered and
                // knockback started.
                yield return new WaitForSeconds(1);

                control = true;
				
				resistencia -= (4);
				
                movetoback = movetobackcooldown[0];

            }

			if (Berserker == 0)
			if (scapetimer == 0)
			if (hits == 0)
				if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
				{
					if (resistencia <= 0)
					StartCoroutine(Groundeffect());
					
                    resistencia -= 1;
					vida-=1;
					hits +=1;
					GetComponent<CharacterAnimator>().hit = true;
					
					movetoback = movetobackcooldown[0];
				}

			// Special hits skip the Berserker and scapetimer checks and cancel every running
			// action and the dash.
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
				
				dasheffectobj.SetActive(false);
				
				Berserker = 0;
			
				// Unlike the other hits, the ground effect plays here only while the guard is
				// still above 0.
				if(resistencia > 0)
				StartCoroutine(Groundeffect());	
				
				
				resistencia -= (4);
                vida -= 1;
				
				hits +=1;
				
				GetComponent<CharacterAnimator>().hitImpact = true;
				
                movetoback = movetobackcooldown[1];

                
            }
        }

        bool tookHit = hits > hitsBefore;
        yield return new WaitForSeconds(0.05f);
		if (tookHit) hits = 0;
	}

	
	/// <summary>
	/// Sets combotimer and inattacktimer to combocooldown, spawns comboObj as a child, then flashes
	/// the four punch effects for 0.2 seconds each while speedbody is hidden. A step is skipped
	/// while staggered or destroyed, so a stagger shortens the combo.
	/// </summary>
	public virtual IEnumerator Combo()
    { 
		combotimer = combocooldown; 
		inattacktimer = combotimer;
		
		if (control)
			if (invuneravel == 0)
			{ 
            GameObject combo = Instantiate(comboObj,transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
			}
			
		int randanim =0;
		
		for (int r = 0; r < 4; r++)
		if (!destroyed)
		{
        if (invuneravel == 0)
			{
				speedbody.SetActive(false);
				
				if (r == 0)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].SetActive(true);
				}
				if (r == 1)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].SetActive(true); 
				}
				if (r == 2)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].SetActive(true); 
				}
				if (r == 3)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].SetActive(true); 
				}

				yield return new WaitForSeconds(0.1f);
				punchseffects[r].SetActive(false); 

				Debug.Log(randanim);
			}
        }
		
		
		speedbody.SetActive(true);
		
		
		// Random.Range with int arguments excludes the upper bound, giving 0 to 3.
		randomattack = Random.Range (0,4);
		yield return new WaitForSeconds(0.5f);
        atacando = false;
		wait = 0;
	}
	
	/// <summary>
	/// Clears combotimer, spawns comboObj at the target point, then waits four 0.2-second steps and
	/// another 0.5 seconds before clearing atacando and wait.
	/// </summary>
	public virtual IEnumerator Punchs()
    { 
		combotimer = 0; 

		int randanim =0;
        if (control && invuneravel == 0)
        { 
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }
		
		for (int r = 0; r < 4; r++)
		{
			yield return new WaitForSeconds(0.2f);
			randanim = Random.Range (0,4);
		}
		
		
		randomattack = Random.Range (0,4);
		yield return new WaitForSeconds(0.5f);
        atacando = false;
		wait = 0;
	}
	
	/// <summary>
	/// Blocks other attacks for kiblastcooldown, then fires only if still in control and not
	/// staggered; energy is subtracted only when the blast is spawned.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		
		yield return new WaitForSeconds(kiblastcooldown);
		
		if (control && invuneravel == 0)
		{ 
            Instantiate(kiblastObj,target.transform.position, target.transform.rotation);
		
			energia -= (gastoEnergy[1]);
        }
		
		randomattack = Random.Range (0,4);
		wait = 0;
	}
	
	/// <summary>
	/// Berserker covers the one-second wind-up against punch and ki-blast hits. After the wait it
	/// fires and pays gastoEnergy[3] only if still in control and not staggered.
	/// </summary>
	public virtual IEnumerator Especial()
	{
        clossestenemyTime = 1;

        Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		
		
		yield return new WaitForSeconds(1);
		
		if (control && invuneravel == 0)
		{ 
            exCanvas.ExActive();
            Instantiate(especialObj,target.transform.position, target.transform.rotation);
		
			energia -= (gastoEnergy[3]);
	   }
		
        randomattack = Random.Range(0, 4);
		wait = 0;
	}
	
	/// <summary>
	/// After a one-second wait, arms Berserker, dashtimer and inattacktimer with their cooldowns.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	/// <summary>
	/// Started by the dash ray sweep. Clearing pressed1 and dashtimer ends the dash at once, so the
	/// next step cannot start another sweep. The animator powerPunch flag stays on for 0.5 seconds
	/// while afterPP glides the character forward.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{ 
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator>().powerPunch = true;
		
	    if (control && invuneravel == 0)
            Instantiate(dashObj, transform.position, target.transform.rotation);

		afterPP = afterPPcooldown;
		
		yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;

        atacipationactiontime = 0;
        atacando = false;
		wait = 0;
		
		dasheffectobj.SetActive(false);
		
		randomattack = Random.Range (0,4);
	}
	
	/// <summary>
	/// Removes this game object one second after it is started.
	/// </summary>
	public virtual IEnumerator MenosVida()
	{ 
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Spawns the ground effect one second later, at the position and rotation the character has at
	/// that moment.
	/// </summary>
	public virtual IEnumerator Groundeffect()
	{ 
		yield return new WaitForSeconds(1);
		Instantiate(groundeffect, transform.position,transform.rotation);
	}
}
