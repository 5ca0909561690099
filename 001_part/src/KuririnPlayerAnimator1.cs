/*
 * Drives a computer-controlled fighter in Unity. Each FixedUpdate tick counts down a set of float
 * timers, and the timers that are still nonzero decide whether the fighter wanders, turns toward
 * the player, winds up an attack or runs one. The field randomattack (0 to 3) picks the attack:
 * once the player is at the right range the tick arms a windup, then starts Combo, Kiblast, Dash
 * or Especial, which after a delay loads the matching timer. The combo and dash timers make the
 * tick sweep raycasts and hand off to Punchs or AttackPunch, and these end by rolling a new
 * randomattack. OnTriggerEnter takes hits, lowering vida and resistencia and setting knockback.
 * When resistencia is used up the fighter staggers, becomes invulnerable for a while, then makes
 * an escape dash.
 */
using UnityEngine;
using System.Collections;

public class KuririnPlayerAnimator1 : MonoBehaviour
{

    public bool control;

    /// <summary>
    /// True while an attack is committed; the wandering branches run only while this is false, and
    /// the kiblast and especial timers clear it when they run out.
    /// </summary>
    public bool atacando;

    /// <summary>
    /// Health. FixedUpdate marks the fighter destroyed once this reaches zero or below.
    /// </summary>
    public int vida;

    public Transform Player;
    public Transform myTransform;

    public Animation anim;

    /// <summary>
    /// Invulnerability countdown in seconds. While above zero, attacks are suppressed, hit and fall
    /// animations get high layers, and OnTriggerEnter ignores damage.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;

    /// <summary>
    /// Stagger meter. Hits subtract from it, and FixedUpdate starts a stagger and refills it from
    /// resistenciavalue as soon as it drops below zero.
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

    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject kiblastObj;

    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;

    public float movetoback;
    /// <summary>
    /// Knockback durations picked by hit type: index 0 for punch and kiblast hits, index 1 for the
    /// especial hit, so at least two entries are needed.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;

    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;

    public float atacipationactiontime;
    /// <summary>
    /// Windup length for each attack kind, indexed by randomattack, so it needs four entries.
    /// </summary>
    public float[] atacipationactioncooldown;

    /// <summary>
    /// Set to 1 once a windup has been armed, so that staying in range doesn't restart it each
    /// tick; the attack coroutines and the idle check in FixedUpdate reset it to 0.
    /// </summary>
    public int wait;

    public float scapetimer;
    public float scapecooldown;

    public float jumpbacktimer;
    public float jumpbackcooldown;

    public float slide;
    public float slidecooldown;

    /// <summary>
    /// While above zero, FixedUpdate holds invuneravel at 0, and punch and kiblast hits are
    /// ignored; Dash and Especial load it.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;

    public bool destroyed;
    public GameObject destroyedObj;

    public float dist;
    public float distMax;
    public float distMin;
    /// <summary>
    /// Attack kind: 0 combo, 1 kiblast, 2 dash, 3 especial. Kinds 0 and 1 close in to distMin;
    /// kinds 2 and 3 attack from 15 to 20 units away.
    /// </summary>
    public int randomattack;

    public LayerMask layermask;

    /// <summary>
    /// Turn applied between consecutive rays of the 11-ray sweeps, so one sweep fans from
    /// targetray.forward out to 50 degrees to one side.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    public Vector3 InitialRotaion;

    public Vector3 poss;
    public Vector3 pointtomove;
    public float disttopoint;
    public float rot;

    public Vector3 posplayer;
    public float newdist;

    public GameObject[] punchseffects;

    public GameObject speedbody;

    public ExSpeedLines exCanvas;

