/*
 * Runs a player-controlled fighter in Unity. Start finds the effect children, sets animation
 * layers and holds input off for two seconds. Update reads button edges and either starts the
 * attack coroutines or sets timers. FixedUpdate counts those timers down each physics step and
 * drives movement, energy, knockdown and which animation plays. OnTriggerEnter applies damage and
 * knockback from enemy hitboxes, which it tells apart by object name. The parts share public float
 * timers in which zero means idle, so changing where one is set or cleared changes what the others
 * allow.
 */
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class A18 : MonoBehaviour
{
    /// <summary>
    /// When false, FixedUpdate skips timers, dashing and steering, and Update ignores input. Start
    /// keeps it false for the first two seconds, and an enemy punch clears it for one second.
    /// </summary>
    public bool control;

    public bool atacando;

    /// <summary>
    /// Life. FixedUpdate caps it at 6, and a value of zero or less starts destruction.
    /// </summary>
    public int vida;



    /// <summary>
    /// Kept between 0 and 100 by FixedUpdate. Attacks spend it and the recharge logic refills it.
    /// </summary>
    public float energia;



    /// <summary>
    /// Seconds that energy must stay below 100 before recharging starts. It is reset to 3 each time
    /// recharging begins.
    /// </summary>
    public float delaytocharge;

    public bool charge;

    /// <summary>
    /// The shown code reads index 1 for the kiblast cost, index 2 for the dash drain per second and
    /// index 3 for the special cost.
    /// </summary>
    public int[] gastoEnergy;

    public Transform Player;

    public Transform myTransform;

    public Animation anim;

    /// <summary>
    /// Seconds of knockdown left. While it is above zero, hit animations get higher layers, attacks
    /// are cancelled and input is ignored.
    /// </summary>
    public float invuneravel;

    public float invunecooldown;

    /// <summary>
    /// Punch and special hits subtract 4 and kiblast hits subtract 1. Once it drops below zero,
    /// FixedUpdate restores it to resistenciavalue and starts a knockdown.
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
    /// Blocks movement, steering and new attacks while any attack is running.
    /// </summary>
    public float inattacktimer;

    public float combotimer;

    public float combocooldown;

    public GameObject comboObj;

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
    /// Seconds of backward knockback. Index 0 of movetobackcooldown is used for punch and kiblast
    /// hits, index 1 for special hits.
    /// </summary>
    public float movetoback;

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
    /// While it is above zero, FixedUpdate forces invuneravel to 0, and enemy punch and kiblast
    /// hits are ignored.
    /// </summary>
    public float Berserker;

    public float Berserkercooldown;

    public bool destroyed;

    public GameObject destroyedObj;

    public float dist;

    public float distMax;

    public float distMin;

    /// <summary>
    /// True while the kiblast button is held. It blocks stick movement.
    /// </summary>
    public bool pressed;
    /// <summary>
    /// True while dash is held. Energy reaching zero clears it, which ends the dash.
    /// </summary>
    public bool pressed1;
    public int randomattack;

    public LayerMask layermask;

    /// <summary>
    /// A 5-degree turn about the vertical axis. The dash applies it between rays to fan them out.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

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

    /// <summary>
    /// Seconds of slide after the stick is released. The release flag lets it start only once per
    /// release.
    /// </summary>
    public float releasetimer;

    public int release;

    public GameObject slideeefect;

    /// <summary>
    /// The 0.3 second wind-up before a dash moves. The dash cannot move while it is above zero.
    /// </summary>
    public float dashantecipationtimer;

    public int dashantecipation;

    public GameObject dashantecipationeffect;

    public GameObject morteControll;

    public ExSpeedLines exCanvas;

    /// <summary>
    /// Runs as a coroutine. punchseffects must already have at least four slots, because indices 0
    /// to 3 are written.
    /// </summary>
    public IEnumerator Start()
    {

        // Looks up objects by name and tag, so each Find below throws if its object is absent.
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();

        energia = 100f;

        delaytocharge = 3;
        // defain o player como targget
        Player = GameObject.FindGameObjectWithTag("Player").transform;

        // pega componente animation
        anim = GetComponent<Animation>();

        // Attacks spawn at this child's position and rotation, and dash rays start from targetray.
        target = Player.transform.Find("target(Player)").gameObject;

        targetray = Player.transform.Find("targetray(Player)").transform;

        dasheffectobj = Player.transform.Find("DashNormal").gameObject;
        destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
        dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
        slideeefect = Player.transform.Find("effectslide").gameObject;

        if (speedbody == null)
            speedbody = Player.transform.Find("BodyNormal").gameObject;

        // Slots 2 and 3 point at the same objects as slots 0 and 1, so the four-hit combo
        // alternates right and left effects.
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

        //priority
        anim["dash_001"].layer = -1;
        // The dash animation runs on layer -1, below the others, so any other clip overrides it.
        anim["PowerPunch"].layer = 3;
        control = false;
        // Input is locked for the first two seconds.
        yield return new WaitForSeconds(2);
        control = true;

    }

    public void FixedUpdate()
    {
        // Life and energy are saved to PlayerPrefs every physics step, for other scripts to read.
        PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia",energia);
        myTransform = transform;
        // Pins the height to -1.53 so knockback and drift cannot lift or sink the fighter.
        float Z = -1.53f;
        Vector3 position = transform.position;

        position.y = Z;

        transform.position = position;

        int Znot = 0;
        // Zeroing the x and z parts of the quaternion leaves only the y and w parts, so the
        // rotation is about the vertical axis alone.
        Quaternion rot = transform.rotation;

        rot.z = Znot;
        transform.rotation = rot;

        int Xnot = 0;
        Quaternion rot1 = transform.rotation;
        rot1.x = Xnot;

        transform.rotation = rot1;
        Vector3 direction = targetray.forward;

        RaycastHit hit;

        float H = CrossPlatformInputManager.GetAxis("Horizontal");
        float V = CrossPlatformInputManager.GetAxis("Vertical");
        // Scaled by deltaTime and speed, but used only for facing and for zero checks. Movement
        // itself translates along forward.
        movement = new Vector3(H * Time.deltaTime * speed, 0f, V * Time.deltaTime * speed);

        clossestenemy closs = GetComponent<clossestenemy>();

        // Raising the hit and fall clips to layers 9 and 10 during knockdown lets them override
        // the attack clips. The dash clip is also lifted so the Stop calls below can end it.
        if (invuneravel > 0)
        {
            anim["caido_001"].layer = 9;
            anim["HitImpact"].layer = 10;
            anim["Hit"].layer = 10;
            anim["Hit_001"].layer = 10;
            anim["dash_001"].layer = 10;
        }
        if (invuneravel <= 0)
        {
            //priority
            anim["caido_001"].layer = 0;
            anim["HitImpact"].layer = 0;
            anim["Hit"].layer = 0;
            anim["Hit_001"].layer = 0;
            anim["dash_001"].layer = -1;
        }
        // Recharging starts once energy has stayed below 100 for three seconds. It then adds 7.5
        // per second, so filling from 0 takes about 13.3 seconds. Kiblast and special clear
        // charge, which restarts the three-second wait.
        if (!charge)
        {
            if (energia < 100 )
            {
                delaytocharge -= Time.deltaTime;
                if (delaytocharge < 0)
                {
                    charge = true;
                    delaytocharge = 3;
                }
            }
        }
        
        if (charge)
            energia += Time.deltaTime * 15 / 2;

        if (energia > 100)
        {
            charge = false;
            energia = 100;
        }

        // Running out of energy also releases the dash.
        if (energia < 0)
        {
            energia = 0;
            pressed1 = false;
        }

        // Starts a new MenosVida every step while life stays at zero or below. The first one to
        // finish its one-second wait destroys the object.
        if (vida <= 0)
        {
            StartCoroutine(MenosVida());

            destroyed = true;
        }
        if (vida >= 6)
        {
            vida = 6;
        }

        // When defeated, plays the impact clip and slides backward until MenosVida destroys the
        // object.
        if (destroyed == true)
        {
            control = false;
            anim.CrossFade("HitImpact", 0.3f, PlayMode.StopAll);
            destroyedObj.active = true;

            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if (destroyed == false)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);
            // Example with resistenciavalue 10: three punches take it 10, 6, 2, -2. On the next
            // step it refills to 10 and both the recovery timer and the knockdown timer start.
            if (resistencia < 0)
            {
                    Debug.Log("aaaaaa");
                    recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;

            }
            if (recomporresisttimer > 0)
            {
                // With resistenciacooldown 4, the fall clip plays while 3 to 1 seconds remain.
                if (recomporresisttimer > 1 && recomporresisttimer < 3)
                    anim.CrossFade("caido_001", 0.3f, PlayMode.StopAll);
                recomporresisttimer -= Time.deltaTime;

            }
            if (recomporresisttimer < 0)
                recomporresisttimer = 0;

            if (invuneravel > 0)
            {
                atacando = false;
                anim.Stop("dash_001");
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0)
                invuneravel = 0;

            // The get-up clip plays during the last second of the knockdown.
            if(invuneravel > 0 && invuneravel < 1)
                anim.CrossFade("levantar", 0.3f, PlayMode.StopAll);

            if (afterPP > 0)
            {
                anim.Stop("dash_001");
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);

                afterPP -= Time.deltaTime;
            }
            if (afterPP < 0)
                afterPP = 0;        

            
            //CONTROLE

            if (control == true)
            {

                // Everything in this block runs only while control is true and the fighter is not
                // defeated.
                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;

                if (inattacktimer < 0)
                    inattacktimer = 0;

                // The combo's forward lunge at a third of speed advances only while the fighter is
                // not knocked down.
                if(invuneravel == 0)
                    if (combotimer > 0)
                    {
                        anim.Stop("dash_001");
                    transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);


                    combotimer -= Time.deltaTime;
                    }
                if (combotimer < 0)
                    combotimer = 0;

                // Steering is allowed during a kiblast. closs.especial stays true until the timer
                // ends.
                if (kiblasttimer > 0)
                {
                    if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);


                    kiblasttimer -= Time.deltaTime;
                    closs.especial = true;
                }
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                    closs.especial = false;
                }

                if (dashantecipationtimer > 0)
                {
                    anim.CrossFade("dashantecipation", 0.3f, PlayMode.StopAll);
                    anim["dashantecipation"].speed = 1;
                    anim.Stop("pose_004");
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = true;
                }
              
                if (dashantecipationtimer < 0)
                {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.active = false;
                }



                // Holding dash after the wind-up drains gastoEnergy[2] energy per second and keeps
                // Berserker full, so hits are ignored. It also moves forward at dashspeed and
                // casts 11 rays from targetray, turning 5 degrees between each, which covers 0 to
                // 50 degrees on one side. The first ray that hits layermask ends the dash with
                // AttackPunch. dashh limits that to once per step.
                if (invuneravel == 0 && pressed1  &&  dashtimer > 0 && dashantecipationtimer == 0)
                {

                    energia -= Time.deltaTime * gastoEnergy[2];
                    anim.Stop("pose_004");
                    Berserker = Berserkercooldown;
                    dasheffectobj.active = true;
                    //RAY PARA DASH
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    if(atacando==false)
                    anim.CrossFade("dash_001", 0.3f, PlayMode.StopAll);
                    bool dashh = false;
                    posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, direction * raydist, Color.green);

                        if (dashh == false && (Physics.Raycast(targetray.position, direction, out hit, raydist, layermask)))
                        {
                            anim.Stop("dash_001");
                            StartCoroutine(AttackPunch());
                            dashh = true;
                        }
                        direction = stepAngle * direction;
                    }



                }
                // Letting go of dash sets the timer just below zero so the block below clears the
                // dash effect, Berserker and wait in one place. It waits while a special runs, which
                // keeps its Berserker.
                if (pressed1 == false && especialtimer == 0)
                {
                    dashtimer = -0.1f;
                }
                if (dashtimer < 0)
                {
                    Berserker = 0;
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;
                }




                // Steering is allowed only during the first second. With especialcooldown 3, that
                // is while 3 to 2 seconds remain.
                if (especialtimer > 0)
                {
                    if (especialtimer > especialcooldown - 1)
                    {
                        if (movement != Vector3.zero)
                            transform.rotation = Quaternion.LookRotation(movement);

                    }


                    especialtimer -= Time.deltaTime;
                    closs.especial = true;
                }
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                    closs.especial = false;
                }
                // Holding Berserker above zero cancels any knockdown each step.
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
                    anim.CrossFade("jumpBack", 0.3f, PlayMode.StopAll);
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);

                }
                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;
            }
        }
        // Runs outside the control and defeat checks, so knockback still moves a fighter whose
        // input is locked.
        if (movetoback > 0)
        {
            anim.Stop("dash_001");
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);

        }
        if (movetoback < 0)
            movetoback = 0;
        //MOVIMENTO
        if (control == true && destroyed == false && atacando == false && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0)
            if ((CrossPlatformInputManager.GetAxis("Horizontal") != 0) || (CrossPlatformInputManager.GetAxis("Vertical") != 0))
            {
                
                pressionaranalogico = true;
                release = 0;
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
                anim.Stop("pose_004");
                anim.Stop("levantar");
                if (afterPP == 0)
                    anim.CrossFade("dash_001", 0.3f, PlayMode.StopAll);

            }
            else
                pressionaranalogico = false;
                
            

            

        // The first idle-stick step after moving starts a 0.5 second slide. release stays 1 until
        // the stick moves again.
        if (release == 0 && pressionaranalogico == false)
        {
            releasetimer = 0.5f;
            release = 1;
        }
        if (inattacktimer == 0 && releasetimer > 0)
        {
            slideeefect.active = true;
            anim.Stop("dash_001");
            // The stop animation plays only when no dash is held.
            if (dashtimer == 0)
            {
                anim.CrossFade("dashStopGround", 0.3f, PlayMode.StopAll);
                anim["dashStopGround"].speed = 3;

            }
            releasetimer -= Time.deltaTime;
        }
        if(releasetimer < 0)
        {
            slideeefect.active = false;
            releasetimer = 0;
        }


        if (control == true && destroyed == false && invuneravel == 0  && inattacktimer == 0 && movement != Vector3.zero)
        {
            transform.rotation = Quaternion.LookRotation(movement);
        }
        // Falls back to the idle pose only when there is no input and every action timer is zero.
        if (movement == Vector3.zero &&destroyed == false && invuneravel == 0 && inattacktimer == 0 && dashtimer == 0 && kiblasttimer == 0 && especialtimer == 0 && combotimer == 0 && releasetimer == 0)
        {
            anim.Stop("dash_001");
            anim.CrossFade("pose_004");
        }

    }


    /// <summary>
    /// Button edges are read in Update because GetButtonDown and GetButtonUp last one frame, which
    /// a physics step can miss.
    /// </summary>
    void Update()
    {
        if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
            pressed = false ;

        if (CrossPlatformInputManager.GetButtonUp("Dash"))
        {
            // -0.1 makes FixedUpdate clear the dash effect, Berserker and wait on its next step.
            dashtimer = -0.1f;
            pressed1 = false;
        }

        if (destroyed == false && invuneravel == 0)
        {
            if (control && invuneravel == 0 )
            {





                if (CrossPlatformInputManager.GetButtonDown("Dash"))
                {
                    pressed1 = true;
                    // Each press starts the 0.3 second wind-up before the dash moves.
                    dashantecipationtimer = 0.3f;
                }

                // FixedUpdate never counts dashtimer down. It stays at dashcooldown until a
                // release, empty energy or a power punch resets it.
                if (dashtimer == 0 && energia > 0)
                {

                    if (CrossPlatformInputManager.GetButton("Dash"))
                        dashtimer = dashcooldown;
                    else pressed1 = false;
                }
                if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
                    if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                        StartCoroutine(Combo());

                // Needs at least 20 energy. The kiblast costs gastoEnergy[1] only if it actually
                // fires.
                if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20)
                    if (CrossPlatformInputManager.GetButton("Kiblast"))
                    {
                        charge = false;
                        pressed = true;
                        StartCoroutine(Kiblast());
                    }
                if (dashtimer == 0 && especialtimer == 0 && energia >= 50)
                    if (CrossPlatformInputManager.GetButtonDown("Especial"))
                    {
                        charge = false;
                        StartCoroutine(Especial());
                    }


                // Debug.Break pauses the player in the Unity editor.
                if (CrossPlatformInputManager.GetButtonDown("Pause"))
                    Debug.Break();
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine, so the one-second wait in the punch branch delays the rest of this
    /// call. hits is local, so one trigger applies at most one damage branch.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        int hits = 0;
        if (colliderTrigger.gameObject.tag == "DeadZone")
        {
            // Falling into the dead zone destroys the fighter after one second.
            StartCoroutine(MenosVida());

        }
        if (hits == 0)
        {
            if (colliderTrigger.gameObject.name == "LifeFruit")
            {
                // FixedUpdate caps life at 6 again.
                vida += 2;
            }
        }
        if (invuneravel == 0)
        {

            if (Berserker == 0 && scapetimer == 0)
            {
                if (hits == 0)
                {
                    if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
                    {
                        // Life drops at once, but the resistance loss and knockback wait one
                        // second. The knockdown check therefore sees the new value only after
                        // that.
                        control = false;
                        combotimer = 0;
                        if (resistencia > 0)
                            anim.CrossFade("Hit_001", 0.3f, PlayMode.StopAll);
                        if (resistencia <= 0)
                        {
                            anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopAll);
                            StartCoroutine(Groundeffect());
                        }

                        vida -= 1;
                        hits++;
                        yield return new WaitForSeconds(1f);
                        control = true;
                        resistencia-=4;
                        movetoback = movetobackcooldown[0];
                    }

                    // Kiblast hits neither lock control nor reset the combo.
                    if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
                    {
                        if (resistencia > 0)
                            anim.CrossFade("Hit");
                        if (resistencia <= 0)
                        {
                            anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopAll);
                            StartCoroutine(Groundeffect());
                        }
                        resistencia-=1;
                        vida -= 1;
                        hits++;
                        movetoback = movetobackcooldown[0];
                    }
                }

            }
            if (hits == 0)
            {
                // Special hits ignore Berserker and cancel every ongoing action, input hold and
                // dash effect.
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
                        anim.CrossFade("HitImpact", 0.3f, PlayMode.StopAll);
                        StartCoroutine(Groundeffect());
                    }
                    resistencia-=4;
                    vida -= 1;
                    hits++;
                    movetoback = movetobackcooldown[1];
                }
            }
        }
    }


    /// <summary>
    /// Locks input for combocooldown. comboObj is parented to the fighter so it moves along with
    /// it. Each of the four punches takes 0.2 seconds: the effect shows after 0.1 seconds and hides
    /// 0.1 seconds later. The remaining punches are skipped once the fighter is defeated or knocked
    /// down.
    /// </summary>
    public IEnumerator Combo()
    {

        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = 0;
        if (control == true && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }

        for (int r = 0; r < 4; r++)
        {
            if (destroyed == false && invuneravel == 0)
            {
                speedbody.active = false;
                if (r == 0)
                {


                    anim.Play("SocoR_001", PlayMode.StopAll);
                    anim["SocoR_001"].speed = 5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].active = true;

                }


                if (r == 1)
                {

                    anim.Play("SocoL_001", PlayMode.StopAll);
                    anim["SocoL_001"].speed = 5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].active = true;

                }

                if (r == 2)
                {

                    anim.Play("SocoR_001", PlayMode.StopAll);
                    anim["SocoR_001"].speed = 5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].active = true;

                }

                if (r == 3)
                {
                    anim.Play("SocoL_001", PlayMode.StopAll);
                    anim["SocoL_001"].speed = 5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].active = true;

                }

                yield return new WaitForSeconds(0.1f);
                punchseffects[r].active = false;
                Debug.Log(randanim);
            }
        }
        // The body effect hidden during the punches is restored after the last one.
        speedbody.active = true;
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }
    /// <summary>
    /// Plays four cross-faded strikes 0.2 seconds apart. The first is always SocoR and each later
    /// one is picked at random from four clips.
    /// </summary>
    public IEnumerator Punchs()
    {

        combotimer = 0;
        int randanim = 0;
        if (control == true && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }

        for (int r = 0; r < 4;)
        {
            if (randanim == 0)
            {
                anim.CrossFade("SocoR");
                anim["SocoR"].speed = 5;
            }


            if (randanim == 1)
            {

                anim.CrossFade("SocoL");
                anim["SocoL"].speed = 5;
            }

            if (randanim == 2)
            {
                anim.CrossFade("ChuteR");
                anim["ChuteR"].speed = 5;
            }

            if (randanim == 3)
            {

                anim.CrossFade("ChuteL");
                anim["ChuteL"].speed = 5;
            }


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
   /// Fires only after the full kiblastcooldown has passed. Energy is spent only if control is
   /// still held and the fighter is not knocked down at that moment.
   /// </summary>
   public  IEnumerator Kiblast()
    {

        anim.CrossFade("Kiblast", 0.3f, PlayMode.StopAll);
        anim["Kiblast"].speed = 1;

        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true && invuneravel == 0)
        {
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[1];
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }
   /// <summary>
   /// Sets Berserker first, so the wind-up ignores punch and kiblast hits. It fires after 0.5
   /// seconds, under the same checks as Kiblast.
   /// </summary>
   public IEnumerator Especial()
    {

        Berserker = Berserkercooldown;

        anim.CrossFade("KiBlastAssult_001", 0.3f, PlayMode.StopAll);
        anim["KiBlastAssult_001"].speed = 2;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(0.5f);
        if (control == true && invuneravel == 0)
        {
            exCanvas.ExActive();



            Instantiate(especialObj, target.transform.position, target.transform.rotation);

            energia -= gastoEnergy[3];
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }
   /// <summary>
   /// After one second, sets the dash and attack timers and refills Berserker.
   /// </summary>
   public IEnumerator Dash()
    {
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }
    /// <summary>
    /// Cuts off the dash at once, including pressed1 and dashtimer, and starts the afterPP drift.
    /// The dash effect and atacando are cleared after 0.5 seconds.
    /// </summary>
    public IEnumerator AttackPunch()
    {
        pressed1 = false;
        dashtimer = 0;
        anim.CrossFade("PowerPunch");
        anim["PowerPunch"].speed = 2;
        if (control == true && invuneravel == 0)
            Instantiate(dashObj, target.transform.position, target.transform.rotation);
        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }

    /// <summary>
    /// Destroys this fighter after one second.
    /// </summary>
    public IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }


    /// <summary>
    /// Spawns the ground effect one second later, at the fighter's position at that time.
    /// </summary>
    public IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }
    
}
