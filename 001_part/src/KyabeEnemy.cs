/*
 * Runs one arena enemy as a set of countdown fields: each physics step FixedUpdate lowers every
 * active timer by Time.deltaTime, clamps it back to exactly zero, and the zero or non-zero state
 * of those timers decides which movement, turning and attack branches run. `randomattack` (0 to 3)
 * picks the plan: 0 and 1 walk in until within distMin, while 2 and 3 wait for a 15 to 20 unit
 * band or back away. Arming sets `atacando` and a windup countdown, and when the windup drops
 * below zero the matching coroutine starts and sets further timers that FixedUpdate then consumes.
 * OnTriggerEnter applies hits by collider name, and the kill count is shared through the
 * PlayerPrefs key "InimigosMortos".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KyabeEnemy : MonoBehaviour
{
    /// <summary>
    /// Gates all voluntary movement and attacks; it is false for the first 2 seconds of Start,
    /// while destroyed, and for 1 second after an ImpulsePunch hit.
    /// </summary>
    public bool control;
    /// <summary>
    /// Set when an attack is armed and blocks walking; cleared by invulnerability, by expiring
    /// kiblast, especial or slide timers, and at the end of Punchs and AttackPunch.
    /// </summary>
    public bool atacando;
    /// <summary>
    /// At zero or below, FixedUpdate marks the enemy destroyed.
    /// </summary>
    public int vida;

    public Transform Player;

    public Transform myTransform;
    public Animation anim;

    /// <summary>
    /// Countdown in seconds; while above zero it blocks attacks and turning and raises the hit
    /// clips' layers. It is clamped to exactly 0 because many checks test `== 0`.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Stagger counter refilled from resistenciavalue; once it goes below zero a knockdown starts.
    /// Example: resistenciavalue 5 and two ImpulsePunch hits of 4 give -3, which triggers the
    /// knockdown on the next step.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    /// <summary>
    /// Knockdown countdown: the fall clip plays only while it is between 1 and 3, and when it
    /// passes below zero the enemy turns to a random heading and flees.
    /// </summary>
    public float recomporresisttimer;
    public float resistenciacooldown;

    //Acao
    public float speed;
    /// <summary>
    /// Slerp rate per second used when turning to face the player.
    /// </summary>
    public float rotspeed;
    /// <summary>
    /// Forward speed shared by the dash attack and the escape run.
    /// </summary>
    public float dashspeed;
    /// <summary>
    /// Its transform is the spawn point and rotation for every attack object instantiated below.
    /// </summary>
    public GameObject target;
    /// <summary>
    /// Origin of the raycast fans; its forward is the first ray direction.
    /// </summary>
    public Transform targetray;
    /// <summary>
    /// Ray length during the dash; the combo charge uses a fixed length of 1.
    /// </summary>
    public float raydist;

    /// <summary>
    /// While above zero it blocks walking, turning toward the player and arming a new attack.
    /// </summary>
    public float inattacktimer;
    /// <summary>
    /// Seconds spent charging at the player before punching; set to -0.1 to force the punches at
    /// once.
    /// </summary>
    public float combotimer;
    public float combocooldown;
    public GameObject comboObj;

    /// <summary>
    /// Dash charge countdown, handled like combotimer but faster and ending in AttackPunch.
    /// </summary>
    public float dashtimer;
    public float dashcooldown;
    public GameObject dashObj;
    public GameObject dasheffectobj;

    /// <summary>
    /// Only a lock here: when it crosses below zero it clears `atacando`.
    /// </summary>
    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject kiblastObj;

    /// <summary>
    /// Lock for the special; when it crosses below zero it clears `atacando`.
    /// </summary>
    public float especialtimer;
    public float especialcooldown;
    public GameObject especialObj;

    /// <summary>
    /// Pushback countdown; hits set it from movetobackcooldown, index 0 for light hits and 1 for
    /// ImpulseEspecial, so that array needs at least two entries.
    /// </summary>
    public float movetoback;
    public float[] movetobackcooldown;
    public float movetobackforce;

    /// <summary>
    /// Set after touching a "Fire" trigger; while above zero the enemy does not turn toward the
    /// player, so the random heading it was given holds.
    /// </summary>
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;

    /// <summary>
    /// Windup countdown that plays "dashStop"; when it drops below zero the chosen attack starts.
    /// Entries it is loaded from must be above zero to ever cross below zero.
    /// </summary>
    public float atacipationactiontime;
    /// <summary>
    /// Indexed by randomattack, so it needs at least four entries.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// 0 lets the next in-range step arm an attack; 1 stops re-arming on every step. It is reset
    /// when an attack sequence ends.
    /// </summary>
    public int wait;

    /// <summary>
    /// Lockout set by the attack coroutines; while above zero the walking and attack-arming
    /// sections skip.
    /// </summary>
    public float antecipationaction;
    public float antecipationactioncooldown;

    /// <summary>
    /// Escape countdown: the enemy dashes forward while turning toward `poss`.
    /// </summary>
    public float scapetimer;
    public float scapecooldown;
    /// <summary>
    /// Backing-off countdown, cancelled once the enemy leaves the ±25 square in x or z.
    /// </summary>
    public float jumpbacktimer;
    public float jumpbackcooldown;

    /// <summary>
    /// Serves as both countdown and speed factor: it moves the enemy at slide × 5 units per second
    /// while counting down.
    /// </summary>
    public float slide;
    public float slidecooldown;

    /// <summary>
    /// While above zero, invuneravel is forced to 0 and the stun, punch and kiblast hits are
    /// ignored.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;

    /// <summary>
    /// Once set it is never cleared here; the enemy keeps drifting back until a DeadZone trigger
    /// removes it.
    /// </summary>
    public bool destroyed;
    public GameObject destroyedObj;

    /// <summary>
    /// Distance to the player, refreshed each step while not destroyed, and compared against
    /// distMin and distMax.
    /// </summary>
    public float dist;
    public float distMax;
    public float distMin;

    /// <summary>
    /// Current plan 0 to 3; 0 Combo, 1 Kiblast, 2 Dash, 3 Especial.
    /// </summary>
    public int randomattack;

    public LayerMask layermask;
    /// <summary>
    /// Each ray of a fan turns the previous direction by 5° about up, so 11 rays sweep 0° to 50° to
    /// one side.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5f,Vector3.up);

    public Vector3 InitialRotaion;
    /// <summary>
    /// Escape goal, 50 units ahead of the random heading chosen after a knockdown.
    /// </summary>
    public Vector3 poss;

    /// <summary>
    /// Wander goal the walking branches steer toward.
    /// </summary>
    public Vector3 pointtomove;
    public float disttopoint;
    /// <summary>
    /// Slerp rate per second toward pointtomove.
    /// </summary>
    public float rot;

    /// <summary>
    /// Last known player position, kept so the charge distance still works if Player is null.
    /// </summary>
    public Vector3 posplayer;
    public float newdist;

    /// <summary>
    /// Indexed 0 to 3 by Punchs, so it needs at least four entries.
    /// </summary>
    public GameObject[] punchseffects;
    public GameObject speedbody;

    /// <summary>
    /// Mirrors the shared PlayerPrefs count so a trigger can add one to the latest total.
    /// </summary>
    public int inimigosmortos;

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, which allows the 2 second delay before
    /// control is given. It finds the player by tag, picks a random yaw, fills resistencia, hides
    /// the effect objects, chooses a first attack and a wander point near the player.
    /// </summary>
    public virtual IEnumerator Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;

        resistencia = resistenciavalue;

        destroyedObj.active = false;
        dasheffectobj.active = false;
        
        randomattack = Random.Range(0, 4);

        // x and z are each drawn within ±15 of the player; for a player at (0, -1.53, 0) the point
        // lies in the square from -15 to 15.
        pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15),Player.position.y,Random.Range(Player.position.z - 15, Player.position.z + 15));

        // A layer of -1 puts the run clip below every other clip, and PowerPunch on layer 3
        // overrides it.
        anim["dash_001"].layer = -1;
        anim["PowerPunch"].layer = 3;
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }

    public virtual void FixedUpdate()
    {
        // Reading every step keeps the local count in step with writes made by other enemies.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

        // While invulnerable, the knockdown and hit clips sit on high layers so they override the
        // run and punch clips. At zero or below the layers return to their defaults.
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

        // Cached so the Slerp calls below start from the current rotation.
        myTransform = transform;
        disttopoint = Vector3.Distance(myTransform.position,pointtomove);


        //PARADO PARA FORA DO CHAO, olhando para frente
        transform.position = new Vector3(transform.position.x,-1.53f,transform.position.z);
        // Zeroing the x and z components leaves only the yaw parts of the rotation, so together
        // with the fixed height the enemy stays upright on a flat plane.
        Quaternion rotationZ = transform.rotation;
        rotationZ.z = 0;
        transform.rotation = rotationZ;
        Quaternion rotationX = transform.rotation;
        rotationX.x = 0;
        transform.rotation = rotationX;

        // One direction shared by both ray fans in this step; each fan rotates it in place.
        Vector3 forward = targetray.forward;
        RaycastHit hit = new RaycastHit();

        // This runs on every step while vida is at or below zero, not only once.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }

        // A destroyed enemy loses control, plays the impact clip, shows destroyedObj and slides
        // backward at movetobackforce.
        if (destroyed)
        {
            control = false;
            anim.CrossFade("HitImpact", 0.3f);
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        // The new point is within 50 units of the world origin, not of the player, with its height
        // set to the player's so the look rotation stays level.
        if (disttopoint < 10)
        {
            pointtomove = Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;
        }


        if (!destroyed)
        {
            if (Player != null)
                dist = Vector3.Distance(myTransform.position, Player.position);

            // Knockdown start: refill resistencia, start the fall countdown and make the enemy
            // invulnerable for invunecooldown.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            if (recomporresisttimer > 0)
            {
                // Example: with resistenciacooldown 4 the fall clip plays from 3 seconds left down
                // to 1.
                if (recomporresisttimer > 1 && recomporresisttimer < 3)
                    anim.CrossFade("caido_001", 0.3f);
                recomporresisttimer -= Time.deltaTime;
            }

            // Setting the timer back to 0 makes this escape start happen only once per knockdown.
            if (recomporresisttimer < 0)
            {
                int rot = Random.Range(0, 360);
                Vector3 npcPosition = transform.eulerAngles;
                npcPosition.y = rot;
                transform.eulerAngles = npcPosition;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
            }

            // Invulnerability cancels any armed attack on every step.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            // Clamped to 0 because the checks below test for exactly zero.
            if (invuneravel < 0)
                invuneravel = 0;

            // The last second of invulnerability plays the stand-up clip.
            if (invuneravel > 0 && invuneravel < 1)
                anim.CrossFade("levantar", 0.3f);

            if (control)
            {
                if (antecipationaction > 0)
                    antecipationaction -= Time.deltaTime;
                if (antecipationaction < 0)
                    antecipationaction = 0;

                if(inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;

                if(inattacktimer < 0)
                    inattacktimer = 0;

                // Combo charge: move forward and cast a fan of 11 one-unit rays; the first hit
                // starts Punchs, and that flag stops any later ray in the same step from starting
                // it again.
                if (invuneravel == 0 && combotimer > 0)
                {
                    combotimer -= Time.deltaTime;
                    int ataquecombo = 0;

                    if(Player != null)
                        posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);

                    if (ataquecombo == 0)
                    {
                        transform.Translate(Vector3.forward * Time.deltaTime * speed);
                        anim.CrossFade("dash_001", 0.3f);
                    }

                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, forward * 1, Color.yellow);

                        if (ataquecombo == 0)
                        {
                            if (Physics.Raycast(targetray.position, forward, out hit, 1, layermask))
                            {
                                anim.Stop("dash_001");
                                StartCoroutine(Punchs());
                                ataquecombo = 1;
                            }
                            forward = stepAngle * forward;
                        }
                    }

                    // With no ray hit but the player under 2 units away, -0.1 makes the block
                    // below start the punches in this same step.
                    if (ataquecombo == 0)
                    {
                        if(newdist < 2)
                        {
                            combotimer = -0.1f;
                            ataquecombo = 1;
                        }
                    }

                }

                // Reached when the charge runs out or is forced; a ray hit already ran Punchs,
                // which sets combotimer to 0, so this does not start a second volley.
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
                
                // Dash charge: faster than the combo, with rays of length raydist; a hit starts
                // AttackPunch, which sets dashtimer to 0 and ends the dash that step.
                if (invuneravel == 0 && dashtimer > 0)
                {
                    dasheffectobj.active = true;
                    dashtimer -= Time.deltaTime;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    anim.CrossFade("dash_001", 0.3f);

                    int ataqueDash = 0;

                    if (Player != null)
                        posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);

                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, forward * raydist, Color.green);

                        if (ataqueDash == 0)
                        {
                            if (Physics.Raycast(targetray.position, forward, out hit, raydist, layermask))
                            {
                                anim.CrossFade("PowerPunch", 0.3f);
                                StartCoroutine(AttackPunch());
                                ataqueDash = 1;
                            }
                        }
                        forward = stepAngle * forward;
                    }

                    // Under 2 units with no ray hit, -0.1 sends control to the end-of-dash block
                    // below.
                    if (ataqueDash == 0)
                    {
                        if (newdist < 2)
                        {
                            dashtimer = -0.1f;
                            ataqueDash = 1;
                        }
                    }
                }

                // Dash end without a ray hit still throws the power punch.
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
                
                // Counts down the turn lock set by a Fire trigger.
                if(rodaraocolidirTime > 0)
                {
                    rodaraocolidirTime -= Time.deltaTime;
                }

                if(rodaraocolidirTime < 0)
                    rodaraocolidirTime = 0;

                //Berserker
                if (Berserker > 0)
                {
                    // Zeroing invulnerability every step keeps a knockdown from pausing the attack
                    // while Berserker lasts.
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0)
                    Berserker = 0;


                //Fugir
                if(scapetimer > 0)
                {
                    // Escape run: full dash speed while turning toward `poss` at a slow rate of
                    // Time.deltaTime.
                    dasheffectobj.active = true;
                    anim.CrossFade("dash_001", 0.3f);
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    Quaternion targetRotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime);
                    scapetimer -= Time.deltaTime;
                }

                if(scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }

                //FugirCantoDaArena
                if(jumpbacktimer > 0)
                {
                    // Example: at x = 26 the timer is zeroed, so backing off stops at the ±25 edge
                    // before the move below runs.
                    if (transform.position.x > 25)
                        jumpbacktimer = 0;
                    if (transform.position.z > 25)
                        jumpbacktimer = 0;
                    if (transform.position.x < -25)
                        jumpbacktimer = 0;
                    if (transform.position.z < -25)
                        jumpbacktimer = 0;
                }


                // Backs away at walking speed with the jumpBack clip.
                if(jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    anim.CrossFade("jumpBack", 0.3f);
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;

                //Deslizar
                if(slide > 0)
                {
                    // Example: slide 2 starts at 10 units per second and slows as the value counts
                    // down.
                    if(combotimer == 0 || dashtimer == 0)
                    {
                        transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
                        slide -= Time.deltaTime;
                    }

                }
                
                // End of the slide also ends the attack.
                if(slide < 0)
                {
                    slide = 0;
                    atacando = false;
                }
            }

            // Runs even without control: once not attacking and the windup is over, wait is
            // cleared so a new attack can arm.
            if (!atacando && atacipationactiontime <= 0 && wait > 0)
            {
                atacipationactiontime = 0;
                wait = 0;
            }

            // Pushback runs outside the control check, so it still moves the enemy during the
            // ImpulsePunch stun.
            if (movetoback > 0)
            {
                anim.Stop("dash_001");
                movetoback -= Time.deltaTime;

                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }

            if (movetoback < 0)
                movetoback = 0;

            // Walking and close-range choices; antecipationaction must be exactly 0 for this to
            // run.
            if(control && antecipationaction == 0)
            {
                if(randomattack == 0 || randomattack == 1)
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
                    {
                        //Vai em direcao ao forward andando
                    transform.Translate(Vector3.forward * speed * Time.deltaTime);
                    anim.CrossFade("dash_001", 0.3f);
                    Quaternion targetRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rot * Time.deltaTime);
                    }

                    //Vai em direcao fugindo
                    if (randomattack == 2 || randomattack == 3)
                    {
                        // For plans 2 and 3 a player inside distMin triggers one of three
                        // reactions; Random.Range(0, 3) on ints yields 0, 1 or 2: escape, back off
                        // or Combo.
                        if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                        {
                            int randommove = Random.Range(0, 3);
                            Debug.Log(randommove);

                            if (randommove == 0)
                                scapetimer = scapecooldown;
                            if (randommove == 1)
                                jumpbacktimer = jumpbackcooldown;
                            if (randommove == 2)
                            {
                                StartCoroutine(Combo());
                                atacando = true;
                            }
                        }


                        // Outside distMin plans 2 and 3 walk toward the wander point like 0 and 1.
                        if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                        {
                            transform.Translate(Vector3.forward * speed * Time.deltaTime);
                            anim.CrossFade("dash_001", 0.3f);
                            Quaternion targetRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rot * Time.deltaTime);
                        }


                    }
            }
            

            // Arms attacks by distance and, once the windup passes below zero, starts the
            // coroutine for the current plan.
            if (control && antecipationaction == 0)
            {
                if (invuneravel == 0 && scapetimer == 0)
                {
                    //Ataques 0 e 1 ficam de forma normal
                    if (randomattack == 0 || randomattack == 1)
                        if (dist < distMin && inattacktimer == 0)
                        {
                            // Only the first in-range step loads the windup; wait = 1 stops it
                            // being reloaded every step.
                            if (wait == 0)
                            {
                                atacipationactiontime = atacipationactioncooldown[randomattack];
                                atacando = true;
                            }
                            wait = 1;
                        }

                    //Ataques 2 e 3 ficam ao longe
                    if (randomattack == 2 || randomattack == 3)
                        if (dist > 15 && dist < 20 && inattacktimer == 0)
                        {
                            if (wait == 0)
                            {
                                atacipationactiontime = atacipationactioncooldown[randomattack];
                                atacando = true;
                            }
                            wait = 1;
                        }

                    // Each coroutine starts only if its own timer is idle; the windup is zeroed
                    // either way. Example: a windup of 0.5 gives about half a second of dashStop,
                    // then Kiblast for plan 1.
                    if (atacando && atacipationactiontime < 0)
                    {
                        if (randomattack == 0 && combotimer == 0)
                        {
                            StartCoroutine(Combo());

                        }
                        if (randomattack == 1 && kiblasttimer == 0)
                        {

                            StartCoroutine(Kiblast());

                        }
                        if (randomattack == 2 && dashtimer == 0)
                        {

                            StartCoroutine(Dash());

                        }
                        if (randomattack == 3 && especialtimer == 0)
                        {

                            StartCoroutine(Especial());
                        }
                        atacipationactiontime = 0;
                    }
                }


                // Decrements after the check above, so the attack starts on the step after the
                // windup turns negative.
                if (atacipationactiontime > 0)
                {

                    anim.CrossFade("dashStop", 0.3f);
                    atacipationactiontime -= Time.deltaTime;
                }
            }

            // Faces the player only when no lock timer runs: plans 0 and 1 within distMax, plans 2
            // and 3 within 20 units.
            if (control)
            {
                //Ataques 0 e 1 ficam de forma normal
                if (randomattack == 0 || randomattack == 1)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
                    {
                        Quaternion targetRotation = new Quaternion();
                        if (Player != null)
                            targetRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
                    }

                if (randomattack == 2 || randomattack == 3)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
                    {
                        Quaternion targetRotation = new Quaternion();
                        if (Player != null)
                            targetRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
                    }


                // During a windup without the attack flag the enemy still turns toward the player.
                if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0)
                {
                    Quaternion targetRotation = new Quaternion();
                    if (Player != null)
                        targetRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
                }
            }
        }
    }
    

    /// <summary>
    /// Unity runs an IEnumerator trigger handler as a coroutine, which lets the ImpulsePunch branch
    /// pause. `hits` starts at 0 for each contact, so after one damaging branch sets it the later
    /// ones skip.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        int hits = 0;
        // Adds one to the shared kill total and removes the enemy after 1 second; hits = 1 stops
        // any damage branch for this contact.
        if (colliderTrigger.gameObject.tag == "DeadZone")
            if(hits < 1)
            {
                hits = 1;
                inimigosmortos += 1;
                PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
                Destroy(gameObject, 1.0f);
            }


        if (rodaraocolidirTime == 0)
        {
            // Example: if hitrot faces yaw 90 the new yaw is picked between 40 and 140, and the
            // turn lock keeps it from snapping back.
            if (colliderTrigger.tag == "Fire")
            {
                rodaraocolidirTime = rodaraocolidirCooldown;
                Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
                transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
            }
        }

        // Stun hit: lowers resistencia by 1 without touching vida and pushes back for half the
        // light-hit time.
        if (Berserker == 0 && scapetimer == 0 &&  hits == 0)
            if (colliderTrigger.gameObject.name == "KiBlastStun")
            {
                // At zero or below only the pre-fall clip plays; the knockdown itself starts in
                // FixedUpdate once resistencia is below zero.
                if (resistencia > 0)
                    anim.CrossFade("Hit", 0.3f);
                if (resistencia <= 0)
                    anim.CrossFade("caidopreaction", 0.3f);
                resistencia -= 1;
                hits = 1;
                movetoback = movetobackcooldown[0] / 2;
            }

        if (invuneravel == 0)
        {
            // vida drops at once, but resistencia and the pushback apply only after the 1 second
            // pause. Example: resistencia 3 plays Hit_001, then becomes -1 and the next step
            // starts a knockdown.
            if (Berserker == 0 && scapetimer == 0 &&  hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
            {
                control = false;
                if (resistencia > 0)
                    anim.CrossFade("Hit_001", 0.3f);
                if (resistencia <= 0)
                    anim.CrossFade("caidopreaction", 0.3f);
                vida -= 1;
                hits = 1;
                yield return new WaitForSeconds(1.0f);
                control = true;

                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }

            // Kiblast hit costs 1 resistencia and 1 vida with the light pushback.
            if (Berserker == 0 && scapetimer == 0 &&  hits == 0)
                if (colliderTrigger.gameObject.name == "ImpulseKiblast")
                {
                    if (resistencia > 0)
                        anim.CrossFade("Hit", 0.3f);
                    if (resistencia <= 0)
                        anim.CrossFade("caidopreaction", 0.3f);

                    resistencia -= 1;
                    vida -= 1;
                    hits = 1;
                    movetoback = movetobackcooldown[0];
                }

            // Not blocked by Berserker or escape: it cancels every attack timer, ends Berserker,
            // costs 4 resistencia and 1 vida and uses the longer pushback.
            if (hits == 0)
                if (colliderTrigger.gameObject.name == "ImpulseEspecial")
                {
                    dashtimer = 0;
                    combotimer = 0;
                    especialtimer = 0;
                    kiblasttimer = 0;
                    scapetimer = 0;

                    dasheffectobj.active = false;

                    Berserker = 0;
                    atacando = false;
                    if (resistencia > 0)
                        anim.CrossFade("HitImpact", 0.3f);
                    resistencia -= 4;
                    vida -= 1;
                    hits = 1;
                    movetoback = movetobackcooldown[1];
                }
        }
    }


	/// <summary>
	/// Waits 1 second, then starts the charge; inattacktimer equal to combotimer keeps walking and
	/// turning off for the whole charge.
	/// </summary>
	public virtual IEnumerator Combo()
    {
            yield return new WaitForSeconds(1.0f);

        combotimer = combocooldown;
        inattacktimer = combotimer;
	}

    /// <summary>
    /// Zeroing combotimer first keeps FixedUpdate from starting a second volley. Four punches
    /// alternate right and left at 5× speed, each showing its effect for about 0.1 second, roughly
    /// 0.8 seconds in all; a new plan is then picked, and 0.5 seconds later the attack flags clear.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        int randanim = new int();

        if (control && invuneravel == 0)
        {
            // Parented to the enemy so the spawned object follows it during the volley.
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }

        int r = 0;
        while (r < 4)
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
            Debug.Log(randanim);
            r++;
        }

        speedbody.active = true;
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }


    /// <summary>
    /// Locks movement, plays the clip and holds kiblasttimer and inattacktimer for kiblastcooldown;
    /// after that same delay the projectile spawns only if the enemy can still act.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;

        anim.CrossFade("Kiblast", 0.3f);
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;

        yield return new WaitForSeconds(kiblastcooldown);

        if(control && invuneravel == 0)
        Instantiate(kiblastObj, target.transform.position, target.transform.rotation);

        randomattack = Random.Range(0, 4);
        wait = 0;
    }


    /// <summary>
    /// Example with especialcooldown 3: the projectile spawns at 1 second, especialtimer clears
    /// atacando at 3, and the new plan is picked at 4.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        Berserker = Berserkercooldown;
        anim.CrossFade("Kameha", 0.3f);
        anim["Kameha"].speed = 2;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;

        yield return new WaitForSeconds(1.0f);

        if (control && invuneravel == 0)
            Instantiate(especialObj, target.transform.position, target.transform.rotation);

        yield return new WaitForSeconds(especialcooldown);

        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// After a 1 second pause it starts Berserker and the dash charge, which FixedUpdate then
    /// drives.
    /// </summary>
    public virtual IEnumerator Dash()
    {
        antecipationaction = antecipationactioncooldown;

        yield return new WaitForSeconds(1.0f);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Zeroing dashtimer first keeps the end-of-dash block from firing this attack again; the flags
    /// and the windup clear 0.5 seconds after the power punch spawns.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;

        dashtimer = 0;
        anim.CrossFade("PowerPunch");
        anim["PowerPunch"].speed = 2;

        if (control && invuneravel == 0)
            Instantiate(dashObj, target.transform.position, target.transform.rotation);


        yield return new WaitForSeconds(0.5f);
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;


        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);
    }

    /// <summary>
    /// Virtual and empty here, so a derived class can supply the reaction to vida reaching zero; it
    /// is called on every step while vida stays at or below zero.
    /// </summary>
    public virtual void MenosVida()
    {

    }
}
