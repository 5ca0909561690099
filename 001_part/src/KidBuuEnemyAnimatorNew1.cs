/*
 * Runs one enemy's movement, stagger, hit reactions and four attack patterns, driven almost
 * entirely by countdown timers in FixedUpdate. Start picks a random facing, a wander point and an
 * attack pattern (randomattack 0 to 3), then keeps control off for 2 seconds. Each physics step
 * counts timers down and then chooses between walking toward pointtomove, turning to face Player,
 * and starting a wind-up once dist falls in the pattern's range; when the wind-up goes negative,
 * the attack is launched through Combo, Kiblast, Dash or Especial. Those methods set timers and
 * flags that later FixedUpdate steps consume, and Punchs, Kiblast, Especial and AttackPunch each
 * roll a new randomattack when they finish. OnTriggerEnter lowers vida and resistencia and sets
 * movetoback knockback; resistencia below zero starts a stagger that ends in an escape dash, and
 * vida at or below zero marks the enemy destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KidBuuEnemyAnimatorNew1 : MonoBehaviour
{
    /// <summary>
    /// While false, FixedUpdate zeroes the attack timers each step and skips countdowns, movement,
    /// wind-up and facing. It is set false by a stagger, a fall, destruction or an ImpulsePunch
    /// hit, and during the first 2 seconds after Start.
    /// </summary>
    public bool control;
    public bool atacando;
    /// <summary>
    /// Reduced by one for each counted ImpulsePunch, ImpulseKiblast or ImpulseEspecial hit; at zero
    /// or below, FixedUpdate sets destroyed.
    /// </summary>
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Seconds left of the post-stagger window. While it is above zero, each step clears atacando,
    /// the combo and dash approaches and the wind-up are skipped, and the three Impulse hits are
    /// ignored.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Pool that hits subtract from; when it drops strictly below zero, a stagger of
    /// resistenciacooldown seconds starts and the pool is refilled from resistenciavalue.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    /// <summary>
    /// Stagger countdown. Above zero it forces control off and freezes dist; the single step on
    /// which it goes negative runs the escape-dash setup.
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
    public GameObject especialObjAnim;
    public float movetoback;
    /// <summary>
    /// Knockback durations for movetoback: index 0 is used for ImpulsePunch and ImpulseKiblast
    /// (half of it for KiBlastStun), and index 1 for ImpulseEspecial, so at least two entries are
    /// needed.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    public float atacipationactiontime;
    /// <summary>
    /// Wind-up durations indexed by randomattack, so the array needs at least four entries.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Set to 1 once a wind-up has been armed, so the wind-up is not armed again until an attack or
    /// leaving the range resets it to 0.
    /// </summary>
    public int wait;
    public float waitreturn;
    /// <summary>
    /// Seconds during which the movement block and the wind-up block are skipped after Kiblast,
    /// Especial, Dash or AttackPunch starts.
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
    public float dist;
    public float distMax;
    public float distMin;
    /// <summary>
    /// Selects the pattern: 0 combo, 1 ki blast, 2 dash, 3 especial. Patterns 0 and 1 engage inside
    /// distMin; patterns 2 and 3 wind up in the 15 to 20 ring and react to a close player with a
    /// random evade or combo.
    /// </summary>
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// Each of the 11 rays in a sweep is turned 5 degrees about the up axis from the previous one,
    /// so a sweep covers 0 to 50 degrees to one side of targetray.forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    public Vector3 InitialRotaion;
    public Vector3 poss;
    public Vector3 pointtomove;
    public float disttopoint;
    public float rot;
    public Vector3 posplayer;
    public float newdist;
    public GameObject[] punchseffects;
    public GameObject speedbody;
    public int inimigosmortos;
    public int hits;
    /// <summary>
    /// Set by the DeadZone trigger. It turns off the ground pin and the upright correction, keeps
    /// control off and runs the tipping fall below.
    /// </summary>
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// 0 until a fall begins, then latched to 1 for a forward fall or 2 for a backward fall by
    /// whichever branch first sees 0.
    /// </summary>
    public int caidoDirection;

    public virtual IEnumerator Start()
    {
        // If no object carries the Player tag, the lookup returns null and the .transform access
        // throws.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);
        // First wander target, a random point within 15 units of the player on x and z, at the
        // player's height.
        pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        control = false;
        // Keeps the enemy passive for its first 2 seconds; FixedUpdate zeroes the attack timers
        // during this time.
        yield return new WaitForSeconds(2.0f);
        control = true;
    }

    public virtual void FixedUpdate()
    {
        // Publishes timers to EnemyAnimator every step, so its timers array needs at least 11
        // entries; indices 8 and 9 both receive movetoback.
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

        // Clearing the attack timers here keeps an interrupted attack from resuming when control
        // comes back.
        if (control == false)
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

        if (caindo == false)
        {
            // Pins the height to a fixed ground level every step except while falling, so the fall
            // can leave the ground.
            Vector3 groundPosition = transform.position;
            groundPosition.y = -1.53f;
            transform.position = groundPosition;
        }

        // Zeroes the quaternion's z and then x components in two passes, reading the rotation back
        // from the transform in between; this keeps the enemy upright except while falling.
        Quaternion uprightRotation = transform.rotation;
        if (caindo == false) uprightRotation.z = 0;
        transform.rotation = uprightRotation;
        uprightRotation = transform.rotation;
        if (caindo == false) uprightRotation.x = 0;
        transform.rotation = uprightRotation;

        if (caindo)
        {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;

            // Fall direction depends on the state when the fall starts: no knockback in progress
            // gives a forward fall, while knockback or destruction gives a backward fall.
            if (movetoback == 0)
            {
                if (caidoDirection == 0)
                {
                    caidoDirection = 1;
                }

                if (caidoDirection == 1)
                {
                    // Eases pitch toward caindoRotation.x at half the move speed while the body
                    // slides forward.
                    float fallAngle = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    Vector3 fallRotation = transform.eulerAngles;
                    fallRotation.x = fallAngle;
                    transform.eulerAngles = fallRotation;
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }

            if (movetoback > 0 || destroyed == true)
            {
                if (caidoDirection == 0)
                {
                    caidoDirection = 2;
                }

                if (caidoDirection == 2)
                {
                    // Holding movetoback at 1 keeps it positive, so the knockback block below
                    // keeps pushing the body backward for the whole fall.
                    movetoback = 1;
                    float fallAngle = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    Vector3 fallRotation = transform.eulerAngles;
                    fallRotation.x = fallAngle;
                    transform.eulerAngles = fallRotation;
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }

        // Starting direction for the ray sweeps. The combo and dash sweeps both rotate this same
        // variable within a step.
        Vector3 fwd = targetray.forward;
        RaycastHit rayhit = new RaycastHit();

        // MenosVida is called on every step while vida is at or below zero, not only once.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }

        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            // Destroyed enemies drift backward at movetobackforce, and dist is held at 0 so no
            // range check fires.
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }

        // Picks a new wander point once within 10 units of the current one. insideUnitSphere times
        // 50 gives a point up to 50 units from the world origin, not from the enemy, with its
        // height set to the player's.
        if (disttopoint < 10)
        {
            pointtomove = Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;
        }

        if (destroyed == false)
        {
            // dist is refreshed only outside a stagger, so during a stagger it keeps its last
            // value.
            if (Player != null && recomporresisttimer == 0)
            {
                if(destroyed == false)
                {
                    dist = Vector3.Distance(myTransform.position, Player.position);
                }
            }

            // Example: with resistenciavalue 5, one ImpulsePunch (minus 4) leaves 1 and a second
            // leaves -3, which starts the stagger, refills to 5 and opens the invulnerable window.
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

            // The step the stagger timer goes negative ends the stagger. The enemy faces a random
            // direction and starts an escape dash. poss is later used as a target point, so it
            // lies 50 units from the enemy along the new facing.
            if (recomporresisttimer < 0)
            {
                int randomrot = Random.Range(0, 360);
                Vector3 rotation = transform.eulerAngles;
                rotation.y = randomrot;
                transform.eulerAngles = rotation;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }

            // While invulnerable, atacando is cleared every step, which also lets the wind-up
            // reset below run.
            if (invuneravel > 0)
            {

                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            if (invuneravel <= 0)
            {
                invuneravel = 0;
            }


            // Each countdown below follows one pattern: decrement while positive, then on the
            // single step the value goes negative, run the end-of-phase action and clamp it to 0.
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

                if (invuneravel == 0)
                {
                    // Combo approach: move forward at speed and sweep 11 one-unit rays. The first
                    // ray that hits layermask starts Punchs, which sets combotimer to 0 before its
                    // first yield, so the end branch below does not fire a second time.
                    if (combotimer > 0)
                    {

                        combotimer -= Time.deltaTime;

                        int stop = 0;

                        if (Player != null)
                        {
                            posplayer = Player.position;
                        }

                        newdist = Vector3.Distance(transform.position, posplayer);

                        if (stop == 0)
                        {
                            transform.Translate(Vector3.forward * Time.deltaTime * speed);
                        }

                        for (int r = 0; r < 11; r++)
                        {
                            Debug.DrawRay(targetray.position, fwd * 1, Color.yellow);

                            if (stop == 0)
                            {
                                if (Physics.Raycast(targetray.position, fwd, out rayhit, 1, layermask))
                                {

                                    StartCoroutine(Punchs());
                                    stop = 1;
                                }

                                fwd = stepAngle * fwd;
                            }
                        }

                        // Within 2 units of the player with no ray hit, forcing combotimer to -0.1
                        // makes the end branch below fire Punchs on this same step.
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

                // Reached when the combo approach runs out of time or is forced negative; the
                // punches then play wherever the enemy stands.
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

                // The end of the ki-blast window is what clears atacando for pattern 1.
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }

                if (invuneravel == 0)
                {
                    // Dash approach: same scheme as the combo but at dashspeed with rays of length
                    // raydist; a hit starts AttackPunch, which zeroes dashtimer at once.
                    if (dashtimer > 0)
                    {
                        dasheffectobj.active = true;
                        dashtimer -= Time.deltaTime;
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                        int stop = 0;

                        if (Player != null)
                        {
                            posplayer = Player.position;
                        }

                        newdist = Vector3.Distance(transform.position, posplayer);


                        for (int r = 0; r < 11; r++)
                        {
                            Debug.DrawRay(targetray.position, fwd * raydist, Color.green);

                            if (stop == 0)
                            {
                                if (Physics.Raycast(targetray.position, fwd, out rayhit, raydist, layermask))
                                {
                                    StartCoroutine(AttackPunch());
                                    stop = 1;
                                }
                            }

                            fwd = stepAngle * fwd;
                        }

                        // Closing within 2 units forces dashtimer negative so the end branch below
                        // fires AttackPunch on this step.
                        if (stop == 0)
                        {
                            if (newdist < 2)
                            {
                                dashtimer = -0.1f;
                                stop = 1;
                            }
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

                // Set by a Fire trigger; while positive, the enemy does not turn toward the
                // player, so the random turn from the trigger holds.
                if (rodaraocolidirTime > 0)
                {

                    rodaraocolidirTime -= Time.deltaTime;
                }

                if (rodaraocolidirTime < 0)
                {
                    rodaraocolidirTime = 0;
                }

                // While positive, invuneravel is forced to 0, and OnTriggerEnter ignores
                // KiBlastStun, ImpulsePunch and ImpulseKiblast; ImpulseEspecial still lands and
                // clears it.
                if (Berserker > 0)
                {

                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0)
                {
                    Berserker = 0;
                }

                // The escape dash runs only while no other attack or jump-back timer is active. It
                // steers toward poss, which is assigned only when a stagger ends, so an escape
                // started elsewhere heads for whatever poss last held.
                if (scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
                {
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    Quaternion hitrot = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, hitrot, Time.deltaTime);
                    scapetimer -= Time.deltaTime;
                }

                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;

                }

                // Leaving the square from -25 to 25 on x or z cancels a jump-back, so the retreat
                // does not carry the enemy further out.
                if(transform.position.x > 25)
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

                if (jumpbacktimer <= 0)
                {
                    jumpbacktimer = 0;
                }

                if (slide > 0)
                {
                    // This is true unless both the combo and the dash timers are running.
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

            // ATACK PATTERNS

            if (atacando == false)
            {
                // When not attacking, a wind-up that has run out is cleared here along with wait,
                // so a negative wind-up launches an attack only while atacando is true.
                if (atacipationactiontime <= 0 && wait > 0)
                {
                    atacipationactiontime = 0;
                    wait = 0;
                }

                if(atacipationactiontime <= 0)
                {
                    atacipationactiontime = 0;
                }
            }

            // Knockback runs regardless of control: the body slides backward at movetobackforce
            // until the timer expires.
            if (movetoback > 0)
            {
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }

            // The end of knockback is what clears EnemyAnimator's hit flags.
            if (movetoback < 0)
            {
                movetoback = 0;
                GetComponent<EnemyAnimator>().hit = false;
                GetComponent<EnemyAnimator>().hit1 = false;
                GetComponent<EnemyAnimator>().hitImpact = false;
            }



            if (control == true && antecipationaction == 0)
            {

                // Patterns 0 and 1 walk toward the wander point, not the player, whenever the
                // player is farther than distMin and nothing else is active.
                if (randomattack == 0 || randomattack == 1)
                {
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
                    {

                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion hitrot = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, hitrot, rot * Time.deltaTime);

                    }
                }

                if (randomattack == 2 || randomattack == 3)
                {

                    // Patterns 2 and 3 react to a close player with one random pick: 0 starts an
                    // escape dash, 1 a jump-back, 2 a combo. Random.Range with ints excludes 3,
                    // and rd starts at 0, so the pick runs once per step.
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0)
                    {
                        int rd = 0;

                        if (rd == 0)
                        {
                            int rand = Random.Range(0, 3);
                            Debug.Log(rand);

                            if (rand == 0)
                            {
                                scapetimer = scapecooldown;
                            }

                            if (rand == 1)
                            {
                                jumpbacktimer = jumpbackcooldown;
                            }

                            if (rand == 2)
                            {
                                // Setting atacando here stops the walk block just below from also
                                // moving the enemy on this step.
                                atacando = true;
                                Combo();
                            }

                            rd++;
                            Debug.Log(rd);
                        }
                    }

                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                    {

                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion hitrot = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, hitrot, rot * Time.deltaTime);

                    }
                }
            }


            if (control == true && antecipationaction == 0)
            {
                if (invuneravel == 0 && scapetimer == 0)
                {
                    if (atacipationactiontime == 0)
                    {
                        // Patterns 0 and 1 arm the wind-up once the player is inside distMin.
                        // Example: with atacipationactioncooldown[0] at 0.5, the wind-up counts
                        // down for about 0.5 s, goes slightly negative, and on the next step the
                        // launch block below calls Combo.
                        if (randomattack == 0 || randomattack == 1)
                        {
                            if (dist < distMin)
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

                            // Patterns 2 and 3 arm their wind-up only while the player is more
                            // than 15 but less than 20 units away; outside that ring wait and
                            // atacando are cleared.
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
                    // Launches the chosen attack only if no other attack, jump-back or escape
                    // timer is running. The wind-up is zeroed either way, so a blocked launch is
                    // dropped rather than retried.
                    if (atacando == true)
                    {
                        if (atacipationactiontime < 0)
                        {
                            if (randomattack == 0)
                            {
                                if (kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
                                {
                                    Combo();
                                }
                            }

                            if (randomattack == 1)
                            {
                                if (combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
                                {
                                    StartCoroutine(Kiblast());
                                }
                            }

                            if (randomattack == 2)
                            {
                                if (combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
                                {
                                    StartCoroutine(Dash());
                                }
                            }

                            if (randomattack == 3)
                            {
                                if (combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
                                {
                                    StartCoroutine(Especial());
                                }
                            }
                            atacipationactiontime = 0;
                        }
                    }
                }

                // The countdown runs after the launch check, so a wind-up that turns negative here
                // launches on the following step.
                if (atacipationactiontime > 0)
                {
                    atacipationactiontime -= Time.deltaTime;
                }

            }

            if (control == true)
            {
                if (randomattack == 0 || randomattack == 1)
                {
                    // Turns toward the player inside distMax for patterns 0 and 1, or inside 20
                    // units for patterns 2 and 3, but not during combo, dash, escape or stagger
                    // recovery, which steer by their own heading.
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0)
                    {
                        if (dist < distMax)
                        {

                            if (Player != null)
                            {
                                Quaternion hitrot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                                transform.rotation = Quaternion.Slerp(myTransform.rotation, hitrot, rotspeed * Time.deltaTime);
                            }
                        }
                    }
                }

                if (randomattack == 2 || randomattack == 3)
                {
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0)
                    {
                        if (dist < 20)
                        {

                            if (Player != null)
                            {
                                Quaternion hitrot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                                transform.rotation = Quaternion.Slerp(myTransform.rotation, hitrot, rotspeed * Time.deltaTime);
                            }
                        }
                    }
                }

                // Also tracks the player while a wind-up is counting after atacando has been
                // cleared.
                if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 )
                {

                    if(atacipationactiontime > 0 )
                    {
                        if (Player != null)
                        {
                            Quaternion hitrot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, hitrot, rotspeed * Time.deltaTime);
                        }
                    }
                    
                }

            }
        }
    }

    /// <summary>
    /// A coroutine so a hit can pause before applying its effects. hits stops several triggers in a
    /// short window from all counting. The call that counted it resets it only at the end, 0.05 s
    /// later, or about 1.05 s later for ImpulsePunch.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Recording hits here lets only the call that raised hits reset it, so overlapping trigger
        // calls do not clear each other's lockout.
        int hitsAtStart = hits;

        // The fall starts once, guarded by caindo. The enemy tally is stored under InimigosMortos
        // and the object is destroyed 1 second later.
        if(colliderTrigger.gameObject.tag == "DeadZone")
        {
            if (caindo == false)
            {
                hits++;
                inimigosmortos++;
                PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
                caindo = true;
                Destroy(this.gameObject, 1);
            }
        }

        if (rodaraocolidirTime == 0)
        {
            // Fire sends the enemy off at a random yaw within 50 degrees of the direction from the
            // enemy toward the world origin, and starts rodaraocolidirTime so facing the player
            // does not undo the turn.
            if (colliderTrigger.tag == "Fire")
            {
                rodaraocolidirTime = rodaraocolidirCooldown;
                Quaternion hitrot = Quaternion.LookRotation( - transform.position, colliderTrigger.transform.position);
                transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
            }
        }

        if (Berserker == 0 && scapetimer == 0 && hits == 0)
        {
            // KiBlastStun does not depend on invuneravel; it costs 1 resistencia and gives half
            // the ImpulsePunch knockback.
            if (colliderTrigger.gameObject.name == "KiBlastStun")
            {
                resistencia -= 1;
                hits++;
                movetoback = movetobackcooldown[0] / 2;
            }
        }

        if (invuneravel == 0)
        {

            if (Berserker == 0 && scapetimer == 0 &&  hits == 0)
            {
                if (colliderTrigger.gameObject.name == "ImpulsePunch")
                {
                    // Control stays off for 1 second; the resistencia loss and knockback are
                    // applied only after that wait.
                    control = false;
                    vida -= 1;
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
                if (colliderTrigger.gameObject.name == "ImpulseKiblast")
                {
                    resistencia -= 1;
                    vida -= 1;
                    hits++;
                    GetComponent<EnemyAnimator>().hit = true;
                    movetoback = movetobackcooldown[0];
                }
            }

            if (hits == 0)
            {
                // ImpulseEspecial is the only hit that ignores Berserker and scapetimer. It
                // cancels every running attack timer and the Berserker window, and uses the longer
                // knockback at index 1.
                if (colliderTrigger.gameObject.name == "ImpulseEspecial")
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
                    hits++;
                    GetComponent<EnemyAnimator>().hitImpact = true;
                    movetoback = movetobackcooldown[1];
                }
            }


        }

        // The short wait keeps hits nonzero, so other triggers in this window are not counted.
        yield return new WaitForSeconds(0.05f);
        if (hits > hitsAtStart) hits = 0;
            
    }

    /// <summary>
    /// inattacktimer is set to the full combo time, which blocks arming a new wind-up and the walk
    /// blocks until the approach is over.
    /// </summary>
    public virtual void Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    public virtual IEnumerator Punchs()
    {
        // Zeroed before the first yield, so it takes effect on the call that started this
        // coroutine and stops the combo approach at once.
        combotimer = 0;
        GetComponent<EnemyAnimator>().combo = true;
         int randanim = 0;

        if (control == true)
        {
            if(invuneravel == 0)
            {
                // The combo object is spawned only if control is on and the enemy is not
                // invulnerable, and it is parented to the enemy so it moves with it.
                GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
                combo.transform.parent = transform;
            }

           
        }


        // Four punches, each showing punchseffects[r] after 0.1 s and hiding it 0.1 s later, 0.8 s
        // in all; punchseffects needs at least four entries.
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

        // The new pattern is chosen at once, but atacando, the combo flag and wait are cleared
        // only after a further 0.5 s.
        speedbody.active = true;
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
       
        atacando = false;
        GetComponent<EnemyAnimator>().combo = false;
        wait = 0;
    }

    public virtual IEnumerator Kiblast()
    {
        // Blocks movement and wind-up for antecipationactioncooldown seconds; kiblasttimer
        // expiring in FixedUpdate is what clears atacando.
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);

        // The blast is spawned only after kiblastcooldown seconds, and only if control is on and
        // the enemy is not invulnerable at that moment.
        if (control == true)
        {
            if (invuneravel == 0)
            {
                GameObject kiblast = (GameObject)Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            }


        }

        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    public virtual IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimator>().especial = true;
        especialObjAnim.active = true;
        // Berserker makes the enemy immune to the lighter hits for Berserkercooldown seconds while
        // the special charges.
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);

        if (control == true)
        {
            if (invuneravel == 0)
            {
                // The special spawns 1 second after starting, under the same control and
                // invulnerability check as the other attacks.
                GameObject especial = (GameObject)Instantiate(especialObj, target.transform.position, target.transform.rotation);
            }
        }
        especialObjAnim.active = false;
        randomattack = Random.Range(0, 4);
        GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }

    public virtual IEnumerator Dash()
    {
        antecipationaction = antecipationactioncooldown;
        // The dash approach begins only after this 1 second pause, when dashtimer is set and
        // FixedUpdate starts moving the enemy at dashspeed.
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    public virtual IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        // Zeroing dashtimer at once stops the dash approach and keeps its end branch from calling
        // this coroutine again.
        dashtimer = 0;
        GetComponent<EnemyAnimator>().powerPunch = true;
        if (control == true)
        {
            if (invuneravel == 0)
            {
                GameObject dashgameobj = (GameObject)Instantiate(dashObj, target.transform.position, target.transform.rotation);
            }
        }

        // After 0.5 s the attack state is cleared, the dash effect is hidden and a new pattern is
        // chosen.
        yield return new WaitForSeconds(.5f);
        GetComponent<EnemyAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);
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
}
