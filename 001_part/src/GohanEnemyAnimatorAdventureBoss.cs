/*
 * Drives a boss enemy as a physics-step state machine built from float countdown timers.
 * FixedUpdate chooses between walking to a wander point, facing the player, winding up, and four
 * attacks picked by randomattack (0 combo, 1 ki blast, 2 dash, 3 special). OnTriggerEnter applies
 * damage, resistance loss and knockback from the player's hit objects. Most timers count down from
 * a cooldown; the step on which a timer drops below zero is treated as its end event, and the
 * timer is then set back to zero, which means idle. The attack methods set these timers and flags,
 * FixedUpdate reads them on later steps, and each step copies the timers into the sibling
 * EnemyAnimatorAdventure component, which shares hit and attack flags with this script.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

/// <summary>
/// The reference fields, including destroyedObj, dasheffectobj, targetray, target, speedbody,
/// punchseffects and the spawned prefabs, are used without null checks, so each needs a value. The
/// scene needs an object tagged Player when Start runs, and the same object needs
/// InicialAnimAdventureMode and EnemyAnimatorAdventure components.
/// </summary>
[Serializable]
public class GohanEnemyAnimatorAdventureBoss : MonoBehaviour
{
    /// <summary>
    /// Set true at the start of every step once the intro component is inactive. Falling, death or
    /// resistance recovery clear it again later in the same step, so it only gates the parts of
    /// FixedUpdate that come after those checks.
    /// </summary>
    public bool control;
    /// <summary>
    /// True from the start of a wind-up until the attack finishes; while true, walking is skipped
    /// and a negative wind-up time is kept so that the attack can fire.
    /// </summary>
    public bool atacando;
    /// <summary>
    /// Life points; each damaging trigger removes one, and reaching zero or below starts death.
    /// </summary>
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Invulnerability countdown set after a resistance break; while it is positive, the
    /// ImpulsePunch, ImpulseKiblast and ImpulseEspecial hits are ignored and atacando is held
    /// false.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Stagger meter refilled from resistenciavalue; hits subtract from it, and once it drops below
    /// zero the boss is stunned. With resistenciavalue 10, three ImpulsePunch hits take it through
    /// 6 and 2 to -2, so the third hit breaks it.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    /// <summary>
    /// Stun recovery countdown; while it is positive the boss has no control and its distance to
    /// the player is not refreshed.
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
    /// <summary>
    /// Knockback countdown set by hits; while it is positive the boss slides backward at
    /// movetobackforce, and when it ends the animator hit flags are cleared.
    /// </summary>
    public float movetoback;
    /// <summary>
    /// Knockback lengths: index 0 for normal hits (half of it for the stun blast) and index 1 for
    /// the special hit, so at least two entries are needed.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    public float atacipationactiontime;
    /// <summary>
    /// Wind-up length for each attack type, indexed by randomattack, so four entries are needed.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Latch set to 1 once a wind-up has started, so the wind-up time is not reloaded on every step
    /// while the player stays in range; it is cleared when the attack ends or the player leaves
    /// range.
    /// </summary>
    public int wait;
    public float waitreturn;
    /// <summary>
    /// Pause after choosing or starting an attack; while it is positive, walking and the wind-up
    /// logic are skipped.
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
    /// Super-armor countdown started by the dash and the special; while it is positive,
    /// invulnerability is forced to zero and only the ImpulseEspecial hit can land.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;
    public bool destroyed;
    public GameObject destroyedObj;
    public float dist;
    public float distMax;
    public float distMin;
    /// <summary>
    /// Attack type 0 to 3, rolled in Start and again as attacks finish; types 0 and 1 wind up
    /// inside distMin, types 2 and 3 from 15 to 20 units away.
    /// </summary>
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// A 5-degree turn about world up, applied between the eleven probe rays of the combo and the
    /// dash so that they fan out over 50 degrees.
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
    /// Latch that lets only one damaging trigger count until 0.05 seconds after a hit.
    /// </summary>
    public int hits;
    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Makes the rock impact effect spawn once per knockback; it is reset when the knockback ends.
    /// </summary>
    public int callrockcrush;
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// Fall direction chosen once per fall: 1 tips forward, 2 tips backward, and 0 means not yet
    /// chosen.
    /// </summary>
    public int caidoDirection;
    public GameObject esfera;
    /// <summary>
    /// Counts MenosVida calls so that the orb spawns only on the first one.
    /// </summary>
    public int call;

    /// <summary>
    /// Gives the boss a random heading, fills resistance, hides the death and dash effects, and
    /// picks a first wander point within 15 units on x and z of the spawn position, at the player's
    /// height.
    /// </summary>
    public void Start ()
    {
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        // Integer Random.Range excludes its upper bound, so this yields 0 to 3, one value per
        // attack type.
        randomattack = UnityEngine.Random.Range(0, 4);
        initialPosition = transform.position;
        pointtomove = new Vector3(UnityEngine.Random.Range(initialPosition.x - 15, initialPosition.x + 15), Player.position.y, UnityEngine.Random.Range(initialPosition.z - 15, initialPosition.z + 15));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
    }

    public void FixedUpdate ()
    {
        // Control is granted on every step once the intro animation component is inactive; later
        // checks in this step may take it away again.
        if (!GetComponent<InicialAnimAdventureMode>().active)
            control = true;

        if (control)
        {
            // Mirrors the timers into the shared animator component while in control; index 7
            // receives the player distance, and indexes 8 and 9 both receive the knockback time.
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
        // When out of control, falling, dead or recovering, all attack timers except jumpback are
        // zeroed and atacando is cleared, so no attack resumes partway through afterwards.
        if (!control || caindo || destroyed || recomporresisttimer > 0)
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

        if (!caindo) {
            var stickPos = transform.position;
            // Pins the boss to a fixed ground height except while falling, so the translations
            // below stay flat.
            stickPos.y = -1.53f;
            transform.position = stickPos;
        }
        // Except while falling, clears quaternion components, not Euler angles, to strip tilt left
        // by LookRotation, so the fall tilt below can accumulate.
        var flatRot = transform.rotation;
        if (!caindo) flatRot.z = 0;
        transform.rotation = flatRot;
        flatRot = transform.rotation;
        if (!caindo) flatRot.x = 0;
        transform.rotation = flatRot;

        if(caindo) {
            // Cancel AI
            control = false;

            // Try to get back vertical rotation
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;            
            // The direction is fixed on the first step of a fall. With no knockback, the boss tips
            // forward and moves ahead. With a running knockback or after death, it tips backward
            // and moves back, and movetoback is reset to 1 on every step, which also keeps the
            // knockback slide below running for the whole fall.
            if(movetoback == 0) {
                if (caidoDirection == 0) caidoDirection = 1;
                if (caidoDirection == 1) {
                    var fallAngles = transform.eulerAngles;
                    fallAngles.x = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    transform.eulerAngles = fallAngles;
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }                
            }
            if(movetoback > 0 || destroyed == true) {
                if (caidoDirection == 0) caidoDirection = 2;
                if (caidoDirection == 2) {
                    movetoback = 1;
                    var fallAngles = transform.eulerAngles;
                    fallAngles.x = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    transform.eulerAngles = fallAngles;
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }

        Vector3 fwd = targetray.forward;
        RaycastHit hit = new RaycastHit();

        // Checked on every step, so MenosVida runs repeatedly until the object is gone; its own
        // counter limits the orb to one.
        if(vida <=0)
        {
            MenosVida();
            destroyed = true;
        }

        // Once dead, the whole AI block below is skipped, so only this backward drift and the fall
        // branch move the boss.
        if(destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }

        // In fixed-area mode, once the boss is within 10 units of the wander point, a new one is
        // rolled inside a sphere of radius areasize around the spawn and then flattened to the
        // player's height.
        if(moveinfixedarea && disttopoint < 10)
        {
          pointtomove = initialPosition + UnityEngine.Random.insideUnitSphere * areasize;
          pointtomove.y = Player.position.y;
        }

        if (destroyed==false)
        {
            // During stun recovery the distance is not updated, so range checks keep using the
            // last measured value.
            if (Player != null && recomporresisttimer == 0 && destroyed==false)
                dist = Vector3.Distance(myTransform.position, Player.position);

            // Resistance break: starts recovery, refills resistance, and grants invulnerability
            // for invunecooldown.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            if(recomporresisttimer>0)
            {
                recomporresisttimer -= Time.deltaTime;
                control = false;
            }

            // The end of recovery is detected by the timer dropping below zero. The boss faces a
            // random heading, runs an escape toward a point 50 units ahead along that heading, and
            // regains control.
            if (recomporresisttimer<0)
            {

                int rot = UnityEngine.Random.Range(0, 360);
                Vector3 rota = transform.eulerAngles;
                rota.y = rot;
                transform.eulerAngles = rota;

                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }

            // While invulnerable, atacando is held false, so no pending wind-up can fire.
            if (invuneravel>0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            if (invuneravel < 0)
                invuneravel = 0;



            if (control)
            {
                // The shared countdown pattern: decrement while positive, then clamp any drop
                // below zero back to zero.
                if(antecipationaction>0)
                    antecipationaction -= Time.deltaTime;
                if (antecipationaction < 0)
                    antecipationaction = 0;


                if(inattacktimer>0)
                    inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0)
                    inattacktimer = 0;



                //move enemy to player
                if(invuneravel == 0)
                {
                // Combo approach: the boss moves forward each step and fans up to eleven one-unit
                // rays from targetray. The first ray that hits layermask starts Punchs, and no
                // more rays are cast.
                if (combotimer > 0)
                {
                    combotimer -= Time.deltaTime;

                    int stop = 0;
                    if (Player != null)
                        posplayer = Player.position;

                        newdist = Vector3.Distance(transform.position, posplayer);

                        if (stop == 0)
                        transform.Translate(Vector3.forward * Time.deltaTime * speed);

                        for (int i = 0; i < 11; i++)
                        {
                            Debug.DrawRay(targetray.position, fwd * 1, Color.yellow);

                            if (stop == 0)
                            {
                                if (Physics.Raycast(targetray.position, fwd, out hit, 1, layermask))
                                {
                                    StartCoroutine(Punchs());
                                    stop = 1;
                                }

                                fwd = stepAngle * fwd;
                            }
                        }

                        // With no ray hit, closing to within 2 units sets the timer just below
                        // zero, and the check below turns that into the punch flurry in the same
                        // step.
                        if (stop == 0)
                        {
                            if (newdist < 2)
                            {
                               
                                combotimer = -0.1f;

                                stop = 1;
                            }
                        }
                    }
                }

                // Reached either through the proximity trigger or when the combo time runs out, so
                // a combo ends in Punchs unless a stun or the special hit zeroes its timer first.
                if (combotimer < 0)
                {
                    wait = 0;                    
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }


                if(kiblasttimer >0)
                kiblasttimer -= Time.deltaTime;
                // End of the ki blast: atacando is cleared here rather than in Kiblast.
                if(kiblasttimer<0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }



               //Start Dash
                   if(invuneravel==0)
                   {
                    // The dash works like the combo approach but moves at dashspeed, casts rays of
                    // length raydist, and ends in AttackPunch.
                    if (dashtimer > 0)
                    {
                        dasheffectobj.active = true;
                        dashtimer -= Time.deltaTime;
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                            int stopdash = 0;
                            if (Player != null)
                                posplayer = Player.position;

                            newdist = Vector3.Distance(transform.position, posplayer);

                            for (int i = 0; i < 11; i++)
                            {
                                Debug.DrawRay(targetray.position, fwd * raydist,Color.green);

                                if (stopdash==0 && Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask))
                                {
                                    StartCoroutine(AttackPunch());
                                    stopdash = 1;
                                }

                                fwd = stepAngle * fwd;
                            }

                            if(stopdash == 0)
                            {                               
                                if (newdist < 2)
                                {
                                    dashtimer = -0.1f;

                                    stopdash = 1;
                                }
                            }
                        }
                   }

                    // AttackPunch zeroes dashtimer as soon as it starts, so after a ray hit this
                    // end branch does not fire as well.
                    if (dashtimer < 0)
                    {
                        dasheffectobj.active = false;
                        wait = 0;
                        StartCoroutine(AttackPunch());
                        dashtimer = 0;
                    }

                    //end dash

                if (especialtimer > 0)
                    especialtimer -= Time.deltaTime;
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                }

    
                    // Wall-bounce cooldown; while it is positive the boss does not turn toward the
                    // player.
                    if (rodaraocolidirTime > 0)
                    rodaraocolidirTime -= Time.deltaTime;
                    if (rodaraocolidirTime < 0)
                    rodaraocolidirTime = 0;


                    // go to special atacc
                    if (Berserker > 0)
                    {
                        invuneravel = 0;
                        Berserker -= Time.deltaTime;
                    }

                    if (Berserker < 0)
                        Berserker = 0;

                //avoid atacc
                if (scapetimer > 0 && combotimer==0 && dashtimer==0 && especialtimer==0 && jumpbacktimer==0 && kiblasttimer==0)
                {
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                    var rotr = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rotr, Time.deltaTime);
                    scapetimer -= Time.deltaTime;
                }

                if (scapetimer< 0)
                {
                    dasheffectobj.active = false; 
                    scapetimer = 0;
                }


                // Outside the square of ±25 on x or z, the jump back is cancelled so it cannot
                // carry the boss further out.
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
                    transform.Translate(- Vector3.forward * Time.deltaTime * speed);
                }

                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;

                //slide    
                if (slide > 0) if (combotimer == 0 || dashtimer == 0) {
                    transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
                    slide -= Time.deltaTime;
                }

                if (slide < 0)
                {
                    slide = 0;
                    atacando = false;
                }


            }





            ///////////////// ATACK RANDOM LOGICS

            if(atacando == false)
            {
                if(atacipationactiontime <= 0 && wait>0)
                {
                    atacipationactiontime = 0;
                    wait = 0;
                }

                if (atacipationactiontime <= 0)
                    atacipationactiontime = 0;
            }

            //moveback timer
                if(movetoback >0)
                {
                    movetoback -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
                }

                if(movetoback<0)
                {
                    movetoback = 0;
                    GetComponent<EnemyAnimatorAdventure>().hit = false;
                    GetComponent<EnemyAnimatorAdventure>().hit1 = false;
                    GetComponent<EnemyAnimatorAdventure>().hitImpact = false;

                    callrockcrush = 0;
                }

                // The rock impact spawns once, in the last tenth of a second of a knockback, and
                // only while invulnerable, which follows a resistance break.
                if (callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f)
                {
                    callrockcrush += 1;
                    var impactrock = Instantiate(RockCrushHitImpact, transform.position, transform.rotation) as GameObject;
                    impactrock.transform.parent = transform;
                }


                //walkslow to distmax
                if (control && antecipationaction == 0) {
                    // Types 0 and 1 walk forward while turning toward the wander point whenever
                    // they are idle and farther away than distMin.
                    if (randomattack == 0 || randomattack == 1)
                        if (atacando == false
                            && invuneravel == 0
                            && inattacktimer == 0
                            && dist > distMin
                            && scapetimer == 0
                            && slide == 0) {
                            transform.Translate(Vector3.forward * speed * Time.deltaTime);

                            var moveToPoint = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, moveToPoint, rot*Time.deltaTime);
                        }

                    // When the player comes inside distMin, types 2 and 3 roll one of three moves:
                    // an escape, a jump back, or a combo. Each move sets a 2-second pause.
                    if (randomattack == 2 || randomattack == 3) {
                        if (atacando == false && antecipationaction == 0
                            && invuneravel == 0
                            && inattacktimer == 0
                            && dist < distMin
                            && scapetimer == 0
                            && jumpbacktimer == 0
                            && slide == 0
                            && combotimer == 0
                            && dashtimer ==0
                            && especialtimer == 0
                            && kiblasttimer == 0) {

                            byte j = 0;
                            float ataqueAleatorio = 0;
                            if (j == 0) {
                                ataqueAleatorio = UnityEngine.Random.Range(0, 3);
                                Debug.Log(ataqueAleatorio);
                                if (ataqueAleatorio == 0) {
                                    scapetimer = scapecooldown;
                                    antecipationaction = 2;
                                }
                                if(ataqueAleatorio == 1) {
                                    jumpbacktimer = jumpbackcooldown;
                                    antecipationaction = 2;
                                }
                                if (ataqueAleatorio == 2) {
                                    antecipationaction = 2;
                                    atacando = true;
                                    Combo();
                                }
                            }


                            j++;
                            Debug.Log(j);
                        }

                        // Otherwise types 2 and 3 walk toward the wander point like types 0 and 1,
                        // but they also wait for any jump back to end.
                        if (atacando == false
                            && antecipationaction == 0
                            && invuneravel == 0
                            && inattacktimer == 0
                            && dist > distMin
                            && scapetimer == 0
                            && jumpbacktimer == 0
                            && slide == 0) {
                                transform.Translate(Vector3.forward * speed * Time.deltaTime);

                                var moveToPoint = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                                transform.rotation = Quaternion.Slerp(myTransform.rotation, moveToPoint, rot*Time.deltaTime);
                        }
                    }
                }
                  


                if (control && antecipationaction == 0) {

                    //antecipation and resist
                    if (invuneravel == 0
                        && scapetimer == 0) {
                        // Types 0 and 1 start their wind-up inside distMin. If
                        // atacipationactioncooldown[0] is 1.5, the decrement below counts that
                        // time down, and on the first step it is below zero the combo fires.
                        // Leaving the range drops the latch and atacando.
                        if (atacipationactiontime == 0)
                            if (randomattack == 0 || randomattack == 1)
                                if (dist < distMin) {
                                    Debug.Log("area1");
                                    if (inattacktimer == 0) {
                                        if (wait == 0) {
                                            atacipationactiontime = this.atacipationactioncooldown[this.randomattack];
                                            atacando = true;
                                            Debug.Log("area2");
                                        }
                                        wait = 1;
                                        Debug.Log("area3");
                                    }
                                }
                                else {
                                    wait = 0;
                                    atacando = false;
                                }

                        // Types 2 and 3 wind up only when the player is between 15 and 20 units
                        // away, a band fixed in code rather than taken from distMin.
                        if (atacipationactiontime == 0)
                            if (randomattack == 2 || randomattack == 3)
                                if (dist > 15 && dist < 20) {
                                    Debug.Log("area1");
                                    if (inattacktimer == 0) {
                                        if (wait == 0) {
                                            atacipationactiontime = this.atacipationactioncooldown[this.randomattack];
                                            atacando = true;
                                            Debug.Log("area2");
                                        }
                                        wait = 1;
                                        Debug.Log("area3");
                                    }
                                }
                                else {
                                    wait = 0;
                                    atacando = false;
                                }


                        //attack after count atki antecipationcooldown / push back time
                        if (atacando==true && atacipationactiontime < 0 && inattacktimer ==0) {
                            if (randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0) {

                                Combo();
                            }
                            if (randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0) {
                                StartCoroutine(Kiblast());
                            }
                            if (randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0) {
                                StartCoroutine(Dash());
                            }
                            if (randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0) {
                                StartCoroutine(Especial());
                            }

                            atacipationactiontime = 0;
                        }
                    }

                    // Decremented without clamping, so the negative value can trigger the attack
                    // on the next step.
                    if (atacipationactiontime > 0)
                        atacipationactiontime -= Time.deltaTime;


                }





                //limit rot of forcing rotation in or to player
                if (control)
                {

                    //like rotate surons
                    if (randomattack == 0 || randomattack == 1)
                        if (invuneravel == 0 && rodaraocolidirTime == 0
                            && inattacktimer ==0 && scapetimer==0 && dashtimer == 0 && combotimer == 0
                            && dist < distMax)
                        {
                            Quaternion lookPlayer = new Quaternion();
                            if (Player != null)
                                lookPlayer = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, lookPlayer, rotspeed * Time.deltaTime);
                        }

                    if (randomattack ==2 || randomattack==3)
                    if (invuneravel==0 && rodaraocolidirTime==0
                            && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0
                            && dist < 20)
                    {
                        Quaternion lookPlayer = new Quaternion();
                        if (Player != null)
                            lookPlayer = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookPlayer, rotspeed * Time.deltaTime);
                    }

                    if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0
                        && scapetimer == 0
                        && inattacktimer == 0 && atacipationactiontime > 0)
                    {
                        Quaternion lookPlayer = new Quaternion();
                        if (Player != null)
                            lookPlayer = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookPlayer, rotspeed * Time.deltaTime);
                    }
                }
            
        }




        }

    /// <summary>
    /// Unity runs this trigger as a coroutine: it applies the hit, then clears the hits latch 0.05
    /// seconds later. A Fire-tagged trigger makes the boss turn to a random heading within 50
    /// degrees either side of a rotation computed from its position, and it blocks player-facing
    /// for rodaraocolidirCooldown.
    /// </summary>
    public IEnumerator OnTriggerEnter (Collider colliderTrigger)
    {

        //rotation when collided with wall
        if(rodaraocolidirTime ==0 && colliderTrigger.tag== "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;

            var hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }


        //STUN HITS
        //StunHit
        if(Berserker==0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name=="KiBlastStun")
        {
            resistencia -= 1;

            hits = hits +  1;
            movetoback = movetobackcooldown[0]/2;

        }


        if(invuneravel == 0)
        {
            //WeakHit
            if (Berserker ==0 && scapetimer==0 && hits ==0 && colliderTrigger.gameObject.name=="ImpulsePunch")
            {
                control = false;

                vida = vida - 1;


                hits = hits + 1;

                GetComponent<EnemyAnimatorAdventure>().hit1 = true;
                control = true;

                resistencia -= 4;
                movetoback = movetobackcooldown[0];

                    var slidesmoke = Instantiate(groundSmokeSlide, transform.position, transform.rotation) as GameObject;
                    slidesmoke.transform.parent = transform;

            }


            //strong atk
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name=="ImpulseKiblast")
            {

                resistencia = resistencia - 1;
                vida = vida - 1;


                hits = hits + 1;

                GetComponent<EnemyAnimatorAdventure>().hit = true;

                movetoback = movetobackcooldown[0];

            }

            // super form ATK
            if(hits ==0 && colliderTrigger.gameObject.name=="ImpulseEspecial")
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


                vida = vida - 1;



                hits = hits + 1;

                GetComponent<EnemyAnimatorAdventure>().hitImpact = true;


                movetoback = movetobackcooldown[1];
            }
        }

        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }

    /// <summary>
    /// Starts the combo approach. combotimer and inattacktimer both get combocooldown, so the boss
    /// neither walks nor turns toward the player until the combo ends, and a 2-second pause is set
    /// as well.
    /// </summary>
    public void Combo()
    {
        antecipationaction = 2;
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// Zeroes combotimer, raises the animator combo flag, and spawns the combo hit object at target
    /// if the boss is in control and not invulnerable. It then shows each of four punch effects for
    /// 0.1 s after a 0.1 s gap, 0.8 s in all, with speedbody hidden. After rolling the next type,
    /// it waits another 0.5 s before clearing atacando, the animator flag and the latch.
    /// </summary>
    public IEnumerator Punchs()
    {
        combotimer = 0;

        GetComponent<EnemyAnimatorAdventure>().combo = true;

        int randanim = 0;

        if (control && invuneravel == 0)
        {

            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }

        for (int r = 0; r < 4; r++)
        {
            speedbody.active = false;

            if(r==0)
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].active = true;
            }

            if(r==1)
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].active = true;
            }


            if(r==2)
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].active = true;
            }


            if(r==3)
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
        GetComponent<EnemyAnimatorAdventure>().combo = false;
        wait = 0;
    }
    
    /// <summary>
    /// Locks the boss for kiblastcooldown, then spawns the ki blast at target if the boss is still
    /// in control and not invulnerable. With a kiblastcooldown of 2, the timers expire at about the
    /// moment the blast spawns.
    /// </summary>
    public IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control && invuneravel == 0)
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Starts the armor and the special timer, spawns the special object after 1 s, and waits for
    /// the rest of especialcooldown. With an especialcooldown of 3, the object spawns at 1 s and
    /// the animator flag clears at 3 s.
    /// </summary>
    public IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimatorAdventure>().especial = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if (control && invuneravel == 0)
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds(especialcooldown - 1);
        randomattack = UnityEngine.Random.Range(0, 4);
        GetComponent<EnemyAnimatorAdventure>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// A one-second wind-up with a pause one second longer than antecipationactioncooldown. After
    /// it, the armor and dashtimer start the dash run in FixedUpdate, while inattacktimer blocks
    /// walking and turning.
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
    /// Ends a dash by zeroing dashtimer at once, raising powerPunch for 0.5 s and spawning the dash
    /// hit object. It then clears the wind-up time, atacando, the latch and the dash effect, and
    /// rolls the next type.
    /// </summary>
    public IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimatorAdventure>().powerPunch = true;
        if (control && invuneravel == 0)
            Instantiate(dashObj, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds(0.5f);
        GetComponent<EnemyAnimatorAdventure>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }

    /// <summary>
    /// Spawns the orb on the first call only and schedules the boss for destruction one second
    /// later.
    /// </summary>
    public void MenosVida()
    {
        if(call==0)
        Instantiate(esfera, myTransform.position, esfera.transform.rotation);
        call++;
        Destroy(gameObject, 1);
    }
}
