/*
 * Drives a player-controlled fighter in Unity. Update reads button presses and starts attack
 * coroutines, and FixedUpdate counts down the float timers that those coroutines and hit triggers
 * set, then moves, turns and animates the character from them. Almost all state is shared through
 * public fields. Most timers follow one pattern: a positive value marks an action in progress and
 * is reduced by Time.deltaTime each step, and on the step it falls below zero the end logic runs
 * and the timer is set back to exactly zero, which other checks test with == 0. OnTriggerEnter
 * applies damage, knockback and resistance loss from enemy hit objects, which it identifies by
 * name.
 */
using UnityEngine;
using System.Collections;

public class TenShinHan : MonoBehaviour {
    public bool control;
    public bool atacando;
    /// <summary>
    /// Health. FixedUpdate caps it at 6, and at zero or below it starts the self-destroy coroutine
    /// and marks the character destroyed.
    /// </summary>
    public int vida;
    /// <summary>
    /// Energy, kept between 0 and 100 in FixedUpdate. It regenerates at 7.5 per second while charge
    /// is set, and attacks spend it through gastoEnergy.
    /// </summary>
    public float energia;

    /// <summary>
    /// Seconds left before regeneration starts. It only counts down while not charging and below
    /// 100, and it is reset to 3 when it expires, so after an attack clears charge the full 3
    /// seconds pass again.
    /// </summary>
    public float delaytocharge;
    public bool charge;

    /// <summary>
    /// Energy costs by index: 1 is taken once per spawned ki blast, 2 per second while dashing and
    /// 3 once per spawned special.
    /// </summary>
    public int[] gastoEnergy;

    public Transform Player;

    public Transform myTransform;

    public Animation anim;

    /// <summary>
    /// Seconds of knockdown invulnerability. While positive it blocks input and hit handling, its
    /// last second plays the get-up clip, and a positive Berserker forces it back to zero.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    
    /// <summary>
    /// Stagger resistance, refilled from resistenciavalue. Punch and special hits take 4 and ki
    /// blasts take 1, and dropping below zero triggers a knockdown.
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

    public float movetoback;
    /// <summary>
    /// Knockback durations: index 0 is used for punch and ki blast hits, index 1 for special hits.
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
    /// While positive, forces invuneravel to zero and makes punch and ki blast hits ignored.
    /// Dashing and the special set it to Berserkercooldown.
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
    /// Turn between the eleven dash hit rays. At 5 degrees about the up axis, the sweep covers 0 to
    /// 50 degrees from targetray's forward.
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
    /// Needs at least four entries before Start fills it. Slots 2 and 3 point at the same objects
    /// as 0 and 1, so Combo's four punches reuse two effect objects.
    /// </summary>
    public GameObject[] punchseffects;
    public GameObject speedbody;

    /// <summary>
    /// Together with release, this arms the stop slide once: release is cleared while the stick is
    /// held and set again when releasetimer starts, so each let-go gives one 0.5 second slide.
    /// </summary>
    public bool pressionaranalogico;
    public float releasetimer;
    public GameObject morteControll;
    public int release;

    public GameObject slideeefect;

    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;

    public ExSpeedLines exCanvas;

    /// <summary>
    /// Runs as a coroutine so it can cache references and then keep control off for the first 2
    /// seconds.
    /// </summary>
    public virtual IEnumerator Start() {
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
        energia = 100;
        delaytocharge = 3;
        // Every child lookup below is made under the object tagged Player, so those children must
        // exist under these exact names.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        anim = GetComponent<Animation>();
        target = Player.transform.Find("target(Player)").gameObject;
        targetray = Player.transform.Find("targetray(Player)").transform;
        dasheffectobj = Player.transform.Find("DashNormal").gameObject;
        destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
        dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
        slideeefect = Player.transform.Find("effectslide").gameObject;

        if (speedbody == null) speedbody = Player.transform.Find("BodyNormal").gameObject;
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
        // Animation layers decide which clip wins. dash_001 sits below the default layer and
        // PowerPunch on layer 3, so the punch overrides the run when both play.
        anim["dash_001"].layer = -1;
        anim["PowerPunch"].layer = 3;
        control = false;
        yield return new WaitForSeconds(2f);
        control = true;
    }

