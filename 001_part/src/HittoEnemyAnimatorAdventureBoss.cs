/*
 * Drives a boss enemy's AI each physics step. It wanders around its spawn point, turns toward the
 * player and picks one of four attacks stored in randomattack. After a per-attack wind-up, each
 * attack runs as a timer field counted down in FixedUpdate, plus coroutines that spawn prefabs and
 * set flags on the sibling EnemyAnimatorAdventure. Hits arrive through OnTriggerEnter, which
 * lowers vida and resistencia and starts a knockback; resistencia below zero causes a stagger and
 * then a flee, and vida at zero leads to a fall and MenosVida. Timer fields coordinate everything:
 * above zero means running, below zero means just expired and is handled then zeroed, so many
 * checks treat exact zero as idle.
 */
using UnityEngine;

[System.Serializable]
public class HittoEnemyAnimatorAdventureBoss : MonoBehaviour
{
    /// <summary>
    /// When true, the attack, movement and facing logic run; stagger, fall and defeat clear it for
    /// the current step.
    /// </summary>
    public bool control;
    /// <summary>
    /// Set while an attack is armed or running; walking and wandering wait for it to be false, and
    /// a pending wind-up is dropped once it clears.
    /// </summary>
    public bool atacando;
    /// <summary>
    /// Hit points: each counted Impulse hit removes one, and at zero or below the boss is marked
    /// destroyed.
    /// </summary>
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Seconds of invulnerability granted by a stagger; while above zero the Impulse hits are
    /// ignored, the combo and dash branches do not advance and atacando is held false.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Lowered by hits (1 for ki or stun, 4 for punch or special); going below zero starts a
    /// stagger and refills it from resistenciavalue. Example: resistenciavalue 5 and two
    /// ImpulsePunch hits give 5 - 4 - 4 = -3, so the next step staggers.
    /// </summary>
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
    /// Knockback durations: index 0 for punch and ki hits (halved for KiBlastStun), index 1 for the
    /// special hit, so at least two entries are needed.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    public float atacipationactiontime;
    /// <summary>
    /// Wind-up delay for each attack, indexed by randomattack, so four entries are needed.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Latch set to 1 once a wind-up is armed in range, so it is not re-armed on every step;
    /// cleared when an attack ends or the player leaves range.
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
    public float Berserker;
    public float Berserkercooldown;
    public bool destroyed;
    public GameObject destroyedObj;
    public float dist;
    public float distMax;
    public float distMin;
    /// <summary>
    /// Next attack: 0 combo, 1 kiblast, 2 dash, 3 especial. Types 0 and 1 engage inside distMin,
    /// types 2 and 3 from 15 to 20 units. Rerolled at the end of Punchs, Kiblast, Especial and
    /// AttackPunch.
    /// </summary>
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// Turn applied between the rays of each sweep; 11 rays at 5 degrees cover 0 to 50 degrees to
    /// one side of targetray's forward.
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
    /// Hit guard: nonzero for 0.05 s after a counted trigger, so overlapping triggers in that
    /// window count once.
    /// </summary>
    public int hits;
    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Limits the rock-crush impact to one per knockback; reset when movetoback expires.
    /// </summary>
    public int callrockcrush;
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// Stays 0 until a fall starts, then locks to 1 (fall forward) or 2 (fall during knockback), so
    /// the branch chosen on the first falling step is kept.
    /// </summary>
    public int caidoDirection;
    public GameObject esfera;
    /// <summary>
    /// Counts MenosVida calls so the sphere spawns only on the first.
    /// </summary>
    public int call;

