/*
 * Drives a Unity player character: it reads cross-platform input, runs movement, a combo, a ki
 * blast, a special and a dash that punches the first thing its ray sweep finds, and takes enemy
 * hits through triggers. Update turns button presses into timers and starts the attack coroutines.
 * FixedUpdate counts those timers down and acts while they are positive, then clamps each to
 * exactly zero, because many gates test for equality with zero. The coroutines set the timers,
 * wait, then spawn effect or projectile objects. Each fixed step, FixedUpdate copies the timers
 * and input flags into the CharacterAnimator component on the same object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;

using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class KeeruPlayerAnimator : MonoBehaviour
{

    public bool control;

    public bool atacando;
    public int vida;
    public float energia;
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Energy costs by index: 1 is taken once per ki blast, 2 is drained per second while dashing,
    /// 3 is taken once per special.
    /// </summary>
    public int[] gastoEnergy;


    public Transform Player;
    public Transform myTransform;
    public Animator anim;


    /// <summary>
    /// Invulnerability time left; while above zero it blocks input, attacks and damage, and clears
    /// atacando.
    /// </summary>
    public float invuneravel;

    public float invunecooldown;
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

    public float afterPP;
    public float afterPPcooldown;

    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject kiblastObj;

    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;

    public float movetoback;
    /// <summary>
    /// Knockback durations: index 0 after a punch or ki blast hit, index 1 after a special hit.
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

    public bool pressed;
    public bool pressed1;

    public int randomattack;

    public LayerMask layermask;
    /// <summary>
    /// Rotation step for the dash ray sweep, set in the constructor to 5 degrees about the world up
    /// axis.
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

    public bool pressionaranalogico;
    public float releasetimer;
    /// <summary>
    /// Latch for the slide effect: 0 while the stick is held, 1 once the 0.5 s slide has been armed
    /// after release.
    /// </summary>
    public int release;

    public GameObject slideeefect;

    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;

    public GameObject morteControll;
    public ExSpeedLines exCanvas;

    public float clossestenemyTime;
    /// <summary>
    /// Non-zero while a hit is being processed, so further triggers are ignored until the coroutine
    /// that counted the hit clears it.
    /// </summary>
    public int hits;

    public KeeruPlayerAnimator()
    {
        stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    }

    /// <summary>
    /// Runs as a coroutine: it caches the effect objects found by path under the object tagged
    /// Player, then holds control off for the first 2 seconds.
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
        destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
        dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
        slideeefect = Player.transform.Find("effectslide").gameObject;

        if (speedbody == null)
            speedbody = Player.transform.Find("BodyNormal").gameObject;

        // punchseffects must already hold at least four slots; index 2 reuses the PunchR object
        // and index 3 reuses PunchL.
        punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;


        punchseffects[0].active = false;
        punchseffects[1].active = false;

        resistencia = resistenciavalue;

        destroyedObj.active = false;
        dasheffectobj.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;

        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

    public virtual void FixedUpdate()
    {

        // Timer slots the animator reads: 1 combo, 2 dash, 3 ki blast, 4 special, 5 dash wind-up,
        // 6 resistance recovery, 7 stick magnitude, 8 and 9 knockback.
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

        // Vida and Energia are written to PlayerPrefs on every fixed step.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);

        myTransform = transform;

        // Pins the character to a fixed ground height each step, whatever translations did before.
        Vector3 groundposition = transform.position;
        groundposition.y = -1.53f;
        transform.position = groundposition;

        // Clears the x and z components of the rotation quaternion so the body stays upright and
        // keeps only its yaw.
        Quaternion uprightrotation = transform.rotation;
        uprightrotation.z = 0;
        transform.rotation = uprightrotation;

        uprightrotation = transform.rotation;
        uprightrotation.x = 0;
        transform.rotation = uprightrotation;

        //movement 
        Vector3 targetdir = targetray.forward;
        RaycastHit hit = new RaycastHit();
        // Despite the local names, the Horizontal axis feeds x and the Vertical axis feeds z;
        // movement is used for facing and for the animator, not for translation.
        float movevertical = CrossPlatformInputManager.GetAxis("Horizontal");
        float movehorizontal = CrossPlatformInputManager.GetAxis("Vertical");
        movement = new Vector3(movevertical * Time.deltaTime * speed, 0, movehorizontal * Time.deltaTime * speed);

        clossestenemy x = GetComponent<clossestenemy>();

        // Regeneration starts 3 s after energy drops below 100. It then adds 7.5 per second, so a
        // refill from 0 takes about 13.3 s, and stops at the 100 cap.
        if (charge == false)
        {
            if (energia < 100)
            {
                delaytocharge -= Time.deltaTime;
                if (delaytocharge < 0)
                {
                    charge = true;
                    delaytocharge = 3;
                }
            }
        }

        if (charge == true)
            energia += Time.deltaTime * 15 / 2;

        if (energia > 100)
        {
            charge = false;
            energia = 100;

        }

        if (energia < 0)
        {
            energia = 0;
            pressed1 = false;
        }

        // Starts MenosVida on every step while vida stays at or below zero; the object is
        // destroyed one second after the first such start.
        if (vida <= 0)
        {
            StartCoroutine(MenosVida());
            destroyed = true;
        }

        if (vida >= 6)
            vida = 6;

        // Once destroyed, input is off and the body slides backward at movetobackforce until
        // MenosVida removes it.
        if (destroyed == true)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        if (destroyed == false)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);

            // Resistance breaks below zero. With resistenciavalue 8, two punches take it to 0 and
            // a third to -4, which refills it, starts the recovery timer and grants
            // invulnerability.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            if (recomporresisttimer > 0)
                recomporresisttimer -= Time.deltaTime;

            if (recomporresisttimer < 0)
                recomporresisttimer = 0;

            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            if (invuneravel < 0)
                invuneravel = 0;

            if (afterPP > 0)
            {
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }

            if (afterPP < 0)
                afterPP = 0;

            if (control == true)
            {
                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;

                if (inattacktimer < 0)
                    inattacktimer = 0;

                if (invuneravel == 0)
                {


                    // Combo lunge: while the combo runs and the player is not invulnerable, the
                    // body creeps forward at a third of walking speed.
                    if (combotimer > 0)
                    {
                        transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                        combotimer -= Time.deltaTime;
                    }
                }

                if (combotimer < 0)
                    combotimer = 0;

                // During a ki blast the player may turn to face the stick, and the clossestenemy
                // component's especial flag is raised until the timer ends.
                if (kiblasttimer > 0)
                {
                    if (movement != Vector3.zero)
                    {
                        transform.rotation = Quaternion.LookRotation(movement);
                    }
                    kiblasttimer -= Time.deltaTime;
                    x.especial = true;
                }

                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                    x.especial = false;
                }


                // Dash wind-up: the 0.3 s set in Update must reach zero before the dash moves, and
                // the wind-up effect is shown meanwhile.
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

                if (invuneravel == 0)
                {

                    // dashtimer is not counted down here. The dash keeps going, draining energy
                    // and holding Berserker full, until pressed1 drops through button release,
                    // empty energy or AttackPunch.
                    if (pressed1 && dashtimer > 0 && dashantecipationtimer == 0)
                    {
                        energia -= Time.deltaTime * gastoEnergy[2];
                        Berserker = Berserkercooldown;

                        dasheffectobj.active = true;
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                        var attacking = 0;
                        posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);

                        // Sweeps 11 rays from the forward direction in 5-degree steps (0 to 50
                        // degrees). The first ray that hits the layer mask starts AttackPunch
                        // once; later hits in the same step are ignored.
                        var s = 0;
                        while (s < 11)
                        {
                            Debug.DrawRay(targetray.position, targetdir * raydist, Color.green);

                            if (attacking == 0 && Physics.Raycast(targetray.position, targetdir, out hit, raydist, layermask))
                            {
                                StartCoroutine(AttackPunch());
                                attacking = 1;
                            }
                            //rotate target
                            targetdir = stepAngle * targetdir;
                            s++;
                        }
                    }
                }
                // A negative dashtimer marks the dash as finished, and the branch below clears the
                // dash state and returns it to zero.
                if (pressed1 == false && especialtimer == 0)
                    dashtimer = -0.1f;


                if (dashtimer < 0)
                {
                    Berserker = 0;
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;
                }

                // clossestenemyTime gives the first second of a special free turning toward the
                // stick.
                if (especialtimer > 0)
                {
                    if (clossestenemyTime < 0)
                        clossestenemyTime = 0;

                    if (clossestenemyTime > 0)
                    {
                        clossestenemyTime -= Time.deltaTime;
                        if (movement != Vector3.zero)
                            transform.rotation = Quaternion.LookRotation(movement);
                    }

                    especialtimer -= Time.deltaTime;
                    x.especial = true;
                }

                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                    x.especial = false;
                }

                // While Berserker is above zero, invulnerability is cleared each step, and
                // OnTriggerEnter ignores punch and ki blast hits.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0)
                    Berserker = 0;

                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;
            }
        }

        // Knockback runs even while destroyed or out of control. When it ends, the hit animation
        // flags are cleared.
        if (movetoback > 0)
        {
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        if (movetoback < 0)
        {
            movetoback = 0;
            GetComponent<CharacterAnimator>().hit = false;
            GetComponent<CharacterAnimator>().hit1 = false;
            GetComponent<CharacterAnimator>().hitImpact = false;
        }



        // Walking needs control, a live body, no invulnerability, no held ki blast, no attack lock
        // and no dash wind-up; any stick deflection moves the body forward along its facing.
        if (control == true && destroyed == false && atacando == false && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0)
        {

            if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
            {
                pressionaranalogico = true;
                release = 0;

                transform.Translate(Vector3.forward * speed * Time.deltaTime);

            }
            else
            {
                pressionaranalogico = false;
            }


        }

        // When the stick is released after being held, release arms once and gives 0.5 s of slide
        // effect; holding the stick again sets release back to 0.
        if (release == 0)
        {
            if (pressionaranalogico == false)
            {
                releasetimer = 0.5f;
                release = 1;
            }
        }

        if (inattacktimer == 0)
        {
            if (releasetimer > 0)
            {
                slideeefect.active = true;
                releasetimer -= Time.deltaTime;

            }
        }

        if (releasetimer < 0)
        {
            slideeefect.active = false;
            releasetimer = 0;
        }



        // Faces the stick direction whenever the player may act and no attack lock is running.
        if (control == true && destroyed == false && invuneravel == 0 && inattacktimer == 0)
            if (movement != Vector3.zero)
            {

                transform.rotation = Quaternion.LookRotation(movement);
            }
    }

    public virtual void Update()
    {


        if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
            pressed = false;

        // Releasing Dash sets dashtimer to -0.1 so the next FixedUpdate ends the dash and clears
        // its effect.
        if (CrossPlatformInputManager.GetButtonUp("Dash"))
        {
            dashtimer = -0.1f;
            pressed1 = false;
        }

        if (destroyed == false && invuneravel == 0)
        {



            if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
                pressed = false;
            if (control && invuneravel == 0)
            {
                // A fresh press starts the 0.3 s wind-up. The else below belongs to the inner
                // GetButton check, so pressed1 is cleared when the button is no longer held and no
                // dash is running.
                if (CrossPlatformInputManager.GetButtonDown("Dash"))
                {
                    pressed1 = true;
                    dashantecipationtimer = 0.3f;
                }

                if (dashtimer == 0 && energia > 0)
                    if (CrossPlatformInputManager.GetButton("Dash"))

                        dashtimer = dashcooldown;
                    else pressed1 = false;


                if (dashtimer == 0)
                {
                    if (inattacktimer == 0)
                    {
                        // Attack can be held: a new combo starts each time combotimer returns to
                        // zero.
                        if (combotimer == 0)
                            if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                                StartCoroutine(Combo());
                    }
                }

                if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0)
                {
                    // Holding Kiblast fires again whenever the timers allow; pressed blocks
                    // walking until the button is released, and charge is cleared so regeneration
                    // waits for its delay again.
                    if (energia >= 20)
                        if (CrossPlatformInputManager.GetButton("Kiblast"))
                        {
                            charge = false;
                            pressed = true;
                            StartCoroutine(Kiblast());
                        }
                }

                if (dashtimer == 0 && especialtimer == 0)
                {
                    // A special needs 50 energy and a fresh press; it also pauses regeneration.
                    if (energia >= 50)
                        if (CrossPlatformInputManager.GetButtonDown("Especial"))
                        {
                            charge = false;
                            StartCoroutine(Especial());
                        }
                }

                if (CrossPlatformInputManager.GetButtonDown("Pause"))
                    Debug.Break();
            }
        }
    }

    /// <summary>
    /// Trigger handler run as a coroutine. Each damaging hit bumps hits, and the same call clears
    /// it 0.05 s after handling the hit. For a punch that comes after its 1 s wait, so other
    /// triggers, fruit included, are ignored for about 1.05 s.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        var counted = false;
        if (colliderTrigger.gameObject.tag == "DeadZone")
            StartCoroutine(MenosVida());

        if (hits == 0)
            if (colliderTrigger.gameObject.name == "LifeFruit")
                vida += 2;

        if (invuneravel == 0)
        {
            // Punch and ki blast hits are ignored during Berserker or while scapetimer is
            // non-zero; special hits only need invuneravel to be zero.
            if (Berserker == 0 && scapetimer == 0)
            {

                if (hits == 0)
                    if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
                    {
                        control = false;
                        combotimer = 0;

                        if (resistencia <= 0)
                            StartCoroutine(Groundeffect());

                        vida--;



                        hits++;

                        GetComponent<CharacterAnimator>().hit1 = true;
                        counted = true;
                        // Control stays off for 1 s; resistance loss and knockback are applied
                        // only after that wait.
                        yield return new WaitForSeconds(1);
                        control = true;
                        resistencia -= 4;
                        movetoback = movetobackcooldown[0];
                    }
            }

            if (Berserker == 0 && scapetimer == 0)
            {

                if (hits == 0)
                    if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
                    {
                        if (resistencia <= 0)
                            StartCoroutine(Groundeffect());
                        resistencia--;
                        vida--;



                        hits++;

                        GetComponent<CharacterAnimator>().hit = true;
                        counted = true;

                        movetoback = movetobackcooldown[0];

                    }
            }

            // A special hit cancels every running action of the player. Unlike the other hits, it
            // spawns the ground effect when resistance is still positive.
            if (hits == 0)
                if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
                {
                    dashtimer = 0;
                    combotimer = 0;
                    especialtimer = 0;
                    kiblasttimer = 0;
                    scapetimer = 0;
                    pressed = false;
                    pressed1 = false;
                    dasheffectobj.active = false;

                    Berserker = 0;
                    if (resistencia > 0)
                    {
                        StartCoroutine(Groundeffect());

                    }

                    resistencia -= 4;
                    vida--;


                    hits++;

                    GetComponent<CharacterAnimator>().hitImpact = true;
                    counted = true;

                    movetoback = movetobackcooldown[1];

                }
        }

        yield return new WaitForSeconds(0.05f);
        if (counted)
            hits = 0;

    }

    /// <summary>
    /// Locks other attacks for combocooldown, spawns the combo object parented to the player, then
    /// flashes each of the four punch effects for 0.1 s after a 0.1 s wait. Left uninterrupted,
    /// that takes 0.8 s, followed by a 0.5 s tail.
    /// </summary>
    public virtual IEnumerator Combo()
    {

        combotimer = combocooldown;
        inattacktimer = combotimer;
        var randanim = 0;
        if (control == true)
            if (invuneravel == 0)
            {
                var combo = (GameObject)Instantiate(comboObj, transform.position, target.transform.rotation);
                combo.transform.parent = transform;
            }

        var r = 0;
        while (r < 4)
        {
            // A step is skipped whole when the player is destroyed or invulnerable, so its punch
            // effect never turns on.
            if (destroyed == false && invuneravel == 0)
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
            r++;
        }
        speedbody.active = true;
        // Random.Range with int bounds gives 0 to 3 here.
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// Spawns the combo object at the target point, waits four times 0.2 s and then 0.5 s before
    /// clearing the attack state.
    /// </summary>
    public virtual IEnumerator Punchs()
    {

        combotimer = 0;
        var randanim = 0;
        if (control == true)
            if (invuneravel == 0)
            {
                var combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
                combo.transform.parent = transform;
            }

        var r = 0;
        while (r < 4)
        {
            yield return new WaitForSeconds(0.2f);
            randanim = UnityEngine.Random.Range(0, 4);
            r++;
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// The ki blast leaves only after the full cooldown, and only if the player still has control
    /// and is not invulnerable; energy is charged only then.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true)
            if (invuneravel == 0)
            {

                Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
                energia -= gastoEnergy[1];
            }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// The special grants Berserker at once and fires after 0.5 s, activating the speed lines
    /// canvas and charging energy only if the player can still act.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;

        yield return new WaitForSeconds(0.5f);

        if (control == true)
            if (invuneravel == 0)
            {
                exCanvas.ExActive();
                Instantiate(especialObj, target.transform.position, target.transform.rotation);
                energia -= gastoEnergy[3];
            }

        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// After a 1 s delay, sets the dash, Berserker and attack-lock timers together.
    /// </summary>
    public virtual IEnumerator Dash()
    {

        yield return new WaitForSeconds(1);

        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;



    }

    /// <summary>
    /// Ends the dash at once by clearing pressed1 and dashtimer, spawns the dash punch object and
    /// drifts forward for afterPPcooldown. The power punch animation is held for 0.5 s.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        pressed1 = false;
        dashtimer = 0;
        GetComponent<CharacterAnimator>().powerPunch = true;
        if (control == true)
            if (invuneravel == 0)
                Instantiate(dashObj, transform.position, target.transform.rotation);


        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        GetComponent<CharacterAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);

    }

    public virtual IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }

    /// <summary>
    /// Spawns the ground effect one second later at wherever the player is then.
    /// </summary>
    public virtual IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }

    public virtual void Main()
    {
    }
}
