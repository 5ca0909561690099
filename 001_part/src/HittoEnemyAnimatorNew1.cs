/*
 * Drives one enemy's fighting AI on every physics step. It uses a set of float countdowns (combo,
 * dash, ki blast, special, escape, jump back, slide, berserk, stun, knockback) that tick down by
 * Time.deltaTime; a positive value blocks or drives behaviour, and a value pushed below zero fires
 * a one-step finishing action before being reset to zero. randomattack (0 to 3) picks the style: 0
 * and 1 wander and strike inside distMin, while 2 and 3 strike at 15 to 20 units and may escape,
 * hop back or combo when close. A windup in atacipationactiontime comes first, then FixedUpdate
 * starts Combo, Kiblast, Dash or Especial, and the coroutines that finish an attack reroll
 * randomattack. OnTriggerEnter applies damage by collider name and starts knockback and stuns
 * through movetoback and resistencia.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class HittoEnemyAnimatorNew1 : MonoBehaviour {

    /// <summary>
    /// stepAngle is a 5-degree yaw about world up. Each ray fan applies it after every probe, so 11
    /// probes sweep from straight ahead to 50 degrees to one side.
    /// </summary>
    public HittoEnemyAnimatorNew1() {
        stepAngle = Quaternion.AngleAxis (5, Vector3.up);
    }

    /// <summary>
    /// control gates every AI action in FixedUpdate. atacando is true during a windup or attack and
    /// blocks wandering.
    /// </summary>
    public bool control, atacando;
    /// <summary>
    /// Each damaging trigger lowers vida by one. At zero or below, FixedUpdate sets destroyed.
    /// </summary>
    public int vida;
    public Transform Player, myTransform;
    public Animator anim;
    /// <summary>
    /// invuneravel is loaded from invunecooldown when a stun starts. While it is positive, windups
    /// and movement are blocked and the punch, ki blast and special triggers do no damage.
    /// </summary>
    public float invuneravel, invunecooldown;
    /// <summary>
    /// resistencia is lowered by hits. Once it drops below zero it is refilled from
    /// resistenciavalue and a stun starts; for example, with a value of 5, two ImpulsePunch hits
    /// give 1 and then -3.
    /// </summary>
    public int resistencia, resistenciavalue;
    /// <summary>
    /// Stun countdown. While it is positive, control is forced off and dist is not refreshed.
    /// </summary>
    public float recomporresisttimer, resistenciacooldown;
    public float speed, rotspeed, dashspeed;
    public GameObject target;
    public Transform targetray;
    public float raydist;
    public float inattacktimer;
    public float combotimer, combocooldown;
    public GameObject comboObj;
    public float dashtimer, dashcooldown;
    public GameObject dashObj;
    public float kiblasttimer, kiblastcooldown;
    public GameObject kiblastObj;
    public float especialtimer, especialcooldown;
    public GameObject especialObj;
    public float movetoback;
    /// <summary>
    /// Index 0 is the knockback for punch and ki blast hits (half of it for KiBlastStun), and index
    /// 1 is for the special, so at least two entries are needed.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime, rodaraocolidirCooldown;
    public float atacipationactiontime;
    /// <summary>
    /// Indexed by randomattack, so at least four entries are needed.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// wait is set to 1 once a windup starts, so being in range on later steps does not restart it.
    /// It is cleared on leaving range or when an attack finishes.
    /// </summary>
    public int wait;
    public float waitreturn;
    public float antecipationaction, antecipationactioncooldown;
    public float scapetimer, scapecooldown;
    public float jumpbacktimer, jumpbackcooldown;
    public float slide, slidecooldown;
    public float Berserker, Berserkercooldown;
    public float dist, distMax, distMin;
    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so every reroll gives 0 to 3.
    /// </summary>
    public int randomattack = 0;
    public LayerMask layermask;
    public Quaternion stepAngle;
    public Vector3 InitialRotaion;
    public Vector3 poss;
    /// <summary>
    /// Runs as a coroutine. It randomises yaw, fills resistencia, hides the death and dash effects,
    /// and picks a first attack style and a wander point, then holds control off for two seconds
    /// before the AI starts.
    /// </summary>
    public IEnumerator Start() {
        Player = GameObject.FindGameObjectWithTag ("Player").transform;
        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = Random.Range (0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;

        randomattack = Random.Range (0, 4);
        // Wander point within 15 units of the player on x and z; a player at (0, y, 0) gives a
        // point in the square from -15 to 15.
        pointtomove = new Vector3 (Random.Range (Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range (Player.position.z - 15, Player.position.z + 15));
        // Starts from the saved kill total so the increments in OnTriggerEnter build on it.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        control = false;
        yield return new WaitForSeconds (2);
        control = true;
    }
    /// <summary>
    /// Wander target. FixedUpdate replaces it once the enemy comes within 10 units of it.
    /// </summary>
    public Vector3 pointtomove;
    public float disttopoint, rot;
    /// <summary>
    /// The order of steps matters. Falling is handled before death, and stun and invulnerability
    /// are settled before the control-gated timers, so a stun or hit in the same step already
    /// blocks movement and attacks.
    /// </summary>
    public void FixedUpdate() {


        // Copies the countdowns into the EnemyAnimator's timers array each step; indices 1 to 10
        // are written, so that array needs at least 11 slots.
        GetComponent<EnemyAnimator> ().timers [1] = combotimer;
        GetComponent<EnemyAnimator> ().timers [2] = dashtimer;
        GetComponent<EnemyAnimator> ().timers [3] = kiblasttimer;
        GetComponent<EnemyAnimator> ().timers [4] = especialtimer;
        GetComponent<EnemyAnimator> ().timers [5] = scapetimer;
        GetComponent<EnemyAnimator> ().timers [6] = recomporresisttimer;
        GetComponent<EnemyAnimator> ().timers [7] = dist;
        GetComponent<EnemyAnimator> ().timers [8] = movetoback;
        GetComponent<EnemyAnimator> ().timers [9] = movetoback;
        GetComponent<EnemyAnimator> ().timers [10] = jumpbacktimer;

        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

        // While control is off, the combo, dash, special, escape and ki blast timers are zeroed
        // every step, so none of them resumes when control returns.
        if (control == false) {
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            scapetimer = 0;
            kiblasttimer = 0;
            atacando = false;
        }

        myTransform = transform;
        disttopoint = Vector3.Distance (myTransform.position, pointtomove);
        // While not falling, height is pinned to -1.53 and the x and z rotation components are
        // dropped, keeping the enemy upright on that plane.
        if (caindo == false) {
            Vector3 groundPosition = transform.position;
            groundPosition.y = -1.53f;
            transform.position = groundPosition;
        }
        if (caindo == false) {
            Quaternion flatRotationZ = transform.rotation;
            flatRotationZ.z = 0;
            transform.rotation = flatRotationZ;
        }
        if (caindo == false) {
            Quaternion flatRotationX = transform.rotation;
            flatRotationX.x = 0;
            transform.rotation = flatRotationX;
        }



        // Falling starts at the DeadZone trigger. The direction is chosen once, because each
        // branch only sets caidoDirection when it is still 0: forward (1) when there is no
        // knockback, backward (2) when knocked back or dead.
        if (caindo == true) {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            if (movetoback == 0) {
                if (caidoDirection == 0)
                    caidoDirection = 1;
                if (caidoDirection == 1) {
                    float fallAngle = Mathf.Lerp (transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    
                    Vector3 fallEuler = transform.eulerAngles;
                    fallEuler.x = fallAngle;
                    transform.eulerAngles = fallEuler;
                    transform.Translate (Vector3.forward * Time.deltaTime * speed);
                }
            }
            if (movetoback > 0 || destroyed == true) {
                if (caidoDirection == 0)
                    caidoDirection = 2;
                if (caidoDirection == 2) {
                    // Holding movetoback at 1 keeps it positive, so the knockback block further
                    // down also keeps pushing the enemy backward each step while alive.
                    movetoback = 1;
                    float fallAngle = Mathf.LerpAngle (transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    
                    Vector3 fallEuler = transform.eulerAngles;
                    fallEuler.x = fallAngle;
                    transform.eulerAngles = fallEuler;
                    transform.Translate (Vector3.back * Time.deltaTime * speed);
                }
            }

        }


        // tdir restarts from targetray's forward each step; both ray fans rotate this same vector
        // in place.
        Transform tcurrent = targetray;
        Vector3 tdir = tcurrent.forward;
        RaycastHit thit = default(RaycastHit);

        //Mortos
        if (vida <= 0) {
            MenosVida ();
            destroyed = true;
        }

        if (destroyed == true) {
            control = false;
            destroyedObj.active = true;
            transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }

        // The new wander point lies within 50 units of the world origin, not of the enemy, with
        // its height matched to the player.
        if (disttopoint < 10) {
            pointtomove = Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;
        }
        // Everything below runs only while the enemy is alive.
        if (destroyed == false) {


            //Distancia
            if (Player != null && recomporresisttimer == 0 && destroyed == false)
                dist = Vector3.Distance (myTransform.position, Player.position);

            //Resistência
            if (resistencia < 0) {
                Debug.Log ("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            // Each step the stun lasts forces control off, which also zeroes the attack timers
            // above.
            if (recomporresisttimer > 0) {

                recomporresisttimer -= Time.deltaTime;

                control = false;

            }

            // Runs only in the step the stun timer goes below zero. poss is a point 50 units ahead of
            // the enemy along the new facing, and the escape run steers toward it.
            if (recomporresisttimer < 0) {
                Vector3 recoverEuler = transform.eulerAngles;
                recoverEuler.y = Random.Range (0, 360);
                transform.eulerAngles = recoverEuler;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;

            }

            //Tempo de Invunerabilidade
            if (invuneravel > 0) {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }


            if (invuneravel < 0)
                invuneravel = 0;


            //Desativa os objetos dos ataques
            if (movetoback > 0) {
                for (int b = 0; b < punchseffects.Length; b++) {
                    punchseffects [b].active = false;
                }
                
            }


            // The countdowns in this block only tick while control is on, so anticipation,
            // hit-turn, berserk, jump back and slide pause during a stun.
            if (control == true) {

                //TimerAntecipationActionc
                {
                    if (antecipationaction > 0)
                        antecipationaction -= Time.deltaTime;
                    if (antecipationaction < 0)
                        antecipationaction = 0;
                }

                {
                    if (inattacktimer > 0)
                        inattacktimer -= Time.deltaTime;
                    if (inattacktimer < 0)
                        inattacktimer = 0;
                }

                //Ataque Combo
                if (invuneravel == 0 && combotimer > 0) {
                    combotimer -= Time.deltaTime;


                    int sent = 0;

                    if (Player != null)
                        posplayer = Player.position;

                    newdist = Vector3.Distance (transform.position, posplayer);

                    if (sent == 0)
                        transform.Translate (Vector3.forward * Time.deltaTime * speed);

                    // The loop counter is a local int and does not refer to the target field.
                    for (int target = 0; target < 11; target++) {
                        Debug.DrawRay (targetray.position, tdir * (1), Color.yellow);

                        if (sent == 0) {
                            if (Physics.Raycast (targetray.position, tdir, out thit, (1), layermask)) {
                                StartCoroutine (Punchs ());
                                sent = 1;
                            }
                            tdir = stepAngle * tdir;
                        }
                    }
                
                    if (sent == 0 && newdist < 2) {
                        combotimer = -0.1f;
                        sent = 1;
                    }


                }

                // Any negative combotimer, whether from proximity, timeout or leftover, launches
                // the punch sequence once and then resets to 0.
                if (combotimer < 0) {
                    wait = 0;
                    StartCoroutine (Punchs ());
                    combotimer = 0;
                }




                //Ataque Kiblast
                if (kiblasttimer > 0)
                    kiblasttimer -= Time.deltaTime;
                // The ki blast ends when its timer crosses zero, which clears atacando so
                // wandering can resume.
                if (kiblasttimer < 0) {
                    atacando = false;
                    kiblasttimer = 0;
                }


                //Ataque Dash
                if (invuneravel == 0 && dashtimer > 0) {
                    dasheffectobj.active = true;
                    dashtimer -= Time.deltaTime;
                    transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);

                    int sent = 0;

                    if (Player != null)
                        posplayer = Player.position;

                    newdist = Vector3.Distance (transform.position, posplayer);

                    for (int target = 0; target < 11; target++) {
                        Debug.DrawRay (targetray.position, tdir * raydist, Color.green);

                        if (sent == 0 && Physics.Raycast (targetray.position, tdir, out thit, raydist, layermask)) {
                            StartCoroutine (AttackPunch ());
                            sent = 1;
                        }
                        tdir = stepAngle * tdir;
                    }

                    if (sent == 0 && newdist < 2) {
                        dashtimer = -0.1f;
                        sent = 1;
                    }

                }

                // The dash finisher hides the dash effect and launches AttackPunch whether the
                // dash ended by ray hit, proximity or timeout.
                if (dashtimer < 0) {
                    dasheffectobj.active = false;
                    wait = 0;
                    StartCoroutine (AttackPunch ());
                    dashtimer = 0;
                }



                //Ataque Especial
                if (especialtimer > 0)
                    especialtimer -= Time.deltaTime;
                if (especialtimer < 0) {
                    atacando = false;
                    especialtimer = 0;
                }



                //Tempo se Virar
                if (rodaraocolidirTime > 0) {
                    rodaraocolidirTime -= Time.deltaTime;
                }

                if (rodaraocolidirTime < 0)
                    rodaraocolidirTime = 0;



                //Tempo Berserker
                if (Berserker > 0) {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0)
                    Berserker = 0;



                //Correr para trás
                if (scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0) {
                    dasheffectobj.active = true;
                    transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
                
                    Quaternion targetRotation = Quaternion.LookRotation (poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp (myTransform.rotation, targetRotation, Time.deltaTime);
                
                    scapetimer -= Time.deltaTime;
                }

                if (scapetimer < 0) {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }



                //Pulo Para Trás
                if (transform.position.x > 25)
                    jumpbacktimer = 0;
                if (transform.position.z > 25)
                    jumpbacktimer = 0;
                if (transform.position.x < -25)
                    jumpbacktimer = 0;
                if (transform.position.z < -25)
                    jumpbacktimer = 0;

                if (jumpbacktimer > 0) {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate (-Vector3.forward * Time.deltaTime * speed);
                
                }

                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;


                //Slide
                if (slide > 0) {
                    if (combotimer == 0 || dashtimer == 0) {
                        transform.Translate (Vector3.forward * Time.deltaTime * slide * 5);
                        slide -= Time.deltaTime;
                    }
                }

                if (slide < 0) {
                    slide = 0;
                    atacando = false;
                }
            }
            // Once the windup has run out and no attack is active, wait is cleared so a new windup
            // may begin.
            if (atacando == false) {
                if (atacipationactiontime <= 0 && wait > 0) {
                    atacipationactiontime = 0;
                    wait = 0;
                }

                if (atacipationactiontime <= 0)
                    atacipationactiontime = 0;
            }

            // Knockback runs whether or not control is on. When it ends, the hit flags set by
            // OnTriggerEnter are cleared on the EnemyAnimator.
            if (movetoback > 0) {
                movetoback -= Time.deltaTime;
                transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
            }

            if (movetoback < 0) {
                movetoback = 0;
                GetComponent<EnemyAnimator> ().hit = false;
                GetComponent<EnemyAnimator> ().hit1 = false;
                GetComponent<EnemyAnimator> ().hitImpact = false;
            }

            //Movimentação
            if (control && antecipationaction == 0) {

                // Styles 0 and 1 head toward pointtomove while farther than distMin from the
                // player, and stop once inside it.
                if (randomattack == 0 || randomattack == 1) {
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0) {
                        transform.Translate (Vector3.forward * speed * Time.deltaTime);
                    
                        Quaternion targetRotation = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp (myTransform.rotation, targetRotation, rot * Time.deltaTime);
                    }
                }

                // Styles 2 and 3, when closer than distMin and fully idle, pick escape, jump back
                // or combo with equal odds. picks is a fresh local, so a choice is made on every
                // eligible step.
                if (randomattack == 2 || randomattack == 3) {
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0) {

                        int picks = 0;

                        if(picks == 0) {
                            int random = Random.Range(0, 3);
                            Debug.Log(random);
                            // This escape reuses whatever poss holds from the last stun recovery.
                            if(random == 0) scapetimer = scapecooldown;
                            if(random == 1) jumpbacktimer = jumpbackcooldown;
                            if(random == 2)
                            {
                                atacando = true;
                                Combo();
                            }
                            picks++;
                            Debug.Log(picks);
                        }
                    }

                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
                        transform.Translate (Vector3.forward * speed * Time.deltaTime);
                        
                        Quaternion targetRotation = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp (myTransform.rotation, targetRotation, rot * Time.deltaTime);
                    }
                }
            }


            //Ataque
            if (control && antecipationaction == 0) {
                if (invuneravel == 0 && scapetimer == 0) {
                    if (atacipationactiontime == 0 && invuneravel == 0) {
                        if (randomattack == 0 || randomattack == 1) {
                            if (dist < distMin) {
                                Debug.Log("area1");

                                if (inattacktimer == 0) {
                        
                        
                                    if (wait == 0) {
                                        // The windup length comes from the per-style array. For
                                        // example, an entry of 1 for style 2 starts a dash about
                                        // one second later.
                                        atacipationactiontime = atacipationactioncooldown [randomattack];

                                        atacando = true;
                                        Debug.Log("area2");
                                    }
                                    wait = 1;
                                    Debug.Log("area3");
                                }
                            }
                            else {
                                wait = 0;
                                atacando = false;
                            }
                        }

                        if (randomattack == 2 || randomattack == 3) {
                            if (dist > 15 && dist < 20) {
                                Debug.Log("area1");

                                if (inattacktimer == 0) {
                        
                        
                                    if (wait == 0) {
                                        atacipationactiontime = atacipationactioncooldown [randomattack];

                                        atacando = true;
                                        Debug.Log("area2");
                                    }
                                    wait = 1;
                                    Debug.Log("area3");
                                }
                            }
                            else {
                                wait = 0;
                                atacando = false;
                            }
                        }
                    }

                    // A negative windup survives only while atacando is true, because the clamp
                    // above runs only when it is false. The attack therefore fires on the step
                    // after the countdown at the end of this block crosses zero, and only if every
                    // other action timer is idle.
                    if (atacando && atacipationactiontime < 0) {
                        if (randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
                            Combo ();
                        if (randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
                            StartCoroutine (Kiblast ());
                        if (randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
                            StartCoroutine (Dash ());
                        if (randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
                            StartCoroutine (Especial ());
                        atacipationactiontime = 0;
                    }
                }

                // The countdown below zero is deliberate: it is the signal the launch check above
                // waits for.
                if (atacipationactiontime > 0)
                    atacipationactiontime -= Time.deltaTime;
            }

            //Rodar para o player caso forar atacado no físico ou projetil
            if (control) {
            
                if (randomattack == 0 || randomattack == 1) {
                    {
                        if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax) {
                        
                            Quaternion targetRotation = default(Quaternion);
                            if (Player != null)
                                targetRotation = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp (myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
                        }
                    }

                }

                if (randomattack == 2 || randomattack == 3) {
                    {
                        if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20) {
                        
                            Quaternion targetRotation = default(Quaternion);
                            if (Player != null)
                                targetRotation = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp (myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
                        }
                    }
                    
                }
                
                // During a windup that is not yet an attack, the enemy also keeps turning toward
                // the player.
                if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0) {
                    Quaternion targetRotation = default(Quaternion);
                    if (Player != null)
                        targetRotation = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp (myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
                }
            }
        }

    }




    //Dano no inimigo fisico
    public int hits;
    /// <summary>
    /// Spawned as a child on an ImpulsePunch hit, so it follows the knockback slide.
    /// </summary>
    public GameObject groundSmokeSlide;

    /// <summary>
    /// Unity runs this message as a coroutine. Hits are told apart by tag for DeadZone and Fire and
    /// by object name for the damage colliders.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger) {
        {
            // caindo keeps one fall from counting twice. The count is saved at once because
            // the object is destroyed one second later.
            if (colliderTrigger.gameObject.tag == "DeadZone" && !caindo) {
                hits++;
                inimigosmortos++;
                PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
                caindo = true;
                Destroy(gameObject, 1);
            }
        }
        
        //Rodar

        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire") {
                        rodaraocolidirTime = rodaraocolidirCooldown;
            Quaternion hitrot = Quaternion.LookRotation (-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range (hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }

        // KiBlastStun is not gated by invulnerability. It costs one resistencia and half the
        // normal knockback, but no vida.
        if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun") {
            resistencia--;
            hits++;
            movetoback = movetobackcooldown[0] / 2;

        }

        if (invuneravel == 0) {
        
            //Physic Ataque
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch") {
                control = false; 

                vida--;
                hits++;
                GetComponent<EnemyAnimator> ().hit1 = true;
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];

                
                GameObject slidesmoke = Instantiate (groundSmokeSlide, transform.position, transform.rotation) as GameObject;
                slidesmoke.transform.parent = transform;
            }
        
        
            //Projetil dano
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast") {
                resistencia--;
                vida--;
                hits++;
                GetComponent<EnemyAnimator> ().hit = true;
                movetoback = movetobackcooldown[0];
            }
        
            //Fainting
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial") {   
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;
                scapetimer = 0;
                dasheffectobj.active = false;
                Berserker = 0;
                atacando = false;
                resistencia -= 4;
                vida--;
                hits++;
                GetComponent<EnemyAnimator> ().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }
        

        //Fim do dano
        yield return new WaitForSeconds (0.05f);
        hits = 0;
    }

    public Vector3 posplayer;
    public float newdist;




    //Ataque Combo

    public void Combo() {
        combotimer = combocooldown;
        inattacktimer = combotimer;


    }

    public GameObject[] punchseffects;
    public GameObject speedbody;
    /// <summary>
    /// combotimer is zeroed first so neither the ray hit nor the negative-timer finisher launches a
    /// second sequence. comboObj is spawned at the target only when controllable and not
    /// invulnerable.
    /// </summary>
    public IEnumerator Punchs() {
        combotimer = 0;
        GetComponent<EnemyAnimator> ().combo = true;

        int randanim = 0;


        if (control == true && invuneravel == 0) {
            GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }

        // There are four punches, each shown for 0.1 seconds after a 0.1-second gap: 0.8 seconds
        // in all, so punchseffects needs at least four entries. The next 0.5 seconds bring the
        // sequence to 1.3 seconds before atacando clears.
        int r = 0;
        while (r < 4) {
            speedbody.active = false;
            if (r == 0) {
                yield return new WaitForSeconds (0.1f);
                punchseffects [r].active = true;
            }
            if (r == 1) {
                yield return new WaitForSeconds (0.1f);
                punchseffects [r].active = true;
            }
            if (r == 2) {
                yield return new WaitForSeconds (0.1f);
                punchseffects [r].active = true;
            }
            if (r == 3) {
                yield return new WaitForSeconds (0.1f);
                punchseffects [r].active = true;
            }

            yield return new WaitForSeconds (0.1f);
            punchseffects[r].active = false;

            Debug.Log(randanim);


            r++;
        }


        speedbody.active = true;
        // The next style is rolled before the final pause, so the next windup can use it.
        randomattack = Random.Range (0, 4);
        yield return new WaitForSeconds (0.5f);
        atacando = false;
        GetComponent<EnemyAnimator> ().combo = false;

        wait = 0;
        

    }








    //Ataque KiBlast

    public IEnumerator Kiblast() {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds (kiblastcooldown);

        if (control == true && invuneravel == 0)
            Instantiate (kiblastObj, target.transform.position, target.transform.rotation);

        randomattack = Random.Range (0, 4);
        wait = 0;
    }








    //Ataque Revolta

    public IEnumerator Especial() {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimator> ().especial = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds (0.5f);

        if (control == true && invuneravel == 0)
            Instantiate (especialObj, target.transform.position, target.transform.rotation);


        yield return new WaitForSeconds (especialcooldown - 1);
        randomattack = Random.Range (0, 4);
        GetComponent<EnemyAnimator> ().especial = false;
        wait = 0;
    }








    //Ataque Dash
    public GameObject dasheffectobj;

    /// <summary>
    /// There is one second of anticipation before the dash phase. FixedUpdate then moves the enemy
    /// and launches AttackPunch when the dash ends.
    /// </summary>
    public IEnumerator Dash() {
        antecipationaction = antecipationactioncooldown;
        yield return new WaitForSeconds (1);

        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Spawns dashObj and raises powerPunch for 0.5 seconds, then clears windup, attack and wait
    /// state and rerolls the style.
    /// </summary>
    public IEnumerator AttackPunch() {

        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimator> ().powerPunch = true;
        if (control == true && invuneravel == 0)
            Instantiate (dashObj, target.transform.position, target.transform.rotation);

        yield return new WaitForSeconds (0.5f);
        GetComponent<EnemyAnimator> ().powerPunch = false;
        atacipationactiontime = 0;

        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = Random.Range (0, 4);

    }

    /// <summary>
    /// This is the kill count kept under the InimigosMortos PlayerPrefs key. It is re-read every
    /// step, so kills saved by other enemies are included before this one adds to it.
    /// </summary>
    public int inimigosmortos;


    //Morto

    public bool destroyed;
    public GameObject destroyedObj;

    public void MenosVida() {
    }

    /// <summary>
    /// caindo is set by the DeadZone trigger and never cleared here; it switches FixedUpdate from
    /// ground clamping to the fall motion.
    /// </summary>
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// 0 means the direction is not chosen yet, 1 means falling forward, 2 means falling backward.
    /// </summary>
    public int caidoDirection;
}
