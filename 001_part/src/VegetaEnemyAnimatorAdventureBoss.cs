/*
 * Runs a boss enemy's behaviour each physics step as a set of float countdown timers that gate one
 * another. FixedUpdate counts them down, moves and turns the body, and picks attacks, while the
 * coroutines (Punchs, Kiblast, Dash, Especial, AttackPunch) start timers, wait, spawn attack
 * prefabs and pick the next randomattack. OnTriggerEnter applies hits from named colliders by
 * lowering vida and resistencia and setting a knockback time in movetoback. When resistencia drops
 * below zero the boss staggers and then escapes in a random direction; when vida reaches zero it
 * slides back and MenosVida spawns esfera and destroys the object. Timer values are mirrored each
 * step into a sibling EnemyAnimatorAdventure component, and most gates compare floats against
 * exactly zero, so the countdowns are set back to 0 when they expire.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class VegetaEnemyAnimatorAdventureBoss : MonoBehaviour
{
    /// <summary>
    /// control gates the movement and attack logic in FixedUpdate, and the fall, death and stagger
    /// code switches it off. atacando marks an attack as committed and blocks walking and new
    /// close-range choices.
    /// </summary>
    public bool control, atacando;
    /// <summary>
    /// vida loses 1 per damaging hit, and the boss dies at 0 or below. resistencia loses 1 or 4 per
    /// hit and, once below 0, triggers a stagger and is refilled from resistenciavalue. Example:
    /// resistenciavalue 10 and three ImpulsePunch hits give 6, 2, then -2, which staggers.
    /// </summary>
    public int vida, resistencia, resistenciavalue;
    public Transform Player, myTransform;
    public Animator anim;
    /// <summary>
    /// While invuneravel counts down above 0, attacks and turning are held and atacando is forced
    /// false; a stagger sets it to invunecooldown.
    /// </summary>
    public float invuneravel, invunecooldown;
    public float recomporresisttimer, resistenciacooldown;
    public float speed, rotspeed, dashspeed;
    public GameObject target;
    public Transform targetray;
    public float raydist;
    /// <summary>
    /// inattacktimer is set to an attack's length when the attack starts and blocks walking and
    /// turning until it counts down to 0.
    /// </summary>
    public float inattacktimer, combotimer, combocooldown;
    public GameObject comboObj;
    public float dashtimer, dashcooldown;
    public GameObject dashObj;
    public GameObject dasheffectobj;
    public float kiblasttimer, kiblastcooldown;
    public GameObject kiblastObj;
    public float especialtimer, especialcooldown;
    public GameObject especialObj, especialObjAnim;
    /// <summary>
    /// movetoback is the remaining knockback time; while it is above 0 the boss is pushed backward
    /// at movetobackforce units per second. movetobackcooldown index 0 is used by ImpulsePunch and
    /// ImpulseKiblast (half of it for KiBlastStun) and index 1 by ImpulseEspecial, so the array
    /// needs at least two entries.
    /// </summary>
    public float movetoback;
    public float[] movetobackcooldown;
    public float movetobackforce;
    /// <summary>
    /// rodaraocolidirTime is set when a Fire-tagged trigger is entered. While it is above 0, it
    /// stops the boss turning toward the player and blocks another Fire turn.
    /// </summary>
    public float rodaraocolidirTime, rodaraocolidirCooldown;
    public float atacipationactiontime;
    /// <summary>
    /// Indexed by randomattack when a windup is armed, so it needs at least four entries;
    /// atacipationactiontime then counts that windup down, and the attack fires once it goes below
    /// 0.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// wait is 1 while a windup is armed, so the arming code does not restart atacipationactiontime
    /// every step; the attack coroutines and the out-of-range checks set it back to 0.
    /// </summary>
    public int wait;
    public float waitreturn;
    /// <summary>
    /// antecipationaction is a pause after an attack choice; while it is above 0 it blocks walking,
    /// close-range choices and the attack trigger.
    /// </summary>
    public float antecipationaction, antecipationactioncooldown;
    /// <summary>
    /// scapetimer runs an escape at dashspeed toward poss; jumpbacktimer walks the boss backward at
    /// speed.
    /// </summary>
    public float scapetimer, scapecooldown;
    public float jumpbacktimer, jumpbackcooldown;
    public float slide, slidecooldown;
    /// <summary>
    /// While Berserker is above 0, invuneravel is held at 0 and the KiBlastStun, ImpulsePunch and
    /// ImpulseKiblast hits are ignored; only ImpulseEspecial still lands, and it clears Berserker.
    /// </summary>
    public float Berserker, Berserkercooldown;
    /// <summary>
    /// destroyed is set once vida reaches 0, and nothing in this class clears it; destroyedObj is
    /// shown while it holds.
    /// </summary>
    public bool destroyed;
    public GameObject destroyedObj;
    /// <summary>
    /// dist is the distance to the player, compared against distMin for close actions and distMax
    /// for facing the player. It is only refreshed when no stagger is running and is held at 0
    /// after death.
    /// </summary>
    public float dist, distMax, distMin;
    /// <summary>
    /// Selects the next action. 0 is a combo and 1 a Kiblast, both triggered inside distMin; 2 is a
    /// Dash and 3 an Especial, both triggered when dist is between 15 and 20. Punchs, Kiblast,
    /// Especial and AttackPunch each pick a new value from 0 to 3 when they finish.
    /// </summary>
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// Each ray in the hit sweeps is turned a further 5 degrees around the up axis, so the 11 rays
    /// span 0 to 50 degrees from targetray's forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    public Vector3 InitialRotaion;
    public Vector3 poss;
    /// <summary>
    /// When moveinfixedarea is set, pointtomove is re-rolled inside a sphere of radius areasize
    /// around initialPosition each time the boss gets within 10 units of it.
    /// </summary>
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
    /// <summary>
    /// hits is set by each damaging trigger and reset 0.05 s after each trigger entry, so further
    /// damaging triggers inside that window are dropped.
    /// </summary>
    public int inimigosmortos, hits;
    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Counts RockCrushHitImpact spawns during one knockback and is reset to 0 when movetoback
    /// expires, so at most one impact spawns per knockback.
    /// </summary>
    public int callrockcrush;
    /// <summary>
    /// caindo puts the boss into a fall: control is off, the boss tilts and slides, and its height
    /// and tilt are no longer pinned. caidoDirection stays 0 until the first falling step picks 1
    /// (forward) or 2 (backward).
    /// </summary>
    public bool caindo;
    public Vector3 caindoRotation;
    public int caidoDirection;
    public GameObject esfera;
    /// <summary>
    /// Counts MenosVida calls, so esfera is spawned only on the first one.
    /// </summary>
    public int call;
    // Use this for initialization
    public virtual void Start()
    {
        // A Player-tagged object must exist when Start runs, because the result's transform is
        // read directly.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        // Random.Range with int arguments excludes the maximum, so the starting yaw is a whole
        // number from 0 to 359.
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
        initialPosition = transform.position;
        // Sets the first wander target, with x and z within 15 units of the spawn point, at the
        // player's height. Example: spawning at x 10, z -4 gives x from -5 to 25 and z from -19 to
        // 11.
        pointtomove = new Vector3(UnityEngine.Random.Range((initialPosition.x) - 15, (initialPosition.x) + 15), Player.position.y, UnityEngine.Random.Range((initialPosition.z) - 15, (initialPosition.z) + 15));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
    }
    public virtual void FixedUpdate()
    {
        // This runs every step, so once the intro is over control is turned back on at the top of
        // each step. The fall, death and stagger code below must switch it off again on every step
        // to keep the boss still.
        if (!GetComponent<InicialAnimAdventureMode>().active)
            control = true;
        if (control)
        {
            // Mirrors timers into the sibling EnemyAnimatorAdventure's timers array at indices 1
            // to 10, so that array needs at least 11 entries. The values copied are those left by
            // the previous step, because this runs before any countdown; movetoback goes into both
            // 8 and 9.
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
        // With control off (intro, stagger, fall, death), attack timers are cleared so no attack
        // carries over when control returns.
        if (!control || caindo || destroyed || recomporresisttimer > 0)
        {
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            scapetimer = 0;
            kiblasttimer = 0;
            atacando = false;
        }
        // myTransform is assigned here on each step before MenosVida reads it further down, so
        // that call always sees it set.
        myTransform = transform;
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);
        // Pins the height to -1.53 unless falling, undoing any vertical drift from the local-space
        // translations.
        if (!caindo)
        {
            float VarY = -1.53f;
            var posterY = transform.position;
            posterY.y = VarY;
            transform.position = posterY;
        }
        // Unless falling, zeroes the rotation quaternion's x and z components and keeps its y and
        // w parts, which hold the yaw of an upright body, so the boss stays upright after Slerps
        // and knockbacks.
        int varsky = 0;
        var sky = transform.rotation;
        if (!caindo) sky.z = varsky;
        transform.rotation = sky;
        int varx = 0;
        var qx = transform.rotation;
        if (!caindo) qx.x = varx;
        transform.rotation = qx;
        // While falling, the direction is chosen on the first falling step and then kept: 1 when
        // movetoback is 0 at that point, 2 when it is above 0. Direction 1 tilts toward
        // caindoRotation.x and slides forward at speed; direction 2 tilts toward its negative and
        // slides back.
        if (caindo){
            control = false;
            // Only caindoRotation.x is read below, as the tilt target.
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            if (movetoback == 0)
            {
              if(caidoDirection==0){
              caidoDirection=1;
              }
              if (caidoDirection==1){
                // The tilt closes speed/2 × deltaTime of the remaining gap each step; with speed
                // 10 and a 0.02 s step, that is 10 percent.
                float forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);

                var fallAngles = transform.eulerAngles;
                fallAngles.x = forwardTilt;
                transform.eulerAngles = fallAngles;
                transform.Translate(Vector3.forward * Time.deltaTime * speed);
              }
            }
            if (movetoback>0||destroyed==true){
              if(caidoDirection==0){
              caidoDirection=2;
              }
              if (caidoDirection==2){
                // Holding movetoback at 1 keeps this branch selected and keeps the knockback push
                // below running for the whole fall while the boss is alive.
                movetoback=1;
                // LerpAngle takes the short way across the 0/360 wrap of eulerAngles.x when
                // tilting toward -caindoRotation.x.
                float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed/2);
                var fallAngles = transform.eulerAngles;
                fallAngles.x = backwardTilt;
                transform.eulerAngles = fallAngles;
                transform.Translate(Vector3.back * Time.deltaTime * speed);
              }
            }
        }

        Vector3 raydirection = targetray.forward;
        RaycastHit hit = new RaycastHit();
        // The death check runs on every step while vida is 0 or less; MenosVida guards its spawn
        // with call, so repeated calls do not spawn esfera again.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }

        // After death, control stays off and the boss keeps sliding backward at movetobackforce
        // until the scheduled destroy.
        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }

        if (moveinfixedarea)
        {

            // Re-rolls the wander point once the boss is within 10 units of it. The y is replaced
            // by the player's height, so only the horizontal offset from initialPosition, up to
            // areasize, matters.
            if (disttopoint < 10)
            {
                pointtomove = initialPosition + UnityEngine.Random.insideUnitSphere * areasize;
                pointtomove.y = Player.position.y;
            }

        }

        if (destroyed == false)
        {


            // dist freezes at its last value during a stagger, because it is only refreshed while
            // recomporresisttimer is exactly 0.
            if (Player != null && recomporresisttimer == 0 && destroyed == false)
                dist = Vector3.Distance(myTransform.position, Player.position);

            // A stagger needs resistencia strictly below 0, so reaching exactly 0 does not
            // stagger. Example: with resistenciavalue 8, two ImpulsePunch hits reach 0 and a third
            // reaches -4, which staggers. The recovery timer, refill and invulnerability are set
            // together.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            // The recovery check follows the countdown directly, so the step on which the timer
            // crosses below 0 also runs the recovery below.
            if (recomporresisttimer > 0)
            {
                recomporresisttimer -= Time.deltaTime;
                control = false;
            }
            // Recovery end: the boss faces a random yaw and starts an escape. poss is the point 50
            // units ahead along that yaw, and the escape steers toward it.
            if (recomporresisttimer < 0)
            {
                int varrand = 0;
                varrand = UnityEngine.Random.Range(0, 360);
                var Var2
                    = transform.eulerAngles;
                Var2.y = varrand;
                transform.eulerAngles = Var2;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }
            // invuneravel keeps atacando false while it counts down, and it is clamped to 0
            // because most gates test for exactly 0.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0)
                invuneravel = 0;

            // Everything in this block runs only while control is on, so stagger, falls and death
            // freeze these countdowns as well as the attacks.
            if (control)
            {


                if (antecipationaction > 0)
                    antecipationaction -= Time.deltaTime;
                if (antecipationaction < 0)
                    antecipationaction = 0;

                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0)
                    inattacktimer = 0;

                // During a combo run, while combotimer is above 0, the boss walks forward at speed
                // and sweeps 11 rays of length 1 against layermask. The run ends in Punchs in one
                // of three ways: a ray hit, getting within 2 units of the player (combotimer set
                // to -0.1), or the timer running out below 0. The last two are handled by the
                // check after this block.
                if (invuneravel == 0)
                {
                    if (combotimer > 0)
                    {
                        combotimer -= Time.deltaTime;
                        int combo = 0;
                        if (Player != null)
                            posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);
                        if (combo == 0)
                          transform.Translate(Vector3.forward * Time.deltaTime * speed);
                        for (int punch = 0; punch < 11; punch++)
                        {
                            Debug.DrawRay(targetray.position, raydirection * 1, Color.yellow);
                            if (combo == 0)
                            {
                                if (Physics.Raycast(targetray.position, raydirection, out hit, 1, layermask))
                                {
                                    // StartCoroutine runs Punchs up to its first yield straight
                                    // away, so combotimer is already 0 when the check below runs,
                                    // and Punchs is not started twice.
                                    StartCoroutine(Punchs());
                                    combo = 1;
                                }
                                raydirection = stepAngle * raydirection;
                            }
                        }
                        if (combo == 0)
                        {
                            if (newdist < 2)
                            {
                                // A small negative value routes to the Punchs start just below, in
                                // this same step.
                                combotimer = -0.1f;
                                combo = 1;
                            }
                        }
                    }
                }
                if (combotimer < 0)
                {
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }


                if (kiblasttimer > 0)
                    kiblasttimer -= Time.deltaTime;
                // When the Kiblast timer expires, atacando is released so the boss can move and
                // choose again.
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }

                // The dash run follows the same pattern as the combo, but it moves at dashspeed,
                // uses rays of length raydist and ends in AttackPunch.
                if (invuneravel == 0)
                {
                    if (dashtimer > 0)
                    {
                        dasheffectobj.active = true;
                        dashtimer -= Time.deltaTime;
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                        int Dash = 0;
                        if (Player != null)
                            posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);
                        for (int punch = 0; punch < 11; punch++)
                        {
                            Debug.DrawRay(targetray.position, raydirection * raydist, Color.green);
                            if (Dash == 0)
                                if (Physics.Raycast(targetray.position, raydirection, out hit, raydist, layermask))
                                {
                                    StartCoroutine(AttackPunch());
                                    Dash = 1;
                                }
                            raydirection = stepAngle * raydirection;
                        }
                        if (Dash == 0)
                        {
                            if (newdist < 2)
                            {
                                dashtimer = -0.1f;
                                Dash = 1;
                            }
                        }
                    }
                }
                // This is reached through the near-player shortcut or a timeout. The ray-hit path
                // skips it because AttackPunch zeroes dashtimer before its first yield.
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

                // Berserker holds invuneravel at 0 on each step, so the invuneravel == 0 gates
                // stay open during a Dash or Especial.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker < 0)
                    Berserker = 0;

                // The escape only advances while no other attack timer is running; until then
                // scapetimer is neither spent nor moving the boss. It drives forward at dashspeed
                // and turns toward poss with a Slerp factor of deltaTime, a rate of one per
                // second.
                if (scapetimer > 0)
                {
                    if (combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
                    {
                        dasheffectobj.active = true;
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                        if (poss != null)
                        {
                            Quaternion myRotation2 = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, myRotation2, Time.deltaTime);
                            scapetimer -= Time.deltaTime;
                        }
                    }
                }
                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }

                // The jump back stops as soon as the boss is outside ±25 on x or z, so it cannot
                // back further out of that square.
                if (transform.position.x > 25) jumpbacktimer = 0;
                if (transform.position.z > 25) jumpbacktimer = 0;
                if (transform.position.x < -25) jumpbacktimer = 0;
                if (transform.position.z < -25) jumpbacktimer = 0;

                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;

                // The slide runs unless both combotimer and dashtimer are nonzero. Its speed is
                // slide × 5 and falls as slide runs down; starting at 1, it begins at 5 units per
                // second and reaches 0 after one second.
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

            // Releases the windup lock: once the boss is not attacking and the windup time is used
            // up, wait is cleared so a new windup can be armed.
            if (atacando == false)
            {
                if (atacipationactiontime <= 0 && wait > 0)
                {
                    atacipationactiontime = 0;
                    wait = 0;
                }
                if (atacipationactiontime < 0)
                    atacipationactiontime = 0;
            }


            // The knockback push runs outside the control block, so it continues during a stagger.
            if (movetoback > 0)
            {

                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }
            // The end of a knockback clears the hit flags on EnemyAnimatorAdventure and allows a
            // new RockCrushHitImpact.
            if (movetoback < 0)
            {
                movetoback = 0;
                GetComponent<EnemyAnimatorAdventure>().hit = false;
                GetComponent<EnemyAnimatorAdventure>().hit1 = false;
                GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
                callrockcrush = 0;
            }
            // Spawns one RockCrushHitImpact, parented to the boss, in the last 0.1 s of a
            // knockback, and only if invuneravel is running at that moment, as it is after a
            // stagger.
            if (callrockcrush == 0)
            {
                if (invuneravel > 0)
                {
                    if (movetoback > 0)
                    {
                        if (movetoback < 0.1f)
                        {
                            callrockcrush += 1;
                            var rock = (GameObject)Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
                            rock.transform.parent = transform;
                        }
                    }
                }
            }

            if (control)
            {

                // Movement and close-range choices run only once the antecipationaction pause is
                // over.
                if (antecipationaction == 0)
                {
                    // For combo and Kiblast picks, the boss walks toward pointtomove, not the
                    // player, while farther than distMin; the facing code further down turns it
                    // toward the player within distMax.
                    if (randomattack == 0 || randomattack == 1)
                    {
                        if (atacando == false)
                            if (invuneravel == 0)
                                if (inattacktimer == 0)
                                    if (dist > distMin)
                                        if (scapetimer == 0)
                                            if (slide == 0)
                                            {
                                                transform.Translate(Vector3.forward * speed * Time.deltaTime);
                                                Quaternion myRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                                                transform.rotation = Quaternion.Slerp(myTransform.rotation, myRotation, rot * Time.deltaTime);
                                            }
                    }
                    // For Dash and Especial picks, the boss reacts when it is closer than distMin
                    // and fully idle. It makes one of three choices (an escape, a jump back or a
                    // combo), and each is followed by a 2-second antecipationaction pause; go
                    // limits this to one choice per step.
                    if (randomattack == 2 || randomattack == 3)
                    {
                        int go = 0;
                        if (atacando == false)
                            if (antecipationaction == 0)
                                if (invuneravel == 0)
                                    if (inattacktimer == 0)
                                        if (dist < distMin)
                                            if (scapetimer == 0)
                                                if (jumpbacktimer == 0)
                                                    if (slide == 0)
                                                        if (combotimer == 0)
                                                            if (dashtimer == 0)
                                                                if (especialtimer == 0)
                                                                    if (kiblasttimer == 0)
                                                                        if (go == 0)

                                                                        {
                                                                            int randomattackClose = UnityEngine.Random.Range(0, 3);
                                                                            Debug.Log(randomattackClose);
                                                                            if (randomattackClose == 0)
                                                                            {
                                                                                scapetimer = scapecooldown;
                                                                                antecipationaction = 2;
                                                                            }
                                                                            if (randomattackClose == 1)
                                                                            {
                                                                                jumpbacktimer = jumpbackcooldown;
                                                                                antecipationaction = 2;
                                                                            }
                                                                            if (randomattackClose == 2)
                                                                            {
                                                                                antecipationaction = 2;
                                                                                atacando = true;
                                                                                Combo();
                                                                            }
                                                                            go += 1;
                                                                            Debug.Log(go);
                                                                        }
                        // Outside distMin, this pick walks toward pointtomove in the same way as
                        // the combo and Kiblast picks.
                        if (atacando == false)
                            if (antecipationaction == 0)
                                if (invuneravel == 0)
                                    if (inattacktimer == 0)
                                        if (dist > distMin)
                                            if (scapetimer == 0)
                                                if (jumpbacktimer == 0)
                                                    if (slide == 0)
                                                    {
                                                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                                                        Quaternion myRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                                                        transform.rotation = Quaternion.Slerp(myTransform.rotation, myRotation, rot * Time.deltaTime);
                                                    }
                    }
                }

                if (antecipationaction == 0)
                {

                    if (invuneravel == 0)
                    {
                        if (scapetimer == 0)
                        {
                            // To arm a windup while in range and not busy, the first step sets
                            // atacipationactiontime from atacipationactioncooldown[randomattack]
                            // and sets atacando; wait = 1 stops re-arming on later steps. Leaving
                            // the range clears wait and atacando.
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
                                        wait = 0;
                                        atacando = false;
                                    }
                                }
                            }

                            if (atacipationactiontime == 0)
                            {
                                if (randomattack == 2 || randomattack == 3)
                                {
                                    // Dash and Especial only arm between 15 and 20 units, a fixed
                                    // band that does not depend on distMin or distMax.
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
                            // Fires the chosen attack once the windup count has gone below 0, and
                            // only when no other attack timer is running. The countdown comes
                            // after this check, so the step that takes it below 0 does not fire;
                            // the next step does. Example: a 0.5 s windup fires roughly 0.5 s plus
                            // one step after arming.
                            if (atacando == true)
                            {
                                if (atacipationactiontime < 0)
                                {
                                    if (inattacktimer == 0)
                                    {
                                        if (randomattack == 0)
                                            if (kiblasttimer == 0)
                                                if (dashtimer == 0)
                                                    if (especialtimer == 0)
                                                        if (jumpbacktimer == 0)
                                                            if (scapetimer == 0)
                                                                if (combotimer == 0)
                                                                    Combo();
                                        if (randomattack == 1)
                                            if (combotimer == 0)
                                                if (dashtimer == 0)
                                                    if (especialtimer == 0)
                                                        if (jumpbacktimer == 0)
                                                            if (scapetimer == 0)
                                                                if (kiblasttimer == 0)
                                                                    StartCoroutine(Kiblast());
                                        if (randomattack == 2)
                                            if (combotimer == 0)
                                                if (kiblasttimer == 0)
                                                    if (especialtimer == 0)
                                                        if (jumpbacktimer == 0)
                                                            if (scapetimer == 0)
                                                                if (dashtimer == 0)
                                                                    StartCoroutine(Dash());
                                        if (randomattack == 3)
                                            if (combotimer == 0)
                                                if (kiblasttimer == 0)
                                                    if (dashtimer == 0)
                                                        if (jumpbacktimer == 0)
                                                            if (scapetimer == 0)
                                                                if (especialtimer == 0)
                                                                    StartCoroutine(Especial());
                                        // Reset to 0 whether or not an attack started.
                                        atacipationactiontime = 0;
                                    }
                                }
                            }
                        }
                    }

                    if (atacipationactiontime > 0)
                        atacipationactiontime -= Time.deltaTime;

                }

                // Turns toward the player at rotspeed when idle enough: within distMax for combo
                // and Kiblast picks, within 20 for Dash and Especial. This Slerp runs after the
                // walking Slerp toward pointtomove in the same step, so it has the last say on
                // facing.
                if (control)
                {
                    if (randomattack == 0 || randomattack == 1)
                    {
                        if (invuneravel == 0)
                            if (rodaraocolidirTime == 0)
                                if (inattacktimer == 0)
                                    if (scapetimer == 0)
                                        if (dashtimer == 0)
                                            if (combotimer == 0)
                                                if (dist < distMax)
                                                {
                                                    if (Player != null)
                                                    {
                                                        Quaternion myRotation1 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                                                        transform.rotation = Quaternion.Slerp(myTransform.rotation, myRotation1, rotspeed * Time.deltaTime);
                                                    }
                                                }
                    }
                    if (randomattack == 2 || randomattack == 3)
                    {
                        if (invuneravel == 0)
                            if (rodaraocolidirTime == 0)
                                if (inattacktimer == 0)
                                    if (scapetimer == 0)
                                        if (dashtimer == 0)
                                            if (combotimer == 0)
                                                if (dist < 20)
                                                {
                                                    if (Player != null)
                                                    {
                                                        Quaternion myRotation1 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                                                        transform.rotation = Quaternion.Slerp(myTransform.rotation, myRotation1, rotspeed * Time.deltaTime);
                                                    }
                                                }
                    }
                    // Also faces the player while a windup count is running and atacando is off.
                    if (atacando == false)
                        if (invuneravel == 0)
                            if (rodaraocolidirTime == 0)
                                if (scapetimer == 0)
                                    if (inattacktimer == 0)
                                        if (atacipationactiontime > 0)
                                        {
                                            if (Player != null)
                                            {
                                                Quaternion myRotation1 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                                                transform.rotation = Quaternion.Slerp(myTransform.rotation, myRotation1, rotspeed * Time.deltaTime);
                                            }
                                        }
                }
            }
        }

    }
    /// <summary>
    /// Declared as an IEnumerator so Unity runs it as a coroutine: damage applies on entry, and
    /// hits is cleared 0.05 s later.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        if (rodaraocolidirTime == 0)
        {
            // A Fire-tagged trigger turns the boss to a random yaw within 50 degrees either side
            // of hitrot's yaw and starts rodaraocolidirTime, which blocks repeat turns and
            // player-facing until it runs out.
            if (colliderTrigger.tag == "Fire")
            {
                rodaraocolidirTime = rodaraocolidirCooldown;
                var hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
                transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
            }
        }
        // KiBlastStun is not gated by invuneravel and costs only 1 resistencia and no vida, with
        // half the knockback time of ImpulsePunch.
        if (Berserker == 0)
            if (scapetimer == 0)
                if (hits == 0)
                    if (colliderTrigger.gameObject.name == "KiBlastStun")
                    {
                        resistencia -= 1;
                        hits += 1;
                        movetoback = movetobackcooldown[0] / 2;
                    }
        if (invuneravel == 0)
        {


            // ImpulsePunch costs 1 vida and 4 resistencia, sets the full knockback from
            // movetobackcooldown[0] and spawns a ground smoke effect parented to the boss. control
            // is true on return whatever it was before.
            if (Berserker == 0)
                if (scapetimer == 0)
                    if (hits == 0)
                        if (colliderTrigger.gameObject.name == "ImpulsePunch")
                        {
                            control = false;
                            vida -= 1;
                            hits += 1;
                            GetComponent<EnemyAnimatorAdventure>().hit1 = true;
                            control = true;
                            resistencia -= 4;
                            movetoback = movetobackcooldown[0];
                            GameObject slidesmoke = (GameObject)(Instantiate(groundSmokeSlide, transform.position, transform.rotation));
                            slidesmoke.transform.parent = transform;
                        }


            // ImpulseKiblast costs 1 vida and 1 resistencia, with the same knockback as
            // ImpulsePunch.
            if (Berserker == 0)
                if (scapetimer == 0)
                    if (hits == 0)
                        if (colliderTrigger.gameObject.name == "ImpulseKiblast")
                        {
                            resistencia -= 1;
                            vida -= 1;
                            hits += 1;
                            GetComponent<EnemyAnimatorAdventure>().hit = true;
                            movetoback = movetobackcooldown[0];
                        }


            // ImpulseEspecial ignores Berserker and scapetimer. It cancels every attack timer, the
            // escape, Berserker and atacando, costs 1 vida and 4 resistencia, and sets the
            // knockback from movetobackcooldown[1].
            if (hits == 0)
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
                    resistencia -= 4;
                    vida -= 1;
                    hits += 1;
                    GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
                    movetoback = movetobackcooldown[1];
                }
        }

        // Clearing hits after the wait reopens the damage gates; a second entry within 0.05 s of a
        // damaging one finds hits at 1 and does no damage.
        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }
    /// <summary>
    /// Starts a combo run. combotimer drives the walk-and-sweep in FixedUpdate, inattacktimer
    /// blocks other movement for the same time, and a 2-second antecipationaction pause starts with
    /// it.
    /// </summary>
    public virtual void Combo()
    {
        antecipationaction = 2;
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }
    /// <summary>
    /// Plays the four-hit sequence, spawning comboObj first only if control is on and invuneravel
    /// is 0. Each of punchseffects[0..3] is shown after 0.1 s and hidden 0.1 s later while
    /// speedbody stays hidden. A new randomattack is then picked, and 0.5 s later atacando, the
    /// combo flag and wait are released, for about 1.3 s in all; punchseffects needs at least four
    /// entries.
    /// </summary>
    public virtual System.Collections.IEnumerator Punchs()
    {

        combotimer = 0;
        GetComponent<EnemyAnimatorAdventure>().combo = true;
        int randanim;
        randanim = 0;
        if (control == true && invuneravel == 0)
        {
            GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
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
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimatorAdventure>().combo = false;
        wait = 0;
    }
    /// <summary>
    /// Sets kiblasttimer and inattacktimer to kiblastcooldown, waits that same time, then spawns
    /// kiblastObj at target if control is still on and invuneravel is 0. Example: with
    /// kiblastcooldown 1.5, the projectile appears 1.5 s after the attack fires.
    /// </summary>
    public virtual System.Collections.IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true && invuneravel == 0)
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;

    }

    /// <summary>
    /// Sets the especial flag and Berserker at once, spawns especialObj after 1 s under the same
    /// control checks as Kiblast, then clears the flag and picks the next randomattack.
    /// </summary>
    public virtual System.Collections.IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimatorAdventure>().especial = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if (control == true && invuneravel == 0)
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
        randomattack = UnityEngine.Random.Range(0, 4);
        GetComponent<EnemyAnimatorAdventure>().especial = false;

        wait = 0;
    }

    /// <summary>
    /// Only the windup happens here: after a 1 s pause, with antecipationaction one second longer
    /// than usual, it sets Berserker and the dash timers. FixedUpdate performs the run, and
    /// AttackPunch ends it.
    /// </summary>
    public virtual System.Collections.IEnumerator Dash()
    {

        antecipationaction = antecipationactioncooldown + 1;
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Ends a dash. It zeroes dashtimer before the first yield so FixedUpdate does not start it
    /// again, spawns dashObj and holds the powerPunch flag for 0.5 s. It then releases the windup
    /// and attack state and picks the next randomattack.
    /// </summary>
    public virtual System.Collections.IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimatorAdventure>().powerPunch = true;
        if (control == true && invuneravel == 0)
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
    /// Spawns esfera at the boss on the first call only, using esfera's own rotation, and schedules
    /// the object's destruction 1 s later.
    /// </summary>
    public virtual void MenosVida()
    {

        if (call == 0)
            Instantiate(esfera, myTransform.position, esfera.transform.rotation);
        call += 1;
        Destroy(gameObject, 1.0f);
    }
}
