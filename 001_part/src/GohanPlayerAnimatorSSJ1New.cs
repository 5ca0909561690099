/*
 * Runs a player fighter in Unity. Update reads the buttons and starts actions: dash, punch combo,
 * ki blast, special, transformation charge and projectile reflection. FixedUpdate counts down the
 * shared timers, moves and turns the body, regenerates energy, and handles knockback, falling and
 * defeat. Most actions coordinate through float timers: each is set to a cooldown, lowered every
 * physics step and clamped to exactly zero, and other actions start only when the timers they
 * check equal zero. Coroutines set those timers, wait, then spawn prefabs and spend energy.
 * OnTriggerEnter applies damage from enemy objects identified by name, and every step the state is
 * mirrored into a CharacterAnimator on the same object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class GohanPlayerAnimatorSSJ1New : MonoBehaviour {
    public bool control;
    public bool atacando;
    public int vida;
    public float energia;
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Per-second or per-use energy costs, read at index 1 (ki blast, per shot), 2 (dash, per
    /// second) and 3 (either special, per cast), so the array needs at least four entries.
    /// </summary>
    public int[] gastoEnergy;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Seconds of stagger after the resistance bar breaks; while above zero most actions are gated
    /// off, because they require this to be exactly 0.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Counts down on hits (4 for a punch or special, 1 for a ki blast) and is refilled from
    /// resistenciavalue once it goes below zero. Example: with resistenciavalue 10, three punches
    /// give 6, 2, then -2, which triggers the refill and the stagger.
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
    public GameObject[] especialObjAnim;
    public float movetoback;
    /// <summary>
    /// Knockback durations: index 0 for punch and ki blast hits, index 1 for special hits.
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
    /// <summary>
    /// Seconds of hit immunity: while above zero, punches and ki blasts are ignored in
    /// OnTriggerEnter and any stagger is cancelled.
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
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// A 5 degree turn about the vertical axis, applied repeatedly to fan the dash raycasts across
    /// 0 to 50 degrees.
    /// </summary>
    public Quaternion stepAngle;
    public Vector3 InitialRotaion;
    public Vector3 poss;
    public Vector3 pointtomove;
    public float disttopoint;
    public float rot;
    public Vector3 posplayer;
    public float newdist;
    public Vector3 movement;
    public GameObject groundeffect;
    /// <summary>
    /// Needs four slots before Start runs, since Start writes into it by index; slots 2 and 3
    /// receive the same objects as 0 and 1.
    /// </summary>
    public GameObject[] punchseffects;
    public GameObject speedbody;
    public bool pressionaranalogico;
    public float releasetimer;
    public int release;
    public GameObject slideeefect;
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;
    public GameObject morteControll;
    public ExSpeedLines exCanvas;
    public float clossestenemyTime;
    public bool transformado;
    public float transformTime;
    public bool transformCharging;
    public float transformEnergia;
    public GameObject TransformEffects;
    public GameObject transformBody;
    public float transformDegreaseDelay;
    public float transformActiveDelay;
    public bool pressed2;
    /// <summary>
    /// Debounce counter: after a hit lands it is 1, blocking further damage until the trigger
    /// coroutine resets it 0.05 seconds later.
    /// </summary>
    public int hits;
    public LayerMask layermask2;
    public GameObject[] attack;
    public float raydist2;
    public Quaternion stepAngle2;
    public GameObject destroymagia;
    public GameObject effect;
    public float reflecttime;
    public float reflectcooldown;
    public bool reflect;
    /// <summary>
    /// Three spawn points for reflected attacks, filled by index in Start, so the array must
    /// already hold three slots.
    /// </summary>
    public GameObject[] reflectpoints;
    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Limits the rock crush effect to one spawn per knockback; reset when the knockback ends.
    /// </summary>
    public int callrockcrush;
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// Fall direction chosen once per fall: 0 means not chosen yet, 1 tilts and slides forward, 2
    /// tilts and slides backward.
    /// </summary>
    public int caidoDirection;
    /// <summary>
    /// Both ray fans step by 5 degrees; the dash fan of 11 rays spans 50 degrees and the reflect
    /// fan of 20 rays spans 95 degrees.
    /// </summary>
    public GohanPlayerAnimatorSSJ1New() {
        stepAngle = Quaternion.AngleAxis(5, Vector3.up);
        stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
    }
    /// <summary>
    /// Looks up effect and marker objects under the Player-tagged object and hides the effects, all
    /// before its first yield, so the lookups are done before the first Update. It then withholds
    /// control for two seconds.
    /// </summary>
    public virtual IEnumerator Start() {
        // Find throws if ExCanvas is absent, because the result is dereferenced at once.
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
        if (speedbody == null) speedbody = Player.transform.Find("BodyNormal").gameObject;
        punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
        // Only the first two punch effects are hidden here; slots 2 and 3 point to these same two
        // objects.
        punchseffects[0].active = false;
        punchseffects[1].active = false;
        reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
        reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
        reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;
        // Starts with a full resistance bar.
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
    /// Physics-step driver. It mirrors state to the animator, keeps the body upright at a fixed
    /// height, runs falling and defeat, and regenerates energy. It then ticks the action timers and
    /// applies the movement each one implies. Much of the work only happens while control is true
    /// and the character is not destroyed.
    /// </summary>
    public virtual void FixedUpdate() {
        bool ovj = true;
        // These values are written before this step changes the timers, so the animator sees the
        // previous step's state. Slots 8 and 9 both carry movetoback.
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
        // Saved on every physics step so other code can read the current values through
        // PlayerPrefs.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);
        myTransform = transform;
        if (!caindo) {
            // Holds the body at a fixed height except while falling, when the fall code below
            // moves it freely.
            transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
        }
        // Zeroes the quaternion's x and z components to remove pitch and roll. The falling tilt
        // below is then reapplied, starting from this cleared rotation.
        Quaternion rotZ = transform.rotation;
        rotZ.z = 0;
        transform.rotation = rotZ;
        Quaternion rotX = transform.rotation;
        rotX.x = 0;
        transform.rotation = rotX;
        // Falling takes away control for good, since control is only set back to true in Start.
        if (caindo) {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            // With no knockback running, the fall goes forward (direction 1). Once a direction is
            // chosen it sticks, so the other branch can no longer take over.
            if (movetoback == 0) {
                if (caidoDirection == 0) caidoDirection = 1;
                if (caidoDirection == 1) {
                    float x1 = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    transform.eulerAngles = new Vector3(x1, transform.eulerAngles.y, transform.eulerAngles.z);
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }
            if (movetoback > 0 || destroyed == ovj) {
                if (caidoDirection == 0) caidoDirection = 2;
                if (caidoDirection == 2) {
                    // Holding movetoback at 1 keeps the knockback block near the end of this
                    // method pushing the body backward for the whole fall.
                    movetoback = 1;
                    float x2 = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    transform.eulerAngles = new Vector3(x2, transform.eulerAngles.y, transform.eulerAngles.z);
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }
        Vector3 forward = targetray.forward;
        RaycastHit hit;
        float x = CrossPlatformInputManager.GetAxis("Horizontal");
        float y = CrossPlatformInputManager.GetAxis("Vertical");
        // Stick input scaled by speed and frame time. Rotation code uses it only as a direction,
        // through LookRotation in world axes.
        movement = new Vector3(x * Time.deltaTime * speed, 0, y * Time.deltaTime * speed);
        clossestenemy clossest = GetComponent<clossestenemy>();
        if (reflecttime > 0) {
            reflecttime -= Time.deltaTime;
            reflect = true;
            // While a reflect is active, the animator's combo slot is forced to 0, overriding the
            // value mirrored above.
            GetComponent<CharacterAnimator>().timers[1] = 0;
        }
        if (reflecttime < 0) {
            reflecttime = 0;
            reflect = false;
        }
        PlayerPrefs.SetFloat("TransformEnergia", transformEnergia);
        // Regeneration waits 3 seconds after charging stops, then refills at 7.5 per second (15 /
        // 2) until full. Example: from 40 energy, 3 seconds of delay plus 60 / 7.5 = 8 seconds of
        // refill.
        if (charge == false && energia < 100) {
            delaytocharge -= Time.deltaTime;
            if (delaytocharge < 0) {
                charge = true;
                delaytocharge = 3;
            }
        }
        // Ki blast and special inputs set charge to false. This pauses refilling and restarts the
        // 3 second wait, because delaytocharge was already reset to 3 when charging began.
        if (charge) energia += Time.deltaTime * 15 / 2;
        if (energia > 100) {
            charge = false;
            energia = 100;
        }
        if (energia < 0) {
            energia = 0;
            // Running out of energy also releases the dash.
            pressed1 = false;
        }
        if (vida <= 0) {
            // MenosVida destroys this object one second later; in the meantime, destroyed turns
            // off control and the body is pushed backward.
            StartCoroutine(MenosVida());
            destroyed = true;
        }
        // Caps the counter at 6; a LifeFruit adds 2 up to this cap.
        if (vida >= 6) vida = 6;
        if (destroyed == true) {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if (destroyed == false) {
            dist = Vector3.Distance(myTransform.position, Player.position);
            // The check is strictly below zero, so a bar sitting at exactly 0 does not break yet.
            if (resistencia < 0) {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            // Counts down the recovery period and clamps it at zero. The animator reads it through
            // timers[6].
            if (recomporresisttimer > 0) recomporresisttimer -= Time.deltaTime;
            if (recomporresisttimer < 0) recomporresisttimer = 0;
            // While staggered, the attacking flag is kept cleared.
            if (invuneravel > 0) {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0) invuneravel = 0;
            // Forward slide after a power punch, at a third of walking speed, for afterPPcooldown
            // seconds.
            if (afterPP > 0) {
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }
            if (afterPP < 0) afterPP = 0;
            if (control == true) {
                // The transformation gauge is clamped before the checks below. The increment
                // further down can push it past 100 within a step, and the clamp further down
                // brings it back, so the equality test here works on the next step.
                if (transformEnergia > 100) transformEnergia = 100;
                if (transformEnergia < 0) transformEnergia = 0;
                if (!transformado) {
                    if (transformCharging) {
                        // The gauge must stay full while Charge is held for more than 1 second
                        // before the transformation fires. Example: from 0 at 30 per second, about
                        // 3.3 seconds to fill, plus the 1 second hold.
                        if (transformEnergia == 100) {
                            transformActiveDelay += Time.deltaTime;
                            if (transformActiveDelay > 1) {
                                GetComponent<CharacterAnimator>().chargeRelease = true;
                                transformado = true;
                                // Transformed time runs down at half speed, so 10 units last 20
                                // seconds of play.
                                transformTime = 10;
                                StartCoroutine(Transformation());
                            }
                        }
                    }
                    else {
                        // Letting go of Charge restarts the one second hold.
                        transformActiveDelay = 0;
                    }
                }
                if (!transformado) {
                    if (transformCharging) {
                        transformEnergia += Time.deltaTime * 30;
                        transformDegreaseDelay = 0;
                        TransformEffects.active = true;
                    }
                }
                if (!transformado) {
                    if (!transformCharging) {
                        TransformEffects.active = false;
                        // With Charge released, the gauge stays put for 10 seconds. After that the
                        // delay saturates at 10 and the gauge drains at 15 per second until
                        // charging starts again.
                        if (transformEnergia > 0) {
                            transformDegreaseDelay += Time.deltaTime;
                            if (transformDegreaseDelay > 10) {
                                transformDegreaseDelay = 10;
                                transformEnergia -= Time.deltaTime * 15;
                            }
                        }
                    }
                }
                if (!transformado) if (transformEnergia > 100) transformEnergia = 100;
                if (!transformado) dasheffectobj2.active = false;
                if (transformado) {
                    // While transformed, the gauge drains at 5 per second, reaching the zero clamp
                    // from 100 in 20 seconds, the same time transformTime lasts.
                    transformTime -= Time.deltaTime / 2;
                    TransformEffects.active = false;
                    transformEnergia -= Time.deltaTime * 5;
                }
                // The transformation ends when transformTime runs out, and the gauge is emptied so
                // it must be charged again.
                if (transformTime < 0) {
                    transformTime = 0;
                    transformEnergia = 0;
                    transformTime = 0;
                    transformDegreaseDelay = 0;
                    transformado = false;
                }
                if (inattacktimer > 0) inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0) inattacktimer = 0;
                // The combo drifts the body forward only while not staggered; the combo timer
                // freezes during a stagger.
                if (invuneravel == 0) {
                    if (combotimer > 0) {
                        transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                        combotimer -= Time.deltaTime;
                    }
                }
                if (combotimer < 0) combotimer = 0;
                // During a ki blast the body can still be turned with the stick. The clossestenemy
                // component is told a special action is running.
                if (kiblasttimer > 0) {
                    if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer -= Time.deltaTime;
                    clossest.especial = true;
                }
                if (kiblasttimer < 0) {
                    atacando = false;
                    kiblasttimer = 0;
                    clossest.especial = false;
                }
                // The anticipation period shows its effect and, while nonzero, blocks dash
                // movement and walking.
                if (dashantecipationtimer > 0) {
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = true;
                }
                if (dashantecipationtimer < 0) {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.active = false;
                }
                if (invuneravel == 0) {
                    // The dash moves only when Dash is held, the dash timer is running and the 0.3
                    // second anticipation is over. It costs gastoEnergy[2] per second and keeps
                    // Berserker topped up.
                    if (pressed1) {
                        if (dashtimer > 0) {
                            if (dashantecipationtimer == 0) {
                                energia -= Time.deltaTime * gastoEnergy[2];
                                Berserker = Berserkercooldown;
                                if (!transformado) dasheffectobj.active = true;
                                else dasheffectobj2.active = true;
                                transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                                int punched = 0;
                                posplayer = Player.position;
                                newdist = Vector3.Distance(transform.position, posplayer);
                                // Casts 11 rays fanned by stepAngle. The first ray to hit the
                                // layermask starts a power punch, and the punched flag stops
                                // further punches in this step. AttackPunch runs up to its first
                                // yield right away and clears pressed1, so the dash-release logic
                                // below ends the dash in this same step.
                                for (int ray = 0; ray < 11; ray++) {
                                    Debug.DrawRay(targetray.position, forward * raydist, Color.green);
                                    if (punched == 0 && Physics.Raycast(targetray.position, forward, out hit, raydist, layermask)) {
                                        StartCoroutine(AttackPunch());
                                        punched = 1;
                                    }
                                    forward = stepAngle * forward;
                                }
                            }
                        }
                    }
                }
                // Dash timers are reset through a negative sentinel, so the cleanup just below
                // runs even when the dash was never active.
                // It waits while a special runs, which keeps its Berserker.
                if (!pressed1 && especialtimer == 0) dashtimer = -0.1f;
                if (dashtimer < 0) {
                    Berserker = 0;
                    if (!transformado) dasheffectobj.active = false;
                    else dasheffectobj2.active = false;
                    wait = 0;
                    dashtimer = 0;
                }
                // During a special, the body can be steered with the stick for the first
                // clossestenemyTime second, set to 1 by Especial and Especial2.
                if (especialtimer > 0) {
                    if (clossestenemyTime <= 0) clossestenemyTime = 0;
                    if (clossestenemyTime > 0) {
                        clossestenemyTime -= Time.deltaTime;
                        if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
                    }
                    especialtimer -= Time.deltaTime;
                    clossest.especial = true;
                }
                if (especialtimer < 0) {
                    atacando = false;
                    especialtimer = 0;
                    clossest.especial = false;
                }
                // Berserker cancels any stagger each step, so a dash or special cannot be broken
                // by the resistance bar.
                if (Berserker > 0) {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker <= 0) Berserker = 0;
                if (jumpbacktimer > 0) {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (jumpbacktimer <= 0) jumpbacktimer = 0;
                // Below the ki blast cost of 20, a held Kiblast button is released.
                if (energia < 20) if (pressed == true) pressed = false;
            }
        }
        // Knockback runs regardless of control, pushing backward at movetobackforce for the
        // duration set by the hit.
        if (movetoback > 0) {
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        // When knockback ends, the animator hit flags are cleared and a later knockback may spawn
        // a rock crush again.
        if (movetoback < 0) {
            movetoback = 0;
            GetComponent<CharacterAnimator>().hit = false;
            GetComponent<CharacterAnimator>().hit1 = false;
            GetComponent<CharacterAnimator>().hitImpact = false;
            callrockcrush = 0;
        }
        // Spawns the rock crush once, while staggered, in the last 0.1 seconds of a knockback. The
        // effect is parented so it follows the body.
        if (callrockcrush == 0) {
            if (invuneravel > 0) {
                if (movetoback > 0) {
                    if (movetoback < 0.1f) {
                        callrockcrush += 1;
                        GameObject rock = GameObject.Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
                        rock.transform.parent = transform;
                    }
                }
            }
        }
        // Walking runs only when no action, stagger, anticipation or charge blocks it. The body
        // moves along its own facing, which the last block of this method turns toward the stick.
        if (control) {
            if (!destroyed) {
                if (!atacando) {
                    if (invuneravel == 0) {
                        if (!pressed) {
                            if (inattacktimer == 0) {
                                if (dashantecipationtimer == 0) {
                                    if (!transformCharging) {
                                        if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0) {
                                            pressionaranalogico = true;
                                            release = 0;
                                            transform.Translate(Vector3.forward * speed * Time.deltaTime);
                                        }
                                        else pressionaranalogico = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Releasing the stick starts a one-shot 0.5 second slide effect. The release flag stops it
        // from restarting until the stick is pushed again.
        if (release == 0) {
            if (!pressionaranalogico) {
                releasetimer = 0.5f;
                release = 1;
            }
        }
        // The slide effect stays paused while an attack is in progress.
        if (inattacktimer == 0) {
            if (releasetimer > 0) {
                slideeefect.active = true;
                releasetimer -= Time.deltaTime;
            }
        }
        if (releasetimer < 0) {
            slideeefect.active = false;
            releasetimer = 0;
        }
        // Turns the body toward the stick direction when control is free. This runs last so it
        // wins over earlier rotation changes in this step.
        if (control) {
            if (!destroyed) {
                if (invuneravel == 0) {
                    if (inattacktimer == 0) {
                        if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Per-frame input handling. Presses and releases set flags and timers, and FixedUpdate acts on
    /// them on the next physics step.
    /// </summary>
    public virtual void Update() {
        Vector3 forward = targetray.forward;
        RaycastHit hit = new RaycastHit();
        if (CrossPlatformInputManager.GetButtonUp("Kiblast")) pressed = false;
        if (control) {
            if (!destroyed) {
                // Releasing Dash uses the same negative sentinel as FixedUpdate, so the dash
                // cleanup there runs on the next physics step.
                if (CrossPlatformInputManager.GetButtonUp("Dash")) {
                    dashtimer = -0.1f;
                    pressed1 = false;
                }
                if (invuneravel == 0) {
                    if (CrossPlatformInputManager.GetButtonUp("Kiblast")) pressed = false;
                    if (CrossPlatformInputManager.GetButtonUp("Charge")) {
                        transformCharging = false;
                        pressed2 = false;
                    }
                    if (invuneravel == 0) {
                        // Pressing Dash starts the 0.3 second anticipation before any dash
                        // movement.
                        if (!transformCharging) if (CrossPlatformInputManager.GetButtonDown("Dash")) {
                            pressed1 = true;
                            dashantecipationtimer = 0.3f;
                        }
                        // Holding Dash starts the dash timer only when no dash or attack is
                        // running and some energy remains. Otherwise the dash press is dropped.
                        if (dashtimer == 0) {
                            if (inattacktimer == 0) {
                                if (energia > 0) {
                                    if (!transformCharging) {
                                        if (CrossPlatformInputManager.GetButton("Dash")) dashtimer = dashcooldown;
                                        else pressed1 = false;
                                    }
                                }
                            }
                        }
                        // The reflect check runs before the combo check. A hit sets reflecttime,
                        // which keeps the combo from starting in the same frame. The rays fan
                        // across 95 degrees, and only the first hit on layermask2 is reflected.
                        if (combotimer == 0) if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")) {
                            int reflected = 0;
                            for (int ray = 0; ray < 20; ray++) {
                                Debug.DrawRay(targetray.position, forward * raydist2, Color.green);
                                if (reflected == 0 && Physics.Raycast(targetray.position, forward, out hit, raydist2, layermask2)) {
                                    destroymagia = hit.transform.gameObject;
                                    Reflect();
                                    reflected = 1;
                                }
                                forward = stepAngle2 * forward;
                            }
                        }
                        // Holding Attack restarts the combo as soon as its timer and the other
                        // gates return to zero.
                        if (reflecttime == 0) if (dashtimer == 0) if (inattacktimer == 0) if (combotimer == 0) if (!transformCharging) if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")) StartCoroutine(Combo());
                        if (dashtimer == 0) {
                            if (inattacktimer == 0) {
                                if (kiblasttimer == 0) {
                                    // A ki blast needs at least 20 energy. Starting one also halts
                                    // energy regeneration.
                                    if (energia >= 20) {
                                        if (!transformCharging) {
                                            if (CrossPlatformInputManager.GetButton("Kiblast")) {
                                                charge = false;
                                                pressed = true;
                                                StartCoroutine(Kiblast());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (dashtimer == 0) {
                            if (especialtimer == 0) {
                                if (inattacktimer == 0) {
                                    // A special needs at least 50 energy and uses the second
                                    // variant while transformed.
                                    if (energia >= 50) {
                                        if (!transformCharging) {
                                            if (CrossPlatformInputManager.GetButtonDown("Especial")) {
                                                charge = false;
                                                if (!transformado) StartCoroutine(Especial());
                                                else StartCoroutine(Especial2());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Charging takes two steps: Down arms pressed2 only while nothing blocks
                        // it, then holding Charge turns charging on. A press that began while
                        // blocked cannot start a charge.
                        if (!transformado) if (dashtimer == 0) if (invuneravel == 0) if (inattacktimer == 0) if (CrossPlatformInputManager.GetButtonDown("Charge")) pressed2 = true;
                        if (!transformado) if (dashtimer == 0) if (pressed2) if (CrossPlatformInputManager.GetButton("Charge")) transformCharging = true;
                        // Debug.Break pauses the Unity editor.
                        if (CrossPlatformInputManager.GetButtonDown("Pause")) Debug.Break();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Runs as a coroutine so every trigger entry can clear the hit debounce 0.05 seconds later.
    /// Punches and ki blasts are ignored during stagger, Berserker or a running scapetimer. Special
    /// hits bypass Berserker and the scapetimer but still need the stagger to be over.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger) {
        if (colliderTrigger.gameObject.tag == "DeadZone") {
            StartCoroutine(MenosVida());
            caindo = true;
        }
        // A LifeFruit heals only when no hit was registered in the last 0.05 seconds.
        if (hits == 0) if (colliderTrigger.gameObject.name == "LifeFruit") vida += 2;
        if (invuneravel == 0) {
            if (Berserker == 0) {
                if (scapetimer == 0) {
                    if (hits == 0) {
                        if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy") {
                            control = false;
                            combotimer = 0;
                            // The ground effect is scheduled only if the bar was already at or
                            // below zero before this hit.
                            if (resistencia <= 0) StartCoroutine(Groundeffect());
                            vida -= 1;
                            hits += 1;
                            transformCharging = false;
                            pressed2 = false;
                            GetComponent<CharacterAnimator>().hit1 = true;
                            control = true;
                            resistencia -= 4;
                            // Starts the short knockback. FixedUpdate pushes the body back and
                            // clears the animator hit flags when it ends.
                            movetoback = movetobackcooldown[0];
                            GameObject.Instantiate(groundSmokeSlide, transform.position, transform.rotation);
                        }
                    }
                }
            }
            if (Berserker == 0) {
                if (scapetimer == 0) {
                    if (hits == 0) {
                        if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy") {
                            if (resistencia <= 0) StartCoroutine(Groundeffect());
                            resistencia -= 1;
                            vida -= 1;
                            hits += 1;
                            transformCharging = false;
                            pressed2 = false;
                            GetComponent<CharacterAnimator>().hit = true;
                            movetoback = movetobackcooldown[0];
                        }
                    }
                }
            }
            // A special hit cancels every running action, the dash effect and any charge, and
            // removes Berserker. It costs 4 resistance and starts the longer knockback from index
            // 1.
            if (hits == 0) if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy") {
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;
                scapetimer = 0;
                pressed = false;
                pressed1 = false;
                if (!transformado) dasheffectobj.active = false;
                else dasheffectobj2.active = false;
                transformCharging = false;
                pressed2 = false;
                Berserker = 0;
                // For this hit, the ground effect is scheduled when the bar is still above zero.
                if (resistencia > 0) StartCoroutine(Groundeffect());
                resistencia -= 4;
                vida -= 1;
                hits += 1;
                GetComponent<CharacterAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }
        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }
    /// <summary>
    /// Uses combocooldown for both the combo and the general attack lock. It plays four punch
    /// effects, each shown after 0.1 seconds and hidden 0.1 seconds later, then waits 0.5 seconds
    /// before clearing the attack state.
    /// </summary>
    public virtual IEnumerator Combo() {
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = default(int);
        if (control) {
            if (invuneravel == 0) {
                // The combo hitbox is spawned only if control is held and no stagger is running,
                // and it is parented so it follows the body.
                GameObject combo = GameObject.Instantiate(comboObj, transform.position, target.transform.rotation) as GameObject;
                combo.transform.parent = transform;
            }
        }
        for (int punch = 0; punch < 4; punch++) {
            // A punch whose turn comes during defeat or stagger skips both of its waits, so an
            // interrupted combo ends sooner.
            if (!destroyed) {
                if (invuneravel == 0) {
                    // The normal body object is hidden while punches play and shown again after
                    // the loop.
                    speedbody.active = false;
                    if (punch == 0) {
                        yield return new WaitForSeconds(0.1f);
                        punchseffects[punch].active = true;
                    }
                    if (punch == 1) {
                        yield return new WaitForSeconds(0.1f);
                        punchseffects[punch].active = true;
                    }
                    if (punch == 2) {
                        yield return new WaitForSeconds(0.1f);
                        punchseffects[punch].active = true;
                    }
                    if (punch == 3) {
                        yield return new WaitForSeconds(0.1f);
                        punchseffects[punch].active = true;
                    }
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[punch].active = false;
                    Debug.Log(randanim);
                }
            }
        }
        speedbody.active = true;
        // Random.Range with integers excludes the upper bound, giving 0 to 3.
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }
    /// <summary>
    /// Spawns the combo object at the target marker and parents it, then waits four times 0.2
    /// seconds and 0.5 seconds more before clearing the attack state. It clears combotimer but sets
    /// no other timer.
    /// </summary>
    public virtual IEnumerator Punchs() {
        combotimer = 0;
        int randanim = default(int);
        if (control) {
            if (invuneravel == 0) {
                GameObject combo = GameObject.Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
                combo.transform.parent = transform;
            }
        }
        for (int punch = 0; punch < 4; ) {
            yield return new WaitForSeconds(0.2f);
            randanim = UnityEngine.Random.Range(0, 4);
            punch++;
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }
    /// <summary>
    /// Locks actions for kiblastcooldown and fires after that delay. Energy is paid only if the
    /// shot is actually spawned.
    /// </summary>
    public virtual IEnumerator Kiblast() {
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control) {
            if (invuneravel == 0) {
                GameObject.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
                energia -= gastoEnergy[1];
            }
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }
    /// <summary>
    /// Grants Berserker immunity and locks actions for especialcooldown. It fires after 1 second
    /// and spends gastoEnergy[3] only if the cast happens.
    /// </summary>
    public virtual IEnumerator Especial() {
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if (control) {
            if (invuneravel == 0) {
                exCanvas.ExActive();
                GameObject.Instantiate(especialObj, target.transform.position, target.transform.rotation);
                energia -= gastoEnergy[3];
            }
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }
    /// <summary>
    /// Transformed variant: fires after 0.7 seconds, then waits 1.5 seconds more before resetting
    /// randomattack and wait.
    /// </summary>
    public virtual IEnumerator Especial2() {
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(0.7f);
        if (control) {
            if (invuneravel == 0) {
                exCanvas.ExActive();
                GameObject.Instantiate(especialObj2, target.transform.position, target.transform.rotation);
                energia -= gastoEnergy[3];
            }
        }
        yield return new WaitForSeconds(1.5f);
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }
    /// <summary>
    /// After a one second delay, sets Berserker, the dash timer and the attack lock.
    /// </summary>
    public virtual IEnumerator Dash() {
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }
    /// <summary>
    /// Ends the dash by clearing pressed1 and dashtimer, and raises the animator powerPunch flag
    /// for 0.5 seconds. The afterPP slide carries the body forward meanwhile.
    /// </summary>
    public virtual IEnumerator AttackPunch() {
        pressed1 = false;
        dashtimer = 0;
        GetComponent<CharacterAnimator>().powerPunch = true;
        if (control) {
            // The dash hitbox spawns at the body and is not parented, so it stays where it was
            // created.
            if (invuneravel == 0) GameObject.Instantiate(dashObj, transform.position, target.transform.rotation);
        }
        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        GetComponent<CharacterAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        if (!transformado) dasheffectobj.active = false;
        else dasheffectobj2.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }
    /// <summary>
    /// Destroys the whole game object after one second. Each call schedules its own destruction.
    /// </summary>
    public virtual IEnumerator MenosVida() {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }
    public virtual IEnumerator Groundeffect() {
        yield return new WaitForSeconds(1);
        GameObject.Instantiate(groundeffect, transform.position, transform.rotation);
    }
    /// <summary>
    /// Turns on the TransformationControl component and pulses the animator's chargeRelease flag
    /// for 0.3 seconds.
    /// </summary>
    public virtual IEnumerator Transformation() {
        GetComponent<TransformationControl>().enabled = true;
        yield return new WaitForSeconds(0.3f);
        GetComponent<CharacterAnimator>().chargeRelease = false;
    }
    /// <summary>
    /// Turns the body to face back along the incoming projectile, disables its BoxCollider and
    /// destroys it. It then spawns attack[1] at one of the three reflect points, chosen by
    /// Random.Range(0, 3), which gives 0 to 2.
    /// </summary>
    public virtual void Reflect() {
        reflecttime = reflectcooldown;
        // destroymagia is set just before this call by the Attack raycast in Update.
        transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
        destroymagia.GetComponent<BoxCollider>().enabled = false;
        Destroy(destroymagia);
        int rand = UnityEngine.Random.Range(0, 3);
        GameObject.Instantiate(attack[1], reflectpoints[rand].transform.position, reflectpoints[rand].transform.rotation);
    }
    public virtual void Main() {
    }
}
