/*
 * Drives a fighting character from stick and button input, with movement, dash, melee combo,
 * projectile, special attack, reflection, knockback, falling and death. Start caches child objects
 * of the object tagged Player and holds control off for two seconds. Update turns button edges
 * into timer values or coroutines (Combo, Kiblast, Especial). FixedUpdate counts those timers
 * down, moves and turns the transform, regenerates energy and mirrors the state into a
 * CharacterAnimator each physics step. OnTriggerEnter applies damage and knockback chosen by the
 * other collider's tag or name. The public timers are the shared state: positive means running,
 * and a negative value triggers that action's cleanup branch, which sets it back to zero (idle).
 */
using System;
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Random = UnityEngine.Random;

[System.Serializable]
public class A17PlayerAnimatorNew : MonoBehaviour
{
    #region Public Variables
    //Controle
    public bool control;
    /// <summary>
    /// While true, walking in FixedUpdate is blocked; invulnerability, the coroutines and ending
    /// timers set it back to false.
    /// </summary>
    public bool atacando;
    /// <summary>
    /// Written to PlayerPrefs as "Vida" every physics step and capped at 6; at zero or below,
    /// FixedUpdate starts MenosVida and marks the character destroyed.
    /// </summary>
    public int vida;
    /// <summary>
    /// Kept in 0..100 by FixedUpdate; regenerates at 7.5 per second while charge is set, and is
    /// spent per second by dash and once per kiblast or especial.
    /// </summary>
    public float energia;
    /// <summary>
    /// Seconds energy must sit below 100 with charge off before regeneration starts; reset to 3
    /// each time charge turns on.
    /// </summary>
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Read at index 1 (kiblast), 2 (dash, per second) and 3 (especial), so it needs at least four
    /// entries.
    /// </summary>
    public int[] gastoEnergy;

    //poder
    public Transform Player, myTransform;
    public Animator anim;
    /// <summary>
    /// invuneravel is a countdown in seconds; while above zero most actions are blocked and
    /// atacando is cleared. It is loaded from invunecooldown when resistencia drops below zero.
    /// </summary>
    public float invuneravel, invunecooldown;
    /// <summary>
    /// Punch and especial hits take 4 and kiblast hits take 1; going below zero refills it from
    /// resistenciavalue and grants invulnerability.
    /// </summary>
    public int resistencia, resistenciavalue;
    public float recomporresisttimer, resistenciacooldown;
    /// <summary>
    /// speed drives walking, falling and jumpback, and speed/3 the forward drift of combos and
    /// after a power punch; dashspeed drives the dash.
    /// </summary>
    public float speed, rotspeed, dashspeed;

    //melee
    public GameObject target;
    public Transform targetray;
    /// <summary>
    /// Length of each ray in the dash target sweep.
    /// </summary>
    public float raydist;
    /// <summary>
    /// Set to the duration of a combo, kiblast or especial; while above zero it blocks walking,
    /// turning, the slide effect countdown and starting other actions.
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
    /// Seconds of forward drift after a power punch, loaded from afterPPcooldown by AttackPunch.
    /// </summary>
    public float afterPP, afterPPcooldown;

    //kiblast
    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject kiblastObj;

    //especial
    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;
    public GameObject[] especialObjAnim;

    //esquiva
    public float movetoback;
    /// <summary>
    /// Index 0 is the knockback for punch and kiblast hits, index 1 for an especial hit.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    //atacante
    public float atacipationactiontime;
    public float[] atacipationactioncooldown;
    public int wait;

    //defesa
    public float scapetimer, scapecooldown;

    //jump back
    public float jumpbacktimer, jumpbackcooldown;

    //slide
    public float slide, slidecooldown;

    //berserker
    public float Berserker, Berserkercooldown;

    //desistoy
    public bool destroyed;
    public GameObject destroyedObj;

