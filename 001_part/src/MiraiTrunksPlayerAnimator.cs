/*
 * Drives a player-controlled fighter. It reads cross-platform input, moves and turns the
 * character, and spends and refills energy. It also takes damage from named enemy trigger objects.
 * Update turns button presses into state: it sets flags, arms timers and starts the attack
 * coroutines, which set more timers. FixedUpdate counts those float timers down each physics step,
 * moves the character while they run, and copies them to CharacterAnimator. Zero means idle for
 * each timer; one that goes below zero is clamped back to zero, and that step often runs its
 * cleanup. Start needs two seconds before control opens, so no movement or attacks happen earlier.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;
[System.Serializable]
public class MiraiTrunksPlayerAnimator : MonoBehaviour {
    /// <summary>
    /// Gates movement, timer countdowns and attack input. It is false for two seconds after Start,
    /// after destruction, and for one second after an enemy punch lands.
    /// </summary>
    public bool control;
    /// <summary>
    /// FixedUpdate skips stick movement while this is true. The invulnerability window and the
    /// attack coroutines clear it.
    /// </summary>
    public bool atacando;

    /// <summary>
    /// FixedUpdate caps this at 6. At 0 or below it marks the object destroyed and removes it one
    /// second later.
    /// </summary>
    public int vida;
    /// <summary>
    /// Kept between 0 and 100 by FixedUpdate. Kiblast needs 20 and Especial needs 50 to start.
    /// </summary>
    public float energia;
    /// <summary>
    /// Seconds of waiting before a refill starts; FixedUpdate puts it back to 3 each time a refill
    /// begins.
    /// </summary>
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Only indices 1 (kiblast cost), 2 (dash drain per second) and 3 (special cost) are read.
    /// </summary>
    public int[] gastoEnergy;

    public Transform Player;
    public Transform myTransform;

    public Animator anim;
    /// <summary>
    /// Stagger window in seconds. While it is above zero, Update reads no attacks, stick movement
    /// stops, and enemy hits in OnTriggerEnter do nothing.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Lowered by each hit taken. Once it falls below zero, the next physics step starts a stagger
    /// and refills it from resistenciavalue.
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

    /// <summary>
    /// Knockback timer, set from movetobackcooldown[0] for punch and kiblast hits and from [1] for
    /// special hits. While it runs, the character slides back at movetobackforce.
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
    /// While positive, FixedUpdate zeroes invuneravel each step, and enemy punches and kiblasts are
    /// ignored. Dashing and Especial refill it from Berserkercooldown.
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
    /// A 5 degree turn about world up. The dash applies it after each of 11 casts, so the rays
    /// cover 0 to 50 degrees from targetray's forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5f, Vector3.up);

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

    /// <summary>
    /// True while either stick axis is non-zero and walking is allowed; the animator and the slide
    /// effect read it.
    /// </summary>
    public bool pressionaranalogico;
    /// <summary>
    /// Half-second slide after the stick is let go. release makes it start only once per let-go,
    /// and a new push sets release back to 0.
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
    /// Hit guard for OnTriggerEnter. While it is non-zero, further hits and LifeFruit are ignored,
    /// until the call that landed the hit resets it.
    /// </summary>
    public int hits;

    // Use this for initialization
    public virtual IEnumerator Start() {
        // Every lookup here expects the named object to exist. GameObject.Find and Transform.Find
        // return null when it doesn't, and the member access that follows then throws.
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();;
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
        if(speedbody == null)
        speedbody = Player.transform.Find("BodyNormal").gameObject;

        // punchseffects needs at least four slots. Slots 2 and 3 hold the same objects as 0 and 1,
        // so Combo's four punches go right, left, right, left.
        punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
        // Hiding slots 0 and 1 also hides 2 and 3, since they are the same objects.
        punchseffects[0].active = false;
        punchseffects[1].active = false;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;
        control = false;
        // With control false, FixedUpdate neither walks nor counts down attack timers, and Update
        // starts no attacks.
        yield return new WaitForSeconds(2);
        control = true;


    }

    /// <summary>
    /// Runs every physics step. It publishes timers to the animator and keeps the body upright on a
    /// fixed ground height. It also refills energy, handles death, stagger and attack timers, then
    /// knockback, walking, the slide effect and facing, in that order.
    /// </summary>
    public virtual void FixedUpdate()
    {

        //p/ anim
        GetComponent<CharacterAnimator>().timers[1] = combotimer;
        GetComponent<CharacterAnimator>().timers[2] = dashtimer;
        GetComponent<CharacterAnimator>().timers[3] = kiblasttimer;
        GetComponent<CharacterAnimator>().timers[4] = especialtimer;
        GetComponent<CharacterAnimator>().timers[5] = dashantecipationtimer;
        GetComponent<CharacterAnimator>().timers[6] = recomporresisttimer;
        // Slot 7 is not a timer: it holds the length of this step's stick displacement from the
        // previous step.
        GetComponent<CharacterAnimator>().timers[7] = movement.magnitude;
        GetComponent<CharacterAnimator>().analogicoprecionado = pressionaranalogico;
        // Slots 8 and 9 both get the knockback timer.
        GetComponent<CharacterAnimator>().timers[8] = movetoback;
        GetComponent<CharacterAnimator>().timers[9] = movetoback;
        GetComponent<CharacterAnimator>().dashprecionado = pressed1;
        // Life and energy are written to PlayerPrefs under "Vida" and "Energia" every physics
        // step.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);



        myTransform = transform;

        // Each step pins the height to -1.53 and zeroes the quaternion's x and z. Only the parts
        // for a turn about the vertical axis remain, so knockback and translations cannot tilt or
        // lift the body.
        Vector3 groundPosition = transform.position;
        groundPosition.y = -1.53f;
        transform.position = groundPosition;
        Quaternion uprightRotation = transform.rotation;
        uprightRotation.z = 0;
        transform.rotation = uprightRotation;
        uprightRotation = transform.rotation;
        uprightRotation.x = 0;
        transform.rotation = uprightRotation;

        // Starts at targetray's forward; the dash loop below turns it in 5 degree steps.
        Vector3 TargetDirection = targetray.forward;
        RaycastHit hit = new RaycastHit();
        var h = CrossPlatformInputManager.GetAxis("Horizontal");
        var v = CrossPlatformInputManager.GetAxis("Vertical");

        // Scaled by deltaTime and speed. It only sets facing and feeds the animator; walking
        // itself translates along transform.forward.
        movement = new Vector3(h * Time.deltaTime * speed, 0, v * Time.deltaTime * speed);


        clossestenemy clossest = GetComponent<clossestenemy> ();


        // Refill rule: below 100 and not charging, a 3 second delay runs, then energy rises at
        // 15/2 = 7.5 per second until it passes 100. Example: from 50, refill takes 3 s of delay
        // plus about 6.7 s. Kiblast and Especial set charge false, which restarts the delay.
        if ((!charge) && (energia < 100))
        {
            delaytocharge -= Time.deltaTime;
            if (delaytocharge < 0)
            {
                charge = true;
                delaytocharge = 3;
            }
        }

        if (charge == true)
        {
            energia += Time.deltaTime * 15 / 2;
        }

        if (energia > 100)
        {
            charge = false;
            energia = 100;
        }

        // Running dry also lets go of the dash, which ends it through the dashtimer reset below.
        if (energia < 0)
        {
            energia = 0;
            pressed1 = false;
        }

        // Death: destroyed stops control, and MenosVida removes the object after one second.
        if (vida <= 0)
        {
            StartCoroutine(MenosVida());
            destroyed = true;
        }
        if (vida >= 6)
        {
            vida = 6;
        }

        // While destroyed, the body drifts backward at movetobackforce until it is removed.
        if (destroyed == true)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }


        if (destroyed == false)
        {


            dist = Vector3.Distance(myTransform.position, Player.position);

            // A resistencia below zero starts a stagger. It refills resistencia, starts the
            // recovery timer and opens an invuneravel window. While that window runs, Update reads
            // no presses.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            if (recomporresisttimer > 0)
            {
                recomporresisttimer -= Time.deltaTime;
            }
            if (recomporresisttimer < 0)
            {
                recomporresisttimer = 0;
            }

            // atacando is cleared for the whole stagger.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            if (invuneravel < 0)
            {
                invuneravel = 0;
            }

            // Set by AttackPunch: after a power punch, the body drifts forward at a third of
            // walking speed.
            if (afterPP > 0)
            {
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }

            if (afterPP < 0)
            {
                afterPP = 0;
            }


            if (control == true)
            {

                if (inattacktimer > 0)
                {
                    inattacktimer -= Time.deltaTime;
                }
                if (inattacktimer < 0)
                {
                    inattacktimer = 0;
                }
                

            //COMBO
            if (invuneravel == 0)
            {
                // The combo lunges forward at speed/3. Its countdown pauses during a stagger,
                // because it is nested under invuneravel == 0.
                if ((combotimer > 0))
                    {
                        transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                        combotimer -= Time.deltaTime;
                    }
                }
                if ((combotimer < 0))
                {
                    combotimer = 0;
                }


            //PUSH
            if (kiblasttimer > 0)
                {
                    // During a kiblast, the body turns toward the stick and clossestenemy's
                    // especial flag is held on.
                    if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);

                    kiblasttimer -= Time.deltaTime;
                    clossest.especial = true;
                }
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                    clossest.especial = false;
                }

                // Dash anticipation: Update sets 0.3 s on the Dash press, and the dash moves only
                // once this reaches 0.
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



                if (invuneravel == 0)
                {
                    // Dash step: while Dash is held, dashtimer is non-zero and anticipation is
                    // over, it drains gastoEnergy[2] per second, keeps Berserker full and moves at
                    // dashspeed. dashtimer is not counted down here, so a dash lasts until
                    // release, empty energy or a hit.
                    if ((pressed1 == true) && (dashtimer > 0) && (dashantecipationtimer == 0))
                    {
                        
                        energia -= Time.deltaTime * gastoEnergy[2];
                        Berserker = Berserkercooldown;
                        dasheffectobj.active = true;
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                        int olhaPlayer = 0;

                        posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);
                        // Casts 11 rays at 0, 5, ..., 50 degrees. olhaPlayer stops more casts
                        // after the first hit on layermask, so one step starts at most one
                        // AttackPunch, and AttackPunch ends the dash.
                        for (int i = 0; i < 11; i++)
                        {
                            Debug.DrawRay(targetray.position, TargetDirection * raydist, Color.green);
                            if (olhaPlayer == 0)
                            {
                                if (Physics.Raycast(targetray.position, TargetDirection, out hit, raydist, layermask))
                                {

                                    StartCoroutine(AttackPunch());
                                    olhaPlayer = 1;
                                }

                            }
                            // Turned after the cast, so the first ray points straight along
                            // targetray.
                            TargetDirection = stepAngle * TargetDirection; // update
                        }


                    }
                }

                // -0.1 rather than 0 sends the dash into the cleanup branch below on this same
                // step, which also resets Berserker and the dash effect.
                // It waits while a special runs, which keeps its Berserker.
                if (pressed1 == false && especialtimer == 0)
                {
                    dashtimer = -0.1f;
                }
                

                // Dash cleanup, reached after a release (-0.1) or when anything sets the timer
                // negative: it clears Berserker, the dash effect and wait.
                if (dashtimer < 0)
                {
                    Berserker = 0;
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;

                }

                //Especial
                    if (especialtimer > 0)
                {

                    if (clossestenemyTime < 0)
                    clossestenemyTime = 0;
                    
                    if (clossestenemyTime > 0)
                    {
                        clossestenemyTime -= Time.deltaTime;
                       if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);
                    }

                    especialtimer -= Time.deltaTime;
                    clossest.especial = true;
                }
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                clossest.especial = false;
                }
                   

                // Berserker overrides any stagger window each step, so dashing or using the
                // special can't be interrupted by a stagger.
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
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed );
                }

                if (jumpbacktimer < 0)
                {
                    jumpbacktimer = 0;
                }


     

            }
        }

        // Knockback runs outside the control and destroyed checks. When it ends, all three
        // animator hit flags are cleared together.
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


        //Movimentos

        if (control == true)
        {
            // Walking is allowed only when control is on, the body is alive, not attacking, not
            // staggered, Kiblast is not held, no attack timer is running and dash anticipation is
            // over.
            if (destroyed == false)
            {
               
                    if (atacando == false)
                    {
                        if (invuneravel == 0)
                        {
                            if (pressed == false)
                            {
                                if (inattacktimer == 0)
                                {
                                	if (dashantecipationtimer == 0)
                                	{
										// The walk moves along the current facing; the stick sets
										// that facing at the end of this method.
										if ((CrossPlatformInputManager.GetAxis("Horizontal") != 0) || (CrossPlatformInputManager.GetAxis("Vertical") != 0))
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
                                }
                            }
                        }
                        
                    }
            }
        }

                    // The first step with the stick released arms a 0.5 s slide effect. Its
                    // countdown pauses while an attack timer runs.
                    if (release == 0)
                    {
                        if (pressionaranalogico == false)
                        {
                        	releasetimer = 0.5f;
                        	release = 1;
                        }
                       
                    }
                    if (inattacktimer == 0)
                    {

                        if (releasetimer > 0)
                        {
							slideeefect.active = true;
								releasetimer  -= Time.deltaTime;
						}
						if (releasetimer < 0)
						{
							slideeefect.active = false; 
                        	releasetimer = 0;
						}
					}	
						
					

                    // Facing follows the stick only under the same alive, in-control, unstaggered
                    // and idle conditions as walking.
                    if (movement != Vector3.zero)
						if (control == true)
						{
							if (destroyed == false)
							{
								if (invuneravel == 0)
								{
									if (inattacktimer == 0)
									{
										transform.rotation = Quaternion.LookRotation(movement);
									}
									
								}
								
							}
							
						}
    }

    /// <summary>
    /// Reads button edges once per rendered frame and only sets flags, timers and coroutines, which
    /// FixedUpdate then acts on.
    /// </summary>
    public virtual void Update()
    {

        if (destroyed == false)
        {
            // Releases are read even during a stagger, so pressed and pressed1 can't stay stuck
            // on.
            if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
            {
                pressed = false;
            }
            if (CrossPlatformInputManager.GetButtonUp("Dash"))
            {
                dashtimer = -0.1f;
                pressed1 = false;
                        
            }
            // All other input is ignored while invuneravel is above zero.
            if (invuneravel == 0)
            {

                if (destroyed == false)
                {
                    //Attacks
                        if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
                        {
                            pressed = false;

                        }


                    if (control && invuneravel == 0)
                    {

                        // A Dash press arms the 0.3 s anticipation. GetButton is also true on the
                        // press frame, so with energy above 0 the dash timer starts at once; if
                        // the button is already up, pressed1 is cleared.
                        if (CrossPlatformInputManager.GetButtonDown("Dash"))
                        {
                            pressed1 = true;
                        dashantecipationtimer = 0.3f; 
                        }
                        if (dashtimer == 0)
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



                        // A combo needs no dash, no attack timer and an idle combo. GetButton lets
                        // a held Attack start the next combo as soon as inattacktimer reaches 0.
                        if (dashtimer == 0)
                        {
                            if (inattacktimer == 0)
                            {
                                if ((combotimer == 0))
                                {
                                    if ((CrossPlatformInputManager.GetButtonDown("Attack")) || (CrossPlatformInputManager.GetButton("Attack")))
                                    {

                                        StartCoroutine(Combo());

                                    }
                                }
                            }
                        }

                        if (dashtimer == 0)
                        {
                            if (inattacktimer == 0)
                            {
                                if ((kiblasttimer == 0))
                                {
                                    // Kiblast needs 20 energy at start, but the cost is taken only
                                    // when the blast spawns, after kiblastcooldown.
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





                        if (dashtimer == 0)
                        {
                            if (especialtimer == 0)
                            {
                                // Especial needs 50 energy and a fresh press. Its cost is taken a
                                // second later and may push energy below zero, which FixedUpdate
                                // clamps.
                                if (energia >= 50)
                                {
                                    if ((CrossPlatformInputManager.GetButtonDown("Especial")))
                                    {
                                        charge = false;
                                        StartCoroutine(Especial());
                                    }
                                }
                            }
                        }
                    }

                    if (CrossPlatformInputManager.GetButtonDown("Pause"))
                    {
                        // Debug.Break pauses the editor.
                        Debug.Break();//pause
                    }

                }
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine, which Unity allows for trigger messages. hitsBefore lets only the call
    /// that landed a hit reset the guard at the end.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        int hitsBefore = hits;

        // A DeadZone removes the body after one second, whatever its state.
        if (colliderTrigger.gameObject.tag == "DeadZone")
        {
            StartCoroutine(MenosVida());
        }


        if (hits == 0)
        {
            // A LifeFruit adds 2 life; FixedUpdate then caps it, so 5 becomes 7 and then 6.
            if (colliderTrigger.gameObject.name == "LifeFruit")
            {
                vida += 2;
            }
        }

        // Damage applies only outside a stagger. Punches and kiblasts also need Berserker and
        // scapetimer at 0; the special hit below ignores Berserker and clears it.
        if (invuneravel == 0)
        {
            if (Berserker == 0)
            {
                if (scapetimer == 0)
                {
                    if (hits == 0)
                    {
                        if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
                        {
                            control = false;
                            combotimer = 0;
                            // The ground effect starts when resistencia is already at or below
                            // zero before this hit. Example with resistenciavalue 8: the third
                            // punch takes it from 0 to -4, spawns the effect, and the next physics
                            // step starts a stagger.
                            if (resistencia <= 0)
                            {
                                StartCoroutine(Groundeffect());
                            }
                            vida -= 1;
                            hits += 1;
                            GetComponent<CharacterAnimator>().hit1 = true;
                            yield return new WaitForSeconds(1);
                            control = true;

                            resistencia -= 4;
                            // These run only after the one-second wait, so the resistance loss and
                            // knockback come a second after the punch lands. The hit guard also
                            // stays set until 1.05 s.
                            movetoback = movetobackcooldown[0];
                        }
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
                }
            }

            if (hits == 0)
            {

                // A special hit cancels every running attack of this player, releases both held
                // flags and hides the dash effect.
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
                    // Unlike punches and kiblasts, the special hit spawns the ground effect while
                    // resistencia is still above zero.
                    if (resistencia > 0)
                    {
                        StartCoroutine(Groundeffect());
                    }
                    resistencia -= 4;
                    vida -= 1;
                    hits += 1;;
                    GetComponent<CharacterAnimator>().hitImpact = true;
                    movetoback = movetobackcooldown[1];
                }
            }
        }
        // Only a call that raised hits clears it, after 0.05 s. That short window keeps
        // overlapping triggers from counting one hit twice.
        bool landedHit = hits > hitsBefore;
        yield return new WaitForSeconds(0.05f);
        if (landedHit)
            hits = 0;


    }

    /// <summary>
    /// Sets combotimer and inattacktimer to the same length, so the lunge and the input lock end
    /// together. A combo object spawns at this position and follows the body as its child.
    /// </summary>
    public virtual IEnumerator Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = 0;

        if (control == true)
        {
            if (invuneravel == 0)
            {
                GameObject Combo = (GameObject)Instantiate(comboObj, transform.position, target.transform.rotation);
                Combo.transform.parent = transform;
            }
        }
		
  		// Four punches, each waiting 0.1 s, showing its effect, then hiding it 0.1 s later: 0.8 s
  		// in all. A punch is skipped when the body is destroyed or staggered at that moment.
  		for (int i = 0; i < 4; i++)
 		{
  			if (destroyed == false)
  			{
  				if (invuneravel == 0)
  				{
  					speedbody.active = false;
  					if (i == 0)
  					{
  						yield return new WaitForSeconds(.1f);
  						punchseffects[i].active = true;
  					}

  					if (i == 1)
  					{
  						yield return new WaitForSeconds(.1f);
  						punchseffects[i].active = true;
  					}
  				
  					if (i == 2)
  					{
  						yield return new WaitForSeconds(.1f);
  						punchseffects[i].active = true;
  					}
  				
  					if (i == 3)
  					{
  						yield return new WaitForSeconds(.1f);
  						punchseffects[i].active = true;
  					}
  					
  					
  					yield return new WaitForSeconds(.1f);
  					punchseffects[i].active = false;
  					Debug.Log(randanim);
   				}
  			}	
	 	}
	 speedbody.active = true;
        // Random.Range with ints excludes the upper bound, so this gives 0 to 3.
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);

        atacando = false;

        wait = 0;


    }

    /// <summary>
    /// A shorter combo without punch effects. It spawns comboObj at the target point as a child,
    /// waits 4 × 0.2 s plus 0.5 s, then clears atacando and wait.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;

        if (control == true)
        {
            if (invuneravel == 0)
            {
                GameObject Combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
                Combo.transform.parent = transform;
            }
        }

                  
       
  for (int i = 0; i < 4; i++)
            {
                yield return new WaitForSeconds(0.2f);
            }
	
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);

        atacando = false;

        wait = 0;


    }

    /// <summary>
    /// Timers are set at once, which locks movement and turns the body. The blast spawns and energy
    /// is spent only after kiblastcooldown.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        // If control is off or a stagger runs when the delay ends, nothing spawns and no energy is
        // spent.
        if (control == true)
        {
            if (invuneravel == 0)
            {
                Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
                energia -= gastoEnergy[1];
            }
        }
        randomattack = Random.Range(0, 4);

        wait = 0;

    }

    /// <summary>
    /// Berserker starts at once, so the one-second wind-up can't be staggered by punches or
    /// kiblasts.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;

        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;

        yield return new WaitForSeconds(1);
        // The spawn, speed lines and cost are skipped if control is lost or a stagger runs when
        // the wind-up ends.
        if (control == true)
        {
            if (invuneravel == 0)
            {
                exCanvas.ExActive();
                
                Instantiate(especialObj, target.transform.position, target.transform.rotation);
                energia -= gastoEnergy[3];
            }
        }
        randomattack = Random.Range(0, 4);

        wait = 0;

    }

    public virtual IEnumerator Dash()
    {
        
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;

    }


    /// <summary>
    /// Cancels the dash at once: dashtimer 0 and pressed1 false stop the dash step in FixedUpdate.
    /// The animator's powerPunch flag stays on for 0.5 s.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        pressed1 = false;
        dashtimer = 0;
        GetComponent<CharacterAnimator>().powerPunch = true;
        if (control == true)
        {
            if (invuneravel == 0)
            {
                Instantiate(dashObj, transform.position, target.transform.rotation);
            }
        }
        // Starts the forward drift that FixedUpdate applies while afterPP runs.
        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(.5f);
       GetComponent<CharacterAnimator>().powerPunch = false;

        atacipationactiontime = 0;
        atacando = false;

        dasheffectobj.active = false;
        wait = 0;

        randomattack = Random.Range(0, 4);
    }

    /// <summary>
    /// The one-second delay leaves time for the knockback drift before the object is destroyed.
    /// </summary>
    public virtual IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(1);

        Destroy(gameObject);
    }

    /// <summary>
    /// Spawns at the position the body has one second after the hit, not where the hit landed.
    /// </summary>
    public virtual IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1);
        Instantiate(groundeffect, transform.position, transform.rotation);

    }
	
}
