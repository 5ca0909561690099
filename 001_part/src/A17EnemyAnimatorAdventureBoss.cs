/*
 * Drives a boss enemy on each physics tick. It holds the body at a fixed ground height and
 * upright, counts down a set of action timers, wanders or chases, and picks and runs one of four
 * attacks chosen by randomattack: 0 is Combo, 1 is Kiblast, 2 is Dash and 3 is Especial.
 * FixedUpdate is the one state machine, and the attack methods and coroutines only load the timers
 * and flags that FixedUpdate later counts down and acts on. The coroutines that end an attack
 * (Punchs, Kiblast, Especial, AttackPunch) reroll randomattack. OnTriggerEnter lowers vida and
 * resistencia and starts step-backs, and a resistencia below zero starts a recovery with
 * invulnerability followed by an escape dash. Timers and hit, combo, especial and powerPunch flags
 * are written into a sibling EnemyAnimatorAdventure component, and when vida reaches zero
 * MenosVida spawns esfera once and destroys the object a second later.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// AI for the Adventure mode boss.
/// Chases the player and attacks with punch combos, ki blasts, dashes and specials,
/// picking a random attack type after each one.
/// </summary>

[System.Serializable]
public class A17EnemyAnimatorAdventureBoss : MonoBehaviour
{
    /// <summary>
    /// Rotation applied to the ray direction between the 11 sweep rays of the combo and dash
    /// checks. At 5 degrees about the up axis the fan spans 0 to 50 degrees from targetray.forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

    /// <summary>
    /// When false, the countdown, chase, attack and facing sections of FixedUpdate are skipped. It
    /// is forced true each tick whenever InicialAnimAdventureMode reports inactive, then forced
    /// false again later in the same tick by falling, death and recovery.
    /// </summary>
    public bool control;
    /// <summary>
    /// Set while an attack is winding up or running. It is cleared when attacks end, during
    /// invulnerability and on leaving attack range, and while set it blocks chasing and the
    /// close-range reaction pick.
    /// </summary>
    public bool atacando;

    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Remaining invulnerability in seconds. It is snapped to exactly 0 when it expires because
    /// most checks compare it to 0.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Guard points, refilled from resistenciavalue. Hits subtract from it and a value below zero
    /// starts recovery. Example with resistenciavalue 5: one ImpulsePunch leaves 1, and a second
    /// leaves -3, which breaks the guard.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    /// <summary>
    /// Recovery countdown. While it is positive the boss has no control and dist is not refreshed,
    /// and on the tick it passes below zero the escape starts.
    /// </summary>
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
    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject kiblastObj;

    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;
    public float movetoback;
    /// <summary>
    /// Step-back durations indexed by hit kind. Entry 0 is used by ImpulsePunch, by ImpulseKiblast
    /// and, halved, by KiBlastStun; entry 1 is used by ImpulseEspecial.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    public float atacipationactiontime;
    /// <summary>
    /// Wind-up lengths indexed by randomattack, so the array needs at least four entries.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Set to 1 once a wind-up has been loaded, so the same approach does not load another. It is
    /// reset to 0 when the attack ends or the player leaves range.
    /// </summary>
    public int wait;
    public float waitreturn;
    public float antecipationaction;
    public float antecipationactioncooldown;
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

    public int randomattack;

    public LayerMask layermask;

    public Vector3 InitialRotaion;
    /// <summary>
    /// Escape target, set only when recovery ends, 50 units ahead of the new random heading.
    /// Escapes chosen later at close range steer toward this same point.
    /// </summary>
    public Vector3 poss;

    public bool moveinfixedarea;
    public Vector3 initialPosition;
    public float areasize;
    /// <summary>
    /// Wander target that the chase steers toward instead of the player. It is flattened to the
    /// player's height.
    /// </summary>
    public Vector3 pointtomove;
    public float disttopoint;

    public float rot;

    public Vector3 posplayer;

    public float newdist;

    public GameObject[] punchseffects;

    public GameObject speedbody;

    public int inimigosmortos;
    public int hits;
    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Counts rock-crush spawns for the current step-back so the impact effect appears once. It is
    /// reset when the step-back ends.
    /// </summary>
    public int callrockcrush;

    /// <summary>
    /// caindo is not set in this class. While it is true, the ground-height clamp and upright lock
    /// are skipped and the fall branch moves the body.
    /// </summary>
    public bool caindo;
    public Vector3 caindoRotation;

    /// <summary>
    /// Latched fall direction: 0 means not chosen yet, 1 means tilt and slide forward, 2 means tilt
    /// and slide back. Once set it is not reset here, so only one branch runs for the rest of the
    /// fall.
    /// </summary>
    public int caidoDirection;

    public GameObject esfera;
    /// <summary>
    /// Counts MenosVida calls so esfera is spawned only on the first one, even though FixedUpdate
    /// calls MenosVida every tick while vida is at or below zero.
    /// </summary>
    public int call;

    public virtual void Start()
    {
		// An object tagged Player must exist when the boss starts, or this dereference fails.
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;

        // Only the yaw is randomized; pitch and roll keep their scene values.
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;

        resistencia = resistenciavalue;

        destroyedObj.active = false;
        dasheffectobj.active = false;

        // Integer Random.Range excludes the upper bound, so the first attack type is 0 to 3.
        randomattack = Random.Range(0, 4);

        initialPosition = transform.position;
        // The first wander point lies in a 30 by 30 square centred on the start position, at the
        // player's height.
        pointtomove = new Vector3(Random.Range(initialPosition.x - 15, initialPosition.x + 15), Player.position.y, Random.Range(initialPosition.z - 15, initialPosition.z + 15));

        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
    }

    /// <summary>
    /// One physics tick of the whole behaviour, and the order of its sections matters. The mirror
    /// to EnemyAnimatorAdventure writes last tick's values, and pending actions are cleared before
    /// any timer runs. Damage, death and recovery are resolved before the chase, attack and facing
    /// sections read control, and those sections each recheck the same timers before moving the
    /// boss.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if(GetComponent<InicialAnimAdventureMode>().active == false) control = true;

        if (control == true)
        {
            // Indices 1 to 10 of the sibling's timers array are written, so that array needs at
            // least 11 entries. Index 7 carries the distance to the player rather than a timer.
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

        // Refreshes the stored PlayerPrefs counter on every tick.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

        // While not in control (intro, recovery, fall, death), the pending attack and escape timers
        // are cleared and the attacking flag is released every tick, so a stagger or guard break
        // cancels them. jumpbacktimer and the recovery timer are left running.
        if (control == false || caindo || destroyed || recomporresisttimer > 0)
        {
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            scapetimer = 0;

            kiblasttimer = 0;
            atacando = false;
        }

        // myTransform must be assigned here, before MenosVida further down reads its position.
        myTransform = transform;

        disttopoint = Vector3.Distance(myTransform.position, pointtomove);

        if (caindo == false)
        {
            // Outside a fall the body is pinned to y = -1.53, so any vertical movement from
            // Translate or physics is discarded each tick.
            transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
        }

        // Except while falling, clearing the x and z quaternion components leaves only y and w, a
        // rotation about the up axis, so physics or look rotations cannot tilt the boss.
        if (!caindo) transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
        if (!caindo) transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);

        if(caindo == true)
        {
            // Falling takes control away on every tick, overriding the reset at the top of
            // FixedUpdate.
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;

            // Whether a step-back is running on the first falling tick decides the direction. No
            // step-back means a forward fall; an active step-back or death means a backward one.
            if(movetoback == 0)
            {
                if (caidoDirection == 0) caidoDirection = 1;
                if (caidoDirection == 1)
                {
                    // Lerp with factor deltaTime*speed/2 eases the pitch toward caindoRotation.x.
                    // With speed 10 and a 0.02 s step, each tick closes 10% of the remaining gap.
                    var rotx1 = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);
                    var temp1 = transform.eulerAngles;
                    temp1.x = rotx1;
                    transform.eulerAngles = temp1;
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
                
            }

            if(movetoback > 0 || destroyed == true)
            {
                if (caidoDirection == 0) caidoDirection = 2;
                if (caidoDirection == 2)
                {
                    // Pinning movetoback to 1 means the step-back section below only ever lowers
                    // it from 1 by one tick's time. It never turns negative, so the step-back end
                    // handling does not run during a backward fall.
                    movetoback = 1;
                    var rotx2 = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed/2);
                    var temp2 = transform.eulerAngles;
                    temp2.x = rotx2;
                    transform.eulerAngles = temp2;
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }

        // rayms restarts at targetray.forward each tick and is then rotated by the sweeps below.
        var rayms = targetray.forward;
        RaycastHit hit = new RaycastHit();

        // MenosVida runs on every tick once vida is at or below zero; call keeps it from spawning
        // more than one esfera.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }

        if(destroyed == true)
        {
            control = false;
            destroyedObj.active = true;
            // A dead boss drifts backward at movetobackforce until the delayed Destroy removes it,
            // and dist is held at 0.
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }

        if (moveinfixedarea == true)
        {
            // The wander point is rerolled only once the boss is within 10 units of it.
            // insideUnitSphere times areasize picks a point up to areasize from the start
            // position, and y is then flattened to the player's height.
            if (!(disttopoint >= 10))
            {
            pointtomove = initialPosition + Random.insideUnitSphere * areasize;
            pointtomove.y = Player.position.y;
            }
        }

        if (destroyed == false)
        {
            if (Player != null)
            {
                if (recomporresisttimer == 0)
                {
                    if (destroyed == false)
                    {
                        dist = Vector3.Distance(myTransform.position, Player.position);
                    }
                }
            }

            // Guard break: recovery starts, the guard refills and invulnerability starts at
            // invunecooldown. Control is dropped later on this same tick, so the pending-action
            // clearing at the top applies from the next tick.
            if (resistencia < 0)  // resistencia
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            if (recomporresisttimer > 0)
            {
                // Each recovery tick sets control = false again, because the check at the top of
                // FixedUpdate may have set it true.
                recomporresisttimer -= Time.deltaTime;
                control = false;
            }

            // Recovery just ended. The boss picks a random heading and starts an escape dash
            // toward poss, a point 50 units ahead of it along the new facing.
            if (recomporresisttimer < 0)
            {
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, Random.Range(0, 360), transform.eulerAngles.z);
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }

            // Invulnerability also cancels the attacking flag on every tick it lasts.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            if (invuneravel < 0)
                invuneravel = 0;

            // Timers counted down in this section only move while control is true. Those not
            // cleared at the top of FixedUpdate, such as inattacktimer, jumpbacktimer, slide and
            // Berserker, are held during falls, recovery and death.
            if (control == true)
            {
                //RAIO COMBO*************************************************************************************************************************

                if (antecipationaction > 0)
                    antecipationaction -= Time.deltaTime;

                // antecipationaction is a lockout after an action. While it is above 0, the chase
                // and attack-selection sections below do nothing.
                if (antecipationaction < 0)
                    antecipationaction = 0;

                //CONTADOR INTERVALO ENTRE ATAQUES

                //---- COMBO BEHAVIOUR
                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;

                // Timers are snapped to exactly 0 after overshooting because the rest of the code
                // gates on == 0 rather than <= 0.
                if (inattacktimer < 0)
                    inattacktimer = 0;

                //COMBO

                if (invuneravel == 0 && combotimer > 0)
                {
                    // Combo approach. While combotimer runs, the boss walks forward at speed and
                    // sweeps 11 rays of length 1. The first ray that hits layermask starts Punchs,
                    // and because Punchs zeroes combotimer before its first yield, the approach
                    // ends on that tick.
                    combotimer -= Time.deltaTime;



                    int has = 0;
                    if (Player != null)
                        posplayer = Player.position;

                    newdist = Vector3.Distance(transform.position, posplayer);

                    if (has == 0) transform.Translate(Vector3.forward * Time.deltaTime * speed);

                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, rayms * 1, Color.yellow);

                        if (has == 0)
                        {
                            if (Physics.Raycast(targetray.position, rayms, out hit, 1, layermask))
                            {
                                StartCoroutine(Punchs());
                                has = 1;
                            }

                            // The ray only rotates while no hit has been found, so after a hit the
                            // remaining iterations do nothing.
                            rayms = stepAngle * rayms;
                        }
                    }

                    // With no ray hit, getting within 2 units of the player sets combotimer to
                    // -0.1, so the block below fires Punchs on this same tick.
                    if (has == 0)
                    {
                        if(newdist < 2)
                        {
                            combotimer = -0.1f;
                            has = 1;
                        }
                    }
                }

                // Any negative combotimer starts Punchs exactly once, whether it came from the
                // 2-unit check or from the countdown overshooting, because the timer is reset to 0
                // right after. Example: combocooldown 1.5 with no contact gives punches after 1.5
                // s.
                if (combotimer < 0)
                {
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }

                //KIBLAST
                if (kiblasttimer > 0)
                {
                    kiblasttimer -= Time.deltaTime;
                }

                // The ki blast projectile is spawned by the Kiblast coroutine; this countdown only
                // releases atacando when it runs out.
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }

                //------ dash BEHAVIOUR
                if (invuneravel == 0 && dashtimer > 0)
                {
                    // Dash run. The boss moves at dashspeed with the dash effect shown and sweeps
                    // 11 rays of length raydist. A hit starts AttackPunch, which zeroes dashtimer
                    // before its first yield.
                    dasheffectobj.active = true;
                    dashtimer -= Time.deltaTime;

                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                    int has = 0;
                    if (Player != null)
                        posplayer = Player.position;

                    newdist = Vector3.Distance(transform.position, posplayer);

                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, rayms * raydist, Color.green);

                        if (has == 0)
                        {
                            if (Physics.Raycast(targetray.position, rayms, out hit, raydist, layermask))
                            {
                                StartCoroutine(AttackPunch());
                                has = 1;
                            }
                        }

                        // Here the ray rotates on every iteration, whether or not a hit has been
                        // found.
                        rayms = stepAngle * rayms;
                    }

                    // Reaching within 2 units, or running out of dash time, ends the dash through
                    // the negative-timer block below, which starts AttackPunch.
                    if (has == 0 )
                    {
                        if(newdist < 2)
                        {
                            dashtimer = -0.1f;
                            has = 1;
                        }
                    }
                }

                if (dashtimer < 0)
                {
                    dasheffectobj.active = false;
                    wait = 0;
                    StartCoroutine(AttackPunch());
                    dashtimer = 0;
                }

                //ESPECIAL
                if (especialtimer > 0)
                {
                    especialtimer -= Time.deltaTime;
                }

                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                }

                // rodaraocolidirTime is loaded by a Fire trigger and blocks the turns toward the
                // player until it runs out.
                if (rodaraocolidirTime > 0)
                    rodaraocolidirTime -= Time.deltaTime;

                if (rodaraocolidirTime < 0)
                    rodaraocolidirTime = 0;

                // While Berserker runs, invulnerability is zeroed on every tick. OnTriggerEnter
                // also ignores KiBlastStun, ImpulsePunch and ImpulseKiblast then, because each of
                // those requires Berserker to be 0.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0)
                    Berserker = 0;

                //scapar

                if (scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
                {
                    // The escape runs only when no other action timer is active. It dashes forward
                    // and turns toward poss with Slerp factor deltaTime, which closes about 2% of
                    // the remaining angle per 0.02 s step.
                    dasheffectobj.active = true;
                
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                    Quaternion rot2 = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rot2, Time.deltaTime);

                    scapetimer -= Time.deltaTime;
                }

                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }

                //RANGEBEHAVIOURJUMPBACK

                if (transform.position.x > 25) jumpbacktimer = 0;
                // Any jump back is cancelled once the boss is more than 25 units from the world
                // origin on x or z, so the backward walk stops at the edge of a 50 by 50 square.
                if (transform.position.z > 25) jumpbacktimer = 0;
                if (transform.position.x < -25) jumpbacktimer = 0;
                if (transform.position.z < -25) jumpbacktimer = 0;

                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if (jumpbacktimer < 0)
                {
                    jumpbacktimer = 0;
                }

                //slide

                if (slide > 0)
                {
                    // slide is not set in this class. Its value sets both the speed (slide * 5)
                    // and the duration, so the boss slows as it counts down: slide 1 starts at 5
                    // units per second. When it runs out, atacando is released.
                    if (combotimer == 0 || dashtimer == 0)
                    {
                        transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);

                        slide -= Time.deltaTime;
                    }
                }

                if (slide < 0)
                {
                    slide = 0;
                    atacando = false;
                }
            }

            //ATACA

            if (atacando == false)
            {
                // Drops a leftover wait flag once no wind-up time remains and the boss is not
                // attacking, so the next approach can load a new wind-up.
                if(atacipationactiontime <= 0 && wait > 0)
                {
                    atacipationactiontime = 0;
                    wait = 0;
                }

                if(atacipationactiontime <= 0)
                    atacipationactiontime = 0;
            }

            //STEP BACK
            if (movetoback > 0)
            {
                // Step-back walks the boss backward at movetobackforce for movetoback seconds.
                // Unlike the countdowns above, it also runs without control.
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }

            // The end of a step-back clears the sibling's hit flags and rearms the rock-crush
            // effect.
            if (movetoback < 0)
            {
                movetoback = 0;
                GetComponent<EnemyAnimatorAdventure>().hit = false;
                GetComponent<EnemyAnimatorAdventure>().hit1 = false;
                GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
                callrockcrush = 0;
            }

            // The rock crush appears once, in the last 0.1 s of a step-back while invulnerable,
            // which is the case after a hit has broken the guard.
            if (callrockcrush == 0)
                if (invuneravel > 0)
                    if (movetoback > 0)
                        if(movetoback < 0.1f)
                        {
                            callrockcrush++;
                            GameObject rockcrushhit = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
                            // Parented so the effect follows the boss as it slides back.
                            rockcrushhit.transform.parent = transform;
                        }

            //PERSEGUE

            if (control == true)
            {
                // Chase. Melee types 0 and 1 walk forward and turn toward pointtomove, not the
                // player, whenever the boss is idle and farther than distMin.
                if (antecipationaction == 0)
                {
                    if (randomattack == 0 || randomattack == 1)
                    {
                        if (atacando == false)
                            if (invuneravel == 0)
                                if (inattacktimer == 0)
                                    if (dist > distMin)
                                        if (scapetimer == 0)
                                            if (slide == 0)
                                            {
                                                transform.Translate(Vector3.forward * speed * Time.deltaTime);

                                                Quaternion rot3 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                                                transform.rotation = Quaternion.Slerp(myTransform.rotation, rot3, rot * Time.deltaTime);
                                            }
                    }

                    // Ranged types 2 and 3 react when the player is inside distMin and the boss is
                    // idle. One of three reactions is picked at random (escape, jump back or a
                    // close-range Combo), each followed by a 2 s lockout via antecipationaction.
                    // Farther than distMin, they chase the wander point like the melee types.
                    if (randomattack == 2 || randomattack == 3)
                    {
                        // go is local and starts at 0, so this guard allows a pick on every
                        // qualifying tick; the lockout is what stops repeats.
                        int go = 0;
                        if (atacando == false)
                            if (antecipationaction == 0)
                                if (invuneravel == 0)
                                    if (inattacktimer == 0)
                                        if (dist < distMin)
                                            if (scapetimer == 0)
                                                if (jumpbacktimer == 0)
                                                    if (slide == 0)
                                                        if (combotimer == 0)
                                                            if (dashtimer == 0)
                                                                if (especialtimer == 0)
                                                                    if (kiblasttimer == 0)
                                                                        if (go == 0)
                                                                        { 
                                                                            int randa = Random.Range(0, 3);
                                                                            Debug.Log(randa);
                                                                             if (randa == 0)
                                                                            {
                                                                                // The escape heads toward poss from the last
                                                                                // recovery, since poss is not recomputed here.
                                                                                scapetimer = scapecooldown;
                                                                                antecipationaction = 2;
                                                                            }
                                                                            if (randa == 1)
                                                                            {
                                                                                jumpbacktimer = jumpbackcooldown;
                                                                                antecipationaction = 2;
                                                                            }
                                                                            if (randa == 2)
                                                                            {
                                                                                antecipationaction = 2;
                                                                                atacando = true;
                                                                                Combo();
                                                                            }
                                                                            go++;
                                                                            Debug.Log(go);
                                                                        }

                        if (atacando == false)
                            if (antecipationaction == 0)
                                if (invuneravel == 0)
                                    if (inattacktimer == 0)
                                        if (dist > distMin)
                                            if (scapetimer == 0)
                                                if (jumpbacktimer == 0)
                                                    if (slide == 0)
                                                    {
                                                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                                                        Quaternion rot3 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                                                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rot3, rot * Time.deltaTime);
                                                    }
                    }
                }
            }

            //ATK BEHAVIOUR
            if (control == true)
            {
                // Attack selection. When the boss is in range for its current type (melee: dist
                // below distMin; ranged: dist between 15 and 20), a wind-up from
                // atacipationactioncooldown is loaded and atacando is set. Leaving range while no
                // wind-up is loaded clears wait and atacando.
                if (antecipationaction == 0)
                {
                    if (invuneravel == 0)
                        if (scapetimer == 0)
                        {
                            //DIST =============================================
                            if (atacipationactiontime == 0)
                                if (randomattack == 0 || randomattack == 1)
                                    if (dist < distMin) //NORMAL DIST
                                    {
                                        Debug.Log("area1");
                                        if (inattacktimer == 0)
                                        {
                                            // wait stays 1 after the load, so another wind-up is
                                            // not loaded until the attack's end, leaving range, or
                                            // the reset further up clears it.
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
                                    else //NO COMBO
                                    {
                                        wait = 0;
                                        atacando = false;
                                    }

                            //DIST =============================================
                            if (atacipationactiontime == 0)
                                if (randomattack == 2 || randomattack == 3)
                                    if (dist > 15 && dist < 20) //RANGE DIST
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
                                    else //NO COMBO
                                    {
                                        wait = 0;
                                        atacando = false;
                                    }
                            //------
                            if (atacando == true)
                            {
                                // The attack fires on the tick the wind-up countdown drops below
                                // zero. Example: atacipationactioncooldown[2] = 0.5 gives a Dash
                                // after about 0.5 s of countdown, which advances only while
                                // control holds and antecipationaction is 0.
                                if (atacipationactiontime < 0)
                                {
                                    if (inattacktimer == 0)
                                    {
                                        //WALKATTACKS
                                        if (randomattack == 0)
                                        {
                                            // Each type starts its action only when no other
                                            // action timer is running.
                                            if (kiblasttimer == 0)
                                                if (dashtimer == 0)
                                                    if (especialtimer == 0)
                                                        if (jumpbacktimer == 0)
                                                            if (scapetimer == 0)
                                                                if (combotimer == 0)
                                                                    Combo();
                                        }
                                        if (randomattack == 1)
                                        {
                                            if (combotimer == 0)
                                                if (dashtimer == 0)
                                                    if (especialtimer == 0)
                                                        if (jumpbacktimer == 0)
                                                            if (scapetimer == 0)
                                                                if (kiblasttimer == 0)
                                                                    StartCoroutine(Kiblast());
                                        }

                                        //RANGEATTACKS
                                        if (randomattack == 2)
                                        {
                                            if (combotimer == 0)
                                                if (kiblasttimer == 0)
                                                    if (especialtimer == 0)
                                                        if (jumpbacktimer == 0)
                                                            if (scapetimer == 0)
                                                                if (dashtimer == 0)
                                                                    StartCoroutine(Dash());
                                        }
                                        if (randomattack == 3)
                                        {
                                            if (combotimer == 0)
                                                if (kiblasttimer == 0)
                                                    if (dashtimer == 0)
                                                        if (jumpbacktimer == 0)
                                                            if (scapetimer == 0)
                                                                if (especialtimer == 0)
                                                                    StartCoroutine(Especial());
                                        }
                                        // Cleared whether or not an attack started, so the
                                        // in-range check above takes over again on the next tick.
                                        atacipationactiontime = 0;
                                    }
                                }
                            }
                        }

                    // The wind-up counts down only while control holds and antecipationaction is
                    // 0.
                    if (atacipationactiontime > 0)
                        atacipationactiontime -= Time.deltaTime;
                }
            }

            //segue player
            if (control == true)
            {
                // Facing. The boss turns toward the player (melee types within distMax, ranged
                // types within 20) when no moving action timer is running. The Slerp factor is
                // rotspeed*deltaTime: rotspeed 5 with a 0.02 s step closes 10% of the angle per
                // tick.
                if (randomattack == 0 || randomattack == 1)
                    if (invuneravel == 0)
                        if (rodaraocolidirTime == 0)
                            if (inattacktimer == 0)
                                if (scapetimer == 0)
                                    if (dashtimer == 0)
                                        if (combotimer == 0)
                                            if (dist < distMax)
                                            {
                                                if (Player != null)
                                                {
                                                    Quaternion rot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                                                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rot, rotspeed * Time.deltaTime);
                                                }
                                            }

                if (randomattack == 2 || randomattack == 3)
                    if (invuneravel == 0) 
                        if (rodaraocolidirTime == 0)
                            if (inattacktimer == 0)
                                if (scapetimer == 0)
                                    if (dashtimer == 0)
                                        if (combotimer == 0)
                                            if (dist < 20)
                                            {
                                                if (Player != null)
                                                {
                                                    Quaternion rot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                                                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rot, rotspeed * Time.deltaTime);
                                                }
                                            }

                // While wind-up time remains and the boss is not attacking, it keeps turning
                // toward the player whatever the attack type.
                if (atacando == false)
                {
                    if (invuneravel == 0)
                        if (rodaraocolidirTime == 0)
                            if (scapetimer == 0)
                                if (inattacktimer == 0)
                                    if (atacipationactiontime > 0)
                                    {
                                        if (Player != null)
                                        {
                                            Quaternion rot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                                            transform.rotation = Quaternion.Slerp(myTransform.rotation, rot, rotspeed * Time.deltaTime);
                                        }
                                    }
                }
            }
        }
    }

    /// <summary>
    /// Unity runs this handler as a coroutine. hits works as a short latch: the first qualifying
    /// hit raises it, later triggers are ignored until it is cleared 0.05 s later, and then it is
    /// reset to 0.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {

        if (rodaraocolidirTime == 0)
        {
            // Fire is matched by tag and does not use the hit latch. The cooldown stops repeated
            // turns, and the new yaw is random within 50 degrees either side of hitrot's yaw.
            if (colliderTrigger.tag == "Fire")
            {
                rodaraocolidirTime = rodaraocolidirCooldown;
                Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
                transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
            }
        }

        if (Berserker == 0)
        {
            if (scapetimer == 0)
            {
                if (hits == 0)
                {
                    // KiBlastStun skips the invulnerability check but still needs Berserker and
                    // the escape to be idle. It costs one resistencia, leaves vida alone and
                    // starts a half-length step-back, e.g. 0.3 s when movetobackcooldown[0] is
                    // 0.6.
                    if (colliderTrigger.gameObject.name == "KiBlastStun")
                    {
                        resistencia--;
                        hits++;
                        movetoback = movetobackcooldown[0]/2;
                    }
                }
            }
        }

        if ( invuneravel == 0)
        {
            if (Berserker == 0)
            {
                if (scapetimer == 0)
                {
                    if (hits == 0)
                    {
                        
                    // ImpulsePunch costs one vida and four resistencia, sets hit1 on the sibling
                    // and starts a full step-back. It also spawns ground smoke parented to the
                    // boss so the smoke trails along.
                    if (colliderTrigger.gameObject.name == "ImpulsePunch")
                    {
                        control = false;
                        vida--;

                        hits++;

                        GetComponent<EnemyAnimatorAdventure>().hit1 = true;
                        control = true;
                        resistencia = resistencia - 4;
                        movetoback = movetobackcooldown[0];

                        GameObject slidesmoke = Instantiate(groundSmokeSlide, transform.position, transform.rotation);
                        slidesmoke.transform.parent = transform;
                    }
                    // ImpulseKiblast costs one vida and one resistencia and sets hit instead of
                    // hit1.
                    if (colliderTrigger.gameObject.name == "ImpulseKiblast")
                    {
                        resistencia--;
                        vida--;
                        hits++;
                        GetComponent<EnemyAnimatorAdventure>().hit = true;
                        movetoback = movetobackcooldown[0];
                    }
                }
            }
        }

        // ImpulseEspecial ignores Berserker and escape, not invulnerability. It cancels every action
        // and uses the second step-back entry, so movetobackcooldown needs at least two values.
        if (hits == 0)
        {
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
		        resistencia = resistencia - 4;
		
	            vida--;
                hits++;
                GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }
        }

        // The latch lasts 0.05 s of game time before hits is cleared.
        yield return new WaitForSeconds(0.05f);

        hits = 0;
    }

    /// <summary>
    /// Loads the combo approach. The same combocooldown goes into combotimer and inattacktimer, so
    /// chasing and new attack choices wait for the whole approach, and antecipationaction 2 adds a
    /// 2 s lockout. Combo does not punch itself; FixedUpdate's approach block ends it with Punchs.
    /// </summary>
    public virtual void Combo()
    {
        antecipationaction = 2;
        combotimer = combocooldown;

        inattacktimer = combotimer;
    }

    /// <summary>
    /// Combo payload. It runs synchronously up to its first yield, so combotimer is zeroed and the
    /// sibling's combo flag is set on the tick it starts. It spawns comboObj at target only if
    /// control holds and the boss is not invulnerable. It then shows punchseffects 0 to 3 in turn,
    /// each for 0.1 s after a 0.1 s wait (about 0.8 s in all), so the array needs four entries.
    /// Finally it rerolls randomattack and, 0.5 s later, releases atacando, combo and wait.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        GetComponent<EnemyAnimatorAdventure>().combo = true;
        int randanim;
        randanim = 0;

        if (control == true)
        {
			if (invuneravel == 0)
            {
				GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
				combo.transform.parent = transform;
			}
        }

        for (int r = 0; r < 4; r++)
        {
            // speedbody stays hidden for the whole punch sequence and is shown again after it.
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
        speedbody.active = true;
        randomattack = Random.Range(0, 4);

        yield return new WaitForSeconds(0.5f);
        atacando = false;

        GetComponent<EnemyAnimatorAdventure>().combo = false;
        wait = 0;
    }

    /// <summary>
    /// Ki blast. It sets the lockout and loads kiblasttimer and inattacktimer with kiblastcooldown,
    /// waits that long, then spawns kiblastObj at target. Recovery or a fall clears kiblasttimer
    /// but not this coroutine, so the control and invulnerability check at spawn time decides
    /// whether the shot still goes out. Afterwards it rerolls randomattack.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;

        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;

        yield return new WaitForSeconds(kiblastcooldown);

        if (control == true)
        {
            if (invuneravel == 0)
            {
                GameObject kb = Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            }
            
        }
        randomattack = Random.Range(0, 4);

		wait = 0;
    }

	/// <summary>
	/// Special. It sets the sibling's especial flag and starts Berserker and especialtimer. After 1
	/// s it spawns especialObj if control holds and the boss is not invulnerable, and the second
	/// wait of especialcooldown - 1 makes the flag clear especialcooldown seconds after the start.
	/// Example: especialcooldown 3 spawns at 1 s and ends at 3 s.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimatorAdventure>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;

		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);

		if (control == true)
        {
            if (invuneravel == 0)
            {
                GameObject especial = Instantiate(especialObj, target.transform.position, target.transform.rotation);
            }
        }
		yield return new WaitForSeconds(especialcooldown -1);

        randomattack = Random.Range(0, 4);
		GetComponent<EnemyAnimatorAdventure>().especial = false;

		wait = 0;
    }
    
	/// <summary>
	/// Dash wind-up. It sets a lockout one second longer than usual; after 1 s it starts Berserker,
	/// dashtimer and inattacktimer and hands the run to FixedUpdate's dash block, which ends it
	/// with AttackPunch. This coroutine does not reroll randomattack; AttackPunch does.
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
	/// Dash finisher. It zeroes dashtimer before its first yield so the dash block stops at once,
	/// and spawns dashObj at target if control holds and the boss is not invulnerable. It holds
	/// powerPunch on the sibling for 0.5 s, then clears the wind-up, attacking and wait state,
	/// hides the dash effect and rerolls randomattack.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;

		dashtimer = 0;

		GetComponent<EnemyAnimatorAdventure>().powerPunch = true;

		if (control == true)
        {
            if (invuneravel == 0)
            {
                GameObject atack = Instantiate(dashObj, target.transform.position, target.transform.rotation);
            }
        }

        yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimatorAdventure>().powerPunch = false;

		atacipationactiontime = 0;

		atacando = false;

		wait = 0;

		dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);
    }


    /// <summary>
    /// Death handling. On the first call only, it spawns esfera at the boss position using the
    /// prefab's own rotation, and it schedules this object's destruction one second later.
    /// </summary>
    public virtual void MenosVida()
    {
        if (call == 0)
            Instantiate(esfera, myTransform.position, esfera.transform.rotation);
        call++;

        Destroy(this.gameObject, 1);
    }
}
