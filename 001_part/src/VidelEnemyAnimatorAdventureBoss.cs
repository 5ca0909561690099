/// <summary>
/// Drives a boss enemy's fighting behaviour, one FixedUpdate at a time, through countdown timers.
/// Each step runs in this order: mirror the timers into EnemyAnimatorAdventure, pin the body to
/// ground height, tick the stagger and invulnerability, then run whichever combo, dash, special,
/// escape, jump-back or knockback timers are live. randomattack (0–3) picks the pattern: 0 and 1
/// close in and use a combo or ki blast, while 2 and 3 dash or use the special from 15–20 units and
/// react when the player gets too close. Coroutines start attacks, and every one but Dash re-rolls
/// randomattack when it ends. OnTriggerEnter applies damage, resistance loss and knockback.
/// </summary>
[System.Serializable()]
public class VidelEnemyAnimatorAdventureBoss : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// True while the enemy may move and attack; FixedUpdate re-enables it each step once the intro
    /// animation component is inactive.
    /// </summary>
    public bool control;
    public bool atacando;
    /// <summary>
    /// Hit points; at zero or below, FixedUpdate calls MenosVida and marks the enemy destroyed.
    /// </summary>
    public int vida;
    public UnityEngine.Transform Player;
    public UnityEngine.Transform myTransform;
    public UnityEngine.Animator anim;
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Stagger meter. Hits subtract from it, and when it drops below zero it is refilled from
    /// resistenciavalue and a stagger of resistenciacooldown seconds begins.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    public float recomporresisttimer;
    public float resistenciacooldown;
    public float speed;
    public float rotspeed;
    public float dashspeed;
    public UnityEngine.GameObject target;
    public UnityEngine.Transform targetray;
    public float raydist;
    public float inattacktimer;
    public float combotimer;
    public float combocooldown;
    public UnityEngine.GameObject comboObj;
    public float dashtimer;
    public float dashcooldown;
    public UnityEngine.GameObject dashObj;
    public UnityEngine.GameObject dasheffectobj;
    public float kiblasttimer;
    public float kiblastcooldown;
    public UnityEngine.GameObject kiblastObj;
    public float especialtimer;
    public float especialcooldown;
    public UnityEngine.GameObject especialObj;
    public float FEagleKick;
    public UnityEngine.GameObject especialObjAnim;
    public float movetoback;
    /// <summary>
    /// Knockback durations: entry 0 is used for punch, ki-blast and stun hits (halved for the
    /// stun), entry 1 for the special, so at least two entries are needed.
    /// </summary>
    public float [] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    public float atacipationactiontime;
    /// <summary>
    /// Wind-up delay per attack pattern, indexed by randomattack, so it needs at least four
    /// entries.
    /// </summary>
    public float [] atacipationactioncooldown;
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
    public UnityEngine.GameObject destroyedObj;
    public float dist;
    public float distMax;
    public float distMin;
    /// <summary>
    /// Attack pattern 0–3: 0 combo, 1 ki blast, 2 dash, 3 special; families 0/1 and 2/3 also differ
    /// in movement and range.
    /// </summary>
    public int randomattack;
    public UnityEngine.LayerMask layermask;
    /// <summary>
    /// Rotates a ray 5 degrees about the up axis; applied repeatedly it fans the hit-detection rays
    /// from 0 to 50 degrees.
    /// </summary>
    public UnityEngine.Quaternion stepAngle = UnityEngine.Quaternion.AngleAxis(5, UnityEngine.Vector3.up);
    public UnityEngine.Vector3 InitialRotaion;
    public UnityEngine.Vector3 poss;
    public bool moveinfixedarea;
    public UnityEngine.Vector3 initialPosition;
    public float areasize;
    public UnityEngine.Vector3 pointtomove;
    public float disttopoint;
    public float rot;
    public UnityEngine.Vector3 posplayer;
    public float newdist;
    public UnityEngine.GameObject[] punchseffects;
    public UnityEngine.GameObject speedbody;
    public int inimigosmortos;
    public int hits;
    public UnityEngine.GameObject groundSmokeSlide;
    public UnityEngine.GameObject RockCrushHitImpact;
    public int callrockcrush;
    public bool caindo;
    public UnityEngine.Vector3 caindoRotation;
    public int caidoDirection;
    public UnityEngine.GameObject esfera;
    /// <summary>
    /// Counts MenosVida calls so the esfera drop spawns only on the first one.
    /// </summary>
    public int call;
    public virtual void Start()
    {
        Player = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = this.transform.eulerAngles;
        // The starting yaw is random; pitch and roll keep their scene values.
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        this.transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        // Random.Range with int bounds excludes the upper bound, so this yields 0 to 3.
        randomattack = UnityEngine.Random.Range(0, 4);
        initialPosition = this.transform.position;
        // First wander target lies within 15 units of the spawn on x and z, at the player's
        // height.
        pointtomove = new UnityEngine.Vector3(UnityEngine.Random.Range(initialPosition.x - 15, initialPosition.x + 15), Player.position.y, UnityEngine.Random.Range(initialPosition.z - 15, initialPosition.z + 15));
        inimigosmortos = UnityEngine.PlayerPrefs.GetInt("InimigosMortos");
    }
    
    public virtual void FixedUpdate()
    {
        bool owf = true;
        // While the intro animation component is active, control is not forced on here, so the
        // enemy stays idle until the intro ends.
        if (!(this.GetComponent<InicialAnimAdventureMode>().active))
        {
            control = true;
        }
        if (control)
        {
            // The animator component reads these values, so its timers array needs at least 11
            // entries; slots 8 and 9 both receive movetoback.
            this.GetComponent<EnemyAnimatorAdventure>().timers[1] = combotimer;
            this.GetComponent<EnemyAnimatorAdventure>().timers[2] = dashtimer;
            this.GetComponent<EnemyAnimatorAdventure>().timers[3] = kiblasttimer;
            this.GetComponent<EnemyAnimatorAdventure>().timers[4] = especialtimer;
            this.GetComponent<EnemyAnimatorAdventure>().timers[5] = scapetimer;
            this.GetComponent<EnemyAnimatorAdventure>().timers[6] = recomporresisttimer;
            this.GetComponent<EnemyAnimatorAdventure>().timers[7] = dist;
            this.GetComponent<EnemyAnimatorAdventure>().timers[8] = movetoback;
            this.GetComponent<EnemyAnimatorAdventure>().timers[9] = movetoback;
            this.GetComponent<EnemyAnimatorAdventure>().timers[10] = jumpbacktimer;
        }
        inimigosmortos = UnityEngine.PlayerPrefs.GetInt("InimigosMortos");
        if (!(control) || caindo || destroyed || recomporresisttimer > 0)
        {
            // Without control (intro, stagger, fall, death), pending combo, dash, special, escape
            // and blast are cancelled. Jump back and knockback keep their values.
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            scapetimer = 0;
            kiblasttimer = 0;
            atacando = false;
        }
        myTransform = this.transform;
        // Used below to decide when the wander target has been reached.
        disttopoint = UnityEngine.Vector3.Distance(myTransform.position, pointtomove);
        if (!(caindo))
        {
            UnityEngine.Vector3 groundPosition = this.transform.position;
            // The body is held at a fixed ground height except while falling, so knockback and
            // dashes never lift it.
            groundPosition.y = -1.53f;
            this.transform.position = groundPosition;
        }
        // Except while falling, clearing the quaternion's x and z components removes pitch and
        // roll, leaving only a turn about the up axis.
        UnityEngine.Quaternion uprightRotation = this.transform.rotation;
        if (!(caindo)) uprightRotation.z = 0;
        this.transform.rotation = uprightRotation;
        uprightRotation = this.transform.rotation;
        if (!(caindo)) uprightRotation.x = 0;
        this.transform.rotation = uprightRotation;
        // A fall latches its direction on the first step: 1 tilts and slides forward when no
        // knockback is running, 2 tilts and slides backward when knocked back or destroyed. Once
        // set, only the matching branch moves the enemy.
        if (caindo)
        {
            control = false;
            caindoRotation.y = this.transform.rotation.y;
            caindoRotation.z = this.transform.rotation.z;
            if (movetoback == 0)
            {
                if (caidoDirection == 0)
                {
                    caidoDirection = 1;
                }
                if (caidoDirection == 1)
                {
                    UnityEngine.Vector3 fallAngles = this.transform.eulerAngles;
                    fallAngles.x = UnityEngine.Mathf.Lerp(this.transform.eulerAngles.x, caindoRotation.x, UnityEngine.Time.deltaTime * speed / 2);
                    this.transform.eulerAngles = fallAngles;
                    this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
                }
            }
            if (movetoback > 0 | destroyed == owf)
            {
                if (caidoDirection == 0)
                {
                    caidoDirection = 2;
                }
                if (caidoDirection == 2)
                {
                    // Holding movetoback at 1 keeps the backward push below running for as long as
                    // a backward fall lasts.
                    movetoback = 1;
                    UnityEngine.Vector3 fallAngles = this.transform.eulerAngles;
                    fallAngles.x = UnityEngine.Mathf.LerpAngle(this.transform.eulerAngles.x, -caindoRotation.x, UnityEngine.Time.deltaTime * speed / 2);
                    this.transform.eulerAngles = fallAngles;
                    this.transform.Translate(UnityEngine.Vector3.back * UnityEngine.Time.deltaTime * speed);
                }
            }
        }
        UnityEngine.Vector3 fwd = targetray.forward;
        UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
        // This runs every step while vida is at or below zero; the call counter in MenosVida keeps
        // the drop from spawning more than once.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }
        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            // A destroyed enemy drifts backward until the scheduled Destroy removes it, and dist
            // is zeroed so range checks no longer use the player.
            this.transform.Translate(-UnityEngine.Vector3.forward * movetobackforce * UnityEngine.Time.deltaTime);
            dist = 0;
        }
        if (moveinfixedarea)
        {
            // Within 10 units of the current target a new one is picked inside a sphere of radius
            // areasize around the spawn, then flattened to the player's height.
            if (!(disttopoint >= 10))
            {
                pointtomove = initialPosition + (UnityEngine.Random.insideUnitSphere * areasize);
                pointtomove.y = Player.position.y;
            }
        }
        if (!(destroyed))
        {
            // During a stagger dist keeps its last value, because it is only refreshed when
            // recomporresisttimer is zero.
            if (Player != null & recomporresisttimer == 0 & !(destroyed))
            {
                dist = UnityEngine.Vector3.Distance(myTransform.position, Player.position);
            }
            // Example: resistenciavalue 10 and three ImpulsePunch hits of 4 each give 6, 2, then
            // -2, which starts the stagger and grants invunecooldown seconds of invulnerability.
            if (resistencia < 0)
            {
                UnityEngine.Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            if (recomporresisttimer > 0)
            {
                recomporresisttimer -= UnityEngine.Time.deltaTime;
                // This overrides the control set at the top of the step, so none of the
                // control-gated logic below runs during the stagger.
                control = false;
            }
            // The stagger ends only when the countdown overshoots below zero. The enemy then turns
            // to a random yaw and flees toward poss, a point 50 units ahead of it along
            // that new heading.
            if (recomporresisttimer < 0)
            {
                UnityEngine.Vector3 escapeAngles = this.transform.eulerAngles;
                escapeAngles.y = UnityEngine.Random.Range(0, 360);
                this.transform.eulerAngles = escapeAngles;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = this.transform.position + this.transform.forward * 50;
                control = true;
            }
            if (invuneravel > 0)
            {
                // An invulnerable enemy is never in an attack, and the combo and dash bodies below
                // are skipped until this reaches zero.
                atacando = false;
                invuneravel -= UnityEngine.Time.deltaTime;
            }
            if (invuneravel < 0)
            {
                invuneravel = 0;
            }
            if (control)
            {
                if (antecipationaction > 0)
                {
                    antecipationaction -= UnityEngine.Time.deltaTime;
                }
                if (antecipationaction < 0)
                {
                    antecipationaction = 0;
                }
                if (inattacktimer > 0)
                {
                    inattacktimer -= UnityEngine.Time.deltaTime;
                }
                if (inattacktimer < 0)
                {
                    inattacktimer = 0;
                }
                // The combo lunges forward and fans 11 one-unit rays; the first ray that hits
                // starts Punchs at once. Punchs zeroes combotimer before its first yield, so the
                // timeout branch below does not start it again.
                if (invuneravel == 0 & combotimer > 0)
                {
                    combotimer -= UnityEngine.Time.deltaTime;
                    int x = 0;
                    if (Player != null)
                    {
                        posplayer = Player.position;
                    }
                    newdist = UnityEngine.Vector3.Distance(this.transform.position, posplayer);
                    if (x == 0)
                    {
                        this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
                    }
                    for (int i = 0; i < 11; i++)
                    {
                        UnityEngine.Debug.DrawRay(targetray.position, fwd * 1, UnityEngine.Color.yellow);
                        if (x == 0)
                        {
                            if (UnityEngine.Physics.Raycast(targetray.position, fwd, out hit, 1, layermask))
                            {
                                StartCoroutine(Punchs());
                                x = 1;
                            }
                            fwd = stepAngle * fwd;
                        }
                    }
                    if (x == 0)
                    {
                        // With no ray hit but the player within 2 units, the timer is pushed
                        // negative so the branch just below fires Punchs in this same step.
                        if (!(newdist >= 2))
                        {
                            combotimer = -0.1f;
                            x = 1;
                        }
                    }
                }
                // The combo ends by timeout, by the close-range check above, or by a ray hit; the
                // first two pass through here.
                if (combotimer < 0)
                {
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }
                if (kiblasttimer > 0)
                {
                    kiblasttimer -= UnityEngine.Time.deltaTime;
                }
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }
                // A dash moves at dashspeed and fans 11 rays of length raydist. A hit starts
                // AttackPunch, which zeroes dashtimer at once; otherwise the timer runs out or is
                // forced negative within 2 units.
                if (invuneravel == 0 & dashtimer > 0)
                {
                    dasheffectobj.active = true;
                    dashtimer -= UnityEngine.Time.deltaTime;
                    this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * dashspeed);
                    int targetHit = 0;
                    if (Player != null)
                    {
                        posplayer = Player.position;
                    }
                    newdist = UnityEngine.Vector3.Distance(this.transform.position, posplayer);
                    for (int i = 0; i < 11; i++)
                    {
                        UnityEngine.Debug.DrawRay(targetray.position, fwd * raydist, UnityEngine.Color.green);
                        if (targetHit == 0 & UnityEngine.Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask))
                        {
                            StartCoroutine(AttackPunch());
                            targetHit = 1;
                        }
                        fwd = stepAngle * fwd;
                    }
                    if (targetHit == 0)
                    {
                        if (!(newdist >= 2))
                        {
                            dashtimer = -0.1f;
                            targetHit = 1;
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
                    especialtimer -= UnityEngine.Time.deltaTime;
                    // FEagleKick is set to 0.3 by Especial one second in, so the double-speed
                    // lunge lasts about 0.3 s of the special.
                    if (FEagleKick > 0)
                    {
                        this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * dashspeed * 2);
                    }
                    FEagleKick -= UnityEngine.Time.deltaTime;
                }
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                }
                if (rodaraocolidirTime > 0)
                {
                    rodaraocolidirTime -= UnityEngine.Time.deltaTime;
                }
                if (rodaraocolidirTime < 0)
                {
                    rodaraocolidirTime = 0;
                }
                // While Berserker runs, invulnerability is held at zero so attacks continue, and
                // OnTriggerEnter ignores punch, ki-blast and stun hits.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= UnityEngine.Time.deltaTime;
                }
                if (Berserker < 0)
                {
                    Berserker = 0;
                }
                // Escape only moves when no other action timer is live, travelling at dash speed
                // and turning toward poss. poss is assigned only when a stagger ends, so an escape
                // started by a reaction steers toward its last stored value.
                if (scapetimer > 0 & combotimer == 0 & dashtimer == 0 & especialtimer == 0 & jumpbacktimer == 0 & kiblasttimer == 0)
                {
                    dasheffectobj.active = true;
                    this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * dashspeed);
                    UnityEngine.Quaternion escapeRotation = UnityEngine.Quaternion.LookRotation(poss - myTransform.position, this.transform.up * UnityEngine.Time.deltaTime);
                    this.transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, escapeRotation, UnityEngine.Time.deltaTime);
                    scapetimer -= UnityEngine.Time.deltaTime;
                }
                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }
                // Leaving the ±25 square on x or z cancels any jump back, so the retreat does not
                // carry the enemy farther out.
                if (!(this.transform.position.x <= 25))
                {
                    jumpbacktimer = 0;
                }
                if (!(this.transform.position.z <= 25))
                {
                    jumpbacktimer = 0;
                }
                if (!(this.transform.position.x >= -25))
                {
                    jumpbacktimer = 0;
                }
                if (!(this.transform.position.z >= -25))
                {
                    jumpbacktimer = 0;
                }
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= UnityEngine.Time.deltaTime;
                    this.transform.Translate(-UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
                }
                if (jumpbacktimer < 0)
                {
                    jumpbacktimer = 0;
                }
                // Slide speed is slide × 5 and falls as slide counts down; for example, slide 1
                // starts at 5 units per second and reaches zero after one second.
                if (slide > 0)
                {
                    if (combotimer == 0 | dashtimer == 0)
                    {
                        this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * slide * 5);
                        slide -= UnityEngine.Time.deltaTime;
                    }
                }
                if (slide < 0)
                {
                    slide = 0;
                    atacando = false;
                }
            }
            if (!(atacando))
            {
                // With no attack under way, a finished wind-up releases the wait latch so a new
                // wind-up can be scheduled.
                if (atacipationactiontime <= -0 & wait > 0)
                {
                    atacipationactiontime = 0;
                    wait = 0;
                }
                if (!(atacipationactiontime > 0))
                {
                    atacipationactiontime = 0;
                }
            }
            // Knockback runs outside the control checks, so it still pushes the enemy back during
            // a stagger.
            if (movetoback > 0)
            {
                movetoback -= UnityEngine.Time.deltaTime;
                this.transform.Translate(-UnityEngine.Vector3.forward * movetobackforce * UnityEngine.Time.deltaTime);
            }
            // When the knockback ends, the animator hit flags clear and the rock-crush effect may
            // spawn again on the next knockback.
            if (movetoback < 0)
            {
                movetoback = 0;
                this.GetComponent<EnemyAnimatorAdventure>().hit = false;
                this.GetComponent<EnemyAnimatorAdventure>().hit1 = false;
                this.GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
                callrockcrush = 0;
            }
            // Spawns the rock-crush effect once per knockback, during its last 0.1 s and only
            // while invulnerable, parented so it follows the body.
            if (callrockcrush == 0 & invuneravel > 0 & movetoback > 0 & !(movetoback >= 0.1f))
            {
                callrockcrush++;
                UnityEngine.GameObject rockCrush = UnityEngine.Object.Instantiate(RockCrushHitImpact, this.transform.position, this.transform.rotation);
                rockCrush.transform.parent = this.transform;
            }
            // antecipationaction works as a lockout: Combo and the reactions set it to 2, so
            // roaming and new wind-ups pause for two seconds of controlled time.
            if (control & antecipationaction == 0)
            {
                // Patterns 0 and 1 roam toward pointtomove while idle and farther than distMin,
                // turning at rate rot.
                if (randomattack == 0 | randomattack == 1)
                {
                    if (!(atacando) & invuneravel == 0 & inattacktimer == 0 & !(dist <= distMin) & scapetimer == 0 & slide == 0)
                    {
                        this.transform.Translate(UnityEngine.Vector3.forward * speed * UnityEngine.Time.deltaTime);
                        UnityEngine.Quaternion moveRotation = UnityEngine.Quaternion.LookRotation(pointtomove - myTransform.position, this.transform.up * UnityEngine.Time.deltaTime);
                        this.transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, moveRotation, this.rot * UnityEngine.Time.deltaTime);
                    }
                }
                if (randomattack == 2 | randomattack == 3)
                {
                    int go = 0;
                    // Patterns 2 and 3 react when the player comes inside distMin and every action
                    // timer is idle. They pick evenly among escape, jump back and an immediate
                    // combo.
                    if (!(atacando) & antecipationaction == 0 & invuneravel == 0 & inattacktimer == 0 & !(dist >= distMin) & scapetimer == 0 & jumpbacktimer == 0 & slide == 0 & combotimer == 0 & dashtimer == 0 & especialtimer == 0 & kiblasttimer == 0 & go == 0)
                    {
                        int reaction = UnityEngine.Random.Range(0, 3);
                        UnityEngine.Debug.Log(reaction);
                        if (reaction == 0)
                        {
                            scapetimer = scapecooldown;
                            antecipationaction = 2;
                        }
                        if (reaction == 1)
                        {
                            jumpbacktimer = jumpbackcooldown;
                            antecipationaction = 2;
                        }
                        if (reaction == 2)
                        {
                            antecipationaction = 2;
                            atacando = true;
                            Combo();
                        }
                        go++;
                        UnityEngine.Debug.Log(go);
                    }
                    if (!(atacando) & antecipationaction == 0 & invuneravel == 0 & inattacktimer == 0 & !(dist <= distMin) & scapetimer == 0 & jumpbacktimer == 0 & slide == 0)
                    {
                        this.transform.Translate(UnityEngine.Vector3.forward * speed * UnityEngine.Time.deltaTime);
                        UnityEngine.Quaternion moveRotation = UnityEngine.Quaternion.LookRotation(pointtomove - myTransform.position, this.transform.up * UnityEngine.Time.deltaTime);
                        this.transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, moveRotation, this.rot * UnityEngine.Time.deltaTime);
                    }
                }
            }
            if (control & antecipationaction == 0)
            {
                if (invuneravel == 0 & scapetimer == 0)
                {
                    // The wind-up is only scheduled when none is pending. Patterns 0 and 1 need
                    // the player inside distMin, and the wait latch ensures one wind-up per
                    // approach.
                    if (atacipationactiontime == 0)
                    {
                        if (randomattack == 0 | randomattack == 1)
                        {
                            if (!(dist >= distMin))
                            {
                                UnityEngine.Debug.Log("area1");
                                if (inattacktimer == 0)
                                {
                                    if (wait == 0)
                                    {
                                        atacipationactiontime = atacipationactioncooldown[randomattack];
                                        atacando = true;
                                        UnityEngine.Debug.Log("area2");
                                    }
                                    wait = 1;
                                    UnityEngine.Debug.Log("area3");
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
                        if (randomattack == 2 | randomattack == 3)
                        {
                            // Patterns 2 and 3 wind up only with the player strictly between 15
                            // and 20 units.
                            if (!(dist <= 15 | dist >= 20))
                            {
                                UnityEngine.Debug.Log("area1");
                                if (inattacktimer == 0)
                                {
                                    if (wait == 0)
                                    {
                                        atacipationactiontime = atacipationactioncooldown[randomattack];
                                        atacando = true;
                                        UnityEngine.Debug.Log("area2");
                                    }
                                    wait = 1;
                                    UnityEngine.Debug.Log("area3");
                                }
                            }
                            else
                            {
                                wait = 0;
                                atacando = false;
                            }
                        }
                    }
                    // Attacks fire only once the wind-up countdown below overshoots past zero.
                    // randomattack then picks the one attack to start, provided every other action
                    // timer is idle, and the wind-up resets.
                    if (atacando & atacipationactiontime < 0 & inattacktimer == 0)
                    {
                        if (randomattack == 0 & kiblasttimer == 0 & dashtimer == 0 & especialtimer == 0 & jumpbacktimer == 0 & scapetimer == 0 & combotimer == 0)
                        {
                            Combo();
                        }
                        if (randomattack == 1 & combotimer == 0 & dashtimer == 0 & especialtimer == 0 & jumpbacktimer == 0 & scapetimer == 0 & kiblasttimer == 0)
                        {
                            StartCoroutine(Kiblast());
                        }
                        if (randomattack == 2 & combotimer == 0 & kiblasttimer == 0 & especialtimer == 0 & jumpbacktimer == 0 & scapetimer == 0 & dashtimer == 0)
                        {
                            StartCoroutine(Dash());
                        }
                        if (randomattack == 3 & combotimer == 0 & kiblasttimer == 0 & dashtimer == 0 & jumpbacktimer == 0 & scapetimer == 0 & especialtimer == 0)
                        {
                            StartCoroutine(Especial());
                        }
                        atacipationactiontime = 0;
                    }
                }
                // Counts the wind-up down even while invulnerable or escaping, so it can go
                // negative and trigger the attack once those clear.
                if (atacipationactiontime > 0)
                {
                    atacipationactiontime -= UnityEngine.Time.deltaTime;
                }
            }
            if (control)
            {
                // Patterns 0 and 1 turn toward the player within distMax, and patterns 2 and 3
                // within 20 units. In both cases they hold their heading while dashing, comboing,
                // escaping, attacking or recovering from a Fire collision.
                if (randomattack == 0 | randomattack == 1)
                {
                    if (invuneravel == 0 & rodaraocolidirTime == 0 & inattacktimer == 0 & scapetimer == 0 & dashtimer == 0 & combotimer == 0 & !(dist >= distMax))
                    {
                        UnityEngine.Quaternion lookRotation = default(UnityEngine.Quaternion);
                        if (Player != null)
                        {
                            lookRotation = UnityEngine.Quaternion.LookRotation(Player.position - myTransform.position, this.transform.up * UnityEngine.Time.deltaTime);
                        }
                        this.transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, lookRotation, rotspeed * UnityEngine.Time.deltaTime);
                    }
                }
                if (randomattack == 2 | randomattack == 3)
                {
                    if (invuneravel == 0 & rodaraocolidirTime == 0 & inattacktimer == 0 & scapetimer == 0 & dashtimer == 0 & combotimer == 0 & !(dist >= 20))
                    {
                        UnityEngine.Quaternion lookRotation = default(UnityEngine.Quaternion);
                        if (Player != null)
                        {
                            lookRotation = UnityEngine.Quaternion.LookRotation(Player.position - myTransform.position, this.transform.up * UnityEngine.Time.deltaTime);
                        }
                        this.transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, lookRotation, rotspeed * UnityEngine.Time.deltaTime);
                    }
                }
                // While a wind-up is pending and no attack has begun, the enemy keeps turning
                // toward the player.
                if (!(atacando) & invuneravel == 0 & rodaraocolidirTime == 0 & scapetimer == 0 & inattacktimer == 0 & !(atacipationactiontime <= 0))
                {
                    UnityEngine.Quaternion lookRotation = default(UnityEngine.Quaternion);
                    if (Player != null)
                    {
                        lookRotation = UnityEngine.Quaternion.LookRotation(Player.position - myTransform.position, this.transform.up * UnityEngine.Time.deltaTime);
                    }
                    this.transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, lookRotation, rotspeed * UnityEngine.Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine: the hits counter lets only the first matching hit count, and it reopens
    /// 0.05 s later, so overlapping colliders in that window are ignored. A Fire contact turns the
    /// enemy to a random yaw within 50 degrees of hitrot's yaw and blocks turning toward the player
    /// for rodaraocolidirCooldown.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider colliderTrigger)
    {
        if (rodaraocolidirTime == 0 & colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            UnityEngine.Quaternion hitrot = UnityEngine.Quaternion.LookRotation(-this.transform.position, colliderTrigger.transform.position);
            this.transform.rotation = UnityEngine.Quaternion.Euler(this.transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), this.transform.rotation.z);
        }
        // A stun blast is not gated by invulnerability: it costs one resistance and starts a
        // half-length knockback, but no health.
        if (Berserker == 0 & scapetimer == 0 & hits == 0 & colliderTrigger.gameObject.name == "KiBlastStun")
        {
            resistencia -= 1;
            hits++;
            movetoback = movetobackcooldown[0] / 2;
        }
        // Damage hits need the enemy not invulnerable. A punch costs 4 resistance, a ki blast 1,
        // and both cost one health and skip while Berserker or escape is active.
        if (invuneravel == 0)
        {
            if (Berserker == 0 & scapetimer == 0 & hits == 0 & colliderTrigger.gameObject.name == "ImpulsePunch")
            {
                    control = false;
                vida -= 1;
                hits++;
                    this.GetComponent<EnemyAnimatorAdventure>().hit1 = true;
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
                    UnityEngine.GameObject slidesmoke = UnityEngine.Object.Instantiate(groundSmokeSlide, this.transform.position, this.transform.rotation);
                    slidesmoke.transform.parent = this.transform;
                }
                if (Berserker == 0 & scapetimer == 0 & hits == 0 & colliderTrigger.gameObject.name == "ImpulseKiblast")
                {
                resistencia -= 1;
                vida -= 1;
                hits++;
                this.GetComponent<EnemyAnimatorAdventure>().hit = true;
                movetoback = movetobackcooldown[0];
            }
                // The special hit ignores Berserker and escape: it cancels every running action,
                // clears Berserker, and uses the longer knockback from entry 1.
                if (hits == 0 & colliderTrigger.gameObject.name == "ImpulseEspecial")
                {
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;
                jumpbacktimer = 0;
                FEagleKick = 0;
                scapetimer = 0;
                dasheffectobj.active = false;
                Berserker = 0;
                atacando = false;
                resistencia -= 4;
                vida -= 1;
                hits++;
                this.GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }
        yield return new UnityEngine.WaitForSeconds(0.05f);
        hits = 0;
    }
    
    /// <summary>
    /// Starts the combo approach: inattacktimer matches its length, and the 2-second lockout keeps
    /// roaming and new wind-ups off meanwhile.
    /// </summary>
    public virtual void Combo()
    {
        antecipationaction = 2;
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }
    
    /// <summary>
    /// Plays four punches, each showing its effect for 0.1 s after a 0.1 s gap, so 0.8 s in all
    /// with speedbody hidden, so punchseffects needs four entries. It then re-rolls the pattern and
    /// after 0.5 s clears atacando, the animator flag and the wait latch.
    /// </summary>
    public virtual System.Collections.IEnumerator Punchs()
    {
        combotimer = 0;
        this.GetComponent<EnemyAnimatorAdventure>().combo = true;
        var randanim = 0;
        if (control & invuneravel == 0)
        {
            UnityEngine.GameObject combo = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = this.transform;
        }
        int r = 0;
        while (r < 4)
        {
            speedbody.active = false;
            if (r == 0)
            {
                yield return new UnityEngine.WaitForSeconds(0.1f);
                punchseffects[r].active = true;
            }
            if (r == 1)
            {
                yield return new UnityEngine.WaitForSeconds(0.1f);
                punchseffects[r].active = true;
            }
            if (r == 2)
            {
                yield return new UnityEngine.WaitForSeconds(0.1f);
                punchseffects[r].active = true;
            }
            if (r == 3)
            {
                yield return new UnityEngine.WaitForSeconds(0.1f);
                punchseffects[r].active = true;
            }
            yield return new UnityEngine.WaitForSeconds(0.1f);
            punchseffects[r].active = false;
            UnityEngine.Debug.Log(randanim);
            r++;
        }
        speedbody.active = true;
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new UnityEngine.WaitForSeconds(0.5f);
        atacando = false;
        this.GetComponent<EnemyAnimatorAdventure>().combo = false;
        wait = 0;
    }
    
    /// <summary>
    /// The blast spawns only after kiblastcooldown seconds, unparented, aimed from target.
    /// kiblasttimer expires around then, and FixedUpdate clears atacando at that point.
    /// </summary>
    public virtual System.Collections.IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new UnityEngine.WaitForSeconds(kiblastcooldown);
        if (control & invuneravel == 0)
        {
            UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }
    
    /// <summary>
    /// For the special's full length Berserker keeps the enemy attacking through damage. After one
    /// second it starts the 0.3 s lunge and spawns the effect parented to the body, then ends after
    /// especialcooldown − 1 more seconds.
    /// </summary>
    public virtual System.Collections.IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        this.GetComponent<EnemyAnimatorAdventure>().especial = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new UnityEngine.WaitForSeconds(1);
        FEagleKick = 0.3f;
        if (control & invuneravel == 0)
        {
            UnityEngine.GameObject inst = UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
            inst.transform.parent = this.transform;
        }
        yield return new UnityEngine.WaitForSeconds(especialcooldown - 1);
        randomattack = UnityEngine.Random.Range(0, 4);
        this.GetComponent<EnemyAnimatorAdventure>().especial = false;
        wait = 0;
    }
    
    /// <summary>
    /// A one-second wind-up comes first, held one second longer than other attacks by
    /// antecipationaction. It then starts the dash timer that FixedUpdate moves and ray-checks. The
    /// pattern is re-rolled by AttackPunch, not here.
    /// </summary>
    public virtual System.Collections.IEnumerator Dash()
    {
        antecipationaction = antecipationactioncooldown + 1;
        yield return new UnityEngine.WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }
    
    /// <summary>
    /// Ends a dash with a power punch: spawns dashObj unparented at target, raises the animator
    /// flag for 0.5 s, then resets attack state and re-rolls the pattern.
    /// </summary>
    public virtual System.Collections.IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        this.GetComponent<EnemyAnimatorAdventure>().powerPunch = true;
        if (control & invuneravel == 0)
        {
            UnityEngine.GameObject dashobjsinst = UnityEngine.Object.Instantiate(dashObj, target.transform.position, target.transform.rotation);
        }
        yield return new UnityEngine.WaitForSeconds(0.5f);
        this.GetComponent<EnemyAnimatorAdventure>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }
    
    /// <summary>
    /// Every call schedules destruction one second later, but only the first call spawns esfera at
    /// the enemy's position.
    /// </summary>
    public virtual void MenosVida()
    {
        if (call == 0)
        {
            UnityEngine.Object.Instantiate(esfera, myTransform.position, esfera.transform.rotation);
        }
        call++;
        UnityEngine.Object.Destroy(this.gameObject, 1);
    }
}