    #region start
    /// <summary>
    /// Finds the player by the "Player" tag, so one must exist in the scene. Randomizes the
    /// starting yaw, fills resistencia and hides the defeat and dash effects. Rolls the first
    /// attack from 0 to 3 and draws a first wander point within 15 units of the spawn on x and z,
    /// at player height.
    /// </summary>
    public virtual void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;

        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);
        initialPosition = transform.position;
        pointtomove = new Vector3(Random.Range(initialPosition.x - 15, initialPosition.x + 15), Player.position.y, Random.Range(initialPosition.z - 15, initialPosition.z + 15));

        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
    }
    #endregion

    #region fixedupdate
    /// <summary>
    /// Order matters here: state mirroring, fall and defeat come before the !destroyed block, and
    /// the attack timers advance before the movement and activation blocks read them in the same
    /// step.
    /// </summary>
    public virtual void FixedUpdate()
    {
        #region timers
        // Runs every step, so control = false set later by stagger, fall or defeat lasts only for
        // that step, and those branches must clear it again each step.
        if (!GetComponent<InicialAnimAdventureMode>().active)
            control = true;

        if (control)
        {
            // Mirrors the timers into the sibling's timers array, which needs at least 11 entries;
            // index 7 carries the player distance, and 8 and 9 both carry movetoback.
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
        // Outside control (intro, stagger, fall, defeat) the attack timers are zeroed so no attack
        // resumes when control returns.
        if (!control || caindo || destroyed || recomporresisttimer > 0)
        {
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            scapetimer = 0;
            kiblasttimer = 0;
            atacando = false;
            wait = 0;
        }
        #endregion



        myTransform = transform;
        // Measured before this step's movement, so the wander check uses the position from the
        // previous step.
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);


        if (!caindo)
        {
            // Unless falling, the height is pinned to -1.53 every step, undoing any vertical drift
            // from Translate.
            float antpos = -1.53f;
            Vector3 pos = transform.position;
            pos.y = antpos;
            transform.position = pos;
        }

        float ant_rot = 0;
        // While not falling, this and the next block zero the raw x and z quaternion components
        // (not Euler angles), stripping tilt so that mainly yaw remains.
        Quaternion rot = transform.rotation;
        if (!caindo) rot.z = ant_rot;
        transform.rotation = rot;

        float ant_rotx = 0;
        Quaternion rotx = transform.rotation;
        if (!caindo) rotx.x = ant_rotx;
        transform.rotation = rotx;

        // During a fall, control is withheld and caindoRotation.y and z take raw quaternion
        // components; its x, the target pitch, is not set anywhere in this class.
        if (caindo)
        {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;

            // With no knockback running, the first falling step picks direction 1: pitch eases
            // toward caindoRotation.x at speed/2 per second while the boss slides forward.
            if (movetoback == 0)
            {
                if (caidoDirection == 0) caidoDirection = 1;
                if (caidoDirection == 1)
                {
                    float x = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2); 
                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = x;
                    transform.eulerAngles = fallAngles;
                    transform.Translate(Vector3.forward * Time.deltaTime*speed);
                }
            }
            // When defeated mid-knockback, direction 2 eases pitch toward the negated target and
            // holds movetoback at 1. That keeps this branch selected, because the !destroyed block
            // that would count movetoback down is skipped.
            if (movetoback > 0 && destroyed == true)
            {
                if (caidoDirection == 0) caidoDirection = 2;
                if (caidoDirection == 2)
                {
                    movetoback = 1;
                    float x = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = x;
                    transform.eulerAngles = fallAngles;
                    transform.Translate(-Vector3.back * Time.deltaTime * speed);
                }
            }

        }




        RaycastHit hit;

        Vector3 forward = targetray.forward;


        // Runs on every step once vida reaches zero; MenosVida's call counter limits the sphere to
        // one.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }

        // Once defeated, the effect is shown, the boss drifts back at movetobackforce, and dist is
        // zeroed so the mirrored distance reads 0.
        if (destroyed == true)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }

        if (moveinfixedarea)
        {
            // Within 10 units of the wander point, a new one is drawn inside a sphere of radius
            // areasize around the spawn and flattened to player height.
            if (disttopoint < 10)
            {
                pointtomove = initialPosition + Random.insideUnitSphere * areasize;
                pointtomove.y = Player.position.y;
            }
        }
        if (!destroyed)
        {


            #region recomporresist
            // dist is frozen during a stagger, so range checks keep using the last value until
            // recovery.
            if (Player != null && recomporresisttimer == 0 && !destroyed)
                dist = Vector3.Distance(myTransform.position, Player.position);



            // Stagger entry: starts the recovery timer, refills resistencia and grants
            // invunecooldown seconds of invulnerability.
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
            // On the step the timer drops below zero, the stagger ends: the boss takes a random
            // yaw and flees for scapecooldown seconds toward poss, 50 units ahead on that heading,
            // with control restored.
            if (recomporresisttimer < 0)
            {

                float grau = Random.Range(0, 360);
                Vector3 rot1 = transform.eulerAngles;
                rot1.y = grau;
                transform.eulerAngles = rot1;

                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }
            #endregion

            #region regras-spawn

            // Counts down whether or not control is on, and cancels the attack flag while it runs.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0)
                invuneravel = 0;

            #endregion

            #region regras-ataques

            #region combo-inputsensor


            if (control)
            {

                #region antecipationaction
                // This countdown and inattacktimer only advance while control is on, so a stagger
                // or fall pauses them.
                if (antecipationaction > 0)
                    antecipationaction -= Time.deltaTime;
                if (antecipationaction < 0)
                    antecipationaction = 0;
                #endregion

                #region combotimer

                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0)
                    inattacktimer = 0;

                if (invuneravel == 0)
                {
                    // Combo approach: the boss walks forward while combotimer runs and sweeps rays
                    // of length 1 against layermask. The first hit starts Punchs, which zeroes
                    // combotimer before its first yield.
                    if (combotimer > 0)
                    {
                        combotimer -= Time.deltaTime;

                        bool op = false;

                        if (Player != null)
                            posplayer = Player.position;

                        newdist = Vector3.Distance(transform.position, posplayer);

                        if (op == false)
                            transform.Translate(Vector3.forward * Time.deltaTime * speed);

                        for (int i = 0; i < 11; i++)
                        {


                            // Visualize it in the Scene view
                            Debug.DrawRay(targetray.position, forward * 1, Color.yellow);

                            // Check for target hit
                            if (op == false)
                            {
                                if (Physics.Raycast(targetray.position, forward, out hit, 1, layermask.value))
                                {
                                    StartCoroutine(Punchs());
                                    op = true;
                                }
                                forward = stepAngle * forward;
                            }




                        }
                        // With no hit but within 2 units of the player, combotimer is set to -0.1
                        // so the expiry check just below fires Punchs in this same step.
                        if (op == false)
                        {
                            if (newdist < 2.0f)
                            {
                                combotimer = -0.1f;
                                op = true;
                            }
                        }
                    }
                    // Expiry, natural or forced by the range check, ends the combo in Punchs.
                    if (combotimer < 0)
                    {
                        wait = 0;
                        StartCoroutine(Punchs());
                        combotimer = 0;
                    }
                }


                #endregion


                #region kiblast
                // Kiblast has no movement here; its timer only marks the attack busy and clears
                // atacando when it lapses.
                if (kiblasttimer > 0)
                    kiblasttimer -= Time.deltaTime;
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }
                #endregion

                #region dashtimer
                if (invuneravel == 0)
                {
                    // Dash run: moves at dashspeed with the trail shown and sweeps rays of length
                    // raydist. A hit, or closing within 2 units, ends it in AttackPunch, which
                    // zeroes dashtimer at once.
                    if (dashtimer > 0)
                    {
                        dasheffectobj.active = true;
                        dashtimer -= Time.deltaTime;
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                        bool op = false;
                        if (Player != null)
                            posplayer = Player.position;

                        newdist = Vector3.Distance(transform.position, posplayer);


                        for (int i = 0; i < 11; i++)
                        {


                            // Visualize it in the Scene view
                            Debug.DrawRay(targetray.position, forward * raydist, Color.green);

                            // Check for target hit
                            if (op == false && Physics.Raycast(targetray.position, forward, out hit, raydist, layermask.value))
                            {


                                StartCoroutine(AttackPunch());
                                op = true;

                            }

                            forward = stepAngle * forward;
                        }
                        if (op == false)
                        {
                            if (newdist < 2.0f)
                            {
                                dashtimer = -0.1f;
                                op = true;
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
                }
                #endregion

                #region especialtimer
                if (especialtimer > 0)
                    especialtimer -= Time.deltaTime;
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                }
                #endregion

                #region  rodaraocolidirtimer
                // Cooldown started by a "Fire" trigger; while it runs, the facing blocks below do
                // not turn the boss toward the player.
                if (rodaraocolidirTime > 0)
                    rodaraocolidirTime -= Time.deltaTime;
                if (rodaraocolidirTime < 0)
                    rodaraocolidirTime = 0;
                #endregion

                #region berserker
                // Holds invuneravel at zero so the attack logic keeps running, while
                // OnTriggerEnter ignores punch, ki and stun hits until it lapses.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker < 0)
                    Berserker = 0;
                #endregion

                #region fugatimer
                if (scapetimer > 0)
                {
                    // The flee only advances while no attack timer runs; otherwise it pauses
                    // rather than ending. It moves at dashspeed and turns toward poss with a Slerp
                    // factor of deltaTime.
                    if (combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
                    {
                        dasheffectobj.active = true;
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                        Quaternion rota = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rota, Time.deltaTime);
                        scapetimer -= Time.deltaTime;
                    }


                }

                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }

                #endregion

                #region eixotimer
                // Backing away is cut off once the boss is 25 units or more from the origin on x
                // or z.
                if (transform.position.x >= 25)
                    jumpbacktimer = 0;
                if (transform.position.z >= 25)
                    jumpbacktimer = 0;
                if (transform.position.x <= -25)
                    jumpbacktimer = 0;
                if (transform.position.z <= -25)
                    jumpbacktimer = 0;

                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;
                #endregion

                #region slide
                if (slide > 0)
                {
                    // Speed is proportional to the remaining slide, so it decelerates; slide 1
                    // starts at 5 units/s and tapers to 0 over about a second. It is skipped only
                    // while both the combo and dash timers run.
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

                #endregion


            }

            #endregion

            #region atacipationactiontime

            // A wind-up is dropped if atacando was cleared (by invulnerability, a lapsing timer or
            // leaving range) before it fired.
            if (atacando == false)
            {
                if (atacipationactiontime > 0)
                {
                    atacipationactiontime = 0;
                    wait = 0;
                }

                if (atacipationactiontime < 0)
                    atacipationactiontime = 0;
            }
            #endregion

            #endregion

            #region PosarNovamente

            // Knockback slides the boss back at movetobackforce; when it expires, the sibling's
            // hit flags are cleared and the rock-crush latch is reset.
            if (movetoback > 0)
            {
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }

            if (movetoback < 0)
            {
                movetoback = 0;
                GetComponent<EnemyAnimatorAdventure>().hit = false;
                GetComponent<EnemyAnimatorAdventure>().hit1 = false;
                GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
                callrockcrush = 0;

            }

            // In the last 0.1 s of a knockback taken while invulnerable, one RockCrushHitImpact is
            // spawned as a child.
            if (callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f)
            {
                callrockcrush++;
                GameObject giroimpact = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
                giroimpact.transform.parent = transform;

            }
            #endregion

            // Movement is skipped while an anticipation runs. Types 0 and 1 walk toward the wander
            // point whenever farther than distMin and idle.
            if (control && antecipationaction == 0)
            {
                #region movimentar-1
                if (randomattack == 0 || randomattack == 1)
                    if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);

                        Quaternion rotation1 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation1, this.rot * Time.deltaTime);

                    }
                #endregion
                #region movimentar-2
                if (randomattack == 2 || randomattack == 3)
                {
                    int aux = 0;
                    // Types 2 and 3 evade when the player is inside distMin, choosing at random a
                    // flee, a back-off or a close combo. Each sets a 2 s anticipation, which also
                    // skips the activation block below on this step.
                    if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && aux == 0)
                    {
                        int randhand = Random.Range(0, 3);
                        Debug.Log(randhand);
                        if (randhand == 0)
                        {
                            scapetimer = scapecooldown;
                            antecipationaction = 2;
                        }
                        if (randhand == 1)
                        {
                            jumpbacktimer = jumpbackcooldown;
                            antecipationaction = 2;
                        }
                        if (randhand == 2)
                        {
                            antecipationaction = 2;
                            atacando = true;
                            Combo();
                        }
                        aux++;
                        Debug.Log(aux);
                    }
                #endregion
                    #region
                    // Otherwise types 2 and 3 wander like 0 and 1, with the added condition that
                    // no back-off is running.
                    if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);

                        Quaternion rotation1 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation1, this.rot * Time.deltaTime);

                    }

                    #endregion
                }
            }

            // Activation runs after movement, so an evade chosen above (which sets
            // antecipationaction) skips it on this step.
            if (control && antecipationaction == 0)
            {
              


                #region atacipationactiontime
                if (invuneravel == 0 && scapetimer == 0)
                {
                    #region defineractivation-1
                    // Melee types arm a wind-up inside distMin. The else belongs to the distance
                    // check, so leaving range clears wait and atacando.
                    if (atacipationactiontime == 0)
                        if (randomattack == 0 || randomattack == 1)

                            if (dist < distMin)
                            {
                                Debug.Log("area1");
                                if (inattacktimer == 0)
                                {
                                    if (wait == 0)
                                    {
                                        // Example: randomattack 1 with
                                        // atacipationactioncooldown[1] = 1.2 arms a 1.2 s wind-up;
                                        // wait then stays 1, so the boss does not re-arm while it
                                        // waits in range.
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
                    #endregion

                    #region defineractivation-2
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
                    #endregion

                    #region activation

                    // The wind-up fires on the first step after it turns negative, because the
                    // countdown sits below this check. The attack starts only if every attack
                    // timer is idle, and the wind-up is cleared either way.
                    if (atacando && atacipationactiontime < 0 && inattacktimer == 0)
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


                    #endregion


                }

                // Counts down only while control is on and no anticipation runs.
                if (atacipationactiontime > 0)
                    atacipationactiontime -= Time.deltaTime;
                #endregion
            }
            if (control)
            {
                #region rotat-1
                // Melee types turn toward the player within distMax, and ranged types within 20,
                // at rotspeed. They turn only while no dash, combo, flee or collision turn is
                // active.
                if (randomattack == 0 || randomattack == 1)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
                    {
                        Quaternion rotation = new Quaternion();
                        if (Player != null)
                            rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
                    }
                #endregion
                #region rotat-2
                if (randomattack == 2 || randomattack == 3)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
                    {
                        Quaternion rotation2 = new Quaternion();
                        if (Player != null)
                            rotation2 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation2, rotspeed * Time.deltaTime);
                    }
                #endregion

                #region rotat-3
                // During a wind-up the boss also turns toward the player while atacando is false.
                if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && atacipationactiontime > 0)
                {
                    Quaternion rotation3 = new Quaternion();
                    if (Player != null)
                        rotation3 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation3, rotspeed * Time.deltaTime);

                }
                #endregion
            }



        }
    }
    #endregion

    /// <summary>
    /// Runs as a coroutine so that hits can be reset 0.05 s later; until then, all four damage
    /// cases are blocked.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {

        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            // A "Fire" contact turns the boss to a random yaw within 50 degrees either side of the
            // direction toward the world origin. It also starts the collision cooldown, so this
            // happens at most once per cooldown.
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);

        }

        // KiBlastStun ignores invulnerability: it costs one resistance and gives a half-length
        // knockback, with no health loss.
        if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
        {
            resistencia--;

            hits++;

            movetoback = movetobackcooldown[0] / 2;
        }


        if (invuneravel == 0)
        {


            // ImpulsePunch costs one health and four resistance, gives a full knockback, parents
            // ground smoke and sets hit1 on the sibling. It is ignored during Berserker or a flee.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
            {
                control = false;
                vida--;
                hits++;
                GetComponent<EnemyAnimatorAdventure>().hit1 = true;
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
                GameObject slidesmoke = Instantiate(groundSmokeSlide, transform.position, transform.rotation);
                slidesmoke.transform.parent = transform;
            }
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
            {
                resistencia--;
                vida--;
                hits++;
                GetComponent<EnemyAnimatorAdventure>().hit = true;
                movetoback = movetobackcooldown[0];
            }

            // ImpulseEspecial ignores Berserker and the flee. It cancels every attack timer, the
            // flee and Berserker, then deals damage with the longer knockback from index 1.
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
                atacando = false;
                wait = 0;

                resistencia -= 4;
                vida--;
                hits++;
                GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }

        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }

    /// <summary>
    /// ataques
    /// </summary>
    public virtual void Combo()
    {
        // Starts a combo approach with a 2 s anticipation; combotimer and inattacktimer both get
        // combocooldown, so FixedUpdate walks the boss in and ends the combo through Punchs.
        antecipationaction = 2;
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    public virtual System.Collections.IEnumerator Punchs()
    {
        // Runs before the first yield, so the combo branch in FixedUpdate stops on the same step.
        combotimer = 0;
        GetComponent<EnemyAnimatorAdventure>().combo = true;
        int randanim;
        randanim = 0;
        if (control && invuneravel == 0)
        {

            // Spawned at target as a child only when in control and not invulnerable.
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }

        // punch effects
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

        // The next attack is rerolled, and atacando and wait are released 0.5 s later.
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);

        atacando = false;
        GetComponent<EnemyAnimatorAdventure>().combo = false;
        wait = 0;
    }


    public virtual System.Collections.IEnumerator Kiblast()
    {
        // Marks kiblasttimer and inattacktimer busy for kiblastcooldown, then spawns kiblastObj at
        // target, unparented, after the same delay.
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);

        if (control && invuneravel == 0)
        {
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        }


        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    public virtual System.Collections.IEnumerator Especial()
    {
        // Example with especialcooldown 4: Berserker starts, the projectile spawns at 0.5 s and
        // the especial flag clears at 3.5 s, while especialtimer lapses at about 4 s.
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimatorAdventure>().especial = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;


        yield return new WaitForSeconds(0.5f);
        if (control && invuneravel == 0)
        {
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
        }
        yield return new WaitForSeconds(especialcooldown - 1);

        randomattack = Random.Range(0, 4);
        GetComponent<EnemyAnimatorAdventure>().especial = false;
        wait = 0;
    }

    public virtual System.Collections.IEnumerator Dash()
    {
        // Holds an anticipation one second longer than antecipationactioncooldown, blocking
        // movement and activation. After 1 s it starts the dash run under Berserker, which
        // FixedUpdate moves and ends in AttackPunch.
        antecipationaction = antecipationactioncooldown + 1;
        yield return new WaitForSeconds(1);

        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;

    }

    public virtual System.Collections.IEnumerator AttackPunch()
    {
        // Zeroes dashtimer at once so the dash branch stops, and spawns dashObj at target if in
        // control and not invulnerable.
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimatorAdventure>().powerPunch = true;
        if (control && invuneravel == 0)
        {
            Instantiate(dashObj, target.transform.position, target.transform.rotation);
        }


        yield return new WaitForSeconds(0.5f);

        // After 0.5 s, clears powerPunch, the wind-up, atacando, wait and the trail, then rerolls
        // the next attack.
        GetComponent<EnemyAnimatorAdventure>().powerPunch = false;

        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);
    }

    public virtual void MenosVida()
    {
        // Called on every step while defeated; the sphere spawns on the first call at the boss's
        // position with the prefab's own rotation, and destruction is scheduled one second out.
        if (call == 0)
            Instantiate(esfera, myTransform.position,esfera.transform.rotation);
        call++;
        Destroy(gameObject, 1);
    }
    public virtual void Main()
    {

    }
}
