/*
 * Runs one enemy's AI from FixedUpdate using a set of countdown floats. Attack coroutines or hits
 * set each countdown, FixedUpdate counts it down, and most branches open only when several of them
 * are exactly 0. Each step copies those countdowns into a sibling EnemyAnimator and keeps the
 * enemy at a fixed ground height and upright. It then handles, in order, death, stagger, escape,
 * knockback, wandering, facing and attack triggering. randomattack picks one of four behaviours
 * (Combo then Punchs, Kiblast, Dash then AttackPunch, Especial), and the finishing coroutines
 * reroll it; OnTriggerEnter turns named colliders into damage, resistance loss and knockback, and
 * bumps the InimigosMortos counter in PlayerPrefs on a DeadZone contact.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[Serializable]
public class KeeruEnemyAnimator1 : MonoBehaviour
{
    /// <summary>
    /// Gates nearly all AI. Start holds it false for 2 s, and stagger, ImpulsePunch and death also
    /// clear it. While it is false, FixedUpdate zeroes the attack timers every step.
    /// </summary>
    public bool control;
    /// <summary>
    /// Set when a wind-up begins or Combo is chosen as a reaction. Cleared when an attack's timer
    /// or coroutine ends, while invulnerable, or by ImpulseEspecial. While it is set the wander
    /// movement stops.
    /// </summary>
    public bool atacando;

    /// <summary>
    /// Each damaging trigger removes 1, and at 0 or below the enemy is marked destroyed.
    /// </summary>
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    public float invuneravel; //invunerabilidade ao ser acertado
    public float invunecooldown; //tempo de invunerabilidade ao ser acertado
    public int resistencia; //resistencia contra golpes
    /// <summary>
    /// Refill value for resistencia, copied in at Start and again when a stagger begins.
    /// </summary>
    public int resistenciavalue; //resistencia contra golpes
    /// <summary>
    /// Stagger countdown; while above 0 the enemy has no control and dist stops updating.
    /// </summary>
    public float recomporresisttimer;
    public float resistenciacooldown;
    public float speed; //velocidade
    public float rotspeed; // velocidade de giro
    public float dashspeed; //velocidade de dash
    public GameObject target; //objecto de gravidade do ataque
    public Transform targetray;
    public float raydist;
    public float inattacktimer; //tempo em relaçao ao inicio e fim do ataque
    public float combotimer; //tempo do ataque combo
    public float combocooldown; //tempo em relaçao ao inicio do ataque combo
    public GameObject comboObj; //prefab do ataque combo
    public float dashtimer; // tempo do dash
    public float dashcooldown; // cooldown do dash
    public GameObject dashObj; // predef do dash
    public GameObject dasheffectobj; // predef do dash
    public float kiblasttimer; // tempo do ki blast
    public float kiblastcooldown; // cooldown do ki blast
    public GameObject kiblastObj; //predef do kiblast
    public float especialtimer; // tempo do especial
    public float especialcooldown; // cooldown do especial
    public GameObject especialObj; //predef do especial
    /// <summary>
    /// Knockback countdown; while above 0 the enemy slides backward at movetobackforce units per
    /// second, even without control.
    /// </summary>
    public float movetoback;
    /// <summary>
    /// Knockback lengths: index 0 for ImpulsePunch and ImpulseKiblast (halved for KiBlastStun),
    /// index 1 for ImpulseEspecial, so at least two entries are needed.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    /// <summary>
    /// Cooldown after a Fire contact turns the enemy; while nonzero, further Fire contacts are
    /// ignored and the turns toward the player are suspended.
    /// </summary>
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    /// <summary>
    /// Wind-up countdown before the chosen attack fires; the attack launches on the step it is
    /// found below 0.
    /// </summary>
    public float atacipationactiontime;
    /// <summary>
    /// Wind-up lengths indexed by randomattack, so at least four entries are needed.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Latch set to 1 while a wind-up is pending so it is loaded once, not every step; the attack
    /// coroutines and the idle check in FixedUpdate reset it.
    /// </summary>
    public int wait;
    /// <summary>
    /// Pause set by the attack coroutines; while nonzero the wander, reaction and attack-trigger
    /// blocks are skipped.
    /// </summary>
    public float antecipationaction;
    public float antecipationactioncooldown;
    /// <summary>
    /// Escape countdown; while nonzero the enemy dashes and steers toward poss, and most hits are
    /// ignored.
    /// </summary>
    public float scapetimer;
    public float scapecooldown;
    /// <summary>
    /// Backpedal countdown, cancelled once the enemy is more than 25 units from the origin on x or
    /// z.
    /// </summary>
    public float jumpbacktimer;
    public float jumpbackcooldown;
    /// <summary>
    /// While above 0 the enemy moves forward at 5 times this value per second, so the speed fades
    /// as it counts down; a value of 1 starts at 5 units per second.
    /// </summary>
    public float slide;
    public float slidecooldown;
    /// <summary>
    /// While above 0 the invulnerability timer is held at 0 and KiBlastStun, ImpulsePunch and
    /// ImpulseKiblast are ignored; of the named hits only ImpulseEspecial still lands, and it ends
    /// this.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;
    /// <summary>
    /// Never cleared once set; the enemy loses control and drifts backward on every step.
    /// </summary>
    public bool destroyed;
    public GameObject destroyedObj;
    public float dist; //distancia do inimigo ate ao jogador
    public float distMax; //distancia ao inimigo fica stop
    public float distMin; //distancia ao inimigo por a distancia do jogador
    /// <summary>
    /// Behaviour selector: 0 Combo, 1 Kiblast, 2 Dash, 3 Especial. Random.Range with int bounds 0
    /// and 4 yields 0 to 3.
    /// </summary>
    public int randomattack;
    /// <summary>
    /// Turns the raycast direction 5 degrees about the up axis per step, so 11 rays fan from 0 to
    /// 50 degrees off targetray's forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
    public LayerMask layermask; //layer que ele deteta
    public Vector3 InitialRotaion;
    /// <summary>
    /// Escape destination, assigned only when a stagger ends; escapes picked in the reaction block
    /// reuse whatever was stored last.
    /// </summary>
    public Vector3 poss;
    /// <summary>
    /// Wander target. The first lies within 15 units of the player on x and z. Later ones lie
    /// within 50 units of the world origin horizontally.
    /// </summary>
    public Vector3 pointtomove;
    public float disttopoint;
    public float rot;
    public Vector3 posplayer;
    /// <summary>
    /// Distance to posplayer, sampled during the combo and dash charges for their close-range
    /// fallback.
    /// </summary>
    public float newdist;
    public GameObject[] punchseffects;
    public GameObject speedbody;
    /// <summary>
    /// Local copy of the InimigosMortos PlayerPrefs count, reloaded every FixedUpdate step.
    /// </summary>
    public int inimigosmortos;
    /// <summary>
    /// Debounce counter for OnTriggerEnter; a hit lands only while it is 0.
    /// </summary>
    public int hits;
    /// <summary>
    /// Makes a DeadZone contact count once per enemy.
    /// </summary>
    private bool deadZoneCounted;

    // Use this for initialization
    public virtual IEnumerator Start()
    {
        // Unity runs an IEnumerator Start as a coroutine. A scene without an object tagged Player
        // makes this line throw.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        // Random.Range with int bounds gives a starting heading of 0 to 359 degrees.
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);
        // First wander target: a random point in a 30 by 30 square centred on the player, at the
        // player's height.
        pointtomove = new Vector3(Random.Range(Player.transform.position.x - 15, Player.transform.position.x + 15),
            Player.transform.position.y, Random.Range(Player.transform.position.z - 15, Player.transform.position.z + 15));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        // Keeps the enemy passive for 2 s; meanwhile FixedUpdate zeroes the attack timers on each
        // step.
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }


    public virtual void FixedUpdate()
    {
        // Copies the countdowns into EnemyAnimator.timers at indices 1 to 10 (8 and 9 both get
        // movetoback), so that array needs at least 11 entries; index 0 is untouched.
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
        // Reloaded every step so that defeats saved by other enemies are included before this one
        // increments the count.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        // Without control every attack countdown is dropped and atacando is cleared, so a stagger
        // or stun cancels any attack under way.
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

        // Pins the enemy to a fixed ground height, whatever moved it.
        var groundpos = transform.position;
        groundpos.y = -1.53f;
        transform.position = groundpos;
        // Zeroing the x and z quaternion components leaves only a rotation about the vertical
        // axis, which keeps the enemy upright after knockback or turns.
        var uprightz = transform.rotation;
        uprightz.z = 0;
        transform.rotation = uprightz;
        var uprightx = transform.rotation;
        uprightx.x = 0;
        transform.rotation = uprightx;

        // The sweeps below rotate this vector in place, so in a step where both charges run, the
        // dash sweep starts wherever the combo sweep left it.
        Vector3 lineOfSite = targetray.transform.forward; //sentido de colisao do detetor(target) e os parametros dele
        RaycastHit hit = new RaycastHit();
        // Checked on every step, so MenosVida runs on each step while vida is 0 or below, not only
        // once.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }

        if (destroyed == true)
        {
            control = false;
            destroyedObj.active = true;

           
            transform.Translate((-Vector3.forward * movetobackforce) * Time.deltaTime);
            dist = 0;
        }

        // Within 10 units of the wander target, a new target is drawn inside a sphere of radius 50
        // around the world origin and flattened to the player's height.
        if (disttopoint < 10)
        {
            pointtomove = Random.insideUnitSphere * 50;
            pointtomove.y = Player.transform.position.y;
        }
        if (destroyed == false)
        {
            // dist freezes during a stagger, since it only updates while recomporresisttimer is
            // exactly 0.
            if (Player != null && recomporresisttimer == 0 && destroyed == false)
                dist = Vector3.Distance(myTransform.position, Player.transform.position);

            // The guard breaks only strictly below 0. With resistenciavalue 4, one ImpulsePunch
            // leaves 0 and no stagger; a following KiBlastStun reaches -1 and starts one. The
            // stagger also grants invunecooldown seconds of invulnerability.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            // Clearing control here makes the control check at the top of the next step wipe the
            // attack timers.
            if (recomporresisttimer > 0)
            {
                recomporresisttimer -= Time.deltaTime;
                control = false;
            }

            // The countdown overshoots below zero for exactly one step, which ends the stagger.
            // The enemy turns to a random heading and escapes toward poss, a point 50 units ahead
            // of it along that heading.
            if (recomporresisttimer < 0)
            {
                var randomscape = Random.Range(0, 360);
                var newscaperotation = transform.eulerAngles;
                newscaperotation.y = randomscape;
                transform.eulerAngles = newscaperotation;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }

            // While invulnerable, the combo and dash charges freeze, since both need invuneravel
            // to be exactly 0.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            // The overshoot must be snapped to exactly 0 because most gates test == 0, and a small
            // negative remainder would keep them shut.
            if (invuneravel < 0)
            {
                {
                    invuneravel = 0;
                }
            }

            if (control)
            {
                // These countdowns run only with control, so a stun also pauses them.
                if (antecipationaction > 0)
                    antecipationaction -= Time.deltaTime;
                if (antecipationaction < 0)
                    antecipationaction = 0;
                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0)
                    inattacktimer = 0;

                // Combo charge: the enemy walks forward and sweeps eleven 1-unit rays. The first
                // hit starts Punchs, whose opening statement runs before any yield and zeroes
                // combotimer, ending the charge this step.
                if (invuneravel == 0 && combotimer > 0)
                {
                    combotimer -= Time.deltaTime;
                    int combocolid = 0;

                    if (Player != null)
                        posplayer = Player.transform.position;

                    newdist = Vector3.Distance(transform.position, posplayer);
                    if (combocolid == 0)
                        transform.Translate(Vector3.forward * Time.deltaTime * speed);
                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.transform.position, lineOfSite * 1, Color.yellow);

                        // combocolid stops further rays, and further rotation of lineOfSite, after
                        // a hit.
                        if (combocolid == 0)
                        {
                            if (Physics.Raycast(targetray.transform.position, lineOfSite, out hit, 1, layermask))
                            {
                                StartCoroutine(Punchs());
                                combocolid = 1;
                            }

                            lineOfSite = stepAngle * lineOfSite;
                        }
                    }

                    // Fallback when no ray hit but the player is under 2 units away: the -0.1
                    // sentinel makes the block below start Punchs in this same step.
                    if (combocolid == 0 && newdist < 2)
                    {
                        combotimer = -0.1f;
                        combocolid = 1;
                    }
                }

                // Also reached when the countdown overshoots, so Punchs starts on a ray hit, on
                // closeness or on timeout.
                if (combotimer < 0)
                {
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }

                if (kiblasttimer > 0)
                    kiblasttimer -= Time.deltaTime;
                // atacando is released when the Ki blast countdown ends, separately from the
                // coroutine.
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }

                // Dash charge works like the combo charge, with dashspeed and raydist-long rays,
                // and AttackPunch zeroes dashtimer at once. Here lineOfSite rotates on every
                // iteration, even after a hit.
                if (invuneravel == 0 && dashtimer > 0)
                {
                    dasheffectobj.active = true;
                    dashtimer -= Time.deltaTime;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    int pdCollider = 0;

                    if (Player != null)
                        posplayer = Player.transform.position;

                    newdist = Vector3.Distance(transform.position, posplayer);

                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.transform.position, lineOfSite * raydist, Color.green);
                        if (pdCollider == 0)
                        {
                            if (Physics.Raycast(targetray.transform.position, lineOfSite, out hit, raydist, layermask))
                            {
                                StartCoroutine(AttackPunch());
                                pdCollider = 1;
                            }
                        }

                        lineOfSite = stepAngle * lineOfSite;
                    }

                    // Same -0.1 sentinel: the end block below starts AttackPunch and hides the
                    // dash effect.
                    if (pdCollider == 0 && newdist < 2)
                    {
                        dashtimer = -0.1f;
                        pdCollider = 1;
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

                //ativar Invuneravel
                if (Berserker > 0)
                {
                    // Holding invuneravel at 0 keeps the charges and the movement gates open while
                    // the berserk window lasts.
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0)
                    Berserker = 0;

                //Conrta-ataque
                if (scapetimer > 0)
                {
                    // Escape run: dashes forward while turning toward poss with a Slerp factor of
                    // only deltaTime, so the heading converges gradually.
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    var lookatlookat = Quaternion.LookRotation(poss - myTransform.position,
                        transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, lookatlookat, Time.deltaTime);

                    scapetimer -= Time.deltaTime;
                }

                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }

                //jump
                if (transform.position.x > 25)
                    jumpbacktimer = 0;
                if (transform.position.z > 25)
                    jumpbacktimer = 0;

                if (transform.position.x < -25)
                    jumpbacktimer = 0;
                if (transform.position.z < -25)
                    jumpbacktimer = 0;

                // Backpedals at speed; the bounds checks above cancel this once the enemy is past
                // 25 units on x or z.
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(Vector3.forward * Time.deltaTime * -speed);
                }

                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;

//slide
                if (slide > 0)
                {
                    // The condition holds whenever either charge is idle, so the slide pauses only
                    // while both charges run.
                    if (combotimer == 0 || dashtimer == 0)
                    {
                        transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
                        slide -= Time.deltaTime;
                    }
                }

                if (slide < 0)
                {
                    slide = 0;
                    // The end of a slide also releases atacando.
                    atacando = false;
                }
            } //crontrol


            // Releases the wind-up latch once no attack is active and no wind-up is pending.
            if (atacando == false && atacipationactiontime <= 0 && wait > 0)
            {
                atacipationactiontime = 0;
                wait = 0;
            }

            // Knockback runs outside the control block, so it plays during stuns; when it ends,
            // the hit animation flags on EnemyAnimator are cleared.
            if (movetoback > 0)
            {
                movetoback -= Time.deltaTime;
                transform.Translate((-Vector3.forward * movetobackforce) * Time.deltaTime);
            }

            if (movetoback < 0)
            {
                movetoback = 0;
                GetComponent<EnemyAnimator>().hit = false;
                GetComponent<EnemyAnimator>().hit1 = false;
                GetComponent<EnemyAnimator>().hitImpact = false;
            }

            if (control && antecipationaction == 0)
            {
                // Modes 0 and 1 close in. Outside distMin the enemy walks forward, turning toward
                // pointtomove at rot, and the facing block below adds a turn toward the player.
                if (randomattack == 0 || randomattack == 1)
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin &&
                        scapetimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        var lookatplayer = Quaternion.LookRotation(pointtomove - myTransform.position,
                            transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookatplayer,
                            rot * Time.deltaTime);
                    }

                if (randomattack == 2 || randomattack == 3)
                {
                    // Modes 2 and 3 react when the player is inside distMin: Random.Range(0, 3)
                    // picks escape, backpedal or Combo with equal odds.
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 &&
                        jumpbacktimer == 0 && slide == 0)
                    {
                        int tomove = Random.Range(0, 3);
                        Debug.Log(tomove);
                        if (tomove == 0)
                            scapetimer = scapecooldown;
                        if (tomove == 1)
                            jumpbacktimer = jumpbackcooldown;
                        if (tomove == 2)
                        {
                            StartCoroutine(Combo());
                            atacando = true;
                        }
                    }


                    // Outside distMin, modes 2 and 3 wander the same way as modes 0 and 1.
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 &&
                        jumpbacktimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        var lookatplayer = Quaternion.LookRotation(pointtomove - myTransform.position,
                            transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookatplayer,
                            rot * Time.deltaTime);
                    }
                }
            } //crontrol && antecipaction==0


            if (control && antecipationaction == 0)
            {
                if (invuneravel == 0 && scapetimer == 0)
                {
                    // Modes 0 and 1 start a wind-up inside distMin; wait stops it being reloaded
                    // on later steps.
                    if (randomattack == 0 || randomattack == 1)
                        if (dist < distMin && inattacktimer == 0)
                        {
                            if (wait == 0)
                            {
                                atacipationactiontime = atacipationactioncooldown[randomattack];
                                atacando = true;
                            }

                            wait = 1;
                        }

                    // Modes 2 and 3 trigger only in the band between 15 and 20 units, both ends
                    // excluded.
                    if (randomattack == 2 || randomattack == 3)
                        if (dist > 15 && dist < 20 && inattacktimer == 0)
                        {
                            if (wait == 0)
                            {
                                atacipationactiontime = atacipationactioncooldown[randomattack];
                                atacando = true;
                            }

                            wait = 1;
                        }

                    // Fires once the wind-up has overshot below 0; each attack launches only if
                    // its own timer is idle.
                    if (atacando == true && atacipationactiontime < 0)
                    {
                        if (randomattack == 0)
                        {
                            if (combotimer == 0)
                                StartCoroutine(Combo());
                        }

                        if (randomattack == 1)
                        {
                            if (kiblasttimer == 0)
                                StartCoroutine(Kiblast());
                        }

                        if (randomattack == 2)
                        {
                            if (dashtimer == 0)
                                StartCoroutine(Dash());
                        }

                        if (randomattack == 3)
                        {
                            if (especialtimer == 0)
                                StartCoroutine(Especial());
                        }

                        atacipationactiontime = 0;
                    }
                }

                // Counted down after the check above. A 0.03 s wind-up with 0.02 s steps reads
                // 0.01, then -0.01, and fires on the following step.
                if (atacipationactiontime > 0)
                    atacipationactiontime -= Time.deltaTime;
            }


            if (control)
            {
                // Turns toward the player at rotspeed when no charge, escape, turn cooldown or
                // attack timer is active: modes 0 and 1 within distMax, modes 2 and 3 within 20
                // units.
                if (randomattack == 0 || randomattack == 1)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 &&
                        dashtimer == 0 &&
                        combotimer == 0 && dist < distMax)
                    {
                        if (Player != null)
                        {
                            var lookatplayerrot = Quaternion.LookRotation(Player.transform.position - myTransform.position,
                                transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, lookatplayerrot,
                                rotspeed * Time.deltaTime);
                        }
                    }

                if (randomattack == 2 || randomattack == 3)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 &&
                        dashtimer == 0 &&
                        combotimer == 0 && dist < 20)
                    {
                        if (Player != null)
                        {
                            var lookatplayerrot = Quaternion.LookRotation(Player.transform.position - myTransform.position,
                                transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, lookatplayerrot,
                                rotspeed * Time.deltaTime);
                        }
                    }


                // Also faces the player while a wind-up is pending but atacando has been cleared,
                // for example by invulnerability.
                if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 &&
                    inattacktimer == 0 && atacipationactiontime > 0) //stop e recuo
                {
                    if (Player != null)
                    {
                        var lookatplayerrot = Quaternion.LookRotation(Player.transform.position - myTransform.position,
                            transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookatplayerrot,
                            rotspeed * Time.deltaTime);
                    }
                }
            }
        } //destroyed
    }

    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine. hits debounces damage: only the
    /// first qualifying collider registers until hits is reset at the end of its call, 0.05 s
    /// later. After ImpulsePunch that is about 1.05 s, because of the extra wait.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Only the call that raised hits resets it, so a call that registered nothing cannot clear
        // another call's debounce. An ImpulsePunch call raises hits to 1; a contact 0.02 s later
        // snapshots 1, adds nothing and leaves hits alone.
        int hitsAtEntry = hits;
        // The deadZoneCounted guard counts the defeat once even if several DeadZone contacts
        // arrive before the object is destroyed 1 s later. FixedUpdate reloads the counter every
        // step, so defeats saved by other enemies are included before incrementing.
        if (colliderTrigger.gameObject.tag == "DeadZone")
        {
            if (!deadZoneCounted)
            {
                deadZoneCounted = true;
                // Raising hits also blocks the damage branches below for this contact.
                hits++;
                inimigosmortos++;
                PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
                Destroy(gameObject, 1);
            }
        }

        if (rodaraocolidirTime == 0)
        {
            if (colliderTrigger.tag == "Fire")
            {
                rodaraocolidirTime = rodaraocolidirCooldown;
                // hitrot's forward points from the enemy to the world origin, so its yaw is that
                // heading, and the new yaw is random within 50 degrees either side. The x and z
                // passed in are quaternion components, which FixedUpdate keeps at zero.
                var hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
                transform.rotation = Quaternion.Euler(transform.rotation.x,
                    Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
            }
        }


        //Da Impecto
        if (Berserker == 0)
        {
            if (scapetimer == 0)
            {
                if (hits == 0)
                {
                    // KiBlastStun costs 1 resistance and half the index 0 knockback, but no vida,
                    // and it ignores invulnerability.
                    if (colliderTrigger.gameObject.name == "KiBlastStun")
                    {
                        resistencia -= 1;
                        hits++;
                        movetoback = movetobackcooldown[0]/2;
                    }
                }
            }
        }

        if (invuneravel == 0)
        {
            //Dar Golpe
            if (Berserker == 0)
            {
                if (scapetimer == 0)
                {
                    if (hits == 0)
                    {
                        // The yield keeps this call, and with it hits, alive for 1 s, so the
                        // resistance loss and knockback apply only after the stun, when control is
                        // set back to true.
                        if (colliderTrigger.gameObject.name == "ImpulsePunch")
                        {
                            control = false;
                            vida -= 1;
                            hits++;
                            GetComponent<EnemyAnimator>().hit1 = true;
                            yield return new WaitForSeconds(1f);
                            control = true;
                            resistencia -= 4;
                            movetoback = movetobackcooldown[0];
                        }
                    }
                }
            }

            if (Berserker == 0)
            {
                if (scapetimer == 0)
                {
                    if (hits == 0)
                    {
                        // ImpulseKiblast costs 1 resistance and 1 vida, with full knockback and no
                        // stun.
                        if (colliderTrigger.gameObject.name == "ImpulseKiblast")
                        {
                            resistencia -= 1;
                            vida -= 1;
                            hits++;
                            GetComponent<EnemyAnimator>().hit = true;
                            movetoback = movetobackcooldown[0];
                        }
                    }
                }
            }

            if (hits == 0)
            {
                // The only damaging contact not blocked by Berserker or an escape. It cancels
                // every attack and escape timer, ends Berserker, and costs 4 resistance and 1 vida
                // with the index 1 knockback.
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

        // Window during which other contacts are ignored.
        yield return new WaitForSeconds(0.05f);
        if (hits > hitsAtEntry) hits = 0;
    }

    public virtual IEnumerator Combo()
    {
        // After a 1 s delay the charge starts; combotimer and inattacktimer share its length,
        // which keeps the wander and facing blocks off while charging.
        yield return new WaitForSeconds(1);
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    public virtual IEnumerator Punchs()
    {
        // Zeroed before any yield, so the charge ends in the same step that StartCoroutine is
        // called.
        combotimer = 0;
        GetComponent<EnemyAnimator>().combo = true;
        int randanim = 0;

        if (control)
        {
            if (invuneravel == 0)
            {
                var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
                // Parented to the enemy so the spawned combo object moves with it.
                combo.transform.parent = transform;
            }
        }

        // Four punches, each hiding speedbody, waiting 0.1 s, showing effect r, waiting 0.1 s and
        // hiding it: 0.8 s in all. punchseffects needs four entries.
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
        } //for


        speedbody.active = true;
        // Rerolls the mode and, 0.5 s later, releases atacando and the latch, about 1.3 s after
        // the start.
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimator>().combo = false;
        wait = 0;
    }

    public virtual IEnumerator Kiblast()
    {
        // Starts the pause that stops movement and triggering. kiblasttimer and inattacktimer both
        // run kiblastcooldown, and the shot spawns after that same delay if the enemy still has
        // control and is not invulnerable.
        antecipationaction = antecipationactioncooldown;

        kiblasttimer = kiblastcooldown;

        inattacktimer = kiblastcooldown;

        yield return new WaitForSeconds(kiblastcooldown);
        if (control)
        {
            if (invuneravel == 0)
                Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        }

        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    public virtual IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;

        GetComponent<EnemyAnimator>().especial = true;
        // Berserker starts at once and the object spawns after 1 s. The coroutine ends
        // especialcooldown - 1 s after start (4 s for a cooldown of 5), while especialtimer keeps
        // atacando set until FixedUpdate counts it out.
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if (control)
        {
            if (invuneravel == 0)
                Instantiate(especialObj, target.transform.position, target.transform.rotation);
        }

        yield return new WaitForSeconds(especialcooldown - 2);
        randomattack = Random.Range(0, 4);
        GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }

    public virtual IEnumerator Dash()
    {
        antecipationaction = antecipationactioncooldown;


        // After a 1 s pause, the dash charge in FixedUpdate begins, with Berserker started at the
        // same moment.
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    public virtual IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        // Zeroed before the first yield, ending the charge in the calling step. dashObj spawns
        // unparented at target, unlike the combo object.
        dashtimer = 0;
        GetComponent<EnemyAnimator>().powerPunch = true;
        if (control)
        {
            if (invuneravel == 0)
                Instantiate(dashObj, target.transform.position, target.transform.rotation);
        }

        yield return new WaitForSeconds(0.5f);
        // After 0.5 s it clears the animation flag, wind-up and latch, hides the dash effect and
        // rerolls the mode.
        GetComponent<EnemyAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);
    }

    /// <summary>
    /// Empty overridable hook, invoked on every FixedUpdate step while vida is 0 or below.
    /// </summary>
    public virtual void MenosVida()
    {
    }
}
