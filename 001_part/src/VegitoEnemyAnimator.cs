/*
 * Runs one enemy's behaviour on each physics step through a set of countdown timers. FixedUpdate
 * lowers each active timer by Time.deltaTime and clamps it to exactly zero. Which timers are
 * nonzero decides whether the enemy wanders, turns to the Player, winds up, or carries out one of
 * four attacks picked by randomattack. The attack coroutines arm timers that FixedUpdate then acts
 * on, and Punchs or AttackPunch finishes the attack and rolls the next one. OnTriggerEnter applies
 * damage, knockback and resistencia loss from collider names and tags, and values are copied into
 * or flagged on a sibling EnemyAnimator component throughout.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class VegitoEnemyAnimator : MonoBehaviour {
	
	public bool control;
	
	public bool atacando;
	
	public int vida;
	
	public Transform Player;
	public Transform myTransform; 
	public Animator anim;
	
	public float invuneravel;
	public float invunecooldown;
	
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
	/// Seconds during which the movement, attack-choice and facing blocks stay idle. Combo,
	/// Kiblast, Especial and Dash set it to their own cooldown.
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
	/// Knockback durations indexed by hit type. Index 0 is used by KiBlastStun (halved),
	/// ImpulsePunch and ImpulseKiblast, and index 1 by ImpulseEspecial, so the array needs at least
	/// two entries.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	
	public float atacipationactiontime;
	/// <summary>
	/// Wind-up length per attack type, indexed by randomattack, so it needs at least four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	
	/// <summary>
	/// Latch that stops a wind-up from being restarted every step. It is set once a wind-up begins
	/// and cleared when the attack coroutine finishes or when the enemy stops attacking.
	/// </summary>
	public int wait;
	
	/// <summary>
	/// While above zero, blocks both the approach block and the attack-choice block in FixedUpdate.
	/// It is set at the start of Kiblast, Especial, Dash and AttackPunch.
	/// </summary>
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
	
	/// <summary>
	/// Distance to the Player, refreshed only while no recovery is running. It is zeroed once the
	/// enemy is destroyed.
	/// </summary>
	public float dist;
   
	public float distMax;
	public float distMin;
	
	/// <summary>
	/// Attack kind from 0 to 3: 0 Combo, 1 Kiblast, 2 Dash, 3 Especial. Kinds 0 and 1 trigger
	/// inside distMin, and kinds 2 and 3 trigger when the Player is between 15 and 20 units away.
	/// </summary>
	public int randomattack;
	
	public LayerMask layermask;
	
	/// <summary>
	/// Five-degree yaw step. Over eleven sweep iterations it fans the probe ray from 0 to 50
	/// degrees off targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	
	public Vector3 InitialRotaion;
	
	public Vector3 poss;
	
	/// <summary>
	/// Wander target that the enemy walks and turns toward while it is outside distMin.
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
	/// Gate for trigger hits. Each damage branch needs hits == 0 and raises it, so only the first
	/// matching branch of a contact applies until OnTriggerEnter resets the count.
	/// </summary>
	public int hits;
	/// <summary>
	/// Makes the DeadZone kill count once, even if the trigger fires again during the one second
	/// before Destroy takes effect.
	/// </summary>
	private bool deadZoneCounted;

    /// <summary>
    /// Unity runs Start as a coroutine. The enemy spawns with a random yaw and control off for two
    /// seconds, and during that time FixedUpdate keeps zeroing the attack timers.
    /// </summary>
    public IEnumerator Start() {
        Player = GameObject.FindGameObjectWithTag("Player").transform;

        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;

        resistencia = resistenciavalue;

        destroyedObj.active = false;
        dasheffectobj.active = false;

        randomattack = Random.Range(0, 4);

        // The first wander point lies within 15 units of the Player on x and z, at the Player's
        // height. For a Player at (4, 0, -2), x falls in -11..19 and z falls in -17..13.
        pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));

        // PlayerPrefs.GetInt returns 0 when the key has never been written.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

    /// <summary>
    /// The order of blocks matters, because each reads timers changed earlier in the same step. The
    /// order is: mirror timers, death, recovery, timer ticks and attack motion, knockback,
    /// approach, attack choice, then facing.
    /// </summary>
    public void FixedUpdate() {

        // The EnemyAnimator on the same object must exist and have a timers array of at least 11
        // entries. Indices 8 and 9 both receive movetoback.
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

        // Reading the count again each step picks up kills saved by other enemies, so this enemy's
        // own DeadZone increment builds on the latest total.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

        // With control off, the attack timers are forced to zero every step, so no attack motion
        // carries through the spawn delay, a hit stun or a recovery.
        if (!control) {
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            scapetimer = 0;
            kiblasttimer = 0;
            atacando = false;
        }

        if (invuneravel <= 0) {

        }

        if (invuneravel >= 0) {

        }
        myTransform = transform;

        disttopoint = Vector3.Distance(myTransform.position, pointtomove);

        if (disttopoint >= 10) {

        }
        else {
            // Once within 10 units of the current point, a new one is drawn inside a radius-50
            // sphere around the world origin, not around the enemy. For example, (0.2, 0.5, -0.4)
            // becomes (10, playerY, -20).
            pointtomove = Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;  
        }

        // Pins the height at -1.53 and zeroes the z and x quaternion parts in turn, leaving only
        // the y and w parts that carry yaw.
        transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
        transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
        transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);

        // The sweep loops below rotate fwd in place.
        Vector3 fwd = targetray.forward;
        RaycastHit elephant;
        
        // MenosVida is called on every step while vida stays at zero or below.
        if (vida <= 0) {
            MenosVida();
            destroyed = true;
        }

        // A destroyed enemy skips the entire !destroyed block below, including knockback timing,
        // and drifts backward at movetobackforce.
        if (destroyed) {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);

            dist = 0;
        }

        if (!destroyed) {
            if (Player != null && recomporresisttimer == 0 && !destroyed) {
                dist = Vector3.Distance(myTransform.position, Player.position);
            }

            // Resistance has run out. This starts a recovery of resistenciacooldown seconds,
            // refills resistencia and grants invunecooldown seconds of invulnerability. With
            // resistenciavalue 10 and ImpulsePunch costing 4, the values go 10, 6, 2, -2, so the
            // third punch triggers it.
            if (resistencia < 0) {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;

                invuneravel = invunecooldown;
            }

            // While recovering, control stays off. The timer only leaves this state by dropping
            // below zero, which the next block handles in the same step.
            if (recomporresisttimer > 0) {
                recomporresisttimer -= Time.deltaTime;
                control = false;
            }

            // Recovery just ended. Pick a random heading, then escape toward poss, which is 50
            // units ahead along that heading.
            if (recomporresisttimer < 0) {
                int rand = Random.Range(0, 360);
                Vector3 euler = transform.eulerAngles;
                euler.y = rand;
                transform.eulerAngles = euler;

               
                // Arming scapetimer makes the escape block drive the enemy forward at dashspeed
                // while it turns toward poss.
                scapetimer = scapecooldown;

                // Returning the timer to exactly zero stops this branch from repeating and lets
                // dist update again.
                recomporresisttimer = 0;

                poss = transform.position + transform.forward * 50;
                control = true;
            }

            // Invulnerability cancels attacking. Because the attack motion and decision blocks
            // test invuneravel == 0, the clamp below is needed to reach that exact value.
            if (invuneravel > 0) {
                atacando = false;

                invuneravel -= Time.deltaTime;
            }

            if (invuneravel < 0) {
                invuneravel = 0;
            }

            if (invuneravel > 0 && invuneravel < 1) {

            }

            if (control) {

                if (antecipationaction > 0) {
                    antecipationaction -= Time.deltaTime;
                }

                if (antecipationaction < 0) {
                    antecipationaction = 0;
                }

                if (inattacktimer > 0) {
                    inattacktimer -= Time.deltaTime;
                }

                if (inattacktimer < 0) {
                    inattacktimer = 0;
                }

                // Combo charge: the enemy walks forward at speed and sweeps eleven 1-unit rays.
                // The first hit starts Punchs and stops the sweep. If nothing is hit but the
                // Player is within 2 units, combotimer is set to -0.1 so the block further down
                // starts Punchs in the same step.
                if (invuneravel == 0) {
                    if (combotimer > 0) {
                        combotimer -= Time.deltaTime;
                        int d = 0;
                        

                        if (Player != null)
                            posplayer = Player.position;

                        // posplayer keeps the last known Player position when Player is gone.
                        newdist = Vector3.Distance(transform.position, posplayer);
                        if (d == 0)
                            transform.Translate(Vector3.forward * Time.deltaTime * speed);

                        for (int i = 0; i < 11; i++)
                        {
                            Debug.DrawRay(targetray.position, fwd* 1, Color.yellow);

                            if (d == 0)
                            {
                                if (Physics.Raycast(targetray.position, fwd, out elephant, 1, layermask))
                                {
                                    
                                    // Punchs zeroes combotimer before its first yield, so the
                                    // combo charge stops right away and the fallback below does
                                    // not fire again.
                                    StartCoroutine(Punchs());
                                    d = 1;
                                }

                                fwd = stepAngle * fwd;
                            }
                        }
                        

                        if (d == 0) {
                            if (newdist >= 2) {
                                
                            }
                            else {
                                combotimer = -0.1f;
                                d = 1;
                            }

                            
                        }
                        
                    }
                }

                // Below zero means either the countdown overshot without a ray hit or the
                // close-range marker was set. In both cases the punches start anyway.
                if (combotimer < 0) {
                    wait = 0;
                    StartCoroutine(Punchs());
                    
                    combotimer = 0;
                    
                }

                if (kiblasttimer > 0) {
                    kiblasttimer -= Time.deltaTime;
                }

                // The Kiblast timer expiring is what clears atacando for that attack.
                if (kiblasttimer < 0) {
                    atacando = false;

                    kiblasttimer = 0;
                }

                if (invuneravel == 0) {

                    // Dash charge: the enemy moves at dashspeed with the effect shown and sweeps
                    // rays of length raydist. A hit starts AttackPunch, which zeroes dashtimer at
                    // once. Being within 2 units marks the timer -0.1 so AttackPunch starts below.
                    if (dashtimer > 0) {
                            dasheffectobj.active = true;
                            dashtimer -= Time.deltaTime;
                            transform.Translate (Vector3.forward * Time.deltaTime* dashspeed);

                            int w = 0;

                            if (Player != null)
                                posplayer = Player.position;

                            newdist = Vector3.Distance(transform.position, posplayer);
                            for (int i = 0; i < 11; i++)
                            {
                                Debug.DrawRay(targetray.position, fwd  * raydist, Color.green);

                                if (w == 0)
                                {
                                    if (Physics.Raycast(targetray.position, fwd, out elephant, raydist, layermask))
                                    {
                                        StartCoroutine(AttackPunch());
                                        w = 1;
                                    }
                                }

                                fwd = stepAngle * fwd;
                            }

                            if (w == 0) {
                                if (newdist >= 2) {
                                }
                                else {
                                    dashtimer = -0.1f;
                                    w = 1;
                                }
                            }
                    }
                }

                // The dash ran out or got close without a ray hit, so the power punch is thrown at
                // the end of the charge.
                if (dashtimer < 0) {
                    dasheffectobj.active = false;

                    wait = 0;
                    StartCoroutine(AttackPunch());
                    dashtimer = 0;
                }

                //ESPECIAL
                if (especialtimer > 0) {
                    especialtimer -= Time.deltaTime;
                }

                if (especialtimer < 0) {
                    atacando = false;

                    especialtimer = 0;
                }

                // Set by a Fire trigger. While nonzero, it blocks the turn-to-Player blocks and
                // any further Fire turn.
                if (rodaraocolidirTime > 0) {
                    rodaraocolidirTime -= Time.deltaTime;
                }

                if (rodaraocolidirTime < 0) {
                    rodaraocolidirTime = 0;
                }



               

                // While it runs, Berserker forces invuneravel back to zero every step.
                // OnTriggerEnter also ignores KiBlastStun, ImpulsePunch and ImpulseKiblast while
                // it is nonzero. Dash and Especial arm it.
                if (Berserker > 0) {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                
                if (Berserker < 0) {
                    Berserker = 0;
                }



                // Escape: the enemy moves forward at dashspeed and slerps toward poss by a
                // fraction of Time.deltaTime. With a 0.02-second step, it turns only 2% of the
                // remaining angle each step, so its path curves slowly.
                if (scapetimer > 0) {
                        dasheffectobj.active = true;

                        transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);

                        Quaternion rotation = Quaternion.LookRotation( poss - myTransform.position, transform.up * Time.deltaTime); 
                        transform.rotation = Quaternion.Slerp( myTransform.rotation, rotation, Time.deltaTime);
                    scapetimer -= Time.deltaTime;

                }

                if (scapetimer < 0) {
                    dasheffectobj.active = false;

                    scapetimer = 0;
                }

                // Leaving the square from -25 to 25 on either x or z cancels jumpback, so the
                // backward retreat does not carry the enemy farther out.
                if (transform.position.x <= 25) {
                } else {
                    jumpbacktimer = 0;
                }

                if (transform.position.z <= 25) {
                } else {
                    jumpbacktimer = 0;
                }

                if (transform.position.x >= -25) {
                } else {
                    jumpbacktimer = 0;
                }

                if (transform.position.z >= -25) {
                } else {
                    jumpbacktimer = 0;
                }

                // Jumpback moves the enemy straight backward at speed until the timer runs out.
                if (jumpbacktimer > 0) {
                        jumpbacktimer -= Time.deltaTime;

                        transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                    }

                if (jumpbacktimer < 0) {
                        jumpbacktimer = 0;
                    }

                // Slide speed is slide * 5 and shrinks as slide counts down. A slide of 1 starts
                // at 5 units per second and eases to zero. It advances unless both combo and dash
                // are running.
                if (slide <= 0) {

                }
                else {
                    if (combotimer == 0 || dashtimer == 0)
                    {
                        transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
                        slide -= Time.deltaTime;
                    }
                }

                if (slide < 0) {
                    slide = 0;
                    atacando = false;
                }

            }

            // When the enemy is not attacking and no wind-up is pending, a leftover wait latch is
            // cleared, so a new wind-up can begin.
            if (atacando == false && atacipationactiontime > 0) {

            }
            else {
                if (atacando == false && wait > 0) {
                    atacipationactiontime = 0;
                    wait = 0;
                }
            }


            // Knockback runs whether or not control is on. When it ends, the hit flags on
            // EnemyAnimator are cleared.
            if (movetoback <= 0) {

            }
            else {
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }

            if (movetoback < 0) {
                movetoback = 0;

                GetComponent<EnemyAnimator>().hit = false;
                GetComponent<EnemyAnimator>().hit1 = false;
                GetComponent<EnemyAnimator>().hitImpact = false;
            }

            if (control) {

                if (antecipationaction == 0) {
                    // Close-range kinds wander toward pointtomove, not the Player, while they are
                    // outside distMin. When scapetimer or slide is active, that block leaves the
                    // motion to them.
                    if (randomattack == 0 || randomattack == 1) {
                        if (atacando == false && invuneravel == 0 && inattacktimer == 0) {
                            if (dist <= distMin) {

                            }
                            else {
                                if (scapetimer == 0 && slide == 0) {
                                    transform.Translate(Vector3.forward * speed * Time.deltaTime);

                                    Quaternion rotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rot * Time.deltaTime);
                                }


                            }
                        }
                    }

                    // Ranged kinds that find the Player inside distMin pick one of three moves
                    // with equal odds: escape, jump back, or a Combo. Outside distMin they wander
                    // like the close-range kinds.
                    if (randomattack == 2 || randomattack == 3) {
                        if (atacando == false && invuneravel == 0 && inattacktimer == 0) {
                            if (dist >= distMin) {

                            }
                            else {

                                if (scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
                                    int randball = Random.Range(0, 3);
                                    Debug.Log(randball);

                                    if (randball == 0) {
                                        scapetimer = scapecooldown;
                                    }

                                    if (randball == 1) {
                                        jumpbacktimer = jumpbackcooldown;
                                    }

                                    if (randball == 2) {
                                        // Combo waits one second before arming combotimer, and
                                        // atacando blocks new choices in the meantime.
                                        StartCoroutine(Combo());
                                        atacando = true;
                                    }
                                }
                            }
                        }

                        if (atacando == false && invuneravel == 0 && inattacktimer == 0) {
                            if (dist <= distMin) {

                            }
                            else {
                                if (scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
                                    transform.Translate(Vector3.forward * speed * Time.deltaTime);

                                    Quaternion rotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rot * Time.deltaTime);
                                }


                            }
                        }
                    }
                }
            }

            // Attack choice: once the range fits, a wind-up of
            // atacipationactioncooldown[randomattack] seconds starts a single time, guarded by
            // wait. When the wind-up has gone below zero, the matching coroutine is started if its
            // timer is idle.
            if (control) {

                if (antecipationaction == 0) {

                    if (invuneravel == 0 && scapetimer == 0) {

                        if (randomattack == 0 || randomattack == 1) {

                            if (dist >= distMin) {

                            }
                            else {

                                if (inattacktimer == 0) {
                                    if (wait == 0) {
                                        atacipationactiontime = atacipationactioncooldown[randomattack];

                                        atacando = true;


                                    }
                                    wait = 1;
                                }
                            }
                        }

                        if (randomattack == 2 || randomattack == 3) {
                 
                            // Kinds 2 and 3 wind up only when dist lies strictly between 15 and
                            // 20.
                            if (dist <= 15 || dist >= 20) {

                            } else {
                                if (inattacktimer == 0) {
                                if (wait == 0) {
                                        atacipationactiontime = atacipationactioncooldown[randomattack];

                                        atacando = true;

                                        
                                    }
                                    wait = 1;
                                }
                            }

                           
                        }

                        // The countdown runs after this check, so an attack starts on the step
                        // after the wind-up crosses zero. For example, a 0.5-second wind-up at
                        // 0.02-second steps takes 25 steps and launches on the 26th.
                        if (atacando && atacipationactiontime < 0) {
                            if (randomattack == 0 && combotimer == 0) {
                                StartCoroutine(Combo());
                            }

                            if (randomattack == 1 && kiblasttimer == 0) {
                                StartCoroutine(Kiblast());
                            }

                            if (randomattack == 2 && dashtimer == 0) {
                                StartCoroutine(Dash());
                            }

                            if (randomattack == 3 && especialtimer == 0 ) {
                                StartCoroutine(Especial());

                            }

                            atacipationactiontime = 0;
                        }
                    }

                    if (dist <= distMin) {
                    }
                    else {
                    }

                    if (atacipationactiontime <= 0) {

                    } else {
                        atacipationactiontime -= Time.deltaTime;
                    }
                }


            }


            // Facing: while idle, the enemy turns toward the Player at rotspeed. Kinds 0 and 1 do
            // this inside distMax, and kinds 2 and 3 inside 20 units.
            if (control) {

                if (randomattack == 0 || randomattack == 1) {
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0) {
                        if (dist >= distMax) {
                        }
                        else {
                            Quaternion rotation4 = default(Quaternion);
                            if (Player != null)
                                rotation4 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);

                            transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation4, rotspeed * Time.deltaTime);
                        }
                    }
                }

                if (randomattack == 2 || randomattack == 3) {
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0) {
                        if (dist >= 20) {
                        }
                        else {
                            Quaternion rotation4 = default(Quaternion);
                            if (Player != null)
                                rotation4 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);

                            transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation4, rotspeed * Time.deltaTime);
                        }
                    }
                }

                // During a wind-up, the enemy keeps turning toward the Player so the attack
                // launches aimed at it.
                if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0) {
                    if (atacipationactiontime > 0) {
                        Quaternion rotation5 = default(Quaternion);
                        if (Player != null)
                            rotation5 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);

                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation5, rotspeed * Time.deltaTime);

                    }
                }
            }
        }
    }

    /// <summary>
    /// Unity runs this as a coroutine. After 0.05 seconds, hits is reset only if this call raised
    /// it. The ImpulsePunch branch waits one second first, so it holds the gate for about 1.05
    /// seconds.
    /// </summary>
    public IEnumerator OnTriggerEnter (Collider colliderTrigger) {
		int hitsAtStart = hits;

		// A DeadZone contact saves the incremented kill count and destroys the enemy after one
		// second. Raising hits also blocks the damage branches below.
		if (colliderTrigger.gameObject.tag == "DeadZone" && !deadZoneCounted) {
            deadZoneCounted = true;
            hits++;
            inimigosmortos++;
            PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
            Destroy(gameObject, 1);
        }

        if (rodaraocolidirTime == 0)
        {
            if (colliderTrigger.tag == "Fire")
            {
                // The new yaw is drawn within 50 degrees either side of hitrot's yaw. A hitrot yaw
                // of 90 gives a value from 40 to 140.
                rodaraocolidirTime = rodaraocolidirCooldown;
                Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);

                transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
            }
        }

        if (Berserker == 0 && scapetimer == 0 && hits == 0)
        {
            // A stun costs 1 resistencia and half the first knockback, with no vida loss, and it
            // applies even while invulnerable.
            if (colliderTrigger.gameObject.name == "KiBlastStun")
            {
                if (resistencia > 0)
                {

                }

                if (resistencia <= 0)
                {

                }

                resistencia -= 1;
                


                hits++;
                movetoback = movetobackcooldown[0] / 2;
            }
        }
        

        if (invuneravel == 0)
        {
            if (Berserker == 0 && scapetimer == 0 && hits == 0)
            {
                if (colliderTrigger.gameObject.name == "ImpulsePunch")
                {
                    // Control stays off for the one-second wait. The resistencia loss of 4 and the
                    // knockback only land when control returns.
                    control = false;

                    if (resistencia > 0)
                    {

                    }

                    if (resistencia <= 0)
                    {

                    }

                    vida--;

                    hits++;

                    GetComponent<EnemyAnimator>().hit1 = true;

                    yield return new WaitForSeconds(1);

                    control = true;

                    resistencia -= 4;


                    movetoback = movetobackcooldown[0];
                }
            }

            if (Berserker == 0 && scapetimer == 0 && hits == 0)
            {
                // Costs 1 resistencia and 1 vida, sets the hit flag and applies the full first
                // knockback at once.
                if (colliderTrigger.gameObject.name == "ImpulseKiblast")
                {
                    if (resistencia > 0)
                    {

                    }


                    if (resistencia <= 0)
                    {

                    }

                    resistencia -= 1;

                    vida--;

                    hits++;

                    GetComponent<EnemyAnimator>().hit = true;
                   
                    movetoback = movetobackcooldown[0];
                }
            }
            

            if (hits == 0) {
                // This branch does not check Berserker or scapetimer. It cancels every attack
                // timer and Berserker, then costs 4 resistencia and 1 vida with the longer
                // movetobackcooldown[1] knockback.
                if (colliderTrigger.gameObject.name == "ImpulseEspecial") {
                    dashtimer = 0;
                    combotimer = 0;
                    especialtimer = 0;
                    kiblasttimer = 0;
                    scapetimer = 0;
                    dasheffectobj.active = false;
                    Berserker = 0;
                    atacando = false;

                    if (resistencia > 0) {

                    }

                    resistencia -= 4;

                    vida--;

                    hits++;

                    GetComponent<EnemyAnimator>().hitImpact = true;

                    
                    movetoback = movetobackcooldown[1];
                }
            }
        }

        yield return new WaitForSeconds(0.05f);
        if (hits > hitsAtStart) {
            hits = 0;
        }
    }

    /// <summary>
    /// A one-second wind-up, then combotimer arms the charge in FixedUpdate. inattacktimer is set
    /// to match so idle movement pauses.
    /// </summary>
    public IEnumerator Combo() {
        yield return new WaitForSeconds(1);
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// Zeroing combotimer before the first yield ends the charge on this same step. The comboObj
    /// spawn is parented to the enemy so it follows its movement.
    /// </summary>
    public IEnumerator Punchs() {
        combotimer = 0;

        GetComponent<EnemyAnimator>().combo = true;
        int randanim = 0;

        if (control && invuneravel == 0)
        {
                GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
                combo.transform.parent = this.transform;
        }

        int r = 0;
        // Shows punchseffects 0 to 3 in turn, each after a 0.1-second gap and for 0.1 seconds,
        // which is 0.8 seconds in all. speedbody stays hidden meanwhile, and the array needs four
        // entries.
        while(r < 4)
        {
            speedbody.active = false;

            if(r == 0)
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
            r++;
        }

        speedbody.active = true;

        

        // The next attack kind is rolled here, and the attack state clears 0.5 seconds later.
        randomattack = Random.Range(0,4);

        yield return new WaitForSeconds(0.5f);

        atacando = false;

        GetComponent<EnemyAnimator>().combo = false;
        wait = 0;
    }

    /// <summary>
    /// The shot spawns only after the full cooldown. Meanwhile kiblasttimer counts down in
    /// FixedUpdate, and its expiry clears atacando.
    /// </summary>
    public IEnumerator Kiblast() {
        antecipationaction = antecipationactioncooldown;

        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;

        yield return new WaitForSeconds (kiblastcooldown);
            
        if (control && invuneravel == 0) {
            Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
        }

        randomattack = Random.Range(0, 4);

        wait = 0;
    }

    public IEnumerator Especial() {
        antecipationaction = antecipationactioncooldown;

        GetComponent<EnemyAnimator>().especial = true;
        // Arming Berserker keeps the enemy out of invulnerability and immune to the lighter hits
        // for Berserkercooldown seconds.
        Berserker = Berserkercooldown;

        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;

        // The projectile spawns one second in, and the rest of especialcooldown is waited out
        // afterward. A cooldown of 3 spawns at 1 second and finishes at 3 seconds.
        yield return new WaitForSeconds (1);

        if (control && invuneravel == 0) {  
            Instantiate (especialObj, target.transform.position, target.transform.rotation);
        }

        yield return new WaitForSeconds(especialcooldown-1);
        randomattack = Random.Range(0, 4);

        GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// After a one-second wind-up, arming dashtimer hands the charge to FixedUpdate, and that
    /// charge ends in AttackPunch.
    /// </summary>
    public IEnumerator Dash() {
        antecipationaction = antecipationactioncooldown;

        yield return new WaitForSeconds (1);

        Berserker = Berserkercooldown;

        dashtimer = dashcooldown;

        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Zeroing dashtimer at once stops the dash charge and keeps the dash-expiry branch from
    /// launching a second AttackPunch.
    /// </summary>
    public IEnumerator AttackPunch() {
        antecipationaction = antecipationactioncooldown;

        GetComponent<EnemyAnimator>().powerPunch = true;

        dashtimer = 0;
        
        if (control && invuneravel == 0) {
            Instantiate (dashObj, target.transform.position, target.transform.rotation);
        }

        yield return new WaitForSeconds (0.5f);

        GetComponent<EnemyAnimator>().powerPunch = false;

        atacipationactiontime = 0;
        atacando = false;

        wait = 0;

        dasheffectobj.active = false;
        // Rolling a new kind here, together with clearing wait and the wind-up, lets the next
        // attack choice start fresh.
        randomattack = Random.Range(0, 4);
    }

    /// <summary>
    /// Empty overridable hook. FixedUpdate calls it on every step while vida is at zero or below.
    /// </summary>
    public virtual void MenosVida() {
    }


}