    /// <summary>
    /// Distance between this object and the object tagged Player, refreshed each step while not
    /// destroyed.
    /// </summary>
    public float dist;
    public float distMax, distMin;
    /// <summary>
    /// pressed tracks the held kiblast button and pressed1 the held dash button; other code clears
    /// them to cancel those actions.
    /// </summary>
    public bool pressed, pressed1;
    public int randomattack;

    public LayerMask layermask;
    /// <summary>
    /// Each of the 11 dash rays is turned 5 degrees about the vertical axis, so the sweep covers 0
    /// to 50 degrees toward the right of targetray's forward.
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

    /// <summary>
    /// True while the stick is deflected during free movement; its change to false arms the slide
    /// effect.
    /// </summary>
    public bool pressionaranalogico;
    /// <summary>
    /// Seconds of slide effect left after the stick is released, started at 0.5.
    /// </summary>
    public float releasetimer;
    /// <summary>
    /// Latch so the slide timer starts once per release; walking resets it to 0.
    /// </summary>
    public int release;

    public GameObject slideeefect;

    //projectile
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;


    //morte
    public GameObject morteControll;

    public ExSpeedLines exCanvas;
    /// <summary>
    /// Seconds at the start of an especial during which the stick may still turn the character;
    /// Especial sets it to 1.
    /// </summary>
    public float clossestenemyTime;

    /// <summary>
    /// Guard for OnTriggerEnter: any damage increments it and it returns to 0 after 0.05 s, so
    /// overlapping damaging contacts in that window count once.
    /// </summary>
    public int hits;


    //refletir melee
    public LayerMask layermask2;
    public GameObject[] attack;
    public float raydist2;
    /// <summary>
    /// Each of the 20 reflect rays turns 5 degrees further, covering 0 to 95 degrees toward the
    /// right.
    /// </summary>
    public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
    public GameObject destroymagia;


    public GameObject effect;
    /// <summary>
    /// While reflecttime is positive, reflect stays true and blocks starting a combo; Reflect loads
    /// it from reflectcooldown.
    /// </summary>
    public float reflecttime, reflectcooldown;
    public bool reflect;
    /// <summary>
    /// Three spawn points for the reflected attack; Reflect picks one with Random.Range(0, 3),
    /// which yields 0, 1 or 2.
    /// </summary>
    public GameObject[] reflectpoints;

    public GameObject groundSmokeSlide;

    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Latch so the rock impact spawns once per knockback; cleared when movetoback reaches zero.
    /// </summary>
    public int callrockcrush;

    /// <summary>
    /// Set by the DeadZone trigger; disables control and lifts the fixed-height clamp so the fall
    /// can move freely.
    /// </summary>
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// 0 means undecided, 1 falling forward, 2 falling backward; the first falling step latches the
    /// direction.
    /// </summary>
    public int caidoDirection;
    #endregion



    // Use this for initialization
    public virtual IEnumerator Start()
    {
        // Unity runs an IEnumerator Start as a coroutine, so the lookups happen on the first frame
        // and the final wait only delays the control flag.
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
        energia = 100;
        delaytocharge = 3;
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        anim = GetComponent<Animator>();
        // These paths are relative to the object tagged Player; Transform.Find returns null for a
        // missing path, which would make the .gameObject access throw.
        target = Player.transform.Find("target(Player)").gameObject;
        targetray = Player.transform.Find("targetray(Player)").transform;
        dasheffectobj = Player.transform.Find("DashNormal").gameObject;
        destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
        dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
        slideeefect = Player.transform.Find("effectslide").gameObject;

        // A speedbody assigned in the Inspector is kept; only an empty slot is filled from the
        // hierarchy.
        if (speedbody == null)
            speedbody = Player.transform.Find("BodyNormal").gameObject;

        // The array is written into, not created, so it needs four slots from the Inspector;
        // entries 2 and 3 hold the same objects as 0 and 1.
        punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;

        punchseffects[0].active = false;
        punchseffects[1].active = false;

        // Likewise reflectpoints needs three slots already allocated.
        reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
        reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
        reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;


        resistencia = resistenciavalue;

        destroyedObj.SetActive(false);
        dasheffectobj.SetActive(false);
        slideeefect.active = false;
        dashantecipationeffect.active = false;

        // Control stays off for two seconds after start, so neither input nor FixedUpdate's
        // controlled branch runs yet.
        control = false;

        yield return new WaitForSeconds(2f);
        control = true;
    }

