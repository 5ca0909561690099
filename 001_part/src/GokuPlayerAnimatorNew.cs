/*
 * Runs a player fighter. Update reads cross-platform buttons and starts attack coroutines (Combo,
 * Kiblast, Especial), and casts a fan of raycasts that reflects incoming projectiles. FixedUpdate
 * counts down the per-action timers those coroutines set, then moves and turns the transform for
 * walking, dashing, knockback and falling. It also regenerates energy and copies timers and flags
 * into a CharacterAnimator every physics step. OnTriggerEnter turns named enemy colliders into
 * damage, resistance loss and knockback. Start finds the effect objects under the Player-tagged
 * object and holds control off for 2 seconds before input is accepted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
[Serializable]
public class GokuPlayerAnimatorNew : MonoBehaviour
{
    /// <summary>
    /// Both fan steps rotate a direction 5 degrees about the world up axis, always to the same
    /// side. The dash fan of 11 rays covers 0 to 50 degrees from targetray.forward, and the reflect
    /// fan of 20 rays covers 0 to 95 degrees.
    /// </summary>
    public GokuPlayerAnimatorNew()
    {
        this.stepAngle = Quaternion.AngleAxis(5.0f, Vector3.up);
        this.stepAngle2 = Quaternion.AngleAxis(5.0f, Vector3.up);
    }

    /// <summary>
    /// Gates walking, turning and every input. It is false for the first 2 seconds after Start, and
    /// also while falling or destroyed.
    /// </summary>
    public bool control;
    /// <summary>
    /// While true, walking is blocked. The coroutines clear it, and so do the invulnerability and
    /// timer-reset blocks in FixedUpdate.
    /// </summary>
    public bool atacando;
    /// <summary>
    /// Life. FixedUpdate caps it at 6, and at 0 or below it starts the destroy countdown.
    /// </summary>
    public int vida;
    /// <summary>
    /// Energy, clamped to 0..100 in FixedUpdate. It is spent by dash (per second), ki blast and
    /// special (per cast).
    /// </summary>
    public float energia;
    /// <summary>
    /// Seconds left before regeneration starts. It only counts while not charging and below 100
    /// energy, and is reset to 3 each time charging begins.
    /// </summary>
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Energy costs by index: 1 per ki blast, 2 per second of dashing, 3 per special.
    /// </summary>
    public int[] gastoEnergy;
    public Transform Player;
    public Transform myTransform;

    public void FixedUpdate()
    {
        // These values are copied before this step's countdowns run, so the animator sees the
        // timers as Update or the previous step left them. Slots 8 and 9 both carry movetoback.
        GetComponent<CharacterAnimator>().timers[1] = combotimer;
        GetComponent<CharacterAnimator>().timers[2] = dashtimer;
        GetComponent<CharacterAnimator>().timers[3] = kiblasttimer;
        GetComponent<CharacterAnimator>().timers[4] = especialtimer;
        GetComponent<CharacterAnimator>().timers[5] = dashantecipationtimer;
        GetComponent<CharacterAnimator>().timers[6] = recomporresisttimer;
        GetComponent<CharacterAnimator>().timers[7] = movement.magnitude;
        GetComponent<CharacterAnimator>().analogicoprecionado = (pressionaranalogico);
        GetComponent<CharacterAnimator>().timers[8] = movetoback;
        GetComponent<CharacterAnimator>().timers[9] = movetoback;
        GetComponent<CharacterAnimator>().dashprecionado = (pressed1);
        GetComponent<CharacterAnimator>().kiblastprecionado = (pressed);
        GetComponent<CharacterAnimator>().reflect = (reflect);
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);
        // Re-cached every step, because the Player distance below reads it.
        myTransform = transform;
        float forwardTilt, backwardTilt;
        Vector3 c;
        RaycastHit s;
        float x;
        float y;
        clossestenemy z;
        // Outside a fall, height is pinned to -1.53, which keeps the character on a fixed floor
        // plane.
        if ((!(caindo)))
        {
            float d = (-1.53f);
            Vector3 temp_Yaml1 = transform.position;
            temp_Yaml1.y = d;
            transform.position = temp_Yaml1;
        }
        int e = 0;
        // The x and z quaternion components are zeroed directly, which keeps the character upright
        // with only its turn about the vertical axis.
        Quaternion temp_Yaml2 = transform.rotation;
        temp_Yaml2.z = e;
        transform.rotation = temp_Yaml2;
        int f = 0;
        Quaternion temp_Yaml3 = transform.rotation;
        temp_Yaml3.x = f;
        transform.rotation = temp_Yaml3;
        // Falling after a DeadZone trigger. The fall direction is chosen once through
        // caidoDirection: 1 (forward) if there is no knockback, 2 (backward) if there is knockback
        // or the character is destroyed. Once it is nonzero, the other branch can no longer take
        // it.
        if (caindo)
        {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            if (movetoback == 0)
            {
                if (caidoDirection == 0)
                {
                    caidoDirection = 1;
                }
                if (caidoDirection == 1)
                {
                    // The tilt moves toward caindoRotation.x by a Time.deltaTime * speed / 2
                    // fraction each step, so it eases in rather than snapping.
                    forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = forwardTilt;
                    transform.eulerAngles = fallAngles;
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }
            if ((movetoback > 0) || (destroyed == true))
            {
                if (caidoDirection == 0)
                {
                    caidoDirection = 2;
                }
                if (caidoDirection == 2)
                {
                    // Keeping movetoback at 1 holds the backward branch selected, and also drives
                    // the knockback translation further down every step.
                    movetoback = 1;
                    backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = backwardTilt;
                    transform.eulerAngles = fallAngles;
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }
        // The dash fan starts from targetray.forward, and c is rotated by stepAngle after each
        // ray.
        c = targetray.forward;
        s = new RaycastHit();
        x = CrossPlatformInputManager.GetAxis("Horizontal");
        y = CrossPlatformInputManager.GetAxis("Vertical");
        // The stick vector is scaled by Time.deltaTime * speed. Its direction feeds LookRotation,
        // and its magnitude goes to animator timer 7.
        movement = new Vector3(x * Time.deltaTime * speed, 0, y * Time.deltaTime * speed);
        z = GetComponent<clossestenemy>();
        // Every timer here follows the same pattern: decrement while positive, then set to exactly
        // 0 once it drops below zero in the same step. Because of this, the == 0 tests elsewhere
        // reliably mean "idle". While a reflect window runs, the animator combo timer is forced to
        // 0.
        if ((!(reflecttime <= 0)))
        {
            reflecttime -= Time.deltaTime;
            reflect = true;
            GetComponent<CharacterAnimator>().timers[1] = 0.0f;
        }
        if ((!(reflecttime >= 0)))
        {
            reflecttime = 0.0f;
            reflect = false;
        }
        // Example: at 60 energy with charging off, delaytocharge runs from 3 to below 0 in about 3
        // s. Energy then rises 7.5 per second and reaches the 100 clamp about 5.3 s later. Kiblast
        // and Especial turn charge off again.
        if ((((!(charge)) && (!(energia >= 100)))))
        {
            delaytocharge -= Time.deltaTime;
            if ((!(delaytocharge >= 0)))
            {
                charge = true;
                delaytocharge = 3.0f;
            }
        }
        if (charge)
        {
            energia += Time.deltaTime * 15 / 2;
        }
        if ((!(energia <= 100)))
        {
            charge = false;
            energia = 100;
        }
        // When dash drain pushes energy below zero, the dash hold is released as well.
        if ((!(energia >= 0)))
        {
            energia = 0;
            pressed1 = false;
        }
        // Destruction: the object is destroyed 1 second later, and the destroyed branch below
        // pushes it backward until then.
        if (vida <= 0)
        {
            StartCoroutine(MenosVida());
            destroyed = true;
        }
        if (vida >= 6)
        {
            vida = 6;
        }
        if ((destroyed))
        {
            control = false;
            destroyedObj.active = (true);
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if ((!(destroyed)))
        {
            dist = Vector3.Distance(myTransform.position, Player.position);
            // When resistance is broken (below zero), it is refilled. This also starts the
            // recovery timer and grants invunecooldown seconds of invulnerability, during which
            // hits are ignored and attacks cancelled.
            if ((resistencia < 0))
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            if ((!(recomporresisttimer <= 0)))
            {
                recomporresisttimer -= Time.deltaTime;
            }
            if ((!(recomporresisttimer >= 0)))
            {
                recomporresisttimer = 0.0f;
            }
            if ((!(invuneravel <= 0)))
            {
                atacando = (false);
                invuneravel -= Time.deltaTime;
            }
            if ((!(invuneravel >= 0)))
            {
                invuneravel = 0;
            }
            // After a power punch, the character drifts forward at a third of walking speed for
            // afterPPcooldown seconds.
            if ((!(afterPP <= 0)))
            {
                transform.Translate(Vector3.forward * ((speed / 3)) * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }
            if ((!(afterPP >= 0)))
            {
                afterPP = 0;
            }
            // Punch effects are hidden during knockback, so an interrupted combo leaves none
            // visible.
            if ((!(movetoback <= 0)))
            {
                for (int i = 0; i < punchseffects.Length; ++i)
                {
                    punchseffects[i].active = (false);
                }
            }
            if (control)
            {
                if ((!(inattacktimer <= 0)))
                {
                    inattacktimer -= Time.deltaTime;
                }
                if ((!(inattacktimer >= 0)))
                {
                    inattacktimer = 0.0f;
                }
                // A running combo carries the character forward at a third of walking speed,
                // unless it is invulnerable.
                if (((invuneravel == 0) && (!(combotimer <= 0))))
                {
                    transform.Translate(Vector3.forward * ((speed / 3)) * Time.deltaTime);
                    combotimer -= Time.deltaTime;
                }
                if ((!(combotimer >= 0)))
                {
                    combotimer = 0.0f;
                }
                // While a ki blast is being cast, the stick still turns the character, and
                // especial is set on the clossestenemy component until the timer runs out.
                if ((!(kiblasttimer <= 0)))
                {
                    if ((movement != Vector3.zero))
                    {
                        transform.rotation = Quaternion.LookRotation(movement);
                    }
                    kiblasttimer -= Time.deltaTime;
                    z.especial = true;
                }
                if ((!(kiblasttimer >= 0)))
                {
                    atacando = (false);
                    kiblasttimer = 0.0f;
                    z.especial = false;
                }
                // Update sets this to 0.3 s on a Dash press. The dash movement below waits until
                // it reaches exactly 0.
                if ((!(dashantecipationtimer <= 0)))
                {
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = (true);
                }
                if ((!(dashantecipationtimer >= 0)))
                {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.active = (false);
                }
                // While Dash is held after the wind-up, energy drains at gastoEnergy[2] per second
                // and Berserker is kept full. The character moves at dashspeed and sweeps 11 rays.
                // r makes sure only the first ray hit starts AttackPunch, which ends the dash by
                // clearing pressed1 and dashtimer.
                if ((((invuneravel == 0) && (pressed1)) && ((!(dashtimer <= 0)) && (dashantecipationtimer == 0))))
                {
                    energia -= Time.deltaTime * (gastoEnergy[2]);
                    Berserker = Berserkercooldown;
                    dasheffectobj.active = (true);
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    int r = 0;
                    Vector3 temp_Yaml8 = Player.position;
                    posplayer = temp_Yaml8;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    for (int q = 0; q < 11; q++)
                    {
                        Debug.DrawRay(targetray.position, c * raydist, Color.green);
                        if (((r == 0) && Physics.Raycast(targetray.position, c, out s, raydist, layermask)))
                        {
                            StartCoroutine(AttackPunch());
                            r = 1;
                        }
                        c = stepAngle * c;
                    }
                }
                // Setting dashtimer to -0.1 forces the reset block below to clear the dash state
                // in the same step.
                // It waits while a special runs, which keeps its Berserker.
                if (((!(pressed1)) && (especialtimer == 0)))
                {
                    dashtimer = (-0.1f);
                }
                // A negative dashtimer (from release, or the -0.1 set above or in Update) turns
                // off Berserker and the dash effect, then settles the timer at 0.
                if ((!(dashtimer >= 0)))
                {
                    Berserker = 0;
                    dasheffectobj.active = (false);
                    wait = 0;
                    dashtimer = 0.0f;
                }
                // During a special, the stick can turn the character only while clossestenemyTime
                // lasts. Especial sets that to 1 second.
                if ((!(especialtimer <= 0)))
                {
                    if (!(clossestenemyTime >= 0))
                    {
                        clossestenemyTime = 0.0f;
                    }
                    if (!(clossestenemyTime <= 0))
                    {
                        clossestenemyTime -= Time.deltaTime;
                        if (movement != Vector3.zero)
                        {
                            transform.rotation = Quaternion.LookRotation(movement);
                        }
                    }
                    especialtimer -= Time.deltaTime;
                    z.especial = true;
                }
                if ((!(especialtimer >= 0)))
                {
                    atacando = (false);
                    especialtimer = 0.0f;
                    z.especial = false;
                }
                // While Berserker runs, invulnerability is held at 0. OnTriggerEnter ignores punch
                // and ki blast hits as long as Berserker is nonzero.
                if (!(Berserker <= 0))
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (!(Berserker >= 0))
                {
                    Berserker = 0;
                }
                if (!(jumpbacktimer <= 0))
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (!(jumpbacktimer >= 0))
                {
                    jumpbacktimer = 0;
                }
                // Holding ki blast is let go once energy falls below its 20-point entry cost.
                if ((!((energia >= 20)) && (pressed)))
                {
                    pressed = false;
                }
            }
        }
        // Knockback runs even without control or while destroyed. OnTriggerEnter sets it from
        // movetobackcooldown. When it ends, the animator hit flags are cleared and the rock-crush
        // spawn is re-armed.
        if ((!(movetoback <= 0)))
        {
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if ((!(movetoback >= 0)))
        {
            movetoback = 0;
            GetComponent<CharacterAnimator>().hit = false;
            GetComponent<CharacterAnimator>().hit1 = false;
            GetComponent<CharacterAnimator>().hitImpact = false;
            callrockcrush = 0;
        }
        // The impact effect spawns once per knockback, in its last 0.1 s, and only while
        // invulnerable. Example: movetoback 0.5 spawns it on the first step it falls under 0.1.
        // callrockcrush blocks repeats until knockback ends.
        if ((((((callrockcrush == 0) && (!(invuneravel <= 0))) && (!(movetoback <= 0))) && (!(movetoback >= 0.1f)))))
        {
            callrockcrush++;
            GameObject temp_Yaml9;
            temp_Yaml9 = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
            temp_Yaml9.transform.parent = transform;
        }
        // Walking needs every action to be idle. The stick only sets the heading (see the last
        // block); the move is always along the transform's forward.
        if (((((((control) && (!(destroyed))) && (!(atacando))) && ((invuneravel == 0))) && (!(pressed))) && ((inattacktimer == 0))) && ((dashantecipationtimer == 0)))
        {
            if ((((CrossPlatformInputManager.GetAxis("Horizontal") != 0) || (CrossPlatformInputManager.GetAxis("Vertical") != 0))))
            {
                pressionaranalogico = (true);
                release = 0;
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
            }
            else
            {
                pressionaranalogico = (false);
            }
        }
        // Releasing the stick after walking starts a 0.5 s slide effect. release stays at 1 until
        // the stick is pushed again, so the slide is not restarted every step.
        if (((release == 0) && (!(pressionaranalogico))))
        {
            releasetimer = 0.5f;
            release = 1;
        }
        // The slide effect is shown only when no attack timer is running.
        if (((inattacktimer == 0) && (!(releasetimer <= 0))))
        {
            slideeefect.active = (true);
            releasetimer -= Time.deltaTime;
        }
        if ((!(releasetimer >= 0)))
        {
            slideeefect.active = false;
            releasetimer = 0;
        }
        if ((((((control) && (!(destroyed))) && ((invuneravel == 0))) && ((inattacktimer == 0))) && ((movement != Vector3.zero))))
        {
            transform.rotation = Quaternion.LookRotation(movement);
        }
    }

    public Animator anim;
    /// <summary>
    /// Seconds of invulnerability. While it is above zero, OnTriggerEnter applies no damage and new
    /// actions are refused.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Stagger meter. Each hit lowers it, and FixedUpdate refills it from resistenciavalue once it
    /// goes below zero.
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
    /// Knockback length: index 0 is used for punch and ki blast hits, index 1 for special hits.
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
    /// Must already hold at least 4 slots, because Start assigns indices 0 to 3 and Combo uses all
    /// four.
    /// </summary>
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
    public float clossestenemyTime;
    public int hits;
    /// <summary>
    /// Unity runs this Start as a coroutine. Every Find path must exist under the Player-tagged
    /// object, and reflectpoints needs at least 3 slots. Control is withheld for 2 seconds after
    /// the lookups.
    /// </summary>
    public IEnumerator Start ( )
    {
        exCanvas = GameObject.Find ( "ExCanvas" ).gameObject.GetComponent < ExSpeedLines > ();
        energia = 100;
        delaytocharge = 3;
        Player = GameObject.FindGameObjectWithTag ( "Player" ).transform;
        anim = GetComponent < Animator > ();
        target = Player.transform.Find ( "target(Player)" ).gameObject;
        targetray = Player.transform.Find ( "targetray(Player)" ).transform;
        dasheffectobj = Player.transform.Find ( "DashNormal" ).gameObject;
        destroyedObj = Player.transform.Find ( "DestroyedImpulse" ).gameObject;
        dashantecipationeffect = Player.transform.Find ( "antecipationDash" ).gameObject;
        slideeefect = Player.transform.Find ( "effectslide" ).gameObject;
        if ( speedbody == null )
        {
            speedbody = Player.transform.Find ( "BodyNormal" ).gameObject;
        }
        punchseffects [ 0 ] = Player.transform.Find ( "Punchs1/PunchR" ).gameObject;
        punchseffects [ 1 ] = Player.transform.Find ( "Punchs1/PunchL" ).gameObject;
        // Slots 2 and 3 reuse the objects in slots 0 and 1, so hiding the first two hides all
        // four.
        punchseffects [ 2 ] = Player.transform.Find ( "Punchs1/PunchR" ).gameObject;
        punchseffects [ 3 ] = Player.transform.Find ( "Punchs1/PunchL" ).gameObject;
        punchseffects [ 0 ].active = false;
        punchseffects [ 1 ].active = false;
        reflectpoints [ 0 ] = Player.transform.Find ( "target(Reflect)/Left" ).gameObject;
        reflectpoints [ 1 ] = Player.transform.Find ( "target(Reflect)/Right" ).gameObject;
        reflectpoints [ 2 ] = Player.transform.Find ( "target(Reflect)/Front" ).gameObject;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;
        control = false;
        yield return new WaitForSeconds ( 2 );
        control = true;
    }
    /// <summary>
    /// Unity runs this trigger handler as a coroutine. Each entry clears hits 0.05 s later, so
    /// within that window a second impulse collider deals no damage.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter ( Collider colliderTrigger )
    {
        if ( colliderTrigger.gameObject.tag == "DeadZone" )
        {
            StartCoroutine ( MenosVida () );
            caindo = true;
        }
        if ( ( hits == 0 ) && colliderTrigger.gameObject.name == "LifeFruit" )
        {
            // Life can exceed 6 here. FixedUpdate caps it on its next step, so 5 becomes 7 and
            // then 6.
            vida += 2;
        }
        if ( invuneravel == 0 )
        {
            // A punch hit costs 1 life and 4 resistance. Its ground effect follows only if
            // resistance was already broken.
            if ( ( Berserker == 0 ) && ( scapetimer == 0 ) && ( ( hits == 0 ) && colliderTrigger.gameObject.name == "ImpulsePunchEnemy" ) )
            {
                control = false;
                combotimer = 0;
                if ( resistencia <= 0 )
                {
                    StartCoroutine(Groundeffect());
                }
                vida -= 1;
                hits++;
                GetComponent < CharacterAnimator > ().hit1 = true;
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown [ 0 ];
                Instantiate ( groundSmokeSlide, transform.position, transform.rotation );
            }
            // A ki blast hit costs 1 life and 1 resistance, with the shorter knockback.
            if ( ( Berserker == 0 ) && ( scapetimer == 0 ) && ( ( hits == 0 ) && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy" ) )
            {
                if ( resistencia <= 0 )
                {
                    StartCoroutine ( Groundeffect () );
                }
                resistencia -= 1;
                vida -= 1;
                hits++;
                GetComponent < CharacterAnimator > ().hit = true;
                movetoback = movetobackcooldown [ 0 ];
            }
            // A special hit ignores Berserker and the escape timer. It cancels every action in
            // progress, costs 1 life and 4 resistance, and uses the longer knockback.
            if ( ( hits == 0 ) && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy" )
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
                if ( resistencia > 0 )
                {
                    StartCoroutine(Groundeffect());
                }
                resistencia -= 4;
                vida -= 1;
                hits++;
                GetComponent < CharacterAnimator > ().hitImpact = true;
                movetoback = movetobackcooldown [ 1 ];
            }
        }
        yield return new WaitForSeconds ( 0.05f );
        hits = 0;
    }
    /// <summary>
    /// Sets both combotimer and inattacktimer, so Update starts no other action until FixedUpdate
    /// runs them out. Each of the four punch effects appears after 0.1 s and hides 0.1 s later, and
    /// a step is skipped if the character is destroyed or invulnerable. speedbody is hidden while
    /// the punches play.
    /// </summary>
    public virtual IEnumerator Combo ()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = 0;
        if ( ( control ) && ( invuneravel == 0 ) )
        {
            GameObject combo;
            combo = Instantiate ( comboObj, this.transform.position, target.transform.rotation );
            combo.transform.parent = transform;
        }
        for ( int i = 0; i < 4; i++ )
        {
            if ( ( !( destroyed ) ) && ( invuneravel == 0 ) )
            {
                speedbody.active = false;
                if ( i == 0 )
                {
                    yield return new WaitForSeconds ( 0.1f );
                    punchseffects [ i ].active = true;
                }
                if ( i == 1 )
                {
                    yield return new WaitForSeconds ( 0.1f );
                    punchseffects [ i ].active = true;
                }
                if ( i == 2 )
                {
                    yield return new WaitForSeconds ( 0.1f );
                    punchseffects [ i ].active = true;
                }
                if ( i == 3 )
                {
                    yield return new WaitForSeconds ( 0.1f );
                    punchseffects [ i ].active = true;
                }
                yield return new WaitForSeconds ( 0.1f );
                punchseffects [ i ].active = false;
                Debug.Log ( randanim );
            }
        }
        speedbody.active = true;
        // Range with int bounds excludes the maximum, so randomattack is 0 to 3.
        randomattack = UnityEngine.Random.Range ( 0, 4 );
        yield return new WaitForSeconds ( 0.5f );
        atacando = false;
        wait = 0;
    }
    /// <summary>
    /// Spawns the combo object at the target and waits four 0.2 s steps, then 0.5 s more, before
    /// clearing the attack flags.
    /// </summary>
    public virtual IEnumerator Punchs ()
    {
        combotimer = 0;
        int randanim = 0;
        if ( ( control ) && ( invuneravel == 0 ) )
        {
            GameObject combo;
            combo = Instantiate ( comboObj, target.transform.position, target.transform.rotation );
            combo.transform.parent = transform;
        }
        for ( int i = 0; i < 4; i++ )
        {
            yield return new WaitForSeconds ( 0.2f );
            randanim = UnityEngine.Random.Range ( 0, 4 );
        }
        randomattack = UnityEngine.Random.Range ( 0, 4 );
        yield return new WaitForSeconds ( 0.5f );
        atacando = false;
        wait = 0;
    }
    /// <summary>
    /// The timers are set before the wait, which stops Update from starting another blast. The
    /// projectile and its energy cost only happen if control remains and no invulnerability has
    /// begun by the end of the wait.
    /// </summary>
    public virtual IEnumerator Kiblast ()
    {
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds ( kiblastcooldown );
        if ( ( control ) && ( invuneravel == 0 ) )
        {
            Instantiate ( kiblastObj, target.transform.position, target.transform.rotation );
            energia -= gastoEnergy [ 1 ];
        }
        randomattack = UnityEngine.Random.Range ( 0, 4 );
        wait = 0;
    }
    /// <summary>
    /// Berserker protects the special's 1-second wind-up from punch and ki blast hits. The cast,
    /// with ExActive, the projectile and its cost, is again dropped if control was lost.
    /// </summary>
    public virtual IEnumerator Especial ()
    {
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds ( 1 );
        if ( ( control ) && ( invuneravel == 0 ) )
        {
            exCanvas.ExActive ();
            Instantiate ( especialObj, target.transform.position, target.transform.rotation );
            energia -= gastoEnergy [ 3 ];
        }
        randomattack = UnityEngine.Random.Range ( 0, 4 );
        wait = 0;
    }
    /// <summary>
    /// Starts the dash timers and Berserker after a 1 second delay.
    /// </summary>
    public virtual IEnumerator Dash ()
    {
        yield return new WaitForSeconds ( 1 );
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }
    /// <summary>
    /// Started from the dash fan. It ends the dash hold at once and shows the power punch pose for
    /// 0.5 s. The dash object spawns at the character's own position, facing the same way as
    /// target. The forward drift after the punch lasts afterPPcooldown seconds.
    /// </summary>
    public virtual IEnumerator AttackPunch ()
    {
        pressed1 = false;
        dashtimer = 0;
        GetComponent < CharacterAnimator > ().powerPunch = true;
        if ( ( control ) && ( invuneravel == 0 ) )
        {
            Instantiate ( dashObj, transform.position, target.transform.rotation );
        }
        afterPP = afterPPcooldown;
        yield return new WaitForSeconds ( 0.5f );
        GetComponent < CharacterAnimator > ().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range ( 0, 4 );
    }
    public int callrockcrush;
    public GameObject RockCrushHitImpact;
    public bool caindo;
    public Vector3 caindoRotation;
    public int caidoDirection;
    /// <summary>
    /// Destroys this whole GameObject after 1 second.
    /// </summary>
    public virtual IEnumerator MenosVida ()
    {
        yield return new WaitForSeconds ( 1 );
        Destroy ( this.gameObject );
    }
    /// <summary>
    /// Spawns the ground effect at the character's position 1 second later.
    /// </summary>
    public virtual IEnumerator Groundeffect ()
    {
        yield return new WaitForSeconds ( 1 );
        Instantiate ( groundeffect, transform.position, transform.rotation );
    }
    /// <summary>
    /// Turns on the TransformationControl component, then clears chargeRelease on the animator 0.3
    /// s later.
    /// </summary>
    public virtual IEnumerator Transformation ()
    {
        GetComponent < TransformationControl > ().enabled = (true);
        yield return new WaitForSeconds ( 0.3f );
        GetComponent < CharacterAnimator > ().chargeRelease = false;
    }
    /// <summary>
    /// destroymagia must already be set, which Update does from the reflect raycast. The character
    /// turns to face against the projectile's travel. The collider is disabled because Destroy only
    /// takes effect later in the frame. attack[1] is fired from one of reflectpoints 0 to 2.
    /// </summary>
    public virtual void Reflect ()
    {
        reflecttime = reflectcooldown;
        transform.rotation = Quaternion.LookRotation ( -destroymagia.transform.forward );
        destroymagia.GetComponent < BoxCollider > ().enabled = false;
        Destroy ( destroymagia );
        int randshoot;
        randshoot = UnityEngine.Random.Range ( 0, 3 );
        Instantiate ( attack [ 1 ], reflectpoints [ randshoot ].transform.position, reflectpoints [ randshoot ].transform.rotation );
    }
    public LayerMask layermask2;
    public GameObject[] attack;
    public float raydist2;
    public Quaternion stepAngle2;
    public GameObject destroymagia;
    public GameObject effect;
    public float reflecttime;
    public float reflectcooldown;
    public bool reflect;
    public GameObject[] reflectpoints;
    public GameObject groundSmokeSlide;
    /// <summary>
    /// Update reads button edges every rendered frame, which FixedUpdate may miss. It only sets
    /// flags and timers and starts coroutines; FixedUpdate applies the motion.
    /// </summary>
    public virtual void Update ()
    {
        Vector3 t;
        t = targetray.forward;
        RaycastHit q;
        q = new RaycastHit ();
        // Releasing ki blast always clears its hold, even without control.
        if ( CrossPlatformInputManager.GetButtonUp ( "Kiblast" ) )
        {
            pressed = false;
        }
        if ( ( control ) && ( !( destroyed ) ) && ( invuneravel == 0 ) )
        {
            if ( CrossPlatformInputManager.GetButtonUp ( "Dash" ) )
            {
                // The -0.1 makes FixedUpdate's reset block end the dash on its next step.
                dashtimer = (-0.1f);
                pressed1 = false;
            }
            if ( CrossPlatformInputManager.GetButtonUp ( "Kiblast" ) )
            {
                pressed = false;
            }
            if ( ( invuneravel == 0 ) && CrossPlatformInputManager.GetButtonDown ( "Dash" ) )
            {
                pressed1 = true;
                dashantecipationtimer = 0.3f;
            }
            // Holding Dash when idle with energy left starts dashtimer. If it is not held, any
            // stale dash hold is cleared.
            if ( ( dashtimer == 0 ) && ( inattacktimer == 0 ) && ( !( energia <= 0 ) ) )
            {
                if ( CrossPlatformInputManager.GetButton ( "Dash" ) )
                {
                    dashtimer = dashcooldown;
                }
                else
                {
                    pressed1 = false;
                }
            }
            if ( combotimer == 0 )
            {
                if ( CrossPlatformInputManager.GetButtonDown ( "Attack" ) || CrossPlatformInputManager.GetButton ( "Attack" ) )
                {
                    int r;
                    r = 0;
                    // The reflect fan checks 20 directions on layermask2, and only the first hit
                    // is reflected. A reflect sets reflecttime, which stops the combo below from
                    // starting in the same frame (assuming reflectcooldown is positive).
                    for ( int i = 0; i < 20; i++ )
                    {
                        Debug.DrawRay ( targetray.position, t * raydist2, Color.green );
                        if ( ( r == 0 ) && Physics.Raycast ( targetray.position, t, out q, raydist2, layermask2 ) )
                        {
                            destroymagia = q.transform.gameObject;
                            Reflect ();
                            r = 1;
                        }
                        t = stepAngle2 * t;
                    }
                }
            }
            if ( ( reflecttime == 0 ) && ( dashtimer == 0 ) && ( inattacktimer == 0 ) && ( combotimer == 0 ) )
            {
                if ( CrossPlatformInputManager.GetButtonDown ( "Attack" ) || CrossPlatformInputManager.GetButton ( "Attack" ) )
                {
                    StartCoroutine ( Combo () );
                }
            }
            // A ki blast needs at least 20 energy and the button held. Starting one stops energy
            // regeneration.
            if ( ( dashtimer == 0 ) && ( inattacktimer == 0 ) && ( kiblasttimer == 0 ) && ( !( energia < 20 ) ) && ( CrossPlatformInputManager.GetButton ( "Kiblast" ) ) )
            {
                charge = false;
                pressed = true;
                StartCoroutine ( Kiblast () );
            }
            // A special needs at least 50 energy and a fresh press, and also stops regeneration.
            if ( ( dashtimer == 0 ) && ( especialtimer == 0 ) && ( inattacktimer == 0 ) && ( !( energia < 50 ) ) && ( CrossPlatformInputManager.GetButtonDown ( "Especial" ) ) )
            {
                charge = false;
                StartCoroutine ( Especial () );
            }
            if ( CrossPlatformInputManager.GetButtonDown ( "Pause" ) )
            {
                // Debug.Break pauses the editor; in a player build it has no effect.
                Debug.Break ();
            }
        }
    }
}
