/*
 * Drives one enemy fighter on each physics step. FixedUpdate pins it to a fixed height and
 * yaw-only pose, counts down a set of float timers, and chooses between wandering toward
 * pointtomove, escaping, jumping back and one of four attacks picked by randomattack. The attack
 * coroutines load the timers that FixedUpdate then runs down; when they finish they reroll
 * randomattack and clear wait. OnTriggerEnter lowers vida and resistencia on named hit colliders,
 * and a resistencia below zero starts a stagger followed by an escape. State is shared with the
 * sibling EnemyAnimator component and with the PlayerPrefs key "InimigosMortos".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CauliflaEnemyAnimator : MonoBehaviour
{
    /// <summary>
    /// While false, FixedUpdate zeroes the attack timers and skips every block gated on control.
    /// Start, the stagger and ImpulsePunch each clear it for a while.
    /// </summary>
    public bool control;
    /// <summary>
    /// Set when an attack is committed and cleared when that attack's coroutine or timer ends.
    /// While it is set, wandering and the idle turn toward the player are blocked.
    /// </summary>
    public bool atacando;
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Counts down from invunecooldown after a stagger. While it is nonzero, the combo and dash
    /// rushes do not run and the three Impulse triggers are ignored. A positive Berserker forces it
    /// back to 0 on every step.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    public int resistencia;
    /// <summary>
    /// resistencia starts at this value and hits subtract from it. For example, with 5, an
    /// ImpulsePunch (-4) leaves 1 and an ImpulseKiblast (-1) leaves 0, which does not stagger yet.
    /// A second ImpulseKiblast gives -1, which starts the stagger and refills it to 5.
    /// </summary>
    public int resistenciavalue;
    /// <summary>
    /// Stagger timer. While it is positive, control is forced off. Because dist is refreshed only
    /// while this is exactly 0, dist keeps its last value during a stagger.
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
    /// Loaded with the length of the current attack. While it is nonzero, the fighter does not
    /// wander, commit a new attack or turn toward the player.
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
    public float movetoback;
    /// <summary>
    /// Knockback durations. Index 0 is used for ImpulsePunch and ImpulseKiblast, half of index 0
    /// for KiBlastStun, and index 1 for ImpulseEspecial, so the array needs at least two entries.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    public float atacipationactiontime;
    /// <summary>
    /// Windup time per attack, indexed by randomattack (0 to 3), so it needs at least four entries.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Latch set to 1 once an attack is committed, so the windup is loaded only on the first
    /// qualifying step. The attack coroutines and the idle check in FixedUpdate reset it to 0.
    /// </summary>
    public int wait;
    /// <summary>
    /// Post-launch pause set by Kiblast, Especial, Dash and AttackPunch. While it is positive,
    /// wandering and the choice of a new attack are suspended.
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
    /// Armor window set by Especial and Dash. While it is positive, KiBlastStun, ImpulsePunch and
    /// ImpulseKiblast are ignored. ImpulseEspecial still lands and zeroes it.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;
    public bool destroyed;
    public GameObject destroyedObj;
    /// <summary>
    /// Distance to the player, compared against distMin for closing in or backing off, and against
    /// distMax for turning toward the player.
    /// </summary>
    public float dist;
    public float distMax;
    public float distMin;
    /// <summary>
    /// Selects the attack: 0 Combo, 1 Kiblast, 2 Dash, 3 Especial. Values 0 and 1 close in to
    /// within distMin. Values 2 and 3 strike only when dist lies strictly between 15 and 20, and
    /// back off when closer than distMin.
    /// </summary>
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// A 5 degree yaw step. Eleven rays stepped by it cover angles 0, 5, ..., 50 degrees, a 50
    /// degree fan to one side of targetray.forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    public Vector3 InitialRotaion;
    public Vector3 poss;
    /// <summary>
    /// Wander target. It is rerolled once the fighter comes within 10 units of it.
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
    /// <summary>
    /// Keeps one DeadZone contact from counting the same kill twice.
    /// </summary>
    private bool deadZoneCounted;
    
    public IEnumerator Start()
    {
        // FindGameObjectWithTag returns a GameObject, so a "Player"-tagged object must exist when
        // Start runs.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        // The int overload of Random.Range excludes its upper bound, so this yields 0 to 3, one
        // value for each attack.
        randomattack = UnityEngine.Random.Range(0, 4);
        // The first wander target lies in a 30 by 30 square on x and z centred on the player.
        pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        control = false;
        // Unity runs an IEnumerator Start as a coroutine, so the fighter stays idle for its first
        // 2 s.
        yield return new WaitForSeconds(2);
        control = true;
    }

    public void FixedUpdate()
    {
        // Mirrors timers into EnemyAnimator.timers on every step. Indices up to 10 are written, so
        // that array needs at least 11 slots.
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
        // Reread each step so the value OnTriggerEnter increments matches what is currently stored
        // under that key.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        // Only the attack and escape timers are zeroed here. jumpbacktimer, movetoback and the
        // stagger timer keep running.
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
        // Measured before the height fix below. Only the 10 unit threshold reads it, and that
        // threshold is much larger than any height difference.
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);
        // Keeps the body at a fixed height and turned only about y, whatever physics or Translate
        // did on the previous step.
        var fixedpos = transform.position;
        fixedpos.y = -1.53f;
        transform.position = fixedpos;
        var fixedrot = transform.rotation;
        fixedrot.z = 0;
        transform.rotation = fixedrot;
        fixedrot = transform.rotation;
        fixedrot.x = 0;
        transform.rotation = fixedrot;
        // Taken once per step. The ray sweeps below rotate this local copy, not targetray.
        var forward = targetray.forward;
        RaycastHit hit = new RaycastHit();
        // Once vida reaches 0, destroyed latches. From then on control stays off, the body drifts
        // backward at movetobackforce and none of the !destroyed logic runs.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }
        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }
        if(disttopoint < 10)
        {
            // Picks a point within 50 units of the world origin, not of the fighter. For example,
            // (12, 30, -40) becomes (12, player y, -40).
            pointtomove = UnityEngine.Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;
        }
        if (!destroyed)
        {
            if (Player != null && recomporresisttimer == 0 && destroyed == false)
            dist = Vector3.Distance(myTransform.position, Player.position);

            // Stagger start: refill resistencia, start the recovery timer and grant invuneravel
            // for invunecooldown seconds.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            // Forcing control off here makes the control==false block zero the attack timers at
            // the start of the next step.
            if (recomporresisttimer > 0)
            {
                recomporresisttimer -= Time.deltaTime;
                control = false;
            }
            // A negative recovery timer means the stagger just ended. The fighter faces a random
            // yaw and escapes toward poss, a point 50 units ahead of it in that
            // direction.
            if (recomporresisttimer < 0)
            {
                var randsca = UnityEngine.Random.Range(0, 360);
                var fixpoint = transform.eulerAngles;
                fixpoint.y = randsca;
                transform.eulerAngles = fixpoint;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }
            // Runs outside the control block, so invulnerability wears off during a stagger too.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0)
                invuneravel = 0;
            // Timer countdowns follow one pattern: count down while positive, then, on the step a
            // timer goes negative, run its end action and reset it to 0.
            if (control == true)
            {

                if (antecipationaction > 0)
                    antecipationaction -= Time.deltaTime;
                if (antecipationaction < 0)
                    antecipationaction = 0;


                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0)
                    inattacktimer = 0;


                if (invuneravel == 0)
                {
                    // Combo rush: the fighter moves at speed and sweeps 11 rays of length 1. The
                    // first ray that hits starts Punchs. Unity runs a started coroutine up to its
                    // first yield immediately, and Punchs zeroes combotimer first, so the rush
                    // ends on the same step.
                    if (combotimer > 0)
                    {
                        combotimer -= Time.deltaTime;
                        int found = 0;
                        if (Player != null)
                            posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);
                        if (found == 0)
                            transform.Translate(Vector3.forward * Time.deltaTime * speed);

                        for (int i = 0; i < 11; i++)
                        {
                            Debug.DrawRay(targetray.position, forward * 1, Color.yellow);
                            if (found == 0)
                            {
                                if (Physics.Raycast(targetray.position, forward, out hit, 1, layermask))
                                {
                                    StartCoroutine(Punchs());
                                    found = 1;
                                }
                                forward = stepAngle * forward;
                            }
                        }
                        // With nothing hit but the player within 2 units, -0.1 sends the timer
                        // into the expiry branch below on this same step.
                        if (found == 0 && newdist<2)
                        {
                            combotimer = -0.1f;
                            found = 1;
                        }
                    }
                }
                // Expiry, either timed out or forced: the punches run even without a ray hit.
                if (combotimer < 0)
                {
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }

                if (kiblasttimer > 0)
                    kiblasttimer -= Time.deltaTime;
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }

                if (invuneravel == 0)
                {
                    // Dash rush: the fighter moves at dashspeed and sweeps rays of length raydist.
                    // A hit starts AttackPunch, which zeroes dashtimer at once. Unlike the combo
                    // sweep, the rays keep rotating after a hit.
                    if (dashtimer > 0)
                    {
                        dasheffectobj.active = true;
                        dashtimer -= Time.deltaTime;
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                        int found = 0;
                        if (Player != null)
                            posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);
                        for (int i = 0; i < 11; i++)
                        {
                            Debug.DrawRay(targetray.position, forward * raydist, Color.green);
                            if (found == 0 && Physics.Raycast(targetray.position, forward, out hit, raydist, layermask))
                            {
                                StartCoroutine(AttackPunch());
                                found = 1;
                            }
                            forward = stepAngle * forward;
                        }
                        if (found == 0 && newdist < 2)
                        {
                            dashtimer = -0.1f;
                            found = 1;
                        }
                    }
                }
                // Expiry fallback, like the combo's: the dash effect is switched off and the power
                // punch lands anyway.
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


                // While this Fire-bounce timer runs, the fighter does not turn toward the player,
                // so the heading set in OnTriggerEnter holds.
                if (rodaraocolidirTime > 0)
                    rodaraocolidirTime -= Time.deltaTime;
                if (rodaraocolidirTime < 0)
                    rodaraocolidirTime = 0;


                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker < 0)
                    Berserker = 0; 

                // Escape: the fighter dashes forward while slerping toward poss at a rate of
                // Time.deltaTime, so it curves toward that point rather than snapping to it.
                if (scapetimer > 0)
                {
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    Quaternion rotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, Time.deltaTime);
                    scapetimer -= Time.deltaTime;
                }
                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }


                // Outside the ±25 square on x or z, jump-back is cancelled so the fighter does not
                // back out farther.
                if (transform.position.x >25)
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


                // The inner condition applies only while slide is positive. slide moves the
                // fighter at slide*5 units per second and decays by one each second.
                if (slide > 0)
                if (combotimer == 0 || dashtimer == 0)
                {
                    transform.Translate(Vector3.forward * Time.deltaTime * slide *5);
                    slide -= Time.deltaTime;
                }
                if (slide < 0)
                {
                    slide = 0;
                    atacando = false;
                }
            }
            // Once no attack is active and no windup is pending, the wait latch is released so the
            // next commit reloads the windup.
            if (atacando == false && atacipationactiontime <= 0)
            {
                if (wait > 0)
                {
                    atacipationactiontime = 0;
                    wait = 0;
                }
            }
            // Knockback runs outside the control block, so it still pushes during ImpulsePunch's
            // second and during a stagger. When it ends, it clears the EnemyAnimator hit flags.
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

            if (control == true)
            {
                if (antecipationaction == 0)
                {
                    // Attacks 0 and 1 walk toward pointtomove, not toward the player, whenever the
                    // fighter is idle and farther than distMin.
                    if (randomattack == 0 || randomattack == 1)
                        if (atacando == false && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0)
                        {
                            transform.Translate(Vector3.forward * speed * Time.deltaTime);

                            Quaternion lookrot = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, lookrot, rot * Time.deltaTime);
                        }
                    if (randomattack == 2 || randomattack == 3)
                    {
                        // Attacks 2 and 3 avoid close range. Inside distMin, one of three
                        // responses is drawn from 0 to 2: escape, jump back, or a Combo that also
                        // marks the fighter as attacking.
                        if (atacando == false && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                        {
                            int sca = UnityEngine.Random.Range(0, 3);
                            Debug.Log(sca);
                            if (sca == 0)
                                scapetimer = scapecooldown;
                            if (sca == 1)
                                jumpbacktimer = jumpbackcooldown;
                            if(sca == 2)
                            {
                                StartCoroutine(Combo());
                                atacando = true;
                            }

                        }
                        // Outside distMin, attacks 2 and 3 wander the same way as 0 and 1.
                        if (atacando == false && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                        {
                            transform.Translate(Vector3.forward * speed * Time.deltaTime);

                            Quaternion lookrot = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, lookrot, rot * Time.deltaTime);
                        }
                    }
                }
            }
            if (control == true && antecipationaction == 0)
            {
                if (invuneravel == 0 && scapetimer == 0)
                {
                    // Melee attacks commit inside distMin. The windup is loaded only while wait is
                    // 0, then wait latches.
                    if (randomattack == 0 || randomattack == 1)
                        if (!(dist >= distMin) && inattacktimer == 0)
                        {
                            if (wait == 0)
                            {
                                atacipationactiontime = atacipationactioncooldown[randomattack];
                                atacando = true;
                            }
                            wait = 1;
                        }
                    // Ranged attacks commit only when dist lies strictly between 15 and 20. For
                    // example, 17 qualifies, but 15 or 20 does not.
                    if (randomattack == 2 || randomattack == 3)
                        if (!(dist <= 15) && !(dist >= 20) && inattacktimer == 0)
                        {
                            if (wait == 0)
                            {
                                atacipationactiontime = atacipationactioncooldown[randomattack];
                                atacando = true;
                            }
                            wait = 1;
                        }
                    // The launch check runs before the decrement below, so the attack fires on the
                    // step after the windup falls below zero. It fires only if that attack's own
                    // timer is idle.
                    if (atacando == true && atacipationactiontime < 0)
                    {
                        if (randomattack == 0 && combotimer == 0)
                            StartCoroutine(Combo());
                        if (randomattack == 1 && kiblasttimer == 0)
                            StartCoroutine(Kiblast());
                        if (randomattack == 2 && dashtimer == 0)
                            StartCoroutine(Dash());
                        if (randomattack == 3 && especialtimer == 0)
                            StartCoroutine(Especial());
                        atacipationactiontime = 0;
                    }

                }
                if (atacipationactiontime > 0)
                    atacipationactiontime -= Time.deltaTime;
            }

            if (control == true)
            {
                // The idle turn toward the player works at up to distMax for attacks 0 and 1, and
                // at up to 20 for attacks 2 and 3. It is blocked while any rush, escape or Fire
                // bounce is running.
                if (randomattack == 0 || randomattack == 1)
                if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax))
                {
                    Quaternion rotatioin = default(Quaternion);
                    if (Player != null)
                        rotatioin = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rotatioin, rotspeed * Time.deltaTime);
                }
                if (randomattack == 2 || randomattack == 3)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20))
                {
                    Quaternion rotatioin = default(Quaternion);
                    if (Player != null)
                            rotatioin = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rotatioin, rotspeed * Time.deltaTime);
                }
                // Also keeps the fighter facing the player while a windup is pending and atacando
                // is clear.
                if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0)
                {
                    Quaternion rotatioin = default(Quaternion);
                    if (Player != null)
                            rotatioin = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rotatioin, rotspeed * Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine. hits lets only one hit count per
    /// contact window. The trigger that set it resets it 0.05 s later, or about 1.05 s later for
    /// ImpulsePunch, which waits first.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Only a call whose wait saw hits rise resets hits to 0. A trigger that changed nothing
        // leaves another trigger's window alone.
        int hitsAtEntry = hits;
        // deadZoneCounted keeps one contact from counting the same kill twice. The object is
        // destroyed 1 s later.
        if(colliderTrigger.gameObject.tag == "DeadZone" && !deadZoneCounted)
        {
            deadZoneCounted = true;
            hits += 1;
            inimigosmortos += 1;
            PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
            Destroy(gameObject,1);
        }


        // Fire contact: starts rodaraocolidirTime and turns to a random yaw within 50 degrees
        // either side of the yaw computed from the direction toward the world origin.
        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }

        // KiBlastStun ignores invuneravel. It costs 1 resistencia and half a knockback but no
        // vida.
        if (Berserker == 0)
            if (scapetimer == 0)
                if (hits == 0)
                    if (colliderTrigger.gameObject.name == "KiBlastStun")
                    {
                        resistencia -= 1;
                        hits += 1;
                        movetoback = movetobackcooldown[0]/2;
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
                            hits += 1;
                            GetComponent<EnemyAnimator>().hit1 = true;
                            yield return new WaitForSeconds(1);
                            control = true;
                            resistencia -= 4;
                            movetoback = movetobackcooldown[0];
                        }
            if (Berserker == 0)
                if (scapetimer == 0)
                    if (hits == 0)
                        if (colliderTrigger.gameObject.name == "ImpulseKiblast")
                        {
                            resistencia -= 1;
                            vida -= 1;
                            hits += 1;
                            GetComponent<EnemyAnimator>().hit = true;
                            movetoback = movetobackcooldown[0];
                        }
            // ImpulseEspecial ignores Berserker and scapetimer. It cancels every attack timer and
            // the armor, costs 4 resistencia and 1 vida, and uses the longer knockback.
            if (hits == 0)
                if (colliderTrigger.gameObject.name == "ImpulseEspecial")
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
                    hits += 1;
                    GetComponent<EnemyAnimator>().hitImpact = true;
                    movetoback = movetobackcooldown[1];
                }
        }
        yield return new WaitForSeconds(0.05f);
        if (hits > hitsAtEntry) hits = 0;
    }
    /// <summary>
    /// After a 1 s delay, loads the combo rush in FixedUpdate. inattacktimer gets the same length,
    /// so wandering and new commits wait for the rush to end.
    /// </summary>
    public IEnumerator Combo()
    {
        yield return new WaitForSeconds(1);
        combotimer = combocooldown;
        inattacktimer = combotimer;

    }
    /// <summary>
    /// Spawns comboObj at target, parented to the fighter, unless control is off or the fighter is
    /// invulnerable. It then shows each of the four punchseffects for 0.1 s after a 0.1 s gap, 0.8
    /// s in all. After a further 0.5 s it clears the attack state, so the whole sequence lasts
    /// about 1.3 s. punchseffects needs four entries.
    /// </summary>
    public IEnumerator Punchs()
    {
        combotimer = 0;
        GetComponent<EnemyAnimator>().combo = true;
        int randanim;
        randanim = 0;
        if (control == true && invuneravel == 0)
        {
            var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        for (int i = 0; i<4; i++)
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
            speedbody.active = true;
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimator>().combo = false;
        wait = 0;

    }

    /// <summary>
    /// The projectile spawns after the full kiblastcooldown, the same length as kiblasttimer, so it
    /// appears as the timer's end action clears atacando.
    /// </summary>
    public IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true && invuneravel == 0)
        Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }
    /// <summary>
    /// Armor and the pause begin at once. The projectile spawns after 1 s, and the especial flag is
    /// cleared after especialcooldown seconds in total.
    /// </summary>
    public IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimator>().especial = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if (control == true && invuneravel == 0)
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds(especialcooldown-1);
        randomattack = UnityEngine.Random.Range(0, 4);
        GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }
    /// <summary>
    /// After a 1 s windup, arms the armor and loads dashtimer, which drives the dash rush in
    /// FixedUpdate until a ray hit, contact or timeout calls AttackPunch.
    /// </summary>
    public IEnumerator Dash()
    {
        antecipationaction = antecipationactioncooldown;
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }
    /// <summary>
    /// Ends the dash immediately and spawns dashObj unless control is off or the fighter is
    /// invulnerable. It holds the powerPunch flag for 0.5 s, then releases all attack state and
    /// rerolls the next attack.
    /// </summary>
    public IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimator>().powerPunch = true;
        if (control == true && invuneravel == 0)
            Instantiate(dashObj, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds(0.5f);
        GetComponent<EnemyAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }


    public void MenosVida(){}
    public void Main(){}
}