    public virtual void FixedUpdate()
    {
        // Mirrors this component's state into the CharacterAnimator every step; its timers array
        // needs at least 10 entries, and index 0 is left alone here.
        CharacterAnimator animator = GetComponent<CharacterAnimator>();
        animator.timers[1] = combotimer;
        animator.timers[2] = dashtimer;
        animator.timers[3] = kiblasttimer;
        animator.timers[4] = especialtimer;
        animator.timers[5] = dashantecipationtimer;
        animator.timers[6] = recomporresisttimer;
        // This uses the previous step's movement, because movement is recomputed further down
        // after this copy.
        animator.timers[7] = movement.magnitude;
        animator.analogicoprecionado = pressionaranalogico;
        animator.timers[8] = movetoback;
        animator.timers[9] = movetoback;
        animator.dashprecionado = pressed1;
        animator.kiblastprecionado = pressed;
        animator.reflect = reflect;

        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);

        myTransform = transform;

        // Outside a fall the height is pinned to -1.53 each step, keeping the body on one ground
        // plane.
        if (!caindo)
        {
            float _gravity = -1.53f;
            Vector3 cimaBaixo = transform.position;
            cimaBaixo.y = _gravity;
            transform.position = cimaBaixo;
        }
        //Stop Z Rotation
        float _stopz = 0;
        // Zeroing the quaternion's z and then x components leaves only y and w, a rotation about
        // the vertical axis, so pitch and roll are dropped each step.
        Quaternion z = this.transform.rotation;
        z.z = _stopz;
        this.transform.rotation = z;
        //Stop X Rotation
        float _stopx = 0;
        Quaternion x = this.transform.rotation;
        x.x = _stopx;
        this.transform.rotation = x;

