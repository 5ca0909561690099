/*
 * Runs a Unity boss enemy's AI as a per-tick state machine driven by countdown timers, most of
 * them in seconds, held in public fields. FixedUpdate counts those timers down, steers and
 * translates the transform, and starts the Combo, Kiblast, Dash, Especial, Punchs and AttackPunch
 * coroutines or methods, which write the timers back. OnTriggerEnter applies damage, stagger and
 * knockback from named colliders. The sibling EnemyAnimatorAdventure component receives the timer
 * values and animation flags. A wind-up timer, a one-shot wait latch and the randomattack choice
 * decide which attack fires next.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class PiccoloEnemyAnimatorAdventureBoss : MonoBehaviour
{
    /// <summary>
    /// Gates the whole AI. It is forced true once the intro component is inactive, and cleared
    /// during stagger recovery, falling and destruction.
    /// </summary>
    public bool control;
    /// <summary>
    /// Marks an attack as armed or in progress. Becoming invulnerable, leaving the attack range, an
    /// attack timer expiring or an attack coroutine finishing clears it again.
    /// </summary>
    public bool atacando;
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Seconds of invulnerability left after a stagger. While above zero, the combo and dash phases
    /// do not advance, and only KiBlastStun hits still land.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Stagger meter. When hits drive it below zero, FixedUpdate starts a recovery period and
    /// refills it from resistenciavalue.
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
    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject kiblastObj;
    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;
    public float movetoback;
    /// <summary>
    /// Knockback durations: index 0 for normal hits (halved for KiBlastStun), index 1 for
    /// ImpulseEspecial.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    public float atacipationactiontime;
    /// <summary>
    /// Wind-up durations indexed by randomattack, so it needs at least four entries.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// One-shot latch set to 1 once a wind-up is armed, so the wind-up is not re-armed every tick.
    /// Leaving the range or an attack coroutine finishing resets it to 0.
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
    /// <summary>
    /// Chosen attack: 0 combo, 1 ki blast, 2 dash, 3 special. It also picks the range rule: 0 and 1
    /// attack inside distMin, 2 and 3 attack between 15 and 20 units.
    /// </summary>
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// Yaw step of the hit-detection sweep. Eleven rays at 5 degrees apart cover 0 to 50 degrees to
    /// one side of targetray's forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    public Vector3 InitialRotaion;
    public Vector3 poss;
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
    public int inimigosmortos;
    public int hits;
    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Counts rock-crush spawns in the current knockback so only one is created. It is reset when
    /// the knockback ends.
    /// </summary>
    public int callrockcrush;
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// Fall direction latch: 0 undecided, 1 tipping forward, 2 tipping backward. The first branch
    /// to see 0 decides it for the rest of the fall.
    /// </summary>
    public int caidoDirection;
    public GameObject esfera;
    public int call;

    public virtual void Start()
    {
        // Throws if no object is tagged Player, because .transform is read without a null check.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        // Integer Range excludes 360, so the starting yaw is a whole degree from 0 to 359.
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        // Integer Range with an upper bound of 4 yields 0 to 3, one of the four attacks.
        randomattack = UnityEngine.Random.Range(0, 4);
        initialPosition = transform.position;
        // First wander target: a random point within 15 units on x and z of the spawn, at the
        // player's height.
        pointtomove = new Vector3(UnityEngine.Random.Range(initialPosition.x - 15, initialPosition.x + 15), Player.position.y, UnityEngine.Random.Range(initialPosition.z - 15, initialPosition.z + 15));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
    }

    public virtual void FixedUpdate()
    {
        bool forceTrue = true;
        // Control as it was before this tick. If it was false, the attack timers below are zeroed,
        // so an attack started before control arrived does not carry over.
        bool hadControl = control;
        if (!GetComponent<InicialAnimAdventureMode>().active)
            control = true;
        if (control)
        {
            // Mirrors timers into the animator component's slots 1 to 10, so its timers array must
            // hold at least 11 elements. Slots 8 and 9 both receive movetoback.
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
        if (!hadControl)
        {
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            scapetimer = 0;
            kiblasttimer = 0;
        }

        myTransform = transform;
        // Measured before any movement this tick. The wander re-roll below uses this value.
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);
        float fallTilt;
        Vector3 vector;
        RaycastHit hit;
        int dir;
        int n;
        int i;
        Quaternion rotation;
        GameObject rockcrush;
        Quaternion rotation2;
        int tries;
        int op;
        Quaternion rotation3;
        Quaternion rotation4 = default(Quaternion);
        Quaternion rotation5 = default(Quaternion);
        Quaternion rotation6 = default(Quaternion);
        if (!caindo)
        {
            // While not falling, the body is pinned to a fixed ground height every tick.
            float groundHeight = -1.53f;
            Vector3 groundedPosition = transform.position;
            float newY = groundHeight;
            groundedPosition.y = newY;
            transform.position = groundedPosition;
        }
        // Except while falling, clears the raw x and z quaternion components so only yaw remains,
        // so the fall tilt below can accumulate.
        int zeroZ = 0;
        Quaternion uprightZ = transform.rotation;
        int newZ = zeroZ;
        if (!caindo) uprightZ.z = newZ;
        Quaternion rotationZ = uprightZ;
        transform.rotation = rotationZ;
        int zeroX = 0;
        Quaternion uprightX = transform.rotation;
        int newX = zeroX;
        if (!caindo) uprightX.x = newX;
        Quaternion rotationX = uprightX;
        transform.rotation = rotationX;
        if (caindo)
        {
            // Falling suspends the AI. caidoDirection decides whether the body tips forward while
            // sliding forward, or tips back while sliding back.
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            // A fall with no knockback running tips forward. Because this check comes first, a
            // destroyed boss with no knockback also latches direction 1.
            if (movetoback == 0)
            {
                if (caidoDirection == 0)
                    caidoDirection = 1;
                if (caidoDirection == 1)
                {
                    fallTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    float forwardX = fallTilt;
                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = forwardX;
                    transform.eulerAngles = fallAngles;
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }

            if (movetoback > 0 || destroyed == forceTrue)
            {
                if (caidoDirection == 0)
                    caidoDirection = 2;
                if (caidoDirection == 2)
                {
                    // Holding movetoback at 1 keeps the knockback running for the whole backward
                    // fall, since it is refreshed every tick.
                    movetoback = 1;
                    fallTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    float backX = fallTilt;
                    Vector3 backAngles = transform.eulerAngles;
                    backAngles.x = backX;
                    transform.eulerAngles = backAngles;
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }

        // Starting ray for this tick's sweeps. Each sweep rotates this same vector in place rather
        // than starting from a fresh copy.
        vector = targetray.forward;
        hit = new RaycastHit();
        if (vida <= 0)
        {
            // Runs every tick while health is at or below zero. MenosVida's own counter keeps the
            // death object from spawning more than once.
            MenosVida();
            destroyed = true;
        }

        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            // A destroyed boss keeps drifting backwards until the delayed Destroy removes it.
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }

        // Once the boss is within 10 units of its wander point, a new point is picked inside a
        // sphere of radius areasize around the spawn, flattened to the player's height.
        if (moveinfixedarea && !(disttopoint >= 10))
        {
            pointtomove = initialPosition + UnityEngine.Random.insideUnitSphere * areasize;
            pointtomove.y = Player.position.y;
        }

        if (!destroyed)
        {
            // Distance to the player freezes at its last value while a stagger recovery is
            // running.
            if (Player != null && recomporresisttimer == 0 && !destroyed)
                dist = Vector3.Distance(myTransform.position, Player.position);
            // Stagger. For example, with resistenciavalue 5, two ImpulsePunch hits take it to 1
            // and then -3, which starts recovery with invulnerability.
            if (resistencia < 0)
            {
                UnityEngine.Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            // Recovery counts down with control off. The tick it goes negative, the escape branch
            // below fires.
            if (!(recomporresisttimer <= 0))
            {
                recomporresisttimer -= Time.deltaTime;
                control = false;
            }

            // Recovery over: face a random yaw and flee. poss is the point 50 units ahead
            // along the new facing, and the escape steers toward it.
            if (!(recomporresisttimer >= 0))
            {
                int randomYaw = UnityEngine.Random.Range(0, 360);
                Vector3 yawAngles = transform.eulerAngles;
                float newYaw = randomYaw;
                yawAngles.y = newYaw;
                Vector3 escapeAngles = yawAngles;
                transform.eulerAngles = escapeAngles;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }

            if (!(invuneravel <= 0))
            {
                // Invulnerability cancels any armed attack every tick it lasts.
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
                // Combo lunge: it walks forward at speed and sweeps 11 one-unit rays. The first
                // hit starts Punchs and stops the sweep rotating. Punchs zeroes combotimer at
                // once, ending the lunge.
                if (invuneravel == 0 && !(combotimer <= 0))
                {
                    combotimer -= Time.deltaTime;
                    int k = default;
                    if (Player != null)
                        posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    // k is a fresh 0 every tick, so the sweep always runs while the lunge lasts.
                    if (k == 0)
                        transform.Translate(Vector3.forward * Time.deltaTime * speed);
                    for (dir = 0; dir < 11; dir++)
                    {
                        Debug.DrawRay(targetray.position, vector * 1, Color.yellow);
                        if (k == 0)
                        {
                            if (Physics.Raycast(targetray.position, vector, out hit, 1, layermask))
                            {
                                StartCoroutine(Punchs());
                                k = 1;
                            }

                            vector = stepAngle * vector;
                        }
                    }

                    // No ray hit but within 2 units of the player: forcing the timer negative
                    // makes the next block fire Punchs this same tick.
                    if (k == 0 && !(newdist >= 2))
                    {
                        combotimer = -0.1f;
                        k = 1;
                    }
                }

                // Reached when the timer runs out on its own or is forced negative above. Either
                // way the punches are thrown.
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

                // Dash lunge: it moves at dashspeed and sweeps 11 rays of length raydist. Unlike
                // the combo sweep, the vector keeps rotating after a hit, and n only stops a
                // second AttackPunch start.
                if (invuneravel == 0 && !(dashtimer <= 0))
                {
                    dasheffectobj.active = true;
                    dashtimer -= Time.deltaTime;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    n = default;
                    if (Player != null)
                        posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    for (i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, vector * raydist, Color.green);
                        if (n == 0 && Physics.Raycast(targetray.position, vector, out hit, raydist, layermask))
                        {
                            StartCoroutine(AttackPunch());
                            n = 1;
                        }

                        vector = stepAngle * vector;
                    }

                    // Close enough with no ray hit: it ends the dash through the expiry block
                    // below, which throws AttackPunch.
                    if (n == 0 && !(newdist >= 2))
                    {
                        dashtimer = -0.1f;
                        n = 1;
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
                // While berserk, invulnerability is wiped every tick. OnTriggerEnter also ignores
                // most hits while Berserker is nonzero.
                if (!(Berserker <= 0))
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (!(Berserker >= 0))
                    Berserker = 0;
                // The escape runs only when no attack or jump-back timer is active. It dashes
                // forward while slowly turning toward poss as last set.
                if (!(scapetimer <= 0) && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 &&
                    kiblasttimer == 0)
                {
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    rotation = Quaternion.LookRotation(poss - myTransform.position,
                        transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation,
                        Time.deltaTime);
                    scapetimer -= Time.deltaTime;
                }

                if (!(scapetimer >= 0))
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }

                // Leaving the square from -25 to 25 on x or z cancels the jump-back, so backing up
                // cannot carry the boss further out.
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
                // The slide speed is slide times 5 and falls as slide counts down. For example,
                // slide 1 starts at 5 units per second and eases to 0.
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
                // With the attack cleared and the wind-up finished or not started, the latch is
                // released so a new wind-up can be armed.
                if (!(atacipationactiontime > 0) && wait > 0)
                {
                    atacipationactiontime = 0;
                    wait = 0;
                }

                // Clamps an expired wind-up to exactly 0. The arming checks below compare against
                // 0, so a leftover negative would block re-arming.
                if (!(atacipationactiontime > 0))
                    atacipationactiontime = 0;
            }

            // Knockback pushes the boss backwards at movetobackforce for movetoback seconds.
            if (!(movetoback <= 0))
            {
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }

            // When the knockback ends, the hit animation flags and the rock-crush counter are
            // cleared.
            if (!(movetoback >= 0))
            {
                movetoback = 0;
                GetComponent<EnemyAnimatorAdventure>().hit = false;
                GetComponent<EnemyAnimatorAdventure>().hit1 = false;
                GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
                callrockcrush = 0;
            }

            // Spawns one rock-crush effect, parented to the boss, in the last 0.1 seconds of a
            // knockback that happens while invulnerable.
            if (callrockcrush == 0 && !(invuneravel <= 0) && !(movetoback <= 0) && !(movetoback >= 0.1f))
            {
                callrockcrush += 1;
                rockcrush = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
                rockcrush.transform.parent = transform;
            }

            if (control && antecipationaction == 0)
            {
                // Melee and ki-blast attackers walk toward the wander point while farther than
                // distMin and idle. rot sets the turn rate.
                if (randomattack == 0 || randomattack == 1)
                    if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 &&
                        slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        rotation2 = Quaternion.LookRotation(pointtomove - myTransform.position,
                            transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation2,
                            this.rot * Time.deltaTime);
                    }

                // Dash and special attackers that end up inside distMin pick once at random:
                // escape, jump back, or an immediate combo.
                if (randomattack == 2 || randomattack == 3)
                {
                    tries = default;
                    // tries is reset to 0 just above, so that term never blocks this pick.
                    if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 &&
                        !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 &&
                        dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && tries == 0)
                    {
                        op = UnityEngine.Random.Range(0, 3);
                        UnityEngine.Debug.Log(op);
                        if (op == 0)
                        {
                            scapetimer = scapecooldown;
                            antecipationaction = 2;
                        }

                        if (op == 1)
                        {
                            jumpbacktimer = jumpbackcooldown;
                            antecipationaction = 2;
                        }

                        if (op == 2)
                        {
                            antecipationaction = 2;
                            atacando = true;
                            Combo();
                        }

                        tries += 1;
                        UnityEngine.Debug.Log(tries);
                    }

                    // Outside distMin they wander the same way as attacks 0 and 1.
                    if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 &&
                        !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        rotation3 = Quaternion.LookRotation(pointtomove - myTransform.position,
                            transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation3,
                            this.rot * Time.deltaTime);
                    }
                }
            }

            if (control && antecipationaction == 0)
            {
                if (invuneravel == 0 && scapetimer == 0)
                {
                    // Arms a wind-up from atacipationactioncooldown when the player is inside
                    // distMin. The wait latch makes this happen only once per approach, and
                    // leaving the range disarms it.
                    if (atacipationactiontime == 0)
                        if (randomattack == 0 || randomattack == 1)
                            if (!(dist >= distMin))
                            {
                                UnityEngine.Debug.Log("area1");
                                if (inattacktimer == 0)
                                {
                                    if (wait == 0)
                                    {
                                        atacipationactiontime = atacipationactioncooldown[randomattack];
                                        atacando = true;
                                        UnityEngine.Debug.Log("area2");
                                    }

                                    wait = 1;
                                    UnityEngine.Debug.Log("area3");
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
                                UnityEngine.Debug.Log("area1");
                                if (inattacktimer == 0)
                                {
                                    if (wait == 0)
                                    {
                                        atacipationactiontime = atacipationactioncooldown[randomattack];
                                        atacando = true;
                                        UnityEngine.Debug.Log("area2");
                                    }

                                    wait = 1;
                                    UnityEngine.Debug.Log("area3");
                                }
                            }
                            else
                            {
                                wait = 0;
                                atacando = false;
                            }

                    // The wind-up has just gone negative. The chosen attack fires only if no other
                    // attack timer is running, and the wind-up is reset to 0 either way.
                    if (atacando && !(atacipationactiontime >= 0) && inattacktimer == 0)
                    {
                        if (randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 &&
                            jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
                            Combo();
                        if (randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 &&
                            jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
                            StartCoroutine(Kiblast());
                        if (randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 &&
                            jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
                            StartCoroutine(Dash());
                        if (randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 &&
                            jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
                            StartCoroutine(Especial());
                        atacipationactiontime = 0;
                    }
                }

                // Counting the wind-up down here lets it pass below zero, which the launch check
                // above picks up on the next tick.
                if (!(atacipationactiontime <= 0))
                    atacipationactiontime -= Time.deltaTime;
            }

            if (control)
            {
                // Melee and ki-blast attackers turn toward the player while within distMax and not
                // busy.
                if (randomattack == 0 || randomattack == 1)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 &&
                        dashtimer == 0 && combotimer == 0 && !(dist >= distMax))
                    {
                        if (Player != null)
                            rotation4 = Quaternion.LookRotation(Player.position - myTransform.position,
                                transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation4,
                            rotspeed * Time.deltaTime);
                    }

                // Dash and special attackers turn toward the player only within 20 units.
                if (randomattack == 2 || randomattack == 3)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 &&
                        dashtimer == 0 && combotimer == 0 && !(dist >= 20))
                    {
                        if (Player != null)
                            rotation5 = Quaternion.LookRotation(Player.position - myTransform.position,
                                transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation5,
                            rotspeed * Time.deltaTime);
                    }

                // While a wind-up counts down with no attack flagged, the boss turns to face the
                // player.
                if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 &&
                    inattacktimer == 0 && !(atacipationactiontime <= 0))
                {
                    if (Player != null)
                        rotation6 = Quaternion.LookRotation(Player.position - myTransform.position,
                            transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation6,
                        rotspeed * Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// Returns IEnumerator so Unity runs it as a coroutine. The hits counter lets only one damaging
    /// trigger land per 0.05-second window, then the tail resets it.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        Quaternion hitrot;
        // Touching a Fire-tagged trigger turns the boss to a random yaw within 50 degrees either
        // side of hitrot's yaw. rodaraocolidirTime stops this from repeating until it counts down.
        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            hitrot =
                Quaternion.LookRotation(-transform.position,
                    colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x,
                UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }

        // KiBlastStun is not gated by invulnerability. It chips one resistance and applies half
        // the normal knockback.
        if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
        {
            resistencia -= 1;
            hits += 1;
            movetoback = movetobackcooldown[0] / 2;
        }

        if (invuneravel == 0)
        {
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
            {
                // control is set false and then true within the same call, so the net result is
                // control true.
                control = false;
                vida -= 1;
                hits += 1;
                GetComponent<EnemyAnimatorAdventure>().hit1 = true;
                control = true;
                // Costs four resistance in a single hit, the largest stagger damage here alongside
                // ImpulseEspecial.
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
                var slidesmoke = Instantiate(groundSmokeSlide, transform.position,
                    transform.rotation);
                slidesmoke.transform.parent = transform;
            }

            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
            {
                resistencia -= 1;
                vida -= 1;
                hits += 1;
                GetComponent<EnemyAnimatorAdventure>().hit = true;
                movetoback = movetobackcooldown[0];
            }

            // ImpulseEspecial ignores Berserker and the escape. It cancels every running attack
            // and the berserk state, and uses the longer knockback from index 1.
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
                hits += 1;
                GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }

        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }

    /// <summary>
    /// Starts the combo lunge that FixedUpdate drives. inattacktimer matches combotimer, which
    /// blocks new wind-ups and player-facing for the combo window.
    /// </summary>
    public virtual void Combo()
    {
        antecipationaction = 2;
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// Four punch effects are each shown for 0.1 seconds after a 0.1-second gap, so punchseffects
    /// needs at least four entries. The sequence takes 0.8 seconds, then 0.5 more before the attack
    /// flags clear.
    /// </summary>
    public virtual System.Collections.IEnumerator Punchs()
    {
        // Zeroing combotimer before the first yield ends FixedUpdate's lunge on the same tick this
        // coroutine starts.
        combotimer = 0;
        GetComponent<EnemyAnimatorAdventure>().combo = true;
        int randanim;
        randanim = default;
        int r;
        if (control && invuneravel == 0)
        {
            // The combo hit object is spawned only while the boss has control and is not
            // invulnerable. It is parented so it follows the boss.
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }

        r = 0;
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
            UnityEngine.Debug.Log(randanim);
            r += 1;
        }

        speedbody.active = true;
        // Re-rolls the next attack before the final pause. This can also change which range rule
        // applies.
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimatorAdventure>().combo = false;
        wait = 0;
    }

    /// <summary>
    /// kiblasttimer and inattacktimer both run for kiblastcooldown, and the blast spawns when that
    /// time is up. FixedUpdate clears atacando when kiblasttimer expires.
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
    /// The boss stays berserk for Berserkercooldown, which blocks most hits. The special object
    /// spawns after 1 second, and the move ends especialcooldown seconds after it started.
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
    /// The extra second of anticipation covers the 1-second pause. After it, setting dashtimer
    /// hands the dash to FixedUpdate's dash lunge.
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
    /// Finishes a dash: dashtimer is zeroed at once, the power-punch object spawns, and after 0.5
    /// seconds the attack state and latch are cleared and a new attack is rolled.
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
    /// Relies on myTransform, which FixedUpdate assigns before calling this. The call counter keeps
    /// esfera to a single spawn while Destroy removes the object after one second.
    /// </summary>
    public virtual void MenosVida()
    {
        if (call == 0)
            Instantiate(esfera, myTransform.position, esfera.transform.rotation);
        call += 1;
        Destroy(this.gameObject, 1);
    }
}
