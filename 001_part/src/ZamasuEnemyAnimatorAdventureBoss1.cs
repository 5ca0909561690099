/*
 * Drives a boss enemy on each physics step. It keeps the body at a fixed height and upright, and
 * runs down a set of countdowns: stagger recovery, invulnerability, combo, dash, ki blast,
 * special, escape, jump-back, slide and knockback. It also picks one of four attacks at random,
 * and either wanders toward a random point or turns to face the player. OnTriggerEnter takes in
 * hits, which lower vida and resistencia and start knockback; when resistencia drops below zero, a
 * recovery period turns control off. The attack coroutines set the timers that FixedUpdate runs
 * down, and they reroll randomattack when they finish, while a sibling EnemyAnimatorAdventure gets
 * the timer values and animation flags.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ZamasuEnemyAnimatorAdventureBoss1 : MonoBehaviour
{
    /// <summary>
    /// Gates timer copying, chasing, attack selection and facing; FixedUpdate turns it off during
    /// stun, recovery and death.
    /// </summary>
    public bool control;

    /// <summary>
    /// True from the moment an attack is committed until its coroutine or timer ends; while set,
    /// the wandering movement is held back.
    /// </summary>
    public bool atacando;

    /// <summary>
    /// Once this reaches zero or below, FixedUpdate calls MenosVida and marks the boss destroyed.
    /// </summary>
    public int vida;

    public Transform Player;

    public Transform myTransform;

    public Animator anim;

    /// <summary>
    /// Invulnerability countdown; while it is positive, atacando is cleared each step and the combo
    /// and dash runs are paused.
    /// </summary>
    public float invuneravel;

    public float invunecooldown;

    /// <summary>
    /// Lowered by hits; going below zero starts recovery and refills it from resistenciavalue. For
    /// example, with a value of 5, an ImpulsePunch (-4) and then two KiBlastStun hits (-1 each)
    /// take it to -1.
    /// </summary>
    public int resistencia;

    public int resistenciavalue;

    /// <summary>
    /// Positive means the boss is staggered; a negative value, reached by counting down past zero,
    /// ends the stagger and triggers an escape dash.
    /// </summary>
    public float recomporresisttimer;

    public float resistenciacooldown;

    public float speed;

    public float rotspeed;

    public float dashspeed;

    public GameObject target;

    public Transform targetray;

    public float raydist;

    /// <summary>
    /// While nonzero, it blocks wandering, new anticipation and facing the player; attack
    /// coroutines set it to their own duration.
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
    /// Needs at least two entries, because Especial toggles indexes 0 and 1.
    /// </summary>
    public GameObject[] especialObjAnim;

    public float movetoback;

    /// <summary>
    /// Index 0 is the knockback time for most hits and index 1 is the one for ImpulseEspecial, so
    /// two entries are required.
    /// </summary>
    public float[] movetobackcooldown;

    public float movetobackforce;

    public float rodaraocolidirTime;

    public float rodaraocolidirCooldown;

    public float atacipationactiontime;

    /// <summary>
    /// Indexed by randomattack, so it needs four entries; each entry is the wind-up time before
    /// that attack launches.
    /// </summary>
    public float[] atacipationactioncooldown;

    /// <summary>
    /// Zero lets a new anticipation start; 1 means one is already counting down, which stops it
    /// from being restarted every step.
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

    /// <summary>
    /// While positive, invulnerability is cleared each step and every damaging trigger except
    /// ImpulseEspecial is ignored.
    /// </summary>
    public float Berserker;

    public float Berserkercooldown;

    public bool destroyed;

    public GameObject destroyedObj;

    public float dist;

    public float distMax;

    public float distMin;

    /// <summary>
    /// Values 0 to 3 select combo, ki blast, dash and special. Values 0 and 1 engage inside
    /// distMin, and values 2 and 3 engage at a range between 15 and 20.
    /// </summary>
    public int randomattack;

    public LayerMask layermask;

    /// <summary>
    /// A 5 degree turn about the up axis; eleven steps of it sweep the probe rays from forward out
    /// to 50 degrees.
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

    /// <summary>
    /// Needs at least four entries, because Punchs shows indexes 0 to 3 in turn.
    /// </summary>
    public GameObject[] punchseffects;

    public GameObject speedbody;

    public int inimigosmortos;

    /// <summary>
    /// Non-zero while a damaging trigger is being handled; see OnTriggerEnter.
    /// </summary>
    public int hits;
    /// <summary>
    /// Set by an ImpulsePunch hit; while it is positive, FixedUpdate forces control off.
    /// </summary>
    private float stunTimer;

    public GameObject esfera;

    /// <summary>
    /// Counts calls to MenosVida so the sphere spawns on the first call only.
    /// </summary>
    public int call;

    public void Start()
    {
        // Requires an object tagged Player to exist when the boss starts.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        // The integer overload of Random.Range excludes its maximum, so this gives 0 to 3.
        randomattack = UnityEngine.Random.Range(0, 4);
        initialPosition = transform.position;
        // The first wander target lies within 15 units of the spawn point on x and z, at the
        // player's height.
        pointtomove = new Vector3(UnityEngine.Random.Range(initialPosition.x - 15, (initialPosition.x + 15)), Player.position.y, UnityEngine.Random.Range(initialPosition.z - 15, initialPosition.z + 15));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
    }

    public virtual void FixedUpdate()
    {
        // This only switches control on. Stagger, defeat and a punch stun switch it off again each
        // step.
        if (!GetComponent<InicialAnimAdventureMode>().active) control = true;
        if (control)
        {
            // Slots 8 and 9 both receive movetoback.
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
        if (stunTimer > 0)
        {
            stunTimer -= Time.deltaTime;
            control = false;
        }

        // Reads the kill count from PlayerPrefs on every step.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        // Without control (intro, stagger, death), attack timers are zeroed so no chase resumes
        // when control returns.
        if (!control || destroyed || recomporresisttimer > 0)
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
        Vector3 downrayDirection;
        RaycastHit hit;
        int j;
        int i;
        Quaternion to;
        Quaternion q = default(Quaternion);
        Quaternion to1 = default(Quaternion);
        Quaternion q1 = default(Quaternion);
        // Forces the body to a fixed height and zeroes the x and z rotation components, so physics
        // or Translate calls cannot tilt or lift it.
        var groundY = -1.53f;
        Vector3 _vector = transform.position;
        _vector.y = groundY;
        transform.position = _vector;
        var _qz = 0;
        Quaternion q_1 = transform.rotation;
        q_1.z = _qz;
        transform.rotation = q_1;
        var n_x = 0;
        Quaternion q_x = transform.rotation;
        q_x.x = n_x;
        transform.rotation = q_x;
        downrayDirection = targetray.forward;
        hit = new RaycastHit();
        // This check runs before the destroyed early return, so it repeats every step while vida
        // stays at zero or below; call stops repeat spheres.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }

        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            // A defeated boss keeps sliding backward at the knockback force until it is removed.
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }

        // Once the boss is within 10 units of its wander point, it picks a new point inside a
        // sphere of radius areasize around its spawn, flattened to the player's height.
        if (moveinfixedarea && disttopoint < 10)
        {
            pointtomove = initialPosition + (UnityEngine.Random.insideUnitSphere * areasize);
            pointtomove.y = Player.position.y;
        }

        if (destroyed) return;
        // The distance to the player is frozen while recovery runs, so range checks use the value
        // from before the stagger.
        if (recomporresisttimer == 0) if (Player != null) dist = Vector3.Distance(myTransform.position, Player.position);
        // Starts recovery, refills resistance and grants invulnerability for invunecooldown
        // seconds.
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

        // Recovery ends when the timer goes negative. The boss faces a random yaw and
        // escape-dashes toward poss. poss is 50 units ahead of the boss along forward.
        if (recomporresisttimer < 0)
        {
            var newrotatey = UnityEngine.Random.Range(0, 360);
            Vector3 __euler = transform.eulerAngles;
            __euler.y = newrotatey;
            transform.eulerAngles = __euler;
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

        if (invuneravel < 0) invuneravel = 0;

        if (control)
        {
            if (antecipationaction > 0) antecipationaction -= Time.deltaTime;
            if (antecipationaction < 0) antecipationaction = 0;
            if (inattacktimer > 0) inattacktimer -= Time.deltaTime;
            if (inattacktimer < 0) inattacktimer = 0;
            // Combo run: the boss moves forward and sweeps eleven rays of length 1 from targetray;
            // the first ray that hits the layermask starts Punchs, which zeroes combotimer. If
            // nothing is hit but the player is within 2 units, combotimer is set to -0.1 so that
            // the block below fires Punchs.
            if (invuneravel == 0 && combotimer > 0)
            {
                combotimer -= Time.deltaTime;
                j = 0;
                if (Player != null) posplayer = Player.position;
                newdist = Vector3.Distance(transform.position, posplayer);
                if (j == 0) transform.Translate(Vector3.forward * Time.deltaTime * speed);
                for (i = 0; i < 11; i++)
                {
                    Debug.DrawRay(targetray.position, downrayDirection * 1, Color.yellow);
                    if (j == 0)
                    {
                        if (Physics.Raycast(targetray.position, downrayDirection, out hit, 1, layermask))
                        {
                            StartCoroutine(Punchs());
                            j = 1;
                        }

                        downrayDirection = stepAngle * downrayDirection;
                    }
                }

                if (j == 0)
                    if (newdist < 2)
                    {
                        combotimer = -0.1f;
                        j = 1;
                    }
            }

            // Reached either when the combo run times out by counting past zero or when it ends at
            // close range; in both cases the punches start.
            if (combotimer < 0)
            {
                wait = 0;
                StartCoroutine(Punchs());
                combotimer = 0;
            }

            if (kiblasttimer > 0) kiblasttimer -= Time.deltaTime;
            if (kiblasttimer < 0)
            {
                atacando = false;
                kiblasttimer = 0;
            }

            // Dash run: this works like the combo run, but uses dashspeed and raydist-long rays,
            // and it ends in AttackPunch.
            if (invuneravel == 0 && dashtimer > 0)
            {
                dasheffectobj.active = true;
                dashtimer -= Time.deltaTime;
                transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                i = 0;
                if (Player != null) posplayer = Player.position;
                newdist = Vector3.Distance(transform.position, posplayer);
                for (j = 0; j < 11; j++)
                {
                    Debug.DrawRay(targetray.position, downrayDirection * raydist, Color.green);
                    if (i == 0)
                        if (Physics.Raycast(targetray.position, downrayDirection, out hit, raydist, layermask))
                        {
                            StartCoroutine(AttackPunch());
                            i = 1;
                        }

                    downrayDirection = stepAngle * downrayDirection;
                }

                if (i == 0)
                    if (newdist < 2)
                    {
                        dashtimer = -0.1f;
                        i = 1;
                    }
            }

            // The dash effect is hidden here because the dash ended without a ray hit and
            // AttackPunch is started directly.
            if (dashtimer < 0)
            {
                dasheffectobj.active = false;
                wait = 0;
                StartCoroutine(AttackPunch());
                dashtimer = 0;
            }

            if (especialtimer > 0) especialtimer -= Time.deltaTime;
            if (especialtimer < 0)
            {
                atacando = false;
                especialtimer = 0;
            }

            if (rodaraocolidirTime > 0) rodaraocolidirTime -= Time.deltaTime;
            if (rodaraocolidirTime < 0) rodaraocolidirTime = 0;
            if (Berserker > 0)
            {
                // Berserker cancels invulnerability every step, so the boss keeps attacking
                // through hits.
                invuneravel = 0;
                Berserker -= Time.deltaTime;
            }

            if (Berserker < 0) Berserker = 0;
            // Escape: the boss dashes forward while turning toward poss, with the Slerp factor set
            // by deltaTime, so the turn is gradual.
            if (scapetimer > 0)
            {
                dasheffectobj.active = true;
                transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                to = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                transform.rotation = Quaternion.Slerp(myTransform.rotation, to, Time.deltaTime);
                scapetimer -= Time.deltaTime;
            }

            if (scapetimer < 0)
            {
                dasheffectobj.active = false;
                scapetimer = 0;
            }

            // Leaving the square of ±25 on x and z cancels a jump-back, so backing away cannot
            // carry the boss further out.
            if (transform.position.x > 25) jumpbacktimer = 0;
            if (transform.position.z > 25) jumpbacktimer = 0;
            if (transform.position.x < -25) jumpbacktimer = 0;
            if (transform.position.z < -25) jumpbacktimer = 0;
            if (jumpbacktimer > 0)
            {
                jumpbacktimer -= Time.deltaTime;
                transform.Translate(-Vector3.forward * Time.deltaTime * speed);
            }

            if (jumpbacktimer < 0) jumpbacktimer = 0;
            // While either the combo or the dash timer is idle, the boss slides forward at five
            // times the remaining slide value, so the slide slows down as that value runs out.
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

        // Releases the anticipation lock once nothing is attacking and the wind-up has run out, so
        // a new attack can be chosen.
        if (!atacando && atacipationactiontime <= 0 && wait > 0)
        {
            atacipationactiontime = 0;
            wait = 0;
        }

        // Knockback runs whether or not control is on, so hits still push the boss during stun and
        // recovery.
        if (movetoback > 0)
        {
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        // The hit animation flags on EnemyAnimatorAdventure are cleared only when the knockback
        // ends.
        if (movetoback < 0)
        {
            movetoback = 0;
            GetComponent<EnemyAnimatorAdventure>().hit = false;
            GetComponent<EnemyAnimatorAdventure>().hit1 = false;
            GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
        }

        if (control && antecipationaction == 0)
        {
            // Close-range attacks wander toward pointtomove whenever the player is farther than
            // distMin and nothing else is active.
            if (randomattack == 0 || randomattack == 1)
                if ((!atacando && (invuneravel == 0 && (inattacktimer == 0 && (dist > distMin && (scapetimer == 0 && slide == 0))))))
                {
                    transform.Translate(Vector3.forward * speed * Time.deltaTime);
                    Quaternion q2 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, q2, rot * Time.deltaTime);
                }

            if (randomattack == 2 || randomattack == 3)
            {
                // For ranged attacks, a player who comes inside distMin makes the boss roll 0 to 2
                // and escape-dash, jump back or start a combo. Each option sets a timer or
                // atacando, which stops the roll from repeating on the next step.
                if ((!atacando && (invuneravel == 0 && (inattacktimer == 0 && (dist < distMin && (scapetimer == 0 && (jumpbacktimer == 0 && slide == 0)))))))
                {
                    var randomescape = UnityEngine.Random.Range(0, 3);
                    Debug.Log(randomescape);
                    if (randomescape == 0) scapetimer = scapecooldown;
                    if (randomescape == 1) jumpbacktimer = jumpbackcooldown;
                    if (randomescape == 2)
                    {
                        StartCoroutine(Combo());
                        atacando = true;
                    }
                }

                if (!atacando && (invuneravel == 0 && (inattacktimer == 0 && (dist > distMin && (scapetimer == 0 && (jumpbacktimer == 0 && slide == 0))))))
                {
                    transform.Translate(Vector3.forward * speed * Time.deltaTime);
                    Quaternion q3 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, q3, rot * Time.deltaTime);
                }
            }
        }

        // Anticipation: when in range, the wind-up time is loaded once (guarded by wait). The
        // decrement at the end of this block runs after the launch check, so the attack starts on
        // the step after atacipationactiontime goes negative. For example, a 0.5 s wind-up at 0.02
        // s steps launches after about 26 steps.
        if (control && antecipationaction == 0)
        {
            if (invuneravel == 0 && scapetimer == 0)
            {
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

                // Dash and special only wind up when the player is more than 15 and less than 20
                // units away.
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

                if (atacando && atacipationactiontime < 0)
                {
                    // An attack only launches if its own timer is idle, so an attack that is still
                    // running is not stacked.
                    if (randomattack == 0 && combotimer == 0) StartCoroutine(Combo());
                    if (randomattack == 1 && kiblasttimer == 0) StartCoroutine(Kiblast());
                    if (randomattack == 2 && dashtimer == 0) StartCoroutine(Dash());
                    if (randomattack == 3 && especialtimer == 0) StartCoroutine(Especial());
                    atacipationactiontime = 0;
                }
            }

            if (atacipationactiontime > 0) atacipationactiontime -= Time.deltaTime;
        }

        if (control)
        {
            // When the boss is idle and the player is in range, it turns to face the player;
            // close-range attacks use distMax for that range and ranged ones use 20.
            if (randomattack == 0 || randomattack == 1)
                if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
                {
                    if (Player != null) to1 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, to1, rotspeed * Time.deltaTime);
                }

            if (randomattack == 2 || randomattack == 3)
                if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
                {
                    if (Player != null) q = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, q, rotspeed * Time.deltaTime);
                }

            // During a wind-up that is not yet an attack, the boss keeps turning toward the
            // player.
            if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0)
            {
                if (Player != null) q1 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                transform.rotation = Quaternion.Slerp(myTransform.rotation, q1, rotspeed * Time.deltaTime);
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine so a hit can pause. The hits counter lets only one damaging hit land per
    /// trigger window and is reset 0.05 s after the handler that set it ends. An ImpulsePunch hit waits 1 s
    /// first, so it blocks further hits for about 1.05 s.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Snapshot used at the end to tell whether this call is the one that raised hits.
        int hitsAtStart = hits;
        // Touching a Fire object turns the boss to a random yaw within 50 degrees of the computed
        // look direction; rodaraocolidirTime stops this from repeating and also pauses facing the
        // player.
        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }

        // Checked before the invulnerability test, so this hit still wears down resistance during
        // invulnerability, with half the usual knockback.
        if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
        {
            resistencia -= 1;
            hits += 1;
            movetoback = movetobackcooldown[0] / 2;
        }

        if (invuneravel == 0)
        {
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
            {
                // stunTimer keeps control off in FixedUpdate for the second that this handler
                // waits; the extra resistance loss is applied only after that wait.
                control = false;
                stunTimer = 1f;
                vida -= 1;
                hits += 1;
                GetComponent<EnemyAnimatorAdventure>().hit1 = true;
                yield return new WaitForSeconds(1);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }

            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
            {
                resistencia -= 1;
                vida -= 1;
                hits += 1;
                GetComponent<EnemyAnimatorAdventure>().hit = true;
                movetoback = movetobackcooldown[0];
            }

            // The heavy hit ignores Berserker and escape, cancels every running attack timer and
            // uses the longer knockback in slot 1.
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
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
                hits += 1;
                GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }

        yield return new WaitForSeconds(0.05f);
        // Only the handler that raised hits resets it, so a handler that landed nothing cannot
        // reopen the hit window early.
        if (hits > hitsAtStart) hits = 0;
    }

    /// <summary>
    /// Waits a second and then sets combotimer, which starts the forward combo run in FixedUpdate;
    /// inattacktimer blocks other behaviour for the same length of time.
    /// </summary>
    public virtual IEnumerator Combo()
    {
        yield return new WaitForSeconds(1);
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    public virtual IEnumerator Punchs()
    {
        // Zeroing combotimer first ends the combo run, so this coroutine cannot be started again
        // on the next step.
        combotimer = 0;
        GetComponent<EnemyAnimatorAdventure>().combo = true;
        var randanim = default(int);
        if (control && invuneravel == 0)
        {
            // The combo hitbox is spawned at target and parented to the boss so it moves with it;
            // it is skipped while the boss is stunned or invulnerable.
            GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }

        var _o = 0;
        // Each pass shows punch effect _o for 0.1 s after a 0.1 s delay, so the four punches take
        // about 0.8 s.
        while (_o < 4)
        {
            speedbody.active = false;
            if (_o == 0)
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[_o].active = true;
            }

            if (_o == 1)
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[_o].active = true;
            }

            if (_o == 2)
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[_o].active = true;
            }

            if (_o == 3)
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[_o].active = true;
            }

            yield return new WaitForSeconds(0.1f);
            punchseffects[_o].active = false;
            Debug.Log(randanim);
            _o += 1;
        }

        speedbody.active = true;
        // A new attack is chosen right after the punches; atacando and wait are released 0.5 s
        // later.
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimatorAdventure>().combo = false;
        wait = 0;
    }

    public virtual IEnumerator Kiblast()
    {
        // Setting antecipationaction pauses movement and attack selection until that countdown
        // ends.
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        // The projectile fires only after the full kiblastcooldown, and only if the boss has not
        // been stunned or made invulnerable in the meantime.
        if (control && invuneravel == 0) Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    public virtual IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimatorAdventure>().especial = true;
        especialObjAnim[0].active = true;
        especialObjAnim[1].active = true;
        // Berserker makes the boss ignore most hits during the special; the projectile spawns 1.3
        // s in and the visuals are hidden 1 s later.
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1.3f);
        if (control && invuneravel == 0) Instantiate(especialObj, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds(1);
        especialObjAnim[0].active = false;
        especialObjAnim[1].active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
        GetComponent<EnemyAnimatorAdventure>().especial = false;
        wait = 0;
    }

    public virtual IEnumerator Dash()
    {
        antecipationaction = antecipationactioncooldown;
        yield return new WaitForSeconds(1);
        // After a one-second wind-up, dashtimer starts the dash run in FixedUpdate, which ends in
        // AttackPunch.
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    public virtual IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        // Zeroing dashtimer stops the dash run at once, so this coroutine runs only once per dash.
        dashtimer = 0;
        GetComponent<EnemyAnimatorAdventure>().powerPunch = true;
        if (control && invuneravel == 0) Instantiate(dashObj, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds(0.5f);
        GetComponent<EnemyAnimatorAdventure>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        // The effects are cleared and a new attack is picked 0.5 s after the power punch.
        randomattack = UnityEngine.Random.Range(0, 4);
    }

    public virtual void MenosVida()
    {
        // Repeated calls on later steps add to call without spawning more spheres; the object is
        // scheduled for destruction one second later.
        if (call == 0) Instantiate(esfera, myTransform.position, esfera.transform.rotation);
        call++;
        Destroy(gameObject, 1);
    }
}
