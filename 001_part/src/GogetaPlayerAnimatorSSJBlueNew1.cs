/*
 * Runs a controllable fighter: Update turns button presses into started actions (combo, kiblast,
 * especial, dash, transformation charge, reflect), and FixedUpdate advances those actions, moves
 * and turns the transform, regenerates energia and applies knock-back and falling. Most actions
 * are timers: a positive value means the action is running, FixedUpdate subtracts Time.deltaTime,
 * and the step that sees it below zero clamps it to zero and undoes its effects. Coroutines set
 * the timers and spawn the prefabs, and FixedUpdate copies timers and flags into CharacterAnimator
 * every physics step. OnTriggerEnter applies damage and knock-back by the entering collider's name
 * or tag. Start looks up the scene objects before its first yield, so they are set before the
 * first Update, and it holds control false for two seconds.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class GogetaPlayerAnimatorSSJBlueNew1 : MonoBehaviour {

    /// <summary>
    /// Gates input in Update and most of FixedUpdate; caindo and destroyed force it false.
    /// </summary>
    public bool control;
    /// <summary>
    /// When true it blocks stick movement; stagger, the ends of the kiblast and especial timers,
    /// and the coroutine tails clear it.
    /// </summary>
    public bool atacando;

    /// <summary>
    /// Lowered by one per damaging trigger, raised by two per LifeFruit, and clamped to at most 6
    /// each FixedUpdate; at zero or below the object is destroyed a second later.
    /// </summary>
    public int vida;
    /// <summary>
    /// Kept between 0 and 100; kiblast needs at least 20, especial at least 50, and dashing drains
    /// it while held.
    /// </summary>
    public float energia;
    /// <summary>
    /// Countdown before regeneration restarts; it is reset to 3 only when regeneration actually
    /// starts.
    /// </summary>
    public float delaytocharge;
    public bool charge;

    /// <summary>
    /// Index 1 is the kiblast cost, index 2 the dash drain per second, and index 3 the especial
    /// cost.
    /// </summary>
    public int[] gastoEnergy;

    public Transform Player;
    public Transform myTransform;
    public Animator anim;

    /// <summary>
    /// Seconds of stagger: while positive, Update ignores input, triggers deal no damage, atacando
    /// is cleared and combo drift pauses.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;


    /// <summary>
    /// Reduced by hits; when it goes below zero it refills to resistenciavalue and starts a stagger
    /// of invunecooldown seconds.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    /// <summary>
    /// Counts down after a resistencia refill; only the animator reads it, through timers[6].
    /// </summary>
    public float recomporresisttimer;
    public float resistenciacooldown;

    public float speed;
    public float rotspeed;
    public float dashspeed;

    /// <summary>
    /// Child of Player whose position and rotation place most spawned attacks.
    /// </summary>
    public GameObject target;
    /// <summary>
    /// Its forward is the start direction of both ray fans.
    /// </summary>
    public Transform targetray;
    public float raydist;
    /// <summary>
    /// Locks new actions, stick movement and turning while positive; combo, kiblast and especial
    /// set it to their own duration.
    /// </summary>
    public float inattacktimer;


    /// <summary>
    /// Combo duration; while positive and not staggered the body drifts forward at a third of
    /// speed.
    /// </summary>
    public float combotimer;
    public float combocooldown;
    public GameObject comboObj;

    public float dashtimer;
    public float dashcooldown;
    public GameObject dashObj;
    public GameObject dasheffectobj, dasheffectobj2;

    /// <summary>
    /// Seconds of forward drift at a third of speed after a dash connects.
    /// </summary>
    public float afterPP;
    public float afterPPcooldown;

    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject kiblastObj;

    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;
    public GameObject especialObj2;
    /// <summary>
    /// Element 0 is shown only for the length of Especial.
    /// </summary>
    public GameObject[] especialObjAnim;

    /// <summary>
    /// Knock-back seconds: while positive the body is pushed back at movetobackforce, and when it
    /// drops below zero the animator hit flags are cleared.
    /// </summary>
    public float movetoback;
    /// <summary>
    /// Index 0 is used for punch and kiblast hits, index 1 for an especial hit.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;

    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;

    public float atacipationactiontime;
    public float[] atacipationactioncooldown;

    /// <summary>
    /// Reset to zero at the end of each action; nothing shown reads it.
    /// </summary>
    public int wait;

    /// <summary>
    /// Any nonzero value blocks punch and kiblast damage; only an especial hit sets it back to
    /// zero.
    /// </summary>
    public float scapetimer;
    public float scapecooldown;

    public float jumpbacktimer;
    public float jumpbackcooldown;

    public float slide;
    public float slidecooldown;

    /// <summary>
    /// While positive it forces invuneravel to zero each step and blocks punch and kiblast damage;
    /// dash and especial refill it.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;

    public bool destroyed;

    public GameObject destroyedObj;

    public float dist;
    public float distMax;
    public float distMin;

    public bool pressed;
    public bool pressed1;

    /// <summary>
    /// Rerolled to 0..3 after each action; Random.Range with int arguments excludes the upper
    /// bound.
    /// </summary>
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// 5 degrees about the up axis; the dash fan of 11 rays covers 0 to 50 degrees from targetray
    /// forward.
    /// </summary>
    public Quaternion stepAngle;

    public Vector3 InitialRotaion;
    public Vector3 poss;
    public Vector3 pointtomove;
    public float disttopoint;
    public float rot;

    /// <summary>
    /// Player position and distance sampled on each dash step.
    /// </summary>
    public Vector3 posplayer;
    public float newdist;
    public Vector3 movement;

    public GameObject groundeffect;
    public GameObject[] punchseffects;
    public GameObject speedbody;

    /// <summary>
    /// True while the stick is deflected and movement is allowed; it keeps its last value whenever
    /// the movement gate is closed.
    /// </summary>
    public bool pressionaranalogico;
    /// <summary>
    /// A 0.5 second slide effect after the stick is released; release latches so one release starts
    /// it once.
    /// </summary>
    public float releasetimer;
    public int release;

    public GameObject slideeefect;



    /// <summary>
    /// 0.3 second wind-up after a Dash press; dash movement waits until it reaches zero.
    /// </summary>
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;

    public GameObject morteControll;

    public ExSpeedLines exCanvas;

    /// <summary>
    /// Steering window during a special; Especial and Especial2 set it to 1 second.
    /// </summary>
    public float clossestenemyTime;
    public bool transformado;
    /// <summary>
    /// Set to 10 on transforming and drained at half rate, so the form lasts about 20 seconds.
    /// </summary>
    public float transformTime;

    public bool transformCharging;

    /// <summary>
    /// Charge meter between 0 and 100; filling it and holding Charge one more second transforms.
    /// </summary>
    public float transformEnergia;

    public GameObject TransformEffects;
    public GameObject transformBody;

    /// <summary>
    /// Idle seconds since charging stopped; decay of transformEnergia begins once it passes 10.
    /// </summary>
    public float transformDegreaseDelay;

    public float transformActiveDelay;

    public bool pressed2;

    /// <summary>
    /// Damage latch: a damaging trigger sets it and the same trigger call clears it 0.05 seconds
    /// later, so other triggers in that window deal no damage.
    /// </summary>
    public int hits;

    public LayerMask layermask2;

    public GameObject[] attack;
    public float raydist2;
    /// <summary>
    /// Same 5-degree step; the reflect fan of 20 rays covers 0 to 95 degrees.
    /// </summary>
    public Quaternion stepAngle2;
    public GameObject destroymagia;
    public GameObject effect;
    /// <summary>
    /// Reflect window; while positive reflect is true and the animator's combo timer copy is
    /// zeroed.
    /// </summary>
    public float reflecttime;
    public float reflectcooldown;
    public bool reflect;

    /// <summary>
    /// Left, Right and Front spawn points, chosen at random for the reflected shot.
    /// </summary>
    public GameObject[] reflectpoints;

    public GameObject groundSmokeSlide;

    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Lets at most one rock-crush impact spawn per knock-back; reset when movetoback ends.
    /// </summary>
    public int callrockcrush;



    /// <summary>
    /// Set by a DeadZone trigger; it disables control, lifts the ground pin and plays a fall.
    /// </summary>
    public bool caindo;
    public Vector3 caindoRotation;

    /// <summary>
    /// 0 until chosen, then 1 for a forward fall or 2 for a backward fall; once set it does not
    /// change.
    /// </summary>
    public int caidoDirection;

    /// <summary>
    /// Builds the 5-degree step rotations that both ray fans turn by between rays.
    /// </summary>
    public GogetaPlayerAnimatorSSJBlueNew1() {
        stepAngle = Quaternion.AngleAxis(5, Vector3.up);
        stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
    }

    /// <summary>
    /// Everything before the yield runs before the first Update, so the references the update
    /// methods use are filled here.
    /// </summary>
    public IEnumerator Start() {
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();

        energia = 100;
        delaytocharge = 3;



        Player = GameObject.FindGameObjectWithTag("Player").transform;
        anim = GetComponent<Animator>();

        // Every effect object below is found by child path under the object tagged Player, not
        // under this transform.
        target = Player.transform.Find("target(Player)").gameObject;
        targetray = Player.transform.Find("targetray(Player)").transform;

        dasheffectobj = Player.transform.Find("DashNormal").gameObject;
        dasheffectobj2 = Player.transform.Find("DashNormal2").gameObject;

        destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;


        dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;

        slideeefect = Player.transform.Find("effectslide").gameObject;

        if (speedbody == null)
            speedbody = Player.transform.Find("BodyNormal").gameObject;


        // The array must already hold at least four slots; slots 2 and 3 reuse the PunchR and
        // PunchL objects, so combo steps 3 and 4 show the same effects as steps 1 and 2.
        punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;

        punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;

        punchseffects[0].active = false;
        punchseffects[1].active = false;


        // The array must hold at least three slots, because Reflect picks index 0, 1 or 2.
        reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
        reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
        reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;






        // Starts with full resistencia.
        resistencia = resistenciavalue;

        destroyedObj.active = false;

        dasheffectobj.active = false;
        dasheffectobj2.active = false;

        slideeefect.active = false;

        dashantecipationeffect.active = false;

        TransformEffects.active = false;


        // Holds input off for two seconds at spawn.
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

    public void FixedUpdate() {
        bool alwaysTrue = true;

        // Mirrors the action timers into the animator every step; timers[8] and timers[9] both
        // carry movetoback.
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
        GetComponent<CharacterAnimator>().chargePressionado = transformCharging;

        GetComponent<CharacterAnimator>().transformado = transformado;

        GetComponent<CharacterAnimator>().reflect = reflect;


        // Publishes vida and energia through PlayerPrefs on each physics step.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);



        myTransform = transform;

        // Pins the height to a fixed ground level except while falling.
        if (caindo == false) {
            Vector3 groundedPosition = transform.position;
            groundedPosition.y = -1.53f;
            transform.position = groundedPosition;
        }


        // Zeroing the quaternion's x and z components leaves only yaw, which keeps the body
        // upright whatever turned it.
        int zeroZ = 0;
        Quaternion rotationZ = transform.rotation;
        rotationZ.z = zeroZ;
        transform.rotation = rotationZ;

        int zeroX = 0;
        Quaternion rotationX = transform.rotation;
        rotationX.x = zeroX;
        transform.rotation = rotationX;

        // Falling: a fall with no knock-back running goes forward, and one during knock-back or
        // destruction goes backward.
        if (caindo) {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;


            // Only an undecided fall picks the forward direction here.
            if (movetoback == 0) {
                if (caidoDirection == 0) {
                    caidoDirection = 1;
                }

                if (caidoDirection == 1) {
                    float fallPitch = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);

                    Vector3 fallRotation = transform.eulerAngles;
                    fallRotation.x = fallPitch;
                    transform.eulerAngles = fallRotation;

                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }

            }

            // Comparing destroyed with alwaysTrue is the same as testing destroyed.
            if (movetoback > 0 || destroyed == alwaysTrue) {
                if (caidoDirection == 0) {
                    caidoDirection = 2;
                }


                if (caidoDirection == 2) {
                    // Re-arming movetoback to 1 each step keeps the knock-back block below pushing
                    // backward for the whole fall.
                    movetoback = 1;

                    float backFallPitch = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);


                    Vector3 backFallRotation = transform.eulerAngles;
                    backFallRotation.x = backFallPitch;
                    transform.eulerAngles = backFallRotation;

                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }

            }


        }



        // Start direction of the dash fan; it is rotated in place as the fan sweeps.
        Vector3 rayDirection = targetray.forward;
        RaycastHit hit = new RaycastHit();


        float x = CrossPlatformInputManager.GetAxis("Horizontal");
        float y = CrossPlatformInputManager.GetAxis("Vertical");

        // Stick input scaled by deltaTime and speed; facing uses only its direction, and the
        // animator gets its magnitude.
        movement = new Vector3(x * Time.deltaTime * speed, 0, y * Time.deltaTime * speed);



        // Its especial flag stays true while a kiblast or especial runs.
        clossestenemy closestEnemy = GetComponent<clossestenemy>();



        if (reflecttime > 0) {

            reflecttime -= Time.deltaTime;
            reflect = true;
            GetComponent<CharacterAnimator>().timers[1] = 0;
        }
        // Only a value below zero ends the window; a value of exactly zero leaves reflect as it
        // was.
        if (reflecttime < 0) {
            reflecttime = 0;
            reflect = false;
        }



        PlayerPrefs.SetFloat("TransformEnergia", transformEnergia);


        // Regeneration: after the 3 second delay energia rises 7.5 per second, so going from 20 to
        // 100 takes 3 + 80 / 7.5 ≈ 13.7 seconds.
        if (charge == false && energia < 100) {
            delaytocharge -= Time.deltaTime;
            if (delaytocharge < 0) {
                charge = true;
                delaytocharge = 3;
            }
        }
        if (charge == true)
            energia += Time.deltaTime * 15 / 2;

        // Refilling past 100 stops regeneration until energia drops and the delay runs again.
        if (energia > 100) {
            charge = false;
            energia = 100;
        }
        // Running out of energia also releases a held dash.
        if (energia < 0) {
            energia = 0;
            pressed1 = false;
        }

        // While vida stays at zero or below, a destroy coroutine starts each step; the first to
        // finish destroys the object a second later.
        if (vida <= 0) {
            StartCoroutine(MenosVida());
            destroyed = true;
        }
        if (vida >= 6)
            vida = 6;



        // A destroyed body drifts backward and shows destroyedObj until it is removed.
        if (destroyed) {
            control = false;


            destroyedObj.active = true;


            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);


        }


        if (destroyed == false) {

            dist = Vector3.Distance(myTransform.position, Player.position);

            // Example: resistenciavalue 6, a punch takes 4 leaving 2, a second punch leaves -2, so
            // it refills to 6 and a stagger of invunecooldown seconds starts.
            if (resistencia < 0) {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;

            }

            if (recomporresisttimer > 0) {
                recomporresisttimer -= Time.deltaTime;
            }
            if (recomporresisttimer < 0) {
                recomporresisttimer = 0;

            }

            if (invuneravel > 0) {

                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0) {

                invuneravel = 0;

            }

            if (afterPP > 0) {
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }
            if (afterPP < 0)
                afterPP = 0;



            if (control) {




                // Keeps transformEnergia within 0..100, so after a step that overshoots the next
                // step reads exactly 100, which the transform check below needs.
                if (transformEnergia > 100)
                    transformEnergia = 100;
                if (transformEnergia < 0)
                    transformEnergia = 0;


                // Transforms only when the meter is exactly 100 and Charge has been held for more
                // than one further second; letting go resets that second.
                if (transformado == false) {
                    if (transformCharging == true) {
                        if (transformEnergia == 100) {
                            transformActiveDelay += Time.deltaTime;
                            if (transformActiveDelay > 1) {
                                GetComponent<CharacterAnimator>().chargeRelease = true;
                                transformado = true;
                                transformTime = 10;
                                StartCoroutine(Transformation());
                            }
                        }
                    }
                    else
                        transformActiveDelay = 0;
                }



                // Charging adds 30 per second, so an empty meter fills in about 3.3 seconds, and
                // the full transform takes about 4.3 seconds.
                if (transformado == false && transformCharging == true) {

                    transformEnergia += Time.deltaTime * 30;
                    transformDegreaseDelay = 0;

                    TransformEffects.active = true;

                }

                // Not charging: after 10 idle seconds the delay stays pinned at 10 and the meter
                // drains 15 per second until empty.
                if (transformado == false && transformCharging == false) {

                    TransformEffects.active = false;
                    if (transformEnergia > 0) {
                        transformDegreaseDelay += Time.deltaTime;
                        if (transformDegreaseDelay > 10) {
                            transformDegreaseDelay = 10;
                            transformEnergia -= Time.deltaTime * 15;
                        }
                    }
                }


                if (transformado == false)
                    if (transformEnergia > 100)
                        transformEnergia = 100;




                if (transformado == false)
                    dasheffectobj2.active = false;






                // While transformed the meter drains 5 per second, so 100 empties over the same 20
                // seconds as transformTime.
                if (transformado == true) {
                    transformTime -= Time.deltaTime / 2;
                    TransformEffects.active = false;
                    transformEnergia -= Time.deltaTime * 5;

                }

                // Expiry returns to normal form with an empty meter and a fresh decay delay.
                if (transformTime < 0) {
                    transformTime = 0;
                    transformEnergia = 0;
                    transformTime = 0;
                    transformDegreaseDelay = 0;
                    transformado = false;
                }



                if (inattacktimer > 0) inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0) inattacktimer = 0;



                // Drift and countdown both pause while staggered, so a stagger lengthens the
                // combo.
                if (invuneravel == 0 && combotimer > 0) {
                    transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                    combotimer -= Time.deltaTime;
                }
                if (combotimer < 0) combotimer = 0;


                // During a kiblast the stick steers the facing even though movement is locked.
                if (kiblasttimer > 0) {
                    if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);


                    kiblasttimer -= Time.deltaTime;


                    closestEnemy.especial = true;


                }
                if (kiblasttimer < 0) {
                    atacando = false;
                    kiblasttimer = 0;

                    closestEnemy.especial = false;
                }

                if (dashantecipationtimer > 0) {
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = true;
                }
                if (dashantecipationtimer < 0) {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.active = false;
                }


                // Dash: it needs the held button, a running dashtimer and a finished wind-up, and
                // drains gastoEnergy[2] per second while keeping Berserker full.
                if (invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0) {
                    energia -= Time.deltaTime * gastoEnergy[2];
                    Berserker = Berserkercooldown;


                    if (transformado == false)
                        dasheffectobj.active = true;
                    else
                        dasheffectobj2.active = true;

                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);


                    int solt = 0;

                    posplayer = Player.position;

                    newdist = Vector3.Distance(transform.position, posplayer);

                    // Sweeps 11 rays; solt makes only the first hit start AttackPunch, and
                    // AttackPunch ends the dash by zeroing dashtimer and pressed1.
                    for (int i = 0; i < 11; i++) {
                        Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
                        if (solt == 0 && Physics.Raycast(targetray.position, rayDirection, out hit, raydist, layermask)) {

                            StartCoroutine(AttackPunch());
                            solt = 1;
                        }

                        rayDirection = stepAngle * rayDirection;
                    }
                }

                // Setting dashtimer below zero sends the dash through the reset block below on
                // this same step, which turns off its effects and Berserker.
                // It waits while a special runs, which keeps its Berserker.
                if (pressed1 == false && especialtimer == 0)
                    dashtimer = -0.1f;

                // Dash cleanup: hides whichever trail matches the current form and drops
                // Berserker.
                if (dashtimer < 0) {
                    Berserker = 0;

                    if (transformado == false)
                        dasheffectobj.active = false;
                    else
                        dasheffectobj2.active = false;

                    wait = 0;
                    dashtimer = 0;
                }

                if (especialtimer > 0) {

                    if (clossestenemyTime < 0)
                        clossestenemyTime = 0;

                    // During the first second of a special the stick can still turn the body.
                    if (clossestenemyTime > 0) {
                        clossestenemyTime -= Time.deltaTime;
                        if (movement != Vector3.zero)
                            transform.rotation = Quaternion.LookRotation(movement);
                    }

                    especialtimer -= Time.deltaTime;


                    closestEnemy.especial = true;
                }
                if (especialtimer < 0) {
                    atacando = false;
                    especialtimer = 0;

                    closestEnemy.especial = false;
                }

                // Because this zeroes invuneravel every step, a stagger started during a dash or
                // special is cancelled at once.
                if (Berserker > 0) {

                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker < 0)
                    Berserker = 0;




                // Backward movement at normal speed while jumpbacktimer runs.
                if (jumpbacktimer > 0) {
                    jumpbacktimer -= Time.deltaTime;

                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;








                // A held kiblast is released once energia drops below 20, which stops automatic
                // refiring.
                if (energia < 20)
                    if (pressed == true)
                        pressed = false;


            }
        }



        // Knock-back runs outside the control gate, so it also works while falling, staggered or
        // destroyed.
        if (movetoback > 0) {
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        // The step on which knock-back ends clears the animator hit flags and re-arms the
        // rock-crush spawn.
        if (movetoback < 0) {
            movetoback = 0;
            GetComponent<CharacterAnimator>().hit = false;
            GetComponent<CharacterAnimator>().hit1 = false;
            GetComponent<CharacterAnimator>().hitImpact = false;
            callrockcrush = 0;
        }

        // Spawns one impact, parented to this body, in the last 0.1 seconds of a knock-back that
        // happens during a stagger.
        if (callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f) {
            callrockcrush += 1;
            GameObject optr = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
            optr.transform.parent = transform;
        }


        // Stick movement always goes along the current forward; the facing comes from the turn at
        // the end of this method.
        if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0 && !transformCharging)
            if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0) {
                pressionaranalogico = true;
                release = 0;
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
            }
            else
                pressionaranalogico = false;


        // The first step after the stick goes idle starts the 0.5 second slide; release stays 1
        // until the stick moves again.
        if (release == 0 && pressionaranalogico == false) {
            releasetimer = 0.5f;
            release = 1;
        }


        // The slide countdown and effect pause while an attack lock runs.
        if (inattacktimer == 0 && releasetimer > 0) {
            slideeefect.active = true;
            releasetimer -= Time.deltaTime;
        }
        if (releasetimer < 0) {
            slideeefect.active = false;
            releasetimer = 0;
        }







        // Faces the stick direction whenever movement and turning are allowed.
        if (control && !destroyed && invuneravel == 0 && inattacktimer == 0) {
            if (movement != Vector3.zero)
                transform.rotation = Quaternion.LookRotation(movement);
        }


    }

    public void Update() {

        // Start direction of the reflect fan used by Attack.
        Vector3 rayDirection = targetray.forward;
        RaycastHit hit = new RaycastHit();



        // Releases are read outside the control gate so a button let go during a stagger still
        // clears its flag.
        if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
            pressed = false;
        // Setting dashtimer below zero routes the dash through FixedUpdate's reset block.
        if (CrossPlatformInputManager.GetButtonUp("Dash")) {
            dashtimer = -0.1f;
            pressed1 = false;
        }
        if (control && !destroyed && invuneravel == 0) {

            if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
                pressed = false;
            if (CrossPlatformInputManager.GetButtonUp("Charge")) {
                transformCharging = false;
                pressed2 = false;
            }


            if (invuneravel == 0) {


                // A Dash press arms the dash and starts the 0.3 second wind-up.
                if (transformCharging == false)
                    if (CrossPlatformInputManager.GetButtonDown("Dash")) {
                        pressed1 = true;
                        dashantecipationtimer = 0.3f;
                    }



                // The else belongs to the inner button check: when idle and Dash is not held,
                // pressed1 is cleared.
                if (dashtimer == 0 && inattacktimer == 0 && energia > 0 && transformCharging == false)
                    if (CrossPlatformInputManager.GetButton("Dash"))
                        dashtimer = dashcooldown;
                    else
                        pressed1 = false;



                // Attack first sweeps 20 rays; the first object hit on layermask2 is reflected, at
                // most once per call.
                if (combotimer == 0)
                    if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")) {
                        int solt = 0;

                        for (int i = 0; i < 20; i++) {
                            Debug.DrawRay(targetray.position, rayDirection * raydist2, Color.green);
                            if (solt == 0 && Physics.Raycast(targetray.position, rayDirection, out hit, raydist2, layermask2)) {
                                destroymagia = hit.transform.gameObject;
                                Reflect();
                                solt = 1;
                            }

                            rayDirection = stepAngle2 * rayDirection;
                        }
                    }



                // This runs after the fan, so a reflect started in the same frame sets reflecttime
                // and blocks the combo.
                if (reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0 && transformCharging == false)
                    if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")) {
                        StartCoroutine(Combo());
                    }


                // While Kiblast is held, a new shot starts whenever the previous one's timers
                // reach zero and energia is at least 20.
                if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20 && transformCharging == false)
                    if (CrossPlatformInputManager.GetButton("Kiblast")) {
                        charge = false;
                        pressed = true;
                        StartCoroutine(Kiblast());
                    }




                // The current form decides which special runs; both need 50 energia.
                if (dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && energia >= 50 && transformCharging == false)
                    if (CrossPlatformInputManager.GetButtonDown("Especial")) {
                        charge = false;
                        if (transformado == false)
                            StartCoroutine(Especial());
                        else
                            StartCoroutine(Especial2());
                    }


                // Charging needs a fresh Charge press while idle to latch pressed2, then holding
                // Charge sets transformCharging; releasing it clears both.
                if (transformado == false)
                    if (dashtimer == 0 && invuneravel == 0 && inattacktimer == 0)
                        if (CrossPlatformInputManager.GetButtonDown("Charge"))
                            pressed2 = true;


                if (transformado == false)
                    if (dashtimer == 0)
                        if (pressed2)
                            if (CrossPlatformInputManager.GetButton("Charge")) {

                                transformCharging = true;

                            }




                // Debug.Break pauses the editor.
                if (CrossPlatformInputManager.GetButtonDown("Pause")) {
                    Debug.Break();
                }




            }
        }




    }

    /// <summary>
    /// Runs as a coroutine so the hits latch can clear after a short wait.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger) {

        // A DeadZone starts the fall and destroys the object a second later.
        if (colliderTrigger.gameObject.tag == "DeadZone") {
            StartCoroutine(MenosVida());
            caindo = true;
        }



        // The 6 cap on vida applies on the next FixedUpdate.
        if (hits == 0)
            if (colliderTrigger.gameObject.name == "LifeFruit")
                vida += 2;


        // No damage lands during a stagger; punch and kiblast hits are also blocked by Berserker
        // and scapetimer.
        if (invuneravel == 0) {

            if (Berserker == 0 && scapetimer == 0 && hits == 0) {
                if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy") {
                    control = false;


                    combotimer = 0;

                    // The ground effect test uses resistencia before this hit is subtracted.
                    if (resistencia <= 0)
                        StartCoroutine(Groundeffect());


                    vida--;
                    hits++;
                    transformCharging = false;
                    pressed2 = false;



                    GetComponent<CharacterAnimator>().hit1 = true;
                    // The call ends with control true.
                    control = true;



                    // A punch takes 4 resistencia, so it reaches a stagger sooner than a kiblast
                    // hit, which takes 1.
                    resistencia -= 4;

                    movetoback = movetobackcooldown[0];


                    Instantiate(groundSmokeSlide, transform.position, transform.rotation);
                }
            }


            if (Berserker == 0 && scapetimer == 0 && hits == 0) {
                if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy") {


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
            }

            // An especial hit ignores Berserker and scapetimer and cancels every running action
            // and flag.
            if (hits == 0)
                if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy") {

                    dashtimer = 0;
                    combotimer = 0;
                    especialtimer = 0;
                    kiblasttimer = 0;
                    scapetimer = 0;
                    pressed = false;
                    pressed1 = false;

                    if (transformado == false)
                        dasheffectobj.active = false;
                    else
                        dasheffectobj2.active = false;

                    transformCharging = false;
                    pressed2 = false;

                    Berserker = 0;

                    // Unlike the other hits, the ground effect here plays when resistencia is
                    // still positive.
                    if (resistencia > 0)
                        StartCoroutine(Groundeffect());

                    resistencia -= 4;
                    vida--;
                    hits++;






                    GetComponent<CharacterAnimator>().hitImpact = true;
                    movetoback = movetobackcooldown[1];

                }
        }



        // Clears the damage latch 0.05 seconds after a hit.
        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }


    /// <summary>
    /// Locks the combo and other actions for combocooldown, then shows each punch effect for 0.1
    /// seconds after a 0.1 second lead-in, about 0.8 seconds for all four.
    /// </summary>
    public IEnumerator Combo() {
        combotimer = combocooldown;

        inattacktimer = combotimer;

        int randanim = 0;



        // The combo prefab spawns at this body, facing along target, and stays parented to it.
        if (control && invuneravel == 0) {
            GameObject combo = Instantiate(comboObj, transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }

        for (int i = 0; i < 4; i++) {

            // Steps that come while destroyed or staggered are skipped with no wait, so the
            // sequence can end early.
            if (!destroyed && invuneravel == 0) {
                speedbody.active = false;
                if (i == 0) {
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[i].active = true;

                }
                if (i == 1) {
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[i].active = true;



                }
                if (i == 2) {
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[i].active = true;

                }
                if (i == 3) {
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[i].active = true;


                }


                yield return new WaitForSeconds(0.1f);
                punchseffects[i].active = false;
                Debug.Log(randanim);
            }
        }
        // Shows the normal body again, then waits half a second before clearing atacando.
        speedbody.active = true;
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// Spawns the combo prefab at target, then waits 0.8 seconds and half a second more before
    /// clearing atacando.
    /// </summary>
    public IEnumerator Punchs() {
        combotimer = 0;

        int randanim = 0;


        if (control && invuneravel == 0) {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }

        for (int i = 0; i < 4; i++) {

            yield return new WaitForSeconds(0.2f);
            randanim = Random.Range(0, 4);
        }

        randomattack = Random.Range(0, 4);

        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// The shot fires only after the full kiblastcooldown wait; energia is charged only if it
    /// fires, so a shot cancelled by a stagger or lost control costs nothing.
    /// </summary>
    public IEnumerator Kiblast() {
        kiblasttimer = kiblastcooldown;

        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);

        if (control && invuneravel == 0) {


            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[1];

        }




        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Covers the special with Berserker, fires after a 0.5 second wind-up if still in control, and
    /// hides the wind-up object after 3 more seconds; its timers run 2 seconds longer than
    /// especialcooldown.
    /// </summary>
    public IEnumerator Especial() {



        clossestenemyTime = 1;
        especialObjAnim[0].active = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown + 2;

        inattacktimer = especialcooldown + 2;


        yield return new WaitForSeconds(0.5f);

        if (control && invuneravel == 0) {

            exCanvas.ExActive();


            Instantiate(especialObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[3];
        }



        yield return new WaitForSeconds(3);

        randomattack = Random.Range(0, 4);
        especialObjAnim[0].active = false;
        wait = 0;

    }


    /// <summary>
    /// The transformed special has a 0.3 second wind-up, spawns especialObj2, and costs the same as
    /// Especial.
    /// </summary>
    public IEnumerator Especial2() {



        clossestenemyTime = 1;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;

        inattacktimer = especialcooldown;


        yield return new WaitForSeconds(0.3f);

        if (control && invuneravel == 0) {
            exCanvas.ExActive();


            Instantiate(especialObj2, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[3];
        }



        yield return new WaitForSeconds(2);
        randomattack = Random.Range(0, 4);
        wait = 0;

    }

    /// <summary>
    /// After one second it starts a dash with Berserker and locks actions for dashcooldown.
    /// </summary>
    public IEnumerator Dash() {
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;

        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Ends the dash at once, holds the animator's powerPunch flag for half a second, and starts
    /// the afterPP drift.
    /// </summary>
    public IEnumerator AttackPunch() {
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

        if (transformado == false)
            dasheffectobj.active = false;
        else
            dasheffectobj2.active = false;

        randomattack = Random.Range(0, 4);



    }



    /// <summary>
    /// Destroys this object one second after it starts.
    /// </summary>
    public IEnumerator MenosVida() {


        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }

    /// <summary>
    /// Spawns the ground effect a second later at the position held then.
    /// </summary>
    public IEnumerator Groundeffect() {

        yield return new WaitForSeconds(1);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }


    /// <summary>
    /// Enables TransformationControl and clears chargeRelease, set by FixedUpdate, after 0.3
    /// seconds.
    /// </summary>
    public IEnumerator Transformation() {


        GetComponent<TransformationControl>().enabled = true;

        yield return new WaitForSeconds(0.3f);
        GetComponent<CharacterAnimator>().chargeRelease = false;


    }

    /// <summary>
    /// Turns to face against the hit object's forward and destroys it; its collider is disabled
    /// first because Destroy only takes effect at the end of the frame. It also starts the reflect
    /// window and spawns attack[1] at a random reflect point.
    /// </summary>
    public void Reflect() {
        reflecttime = reflectcooldown;
        transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
        destroymagia.GetComponent<BoxCollider>().enabled = false;
        Destroy(destroymagia);
        int index = Random.Range(0, 3);
        Instantiate(attack[1], reflectpoints[index].transform.position, reflectpoints[index].transform.rotation);

    }
}
