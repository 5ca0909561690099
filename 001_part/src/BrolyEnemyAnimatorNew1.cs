/*
 * Drives one AI fighter on the fixed physics step. It wanders, closes in, winds up and fires one
 * of four attacks, takes hits from named trigger volumes, is stunned when its resistance drops
 * below zero, and falls out after entering a dead zone. Nearly all behavior is float countdowns
 * held in fields: FixedUpdate decrements and clamps them, while the attack coroutines and
 * OnTriggerEnter set them. For the combo and dash timers, a value pushed below zero is the signal
 * to finish the action. randomattack selects the attack (0 combo, 1 ki blast, 2 dash, 3 special)
 * and is rerolled when an attack ends, and several timers and hit flags are shared with an
 * EnemyAnimator component on the same object.
 */
using System;
using UnityEngine;

[Serializable]
public class BrolyEnemyAnimatorNew1 : MonoBehaviour
{
    /// <summary>
    /// While false the fighter neither moves on its own nor picks attacks, and FixedUpdate zeroes
    /// the attack timers. Start holds it false for two seconds, and stun, falling, death and an
    /// ImpulsePunch hit also clear it.
    /// </summary>
    public bool control;

    /// <summary>
    /// Set when a windup starts or when evasion picks a combo. It is cleared when an attack
    /// finishes, while invulnerable, when the player leaves range, or when the ki blast, special or
    /// slide timers run out; while true, wandering and approaching stop.
    /// </summary>
    public bool atacando;

    /// <summary>
    /// Hit points. Each Impulse hit takes one, and at zero or below FixedUpdate marks the fighter
    /// destroyed.
    /// </summary>
    public int vida;

    public Transform Player;

    public Transform myTransform;

    public Animator anim;

    /// <summary>
    /// Seconds of invulnerability left after a stun. While above zero the Impulse hits are ignored,
    /// atacando is forced off and the combo and dash chases pause; Berserker holds it at zero.
    /// </summary>
    public float invuneravel;

    public float invunecooldown;

    /// <summary>
    /// Stun meter, refilled from resistenciavalue. It must go below zero to stun: with
    /// resistenciavalue 4, one ImpulsePunch leaves 0 and no stun, and a further KiBlastStun makes
    /// it -1, which stuns.
    /// </summary>
    public int resistencia;

    public int resistenciavalue;

    /// <summary>
    /// Stun countdown. While positive, control stays off and dist is not remeasured.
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
    /// Lock set by Combo, Kiblast, Especial and Dash to the length of that attack. While nonzero no
    /// new windup starts, and the fighter neither walks nor turns to face the player.
    /// </summary>
    public float inattacktimer;

    /// <summary>
    /// Seconds left in the combo chase. A negative value triggers Punchs in FixedUpdate, so code
    /// sets it to -0.1 to end the chase at once.
    /// </summary>
    public float combotimer;

    public float combocooldown;

    public GameObject comboObj;

    /// <summary>
    /// Seconds left in the dash chase; a negative value triggers AttackPunch in the same way as
    /// combotimer.
    /// </summary>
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
    /// Knockback seconds left. While positive the fighter slides backward at movetobackforce, and
    /// when it runs out the EnemyAnimator hit flags are cleared.
    /// </summary>
    public float movetoback;

    /// <summary>
    /// Knockback lengths. Index 0 serves punch and ki blast hits (halved for KiBlastStun) and index
    /// 1 serves ImpulseEspecial, so at least two entries are needed.
    /// </summary>
    public float[] movetobackcooldown;

    public float movetobackforce;

    /// <summary>
    /// Cooldown after touching a Fire trigger. While nonzero a further Fire contact does not turn
    /// the fighter, and it does not turn toward the player.
    /// </summary>
    public float rodaraocolidirTime;

    public float rodaraocolidirCooldown;

    public float atacipationactiontime;

    /// <summary>
    /// Windup length indexed by randomattack, so it needs entries for indices 0 to 3.
    /// </summary>
    public float[] atacipationactioncooldown;

