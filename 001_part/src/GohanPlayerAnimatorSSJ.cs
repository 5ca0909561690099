/*
 * Drives a player-controlled fighter in Unity: Update reads the cross-platform buttons and arms
 * timers and flags, FixedUpdate counts those timers down, moves and turns the body, refills energy
 * and runs the transformation meter, and coroutines spawn attack prefabs after fixed delays. Most
 * actions are float timers that are set to a cooldown, drop by Time.deltaTime, and are snapped to
 * 0 once negative, and other checks read exactly 0 as idle. Hits arrive through OnTriggerEnter,
 * matched by collider name, and cost life, resistance and knockback. Each physics step copies
 * timers and flags into a CharacterAnimator on the same object and writes life and energies to
 * PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every field is public so it can be set in the Inspector, and the timers are also shared with the
/// coroutines below. Most timers mean busy while above 0 and idle at exactly 0.
/// </summary>
[System.Serializable]
public class GohanPlayerAnimatorSSJ : MonoBehaviour
{
    /// <summary>
    /// While false, FixedUpdate skips the whole timer and transformation block and walking, and
    /// Update ignores action buttons. Start holds it false for the first 2 seconds, and a punch hit
    /// clears it for 1 second.
    /// </summary>
    public bool control;
    public bool atacando;

    //Resistence and vida

    public int vida;
    /// <summary>
    /// Energy on a 0 to 100 scale, spent by dash, kiblast and specials and refilled by FixedUpdate.
    /// </summary>
    public float energia;
    /// <summary>
    /// Seconds to wait with energy below 100 before refilling starts. It is reset to 3 each time
    /// refilling begins.
    /// </summary>
    public float delaytocharge;
    public bool charge;
    //Gastos de energia
    public int[] gastoEnergy;

    //Transform
    public Transform Player;
    public Transform myTransform;
    //Components
    public Animator anim;

    //Invunerable
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Hit points of guard. When it goes below 0, FixedUpdate refills it from resistenciavalue and
    /// starts invulnerability and the recovery timer.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    public float recomporresisttimer;
    public float resistenciacooldown;

    //Movimentação
    public float speed;
    public float rotspeed;
    public float dashspeed;
    //ray
    public GameObject target;
    public Transform targetray;
    public float raydist;

    //AtaqueTempo
    public float inattacktimer;

    //Comboattack
    public float combotimer;
    public float combocooldown;
    public GameObject comboObj;

    //Dash
    public float dashtimer;
    public float dashcooldown;
    public GameObject dashObj;
    public GameObject dasheffectobj;
    public GameObject dasheffectobj2;

    //AfterDashClassico
    public float afterPP;
    public float afterPPcooldown;

    //KiBlastAttack
    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject kiblastObj;

    //Especial
    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;
    public GameObject especialObj2;
    public GameObject especialObjAnim;

    //MovetoBacktimer
    public float movetoback;
    /// <summary>
    /// Knockback lengths in seconds: [0] for punch and kiblast hits, [1] for special hits.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;

    //RodararaoColidirTimer
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;


    //AtacipationAction
    public float atacipationactiontime;
    public float[] atacipationactioncooldown;

    //RandomWaitTime

    public int wait;
    
    
    //EscapeTime
    public float scapetimer;
    public float scapecooldown;

    //JumpbackTimer
    public float jumpbacktimer;
    public float jumpbackcooldown;

    public float slide;
    public float slidecooldown;

    /// <summary>
    /// Super-armor countdown, set by dashing and specials. While above 0 it forces invuneravel to 0
    /// and makes punch and kiblast hits miss.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;

    //Derrota
    public bool destroyed;
    public GameObject destroyedObj;


    public float dist;
    public float distMax;
    public float distMin;

    //General
    public bool pressed;
    public bool pressed1;

    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// Rotates the dash probe ray 5 degrees about the vertical axis per step, so the 11 rays in
    /// FixedUpdate fan out over 0 to 50 degrees on one side of targetray.forward.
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
    /// <summary>
    /// Needs at least four slots, because Start fills indices 0 to 3 and Combo shows them in turn.
    /// </summary>
    public GameObject[] punchseffects;
    public GameObject speedbody;

    //efeitos de analogicos precionados
    public bool pressionaranalogico;
    /// <summary>
    /// Seconds the slide effect stays on after the stick is let go. The flag below makes it start
    /// once per release.
    /// </summary>
    public float releasetimer;
    public int release;
    public GameObject slideeefect;
    //Dashantecipation
    public float dashantecipationtimer;
    /// <summary>
    /// Wind-up that must count down to 0 before a held dash moves the character.
    /// </summary>
    public int dashantecipation;
    public GameObject dashantecipationeffect;
    //efeitos de contagem de mortes
    public GameObject morteControll;
    public ExSpeedLines exCanvas;
    public float clossestenemyTime;


    //Transformações
    public bool transformado;
    public float transformTime;
    public bool transformCharging;
    /// <summary>
    /// Meter from 0 to 100 that must reach 100 and be held there for more than one second of
    /// charging to transform.
    /// </summary>
    public float transformEnergia;
    public GameObject TransformEffects;
    public GameObject transformBody;
    public float transformDegreaseDelay;
    public float transformActiveDelay;
    public bool pressed2;
    /// <summary>
    /// Set to 1 by a landed hit, which makes the other hit checks and LifeFruit skip until
    /// OnTriggerEnter resets it.
    /// </summary>
    public int hits;

    /// <summary>
    /// Looks up the scene objects it needs by name and tag, hides every effect, then keeps control
    /// off for two seconds before play starts. Every Find here must succeed or the later lines fail
    /// on a null object.
    /// </summary>
    public IEnumerator Start()
    {
        //Programação começo de cena
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
        energia = 100;
        delaytocharge = 3;
        //components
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
        // Slots 2 and 3 get the same objects as 0 and 1, so the four combo punches alternate right
        // and left.
        punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
        punchseffects[0].active = false;
        punchseffects[1].active = false;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        dasheffectobj2.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;
        TransformEffects.active = false;
        control = false;
        // As a coroutine Start resumes after this wait, while FixedUpdate and Update already run
        // with control false.
        yield return new WaitForSeconds(2f);
        control = true;
    }

    /// <summary>
    /// Runs the physics-rate state machine: mirror state to the animator, pin the body, refill
    /// energy, handle death, tick every action timer, move for dash, knockback and walking, and
    /// turn toward the stick. Update only sets flags and timers, so all movement happens here.
    /// </summary>
    public void FixedUpdate()
    {
        GetComponent<CharacterAnimator>().timers[1] = combotimer;
        GetComponent<CharacterAnimator>().timers[2] = dashtimer;
        GetComponent<CharacterAnimator>().timers[3] = kiblasttimer;
        GetComponent<CharacterAnimator>().timers[4] = especialtimer;
        GetComponent<CharacterAnimator>().timers[5] = dashantecipationtimer;
        GetComponent<CharacterAnimator>().timers[6] = recomporresisttimer;
        GetComponent<CharacterAnimator>().timers[7] = movement.magnitude;
        GetComponent<CharacterAnimator>().analogicoprecionado = pressionaranalogico;
        // Slots 8 and 9 both receive the knockback timer.
        GetComponent<CharacterAnimator>().timers[8] = movetoback;
        GetComponent<CharacterAnimator>().timers[9] = movetoback;

        GetComponent<CharacterAnimator>().dashprecionado = pressed1;
        GetComponent<CharacterAnimator>().chargePressionado = transformCharging;
        GetComponent<CharacterAnimator>().transformado = transformado;

        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);


        //Fixando personagem
        myTransform = transform;
        // Pins the body to a fixed height so knockback and dashes cannot lift or drop it.
        myTransform.position = new Vector3(myTransform.position.x, -1.53f, myTransform.position.z);
        // Zeroes the x part of the rotation and then rebuilds it from values read back, whose z
        // part is now also 0, leaving only a turn about the vertical axis.
        myTransform.rotation = new Quaternion(0, myTransform.rotation.y, 0, myTransform.rotation.w);
        myTransform.rotation = new Quaternion(0, myTransform.rotation.y, myTransform.rotation.z, myTransform.rotation.w);

        //Variables

        Vector3 dir = targetray.forward;
        RaycastHit hit = new RaycastHit();
        var moveHorizontal = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
        var moveVertical = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
        // Scaled by speed and deltaTime, but later only its direction is used for LookRotation and
        // its length goes to the animator. With speed 0 it is zero and no turning happens.
        movement = new Vector3(moveHorizontal * Time.deltaTime * speed, 0, moveVertical * Time.deltaTime * speed);

        clossestenemy closscontroll = GetComponent<clossestenemy>();

        PlayerPrefs.SetFloat("TransformEnergia", transformEnergia);
       
        //recarregar energia
        if (charge == false && energia < 100)
        {
            delaytocharge -= Time.deltaTime;
            if (delaytocharge < 0)
            {
                charge = true;
                delaytocharge = 3;
            }
        }

        if (charge == true)
            energia += Time.deltaTime * 15 / 2;
        if (energia > 100)
        {
            charge = false;
            energia = 100;
        }
        // Empty energy also drops the dash hold, so a dash cannot continue at 0.
        if (energia < 0)
        {
            energia = 0;
            pressed1 = false;
        }

        // Runs on every physics step while life is 0 or below, and each run starts a coroutine
        // that removes the object one second later.
        if (vida <= 0)
        {
            StartCoroutine(MenosVida());
            destroyed = true;
        }
        if (vida >= 6)
            vida = 6;

        // After defeat the character only slides backward with the defeat effect shown, since
        // control stays off.
        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        if (!destroyed)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);

            //Tempo de recuperação
            if (resistencia < 0)
            {
                UnityEngine.Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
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

            // Short forward drift after a dash punch, at a third of walking speed.
            if (afterPP > 0)
            {
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }

            if (afterPP < 0)
                afterPP = 0;

            if (control)
            {
                // Clamps first so the exact check for 100 below can match once charging has pushed
                // the meter over.
                if (transformEnergia > 100)
                    transformEnergia = 100;
                if (transformEnergia < 0)
                    transformEnergia = 0;

                //Transformação

                if (transformado == false)
                {
                    if (transformCharging == true)
                    {
                        // Charging adds 30 per second, so an empty meter fills in about 3.3
                        // seconds, and then charging must go on for more than one more second
                        // before the transformation fires.
                        if (transformEnergia == 100)
                        {
                            transformActiveDelay = transformActiveDelay + Time.deltaTime;
                            if (transformActiveDelay > 1)
                            {
                                GetComponent<CharacterAnimator>().chargeRelease = true;
                                transformado = true;
                                transformTime = 10;
                                StartCoroutine(Transformation());
                            }
                        }
                    }
                    else
                    {
                        transformActiveDelay = 0;
                    }
                }


                if(transformado == false && transformCharging == true)
                {
                    transformEnergia += Time.deltaTime * 30;
                    transformDegreaseDelay = 0;
                    TransformEffects.active = true;
                }
                if(transformado == false && transformCharging == false)
                {
                    TransformEffects.active = false;
                    if (transformEnergia > 0)
                    {
                        // When charging stops, the meter stays for 10 seconds and then drains 15
                        // per second, since the delay is held at 10 from then on.
                        transformDegreaseDelay += Time.deltaTime;
                        if(transformDegreaseDelay > 10)
                        {
                            transformDegreaseDelay = 10;
                            transformEnergia -= Time.deltaTime * 15;
                        }
                    }
                }
                if (transformado == false && transformEnergia > 100)
                    transformEnergia = 100;

                if (transformado == false)
                    dasheffectobj2.active = false;

                //Contar tempo do Transformar
                if (transformado == true)
                {
                    // Transformation lasts 20 seconds because the 10 set on activation falls at
                    // half speed, and the meter drains 5 per second, going from 100 to 0 over the
                    // same span.
                    transformTime -= Time.deltaTime / 2;
                    TransformEffects.active = false;
                    transformEnergia -= Time.deltaTime * 5;
                }
                // Ending resets the meter and delays, so a new transformation needs a full
                // recharge.
                if (transformTime < 0)
                {
                    transformTime = 0;
                    transformEnergia = 0;
                    transformTime = 0;
                    transformDegreaseDelay = 0;
                    transformado = false;
                }
                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0)
                    inattacktimer = 0;

                //combotimer
                if (invuneravel == 0 && combotimer > 0)
                {
                    transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                    combotimer -= Time.deltaTime;
                }
                if (combotimer < 0)
                    combotimer = 0;

                //Tempo kiblast
                if (kiblasttimer > 0)
                {
                    if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer -= Time.deltaTime;
                    closscontroll.especial = true;
                }
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                    closscontroll.especial = false;
                }
                //tempo dash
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



                // Dash moves only while the button is held, the dash timer runs and the 0.3 second
                // wind-up is over. Energy drains by gastoEnergy[2] per second and super armor is
                // refreshed each step.
                if (invuneravel == 0 && pressed1)
                {

                    if (dashtimer > 0 && dashantecipationtimer == 0)
                    {
                        energia -= Time.deltaTime * gastoEnergy[2];
                        Berserker = Berserkercooldown;
                        if (!transformado)
                            dasheffectobj.active = true;
                        else
                            dasheffectobj2.active = true;
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                        int stop = 0;

                        posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);

                        // Casts 11 rays fanned by stepAngle. The first hit starts a dash punch,
                        // and stop keeps the remaining rays in the same step from starting more.
                        // AttackPunch clears the dash timer, so later steps do not sweep again.
                        for (int i = 0; i < 11; i++)
                        {
                            Debug.DrawRay(targetray.position, dir * raydist, Color.green);
                            if (stop == 0 && Physics.Raycast(targetray.position, dir, out hit, raydist, layermask))
                            {
                                StartCoroutine(AttackPunch());
                                stop = 1;
                            }
                            dir = stepAngle * dir;
                        }
                    }
                }
                // -0.1 rather than 0 so that the cleanup block below runs; a value of exactly 0
                // would skip it and leave the dash effect visible.
                // It waits while a special runs, which keeps its Berserker.
                if (!pressed1 && especialtimer == 0)
                    dashtimer = -0.1f;
                // Dash cleanup: removes super armor and hides whichever dash effect matches the
                // current form, then marks the dash idle.
                if (dashtimer < 0)
                {
                    Berserker = 0;

                    if (!transformado)
                        dasheffectobj.active = false;
                    else
                        dasheffectobj2.active = false;
                    wait = 0;
                    dashtimer = 0;
                }



                //tempo especial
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
                            transform.rotation = Quaternion.LookRotation(movement);
                    }
                    especialtimer -= Time.deltaTime;
                    closscontroll.especial = true;
                }
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                    closscontroll.especial = false;
                }

                //Berserker teimer

                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0)
                    Berserker = 0;



                //JumpBackTimer
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;

            }

            //Mover para tras

        }

        // Knockback runs outside the destroyed and control checks, so it still moves the body
        // during the second of lost control after a punch. When it ends, the animator hit flags
        // are cleared.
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

        //Andar
        if (control && !destroyed && !atacando && invuneravel == 0 && pressed != true && inattacktimer == 0 && dashantecipationtimer == 0 && transformCharging == false)
        {
            if ((UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal")) != 0 ||
                (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical")) != 0)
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

        //Soltar analogico

        if (release == 0 && !pressionaranalogico)
        {
            releasetimer = 0.5f;
            release = 1;
        }

        // The slide effect pauses while an attack timer runs and resumes counting once it ends.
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




        // Turns toward the stick whenever not busy, including while idle-blocked by atacando or
        // charging, which the walking check excludes.
        if (control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)
            transform.rotation = Quaternion.LookRotation(movement);

    }

    /// <summary>
    /// Turns button events into flags and timers that FixedUpdate then acts on. Releases are read
    /// first so a dash or charge ends even while invulnerable, and new actions start only with
    /// control and no invulnerability.
    /// </summary>
    public void Update()
    {
        if (!destroyed)
        {
            //buttons kiblast
            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
                pressed = false;

            //Button Dash
            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash"))
            {
                // Setting -0.1 on release makes the next FixedUpdate run the dash cleanup block.
                dashtimer = -0.1f;
                pressed1 = false;
            }
            if (invuneravel == 0)
            {
                if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Charge"))
                {
                    transformCharging = false;
                    pressed2 = false;
                }

                if (control && invuneravel == 0)
                {
                    // A press arms the dash and its 0.3 second wind-up. While the button is held
                    // with the dash idle and energy left, the dash timer is set to dashcooldown
                    // each frame it reads 0.
                    if (transformCharging == false && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash"))
                    {
                        pressed1 = true;
                        dashantecipationtimer = 0.3f;
                    }
                    if (dashtimer == 0 && energia > 0 && transformCharging == false)
                    {
                        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))
                        {
                            dashtimer = dashcooldown;
                           
                        }
                        else
                            pressed1 = false;
                    }

                    if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
                    {
                        if (transformCharging == false)
                        {
                            // Using GetButton as well means holding Attack starts a new combo as
                            // soon as the dash, attack and combo timers are all back at 0.
                            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack"))
                            {
                                StartCoroutine(Combo());

                            }

                        }
                    }

                    if ((dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0))
                    {
                        // The 20 energy check only gates the start. The cost gastoEnergy[1] is
                        // taken when the shot spawns at the end of the Kiblast coroutine.
                        if (energia >= 20)
                        {
                            if (transformCharging == false && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast"))
                            {
                                // Clearing charge halts refilling, and the delay before refilling
                                // counts from its current value, so a use during an ongoing
                                // countdown does not restart it.
                                charge = false;

                                pressed = true;

                                StartCoroutine(Kiblast());
                            }
                        }
                    }

                    if (dashtimer == 0 && especialtimer == 0)
                    {
                        if (energia >= 50)
                        {
                            if (transformCharging == false && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial"))
                            {
                                charge = false;

                               
                                // The transformed form fires the other special prefab. Both need
                                // 50 energy to start and cost gastoEnergy[3].
                                if (transformado == false)
                                    StartCoroutine(Especial());
                                else
                                    StartCoroutine(Especial2());
                            }
                        }
                    }


                    if (transformado == false)
                    {
                        if (invuneravel == 0 && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Charge"))
                        {
                            pressed2 = true;
                        }

                        // Charging continues only while Charge stays held after a press taken when
                        // not invulnerable. Releasing clears both flags in the block above.
                        if (pressed2)
                        {
                            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Charge"))
                            {
                                
                                transformCharging = true;
                            }
                        }
                    }

                    if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause"))
                    {
                        // Pauses the player in the Unity editor.
                        UnityEngine.Debug.Break();
                    }
                }
            }
        }

    }
    /// <summary>
    /// Applies hits and pickups from entered triggers, as a coroutine that resets hits 0.05 seconds
    /// after a landed hit so one contact counts once. A punch hit pauses this method for a second
    /// before resistance loss and knockback, so hits stays 1 and blocks other hits for about 1.05
    /// seconds. Punch and kiblast hits need no super armor and no escape timer, while special hits
    /// only need no invulnerability.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        int hitsBefore = hits;

        if (colliderTrigger.gameObject.tag == "DeadZone")
        {
            StartCoroutine(MenosVida());
        }

        // Life may go above 6 here and is capped on the next physics step.
        if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
        {
            vida += 2;
        }
    

        if (invuneravel == 0)
        {
            if (Berserker == 0 && scapetimer == 0)
            {
                if (hits == 0)
                {
                    if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
                    {
                        control = false;
                        combotimer = 0;
                        // The ground effect is spawned only when resistance is already used up
                        // before this hit, and it appears a second later.
                        if (resistencia <= 0)
                            StartCoroutine(Groundeffect());
                        vida -= 1;
                        hits += 1;
                        transformCharging = false;
                        pressed2 = false;
                        GetComponent<CharacterAnimator>().hit1 = true;
                        yield return new WaitForSeconds(1f);
                        control = true;
                        resistencia -= 4;
                        movetoback = movetobackcooldown[0];
                    }
                }
            }

            if (Berserker == 0 && scapetimer == 0)
            {
                if (hits == 0)
                {
                    // A kiblast hit costs 1 resistance and 1 life and knocks back without taking
                    // away control.
                    if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
                    {
                        if (resistencia <= 0)
                            StartCoroutine(Groundeffect());
                        resistencia -= 1;
                        vida -= 1;
                        hits += 1;
                        transformCharging = false;
                        pressed2 = false;
                        GetComponent<CharacterAnimator>().hit = true;
                        movetoback = movetobackcooldown[0];
                    }
                }
            }


            if (hits == 0)
            {
                // A special hit cancels every running action, dash effect, charge and super armor
                // before applying damage, 4 resistance and the longer knockback.
                if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
                {
                    dashtimer = 0;
                    combotimer = 0;
                    especialtimer = 0;
                    kiblasttimer = 0;
                    scapetimer = 0;

                    pressed = false;
                    pressed1 = false;
                    if (!transformado)
                        dasheffectobj.active = false;
                    else
                        dasheffectobj2.active = false;
                    transformCharging = false;
                    pressed2 = false;
                    Berserker = 0;
                    // Unlike the punch and kiblast cases, this spawns the ground effect while
                    // resistance is still above 0.
                    if (resistencia > 0)
                        StartCoroutine(Groundeffect());

                    resistencia -= 4;
                    vida -= 1;
                    hits += 1;
                    GetComponent<CharacterAnimator>().hitImpact = true;
                    movetoback = movetobackcooldown[1];
                }
            }
        }

        // Compares with the count taken at entry so only a call that landed a hit clears it,
        // leaving a hit from an overlapping call in place.
        bool tookHit = hits > hitsBefore;
        yield return new WaitForSeconds(0.05f);
        if (tookHit) hits = 0;
    }

    /// <summary>
    /// Four timed punches: the combo and attack timers both get combocooldown, the combo prefab is
    /// attached to the character, and each punch effect shows for 0.1 seconds after a 0.1 second
    /// wait. Punches are skipped while invulnerable or destroyed, and atacando is cleared 0.5
    /// seconds after the last one.
    /// </summary>
    public IEnumerator Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = 0;
        if (control)
        {
            if (invuneravel == 0)
            {
                // Parented so the spawned hit object follows the character while the combo drifts
                // it forward.
                GameObject combo = Instantiate(comboObj, transform.position, target.transform.rotation) as GameObject;
                combo.transform.parent = transform;
            }
        }
        for (int i = 0; i < 4; i++)
        {
            if (!destroyed)
            {
                if (invuneravel == 0)
                {
                    
                    // The normal body is hidden while the punch effects play and shown again after
                    // the loop.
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
                    UnityEngine.Debug.Log(randanim);
                }
            }
        }
        speedbody.active = true;
        // Random.Range with integers excludes the upper bound, so this gives 0 to 3.
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// Clears the combo timer and spawns the combo prefab at the target point, attached to the
    /// character, then waits four times 0.2 seconds and 0.5 more before clearing atacando.
    /// </summary>
    public IEnumerator Punchs()
    {
        combotimer = 0;
        int randanim = 0;
        if (control)
        {
            if (invuneravel == 0)
            {
                GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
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

    //KIBLAST
    public IEnumerator Kiblast()
    {
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control)
        {
            if (invuneravel == 0)
            {
                GameObject kiblast = Instantiate(kiblastObj, target.transform.position, target.transform.rotation) as GameObject;
                energia -= gastoEnergy[1];
            }
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    //ESPECIAL
    public IEnumerator Especial()
    {
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1f);
        if (control)
        {
            if (invuneravel == 0)
            {
                exCanvas.ExActive();
                GameObject especial = Instantiate(especialObj, target.transform.position, target.transform.rotation) as GameObject;
                
                energia -= gastoEnergy[3];
            }
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    //ESPECIAL2
    public IEnumerator Especial2()
    {
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1f);
        if (control)
        {
            if (invuneravel == 0)
            {
                exCanvas.ExActive();
                GameObject especial = Instantiate(especialObj2, target.transform.position, target.transform.rotation) as GameObject;
                
                energia -= gastoEnergy[3];
            }
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    //DASH
    public IEnumerator Dash()
    {
        yield return new WaitForSeconds(1f);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Ends a dash with a power punch: stops the dash, flags the animator, spawns the dash hit
    /// object, then drifts forward for afterPPcooldown seconds. After 0.5 seconds it clears the
    /// flags and hides the dash effect of the current form.
    /// </summary>
    public IEnumerator AttackPunch()
    {
        pressed1 = false;
        dashtimer = 0;
        GetComponent<CharacterAnimator>().powerPunch = true;
        if (control)
        {
            if (invuneravel == 0)
            {
                GameObject normalAttack = Instantiate(dashObj, transform.position, target.transform.rotation) as GameObject;
            }
        }

        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        GetComponent<CharacterAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        if (!transformado)
            dasheffectobj.active = false;
        else
            dasheffectobj2.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }
    /// <summary>
    /// Removes the whole character object one second after defeat or entering a DeadZone.
    /// </summary>
    public IEnumerator MenosVida()
    {
        //Derrota
        yield return new WaitForSeconds(1f);
        Destroy(this.gameObject);

    }
    /// <summary>
    /// Spawns the ground impact one second later at the pose the character has then.
    /// </summary>
    public IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1f);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }

    //Transformar

    public IEnumerator Transformation()
    {
        GetComponent<TransformationControl>().enabled = true;
        yield return new WaitForSeconds(0.3f);
        GetComponent<CharacterAnimator>().chargeRelease = false;
    }
}
