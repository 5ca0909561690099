/*
 * Moves one enemy in a Unity scene, picks one of four attacks by the value of randomattack and
 * launches it. Almost every behaviour is a public float timer: it is loaded with a cooldown,
 * counted down in FixedUpdate while it is positive, and set back to exactly zero once it drops
 * below zero. The exact zero matters, because many guards compare timers with == 0. The coroutines
 * Combo, Punchs, Kiblast, Dash, Especial and AttackPunch load these timers and pick a new
 * randomattack when they finish. FixedUpdate ends a running combo or dash by starting Punchs or
 * AttackPunch. OnTriggerEnter applies damage, knockback and the fall. The EnemyAnimator component
 * on the same object receives the timer values and the hit flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class VidelEnemyAnimatorNew1 : MonoBehaviour
{
    /// <summary>
    /// control gates all timed movement and attack logic. atacando is true from the start of an
    /// attack wind-up until the attack's coroutine or timer clears it.
    /// </summary>
    public bool control = false,atacando = false;
    public int vida = 1;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// invuneravel counts down to zero after a resistance break. While it is positive, combo, dash,
    /// roaming and attack choice are all skipped.
    /// </summary>
    public float invuneravel = 0, invunecooldown = 0;
    /// <summary>
    /// resistencia is a damage budget that trigger hits subtract from. Once it goes below zero it
    /// is refilled from resistenciavalue and a recovery period starts.
    /// </summary>
    public int resistencia = 0,resistenciavalue = 0;
    public float recomporresisttimer = 0,resistenciacooldown = 0;
    public float speed, rotspeed,dashspeed;
    public GameObject target;
    public Transform targetray;
    /// <summary>
    /// A 5 degree turn about Y. The 11 rays of a combo or dash sweep are each rotated by it, so
    /// they fan out from 0 to 50 degrees to one side of targetray's facing.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    public float raydist;
    /// <summary>
    /// inattacktimer is loaded with the length of the current attack. Roaming, attack choice and
    /// facing the player all wait until it is zero again.
    /// </summary>
    public float inattacktimer = 0,combotimer = 0,combocooldown;
    public GameObject comboObj;
    public float dashtimer = 0, dashcooldown = 0;
    public GameObject dashObj,dasheffectobj;
    public float kiblasttimer = 0, kiblastcooldown = 0;
    public GameObject kiblastObj;
    public float especialtimer = 0, especialcooldown = 0;
    public GameObject especialObj;
    public float FEagleKick = 0;
    public GameObject especialObjAnim;
    public float movetoback = 0;
    /// <summary>
    /// Knockback durations. Index 0 is used by the punch, ki-blast and stun hits, and index 1 by
    /// the special hit, so the array needs at least two entries.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    public Vector3 InitialRotaion;
    public float rodaraocolidirTime = 0,rodaraocolidirCooldown=0;
    public float atacipationactiontime = 0;
    /// <summary>
    /// Wind-up durations, indexed by randomattack. Because randomattack ranges from 0 to 3, this
    /// needs at least four entries.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// wait is 1 once a wind-up has started in range, which stops the timer being reloaded every
    /// frame. It returns to 0 when the player leaves the range or an attack coroutine ends.
    /// </summary>
    public int wait = 0;
    public float waitreturn = 0;
    public float antecipationaction = 0, antecipationactioncooldown = 0;
    public float scapetimer = 0, scapecooldown = 0;
    public float jumpbacktimer = 0, jumpbackcooldown = 0;
    public float slide = 0, slidecooldown = 0;
    /// <summary>
    /// While Berserker is positive, invuneravel is forced to zero, the resistance break is
    /// suspended, and the stun, punch and ki-blast hits are ignored.
    /// </summary>
    public float Berserker = 0,Berserkercooldown;

    public bool destroyed = false;
    public GameObject destroyedObj;

    public Vector3 poss;
    public Vector3 pointtomove;
    public float disttopoint = 0;
    public float rot = 0;
    public Vector3 posplayer;
    public float newdist;

    /// <summary>
    /// For attack types 0 and 1, roaming stops and a wind-up begins inside distMin, and the enemy
    /// turns to face the player inside distMax.
    /// </summary>
    public float dist,distMax = 0,distMin = 0;
    /// <summary>
    /// Picks the attack: 0 is Combo, 1 is Kiblast, 2 is Dash and 3 is Especial. Types 2 and 3 also
    /// use a fixed firing band of 15 to 20 units, and they dodge when the player comes inside
    /// distMin.
    /// </summary>
    public int randomattack = 0;
    public LayerMask layermask;

    /// <summary>
    /// Four effect objects, one for each punch, shown in turn by Punchs, which indexes 0 to 3.
    /// </summary>
    public GameObject[] punchseffects;
    public GameObject speedbody;

    /// <summary>
    /// A kill counter shared through PlayerPrefs. It is read again every physics step, so
    /// increments made by other enemies are picked up before this one writes its own.
    /// </summary>
    public int inimigosmortos = 0;
    /// <summary>
    /// hits is a short-lived gate: every damaging trigger branch needs hits == 0 and then raises
    /// it, so overlapping triggers register one hit.
    /// </summary>
    public int hits = 0;
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// The fall direction. 0 means not yet chosen, 1 means tip forward and move ahead, and 2 means
    /// tip back and move backward.
    /// </summary>
    public int caidoDirection;
    /// <summary>
    /// Sets a random starting yaw and a roaming point within 15 units of the player on X and Z at
    /// the player's height. It then holds control off for two seconds before the enemy may act.
    /// </summary>
    public IEnumerator Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;

        destroyedObj.active = false;
        dasheffectobj.active = false;

        // The integer overload of Random.Range excludes its upper bound, so this yields 0, 1, 2 or
        // 3.
        randomattack = Random.Range(0,4);
        pointtomove = new Vector3(Random.Range(Player.transform.position.x - 15,Player.transform.position.x + 15),Player.transform.position.y, Random.Range(Player.transform.position.z - 15, Player.transform.position.z + 15));

        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        control = false;
        yield return new WaitForSeconds(2);

        control = true;
    }

    /// <summary>
    /// Runs the whole per-step state machine. It mirrors timers to EnemyAnimator, handles falling
    /// and death, counts down every timer, then roams, chooses and launches attacks, and finally
    /// faces the player. Later blocks read values written earlier in the same step, so reordering
    /// the blocks changes behaviour.
    /// </summary>
    public void FixedUpdate()
    {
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


        // Losing control cancels any attack in flight, so a stun or a recovery ends combos,
        // dashes, ki blasts, specials and escapes.
        if (control == false)
        {
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
             scapetimer = 0;
            kiblasttimer = 0;
            atacando = false;
        }

        // The turn rate for roaming is rotspeed after any invulnerable period. While invuneravel
        // is exactly zero, which is when roaming runs, rot keeps whatever value it last had.
        if (!(invuneravel <= 0))
        {
           if(Berserker == 0)rot = rotspeed;
        }

        // invuneravel is set back to zero later in this same step after it dips below zero, so
        // this branch needs a negative value left in it from elsewhere.
        if (!(invuneravel >= 0))
        {
            if (Berserker == 0)rot = 0;
        }

        myTransform = transform;
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);
        // A falling enemy is pinned to a fixed height so that it slides instead of dropping
        // through the floor.
        if (caindo)
        {
            transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
        }
        // Except while falling, these zero the raw quaternion x and z components, not Euler angles,
        // which holds the body close to upright about Y.
        int AA = 0;
        if (!caindo) transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, AA, transform.rotation.w);
        int AC = 0;
        if (!caindo) transform.rotation = new Quaternion(AC, transform.rotation.y, transform.rotation.z, transform.rotation.w);
        if (caindo)
        {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            // The direction is chosen once, while caidoDirection is still 0. With no knockback
            // running the enemy takes direction 1, which also makes the direction-2 test below
            // skip.
            if (movetoback == 0) if (caidoDirection == 0) caidoDirection = 1;
            if (caidoDirection == 1)
            {
                
                float rotA = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                transform.eulerAngles = new Vector3(rotA, transform.eulerAngles.y, transform.eulerAngles.z);
                transform.Translate(Vector3.forward * Time.deltaTime * speed);
            }
               
                
            // With knockback running or the enemy destroyed, it takes direction 2. That branch
            // keeps movetoback at 1, so the backward knockback below keeps running every step of
            // the fall.
            if (movetoback > 0||destroyed == true) if (caidoDirection == 0) caidoDirection = 2;
            if (caidoDirection == 2)
            {
                movetoback = 1;
                float rotA = Mathf.LerpAngle(transform.eulerAngles.x,-caindoRotation.x, Time.deltaTime * speed / 2);
                transform.eulerAngles = new Vector3(rotA,transform.eulerAngles.y,transform.eulerAngles.z);
                transform.Translate(-Vector3.forward * Time.deltaTime * speed);
            }
        }

        // The sweep direction starts from targetray's facing. The combo and dash loops both rotate
        // this same variable within a step.
        var forward = targetray.transform.forward;
        RaycastHit hit1;


        // MenosVida is called on every step while vida is at or below zero, not once.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }

        // A destroyed enemy keeps drifting backward at the knockback force. dist is held at 0, and
        // the distance refresh below is skipped while destroyed, so it stays at 0.
        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);

            dist = 0;
        }

        // insideUnitSphere * 50 gives a point within 50 units of the world origin, not of the
        // enemy. For example (10, -30, 5) becomes (10, player y, 5).
        if (disttopoint <= 10)
        {
            pointtomove = Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;
        }

        if (!destroyed)
        {
            // dist is frozen during a resistance recovery, so range checks use the last distance
            // measured before it.
            if (Player != null && recomporresisttimer == 0 && !destroyed) dist = Vector3.Distance(myTransform.position, Player.position);

            // For example, with resistenciavalue 3, four single-point hits take resistencia from 3
            // to -1. The enemy then refills to 3, becomes invulnerable for invunecooldown and
            // loses control for resistenciacooldown.
            if(Berserker == 0)
            if (resistencia < 0)
            {
                    Debug.Log("aaaaaa");
                    recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            if (!(recomporresisttimer <= 0))
            {
                recomporresisttimer -= Time.deltaTime;
                control = false;
            }

            // This only runs once the recovery timer has counted past zero. The enemy then faces a
            // random yaw and escape-dashes toward poss. poss is a point 50 units from the enemy
            // along the new facing.
            if (!(recomporresisttimer >= 0))
            {
                int randomAngle = Random.Range(0, 360);
                Vector3 AT = transform.eulerAngles;
                AT.y = randomAngle;
                transform.eulerAngles = AT;
                scapetimer = scapecooldown;

                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }

            // Invulnerability also cancels the attack flag every step, so no wind-up survives a
            // resistance break.
            if (!(invuneravel <= 0))
            {
                atacando = false;

                invuneravel -= Time.deltaTime;
            }

            if (!(invuneravel >= 0))
            {
                invuneravel = 0;
            }




            Debug.DrawRay(myTransform.position, transform.forward * 10f, Color.blue);

            if (control == true)
            {
                if (!(antecipationaction <= 0))
                {
                    antecipationaction -= Time.deltaTime;
                }

                if (!(antecipationaction >= 0))
                {
                    antecipationaction = 0;
                }

                if (!(inattacktimer <= 0))
                {
                    inattacktimer -= Time.deltaTime;
                }

                if (!(inattacktimer >= 0))
                {
                    inattacktimer = 0;
                }


                // A running combo walks the enemy forward and fans 11 rays of length 1. The first
                // ray to hit starts Punchs, which sets combotimer to 0 before its first yield, so
                // the expiry branch below does not start it a second time.
                if (invuneravel == 0)
                    if (!(combotimer <= 0))
                    {
                        combotimer -= Time.deltaTime;
                        int vai = 0;
                        if (Player != null) posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);
                        
                        if(vai == 0)
                        transform.Translate(Vector3.forward * Time.deltaTime * speed);
                        for (int i = 0; i < 11; i++)
                        {
                            Debug.DrawRay(targetray.position, forward * 1, Color.yellow);
                            if (vai == 0)
                            {
                                if (Physics.Raycast(targetray.position, forward, out hit1, 1, layermask))
                                {
                                    StartCoroutine(Punchs());
                                    vai = 1;
                                }
                                forward = stepAngle * forward;
                            }
                        }
                        // If no ray hit but the player is within 2 units, the timer is set
                        // slightly negative. The expiry branch then starts Punchs in this same
                        // step.
                        if (vai == 0)
                            if (newdist < 2)
                            {
                                combotimer = -0.1f;
                                vai = 1;
                            }
                    }

                // Punchs also starts here when the combo timer simply runs out, so a combo always
                // ends in punches.
                if (!(combotimer >= 0))
                {
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }

                if (!(kiblasttimer <= 0))
                {
                    kiblasttimer -= Time.deltaTime;
                }

                if (!(kiblasttimer >= 0))
                {
                    atacando = false;
                    kiblasttimer = 0;
                }


                // A dash moves at dashspeed and sweeps rays of length raydist. As with the combo,
                // the first hit, being within 2 units, or the timer running out starts
                // AttackPunch, which zeroes dashtimer at once.
                if (invuneravel == 0)
                    if (!(dashtimer <= 0))
                {
                        dasheffectobj.active = true;
                    dashtimer -= Time.deltaTime;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                        int vai = 0;
                        if (Player != null) posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);
                        for (int i = 0; i < 11; i++)
                    {
                            Debug.DrawRay(targetray.position, forward * raydist, Color.green);

                            if (vai == 0 && Physics.Raycast(targetray.position, forward, out hit1, raydist, layermask))
                            {
                            StartCoroutine(AttackPunch());
                            vai = 1;
                        }
                        forward = stepAngle * forward;
                    }
                    if (vai == 0)
                        if (newdist < 2)
                        {
                            dashtimer = -0.1f;
                            vai = 1;
                        }
                }

                if (!(dashtimer >= 0))
                {
                        dasheffectobj.active = false;
                        wait = 0;
                        StartCoroutine(AttackPunch());
                        dashtimer = 0;

                      }


                // While FEagleKick is positive, the FEagleKick block below moves the enemy instead
                // of this one. So the special moves once per step at twice dashspeed, either way.
                if (!(especialtimer <= 0))
                {
                    especialtimer -= Time.deltaTime;
                    if (FEagleKick <= 0) transform.Translate(Vector3.forward * Time.deltaTime * dashspeed * 2);
                       
                }
                if (!(especialtimer >= 0))
                {
                    atacando = false;
                    especialtimer = 0;
                }

                if (!(especialtimer <= 0)) if (Player != null) posplayer = Player.position;

                if (!(FEagleKick <= 0))
                {
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed * 2);
                    FEagleKick -= Time.deltaTime;
                }


                if (!(rodaraocolidirTime <= 0))
                {
                    rodaraocolidirTime -= Time.deltaTime;
                }

                if (!(rodaraocolidirTime >= 0))
                {
                    rodaraocolidirTime = 0;
                }



                // While Berserker runs it cancels invulnerability every step, so the enemy keeps
                // attacking straight through any hit window.
                if (!(Berserker <= 0))
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (!(Berserker >= 0))
                {
                    Berserker = 0;
                }

                // The escape only advances while no other action timer runs, so another action
                // pauses it. It dashes forward and turns slowly toward poss, with Time.deltaTime
                // as the slerp factor.
                if (!(scapetimer <= 0) && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
                {
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    Quaternion lookOnLook = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, lookOnLook, Time.deltaTime);
                    scapetimer -= Time.deltaTime;
                }

                if (!(scapetimer >= 0))
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }

                // A jump back is cut short once the enemy is outside the square from -25 to 25 on
                // X and Z.
                if (transform.position.x > 25) jumpbacktimer = 0;
                if (transform.position.z > 25) jumpbacktimer = 0;
                if (transform.position.x < -25) jumpbacktimer = 0;
                if (transform.position.z < -25) jumpbacktimer = 0;

                if (!(jumpbacktimer <= 0))
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);

                }

                if (!(jumpbacktimer >= 0))
                {
                    jumpbacktimer = 0;
                }

                // The slide speed falls linearly as the timer drains. For example, slide = 1
                // starts at 5 units per second and slows to 0 over one second.
                if (!(slide <= 0))
                {
                    if (combotimer == 0 || dashtimer == 0)
                    {
                        transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
                        slide -= Time.deltaTime;
                    }
                    
                }

                if (!(slide >= 0))
                {
                    slide = 0;
                    atacando = false;
                }
            }

            if (!atacando)
            {
                // Outside an attack, a finished wind-up releases wait so that a new wind-up can
                // start.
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

            // Knockback pushes the enemy backward. When it ends, all three EnemyAnimator hit flags
            // are cleared.
            if (!(movetoback <= 0))
            {
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * Time.deltaTime * movetobackforce);
            }

            if (!(movetoback >= 0))
            {
                movetoback = 0;
                GetComponent<EnemyAnimator>().hit = false;
                GetComponent<EnemyAnimator>().hit1 = false;
                GetComponent<EnemyAnimator>().hitImpact = false;
            }



            if (control == true && antecipationaction == 0)
            {
                // Attack types 0 and 1 roam toward pointtomove whenever the player is farther than
                // distMin. The turn rate is rot.
                if(randomattack == 0 || randomattack == 1)
                if (atacando == false && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0)
                {
                    transform.Translate(Vector3.forward * speed * Time.deltaTime);
                    Quaternion lookOnLook = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, lookOnLook, rot * Time.deltaTime);
                }

                if (randomattack == 2 || randomattack == 3)
                {
                    // Types 2 and 3 react to a player inside distMin by picking, with equal
                    // chance, an escape, a jump back or a combo.
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0)
                    {
                        int vai = 0;
                        if (vai == 0)
                        {
                            int random = Random.Range(0, 3);
                            Debug.Log(random);
                            if (random == 0) scapetimer = scapecooldown;
                            if (random == 1) jumpbacktimer = jumpbackcooldown;
                            if (random == 2)
                            {
                                atacando = true;
                                Combo();
                            }
                            vai++;
                            Debug.Log(vai);
                        }
                    }
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion lookOnLook = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookOnLook, rot * Time.deltaTime);
                    }

                }
            }

            if (control == true && antecipationaction == 0)
            {
                if (invuneravel == 0 && scapetimer == 0)
                {
                    // A new wind-up can only start when none is running. Types 0 and 1 need the
                    // player inside distMin, and types 2 and 3 need 15 < dist < 20. The else
                    // branches belong to the distance tests and drop the attack when the player is
                    // out of range.
                    if (atacipationactiontime == 0)
                    {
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
                    }

                    // When the wind-up timer crosses below zero, the attack for randomattack is
                    // launched, but only if no other action timer is running. The wind-up is then
                    // reset either way. For example, with a wind-up of 0.5 s it launches on the
                    // first step after 0.5 s have drained.
                    if (atacando == true && !(atacipationactiontime >= 0))
                    {
                        if (randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0) Combo();
                        if (randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0) StartCoroutine(Kiblast());

                        if (randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0) StartCoroutine(Dash());
                        if (randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0) StartCoroutine(Especial());


                        atacipationactiontime = 0;
                    }

                }

                // This countdown runs even while invulnerable or escaping, so a wind-up can expire
                // while its launch is blocked. It is then discarded.
                if (!(atacipationactiontime <= 0))
                {
                    atacipationactiontime -= Time.deltaTime;
                }

            }






            // When idle, the enemy turns toward the player within distMax for types 0 and 1, and
            // within 20 units for types 2 and 3.
            if (control == true)
            {

                if (randomattack == 0 || randomattack == 1)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax))
                    {
                        if (Player != null)
                        {
                            Quaternion lookOnLook = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, lookOnLook, rotspeed * Time.deltaTime);
                        }

                    }

                if (randomattack == 2 || randomattack == 3)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20))
                    {
                        if (Player != null)
                        {
                            Quaternion lookOnLook = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, lookOnLook, rotspeed * Time.deltaTime);
                        }

                    }


                if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && !(atacipationactiontime <= 0))
                {
                    if (Player != null)
                    {
                        Quaternion lookOnLook = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookOnLook, rotspeed * Time.deltaTime);
                    }
                }
            }

        }
    }

    /// <summary>
    /// Runs as a coroutine, so damage branches can wait. hits is raised by the first branch that
    /// applies and is set back to 0 after 0.05 s. For ImpulsePunch that comes after the extra 1 s
    /// wait, so further hits are blocked for about 1.05 s.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        int hitsAtStart = hits;
        // Entering a DeadZone counts a kill once, starts the fall and removes the object one
        // second later.
        if (colliderTrigger.gameObject.tag == "DeadZone" && !caindo)
        {
            hits ++;

            inimigosmortos++;
            PlayerPrefs.SetInt("InimigosMortos",inimigosmortos);
            caindo = true;
            Destroy(gameObject,1);
        }

        if(rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            // The look direction is from the enemy toward the world origin. The enemy turns to a
            // random yaw within 50 degrees either side of it, then cannot turn this way again
            // until rodaraocolidirTime drains.
            var hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }

        if(Berserker == 0 && scapetimer == 0 && hits == 0)if(colliderTrigger.gameObject.name == "KiBlastStun")
        {
                resistencia--;
                hits ++;
         // A stun costs one resistance point and half the normal knockback, but no health.
         movetoback = movetobackcooldown[0] / 2;
        }
        if (invuneravel == 0)
        {
            if (Berserker == 0 && scapetimer == 0 && hits == 0) if (colliderTrigger.gameObject.name == "ImpulsePunch")
                {
                    control = false;

                    vida--;
                    hits++;
                    GetComponent<EnemyAnimator>().hit1 = true;
                    // Control stays off for one second. Only then are the resistance cost of 4 and
                    // the knockback applied.
                    yield return new WaitForSeconds(1.0f);
                    control = true;

                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }

            if (Berserker == 0 && scapetimer == 0 && hits == 0) if (colliderTrigger.gameObject.name == "ImpulseKiblast")

                {
                    resistencia--;
                    vida--;
                    hits++;

                    GetComponent<EnemyAnimator>().hit = true;
                    movetoback = movetobackcooldown[0];
                }

            // The special hit ignores Berserker and escape. It cancels every running attack and
            // Berserker, costs 4 resistance and one health, and uses the longer knockback at index
            // 1.
            if (hits == 0) if (colliderTrigger.gameObject.name == "ImpulseEspecial")
                {
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;
                FEagleKick = 0;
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
        // Only clears hits if this call or an overlapping one raised it, so a value already set
        // when this call started is left alone.
        if (hits > hitsAtStart) hits = 0;
    }

    /// <summary>
    /// Loads the combo timer. FixedUpdate then walks the enemy forward until a ray hit, being close
    /// to the player, or the timer's expiry starts Punchs.
    /// </summary>
    public virtual void Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// Shows the four punch effects in turn, 0.1 s apart and each for 0.1 s, for about 0.8 s in
    /// all. It then picks a new attack type and, 0.5 s later, clears the attack state. The combo
    /// object is parented so that it moves with the enemy.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;

        GetComponent<EnemyAnimator>().combo = true;

        int randanim = 0;

        if (control == true && invuneravel == 0)
        {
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
        randomattack = Random.Range(0, 4);

        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimator>().combo = false;
        wait = 0;
    }

    /// <summary>
    /// Holds the enemy still for antecipationactioncooldown. It then spawns the projectile after
    /// kiblastcooldown, about when the matching kiblasttimer in FixedUpdate runs out.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true && invuneravel == 0)Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Starts Berserker and the special timer. After 1 s it adds a 0.3 s forward burst and spawns
    /// the parented special object. It then waits out the rest of especialcooldown before picking a
    /// new attack type.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimator>().especial = true;

        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1f);
        FEagleKick = 0.3f;
        if (control == true && invuneravel == 0)
        {
            GameObject inst = Instantiate(especialObj, target.transform.position, target.transform.rotation);
            inst.transform.parent = transform;
        }

        yield return new WaitForSeconds(especialcooldown - 1);
        randomattack = Random.Range(0, 4);
        GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// Waits one second of wind-up, then starts Berserker and the dash timer. FixedUpdate moves the
    /// dash and ends it through AttackPunch.
    /// </summary>
    public virtual IEnumerator Dash()
    {
       
        antecipationaction = antecipationactioncooldown;
        yield return new WaitForSeconds(1f);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Ends a dash: it zeroes the timer, spawns the dash hit object and plays powerPunch for 0.5 s.
    /// It then clears the attack state and picks the next attack type.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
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
        randomattack = Random.Range(0, 4);
    }

    /// <summary>
    /// An overridable hook that FixedUpdate calls on every step while vida is at or below zero. It
    /// is empty here.
    /// </summary>
    public virtual void MenosVida()
    {

    }

    public virtual void Main()
    {
    }
}
