/*
 * Drives an input-controlled fighter under Unity. Update reads button edges and only arms flags,
 * timers and coroutines, while FixedUpdate advances the float timers, moves and turns the body,
 * and copies the timers and flags into the CharacterAnimator component each physics step. The
 * combo, ki blast, special and power punch actions are coroutines that set their timers before
 * their first yield, so the checks in Update see them as busy on the next frame. Trigger contacts
 * cost health and resistance and start a knockback, and driving resistance below zero grants a
 * spell of invulnerability. Start does its lookups under the object tagged Player before any other
 * method runs, then holds control off for two seconds.
 */
using UnityEngine;
using System.Collections;
using System;
using Boo.Lang;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Random = UnityEngine.Random;

[Serializable()]
public class VidelPlayerAnimatorNew : MonoBehaviour
{
    /// <summary>
    /// Input and walking run only while this is true. Start holds it false for two seconds, and the
    /// destroyed and falling states clear it every step.
    /// </summary>
    public bool control;
    public bool atacando;
    /// <summary>
    /// Health. FixedUpdate caps it at 6, and at zero or below it marks the object destroyed and
    /// schedules its removal.
    /// </summary>
    public int vida;
    /// <summary>
    /// Energy, clamped to 0 to 100 every physics step. Dashing drains it per second, and a ki blast
    /// or special subtracts a fixed cost from gastoEnergy.
    /// </summary>
    public float energia;
    /// <summary>
    /// Idle seconds before regeneration starts. It counts down only while charge is false and
    /// energy is below 100, and it is set back to 3 when it fires.
    /// </summary>
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Per-action costs: index 2 is drained per second while dashing, index 1 is paid per ki blast
    /// and index 3 per special.
    /// </summary>
    public int[] gastoEnergy;

    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    
    /// <summary>
    /// Invulnerability seconds left. While above zero, enemy trigger hits are ignored and most
    /// actions are blocked. A running Berserker forces it back to zero.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;

    /// <summary>
    /// Guard points. Hits subtract from it, and once it drops below zero FixedUpdate refills it
    /// from resistenciavalue and starts invulnerability.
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
    /// A lock that blocks walking, turning and starting another action. Like the other float timers
    /// here, it counts down in FixedUpdate and is clamped to exactly zero once negative, so the ==
    /// 0 tests elsewhere mean idle.
    /// </summary>
    public float inattacktimer;
    public float combotimer;
    public float combocooldown;
    public GameObject comboObj;

    /// <summary>
    /// Set to dashcooldown while Dash is held. Writing -0.1 to it makes the next negative-clamp
    /// step end the dash and hide its effect.
    /// </summary>
    public float dashtimer;
    public float dashcooldown;
    public GameObject dashObj;
    public GameObject dasheffectobj;
    /// <summary>
    /// Seconds of forward drift at a third of speed after a power punch.
    /// </summary>
    public float afterPP;
    public float afterPPcooldown;

    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject kiblastObj;

    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;
    public GameObject[] especialObjAnim;

    /// <summary>
    /// Length of the special's forward lunge. Especial sets it to 0.3 one second in, and its object
    /// is hidden whenever it is zero.
    /// </summary>
    public float FEagleKick;
    public GameObject FEagleKickObj;

    /// <summary>
    /// Knockback seconds left. While positive, the body is pushed backward by movetobackforce; when
    /// it runs out, the CharacterAnimator hit flags are cleared.
    /// </summary>
    public float movetoback;
    /// <summary>
    /// Knockback lengths: index 0 for punch and ki-blast hits, index 1 for special hits.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;

    public float atacipationactiontime;
    public float[] atacipationactioncooldown;

    public int wait;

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

    public bool pressed = false;
    public bool pressed1 = false;
    public int randomattack = 0;

    public LayerMask layermask;
    /// <summary>
    /// A 5° turn about the vertical axis that fans the dash rays. With 11 rays, the sweep runs from
    /// targetray's forward toward its right, 0° to 50°.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

    public Vector3 InitialRotaion;

    public Vector3 poss;
    public Vector3 pointtomove;
    public float disttopoint;
    public float rot;