    public virtual void FixedUpdate() {

        // Health and energy are written to PlayerPrefs on every physics step.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);
        myTransform = transform;
        // Pins the character to a fixed height and zeroes the x and z quaternion parts, so it only
        // turns about y.
        transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
        Quaternion rotZ = transform.rotation;
        rotZ.z = 0;
        transform.rotation = rotZ;
        Quaternion rotX = transform.rotation;
        rotX.x = 0;
        transform.rotation = rotX;
        // Start direction of the dash ray sweep. The loop rotates it in place, so it is read again
        // on each step.
        Vector3 modulo = targetray.forward;
        RaycastHit hit;
        float movex = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
        float movez = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");

        // Input scaled by frame time and speed. Only its direction is used, to face the character,
        // because the actual travel is a Translate along forward.
        movement = new Vector3(movex * Time.deltaTime * speed, 0f, movez * Time.deltaTime * speed);
        clossestenemy enemy = GetComponent<clossestenemy>();
            // While invulnerable, the fall, hit and dash clips are raised to layers 9 and 10 so
            // they override everything. Otherwise they drop back to 0, with dash_001 at -1 below
            // the rest.
            if (invuneravel > 0) { //isso é uma invuniravelidade

                anim["caido_001"].layer = 9;
                anim["HitImpact"].layer = 10;
                anim["Hit"].layer = 10;
                anim["Hit_001"].layer = 10;
                anim["dash_001"].layer = 10;
            }

            if (invuneravel <= 0) {

                anim["caido_001"].layer = 0; //sao as layers
                anim["HitImpact"].layer = 0;
                anim["Hit"].layer = 0;
                anim["Hit_001"].layer = 0;
                anim["dash_001"].layer = -1;
            }

            // Example: a ki blast leaves energy at 40. After 3 seconds of delay, charging at 7.5
            // per second takes 8 seconds to reach 100, and there charge is cleared.
            if(!charge && energia < 100)
            {
                delaytocharge -= Time.deltaTime;
                if(delaytocharge < 0)
                {
                    charge = true;
                    delaytocharge = 3;
                }
            }

            if (charge) energia += Time.deltaTime * 15 / 2;
            if (energia > 100)
            {
                charge = false;
                energia = 100;
            }
            // Running out of energy also cancels a held dash by clearing pressed1.
            if (energia < 0)
            {
                energia = 0;
                pressed1 = false;
            }

            //vida

            if (vida <= 0) {
                // This starts MenosVida on every step while vida stays at or below zero, and the
                // object is destroyed 1 second after the first start.
                StartCoroutine(MenosVida());
                destroyed = true;
            }

            if (vida >= 6) vida = 6;

            // A destroyed character loses control and is pushed backward every step by
            // movetobackforce.
            if (destroyed) {

                control = false;
                anim.CrossFade("HitImpact", 0.3f);
                destroyedObj.active = true;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }

            if (!destroyed) {

                dist = Vector3.Distance(myTransform.position, Player.position);

                // Resistance below zero starts a knockdown: the recovery timer and invulnerability
                // begin counting and resistance refills. Example: with resistenciavalue 10,
                // punches take it to 6, then 2, then -2, so the third punch knocks the character
                // down.
                if (resistencia < 0) {
                    Debug.Log("aaaaaa");
                    recomporresisttimer = resistenciacooldown;
                    resistencia = resistenciavalue;
                    invuneravel = invunecooldown;
                }

                if (recomporresisttimer > 0) {
                     // The fall clip plays only while between 1 and 3 seconds of recovery remain.
                     if (recomporresisttimer > 1 && recomporresisttimer < 3) anim.CrossFade("caido_001", 0.3f);
                    recomporresisttimer -= Time.deltaTime;
                }

                if (recomporresisttimer < 0) recomporresisttimer = 0;

                // Invulnerability cancels any attack flag and the run clip every step until it
                // runs out.
                if (invuneravel > 0) {
                    atacando = false;
                    anim.Stop("dash_001");
                    invuneravel -= Time.deltaTime;
                }

                if (invuneravel < 0) invuneravel = 0;
                if (invuneravel > 0 && invuneravel < 1) anim.CrossFade("levantar", 0.3f);

                // After a power punch the character drifts forward at a third of its speed until
                // afterPP runs out.
                if (afterPP > 0) {

                    anim.Stop("dash_001");
                    transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                    afterPP -= Time.deltaTime;
                }

                if (afterPP < 0) afterPP = 0;

                if (control) {

                    if (inattacktimer > 0) inattacktimer -= Time.deltaTime;
                    if (inattacktimer < 0) inattacktimer = 0;

                    // During a combo the character drifts forward at a third of its speed, but not
                    // while knocked down.
                    if (invuneravel == 0 && combotimer > 0) {

                        anim.Stop("dash_001");
                        transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);

                        combotimer -= Time.deltaTime;
                    }

                    if (combotimer < 0) combotimer = 0;

                    // While a ki blast is charging, the character can still turn toward the stick,
                    // and clossestenemy is told a special is active.
                    if (kiblasttimer > 0) {
                        if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);

                        kiblasttimer -= Time.deltaTime;
                        enemy.especial = true;
                    }

                    if (kiblasttimer < 0) {
                        atacando = false;
                        kiblasttimer = 0;
                        enemy.especial = false;
                    }

                    // The 0.3 second anticipation set by a Dash press plays here, and the dash
                    // below waits until it reaches zero.
                    if (dashantecipationtimer > 0)
                        {
                        anim.CrossFade("dashantecipation", 0.3f);
                        anim["dashantecipation"].speed = 1;
                        anim.Stop("pose_006");
                        dashantecipationtimer -= Time.deltaTime;
                        dashantecipationeffect.active = true;
                        }

                    if(dashantecipationtimer < 0)
                        {
                        dashantecipationtimer = 0;
                        dashantecipationeffect.active = false;
                    }

                    // The forward dash needs the button held, a running dashtimer and a finished
                    // anticipation.
                    if (invuneravel == 0 &&  pressed1 && dashtimer > 0 && dashantecipationtimer == 0) { //Dash pra frente
                        energia -= Time.deltaTime*gastoEnergy[2];
                        anim.Stop("pose_006");
                        // Berserker is refreshed on every dash step, so punch and ki blast hits
                        // cannot land while dashing.
                        Berserker = Berserkercooldown;
                        dasheffectobj.active = true;

                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                        if (atacando == false) anim.CrossFade("dash_001", 0.3f);

                        int irf = 0;

                        posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);
                        // Casts eleven rays fanned by stepAngle. The first one that hits the layer
                        // mask starts the power punch, and irf stops any further punch in the same
                        // step.
                        for (int i = 0; i < 11; i++) {

                            Debug.DrawRay(targetray.position, modulo * raydist, Color.green);

                            if (irf == 0 && Physics.Raycast(targetray.position, modulo, out hit, raydist, layermask.value)) {

                                anim.Stop("dash_001");
                                    StartCoroutine(AttackPunch());
                                irf = 1;
                                }

                            modulo = stepAngle * modulo;
                        }
                    }

