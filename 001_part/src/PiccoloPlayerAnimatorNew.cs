/*
 * Drives a player-controlled fighter from CrossPlatformInput axes and buttons. Start looks up
 * effect objects under the object tagged Player, hides them and enables control after two seconds.
 * Update turns button presses into countdown timers or coroutines (Combo, Kiblast, Especial,
 * Reflect), and FixedUpdate counts those timers down, moves the transform for each active one,
 * refills energia and copies the timers into the CharacterAnimator on the same object.
 * OnTriggerEnter applies incoming hits by object name, lowering vida and resistencia and setting
 * movetoback, which pushes the body backwards in FixedUpdate. Most timers share one pattern:
 * positive means active and is decremented, negative is clamped to zero, and zero is the idle
 * state that other actions test for.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class PiccoloPlayerAnimatorNew : MonoBehaviour
{
    /// <summary>
    /// Gates input, timer countdowns and walking; false for the first two seconds after Start,
    /// while caindo and while destroyed.
    /// </summary>
    public bool control;

    public bool atacando;

    /// <summary>
    /// Clamped to at most 6 in FixedUpdate; at zero or below, MenosVida destroys the object one
    /// second later and destroyed is set meanwhile.
    /// </summary>
    public int vida;

    /// <summary>
    /// Kept in 0..100 by FixedUpdate; Kiblast needs at least 20, Especial at least 50, and an
    /// active dash drains it every step.
    /// </summary>
    public float energia;

    /// <summary>
    /// Seconds energia must stay below 100 without charging before charge turns on; reset to 3 each
    /// time it runs out.
    /// </summary>
    public float delaytocharge;

    public bool charge;

    /// <summary>
    /// Indices 1 (per Kiblast shot), 2 (per second of dash) and 3 (per Especial) are read, so the
    /// array needs at least four elements.
    /// </summary>
    public int[] gastoEnergy;

    public Transform Player;

    public Transform myTransform;

    public Animator anim;

    /// <summary>
    /// Countdown that blocks nearly every action, since they require it to be exactly 0; set to
    /// invunecooldown when resistencia drops below zero.
    /// </summary>
    public float invuneravel;

    public float invunecooldown;

    /// <summary>
    /// Lowered by 4 on punch and Especial hits and by 1 on Kiblast hits; once below zero
    /// FixedUpdate restores resistenciavalue and starts invuneravel.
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
    /// Set to the duration of Combo, Kiblast or Especial; while nonzero it blocks new actions,
    /// walking and stick rotation.
    /// </summary>
    public float inattacktimer;

    public float combotimer;

    public float combocooldown;

    public GameObject comboObj;

    /// <summary>
    /// While positive and the dash button is held, the dash moves the body; -0.1 marks the dash to
    /// be reset in the next countdown block.
    /// </summary>
    public float dashtimer;

    public float dashcooldown;

    public GameObject dashObj;

    public GameObject dasheffectobj;

    /// <summary>
    /// Seconds of forward drift at speed / 3 after AttackPunch.
    /// </summary>
    public float afterPP;

    public float afterPPcooldown;

    public float kiblasttimer;

    public float kiblastcooldown;

    public GameObject kiblastObj;

    public float especialtimer;

    public float especialcooldown;

    public GameObject especialObj;

    public GameObject[] especialObjAnim;

    /// <summary>
    /// Knockback timer: while positive the body is pushed back at movetobackforce; on expiry the
    /// animator hit flags and callrockcrush are cleared.
    /// </summary>
    public float movetoback;

    /// <summary>
    /// Index 0 is used for punch and Kiblast hits, index 1 for Especial hits, so at least two
    /// elements are needed.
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
    /// While positive it forces invuneravel to 0 every step and makes OnTriggerEnter ignore punch
    /// and Kiblast hits.
    /// </summary>
    public float Berserker;

    public float Berserkercooldown;

    public bool destroyed;

    public GameObject destroyedObj;

    public float dist;

    public float distMax;

    public float distMin;

    /// <summary>
    /// True while Kiblast is held; cleared on release or when energia falls below 20, and it blocks
    /// walking.
    /// </summary>
    public bool pressed;

    public bool pressed1;

    public int randomattack;

    public LayerMask layermask;

    /// <summary>
    /// 5 degrees about world up; the dash sweep applies it ten times after the first ray, covering
    /// 0 to 50 degrees from targetray forward toward the right.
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

    /// <summary>
    /// With release, shows the slide effect for 0.5 s once per letting go of the stick: release 0
    /// means the stick was pushed, 1 means the timer was already armed.
    /// </summary>
    public float releasetimer;

    public int release;

    public GameObject slideeefect;

    /// <summary>
    /// 0.3 s wind-up set on Dash press; dash movement waits until it reaches 0.
    /// </summary>
    public float dashantecipationtimer;

    public int dashantecipation;

    public GameObject dashantecipationeffect;

    public GameObject morteControll;

    public ExSpeedLines exCanvas;

    /// <summary>
    /// During Especial, the stick can turn the body only while this is positive; Especial sets it
    /// to 1.
    /// </summary>
    public float clossestenemyTime;

    /// <summary>
    /// Allows one counted hit per 0.05 s trigger window; OnTriggerEnter resets it after that delay.
    /// </summary>
    public int hits;

    public LayerMask layermask2;

    public GameObject[] attack;

    public float raydist2;

    /// <summary>
    /// Same 5 degree step for the reflect sweep, whose 20 rays cover 0 to 95 degrees.
    /// </summary>
    public Quaternion stepAngle2;

    public GameObject destroymagia;

    public GameObject effect;

    public float reflecttime;

    public float reflectcooldown;

    public bool reflect;

    public GameObject[] reflectpoints;

    public GameObject groundSmokeSlide;

    public GameObject RockCrushHitImpact;

    /// <summary>
    /// Limits RockCrushHitImpact to one spawn per knockback.
    /// </summary>
    public int callrockcrush;

    /// <summary>
    /// Set by a DeadZone trigger; stops the ground snapping and takes away control.
    /// </summary>
    public bool caindo;

    public Vector3 caindoRotation;

    /// <summary>
    /// 0 until the fall starts, then latched to 1 (forward fall) or 2 (backward fall).
    /// </summary>
    public int caidoDirection;

    public PiccoloPlayerAnimatorNew()
    {
        // Both sweep steps rotate a direction from world forward toward world right by 5 degrees
        // per application.
        stepAngle = Quaternion.AngleAxis(5, Vector3.up);
        stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
    }

    /// <summary>
    /// Runs as a coroutine; Transform.Find returns null for a missing child, so each path below
    /// must exist or the .gameObject access throws.
    /// </summary>
    public virtual IEnumerator Start()
    {
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
        energia = 100;
        delaytocharge = 3;
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        anim = GetComponent<Animator>();
        target = ((GameObject)Player.transform.Find("target(Player)").gameObject);
        targetray = ((Transform)Player.transform.Find("targetray(Player)").transform);
        dasheffectobj = ((GameObject)Player.transform.Find("DashNormal").gameObject);
        destroyedObj = ((GameObject)Player.transform.Find("DestroyedImpulse").gameObject);
        dashantecipationeffect = ((GameObject)Player.transform.Find("antecipationDash").gameObject);
        slideeefect = ((GameObject)Player.transform.Find("effectslide").gameObject);
        if (speedbody == null)
            speedbody = ((GameObject)Player.transform.Find("BodyNormal").gameObject);
        // punchseffects needs four elements; indices 2 and 3 point at the same objects as 0 and 1,
        // so Combo's four punches alternate between two effects.
        punchseffects[0] = ((GameObject)Player.transform.Find("PunchsNamek/PunchR").gameObject);
        punchseffects[1] = ((GameObject)Player.transform.Find("PunchsNamek/PunchL").gameObject);
        punchseffects[2] = ((GameObject)Player.transform.Find("PunchsNamek/PunchR").gameObject);
        punchseffects[3] = ((GameObject)Player.transform.Find("PunchsNamek/PunchL").gameObject);
        punchseffects[0].active = false;
        punchseffects[1].active = false;
        // reflectpoints needs three elements, one of which Reflect picks at random.
        reflectpoints[0] = ((GameObject)Player.transform.Find("target(Reflect)/Left").gameObject);
        reflectpoints[1] = ((GameObject)Player.transform.Find("target(Reflect)/Right").gameObject);
        reflectpoints[2] = ((GameObject)Player.transform.Find("target(Reflect)/Front").gameObject);
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;
        // Control stays off for two seconds so no input acts before the scene settles.
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

    public virtual void FixedUpdate()
    {
        bool alwaysTrue = true;
        // The CharacterAnimator on this object needs timers with at least ten elements; these
        // copies feed its animation state every fixed step.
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
        GetComponent<CharacterAnimator>().reflect = reflect;
        // Both values go to PlayerPrefs on every fixed step.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);
        myTransform = transform;
        float fallPitch;
        float backPitch;
        Vector3 rayDirection;
        RaycastHit hit;
        float horizontal;
        float vertical;
        clossestenemy enemyFinder;
        int punchFound;
        int i;
        GameObject rockCrush;
        // While not falling, the height is pinned to -1.53 every step, holding the body on the
        // ground plane.
        if (!caindo)
        {
            float groundY;
            Vector3 position;
            groundY = -1.53f;
            position = transform.position;
            position.y = groundY;
            transform.position = position;
        }
        // Zeroing the x and z components of the quaternion, not the Euler angles, leaves only
        // rotation about Y so the body stays upright; a pure yaw such as 90 degrees already has x
        // = z = 0 and passes unchanged.
        int zeroZ;
        Quaternion rotationZ;
        zeroZ = 0;
        rotationZ = transform.rotation;
        rotationZ.z = zeroZ;
        transform.rotation = rotationZ;
        int zeroX;
        Quaternion rotationX;
        zeroX = 0;
        rotationX = transform.rotation;
        rotationX.x = zeroX;
        transform.rotation = rotationX;
        // The fall re-applies a pitch through eulerAngles after the upright reset above, tilting
        // toward caindoRotation.x from the inspector.
        if (caindo)
        {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            // With no knockback the body pitches forward and moves forward; since caidoDirection
            // latches here, a destroyed body that was not knocked back also falls forward.
            if (movetoback == 0)
            {
                if (caidoDirection == 0)
                    caidoDirection = 1;
                if (caidoDirection == 1)
                {
                    fallPitch = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    float pitch;
                    Vector3 euler;
                    pitch = fallPitch;
                    euler = transform.eulerAngles;
                    euler.x = pitch;
                    transform.eulerAngles = euler;
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }

            // Knocked back or destroyed first: falls backwards, and movetoback is forced to 1 so
            // the backward push below keeps running every step.
            if (movetoback > 0 | destroyed == alwaysTrue)
            {
                if (caidoDirection == 0)
                    caidoDirection = 2;
                if (caidoDirection == 2)
                {
                    movetoback = 1;
                    backPitch = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    float negativePitch;
                    Vector3 backEuler;
                    negativePitch = backPitch;
                    backEuler = transform.eulerAngles;
                    backEuler.x = negativePitch;
                    transform.eulerAngles = backEuler;
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }

        // Local direction for the dash sweep, restarted from targetray forward on each step.
        rayDirection = targetray.forward;
        hit = new RaycastHit();
        horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
        vertical = CrossPlatformInputManager.GetAxis("Vertical");
        // Scaled by deltaTime and speed; only its direction is used for LookRotation, and its
        // magnitude is sent to the animator as timers[7].
        movement = new Vector3(horizontal * Time.deltaTime * speed, 0, vertical * Time.deltaTime * speed);
        enemyFinder = GetComponent<clossestenemy>();
        // While reflecting, timers[1] is zeroed, overriding the combotimer copy made at the top of
        // the step.
        if (!(reflecttime <= 0))
        {
            reflecttime -= Time.deltaTime;
            reflect = true;
            GetComponent<CharacterAnimator>().timers[1] = 0;
        }

        if (!(reflecttime >= 0))
        {
            reflecttime = 0;
            reflect = false;
        }

        // Example: after spending energy the body waits 3 s, then regains 7.5 per second, so
        // refilling from 0 to 100 takes about 13.3 s.
        if (!charge & !(energia >= 100))
        {
            delaytocharge -= Time.deltaTime;
            if (!(delaytocharge >= 0))
            {
                charge = true;
                delaytocharge = 3;
            }
        }

        if (charge)
        {
            energia += Time.deltaTime * 15 / 2;
        }

        // Reaching full stops charging, so the next spend starts the 3 s wait again.
        if (!(energia <= 100))
        {
            charge = false;
            energia = 100;
        }

        // Running dry also releases the dash, which the reset block below then ends.
        if (!(energia >= 0))
        {
            energia = 0;
            pressed1 = false;
        }

        // MenosVida destroys the object one second later; meanwhile destroyed stops control and
        // slides the body back.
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
            // dist is measured to the Player transform found in Start.
            dist = Vector3.Distance(myTransform.position, Player.position);
            // Breaking resistencia restores it at once and starts the recovery and invulnerability
            // timers; recomporresisttimer reaches the animator as timers[6].
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            if (!(recomporresisttimer <= 0))
            {
                recomporresisttimer -= Time.deltaTime;
            }

            if (!(recomporresisttimer >= 0))
            {
                recomporresisttimer = 0;
            }

            if (!(invuneravel <= 0))
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            if (!(invuneravel >= 0))
            {
                invuneravel = 0;
            }

            if (!(afterPP <= 0))
            {
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }

            if (!(afterPP >= 0))
            {
                afterPP = 0;
            }

            // The countdowns in this block only run with control, so they freeze during the start
            // delay and while falling.
            if (control)
            {
                if (!(inattacktimer <= 0))
                {
                    inattacktimer -= Time.deltaTime;
                }

                if (!(inattacktimer >= 0))
                {
                    inattacktimer = 0;
                }

                // A hit that starts invuneravel pauses the combo drift and its countdown.
                if (invuneravel == 0 && !(combotimer <= 0))
                {
                    transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                    combotimer -= Time.deltaTime;
                }

                if (!(combotimer >= 0))
                {
                    combotimer = 0;
                }

                // While firing, the stick turns the body; a clossestenemy component must be on
                // this object.
                if (!(kiblasttimer <= 0))
                {
                    if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer -= Time.deltaTime;
                    enemyFinder.especial = true;
                }

                if (!(kiblasttimer >= 0))
                {
                    atacando = false;
                    kiblasttimer = 0;
                    enemyFinder.especial = false;
                }

                if (!(dashantecipationtimer <= 0))
                {
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = true;
                }

                if (!(dashantecipationtimer >= 0))
                {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.active = false;
                }

                // The dash moves only after the 0.3 s wind-up and while Dash is held, draining
                // gastoEnergy[2] per second; Berserker is refilled every step, so it stays full
                // for the whole dash.
                if (invuneravel == 0 && pressed1 && !(dashtimer <= 0) && dashantecipationtimer == 0)
                {
                    energia -= Time.deltaTime * gastoEnergy[2];
                    Berserker = Berserkercooldown;
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                    // Eleven rays are cast; the first hit on layermask starts AttackPunch, and
                    // punchFound stops a second start in the same step.
                    punchFound = 0;
                    posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    for (i = 0; i <= 10; ++i)
                    {
                        Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
                        if (punchFound == 0 && Physics.Raycast(targetray.position, rayDirection, out hit, raydist, layermask))
                        {
                            StartCoroutine(AttackPunch());
                            punchFound = 1;
                        }

                        rayDirection = stepAngle * rayDirection;
                    }
                }

                // Setting the timer to -0.1 makes the block right below reset the dash in this
                // same step. It waits while a special runs, which keeps its Berserker.
                if (!pressed1 && especialtimer == 0)
                {
                    dashtimer = -0.1f;
                }

                // Ending the dash also clears Berserker and hides the dash effect.
                if (!(dashtimer >= 0))
                {
                    Berserker = 0;
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;
                }

                // The stick can turn the body only during the first clossestenemyTime seconds of
                // the special.
                if (!(especialtimer <= 0))
                {
                    if (!(clossestenemyTime >= 0))
                    {
                        clossestenemyTime = 0;
                    }

                    if (!(clossestenemyTime <= 0))
                    {
                        clossestenemyTime -= Time.deltaTime;
                        if (movement != Vector3.zero)
                            transform.rotation = Quaternion.LookRotation(movement);
                    }

                    especialtimer -= Time.deltaTime;
                    enemyFinder.especial = true;
                }

                if (!(especialtimer >= 0))
                {
                    atacando = false;
                    especialtimer = 0;
                    enemyFinder.especial = false;
                }

                if (!(Berserker <= 0))
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (!(Berserker >= 0))
                {
                    Berserker = 0;
                }

                // While positive, moves the body backwards at speed.
                if (!(jumpbacktimer <= 0))
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if (!(jumpbacktimer >= 0))
                {
                    jumpbacktimer = 0;
                }

                // Dropping below the Kiblast cost releases pressed, which unblocks walking.
                if (!(energia >= 20) && pressed)
                    pressed = false;
            }
        }

        // Knockback runs outside the control block, so it still applies while falling or
        // destroyed.
        if (!(movetoback <= 0))
        {
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        if (!(movetoback >= 0))
        {
            movetoback = 0;
            GetComponent<CharacterAnimator>().hit = false;
            GetComponent<CharacterAnimator>().hit1 = false;
            GetComponent<CharacterAnimator>().hitImpact = false;
            callrockcrush = 0;
        }

        // Example: with movetobackcooldown[0] = 0.5 and invuneravel running, after about 0.4 s of
        // push movetoback is under 0.1 and one impact is spawned, parented to this body.
        if (callrockcrush == 0 && !(invuneravel <= 0) && !(movetoback <= 0) && !(movetoback >= 0.1f))
        {
            callrockcrush++;
            rockCrush = ((GameObject)Instantiate(RockCrushHitImpact, transform.position, transform.rotation));
            rockCrush.transform.parent = transform;
        }

        // Walking only happens when no action timer is running; it moves along the facing, which
        // the last line turns toward the stick.
        if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0)
        {
            if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
            {
                pressionaranalogico = true;
                release = 0;
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
            } else
            {
                pressionaranalogico = false;
            }
        }

        // The first step without stick input after it was pushed arms the half-second slide
        // effect.
        if (release == 0 && !pressionaranalogico)
        {
            releasetimer = 0.5f;
            release = 1;
        }

        // The slide countdown pauses while an action keeps inattacktimer nonzero.
        if (inattacktimer == 0 && !(releasetimer <= 0))
        {
            slideeefect.active = true;
            releasetimer -= Time.deltaTime;
        }

        if (!(releasetimer >= 0))
        {
            slideeefect.active = false;
            releasetimer = 0;
        }

        // The zero check avoids LookRotation on a zero vector.
        if (control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)
            transform.rotation = Quaternion.LookRotation(movement);
    }

    /// <summary>
    /// Button down and up events last a single frame, so they are read here; FixedUpdate handles
    /// the continuous motion.
    /// </summary>
    public virtual void  Update()
    {
        Vector3 rayDirection = targetray.forward;
        RaycastHit hit = default(RaycastHit);
        if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
            pressed = false;
        if (CrossPlatformInputManager.GetButtonUp("Dash"))
        {
            // -0.1 lets the next FixedUpdate run the dash reset block.
            dashtimer = -0.1f;
            pressed1 = false;
        }
        if (control && !destroyed && invuneravel == 0)
        {
            if (invuneravel == 0 && CrossPlatformInputManager.GetButtonDown("Dash"))
            {
                pressed1 = true;
                dashantecipationtimer = 0.3f;
            }

            // dashtimer is never counted down in FixedUpdate, so the dash lasts while Dash is
            // held, until energia runs out or AttackPunch zeroes it.
            if (dashtimer == 0 && inattacktimer == 0 && !(energia <= 0))
            {
                if (CrossPlatformInputManager.GetButton("Dash"))
                    dashtimer = dashcooldown; else
                    pressed1 = false;
            }

            // Example: an attack press casts twenty rays on layermask2; the first hit becomes
            // destroymagia, and Reflect sets reflecttime, so the combo check below is skipped this
            // frame.
            if (combotimer == 0)
            {
                if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                {
                    int found = default(int);
                    for (int i = 0; i <= 19; ++i)
                    {
                        Debug.DrawRay(targetray.position, rayDirection * raydist2, Color.green);
                        if (found == 0 && Physics.Raycast(targetray.position, rayDirection, out hit, raydist2, layermask2))
                        {
                            destroymagia = ((GameObject)hit.transform.gameObject);
                            Reflect();
                            found = 1;
                        }

                        rayDirection = stepAngle2 * rayDirection;
                    }
                }
            }

            // Combo sets combotimer before its first yield, so holding Attack does not restart it
            // on the next frame.
            if (reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
            {
                if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                    StartCoroutine(Combo());
            }

            // Kiblast sets kiblasttimer before its first yield, so a held button fires once per
            // cooldown; charge = false stops recharging until delaytocharge runs out again.
            if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && !(energia < 20) && CrossPlatformInputManager.GetButton("Kiblast"
            ))
            {
                charge = false;
                pressed = true;
                StartCoroutine(Kiblast());
            }

            if (dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && !(energia < 50) && CrossPlatformInputManager.GetButtonDown("Especial")
            )
            {
                charge = false;
                StartCoroutine(Especial());
            }

            if (CrossPlatformInputManager.GetButtonDown("Pause"))
            {
                // Debug.Break pauses the editor.
                Debug.Break();
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine so hits can be reset after a short delay; every trigger event starts its
    /// own copy.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        if (colliderTrigger.gameObject.tag == "DeadZone")
        {
            StartCoroutine(MenosVida());
            caindo = true;
        }

        // Example: vida 5 becomes 7 here, then FixedUpdate clamps it to 6.
        if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
            vida += 2;
        if (invuneravel == 0)
        {
            // Example: resistencia 3 drops to -1, so FixedUpdate restores it and starts
            // invuneravel on the next step; Groundeffect only runs if it was already at 0 or
            // below.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy"
            )
            {
                control = false;
                combotimer = 0;
                if (resistencia <= 0)
                    StartCoroutine(Groundeffect());
                --vida;
                ++hits;
                GetComponent<CharacterAnimator>().hit1 = true;
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
                Instantiate(groundSmokeSlide, transform.position, transform.rotation);
            }

            // A Kiblast hit costs one resistencia and uses the shorter knockback.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy"
            )
            {
                if (resistencia <= 0)
                    StartCoroutine(Groundeffect());
                --resistencia;
                --vida;
                ++hits;
                GetComponent<CharacterAnimator>().hit = true;
                movetoback = movetobackcooldown[0];
            }

            // Unlike the other hits, this one ignores Berserker and scapetimer, cancels every
            // running action, and spawns the ground effect only while resistencia is still
            // positive.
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
                resistencia -= 4;
                --vida;
                ++hits;
                GetComponent<CharacterAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }

        yield return new WaitForSeconds(0.05f);
        // Reopens the hit window whichever trigger started this copy.
        hits = 0;
    }

    /// <summary>
    /// Sets combotimer and inattacktimer before the first yield so the blocks in Update and
    /// FixedUpdate see them in the same frame.
    /// </summary>
    public virtual IEnumerator Combo()
    {
        int r;
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = 0;
        if (control & invuneravel == 0)
        {
            GameObject combo = ((GameObject)Instantiate(comboObj, transform.position, target.transform.rotation));
            combo.transform.parent = transform;
        }

        r = 0;
        // Each punch shows an effect after 0.1 s and hides it 0.1 s later, about 0.8 s for all
        // four; a punch is skipped without waiting if the body is destroyed or invulnerable.
        while (r < 4)
        {
            if (!destroyed && invuneravel == 0)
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

            ++r;
        }

        speedbody.active = true;
        // Random.Range with int bounds excludes the upper bound, giving 0 to 3.
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// Spawns comboObj at the target point, waits four 0.2 s steps, then clears atacando after
    /// another 0.5 s.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        int randanim = 0;
        int r;
        if (control & invuneravel == 0)
        {
            GameObject combo = ((GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation));
            combo.transform.parent = transform;
        }

        r = 0;
        while (r < 4)
        {
            yield return new WaitForSeconds(0.2f);
            randanim = UnityEngine.Random.Range(0, 4);
            ++r;
        }

        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// The shot spawns after kiblastcooldown seconds and only if control is on and there is no
    /// invulnerability at that moment; energy is only spent when it fires.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control & invuneravel == 0)
        {
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[1];
        }

        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Berserker starts with the wind-up, so punch and Kiblast hits are ignored before the fixed 1
    /// s delay, after which the special spawns and costs gastoEnergy[3].
    /// </summary>
    public virtual IEnumerator Especial()
    {
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1f);
        if (control & invuneravel == 0)
        {
            exCanvas.ExActive();
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[3];
        }

        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Arms the dash timers and Berserker after a one second delay.
    /// </summary>
    public virtual IEnumerator Dash()
    {
        yield return new WaitForSeconds(1f);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Ends the dash at once by releasing pressed1 and zeroing dashtimer, holds powerPunch for 0.5
    /// s, and starts the afterPP forward drift.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        pressed1 = false;
        dashtimer = 0;
        GetComponent<CharacterAnimator>().powerPunch = true;
        if (control & invuneravel == 0)
            Instantiate(dashObj, transform.position, target.transform.rotation);
        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        GetComponent<CharacterAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }

    public virtual IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }

    /// <summary>
    /// Spawns the effect one second after the hit, at the position the body has then.
    /// </summary>
    public virtual IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1f);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }

    /// <summary>
    /// Enables TransformationControl, then clears chargeRelease 0.3 s later.
    /// </summary>
    public virtual IEnumerator Transformation()
    {
        GetComponent<TransformationControl>().enabled = true;
        yield return new WaitForSeconds(0.3f);
        GetComponent<CharacterAnimator>().chargeRelease = false;
    }

    /// <summary>
    /// Turns the body to face against the projectile's forward; its collider is disabled first
    /// because Destroy only takes effect at the end of the frame.
    /// </summary>
    public virtual void  Reflect()
    {
        reflecttime = reflectcooldown;
        transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
        destroymagia.GetComponent<BoxCollider>().enabled = false;
        Destroy(destroymagia);
        // Random.Range(0, 3) picks 0, 1 or 2, one reflectpoints entry; attack needs at least two
        // elements for attack[1].
        int point = UnityEngine.Random.Range(0, 3);
        Instantiate(attack[1], reflectpoints[point].transform.position, reflectpoints[point].transform.rotation);
    }
}
