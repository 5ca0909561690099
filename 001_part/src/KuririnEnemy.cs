/*
 * Drives one AI fighter that wanders, picks one of four attacks at random, winds up, runs it as
 * timed coroutines, and reacts to trigger hits. Nearly all behaviour is float countdowns that
 * FixedUpdate lowers by the frame time and clamps at zero, so a field equal to zero means that
 * phase is idle. Start sets up state and keeps control off for two seconds; FixedUpdate then runs
 * knockdown, movement, attack launching and facing in a fixed order. The attack coroutines load
 * the countdowns that FixedUpdate then consumes. They also clear atacando and wait, which lets the
 * next attack be chosen.
 */
using System.Collections;
using UnityEngine;
#pragma warning disable 219

[System.Serializable]
public class KuririnEnemy : MonoBehaviour
{
    public bool control;
    public bool atacando;
    /// <summary>
    /// Health; each Impulse hit lowers it by one, and at zero or below the fighter is marked
    /// destroyed.
    /// </summary>
    public int vida;

    public Transform Player;

    public Transform myTransform;

    public Animation anim;

    /// <summary>
    /// Invulnerability countdown, loaded from invunecooldown when a knockdown starts; movement and
    /// attack checks require it to be exactly zero.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;

    /// <summary>
    /// Stagger points; hits subtract 1 or 4, and dropping below zero triggers a knockdown and a
    /// refill from resistenciavalue.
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
    public GameObject especialObjAnim;

    public float movetoback;
    /// <summary>
    /// Push-back durations: index 0 is used for light hits and KiBlastStun (halved), index 1 for
    /// ImpulseEspecial, so at least two entries are needed.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;

    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;

    public float atacipationactiontime;
    /// <summary>
    /// Wind-up length per attack, indexed by randomattack (0 to 3), so it must hold at least four
    /// entries.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Acts as a latch: while it is 1 the wind-up is not reloaded, and it is cleared once an attack
    /// finishes.
    /// </summary>
    public int wait;

    public float antecipationaction;
    public float antecipationactioncooldown;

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

    /// <summary>
    /// Chosen attack, 0 combo, 1 ki blast, 2 dash, 3 special; 0 and 1 fight up close, 2 and 3
    /// engage from 15 to 20 units away.
    /// </summary>
    public int randomattack;

    public LayerMask layermask;

    /// <summary>
    /// Rotates a ray by 5 degrees about the up axis; eleven steps sweep the forward cone from 0 to
    /// 50 degrees.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5f, Vector3.up);

    public Vector3 InitialRotaion;
    public Vector3 poss;

    public Vector3 pointtomove;
    public float disttopoint;
    public float rot;
    public Vector3 posplayer;
    public float newdist;

    public GameObject[] punchseffects;

    public GameObject speedbody;

    public int inimigosmortos;

