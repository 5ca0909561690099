/*
 * Runs a player-controlled fighter: Start finds effect objects under the object tagged Player,
 * hides them and holds control off for two seconds. Update turns dash, attack, ki blast and
 * special input into countdown timers, mostly by starting coroutines. FixedUpdate then counts
 * those timers down each physics step, moves and turns the body from the input axes, refills
 * energy, and copies timers to a CharacterAnimator and life and energy to PlayerPrefs.
 * OnTriggerEnter applies damage from enemy impulse objects by their names. Most timers follow one
 * rule: above zero means active, below zero runs a cleanup that sets it to 0, and a test for
 * exactly 0 means idle.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class UubPlayerAnimator : MonoBehaviour
{
    /// <summary>
    /// Gates movement and every action. It is false for two seconds after Start, for one second
    /// after a punch hit, and from the step the fighter is destroyed.
    /// </summary>
    public bool control;
    public bool atacando;
    /// <summary>
    /// Life. FixedUpdate caps it at 6, and at 0 or below the object is destroyed one second later.
    /// </summary>
    public int vida;
    /// <summary>
    /// Energy, kept between 0 and 100 by FixedUpdate and spent by dash, ki blast and special.
    /// </summary>
    public float energia;
    /// <summary>
    /// Seconds without charging that must pass before energy starts to refill.
    /// </summary>
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Energy costs read by index: 1 per ki blast, 2 per second of dashing, 3 per special.
    /// </summary>
    public int[] gastoEnergy;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Invulnerability countdown. While it is above zero, damage triggers are ignored and moving,
    /// turning and new actions are blocked.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Hit resistance, lowered by hits. When it falls below zero FixedUpdate refills it from
    /// resistenciavalue and starts invulnerability.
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
    /// Knockback durations: index 0 for punch and ki blast hits, index 1 for special hits.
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
    /// While above zero it forces invuneravel back to 0 each step and blocks punch and ki blast
    /// damage.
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
    /// Five-degree turn about the vertical axis, used to fan the dash rays.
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
    /// <summary>
    /// Needs at least four slots, because Start writes index 3.
    /// </summary>
    public GameObject[] punchseffects;
    public GameObject speedbody;
    public bool pressionaranalogico;
    public float releasetimer;
    /// <summary>
    /// 0 while the stick is held and 1 once the release slide has started, so the slide starts only
    /// once per release.
    /// </summary>
    public int release;
    public GameObject slideeefect;
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;
    public GameObject morteControll;
    public ExSpeedLines exCanvas;
    public float clossestenemyTime;
    /// <summary>
    /// Nonzero while a damage hit is being handled, which blocks further damage triggers for that
    /// time.
    /// </summary>
    public int hits;
    public UubPlayerAnimator()
    {
        // Eleven rays with this step sweep from straight ahead to 50 degrees to one side.
        stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    }

    public virtual IEnumerator Start()
    {
        // Transform.Find returns null for a missing child, so a missing path here or below throws
        // when its gameObject is read.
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
        if ((speedbody == null)) speedbody = Player.transform.Find("BodyNormal").gameObject;
        // Slots 2 and 3 reuse the right and left punch objects, so Combo alternates right, left,
        // right, left.
        punchseffects[0] = Player.transform.Find("PunchsUub/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("PunchsUub/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("PunchsUub/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("PunchsUub/PunchL").gameObject;
        // Hiding slots 0 and 1 also hides 2 and 3, since they are the same objects.
        punchseffects[0].active = false;
        punchseffects[1].active = false;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;
        control = false;
        // The two-second wait keeps input from acting until the scene is set up.
        yield return new WaitForSeconds(2);
        control = true;
    }

    public virtual void FixedUpdate()
    {
        // Timer slots 8 and 9 both get movetoback.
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
        // Writes life and energy every physics step.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);
        myTransform = transform;
        Vector3 fwd;
        RaycastHit hit;
        float moveHorizontal;
        float moveVertical;
        clossestenemy clossenemy;
        int hitRecord;
        int r;
        // Pins the body to a fixed height each step.
        float fixedY = -1.53f;
        Vector3 fixedPosition = transform.position;
        fixedPosition.y = fixedY;
        transform.position = fixedPosition;
        int zeroZ = 0;
        // Zeroes the x and z parts of the rotation quaternion, leaving a turn about the vertical
        // axis.
        Quaternion rotationZ = transform.rotation;
        rotationZ.z = zeroZ;
        transform.rotation = rotationZ;
        int zeroX = 0;
        Quaternion rotationX = transform.rotation;
        rotationX.x = zeroX;
        transform.rotation = rotationX;
        // The ray direction starts again from targetray each step, so the fan below never builds
        // up.
        fwd = targetray.forward;
        hit = new RaycastHit();
        moveHorizontal = CrossPlatformInputManager.GetAxis("Horizontal");
        moveVertical = CrossPlatformInputManager.GetAxis("Vertical");
        // Scaled by deltaTime and speed, but used here only for its direction and for the
        // magnitude sent to timer slot 7.
        movement = new Vector3(((moveHorizontal * Time.deltaTime) * speed), 0, ((moveVertical * Time.deltaTime) * speed));
        clossenemy = this.GetComponent<clossestenemy>();
        // Energy refill: if not charging and below 100, a 3-second delay runs first. Charging then
        // adds 7.5 per second, so going from 20 back to 100 takes about 10.7 seconds. Ki blast and
        // special set charge to false, which restarts the 3-second delay.
        if (((!charge) && (!(energia >= 100))))
        {
            delaytocharge -= Time.deltaTime;
            if ((!(delaytocharge >= 0)))
            {
                charge = true;
                delaytocharge = 3;
            }
        }
        if (charge) energia += ((Time.deltaTime * 15) / 2);
        if ((!(energia <= 100)))
        {
            charge = false;
            energia = 100;
        }
        // Running out of energy also lets go of the dash.
        if ((!(energia >= 0)))
        {
            energia = 0;
            pressed1 = false;
        }
        // Sets destroyed on the same step, and MenosVida removes the object one second later.
        if ((vida <= 0))
        {
            StartCoroutine(MenosVida());
            destroyed = true;
        }
        if ((vida >= 6)) vida = 6;
        // Once destroyed, the fighter only slides backward until it is removed.
        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate((((-Vector3.forward) * movetobackforce) * Time.deltaTime));
        }
        if ((!destroyed))
        {
            dist = Vector3.Distance(myTransform.position, Player.position);
            // A broken guard refills resistance, starts the recovery timer and grants invuneravel
            // seconds of invulnerability.
            if ((resistencia < 0))
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            if ((!(recomporresisttimer <= 0))) recomporresisttimer -= Time.deltaTime;
            if ((!(recomporresisttimer >= 0))) recomporresisttimer = 0;
            // While invulnerable the fighter is not attacking, and the other branches are closed
            // because they test for invuneravel == 0.
            if ((!(invuneravel <= 0)))
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if ((!(invuneravel >= 0))) invuneravel = 0;
            // After a power punch the body drifts forward at a third of speed for afterPPcooldown
            // seconds.
            if ((!(afterPP <= 0)))
            {
                transform.Translate((((Vector3.forward * speed) / 3) * Time.deltaTime));
                afterPP -= Time.deltaTime;
            }
            if ((!(afterPP >= 0))) afterPP = 0;
            if (control)
            {
                if ((!(inattacktimer <= 0))) inattacktimer -= Time.deltaTime;
                if ((!(inattacktimer >= 0))) inattacktimer = 0;
                // A combo pushes the fighter forward at a third of speed while combotimer runs.
                if (((invuneravel == 0) 
                && (!(combotimer <= 0))))
                {
                    transform.Translate((((Vector3.forward * speed) / 3) * Time.deltaTime));
                    combotimer -= Time.deltaTime;
                }
                if ((!(combotimer >= 0))) combotimer = 0;
                // During a ki blast the stick turns the fighter, and clossestenemy.especial stays
                // set until the timer ends.
                if ((!(kiblasttimer <= 0)))
                {
                    if ((movement != Vector3.zero)) transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer -= Time.deltaTime;
                    clossenemy.especial = true;
                }
                if ((!(kiblasttimer >= 0)))
                {
                    atacando = false;
                    kiblasttimer = 0;
                    clossenemy.especial = false;
                }
                // Dash anticipation, set to 0.3 s in Update, shows its effect, and dash movement
                // waits until it reaches 0.
                if ((!(dashantecipationtimer <= 0)))
                {
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = true;
                }
                if ((!(dashantecipationtimer >= 0)))
                {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.active = false;
                }
                // Dashing drains gastoEnergy[2] per second, so with a value of 20 a full bar lasts
                // 5 seconds. It also keeps Berserker topped up. Up to 11 rays fan out from
                // targetray; the first ray that hits starts AttackPunch, and hitRecord stops any
                // more punches on this step.
                if (((((invuneravel == 0) 
                && pressed1) 
                && (!(dashtimer <= 0))) 
                && (dashantecipationtimer == 0)))
                {
                    energia -= (Time.deltaTime * gastoEnergy[2]);
                    Berserker = Berserkercooldown;
                    dasheffectobj.active = true;
                    transform.Translate((((Vector3.forward * Time.deltaTime) * dashspeed)));
                    hitRecord = 0;
                    posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    for (r = 0; (r < 11); r++)
                    {
                        Debug.DrawRay(targetray.position, (fwd * raydist), Color.green);
                        if (((hitRecord == 0) 
                        && Physics.Raycast(targetray.position, fwd, out hit, raydist, ((int)(layermask)))))
                        {
                            // AttackPunch clears pressed1 and dashtimer, which ends the dash.
                            StartCoroutine(AttackPunch());
                            hitRecord = 1;
                        }
                        fwd = (stepAngle * fwd);
                    }
                }
                // -0.1 rather than 0 makes the cleanup block below run on this same step, which
                // turns off the dash effect and Berserker. It waits while a special runs, which
                // keeps its Berserker.
                if (((!pressed1) && (especialtimer == 0))) dashtimer = -0.1f;
                // Dash cleanup, also reached when Update or the line above pushes dashtimer below
                // zero.
                if ((!(dashtimer >= 0)))
                {
                    Berserker = 0;
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;
                }
                // For the first second of a special, set by clossestenemyTime, the stick can still
                // turn the fighter.
                if ((!(especialtimer <= 0)))
                {
                    if ((!(clossestenemyTime >= 0))) clossestenemyTime = 0;
                    if ((!(clossestenemyTime <= 0)))
                    {
                        clossestenemyTime -= Time.deltaTime;
                        if ((movement != Vector3.zero)) transform.rotation = Quaternion.LookRotation(movement);
                    }
                    especialtimer -= Time.deltaTime;
                    clossenemy.especial = true;
                }
                if ((!(especialtimer >= 0)))
                {
                    atacando = false;
                    especialtimer = 0;
                    clossenemy.especial = false;
                }
                // Berserker cancels any invulnerability each step, so a guard break gives none
                // while a dash or special keeps it running.
                if ((!(Berserker <= 0)))
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if ((!(Berserker >= 0))) Berserker = 0;
                // Jump-back moves the body backward at full speed while its timer runs.
                if ((!(jumpbacktimer <= 0)))
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate((((-Vector3.forward) 
                    * (Time.deltaTime * speed))));
                }
                if ((!(jumpbacktimer >= 0))) jumpbacktimer = 0;
            }
        }
        // Knockback runs outside the control and destroyed checks, so it also plays during hit
        // stun.
        if ((!(movetoback <= 0)))
        {
            movetoback -= Time.deltaTime;
            transform.Translate((((-Vector3.forward) * movetobackforce) * Time.deltaTime));
        }
        // When knockback ends, the hit flags that OnTriggerEnter set on CharacterAnimator are
        // cleared.
        if ((!(movetoback >= 0)))
        {
            movetoback = 0;
            GetComponent<CharacterAnimator>().hit = false;
            GetComponent<CharacterAnimator>().hit1 = false;
            GetComponent<CharacterAnimator>().hitImpact = false;
        }
        // Walking needs every action timer idle and no ki blast button held. The body moves along
        // its facing, and the turn at the end of the step points that facing along the stick.
        if (((((((control && !destroyed) 
                    && !atacando) 
                    && (invuneravel == 0)) 
                    && !pressed) 
                    && (inattacktimer == 0)) 
                    && (dashantecipationtimer == 0)))
        {
            if (((CrossPlatformInputManager.GetAxis("Horizontal") != 0) 
            || (CrossPlatformInputManager.GetAxis("Vertical") != 0)))
            {
                pressionaranalogico = true;
                release = 0;
                transform.Translate((((Vector3.forward * speed)  * Time.deltaTime)));
            }
            else 
            {
                pressionaranalogico = false;
            }
        }
        // Letting go of the stick starts a single 0.5-second slide effect. Pushing the stick again
        // sets release back to 0.
        if (((release == 0) 
        && !pressionaranalogico))
        {
            releasetimer = 0.5f;
            release = 1;
        }
        // The slide timer pauses while an attack is running, and the effect stays visible until
        // the timer ends.
        if (((inattacktimer == 0) 
        && (!(releasetimer <= 0))))
        {
            slideeefect.active = true;
            releasetimer -= Time.deltaTime;
        }
        if ((!(releasetimer >= 0)))
        {
            slideeefect.active = false;
            releasetimer = 0;
        }
        // Turns the body toward the stick only when free to act.
        if ((((((control && !destroyed) 
                    && (invuneravel == 0)) 
                    && (inattacktimer == 0)) 
                    && (movement != Vector3.zero))))
        {
            transform.rotation = Quaternion.LookRotation(movement);
        }
    }

    public virtual void Update()
    {
        if ((!destroyed))
        {
            // Letting go of Dash pushes dashtimer below zero, so the next FixedUpdate runs the
            // dash cleanup.
            if (CrossPlatformInputManager.GetButtonUp("Dash"))
            {
                dashtimer = -0.1f;
                pressed1 = false;
            }
            if (CrossPlatformInputManager.GetButtonUp("Kiblast")) pressed = false;
            if ((control && (invuneravel == 0)))
            {
                // In the frame the button goes down, GetButton below is also true, so dashtimer
                // starts together with the 0.3-second anticipation.
                if (CrossPlatformInputManager.GetButtonDown("Dash"))
                {
                    pressed1 = true;
                    dashantecipationtimer = 0.3f;
                }
                // An idle dash starts only with energy above zero while Dash is held. Otherwise
                // the held flag is cleared.
                if (((dashtimer == 0) 
                && !(energia <= 0))) if (CrossPlatformInputManager.GetButton("Dash")) dashtimer = dashcooldown; else pressed1 = false;
                // Checking GetButton means holding Attack starts a new combo each time the timers
                // return to idle.
                if (((dashtimer == 0) 
                && (inattacktimer == 0) 
                && (combotimer == 0))) if (((CrossPlatformInputManager.GetButtonDown("Attack") 
                || CrossPlatformInputManager.GetButton("Attack")))) StartCoroutine(Combo());
                // A ki blast needs at least 20 energy and fires again for as long as the button is
                // held. pressed also stops walking until the button is let go.
                if (((((dashtimer == 0) 
                && (inattacktimer == 0)) 
                && (kiblasttimer == 0)) 
                && ((!(energia < 20)) 
                && CrossPlatformInputManager.GetButton("Kiblast"))))
                {
                    charge = false;
                    pressed = true;
                    StartCoroutine(Kiblast());
                }
                // A special needs at least 50 energy and fires only on a fresh press.
                if (((((dashtimer == 0) 
                && (especialtimer == 0)) 
                && (!(energia < 50))) 
                && CrossPlatformInputManager.GetButtonDown("Especial")))
                {
                    charge = false;
                    StartCoroutine(Especial());
                }
                // Pauses the editor.
                if (CrossPlatformInputManager.GetButtonDown("Pause")) Debug.Break();
            }
        }
    }

    /// <summary>
    /// Returning IEnumerator lets Unity run this trigger as a coroutine, so the waits below delay
    /// only this call.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Recorded so that only a call that dealt damage resets hits at the end.
        int hitsBefore = hits;
        if ((colliderTrigger.gameObject.tag == "DeadZone"))
        {
            StartCoroutine(MenosVida());
        }
        // The fruit adds 2 life, and FixedUpdate then caps life at 6.
        if (((hits == 0) 
        && (colliderTrigger.gameObject.name == "LifeFruit"))) vida += 2;
        if ((invuneravel == 0))
        {
            // The hits == 0 checks allow at most one damage branch per call, because each branch
            // increments hits.
            if (((((Berserker == 0) 
                        && (scapetimer == 0)) 
                        && (hits == 0)) 
                        && (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")))
            {
                // Punch hit: one second of stun. The -4 resistance and the knockback apply only
                // after that second, and hits stays at 1 for about 1.05 seconds, which blocks
                // other damage during that time.
                control = false;
                combotimer = 0;
                // The ground effect plays only if resistance was already 0 or less before this
                // hit.
                if ((resistencia <= 0))
                    StartCoroutine(Groundeffect());
                vida--;
                hits++;
                GetComponent<CharacterAnimator>().hit1 = true;
                yield return new WaitForSeconds(1);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }
            // Ki blast hit: no stun, only 1 resistance lost, and knockback starts at once.
            if (((((Berserker == 0) 
            && (scapetimer == 0)) 
            && (hits == 0)) 
            && (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")))
            {
                if ((resistencia <= 0)) StartCoroutine(Groundeffect());
                resistencia-- ;
                vida--;
                hits++;
                GetComponent<CharacterAnimator>().hit = true;
                movetoback = movetobackcooldown[0];
            }
            // Special hit: ignores Berserker and scapetimer, cancels every active action and
            // effect, and costs 4 resistance. Here the ground effect plays while resistance is
            // still above zero.
            if (((hits == 0) 
            && (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")))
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
                if ((resistencia > 0)) StartCoroutine(Groundeffect());
                resistencia -= 4;
                vida--;
                hits++;
                GetComponent<CharacterAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }

        // Example: a fruit touched 0.03 s after a ki blast hit leaves hits unchanged in its own
        // call, so it does not clear the blocking started by the ki blast.
        bool tookHit = hits > hitsBefore;
        yield return new WaitForSeconds(0.05f);
        if (tookHit) hits = 0;
    }

    /// <summary>
    /// Sets combotimer and inattacktimer first, so FixedUpdate starts the lunge and blocks other
    /// actions at once.
    /// </summary>
    public virtual IEnumerator Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim;
        randanim = 0;
        if ((control 
        && (invuneravel == 0)))
        {
            // The combo object is parented to the fighter so it follows the lunge.
            GameObject combo = UnityEngine.Object.Instantiate(comboObj, transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        // Each punch shows its effect for 0.1 s after a 0.1 s wait, so four punches take 0.8 s.
        // Punches are skipped once the fighter is destroyed or invulnerable.
        for (int i = 0; (i < 4); i++)
        {
            if ((!destroyed 
            && (invuneravel == 0)))
            {
                speedbody.active = false;
                if ((i == 0))
                {
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[i].active = true;
                }
                if ((i == 1))
                {
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[i].active = true;
                }
                if ((i == 2))
                {
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[i].active = true;
                }
                if ((i == 3))
                {
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[i].active = true;
                }
                yield return new WaitForSeconds(0.1f);
                punchseffects[i].active = false;
                Debug.Log(randanim);
            }
        }
        // The body effect comes back after the punches, and attacking ends 0.5 s later.
        speedbody.active = true;
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// Resets combotimer, spawns the combo object at the target point, waits four times 0.2 s, then
    /// ends attacking 0.5 s later.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        int randanim;
        randanim = 0;
        if ((control 
        && (invuneravel == 0)))
        {
            GameObject combo = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        for (int i = 0; (i < 4); i++)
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
    /// The timers are set before the wait, so the ki blast counts as active for the whole wind-up.
    /// Only a shot that actually spawns uses energy.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if ((control 
        && (invuneravel == 0)))
        {
            UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[1];
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Berserker covers the one-second wind-up. The special spawns and uses gastoEnergy[3] only if
    /// the fighter is still in control and not invulnerable.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if ((control 
        && (invuneravel == 0)))
        {
            exCanvas.ExActive();
            UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[3];
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// After one second, starts a dash with Berserker running and other actions blocked for
    /// dashcooldown seconds.
    /// </summary>
    public virtual IEnumerator Dash()
    {
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Ends the dash, shows the power-punch flag on CharacterAnimator for 0.5 s and starts the
    /// forward drift through afterPP.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        pressed1 = false;
        dashtimer = 0;
        GetComponent<CharacterAnimator>().powerPunch = true;
        if (control && invuneravel == 0) UnityEngine.Object.Instantiate(dashObj, transform.position, target.transform.rotation);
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
    /// One-second delay before the fighter object is removed.
    /// </summary>
    public virtual IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(1);
        UnityEngine.Object.Destroy(gameObject);
    }

    /// <summary>
    /// Spawns the ground effect one second later, at wherever the fighter is by then.
    /// </summary>
    public virtual IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1);
        UnityEngine.Object.Instantiate(groundeffect, transform.position, transform.rotation);
    }

    public virtual void Main()
    {
    }
}
