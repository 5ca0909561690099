/*
 * Runs a player-controlled fighter. FixedUpdate pins the body to a fixed height and yaw-only
 * rotation, moves it from the joystick, and counts down a set of timers (dash, combo, ki blast,
 * special, knockback, knockdown, Berserker) that decide which movement and animation run. Update
 * reads buttons and starts the Combo, Kiblast and Especial coroutines, which set those timers and
 * spawn attack prefabs. OnTriggerEnter applies damage from named trigger objects. A timer above
 * zero means its action is running and zero means idle, so many gates test "== 0". Start caches
 * children of the Player-tagged object and holds control off for two seconds.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class Zamasu : MonoBehaviour
{
    /// <summary>
    /// Gates input and most actions; false during Start's two-second wait, while destroyed, and for
    /// one second after a punch hit.
    /// </summary>
    public bool control;
    /// <summary>
    /// While true, joystick movement is blocked and the dash animation is not cross-faded in;
    /// cleared when attacks end or knockdown runs.
    /// </summary>
    public bool atacando;
    /// <summary>
    /// Health: capped at 6 each physics step, each damaging trigger takes 1, LifeFruit adds 2, and
    /// at 0 or below the object is destroyed one second later.
    /// </summary>
    public int vida;
    /// <summary>
    /// Energy, kept in 0..100; recharges at 7.5 per second once charge is set.
    /// </summary>
    public float energia;
    /// <summary>
    /// Seconds to wait before recharging starts; reset to 3 each time charging begins.
    /// </summary>
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Energy costs read at indexes 1 (per ki blast), 2 (per second of dash) and 3 (per special),
    /// so it needs at least four entries.
    /// </summary>
    public int[] gastoEnergy;
    public Transform Player;
    public Transform myTransform;
    public Animation anim;
    /// <summary>
    /// Knockdown recovery seconds; while above zero, attacks and movement are blocked and hit
    /// animations are raised to layers 9 and 10.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Poise: punch and special hits take 4, ki blasts 1; dropping below zero starts a knockdown
    /// and refills it from resistenciavalue.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    /// <summary>
    /// Knockdown timer; the fall animation plays while it lies strictly between 1 and 3.
    /// </summary>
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
    /// <summary>
    /// Seconds of dash; set to dashcooldown while Dash is held, and -0.1 is a sentinel that ends
    /// the dash.
    /// </summary>
    public float dashtimer;
    public float dashcooldown;
    public GameObject dashObj;
    public GameObject dasheffectobj;
    /// <summary>
    /// Seconds of slow forward drift after a power punch.
    /// </summary>
    public float afterPP;
    public float afterPPcooldown;
    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject kiblastObj;
    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;
    /// <summary>
    /// Knockback seconds, taken from movetobackcooldown[0] for punch and ki blast hits and [1] for
    /// special hits, so that array needs two entries.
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
    /// While nonzero, punch and ki blast hits are ignored.
    /// </summary>
    public float scapetimer;
    public float scapecooldown;
    public float jumpbacktimer;
    public float jumpbackcooldown;
    public float slide;
    public float slidecooldown;
    /// <summary>
    /// While above zero, invuneravel is forced to 0 each step and punch and ki blast hits are
    /// ignored.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;
    public bool destroyed;
    public GameObject destroyedObj;
    public float dist;
    public float distMax;
    public float distMin;
    /// <summary>
    /// pressed follows the Kiblast button; pressed1 is true while Dash is held and is cleared when
    /// energy runs out or a power punch starts.
    /// </summary>
    public bool pressed;
    public bool pressed1;
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// Rotates the dash ray each of 11 sweep steps; at 5 degrees the sweep covers 0 to 50 degrees
    /// to one side of targetray.forward.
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
    public GameObject[] punchseffects;
    public GameObject speedbody;
    /// <summary>
    /// True while the stick is deflected and movement is allowed; release latches to 0 while moving
    /// and to 1 once the stop slide has started.
    /// </summary>
    public bool pressionaranalogico;
    public float releasetimer;
    public int release;
    public GameObject slideeefect;
    /// <summary>
    /// Dash wind-up seconds, set to 0.3 on Dash press; the dash itself waits until it reaches 0.
    /// </summary>
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;
    public GameObject morteControll;
    public ExSpeedLines exCanvas;
    public GameObject[] activeObjects;
    /// <summary>
    /// Set in the constructor so the angle exists before Start or FixedUpdate run: 5 degrees about
    /// world up.
    /// </summary>
    public Zamasu() => stepAngle = Quaternion.AngleAxis((float)5, Vector3.up);
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine. Each Find result is dereferenced at once, so
    /// a missing ExCanvas object, Player tag or named child throws here; activeObjects needs one
    /// entry and punchseffects four.
    /// </summary>
    public IEnumerator Start() {
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
        activeObjects[0].active = false;
        energia = 100;
        delaytocharge = 3;
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        anim = GetComponent<Animation>();
        target = Player.transform.Find("target(Player)").gameObject;
        targetray = Player.transform.Find("targetray(Player)").transform;
        dasheffectobj = Player.transform.Find("DashNormal").gameObject;
        destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
        dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
        slideeefect = Player.transform.Find("effectslide").gameObject;
        if (speedbody == null) speedbody = Player.transform.Find("BodyNormal").gameObject;
        // Indexes 2 and 3 reuse the right and left children, so the four combo punches alternate
        // R, L, R, L.
        punchseffects[0] = Player.transform.Find("PunchsKaio/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("PunchsKaio/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("PunchsKaio/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("PunchsKaio/PunchL").gameObject;
        punchseffects[0].active = false;
        punchseffects[1].active = false;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;
        // Dash on layer -1 lets any other layer override it; PowerPunch on layer 3 plays over
        // movement.
        anim["dash_001"].layer = -1;
        anim["PowerPunch"].layer = 3;
        control = false;
        yield return new WaitForSeconds((float)2);
        control = true;
    }
    public void FixedUpdate() {
        // Health and energy are written to PlayerPrefs on every physics step for other code to
        // read.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);
        myTransform = transform;
        Vector3 rayDirection;
        RaycastHit hit;
        float horizontal;
        float vertical;
        clossestenemy closestEnemy;
        int punched;
        int step;
        // Pins height to -1.53 and zeroes the x and z quaternion components so only yaw survives.
        Vector3 position = transform.position;
        position.y = -1.53f;
        transform.position = position;
        Quaternion rotation = transform.rotation;
        rotation.z = 0;
        transform.rotation = rotation;
        rotation = transform.rotation;
        rotation.x = 0;
        transform.rotation = rotation;
        // The ray sweep restarts from targetray's facing each step.
        rayDirection = targetray.forward;
        hit = default(RaycastHit);
        horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
        vertical = CrossPlatformInputManager.GetAxis("Vertical");
        // Used only for its direction (LookRotation) and for zero tests; forward motion itself
        // comes from the translate at 315.
        movement = new Vector3(horizontal * Time.deltaTime * speed, (float)0, vertical * Time.deltaTime * speed);
        // Fetched each step; its especial flag is held true while a ki blast or special runs.
        closestEnemy = GetComponent<clossestenemy>();
        // During knockdown, fall, hit and dash animations move to high layers so they outrank
        // others; the next block puts them back when it ends.
        if (!(invuneravel <= 0)) {
            anim["caido_001"].layer = 9;
            anim["HitImpact"].layer = 10;
            anim["Hit"].layer = 10;
            anim["Hit_001"].layer = 10;
            anim["dash_001"].layer = 10;
        }
        if (!(invuneravel > 0)) {
            anim["caido_001"].layer = 0;
            anim["HitImpact"].layer = 0;
            anim["Hit"].layer = 0;
            anim["Hit_001"].layer = 0;
            anim["dash_001"].layer = -1;
        }
        // Recharge starts 3 seconds after energy falls below 100 with no charge running; e.g. from
        // 50 it takes 3 + 50 / 7.5, about 9.7 seconds, to refill.
        if (!charge && !(energia >= 100)) {
            delaytocharge -= Time.deltaTime;
            if (!(delaytocharge >= 0)) {
                charge = true;
                delaytocharge = 3;
            }
        }
        if (charge) energia += Time.deltaTime * 15 / 2;
        // Reaching the cap stops charging until energy is spent again.
        if (!(energia <= 100)) {
            charge = false;
            energia = (float)100;
        }
        // Empty energy also cancels a held dash.
        if (!(energia >= 0)) {
            energia = (float)0;
            pressed1 = false;
        }
        // Triggers destruction one second later; destroyed also freezes control from here on.
        if (vida <= 0) {
            StartCoroutine(MenosVida());
            destroyed = true;
        }
        if (vida >= 6) vida = 6;
        // Until destruction, the hit animation repeats and the body slides backwards at
        // movetobackforce.
        if (destroyed) {
            control = false;
            anim.CrossFade("HitImpact", 0.3f, PlayMode.StopSameLayer);
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if (!destroyed) {
            dist = Vector3.Distance(myTransform.position, Player.position);
            // Poise below zero starts a knockdown: the fall timer and recovery timer are both set
            // and poise is refilled.
            if (resistencia < 0) {
                Debug.Log((object)"aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            if (!(recomporresisttimer <= 0)) {
                // E.g. with resistenciacooldown 4, the fall animation plays from 1 to 3 seconds
                // after the knockdown.
                if (!(recomporresisttimer <= 1) && !(recomporresisttimer >= 3)) anim.CrossFade("caido_001", 0.3f, PlayMode.StopSameLayer);
                recomporresisttimer -= Time.deltaTime;
            }
            if (!(recomporresisttimer >= 0)) recomporresisttimer = (float)0;
            // Recovery cancels attacks and the dash animation; its last second plays "levantar".
            if (!(invuneravel <= 0)) {
                atacando = false;
                anim.Stop("dash_001");
                invuneravel -= Time.deltaTime;
            }
            if (!(invuneravel >= 0)) invuneravel = (float)0;
            if (!(invuneravel <= 0) && !(invuneravel >= 1)) anim.CrossFade("levantar", 0.3f, PlayMode.StopSameLayer);
            // After a power punch the body drifts forward at a third of speed.
            if (!(afterPP <= 0)) {
                anim.Stop("dash_001");
                transform.Translate(Vector3.forward * speed / (float)3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }
            if (!(afterPP >= 0)) afterPP = (float)0;
            if (control) {
                if (!(inattacktimer <= 0)) inattacktimer -= Time.deltaTime;
                if (!(inattacktimer >= 0)) inattacktimer = (float)0;
                // Combo drift at a third of speed, skipped while knocked down.
                if (invuneravel == 0 && !(combotimer <= 0)) {
                    anim.Stop("dash_001");
                    transform.Translate(Vector3.forward * speed / (float)3 * Time.deltaTime);
                    combotimer -= Time.deltaTime;
                }
                if (!(combotimer >= 0)) combotimer = (float)0;
                // During a ki blast the stick turns the body in place.
                if (!(kiblasttimer <= 0)) {
                    if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer -= Time.deltaTime;
                    closestEnemy.especial = true;
                }
                // Only a negative value ends the ki blast; it ends one step after the timer passes
                // zero.
                if (!(kiblasttimer >= 0)) {
                    atacando = false;
                    kiblasttimer = (float)0;
                    closestEnemy.especial = false;
                }
                // Wind-up plays its animation and effect and stops the idle pose.
                if (!(dashantecipationtimer <= 0)) {
                    anim.CrossFade("dashantecipation", 0.3f, PlayMode.StopSameLayer);
                    anim["dashantecipation"].speed = (float)1;
                    anim.Stop("pose_003");
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = true;
                }
                if (!(dashantecipationtimer >= 0)) {
                    dashantecipationtimer = (float)0;
                    dashantecipationeffect.active = false;
                }
                // The dash needs Dash held, dashtimer armed, wind-up finished and no knockdown. It
                // drains energy per second, refills Berserker so hits are ignored, moves at
                // dashspeed and sweeps 11 rays.
                if (invuneravel == 0 && pressed1 && !(dashtimer <= 0) && dashantecipationtimer == 0) {
                    energia -= Time.deltaTime * gastoEnergy[2];
                    anim.Stop("pose_003");
                    Berserker = Berserkercooldown;
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    if (!atacando) anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
                    punched = default(int);
                    posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    // punched lets only the first ray hit in a step start AttackPunch; later rays
                    // still rotate rayDirection.
                    for (step = 0; step < 11; step++) {
                        Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
                        if (punched == 0 && Physics.Raycast(targetray.position, rayDirection, out hit, raydist, (int)layermask)) {
                            anim.Stop("dash_001");
                            StartCoroutine(AttackPunch());
                            punched = 1;
                        }
                        rayDirection = stepAngle * rayDirection;
                    }
                }
                // -0.1 is a sentinel that the next block turns back into 0 in the same step,
                // ending the dash and the Berserker window together.
                // It waits while a special runs, which keeps its Berserker.
                if (!pressed1 && especialtimer == 0) dashtimer = (float)-0.1;
                // Handles the -0.1 sentinel from both this method and Update's Dash release,
                // clearing the dash effect and Berserker.
                if (!(dashtimer >= 0)) {
                    Berserker = (float)0;
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = (float)0;
                }
                // The special shows activeObjects[0] until half its time is left and steers only
                // in its first second; e.g. especialcooldown 4 steers from 4 to 3 and hides the
                // object at 2.
                if (!(especialtimer <= 0)) {
                    activeObjects[0].active = true;
                    if (!(especialtimer <= especialcooldown - 1) && movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
                    especialtimer -= Time.deltaTime;
                    closestEnemy.especial = true;
                }
                if (!(especialtimer >= especialcooldown / 2)) activeObjects[0].active = false;
                if (!(especialtimer >= 0)) {
                    atacando = false;
                    especialtimer = (float)0;
                    activeObjects[0].active = false;
                    closestEnemy.especial = false;
                }
                // Berserker cancels any knockdown each step by zeroing invuneravel.
                if (!(Berserker <= 0)) {
                    invuneravel = (float)0;
                    Berserker -= Time.deltaTime;
                }
                if (!(Berserker >= 0)) Berserker = (float)0;
                // Jump back plays its animation and moves backwards at speed until the timer runs
                // out.
                if (!(jumpbacktimer <= 0)) {
                    jumpbacktimer -= Time.deltaTime;
                    anim.CrossFade("jumpBack", 0.3f, PlayMode.StopSameLayer);
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (!(jumpbacktimer >= 0)) jumpbacktimer = (float)0;
            }
        }
        // Knockback runs whatever control or destroyed are.
        if (!(movetoback <= 0)) {
            anim.Stop("dash_001");
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if (!(movetoback >= 0)) movetoback = (float)0;
        // The axes are read again here; the body moves along its own forward, which 337 aims along
        // the stick.
        if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0) if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0) {
            pressionaranalogico = true;
            release = 0;
            transform.Translate(Vector3.forward * speed * Time.deltaTime);
            anim.Stop("pose_003");
            anim.Stop("levantar");
            if (afterPP == 0) anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
        } else pressionaranalogico = false;
        // The first step without stick input after moving starts a 0.5 second stop slide.
        if (release == 0 && !pressionaranalogico) {
            releasetimer = (float)0.5;
            release = 1;
        }
        // The stop slide shows its effect and plays dashStopGround at triple speed only when no
        // dash is running.
        if (inattacktimer == 0 && !(releasetimer <= 0)) {
            slideeefect.active = true;
            anim.Stop("dash_001");
            if (dashtimer == 0) {
                anim.CrossFade("dashStopGround", 0.3f, PlayMode.StopSameLayer);
                anim["dashStopGround"].speed = (float)3;
            }
            releasetimer -= Time.deltaTime;
        }
        if (!(releasetimer >= 0)) {
            slideeefect.active = false;
            releasetimer = (float)0;
        }
        // Faces the stick direction whenever control allows it.
        if (control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
        // The idle pose plays only when every timer is idle and the stick is centred.
        if (movement == Vector3.zero && !destroyed && invuneravel == 0 && inattacktimer == 0 && dashtimer == 0 && kiblasttimer == 0 && especialtimer == 0 && combotimer == 0 && releasetimer == 0) {
            anim.Stop("dash_001");
            anim.CrossFade("pose_003");
        }
    }
    /// <summary>
    /// Button down and up events last one frame, so they are read here and not in FixedUpdate.
    /// </summary>
    public void Update() {
        if (CrossPlatformInputManager.GetButtonUp("Kiblast")) pressed = false;
        // Releasing Dash writes the sentinel that FixedUpdate turns into the end of the dash.
        if (CrossPlatformInputManager.GetButtonUp("Dash")) {
            dashtimer = (float)-0.1;
            pressed1 = false;
        }
        if (!destroyed && invuneravel == 0) {
            if (control && invuneravel == 0) {
                // A fresh press starts the 0.3 second wind-up before the dash moves.
                if (CrossPlatformInputManager.GetButtonDown("Dash")) {
                    pressed1 = true;
                    dashantecipationtimer = (float)0.3;
                }
                // The else pairs with the inner if: with dash idle and energy left, holding Dash
                // arms dashtimer, and otherwise pressed1 is cleared.
                if (dashtimer == 0 && !(energia <= 0)) if (CrossPlatformInputManager.GetButton("Dash")) dashtimer = dashcooldown; else pressed1 = false;
                // GetButton also counts, so holding Attack starts a new combo each time the
                // previous combotimer reaches 0.
                if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0) if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")) StartCoroutine(Combo());
                // A ki blast needs 20 energy and stops recharging; GetButton lets a held button
                // repeat once kiblasttimer is idle.
                if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && !(energia < 20) && CrossPlatformInputManager.GetButton("Kiblast")) {
                    charge = false;
                    pressed = true;
                    StartCoroutine(Kiblast());
                }
                // The special needs 50 energy and a fresh press, and stops recharging.
                if (dashtimer == 0 && especialtimer == 0 && !(energia < 50) && CrossPlatformInputManager.GetButtonDown("Especial")) {
                    charge = false;
                    StartCoroutine(Especial());
                }
                // Pauses the editor.
                if (CrossPlatformInputManager.GetButtonDown("Pause")) Debug.Break();
            }
        }
    }
    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the punch branch can wait. hits
    /// starts at 0 each call, and since each damage branch increments it, at most one damage branch
    /// runs per contact.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger) {
        int hits;
        hits = default(int);
        // Touching a DeadZone destroys the object after one second.
        if (colliderTrigger.gameObject.tag == "DeadZone") StartCoroutine(MenosVida());
        if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit") vida += 2;
        if (invuneravel == 0) {
            // A punch hit takes control away for one second; poise loss and knockback are applied
            // only after that wait, so the knockdown check sees them then.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy") {
                control = false;
                combotimer = (float)0;
                // The poise before this hit picks a flinch or a fall with a delayed ground effect.
                if (resistencia > 0) anim.CrossFade("Hit_001", 0.3f, PlayMode.StopSameLayer);
                if (resistencia <= 0) {
                    anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopSameLayer);
                    StartCoroutine(Groundeffect());
                }
                vida -= 1;
                hits++;
                yield return new WaitForSeconds((float)1);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }
            // A ki blast hit applies poise loss and knockback at once and keeps control.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy") {
                if (resistencia > 0) anim.CrossFade("Hit");
                if (resistencia <= 0) {
                    anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopSameLayer);
                    StartCoroutine(Groundeffect());
                }
                resistencia -= 1;
                vida -= 1;
                hits++;
                movetoback = movetobackcooldown[0];
            }
            // A special hit ignores Berserker and scapetimer, cancels every running action and
            // uses the stronger knockback entry.
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy") {
                dashtimer = (float)0;
                combotimer = (float)0;
                especialtimer = (float)0;
                kiblasttimer = (float)0;
                scapetimer = (float)0;
                pressed = false;
                pressed1 = false;
                dasheffectobj.active = false;
                Berserker = (float)0;
                if (resistencia > 0) {
                    anim.CrossFade("HitImpact", 0.3f, PlayMode.StopSameLayer);
                    StartCoroutine(Groundeffect());
                }
                resistencia -= 4;
                vida -= 1;
                hits++;
                movetoback = movetobackcooldown[1];
            }
        }
    }
    /// <summary>
    /// Sets combotimer and inattacktimer to combocooldown, then plays four punches at 5x speed.
    /// Each effect is shown 0.1 s after its punch starts and hidden 0.1 s later, then 0.5 s pass
    /// before atacando clears. Knockdown skips punches but not the cleanup.
    /// </summary>
    public IEnumerator Combo() {
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim;
        randanim = default(int);
        if (control && invuneravel == 0) {
            // Parented so the spawned hit object follows the body.
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        for (int punch = 0; punch < 4; punch++)
            if (!destroyed && invuneravel == 0) {
                speedbody.active = false;
                if (punch == 0) {
                    anim.Play("SocoR_001", PlayMode.StopSameLayer);
                    anim["SocoR_001"].speed = (float)5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[punch].active = true;
                }
                if (punch == 1) {
                    anim.Play("SocoL_001", PlayMode.StopSameLayer);
                    anim["SocoL_001"].speed = (float)5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[punch].active = true;
                }
                if (punch == 2) {
                    anim.Play("SocoR_001", PlayMode.StopSameLayer);
                    anim["SocoR_001"].speed = (float)5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[punch].active = true;
                }
                if (punch == 3) {
                    anim.Play("SocoL_001", PlayMode.StopSameLayer);
                    anim["SocoL_001"].speed = (float)5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[punch].active = true;
                }
                yield return new WaitForSeconds(0.1f);
                punchseffects[punch].active = false;
                Debug.Log((object)randanim);
            }
        speedbody.active = true;
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }
    /// <summary>
    /// Plays four cross-fades 0.2 s apart, picked at random among right and left punches and kicks;
    /// the first is always SocoR because randanim starts at 0.
    /// </summary>
    public IEnumerator Punchs() {
        combotimer = (float)0;
        int randanim;
        randanim = default(int);
        if (control && invuneravel == 0) {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        int punch = 0;
        while (punch < 4) {
            if (randanim == 0) {
                anim.CrossFade("SocoR");
                anim["SocoR"].speed = (float)5;
            }
            if (randanim == 1) {
                anim.CrossFade("SocoL");
                anim["SocoL"].speed = (float)5;
            }
            if (randanim == 2) {
                anim.CrossFade("ChuteR");
                anim["ChuteR"].speed = (float)5;
            }
            if (randanim == 3) {
                anim.CrossFade("ChuteL");
                anim["ChuteL"].speed = (float)5;
            }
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
    /// Fires only after the full kiblastcooldown wait, and spends energy only if control is still
    /// held and no knockdown runs at that moment.
    /// </summary>
    public IEnumerator Kiblast() {
        anim.CrossFade("Kiblast", 0.3f, PlayMode.StopSameLayer);
        anim["Kiblast"].speed = (float)1;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control && invuneravel == 0) {
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[1];
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }
    /// <summary>
    /// Berserker is set at once, so punch and ki blast hits are ignored during the one-second
    /// wind-up; the shot, speed-line effect and energy cost follow only if control is still held.
    /// </summary>
    public IEnumerator Especial() {
        Berserker = Berserkercooldown;
        anim.CrossFade("KiSword", 0.3f, PlayMode.StopSameLayer);
        anim["KiSword"].speed = (float)2;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds((float)1);
        if (control && invuneravel == 0) {
            exCanvas.ExActive();
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[3];
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }
    /// <summary>
    /// After one second, arms a dash with Berserker and blocks other attacks for dashcooldown.
    /// </summary>
    public IEnumerator Dash() {
        yield return new WaitForSeconds((float)1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }
    /// <summary>
    /// Zeroing pressed1 and dashtimer ends the dash block at once. The punch prefab spawns
    /// immediately and afterPP starts the forward drift; the dash effect clears 0.5 s later.
    /// </summary>
    public IEnumerator AttackPunch() {
        pressed1 = false;
        dashtimer = (float)0;
        anim.CrossFade("PowerPunch");
        anim["PowerPunch"].speed = (float)2;
        if (control && invuneravel == 0) Instantiate(dashObj, target.transform.position, target.transform.rotation);
        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        atacipationactiontime = (float)0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }
    /// <summary>
    /// The one-second wait lets the knockback and hit animation play before removal.
    /// </summary>
    public IEnumerator MenosVida() {
        yield return new WaitForSeconds((float)1);
        Destroy(gameObject);
    }
    /// <summary>
    /// Spawns the ground effect where the body is one second later, after any knockback.
    /// </summary>
    public IEnumerator Groundeffect() {
        yield return new WaitForSeconds((float)1);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }
    public void Main() {
    }
}
