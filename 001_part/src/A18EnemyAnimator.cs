/*
 * Drives one enemy through wandering, wind-up, attack, knockback, stagger recovery and escape,
 * using float timers that FixedUpdate counts down. FixedUpdate reads these timers and distances
 * and starts the attack coroutines Combo, Kiblast, Dash and Especial. During the charge phases
 * that Combo and Dash open, it fires Punchs or AttackPunch when a ray fan hits or the player is
 * within 2 units. OnTriggerEnter lowers vida and resistencia and starts knockback, and a negative
 * resistencia starts a recovery that ends in an escape on a random heading. Animation flags and a
 * copy of the timers go to the sibling EnemyAnimator component, and the kill count is kept in
 * PlayerPrefs under "InimigosMortos".
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[System.Serializable]
public class A18EnemyAnimator : MonoBehaviour
{
    /// <summary>
    /// Gates movement, timers and attack decisions; it is false for 2 s after Start, during
    /// recovery, after death and during the ImpulsePunch stun.
    /// </summary>
    public bool control;
    /// <summary>
    /// Set when an attack is armed or Combo is chosen; while true the enemy does not wander.
    /// Coroutines, invulnerability and finished timers clear it.
    /// </summary>
    public bool atacando;
    /// <summary>
    /// Health. ImpulsePunch, ImpulseKiblast and ImpulseEspecial each take 1, and at zero or below
    /// the enemy becomes destroyed.
    /// </summary>
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Invulnerability countdown in seconds, set to invunecooldown when recovery starts; while
    /// above 0 no charge runs and no attack arms. Berserker forces it back to 0.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Stagger pool refilled from resistenciavalue; hits subtract 1 or 4, and going below zero
    /// starts recovery.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    /// <summary>
    /// Recovery countdown; while positive, control is held false and dist is not refreshed.
    /// </summary>
    public float recomporresisttimer;
    public float resistenciacooldown;
    public float speed;
    public float rotspeed;
    public float dashspeed;
    /// <summary>
    /// Spawn position and rotation for the combo, ki blast, special and dash-punch objects.
    /// </summary>
    public GameObject target;
    /// <summary>
    /// Origin of the ray fans, whose first ray follows its forward.
    /// </summary>
    public Transform targetray;
    public float raydist;
    /// <summary>
    /// Set to the length of the running attack; while above 0 it blocks wandering, arming and
    /// turning toward the player.
    /// </summary>
    public float inattacktimer;
    /// <summary>
    /// Above 0 means the combo charge is running; below 0 means Punchs fires on this step.
    /// </summary>
    public float combotimer;
    public float combocooldown;
    public GameObject comboObj;
    /// <summary>
    /// Above 0 means the dash charge is running; below 0 means AttackPunch fires on this step.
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
    /// <summary>
    /// Knockback countdown set by OnTriggerEnter; FixedUpdate backs the enemy away while it runs.
    /// </summary>
    public float movetoback;
    /// <summary>
    /// Indexed with 0 and 1 in OnTriggerEnter, so it needs at least two entries.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    /// <summary>
    /// Set after a Fire contact; while above 0 it blocks another Fire turn and turning toward the
    /// player.
    /// </summary>
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    public float atacipationactiontime;
    /// <summary>
    /// Indexed by randomattack (0 to 3), so it needs at least four entries.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// 0 lets the arming block start a wind-up; it is set to 1 while the player stays in range so
    /// the wind-up is not restarted.
    /// </summary>
    public int wait;
    /// <summary>
    /// Set when Kiblast, Especial, Dash or AttackPunch starts; while above 0 the movement and
    /// arming decisions are skipped.
    /// </summary>
    public float antecipationaction;
    public float antecipationactioncooldown;
    /// <summary>
    /// Escape countdown: the enemy dashes while turning toward poss.
    /// </summary>
    public float scapetimer;
    public float scapecooldown;
    /// <summary>
    /// Backing-up countdown, cut to 0 when the enemy is outside the ±25 square.
    /// </summary>
    public float jumpbacktimer;
    public float jumpbackcooldown;
    /// <summary>
    /// Forward push whose speed is five times its remaining value.
    /// </summary>
    public float slide;
    public float slidecooldown;
    /// <summary>
    /// Countdown during which invulnerability is cancelled and three of the four hit kinds are
    /// ignored.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;
    public bool destroyed;
    public GameObject destroyedObj;
    /// <summary>
    /// Distance to the player, kept from the start of recovery until it ends, and 0 once destroyed.
    /// </summary>
    public float dist;
    public float distMax;
    public float distMin;
    /// <summary>
    /// 0 combo, 1 ki blast, 2 dash, 3 special. Types 0 and 1 arm inside distMin; types 2 and 3 arm
    /// between 15 and 20 units and evade when closer than distMin.
    /// </summary>
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// With 11 rays each turned 5° about the vertical axis, a fan spans 0° to 50° to one side of
    /// targetray's forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    public Vector3 InitialRotaion;
    public Vector3 poss;
    /// <summary>
    /// Wander target; a new one is drawn once the enemy is within 10 units of it.
    /// </summary>
    public Vector3 pointtomove;
    public float disttopoint;
    public float rot;
    public Vector3 posplayer;
    public float newdist;
    public GameObject[] punchseffects;
    public GameObject speedbody;
    /// <summary>
    /// Local copy of the PlayerPrefs kill count, re-read every step.
    /// </summary>
    public int inimigosmortos;
    public int hits;
    /// <summary>
    /// Makes sure a DeadZone kill is counted once, even if the trigger is entered again before
    /// Destroy removes the object.
    /// </summary>
    private bool deadZoneCounted;

    public virtual System.Collections.IEnumerator Start()
    {
        // Needs an object tagged "Player" when Start runs; its position also seeds the first
        // wander point.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        // Random.Range with int arguments excludes the maximum, so the starting yaw is a whole
        // degree from 0 to 359.
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        // Integer range 0 to 3 picks the first attack type, which the launch block in FixedUpdate
        // maps to Combo, Kiblast, Dash or Especial.
        randomattack = Random.Range(0, 4);
        // The first wander target lies within 15 units of the player on x and z; later targets are
        // drawn around the world origin.
        pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y,
            Random.Range(Player.position.z - 15, Player.position.z + 15));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        control = false;
        // For these 2 s, FixedUpdate zeroes the attack timers and skips every movement and attack
        // decision.
        yield return new WaitForSeconds(2);
        control = true;
    }

    public virtual void FixedUpdate()
    {
        // Copies the timers into EnemyAnimator.timers every physics step. Indexes 8 and 9 both
        // receive movetoback, so the array needs at least 11 entries.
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
        // Keeps the local count current, so the increment in OnTriggerEnter adds to counts saved
        // by other instances.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

        // Cancels any running attack phase while out of control, so a stun or recovery also ends a
        // charge, escape or ki blast.
        if (control == false)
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
        // Pins the enemy to a fixed ground height every step, so no translation below can lift or
        // sink it.
        var groundHeight = -1.53f;
        var position = transform.position;
        position.y = groundHeight;
        transform.position = position;
        // Zeroes the x and z components of the rotation quaternion (not Euler angles), applying
        // each in turn. This flattens the tilt that the look rotations below pick up from targets
        // at another height.
        var currentRotation = transform.rotation;
        currentRotation.z = 0;
        transform.rotation = currentRotation;
        currentRotation = transform.rotation;
        currentRotation.x = 0;
        transform.rotation = currentRotation;
        // The combo fan and the dash fan both rotate this same variable.
        var rayDirection = targetray.forward;
        var hit = new RaycastHit();

        // Runs on every step while vida is at or below zero, not just the first.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }

        // A destroyed enemy loses control and slides backward at movetobackforce; the zeroed dist
        // reaches EnemyAnimator through timers[7].
        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }

        // A new target is drawn inside a 50-unit sphere around the world origin and put at the
        // player's height.
        if (disttopoint < 10)
        {
            pointtomove = Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;
        }

        if (destroyed == false)
        {
            if (Player != null)
            {
                // Outside recovery dist is refreshed, so during recovery the range checks keep the
                // distance from the moment it began.
                if (recomporresisttimer == 0)
                {
                    if (destroyed == false)
                    {
                        dist = Vector3.Distance(myTransform.position, Player.position);
                    }
                }
            }

            // Only a negative pool starts recovery. With resistenciavalue 4, one ImpulsePunch (−4)
            // leaves 0, and one more KiBlastStun (−1) reaches −1 and triggers it.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            // Stepping below zero from here triggers the escape branch that follows.
            if (recomporresisttimer > 0)
            {
                recomporresisttimer -= Time.deltaTime;
                control = false;
            }

            // Recovery finished: face a random heading and flee using scapetimer. poss is 50 units
            // along that heading, measured from the enemy.
            if (recomporresisttimer < 0)
            {
                var Rand = Random.Range(0, 360);

                var angles = transform.eulerAngles;
                angles.y = Rand;
                transform.eulerAngles = angles;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }

            // While this runs, atacando is cleared every step, and the charge and arming blocks
            // below, which need 0, stay idle.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            if (invuneravel < 0)
            {
                invuneravel = 0;
            }

            // Timers in this block tick only while in control. Those not zeroed by the
            // out-of-control reset hold their values through a stun or recovery.
            if (control == true)
            {
                if (antecipationaction > 0)
                {
                    antecipationaction -= Time.deltaTime;
                }

                if (antecipationaction < 0)
                {
                    antecipationaction = 0;
                }

                if (inattacktimer > 0)
                {
                    inattacktimer -= Time.deltaTime;
                }

                if (inattacktimer < 0)
                {
                    inattacktimer = 0;
                }

                // Combo charge: opened by Combo, it lasts while combotimer is positive. It ends in
                // Punchs when a ray hits, when the player is within 2 units, or when the timer
                // runs out.
                if (invuneravel == 0)
                {
                    if (combotimer > 0)
                    {
                        combotimer -= Time.deltaTime;

                        var numberOfRaycast = 0;
                        if (Player != null)
                        {
                            posplayer = Player.position;
                        }

                        newdist = Vector3.Distance(transform.position, posplayer);

                        // numberOfRaycast is still 0 here, so the enemy moves forward at speed on
                        // every charge step.
                        if (numberOfRaycast == 0)
                        {
                            transform.Translate(Vector3.forward * Time.deltaTime * speed);
                        }

                        // Casts up to 11 rays of length 1 on layermask, turning the direction 5°
                        // after each miss. The first hit starts Punchs and stops further casts and
                        // turns.
                        for (var i = 0; i < 11; i++)
                        {
                            Debug.DrawRay(targetray.position, rayDirection * 1, Color.yellow);
                            if (numberOfRaycast == 0)
                            {
                                if (Physics.Raycast(targetray.position, rayDirection, out hit, 1, layermask))
                                {
                                    // Punchs zeroes combotimer before its first yield, so the
                                    // combotimer < 0 branch below does not start a second Punchs.
                                    StartCoroutine(Punchs());
                                    numberOfRaycast = 1;
                                }

                                rayDirection = stepAngle * rayDirection;
                            }
                        }

                        // Close without a ray hit: −0.1 makes the branch below start Punchs on
                        // this same step.
                        if (numberOfRaycast == 0 && newdist < 2)
                        {
                            combotimer = -0.1f;
                            numberOfRaycast = 1;
                        }
                    }
                }

                // Also reached when the countdown itself drops below zero, so a charge that times
                // out still ends in Punchs.
                if (combotimer < 0)
                {
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }

                if (kiblasttimer > 0)
                {
                    kiblasttimer -= Time.deltaTime;
                }

                // Ki blast finished: clearing atacando lets wandering and arming resume.
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }

                // Dash charge works like the combo charge, but moves at dashspeed, uses rays of
                // length raydist and ends in AttackPunch.
                if (invuneravel == 0)
                {
                    if (dashtimer > 0)
                    {
                        dasheffectobj.active = true;
                        dashtimer -= Time.deltaTime;
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                        var numberOfRaycast = 0;
                        if (Player != null)
                        {
                            posplayer = Player.position;
                        }

                        newdist = Vector3.Distance(transform.position, posplayer);

                        for (var i = 0; i < 11; i++)
                        {
                            Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
                            if (numberOfRaycast == 0 &&
                                Physics.Raycast(targetray.position, rayDirection, out hit, raydist, layermask))
                            {
                                // AttackPunch zeroes dashtimer before its first yield, so the
                                // dashtimer < 0 branch below does not start it again.
                                StartCoroutine(AttackPunch());
                                numberOfRaycast = 1;
                            }

                            rayDirection = stepAngle * rayDirection;
                        }

                        if (numberOfRaycast == 0 && newdist < 2)
                        {
                            dashtimer = -0.1f;
                            numberOfRaycast = 1;
                        }
                    }
                }

                // Catches both the −0.1 set above and a countdown that ran out, hides the dash
                // effect and fires AttackPunch.
                if (dashtimer < 0)
                {
                    dasheffectobj.active = false;
                    wait = 0;
                    StartCoroutine(AttackPunch());
                    dashtimer = 0;
                }

                if (especialtimer > 0)
                {
                    especialtimer -= Time.deltaTime;
                }

                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                }

                if (rodaraocolidirTime > 0)
                {
                    rodaraocolidirTime -= Time.deltaTime;
                }

                if (rodaraocolidirTime < 0)
                {
                    rodaraocolidirTime = 0;
                }

                // While Berserker runs, invulnerability is cancelled every step, and
                // OnTriggerEnter ignores KiBlastStun, ImpulsePunch and ImpulseKiblast.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0)
                {
                    Berserker = 0;
                }

                // Escape moves forward at dashspeed while slerping toward poss at rate
                // Time.deltaTime, so the enemy arcs toward the point instead of snapping to it.
                if (scapetimer > 0)
                {
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    var rotation = Quaternion.LookRotation(poss - myTransform.position,
                        transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, Time.deltaTime);
                    scapetimer -= Time.deltaTime;
                }

                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }

                // Outside a 25-unit square around the origin, a jump back is cut short, so backing
                // up cannot carry the enemy further out.
                if (transform.position.x > 25)
                {
                    jumpbacktimer = 0;
                }

                if (transform.position.z > 25)
                {
                    jumpbacktimer = 0;
                }

                if (transform.position.x < -25)
                {
                    jumpbacktimer = 0;
                }

                if (transform.position.z < -25)
                {
                    jumpbacktimer = 0;
                }

                // Jump back reverses at speed until jumpbacktimer runs out.
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if (jumpbacktimer < 0)
                {
                    jumpbacktimer = 0;
                }

                // With slide 1 the push starts at 5 units/s and fades as slide decays. It is
                // skipped only while combotimer and dashtimer are both nonzero.
                if (slide > 0)
                {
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

            // This runs even without control: once idle with the wind-up spent, wait is reset so
            // the arming block can start a new wind-up.
            if (atacando == false)
            {
                if (atacipationactiontime <= 0)
                {
                    if (wait > 0)
                    {
                        atacipationactiontime = 0;
                        wait = 0;
                    }
                }
            }

            // Knockback from OnTriggerEnter backs the enemy away at movetobackforce; when it ends,
            // the three hit flags on EnemyAnimator are cleared.
            if (movetoback > 0)
            {
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }

            if (movetoback < 0)
            {
                movetoback = 0;
                GetComponent<EnemyAnimator>().hit = false;
                GetComponent<EnemyAnimator>().hit1 = false;
                GetComponent<EnemyAnimator>().hitImpact = false;
            }

            // Movement decisions, skipped while antecipationaction is running after an attack
            // starts.
            if (control == true)
            {
                if (antecipationaction == 0)
                {
                    // Types 0 and 1 walk toward the wander point while farther than distMin from
                    // the player, turning at rate rot.
                    if (randomattack == 0 || randomattack == 1)
                    {
                        if (atacando == false)
                        {
                            if (invuneravel == 0)
                            {
                                if (inattacktimer == 0)
                                {
                                    if (dist > distMin)
                                    {
                                        if (scapetimer == 0)
                                        {
                                            if (slide == 0)
                                            {
                                                transform.Translate(Vector3.forward * speed * Time.deltaTime);
                                                var rotation = Quaternion.LookRotation(pointtomove - myTransform.position,
                                                    transform.up * Time.deltaTime);
                                                transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation,
                                                    this.rot * Time.deltaTime);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Types 2 and 3 keep their distance: inside distMin they pick escape, jump
                    // back or Combo at random.
                    if (randomattack == 2 || randomattack == 3)
                    {
                        if (atacando == false)
                        {
                            if (invuneravel == 0)
                            {
                                if (inattacktimer == 0)
                                {
                                    if (dist < distMin)
                                    {
                                        if (scapetimer == 0)
                                        {
                                            if (jumpbacktimer == 0)
                                            {
                                                if (slide == 0)
                                                {
                                                    // Integer range 0 to 2; choosing 2 sets atacando,
                                                    // which stops the wander block below from also
                                                    // running this step.
                                                    var func = Random.Range(0, 3);

                                                    Debug.Log(func);

                                                    if (func == 0)
                                                    {
                                                        scapetimer = scapecooldown;
                                                    }

                                                    if (func == 1)
                                                    {
                                                        jumpbacktimer = jumpbackcooldown;
                                                    }

                                                    if (func == 2)
                                                    {
                                                        StartCoroutine(Combo());
                                                        atacando = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Beyond distMin, types 2 and 3 wander like types 0 and 1, but also wait
                        // for a jump back to finish.
                        if (atacando == false)
                        {
                            if (invuneravel == 0)
                            {
                                if (inattacktimer == 0)
                                {
                                    if (dist > distMin)
                                    {
                                        if (scapetimer == 0)
                                        {
                                            if (jumpbacktimer == 0)
                                            {
                                                if (slide == 0)
                                                {
                                                    transform.Translate(Vector3.forward * speed * Time.deltaTime);
                                                    var rotation = Quaternion.LookRotation(pointtomove - myTransform.position,
                                                        transform.up * Time.deltaTime);
                                                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation,
                                                        this.rot * Time.deltaTime);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Arming and launch: an attack arms when the player is in its range, winds up for
            // atacipationactioncooldown[randomattack] seconds, then launches.
            if (control == true)
            {
                if (antecipationaction == 0)
                {
                    if (invuneravel == 0)
                    {
                        if (scapetimer == 0)
                        {
                            if (randomattack == 0 || randomattack == 1)
                            {
                                // Types 0 and 1 arm when the player is closer than distMin.
                                if (dist < distMin)
                                {
                                    if (inattacktimer == 0)
                                    {
                                        // wait stays 1 while the player remains in range, so the
                                        // wind-up is set once. The coroutines and the reset above
                                        // set it back to 0.
                                        if (wait == 0)
                                        {
                                            atacipationactiontime = atacipationactioncooldown[randomattack];
                                            atacando = true;
                                        }

                                        wait = 1;
                                    }
                                }
                            }

                            if (randomattack == 2 || randomattack == 3)
                            {
                                // Types 2 and 3 arm only between 15 and 20 units, both bounds
                                // exclusive.
                                if (dist > 15)
                                {
                                    if (dist < 20)
                                    {
                                        if (inattacktimer == 0)
                                        {
                                            if (wait == 0)
                                            {
                                                atacipationactiontime = atacipationactioncooldown[randomattack];
                                                atacando = true;
                                            }

                                            wait = 1;
                                        }
                                    }
                                }
                            }

                            // Launches once the wind-up drops below zero. The countdown sits after
                            // this check, so the launch comes one step after crossing zero.
                            if (atacando == true)
                            {
                                if (atacipationactiontime < 0)
                                {
                                    // Type 0 starts Combo, 1 Kiblast, 2 Dash and 3 Especial, each
                                    // only if its own timer is idle.
                                    if (randomattack == 0)

                                        if (combotimer == 0)
                                        {
                                            {
                                                StartCoroutine(Combo());
                                            }
                                        }

                                    if (randomattack == 1)
                                        if (kiblasttimer == 0)
                                        {
                                            {
                                                StartCoroutine(Kiblast());
                                            }
                                        }

                                    if (randomattack == 2)
                                        if (dashtimer == 0)
                                        {
                                            {
                                                StartCoroutine(Dash());
                                            }
                                        }

                                    if (randomattack == 3)
                                        if (especialtimer == 0)
                                        {
                                            {
                                                StartCoroutine(Especial());
                                            }
                                        }

                                    // Zeroed whether or not the chosen coroutine started, which
                                    // ends this wind-up.
                                    atacipationactiontime = 0;
                                }
                            }
                        }
                    }

                    // The wind-up counts down only while in control and with antecipationaction at
                    // 0.
                    if (atacipationactiontime > 0)
                    {
                        atacipationactiontime -= Time.deltaTime;
                    }
                }
            }

            // Turning: the enemy turns toward the player at rotspeed when idle and within range,
            // which is distMax for types 0 and 1.
            if (control == true)
            {
                if (randomattack == 0 || randomattack == 1)
                {
                    if (invuneravel == 0)
                    {
                        if (rodaraocolidirTime == 0)
                        {
                            if (inattacktimer == 0)
                            {
                                if (scapetimer == 0)
                                {
                                    if (dashtimer == 0)
                                    {
                                        if (combotimer == 0)
                                        {
                                            if (dist < distMax)
                                            {
                                                if (Player != null)
                                                {
                                                    var rotation = Quaternion.LookRotation(Player.position - myTransform.position,
                                                        transform.up * Time.deltaTime);
                                                    transform.rotation =
                                                        Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Types 2 and 3 turn toward the player within a fixed 20 units instead of distMax.
                if (randomattack == 2 || randomattack == 3)
                {
                    if (invuneravel == 0)
                    {
                        if (rodaraocolidirTime == 0)
                        {
                            if (inattacktimer == 0)
                            {
                                if (scapetimer == 0)
                                {
                                    if (dashtimer == 0)
                                    {
                                        if (combotimer == 0)
                                        {
                                            if (dist < 20)
                                            {
                                                if (Player != null)
                                                {
                                                    var rotation = Quaternion.LookRotation(Player.position - myTransform.position,
                                                        transform.up * Time.deltaTime);
                                                    transform.rotation =
                                                        Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Also turns toward the player during a wind-up while atacando is false.
                if (atacando == false)
                {
                    if (invuneravel == 0)
                    {
                        if (rodaraocolidirTime == 0)
                        {
                            if (inattacktimer == 0)
                            {
                                if (atacipationactiontime > 0)
                                {
                                    {
                                        if (Player != null)
                                        {
                                            var rotation = Quaternion.LookRotation(Player.position - myTransform.position,
                                                transform.up * Time.deltaTime);
                                            transform.rotation =
                                                Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// This is a coroutine so the ImpulsePunch stun can wait. hits allows one reaction per enter
    /// and is reset 0.05 s after the last wait of the handler that raised it. On the ImpulsePunch
    /// path that means other hits are blocked for about 1.05 s.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // With hits 0 here and 1 after an ImpulseKiblast, 1 > 0 holds and this call clears hits at
        // the end.
        var hitsAtEntry = hits;
        // Counts the kill once, as deadZoneCounted records, and sets hits, so the hit checks below
        // skip this enter. The object is removed 1 s later.
        if (colliderTrigger.gameObject.tag == "DeadZone")
        {
            if (!deadZoneCounted)
            {
                deadZoneCounted = true;
                hits++;
                inimigosmortos++;
                PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
                Destroy(gameObject, 1);
            }
        }

        // A Fire contact turns the enemy to a random yaw within 50° either side of the heading
        // toward the world origin (-transform.position). Further Fire turns are then blocked for
        // rodaraocolidirCooldown.
        if (rodaraocolidirTime == 0)
        {
            if (colliderTrigger.tag == "Fire")
            {
                rodaraocolidirTime = rodaraocolidirCooldown;
                var hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
                transform.rotation = Quaternion.Euler(transform.rotation.x,
                    Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50),
                    transform.rotation.z);
            }
        }

        // KiBlastStun takes 1 resistencia and gives half the first knockback, without touching
        // vida. Invulnerability does not block it.
        if (Berserker == 0)
        {
            if (scapetimer == 0)
            {
                if (hits == 0)
                {
                    if (colliderTrigger.gameObject.name == "KiBlastStun")
                    {
                        resistencia -= 1;
                        hits = hits + 1;
                        movetoback = movetobackcooldown[0] / 2;
                    }
                }
            }
        }

        if (invuneravel == 0)
        {
            if (Berserker == 0)
            {
                if (scapetimer == 0)
                {
                    if (hits == 0)
                    {
                        // ImpulsePunch takes vida at once and stuns for 1 s; the −4 resistencia
                        // and the knockback apply only after the stun.
                        if (colliderTrigger.gameObject.name == "ImpulsePunch")
                        {
                            control = false;
                            vida -= 1;
                            hits = hits + 1;
                            GetComponent<EnemyAnimator>().hit1 = true;
                            // hits stays raised during this wait, so enters during the stun find
                            // hits above 0 and cause no reaction.
                            yield return new WaitForSeconds(1);
                            control = true;
                            resistencia -= 4;
                            movetoback = movetobackcooldown[0];
                        }
                    }
                }
            }

            if (Berserker == 0)
            {
                if (scapetimer == 0)
                {
                    if (hits == 0)
                    {
                        // ImpulseKiblast takes 1 vida and 1 resistencia and knocks back at once.
                        if (colliderTrigger.gameObject.name == "ImpulseKiblast")
                        {
                            resistencia -= 1;
                            vida -= 1;
                            hits = hits + 1;
                            GetComponent<EnemyAnimator>().hit = true;
                            movetoback = movetobackcooldown[0];
                        }
                    }
                }
            }

            // ImpulseEspecial ignores Berserker and escape. It cancels every attack phase, ends
            // Berserker and takes 1 vida and 4 resistencia, with the knockback length from
            // movetobackcooldown[1].
            if (hits == 0)
            {
                if (colliderTrigger.gameObject.name == "ImpulseEspecial")
                {
                    dashtimer = 0;
                    combotimer = 0;
                    especialtimer = 0;
                    kiblasttimer = 0;
                    scapetimer = 0;
                    dasheffectobj.active = false;
                    atacando = false;

                    Berserker = 0;

                    resistencia -= 4;
                    vida -= 1;
                    hits = hits + 1;
                    GetComponent<EnemyAnimator>().hitImpact = true;
                    movetoback = movetobackcooldown[1];
                }
            }
        }

        // hits is cleared 0.05 s later, and only by the enter that raised it.
        yield return new WaitForSeconds(0.05f);
        if (hits > hitsAtEntry)
        {
            hits = 0;
        }
    }

    /// <summary>
    /// After 1 s, opens the combo charge in FixedUpdate; inattacktimer is set to the same length so
    /// the enemy does not wander or arm meanwhile.
    /// </summary>
    public virtual System.Collections.IEnumerator Combo()
    {
        yield return new WaitForSeconds(1);
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// Ends a combo charge with a four-punch sequence. combotimer is zeroed before the first yield,
    /// so FixedUpdate stops charging on this step.
    /// </summary>
    public virtual System.Collections.IEnumerator Punchs()
    {
        combotimer = 0;
        GetComponent<EnemyAnimator>().combo = true;

        var randanim = 0;

        if (control == true)
        {
            if (invuneravel == 0)
            {
                // comboObj is parented to the enemy so it moves with it; it is not spawned while
                // out of control or invulnerable.
                var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
                combo.transform.parent = transform;
            }
        }

        var r = 0;
        // Each of punchseffects[0..3] appears after 0.1 s and hides 0.1 s later, 0.8 s in total,
        // with speedbody hidden meanwhile; the array needs at least four entries.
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
            r += 1;
        }

        speedbody.active = true;
        // Picks the next attack type, then 0.5 s later clears atacando and wait so the enemy can
        // arm again.
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimator>().combo = false;
        wait = 0;
    }

    /// <summary>
    /// Pauses movement decisions through antecipationaction and holds kiblasttimer and
    /// inattacktimer at the cooldown. The projectile spawns at target only after the full cooldown.
    /// </summary>
    public virtual System.Collections.IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true)
        {
            if (invuneravel == 0)
            {
                Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            }
        }

        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Berserker shields against three hit kinds for Berserkercooldown. The object spawns after 1 s
    /// and the flag clears after especialcooldown − 1 s in total; especialcooldown 5 gives a spawn
    /// at 1 s and a reset at 4 s.
    /// </summary>
    public virtual System.Collections.IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimator>().especial = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if (control == true)
        {
            if (invuneravel == 0)
            {
                Instantiate(especialObj, target.transform.position, target.transform.rotation);
            }
        }

        yield return new WaitForSeconds(especialcooldown - 2);
        randomattack = Random.Range(0, 4);
        GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// After 1 s, opens the dash charge in FixedUpdate together with Berserker; AttackPunch ends
    /// the charge.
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
    /// Finishes a dash charge, zeroing dashtimer before its first yield, and spawns dashObj at
    /// target. After 0.5 s it clears the attack state and rerolls the type.
    /// </summary>
    public virtual System.Collections.IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimator>().powerPunch = true;

        if (control == true)
        {
            if (invuneravel == 0)
            {
                Instantiate(dashObj, target.transform.position, target.transform.rotation);
            }
        }

        yield return new WaitForSeconds(0.5f);
        GetComponent<EnemyAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);
    }

    public virtual void MenosVida()
    {
    }

    public virtual void Main()
    {
    }
}
