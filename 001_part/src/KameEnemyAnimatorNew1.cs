/*
 * Drives one enemy in a Unity scene: each FixedUpdate counts down a set of float timers, chooses
 * movement, wind-up and attack steps from them, and copies several timers into the EnemyAnimator
 * component on the same object. Most timers share one convention: a positive value is running and
 * loses Time.deltaTime per step, a negative value means it ran out this step and triggers a
 * one-time action, and exactly zero means idle, which is why so many branches test for == 0.
 * randomattack, rolled from 0 to 3, picks the behaviour: 0 and 1 wind up when closer than distMin
 * and use Combo or Kiblast, while 2 and 3 wind up at 15 to 20 units and use Dash or Especial. The
 * attack coroutines set timers that FixedUpdate then acts on, and when they finish they clear
 * atacando and wait and reroll randomattack. OnTriggerEnter, run as a coroutine, applies hits from
 * tagged or named colliders by lowering vida and resistencia and starting the knock-back timer
 * movetoback.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

[System.Serializable]
public class KameEnemyAnimatorNew1 : MonoBehaviour
{
	/// <summary>
	/// Gates most of FixedUpdate, and while it is false the attack timers are zeroed at the start
	/// of every step. Start holds it false for 2 seconds, and stagger recovery, falling,
	/// destruction and an ImpulsePunch hit also clear it.
	/// </summary>
	public bool control;
	/// <summary>
	/// Set when a wind-up begins and cleared by the attack coroutines, by expiring timers or by
	/// leaving range; while true, the walking branches do not run.
	/// </summary>
	public bool atacando;
	/// <summary>
	/// Lowered by one on each counted ImpulsePunch, ImpulseKiblast or ImpulseEspecial hit; at zero
	/// or below, FixedUpdate marks the enemy destroyed.
	/// </summary>
	public int vida;

	public Transform Player;
	public Transform myTransform;
	public Animator anim;

	/// <summary>
	/// Countdown loaded from invunecooldown when resistencia drops below zero; while above zero it
	/// forces atacando false, skips the combo, dash, wind-up and turning branches, and makes the
	/// Impulse hits count for nothing. While Berserker runs, it is held at zero.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Counts down from resistenciavalue per hit and must go below zero, not just reach it, to
	/// start the stagger. Example: with resistenciavalue 3, one ImpulsePunch (-4) leaves -1 and
	/// recovery starts on the next step, while three KiBlastStun hits only reach 0.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Stagger recovery countdown; while it runs, control is held false and dist is not refreshed.
	/// </summary>
	public float recomporresisttimer;
	public float resistenciacooldown;
    public float speed;
    public float rotspeed;
    public float dashspeed;

    /// <summary>
    /// Attack prefabs are spawned at this object's position and rotation.
    /// </summary>
    public GameObject target;
    /// <summary>
    /// Origin and starting direction of the ray sweeps during the combo and dash charges.
    /// </summary>
    public Transform targetray;
	/// <summary>
	/// Ray length for the dash sweep; the combo sweep uses a fixed length of 1.
	/// </summary>
	public float raydist;
	/// <summary>
	/// Set to the length of the current attack; while nonzero, the walking, wind-up and turning
	/// branches wait.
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

	/// <summary>
	/// Knock-back countdown: while positive, the enemy moves backwards at movetobackforce, and when
	/// it runs out the EnemyAnimator hit flags are cleared.
	/// </summary>
	public float movetoback;
	/// <summary>
	/// Needs at least two entries: index 0 for punch and kiblast hits (halved for KiBlastStun) and
	/// index 1 for ImpulseEspecial.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;

	/// <summary>
	/// After a Fire trigger, blocks further Fire turns and turning toward the player until it
	/// counts down to zero.
	/// </summary>
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;

	/// <summary>
	/// Wind-up countdown; the chosen attack launches on the step after it goes negative.
	/// </summary>
	public float atacipationactiontime;
	/// <summary>
	/// Indexed by randomattack, so it needs four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Set to 1 once a wind-up is armed so it is not armed again; cleared when an attack ends or
	/// the target leaves the wind-up range.
	/// </summary>
	public int wait;
	public float waitreturn;

	/// <summary>
	/// Set by every attack coroutine; while above zero, the walking and wind-up sections are
	/// skipped.
	/// </summary>
	public float antecipationaction;
	public float antecipationactioncooldown;
	/// <summary>
	/// Escape dash countdown: the enemy moves at dashspeed while turning toward poss.
	/// </summary>
	public float scapetimer;
	public float scapecooldown;
	/// <summary>
	/// Backward walk countdown; it is cancelled whenever x or z is beyond ±25.
	/// </summary>
	public float jumpbacktimer;
	public float jumpbackcooldown;
	/// <summary>
	/// While positive, the enemy moves forward at slide * 5 units per second, so it slows as slide
	/// decays; for example, 0.4 gives 2 units per second.
	/// </summary>
	public float slide;
	public float slidecooldown;

	/// <summary>
	/// While positive, holds invuneravel at zero and blocks KiBlastStun, ImpulsePunch and
	/// ImpulseKiblast hits; Especial and Dash load it from Berserkercooldown.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;

	public bool destroyed;
	public GameObject destroyedObj; 
    /// <summary>
    /// Refreshed only while not staggered; forced to 0 once destroyed.
    /// </summary>
    public float dist;
	public float distMax;
    public float distMin;
    /// <summary>
    /// Random.Range with ints excludes the upper bound, so this is always 0 to 3 when rolled.
    /// </summary>
    public int randomattack;

    public LayerMask layermask;

    /// <summary>
    /// A 5° turn about the vertical axis; eleven steps sweep the rays from 0° to 50° off
    /// targetray.forward, all to one side.
    /// </summary>
    public Quaternion stepAngle=Quaternion.AngleAxis (5, Vector3.up);
    public Vector3 InitialRotaion;
    /// <summary>
    /// Escape destination, set 50 units ahead of the new facing when stagger recovery ends.
    /// </summary>
    public Vector3 poss;

    /// <summary>
    /// Wander point that the walking branches turn toward; it is replaced once the enemy comes
    /// within 10 units.
    /// </summary>
    public Vector3 pointtomove;
    public float disttopoint;

    /// <summary>
    /// Slerp rate used when turning toward pointtomove.
    /// </summary>
    public float rot;
    public Vector3 posplayer;

    public float newdist;
    /// <summary>
    /// Punchs shows entries 0 to 3 in turn, so it needs four.
    /// </summary>
    public GameObject[] punchseffects;
    public GameObject speedbody;

    /// <summary>
    /// Copy of the saved PlayerPrefs count "InimigosMortos".
    /// </summary>
    public int inimigosmortos;
    public int hits;
    /// <summary>
    /// Set by a DeadZone trigger; it stops the height pin and the tilt flattening so the fall tilt
    /// can build.
    /// </summary>
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// 0 means undecided, 1 tips forward and 2 tips backward; it is set on the first falling step
    /// and then kept.
    /// </summary>
    public int caidoDirection;

    /// <summary>
    /// Runs as a coroutine.
    /// </summary>
    public IEnumerator Start()
	  {
        // Needs an object tagged Player in the scene; otherwise, the .transform access throws.
        Player = GameObject.FindGameObjectWithTag("Player").transform;

        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;

        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        
        randomattack=UnityEngine.Random.Range(0, 4);
        // The first wander point is within 15 units of the player on x and z, at the player's
        // height.
        pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        control=false;
        // For these 2 seconds, FixedUpdate zeroes the attack timers every step.
        yield return new WaitForSeconds(2);
        control=true;
       
    }

    /// <summary>
    /// One physics step: it copies timers, handles falling and destruction, and then, while not
    /// destroyed, runs stagger recovery, timer countdowns, movement, wind-up and turning in that
    /// order. Countdowns that go negative earlier in the step are acted on later in the same step.
    /// </summary>
    public void FixedUpdate()
    {
        // timers must have at least 11 entries; indices 8 and 9 both receive movetoback.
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
        // Re-read every step, so a count saved by another enemy's DeadZone hit shows up here.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        // owe is always true, so destroyed == owe below is the same as destroyed.
        bool owe = true;
        // Because this runs every step while control is false, no attack carries on through the
        // start delay, a stagger, a fall or destruction.
        if (control == false)
        {
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0; //ataques de personagem
            scapetimer = 0;
            kiblasttimer = 0;
            atacando = false;
        }

        myTransform = transform;

        disttopoint = Vector3.Distance(myTransform.position, pointtomove);

        if (caindo == false)
        {
            // Pins the height at -1.53 while not falling.
            float va3 = -1.53f;
            Vector3 v3 = transform.position;
            v3.y = va3;
            transform.position = v3;
        }
        // Except while falling, zeroing the z and x components of the quaternion leaves only y and
        // w, a rotation about the vertical axis, so the fall tilt below can accumulate.
        int va1 = 0;
        Quaternion v1 = transform.rotation;
        if (!caindo) v1.z = va1;
        transform.rotation = v1;
        
        int va = 0;
        Quaternion v = transform.rotation;
        if (!caindo) v.x = va;
        transform.rotation = v;
        if (caindo == true)
        {
            control = false;
            // Takes the raw quaternion y and z components; only caindoRotation.x is used below, as
            // a target tilt angle.
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            // If no knock-back is running, the enemy tips toward caindoRotation.x and moves
            // forward.
            if (movetoback == 0)
            {
                if (caidoDirection == 0) 
                {
                    caidoDirection = 1;
                }
                if (caidoDirection == 1)
                {
                    float x = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = x;
                    transform.eulerAngles = fallAngles;

                    transform.Translate(Vector3.forward * Time.deltaTime * speed);

                }
            }
            // If knock-back is running or the enemy is destroyed, it tips the other way and moves
            // backward.
            if (movetoback > 0 || destroyed == owe)
            {
                if (caidoDirection == 0)
                {
                    caidoDirection = 2;
                }
                if (caidoDirection == 2)
                {
                // Holding movetoback at 1 keeps this branch selected on later steps.
                movetoback = 1;
                float x = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = x;
                    transform.eulerAngles = fallAngles;

                    transform.Translate(Vector3.back * Time.deltaTime * speed);

                }
            }

        }
        // One direction is shared by both ray sweeps below and is not reset between them.
        Vector3 direction = targetray.forward;
        RaycastHit hit1;
        // This is checked every step, so MenosVida is called on every step while vida stays at or
        // below zero.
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

        if (disttopoint < 10)
        {
            // insideUnitSphere * 50 is centred on the world origin, not on the player; only y is
            // taken from the player.
            pointtomove = UnityEngine.Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;
        }

        if (destroyed==false)
        {

            if (Player != null && recomporresisttimer == 0 && destroyed == false)
            {
                dist = Vector3.Distance(myTransform.position, Player.position);
            }

            // resistencia below zero starts a stagger and restores resistencia for the next one.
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
            // Subtracting deltaTime seldom lands exactly on 0, so recovery ends on the step the
            // timer goes negative: random facing, escape dash toward poss, control restored.
            if (recomporresisttimer < 0)
            {
                int InitialPos = UnityEngine.Random.Range(0, 360);
                Vector3 euler = transform.eulerAngles;
                euler.y = InitialPos;
                transform.eulerAngles = euler;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }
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

                if (invuneravel == 0)
                {
                    // Combo charge: the enemy moves forward at speed until a ray hits, it gets
                    // within 2 units, or the timer runs out.
                    if (combotimer > 0)
                    {

                        combotimer -= Time.deltaTime;
                        int checkpoint = 0;
                        if (Player != null)
                            posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);
                        if (checkpoint == 0)
                            transform.Translate(Vector3.forward * Time.deltaTime * speed);
                        // Casts up to 11 rays of length 1, 5° apart. The first hit starts Punchs,
                        // which zeroes combotimer before its first yield, so the expiry branch
                        // below does not start it a second time.
                        for (int i = 0; i < 11; ++i)
                        {
                            Debug.DrawRay(targetray.position, direction * 1, Color.yellow);
                            if (checkpoint == 0)
                            {
                                if (Physics.Raycast(targetray.position, direction, out hit1, 1, layermask))
                                {
                                    StartCoroutine(Punchs());
                                    checkpoint = 1;
                                }
                                direction = stepAngle * direction;
                            }

                        }
                        // Close but no ray hit: -0.1 makes the next block start Punchs in this
                        // same step.
                        if (checkpoint == 0 && newdist < 2)
                        {
                            combotimer = -0.1f;
                            checkpoint = 1;
                        }
                    }
                    // Also reached when the charge timer runs out on its own.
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

                }
                if (invuneravel == 0)
                {
                    // Dash charge: works like the combo charge but uses dashspeed, raydist and
                    // AttackPunch, which zeroes dashtimer before its first yield.
                    if (dashtimer > 0)
                    {
                        dasheffectobj.active = true;
                        dashtimer -= Time.deltaTime;
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                        int checkpoint = 0;
                        if (Player != null)
                            posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);
                        // Here direction turns every iteration, so it ends up 55° from where it
                        // started.
                        for (int i = 0; i < 11; ++i)
                        {
                            Debug.DrawRay(targetray.position, direction * raydist, Color.green);
                            if (checkpoint == 0 && Physics.Raycast(targetray.position, direction, out hit1, raydist, layermask))
                            {
                                StartCoroutine(AttackPunch());
                                checkpoint = 1;
                            }
                            direction = stepAngle * direction;
                        }
                        if (checkpoint == 0 && newdist < 2)
                        {
                            dashtimer = -0.1f;
                            checkpoint = 1;
                        }
                    }
                    if (dashtimer < 0)
                    {
                        dasheffectobj.active = false;
                        wait = 0;
                        StartCoroutine(AttackPunch());
                        dashtimer = 0;
                    }
                }
                if (especialtimer > 0)
                    especialtimer -= Time.deltaTime;
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                }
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
                // The escape runs only when no attack or jump-back timer is active; a Slerp factor
                // of deltaTime turns it slowly toward poss.
                if (scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
                {
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    Quaternion toRotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, toRotation, Time.deltaTime);
                    scapetimer -= Time.deltaTime;
                }
                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }
                // Leaving the ±25 square on x or z cancels the backward walk.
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
                    if (combotimer == 0 || dashtimer == 0)
                    {
                        transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
                        slide -= Time.deltaTime;
                    }
                if (slide < 0)
                {
                    slide = 0;
                    atacando = false;
                }
            }
            if (atacando == false)
            {
                if (atacipationactiontime <= 0 && wait > 0)
                {
                    atacipationactiontime = 0;
                    wait = 0;
                }
                if (atacipationactiontime <= 0)
                    atacipationactiontime = 0;
            }
            // Knock-back runs only while not destroyed; the destroyed path applies its own
            // backward push.
            if (movetoback > 0)
            {
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }
            // Clears the hit flags that OnTriggerEnter set.
            if (movetoback < 0)
            {
                movetoback = 0;
                GetComponent<EnemyAnimator>().hit = false;
                GetComponent<EnemyAnimator>().hit1 = false;
                GetComponent<EnemyAnimator>().hitImpact = false;
            }
            if (control == true && antecipationaction == 0)
            {
            /////ATACK MOVES ONE
            if(randomattack==0 || randomattack == 1)
                if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
                {
                    // randomattack 0 or 1: when idle and farther than distMin, the enemy walks
                    // forward while turning toward the wander point.
                    transform.Translate(Vector3.forward * speed * Time.deltaTime);
                    Quaternion toRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, toRotation, rot * Time.deltaTime);

                }

                // randomattack 2 or 3: when closer than distMin and fully idle, Range(0, 3) picks
                // escape (0), jump back (1) or Combo (2); when farther away, it walks toward the
                // wander point.
                if (randomattack == 2 || randomattack == 3)
                {
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0)
                    {
                    if (true)
                        {
                            int i = 0;
                            {
                                int go = UnityEngine.Random.Range(0, 3);
                                Debug.Log(go);
                                if (go == 0)
                                    scapetimer = scapecooldown;
                                if (go == 1)
                                    jumpbacktimer = jumpbackcooldown;
                                if (go == 2)
                                {
                                    atacando = true;
                                    Combo();
                                }
                                i++;
                                Debug.Log(i);
                            }
                        }
                    }
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion toRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, toRotation, rot * Time.deltaTime);
                    }
                }
            }


            if (control == true && antecipationaction == 0)
            {
                if (invuneravel == 0 && scapetimer == 0)
                {
                    // The else binds to the dist test, so when the timer is 0 and randomattack is
                    // 0 or 1, being at distMin or farther clears wait and atacando.
                    if (atacipationactiontime == 0)
                    if (randomattack == 0 || randomattack == 1)
                    if (dist < distMin)
                    {
                        Debug.Log("area1");
                        if (inattacktimer == 0 )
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
                    // Same arming for 2 and 3, but in the band 15 < dist < 20. Example: dist 17
                    // arms the wind-up; dist 22 clears wait and atacando.
                    if (atacipationactiontime == 0)
                        if (randomattack == 2 || randomattack == 3)
                            if (dist > 15 && dist < 20)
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
                    // Each attack starts only if every attack and movement timer is idle; the
                    // wind-up timer is reset to 0 whether or not an attack started.
                    if (atacando==true && atacipationactiontime < 0)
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
                // This countdown comes after the launch check, so the step on which the timer
                // crosses below zero launches on the next step. Example: a 0.5 wind-up at a 0.02
                // step takes about 26 steps.
                if (atacipationactiontime > 0)
                    atacipationactiontime -= Time.deltaTime;
            }

            if (control == true)
            {
                // randomattack 0 or 1: when idle and within distMax, the enemy turns toward the
                // player at rotspeed.
                if (randomattack == 0 || randomattack == 1)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
                {
                    Quaternion toRotation = default(Quaternion);
                    if (Player != null)
                        toRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, toRotation, rotspeed * Time.deltaTime);
                }
                // randomattack 2 or 3: the same turn, within 20 units.
                if (randomattack == 2 || randomattack == 3)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
                    {
                        Quaternion toRotation2 = default(Quaternion);
                        if (Player != null)
                            toRotation2 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, toRotation2, rotspeed * Time.deltaTime);
                    }
                    // This is not under a randomattack test, so it applies to every value while a
                    // wind-up timer runs and atacando is false.
                    if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0)
                    {
                        Quaternion toRotation = default(Quaternion);
                        if (Player != null)
                            toRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, toRotation, rotspeed * Time.deltaTime);
                    }
                }
            }


    }

    /// <summary>
    /// Unity runs this IEnumerator form as a coroutine. hits works as a debounce: a counted hit
    /// blocks further hits until the call that counted it clears hits 0.05 s after it finishes.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Records hits on entry, so the reset at the end clears only a count that this call added.
        int hitsAtStart = hits;
        if (colliderTrigger.gameObject.tag == "DeadZone")
        {
            // Counts the kill and saves it once per enemy, starts the fall and destroys the object
            // after 1 second; the hits++ also skips the damage checks below in this call.
            if(caindo == false)
            {
                hits++;
                inimigosmortos++;
                PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
                caindo = true;
                Destroy(this.gameObject, 1);
            }
        }
        if (rodaraocolidirTime==0)
        {
            if (colliderTrigger.tag == "Fire")
            {
                rodaraocolidirTime = rodaraocolidirCooldown;
                Quaternion hitrot;
                // hitrot faces from the enemy toward the world origin; the new yaw is random
                // within ±50° of that direction.
                hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
                transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);


            }
        }
        // KiBlastStun is not gated by invuneravel, only by Berserker, the escape and the hit
        // debounce.
        if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
        {
            resistencia--;
            hits++;
            movetoback = movetobackcooldown[0]/2;
        }
        if (invuneravel == 0)
        {
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
            {
                // The call pauses here for 1 second, so resistencia and knock-back are applied
                // only afterwards, and hits stays raised for about 1.05 s, blocking other damage
                // hits.
                control = false;
                vida -= 1;
                hits++;
                GetComponent<EnemyAnimator>().hit1 = true;
                yield return new WaitForSeconds(1);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
            {
                resistencia--;
                vida -= 1;
                hits++;
                GetComponent<EnemyAnimator>().hit = true;
                movetoback = movetobackcooldown[0];
            }
            // ImpulseEspecial ignores Berserker and the escape, cancels every running attack, and
            // uses the stronger knock-back at index 1.
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
            {
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0; //ataques de personagem
                kiblasttimer = 0;
                scapetimer = 0;
                dasheffectobj.active = false;
                Berserker = 0;
                atacando = false;
                resistencia -= 4;
                vida -= 1;
                hits++;
                GetComponent<EnemyAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }
        yield return new WaitForSeconds(0.05f);
        if (hits > hitsAtStart) hits = 0;
    }

    /// <summary>
    /// Setting inattacktimer to the same length keeps walking, wind-up and turning paused during
    /// the charge.
    /// </summary>
    public virtual void Combo()
	{
	      combotimer=combocooldown;
	      inattacktimer=combotimer;
	}

    /// <summary>
    /// Runs about 1.3 seconds: four punch effects of 0.2 s each, then a 0.5 s pause before
    /// atacando, the combo flag and wait are cleared.
    /// </summary>
    public virtual IEnumerator Punchs()
	{
          // This runs before the first yield, so combotimer is already 0 when StartCoroutine
          // returns.
          combotimer = 0;
        GetComponent<EnemyAnimator>().combo = true;
        int randanim;
        randanim = 0;
        if (control == true && invuneravel == 0)
        {
            GameObject combo=(GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
            // Parented to the enemy, so it follows the enemy's movement.
            combo.transform.parent = transform;
        }
        int r = 0;
        while (r < 4)
        {
            // Each pass waits 0.1 s, shows effect r, waits 0.1 s and hides it again; the four r
            // branches differ only in index.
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
        // The next behaviour is rolled before the 0.5 s pause ends.
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimator>().combo = false;
        wait = 0;

    }

    /// <summary>
    /// Fires after kiblastcooldown seconds; kiblasttimer runs out at about the same time, and
    /// FixedUpdate clears atacando when it does.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
            inattacktimer = kiblastcooldown;
            yield return new WaitForSeconds(kiblastcooldown);
        if (control == true && invuneravel == 0)
            Instantiate(kiblastObj,target.transform.position, target.transform.rotation);
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Spawns especialObj after 1 second and ends after especialcooldown seconds in total;
    /// Berserker keeps the enemy from being knocked back by most hits during this time.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimator>().especial = true;
        Berserker = Berserkercooldown;
            especialtimer =especialcooldown;
            inattacktimer = especialcooldown;
            yield return new WaitForSeconds(1);
        if (control == true && invuneravel == 0)
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds(especialcooldown - 1);
        randomattack = UnityEngine.Random.Range(0, 4);
            GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// Only waits 1 second and loads the timers; FixedUpdate then performs the dash charge itself.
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
    /// Cancels the dash charge right away, spawns dashObj, and after 0.5 s clears the wind-up and
    /// attack state and rolls the next behaviour.
    /// </summary>
    public virtual IEnumerator AttackPunch()
	{

		antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimator>().powerPunch = true;
        if (control == true && invuneravel == 0)
        Instantiate(dashObj, target.transform.position, target.transform.rotation);
            yield return new WaitForSeconds(0.5f);
        GetComponent<EnemyAnimator>().powerPunch = false;
        atacipationactiontime =0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);

    }

    /// <summary>
    /// Empty virtual hook that subclasses can override; FixedUpdate calls it on every step while
    /// vida is at or below zero.
    /// </summary>
    public virtual void MenosVida()
        
	{

	}
}
