/*
 * Drives a player-controlled fighter. Update reads buttons and starts actions (dash, combo,
 * reflect, ki blast, special) by setting countdown timers and launching coroutines. FixedUpdate
 * counts those timers down, moves the character, regenerates energy and mirrors state into the
 * CharacterAnimator on the same object. Each timer runs while above zero; when it drops below zero
 * it is clamped to zero and its cleanup runs, so zero means idle and most inputs wait for timers
 * to be exactly zero. OnTriggerEnter applies incoming hits by collider name, lowering vida and
 * resistencia and starting a knockback through movetoback. Start does its lookups before any other
 * callback runs and keeps control off for the first two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;


[System.Serializable]
public class FreezaPlayerAnimatorNew : MonoBehaviour {

    /// <summary>
    /// Master input switch. While false, Update ignores most buttons and FixedUpdate skips timers,
    /// walking and turning. It is cleared during Start's two-second wait and while falling or
    /// destroyed.
    /// </summary>
    public bool control;
    public bool atacando;
    /// <summary>
    /// Hit points. Each enemy hit removes one and LifeFruit adds two. FixedUpdate caps the value at
    /// 6, and zero or less destroys the object one second later.
    /// </summary>
    public int vida;
    /// <summary>
    /// Energy in the range 0 to 100, clamped by FixedUpdate and written to PlayerPrefs every fixed
    /// step.
    /// </summary>
    public float energia;
    /// <summary>
    /// Seconds without regeneration before charge turns on; reset to 3 each time charging starts.
    /// </summary>
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Energy costs by action: index 2 is drained per second of dash, index 1 per ki blast and
    /// index 3 per special; index 0 is not read here.
    /// </summary>
    public int[] gastoEnergy;


    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Remaining invulnerability in seconds. While above zero, punch and ki blast triggers do no
    /// damage, buttons are ignored and the character stands still. A running Berserker forces this
    /// back to zero.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Poise counter. Enemy hits subtract from it, and once it goes below zero FixedUpdate refills
    /// it from resistenciavalue and grants invunecooldown seconds of invulnerability.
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
    /// Time the character stays busy with an action. Walking, automatic turning and starting new
    /// actions wait until it returns to zero.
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
    /// Seconds of forward drift at a third of speed after a dash power punch lands.
    /// </summary>
    public float afterPP;
    public float afterPPcooldown;
    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject kiblastObj;
    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;
    public GameObject[] especialObjAnim;
    /// <summary>
    /// Knockback seconds left. While positive, the character is pushed backward at movetobackforce,
    /// and the fall direction in FixedUpdate depends on it.
    /// </summary>
    public float movetoback;
    /// <summary>
    /// Knockback lengths: index 0 for punch and ki blast hits, index 1 for special impacts.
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
    /// Seconds of super armour. While positive, invuneravel is held at zero and punch and ki blast
    /// triggers are ignored.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;
    public bool destroyed;
    public GameObject destroyedObj;
    public float dist;
    public float distMax, distMin;
    public bool pressed, pressed1;
    public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// Rotation of 5 degrees about the vertical axis, applied after each dash ray so that 11 rays
    /// fan out over 0 to 50 degrees from targetray's forward.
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
    /// <summary>
    /// Slide effect countdown, started at 0.5 s when the stick is let go; release marks that the
    /// current release has already started it.
    /// </summary>
    public float releasetimer;
    public int release;
    public GameObject slideeefect;
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;
    public GameObject morteControll;
    public ExSpeedLines exCanvas;
    public float clossestenemyTime;





    /// <summary>
    /// Counts hits taken inside one trigger window. Any nonzero value blocks further damage and
    /// LifeFruit until OnTriggerEnter resets it 0.05 s later.
    /// </summary>
    public int hits;
    public LayerMask layermask2;
    public GameObject[] attack;
    public float raydist2;
    /// <summary>
    /// Same 5 degree step for the reflect sweep, whose 20 rays span 0 to 95 degrees.
    /// </summary>
    public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
    public GameObject destroymagia;
    public GameObject effect;
    /// <summary>
    /// Seconds left of a reflect; while positive, reflect is true and new combos are blocked.
    /// </summary>
    public float reflecttime;
    public float reflectcooldown;
    public bool reflect;
    public GameObject[] reflectpoints;
    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Counts rock-crush impacts spawned in the current knockback so only one is made; reset when
    /// movetoback ends.
    /// </summary>
    public int callrockcrush;
    /// <summary>
    /// Set after entering a DeadZone. It lifts the height lock and drives the fall in FixedUpdate.
    /// </summary>
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// Fall direction latched on the first falling step: 1 tips forward, 2 tips backward, 0 means
    /// not yet chosen.
    /// </summary>
    public int caidoDirection;

    // Use this for initialization
    public virtual IEnumerator Start () {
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
        if (speedbody == null) speedbody = Player.transform.Find("BodyNormal").gameObject;
        punchseffects[0] = Player.transform.Find("PunchsFreeza/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("PunchsFreeza/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("PunchsFreeza/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("PunchsFreeza/PunchL").gameObject;
        punchseffects[0].active = false;
        punchseffects[1].active = false;
        reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
        reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
        reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;

        // Poise starts full.
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

    virtual public void FixedUpdate()
    {
        // Used only to compare destroyed against true in the falling branch.
        bool ovj = true;

        // Publishes timers and input flags to the CharacterAnimator before this step's countdowns
        // run. Slot 1 is overwritten with 0 further down while a reflect runs.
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
        GetComponent<CharacterAnimator>().kiblastprecionado = pressed;
        GetComponent<CharacterAnimator>().reflect = reflect;
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);

        myTransform = transform;

        // Pins the height to -1.53 while standing; once falling starts, the body can leave that
        // plane.
        if(!caindo)
        {
            transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
        }

        // Strips the x and z quaternion components so that only turning about the vertical axis
        // carries over from the previous step.
        transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0.0f, transform.rotation.w);
        transform.rotation = new Quaternion(0.0f, transform.rotation.y, transform.rotation.z, transform.rotation.w);

        // The fall direction is chosen once through caidoDirection. With no knockback, the body
        // tips toward caindoRotation.x and slides forward. With knockback or after destruction, it
        // tips the other way and slides back, holding movetoback at 1 so the backward case keeps
        // its own condition.
        if (caindo)
        {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;

            if(movetoback == 0)
            {
                if (caidoDirection == 0)
                    caidoDirection = 1;

                if (caidoDirection == 1)
                {
                    // The lerp factor is deltaTime·speed/2, so the tilt closes a fixed fraction of
                    // the remaining angle each step. For example, speed 10 with 0.02 s steps
                    // closes 10% per step.
                    float rotX = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    transform.eulerAngles = new Vector3(rotX, transform.eulerAngles.y, transform.eulerAngles.z);
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }                
            }

            if(movetoback > 0 || destroyed == ovj)
            {
                if (caidoDirection == 0)
                    caidoDirection = 2;

                if (caidoDirection == 2)
                {
                    movetoback = 1;
                    float rotX = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    transform.eulerAngles = new Vector3(rotX, transform.eulerAngles.y, transform.eulerAngles.z);
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }

            }
        }





        var fwd = targetray.forward;
        var hit = new RaycastHit();
        // Stick input scaled by deltaTime and speed. Only its direction matters to LookRotation;
        // its magnitude goes to animator slot 7.
        float x = CrossPlatformInputManager.GetAxis("Horizontal");
        float y = CrossPlatformInputManager.GetAxis("Vertical");
        movement = new Vector3(x * Time.deltaTime * speed, 0.0f, y * Time.deltaTime * speed);

        clossestenemy clossestenemy = GetComponent<clossestenemy>();

       





        // A running reflect keeps the reflect flag up and zeroes the combo slot the animator sees.
        // Once expired, the flag drops.
        if (reflecttime > 0)
        {
            reflecttime -= Time.deltaTime;
            reflect = true;
            GetComponent<CharacterAnimator>().timers[1] = 0;
        }
        if (reflecttime < 0)
        {
            reflecttime = 0;
            reflect = false;
        }
		// Regeneration: once energy is below 100 with charge off, delaytocharge counts down 3 s,
		// then energy rises 7.5 per second until it passes 100, where it is clamped and charging
		// stops. For example, from 40 energy the bar is full about 3 + 60/7.5 = 11 s later, unless
		// a ki blast or special turns charge off and restarts the wait.
		if (!charge && energia < 100) {
			delaytocharge -= Time.deltaTime;

			if (delaytocharge < 0)
            {
				charge = true;
				delaytocharge = 3;
			}
		}

		if (charge)
			energia += Time.deltaTime * 15/2;

		if(energia > 100)
        {
			charge = false;
			energia = 100;
		}

		// Running dry ends a held dash.
		if (energia < 0)
        {
			energia = 0;
            pressed1 = false;
		}






        // Zero life starts the one-second destroy coroutine and marks the character destroyed,
        // which turns off control and pushes it backward at movetobackforce.
        if (vida <= 0)
        {
            StartCoroutine(MenosVida());
            destroyed = true;
        }
        if (vida >= 6)
            vida = 6;
        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        if (destroyed == false)
        {

            dist = Vector3.Distance(myTransform.position, Player.position);
            // Poise break. Example with resistenciavalue 10: two punches of 4 leave 2 and a third
            // leaves -2. On the next fixed step, poise refills to 10 while invuneravel and
            // recomporresisttimer start their cooldowns.
            if(resistencia < 0)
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

            // Invulnerability also cancels atacando on every step it runs.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0)
                invuneravel = 0;

            if (afterPP > 0)
            {
                transform.Translate((Vector3.forward * speed / 3) * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }
            if (afterPP < 0)
                afterPP = 0;


            if(control)
            {
                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0)
                    inattacktimer = 0;

                // The combo's forward drift and its countdown both pause while invulnerable, so an
                // invulnerable stretch freezes the combo.
                if (invuneravel == 0)
                {
                    if (combotimer > 0)
                    {
                        transform.Translate((Vector3.forward * speed / 3) * Time.deltaTime);
                        combotimer -= Time.deltaTime;
                    }
                }
                if (combotimer < 0)
                    combotimer = 0;


                // During a ki blast the character turns with the stick and clossestenemy.especial
                // stays on; both clear when the timer expires.
                if (kiblasttimer > 0)
                {
                    if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer -= Time.deltaTime;
                    clossestenemy.especial = true;
                }
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                    clossestenemy.especial = false;
                }

                // The 0.3 s anticipation set by a Dash press shows its effect and holds off the
                // dash movement below until it runs out.
                if(dashantecipationtimer > 0)
                {
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = true;
                }
                if(dashantecipationtimer < 0)
                {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.active = false;
                }

				if (invuneravel == 0)
                {
					// Dash movement needs the button flag, a dashtimer set by Update and a
					// finished anticipation. Each step drains gastoEnergy[2] per second and
					// refreshes Berserker, keeping the armour full while dashing.
					if (pressed1) {
                        if (dashtimer > 0 && dashantecipationtimer == 0)
                        {
                            energia -= Time.deltaTime * gastoEnergy[2];
                            Berserker = Berserkercooldown;
                            dasheffectobj.active = true;
                            transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                            int reta = 0;
                            posplayer = Player.position;
                            newdist = Vector3.Distance(transform.position, posplayer);

                            // Sweeps 11 rays, turning fwd by stepAngle after each, and launches
                            // AttackPunch on the first ray that hits layermask. reta keeps later
                            // rays in the same sweep from launching another.
                            for (var i = 0; i < 11; i++)
                            {

                                Debug.DrawRay(targetray.position, fwd * raydist, Color.green);
                                if (reta == 0 && Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask.value))
                                {
                                    StartCoroutine(AttackPunch());
                                    reta = 1;
                                }
                                fwd = stepAngle * fwd;
                            }

                        }
                    }
				}

                // Letting go of Dash sets dashtimer below zero so the next block clears the dash
                // state in this same step.
                // It waits while a special runs, which keeps its Berserker.
                if (pressed1 == false && especialtimer == 0)
                    dashtimer = -0.1f;

                // Dash cleanup: ends the armour, hides the dash trail and clears wait.
                if (dashtimer < 0)
                {
                    Berserker = 0;
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;
                }

                

                // A special steers with the stick only for the clossestenemyTime second set by
                // Especial, then holds its heading until especialtimer runs out.
                if (especialtimer > 0)
                {
                    if (clossestenemyTime < 0)
                        clossestenemyTime = 0;
                    if(clossestenemyTime > 0)
                    {
                        clossestenemyTime -= Time.deltaTime;
                        if (movement != Vector3.zero)
                            transform.rotation = Quaternion.LookRotation(movement);
                    }

                    especialtimer -= Time.deltaTime;
                    clossestenemy.especial = true;
                }
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                    clossestenemy.especial = false;
                }

                // Berserker cancels any invulnerability on each step while it lasts.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker < 0)
                    Berserker = 0;

                // While positive, jumpbacktimer moves the character backward at speed.
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;

                // A held ki blast is released once energy drops under the 20 it needs.
                if (energia < 20 && pressed == true)
                    pressed = false;

                
            }
        }
        // Knockback runs even without control or after destruction. When it ends, the animator's
        // three hit flags and the rock-crush counter are cleared.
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
            callrockcrush = 0;
        }
        //Rock
        if (callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f)
        {
            callrockcrush += 1;
            GameObject impact = Instantiate(RockCrushHitImpact, transform.position, transform.rotation) as GameObject;
            impact.transform.parent = transform;
        }


		// Walking: stick input moves the character forward along its facing only when every gate
		// is open. That means control on, alive, not attacking, not invulnerable, no ki blast
		// held, no action running and no dash anticipation. The facing itself is set by the
		// LookRotation step at the end.
		if (control) {
            if (destroyed == false)
            {
                if (atacando == false)
                {
                    if (invuneravel == 0)
                    {
                        if (pressed == false)
                        {
                            if (inattacktimer == 0 && dashantecipationtimer == 0)
                            {
								if (CrossPlatformInputManager.GetAxis ("Horizontal") != 0 || CrossPlatformInputManager.GetAxis ("Vertical") != 0) {
									pressionaranalogico = true;
                                    release = 0;
                                    transform.Translate (Vector3.forward * speed * Time.deltaTime);
                                } else
                                    pressionaranalogico = false;
							}
						}
					}
				}
            }
        }


        // The first step with the stick idle after moving arms a 0.5 s slide effect. release stays
        // 1 until the stick moves again, so this fires once per release.
        if (release == 0 && pressionaranalogico == false)
        {
            releasetimer = 0.5f;
            release = 1;
        }

        // The slide only counts down while no action is running, so an attack pauses it with the
        // effect still shown.
        if (inattacktimer == 0)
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

		// Facing follows the stick only when the character is free. During attacks the heading is
		// kept, apart from the ki blast and special steering above.
		if (control) {
			if(destroyed == false)
            {
                if(invuneravel == 0)
                {
                    if (inattacktimer == 0)
                    {
                        if (movement != Vector3.zero)
                            transform.rotation = Quaternion.LookRotation(movement);
                    }
                }
            }
        }


        



    }

    /// <summary>
    /// Reads buttons each frame. Kiblast and Dash releases are handled first and outside the gate,
    /// so letting go is seen in any state. A Dash release sets dashtimer to -0.1 so that
    /// FixedUpdate's dash cleanup runs.
    /// </summary>
    virtual public void Update()
    {
        var fwd = targetray.forward;
        var hit = new RaycastHit();
        if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
            pressed = false;
        if (CrossPlatformInputManager.GetButtonUp("Dash"))
        {
            dashtimer = -0.1f;
            pressed1 = false;
        }

        // All other button handling is off while out of control, dead or invulnerable.
        if (control == true && !destroyed && invuneravel == 0)
        {
            if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
                pressed = false;

            if (invuneravel == 0)
            {
                // A Dash press only arms the flag and a 0.3 s anticipation; the dash timer is set
                // below.
                if (CrossPlatformInputManager.GetButtonDown("Dash"))
                {

                    pressed1 = true;
                    dashantecipationtimer = 0.3f;
                }
            }

            // Holding Dash with energy left and no action running puts dashtimer at dashcooldown.
            // FixedUpdate does not count it down; it is cleared by releasing Dash, by AttackPunch
            // or by a special impact.
            if (dashtimer == 0)
            {
                if (inattacktimer == 0)
                {
                    if(energia > 0)
                    {
                        if(CrossPlatformInputManager.GetButton("Dash"))
                            dashtimer = dashcooldown;
                        else
                            this.pressed1 = false;
                    }
                }
            }



            // Attack first tries a reflect: 20 rays fanned by stepAngle2 look for layermask2 hits,
            // and the first hit object becomes destroymagia and is reflected.
            if (combotimer == 0)
            {
                if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                {
                    int hitreta = 0;
                    for (var i = 0; i < 20; i++)
                    {
                        Debug.DrawRay(targetray.position, fwd * raydist2, Color.green);
                        if (hitreta == 0 && Physics.Raycast(targetray.position, fwd, out hit, raydist2, layermask2.value))
                        {
                            destroymagia = hit.transform.gameObject;
                            Reflect();
                            hitreta = 1;
                        }
                        fwd = stepAngle2 * fwd;
                    }


                }
            }

            // A combo only starts when no reflect, dash or action is running. A reflect started
            // just above sets reflecttime, so the same press does not also start a combo.
            if(reflecttime == 0)
            {
                if (dashtimer == 0)
                {
                    if (inattacktimer == 0)
                    {
                        if (combotimer == 0)
                        {
                            if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                            {
                                StartCoroutine(Combo());
                            }
                        }
                    }
                }
            }

            // Holding Kiblast with at least 20 energy starts a shot whenever kiblasttimer is idle,
            // so holding it fires repeatedly. Turning charge off makes regeneration wait again.
            if (dashtimer == 0)
            {
                if (inattacktimer == 0)
                {
                    if (kiblasttimer == 0)
                    {
                        if (energia >= 20)
                        {
                            if (CrossPlatformInputManager.GetButton("Kiblast"))
                            {
                                charge = false;
                                pressed = true;
                                StartCoroutine(Kiblast());
                            }
                        }
                    }
                }
            }

            // A special needs 50 energy and a fresh press, not a hold.
            if (dashtimer == 0)
            {
                if (especialtimer == 0)
                {
                    if (inattacktimer == 0)
                    {
                        if (energia >= 50)
                        {
                            if (CrossPlatformInputManager.GetButtonDown("Especial"))
                            {
                                charge = false;
                                StartCoroutine(Especial());
                            }
                        }
                    }
                }
            }



            // Pause halts the editor through Debug.Break.
            if (CrossPlatformInputManager.GetButtonDown("Pause"))
            {
                Debug.Break();
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine so hits can be cleared 0.05 s after a contact. Damage and healing only
    /// apply while hits is zero, so overlapping triggers in that window count once.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Falling into a DeadZone schedules destruction in one second and starts the fall in
        // FixedUpdate.
        if(colliderTrigger.gameObject.tag == "DeadZone")
        {
            StartCoroutine(MenosVida());
            caindo = true;
        }


        if (hits == 0)
        {
            if (colliderTrigger.gameObject.name == "LifeFruit")
            {
                vida += 2;
            }
        }

        // Punch and ki blast hits need no invulnerability, no armour and no escape. Special
        // impacts below skip the armour and escape checks and also cancel every action.
        if (invuneravel == 0)
        {
            if (Berserker == 0)
            {
                if (scapetimer == 0)
                {
                    if (hits == 0)
                    {
                        // Punch hit: the ground effect is queued only if poise was already at or
                        // below zero before this hit's -4. Knockback uses movetobackcooldown[0],
                        // and a smoke prefab is dropped at the spot.
                        if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
						{
                            control = false;
							combotimer = 0;

							if (resistencia <= 0) {
								StartCoroutine (Groundeffect ());

							}

							vida -= 1;
							hits += 1;
							GetComponent<CharacterAnimator>().hit1 = true;
                            control = true;
                            resistencia -= 4;
                            movetoback = movetobackcooldown[0];
                            GameObject ground = Instantiate(groundSmokeSlide, transform.position, transform.rotation) as GameObject;
                        }
                        // A ki blast hit costs one poise instead of four.
                        if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
                        {
							if (resistencia <= 0) {
								StartCoroutine (Groundeffect ());

							}

							resistencia -= 1;
                            vida -= 1;
                            hits += 1;
                            GetComponent<CharacterAnimator>().hit = true;
                            movetoback = movetobackcooldown[0];
                        }
                    }
				}
			}

            if (hits == 0)
            {
                // Special impact: every action timer and button flag is cleared. Unlike the other
                // hits, it queues the ground effect while poise is still above zero, then takes 4
                // poise and applies the knockback in movetobackcooldown[1].
                if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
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
                        StartCoroutine (Groundeffect ());

                    resistencia -= 4;
                    vida -= 1;
                    hits += 1;
                    GetComponent<CharacterAnimator>().hitImpact = true;
                    movetoback = movetobackcooldown[1];
                }
            }
		}

        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }
    /// <summary>
    /// Sets combotimer and inattacktimer together, so FixedUpdate drifts forward and blocks other
    /// actions for combocooldown. The hit prefab is spawned once, parented to the character with
    /// the target's rotation. Then each of four punch effects appears 0.1 s after the previous one
    /// is hidden and stays 0.1 s, 0.8 s in all. Steps are skipped while destroyed or invulnerable.
    /// </summary>
    virtual public IEnumerator Combo()
    {

        combotimer = combocooldown;
        inattacktimer = combotimer;

        int randanim = 0;
        if (control == true)
        {
            if(invuneravel == 0)
            {
                GameObject combo = Instantiate(comboObj, transform.position, target.transform.rotation) as GameObject;
                combo.transform.parent = transform;
            }
        }

        for (var i = 0; i < 4; i++)
        {
            if (destroyed == false)
            {
                if (invuneravel == 0)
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
        }
        speedbody.active = true;

        // The int Range excludes its upper bound, so this picks 0 to 3. atacando and wait reset
        // after a further 0.5 s.
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }
    /// <summary>
    /// Clears combotimer and spawns comboObj at the target's position, then waits 4×0.2 s and a
    /// further 0.5 s before clearing atacando and wait.
    /// </summary>
    virtual public IEnumerator Punchs()
    {
        combotimer = 0;

        int randanim = 0;
        if (control == true)
        {
            if (invuneravel == 0)
            {
                GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
                combo.transform.parent = transform;
            }
        }

        for (var i = 0; i < 4; i++)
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
    /// Blocks actions for kiblastcooldown. It then fires kiblastObj from the target marker and
    /// charges gastoEnergy[1] only if control is still on and the character is not invulnerable, so
    /// a poise break during the wind-up leaves the shot unfired.
    /// </summary>
    virtual public IEnumerator Kiblast()
    {
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);


        if (control == true)
        {
            if (invuneravel == 0)
            {
                Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
                energia -= gastoEnergy[1];
            }
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }
    /// <summary>
    /// Shows the wind-up object, grants Berserker and blocks actions for especialcooldown, with one
    /// second of steering. After that second it triggers the ExCanvas speed lines, spawns
    /// especialObj at the target marker and charges gastoEnergy[3], only while control is on and
    /// the character is not invulnerable.
    /// </summary>
    virtual public IEnumerator Especial()
	{
        clossestenemyTime = 1;
        especialObjAnim[0].active = true;
		Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);


        if (control == true)
        {
            if (invuneravel == 0)
            {
                exCanvas.ExActive();

                Instantiate(especialObj, target.transform.position, target.transform.rotation);
                energia -= gastoEnergy[3];
            }
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        especialObjAnim[0].active = false;
        wait = 0;
    }

    /// <summary>
    /// After one second, grants Berserker and sets dashtimer and inattacktimer to dashcooldown.
    /// </summary>
    virtual public IEnumerator Dash()
    {
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;

        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Ends the dash at once by clearing pressed1 and dashtimer. It raises the animator's
    /// powerPunch for 0.5 s, spawns dashObj facing the target's rotation and starts the afterPP
    /// drift.
    /// </summary>
    virtual public IEnumerator AttackPunch()
    {
        pressed1 = false;
        dashtimer = 0;
        GetComponent<CharacterAnimator>().powerPunch = true;
        if (control == true)
        {
            if(invuneravel == 0)
            {
                GameObject combo = Instantiate(dashObj, transform.position, target.transform.rotation) as GameObject;
            }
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
    /// Destroys this object one second after being started; used for zero life and for DeadZone
    /// entry.
    /// </summary>
    virtual public IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }

    /// <summary>
    /// Spawns the ground effect prefab at the character's position one second after the hit.
    /// </summary>
    virtual public IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }

    /// <summary>
    /// Enables TransformationControl and clears the animator's chargeRelease 0.3 s later.
    /// </summary>
    virtual public IEnumerator Transformation()
    {
        GetComponent<TransformationControl>().enabled = true;
        yield return new WaitForSeconds(0.3f);
        GetComponent<CharacterAnimator>().chargeRelease = false;
    }

    /// <summary>
    /// Needs destroymagia set by the Attack sweep. It turns the character to face back along the
    /// incoming object's forward. It disables that object's BoxCollider before Destroy, which only
    /// takes effect later in the frame. It then spawns attack[1] from one of the three reflect
    /// points, since Range(0, 3) yields 0, 1 or 2.
    /// </summary>
    virtual public void Reflect()
    {
        reflecttime = reflectcooldown;
        transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
        destroymagia.GetComponent<BoxCollider>().enabled = false;
        Destroy(destroymagia);
        int randomNumber = Random.Range(0, 3);
        Instantiate(attack[1], reflectpoints[randomNumber].transform.position, reflectpoints[randomNumber].transform.rotation);
    }

    public void Main()
    {

    }
}
