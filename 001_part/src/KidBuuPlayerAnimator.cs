/*
 * Drives a player-controlled character each physics step: it reads stick and button input, moves
 * and turns the body, runs an energy pool that refills after a pause, and times dash, combo, ki
 * blast and special moves with countdown fields. Update turns button presses into those timers and
 * starts the attack coroutines. FixedUpdate counts the timers down, applies movement and the dash
 * ray sweep, and copies the timers into the CharacterAnimator on the same object. OnTriggerEnter
 * takes damage from enemy hit volumes, lowering life and a resistance value; when resistance drops
 * below zero it is refilled and a spell of invulnerability starts.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class KidBuuPlayerAnimator : MonoBehaviour
{

    public ExSpeedLines exCanvas;

     
    public bool control;
    public bool atacando;
    public int vida;
    public float energia;
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Energy costs by index: slot 1 is paid once per ki blast, slot 2 per second of dashing, and
    /// slot 3 once per special.
    /// </summary>
    public int[] gastoEnergy;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Invulnerability seconds left. While above zero, Update ignores input, FixedUpdate blocks
    /// walking, turning and the combo push, and OnTriggerEnter ignores every damage branch.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Current resistance. Hits subtract from it, and when it falls below zero FixedUpdate refills
    /// it from resistenciavalue and starts recomporresisttimer and invulnerability.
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
    /// <summary>
    /// Seconds of slow forward glide, at a third of speed, after a dash punch.
    /// </summary>
    public float afterPP;
    public float afterPPcooldown;
    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject kiblastObj;
    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;
    public GameObject especialObjAnim;
    public float movetoback;
    /// <summary>
    /// Knockback durations: slot 0 for punch and ki blast hits, slot 1 for special hits.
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
    /// While above zero, invulnerability is forced to 0 each step and punch and ki blast hits are
    /// ignored; dashing and the special load it.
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
    /// A 5 degree turn about the world up axis, applied to the ray direction between dash rays.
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
    /// Needs at least four slots; Start fills slots 2 and 3 with the same objects as 0 and 1.
    /// </summary>
    public GameObject[] punchseffects;

    public GameObject speedbody;
    /// <summary>
    /// pressionaranalogico is true while the stick is pushed; release and releasetimer turn each
    /// release of the stick into one 0.5 second slide effect.
    /// </summary>
    public bool pressionaranalogico;
    public float releasetimer;
    public int release;
    public GameObject slideeefect;

    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;

    public GameObject morteControll;
    public float clossestenemyTime;
    /// <summary>
    /// Hits taken in the current trigger window; a nonzero value blocks further damage until the
    /// OnTriggerEnter call that raised it clears it.
    /// </summary>
    public int hits;

    /// <summary>
    /// Runs as a coroutine: it looks up the scene objects by name, by tag and by child path under
    /// the Player-tagged object, hides the effect objects, fills resistance, then holds control off
    /// for two seconds before input is accepted.
    /// </summary>
    public IEnumerator Start()
    {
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
            speedbody = Player.transform.Find("BodyNormal").gameObject;
        // Punch slots 2 and 3 reuse the right and left effects of slots 0 and 1, so the four-hit
        // combo alternates right, left, right, left.
        punchseffects[0] = Player.transform.Find("PunchsBuu/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("PunchsBuu/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("PunchsBuu/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("PunchsBuu/PunchL").gameObject;
        punchseffects[0].active = false;
        punchseffects[1].active = false;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;
        control = false;

        yield return new WaitForSeconds(2);
        control = true;
    }

    /// <summary>
    /// Most timers here count down while positive and, once negative, are clamped to exactly 0 in
    /// the same step, so the == 0 checks elsewhere see a clean zero. For example, 0.01 left with a
    /// 0.02 step becomes -0.01 and then 0.
    /// </summary>
    public void FixedUpdate()
    {
        
        // Mirrors the timers into CharacterAnimator's timers array every step; slots 8 and 9 both
        // carry the knockback timer.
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
        
        // Life and energy are written to PlayerPrefs every physics step, so any reader of those
        // keys sees the values from the last step.
        PlayerPrefs.SetInt("Vida",vida);
        PlayerPrefs.SetFloat("Energia",energia);
        myTransform = transform;
        // Pins the height to a fixed value and zeroes the x and z parts of the rotation
        // quaternion, leaving only its y and w parts.
        myTransform.position = new Vector3(myTransform.position.x, -1.53f, myTransform.position.z);
        myTransform.rotation = new Quaternion(myTransform.rotation.x, myTransform.rotation.y, 0, myTransform.rotation.w);
        myTransform.rotation = new Quaternion(0, myTransform.rotation.y, myTransform.rotation.z, myTransform.rotation.w);

        Vector3 a = targetray.forward;
        RaycastHit b = new RaycastHit();
        float xy = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
        float zy = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
        // Stick input scaled by step time and speed; it sets the facing direction, and its
        // magnitude goes to the animator.
        movement =new Vector3(xy*Time.deltaTime*speed, 0, zy*Time.deltaTime*speed);
        clossestenemy targetenemy = GetComponent<clossestenemy>();

        // Regeneration: with energy under 100, a 3 second delay must run out before charging
        // starts, and charging adds 7.5 per second until energy passes 100. For example, from 40
        // it takes 3 s of waiting plus 60 / 7.5 = 8 s of charging.
        if (!charge)
        {
            if (energia < 100)
            {
                delaytocharge -= Time.deltaTime;
                if (delaytocharge < 0)
                {
                    charge = true;
                    delaytocharge = 3;
                }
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
        // Running dry below zero also drops the dash input.
        if (energia < 0)
        {
            energia = 0;
            pressed1 = false;
        }
        // While life is at or below zero, a new MenosVida coroutine is started on each step until
        // the object is destroyed a second later.
        if (vida <= 0)
        {
            StartCoroutine(MenosVida());
            destroyed = true;
        }
        // Caps life at 6, which also caps what LifeFruit can add.
        if (vida >= 6)
        {
            vida = 6;
        }
        // Once destroyed, control stays off and the body drifts backwards at the knockback force
        // until MenosVida removes it.
        if (destroyed)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if (!destroyed)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);

            //faz o player recuperar a resistencia
            //faz ele ficar invunerável por um tempo
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                // The recovery timer is only shown to the animator; the invulnerability window is
                // what actually blocks input and damage.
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
            //invulnerable
            if (invuneravel > 0)
            {
                // Invulnerability also clears the attacking flag on every step it runs.
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0)
            {
                invuneravel = 0;
            }

            // The glide after a dash punch runs even without control.
            if (afterPP > 0)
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

                //attack


                if (inattacktimer > 0)
                {
                    inattacktimer -= Time.deltaTime;
                }
                if (inattacktimer < 0)
                {
                    inattacktimer = 0;
                }

                // The combo pushes forward at a third of speed, but its timer only counts down
                // while not invulnerable, so an interrupted combo resumes afterwards.
                if (invuneravel == 0 && combotimer > 0)
                {

                    transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);

                    combotimer -= Time.deltaTime;
                }
                if (combotimer < 0)
                {
                    combotimer = 0;
                }

                //kiblast
                if (kiblasttimer > 0)
                {
                    // During a ki blast the stick still turns the character, and the especial flag
                    // on clossestenemy is held on until the timer ends.
                    if (movement != Vector3.zero)
                    {
                        transform.rotation = Quaternion.LookRotation(movement);
                    }

                    kiblasttimer -= Time.deltaTime;
                    targetenemy.especial = true;
                }
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                    targetenemy.especial = false;
                }
                //dash
                if (dashantecipationtimer > 0)
                {
                    // The 0.3 second wind-up set by Update shows its effect and must reach 0
                    // before the dash moves.
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = true;
                }
                if (dashantecipationtimer < 0)
                {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.active = false;
                }
               

                int stop;
                // Dash step: it needs the button held, a running dash timer and a finished
                // wind-up. It drains gastoEnergy[2] per second, keeps Berserker full and sweeps 11
                // rays from targetray, turning 5 degrees after each, so they cover 0 to 50 degrees
                // from its forward. The first ray that hits the layer mask starts AttackPunch, and
                // stop keeps the later rays in the same step from starting another.
                if (invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0)
                {
                    energia -= Time.deltaTime*gastoEnergy[2];
                    Berserker = Berserkercooldown;
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    stop = 0;
                    posplayer = Player.position;

                    newdist = Vector3.Distance(transform.position, posplayer);
                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, a * raydist,Color.green);

                        if (stop == 0)
                        {
                            if (Physics.Raycast(targetray.position, a, out b, raydist,layermask))
                            {
                                StartCoroutine(AttackPunch());
                                stop = 1;
                            }
                        }
                        a = stepAngle * a;
                    }
                }
                


                // Setting -0.1 lets the block below clear the dash effect and zero the timer in
                // this same step.
                // It waits while a special runs, which keeps its Berserker.
                if (!pressed1 && especialtimer == 0)
                {
                    dashtimer = -0.1f;
                
                }
                // Ending a dash clears Berserker, so punches and ki blasts can deal damage again.
                if (dashtimer < 0)
                {
                    Berserker = 0;
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;
                }

                //swirl
                if (especialtimer > 0)
                {
                    // Especial sets clossestenemyTime to 1, so the stick can steer the character
                    // only during the first second of the special.
                    if(clossestenemyTime<0)
                    {
                        clossestenemyTime=0;
                    }
                    if(clossestenemyTime>0)
                    {
                        clossestenemyTime-=Time.deltaTime;
                        if (movement != Vector3.zero)
                        {
                            transform.rotation = Quaternion.LookRotation(movement);
                        }
                    }
                    especialtimer -= Time.deltaTime;
                    targetenemy.especial = true;
                }
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                    targetenemy.especial = false;
                }

                 // Berserker forces invulnerability to 0 each step, which keeps input and movement
                 // open while dashing or in a special.
                 if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker < 0)
                {
                    Berserker = 0;
                }


                //jumpback
                if (jumpbacktimer > 0)
                {
                    // Moves the character backwards at normal speed while the timer runs.
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (jumpbacktimer < 0)
                {
                    jumpbacktimer = 0;
                }
            }
        }

        // Knockback runs even without control or after destruction; when it runs out, the
        // animator's hit flags are cleared.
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




        //control and move faster
        if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0)
        {


            // Walks along the current facing, not along the stick; the turn toward the stick
            // happens in the rotation block below.
            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0 ||
                UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0)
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
        // release goes to 0 on each stick press and back to 1 here, so each release starts a
        // single 0.5 s slide, which only counts down outside attacks.
        if (release == 0 && !pressionaranalogico)
        {
            releasetimer = 0.5f;
            release = 1;
        }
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
        //rotaciona de acordo com a direção
        if (control && !destroyed && invuneravel == 0 && inattacktimer == 0)
        {
            // Faces the stick direction when there is input; attacks and invulnerability freeze
            // the facing.
            if (movement != Vector3.zero)
            {
                transform.rotation = Quaternion.LookRotation(movement);
            }
        }
    }

    /// <summary>
    /// Turns button events into flags, timers and coroutines, which FixedUpdate then acts on in the
    /// following physics steps.
    /// </summary>
    public void Update()
    {
        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
        {
            pressed = false;
        }
        // Releasing Dash sets the timer to -0.1 so that FixedUpdate's negative-timer block ends
        // the dash and hides its effect.
        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash"))
        {
            dashtimer = -0.1f;
            pressed1 = false;
        }
       // Input is read only when not destroyed, not invulnerable and in control.
       if (!destroyed&&invuneravel==0)
        {
            if (control && invuneravel == 0)
            {
               

                //dash
                if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash"))
                {
                    
                    // Pressing Dash arms pressed1 and a 0.3 s wind-up; the dash timer itself is
                    // loaded below while the button stays held.
                    pressed1 = true;
                    dashantecipationtimer = 0.3f;
                }
                // With no dash running and energy above zero, holding Dash loads dashcooldown, and
                // a released button clears pressed1.
                if (dashtimer == 0 && !(energia <= 0))
                {
                    if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))
                    {
                        dashtimer = dashcooldown;
                   
                    }
                   else
                    {
                        pressed1 = false;
                    }
                }
                //ataque
                if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
                {
                    // A combo starts only when no dash, attack or combo timer is running; holding
                    // Attack starts the next one as soon as those timers are back at 0.
                    if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack"))
                    {
                        StartCoroutine(Combo());
                    }
                }



                //kiblast
                if (energia>=20)
                if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast"))
                {
                    // Ki blast needs at least 20 energy, though Kiblast takes its cost from
                    // gastoEnergy[1] only later. Clearing charge stops regeneration until the
                    // delay runs out again.
                    charge = false;
                    pressed = true;
                    StartCoroutine(Kiblast());
                }


                // The special needs at least 50 energy and a fresh press rather than a hold.
                if (energia>=50)
                //special
                if (dashtimer == 0 && especialtimer == 0 && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial"))
                {
                    charge = false;
                    StartCoroutine(Especial());

                }

                //pause
                if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause"))
                {
                    // Debug.Break pauses the editor and has no effect in a built player.
                    Debug.Break();
                    
                }
            }
        }
    }
    //used with hit triggers
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // One hit per window: each damage branch needs hits == 0 and raises it, and only the call
        // that raised it resets it, 0.05 s later (after the extra second the punch branch waits).
        // Invulnerability blocks all three damage types; Berserker and scapetimer block only
        // punches and ki blasts.
        int hitsBefore = hits;
        // DeadZone destroys the object after a second, even when invulnerable.
        if(colliderTrigger.gameObject.tag=="DeadZone")
        {
            StartCoroutine(MenosVida());
        }
        // LifeFruit adds 2 life, and FixedUpdate then caps it at 6.
        if(hits==0&&colliderTrigger.gameObject.name=="LifeFruit")
        {
            vida+=2;
        }
        if (invuneravel == 0) {

            // Punch hit: control is off for one second, and only after that wait does resistance
            // drop by 4 and knockback start. The ground effect depends on the resistance before
            // this hit.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
            {
                control = false;
                combotimer = 0;
                if(resistencia<=0)
                {
                    StartCoroutine(Groundeffect());
                }
                vida -= 1;
                hits += 1;
                GetComponent<CharacterAnimator>().hit1 = true;
                yield return new WaitForSeconds(1);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];

            }
            // Ki blast hit costs 1 resistance and 1 life, with knockback starting at once.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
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

            // Special hit cancels every running move and the dash input, costs 4 resistance and
            // uses knockback slot 1; here the ground effect fires when resistance is still above
            // 0.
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
                StartCoroutine(Groundeffect());

                resistencia -= 4;
                vida -= 1;
                hits += 1;
                GetComponent<CharacterAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }

        }
            //manter apenas um hit de cada tipo de acerto
            bool tookHit = hits > hitsBefore;
            // hits stays raised during this wait, so other triggers entered in the next 0.05 s
            // deal no damage.
            yield return new WaitForSeconds(0.05f);
            // Only the trigger that scored the hit resets it.
            if (tookHit) hits = 0;
        


    }
    //custom method (not unity method!)
    public IEnumerator Combo()
    {
        // combotimer drives the forward push in FixedUpdate, and inattacktimer blocks walking,
        // turning and new attacks for the same length.
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = 0;

        if (control && invuneravel == 0)
        {
            // The combo object is parented so it follows the character.
            GameObject combo = Instantiate(comboObj, transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }
        // Four punches, each appearing 0.1 s after the previous one hides and staying visible for
        // 0.1 s, about 0.8 s in all; a punch is skipped once destroyed or invulnerable.
        for (int i = 0; i < 4; i++)
        {
            if (!destroyed && invuneravel == 0)
            {
                speedbody.active = false;
                //set attack

                //punch1
                if (i == 0)
                {
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[i].active = true;
                }
                //punch2
                if (i == 1)
                {
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[i].active = true;
                }
                //punch3
                if (i == 2)
                {
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[i].active = true;
                }
                //punch4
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
        // The body is shown again, and after 0.5 s more the attacking flag is cleared.
        speedbody.active = true;


        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;


    }


    //custom method (not unity method!)
    public IEnumerator Punchs()
    {
         // Zeroes the combo timer, spawns the combo object at target's position, then waits four
         // 0.2 s steps before the same ending as Combo.
         combotimer = 0;

        int randanim=0;
        if (control && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }
        for (int i = 0; i < 4; i++)
        {
            yield return new WaitForSeconds(0.2f);
            randanim = Random.Range(0, 4);
        }


        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;


    }
    public IEnumerator Kiblast()
    {

        // Locks attacks for kiblastcooldown. The projectile spawns and energy is paid only at the
        // end, and only if control is still held and not invulnerable.
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control && invuneravel == 0)
        {
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[1];
        }
        randomattack = Random.Range(0, 4);
        wait = 0;
    }
    public IEnumerator Especial()
    {
        // Opens the one second steering window and Berserker, and locks attacks for
        // especialcooldown. After one second, if still in control and not invulnerable, it shows
        // the speed-lines canvas, spawns the special and pays gastoEnergy[3].
        clossestenemyTime = 1;
        especialObjAnim.active = true;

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
        randomattack = Random.Range(0, 4);
        especialObjAnim.active = false;
        wait = 0;
    }
    public IEnumerator Dash()
    {
        // After one second, loads Berserker and the dash and attack timers.
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }
    public IEnumerator AttackPunch()
    {
        // Ends the dash input so the sweep stops, raises the animator's power punch flag for 0.5 s
        // and starts the post-punch glide.
        pressed1 = false;
        dashtimer = 0;
        GetComponent<CharacterAnimator>().powerPunch = true;
        if (control && invuneravel == 0)
        Instantiate(dashObj, transform.position, target.transform.rotation);
        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        GetComponent<CharacterAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;

        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);
    }

    public IEnumerator MenosVida()
    {
        // Destroys the whole game object after one second.
        yield return new WaitForSeconds(1);
        
        Destroy(gameObject);
    }
    public IEnumerator Groundeffect()
    {
        // Spawns the ground effect one second later, at wherever the character is by then.
        yield return new WaitForSeconds(1);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }
}
