/*
 * Runs one enemy's whole behaviour from a single FixedUpdate that reads and counts down many float
 * timers. A positive timer means its phase is active and is counted down. A negative timer means
 * the phase has just ended and fires a one-time follow-up. Zero means idle. The attack coroutines
 * arm these timers and toggle effect objects; when an attack ends, directly or through
 * AttackPunch, they reroll randomattack, which picks one of four approach-and-attack profiles.
 * OnTriggerEnter turns named hit colliders into losses of vida and resistencia plus knockback, and
 * FixedUpdate turns those into stagger, recovery, escape and finally MenosVida and the destroyed
 * state.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class AdventureEnemyMedio1 : MonoBehaviour
{
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so setup happens at once and the 2-second
    /// wait keeps control false meanwhile. While control is false, FixedUpdate zeroes the attack
    /// timers and skips all movement and attack logic, so the enemy only idles. A GameObject tagged
    /// "Player" must exist, because its transform is read here and every step.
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
        // The integer Range excludes its upper bound, so the profile is 0 to 3. This matches the
        // indexing of atacipationactioncooldown by randomattack.
        randomattack = UnityEngine.Random.Range(0, 4);
        initialPosition = transform.position;
        // The float Range picks a wander point within 15 units of spawn on x and z, at the
        // player's height. For example, a spawn at x=10, z=-4 gives x in [-5, 25] and z in [-19,
        // 11].
        pointtomove = new Vector3(UnityEngine.Random.Range((initialPosition.x - 15), (initialPosition.x + 15)), Player.position.y, UnityEngine.Random.Range((initialPosition.z - 15), (initialPosition.z + 15)));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

    public virtual void FixedUpdate()
    {
        // Copies timers into EnemyAnimator slots 1 to 10 before this step updates them, so the
        // animator always sees the previous step's values. Slots 8 and 9 both receive movetoback.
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
        // Any stun or knockdown that clears control also cancels pending attacks, because these
        // timers are zeroed and the attacking flag released before the attack logic reads them.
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
        // disttopoint is only read by the moveinfixedarea block below, to decide when to choose a
        // new wander point.
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);
        // Unless the enemy is falling, its height is pinned to -1.53 every step, whatever movement
        // happened before.
        if (!caindo)
        {
            Vector3 groundPosition = transform.position;
            groundPosition.y = -1.53f;
            transform.position = groundPosition;
        }
        // Except while falling, zeroing the x and z quaternion components leaves only a rotation
        // about the vertical axis, so the enemy never stays pitched or rolled.
        Quaternion uprightRotation = transform.rotation;
        if (!caindo) uprightRotation.z = 0;
        transform.rotation = uprightRotation;
        uprightRotation = transform.rotation;
        if (!caindo) uprightRotation.x = 0;
        transform.rotation = uprightRotation;
        // While falling, caidoDirection latches the tumble direction on the first step and then
        // keeps it. Direction 1 tips forward and slides forward when there is no knockback.
        // Direction 2 tips toward the negated target pitch and slides backward when knocked back
        // or destroyed. Once one direction is latched, the other branch's second check fails.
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
                    float fallAngle = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, (Time.deltaTime * speed) / 2);
                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = fallAngle;
                    transform.eulerAngles = fallAngles;
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }

            }

            if ((movetoback > 0) || destroyed)
            {
                if (caidoDirection == 0)
                {
                    caidoDirection = 2;
                }

                if (caidoDirection == 2)
                {
                    // Resetting movetoback to 1 on every falling step means the knockback
                    // countdown further down never reaches zero while the enemy is falling
                    // backward.
                    movetoback = 1;
                    float fallAngle = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, (Time.deltaTime * speed) / 2);
                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = fallAngle;
                    transform.eulerAngles = fallAngles;
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }

            }

        }

        // direction starts along targetray.forward and is never reset within a step. Each ray
        // sweep turns it by stepAngle after each ray, so a sweep probes eleven rays fanned across
        // 50 degrees.
        Vector3 direction = targetray.forward;
        RaycastHit hit = new RaycastHit();
        // MenosVida is called on every step while vida is at or below zero. Its call counter makes
        // only the first call drop an item.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }

        // Once destroyed, control stays off and the enemy drifts backward at movetobackforce. dist
        // is forced to 0 so the range checks see the player as adjacent.
        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }

        // Within 10 units of the wander point, a new point is picked inside a sphere of radius
        // areasize around spawn, then flattened to the player's height. With areasize 8, the point
        // lies at most 8 units from spawn.
        if (moveinfixedarea)
        {
            if (!(disttopoint >= 10))
            {
                pointtomove = initialPosition + UnityEngine.Random.insideUnitSphere * areasize;
                pointtomove.y = Player.position.y;
            }

        }

        if (!destroyed)
        {
            // dist is frozen during stamina recovery, so range checks keep the last measured
            // distance until recovery ends.
            if (Player != null && recomporresisttimer == 0 && !destroyed)
            {
                dist = Vector3.Distance(myTransform.position, Player.position);
            }

            // A stagger fires once resistencia drops below zero. It starts a recovery countdown,
            // refills resistencia and grants invulnerability. With resistenciavalue 5, two
            // ImpulsePunch hits (minus 4 each) leave -3 and trigger it.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            // Recovery holds control false each step, which also zeroes the attack timers at the
            // top of the next step.
            if (recomporresisttimer > 0)
            {


                recomporresisttimer -= Time.deltaTime;
                control = false;
            }

            // This runs once, when recovery crosses below zero. It picks a random heading and
            // starts an escape. poss is 50 units from the enemy along that heading.
            if (recomporresisttimer < 0)
            {
                Vector3 scapeAngles = transform.eulerAngles;
                scapeAngles.y = UnityEngine.Random.Range(0, 360);
                transform.eulerAngles = scapeAngles;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * (float) 50;
                control = true;
            }

            // Invulnerability cancels atacando each step. The invuneravel == 0 gates below also
            // freeze the combo and dash sweeps while it lasts.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            if (invuneravel < 0)
            {
                invuneravel = 0;
            }

            // Inside this block each timer is counted down first and then checked for a negative
            // value in the same step. A timer that crosses zero therefore fires its follow-up on
            // that very step.
            if (control)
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

                if (invuneravel == 0)
                {
                    // During a combo the enemy walks forward and sweeps its ray fan. The first ray
                    // that hits layermask starts Punchs, which zeroes combotimer. doaction is
                    // local, so it resets every step.
                    if (combotimer > 0)
                    {
                        combotimer -= Time.deltaTime;
                        int doaction = default(int);
                        if (Player != null)
                        {
                            posplayer = Player.position;
                        }

                        newdist = Vector3.Distance(transform.position, posplayer);
                        if (doaction == 0)
                        {
                            transform.Translate(Vector3.forward * Time.deltaTime * speed);
                        }

                        for (var i = 0; i < 11; i++)
                        {
                            Debug.DrawRay(targetray.position, direction * 1, Color.yellow);
                            if (doaction == 0)
                            {
                                if (Physics.Raycast(targetray.position, direction, out hit, 1, layermask))
                                {
                                    StartCoroutine(Punchs());
                                    doaction = 1;
                                }

                                direction = stepAngle * direction;
                            }


                        }

                        // If no ray hit but the player is within 2 units, combotimer is forced
                        // slightly negative. The negative branch just below then starts Punchs on
                        // this same step.
                        if (doaction == 0)
                        {
                            if (newdist < 2)
                            {
                                combotimer = -0.1f;
                                doaction = 1;
                            }

                        }

                    }

                }

                // A negative combotimer, from a normal expiry or from the forced value above,
                // starts Punchs once. It is then set back to zero.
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

                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }

                // The dash works like the combo sweep. It moves at dashspeed, shows the dash
                // effect and probes rays of length raydist. A hit starts AttackPunch, which zeroes
                // dashtimer.
                if (invuneravel == 0)
                {
                    if (dashtimer > 0)
                    {
                        dasheffectobj.active = true;
                        dashtimer -= Time.deltaTime;
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                        int doaction = default(int);
                        if (Player != null)
                        {
                            posplayer = Player.position;
                        }

                        newdist = Vector3.Distance(transform.position, posplayer);
                        for (var i = 0; i < 11; i++)
                        {
                            Debug.DrawRay(targetray.position, direction * raydist, Color.green);
                            if ((doaction == 0 && Physics.Raycast(targetray.position, direction, out hit, raydist, layermask)))
                            {
                                StartCoroutine(AttackPunch());
                                doaction = 1;
                            }

                            direction = stepAngle * direction;
                        }

                        if (doaction == 0)
                        {
                            if (newdist < 2)
                            {
                                dashtimer = -0.1f;
                                doaction = 1;
                            }

                        }

                    }

                }

                // When the dash ends without a ray hit, through expiry or the near-player
                // shortcut, the effect is hidden and the finishing AttackPunch is started.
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

                // While Berserker runs, invulnerability is held at zero, so attacks keep
                // advancing. OnTriggerEnter also ignores KiBlastStun, ImpulsePunch and
                // ImpulseKiblast hits while Berserker is nonzero.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0)
                {
                    Berserker = 0;
                }

                // The escape only advances while every attack timer and the jump-back are idle. It
                // dashes forward while turning toward poss, so the enemy curves toward the point
                // chosen when recovery ended.
                if (scapetimer > 0)
                {
                    if ((combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0))
                    {
                        dasheffectobj.active = true;
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                        Quaternion rot = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rot, Time.deltaTime);
                        scapetimer -= Time.deltaTime;
                    }

                }

                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }

                // Outside the square of ±25 on x and z, the jump-back is cancelled so the backward
                // retreat cannot carry the enemy further out.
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

                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if (jumpbacktimer < 0)
                {
                    jumpbacktimer = 0;
                }

                // The slide speed is slide*5 and shrinks as slide decays. A slide of 1 starts at 5
                // units per second.
                if (slide > 0)
                {
                    if ((combotimer == 0 || dashtimer == 0))
                    {
                        transform.Translate(Vector3.forward * Time.deltaTime * (slide * 5));
                        slide -= Time.deltaTime;
                    }

                }

                // The end of a slide also releases atacando, so the profile logic below can choose
                // the next action.
                if (slide < 0)
                {
                    slide = 0;
                    atacando = false;
                }

            }

            // When not attacking, any leftover wait flag is cleared once the windup time is no
            // longer positive, so the next windup can start.
            if (!atacando)
            {
                if ((atacipationactiontime <= 0 && wait > 0))
                {
                    atacipationactiontime = 0;
                    wait = 0;
                }

                if (atacipationactiontime <= 0)
                {
                    atacipationactiontime = 0;
                }

            }

            // Knockback pushes the enemy backward at movetobackforce until movetoback runs out.
            if (movetoback > 0)
            {
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * Time.deltaTime * movetobackforce);
            }

            // When knockback ends, the animator hit flags are cleared and callrockcrush is reset,
            // which re-arms the rock impact effect for the next knockback.
            if (movetoback < 0)
            {
                movetoback = 0;
                GetComponent<EnemyAnimator>().hit = false;
                GetComponent<EnemyAnimator>().hit1 = false;
                GetComponent<EnemyAnimator>().hitImpact = false;
                callrockcrush = 0;
            }

            // The rock impact effect spawns once, parented to the enemy, in the last 0.1 seconds
            // of a knockback taken during invulnerability. callrockcrush blocks repeats until the
            // knockback ends.
            if ((callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && !(movetoback >= 0.1f)))
            {
                callrockcrush += 1;
                GameObject rockcrush = (GameObject) UnityEngine.Object.Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
                rockcrush.transform.parent = transform;
            }

            // The movement phase only runs when control is on and no anticipation pause is
            // pending. Profiles 0 and 1 walk and steer toward the wander point while they are
            // farther than distMin from the player.
            if ((control && antecipationaction == 0))
            {
                if ((randomattack == 0 || randomattack == 1))
                {
                    if ((atacando == false && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0))
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion rotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, this.rot * Time.deltaTime);
                    }

                }

                if ((randomattack == 2 || randomattack == 3))
                {
                    int callactions = default(int);
                    // For profiles 2 and 3, a player inside distMin while every action is idle
                    // triggers a random reaction. 0 escapes, 1 jumps back and 2 starts a combo,
                    // and each imposes a 2-second anticipation pause that blocks this block until
                    // it expires.
                    if ((atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && callactions == 0))
                    {
                        int rand = UnityEngine.Random.Range(0, 3);
                        Debug.Log(rand);
                        if (rand == 0)
                        {
                            scapetimer = scapecooldown;
                            antecipationaction = 2;
                        }

                        if (rand == 1)
                        {
                            jumpbacktimer = jumpbackcooldown;
                            antecipationaction = 2;
                        }

                        if (rand == 2)
                        {
                            antecipationaction = 2;
                            atacando = true;
                            Combo();
                        }

                        callactions += 1;
                        Debug.Log(callactions);
                    }

                    // Outside distMin, profiles 2 and 3 wander toward pointtomove in the same way
                    // as profiles 0 and 1.
                    if ((atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0))
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion rotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, this.rot * Time.deltaTime);
                    }

                }

            }

            if ((control && antecipationaction == 0))
            {
                if (invuneravel == 0)
                {
                    if (scapetimer == 0)
                    {
                        if ((atacipationactiontime == 0))
                        {
                            // Profiles 0 and 1 start a windup inside distMin. wait is set after
                            // the first step, so later steps in range do not restart the windup
                            // while it counts down. Leaving range clears wait and atacando.
                            if ((randomattack == 0 || randomattack == 1))
                            {
                                if (!(dist >= distMin))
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

                            }

                        }

                        if ((atacipationactiontime == 0))
                        {
                            if ((randomattack == 2 || randomattack == 3))
                            {
                                // Profiles 2 and 3 start their windup only in the band strictly
                                // between 15 and 20 units. Outside it, wait and atacando are
                                // cleared.
                                if ((!(dist <= 15) && !(dist >= 20)))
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

                            }

                        }

                        // The attack launches only after the windup has gone negative, which
                        // excludes both a fresh positive windup and the idle zero. Each profile
                        // maps to one attack, guarded by every other action timer being idle. The
                        // windup is then reset to zero.
                        if ((atacando == true && !(atacipationactiontime >= 0) && inattacktimer == 0))
                        {
                            if ((randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0))
                            {
                                Combo();
                            }

                            if ((randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0))
                            {
                                StartCoroutine(Kiblast());
                            }

                            if ((randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0))
                            {
                                StartCoroutine(Dash());
                            }

                            if ((randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0))
                            {
                                StartCoroutine(Especial());
                            }

                            atacipationactiontime = 0;
                        }

                    }

                }

                // The windup is counted down after the checks above, so its negative value is
                // first seen on the following step.
                if (atacipationactiontime > 0)
                {
                    atacipationactiontime -= Time.deltaTime;
                }

            }

            // Facing: profiles 0 and 1 turn toward the player within distMax, and profiles 2 and 3
            // within 20 units. Both are suppressed while attacking, escaping, dashing, comboing or
            // shortly after a Fire bounce.
            if (control)
            {
                if (randomattack == 0 || randomattack == 1)
                {
                    if (invuneravel == 0)
                    {
                        if (rodaraocolidirTime == 0)
                        {
                            if ((inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax)))
                            {
                                Quaternion lookRotation = default(Quaternion);
                                if (Player != null)
                                {
                                    lookRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                                }

                                transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation, rotspeed * Time.deltaTime);
                            }

                        }

                    }

                }

                if (randomattack == 2 || randomattack == 3)
                {
                    if (invuneravel == 0)
                    {
                        if (rodaraocolidirTime == 0)
                        {
                            if ((inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20)))
                            {
                                Quaternion lookRotation = default(Quaternion);
                                if (Player != null)
                                {
                                    lookRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                                }

                                transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation, rotspeed * Time.deltaTime);
                            }

                        }

                    }

                }

                // During a pending windup with no attack yet, the enemy keeps turning toward the
                // player so the attack launches facing them.
                if ((atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && !(atacipationactiontime <= 0)))
                {
                    Quaternion lookRotation = default(Quaternion);
                    if (Player != null)
                    {
                        lookRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                    }

                    transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation, rotspeed * Time.deltaTime);
                }

            }

        }

    }

    /// <summary>
    /// Unity can run OnTriggerEnter as a coroutine. Each qualifying hit raises hits, which blocks
    /// further hits until hits is reset 0.05 seconds later. A Fire collider instead turns the enemy
    /// to a random yaw within 50 degrees either side of the heading toward the world origin, and
    /// starts a cooldown.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        if ((rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire"))
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range((hitrot.eulerAngles.y - 50), (hitrot.eulerAngles.y + 50)), transform.rotation.z);
        }

        // KiBlastStun ignores invulnerability but respects Berserker and escape. It costs 1
        // resistencia and applies half the first knockback value, with no loss of vida.
        if ((Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun"))
        {
            resistencia -= 1;
            hits += 1;
            movetoback = movetobackcooldown[0] / 2;
        }

        if (invuneravel == 0)
        {
            // ImpulsePunch costs 1 vida and 4 resistencia, applies the full first knockback and
            // spawns parented slide smoke. control ends up true after the call.
            if ((Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch"))
            {
                control = false;
                vida -= 1;
                hits += 1;
                GetComponent<EnemyAnimator>().hit1 = true;
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
                GameObject slidesmoke = (GameObject) UnityEngine.Object.Instantiate(groundSmokeSlide, transform.position, transform.rotation);
                slidesmoke.transform.parent = transform;
            }

            if ((Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast"))
            {
                resistencia -= 1;
                vida -= 1;
                hits += 1;
                GetComponent<EnemyAnimator>().hit = true;
                movetoback = movetobackcooldown[0];
            }

            // ImpulseEspecial ignores Berserker and escape and cancels every running action and
            // the berserk state. It costs 1 vida and 4 resistencia and applies the second,
            // separate knockback value.
            if ((hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial"))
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
                GetComponent<EnemyAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }

        }

        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }

    /// <summary>
    /// Arms the combo timer and makes inattacktimer equal to it, which blocks walking, facing and
    /// new windups for the combo's length. It also sets a 2-second anticipation pause.
    /// </summary>
    public virtual void Combo()
    {
        antecipationaction = 2;
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// Zeroing combotimer first stops the combo sweep from starting Punchs again. The loop flashes
    /// each of the four punch effects after 0.1 seconds and hides it 0.1 seconds later, about 0.8
    /// seconds in all. The profile is rerolled before the final 0.5-second wait, and then atacando,
    /// the animator flag and wait are released.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        GetComponent<EnemyAnimator>().combo = true;
        int randanim;
        randanim = default(int);
        // The combo hit object only spawns if the enemy still has control and is not invulnerable
        // when Punchs starts.
        if ((control && invuneravel == 0))
        {
            GameObject combo = (GameObject) UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }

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
    /// The timers and the wait all use kiblastcooldown, so the blast spawns at about the moment
    /// FixedUpdate sees kiblasttimer go negative and releases atacando. The spawn is skipped if
    /// control was lost or invulnerability started during the wait.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if ((control && invuneravel == 0))
        {
            UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        }

        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Turns on Berserker and the two special animation objects, then spawns the special object
    /// after 1 second if control remains and the enemy is not invulnerable. It then hides the
    /// objects, rerolls the profile and clears wait.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimator>().especial = true;
        especialObjAnim[0].active = true;
        especialObjAnim[1].active = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if ((control && invuneravel == 0))
        {
            UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
        }

        especialObjAnim[0].active = false;
        especialObjAnim[1].active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
        GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// Sets a pause one second longer than usual, then after 1 second arms the dash and Berserker.
    /// Dash does not reroll the profile; the AttackPunch that ends the dash does.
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
    /// Zeroing dashtimer ends the dash sweep at once. The dash hit object spawns only with control
    /// and no invulnerability. After 0.5 seconds the windup, atacando and wait are cleared, the
    /// dash effect is hidden and the profile is rerolled.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimator>().powerPunch = true;
        if ((control && invuneravel == 0))
        {
            UnityEngine.Object.Instantiate(dashObj, target.transform.position, target.transform.rotation);
        }

        yield return new WaitForSeconds(0.5f);
        GetComponent<EnemyAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }

    /// <summary>
    /// Because FixedUpdate calls this every step while vida is at or below zero, call makes only
    /// the first call drop an item, picked at random from item. The object is destroyed 1 second
    /// later.
    /// </summary>
    public virtual void MenosVida()
    {
        int value = default;
        if ((call == 0))
        {
            value = UnityEngine.Random.Range(0, item.Length);
            UnityEngine.Object.Instantiate(item[value], myTransform.position, item[value].transform.rotation);
        }

        call += 1;
        UnityEngine.Object.Destroy(base.gameObject, 1);
    }

    // Declarations
    public bool control;
    /// <summary>
    /// True from the start of a windup or reaction until the attack coroutine or timer expiry
    /// releases it. Many movement and turning paths require it to be false.
    /// </summary>
    public bool atacando;
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Seconds of invulnerability after a stagger. While positive, attacks are frozen and
    /// OnTriggerEnter ignores the Impulse hits.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Stamina against staggers. It is refilled to resistenciavalue on each stagger, and a stagger
    /// fires once it drops below zero.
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
    /// <summary>
    /// Mirrors the length of the current attack. While it is nonzero, walking, facing and new
    /// windups are blocked.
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
    public float movetoback;
    /// <summary>
    /// Index 0 is the knockback for ImpulsePunch and ImpulseKiblast, with KiBlastStun using half of
    /// it; index 1 is the knockback for ImpulseEspecial.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    public float atacipationactiontime;
    /// <summary>
    /// Windup seconds per profile, indexed by randomattack, so the array needs four entries.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// 0 or 1 flag. While it is 1, a windup cannot be restarted while the enemy stays in range.
    /// </summary>
    public int wait;
    public float waitreturn;
    /// <summary>
    /// Anticipation pause in seconds. While it is nonzero, all movement and attack selection in
    /// FixedUpdate is skipped.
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
    /// Berserk seconds. While positive, invulnerability is held at zero and only ImpulseEspecial
    /// can hit the enemy.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;
    public bool destroyed;
    public GameObject destroyedObj;
    public float dist;
    public float distMax;
    public float distMin;
    /// <summary>
    /// Behaviour profile from 0 to 3. 0 uses combo and 1 uses ki blast, both up close; 2 uses dash
    /// and 3 uses special, both at 15 to 20 units.
    /// </summary>
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// The turn applied between rays of a sweep: 5 degrees about the vertical axis.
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
    /// <summary>
    /// Nonzero for 0.05 seconds after a registered hit, which debounces overlapping trigger
    /// entries.
    /// </summary>
    public int hits;
    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    public int callrockcrush;
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// 0 until a fall starts, then latched to 1 for a forward tumble or 2 for a backward one.
    /// </summary>
    public int caidoDirection;
    public GameObject[] item;
    /// <summary>
    /// Counts MenosVida calls, so only the first call drops an item.
    /// </summary>
    public int call;
}
