/*
 * Runs a boss enemy on countdown timers. Start gives the boss a random heading and a point to
 * wander to. FixedUpdate ticks the timers, moves and turns the boss, and picks an attack by
 * randomattack. Combo and the coroutines Kiblast, Dash and Especial start those timers, and Punchs
 * and AttackPunch close the combo and the dash. A timer above zero means its action is running,
 * and the step that takes it below zero finishes it and resets it to exactly zero, the value the
 * many == 0 gates test. OnTriggerEnter applies hits by collider name, lowering vida and
 * resistencia and starting knockback through movetoback; while control holds, timers and hit or
 * attack flags are shared with the EnemyAnimatorAdventure component on the same object.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class KuririnEnemyAnimatorAdventureBoss : MonoBehaviour
{
	/// <summary>
	/// Gates all of the AI. It is cleared during recovery, falling and death, and set again once
	/// the intro component reports it is inactive or a recovery ends.
	/// </summary>
	public bool control;
	/// <summary>
	/// True from the start of a windup until the attack's coroutine or its timer ends it. Many
	/// movement and attack gates require it to be false.
	/// </summary>
	public bool atacando;
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Invulnerability countdown, loaded from invunecooldown when resistencia breaks. While it is
	/// above zero every action timer in FixedUpdate is frozen and damage from the Impulse triggers
	/// is ignored.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Stagger meter, refilled from resistenciavalue. ImpulsePunch and ImpulseEspecial take 4 from
	/// it and the other hits take 1. It has to go below zero, not just reach it, to trigger
	/// recovery.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Recovery countdown after resistencia breaks. While it is above zero, control stays off and
	/// dist is not updated.
	/// </summary>
	public float recomporresisttimer;
	public float resistenciacooldown;
	public float speed;
	public float rotspeed;
	public float dashspeed;
	public GameObject target;
	/// <summary>
	/// Origin of the ray sweeps used by the combo and the dash to find something in front to
	/// strike.
	/// </summary>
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
	public GameObject especialObjAnim;
	public float movetoback;
	/// <summary>
	/// Knockback durations: index 0 is used for punches and ki blasts (KiBlastStun gets half of
	/// it), and index 1 for ImpulseEspecial, so two entries are needed.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Windup durations indexed by randomattack, which ranges 0 to 3, so four entries are needed.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Latch that lets the windup load only once per approach. It is set on the first step in range
	/// and cleared when the boss leaves range or an attack finishes.
	/// </summary>
	public int wait;
	public float waitreturn;
	/// <summary>
	/// Pause after an action, during which the movement and attack-choice blocks do not run.
	/// </summary>
	public float antecipationaction;
	public float antecipationactioncooldown;
	public float scapetimer;
	public float scapecooldown;
	public float jumpbacktimer;
	public float jumpbackcooldown;
	public float slide;
	public float slidecooldown;
	/// <summary>
	/// While above zero it forces invuneravel to zero each step, and it blocks the KiBlastStun,
	/// ImpulsePunch and ImpulseKiblast hits. It is set by Dash and Especial.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	public bool destroyed;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	/// <summary>
	/// Chosen attack, 0 to 3: 0 is combo, 1 ki blast, 2 dash, 3 special. Types 0 and 1 attack
	/// inside distMin, and types 2 and 3 attack between 15 and 20 units. It is rerolled after each
	/// attack.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Rotates a ray direction by 5 degrees about the vertical axis. Eleven steps from
	/// targetray.forward sweep a 50-degree fan.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public Vector3 InitialRotaion;
	/// <summary>
	/// Escape target, set 50 units ahead on a random heading when a recovery ends.
	/// </summary>
	public Vector3 poss;
	public bool moveinfixedarea;
	public Vector3 initialPosition;
	public float areasize;
	/// <summary>
	/// Point the boss walks toward when it closes in; the facing code turns it toward the player.
	/// </summary>
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;
	public GameObject[] punchseffects;
	public GameObject speedbody;
	public int inimigosmortos;
	/// <summary>
	/// Limits damage to one trigger per short window; OnTriggerEnter clears it 0.05 s later.
	/// </summary>
	public int hits;
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	/// <summary>
	/// Counts rock-crush spawns in the current knockback so only one is made. It is cleared when
	/// movetoback expires.
	/// </summary>
	public int callrockcrush;
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// Fall direction latched on the first falling step: 1 pitches and moves forward, 2 pitches the
	/// other way and moves back. It stays set for the rest of the fall.
	/// </summary>
	public int caidoDirection;
	public GameObject esfera;
	/// <summary>
	/// Counts MenosVida calls so the esfera object is spawned only on the first.
	/// </summary>
	public int call;

    public virtual void Start()
    {
        // Throws if no object is tagged "Player", since .transform is read without a check.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = gameObject.transform.eulerAngles;
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        gameObject.transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        // Random.Range with ints excludes the upper bound, so the result is 0 to 3.
        randomattack = UnityEngine.Random.Range(0, 4);
        initialPosition = gameObject.transform.position;
        // First wander point, within 15 units of the start on x and z and at the player's height,
        // so the boss does not aim up or down at it.
        pointtomove = new Vector3(UnityEngine.Random.Range(initialPosition.x - 15, initialPosition.x + 15), Player.position.y, UnityEngine.Random.Range(initialPosition.z - 15, initialPosition.z + 15));
        inimigosmortos = UnityEngine.PlayerPrefs.GetInt("InimigosMortos");
    }

    public virtual void FixedUpdate()
    {
        bool isTrue = true;
        // Control comes on once the intro animation component is inactive, but nothing here turns
        // it off again.
        if (!gameObject.GetComponent<InicialAnimAdventureMode>().active)
            control = true;
        if (control)
        {
            // Copies the live timers into the animator component each controlled step; indices 8
            // and 9 both receive movetoback.
            gameObject.GetComponent<EnemyAnimatorAdventure>().timers[1] = combotimer;
            gameObject.GetComponent<EnemyAnimatorAdventure>().timers[2] = dashtimer;
            gameObject.GetComponent<EnemyAnimatorAdventure>().timers[3] = kiblasttimer;
            gameObject.GetComponent<EnemyAnimatorAdventure>().timers[4] = especialtimer;
            gameObject.GetComponent<EnemyAnimatorAdventure>().timers[5] = scapetimer;
            gameObject.GetComponent<EnemyAnimatorAdventure>().timers[6] = recomporresisttimer;
            gameObject.GetComponent<EnemyAnimatorAdventure>().timers[7] = dist;
            gameObject.GetComponent<EnemyAnimatorAdventure>().timers[8] = movetoback;
            gameObject.GetComponent<EnemyAnimatorAdventure>().timers[9] = movetoback;
            gameObject.GetComponent<EnemyAnimatorAdventure>().timers[10] = jumpbacktimer;
        }
        inimigosmortos = UnityEngine.PlayerPrefs.GetInt("InimigosMortos");
        if (!control || caindo || destroyed || recomporresisttimer > 0)
        {
            // Without control (intro, stagger, fall, death), pending attack and escape timers are
            // dropped so nothing fires when control returns.
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            scapetimer = 0;
            kiblasttimer = 0;
        }
        myTransform = transform;
        // Starting ray direction for this step's sweeps. Both sweeps rotate this same variable.
        Vector3 direction = targetray.forward;
        RaycastHit hit = new RaycastHit();
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);
        if (!caindo)
        {
            float luy = -1.530f;
            // Pins the boss to a fixed ground height except while falling, so translations never
            // lift or sink it.
            transform.position = new Vector3(transform.position.x, luy, transform.position.z);
        }
        float one = 0;
        // Except while falling, zeroing the z and then the x component leaves only y and w,
        // keeping the boss turning about the vertical axis.
        if (!caindo) transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, one, transform.rotation.w);
        float zero = 0;
        if (!caindo) transform.rotation = new Quaternion(zero, transform.rotation.y, transform.rotation.z, transform.rotation.w);
        // Falling takes control away. The fall direction is chosen once from whether a knockback
        // was running at the time.
        if (caindo)
        {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            if (movetoback == 0)
            {
                if (caidoDirection == 0)
                    caidoDirection = 1;
                if (caidoDirection == 1)
                {
                    // Eases pitch toward caindoRotation.x at a rate scaled by speed/2 while
                    // sliding forward.
                    float x1 = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, (Time.deltaTime * speed / 2));
                    transform.eulerAngles = new Vector3(x1, transform.eulerAngles.y, transform.eulerAngles.z);
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }
            if (movetoback > 0 || destroyed == isTrue)
            {
                if (caidoDirection == 0)
                    caidoDirection = 2;
                if (caidoDirection == 2)
                {
                    // Holding movetoback at 1 keeps the knockback branch below running for the
                    // whole backward fall.
                    movetoback = 1;
                    float x1 = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, (Time.deltaTime * speed / 2));
                    transform.eulerAngles = new Vector3(x1, transform.eulerAngles.y, transform.eulerAngles.z);
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }
        // MenosVida runs on every step with no life left; its call counter keeps the sphere spawn
        // to a single one.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }
        if (destroyed == true)
        {
            control = false;
            destroyedObj.active = true;
            // A dead boss drifts backward at the knockback speed, and dist is held at 0.
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }
        if (moveinfixedarea == true)
            if (disttopoint < 10)
            {
                // Picks a new wander point inside a sphere of radius areasize around the start
                // once within 10 units of the current one, and flattens it to the player's height.
                pointtomove = initialPosition + UnityEngine.Random.insideUnitSphere * areasize;
                pointtomove.y = Player.position.y;
            }

        if (destroyed == false)
        {
            if (Player != null)
                if (recomporresisttimer == 0)
                    if (destroyed == false)
                        dist = Vector3.Distance(myTransform.position, Player.position);
            // Breaking resistencia starts recovery, refills the meter and grants invulnerability.
            // For example, with resistenciavalue 8, two ImpulsePunch hits leave 0, and any further
            // hit makes it negative and triggers this.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            if (recomporresisttimer > 0)
            {
                recomporresisttimer -= Time.deltaTime;
                control = false;
            }
            // Recovery ends on the step its timer goes negative. The boss picks a random heading
            // and starts an escape dash. poss is a point 50 units from the boss
            // along that heading, and the escape steers toward it.
            if (recomporresisttimer < 0)
            {
                int rndscape = UnityEngine.Random.Range(0, 360);
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, rndscape, transform.eulerAngles.z);
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0)
                invuneravel = 0;

            if (control == true)
            {
                // Each countdown is clamped to exactly zero because later gates test == 0; a small
                // negative leftover would block them.
                if (antecipationaction > 0)
                    antecipationaction -= Time.deltaTime;
                if (antecipationaction < 0)
                    antecipationaction = 0;
                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0)
                    inattacktimer = 0;
                // Every action timer below is frozen while the boss is invulnerable.
                if (invuneravel == 0)
                {
                    // Combo lunge: the boss moves forward and sweeps eleven 1-unit rays. On the
                    // first hit Punchs starts and sets combotimer to 0 before its first yield, so
                    // the combo ends this step.
                    if (combotimer > 0)
                    {
                        combotimer -= Time.deltaTime;
                        int atacou = 0;
                        if (Player != null)
                            posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);
                        if (atacou == 0)
                            transform.Translate(Vector3.forward * Time.deltaTime * speed);
                        for (int step = 0; step < 11; step++)
                        {
                            Debug.DrawRay(targetray.position, direction * 1, Color.yellow);
                            if (atacou == 0)
                            {
                                if (Physics.Raycast(targetray.position, direction, out hit, 1, layermask))
                                {
                                    StartCoroutine(Punchs());
                                    atacou = 1;
                                }
                                direction = stepAngle * direction;
                            }
                        }
                        // With no ray hit but the player within 2 units, forcing the timer to -0.1
                        // makes the block below start Punchs on this same step.
                        if (atacou == 0)
                            if (newdist < 2)
                            {
                                combotimer = -0.1f;
                                atacou = 1;
                            }
                    }
                    // Reached either through the proximity case or when the combo timer runs out,
                    // so every combo ends in Punchs.
                    if (combotimer < 0)
                    {
                        wait = 0;
                        StartCoroutine(Punchs());
                        combotimer = 0;
                    }
                    if (kiblasttimer > 0)
                        kiblasttimer -= Time.deltaTime;
                    // The ki blast is over once its timer passes zero, which frees atacando for
                    // the next choice.
                    if (kiblasttimer < 0)
                    {
                        atacando = false;
                        kiblasttimer = 0;
                    }
                    // Dash: the boss moves at dashspeed and sweeps rays of length raydist. A hit
                    // starts AttackPunch, which clears dashtimer before its first yield; the
                    // proximity and timeout cases end in the same finisher.
                    if (dashtimer > 0)
                    {
                        dasheffectobj.active = true;
                        dashtimer -= Time.deltaTime;
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                        int atacou = 0;
                        if (Player != null)
                            posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);
                        for (int step = 0; step < 11; step++)
                        {
                            Debug.DrawRay(targetray.position, direction * raydist, Color.green);
                            if (atacou == 0)
                                if (Physics.Raycast(targetray.position, direction, out hit, raydist, layermask))
                                {
                                    StartCoroutine(AttackPunch());
                                    atacou = 1;
                                }
                            direction = stepAngle * direction;
                        }
                        if (atacou == 0)
                            if (newdist < 2)
                            {
                                dashtimer = -0.1f;
                                atacou = 1;
                            }
                    }
                    if (dashtimer < 0)
                    {
                        dasheffectobj.active = false;
                        wait = 0;
                        StartCoroutine(AttackPunch());
                        dashtimer = 0;
                    }
                    if (especialtimer > 0)
                        especialtimer -= Time.deltaTime;
                    if (especialtimer < 0)
                    {
                        atacando = false;
                        especialtimer = 0;
                    }
                    if (rodaraocolidirTime > 0)
                        rodaraocolidirTime -= Time.deltaTime;
                    if (rodaraocolidirTime < 0)
                        rodaraocolidirTime = 0;
                    // Berserker cancels any invulnerability every step it runs, so the boss keeps
                    // acting and the timers keep ticking.
                    if (Berserker > 0)
                    {
                        invuneravel = 0;
                        Berserker -= Time.deltaTime;
                    }
                    if (Berserker < 0)
                        Berserker = 0;
                    // The escape runs only when no other action is active. It steers toward poss
                    // with a turn rate of Time.deltaTime, so it curves slowly while dashing.
                    if (scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
                    {
                        dasheffectobj.active = true;
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                        Quaternion lookDir = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookDir, Time.deltaTime);
                        scapetimer -= Time.deltaTime;
                    }
                    if (scapetimer < 0)
                    {
                        dasheffectobj.active = false;
                        scapetimer = 0;
                    }
                    // Leaving the square of ±25 on x or z cancels a backward jump so it cannot
                    // carry the boss further out.
                    if (transform.position.x > 25)
                        jumpbacktimer = 0;
                    if (transform.position.z > 25)
                        jumpbacktimer = 0;
                    if (transform.position.x < -25)
                        jumpbacktimer = 0;
                    if (transform.position.z < -25)
                        jumpbacktimer = 0;
                    if (jumpbacktimer > 0)
                    {
                        jumpbacktimer -= Time.deltaTime;
                        transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                    }
                    if (jumpbacktimer < 0)
                        jumpbacktimer = 0;
                    // The slide moves at five times its remaining time, so it slows as it counts
                    // down; for example 1 s left gives 5 units/s. It is skipped only when both the
                    // combo and the dash are running.
                    if (slide > 0)
                        if (combotimer == 0 || dashtimer == 0)
                        {
                            transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
                            slide -= Time.deltaTime;
                        }
                    if (slide < 0)
                    {
                        slide = 0;
                        atacando = false;
                    }
                }
            }

            // A windup left over from an approach is dropped once the boss is no longer attacking.
            if (atacando == false)
            {
                if (atacipationactiontime > 0)
                    if (wait > 0)
                    {
                        atacipationactiontime = 0;
                        wait = 0;
                    }
                if (atacipationactiontime < 0)
                    atacipationactiontime = 0;
            }
            // Knockback pushes the boss backward at movetobackforce. When it ends, the animator's
            // hit flags and the rock-crush counter are cleared.
            if (movetoback > 0)
            {
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }
            if (movetoback < 0)
            {
                movetoback = 0;
                gameObject.GetComponent<EnemyAnimatorAdventure>().hit = false;
                gameObject.GetComponent<EnemyAnimatorAdventure>().hit1 = false;
                gameObject.GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
                callrockcrush = 0;
            }
            // In the last 0.1 s of a knockback that comes with invulnerability, one rock-crush
            // impact is spawned and parented to the boss.
            if (callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f)
            {
                callrockcrush += 1;
                GameObject groundsmoker1 = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
                groundsmoker1.transform.parent = transform;
            }
            if (control == true && antecipationaction == 0)
            {
                // Melee types walk toward pointtomove while farther than distMin from the player
                // and not busy.
                if (randomattack == 0 || randomattack == 1)
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion lookDir = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookDir, this.rot * Time.deltaTime);
                    }
                if (randomattack == 2 || randomattack == 3)
                {
                    int rndmsw = 0;
                    // Ranged types caught inside distMin when idle pick at random between an
                    // escape, a backward jump and a combo; each also sets a 2 s pause.
                    if (atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0)
                    {
                        if (rndmsw == 0)
                        {
                            int rndcut = UnityEngine.Random.Range(0, 3);
                            Debug.Log(rndcut);
                            if (rndcut == 0)
                            {
                                scapetimer = scapecooldown;
                                antecipationaction = 2;
                            }
                            if (rndcut == 1)
                            {
                                jumpbacktimer = jumpbackcooldown;
                                antecipationaction = 2;
                            }
                            if (rndcut == 2)
                            {
                                antecipationaction = 2;
                                atacando = true;
                                Combo();
                            }
                            rndmsw++;
                            Debug.Log(rndmsw);
                        }

                    }
                    if (atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion lookDir = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookDir, this.rot * Time.deltaTime);
                    }
                }
            }
            if (control == true && antecipationaction == 0)
            {
                if (invuneravel == 0 && scapetimer == 0)
                {
                    // Once in attack range with no windup running, the windup is loaded on the
                    // first step only, thanks to the wait latch. Leaving range resets wait and
                    // atacando so a later approach winds up again.
                    if (atacipationactiontime == 0)
                        if (randomattack == 0 || randomattack == 1)
                            if (dist < distMin)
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
                    if (atacipationactiontime == 0)
                        if (randomattack == 2 || randomattack == 3)
                            if (dist >= 15 && dist <= 20)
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
                    // The attack fires when the windup has reached zero or below and no other
                    // action timer is running. The windup is cleared either way, so a blocked
                    // attack is not retried until a new windup.
                    if (atacando == true && atacipationactiontime <= 0 && inattacktimer == 0)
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
                    if (atacipationactiontime > 0)
                        atacipationactiontime -= Time.deltaTime;
                }
            }
            if (control == true)
            {
                // Facing: melee types turn toward the player within distMax and ranged types
                // within 20, except while another action, a deflection or invulnerability is
                // active.
                if (randomattack == 0 || randomattack == 1)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
                    {
                        Quaternion lookDir = default(Quaternion);
                        if (Player != null)
                            lookDir = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookDir, rotspeed * Time.deltaTime);
                    }
                if (randomattack == 2 || randomattack == 3)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
                    {
                        Quaternion lookDir = default(Quaternion);
                        if (Player != null)
                            lookDir = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookDir, rotspeed * Time.deltaTime);
                    }
                // Keeps the boss facing the player while a windup counts down with atacando false.
                if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && atacipationactiontime > 0)
                {
                    Quaternion lookDir = default(Quaternion);
                    if (Player != null)
                        lookDir = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, lookDir, rotspeed * Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine so hits can be reset 0.05 s later, which lets the first damaging trigger
    /// in that window count and ignores the rest.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // A "Fire" trigger deflects the boss to a random yaw within 50 degrees either side of
        // hitrot's yaw, then blocks further deflections and player-facing for
        // rodaraocolidirCooldown.
        if (rodaraocolidirTime == 0)
            if (colliderTrigger.tag == "Fire")
            {
                rodaraocolidirTime = rodaraocolidirCooldown;
                Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
                transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
            }
        if (Berserker == 0)
            if (scapetimer == 0)
                if (hits == 0)
                    if (colliderTrigger.gameObject.name == "KiBlastStun")
                    {
                        resistencia -= 1;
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
                            control = false;
                            vida -= 1;
                            hits++;
                            gameObject.GetComponent<EnemyAnimatorAdventure>().hit1 = true;
                            control = true;
                            resistencia -= 4;
                            movetoback = movetobackcooldown[0];
                            GameObject slidesmoke = Instantiate(groundSmokeSlide, transform.position, transform.rotation);
                            slidesmoke.transform.parent = transform;
                        }
            if (Berserker == 0)
                if (scapetimer == 0)
                    if (hits == 0)
                        if (colliderTrigger.gameObject.name == "ImpulseKiblast")
                        {
                            resistencia -= 1;
                            vida -= 1;
                            hits++;
                            gameObject.GetComponent<EnemyAnimatorAdventure>().hit = true;
                            movetoback = movetobackcooldown[0];
                        }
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
                    resistencia -= 4;
                    vida -= 1;
                    hits++;
                    gameObject.GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
                    movetoback = movetobackcooldown[1];
                }
        }
        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }

    /// <summary>
    /// Starts a combo: the lunge and the busy time last the same combocooldown, after a 2 s pause.
    /// </summary>
    public virtual void Combo()
    {
        antecipationaction = 2;
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// Four punches: each effect turns on after 0.1 s and off after another 0.1 s, about 0.8 s in
    /// all, then 0.5 s more before atacando and wait clear. punchseffects needs four entries.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        gameObject.GetComponent<EnemyAnimatorAdventure>().combo = true;
        int randanim = 0;
        if (control == true)
            if (invuneravel == 0)
            {
                // The combo object spawns only if the boss still has control and is not
                // invulnerable, and it is parented to the boss.
                GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
                combo.transform.parent = transform;
            }
        for (int r = 0; r < 4; r++)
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
        speedbody.active = true;
        // The next attack type is chosen here, before the 0.5 s recovery, so the movement code can
        // use it right away.
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        gameObject.GetComponent<EnemyAnimatorAdventure>().combo = false;
        wait = 0;
    }

    public virtual IEnumerator Kiblast()
    {
        // The ki blast spawns at target after a full kiblastcooldown, the same length as its timer
        // and busy time, and only if the boss can still act then.
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true)
            if (invuneravel == 0)
            {
                Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    public virtual IEnumerator Especial()
    {
        // Especial shows its animation object and starts Berserker for the cast, so stagger hits
        // are shrugged off. The projectile spawns after 1 s if the boss can still act.
        antecipationaction = antecipationactioncooldown;
        gameObject.GetComponent<EnemyAnimatorAdventure>().especial = true;
        especialObjAnim.active = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1f);
        if (control == true)
            if (invuneravel == 0)
            {
                Instantiate(especialObj, target.transform.position, target.transform.rotation);
            }
        especialObjAnim.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
        gameObject.GetComponent<EnemyAnimatorAdventure>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// The 1 s wait, with a pause one second longer than usual, is the windup before the dash. The
    /// dash timer and Berserker only start after it.
    /// </summary>
    public virtual IEnumerator Dash()
    {
        antecipationaction = antecipationactioncooldown + 1;
        yield return new WaitForSeconds(1f);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Finisher for the dash: it stops the dash and spawns dashObj at target if the boss can act.
    /// After 0.5 s it clears the power-punch flag, the attack state and the dash effect.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        gameObject.GetComponent<EnemyAnimatorAdventure>().powerPunch = true;
        if (control == true)
            if (invuneravel == 0)
            {
                Instantiate(dashObj, target.transform.position, target.transform.rotation);
            }
        yield return new WaitForSeconds(0.5f);
        gameObject.GetComponent<EnemyAnimatorAdventure>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }
    /// <summary>
    /// Spawns the esfera object only on the first call at the boss's position, and schedules the
    /// boss's destruction 1 s later.
    /// </summary>
    public virtual void MenosVida()
    {
        if (call == 0)
        {
            Instantiate(esfera, myTransform.position, esfera.transform.rotation);
        }
        call += 1;
        Destroy(gameObject, 1);
    }

    public virtual void Main()
	{
	}
}
