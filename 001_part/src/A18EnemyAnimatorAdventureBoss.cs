/*
 * Drives a boss enemy in each physics step through a set of countdown timers: most actions (combo,
 * dash, ki blast, special, escape, jump back, knockback, recovery, invulnerability) are floats
 * that are set to a duration, reduced by Time.deltaTime in FixedUpdate, and finished when they
 * drop below zero. FixedUpdate reads these timers to move and turn the boss, picks an attack from
 * randomattack and the distance to the player, and copies chosen timers into the
 * EnemyAnimatorAdventure component on the same object. Combo, Kiblast, Dash and Especial arm the
 * timers. Punchs, Kiblast, Especial and AttackPunch spawn attack objects and finish by clearing
 * wait and rerolling randomattack, which lets the next attack be chosen. OnTriggerEnter applies
 * player hits: it lowers vida and resistencia and starts knockback, and resistencia below zero
 * starts a recovery that ends in an escape run.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class A18EnemyAnimatorAdventureBoss : MonoBehaviour
{
    /// <summary>
    /// Recomputed every frame. It is set true when the intro component is inactive, then forced
    /// false during recovery, falls and death, so it gates all timed actions and AI movement.
    /// </summary>
    public bool control;
    /// <summary>
    /// True from the start of an attack wind-up until the attack's coroutine or timer releases it.
    /// While it is true, wandering and new evasive choices are blocked.
    /// </summary>
    public bool atacando;
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Seconds of invulnerability left after a resistance break. While above zero, the boss cannot
    /// attack, combo and dash movement stop, and most hit types in OnTriggerEnter are ignored.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Current stagger resistance. Hits subtract 1 or 4, and dropping below zero (not to zero)
    /// triggers recovery. For example, with resistenciavalue 6, two ImpulsePunch hits give 6, 2,
    /// then -2.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    /// <summary>
    /// Recovery countdown. While above zero it removes control and freezes dist. Going below zero
    /// fires the one-frame escape setup in FixedUpdate.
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
    /// Knockback durations indexed by hit type. Index 0 is used for punches and ki blasts (half of
    /// it for the stun blast), and index 1 is used for the special, so the array needs at least two
    /// entries.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    public float atacipationactiontime;
    /// <summary>
    /// Wind-up length per attack, indexed by randomattack (0 to 3), so it needs at least four
    /// entries.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Latch that is 1 once a wind-up has been started for the current approach. It stops
    /// atacipationactiontime from being re-armed every frame while the boss stays in range.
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
    /// <summary>
    /// Berserk countdown set by Dash and Especial. While above zero it keeps invuneravel at 0 and
    /// makes OnTriggerEnter skip stun, punch and ki blast hits, so only the special can interrupt.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;
    public bool destroyed;
    public GameObject destroyedObj;
    public float dist;
    public float distMax;
    public float distMin;
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// Rotation of 5 degrees about the up axis, applied repeatedly to sweep the attack rays across
    /// 11 directions.
    /// </summary>
    public Quaternion stepAngle;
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
    /// Counts RockCrush spawns during the current knockback, so only one is created. It is reset to
    /// 0 when the knockback ends.
    /// </summary>
    public int callrockcrush;
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// Fall direction latched on the first falling frame: 1 tips forward and moves forward, 2 tips
    /// back and moves back. Zero means it has not been chosen yet.
    /// </summary>
    public int caidoDirection;
    public GameObject esfera;
    /// <summary>
    /// Counts MenosVida calls, so the death sphere is spawned only on the first call even though
    /// MenosVida runs every frame while vida is at or below zero.
    /// </summary>
    public int call;


    public A18EnemyAnimatorAdventureBoss()
    {
        // Set here rather than at declaration so every instance starts with the 5-degree sweep
        // step before Start runs.
        stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    }


    public virtual void Start()
    {
        // Requires an object tagged Player to exist at start, since .transform is read directly
        // from the lookup result.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = gameObject.transform.eulerAngles;
        // Random starting yaw, so each boss spawns facing a different way.
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        gameObject.transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        // Range(0, 4) with ints returns 0 to 3, which selects Combo, Kiblast, Dash or Especial
        // respectively.
        randomattack = UnityEngine.Random.Range(0, 4);
        initialPosition = gameObject.transform.position;
        // First wander target, within 15 units of the spawn point on x and z and at the player's
        // height. It is replaced only by the fixed-area logic in FixedUpdate.
        pointtomove = new Vector3(UnityEngine.Random.Range(initialPosition.x - 15, initialPosition.x + 15), Player.position.y, UnityEngine.Random.Range(initialPosition.z - 15, initialPosition.z + 15));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
    }


    public virtual void FixedUpdate()
    {
        var isTrue = true;
        // Control is re-derived at the top of every step: as soon as the intro component reports
        // inactive, control is turned back on here, and later checks in this method may turn it
        // off again for this frame.
        if (!GetComponent<InicialAnimAdventureMode>().active)
            control = true;

        if (control)
        {
            // Copies the timers into fixed slots 1 to 10 of the shared timers array, so that array
            // must hold at least 11 entries. This happens only while control is on, so the copied
            // values keep their last controlled state during recovery or falls.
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

        // With control off (intro, recovery, fall, death), the attack timers are cleared and the
        // attacking flag is released so no action resumes mid-way when control returns.
        if (!control || caindo || destroyed || recomporresisttimer > 0)
        {
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            scapetimer = 0;
            kiblasttimer = 0;
            atacando = false;
        }

        myTransform = this.transform;
        // Distance to the wander target. It drives the fixed-area re-pick below, which happens
        // once the boss is within 10 units.
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);
        if (!caindo)
        {
            // Pins the boss to a fixed ground height except while falling, which is the only time
            // the vertical position is free to change.
            gameObject.transform.position = (new Vector3(gameObject.transform.position.x, -1.53f, gameObject.transform.position.z));
        }

        if (!caindo) gameObject.transform.rotation = (new Quaternion(gameObject.transform.rotation.x, gameObject.transform.rotation.y, (0), gameObject.transform.rotation.w));
        if (!caindo) gameObject.transform.rotation = (new Quaternion(0, gameObject.transform.rotation.y, gameObject.transform.rotation.z, gameObject.transform.rotation.w));
        // Falling overrides control for the whole step. Direction is latched once from the state
        // on the first falling frame: no knockback means a forward fall, while knockback or death
        // means a backward fall, which also holds movetoback at 1.
        if (caindo)
        {
            control = false;
            caindoRotation.y = gameObject.transform.rotation.y;
            caindoRotation.z = gameObject.transform.rotation.z;
            if (movetoback == 0)
            {
                if (caidoDirection == 0)
                    caidoDirection = 1;
                if (caidoDirection == 1)
                {
                    gameObject.transform.eulerAngles = (new Vector3((Mathf.Lerp(gameObject.transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2)), gameObject.transform.eulerAngles.y, gameObject.transform.eulerAngles.z));
                    gameObject.transform.Translate((Vector3.forward) * Time.deltaTime * speed);
                }
            }
            // A destroyed boss always falls backward if no direction has been latched yet.
            if (movetoback > 0 || destroyed == isTrue)
            {
                if (caidoDirection == 0)
                    caidoDirection = 2;
                if (caidoDirection == 2)
                {
                    movetoback = 1;
                    gameObject.transform.eulerAngles = (new Vector3((Mathf.LerpAngle(gameObject.transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2)), gameObject.transform.eulerAngles.y, gameObject.transform.eulerAngles.z));
                    gameObject.transform.Translate((Vector3.back) * Time.deltaTime * speed);
                }
            }
        }
        // Single ray direction shared by the combo and dash sweeps in this step. Each sweep
        // rotates it in place by stepAngle.
        var fwd = targetray.forward;
        var hit = new RaycastHit();

        // Runs every step while vida is at or below zero. MenosVida's own counter keeps the sphere
        // spawn to one.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }

        // A dying boss loses control, drifts backward at the knockback force, and reports distance
        // 0, which keeps it out of the far-range movement checks until it is removed.
        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            gameObject.transform.Translate(-(Vector3.forward) * movetobackforce * Time.deltaTime);
            dist = 0;
        }

        // In fixed-area mode, a new random point is chosen within areasize of the spawn once the
        // boss gets within 10 units of the current one. The point is flattened to the player's
        // height.
        if (moveinfixedarea && !(disttopoint >= 10))
        {
            pointtomove = initialPosition + UnityEngine.Random.insideUnitSphere * areasize;
            pointtomove.y = Player.position.y;
        }

        if (!destroyed)
        {
            // Distance to the player is frozen during recovery, so attack selection after recovery
            // starts from the last measured value.
            if (Player != null && recomporresisttimer == 0 && !destroyed)
                dist = Vector3.Distance(myTransform.position, Player.position);

            // Resistance break: starts recovery and invulnerability together and refills
            // resistance, so the next break needs the full resistenciavalue plus one in damage.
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
            // Runs once when recovery counts past zero. It picks a random heading and starts an
            // escape toward poss, which is a point 50 units along that heading measured from the
            // boss.
            if (recomporresisttimer < 0)
            {
                gameObject.transform.eulerAngles = (new Vector3(gameObject.transform.eulerAngles.x, UnityEngine.Random.Range(0, 360), gameObject.transform.eulerAngles.z));
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss =(gameObject.transform.position + gameObject.transform.forward*50);
                control = true;
            }

            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel <= 0)
            {
                invuneravel = 0;

            }

            // All per-action timers below advance only while control is on, so an action paused by
            // a fall or recovery resumes from where it stopped unless the reset block above
            // cleared it.
            if (control)
            {
                if (antecipationaction > 0)
                    antecipationaction -= Time.deltaTime;
                if (antecipationaction <= 0)
                    antecipationaction = 0;

                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;
                if (inattacktimer <= 0)
                    inattacktimer = 0;


                // Combo rush: while the combo timer runs and the boss is vulnerable, it walks
                // forward and sweeps 11 rays of length 1, from straight ahead to 50 degrees in
                // 5-degree steps. The first ray that hits the layer mask starts Punchs, which sets
                // combotimer to 0 at once.
                if (invuneravel == 0)
                {
                    if (combotimer > 0)
                    {
                        combotimer -= Time.deltaTime;

                        var punched = 0;
                        if (Player != null)
                            posplayer = Player.position;
                        newdist = Vector3.Distance(this.transform.position, posplayer);
                        if (punched == 0)
                            this.transform.Translate((Vector3.forward) * Time.deltaTime * speed);
                        for (var i = 0; i < 11; i++)
                        {
                            Debug.DrawRay(targetray.position, fwd * 1, Color.yellow);
                            if (punched == 0)
                            {
                                if (Physics.Raycast(targetray.position, fwd, out hit, 1, layermask))
                                {
                                    StartCoroutine(Punchs());
                                    punched = 1;
                                }
                                fwd = stepAngle * fwd;
                            }
                        }

                        // With no ray hit but the player within 2 units, the timer is pushed to
                        // -0.1, so the branch below starts Punchs in this same step.
                        if (punched == 0)
                            if (newdist < 2)
                            {
                                combotimer = -.1f;
                                punched = 1;
                            }
                    }
                }
                // Reached when the rush times out naturally or by the proximity shortcut above.
                // The punches are thrown either way.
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

                // Dash charge: moves forward at dashspeed and sweeps 11 rays of length raydist. A
                // hit, or the player within 2 units, ends the dash in AttackPunch. The timer
                // running out does the same through the branch below.
                if (invuneravel == 0)
                {
                    if (dashtimer > 0)
                    {
                        dasheffectobj.active = true;
                        dashtimer -= Time.deltaTime;
                        this.transform.Translate((Vector3.forward) * Time.deltaTime * dashspeed);
                        var dashHit = 0;
                        if (Player != null)
                            posplayer = Player.position;
                        newdist = Vector3.Distance(this.transform.position, posplayer);
                        for (var i = 0; i < 11; i++)
                        {
                            Debug.DrawRay(targetray.position, fwd * raydist, Color.green);
                            if (dashHit == 0)
                                if (Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask))
                                {
                                    StartCoroutine(AttackPunch());
                                    dashHit = 1;
                                }
                            fwd = stepAngle * fwd;
                        }

                        if (dashHit == 0)
                            if (newdist < 2)
                            {
                                dashtimer = -.1f;
                                dashHit = 1;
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

                if (especialtimer > 0)
                    especialtimer -= Time.deltaTime;
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                }

                // Cooldown after turning away from a Fire trigger. While above zero, the boss does
                // not turn to face the player.
                if (rodaraocolidirTime > 0)
                    rodaraocolidirTime -= Time.deltaTime;
                if (rodaraocolidirTime <= 0)
                    rodaraocolidirTime = 0;

                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker <= 0)
                    Berserker = 0;

                // Escape runs only when no other action timer is active. The boss moves at dash
                // speed while turning slowly (slerp factor deltaTime) toward poss.
                if (scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
                {
                    dasheffectobj.active = true;
                    this.transform.Translate((Vector3.forward) * Time.deltaTime * dashspeed);
                    Quaternion rot = Quaternion.LookRotation(poss - myTransform.position, gameObject.transform.up * Time.deltaTime);
                    gameObject.transform.rotation = Quaternion.Slerp(myTransform.rotation, rot, Time.deltaTime);
                    scapetimer -= Time.deltaTime;
                }
                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }
                // The jump back is cancelled once the boss is outside the square from -25 to 25 on
                // x or z, so backward hops cannot carry it further out.
                if (this.transform.position.x > 25)
                    jumpbacktimer = 0;
                if (this.transform.position.z > 25)
                    jumpbacktimer = 0;
                if (this.transform.position.x < -25)
                    jumpbacktimer = 0;
                if (this.transform.position.z < -25)
                    jumpbacktimer = 0;
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    this.transform.Translate((-Vector3.forward) * Time.deltaTime * speed);
                }
                if (jumpbacktimer <= 0)
                    jumpbacktimer = 0;

                // Slide speed is slide times 5 and falls as slide decays. For example, slide 1
                // starts at 5 units per second and reaches 0 after one second.
                if (slide > 0)
                    if (combotimer == 0 || dashtimer == 0)
                    {
                        this.transform.Translate((Vector3.forward) * Time.deltaTime * slide * 5);
                        slide -= Time.deltaTime;
                    }
                if (slide < 0)
                {
                    slide = 0;
                    atacando = false;
                }
            }

            // When no attack is pending, a finished wind-up clears the wait latch so a new wind-up
            // can start on the next approach.
            if (!atacando)
            {
                if (atacipationactiontime <= 0 && wait > 0)
                {
                    atacipationactiontime = 0;
                    wait = 0;
                }

                if (atacipationactiontime <= 0)
                    atacipationactiontime = 0;
            }

            // Knockback pushes the boss backward at movetobackforce. When it runs out, the
            // animator hit flags and the RockCrush latch are cleared together.
            if (movetoback > 0)
            {
                movetoback -= Time.deltaTime;
                this.transform.Translate((-Vector3.forward) * movetobackforce * Time.deltaTime);
            }
            if (movetoback < 0)
            {
                movetoback = 0;
                GetComponent<EnemyAnimatorAdventure>().hit = false;
                GetComponent<EnemyAnimatorAdventure>().hit1 = false;
                GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
                callrockcrush = 0;

            }

            // Spawns one RockCrush effect in the last tenth of a second of a knockback, and only
            // while the boss is invulnerable, that is, on a knockback that happened during a
            // resistance break.
            if (callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < .1f)
            {
                callrockcrush++;
                GameObject RockCrush;
                RockCrush = GameObject.Instantiate(RockCrushHitImpact, gameObject.transform.position, gameObject.transform.rotation);
                RockCrush.transform.parent = gameObject.transform;
            }

            if (control)
            {
                if (antecipationaction == 0)
                {
                    // Melee bosses (0 or 1) walk toward the wander point whenever they are farther
                    // than distMin from the player and free of other actions.
                    if (randomattack == 0 || randomattack == 1)
                        if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0)
                        {
                            this.transform.Translate((Vector3.forward) * speed * Time.deltaTime);
                            Quaternion rot = Quaternion.LookRotation(pointtomove - myTransform.position, gameObject.transform.up * Time.deltaTime);
                            gameObject.transform.rotation = Quaternion.Slerp(myTransform.rotation, rot, this.rot * Time.deltaTime);
                        }

                    // Ranged bosses (2 or 3) that are closer than distMin pick at random between
                    // escape, jump back and a combo, with a 2-second anticipation delay. Otherwise
                    // they wander like melee bosses when farther than distMin.
                    if (randomattack == 2 || randomattack == 3)
                    {
                        int attempts = 0;
                        if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && attempts == 0)
                        {
                            int animalea = UnityEngine.Random.Range(0, 3);
                            Debug.Log(animalea);
                            if (animalea == 0)
                            {
                                scapetimer = scapecooldown;
                                antecipationaction = 2;
                            }

                            if (animalea == 1)
                            {
                                jumpbacktimer = jumpbackcooldown;
                                antecipationaction = 2;
                            }

                            if (animalea == 2)
                            {
                                antecipationaction = 2;
                                atacando = true;
                                Combo();
                            }
                            attempts += 1;
                            Debug.Log(attempts);
                        }
                        if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                        {
                            this.transform.Translate((Vector3.forward) * speed * Time.deltaTime);
                            Quaternion rot = Quaternion.LookRotation(pointtomove - myTransform.position, gameObject.transform.up * Time.deltaTime);
                            gameObject.transform.rotation = Quaternion.Slerp(myTransform.rotation, rot, this.rot * Time.deltaTime);
                        }
                    }
                }
            }

            if (control)
            {
                if (antecipationaction == 0)
                {
                    if (invuneravel == 0 && scapetimer == 0)
                    {
                        // Melee wind-up starts when the player is closer than distMin. Leaving
                        // that range cancels the pending attack and clears the latch.
                        if (atacipationactiontime == 0)
                            if (randomattack == 0 || randomattack == 1)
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

                        // Ranged wind-up uses a fixed band: the player must be more than 15 and
                        // less than 20 units away.
                        if (atacipationactiontime == 0)
                            if (randomattack == 2 || randomattack == 3)
                                if (!(dist <= 15) && !(dist >= 20))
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


                        // Fires the attack one step after the wind-up counts below zero, because
                        // the decrement comes after this check. Each attack starts only if no
                        // other action timer is running, and the wind-up is reset to 0 either way.
                        if (atacando && !(atacipationactiontime >= 0) && inattacktimer == 0)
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


                    // Counts down the wind-up that was set above. This runs only while control is
                    // on and anticipation is over.
                    if (atacipationactiontime > 0)
                        atacipationactiontime -= Time.deltaTime;
                }
            }

            if (control)
            {
                // Turns toward the player at rotspeed when within distMax for melee types, or
                // within 20 units for ranged types, unless an action, a Fire turn or
                // invulnerability is in progress.
                if (randomattack == 0 || randomattack == 1)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax))
                    {
                        if (Player != null)
                            this.gameObject.transform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(Player.position - myTransform.position, gameObject.transform.up * Time.deltaTime), rotspeed * Time.deltaTime);
                    }

                if (randomattack == 2 || randomattack == 3)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20))
                    {
                        if (Player != null)
                            this.gameObject.transform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(Player.position - myTransform.position, gameObject.transform.up * Time.deltaTime), rotspeed * Time.deltaTime);
                    }

                // Also keeps facing the player while a wind-up is counting down and no attack flag
                // is set.
                if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && !(atacipationactiontime <= 0))
                {
                    if (Player != null)
                        this.gameObject.transform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(Player.position - myTransform.position, gameObject.transform.up * Time.deltaTime), rotspeed * Time.deltaTime);
                }

            }


        }
    }


    /// <summary>
    /// Runs as a coroutine for each trigger entry. The hits counter lets only one damaging hit be
    /// counted until 0.05 seconds after that entry, when hits is reset to 0.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Fire makes the boss turn to a yaw taken from a look rotation built from its own and the
        // fire's positions, randomised by up to 50 degrees either way. rodaraocolidirCooldown then
        // blocks repeat turns.
        if (rodaraocolidirTime == 0)
            if (colliderTrigger.tag == "Fire")
            {
                rodaraocolidirTime = rodaraocolidirCooldown;
                Quaternion hitrot = Quaternion.LookRotation(-gameObject.transform.position, colliderTrigger.transform.position);
                gameObject.transform.rotation = Quaternion.Euler(gameObject.transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), gameObject.transform.rotation.z);

            }

        // The stun blast lowers resistance without touching vida and applies half the normal
        // knockback. It is ignored during berserk or escape, but unlike the other hits it still
        // lands while invulnerable.
        if (Berserker == 0)
            if (scapetimer == 0)
                if (hits == 0)
                    if (colliderTrigger.gameObject.name == "KiBlastStun")
                    {
                        resistencia -= 1;
                        hits += 1;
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
                            hits += 1;
                            GetComponent<EnemyAnimatorAdventure>().hit1 = true;
                            control = true;
                            resistencia -= 4;
                            movetoback = movetobackcooldown[0];
                            GameObject slidesmoke;
                            slidesmoke = GameObject.Instantiate(groundSmokeSlide, gameObject.transform.position, gameObject.transform.rotation);
                            slidesmoke.transform.parent = gameObject.transform;

                        }

            if (Berserker == 0)
                if (scapetimer == 0)
                    if (hits == 0)
                        if (colliderTrigger.gameObject.name == "ImpulseKiblast")
                        {
                            resistencia -= 1;
                            vida -= 1;
                            hits += 1;
                            GetComponent<EnemyAnimatorAdventure>().hit = true;
                            movetoback = movetobackcooldown[0];
                        }

            // The special is the only hit that works during berserk or escape. It cancels every
            // action timer and the dash effect, then applies the longer knockback from
            // movetobackcooldown[1].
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
                    atacando = false;
                    resistencia -= 4;
                    vida -= 1;
                    hits += 1;
                    GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
                    movetoback = movetobackcooldown[1];
                }
        }
        yield return new WaitForSeconds(.05f);
        hits = 0;

    }


    /// <summary>
    /// Only arms the combo. The forward rush, ray sweep and punch trigger all happen in FixedUpdate
    /// while combotimer counts down, and inattacktimer matches it so no other attack starts
    /// meanwhile.
    /// </summary>
    public virtual void Combo()
    {
        antecipationaction = 2;
        combotimer = combocooldown;
        inattacktimer = combotimer;

    }


    /// <summary>
    /// Plays four punch effects in order, each enabled after 0.1 seconds and disabled 0.1 seconds
    /// later, so the sequence lasts 0.8 seconds with the speed body hidden. After a further 0.5
    /// seconds it releases the attack flag and the wait latch. punchseffects needs at least four
    /// entries.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        GetComponent<EnemyAnimatorAdventure>().combo = true;
        var randanim = 0;
        if (control)
            if (invuneravel == 0)
            {
                GameObject combo;
                // The combo object is parented to the boss so it follows the boss while the
                // punches play.
                combo = GameObject.Instantiate(comboObj, target.transform.position, target.transform.rotation);
                combo.transform.parent = gameObject.transform;
            }
        for (var r = 0; r < 4; r++)
        {
            speedbody.active = false;
            if (r == 0)
            {
                yield return new WaitForSeconds(.1f);
                punchseffects[r].active = true;
            }
            if (r == 1)
            {
                yield return new WaitForSeconds(.1f);
                punchseffects[r].active = true;
            }
            if (r == 2)
            {
                yield return new WaitForSeconds(.1f);
                punchseffects[r].active = true;
            }
            if (r == 3)
            {
                yield return new WaitForSeconds(.1f);
                punchseffects[r].active = true;
            }
            yield return new WaitForSeconds(.1f);

            punchseffects[r].active = false;
            Debug.Log(randanim);
        }

        speedbody.active = true;
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(.5f);
        atacando = false;
        GetComponent<EnemyAnimatorAdventure>().combo = false;
        wait = 0;
    }

    /// <summary>
    /// Kiblast, inattacktimer and the wait all use kiblastcooldown, so the blast is spawned only
    /// when the cooldown ends, and only if the boss is still in control and not invulnerable at
    /// that moment.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control)
            if (invuneravel == 0)
                GameObject.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Spawns the special after 1 second, then waits especialcooldown minus 2 before rerolling. For
    /// example, a cooldown of 5 gives 1 plus 3, so the reroll comes 1 second before especialtimer
    /// runs out. Berserk keeps weaker hits from interrupting it.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimatorAdventure>().especial = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if (control)
            if (invuneravel == 0)
                GameObject.Instantiate(especialObj, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds(especialcooldown - 2);
        randomattack = UnityEngine.Random.Range(0, 4);
        GetComponent<EnemyAnimatorAdventure>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// Waits 1 second in anticipation before arming the dash timer. The charge itself and its
    /// ending through AttackPunch are driven by FixedUpdate.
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
    /// Ends the dash by zeroing its timer first, so FixedUpdate stops the charge. It then holds the
    /// power punch flag for 0.5 seconds before clearing the wind-up, attack and wait state and
    /// rerolling the next attack.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimatorAdventure>().powerPunch = true;
        if (control)
        {
            if (invuneravel == 0)
                GameObject.Instantiate(dashObj, target.transform.position, target.transform.rotation);
        }
        yield return new WaitForSeconds(.5f);
        GetComponent<EnemyAnimatorAdventure>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }

    /// <summary>
    /// Spawns the death sphere only on the first call and schedules the boss to be destroyed one
    /// second later.
    /// </summary>
    public virtual void MenosVida()
    {
        if (call == 0)
            GameObject.Instantiate(esfera, myTransform.position, esfera.transform.rotation);
        call++;
        Destroy(gameObject, 1);

    }

    public virtual void Main()
    {
    }

}