                    // With the Dash button up and no special running, dashtimer is set below zero
                    // so the block below ends the dash in this same step.
                    if (pressed1 == false && especialtimer == 0)  dashtimer = -0.1f; //passou do limite do botao comeco a diminuir


                    // Ends the dash: it clears Berserker and the dash effect, then sets dashtimer
                    // to exactly zero so Update can start a new dash.
                    if (dashtimer < 0) {

                        Berserker = 0;
                        dasheffectobj.active = false;

                        wait = 0;
                        dashtimer = 0;
                    }

                    if (especialtimer > 0) {

                        // The character can only turn during the special's first second. Example:
                        // with especialcooldown 3, turning is allowed while the timer is above 2.
                        if (especialtimer <= especialcooldown-1) { } else { if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement); }
                        especialtimer -= Time.deltaTime;
                        enemy.especial = true;
                    }

                    if (especialtimer < 0) {
                        atacando = false;
                        especialtimer = 0;
                        enemy.especial = false;
                    }

                    // Berserker overrides knockdown by holding invuneravel at zero.
                    if (Berserker > 0) {

                        invuneravel = 0;
                        Berserker -= Time.deltaTime;
                    }

                    if (Berserker < 0) Berserker = 0;

                    // Jump-back moves the character backward at walking speed while its clip
                    // plays.
                    if (jumpbacktimer > 0) {
                        jumpbacktimer -= Time.deltaTime;
                        anim.CrossFade("jumpBack", 0.3f);
                        transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                    }

                    if (jumpbacktimer < 0) jumpbacktimer = 0;
                }
            } //destroyed=false

            // Knockback runs even when the character is destroyed, pushing it back for the
            // movetoback seconds set by a hit.
            if (movetoback > 0) {
                anim.Stop("dash_001");
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }

            if (movetoback < 0) movetoback = 0;

        // Walking is allowed only when no attack, knockdown, ki blast press, action lock or dash
        // anticipation is active.
        if (control && !destroyed && atacando == false && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0) {

            //Movimentacao

            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0) {

                pressionaranalogico = true;
                release = 0;
                // Movement is always along forward, because the rotation step below points the
                // character along the input.
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
                anim.Stop("pose_006");
                anim.Stop("levantar");

                if (afterPP == 0) anim.CrossFade("dash_001", 0.3f);

            } else {
                pressionaranalogico = false;
            }
        }

        // The first step with the stick released starts a 0.5 second slide and sets release, so
        // the slide is not restarted until the stick is pushed again.
        if (release == 0 && pressionaranalogico == false) {
            releasetimer = 0.5f;
            release = 1;
        }

        // The slide effect shows while releasetimer runs, and only when no action lock is set.
        if (inattacktimer == 0 && releasetimer > 0) {
            slideeefect.active = true;
            anim.Stop("dash_001");
            // The stop clip plays at triple speed, and only when no dash is running.
            if(dashtimer == 0) {
                anim.CrossFade("dashStopGround", 0.3f);
                anim["dashStopGround"].speed = 3f;
            }

            releasetimer -= Time.deltaTime;
        }


        if (releasetimer < 0) {
            slideeefect.active = false;
            releasetimer = 0;
        }

        //Rotacao

        if (control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);

        //Stop

        if (movement == Vector3.zero && !destroyed && invuneravel == 0 && inattacktimer == 0 && dashtimer == 0 && kiblasttimer == 0 && especialtimer == 0 && combotimer == 0 && releasetimer == 0) {

            // The idle pose plays only with no input and every action timer at zero.
            anim.Stop("dash_001");
            anim.CrossFade("pose_006");
        }
    }

    /// <summary>
    /// Reads the buttons every frame and only starts actions. The movement and timer effects happen
    /// in FixedUpdate.
    /// </summary>
    public virtual void Update() {

        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast")) pressed = false;

        // Releasing Dash sets dashtimer below zero so FixedUpdate's dash-end block runs. This
        // check comes before the knockdown guard, so it also runs during invulnerability.
        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash")) {
            dashtimer = -0.1f;
            pressed1 = false;
        }

        if (!destroyed && invuneravel == 0) {

            if (control && invuneravel == 0) {

                // A Dash press starts the 0.3 second anticipation before the dash moves.
                if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash")) {
                    pressed1 = true;
                    dashantecipationtimer = 0.3f;
                }

                // Holding Dash with energy left starts a dash of dashcooldown seconds. Otherwise
                // pressed1 is cleared, which also cancels a press made at zero energy.
                if (dashtimer == 0 && energia > 0) { if ((UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))) { dashtimer = dashcooldown; } else { pressed1 = false; } }

                // Combo sets combotimer and inattacktimer right away, so holding Attack starts the
                // next combo only after both have run out.
                if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0) if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack")){
                    StartCoroutine(Combo());
                    }

                // Needs 20 energy. Setting pressed blocks walking until the button is released,
                // and clearing charge restarts the regeneration delay.
                if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20 && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast")) {
                    charge = false;
                    pressed = true;
                    StartCoroutine(Kiblast());
                }

                if (dashtimer == 0 && especialtimer == 0 && (energia >= 50 && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial"))) {
                    charge = false;
                    StartCoroutine(Especial());
                }

                // Debug.Break pauses the editor.
                if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause")) Debug.Break();
            }
        }
    }

    /// <summary>
    /// Declared as a coroutine so a punch hit can wait 1 second before giving control back. hits is
    /// local to each call, so it only guards the later branches within the same call.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger) { //aqui é o local do hit
        int hits = 0;
        if (colliderTrigger.gameObject.tag == "DeadZone") {

            StartCoroutine(MenosVida()); //gameover
        }

        // Adds 2 health, which FixedUpdate then caps at 6.
        if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit") vida = vida + 2;

        if (invuneravel == 0) { //sao os impactos do inimigo

            // Punch hits are ignored while Berserker or scapetimer is running.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy") {
                control = false;
                combotimer = 0;

                if (resistencia > 0) anim.CrossFade("Hit_001", 0.3f); //hit
                if (resistencia <= 0) {
                    anim.CrossFade("caidopreaction", 0.3f); //preCaido
                    StartCoroutine(Groundeffect());

                }

                vida -= 1;
                hits++;
                // Control stays off for this second, and the resistance loss and knockback come
                // only after it.
                yield return new WaitForSeconds(1f);
                control = true;

                resistencia -=4;

                movetoback = movetobackcooldown[0];

            }

            // Ki blast hits take effect at once and cost 1 resistance and 1 health.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy") {

                if (resistencia > 0) anim.CrossFade("Hit");
                if (resistencia <= 0) {
                    anim.CrossFade("caidopreaction", 0.3f);
                    StartCoroutine(Groundeffect());
                }

                resistencia -= 1;

                vida -= 1;
                hits++;
                movetoback = movetobackcooldown[0];
            }

            // Special hits ignore Berserker and scapetimer and cancel every action, press and dash
            // effect the character has running.
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy") {

                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;
                scapetimer = 0;
                pressed = false;
                pressed1 = false;
                dasheffectobj.active = false;
                Berserker = 0;

                // The impact clip and ground effect play only if resistance was still above zero
                // before this hit.
                if (resistencia > 0) {
                    anim.CrossFade("HitImpact", 0.3f);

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
    /// Runs four punches, alternating right and left. Each waits 0.1 s before its effect shows and
    /// keeps it 0.1 s, about 0.8 s in all, then a 0.5 s pause ends the attack.
    /// </summary>
    public virtual IEnumerator Combo() //Ataque
    {

        // Setting both timers at once locks walking and stops Update from starting another combo.
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = 0;

        if (control == true && invuneravel == 0)
        {
            // The combo hit object is parented to the character so that it follows it.
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }

        for (int r = 0; r < 4; r++)
        {

            // If the character is destroyed or knocked down mid-combo, the remaining punches are
            // skipped without waiting.
            if (destroyed == false && invuneravel == 0) //Soco Normal_001
            {
                // The body effect is hidden while the punches play and is shown again after the
                // loop.
                speedbody.active = false;
                if (r == 0)
                {
                    anim.Play("SocoR_001");
                    anim["SocoR_001"].speed = 5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].active = true;
                }
                if (r == 1)
                {
                    anim.Play("SocoL_001");
                    anim["SocoL_001"].speed = 5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].active = true;
                }
                if (r == 2)
                {
                    anim.Play("SocoR_001");
                    anim["SocoR_001"].speed = 5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].active = true;
                }
                if (r == 3)
                {
                    anim.Play("SocoL_001");
                    anim["SocoL_001"].speed = 5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].active = true;
                }
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].active = false;
                Debug.Log(randanim);
            }
        }

        speedbody.active = true;
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// Plays four random strikes 0.2 s apart. The first is always SocoR, because randanim starts at
    /// 0 and is only rerolled after each wait.
    /// </summary>
    public virtual IEnumerator Punchs() //Ataque
    {

        combotimer = 0;
        int randanim = 0;

        if (control == true && invuneravel == 0) {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }

        for (int r = 0; r < 4; r++) {

            if (randanim == 0) {

                anim.CrossFade("SocoR");
                anim["SocoR"].speed = 5;
            }
            if (randanim == 1) {

                anim.CrossFade("SocoL");
                anim["SocoL"].speed = 5;
            }
            if (randanim == 2) {

                anim.CrossFade("ChuteR");
                anim["ChuteR"].speed = 5;
            }
            if (randanim == 3) {

                anim.CrossFade("ChuteL");
                anim["ChuteL"].speed = 5;
            }

            yield return new WaitForSeconds(0.2f); //tempo de inattackr
            randanim = Random.Range(0, 4);
        }
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// The blast spawns after kiblastcooldown seconds, and energy is spent only if it spawns.
    /// </summary>
    public virtual IEnumerator Kiblast() {
        anim.CrossFade("Kiblast", 0.3f);
        anim["Kiblast"].speed = 1;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;

        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true && invuneravel == 0) {

            GameObject kiblast = Instantiate(kiblastObj, target.transform.position, target.transform.rotation) as GameObject;
            energia -= gastoEnergy[1];
        }
        randomattack = Random.Range(0, 4);
        wait = 0;

    }

    /// <summary>
    /// Sets Berserker at once, so the windup cannot be interrupted by punches or ki blasts.
    /// </summary>
    public IEnumerator Especial() { //energia
        Berserker = Berserkercooldown;
        anim.CrossFade("BurstWave", 0.3f);
        anim["BurstWave"].speed = 2;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;

        // The spawn, screen effect and energy cost come after 1 second, and they are skipped if
        // control was lost or the character was knocked down.
        yield return new WaitForSeconds(1f);
        if (control == true && invuneravel == 0) {
            exCanvas.ExActive();
            GameObject especial = Instantiate(especialObj, target.transform.position, target.transform.rotation) as GameObject;
            energia -= gastoEnergy[3];
        }
        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// After a 1 second delay, starts a dash that also sets the action lock and Berserker for
    /// dashcooldown.
    /// </summary>
    public virtual IEnumerator Dash() {

        yield return new WaitForSeconds(1f);

        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Clearing pressed1 and dashtimer ends the dash, and afterPP then drifts the character forward
    /// during the punch.
    /// </summary>
    public virtual IEnumerator AttackPunch() {

        pressed1 = false;
        dashtimer = 0;

        anim.CrossFade("PowerPunch");
        anim["PowerPunch"].speed = 2;
        if (control == true && invuneravel == 0) {

            GameObject dash1 = Instantiate(dashObj, target.transform.position, target.transform.rotation) as GameObject;
        }
        // The drift runs in FixedUpdate, while this coroutine waits 0.5 s and then resets the
        // attack state.
        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);

    }

    /// <summary>
    /// Destroys this object 1 second after the call.
    /// </summary>
    public virtual IEnumerator MenosVida() {

        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }

    /// <summary>
    /// The ground effect spawns at the character's position 1 second after the hit, not at the
    /// position where the hit landed.
    /// </summary>
    public virtual IEnumerator Groundeffect() {

        yield return new WaitForSeconds(1f);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }
}
