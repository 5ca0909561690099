/*
 * Runs a player character in Unity. Update reads buttons, sets flags and starts attack coroutines,
 * and FixedUpdate counts down shared float timers, moves the transform, regenerates energy and
 * runs the timed transformation. Coroutines set timers such as combotimer, dashtimer, kiblasttimer
 * and especialtimer to a cooldown, and FixedUpdate lowers them each physics step. A negative timer
 * triggers cleanup and a clamp to zero, and many actions wait for a timer to be exactly zero. Each
 * physics step also copies these timers and flags to a CharacterAnimator and writes health and
 * energy to PlayerPrefs. OnTriggerEnter applies damage from enemy hitboxes by object name and
 * starts knockback through movetoback.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class VegetaPlayerAnimatorSSJ3 : MonoBehaviour
{
    //Paramentros
    public bool control; //controle do player(caso seja false, o personagem não terá controle, mas continuará podendo se mover caso torne o motion true)
    public bool atacando; //ataque do personagem,caso true ele não pode atacar
    /// <summary>
    /// Health, capped at 6 in FixedUpdate; at zero or below the character is flagged destroyed and
    /// the object is destroyed one second later.
    /// </summary>
    public int vida;
    /// <summary>
    /// Energy, kept between 0 and 100; it regenerates at 7.5 per second while charge is true, so a
    /// full refill from 0 takes about 13.3 seconds.
    /// </summary>
    public float energia;
    /// <summary>
    /// Seconds of countdown, while not regenerating and below 100, before charge turns on; reset to
    /// 3 each time it fires.
    /// </summary>
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Indexed costs: 1 is paid per ki blast, 2 per second of dash movement, 3 per special; other
    /// slots are not read here.
    /// </summary>
    public int[] gastoEnergy; //false

    //player
    public Transform Player;
    public Transform myTransform;

    //animações
    public Animator anim;

    //invunerabilidade
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Hit resistance, lowered by each hit; once below zero it is refilled from resistenciavalue
    /// and grants invunecooldown seconds of invulnerability.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    public float recomporresisttimer;
    public float resistenciacooldown;

    //Speeds
    public float speed; //padraopadrao  
    public float rotspeed;
    public float dashspeed;//padraopadrao

    //Obtejos e variaveis don player
    public GameObject target; //personagem visivel no jogo,servindo como origem e tracking para ataques e afins 
    public Transform targetray; // posição da frente do personagem

    //RayCast
    public float raydist; //valor de distancia para o raycast detectar o inimigo enfrente do player
    /// <summary>
    /// Set to the current attack's cooldown; while nonzero it blocks stick movement, turning, the
    /// slide effect and starting new combos or ki blasts.
    /// </summary>
    public float inattacktimer;

    //Comboattack
    public float combotimer; //variavel para ser alterada no codigo para gerar parametro(valor deve ser false)
    public float combocooldown; //tempo de espera do combo(padrao 0.4f)
    public GameObject comboObj; //objeto do combo a instanciar(punch)
    //Dash
    public float dashtimer;//false
    public float dashcooldown;
    public GameObject dashObj; //  
    public GameObject dasheffectobj; //aura do dash
    public GameObject dasheffectobj2;

    //apos atack
    public float afterPP; //false
    public float afterPPcooldown; //padraopadrao            

    //KiBlast
    public float kiblasttimer; //false
    public float kiblastcooldown; //padraopadrao
    public GameObject kiblastObj; //objeto do disparo de ki

    //Especial
    public float especialtimer;//tempo atual do especial(valor deve ser false)	
    public float especialcooldown; //tempo de cada especial
    public GameObject especialObj;
    public GameObject especialObj2;
    public GameObject especialObjAnim;

    //jump back
    public float movetoback; //false
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;

    //atacipation
    public float atacipationactiontime; //false
    public float[] atacipationactioncooldown;
    public int wait;

    //scape
    public float scapetimer;
    public float scapecooldown;
    public float jumpbacktimer;//false
    public float jumpbackcooldown;
    public float slide; //false
    public float slidecooldown;
    /// <summary>
    /// While above zero, invulnerability is forced to zero each step and punch and ki hits in
    /// OnTriggerEnter are ignored.
    /// </summary>
    public float Berserker; //false
    public float Berserkercooldown;
    public bool destroyed;
    public GameObject destroyedObj;

    //dist
    public float dist;
    public float distMax;
    public float distMin;
    public bool pressed;
    public bool pressed1;

    //random attack
    public int randomattack;

    //raymask e ray
    public LayerMask layermask;

    /// <summary>
    /// Five degrees about the up axis; the dash sweep applies it ten times, so its 11 rays lie from
    /// 0 to 50 degrees off forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

    public Vector3 InitialRotaion;

    //ajustar dist direto(posição)
    public Vector3 poss;
    public Vector3 pointtomove;
    public float disttopoint;

    //adjusts
    public float rot;
    public Vector3 posplayer;
    public float newdist;

    //scape2
    public Vector3 movement;
    public bool pressionaranalogico;
    public GameObject groundeffect;

    public GameObject[] punchseffects;

    //sppedbody
    public GameObject speedbody;

    //slide
    public float releasetimer;
    /// <summary>
    /// Set to 0 while the stick moves the character and to 1 once the slide effect has been armed,
    /// so each release arms it only once.
    /// </summary>
    public int release;
    public GameObject slideeefect;

    //dashantecipation
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;

    //morte
    public GameObject morteControll;
    public ExSpeedLines exCanvas;

    /// <summary>
    /// Seconds at the start of a special during which the character still turns toward stick input.
    /// </summary>
    public float clossestenemyTime;


    /*
     * Transformação
     */
    public bool transformado;
    /// <summary>
    /// Remaining transformed time; it drops at half real speed, so the value 10 set on transforming
    /// lasts 20 seconds.
    /// </summary>
    public float transformTime;
    public bool transformCharging;
    /// <summary>
    /// Transformation gauge; it rises 30 per second while charging, so 0 to 100 takes about 3.3
    /// seconds.
    /// </summary>
    public float transformEnergia;
    public GameObject TransformEffects;
    public GameObject transformBody;
    public float transformDegreaseDelay;
    public float transformActiveDelay;

    public bool pressed2;
    /// <summary>
    /// Hits counted within the current trigger; while nonzero, further damage and healing triggers
    /// are ignored.
    /// </summary>
    public int hits;
    //Final das variaveis        

    public virtual IEnumerator Start()
    {
        // Find returns null when no object has this name, and the chained calls then throw, so the
        // scene needs an ExCanvas with ExSpeedLines.
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
        //Energia vegeta
        energia = 100;
        delaytocharge = 3;

        //points
        Player = GameObject.FindGameObjectWithTag("Player").transform;

        //pegar animações
        anim = GetComponent<Animator>();

        //pegar target do player
        target = Player.transform.Find("target(Player)").gameObject;
        targetray = Player.transform.Find("targetray(Player)").transform;
        dasheffectobj = Player.transform.Find("DashNormal").gameObject;
        dasheffectobj2 = Player.transform.Find("DashNormal2").gameObject;
        destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
        dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
        slideeefect = Player.transform.Find("effectslide").gameObject;
        if (speedbody == null)
            speedbody = Player.transform.Find("BodyNormal").gameObject;
        // punchseffects must already hold at least four slots, since these writes index into it;
        // slots 2 and 3 get the same objects as 0 and 1.
        punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;

        // Because slots 2 and 3 refer to the same objects, deactivating slots 0 and 1 covers all
        // four.
        punchseffects[0].active = false;
        punchseffects[1].active = false;

        //resistencia value
        resistencia = resistenciavalue;

        destroyedObj.active = false;
        dasheffectobj.active = false;
        dasheffectobj2.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;
        // TransformEffects is not looked up here, so it has to be set before Start runs.
        TransformEffects.active = false;

        // Input is ignored for two seconds; the coroutine resumes after the wait and hands control
        // back.
        control = false;

        yield return new WaitForSeconds(2);

        control = true;
    }

    public virtual void FixedUpdate()
    {
        //Atualizar animations timers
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

        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);

        // Keeps the cached transform current before the distance check below uses it.
        myTransform = transform;

        //travar altura e inclinação
        Vector3 fixedPosition = transform.position;
        // Pins the character to a fixed height and zeroes the raw x and z quaternion components,
        // leaving y and w as they were.
        fixedPosition.y = -1.53f;
        transform.position = fixedPosition;
        Quaternion fixedRotationZ = transform.rotation;
        fixedRotationZ.z = 0;
        transform.rotation = fixedRotationZ;
        Quaternion fixedRotationX = transform.rotation;
        fixedRotationX.x = 0;
        transform.rotation = fixedRotationX;

        //Paramentros locais
        Vector3 fwd = (targetray.forward);
        RaycastHit hit = new RaycastHit();
        //movimentação       
        float x = CrossPlatformInputManager.GetAxis("Horizontal");
        float z = CrossPlatformInputManager.GetAxis("Vertical");
        // Already scaled by speed and deltaTime; it is used for facing direction and, by
        // magnitude, for the animator.
        movement = new Vector3(x * Time.deltaTime * speed, 0f, z * Time.deltaTime * speed);

        clossestenemy closs = GetComponent<clossestenemy>();

        //Juntados
        PlayerPrefs.SetFloat("TransformEnergia", transformEnergia);
        // Regeneration stays off until three seconds pass below full energy; ki blasts and
        // specials set charge false, which restarts this wait.
        if (charge == false && energia < 100) 
        {
            delaytocharge -= Time.deltaTime;
            // Example: at 50 energy, three seconds of delay, then 7.5 per second reaches 100 after
            // about 6.7 more seconds.
            if (delaytocharge < 0) { charge = true; delaytocharge = 3; }
        }

        if (charge)
            energia += Time.deltaTime * 15 / 2;
        

        // Exceeding 100 both clamps and ends regeneration until energy drops and the delay runs
        // again.
        if (energia > 100)
        {
            charge = false;
            energia = 100;
        }
        // Running out of energy also releases the dash hold, so the dash cleanup runs on the next
        // step.
        if (energia < 0)
        {
            energia = 0;
            pressed1 = false;
        }

        //vida boss
        if (vida <= 0)
        {
            // While health stays at or below zero a new MenosVida starts each step; the first one
            // to finish destroys the object after one second.
            StartCoroutine(MenosVida());
            destroyed = true;
        }

        if (vida >= 6)
            vida = 6;

        //Gerar paramentros de objeto destruido
        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            // A destroyed character keeps sliding backward at knockback force with control off.
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        // All timers, regeneration of resistance and action handling below run only while not
        // destroyed.
        if (!destroyed)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);

            //recuperação de resistencia
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                // The refill starts the resistance recovery timer, which the animator receives in
                // timer slot 6.
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            if (recomporresisttimer > 0)
                recomporresisttimer -= Time.deltaTime;
            if (recomporresisttimer < 0)
                recomporresisttimer = 0;

            //Invunerabilidade
            if (invuneravel > 0)
            {
                // Invulnerability cancels the attacking flag each step it is active.
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            if (invuneravel < 0)
                invuneravel = 0;

            //AfterPa
            if (afterPP > 0)
            {
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }

            if (afterPP < 0)
                afterPP = 0;
            // Without control the transformation, attack timers, dash and jump back all freeze at
            // their current values.
            if (control)
            {
                /*
                 * Transformação
                 */
                if (transformEnergia > 100)
                    transformEnergia = 100;
                if (transformEnergia < 0)
                    transformEnergia = 0;
                // The else belongs to the inner if, so the hold delay resets only when
                // untransformed and not charging. Example: gauge at 100, charge held over one
                // second, then transform for transformTime 10.
                if (!transformado)
                    if (transformCharging)
                    {
                        if (transformEnergia == 100)
                        {
                            transformActiveDelay += Time.deltaTime;
                            if (transformActiveDelay > 1)
                            {
                                GetComponent<CharacterAnimator>().chargeRelease = true;
                                transformado = true;
                                transformTime = 10;
                                StartCoroutine(Transformation());
                            }
                        }

                    }
                    else transformActiveDelay = 0;
                if (!transformado && transformCharging)
                {
                    transformEnergia += Time.deltaTime * 30;
                    transformDegreaseDelay = 0;
                    TransformEffects.active = true;
                }
                // After ten idle seconds the gauge drains at 15 per second; capping the delay at
                // 10 keeps the drain going every step.
                if (!transformado && !transformCharging)
                {
                    TransformEffects.active = false;
                    if (transformEnergia > 0)
                    {
                        transformDegreaseDelay += Time.deltaTime;
                        if (transformDegreaseDelay > 10)
                        {
                            transformDegreaseDelay = 10;
                            transformEnergia -= Time.deltaTime * 15;
                        }
                    }
                }
                if (!transformado && transformEnergia > 100)
                    transformEnergia = 100;
                if (transformado == false)
                {
                    dasheffectobj2.active = false;
                }

                // While transformed the gauge drains at 5 per second, so a full gauge empties in
                // 20 seconds, the same as transformTime.
                if (transformado) {
                    transformTime -= Time.deltaTime/2;
                    TransformEffects.active = false;
                    transformEnergia -= Time.deltaTime * 5;
                }
                // The transformation ends only when transformTime goes below zero, which also
                // empties the gauge and resets the drain delay.
                if (transformTime < 0)
                {
                    transformTime = 0;
                    transformEnergia = 0;
                    transformTime = 0;
                    transformDegreaseDelay = 0;
                    transformado = false;
                }
                //Inattack boolean
                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;

                if (inattacktimer < 0)
                    inattacktimer = 0;

                //Combo codes follow movement
                if (invuneravel == 0 && combotimer > 0)
                {
                    transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                    combotimer -= Time.deltaTime;
                }

                if (combotimer < 0)
                    combotimer = 0;

                //Kiblast codes follow movement and dont attack other enemies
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

                // After a dash press the anticipation effect shows for 0.3 seconds, and dash
                // movement waits until this timer reaches zero.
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

                //Dash code
                if (invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0)
                {
                    energia -= Time.deltaTime * gastoEnergy[2];

                    // Dashing keeps Berserker topped up, so the dash cannot be interrupted by
                    // punch or ki hits.
                    Berserker = Berserkercooldown;

                    if (transformado == false)
                    {
                        dasheffectobj.active = true;
                    }
                    else
                    {
                        dasheffectobj2.active = true;
                    }
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                    if (atacando == false)
                    {
                        //Ray
                        int hitst = 0;
                        posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);
                        for (int dis = 0; dis < 11; dis++)
                        {
                            Debug.DrawRay(targetray.position, fwd * raydist, Color.green);
                            if (hitst == 0 && Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask))
                            {
                                StartCoroutine(AttackPunch());
                                hitst = 1;
                            }
                            fwd = (stepAngle * fwd);
                        }

                    }
                }
                if (pressed1 == false && especialtimer == 0)
                {
                    // A negative dash timer makes the cleanup block below run in this same step
                    // and leave the timer at exactly zero. It waits while a special runs, which
                    // keeps its Berserker.
                    dashtimer = -0.1f;
                }
                // Cleanup after the dash ends: drops Berserker, hides the dash aura for the
                // current form and clears the timer to exactly zero.
                if (dashtimer < 0)
                {
                    Berserker = 0;
                    if (transformado == false)
                    {
                        dasheffectobj.active = false;
                    }
                    else
                    {
                        dasheffectobj2.active = false;
                    }
                    wait = 0;
                    dashtimer = 0;
                }

                //Especial
                if (especialtimer > 0)
                {
                    // clossestenemyTime only counts down while a special runs, letting the
                    // character turn for its first second.
                    if (clossestenemyTime < 0)
                    {
                        clossestenemyTime = 0;
                    }
                    if (clossestenemyTime > 0)
                    {
                        clossestenemyTime -= Time.deltaTime;

                        if (movement != Vector3.zero)
                            transform.rotation = Quaternion.LookRotation(movement);
                    }

                    especialtimer -= Time.deltaTime;
                    closs.especial = true;
                }
                //especial

                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                    closs.especial = false;
                }


                //Berserker
                if (Berserker > 0)
                {
                    // Berserker overrides invulnerability, so hits that only Berserker blocks are
                    // the ones it affects.
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0)
                    Berserker = 0;

                //Scape
                if (jumpbacktimer > 0)
                {
                    // Jump back moves the character backward at normal speed for its timer's
                    // duration.
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;
            }
        }

        //Move2Back
        if (movetoback > 0)
        {
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        // Clears all three hit flags on the animator when knockback ends, whichever hit started
        // it.
        if (movetoback < 0)
        {
            movetoback = 0;
            GetComponent<CharacterAnimator>().hit = false;
            GetComponent<CharacterAnimator>().hit1 = false;
            GetComponent<CharacterAnimator>().hitImpact = false;
        }

        //movimentação do personagem

        //Slide
        if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0 && transformCharging == false)
        {
            if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
            {
                pressionaranalogico = true;
                release = 0;
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
            }
            else
            {

                // pressionaranalogico is only updated inside this gate, so it keeps its last value
                // while the gate is closed.
                pressionaranalogico = false;
            }
        }
        // On stick release after moving, arms a half-second slide effect once; release stays 1
        // until the stick moves again.
        if (release == 0 && pressionaranalogico == false)
        {
            releasetimer = 0.5f;
            release = 1;
        }

        // The slide effect only counts down when no attack is running, so an attack pauses it.
        if (inattacktimer == 0 && releasetimer > 0)
        {
            slideeefect.active = true;
            releasetimer -= Time.deltaTime;
        }

        if (releasetimer < 0)
        {
            slideeefect.active = false;
            releasetimer = 0;
        }
        //rolling
        if (control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)
        {
            transform.rotation = Quaternion.LookRotation(movement);
        }
    }

    public virtual void Update()
    {
        // Releasing Kiblast clears pressed, which otherwise blocks stick movement in FixedUpdate.
        if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
            pressed = false;

        //Stops dash
        if (CrossPlatformInputManager.GetButtonUp("Dash"))
        {
            // A negative timer makes FixedUpdate's dash cleanup run on the next physics step.
            dashtimer = -0.1f;
            pressed1 = false;
        }

        if (!destroyed && invuneravel == 0)
        {
            // Releasing charge stops charging and requires a fresh press before charging can start
            // again.
            if (CrossPlatformInputManager.GetButtonUp("Charge"))
            {
                transformCharging = false;
                pressed2 = false;
            }


            if (control && invuneravel == 0)
            {
                //Attack comands
                if (!transformCharging)
                    if (CrossPlatformInputManager.GetButtonDown("Dash"))
                    {
                        // A press only starts the 0.3 second anticipation; the dash itself arms
                        // from the held button below.
                        pressed1 = true;
                        dashantecipationtimer = 0.3f;
                    }

                // While the dash timer is idle and energy is positive, holding dash re-arms it
                // with dashcooldown; not holding it clears the dash hold.
                if (dashtimer == 0 && transformCharging == false)
                {
                    if (energia > 0)
                    {
                        if (CrossPlatformInputManager.GetButton("Dash"))
                        {
                            dashtimer = dashcooldown;
                        }
                        else
                        {
                            pressed1 = false;
                        }
                    }
                }

                if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0 && transformCharging == false)
                    if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                    {
                        StartCoroutine(Combo());
                    }

                // Ki blasts need at least 20 energy; holding the button repeats them, and each one
                // stops regeneration.
                if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20 && transformCharging == false)
                {
                    if (CrossPlatformInputManager.GetButton("Kiblast"))
                    {
                        charge = false;
                        pressed = true;
                        StartCoroutine(Kiblast());
                    }
                }

                // Specials need 50 energy; the transformed form uses Especial2 and its own spawned
                // object.
                if (dashtimer == 0 && especialtimer == 0 && energia >= 50 && transformCharging == false)
                {
                    if (CrossPlatformInputManager.GetButtonDown("Especial"))
                    {
                        charge = false;
                        if (transformado == false)
                            StartCoroutine(Especial());
                        else
                            StartCoroutine(Especial2());
                    }
                }

                if (transformado == false && invuneravel == 0)
                {
                    // Charging needs a press first; since hits clear pressed2, a hit interrupts
                    // charging until the button is pressed again.
                    if (CrossPlatformInputManager.GetButtonDown("Charge"))
                        pressed2 = true;
                    if (pressed2)
                        if (CrossPlatformInputManager.GetButton("Charge"))
                            transformCharging = true;
                }
              

                if (CrossPlatformInputManager.GetButtonDown("Pause"))
                {
                    // Pauses the editor player when the pause button is pressed.
                    Debug.Break();
                }
            }

        }   
    }

    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Compared at the end to tell whether this trigger dealt damage.
        int hitsBefore = hits;
        //scape se morrer
        if (colliderTrigger.gameObject.tag == "DeadZone")
            StartCoroutine(MenosVida());

        // Healing is skipped while a hit is being counted; the health cap of 6 is applied in
        // FixedUpdate.
        if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
            vida += 2;

        //quando tomar Hit
        if (invuneravel == 0)
        {
            // A punch hit stuns for one second; resistance loss and knockback are only applied
            // after the wait.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
            {
                control = false;
                combotimer = 0;
                if (resistencia <= 0)
                {
                    StartCoroutine(Groundeffect());
                }
                vida -= 1;
                hits++;
                transformCharging = false;
                pressed2 = false;
                GetComponent<CharacterAnimator>().hit1 = true;
                yield return new WaitForSeconds(1);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }

            // A ki hit applies its resistance loss and knockback immediately, without stun.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
            {
                if (resistencia <= 0)
                {
                    StartCoroutine(Groundeffect());
                }
                resistencia -= 1;
                vida -= 1;
                hits++;
                transformCharging = false;
                pressed2 = false;
                GetComponent<CharacterAnimator>().hit = true;
                movetoback = movetobackcooldown[0];
            }

            // Special hits ignore Berserker and scapetimer and cancel every running action; the
            // ground effect here starts when resistance is still positive.
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
            {
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;
                scapetimer = 0;
                pressed = false;
                pressed1 = false; 
                if (transformado == false)
                {
                    dasheffectobj.active = false;
                }
                else
                {
                    dasheffectobj2.active = false;
                }
                transformCharging = false;
                pressed2 = false;
                Berserker = 0;
                if (resistencia > 0)
                {
                    StartCoroutine(Groundeffect());
                }
                resistencia -= 4;
                vida -= 1;
                hits++;
                GetComponent<CharacterAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }

        }
        // Only the trigger that raised hits clears it, 0.05 seconds later, so other hits in that
        // window are ignored.
        bool tookHit = hits > hitsBefore;
        yield return new WaitForSeconds(0.05f);
        if (tookHit) hits = 0;
    }

    /// <summary>
    /// Runs a four-punch combo: each punch effect shows for 0.1 seconds after a 0.1 second wait,
    /// about 0.8 seconds in all, then 0.5 seconds before attacking ends. combotimer and
    /// inattacktimer get the same cooldown, so with combocooldown 0.4 the forward drift in
    /// FixedUpdate lasts 0.4 seconds; a punch is skipped while destroyed or invulnerable.
    /// </summary>
    public virtual IEnumerator Combo()
    {
        //Gera o cooldown do meu combo
        combotimer = combocooldown;
        inattacktimer = combotimer;

        int randanim = 0;

        //checa se pode atacar
        if (control && invuneravel == 0)
        {
            //instancia o objeto de ataque e o gira para olhar o target
            GameObject combo = (GameObject)Instantiate(comboObj, transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        for (int r = 0; r < 4; r++)
        {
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
        }
        //para de atacar
        speedbody.active = true;
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// Resets the combo timer and spawns the combo object at the target marker, then waits four 0.2
    /// second steps and 0.5 seconds more before clearing the attack state.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        //Gera o cooldown do meu combo
        combotimer = 0;

        int randanim = 0;

        //checa se pode atacar
        if (control && invuneravel == 0)
        {
            //instancia o objeto de ataque e o gira para olhar o target
            GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }

        //checagem de tempos
        for (int i = 0; i < 4; i++)
        {
            yield return new WaitForSeconds(0.2f);
            randanim = Random.Range(0, 4);
        }
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// Blocks attacks for the full cooldown, then spawns the ki blast at the target marker; energy
    /// is charged only when the spawn conditions still hold at that moment.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {

        //cooldown
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;

        yield return new WaitForSeconds(kiblastcooldown);
        //lancar ki para frente
        if (control && invuneravel == 0)
        {
            GameObject kiblast = (GameObject)Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[1];
        }
        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Sets Berserker and the special timers at once, then after one second spawns the special and
    /// charges gastoEnergy[3] if control is held and the character is vulnerable.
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
            GameObject especial = (GameObject)Instantiate(especialObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[3];
        }
        randomattack = Random.Range(0, 4);
        wait = 0;
    }
    /// <summary>
    /// Same timing as Especial for the transformed form, but it also shows especialObjAnim for 1.5
    /// seconds in all.
    /// </summary>
    public virtual IEnumerator Especial2()
    {
        clossestenemyTime = 1;
        especialObjAnim.active = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;

        yield return new WaitForSeconds(1);
        if (control && invuneravel == 0)
        {
            exCanvas.ExActive();
            GameObject especial = (GameObject)Instantiate(especialObj2, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[3];
        }
        yield return new WaitForSeconds(0.5f);
        randomattack = Random.Range(0, 4);
        especialObjAnim.active = false;
        wait = 0;
    }

    /// <summary>
    /// After one second, arms the dash, attack block and Berserker with the dash cooldown.
    /// </summary>
    public virtual IEnumerator Dash()
    {
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Ends the dash at once, shows the power punch on the animator for 0.5 seconds and starts the
    /// forward drift of afterPP.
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
        if (transformado == false)
        {
            dasheffectobj.active = false;
        }
        else
        {
            dasheffectobj2.active = false;
        }
        randomattack = Random.Range(0, 4);
    }

    //mete pau nele quando acabar a vida
    public virtual IEnumerator MenosVida()
    {
        // Waits one second so the death can play before the whole object is removed.
        yield return new WaitForSeconds(1);
        Destroy(this.gameObject);
    }

    //animação de efeito no chão
    public virtual IEnumerator Groundeffect()
    {
        // Spawns the ground effect one second after the hit, at the position the character has
        // then.
        yield return new WaitForSeconds(1);
        GameObject groundefft = (GameObject)Instantiate(groundeffect, transform.position, transform.rotation);
    }
    public virtual IEnumerator Transformation()
    {
        // Enables the TransformationControl component on this object, then clears the animator's
        // release flag after 0.3 seconds.
        GetComponent<TransformationControl>().enabled = true;
        yield return new WaitForSeconds(0.3f);
        GetComponent<CharacterAnimator>().chargeRelease = false;
    }
}