    public Vector3 posplayer;
    public float newdist;

    /// <summary>
    /// Stick input scaled by deltaTime and speed. Its direction is the LookRotation target, and its
    /// magnitude is sent to the animator.
    /// </summary>
    public Vector3 movement;
    public GameObject groundeffect;
    public GameObject[] punchseffects;
    public GameObject speedbody;

    public bool pressionaranalogico;
    public float releasetimer;
    /// <summary>
    /// 0 while walking and 1 once the release slide is armed, so each release of the stick starts
    /// the 0.5 s slide effect once.
    /// </summary>
    public int release;
    public GameObject slideeefect;

    /// <summary>
    /// The 0.3 s wind-up set when Dash is pressed. The dash does not move until it reaches zero.
    /// </summary>
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;
    public GameObject morteControll;
    public ExSpeedLines exCanvas;
    /// <summary>
    /// Seconds at the start of a special during which the stick steers the body.
    /// </summary>
    public float clossestenemyTime;
    /// <summary>
    /// Set on the first damaging trigger and cleared 0.05 s later, so several enemy colliders
    /// entered in that window cost health once.
    /// </summary>
    public int hits;

    public LayerMask layermask2;
    /// <summary>
    /// The 5° step for the reflect sweep. Its 20 rays cover 0° to 95° from targetray's forward.
    /// </summary>
    public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
    public GameObject[] attack;
    public float raydist2;
    public GameObject destroymagia;
    public GameObject effect;
    public float reflecttime;
    public float reflectcooldown;
    public bool reflect;
    /// <summary>
    /// Left, right and front spawn points filled in Start. Reflect picks one at random.
    /// </summary>
    public GameObject[] reflectpoints;
    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Counts rock-crush effects in the current knockback. It is reset when the knockback ends, so
    /// one spawns per knockback.
    /// </summary>
    public int callrockcrush;
    /// <summary>
    /// Set by the DeadZone trigger. While set, the height clamp stops, control is cleared each step
    /// and the body tilts as it falls.
    /// </summary>
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// 0 until the fall direction is chosen, then 1 for a forward fall or 2 for a backward one. The
    /// first choice holds for the rest of the fall.
    /// </summary>
    public int caidoDirection;
    /// <summary>
    /// Everything before the yield runs at once, so the references are set before the first Update.
    /// Control then stays off for two seconds.
    /// </summary>
    public IEnumerator Start()
    {
        FEagleKickObj.active = false;
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
        energia = 100;
        delaytocharge = 3;
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        anim = GetComponent<Animator>();

        // The paths are relative to the object tagged Player. A missing child makes Find return
        // null, and the following member access throws.
        target = Player.transform.Find("target(Player)").gameObject;
        targetray = Player.transform.Find("targetray(Player)").transform;

        dasheffectobj = Player.transform.Find("DashNormal").gameObject;
        destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
        dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
        slideeefect = Player.transform.Find("effectslide").gameObject;

        if (speedbody == null)
        speedbody = Player.transform.Find("BodyNormal").gameObject;

        // Slots 2 and 3 reuse the right and left objects of slots 0 and 1, so the four combo hits
        // alternate right, left, right, left. The array needs at least four slots.
        punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
        punchseffects[0].active = false;
        punchseffects[1].active = false;

        reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
        reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
        reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;

        resistencia = resistenciavalue;

        destroyedObj.active = false;
        dasheffectobj.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

    public void FixedUpdate()
    {

        // Always true, so the later comparison against it tests destroyed alone.
        bool destroyedFlag = true;
        // These values are sent at the start of the step. The reflect block below can overwrite
        // timers[1] later in the same step. The timers array needs at least ten slots.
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
        GetComponent<CharacterAnimator>().kiblastprecionado = pressed;
        GetComponent<CharacterAnimator>().reflect = reflect;

        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);

        myTransform = transform;

        // Pins the body to one fixed height every step except while falling, when the fall code
        // moves it freely.
        if(!caindo)
        {
            var groundY = -1.53f;
            var groundedPosition = (transform.position);
            groundedPosition.y = groundY;
            transform.position = groundedPosition;
        }

        // Zeroing the quaternion's x and z leaves only y and w, a turn about the vertical axis.
        // This drops pitch and roll at the start of every step.
        var zeroZ = 0;
        var rotationNoZ = transform.rotation;

        rotationNoZ.z = zeroZ;
        transform.rotation = rotationNoZ;

        var zeroX = 0;
        var rotationNoX = transform.rotation;

        rotationNoX.x = zeroX;
        transform.rotation = rotationNoX;

        if (caindo)
        {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            // Example: if no knockback is running when the fall starts, caidoDirection becomes 1.
            // The block below then cannot change it to 2, even when destroyed is true, because it
            // only sets 2 from 0.
            if (movetoback == 0)
            {
                if (caidoDirection == 0) caidoDirection = 1;
                if(caidoDirection == 1)
                {
                    var fallAngle = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    var fallAngleX = fallAngle;
                    var fallEuler = (transform.eulerAngles);
                    fallEuler.x = fallAngleX;
                    transform.eulerAngles = fallEuler;
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }
            if(movetoback > 0 || destroyed == destroyedFlag)
            {
                if (caidoDirection == 0) caidoDirection = 2;
                if (caidoDirection == 2)
                {
                    // Holding movetoback at 1 for the whole backward fall keeps the knockback
                    // block near the end of this method pushing the body back every step, on top
                    // of this translate.
                    movetoback = 1;
                    var backFallAngle = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    var backFallAngleX = backFallAngle;
                    var backFallEuler = (transform.eulerAngles);
                    backFallEuler.x = backFallAngleX;
                    transform.eulerAngles = backFallEuler;
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }

        // A local copy, so the dash fan restarts from targetray's forward on each step.
        Vector3 direction = targetray.forward;
        RaycastHit hit = new RaycastHit();
        var x = CrossPlatformInputManager.GetAxis("Horizontal");
        var y = CrossPlatformInputManager.GetAxis("Vertical");
        movement = new Vector3(x * Time.deltaTime * speed, 0, y * Time.deltaTime * speed);
        clossestenemy enemyFinder = GetComponent<clossestenemy>();
        if(reflecttime > 0)
        {
            reflecttime -= Time.deltaTime;
            reflect = true;
            // Overwrites the combo timer sent at the top of this step, so the animator sees 0
            // while the reflect window runs.
            GetComponent<CharacterAnimator>().timers[1] = 0;
        }
        if(reflecttime < 0)
        {
            reflecttime = 0;
            reflect = false;
        }
        // Regeneration runs at 7.5 per second. Example: after a ki blast leaves 40 energy,
        // charging starts 3 s later and reaches 100 after another 8 s, where the clamp turns
        // charge off.
        if(charge == false && energia < 100)
        {
            delaytocharge -= Time.deltaTime;
            if(delaytocharge < 0)
            {
                charge = true;
                delaytocharge = 3;
            }
        }
        if (charge == true) energia += Time.deltaTime * 15 / 2;
        if (energia > 100)
        {
            charge = false;
            energia = 100;
        }
        // Dash drain can push energy below zero. Clearing pressed1 here ends the dash.
        if(energia < 0)
        {
            energia = 0;
            pressed1 = false;

        }
        // A new MenosVida coroutine starts on each step while vida stays at or below zero. The
        // first one destroys the object one second later.
        if(vida <= 0)
        {
            StartCoroutine(MenosVida());
            destroyed = true;
        }
        if (vida >= 6) vida = 6;

        // Once destroyed, the body loses control and is pushed backward every step.
        if(destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if(!destroyed)
        {   
            dist = Vector3.Distance(myTransform.position, Player.position);
            // Example: with resistenciavalue 10, punch hits take resistance to 6, 2 and then -2.
            // On the next step it refills to 10, the recovery timer starts and invunecooldown
            // seconds of invulnerability begin.
            if(resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            if (recomporresisttimer > 0) recomporresisttimer -= Time.deltaTime;
            if (recomporresisttimer < 0) recomporresisttimer = 0;
            // Invulnerability also cancels the attacking flag on every step it runs.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0) invuneravel = 0;
            if(afterPP > 0)
            {
                transform.Translate(Vector3.forward * speed /3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }
            if (afterPP < 0) afterPP = 0;
            if (control == true)
            {
                if (inattacktimer > 0) inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0) inattacktimer = 0;
                // A running combo drifts the body forward at a third of speed, paused while
                // invulnerable.
                if (invuneravel == 0 && combotimer > 0)
                {
                    transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                    combotimer -= Time.deltaTime;
                }
                if (combotimer < 0) combotimer = 0;
                // During a ki blast, the stick steers the body and the clossestenemy especial flag
                // is raised. The flag is lowered when the timer clamps.
                if(kiblasttimer > 0)
                {
                    if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer -= Time.deltaTime;
                    enemyFinder.especial = true;
                }
                if(kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                    enemyFinder.especial = false;
                }
                if (dashantecipationtimer > 0)
                {
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = true;
                }
                if (dashantecipationtimer < 0)
                {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.active = false;
                }
              
                    // The dash moves only after the wind-up has finished, and only while Dash
                    // stays held and no invulnerability is running.
                    if (invuneravel == 0 && pressed1 == true && dashtimer > 0 && dashantecipationtimer == 0)//Dash
                {
                    energia -= Time.deltaTime * gastoEnergy[2];
                    // Refreshing Berserker every dash step keeps invuneravel forced to zero.
                    // OnTriggerEnter also ignores punch and ki-blast hits while Berserker is
                    // nonzero.
                    Berserker = Berserkercooldown;
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                    // A local counter, separate from the hits field. It lets the first of the 11
                    // rays that hits layermask start AttackPunch, once per step.
                    var hits = 0;
                    posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    for (var i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, direction * raydist, Color.green);
                        if (hits == 0 && Physics.Raycast(targetray.position, direction, out hit, raydist, layermask))
                        {
                            // AttackPunch clears pressed1 and dashtimer before its first yield, so
                            // the dash stops on the next step.
                            StartCoroutine(AttackPunch());
                            hits = 1;
                        }
                        direction = stepAngle * direction;
                    }
                     
                }//Dash
                // Setting the timer to -0.1 lets the block below reset the dash state and hide the
                // effect on this same step. It waits while a special runs, which keeps its Berserker.
                if (pressed1 == false && especialtimer == 0) dashtimer = -0.1f;
                // Sets the timer to exactly zero, so this reset runs once per dash ending.
                if (dashtimer < 0 )
                {
                    Berserker = 0;
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;
                }
                if (especialtimer > 0)
                {
                    // especialtimer falls more than 1 s below especialcooldown only after
                    // Especial's one-second wait, which is also when FEagleKick becomes 0.3. The
                    // body then lunges at twice dashspeed for about 0.3 s. Example: with
                    // especialcooldown 2, the lunge runs while especialtimer is below 1 and
                    // FEagleKick is positive.
                    if(especialtimer < especialcooldown - 1 && FEagleKick > 0)
                    {
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed * 2);
                        enemyFinder.especial = false;
                    }
                    if (clossestenemyTime < 0) clossestenemyTime = 0;
                    if(clossestenemyTime > 0)
                    {
                        clossestenemyTime -= Time.deltaTime;
                        if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
                        enemyFinder.especial = true;
                    }
                    especialtimer -= Time.deltaTime;
                    // FEagleKick counts down only while a special is running.
                    FEagleKick -= Time.deltaTime;
                    


                }
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                    enemyFinder.especial = false;
                }
                if (FEagleKick < 0) FEagleKick = 0;
                if(FEagleKick == 0)
                {
                    FEagleKickObj.active = false;
                }
                // While Berserker runs, invulnerability is zeroed every step, so the body stays
                // open to special hits.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker < 0) Berserker = 0;
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (jumpbacktimer < 0) jumpbacktimer = 0;
                // Releases a held ki blast once energy is below the 20 that Update requires to
                // fire.
                if (energia < 20 && pressed == true) pressed = false;
                    
            }
        }//Destroyed

        // The knockback runs outside the control and destroyed checks, so it continues while
        // falling or destroyed.
        if (movetoback > 0)
        {
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if(movetoback < 0)
        {
            movetoback = 0;
            GetComponent<CharacterAnimator>().hit = false;
            GetComponent<CharacterAnimator>().hit1 = false;
            GetComponent<CharacterAnimator>().hitImpact = false;
            callrockcrush = 0;

        }
        // Spawned once, in the last 0.1 s of a knockback taken while invulnerable. It is parented
        // so it moves with the body.
        if(callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f)
        {
            callrockcrush += 1;
            var rockcrush = (GameObject)Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
            rockcrush.transform.parent = transform;
        }
        // Walking needs every action and lock idle. It moves along the current facing, and the
        // turn toward the stick is applied at the end of this method, so each step moves along the
        // previous step's facing.
        if (control == true && destroyed == false && atacando == false && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0)
        {
            if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
            {
                pressionaranalogico = true;
                release = 0;
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
            }

            else pressionaranalogico = false;
        }
        // Arms the slide effect once per release of the stick. Walking sets release back to 0.
        if(release == 0 && pressionaranalogico == false)
        {
            releasetimer = 0.5f;
            release = 1;
        }

        // The slide countdown pauses while an action lock runs.
        if (inattacktimer == 0 && releasetimer > 0)
        {
            slideeefect.active = true;
            releasetimer -= Time.deltaTime;
        }
        if(releasetimer < 0)
        {
            slideeefect.active = false;
            releasetimer = 0;
        }
        if (control == true && destroyed == false && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)  transform.rotation = Quaternion.LookRotation(movement);
     

    }

    /// <summary>
    /// Reads per-frame button edges and only sets flags, timers and coroutines. FixedUpdate does
    /// the motion.
    /// </summary>
    public void Update()
    {
        Vector3 direction = targetray.forward;
        RaycastHit hit = new RaycastHit();

        // Releasing Kiblast or Dash is handled even without control, so a button let go during a
        // stun does not stay latched.
        if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
        {
            pressed = false;
        }
        if (CrossPlatformInputManager.GetButtonUp("Dash"))
        {
            dashtimer = -0.1f;
            pressed1 = false;
        }
        if (control == true && destroyed == false && invuneravel == 0)
        {
            if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
            {
                pressed = false;
            }

            // A Dash press latches pressed1 and starts the 0.3 s wind-up.
            if (invuneravel == 0 && CrossPlatformInputManager.GetButtonDown("Dash"))
            {
                pressed1 = true;
                dashantecipationtimer = 0.3f;
            }
            // The else binds to the inner GetButton test. pressed1 is cleared only when the outer
            // conditions hold and Dash is no longer held.
            if(dashtimer == 0 && inattacktimer == 0 && energia > 0)
            if (CrossPlatformInputManager.GetButton("Dash"))
            {
                {
                        dashtimer = dashcooldown;
                }

            }
            else pressed1 = false;

            // The reflect sweep casts 20 rays 5° apart out to raydist2. The first ray that hits
            // layermask2 hands its object to Reflect, and myhit stops a second reflect in the same
            // frame.
            if (combotimer == 0)
            {
                if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                {
                    var myhit = 0; 
                    for (var i = 0; i < 20; i++)
                    {
                        Debug.DrawRay(targetray.position, direction * raydist2, Color.green);
                        if (myhit == 0 &&  Physics.Raycast(targetray.position, direction, out hit, raydist2, layermask2))
                        {
                            destroymagia = hit.transform.gameObject;
                            Reflect();
                            myhit = 1;
                        }
                        direction = stepAngle2 * direction;
                    }
                }
                

            }

            // This runs after the reflect sweep, so a reflect in this frame sets reflecttime and
            // keeps the combo from starting, unless reflectcooldown is zero.
            if (reflecttime == 0)
            {
                // Combo sets combotimer and inattacktimer before its first yield, so holding
                // Attack does not start a second combo on the next frame.
                if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
                    if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                    {
                        StartCoroutine(Combo());
                    }
            }


            // Needs 20 energy and stops regeneration. Because this uses GetButton, holding Kiblast
            // fires again each time kiblasttimer returns to zero.
            if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20)
                if (CrossPlatformInputManager.GetButton("Kiblast"))
            {
                charge = false;
                pressed = true;
                StartCoroutine(Kiblast());
            }

            // A special needs 50 energy and a fresh press.
            if (dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && energia >= 50)
                if (CrossPlatformInputManager.GetButtonDown("Especial"))
            {
                charge = false;
                StartCoroutine(Especial());
            }

            // Debug.Break pauses the player in the Unity editor.
            if (CrossPlatformInputManager.GetButtonDown("Pause")) Debug.Break(); 
        }

    }

    /// <summary>
    /// As a coroutine, it applies damage at once and clears hits 0.05 s later. The body up to the
    /// yield runs synchronously.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)//ontrigger
    {
        
            // DeadZone starts the fall and the removal one second later, whatever the
            // invulnerability state.
            if (colliderTrigger.gameObject.tag == "DeadZone")
            {
                StartCoroutine(MenosVida());
                caindo = true;
            }
            // Adds 2 health, which is trimmed back to 6 on the next physics step. It does not set
            // hits.
            if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
                vida = vida + 2;
            if (invuneravel == 0)
            {
                // Punch hits are ignored during Berserker or while scapetimer is nonzero.
                // Groundeffect starts only if resistance was already at or below zero before this
                // hit takes 4 more. Control ends true after this block.
                if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
                {
                    control = false;
                    combotimer = 0;
                    if (resistencia <= 0)
                    StartCoroutine(Groundeffect());
                    vida--;
                    
                    hits++;
                    GetComponent<CharacterAnimator>().hit1 = true;
                    control = true;
                    resistencia -= 4;
                    movetoback = movetobackcooldown[0];
                    Instantiate(groundSmokeSlide, transform.position, transform.rotation);
                }
                // A ki-blast hit costs 1 resistance and 1 health and uses the index 0 knockback
                // length.
                if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
                {
                    if(resistencia <= 0)
                    StartCoroutine(Groundeffect());
                    resistencia--;
                    vida--;

                    hits++;
                    GetComponent<CharacterAnimator>().hit = true;
                    movetoback = movetobackcooldown[0];

                }
                // A special hit ignores Berserker and scapetimer, cancels every running action
                // timer and input latch, and uses the index 1 knockback. Here Groundeffect starts
                // when resistance is still above zero.
                if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
                {
                    dashtimer = 0;
                    combotimer = 0;
                    especialtimer = 0;
                    kiblasttimer = 0;
                    FEagleKick = 0;
                    scapetimer = 0;
                    pressed = false;
                    pressed1 = false;

                    dasheffectobj.active = false;
                    Berserker = 0;
                    if(resistencia > 0)
                    StartCoroutine(Groundeffect());
                    resistencia -= 4;
                    vida--;

                    hits++;
                    GetComponent<CharacterAnimator>().hitImpact = true;
                    movetoback = movetobackcooldown[1];

                }
            }
            yield return new WaitForSeconds(0.05f);//WaitAndnoCountresistencia
            hits = 0;
    }//OnTrigger

    /// <summary>
    /// The timers are set before the first yield. Each of the four hits waits 0.1 s, shows
    /// punchseffects[i] for 0.1 s, then hides it, so a full combo takes about 0.8 s plus 0.5 s
    /// before atacando clears. A hit is skipped if the body is destroyed or invulnerable when its
    /// turn comes.
    /// </summary>
    public IEnumerator Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
        var randanim = 0;
        if (control == true && invuneravel == 0)
        {
            // Parented so the combo object follows the body's forward drift.
            GameObject combo = (GameObject)Instantiate(comboObj, transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        for (var i = 0; i < 4; i++)
        {
            if(destroyed == false && invuneravel == 0)
        {
                speedbody.active = false;
                if (i == 0)
                {
                    yield return new WaitForSeconds(0.1f);
                        punchseffects[i].active = true;

                }
                if(i == 1)
                {
                    yield return new WaitForSeconds(0.1f);

                        punchseffects[i].active = true;
                }
                if(i == 2)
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
            }//if


        }//fpr

        // Restores the body object hidden during the punches and picks a new randomattack from 0
        // to 3.
        speedbody.active = true;
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }//combo
    /// <summary>
    /// Spawns the combo object at the target point and waits four 0.2 s steps, then 0.5 s before
    /// clearing atacando and wait. It clears combotimer at once and does not set inattacktimer.
    /// </summary>
    public IEnumerator Punchs()
        {
        combotimer = 0f;
        var randanim = 0;
         if (control == true && invuneravel == 0)
        {
            GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        for (var i = 0; i < 4; i++)
        {
            yield return new WaitForSeconds(0.2f);
            randanim = Random.Range(0, 4);

        }
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;


    }//punchs
    /// <summary>
    /// The timers are set before the yield. The projectile spawns after the full kiblastcooldown,
    /// and gastoEnergy[1] is paid only when control is on and no invulnerability is running, so an
    /// interrupted blast costs no energy.
    /// </summary>
    public IEnumerator Kiblast()
    {
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true && invuneravel == 0)
        {
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[1];
        }
        randomattack = Random.Range(0, 4);
        wait = 0;
    }//kiblast
    /// <summary>
    /// During the one-second wind-up, clossestenemyTime lets the stick steer and Berserker runs.
    /// Afterwards FEagleKick 0.3 starts the lunge in FixedUpdate, and gastoEnergy[3] is paid only
    /// if the special object spawns.
    /// </summary>
    public IEnumerator Especial()
    {
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        FEagleKick = 0.3f;
        
            if (control == true && invuneravel == 0)
            {
                exCanvas.ExActive();
                FEagleKickObj.active = true; 
                Instantiate(especialObj, target.transform.position, target.transform.rotation);
                energia -= gastoEnergy[3];
            }

        randomattack = Random.Range(0, 4);
        wait = 0;
    }//especial
    /// <summary>
    /// Waits one second, then sets the dash timers, the action lock and Berserker.
    /// </summary>
    public IEnumerator Dash()
    {
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;

    }//dash
    /// <summary>
    /// Ends the dash at once, spawns dashObj, starts the afterPP drift and shows powerPunch on the
    /// animator for 0.5 s before clearing the attack state.
    /// </summary>
    public IEnumerator AttackPunch()
    {
        
        pressed1 = false;
        dashtimer = 0;
        GetComponent<CharacterAnimator>().powerPunch = true;
        if (control == true && invuneravel == 0) Instantiate(dashObj,transform.position, target.transform.rotation);
        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        GetComponent<CharacterAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);

    }
    /// <summary>
    /// Removes this GameObject one second after it starts. Each call schedules its own Destroy.
    /// </summary>
    public IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject); 
   }
    /// <summary>
    /// Spawns groundeffect one second after the hit, unparented, at the body's position at that
    /// moment.
    /// </summary>
    public IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1);
        var effect = (GameObject)Instantiate(groundeffect, transform.position, transform.rotation);

    }

    /// <summary>
    /// Enables TransformationControl and clears chargeRelease on the animator 0.3 s later.
    /// </summary>
    public IEnumerator Transformation()
    {
        GetComponent<TransformationControl>().enabled = true;
        yield return new WaitForSeconds(0.3f);
        GetComponent<CharacterAnimator>().chargeRelease = false;
    }

    /// <summary>
    /// Uses destroymagia set by the sweep in Update. Its BoxCollider is turned off because Destroy
    /// takes effect only at the end of the frame. attack needs at least two slots, and
    /// Random.Range(0, 3) picks point 0, 1 or 2.
    /// </summary>
    public void Reflect()
    {
        reflecttime = reflectcooldown;
        transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
        destroymagia.GetComponent<BoxCollider>().enabled = false;
        Destroy(destroymagia);
        var ramdomreflectpoint = 0;
        ramdomreflectpoint = Random.Range(0, 3);
        GameObject ReflectAttack = (GameObject)Instantiate(attack[1], reflectpoints[ramdomreflectpoint].transform.position, reflectpoints[ramdomreflectpoint].transform.rotation);

    }

    public void Main()
	{
	}
}
