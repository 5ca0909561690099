/*
 * Runs one enemy's fighting AI on a flat arena. Most behaviour is a float timer that counts down
 * in FixedUpdate: zero means idle, and a timer that goes below zero marks the step its phase ends.
 * Attacks follow randomattack (0 to 3). When the player is in that type's range, FixedUpdate
 * starts a wind-up. When the wind-up runs out it launches the attack's coroutine, which sets
 * timers that FixedUpdate then advances, and a new attack type is drawn when the attack ends.
 * OnTriggerEnter turns named or tagged colliders into damage, knockback, stun or a fall. Timers
 * and flags are mirrored to the EnemyAnimator on the same object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PiccoloEnemyAnimatorNew1 : MonoBehaviour
{
    /// <summary>
    /// Gates the AI. It is false for the first 2 s and during stun recovery, falling and death, and
    /// while it is false FixedUpdate zeroes the attack and escape timers every step.
    /// </summary>
    public bool control;
    /// <summary>
    /// Set when a wind-up or combo starts. It is cleared when an attack ends, when the player
    /// leaves range, or while invulnerable, and while set it blocks wandering.
    /// </summary>
    public bool atacando;
    /// <summary>
    /// Hit points: each Impulse hit removes one, and at zero or below the enemy is marked
    /// destroyed.
    /// </summary>
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Seconds of invulnerability left after a stun, counted down to 0. While nonzero it suppresses
    /// attacks and the Impulse hits in OnTriggerEnter.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Poise lowered by hits. When it drops below zero the enemy is stunned for resistenciacooldown
    /// seconds and it is refilled from resistenciavalue.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    public float recomporresisttimer;
    public float resistenciacooldown;
    public float speed;
    public float rotspeed;
    public float dashspeed;
    /// <summary>
    /// Its transform is the spawn point and rotation for every attack prefab.
    /// </summary>
    public GameObject target;
    /// <summary>
    /// Origin of the ray fans cast during combo and dash; raydist is the dash ray length.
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
    public float movetoback;
    /// <summary>
    /// Index 0 is the knockback time for light hits (halved for KiBlastStun) and index 1 is for
    /// ImpulseEspecial, so it needs two entries.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    public float atacipationactiontime;
    /// <summary>
    /// Wind-up seconds indexed by randomattack, so it needs four entries.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Becomes 1 once a wind-up has started, so the wind-up isn't restarted every step while the
    /// player stays in range.
    /// </summary>
    public int wait;
    public float waitreturn;
    /// <summary>
    /// Pause set at the start of every attack coroutine; while above 0 the movement and
    /// attack-choice blocks in FixedUpdate are skipped.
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
    /// Super-armour time: while above 0 it forces invuneravel to 0 each step and makes KiBlastStun,
    /// ImpulsePunch and ImpulseKiblast miss.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;
    public bool destroyed;
    public GameObject destroyedObj;
    /// <summary>
    /// Distance to the player, recomputed only while no stun recovery runs. distMin is the melee
    /// range and distMax the turning range for attack types 0 and 1.
    /// </summary>
    public float dist;
    public float distMax;
    public float distMin;
    /// <summary>
    /// 0 combo, 1 ki blast, 2 dash, 3 special. Types 0 and 1 attack inside distMin; types 2 and 3
    /// attack between 15 and 20 units.
    /// </summary>
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// A 5 degree yaw step; 11 rays stepped by it cover 50 degrees to one side of
    /// targetray.forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    public Vector3 InitialRotaion;
    /// <summary>
    /// Escape destination, 50 units ahead on the random heading chosen when stun recovery ends.
    /// </summary>
    public Vector3 poss;
    /// <summary>
    /// Wander target, replaced once the enemy gets within 10 units of it.
    /// </summary>
    public Vector3 pointtomove;
    public float disttopoint;
    public float rot;
    public Vector3 posplayer;
    public float newdist;
    public GameObject[] punchseffects;
    public GameObject speedbody;
    /// <summary>
    /// Shared kill count kept in PlayerPrefs under "InimigosMortos" and reloaded every step, so a
    /// kill counted by one enemy is seen by the others.
    /// </summary>
    public int inimigosmortos;
    /// <summary>
    /// Per-hit guard: a registered hit sets it above 0 so the other hit branches in the same
    /// trigger call are skipped, and the call resets it after 0.05 s.
    /// </summary>
    public int hits;
    /// <summary>
    /// Set on touching a DeadZone; it turns off the floor clamp and yaw-only rotation and plays the
    /// fall.
    /// </summary>
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// 0 until the first falling step picks 1 (tip forward) or 2 (tip backward); the choice then
    /// stays fixed.
    /// </summary>
    public int caidoDirection;

    /// <summary>
    /// Runs as a coroutine. It needs an object tagged Player, gives the enemy a random yaw, fills
    /// resistencia, hides effects and draws the first attack type. It picks a wander point within
    /// 15 units of the player on x and z, then keeps control off for 2 s.
    /// </summary>
    public virtual IEnumerator Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        // The int overload gives a whole number from 0 to 359.
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        // The int overload excludes the upper bound, so the result is 0 to 3.
        randomattack = UnityEngine.Random.Range(0, 4);
        pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

    /// <summary>
    /// The order matters because later blocks read values earlier ones changed in the same step. It
    /// mirrors timers, cancels attacks without control, clamps to the floor, runs the fall and
    /// death, and refreshes the wander point. If alive it then updates distance, stun,
    /// invulnerability, the countdown blocks, knockback, movement, attack choice and facing.
    /// </summary>
    public virtual void FixedUpdate()
    {
        bool boolean = true;
		// EnemyAnimator.timers needs at least 11 entries; slots 8 and 9 both receive movetoback.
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
        // Zeroing here means a stun or fall cancels any attack in progress.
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
        float lerp;
        if (caindo == false)
        {
            // Pins the height to -1.53 so forward and backward translations stay on the floor
            // plane.
            transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
        }
        // Except while falling, drops the z and x quaternion components so only the yaw part (y, w)
        // remains. A pure yaw rotation passes through unchanged.
        if (caindo == false) transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
        if (caindo == false) transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);
        if (caindo == false)
        {
            transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
        }
        if (caindo == false) transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
        if (caindo == false) transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);
        // Falling tips forward and drifts forward, or tips backward and drifts back if knockback
        // is running or the enemy is destroyed.
        if (caindo)
        {
            control = false;
            // Only caindoRotation.x is used as the pitch target; the y and z copies are quaternion
            // components.
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            if (movetoback == 0)
            {
                if (caidoDirection == 0) caidoDirection = 1;
                if (caidoDirection == 1)
                {
                    // Eases the pitch toward caindoRotation.x by a fraction deltaTime*speed/2 of
                    // the remaining angle: with speed 4 and a 0.02 s step, 4% per step.
                    lerp = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    transform.eulerAngles = new Vector3(lerp, transform.eulerAngles.y, transform.eulerAngles.z);
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }
            if ((movetoback > 0) || (destroyed == boolean))
            {
                if (caidoDirection == 0) caidoDirection = 2;
                if (caidoDirection == 2)
                {
                    // Pinned to 1 each step so the backward branch keeps being chosen while the
                    // knockback block counts it down.
                    movetoback = 1;
                    lerp = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    transform.eulerAngles = new Vector3(lerp, transform.eulerAngles.y, transform.eulerAngles.z);
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }
        // The fan rays start from targetray.forward and rotate this one variable, so both fans in
        // a step share it.
        Vector3 direction = targetray.forward;
        RaycastHit simulator = new RaycastHit();
        // MenosVida runs on every step while vida is zero or less.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }
        // Once destroyed, the enemy only shows destroyedObj and slides backward; everything below
        // is skipped.
        if (destroyed == true)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }
        // The new point is in a 50-unit sphere around the world origin, flattened to the player's
        // height.
        if (disttopoint < 10)
        {
            pointtomove = UnityEngine.Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;
        }

        if (!destroyed)
        {
            if (Player != null)
                if ((recomporresisttimer == 0) && (destroyed == false))
                    dist = Vector3.Distance(myTransform.position, Player.position);
            // Example with resistenciavalue 5: ImpulsePunch leaves 1, then two ImpulseKiblast hits
            // leave -1, which starts the stun.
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
            // The recovery end is seen as a negative timer. The enemy turns to a random heading
            // and flees toward poss, a point 50 units ahead of it along that new
            // heading.
            if (recomporresisttimer < 0)
            {
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, UnityEngine.Random.Range(0, 360), transform.eulerAngles.z);
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }
            // Invulnerability clears atacando every step, so no wind-up survives it.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0)
                invuneravel = 0;
            if (control)
            {
                if (antecipationaction > 0)
                    antecipationaction -= Time.deltaTime;
                if (antecipationaction < 0)
                    antecipationaction = 0;
                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0)
                    inattacktimer = 0;
                // Combo ===============================================================================================
                if (invuneravel == 0 && combotimer > 0)
                {
                    combotimer -= Time.deltaTime;
                    int combodetected = 0;
                    if (Player != null)
                        posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    if (combodetected == 0)
                        transform.Translate(Vector3.forward * Time.deltaTime * speed);
                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, direction * 1, Color.yellow);
                        if (combodetected == 0)
                        {
                            if ((Physics.Raycast(targetray.position, direction, out simulator, 1, layermask)))
                            {
                                StartCoroutine(Punchs());
                                combodetected = 1;
                            }
                            // Rotation stops at the ray that hit, so the fan only reaches as far
                            // as needed.
                            direction = stepAngle * direction;
                        }
                    }
                    if ((combodetected == 0) && newdist < 2)
                    {
                        combotimer = -0.1f;
                        combodetected = 1;
                    }
                }
                // Reached by timeout or by the close-range shortcut; wait is reset so a later
                // wind-up can start.
                if (combotimer < 0)
                {
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }
                // Kiblast ==============================================================================================
                if (kiblasttimer > 0)
                    kiblasttimer -= Time.deltaTime;
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }
                // Dash ===============================================================================================
                if (invuneravel == 0 && dashtimer > 0)
                {
                    dasheffectobj.active = true;
                    dashtimer -= Time.deltaTime;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    int combodetected = 0;
                    if (Player != null)
                        posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, direction * raydist, Color.green);
                        if ((combodetected == 0) && (Physics.Raycast(targetray.position, direction, out simulator, raydist, layermask)))
                        {
                            StartCoroutine(AttackPunch());
                            combodetected = 1;
                        }
                        direction = stepAngle * direction;
                    }
                    if ((combodetected == 0) && newdist < 2)
                    {
                        dashtimer = -0.1f;
                        combodetected = 1;
                    }
                }
                // Ends by timeout or by closing within 2 units, and both end in AttackPunch.
                if (dashtimer < 0)
                {
                    dasheffectobj.active = false;
                    wait = 0;
                    StartCoroutine(AttackPunch());
                    dashtimer = 0;
                }
                // Especial ===========================================================================================
                if (especialtimer > 0)
                    especialtimer -= Time.deltaTime;
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                }
                // Rodar ===============================================================================================
                if (rodaraocolidirTime > 0)
                    rodaraocolidirTime -= Time.deltaTime;
                if (rodaraocolidirTime < 0)
                    rodaraocolidirTime = 0;
                // Berserker ==========================================================================================
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker < 0)
                    Berserker = 0;
                // Scape =============================================================================================
                if ((scapetimer > 0) && (combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0))
                {
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    // Scaling the up hint by a positive deltaTime leaves its direction unchanged.
                    var rotate = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rotate, Time.deltaTime);
                    scapetimer -= Time.deltaTime;
                }
                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }
                // Jump Back ==============================================================================================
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
                // Slide ================================================================================================
                if (slide > 0)
                    if ((combotimer == 0 || dashtimer == 0))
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
            // Once no attack is running and the wind-up has ended, wait is cleared so a new
            // wind-up can begin.
            if (atacando == false)
            {
                if (atacipationactiontime <= 0)
                    if (wait > 0)
                    {
                        atacipationactiontime = 0;
                        wait = 0;
                    }
                if (atacipationactiontime < 0)
                    atacipationactiontime = 0;
            }
            // Knockback runs even without control, pushing back at movetobackforce until the timer
            // passes zero.
            if (movetoback > 0)
            {
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }
            // The end of knockback clears the EnemyAnimator hit flags set in OnTriggerEnter.
            if (movetoback < 0)
            {
                movetoback = 0;
                GetComponent<EnemyAnimator>().hit = false;
                GetComponent<EnemyAnimator>().hit1 = false;
                GetComponent<EnemyAnimator>().hitImpact = false;
            }
            //LookAt
            if ((control == true) && (antecipationaction == 0))
            {
                if (randomattack == 0 || randomattack == 1)
                    if (((atacando == false) && (invuneravel == 0) && (inattacktimer == 0) && !(dist <= distMin) && (scapetimer == 0) && (slide == 0)))
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        var rotate = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotate, rot * Time.deltaTime);
                    }
                if (randomattack == 2 || randomattack == 3)
                {
                    if (((atacando == false) && (invuneravel == 0) && (inattacktimer == 0) && !(dist >= distMin) && (scapetimer == 0) && (jumpbacktimer == 0) && (slide == 0) && (combotimer == 0) && (dashtimer == 0) && (especialtimer == 0) && (kiblasttimer == 0)))
                    {
                        {
                            int run = 0;
                            if (run == 0)
                            {
                                // The int overload gives 0, 1 or 2.
                                int r = UnityEngine.Random.Range(0, 3);
                                Debug.Log(r);
                                if (r == 0)
                                    scapetimer = scapecooldown;
                                if (r == 1)
                                    jumpbacktimer = jumpbackcooldown;
                                if (r == 2)
                                {
                                    atacando = true;
                                    Combo();
                                }
                                run++;
                                Debug.Log(run);
                            }
                        }
                    }
                    if (((atacando == false) && (invuneravel == 0) && (inattacktimer == 0) && !(dist <= distMin) && (scapetimer == 0) && (jumpbacktimer == 0) && (slide == 0)))
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        var rotate = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotate, rot * Time.deltaTime);
                    }
                }
            }
            // Chose Attacks =======================================================================================
            if ((control == true) && (antecipationaction == 0))
            {
                if ((invuneravel == 0) && (scapetimer == 0))
                {
                    if (atacipationactiontime == 0)
                        if (randomattack == 0 || randomattack == 1)
                            if (!(dist >= distMin))
                            {
                                Debug.Log("area1");
                                if (inattacktimer == 0)
                                {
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
                                Debug.Log("area1");
                                if (inattacktimer == 0)
                                {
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
                            }
                            else
                            {
                                wait = 0;
                                atacando = false;
                            }
                    // Ataques ========================================================================================
                    if ((atacando == true) && atacipationactiontime < 0)
                    {
                        if (randomattack == 0)
                            if ((kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0))
                                Combo();
                        if (randomattack == 1)
                            if ((combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0))
                                StartCoroutine(Kiblast());
                        if (randomattack == 2)
                            if ((combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0))
                                StartCoroutine(Dash());
                        if (randomattack == 3)
                            if ((combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0))
                                StartCoroutine(Especial());
                        // The wind-up is consumed even if another timer blocked the launch.
                        atacipationactiontime = 0;
                    }
                }
                if (atacipationactiontime > 0)
                    atacipationactiontime -= Time.deltaTime;
            }
            // Looka At ===========================================================================================
            if (control == true)
            {
                if (randomattack == 0 || randomattack == 1)
                    if ((invuneravel == 0) && (rodaraocolidirTime == 0) && inattacktimer == 0 && (scapetimer == 0) && (dashtimer == 0) && (combotimer == 0) && (!(dist >= distMax)))
                    {
                        Quaternion rotate = new Quaternion();
                        if (Player != null)
                            rotate = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotate, rotspeed * Time.deltaTime);
                    }
                if (randomattack == 2 || randomattack == 3)
                    if ((invuneravel == 0) && (rodaraocolidirTime == 0) && inattacktimer == 0 && (scapetimer == 0) && (dashtimer == 0) && (combotimer == 0) && (!(dist >= 20)))
                    {
                        Quaternion rotate = new Quaternion();
                        if (Player != null)
                            rotate = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotate, rotspeed * Time.deltaTime);
                    }
                if ((atacando == false) && (invuneravel == 0) && (rodaraocolidirTime == 0) && inattacktimer == 0 && (!(atacipationactiontime <= 0)))
                {
                    Quaternion rotate = new Quaternion();
                    if (Player != null)
                        rotate = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rotate, rotspeed * Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine, so damage can be delayed. hitsAtStart lets it reset hits after 0.05 s
    /// only if this call raised it.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        int hitsAtStart = hits;
        // Resistencias ====================================================================================
        if (colliderTrigger.gameObject.tag == "DeadZone")
            if (caindo == false)
            {
                hits++;
                inimigosmortos++;
                PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
                caindo = true;
                Destroy(gameObject, 1);
            }
        // Turns to a random yaw within 50 degrees either side of hitrot, a look rotation along
        // -transform.position, then blocks facing the player for rodaraocolidirCooldown.
        if ((rodaraocolidirTime == 0) && colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }
        // KiBlastStun costs no health and gives half the light knockback; it is not blocked by
        // invulnerability, only by Berserker or escape.
        if (Berserker == 0 && scapetimer == 0)
            if (hits == 0 && (colliderTrigger.gameObject.name == "KiBlastStun"))
            {
                resistencia--;
                hits++;
                movetoback = movetobackcooldown[0] / 2;
            }
        if (invuneravel == 0)
        {
            if (Berserker == 0 && scapetimer == 0)
                if ((hits == 0) && (colliderTrigger.gameObject.name == "ImpulsePunch"))
                {
                    control = false;
                    vida--;
                    hits++;
                    GetComponent<EnemyAnimator>().hit1 = true;
                    yield return new WaitForSeconds(1);
                    control = true;
                    resistencia -= 4;
                    movetoback = movetobackcooldown[0];
                }
            if (Berserker == 0 && scapetimer == 0)
                if ((hits == 0) && (colliderTrigger.gameObject.name == "ImpulseKiblast"))
                {
                    resistencia--;
                    vida--;
                    hits++;
                    GetComponent<EnemyAnimator>().hit = true;
                    movetoback = movetobackcooldown[0];
                }
            // ImpulseEspecial ignores Berserker and escape: it cancels every attack and the armour
            // and uses the longer knockback in index 1.
            if ((hits == 0) && (colliderTrigger.gameObject.name == "ImpulseEspecial"))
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
                vida--;
                hits++;
                GetComponent<EnemyAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }
        yield return new WaitForSeconds(0.05f);
        if (hits > hitsAtStart) hits = 0;
    }

    /// <summary>
    /// inattacktimer equals the combo length, which blocks wandering and turning while the combo
    /// runs.
    /// </summary>
    public virtual void Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// Zeroing combotimer ends the combo block in FixedUpdate. Each of the four effects waits 0.1
    /// s, shows for 0.1 s, then hides, and a further 0.5 s passes, so about 1.3 s go by before
    /// atacando clears. punchseffects needs four entries.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        GetComponent<EnemyAnimator>().combo = true;
        int randanim = 0;
        if (control && (invuneravel == 0))
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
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
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimator>().combo = false;
        wait = 0;
    }

    /// <summary>
    /// The projectile spawns after kiblastcooldown seconds, and only if control remains and the
    /// enemy is not invulnerable; atacando is cleared by the kiblasttimer block.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control && (invuneravel == 0))
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Armour starts at once, the projectile spawns at 1 s, and the animator flag clears after
    /// especialcooldown seconds in total.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimator>().especial = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if (control && (invuneravel == 0))
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds(especialcooldown - 1);
        randomattack = UnityEngine.Random.Range(0, 4);
        GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// After a 1 s pause the dash timers start, and FixedUpdate then moves the dash and ends it
    /// with AttackPunch.
    /// </summary>
    public virtual IEnumerator Dash()
    {
        antecipationaction = antecipationactioncooldown;
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Ends the dash, spawns dashObj, holds powerPunch for 0.5 s, then clears attack state and
    /// draws the next attack type.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimator>().powerPunch = true;
        if (control && (invuneravel == 0))
            Instantiate(dashObj, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds(0.5f);
        GetComponent<EnemyAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }

    /// <summary>
    /// Empty here; virtual, so a subclass can override it.
    /// </summary>
    public virtual void MenosVida()
    {
    }

    public virtual void Main()
    {
    }
}
