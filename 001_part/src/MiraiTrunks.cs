/*
 * A Unity controller for a fighting character driven by cross-platform input. Update reads button
 * edges and turns them into flags, timers and coroutine starts. FixedUpdate counts those timers
 * down each physics step and moves and turns the body; it also regenerates energy, runs stun and
 * knockdown, and picks animations and layers. Most actions are float timers: something sets a
 * timer to a cooldown, FixedUpdate acts while it is positive and clamps it back to zero, and other
 * branches test "== 0" to learn that the action has ended. OnTriggerEnter takes damage from named
 * enemy hit objects, and Start must finish its lookups and its two-second lockout before input
 * counts.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class MiraiTrunks : MonoBehaviour
{
    /// <summary>
    /// Gates movement and most input; cleared for Start's first two seconds, while destroyed, and
    /// for one second after a punch hit.
    /// </summary>
    public bool control;
    /// <summary>
    /// While true, FixedUpdate skips free movement and the dash does not crossfade to dash_001;
    /// timer expiries and the attack coroutines reset it to false.
    /// </summary>
    public bool atacando;

    /// <summary>
    /// Health, capped at 6 by FixedUpdate; at 0 or below, destruction starts. It is copied to
    /// PlayerPrefs "Vida" every physics step.
    /// </summary>
    public int vida;
    /// <summary>
    /// Kept within 0..100; it drains per second while dashing and drops by fixed amounts when a ki
    /// blast or special fires.
    /// </summary>
    public float energia;
    public float delaytocharge;
    public bool charge;

    /// <summary>
    /// Indexed as 1 for a ki blast, 2 for dash drain per second and 3 for the special, so it needs
    /// at least four entries.
    /// </summary>
    public int[] gastoEnergy;

    /// <summary>
    /// Found by tag in Start; the effect objects and aim anchors are looked up as its children.
    /// </summary>
    public Transform Player;
    public Transform myTransform;
    public Animation anim;

    // Movimentação
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Guard points. Example with resistenciavalue 8 and three punch hits: 8 then 4 then 0, and the
    /// third hit sees 0, plays caidopreaction and goes to -4, which FixedUpdate answers with a
    /// refill and a knockdown.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    /// <summary>
    /// Knockdown countdown; caido_001 plays while between 1 and 3 seconds remain.
    /// </summary>
    public float recomporresisttimer;
    public float resistenciacooldown;
    public float speed;
    public float rotspeed;
    public float dashspeed;
    public GameObject target;
    public Transform targetray;
    /// <summary>
    /// Length of each ray in the dash's fan of eleven.
    /// </summary>
    public float raydist;

    /// <summary>
    /// While positive it blocks free movement, turning, the slide and new combos or ki blasts.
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
    /// Glide time after PowerPunch: forward at a third of speed, with the dash_001 crossfade held
    /// back.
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
    /// Knockback time, set from movetobackcooldown[0] for punch and ki blast hits and [1] for
    /// special hits.
    /// </summary>
    public float movetoback;
    public float [] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    public float atacipationactiontime;
    public float [] atacipationactioncooldown;
    public int wait;
    /// <summary>
    /// While nonzero, punch and ki blast hits are ignored; a special hit clears it.
    /// </summary>
    public float scapetimer;
    public float scapecooldown;
    public float jumpbacktimer;
    public float jumpbackcooldown;

    public float slide;
    public float slidecooldown;
    /// <summary>
    /// Super-armor time: while positive, stun is forced to zero and punch and ki blast hits are
    /// ignored.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;
    /// <summary>
    /// No code in this class clears it, so death is final.
    /// </summary>
    public bool destroyed;
    public GameObject destroyedObj;

    //	BOTs
    public float dist;
    public float distMax;
    public float distMin;
    /// <summary>
    /// True while Kiblast is held; blocks free movement. pressed1 tracks the held Dash button.
    /// </summary>
    public bool pressed;
    public bool pressed1;
    public int randomattack;
    public LayerMask layermask;

    /// <summary>
    /// A 5-degree yaw; eleven steps fan the dash rays from 0 to 50 degrees to the right of
    /// targetray's forward.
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

    // Efeitos
    public GameObject groundeffect;
    public GameObject[] punchseffects;

    public GameObject speedbody;

    // Controle de Dash
    public bool pressionaranalogico;
    public float releasetimer;
    public int release;
    public GameObject slideeefect;
    /// <summary>
    /// A 0.3 s dash wind-up set on Dash press; dash movement waits until it is back to zero.
    /// </summary>
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;

    // Morte
    public GameObject morteControll;

    public ExSpeedLines exCanvas;

    /// <summary>
    /// Builds the rotation that steps the dash ray direction.
    /// </summary>
    public MiraiTrunks()
    {
        stepAngle = Quaternion.AngleAxis(5, Vector3.up);

    }

    /// <summary>
    /// Looks up every child effect and anchor of the Player, so those names must exist under it.
    /// punchseffects must already hold at least four slots from the inspector.
    /// </summary>
    public IEnumerator Start()
    {
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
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


        // An inspector value takes priority over the lookup.
        if (speedbody == null)
            speedbody = Player.transform.Find("BodyNormal").gameObject;

        // Slots 2 and 3 reuse the objects in 0 and 1, so Combo's four punches alternate between
        // two effects.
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

        // dash_001 on layer -1 loses to any clip on higher layers; PowerPunch on layer 3 overrides
        // movement clips.
        anim["dash_001"].layer = -1;

        anim["PowerPunch"].layer = 3;

        // Input waits two seconds after spawn.
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

    public void FixedUpdate()
    {
        // Written every step, so anything reading these prefs sees current health and energy.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);

        myTransform = transform;

        // Pins height to a fixed y. Then it zeroes the z and x parts of the rotation, one after
        // the other, to keep the body upright.
        transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
        Quaternion rotation = transform.rotation;
        rotation.z = 0;
        transform.rotation = rotation;
        rotation = transform.rotation;
        rotation.x = 0;
        transform.rotation = rotation;

        // Starts at targetray's forward; the dash loop rotates it step by step.
        Vector3 dir = targetray.forward;
        RaycastHit hit = new RaycastHit();

        float h = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
        float v = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");

        // Only the direction is used, for LookRotation and zero checks; movement speed is applied
        // separately.
        movement = new Vector3(h * Time.deltaTime * speed, 0.0f, v * Time.deltaTime * speed);

        // Its especial flag is held true while a ki blast or special runs.
        clossestenemy cte = GetComponent<clossestenemy>();

        // While stunned, hit and fall clips move to layers 9 and 10 so they override everything;
        // afterwards they drop back.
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
            anim["caido_001"].layer = 0;
            anim["HitImpact"].layer = 0;
            anim["Hit"].layer = 0;
            anim["Hit_001"].layer = 0;
			anim["dash_001"].layer = -1;

        }
        // Example: energy at 40 with charge false waits 3 s, then gains 7.5 per second and reaches
        // 100 about 8 s later, when charge is cleared.
        if (!charge && energia < 100)
        {
            delaytocharge -= Time.deltaTime;

            if (delaytocharge < 0)
            {
                charge = true;
                delaytocharge = 3;
            }
        }
        if (charge)
            energia += ((Time.deltaTime * 15) / 2);

        if (energia > 100)
        {
            charge = false;
            energia = 100;
        }
        // Empty energy also ends a held dash.
        if (energia < 0)
        {
            energia = 0;
            pressed1 = false;
        }

        // The coroutine is started again every step until the object is destroyed a second later.
        if (vida <= 0)
        {
            StartCoroutine(MenosVida());

            destroyed = true;
        }
        if (vida >= 6)
            vida = 6;

        // Drifts backward with the impact clip until removal.
        if (destroyed)
        {
            control = false;
            anim.CrossFade("HitImpact", 0.3f);
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
         }
        if(!destroyed)
        {
           dist = Vector3.Distance(myTransform.position, Player.position);


            // Se resistencia esgotar regenera.
            if (resistencia < 0)
            {
                print("aaaaaa");
                // A knockdown starts its timers here: recovery, a full guard refill and stun.
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;


            }

            // Example: with resistenciacooldown 4, caido_001 plays from 3 s down to 1 s remaining.
            if (recomporresisttimer > 0)
            {
                if(recomporresisttimer >1 && recomporresisttimer <3)
                    anim.CrossFade("caido_001", 0.3f);
                
                recomporresisttimer -= Time.deltaTime;
            }
            if (recomporresisttimer < 0)
                recomporresisttimer = 0;




            // Stun cancels attacks and the dash clip.
            if (invuneravel > 0)
            {
                atacando = false;
                anim.Stop("dash_001");
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0)
                invuneravel = 0;
            
            if(invuneravel > 0 && invuneravel < 1)
                    anim.CrossFade("levantar", 0.3f);

            // The glide runs outside the control check.
            if (afterPP > 0)
            {
                anim.Stop("dash_001");
                transform.Translate(Vector3.forward * ((speed) / 3) * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }
            if (afterPP < 0)
                afterPP = 0;

            if (control)
            {
                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0)
                    inattacktimer = 0;

                // The combo's forward push pauses while stunned, and its timer does not count down
                // then.
                if (invuneravel == 0)
                {
                    if (combotimer > 0)
                    {
                        anim.Stop("dash_001");
                        transform.Translate(Vector3.forward * ((speed) / 3) * Time.deltaTime);
                        combotimer -= Time.deltaTime;
                    }
                }
                if (combotimer < 0)
                    combotimer = 0;

                // The stick can turn the character while the ki blast runs.
                if (kiblasttimer > 0)
                {
                    if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer -= Time.deltaTime;
                    cte.especial = true;
                }
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                    cte.especial = false;
                }

                if (dashantecipationtimer > 0)
                {
                    anim.CrossFade("dashantecipation", 0.3f);
                    anim["dashantecipation"].speed = 1;
                    anim.Stop("pose_006");
                    dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
                }
                if (dashantecipationtimer < 0)
                {
                    dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
                }

                // The dash needs no stun, a held button, a started dash timer and a finished
                // wind-up. It pushes forward at dashspeed and renews Berserker every step.
                if (invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0)
                {
                    energia -= Time.deltaTime * gastoEnergy[2];
                    anim.Stop("pose_006");
                    Berserker = Berserkercooldown;
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    if(!atacando)
                    anim.CrossFade("dash_001", 0.3f);

                    //Detecção do enemy
                    int attack = 0;

                        posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);

                        // The first ray to hit the layer mask starts AttackPunch, which clears
                        // pressed1 and dashtimer and ends the dash.
                        for (int i = 0; i < 11; i++)
                        {
                            Debug.DrawRay(targetray.position, dir * raydist, Color.green);

                            if (attack == 0 && Physics.Raycast(targetray.position, dir, out hit, raydist, layermask.value))
                            {
                                anim.Stop("dash_001");
                                StartCoroutine(AttackPunch());
                                attack = 1;
                            }
                            dir = stepAngle * dir;
                        }

                }
                // dashtimer is never counted down, so a dash lasts while pressed1 stays true.
                // Setting it to -0.1 lets the reset block just below run in this same step; it
                // waits while a special runs, which keeps its Berserker.
                if (pressed1 == false && especialtimer == 0)
                    dashtimer = -0.1f;
                if (dashtimer < 0)
                {
                    Berserker = 0;
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;
                }

                // Turning is allowed only during the special's first second, while the timer is
                // above especialcooldown minus 1.
                if (especialtimer > 0)
                {
                    if (especialtimer > especialcooldown - 1 && movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);
                    especialtimer -= Time.deltaTime;
                    cte.especial = true;
                }
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                    cte.especial = false;
                }
                // Armor overrides any stun set by hits during dash or special.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker < 0)
                    Berserker = 0;

                // Jump back moves backward at normal speed with its clip.
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    anim.CrossFade("jumpBack", 0.3f);
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;
            }

        }

        // Knockback runs outside the control and death checks, so a punch hit still pushes during
        // its one-second lockout.
        if (movetoback > 0)
        {
            anim.Stop("dash_001");
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if (movetoback < 0)
            movetoback = 0;

        // Free movement always goes forward along the facing; the rotation below makes that facing
        // follow the stick.
        if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0)
        {
            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0
                || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0)
            {
                pressionaranalogico = true;
                release = 0;

                transform.Translate(Vector3.forward * (speed) * Time.deltaTime);
                anim.Stop("pose_006");
                anim.Stop("levantar");
                if (afterPP == 0)
                    anim.CrossFade("dash_001", 0.3f);
            }
            else
            {
                pressionaranalogico = false;
            }
        }
        // Example: letting go of the stick sets pressionaranalogico false while release is 0, so
        // releasetimer becomes 0.5 and release 1; the next push resets release.
        if (release == 0 && !pressionaranalogico)
        {
            releasetimer = 0.5f;
            release = 1;
        }

        // While no attack runs, the slide plays its effect, and dashStopGround runs at triple
        // speed unless a dash is active.
        if (inattacktimer == 0 && releasetimer > 0)
        {
            slideeefect.active = true;
            anim.Stop("dash_001");
            if (dashtimer == 0)
            {
                anim.CrossFade("dashStopGround", 0.3f);
                anim["dashStopGround"].speed = 3;
            }

            releasetimer -= Time.deltaTime;

        }
        if (releasetimer < 0)
        {
            slideeefect.active = false;
            releasetimer = 0;
        }

        if (control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)
            transform.rotation = Quaternion.LookRotation(movement);

        // The idle pose needs every action timer at zero and no stick input.
        if (movement == Vector3.zero && !destroyed && invuneravel == 0 && inattacktimer == 0 && dashtimer == 0 && kiblasttimer == 0 && especialtimer == 0 && combotimer == 0 && releasetimer == 0)
        {
            anim.Stop("dash_001");
            anim.CrossFade("pose_006");
        }

    }

    /// <summary>
    /// Button edges are read here because GetButtonDown and GetButtonUp report per frame, which
    /// FixedUpdate can miss.
    /// </summary>
    public void Update()
    {
        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
            pressed = false;

        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash"))
        {
            // Releasing Dash goes through FixedUpdate's -0.1 reset path.
            dashtimer = -0.1f;
            pressed1 = false;
        }

        //  Referente aos os inputs.
        if (!destroyed && invuneravel == 0)
            {
                if (control && invuneravel == 0)
                {
                // In the press frame GetButton is also true, so a dash with energy left starts its
                // timer here too, alongside the wind-up.
                if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash"))
                {
                    pressed1 = true;
                    dashantecipationtimer = 0.3f;
                }
                // Without a held button, pressed1 is cleared whenever no dash runs.
                if (dashtimer == 0 && energia > 0)
                    if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))
                    {
                        dashtimer = dashcooldown;

                    }
                    else
                        pressed1 = false;

                // Holding Attack starts a new combo each time all three timers reach zero.
                if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
                    if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || 
                        UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack"))
                        StartCoroutine(Combo());
                }

                // Ki blast and special sit outside the control check, so their timers and
                // animations can start during a lockout, but their coroutines spawn nothing unless
                // control is back.
                if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20)
                    if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast"))
                    {
                        charge = false;
                        pressed = true;
					    StartCoroutine(Kiblast());
                    }

                // Starting either attack turns regeneration off, and the 3 s delay starts over.
                if (dashtimer == 0 && especialtimer == 0 && energia >= 50)
                    if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial"))
                    {
                        charge = false;
                        StartCoroutine(Especial());
                    }

                // Debug.Break pauses the editor.
                if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause"))
                    Debug.Break();
            }
    }

    /// <summary>
    /// hits lets at most one damage branch apply per trigger entry; in the punch case the later
    /// checks run after its one-second wait.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        int hits = 0;
        if (colliderTrigger.gameObject.tag == "DeadZone")
            StartCoroutine(MenosVida());
        // The gain can pass 6 for a moment, until FixedUpdate caps it.
        if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
        {
            vida += 2;
        }
        if (invuneravel == 0)
        {

            // Control returns one second after the hit; only then do the guard loss and knockback
            // apply.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
            {
                control = false;
                combotimer = 0;

                if (resistencia > 0)
				anim.CrossFade("Hit_001", 0.3f);
				if (resistencia <= 0)
				{
					anim.CrossFade("caidopreaction", 0.3f);
				StartCoroutine(Groundeffect());
				}

                vida -= 1;
                hits += 1;
				yield return new WaitForSeconds(1);
				control = true;
                resistencia -= 4;



				movetoback = movetobackcooldown[0];
            }
            // A ki blast hit costs one guard point with no lockout.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
            {
                if (resistencia > 0)
                    anim.CrossFade("Hit");
                if (resistencia <= 0)
                {
                    anim.CrossFade("caidopreaction", 0.3f);
                    StartCoroutine(Groundeffect());
                }
                resistencia -= 1;
                vida -= 1;
                hits += 1;
                movetoback = movetobackcooldown[0];
            }

            // A special hit ignores Berserker and scapetimer and cancels every running action.
            // Impact and ground effect play only while guard remains.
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
                    anim.CrossFade("HitImpact", 0.3f);
                    StartCoroutine(Groundeffect());
                }
                resistencia -= 4;
                vida -= 1;
                hits += 1;

                movetoback = movetobackcooldown[1];
            }
        }
    }

    /// <summary>
    /// Sets both timers to combocooldown and spawns comboObj as a child so it moves along. Each of
    /// the four punches lasts 0.2 s at clip speed 5 and alternates right and left, with 0.1 s of
    /// effect each.
    /// </summary>
    public IEnumerator Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = 0;

        if (control && invuneravel == 0)
        {
            var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }

        // Later punches are skipped if a stun or death happens mid-combo; speedbody is turned back
        // on either way.
        for (var r = 0; r < 4; r++)
            if (!destroyed && invuneravel == 0)
            {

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
                print(randanim);
            }
        speedbody.active = true;
        randomattack = UnityEngine.Random.Range(0, 4);

        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// Four crossfades 0.2 s apart; the first is always SocoR because randanim starts at 0, and the
    /// rest are picked from the four clips.
    /// </summary>
    public IEnumerator Punchs()
    {
        combotimer = 0;

        int randanim = 0;

        if (control && invuneravel == 0)
        {
            var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }
        for (var r = 0; r < 4;)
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
    /// The projectile spawns, and energy is charged, only if control and no stun remain after
    /// kiblastcooldown seconds.
    /// </summary>
    public IEnumerator Kiblast()
    {
        anim.CrossFade("Kiblast", 0.3f);
        anim["Kiblast"].speed = 1;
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
    /// Armor starts at once; the projectile and the energy cost come one second later, if still in
    /// control and not stunned.
    /// </summary>
    public IEnumerator Especial()
    {
        Berserker = Berserkercooldown;
        anim.CrossFade("BurningAtk", 0.3f);
        anim["BurningAtk"].speed = 2;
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
    /// After one second, starts armor and sets both the dash and attack timers to dashcooldown.
    /// </summary>
    public IEnumerator Dash()
    {
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Ends the dash at once and sets the glide timer for FixedUpdate; the hit object spawns only
    /// in control and without stun.
    /// </summary>
    public IEnumerator AttackPunch()
    {
        pressed1 = false;
        dashtimer = 0;
        anim.CrossFade("PowerPunch");
        anim["PowerPunch"].speed = 2;

        if (control && invuneravel == 0)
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
    /// Removes the whole GameObject one second after being started.
    /// </summary>
    public IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }

    /// <summary>
    /// The effect spawns where the character stands one second after the hit, not where it was hit.
    /// </summary>
    public IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }
}
