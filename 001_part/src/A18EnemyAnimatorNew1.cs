/*
 * An enemy AI that runs its whole fight from FixedUpdate, which treats a set of countdown fields
 * as its state: combo, dash, ki blast, special, escape, jump-back, knockback, recovery and
 * anticipation. For most of these, zero means idle and a value below zero means the countdown has
 * just ended, which triggers a follow-up action once before the field is reset to zero. The
 * coroutines Punchs, Kiblast, Especial, Dash and AttackPunch arm those timers and spawn prefabs,
 * while OnTriggerEnter lowers vida and resistencia and starts knockback when named colliders touch
 * it. Each step, several timers are copied into EnemyAnimator.timers, and EnemyAnimator's bool
 * flags drive the animations. Start finds Player and keeps control off for the first two seconds.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class A18EnemyAnimatorNew1 : MonoBehaviour
{
    /// <summary>
    /// Gates attacking, turning and most countdowns. It is false during the two-second start,
    /// recovery, the ImpulsePunch stun, falling and death.
    /// </summary>
    public bool control;
    public bool atacando;
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Invulnerability countdown in seconds. While above zero, combo and dash movement are skipped
    /// and atacando is cleared every step. Berserker forces it back to zero.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Poise counter. OnTriggerEnter subtracts from it, and once it drops below zero FixedUpdate
    /// starts recovery and refills it from resistenciavalue.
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
    /// Knockback durations. Index 0 is used for normal hits (halved for KiBlastStun) and index 1
    /// for ImpulseEspecial, so it needs at least two entries.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    public float atacipationactiontime;
    /// <summary>
    /// Anticipation delay per attack, indexed by randomattack (0 to 3), so it needs four entries.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Latch holding 0 or 1. It is set to 1 once anticipation has been armed, so the delay is not
    /// re-armed every step while the enemy stays in range.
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
    /// Chooses the next attack: 0 combo, 1 ki blast, 2 dash, 3 special. Values 0 and 1 attack
    /// inside distMin; 2 and 3 attack from 15 to 20 units away.
    /// </summary>
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// A 5 degree turn about the vertical axis. The 11-ray sweeps apply it after each ray, so they
    /// test headings from 0 to 50 degrees off targetray.forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    public Vector3 InitialRotaion;
    public Vector3 poss;
    public Vector3 pointtomove;
    public float disttopoint;
    public float rot;
    public Vector3 posplayer;
    public float newdist;
    /// <summary>
    /// Read at indices 0 to 3 by Punchs, so it needs four entries.
    /// </summary>
    public GameObject[] punchseffects;
    public GameObject speedbody;
    public int inimigosmortos;
    public int hits;
    /// <summary>
    /// Set by a DeadZone trigger. While true, ground snapping and tilt flattening are skipped and
    /// the fall motion runs.
    /// </summary>
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// Fall direction: 0 not chosen yet, 1 forward, 2 backward. The first choice sticks for the
    /// rest of the fall.
    /// </summary>
    public int caidoDirection;

    /// <summary>
    /// Sets a random starting yaw, refills resistance, hides the effect objects and picks the first
    /// attack. It also picks a wander point within 15 units of the player on x and z, then waits
    /// two seconds before enabling control.
    /// </summary>
    public virtual IEnumerator Start()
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
        yield return new WaitForSeconds(2);
        control = true;
    }

    public virtual void FixedUpdate()
    {
        var destroyedState = true;
        // Copies timers into EnemyAnimator.timers before this step changes them, so the animator
        // sees last step's values. Indices 8 and 9 both carry movetoback, and the array needs at
        // least 11 slots.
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
        // Reloaded every step so that kills saved by other enemies are included before this one
        // adds its own in OnTriggerEnter.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

        // Losing control (stun, recovery, falling) cancels any attack in progress by zeroing its
        // timer and releasing the attacking flag.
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

        // Measured before any movement this step. The wander-point check below uses this value.
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);

        if (caindo == false)
        {
            float groundY;
            Vector3 groundPosition;
            // Pins the enemy to a fixed ground height unless it is falling.
            groundY = -1.53f;
            groundPosition = transform.position;
            groundPosition.y = groundY;
            transform.position = groundPosition;
        }
        int resetZ;
        Quaternion flatRotation;
        resetZ = 0;
        flatRotation = transform.rotation;
        float rotationZ;
        rotationZ = resetZ;
        // Zeroing the quaternion's x and z leaves only y and w, which is a pure rotation about the
        // vertical axis. This removes pitch and roll unless the enemy is falling.
        if (!caindo) flatRotation.z = rotationZ;
        transform.rotation = flatRotation;
        int resetX;
        Quaternion levelRotation;
        resetX = 0;
        levelRotation = transform.rotation;
        float rotationX;
        rotationX = resetX;
        if (!caindo) levelRotation.x = rotationX;
        transform.rotation = levelRotation;
        //Reseta a rotação

        if (caindo == true)
        {
            float tiltForward;
            float tiltBack;
            Vector3 forwardAngles;
            control = false;
            // Copies quaternion components, not angles. Only caindoRotation.x is used as a tilt
            // target below.
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            // With no knockback running, the enemy tips and slides forward. Knockback or death
            // sends it backward instead, and caidoDirection keeps whichever was picked first.
            if (movetoback == 0)
            {
                if (caidoDirection == 0)
                {
                    caidoDirection = 1;
                }
                if (caidoDirection == 1)
                {
                    // The blend factor is deltaTime*speed/2. For example, speed 10 with a 0.02 s
                    // step gives 0.1, closing a tenth of the gap each step.
                    tiltForward = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    forwardAngles = transform.eulerAngles;
                    forwardAngles.x = tiltForward;
                    transform.eulerAngles = forwardAngles;
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }

            if (movetoback > 0 || destroyed == destroyedState)
            {
                if (caidoDirection == 0)
                {
                    caidoDirection = 2;
                }
                if (caidoDirection == 2)
                {
                    // Held at 1 so the knockback block below keeps pushing the enemy backward for
                    // as long as it falls.
                    movetoback = 1;
                    tiltBack = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    var backAngles = transform.eulerAngles;
                    backAngles.x = tiltBack;
                    transform.eulerAngles = backAngles;
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }

        Vector3 direction = targetray.forward;
        RaycastHit rayHit;

        // MenosVida is called on every step while vida is at or below zero. destroyed is not
        // cleared anywhere in this class.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }

        if (destroyed == true)
        {
            control = false;
            destroyedObj.active = true;
            // A dead enemy drifts backward, and dist is zeroed.
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }
        //--ando para longe---------- 

        if (disttopoint < 10)
        {
            pointtomove = UnityEngine.Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;
        }



        if (destroyed == false)
        {

            if (Player != null && recomporresisttimer == 0 && destroyed == false)
            {
                // Skipped during recovery, so dist keeps its last value until recovery ends.
                dist = Vector3.Distance(myTransform.position, Player.position);
            }

            // Strictly below zero triggers recovery. For example, with resistenciavalue 5, an
            // ImpulsePunch (-4) leaves 1, then two ImpulseKiblast hits take it to 0 and then -1,
            // which starts recovery with fresh invulnerability.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            // While counting down, recovery keeps control off. It ends on the step the value first
            // goes below zero.
            if (recomporresisttimer > 0)
            {
                recomporresisttimer = recomporresisttimer - Time.deltaTime;
                control = false;

            }
            // Recovery ends on the step the timer passes zero. The enemy turns to a random heading
            // and escapes toward poss. poss is 50 units from the enemy along that heading.
            if (recomporresisttimer < 0)
            {
                var randomAngle = UnityEngine.Random.Range(0, 360);
                var angles = transform.eulerAngles;
                float angleY;
                angleY = randomAngle;
                angles.y = angleY;
                transform.eulerAngles = angles;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }

            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel = invuneravel - Time.deltaTime;
            }

            if (invuneravel < 0)
            {
                invuneravel = 0;
            }

            if (control == true)
            {
                if (antecipationaction > 0) { antecipationaction = antecipationaction - Time.deltaTime; }
                if (antecipationaction < 0) { antecipationaction = 0; }

                // inattack controler
                if (inattacktimer > 0) { inattacktimer = inattacktimer - Time.deltaTime; }
                if (inattacktimer < 0) { inattacktimer = 0; }


                // The combo walks forward and sweeps eleven 1-unit rays, and the first ray that
                // hits starts Punchs. Punchs zeroes combotimer before its first yield, so the
                // block at 314 does not fire a second time.
                if (invuneravel == 0 && combotimer > 0)
                {
                    combotimer = combotimer - Time.deltaTime;
                    int comboHit;
                    comboHit = 0;
                    if (Player != null) { posplayer = Player.position; }
                    newdist = Vector3.Distance(transform.position, posplayer);
                    if (comboHit == 0) { transform.Translate(Vector3.forward * Time.deltaTime * speed); }
                    for (var i = 0; i <= 10; i++)
                    {
                        Debug.DrawRay(targetray.position, direction * (float)1, Color.yellow);
                        if (comboHit == 0)
                        {
                            if (Physics.Raycast(targetray.position, direction, out rayHit, (float)1, (int)layermask))
                            {
                                StartCoroutine(Punchs());
                                comboHit = 1;
                            }
                            direction = stepAngle * direction;
                        }
                    }
                    // If no ray hit but the player is within 2 units, a negative timer is forced
                    // so the block at 314 throws the punches on this same step.
                    if (comboHit == 0 && newdist < 2)
                    {
                        combotimer = -0.1f;
                        comboHit = 1;
                    }
                }

                // Negative means the combo ended, either by running out or by the close-range
                // case, so every combo ends in Punchs.
                if (combotimer < 0)
                {
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }


                if (kiblasttimer > 0)
                {
                    kiblasttimer = kiblasttimer - Time.deltaTime;
                }

                // Ending the ki blast timer releases atacando. The coroutine spawns the blast on
                // its own schedule.
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }



                // The dash works like the combo but moves at dashspeed and uses rays of length
                // raydist, and a hit starts AttackPunch. AttackPunch zeroes dashtimer at once, so
                // the block at 362 is skipped after a ray hit.
                if (invuneravel == 0 && dashtimer > 0)
                {
                    dasheffectobj.active = true;
                    dashtimer = dashtimer - Time.deltaTime;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    int dashHit;
                    dashHit = 0;
                    if (Player != null) { posplayer = Player.position; }
                    newdist = Vector3.Distance(transform.position, posplayer);
                    for (var i = 0; i <= 10; i++)
                    {
                        Debug.DrawRay(targetray.position, direction * raydist, Color.green);
                        if (dashHit == 0 && Physics.Raycast(targetray.position, direction, out rayHit, raydist, (int)layermask))
                        {
                            StartCoroutine(AttackPunch());
                            dashHit = 1;
                        }
                        direction = stepAngle * direction;
                    }
                    if (dashHit == 0 && newdist < 2)
                    {
                        dashtimer = -0.1f;
                        dashHit = 1;
                    }

                }

                // A dash that times out or ends at close range still finishes with AttackPunch and
                // hides the dash effect.
                if (dashtimer < 0)
                {
                    dasheffectobj.active = false;
                    wait = 0;
                    StartCoroutine(AttackPunch());
                    dashtimer = 0;
                }

                if (especialtimer > 0)
                {
                    especialtimer = especialtimer - Time.deltaTime;
                }

                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                }

                if (rodaraocolidirTime > 0) { rodaraocolidirTime = rodaraocolidirTime - Time.deltaTime; }
                if (rodaraocolidirTime < 0) { rodaraocolidirTime = 0; }

                //---BERSERKER---
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker = Berserker - Time.deltaTime;
                }

                if (Berserker < 0) { Berserker = 0; }



                //--- scape effect ----------
                if (scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
                {
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    var lookRotation = Quaternion.LookRotation(poss - myTransform.position
                            , transform.up * Time.deltaTime);

                    transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation, Time.deltaTime);
                    scapetimer = scapetimer - Time.deltaTime;
                }

                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }

                // Leaving the 50-unit square centred on the origin cancels any jump-back before it
                // moves the enemy further out.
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

                if (jumpbacktimer > 0)
                {
                    jumpbacktimer = jumpbacktimer - Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if (jumpbacktimer < 0)
                {
                    jumpbacktimer = 0;
                }

                // The condition holds unless both combo and dash are running. Speed is slide*5, so
                // the slide slows as it counts down.
                if (slide > 0)
                {
                    if (combotimer == 0 || dashtimer == 0)
                    {
                        transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
                        slide = slide - Time.deltaTime;
                    }
                }

                if (slide < 0)
                {
                    slide = 0;
                    atacando = false;
                }
            }

            //--Preparar ataque----------

            if (atacando == false)
            {
                if (atacipationactiontime <= 0 && wait > 0)
                {
                    atacipationactiontime = 0;
                    wait = 0;
                }
                if (atacipationactiontime < 0) { atacipationactiontime = 0; }
            }

            //--- Move To Back ----------

            if (movetoback > 0)
            {
                movetoback = movetoback - Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }

            if (movetoback < 0)
            {
                movetoback = 0;
                GetComponent<EnemyAnimator>().hit = false;
                GetComponent<EnemyAnimator>().hit1 = false;
                GetComponent<EnemyAnimator>().hitImpact = false;
            }
            // --- config

            if (control == true)
            {
                // escolha de ataque;

                if (antecipationaction == 0)
                {
                    // Close-range attackers walk toward the wander point, not the player, until
                    // dist falls to distMin. Turning toward the player is done further below.
                    if (randomattack == 0 || randomattack == 1)
                        if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
                        {
                            transform.Translate(Vector3.forward * speed * Time.deltaTime);
                            var lookRotation = Quaternion.LookRotation(pointtomove - myTransform.position
                                    , transform.up * Time.deltaTime);

                            transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation, rot * Time.deltaTime);
                        }
                    if (randomattack == 2 || randomattack == 3)
                    {
                        // Inside distMin with everything idle, ranged attackers pick escape,
                        // jump-back or a combo at random. choiceCount starts at 0 every step, so
                        // exactly one pick happens per eligible step.
                        if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0)
                        {
                            int choiceCount;
                            choiceCount = 0;
                            if (choiceCount == 0)
                            {
                                var choice = UnityEngine.Random.Range(0, 3);
                                Debug.Log(choice);
                                if (choice == 0) { scapetimer = scapecooldown; }
                                if (choice == 1) { jumpbacktimer = jumpbackcooldown; }
                                if (choice == 2) { atacando = true; Combo(); }
                                choiceCount = choiceCount + 1;
                                Debug.Log(choiceCount);
                            }
                        }
                        if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                        {
                            transform.Translate(Vector3.forward * speed * Time.deltaTime);
                            var lookRotation = Quaternion.LookRotation(pointtomove - myTransform.position
                                    , transform.up * Time.deltaTime);

                            transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation, rot * Time.deltaTime);
                        }
                    }
                }





                // ataques
                if (antecipationaction == 0)
                {
                    if (invuneravel == 0 && scapetimer == 0)
                    {
                        // The nested ifs bind the else to the distance test. Out of range, wait
                        // and atacando are cleared. In range, anticipation is armed once per latch
                        // using the delay for the current attack.
                        if (atacipationactiontime == 0) if (randomattack == 0 || randomattack == 1) if (dist < distMin)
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
                        // Ranged attacks (2 and 3) only arm when dist is strictly between 15 and
                        // 20.
                        if (atacipationactiontime == 0) if (randomattack == 2 || randomattack == 3) if (dist > 15 && dist < 20)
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
                        // The countdown at 588 drives atacipationactiontime below zero, and the
                        // next step launches the attack for randomattack, but only if every attack
                        // timer is idle. The field is then reset to 0 either way.
                        if (atacando == true && atacipationactiontime < 0)
                        {
                            if (randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0) { Combo(); }
                            if (randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0) { StartCoroutine(Kiblast()); }
                            if (randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0) { StartCoroutine(Dash()); }
                            if (randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0) { StartCoroutine(Especial()); }
                            atacipationactiontime = 0;
                        }
                    }
                    // This countdown runs only while antecipationaction is zero. Each attack
                    // coroutine sets antecipationaction, which pauses both attack selection and
                    // this countdown.
                    if (atacipationactiontime > 0) { atacipationactiontime = atacipationactiontime - Time.deltaTime; }
                }


                //---fica de frente---------- 
                if (control == true)
                {
                    // Close-range attackers turn toward the player within distMax, and ranged ones
                    // within 20 units. A third case turns the enemy toward the player during an
                    // armed anticipation. The turn blend is rotspeed*deltaTime.
                    if (randomattack == 0 || randomattack == 1)
                        if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
                        {
                            if (Player != null)
                            {
                                var lookAtPlayer = Quaternion.LookRotation(Player.position - myTransform.position
                                        , transform.up * Time.deltaTime);

                                myTransform.rotation = Quaternion.Slerp(myTransform.rotation, lookAtPlayer, rotspeed * Time.deltaTime);
                            }
                        }
                    if (randomattack == 2 || randomattack == 3)
                        if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
                    {
                        if (Player != null)
                        {
                            var lookAtPlayer = Quaternion.LookRotation(Player.position - myTransform.position
                                    , transform.up * Time.deltaTime);

                            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, lookAtPlayer, rotspeed * Time.deltaTime);
                        }
                    }
                    if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0)
                    {
                        if (Player != null)
                        {
                            var lookAtPlayer = Quaternion.LookRotation(Player.position - myTransform.position
                                    , transform.up * Time.deltaTime);

                            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, lookAtPlayer, rotspeed * Time.deltaTime);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine. hits allows one hit per contact window. The window closes 0.05 seconds
    /// after the handler that opened it ends, or about 1.05 seconds for ImpulsePunch.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Snapshot of hits. At the end, hits is reset only if this call raised it, so a call that
        // scored nothing cannot close another call's window early.
        int hitsAtEntry = hits;
        // The caindo guard counts and saves each kill once. The object is destroyed one second
        // after falling starts.
        if (colliderTrigger.gameObject.tag == "DeadZone")
        {
            if (caindo == false)
            {
                hits++;

                inimigosmortos ++;
                PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
                caindo = true;
                Destroy(gameObject, 1);
            }
        }



        // Turns the enemy to a random yaw within 50 degrees either side of hitrot.
        // rodaraocolidirTime then blocks repeats and suspends turning toward the player.
        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }

        // Not gated by invuneravel. It costs one resistance and half the normal knockback.
        if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
        {
            resistencia = resistencia - 1;
            hits++;

            movetoback = movetobackcooldown[0] / 2;
        }

        if (invuneravel == 0)
        {
            // Control returns after a one-second stun, and only then are the resistance loss and
            // knockback applied. hits stays raised for the whole stun, so other hits are ignored.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
            {
                control = false;
                vida = vida - 1;
                hits++;

                GetComponent<EnemyAnimator>().hit1 = true;
                yield return new WaitForSeconds(1);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }

            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
            {
                resistencia = resistencia - 1;
                vida = vida - 1;
                hits++;

                GetComponent<EnemyAnimator>().hit = true;
                movetoback = movetobackcooldown[0];
            }

            // Checks neither Berserker nor scapetimer. It cancels every attack and Berserker,
            // costs 4 resistance and a life, and uses the longer knockback entry.
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")			{
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;
                scapetimer = 0;
                dasheffectobj.active = false;
                Berserker = 0;
                atacando = false;

                resistencia -= 4;
                vida = vida - 1;
                hits++;
                GetComponent<EnemyAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];

            }


        }

        yield return new WaitForSeconds(0.05f);
        if (hits > hitsAtEntry) hits = 0;
    }


    //--combo-------------------------------
    public virtual void Combo()
    {
        // inattacktimer gets the same duration, so walking, attack selection and facing the player
        // pause until the combo ends.
        combotimer = combocooldown;
        inattacktimer = combotimer;

    }

    public virtual IEnumerator Punchs()
    {
        // This runs at once when StartCoroutine is called, before the first yield, so FixedUpdate
        // does not trigger a second Punchs on the same step.
        combotimer = 0;
        // animation
        GetComponent<EnemyAnimator>().combo = true;

        var randanim = 0;
        if (control == true && invuneravel == 0)
        {
            // The combo object is spawned only if the enemy still has control and is not
            // invulnerable. It is parented to the enemy so it moves with it.
            var combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }

        // Each of the four effects appears 0.1 s after the previous one is hidden and stays up for
        // 0.1 s, giving 0.8 s in total. A 0.5 s wait follows before atacando, the animator flag
        // and wait are released.
        for (var a = 0; a <= 3; a++)
        {
            speedbody.active = false;
            if (a == 0)
            {
                yield return new WaitForSeconds(0.1f);

                punchseffects[a].active = true;
            }
            if (a == 1)
            {
                yield return new WaitForSeconds(0.1f);

                punchseffects[a].active = true;
            }
            if (a == 2)
            {
                yield return new WaitForSeconds(0.1f);

                punchseffects[a].active = true;
            }
            if (a == 3)
            {
                yield return new WaitForSeconds(0.1f);

                punchseffects[a].active = true;
            }

            yield return new WaitForSeconds(0.1f);

            punchseffects[a].active = false;
            Debug.Log(randanim);
        }
        speedbody.active = true;
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimator>().combo = false;
        wait = 0;
    }


    public virtual IEnumerator Kiblast()
    {
        // Sets antecipationaction, which pauses attack selection. After kiblastcooldown seconds
        // the blast is spawned, if the enemy still has control and is not invulnerable, and the
        // next attack is picked.
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);

        if (control == true && invuneravel == 0) Instantiate(kiblastObj, target.transform.position, target.transform.rotation);

        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;

    }

    public virtual IEnumerator Especial()
    {
        // Berserker starts immediately, and the projectile spawns after 1 second. The animator
        // flag stays on for especialcooldown - 1 seconds in total, for example 4 seconds with a
        // cooldown of 5.
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimator>().especial = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);

        if (control == true && invuneravel == 0)
        {
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
        }

        yield return new WaitForSeconds(especialcooldown - 2);
        randomattack = UnityEngine.Random.Range(0, 4);
        GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// The one-second pause is the wind-up. Setting dashtimer then hands the charge and hit sweep
    /// over to FixedUpdate.
    /// </summary>
    public virtual IEnumerator Dash()
    {
        antecipationaction = antecipationactioncooldown;

        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    public virtual IEnumerator AttackPunch()
    {
        // dashtimer is zeroed before the first yield, so the dash block stops on this step. After
        // 0.5 s every attack flag is released and a new attack is picked.
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimator>().powerPunch = true;

        if (control == true && invuneravel == 0) Instantiate(dashObj, target.transform.position, target.transform.rotation);

        yield return new WaitForSeconds(0.5f);
        GetComponent<EnemyAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }

    //--menosvida-------------------------------

    public virtual void MenosVida()
    {
    }

    public virtual void Main()
    {

    }
}
