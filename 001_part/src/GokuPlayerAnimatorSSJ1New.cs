/*
 * Runs a player-controlled fighter. Update turns button presses and releases from the
 * cross-platform input manager into flags and timers, and starts action coroutines (combo, ki
 * blast, specials, charge). FixedUpdate then counts those timers down, moves and turns the
 * transform, refills and spends energy, and applies knockback, falling and transformation. Timer
 * fields are the shared state between the two: a positive value means an action is running, zero
 * means the slot is free, and a negative value is a one-step signal that is clamped back to zero.
 * Trigger contacts with enemy impulses apply damage and knockback. Every physics step also copies
 * timers and flags into the CharacterAnimator component and writes life and energy to PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class GokuPlayerAnimatorSSJ1New : MonoBehaviour
{
    /// <summary>
    /// Gates walking, turning and most timers; it stays false for the first two seconds after
    /// Start, while falling and once destroyed.
    /// </summary>
    public bool control = false;
    /// <summary>
    /// When true it blocks analog walking; coroutines and expiring timers set it back to false.
    /// </summary>
    public bool atacando = false;
    /// <summary>
    /// Life: clamped to at most 6 each step, raised by 2 per LifeFruit, and at zero or below the
    /// object is marked destroyed and removed by MenosVida.
    /// </summary>
    public int vida = 0;
    /// <summary>
    /// Energy in the range 0..100; dashing drains it per second and ki blasts and specials pay
    /// fixed costs taken from gastoEnergy.
    /// </summary>
    public float energia = 0;
    /// <summary>
    /// Seconds to wait before regeneration starts again once energy is below 100.
    /// </summary>
    public float delaytocharge = 0;
    public bool charge = false;
    /// <summary>
    /// Indexed by action: 1 is the ki blast cost, 2 the dash drain per second, 3 the cost of both
    /// specials, so the array needs at least four entries.
    /// </summary>
    public int[] gastoEnergy;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Exhaustion seconds, started when resistencia drops below zero; while positive, atacando is
    /// forced false and new actions, walking and turning are blocked.
    /// </summary>
    public float invuneravel = 0;
    public float invunecooldown;
    /// <summary>
    /// Remaining poise: punch and special hits remove 4 and ki blast hits remove 1; below zero it
    /// is refilled from resistenciavalue and exhaustion begins.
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
    /// Set by Combo, Kiblast and the specials; while nonzero it blocks new actions, walking,
    /// turning and the release-slide countdown.
    /// </summary>
    public float inattacktimer = 0;
    public float combotimer = 0;
    public float combocooldown;
    public GameObject comboObj;
    public float dashtimer = 0;
    public float dashcooldown;
    public GameObject dashObj;
    public GameObject dasheffectobj;
    public GameObject dasheffectobj2;
    /// <summary>
    /// Seconds of forward drift at a third of speed after a dash punch lands.
    /// </summary>
    public float afterPP = 0;
    public float afterPPcooldown;
    public float kiblasttimer = 0;
    public float kiblastcooldown;
    public GameObject kiblastObj;
    public float especialtimer = 0;
    public float especialcooldown;
    public GameObject especialObj;
    public GameObject especialObj2;
    public GameObject[] especialObjAnim;
    /// <summary>
    /// Knockback seconds, filled from movetobackcooldown (index 0 for punch and ki blast hits,
    /// index 1 for special hits); while positive the body is pushed backward.
    /// </summary>
    public float movetoback = 0;
    public float[] movetobackcooldown;
    public float movetobackforce = 0; 
    public float rodaraocolidirTime = 0;
    public float rodaraocolidirCooldown = 0;
    public float atacipationactiontime = 0;
    public float[] atacipationactioncooldown;
    public int wait;
    public float scapetimer;
    public float scapecooldown;
    public float jumpbacktimer = 0;
    public float jumpbackcooldown;    
    public float slide = 0;
    public float slidecooldown;
    /// <summary>
    /// Armor seconds set by dashing and specials; while positive it holds invuneravel at zero and
    /// makes punch and ki blast impulses miss.
    /// </summary>
    public float Berserker = 0;
    public float Berserkercooldown;
    public bool destroyed;
    public GameObject destroyedObj;
    public float dist;
    public float distMax;
    public float distMin;
    public bool pressed = false;
    public bool pressed1 = false;
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// Step of 5 degrees about the up axis; the dash fan casts 11 rays, rotating by this after
    /// each, so it sweeps from 0 to 50 degrees off targetray.forward.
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
    /// Seconds the slide effect stays visible after the stick is released; release latches at 1 so
    /// a single release starts it only once.
    /// </summary>
    public float releasetimer = 0;
    public int release;
    public GameObject slideeefect;
    /// <summary>
    /// Set to 0.3 seconds on a Dash press; dash movement and walking wait until it is back at zero.
    /// </summary>
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;
    public GameObject morteControll;
    public ExSpeedLines exCanvas;
    /// <summary>
    /// Seconds at the start of a special during which the stick can still turn the character.
    /// </summary>
    public float clossestenemyTime = 0;

    //-> Trasformation   
    public bool transformado;
    /// <summary>
    /// Set to 10 and lowered at half of real time, so a transformation lasts 20 seconds.
    /// </summary>
    public float transformTime;
    public bool transformCharging;
    /// <summary>
    /// Transformation gauge in the range 0..100; it fills while Charge is held and decays after 10
    /// seconds without charging.
    /// </summary>
    public float transformEnergia;
    public GameObject TransformEffects;
    public GameObject transformBody;
    public float transformDegreaseDelay;
    public float transformActiveDelay;
    public bool pressed2;

    //-> Reflecting
    public int hits = 0;
    public LayerMask layermask2;
    public GameObject[] attack;
    public float raydist2;
    /// <summary>
    /// Reflect fan step: 20 rays of 5 degrees each sweep from 0 to 95 degrees off
    /// targetray.forward.
    /// </summary>
    public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
    public GameObject destroymagia;
    public GameObject effect;
    /// <summary>
    /// Seconds a reflect stays active; while positive, reflect is true and no new Combo can start.
    /// </summary>
    public float reflecttime = 0;
    public float reflectcooldown = 0;
    public bool reflect = false;
    public GameObject[] reflectpoints;
    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Makes the rock impact spawn only once per knockback; it is rearmed when movetoback ends.
    /// </summary>
    public int callrockcrush;

    //-> Caindo no vazio
    public bool caindo = false;
    public Vector3 caindoRotation;
    /// <summary>
    /// Fall direction latch: 0 means not chosen yet, 1 means tipping forward, 2 means sliding
    /// backward. Once chosen it does not change.
    /// </summary>
    public int caidoDirection = 0;


    /// <summary>
    /// Runs as a coroutine: every lookup before the first yield finishes before the first Update,
    /// so later code can use these references. The scene needs an object named ExCanvas carrying
    /// ExSpeedLines and a Player-tagged object with the named children, and punchseffects and
    /// reflectpoints need at least four and three slots.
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
        dasheffectobj2 = Player.transform.Find("DashNormal2").gameObject;

        destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;

        dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
        slideeefect = Player.transform.Find("effectslide").gameObject;


        // An inspector-assigned body is kept; only an empty slot falls back to the BodyNormal
        // child.
        if (speedbody == null)
        {
            speedbody = Player.transform.Find("BodyNormal").gameObject;
        }


        // Slots 2 and 3 point at the same objects as slots 0 and 1, so Combo's four punches show
        // right, left, right, left.
        punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
        punchseffects[0].active = false;
        punchseffects[1].active = false;

        reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
        reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
        reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;

        // Poise starts full so the first hits count down from resistenciavalue.
        resistencia = resistenciavalue;

        destroyedObj.active = false;
        dasheffectobj.active = false;
        dasheffectobj2.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;
        TransformEffects.active = false;
        // Input and timers stay frozen for two seconds after spawning, and then control is handed
        // over.
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

    public void FixedUpdate()
    {
        // Constant true, used below as a comparison against destroyed.
        bool ovj = true;
       
        GetComponent<CharacterAnimator>().timers[1] = combotimer; // essa variavel recebe a duração total do combo
        GetComponent<CharacterAnimator>().timers[2] = dashtimer; // essa variavel recebe a duração total do dash
        GetComponent<CharacterAnimator>().timers[3] = kiblasttimer; // essa variavel recebe a duração total do kiblast
        GetComponent<CharacterAnimator>().timers[4] = especialtimer; // essa variavel recebe a duração total do especial1
        GetComponent<CharacterAnimator>().timers[5] = dashantecipationtimer; // essa variavel recebe a duração total do antecipation dash
        GetComponent<CharacterAnimator>().timers[6] = recomporresisttimer; // essa variavel recebe a duração total antes de tomar um ataque proveniente de um berserker
        GetComponent<CharacterAnimator>().timers[7] = movement.magnitude; // essa variavel recebe a duração total do movimento do player
        GetComponent<CharacterAnimator>().analogicoprecionado = pressionaranalogico; // essa variavel recebe a informação se o botão esta apertado na analogica usada pra movimentar o personagem
        GetComponent<CharacterAnimator>().timers[8] = movetoback; // essa variavel recebe a duração total que o player foi dado um golpe de solido
        GetComponent<CharacterAnimator>().timers[9] = movetoback; // essa variavel recebe a duração total que o player foi dado um golpe forte 
        GetComponent<CharacterAnimator>().dashprecionado = pressed1; // essa variavel recebe a informação se o botão do dash esta precionada
        GetComponent<CharacterAnimator>().kiblastprecionado = pressed; // essa variavel recebe a informação se o botão do kiblast esta precionada
        GetComponent<CharacterAnimator>().chargePressionado = transformCharging; // essa variavel recebe a informação se o botão de carregar esta pressionado
        GetComponent<CharacterAnimator>().transformado = transformado; // essa variavel recebe a informação transformado
        GetComponent<CharacterAnimator>().reflect = reflect; // essa variavel recebe a informação reflexão

        // Life and energy are republished every physics step under fixed PlayerPrefs keys.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);

        myTransform = transform;

        #region - caindo no vazio - 
       
        // Pins height to -1.53 unless falling; once caindo is set, the Translate calls below can
        // carry the body off that plane.
        if (!caindo)
        {
            Vector3 poss;
            poss = transform.position;
            poss.y = -1.53f;
            transform.position = poss;
        }
        // Writes 0 into the raw quaternion x and z components; a quaternion left with only y and w
        // is a rotation about the up axis, so pitch and roll are discarded before any tilt below
        // is applied.
        int rotZ = 0;
        var rotz = transform.rotation;
        rotz.z = rotZ;
        transform.rotation = rotz;
        int rotX = 0;
        var rotx = transform.rotation;
        rotx.x = rotX;
        transform.rotation = rotx;

        if (caindo)
        {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            // The direction is chosen on the first falling step: with no knockback running it tips
            // forward (1), otherwise it slides backward (2). Direction 2 keeps movetoback at 1, so
            // that branch keeps running on later steps.
            if (movetoback == 0)
            {
                if (caidoDirection == 0)
                    caidoDirection = 1;
                if (caidoDirection == 1)
                {
                    float anglex;
                    // The blend fraction is deltaTime*speed/2; for example, with speed 10 and a
                    // 0.02 s step, pitch moves 10% of the way toward caindoRotation.x on each
                    // step.
                    anglex = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    Vector3 rote;
                    rote = transform.eulerAngles;
                    rote.x = anglex;
                    transform.eulerAngles = rote;

                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }
            if (movetoback > 0 || destroyed == ovj)
            {
                if (caidoDirection == 0)
                    caidoDirection = 2;
                if (caidoDirection == 2)
                {
                    movetoback = 1;
                    float anglex;
                    anglex = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    Vector3 rote;
                    rote = transform.eulerAngles;
                    rote.x = anglex;
                    transform.eulerAngles = rote;

                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }
        #endregion
        // Starting direction of the dash ray fan; it is rotated by stepAngle inside the loop.
        Vector3 newVec = targetray.forward;
        RaycastHit hit = new RaycastHit();
        var x = CrossPlatformInputManager.GetAxis("Horizontal");
        var y = CrossPlatformInputManager.GetAxis("Vertical");
        // Stick input scaled per step; it is used only as a facing direction and, through its
        // magnitude, as the animator's timers[7]. Walking itself moves along the transform's
        // forward.
        movement = new Vector3(x * Time.deltaTime * speed, 0, y * Time.deltaTime * speed);
        clossestenemy enemys = GetComponent<clossestenemy>();



        //-> Refletion Attack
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
        // Regeneration waits 3 seconds below full energy, then adds 7.5 per second; refilling from
        // 0 takes about 3 + 13.3 seconds. Using a ki blast or special clears charge, which
        // restarts the wait.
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
            energia += Time.deltaTime * 15 / 2;
        // Reaching the cap stops regeneration; because the delay only runs below 100, it restarts
        // once energy is spent.
        if (energia > 100)
        {
            charge = false;
            energia = 100;
        }
        // Running dry stops a held dash by clearing its flag.
        if (energia < 0)
        {
            energia = 0;
            pressed1 = false;
        }
        // Each step with no life left starts the one-second removal coroutine and marks the body
        // destroyed.
        if (vida <= 0)
        {
            StartCoroutine(MenosVida());
            destroyed = true;
        }
        if (vida >= 6)
            vida = 6;

        // A destroyed body loses control, shows the impulse effect and keeps drifting backward at
        // movetobackforce per second.
        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if (!destroyed)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);
            //-> ReCompor a resistencia
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            if (recomporresisttimer > 0)
                recomporresisttimer -= Time.deltaTime;
            if (recomporresisttimer < 0)
                recomporresisttimer = 0;
            //-> invunerabilidade pós ficar exausto
            if (invuneravel > 0)
            {
                atacando = false;

                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0)
                invuneravel = 0;

            //-> After PP
            if (afterPP > 0)
            {
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }
            if (afterPP < 0)
                afterPP = 0;

            // Everything in this block only advances while control is true, so during the start
            // delay or a fall these timers are frozen.
            if (control)
            {

                //-> Transformation                                            
                if (transformEnergia > 100)
                transformEnergia = 100;
                if (transformEnergia < 0)
                    transformEnergia = 0;
                // Transformation requires the gauge at exactly 100 (reachable because of the
                // clamp) and Charge held for more than one further second; releasing Charge resets
                // that second.
                if (!transformado)
                {
                    if (transformCharging)
                    {
                        if (transformEnergia == 100)
                        {
                            transformActiveDelay += Time.deltaTime;
                            if (transformActiveDelay > 1)
                            {
                                GetComponent<CharacterAnimator>().chargeRelease = true;
                                transformado = true;
                                transformTime = 10;
                                // transformado is set first, so this branch cannot start the
                                // coroutine again while the transformation lasts.
                                StartCoroutine(Transformation());
                            }
                        }
                    }
                    else
                    {
                        transformActiveDelay = 0;                        
                    }

                }
                // Charging adds 30 per second, so an empty gauge is full after about 3.3 seconds;
                // it also restarts the decay delay.
                if (!transformado && transformCharging)
                {                  
                    transformEnergia += Time.deltaTime * 30;
                    transformDegreaseDelay = 0;                
                    TransformEffects.active = true;
                }
                // Without charging, the delay counts up to 10 seconds and is then held there, so
                // the gauge drains at 15 per second until it reaches 0.
                if (!transformado && !transformCharging)
                {
                    TransformEffects.active = false;
                    if (!(transformEnergia <= 0))
                    {
                        transformDegreaseDelay += Time.deltaTime;
                        if (transformDegreaseDelay > 10)
                        {
                            transformDegreaseDelay = 10;
                            transformEnergia -= Time.deltaTime * 15;
                        }                        
                    }
                }
                if (!transformado)
                if (transformEnergia > 100)
                    transformEnergia = 100;
                if (!transformado)
                    dasheffectobj2.active = false;
                // The gauge drains 5 per second, so it goes from 100 to 0 over the same 20 seconds
                // that transformTime takes to go from 10 to 0 at half rate.
                if (transformado)
                {
                    transformTime -= Time.deltaTime / 2;
                    TransformEffects.active = false;
                    transformEnergia -= Time.deltaTime * 5;
                }
                // The transformation ends when its time runs out; the gauge and decay delay are
                // reset so charging starts from empty.
                if (transformTime < 0)
                {
                    transformTime = 0;
                    transformEnergia = 0;                    
                    transformTime = 0;
                    transformDegreaseDelay = 0;
                    transformado = false;
                }

                //-> In Action Timer reset                
                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0)
                    inattacktimer = 0;

                // The combo's forward lunge and its countdown both pause during exhaustion, so a
                // combo cut short by exhaustion resumes afterward.
                if (invuneravel == 0)
                {
                    if (combotimer > 0)
                    {                    
                        transform.Translate(Vector3.forward * speed / 3* Time.deltaTime);                    
                        combotimer -= Time.deltaTime;
                    }                        
                    
                }
                if (combotimer < 0)
                    combotimer = 0;
                
                // During a ki blast the stick still turns the character, and the clossestenemy
                // component is flagged.
                if (kiblasttimer > 0)
                {
                    if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer -= Time.deltaTime;
                    enemys.especial = true;
                }
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                    enemys.especial = false;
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
                // A held dash only moves once the anticipation is over and no end signal is
                // pending. It drains gastoEnergy[2] per second, keeps Berserker full, shows the
                // trail that matches the form and moves at dashspeed.
                if (invuneravel == 0 && pressed1 && !(dashtimer < 0) && dashantecipationtimer == 0)
                {
                    energia -= Time.deltaTime * gastoEnergy[2];
                    Berserker = Berserkercooldown;
                    if (!transformado)
                        dasheffectobj.active = true;
                    else
                        dasheffectobj2.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    int check = 0;
                    posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    
                    // The first ray of the fan that hits layermask starts AttackPunch; check stops
                    // later rays in the same step from starting another.
                    for (int i = 0; i < 11; i++)
                    {
                            Debug.DrawRay(targetray.position, newVec * raydist, Color.green);

                            if (check == 0 && Physics.Raycast(targetray.position, newVec, out hit, raydist, layermask))
                            {

                                StartCoroutine(AttackPunch());
                                check = 1;
                            }

                            newVec = stepAngle * newVec;      
                    }
                }
                 
                
                // Letting go of dash sets the timer to -0.1, which the block below treats as the
                // end of the dash. That block switches the trail off and resets the timer to 0 so
                // a new dash can begin.
                // It waits while a special runs, which keeps its Berserker.
                if (!pressed1 && especialtimer == 0)
                    dashtimer = -0.1f;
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



                // The turning window is clamped and counted down only while a special runs.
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
                    enemys.especial = true;
                }
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                    enemys.especial = false;
                }


                // While armor lasts, exhaustion is forced to zero, so dashing or using a special
                // cancels an exhaustion that has started.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;

                }
                if (Berserker < 0)
                    Berserker = 0;
                // Backward hop at walking speed while the timer runs.
                if (jumpbacktimer > 0)
                {                    
                    jumpbacktimer -= Time.deltaTime;                    
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;
                // Below 20 energy a held ki blast is released, matching the minimum of 20 that
                // Update requires to start one.
                if (energia < 20)
                {
                    if (pressed)
                    {
                        pressed = false;
                    }
                }
            }
        }
        //-> movetoback timer reset
        if (movetoback > 0)
        {
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        // When knockback ends, the animator's hit flags are cleared and the rock impact is
        // rearmed.
        if (movetoback < 0)
        {
            movetoback = 0;
            GetComponent<CharacterAnimator>().hit = false;
            GetComponent<CharacterAnimator>().hit1 = false;
            GetComponent<CharacterAnimator>().hitImpact = false;
            callrockcrush = 0;
        }
        // The rock impact spawns once, in the last 0.1 seconds of a knockback that left the
        // character exhausted; for example, with movetoback at 0.5 it fires once it drops below
        // 0.1. It is parented so it follows the body.
        if (callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f)
        {
            callrockcrush++;
           GameObject throwBolder = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
            throwBolder.transform.parent = transform;
        }
        //-> move Player
        if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0 && !transformCharging )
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

        // Each step with the stick held resets release to 0, so letting go once starts a single
        // 0.5 second slide.
        if (release == 0 && !pressionaranalogico)
        {
            releasetimer = 0.5f;
            release = 1;
        }
        // The slide countdown is paused while an action timer runs.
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

        // Facing follows the stick last, after every movement above has used the previous heading.
        if (control && !destroyed && invuneravel == 0 && inattacktimer == 0)
        {
            if (movement != Vector3.zero)
                transform.rotation = Quaternion.LookRotation(movement);
        }
    }

    /// <summary>
    /// Button press and release events last only one frame, so they are read here, and FixedUpdate
    /// acts on the flags and timers set here.
    /// </summary>
    void Update()
    {
        Vector3 newVec = targetray.forward;
        RaycastHit hit = new RaycastHit();
        
        //-> In Action Main Buttons
        if (control && !destroyed)
        {
            // Releases are handled before the exhaustion gate, so letting go always clears the
            // held flags.
            if (CrossPlatformInputManager.GetButtonUp("Dash"))
            {
                // The negative value is the end signal that FixedUpdate turns back into 0.
                dashtimer = -0.1f;
                pressed1 = false;
            }
            if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
            {
                pressed = false;             
            }
            if (CrossPlatformInputManager.GetButtonUp("Charge"))
            {
                transformCharging = false;
                pressed2 = false;
            }
            if (invuneravel == 0)
            {
                if (!transformCharging)
                {
                    // A press starts the 0.3 second anticipation; the dash itself moves only after
                    // it ends.
                    if (CrossPlatformInputManager.GetButtonDown("Dash"))
                    {
                        pressed1 = true;
                        dashantecipationtimer = 0.3f;
                    }
                }
            }

            if (invuneravel == 0)
            {
                // While the button is held and nothing blocks, dashtimer is armed; if the button
                // is not held at that moment, the dash flag is dropped.
                if (dashtimer == 0 && inattacktimer == 0 && energia > 0 && !transformCharging)
                {
                if (CrossPlatformInputManager.GetButton("Dash"))
                    dashtimer = dashcooldown;
                else
                    pressed1 = false;
                }
                // On Attack with no combo running, 20 rays probe layermask2; the first object hit
                // becomes destroymagia and is reflected. This runs before the combo check, so when
                // reflectcooldown is positive that check sees reflecttime and skips.
                if (combotimer == 0)
                    if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                    {
                        int check = 0;
                        for (int i = 0; i < 20; i++)
                        {
                            Debug.DrawRay(targetray.position, newVec * raydist2, Color.green);

                            if (check == 0 && Physics.Raycast(targetray.position, newVec, out hit, raydist2, layermask2))
                            {
                                destroymagia = hit.transform.gameObject;
                                Reflect();
                                check = 1;
                            }

                            newVec = stepAngle2 * newVec;                 
                        }

                      }

                // Holding Attack also counts, so combos chain as soon as combotimer returns to 0;
                // Combo sets combotimer before its first yield, which stops a second start on the
                // next frame.
                if (reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0 && !transformCharging)
                    if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                        StartCoroutine(Combo());
                // Holding the button repeats ki blasts each time kiblasttimer returns to 0;
                // starting one also stops energy regeneration.
                if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && !(energia < 20) && !transformCharging)
                    if (CrossPlatformInputManager.GetButton("Kiblast"))
                    {
                        charge = false;
                        pressed = true;
                        StartCoroutine(Kiblast());
                    }
                // Specials cost at least 50 energy; the transformed form starts Especial2 instead
                // of Especial.
                if (dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && !(energia < 50) && !transformCharging)
                    if (CrossPlatformInputManager.GetButtonDown("Especial"))
                    {
                        charge = false;
                        if (!transformado)
                        StartCoroutine(Especial());
                        else
                        StartCoroutine(Especial2());
                    }
                // Charging is a two-step gate: a press while free arms pressed2, and holding
                // afterwards sets transformCharging. Neither happens while transformed.
                if (!transformado)
                {
                if (dashtimer == 0 && invuneravel == 0 && inattacktimer == 0)
                    if (CrossPlatformInputManager.GetButtonDown("Charge"))
                        pressed2 = true;

                if (dashtimer == 0 && pressed2)
                {
                    if (CrossPlatformInputManager.GetButton("Charge"))
                    {
                        transformCharging = true;
                    }
                }
                }
                // Debug.Break pauses the editor; in a built player it has no effect.
                if (CrossPlatformInputManager.GetButtonDown("Pause"))
                {
                    Debug.Break();
                }

            }
        }
    }

    #region -> Corotina de detecção de impacto

    /// <summary>
    /// Contacts are told apart by tag or object name; the whole method runs as a coroutine so it
    /// can clear hits after a short wait.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {

        #region - caindo no vazio -
        // Falling into a DeadZone starts the one-second removal and the fall movement.
        if (colliderTrigger.gameObject.tag == "DeadZone")
        {
            StartCoroutine(MenosVida());
            caindo = true;
        }
        #endregion

        if (hits == 0)
        {
            if (colliderTrigger.gameObject.name == "LifeFruit")
            {
                vida += 2;
            }
        }
        // Damage needs no exhaustion. Punch and ki blast impulses also need zero armor and zero
        // scapetimer, while special impulses ignore armor.
        if (invuneravel == 0)
        {
            if (Berserker == 0 && scapetimer == 0 && hits == 0)
            {
                // Punch hit: the ground effect spawns only if poise was already at 0 or below
                // before this hit takes 4 more.
                if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy") // 4
                {
                    control = false;
                    combotimer = 0;
                    if (resistencia <= 0)
                        StartCoroutine(Groundeffect());
                    vida -= 1;
                    hits++;
                    transformCharging = false;
                    pressed2 = false;
                    GetComponent<CharacterAnimator>().hit1 = true;
                    control = true;
                    resistencia -= 4;
                    movetoback = movetobackcooldown[0];
                    Instantiate(groundSmokeSlide, transform.position, transform.rotation);


                }
                if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy") // 1
                {
                    if (resistencia <= 0)
                        StartCoroutine(Groundeffect());
                    resistencia -= 1;
                    vida -= 1;
                    hits++;
                    transformCharging = false;
                    pressed2 = false;
                    GetComponent<CharacterAnimator>().hit = true;
                    movetoback = movetobackcooldown[0];

                }
            }
            // Special hit cancels every running action and the armor; unlike the other hits, its
            // ground effect spawns while poise is still positive.
            if (hits == 0)
            {
                if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy") // 1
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


                    if (resistencia > 0)
                        StartCoroutine(Groundeffect());
                    resistencia -= 4;
                    vida -= 1;
                    hits++;
                    GetComponent<CharacterAnimator>().hitImpact = true;
                    movetoback = movetobackcooldown[1];
                }
            }           
        }
        // After 0.05 seconds the contact window closes and further contacts can apply damage
        // again.
        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }

    #endregion

    /// <summary>
    /// Sets combotimer and inattacktimer before the first yield so Update cannot start a second
    /// combo. Each of the four punches waits 0.1 s, shows its effect, waits 0.1 s and hides it,
    /// about 0.8 s in all; punches skipped by destruction or exhaustion take no time. speedbody is
    /// hidden until the punches finish.
    /// </summary>
    public IEnumerator Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = default(int);        
        if (control && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj,transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }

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


        speedbody.active = true;

        // Random.Range with integer bounds excludes the upper bound, so randomattack is 0 to 3.
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);

        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// Spawns the combo object at the target point, waits four 0.2 second steps, then picks
    /// randomattack and after half a second clears atacando.
    /// </summary>
    public IEnumerator Punchs()
    {
        combotimer = 0;
        if (control && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }

            for (int i = 0; i < 4; i++)
        {
                yield return new WaitForSeconds(0.2f);
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);

        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// The timers are set at once to block other actions; the projectile spawns after
    /// kiblastcooldown seconds, and the cost is paid only if it spawns.
    /// </summary>
    public IEnumerator Kiblast()
    {
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control && invuneravel == 0)
        {            
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[1];
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }


    /// <summary>
    /// Gives armor and locks actions for especialcooldown seconds; after a one-second windup it
    /// triggers the speed lines, spawns the special and pays gastoEnergy[3]. randomattack is picked
    /// from 0 to 2.
    /// </summary>
    public IEnumerator Especial()
    {        

        clossestenemyTime = 1;

        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;

        yield return new WaitForSeconds(1f);
        if (control && invuneravel == 0)
        {            
            exCanvas.ExActive();
            Instantiate(especialObj, target.transform.position, target.transform.rotation);            
            energia -= gastoEnergy[3];
        }
        randomattack = UnityEngine.Random.Range(0, 3);
        wait = 0;
    }

    /// <summary>
    /// Same flow as Especial with a 1.5 second windup, during which especialObjAnim[0] is shown.
    /// </summary>
    public IEnumerator Especial2()
    {


        clossestenemyTime = 1;

        especialObjAnim[0].active = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;

        yield return new WaitForSeconds(1.5f);
        if (control && invuneravel == 0)
        {
            exCanvas.ExActive();
            Instantiate(especialObj2, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[3];
        }
        randomattack = UnityEngine.Random.Range(0, 3);
        especialObjAnim[0].active = false;
        wait = 0;
    }

    /// <summary>
    /// After a one-second delay, arms armor, the dash timer and the action lock together.
    /// </summary>
    public IEnumerator Dash()
    {
        yield return new WaitForSeconds(1f);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Clearing pressed1 and dashtimer at once stops the dash movement in FixedUpdate on the next
    /// step. The animator's powerPunch flag stays on for 0.5 seconds, and the forward drift runs
    /// from afterPP.
    /// </summary>
    public IEnumerator AttackPunch()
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
        if (!transformado)
            dasheffectobj.active = false;
        else
            dasheffectobj2.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }

    /// <summary>
    /// Removes this game object one second after being started.
    /// </summary>
    public IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }

    /// <summary>
    /// Spawns the ground effect at the position one second after the hit, not at the moment of
    /// impact.
    /// </summary>
    public IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1f);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }

    /// <summary>
    /// Enables TransformationControl and clears the animator's release flag 0.3 seconds later.
    /// </summary>
    public IEnumerator Transformation()
    {
        GetComponent<TransformationControl>().enabled = true;
        yield return new WaitForSeconds(0.3f);
        GetComponent<CharacterAnimator>().chargeRelease = false;
    }


    #region - Refletion Impact -
    /// <summary>
    /// Turns to face against the incoming object's forward, disables its BoxCollider so no more
    /// trigger contacts come from it before Destroy takes effect, then spawns attack[1] at one of
    /// three reflect points picked by Random.Range(0, 3).
    /// </summary>
    public void Reflect()
    {        
        reflecttime = reflectcooldown;
        transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
        destroymagia.GetComponent<BoxCollider>().enabled = false;
        Destroy(destroymagia);
        int randowmpoint = UnityEngine.Random.Range(0, 3);
        Instantiate(attack[1], reflectpoints[randowmpoint].transform.position, reflectpoints[randowmpoint].transform.rotation);

    }

    #endregion
}
