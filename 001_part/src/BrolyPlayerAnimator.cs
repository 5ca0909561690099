/*
 * Drives a player character from cross-platform axes and buttons, using countdown timers that gate
 * one another: combo, dash, kiblast, especial, knockback, invulnerability and Berserker. Update
 * turns button presses into timer values and starts the Combo, Kiblast and Especial coroutines.
 * FixedUpdate counts those timers down, moves and turns the transform, refills energia, and copies
 * its state each step into a sibling CharacterAnimator and into PlayerPrefs. OnTriggerEnter reads
 * collider tags and names to apply damage, resistance loss and knockback, and uses the hits
 * counter to ignore further hits for a short window. Start runs its lookups before the first
 * FixedUpdate, which dereferences targetray, Player and the effect objects, and keeps control
 * false for its first two seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class BrolyPlayerAnimator : MonoBehaviour
{
    public bool control;
    public bool atacando;
    public int vida;
    public float energia;
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Indexed at 1 (cost per kiblast), 2 (cost per second while dashing) and 3 (cost per
    /// especial).
    /// </summary>
    public int[] gastoEnergy;

    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Drops on each punch, kiblast or especial hit; once it goes below zero, FixedUpdate refills
    /// it from resistenciavalue and starts invulnerability.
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
    public float afterPP;
    public float afterPPcooldown;

    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject kiblastObj;

    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;
    public GameObject[] especialObjAnim;


    public float movetoback;
    /// <summary>
    /// Entry 0 is the knockback time for punch and kiblast hits; entry 1 is for especial hits.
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
    /// The dash rays turn by this 5-degree step, so the 11 casts cover 0, 5, and so on up to 50
    /// degrees to one side of targetray.forward.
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
    /// <summary>
    /// Needs at least four slots, because Start writes indices 0 to 3 and Combo reads them in turn.
    /// </summary>
    public GameObject[] punchseffects;
    public GameObject speedbody;
    public bool pressionaranalogico;
    public float releasetimer;
    /// <summary>
    /// Latch that lets a release of the stick start the 0.5-second slide effect once; it goes back
    /// to 0 only while the stick is held.
    /// </summary>
    public int release;
    public GameObject slideeefect;

    /// <summary>
    /// Set to 0.3 when Dash is pressed; dash movement and its rays wait until this reaches 0.
    /// </summary>
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;
    public GameObject morteControll;
    public ExSpeedLines exCanvas;
    public float clossestenemyTime;
    public int hits;

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so every lookup below happens at once and
    /// only the control toggle waits two seconds.
    /// </summary>
    IEnumerator Start()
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
        if(speedbody == null)speedbody = Player.transform.Find("BodyNormal").gameObject;
        punchseffects[0] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find ("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find ("Punchs1/PunchL").gameObject;
		// Indices 2 and 3 hold the same PunchR and PunchL objects as 0 and 1, so hiding these two
		// hides all four.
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

    void FixedUpdate()
    {
        // CharacterAnimator.timers must have at least 10 entries; index 7 carries the stick
        // magnitude, and 8 and 9 both receive movetoback.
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
        // Written every physics step, so the stored values always match the latest step.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);

        myTransform = transform;
        RaycastHit hit;

        // Pins the character to a fixed height, whatever Translate did last step.
        float phsFF = -1.53f;
        transform.position = new Vector3(transform.position.x, phsFF, transform.position.z);
        {
            // Clearing the quaternion's z and then x parts leaves only y and w, which is a turn
            // about the up axis, so roll and pitch are removed.
            float zeroZ = 0;
            Quaternion rotationZ = transform.rotation;
            rotationZ.z = zeroZ;
            transform.rotation = rotationZ;
        }
        {
            int zeroX = 0;
            Quaternion rotationX = transform.rotation;
            rotationX.x = zeroX;
            transform.rotation = rotationX;
        }

        Vector3 rayDirection = targetray.forward;
        var xBot = CrossPlatformInputManager.GetAxis("Horizontal");
        var zBot = CrossPlatformInputManager.GetAxis("Vertical");

        // Used only for facing and for the animator magnitude; the actual walk translates along
        // transform.forward.
        movement = new Vector3(xBot * Time.deltaTime * speed, 0, zBot * Time.deltaTime * speed);
        clossestenemy nearestEnemy = GetComponent<clossestenemy>();

        // Refill starts after energia has stayed below 100 for 3 seconds, then runs at 7.5 per
        // second; for example, 20 reaches 100 after 3 + 80/7.5 ≈ 13.7 seconds. Kiblast and
        // Especial clear charge, which restarts the wait.
        if (!charge)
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
        if (charge)
        {
            energia += Time.deltaTime * 15 / 2;
        }
        if (energia > 100)
        {
            charge = false;
            energia = 100;
        }
        // Running out of energia also drops the dash hold flag, which ends the dash on this step.
        if (energia < 0)
        {
            energia = 0;
            pressed1 = false;
        }
        // MenosVida removes the object after one second; until then the destroyed branch below
        // pushes it backward.
        if (vida <= 0)
        {
            StartCoroutine(MenosVida());
            destroyed = true;
        }

        if (vida >= 6)
        {
            vida = 6;
        }



        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if (!destroyed)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);
            // Example: with resistenciavalue 8, two punch hits leave it at 0, and a third makes it
            // -4, which triggers the refill and invulnerability.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            // Every timer here uses this pattern: count down while positive, then clamp any
            // overshoot to exactly 0. The == 0 tests elsewhere therefore mean idle.
            if (!(recomporresisttimer <= 0))
            {
                recomporresisttimer -= Time.deltaTime;
            }
            if (recomporresisttimer < 0)
            {
                recomporresisttimer = 0;
            }
            // While invulnerable, atacando is held false and combo movement, dashing and the
            // starting of new attacks are suspended.
            if (!(invuneravel <= 0))
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0)
            {
                invuneravel = 0;
            }
            // Set by AttackPunch: after a power punch the character keeps sliding forward at a
            // third of speed.
            if (!(afterPP <= 0))
            {
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }
            if (afterPP < 0)
            {
                afterPP = 0;
            }


            if (control)
            {
                
                if (!(inattacktimer <= 0))
                {
                    inattacktimer -= Time.deltaTime;
                }
                if (inattacktimer < 0)
                {
                    inattacktimer = 0;
                }
                // The combo timer is frozen, not cleared, while invulnerable, so the combo resumes
                // when invulnerability ends.
                if(invuneravel == 0)
                {
                    if(!(combotimer <= 0))
                    {
                        transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                        combotimer -= Time.deltaTime;
                    }
                }
                if (combotimer < 0)
                {
                    combotimer = 0;
                }
                // During a kiblast, the stick only turns the character; the walk below is blocked
                // because inattacktimer is nonzero.
                if (!(kiblasttimer <= 0))
                {
                    if (movement != Vector3.zero)
                    {
                        transform.rotation = Quaternion.LookRotation(movement);
                    }
                    kiblasttimer -= Time.deltaTime;
                    nearestEnemy.especial = true;
                }
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                    nearestEnemy.especial = false;
                }
                if (!(dashantecipationtimer <= 0))
                {
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = true;
                }
                if(dashantecipationtimer < 0)
                {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.active = false;
                }
                if (invuneravel == 0)
                {
                    // pressed1 is true while Dash is held; dashtimer stays at dashcooldown from
                    // Update and is not counted down here. It ends when the button is released,
                    // energia runs out, or AttackPunch clears it.
                    if (pressed1)
                    {
                        if(!(dashtimer <= 0))
                        {
                            if(dashantecipationtimer == 0)
                            {
                                // Berserker is refilled every dash step, so it only starts
                                // counting down after the dash ends.
                                energia -= Time.deltaTime * gastoEnergy[2];
                                Berserker = Berserkercooldown;
                                dasheffectobj.active = true;
                                transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                                var i = 0;
                                posplayer = Player.position;
                                newdist = Vector3.Distance(transform.position, posplayer);
                                // rayDirection starts again from targetray.forward each step. i
                                // limits it to one AttackPunch per step, even if several rays hit.
                                for (var r = 0; r < 11; r++)
                                {
                                    Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
                                    if (i == 0)
                                    {
                                        if (Physics.Raycast(targetray.position, rayDirection, out hit, raydist, layermask))
                                        {
                                            StartCoroutine(AttackPunch());
                                            i = 1;
                                        }
                                    }

                                    rayDirection = stepAngle * rayDirection;
                                }
                            }
                        }
                    }
                }
                // Releasing the dash sets dashtimer to -0.1 rather than 0, so the block below
                // still runs once to turn off the dash effect, clear Berserker and then set the
                // timer back to 0.
                // It waits while a special runs, which keeps its Berserker.
                if (!pressed1 && especialtimer == 0)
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
                // clossestenemyTime starts at 1 in Especial, so the stick can turn the character
                // only during the first second of the special.
                if (!(especialtimer <= 0))
                {
                    if(clossestenemyTime < 0)
                    {
                        clossestenemyTime = 0;
                    }
                    if(!(clossestenemyTime <= 0))
                    {
                        clossestenemyTime -= Time.deltaTime;
                        if (movement != Vector3.zero)
                        {
                            transform.rotation = Quaternion.LookRotation(movement);
                        }
                    }
                    especialtimer -= Time.deltaTime;
                    nearestEnemy.especial = true;
                }
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                    nearestEnemy.especial = false;
                }
                // While Berserker runs, it cancels invulnerability. OnTriggerEnter also ignores
                // punch and kiblast hits while it is nonzero, so only an especial hit gets
                // through.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker < 0)
                {
                    Berserker = 0;
                }
                if (!(jumpbacktimer <= 0))
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (jumpbacktimer < 0)
                {
                    jumpbacktimer = 0;
                }
            }
        }
        
        

        // Knockback runs outside the control and destroyed checks, so a hit still pushes the
        // character back while control is off.
        if(!(movetoback <= 0))
        {
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        // Once the countdown passes below zero, the hit flags on CharacterAnimator are cleared as
        // well.
        if(movetoback <+ 0)
        {
            movetoback = 0;
            GetComponent<CharacterAnimator>().hit = false;
            GetComponent<CharacterAnimator>().hit1 = false;
            GetComponent<CharacterAnimator>().hitImpact = false;
        }
        // Walking needs every action to be idle. pressed blocks it while Kiblast is held, and it
        // moves along the facing that the rotation step below sets from the stick.
        if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0)
        {
            if (xBot != 0 || zBot != 0)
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

        // When the stick goes from held to released, this starts a 0.5-second slide effect.
        // release stays 1 until the stick is pushed again, so it fires only once per release.
        if (release == 0)
        {
            if(!pressionaranalogico)
            {
                releasetimer = 0.5f;
                release = 1;
            }
        }
        // The slide countdown pauses during an attack and resumes when inattacktimer is back to 0.
        if (inattacktimer == 0)
        {
            if (!(releasetimer <= 0))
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

        // Facing follows the stick whenever no attack or invulnerability blocks it, including
        // during a dash, which moves along this facing.
        if (control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)
        {
            transform.rotation = Quaternion.LookRotation(movement);
        }
    }

    /// <summary>
    /// Input is read here each frame; FixedUpdate acts on the timers and flags it sets.
    /// </summary>
    void Update()
    {
        if (!(destroyed == true))
        {
            // Releasing Kiblast clears pressed, which lets the walk in FixedUpdate run again.
            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast") == true)
            {
                pressed = false;
            }
            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash") == true)
            {
                dashtimer = -0.1f;
                pressed1 = false;
            }
            if (invuneravel == 0)
            {
                
                if (control && invuneravel == 0)
                {
                    // The press starts the 0.3-second anticipation; the dash itself starts below
                    // on the same frame if energia is positive.
                    if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash") == true)
                    {
                        pressed1 = true;
                        dashantecipationtimer = 0.3f;
                    }
                    // If the button is no longer held when dashtimer is idle and energia is
                    // positive, the dash hold flag is dropped.
                    if (dashtimer == 0)
                    {
                        if (energia > 0)
                        {
                            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash") == true)
                            {
                                dashtimer = dashcooldown;
                            }
                            else
                            {
                                pressed1 = false;
                            }
                        }
                        // These checks repeat dashtimer == 0, so a dash started just above blocks
                        // Combo, Kiblast and Especial on the same frame.
                        if (dashtimer == 0)
                        {
                            if (inattacktimer == 0)
                            {
                                if (combotimer == 0)
                                {
                                    // Holding Attack is enough to chain combos, each one starting
                                    // once combotimer and inattacktimer are back to 0.
                                    if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") == true || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack") == true)
                                    {
										StartCoroutine(Combo());
                                    }
                                }
                            }
                        }
                        if (dashtimer == 0)
                        {
                            if (inattacktimer == 0)
                            {
                                if (kiblasttimer == 0)
                                {
                                    // 20 is the minimum needed to start; the actual cost,
                                    // gastoEnergy[1], is taken when the shot spawns.
                                    if (energia >= 20)
                                    {
                                        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast") == true)
                                        {
                                            charge = false;
                                            pressed = true;
                                            StartCoroutine(Kiblast());
                                        }
                                    }
                                    
                                }
                            }
                        }
                        if (dashtimer == 0)
                        {
                            if (especialtimer == 0)
                            {
                                // 50 is the minimum needed to start; gastoEnergy[3] is taken when
                                // the special spawns.
                                if (energia >= 50)
                                {
                                    if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial") == true)
                                    {
                                        charge = false;
                                        StartCoroutine(Especial());
                                    }
                                }
                            }
                        }
                    }
                }

                if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause") == true)
                {
                    // Debug.Break pauses the editor; it does nothing in a player build.
                    Debug.Break();
                }
            }
        }
    }

    /// <summary>
    /// Unity runs a trigger handler that returns IEnumerator as a coroutine. hitsBefore records the
    /// count so the end of the method can tell whether this contact landed a hit.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        int hitsBefore = hits;
        if(colliderTrigger.gameObject.tag == "DeadZone")
        {
            // Falling into a DeadZone removes the character after one second, whatever its other
            // state.
            StartCoroutine(MenosVida());
        }
        if(hits == 0)
        {
            if(colliderTrigger.gameObject.name == ("LifeFruit"))
            {
                // The increase can overshoot, but FixedUpdate clamps vida to 6 on its next step.
                vida += 2;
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
                        // Control is removed for one second. The resistance loss, the knockback
                        // and the reset of hits below all wait until after that second, so hits
                        // stays at 1 for about 1.05 seconds.
                        if (colliderTrigger.gameObject.name == ("ImpulsePunchEnemy"))
                        {
                            control = false;
                            combotimer = 0;
                            if (resistencia <= 0)
                            {
                                StartCoroutine(Groundeffect());
                            }
                            vida -= 1;
                            hits += 1;
                            GetComponent<CharacterAnimator>().hit1 = true;
                            yield return new WaitForSeconds(1);
                            control = true;
                            resistencia -= 4;
                            movetoback = movetobackcooldown[0];
                        }
                        // Unlike a punch, a kiblast takes only 1 resistance and starts knockback
                        // at once, without removing control.
                        if (colliderTrigger.gameObject.name == ("ImpulseKiblastEnemy"))
                        {
                            if (resistencia <= 0)
                            {
                                StartCoroutine(Groundeffect());
                            }
                            resistencia -= 1;
                            vida -= 1;
                            hits += 1;
                            GetComponent<CharacterAnimator>().hit = true;
                            movetoback = movetobackcooldown[0];
                        }
                    }
                }
            }
            // An especial hit ignores Berserker and scapetimer. It cancels every action timer and
            // held input, then uses the longer knockback at movetobackcooldown[1].
            if (hits == 0)
            {
                if (colliderTrigger.gameObject.name == ("ImpulseEspecialEnemy"))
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
                    // This test is the reverse of the punch and kiblast branches, which start the
                    // ground effect only when resistencia is at or below 0.
                    if (resistencia > 0)
                    {
                        StartCoroutine(Groundeffect());
                    }
                    resistencia -= 4;
                    vida -= 1;
                    hits += 1;
                    GetComponent<CharacterAnimator>().hitImpact = true;
                    movetoback = movetobackcooldown[1];
                }
            }
        }
        // The hit window lasts 0.05 seconds; any contact during it sees hits above 0 and does
        // nothing.
        if (hits > hitsBefore)
        {
            yield return new WaitForSeconds(0.05f);
            hits = 0;
        }
    }

    IEnumerator Combo() //Combo no inimigo
    {//Combo
        // FixedUpdate moves the character forward at a third of speed while combotimer runs, and
        // inattacktimer blocks walking and new attacks for the same time.
        combotimer = combocooldown;
        inattacktimer = combotimer;
        var randanim = 0;
        if (control == true) //Solta o objeto de combo
        { //Objeto
            if (invuneravel == 0)
            { //Posiciona
                // The combo object is parented to the character, so it follows the character
                // during the forward glide.
                GameObject combo = (GameObject)Instantiate(comboObj, transform.position, target.transform.rotation);
                combo.transform.parent = transform;
            } //FIM Posiciona
        } //FIM Objeto
        // Each punch shows one effect for 0.1 seconds after a 0.1-second wait, so the four punches
        // take 0.8 seconds and alternate right, left, right, left. If the character is
        // invulnerable or destroyed, the remaining steps skip with no wait.
        for (var i = 0; i < 4; i++) //Duração
        { //For
            if (!destroyed == true) //Destroyed
            { //Destroyed
                if (invuneravel == 0) //Invuneravel
                { //Inv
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
                } //FIM Inv
            } //FIM Destroyed
        } //FIM for
        speedbody.active = true;
        // randomattack gets a new value from 0 to 3 after each action coroutine.
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    } //FIM Combo


    /// <summary>
    /// Same tail as Combo, but spawns at the target's position, clears combotimer instead of
    /// setting it, and runs four 0.2-second waits with no effects.
    /// </summary>
    IEnumerator Punchs() //Combo no inimigo
    {//Combo
        combotimer = 0;
        var randanim = 0;
        if (control == true) //Solta o objeto de combo
        { //Objeto
            if (invuneravel == 0)
            { //Posiciona
                GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
                combo.transform.parent = transform;
            } //FIM Posiciona
        } //FIM Objeto
        for (var i = 0; i < 4; i++) //Duração
        { //For
            yield return new WaitForSeconds(0.2f);
            randanim = UnityEngine.Random.Range(0, 4);
        } //FIM for
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    } //FIM Combo

    IEnumerator Kiblast()
    {
        // The shot spawns only after the full cooldown, as kiblasttimer reaches 0. Energy is spent
        // only if the shot actually spawns.
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true)
        { //Objeto
            if (invuneravel == 0)
            { //Posiciona
                Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
                energia -= gastoEnergy[1];
            } //FIM Posiciona
        } //FIM Objeto
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    IEnumerator Especial()
    {
        // Berserker starts here and blocks punch and kiblast hits for the special's opening. The
        // spawn, the speed-line effect and the energy cost wait 0.8 seconds and are skipped if
        // control is off or the character is invulnerable.
        clossestenemyTime = 1;
        especialObjAnim[0].active = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(0.8f);
        if (control == true)
        { //Objeto
            if (invuneravel == 0)
            { //Posiciona
                exCanvas.ExActive();
                Instantiate(especialObj, target.transform.position, target.transform.rotation);
                energia -= gastoEnergy[3];
            } //FIM Posiciona
        } //FIM Objeto
        randomattack = UnityEngine.Random.Range(0, 4);
        // The special's animation object is hidden even when the spawn was skipped.
        especialObjAnim[0].active = false;
        wait = 0;
    }

    /// <summary>
    /// After one second, sets Berserker and the dash and attack-lock timers together.
    /// </summary>
    IEnumerator Dash()
    {
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    IEnumerator AttackPunch()
    {
        // Clearing pressed1 and dashtimer ends the dash, so the ray fan in FixedUpdate stops on
        // the next step.
        pressed1 = false;
        dashtimer = 0;
        GetComponent<CharacterAnimator>().powerPunch = true;
        if (control == true)
        { //Objeto
            if (invuneravel == 0)
            { //Posiciona
                Instantiate(dashObj, transform.position, target.transform.rotation);
            } //FIM Posiciona
        } //FIM Objeto
        // afterPP keeps the character gliding forward after the punch, and the powerPunch animator
        // flag stays on for 0.5 seconds.
        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        GetComponent<CharacterAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }

    IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(1);
        // Removes the whole character, which also stops every coroutine it is running.
        Destroy(gameObject);
    }

    IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1);
        // The effect spawns one second after the hit, at the position the character has reached by
        // then.
        Instantiate(groundeffect, transform.position, transform.rotation);
    }
}
