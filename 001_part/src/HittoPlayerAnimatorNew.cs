/*
 * Drives a character from input through a set of countdown timers. Update reads button presses and
 * either arms timers (dash, reflect) or starts coroutines (Combo, Kiblast, Especial) that set
 * timers and spawn objects. FixedUpdate counts each timer down by Time.deltaTime, clamps it at
 * zero, moves the transform while it runs, and copies timers and flags into the CharacterAnimator
 * on the same object every step. Most actions only start when the timers they check are zero, so
 * actions block one another. OnTriggerEnter applies hits by collider name, lowering vida and
 * resistencia and starting knockback through movetoback.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class HittoPlayerAnimatorNew : MonoBehaviour {

    #region variaveis
    //control.player
    public bool control;
    public bool atacando;
    /// <summary>
    /// Clamped to at most 6 in FixedUpdate; at zero or below, MenosVida is started and the object
    /// is removed a second later.
    /// </summary>
    public int vida;
    /// <summary>
    /// Kept within 0..100; regenerates only while charge is true.
    /// </summary>
    public float energia;
    /// <summary>
    /// Seconds that energy must stay below 100 with charge off before regeneration starts; reset to
    /// 3 each time.
    /// </summary>
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Indices 1, 2 and 3 are read here: the cost of a kiblast, the cost per second of dashing, and
    /// the cost of an especial.
    /// </summary>
    public int[] gastoEnergy;

	/// <summary>
	/// Found by tag in Start; its children supply the aim points, effects and reflect points, and
	/// FixedUpdate measures dist to it.
	/// </summary>
	public Transform Player;
    public Transform myTransform;
	public Animator anim;

    //invencibilidade
    public float invuneravel;
    public float invunecooldown;

    //resitência
    public int resistencia;
    public int resistenciavalue;
    public float recomporresisttimer;
    public float resistenciacooldown;
	
	//speed
	public float speed;
	public float rotspeed;
	public float dashspeed;
	
	//punch
	public GameObject target;
	public Transform targetray;
	public float raydist;
	/// <summary>
	/// Set to the duration of the running action; while nonzero it blocks new actions, stick
	/// movement, turning and the slide countdown.
	/// </summary>
	public float inattacktimer;
	public float combotimer;
	public float combocooldown;
	public GameObject comboObj;

	//dash
	public float dashtimer;
	public float dashcooldown;
    public GameObject dashObj;
    public GameObject dasheffectobj;

    //after power punch
    public float afterPP;
    public float afterPPcooldown;
    //kiblast
    public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;
    
    //Especial
    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;
    public GameObject[] especialObjAnim;
    //take damage
    public float movetoback;
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    public float atacipationactiontime;
    public float[] atacipationactioncooldown;
	public bool destroyed;
	public GameObject destroyedObj;
	
	//distance control
	public float dist;
    public float distMax;
	public float distMin;
	
	/// <summary>
	/// pressed tracks a held Kiblast button and pressed1 a held Dash button.
	/// </summary>
	public bool pressed;
	public bool pressed1;

	//randomanim
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Each raycast fan rotates the ray 5 degrees about the up axis per step, so the dash's 11 rays
	/// span 0 to 50 degrees from targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    
	public Vector3 InitialRotaion;
	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;

	public int wait;
	public Vector3 movement;
	public float scapetimer;
	public float scapecooldown;
	public float jumpbacktimer;
	public float jumpbackcooldown;
	public float slide;
	public float slidecooldown;
	/// <summary>
	/// While positive it keeps invuneravel at zero, and punch and kiblast hits are ignored.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;

    //effects
    public GameObject groundeffect;
    public GameObject[] punchseffects = new GameObject[4];
    public GameObject speedbody;
	/// <summary>
	/// True while the stick is off centre during free movement; release lets the 0.5 s slide effect
	/// be armed once per release.
	/// </summary>
	public bool pressionaranalogico;
	public float releasetimer;
	public int release;
	public GameObject slideeefect;

	/// <summary>
	/// A 0.3 s wind-up after Dash is pressed; dash motion starts only when it reaches zero.
	/// </summary>
	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;

	public GameObject morteControll;
    public ExSpeedLines exCanvas;
    /// <summary>
    /// Seconds at the start of an especial during which the stick can still turn the body.
    /// </summary>
    public float clossestenemyTime;

    /// <summary>
    /// Nonzero for 0.05 s after a hit registers, so overlapping triggers in that window deal no
    /// extra damage.
    /// </summary>
    public int hits;
    #endregion
    #region amoeba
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
    #endregion

    #region saiba
    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Makes the rock crush effect spawn only once per knockback; it is rearmed when knockback
    /// ends.
    /// </summary>
    public int callrockcrush;
    #endregion
    #region oitc
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// 0 means undecided, 1 a forward fall and 2 a backward fall; it is chosen once, on the first
    /// falling step.
    /// </summary>
    public int caidoDirection;
    #endregion
    IEnumerator Start () {
        // GameObject.Find returns null when no object has that name, so ExCanvas must be in the
        // scene; Especial calls its ExActive.
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
        energia = 100;
        delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
        anim = GetComponent<Animator>();

        // Transform.Find returns null for a missing path, so each named child under Player is
        // required before the chained .gameObject calls.
        target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		destroyedObj  = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect  = Player.transform.Find("antecipationDash").gameObject;
		slideeefect  = Player.transform.Find("effectslide").gameObject;
        if (speedbody == null) speedbody = Player.transform.Find("BodyNormal").gameObject;
        // Combo lights these four slots in order, alternating right and left.
        punchseffects[0] = Player.transform.Find("PunchsHitto/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("PunchsHitto/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("PunchsHitto/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("PunchsHitto/PunchL").gameObject;

        punchseffects[0].active = false;
        punchseffects[1].active = false;
        // reflectpoints needs at least three slots assigned in the inspector; Reflect picks one of
        // these three at random.
        reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
        reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
        reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;

        resistencia = resistenciavalue;
		
		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
        // Input and the timer block stay off for two seconds after spawning.
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }
    #region update
    public void FixedUpdate()
    {
        // The animator reads its state from these values every physics step; this class owns the
        // timers and only copies them out.
        anim.GetComponent<CharacterAnimator>().timers[1] = combotimer;
        anim.GetComponent<CharacterAnimator>().timers[2] = dashtimer;
        anim.GetComponent<CharacterAnimator>().timers[3] = kiblasttimer;
        anim.GetComponent<CharacterAnimator>().timers[4] = especialtimer;
        anim.GetComponent<CharacterAnimator>().timers[5] = dashantecipationtimer;
        anim.GetComponent<CharacterAnimator>().timers[6] = recomporresisttimer;
        anim.GetComponent<CharacterAnimator>().timers[7] = movement.magnitude;
        anim.GetComponent<CharacterAnimator>().analogicoprecionado = pressionaranalogico;
        anim.GetComponent<CharacterAnimator>().timers[8] = movetoback;
        anim.GetComponent<CharacterAnimator>().timers[9] = movetoback;
        anim.GetComponent<CharacterAnimator>().dashprecionado = pressed1;
        anim.GetComponent<CharacterAnimator>().kiblastprecionado = pressed;
        anim.GetComponent<CharacterAnimator>().reflect = reflect;
        // SALVA VIDA E ENERGIA
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);
        myTransform = transform;
        // Restriçoes
        
        //Normal Rotation
        //FLOOR
        if (!caindo)
        {
          float w = -1.53f;
          Vector3 a = transform.position;
          a.y = w;
          transform.position = a;
        }
        // Clearing the x and z parts of the rotation quaternion keeps the body from tipping,
        // leaving the turn about the up axis.
        float m =0;
        Quaternion ab = transform.rotation;
        ab.z = m;
        transform.rotation = ab;
        int hi = 0;
        Quaternion ac = transform.rotation;
        ac.x = hi;
        transform.rotation = ac;
        #region CAINDO
        // The fall direction is fixed on the first falling step: forward if no knockback was
        // running, backward if knockback was running or the character is destroyed.
        if (caindo)
        {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            if(movetoback == 0)
            {
                if (caidoDirection == 0)
                {
                    caidoDirection = 1;
                }
                if (caidoDirection == 1)
                {
                    float forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    Vector3 fallAngles =  transform.eulerAngles;
                    fallAngles.x = forwardTilt;
                    this.transform.eulerAngles = fallAngles;
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }
            if(movetoback > 0 || destroyed == true)
            {
                if (caidoDirection == 0)
                {
                    caidoDirection = 2;
                }
                if (caidoDirection == 2)
                {
                    // Resetting movetoback to 1 every step stops the later knockback block from
                    // ever bringing it to zero, so the backward push lasts for the whole fall.
                    movetoback = 1;
                    float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x , Time.deltaTime * speed / 2);
                    Vector3 fallAngles =  transform.eulerAngles;
                    fallAngles.x = backwardTilt;
                    this.transform.eulerAngles = fallAngles;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
            }
           
        }
        #endregion
        // diretion
        Vector3 direction = targetray.forward;
		RaycastHit rcp = new RaycastHit();
		
		//move string
		float h2 = CrossPlatformInputManager.GetAxis("Horizontal");
		float v = CrossPlatformInputManager.GetAxis("Vertical");
		// Stick input scaled by speed and frame time; it sets facing through LookRotation and its
		// magnitude goes to the animator, while motion itself is a forward Translate.
		movement = new Vector3 (h2 * Time.deltaTime * speed, 0, v * Time.deltaTime * speed);

		//controller
		clossestenemy Enemy = this.GetComponent<clossestenemy>();

        #region AMOEBA
        // During the reflect window the combo timer sent to the animator is forced to zero.
        if (reflecttime > 0)
        {
            reflecttime -= Time.deltaTime;
            reflect = true;
            anim.GetComponent<CharacterAnimator>().timers[1] =0;
            
        }
        if (reflecttime < 0)
        {
            reflecttime = 0;
            reflect = false;

        }
        #endregion
        //energia
        #region ENERGIA
        if (charge == false )
            
        {
            // With charge off, energy below 100 waits 3 s before regenerating. Example: at 60
            // energy, 3 s pass, then 7.5 per second refills the remaining 40 in about 5.3 s.
            if (energia < 100)
            {
                delaytocharge -= Time.deltaTime;
                if (delaytocharge < 0)
                {
                    charge = true;
                    delaytocharge = 3;
                }
            }
        }
        if (charge == true)
        {
            energia += Time.deltaTime * 15 / 2;
        }
        // Reaching full energy stops regeneration, so the next spend has to wait out the delay
        // again.
        if (energia > 100)
        {
            charge = false;
            energia = 100;
        }
        // Empty energy releases the dash hold, which stops the dash drain.
        if (energia < 0)
        {
            energia = 0;
            pressed1 = false;
        }
        #endregion
        //morrer
        if (vida <=0)
        {
            // Every step with vida at zero or below starts MenosVida; destroyed then removes
            // control and keeps drifting the body backward until the object is removed.
            StartCoroutine(MenosVida());
            destroyed = true;
        }
        if (vida >= 6)
        {
            vida = 6;
        }
        if (destroyed == true)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce* Time.deltaTime);
        }
        if (destroyed == false)
        {

            dist = Vector3.Distance (myTransform.position, Player.position);

            // A broken guard refills resistencia and starts both the recovery timer and
            // invulnerability in the same step.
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
            //controller
            if (afterPP > 0)
            {
                transform.Translate(Vector3.forward * speed/ 3 * Time.deltaTime);
                afterPP -= Time.deltaTime ;
            }
            if (afterPP < 0)
            {
                afterPP = 0;
            }
            if (control == true)
			{
				//estados de ataque do player
                #region timers
                if (inattacktimer > 0)
				{
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0)
				{
					inattacktimer = 0;
				}
                // The combo lunges forward at a third of speed, and its countdown freezes while
                // the character is invulnerable.
                if (invuneravel == 0 && combotimer > 0 )
				{
					transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				if (combotimer <0)
				{
					combotimer = 0;
				}
				// While a kiblast runs, the stick only turns the body, and clossestenemy's
				// especial flag stays set until the timer ends.
				if (kiblasttimer >0)
                {
					if (movement != Vector3.zero)
					{
						transform.rotation = Quaternion.LookRotation(movement);
					}
					kiblasttimer -= Time.deltaTime;
					Enemy.especial = true;
				}
				if (kiblasttimer <0)
				{
					atacando = false;	
					kiblasttimer = 0;
					Enemy.especial = false;
				}
				if (dashantecipationtimer > 0 )
				{
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if (dashantecipationtimer <0)
				{
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}

				// Dashing needs Dash held, an armed dashtimer and a finished wind-up. It drains
				// gastoEnergy[2] per second and refreshes Berserker every step, so Berserker lasts
				// Berserkercooldown after the dash ends. The first of 11 fanned rays that hits
				// layermask starts AttackPunch; the ray flag stops further hits in that step.
				if (invuneravel == 0 && pressed1 == true && dashtimer> 0 && dashantecipationtimer == 0)
				{
					energia -= Time.deltaTime *gastoEnergy[2];
					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					int ray = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance (transform.position, posplayer);
    				for(int i = 0; i < 11; i++)
    				 {
						Debug.DrawRay (targetray.position, direction * raydist, Color.green);
        				if(ray == 0 && Physics.Raycast (targetray.position, direction, out rcp, raydist, layermask.value))
        				 {
            				StartCoroutine (AttackPunch());
            				ray = 1;
        				}
        				direction = stepAngle * direction;
    				}
				}
				// A negative dash timer is a signal for the block below to end the dash and reset
				// its state.
				// It waits while a special runs, which keeps its Berserker.
				if(pressed1 == false && especialtimer == 0)
				{
					dashtimer = -0.1f;

				}
				if (dashtimer < 0)
				{
					Berserker = 0;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0;
				}
				// The body can turn only during the first clossestenemyTime seconds of the
				// especial; after that it keeps its facing.
				if (especialtimer > 0)
				{
					if(clossestenemyTime < 0)
					{
						clossestenemyTime = 0;
					}
					if (clossestenemyTime > 0)
					{
						clossestenemyTime -= Time.deltaTime;
						if (movement != Vector3.zero)
						{
							transform.rotation = Quaternion.LookRotation(movement);
						}
					}
					especialtimer -= Time.deltaTime;
					Enemy.especial = true;
				}
				if (especialtimer <0)
				{
					atacando = false;	
					especialtimer = 0;
					Enemy.especial = false;
				}
				// Berserker overrides invulnerability, so a dash or especial cannot be interrupted
				// by an invulnerability window.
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
				if (jumpbacktimer <0)
				{
					jumpbacktimer = 0;
				}
				// Holding Kiblast is released below 20 energy, the same threshold Update needs to
				// fire.
				if (energia < 20 && pressed == true)
				{
					pressed = false;
				}
			
                #endregion
			}
		}
        #region timer rotaçao
        // Knockback runs outside the control and destroyed checks, so it still pushes while
        // control is off.
        if (movetoback>0)
        {
            movetoback -= Time.deltaTime;
	   		transform.Translate(-Vector3.forward * movetobackforce* Time.deltaTime);
        }
        // Ending knockback clears all three hit flags in the animator and rearms the rock crush.
        if (movetoback <0)
        {
            movetoback = 0;
            anim.GetComponent<CharacterAnimator>().hit = false;
            anim.GetComponent<CharacterAnimator>().hit1 =false;
            anim.GetComponent<CharacterAnimator>().hitImpact = false;
            callrockcrush = 0;
        }
        #endregion
        // The rock crush spawns once, as a child of this object, in the last 0.1 s of a knockback
        // taken while invulnerable. With movetoback at 0.5 it fires on the step where the value
        // first drops under 0.1.
        if (callrockcrush == 0)
        {
            if (invuneravel > 0)
            {
                if (movetoback > 0)
                {
                    if (movetoback < 0.1f)
                    {
                        callrockcrush++;
                        GameObject RockCrush = Instantiate(RockCrushHitImpact, transform.position, transform.rotation) as GameObject;
                        RockCrush.transform.parent = transform;
                    }
                }
            }
        }
        // slide

		if (control == true && destroyed == false && atacando == false && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0)
		{
			// Free movement needs idle timers and no held Kiblast; it always moves forward, and
			// facing comes from the LookRotation at the end of the method.
			if (CrossPlatformInputManager.GetAxis ("Horizontal") != 0 || CrossPlatformInputManager.GetAxis ("Vertical") != 0)
			{
                pressionaranalogico = true;
                release = 0;
                transform.Translate (Vector3.forward * speed * Time.deltaTime);
            }
			else
			{
                pressionaranalogico = false;
			}
		}
		// The first step with the stick idle after movement arms a 0.5 s slide effect; release
		// stays 1 until the stick moves again.
		if (release == 0 && pressionaranalogico == false)
		{
			releasetimer = 0.5f;
			release = 1;
		}
        // The slide countdown pauses while an attack runs and resumes afterwards.
        if (inattacktimer == 0 && releasetimer > 0)
        {
            slideeefect.active = true;
            releasetimer -= Time.deltaTime;   
        }
		if (releasetimer < 0)
		{
			slideeefect.active = false;
			releasetimer = 0;
		}
		if (control == true && destroyed == false && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero )
		{
			transform.rotation = Quaternion.LookRotation (movement);
		}
	}
    // BUTTON UP AND DOWN INPUTS
    public void Update()
    {

        // Button down and up events last only one frame, so they are read here rather than in
        // FixedUpdate.
        Vector3 direction = targetray.forward;
        RaycastHit rcp = new RaycastHit();
        // This release check is outside the control gate, so the held state clears even while
        // stunned.
        if (CrossPlatformInputManager.GetButtonUp ("Kiblast"))
        {
            pressed = false;
        }
        if (control == true && destroyed == false && invuneravel == 0 ) 
		{
			// Releasing Dash writes -0.1, which FixedUpdate turns into a full dash reset.
			if (CrossPlatformInputManager.GetButtonUp ("Dash"))
			{
				dashtimer = -.1f;
				pressed1 = false;
			}
			if (CrossPlatformInputManager.GetButtonUp ("Kiblast"))
			{
				pressed = false;
			}
			if (invuneravel == 0 && CrossPlatformInputManager.GetButtonDown ("Dash"))
			{
				pressed1 = true;
				dashantecipationtimer = 0.3f;
			}
            // When idle with energy left, holding Dash arms dashtimer, and not holding it clears
            // the dash hold.
            if (dashtimer == 0 && inattacktimer == 0 && energia > 0)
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
            if (combotimer == 0)
			{
				// Twenty rays stepping 5 degrees (0 to 95 degrees) look for a projectile on
				// layermask2; the first hit is reflected.
				if (CrossPlatformInputManager.GetButtonDown ("Attack") || CrossPlatformInputManager.GetButton ("Attack"))
				{
					int ray2 = 0;
					for(int i = 0; i < 20; i++)
					{
						Debug.DrawRay (targetray.position, direction * raydist2, Color.green);
						if(ray2 == 0 && Physics.Raycast (targetray.position, direction, out rcp, raydist2, layermask2.value))
						{
							destroymagia = rcp.transform.gameObject;
							Reflect();
							ray2 = 1;
						}
						direction = stepAngle2* direction;
					}
				}
			}
			// A reflect in this frame has already set reflecttime, so a combo cannot start in the
			// same frame as a reflect.
			if (reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
            {
				if (CrossPlatformInputManager.GetButtonDown ("Attack") || CrossPlatformInputManager.GetButton ("Attack"))
                {
					StartCoroutine (Combo());
                }              
            }  
			// StartCoroutine runs Kiblast up to its first yield at once, so kiblasttimer is
			// nonzero by the next frame; holding the button fires again only after it counts down.
			if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20)
			{
				if (CrossPlatformInputManager.GetButton ("Kiblast"))
				{
					charge = false;
					pressed = true;
					StartCoroutine (Kiblast());
				}  
			}
			if (dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && energia >= 50 )
			{
				if (CrossPlatformInputManager.GetButtonDown ("Especial"))
				{
					charge = false;
					StartCoroutine (Especial());
				}  
			}
            // Debug.Break pauses the editor.
            if (CrossPlatformInputManager.GetButtonDown("Pause"))
            {
                UnityEngine.Debug.Break();
            }
        }
    }
    #endregion

    #region hitdetection
    /// <summary>
    /// Runs as a coroutine so hits can be cleared 0.05 s after any trigger.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        //hit detection
        if (colliderTrigger.gameObject.tag == "DeadZone")
        {
            StartCoroutine(MenosVida());
            caindo = true;
        }
        // Vida above 6 is trimmed back to 6 in FixedUpdate.
        if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
        {
            vida += 2;
        }
        if (invuneravel == 0)
        {

		    // A punch hit costs 1 vida and 4 resistencia and starts knockback from
		    // movetobackcooldown[0]; the ground effect starts only if resistencia was already at
		    // zero or below.
		    if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
		    {   
				control = false;
				combotimer = 0;
                if (resistencia <=0)
                {
                    StartCoroutine(Groundeffect());
                }
                vida -= 1;
                hits++;
                anim.GetComponent<CharacterAnimator>().hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
                Instantiate(groundSmokeSlide, transform.position,transform.rotation);

            }

            // A kiblast hit costs 1 vida and 1 resistencia; like a punch, it is ignored during
            // Berserker or while scapetimer is nonzero.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
		    {
                if (resistencia <= 0)
                {
                    StartCoroutine(Groundeffect());
                }
                resistencia-=1;
				vida -= 1;
                hits++;
                anim.GetComponent<CharacterAnimator>().hit = true;

                movetoback = movetobackcooldown[0];
            }
		    // An especial hit ignores Berserker and scapetimer, cancels every running action, and
		    // uses the longer knockback in movetobackcooldown[1].
		    if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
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
                resistencia-=4;
				vida -= 1;
                hits++;
                anim.GetComponent<CharacterAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }

        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }
    #endregion

    #region enumerators

    public IEnumerator Combo()
    {
		// combotimer and inattacktimer start equal, which blocks other actions and moves the lunge
		// in FixedUpdate.
		combotimer = combocooldown;
		inattacktimer = combotimer;
        int randanim = 0;
        if (control == true && invuneravel == 0)
		{
		//combooff
			var combo = Instantiate(comboObj, transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
        // Each of the four steps waits 0.1 s, shows one punch effect for 0.1 s and hides it; steps
        // are skipped while destroyed or invulnerable.
        for(int i = 0;i < 4; i++)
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
		randomattack = UnityEngine.Random.Range (0,4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    public IEnumerator Punchs()
    {
        // Clears combotimer, spawns the combo object at the aim point, then waits four 0.2 s steps
        // and 0.5 s more before clearing atacando.
        combotimer  = 0;
        int randanim = 0;
        if (control == true && invuneravel == 0)
		{
		//combooff
			var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
        for(int i = 0;i < 4; i++)
        {
            yield return new WaitForSeconds(0.2f);
            randanim = UnityEngine.Random.Range(0, 4);
        }
		randomattack = UnityEngine.Random.Range (0,4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    public IEnumerator Kiblast()
    {
        kiblasttimer  = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        // Energy is charged only after the wait, and only if the character can still act, so an
        // interrupted shot costs nothing.
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true && invuneravel == 0)
        {
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            energia-=gastoEnergy[1];
        }
		randomattack = UnityEngine.Random.Range (0,4);
        wait = 0;
    }

    public IEnumerator Especial()
    {
        // Berserker starts before the 0.5 s wind-up, so the wind-up cannot be interrupted by punch
        // or kiblast hits.
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(0.5f);
        if (control == true && invuneravel == 0)
        {
            exCanvas.ExActive();
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
            energia-= gastoEnergy[3];
        }
        yield return new WaitForSeconds(0.5f);
		randomattack = UnityEngine.Random.Range (0,4);
        wait = 0;
    }
    // ===================================================== //
    //                    DASH                      //
    // ===================================================== //
    public IEnumerator Dash()
	{
        // After one second it arms the dash and blocks other actions for dashcooldown seconds.
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer=dashcooldown;
    }

    public IEnumerator AttackPunch()
    {
        // Ends the dash at once and plays the power punch for 0.5 s, then drifts forward for
        // afterPPcooldown seconds.
        pressed1 = false;
        dashtimer = 0;
        anim.GetComponent<CharacterAnimator>().powerPunch = true;
		if(control == true && invuneravel == 0)
			Instantiate(dashObj, transform.position, target.transform.rotation);
        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        anim.GetComponent<CharacterAnimator>().powerPunch = false;
        atacipationactiontime = 0;
		atacando = false;
        wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range (0,4);
    }

    public IEnumerator  MenosVida()
    {
        yield return new WaitForSeconds(1);
		// Removes this object one second after being started.
		Destroy (gameObject);
    }

    public IEnumerator Groundeffect()
    {
        // The ground effect spawns where the character stands one second later.
        yield return new WaitForSeconds(1);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }
    public IEnumerator Transformation()
    {
        // Enables TransformationControl, then clears the animator's chargeRelease after 0.3 s.
        GetComponent<TransformationControl>().enabled = true;
        yield return new WaitForSeconds(0.3f);
        GetComponent<CharacterAnimator>().chargeRelease = false;
    }
    #endregion

    #region amoeba

    public void Reflect()
    {
        // Opens the reflect window, turns to face against the projectile's forward and removes it.
        // Its collider is disabled first, so it cannot trigger again before the removal takes
        // effect.
        reflecttime = reflectcooldown;
        transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
        destroymagia.GetComponent<BoxCollider>().enabled = false;
        Destroy(destroymagia);
        // Range with integer bounds excludes 3, so one of the three reflect points is chosen.
        int ray = UnityEngine.Random.Range(0, 3);
        Instantiate(attack[1], reflectpoints[ray].transform.position, reflectpoints[ray].transform.rotation);
    }
    #endregion
}
