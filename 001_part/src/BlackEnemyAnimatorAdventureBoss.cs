/*
 * Drives a boss enemy, one physics step at a time: FixedUpdate counts down many timers, pins and
 * levels the body, handles falling, death and stagger recovery, then moves and turns the boss and
 * starts one of four attacks chosen by randomattack (0 combo, 1 kiblast, 2 dash, 3 especial). The
 * attack methods and coroutines set those timers, toggle flags on the sibling
 * EnemyAnimatorAdventure component, spawn attack objects and reroll randomattack, which closes the
 * loop. OnTriggerEnter turns tagged or named hit colliders into lost vida and resistencia and sets
 * a knockback timer. A timer at zero means idle, and most actions start only when every other
 * action timer is zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Most float timers here count down in FixedUpdate and are clamped back to 0; a matching cooldown
/// field holds the value the timer is reset to when its action starts.
/// </summary>
[Serializable]
public class BlackEnemyAnimatorAdventureBoss : MonoBehaviour
{
    /// <summary>
    /// When false, AI movement, timer countdowns and attack choice are skipped; it turns true once
    /// InicialAnimAdventureMode is inactive and is dropped during recovery, falling and death.
    /// </summary>
    public bool control;

    /// <summary>
    /// True from wind-up until an attack coroutine ends; it blocks walking, the close-range roll
    /// and new wind-ups.
    /// </summary>
    public bool atacando;

    /// <summary>
    /// Hit points; each ImpulsePunch, ImpulseKiblast or ImpulseEspecial hit removes one, and at 0
    /// or below the boss is destroyed.
    /// </summary>
    public int vida;

    public Transform Player;

    public Transform myTransform;

    public Animator anim;

    /// <summary>
    /// Seconds of invulnerability granted when resistance breaks; while positive, atacando is
    /// forced false and the combo and dash probes are held.
    /// </summary>
    public float invuneravel;

    public float invunecooldown;

    /// <summary>
    /// Stagger meter, refilled from resistenciavalue; it breaks only when it goes below zero. With
    /// a value of 8, two ImpulsePunch hits (4 each) reach 0 and a third reaches -4, which starts
    /// recovery.
    /// </summary>
    public int resistencia;

    public int resistenciavalue;

    /// <summary>
    /// Recovery countdown after resistance breaks; while positive, control is off and dist is
    /// frozen.
    /// </summary>
    public float recomporresisttimer;

    public float resistenciacooldown;

    public float speed;

    public float rotspeed;

    public float dashspeed;

    public GameObject target;

    public Transform targetray;

    /// <summary>
    /// Length of the dash probe rays; the combo probe uses a fixed length of 1.
    /// </summary>
    public float raydist;

    /// <summary>
    /// Set to the running attack's duration; while non-zero it blocks new wind-ups, walking and
    /// turning toward the player.
    /// </summary>
    public float inattacktimer;

    public float combotimer;

    public float combocooldown;

    public GameObject comboObj;

    public float dashtimer;

    public float dashcooldown;

    public GameObject dashObj;

    public GameObject dasheffectobj;

    public float kiblasttimer;

    public float kiblastcooldown;

    public GameObject kiblastObj;

    public float especialtimer;

    public float especialcooldown;

    public GameObject especialObj;

    /// <summary>
    /// Knockback countdown; while positive the boss slides backward at movetobackforce. Hits load
    /// it from movetobackcooldown[0] (punch, kiblast, half for stun) or [1] (especial).
    /// </summary>
    public float movetoback;

    public float[] movetobackcooldown;

    public float movetobackforce;

    /// <summary>
    /// Lockout after touching a Fire trigger; while non-zero, chase turning and a second Fire
    /// reaction are skipped.
    /// </summary>
    public float rodaraocolidirTime;

    public float rodaraocolidirCooldown;

    /// <summary>
    /// Wind-up before the chosen attack fires; it is loaded from
    /// atacipationactioncooldown[randomattack], so that array needs at least four entries.
    /// </summary>
    public float atacipationactiontime;

    public float[] atacipationactioncooldown;

    /// <summary>
    /// Becomes 1 once a wind-up has started in range so the wind-up is not restarted every step;
    /// the attack coroutines set it back to 0.
    /// </summary>
    public int wait;

    public float waitreturn;

    /// <summary>
    /// Short lock after an action is chosen; while non-zero, both the movement and the wind-up
    /// blocks of FixedUpdate are skipped.
    /// </summary>
    public float antecipationaction;

    public float antecipationactioncooldown;

    /// <summary>
    /// Escape dash countdown; the boss runs at dashspeed while turning toward poss.
    /// </summary>
    public float scapetimer;

    public float scapecooldown;

    /// <summary>
    /// Backward-walk countdown, cut to zero whenever the boss is outside the square from -25 to 25
    /// on x and z.
    /// </summary>
    public float jumpbacktimer;

    public float jumpbackcooldown;

    /// <summary>
    /// Forward slide speed factor that also acts as its own countdown, so the slide slows as it
    /// runs out.
    /// </summary>
    public float slide;

    public float slidecooldown;

    /// <summary>
    /// While positive it holds invuneravel at 0 and makes OnTriggerEnter ignore punch, kiblast and
    /// stun hits; only an especial hit clears it early.
    /// </summary>
    public float Berserker;

    public float Berserkercooldown;

    public bool destroyed;

    public GameObject destroyedObj;

    /// <summary>
    /// Distance to the player, refreshed only outside recovery and set to 0 on death.
    /// </summary>
    public float dist;

    /// <summary>
    /// Attack modes 0 and 1 turn toward a player closer than distMax; distMin is the melee band,
    /// used to start wind-ups and the close-range roll.
    /// </summary>
    public float distMax;

    public float distMin;

    /// <summary>
    /// Chosen attack, 0 to 3 inclusive; rerolled at the end of each attack coroutine.
    /// </summary>
    public int randomattack;

    public LayerMask layermask;

    /// <summary>
    /// A 5 degree turn about the up axis; the 11 probe rays step by it, so one fan spans 0 to 50
    /// degrees from targetray's forward.
    /// </summary>
    public Quaternion stepAngle;

    public Vector3 InitialRotaion;

    public Vector3 poss;

    /// <summary>
    /// When set, a new wander point is drawn every step the boss is within 10 units of the current
    /// one.
    /// </summary>
    public bool moveinfixedarea;

    public Vector3 initialPosition;

    public float areasize;

    public Vector3 pointtomove;

    public float disttopoint;

    public float rot;

    public Vector3 posplayer;

    public float newdist;

    public GameObject[] punchseffects;

    public GameObject speedbody;

    /// <summary>
    /// Copy of the saved InimigosMortos value, reread from PlayerPrefs every physics step.
    /// </summary>
    public int inimigosmortos;

    /// <summary>
    /// Hit debounce: set by a counted hit and cleared 0.05 seconds later, so overlapping triggers
    /// in that window count once.
    /// </summary>
    public int hits;

    public GameObject groundSmokeSlide;

    public GameObject RockCrushHitImpact;

    /// <summary>
    /// Limits the rock crush effect to one spawn per knockback; cleared when movetoback ends.
    /// </summary>
    public int callrockcrush;

    /// <summary>
    /// While true, the boss is not pinned to the ground or leveled, control is off and it tilts and
    /// moves per caidoDirection.
    /// </summary>
    public bool caindo;

    public Vector3 caindoRotation;

    /// <summary>
    /// 0 until the first fall step picks a direction; 1 is forward, 2 is backward, and the choice
    /// then sticks.
    /// </summary>
    public int caidoDirection;

    public GameObject esfera;

    /// <summary>
    /// MenosVida spawns esfera only while this is 0, so repeated calls spawn it once.
    /// </summary>
    public int call;

    /// <summary>
    /// Builds the probe step rotation once per instance.
    /// </summary>
    public BlackEnemyAnimatorAdventureBoss() => stepAngle = Quaternion.AngleAxis(5f, Vector3.up);

    public virtual void Start()
    {
        // Needs an object tagged Player; otherwise FindGameObjectWithTag returns null and reading
        // transform throws.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        // Start facing gets a random yaw from 0 to 359 degrees.
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        // Integer Range excludes the maximum, so the first attack is 0 to 3.
        randomattack = UnityEngine.Random.Range(0, 4);
        initialPosition = transform.position;
        // The first wander point lies within 15 units of the spawn on x and z, at the player's
        // height.
        pointtomove = new Vector3(UnityEngine.Random.Range(initialPosition.x - 15, initialPosition.x + 15), Player.position.y, UnityEngine.Random.Range(initialPosition.z - 15, initialPosition.z + 15));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
    }

    /// <summary>
    /// The order of steps matters: timers are mirrored, actions cleared without control, pose
    /// fixed, fall and death handled, recovery and countdowns run, then movement, wind-up and
    /// facing decisions read the updated timers.
    /// </summary>
    public virtual void FixedUpdate()
    {
        bool owf = true;
        if (!GetComponent<InicialAnimAdventureMode>().active)
            control = true;

        if (control)
        {
            // Mirrors the timers into EnemyAnimatorAdventure.timers by fixed index, so that array
            // needs at least 11 entries; indices 8 and 9 both receive movetoback.
            GetComponent<EnemyAnimatorAdventure>().timers[1] = combotimer;
            GetComponent<EnemyAnimatorAdventure>().timers[2] = dashtimer;
            GetComponent<EnemyAnimatorAdventure>().timers[3] = kiblasttimer;
            GetComponent<EnemyAnimatorAdventure>().timers[4] = especialtimer;
            GetComponent<EnemyAnimatorAdventure>().timers[5] = scapetimer;
            GetComponent<EnemyAnimatorAdventure>().timers[6] = recomporresisttimer;
            GetComponent<EnemyAnimatorAdventure>().timers[7] = dist;
            GetComponent<EnemyAnimatorAdventure>().timers[8] = movetoback;
            GetComponent<EnemyAnimatorAdventure>().timers[9] = movetoback;
            GetComponent<EnemyAnimatorAdventure>().timers[10] = jumpbacktimer;
        }

        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        // Without control (intro, recovery, fall, death), pending attacks are cleared and the
        // attacking flag is released so none resumes mid-way when control returns.
        if (!control || caindo || destroyed || recomporresisttimer > 0)
        {
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            scapetimer = 0;
            kiblasttimer = 0;
            atacando = false;
        }

        myTransform = transform;
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);
        float forwardTilt, backTilt;
        Vector3 rayDirection;
        RaycastHit rayHit;
        Quaternion playerRotation = default(Quaternion);
        Quaternion farPlayerRotation = default(Quaternion);
        Quaternion waitPlayerRotation = default(Quaternion);
        if (!caindo)
        {
            // Unless falling, the boss is held at a fixed height of -1.53.
            var groundedPosition = transform.position;
            float groundHeight = -1.53f;
            groundedPosition.y = groundHeight;
            var newPosition = groundedPosition;
            transform.position = newPosition;
        }

        // Unless falling, the raw z and x components of the rotation quaternion are written to 0,
        // keeping the body upright.
        var flatZ = 0;
        var rotationZ = transform.rotation;
        var zValue = flatZ;
        if (!caindo) rotationZ.z = zValue;
        var newRotationZ = rotationZ;
        transform.rotation = newRotationZ;
        var flatX = 0;
        var rotationX = transform.rotation;
        var xValue = flatX;
        if (!caindo) rotationX.x = xValue;
        var newRotationX = rotationX;
        transform.rotation = newRotationX;
        if (caindo)
        {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            // A fall that starts with no knockback picks forward; knockback or death picks
            // backward.
            if (movetoback == 0)
            {
                if (caidoDirection == 0)
                    caidoDirection = 1;

                if (caidoDirection == 1)
                {
                    // Eases pitch toward caindoRotation.x at half of speed per second while moving
                    // forward.
                    forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    var forwardTiltX = forwardTilt;
                    Vector3 forwardAngles = transform.eulerAngles;
                    float forwardValue = forwardTiltX;

                    forwardAngles.x = forwardValue;
                    var newForwardAngles = forwardAngles;
                    transform.eulerAngles = newForwardAngles;
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }

            if (movetoback > 0 || destroyed == owf)
            {
                if (caidoDirection == 0)
                    caidoDirection = 2;

                if (caidoDirection == 2)
                {
                    // Holding movetoback at 1 keeps this branch chosen and keeps the knockback
                    // slide below running for the whole fall.
                    movetoback = 1;
                    backTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    var backTiltX = backTilt;
                    Vector3 backAngles = transform.eulerAngles;
                    float backValue = backTiltX;

                    backAngles.x = backValue;
                    var newBackAngles = backAngles;
                    transform.eulerAngles = newBackAngles;
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }

        rayDirection = targetray.forward;
        rayHit = new RaycastHit();
        // MenosVida runs every step while vida is 0 or below, but its call counter spawns the
        // sphere only once.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }

        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            // A destroyed boss keeps drifting backward and stops tracking the player.
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }

        // Within 10 units of the wander point, a new one is picked inside a sphere of radius
        // areasize around the spawn, flattened to the player's height.
        if (moveinfixedarea && !(disttopoint >= 10))
        {
            pointtomove = initialPosition + UnityEngine.Random.insideUnitSphere * areasize;
            pointtomove.y = Player.position.y;
        }

        if (!destroyed)
        {
            if (Player != null && recomporresisttimer == 0 && !destroyed)
                dist = Vector3.Distance(myTransform.position, Player.position);

            // Resistance break: recovery and invulnerability start together and the meter refills
            // at once.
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
                control = false;
            }

            // Recovery ending: the boss picks a random heading and starts an escape dash. poss is
            // 50 units along that heading, measured from the boss.
            if (!(recomporresisttimer >= 0))
            {
                var escapeAngle = UnityEngine.Random.Range(0, 360);
                Vector3 escapeAngles = transform.eulerAngles;
                float escapeY = escapeAngle;

                escapeAngles.y = escapeY;
                var newEscapeAngles = escapeAngles;
                transform.eulerAngles = newEscapeAngles;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }

            // Invulnerability counts down and cancels any attack flag each step.
            if (!(invuneravel <= 0))
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            if (!(invuneravel >= 0))
                invuneravel = 0;

            if (control)
            {
                // Action lock and attack duration count down only while under control.
                if (!(antecipationaction <= 0))
                    antecipationaction -= Time.deltaTime;

                if (!(antecipationaction >= 0))
                    antecipationaction = 0;

                if (!(inattacktimer <= 0))
                    inattacktimer -= Time.deltaTime;

                if (!(inattacktimer >= 0))
                    inattacktimer = 0;

                // Combo approach: walk forward and cast up to 11 rays fanned by stepAngle. The
                // first hit starts Punchs, which zeroes combotimer at once and ends the approach.
                if (invuneravel == 0 && !(combotimer <= 0))
                {
                    combotimer -= Time.deltaTime;
                    var found = false;
                    if (Player != null)
                        posplayer = Player.position;

                    newdist = Vector3.Distance(transform.position, posplayer);
                    if (found == false)
                        transform.Translate(Vector3.forward * Time.deltaTime * speed);

                    int o1 = 0;
                    while (o1 < 11)
                    {
                        Debug.DrawRay(targetray.position, rayDirection * 1.0f, Color.yellow);
                        if (found == false)
                        {
                            if (Physics.Raycast(targetray.position, rayDirection, out rayHit, 1.0f, layermask))
                            {
                                StartCoroutine(Punchs());
                                found = true;
                            }

                            rayDirection = stepAngle * rayDirection;
                        }

                        o1++;
                    }

                    // No ray hit but the player is within 2 units: a negative timer makes the
                    // expiry branch below throw the punches in this same step.
                    if (found == false && !(newdist >= 2))
                    {
                        combotimer = -0.1f;
                        found = true;
                    }
                }

                // Combo expiry: the timer ran out or was forced negative, and the punches are
                // thrown either way. With combocooldown 2, two seconds without contact end here.
                if (!(combotimer >= 0))
                {
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }

                if (!(kiblasttimer <= 0))
                    kiblasttimer -= Time.deltaTime;

                if (!(kiblasttimer >= 0))
                {
                    atacando = false;
                    kiblasttimer = 0;
                }

                // Dash approach: same fan probe but with raydist and dashspeed; a hit starts
                // AttackPunch, which zeroes dashtimer.
                if (invuneravel == 0 && !(dashtimer <= 0))
                {
                    dasheffectobj.active = true;
                    dashtimer -= Time.deltaTime;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    var found1 = false;
                    if (Player != null)
                        posplayer = Player.position;

                    newdist = Vector3.Distance(transform.position, posplayer);
                    int o2 = 0;
                    while (o2 < 11)
                    {
                        Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
                        if (found1 == false && Physics.Raycast(targetray.position, rayDirection, out rayHit, raydist, layermask))
                        {
                            StartCoroutine(AttackPunch());
                            found1 = true;
                        }

                        rayDirection = stepAngle * rayDirection;
                        o2++;
                    }

                    if (found1 == false && !(newdist >= 2))
                    {
                        dashtimer = -0.1f;
                        found1 = true;
                    }
                }

                // The dash ran out without a hit, so the power punch is thrown where the boss
                // stands.
                if (!(dashtimer >= 0))
                {
                    dasheffectobj.active = false;
                    wait = 0;
                    StartCoroutine(AttackPunch());
                    dashtimer = 0;
                }

                if (!(especialtimer <= 0))
                    especialtimer -= Time.deltaTime;

                if (!(especialtimer >= 0))
                {
                    atacando = false;
                    especialtimer = 0;
                }

                if (!(rodaraocolidirTime <= 0))
                    rodaraocolidirTime -= Time.deltaTime;

                if (!(rodaraocolidirTime >= 0))
                    rodaraocolidirTime = 0;

                // While Berserker runs, invulnerability cannot hold the attacks back.
                if (!(Berserker <= 0))
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (!(Berserker >= 0))
                    Berserker = 0;

                // The escape runs only when no other action timer is active; it moves forward at
                // dashspeed and turns gradually toward poss.
                if (!(scapetimer <= 0) && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
                {
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    var k = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, k, Time.deltaTime);
                    scapetimer -= Time.deltaTime;
                }

                if (!(scapetimer >= 0))
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }

                // Each bound check cancels the backward walk, keeping it inside the -25 to 25
                // square.
                if (!(transform.position.x <= 25))
                    jumpbacktimer = 0;

                if (!(transform.position.z <= 25))
                    jumpbacktimer = 0;

                if (!(transform.position.x >= -25))
                    jumpbacktimer = 0;

                if (!(transform.position.z >= -25))
                    jumpbacktimer = 0;

                if (!(jumpbacktimer <= 0))
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if (!(jumpbacktimer >= 0))
                    jumpbacktimer = 0;

                // Speed is slide times 5, so a slide of 1 starts at 5 units per second and fades
                // as slide counts down.
                if (!(slide <= 0))
                    if (combotimer == 0 || dashtimer == 0)
                    {
                        transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
                        slide -= Time.deltaTime;
                    }

                if (!(slide >= 0))
                {
                    slide = 0;
                    atacando = false;
                }
            }

            if (!atacando)
            {
                // Once the wind-up has elapsed and no attack is running, wait is cleared so a new
                // wind-up can start.
                if (!(atacipationactiontime > 0) && wait > 0)
                {
                    atacipationactiontime = 0;
                    wait = 0;
                }

                if (!(atacipationactiontime > 0))
                    atacipationactiontime = 0;
            }

            // Knockback slide.
            if (!(movetoback <= 0))
            {
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }

            // End of knockback: the animator hit flags and the rock crush limit are cleared.
            if (!(movetoback >= 0))
            {
                movetoback = 0;
                GetComponent<EnemyAnimatorAdventure>().hit = false;
                GetComponent<EnemyAnimatorAdventure>().hit1 = false;
                GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
                callrockcrush = 0;
            }

            // Spawns the rock impact once, while invulnerable, in the last 0.1 seconds of
            // knockback.
            if (callrockcrush == 0 && !(invuneravel <= 0) && !(movetoback <= 0) && !(movetoback >= 0.1f))
            {
                callrockcrush++;
                GameObject rockcrushhit = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
                rockcrushhit.transform.parent = transform;
            }

            // Movement and close-range decisions run only under control and with no action lock.
            if (control && antecipationaction == 0)
            {
                // Modes 0 and 1 walk toward the wander point while the player is farther than
                // distMin.
                if ((randomattack == 0 || randomattack == 1) && !atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0)
                {
                    transform.Translate(Vector3.forward * speed * Time.deltaTime);
                    Quaternion h = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, h, rot * Time.deltaTime);
                }

                if (randomattack == 2 || randomattack == 3)
                {
                    var go = 0;
                    // Modes 2 and 3 with the player inside distMin and nothing running roll 0 to
                    // 2: escape, jump back or combo. go starts at 0 each step, so at most one roll
                    // happens per step.
                    if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && go == 0)
                    {
                        var escape1jumpback2atack3 = UnityEngine.Random.Range(0, 3);
                        Debug.Log(escape1jumpback2atack3);
                        if (escape1jumpback2atack3 == 0)
                        {
                            scapetimer = scapecooldown;
                            antecipationaction = 2;
                        }

                        if (escape1jumpback2atack3 == 1)
                        {
                            jumpbacktimer = jumpbackcooldown;
                            antecipationaction = 2;
                        }

                        if (escape1jumpback2atack3 == 2)
                        {
                            antecipationaction = 2;
                            atacando = true;
                            Combo();
                        }

                        go++;
                        Debug.Log(go);
                    }

                    // Otherwise, modes 2 and 3 also walk toward the wander point when farther than
                    // distMin.
                    if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion h = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, h, rot * Time.deltaTime);
                    }
                }
            }

            if (control && antecipationaction == 0)
            {
                if (invuneravel == 0 && scapetimer == 0)
                {
                    // Modes 0 and 1 start their wind-up inside distMin; leaving the range clears
                    // wait and atacando.
                    if (atacipationactiontime == 0)
                        if (randomattack == 0 || randomattack == 1)
                            if (!(dist >= distMin))
                            {
                                print("area1");
                                if (inattacktimer == 0)
                                {
                                    if (wait == 0)
                                    {
                                        atacipationactiontime = atacipationactioncooldown[randomattack];
                                        atacando = true;
                                        print("area2");
                                    }

                                    wait = 1;
                                    print("area3");
                                }
                            }
                            else
                            {
                                wait = 0;
                                atacando = false;
                            }

                    if (atacipationactiontime == 0)
                        if (randomattack == 2 || randomattack == 3)
                            if (!(dist <= 15) && !(dist >= 20))
                            {
                                print("area1");
                                if (inattacktimer == 0)
                                {
                                    if (wait == 0)
                                    {
                                        atacipationactiontime = atacipationactioncooldown[randomattack];
                                        atacando = true;
                                        print("area2");
                                    }

                                    wait = 1;
                                    print("area3");
                                }
                            }
                            else
                            {
                                wait = 0;
                                atacando = false;
                            }

                    // The wind-up decrement below runs after this check, so the attack fires on
                    // the step after the countdown crosses below zero; each branch also needs
                    // every other action timer at zero.
                    if (atacando && !(atacipationactiontime >= 0) && inattacktimer == 0)
                    {
                        if (randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0
                            && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
                            Combo();

                        if (randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
                            StartCoroutine(Kiblast());

                        if (randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
                            StartCoroutine(Dash());

                        if (randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
                            StartCoroutine(Especial());

                        // Back to 0 with wait still 1, so no new wind-up starts until the attack
                        // coroutine clears wait.
                        atacipationactiontime = 0;
                    }
                }

                if (!(atacipationactiontime <= 0))
                    atacipationactiontime -= Time.deltaTime;
            }

            if (control)
            {
                // Modes 0 and 1 turn toward the player within distMax, and modes 2 and 3 within
                // 20, unless an action, lockout or attack is running.
                if (randomattack == 0 || randomattack == 1)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 &&
                        scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax))
                    {
                        if (Player != null)
                            playerRotation = Quaternion.LookRotation(Player.position - myTransform.position,
                                transform.up * Time.deltaTime);

                        transform.rotation = Quaternion.Slerp(myTransform.rotation, playerRotation,
                            rotspeed * Time.deltaTime);
                    }

                if (randomattack == 2 || randomattack == 3)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 &&
                        scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20))
                    {
                        if (Player != null)
                            farPlayerRotation = Quaternion.LookRotation(Player.position - myTransform.position,
                                transform.up * Time.deltaTime);

                        transform.rotation = Quaternion.Slerp(myTransform.rotation, farPlayerRotation,
                            rotspeed * Time.deltaTime);
                    }

                // During a wind-up the boss keeps turning to face the player.
                if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 &&
                    scapetimer == 0 && inattacktimer == 0 && !(atacipationactiontime <= 0))
                {
                    if (Player != null)
                        waitPlayerRotation = Quaternion.LookRotation(Player.position - myTransform.position,
                            transform.up * Time.deltaTime);

                    transform.rotation = Quaternion.Slerp(myTransform.rotation, waitPlayerRotation, rotspeed * Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// As an IEnumerator, Unity runs this trigger handler as a coroutine; the hit effects happen at
    /// once and hits is cleared 0.05 seconds later.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Fire contact turns the boss to a random yaw within 50 degrees either side of the
        // computed heading and starts the lockout.
        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }

        // Stun hits ignore invulnerability; they cost one resistencia and half a knockback but no
        // vida.
        if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
        {
            resistencia -= 1;
            hits++;
            movetoback = movetobackcooldown[0] / 2;
        }

        if (invuneravel == 0)
        {
            // Punch hit: one vida, four resistencia, a full knockback and a smoke effect parented
            // to the boss.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
            {
                control = false;
                vida -= 1;
                hits++;
                GetComponent<EnemyAnimatorAdventure>().hit1 = true;
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
                GameObject slidesmoke = Instantiate(groundSmokeSlide, transform.position, transform.rotation);
                slidesmoke.transform.parent = transform;
            }

            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
            {
                resistencia -= 1;
                vida -= 1;
                hits++;
                GetComponent<EnemyAnimatorAdventure>().hit = true;
                movetoback = movetobackcooldown[0];
            }

            // Especial hits pass through Berserker and escape, cancel every running action and use
            // the stronger knockback.
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
            {
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;
                jumpbacktimer = 0;
                scapetimer = 0;
                dasheffectobj.active = false;
                Berserker = 0;
                atacando = false;
                resistencia -= 4;
                vida -= 1;
                hits++;
                GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }

        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }

    /// <summary>
    /// Combo only starts the approach timers; FixedUpdate does the walking, probing and punching.
    /// </summary>
    public virtual void Combo()
    {
        antecipationaction = 2;
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// Four punch effects, each shown after 0.1 seconds and hidden 0.1 seconds later, about 0.8
    /// seconds in all; punchseffects needs at least four entries.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        GetComponent<EnemyAnimatorAdventure>().combo = true;
        int randanim = 0;
        if (control && invuneravel == 0)
        {
            // The combo object spawns at target only when under control and not invulnerable.
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }

        var r = 0;
        while (r < 4)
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
            r++;
        }

        speedbody.active = true;
        // The next attack is rolled before the final 0.5 second pause, after which atacando and
        // wait are released.
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimatorAdventure>().combo = false;
        wait = 0;
    }

    /// <summary>
    /// The blast spawns only after the whole kiblastcooldown, while the timers it set keep other
    /// actions blocked.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control && invuneravel == 0)
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);

        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// The special spawns after 1 second and the coroutine ends after especialcooldown seconds in
    /// all; Berserker covers the attack.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimatorAdventure>().especial = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if (control && invuneravel == 0)
            Instantiate(especialObj, target.transform.position, target.transform.rotation);

        yield return new WaitForSeconds(especialcooldown - 1);
        randomattack = UnityEngine.Random.Range(0, 4);
        GetComponent<EnemyAnimatorAdventure>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// One extra second of action lock, then the dash timers start and FixedUpdate moves the boss.
    /// </summary>
    public virtual IEnumerator Dash()
    {
        antecipationaction = antecipationactioncooldown + 1;
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Zeroing dashtimer at once stops the dash movement; powerPunch stays on for 0.5 seconds.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimatorAdventure>().powerPunch = true;
        if (control && invuneravel == 0)
            Instantiate(dashObj, target.transform.position, target.transform.rotation);

        yield return new WaitForSeconds(0.5f);
        GetComponent<EnemyAnimatorAdventure>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }

    /// <summary>
    /// Spawns esfera once, then schedules this object's removal one second later.
    /// </summary>
    public virtual void MenosVida()
    {
        if (call == 0) Instantiate(esfera, myTransform.position, esfera.transform.rotation);
        call++;
        Destroy(gameObject, 1);
    }

    public virtual void Main()
    {
    }
}
