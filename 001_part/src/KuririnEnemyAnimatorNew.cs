/*
 * Drives one enemy fighter through per-physics-step countdown timers. Most timers mean "active
 * while positive". Each step lowers them by deltaTime, and when one dips below zero it is either
 * clamped to zero or it triggers that action's ending. randomattack picks the fighter's mode: 0
 * combo and 1 ki blast are close-range, 2 dash and 3 special are ranged. FixedUpdate moves, aims
 * and starts attacks, and the coroutines Combo, Punchs, Kiblast, Especial, Dash and AttackPunch
 * set the timers that FixedUpdate then runs out. OnTriggerEnter reads hits by collider name or
 * tag, and FixedUpdate copies the timers into EnemyAnimator.timers every step.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KuririnEnemyAnimatorNew : MonoBehaviour
{
	/// <summary>
	/// Master gate for movement, aiming and attack decisions. It is false for the first 2 seconds,
	/// during resistance recovery, while falling and once destroyed.
	/// </summary>
	public bool control;
    /// <summary>
    /// Set while an attack is winding up or running. It blocks walking, and it is cleared whenever
    /// invuneravel is positive.
    /// </summary>
    public bool atacando;
    /// <summary>
    /// Health. ImpulsePunch, ImpulseKiblast and ImpulseEspecial each remove 1. At zero or below,
    /// FixedUpdate marks the fighter destroyed.
    /// </summary>
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Invulnerability countdown. While it is positive, no attack phase runs and the Impulse hits
    /// are ignored. Berserker forces it back to 0.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Stagger meter. KiBlastStun and ImpulseKiblast remove 1 and ImpulsePunch and ImpulseEspecial
    /// remove 4; once it goes below zero the fighter enters recovery.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    /// <summary>
    /// Recovery countdown started by a stagger. While it is positive, control is off and dist is
    /// not refreshed; its crossing below zero starts an escape.
    /// </summary>
    public float recomporresisttimer;
    public float resistenciacooldown;

    public float speed;
    public float rotspeed;
    public float dashspeed;
    /// <summary>
    /// Attack objects spawn at this object's transform position and rotation.
    /// </summary>
    public GameObject target;
    /// <summary>
    /// Origin and starting direction of the raycast fans used during the combo and dash phases.
    /// </summary>
    public Transform targetray;
    /// <summary>
    /// Ray length for the dash fan. The combo fan uses a fixed length of 1.
    /// </summary>
    public float raydist;
    /// <summary>
    /// Set to the length of the current attack. While it is positive, walking, facing the player
    /// and new attack decisions are blocked.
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
    public GameObject especialObjAnim;

    /// <summary>
    /// Knockback countdown. While it is positive, the fighter is pushed backward at movetobackforce
    /// per second; when it ends, EnemyAnimator's hit flags are cleared.
    /// </summary>
    public float movetoback;
    /// <summary>
    /// Index 0 is used for normal hits (KiBlastStun takes half of it) and index 1 for
    /// ImpulseEspecial, so this needs at least 2 entries.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    /// <summary>
    /// Set by a Fire trigger. While it is positive, the fighter does not turn toward the player, so
    /// the deflected heading holds.
    /// </summary>
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;

    /// <summary>
    /// Wind-up before an attack. It is loaded from atacipationactioncooldown[randomattack] and
    /// counts down, and the attack fires on the step it is found below zero.
    /// </summary>
    public float atacipationactiontime;
    /// <summary>
    /// Indexed by randomattack (0 to 3), so it needs at least 4 entries.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Latch that keeps the wind-up from being reloaded every step while the fighter stays in
    /// range. The attack coroutines and leaving range reset it to 0.
    /// </summary>
    public int wait;
    public float waitreturn;
    /// <summary>
    /// Post-decision pause in seconds. While it is positive, no walking or reaction choice happens.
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
    /// Super-armor countdown. While it is positive, invuneravel is held at 0 and KiBlastStun,
    /// ImpulsePunch and ImpulseKiblast do no damage.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;

    public bool destroyed;
    public GameObject destroyedObj;

    /// <summary>
    /// Distance to the player. It is frozen during recovery and forced to 0 once destroyed; distMin
    /// bounds melee range and distMax the close-range facing range.
    /// </summary>
    public float dist;
    public float distMax;
    public float distMin;

    /// <summary>
    /// 0 combo, 1 ki blast, 2 dash, 3 special. Random.Range(0, 4) with ints excludes 4.
    /// </summary>
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// Each ray in a fan turns fwd by another 5 degrees of yaw, so 11 rays sweep from 0 to 50
    /// degrees to one side of targetray.forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    public Vector3 InitialRotaion;

    /// <summary>
    /// Escape destination, set 50 units along the new heading chosen when recovery ends.
    /// </summary>
    public Vector3 poss;
    /// <summary>
    /// Wander destination that the fighter walks toward at turn rate rot; it is rerolled once the
    /// fighter comes within 10 units.
    /// </summary>
    public Vector3 pointtomove;
    public float disttopoint;

    public float rot;
    public Vector3 posplayer;

    public float newdist;
    /// <summary>
    /// Punchs shows entries 0 to 3 in turn, so this needs at least 4 objects.
    /// </summary>
    public GameObject[] punchseffects;
    public GameObject speedbody;

    /// <summary>
    /// Shared kill counter stored in PlayerPrefs under "InimigosMortos". It is reread every step
    /// and written back when this fighter enters a DeadZone.
    /// </summary>
    public int inimigosmortos;
    /// <summary>
    /// Per-burst hit guard. A damaging trigger sets it to 1, and each trigger call resets it to 0
    /// after 0.05 seconds, so overlapping hits in that window count once.
    /// </summary>
    public int hits;

    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Limits RockCrushHitImpact to one spawn per knockback; it is reset to 0 when movetoback ends.
    /// </summary>
    public int callrockcrush;

    public bool caindo;
    /// <summary>
    /// Only x is read as the target fall pitch; nothing in this class assigns x.
    /// </summary>
    public Vector3 caindoRotation;
    /// <summary>
    /// 0 means not yet chosen, 1 falls forward, 2 falls backward. Once set, it is never reassigned
    /// here, so the fall keeps one direction.
    /// </summary>
    public int caidoDirection;



    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine. It needs an object tagged "Player";
    /// otherwise reading .transform on the null lookup throws.
    /// </summary>
    public virtual IEnumerator Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player").transform;

        InitialRotaion = transform.eulerAngles;
        // Random.Range with ints gives a whole-degree yaw from 0 to 359.
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;

        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;

        randomattack = Random.Range(0, 4);
        // The first wander point lies within 15 units of the player on x and z, at the player's
        // height.
        pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));

        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

        // The fighter stays idle for 2 seconds after spawning.
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

    /// <summary>
    /// One decision pass per physics step. The order matters: falling first, then death, recovery,
    /// timer countdowns and attack phases, then knockback, movement, attack choice and facing.
    /// </summary>
    public virtual void FixedUpdate()
    {
        // owf is always true, so comparing destroyed with it below just tests destroyed.
        bool owf = true;

        // Timers go into slots 1 to 10 of EnemyAnimator.timers, with movetoback written to both 8
        // and 9. The component must exist and the array must hold at least 11 entries.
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

        // With control off, the attack and escape timers are cleared so no phase resumes later.
        // Jump back and recovery are left running.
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

        // Outside a fall, height is pinned to -1.53 every step so all translations stay on the
        // floor plane.
        if (caindo == false)
        {
            float a = -1.53F;
            Vector3 yy = transform.position;
            yy.y = a;
            transform.position = yy;
        }

        int zz = 0;
        // Clearing the quaternion's z and x parts every step removes tilt. While falling they are
        // kept, so the fall tilt set by the fall code below accumulates.
        Quaternion zzrot = transform.rotation;
        if (caindo == false) zzrot.z = zz;
        transform.rotation = zzrot;

        int xx = 0;
        Quaternion xxrot = transform.rotation;
        if (caindo == false) xxrot.x = xx;
        transform.rotation = xxrot;

        if (caindo == true)
        {
            control = false;

            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            // The fall direction is chosen on the first falling step. With no knockback running it
            // falls forward; otherwise, or once destroyed, it falls backward.
            if (movetoback == 0)
            {
                if (caidoDirection == 0)
                    caidoDirection = 1;

                if (caidoDirection == 1)
                {
                    // Each step closes a fraction of the pitch gap. With speed 4 and a 0.02 s step
                    // the factor is 0.04, so 4% of the remaining angle is covered.
                    float xeulerAngle = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = xeulerAngle;
                    transform.eulerAngles = fallAngles;
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }
            if (movetoback > 0 || destroyed == owf)
            {
                if (caidoDirection == 0)
                    caidoDirection = 2;

                if (caidoDirection == 2)
                {
                    // Holding movetoback at 1 keeps the knockback push further down running
                    // throughout a backward fall.
                    movetoback = 1;
                    float xeulerAngle = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = xeulerAngle;
                    transform.eulerAngles = fallAngles;


                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }

        // fwd is the first ray of the fan and is turned in place as the rays are cast.
        Vector3 fwd = targetray.forward;
        RaycastHit hit;

        // MenosVida runs every step while health stays at zero or below; here it is an empty hook.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }
        // A destroyed fighter only slides backward with its destroyed object shown, and dist is
        // zeroed so no range check passes.
        if (destroyed == true)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }

        // The new point lies within 50 units of the world origin, not of the player, at the
        // player's height.
        if (disttopoint < 10)
        {
            pointtomove = Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;
        }

        
        if (destroyed == false)
        {
            if (Player != null && recomporresisttimer == 0 && destroyed == false)
                dist = Vector3.Distance(myTransform.position, Player.position);

            // Example: with resistenciavalue 5, one ImpulsePunch leaves 1 and a second leaves -3,
            // which starts recovery, refills the meter and grants invulnerability.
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
            // The recovery timer has just crossed zero. The fighter picks a random heading and
            // escapes toward poss. poss is the point 50 units ahead along the new forward.
            if (recomporresisttimer < 0)
            {
                int rotYFinal = Random.Range(0, 360);
                Vector3 rotCurFinal = transform.eulerAngles;
                rotCurFinal.y = rotYFinal;
                transform.eulerAngles = rotCurFinal;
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


                //timers de cooldown

                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0)
                    inattacktimer = 0;

                //attacks
                if (invuneravel == 0 && combotimer > 0)
                {
                    combotimer -= Time.deltaTime;

                    // count makes only the first hit in the fan start an attack; it is 0 on
                    // reaching the forward move below.
                    int count = 0;

                    if (Player != null)
                        posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);


                    if (count == 0)
                        transform.Translate(Vector3.forward * Time.deltaTime * speed);

                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, fwd * 1, Color.yellow);
                        if (count == 0)
                        {
                            if (Physics.Raycast(targetray.position, fwd, out hit, 1, layermask))
                            {
                                StartCoroutine(Punchs());
                                count = 1;
                            }
                            fwd = stepAngle * fwd;
                        }
                    }

                    // With no ray hit but the player within 2 units, -0.1 makes the block below
                    // fire Punchs on this same step.
                    if (count == 0)
                    {
                        if (newdist < 2)
                        {
                            combotimer = -0.1f;
                            count = 1;
                        }
                    }
                }

                // Reached either by the near-player shortcut or when the charge time runs out, so
                // every charge ends in Punchs.
                if (combotimer < 0)
                {
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }

                //ki
                if (kiblasttimer > 0)
                    kiblasttimer -= Time.deltaTime;
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }

                // Dash charge: it works like the combo charge but moves at dashspeed, uses
                // raydist-long rays and ends in AttackPunch.
                if (invuneravel == 0 && dashtimer > 0)
                {
                    dasheffectobj.active = true;
                    dashtimer -= Time.deltaTime;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                    int count = 0;

                    if (Player != null)
                        posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);

                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, fwd * raydist, Color.green);
                        if (count == 0)
                        {
                            if (Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask))
                            {

                                StartCoroutine(AttackPunch());

                                count = 1;
                            }
                            fwd = stepAngle * fwd;
                        }
                    }

                    if (count == 0)
                    {
                        if (newdist < 2)
                        {
                            dashtimer = -0.1f;
                            count = 1;
                        }
                    }
                }

                // The dash ran out or the player is within 2 units: the power punch is thrown
                // anyway.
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

                //info
                if (rodaraocolidirTime > 0)
                    rodaraocolidirTime -= Time.deltaTime;
                if (rodaraocolidirTime < 0)
                    rodaraocolidirTime = 0;

                // While Berserker runs, invulnerability is cancelled every step so attack phases
                // keep going.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker < 0)
                    Berserker = 0;

                //estados do inimigo
                if (scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
                {
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    Quaternion targetRotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime);
                    scapetimer -= Time.deltaTime;
                }
                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }

                // Crossing 25 units from the origin on x or z cancels a jump back so it does not
                // carry the fighter further out.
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
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;


                //chute
                if (slide > 0)
                {
                    if (combotimer == 0 || dashtimer == 0)
                    {
                        // Speed scales with the remaining slide time: at slide 2 it moves 10 units
                        // per second, slowing as slide counts down.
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

            // When no attack is active, a pending negative wind-up and the wait latch are cleared
            // so a stale wind-up cannot fire.
            if (!atacando)
            {
                if (atacipationactiontime < 0 || wait > 0)
                {
                    atacipationactiontime = 0;
                    wait = 0;
                }

            }

            // Knockback runs even with control off, such as during recovery.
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
                callrockcrush = 0;
            }

            // During a knockback taken while invulnerable, one rock impact is spawned as a child
            // in the last 0.1 seconds of the push.
            if (callrockcrush == 0)
            {
                if (invuneravel > 0)
                {
                    if (movetoback > 0)
                    {
                        if (movetoback < 0.1f)
                        {
                            callrockcrush = callrockcrush + 1;
                            GameObject rockimpact = Instantiate(RockCrushHitImpact, transform.position, transform.rotation) as GameObject;
                            rockimpact.transform.parent = transform;
                        }
                    }
                }
            }

            if (control == true)
            {
                if (antecipationaction == 0)
                {
                    // Close-range modes walk toward the wander point only while farther than
                    // distMin from the player.
                    if (randomattack == 0 || randomattack == 1)
                    {
                        //movimento
                        if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
                        {
                            transform.Translate(Vector3.forward * speed * Time.deltaTime);

                            Quaternion targetRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rot * Time.deltaTime);
                        }
                    }

                    // Ranged modes react once they are inside distMin and every timer is idle:
                    // Random.Range(0, 3) gives 0 escape, 1 jump back or 2 combo, each followed by
                    // a 2-second pause.
                    if (randomattack == 2 || randomattack == 3)
                    {
                        int go = 0;
                        if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && go == 0)
                        {
                            int randomstate = Random.Range(0, 3);
                            Debug.Log(randomstate);
                            if (randomstate == 0)
                            {
                                scapetimer = scapecooldown;
                                antecipationaction = 2;
                            }
                            if (randomstate == 1)
                            {
                                jumpbacktimer = jumpbackcooldown;
                                antecipationaction = 2;
                            }
                            if (randomstate == 2)
                            {
                                antecipationaction = 2;
                                atacando = true;
                                Combo();
                            }
                            go = go + 1;
                            Debug.Log(go);

                        }

                        if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                        {
                            transform.Translate(Vector3.forward * speed * Time.deltaTime);

                            Quaternion targetRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rot * Time.deltaTime);
                        }
                    }
                }
            }

            // Attack decision. Close modes start a wind-up within distMin and ranged modes between
            // 15 and 20 units; leaving that band clears wait and atacando.
            if (control == true)
            {
                if (invuneravel == 0 && scapetimer == 0)
                {
                    //ataques do kuririn
                    if (atacipationactiontime == 0)
                    {
                        if (randomattack == 0 || randomattack == 1)
                        {
                            if (dist <= distMin)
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

                    if (atacipationactiontime == 0)
                    {
                        if (randomattack == 2 || randomattack == 3)
                        {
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
                        }
                    }

                    // The wind-up has just passed zero. The mode's attack starts only if every
                    // action timer is idle.
                    if (atacando == true && atacipationactiontime < 0 && inattacktimer == 0)
                    {
                        if (randomattack == 0)
                            if (kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
                                Combo();


                      

                        if (randomattack == 1)
                            if (combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
                                StartCoroutine(Kiblast());


                    

                        if (randomattack == 2)
                            if (combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
                                StartCoroutine(Dash());


                        

                        if (randomattack == 3)
                            if (combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
                                StartCoroutine(Especial());


                    
                        // Reset even if a busy timer blocked the attack, so with wait still set no
                        // new wind-up is loaded until something clears wait.
                        atacipationactiontime = 0;

                    }

                }


                if (atacipationactiontime > 0)
                    atacipationactiontime -= Time.deltaTime;


            }
            // Facing: close modes turn toward the player within distMax and ranged modes within
            // 20, at rotspeed.
            if (control == true)
            {
                //rotacao e distancia
                if (randomattack == 0 || randomattack == 1)
                {
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
                    {
                        if (Player != null)
                        {
                            Quaternion targetRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
                        }
                    }
                }

                if (randomattack == 2 || randomattack == 3)
                {
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
                    {
                        if (Player != null)
                        {
                            Quaternion targetRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
                        }
                    }
                }


                // Keeps facing the player while a wind-up counts down with atacando cleared.
                if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && atacipationactiontime > 0)
                {
                    if (Player != null)
                    {
                        Quaternion targetRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);

                    }
                }
            }
        }
    }

    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine; its final wait lets hits clear 0.05
    /// seconds after each contact.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        if (colliderTrigger.gameObject.tag == "DeadZone")
        {
            // caindo keeps a second entry from counting the defeat twice. The fighter falls and
            // is destroyed after 1 second.
            if (caindo == false)
            {
                hits = hits + 1;
                inimigosmortos = inimigosmortos + 1;
                // The updated total is saved right away; FixedUpdate on any fighter reads it back
                // every step.
                PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
                caindo = true;
                Destroy(this.gameObject, 1);
            }
          
        }

        // A Fire contact turns the fighter to a random yaw within 50 degrees of the heading toward
        // the world origin. Example: for a yaw of 90 it picks between 40 and 140.
        if (rodaraocolidirTime == 0)
        {
            if (colliderTrigger.tag == "Fire")
            {      
                rodaraocolidirTime = rodaraocolidirCooldown;
                
                Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
                transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
            }
        }

        // KiBlastStun ignores invulnerability. It costs only 1 resistance and gives half the
        // normal knockback.
        if (Berserker == 0 && scapetimer == 0 && hits == 0)
        {
            if (colliderTrigger.gameObject.name == "KiBlastStun")
            {
                resistencia--;
                hits++;
                movetoback = movetobackcooldown[0]/2;
            }

        }

        if (invuneravel == 0)
        {
            // The heaviest normal hit: 1 health, 4 resistance, full knockback and ground smoke
            // parented to the fighter.
            if (colliderTrigger.gameObject.name == "ImpulsePunch")
            {
                if (Berserker == 0 && scapetimer == 0 && hits == 0)
                {

                    control = false;
                    vida--;
                    hits++;
                    GetComponent<EnemyAnimator>().hit1 = true;
                    control = true;
                    resistencia = resistencia - 4;

                    movetoback = movetobackcooldown[0];

                    GameObject slidesmoke = Instantiate(groundSmokeSlide, transform.position, transform.rotation) as GameObject;
                    slidesmoke.transform.parent = transform;

                }
            }

            if (colliderTrigger.gameObject.name == "ImpulseKiblast")
            {
                if (Berserker == 0 && scapetimer == 0 && hits == 0)
                {
                    resistencia--;
                    vida--;
                    hits++;
                    GetComponent<EnemyAnimator>().hit = true;
                    movetoback = movetobackcooldown[0];
                }
            }

            // ImpulseEspecial is not blocked by Berserker or escape. It cancels every running
            // action and the armor, then applies index 1 knockback.
            if (hits == 0)
            {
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
                    resistencia = resistencia - 4;
                    vida--;
                    hits++;
                    GetComponent<EnemyAnimator>().hitImpact = true;
                    movetoback = movetobackcooldown[1];
                }
            }
        }

        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }

    /// <summary>
    /// Starts a combo charge. inattacktimer matches its length, so walking and new decisions wait
    /// until it ends.
    /// </summary>
    public virtual void Combo()
    {
        antecipationaction = 2;
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// Zeroing combotimer first stops the charge from calling this again. The four punches then
    /// play over about 0.8 seconds.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        GetComponent<EnemyAnimator>().combo = true;
        int randanim = 0;

        if (control == true && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;


        }

        // Each punch effect is shown after 0.1 seconds and hidden 0.1 seconds later, so each punch
        // takes 0.2 seconds.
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


        // After the punches, the next mode is rolled, and atacando and the wait latch clear 0.5
        // seconds later.
        speedbody.active = true;
        randomattack = Random.Range(0, 4);

        yield return new WaitForSeconds(0.5f);
        atacando = false;

        GetComponent<EnemyAnimator>().combo = false;
        wait = 0;
    }

    /// <summary>
    /// Blocks other actions for kiblastcooldown, then fires the blast from target only if control
    /// is on and the fighter is not invulnerable at that moment.
    /// </summary>
    public virtual IEnumerator Kiblast()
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
    /// Shows the charge object and grants Berserker armor, then releases especialObj from target
    /// after 1 second under the same control and invulnerability check.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimator>().especial = true;
        especialObjAnim.active = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;

        yield return new WaitForSeconds(1f);

        if (control == true && invuneravel == 0)
            Instantiate(especialObj, target.transform.position, target.transform.rotation);

        especialObjAnim.active = false;

        randomattack = Random.Range(0, 4);

        GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// A one-second wind-up, then the dash charge and armor start. The next mode is rolled by
    /// AttackPunch when the dash ends.
    /// </summary>
    public virtual IEnumerator Dash()
    {
        antecipationaction = antecipationactioncooldown + 1;
        yield return new WaitForSeconds(1f);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Ends the dash phase at once by zeroing dashtimer, holds the power-punch animation for 0.5
    /// seconds, then clears the attack state and rolls the next mode.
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

        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;

        randomattack = Random.Range(0, 4);
    }

    /// <summary>
    /// Empty hook, called every physics step while vida is zero or below.
    /// </summary>
    public virtual void MenosVida()
    {
    }

    /// <summary>
    /// Empty; nothing in this class calls it.
    /// </summary>
    public virtual void Main() { }
}
