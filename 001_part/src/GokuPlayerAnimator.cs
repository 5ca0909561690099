/*
 * Turns cross-platform input into movement, attacks and damage handling for the player character.
 * Update reads button presses, arms the dash and starts the attack coroutines; FixedUpdate counts
 * down the action timers, moves and turns the transform, regenerates energy and copies timers and
 * flags into the sibling CharacterAnimator. The float timers are shared state: each counts down
 * while positive, is clamped to zero on overshoot and is tested with == 0 as "idle", so setting
 * one slightly negative ends it on the next physics step. OnTriggerEnter reacts to enemy hitboxes
 * by object name, costing life and resistance and starting a knockback. Start holds control off
 * for two seconds while it finds the effect objects under the Player-tagged object.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;
using System;
[Serializable]
public class GokuPlayerAnimator : MonoBehaviour {
    #region variaveis
    /// ///////////////variaveis
    public bool control;
    public bool atacando;
    /// <summary>
    /// Life points: capped at 6 every physics step, and at zero or below the character is marked
    /// destroyed and removed one second later.
    /// </summary>
    public int vida;
    /// <summary>
    /// Kept between 0 and 100 by FixedUpdate; attacks spend it and passive charging refills it.
    /// </summary>
    public float energia;
    /// <summary>
    /// Countdown before passive charging starts; FixedUpdate resets it to 3 seconds each time
    /// charging begins.
    /// </summary>
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Index 1 is the one-off ki blast cost, index 2 the per-second drain while dashing and index 3
    /// the one-off special cost; index 0 is not read in this class.
    /// </summary>
    public int[] gastoEnergy;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;

    /// <summary>
    /// Stun time after resistance breaks: while positive it clears atacando, and the == 0 gates
    /// block walking, attacks, the dash and trigger damage; a positive Berserker forces it back to
    /// zero.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;

    /// <summary>
    /// Lowered by hits; once it falls below zero it is refilled from resistenciavalue and both the
    /// stun and the recovery timer start.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    public float recomporresisttimer;
    public float resistenciacooldown;

    public float speed;
    public float rotspeed;
    public float dashspeed;
    public GameObject target;
    public Transform targetray;                               //drawn of ray for punch
    public float raydist;
    /// <summary>
    /// Busy time set to the current attack's cooldown; while positive it blocks walking, stick
    /// rotation, new combos and ki blasts, and pauses the slide effect.
    /// </summary>
    public float inattacktimer;
    public float combotimer;
    public float combocooldown;
    public GameObject comboObj;
    public float dashtimer;
    public float dashcooldown;
    public GameObject dashObj;
    public GameObject dasheffectobj;
    /// <summary>
    /// After a power punch, the character drifts forward at a third of speed for this many seconds.
    /// </summary>
    public float afterPP;
    public float afterPPcooldown;
    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject kiblastObj;                              //prefab kiblast
    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;
    public float movetoback;                                 //cooldown of imapact 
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
    /// While positive, FixedUpdate forces invuneravel to zero and punch and ki blast hitboxes do no
    /// damage; the dash and the special refresh it.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;
    /// <summary>
    /// Once set it is never cleared here: control stays off and the character slides backward until
    /// MenosVida destroys it.
    /// </summary>
    public bool destroyed;
    public GameObject destroyedObj;
    public float dist;
    public float distMax;
    public float distMin;
    public bool pressed;
    public bool pressed1;
    public int randomattack;                               //random animations of attack
    public LayerMask layermask;                             //mask for identity objects
    /// <summary>
    /// Each dash raycast is turned by 5 degrees about the up axis, so the 11 rays sweep from
    /// straight ahead to 50 degrees to one side.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    public Vector3 InitialRotaion;
    public Vector3 poss;
    public Vector3 pointtomove;
    public float disttopoint;
    public float rot;
    public Vector3 posplayer;
    public float newdist;

    /// <summary>
    /// Stick input scaled by deltaTime and speed; only its direction (for LookRotation) and its
    /// magnitude (sent to the animator) are used, because walking itself translates along the
    /// facing.
    /// </summary>
    public Vector3 movement;
    public GameObject groundeffect;
    public GameObject[] punchseffects;
    public GameObject speedbody;
    /// <summary>
    /// True on steps where the stick is deflected and the character actually walked.
    /// </summary>
    public bool pressionaranalogico;
    /// <summary>
    /// Slide-effect countdown of 0.5 s started when the stick is let go; release latches so it
    /// starts only once per release.
    /// </summary>
    public float releasetimer;
    public int release;
    public GameObject slideeefect;
    /// <summary>
    /// Wind-up of 0.3 s after the dash button goes down; dash movement and ray checks wait until it
    /// is zero.
    /// </summary>
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;

    public GameObject morteControll;

    public ExSpeedLines exCanvas;
    /// /////////////////////
    #endregion
    public float clossestenemyTime;
    #region comportamentos
    /// /////////////////COMPORTAMENTOS
    public int hits;
    /// <summary>
    /// Runs as a coroutine: the lookups run in the first frame, then control is withheld for two
    /// seconds.
    /// </summary>
    public IEnumerator Start()
    {

        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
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
        if (speedbody == null) speedbody = Player.transform.Find("BodyNormal").gameObject;
        // The array must already hold at least four slots, because Combo enables index i for each
        // of its four punches.
        punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
        punchseffects[0].active = false;
        punchseffects[1].active = false;
        // Resistance starts full, so the first break takes resistenciavalue + 1 points of damage.
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;
        control=false;
        yield return new WaitForSeconds(2);
        control = true;
    }
    public void FixedUpdate()
    {
        // Values are copied before this step updates them, so the animator always sees the
        // previous step's timers; timers must have at least 10 entries.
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

        // Life and energy are written to PlayerPrefs each physics step, so other code can read
        // them from there.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);
        myTransform = transform;                                                        //myposition
        // Holds the character at a fixed height and clears the x and z rotation components,
        // leaving only the turn about the vertical axis.
        transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
        transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
        transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);
        Vector3 dir = targetray.forward;                                                //forwar ray
        RaycastHit hit = new RaycastHit();
        float movx = CrossPlatformInputManager.GetAxis("Horizontal");
        float movz = CrossPlatformInputManager.GetAxis("Vertical");
        // Example: stick fully right, speed 10 and deltaTime 0.02 give (0.2, 0, 0).
        movement = new Vector3(movx * Time.deltaTime * speed, 0f, movz * Time.deltaTime * speed);
        clossestenemy rotation = GetComponent<clossestenemy>();
        ///////////carregamento de energias
        if (charge == false && energia >= 100 == false)
        {
            delaytocharge -= Time.deltaTime;
            if (delaytocharge < 0)
            {
                charge = true;
                delaytocharge = 3;
            }
        }
        if (charge == true) energia += Time.deltaTime * 15 / 2;
        if (energia > 100)
        {
            charge = false;
            energia = 100;
        }
        // Running dry also releases the dash, so dashing stops on the next step.
        if (energia < 0)
        {
            energia =0;
            pressed1 = false;
        }///vida menor que zero morto
        // While life stays at or below zero, a new MenosVida coroutine starts on every step; the
        // first to finish destroys the object.
        if (vida <= 0)
        {
            StartCoroutine(MenosVida());
            destroyed = true;
        }
        if (vida >= 6) vida = 6;
        if (destroyed==true)                                        //destroide controll
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if (destroyed == false)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);     //distance form player
            //////////////resistencia///////////////////////
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            // Decrement while positive, then snap any negative overshoot to zero so the == 0 idle
            // checks hold; the other timers follow the same pattern.
            if (recomporresisttimer > 0) recomporresisttimer -= Time.deltaTime;
            if (recomporresisttimer < 0) recomporresisttimer = 0;
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0) invuneravel = 0;
            // Runs even while control is off, so the drift after a power punch continues through a
            // hit stun.
            if (afterPP > 0)
            {
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }
            if (afterPP < 0) afterPP = 0;
            // Timers inside this block only advance while control is on, so a one-second hit stun
            // freezes combos, ki blasts, the dash and the special where they are.
            if (control == true)
            {
                if (inattacktimer > 0) inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0) inattacktimer = 0;
                // The combo lunges forward at a third of speed, but not during a stun.
                if (invuneravel == 0)
                {
                    if (combotimer > 0)
                    {
                       transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);   
                        combotimer -= Time.deltaTime;
                    }
                }
                if (combotimer < 0) combotimer = 0;
                // During a ki blast the stick only turns the character, and the clossestenemy
                // component is told an attack is running; when the timer ends, both that flag and
                // atacando are cleared.
                if (kiblasttimer > 0)
                {
                    if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer-=Time.deltaTime;
                    rotation.especial = true;
                }
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                    rotation.especial = false;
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
                // The dash needs the button held, a running dashtimer and a finished wind-up; it
                // drains gastoEnergy[2] per second, keeps Berserker full and moves at dashspeed.
                if (invuneravel == 0)
                {
                    if (pressed1 == true)
                    {
                        if (dashtimer > 0)
                        {
                            if (dashantecipationtimer == 0)
                            {
                                energia -= Time.deltaTime * gastoEnergy[2];
                                Berserker=Berserkercooldown;
                                dasheffectobj.active = true;
                                transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                                // t lets only the first ray hit in a step start AttackPunch; that
                                // coroutine clears pressed1 and dashtimer before its first yield,
                                // so the dash stops on the next step.
                                int t = 0;
                                posplayer = Player.position;
                                newdist = Vector3.Distance(transform.position, posplayer);
                                for (int i = 0; i < 11; i++)
                                {
                                    Debug.DrawRay(targetray.position, dir * raydist, Color.green);
                                    if (t == 0 && Physics.Raycast(targetray.position, dir, out hit, raydist, layermask))
                                    {
                                        StartCoroutine(AttackPunch());
                                        t = 1;
                                    }
                                    dir = stepAngle * dir;
                                }
                            }
                        }
                    }
                }
                // Letting go of dash forces dashtimer below zero, so the block below ends the dash
                // and clears Berserker in this same step.
                // It waits while a special runs, which keeps its Berserker.
                if (pressed1 == false && especialtimer == 0) dashtimer = -0.1f;
                if (dashtimer < 0)
                {
                    Berserker = 0;
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;
                }
                // For the special's first second the stick steers the character; the timer itself
                // keeps running until especialcooldown is spent.
                if (especialtimer > 0)
                {
                    if (clossestenemyTime < 0) clossestenemyTime = 0;
                    if (clossestenemyTime > 0)
                    {
                        clossestenemyTime -= Time.deltaTime;
                        if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
                    }
                        especialtimer -= Time.deltaTime;
                    rotation.especial = true;                    
                }
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                    rotation.especial = false;
                }
                // A positive Berserker also cancels any stun already running.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker < 0) Berserker = 0;
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (jumpbacktimer < 0) jumpbacktimer = 0;
            }
        }/// move pra tras
        // Knockback runs outside the control and destroyed checks, so it plays during stun; when
        // it ends, all three hit flags on the animator are cleared.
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

        // Walking is allowed only when no attack, stun, ki blast hold, busy time or dash wind-up
        // is active; it moves along the facing, which the rotation block below aims at the stick.
        if (control == true)
        {
            if (destroyed == false)
            {
                if (atacando == false)
                {
                    if (invuneravel == 0)
                    {
                        if (pressed == false)
                        {
                            if (inattacktimer == 0)
                            {
                                if (dashantecipationtimer == 0)
                                {
                                    if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
                                    {
                                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                                        pressionaranalogico = true;
                                        release = 0;
                                    }
                                    else pressionaranalogico = false;
                                }
                            }
                        }
                    }
                }
            }
        }
        ////sliding
        if (release == 0 && pressionaranalogico==false)
            {
                releasetimer = 0.5f;
                release = 1;
            }

            /// ///////////////comportamentos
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
            }///slidding
            if (control == true)
            {
                if (destroyed == false)
                {
                // The character turns to face the stick direction only when neither stunned nor
                // busy with an attack.
                if (invuneravel == 0 && inattacktimer == 0)
                {
                    if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);/// move pra onde olha
                }
                }
            }/// rotaciona o personagem pra onde o stick ta 
    }
    /// <summary>
    /// Button edges are read here because GetButtonDown and GetButtonUp are per frame and can be
    /// missed in FixedUpdate.
    /// </summary>
    public void Update()
    {
        #region c
        if (destroyed == false)
        {
            // Releasing the ki blast button clears pressed, which otherwise blocks walking.
            if (CrossPlatformInputManager.GetButtonUp("Kiblast")) pressed = false;
            // Letting go of dash ends it right away, the same way FixedUpdate does.
            if (CrossPlatformInputManager.GetButtonUp("Dash"))
            {
                dashtimer = -0.1f;
                pressed1 = false;
            }
            if (invuneravel == 0)
            {
                if (control && invuneravel == 0)
                {
                    // A fresh press starts the wind-up; the check below starts dashtimer in the
                    // same frame if energy remains.
                    if (CrossPlatformInputManager.GetButtonDown("Dash"))
                    {
                        pressed1 = true;
                        dashantecipationtimer = 0.3f;
                    }/////// dash
                    // Holding dash with energy above zero restarts dashtimer whenever it is idle;
                    // with the button up, the dash flag is dropped.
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
                    // Holding Attack chains combos: Combo sets combotimer before its first yield,
                    // so the next frame is blocked until the lunge ends.
                    if (dashtimer == 0)////////////////// impact normal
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
                    // At least 20 energy is needed to start, but gastoEnergy[1] is only taken when
                    // the blast spawns.
                    if (dashtimer == 0)
                    {
                        if (inattacktimer == 0)
                        {
                            if (kiblasttimer == 0)
                            {
                                if (energia >= 20)
                                {
                                    if (CrossPlatformInputManager.GetButton("Kiblast"))
                                    {
                                        charge = false;
                                        pressed = true;
                                    
                                        StartCoroutine(Kiblast());
                                    }
                                }
                            }
                        }
                    }/////// kiblast
                    // A special needs 50 energy and an idle dash and special timer; busy time from
                    // other attacks does not block it.
                    if (dashtimer == 0)
                    {
                        if (especialtimer == 0)
                        {
                            if (energia >= 50)
                            {
                                if (CrossPlatformInputManager.GetButtonDown("Especial"))
                                {
                                    charge = false;
                                    
                                    StartCoroutine(Especial());
                                  }
                            }
                        }
                    }
                    // Debug.Break pauses the editor; in a player build it has no effect.
                    if (CrossPlatformInputManager.GetButtonDown("Pause"))
                    {
                        Debug.Break();
                    }
                }
            }
        }

                #endregion///controllers
            }
    /// <summary>
    /// Unity runs this as a coroutine; counted records whether this call dealt damage, so only that
    /// call clears hits.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger) {
            bool counted = false;
            // A dead zone destroys the character after one second, whatever its life or guards.
            if (colliderTrigger.gameObject.tag == "DeadZone")
            {
                StartCoroutine(MenosVida());
            }

            if (hits == 0)
            {
                // A life fruit gives 2 life; any amount above 6 is cut back on the next physics
                // step.
                if (colliderTrigger.gameObject.name == "LifeFruit")
                {
                    vida += 2;
                }
            }

            // All damage needs the character to be not stunned and the hits guard to be free;
            // punch and ki blast hits also need Berserker and scapetimer at zero.
            if (invuneravel == 0)
            { 
            if (Berserker == 0)
            {
                if (scapetimer == 0)
                {
                    if (hits == 0)
                    {
                        if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
                        {
                            // Control goes away for one second; resistance and knockback only
                            // change after that wait, and hits stays at 1 for about 1.05 s,
                            // blocking other hits meanwhile.
                            control = false;
                            combotimer = 0;
                            if (resistencia <= 0) StartCoroutine(Groundeffect());
                            vida--;
                            hits++;
                            counted = true;
                            GetComponent<CharacterAnimator>().hit1 = true;
                            yield return new WaitForSeconds(1);
                            control = true;
                        resistencia -= 4;
                        movetoback = movetobackcooldown[0];

                    }
                    }
                }
            }
            /////// recebendo Impacto
            if (Berserker == 0)
            {
                if (scapetimer == 0)
                {
                    if (hits == 0)
                    {
                        if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
                        {
                            // The ground effect plays only if resistance was already at or below
                            // zero before this hit takes one more point.
                            if (resistencia <= 0)StartCoroutine(Groundeffect());
                            resistencia--;

                        vida--;
                        hits++;
                        counted = true;
                        GetComponent<CharacterAnimator>().hit = true;
                        movetoback = movetobackcooldown[0];
                        }
                    }
                }
            }
            if (hits == 0)
            {
                // A special hit cancels every action timer, the held buttons, the dash effect and
                // Berserker, takes 4 resistance and uses the longer knockback at index 1.
                if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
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
                    // Unlike the other hits, the ground effect here plays when resistance is still
                    // above zero.
                    if (resistencia > 0) StartCoroutine(Groundeffect());
                    resistencia -= 4;
                vida--;
                hits++;
                counted = true;
                GetComponent<CharacterAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }
    }
        // The short wait keeps hits set across the same physics step, so overlapping triggers do
        // not count twice.
        yield return new WaitForSeconds(0.05f);
        if (counted) hits = 0;
    }
    #endregion
    #region Ataques
    /////ataques
    public IEnumerator Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = 0;
        if (control == true)
        {
            if (invuneravel == 0)
            {
                GameObject combo = (GameObject)Instantiate(comboObj, transform.position, target.transform.rotation);
                combo.transform.parent = transform;
            }
        }
        // Each of the four punches shows effect i between two 0.1 s waits, about 0.8 s in all;
        // punches are skipped while destroyed or stunned, and speedbody stays hidden until the
        // loop ends.
        for (int i = 0; i < 4; i++)
        {
            if (destroyed == false)
            {
                if (invuneravel == 0)
                {
                    speedbody.active = false;
                    if (i==0)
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
        }
        speedbody.active = true;
        randomattack = UnityEngine.Random.Range(0, 4);
        // atacando and wait are reset 0.5 s after the last punch.
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }
    public IEnumerator Punchs()
    {
        combotimer = 0;
        int randanim = 0;
        if (control == true)
        {
            if (invuneravel == 0)
            {
                GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
                combo.transform.parent = transform;
            }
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
    public IEnumerator Kiblast()
    {
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true)
        {
            if (invuneravel == 0)
            {
                Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
                energia -= gastoEnergy[1];
            }
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }/////ataque especial rajada de kiblast
    public IEnumerator Especial()
    {
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if (control == true)
        {
            if (invuneravel == 0)
            {
                exCanvas.ExActive();
                Instantiate(especialObj, target.transform.position, target.transform.rotation);
                energia -= gastoEnergy[3];
            }
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }
    public IEnumerator Dash()
    {
        yield return new WaitForSeconds(1);
              Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }
    public IEnumerator AttackPunch()
    {
        pressed1 = false;
        dashtimer = 0;
        GetComponent<CharacterAnimator>().powerPunch = true;
        if (control == true)
        {
            if (invuneravel == 0)
            {
                Instantiate(dashObj, transform.position, target.transform.rotation);
            }
        }
        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        GetComponent<CharacterAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }
    #endregion
    public IEnumerator MenosVida()////morrendo
    {
        yield return new WaitForSeconds(1);
        Destroy(this.gameObject);
    }
    public IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }
}
