/*
 * A Unity controller for a player-driven fighter. Update reads buttons and either sets countdown
 * timers or starts coroutines. FixedUpdate counts those timers down each physics step, moving the
 * body, switching animation clips and spending or recharging energy. For most of these float
 * timers, zero means idle. A negative value is a one-step signal that is clamped back to zero.
 * OnTriggerEnter takes damage from enemy colliders matched by object name. The coroutines spawn
 * attack prefabs at target's position and clear state after fixed delays.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerControllerFinal3 : MonoBehaviour
{
    /// <summary>
    /// When false, FixedUpdate skips the timer and attack block and all stick movement and turning.
    /// A punch hit clears it for one second, and death clears it for good.
    /// </summary>
    public bool control;
    public bool atacando;
    public int vida;

    /// <summary>
    /// Only the upper end is clamped, at 100. Dash drains it per step, so it can end slightly below
    /// zero before the dash stops.
    /// </summary>
    public float energia;
    /// <summary>
    /// Seconds of idle energy below 100 before recharging starts. It is reset to 3 after each wait.
    /// </summary>
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Read at index 1 (kiblast cost), 2 (dash drain per second, and twice the recharge rate) and 3
    /// (special cost), so it needs at least four entries.
    /// </summary>
    public int[] gastoEnergy;

    public Transform Player;
    public Transform myTransform;

    public Animation anim;

    //Resist
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Lowered by hits. Once below zero, FixedUpdate starts a knockdown and refills it from
    /// resistenciavalue.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    public float recomporresisttimer;
    public float resistenciacooldown;

    //Speed
    public float speed;
    public float rotspeed;
    public float dashspeed;

    //Cast
    public GameObject target;
    public Transform targetray;
    public float raydist;

    /// <summary>
    /// While above zero, stick movement, the move animation and turning toward the stick are
    /// blocked.
    /// </summary>
    public float inattacktimer;

    //Combo
    public float combotimer;
    public float combocooldown;
    public GameObject comboObj;

    //Dash
    public float dashtimer;
    public float dashcooldown;
    public GameObject dashObj;
    public GameObject dasheffectobj;
    /// <summary>
    /// Seconds of slow forward slide after a power punch.
    /// </summary>
    public float afterPP;
    public float afterPPcooldown;

    //Kiblast
    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject kiblastObj;

    //Especial
    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;

    //MoveToBack
    public float movetoback;
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;

    //action
    public float atacipationactiontime;
    public float[] atacipationactioncooldown;

    public int wait;
    public float scapetimer;
    public float scapecooldown;
    public float jumpbacktimer;
    public float jumpbackcooldown;

    //Slide
    public float slide;
    public float slidecooldown;

    //Berserker
    public float Berserker;
    public float Berserkercooldown;

    public bool destroyed;
    public GameObject destroyedObj;

    //Ia
    public float dist;
    public float distMax;
    public float distMin;

    //attack
    public bool pressed;
    public bool pressed1;
    public int randomattack;

    //Raycast
    public LayerMask layermask;
    /// <summary>
    /// Each dash ray is turned 5 degrees about the vertical axis from the previous one. Eleven rays
    /// span 50 degrees from targetray's forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis( 5, Vector3.up );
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
    /// Together with release and releasetimer, this drives the one-shot slide-stop played after the
    /// stick is let go.
    /// </summary>
    public bool pressionaranalogico;
    public float releasetimer;
    public int release;
    public GameObject slideeefect;

    //Dashantecipation
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;


    public virtual void Start()
    {
        // Requires an object tagged Player. Without one, FindGameObjectWithTag returns null and
        // reading .transform throws.
        energia = 100;
        delaytocharge = 3;
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        // With dash_001 on layer -1, any clip on a higher layer overrides it during blending.
        anim["dash_001"].layer = -1;
        anim["PowerPunch"].layer = 3;
    }

    public virtual void FixedUpdate()
    {
        // Health and energy are copied into PlayerPrefs under Vida and Energia every step.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);

        myTransform = transform;

        // Pins the height at -1.53. It then zeroes the rotation's z and x quaternion components,
        // leaving only y and w, which is a turn about the vertical axis.
        transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
        Quaternion rotation = transform.rotation;
        rotation.z = 0;
        transform.rotation = rotation;
        rotation = transform.rotation;
        rotation.x = 0;
        transform.rotation = rotation;

        // A working copy of the ray direction. The dash sweep rotates it in place, so targetray
        // itself is not changed.
        Vector3 fwrd = targetray.forward;

        RaycastHit hit;

        float moveHorizontal = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
		float moveVertical = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");

		// Scaled by speed and deltaTime, but only its direction matters. It feeds LookRotation and
		// zero checks, while the actual translation uses forward times speed.
		movement = new Vector3 (moveHorizontal * Time.deltaTime * speed, 0.0f, moveVertical * Time.deltaTime * speed);

        // The kiblast and special branches write this component's especial flag. They would throw
        // if the component is absent.
        clossestenemy caguin = GetComponent<clossestenemy>();





        // While invulnerable, the fall and hit clips sit on layers 9 and 10, above the attack and
        // move clips. Afterwards they drop to 0 and dash returns to -1.
        if ( invuneravel > 0 )
        {
            anim["caido_001"].layer = 9;
            anim["HitImpact"].layer = 10;
            anim["Hit"].layer = 10;
            anim["Hit_001"].layer = 10;
            anim["dash_001"].layer = 10;
        }
        if ( invuneravel <= 0 )
        {
            anim["caido_001"].layer = 0;
            anim["HitImpact"].layer = 0;
            anim["Hit"].layer = 0;
            anim["Hit_001"].layer = 0;
            anim["dash_001"].layer = -1;
        }






        // Recharge: once energy is below 100 and a 3 second wait ends, energy rises by
        // gastoEnergy[2]/2 per second until it passes 100. There it is clamped and charging stops.
        // For example, with gastoEnergy[2] = 20, it climbs 10 per second, so 40 reaches 100 in 6
        // seconds. Kiblast and Especial clear charge, which pauses recharge and runs the wait
        // again.
        if ( charge == false && energia < 100  )
        {
            delaytocharge -= Time.deltaTime;
            if ( delaytocharge < 0 )
            {
                charge = true;
                delaytocharge = 3;
            }
        }
        if( charge == true )
            energia += Time.deltaTime * gastoEnergy[2] / 2;
        if( energia > 100 )
        {
            charge = false;
            energia = 100;
        }






        if ( vida <= 0 )
        {
            StartCoroutine( MenosVida() );
            destroyed = true;
        }
        // Once destroyed, control is turned off, HitImpact plays, destroyedObj is shown and the
        // body slides backward at movetobackforce every step.
        if ( destroyed == true )
        {
            control = false;
            anim.CrossFade("HitImpact");
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime, Space.Self);
        }






        if ( destroyed == false )
        {
            //IA
            dist = Vector3.Distance(myTransform.position, Player.position);






            //Resist
            if ( resistencia < 0 )
            {
                Debug.Log("aaaaaa");
                // Knockdown. For example, with resistenciavalue 10 and 4 lost per punch, it goes
                // 10, 6, 2, then -2 after the third punch. The next step starts the knockdown
                // timer, refills resistance to 10 and grants invulneravel = invunecooldown.
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            if ( recomporresisttimer > 0 )
            {
                // The fall clip plays only while between 1 and 3 seconds of knockdown remain.
                if( recomporresisttimer > 1 && recomporresisttimer < 3 )
                    anim.CrossFade("caido_001");
                recomporresisttimer -= Time.deltaTime;
            }
            if ( recomporresisttimer < 0)
                recomporresisttimer = 0;

            if( invuneravel > 0 )
            {
                atacando = false;
                anim.Stop("dash_001");
                invuneravel -= Time.deltaTime;
            }
            if ( invuneravel < 0)
                invuneravel = 0;
            // This runs after the decrement above, so the get-up clip levantar plays during the
            // last second of invulnerability.
            if( invuneravel > 0 && invuneravel < 1 )
                anim.CrossFade("levantar");

            if ( afterPP > 0 )
            {
                anim.Stop("dash_001");
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }

            if ( afterPP < 0 )
                afterPP = 0;






            if (control == true)
            {
                // Each timer below is decremented, and its final negative value is clamped to 0 in
                // the same step. Conditions that test for exactly 0 therefore fire from the next
                // step on.
                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0)
                    inattacktimer = 0;






                //Combo
                if (invuneravel == 0 && combotimer > 0)
                {
                    anim.Stop("dash_001");
                    transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                    combotimer -= Time.deltaTime;
                }
                if (combotimer < 0)
                    combotimer = 0;






                //Kiblast
                if (kiblasttimer > 0)
                {
                    // While the kiblast winds up, the character can still turn toward the stick
                    // but is not moved by it, because inattacktimer blocks the move branch.
                    if ( movement != Vector3.zero )
                        transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer -= Time.deltaTime;
                    caguin.especial = true;
                }

                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                    caguin.especial = false;
                }






                //Anticipation
                if( dashantecipationtimer > 0 )
                {
                    // The 0.3 second anticipation set on Dash press. The dash branch below waits
                    // until this reaches 0.
                    anim.CrossFade("dashantecipation");
                    anim["dashantecipation"].speed = 1;
                    anim.Stop("pose");
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = true;
                }
                if( dashantecipationtimer < 0 )
                {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.active = false;
                }






                //Dash
                if ( invuneravel == 0 && pressed1 == true && dashtimer >0 && dashantecipationtimer == 0 )
                {
                    // Dash drains gastoEnergy[2] per second and refreshes Berserker every step, so
                    // the dash ignores punch and kiblast hits. dashtimer is not counted down here.
                    // It stays positive until release, empty energy, a power punch or a special
                    // hit clears it.
                    energia -= (Time.deltaTime ) * gastoEnergy[2];
                    anim.Stop("pose");
                    Berserker = Berserkercooldown;
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * (Time.deltaTime) * dashspeed);
                    if ( atacando == false )
                        anim.CrossFade("dash_001");
                    //Ray

                    int xizi = 0;
                    posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);     

                        // The sweep casts 11 rays against layermask. xizi makes only the first hit
                        // in a step start AttackPunch. That coroutine zeroes dashtimer and
                        // pressed1, so the reset below ends the dash on the next step.
                        for(var i=0;i<11;i++)    {           
                            Debug.DrawRay(targetray.position, fwrd * raydist, Color.green);        
                        if ( xizi == 0 && Physics.Raycast(targetray.position, fwrd, out hit, raydist, layermask)){
                            anim.Stop("dash_001");
                            StartCoroutine(AttackPunch());
                            xizi = 1;
                         }  
                         //rotate ray
                        fwrd = stepAngle * fwrd;                           
                    }
                }
                // A negative dashtimer goes through the reset block below in the same step. That
                // block clears Berserker, the dash effect and wait, then sets the timer back to 0.
                // It waits while a special runs, which keeps its Berserker.
                if ( ( pressed1 == false || energia <= 0 ) && especialtimer == 0 )
                    dashtimer = -0.1f;
                if (dashtimer < 0 )
                {
                    Berserker = 0;
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;
                }






                //Especial
                if ( especialtimer > 0 )
                {
                    // This mirrors the kiblast branch. Berserker, set by Especial, keeps punch and
                    // kiblast hits away during the cast.
                    if ( movement != Vector3.zero )
                        transform.rotation = Quaternion.LookRotation(movement);
                    especialtimer -= Time.deltaTime;
                    caguin.especial = true;
                }

                if ( especialtimer < 0 )
                {
                    atacando = false;
                    especialtimer = 0;
                    caguin.especial = false;
                }






                //Berserker
                if( Berserker > 0 )
                {
                    // Runs after the invulnerability countdown above. A dash or special therefore
                    // cancels knockdown invulnerability and reopens Update's input.
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if ( Berserker < 0)
                    Berserker = 0;

                //Jump back
                if( jumpbacktimer > 0 )
                {
                    // Moves backward at the normal speed while playing jumpBack.
                    jumpbacktimer -= Time.deltaTime;
                    anim.CrossFade("jumpBack");
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if( jumpbacktimer < 0 )
                    jumpbacktimer = 0;
            }
        }






        // This sits outside the control and destroyed checks, so knockback still moves the body
        // during hit stun. A punch hit sets it only after its one second stun.
        if( movetoback > 0 )
        {
            anim.Stop("dash_001");
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime );
        }

        if ( movetoback < 0 )
            movetoback = 0;









        //movement anim
        if( control == true && destroyed == false && atacando == false && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0 )
        {
            // The raw axes decide whether to move. Travel is always along the current facing,
            // which the rotation step below turns toward the stick.
            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxisRaw("Horizontal") != 0 ||
                UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxisRaw("Vertical") != 0)
            {
                pressionaranalogico = true;
                release = 0;
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
                anim.Stop("pose");
					         anim.Stop("levantar");
                if ( afterPP == 0 )
                    anim.CrossFade("dash_001");
            }
            else
                pressionaranalogico = false;
        }
        // Fires once per release: release = 1 blocks it until the stick moves again.
        // pressionaranalogico keeps its last value while the move gate is closed.
        if( release == 0 && pressionaranalogico == false )
        {
            releasetimer = 0.5f;
            release = 1;
        }
        if ( releasetimer > 0 )
        {
            slideeefect.active = true;
            anim.Stop("dash_001");
            anim.CrossFade("dashStopGround");
            // Plays the stop clip at triple speed for 0.5 seconds, with the slide effect shown.
            anim["dashStopGround"].speed = 3;
            releasetimer -= Time.deltaTime;
        }
        if(  releasetimer < 0 )
        {
            slideeefect.active = false;
            releasetimer = 0;
        }

        //movement rot
        if( control == true && destroyed == false && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero )
            transform.rotation = Quaternion.LookRotation(movement);

        // The idle pose plays only when every action timer is at exactly 0 and the stick is
        // centered.
        if( movement == Vector3.zero && destroyed == false && invuneravel == 0 && inattacktimer == 0 && dashtimer == 0 && kiblasttimer == 0 && especialtimer == 0 && combotimer == 0 && releasetimer == 0)
        {
                    anim.Stop("dash_001");
                    anim.CrossFade("pose");
        }
    }

    public virtual void Update()
    {
        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash"))
        {
            // Letting go of Dash writes -0.1. That makes the next FixedUpdate reset clear
            // Berserker, the dash effect and wait.
            dashtimer = -0.1f;
            pressed1 = false;
        }

        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
        {
            pressed = false;
        }

        // All new actions below are ignored while invulnerable.
        if (invuneravel == 0)
        {
            //AntecipationDash
            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash"))
            {
                pressed1 = true;
                dashantecipationtimer = 0.3f;
            }
            //Dash
            if (dashtimer == 0 && energia > 0 )
            {
                if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))
                    dashtimer = dashcooldown;
                else
                    pressed1 = false;
            }

            //Combo
            if (combotimer == 0)
            {
                // StartCoroutine runs Combo up to its first yield at once, and Combo sets
                // combotimer before that. So holding Attack starts one combo, then another each
                // time the timer reaches 0.
                if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack"))
                    StartCoroutine(Combo());
            }

            //Kiblast
            if (kiblasttimer == 0 && energia >= 20)
            {
                // Needs 20 energy to start. The cost gastoEnergy[1] is taken only when the blast
                // actually spawns.
                if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast"))
                {
                    charge = false;
                    pressed = true;
                    StartCoroutine(Kiblast());
                }
            }

            //Especial
            if (especialtimer == 0 && energia >= 50)
            {
                // Needs 50 energy and a fresh press. Kiblast, by contrast, fires while the button
                // is held.
                if ( UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial") )
                {
                    charge = false;
                    StartCoroutine(Especial());
                }
            }

            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause"))
            {
                // Debug.Break pauses the Editor.
                Debug.Break();
            }
        }
    }

    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // The counter is local, so it starts at 0 on every trigger. It only lets one of the
        // branches below act per call.
        int hits = 0;
        if (invuneravel == 0)
        {
            //PunchH
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
            {
                control = false;
                if ( resistencia > 0 )            
                    anim.CrossFade("Hit_001");
                if( resistencia <= 0 )
                {
                    anim.CrossFade("caidopreaction");
                    StartCoroutine(Groundeffect());
                }
                vida--;
                hits++;
                yield return new WaitForSeconds(1);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }

            //KiblastH
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
            {                        
                if ( resistencia > 0 )
                    anim.CrossFade("Hit");
                if( resistencia <= 0 )
                {
                    anim.CrossFade("caidopreaction");
                    StartCoroutine(Groundeffect());
                }
                resistencia--;
                vida--;
                hits++;
                movetoback = movetobackcooldown[0];
            }

            //EspecialH
            if ( hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
            {
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;
                scapetimer = 0;
                dasheffectobj.active = false;
                Berserker = 0;
                if ( resistencia > 0 )
                {
                    anim.CrossFade("HitImpact");
                    StartCoroutine(Groundeffect());
                }
                resistencia -= 4;
                vida -= 2;
                hits++;
                movetoback = movetobackcooldown[1];
            }
        }
    }

    public virtual IEnumerator Combo()
    {
        // These are set before the first yield. combotimer blocks a restart, and inattacktimer
        // blocks movement for the same time.
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = 0;
        if (control == true && invuneravel == 0)
        {
            // The combo object is spawned at target and parented to the player, so it follows the
            // character.
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }
        // Four punches alternate right and left clips at 5x speed. Each punch's effect turns on
        // after 0.1 seconds and off 0.1 seconds later, so punchseffects needs four entries.
        // atacando clears 0.5 seconds after the last one.
        for ( int pona = 0; pona < 4; pona++)
        {
            speedbody.active = false;
            if ( pona == 0 )
            {
                anim.Play("SocoR_001");
                anim["SocoR_001"].speed = 5;
                yield return new WaitForSeconds(0.1f);
                punchseffects[pona].active = true;
            }
            if ( pona == 1 )
            {
                anim.Play("SocoL_001");
                anim["SocoL_001"].speed = 5;
                yield return new WaitForSeconds(0.1f);
                punchseffects[pona].active = true;
            }
            if ( pona == 2 )
            {
                anim.Play("SocoR_001");
                anim["SocoR_001"].speed = 5;
                yield return new WaitForSeconds(0.1f);
                punchseffects[pona].active = true;
            }
            if ( pona == 3 )
            {
                anim.Play("SocoL_001");
                anim["SocoL_001"].speed = 5;
                yield return new WaitForSeconds(0.1f);
                punchseffects[pona].active = true;
            }
            yield return new WaitForSeconds(0.1f);
            punchseffects[pona].active = false;
            print(randanim);
        }
        speedbody.active = true;
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0; 
    }

    public virtual IEnumerator Punchs()
    {
        // Clears the combo timer, then crossfades four clips 0.2 seconds apart. The first is
        // always SocoR, and later ones are picked by Random.Range(0, 4), which yields 0 through 3.
        combotimer = 0;
        int randanim = 0;
        if (control == true && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }
        for ( int r = 0; r < 4; r++)
        {
            if ( randanim == 0 )
            {
                anim.CrossFade("SocoR");
                anim["SocoR"].speed = 5;
            }
            if ( randanim == 1 )
            {
                anim.CrossFade("SocoL");
                anim["SocoL"].speed = 5;
            }
            if ( randanim == 2 )
            {
                anim.CrossFade("ChuteR");
                anim["ChuteR"].speed = 5;
            }
            if ( randanim == 3 )
            {
                anim.CrossFade("ChuteL");
                anim["ChuteL"].speed = 5;
            }
            yield return new WaitForSeconds(0.2f);
            randanim = Random.Range(0, 4); 
        }
        randomattack = Random.Range(0, 4); 
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    public virtual IEnumerator Kiblast()
    {
        anim.CrossFade("Kiblast");
        anim["Kiblast"].speed = 1;
        // The projectile spawns after kiblastcooldown seconds. That is when kiblasttimer, set to
        // the same value, runs out, so caguin.especial is cleared about when the shot appears.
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
    }

    public virtual IEnumerator Especial()
    {
        // Berserker starts before the wind-up. The beam spawns after 1 second, and its energy is
        // charged only if control is on and the character is not invulnerable.
        Berserker = Berserkercooldown;
        anim.CrossFade("FinalFlash");
        anim["FinalFlash"].speed = 2;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if (control == true && invuneravel == 0)
        {
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[3];
        }
        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    public virtual IEnumerator Dash()
    {
        // Waits one second, then turns on Berserker and sets the dash and movement-block timers
        // together.
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    public virtual IEnumerator AttackPunch()
    {
        // Ends the dash by zeroing the press flag and timer. dashObj is spawned only when control
        // is on and not invulnerable. The forward slide in afterPP then runs, and flags clear
        // after 0.5 seconds.
        pressed1 = false;
        dashtimer = 0;
        anim.CrossFade("PowerPunch");
        anim["PowerPunch"].speed = 2;
        if (control == true && invuneravel == 0)
            Instantiate( dashObj, target.transform.position, target.transform.rotation);
        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);
    }

    public virtual IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(2);
        // Application.LoadLevel(0) loads the first scene in the build order, two seconds after the
        // start.
        Application.LoadLevel( 0 );
    }

    public virtual IEnumerator Groundeffect()
    {
        // The ground effect appears one second after the hit, at the player's position at that
        // moment.
        yield return new WaitForSeconds(1);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }
}
