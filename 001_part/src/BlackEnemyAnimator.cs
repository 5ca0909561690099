/*
 * Drives one melee enemy once per physics step as a set of countdown timers. Combo rush, dash, ki
 * blast, special, escape, jump back, slide, knockback and stagger each run while their timer is
 * positive. Most of them fire a one-step end action when the decrement carries the timer below
 * zero, and the timer is then set back to zero. FixedUpdate picks an attack from randomattack,
 * waits out an anticipation time, then starts an attack coroutine; the finishing coroutines reroll
 * randomattack when done. OnTriggerEnter applies hits by collider name, lowering vida and
 * resistencia, and a negative resistencia causes a stagger that removes control.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BlackEnemyAnimator : MonoBehaviour
{
    /// <summary>
    /// Gate for chase, attack choice and turning toward the player. Start holds it false for 2 s,
    /// and a stagger or an ImpulsePunch hit also clears it.
    /// </summary>
    public bool control;
    /// <summary>
    /// Set when an attack is committed, by arming an anticipation or by picking Combo at close
    /// range. Attack coroutines, timer expiry, invulnerability and loss of control clear it. While
    /// true, the chase movement is suppressed.
    /// </summary>
    public bool atacando;
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Invulnerability countdown in seconds. While positive, ImpulsePunch, ImpulseKiblast and
    /// ImpulseEspecial are ignored, atacando is held false, and the combo and dash rushes pause.
    /// Berserker forces it back to zero.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
	/// <summary>
	/// Stagger meter, filled from resistenciavalue in Start. Hits subtract 1 or 4, and only a value
	/// below zero triggers the stagger. For example, with resistenciavalue 5, two ImpulsePunch hits
	/// give 1 and then -3, and the second one staggers.
	/// </summary>
	public int resistencia;
    public int resistenciavalue;
	/// <summary>
	/// Stagger countdown. While positive, control stays off and dist keeps its last value. On the
	/// step after it drops below zero, the enemy recovers on a random heading and starts an escape.
	/// </summary>
	public float recomporresisttimer;
	public float resistenciacooldown;
    public float speed;
    public float rotspeed;
    public float dashspeed;
    public GameObject target;

	public Transform targetray;
    public float raydist;

    /// <summary>
    /// Gap after an attack: each attack coroutine sets it to its own duration. While it is
    /// positive, no new attack is armed, no chase move happens and the enemy does not turn toward
    /// the player. It only counts down while control is true.
    /// </summary>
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
    /// Knockback durations: index 0 for ordinary hits (halved for KiBlastStun) and index 1 for
    /// ImpulseEspecial, so at least two entries are needed.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;

	/// <summary>
	/// Cooldown after a Fire contact. While positive, further Fire contacts are ignored and the
	/// enemy does not turn toward the player, so the deflected heading holds. It counts down only
	/// while control is on.
	/// </summary>
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;

	public float atacipationactiontime;
	/// <summary>
	/// Anticipation delay per attack plan, indexed by randomattack, so it needs four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
    /// <summary>
    /// Latch that lets the anticipation time be set only once per approach. Attack selection sets
    /// it to 1, and the attack coroutines or the idle check in FixedUpdate reset it to 0.
    /// </summary>
    public int wait;
    /// <summary>
    /// Lockout set by the attack coroutines. While positive, the chase and attack-selection blocks
    /// are skipped entirely, including the countdown of atacipationactiontime.
    /// </summary>
    public float antecipationaction;
    public float antecipationactioncooldown;

    public float scapetimer;
	public float scapecooldown;

	public float jumpbacktimer;
    public float jumpbackcooldown;

    public float slide;
	public float slidecooldown;

	/// <summary>
	/// Super-armour countdown set by Dash and Especial. While positive, invuneravel is forced to
	/// zero, and KiBlastStun, ImpulsePunch and ImpulseKiblast are ignored.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;

    public bool destroyed;
    public GameObject destroyedObj;

    public float dist;
    public float distMax;
    public float distMin;


    /// <summary>
    /// Attack plan from 0 to 3. Plans 0 (combo) and 1 (ki blast) close in to distMin, while 2
    /// (dash) and 3 (special) engage from 15 to 20 units. Punchs, Kiblast, Especial and AttackPunch
    /// reroll it when they finish.
    /// </summary>
    public int randomattack;

    public LayerMask layermask;
    /// <summary>
    /// Yaw step between the 11 rays of the combo and dash fans. Because each ray is rotated after
    /// it is cast, a fan spans 0° to 50° from targetray.forward.
    /// </summary>
    public Quaternion stepAngle =Quaternion.AngleAxis(5, Vector3.up);
    public Vector3 InitialRotaion;
	public Vector3 poss;
	/// <summary>
	/// Wander goal: the chase walks toward this point, not straight at the player. Once within 10
	/// units, it is replaced by a random point within 50 units of the world origin, at the player's
	/// height.
	/// </summary>
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;

	public Vector3 posplayer;
	public float newdist;

	public GameObject[] punchseffects;
	public GameObject speedbody;

    /// <summary>
    /// Kill counter mirrored from the "InimigosMortos" PlayerPrefs key.
    /// </summary>
    public int inimigosmortos;
    /// <summary>
    /// Non-zero while a hit is being processed, which blocks the damage branches of other trigger
    /// contacts.
    /// </summary>
    public int hits;
    /// <summary>
    /// Makes a DeadZone contact count and destroy only once, even if the trigger fires again during
    /// the 1 s destroy delay.
    /// </summary>
    private bool deadZoneCounted;

    /// <summary>
    /// Runs as a coroutine. It scatters the first heading and wander point (within 15 units of the
    /// player on x and z), refills resistance and hides the effect objects. It then keeps control
    /// off for 2 s before the AI may act.
    /// </summary>
    public IEnumerator Start()
	{
        Player = GameObject.FindGameObjectWithTag("Player").transform;

        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;

        resistencia = resistenciavalue;

        destroyedObj.active = false;
        dasheffectobj.active = false;

        // The integer overload excludes the maximum, so this yields 0 to 3.
        randomattack = Random.Range(0,4);

        pointtomove = new Vector3(Random.Range(Player.position.x-15, Player.position.x+15), Player.position.y, Random.Range(Player.position.z-15, Player.position.z+15));

        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

        control = false;
        yield return new WaitForSeconds(2);
        control = true;   
    }

    /// <summary>
    /// Runs the AI in a fixed order: mirror timers, clamp pose, handle death, then stagger,
    /// invulnerability, the behaviour timers, knockback, chase, attack choice and turning. Later
    /// blocks read flags changed earlier in the same step, so reordering blocks shifts when
    /// behaviours start or end.
    /// </summary>
    public void FixedUpdate()
    {
        
        // manda para a EnemyAnimator
        GetComponent<EnemyAnimator>().timers[1] = combotimer;
        // Together with the index-1 write, these fill slots 1 to 10, so EnemyAnimator.timers needs
        // at least 11 entries.
        GetComponent<EnemyAnimator>().timers[2] = dashtimer;
        GetComponent<EnemyAnimator>().timers[3] = kiblasttimer;
        GetComponent<EnemyAnimator>().timers[4] = especialtimer;
        GetComponent<EnemyAnimator>().timers[5] = scapetimer;
        GetComponent<EnemyAnimator>().timers[6] = recomporresisttimer;
        GetComponent<EnemyAnimator>().timers[7] = dist;
        GetComponent<EnemyAnimator>().timers[8] = movetoback;
        GetComponent<EnemyAnimator>().timers[9] = movetoback;
        GetComponent<EnemyAnimator>().timers[10] = jumpbacktimer;

        // Re-read every step, so the DeadZone increment adds to the current stored total.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        // With control off during the 2 s intro or stagger, attack and escape timers are held at
        // zero and the attacking flag is released, so nothing starts.
        if (control == false)
        {
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            scapetimer = 0;
            kiblasttimer = 0;
            atacando = false;
        }

        myTransform = transform;

        disttopoint = Vector3.Distance(myTransform.position, pointtomove);
        // Pins the enemy to a fixed ground height and zeroes the quaternion's x and z components,
        // so only yaw remains in its rotation.
        float Yvalor = -1.53f;
        Vector3 pos = transform.position; pos.y = Yvalor; transform.position = pos;
        int Zvalor = 0;
        Quaternion rotation = transform.rotation; rotation.z = Zvalor; transform.rotation = rotation;
        int Xvalor = 0;
        Quaternion rotationX = transform.rotation; rotationX.x = Xvalor; transform.rotation = rotationX;

        // Starting direction of the ray fans; the combo and dash loops rotate this same variable
        // in place.
        Vector3 forward = targetray.forward;
        RaycastHit rayHit = new RaycastHit();

        // dead
        if (vida <= 0) { MenosVida(); destroyed = true; }
        // Once dead, the enemy keeps sliding backward at movetobackforce with control off. None of
        // the AI below runs, because it is guarded by destroyed being false.
        if (destroyed == true)
        {
            control = false;
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }
        
        if (disttopoint < 10)
        {
            pointtomove = Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;
        }
        if (destroyed == false)
        {
            // Refreshed only outside a stagger, so the chase and attack checks see the pre-stagger
            // distance until recovery.
            if (Player != null && recomporresisttimer == 0 && destroyed == false) dist = Vector3.Distance(myTransform.position, Player.position);

            // regeneração de resistencia
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                // Stagger start: resistance is refilled at once, and invulnerability for
                // invunecooldown overlaps the stagger countdown.
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown ;
            }
            if (recomporresisttimer > 0)
            {
                recomporresisttimer -= Time.deltaTime;
                control = false;
            }
            else if (recomporresisttimer < 0)
            {
                // Recovery step: a random heading plus an escape run moves the enemy away before
                // it attacks again.
                int m_YRot = Random.Range(0, 360);
                Vector3 vector= transform.eulerAngles;
                vector.y = m_YRot;
                transform.eulerAngles = vector;

                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                // This is a point 50 units ahead of the fighter along the new heading.
                poss = transform.position + transform.forward * 50;
                control = true;
            }
            
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
                
            else if (invuneravel < 0) invuneravel = 0;

            if (control == true)
            {

                // regua para agir
                if (antecipationaction > 0) antecipationaction -= Time.deltaTime;
                else if (antecipationaction <= 0) antecipationaction = 0;

                // tempo entre ataques
                if (inattacktimer > 0)  inattacktimer -= Time.deltaTime;
                else if (inattacktimer < 0) inattacktimer = 0;

                // combo de socos e aprominter
                if (invuneravel == 0 && combotimer > 0)
                {
                    // Combo rush: the enemy runs forward and casts 1-unit rays across the fan. The
                    // first ray to hit layermask starts Punchs, which zeroes combotimer before its
                    // first yield, so the rush stops in the same step.
                    combotimer -= Time.deltaTime;

                    // detecta o player depois de longe
                    int hit = 0;
                    if (Player != null) posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    //se ele estiver longe o bixo avança

                    if (hit == 0) transform.Translate(Vector3.forward * Time.deltaTime * speed);
                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, forward * 1, Color.yellow);
                        if (hit == 0) 
                        {                          
                            if (Physics.Raycast(targetray.position, forward, out rayHit, 1, layermask))
                            {
                                StartCoroutine(Punchs());
                                hit = 1;
                            }
                            forward = stepAngle * forward;
                        }
                    }
                    // No ray hit but the player is within 2 units. Setting -0.1 makes the expiry
                    // branch below start Punchs in this same step.
                    if (hit == 0 && newdist < 2)
                    {
                        combotimer = 0 - 0.1f;
                        hit = 1;
                    }
                }
                // Also reached when the rush runs out on its own, since the countdown overshoots
                // below zero, so every rush ends in Punchs. Resetting wait lets a later approach
                // arm a new anticipation.
                if (combotimer < 0)
                {
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }

                //debug
                if (kiblasttimer > 0)  kiblasttimer -= Time.deltaTime;
                else if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }

                //ataque dash
                if (invuneravel == 0 && dashtimer > 0)
                {
                    // Dash rush: the same pattern as the combo rush, but at dashspeed, with rays
                    // raydist long and AttackPunch as the finisher.
                    dasheffectobj.active = true;
                    dashtimer -= Time.deltaTime;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                    // detecta o player depois de longe
                    int hit = 0;
                    if (Player != null) posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);

                    for (int i = 0; i < 11; i++)
                    {
                        Debug.DrawRay(targetray.position, forward * raydist, Color.green);
                        if (hit == 0 && Physics.Raycast(targetray.position, forward, out rayHit, raydist, layermask))
                        {
                            StartCoroutine(AttackPunch());
                            hit = 1;
                        }
                        forward = stepAngle * forward;
                    }
                    if (hit == 0 && newdist < 2)
                    {
                        dashtimer = 0 - 0.1f;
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

                //debug
                if (especialtimer > 0)  especialtimer -= Time.deltaTime;
                else if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                }

                // regua de colição
                if (rodaraocolidirTime > 0)  rodaraocolidirTime -= Time.deltaTime;
                else if (rodaraocolidirTime < 0) rodaraocolidirTime = 0;

                //slow berserker
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                else if (Berserker < 0) Berserker = 0;

                // scape
                if (scapetimer > 0)
                {
                    // Escape run: dashes forward while turning slowly (Slerp factor deltaTime)
                    // toward poss. poss is set only on stagger recovery, so an escape picked at
                    // close range steers toward the last recovery point.
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    var _rotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, _rotation, Time.deltaTime);
                    scapetimer -=  Time.deltaTime;                 
                }
                else if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;                                  
                }

                // JumpBack
                // limits
                if (transform.position.x > 25) jumpbacktimer = 0;
                if (transform.position.z > 25) jumpbacktimer = 0;
                if (transform.position.x < -25) jumpbacktimer = 0;
                if (transform.position.z < -25) jumpbacktimer = 0;
                // Jump back moves backward at speed; the bound checks above cancel it once x or z
                // passes ±25.
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed); 
                }
                else if (jumpbacktimer < 0)  jumpbacktimer = 0;
                
                // slide
                if (slide > 0)
                {
                    // Moves forward at five times the remaining slide time per second: a slide of
                    // 0.4 starts at 2 units/s and eases to zero. It advances only while combotimer
                    // or dashtimer is idle, and its expiry releases atacando.
                    if (combotimer == 0 || dashtimer == 0)
                    {
                        transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
                        slide -= Time.deltaTime;  
                    }
                    
                }
                else if (slide < 0)
                {
                    slide = 0;
                    atacando = false;
                }
            }

            //debug
            if (atacando == false && atacipationactiontime <= 0 && wait > 0)
            {
                // Clears a leftover wait latch once no attack is pending, so the next approach can
                // arm a new anticipation time.
                atacipationactiontime = 0;
                wait = 0;
            } 

            // live receiveDamage
            if (movetoback > 0)
            {
                // Knockback set by hits: pushes backward for the chosen movetobackcooldown time,
                // even with control off. Its expiry clears the hit animation flags that
                // OnTriggerEnter set.
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }
            else if (movetoback < 0)
            {
                movetoback = 0;

                // define o hit da animação direto na animation
                GetComponent<EnemyAnimator>().hit = false;
                GetComponent<EnemyAnimator>().hit1 = false;
                GetComponent<EnemyAnimator>().hitImpact = false;
            } 

            //Funçaõ de perseguição
            if (control == true && antecipationaction == 0)
            {
                // Plans 0 and 1 walk toward pointtomove while farther than distMin. Plans 2 and 3
                // do the same, but inside distMin they pick escape, jump back or Combo instead.
                if (randomattack == 0 || randomattack == 1) //se pra ir att
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion _rotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, _rotation, rot * Time.deltaTime);
                    }

                if (randomattack == 2 || randomattack == 3) //se pra ir att
                {
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                    {
                        // The integer range excludes 3, giving each of the three reactions a
                        // one-in-three chance.
                        int key = Random.Range(0, 3);
                        Debug.Log(key);
                        if (key == 0) scapetimer = scapecooldown;
                        if (key == 1) jumpbacktimer = jumpbackcooldown;
                        if (key == 2) { StartCoroutine(Combo()); atacando = true; }
                    }
                    
                    
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion _rotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, _rotation, rot * Time.deltaTime);
                    }

                    
                }
            }
            // condições de ataque
            if (control == true && antecipationaction == 0)
            {
                // Plans 0 and 1 arm inside distMin, and plans 2 and 3 only at 15 to 20 units. The
                // wait latch keeps the anticipation time from being reset every step.
                if (invuneravel == 0 && scapetimer == 0)
                {
                    // define ação a partir da randomização
                    if (randomattack == 0 || randomattack == 1) if (dist < distMin && inattacktimer == 0)
                        {
                            if (wait == 0)
                            {
                                atacipationactiontime = atacipationactioncooldown[randomattack];
                                atacando = true;
                            }
                            wait = 1;
                        }
                    if (randomattack == 2 || randomattack == 3) if (dist>15 && dist<20 && inattacktimer == 0)
                        {
                            if (wait == 0)
                            {
                                atacipationactiontime = atacipationactioncooldown[randomattack];
                                atacando = true;
                            }
                            wait = 1;
                        }

                    //chama ação
                    if (atacando == true && atacipationactiontime < 0)
                    {
                        // Fires on the step after the anticipation countdown goes negative; for
                        // example, with atacipationactioncooldown[2] at 0.5, Dash starts about 0.5
                        // s after arming and then adds its own 1 s wait. atacipationactiontime is
                        // reset whether or not the attack's own timer let it start.
                        if (randomattack == 0 && combotimer == 0)  StartCoroutine(Combo());
                        if (randomattack == 1 && kiblasttimer == 0) StartCoroutine(Kiblast());
                        if (randomattack == 2 && dashtimer == 0) StartCoroutine(Dash());
                        if (randomattack == 3 && especialtimer == 0) StartCoroutine(Especial());
                        atacipationactiontime = 0;
                    }
                }

                // Counts down even while invulnerable or escaping, so the attack can fire as soon
                // as those end.
                if (atacipationactiontime > 0)  atacipationactiontime -= Time.deltaTime;
                
            }
            

            //Ação de olhar e se perseguir depois da ação e ativar ação
            if (control== true)
            {
                // When idle, the enemy turns toward the player within distMax (plans 0 and 1) or
                // 20 units (plans 2 and 3). It also turns while an anticipation time is counting
                // down without atacando set.
                if (randomattack == 0 || randomattack == 1) //se pra ir att
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
                    {
                        if (Player != null)
                        {
                            Quaternion _rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, _rotation, rotspeed * Time.deltaTime);
                        }
                    }

                if (randomattack == 2 || randomattack == 3) //se pra ir att
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
                    {
                        if (Player != null)
                        {
                            Quaternion _rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, _rotation, rotspeed * Time.deltaTime);
                        }
                    }

                if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0)
                {
                    if (Player != null)
                    {
                        Quaternion _rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, _rotation, rotspeed * Time.deltaTime);
                    }
                }
            }
        }

    }

    /// <summary>
    /// Runs as a coroutine, so hits acts as a one-hit window. Later triggers are ignored until hits
    /// is cleared at the end of the trigger that set it. For ImpulsePunch that takes 1.05 s,
    /// because of the wait inside it.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        int hitsAtEntry = hits;
        // hits is raised so the damage branches below skip this contact. The kill is written to
        // PlayerPrefs at once, and the object is removed after 1 s.
        if (colliderTrigger.gameObject.tag == "DeadZone" && !deadZoneCounted)
        {
            deadZoneCounted = true;
            hits += 1;
            inimigosmortos += 1;
            PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
            Destroy(this.gameObject, 1);
        }
        
        // base
        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {

            // Sets a new yaw within 50° either side of hitrot's yaw, where hitrot faces the world
            // origin. The cooldown blocks repeated deflections.
            rodaraocolidirTime = rodaraocolidirCooldown;
            var hitrot = Quaternion.LookRotation(-transform.position, (colliderTrigger.transform.position));
            transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }
        

        // experimental hits
        if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
        {
            // Not gated by invuneravel, so a stun can lower resistance and push back for half the
            // normal knockback even during invulnerability.
            resistencia -= 1;
            hits += 1;
            movetoback = movetobackcooldown[0] / 2;
        }
        if (invuneravel == 0)
        {
            // Suspends this coroutine for 1 s with control off; the resistance loss and knockback
            // apply only after the wait.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
            {
                control = false;

                vida -= 1;
                hits += 1;
                GetComponent<EnemyAnimator>().hit1 = true;
                yield return new WaitForSeconds(1);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }
            // Lighter hit: 1 resistance and 1 life, with the normal knockback applied at once.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
            {
                resistencia -= 1;
                vida -= 1;
                hits += 1;
                GetComponent<EnemyAnimator>().hit = true;
                movetoback = movetobackcooldown[0];
            }
            // Ignores Berserker and scapetimer. It cancels all running attacks and the
            // super-armour, then costs 4 resistance and 1 life, with the movetobackcooldown[1]
            // knockback.
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
            {
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;
                scapetimer = 0;
                dasheffectobj.active = false;
                Berserker = 0;
                atacando = false;

                resistencia -=  4;
                vida -= 1;
                hits += 1;
                GetComponent<EnemyAnimator>().hitImpact = true;
                movetoback = movetobackcooldown[1];
               
            }
        }  
        yield return new WaitForSeconds(0.05f);
        if (hits > hitsAtEntry) hits = 0;
        
    }

/// <summary>
/// Arms the combo rush after 1 s. inattacktimer equals the rush length, so no other attack is armed
/// while the rush runs in FixedUpdate.
/// </summary>
public IEnumerator Combo()
	{
        yield return new WaitForSeconds(1);
        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

/// <summary>
/// Combo finisher. It spawns comboObj as a child so it follows the enemy, then shows each of the
/// four punch effects for 0.1 s after a 0.1 s gap, 0.8 s in all. It then rerolls the plan and
/// releases atacando 0.5 s later, 1.3 s after the start. punchseffects needs four entries.
/// </summary>
public IEnumerator Punchs()
	{        
        // Cleared before the first yield, so the rush in FixedUpdate stops in the step that
        // started this coroutine.
        combotimer = 0;
        GetComponent<EnemyAnimator> ().combo = true;
        
        int randanim = 0;
        if (control == true && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }

        for (int r = 0; r < 4; r++)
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
        speedbody.active = true;
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);

        //ativa o delay da proxima animação
        atacando = false;
        GetComponent<EnemyAnimator>().combo = false;

        wait = 0;
    }

/// <summary>
/// Waits a full kiblastcooldown before spawning the projectile, while kiblasttimer and
/// inattacktimer hold off other attacks. The spawn is skipped if the enemy lost control or became
/// invulnerable during the wait.
/// </summary>
public IEnumerator Kiblast()
	{
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;


        yield return new WaitForSeconds(kiblastcooldown);

        if (control == true && invuneravel == 0) Instantiate(kiblastObj, target.transform.position, target.transform.rotation);

        randomattack = Random.Range(0, 4);

        wait = 0;
    }

/// <summary>
/// Grants super-armour, spawns especialObj after 1 s, then waits the remainder, so the call lasts
/// especialcooldown seconds to match especialtimer and inattacktimer.
/// </summary>
public IEnumerator Especial()
	{
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimator>().especial = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if (control == true && invuneravel == 0) Instantiate(especialObj, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds(especialcooldown-1);
        randomattack = Random.Range(0, 4);
        GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }

/// <summary>
/// After a 1 s wind-up, it grants super-armour and arms the dash rush, which FixedUpdate runs and
/// ends with AttackPunch.
/// </summary>
public IEnumerator Dash()
	{
        antecipationaction = antecipationactioncooldown;
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

/// <summary>
/// Dash finisher. It zeroes dashtimer before yielding and spawns dashObj if able. It then holds the
/// powerPunch flag for 0.5 s before clearing the attack state and rerolling the plan.
/// </summary>
public IEnumerator AttackPunch()
	{
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimator>().powerPunch = true;
        if (control == true && invuneravel == 0)  
        {
            Instantiate(dashObj, target.transform.position, target.transform.rotation);
        } 

        yield return new WaitForSeconds(0.5f);
        GetComponent<EnemyAnimator>().powerPunch = false;
        // reseta as variaveis
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);
        
    }

public void MenosVida() {

	}

public void Main()
{

}
}
