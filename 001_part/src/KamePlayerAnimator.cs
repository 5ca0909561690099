/*
 * Drives a player-controlled fighter: it reads cross-platform input, moves and turns the body on a
 * fixed ground plane, and runs timed actions (combo, dash, ki blast, special) through float
 * countdown timers. Update turns button presses into flags and coroutines that set those timers.
 * FixedUpdate counts the timers down each physics step, applies motion and effects, and mirrors
 * the timers into the CharacterAnimator on the same object. OnTriggerEnter applies damage from
 * enemy hit objects, identified by name, and sets knockback and hit flags that FixedUpdate later
 * clears. Energy recharges after a delay and is spent by the attacks.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class KamePlayerAnimator : MonoBehaviour
{
    /// <summary>
    /// Gates input in Update and most timer countdowns in FixedUpdate. It is false for the first 2
    /// seconds after Start and during the 1-second stun of a punch hit. Once destroyed is set,
    /// FixedUpdate clears it every step.
    /// </summary>
    public bool control;
    /// <summary>
    /// Blocks analog walking while true; the attack coroutines and the ends of the kiblast and
    /// special timers reset it to false.
    /// </summary>
    public bool atacando;
    /// <summary>
    /// Clamped to at most 6 each physics step and written to PlayerPrefs as "Vida". At 0 or below,
    /// the object is destroyed after one second.
    /// </summary>
    public int vida;
    /// <summary>
    /// Kept in the range 0 to 100 by FixedUpdate and written to PlayerPrefs as "Energia".
    /// </summary>
    public float energia;
    /// <summary>
    /// Seconds that energy must stay below 100, while not charging, before recharge starts. It is
    /// reset to 3 each time charging begins.
    /// </summary>
    public float delaytocharge;
    /// <summary>
    /// While true, energy rises 7.5 per second. For example, from 40 it takes 8 seconds to pass
    /// 100, where energy is clamped and charging stops. Starting a ki blast or special clears it.
    /// </summary>
    public bool charge;
    /// <summary>
    /// Index 1 is spent per ki blast, index 2 per second of dashing, and index 3 per special.
    /// </summary>
    public int[] gastoEnergy;

    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Countdown in seconds. While it is nonzero, input is ignored, attacking is cancelled and
    /// enemy hits do no damage. It is set to invunecooldown when resistencia drops below zero.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;

    /// <summary>
    /// Guard value lowered by hits: 4 for a punch or special, 1 for a ki blast. Going below zero
    /// refills it from resistenciavalue, starts recomporresisttimer and grants invulnerability.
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
    /// While positive, it blocks walking, turning toward input, and starting a combo or ki blast.
    /// </summary>
    public float inattacktimer;

    public float combotimer;
    public float combocooldown;
    public GameObject comboObj;

    /// <summary>
    /// Positive while a dash is armed, zero when idle. A negative value marks the dash for clearing
    /// in FixedUpdate. Nothing counts it down, so a dash lasts as long as the button stays held.
    /// </summary>
    public float dashtimer;
    public float dashcooldown;
    public GameObject dashObj;
    public GameObject dasheffectobj;

    /// <summary>
    /// Seconds of slow forward drift after a power punch lands.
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
    /// Knockback countdown. Hits take its length from movetobackcooldown: index 0 for punch and ki
    /// blast hits, index 1 for special hits. It pushes the body backward at movetobackforce.
    /// </summary>
    public float movetoback;
    public float[] movetobackcooldown;
    public float movetobackforce;

    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;

    public float atacipationactiontime;
    public float[] atacipationactioncooldown;

    /// <summary>
    /// Only ever reset to 0 in this class.
    /// </summary>
    public int wait;

    public float scapetimer;
    public float scapecooldown;

    public float jumpbacktimer;
    public float jumpbackcooldown;

    public float slide;
    public float slidecooldown;

    /// <summary>
    /// While positive, each step forces invuneravel to 0, and punch and ki blast hits are ignored.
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
    /// Turns the ray direction 5 degrees about the vertical axis. The 11 dash rays therefore fan
    /// out from 0 to 50 degrees off targetray's forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    public Vector3 InitialRotaion;
    public Vector3 poss;
    public Vector3 pointtomove;
    public float disttopoint;
    public float rot;
    public Vector3 posplayer;
    public float newdist;
    /// <summary>
    /// Stick input scaled by deltaTime and speed. It is used only as a facing direction and,
    /// through its magnitude, as animator timer 7.
    /// </summary>
    public Vector3 movement;

    /// <summary>
    /// Start fills indices 0 to 3, so the inspector array needs at least four slots. Entries 2 and
    /// 3 point to the same objects as entries 0 and 1.
    /// </summary>
    public GameObject[] punchseffects;
    public GameObject morteControll;
    public ExSpeedLines exCanvas;
    /// <summary>
    /// Turning window at the start of a special. While it is above zero, the body faces the stick
    /// direction.
    /// </summary>
    public float clossestenemyTime;

    /// <summary>
    /// Runs as a coroutine. It finds the effect objects by name under the object tagged "Player",
    /// hides them, fills resistencia, and holds control off for two seconds.
    /// </summary>
    IEnumerator Start()
    {
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
        energia = 100;
        delaytocharge = 3;

        Player = GameObject.FindGameObjectWithTag ("Player").transform;
        anim = GetComponent<Animator>();
        target = Player.transform.Find ("target(Player)").gameObject;
        targetray = Player.transform.Find ("targetray(Player)").transform;

        dasheffectobj = Player.transform.Find ("DashNormal").gameObject;
        destroyedObj = Player.transform.Find ("DestroyedImpulse").gameObject;

        dashantecipationeffect = Player.transform.Find ("antecipationDash").gameObject;
        slideeefect = Player.transform.Find ("effectslide").gameObject;
        // A speedbody assigned in the inspector is kept; otherwise it is looked up by name.
        if (speedbody == null)
            speedbody = Player.transform.Find ("BodyNormal").gameObject;
        punchseffects[0]= Player.transform.Find ("Punchs1/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find ("Punchs1/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find ("Punchs1/PunchR").gameObject;
        punchseffects[3]= Player.transform.Find ("Punchs1/PunchL").gameObject;

        punchseffects[0].active = false;
        punchseffects[1].active = false;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;
        control = false;
        yield return new WaitForSeconds (2);
        control = true;
    }

    void FixedUpdate()
    {
        // Publishes the timers and flags to the CharacterAnimator every step. Slots 8 and 9 both
        // receive movetoback.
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
        PlayerPrefs.SetInt("Vida",vida);
        PlayerPrefs.SetFloat("Energia",energia);
        myTransform = this.transform;

        // Pins the body to a fixed height and zeroes the x and z components of its rotation
        // quaternion, keeping it upright on the ground plane.
        float y = -1.53f;
        Vector3 position = transform.position;
        position.y = y;
        transform.position = position;
        Quaternion rotation = transform.rotation;
        rotation.z = 0;
        transform.rotation = rotation;
        rotation = transform.rotation;
        rotation.x = 0;
        transform.rotation = rotation;
        // Starting direction of the dash ray fan. The loop below rotates it in place.
        Vector3 dir = targetray.forward;
        RaycastHit hit;
        float x = CrossPlatformInputManager.GetAxis("Horizontal");
        float z = CrossPlatformInputManager.GetAxis("Vertical");
        movement = new Vector3(x*Time.deltaTime*speed,0, z*Time.deltaTime*speed);
        clossestenemy clossestenemyTransform = GetComponent<clossestenemy>();

        // Recharge only begins after delaytocharge runs out with energy below 100.
        if(!charge)
        {
            if(energia < 100)
            {
                delaytocharge -= Time.deltaTime;
                if(delaytocharge < 0)
                {
                    charge = true;
                    delaytocharge = 3;
                }
            }
        }
        if(charge)
        {
            energia += Time.deltaTime*15/2;
        }
        if(energia > 100)
        {
            charge = false;
            energia = 100;
        }
        // Running out of energy releases the dash hold. The check further down then ends the dash.
        if(energia < 0)
        {
            energia = 0;
            pressed1 = false;
        }

        // Starts the one-second destroy coroutine. The destroyed flag then locks control and
        // pushes the body back until the object is removed.
        if(vida <= 0)
        {
            StartCoroutine(MenosVida());
            destroyed = true;

        }
        if(vida >= 6)
            vida = 6;
        if(destroyed)
        {

            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce*Time.deltaTime);
        }

        if(!destroyed)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);
            // Guard break: the refill, resistance recovery timer and invulnerability all start in
            // the same step.
            if(resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            // Every timer here follows the same pattern: subtract deltaTime while positive, then
            // snap any negative overshoot to exactly 0. The == 0 tests elsewhere rely on this to
            // mean "idle".
            if(recomporresisttimer > 0)
                recomporresisttimer -= Time.deltaTime;
            if(recomporresisttimer < 0)
                recomporresisttimer = 0;

            if(invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if(invuneravel < 0)
                invuneravel = 0;

            if(afterPP > 0)
            {
                transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }
            if(afterPP <0)
                afterPP = 0;

            if(control == true)
            {
                if(inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;
                if( inattacktimer < 0)
                    inattacktimer = 0;
                // The combo's forward drift pauses while invulnerable, but its timer also stops
                // counting then.
                if(invuneravel==0 && combotimer > 0)
                {
                    transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
                    combotimer -= Time.deltaTime;
                }
                if(combotimer < 0)
                    combotimer = 0;

                // During a ki blast the body turns with the stick, and clossestenemy.especial is
                // held true until the timer ends.
                if(kiblasttimer > 0)
                {
                    if(movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer -= Time.deltaTime;
                    clossestenemyTransform.especial = true;
                }
                if(kiblasttimer < 0){
                    atacando = false;
                    kiblasttimer = 0;
                    clossestenemyTransform.especial = false;
                }

                // The 0.3-second wind-up set by pressing Dash. The dash motion below waits for it
                // to reach 0.
                if(dashantecipationtimer >0)
                {
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = true;
                }
                if(dashantecipationtimer < 0)
                {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.active = false;
                }

                // Dash motion needs the button held, an armed dashtimer and a finished wind-up. It
                // drains gastoEnergy[2] per second and keeps Berserker topped up.
                if(invuneravel ==0 && pressed1 == true && dashtimer >0 && dashantecipationtimer == 0)
                {
                    energia-= Time.deltaTime * gastoEnergy[2];
                    Berserker = Berserkercooldown;
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime*dashspeed);

                    // Ensures only the first ray that hits starts AttackPunch; the remaining rays
                    // are still drawn. AttackPunch clears pressed1 and dashtimer before its first
                    // wait, so the check below ends the dash in this same step.
                    bool hit2 = false;
                    posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position,posplayer);


                    for(int b = 0; b <11; b++)
                    {
                        Debug.DrawRay(targetray.position, dir*raydist, Color.green);
                        if(hit2==false)
                            if(Physics.Raycast(targetray.position, dir, out hit, raydist,layermask))
                            {
                                StartCoroutine(AttackPunch());
                                hit2= true;

                            }
                        dir = stepAngle * dir;
                    }
                }

                // A negative value lets the next block clear the dash state in this same step.
                // It waits while a special runs, which keeps its Berserker.
                if(pressed1 == false && especialtimer == 0)
                    dashtimer = -0.1f;
                // Ending the dash also drops Berserker to 0, so its invulnerability cancelling
                // stops at once.
                if(dashtimer < 0)
                {
                    Berserker = 0;
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;
                }

                // The special counts down even when no stick input is given. Only the facing
                // update depends on clossestenemyTime.
                if(especialtimer > 0)
                {
                    if(clossestenemyTime < 0)
                        clossestenemyTime = 0;
                    if(clossestenemyTime > 0)
                    {
                        clossestenemyTime -= Time.deltaTime;
                        if(movement != Vector3.zero)
                            transform.rotation = Quaternion.LookRotation(movement);
                    }
                    especialtimer -= Time.deltaTime;
                    clossestenemyTransform.especial = true;

                }
                if(especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                    clossestenemyTransform.especial = false;
                }

                // Berserker overrides any invulnerability granted in the same window, including a
                // guard break.
                if(Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if(Berserker < 0)
                    Berserker = 0;

                if(jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime*speed);
                }

                if(jumpbacktimer < 0)
                    jumpbacktimer = 0;



            }

        }

        // Runs outside the control and destroyed checks, so knockback continues while stunned.
        if(movetoback>0)
        {
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce*Time.deltaTime);
        }
        // The animator hit flags are cleared only in the step where knockback overshoots below
        // zero.
        if(movetoback < 0)
        {
            movetoback = 0;
            GetComponent<CharacterAnimator>().hit = false;
            GetComponent<CharacterAnimator>().hit1 = false;
            GetComponent<CharacterAnimator>().hitImpact = false;
        }
        // Walking needs every lock clear. It moves along the current facing; the turn toward the
        // stick happens at the end of this method. When the gate fails, pressionaranalogico keeps
        // its last value.
        if(control == true && !destroyed && atacando == false && invuneravel ==0 && pressed == false &&inattacktimer == 0 && dashantecipationtimer == 0)
            if(CrossPlatformInputManager.GetAxis("Horizontal") !=0 || CrossPlatformInputManager.GetAxis("Vertical") !=0)
            {
                pressionaranalogico = true;
                release = 0;
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
            }
            else
                pressionaranalogico = false;




        // Edge detection: the first step after the stick is released arms a 0.5-second slide
        // effect. release stays 1 until walking resumes, so the effect fires once per release.
        if(release == 0 && pressionaranalogico == false)
        {
            releasetimer = 0.5f;
            release =1;
        }
        // The slide timer pauses while an attack timer is running.
        if(inattacktimer == 0 && releasetimer > 0)
        {
            slideeefect.active = true;

            releasetimer -= Time.deltaTime;
        }

        if(releasetimer < 0)
        {
            slideeefect.active =false;
            releasetimer = 0;
        }
        // Facing follows the stick only when no attack, stun or invulnerability is active.
        if(control == true && destroyed == false && invuneravel == 0 &&inattacktimer == 0 && movement != Vector3.zero)
        {
            transform.rotation = Quaternion.LookRotation(movement);

        }

    }

    /// <summary>
    /// Button edges are read here because GetButtonDown and GetButtonUp are per-frame. Actions are
    /// only started here; their timers advance in FixedUpdate.
    /// </summary>
    void Update()
    {
        if(CrossPlatformInputManager.GetButtonUp("Kiblast"))
            pressed = false;
        // Releasing Dash marks the dash for clearing and drops the hold flag.
        if(CrossPlatformInputManager.GetButtonUp("Dash"))
        {
            dashtimer = -0.1f;
            pressed1 = false;
        }
        if(!destroyed && invuneravel == 0)
        {
            if(control && invuneravel == 0)
            {
                // A fresh press starts the 0.3-second wind-up even if a dash is already armed.
                if(CrossPlatformInputManager.GetButtonDown("Dash"))
                {
                    pressed1 = true;
                    dashantecipationtimer = 0.3f;
                }
                // With the dash idle and energy left, holding Dash arms it for dashcooldown;
                // otherwise the hold flag is cleared.
                if(dashtimer == 0 && energia > 0)
                {
                    if(CrossPlatformInputManager.GetButton("Dash"))
                        dashtimer = dashcooldown;
                    else
                        pressed1 = false;
                }
                // Holding Attack restarts the combo each time both timers return to 0.
                if(dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
                {
                    if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                        StartCoroutine(Combo());
                }
                // Needs at least 20 energy to start, but the amount spent is gastoEnergy[1].
                // Charging stops even if the shot is later cancelled.
                if(dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20 && CrossPlatformInputManager.GetButton("Kiblast"))
                {
                    charge = false;
                    pressed = true;
                    StartCoroutine(Kiblast());
                }
                // Needs at least 50 energy and a fresh press; the cost is gastoEnergy[3].
                if(dashtimer == 0 && especialtimer == 0 && energia >= 50 && CrossPlatformInputManager.GetButtonDown("Especial"))
                {
                    charge = false;
                    StartCoroutine(Especial());
                }
                // Pauses the editor.
                if(CrossPlatformInputManager.GetButtonDown("Pause"))
                    Debug.Break();
            }
        }
    }


    /// <summary>
    /// Runs as a coroutine so that hits can act as a lock. A damaging trigger raises hits, which
    /// blocks further damage and fruit until this call's final wait ends. For a punch, the 1-second
    /// stun happens first, so the lock lasts about 1.05 seconds.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        int hitsBefore = hits;
        if(colliderTrigger.gameObject.tag == "DeadZone")
            StartCoroutine(MenosVida());
        // The +2 may exceed 6 briefly; FixedUpdate clamps it.
        if(hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
            vida += 2;
        if(invuneravel == 0)
        {
            // Punch hits stun for one second. The resistance loss and knockback are applied only
            // after the stun. The ground effect depends on resistencia before this hit.
            if(Berserker == 0 &&  scapetimer == 0 && hits == 0&& colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
            {
                control = false;
                combotimer = 0;
                if(resistencia<= 0)
                    StartCoroutine(Groundeffect());
                vida--;
                hits++;
                GetComponent<CharacterAnimator>().hit1= true;
                yield return new WaitForSeconds(1);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }
            // Ki blast hits apply at once and take 1 resistance.
            if(Berserker == 0 &&  scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
            {
                if(resistencia<= 0)
                    StartCoroutine(Groundeffect());
                resistencia--;
                vida--;
                hits++;
                GetComponent<CharacterAnimator>().hit = true;
                movetoback = movetobackcooldown[0];
            }

            // Special hits ignore Berserker and scapetimer, and cancel every action and flag. The
            // ground effect here is spawned when resistance is still above 0.
            if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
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
                if(resistencia > 0)
                    StartCoroutine(Groundeffect());
                resistencia -= 4;
                vida--;
                hits++;
                GetComponent<CharacterAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }

        } 
        // Only the call that raised hits clears it, after 0.05 seconds.
        bool tookHit = hits > hitsBefore;
        yield return new WaitForSeconds(0.05f);
        if (tookHit) hits = 0;



    }
    /// <summary>
    /// Four punch effects are each shown after 0.1 seconds and hidden 0.1 seconds later, with
    /// speedbody hidden meanwhile. Destruction or invulnerability skips the remaining punches
    /// without waiting. The attack flags reset 0.5 seconds after the last punch.
    /// </summary>
    IEnumerator Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
        if(control == true && invuneravel==0)
        {
            GameObject combo = Instantiate(comboObj, transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        int randanim = 0;
        for(int r=0; r < 4; r++)
            if(destroyed ==false && invuneravel == 0)
            {
                speedbody.active = false;

                if(r == 0)
                {
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].active = true;
                }
                if(r == 1)
                {
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].active = true;
                }
                if(r == 2)
                {
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].active = true;
                }
                if(r == 3)
                {
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].active = true;
                }
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].active = false;

                Debug.Log(randanim);

            }
        speedbody.active = true;
        randomattack = Random.Range(0,4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// Spawns comboObj at the target point and clears combotimer. It then waits four 0.2-second
    /// steps before resetting the attack flags after 0.5 seconds.
    /// </summary>
    IEnumerator Punchs()
    {
        if(control == true  && invuneravel ==0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);

            combo.transform.parent = transform;

        }
        combotimer = 0;
        int randanim = 0;
        for(int r = 0; r < 4; r++)
        {
            yield return new WaitForSeconds(0.2f);
            randanim = Random.Range(0,4);
        }
        randomattack = Random.Range(0,4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;

    }

    /// <summary>
    /// Waits the whole cooldown, then fires only if the player is still in control and not
    /// invulnerable. Energy is spent only when the shot fires.
    /// </summary>
    IEnumerator Kiblast()
    {
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if(control == true && invuneravel == 0)
        {
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[1];
        }
        randomattack = Random.Range(0,4);

        wait = 0;
    }

    /// <summary>
    /// After a one-second wind-up, the special fires and spends energy only if control remains and
    /// the player is not invulnerable. Berserker and both timers start immediately.
    /// </summary>
    IEnumerator Especial()
    {
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if(control == true && invuneravel == 0)
        {
            exCanvas.ExActive();
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[3];
        }
        randomattack = Random.Range(0,4);
        wait = 0;
    }

    /// <summary>
    /// Arms a dash with Berserker after a one-second delay.
    /// </summary>
    IEnumerator Dash()
    {
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;

    }

    /// <summary>
    /// Damage lock used by OnTriggerEnter: 0 means hits can land.
    /// </summary>
    public int hits;
    public GameObject speedbody;

    /// <summary>
    /// Set only by the walking gate in FixedUpdate and read there for release detection.
    /// </summary>
    public bool pressionaranalogico;

    public float releasetimer;
    public int release;
    public GameObject slideeefect;

    /// <summary>
    /// Dash wind-up in seconds. Pressing Dash sets it to 0.3, and FixedUpdate counts it down to
    /// exactly 0.
    /// </summary>
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;

    /// <summary>
    /// Started by the dash ray fan. It ends the dash and spawns dashObj facing the target. The
    /// animator's powerPunch flag stays set for 0.5 seconds, and afterPP drives the forward drift.
    /// </summary>
    IEnumerator AttackPunch()
    {
        pressed1 = false;
        dashtimer = 0;
        GetComponent<CharacterAnimator>().powerPunch = true;
        if(control == true && invuneravel == 0)
            Instantiate(dashObj, transform.position, target.transform.rotation);

        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        GetComponent<CharacterAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active =  false;
        randomattack = Random.Range(0,4);
    }

    /// <summary>
    /// Removes the whole game object after one second.
    /// </summary>
    IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }

    public GameObject groundeffect;

    /// <summary>
    /// Spawns the ground effect at the position the body has one second after the hit, not where
    /// the hit landed.
    /// </summary>
    IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1);
        Instantiate(groundeffect, transform.position, transform.rotation);

    }
}
