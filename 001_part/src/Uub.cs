/*
 * Drives a player-controlled fighter in Unity. Start finds effect objects under the
 * "Player"-tagged transform and unlocks control after two seconds. Update turns button presses
 * into action timers and coroutines, and FixedUpdate counts those timers down each physics step,
 * moving, turning and animating the body to match. A float timer above zero means its action is
 * running; each block clamps negatives back to zero so other checks can test for exactly zero.
 * Trigger hits lower vida and resistencia, and a resistencia below zero starts a knockdown
 * followed by invulnerability.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class Uub : MonoBehaviour
{
    public bool control;
    public bool atacando;
    public int vida;
    public float energia;
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Per-action energy costs by index: [1] is paid once per ki blast, [2] is drained per second
    /// while dashing, [3] is paid once per special.
    /// </summary>
    public int[] gastoEnergy;

    public Transform Player;
    public Transform myTransform;
    public Animation anim;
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
    /// Knockback durations: [0] follows punch and ki blast hits, [1] follows a special hit.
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
    private bool kiblastCancelled;
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// A 5 degree turn about Y; the dash probe applies it after each of its 11 rays, so the rays
    /// fan over 0 to 50 degrees from targetray.forward.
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
    public float releasetimer;
    public int release;
    public GameObject slideeefect;
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;
    public GameObject morteControll;
    public ExSpeedLines exCanvas;

    /// <summary>
    /// Runs as a coroutine so control stays off for the first two seconds. punchseffects must
    /// already hold at least four slots, because only the slots are filled here.
    /// </summary>
    public virtual IEnumerator Start()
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
        if (speedbody == null) speedbody = Player.transform.Find("BodyNormal").gameObject;
        punchseffects[0] = Player.transform.Find("PunchsUub/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("PunchsUub/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("PunchsUub/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("PunchsUub/PunchL").gameObject;
        punchseffects[0].SetActive(false);
        punchseffects[1].SetActive(false);
        resistencia = resistenciavalue;
        destroyedObj.SetActive(false);
        dasheffectobj.SetActive(false);
        slideeefect.SetActive(false);
        dashantecipationeffect.SetActive(false);
        anim["dash_001"].layer = -1;
        anim["PowerPunch"].layer = 3;
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

    public virtual void FixedUpdate()
    {
        // Written every physics step, so the stored "Vida" and "Energia" keys always hold the
        // latest values.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);

        myTransform = transform;
        float maxheight = -1.53f;
        // Pins the body to a fixed height, so no motion in this class can lift it off the ground
        // plane.
        transform.position = new Vector3(transform.position.x, maxheight, transform.position.z);
        // Zeroes the x and z quaternion components so only the yaw part remains and the body stays
        // upright.
        transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
        transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);
        Vector3 raydirection = targetray.forward;
        RaycastHit hit = new RaycastHit();
        float h = CrossPlatformInputManager.GetAxis("Horizontal");
        float v = CrossPlatformInputManager.GetAxis("Vertical");
        // Only its direction and its zero test are used: LookRotation faces the stick, and a zero
        // vector marks the stick as idle.
        movement = new Vector3(h * Time.deltaTime * speed, 0f, v * Time.deltaTime * speed);
        

        clossestenemy enemyclose;
        enemyclose = GetComponent<clossestenemy>();
        
        // While invulnerable, the hit and fall clips move to high layers so they override other
        // clips; afterwards they drop back, and dash returns to -1.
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
        // Regeneration waits 3 seconds below full energy and then adds 7.5 per second. From 0 a
        // full refill takes the 3 s wait plus about 13.3 s. Kiblast and Especial set charge to
        // false, which stops the refill and restarts the wait.
        if (charge == false && energia<100)
        {
            delaytocharge -= Time.deltaTime;

            if (delaytocharge < 0)
            {
                charge = true;
                delaytocharge = 3;

            }
        }
        if (charge == true) energia += Time.deltaTime * 15/2;
        if (energia > 100)
        {
            charge = false;
            energia = 100;
        }
        // An empty bar also drops the dash hold, so a dash ends when its drain runs out.
        if (energia < 0)
        {
            energia = 0;
            pressed1 = false;
        }
        if (vida <= 0)
         {
            // MenosVida destroys this object one second later.
            StartCoroutine(MenosVida());
            destroyed = true;
         }
        // Caps life at 6, which also bounds the +2 from a LifeFruit.
        if (vida>=6)
        {
            vida = 6;
        }
        if (destroyed)
        {
            control = false;
            anim.CrossFade("HitImpact", 0.3f);
            destroyedObj.SetActive(true);
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        else if (!destroyed)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);
            // Broken guard: the knockdown starts, resistencia refills for the next round, and
            // invulnerability begins.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            if (recomporresisttimer > 0)
            {
                // The fall clip plays only while between 1 and 3 seconds of the recovery timer
                // remain.
                if (recomporresisttimer > 1 && recomporresisttimer < 3) anim.CrossFade("caido_001", 0.3f);
                recomporresisttimer -= Time.deltaTime;
            }
            if (recomporresisttimer < 0)
            {
                recomporresisttimer = 0;
            }
            if (invuneravel > 0)
            {
                atacando = false;
                anim.Stop("dash_001");
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0)
            {
                invuneravel = 0; ;
            }
            // The last second of invulnerability plays the stand-up clip.
            if (invuneravel > 0 && invuneravel < 1) anim.CrossFade("levantar", 0.3f);
            // After a power punch the body glides forward at a third of walking speed.
            if (afterPP > 0)
            {
                anim.Stop("dash_001");
                gameObject.transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }
            if (afterPP < 0)
            {
                afterPP = 0;
            }
            if (control)
            {
                // While this is above zero, stick movement and turning are both blocked further
                // down.
                if (inattacktimer > 0)
                {
                    inattacktimer -= Time.deltaTime;
                }
                if (inattacktimer < 0)
                {
                    inattacktimer = 0;
                }
                if(invuneravel==0 && combotimer > 0)
                {
                    anim.Stop("dash_001");
                    gameObject.transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                    combotimer -= Time.deltaTime;
                }
                if (combotimer < 0)
                {
                    combotimer = 0;
                }
                // During a ki blast the player may still turn with the stick. The closest-enemy
                // component is flagged for as long as the blast runs.
                if (kiblasttimer > 0)
                {
                    if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer -= Time.deltaTime;
                    enemyclose.especial = true;
                }
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                    enemyclose.especial = false;
                }
                // The 0.3 s wind-up set on Dash press. The dash movement below waits until this
                // reaches exactly zero.
                if (dashantecipationtimer > 0)
                {
                    anim.CrossFade("dashantecipation", 0.3f);
                    anim["dashantecipation"].speed = 1;
                    anim.Stop("pose_005");
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.SetActive(true);
                }
                if (dashantecipationtimer < 0)
                {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.SetActive(false);
                }
                // An active dash drains energy, keeps Berserker armor topped up, moves at
                // dashspeed and probes a fan of rays. tocou lets only the first hitting ray start
                // a power punch in any one step.
                if (invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0)
                {
                    energia -= Time.deltaTime * gastoEnergy[2];
                    anim.Stop("pose_005");
                    Berserker = Berserkercooldown;
                    dasheffectobj.SetActive(true);
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    if (!atacando) anim.CrossFade("dash_001", 0.3f);
                    int tocou = 0;
                    posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);

                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, raydirection * raydist, Color.green);
                        if (tocou == 0 && Physics.Raycast(targetray.position, raydirection, out hit, raydist, layermask))
                        {
                            anim.Stop("dash_001");
                            StartCoroutine(AttackPunch());
                            tocou = 1;
                        }
                        raydirection = stepAngle * raydirection;
                    }
                }
                // Releasing Dash pushes dashtimer below zero so the next block clears the dash
                // state in the same step. It waits while a special runs, which keeps its Berserker.
                if (!pressed1 && especialtimer == 0)
                {
                    dashtimer = -0.1f;
                }

                // The dash has ended, so its armor, trail effect and wait counter are cleared.
                if (dashtimer < 0)
                {
                    Berserker = 0;
                    dasheffectobj.SetActive(false);
                    wait = 0;
                    dashtimer = 0;
                }
                if (especialtimer > 0)
                {
                    // Steering is allowed only during the first second of a special. Example: with
                    // especialcooldown 3, the stick turns the body while the timer falls from 3 to
                    // 2.
                    if(!(especialtimer <= especialcooldown-1))if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
                    especialtimer -= Time.deltaTime;
                    enemyclose.especial = true;
                }
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                    enemyclose.especial = false;
                }
                // While Berserker runs, invulnerability is held at zero. OnTriggerEnter also skips
                // punch and ki blast damage during this time, so Berserker works as armor.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker < 0)
                {
                    Berserker = 0;
                }
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    anim.CrossFade("jumpBack", 0.3f);
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (jumpbacktimer < 0)
                {
                    jumpbacktimer = 0;
                }

            }
           
       }
        // Knockback runs outside the control and destroyed checks, so it still plays while control
        // is off after a hit.
        if (movetoback > 0)
        {
            anim.Stop("dash_001");
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if (movetoback < 0)
        {
            movetoback = 0;
        }
        // Movement goes forward along the current facing, which the rotation line below sets from
        // the stick.
        if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0)
            if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
            {
                pressionaranalogico = true;
                release = 0;
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
                anim.Stop("pose_005");
                anim.Stop("levantar");
                if (afterPP == 0) anim.CrossFade("dash_001", 0.3f);
            }
            else
            {
                pressionaranalogico = false;
            }
        // release makes the stop slide start once per release. Moving sets it to 0; the first idle
        // step starts a 0.5 s slide and sets it to 1, so the slide is not started again until the
        // stick moves.
        if (release == 0 && !pressionaranalogico)
        {
            releasetimer = 0.5f;
            release = 1;
        }
        if (inattacktimer == 0)
        {
            if (releasetimer > 0)
            {
                slideeefect.SetActive(true);
                anim.Stop("dash_001");
                // The stop clip is used only when no dash is running.
                if (dashtimer == 0)
                {
                    anim.CrossFade("dashStopGround", 0.3f);
                    anim["dashStopGround"].speed = 3;
                }
                releasetimer -= Time.deltaTime;
            }
        }
        if(releasetimer<0)
        {
            slideeefect.SetActive(false);
            releasetimer = 0;
        }
        if (control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
        // The idle pose plays only when the stick is centred and every action timer is back to
        // zero.
        if (movement == Vector3.zero && !destroyed && invuneravel == 0 && inattacktimer == 0 && dashtimer == 0 && kiblasttimer==0 && especialtimer == 0 && combotimer == 0 && releasetimer == 0)
        {
            anim.Stop("dash_001");
            anim.CrossFade("pose_005");
        }
    }
    /// <summary>
    /// Reads buttons here rather than in FixedUpdate because press and release events last only one
    /// rendered frame.
    /// </summary>
    public virtual void Update()
    {
        if (CrossPlatformInputManager.GetButtonUp("Kiblast")) pressed = false;
        // Releasing Dash ends the hold at once; FixedUpdate then clears the dash state.
        if (CrossPlatformInputManager.GetButtonUp("Dash"))
        {
            dashtimer = -0.1f;
            pressed1 = false;
        }
        if (!destroyed && invuneravel == 0)
        {
            if (control && invuneravel == 0)
            {
                // Pressing Dash marks the hold and starts the wind-up.
                if (CrossPlatformInputManager.GetButtonDown("Dash"))
                {
                    pressed1 = true;
                    dashantecipationtimer = 0.3f;
                }
                // While Dash is held and energy remains, the dash timer is armed whenever it sits
                // at zero. Without the hold, the press mark is dropped.
                if (dashtimer == 0 && energia > 0)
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
                // Because a held button also counts, holding Attack chains another combo each time
                // combotimer and inattacktimer return to zero.
                if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0)if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))StartCoroutine(Combo());
                // Needs 20 energy to start, while the actual cost is gastoEnergy[1], charged only
                // if the blast fires. Holding the button repeats blasts.
                if (dashtimer == 0 &&
                    inattacktimer == 0 &&
                    kiblasttimer == 0 &&
                    energia >= 20)
                {
                    if (CrossPlatformInputManager.GetButton("Kiblast"))
                    {
                        charge = false;
                        pressed = true;
                        StartCoroutine(Kiblast());
                    }
                }
                // A special needs 50 energy and a fresh press, and it stops regeneration.
                if (dashtimer == 0 && especialtimer == 0 && energia >= 50) if (CrossPlatformInputManager.GetButtonDown("Especial"))
                    {
                        charge = false;
                        StartCoroutine(Especial());
                    }
                // Debug.Break pauses the game in the Unity editor.
                if (CrossPlatformInputManager.GetButtonDown("Pause")) Debug.Break();

            }

        }
    }
    /// <summary>
    /// Unity runs a trigger handler that returns IEnumerator as a coroutine, which lets the punch
    /// branch wait before giving control back.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Starts at 0 on every call, so it only keeps later branches of the same call from running
        // too.
        int hits = 0;
        if (colliderTrigger.gameObject.tag == "DeadZone") StartCoroutine(MenosVida());
        if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit") vida += 2;

        if (invuneravel == 0)
        {
            // Punch hits are ignored during Berserker or escape. Life drops at once, but
            // resistencia only drops by 4 after the one-second stagger. Example: from 10, three
            // punches give 6, 2 and then -2, and the next FixedUpdate starts the knockdown.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
            {
                control = false;
                combotimer = 0;
                if (resistencia > 0) anim.CrossFade("Hit_001", 0.3f);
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
            // Ki blast hits cost one resistencia and one life and push the player back without
            // taking control away.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
            {
                if (resistencia > 0) anim.CrossFade("Hit");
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
            // A special hit ignores Berserker and escape and cancels every running action.
            // kiblastCancelled stops a pending Kiblast from firing when its wait ends.
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
            {
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;
                kiblastCancelled = true;
                scapetimer = 0;
                pressed = false;
                pressed1 = false;
                dasheffectobj.SetActive(false);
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
    /// Both timers are set to combocooldown at once, which blocks movement and further input while
    /// the combo runs.
    /// </summary>
    public virtual IEnumerator Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = 0;
        if (control && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        // Four punches alternate right and left, about 0.2 s each: the clip starts, its effect
        // shows after 0.1 s and hides 0.1 s later. A punch is skipped if the player is destroyed
        // or invulnerable by then.
        for (int r = 0; r < 4; r++)
        {
            if (!destroyed && invuneravel == 0)
            {
                speedbody.SetActive(false);
                if (r == 0)
                {
                    anim.Play("SocoR_001");
                    anim["SocoR_001"].speed = 5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].SetActive(true);
                }
                if (r == 1)
                {
                    anim.Play("SocoL_001");
                    anim["SocoL_001"].speed = 5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].SetActive(true);
                }
                if (r == 2)
                {
                    anim.Play("SocoR_001");
                    anim["SocoR_001"].speed = 5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].SetActive(true);
                }
                if (r == 3)
                {
                    anim.Play("SocoL_001");
                    anim["SocoL_001"].speed = 5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].SetActive(true);
                }
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].SetActive(false);
                Debug.Log(randanim);
            }
        }
        speedbody.SetActive(true);
        randomattack = Random.Range(0, 4);
        // atacando is cleared half a second after the last punch.
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }
   
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        int randanim = 0;
        if (control && invuneravel == 0) 
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        // The first punch always uses the right-hand clip, because randanim is only rerolled after
        // each 0.2 s wait.
        for (int r = 0; r < 4; ++r ) 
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
            randanim = Random.Range(0, 4);
        }
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }
    /// <summary>
    /// The shot and its energy cost come only after kiblastcooldown seconds, and only if the player
    /// is still in control, not invulnerable and not hit by a special meanwhile.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        anim.CrossFade("Kiblast", 0.3f);
        anim["Kiblast"].speed = 1;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        kiblastCancelled = false;
        yield return new WaitForSeconds(kiblastcooldown);
        if(control && invuneravel == 0 && !kiblastCancelled)
        {
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[1];
        }
        randomattack = Random.Range(0, 4);
        wait = 0;
    }
    /// <summary>
    /// Armor starts with the wind-up. After one second the speed-lines canvas fires, the effect
    /// spawns and energy is paid, if the player is still in control and not invulnerable.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        Berserker = Berserkercooldown;
        anim.CrossFade("BurstWave", 0.3f);
        anim["BurstWave"].speed = 2;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if(control && invuneravel == 0)
        {
            exCanvas.ExActive();
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[3];
        }
        randomattack = Random.Range(0, 4);
        wait = 0;
    }
    /// <summary>
    /// After one second it arms armor and the dash, and blocks movement for dashcooldown.
    /// </summary>
    public virtual IEnumerator Dash()
    {
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }
   
    /// <summary>
    /// Ends the dash at once and starts the afterPP forward glide. Half a second later the dash
    /// effect and attack flags are cleared.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        pressed1 = false;
        dashtimer = 0;
        anim.CrossFade("PowerPunch");
        anim["PowerPunch"].speed = 2;

        if (control && invuneravel == 0) Instantiate(dashObj, target.transform.position, target.transform.rotation);
        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.SetActive(false);
        randomattack = Random.Range(0, 4);
    }
    
    /// <summary>
    /// The one-second delay leaves time for the defeat knockback and hit clip to play.
    /// </summary>
    public virtual IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }
    public virtual IEnumerator Groundeffect()
    {
        // The ground effect appears one second after the fall starts, at wherever the body is by
        // then.
        yield return new WaitForSeconds(1);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }
}
