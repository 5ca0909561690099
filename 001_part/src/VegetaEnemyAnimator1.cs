/*
 * Drives one enemy every physics step through a set of float countdowns: while a countdown is
 * positive it keeps a behaviour running, such as a combo charge, dash, escape, jump-back,
 * knockback, slide or berserk. On the step it drops below zero it fires a finishing action once
 * and is clamped back to 0. Start randomises the facing and picks an attack mode 0–3, then enables
 * control after 2 s. FixedUpdate walks toward a wander point, arms a windup when the player is in
 * range for the current mode, and when the windup runs out launches Combo, Kiblast, Dash or
 * Especial. Those coroutines set the countdowns, and Punchs, AttackPunch, Kiblast and Especial
 * release the attack state and pick the next mode. OnTriggerEnter applies damage, stagger and
 * knockback from named colliders, and each step the countdowns and hit flags are mirrored into a
 * sibling EnemyAnimator.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class VegetaEnemyAnimator1 : MonoBehaviour
{
    /// <summary>
    /// Gates almost all behaviour in FixedUpdate. It is false for the first 2 s, during the 1 s
    /// ImpulsePunch stagger and for good once destroyed.
    /// </summary>
    public bool control;
    /// <summary>
    /// True while an attack is armed or running, and it blocks walking. Finishing coroutines,
    /// invulnerability and the expiry of the ki blast, special and slide countdowns clear it.
    /// </summary>
    public bool atacando;
    /// <summary>
    /// Hit points: each Impulse* hit removes 1, and at 0 or below FixedUpdate marks the enemy
    /// destroyed.
    /// </summary>
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Invulnerability countdown, set to invunecooldown when resistencia goes below 0. While it is
    /// positive, attacks cannot start and Impulse* hits are ignored; Berserker forces it back to 0.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Stagger meter, refilled from resistenciavalue. For example, with a value of 5, one
    /// ImpulsePunch (−4) and one ImpulseKiblast (−1) leave 0, which is still allowed; the next hit
    /// pushes it below 0 and triggers recovery.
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
    /// <summary>
    /// Length of each probe ray during a dash charge; the combo charge uses a fixed length of 1.
    /// </summary>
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
    /// <summary>
    /// Knockback countdown: while positive the enemy slides backward at movetobackforce. Index 0 of
    /// movetobackcooldown is used for ordinary hits (halved for KiBlastStun) and index 1 for
    /// ImpulseEspecial, so the array needs at least 2 entries.
    /// </summary>
    public float movetoback;
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    /// <summary>
    /// Windup before an attack, loaded from atacipationactioncooldown[randomattack], so that array
    /// needs at least 4 entries.
    /// </summary>
    public float atacipationactiontime;
    public float[] atacipationactioncooldown;
    /// <summary>
    /// 0 lets the windup be armed; 1 holds it so it is not reloaded on every step the player stays
    /// in range.
    /// </summary>
    public int wait;
    /// <summary>
    /// Lockout loaded by the attack coroutines; while it is nonzero, the approach and
    /// attack-selection blocks are skipped.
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
    /// While positive it keeps invuneravel at 0 and makes KiBlastStun, ImpulsePunch and
    /// ImpulseKiblast hits ignored; ImpulseEspecial still lands and zeroes it.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;
    public bool destroyed;
    public GameObject destroyedObj;
    public float dist;
    public float distMax;
    public float distMin;
    /// <summary>
    /// Attack mode: 0 combo, 1 ki blast, 2 dash, 3 special. Modes 0–1 attack inside distMin, and
    /// modes 2–3 attack between 15 and 20 units.
    /// </summary>
    public int randomattack;
    public LayerMask layermask;

    /// <summary>
    /// Each probe turns the ray 5° about the up axis, so 11 probes span 0° to 50° from
    /// targetray.forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    public Vector3 InitialRotaion;
    public Vector3 poss;
    /// <summary>
    /// Wander target the enemy walks to; FixedUpdate picks a new one once it is within 10 units.
    /// </summary>
    public Vector3 pointtomove;
    public float disttopoint;
    public float rot;
    public Vector3 posplayer;
    public float newdist;
    public GameObject[] punchseffects;
    public GameObject speedbody;
    /// <summary>
    /// Kill count shared through the PlayerPrefs key "InimigosMortos", reread every step so an
    /// increment starts from the latest stored total.
    /// </summary>
    public int inimigosmortos;

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine. An object tagged Player must exist, because
    /// its transform is read immediately. The first wander point falls in a 30×30 box centred on
    /// the player.
    /// </summary>
    public IEnumerator Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);
        pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

    public void FixedUpdate()
    {
        // Countdowns are copied into EnemyAnimator.timers indices 1 to 10 every step, so that
        // array needs at least 11 entries.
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

        myTransform = transform;
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);

        // Pins the enemy to a fixed height every step, discarding any vertical drift from the
        // translations below.
        Vector3 v = new Vector3();
        float x = -1.53f;
        v = transform.position;
        v.y = x;
        transform.position = v;

        // Zeroing the x and z quaternion components leaves only yaw and w, keeping the body
        // upright.
        Quaternion q = transform.rotation;
        q.z = 0;
        transform.rotation = q;
        q = transform.rotation;
        q.x = 0;
        transform.rotation = q;

        // dir restarts at the ray origin's forward every step; both probe sweeps below rotate this
        // same variable.
        Vector3 dir = targetray.forward;
        RaycastHit hit = new RaycastHit();


        // Once vida reaches 0 the destroyed flag stays set, so from then on each step turns
        // control off and drifts the body backward.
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
        }

        // The replacement point lies within 50 units of the world origin, not the player, at the
        // player's height.
        if (disttopoint < 10)
        {
            pointtomove = Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;
        }

        if (destroyed == false)
        {
            if (Player != null)
                dist = Vector3.Distance(myTransform.position, Player.position);

            // Breaking the stagger meter refills it, starts the recovery countdown and grants
            // invulnerability in the same step.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            // When this countdown first goes negative, the block below runs once and sets it back
            // to 0.
            if (recomporresisttimer > 0)
                recomporresisttimer -= Time.deltaTime;

            // On recovery the enemy faces a random heading. poss is 50 units from the enemy
            // in that direction, and the escape steers toward it.
            if (recomporresisttimer < 0)
            {
                int rotacao = Random.Range(0, 360);
                Vector3 banana = transform.eulerAngles;
                banana.y = rotacao;
                transform.eulerAngles = banana;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
            }

            // Being hit into invulnerability cancels any attack in progress every step it lasts.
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

                if (antecipationaction <= 0)
                    antecipationaction = 0;

                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;

                if (inattacktimer <= 0)
                    inattacktimer = 0;

                // Combo charge: the enemy runs forward and sweeps 11 short rays. The first ray hit
                // starts Punchs, which sets combotimer to 0 before its first yield, so the charge
                // ends without the expiry branch firing.
                if (invuneravel <= 0 && combotimer > 0)
                {
                    combotimer -= Time.deltaTime;
                    int hits = 0;

                    if (Player != null)
                        posplayer = Player.position;

                    newdist = Vector3.Distance(transform.position, posplayer);

                    if (hits == 0)
                        transform.Translate(Vector3.forward * Time.deltaTime * speed);

                    for (var i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, dir * 1, Color.yellow);

                        // After a hit, later probes skip both the raycast and the rotation.
                        if (hits == 0)
                        {
                            if (Physics.Raycast(targetray.position, dir, out hit, 1, layermask))
                            {
                                StartCoroutine(Punchs());
                                hits = 1;
                            }

                            dir = stepAngle * dir;
                        }
                    }

                    // Being within 2 units with no ray hit forces the expiry branch below to fire
                    // Punchs in this same step.
                    if (hits == 0 && newdist < 2)
                    {
                        combotimer = -0.1f;
                        hits = 1;
                    }
                }

                // Reached either by the forced −0.1 above or by the charge simply running out, and
                // both cases end in Punchs.
                if (combotimer < 0)
                {
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }

                // The ki blast countdown only acts as a lockout; when it expires it releases
                // atacando.
                if (kiblasttimer > 0)
                {
                    kiblasttimer -= Time.deltaTime;
                }

                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }

                // Dash charge: like the combo charge but faster, with raydist-long rays. Here
                // every probe rotates dir, and the first hit starts AttackPunch, which zeroes
                // dashtimer.
                if (invuneravel <= 0 && dashtimer > 0)
                {
                    dasheffectobj.active = true;
                    dashtimer -= Time.deltaTime;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                    int hits = 0;

                    if (Player != null)
                        posplayer = Player.position;

                    newdist = Vector3.Distance(transform.position, posplayer);

                    for (var i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, dir * raydist, Color.green);

                        if (hits == 0 && Physics.Raycast(targetray.position, dir, out hit, raydist, layermask))
                        {
                            StartCoroutine(AttackPunch());
                            hits = 1;
                        }

                        dir = stepAngle * dir;
                    }

                    // Being within 2 units with no ray hit forces the expiry branch below to fire
                    // AttackPunch in this same step.
                    if (hits == 0 && newdist < 2)
                    {
                        dashtimer = -0.1f;
                        hits = 1;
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

                // Cooldown after a Fire trigger turned the enemy; while it is nonzero, the
                // face-player blocks at the end are skipped so the random turn is not undone at
                // once.
                if (rodaraocolidirTime > 0)
                {
                    rodaraocolidirTime -= Time.deltaTime;
                }

                if (rodaraocolidirTime < 0)
                    rodaraocolidirTime = 0;

                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker <= 0)
                    Berserker = 0;

                // Escape dash: the enemy runs forward while slowly turning toward poss, at a Slerp
                // factor of only Time.deltaTime per step.
                if (scapetimer > 0)
                {
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    var rotacao = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rotacao, Time.deltaTime);
                    scapetimer -= Time.deltaTime;
                }

                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }

                // Leaving the ±25 square on x or z cancels any jump-back, so the backward retreat
                // stops there.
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

                if (jumpbacktimer <= 0)
                    jumpbacktimer = 0;

                // The slide only advances on steps where combotimer or dashtimer is exactly 0, at
                // slide × 5 units per second.
                if (slide > 0)
                {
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
            // Runs even without control and frees wait once nothing is armed or in progress,
            // letting the windup be armed again.
            if (atacando == false && atacipationactiontime <= 0 && wait > 0)
            {
                atacipationactiontime = 0;
                wait = 0;
            }

            // Knockback runs outside the control check, so it still moves the enemy during an
            // ImpulsePunch stagger.
            if (movetoback > 0)
            {
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }

            // When knockback ends, all three hit flags on EnemyAnimator are cleared.
            if (movetoback < 0)
            {
                movetoback = 0;
                GetComponent<EnemyAnimator>().hit = false;
                GetComponent<EnemyAnimator>().hit1 = false;
                GetComponent<EnemyAnimator>().hitImpact = false;
            }

            // Movement heads for the wander point, not the player. Because the face-player blocks
            // at the end run later in the same step, their turn toward the player is applied on
            // top of this one when in range.
            if (control && antecipationaction == 0)
            {
                if (randomattack == 0 || randomattack == 1)
                {
                    if (atacando == false && invuneravel <= 0 && inattacktimer <= 0
                        && dist > distMin && scapetimer <= 0 && slide <= 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion rotacao = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotacao, rot * Time.deltaTime);
                    }
                }

                if (randomattack == 2 || randomattack == 3)
                {
                    if (atacando == false && invuneravel <= 0 && inattacktimer <= 0
                        && dist < distMin && scapetimer <= 0 && jumpbacktimer <= 0 && slide <= 0)
                    {
                        // Random.Range with int arguments excludes the upper bound, so this picks
                        // 0 (escape), 1 (jump back) or 2 (combo).
                        var aleatorio = Random.Range(0, 3);
                        Debug.Log(aleatorio);

                        if (aleatorio == 0)
                            scapetimer = scapecooldown;
                        if (aleatorio == 1)
                            jumpbacktimer = jumpbackcooldown;
                        if (aleatorio == 2)
                        {
                            StartCoroutine(Combo());
                            atacando = true;
                        }
                    }

                    if (atacando == false && invuneravel <= 0 && inattacktimer <= 0 && dist > distMin && scapetimer <= 0
                        && jumpbacktimer <= 0 && slide <= 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion rotacao = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotacao, rot * Time.deltaTime);
                    }
                }
            }

            // Arming the windup: when wait is 0 it loads the per-mode windup and sets atacando.
            // The decrement at the bottom runs after the launch check, so the attack starts on the
            // step after the windup goes negative.
            if (control && antecipationaction == 0)
            {
                if (invuneravel <= 0 && scapetimer <= 0)
                {
                    if (randomattack == 0 || randomattack == 1)
                    {
                        if (dist < distMin && inattacktimer <= 0)
                        {
                            if (wait == 0)
                            {
                                atacipationactiontime = atacipationactioncooldown[randomattack];
                                atacando = true;
                            }

                            wait = 1;
                        }
                    }

                    if (randomattack == 2 || randomattack == 3)
                    {
                        if (dist > 15 && dist < 20 && inattacktimer <= 0)
                        {
                            if (wait == 0)
                            {
                                atacipationactiontime = atacipationactioncooldown[randomattack];
                                atacando = true;
                            }

                            wait = 1;
                        }
                    }

                    // Each attack only launches if its own countdown is idle at exactly 0; the
                    // windup is cleared either way.
                    if (atacando == true && atacipationactiontime < 0)
                    {
                        if (randomattack == 0 && combotimer == 0)
                            StartCoroutine(Combo());
                        if (randomattack == 1 && kiblasttimer == 0)
                            StartCoroutine(Kiblast());
                        if (randomattack == 2 && dashtimer == 0)
                            StartCoroutine(Dash());
                        if (randomattack == 3 && especialtimer == 0)
                            StartCoroutine(Especial());

                        atacipationactiontime = 0;
                    }
                }

                if (atacipationactiontime > 0)
                    atacipationactiontime -= Time.deltaTime;
            }

            // When idle the enemy turns toward the player at rotspeed, within distMax for modes
            // 0–1 or within 20 units for modes 2–3.
            if (control)
            {
                if (randomattack == 0 || randomattack == 1)
                {
                    if (invuneravel <= 0 && rodaraocolidirTime == 0 && inattacktimer <= 0 && scapetimer <= 0 && dashtimer <= 0 &&
                        combotimer <= 0 && dist < distMax)
                    {
                        Quaternion rotacao = new Quaternion();

                        if (Player != null)
                            rotacao = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);

                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotacao, rotspeed * Time.deltaTime);
                    }
                }

                if (randomattack == 2 || randomattack == 3)
                {
                    if (invuneravel <= 0 && rodaraocolidirTime == 0 && inattacktimer <= 0 && scapetimer <= 0 && dashtimer <= 0 &&
                        combotimer <= 0 && dist < 20)
                    {
                        Quaternion rotacao = new Quaternion();

                        if (Player != null)
                            rotacao = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);

                        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotacao, rotspeed * Time.deltaTime);
                    }
                }

                // During an armed windup the enemy keeps facing the player, whatever the mode or
                // distance.
                if (atacando == false && invuneravel <= 0 && rodaraocolidirTime == 0 && inattacktimer <= 0 &&
                    atacipationactiontime > 0)
                {
                    Quaternion rotacao = new Quaternion();

                    if (Player != null)
                        rotacao = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);

                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rotacao, rotspeed * Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// Unity allows OnTriggerEnter to be a coroutine. hits is local, so within one trigger call, at
    /// most one of the DeadZone, stun and Impulse branches applies, while the Fire turn is checked
    /// separately.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        int hits = 0;

        // Entering a DeadZone adds a kill to the shared PlayerPrefs count and destroys the enemy
        // after 1 s.
        if (colliderTrigger.gameObject.tag == "DeadZone" && hits < 1)
        {
            hits += 1;
            inimigosmortos += 1;
            PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
            Destroy(gameObject, 1);
        }

        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            // The turn lands within ±50° of hitrot's yaw. The x and z passed through are
            // quaternion components that FixedUpdate keeps at 0, so only the yaw changes.
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }

        // KiBlastStun is not gated by invulnerability; it costs 1 resistance and half a knockback
        // but no hit points.
        if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
        {
            resistencia -= 1;
            hits += 1;
            movetoback = movetobackcooldown[0]/2;
        }

        if (invuneravel <= 0)
        {
            // ImpulsePunch removes control for 1 s. The resistance loss of 4 and the knockback
            // only apply after that wait.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
            {
                control = false;
                vida -= 1;
                hits += 1;
                GetComponent<EnemyAnimator>().hit1 = true;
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
                GetComponent<EnemyAnimator>().hit = true;
                movetoback = movetobackcooldown[0];
            }

            // ImpulseEspecial ignores Berserker and the escape: it cancels every attack countdown,
            // the dash effect and berserk, then applies the heavier knockback from index 1.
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
                GetComponent<EnemyAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }
    }

    /// <summary>
    /// After 1 s of windup it arms the combo charge, and inattacktimer gets the same value so idle
    /// walking stays blocked for the charge. For example, a combocooldown of 2 gives a 2 s charge.
    /// </summary>
    public virtual IEnumerator Combo()
    {
        yield return new WaitForSeconds(1);
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// Zeroing combotimer before the first yield ends the charge in the calling step. The comboObj
    /// instance is parented to the enemy, so it moves with it.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;

        GetComponent<EnemyAnimator>().combo = true;

        var randanim = 0;

        if (control && invuneravel <= 0)
        {
            var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }
     
        // Each of the four punch effects waits 0.1 s, shows, then hides 0.1 s later, about 0.8 s
        // in all; punchseffects needs at least 4 entries.
        for (var i = 0; i < 4; i++)
        {
            speedbody.active = false;

            if (i == 0)
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[i].active = true;
            }

            if (i == 1)
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[i].active = true;
            }

            if (i == 2)
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[i].active = true;
            }

            if (i == 3)
            {
                yield return new WaitForSeconds(0.1f);
                punchseffects[i].active = true;
            }

            yield return new WaitForSeconds(0.1f);
            punchseffects[i].active = false;
            Debug.Log(randanim);
        }

        // After the punches it rerolls the mode, then 0.5 s later releases atacando, the combo
        // flag and wait.
        speedbody.active = true;
        randomattack = Random.Range(0, 4);

        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimator>().combo = false;
        wait = 0;
    }

    /// <summary>
    /// The lockouts last kiblastcooldown, and the projectile spawns only at the end of that delay,
    /// and only if the enemy is still in control and not invulnerable.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);

        if (control && invuneravel <= 0)
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);

        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Berserker starts at once, the projectile spawns after 1 s, and the animator flag clears
    /// after a further especialcooldown, so the whole special takes 1 + especialcooldown seconds.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimator>().especial = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);

        if (control && invuneravel <= 0)
            Instantiate(especialObj, target.transform.position, target.transform.rotation);

        yield return new WaitForSeconds(especialcooldown);
        randomattack = Random.Range(0, 4);
        GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// After 1 s of windup it arms the dash charge and berserk; the charge itself runs in
    /// FixedUpdate and ends in AttackPunch.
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
    /// Zeroing dashtimer before the first yield stops the dash charge at once. After 0.5 s it
    /// releases the windup, attack state, wait and dash effect, then rerolls the mode.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimator>().powerPunch = true;

        if (control && invuneravel <= 0)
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
    /// Called from FixedUpdate on every step where vida is 0 or below, not just once. This body
    /// does nothing, and because it is virtual it can be overridden.
    /// </summary>
    public virtual void MenosVida()
    {
    }
}
