/*
 * Drives a player-controlled fighter in Unity. Update reads buttons and starts attack coroutines;
 * FixedUpdate counts down action timers, moves and turns the body, refills energy and copies state
 * to a CharacterAnimator; OnTriggerEnter applies damage from enemy hitboxes, matched by name or
 * tag. The methods share state only through public fields, mostly float timers where a positive
 * value means an action is running and zero means idle. A coroutine typically sets a timer, waits,
 * spawns a prefab and charges energy, and FixedUpdate steps that timer down and clamps it at zero.
 * Start's child lookups finish before its first yield, so they are done before the first Update,
 * and input stays locked for its first two seconds.
 */
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZamasuPlayerAnimator : MonoBehaviour
{
    /// <summary>
    /// Gates input and movement. It is false during Start's two-second wait, during the one-second
    /// stun from a punch hit, and permanently once destroyed is set.
    /// </summary>
    public bool control;
    public bool atacando;
    /// <summary>
    /// Capped at 6 in FixedUpdate. At 0 or below the object is marked destroyed and removed a
    /// second later.
    /// </summary>
    public int vida;
    /// <summary>
    /// Kept between 0 and 100 by FixedUpdate. Refills at 7.5 per second once delaytocharge runs
    /// out.
    /// </summary>
    public float energia;
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Index 1 is the kiblast cost per shot, index 2 the dash drain per second, and index 3 the
    /// especial cost, so the array needs at least four entries.
    /// </summary>
    public int[] gastoEnergy;

    public Transform Player;

    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Seconds of stagger left. While above zero, hits in OnTriggerEnter and all new input in
    /// Update are ignored, and atacando is held false.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Hits subtract from this. Once it drops below zero, FixedUpdate restores it to
    /// resistenciavalue and starts the invulnerability and recovery timers.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    public float recomporresisttimer;
    public float resistenciacooldown;

    public float speed;
    public float rotspeed;
    public float dashspeed;

    //Ataques
    public GameObject target;
    public Transform targetray;
    public float raydist;
    /// <summary>
    /// While above zero, walking, stick turning and starting a new dash, combo or kiblast are
    /// blocked.
    /// </summary>
    public float inattacktimer;

    //combo
    public float combotimer;
    public float combocooldown;
    public GameObject comboObj;

    //dash
    public float dashtimer;
    public float dashcooldown;
    public GameObject dashObj;
    public GameObject dasheffectobj;
    /// <summary>
    /// Seconds of slow forward glide after a dash punch lands, at speed / 3.
    /// </summary>
    public float afterPP;
    public float afterPPcooldown;

    //kiblast
    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject kiblastObj;

    //especial
    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;
    public GameObject[] especialObjAnim;

    //reação a hits
    public float movetoback;
    /// <summary>
    /// Index 0 sets the knockback time for punch and kiblast hits; index 1 sets it for especial
    /// hits.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;

    //Antecipation
    public float atacipationactiontime;
    public float[] atacipationactioncooldown;
    public int wait;

    //scape
    public float scapetimer;
    public float scapecooldown;

    //jumpback
    public float jumpbacktimer;
    public float jumpbackcooldown;

    //slide
    public float slide;
    public float slidecooldown;

    /// <summary>
    /// Super-armor window. While above zero, punch and kiblast hits are ignored, and FixedUpdate
    /// forces invuneravel back to 0.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;

    //destroyed
    public bool destroyed;
    public GameObject destroyedObj;

    //Distancia do Player
    public float dist;
    public float distMax;
    public float distMin;

    public bool pressed;
    public bool pressed1;
    public int randomattack;

    // raio para atingir o player
    public LayerMask layermask;

    /// <summary>
    /// Angle between successive rays of the dash-punch fan. stepAngle2 does the same for the
    /// reflect fan.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

    public Quaternion	 stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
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

    /// <summary>
    /// True while the stick moves the body. Its falling edge starts the slide effect through
    /// release and releasetimer.
    /// </summary>
    public bool pressionaranalogico;
    public float releasetimer;
    public int release;

    public GameObject slideeefect;

    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;

    public GameObject morteControll;

    public ExSpeedLines exCanvas;

    /// <summary>
    /// Seconds at the start of an especial during which the stick can still turn the body.
    /// </summary>
    public float clossestenemyTime;

    public GameObject[] activeObjects;

    //MagiaReflect

    public int hits;
    public LayerMask layermask2;
    public GameObject[] attack;
    public float raydist2;
    public GameObject destroymagia;
    public GameObject effect;
    /// <summary>
    /// While above zero, a reflect is active and new combos cannot start.
    /// </summary>
    public float reflecttime;
    public float reflectcooldown;
    public bool reflect;
    /// <summary>
    /// Reflect picks a random spawn point from the first three entries.
    /// </summary>
    public GameObject[] reflectpoints;

    //Setup
    public IEnumerator Start()
    {
        // Scene objects are found by name and tag, so this fails if ExCanvas or a Player-tagged
        // object is missing.
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
        activeObjects[0].active = false;
        energia = 100;
        delaytocharge = 3;
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        anim = GetComponent<Animator>();
        // Each effect below is a named child of the Player-tagged object and must exist under that
        // exact path.
        target = Player.transform.Find("target(Player)").gameObject;
        targetray = Player.transform.Find("targetray(Player)").transform;
        dasheffectobj = Player.transform.Find("DashNormal").gameObject;
        destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;

        dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
        slideeefect = Player.transform.Find("effectslide").gameObject;

        if (speedbody == null)
            speedbody = Player.transform.Find("BodyNormal").gameObject;

        // Entries 2 and 3 reuse the same right and left punch objects as 0 and 1, so hiding the
        // first two hides all four. Combo indexes up to 3, so the array needs four slots.
        punchseffects[0] = Player.transform.Find("PunchsKaio/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("PunchsKaio/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("PunchsKaio/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("PunchsKaio/PunchL").gameObject;
        punchseffects[0].active = false;
        punchseffects[1].active = false;


        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;
        // Locks control for two seconds after spawning. Start runs as a coroutine, so Update and
        // FixedUpdate keep running during the wait.
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

    //Movimento
    public void FixedUpdate()
    {
        // Copies the timers the animator reads each physics step. timers[1] may be overwritten
        // with 0 below while a reflect runs.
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
        anim.GetComponent<CharacterAnimator>().reflect = reflect;
        // Saves life and energy every physics step, where other code can read them through
        // PlayerPrefs.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);
        myTransform = transform;
        Vector3 forward = targetray.forward;
        RaycastHit hit = new RaycastHit();
        // Pins the body to a fixed height and zeroes the quaternion's x and z components, so
        // translations and LookRotation stay in a flat plane.
        transform.position = new Vector3(transform.position.x,-1.53f,transform.position.z);
        Quaternion rotation = transform.rotation;
        rotation.z = 0;
        transform.rotation = rotation;
        rotation = transform.rotation;
        rotation.x = 0;
        transform.rotation = rotation;

        // Stick input scaled by deltaTime and speed. It is used for facing and, through its
        // magnitude, for the animator; actual walking is the forward Translate further down.
        movement = new Vector3(CrossPlatformInputManager.GetAxis("Horizontal") * Time.deltaTime * speed, 0.0f, CrossPlatformInputManager.GetAxis("Vertical") * Time.deltaTime * speed);

        // The clossestenemy component's especial flag is raised while a kiblast or especial timer
        // runs and lowered when it ends.
        clossestenemy aaa = GetComponent<clossestenemy>();

        // Counts the reflect window down and suppresses the combo timer the animator sees during
        // it.
        if (reflecttime > 0)
        {
            reflecttime -= Time.deltaTime;
            reflect = true;
            anim.GetComponent<CharacterAnimator>().timers[1] = 0;
        }

        if (reflecttime < 0)
        {
            reflecttime = 0;
            reflect = false;
        }

        // Refill only starts after 3 s below 100. Example: at 50 energy, refill starts after 3 s
        // and reaches 100 about 6.7 s later at 7.5 per second; clearing charge restarts the 3 s
        // delay.
        if (!charge)
        {
            if (energia < 100)
            {
                delaytocharge -= Time.deltaTime;
                if (delaytocharge < 0)
                {
                    charge = true;
                    delaytocharge = 3f;
                }
            }
        }

        if (charge)
            energia += Time.deltaTime * 15 /  2;
        
        if (energia > 100)
        {
            charge = false;
            energia = 100;
        }

        // Running out of energy also releases the dash, which stops the drain in the dash block.
        if (energia < 0)
        {
            energia = 0;
            pressed1 = false;
        }

        // Runs every step while life is 0 or below, so the one-second destroy coroutine is started
        // again each step until the object is gone.
        if (vida <= 0)
        {
            StartCoroutine(MenosVida());
            destroyed = true;
        }

        if (vida >= 6)
            vida = 6;

        // Once destroyed, control is off for good and the body slides backward at movetobackforce.
        if (destroyed == true)
        {
            control = false;
            destroyedObj.SetActive(true);
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        if (destroyed == false)
        {
            dist = Vector3.Distance(myTransform.position, Player.transform.position);

            // Example: with resistenciavalue 10, punch hits take it to 6, 2, then -2; the next
            // step restores 10 and grants invunecooldown seconds of invulnerability.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;

            }

            if (recomporresisttimer >0)
                recomporresisttimer -= Time.deltaTime;

            if (recomporresisttimer < 0)
                recomporresisttimer = 0;

            // Each timer here follows the same pattern: decrement while positive, then clamp the
            // small negative overshoot back to exactly 0, which other checks compare against.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            if (invuneravel < 0)
                invuneravel = 0;

            // The glide after a dash punch runs even without control.
            if (afterPP > 0 )
             {
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }

            if (afterPP < 0)
                afterPP = 0;

            // The action timers below only advance while controllable, so they freeze during the
            // one-second punch stun.
            if (control == true)
            {
                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;

                if (inattacktimer < 0)
                    inattacktimer = 0;

                // The combo lunge only applies when not staggered, but its timer is clamped either
                // way.
                if(invuneravel == 0)
                if(combotimer > 0)
                {
                    transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                    combotimer -= Time.deltaTime;
                }

                if (combotimer < 0)
                    combotimer = 0;

                // During a kiblast, the stick can still turn the body.
                if (kiblasttimer > 0)
                {
                        if(movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);

                        kiblasttimer -= Time.deltaTime;
                        aaa.especial = true;
                }

                if (kiblasttimer < 0)
                {
                        atacando = false;
                        kiblasttimer = 0;
                    aaa.especial = false;
                }

                    // The 0.3 s anticipation set when Dash is pressed plays its effect; the dash
                    // does not move until this reaches 0.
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
                

                // An active dash drains energy per second, keeps super armor up and pushes forward
                // at dashspeed. It also fans 11 rays 5 degrees apart from the target ray, covering
                // 0 to 50 degrees to one side.
                if(invuneravel== 0)
                if (pressed1 == true)
                    if (dashtimer > 0)
                        if (dashantecipationtimer == 0)
                        {
                            energia -= Time.deltaTime * gastoEnergy[2];


                            Berserker = Berserkercooldown;
                            dasheffectobj.SetActive(true);
                            
                            transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                            int hit1 = 0;

                            posplayer = Player.position;
                            newdist = Vector3.Distance(transform.position, posplayer);

                            // Only the first ray that hits starts AttackPunch. That coroutine
                            // clears pressed1 and dashtimer, so the dash ends on the next step.
                            for (int j = 0; j < 11; j++)
                                {
                                Debug.DrawRay(targetray.position, forward * raydist,Color.green);
                                if (hit1 == 0)
                                    if (Physics.Raycast(targetray.position, forward, out hit, raydist, layermask))
                                    {
                                        StartCoroutine(AttackPunch());
                                        hit1 = 1;
                                    }
                                forward = stepAngle * forward;
                            }

                            
                        }
                
                // Letting go of the dash sets the timer just below zero so the block below runs
                // its cleanup and resets it to 0. It waits while a special runs, which keeps its
                // Berserker.
                if (pressed1==false && especialtimer==0)
                    dashtimer = -0.1f;

                // Cleanup for a released or cancelled dash: drops super armor and the dash effect,
                // then zeroes the timer so a new dash can begin.
                if (dashtimer < 0)
                {
                    Berserker = 0;
                    dasheffectobj.SetActive(false);
                    wait = 0;
                    dashtimer = 0;

                }

                // Counts the especial down and lets the stick steer only during its first
                // clossestenemyTime seconds.
                if (especialtimer > 0)
                {
                    if(clossestenemyTime < 0)
                    {
                        clossestenemyTime = 0;
                    }

                    if(clossestenemyTime > 0)
                    {
                        clossestenemyTime -= Time.deltaTime;
                        if (movement != Vector3.zero)
                            transform.rotation = Quaternion.LookRotation(movement);
                    }




                    especialtimer -= Time.deltaTime;
                    aaa.especial = true;

                }

                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                    aaa.especial = false;
                }

                // Super armor overrides stagger; invuneravel is forced back to 0 for as long as
                // this runs.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker < 0)
                    Berserker = 0;

                // Backward hop at walking speed.
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime*speed);
                    
                }

                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;



            }




            }


            // Knockback from a hit runs whether or not the body is controllable. When it ends, the
            // animator's three hit flags are cleared.
            if (movetoback > 0)
            {
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);

            }

            if (movetoback < 0)
            {

                movetoback = 0;
                anim.GetComponent<CharacterAnimator>().hit = false;
                anim.GetComponent<CharacterAnimator>().hit1 = false;
                anim.GetComponent<CharacterAnimator>().hitImpact = false;

        }




        // Walking needs control, no stagger, no held kiblast, no attack lock and no dash
        // anticipation. It moves along the current facing, which the block at the end of this
        // method turns toward the stick.
        if (control == true)
        {
            if (destroyed == false)
            {
                if (atacando == false && invuneravel == 0)
                {
                    if (pressed == false)
                    {
                        if (inattacktimer == 0 && dashantecipationtimer == 0)
                        {
                            // Any stick deflection resets release, arming the slide effect for the
                            // next release.
                            if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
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


                    }


                }
            }
        }

        // When the stick is released after walking, release latches to 1 and the slide effect gets
        // half a second. The latch keeps this from restarting every step.
        if(release == 0)
        {
        if (pressionaranalogico == false)
        {
                releasetimer = 0.5f;
                release = 1;
                
           }
        }

        // The slide countdown pauses while an attack lock is active.
        if (inattacktimer == 0)
        {
            if (releasetimer > 0)
            {
               slideeefect.SetActive(true);

                    releasetimer -= Time.deltaTime;

                
            }

        
        }

        if (releasetimer < 0)
        {
            slideeefect.SetActive(false);
            releasetimer = 0;
        }





        // Faces the stick direction unless staggered or attack-locked. A zero vector is skipped
        // because LookRotation needs a direction.
        if (control == true)
        {
            if (destroyed == false)
            {
                if (invuneravel == 0)
                {
                    if (inattacktimer == 0)
                    {
                        if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);

                    }
                }
            }
        }

    }

    //Controle dos Ataques
    public void Update()
    {
        // The ray direction is rotated step by step in the reflect fan below, so it starts fresh
        // from the target ray each frame.
        Vector3 forward = targetray.forward;
        RaycastHit hit = new RaycastHit();

        

        if (destroyed == false)
        {
        if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
            pressed = false;

        // Releasing Dash sets the timer to -0.1 so FixedUpdate runs its dash cleanup.
        if (CrossPlatformInputManager.GetButtonUp("Dash"))
        {
            dashtimer = -0.1f;
            pressed1 = false;
        }

            if (invuneravel == 0)
            {

        // New actions start only while controllable and not staggered.
        if (control && invuneravel == 0)
        {
                

                // Pressing Dash arms it and starts the 0.3 s anticipation. Holding it with energy
                // left then starts the dash timer below; without energy, pressed1 is held until
                // FixedUpdate clears it at zero energy.
                if (CrossPlatformInputManager.GetButtonDown("Dash"))
                    {
                        pressed1 = true;
                        dashantecipationtimer = 0.3f;

                    }
                

                if (dashtimer == 0)
                {
                    if (energia > 0)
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
                }

                // Attack first tries to reflect a projectile. It fans 20 rays 5 degrees apart on
                // layermask2, and only the first hit is reflected.
                if (combotimer == 0)
                {
                    if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                    {
                        int hit1 = 0;

                        for (int j = 0; j < 20; j++)
                        {
                            Debug.DrawRay(targetray.position, forward * raydist2, Color.green);
                            if (hit1 == 0)
                                if (Physics.Raycast(targetray.position, forward, out hit, raydist2, layermask2))
                                {
                                    destroymagia = hit.transform.gameObject;
                                    Reflect();

                                    hit1 = 1;
                                }

                            forward = stepAngle2 * forward;
                        }
                    }
                }

                //Ataques
                if (reflecttime == 0)
                {
                    // If a reflect fired above, reflecttime is already positive, so the enclosing
                    // check skips the combo in this same frame.
                    if (dashtimer == 0)
                    {
                        if (inattacktimer == 0)
                        {
                            if (combotimer == 0)
                            {
                                if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                                {
                                    StartCoroutine(Combo());
                                }
                            }
                        }
                    }
                }

                // Holding Kiblast with at least 20 energy starts a shot and stops the refill.
                // pressed stays true until the button is released, which blocks walking.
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

                // Especial needs 50 energy and a fresh press, not a hold.
                if (dashtimer == 0)
                    if (especialtimer == 0)
                        if (energia >=50)
                        {


                            if (CrossPlatformInputManager.GetButtonDown("Especial"))
                            {
                                charge = false;
                                StartCoroutine(Especial());
                            }
                        }


                // Pauses the editor's play mode.
                if (CrossPlatformInputManager.GetButtonDown("Pause"))
                    Debug.Break();
            }
        }
    }

    }

    /// <summary>
    /// Runs as a coroutine so a punch hit can wait out its stun and the damage lock can clear after
    /// a short delay.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Compared at the end to tell whether this call landed a hit. Only that call resets the
        // lock.
        int hitsBefore = hits;

        #region Vida
        // Tagged death zones destroy the object after a second, regardless of invulnerability.
        if (colliderTrigger.gameObject.tag == "DeadZone")
        {
            StartCoroutine(MenosVida());
        }

        // A LifeFruit heals 2 unless a hit is locking. The cap of 6 is applied in FixedUpdate.
        if (hits == 0)
        if (colliderTrigger.gameObject.name == "LifeFruit")
        {
            vida += 2;
        }
        #endregion

        if (invuneravel == 0)
        {

            // A punch hit costs 1 life and stuns for a second. Resistance and knockback only apply
            // after the stun, and the ground effect is spawned only if resistance was already
            // spent.
            if (Berserker == 0)
                if (scapetimer == 0)
                    if (hits == 0)
                        if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
                        {
                    control = false;
                            combotimer = 0;

                    if(resistencia <= 0)
                        StartCoroutine(Groundeffect());


                    vida -= 1;
                    hits += 1;
                    anim.GetComponent<CharacterAnimator>().hit1 = true;
                    yield return new WaitForSeconds(1);
                    control = true;
                    resistencia -= 4;

                            // Example: with movetobackcooldown[0] at 0.3, FixedUpdate pushes the
                            // body back for 0.3 s.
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
                            vida -= 1;
                            hits += 1;
                            anim.GetComponent<CharacterAnimator>().hit = true;

                            movetoback = movetobackcooldown[0];
            }

            // Especial hits ignore super armor and the escape timer. They cancel every running
            // action and the dash, and use the longer knockback from index 1.
            if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
            {
                            if (hits == 0)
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

                                // Unlike the other hits, the ground effect spawns here while
                                // resistance is still positive.
                                if (resistencia > 0)
                                    StartCoroutine(Groundeffect());

                                resistencia -= 4;
                                vida -= 1;
                                hits += 1;
                                anim.GetComponent<CharacterAnimator>().hitImpact = true;

                                movetoback = movetobackcooldown[1];
                            }
            }
            

        }

        // Clears the lock 0.05 s after a hit, or about 1.05 s after a punch hit because of its
        // stun wait. Triggers arriving in that window skip the hit checks.
        bool tookHit = hits > hitsBefore;
        yield return new WaitForSeconds(0.05f);
        if (tookHit) hits = 0;
    }

    /// <summary>
    /// Sets the combo and attack-lock timers together, spawns the combo object as a child, then
    /// shows four punch effects in turn. Each takes 0.1 s hidden and 0.1 s shown, about 0.8 s in
    /// all.
    /// </summary>
    public IEnumerator Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = 0;
        if (control == true)
            if (invuneravel == 0)
            {

                // Parented so the hitbox follows the body, spawned at its position with the
                // target's rotation.
                GameObject combo = Instantiate(comboObj, transform.position, target.transform.rotation) as GameObject;
                combo.transform.parent = this.transform;
            }

        
        // Steps skipped while staggered or destroyed take no time, so a hit shortens the sequence.
        for (int j = 0; j < 4; j++)
        {
            if (destroyed == false)
            {
            if (invuneravel == 0)
            {
                    speedbody.SetActive(false);

                    if (j == 0)
                    {
                        yield return new WaitForSeconds(0.1f);
                        punchseffects[j].SetActive(true);
                    }

                    if (j == 1)
                    {
                        yield return new WaitForSeconds(0.1f);
                        punchseffects[j].SetActive(true);
                    }

                    if (j == 2)
                    {
                        yield return new WaitForSeconds(0.1f);

                        punchseffects[j].SetActive(true);
                    }

                    if (j == 3)
                    {
                        yield return new WaitForSeconds(0.1f);
                            punchseffects[j].SetActive(true);
                    }

                    yield return new WaitForSeconds(0.1f);
                    punchseffects[j].SetActive(false);
                    
                    Debug.Log(randanim);


                }
            }
        }

        // Restores the normal body model and, after half a second, clears the attack flags.
        speedbody.SetActive(true);

        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);

        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// Spawns the combo object at the target point, then waits four 0.2 s steps before clearing the
    /// attack flags. Unlike Combo, it clears the combo timer instead of setting it.
    /// </summary>
    public IEnumerator Punchs()
    {
        combotimer = 0;
        int randanim = 0;
        if (control == true)
            if (invuneravel == 0)
            {

                GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
                combo.transform.parent = this.transform;
            }


        for (int j = 0; j < 4; j++)
        {
            yield return new WaitForSeconds (0.2f);
            randanim = Random.Range(0, 4);

        }

    randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds (0.5f);

        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// Locks attacks for the whole cooldown, then fires at the target point. Energy is charged only
    /// if the shot spawns.
    /// </summary>
    public IEnumerator Kiblast()
    {
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds (kiblastcooldown);

        if (control == true)
            if (invuneravel == 0)
            {
                GameObject term = Instantiate(kiblastObj, target.transform.position, target.transform.rotation) as GameObject;
                energia -= gastoEnergy[1];
            }
        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Raises super armor and the especial timers, waits 1.3 s, triggers the screen speed lines and
    /// spawns the attack, then hides the two animation objects 1.3 s later.
    /// </summary>
    public IEnumerator Especial()
    {
        clossestenemyTime = 1;
        especialObjAnim[0].SetActive(true);
        especialObjAnim[1].SetActive(true);
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;

        yield return new WaitForSeconds(1.3f);



        if (control == true)
            if (invuneravel == 0)
            {
                exCanvas.ExActive();
                GameObject especiall = Instantiate(especialObj, target.transform.position, target.transform.rotation) as GameObject;


                energia -= gastoEnergy[3];
            }

        yield return new WaitForSeconds(1.3f);

        especialObjAnim[0].SetActive(false);
        especialObjAnim[1].SetActive(false);



        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Sets up a dash one second after starting: super armor, dash timer and attack lock.
    /// </summary>
    public IEnumerator Dash()
    {


        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Called by the dash ray fan. It ends the dash at once, plays the power punch, spawns the dash
    /// hitbox and starts the forward glide, then clears everything after half a second.
    /// </summary>
    public IEnumerator AttackPunch()
    {
        pressed1 = false;
        dashtimer = 0;
        

        anim.GetComponent<CharacterAnimator>().powerPunch = true;
        if (control == true)
            if (invuneravel == 0)
            Instantiate(dashObj, transform.position, target.transform.rotation);

        

        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);

        
        anim.GetComponent<CharacterAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.SetActive(false);
        randomattack = Random.Range(0, 4);
    }

    /// <summary>
    /// Waits a second before removing the object, so the destroyed slide plays.
    /// </summary>
    public IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(1);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Spawns the ground effect one second later at wherever the body is then.
    /// </summary>
    public IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds (1);
        Instantiate (groundeffect, transform.position, transform.rotation);
    }


    /// <summary>
    /// Starts the reflect window and turns the body to face the incoming projectile. It disables
    /// the projectile's box collider before destroying it, then fires attack[1] from a random
    /// reflect point.
    /// </summary>
    public void Reflect()
    {
        reflecttime = reflectcooldown;

        transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
        destroymagia.GetComponent<BoxCollider>().enabled = false;

        Destroy(destroymagia);

        // Random.Range with integers excludes the upper bound, so only indices 0 to 2 are chosen.
        int index = Random.Range(0, 3);
        Instantiate(attack[1], reflectpoints[index].transform.position, reflectpoints[index].transform.rotation);
    }
}
