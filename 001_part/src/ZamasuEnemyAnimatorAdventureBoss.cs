/*
 * Runs a boss enemy from FixedUpdate through float countdown timers, one per state: wind-up, combo
 * chase, dash, ki blast, special, escape run, back-step, slide, knockback, stagger and
 * invulnerability. On each step it copies those timers into EnemyAnimatorAdventure.timers, moves
 * and turns the body, and picks behaviour from randomattack (0 combo, 1 ki blast, 2 dash, 3
 * special). Punchs, Kiblast, Especial and AttackPunch roll a new randomattack when they finish.
 * OnTriggerEnter turns named hit colliders into lost vida and resistencia plus a knockback, and
 * resistencia dropping below zero starts a stagger that ends in an escape run. FixedUpdate and the
 * coroutines share these timers and flags, and when vida reaches zero MenosVida spawns esfera once
 * and schedules the object's removal.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ZamasuEnemyAnimatorAdventureBoss : MonoBehaviour
{
    /// <summary>
    /// Master switch for movement and attacks. FixedUpdate sets it true at the start of every step
    /// once the intro component is inactive, so falling, stagger and death must clear it again on
    /// each step.
    /// </summary>
    public bool control;
    /// <summary>
    /// True from the moment an attack is chosen until its coroutine or timer ends. While set, the
    /// boss neither walks nor starts a new wind-up, and a falling invulnerability timer clears it
    /// on every step.
    /// </summary>
    public bool atacando;
    /// <summary>
    /// Hit points. ImpulsePunch, ImpulseKiblast and ImpulseEspecial each take one, and at zero or
    /// below FixedUpdate calls MenosVida on every step.
    /// </summary>
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Seconds of invulnerability left, set to invunecooldown when a stagger starts. While above
    /// zero it blocks attacks and hit triggers; it is clamped at zero and forced to zero while
    /// Berserker runs.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Stagger meter, refilled to resistenciavalue. ImpulsePunch and ImpulseEspecial take 4 and the
    /// ki blast hits take 1. Only going below zero staggers: with resistenciavalue 6, a punch
    /// leaves 2 and a special leaves -2, which starts the stagger on the next step.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    /// <summary>
    /// Stagger countdown. While above zero, control is held off and dist is frozen; the step on
    /// which it drops below zero ends the stagger.
    /// </summary>
    public float recomporresisttimer;
    public float resistenciacooldown;
    public float speed;
    public float rotspeed;
    public float dashspeed;
    public GameObject target;
    public Transform targetray;
    public float raydist;
    /// <summary>
    /// Length of the running attack, set by Combo, Kiblast, Especial and Dash. While non-zero it
    /// blocks walking, facing the player and starting another attack.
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
    public GameObject[] especialObjAnim;
    /// <summary>
    /// Knockback countdown in seconds. While above zero the boss slides backward at
    /// movetobackforce, and the step on which it drops below zero clears the hit flags on
    /// EnemyAnimatorAdventure.
    /// </summary>
    public float movetoback;
    /// <summary>
    /// Knockback lengths: index 0 for punch and ki blast hits (halved for KiBlastStun), index 1 for
    /// ImpulseEspecial, so it needs at least two entries.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    /// <summary>
    /// Turn lock started by touching a Fire trigger. While non-zero the boss does not turn toward
    /// the player.
    /// </summary>
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    /// <summary>
    /// Wind-up before an attack fires, loaded from atacipationactioncooldown[randomattack], so that
    /// array needs at least four entries. It counts down, and the attack fires on the step after it
    /// goes negative.
    /// </summary>
    public float atacipationactiontime;
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Latch for the wind-up: once set to 1, staying in range does not reload
    /// atacipationactiontime. The coroutines and the out-of-range branches set it back to 0.
    /// </summary>
    public int wait;
    public float waitreturn;
    /// <summary>
    /// Recovery delay after an action is chosen. While above zero the boss neither walks nor picks
    /// a new attack.
    /// </summary>
    public float antecipationaction;
    public float antecipationactioncooldown;
    /// <summary>
    /// Escape-run countdown. The run dashes toward poss and only advances while every attack timer
    /// and jumpbacktimer is zero.
    /// </summary>
    public float scapetimer;
    public float scapecooldown;
    /// <summary>
    /// Back-step countdown. It is cancelled as soon as the boss leaves the square from -25 to 25 on
    /// x and z.
    /// </summary>
    public float jumpbacktimer;
    public float jumpbackcooldown;
    /// <summary>
    /// Forward slide factor that decays by one per second. The speed is slide * 5, so a slide of 1
    /// starts at 5 units per second and covers about 2.5 units before stopping.
    /// </summary>
    public float slide;
    public float slidecooldown;
    /// <summary>
    /// Countdown set by Dash and Especial. While it runs, invulnerability is forced to zero and
    /// every hit trigger except ImpulseEspecial is ignored.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;
    public bool destroyed;
    public GameObject destroyedObj;
    /// <summary>
    /// Distance to the player. It is updated only while recomporresisttimer is exactly zero and is
    /// zeroed once destroyed.
    /// </summary>
    public float dist;
    public float distMax;
    public float distMin;
    /// <summary>
    /// Chosen behaviour, 0 to 3. Random.Range with int bounds excludes the upper bound, so the
    /// value 4 never occurs.
    /// </summary>
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// A 5 degree turn about the up axis. Applied repeatedly, it sweeps the attack rays in a fan of
    /// 11 rays covering 50 degrees from targetray.forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    public Vector3 InitialRotaion;
    /// <summary>
    /// Sets the exact y kept by the escape run's target point.
    /// </summary>
    public Vector3 poss;
    /// <summary>
    /// When true, a new wander point is picked inside a sphere of radius areasize around the start
    /// position whenever the boss comes within 10 units of the current one.
    /// </summary>
    public bool moveinfixedarea;
    public Vector3 initialPosition;
    public float areasize;
    /// <summary>
    /// Point the boss walks toward. Its y is taken from the player, so disttopoint ignores height
    /// differences only as far as the two heights match.
    /// </summary>
    public Vector3 pointtomove;
    public float disttopoint;
    public float rot;
    public Vector3 posplayer;
    public float newdist;
    public GameObject[] punchseffects;
    public GameObject speedbody;
    /// <summary>
    /// Read from the PlayerPrefs key InimigosMortos in Start and on every step; no other code in
    /// this class reads it.
    /// </summary>
    public int inimigosmortos;
    /// <summary>
    /// One-hit-per-event guard: a registered hit sets it, and the same OnTriggerEnter call clears
    /// it 0.05 s later, so overlapping triggers in that window count once.
    /// </summary>
    public int hits;
    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Makes RockCrushHitImpact spawn only once per knockback; it is cleared when movetoback runs
    /// out.
    /// </summary>
    public int callrockcrush;
    /// <summary>
    /// While true, control is held off, the height pin and tilt reset are skipped, and the body
    /// tips over in the direction stored in caidoDirection.
    /// </summary>
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// 0 means undecided, 1 a forward fall, 2 a backward fall; it is chosen on the first falling
    /// step and then kept.
    /// </summary>
    public int caidoDirection;
    public GameObject esfera;
    /// <summary>
    /// Counts MenosVida calls so that esfera is spawned only on the first call.
    /// </summary>
    public int call;

    public virtual void Start()
    {
        // Requires an object tagged Player to exist when Start runs, otherwise reading .transform
        // throws.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        // Starts the boss facing a random heading from 0 to 359 degrees.
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        // Random.Range(0, 4) with ints gives 0, 1, 2 or 3.
        randomattack = UnityEngine.Random.Range(0, 4);
        initialPosition = transform.position;
        // First wander point: a random spot within 15 units of the start on x and z, at the
        // player's height.
        pointtomove = new Vector3(
            UnityEngine.Random.Range(initialPosition.x - 15, initialPosition.x + 15),
            Player.position.y,
            UnityEngine.Random.Range(initialPosition.z - 15, initialPosition.z + 15)
        );
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
    }

    public virtual void FixedUpdate()
    {
        // Always true; it only serves the comparison destroyed == owf when choosing the fall
        // direction.
        bool owf = true;
        if (!GetComponent<InicialAnimAdventureMode>().active) control = true;
        if (control)
        {
            // These writes come before this step's timer updates, so EnemyAnimatorAdventure sees
            // last step's values. The array needs at least 11 entries, and indices 8 and 9 both
            // receive movetoback.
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
        // While control is off (intro, stagger, fall, death), the action timers are cleared, which
        // cancels any running combo, dash, kiblast, special or escape.
        if (!control || caindo || destroyed || recomporresisttimer > 0)
        {
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            scapetimer = 0;
            kiblasttimer = 0;
            atacando = false;
        }
        // Cached each step because MenosVida and the LookRotation calls below read myTransform.
        myTransform = transform;
        // Computed before the wander-point check below, so a point reached this step is replaced
        // on the same step.
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);
        float forwardTilt;
        Vector3 pos;
        RaycastHit hit;
        float backwardTilt;
        int num4;
        int num5;
        Quaternion rotation;
        GameObject gameObject;
        Quaternion quaternion;
        int num6;
        int num7;
        Quaternion quaternion2 = default(Quaternion);
        Quaternion quaternion3 = default(Quaternion);
        float x;
        Vector3 eulerAngles;
        int num8;
        Quaternion rotation2;
        int num9;
        Quaternion rotation3;
        float x2;
        Vector3 eulerAngles2;
        int num10;
        Quaternion rotation4;
        float y;
        Vector3 position2;
        if (!caindo)
        {
            // Keeps the body at a fixed height of -1.53 except while falling.
            y = -1.53f;
            position2 = transform.position;
            position2.y = y;
            transform.position = position2;
        }
        // Except while falling, zeroes the x and z components of the rotation so the body does not
        // tilt, so the tilt applied in the falling block accumulates.
        num10 = 0;
        rotation4 = transform.rotation;
        if (!caindo) rotation4.z = num10;
        transform.rotation = rotation4;
        num9 = 0;
        rotation3 = transform.rotation;
        if (!caindo) rotation3.x = num9;
        transform.rotation = rotation3;
        // Falling: the body tips toward caindoRotation.x while sliding along its own axis, forward
        // for direction 1 and backward for direction 2.
        if (caindo)
        {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            // Direction is decided by the first falling step. If no knockback is running then, it
            // is a forward fall even if the boss is destroyed, because caidoDirection is already 1
            // when the second check runs.
            if (movetoback == 0)
            {
                if (caidoDirection == 0) caidoDirection = 1;
                if (caidoDirection == 1)
                {
                    forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    x = forwardTilt;
                    eulerAngles = transform.eulerAngles;
                    eulerAngles.x = x;
                    transform.eulerAngles = eulerAngles;
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }

            // A knockback in progress or death picks the backward fall.
            if (movetoback > 0 || destroyed == owf)
            {
                if (caidoDirection == 0) caidoDirection = 2;
                if (caidoDirection == 2)
                {
                    // Holding movetoback at 1 keeps the knockback slide below running for a
                    // non-destroyed boss, so it moves back both here and at movetobackforce.
                    movetoback = 1;
                    backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    x2 = backwardTilt;
                    eulerAngles2 = transform.eulerAngles;
                    eulerAngles2.x = x2;
                    transform.eulerAngles = eulerAngles2;
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }

        // Start direction of the ray fans. Both the combo and dash sweeps rotate this same vector.
        pos = targetray.forward;
        hit = default(RaycastHit);
        // Runs on every step while vida is zero or less; the call counter inside MenosVida keeps
        // esfera from being spawned again.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }

        // During the one-second delay before removal the boss drifts backward with control off,
        // and the whole behaviour block below is skipped.
        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }

        if (moveinfixedarea)
        {
            if (!(disttopoint >= 10))
            {
                // insideUnitSphere also has a y part, which the next line overwrites with the
                // player's height.
                pointtomove = initialPosition + UnityEngine.Random.insideUnitSphere * areasize;
                pointtomove.y = Player.position.y;
            }
        }

        if (!destroyed)
        {
            if (Player != null && recomporresisttimer == 0 && !destroyed)
                dist = Vector3.Distance(myTransform.position, Player.position);
            // The stagger starts only once resistance is negative. It refills the meter and grants
            // invulnerability that lasts beyond the stagger whenever invunecooldown is longer than
            // resistenciacooldown.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            // Counts the stagger down and keeps control off on every step, because control is set
            // back to true at the top of FixedUpdate.
            if (!(recomporresisttimer <= 0))
            {
                recomporresisttimer -= Time.deltaTime;
                control = false;
            }

            // Stagger end: the boss faces a random heading, aims an escape run at a point 50 units
            // ahead, and gets control back.
            if (!(recomporresisttimer >= 0))
            {
                num4 = UnityEngine.Random.Range(0, 360);
                eulerAngles = transform.eulerAngles;
                eulerAngles.y = num4;
                transform.eulerAngles = eulerAngles;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }

            // Any invulnerable step clears atacando, and through the block at the !atacando check
            // this cancels a pending wind-up.
            if (!(invuneravel <= 0))
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            if (!(invuneravel >= 0))
                invuneravel = 0;

            if (control)
            {
                if (!(antecipationaction <= 0))
                    antecipationaction -= Time.deltaTime;
                if (!(antecipationaction >= 0))
                    antecipationaction = 0;

                if (!(inattacktimer <= 0))
                    inattacktimer -= Time.deltaTime;
                if (!(inattacktimer >= 0))
                    inattacktimer = 0;

                // Combo chase: the boss runs forward and each step casts up to 11 one-unit rays, 5
                // degrees apart, stopping the sweep at the first hit.
                if (invuneravel == 0)
                    if (!(combotimer <= 0))
                    {
                        combotimer -= Time.deltaTime;
                        num5 = 0;
                        if (Player != null)
                            posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);
                        if (num5 == 0)
                            transform.Translate(Vector3.forward * Time.deltaTime * speed);
                        for (num6 = 0; num6 < 11; num6++)
                        {
                            Debug.DrawRay(targetray.position, pos * 1, Color.yellow);
                            if (num5 == 0)
                            {
                                if (Physics.Raycast(targetray.position, pos, out hit, 1, layermask))
                                {
                                    // Punchs zeroes combotimer before its first yield, so the
                                    // negative-timer check below does not start a second Punchs on
                                    // this step.
                                    StartCoroutine(Punchs());
                                    num5 = 1;
                                }

                                pos = stepAngle * pos;
                            }
                        }

                        // With no ray hit but the player within 2 units, the timer is pushed below
                        // zero so the next block starts the punches.
                        if (num5 == 0)
                            if (!(newdist >= 2))
                            {
                                combotimer = -0.1f;
                                num5 = 1;
                            }
                    }

                // The combo also ends in punches when its timer simply runs out. Timers zeroed at
                // the top of FixedUpdate land on exactly 0 instead, so they cancel the combo
                // without punching.
                if (!(combotimer >= 0))
                {
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }

                if (!(kiblasttimer <= 0))
                    kiblasttimer -= Time.deltaTime;
                // The ki blast timer running out only frees atacando; the projectile itself is
                // spawned by the Kiblast coroutine after the same delay.
                if (!(kiblasttimer >= 0))
                {
                    atacando = false;
                    kiblasttimer = 0;
                }

                // Dash: the same ray fan as the combo but with raydist-long rays, moving at
                // dashspeed. Unlike the combo sweep, the direction keeps turning after a hit.
                if (invuneravel == 0)
                    if (!(dashtimer <= 0))
                    {
                        dasheffectobj.active = true;
                        dashtimer -= Time.deltaTime;
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                        num7 = 0;
                        if (Player != null)
                            posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);
                        for (num8 = 0; num8 < 11; num8++)
                        {
                            Debug.DrawRay(targetray.position, pos * raydist, Color.green);
                            if (num7 == 0)
                                if (Physics.Raycast(targetray.position, pos, out hit, raydist, layermask))
                                {
                                    // AttackPunch zeroes dashtimer before its first yield, which
                                    // keeps the block below from starting it a second time.
                                    StartCoroutine(AttackPunch());
                                    num7 = 1;
                                }

                            pos = stepAngle * pos;
                        }

                        // Within 2 units of the player with no ray hit, the dash is forced to end
                        // on this step.
                        if (num7 == 0)
                            if (!(newdist >= 2))
                            {
                                dashtimer = -0.1f;
                                num7 = 1;
                            }
                    }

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
                // While Berserker runs, invulnerability is held at zero so hits cannot stop the
                // attack.
                if (!(Berserker <= 0))
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (!(Berserker >= 0))
                    Berserker = 0;

                // The escape run only advances while no attack or back-step timer is running. The
                // turn uses Time.deltaTime alone as the Slerp factor, so the boss curves toward
                // poss slowly.
                if (!(scapetimer <= 0) && combotimer == 0 && dashtimer == 0 && especialtimer == 0 &&
                    jumpbacktimer == 0 && kiblasttimer == 0)
                {
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    rotation = Quaternion.LookRotation(poss - myTransform.position,
                        transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, Time.deltaTime);
                    scapetimer -= Time.deltaTime;
                }

                if (!(scapetimer >= 0))
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }

                // These four checks keep the back-step inside the square from -25 to 25 on x and z
                // by cancelling it outside.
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

                // This condition is false only while both combotimer and dashtimer are non-zero.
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

            // Only when not attacking: a wind-up that has run out releases the latch, and a
            // negative value is clamped. While attacking the value must stay negative until the
            // firing check below consumes it.
            if (!atacando)
            {
                if (!(atacipationactiontime > 0) && wait > 0)
                {
                    atacipationactiontime = 0;
                    wait = 0;
                }

                if (!(atacipationactiontime > 0))
                    atacipationactiontime = 0;
            }

            // Knockback slide. It runs even without control, so hits still push the boss back
            // while it is staggered.
            if (!(movetoback <= 0))
            {
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }

            // When the knockback ends, the hit animation flags are cleared and the rock-crush
            // effect is re-armed for the next knockback.
            if (!(movetoback >= 0))
            {
                movetoback = 0;
                GetComponent<EnemyAnimatorAdventure>().hit = false;
                GetComponent<EnemyAnimatorAdventure>().hit1 = false;
                GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
                callrockcrush = 0;
            }

            // This spawns once in the last 0.1 s of a knockback that also left the boss
            // invulnerable, i.e. one that started a stagger.
            if (callrockcrush == 0)
                if (!(invuneravel <= 0))
                    if (!(movetoback <= 0))
                        if (!(movetoback >= 0.1f))
                        {
                            callrockcrush++;
                            gameObject = Instantiate(RockCrushHitImpact, transform.position,
                                transform.rotation);
                            // Parented to the boss so the effect moves with it.
                            gameObject.transform.parent = transform;
                        }

            if (control)
                if (antecipationaction == 0)
                {
                    // Types 0 and 1 close in: the boss walks forward, steering toward pointtomove,
                    // until it is within distMin.
                    if (randomattack == 0 || randomattack == 1)
                        if (!atacando)
                            if (invuneravel == 0)
                                if (inattacktimer == 0)
                                    if (!(dist <= distMin))
                                        if (scapetimer == 0)
                                            if (slide == 0)
                                            {
                                                transform.Translate(Vector3.forward * speed * Time.deltaTime);
                                                quaternion = Quaternion.LookRotation(pointtomove - myTransform.position,
                                                    transform.up * Time.deltaTime);
                                                transform.rotation =
                                                    Quaternion.Slerp(myTransform.rotation, quaternion,
                                                        rot * Time.deltaTime);
                                            }

                    // Types 2 and 3 react to a player inside distMin by choosing at random an
                    // escape run, a back-step or a combo, each followed by a 2 s recovery.
                    // Otherwise they walk like types 0 and 1.
                    if (randomattack == 2 || randomattack == 3)
                    {
                        num6 = 0;
                        if (!atacando)
                            if (antecipationaction == 0)
                                if (invuneravel == 0)
                                    if (inattacktimer == 0)
                                        if (!(dist >= distMin))
                                            if (scapetimer == 0)
                                                if (jumpbacktimer == 0)
                                                    if (slide == 0)
                                                        if (combotimer == 0)
                                                            if (dashtimer == 0)
                                                                if (especialtimer == 0)
                                                                    if (kiblasttimer == 0)
                                                                        if (num6 == 0)
                                                                        {
                                                                            // Random.Range(0, 3) with ints gives 0, 1 or 2.
                                                                            num7 = UnityEngine.Random.Range(0, 3);
                                                                            Debug.Log(num7);
                                                                            if (num7 == 0)
                                                                            {
                                                                                // The escape reuses poss, which this class only sets
                                                                                // when a stagger ends.
                                                                                scapetimer = scapecooldown;
                                                                                antecipationaction = 2;
                                                                            }

                                                                            if (num7 == 1)
                                                                            {
                                                                                jumpbacktimer = jumpbackcooldown;
                                                                                antecipationaction = 2;
                                                                            }

                                                                            if (num7 == 2)
                                                                            {
                                                                                antecipationaction = 2;
                                                                                atacando = true;
                                                                                Combo();
                                                                            }

                                                                            num6++;
                                                                            Debug.Log(num6);
                                                                        }

                        if (!atacando)
                            if (antecipationaction == 0)
                                if (invuneravel == 0)
                                    if (inattacktimer == 0)
                                        if (!(dist <= distMin))
                                            if (scapetimer == 0)
                                                if (jumpbacktimer == 0)
                                                    if (slide == 0)
                                                    {
                                                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                                                        rotation2 = Quaternion.LookRotation(
                                                            pointtomove - myTransform.position,
                                                            transform.up * Time.deltaTime);
                                                        transform.rotation = Quaternion.Slerp(myTransform.rotation,
                                                            rotation2,
                                                            rot * Time.deltaTime);
                                                    }
                    }
                }

            if (control)
                if (antecipationaction == 0)
                {
                    if (invuneravel == 0)
                        if (scapetimer == 0)
                        {
                            // Types 0 and 1 start their wind-up inside distMin. Outside it, with
                            // no wind-up running, the latch and atacando are cleared.
                            if (atacipationactiontime == 0)
                                if (randomattack == 0 || randomattack == 1)
                                    if (!(dist >= distMin))
                                    {
                                        Debug.Log("area1");
                                        if (inattacktimer == 0)
                                        {
                                            if (wait == 0)
                                            {
                                                // The wind-up length is chosen per type; for
                                                // example, a value of 0.5 fires the attack about
                                                // half a second after the boss comes in range.
                                                atacipationactiontime = atacipationactioncooldown[randomattack];
                                                atacando = true;
                                                Debug.Log("area2");
                                            }

                                            wait = 1;
                                            Debug.Log("area3");
                                        }
                                    }
                                    else
                                    {
                                        wait = 0;
                                        atacando = false;
                                    }

                            // Types 2 and 3 wind up only while the player is strictly between 15
                            // and 20 units away.
                            if (atacipationactiontime == 0)
                                if (randomattack == 2 || randomattack == 3)
                                    if (!(dist <= 15) && !(dist >= 20))
                                    {
                                        Debug.Log("area1");
                                        if (inattacktimer == 0)
                                        {
                                            if (wait == 0)
                                            {
                                                atacipationactiontime = atacipationactioncooldown[randomattack];
                                                atacando = true;
                                                Debug.Log("area2");
                                            }

                                            wait = 1;
                                            Debug.Log("area3");
                                        }
                                    }
                                    else
                                    {
                                        wait = 0;
                                        atacando = false;
                                    }

                            // Fires on the step after the wind-up goes negative, provided atacando
                            // survived and the chosen type's other timers are all zero. The
                            // wind-up is zeroed here even if nothing fired.
                            if (atacando)
                                if (!(atacipationactiontime >= 0))
                                    if (inattacktimer == 0)
                                    {
                                        if (randomattack == 0)
                                            if (kiblasttimer == 0)
                                                if (dashtimer == 0)
                                                    if (especialtimer == 0)
                                                        if (jumpbacktimer == 0)
                                                            if (scapetimer == 0)
                                                                if (combotimer == 0)
                                                                    Combo();
                                        if (randomattack == 1)
                                            if (combotimer == 0)
                                                if (dashtimer == 0)
                                                    if (especialtimer == 0)
                                                        if (jumpbacktimer == 0)
                                                            if (scapetimer == 0)
                                                                if (kiblasttimer == 0)
                                                                    StartCoroutine(Kiblast());
                                        if (randomattack == 2)
                                            if (combotimer == 0)
                                                if (kiblasttimer == 0)
                                                    if (especialtimer == 0)
                                                        if (jumpbacktimer == 0)
                                                            if (scapetimer == 0)
                                                                if (dashtimer == 0)
                                                                    StartCoroutine(Dash());
                                        if (randomattack == 3)
                                            if (combotimer == 0)
                                                if (kiblasttimer == 0)
                                                    if (dashtimer == 0)
                                                        if (jumpbacktimer == 0)
                                                            if (scapetimer == 0)
                                                                if (especialtimer == 0)
                                                                    StartCoroutine(Especial());
                                        atacipationactiontime = 0;
                                    }
                        }

                    // The decrement comes after the firing check, so the negative value is first
                    // seen on the following step.
                    if (!(atacipationactiontime <= 0))
                        atacipationactiontime -= Time.deltaTime;
                }

            if (control)
            {
                // Types 0 and 1 turn to face the player within distMax; combo and dash runs are
                // excluded so they keep their heading.
                if (randomattack == 0 || randomattack == 1)
                    if (invuneravel == 0)
                        if (rodaraocolidirTime == 0)
                            if (inattacktimer == 0)
                                if (scapetimer == 0)
                                    if (dashtimer == 0)
                                        if (combotimer == 0)
                                            if (!(dist >= distMax))
                                            {
                                                if (Player != null)
                                                    quaternion2 = Quaternion.LookRotation(Player.position - myTransform.position,
                                                        transform.up * Time.deltaTime);
                                                transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion2,
                                                    rotspeed * Time.deltaTime);
                                            }

                // Types 2 and 3 use a fixed 20-unit facing range.
                if (randomattack == 2 || randomattack == 3)
                    if (invuneravel == 0)
                        if (rodaraocolidirTime == 0)
                            if (inattacktimer == 0)
                                if (scapetimer == 0)
                                    if (dashtimer == 0)
                                        if (combotimer == 0)
                                            if (!(dist >= 20))
                                            {
                                                if (Player != null)
                                                    quaternion2 = Quaternion.LookRotation(Player.position - myTransform.position,
                                                        transform.up * Time.deltaTime);
                                                transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion2,
                                                    rotspeed * Time.deltaTime);
                                            }

                // Also faces the player while a wind-up counts down after atacando was cleared.
                if (!atacando)
                    if (invuneravel == 0)
                        if (rodaraocolidirTime == 0)
                            if (scapetimer == 0)
                                if (inattacktimer == 0)
                                    if (!(atacipationactiontime <= 0))
                                    {
                                        if (Player != null)
                                            quaternion3 = Quaternion.LookRotation(Player.position - myTransform.position,
                                                transform.up * Time.deltaTime);
                                        transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion3,
                                            rotspeed * Time.deltaTime);
                                    }
            }
        }
    }

    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine, which lets hits reset 0.05 s later
    /// in the same call.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // A Fire trigger turns the boss to a random heading within 50 degrees of one derived from
        // its own position, and locks facing the player for rodaraocolidirCooldown.
        if (rodaraocolidirTime == 0)
            if (colliderTrigger.tag == "Fire")
            {
                rodaraocolidirTime = rodaraocolidirCooldown;
                Quaternion quaternion4 =
                    Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
                transform.rotation = Quaternion.Euler(transform.rotation.x,
                    UnityEngine.Random.Range(quaternion4.eulerAngles.y - 50, quaternion4.eulerAngles.y + 50),
                    transform.rotation.z);
            }

        // KiBlastStun only wears down resistance and causes a half-length knockback. It is not
        // gated by invulnerability, but it is ignored during Berserker or an escape run.
        if (Berserker == 0)
            if (scapetimer == 0)
                if (hits == 0)
                    if (colliderTrigger.gameObject.name == "KiBlastStun")
                    {
                        resistencia--;
                        hits++;
                        movetoback = movetobackcooldown[0] / 2;
                    }

        if (invuneravel == 0)
        {
            if (Berserker == 0)
                if (scapetimer == 0)
                    if (hits == 0)
                        if (colliderTrigger.gameObject.name == "ImpulsePunch")
                        {
                            // Punch hit: one vida and four resistance, a full knockback and ground
                            // smoke parented to the boss.
                            control = false;
                            vida--;
                            hits++;
                            GetComponent<EnemyAnimatorAdventure>().hit1 = true;
                            control = true;
                            resistencia -= 4;
                            movetoback = movetobackcooldown[0];
                            GameObject slidesmoke = Instantiate(groundSmokeSlide, transform.position,
                                transform.rotation);
                            slidesmoke.transform.parent = transform;
                        }

            if (Berserker == 0)
                if (scapetimer == 0)
                    if (hits == 0)
                        if (colliderTrigger.gameObject.name == "ImpulseKiblast")
                        {
                            resistencia--;
                            vida--;
                            hits++;
                            GetComponent<EnemyAnimatorAdventure>().hit = true;
                            movetoback = movetobackcooldown[0];
                        }

            // The special hit gets through Berserker and escape runs. It cancels every running
            // action and Berserker, then takes one vida and four resistance, with the longer
            // knockback from index 1.
            if (hits == 0)
                if (colliderTrigger.gameObject.name == "ImpulseEspecial")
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
                    vida--;
                    hits++;
                    GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
                    movetoback = movetobackcooldown[1];
                }
        }

        // Clearing hits after the delay lets the next trigger event count again.
        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }

    /// <summary>
    /// Starts a combo chase: the boss runs at the target for combocooldown seconds in FixedUpdate,
    /// and is blocked from walking or picking an attack for 2 s.
    /// </summary>
    public virtual void Combo()
    {
        antecipationaction = 2;
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// Runs the punch burst. Zeroing combotimer first ends the chase, and the effect is spawned
    /// only if the boss has control and is not invulnerable.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        GetComponent<EnemyAnimatorAdventure>().combo = true;
        int randanim;
        randanim = default(int);
        if (control)
            if (invuneravel == 0)
            {
                GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
                combo.transform.parent = transform;
            }

        // Four punches, each effect hidden for 0.1 s and then shown for 0.1 s, about 0.8 s in all;
        // punchseffects needs at least four entries.
        int r = 0;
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
        // The next behaviour is rolled before the last 0.5 s, but atacando, the combo flag and the
        // latch stay set until that delay ends.
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimatorAdventure>().combo = false;
        wait = 0;
    }

    /// <summary>
    /// The projectile appears when the wait ends, at the same time as kiblasttimer runs out in
    /// FixedUpdate, and only if the boss then has control and is not invulnerable.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control)
            if (invuneravel == 0)
                Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Shows both special animation objects for 1 s and starts Berserker, so the wind-up cannot be
    /// stopped by hits other than ImpulseEspecial; especialObjAnim needs two entries.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimatorAdventure>().especial = true;
        especialObjAnim[0].active = true;
        especialObjAnim[1].active = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if (control)
            if (invuneravel == 0)
                Instantiate(especialObj, target.transform.position, target.transform.rotation);
        especialObjAnim[0].active = false;
        especialObjAnim[1].active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
        GetComponent<EnemyAnimatorAdventure>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// A 1 s lead-in, with recovery one second longer than usual, before dashtimer starts the dash
    /// movement and ray sweep in FixedUpdate.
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
    /// Ends a dash, either from a ray hit or from the timer. The power-punch flag is held for 0.5
    /// s, then the attack state is cleared and a new behaviour is rolled.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimatorAdventure>().powerPunch = true;
        if (control)
            if (invuneravel == 0)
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
    /// Called on every step while vida is zero or less. Only the first call spawns esfera, and the
    /// object is removed one second after a call.
    /// </summary>
    public virtual void MenosVida()
    {
        if (call == 0)
            Instantiate(esfera, myTransform.position, esfera.transform.rotation);
        call++;
        Destroy(gameObject, 1);
    }
}