    /// <summary>
    /// Finds the player by tag, faces a random yaw and refills resistencia. It hides the destroyed
    /// and dash effects and picks a first attack and a wander point within 15 units of the player
    /// on x and z. It then holds control off for two seconds before the AI may act.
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
        pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));
                                 
        // A negative layer lets any other clip override the dash loop; FixedUpdate raises it while
        // invulnerable.
        anim["dash_001"].layer = -1;

        anim["PowerPunch"].layer = 3;

        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
            
        control = false;

        yield return new WaitForSeconds(2);
        control = true;
    }

    public virtual void FixedUpdate()
    {
        // Rereads the shared kill count every step so the DeadZone increment starts from the
        // latest saved value.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        // While invulnerable, the hit, knockdown and dash clips move to high layers so they win
        // over attack clips; once invulnerability ends they drop back.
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

        var forward = targetray.forward;
        RaycastHit rayHit = new RaycastHit();

        // Pins the fighter to a fixed height and zeroes the rotation's x and z components so it
        // only turns about the vertical axis.
        transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);

        Quaternion flatRotation = transform.rotation;
        flatRotation.z = 0;
        transform.rotation = flatRotation;
        flatRotation = transform.rotation;
        flatRotation.x = 0;
        transform.rotation = flatRotation;

        if (vida <= 0)
        {
            // MenosVida runs on every step while vida stays at zero or below, not only once.
            MenosVida();
            destroyed = true;
        }

    // A destroyed fighter loses control and slides backward each step; nothing in this class
    // resets destroyed.
    if (destroyed)
        {
            control = false;
            anim.CrossFade("HitImpact", 0.3f);
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);                                                                   
        }
    // When within 10 units of the wander point, a new one is drawn inside a 50-unit sphere around
    // the world origin, levelled to the player's height.
    if (disttopoint < 10)
        {
            pointtomove = Random.insideUnitSphere * 50f;
            pointtomove.y = Player.position.y;
        }
        if (!destroyed)
        {
        
        
        if (Player != null)
            dist = Vector3.Distance(myTransform.position, Player.position);

        //RESISTENCIA
            if(resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            if(recomporresisttimer > 0)
            {
                // The fall clip plays only while the recovery countdown is between 1 and 3
                // seconds.
                if (recomporresisttimer > 1 && recomporresisttimer < 3)
                    anim.CrossFade("caido_001", 0.3f);

                recomporresisttimer -= Time.deltaTime;
            }

            // Once the knockdown countdown has crossed zero, the fighter picks a random heading
            // and escapes toward a point 50 units ahead along that heading.
            if(recomporresisttimer <0)
            {
                int rand = Random.Range(0, 360);
                Vector3 get = transform.eulerAngles;
                get.y = rand;
                transform.eulerAngles = get;

                scapetimer = scapecooldown;

                recomporresisttimer = 0;

                poss = transform.position + transform.forward * 50;
            }

            // Invulnerability also cancels any pending attack flag, and the stand-up clip covers
            // its final second.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0)
                invuneravel = 0;
            if (invuneravel > 0 && invuneravel < 1)
                anim.CrossFade("levantar", 0.3f);


            if (control)
        {
            // Wind-up and in-attack countdowns only advance while the fighter has control.
            if (antecipationaction > 0)
                antecipationaction -= Time.deltaTime;
            if (antecipationaction < 0)
                antecipationaction = 0;


           if (inattacktimer > 0)
                inattacktimer -= Time.deltaTime;
            if (inattacktimer < 0)
                inattacktimer = 0;


            //COMBO 
            if (invuneravel== 0 && combotimer > 0)
            {
                combotimer -= Time.deltaTime;
                int hit = 0;
                if (Player != null)
                    posplayer = Player.position;
                // Closing within 2 units ends the charge through the negative-timer branch below,
                // even when no ray hit.
                newdist = Vector3.Distance(transform.position, posplayer);

                if (hit == 0)
                {
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                    anim.CrossFade("dash_001", 0.3f);
                }

                for (int i = 0; i < 11; i++)
                {
                    Debug.DrawRay(targetray.position, forward * 1, Color.yellow);

                    if (hit == 0)
                    if (Physics.Raycast(targetray.position, forward, out rayHit, 1, layermask))
                    {
                        anim.Stop("dash_001");
                        StartCoroutine(Punchs());
                            hit = 1;
                    }

                    // forward is one variable for the whole step, so if the dash sweep also runs
                    // in this step it starts from where this sweep ended.
                    forward = stepAngle * forward;
                }

                if (hit == 0)
                if (newdist < 2)
                        {
                            combotimer = -0.1f;
                            hit = 1;
                        }
            }

            // Punchs sets combotimer to zero before its first yield, so this branch only fires for
            // the 2-unit fallback, not after a ray hit.
            if (combotimer < 0)
            {
                anim.Stop("dash_001");
                wait = 0;
                StartCoroutine(Punchs());
                combotimer = 0;
            }


            //Ki Blast
            if (kiblasttimer > 0)
                kiblasttimer -= Time.deltaTime;
            if (kiblasttimer < 0)
            {
                atacando = false;
                kiblasttimer = 0;
            }

            //DASH
            if (invuneravel == 0 && dashtimer > 0)
            {
                dasheffectobj.active = true;
                dashtimer -= Time.deltaTime;
                transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                anim.CrossFade("dash_001", 0.3f);

                int hit = 0;
                if (Player != null)
                    posplayer = Player.position;
                newdist = Vector3.Distance(transform.position, posplayer);

                for (int i = 0; i < 11; i++)
                {
                    Debug.DrawRay(targetray.position, forward * raydist, Color.green);

                    if (hit == 0)
                    if (Physics.Raycast(targetray.position, forward, out rayHit, raydist, layermask))
                    {
                        anim.CrossFade("PowerPunch",0.3f);
                        StartCoroutine(AttackPunch());
                            hit = 1;
                    }

                    forward = stepAngle * forward;
                }

                if (hit == 0)
                if (newdist < 2)
                        {
                            dashtimer = -0.1f;
                            hit = 1;
                        }
            }

            if (dashtimer < 0)
            {
                dasheffectobj.active = false;
                wait = 0;
                StartCoroutine(AttackPunch());
                dashtimer = 0;
            }


            //Especial
            if (especialtimer > 0)
                especialtimer -= Time.deltaTime;
            if (especialtimer < 0)
            {
                atacando = false;
                especialtimer = 0;
            }

            // Cooldown that stops a second Fire deflection from firing at once.
            if (rodaraocolidirTime > 0)
                rodaraocolidirTime -= Time.deltaTime;
            if (rodaraocolidirTime < 0)
                rodaraocolidirTime = 0;

            // While Berserker runs, invulnerability is forced to zero, so knockdown protection
            // does not hold during a dash or special.
            if (Berserker > 0)
            {
                invuneravel = 0;
                Berserker -= Time.deltaTime;
            }
            if (Berserker < 0)
                Berserker = 0;


            if (scapetimer > 0)
            {
                dasheffectobj.active = true;
                anim.CrossFade("dash_001", 0.3f);
                transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                Quaternion _lookRotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                transform.rotation = Quaternion.Slerp(myTransform.rotation, _lookRotation, Time.deltaTime);
                
                scapetimer -= Time.deltaTime;
            }
            if (scapetimer < 0)
            {
                dasheffectobj.active = false;
                scapetimer = 0;
            }

            // Leaving the square from -25 to 25 on x or z cancels a jump-back, so it cannot carry
            // the fighter farther out.
            if (transform.position.x > 25)
                    jumpbacktimer = 0;
                if (transform.position.z > 25)
                    jumpbacktimer = 0;
                if (transform.position.x < -25)
                    jumpbacktimer = 0;
                if (transform.position.z < -25)
                    jumpbacktimer = 0;
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    anim.CrossFade("jumpBack", 0.3f);
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;


                if (slide > 0)
                {
                    // Slide speed is five times the remaining slide value, so the push fades as it
                    // counts down; it waits until either the combo or dash timer is idle.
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


            // Clears the latch once nothing is attacking and no wind-up is left, so a new wind-up
            // can start.
            if (!atacando && atacipationactiontime <= 0 && wait > 0)
        {
            atacipationactiontime = 0;
                wait = 0;
        }

            // Push-back from hits runs even without control, so it still applies during the
            // one-second stun of ImpulsePunch.
            if (movetoback > 0)
            {
                anim.Stop("dash_001");
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }

            if (movetoback < 0)
                movetoback = 0;

            if (control)
            {
                if (antecipationaction == 0)
                {

                    // Close-range types walk toward the wander point until within distMin of the
                    // player.
                    if (randomattack == 0 || randomattack == 1)
                        if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
                        {
                            transform.Translate(Vector3.forward * speed * Time.deltaTime);
                            anim.CrossFade("dash_001", 0.3f);

                            Quaternion _lookRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, _lookRotation, rot * Time.deltaTime);

                        }

                    if (randomattack == 2 || randomattack == 3)
                    {
                        // Ranged types inside distMin choose at random between escape, jump-back
                        // or a direct combo, breaking off from close contact.
                        if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                        {
                            int rand = Random.Range(0, 3);

                            Debug.Log(rand);

                            if (rand == 0)
                                scapetimer = scapecooldown;

                            if (rand == 1)
                                jumpbacktimer = jumpbackcooldown;

                            if (rand == 2)
                            {
                                StartCoroutine(Combo());
                                atacando = true;
                            }
                        }

                        if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                        {
                            transform.Translate(Vector3.forward * speed * Time.deltaTime);
                            anim.CrossFade("dash_001", 0.3f);

                            Quaternion _lookRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, _lookRotation, rot * Time.deltaTime);

                        }
                    }
                }
            }

            if(control)
            if (antecipationaction == 0)
            {

                    // Entering the type's range starts a wind-up once. For example, type 2 at
                    // distance 17 loads atacipationactioncooldown[2] and sets atacando; the wait
                    // latch keeps later steps from reloading it.
                    if (invuneravel == 0 && scapetimer == 0)
                    {
                        if (randomattack == 0 || randomattack == 1)
                        if (dist < distMin && inattacktimer == 0)
                    {
                        if (wait == 0)
                        {
                            atacipationactiontime = atacipationactioncooldown[randomattack];
                                atacando = true;
                        }
                        wait = 1;

                    }

                    if (randomattack == 2 || randomattack == 3)
                    {
                        if (dist < 20 && dist > 15 && inattacktimer == 0)
                        {
                                if (wait == 0)
                                {
                                    atacipationactiontime = atacipationactioncooldown[randomattack];
                                    atacando = true;
                                }
                                wait = 1;
                        }
                    }

                        // The attack launches on the step after the wind-up has counted below
                        // zero, and only if that attack's own timer is idle.
                        if (atacando && atacipationactiontime < 0)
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

                // During the wind-up the fighter holds the dash-stop pose while the countdown
                // drops.
                if (atacipationactiontime > 0)
                {
                    anim.CrossFade("dashStop", 0.3f);

                    atacipationactiontime -= Time.deltaTime;
                }
            }

            //Roda Ao Colidir
            if (control)
            {
                // Close-range types turn toward the player within distMax and record it as target,
                // which the attack coroutines use as their spawn point.
                if (randomattack == 0 || randomattack == 1)
                if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0)
                {
                    if (dist < distMax)
                    {
                        if (Player != null)
                            target = Player.gameObject;
                        Quaternion targetRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);

                        transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
                    }
                }

                // Ranged types track the player from up to 20 units, matching their 15-to-20
                // attack band.
                if (randomattack == 2 || randomattack == 3)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0)
                    {
                        if (dist < 20)
                        {
                            if (Player != null)
                                target = Player.gameObject;
                            Quaternion targetRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);

                            transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
                        }
                    }

                if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 )
                    if (atacipationactiontime > 0)
                {
                    if (Player != null)
                        target = Player.gameObject;
                    Quaternion targetRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);

                        transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine so the ImpulsePunch stun can wait one second. The local hits counter
    /// lets at most one damage branch act per contact.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
            int hits = 0;
        // Falling into a DeadZone adds one to the saved kill count and removes the fighter after
        // one second.
        if (colliderTrigger.gameObject.tag =="DeadZone" && hits < 1)
        {
            hits++;
             inimigosmortos += 1;
             PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
                Destroy(this.gameObject, 1);
        }


        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;

            // A Fire contact turns the fighter to a random yaw within 50 degrees of this look
            // rotation's yaw.
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);


        }
        // KiBlastStun does not check invulnerability. Only the animation depends on stagger; the
        // decrement of one always runs.
        if (Berserker == 0 && scapetimer == 0 && hits == 0)
        if (colliderTrigger.gameObject.name == "KiBlastStun")
        {
            if(resistencia > 0)
            anim.CrossFade("Hit", 0.3f);
            if (resistencia <= 0)
                    anim.CrossFade("caidopreaction", 0.3f);
                    resistencia -= 1;
            hits++;

            movetoback = movetobackcooldown[0] / 2;
        }
        if(invuneravel == 0)
        {
                // ImpulsePunch removes control for one second, then subtracts four stagger and
                // starts the push-back. The later checks see hits at 1 and are skipped.
                if (Berserker == 0 && scapetimer == 0 && hits == 0)
                if (colliderTrigger.gameObject.name == "ImpulsePunch")
                {
                    control = false;
                    if (resistencia > 0)
                        anim.CrossFade("Hit_001", 0.3f);
                    if (resistencia <= 0)
                        anim.CrossFade("caidopreaction", 0.3f);
                    vida -= 1;
                    hits++;

                    yield return new WaitForSeconds(1);
                    control = true;
                    resistencia -= 4;

                    movetoback = movetobackcooldown[0];

                }

                if (Berserker == 0 && scapetimer == 0 && hits == 0)
                if (colliderTrigger.gameObject.name == "ImpulseKiblast")
                {
                    if (resistencia > 0)
                        anim.CrossFade("Hit", 0.3f);
                    if (resistencia <= 0)
                        anim.CrossFade("caidopreaction", 0.3f);
                    resistencia -= 1;
                    vida -= 1;
                    hits++;

                    movetoback = movetobackcooldown[0];
                }

                // ImpulseEspecial ignores Berserker and escape, cancels every attack timer and
                // applies the longer push-back from index 1.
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
                    hits++;

                    movetoback = movetobackcooldown[1];
                }
            
                
        }
    }

    /// <summary>
    /// After a one-second delay, loads the combo charge and blocks other actions for the same time.
    /// </summary>
    public virtual IEnumerator Combo()
    {
        yield return new WaitForSeconds(1);
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// Spawns the combo effect on target and parents it to the fighter. It then throws four
    /// alternating punches at speed 5, each showing punchseffects[r] for 0.1 s after a 0.1 s delay,
    /// about 0.8 s in total. punchseffects needs at least four entries.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        int randanim = 0;

        if (control && invuneravel == 0)
        {
            GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;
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
        // Picks the next attack type, then after half a second clears atacando and the latch so
        // FixedUpdate can start a new wind-up.
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// Starts the cast animation and blocks movement for kiblastcooldown seconds. It then spawns
    /// the projectile at target, but only if control is held and the fighter is not invulnerable.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;
        anim.CrossFade("Kiblast", 0.3f);
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        
        yield return new WaitForSeconds(kiblastcooldown);

        if (control && invuneravel == 0)
        Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        randomattack = Random.Range(0, 4);

        wait = 0;
    }

    /// <summary>
    /// Berserker keeps the fighter from staying invulnerable during the cast. The projectile spawns
    /// after one second, and the next attack is picked after a further especialcooldown seconds.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        especialObjAnim.active = true;
        Berserker = Berserkercooldown;
        anim.CrossFade("Kienzan", 0.3f);
        anim["Kienzan"].speed = 2f;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;

        yield return new WaitForSeconds(1f);

        if (control && invuneravel == 0)
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
        especialObjAnim.active = false;

        yield return new WaitForSeconds(especialcooldown);
        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// After a one-second delay, starts the dash charge that FixedUpdate drives and turns on
    /// Berserker for its length.
    /// </summary>
    public virtual IEnumerator Dash()
    {
        antecipationaction = antecipationactioncooldown;
        yield return new WaitForSeconds(1f);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Ends the dash charge, plays the power punch and spawns dashObj at target. After half a
    /// second it resets the wind-up, attack flag and latch and picks a new attack type.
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
    /// Virtual hook called from FixedUpdate while vida is at or below zero; it does nothing here.
    /// </summary>
    public virtual void MenosVida()
    {
        
    }
}