    /// <summary>
    /// Latch set to 1 once a windup starts, so the windup is not restarted on every step while the
    /// player stays in range. Attacks and leaving range reset it to 0.
    /// </summary>
    public int wait;

    public float waitreturn;

    /// <summary>
    /// Freeze countdown set at the start of Kiblast, Especial, Dash and AttackPunch. While above
    /// zero, movement, evasion and attack choice are skipped.
    /// </summary>
    public float antecipationaction;

    public float antecipationactioncooldown;

    public float scapetimer;

    public float scapecooldown;

    public float jumpbacktimer;

    public float jumpbackcooldown;

    /// <summary>
    /// While positive, and combotimer or dashtimer is zero, pushes forward at slide*5 units per
    /// second, so the push fades as it counts down: 0.4 starts at 2 units per second.
    /// </summary>
    public float slide;

    public float slidecooldown;

    /// <summary>
    /// Seconds of immunity started by Dash and Especial. While positive, invuneravel is held at 0
    /// and KiBlastStun, ImpulsePunch and ImpulseKiblast do nothing; ImpulseEspecial still lands and
    /// ends it.
    /// </summary>
    public float Berserker;

    public float Berserkercooldown;

    public bool destroyed;

    public GameObject destroyedObj;

    /// <summary>
    /// Distance to the player, measured only while no stun countdown runs; set to 0 once destroyed.
    /// </summary>
    public float dist;

    /// <summary>
    /// For randomattack 0 or 1 the fighter turns to face the player inside distMax.
    /// </summary>
    public float distMax;

    /// <summary>
    /// For randomattack 0 or 1 a windup starts inside distMin. For 2 or 3, coming inside distMin
    /// triggers evasion instead, and walking continues outside it.
    /// </summary>
    public float distMin;

    /// <summary>
    /// 0 combo, 1 ki blast, 2 dash, 3 special; Range(0, 4) on ints never returns 4.
    /// </summary>
    public int randomattack;

    public LayerMask layermask;

    /// <summary>
    /// A 5 degree turn about world up, applied between successive rays of the combo and dash fans.
    /// </summary>
    public Quaternion stepAngle;

    public Vector3 InitialRotaion;

    /// <summary>
    /// Escape target, 50 units ahead on the random heading chosen when a stun ends; evasion choice
    /// 0 reuses whatever value is already here.
    /// </summary>
    public Vector3 poss;

    /// <summary>
    /// Wander target, replaced once the fighter is within 10 units of it.
    /// </summary>
    public Vector3 pointtomove;

    public float disttopoint;

    public float rot;

    public Vector3 posplayer;

    public float newdist;

    public GameObject[] punchseffects;

    public GameObject speedbody;

    /// <summary>
    /// Copy of the saved defeat count, reread from PlayerPrefs every step and written back plus one
    /// when this fighter enters a DeadZone.
    /// </summary>
    public int inimigosmortos;

    /// <summary>
    /// Nonzero while one trigger's hit is being handled. Every hit check requires 0, so a single
    /// entry applies at most one hit.
    /// </summary>
    public int hits;

    /// <summary>
    /// Set on entering a DeadZone. It turns off the ground pinning and upright correction and plays
    /// the fall.
    /// </summary>
    public bool caindo;

    public Vector3 caindoRotation;

    /// <summary>
    /// 0 before the fall, then 1 for a forward fall (no knockback running) or 2 for a backward
    /// fall; the first value picked is kept for the rest of the fall.
    /// </summary>
    public int caidoDirection;

    public BrolyEnemyAnimatorNew1()
    {
        stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
    }

