/// <summary>
/// Runs a boss enemy's AI every physics step. It picks one of four attack patterns from
/// randomattack (0 Combo, 1 Kiblast, 2 Dash, 3 Especial), walks toward a wander point or turns to
/// face the Player, and counts down timers that gate each move. FixedUpdate runs the state machine.
/// The coroutines arm those timers, spawn prefabs at target and reroll randomattack when they
/// finish. OnTriggerEnter takes hits from objects named ImpulsePunch, ImpulseKiblast,
/// ImpulseEspecial and KiBlastStun, lowering vida and resistencia and starting a knockback through
/// movetoback. Timer values and hit flags are copied into a sibling EnemyAnimatorAdventure
/// component.
/// </summary>
[System.Serializable]
public class VegitoEnemyAnimatorAdventureBoss : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Master gate for AI movement and attacks. FixedUpdate sets it true whenever the sibling
    /// InicialAnimAdventureMode is not active. It is cleared while staggered, falling or destroyed.
    /// </summary>
    public bool control = false;

    /// <summary>
    /// True from the start of an attack wind-up until a coroutine or a range check clears it. While
    /// set, the approach and escape-choice blocks stay idle. It is forced false whenever
    /// invuneravel is above zero.
    /// </summary>
    public bool atacando = false;
    /// <summary>
    /// Each accepted Impulse hit subtracts 1. Once it is at or below zero, FixedUpdate calls
    /// MenosVida and sets destroyed.
    /// </summary>
    public int vida;
    public UnityEngine.Transform Player;

    public UnityEngine.Transform myTransform;

    public UnityEngine.Animator anim;
    /// <summary>
    /// Countdown in seconds. While it is above zero the combo and dash runs do not tick, no new
    /// wind-up starts and Impulse hits are ignored. It is armed from invunecooldown when
    /// resistencia drops below zero.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Stagger meter, refilled from resistenciavalue. For example, with resistenciavalue 5, two
    /// ImpulsePunch hits give 5-4=1 and then 1-4=-3; the next step sees a value below zero and
    /// starts a stagger.
    /// </summary>
    public int resistencia;

    public int resistenciavalue;

    /// <summary>
    /// Stagger countdown. While it is above zero, control is false and dist is frozen. On the step
    /// it overshoots zero, the boss turns to a random heading and starts an escape run.
    /// </summary>
    public float recomporresisttimer;
    public float resistenciacooldown;

    public float speed;
    public float rotspeed;
    public float dashspeed;

    /// <summary>
    /// A 5 degree turn about the up axis. The hit-detection loops apply it up to ten times between
    /// their eleven rays, so the rays fan from 0 to 50 degrees off targetray.forward.
    /// </summary>
    public UnityEngine.Quaternion stepAngle = UnityEngine.Quaternion.AngleAxis(5, UnityEngine.Vector3.up);

    /// <summary>
    /// Spawn position and rotation for the combo, kiblast, especial and dash prefabs.
    /// </summary>
    public UnityEngine.GameObject target;

    /// <summary>
    /// Origin and starting direction of the hit-detection rays.
    /// </summary>
    public UnityEngine.Transform targetray;

    public float raydist;
    /// <summary>
    /// Set to the attack's duration by Combo, Kiblast, Especial and Dash. While it is nonzero, no
    /// wind-up is armed and the boss does not turn toward the Player.
    /// </summary>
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
    /// <summary>
    /// Knockback countdown. While it is above zero, the boss is pushed backward at movetobackforce
    /// per second. Its value at fall time also picks the fall direction.
    /// </summary>
    public float movetoback;
    /// <summary>
    /// Index 0 is the knockback length for punch and kiblast hits, halved for KiBlastStun. Index 1
    /// is used for ImpulseEspecial, so the array needs two entries.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    /// <summary>
    /// After touching a Fire trigger, this blocks both the next Fire bounce and turning toward the
    /// Player for rodaraocolidirCooldown seconds.
    /// </summary>
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    /// <summary>
    /// Wind-up countdown before an attack fires. It is loaded from
    /// atacipationactioncooldown[randomattack], so that array needs at least four entries.
    /// </summary>
    public float atacipationactiontime;
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Latch that is 0 or 1, so a wind-up is armed only once while the boss stays in range. The
    /// coroutines and out-of-range steps reset it to 0.
    /// </summary>
    public int wait;
    public float waitreturn;
    /// <summary>
    /// Cooldown after an attack or escape choice. The approach, escape choice and wind-up blocks
    /// run only while it is exactly 0.
    /// </summary>
    public float antecipationaction;
    public float antecipationactioncooldown;
    /// <summary>
    /// Escape run countdown. While it is above zero, the boss moves at dashspeed and steers toward
    /// poss.
    /// </summary>
    public float scapetimer;
    public float scapecooldown;
    /// <summary>
    /// Back-away countdown. It is zeroed whenever the boss is beyond 25 units from the origin on x
    /// or z.
    /// </summary>
    public float jumpbacktimer;
    public float jumpbackcooldown;
    /// <summary>
    /// Forward slide countdown. Speed is slide*5, so the slide slows as it counts down: a value of
    /// 1 moves at 5 units per second, and at 0.5 it moves at 2.5.
    /// </summary>
    public float slide;
    public float slidecooldown;
    /// <summary>
    /// While it is above zero, invuneravel is held at 0 each step, and KiBlastStun, ImpulsePunch
    /// and ImpulseKiblast hits are ignored. Especial and Dash arm it.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;
    /// <summary>
    /// Once set, the boss drifts backward with destroyedObj shown, and the rest of the AI is
    /// skipped.
    /// </summary>
    public bool destroyed;
    public UnityEngine.GameObject destroyedObj;
    /// <summary>
    /// Distance to the Player. It is refreshed only while not staggered and is compared against
    /// distMin, distMax and the fixed 15 to 20 band used by ranged patterns.
    /// </summary>
    public float dist;
    public float distMax;
    public float distMin;

    /// <summary>
    /// Attack pattern, 0 to 3. Random.Range with ints excludes the upper bound of 4.
    /// </summary>
    public int randomattack; 
    public UnityEngine.LayerMask layermask;

    public UnityEngine.Vector3 InitialRotaion;

    /// <summary>
    /// World point that the escape run steers toward.
    /// </summary>
    public UnityEngine.Vector3 poss;
    public bool moveinfixedarea = false;
    public UnityEngine.Vector3 initialPosition;
    public float areasize;
    /// <summary>
    /// Wander target at the Player's height. Approach steering aims here, not at the Player.
    /// </summary>
    public UnityEngine.Vector3 pointtomove;
    public float disttopoint;
    public float rot;
    public UnityEngine.Vector3 posplayer;
    public float newdist;
    /// <summary>
    /// Punchs uses indexes 0 to 3, so at least four effect objects are needed.
    /// </summary>
    public UnityEngine.GameObject[] punchseffects;
    public UnityEngine.GameObject speedbody;
    /// <summary>
    /// Mirrors the PlayerPrefs int "InimigosMortos", which is 0 when the key is absent.
    /// </summary>
    public int inimigosmortos;
    /// <summary>
    /// Hit latch. Any accepted hit raises it, and OnTriggerEnter clears it 0.05 s later, so other
    /// triggers that overlap in that window are ignored.
    /// </summary>
    public int hits;
    public UnityEngine.GameObject groundSmokeSlide;
    public UnityEngine.GameObject RockCrushHitImpact;
    /// <summary>
    /// Keeps RockCrushHitImpact to one spawn per knockback. It is reset when movetoback expires.
    /// </summary>
    public int callrockcrush;
    /// <summary>
    /// Falling state. It turns off the height pin and the rotation flattening, removes control, and
    /// tilts and slides the boss.
    /// </summary>
    public bool caindo;
    public UnityEngine.Vector3 caindoRotation;
    /// <summary>
    /// 0 means undecided, 1 forward fall and 2 backward fall. It is chosen on the first falling
    /// step and then kept.
    /// </summary>
    public int caidoDirection;
    public UnityEngine.GameObject esfera;
    /// <summary>
    /// Counts MenosVida calls so esfera spawns only once, although FixedUpdate calls MenosVida
    /// every step while vida stays at or below zero.
    /// </summary>
    public int call;


    /// <summary>
    /// Sets a random starting heading, fills resistencia, hides the death and dash effects, and
    /// picks the first pattern and wander point.
    /// </summary>
    public void Start()
    {
        // Needs an object tagged Player in the scene; if none exists, reading transform here
        // throws.
        this.Player = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform;

        this.InitialRotaion = transform.eulerAngles;
        
        // Integer Range, so the yaw is a whole number from 0 to 359.
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        
        transform.eulerAngles = InitialRotaion;

        this.resistencia = this.resistenciavalue;

        this.destroyedObj.SetActive(false);

        this.dasheffectobj.SetActive(false);

        randomattack = UnityEngine.Random.Range(0, 4);
        this.initialPosition = this.transform.position;
        // Random point within 15 units of the spawn on x and z, at the Player's height.
        this.pointtomove = new UnityEngine.Vector3(UnityEngine.Random.Range(initialPosition.x - 15, initialPosition.x + 15), Player.position.y, UnityEngine.Random.Range(initialPosition.z - 15, initialPosition.z + 15));

        this.inimigosmortos = UnityEngine.PlayerPrefs.GetInt("InimigosMortos");

    }

    /// <summary>
    /// Order per step: copy timers out, zero attack timers when out of control, pin height and
    /// flatten rotation, handle falling and death, then stagger, move timers, wind-up arming and
    /// firing, and finally turning.
    /// </summary>
    public void FixedUpdate()
    {
        // GetComponent runs every step, so the sibling InicialAnimAdventureMode and
        // EnemyAnimatorAdventure components must stay attached.
        if (!this.GetComponent<InicialAnimAdventureMode>().active)
            this.control = true;

        if (this.control)
        {

            // Copies the timers into slots 1 to 10, so the timers array there needs at least 11
            // entries. Slots 8 and 9 both receive movetoback.
            this.GetComponent<EnemyAnimatorAdventure>().timers[1] = this.combotimer;
            this.GetComponent<EnemyAnimatorAdventure>().timers[2] = this.dashtimer;
            this.GetComponent<EnemyAnimatorAdventure>().timers[3] = this.kiblasttimer;
            this.GetComponent<EnemyAnimatorAdventure>().timers[4] = this.especialtimer;
            this.GetComponent<EnemyAnimatorAdventure>().timers[5] = this.scapetimer;

            this.GetComponent<EnemyAnimatorAdventure>().timers[6] = this.recomporresisttimer;
            this.GetComponent<EnemyAnimatorAdventure>().timers[7] = this.dist;
            this.GetComponent<EnemyAnimatorAdventure>().timers[8] = this.movetoback;
            this.GetComponent<EnemyAnimatorAdventure>().timers[9] = this.movetoback;
            this.GetComponent<EnemyAnimatorAdventure>().timers[10] = this.jumpbacktimer;


        }
        this.inimigosmortos = UnityEngine.PlayerPrefs.GetInt("InimigosMortos");
        // While out of control (intro, stagger, fall, death) the attack timers are zeroed, so no
        // attack resumes halfway when control returns.
        if (!this.control || this.caindo || this.destroyed || this.recomporresisttimer > 0)
        {
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            scapetimer = 0;
            kiblasttimer = 0;
            atacando = false;
        }

        // Cached for the distance and LookRotation math below.
        myTransform = transform;

        // Measured before this step's movement and used for the wander check further down.
        disttopoint = UnityEngine.Vector3.Distance(myTransform.position, pointtomove);
        if ((!(this.caindo)))
        {

            // Pins the boss to height -1.53 except while falling.
            var _y = -1.53F;
            var position = transform.position;
            position.y = _y;
            transform.position = position;
        }
        var _z = 0;

        // These are quaternion components, not angles in degrees. Except while falling, zeroing x
        // and z leaves only the rotation about y.
        var rotation = transform.rotation;
        if (!this.caindo) rotation.z = _z;
        transform.rotation = rotation;

        var _x = 0;

        rotation = transform.rotation;
        if (!this.caindo) rotation.x = _x;
        transform.rotation = rotation;

        // The fall branch runs each step while caindo is set.
        if (this.caindo)
        {
            this.control = false;
            this.caindoRotation.y = transform.rotation.y;
            this.caindoRotation.z = transform.rotation.z;
            // With no knockback running, the first fall step picks the forward fall.
            if (this.movetoback == 0)
            {

                if (this.caidoDirection == 0)
                    this.caidoDirection = 1;
                if (this.caidoDirection == 1)
                {
                    // The tilt eases toward caindoRotation.x at rate deltaTime*speed/2. With speed
                    // 4 and a step of 0.02, it covers 4% of the remaining gap per step while the
                    // boss slides forward at speed.
                    var forwardTilt = UnityEngine.Mathf.Lerp(transform.eulerAngles.x, this.caindoRotation.x, UnityEngine.Time.deltaTime * speed / 2);
                    var eulerAngles = transform.eulerAngles;
                    eulerAngles.x = forwardTilt;
                    transform.eulerAngles = eulerAngles;
                    transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
                }
            }
            // A running knockback or death picks the backward fall if no direction was chosen yet.
            if (this.movetoback > 0 || this.destroyed == true)
            {
                if (this.caidoDirection == 0)
                    this.caidoDirection = 2;
                if (this.caidoDirection == 2)
                {
                    // Holding movetoback at 1 keeps the knockback block further down also pushing
                    // backward every step of the fall.
                    this.movetoback = 1;
                    // LerpAngle wraps across 360, so the backward tilt eases along the shorter
                    // arc.
                    var backwardTilt = UnityEngine.Mathf.LerpAngle(transform.eulerAngles.x, -this.caindoRotation.x, UnityEngine.Time.deltaTime * speed / 2);
                    var eulerAngles = transform.eulerAngles;
                    eulerAngles.x = backwardTilt;
                    transform.eulerAngles = eulerAngles;
                    transform.Translate(-UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
                }
            }
        }
        // Ray direction shared by both hit-detection loops in this step, rotated by stepAngle as
        // they go.
        UnityEngine.Vector3 fwd = targetray.forward;
        var s = new UnityEngine.RaycastHit();



        // Runs every step while vida is at or below zero; call keeps MenosVida from spawning
        // esfera twice.
        if (this.vida <= 0)
        {

            MenosVida();
            this.destroyed = true;
        }
        if (destroyed)
        {
            this.control = false;
            this.destroyedObj.SetActive(true);
            // Slides backward while the delayed Destroy in MenosVida runs out.
            transform.Translate(-UnityEngine.Vector3.forward * movetobackforce * UnityEngine.Time.deltaTime);
            this.dist = 0;
        }
        if (moveinfixedarea == true)
        {
            // Within 10 units of the wander point, a new one is drawn inside a sphere of radius
            // areasize around the spawn, then flattened to the Player's height.
            if (disttopoint < 10)
            {

                pointtomove = initialPosition + UnityEngine.Random.insideUnitSphere * areasize;
                pointtomove.y = Player.position.y;
            }
        }
        if (!(this.destroyed))
        {



            if (this.Player != null)
            {
                // dist keeps its last value during a stagger, so range checks use the distance
                // from before the stagger.
                if (recomporresisttimer == 0 && !(destroyed))
                {
                    this.dist = UnityEngine.Vector3.Distance(myTransform.position, Player.position);


                }
            }

            // Below zero the meter refills, the stagger countdown starts and invulnerability is
            // armed for the same stretch.
            if (resistencia < 0)
            {
                UnityEngine.Debug.Log("aaaaaa");
                this.recomporresisttimer = this.resistenciacooldown;
                this.resistencia = this.resistenciavalue;
                this.invuneravel = this.invunecooldown;
            }
            if (this.recomporresisttimer > 0)
            {

                this.recomporresisttimer -= UnityEngine.Time.deltaTime;
                this.control = false;
            }
            // Reached only on the step the stagger countdown overshoots zero. The boss turns to a
            // random whole-degree heading and starts an escape run toward poss.
            if (this.recomporresisttimer < 0)
            {
                var disty = UnityEngine.Random.Range(0, 360);
                var eulerAngles = this.transform.eulerAngles;
                eulerAngles.y = disty;
                this.transform.eulerAngles = eulerAngles;
                this.scapetimer = this.scapecooldown;
                this.recomporresisttimer = 0;
                // poss is forward * 50 measured from the boss. The
                // escape steers toward that world point.
                poss = this.transform.position + this.transform.forward * 50;
                this.control = true;
            }

            // Invulnerability both counts down and cancels any attack flag every step it is
            // active.
            if (this.invuneravel > 0)
            {
                this.atacando = false;
                this.invuneravel -= UnityEngine.Time.deltaTime;
            }
            if (this.invuneravel < 0)
            {
                this.invuneravel = 0;
            }

            // Move timers count down only under control, so staggers and falls pause them.
            if (this.control)
            {


                if (this.antecipationaction > 0)
                    this.antecipationaction -= UnityEngine.Time.deltaTime;
                if (this.antecipationaction < 0)
                    this.antecipationaction = 0;
                if (this.inattacktimer > 0)
                    this.inattacktimer -= UnityEngine.Time.deltaTime;
                if (this.inattacktimer < 0)
                    this.inattacktimer = 0;

                // Combo run: the boss advances at speed and casts eleven rays of length 1. The
                // first hit on layermask starts Punchs, which zeroes combotimer before its first
                // yield, so the run ends this step.
                if ((this.invuneravel == 0) && this.combotimer > 0)
                {
                    this.combotimer -= UnityEngine.Time.deltaTime;
                    var teste34 = 0;

                    if (this.Player != null)
                        this.posplayer = this.Player.position;
                    this.newdist = UnityEngine.Vector3.Distance(this.transform.position, this.posplayer);

                    if (teste34 == 0)
                        this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);


                    for (var i = 0; i < 11; i++)
                    {
                        UnityEngine.Debug.DrawRay(targetray.position, fwd * 1, UnityEngine.Color.yellow);
                        if (teste34 == 0)
                        {
                            if (UnityEngine.Physics.Raycast(targetray.position, fwd, out s, 1 * 1, layermask))
                            {
                                StartCoroutine(Punchs());
                                teste34 = 1;
                            }
                            fwd = stepAngle * fwd;
                        }
                    }
                    // If no ray hit but the Player is within 2 units, -0.1 hands off to the block
                    // below, which starts Punchs next.
                    if (teste34 == 0)
                    {
                        if (this.newdist < 2)
                        {
                            this.combotimer = -0.1f;
                            teste34 = 1;
                        }
                    }


                }
                // Reached on natural expiry or through the close-range shortcut; either way the
                // punches play.
                if (this.combotimer < 0)
                {

                    this.wait = 0;
                    StartCoroutine(Punchs());
                    this.combotimer = 0;



                }

                if (this.kiblasttimer > 0)
                    this.kiblasttimer -= UnityEngine.Time.deltaTime;
                if (this.kiblasttimer < 0)
                {


                    this.atacando = false;
                    this.kiblasttimer = 0;

                }

                // Dash run: the boss advances at dashspeed with eleven rays of length raydist. A
                // hit starts AttackPunch, which zeroes dashtimer at once. Unlike the combo loop,
                // the ray keeps rotating after a hit.
                if ((this.invuneravel == 0) && this.dashtimer > 0)
                {

                    this.dasheffectobj.SetActive(true);

                    this.dashtimer -= UnityEngine.Time.deltaTime;
                    this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * this.dashspeed);


                    var teste35 = 0;

                    if (this.Player != null)
                        this.posplayer = this.Player.position;
                    this.newdist = UnityEngine.Vector3.Distance(this.transform.position, this.posplayer);

                    for (var i = 0; i < 11; i++)
                    {
                        UnityEngine.Debug.DrawRay(targetray.position, fwd * raydist, UnityEngine.Color.green);
                        if (teste35 == 0)
                        {
                            if (UnityEngine.Physics.Raycast(targetray.position, fwd, out s, raydist, layermask))
                            {
                                StartCoroutine(AttackPunch());
                                teste35 = 1;
                            }
                        }
                        fwd = stepAngle * fwd;
                    }
                    if (teste35 == 0)
                    {
                        if (this.newdist < 2)
                        {
                            this.dashtimer = -0.1f;
                            teste35 = 1;
                        }
                    }
                }
                // Expiry or the close-range shortcut ends the dash with an AttackPunch and hides
                // the dash effect.
                if (this.dashtimer < 0)
                {
                    this.dasheffectobj.SetActive(false);
                    this.wait = 0;
                    StartCoroutine(AttackPunch());
                    this.dashtimer = 0;



                }

                if (this.especialtimer > 0)
                    this.especialtimer -= UnityEngine.Time.deltaTime;
                if (this.especialtimer < 0)
                {


                    this.atacando = false;
                    this.especialtimer = 0;

                }


                if (this.rodaraocolidirTime > 0)
                    this.rodaraocolidirTime -= UnityEngine.Time.deltaTime;
                if (this.rodaraocolidirTime < 0)
                {
                    this.rodaraocolidirTime = 0;

                }
                // While active, invuneravel is forced to 0 each step, so stagger invulnerability
                // cannot hold.
                if (this.Berserker > 0)
                {
                    this.invuneravel = 0;
                    this.Berserker -= UnityEngine.Time.deltaTime;
                }
                if (this.Berserker < 0)
                {
                    this.Berserker = 0;
                }
                // Escape runs only when no other move timer is active. Slerp at rate deltaTime
                // turns the boss gradually toward poss while it moves at dashspeed.
                if (this.scapetimer > 0 && !(this.combotimer > 0) && !(this.dashtimer > 0) && !(this.especialtimer > 0) && !(this.jumpbacktimer > 0) && !(kiblasttimer > 0))
                {


                    this.dasheffectobj.SetActive(true);



                    this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * this.dashspeed);
                    var rot2 = UnityEngine.Quaternion.LookRotation(poss - myTransform.position, transform.up * UnityEngine.Time.deltaTime);
                    transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, rot2, UnityEngine.Time.deltaTime);
                    this.scapetimer -= UnityEngine.Time.deltaTime;
                }
                if (this.scapetimer < 0)
                {
                    this.dasheffectobj.SetActive(false);
                    this.scapetimer = 0;
                }

                // Beyond 25 units on either axis, backing away stops so the boss does not back out
                // of the arena.
                if (this.transform.position.x > 25)
                    this.jumpbacktimer = 0;
                if (this.transform.position.z > 25)
                    this.jumpbacktimer = 0;
                if (this.transform.position.x < -25)
                    this.jumpbacktimer = 0;
                if (this.transform.position.z < -25)
                    this.jumpbacktimer = 0;

                if (this.jumpbacktimer > 0)
                {
                    this.jumpbacktimer -= UnityEngine.Time.deltaTime;
                    this.transform.Translate(-UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * this.speed);

                }
                if (this.jumpbacktimer < 0)
                    this.jumpbacktimer = 0;
                // The slide runs unless a combo and a dash are both active.
                if (this.slide > 0)
                    if (this.combotimer == 0 || this.dashtimer == 0)
                    {
                        this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * slide * 5);
                        this.slide -= UnityEngine.Time.deltaTime;


                    }
                // Ending a slide also ends the attack flag.
                if (this.slide < 0)
                {
                    this.slide = 0;

                    this.atacando = false;
                }

            }

            // With no attack and no wind-up pending, wait is cleared and a negative wind-up value
            // is snapped to 0.
            if (!(this.atacando))
            {
                if ((this.atacipationactiontime > 0) == false)
                {
                    if (this.wait > 0)
                    {
                        this.atacipationactiontime = 0;
                        this.wait = 0;
                    }
                }

                if (this.atacipationactiontime > 0 == false)
                    this.atacipationactiontime = 0;
            }

            // Knockback pushes backward at movetobackforce per second.
            if (this.movetoback > 0)
            {
                this.movetoback -= UnityEngine.Time.deltaTime;
                this.transform.Translate(-UnityEngine.Vector3.forward * this.movetobackforce * UnityEngine.Time.deltaTime);

            }
            // Expiry clears the three hit flags on EnemyAnimatorAdventure and rearms the rock
            // crush spawn.
            if (this.movetoback < 0)
            {
                movetoback = 0;
                this.GetComponent<EnemyAnimatorAdventure>().hit = false;
                this.GetComponent<EnemyAnimatorAdventure>().hit1 = false;
                this.GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
                callrockcrush = 0;
            }

            // Spawns once, in the last 0.1 s of a knockback, and only while invulnerable. For
            // example, movetoback 0.08 with invuneravel 2 spawns it, parented so it moves with the
            // boss.
            if (this.callrockcrush == 0 && this.invuneravel > 0 && this.movetoback > 0 && !(movetoback > 0.1f))
            {
                callrockcrush += 1;
                var RockCrushHit = UnityEngine.Object.Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
                RockCrushHit.transform.parent = transform;
            }


            //ANTECIPAÇAO
            if (control && this.antecipationaction == 0)
            {
                //ANTECIPAÇAO  DE ATAQUES PULO E DASH
                if (this.randomattack == 0 || this.randomattack == 1)
                    if (!this.atacando && this.invuneravel == 0 && this.inattacktimer == 0 && !(dist <= this.distMin) && this.scapetimer == 0 && this.slide == 0)
                    {

                        // Melee patterns walk toward pointtomove while farther than distMin,
                        // turning at rate rot*deltaTime.
                        transform.Translate(UnityEngine.Vector3.forward * speed * UnityEngine.Time.deltaTime);
                        var rot2 = UnityEngine.Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * UnityEngine.Time.deltaTime);
                        transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, rot2, this.rot * UnityEngine.Time.deltaTime);
                    }

                if (this.randomattack == 2 || this.randomattack == 3)
                {

                    // Local reset each step, so the random == 0 test holds on entry.
                    var random = 0;
                    if (!(this.atacando) && this.antecipationaction == 0 && this.invuneravel == 0 && this.inattacktimer == 0 && !(dist >= this.distMin) && this.scapetimer == 0 && this.jumpbacktimer == 0 && this.slide == 0 && this.combotimer == 0 && this.dashtimer == 0 && this.especialtimer == 0 && this.kiblasttimer == 0 && random == 0)
                    {
                        // Ranged patterns inside distMin pick from 0 to 2: escape, back away, or a
                        // melee Combo. Each choice sets a 2 second cooldown.
                        var randomscape = global::UnityEngine.Random.Range(0, 3);


                        UnityEngine.Debug.Log(randomscape);
                        if (randomscape == 0)
                        {
                            this.scapetimer = this.scapecooldown;
                            this.antecipationaction = 2;
                        }
                        if (randomscape == 1)
                        {
                            this.jumpbacktimer = this.jumpbackcooldown;
                            this.antecipationaction = 2;
                        }
                        if (randomscape == 2)
                        {
                            this.antecipationaction = 2;
                            this.atacando = true;
                            Combo();
                        }
                        random = random + 1;
                        UnityEngine.Debug.Log(random);
                    }

                    //ANTECIPAÇAO  DE ATAQUES SPECIAL E KIBLAST
                    if (!(this.atacando) && this.antecipationaction == 0 && this.invuneravel == 0 && this.inattacktimer == 0 && !(dist <= this.distMin) && this.scapetimer == 0 && this.jumpbacktimer == 0 && this.slide == 0)
                    {

                        // Ranged patterns outside distMin walk toward the wander point, like the
                        // melee approach.
                        transform.Translate(UnityEngine.Vector3.forward * speed * UnityEngine.Time.deltaTime);
                        var rot2 = UnityEngine.Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * UnityEngine.Time.deltaTime);
                        transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, rot2, this.rot * UnityEngine.Time.deltaTime);
                    }
                }
            }


            if (this.control)
            {
                // Wind-up arming and firing happen only once the post-attack cooldown has reached
                // 0.
                if (this.antecipationaction == 0)
                {
                    //ATACAR PERTO

                    if (this.invuneravel == 0 && this.scapetimer == 0)
                    {

                        // Melee patterns arm the wind-up when inside distMin and not mid-attack.
                        // wait then latches so standing in range does not rearm it, and leaving
                        // range clears both flags.
                        if (this.atacipationactiontime == 0)
                            if (this.randomattack == 0 || this.randomattack == 1)
                                if (!(dist >= this.distMin))
                                {
                                    UnityEngine.Debug.Log("area1");
                                    if (this.inattacktimer == 0)
                                    {

                                        if (this.wait == 0)
                                        {
                                            this.atacipationactiontime = this.atacipationactioncooldown[this.randomattack];

                                            this.atacando = true;
                                            UnityEngine.Debug.Log("area2");
                                        }


                                        this.wait = 1;
                                        UnityEngine.Debug.Log("area3");
                                    }

                                }
                                else
                                {
                                    this.wait = 0;

                                    this.atacando = false;

                                }

                        // Ranged patterns arm only when 15 < dist < 20; both ends are excluded.
                        if (this.atacipationactiontime == 0)
                            if (this.randomattack == 2 || this.randomattack == 3)
                                if (!(dist <= 15) && !(dist >= 20))
                                {
                                    UnityEngine.Debug.Log("area1");
                                    if (this.inattacktimer == 0)
                                    {

                                        if (this.wait == 0)
                                        {
                                            this.atacipationactiontime = this.atacipationactioncooldown[this.randomattack];

                                            this.atacando = true;
                                            UnityEngine.Debug.Log("area2");
                                        }


                                        this.wait = 1;
                                        UnityEngine.Debug.Log("area3");
                                    }

                                }
                                else
                                {
                                    this.wait = 0;

                                    this.atacando = false;

                                }

                        // Fires on the step after the wind-up overshoots zero. With a wind-up of
                        // 0.5 and steps of 0.02, about 25 steps count down, then this runs and
                        // resets it to 0. Each pattern fires only when no other move timer is
                        // active.
                        if (this.atacando)
                        {
                            if (!(atacipationactiontime >= 0))
                            {
                                if (this.inattacktimer == 0)
                                {
                                    if (this.randomattack == 0)
                                        if (!(this.kiblasttimer > 0) && !(this.dashtimer > 0) && !(this.especialtimer > 0) && !(this.jumpbacktimer > 0) && !(scapetimer > 0) && !(combotimer > 0))
                                        {
                                            Combo();
                                        }
                                    if (this.randomattack == 1)
                                        if (!(this.combotimer > 0) && !(this.dashtimer > 0) && !(this.especialtimer > 0) && !(this.jumpbacktimer > 0) && !(scapetimer > 0) && !(kiblasttimer > 0))
                                        {

                                            StartCoroutine(Kiblast());

                                        }
                                    if (this.randomattack == 2)
                                        if (!(this.combotimer > 0) && !(this.kiblasttimer > 0) && !(this.especialtimer > 0) && !(this.jumpbacktimer > 0) && !(scapetimer > 0) && !(dashtimer > 0))
                                        {

                                            StartCoroutine(Dash());
                                        }
                                    if (this.randomattack == 3)
                                        if (!(this.combotimer > 0) && !(this.kiblasttimer > 0) && !(this.dashtimer > 0) && !(this.jumpbacktimer > 0) && !(scapetimer > 0) && !(especialtimer > 0))
                                        {

                                            StartCoroutine(Especial());
                                        }
                                    this.atacipationactiontime = 0;
                                 
                                }
                            }
                        }

                    }



                    // Decremented after the checks above, so firing is always one step later than
                    // the countdown reaching zero.
                    if (this.atacipationactiontime > 0)
                        this.atacipationactiontime -= UnityEngine.Time.deltaTime;




                }

            }

            if (this.control)
            {

                // Melee patterns face the Player within distMax when no move is running or
                // blocked.
                if (this.randomattack == 0 || this.randomattack == 1)
                    if (this.invuneravel == 0 && this.rodaraocolidirTime == 0 && this.inattacktimer == 0 && this.scapetimer == 0 && this.dashtimer == 0 && this.combotimer == 0)
                        if (!(dist >= this.distMax))
                        {
                            if (this.Player != null)
                            {
                                var rot2 = UnityEngine.Quaternion.LookRotation(Player.position - myTransform.position, transform.up * UnityEngine.Time.deltaTime);
                                transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, rot2, rotspeed * UnityEngine.Time.deltaTime);
                            }

                        }

                // Ranged patterns face the Player only within 20 units.
                if (this.randomattack == 2 || this.randomattack == 3)
                    if (this.invuneravel == 0 && this.rodaraocolidirTime == 0 && this.inattacktimer == 0 && this.scapetimer == 0 && this.dashtimer == 0 && this.combotimer == 0)
                        if (!(dist >= 20))
                        {
                            if (this.Player != null)
                            {
                                var rot2 = UnityEngine.Quaternion.LookRotation(Player.position - myTransform.position, transform.up * UnityEngine.Time.deltaTime);
                                transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, rot2, rotspeed * UnityEngine.Time.deltaTime);
                            }

                        }
             
                // During a wind-up that is not yet flagged as attacking, the boss keeps turning
                // toward the Player.
                if (!(this.atacando) && this.invuneravel == 0 && this.rodaraocolidirTime == 0 && this.scapetimer == 0 && this.inattacktimer == 0 && !(this.atacipationactiontime <= 0))
                {
                    if (this.Player != null)
                    {
                        var rot2 = UnityEngine.Quaternion.LookRotation(Player.position - myTransform.position, transform.up * UnityEngine.Time.deltaTime);
                        transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, rot2, rotspeed * UnityEngine.Time.deltaTime);
                    }

                }
            }

        }
    }

    /// <summary>
    /// Unity runs this as a coroutine because it returns IEnumerator. The hit checks run at once,
    /// and hits is cleared after the 0.05 s wait.
    /// </summary>
    public global::System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider colliderTrigger)
    {

        // The Fire bounce turns the boss to a random heading within 50 degrees of hitrot's yaw.
        // For example, a hitrot yaw of 90 gives a value from 40 to 140.
        if (this.rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {
            this.rodaraocolidirTime = this.rodaraocolidirCooldown;

            var hitrot = UnityEngine.Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);

            this.transform.rotation = UnityEngine.Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }
        if ((Berserker == 0 && scapetimer == 0) && hits == 0)
        {

            // KiBlastStun ignores invuneravel. It costs only resistencia and gives half the first
            // knockback length.
            if (colliderTrigger.gameObject.name == "KiBlastStun")
            {
                this.resistencia -= 1;
                this.hits += 1;
                this.movetoback = this.movetobackcooldown[0] / 2;
                
            }

        }
        if (this.invuneravel == 0)
        {
            if ((Berserker == 0 && this.scapetimer == 0) && hits == 0)
            {
                // A punch costs 1 vida and 4 resistencia, starts the full knockback and leaves
                // smoke parented to the boss.
                if (colliderTrigger.gameObject.name == "ImpulsePunch")
                {
                    this.control = false;
                    this.vida -= 1;
                    this.hits += 1;
                    this.GetComponent<EnemyAnimatorAdventure>().hit1 = true;
                    this.control = true;
                    this.resistencia -= 4;
                    this.movetoback = this.movetobackcooldown[0];
                    var slidesmoke = UnityEngine.Object.Instantiate(groundSmokeSlide, transform.position, transform.rotation);
                     slidesmoke.transform.parent = transform;
                }

            }
            if ((Berserker == 0 && this.scapetimer == 0) && hits == 0)
            {
                // A kiblast costs 1 vida and 1 resistencia and starts the same knockback as a
                // punch.
                if (colliderTrigger.gameObject.name == "ImpulseKiblast")
                {
                    this.resistencia -= 1;
                    this.vida -= 1;
                    this.hits += 1;
                    this.GetComponent<EnemyAnimatorAdventure>().hit = true;
                    this.movetoback = this.movetobackcooldown[0];
                }

            }
            // Not blocked by Berserker or an escape. It cancels every move, the dash effect and
            // Berserker, costs 1 vida and 4 resistencia, and uses the second knockback length.
            if (hits == 0)
                if (colliderTrigger.gameObject.name == "ImpulseEspecial")
                {
                    this.dashtimer = 0;
                    this.combotimer = 0;
                    this.especialtimer = 0;
                    this.kiblasttimer = 0;
                    this.jumpbacktimer = 0;
                    this.scapetimer = 0;
                    this.dasheffectobj.SetActive(false);
                    this.Berserker = 0;
                    this.atacando = false;
                    this.resistencia -= 4;
                    this.vida -= 1;
                    this.hits += 1;
                    this.GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
                    this.movetoback = this.movetobackcooldown[1];
                }

        }
        yield return new UnityEngine.WaitForSeconds(0.05f);
        // Cleared after the wait so the next trigger can land.
        this.hits = 0;
    }

    /// <summary>
    /// Arms the combo run. inattacktimer matches combocooldown, so no new wind-up starts until the
    /// run could have finished.
    /// </summary>
    public void Combo()
    {
        this.antecipationaction = 2;

        this.combotimer = this.combocooldown;

        this.inattacktimer = this.combotimer;




    }
    /// <summary>
    /// Zeroes combotimer before its first yield, so a ray hit ends the run in the same step.
    /// comboObj spawns only under control and without invulnerability, and it is parented to the
    /// boss so it follows.
    /// </summary>
    public System.Collections.IEnumerator Punchs()
    {
        this.combotimer = 0;
        this.GetComponent<EnemyAnimatorAdventure>().combo = true;
        var randanim = 0;
        if (this.control)
        {
            if ((this.invuneravel == 0))
            {
                var combo = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
                combo.transform.parent = transform;
            }
        }
        // repeat four times
        for (var r = 0; r < 4; r++)
        {
            // Each pass waits 0.1 s, shows punch effect r, then hides it after another 0.1 s, so
            // the four punches take about 0.8 s.
            this.speedbody.SetActive(false);
            if (r == 0)
            {
                yield return new UnityEngine.WaitForSeconds(0.1f);
                punchseffects[r].SetActive(true);
            }
            if (r == 1)
            {
                yield return new UnityEngine.WaitForSeconds(0.1f);
                punchseffects[r].SetActive(true);
            }
            if (r == 2)
            {
                yield return new UnityEngine.WaitForSeconds(0.1f);
                punchseffects[r].SetActive(true);
            }
            if (r == 3)
            {
                yield return new UnityEngine.WaitForSeconds(0.1f);
                punchseffects[r].SetActive(true);
            }
            yield return new UnityEngine.WaitForSeconds(0.1f);
            punchseffects[r].SetActive(false);
            UnityEngine.Debug.Log(randanim);
        }

        this.speedbody.SetActive(true);

        // The next pattern is chosen before the final 0.5 s pause that holds atacando.
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new UnityEngine.WaitForSeconds(0.5f);
        this.atacando = false;
        this.GetComponent<EnemyAnimatorAdventure>().combo = false;

        this.wait = 0;

    }

    /// <summary>
    /// kiblasttimer and the wait both use kiblastcooldown, so the blast spawns at about the time
    /// the timer block clears atacando.
    /// </summary>
    public System.Collections.IEnumerator Kiblast()
    {

        this.antecipationaction = this.antecipationactioncooldown;

        this.kiblasttimer = this.kiblastcooldown;

        this.inattacktimer = this.kiblastcooldown;
        yield return new UnityEngine.WaitForSeconds(this.kiblastcooldown);

        if (this.control)
        {
            if ((this.invuneravel == 0))
            {
                var kiblast = UnityEngine.Object.Instantiate(this.kiblastObj, target.transform.position, target.transform.rotation);
            }
        }
        randomattack = UnityEngine.Random.Range(0, 4);

        this.wait = 0;


    }
    /// <summary>
    /// Berserker starts with the special, the prefab spawns after 1 s, and the coroutine waits out
    /// the rest of especialcooldown before clearing the animator flag.
    /// </summary>
    public System.Collections.IEnumerator Especial()
    {

        this.antecipationaction = this.antecipationactioncooldown;
        this.GetComponent<EnemyAnimatorAdventure>().especial = true;

        this.Berserker = this.Berserkercooldown;
        this.especialtimer = this.especialcooldown;
        this.inattacktimer = this.especialcooldown;

        yield return new UnityEngine.WaitForSeconds(1);

        if (this.control)
        {
            if ((this.invuneravel == 0))
            {
                var especial = UnityEngine.Object.Instantiate(this.especialObj, target.transform.position, target.transform.rotation);
            }
        }

        yield return new UnityEngine.WaitForSeconds(this.especialcooldown - 1);


        randomattack = UnityEngine.Random.Range(0, 4);
        this.GetComponent<EnemyAnimatorAdventure>().especial = false;
        this.wait = 0;

    }
    /// <summary>
    /// The cooldown is one second longer to cover the 1 s pause before the dash run and Berserker
    /// begin.
    /// </summary>
    public System.Collections.IEnumerator Dash()
    {

        this.antecipationaction = this.antecipationactioncooldown + 1;

        yield return new UnityEngine.WaitForSeconds(1);
        this.Berserker = this.Berserkercooldown;


        this.dashtimer = this.dashcooldown;


        this.inattacktimer = this.dashcooldown;

    }

    /// <summary>
    /// Zeroing dashtimer ends the dash run at once. powerPunch stays on for 0.5 s, then the wind-up
    /// and attack flags are cleared for the next pattern.
    /// </summary>
    public System.Collections.IEnumerator AttackPunch()
    {
        this.antecipationaction = this.antecipationactioncooldown;

        this.dashtimer = 0;


        this.GetComponent<EnemyAnimatorAdventure>().powerPunch = true;

        if (this.control)
        {
            if ((this.invuneravel == 0))
            {
                var dash = UnityEngine.Object.Instantiate(this.dashObj, target.transform.position, target.transform.rotation);
            }
        }
        yield return new UnityEngine.WaitForSeconds(0.5f);

        this.GetComponent<EnemyAnimatorAdventure>().powerPunch = false;
        this.atacipationactiontime = 0;
        this.atacando = false;
        this.wait = 0;
        this.dasheffectobj.SetActive(false);

        randomattack = UnityEngine.Random.Range(0, 4);
    }

    /// <summary>
    /// esfera spawns only on the first call. Destroy removes the boss after 1 second.
    /// </summary>
    public void MenosVida()
    {
        if (this.call == 0)
        {
            var esferaprefab = UnityEngine.Object.Instantiate(esfera, transform.position, esfera.transform.rotation);
        }
        this.call++;
        UnityEngine.Object.Destroy(this.gameObject, 1F);
    }


    


}
