/*
 * Runs a player-controlled fighter in Unity. Update reads buttons and starts attack coroutines.
 * FixedUpdate counts down the timers, applies walking, knockback and energy regeneration, and
 * copies the timers into the CharacterAnimator on the same object. OnTriggerEnter applies damage
 * from enemy hitboxes, chosen by object name. Most state is float timers that are set to a
 * cooldown, counted down by Time.deltaTime and clamped back to 0, and the many == 0 checks on them
 * keep attacks from overlapping; Start fills in references from the Player-tagged object's
 * children and then holds control off for two seconds.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class HittoPlayerAnimator : MonoBehaviour
{

    /// <summary>
    /// Gates input, attacks, walking and turning; it is false during Start's two-second wait,
    /// during a punch hit's one-second stun, and from the moment destroyed is set.
    /// </summary>
    public bool control;
    //Variável de apoio do ataque
    public bool atacando;
    //Vida do Personagem
    public int vida;

    /// <summary>
    /// Energy between 0 and 100, clamped each FixedUpdate; attacks spend it and the regeneration in
    /// FixedUpdate refills it.
    /// </summary>
    public float energia;
    /// <summary>
    /// Seconds without charging before regeneration starts; reset to 3 each time charging begins.
    /// </summary>
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Costs by index: 1 is paid per kiblast shot, 2 per second of dashing and 3 per especial.
    /// </summary>
    public int[] gastoEnergy;


    //Variável referente a transforms do Player e dele próprio
    public Transform Player, myTransform;
    //Variável para controle de animações dele próprio
    public Animator anim;
    /// <summary>
    /// Remaining invulnerability after a guard break; while above 0 it blocks walking, turning, new
    /// attacks and incoming hits.
    /// </summary>
    public float invuneravel, invunecooldown;



    /// <summary>
    /// resistencia is the current guard and resistenciavalue the full value it is refilled to; hits
    /// subtract from it and a value below 0 breaks the guard.
    /// </summary>
    public int resistencia, resistenciavalue;
    public float recomporresisttimer, resistenciacooldown;

    //Variável para controle de movimentação e seu dash
    public float speed, rotspeed, dashspeed;
    public GameObject target;
    /// <summary>
    /// Origin and starting direction of the dash ray fan; taken from a child of the Player object.
    /// </summary>
    public Transform targetray;
    public float raydist;
    /// <summary>
    /// Shared attack lock set to an attack's cooldown; while nonzero it blocks walking, turning,
    /// the slide countdown and new combos or kiblasts.
    /// </summary>
    public float inattacktimer;
    //Variáveis dos tipos de Ataque
    public float combotimer, combocooldown;
    public GameObject comboObj;
    public float dashtimer, dashcooldown;
    public GameObject dashObj, dasheffectobj;
    /// <summary>
    /// Remaining glide after a power punch, set by AttackPunch to afterPPcooldown.
    /// </summary>
    public float afterPP, afterPPcooldown;
    public float kiblasttimer, kiblastcooldown;
    public GameObject kiblastObj;
    // Especial
    public float especialtimer, especialcooldown;
    public GameObject especialObj;
    public float movetoback;
    /// <summary>
    /// Knockback durations: index 0 for punch and kiblast hits, index 1 for especial hits.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime, rodaraocolidirCooldown;

    public float atacipationactiontime;
    public float[] atacipationactioncooldown;
    public int wait;

    public float scapetimer, scapecooldown, jumpbacktimer, jumpbackcooldown, slide, slidecooldown;

    /// <summary>
    /// Armor time; refreshed by dashing and especials and counted down in FixedUpdate.
    /// </summary>
    public float Berserker, Berserkercooldown;
    //Variável referente ao estado de não estar mais vivo caso destroyed = true
    public bool destroyed;
    public GameObject destroyedObj;
    //Variável refente a distancia entre Player e Inimigo
    public float dist, distMax, distMin;
    //Variável refente ao comando do player de atacar
    public bool pressed, pressed1;
    /// <summary>
    /// Rerolled to a value from 0 to 3 at the end of each attack coroutine.
    /// </summary>
    public int randomattack;

    public LayerMask layermask;
    /// <summary>
    /// A 5 degree turn about the up axis, applied repeatedly to fan out the dash rays.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
    public Vector3 InitialRotaion, poss, pointtomove;
    public float disttopoint, rot;
    public Vector3 posplayer;
    public float newdist;
    public Vector3 movement;

    public GameObject groundeffect;
    public GameObject[] punchseffects;
    public GameObject speedbody;

    public bool pressionaranalogico;
    public float releasetimer;
    /// <summary>
    /// 0 while walking, 1 once the slide for the last release has been armed.
    /// </summary>
    public int release;

    public GameObject slideeefect;
    /// <summary>
    /// Pause between pressing Dash and the dash actually moving, set to 0.3 s in Update.
    /// </summary>
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;
    public GameObject morteControll;
    public ExSpeedLines exCanvas;
    /// <summary>
    /// Length of the window at the start of an especial in which the stick can still turn the
    /// character.
    /// </summary>
    public float clossestenemyTime;
    /// <summary>
    /// Hit lock: 1 while a counted hit is being processed, which makes OnTriggerEnter ignore
    /// further hits.
    /// </summary>
    public int hits;

    public IEnumerator Start()
    {
        // ExSpeedLines is found by object name; Especial calls its ExActive when the special
        // fires.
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
        {
          speedbody = Player.transform.Find("BodyNormal").gameObject;
        }
        // Indices 0 and 2 share PunchR and 1 and 3 share PunchL, so Combo alternates right and
        // left, and disabling 0 and 1 below hides all four entries.
        punchseffects[0] = Player.transform.Find("PunchsHitto/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("PunchsHitto/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("PunchsHitto/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("PunchsHitto/PunchL").gameObject;

        punchseffects[0].active = false;
        punchseffects[1].active = false;





        // Guard starts full.
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;
        control = false;
        // Everything gated on control stays idle for the first two seconds.
        yield return new WaitForSeconds(2);
        control = true;
    }

    public void FixedUpdate()
    {
        //Variável do script de animação
         GetComponent<CharacterAnimator>().timers[1] = combotimer;
        GetComponent<CharacterAnimator>().timers[2] = dashtimer;
        GetComponent<CharacterAnimator>().timers[3] = kiblasttimer;
        GetComponent<CharacterAnimator>().timers[4] = especialtimer;
        GetComponent<CharacterAnimator>().timers[5] = dashantecipationtimer;
        GetComponent<CharacterAnimator>().timers[6] = recomporresisttimer;

        // movement is stick input times deltaTime times speed, so its length is 0 whenever the
        // stick is idle.
        GetComponent<CharacterAnimator>().timers[7] = movement.magnitude;
        GetComponent<CharacterAnimator>().analogicoprecionado = pressionaranalogico;
        GetComponent<CharacterAnimator>().timers[8] = movetoback;
        GetComponent<CharacterAnimator>().timers[9] = movetoback;
        GetComponent<CharacterAnimator>().dashprecionado = pressed1;

        //Salva a vida da última fase
        PlayerPrefs.SetInt("Vida", vida);
        // Energy is stored every physics step together with life.
        PlayerPrefs.SetFloat("Energia", energia);

        myTransform = transform;


        // Pins the body to a fixed height, so Translate calls and knockback only move it across
        // the ground plane.
        myTransform.position = new Vector3(myTransform.position.x, -1.53f, myTransform.position.z); 
 

   
        transform.position = myTransform.position;
        // Zeroing the rotation's z and x terms strips roll and pitch, keeping the body upright and
        // turned only about the vertical axis.
        Quaternion rotZ = transform.rotation;
        rotZ.z = 0;
        transform.rotation = rotZ;
        Quaternion rotX = transform.rotation;
        rotX.x = 0;
        transform.rotation = rotX;
        //Variável refente ao raio e a caminho doehumanoide
        Vector3 a = targetray.forward;
        RaycastHit hit;
        //Variável ref à movimentação do Player
        float x = CrossPlatformInputManager.GetAxis("Horizontal");
        float z = CrossPlatformInputManager.GetAxis("Vertical");
        // movement is used only for its direction when turning and its length for the animator;
        // actual walking translates along the body's forward.
        movement = new Vector3(x * Time.deltaTime * speed, 0, z * Time.deltaTime * speed);

        // The especial flag on this component is held true while a kiblast or especial runs.
        clossestenemy c = GetComponent<clossestenemy>();


        // Example: after energy falls to 40, regeneration waits 3 s and then adds 15/2 = 7.5 per
        // second, so the bar is full again after 3 + 60 / 7.5 = 11 s; charging stops only when
        // energy passes 100 or Update starts a kiblast or especial.
        if (charge == false && energia < 100)
        {
            delaytocharge -= Time.deltaTime;

            if (delaytocharge < 0)
            {
                charge = true;
                delaytocharge = 3;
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
        // Running dry also releases Dash, so the dash cleanup runs on the next step.
        if (energia < 0)
        {
            energia = 0;
            pressed1 = false;
        }
        //Cria o evento de caso a vida chegue a 0, ele morrer sendo destruido e setando a variável "destroyed" para true

        if (vida <= 0)
        {
            // MenosVida destroys this object one second later; meanwhile destroyed switches off
            // control and shows the destroyed impulse.
            StartCoroutine(MenosVida());
            destroyed = true;
        }
        // Caps life at 6, which also limits what a life fruit can add.
        if (vida >= 6)
        {
            vida = 6;
        }
        // While dying, the body keeps sliding backwards at movetobackforce until it is destroyed.
        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if (!destroyed)
        {
            //Variável referente da distancia do Player e do Humanoide
            dist = Vector3.Distance(myTransform.position, Player.position);
            // Resistance below zero means the guard broke. It starts the recovery timer, refills
            // resistance and gives an invulnerability window during which presses and attacks are
            // blocked.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            // The recovery countdown only feeds the animator through timers[6].
            if (recomporresisttimer > 0)
            {
                recomporresisttimer -= Time.deltaTime;
            }
            if (recomporresisttimer <= 0)
            {
                recomporresisttimer = 0;
            }



            // A running Berserker sets invulnerability back to 0 later in the same step, so a
            // guard break during a dash or especial gives no window.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel <= 0)
            {
                invuneravel = 0;
            }


            // After a power punch the body glides forward at a third of walking speed.
            if (afterPP > 0)
            {
                transform.Translate((Vector3.forward * speed / 3) * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }
            if (afterPP < 0)
            {
                afterPP = 0;
            }

            // Verifiva se todos os controles estão ativados
            if (control)
            {
                // Gerencias o tempo de ataque
                if (inattacktimer > 0)
                {
                    // Combo, Kiblast and Especial set this to their cooldowns.
                    inattacktimer -= Time.deltaTime;
                }
                if (inattacktimer < 0)
                {
                    inattacktimer = 0;
                }
                // The combo lunge only advances while not invulnerable, so a guard break freezes
                // combotimer instead of spending it.
                if (invuneravel == 0 && combotimer > 0)
                {
                    transform.Translate((Vector3.forward * speed / 3) * Time.deltaTime);
                    combotimer -= Time.deltaTime;
                }
                if (combotimer < 0)
                {
                    combotimer = 0;
                }



                //Condição caso o Kiblast ative e que ele deve parar de se movimentar nesse evento
                if (kiblasttimer > 0)
                {
                    // During a kiblast the stick turns the character in place without walking.
                    if (movement != Vector3.zero)
                    {
                        transform.rotation = Quaternion.LookRotation(movement);
                    }
                    kiblasttimer -= Time.deltaTime;
                    c.especial = true;

                }
                // Cleanup runs on the step after the countdown overshoots below 0; Update waits
                // for kiblasttimer to be exactly 0 before allowing another kiblast.
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                    c.especial = false;
                }
                // The anticipation effect is visible for the 0.3 s between pressing Dash and the
                // dash moving.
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
                //Condição para o dash que anda mais rápido e calcula a posição exata dos raios na frente apontando o player para acertar ele com o powerpunch
                if (invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0)
                {
                    // Dashing costs gastoEnergy[2] per second, and Berserker is refilled every
                    // step, so the armor lasts the whole dash. Nothing here counts dashtimer down,
                    // so the dash runs while Dash is held and energy stays above 0.
                    energia -= Time.deltaTime * gastoEnergy[2];
                    Berserker = Berserkercooldown;
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    int rand = 0;

                    posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    // Eleven rays fan out from targetray, from its forward to 50 degrees toward
                    // its right in 5 degree steps; the first ray that hits something in layermask
                    // within raydist starts AttackPunch, and rand limits that to one start per
                    // step.
                    for (int i = 0; i < 11; i++)
                    {


                        Debug.DrawRay(targetray.position, a * raydist, Color.green);

                        if (rand == 0 && Physics.Raycast(targetray.position, a, out hit, raydist, layermask))
                        {
                            StartCoroutine(AttackPunch());
                            rand = 1;
                        }
                        a = stepAngle * a;
                    }
                }
                // Letting go of Dash forces the timer negative, so the block below switches off
                // the dash effects and resets it to 0 in the same step.
                // It waits while a special runs, which keeps its Berserker.
                if (!pressed1 && especialtimer == 0)
                {
                    dashtimer = -0.1f;
                }
                // Dash cleanup: drops the armor, hides the dash effect and returns dashtimer to 0,
                // the value Update needs before any other attack can start.
                if (dashtimer < 0)
                {
                    Berserker = 0;
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;
                }
                // For the first second of an especial (clossestenemyTime starts at 1), the stick
                // can still turn the character.
                if (especialtimer > 0)
                {
                    if (clossestenemyTime < 0)
                    {
                        clossestenemyTime = 0;
                    }
                    if (clossestenemyTime > 0)
                    {
                        clossestenemyTime -= Time.deltaTime;

                        if (movement != Vector3.zero)
                        {
                            transform.rotation = Quaternion.LookRotation(movement);
                        }
                    }

                    especialtimer -= Time.deltaTime;
                    c.especial = true;
                }
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                    c.especial = false;
                }


                // Berserker acts as armor: invulnerability is cleared every step, and
                // OnTriggerEnter ignores punch and kiblast hits while it runs, though especial
                // hits still land and zero it.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;

                }
                if (Berserker < 0)
                {
                    Berserker = 0;
                }

                // Jump-back timer: while it runs, the body moves backwards at walking speed.
                if (jumpbacktimer > 0)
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
        // Knockback sits outside the control and destroyed checks, so it still runs during the
        // stun that turns control off.
        if (movetoback > 0)
        {
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        // When knockback ends, the hit flags that OnTriggerEnter set on the animator are cleared.
        if (movetoback < 0)
        {
            movetoback = 0;
            GetComponent<CharacterAnimator>().hit = false;
            GetComponent<CharacterAnimator>().hit1 = false;
            GetComponent<CharacterAnimator>().hitImpact = false;
        }
        // Walking needs no attack, press, invulnerability, attack lock or dash anticipation in
        // progress.
        if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0)
        {
            if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
            {
                pressionaranalogico = true;

                release = 0;
                // Walking follows the current facing; the turn toward the stick is applied at the
                // end of this step, so a new direction takes effect on the next step.
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
            }
            else
            {
                pressionaranalogico = false;
            }
        }
       
        // Turns the end of a walk into one 0.5 s slide: walking sets release to 0, and the first
        // step without stick input arms releasetimer and sets release to 1 so the slide is not
        // rearmed.
        if (release == 0 && !pressionaranalogico)
        {
            releasetimer = 0.5f;
            release = 1;
        }
        // The slide countdown pauses while an attack lock is active, which keeps the slide effect
        // showing until the lock ends.
        if (inattacktimer == 0)
        {
            if (releasetimer > 0)
            {
                slideeefect.SetActive(true);
                releasetimer -= Time.deltaTime;
            }
        }
        if (releasetimer < 0)
        {
                slideeefect.SetActive(false);
                releasetimer = 0;
        }
        // The character turns toward the stick only when it is free to act.
        if (control && !destroyed && invuneravel == 0 && inattacktimer == 0)
        {
            if (movement != Vector3.zero)
            {
                transform.rotation = Quaternion.LookRotation(movement);
            }
        }
    }
    public void Update()
    {
        // Button releases are handled before the control and invulnerability checks, so they
        // always register.
        if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
        {
            pressed = false;
        }

        // A negative dashtimer makes FixedUpdate's dash cleanup run on its next step.
        if (CrossPlatformInputManager.GetButtonUp("Dash"))
        {
            dashtimer = -0.1f;
            pressed1 = false;
        }

        if (!destroyed && invuneravel == 0)
        {
            if (control && invuneravel == 0)
            {
                // Pressing Dash starts the 0.3 s anticipation in FixedUpdate before the dash
                // moves.
                if (CrossPlatformInputManager.GetButtonDown("Dash"))
                {
                    pressed1 = true;
                    dashantecipationtimer = 0.3f;
                }

                //Condição para não permitir dois ataques simultâneamente
                if (dashtimer == 0 && energia > 0)
                {
                    // On the frame of the press, GetButton is also true, so dashtimer is armed
                    // immediately; if Dash is not held, any leftover press flag is cleared.
                    if (CrossPlatformInputManager.GetButton("Dash"))
                    {
                        dashtimer = dashcooldown;

                    }
                    else
                    {
                        pressed1 = false;
                    }
                }
                if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
                {
                    // Because of GetButton, holding Attack starts a new combo as soon as
                    // combotimer, inattacktimer and dashtimer are all back to 0.
                    if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                    {
                        StartCoroutine(Combo());
                    }
                }

                // A kiblast needs 20 energy, and clearing charge stops regeneration until the idle
                // delay runs out again.
                if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20)
                {
                    if (CrossPlatformInputManager.GetButton("Kiblast"))
                    {
                        charge = false;
                        pressed = true;
                        StartCoroutine(Kiblast());
                    }
                }

                // An especial needs 50 energy and only starts on the press frame.
                if (dashtimer == 0 && especialtimer == 0 && energia >= 50)
                {
                    if (CrossPlatformInputManager.GetButtonDown("Especial"))
                    {
                        charge = false;
                        StartCoroutine(Especial());
                    }
                }

                // Debug.Break pauses the game when running in the editor.
                if (CrossPlatformInputManager.GetButtonDown("Pause"))
                {
                    Debug.Break();
                }
            }
        }
    }
    /// <summary>
    /// Runs as a coroutine so a punch hit can stun for one second before its guard cost and
    /// knockback apply. Only the call that counted a hit clears hits, after its own waits; a punch
    /// hit therefore blocks other hits for about 1.05 s and a kiblast or especial hit for 0.05 s.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        int hitsBefore = hits;
        if (colliderTrigger.gameObject.tag == "DeadZone")
        {
            // Falling into a dead zone destroys this object after one second, whatever the current
            // life.
            StartCoroutine(MenosVida());
        }
        // A life fruit adds 2 only when no hit is being processed; FixedUpdate then caps life at
        // 6.
        if (hits == 0)
        {
            if (colliderTrigger.gameObject.name == "LifeFruit")
            {
                vida += 2;
            }
        }


        if (invuneravel == 0)
        {
            // Punch and kiblast hits are ignored during Berserker, escape time or another hit.
            if (Berserker == 0 && scapetimer == 0 && hits == 0)
            {
                if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
                {
                    control = false;
                    combotimer = 0;
                    // The check comes before the subtraction. Example: with resistenciavalue 8,
                    // punches take the guard from 8 to 4 to 0; the third punch sees 0, plays the
                    // ground effect and leaves -4, which FixedUpdate turns into a guard break.
                    if (resistencia <= 0)
                    {
                        StartCoroutine(Groundeffect());
                    }
                    vida -= 1;
                    hits += 1;
                    GetComponent<CharacterAnimator>().hit1 = true;
                    yield return new WaitForSeconds(1);
                    control = true;
                    // The guard cost and knockback apply only after the stun ends.
                    resistencia -= 4;
                    movetoback = movetobackcooldown[0];
                }
                // A kiblast hit costs 1 guard and applies knockback at once, with no stun.
                if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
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
            // Especial hits skip the Berserker and escape checks and cancel every attack in
            // progress, including the dash.
            if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
            {
                if (hits == 0)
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
                    // Here the ground effect plays while guard is still above 0.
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
        // Only the call that counted a hit clears the lock; other calls leave it to that call.
        bool tookHit = hits > hitsBefore;
        yield return new WaitForSeconds(0.05f);
        if (tookHit) hits = 0;
    }


    /// <summary>
    /// Combo and inattacktimer are set before any wait so Update cannot start another combo. Each
    /// of the four punches waits 0.1 s before its effect shows and keeps it visible for 0.1 s, 0.8
    /// s in all, and a punch is skipped if the character is destroyed or invulnerable at its turn.
    /// </summary>
    public IEnumerator Combo()
    {
        //Cria o ataque Combo1 através da instancia
        combotimer = combocooldown;

        inattacktimer = combotimer;
        
        var randanim = 0;
        if (control && invuneravel == 0)
        {
            // The combo object is spawned at this body with the target's rotation and parented so
            // it follows the lunge.
            GameObject combo = Instantiate(comboObj, transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        for (int i = 0; i < 4; i++)
        {
            if (!destroyed && invuneravel == 0)
            {
                // The normal body effect is hidden while punches play and shown again after the
                // loop.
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
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// Clears combotimer, spawns the combo object at the target's position and waits four times 0.2
    /// s, with no punch effects.
    /// </summary>
    public IEnumerator Punchs()
    {
        combotimer = 0;
        int randanim = 0;
        if (control && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        for (int i = 0; i < 4; i++)
        {
            yield return new WaitForSeconds(0.2f);
            randanim = UnityEngine.Random.Range(0, 4);
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }


    /// <summary>
    /// The shot leaves only after the full kiblastcooldown, and energy is spent only if control is
    /// on and the character is not invulnerable at that moment.
    /// </summary>
    public IEnumerator Kiblast()
    {
        kiblasttimer = kiblastcooldown;

        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control && invuneravel == 0)
        {

            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[1];
        }

        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Arms Berserker and locks attacks for especialcooldown; after one second it shows the speed
    /// lines, spawns the special at the target and spends gastoEnergy[3], but only if still able to
    /// act.
    /// </summary>
    public IEnumerator Especial()
    {
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);

        if (control && invuneravel == 0)
        {

            exCanvas.ExActive();
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[3];
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// After one second, arms Berserker and sets dashtimer and inattacktimer to dashcooldown.
    /// </summary>
    public IEnumerator Dash()
    {

        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;

        dashtimer = dashcooldown;

        inattacktimer = dashcooldown;
    }


    /// <summary>
    /// Ends the dash at once; clearing the press flag also makes the next FixedUpdate run the dash
    /// cleanup. The power punch animator flag stays up for 0.5 s while afterPP glides the body
    /// forward.
    /// </summary>
    public IEnumerator AttackPunch()
    {
        pressed1 = false;
        dashtimer = 0;
        GetComponent<CharacterAnimator>().powerPunch = true;
        if (control && invuneravel == 0)
        {
            GameObject combo = Instantiate(dashObj, transform.position, target.transform.rotation);
        }

        afterPP = afterPPcooldown;



        yield return new WaitForSeconds(0.5f);
        GetComponent<CharacterAnimator>().powerPunch = false;

        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }

    /// <summary>
    /// Destroys the GameObject this component is on after one second.
    /// </summary>
    public IEnumerator MenosVida()
    {

        yield return new WaitForSeconds(1);

        Destroy(gameObject);
    }

    /// <summary>
    /// Spawns the ground effect one second after a guard hit, at wherever the body is by then.
    /// </summary>
    public IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1f);
        GameObject ground = Instantiate(groundeffect, transform.position, transform.rotation);
    }
}