    /// <summary>
    /// Find and FindGameObjectWithTag must each return an object, or the chained calls throw; the
    /// layer changes here set the resting animation layers that FixedUpdate switches back to.
    /// </summary>
    public virtual void Start()
    {
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();

        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        // Both bounds are ints, so this picks a whole-degree heading from 0 to 359.
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        // First wander target, up to 15 units from the player on x and z, at the player's height.
        pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));
        anim["dash_001"].layer = -1;
        anim["PowerPunch"].layer = 3;



    }

    public virtual void FixedUpdate()
    {

        // Raising hit, fall and dash clips to layers 9 and 10 lets them override the attack clips
        // during invulnerability; the block below puts them back.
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

        myTransform = transform;


        disttopoint = Vector3.Distance(myTransform.position, pointtomove);

        // Pins the fighter to a fixed ground height. Then it zeroes the raw x and z components of
        // the rotation quaternion (not Euler angles), leaving only the parts of a turn about the
        // vertical axis.
        float y = -1.53f;
        var position = transform.position;
		position.y = y;
		transform.position = position;
		float z = 0;
        var rotation = transform.rotation;
		rotation.z = z;
		transform.rotation = rotation;
		int x = 0;
        var rotation2 = transform.rotation;
		rotation2.x = x;
		transform.rotation = rotation2;
		
        Vector3 fwd = targetray.forward;
        RaycastHit hit = new RaycastHit();

        // MenosVida is called on every tick while vida stays at or below zero, not just once.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;

        }

        if (destroyed == true)
        {
            control = false;
            anim.CrossFade("HitImpact", 0.3f);
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);

        }

        // Once within 10 units of the wander point, a new one is picked inside a 50-unit sphere
        // around the world origin, not around the player.
        if (disttopoint < 10)
        {
            pointtomove = Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;
        }

        if (destroyed == false)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);

            // Example: with resistenciavalue 10, two punch hits leave 2 and a third leaves -2.
            // That starts a stagger of resistenciacooldown seconds, refills the meter to 10 and
            // grants invunecooldown seconds of invulnerability.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            if (recomporresisttimer > 0)
            {
                // The fall clip plays only while between 1 and 3 seconds of recovery remain.
                if (recomporresisttimer > 1 && recomporresisttimer < 3)
                    anim.CrossFade("caido_001", 0.3f);

                recomporresisttimer -= Time.deltaTime;

            }

            // Recovery has just ended, so the fighter turns to a random heading and starts an
            // escape dash toward a point 50 units ahead along that heading.
            if (recomporresisttimer < 0)
            {
                int z2 = Random.Range(0, 360);
                var eulerAngles = transform.eulerAngles;
				eulerAngles.y = z2;
				transform.eulerAngles = eulerAngles;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
            }

            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;

            }
            if (invuneravel < 0)
                invuneravel = 0;

            // During the final second of invulnerability the get-up clip plays.
            if (invuneravel > 0 && invuneravel < 1)
                anim.CrossFade("levantar", 0.3f);

            if (control == true)
            {
                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0)
                    inattacktimer = 0;

                // Combo phase: the fighter charges forward while sweeping short (length 1) rays. A
                // hit starts Punchs, which sets combotimer to 0 right away and so ends this phase
                // on the next tick.
                if (invuneravel == 0 && combotimer > 0)
                {
                    
                    combotimer -= Time.deltaTime;

                    int FoundPlayer = 0;
                    posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);

                    // FoundPlayer is always 0 here, so the forward charge runs on every tick of
                    // the phase.
                    if (FoundPlayer == 0){
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                    anim.CrossFade("dash_001", 0.3f);
                    }

                    for (int i = 0; i < 11; i += 1)
                    {
                        Debug.DrawRay(targetray.position, fwd * 1, Color.yellow);

                        if (FoundPlayer == 0)
                        {
                            if (Physics.Raycast(targetray.position, fwd, out hit, 1, layermask.value))
                            {
                                anim.Stop("dash_001");

                                StartCoroutine(Punchs());

                                FoundPlayer = 1;

                            }
                            fwd = stepAngle * fwd;
                        }
                    }


                    // If no ray touched the player but the fighter is within 2 units, the -0.1
                    // sentinel makes the block below start the punches in this same tick.
                    if (FoundPlayer == 0 && newdist < 2)
                    {
                        combotimer = -0.1f;
                        FoundPlayer = 1;
                    }

                }

                // Also reached when the combo phase simply runs out of time, so the punches always
                // fire once per Combo.
                if (combotimer < 0)
                {
                    anim.Stop("dash_001");
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }


                if (kiblasttimer > 0)
                    kiblasttimer -= Time.deltaTime;
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;

                }


                // Dash phase: the same sweep as the combo, but the rays have length raydist and
                // the charge uses dashspeed. A hit starts AttackPunch, which clears dashtimer.
                if (invuneravel == 0 && dashtimer > 0)
                {
                    dasheffectobj.active = true;
                    dashtimer -= Time.deltaTime;

                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                    anim.CrossFade("dash_001", 0.3f);

                    int FoundPlayer = 0;
                    posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);

                    for (int i = 0; i < 11; i += 1)
                    {
                        Debug.DrawRay(targetray.position, fwd * raydist, Color.green);
                        if (FoundPlayer == 0)
                        {
                            if (Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask.value))
                            {
                                    anim.CrossFade("PowerPunch", 0.3f);

                                    StartCoroutine(AttackPunch());
                                    FoundPlayer = 1;
                            }
                        }
                        fwd = stepAngle * fwd;
                    }

                    if (FoundPlayer == 0 && newdist < 2)
                    {
                        dashtimer = -0.1f;
                        FoundPlayer = 1;
                    }

                }

                // A dash that ends without a ray hit still finishes with AttackPunch.
                if (dashtimer < 0)
                {
                    dasheffectobj.active = false;
                    wait = 0;

                    StartCoroutine(AttackPunch());

                    dashtimer = 0;
                }


                if (especialtimer > 0)
                    especialtimer -= Time.deltaTime;
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;

                }


                if (rodaraocolidirTime > 0)
                    rodaraocolidirTime -= Time.deltaTime;
                if (rodaraocolidirTime < 0)
                    rodaraocolidirTime = 0;


                // Berserker forces invulnerability off each tick, so a staggered fighter can't
                // stay protected while this runs.
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0)
                    Berserker = 0;

                // Escape dash: moves forward at dashspeed and turns gently toward poss at a rate
                // of one times deltaTime.
                if (scapetimer > 0)
                {
                    dasheffectobj.active = true;

                    anim.CrossFade("dash_001", 0.3f);

                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                    Quaternion targetRotation = Quaternion.LookRotation(poss - myTransform.position,
                       transform.up * Time.deltaTime);


                    transform.rotation = Quaternion.Slerp(myTransform.rotation,
                                    targetRotation, Time.deltaTime);

                    scapetimer -= Time.deltaTime;
                }

                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }

                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    anim.CrossFade("jumpBack", 0.3f);

                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);

                }

                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;

                // Slide speed is slide * 5 and falls as slide counts down. Example: slide 1 starts
                // at 5 units per second and reaches 0 after one second.
                if (slide > 0)
                {
                    if (combotimer == 0 || dashtimer == 0)
                    {
                        transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
                        slide -= Time.deltaTime;
                    }

                }

                if (slide < 0)
                {
                    slide = 0;
                    atacando = false;
                }

            }

            // Clears a leftover windup flag once no attack or windup is pending, so the next time
            // in range can arm a new windup.
            if (atacando == false && atacipationactiontime <= 0 && wait > 0)
            {
                atacipationactiontime = 0;
                wait = 0;
            }


            // Knockback: stops the dash clip and pushes the fighter backward at movetobackforce
            // until the countdown ends.
            if (movetoback > 0)
            {
                anim.Stop("dash_001");

                movetoback -= Time.deltaTime;

                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);

            }

            if (movetoback < 0)
                movetoback = 0;

            if (control == true)
            {
                // Melee kinds chase while farther than distMin, moving forward and turning toward
                // the wander point; the player-facing turn further down can also act in the same
                // tick.
                if (randomattack == 0 || randomattack == 1)
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);

                        anim.CrossFade("dash_001", 0.3f);

                        Quaternion targetRotation = Quaternion.LookRotation(pointtomove - myTransform.position,
                    transform.up * Time.deltaTime);


                        transform.rotation = Quaternion.Slerp(myTransform.rotation,
                                        targetRotation, rot * Time.deltaTime);

                    }


                if (randomattack == 2 || randomattack == 3)
                {
                    // Ranged kinds that are too close roll 0 to 2: escape dash, jump back, or a
                    // combo. The combo sets atacando, which blocks the rolls until it is cleared.
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                    {
                        int r = Random.Range(0, 3);
                        Debug.Log(r);

                        if (r == 0)
                            scapetimer = scapecooldown;
                        if (r == 1)
                            jumpbacktimer = jumpbackcooldown;
                        if (r == 2)
                        {
                            StartCoroutine(Combo());
                            atacando = true;
                        }
                    }

                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);

                        anim.CrossFade("dash_001", 0.3f);

                        Quaternion targetRotation = Quaternion.LookRotation(pointtomove - myTransform.position,
                    transform.up * Time.deltaTime);


                        transform.rotation = Quaternion.Slerp(myTransform.rotation,
                                        targetRotation, rot * Time.deltaTime);

                    }

                }

            }

            if (control == true)
            {
                if (invuneravel == 0 && scapetimer == 0)
                {
                    if (randomattack == 0 || randomattack == 1)
                    {
                        // Melee kinds arm their windup inside distMin; ranged kinds arm theirs
                        // only between 15 and 20 units.
                        if (dist < distMin && inattacktimer == 0)
                        {//ATACAR
                            if (wait == 0)
                            {
                                atacipationactiontime = atacipationactioncooldown[randomattack];
                                atacando = true;
                            }
                            wait = 1;
                        }
                    }

                    if (randomattack == 2 || randomattack == 3)
                    {
                        if (dist > 15 && dist < 20 && inattacktimer == 0)
                        {//ATACAR
                            if (wait == 0)
                            {
                                atacipationactiontime = atacipationactioncooldown[randomattack];
                                atacando = true;
                            }
                            wait = 1;
                        }
                    }

                    // The windup counts below zero in the block further down, and on the next tick
                    // this starts the coroutine for the current kind. Each kind starts only if its
                    // own timer is idle.
                    if (atacando == true && atacipationactiontime < 0)
                    {

                        if (randomattack == 0 && combotimer == 0)
                            StartCoroutine(Combo());
                        if (randomattack == 1 && kiblasttimer == 0)
                            StartCoroutine(Kiblast());
                        if (randomattack == 2 && dashtimer == 0)
                            StartCoroutine(Dash());
                        if (randomattack == 3 && especialtimer == 0)
                            StartCoroutine(Especial());

                        atacipationactiontime = 0;
                    }

                }


                // While winding up, the fighter plays dashStop and, through the block below, keeps
                // turning toward the player.
                if (atacipationactiontime > 0)
                {

                    anim.CrossFade("dashStop", 0.3f);


                    atacipationactiontime -= Time.deltaTime;
                }
            }
            if (control == true)
            {
                // Turn toward the player only when nothing else is steering. rodaraocolidirTime
                // keeps this turn off for a while after a Fire bounce.
                if (randomattack == 0 || randomattack == 1)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
                    {
                        Quaternion targetRotation = Quaternion.LookRotation(Player.position - myTransform.position,
                            transform.up * Time.deltaTime);


                        transform.rotation = Quaternion.Slerp(myTransform.rotation,
                                        targetRotation, rotspeed * Time.deltaTime);

                    }


                if (randomattack == 2 || randomattack == 3)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
                    {

                        Quaternion targetRotation = Quaternion.LookRotation(Player.position - myTransform.position,
                            transform.up * Time.deltaTime);


                        transform.rotation = Quaternion.Slerp(myTransform.rotation,
                                        targetRotation, rotspeed * Time.deltaTime);

                    }


                if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0)
                {

                    Quaternion targetRotation = Quaternion.LookRotation(Player.position - myTransform.position,
                            transform.up * Time.deltaTime);


                    transform.rotation = Quaternion.Slerp(myTransform.rotation,
                                    targetRotation, rotspeed * Time.deltaTime);

                }
            }

        }
    }
    /// <summary>
    /// Written as a coroutine, so the ImpulsePunch branch can wait one second before it restores
    /// control and applies its stagger and knockback.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        if (colliderTrigger.gameObject.tag == "DeadZone")
            Destroy(gameObject, 1);

        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {

            rodaraocolidirTime = rodaraocolidirCooldown;

            // FixedUpdate keeps the quaternion's x and z at zero, so the Euler call below works
            // out to a flat turn to a random yaw within 50 degrees either side of hitrot's yaw.
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);


            transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);

        }

        // hits lets at most one damage branch apply per trigger; after the punch branch resumes,
        // it is already 1.
        int hits = 0;

        if (invuneravel == 0)
        {

            // Punch hit: removes 1 vida at once and takes control away for one second. Then it
            // takes 4 from resistencia and starts knockback index 0.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
            {

                control = false;

                if (resistencia > 0)
                    anim.CrossFade("Hit_001", 0.3f);
                if (resistencia <= 0)
                    anim.CrossFade("caidopreaction", 0.3f);

                vida -= 1;
                hits += 1;

                yield return new WaitForSeconds(1);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];

            }

            // Kiblast hit: lighter, taking 1 resistencia and 1 vida with no loss of control.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
            {

                if (resistencia > 0)
                    anim.CrossFade("Hit", 0.3f);
                if (resistencia <= 0)
                    anim.CrossFade("caidopreaction", 0.3f);

                resistencia -= 1;
                vida -= 1;
                hits += 1;
                movetoback = movetobackcooldown[0];
            }

            // Especial hit ignores Berserker and the escape dash. It cancels every attack timer
            // and the escape, takes 4 resistencia and uses the longer knockback index 1.
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
            {
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;

                scapetimer = 0;

                dasheffectobj.active = false;

                Berserker = 0;

                if (resistencia > 0)
                    anim.CrossFade("HitImpact", 0.3f);

                resistencia -= 4;
                vida -= 1;
                hits += 1;
                movetoback = movetobackcooldown[1];
            }


        }
    }
    /// <summary>
    /// Waits a second, then loads combotimer; inattacktimer gets the same length, which keeps
    /// wandering and turning off meanwhile.
    /// </summary>
    public IEnumerator Combo()
    {

        yield return new WaitForSeconds(1);

        combotimer = combocooldown;

        inattacktimer = combotimer;


    }
    /// <summary>
    /// Clearing combotimer before the first yield runs inside the caller's StartCoroutine, so the
    /// combo charge stops on the same tick.
    /// </summary>
    public IEnumerator Punchs()
    {
        combotimer = 0;

        int randanim = 0;



        if (control == true && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }



        // Four alternating right and left punches at five times normal speed; each shows its own
        // punchseffects entry for 0.1 s, so that array needs four entries. The whole run takes
        // about 0.8 s.
        for (int s = 0; s < 4; s++)
        {

            speedbody.active = false;

            if (s == 0)
            {
                anim.Play("SocoR_001", PlayMode.StopSameLayer);
                anim["SocoR_001"].speed = 5;
                yield return new WaitForSeconds(0.1f);


                punchseffects[s].active = true;
            }

            if (s == 1)
            {
                anim.Play("SocoL_001", PlayMode.StopSameLayer);
                anim["SocoL_001"].speed = 5;
                yield return new WaitForSeconds(0.1f);


                punchseffects[s].active = true;

            }

            if (s == 2)
            {
                anim.Play("SocoR_001", PlayMode.StopSameLayer);
                anim["SocoR_001"].speed = 5;
                yield return new WaitForSeconds(0.1f);


                punchseffects[s].active = true;

            }

            if (s == 3)
            {
                anim.Play("SocoL_001", PlayMode.StopSameLayer);
                anim["SocoL_001"].speed = 5;
                yield return new WaitForSeconds(0.1f);

                punchseffects[s].active = true;

            }


            yield return new WaitForSeconds(0.1f);

            punchseffects[s].active = false;


            Debug.Log(randanim);

        }

        speedbody.active = true;

        // Range(0, 4) with ints yields 0 to 3, so the next attack can be any kind, including the
        // same one.
        randomattack = Random.Range(0, 4);

        yield return new WaitForSeconds(0.5f);

        atacando = false;
        wait = 0;

    }
    /// <summary>
    /// After a one-second delay, plays the cast clip and waits kiblastcooldown before spawning. It
    /// spawns nothing if the fighter lost control or became invulnerable in between.
    /// </summary>
    public IEnumerator Kiblast()
    {

        yield return new WaitForSeconds(1);

        anim.CrossFade("Kiblast", 0.3f);
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;

        yield return new WaitForSeconds(kiblastcooldown);

        if (control == true && invuneravel == 0)
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);



        randomattack = Random.Range(0, 4);
        wait = 0;
    }
    /// <summary>
    /// Unlike Kiblast, spawns the projectile right after the one-second delay. It also turns on
    /// Berserker and calls ExActive on the canvas before the cooldown wait.
    /// </summary>
    public IEnumerator Especial()
    {
        yield return new WaitForSeconds(1);

        Berserker = Berserkercooldown;
        anim.CrossFade("Kienzan", 0.3f);
        anim["Kienzan"].speed = 2;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;




        if (control == true && invuneravel == 0)
        {
            exCanvas.ExActive();

            Instantiate(especialObj, target.transform.position, target.transform.rotation);
        }

        yield return new WaitForSeconds(especialcooldown);

        randomattack = Random.Range(0, 4);

        wait = 0;
    }
    /// <summary>
    /// Turns on Berserker and loads the dash timer that FixedUpdate's dash phase then runs.
    /// </summary>
    public IEnumerator Dash()
    {
        yield return new WaitForSeconds(1);

        Berserker = Berserkercooldown;

        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }
    /// <summary>
    /// Clearing dashtimer first ends the dash phase. Half a second later the attack state is
    /// cleared and a new attack kind is rolled.
    /// </summary>
    public IEnumerator AttackPunch()
    {
        dashtimer = 0;

        anim.CrossFade("PowerPunch");
        anim["PowerPunch"].speed = 2;

        if (control == true && invuneravel == 0)
            Instantiate(dashObj, target.transform.position, target.transform.rotation);

        yield return new WaitForSeconds(0.5f);

        atacipationactiontime = 0;
        atacando = false;
        wait = 0;

        dasheffectobj.active = false;

        randomattack = Random.Range(0, 4);

    }
    /// <summary>
    /// Empty virtual hook, called on every tick while vida is at or below zero.
    /// </summary>
    public virtual void MenosVida()
    {
    }
    public virtual void Main()
    {
    }
}
