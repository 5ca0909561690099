/*
 * Runs one enemy's behaviour from FixedUpdate as a set of float countdown timers: a timer above
 * zero means its action is running, a timer that drops below zero is clamped back to zero, and a
 * timer set to -0.1 on purpose fires its follow-up on the next check. The randomattack value picks
 * one of four attacks. Values 0 and 1 follow close-range rules and values 2 and 3 follow mid-range
 * group rules. The Combo, Kiblast, Dash and Especial coroutines set timers that FixedUpdate then
 * acts on, and each attack finishes by rerolling randomattack and clearing wait. OnTriggerEnter
 * applies damage by collider name, and the timers are copied into EnemyAnimator.timers every step.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MiraiTrunksEnemyAnimator : MonoBehaviour
{
    /// <summary>
    /// Gates most movement and attack logic. It is false for the first 2 seconds, while resistance
    /// recovers, for the second of an ImpulsePunch stun, and from death onward.
    /// </summary>
    public bool control;
    /// <summary>
    /// True from the moment an attack is chosen until it finishes; while true the enemy stops
    /// walking toward its wander point.
    /// </summary>
    public bool atacando;
    public int vida; //Vida do inimigo
    public Transform Player; //Posição do player
    public Transform myTransform;
    public Animator anim; //Animator

    /// <summary>
    /// Invulnerability countdown. While it is positive, atacando is forced false, the combo and
    /// dash phases pause, and hits from the Impulse colliders are ignored.
    /// </summary>
    public float invuneravel; //Invulnerabilidade
    public float invunecooldown;

    /// <summary>
    /// Reduced by incoming hits. Once it goes below zero, FixedUpdate refills it from
    /// resistenciavalue and starts the recovery and invulnerability timers.
    /// </summary>
    public int resistencia; //Resistencia a ataques
    public int resistenciavalue;
    /// <summary>
    /// While positive, control stays off and dist is not refreshed. When it crosses below zero, the
    /// enemy picks a random heading and runs away.
    /// </summary>
    public float recomporresisttimer; //Tempo para recomposição
    public float resistenciacooldown;

    public float speed; //Velocidade do inimigo
    public float rotspeed; //Velocidade de rotação do inimigo
    public float dashspeed;
    public GameObject target; //Posição designada para o instantiate 
    /// <summary>
    /// Origin and base direction of the fan of rays cast during the combo and dash phases.
    /// </summary>
    public Transform targetray; //Raycast para attaque do dash
    public float raydist; //Distancia max do raycast

    public float inattacktimer; //Tempo de ataque

    public float combotimer; //Tempo de cooldown do combo
    public float combocooldown; //Tempo do combo
    public GameObject comboObj; //Combo

    public float dashtimer; //Cooldown do dash
    public float dashcooldown; //Tempo do dash
    public GameObject dashObj; //Dash
    public GameObject dasheffectobj;

    public float kiblasttimer; //Cooldown do recolher
    public float kiblastcooldown; //Tempo do recolher
    public GameObject kiblastObj; //Recolher

    //Ataque especial
    public float especialtimer; //Cooldown do ataque especial
    public float especialcooldown; //Tempo do ataque especial
    public GameObject especialObj; //Ataque especial

    //Movimento para tras
    public float movetoback;
    /// <summary>
    /// Knockback durations: index 0 is used for normal hits (halved for KiBlastStun) and index 1
    /// for ImpulseEspecial, so the array needs at least two entries.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;

    //Rodar ao colidir
    public float rodaraocolidirTime = 0;
    public float rodaraocolidirCooldown;

    //Antecipando ação
    public float atacipationactiontime;
    /// <summary>
    /// Indexed by randomattack, so it needs four entries. Each must be above zero, because the
    /// attack only fires once the countdown goes below zero.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// 0 means no attack is queued. 1 means the anticipation countdown has already started, so
    /// staying in range does not restart it each step.
    /// </summary>
    public int wait;
    /// <summary>
    /// Set by the attack coroutines. Until it counts back to zero, the enemy neither approaches nor
    /// chooses another attack.
    /// </summary>
    public float antecipationaction;
    public float antecipationactioncooldown;

    public float scapetimer;
    public float scapecooldown;

    //Pulo para trás
    public float jumpbacktimer;
    public float jumpbackcooldown;

    //Deslisamento
    public float slide;
    public float slidecooldown;

    public float Berserker;
    public float Berserkercooldown;

    //Destruir o inimigo
    public bool destroyed;
    public GameObject destroyedObj;

    public float dist; //Distância até o player
    public float distMax; //Distância maxima para continuar a rodar na direção do player
    public float distMin; //Distância minima para atacar o player

    /// <summary>
    /// 0 is combo, 1 is ki blast, 2 is dash and 3 is special; Random.Range with int bounds excludes
    /// the upper bound of 4.
    /// </summary>
    public int randomattack;

    //Raycast para attackar player que estiver atrás do inimigo
    public LayerMask layermask;
    /// <summary>
    /// Rotating a direction eleven times by this step gives rays at 0, 5, 10 … 50 degrees, turned
    /// toward the right of targetray's forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

    public Vector3 InitialRotaion;

    /// <summary>
    /// Destination steered toward while the escape timer runs; it is set when resistance recovery
    /// ends.
    /// </summary>
    public Vector3 poss;
    /// <summary>
    /// Wander target. The approach movement heads here rather than at the player.
    /// </summary>
    public Vector3 pointtomove;
    public float disttopoint;

    public float rot;

    public Vector3 posplayer;
    public float newdist;

    public GameObject[] punchseffects;

    public GameObject speedbody;

    /// <summary>
    /// Copy of the PlayerPrefs key InimigosMortos, reread every step and written back when this
    /// enemy reaches a DeadZone.
    /// </summary>
    public int inimigosmortos; //Inimigos mortos
    /// <summary>
    /// Nonzero blocks every damaging branch of OnTriggerEnter, so overlapping colliders land only
    /// one hit until it is reset.
    /// </summary>
    public int hits;
    private bool deadZoneCounted;

    /// <summary>
    /// Returning IEnumerator makes Unity run Start as a coroutine. Setup happens at once, and the
    /// 2-second wait keeps control off before the enemy may act.
    /// </summary>
    public IEnumerator Start()
    {
        // FindGameObjectWithTag returns null when nothing is tagged Player, so reading transform
        // here then throws.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;

        resistencia = resistenciavalue;

        destroyedObj.active = false;

        dasheffectobj.active = false;

        randomattack = Random.Range(0, 4); //Do 0 ao 3

        // Picks the first wander point in a 30 by 30 square around the player at the player's
        // height; for a player at the origin, x and z each fall in -15 to 15.
        pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));

        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

        control = false;

        yield return new WaitForSeconds(2);

        control = true;
    }

    public void FixedUpdate()
    {
        // Copies the timers into EnemyAnimator.timers before this step changes them, so that array
        // holds the values left by the previous step. Indices 8 and 9 both receive movetoback, and
        // the array needs at least 11 entries.
        GetComponent<EnemyAnimator>().timers[1] = combotimer;

        GetComponent<EnemyAnimator>().timers[2] = dashtimer;

        GetComponent<EnemyAnimator>().timers[3] = kiblasttimer;

        GetComponent<EnemyAnimator>().timers[4] = especialtimer;

        GetComponent<EnemyAnimator>().timers[5] = scapetimer;

        GetComponent<EnemyAnimator>().timers[6] = recomporresisttimer;

        GetComponent<EnemyAnimator>().timers[7] = dist;

        GetComponent<EnemyAnimator>().timers[8] = movetoback;

        GetComponent<EnemyAnimator>().timers[9] = movetoback;

        GetComponent<EnemyAnimator>().timers[10] = jumpbacktimer;

        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

        // Zeroing these every step while control is off cancels any running attack. A coroutine
        // that sets one of these timers during a stun is overridden on the next step.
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

        // Pins the height to -1.53 and clears the quaternion's x and z components, so the enemy
        // stays on the floor and only yaws.
        Vector3 posfixa = transform.position;
        posfixa.y = -1.53f;
        transform.position = posfixa;

        Quaternion rotfixaz = transform.rotation;
        rotfixaz.z = 0;
        transform.rotation = rotfixaz;

        Quaternion rotfixax = transform.rotation;
        rotfixax.x = 0;
        transform.rotation = rotfixax;

        // vetor is shared by both ray fans and is not reset between them. If the combo and dash
        // phases both run in one step, the dash fan starts where the combo fan stopped.
        Vector3 vetor = targetray.forward;

        RaycastHit hit;

        // After death the enemy stops acting, backs away each step, and holds dist at 0. The
        // object itself is only removed by the DeadZone trigger.
        if (vida <= 0)
        {
            MenosVida();
            destroyed = true;
        }

        if (destroyed == true)
        {
            control = false;
            destroyedObj.active = true;

            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);

            dist = 0;
        }

        // Within 10 units of the wander point, a new point is picked inside a 50-unit sphere
        // around the world origin (not around the player), flattened to the player's height.
        if (disttopoint < 10)
        {
            pointtomove = Random.insideUnitSphere * 50;

            pointtomove.y = Player.position.y;
        }

        if (destroyed == false)
        {
            //Distância ao player
            if (Player != null && recomporresisttimer == 0 && destroyed == false)
                dist = Vector3.Distance(myTransform.position, Player.position);

            // For example, with resistenciavalue 5, two ImpulsePunch hits at -4 each bring it to
            // -3 and start recovery here.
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
                control = false;
            }

            // Recovery ends on the first step the timer is negative: a random heading, an escape
            // run lasting scapecooldown, and control handed back.
            if (recomporresisttimer < 0)
            {
                int randrotrect = Random.Range(0, 360);
                Vector3 fogerot = transform.eulerAngles;
                fogerot.y = randrotrect;
                transform.eulerAngles = fogerot;

                scapetimer = scapecooldown;

                recomporresisttimer = 0;
                // This point is 50 units from the enemy's position along the new heading.
                poss = transform.position + transform.forward * 50;
                control = true;
            }

            //Invulnerabilidade
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            if (invuneravel < 0)
            {
                invuneravel = 0;
            }

            // Everything in this block counts down only while the enemy has control, so these
            // timers freeze during a stun.
            if (control == true)
            {
                if (antecipationaction > 0)
                {
                    antecipationaction -= Time.deltaTime;
                }

                if (antecipationaction < 0)
                {
                    antecipationaction = 0;
                }

                //Pausa de ataque
                //Continuar mesmo batido
                if (inattacktimer > 0)
                {
                    inattacktimer -= Time.deltaTime;
                }

                if (inattacktimer < 0)
                {
                    inattacktimer = 0;
                }
                //Combo
                if (invuneravel == 0)
                if (combotimer > 0)
                {
                    combotimer -= Time.deltaTime;

                    int combofound = 0;

                    if (Player != null)
                        posplayer = Player.position;

                    newdist = Vector3.Distance(transform.position, posplayer);

                    if (combofound == 0)
                        transform.Translate(Vector3.forward * Time.deltaTime * speed);

                    // After a hit, vetor stops rotating, leaving it on the ray that hit.
                    for (int d = 0; d < 11; d++)
                    {
                        Debug.DrawRay(targetray.position, vetor * 1, Color.yellow);
                        if (combofound == 0)
                        {
                            if (Physics.Raycast(targetray.position, vetor, out hit, 1, layermask))
                            {
                                StartCoroutine(Punchs());
                                combofound = 1;
                            }

                            vetor = stepAngle * vetor;
                        }
                    }

                    if (combofound == 0 && newdist < 2)
                        combotimer = -0.1f;
                }
                //Chamar combo a seguir ao combo
                if (combotimer < 0)
                {
                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }

                //Recolher
                if (kiblasttimer > 0)
                {
                    kiblasttimer -= Time.deltaTime;
                }

                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }

                //Dash
                if (invuneravel == 0)
                if (dashtimer > 0)
                {
                    dasheffectobj.active = true;

                    dashtimer -= Time.deltaTime;

                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                    int dashfound = 0;

                    if (Player != null)
                        posplayer = Player.position;

                    newdist = Vector3.Distance(transform.position, posplayer);

                    for (int s = 0; s < 11; s++)
                    {
                        Debug.DrawRay(targetray.position, vetor * raydist, Color.green);
                        if (dashfound == 0)
                        {
                            if (Physics.Raycast(targetray.position, vetor, out hit, raydist, layermask))
                            {
                                StartCoroutine(AttackPunch());
                                dashfound = 1;
                            }
                        }

                        vetor = stepAngle * vetor;
                    }

                    if (dashfound == 0 && newdist < 2)
                        dashtimer = -0.1f;
                }

                if (dashtimer < 0)
                {
                    dasheffectobj.active = false;
                    wait = 0;
                    StartCoroutine(AttackPunch());
                    dashtimer = 0;
                }

                //Ataque especial
                if (especialtimer > 0)
                {
                    especialtimer -= Time.deltaTime;
                }

                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                }

                //Fake collider colition
                if (rodaraocolidirTime > 0)
                {
                    rodaraocolidirTime -= Time.deltaTime;
                }

                if (rodaraocolidirTime < 0)
                {
                    rodaraocolidirTime = 0;
                }

                //Berserker
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0)
                    Berserker = 0;

                //Avançar livremente
                if (scapetimer > 0)
                {
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    Quaternion quatdesejadaasasdasdcfggbh = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, quatdesejadaasasdasdcfggbh, Time.deltaTime);
                    scapetimer -= Time.deltaTime;
                }

                if (scapetimer < 0)
                {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }

                //Sair fora a volta
                if (transform.position.x > 25)
                {
                    jumpbacktimer = 0;
                }

                if (transform.position.z > 25)
                {
                    jumpbacktimer = 0;
                }

                if (transform.position.x < -25)
                {
                    jumpbacktimer = 0;
                }

                if (transform.position.z < -25)
                {
                    jumpbacktimer = 0;
                }

                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if (jumpbacktimer < 0)
                {
                    jumpbacktimer = 0;
                }

                //Deslisamento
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

            //Se atacando
            if (atacando == false && atacipationactiontime <= 0 && wait > 0)
            {
                atacipationactiontime = 0;
                wait = 0;
            }

            //Movimento para tras
            if (movetoback > 0)
            {
                movetoback -= Time.deltaTime;

                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }

            if (movetoback < 0)
            {
                movetoback = 0;
                GetComponent<EnemyAnimator>().hit = false;
                GetComponent<EnemyAnimator>().hit1 = false;
                GetComponent<EnemyAnimator>().hitImpact = false;
            }

            //Movimento antes do ataque
            //1v1
            if (control == true && antecipationaction == 0)
            {
                if (randomattack == 0 || randomattack == 1)
                if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
                {
                    // Move our position a step closer to the target.
                    transform.Translate(Vector3.forward * speed * Time.deltaTime);

                    Quaternion quatdesejada2asdasdcfggbh = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, quatdesejada2asdasdcfggbh, rot * Time.deltaTime);
                }

                //Grupo
                if (randomattack == 2 || randomattack == 3)
                {
                    // Group mode within distMin: it rerolls escape, jump back or combo on every
                    // step these idle conditions hold. Each choice sets a timer or atacando, which
                    // stops the next step from rerolling.
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                    {
                        int randomtomove = Random.Range(0, 3); //Do 0 ao 2

                        Debug.Log(randomtomove);

                        if (randomtomove == 0)
                            scapetimer = scapecooldown;

                        if (randomtomove == 1)
                            jumpbacktimer = jumpbackcooldown;

                        if (randomtomove == 2)
                        {
                            StartCoroutine(Combo());

                            atacando = true;
                        }
                    }

                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
                    {
                        // Move our position a step closer to the target.
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);

                        Quaternion quatdesejada2asdasdcfggbh2 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, quatdesejada2asdasdcfggbh2, rot * Time.deltaTime);
                    }
                }
            }

            //Chamar ataques
            //1v1
            if (control == true && antecipationaction == 0)
            {
                if (invuneravel == 0 && scapetimer == 0)
                {
                    if (randomattack == 0 || randomattack == 1)
                    if (dist < distMin && inattacktimer == 0) //Curta faixa
                    {
                        if (wait == 0)
                        {
                            atacipationactiontime = atacipationactioncooldown[randomattack];

                            atacando = true;
                        }

                        wait = 1;
                    }

                    //Grupo
                    if (randomattack == 2 || randomattack == 3)
                    if (dist > 15 && dist < 20 && inattacktimer == 0) //Curta faixa
                    {
                        if (wait == 0)
                        {
                            atacipationactiontime = atacipationactioncooldown[randomattack];

                            atacando = true;
                        }

                        wait = 1;
                    }

                    // Fires only the attack matching randomattack and only if its timer is idle;
                    // the anticipation time is zeroed either way.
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

                //Diminuir o tempo da antecipação apenas se estiver atacando
                if (atacipationactiontime > 0)
                    atacipationactiontime -= Time.deltaTime;
            }

            //Rodar para o player apenas se estiver no alcance
            if (control == true)
            {
                //1v1
                if (randomattack == 0 || randomattack == 1)
                if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
                {
                    Quaternion quatdesejada = default(Quaternion);
                    if (Player != null)
                    {
                        quatdesejada = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                    }

                    transform.rotation = Quaternion.Slerp(myTransform.rotation, quatdesejada, rotspeed * Time.deltaTime);
                }

                //Grupo
                if (randomattack == 2 || randomattack == 3)
                if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
                {
                    Quaternion quatdesejada3 = default(Quaternion);
                    if (Player != null)
                    {
                        quatdesejada3 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                    }

                    transform.rotation = Quaternion.Slerp(myTransform.rotation, quatdesejada3, rotspeed * Time.deltaTime);
                }

                // Keeps facing the player while an anticipation countdown runs without atacando
                // set.
                if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0)
                {
                    // Move our position a step closer to the target.
                    Quaternion quatdesejadaaaa = default(Quaternion);
                    if (Player != null)
                    {
                        quatdesejadaaaa = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                    }

                    transform.rotation = Quaternion.Slerp(myTransform.rotation, quatdesejadaaaa, rotspeed * Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// As a coroutine this can pause. Each damaging branch needs hits at zero and raises it, and
    /// after 0.05 seconds hits is cleared only if this call raised it. The ImpulsePunch branch
    /// waits 1 second first, so that reset comes about 1.05 seconds later.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        int hitsAtStart = hits;
        // deadZoneCounted stops a second trigger from counting the kill twice. The object stays
        // alive for one more second.
        if (colliderTrigger.gameObject.tag == "DeadZone" && !deadZoneCounted)
        {
            deadZoneCounted = true;
            hits++;
            inimigosmortos += 1;
            PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);

            Destroy(gameObject, 1);
        }

        // Fire: sets a new yaw at random within 50 degrees either side of the yaw facing the world
        // origin, for example 130 to 230 when that yaw is 180. It then blocks turning toward the
        // player for rodaraocolidirCooldown.
        if (rodaraocolidirTime == 0)
        if (colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;

            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);

            transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }

        // KiBlastStun costs resistance but no life and gives half the normal knockback.
        if (Berserker == 0 && scapetimer == 0)
        if (hits == 0)
        if (colliderTrigger.gameObject.name == "KiBlastStun")
        {
            resistencia--;

            hits++;

            movetoback = movetobackcooldown[0] / 2;
        }

        if (invuneravel == 0)
        {
            //Impulse punch stun e impulse
            if (Berserker == 0)
            if (scapetimer == 0)
            if (hits == 0)
            if (colliderTrigger.gameObject.name == "ImpulsePunch")
            {
                control = false;

                vida -= 1;

                hits++;

                GetComponent<EnemyAnimator>().hit1 = true;

                yield return new WaitForSeconds(1);
                control = true;

                resistencia -= 4;

                movetoback = movetobackcooldown[0];
            }

            //Kiblast
            if (Berserker == 0)
            if (scapetimer == 0)
            if (hits == 0)
            if (colliderTrigger.gameObject.name == "ImpulseKiblast")
            {
                resistencia -= 1;
                vida -= 1;

                hits++;

                GetComponent<EnemyAnimator>().hit = true;

                movetoback = movetobackcooldown[0];
            }

            //Especial ataque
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

                resistencia -= 4;
                vida -= 1;

                hits++;

                GetComponent<EnemyAnimator>().hitImpact = true;

                movetoback = movetobackcooldown[1];
            }
        }

        yield return new WaitForSeconds(0.05f);
        if (hits > hitsAtStart) hits = 0;
    }

    //Ataques ---------------------------------------------------------------------over
    public IEnumerator Combo()
    {
        yield return new WaitForSeconds(1);

        combotimer = combocooldown;
        inattacktimer = combotimer;
    }

    /// <summary>
    /// Zeroes combotimer first, so a combo phase started elsewhere ends here. It shows the four
    /// punch effects in turn, each appearing after 0.1 s and hidden 0.1 s later (0.8 s in all),
    /// then waits 0.5 s before releasing the attack. punchseffects needs four entries.
    /// </summary>
    public IEnumerator Punchs()
    {
        combotimer = 0;
        GetComponent<EnemyAnimator>().combo = true;

        int randanim = 0;

        if (control == true)
        if (invuneravel == 0)
        {
            // Parenting the combo object to the enemy makes it follow the enemy's movement.
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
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

        randomattack = Random.Range(0, 4); //Do 0 ao 3

        yield return new WaitForSeconds(0.5f);

        atacando = false;
        GetComponent<EnemyAnimator>().combo = false;
        wait = 0;
    }

    /// <summary>
    /// Sets the anticipation lock and the timers, waits the whole cooldown, then spawns the blast
    /// unparented at the target point if the enemy still has control and is not invulnerable.
    /// </summary>
    public IEnumerator Kiblast()
    {
        antecipationaction = antecipationactioncooldown;

        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;

        yield return new WaitForSeconds(kiblastcooldown);

        if (control == true)
        if (invuneravel == 0)
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);

        randomattack = Random.Range(0, 4); //Do 0 ao 3

        wait = 0;
    }

    /// <summary>
    /// Berserker starts at once. The special object spawns after 1 second, and the method ends at
    /// especialcooldown; with 3, it spawns at 1 s and finishes at 3 s.
    /// </summary>
    public IEnumerator Especial()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimator>().especial = true;

        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;

        yield return new WaitForSeconds(1);

        if (control == true)
        if (invuneravel == 0)
            Instantiate(especialObj, target.transform.position, target.transform.rotation);

        yield return new WaitForSeconds(especialcooldown - 1);

        randomattack = Random.Range(0, 4); //Do 0 ao 3
        GetComponent<EnemyAnimator>().especial = false;

        wait = 0;
    }

    /// <summary>
    /// The 1-second wind-up, then Berserker and the dash phase that FixedUpdate runs.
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
    /// Zeroes dashtimer first, so the raycast and timeout paths cannot both start it in one phase.
    /// The dash object spawns at once, and the flags clear after 0.5 seconds.
    /// </summary>
    public IEnumerator AttackPunch()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimator>().powerPunch = true;
        if (control == true)
        if (invuneravel == 0)
            Instantiate(dashObj, target.transform.position, target.transform.rotation);

        yield return new WaitForSeconds(0.5f);

        GetComponent<EnemyAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;

        dasheffectobj.active = false;

        randomattack = Random.Range(0, 4); //Do 0 ao 3
    }

    /// <summary>
    /// FixedUpdate calls this every step while vida is zero or below, just before setting
    /// destroyed.
    /// </summary>
    public void MenosVida()
    {
    }
}