    /// <summary>
    /// Unity runs Start as a coroutine: fields are set at once and control turns on after two
    /// seconds. The player must be tagged "Player". pointtomove starts within 15 units of the
    /// player on x and z, so a player at z = 10 gives z between -5 and 25.
    /// </summary>
    public virtual System.Collections.IEnumerator Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
        pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        control = false;
        yield return new WaitForSeconds(2f);
        control = true;
    }

    public virtual void FixedUpdate()
    {
        bool trueValue = true;
        // Slots 1 to 10 of EnemyAnimator.timers are written, so that array needs at least 11
        // elements; slots 8 and 9 both receive movetoback.
        GetComponent<EnemyAnimator>().timers[1] = combotimer;
        GetComponent<EnemyAnimator>().timers[2] = dashtimer;
        GetComponent<EnemyAnimator>().timers[3] = kiblasttimer;
        GetComponent<EnemyAnimator>().timers[4] = especialtimer;
        GetComponent<EnemyAnimator>().timers[5] = scapetimer;
        GetComponent<EnemyAnimator>().timers[6] = recomporresisttimer;
        GetComponent<EnemyAnimator>().timers[7] = dist;
        GetComponent<EnemyAnimator>().timers[8] = movetoback;
        GetComponent<EnemyAnimator>().timers[9] = movetoback;
        GetComponent<EnemyAnimator>().timers[10] = jumpbacktimer;
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        // Attack timers are cleared and the attacking flag released while control is off (spawn
        // delay, stun, falling), so queued attacks are dropped. jumpbacktimer is not cleared here.
        if (!control)
        {
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            scapetimer = 0;
            kiblasttimer = 0;
            atacando = false;
        }

        myTransform = transform;
        // Measured from the position before this step's moves.
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);
        float fallAngleForward;
        float fallAngleBack;
        Vector3 rayDirection;
        RaycastHit hitInfo;
        int comboHit;
        int comboRayIndex;
        int dashHit;
        int dashRayIndex;
        Quaternion escapeRotation;
        Quaternion wanderRotation;
        int evadeCount;
        int evadeChoice;
        Quaternion approachRotation = default;
        Quaternion lookRotationNear = default;
        Quaternion lookRotationFar = default;
        Quaternion lookRotationAnticipation = default;
        float groundHeight;
        Vector3 groundPosition;
        int zeroZ;
        Quaternion rotationNoZ;
        int zeroX;
        Quaternion rotationNoX;
        float fallX;
        Vector3 fallEuler;
        float backFallX;
        Vector3 backFallEuler;
        int escapeYaw;
        Vector3 escapeEuler;
        float groundY;
        Vector3 groundedPosition;
        // While not falling, height is pinned to -1.53 on every step, undoing any vertical drift
        // from Translate.
        if (caindo == false)
        {
            groundHeight = -1.53f;
            groundPosition = transform.position;
            groundPosition.y = groundY = groundHeight;
            transform.position = groundedPosition = groundPosition;
        }
        // Unless falling, the x and z components of the rotation quaternion are zeroed, leaving
        // only y and w, a turn about the vertical axis. While falling the tilt is kept so the fall
        // can pitch the body.
        zeroZ = 0;
        rotationNoZ = transform.rotation;
        float rotationZ;
        if (!caindo) rotationNoZ.z = rotationZ = zeroZ;
        Quaternion flattenedRotationZ;
        transform.rotation = flattenedRotationZ = rotationNoZ;
        zeroX = 0;
        rotationNoX = transform.rotation;
        float rotationX;
        if (!caindo) rotationNoX.x = rotationX = zeroX;
        Quaternion flattenedRotationX;
        transform.rotation = flattenedRotationX = rotationNoX;
        // Forward fall tips toward caindoRotation.x and moves forward; backward fall tips toward
        // its negative and moves back. Direction 2 resets movetoback to 1 on every step, so the
        // knockback countdown further down never finishes during a backward fall.
        if (caindo)
        {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            if (movetoback == 0)
            {
                if (caidoDirection == 0)
                {
                    caidoDirection = 1;
                }
                if (caidoDirection == 1)
                {
                    fallAngleForward = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    fallX = fallAngleForward;
                    fallEuler = transform.eulerAngles;
                    float fallEulerX;
                    fallEuler.x = fallEulerX = fallX;
                    Vector3 newFallEuler;
                    transform.eulerAngles = newFallEuler = fallEuler;
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }
            if ((movetoback > 0 || destroyed == trueValue))
            {
                if (caidoDirection == 0)
                {
                    caidoDirection = 2;
                }
                if (caidoDirection == 2)
                {
                    movetoback = 1;
                    fallAngleBack = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    backFallX = fallAngleBack;
                    backFallEuler = transform.eulerAngles;
                    float backFallEulerX;
                    backFallEuler.x = backFallEulerX = backFallX;
                    Vector3 newBackFallEuler;
                    transform.eulerAngles = newBackFallEuler = backFallEuler;
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }

        // Both ray fans start from targetray's forward on each step, and the combo and dash loops
        // rotate this same vector in turn.
        rayDirection = targetray.forward;
        hitInfo = default;
        // MenosVida runs on every step while vida is zero or below, not just once.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }
        // Once destroyed, the fighter slides backward at movetobackforce on each step and the
        // whole behavior block below is skipped; nothing here clears destroyed.
        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }
        // The new target is a random point within 50 units of the world origin, lifted to the
        // player's height, not a point near the fighter or the player.
        if (!(disttopoint >= 10))
        {
            pointtomove = UnityEngine.Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;
        }

        if (!destroyed)
        {
            if (Player != null && recomporresisttimer == 0 && !destroyed)
                dist = Vector3.Distance(myTransform.position, Player.position);
            // A stun refills resistencia and starts the recovery countdown and the invulnerability
            // period together.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            // Control stays off for the whole stun, and dist keeps its last value because it is
            // only measured while this timer is exactly 0.
            if (!(recomporresisttimer <= 0))
            {
                recomporresisttimer = recomporresisttimer - UnityEngine.Time.deltaTime;
                control = false;
            }
            // Runs only after the recovery countdown has passed below zero. The fighter turns to a
            // random yaw and escapes toward poss, which is a point 50 units ahead of it
            // along the new facing.
            if (!(recomporresisttimer >= 0))
            {
                escapeYaw = UnityEngine.Random.Range(0, 360);
                escapeEuler = transform.eulerAngles;
                float escapeEulerY;
                escapeEuler.y = escapeEulerY = escapeYaw;
                Vector3 newEscapeEuler;
                transform.eulerAngles = newEscapeEuler = escapeEuler;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }
            // Countdowns here follow one pattern: subtract while positive, then clamp to 0 in the
            // same step once below, so a timer never stays negative into the next step.
            if (!(invuneravel <= 0))
            {
                atacando = false;
                invuneravel = invuneravel - UnityEngine.Time.deltaTime;
            }
            if (!(invuneravel >= 0))
            {
                invuneravel = 0;
            }

            if (control)
            {
                // These two countdowns advance only while control is on, so a stun pauses them.
                if (!(antecipationaction <= 0))
                {
                    antecipationaction = antecipationaction - UnityEngine.Time.deltaTime;
                }
                if (!(antecipationaction >= 0))
                {
                    antecipationaction = 0;
                }
                if (!(inattacktimer <= 0))
                {
                    inattacktimer = inattacktimer - UnityEngine.Time.deltaTime;
                }
                if (!(inattacktimer >= 0))
                {
                    inattacktimer = 0;
                }
                // Combo chase: walks forward and sweeps eleven 1-unit rays from targetray, each 5
                // degrees further about the up axis, covering 0 to 50 degrees. The first ray that
                // hits layermask starts Punchs, which zeroes combotimer, and the sweep stops
                // rotating.
                if ((invuneravel == 0 && !(combotimer <= 0)))
                {
                    combotimer = combotimer - UnityEngine.Time.deltaTime;
                    comboHit = 0;
                    if (Player != null)
                        posplayer = Player.position;
                    // If Player is gone, posplayer keeps its last value.
                    newdist = Vector3.Distance(transform.position, posplayer);
                    if (comboHit == 0)
                        transform.Translate(Vector3.forward * UnityEngine.Time.deltaTime * speed);

                    for (comboRayIndex = 0; comboRayIndex < 11; comboRayIndex++)
                    {
                        Debug.DrawRay(targetray.position, rayDirection * 1, Color.yellow);
                        if (comboHit == 0)
                        {
                            if (Physics.Raycast(targetray.position, rayDirection, out hitInfo, 1, layermask))
                            {
                                StartCoroutine(Punchs());
                                comboHit = 1;
                            }
                            rayDirection = stepAngle * rayDirection;
                        }
                    }
                    // Within 2 units with no ray hit, combotimer is forced to -0.1 so the check
                    // just below fires Punchs in this same step.
                    if ((comboHit == 0 && !(newdist >= 2)))
                    {
                        combotimer = -0.1f;
                        comboHit = 1;
                    }
                }
                // Also fires when the chase simply runs out, so a timed-out combo still ends in
                // Punchs. Resetting wait lets a new windup start later.
                if (!(combotimer >= 0))
                {
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }
                if (!(kiblasttimer <= 0))
                {
                    kiblasttimer = kiblasttimer - UnityEngine.Time.deltaTime;
                }
                if (!(kiblasttimer >= 0))
                {
                    atacando = false;
                    kiblasttimer = 0;
                }
                // Dash chase works like the combo chase but at dashspeed with rays of length
                // raydist, and a hit starts AttackPunch. The direction keeps turning after a hit
                // and continues from wherever the combo loop left it this step.
                if ((invuneravel == 0 && !(dashtimer <= 0)))
                {
                    dasheffectobj.active = true;
                    dashtimer = dashtimer - UnityEngine.Time.deltaTime;
                    transform.Translate(Vector3.forward * UnityEngine.Time.deltaTime * dashspeed);
                    dashHit = 0;
                    if (Player != null)
                        posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);

                    for (dashRayIndex = 0; dashRayIndex < 11; dashRayIndex++)
                    {
                        Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
                        if (dashHit == 0 && Physics.Raycast(targetray.position, rayDirection, out hitInfo, raydist, layermask))
                        {
                            StartCoroutine(AttackPunch());
                            dashHit = 1;
                        }
                        rayDirection = stepAngle * rayDirection;
                    }
                    if ((dashHit == 0 && !(newdist >= 2)))
                    {
                        dashtimer = -0.1f;
                        dashHit = 1;
                    }
                }
                // On timeout or a forced -0.1, hides the trail and starts AttackPunch.
                if (!(dashtimer >= 0))
                {
                    dasheffectobj.active = false;
                    wait = 0;
                    StartCoroutine(AttackPunch());
                    dashtimer = 0;
                }
                if (!(especialtimer <= 0))
                {
                    especialtimer = especialtimer - UnityEngine.Time.deltaTime;
                }
                if (!(especialtimer >= 0))
                {
                    atacando = false;
                    especialtimer = 0;
                }
                if (!(rodaraocolidirTime <= 0))
                {
                    rodaraocolidirTime = rodaraocolidirTime - UnityEngine.Time.deltaTime;
                }
                if (!(rodaraocolidirTime >= 0))
                {
                    rodaraocolidirTime = 0;
                }
                if (!(Berserker <= 0))
                {
                    invuneravel = 0;
                    Berserker = Berserker - UnityEngine.Time.deltaTime;
                }
                if (!(Berserker >= 0))
                {
                    Berserker = 0;
                }
                // Escape runs only while every other action timer is idle. It moves at dashspeed
                // and turns toward poss at a slow Slerp rate of deltaTime per step.
                if (!(scapetimer <= 0) && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
                {
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * UnityEngine.Time.deltaTime * dashspeed);
                    escapeRotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * UnityEngine.Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, escapeRotation, UnityEngine.Time.deltaTime);
                    scapetimer = scapetimer - UnityEngine.Time.deltaTime;
                }
                if (!(scapetimer >= 0))
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }
                // Leaving the square from -25 to 25 on x or z cancels the jump-back, so backing up
                // stops at that boundary.
                if (!(transform.position.x <= 25))
                {
                    jumpbacktimer = 0;
                }
                if (!(transform.position.z <= 25))
                {
                    jumpbacktimer = 0;
                }
                if (!(transform.position.x >= -25))
                {
                    jumpbacktimer = 0;
                }
                if (!(transform.position.z >= -25))
                {
                    jumpbacktimer = 0;
                }

                // Jump-back moves the fighter straight backward at speed until its timer runs out.
                if (!(jumpbacktimer <= 0))
                {
                    jumpbacktimer = jumpbacktimer - UnityEngine.Time.deltaTime;
                    transform.Translate(-Vector3.forward * UnityEngine.Time.deltaTime * speed);
                }
                if (!(jumpbacktimer >= 0))
                {
                    jumpbacktimer = 0;
                }
                if (!(slide <= 0))
                {
                    if (combotimer == 0 || dashtimer == 0)
                    {
                        transform.Translate(Vector3.forward * UnityEngine.Time.deltaTime * slide * 5);
                        slide = slide - UnityEngine.Time.deltaTime;
                    }
                }
                // When the slide runs out it also clears atacando.
                if (!(slide >= 0))
                {
                    slide = 0;
                    atacando = false;
                }
            }
            // When not attacking, a finished windup with the wait latch still set clears the latch
            // so a new windup can start, and negative windup time is clamped to 0. This runs even
            // while control is off.
            if (!atacando)
            {
                if (!(atacipationactiontime > 0) && wait > 0)
                {
                    atacipationactiontime = 0;
                    wait = 0;
                }
                if (!(atacipationactiontime > 0))
                {
                    atacipationactiontime = 0;
                }
            }

            if (!(movetoback <= 0))
            {
                movetoback = movetoback - UnityEngine.Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * UnityEngine.Time.deltaTime);
            }
            // The end of knockback clears all three EnemyAnimator hit flags set by OnTriggerEnter.
            if (!(movetoback >= 0))
            {
                movetoback = 0;
                GetComponent<EnemyAnimator>().hit = false;
                GetComponent<EnemyAnimator>().hit1 = false;
                GetComponent<EnemyAnimator>().hitImpact = false;
            }

            if ((control && antecipationaction == 0))
            {
                // randomattack 0 or 1: farther than distMin and fully idle, the fighter walks
                // forward while turning toward pointtomove at rate rot.
                if ((randomattack == 0 || randomattack == 1) && !atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0)
                {
                    transform.Translate(Vector3.forward * speed * UnityEngine.Time.deltaTime);
                    wanderRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * UnityEngine.Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, wanderRotation, rot * UnityEngine.Time.deltaTime);
                }
                if ((randomattack == 2 || randomattack == 3))
                {
                    // randomattack 2 or 3: closer than distMin and fully idle, one of three
                    // evasions is picked at random: escape toward poss, jump back, or an immediate
                    // combo with atacando set. evadeCount is set to 0 just before its check, so a
                    // new draw happens on each step the conditions hold, until the chosen action
                    // sets a timer that fails them.
                    if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0)
                    {
                        evadeCount = 0;
                        if ((evadeCount == 0))
                        {
                            evadeChoice = UnityEngine.Random.Range(0, 3);
                            Debug.Log(evadeChoice);
                            if (evadeChoice == 0)
                                scapetimer = scapecooldown;
                            if (evadeChoice == 1)
                                jumpbacktimer = jumpbackcooldown;
                            if (evadeChoice == 2)
                            {
                                atacando = true;
                                Combo();
                            }
                            evadeCount += 1;
                            Debug.Log(evadeCount);
                        }
                    }
                    // Otherwise walks toward pointtomove like the 0/1 branch, but also waits out a
                    // jump-back.
                    if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * UnityEngine.Time.deltaTime);
                        approachRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * UnityEngine.Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, approachRotation, rot * UnityEngine.Time.deltaTime);
                    }
                }
            }

            if (control && antecipationaction == 0)
            {
                if (invuneravel == 0 && scapetimer == 0)
                {
                    // randomattack 0 or 1: inside distMin a windup of
                    // atacipationactioncooldown[randomattack] starts once, guarded by the wait
                    // latch. Being outside distMin cancels both the latch and atacando.
                    if (atacipationactiontime == 0 && (randomattack == 0 || randomattack == 1))
                    {
                        if (!(dist >= distMin))
                        {
                            Debug.Log("area1");
                            if (inattacktimer == 0)
                            {
                                if ((wait == 0))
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
                    }

                    // randomattack 2 or 3 uses a band instead: dist strictly between 15 and 20.
                    if (atacipationactiontime == 0 && (randomattack == 2 || randomattack == 3))
                    {
                        if (!(dist <= 15) && !(dist >= 20))
                        {
                            Debug.Log("area1");
                            if (inattacktimer == 0)
                            {
                                if ((wait == 0))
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
                    }
                    // Fires on the step after the windup drops below zero, because the countdown
                    // below runs after this check. Each attack requires all other action timers to
                    // be idle, and the windup is cleared even if none fired.
                    if (atacando && !(atacipationactiontime >= 0))
                    {
                        if (randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
                            Combo();
                        if (randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
                            StartCoroutine(Kiblast());
                        if (randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
                            StartCoroutine(Dash());
                        if (randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
                            StartCoroutine(Especial());
                        atacipationactiontime = 0;
                    }
                }
                if (!(atacipationactiontime <= 0))
                {
                    atacipationactiontime = atacipationactiontime - UnityEngine.Time.deltaTime;
                }
            }

            if (control)
            {
                // Turns to face the player only while idle: within distMax for attacks 0 and 1,
                // within 20 for 2 and 3.
                if ((randomattack == 0 || randomattack == 1))
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax))
                    {
                        if (Player != null)
                            lookRotationNear = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * UnityEngine.Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotationNear, rotspeed * UnityEngine.Time.deltaTime);
                    }

                if ((randomattack == 2 || randomattack == 3))
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20))
                    {
                        if (Player != null)
                            lookRotationFar = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * UnityEngine.Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotationFar, rotspeed * UnityEngine.Time.deltaTime);
                    }

                // Also turns toward the player while a windup counts down but atacando has already
                // been cleared by another timer.
                if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && !(atacipationactiontime <= 0))
                {
                    if (Player != null)
                        lookRotationAnticipation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * UnityEngine.Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotationAnticipation, rotspeed * UnityEngine.Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// Unity runs this as a coroutine. hits blocks further hits until the 0.05 s wait at the end of
    /// the trigger that set it, or about 1.05 s after an ImpulsePunch because of its inner wait.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // The reset at the end compares against this value, so it only undoes an increment made by
        // this call.
        int hitsAtEntry = hits;
        // caindo makes the defeat count and save happen once, even if the dead zone is touched
        // again before the object is destroyed a second later.
        if (colliderTrigger.gameObject.tag == "DeadZone" && !caindo)
        {
            hits++;
            inimigosmortos++;
            PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
            caindo = true;
            Destroy(gameObject, 1f);
        }
        // A Fire contact turns the fighter to a random yaw within 50 degrees either side of
        // hitrot's yaw. hitrot looks along -transform.position, from the fighter toward the world
        // origin, and the cooldown stops repeats.
        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }
        // KiBlastStun is not blocked by invulnerability, and costs only one resistance plus half
        // the index 0 knockback.
        if (Berserker == 0 && scapetimer == 0 && (hits == 0) && colliderTrigger.gameObject.name == "KiBlastStun")
        {
            resistencia -= 1;
            hits++;
            movetoback = movetobackcooldown[0] / 2;
        }
        if (invuneravel == 0)
        {
            // ImpulsePunch turns control off for one second. The resistance cost and knockback
            // land only after that wait, and hits stays raised through it.
            if (Berserker == 0 && scapetimer == 0 && (hits == 0) && colliderTrigger.gameObject.name == "ImpulsePunch")
            {
                control = false;
                vida -= 1;
                hits++;
                GetComponent<EnemyAnimator>().hit1 = true;
                yield return new WaitForSeconds(1);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }
            if (Berserker == 0 && scapetimer == 0 && (hits == 0) && colliderTrigger.gameObject.name == "ImpulseKiblast")
            {
                resistencia -= 1;
                vida -= 1;
                hits++;
                GetComponent<EnemyAnimator>().hit = true;
                movetoback = movetobackcooldown[0];
            }
            // ImpulseEspecial ignores Berserker and escape, cancels every action timer and
            // Berserker, and uses the longer index 1 knockback.
            if ((hits == 0) && colliderTrigger.gameObject.name == "ImpulseEspecial")
            {
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;
                scapetimer = 0;
                dasheffectobj.active = false;
                Berserker = 0;
                atacando = false;
                resistencia -= 4;
                vida -= 1;
                hits++;
                GetComponent<EnemyAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }
        // The short wait keeps hits raised, so other triggers entered meanwhile apply nothing.
        yield return new WaitForSeconds(0.05f);
        if (hits > hitsAtEntry) hits = 0;
    }

    /// <summary>
    /// Starts the combo chase in FixedUpdate and locks out new windups for the same combocooldown
    /// seconds.
    /// </summary>
    public virtual void Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// combotimer is zeroed before the first wait, so the chase stops in the step that started
    /// this. comboObj is spawned as a child only if control is on and the fighter is not
    /// invulnerable.
    /// </summary>
    public virtual System.Collections.IEnumerator Punchs()
    {
        combotimer = 0;
        GetComponent<EnemyAnimator>().combo = true;
        int randanim;
        randanim = default;
        if ((control && (invuneravel == 0)))
        {
            GameObject combo = GameObject.Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        // Shows punchseffects 0 to 3 in turn, each after a 0.1 s delay and for 0.1 s, so four
        // entries are needed. After 0.8 s the attack is rerolled, and 0.5 s later, 1.3 s in all,
        // the fighter is free to act.
        int r = 0;
        while ((r < 4))
        {
            speedbody.active = false;
            if ((r == 0))
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].active = true;
            }
            if ((r == 1))
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].active = true;
            }
            if ((r == 2))
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].active = true;
            }
            if ((r == 3))
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].active = true;
            }
            yield return new WaitForSeconds(0.1f);
            punchseffects[r].active = false;
            Debug.Log(randanim);
            r += 1;
        }
        speedbody.active = true;
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimator>().combo = false;
        wait = 0;
    }

    /// <summary>
    /// Freezes movement, locks attacks for kiblastcooldown and spawns kiblastObj at target after
    /// that delay if still in control and not invulnerable. With kiblastcooldown 1.5 the shot
    /// leaves at 1.5 s, about when kiblasttimer runs out and clears atacando, if control stayed on.
    /// </summary>
    public virtual System.Collections.IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if ((control && invuneravel == 0))
            GameObject.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Berserker immunity begins immediately. especialObjAnim[0] is shown for one second, then
    /// especialObj is spawned if still in control and not invulnerable.
    /// </summary>
    public virtual System.Collections.IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimator>().especial = true;
        especialObjAnim[0].active = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if ((control && invuneravel == 0))
            GameObject.Instantiate(especialObj, target.transform.position, target.transform.rotation);
        especialObjAnim[0].active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
        GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// Freezes for one second of windup, then sets Berserker and dashtimer so the dash chase in
    /// FixedUpdate starts.
    /// </summary>
    public virtual System.Collections.IEnumerator Dash()
    {
        antecipationaction = antecipationactioncooldown;
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Zeroes dashtimer at once to end the chase and spawns dashObj. After 0.5 s it clears the
    /// windup, latch, flags and trail and rerolls the attack.
    /// </summary>
    public virtual System.Collections.IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimator>().powerPunch = true;
        if ((control && invuneravel == 0))
            GameObject.Instantiate(dashObj, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds(0.5f);
        GetComponent<EnemyAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }

    /// <summary>
    /// Has no body; FixedUpdate calls it on every step while vida is zero or below.
    /// </summary>
    public virtual void MenosVida()
    {
    }

    public virtual void Main()
    {
    }
}
