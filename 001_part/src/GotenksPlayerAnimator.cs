/*
 * Drives a fighter character from cross-platform stick and button input. It walks, turns, spends
 * and regains energy, and runs combo, ki blast, special and dash attacks as coroutines. Update
 * reads button edges and starts coroutines, which set countdown timers. FixedUpdate counts those
 * timers down by Time.deltaTime, applies the motion each one implies, and copies them into the
 * sibling CharacterAnimator every physics step. OnTriggerEnter applies damage from named enemy
 * impulse objects and sets knockback timers that FixedUpdate then plays out. Most timers share one
 * pattern: a positive value counts down, a negative overshoot is clamped to 0, and 0 is the idle
 * state other checks test for.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]

public class GotenksPlayerAnimator : MonoBehaviour
{
    /// <summary>
    /// Gates walking and attack input. Start holds it false for 2 s, a punch hit clears it for a 1
    /// s stun, and every physics step clears it once destroyed is set.
    /// </summary>
    public bool control;
    public bool atacando; //Desabilita outras animacoes quando esta defendendo/atacando

    /// <summary>
    /// Life points. FixedUpdate caps them at 6 and starts destruction at 0 or below.
    /// </summary>
    public int vida;
    /// <summary>
    /// Kept within 0..100 by FixedUpdate. The dash drains it per second, while ki blast and special
    /// subtract fixed amounts taken from gastoEnergy.
    /// </summary>
    public float energia;
    /// <summary>
    /// Seconds energy must sit below 100 with charging off before regeneration starts. It resets to
    /// 3 each time charging begins.
    /// </summary>
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Indexes 1 (ki blast cost), 2 (dash drain per second) and 3 (special cost) are read, so the
    /// array needs at least four entries.
    /// </summary>
    public int[] gastoEnergy;

    public Transform Player;
    public Transform myTransform;
    public Animator anim;

    /// <summary>
    /// Seconds of invulnerability left. While positive, Update takes no input and walking, combo
    /// lunges and the dash are blocked. A resistance break fills it from invunecooldown.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Hit budget lowered by incoming hits. Once it goes negative, FixedUpdate refills it from
    /// resistenciavalue and grants invulnerability.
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

    /// <summary>
    /// Seconds of forward drift at a third of speed after a power punch. It is filled from
    /// afterPPcooldown.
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
    /// Knockback seconds. movetobackcooldown[0] is used for punch and ki blast hits and [1] for
    /// special hits, so the array needs two entries.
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
    /// While positive, punch and ki blast impulses deal no damage, and FixedUpdate forces
    /// invuneravel to 0. The dash and Especial fill it from Berserkercooldown.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;

    public bool destroyed;
    public GameObject destroyedObj;

    public float dist;
    public float distMax;
    public float distMin;

    /// <summary>
    /// Stays true from a Kiblast button press until its release, and blocks walking meanwhile.
    /// </summary>
    public bool pressed;
    /// <summary>
    /// True while Dash is held. It is copied to CharacterAnimator.dashprecionado and cleared when
    /// the button is released, energy runs out or a power punch lands.
    /// </summary>
    public bool pressed1;

    public int randomattack;
    public LayerMask layermask;

    /// <summary>
    /// Yaw step for the dash ray sweep.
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

    public GotenksPlayerAnimator()
    {
        // Each ray in the dash sweep turns by 5° about world up, so the 11 rays cover 0° to 50°
        // from targetray.forward.
        stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    }
    
    public GameObject speedbody;

    /// <summary>
    /// Release latch. The first physics step without stick input after walking starts a 0.5 s slide
    /// effect, and release stays 1 so it can't restart until the stick is pushed again.
    /// </summary>
    public bool pressionaranalogico;
    public float releasetimer;
    public int release;
    public GameObject slideeefect;

    /// <summary>
    /// A 0.3 s wind-up after a Dash press. The effect shows while it runs, and dash motion and
    /// walking wait until it reaches 0.
    /// </summary>
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;

    public GameObject morteControll;

    public ExSpeedLines exCanvas;
    
    /// <summary>
    /// During roughly the first second of a special, the stick can still turn the character.
    /// </summary>
    public float clossestenemyTime;

    /// <summary>
    /// Set to 1 by a damage branch so that further damage triggers are ignored. The same
    /// OnTriggerEnter call resets it 0.05 s later.
    /// </summary>
    public int hits;

    //Inicia as variaveis --------------------------------------------------------------------------------
    public virtual IEnumerator Start()
    {
        // Needs an object named ExCanvas in the scene. GameObject.Find returns null otherwise, and
        // this line then throws.
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
        energia = 100;
        delaytocharge = 3;
        Player = GameObject.FindGameObjectWithTag("Player").transform; // Seta o Player     
        anim = GetComponent<Animator>(); // Seta o Animator do Objeto
        // Transform.Find looks up children by name, and the "/" paths below reach grandchildren.
        // Every one of these children must exist under the Player-tagged transform.
        target = Player.transform.Find("target(Player)").gameObject; // Busca o alvo do objeto
        targetray = Player.transform.Find("targetray(Player)").transform; // Busca o alvo do objeto
        dasheffectobj = Player.transform.Find("DashNormal").gameObject;
        destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
        dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
        slideeefect = Player.transform.Find("effectslide").gameObject;


        if (speedbody == null)
            speedbody = Player.transform.Find("BodyNormal").gameObject;

        // punchseffects is filled here but not allocated, so it must already hold at least four
        // slots, since Combo indexes 0 to 3.
        punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;

        punchseffects[0].active = false;
        punchseffects[1].active = false;


        // Resistance starts full. Every effect object starts hidden until its timer turns it on.
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;
        control = false;
        // FixedUpdate movement and the inputs read in Update both wait 2 s for control.
        yield return new WaitForSeconds(2);
        control = true;
    }
    //FIM FIM FIM FIM
    //Inicia as variaveis --------------------------------------------------------------------------------

    //FixedUpdate com movimentacoes fisicas e controles principais 
    public virtual void FixedUpdate()
    {
		// Publishes timer indexes 1 to 9 and the stick and dash flags to CharacterAnimator every
		// physics step, so its timers array needs at least ten slots.
		GetComponent<CharacterAnimator> ().timers [1] = combotimer;
		GetComponent<CharacterAnimator> ().timers [2] = dashtimer;
		GetComponent<CharacterAnimator> ().timers [3] = kiblasttimer;
		GetComponent<CharacterAnimator> ().timers [4] = especialtimer;
		GetComponent<CharacterAnimator> ().timers [5] = dashantecipationtimer;
		GetComponent<CharacterAnimator> ().timers [6] = recomporresisttimer;
		GetComponent<CharacterAnimator> ().timers [7] = movement.magnitude;
		GetComponent<CharacterAnimator> ().analogicoprecionado = pressionaranalogico;
		GetComponent<CharacterAnimator> ().timers [8] = movetoback;
		GetComponent<CharacterAnimator> ().timers [9] = movetoback;
		GetComponent<CharacterAnimator> ().dashprecionado = pressed1;

        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);

        myTransform = transform;
        // Pins the height to -1.53 and clears the raw quaternion x and z components, not Euler
        // angles, in two separate assignments.
        transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
        Quaternion rotation = transform.rotation;
        rotation.z = 0;
        transform.rotation = rotation;
        rotation = transform.rotation;
        rotation.x = 0;
        transform.rotation = rotation;

        // Starting direction for the dash ray sweep. The loop below rotates it in place.
        Vector3 direction = targetray.forward;
        RaycastHit hit = new RaycastHit();

        float moveH = CrossPlatformInputManager.GetAxis("Horizontal"); // Setando botoes do controle horizontal 
        float moveV = CrossPlatformInputManager.GetAxis("Vertical"); // Setando botoes do controle vertical

        // Scaled by speed and deltaTime, but only its direction and magnitude are used: it sets
        // the facing and feeds the animator. For example, stick right (1, 0) gives a +x vector, so
        // the character faces +x and then walks along its own forward axis.
        movement = new Vector3(moveH * Time.deltaTime * speed, 0, moveV * Time.deltaTime * speed); // Movimento do analogico   
        clossestenemy cEnemy = GetComponent<clossestenemy>();


        //Berserker
        if (charge== false && energia < 100)
        {
            delaytocharge -= Time.deltaTime;
            if(delaytocharge < 0)
            {
                charge = true;
                delaytocharge = 3;
            }
        }

        if (charge == true)
        {
            energia += Time.deltaTime * 15/2;
        }

        // Charging stops only when energy passes 100. Ki blast and special also switch it off when
        // they start.
        if (energia > 100)
        {
            charge = false;
            energia = 100;

        }


        //Berserker***


        //Life
        if (energia < 0)
        {
            energia = 0;
            pressed1 = false;
        }
        // MenosVida destroys the object 1 s later. Meanwhile destroyed removes control and pushes
        // the body backwards.
        if (vida <= 0)
        {
            StartCoroutine(MenosVida());
            destroyed = true;
        }

        if (vida >= 6)
            vida = 6;
        //Life***

        if (destroyed == true)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }


        //Sistema Agilidades e Resistencias---------------------------

        if (destroyed == false)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);

            // Resistance break: the budget refills and the character gets invunecooldown seconds
            // of invulnerability. For example, with resistenciavalue 10, punch hits of -4 go 10,
            // 6, 2, -2, and the step after the third hit refills it.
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

            // Invulnerability clears atacando on every step it runs.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            if (invuneravel < 0)
                invuneravel = 0;


            // This drift runs whether or not control is set, but only while the character is not
            // destroyed.
            if (afterPP > 0)
            {
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }

            if (afterPP < 0)
                afterPP = 0;
            //FIM Sistema Agilidades e Resistencias--------------*


            //Sistema de movimentacao -----------------------------------------------------------*
            if (control == true)
            {
                // inattacktimer only counts down while control is set, so a stun pauses it. Until
                // it reaches 0, it blocks walking, turning and new combos or ki blasts.
                if(inattacktimer > 0)
                inattacktimer -= Time.deltaTime;

                if (inattacktimer < 0)
                    inattacktimer = 0;


                //Sistema Combo
                if (invuneravel == 0 && combotimer > 0)
                {
                    transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                    combotimer -= Time.deltaTime;
                }

                if (combotimer < 0)
                    combotimer = 0;
                //FIM Sistema Combo


                //Sistema Indefenseis                    

                if (kiblasttimer > 0)
                {                    
                    // While firing, the stick turns the character without moving it.
                    // cEnemy.especial stays true until the timer ends.
                    if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer -= Time.deltaTime;
                    cEnemy.especial = true;
                }

                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                    cEnemy.especial = false;
                }


                if (dashantecipationtimer> 0)
                {
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = true;
                }

                if (dashantecipationtimer < 0)
                {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.active = false;
                }


                    // The dash needs the button held, an armed dashtimer and a finished wind-up.
                    // Each step it drains gastoEnergy[2] per second and holds Berserker at full,
                    // which keeps damage off.
                    if (invuneravel == 0 && pressed1 == true && dashtimer > 0 && dashantecipationtimer == 0)
                {                   

                    energia -= Time.deltaTime * gastoEnergy[2];
                    Berserker = Berserkercooldown;
                    dasheffectobj.active = true;

                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                    int cont = 0;

                    posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    // Sweeps 11 rays against layermask. The first hit starts AttackPunch, and cont
                    // stops a second start within the same step. AttackPunch then clears pressed1
                    // and dashtimer, which ends the dash.
                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, direction * raydist, Color.green);
                        if (cont == 0 && Physics.Raycast(targetray.position, direction, out hit, raydist, layermask))
                        {
                            StartCoroutine(AttackPunch());

                            cont = 1;                            
                        }                        

                        direction = stepAngle * direction;
                    }
                }
                

                //Sistema Indefenseis***

                if (pressed1 == false && especialtimer == 0)
                    dashtimer = -0.1f;

                // Dash reset: it removes the dash protection and hides the dash effect.
                if (dashtimer < 0)
                {
                    Berserker = 0;
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;
                }


                
                if (especialtimer > 0)
                {
                                        
                    
                    // Turning by stick is allowed only while clossestenemyTime, set to 1 by
                    // Especial, is still counting down.
                    if (clossestenemyTime<0)
                        clossestenemyTime = 0;

                    if (clossestenemyTime>0)
                    { 
                        clossestenemyTime -= Time.deltaTime;
                        if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);
                    }
                    
                    especialtimer -= Time.deltaTime;
                    cEnemy.especial = true;
                    
                }

                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                    cEnemy.especial = false;
                }


                //Defesas

                if (Berserker > 0)
                {                    
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0)
                    Berserker = 0;

                // Backward hop at walking speed.
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;
            }
        }
    

        //*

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

        // ---------------------------------------------------------------------------
        // Movimento do PlayerMecha
        //  recebe os eixos Horizontal e Vertical

        if (control == true && destroyed == false && atacando == false && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0)
        {
            if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0 )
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

        // pressionaranalogico only changes inside the walking check above, so the latch fires only
        // after a step in which walking was allowed and no stick input came.
        if(release == 0 && pressionaranalogico == false)
        {
            releasetimer = 0.5f;
            release = 1;
        }

        // The slide countdown pauses while an attack keeps inattacktimer above 0.
        if(inattacktimer == 0)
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

        // Facing follows the stick only when the character is not stunned, invulnerable or
        // attacking.
        if (control == true && destroyed == false && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)
        {
            transform.rotation = Quaternion.LookRotation(movement);
        }
    }
    //FIM FIM FIM FIM*

    void Update()
    {

        // Button releases end the held states. A Dash release also sets the -0.1 reset marker.
        if (CrossPlatformInputManager.GetButtonUp("Kiblast") == true)
            pressed = false;

        if (CrossPlatformInputManager.GetButtonUp("Dash") == true)
        {
            dashtimer = -0.1f;
            pressed1 = false;
        }

        if (destroyed == false && invuneravel == 0)
        {

            if (control && invuneravel == 0)
            {

                // A press starts the 0.3 s wind-up. In the same frame, GetButton is also true, so
                // the block below arms dashtimer right away if energy is above 0.
                if (CrossPlatformInputManager.GetButtonDown("Dash") == true)
                {

                    pressed1 = true;
                    dashantecipationtimer = 0.3f;
                    
                    
                }

                if (dashtimer == 0)
                {
                    if (energia > 0)
                    {
                        if (CrossPlatformInputManager.GetButton("Dash") == true)
                        {
                            dashtimer = dashcooldown;                                                
                        }
                        else
                        {
                            pressed1 = false;
                        }
                    }
                }


                if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
                {
                    // Holding Attack works like pressing it, so a new combo starts as soon as
                    // dash, combo and attack timers all reach 0.
                    if (CrossPlatformInputManager.GetButtonDown("Attack") == true || (CrossPlatformInputManager.GetButton("Attack") == true))
                    {
                        StartCoroutine(Combo());
                    }
                } 



                if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0)
                {

                    // Needs at least 20 energy. Holding the button fires again whenever
                    // kiblasttimer returns to 0, and it stops energy regeneration.
                    if (!(energia < 20))
                    {

                        if (CrossPlatformInputManager.GetButton("Kiblast") == true)
                        {
                            charge = false;

                            pressed = true;
                            StartCoroutine(Kiblast());
                        }
                    }
                }



                if (dashtimer == 0 && especialtimer == 0)
                {
                    // Needs at least 50 energy and a fresh press. Unlike the other attacks,
                    // inattacktimer does not block it.
                    if (!(energia < 50))
                    {
                        if (CrossPlatformInputManager.GetButtonDown("Especial") == true)
                        {
                            charge = false;
                            StartCoroutine(Especial());
                        }
                    }
                }

                if (CrossPlatformInputManager.GetButtonDown("Pause") == true)
                {
                    // Debug.Break pauses the Unity editor.
                    Debug.Break();
                }
            }
        }

    }

    //FixedUpdate com movimentacoes fisicas e controles principais *


    //Colisoes 
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Snapshot of hits, so only the call that registered a hit resets it at the end.
        int hitsBefore = hits;
        if (colliderTrigger.gameObject.tag == "DeadZone")
        {
            StartCoroutine(MenosVida());
        }

        // LifeFruit adds 2. FixedUpdate then caps life at 6, so at 5 life it reaches 7 and is
        // clamped to 6 on the next step.
        if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
        {


            vida += 2;
        }

        if (invuneravel == 0)
        {

            // Punch hit: this branch takes effect only with no Berserker and scapetimer at 0. The
            // resistance check runs before the -4, so Groundeffect follows only if resistance was
            // already 0 or below.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
            {
                control = false;
                combotimer = 0;

                if (resistencia <= 0)
                    StartCoroutine(Groundeffect());

                vida--;
                hits++;
                GetComponent<CharacterAnimator>().hit1 = true;
                // Resistance loss and knockback apply only after this 1 s stun, so this branch
                // holds hits at 1 for about 1.05 s.
                yield return new WaitForSeconds(1);
                control = true;

                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }

            

            // Ki blast hit: no stun. It costs 1 resistance and 1 life, and knockback uses
            // movetobackcooldown[0].
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
            {
                if (resistencia <= 0)
                    StartCoroutine(Groundeffect());

                resistencia--;
                vida--;
                hits++;
                GetComponent<CharacterAnimator>().hit = true;
                movetoback = movetobackcooldown[0];
            }
            // Special hit ignores Berserker and scapetimer. It cancels every own attack timer and
            // the dash. Here Groundeffect follows when resistance is still positive, and the -4
            // with the longer movetobackcooldown[1] knockback comes after.
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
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
                movetoback = movetobackcooldown[1];
            }
        }

        // Triggers that arrive within 0.05 s of a hit find hits at 1 and are ignored. After a
        // punch, the reset comes only after the 1 s stun.
        bool tookHit = hits > hitsBefore;
        yield return new WaitForSeconds(0.05f);
        if (tookHit) hits = 0;
    }
    //Colisoes***
    

//Funcao do combo da mecha---------------------------------------------
public virtual IEnumerator Combo() {
        

        // Both timers use the same length. The lunge runs on combotimer, while inattacktimer
        // blocks walking and new attacks.
        combotimer = combocooldown; 
        inattacktimer = combotimer;

        

        int randanim = 0;


        // Cria o efeira na animacao do combo ---------------
        if (control == true && invuneravel == 0)
        {
            // The effect spawns at the character's own position with the target's rotation, and is
            // parented so that it follows the lunge.
            GameObject combo = (GameObject)Instantiate(comboObj, transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }//Cria o efeira na animacao do combo ***


        // Four punches, each with a 0.1 s lead, its effect shown for 0.1 s, then hidden: about 0.8
        // s in all, plus 0.5 s before atacando clears. A punch is skipped with no wait if the
        // character is destroyed or invulnerable.
        for (int i = 0; i < 4; i++)
        {
            if (destroyed == false && invuneravel == 0)
            {
                speedbody.active = false;
                if (i == 0)
                {
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[i].active = true;
                   
                }
                if (i == 1)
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

            }
        }

        speedbody.active = true;


        // Integer Random.Range excludes the upper bound, so this gives 0 to 3.
        randomattack = Random.Range(0, 4);

        yield return new WaitForSeconds(0.5f);        
        atacando = false;
        wait = 0;
    }


    //FIM FIM FIM

    //Funcao do Combo da mecha---------------------------------------------
    public virtual IEnumerator Punchs() {

        combotimer = 0;
        int randanim = 0;


        // Cria o efear na animacao do combo ---------------
        if (control == true && invuneravel == 0)
        {
            // Unlike Combo, this spawns the effect at the target's position and doesn't set
            // combotimer. The loop only spends 4 × 0.2 s.
            GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);

            combo.transform.parent = transform;
        } //Cria o efeira na animacao do combo ***


        for (int i = 0; i < 4; i++) // LOOP COMBO ---------------------
        {
            yield return new WaitForSeconds(0.2f);
            randanim = Random.Range(0, 4);
        }//LOOP COMBO ***


        randomattack = Random.Range(0, 4);

        yield return new WaitForSeconds(0.5f);        
        atacando = false;
        wait = 0;
    }
    //FIM FIM FIM   


    // Funcao de disparo do Kiblast-------------------------------
    public virtual IEnumerator Kiblast() {



        // The projectile comes only after the whole cooldown has passed. Energy is paid only if
        // the character can still act at that moment.
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true && invuneravel == 0)
        {
            GameObject kiblast = (GameObject)Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            energia = energia - gastoEnergy[1];
        }

        randomattack = Random.Range(0, 4);
        wait = 0;
    }
    // FIM FIM FIM

    // Funcao de disparo do Kamehameha---------------------------------
    public virtual IEnumerator Especial()
    {
        // For 1 s, the stick can still aim and Berserker blocks punch and ki blast damage. Then
        // the screen effect and projectile fire, and gastoEnergy[3] is charged.
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;

        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        
        yield return new WaitForSeconds(1);

        if (control == true && invuneravel == 0)
        {
            exCanvas.ExActive();
            GameObject especial = (GameObject)Instantiate(especialObj, target.transform.position, target.transform.rotation);
            energia = energia - gastoEnergy[3];
        }
        randomattack = Random.Range(0, 4);
        wait = 0;
    }
    // FIM FIM FIM 


    // Funcao de dash---------------------------------
    public virtual IEnumerator Dash()
    {
        // After a 1 s delay, it arms the dash and attack timers together with Berserker
        // protection.
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }
    // FIM FIM FIM 


    public virtual IEnumerator AttackPunch()
    {
        // Clearing pressed1 and dashtimer ends the dash. The 0.5 s powerPunch flag drives the
        // animator, and afterPP adds the forward drift.
        pressed1 = false;
        dashtimer = 0; 
        GetComponent<CharacterAnimator>().powerPunch = true;
        
        if (control == true && invuneravel == 0)
        {
            GameObject beam = (GameObject)Instantiate(dashObj, transform.position, target.transform.rotation);
        }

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
    /// The 1 s delay lets the destroyed knockback and effect play before the object is removed.
    /// </summary>
    public virtual IEnumerator MenosVida()
    {
        
        yield return new WaitForSeconds(1);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// The effect appears 1 s after the hit, at the pose the character has at that moment.
    /// </summary>
    public virtual IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1);
        GameObject ground = (GameObject)Instantiate(groundeffect, transform.position, transform.rotation);

    }
}
