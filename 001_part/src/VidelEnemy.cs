/*
 * Drives one melee enemy from Unity's FixedUpdate step: it keeps the body on fixed ground height
 * and upright, wanders toward random points, and then winds up and launches one of four attacks.
 * The attack is picked by randomattack: 0 is Combo, 1 is Kiblast, 2 is Dash and 3 is Especial.
 * Most behaviour rests on float timers that count down while positive and are handled or clamped
 * once they drop below zero, so a value of exactly 0 means idle; the coroutines set these timers
 * and FixedUpdate runs them out. OnTriggerEnter turns named or tagged colliders into damage,
 * stagger and knockback, and it stores the kill count in PlayerPrefs under "InimigosMortos". Once
 * resistencia drops below zero, the enemy is knocked down, made invulnerable for a while and then
 * sent on an escape run.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class VidelEnemy : MonoBehaviour
{
    public bool control;
    public bool atacando;
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animation anim;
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
    public float FEagleKick;
    public float movetoback;
    /// <summary>
    /// Knockback durations copied into movetoback: index 0 is for ordinary hits (half of it for
    /// KiBlastStun) and index 1 for ImpulseEspecial, so the array needs at least two entries.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    public float atacipationactiontime;
    /// <summary>
    /// Wind-up duration for each attack, indexed by randomattack (0 to 3), so it needs four
    /// entries.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Latch that is 0 or 1: set to 1 once a wind-up is armed, so the wind-up timer is not re-armed
    /// on every step the enemy stays in range; the attack coroutines and the block after the
    /// control section reset it to 0.
    /// </summary>
    public int wait;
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
    /// Chooses both the attack and the range behaviour: 0 and 1 close to within distMin, while 2
    /// and 3 attack from between 15 and 20 units and react when the player comes too close.
    /// </summary>
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// Five degrees about the up axis, so the 11 rays of a sweep fan from straight ahead to 50
    /// degrees toward the enemy's right.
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
    /// <summary>
    /// Local copy of the stored kill count, re-read from PlayerPrefs each step.
    /// </summary>
    public int inimigosmortos;

    public virtual IEnumerator Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        // Only the yaw is randomised; pitch and roll keep their scene values until FixedUpdate
        // levels the body.
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        // The integer form of Random.Range excludes its upper bound, so this gives 0 to 3.
        randomattack = UnityEngine.Random.Range(0, 4);
        // The first wander target lies in a 30 by 30 square centred on the player, at the player's
        // height.
        pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
        anim["dash_001"].layer = -1;
        anim["PowerPunch"].layer = 3;
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        control = false;
        // The enemy stays passive for two seconds after spawning, because every movement and
        // attack block checks control.
        yield return new WaitForSeconds(2f);
        control = true;
    }

    public virtual void FixedUpdate()
    {
        // Re-reading every step means a DeadZone hit increments the latest stored total, including
        // kills written by other enemies.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        if (!(invuneravel <= 0))
        {
            // While invulnerable, the fall, hit and dash clips move to high layers so they
            // override whatever plays on the lower layers.
            anim["caido_001"].layer = 9;
            anim["HitImpact"].layer = 10;
            anim["Hit"].layer = 10;
            anim["Hit_001"].layer = 10;
            anim["dash_001"].layer = 10;
        }
        // Base layers come back on any step that starts with invuneravel at or below zero.
        if (!(invuneravel > 0))
        {
            anim["caido_001"].layer = 0;
            anim["HitImpact"].layer = 0;
            anim["Hit"].layer = 0;
            anim["Hit_001"].layer = 0;
            anim["dash_001"].layer = -1;
        }
        // The position is forced to a fixed height every step, so all movement below only ever
        // changes x and z.
        myTransform = transform;
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);
        Vector3 groundpos = transform.position;
        groundpos.y = -1.53f;
        transform.position = groundpos;
        // Clearing the x and z components of the rotation quaternion, in two separate assignments,
        // removes pitch and roll and keeps the body level.
        Quaternion uprightrot = transform.rotation;
        uprightrot.z = 0;
        transform.rotation = uprightrot;
        uprightrot = transform.rotation;
        uprightrot.x = 0;
        transform.rotation = uprightrot;
        // The sweep direction starts from targetray each step; the combo and dash loops both
        // rotate this same variable.
        Vector3 forward = targetray.forward;
        RaycastHit hit = default(RaycastHit);
        // Nothing in this class clears destroyed or raises vida again, so from here on the enemy
        // keeps calling MenosVida and sliding backward on every step.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }
        if (destroyed)
        {
            control = false;
            anim.CrossFade("HitImpact", 0.3f, PlayMode.StopSameLayer);
            destroyedObj.active = true;
            transform.Translate((-Vector3.forward) * movetobackforce * Time.deltaTime);
        }
        // When the wander point is reached within 10 units, a new one is chosen within 50 units of
        // the world origin, not of the player, and put at the player's height.
        if (!(disttopoint >= 10))
        {
            pointtomove = UnityEngine.Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;
        }
        if (!destroyed)
        {
            if (Player != null) dist = Vector3.Distance(myTransform.position, Player.position);
            // Example: with resistenciavalue at 3, one ImpulsePunch subtracts 4 to give -1; the
            // next step restores it to 3, starts the recovery timer and makes the enemy
            // invulnerable.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            if (!(recomporresisttimer <= 0))
            {
                // Example: with resistenciacooldown at 4, the lying-down clip plays while the
                // timer is between 3 and 1, which is from one to three seconds after the
                // knockdown.
                if (!(recomporresisttimer <= 1) && !(recomporresisttimer >= 3)) anim.CrossFade("caido_001", 0.3f, PlayMode.StopSameLayer);
                recomporresisttimer -= Time.deltaTime;
            }
            // When recovery ends, the enemy faces a random heading and runs an escape toward poss.
            // poss is 50 units ahead of it along that heading.
            if (!(recomporresisttimer >= 0))
            {
                int y = UnityEngine.Random.Range(0, 360);
                Vector3 eulerAngles = transform.eulerAngles;
                eulerAngles.y = y;
                transform.eulerAngles = eulerAngles;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
            }
            // An invulnerable enemy cannot keep an attack flag, and the block after the control
            // section then frees the wind-up latch.
            if (!(invuneravel <= 0))
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (!(invuneravel >= 0)) invuneravel = 0;
            // The stand-up clip covers the last second of invulnerability.
            if (!(invuneravel <= 0) && !(invuneravel >= 1)) anim.CrossFade("levantar", 0.3f, PlayMode.StopSameLayer);
            if (control)
            {
                if (!(antecipationaction <= 0)) antecipationaction -= Time.deltaTime;
                if (!(antecipationaction >= 0)) antecipationaction = 0;
                if (!(inattacktimer <= 0)) inattacktimer -= Time.deltaTime;
                if (!(inattacktimer >= 0)) inattacktimer = 0;
                // Combo phase, armed by Combo(): the enemy rushes forward until a ray hits
                // something in layermask or it gets within 2 units of the player.
                if (invuneravel == 0 && !(combotimer <= 0))
                {
                    combotimer -= Time.deltaTime;
                    int hits = 0;
                    if (Player != null) posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    if (hits == 0)
                    {
                        transform.Translate(Vector3.forward * Time.deltaTime * speed);
                        anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
                    }
                    // Each of the 11 one-unit rays is tested only until the first hit; Punchs sets
                    // combotimer to 0 before its first yield, so this phase ends on the same step.
                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, forward * 1, Color.yellow);
                        if (hits == 0)
                        {
                            if (Physics.Raycast(targetray.position, forward, out hit, 1f, (int)layermask))
                            {
                                anim.Stop("dash_001");
                                StartCoroutine(Punchs());
                                hits = 1;
                            }
                            forward = stepAngle * forward;
                        }
                    }
                    // If nothing was hit but the player is within 2 units, the timer is pushed
                    // just below zero so the check right after this block starts the punches on
                    // this same step.
                    if (hits == 0 && !(newdist >= 2))
                    {
                        combotimer = -0.1f;
                        hits = 1;
                    }
                }
                // This is reached when the combo timer runs out, or through the close-range case
                // above; either way the punches start without a ray hit.
                if (!(combotimer >= 0))
                {
                    anim.Stop("dash_001");
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }
                if (!(kiblasttimer <= 0)) kiblasttimer -= Time.deltaTime;
                if (!(kiblasttimer >= 0))
                {
                    atacando = false;
                    kiblasttimer = 0;
                }
                // Dash phase, armed by Dash(): the enemy moves at dashspeed and sweeps rays of
                // length raydist; AttackPunch zeroes dashtimer at once, so only one punch starts
                // per dash.
                if (invuneravel == 0 && !(dashtimer <= 0))
                {
                    dasheffectobj.active = true;
                    dashtimer -= Time.deltaTime;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
                    int hits = 0;
                    if (Player != null) posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, forward * raydist, Color.green);
                        if (hits == 0 && Physics.Raycast(targetray.position, forward, out hit, raydist, (int)layermask))
                        {
                            anim.CrossFade("PowerPunch", 0.3f, PlayMode.StopSameLayer);
                            StartCoroutine(AttackPunch());
                            hits = 1;
                        }
                        forward = stepAngle * forward;
                    }
                    // If nothing was hit but the player is within 2 units, the dash is ended here
                    // so the block below starts the punch on the same step.
                    if (hits == 0 && !(newdist >= 2))
                    {
                        dashtimer = -0.1f;
                        hits = 1;
                    }
                }
                if (!(dashtimer >= 0))
                {
                    dasheffectobj.active = false;
                    wait = 0;
                    StartCoroutine(AttackPunch());
                    dashtimer = 0;
                }
                // FEagleKick is set to 0.3 by Especial() after one second, which gives a 0.3
                // second lunge at twice dashspeed inside the special's window; it is not clamped
                // and keeps going negative afterwards.
                if (!(especialtimer <= 0))
                {
                    especialtimer -= Time.deltaTime;
                    if (!(FEagleKick <= 0)) transform.Translate(Vector3.forward * Time.deltaTime * dashspeed * 2);
                    FEagleKick -= Time.deltaTime;
                }
                if (!(especialtimer >= 0))
                {
                    atacando = false;
                    especialtimer = 0;
                }
                if (!(rodaraocolidirTime <= 0)) rodaraocolidirTime -= Time.deltaTime;
                if (!(rodaraocolidirTime >= 0)) rodaraocolidirTime = 0;
                // While Berserker runs, invulnerability is cleared every step, and the trigger
                // checks for Berserker == 0 block stuns and most damage.
                if (!(Berserker <= 0))
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (!(Berserker >= 0)) Berserker = 0;
                // The escape run moves forward at dashspeed and turns slowly toward poss, with a
                // slerp factor of just Time.deltaTime.
                if (!(scapetimer <= 0))
                {
                    dasheffectobj.active = true;
                    anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    Quaternion lookrot = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, lookrot, Time.deltaTime);
                    scapetimer -= Time.deltaTime;
                }
                if (!(scapetimer >= 0))
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }
                // Leaving the square from -25 to 25 on x or z cancels a jump-back, so backing away
                // cannot carry the enemy further out.
                if (!(transform.position.x <= 25)) jumpbacktimer = 0;
                if (!(transform.position.z <= 25)) jumpbacktimer = 0;
                if (!(transform.position.x >= -25)) jumpbacktimer = 0;
                if (!(transform.position.z >= -25)) jumpbacktimer = 0;
                if (!(jumpbacktimer <= 0))
                {
                    jumpbacktimer -= Time.deltaTime;
                    anim.CrossFade("jumpBack", 0.3f, PlayMode.StopSameLayer);
                    transform.Translate((-Vector3.forward) * Time.deltaTime * speed);
                }
                if (!(jumpbacktimer >= 0)) jumpbacktimer = 0;
                // The slide only advances while the combo or dash timer is idle.
                if (!(slide <= 0))
                    if (combotimer == 0 || dashtimer == 0)
                    {
                        transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
                        slide -= Time.deltaTime;
                    }
                if (!(slide >= 0))
                {
                    slide = 0;
                    atacando = false;
                }
            }
            // Frees the wind-up latch once no attack is flagged and no wind-up is pending, so a
            // new one can be armed.
            if (!atacando && !(atacipationactiontime > 0) && wait > 0)
            {
                atacipationactiontime = 0;
                wait = 0;
            }
            // Knockback set by the trigger hits moves the enemy backward until movetoback runs
            // out, whatever the state of control.
            if (!(movetoback <= 0))
            {
                anim.Stop("dash_001");
                movetoback -= Time.deltaTime;
                transform.Translate((-Vector3.forward) * movetobackforce * Time.deltaTime);
            }
            if (!(movetoback >= 0)) movetoback = 0;
            // Movement runs only when no post-attack pause (antecipationaction) is active.
            if (control && antecipationaction == 0)
            {
                // For attacks 0 and 1 the enemy walks toward its wander point while farther than
                // distMin from the player.
                if (randomattack == 0 || randomattack == 1)
                    if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
                        Quaternion lookrot = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookrot, rot * Time.deltaTime);
                    }
                // For attacks 2 and 3 a player inside distMin triggers one reaction out of three:
                // escape, jump back, or a combo.
                if (randomattack == 2 || randomattack == 3)
                {
                    if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                    {
                        int randanim = UnityEngine.Random.Range(0, 3);
                        Debug.Log(randanim);
                        if (randanim == 0) scapetimer = scapecooldown;
                        if (randanim == 1) jumpbacktimer = jumpbackcooldown;
                        if (randanim == 2)
                        {
                            StartCoroutine(Combo());
                            atacando = true;
                        }
                    }
                    if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
                        Quaternion lookrot = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookrot, rot * Time.deltaTime);
                    }
                }
            }
            // Attack selection is checked before the wind-up countdown below, so a wind-up that
            // drops below zero on one step fires on the next.
            if (control && antecipationaction == 0)
            {
                if (invuneravel == 0 && scapetimer == 0)
                {
                    if (randomattack == 0 || randomattack == 1)
                        if (!(dist >= distMin) && inattacktimer == 0)
                        {
                            // Only the first step in range arms the wind-up; later steps just hold
                            // the latch at 1.
                            if (wait == 0)
                            {
                                atacipationactiontime = atacipationactioncooldown[randomattack];
                                atacando = true;
                            }
                            wait = 1;
                        }
                    if (randomattack == 2 || randomattack == 3)
                        if (!(dist <= 15) && !(dist >= 20) && inattacktimer == 0)
                        {
                            if (wait == 0)
                            {
                                atacipationactiontime = atacipationactioncooldown[randomattack];
                                atacando = true;
                            }
                            wait = 1;
                        }
                    // Fires the attack matching randomattack, but only if that attack's own timer
                    // is idle; the wind-up is cleared whether or not anything started.
                    if (atacando && !(atacipationactiontime >= 0))
                    {
                        if (randomattack == 0 && combotimer == 0) StartCoroutine(Combo());
                        if (randomattack == 1 && kiblasttimer == 0) StartCoroutine(Kiblast());
                        if (randomattack == 2 && dashtimer == 0) StartCoroutine(Dash());
                        if (randomattack == 3 && especialtimer == 0) StartCoroutine(Especial());
                        atacipationactiontime = 0;
                    }
                }
                // The "dashStop" pose plays for the whole wind-up.
                if (!(atacipationactiontime <= 0))
                {
                    anim.CrossFade("dashStop", 0.3f, PlayMode.StopSameLayer);
                    atacipationactiontime -= Time.deltaTime;
                }
            }
            // Facing the player is skipped during knockdown, the turn cooldown, attacks, escapes
            // and dash or combo phases; the range limit is distMax for attacks 0 and 1 and 20
            // units for attacks 2 and 3.
            if (control)
            {
                if (randomattack == 0 || randomattack == 1)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax))
                    {
                        Quaternion lookrot = default(Quaternion);
                        if (Player != null)
                        {
                            lookrot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        }
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookrot, rotspeed * Time.deltaTime);
                    }
                if (randomattack == 2 || randomattack == 3)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20))
                    {
                        Quaternion lookrot = default(Quaternion);
                        if (Player != null)
                        {
                            lookrot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        }
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookrot, rotspeed * Time.deltaTime);
                    }
                // During a pending wind-up with no attack flagged, the enemy also keeps turning
                // toward the player.
                if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && !(atacipationactiontime <= 0))
                {
                    Quaternion lookrot = default(Quaternion);
                    if (Player != null)
                    {
                        lookrot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                    }
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, lookrot, rotspeed * Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine so ImpulsePunch can wait; hits is local to this one contact, so one
    /// contact applies at most one damage branch.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        int hits;
        hits = 0;
        // Falling into a DeadZone adds a kill to the stored count and removes this enemy one
        // second later.
        if (colliderTrigger.gameObject.tag == "DeadZone" && hits < 1)
        {
            hits++;
            inimigosmortos++;
            PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
            UnityEngine.Object.Destroy(gameObject, 1f);
        }
        // A "Fire" contact turns the enemy to a random yaw within 50 degrees of a look rotation
        // toward the world origin, then blocks further turns until rodaraocolidirTime runs out.
        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }
        // A stun lowers only resistencia and is not stopped by invulnerability; the fall-start
        // clip plays when resistencia is already at or below zero before the decrement.
        if (Berserker == 0 && scapetimer == 0 && hits == 0 && (colliderTrigger.gameObject).name == "KiBlastStun")
        {
            if (resistencia > 0) anim.CrossFade("Hit", 0.3f, PlayMode.StopSameLayer);
            if (resistencia <= 0) anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopSameLayer);
            resistencia--;
            hits++;
            movetoback = movetobackcooldown[0] / 2;
        }
        if (invuneravel == 0)
        {
            // control is dropped for one second; the loss of 4 resistencia and the knockback are
            // applied only after that wait, and hits stays 1 so no later branch runs for this
            // contact.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && (colliderTrigger.gameObject).name == "ImpulsePunch")
            {
                control = false;
                if (resistencia > 0) anim.CrossFade("Hit_001", 0.3f, PlayMode.StopSameLayer);
                if (resistencia <= 0) anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopSameLayer);
                vida--;
                hits++;
                yield return new WaitForSeconds(1f);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && (colliderTrigger.gameObject).name == "ImpulseKiblast")
            {
                if (resistencia > 0) anim.CrossFade("Hit", 0.3f, PlayMode.StopSameLayer);
                if (resistencia <= 0) anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopSameLayer);
                resistencia--;
                vida--;
                hits++;
                movetoback = movetobackcooldown[0];
            }
            // An ImpulseEspecial hit ignores Berserker and escape, cancels every running attack,
            // escape and berserker timer, and uses the longer knockback at index 1.
            if (hits == 0 && (colliderTrigger.gameObject).name == "ImpulseEspecial")
            {
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;
                FEagleKick = 0;
                scapetimer = 0;
                dasheffectobj.active = false;
                Berserker = 0;
                atacando = false;
                if (resistencia > 0) anim.CrossFade("HitImpact", 0.3f, PlayMode.StopSameLayer);
                resistencia -= 4;
                vida--;
                hits++;
                movetoback = movetobackcooldown[1];
            }
        }
    }

    /// <summary>
    /// Waits one second and then arms the combo phase in FixedUpdate, blocking movement and new
    /// selections for as long as the combo lasts.
    /// </summary>
    public virtual IEnumerator Combo()
    {
        yield return new WaitForSeconds(1f);
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// Ends the combo phase at once, spawns comboObj as a child at the target, and throws four
    /// alternating punches. Each punch shows its effect after 0.1 s and hides it after another 0.1
    /// s, so punchseffects needs four entries. After 0.5 s more, the enemy picks a new attack and
    /// frees the attack flag and latch, about 1.3 s in total.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        int randanim;
        randanim = 0;
        if (control && invuneravel == 0)
        {
            GameObject combo = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        for (int r = 0; r < 4; ++r)
        {
            speedbody.active = false;
            if (r == 0)
            {
                anim.Play("SocoR_001", PlayMode.StopSameLayer);
                anim["SocoR_001"].speed = 5;
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].active = true;
            }
            if (r == 1)
            {
                anim.Play("SocoL_001", PlayMode.StopSameLayer);
                anim["SocoL_001"].speed = 5;
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].active = true;
            }
            if (r == 2)
            {
                anim.Play("SocoR_001", PlayMode.StopSameLayer);
                anim["SocoR_001"].speed = 5;
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].active = true;
            }
            if (r == 3)
            {
                anim.Play("SocoL_001", PlayMode.StopSameLayer);
                anim["SocoL_001"].speed = 5;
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
        wait = 0;
    }

    /// <summary>
    /// Starts the post-attack pause and the ki blast pose, waits kiblastcooldown and then spawns
    /// kiblastObj at the target only if the enemy still has control and is not invulnerable;
    /// FixedUpdate clears atacando when kiblasttimer runs out.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        anim.CrossFade("Kiblast", 0.3f, PlayMode.StopSameLayer);
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control && invuneravel == 0) UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Sets Berserker and the special window, then after one second starts the 0.3 second
    /// FEagleKick lunge and spawns especialObj as a child at the target; a new attack is chosen
    /// only after a further especialcooldown.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        Berserker = Berserkercooldown;
        anim.CrossFade("FEagleKick", 0.3f, PlayMode.StopSameLayer);
        anim["FEagleKick"].speed = 2;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1f);
        FEagleKick = 0.3f;
        if (control && invuneravel == 0)
        {
            GameObject inst = UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
            inst.transform.parent = transform;
        }
        yield return new WaitForSeconds(especialcooldown);
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Starts the post-attack pause, then after one second enters Berserker and arms the dash phase
    /// in FixedUpdate.
    /// </summary>
    public virtual IEnumerator Dash()
    {
        antecipationaction = antecipationactioncooldown;
        yield return new WaitForSeconds(1f);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Ends the dash at once, plays PowerPunch at double speed and spawns dashObj at the target
    /// without a parent; half a second later it clears the wind-up, the attack flag and the latch
    /// and picks the next attack.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        anim.CrossFade("PowerPunch");
        anim["PowerPunch"].speed = 2;
        if (control && invuneravel == 0) UnityEngine.Object.Instantiate(dashObj, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds(0.5f);
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }

    /// <summary>
    /// Called from FixedUpdate on every step while vida is at or below zero; its body is empty
    /// here, and being virtual it can be overridden.
    /// </summary>
    public virtual void MenosVida()
    {
    }

    public virtual void Main()
    {
    }
}
