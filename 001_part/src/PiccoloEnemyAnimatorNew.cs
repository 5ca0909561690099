/*
 * Runs one enemy's fighting AI in physics steps. It wanders toward random points, closes on or
 * backs away from the object tagged Player, and winds up one of four attacks chosen by
 * randomattack. It also reacts to trigger hits with knockback, stagger, defeat or a fall out of
 * the arena. The parts coordinate through public countdown fields: each timer is loaded from its
 * cooldown, ticked down in FixedUpdate and clamped to zero, and actions check that the other
 * timers read exactly zero before they start. The attack coroutines set those timers and spawn
 * effect objects, FixedUpdate moves the transform, and OnTriggerEnter lowers vida and resistencia.
 * Timers are copied each step into a sibling EnemyAnimator's timers array, its hit, combo,
 * especial and powerPunch flags are set and cleared around attacks and hits, and the defeat count
 * is shared through the PlayerPrefs key InimigosMortos.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class PiccoloEnemyAnimatorNew : MonoBehaviour
{
    /// <summary>
    /// control gates the whole decision block in FixedUpdate. While it is false, the combo, dash,
    /// especial, scape and kiblast timers are forced to zero at the top of every step. It is false
    /// for the first 2 seconds, during resistance recovery, while falling and after defeat.
    /// </summary>
    public bool control;
    /// <summary>
    /// atacando marks an attack as committed. It is set when a wind-up is armed. It is cleared by
    /// invulnerability, by leaving the attack range, by the kiblast, especial or slide timer
    /// expiring, and at the end of Punchs or AttackPunch.
    /// </summary>
    public bool atacando;
    /// <summary>
    /// Each ImpulsePunch, ImpulseKiblast or ImpulseEspecial hit removes 1; at zero or below
    /// FixedUpdate marks the enemy destroyed.
    /// </summary>
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// While above zero, ImpulsePunch, ImpulseKiblast and ImpulseEspecial hits are ignored and the
    /// combo and dash blocks in FixedUpdate are skipped.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Refilled from resistenciavalue on Start and on recovery; recovery starts only once it drops
    /// strictly below zero. Example: with a value of 10, three ImpulsePunch hits at 4 each give 6,
    /// 2 and then -2, and the third hit starts recovery.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
	/// <summary>
	/// Stagger countdown: while positive, control is off and dist is not refreshed, and the step on
	/// which it crosses below zero starts the escape run.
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
    /// Knockback durations: index 0 for ImpulsePunch and ImpulseKiblast (halved for KiBlastStun),
    /// index 1 for ImpulseEspecial.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;

    public float atacipationactiontime;
    /// <summary>
    /// Wind-up time before an attack, indexed by randomattack, so it needs at least four entries.
    /// </summary>
    public float[] atacipationactioncooldown;

    /// <summary>
    /// Latch that arms the wind-up only once per stay inside the attack range; it returns to 0 when
    /// the range is left or an attack ends.
    /// </summary>
    public int wait;
    public float waitreturn;

    /// <summary>
    /// While above zero, both the movement block and the attack chooser in FixedUpdate are skipped.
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
    /// While it runs, invuneravel is forced to zero, and ImpulsePunch, ImpulseKiblast and
    /// KiBlastStun are ignored, though ImpulseEspecial is not.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;
    
	public bool destroyed;
    public GameObject destroyedObj;

    public float dist;
    public float distMax;
    public float distMin;
    /// <summary>
    /// Picks the behaviour: 0 combo, 1 kiblast, 2 dash, 3 especial. Values 0 and 1 approach to
    /// distMin before attacking, while 2 and 3 attack from between 15 and 20 units. It is rerolled
    /// when Punchs, Kiblast, Especial or AttackPunch finishes.
    /// </summary>
    public int randomattack;

	public LayerMask layermask;
    /// <summary>
    /// Each ray of the combo and dash fans turns the direction 5 degrees about the up axis, so 11
    /// rays span 0 to 50 degrees from targetray.forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

    public Vector3 InitialRotaion;

    /// <summary>
    /// Destination of the escape run.
    /// </summary>
    public Vector3 poss;
    /// <summary>
    /// Wander target; it is replaced once the enemy gets within 10 units of it.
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
    /// Latch so that one trigger entry applies damage at most once; OnTriggerEnter clears it 0.05 s
    /// after the entry.
    /// </summary>
    public int hits;

    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Counts RockCrushHitImpact spawns in the current knockback and is cleared when that knockback
    /// ends.
    /// </summary>
    public int callrockcrush;

    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// 0 until the first falling step, then 1 (tip forward, move forward) or 2 (tip backward, move
    /// back) for the rest of the fall.
    /// </summary>
    public int caidoDirection;

    /// <summary>
    /// Runs as a coroutine. It faces a random yaw and places the first wander point within 15 units
    /// of the player on x and z. It then loads the saved defeat count and keeps control off for 2
    /// seconds. It needs an object tagged Player to exist.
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

        // The integer overload of Random.Range excludes the upper bound, so this yields 0 to 3.
        randomattack = Random.Range(0, 4);
        pointtomove =  new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));

        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

    /// <summary>
    /// Runs the whole AI in a fixed order: export timers, falling and defeat, then, while not
    /// destroyed, recovery, timer ticks and attack movement, knockback, the movement choice, the
    /// attack chooser and finally turning toward the player. Later sections read values that
    /// earlier ones changed in the same step.
    /// </summary>
    public void FixedUpdate()
    {

        // owf is only compared with destroyed, so that test is true exactly when destroyed is
        // true.
        bool owf = true;
        // The EnemyAnimator timers array must have at least 11 entries; index 0 is not written
        // here.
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

        // Clearing these timers while control is off cancels any attack in progress during the
        // start delay, recovery, falls and defeat.
        if (control == false)
        {
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            scapetimer = 0;
            kiblasttimer = 0;
        }
       
        myTransform = transform;
        disttopoint = Vector3.Distance(myTransform.position, pointtomove); 

        // Pins the enemy to a fixed ground height unless it is falling out of the arena.
        if (!caindo)
        {
            Vector3 groundedPosition = transform.position;
            groundedPosition.y = -1.53f;
            transform.position = groundedPosition;
        }
        // Zeroes the z and x quaternion components every step except while falling, so the tilt
        // set by the fall code below accumulates.
        Quaternion flatRotation = transform.rotation;
        if (!caindo) flatRotation.z = 0;
        transform.rotation = flatRotation;
        flatRotation = transform.rotation;
        if (!caindo) flatRotation.x = 0;
        transform.rotation = flatRotation;
        // The fall direction is fixed on the first falling step. With no knockback running, the
        // enemy tips forward and moves forward. Otherwise, or when destroyed, it tips backward and
        // moves back.
        if(caindo){
        control = false;
        caindoRotation.y = transform.rotation.y;
        caindoRotation.z = transform.rotation.z;
        if(movetoback == 0)
            {
                if(caidoDirection == 0) caidoDirection = 1;
                if(caidoDirection == 1)
                {
                    float forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = forwardTilt;
                    transform.eulerAngles = fallAngles;
                    transform.Translate (Vector3.forward * Time.deltaTime * speed);
                }
            }
            if(movetoback > 0 || destroyed == owf)
            {
                if(caidoDirection == 0) caidoDirection = 2;
                if(caidoDirection == 2)
                {
                    // Holding movetoback at 1 keeps this backward branch active on every later
                    // step of the fall.
                    movetoback = 1;
                    float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = backwardTilt;
                    transform.eulerAngles = fallAngles;
                    transform.Translate (Vector3.back * Time.deltaTime * speed);
                }
            }
        }
        
        Vector3 forward = targetray.forward;
        RaycastHit hit;
        // MenosVida is called on every step while vida stays at or below zero.
        if(vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }
        // Defeat persists: control stays off, dist is held at 0 and the enemy drifts backward at
        // movetobackforce.
        if(destroyed == true)
        { control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }

        // The new wander point lies within 50 units of the world origin, not of the player, at the
        // player's height.
        if (disttopoint < 10)
        {
            pointtomove = Random.insideUnitSphere * 50;

            pointtomove.y = Player.position.y;
        }

        if (destroyed == false)
        {

            // During recovery dist keeps its value from before the stagger.
            if ((Player) && recomporresisttimer == 0 && destroyed == false)
            {
                dist = Vector3.Distance(myTransform.position, Player.position); 
                
            }


            // Starts recovery: a stagger of resistenciacooldown and invulnerability for
            // invunecooldown. Because resistencia is refilled here, this branch runs once per
            // break.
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
            // Ends recovery: it turns to a random yaw and starts an escape run of scapecooldown,
            // steered by the scape block below.
            if (recomporresisttimer < 0)
            {
                int randomY  = Random.Range (0, 360);
                
                Vector3 escapeAngles = transform.eulerAngles;
                escapeAngles.y = randomY;
                transform.eulerAngles = escapeAngles;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                // poss is the point 50 units ahead along the new facing. The escape run below steers toward
                // it.
                poss = transform.position + transform.forward * 50;
                control = true;

            }

            // Any invulnerability drops a committed attack.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            if (invuneravel < 0)
                invuneravel = 0;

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


                //combo
                if (invuneravel == 0)
                {
                    // Combo run: moves forward at speed and sweeps the 11-ray fan of length 1
                    // against layermask. The first hit starts Punchs, which zeroes combotimer
                    // before its first yield, so the run ends on this step.
                    if (combotimer > 0) //Condições durante o combo
                    {
                        
						combotimer -= Time.deltaTime;
                       
                        bool actioned = false;
                        if (Player)
                            posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);
                        if (actioned == false)
                            transform.Translate(Vector3.forward * Time.deltaTime * speed);
                        for (int i = 0; i < 11; i++)
                        {
                            Debug.DrawRay(targetray.position, forward * 1, Color.yellow);
                            if (actioned == false)
                            {
                                if (Physics.Raycast(targetray.position, forward, out hit, 1, layermask))
                                {
                                    StartCoroutine(Punchs());

                                    actioned = true;
                                }

                                forward = stepAngle * forward;
                            }
                        }
                        // If no ray hit but the player is within 2 units, -0.1 routes to the
                        // branch below on this same step, so the punches still fire.
                        if(actioned == false && newdist < 2)
                        {
                            
                            combotimer = -0.1f;
                            actioned = true;

                        }

                    }


                    // Reached through the -0.1 above or when the run times out, so a combo run
                    // that is not cancelled ends with Punchs.
                    if (combotimer < 0)
                    {
                        wait = 0;
                        StartCoroutine(Punchs());
                        combotimer = 0;
                    }
                }

               
                // This timer only measures the cast; its expiry releases atacando.
                if (kiblasttimer > 0)
					kiblasttimer -= Time.deltaTime;
				if (kiblasttimer < 0)
				{
				    atacando = false;
                    kiblasttimer = 0;
                }


            // dash
                if (invuneravel == 0)
                {
                    // Dash run: like the combo run, but at dashspeed with rays of length raydist,
                    // and it ends in AttackPunch.
                    if (dashtimer > 0)
                    {
                        dasheffectobj.active = true;
                        dashtimer -= Time.deltaTime;
                        transform.Translate(Vector3.forward * Time.deltaTime *dashspeed);

                        bool actioned = false;
                        if (Player)
                            posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);
                        for (int a = 0; a < 11; a++)
                        {
                            Debug.DrawRay(targetray.position, forward * raydist, Color.green);
                            if (actioned == false && Physics.Raycast(targetray.position, forward, out hit, raydist, layermask))
                            {

                                StartCoroutine(AttackPunch());
                                actioned = true;
                            }
                            forward = stepAngle * forward;
                        }
                        if(actioned == false && newdist < 2)
                        {
                            
                            dashtimer = -0.1f;
                            actioned = true;

                        }


                    }
                    // Timeout and closeness both finish with AttackPunch and hide the dash effect.
                    if (dashtimer < 0)
                    {
                        dasheffectobj.active = false;
                        wait = 0;
                        StartCoroutine(AttackPunch());
                        dashtimer = 0;
                    }
                }

                // especial Spin Rock Fury
                if (especialtimer > 0)
                    especialtimer -= Time.deltaTime;
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                }


                // rodar para n colidir
                if (rodaraocolidirTime > 0)
                    rodaraocolidirTime -= Time.deltaTime;
                if (rodaraocolidirTime < 0)
                    rodaraocolidirTime = 0;

                // Forcing invuneravel to zero each step keeps the combo and dash blocks running
                // during Berserker.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }


                if (Berserker < 0)
                Berserker = 0;

                // scapeAttack

                if (scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
                {
                    // The escape moves only while no other attack timer runs; it heads for poss at
                    // dashspeed, turning gradually with a factor of Time.deltaTime.
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                    Quaternion playerT = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);

                    transform.rotation = Quaternion.Slerp(myTransform.rotation, playerT, Time.deltaTime);

                    scapetimer -= Time.deltaTime;
                }
                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }


                // limit de jumpback
                if (transform.position.x > 25)
                jumpbacktimer  = 0;
                if (transform.position.z > 25)
                jumpbacktimer  = 0;
                if (transform.position.x < -25)
                jumpbacktimer  = 0;
                if (transform.position.z < -25)
                jumpbacktimer  = 0;


                // Moves backward at speed; the checks above cancel it once the enemy is more than
                // 25 units from the origin on x or z.
                if (jumpbacktimer > 0)
                {

                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime *speed);
                    
                }
                    if (jumpbacktimer < 0)
                    jumpbacktimer = 0;


                // slide

                if (slide > 0)
                { if (combotimer == 0 || dashtimer == 0)
                    {
                        // Speed is slide times 5 and drops as slide decays; for example, slide 1
                        // starts at 5 units per second.
                        transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
                        slide -= Time.deltaTime;
                    }
                }

                // The slide expiring releases atacando.
                if (slide < 0)
                {
                    slide = 0;
                    atacando = false;

                }

            }



            // With nothing committed, the wind-up and its latch are dropped, so an interrupted
            // attack must be armed again from range.
            if(atacando == false)
         {
                if (atacipationactiontime > 0 || wait > 0)
                {
                   atacipationactiontime = 0;

                   wait = 0;
                }
                if (atacipationactiontime > 0)
                   atacipationactiontime = 0;
         }
            //movetoback 
            if (movetoback > 0)
                {
                    // Knockback is outside the control check, so hits push the enemy back even
                    // while it is staggered.
                    movetoback -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
                }
                // The end of a knockback clears the EnemyAnimator hit flags set in OnTriggerEnter.
                if (movetoback < 0)
                {
                    movetoback = 0;
                    GetComponent<EnemyAnimator>().hit = false;
                    GetComponent<EnemyAnimator>().hit1 = false;
                    GetComponent<EnemyAnimator>().hitImpact = false;
                    callrockcrush = 0;
                }

                // Spawns one RockCrushHitImpact, parented to the enemy, in the last 0.1 s of a
                // knockback if the enemy is also invulnerable; callrockcrush stops repeats.
                if(callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f)
                {
                    callrockcrush ++;
                    GameObject RockCrush = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
                    RockCrush.transform.parent = transform;
                }
            //random
            if(control == true && antecipationaction == 0)
            {
                // Melee types walk toward the wander point, not the player, while farther than
                // distMin; the facing block below turns them toward the player within distMax.
                if (randomattack == 0 || randomattack == 1)  //punchs
                {
                     if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion playerT = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);

                        transform.rotation = Quaternion.Slerp(myTransform.rotation, playerT, rot * Time.deltaTime);


                    }
                }

                // With the player inside distMin and every timer idle, ranged types pick one of
                // three reactions: 0 an escape run, 1 a jump back, 2 a combo. Each sets
                // antecipationaction to 2, which pauses the movement block and the chooser for 2
                // s.
                if (randomattack == 2 || randomattack == 3) //long range
                {
                    
                    // countspw is declared inside the step, so it starts at 0 every time.
                    int countspw = 0;
                    if (atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && countspw == 0)
                    {

                        int rand = Random.Range(0, 3);

                        Debug.Log(rand);

                        if (rand == 0)
                        {
                            // This escape steers toward the poss set by the last recovery.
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

                        countspw++;
                         Debug.Log(countspw);


                    }
                    // Beyond distMin, ranged types wander the same way as melee types.
                    if (atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion playerT = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);

                        transform.rotation = Quaternion.Slerp(myTransform.rotation, playerT, rot * Time.deltaTime);


                    }

                }

            }




            //spawnrandomattacks
            if (control == true && antecipationaction == 0)
            {


                // Attack chooser: it arms a wind-up when the player is in range and launches the
                // attack once the wind-up has elapsed; nothing is chosen during invulnerability or
                // an escape run.
                if (invuneravel == 0 && scapetimer == 0 )
                {
                    if (atacipationactiontime == 0) //espera um tempinho pra atacar
                    {
                        if (randomattack == 0 || randomattack == 1  ) // anda até a distância Mim e ataca
                        {
                         // Melee range means dist is at or below distMin.
                         if (dist <= distMin) {
                            Debug.Log("area1");
                            if (inattacktimer == 0) {
                                if (wait == 0) {
                                    // The first step in range arms the wind-up; wait then stays 1,
                                    // so later steps in range do not re-arm it.
                                    atacipationactiontime = atacipationactioncooldown[randomattack];
                                    atacando = true;
                                    Debug.Log("area2");
                                }
                                wait = 1;
                                Debug.Log("area3");
                            }
                        } else {
                            // Leaving the range drops both the commitment and the latch.
                            wait = 0;
                            atacando = false;
                        }
                    }
                    }




                        if (atacipationactiontime == 0) //espera um tempinho pra atacar
                        {
                            if (randomattack == 2 || randomattack == 3 ) // Ataca de longe andando para a distância Ideal
                            {
                         // Ranged types arm only when dist is strictly between 15 and 20.
                         if (dist > 15 && dist < 20) {
                            Debug.Log("area1");
                            if (inattacktimer == 0) {
                                if (wait == 0) {
                                    atacipationactiontime = atacipationactioncooldown[randomattack];
                                    atacando = true;
                                    Debug.Log("area2");
                                }
                                wait = 1;
                                Debug.Log("area3");
                            }
                        } else {
                            wait = 0;
                            atacando = false;
                        }
                        }   

                    }


                    
                    // Fires once the wind-up has run out. Trace: a wind-up of 0.5 is armed on one
                    // step, and the countdown below takes it just under zero after about 0.5 s.
                    // The equality check above then fails and this branch launches on the next
                    // step, then resets the value to 0.
                    if (atacando == true && atacipationactiontime <= 0 && inattacktimer == 0)
                        {
                        // Each attack starts only if every other attack timer is zero.
                        if (randomattack == 0)
                        {
                        if (kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
                                Combo();
                        }
                        if (randomattack == 1)
                        {
                        if ( combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
                        StartCoroutine ("Kiblast");
                        }
                        if (randomattack == 2)
                        {
                        if (combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
                        StartCoroutine ("Dash");
                        }
                        if (randomattack == 3)
                        {
                        if (combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
                        StartCoroutine ("Especial");
                        }
                        
                        
                        
                        // Resetting to 0, even when the attack was blocked, lets the chooser arm a
                        // new wind-up.
                        atacipationactiontime = 0;
                    }
                    
                } 


                // This countdown runs only while control is on and antecipationaction is zero.
                if (atacipationactiontime > 0)
                    atacipationactiontime -= Time.deltaTime;
            }



            //opponent looking player Methods


             if (control == true)
             {
                 // Turns toward the player at rotspeed when not invulnerable, not just turned by
                 // Fire, and with no escape, combo, dash or other attack (inattacktimer) running.
                 // Melee types do this within distMax and ranged types within 20 units.
                 if (randomattack == 0 || randomattack == 1) //punch combo
                 { 
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
                    {
                        if (Player)
                        {
                            Quaternion playerLook = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);

                            transform.rotation = Quaternion.Slerp(myTransform.rotation, playerLook, rotspeed * Time.deltaTime);

                        }
    
                    }
                 }
                if (randomattack == 2 || randomattack == 3) //far atacks
                {
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
                    {
                        if (Player)
                        {
                            Quaternion playerLook = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);

                            transform.rotation = Quaternion.Slerp(myTransform.rotation, playerLook, rotspeed * Time.deltaTime);

                        }
    
                    }
                }


                // Also turns toward the player while a wind-up is counting down and nothing is
                // committed.
                if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && atacipationactiontime > 0)
                {
                    if (Player)
                    {
                        Quaternion playerLook = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);

                        transform.rotation = Quaternion.Slerp(myTransform.rotation, playerLook, rotspeed * Time.deltaTime);

                    }

                }

             }

        }
    }

    /// <summary>
    /// Runs as a coroutine. The damage cases require hits to be zero, and the first one that
    /// matches raises hits, so one entry applies at most one of them. The wait at the end clears
    /// hits.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // caindo keeps the defeat count from being saved twice for one fall. The 1 s delay
        // before Destroy leaves time for the fall movement.
        if ( (colliderTrigger.gameObject.tag == "DeadZone") && !caindo) {
            hits ++;
            inimigosmortos++;
            PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);

            caindo = true;

            Destroy(gameObject, 1);
        }

        // Fire turns the enemy to a random yaw within 50 degrees either side of hitrot's yaw, then
        // ignores Fire for rodaraocolidirCooldown.
        if ((rodaraocolidirTime == 0) && (colliderTrigger.tag == "Fire"))
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }

        // KiBlastStun wears down resistencia without costing vida and with half the index-0
        // knockback; invulnerability does not block it.
        if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
        {
            resistencia -= 1;
            hits ++;
           movetoback = movetobackcooldown[0] / 2; 
        }

        if (invuneravel == 0)
        {
            // ImpulsePunch costs 1 vida and 4 resistencia and gives the full index-0 knockback,
            // plus ground smoke parented to the enemy.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
            {
                control = false;
                vida -= 1;
                hits ++;
                GetComponent<EnemyAnimator>().hit1 = true;
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
                GameObject slidesmoke =  Instantiate(groundSmokeSlide, transform.position, transform.rotation);
                slidesmoke.transform.parent = transform;
            }
            // ImpulseKiblast costs 1 vida and 1 resistencia.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
            {
                resistencia--;
                vida -= 1;
                hits ++;
                GetComponent<EnemyAnimator>().hit = true;
                movetoback = movetobackcooldown[0];
            }

            // ImpulseEspecial is not blocked by Berserker or an escape run. It cancels every
            // attack and the escape, ends Berserker and uses the longer index-1 knockback.
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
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
                hits ++;
                GetComponent<EnemyAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }


        // hits is cleared 0.05 s after every entry, whether or not a case matched.
        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }

    /// <summary>
    /// inattacktimer matches the run length, so the chooser and the facing block wait until the run
    /// is over, and antecipationaction pauses decisions for 2 s.
    /// </summary>
    public void Combo()
    {
        antecipationaction = 2;
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// Plays the combo finish. Zeroing combotimer before the first yield ends the run on the step
    /// that started it. comboObj spawns at target only when in control and not invulnerable. Then
    /// each of four punch effects is shown for 0.1 s after a 0.1 s gap, 0.8 s in all. randomattack
    /// is rerolled and atacando released 0.5 s later. At least four punchseffects are needed.
    /// </summary>
    public IEnumerator Punchs()
    {
        combotimer = 0;
        GetComponent<EnemyAnimator>().combo = true;
        
        int randanim = 0;
        if (control == true && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        
        int r = 0;
        // speedbody stays hidden while the punches play and is shown again after the loop.
        while(r < 4)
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

        r++;
        
        }

        speedbody.active = true;
        
        
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimator>().combo = false;
        wait = 0;
    }

    /// <summary>
    /// The kiblast timer, inattacktimer and the wait all use kiblastcooldown, so the blast spawns
    /// only at the end of the cast, and only if the enemy is still in control and not invulnerable.
    /// </summary>
    public IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true && invuneravel == 0)
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        
        randomattack = Random.Range(0, 4);
        wait = 0;
    }


    /// <summary>
    /// Starts Berserker and the especial animation flag. especialObj spawns after 1 s under the
    /// same control and invulnerability condition, and the flag is cleared once especialcooldown
    /// has passed in total.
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
        
        yield return new WaitForSeconds(especialcooldown - 1);
        randomattack = Random.Range(0, 4);
        GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// Waits 1 s inside a pause of antecipationactioncooldown plus 1, then starts the dash run,
    /// which FixedUpdate moves and ends.
    /// </summary>
    public IEnumerator Dash()
    {
        antecipationaction = antecipationactioncooldown + 1;
        
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Ends a dash: zeroes dashtimer, sets powerPunch for 0.5 s and spawns dashObj when in control
    /// and not invulnerable. It then releases the attack state and rerolls randomattack.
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
        randomattack = Random.Range(0,4);
    }
    /// <summary>
    /// Has an empty body; FixedUpdate calls it on every step while vida is at or below zero.
    /// </summary>
    public void MenosVida(){}
    }
