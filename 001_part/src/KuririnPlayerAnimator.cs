/*
 * Drives a player character from cross-platform input. Update reads buttons, sets dash flags and
 * starts the Combo, Kiblast and Especial coroutines. FixedUpdate counts down the shared timer
 * fields, moves and turns the transform, regenerates energia, and copies state into the sibling
 * CharacterAnimator and into PlayerPrefs. OnTriggerEnter applies damage or healing based on the
 * name or tag of the collider that was hit. Most timers follow one rule: a value above 0 means
 * active and counts down, and a value below 0 is clamped to 0 on the next physics step. Start must
 * resolve the child objects under Player before the effect fields are used.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System;
using UnityEngine.Playables;
using Object = System.Object;

[System.Serializable]
public class KuririnPlayerAnimator : MonoBehaviour {
    /// <summary>
    /// Gate for input-driven movement, dash, attacks and timer countdowns. It is false for the
    /// first 2 s of Start and for 1 s after a punch hit. Once destroyed is set, it stays false.
    /// </summary>
    public bool control;
    public bool atacando;
    /// <summary>
    /// Clamped to at most 6 each physics step, so a LifeFruit at 5 only reaches 6. At 0 or below it
    /// sets destroyed and starts MenosVida.
    /// </summary>
    public int vida;
    /// <summary>
    /// Kept between 0 and 100. It regenerates at 7.5 per second once charge is on. It is spent by
    /// dashing (gastoEnergy[2] per second), by Kiblast (gastoEnergy[1]) and by Especial
    /// (gastoEnergy[3]).
    /// </summary>
    public float energia;
    public float delaytocharge;
    public bool charge;
    public int[] gastoEnergy;

    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// While above 0, it blocks input in Update, walking, combo creep and trigger damage, and
    /// forces atacando to false. A running Berserker resets it to 0 every step.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;

    /// <summary>
    /// Lowered by 4 per punch or especial hit and by 1 per kiblast hit. When it drops below 0, it
    /// refills to resistenciavalue and grants invuneravel and recomporresisttimer. For example,
    /// with resistenciavalue 6: punch 6→2, kiblast 2→1, punch 1→-3, then a reset to 6.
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
    public GameObject especialObjAnim; 
    public float movetoback;
    /// <summary>
    /// Knockback durations. Index 0 is used for punch and kiblast hits, and index 1 for especial
    /// hits.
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
    /// A 5 degree turn about the up axis. The dash applies it repeatedly to sweep 11 rays from 0 to
    /// 50 degrees off targetray's forward.
    /// </summary>
    public Quaternion stepAngle;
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

    /// <summary>
    /// Builds the yaw step used by the dash raycast fan in FixedUpdate.
    /// </summary>
    public KuririnPlayerAnimator()
    {
        this.stepAngle = Quaternion.AngleAxis((float) 5, Vector3.up);
    }

    /// <summary>
    /// Runs as a coroutine. It resolves the effect objects as named children of the object tagged
    /// Player, hides them, and then holds control off for 2 s. punchseffects must have at least
    /// four slots. Slots 2 and 3 reuse the right and left punches, so Combo's four steps alternate
    /// right, left, right, left.
    /// </summary>
    public virtual IEnumerator Start()
    {
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
        energia = 100f;
        delaytocharge = 3f;
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        anim = this.GetComponent<Animator>();
        target = Player.transform.Find("target(Player)").gameObject;
        targetray = Player.transform.Find("targetray(Player)").transform;
        dasheffectobj = Player.transform.Find("DashNormal").gameObject;
        destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
        dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
        slideeefect = Player.transform.Find("effectslide").gameObject;
        if (speedbody == null)
        {
            speedbody = Player.transform.Find("BodyNormal").gameObject;
        }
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
        // Update and FixedUpdate keep running during this wait. Only the work guarded by control
        // is suspended.
        yield return new WaitForSeconds(2f);
        control = true;
    }

    /// <summary>
    /// Copies the timers into CharacterAnimator before this step changes them, so the animator sees
    /// last step's values. timers[7] reads movement from the previous step, because movement is
    /// recomputed further down. Slots 8 and 9 both receive movetoback.
    /// </summary>
    public virtual void FixedUpdate()
    {
        this.GetComponent<CharacterAnimator>().timers[1] = combotimer;

        this.GetComponent<CharacterAnimator>().timers[2] = dashtimer;

        this.GetComponent<CharacterAnimator>().timers[3] = kiblasttimer;

        this.GetComponent<CharacterAnimator>().timers[4] = especialtimer;

        this.GetComponent<CharacterAnimator>().timers[5] = dashantecipationtimer;

        this.GetComponent<CharacterAnimator>().timers[6] = recomporresisttimer;

        this.GetComponent<CharacterAnimator>().timers[7] = movement.magnitude;

        this.GetComponent<CharacterAnimator>().analogicoprecionado = pressionaranalogico;

        this.GetComponent<CharacterAnimator>().timers[8] = movetoback;

        this.GetComponent<CharacterAnimator>().timers[9] = movetoback;
        
        this.GetComponent<CharacterAnimator>().dashprecionado = pressed1;

        // Published every physics step so that other scripts can read the current vida and
        // energia.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);

        myTransform = this.transform;

        // Pins the height to a fixed value. It also clears the x and z quaternion components,
        // leaving only the y and w parts that carry yaw.
        Vector3 bla = this.transform.position;
        bla.y = -1.53f;
        this.transform.position = bla;

        int movey = 0;

        Quaternion rot2 = this.transform.rotation;
        rot2.z = movey;
        this.transform.rotation = rot2;

        int movex = 0;

       Quaternion rot1 = this.transform.rotation;
       rot1.x = movex;
       this.transform.rotation = rot1;

        Vector3 fwd = targetray.forward;
        RaycastHit hit = new RaycastHit();
        float horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
        float vetical = CrossPlatformInputManager.GetAxis("Vertical");
        // Scaled by deltaTime and speed. Walking uses speed separately, so this vector mainly
        // supplies the facing direction and the magnitude sent to the animator. For example, stick
        // (1,0) with speed 5 and a 0.02 s step gives (0.1, 0, 0), magnitude 0.1.
        movement = new Vector3(horizontal * Time.deltaTime * speed, 0f, vetical * Time.deltaTime * speed);

        clossestenemy clossestenemy = this.GetComponent<clossestenemy>();

       // Regeneration waits for delaytocharge (3 s) to run out while charge is off and energia is
       // under 100. Kiblast and Especial clear charge in Update, which restarts this wait. At 7.5
       // per second, going from 0 to 100 takes about 13.3 s after the delay.
       if (charge == false && !(energia >= 100))
       {
           delaytocharge -= Time.deltaTime;
           if (delaytocharge < 0)
           {
               charge = true;
               delaytocharge = 3f;
           }
       }

       if (charge == true)
       {
           energia += Time.deltaTime*15/2;
       }

       // Charging stops only when energia passes 100. Spending energy while charge is on does not
       // stop it.
       if (energia > 100)
       {
           charge = false;
           energia = 100f;
       }

       // Running out of energy also releases the dash, because pressed1 drives the dash block
       // below.
       if (energia < 0)
       {
           energia = 0f;
           pressed1 = false;
       }

        // A new MenosVida is started on every step while vida stays at 0 or below. The first one
        // to finish destroys the object.
        if (vida <= 0)
        {
            StartCoroutine(MenosVida());
            destroyed = true;
        }

       if (vida >= 6)
       {
           vida = 6;
       }

        // After death, the character slides backward at movetobackforce with destroyedObj shown.
        // The knockback block also runs, because it sits outside this check.
        if (destroyed == true)
        {
            control = false;
            destroyedObj.SetActive(true);
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        if (destroyed == false)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);

            // The stagger reset: a full refill plus a period of invulnerability and a recovery
            // timer for the animator.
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

            // The slide after a dash punch. It runs even without control, moving forward at a
            // third of speed for afterPPcooldown seconds.
            if (afterPP > 0)
            {
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }
            if (afterPP < 0)
            {
                afterPP = 0;
            }

            if (control == true)
            {
                if (inattacktimer > 0)
                {
                    inattacktimer -= Time.deltaTime;
                }
                if (inattacktimer < 0)
                {
                    inattacktimer = 0;
                }

                // The combo creeps forward at a third of speed. While invulnerable, combotimer
                // freezes instead of counting down.
                if (invuneravel == 0)
                {
                    if (combotimer > 0)
                    {
                        transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                        combotimer -= Time.deltaTime;
                    }
                }
                if (combotimer < 0)
                {
                    combotimer = 0;
                }
                
                // During a kiblast, the character turns toward the stick direction, and
                // clossestenemy.especial stays set until the timer passes below 0.
                if (kiblasttimer > 0)
                {
                    if (movement != Vector3.zero)
                        this.transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer -= Time.deltaTime;
                    clossestenemy.especial = true;
                }
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                    clossestenemy.especial = false;
                }
                
                // Set to 0.3 s on a Dash press. The dash motion below waits until it is exactly 0.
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


                // dashtimer is never counted down. It stays above 0 only while Dash is held, so
                // the dash lasts as long as the hold and the energy. Each step drains energia,
                // refreshes Berserker, and moves at dashspeed (20 × 0.02 s = 0.4 units, for
                // example). It then sweeps the ray fan. The first hit starts AttackPunch, which
                // ends the dash. break1 keeps later rays in the same step from starting more
                // punches.
                if (invuneravel == 0 && pressed1)
                {
                    if (dashtimer > 0 && dashantecipationtimer == 0)
                    {
                        energia -= Time.deltaTime*gastoEnergy[2];
                        Berserker = Berserkercooldown;
                        dasheffectobj.SetActive(true);
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                        int break1 = 0;
                        posplayer = Player.position;
                        newdist = Vector3.Distance(this.transform.position, posplayer);
                        for (int sadas = 0; sadas < 11; sadas++)
                        {
                            Debug.DrawRay(targetray.position, fwd * raydist, Color.green);
                            if (break1 == 0)
                            if (Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask))
                            {
                                StartCoroutine(AttackPunch());
                                break1 = 1;
                            }
                            fwd = stepAngle * fwd;
                        }
                    }
                }
                // A negative dashtimer is a sentinel that makes the block below run once. That
                // block drops Berserker, hides the dash effect and resets wait, then parks the
                // timer at 0.
                // It waits while a special runs, which keeps its Berserker.
                if (pressed1 == false && especialtimer == 0)
                {
                    dashtimer = -0.1f;
                }
                if (dashtimer < 0)
                {
                    Berserker = 0;
                    dasheffectobj.SetActive(false);
                    wait = 0;
                    dashtimer = 0;
                }

                // clossestenemyTime is set to 1 by Especial. For its first second, the character
                // turns toward the stick, and after that only especialtimer runs down.
                if (especialtimer > 0)
                {
                    if (clossestenemyTime < 0)
                    {
                        clossestenemyTime = 0;
                    }
                    if (clossestenemyTime > 0)
                    {
                        clossestenemyTime -= Time.deltaTime;
                        if (movement != Vector3.zero)
                            this.transform.rotation = Quaternion.LookRotation(movement);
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

                // Berserker overrides invulnerability for as long as it lasts. That lets dash and
                // especial act and move through the stagger state.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker < 0)
                {
                    Berserker = 0;
                }

                // A timed backward move at normal speed, subject to control like the other
                // actions.
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if (jumpbacktimer < 0)
                {
                    jumpbacktimer = 0;
                }
            }
        }


        // Knockback runs outside the control and destroyed checks, so it plays during hit stun. As
        // it passes below 0, it clears the CharacterAnimator hit flags. For example, 0.3 s at
        // force 10 moves about 3 units back.
        if(movetoback > 0)
        {
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if (movetoback < 0)
        {
            movetoback = 0;
            this.GetComponent<CharacterAnimator>().hit = false;
            this.GetComponent<CharacterAnimator>().hit1 = false;
            this.GetComponent<CharacterAnimator>().hitImpact = false;
        }
        
        if (control == true && destroyed != true)
        {

            // Walking needs an idle character: not attacking, not invulnerable, Kiblast not held,
            // no attack lock and no dash anticipation. It moves along the current forward, and the
            // facing is set at the end of the step.
            if (atacando == false && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0)
            {
                if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
                {
                    pressionaranalogico = true;
                    release = 0;
                    transform.Translate(Vector3.forward * speed * Time.deltaTime);
                }
                else { pressionaranalogico = false; }
            }
        }

        // On the first step after the stick is released, this starts a 0.5 s slide effect. release
        // stays 1 until the stick is pushed again, so the effect does not restart.
        if (release == 0 && pressionaranalogico == false)
        {
            releasetimer = 0.5f;
            release = 1;
        }

        // An attack lock freezes the slide countdown, and the effect stays visible until the lock
        // clears.
        if (inattacktimer == 0 && releasetimer > 0)
        {
            slideeefect.SetActive(true);
            releasetimer -= Time.deltaTime;
        }
        if (releasetimer < 0)
        {
            slideeefect.SetActive(false);
            releasetimer = 0;
        }

        // Faces the stick direction when free to act. Zero movement keeps the last facing, because
        // LookRotation needs a non-zero vector.
        if (control == true && destroyed != true)
        {
            if (invuneravel == 0 && inattacktimer == 0)
                if (movement != Vector3.zero)
                    this.transform.rotation = Quaternion.LookRotation(movement);
        }
    }

    /// <summary>
    /// Reads buttons every frame and hands off to FixedUpdate through timers and flags. Releasing
    /// Dash writes the -0.1 sentinel so that the next physics step runs the dash cleanup.
    /// </summary>
    public virtual void Update()
    {
        if (destroyed != true)
        {
            if (CrossPlatformInputManager.GetButtonUp("Kiblast") == true)
            {
                pressed = false;
            }

            if (CrossPlatformInputManager.GetButtonUp("Dash") == true)
            {
                dashtimer = -0.1f;
                pressed1 = false;
            }

            if (invuneravel == 0)
            {
                if (control && invuneravel == 0)
                {

                    // A fresh press arms the 0.3 s anticipation. The hold check below then starts
                    // the dash only when dashtimer is 0 and energia is above 0.
                    if (CrossPlatformInputManager.GetButtonDown("Dash") == true)
                        {
                            pressed1 = true;
                            dashantecipationtimer = 0.3f;
                        }
                        if (dashtimer == 0 && !(energia <= 0))
                        {
                            if (CrossPlatformInputManager.GetButton("Dash") == true)
                            {
                                dashtimer = dashcooldown;
                            }
                            else
                            {
                                pressed1 = false;
                            }
                        }

                // GetButton makes a held Attack repeat the combo as soon as combotimer and
                // inattacktimer are back at 0.
                if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
                {
                    if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                    {
                        StartCoroutine(Combo());
                    }
                }

                // Needs at least 20 energy, but the cost is taken when the shot fires. pressed
                // blocks walking until Kiblast is released.
                if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && !(energia < 20) && CrossPlatformInputManager.GetButton("Kiblast"))
                {
                        charge = false;
                        pressed = true;
                        StartCoroutine(Kiblast());

                }

                // Needs 50 energy and a fresh press. It does not wait on inattacktimer, so it can
                // start during a combo or kiblast lock.
                if (dashtimer == 0 && especialtimer == 0)
                {
                    if (!(energia < 50) && CrossPlatformInputManager.GetButtonDown("Especial"))
                    {
                        charge = false;
                        StartCoroutine(Especial());
                    }
                }

                // Debug.Break pauses the editor's play mode.
                if (CrossPlatformInputManager.GetButtonDown("Pause"))
                {
                    Debug.Break();
                }
                }
            }                
        }
    }

    /// <summary>
    /// Runs as a coroutine so the punch branch can wait. hits works as a one-hit gate: while it is
    /// non-zero, healing and every damage branch are skipped. DeadZone kills regardless of any
    /// state. Punch and kiblast hits also need Berserker and scapetimer at 0. An especial hit
    /// ignores both and cancels every action timer and the dash.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        int hitsBefore = hits;

        if (colliderTrigger.gameObject.tag == "DeadZone")
        {
            StartCoroutine(MenosVida());
        }
        if(hits == 0)
        if(colliderTrigger.gameObject.name == "LifeFruit")
        {
            vida += 2;
        }
        if (invuneravel == 0)
        {
            if (Berserker == 0 && scapetimer == 0 && hits == 0)
            {
                // Stuns for 1 s before the resistencia loss and knockback apply. hits stays 1
                // across the wait, so other hits are refused during it.
                if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
                {
                    control = false;
                    combotimer = 0;
                    if (resistencia <= 0) StartCoroutine(Groundeffect());
                    vida -= 1;
                    hits += 1;
                    this.GetComponent<CharacterAnimator>().hit1 = true;
                    yield return new WaitForSeconds(1f);
                    control = true;
                    resistencia -= 4;
                    movetoback = movetobackcooldown[0];
                }
            }
            if (Berserker == 0 && scapetimer == 0 && hits == 0)
            {
                if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
                {
                    if (resistencia <= 0) StartCoroutine(Groundeffect());
                    resistencia -= 1;
                    vida -= 1;
                    hits += 1;
                    this.GetComponent<CharacterAnimator>().hit = true;
                    movetoback = movetobackcooldown[0];
                }
            }
            if (hits == 0)
            {
                // An especial hit spawns the ground effect while resistencia is still positive,
                // the reverse of the punch and kiblast branches.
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
                    if (resistencia > 0) StartCoroutine(Groundeffect());
                    resistencia -= 4;
                    vida -= 1;
                    hits += 1;
                    this.GetComponent<CharacterAnimator>().hitImpact = true;
                    movetoback = movetobackcooldown[1];
                }
            }
        }
        // Only the trigger coroutine that counted a hit clears hits when it finishes. That reopens
        // damage after 0.05 s, or after about 1.05 s for the punch branch.
        bool tookHit = hits > hitsBefore;
        yield return new WaitForSeconds(0.05f);
        if (tookHit) hits = 0;
    }

    /// <summary>
    /// Locks attacks for combocooldown and spawns comboObj as a child at the character's own
    /// position with target's rotation. Four steps of 0.2 s each show a punch effect for 0.1 s. A
    /// step is skipped while destroyed or invulnerable. A 0.5 s tail follows, so an uninterrupted
    /// combo runs about 1.3 s. Random.Range(0, 4) on ints yields 0 to 3.
    /// </summary>
    public virtual IEnumerator Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = 0;
        if (control == true && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, this.transform.position, target.transform.rotation);
            combo.transform.parent = this.transform;
        }
        for (int r = 0; r < 4; r++)
        {
            if (destroyed != true && invuneravel == 0)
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
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }
    
    /// <summary>
    /// Like Combo, but it spawns at target's position, shows no effects and leaves the attack
    /// timers alone. It runs four 0.2 s waits and then a 0.5 s tail.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        if (control == true && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = this.transform;
        }
        for (int r = 0; r < 4; r++)
        {
            yield return new WaitForSeconds(0.2f);
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }
    
    /// <summary>
    /// The timers lock other attacks for kiblastcooldown. The shot and its cost come after that
    /// wait, and only if the character still has control and is not invulnerable. An interrupted
    /// shot therefore costs nothing. For example, energia 20 with a cost of 20 ends at 0.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true && invuneravel == 0)
        {
            Instantiate(kiblastObj, target.transform.position, (this.target.transform.rotation));
            energia -= gastoEnergy[1];
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Berserker is set first so invulnerability is cancelled for the whole move. especialObjAnim
    /// shows for 0.8 s, and the projectile and its cost come at 0.8 s. especialtimer keeps the dash
    /// cleanup from clearing Berserker while the move runs.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        clossestenemyTime = 1;
        especialObjAnim.SetActive(true);
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(0.8f);
        if (control == true && invuneravel == 0)
        {
            Instantiate(especialObj, target.transform.position, (this.target.transform.rotation));
            energia -= gastoEnergy[3];
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        especialObjAnim.SetActive(false);
        wait = 0;
    }
    
    /// <summary>
    /// After a 1 s delay, it starts a dash lock of dashcooldown with Berserker running.
    /// </summary>
    public virtual IEnumerator Dash()
    {
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Clearing pressed1 and dashtimer makes the next FixedUpdate stop dash motion and run the dash
    /// cleanup. powerPunch stays on for 0.5 s, and afterPP carries the character forward after the
    /// hit.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        pressed1 = false;
        dashtimer = 0;
        this.GetComponent<CharacterAnimator>().powerPunch = true;
        if (control == true && invuneravel == 0)
            Instantiate(dashObj, this.transform.position, target.transform.rotation);
        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        this.GetComponent<CharacterAnimator>().powerPunch = false;
        atacipationactiontime = 0f;
        atacando = false;
        wait = 0;
        dasheffectobj.SetActive(false);
        randomattack = UnityEngine.Random.Range(0, 4);
    }
    
    /// <summary>
    /// The 1 s delay lets the death knockback and destroyedObj play before the object is removed.
    /// </summary>
    public virtual IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }

    /// <summary>
    /// Spawns the ground effect 1 s later, at wherever the character is by then.
    /// </summary>
    public virtual IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1);
        Instantiate(groundeffect, this.transform.position, this.transform.rotation);
    }
}
