/*
 * Runs a player-controlled fighter. Update reads buttons and starts coroutines for the combo, ki
 * blast and special. FixedUpdate counts down the shared action timers, moves and turns the body,
 * regenerates energy and mirrors state into CharacterAnimator. OnTriggerEnter takes damage from
 * enemy hit objects, which it tells apart by name. The timers are seconds that count down to
 * exactly 0, and 0 means idle: coroutines and button handlers set them, FixedUpdate runs them
 * down, and Update checks for 0 before it starts a new action.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class ZamasuPlayerAnimator1 : MonoBehaviour
{
    /// <summary>
    /// Gates stick movement, turning, the attack and dash countdowns and all button handling; Start
    /// holds it false for two seconds, and a punch hit or destruction clears it.
    /// </summary>
    public bool control = false;

    public bool atacando = false;

    /// <summary>
    /// FixedUpdate clamps this health to at most 6; at 0 or below it marks the object destroyed and
    /// schedules its removal.
    /// </summary>
    public int vida = 0;
    /// <summary>
    /// Kept between 0 and 100; dash drains it per second, while the ki blast and the special each
    /// take a fixed amount.
    /// </summary>
    public float energia = 0.0f;
    /// <summary>
    /// Seconds of waiting before regeneration starts; it is reset to 3 each time it runs out.
    /// </summary>
    public float delaytocharge = 0.0f;
    public bool charge = false;
    /// <summary>
    /// Only indices 1 (ki blast), 2 (dash per second) and 3 (special) are read here.
    /// </summary>
    public int[] gastoEnergy;

    public Transform Player;
    public Transform myTransform;

    public Animator anim;

    /// <summary>
    /// While above 0 it blocks movement, turning and button input and keeps atacando false; an
    /// active Berserker forces it back to 0.
    /// </summary>
    public float invuneravel = 0.0f;
    public float invunecooldown = 0.0f;
    /// <summary>
    /// Punch and special hits take 4 and ki blast hits take 1; once it drops below 0, FixedUpdate
    /// refills it from resistenciavalue and grants invunecooldown seconds of invulnerability.
    /// </summary>
    public int resistencia = 0;
    public int resistenciavalue = 0;
    public float recomporresisttimer = 0.0f;
    public float resistenciacooldown = 0.0f;

    public float speed = 0.0f;
    public float rotspeed = 0.0f;
    public float dashspeed = 0.0f;

    public GameObject target;
    public Transform targetray;
    public float raydist = 0.0f;

    /// <summary>
    /// While above 0 it blocks stick movement, turning and starting a combo or ki blast.
    /// </summary>
    public float inattacktimer = 0.0f;

    public float combotimer = 0.0f;
    public float combocooldown = 0.0f;
    public GameObject comboObj;

    public float dashtimer = 0.0f;
    public float dashcooldown = 0.0f;
    public GameObject dashObj;
    public GameObject dasheffectobj;

    public float afterPP = 0.0f;
    public float afterPPcooldown = 0.0f;

    public float kiblasttimer = 0.0f;
    public float kiblastcooldown = 0.0f;
    public GameObject kiblastObj;

    public float especialtimer = 0.0f;
    public float especialcooldown = 0.0f;
    public GameObject especialObj;
    public GameObject[] especialObjAnim;

    public float movetoback = 0.0f;
    /// <summary>
    /// Index 0 is the knockback time after a punch or ki blast hit, index 1 after a special hit.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce = 0.0f;

    public float rodaraocolidirTime = 0.0f;
    public float rodaraocolidirCooldown = 0.0f;

    public float atacipationactiontime = 0.0f;
    public float[] atacipationactioncooldown;

    public int wait = 0;

    public float scapetimer = 0.0f;
    public float scapecooldown = 0.0f;

    public float jumpbacktimer = 0.0f;
    public float jumpbackcooldown = 0.0f;

    public float slide = 0.0f;
    public float slidecooldown = 0.0f;

    /// <summary>
    /// While positive it holds invuneravel at 0, and OnTriggerEnter ignores punch and ki blast
    /// hits.
    /// </summary>
    public float Berserker = 0.0f;
    public float Berserkercooldown = 0.0f;

    public bool destroyed = false;
    public GameObject destroyedObj;

    public float dist = 0.0f;
    public float distMax = 0.0f;
    public float distMin = 0.0f;

    /// <summary>
    /// pressed means the ki blast button is held and stops stick movement; pressed1 means Dash is
    /// held.
    /// </summary>
    public bool pressed = false;
    public bool pressed1 = false;

    public int randomattack = 0;

    public LayerMask layermask;

    /// <summary>
    /// A 5 degree turn about world up; the dash sweep applies it ten times, so its eleven rays span
    /// 50 degrees.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

    public Vector3 InitialRotaion;

    public Vector3 poss;
    public Vector3 pointtomove;
    public float disttopoint;
    public float rot = 0.0f;
    public Vector3 posplayer;
    public float newdist = 0.0f;
    public Vector3 movement;

    public GameObject groundeffect;

    public GameObject[] punchseffects;

    public GameObject speedbody;

    public bool pressionaranalogico = false;

    public float releasetimer = 0.0f;
    public int release = 0;
    public GameObject slideeefect;

    public float dashantecipationtimer = 0.0f;
    public int dashantecipation = 0;
    public GameObject dashantecipationeffect;

    public GameObject morteControll;

    public ExSpeedLines exCanvas;
    public GameObject[] activeObjects;

    /// <summary>
    /// Nonzero for about 0.05 s after a hit lands, which stops one contact from counting twice.
    /// </summary>
    public int hits = 0;
    // Use this for initialization
    IEnumerator Start()
    {
        // Each Find must succeed, or the .gameObject or .transform access that follows throws;
        // every effect is looked up under the object tagged Player.
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();

        activeObjects[0].active = false;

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
        // Slots 0 and 2 share PunchR and slots 1 and 3 share PunchL, so the four combo punches
        // alternate right and left, and switching off slots 0 and 1 hides all four.
        punchseffects[0] = Player.transform.Find("PunchsKaio/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("PunchsKaio/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("PunchsKaio/PunchR").gameObject;

        punchseffects[3] = Player.transform.Find("PunchsKaio/PunchL").gameObject;

        punchseffects[0].active = false;
        punchseffects[1].active = false;

        resistencia = resistenciavalue;

        destroyedObj.active = false;

        dasheffectobj.active = false;

        slideeefect.active = false;

        dashantecipationeffect.active = false;

        // Start runs as a coroutine, so input stays locked for two seconds after spawning.
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

    void FixedUpdate()
    {
        // Slots 8 and 9 both get movetoback, and slot 7 gets the stick magnitude already scaled by
        // speed and deltaTime.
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

        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);
        myTransform = transform;

        // Pins the body to a fixed height and zeroes the x and z quaternion parts so that mostly
        // yaw survives.
        transform.position = myTransform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);

        Quaternion rotationNoZ = transform.rotation;
        rotationNoZ.z = 0;
        transform.rotation = rotationNoZ;

        Quaternion rotationNoX = transform.rotation;
        rotationNoX.x = 0;
        transform.rotation = rotationNoX;

        Vector3 a = targetray.forward;
        RaycastHit hit = new RaycastHit();
        float h = CrossPlatformInputManager.GetAxis("Horizontal");
        float v = CrossPlatformInputManager.GetAxis("Vertical");
        // In FixedUpdate, Time.deltaTime is the fixed step; LookRotation later uses only the
        // direction of this vector.
        movement = new Vector3(h * Time.deltaTime * speed, 0f, v * Time.deltaTime * speed);

        clossestenemy clostenemy = GetComponent<clossestenemy>();



        // Worked case: energy drops to 40 with charge off, then after 3 s it gains 7.5 per second
        // and reaches 100 after 8 more seconds.
        if (!(charge) && !(energia >= 100))
        {
            delaytocharge -= Time.deltaTime;
            if (delaytocharge < 0)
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
        if (energia < 0)
        {
            energia = 0;
            pressed1 = false;
        }

        // Past this point the body is pushed backwards every step until MenosVida removes it one
        // second later.
        if (vida <= 0)
        {
            StartCoroutine(MenosVida());
            destroyed = true;
        }

        if (vida >= 6)
        {
            vida = 6;
        }

        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }


        if (!(destroyed) )
        {

            dist = Vector3.Distance(myTransform.position, Player.position);


            // With resistenciavalue 8: two punch hits leave 0, which is not yet below 0; a third
            // makes -4 and triggers the refill plus invulnerability.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            // Every countdown here works the same way: decrement while positive, then clamp the
            // overshoot to exactly 0, so each clamp branch runs only on the step its timer crosses
            // zero.
            if (!(recomporresisttimer <= 0))
            {
                recomporresisttimer -= Time.deltaTime;
            }

            if (recomporresisttimer < 0)
            {
                recomporresisttimer = 0;
            }


            if (!(invuneravel <= 0))
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }


            if (invuneravel < 0)
            {
                invuneravel = 0;
            }

            // This post-punch drift runs even without control, at a third of walking speed.
            if (!(afterPP <= 0))
            {
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }

            if (afterPP < 0)
            {
                afterPP = 0;
            }


            if (control)
            {

                if (!(inattacktimer <= 0))
                {
                    inattacktimer -= Time.deltaTime;
                }

                if (inattacktimer < 0)
                {
                    inattacktimer = 0;
                }


                // The combo's forward drift and countdown pause while invulnerable, which
                // lengthens the combo lockout.
                if (invuneravel == 0 && !(combotimer <= 0))
                {
                    transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                    combotimer -= Time.deltaTime;
                }

                if (combotimer < 0)
                {
                    combotimer = 0;
                }


                // During a ki blast the body still turns with the stick, and clossestenemy is told
                // a special action is running.
                if (!(kiblasttimer <= 0))
                {

                    if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);

                    kiblasttimer -= Time.deltaTime;

                    clostenemy.especial = true;
                }

                // This one-time end step clears atacando and the clossestenemy flag.
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;

                    clostenemy.especial = false;
                }

                // The 0.3 s wind-up that a Dash press sets; the dash movement below waits for it
                // to reach 0.
                if (!(dashantecipationtimer <= 0))
                {
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = true;
                }

                if (dashantecipationtimer < 0)
                {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.active = false;
                }


                // Moving needs all three: Dash held, a running dashtimer, and a finished wind-up;
                // energy drains at gastoEnergy[2] per second and Berserker is refreshed every
                // step.
                if (invuneravel == 0 && pressed1 && !(dashtimer <= 0) && dashantecipationtimer == 0)
                {
                    energia -= Time.deltaTime * gastoEnergy[2];
                    Berserker = Berserkercooldown;
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);



                    int count = 0;

                    posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);

                    // Sweeps eleven rays from targetray, each turned a further 5 degrees; the
                    // first one that hits a layermask collider starts the power punch.
                    for (int l = 0; l < 11; l++)
                    {






                        Debug.DrawRay(targetray.position, a * raydist, Color.green);
                        // count makes sure only one AttackPunch starts per step even if several
                        // rays hit.
                        if (count == 0 && Physics.Raycast(targetray.position, a, out hit, raydist, layermask))
                        {
                            StartCoroutine("AttackPunch");
                            count = 1;
                        }

                        a = stepAngle * a;
                    }

                }

                if (pressed1 == false && especialtimer == 0)
                {
                    // A negative value is a sentinel: the dashtimer < 0 block below then does the
                    // cleanup and sets it back to 0. It waits while a special runs, which keeps
                    // its Berserker.
                    dashtimer = -0.1f;
                }



                // Because the sentinel is set on every step without Dash held outside a special,
                // this block also runs then and zeroes Berserker.
                if (dashtimer < 0)
                {

                    Berserker = 0;

                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;
                }

                if (!(especialtimer <= 0))
                {

                    // Turning is allowed only during the first second: especialcooldown 5 starts
                    // this at 4, and turning stops below 3.
                    if (!(especialtimer <= especialcooldown - 2))
                    {
                        if (movement != Vector3.zero)
                            transform.rotation = Quaternion.LookRotation(movement);

                    }




                    especialtimer -= Time.deltaTime;

                    clostenemy.especial = true;

                }

                // Ends the special: atacando and the clossestenemy flag are cleared.
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;

                    clostenemy.especial = false;
                }


                // Zeroing invuneravel each step lets the character keep acting while Berserker
                // lasts.
                if (!(Berserker <= 0))
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0)
                {
                    Berserker = 0;
                }





                // Backward movement at walking speed while this runs; nothing shown here sets it.
                if (!(jumpbacktimer <= 0))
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





        // Knockback runs outside the control and destroyed checks, so it finishes even during a
        // hit stun.
        if (!(movetoback <= 0))
        {
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        // The hit animation flags are cleared only when knockback ends.
        if (movetoback < 0)
        {
            movetoback = 0;
            GetComponent<CharacterAnimator>().hit = false;
            GetComponent<CharacterAnimator>().hit1 = false;
            GetComponent<CharacterAnimator>().hitImpact = false;
        }





        // The else belongs to the inner if; when the outer gate fails, pressionaranalogico keeps
        // its last value.
        if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0)
            if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
            {

                pressionaranalogico = true;
                release = 0;


                // Moves along the body's own forward, which the turning block at the end of this
                // method points along the stick.
                transform.Translate(Vector3.forward * speed * Time.deltaTime);




            }
            else
            {
                pressionaranalogico = false;
            }



        // release makes this fire once per stick release, arming a 0.5 s slide effect.
        if (release == 0 && pressionaranalogico == false)
        {
            releasetimer = 0.5F;
            release = 1;
        }


        // The slide countdown pauses while an attack is locking input.
        if (inattacktimer == 0 && !(releasetimer <= 0))
        {
            slideeefect.active = true;


            releasetimer -= Time.deltaTime;
        }

        if (releasetimer < 0)
        {
            slideeefect.active = false;
            releasetimer = 0;
        }



        // LookRotation of the world-space stick vector, so the facing follows the stick in world
        // axes.
        if (control && !destroyed)
        {
            if (invuneravel == 0 && inattacktimer == 0)
            {

                    if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);

            }





        }
    }




    void Update()
    {


        // Releases are handled before the gate below so they still register while invulnerable,
        // without control, or after destruction.
        if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
        {
            pressed = false;
        }

        if (CrossPlatformInputManager.GetButtonUp("Dash"))
        {
            // Sets the negative sentinel that FixedUpdate uses to end the dash and clear
            // Berserker.
            dashtimer = -0.1f;
            pressed1 = false;
        }

        if (!destroyed && invuneravel == 0)
        {


            if (control && invuneravel == 0)
            {

                // A press arms a 0.3 s wind-up before the dash moves.
                if (CrossPlatformInputManager.GetButtonDown("Dash"))
                {
                    pressed1 = true;
                    dashantecipationtimer = 0.3f;
                }

                // Holding Dash while dashtimer is 0 and energy remains restarts it at
                // dashcooldown; when energy runs out, FixedUpdate clears pressed1.
                if (dashtimer == 0 && !(energia <= 0))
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

                if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
                {
                    // GetButton is also true on the press frame, so holding Attack starts a new
                    // combo as soon as combotimer returns to 0.
                    if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                    {
                        StartCoroutine("Combo");
                    }
                }



                // Needs 20 energy to start; the gastoEnergy[1] cost is taken only when the blast
                // spawns.
                if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && !(energia < 20))
                {
                    if (CrossPlatformInputManager.GetButton("Kiblast"))
                    {
                        // Stops regeneration, which then waits through delaytocharge again.
                        charge = false;
                        pressed = true;
                        StartCoroutine("Kiblast");
                    }
                }

                if (dashtimer == 0 && especialtimer == 0 && !(energia < 50))
                {
                    if (CrossPlatformInputManager.GetButtonDown("Especial"))
                    {
                        charge = false;
                        StartCoroutine("Especial");
                    }
                }

                if (CrossPlatformInputManager.GetButtonDown("Pause"))
                {
                    // Debug.Break pauses the Editor player.
                    Debug.Break();
                }
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine so it can wait; the punch branch's one-second wait also delays the
    /// checks below and the hits reset.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Only the call that raised hits resets it, so the guard lasts about 0.05 s after the hit,
        // or about 1.05 s after a punch.
        int hitsBefore = hits;
        if (colliderTrigger.gameObject.tag == "DeadZone")
        {
            StartCoroutine("MenosVida");
        }

        if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
        {
            // The +2 can go past 6 until FixedUpdate clamps it.
            vida += 2;
        }

        if (invuneravel == 0)
        {

            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
            {
                control = false;
                combotimer = 0;
                // The ground effect check uses resistencia as it was before this hit's
                // subtraction.
                if (resistencia <= 0)
                    StartCoroutine("Groundeffect");

                vida -= 1;
                hits = hits + 1;

                GetComponent<CharacterAnimator>().hit1 = true;
                yield return new WaitForSeconds(1);
                control = true;
                // Resistance loss and knockback are applied only after the one-second stun.
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
            {

                if (resistencia <= 0)
                    StartCoroutine("Groundeffect");
                resistencia -= 1;
                vida -= 1;
                hits = hits + 1;

                GetComponent<CharacterAnimator>().hit = true;
                movetoback = movetobackcooldown[0];

            }

            // Unlike the other two hit types, this one applies during Berserker and scapetimer,
            // cancels every running action, and plays the ground effect while resistance is still
            // positive.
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
                    StartCoroutine("Groundeffect");
                }


                resistencia -= 4;
                vida -= 1;
                hits = hits + 1;

                GetComponent<CharacterAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }



        }
        bool tookHit = hits > hitsBefore;
        yield return new WaitForSeconds(0.05f);
        if (tookHit) hits = 0;
    }

    /// <summary>
    /// Locks input for combocooldown and runs four punches of about 0.2 s each, about 0.8 s in all,
    /// skipping any punch that finds the body destroyed or invulnerable.
    /// </summary>
    IEnumerator Combo()
    {


        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = 0;
        if (control && invuneravel == 0)
        {

            // The spawned attack object is parented to this body so it follows the combo's forward
            // drift.
            GameObject combo = (GameObject)Instantiate(comboObj, transform.position, target.transform.rotation);
            combo.transform.parent = this.transform;

        }
        for (int r = 0; r < 4; r++)
        {
            if (!destroyed && invuneravel == 0)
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

        // Shows the normal body again, then waits 0.5 s before clearing atacando.
        speedbody.active = true;

        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;

        wait = 0;
    }

    /// <summary>
    /// Spawns the combo object at the target point, then waits four 0.2 s steps and 0.5 s before
    /// clearing atacando; it sets no lockout timer.
    /// </summary>
    IEnumerator Punchs()
    {
        combotimer = 0;

        int randanim = 0;


        if (control && invuneravel == 0)
        {

            GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = this.transform;

        }



        for (int r = 0; r < 4; r++)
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
    /// The projectile spawns only after kiblastcooldown, about when FixedUpdate ends the ki blast
    /// timer, and energy is charged only if it spawns.
    /// </summary>
    IEnumerator Kiblast()
    {

        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;


        yield return new WaitForSeconds(kiblastcooldown);
        if (control && invuneravel == 0)
        {

            GameObject kiblast = (GameObject)Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[1];
        }

        randomattack = Random.Range(0, 4);

        wait = 0;
    }

    /// <summary>
    /// Sets Berserker so that punches and ki blasts are ignored while the special charges, then
    /// spawns it after 1.3 s and hides the charge effects 1.3 s later.
    /// </summary>
    IEnumerator Especial()
    {
        especialObjAnim[0].active = true;
        especialObjAnim[1].active = true;

        Berserker = Berserkercooldown;
        // The special's own timer and the input lock are one second shorter than especialcooldown.
        especialtimer = especialcooldown - 1;
        inattacktimer = especialcooldown - 1;

        yield return new WaitForSeconds(1.3f);
        if (control && invuneravel == 0)
        {
            exCanvas.ExActive();

            GameObject especial = (GameObject)Instantiate(especialObj, target.transform.position, target.transform.rotation);

            energia -= gastoEnergy[3];
        }

        yield return new WaitForSeconds(1.3f);

        especialObjAnim[0].active = false;
        especialObjAnim[1].active = false;

        randomattack = Random.Range(0, 4);

        wait = 0;
    }


    /// <summary>
    /// After a one-second delay, refreshes Berserker and starts both the dash and the input lock at
    /// dashcooldown.
    /// </summary>
    IEnumerator Dash()
    {

        yield return new WaitForSeconds(1);

        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;

    }

    /// <summary>
    /// Ends the dash at once by clearing pressed1 and dashtimer, which also lets FixedUpdate zero
    /// Berserker on the next step; afterPP then drifts the body forward.
    /// </summary>
    IEnumerator AttackPunch()
    {
        pressed1 = false;
        dashtimer = 0;

        GetComponent<CharacterAnimator>().powerPunch = true;

        if (control && invuneravel == 0)

            GameObject.Instantiate(dashObj, this.transform.position, target.transform.rotation);

        afterPP = afterPPcooldown;

        yield return new WaitForSeconds(0.5f);
        // The power punch flag stays on for 0.5 s so the animator can show it.
        GetComponent<CharacterAnimator>().powerPunch = false;
        atacipationactiontime = (0);
        atacando = false;

        wait = 0;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);
    }

    /// <summary>
    /// Removes the whole object one second after being started.
    /// </summary>
    IEnumerator MenosVida()
    {

        yield return new WaitForSeconds(1);
        Destroy(this.gameObject);

    }

    /// <summary>
    /// Spawns the ground effect where the body is one second later, not where it was hit.
    /// </summary>
    IEnumerator Groundeffect()
    {

        yield return new WaitForSeconds(1);
        GameObject.Instantiate(groundeffect, this.transform.position, this.transform.rotation);
    }
}
