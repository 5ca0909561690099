/*
 * Runs an enemy fighter's AI on each physics step. It picks one of four attack styles in
 * randomattack, roams toward a wander point or turns to the player, and counts down timers for
 * combo, dash, ki blast, special, escape, jump-back, slide and knockback. Trigger hits take away
 * vida and resistencia and push the enemy back. Coroutines such as Combo, Dash, Kiblast and
 * Especial set the timers that FixedUpdate counts down, and FixedUpdate starts Punchs or
 * AttackPunch when a combo or dash ends. Timer values and hit flags are shared with a sibling
 * EnemyAnimator, and a kill count is kept in PlayerPrefs under "InimigosMortos".
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Most float timers follow one pattern: above zero they count down by Time.deltaTime, when they
/// first go below zero a cleanup branch runs and sets them back to 0, and exactly 0 means idle,
/// which many guards test for.
/// </summary>
[System.Serializable]
public class PiccoloEnemyAnimator : MonoBehaviour
{
    /// <summary>
    /// While false, FixedUpdate clears the attack timers and skips movement and attack choice.
    /// Start, stagger recovery and the ImpulsePunch stun all clear it.
    /// </summary>
    public bool control;

    /// <summary>
    /// Set when an attack is committed. It blocks roaming and new choices until an attack
    /// coroutine, a timer cleanup or invulnerability clears it.
    /// </summary>
    public bool atacando;

    /// <summary>
    /// Checked on every step, so MenosVida is called on each FixedUpdate for as long as vida stays
    /// at or below zero.
    /// </summary>
    public int vida;

    public Transform Player;

    public Transform myTransform;

    public Animator anim;

    /// <summary>
    /// While above zero, atacando is cleared each step and every guard that needs it to equal 0
    /// holds off. An active Berserker forces it back to 0.
    /// </summary>
    public float invuneravel;

    public float invunecooldown;

    /// <summary>
    /// Stagger meter. When it drops below zero it is refilled to resistenciavalue and a recovery
    /// period starts. Example: with resistenciavalue 4, one ImpulseEspecial leaves 0, which does
    /// not trigger; a later KiBlastStun makes it -1, which does.
    /// </summary>
    public int resistencia;

    public int resistenciavalue;

    /// <summary>
    /// Recovery countdown after a stagger. It holds control off and freezes dist. On expiry the
    /// enemy turns to a random heading and starts an escape dash.
    /// </summary>
    public float recomporresisttimer;

    public float resistenciacooldown;

    public float speed;

    public float rotspeed;

    public float dashspeed;

    /// <summary>
    /// Attack objects for combo, ki blast, special and dash are spawned at this transform's
    /// position and rotation.
    /// </summary>
    public GameObject target;

    /// <summary>
    /// Origin of the ray sweeps. Its forward vector is the first ray direction.
    /// </summary>
    public Transform targetray;

    /// <summary>
    /// Ray length for the dash sweep. The combo sweep uses a fixed length of 1.
    /// </summary>
    public float raydist;

    /// <summary>
    /// Set to an attack's duration when the attack starts. While nonzero it blocks roaming, new
    /// attack choices and turning to the player.
    /// </summary>
    public float inattacktimer;

    /// <summary>
    /// Combo chase time. While above zero and not invulnerable, the enemy runs forward and sweeps
    /// for a target.
    /// </summary>
    public float combotimer;

    public float combocooldown;

    public GameObject comboObj;

    /// <summary>
    /// Dash time. Works like combotimer but moves at dashspeed, casts rays raydist long and ends
    /// with AttackPunch.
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
    /// Knockback countdown. It pushes the enemy backward at movetobackforce and runs outside the
    /// control check, so staggered enemies still slide back.
    /// </summary>
    public float movetoback;

    /// <summary>
    /// Index 0 is the knockback time for punch and ki-blast hits (halved for KiBlastStun), index 1
    /// for ImpulseEspecial, so at least two entries are needed.
    /// </summary>
    public float[] movetobackcooldown;

    public float movetobackforce;

    /// <summary>
    /// Set on touching a "Fire" trigger. Until it expires, the enemy won't turn toward the player,
    /// so the random turn from the collision holds.
    /// </summary>
    public float rodaraocolidirTime;

    public float rodaraocolidirCooldown;

    public float atacipationactiontime;

    /// <summary>
    /// Indexed by randomattack, so it needs at least four entries, one wind-up time per attack
    /// style.
    /// </summary>
    public float[] atacipationactioncooldown;

    /// <summary>
    /// Latch of 0 or 1 that makes the wind-up time be set once per approach instead of every step.
    /// Attack coroutines and the idle check clear it.
    /// </summary>
    public int wait;

    /// <summary>
    /// Pause after an attack starts, set from antecipationactioncooldown. While above zero, roaming
    /// and new attack choices are held off.
    /// </summary>
    public float antecipationaction;

    public float antecipationactioncooldown;

    /// <summary>
    /// Escape dash. The enemy moves at dashspeed while slowly turning toward poss.
    /// </summary>
    public float scapetimer;

    public float scapecooldown;

    /// <summary>
    /// Backs the enemy off at speed. It is cut to 0 as soon as x or z leaves the ±25 range.
    /// </summary>
    public float jumpbacktimer;

    public float jumpbackcooldown;

    public float slide;

    public float slidecooldown;

    /// <summary>
    /// Set by Dash and Especial. While active it keeps invuneravel at 0 and makes the enemy ignore
    /// KiBlastStun, ImpulsePunch and ImpulseKiblast. ImpulseEspecial still lands and sets it back
    /// to 0.
    /// </summary>
    public float Berserker;

    public float Berserkercooldown;

    /// <summary>
    /// Once true, the enemy loses control, shows destroyedObj and drifts backward each step.
    /// Nothing in this class sets it back to false.
    /// </summary>
    public bool destroyed;

    public GameObject destroyedObj;

    /// <summary>
    /// Distance to the player. It is compared with distMin for attack and escape decisions, and
    /// with distMax for whether styles 0 and 1 face the player.
    /// </summary>
    public float dist;

    public float distMax;

    public float distMin;

    /// <summary>
    /// 0 combo, 1 ki blast, 2 dash, 3 special. Styles 0 and 1 attack inside distMin, styles 2 and 3
    /// when the distance is between 15 and 20. Each attack coroutine rerolls it with
    /// Random.Range(0, 4), which gives 0 to 3.
    /// </summary>
    public int randomattack;

    public LayerMask layermask;

    /// <summary>
    /// Each sweep casts at most 11 rays and turns the direction by this 5° step after every miss.
    /// The fan covers 0° to 50° on one side of targetray's forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

    public Vector3 InitialRotaion;

    /// <summary>
    /// Target of the escape dash, set 50 units ahead after stagger recovery.
    /// </summary>
    public Vector3 poss;

    /// <summary>
    /// Wander target. Once the enemy comes within 10 units, a new point is picked inside a 50-unit
    /// sphere around the world origin, at the player's height.
    /// </summary>
    public Vector3 pointtomove;

    public float disttopoint;

    public float rot;

    /// <summary>
    /// Last known player position. It is kept when Player is null, so newdist still has a value.
    /// </summary>
    public Vector3 posplayer;

    public float newdist;

    /// <summary>
    /// Punchs shows and hides indices 0 to 3 in turn, so at least four entries are needed.
    /// </summary>
    public GameObject[] punchseffects;

    public GameObject speedbody;

    public int inimigosmortos;

    /// <summary>
    /// Counts hits from the current contact. Each reaction needs it to be 0, and it goes back to 0
    /// 0.05 s after a trigger unless an ImpulsePunch stun is running, so overlapping triggers cause
    /// only one reaction.
    /// </summary>
    public int hits;

    /// <summary>
    /// True during the 1 s ImpulsePunch stun. It keeps other trigger coroutines from resetting
    /// hits, so further hits in that second are ignored.
    /// </summary>
    private bool impulsePunchPending;

    /// <summary>
    /// Makes the kill count go up once, even if several DeadZone contacts happen before the delayed
    /// Destroy takes effect.
    /// </summary>
    private bool deadZoneCounted;

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine. The setup runs at once, then control stays
    /// off for 2 s before the AI acts.
    /// </summary>
    public virtual IEnumerator Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        // Random.Range with ints excludes the top value, so the starting yaw is a whole degree
        // from 0 to 359.
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);
        // The first wander point lies within ±15 units of the player on x and z.
        pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y
            , Random.Range(Player.position.z - 15, Player.position.z + 15));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

    public virtual void FixedUpdate()
    {
        // Copies timers into EnemyAnimator.timers at indices 1 to 10 on every step, so that array
        // needs at least 11 entries.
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
        // Reread on every step so kills counted by other enemies are seen before this one adds its
        // own.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        // Only the attack timers are cleared. Recovery, invulnerability and knockback keep
        // counting in the code below.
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
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);
        // Pins the body to a fixed height and clears the x and z parts of the rotation quaternion
        // before any movement this step.
        Vector3 fixedpos = transform.position;
        fixedpos.y = -1.53f;
        transform.position = fixedpos;
        Quaternion fixedrotz = transform.rotation;
        fixedrotz.z = 0;
        transform.rotation = fixedrotz;
        Quaternion fixedrotx = transform.rotation;
        fixedrotx.x = 0;
        transform.rotation = fixedrotx;
        // Sweep direction shared by the combo and dash sweeps. It is rotated in place and not
        // reset between them.
        Vector3 e = targetray.forward;
        RaycastHit hit = new RaycastHit();
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }

        if (destroyed == true)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }

        // Repicks the wander point when close, even while destroyed.
        if (disttopoint < 10)
        {
            pointtomove = Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;
        }

        if (destroyed == false)
        {
            // dist is only refreshed when no recovery is running, so during a stagger the last
            // distance is kept.
            if (Player != null && recomporresisttimer == 0 && destroyed == false)
            {
                dist = Vector3.Distance(myTransform.position, Player.position);
            }

            // Stagger: starts recovery, refills the meter and gives invulnerability for
            // invunecooldown.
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

            // Recovery just ended: face a random heading, set poss 50 units ahead, start an escape
            // and give control back.
            if (recomporresisttimer < 0)
            {
                int randangle = Random.Range(0, 360);
                Vector3 rotangle1 = transform.eulerAngles;
                rotangle1.y = randangle;
                transform.eulerAngles = rotangle1;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                // poss is the point 50 units ahead along the new facing.
                poss = transform.position + transform.forward * 50;
                control = true;
            }

            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            if (invuneravel < 0)
            {
                invuneravel = 0;
            }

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

                // Combo chase. Runs forward at speed and casts rays 1 unit long. The first hit
                // starts Punchs and ends the sweep. Punchs sets combotimer to 0 before its first
                // yield, so it doesn't start again below.
                if (invuneravel == 0 && combotimer > 0)
                {
                    combotimer -= Time.deltaTime;
                    int f = 0;
                    if (Player != null)
                    {
                        posplayer = Player.position;
                    }

                    newdist = Vector3.Distance(transform.position, posplayer);
                    if (f == 0)
                    {
                        transform.Translate(Vector3.forward * Time.deltaTime * speed);
                    }

                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, e * 1, Color.yellow);
                        if (f == 0)
                        {
                            if (Physics.Raycast(targetray.position, e, out hit, 1, layermask))
                            {
                                StartCoroutine(Punchs());
                                f = 1;
                            }

                            e = stepAngle * e;
                        }
                    }

                    // With no ray hit but the player within 2 units, setting -0.1 sends the combo
                    // to the cleanup branch just below in this same step, which starts Punchs.
                    if (f == 0)
                    {
                        if (newdist < 2)
                        {
                            combotimer = -0.1f;
                            f = 1;
                        }
                    }
                }

                // A combo that ran out or was cut short still ends with the punch flurry.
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

                // Dash chase. Like the combo chase but at dashspeed with raydist-long rays. A hit
                // starts AttackPunch, which sets dashtimer to 0 at once.
                if (invuneravel == 0 && dashtimer > 0)
                {
                    dasheffectobj.active = true;
                    dashtimer -= Time.deltaTime;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    int h = 0;
                    if (Player != null)
                    {
                        posplayer = Player.position;
                    }

                    newdist = Vector3.Distance(transform.position, posplayer);
                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, e * raydist, Color.green);
                        if (h == 0)
                        {
                            if (Physics.Raycast(targetray.position, e, out hit, raydist, layermask))
                            {
                                StartCoroutine(AttackPunch());
                                h = 1;
                            }

                            e = stepAngle * e;
                        }
                    }

                    // Being within 2 units with no ray hit forces the cleanup branch below, which
                    // starts AttackPunch.
                    if (h == 0)
                    {
                        if (newdist < 2)
                        {
                            dashtimer = -0.1f;
                            h = 1;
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

                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0)
                {
                    Berserker = 0;
                }

                if (scapetimer > 0)
                {
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    // Slerp with a factor of Time.deltaTime turns only a small part of the way
                    // each step, so the escape bends slowly toward poss.
                    Quaternion lootrotation = Quaternion.LookRotation(poss - myTransform.position
                        , transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, lootrotation, Time.deltaTime);
                    scapetimer -= Time.deltaTime;
                }

                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }

                // A jump-back is cancelled as soon as x or z is past ±25, which stops the enemy
                // backing out of that area.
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
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if (jumpbacktimer < 0)
                {
                    jumpbacktimer = 0;
                }

                if (slide > 0)
                {
                    // Sliding continues unless both the combo and dash timers are running. The
                    // speed is slide * 5, so it slows as slide counts down.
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

            // Runs even without control. Once idle with no wind-up left, it clears the wait latch
            // so a new wind-up can be set.
            if (atacando == false && atacipationactiontime <= 0 && wait > 0)
            {
                atacipationactiontime = 0;
                wait = 0;
            }

            if (movetoback > 0)
            {
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }

            // Knockback over: clear EnemyAnimator's three hit flags so its hit states end.
            if (movetoback < 0)
            {
                movetoback = 0;
                GetComponent<EnemyAnimator>().hit = false;
                GetComponent<EnemyAnimator>().hit1 = false;
                GetComponent<EnemyAnimator>().hitImpact = false;
            }

            // Styles 0 and 1 roam toward pointtomove while farther than distMin and not busy.
            if (control == true)
            {
                if (antecipationaction == 0)
                {
                    if (randomattack == 0 || randomattack == 1)
                    {
                        if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin
                             && scapetimer == 0 && slide == 0)
                        {
                            transform.Translate(Vector3.forward * speed * Time.deltaTime);
                            Quaternion look = Quaternion.LookRotation((pointtomove - myTransform.position)
                                , transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, look
                                , rot * Time.deltaTime);
                        }
                    }
                }
            }

            if (control == true)
            {
                if (antecipationaction == 0)
                {
                    if (randomattack == 2 || randomattack == 3)
                    {
                        // Styles 2 and 3 caught inside distMin pick at random (Random.Range(0, 3)
                        // gives 0 to 2): escape dash, jump back, or a combo.
                        if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 &&
                             jumpbacktimer == 0 && slide == 0)
                        {
                            int randscpjmp = Random.Range(0, 3);
                            Debug.Log(randscpjmp);
                            if (randscpjmp == 0)
                            {
                                scapetimer = scapecooldown;
                            }

                            if (randscpjmp == 1)
                            {
                                jumpbacktimer = jumpbackcooldown;
                            }

                            if (randscpjmp == 2)
                            {
                                StartCoroutine(Combo());
                                atacando = true;
                            }
                        }
                    }
                }
            }

            // Styles 2 and 3 roam toward pointtomove while farther than distMin.
            if (control == true)
            {
                if (antecipationaction == 0)
                {
                    if (randomattack == 2 || randomattack == 3)
                    {
                        if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 &&
                             jumpbacktimer == 0 && slide == 0)
                        {
                            transform.Translate(Vector3.forward * speed * Time.deltaTime);
                            Quaternion look2 = Quaternion.LookRotation((pointtomove - myTransform.position)
                                , transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, look2, rot * Time.deltaTime);
                        }
                    }
                }
            }

            // Attack choice. Example: randomattack 1 with atacipationactioncooldown[1] = 0.8 sets
            // the wind-up to 0.8 and atacando to true. The countdown below brings it under zero
            // after about 0.8 s, and Kiblast starts if kiblasttimer is 0.
            if (control == true)
            {
                if (antecipationaction == 0)
                {
                    if (invuneravel == 0 && scapetimer == 0)
                    {
                        if (randomattack == 0 || randomattack == 1)
                        {
                            if (dist < distMin && inattacktimer == 0)
                            {
                                if (wait == 0)
                                {
                                    atacipationactiontime = atacipationactioncooldown[randomattack];
                                    atacando = true;
                                }

                                wait = 1;
                            }
                        }

                        if (randomattack == 2 || randomattack == 3)
                        {
                            if (dist > 15 && dist < 20 && inattacktimer == 0)
                            {
                                if (wait == 0)
                                {
                                    atacipationactiontime = atacipationactioncooldown[randomattack];
                                    atacando = true;
                                }

                                wait = 1;
                            }
                        }

                        // Fires only after the countdown goes past zero. The wind-up is then
                        // cleared whether or not the chosen attack's timer let it start.
                        if (atacando == true && atacipationactiontime < 0)
                        {
                            if (randomattack == 0 && combotimer == 0)
                            {
                                StartCoroutine(Combo());
                            }

                            if (randomattack == 1 && kiblasttimer == 0)
                            {
                                StartCoroutine(Kiblast());
                            }

                            if (randomattack == 2 && dashtimer == 0)
                            {
                                StartCoroutine(Dash());
                            }

                            if (randomattack == 3 && especialtimer == 0)
                            {
                                StartCoroutine(Especial());
                            }

                            atacipationactiontime = 0;
                        }
                    }
                }

                if (atacipationactiontime > 0)
                {
                    atacipationactiontime -= Time.deltaTime;
                }
            }

            // Styles 0 and 1 turn toward the player at rotspeed within distMax, styles 2 and 3
            // within 20 units, and only while no dash, combo, escape or attack is running.
            if (control == true)
            {
                if (randomattack == 0 || randomattack == 1)
                {
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0
                         && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
                    {
                        if (Player != null)
                        {
                            Quaternion lookRotation = Quaternion.LookRotation(Player.position - myTransform.position
                                , transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation, rotspeed * Time.deltaTime);
                        }
                    }
                }

                if (randomattack == 2 || randomattack == 3)
                {
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 &&
                         dashtimer == 0 && combotimer == 0 && dist < 20)
                    {
                        if (Player != null)
                        {
                            Quaternion lookRotation1 = Quaternion.LookRotation(Player.position - myTransform.position
                                , transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation1, rotspeed
                                * Time.deltaTime);
                        }
                    }
                }

                // Turns toward the player during a wind-up while atacando is false.
                if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 &&
                     inattacktimer == 0 && atacipationactiontime > 0)
                {
                    if (Player != null)
                    {
                        Quaternion lookRotation1 = Quaternion.LookRotation(Player.position - myTransform.position
                            , transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation1, rotspeed
                            * Time.deltaTime);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unity allows OnTriggerEnter to be a coroutine. Each contact runs its own copy, and the
    /// copies share hits and impulsePunchPending.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // DeadZone: the kill is counted once, saved to PlayerPrefs, and the object is destroyed
        // after 1 s.
        if (colliderTrigger.gameObject.tag == "DeadZone")
        {
            if (!deadZoneCounted)
            {
                deadZoneCounted = true;
                hits = hits + 1;
                inimigosmortos = inimigosmortos + 1;
                PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
                Object.Destroy(gameObject, 1);
            }
        }

        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            // Turns to a random yaw within ±50° of the direction worked out from the two
            // positions, then locks that turn for rodaraocolidirCooldown.
            Quaternion hitrot1 = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot1.eulerAngles.y - 50, hitrot1.eulerAngles.y+ 50), transform.rotation.z);
        }

        // Checked outside the invuneravel test, so KiBlastStun still costs 1 resistencia and half
        // the index-0 knockback while invulnerable. It takes no vida.
        if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
        {
            resistencia -= 1;
            hits += 1;
            movetoback = movetobackcooldown[0] / 2;
        }

        if (invuneravel == 0)
        {
            // Stun first: control off and hit1 set for 1 s. After that, 4 resistencia and the
            // index-0 knockback are applied. The vida loss happens at once.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
            {
                control = false;
                vida -= 1;
                hits += 1;
                GetComponent<EnemyAnimator>().hit1 = true;
                impulsePunchPending = true;
                yield return new WaitForSeconds(1);
                impulsePunchPending = false;
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }

            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
            {
                resistencia -= 1;
                vida -= 1;
                hits += 1;
                GetComponent<EnemyAnimator>().hit = true;
                movetoback = movetobackcooldown[0];
            }

            // Ignores Berserker and scapetimer. It cancels every running attack and escape, then
            // applies the longer index-1 knockback.
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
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

        // After 0.05 s hits is cleared for the next contact, unless an ImpulsePunch stun is still
        // holding it.
        yield return new WaitForSeconds(0.05f);
        if (!impulsePunchPending)
        {
            hits = 0;
        }
    }

    /// <summary>
    /// Waits 1 s, then starts the combo chase in FixedUpdate. inattacktimer gets the same length,
    /// which blocks other actions meanwhile.
    /// </summary>
    public virtual IEnumerator Combo()
    {
        yield return new WaitForSeconds(1);
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// combotimer is cleared before the first yield, so the call that started this coroutine sees 0
    /// right away.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        GetComponent<EnemyAnimator>().combo = true;
        int randanim = 0;
        if (control == true && invuneravel == 0)
        {
            // The combo object is parented to the enemy, so it moves with it. It is skipped when
            // control is off or the enemy is invulnerable.
            GameObject combo = GameObject.Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }

        int r = 0;
        // Each of the four effects is shown 0.1 s after the loop step starts and hidden 0.1 s
        // later, so the flurry lasts about 0.8 s before speedbody comes back.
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
        randomattack = Random.Range(0, 4);
        // The extra 0.5 s keeps atacando set, which holds off roaming and new choices before the
        // next attack.
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimator>().combo = false;
        wait = 0;
    }

    /// <summary>
    /// Sets the pause, the ki-blast timer and inattacktimer together, then spawns the blast once
    /// kiblastcooldown has passed. Example: a cooldown of 1.5 fires 1.5 s after the start.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true && invuneravel == 0)
        {
            GameObject.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        }

        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Berserker covers the whole special. The object spawns after 1 s, and the second wait of
    /// especialcooldown - 1 makes the total wait equal especialcooldown.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimator>().especial = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if (control == true && invuneravel == 0)
        {
            GameObject.Instantiate(especialObj, target.transform.position, target.transform.rotation);
        }

        yield return new WaitForSeconds(especialcooldown - 1);
        randomattack = Random.Range(0, 4);
        GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// After a 1 s delay it starts the dash chase with Berserker on. The chase itself then calls
    /// AttackPunch.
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
    /// dashtimer is cleared before the first yield so the dash chase stops on this step. The flags
    /// and atacando are cleared 0.5 s later and a new style is rolled.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimator>().powerPunch = true;
        if (control == true && invuneravel == 0)
        {
            GameObject.Instantiate(dashObj, target.transform.position, target.transform.rotation);
        }

        yield return new WaitForSeconds(0.5f);
        GetComponent<EnemyAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);
    }

    /// <summary>
    /// Called by FixedUpdate on each step while vida is at or below zero. Being virtual, a subclass
    /// can give the reaction.
    /// </summary>
    public virtual void MenosVida()
    {
    }

    public virtual void Main()
    {
    }
}