        // The fall overrides control every step; of caindoRotation only x, set in the Inspector,
        // is used as the target tilt.
        if (caindo)
        {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;

            // Without knockback the fall goes forward; the direction latched on the first step
            // keeps it from switching later.
            if(movetoback == 0)
            {
                if (caidoDirection == 0)
                    caidoDirection = 1;

                if (caidoDirection == 1)
                {
                    float forwardTilt = 0;
                    // Each step closes part of the gap toward the target tilt: with speed 10 and a
                    // 0.02 s step, t is 0.1, so 10 percent of the remaining angle per step.
                    forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);

                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = forwardTilt;
                    transform.eulerAngles = fallAngles;
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }



            }
            // Knockback or destruction chooses a backward fall.
            if(movetoback>0 || destroyed == true)
            {
                if (caidoDirection == 0)
                    caidoDirection = 2;

                if (caidoDirection == 2)
                {
                    // Holding movetoback at 1 keeps the knockback push below running and keeps the
                    // forward branch from ever matching.
                    movetoback = 1;
                    float backwardTilt = 0;
                    backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);

                    // The Lerp heads for the negated angle, so the backward fall tips the body the
                    // opposite way from the forward fall.
                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = backwardTilt;
                    transform.eulerAngles = fallAngles;
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
               
            }


        }


        // Start direction of this step's dash sweep; the loop rotates it in place.
        Vector3 forwardr = targetray.forward;
        RaycastHit hitr = new RaycastHit();

        float x1 = CrossPlatformInputManager.GetAxis("Horizontal");
        float y1 = CrossPlatformInputManager.GetAxis("Vertical");
        // Scaled by the step time and speed, but only its direction and magnitude are used: for
        // turning and for the animator.
        movement = new Vector3(x1 * Time.deltaTime * speed, 0, y1 * Time.deltaTime * speed);

        clossestenemy closs = GetComponent<clossestenemy>();
        
        // While a reflect is active, the animator's combo timer slot is overwritten with 0,
        // replacing the value copied above.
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




        // Regeneration waits 3 seconds below 100; then at 7.5 per second, refilling from 40 takes
        // 8 more seconds. Kiblast and especial clear charge, which restarts the wait.
        if (charge == false && energia < 100)
        {
            delaytocharge -= Time.deltaTime;

            if (delaytocharge < 0)
            {
                charge = true;
                delaytocharge = 3;
            }



        }

        if (charge)
            energia += Time.deltaTime * 15 / 2;

        if (energia > 100)
        {
            charge = false;
            energia = 100;
        }
        // Empty energy also releases the dash, which ends it through the cleanup branch.
        if (energia < 0)
        {
            energia = 0;
            pressed1 = false;
        }


        // This runs every step while vida stays at or below zero, and MenosVida destroys the
        // GameObject one second after it starts.
        if (vida <= 0)
        {
            StartCoroutine(MenosVida());
            destroyed = true;
        }
        if (vida >= 6)
            vida = 6;


        // A destroyed character loses control and drifts backward until the GameObject is removed.
        if (destroyed)
        {


            control = false;
            destroyedObj.SetActive(true);
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        if (!destroyed)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);

            // The test is strict, so resistance of exactly 0 does not trigger. With
            // resistenciavalue 10: two punches leave 2, a third gives -2, which refills to 10 and
            // starts invunecooldown seconds of invulnerability.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            // This countdown only feeds the animator's timers[6].
            if (recomporresisttimer > 0)
                recomporresisttimer -= Time.deltaTime;

            if (recomporresisttimer < 0)
                recomporresisttimer = 0;

            // Invulnerability cancels any attack flag each step it lasts.
            if (invuneravel > 0)
            {
                atacando = false;

                invuneravel -= Time.deltaTime;
            }


            if (invuneravel < 0)
                invuneravel = 0;



            // Forward drift after a power punch runs even without control.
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

                //combo
                if (invuneravel == 0)
                {
                    // The combo drift and countdown pause while invulnerable, so an interrupted
                    // combo resumes afterward.
                    if (combotimer > 0)
                    {
                        transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);

                        combotimer -= Time.deltaTime;
                    }
                }

                if (combotimer < 0)
                    combotimer = 0;


                //kiblast
                if (kiblasttimer > 0)
                {


                    // During a kiblast the stick still turns the character; closs.especial is held
                    // true for the whole cast.
                    if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);

                    kiblasttimer -= Time.deltaTime;


                    closs.especial = true;
                }

                // Timers reach a negative value only by overshooting their countdown, so this
                // cleanup runs once, on the step the kiblast ends.
                if (kiblasttimer < 0)
                {
                    atacando = false;

                    kiblasttimer = 0;

                    closs.especial = false;
                }


                //DASH
                if (dashantecipationtimer > 0)
                {
                    // The 0.3 s wind-up armed by the dash press shows its effect; the dash
                    // movement below waits until it reaches zero.
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = true;
                }

                if (dashantecipationtimer < 0)
                {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.active = false;
                }




                //DASH
                if (invuneravel == 0)
                {
                    // dashtimer is not counted down here, so the dash lasts while the button is
                    // held. It ends when release makes dashtimer negative, empty energy clears
                    // pressed1, or AttackPunch zeroes it.
                    if (pressed1 &&dashtimer>0 && dashantecipationtimer == 0)
                    {
                        energia -= Time.deltaTime * gastoEnergy[2];
                        Berserker = Berserkercooldown;

                        dasheffectobj.active = true;

                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);




                        //Deteção do Target
                        {
                            // Casts up to 11 rays across the sweep; the first hit on layermask
                            // starts AttackPunch, and value stops further casts while the loop
                            // keeps rotating and drawing.
                            int value = 0;
                            posplayer = Player.position;
                            newdist = Vector3.Distance(transform.position, posplayer);
                            for (int i = 0; i < 11; i++)
                            {
                                Debug.DrawRay(targetray.position, forwardr * raydist, Color.green);
                                if (value == 0)
                                {
                                    if (Physics.Raycast(targetray.position, forwardr, out hitr, raydist, layermask))
                                    {
                                        StartCoroutine(AttackPunch());
                                        value = 1;
                                    }

                                }
                                forwardr = stepAngle * forwardr;
                            }
                        }
                    }


                }

                // Releasing dash makes dashtimer negative so the cleanup below runs in the same
                // step and resets Berserker and the dash effect.
                // It waits while a special runs, which keeps its Berserker.
                if (!pressed1 && especialtimer == 0)
                    dashtimer = -0.1f;

                // Ends the dash and its Berserker window and hides the dash effect.
                if (dashtimer < 0)
                {
                    Berserker = 0;
                    dasheffectobj.active = false;

                    wait = 0;

                    dashtimer = 0;
                }


                //especial
                if (especialtimer > 0)
                {

                    // Only during the first second of an especial may the stick turn the
                    // character.
                    if (clossestenemyTime < 0)
                        clossestenemyTime = 0;

                    if (clossestenemyTime > 0)
                    {
                        clossestenemyTime -= Time.deltaTime;

                        if (movement != Vector3.zero)
                            transform.rotation = Quaternion.LookRotation(movement);

                    }

                    especialtimer -= Time.deltaTime;


                    closs.especial = true;
                }

                // Runs once, on the step the especial countdown overshoots.
                if (especialtimer < 0)
                {
                    atacando = false;

                    especialtimer = 0;

                    closs.especial = false;
                }




                //Berserker
                if (Berserker > 0)
                {
                    // Berserker keeps invulnerability at zero, so actions stay available and
                    // OnTriggerEnter ignores punch and kiblast damage.
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker < 0)
                    Berserker = 0;


                //jumpback
                if (jumpbacktimer > 0)
                {
                    // Moves backward at walking speed while the jumpback countdown lasts.
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;


                // Below 20 energy the held kiblast flag drops, the same threshold Update needs to
                // start one.
                if (energia < 20)
                {

                    if (pressed)
                        pressed = false;

                }

            }
        }

        // Knockback runs outside the control and destroyed checks, so it also applies while dead
        // or falling.
        if (movetoback > 0)
        {
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        if (movetoback < 0)
        {
            // When knockback ends, the three hit flags reset and the rock impact may spawn again
            // on the next knockback.
            movetoback = 0;
            GetComponent<CharacterAnimator>().hit = false;
            GetComponent<CharacterAnimator>().hit1 = false;
            GetComponent<CharacterAnimator>().hitImpact = false;
            callrockcrush = 0;
        }


        if(callrockcrush==0)
        {
            // Spawns the rock impact once, in the last 0.1 s of a knockback taken while
            // invulnerable, parented so it follows the body.
            if (invuneravel > 0 && movetoback > 0 && movetoback < 0.1f)
            {
                callrockcrush++;
                GameObject pedaco = (GameObject)Instantiate(RockCrushHitImpact, this.transform.position, this.transform.rotation);
                pedaco.transform.parent = this.transform;
            }
        }

        if (control)
        {
            if (!atacando && !destroyed)
                if (invuneravel == 0)
                    if (!pressed)
                    {
                        // Walking needs no attack, no invulnerability, no held kiblast, no attack
                        // timer and no dash wind-up; it moves along the current facing, which the
                        // turn at the end of this method sets.
                        if (inattacktimer == 0 && dashantecipationtimer == 0)
                        {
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

        // The first step without stick input arms 0.5 s of slide effect, and release stays 1 until
        // walking resumes.
        if (release == 0 && pressionaranalogico == false)
        {
            releasetimer = 0.5f;
            release = 1;
        }



        if (inattacktimer == 0)
        {


                // The slide countdown pauses while an attack timer runs.
                if(releasetimer>0)
                {
                    slideeefect.active = true;

                    releasetimer -= Time.deltaTime;
                
            }



        }

        if (releasetimer < 0)
        {
            slideeefect.active = false;
            releasetimer = 0;
        }


        // Faces the stick direction when free; a zero vector leaves the facing unchanged.
        if (control && !destroyed && invuneravel == 0 && inattacktimer == 0)
        {
            if (movement != Vector3.zero)
            this.transform.rotation = Quaternion.LookRotation(movement);

        
        
        }
    }

    // Update is called once per frame
    public virtual void Update()
    {
        Vector3 forward = targetray.forward;
        RaycastHit hit = new RaycastHit();

        // Releasing kiblast is honoured even without control, so the flag cannot stay stuck.
        if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
            pressed = false;
        if (control)
        {
            if (!destroyed)
            {

                if (CrossPlatformInputManager.GetButtonUp("Dash"))
                {
                    // Release sets a negative timer so FixedUpdate's dash cleanup runs on its next
                    // step.
                    dashtimer = -0.1f;
                    pressed1 = false;
                }

                if (invuneravel == 0)
                {



                    if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
                        pressed = false;

                    if (invuneravel == 0)
                    {
                        






                        //dash
                        if (CrossPlatformInputManager.GetButtonDown("Dash"))
                        {
                            // The press arms a 0.3 s wind-up; FixedUpdate starts moving only after
                            // it elapses.
                            pressed1 = true;
                            dashantecipationtimer = 0.3f;
                        }






                        // The else binds to the inner button test: when the dash is idle and
                        // energy remains but the button is not held, pressed1 is cleared.
                        if (dashtimer == 0 && inattacktimer == 0)
                            if (energia > 0)
                                if (CrossPlatformInputManager.GetButton("Dash"))
                                {
                                    dashtimer = dashcooldown;
                                }
                                else
                                {
                                    pressed1 = false;
                                }

                        //combo
                        if (combotimer == 0)
                            if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                            {
                                #region attrefletir

                                {
                                    // The reflect sweep runs before the combo check: 20 rays of
                                    // raydist2 on layermask2, and the first hit is stored and
                                    // reflected. Reflect loads reflecttime, so with a positive
                                    // reflectcooldown the combo check below fails this frame.
                                    int value = 0;
                                    forward = targetray.forward;
                                    hit = new RaycastHit();
                                    for (int i = 0; i < 20; i++)
                                    {
                                        Debug.DrawRay(targetray.position, forward * raydist2, Color.green);
                                        if (value == 0)
                                        {
                                            if (Physics.Raycast(targetray.position, forward, out hit, raydist2, layermask2))
                                            {
                                                destroymagia = hit.transform.gameObject;
                                                Reflect();
                                                value = 1;
                                            }

                                        }
                                        forward = stepAngle2 * forward;
                                    }
                                }
                                #endregion
                            }

                        // Holding Attack starts a new combo each time combotimer and inattacktimer
                        // return to zero.
                        if (reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
                            if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                            {
                                StartCoroutine(Combo());
                            }




                        //kiblast
                        if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0)
                            if (energia >= 20)
                                if (CrossPlatformInputManager.GetButton("Kiblast"))
                                {
                                    charge = false;
                                    pressed = true;

                                    StartCoroutine(Kiblast());
                                }

                        //especial
                        if (dashtimer == 0 && especialtimer == 0 && inattacktimer == 0)
                            if (energia >= 50)
                                if (CrossPlatformInputManager.GetButtonDown("Especial"))
                                {
                                    charge = false;
                                    StartCoroutine(Especial());
                                }
                    }

                    if (CrossPlatformInputManager.GetButtonDown("Pause"))
                    {
                        // Debug.Break pauses the editor.
                        Debug.Break();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine; the wait at the end clears hits
    /// 0.05 s later.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {



        if(colliderTrigger.gameObject.tag == "DeadZone")
        {
            // The dead zone starts the one-second removal and switches FixedUpdate into the fall
            // branch.
            StartCoroutine(MenosVida());
            caindo = true;
        }

        //Vida
        if (hits == 0)
            if (colliderTrigger.gameObject.name == "LifeFruit")
                vida += 2;


        // The life fruit check above adds 2 only when hits is zero, and FixedUpdate caps vida at
        // 6; all damage below needs invulnerability at zero.
        if (invuneravel == 0)
        {
            if (Berserker == 0 && scapetimer == 0 && hits == 0)
                if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
                {
                    // control goes false and back to true with no yield in between, so other code
                    // only ever sees true.
                    control = false;
                    combotimer = 0;

                    // The ground effect follows only when resistance was already at or below zero
                    // before this hit's deduction.
                    if (resistencia <= 0)
                        StartCoroutine(Groundeffect());

                    vida--;
                    hits++;

                    GetComponent<CharacterAnimator>().hit1 = true;

                    control = true;

                    // A drop below zero is handled by FixedUpdate, which refills resistance and
                    // grants invulnerability.
                    resistencia -= 4;
                    movetoback = movetobackcooldown[0];

                    Instantiate(groundSmokeSlide, this.transform.position, this.transform.rotation);



                }



            if (Berserker == 0 && scapetimer == 0 && hits == 0)
                if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
                {
                    // A kiblast hit costs one resistance point and reuses the light knockback.
                    if (resistencia <= 0)
                        StartCoroutine(Groundeffect());
                    resistencia -= 1;
                    vida--;
                    hits++;
                    GetComponent<CharacterAnimator>().hit = true;
                    movetoback = movetobackcooldown[0];
                }

            // An especial hit ignores Berserker and scapetimer; it cancels every action timer, the
            // held flags and the dash effect before applying damage.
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
                    dasheffectobj.active = false;
                    Berserker = 0;

                    // Unlike the punch and kiblast cases, the ground effect here fires while
                    // resistance is still positive.
                    if (resistencia > 0)
                        StartCoroutine(Groundeffect());
                    resistencia -= 4;
                    vida--;
                    hits++;
                    GetComponent<CharacterAnimator>().hitImpact = true;
                    movetoback = movetobackcooldown[1];
                }

        }

        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }


    //combo

    public virtual IEnumerator Combo()
    {
        // combotimer and inattacktimer share one value, so the forward drift and the block on
        // other actions last for combocooldown.
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = 0;



        if (control)
            if (invuneravel == 0)
            {
                // Spawns comboObj at this position with the target's rotation, parented so it
                // moves with the body.
                GameObject combo = (GameObject)Instantiate(comboObj, transform.position, target.transform.rotation);
                combo.transform.parent = this.transform;
            }


        // Each punch waits 0.1 s, shows its effect, waits 0.1 s more and hides it, 0.8 s for four.
        // The guard is read only at the start of each punch, so a punch already begun finishes
        // even if invulnerability starts.
        for (int i = 0; i < 4; i++)
        {
            if (!destroyed && invuneravel == 0)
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

        // The body object comes back after the loop, even when every punch was skipped.
        speedbody.active = true;







        // Random.Range with integers excludes the upper bound, giving 0 to 3.
        randomattack = Random.Range(0, 4);



        yield return new WaitForSeconds(0.5f);

        atacando = false;
        wait = 0;


    }

    /// <summary>
    /// Spawns comboObj at the target's position, waits four times 0.2 s, then resets randomattack
    /// and the attack flags.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        int randanim = 0;

        if (control)
            if (invuneravel == 0)
            {
                GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
                combo.transform.parent = this.transform;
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



    //kiblast

    public virtual IEnumerator Kiblast()
    {
        // Both timers are set before the first yield, so FixedUpdate sees the kiblast at once.
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;

        // The projectile fires only after the full cooldown, and energy is spent only if control
        // and zero invulnerability still hold then.
        yield return new WaitForSeconds(kiblastcooldown);

        if (control)
            if (invuneravel == 0)
            {

                GameObject kiblast = (GameObject)Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
                energia -= gastoEnergy[1];
            }

        randomattack = Random.Range(0, 4);

        wait = 0;

    }

    //especial

    public virtual IEnumerator Especial()
    {
        // Opens the one-second steering window and the Berserker window before the timers start.
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;

        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;


        // The special fires one second later, and only if control and zero invulnerability still
        // hold then.
        yield return new WaitForSeconds(1);




        if (control)
            if (invuneravel == 0)
            {
                exCanvas.ExActive();
                GameObject especial = (GameObject)Instantiate(especialObj, target.transform.position, target.transform.rotation);
                energia -= gastoEnergy[3];
            }

                

            

            randomattack = Random.Range(0, 4);

        wait = 0;

    }

    //dash

    public virtual IEnumerator Dash()
    {
        // After a one-second wait, loads the dash and Berserker windows and blocks other actions
        // for dashcooldown.
        yield return new WaitForSeconds(1);


        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;

    }

    public virtual IEnumerator AttackPunch()
    {
        // Clearing the held flag and the timer ends the dash movement that started this coroutine.
        pressed1 = false;
        dashtimer = 0;

        // powerPunch stays true on the animator for 0.5 s, while afterPP drives the forward drift.
        GetComponent<CharacterAnimator>().powerPunch = true;

        if(control && invuneravel == 0)
        Instantiate(dashObj, transform.position, target.transform.rotation);

        afterPP = afterPPcooldown;

        yield return new WaitForSeconds(.5f);

        GetComponent<CharacterAnimator>().powerPunch = false;


        atacipationactiontime = 0;

        atacando = false;
        wait = 0;
        dasheffectobj.active = false;

        randomattack = Random.Range(0, 4);
    }




    //morte


    public virtual IEnumerator MenosVida()
    {
        // Removes the whole GameObject after one second.
        yield return new WaitForSeconds(1);
        Destroy(this.gameObject);
    }



    #region Groundeffect
    public virtual IEnumerator Groundeffect()
    {
        // The ground effect appears one second after the hit, at the position the body has by
        // then.
        yield return new WaitForSeconds(1);

        Instantiate(groundeffect, this.transform.position, this.transform.rotation);


    }








    #endregion


    #region Transformation


    public virtual IEnumerator Transformation()
    {
        // Enables TransformationControl and clears the animator's chargeRelease 0.3 s later.
        GetComponent<TransformationControl>().enabled = true;

        yield return new WaitForSeconds(0.3f);

        GetComponent<CharacterAnimator>().chargeRelease = false;
        
    }
    #endregion


    #region RefletarMelee

    public virtual void Reflect()
    {
        reflecttime = reflectcooldown;
        

        // Turns to face back along the incoming object's forward.
        transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);

        // Object.Destroy takes effect at the end of the frame, so turning the collider off first
        // stops further contacts this frame; GetComponent must find a BoxCollider.
        destroymagia.GetComponent<BoxCollider>().enabled = false;

        Destroy(destroymagia);

        int _genpoint = Random.Range(0, 3);

        // attack needs at least two entries; index 1 is spawned at the chosen point.
        Instantiate(attack[1], reflectpoints[_genpoint].transform.position, reflectpoints[_genpoint].transform.rotation);


    }

    #endregion
}
