/*
 * Runs one enemy's behaviour every physics step. It walks toward a wander point, turns to face the
 * player, picks and runs attacks, reacts to hits, and handles knockback, stagger, falling and
 * death. Most state is float timers that count down by Time.deltaTime: a timer above zero means
 * its action is running, and on the step it drops below zero a one-off cleanup sets it back to
 * exactly zero, which the many == 0 checks depend on. randomattack (0 to 3) sets the style: 0 and
 * 1 close to within distMin and use Combo or Kiblast, while 2 and 3 hold between 15 and 20 units
 * and use Dash or Especial. The coroutines that end an attack roll a new randomattack, and
 * OnTriggerEnter lowers vida and resistencia and starts knockback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ZamasuEnemyAnimatorNew1 : MonoBehaviour
{
    /// <summary>
    /// The constructor only builds stepAngle, a 5° turn about the vertical axis that fans the
    /// attack rays.
    /// </summary>
    public ZamasuEnemyAnimatorNew1()
    {
        // The fans cast 11 rays 5° apart, so one sweep covers 0° to 50° to one side of targetray's
        // forward.
        stepAngle = Quaternion.AngleAxis((float) 5, Vector3.up);
    }

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine. Setup happens at once, then control stays
    /// false for 2 s, and during that time FixedUpdate zeroes every attack timer each step.
    /// </summary>
    public virtual IEnumerator Start()
    {
        // Throws if no object tagged "Player" exists, because FindGameObjectWithTag then returns
        // null before .transform is read.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        // The integer overload of Random.Range excludes its upper bound, so the starting yaw is a
        // whole number from 0 to 359.
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        // Integer Range(0, 4) gives 0, 1, 2 or 3, one value for each attack style used in
        // FixedUpdate.
        randomattack = UnityEngine.Random.Range(0, 4);
        // The first wander point lies in a 30 × 30 square centred on the player, at the player's
        // height.
        pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
        inimigosmortos = UnityEngine.PlayerPrefs.GetInt("InimigosMortos");
        control = false;
        yield return (object) new WaitForSeconds((float) 2);
        control = true;
    }

    /// <summary>
    /// Each step it runs in a fixed order. It publishes timers to EnemyAnimator, pins height and
    /// tilt, handles falling and death, and refreshes the wander point. Then it handles stagger and
    /// invulnerability, advances every action timer while in control, applies knockback, and
    /// finally picks movement, picks an attack and turns to face the player. Later stages read
    /// values that earlier stages changed in the same step.
    /// </summary>
    public virtual void FixedUpdate()
    {
        // owe is always true, so destroyed == owe below is simply a test that destroyed is true.
        bool owe = true;
        // Needs an EnemyAnimator on the same GameObject whose timers array has at least 11
        // entries, since indices 1 to 10 are written.
        EnemyAnimator component = GetComponent<EnemyAnimator>();
        component.timers[1] = combotimer;
        component.timers[2] = dashtimer;
        component.timers[3] = kiblasttimer;
        component.timers[4] = especialtimer;
        component.timers[5] = scapetimer;
        component.timers[6] = recomporresisttimer;
        // Slot 7 receives the distance to the player, not a timer.
        component.timers[7] = dist;
        component.timers[8] = movetoback;
        component.timers[9] = movetoback;
        component.timers[10] = jumpbacktimer;
        inimigosmortos = UnityEngine.PlayerPrefs.GetInt("InimigosMortos");
        // Losing control cancels any running combo, dash, kiblast, especial or escape, because
        // zeroed timers skip their expiry branches (no Punchs or AttackPunch follows).
        // jumpbacktimer and antecipationaction are not cleared here.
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
        // Read at the wander-point check further down, where a value under 10 picks a new point.
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);
        // Outside a fall the height is forced to -1.53 every step, so translations and physics
        // cannot move the enemy vertically. Once caindo is set the body is left free to drop.
        if (!caindo)
        {
            float fixedHeight = -1.53f;
            Vector3 position = transform.position;
            position.y = fixedHeight;
            transform.position = position;
        }
        // Except while falling, zeroing the quaternion's x and z leaves only a rotation about the
        // vertical axis, keeping the body upright.
        int zeroZ = 0;
        Quaternion rotation = transform.rotation;
        if (!caindo) rotation.z = zeroZ;
        transform.rotation = rotation;
        int zeroX = 0;
        Quaternion levelRotation = transform.rotation;
        if (!caindo) levelRotation.x = zeroX;
        transform.rotation = levelRotation;
        // The fall direction is chosen once: caidoDirection leaves 0 on the first falling step and
        // then keeps the same branch running. The forward branch is tested first, so it wins
        // whenever no knockback is active.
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
                    // The blend factor is (deltaTime × speed) / 2. With speed 10 and 0.02 s steps
                    // that is 0.1, so each step closes 10% of the remaining tilt.
                    float tiltX = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, (Time.deltaTime * speed) / 2);
                    float newTiltX = tiltX;
                    Vector3 eulerAngles = transform.eulerAngles;
                    eulerAngles.x = newTiltX;
                    transform.eulerAngles = eulerAngles;
                    transform.Translate((Vector3.forward * Time.deltaTime) * speed);
                }
            }
            // Falling during knockback, or after death, tips the body backward and slides it back
            // instead.
            if ((movetoback > 0) || (destroyed == owe))
            {
                if (caidoDirection == 0)
                {
                    caidoDirection = 2;
                }
                if (caidoDirection == 2)
                {
                    // Resetting movetoback to 1 every step keeps it positive, so the knockback
                    // block further down keeps pushing backward and never reaches its reset while
                    // the enemy falls alive.
                    movetoback = 1;
                    // LerpAngle takes the shortest way across the 0/360 wrap when easing toward
                    // the negated tilt.
                    float backTiltX = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, (Time.deltaTime * speed) / 2);
                    float newBackTiltX = backTiltX;
                    Vector3 backEulerAngles = transform.eulerAngles;
                    backEulerAngles.x = newBackTiltX;
                    transform.eulerAngles = backEulerAngles;
                    transform.Translate((Vector3.back * Time.deltaTime) * speed);
                }
            }
        }
        // One ray direction is shared for the whole step. The combo and dash fans both rotate this
        // same variable.
        Vector3 forward = targetray.forward;
        RaycastHit hitInfo = new RaycastHit();
        // MenosVida is called on every step while vida is at or below zero, not only once.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }
        // Nothing in this class clears destroyed. From then on the enemy stays out of control,
        // keeps sliding backward at movetobackforce, and skips the whole block below.
        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate((-Vector3.forward * movetobackforce) * Time.deltaTime);
            dist = 0;
        }
        // The replacement point is within 50 units of the world origin, not of the player, and is
        // flattened to the player's height. For example, a sphere sample of (0.2, 0.9, -0.4) gives
        // (10, player y, -20).
        if (disttopoint < 10)
        {
            pointtomove = UnityEngine.Random.insideUnitSphere * 50f;
            pointtomove.y = Player.position.y;
        }
        if (!destroyed)
        {
            // Distance is frozen while stagger runs, so stagger-time checks use the last value
            // measured.
            if ((Player != null) && ((recomporresisttimer == 0) && !destroyed))
            {
                dist = Vector3.Distance(myTransform.position, Player.position);
            }
            // Stagger starts only when resistencia drops below zero. With resistenciavalue 4, one
            // ImpulsePunch (-4) leaves 0, and any further hit that lowers resistencia triggers it.
            // Stagger refills resistencia and grants invunecooldown seconds of invulnerability.
            if (resistencia < 0)
            {
                UnityEngine.Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            // Control is taken away on every stagger step, which also zeroes the attack timers at
            // the top of the next step.
            if (recomporresisttimer > 0)
            {
                recomporresisttimer -= Time.deltaTime;
                control = false;
            }
            // Stagger over: face a random heading and start an escape dash. poss is 50 units
            // ahead of the enemy along the new heading.
            if (recomporresisttimer < 0)
            {
                int randomY = UnityEngine.Random.Range(0, 360);
                Vector3 eulerAngles = transform.eulerAngles;
                eulerAngles.y = randomY;
                transform.eulerAngles = eulerAngles;
                // Starts the escape run handled in the control block. poss is only assigned here,
                // so later escapes reuse this target.
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50f;
                control = true;
            }
            // Invulnerability also forces atacando false each step. That lets the clamp in the
            // !atacando block cancel a pending wind-up.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            // Clamping to exactly zero matters because every check that waits for invulnerability
            // to end compares with == 0.
            if (invuneravel < 0)
            {
                invuneravel = 0;
            }
            if (control)
            {
                // antecipationaction is a wind-up set by the attack coroutines. While it is above
                // zero, both the movement and attack-selection blocks below are skipped.
                if (antecipationaction > 0)
                {
                    antecipationaction -= Time.deltaTime;
                }
                if (antecipationaction < 0)
                {
                    antecipationaction = 0;
                }
                // inattacktimer mirrors the running attack's length and blocks walking and new
                // attacks until it reaches zero.
                if (inattacktimer > 0)
                {
                    inattacktimer -= Time.deltaTime;
                }
                if (inattacktimer < 0)
                {
                    inattacktimer = 0;
                }
                // Combo phase: the enemy walks forward at speed and sweeps 11 rays of length 1.
                // The first ray that hits layermask starts Punchs, which zeroes combotimer at once
                // and ends the phase.
                if ((invuneravel == 0) && (combotimer > 0))
                {
                    combotimer -= Time.deltaTime;
                    int comboHit = 0;
                    if (Player != null)
                    {
                        posplayer = Player.position;
                    }
                    newdist = Vector3.Distance(transform.position, posplayer);
                    if (comboHit == 0)
                    {
                        transform.Translate((Vector3.forward * Time.deltaTime) * speed);
                    }
                    int i = 0;
                    while (i < 11)
                    {
                        Debug.DrawRay(targetray.position, forward * 1f, UnityEngine.Color.yellow);
                        if (comboHit == 0)
                        {
                            if (Physics.Raycast(targetray.position, forward, out hitInfo, (float) 1, (int) layermask))
                            {
                                StartCoroutine(Punchs());
                                comboHit = 1;
                            }
                            // The fan stops turning after a hit, so later iterations only redraw
                            // the debug ray.
                            forward = stepAngle * forward;
                        }
                        i++;
                    }
                    // With no ray hit but the player within 2 units, -0.1 routes into the expiry
                    // branch below in this same step, which starts Punchs. A combo that simply
                    // runs out also ends in Punchs.
                    if ((comboHit == 0) && (newdist < 2))
                    {
                        combotimer = -0.1f;
                        comboHit = 1;
                    }
                }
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
                // The kiblast timer only clears atacando. The shot itself is spawned by the
                // Kiblast coroutine after its own wait.
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }
                // Dash phase: the same ray sweep, with rays raydist long and movement at
                // dashspeed. A hit, closing to 2 units or running out of time all lead to
                // AttackPunch.
                if ((invuneravel == 0) && (dashtimer > 0))
                {
                    dasheffectobj.active = true;
                    dashtimer -= Time.deltaTime;
                    transform.Translate((Vector3.forward * Time.deltaTime) * dashspeed);
                    int dashHit = 0;
                    if (Player != null)
                    {
                        posplayer = Player.position;
                    }
                    newdist = Vector3.Distance(transform.position, posplayer);
                    int i = 0;
                    while (i < 11)
                    {
                        Debug.DrawRay(targetray.position, forward * raydist, UnityEngine.Color.green);
                        if ((dashHit == 0) && Physics.Raycast(targetray.position, forward, out hitInfo, raydist, (int) layermask))
                        {
                            StartCoroutine(AttackPunch());
                            dashHit = 1;
                        }
                        forward = stepAngle * forward;
                        i++;
                    }
                    // -0.1 makes the expiry branch below fire AttackPunch in this same step.
                    if ((dashHit == 0) && (newdist < 2))
                    {
                        dashtimer = -0.1f;
                        dashHit = 1;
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
                {
                    especialtimer -= Time.deltaTime;
                }
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                }
                // After touching a "Fire" trigger, this timer blocks every turn toward the player
                // until it runs out.
                if (rodaraocolidirTime > 0)
                {
                    rodaraocolidirTime -= Time.deltaTime;
                }
                if (rodaraocolidirTime < 0)
                {
                    rodaraocolidirTime = 0;
                }
                // While Berserker runs, invulnerability is zeroed each step, and OnTriggerEnter
                // ignores every hit except ImpulseEspecial.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker < 0)
                {
                    Berserker = 0;
                }
                // The escape run moves only when no other action timer is active. It goes forward
                // at dashspeed and turns toward poss at a Slerp rate of deltaTime per second.
                if (((((scapetimer > 0) && (combotimer == 0)) && ((dashtimer == 0) && (especialtimer == 0))) && (jumpbacktimer == 0)) && (kiblasttimer == 0))
                {
                    dasheffectobj.active = true;
                    transform.Translate((Vector3.forward * Time.deltaTime) * dashspeed);
                    // Scaling the up vector by Time.deltaTime does not change its direction, so
                    // LookRotation treats it as plain up.
                    Quaternion scapeRotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, scapeRotation, Time.deltaTime);
                    scapetimer -= Time.deltaTime;
                }
                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }
                // Beyond ±25 on x or z a jump-back is cancelled, so retreating stops at that
                // square's edge.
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
                // A jump-back moves straight backward at speed until its timer runs out.
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate((-Vector3.forward * Time.deltaTime) * speed);
                }
                if (jumpbacktimer < 0)
                {
                    jumpbacktimer = 0;
                }
                if (slide > 0)
                {
                    // Slide speed scales with what is left of it: slide 0.5 moves 2.5 units per
                    // second. It runs unless both combo and dash are active.
                    if ((combotimer == 0) || (dashtimer == 0))
                    {
                        transform.Translate(((Vector3.forward * Time.deltaTime) * slide) * 5);
                        slide -= Time.deltaTime;
                    }
                }
                if (slide < 0)
                {
                    slide = 0;
                    atacando = false;
                }
            }
            // Clearing wait after the wind-up ends lets the attack selection below start a new
            // wind-up.
            if (!atacando)
            {
                if ((atacipationactiontime <= 0) && (wait > 0))
                {
                    atacipationactiontime = 0;
                    wait = 0;
                }
                // A wind-up that reached below zero while not attacking, for example after
                // invulnerability cleared atacando, is dropped here instead of firing.
                if (atacipationactiontime < 0)
                {
                    atacipationactiontime = 0;
                }
            }
            // Knockback pushes the enemy backward at movetobackforce until movetoback runs out.
            // Expiry then clears the three hit flags on EnemyAnimator.
            if (movetoback > 0)
            {
                movetoback -= Time.deltaTime;
                transform.Translate((-Vector3.forward * movetobackforce) * Time.deltaTime);
            }
            if (movetoback < 0)
            {
                movetoback = 0;
                EnemyAnimator hitAnimator = GetComponent<EnemyAnimator>();
                hitAnimator.hit = false;
                hitAnimator.hit1 = false;
                hitAnimator.hitImpact = false;
            }
            // Walking heads toward pointtomove, not the player, and only while farther than
            // distMin from the player and idle.
            if (control && (antecipationaction == 0))
            {
                if ((randomattack == 0) || (randomattack == 1))
                {
                    if (((!atacando && (invuneravel == 0)) && ((inattacktimer == 0) && !(dist <= distMin))) && ((scapetimer == 0) && (slide == 0)))
                    {
                        transform.Translate((Vector3.forward * speed) * Time.deltaTime);
                        Quaternion moveRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, moveRotation, this.rot * Time.deltaTime);
                    }
                }
                if ((randomattack == 2) || (randomattack == 3))
                {
                    // Styles 2 and 3 react to being inside distMin when fully idle by picking a
                    // random counter-move.
                    if ((((((((((!atacando && (invuneravel == 0)) && ((inattacktimer == 0) && !(dist >= distMin))) && ((scapetimer == 0) && (jumpbacktimer == 0))) && (slide == 0)) && (combotimer == 0)) && (dashtimer == 0)) && (especialtimer == 0)) && (kiblasttimer == 0))))
                    {
                        // tries starts at 0 on every pass, so a choice is made on each step the
                        // condition holds. The chosen timer or atacando then stops it from
                        // repeating.
                        int tries = 0;
                        if (tries == 0)
                        {
                            // Integer Range(0, 3) gives 0, 1 or 2: escape, jump back or combo.
                            int choice = UnityEngine.Random.Range(0, 3);
                            Debug.Log(choice);
                            if (choice == 0)
                            {
                                scapetimer = scapecooldown;
                            }
                            if (choice == 1)
                            {
                                jumpbacktimer = jumpbackcooldown;
                            }
                            if (choice == 2)
                            {
                                atacando = true;
                                Combo();
                            }
                            tries++;
                            Debug.Log(tries);
                        }
                    }
                    if ((((!atacando && (invuneravel == 0)) && ((inattacktimer == 0) && !(dist <= distMin))) && ((scapetimer == 0) && (jumpbacktimer == 0))) && (slide == 0))
                    {
                        transform.Translate((Vector3.forward * speed) * Time.deltaTime);
                        Quaternion moveRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, moveRotation, this.rot * Time.deltaTime);
                    }
                }
            }
            // Attack selection. On the first qualifying step, wait is 0, so the wind-up from
            // atacipationactioncooldown[randomattack] starts and atacando is set. wait = 1 then
            // stops the wind-up restarting while the player stays in range.
            if (control && (antecipationaction == 0))
            {
                if ((invuneravel == 0) && (scapetimer == 0))
                {
                    if ((atacipationactiontime == 0) && ((randomattack == 0) || (randomattack == 1)))
                    {
                        if (dist < distMin)
                        {
                            UnityEngine.Debug.Log("area1");
                            if (inattacktimer == 0)
                            {
                                if (wait == 0)
                                {
                                    // atacipationactioncooldown needs at least 4 entries because
                                    // randomattack indexes it directly.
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
                            // Leaving the range clears the latch and atacando, so returning into
                            // range starts a fresh wind-up.
                            wait = 0;
                            atacando = false;
                        }
                    }
                    if ((atacipationactiontime == 0) && ((randomattack == 2) || (randomattack == 3)))
                    {
                        // Styles 2 and 3 only wind up while the player is strictly between 15 and
                        // 20 units away.
                        if ((dist > 15) && (dist < 20))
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
                    }
                    // Fires on the step after the countdown below crossed zero. With 0.5 and 0.02
                    // s steps the attack starts about 0.52 s after the wind-up began. Each style
                    // launches only if every other action timer is idle, and the wind-up is reset
                    // either way.
                    if (atacando && !(atacipationactiontime >= 0))
                    {
                        if ((randomattack == 0) && ((((((kiblasttimer == 0) && (dashtimer == 0)) && (especialtimer == 0)) && (jumpbacktimer == 0)) && (scapetimer == 0)) && (combotimer == 0)))
                        {
                            Combo();
                        }
                        if ((randomattack == 1) && ((((((combotimer == 0) && (dashtimer == 0)) && (especialtimer == 0)) && (jumpbacktimer == 0)) && (scapetimer == 0)) && (kiblasttimer == 0)))
                        {
                            StartCoroutine(Kiblast());
                        }
                        if ((randomattack == 2) && ((((((combotimer == 0) && (kiblasttimer == 0)) && (especialtimer == 0)) && (jumpbacktimer == 0)) && (scapetimer == 0)) && (dashtimer == 0)))
                        {
                            StartCoroutine(Dash());
                        }
                        if ((randomattack == 3) && ((((((combotimer == 0) && (kiblasttimer == 0)) && (dashtimer == 0)) && (jumpbacktimer == 0)) && (scapetimer == 0)) && (especialtimer == 0)))
                        {
                            StartCoroutine(Especial());
                        }
                        atacipationactiontime = 0;
                    }
                }
                // The countdown runs even while invulnerable or escaping, though those states can
                // cancel it through the atacando clear.
                if (atacipationactiontime > 0)
                {
                    atacipationactiontime -= Time.deltaTime;
                }
            }
            // Styles 0 and 1 turn toward the player within distMax, and styles 2 and 3 within 20.
            // During a wind-up without atacando the enemy also turns, all at rotspeed.
            if (control)
            {
                if ((((randomattack == 0) || (randomattack == 1)) && ((invuneravel == 0) && (rodaraocolidirTime == 0))) && ((((inattacktimer == 0) && (scapetimer == 0)) && ((dashtimer == 0) && (combotimer == 0))) && (dist < distMax)))
                {
                    if (Player != null)
                    {
                        Quaternion lookRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation, this.rotspeed * Time.deltaTime);
                    }
                }
                if ((((randomattack == 2) || (randomattack == 3)) && ((invuneravel == 0) && (rodaraocolidirTime == 0))) && ((((inattacktimer == 0) && (scapetimer == 0)) && ((dashtimer == 0) && (combotimer == 0))) && (dist < 20)))
                {
                    if (Player != null)
                    {
                        Quaternion lookRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation, this.rotspeed * Time.deltaTime);
                    }
                }
                if ((((((!atacando && (invuneravel == 0)) && (rodaraocolidirTime == 0)) && (inattacktimer == 0)) && !(atacipationactiontime <= 0)) && (Player != null)))
                {
                    Quaternion lookRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation, this.rotspeed * Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine. hits latches so only the first qualifying contact counts. The call
    /// that set it clears it 0.05 s after its own waits, so an ImpulsePunch keeps it set for about
    /// 1.05 s.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Comparing with this snapshot makes each call reset hits only if this call raised it.
        int hitsAtStart = hits;
        // Out of bounds: counted once because of caindo, and the count is stored under
        // "InimigosMortos" in PlayerPrefs. The object is destroyed after 1 s while it falls.
        // FixedUpdate reloads the count from PlayerPrefs every step, so the stored value is the
        // one that counts.
        if ((colliderTrigger.gameObject.tag == "DeadZone") && (!caindo))
        {
            hits++;
            inimigosmortos++;
            UnityEngine.PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
            caindo = true;
            UnityEngine.Object.Destroy(gameObject, (float) 1);
        }
        // The new yaw is random within 50° either side of the yaw pointing from the enemy toward
        // the world origin. If that yaw is 90, it lands between 40 and 140.
        if ((rodaraocolidirTime == 0) && (colliderTrigger.tag == "Fire"))
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            Quaternion to = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(to.eulerAngles.y - 50, to.eulerAngles.y + 50), transform.rotation.z);
        }
        // A stun hit costs no vida: it takes 1 resistencia and gives half the normal knockback.
        if (((Berserker == 0) && (scapetimer == 0)) && ((hits == 0) && (colliderTrigger.gameObject.name == "KiBlastStun")))
        {
            resistencia--;
            hits++;
            movetoback = movetobackcooldown[0] / 2f;
        }
        // Invulnerability blocks the three damaging hits but not the stun above.
        if (invuneravel == 0)
        {
            // Control is removed for 1 s. The resistencia loss and knockback only apply after that
            // wait. Because hits stays raised, the checks below are skipped when this call
            // resumes.
            if (((Berserker == 0) && (scapetimer == 0)) && ((hits == 0) && (colliderTrigger.gameObject.name == "ImpulsePunch")))
            {
                control = false;
                vida--;
                hits++;
                GetComponent<EnemyAnimator>().hit1 = true;
                yield return (object) new WaitForSeconds((float) 1);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }
            if (((Berserker == 0) && (scapetimer == 0)) && ((hits == 0) && (colliderTrigger.gameObject.name == "ImpulseKiblast")))
            {
                resistencia--;
                vida--;
                hits++;
                GetComponent<EnemyAnimator>().hit = true;
                movetoback = movetobackcooldown[0];
            }
            // ImpulseEspecial ignores Berserker and escape and cancels every running action. It
            // uses the stronger knockback in movetobackcooldown[1], so that array needs two
            // entries.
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
        yield return (object) new WaitForSeconds(0.05f);
        if (hits > hitsAtStart) hits = 0;
    }

    /// <summary>
    /// Makes the combo phase last combocooldown seconds and blocks walking and new attacks for the
    /// same time.
    /// </summary>
    public virtual void Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// Zeroing combotimer synchronously, before the first yield, ends the combo phase before
    /// FixedUpdate can start a second Punchs. The four punch effects then play for about 0.8 s, and
    /// about 0.5 s later atacando, the animator flag and wait are released.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        GetComponent<EnemyAnimator>().combo = true;
        int randanim = 0;
        if (control && (invuneravel == 0))
        {
            // The combo object is parented to the enemy so it follows its movement. It is only
            // spawned while in control and vulnerable.
            GameObject combo = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        int index = 0;
        // Each pass hides speedbody, waits 0.1 s, shows punchseffects[index], waits 0.1 s and
        // hides it again. punchseffects needs four entries.
        while (index < 4)
        {
            speedbody.active = false;
            if (index == 0)
            {
                yield return (object) new WaitForSeconds(0.1f);
                punchseffects[index].active = true;
            }
            if (index == 1)
            {
                yield return (object) new WaitForSeconds(0.1f);
                punchseffects[index].active = true;
            }
            if (index == 2)
            {
                yield return (object) new WaitForSeconds(0.1f);
                punchseffects[index].active = true;
            }
            if (index == 3)
            {
                yield return (object) new WaitForSeconds(0.1f);
                punchseffects[index].active = true;
            }
            yield return (object) new WaitForSeconds(0.1f);
            punchseffects[index].active = false;
            Debug.Log(randanim);
            index++;
        }
        speedbody.active = true;
        // The next style is rolled before the 0.5 s tail, while atacando still blocks new attacks.
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return (object) new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimator>().combo = false;
        wait = 0;
    }

    /// <summary>
    /// Sets the wind-up and locks the enemy for kiblastcooldown seconds. The shot spawns at target
    /// only if control and vulnerability still hold when the wait ends.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return (object) new WaitForSeconds(kiblastcooldown);
        if (control && (invuneravel == 0))
        {
            UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Berserker starts with the move, so the enemy shrugs off most hits throughout. The projectile
    /// spawns at 1.3 s and the effects clear at 2.3 s. especialObjAnim needs two entries.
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
        yield return (object) new WaitForSeconds(1.3f);
        if (control && (invuneravel == 0))
        {
            UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
        }
        yield return (object) new WaitForSeconds((float) 1);
        especialObjAnim[0].active = false;
        especialObjAnim[1].active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
        GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// After a 1 s wind-up it starts the dash phase in FixedUpdate, which ends in AttackPunch.
    /// Berserker runs from the same moment.
    /// </summary>
    public virtual IEnumerator Dash()
    {
        antecipationaction = antecipationactioncooldown;
        yield return (object) new WaitForSeconds((float) 1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Ends the dash at once and spawns dashObj only if in control and vulnerable. After 0.5 s it
    /// releases every attack flag, hides the dash effect and rolls the next style.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimator>().powerPunch = true;
        if (control && (invuneravel == 0))
        {
            UnityEngine.Object.Instantiate(dashObj, target.transform.position, target.transform.rotation);
        }
        yield return (object) new WaitForSeconds(0.5f);
        GetComponent<EnemyAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }

    /// <summary>
    /// Empty hook that FixedUpdate calls on every step while vida is at or below zero.
    /// </summary>
    public virtual void MenosVida()
    {
    }

    public virtual void Main()
    {
    }

    // Fields
    public bool atacando;
    /// <summary>
    /// Only x is read back, as the tilt that a fall eases toward (or its negation for a backward
    /// fall).
    /// </summary>
    public Vector3 caindoRotation;
    public Animator anim;
    public GameObject comboObj;
    public float rotspeed;
    /// <summary>
    /// Latch for attack selection: 1 after a wind-up starts, cleared when the player leaves range
    /// or an attack finishes.
    /// </summary>
    public int wait;
    public float jumpbackcooldown;
    /// <summary>
    /// Non-zero while a hit is being processed. Every hit check needs it at 0, so overlapping hits
    /// are ignored.
    /// </summary>
    public int hits;
    public float newdist;
    public Vector3 posplayer;
    /// <summary>
    /// Wind-up countdown. It fires the chosen attack on the step after it drops below zero.
    /// </summary>
    public float atacipationactiontime;
    public Quaternion stepAngle;
    public float waitreturn;
    public float kiblastcooldown;
    public float Berserkercooldown;
    /// <summary>
    /// Hit buffer before stagger. It refills to resistenciavalue and triggers stagger only once it
    /// is below zero.
    /// </summary>
    public int resistencia;
    public float recomporresisttimer;
    public float speed;
    public int resistenciavalue;
    public float movetobackforce;
    public float dashtimer;
    public float especialtimer;
    public float dashspeed;
    public float combotimer;
    public float kiblasttimer;
    /// <summary>
    /// Gate for timer updates, movement, attack selection and facing. It is false at startup,
    /// during stagger, while falling, after death and during an ImpulsePunch.
    /// </summary>
    public bool control;
    /// <summary>
    /// Escape target, 50 units ahead along the random heading chosen when a stagger ends.
    /// </summary>
    public Vector3 poss;
    public int vida;
    public bool destroyed;
    public GameObject dashObj;
    public GameObject dasheffectobj;
    public Vector3 InitialRotaion;
    public float resistenciacooldown;
    public GameObject kiblastObj;
    public GameObject target;
    public float dist;
    public Transform targetray;
    public GameObject especialObj;
    public float raydist;
    /// <summary>
    /// 0 combo, 1 kiblast, 2 dash, 3 especial. It also picks close-range (0, 1) or mid-range (2, 3)
    /// positioning.
    /// </summary>
    public int randomattack;
    /// <summary>
    /// 0 until a fall starts, then 1 for a forward fall or 2 for a backward fall, and it stays
    /// fixed after that.
    /// </summary>
    public int caidoDirection;
    public Transform Player;
    public float dashcooldown;
    public GameObject[] especialObjAnim;
    public Transform myTransform;
    public float antecipationaction;
    /// <summary>
    /// Index 0 holds the normal knockback time, halved for stun hits, and index 1 the time for
    /// ImpulseEspecial.
    /// </summary>
    public float[] movetobackcooldown;
    public int inimigosmortos;
    public float especialcooldown;
    public bool caindo;
    public float movetoback;
    /// <summary>
    /// Remaining time during which hits other than ImpulseEspecial are ignored.
    /// </summary>
    public float Berserker;
    public GameObject[] punchseffects;
    public GameObject speedbody;
    public float combocooldown;
    public float disttopoint;
    public Vector3 pointtomove;
    public GameObject destroyedObj;
    /// <summary>
    /// Lock set to the running attack's length. Walking, attack selection and facing all wait for
    /// it to reach zero.
    /// </summary>
    public float inattacktimer;
    public float slide;
    public float distMax;
    public LayerMask layermask;
    /// <summary>
    /// Styles 0 and 1 attack inside this distance and walk only outside it. Styles 2 and 3 use it
    /// to trigger their counter-moves.
    /// </summary>
    public float distMin;
    public float rodaraocolidirTime;
    /// <summary>
    /// Invulnerability countdown. Its == 0 checks rely on the clamp that sets it to exactly zero.
    /// </summary>
    public float invuneravel;
    public float slidecooldown;
    public float rot;
    public float rodaraocolidirCooldown;
    public float antecipationactioncooldown;
    /// <summary>
    /// Per-style wind-up lengths, indexed by randomattack.
    /// </summary>
    public float[] atacipationactioncooldown;
    public float invunecooldown;
    public float jumpbacktimer;
    public float scapecooldown;
    /// <summary>
    /// Escape run time left. While above zero it blocks walking, facing, attack selection and most
    /// incoming hits.
    /// </summary>
    public float scapetimer;
}
