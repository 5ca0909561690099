/*
 * Runs one enemy fighter as a state machine of float countdown timers, stepped in FixedUpdate.
 * Each timer is loaded from its cooldown and reduced by Time.deltaTime, and the step it first goes
 * negative starts a follow-up and resets it to zero. Every step copies the timers to
 * EnemyAnimator, pins the body to a fixed height, and handles falling, death, stagger recovery and
 * the countdowns before the AI picks where to walk, when to wind up an attack and where to face.
 * randomattack (0 to 3) picks the attack family, and Punchs, Kiblast, Especial and AttackPunch
 * each pick it again when they finish. OnTriggerEnter applies damage and knockback from named hit
 * colliders and keeps the fall-off count in PlayerPrefs "InimigosMortos".
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class TenShinHanEnemyAnimatorNew1 : MonoBehaviour
{

    //CONTROLADOR GLOBAL DE COMPORTAMENTO
    public bool control;
    /// <summary>
    /// True from the start of a wind-up until the attack ends. Most walking and attack-choosing
    /// branches need it false, and invulnerability, the timer ends and the attack coroutines clear
    /// it.
    /// </summary>
    public bool atacando;
    /// <summary>
    /// Hit points. ImpulsePunch, ImpulseKiblast and ImpulseEspecial each take one, and FixedUpdate
    /// sets destroyed once this reaches zero or below.
    /// </summary>
    public int vida;

    /// <summary>
    /// Looked up by tag in Start. Several branches check it for null before reading its position.
    /// </summary>
    public Transform Player;
    /// <summary>
    /// Reassigned to transform at every physics step.
    /// </summary>
    public Transform myTransform;
    public Animator anim;

    /// <summary>
    /// Invulnerability countdown, loaded from invunecooldown when resistance breaks. While it is
    /// positive atacando is cleared, and attacks, walking and facing wait for it to be exactly
    /// zero.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;

    //RESISTENCIA
    public int resistencia;
    /// <summary>
    /// Full resistance, restored after a break. A break starts only when resistencia goes below
    /// zero: with a value of 4, an ImpulsePunch (minus 4) leaves 0 and nothing happens, and the
    /// next KiBlastStun takes it to -1 and starts the stagger.
    /// </summary>
    public int resistenciavalue;
    /// <summary>
    /// Stagger countdown. While positive, control stays off and dist is not updated. The step it
    /// crosses below zero, the recovery block turns the fighter and starts an escape.
    /// </summary>
    public float recomporresisttimer;
    public float resistenciacooldown;

    /// <summary>
    /// Walking speed, also used for the combo advance, the jump back and the fall movement.
    /// </summary>
    public float speed;
    /// <summary>
    /// Slerp rate used when turning to face the player.
    /// </summary>
    public float rotspeed;
    /// <summary>
    /// Speed of the dash and of the escape run.
    /// </summary>
    public float dashspeed;
    /// <summary>
    /// Its transform is the spawn point for the combo, ki blast, special and dash objects.
    /// </summary>
    public GameObject target;
    /// <summary>
    /// Origin and starting direction of the fan of hit-detection rays.
    /// </summary>
    public Transform targetray;
    /// <summary>
    /// Ray length during a dash. The combo rays use a fixed length of 1.
    /// </summary>
    public float raydist;
    /// <summary>
    /// Set to the length of the current attack, so walking and facing the player wait until that
    /// attack is over.
    /// </summary>
    public float inattacktimer;

    //COMBO E DASH E ESPECIAL
    public float combotimer;
    /// <summary>
    /// How long the combo advance runs. The fighter walks forward until a ray hits, the player is
    /// within 2 units, or this runs out.
    /// </summary>
    public float combocooldown;
    /// <summary>
    /// Instantiated by Punchs and parented to the fighter, so it moves with it.
    /// </summary>
    public GameObject comboObj;
    public float dashtimer;
    public float dashcooldown;
    public GameObject dashObj;
    /// <summary>
    /// Dash trail, shown while dashing or escaping and hidden when those end or a special hit
    /// lands.
    /// </summary>
    public GameObject dasheffectobj;
    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;

    //KIBLAST
    public float kiblasttimer;
    /// <summary>
    /// Used both as the delay before the blast spawns and as the lockout on other actions.
    /// </summary>
    public float kiblastcooldown;
    public GameObject kiblastObj;

    //MOVER E RODAR AO COLIDIR
    public float movetoback;
    /// <summary>
    /// Knockback durations. Index 0 is for punch and ki blast hits (half of it for KiBlastStun),
    /// and index 1 is for the special hit, so at least two entries are needed.
    /// </summary>
    public float[] movetobackcooldown;
    /// <summary>
    /// Backward speed during knockback and during the death slide.
    /// </summary>
    public float movetobackforce;
    /// <summary>
    /// After a "Fire" trigger turns the fighter, this counts down from rodaraocolidirCooldown.
    /// Facing the player and further Fire turns wait until it is zero.
    /// </summary>
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    /// <summary>
    /// Wind-up countdown. It is loaded when the player is in range, and the chosen attack fires on
    /// the step after it goes negative.
    /// </summary>
    public float atacipationactiontime;
    /// <summary>
    /// Indexed by randomattack, so at least four entries are needed.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Set to 1 once a wind-up has started, so later steps in range don't reload the wind-up.
    /// Cleared when out of range or when an attack finishes.
    /// </summary>
    public int wait;

    public float waitreturn;

    /// <summary>
    /// Short lockout loaded by Kiblast, Especial, Dash and AttackPunch. The AI is skipped while it
    /// is positive.
    /// </summary>
    public float antecipationaction;
    public float antecipationactioncooldown;

    /// <summary>
    /// Escape-run countdown, started by stagger recovery or by the close-range choice of families 2
    /// and 3.
    /// </summary>
    public float scapetimer;
    public float scapecooldown;

    /// <summary>
    /// Backward-walk countdown. It is cut to zero outside the ±25 square.
    /// </summary>
    public float jumpbacktimer;
    public float jumpbackcooldown;

    /// <summary>
    /// Forward slide whose speed is slide * 5. The slide slows as the value counts down.
    /// </summary>
    public float slide;
    public float slidecooldown;

    /// <summary>
    /// While positive, invulnerability is forced to zero each step, and KiBlastStun, ImpulsePunch
    /// and ImpulseKiblast hits are ignored. ImpulseEspecial still lands and ends it.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;

    /// <summary>
    /// Once set, control stays off, the death object shows and the fighter slides backward.
    /// </summary>
    public bool destroyed;
    public GameObject destroyedObj;

    /// <summary>
    /// Distance to the player. It is held at its last value during a stagger and set to zero when
    /// destroyed.
    /// </summary>
    public float dist;
    /// <summary>
    /// Range in which families 0 and 1 turn to face the player.
    /// </summary>
    public float distMax;
    /// <summary>
    /// Families 0 and 1 walk until closer than this and then wind up. Families 2 and 3 use it as
    /// the close range that sets off an evasive choice.
    /// </summary>
    public float distMin;

    /// <summary>
    /// Attack family: 0 combo, 1 ki blast, 2 dash, 3 special. 0 and 1 fight up close, and 2 and 3
    /// fight from 15 to 20 units.
    /// </summary>
    public int randomattack;
    /// <summary>
    /// Layers the hit rays can detect.
    /// </summary>
    public LayerMask layermask;
    /// <summary>
    /// Five degrees about the up axis. Eleven turns of fwd make a fan of rays at 0, 5, …, 50
    /// degrees to one side of targetray.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    /// <summary>
    /// Starting Euler angles with a random yaw.
    /// </summary>
    public Vector3 InitialRotaion;

    /// <summary>
    /// Target point of an escape run, set 50 units ahead along the new heading when a stagger ends.
    /// </summary>
    public Vector3 poss;
    /// <summary>
    /// Wander point used when walking toward the player's area. It is picked again whenever the
    /// fighter comes within 10 units of it.
    /// </summary>
    public Vector3 pointtomove;
    public float disttopoint;
    public float rot;
    /// <summary>
    /// Last known player position, left unchanged if Player is null.
    /// </summary>
    public Vector3 posplayer;
    public float newdist;
    /// <summary>
    /// Punchs indexes entries 0 to 3, so at least four are needed.
    /// </summary>
    public GameObject[] punchseffects;
    /// <summary>
    /// Hidden during each punch and shown again after the four punches.
    /// </summary>
    public GameObject speedbody;

    /// <summary>
    /// Local copy of the shared PlayerPrefs fall-off count, read again at every physics step.
    /// </summary>
    public int inimigosmortos;
    /// <summary>
    /// Hit gate: a named hit collider applies damage only while this is 0. OnTriggerEnter raises it
    /// and clears it again after its delay.
    /// </summary>
    public int hits;
    /// <summary>
    /// Set by a DeadZone trigger. While true, height and tilt are no longer pinned and the fighter
    /// falls.
    /// </summary>
    public bool caindo;
    /// <summary>
    /// Its x is the pitch the fall tilts toward: positive for a forward fall, negated for a
    /// backward fall.
    /// </summary>
    public Vector3 caindoRotation;
    /// <summary>
    /// Fall direction, chosen once: 0 not yet chosen, 1 forward, 2 backward.
    /// </summary>
    public int caidoDirection;

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so the two-second wait below doesn't block
    /// other components.
    /// </summary>
    public IEnumerator Start()
    {
        // Gets the Transform of the object tagged "Player", which every distance and facing check
        // uses.
        Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        InitialRotaion = transform.eulerAngles;
        // Gives each spawned fighter a random heading.
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        // Starts with full resistance.
        resistencia = resistenciavalue;
        destroyedObj.SetActive(false);
        dasheffectobj.SetActive(false);
        randomattack = Random.Range(0, 4);
        // First wander point, within ±15 units of the player on x and z, at the player's height.
        pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));
        // GetInt returns 0 if the key has never been set.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

        // Keeps the fighter idle for two seconds. FixedUpdate zeroes the attack timers the whole
        // time.
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

	public void FixedUpdate()
    {
        //Animacoes
        GetComponent<EnemyAnimator>().timers[1] = combotimer;
        // Copies the timers to EnemyAnimator.timers at indices 1 to 10 for the animations, so that
        // array needs at least 11 entries.
        GetComponent<EnemyAnimator>().timers[2] = dashtimer;
        GetComponent<EnemyAnimator>().timers[3] = kiblasttimer;
        GetComponent<EnemyAnimator>().timers[4] = especialtimer;
        GetComponent<EnemyAnimator>().timers[5] = scapetimer;
        GetComponent<EnemyAnimator>().timers[6] = recomporresisttimer;

        GetComponent<EnemyAnimator>().timers[7] = dist;
        GetComponent<EnemyAnimator>().timers[8] = movetoback;
        GetComponent<EnemyAnimator>().timers[9] = movetoback;
        GetComponent<EnemyAnimator>().timers[10] = jumpbacktimer;

        // Picks up the count written by any other instance through PlayerPrefs.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

        // Without control, every attack timer is zeroed at each step, so an attack cut off by a
        // hit, stagger or fall doesn't resume. jumpbacktimer is not zeroed here.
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
        // When this drops below 10, a new wander point is picked further down.
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);

        // Keeps the grounded fighter at height -1.53.
        if (caindo == false)
        {
            transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
        }

        // While grounded, these two lines drop the z and then the x component of the rotation
        // quaternion, leaving only the yaw part.
        if (caindo == false) transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
        if (caindo == false) transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);

        // Falling takes control away for good. The direction is fixed on the first falling step by
        // caidoDirection.
        if (caindo == true)
        {
            control = false;

            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;

            // With no knockback running, the fall is forward: pitch eases toward caindoRotation.x
            // at speed/2 per second while moving forward at speed.
            if (movetoback == 0)
            {
                if (caidoDirection == 0)
                caidoDirection = 1;
                if (caidoDirection == 1)
                {
                    transform.eulerAngles = new Vector3(Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2), transform.eulerAngles.y, transform.eulerAngles.z);
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
                
            }

            // A fighter being knocked back or already destroyed falls backward, tilting toward
            // -caindoRotation.x.
            if (movetoback > 0 || destroyed == true)
            {
                if (caidoDirection == 0)
                caidoDirection = 2;
                if (caidoDirection == 2)
                {
                    // Holding movetoback at 1 keeps the knockback slide running during the fall.
                    movetoback = 1;
                    transform.eulerAngles = new Vector3(Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2), transform.eulerAngles.y, transform.eulerAngles.z);
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
            
            
        }

        // Each step the fan of rays starts again from targetray's forward.
        Vector3 fwd = targetray.forward;
        RaycastHit hit1;

        // Zero or negative life marks the fighter destroyed, and the death block just below takes
        // over.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }

        
        // The new point is within 50 units of the world origin on x and z, at the player's height.
        if (disttopoint < 10)
        {
            pointtomove = Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;
        }

        // Death: control off, the death object shows, and the body slides backward at
        // movetobackforce with dist reported as 0.
        if (destroyed == true)
        {
            control = false;
            destroyedObj.SetActive(true);
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }

        if (destroyed == false)
        {

            if (Player != null)
            {
                // dist is updated only while no stagger is running.
                if (recomporresisttimer == 0)
                {
                    if(destroyed == false)
                        dist = Vector3.Distance(myTransform.position, Player.position);
                }
            }

            // Resistance below zero starts the stagger: the timer loads, resistance refills and
            // invulnerability starts.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            // Staggered fighters have no control, so the AI and the attack countdowns pause.
            if (recomporresisttimer > 0)
            {
                recomporresisttimer -= Time.deltaTime;
                control = false;
            }

            // A negative recovery timer is the signal that the stagger just ended, so this block
            // runs once. The fighter takes a random heading, starts an escape dash and gets
            // control back. poss is the point 50 units ahead along the new forward, and the escape
            // steering at 436 steers toward it.
            if (recomporresisttimer < 0)
            {
                int random = Random.Range(0, 360);
                Vector3 newRot = transform.eulerAngles;
                newRot.y = random;
                transform.eulerAngles = newRot;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }

            //INVUNERABLE TIMER
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            // Clamped to exactly zero because every gate below checks invuneravel == 0.
            if (invuneravel < 0)
                invuneravel = 0;


            // Countdowns for attacks and movement run only while the fighter has control.
            if (control == true)
            {
                //COOLDOWNS
                if (antecipationaction > 0)
                    antecipationaction -= Time.deltaTime;
                // Clamped to zero so that the antecipationaction == 0 gates on the AI open.
                if (antecipationaction < 0)
                    antecipationaction = 0;



                // Clamped at zero below, because walking and facing check inattacktimer == 0.
                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;

                if (inattacktimer < 0)
                    inattacktimer = 0;
                //COMBO

                

                if (invuneravel == 0)
                {
                    // Combo advance: step forward, then cast up to 11 rays of length 1 across the
                    // fan. The first ray that hits starts Punchs and stops the scan.
                    if (combotimer > 0)
                    {
                        
                        combotimer -= Time.deltaTime;

                        int caught = 0;

                       if(Player != null)
                            posplayer = Player.position;

                        newdist = Vector3.Distance(transform.position, posplayer);

                        // caught is always 0 here, so the fighter steps forward at every combo
                        // step.
                        if (caught == 0)
                            transform.Translate(Vector3.forward * Time.deltaTime * speed);

                        for (int i = 0; i < 11; i++)
                        {
                            Debug.DrawRay(targetray.position, fwd * 1, Color.yellow);

                            if (caught == 0)
                            {
                                if (Physics.Raycast(targetray.position, fwd, out hit1, 1, layermask.value))
                                {
                                    StartCoroutine(Punchs());
                                    caught = 1;
                                }

                                fwd = (stepAngle * fwd);
                            }
                        }

                        // No ray hit but the player is within 2 units: -0.1 sends this same step
                        // into the combotimer < 0 branch below, which starts the punches.
                        if (caught == 0 && newdist < 2)
                        {

                            combotimer = -0.1f;
                            caught = 1;
                        }
                        
                    }
                }

                

                // Reached when the advance runs out, or is forced by closeness. The punches play
                // anyway, and wait is cleared for the next wind-up.
                if (combotimer < 0)
                {
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }
                //COMBO
                
                //KIBLAST
                if (kiblasttimer > 0)
                    kiblasttimer -= Time.deltaTime;

                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }
                //KIBLAST


                //DASH
                if (invuneravel == 0)
                {
                    // Dash: move at dashspeed and scan the fan with rays of length raydist. A hit
                    // starts AttackPunch, and AttackPunch clears dashtimer.
                    if (dashtimer > 0)
                    {
                        dasheffectobj.SetActive(true);

                        dashtimer -= Time.deltaTime;
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                        int caught1 = 0;

                        if (Player != null)
                            posplayer = Player.position;

                        newdist = Vector3.Distance(transform.position, posplayer);

                        for (int i = 0; i < 11; i++)
                        {
                            Debug.DrawRay(targetray.position, fwd * raydist, Color.green);

                            if (caught1 == 0 && Physics.Raycast(targetray.position, fwd, out hit1, raydist, layermask.value))
                            {
                                StartCoroutine(AttackPunch());
                                caught1 = 1;
                            }
                            fwd = (stepAngle * fwd);
                        }


                        // Same closeness rule as the combo: within 2 units, -0.1 triggers the
                        // finishing punch in the branch below.
                        if (caught1 == 0 && newdist < 2)
                        {
                            dashtimer = -0.1f;
                            caught1 = 1;
                        }
                    }
                }
                
                // The dash ended without a ray hit, so the finishing punch plays at the end point.
                if (dashtimer < 0)
                {
                    dasheffectobj.SetActive(false);
                    wait = 0;
                    StartCoroutine(AttackPunch());
                    dashtimer = 0;
                }
                //DASH

                //ESPECIAL
                if (especialtimer > 0)
                    especialtimer -= Time.deltaTime;

                // The special has run its length, so the attack flag clears.
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                }
                //ESPECIAL

                if (rodaraocolidirTime > 0)
                    rodaraocolidirTime -= Time.deltaTime;

                if (rodaraocolidirTime < 0)
                    rodaraocolidirTime = 0;

                //BERSERKER
                if (Berserker > 0)
                {
                    // Forcing invulnerability to zero keeps the combo and dash branches and the AI
                    // gates open during a dash or special.
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0)
                    Berserker = 0;


                //SCAPE
                if (scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
                {
                    // Runs only when no combo, dash, special, jump back or ki blast timer is
                    // active, so escapes wait for those to finish.
                    dasheffectobj.SetActive(true);
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    Quaternion newRot67 = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, newRot67, Time.deltaTime);
                    scapetimer -= Time.deltaTime;


                }

                // The escape has ended, so the dash trail is hidden.
                if (scapetimer < 0)
                {
                    dasheffectobj.SetActive(false);
                    scapetimer = 0;
                }

                //JUMP BACK
                if (transform.position.x > 25)
                    jumpbacktimer = 0;

                // Outside the ±25 square on x or z the jump back is cancelled, so backward walking
                // stops at that boundary.
                if (transform.position.z > 25)
                    jumpbacktimer = 0;

                if (transform.position.x < -25)
                    jumpbacktimer = 0;

                if (transform.position.z < -25)
                    jumpbacktimer = 0;

                // Jump back walks backward at speed until the timer runs out.
                if (jumpbacktimer > 0)
                {

                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;
                //JUMP BACK

                //SLIDE
                if (slide > 0)
                {
                    if (combotimer == 0 || dashtimer == 0)
                    {
                        // Speed falls with the remaining time: a slide of 1 starts at 5 units per
                        // second and slows to 0 as it counts down.
                        transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
                        slide -= Time.deltaTime;
                    }
                        
                }


                if (slide < 0)
                {
                    slide = 0;
                    atacando = false;
                }
                //SLIDE
            }
            //COOLDOWNS

            //ATK
            if (atacando == false)
            {
                // Once not attacking and the wind-up has finished, wait clears so the next
                // approach can start a new wind-up.
                if (atacipationactiontime <= 0 && wait > 0)
                {
                    atacipationactiontime = 0;
                    wait = 0;

                }

                if (atacipationactiontime <= 0)
                    atacipationactiontime = 0;

            }
            //ATK

            //MOVE TO BACK OR IMPACT
            if (movetoback > 0)
            {
                // Knockback pushes the fighter backward at movetobackforce for the loaded
                // duration.
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }

            // At the end of the knockback, all three hit-reaction flags on EnemyAnimator are
            // cleared.
            if (movetoback < 0)
            {
                movetoback = 0;
                GetComponent<EnemyAnimator>().hit = false;
                GetComponent<EnemyAnimator>().hit1 = false;
                GetComponent<EnemyAnimator>().hitImpact = false;
            }
            //MOVE TO BACK OR IMPACT


            

            //SYSTEM AI
            if (control == true && antecipationaction == 0)
            {

                // Close-range families walk forward while turning toward the wander point until
                // within distMin. The facing block further down then turns them toward the player
                // inside distMax.
                if (randomattack == 0 || randomattack == 1)
                {

                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
                    {
                        
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion newRot1 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, newRot1, rot * Time.deltaTime);
                      
                    }
                }

                if (randomattack == 2 || randomattack == 3)
                {


                    // A family 2 or 3 fighter that is idle and closer than distMin picks one of
                    // three at random (0 to 2): an escape run, a jump back, or a combo started on
                    // the spot.
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0)
                    {
                        var cnt = 0;
                        if (cnt == 0)
                        {
                            // The integer overload of Random.Range leaves out the upper bound, so
                            // only 0, 1 and 2 come up.
                            int randomTimer = Random.Range(0, 3);
                            Debug.Log(randomTimer);
                            if (randomTimer == 0)
                                scapetimer = scapecooldown;
                            if (randomTimer == 1)
                                jumpbacktimer = jumpbackcooldown;

                            if (randomTimer == 2)
                            {
                                atacando = true;
                                Combo();
                            }
                            cnt++;
                            Debug.Log(cnt);
                        }

                    }

                    // Farther than distMin, families 2 and 3 walk toward the wander point like
                    // families 0 and 1, but also wait for any jump back to end.
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion newRot1 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, newRot1, rot * Time.deltaTime);

                    }
                }
            }

            if (control == true && antecipationaction == 0)
            {

                if (invuneravel == 0 && scapetimer == 0)
                {
                    // Inside distMin, families 0 and 1 load the wind-up for their family and set
                    // atacando. wait = 1 stops this from reloading on later steps.
                    if (atacipationactiontime == 0)
                    {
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
                                // Leaving range before the wind-up ends cancels the pending attack
                                // by clearing atacando.
                                wait = 0;
                                atacando = false;
                            }
                        }
                    }

                    if (atacipationactiontime == 0)
                    {
                        if (randomattack == 2 || randomattack == 3)
                        {

                            // Families 2 and 3 start their wind-up only in the band between 15 and
                            // 20 units.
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

                    //EXECUTA O ATK
                    if (atacando == true && atacipationactiontime < 0)
                    {

                        // Fires the attack for randomattack only if no other action timer is
                        // running. The wind-up is reset to 0 either way, so a blocked attack is
                        // dropped rather than retried.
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
                    //EXECUTA O ATK

                }

                // The countdown comes after the checks above. With a wind-up of 0.8 s, the value
                // first goes negative after about 0.8 s, and the attack fires on the following
                // step.
                if (atacipationactiontime > 0)
                    atacipationactiontime -= Time.deltaTime;
            }
            //SYSTEM AI


            //DIRECT TO TARGET
            if (control == true)
            {
                
                //DIRECT TO TARGET
                if (randomattack == 0 || randomattack == 1)
                {
                    // Families 0 and 1 turn toward the player within distMax, but only when no
                    // dash, combo, escape or Fire turn is running.
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
                    {
                        if (Player != null)
                        {
                            Quaternion newRot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, newRot, rotspeed * Time.deltaTime);
                        }
                    }
                }

                if (randomattack == 2 || randomattack == 3)
                {
                    // Families 2 and 3 turn toward the player within 20 units, the outer edge of
                    // their attack band.
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
                    {
                        if (Player != null)
                        {
                            Quaternion newRot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, newRot, rotspeed * Time.deltaTime);
                        }
                    }
                }

                // During a wind-up without atacando set, the fighter still turns toward the
                // player.
                if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0)
                {
                    if (Player != null)
                    {
                        Quaternion newRot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, newRot, rotspeed * Time.deltaTime);
                    }
                }


            }
            //DIRECT TO TARGET
        }

    }


    //HIT 1
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Unity runs an IEnumerator OnTriggerEnter as a coroutine. hits is cleared at the end only
        // if this call raised it, so an overlapping call can't reset another call's hit gate
        // early.
        int hitsAtStart = hits;
        // caindo lets the fall-off count only once. The object is removed one second later,
        // leaving time for the fall animation.
        if(colliderTrigger.gameObject.tag == "DeadZone" && caindo == false)
        {
            hits ++;
            inimigosmortos++;
            // Writes the running count so other instances read it back in Start and FixedUpdate.
            PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
            caindo = true;
            Destroy(this.gameObject, 1);
        }

        if (rodaraocolidirTime == 0)
        {
            if (colliderTrigger.tag == "Fire" && rodaraocolidirTime == 0)
            {
                rodaraocolidirTime = rodaraocolidirCooldown;
                // The new yaw is random, within 50 degrees either side of the yaw of a look
                // rotation built from the negated position, which points from the fighter toward
                // the world origin.
                Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
                transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range((hitrot.eulerAngles.y - 50), (hitrot.eulerAngles.y + 50)), transform.rotation.z);
                
            }
        }






        // KiBlastStun is not gated by invulnerability: it takes one resistance and starts half the
        // index-0 knockback.
        if (Berserker == 0 && scapetimer == 0)
        {
            if (colliderTrigger.gameObject.name == "KiBlastStun" && hits == 0)
            {
                resistencia--;
                hits++;

                movetoback = movetobackcooldown[0]/2;
            }
        }

            

        
        if (invuneravel == 0)
        {
            if (Berserker == 0 && scapetimer == 0)
            {
                // The yield below keeps this call suspended for about 1.05 s with hits raised, so
                // no other named hit lands on this fighter during that time.
                if (colliderTrigger.gameObject.name == "ImpulsePunch" && hits == 0)
                {
                    control = false;

                    vida--;
                    hits++;
                    GetComponent<EnemyAnimator>().hit1 = true;

                    // Resistance and knockback are applied only after control returns, one second
                    // after the life loss.
                    yield return new WaitForSeconds(1);
                    control = true;

                    resistencia -= 4;
                    movetoback = movetobackcooldown[0];
                }
                

                // ImpulseKiblast takes one resistance and one life, sets the hit flag and starts
                // the index-0 knockback.
                if (colliderTrigger.gameObject.name == "ImpulseKiblast" && hits == 0)
                {
                    resistencia--;
                    vida--;
                    hits++;
                    GetComponent<EnemyAnimator>().hit = true;
                    movetoback = movetobackcooldown[0];
                }
            }

            //CASO
            if (colliderTrigger.gameObject.name == "ImpulseEspecial" && hits == 0)
            {
                // ImpulseEspecial ignores Berserker and escapes: it cancels every action, hides
                // the dash trail, ends berserk and uses the longer index-1 knockback.
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;
                scapetimer = 0;
                dasheffectobj.SetActive(false);
                Berserker = 0;
                atacando = false;

                resistencia -= 4;
                vida--;
                hits++;
                GetComponent<EnemyAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
            //CASO
        }


        

            //HIT 1
            yield return new WaitForSeconds(0.05f);
        // The 0.05 s delay above keeps a single contact from being counted twice.
        if (hits > hitsAtStart) hits = 0;
    }
    //HIT 1

    public void Combo()
    {
        // inattacktimer equals the combo length, so walking and facing the player wait until the
        // advance is over.
        combotimer = combocooldown;
        inattacktimer = combotimer;
    
    }

    public void MenosVida() { }
    
    //COMBO PSOGADO
    public IEnumerator Punchs()
    {
        // Zeroing combotimer first stops the advance branch in FixedUpdate from starting the
        // punches again.
        combotimer = 0;


        GetComponent<EnemyAnimator>().combo = true;

            int randanim = 0;

        // The combo object spawns only while the fighter has control and is not invulnerable.
        if (control == true && invuneravel == 0)
        {
                GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
                combo.transform.parent = transform;
        }
            

        // Each of the four punch effects shows after 0.1 s and hides 0.1 s later: 0.8 s in all,
        // plus 0.5 s below, before atacando clears.
        for (int r = 0; r < 4; r++)
        {
            
            speedbody.SetActive(false);

            if (r == 0)
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].SetActive(true);
            }

            if (r == 1)
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].SetActive(true);
            }

            if (r == 2)
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].SetActive(true);
            }

            if (r == 3)
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].SetActive(true);
            }

            yield return new WaitForSeconds(0.1f);
            punchseffects[r].SetActive(false);

            Debug.Log(randanim);
        }

        speedbody.SetActive(true);
        // The next attack family is chosen once the punches finish.
        randomattack = Random.Range(0, 4);

        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimator>().combo = false;

        wait = 0;
    }
    //COMBO PSOGADO

    //KIBLAST
    public IEnumerator Kiblast()
    {
        // kiblasttimer and inattacktimer match the spawn delay, so the lockout and the atacando
        // clear in FixedUpdate end about when the blast appears.
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        // A blast is spawned only if the fighter still has control and is not invulnerable after
        // the wait.
        if (control == true && invuneravel == 0)
        {
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        }

        randomattack = Random.Range(0, 4);

        wait = 0;
    }
    //KIBLAST

    //ESPECIAL
    public IEnumerator Especial()
    {
        // Berserker starts with the special, so hits other than ImpulseEspecial are ignored during
        // it.
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimator>().especial = true;

        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        // The special object spawns one second in, and the coroutine waits out the rest of
        // especialcooldown before it clears the animation flag.
        yield return new WaitForSeconds(1);
        if (control == true && invuneravel == 0)
        {
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
        }

        yield return new WaitForSeconds(especialcooldown - 1);

        randomattack = Random.Range(0, 4);

        GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }
    //ESPECIAL

    //DASH
    public IEnumerator Dash()
    {
        // After a one-second lead-in the dash starts. FixedUpdate moves it, and it ends in
        // AttackPunch on a ray hit, on closeness or when the timer runs out.
        antecipationaction = antecipationactioncooldown;
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
        
    }
    //DASH

    //ATKDASH
    public IEnumerator AttackPunch()
    {
        // Zeroing dashtimer ends the dash movement. The power-punch flag stays on for 0.5 s, and
        // then the wind-up, attack flag and wait are cleared for the next attack.
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        

        GetComponent<EnemyAnimator>().powerPunch = true;

        if (control == true && invuneravel == 0)
        {

            Instantiate(dashObj, target.transform.position, target.transform.rotation);
        }

        yield return new WaitForSeconds(.5f);
        GetComponent<EnemyAnimator>().powerPunch = false;

        // Clearing these lets the AI start a new wind-up on a later step.
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.SetActive(false);
        randomattack = Random.Range(0, 4);
    }
    //ATKDASH

}
