/*
 * Drives a character that is steered by CrossPlatformInputManager axes and buttons. Update reads
 * button edges and either sets flags and timers or starts the coroutines for combo, kiblast,
 * special and the transformation charge. FixedUpdate then counts those timers down each physics
 * step, moves and turns the transform, regenerates energia, runs the transformation gauge, and
 * copies the timers to CharacterAnimator and the gauges to PlayerPrefs. OnTriggerEnter applies
 * incoming hits by collider name. The public timer fields are the shared state: a value above zero
 * means an action is running, and many checks require an exact 0, so each timer is clamped back to
 * 0 once it goes negative.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class GokuPlayerAnimatorSSJ : MonoBehaviour
{
    /// <summary>
    /// Gate for input, actions and the timer block in FixedUpdate. It is false for the first 2 s
    /// after Start, for 1 s after an enemy punch lands, and from the moment destroyed is set.
    /// </summary>
    public bool control;
    /// <summary>
    /// While true, analog walking is blocked. The end of each attack coroutine clears it, and so
    /// does any stagger step.
    /// </summary>
    public bool atacando;
    /// <summary>
    /// Lowered by one for each accepted enemy hit and raised by 2 by a LifeFruit. FixedUpdate caps
    /// it at 6, and at 0 or below the object is marked destroyed and removed after 1 s.
    /// </summary>
    public int vida;
    /// <summary>
    /// Kept between 0 and 100. Kiblast and specials only start above a threshold and pay their cost
    /// when they fire, while an active dash drains it continuously.
    /// </summary>
    public float energia;
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Index 1 is the kiblast cost, index 2 the dash drain per second and index 3 the cost of
    /// either special. The array must be long enough for index 3.
    /// </summary>
    public int[] gastoEnergy;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Stagger window started when resistencia drops below 0. While it is above 0, Update ignores
    /// actions, walking and turning stop, and OnTriggerEnter ignores enemy hits.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Counts down from resistenciavalue: minus 4 per enemy punch or special and minus 1 per
    /// kiblast. For example, with a value of 10, punches take it through 6, 2 and -2, so the third
    /// punch breaks it and starts the stagger.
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
    /// <summary>
    /// Blocks walking, turning and new combos or kiblasts while above 0. Each attack sets it to its
    /// own cooldown.
    /// </summary>
    public float inattacktimer;
    public float combotimer;
    public float combocooldown;
    public GameObject comboObj;
    public float dashtimer;
    public float dashcooldown;
    public GameObject dashObj;
    public GameObject dasheffectobj;
    public GameObject dasheffectobj2;
    public float afterPP;
    public float afterPPcooldown;
    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject kiblastObj;
    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;
    public GameObject especialObj2;
    public GameObject especialObjAnim;
    /// <summary>
    /// Knockback seconds. Enemy punches and kiblasts use movetobackcooldown[0] and specials use
    /// movetobackcooldown[1], and movetobackforce is the backward speed for both.
    /// </summary>
    public float movetoback;
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    public float atacipationactiontime;
    public float[] atacipationactioncooldown;
    public int wait;
    /// <summary>
    /// Enemy punch and kiblast hits are taken only while this is exactly 0.
    /// </summary>
    public float scapetimer;
    public float scapecooldown;
    public float jumpbacktimer;
    public float jumpbackcooldown;
    public float slide;
    public float slidecooldown;
    /// <summary>
    /// While above 0, FixedUpdate forces invuneravel to 0 and enemy punch and kiblast triggers are
    /// ignored. Dashing and both specials refill it to Berserkercooldown.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;
    public bool destroyed;
    public GameObject destroyedObj;
    public float dist;
    public float distMax;
    public float distMin;
    /// <summary>
    /// True while Kiblast is held after firing; it blocks walking until the button is released.
    /// </summary>
    public bool pressed;
    /// <summary>
    /// True from the Dash press until the button is released, energia runs out or a power punch
    /// lands.
    /// </summary>
    public bool pressed1;
    /// <summary>
    /// Rerolled after attacks; Random.Range with int bounds (0, 4) yields 0 to 3.
    /// </summary>
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// The dash fan rotates its ray by this 5 degree yaw step 11 times, so the rays cover 0 to 50
    /// degrees from targetray's forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis (5, Vector3.up);
    public Vector3 InitialRotaion;
    public Vector3 poss;
    public Vector3 pointtomove;
    public float disttopoint;
    public float rot;
    public Vector3 posplayer;
    public float newdist;
    /// <summary>
    /// Stick input scaled by deltaTime and speed. It is only used for facing and for the magnitude
    /// sent to the animator; walking itself moves along the current forward.
    /// </summary>
    public Vector3 movement;
    public GameObject groundeffect;
    public GameObject[] punchseffects;
    public GameObject speedbody;
    public bool pressionaranalogico;
    /// <summary>
    /// After the stick is released, releasetimer runs a 0.5 s slide effect. The release latch makes
    /// sure each release starts it only once.
    /// </summary>
    public float releasetimer;
    public int release;
    public GameObject slideeefect;
    /// <summary>
    /// Set to 0.3 s on a Dash press; dash movement waits until it reaches 0.
    /// </summary>
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;
    public GameObject morteControll;
    public ExSpeedLines exCanvas;
    /// <summary>
    /// For the first second of a special, the character can still be turned with the stick.
    /// </summary>
    public float clossestenemyTime;
    public bool transformado;
    public float transformTime;
    public bool transformCharging;
    /// <summary>
    /// Transformation gauge from 0 to 100. It fills while charging, decays after 10 s idle and
    /// drains during the transformation.
    /// </summary>
    public float transformEnergia;
    public GameObject TransformEffects;
    public GameObject transformBody;
    public float transformDegreaseDelay;
    public float transformActiveDelay;
    /// <summary>
    /// Armed only by a Charge press, so a button that is already held does not start charging until
    /// it is pressed anew.
    /// </summary>
    public bool pressed2;
    /// <summary>
    /// Nonzero while one trigger call is handling a hit, so other triggers arriving in the same
    /// window are skipped.
    /// </summary>
    public int hits;
    /// <summary>
    /// Set by an enemy special hit so that a pending Kiblast coroutine skips its spawn and its
    /// cost.
    /// </summary>
    [NonSerialized]
    private bool kiblastCancelled;
    /// <summary>
    /// Looks up the scene and child objects by name, hides the effects and only then enables
    /// control after 2 s. Every lookup expects its object to exist, and punchseffects must hold at
    /// least four entries, or Start throws.
    /// </summary>
    public virtual IEnumerator Start()
    {
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
        energia = 100;
        delaytocharge = 3;
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        anim = GetComponent<Animator>();
        target = Player.transform.Find("target(Player)").gameObject;
        targetray = Player.transform.Find("targetray(Player)").transform;
        dasheffectobj = Player.transform.Find("DashNormal").gameObject;
        dasheffectobj2 = Player.transform.Find("DashNormal2").gameObject;
        destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
        dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
        slideeefect = Player.transform.Find("effectslide").gameObject;
        // Looked up only when it was not assigned in the inspector.
        if(speedbody == null)speedbody = Player.transform.Find("BodyNormal").gameObject;
        punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
        punchseffects[0].active = false;
        punchseffects[1].active = false;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        dasheffectobj2.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;
        TransformEffects.active = false;
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }
    /// <summary>
    /// Runs once per physics step. The animator values at the top come from the state left by the
    /// previous step, and the order of the timer blocks below decides which flags a single step
    /// sees.
    /// </summary>
    public virtual void FixedUpdate()
    {
        // Slots 1 to 9 mirror the timers each step; slots 8 and 9 both carry movetoback.
        GetComponent<CharacterAnimator>().timers[1] = combotimer;
        GetComponent<CharacterAnimator>().timers[2] = dashtimer;
        GetComponent<CharacterAnimator>().timers[3] = kiblasttimer;
        GetComponent<CharacterAnimator>().timers[4] = especialtimer;
        GetComponent<CharacterAnimator>().timers[5] = dashantecipationtimer;
        GetComponent<CharacterAnimator>().timers[6] = recomporresisttimer;
        GetComponent<CharacterAnimator>().timers[7] = movement.magnitude;
        GetComponent<CharacterAnimator>().analogicoprecionado = pressionaranalogico;
        GetComponent<CharacterAnimator>().timers[8] = movetoback;
        GetComponent<CharacterAnimator>().timers[9] = movetoback;
        GetComponent<CharacterAnimator>().dashprecionado = pressed1;
        GetComponent<CharacterAnimator>().chargePressionado = transformCharging;
        GetComponent<CharacterAnimator>().transformado = transformado;
        // Written every step, so the stored values track the live ones.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);
        myTransform = transform;
        var position = transform.position;
        // Pins the height to a fixed value each step, and the next lines zero the quaternion's x
        // and z components so the body only turns about the vertical axis.
        position.y = -1.53f;
        transform.position = position;
        var rotation = transform.rotation;
        rotation.z = 0;
        transform.rotation = rotation;
        rotation = transform.rotation;
        rotation.x = 0;
        transform.rotation = rotation;
        // The ray direction restarts from targetray's forward each step and is rotated only inside
        // the dash fan below.
        var direction = targetray.forward;
        var hit = new RaycastHit();
        var h = CrossPlatformInputManager.GetAxis("Horizontal");
        var v = CrossPlatformInputManager.GetAxis("Vertical");
        // For example, a full right stick with speed 10 at a deltaTime of 0.02 gives (0.2, 0, 0).
        movement = new Vector3((h * Time.deltaTime * speed), 0f, (v * Time.deltaTime * speed));
        var closest = GetComponent<clossestenemy>();
        PlayerPrefs.SetFloat("TransformEnergia", transformEnergia);
        // Regeneration starts only after 3 s without charging below 100. It then adds 7.5 per
        // second, so going from 20 to 100 takes about 10.7 s. Kiblast and special set charge to
        // false, and since delaytocharge was reset to 3 when charging began, the 3 s wait starts
        // fresh.
        if (!charge && !(energia >= 100))
        {
            delaytocharge -= Time.deltaTime;
            if (!(delaytocharge >= 0))
            {
                charge = true;
                delaytocharge = 3;
            }
        }
        if (charge)
            energia += Time.deltaTime * 15 / 2;
        if (!(energia <= 100))
        {
            charge = false;
            energia = 100;
        }
        // Running dry also drops the dash, because pressed1 is cleared.
        if (!(energia >= 0))
        {
            energia = 0;
            pressed1 = false;
        }
        if (vida <= 0)
        {
            StartCoroutine(MenosVida());
            destroyed = true;
        }
        if (vida >= 6)
            vida = 6;
        // Once destroyed, the character drifts backward until MenosVida removes it; the whole
        // gameplay block below is skipped.
        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if (!destroyed)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);
            // Resistance is broken. It refills at once and starts both the stagger and the
            // recovery timer.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            // Every timer follows the same pattern: it counts down only while above 0 and is
            // clamped to exactly 0 once it goes negative, because checks elsewhere use == 0.
            if (recomporresisttimer > 0)
                recomporresisttimer -= Time.deltaTime;
            if (!(recomporresisttimer >= 0))
                recomporresisttimer = 0;
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (!(invuneravel >= 0))
                invuneravel = 0;
            // Forward drift after a power punch at a third of speed. It runs even while control is
            // false.
            if (afterPP > 0)
            {
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }
            if (!(afterPP >= 0))
                afterPP = 0;
            if (control)
            {
                if (!(transformEnergia <= 100))
                    transformEnergia = 100;
                if (!(transformEnergia >= 0))
                    transformEnergia = 0;
                // The else belongs to the inner if, so the hold time resets whenever Charge is not
                // held. The gauge must sit at exactly 100, which the clamps guarantee, for more
                // than 1 s. From empty at 30 per second, that is about 3.3 s to fill plus 1 s of
                // holding.
                if (!transformado)
                    if (transformCharging)
                    {
                        if (transformEnergia == 100)
                        {
                            transformActiveDelay += Time.deltaTime;
                            if (!(transformActiveDelay <= 1))
                            {
                                GetComponent<CharacterAnimator>().chargeRelease = true;
                                transformado = true;
                                // transformTime drops at half of deltaTime, so 10 lasts 20 s real
                                // time, and the gauge drains 5 per second over that span, from 100
                                // to 0.
                                transformTime = 10;
                                StartCoroutine(Transformation());
                            }
                        }
                    }
                    else
                        transformActiveDelay = 0;
                if (!transformado && transformCharging)
                {
                    transformEnergia += Time.deltaTime * 30;
                    transformDegreaseDelay = 0;
                    TransformEffects.active = true;
                }
                // Idle decay waits 10 s and then holds the delay at 10, so the gauge loses 15 per
                // second until it is empty. For example, 60 empties 4 s after the wait.
                if (!transformado && !transformCharging)
                {
                    TransformEffects.active = false;
                    if (!(transformEnergia <= 0))
                    {
                        transformDegreaseDelay += Time.deltaTime;
                        if (!(transformDegreaseDelay <= 10))
                        {
                            transformDegreaseDelay = 10;
                            transformEnergia -= Time.deltaTime * 15;
                        }
                    }
                }
                if (!transformado && !(transformEnergia <= 100))
                    transformEnergia = 100;
                if (!transformado)
                    dasheffectobj2.active = false;
                if (transformado)
                {
                    transformTime -= Time.deltaTime / 2;
                    TransformEffects.active = false;
                    transformEnergia -= Time.deltaTime * 5;
                }
                // Ends the transformation and resets the gauge, so a new one needs a full
                // recharge.
                if (!(transformTime >= 0))
                {
                    transformTime = 0;
                    transformEnergia = 0;
                    transformTime = 0;
                    transformDegreaseDelay = 0;
                    transformado = false;
                }
                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;
                if (!(inattacktimer >= 0))
                    inattacktimer = 0;
                // Combo drift and its countdown pause during a stagger and resume once invuneravel
                // is back at 0.
                if (invuneravel == 0)
                    if (combotimer > 0)
                    {
                        transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                        combotimer -= Time.deltaTime;
                    }
                if (!(combotimer >= 0))
                    combotimer = 0;
                // While a kiblast runs, the character can turn with the stick. The especial flag
                // on clossestenemy stays set until the timer ends.
                if (kiblasttimer > 0)
                {
                    if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer -= Time.deltaTime;
                    closest.especial = true;
                }
                if (!(kiblasttimer >= 0))
                {
                    atacando = false;
                    kiblasttimer = 0;
                    closest.especial = false;
                }
                if (dashantecipationtimer > 0)
                {
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = true;
                }
                if (!(dashantecipationtimer >= 0))
                {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.active = false;
                }
                // An active dash needs the button held, a started dashtimer and a finished
                // wind-up. Each step drains gastoEnergy[2] per second, refills Berserker and moves
                // at dashspeed.
                if (invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0)
                {
                    energia -= Time.deltaTime * gastoEnergy[2];
                    Berserker = Berserkercooldown;
                    if (!transformado)
                        dasheffectobj.active = true;
                    else
                        dasheffectobj2.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    
                    var attacked = default(int);
                    posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    // Casts 11 rays fanned by stepAngle. The attacked latch starts at most one
                    // AttackPunch per step, on the first ray that hits layermask.
                    for (var i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, direction * raydist, Color.green);
                        if (attacked == 0 && Physics.Raycast(targetray.position, direction, out hit, raydist, layermask))
                        {
                            StartCoroutine(AttackPunch());
                            attacked = 1;
                        }
                        direction = stepAngle * direction;
                    }
                }
                // -0.1 marks the dash as ended, so the block below clears the dash state and sets
                // dashtimer back to 0 in this same step.
                // It waits while a special runs, which keeps its Berserker.
                if (!pressed1 && especialtimer == 0)
                    dashtimer = -0.1f;
                // Zeroing Berserker here ends the dash's hit-ignoring window together with the
                // dash, instead of letting it run down.
                if (!(dashtimer >= 0))
                {
                    Berserker = 0;
                    if (!transformado)
                        dasheffectobj.active = false;
                    else
                        dasheffectobj2.active = false;
                    wait = 0;
                    dashtimer = 0;
                }
                // During a special, the character can be steered only while clossestenemyTime, set
                // to 1 by the special, is still above 0.
                if (especialtimer > 0)
                {
                    if (!(clossestenemyTime >= 0))
                        clossestenemyTime = 0;
                    if (!(clossestenemyTime <= 0))
                    {
                        clossestenemyTime -= Time.deltaTime;
                        if (movement != Vector3.zero)
                            transform.rotation = Quaternion.LookRotation(movement);
                    }
                    especialtimer -= Time.deltaTime;
                    closest.especial = true;
                }
                if (!(especialtimer >= 0))
                {
                    atacando = false;
                    especialtimer = 0;
                    closest.especial = false;
                }
                // Keeping invuneravel at 0 lets a dash or special carry on through a resistance
                // break.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (!(Berserker >= 0))
                    Berserker = 0;
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (!(jumpbacktimer >= 0))
                    jumpbacktimer = 0;
            }
        }
        // Knockback runs outside the control and destroyed checks, so it also plays while control
        // is off. When it ends, the three animator hit flags are cleared.
        if (movetoback > 0)
        {
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if (!(movetoback >= 0))
        {
            movetoback = 0;
            GetComponent<CharacterAnimator>().hit = false;
            GetComponent<CharacterAnimator>().hit1 = false;
            GetComponent<CharacterAnimator>().hitImpact = false;
        }
        // Walking needs every action and stagger timer idle. It moves along the current forward,
        // and the facing comes from the stick at the end of this method.
        if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0 && !transformCharging)
            if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
            {
                pressionaranalogico = true;
                release = 0;
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
            }
            else
                pressionaranalogico = false;
        if (release == 0 && !pressionaranalogico)
        {
            releasetimer = 0.5f;
            release = 1;
        }
        // The slide effect's countdown pauses while an attack timer runs.
        if (inattacktimer == 0 && releasetimer > 0)
        {
            slideeefect.active = true;
            releasetimer -= Time.deltaTime;
        }
        if (!(releasetimer >= 0))
        {
            slideeefect.active = false;
            releasetimer = 0;
        }
        if (control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)
            transform.rotation = Quaternion.LookRotation(movement);
    }
    /// <summary>
    /// Button edges are read per frame here and not in FixedUpdate, which could miss them. Releases
    /// are handled before presses.
    /// </summary>
    public virtual void Update()
    {
        if (!destroyed)
        {
            if (CrossPlatformInputManager.GetButtonUp("Dash"))
            {
                // Ending the dash goes through -0.1 so that the next FixedUpdate runs its dash end
                // block.
                dashtimer = -0.1f;
                pressed1 = false;
            }
            if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
                pressed = false;
            if (CrossPlatformInputManager.GetButtonUp("Charge"))
            {
                transformCharging = false;
                pressed2 = false;
            }
            if (control && invuneravel == 0)
            {
                if (!transformCharging && CrossPlatformInputManager.GetButtonDown("Dash"))
                {
                    pressed1 = true;
                    dashantecipationtimer = 0.3f;
                }
                // The else belongs to the inner if. dashtimer is never counted down in this class,
                // so a dash lasts while the button is held and dashcooldown only has to be above
                // 0.
                if (dashtimer == 0 && !(energia <= 0) && !transformCharging)
                    if (CrossPlatformInputManager.GetButton("Dash"))
                        dashtimer = dashcooldown;
                    else
                        pressed1 = false;
                if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0 && !transformCharging)
                    if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                        StartCoroutine(Combo());
                // Needs at least 20 energia and stops regeneration; the cost is paid only when the
                // shot spawns.
                if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && !(energia < 20) && !transformCharging && CrossPlatformInputManager.GetButton("Kiblast"))
                {
                    charge = false;
                    pressed = true;
                    StartCoroutine(Kiblast());
                }
                // Needs at least 50 energia and a fresh press. The transformed state selects the
                // Especial2 variant.
                if (dashtimer == 0 && especialtimer == 0 && !(energia < 50) && !transformCharging && CrossPlatformInputManager.GetButtonDown("Especial"))
                {
                    charge = false;
                    if (!transformado)
                        StartCoroutine(Especial());
                    else
                        StartCoroutine(Especial2());
                }
                if (!transformado && invuneravel == 0 && CrossPlatformInputManager.GetButtonDown("Charge"))
                    pressed2 = true;
                if (!transformado && pressed2 && CrossPlatformInputManager.GetButton("Charge"))
                    transformCharging = true;
                if (CrossPlatformInputManager.GetButtonDown("Pause"))
                    Debug.Break();
            }
        }
    }
    /// <summary>
    /// Written as a coroutine so a hit can pause in the middle. hitsAtStart lets only the call that
    /// accepted a hit clear hits again.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        var hitsAtStart = hits;
        if (colliderTrigger.gameObject.tag == "DeadZone")
            StartCoroutine(MenosVida());
        // The added amount is capped at 6 by FixedUpdate.
        if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
            vida += 2;
        if (invuneravel == 0)
        {
            // Control comes back 1 s later, and the resistance loss and knockback are applied only
            // after that wait. Because hits stays 1 during the wait, other hits are ignored for
            // about 1.05 s.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
            {
                control = false;
                combotimer = 0;
                if (resistencia <= 0)
                    StartCoroutine(Groundeffect());
                vida--;
                hits++;
                transformCharging = false;
                pressed2 = false;
                GetComponent<CharacterAnimator>().hit1 = true;
                yield return new WaitForSeconds(1);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
            {
                if (resistencia <= 0)
                    StartCoroutine(Groundeffect());
                resistencia--;
                vida--;
                hits++;
                transformCharging = false;
                pressed2 = false;
                GetComponent<CharacterAnimator>().hit = true;
                movetoback = movetobackcooldown[0];
            }
            // Enemy specials bypass Berserker and scapetimer. They cancel every running action,
            // including a pending kiblast, and use the longer knockback.
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
            {
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;
                kiblastCancelled = true;
                scapetimer = 0;
                pressed = false;
                pressed1 = false;
                if (!transformado)
                    dasheffectobj.active = false;
                else
                    dasheffectobj2.active = false;
                transformCharging = false;
                pressed2 = false;
                Berserker = 0;
                if (resistencia > 0)
                    StartCoroutine(Groundeffect());
                resistencia -= 4;
                vida--;
                hits++;
                GetComponent<CharacterAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }
        // For example, if a kiblast and a special trigger in the same step, the first call takes
        // the hit and sets hits to 1. The second sees hits at 1 and applies nothing, and only the
        // first call resets hits after 0.05 s.
        var ownHit = hits > hitsAtStart;
        yield return new WaitForSeconds(0.05f);
        if (ownHit)
            hits = 0;
    }
    /// <summary>
    /// Sets both timers to combocooldown and spawns comboObj as a child at the target's rotation.
    /// It then flashes four punch effects for 0.1 s each after 0.1 s waits, about 0.8 s in all,
    /// skipping any punch while destroyed or staggered.
    /// </summary>
    public virtual IEnumerator Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
        var randanim = default(int);
        if (control && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        for (int r = 0; r < 4; r++)
            if (!destroyed && invuneravel == 0)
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
        wait = 0;
    }
    /// <summary>
    /// Spawns comboObj at the target's position and then only waits four times 0.2 s plus 0.5 s
    /// before resetting the attack state.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        var randanim = default(int);
        if (control && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }
        for (int r = 0; r < 4; r++)
        {
            yield return new WaitForSeconds(0.2f);
            randanim = UnityEngine.Random.Range(0, 4);
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }
    /// <summary>
    /// Fires only after the full kiblastcooldown. It skips the spawn and the cost if control was
    /// lost, a stagger is running or an enemy special cancelled it.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        kiblastCancelled = false;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control && invuneravel == 0 && !kiblastCancelled)
        {
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[1];
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }
    /// <summary>
    /// Refills Berserker at once and fires after 1 s. The speed lines, spawn and cost only happen
    /// if control is held and no stagger is running.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if (control && invuneravel == 0)
        {
            exCanvas.ExActive();
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[3];
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }
    /// <summary>
    /// Same flow as Especial, but with a 1.5 s wind-up during which especialObjAnim is shown.
    /// </summary>
    public virtual IEnumerator Especial2()
    {
        clossestenemyTime = 1;
        especialObjAnim.active = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1.5f);
        if (control && invuneravel == 0)
        {
            exCanvas.ExActive();
            Instantiate(especialObj2, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[3];
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        especialObjAnim.active = false;
        wait = 0;
    }
    /// <summary>
    /// After 1 s, sets the dash timers and the Berserker window together.
    /// </summary>
    public virtual IEnumerator Dash()
    {
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }
    /// <summary>
    /// Ends the dash at once, so the next FixedUpdate turns dashtimer into -0.1 and clears the dash
    /// state. It then holds powerPunch for 0.5 s while afterPP carries the character forward.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        pressed1 = false;
        dashtimer = 0;
        GetComponent<CharacterAnimator>().powerPunch = true;
        if (control && invuneravel == 0)
            Instantiate(dashObj, transform.position, target.transform.rotation);
        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        GetComponent<CharacterAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        if (!transformado)
            dasheffectobj.active = false;
        else
            dasheffectobj2.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }
    public virtual IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }
    /// <summary>
    /// Spawns at the position held 1 s after the hit, not at the hit point.
    /// </summary>
    public virtual IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }
    /// <summary>
    /// chargeRelease, set when the transformation triggers, is cleared 0.3 s later.
    /// </summary>
    public virtual IEnumerator Transformation()
    {
        GetComponent<TransformationControl>().enabled = true;
        yield return new WaitForSeconds(0.3f);
        GetComponent<CharacterAnimator>().chargeRelease = false;
    }
}
