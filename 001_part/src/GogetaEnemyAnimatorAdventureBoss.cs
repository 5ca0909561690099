/*
 * Runs a boss enemy in Unity from FixedUpdate. It wanders near its spawn point and either closes
 * in or keeps its distance, depending on a randomly rolled attack type. It then winds up and
 * launches one of four attacks, and it reacts to named projectiles and the "Fire" tag through
 * trigger events. Most state is held in public float countdowns: each is positive while its action
 * runs, drops by Time.deltaTime each physics tick, and runs an end step on the tick it goes below
 * zero before being clamped back to zero. Combo and the coroutines arm these timers, FixedUpdate
 * moves the body while they run, and Punchs or AttackPunch finish the melee attacks and reroll
 * randomattack. Every tick copies the timers into the sibling EnemyAnimatorAdventure component and
 * reads InicialAnimAdventureMode on the same object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GogetaEnemyAnimatorAdventureBoss : MonoBehaviour
{
	/// <summary>
	/// All fields are public and set in the Inspector or by this class. The float "timer" fields
	/// are in seconds and follow one convention: a value above zero means the action is running,
	/// zero means idle, and a value below zero appears only during the single tick in which the
	/// action ends.
	/// </summary>
	public bool control; public bool atacando; public int vida; public Transform Player; public Transform myTransform; public Animator anim;
	/// <summary>
	/// invuneravel counts down the invulnerability that starts when a stagger begins. resistencia
	/// is the stagger meter: it is refilled from resistenciavalue, lowered by hits, and starts a
	/// stagger once it goes below zero.
	/// </summary>
	public float invuneravel; public float invunecooldown; public int resistencia; public int resistenciavalue;
	/// <summary>
	/// recomporresisttimer is the stagger-recovery countdown, taken from resistenciacooldown. speed
	/// drives walking, combo chasing and jumpback, and rotspeed sets how fast the boss turns to
	/// face the player.
	/// </summary>
	public float recomporresisttimer; public float resistenciacooldown; public float speed; public float rotspeed;
	/// <summary>
	/// raydist is the length of the dash ray fan; the combo fan uses a fixed length of 1.
	/// inattacktimer is set to the attack's duration when an attack starts, and it blocks new
	/// windups and player tracking until it runs out.
	/// </summary>
	public float dashspeed; public GameObject target; public Transform targetray; public float raydist; public float inattacktimer;
	public float combotimer; public float combocooldown; public GameObject comboObj; public float dashtimer; public float dashcooldown;
	public GameObject dashObj; public GameObject dasheffectobj; public float kiblasttimer; public float kiblastcooldown; public GameObject kiblastObj;
	/// <summary>
	/// movetoback is the knockback countdown. movetobackcooldown[0] is the normal knockback
	/// duration and [1] is the one used for the ImpulseEspecial hit, so the array needs at least
	/// two entries.
	/// </summary>
	public float especialtimer; public float especialcooldown; public GameObject especialObj; public float movetoback; public float[] movetobackcooldown;
	public float movetobackforce; public float rodaraocolidirTime; public float rodaraocolidirCooldown; public float atacipationactiontime;
	/// <summary>
	/// atacipationactioncooldown is indexed by randomattack, which runs from 0 to 3, so it needs
	/// four entries. wait is a 0/1 latch that stops the windup from restarting on every tick while
	/// the boss stays in range.
	/// </summary>
	public float[] atacipationactioncooldown; public int wait; public float waitreturn; public float antecipationaction; public float antecipationactioncooldown;
	public float scapetimer; public float scapecooldown; public float jumpbacktimer; public float jumpbackcooldown; public float slide;
	public float slidecooldown; public float Berserker; public float Berserkercooldown; public bool destroyed; public GameObject destroyedObj;
	/// <summary>
	/// dist is the distance to the player. distMin is the trigger range: melee types wind up inside
	/// it, and ranged types make a decision inside it. distMax bounds the range at which melee
	/// types turn to face the player.
	/// </summary>
	public float dist; public float distMax; public float distMin; public int randomattack;
	/// <summary>
	/// poss is the escape destination. InitialRotaion holds the random starting yaw.
	/// </summary>
	public LayerMask layermask; public Quaternion stepAngle; public Vector3 InitialRotaion; public Vector3 poss; 
	/// <summary>
	/// When moveinfixedarea is set, pointtomove wanders inside a sphere of radius areasize around
	/// initialPosition. posplayer and newdist hold the player's position and distance as they were
	/// during the last combo or dash step.
	/// </summary>
	public bool moveinfixedarea; public Vector3 initialPosition; public float areasize; public Vector3 pointtomove; public float disttopoint; public float rot; public Vector3 posplayer;
	public float newdist; public GameObject[] punchseffects; public GameObject speedbody;
	/// <summary>
	/// callrockcrush limits the rock impact to one per knockback. hits blocks further damage from
	/// the same short burst of triggers until OnTriggerEnter resets it.
	/// </summary>
	public int inimigosmortos; public int hits; public GameObject groundSmokeSlide; public GameObject RockCrushHitImpact; public int callrockcrush;
	/// <summary>
	/// caindo is the falling state. caidoDirection records the fall direction: 0 means not chosen
	/// yet, 1 means pitch forward and 2 means pitch backward. call ensures MenosVida spawns esfera
	/// only once.
	/// </summary>
	public bool caindo; public Vector3 caindoRotation; public int caidoDirection; public GameObject esfera; public int call;
    /// <summary>
    /// Sets the 5-degree turn about the world up axis that is used to fan the ray checks. Eleven
    /// rays spaced by this step cover 0 to 50 degrees from the starting forward direction.
    /// </summary>
    public GogetaEnemyAnimatorAdventureBoss()
    {
        stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    }

    /// <summary>
    /// Finds the tag "Player" object, which must exist in the scene. Also rolls the starting yaw,
    /// attack type and first wander point.
    /// </summary>
    public virtual void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        // Random.Range(0, 360) with int arguments never returns 360, so the yaw falls in 0 to 359.
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        // The int overload excludes the upper bound, so randomattack is 0, 1, 2 or 3. The values 0
        // and 1 act as close-range types and 2 and 3 as ranged types.
        randomattack = Random.Range(0, 4);
        initialPosition = transform.position;
        // The float overload is inclusive. For a spawn at x = 10, the target x lies between -5 and
        // 25, and the target sits at the player's height.
        pointtomove = new Vector3(Random.Range(initialPosition.x - 15, initialPosition.x + 15), Player.position.y, Random.Range(initialPosition.z - 15, initialPosition.z + 15));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
    }

    public virtual void FixedUpdate()
    {
        bool checkDestroyed = true;
        // Once the intro component's active member reads false, control is set back to true at the
        // top of every tick. A control = false written later in the tick, by recovery or falling,
        // therefore lasts only for the rest of that tick.
        if (!GetComponent<InicialAnimAdventureMode>().active) control = true;
        if (control == true)
        {
            // Copies the countdowns into the animator component each tick so it can read them.
            // Slots 8 and 9 both get movetoback.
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
        if (control == false || caindo || destroyed || recomporresisttimer > 0)
        {
            // Out of control (intro, recovery, fall, death), the attack and escape timers are zeroed
            // and the attacking flag is released so nothing resumes mid-way when control returns.
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            scapetimer = 0;
            kiblasttimer = 0;
            atacando = false;
        }
        // myTransform is refreshed here because MenosVida and the steering code below read it.
        myTransform = transform;
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);
        if (caindo == false)
        {
            float groundHeight;
            // Unless the boss is falling, it is pinned to this fixed ground height every tick, so
            // none of the Translate calls can change its height.
            groundHeight = -1.53f;
            var groundPosition = transform.position;
            groundPosition.y = groundHeight;
            transform.position = groundPosition;
        }
        int zeroZ;
        zeroZ = 0;
        // Zeroes the raw x and z quaternion components, not Euler degrees, which leaves only the y
        // and w parts of the rotation. Both steps are skipped while falling so the fall can pitch
        // the body.
        var flatRotation = transform.rotation; 
        float rotationZ;
        rotationZ = zeroZ;
        if (!caindo) flatRotation.z = rotationZ;
        transform.rotation = flatRotation;
        int zeroX;
        zeroX = 0;
        var uprightRotation = transform.rotation; 
        float rotationX;
        rotationX = zeroX;
        if (!caindo) uprightRotation.x = rotationX;
        transform.rotation = uprightRotation;
        // While falling, the boss pitches toward caindoRotation.x and slides forward, or pitches
        // the opposite way and slides back if it was being knocked back or is destroyed.
        if (caindo == true)
        {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            if (movetoback == 0)
            {
                // The first falling tick fixes the direction. Once caidoDirection is 1 or 2, the
                // other branch's inner block never runs.
                if (caidoDirection == 0) caidoDirection = 1;
                if (caidoDirection == 1)
                {
                    var lerpX = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    float newX;
                    newX = lerpX;
                    var fallAngles = transform.eulerAngles; 
                    fallAngles.x = newX;
                    transform.eulerAngles = fallAngles;
                    transform.Translate((Vector3.forward) * Time.deltaTime * speed);
                }
            }
            if (movetoback > 0 || destroyed == checkDestroyed)
            {
                if (caidoDirection == 0) caidoDirection = 2;
                if (caidoDirection == 2)
                {
                    // Setting movetoback to 1 on each tick keeps the backward fall branch true,
                    // even though the knockback countdown below lowers it.
                    movetoback = 1;
                    var lerpBackX = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    float backX;
                    backX = lerpBackX;
                    float negativeX;
                    negativeX = backX;
                    var backAngles = transform.eulerAngles; 
                    backAngles.x = negativeX;
                    transform.eulerAngles = backAngles;
                    transform.Translate((Vector3.back) * Time.deltaTime * speed);
                }
            }
        }
        // fwd starts at targetray's facing and is rotated in place by each ray fan; it is not
        // reset between the combo fan and the dash fan.
        var fwd = targetray.forward;
        RaycastHit hit = new RaycastHit();
        // This check is not gated by destroyed, so MenosVida runs on every tick while vida stays
        // at or below zero, until the delayed Destroy takes effect.
        if ((vida <= 0) == true)
        {
            MenosVida();
            destroyed = true;
        }
        if (destroyed == true)
        {
            control = false;
            destroyedObj.active = true;
            // A destroyed boss drifts backward at the knockback force, and dist is set to 0.
            transform.Translate((-Vector3.forward) * movetobackforce * Time.deltaTime);
            dist = 0;
        }
        if (moveinfixedarea == true)
        {
            // The condition is true when the boss is closer than 10 units to its target. At that
            // point a new point is picked inside the sphere and dropped to the player's height, so
            // the wander target keeps moving ahead of the boss.
            if ((disttopoint >= 10) == false)
            {
                pointtomove = initialPosition + Random.insideUnitSphere * areasize;
                pointtomove.y = Player.position.y;
            }
        }
        if (destroyed == false)
        {
            if ((Player != null) == true)
            {
                // dist is only refreshed when no recovery is running, so it stays frozen at its
                // last value for the whole stagger.
                if (recomporresisttimer == 0)
                {
                    dist = Vector3.Distance(myTransform.position, Player.position);
                }
            }
            // A stagger needs resistencia strictly below zero. For example, with resistenciavalue
            // 5, an ImpulsePunch (-4) leaves 1 and an ImpulseKiblast (-1) leaves 0, which does not
            // stagger; the next hit pushes it negative. The stagger refills the meter, starts
            // recovery and grants invulnerability.
            if ((resistencia < 0) == true)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            if ((recomporresisttimer <= 0) == true)
            {
            }
            else if ((recomporresisttimer > 0) == true)
            {
                // During recovery, control is cleared for the rest of each tick. This skips all
                // attack, movement and facing logic below.
                recomporresisttimer -= Time.deltaTime;
                control = false;
            }
            // Recovery ends on the tick the countdown drops past zero. For example, 0.01 s left
            // with a 0.02 s step gives -0.01, and this runs in the same tick. The boss turns to a
            // random yaw and starts an escape run away from where it stood.
            if ((recomporresisttimer >= 0) == false)
            {
                int randomYaw;
                randomYaw = Random.Range(0, 360);
                var escapeAngles = transform.eulerAngles; 
                float yaw;
                yaw = randomYaw;
                escapeAngles.y = yaw;
                transform.eulerAngles = escapeAngles;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                // poss is the point 50 units ahead along the new facing. The escape steering below
                // steers toward it.
                poss = transform.position + transform.forward * 50;
                control = true;
            }
            // While invulnerable, atacando is cleared on each tick. The combo, dash and
            // attack-start blocks below all need invuneravel to be exactly 0, so none of them run.
            if ((invuneravel <= 0) == false)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if ((invuneravel >= 0) == false)
            {
                invuneravel = 0;
            }
            if (control == true)
            {
                // This is the shared countdown pattern: decrement while positive, then clamp a
                // negative overshoot back to 0. Only some timers attach an end step to that
                // overshoot.
                if ((antecipationaction <= 0) == true)
                {
                }
                else if ((antecipationaction > 0) == true)
                {
                    antecipationaction -= Time.deltaTime;
                }
                if ((antecipationaction >= 0) == false)
                {
                    antecipationaction = 0;
                }
                if ((inattacktimer <= 0) == true)
                {
                }
                else if ((inattacktimer > 0) == true)
                {
                    inattacktimer -= Time.deltaTime;
                }
                if ((inattacktimer >= 0) == false)
                {
                    inattacktimer = 0;
                }
                // The combo chase: the boss runs forward at speed and sweeps a short ray fan each
                // tick. Punchs fires on a ray hit, when the player is within 2 units, or when the
                // timer runs out.
                if (invuneravel == 0)
                {
                    if ((combotimer <= 0) == true)
                    {
                    }
                    else if ((combotimer > 0) == true)
                    {
                        combotimer -= Time.deltaTime;
                        bool verify2;
                        verify2 = false;
                        if ((Player != null) == true)
                        {
                            posplayer = Player.position;
                        }
                        newdist = Vector3.Distance(transform.position, posplayer);
                        if (verify2 == false)
                        {
                            transform.Translate((Vector3.forward) * Time.deltaTime * speed);
                        }
                        // Casts up to 11 one-unit rays, each turned 5 degrees further than the
                        // last. It stops rotating and casting after the first hit on layermask.
                        for (int i = 0;i < 11;i++)
                        {
                            Debug.DrawRay(targetray.position, fwd * 1, Color.yellow);
                            if (verify2 == false)
                            {
                                if (Physics.Raycast(targetray.position, fwd, out hit, 1, layermask))
                                {
                                    // StartCoroutine runs Punchs up to its first yield
                                    // immediately, and Punchs sets combotimer to 0 there. So the
                                    // end step below does not fire a second volley on this tick.
                                    StartCoroutine(Punchs());
                                    verify2 = true;
                                }
                                fwd = stepAngle * fwd;
                            }
                        }
                        if (verify2 == false)
                        {
                            // The boss is within 2 units of the player with no ray hit. Setting
                            // -0.1 forces the end step below on this same tick.
                            if ((newdist >= 2) == false)
                            {
                                combotimer = -0.1f;
                                verify2 = true;
                            }
                        }
                    }
                }
                // This is reached by natural expiry (the countdown overshoots zero) or by the
                // forced -0.1. Both end the combo with a punch volley.
                if ((combotimer >= 0) == false)
                {
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }
                if ((kiblasttimer <= 0) == true)
                {
                }
                else if ((kiblasttimer > 0) == true)
                {
                    kiblasttimer -= Time.deltaTime;
                }
                if ((kiblasttimer >= 0) == false)
                {
                    // The ki blast ends when its countdown overshoots zero, which releases
                    // atacando. The blast itself is spawned by the Kiblast coroutine.
                    atacando = false;
                    kiblasttimer = 0;
                }
                // The dash run: the boss moves at dashspeed with the dash effect shown and sweeps
                // a fan of raydist-long rays. AttackPunch ends the dash on a hit, at close range
                // or on expiry.
                if (invuneravel == 0)
                {
                    if ((dashtimer <= 0) == true)
                    {
                    }
                    else if ((dashtimer > 0) == true)
                    {
                        dasheffectobj.active = true;
                        dashtimer -= Time.deltaTime;
                        transform.Translate((Vector3.forward) * Time.deltaTime * dashspeed);
                        bool verify2;
                        verify2 = false;
                        if ((Player != null) == true)
                        {
                            posplayer = Player.position;
                        }
                        newdist = Vector3.Distance(transform.position, posplayer);
                        for (int i = 0;i < 11;i++)
                        {
                            Debug.DrawRay(targetray.position, fwd * raydist, Color.green);
                            if (verify2 == false)
                            {
                                if (Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask))
                                {
                                    StartCoroutine(AttackPunch());
                                    verify2 = true;
                                }
                            }
                            // Unlike the combo fan, this rotation runs on every iteration, even
                            // after a hit.
                            fwd = stepAngle * fwd;
                        }
                        if (verify2 == false)
                        {
                            if ((newdist >= 2) == false)
                            {
                                // The player is within 2 units with no ray hit, so -0.1 sends
                                // control into the end step below on this tick.
                                dashtimer = -0.1f;
                                verify2 = true;
                            }
                        }
                    }
                }
                // A ray hit already zeroed dashtimer inside AttackPunch, so this end step only
                // runs after expiry or the forced close-range case.
                if ((dashtimer >= 0) == false)
                {
                    dasheffectobj.active = false;
                    wait = 0;
                    StartCoroutine(AttackPunch());
                    dashtimer = 0;
                }
                if ((especialtimer <= 0) == true)
                {
                }
                else if ((especialtimer > 0) == true)
                {
                    especialtimer -= Time.deltaTime;
                }
                if ((especialtimer >= 0) == false)
                {
                    // The special ends when its countdown overshoots zero, which releases
                    // atacando.
                    atacando = false;
                    especialtimer = 0;
                }
                if ((rodaraocolidirTime <= 0) == true)
                {
                }
                else if ((rodaraocolidirTime > 0) == true)
                {
                    rodaraocolidirTime -= Time.deltaTime;
                }
                if ((rodaraocolidirTime >= 0) == false)
                {
                    rodaraocolidirTime = 0;
                }
                // While Berserker runs, invuneravel is forced to 0 on each tick. OnTriggerEnter
                // also ignores every hit except ImpulseEspecial while Berserker is nonzero.
                if ((Berserker <= 0) == true)
                {
                }
                else if ((Berserker > 0) == true)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if ((Berserker >= 0) == false)
                {
                    Berserker = 0;
                }
                if ((scapetimer <= 0) == true)
                {
                }
                else if ((scapetimer > 0) == true)
                {
                    // The escape run only advances, and its timer only counts down, while no
                    // combo, dash, special, jumpback or ki blast is active. Another action
                    // therefore pauses the escape rather than shortening it.
                    if ((combotimer == 0) == true)
                    {
                        if ((dashtimer == 0) == true)
                        {
                            if ((especialtimer == 0) == true)
                            {
                                if ((jumpbacktimer == 0) == true)
                                {
                                    if ((kiblasttimer == 0) == true)
                                    {
                                        dasheffectobj.active = true;
                                        transform.Translate((Vector3.forward) * Time.deltaTime * dashspeed);
                                        // Turns toward poss at a rate of Time.deltaTime per tick,
                                        // so the heading bends gradually while the boss dashes
                                        // forward.
                                        var escapeRotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                                        transform.rotation = Quaternion.Slerp(myTransform.rotation, escapeRotation, Time.deltaTime);
                                        scapetimer -= Time.deltaTime;
                                    }
                                }
                            }
                        }
                    }
                }
                if ((scapetimer >= 0) == false)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }
                // The four checks cancel a jumpback as soon as the boss is outside the square from
                // -25 to 25 on x and z, so backing away cannot push it much past the edge.
                if ((transform.position.x <= 25) == true)
                {
                }
                else
                {
                    jumpbacktimer = 0;
                }
                if ((transform.position.z <= 25) == true)
                {
                }
                else
                {
                    jumpbacktimer = 0;
                }
                if ((transform.position.x >= -25) == true)
                {
                }
                else
                {
                    jumpbacktimer = 0;
                }
                if ((transform.position.z >= -25) == true)
                {
                }
                else
                {
                    jumpbacktimer = 0;
                }
                if ((jumpbacktimer <= 0) == true)
                {
                }
                else if ((jumpbacktimer > 0) == true)
                {
                    jumpbacktimer -= Time.deltaTime;
                    // The jumpback moves the boss straight backward along its facing at walking
                    // speed.
                    transform.Translate((-Vector3.forward) * Time.deltaTime * speed);
                }
                if ((jumpbacktimer >= 0) == false)
                {
                    jumpbacktimer = 0;
                }
                if ((slide <= 0) == true)
                {
                }
                else if ((slide > 0) == true)
                {
                    // The slide speed is slide * 5, so it slows as slide decays: 1 s left moves 5
                    // units/s and 0.5 s left moves 2.5 units/s. The OR lets it run unless both
                    // combo and dash are active.
                    if (combotimer == 0 || dashtimer == 0)
                    {
                        transform.Translate((Vector3.forward) * Time.deltaTime * slide * 5);
                        slide -= Time.deltaTime;
                    }
                }
                if ((slide >= 0) == false)
                {
                    slide = 0;
                    atacando = false;
                }
            }
            // While not attacking, a finished windup releases the wait latch so a new windup can
            // start. The clamp also keeps the windup from going negative, so the dispatch further
            // down can only fire while atacando is true.
            if (atacando == false)
            {
                if ((atacipationactiontime > 0) == false)
                {
                    if (wait > 0)
                    {
                        atacipationactiontime = 0;
                        wait = 0;
                    }
                }
                if ((atacipationactiontime > 0) == false)
                {
                    atacipationactiontime = 0;
                }
            }
            if ((movetoback <= 0) == true)
            {
            }
            else if ((movetoback > 0) == true)
            {
                // The knockback pushes the boss backward at movetobackforce for the duration set
                // by the hit.
                movetoback -= Time.deltaTime;
                transform.Translate((-Vector3.forward) * movetobackforce * Time.deltaTime);
            }
            // When the knockback ends, the hit animation flags are cleared and the rock-impact
            // latch is re-armed for the next knockback.
            if ((movetoback >= 0) == false)
            {
                movetoback = 0;
                GetComponent<EnemyAnimatorAdventure>().hit = false;
                GetComponent<EnemyAnimatorAdventure>().hit1 = false;
                GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
                callrockcrush = 0;
            }
            // Spawns one rock impact in the last tenth of a second of a knockback, and only while
            // the boss is invulnerable. An example is the knockback from the hit that started a
            // stagger. The impact is parented to the boss so it travels with it.
            if (callrockcrush == 0)
            {
                if ((invuneravel <= 0) == false)
                {
                    if ((movetoback <= 0) == false)
                    {
                        if ((movetoback >= 0.1f) == false)
                        {
                            callrockcrush += 1;
                            GameObject rockcrush;
                            rockcrush = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
                            rockcrush.transform.parent = transform;
                        }
                    }
                }
            }
            // Movement is chosen by attack type, and only when no anticipation delay is pending.
            if (control == true)
            {
                if (antecipationaction == 0)
                {
                    // Close-range types walk toward the wander point, not the player, while they
                    // are farther than distMin. The facing code below then also steers them toward
                    // the player.
                    if (randomattack == 0 || randomattack == 1)
                    {
                        if (atacando == false)
                        {
                            if (invuneravel == 0)
                            {
                                if (inattacktimer == 0)
                                {
                                    if ((dist <= distMin) == false)
                                    {
                                        if (scapetimer == 0)
                                        {
                                            if (slide == 0)
                                            {
                                                transform.Translate((Vector3.forward) * speed * Time.deltaTime);
                                                var moveRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                                                transform.rotation = Quaternion.Slerp(myTransform.rotation, moveRotation, rot * Time.deltaTime);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Ranged types that get closer than distMin pick one of three reactions. Each
                    // sets antecipationaction to 2, and that 2-second delay blocks both this
                    // choice and the wander step below until it runs out.
                    if (randomattack == 2 || randomattack == 3)
                    {
                        int decisions;
                        decisions = 0;
                        if (atacando == false)
                        {
                            if (antecipationaction == 0)
                            {
                                if (invuneravel == 0)
                                {
                                    if (inattacktimer == 0)
                                    {
                                        if ((dist >= distMin) == false)
                                        {
                                            if (scapetimer == 0)
                                            {
                                                if ((jumpbacktimer == 0) == true)
                                                {
                                                    if ((slide == 0) == true)
                                                    {
                                                        if ((combotimer == 0) == true)
                                                        {
                                                            if ((dashtimer == 0) == true)
                                                            {
                                                                if ((especialtimer == 0) == true)
                                                                {
                                                                    if ((kiblasttimer == 0) == true)
                                                                    {
                                                                        if ((decisions == 0) == true)
                                                                        {
                                                                            int choice;
                                                                            // The int overload returns 0, 1 or 2: 0 is an escape
                                                                            // run toward poss, 1 is a jumpback, and 2 is a
                                                                            // combo.
                                                                            choice = Random.Range(0, 3);
                                                                            Debug.Log(choice);
                                                                            if ((choice == 0) == true)
                                                                            {
                                                                                scapetimer = scapecooldown;
                                                                                antecipationaction = 2;
                                                                            }
                                                                            if ((choice == 1) == true)
                                                                            {
                                                                                jumpbacktimer = jumpbackcooldown;
                                                                                antecipationaction = 2;
                                                                            }
                                                                            if ((choice == 2) == true)
                                                                            {
                                                                                antecipationaction = 2;
                                                                                atacando = true;
                                                                                Combo();
                                                                            }
                                                                            decisions += 1;
                                                                            Debug.Log(decisions);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // When not under pressure, ranged types also walk toward the wander point
                        // while they are outside distMin.
                        if (atacando == false)
                        {
                            if (antecipationaction == 0)
                            {
                                if (invuneravel == 0)
                                {
                                    if (inattacktimer == 0)
                                    {
                                        if ((dist <= distMin) == false)
                                        {
                                            if (scapetimer == 0)
                                            {
                                                if ((jumpbacktimer == 0) == true)
                                                {
                                                    if ((slide == 0) == true)
                                                    {
                                                        transform.Translate((Vector3.forward) * speed * Time.deltaTime);
                                                        var areaRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                                                        transform.rotation = Quaternion.Slerp(myTransform.rotation, areaRotation, rot * Time.deltaTime);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Starts a windup when the player is in the range for the boss's type, and dispatches
            // the rolled attack when the windup expires. Nothing here runs during an anticipation
            // delay, invulnerability or an escape run.
            if (control == true)
            {
                if (antecipationaction == 0)
                {
                    if (invuneravel == 0)
                    {
                        if (scapetimer == 0)
                        {
                            if (atacipationactiontime == 0)
                            {
                                if (randomattack == 0 || randomattack == 1)
                                {
                                    // Close-range types need to be within distMin. Leaving that
                                    // range before a windup starts clears the latch and atacando.
                                    if ((dist >= distMin) == false)
                                    {
                                        Debug.Log("area1");
                                        if (inattacktimer == 0)
                                        {
                                            if (wait == 0)
                                            {
                                                // The windup length depends on the attack type. For
                                                // example, randomattack 1 reads the second entry.
                                                atacipationactiontime = atacipationactioncooldown[randomattack];
                                                atacando = true;
                                                Debug.Log("area2");
                                            }
                                            // wait stays 1 while the player remains in range, so
                                            // later ticks do not restart the windup.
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
                                    // Ranged types only wind up while strictly between 15 and 20
                                    // units away. At 17 a windup starts; at 12 or 20 the latch and
                                    // atacando are cleared.
                                    if ((dist <= 15) == false && (dist >= 20) == false)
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
                            if (atacando == true)
                            {
                                // Dispatch happens on the tick the windup overshoots zero. Each
                                // attack type needs every other action timer to be idle: 0 runs a
                                // combo, 1 a ki blast, 2 a dash and 3 a special.
                                if ((atacipationactiontime >= 0) == false)
                                {
                                    if (inattacktimer == 0)
                                    {
                                        if (randomattack == 0)
                                        {
                                            if (kiblasttimer == 0)
                                            {
                                                if (dashtimer == 0)
                                                {
                                                    if (especialtimer == 0)
                                                    {
                                                        if (jumpbacktimer == 0)
                                                        {
                                                            if (scapetimer == 0)
                                                            {
                                                                if (combotimer == 0)
                                                                {
                                                                    Combo();
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (randomattack == 1)
                                        {
                                            if (combotimer == 0)
                                            {
                                                if (dashtimer == 0)
                                                {
                                                    if (especialtimer == 0)
                                                    {
                                                        if (jumpbacktimer == 0)
                                                        {
                                                            if (scapetimer == 0)
                                                            {
                                                                if (kiblasttimer == 0)
                                                                {
                                                                    StartCoroutine(Kiblast());
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (randomattack == 2)
                                        {
                                            if (combotimer == 0)
                                            {
                                                if (kiblasttimer == 0)
                                                {
                                                    if (especialtimer == 0)
                                                    {
                                                        if (jumpbacktimer == 0)
                                                        {
                                                            if (scapetimer == 0)
                                                            {
                                                                if (dashtimer == 0)
                                                                {
                                                                    StartCoroutine(Dash());
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (randomattack == 3)
                                        {
                                            if (combotimer == 0)
                                            {
                                                if (kiblasttimer == 0)
                                                {
                                                    if (dashtimer == 0)
                                                    {
                                                        if (jumpbacktimer == 0)
                                                        {
                                                            if (scapetimer == 0)
                                                            {
                                                                if (especialtimer == 0)
                                                                {
                                                                    StartCoroutine(Especial());
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // The windup is reset after dispatch. atacando stays set
                                        // until the attack's own end step or coroutine clears it.
                                        atacipationactiontime = 0;
                                    }
                                }
                            }
                        }
                    }
                    if ((atacipationactiontime <= 0) == true)
                    {
                    }
                    else if ((atacipationactiontime > 0) == true)
                    {
                        // The windup only counts down when no anticipation delay is pending, so a
                        // delay set by the previous attack pauses it.
                        atacipationactiontime -= Time.deltaTime;
                    }
                }
            }
            // Turns the boss toward the player at rotspeed while no dash, combo or escape run is
            // active. Close-range types do this within distMax and ranged types within 20 units.
            if (control == true)
            {
                if (randomattack == 0 || randomattack == 1)
                {
                    if (invuneravel == 0)
                    {
                        if (rodaraocolidirTime == 0)
                        {
                            if (inattacktimer == 0)
                            {
                                if (scapetimer == 0)
                                {
                                    if (dashtimer == 0)
                                    {
                                        if (combotimer == 0)
                                        {
                                            if ((dist >= distMax) == false)
                                            {
                                                if ((Player != null) == true)
                                                {
                                                    var lookRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                                                    transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation, rotspeed * Time.deltaTime);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (randomattack == 2 || randomattack == 3)
                {
                    if (invuneravel == 0)
                    {
                        if (rodaraocolidirTime == 0)
                        {
                            if (inattacktimer == 0)
                            {
                                if (scapetimer == 0)
                                {
                                    if (dashtimer == 0)
                                    {
                                        if (combotimer == 0)
                                        {
                                            if ((dist >= 20) == false)
                                            {
                                                if ((Player != null) == true)
                                                {
                                                    var rangedLookRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                                                    transform.rotation = Quaternion.Slerp(myTransform.rotation, rangedLookRotation, rotspeed * Time.deltaTime);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Also keeps aiming at the player while a windup is still counting down but
                // atacando has been cleared; invulnerability, for one, clears atacando mid-windup.
                if (atacando == false)
                {
                    if (invuneravel == 0)
                    {
                        if (rodaraocolidirTime == 0)
                        {
                            if (scapetimer == 0)
                            {
                                if (inattacktimer == 0)
                                {
                                    if ((atacipationactiontime <= 0) == false)
                                    {
                                        if ((Player != null) == true)
                                        {
                                            var aimRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                                            transform.rotation = Quaternion.Slerp(myTransform.rotation, aimRotation, rotspeed * Time.deltaTime);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unity runs this trigger callback as a coroutine, which lets it wait 0.05 s and then reopen
    /// the hits gate. Damage is chosen by the other object's name, and each branch needs hits to be
    /// 0, so one burst of triggers costs at most one hit.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        if (rodaraocolidirTime == 0)
        {
            // Touching a "Fire" tag turns the boss away, at most once per rodaraocolidirCooldown.
            if (colliderTrigger.tag == "Fire")
            {
                rodaraocolidirTime = rodaraocolidirCooldown;
                Quaternion hitrot;
                // The look direction is -transform.position, which points from the boss toward the
                // world origin. The new yaw is a random value within 50 degrees of that heading;
                // for example, a heading of 90 gives 40 to 140.
                hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
                transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
            }
        }
        if (Berserker == 0)
        {
            if (scapetimer == 0)
            {
                if (hits == 0)
                {
                    // A stun blast lowers the stagger meter by 1 and knocks the boss back for half
                    // the normal duration. It is not blocked by invulnerability, only by
                    // Berserker, an escape run or a recent hit.
                    if (colliderTrigger.gameObject.name == "KiBlastStun")
                    {
                        resistencia -= 1;
                        hits++;
                        movetoback = movetobackcooldown[0] / 2;
                    }
                }
            }
        }
        if (invuneravel == 0)
        {
            if (Berserker == 0)
            {
                if (scapetimer == 0)
                {
                    if (hits == 0)
                    {
                        if (colliderTrigger.gameObject.name == "ImpulsePunch")
                        {
                            // control is cleared and set again within the same call, so it ends up
                            // true. This hit costs one life and 4 meter points, triggers the hit1
                            // animation, and leaves a parented smoke trail for the slide.
                            control = false;
                            vida -= 1;
                            hits++;
                            GetComponent<EnemyAnimatorAdventure>().hit1 = true;
                            control = true;
                            resistencia -= 4;
                            movetoback = movetobackcooldown[0];
                            GameObject slidesmoke;
                            slidesmoke = Instantiate(groundSmokeSlide, transform.position, transform.rotation);
                            slidesmoke.transform.parent = transform;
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
                        // An impulse ki blast costs one life and one meter point, plays the plain
                        // hit animation and gives a normal knockback.
                        if (colliderTrigger.gameObject.name == "ImpulseKiblast")
                        {
                            resistencia -= 1;
                            vida -= 1;
                            hits++;
                            GetComponent<EnemyAnimatorAdventure>().hit = true;
                            movetoback = movetobackcooldown[0];
                        }
                    }
                }
            }
            if (hits == 0)
            {
                // The special hit ignores Berserker and escape runs. It cancels every running
                // action, including Berserker, costs one life and 4 meter points, and uses the
                // longer knockback from the second array entry.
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
                    hits++;
                    GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
                    movetoback = movetobackcooldown[1];
                }
            }
        }
        // The hits gate is shared, so any overlapping trigger's coroutine reopens it 0.05 s after
        // that trigger entered.
        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }

    /// <summary>
    /// Arms the combo chase for combocooldown seconds. inattacktimer gets the same length, which
    /// blocks new windups for the whole chase, and the 2-second anticipation delay holds off new
    /// decisions and windups.
    /// </summary>
    public virtual void Combo()
    {
        antecipationaction = 2;
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// The combo's punch volley. It zeroes combotimer before its first yield, which stops the chase
    /// on the calling tick. The spawn only happens while the boss is in control and not
    /// invulnerable.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        GetComponent<EnemyAnimatorAdventure>().combo = true;
        int randanim;
        randanim = 0;
        if (control == true)
        {
            if (invuneravel == 0)
            {
                GameObject combo;
                combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
                combo.transform.parent = transform;
            }
        }
        // Four punches, each showing effect i for 0.1 s after a 0.1 s delay, so punchseffects
        // needs at least four entries. The volley takes 0.8 s, and the trailing 0.5 s wait means
        // atacando clears about 1.3 s after the call.
        for (int i = 0;i < 4;i += 1)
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
        speedbody.active = true;
        // The attack type is rerolled before the pause, so movement and range checks use the new
        // type during the last half second.
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        GetComponent<EnemyAnimatorAdventure>().combo = false;
        wait = 0;
    }

    /// <summary>
    /// Sets the ki blast timers, waits the full kiblastcooldown and then spawns the blast. The
    /// spawn is skipped if the boss has lost control or become invulnerable by then.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        // kiblasttimer drops below zero at about the same time, and FixedUpdate then clears
        // atacando; this coroutine does not clear it itself.
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true)
        {
            if (invuneravel == 0)
            {
                Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            }
        }
        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Spawns the special at once and starts Berserker, which suppresses invulnerability and blocks
    /// most hits for Berserkercooldown.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimatorAdventure>().especial = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        if (control == true)
        {
            if (invuneravel == 0)
            {
                Instantiate(especialObj, target.transform.position, target.transform.rotation);
            }
        }
        // The animation flag clears one second before the special's timer ends. For example, with
        // especialcooldown 4 the flag clears at 3 s and the timer, which releases atacando, runs
        // out at 4 s.
        yield return new WaitForSeconds(especialcooldown - 1);
        randomattack = Random.Range(0, 4);
        GetComponent<EnemyAnimatorAdventure>().especial = false;
        wait = 0;
    }

    /// <summary>
    /// The dash waits one second before anything moves, while an anticipation delay one second
    /// longer than usual holds off other actions. It then arms Berserker and the dash timer, and
    /// FixedUpdate performs the run.
    /// </summary>
    public virtual IEnumerator Dash()
    {
        antecipationaction = antecipationactioncooldown + 1;
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Ends a dash with a power punch. Zeroing dashtimer stops the run immediately, and after 0.5 s
    /// the animation flag, windup, atacando, latch and dash effect are reset and a new attack type
    /// is rolled.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimatorAdventure>().powerPunch = true;
        if (control == true)
        {
            if (invuneravel == 0)
            {
                Instantiate(dashObj, target.transform.position, target.transform.rotation);
            }
        }
        yield return new WaitForSeconds(0.5f);
        GetComponent<EnemyAnimatorAdventure>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);
    }

    /// <summary>
    /// Called on every tick while vida is at or below zero. The call counter keeps esfera to a
    /// single spawn, and each call asks Unity to destroy the object one second later.
    /// </summary>
    public virtual void MenosVida()
    {
        if (call == 0)
        {
            Instantiate(esfera, myTransform.position, esfera.transform.rotation);
        }
        call += 1;
        Destroy(gameObject, 1);
    }

    public virtual void Main()
    {
    }
}
