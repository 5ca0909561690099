/*
 * Drives an enemy that wanders, winds up and performs one of four attacks, reacts to hits and
 * recovers after being staggered. Start randomizes the facing, the wander point and the chosen
 * attack, then holds control off for two seconds. FixedUpdate counts down a set of shared timers
 * and reads them to decide movement, facing and when to launch an attack. The attack coroutines
 * mostly set those timers and spawn objects, and FixedUpdate then carries out the charge or punch
 * pursuit that the timers describe. OnTriggerEnter lowers vida and resistencia and starts
 * knockback, and each physics step copies several timers into the timers array of an EnemyAnimator
 * on the same object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KyabeEnemyAnimator : MonoBehaviour
{
    /// <summary>
    /// When false, FixedUpdate zeroes the attack and escape timers and skips the movement, wind-up
    /// and facing blocks. The knockback and recovery countdowns still run.
    /// </summary>
    public bool control;
    /// <summary>
    /// Set true when a wind-up starts or when a close-range Combo is picked. While it is true the
    /// enemy does not wander and no new wind-up can begin.
    /// </summary>
    public bool atacando ;
    /// <summary>
    /// At zero or below, FixedUpdate calls MenosVida and marks the enemy destroyed.
    /// </summary>
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Seconds of invulnerability left, set to invunecooldown when resistance breaks. While it is
    /// positive, atacando is forced off and the Impulse hits in OnTriggerEnter are ignored. An
    /// active Berserker forces it back to 0.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Stagger meter, refilled from resistenciavalue. It breaks only once it drops below zero. With
    /// resistenciavalue 3, one ImpulsePunch (-4) leaves -1 and breaks it, while three
    /// ImpulseKiblast hits leave exactly 0 and do not.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    /// <summary>
    /// Recovery countdown. While it is positive, control is forced off and dist is not refreshed.
    /// Decrementing it past zero is what triggers the random-heading escape.
    /// </summary>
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
    /// Knockback durations. Index 0 is used for the punch and the ki blast, and half of it for the
    /// stun. Index 1 is used for the special, so the array needs at least two entries.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    public float atacipationactiontime;
    /// <summary>
    /// Wind-up seconds, indexed by randomattack, so the array needs four entries.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Latch that makes the wind-up time get assigned once per attack. It is set to 1 while the
    /// enemy is in range and cleared by the attack coroutines or when no attack is pending.
    /// </summary>
    public int wait;

    /// <summary>
    /// Seconds after an attack starts during which the wander and wind-up blocks are skipped. It
    /// counts down only while control is true.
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
    /// While positive, invuneravel is held at 0 and the KiBlastStun, ImpulsePunch and
    /// ImpulseKiblast hits are ignored. Especial and Dash set it.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;

    /// <summary>
    /// Once true, the enemy loses control and drifts backward every step. Nothing in this class
    /// sets it back to false.
    /// </summary>
    public bool destroyed;
    public GameObject destroyedObj;
    public float dist;
    public float distMax;
    public float distMin;
    /// <summary>
    /// Five-degree yaw step. Applied between eleven rays, the sweep covers 0 to 50 degrees to one
    /// side of targetray's forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis (5, Vector3.up);
    /// <summary>
    /// Attack choice: 0 is Combo, 1 is Kiblast, 2 is Dash and 3 is Especial. Choices 0 and 1 attack
    /// when closer than distMin; 2 and 3 attack from between 15 and 20 units away.
    /// </summary>
    public int randomattack;
    public LayerMask layermask;
    public Vector3 InitialRotaion;
    public Vector3 poss;
    /// <summary>
    /// Wander target. The enemy walks toward this point rather than at the player, and picks a new
    /// one once it gets within 10 units.
    /// </summary>
    public Vector3 pointtomove;
    public float disttopoint;
    public float rot;
    public Vector3 posplayer;
    public float newdist;

    public GameObject[] punchseffects;

    public GameObject speedbody;

    public int inimigosmortos;

    public int hits;
    private bool deadZoneCounted;

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so the two-second wait holds control off
    /// without blocking the frame. Random.Range(0, 4) on ints yields 0 to 3. The method needs a
    /// Player-tagged object and needs destroyedObj and dasheffectobj to be assigned.
    /// </summary>
    public virtual IEnumerator Start ()
    {
        Player = GameObject.FindGameObjectWithTag ("Player").transform;
        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = Random.Range (0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        randomattack = Random.Range (0, 4);
        // Random point in a 30 by 30 square centred on the player, at the player's height. For
        // example, a player at (4, 0, -2) gives x in -11..19 and z in -17..13.
        pointtomove = new Vector3 (Random.Range (Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range (Player.position.z - 15, Player.position.z + 15));
        inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");
        control = false;
        yield return new WaitForSeconds (2);
        control = true;
    }

    /// <summary>
    /// Order within a step matters. Recovery and invulnerability are handled before the attack
    /// timers. The wind-up launch check also runs before the wind-up decrement, so an attack starts
    /// on the step after its wind-up time turns negative.
    /// </summary>
    public virtual void FixedUpdate ()
    {
        // Needs an EnemyAnimator whose timers array has at least 11 entries. Slots 8 and 9 both
        // mirror movetoback, and slot 0 is not written here.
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

        // Re-read every step so that a kill counted in OnTriggerEnter adds to the latest stored
        // total, including kills that other enemies have written.
        inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");

        // Dropping control cancels any attack in progress, because the coroutines hand their work
        // to FixedUpdate through these timers.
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

        // Pins the height to a fixed floor level. It also zeroes the quaternion's x and z
        // components, so only turning about the vertical axis remains whatever pushes the body.
        transform.position = new Vector3 (transform.position.x, -1.53f, transform.position.z);
        transform.rotation = new Quaternion (transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
        transform.rotation = new Quaternion (0, transform.rotation.y, transform.rotation.z, transform.rotation.w);

        Vector3 forward = targetray.forward;
        RaycastHit hit = new RaycastHit ();
        // MenosVida is called on every step while vida stays at or below zero, not just once.
        if (vida <= 0) {
            MenosVida ();
            destroyed = true;
        }
        if (destroyed == true) {
            control = false;
            destroyedObj.active = true;
            // A destroyed enemy slides backward at movetobackforce. Zeroing dist means timers[7]
            // reports 0 from then on.
            transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
            dist = 0;
        }

        // The replacement point lies within 50 units of the world origin, not of the player, and
        // is set to the player's height. This runs even after the enemy is destroyed.
        if (disttopoint < 10) {
            pointtomove = Random.insideUnitSphere * 50;
            pointtomove.y = Player.position.y;
        }
        if (destroyed == false) {
            // While recovering, dist keeps its last value.
            if (Player != null && recomporresisttimer == 0 && destroyed == false) {
                dist = Vector3.Distance (myTransform.position, Player.position);			
            }
            // Exactly zero does not trigger this. Refilling the meter here and starting
            // invulnerability gives the enemy a recovery period before it can be staggered again.
            if (resistencia < 0) {
                Debug.Log ("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            if (recomporresisttimer > 0) {
                recomporresisttimer -= Time.deltaTime;
                control = false;
            } 
            // The timer only becomes negative by being decremented past zero, so a
            // resistenciacooldown of 0 never starts this escape. The enemy then turns to a random
            // yaw and dashes for scapecooldown seconds.
            if (recomporresisttimer < 0) {
                int dot = Random.Range (0, 360);
                transform.eulerAngles = new Vector3 (transform.eulerAngles.x, dot, transform.eulerAngles.z);
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                // This is a point 50 units from the enemy along the new heading.
                poss = transform.position + transform.forward * 50;
                control = true;
            }


            if (invuneravel > 0) {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0) {
                invuneravel = 0;
            }
            if (control == true) {

                if (antecipationaction > 0) antecipationaction -= Time.deltaTime;
                if (antecipationaction < 0) antecipationaction = 0;

                if (inattacktimer > 0) inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0) {
                    inattacktimer = 0;
                }

                // Punch pursuit after Combo sets combotimer: the enemy moves forward at speed and
                // casts eleven one-unit rays. The first hit starts Punchs, whose first line runs
                // immediately and zeroes combotimer, ending the pursuit. This block is skipped
                // while invulnerable, but the combotimer < 0 branch below still runs.
                if (invuneravel == 0)
                if (combotimer > 0) {
                    combotimer -= Time.deltaTime;
				
                        
                    // Allows at most one Punchs per step, and blocks the proximity fallback once a
                    // ray has hit.
                    int count = 0;
                    if (Player != null) { 
                        posplayer = Player.position; 
                    }

                    // If Player is gone, posplayer keeps its last value.
                    newdist = Vector3.Distance (transform.position, posplayer);

                    if (count == 0)
                        transform.Translate (Vector3.forward * Time.deltaTime * speed);
                    for (int i = 0; i < 11; i++) {
                        Debug.DrawRay (targetray.position, forward * 1, Color.yellow);
                        if (count == 0) {
                            if (Physics.Raycast (targetray.position, forward, out hit, 1, layermask)) {
                                StartCoroutine (Punchs ());
							
                                count = 1;
                            }
                            forward = stepAngle * forward;
                        }
                    }
                    // Within 2 units and with no ray hit, the timer is pushed to -0.1 so the
                    // branch below throws the punches on this same step.
                    if (count == 0 && newdist < 2) {
                        combotimer = -0.1f;
                        count = 1;
                    }
                        
                }
                // Reached either through that proximity case or when the pursuit runs out by
                // decrementing past zero. In both cases the punches are thrown.
                if (combotimer < 0) {
                    wait = 0;
                    StartCoroutine (Punchs ());
                    combotimer = 0;
                }

                if (kiblasttimer > 0) kiblasttimer -= Time.deltaTime;
                if (kiblasttimer < 0) {
                    atacando = false;
                    kiblasttimer = 0;
                }


                // Dash charge after Dash sets dashtimer. It follows the combo pursuit pattern, but
                // at dashspeed, with rays of length raydist, and it finishes with AttackPunch.
                if (invuneravel == 0)
                if (dashtimer > 0) {
                    dasheffectobj.active = true;
                    dashtimer -= Time.deltaTime;
                    transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
			
                        
                    int count = 0;
			
                    if (Player != null) { 
                        posplayer = Player.position;
                    }

                    newdist = Vector3.Distance (transform.position, posplayer);
			
                    for (int i = 0; i < 11; i++) {
                        Debug.DrawRay (targetray.position, forward * raydist, Color.green);
                        if (count == 0)
                            if (Physics.Raycast (targetray.position, forward, out hit, raydist, layermask)) {
                                StartCoroutine (AttackPunch ());
                                count = 1;
                            }
                        forward = stepAngle * forward;
                    }
                    if (count == 0 && newdist < 2) {
                        dashtimer = -0.1f;
                        count = 1;
                    }
                }
                if (dashtimer < 0) {
                    dasheffectobj.active = false;
                    wait = 0;
                    StartCoroutine (AttackPunch ());
                    dashtimer = 0;
                }

                if (especialtimer > 0) especialtimer -= Time.deltaTime;
                if (especialtimer < 0) {
                    atacando = false;
                    especialtimer = 0;
                }
                // Set by a Fire trigger. While it is positive the enemy does not turn toward the
                // player, so the new random heading holds.
                if (rodaraocolidirTime > 0) rodaraocolidirTime -= Time.deltaTime;
                if (rodaraocolidirTime < 0) rodaraocolidirTime = 0;

                // Keeps invulnerability at 0 for the whole Berserker window.
                if (Berserker > 0) {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0) Berserker = 0;

                // Escape dash: the enemy moves forward at dashspeed while turning toward poss.
                // Each step covers only Time.deltaTime of the remaining angle, about 2 percent at
                // a 0.02 s step.
                if (scapetimer > 0) {
                    dasheffectobj.active = true;	
                    transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
                    Quaternion newRotation = Quaternion.LookRotation (poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp (myTransform.rotation, newRotation, Time.deltaTime);			
                    scapetimer -= Time.deltaTime;
                }
                if (scapetimer < 0) {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }

                // Leaving the ±25 square on x or z cancels a jump back, so the enemy stops backing
                // further out.
                if (transform.position.x > 25) jumpbacktimer = 0;
                if (transform.position.z > 25) jumpbacktimer = 0;
                if (transform.position.x < -25) jumpbacktimer = 0;
                if (transform.position.z < -25) jumpbacktimer = 0;

                if (jumpbacktimer > 0) {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate (-Vector3.forward * Time.deltaTime * speed);
                }
			
                if (jumpbacktimer < 0) jumpbacktimer = 0;


			
                // The condition holds unless both combotimer and dashtimer are nonzero. Speed is
                // five times the remaining slide: a slide of 1 starts at 5 units per second and
                // falls toward 0 as it counts down.
                if (slide > 0)
                    if (combotimer == 0 || dashtimer == 0) {
                        transform.Translate (Vector3.forward * Time.deltaTime * slide * 5);
                        slide -= Time.deltaTime;
                    }

                if (slide < 0) {
                    slide = 0;
                    atacando = false;
                }
            }
            // With no attack in progress and no wind-up pending, the latch is released so the next
            // approach can start a new wind-up.
            if (atacando == false && atacipationactiontime <= 0) {
                if (wait > 0) {
                    atacipationactiontime = 0;
                    wait = 0;
                    
                }
            }


            // Knockback runs outside the control check, so it continues during the ImpulsePunch
            // stun and during recovery. When it ends, the three hit flags on EnemyAnimator are
            // cleared.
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

            // Movement choice. Attacks 0 and 1 wander while farther than distMin. Attacks 2 and 3
            // need distance: closer than distMin they pick escape, jump back or Combo at random,
            // and farther than distMin they wander.
            if (control == true && antecipationaction == 0) {

                if (randomattack == 0 || randomattack == 1)
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0) {
                        transform.Translate (Vector3.forward * speed * Time.deltaTime);
				
                        // Walks forward while turning toward the wander point at rate rot.
                        Quaternion newRotation = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp (myTransform.rotation, newRotation, rot * Time.deltaTime);			
                    }
                if (randomattack == 2 || randomattack == 3) {
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
                        int randomskills = Random.Range (0, 3);
                        Debug.Log (randomskills);
                        if (randomskills == 0) scapetimer = scapecooldown;
                        if (randomskills == 1) jumpbacktimer = jumpbackcooldown;
                        if (randomskills == 2) {
                            StartCoroutine (Combo ());
                            atacando = true;
                        }
                    }
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
                        transform.Translate (Vector3.forward * speed * Time.deltaTime);
				
                        Quaternion newRotation = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp (myTransform.rotation, newRotation, rot * Time.deltaTime);			
                    }
                }
            }

            // Wind-up: melee attacks start it when closer than distMin, and ranged ones between 15
            // and 20 units. Example: atacipationactioncooldown[1] = 0.5 is assigned once and
            // decremented below at each step. After roughly 0.5 s it turns negative, and on the
            // following step Kiblast starts if kiblasttimer is 0.
            if (control == true && antecipationaction == 0) {
                if (invuneravel == 0 && scapetimer == 0) {
                    if (randomattack == 0 || randomattack == 1)
                        if (dist < distMin && inattacktimer == 0) {
                            if (wait == 0) {
                                atacipationactiontime = atacipationactioncooldown [randomattack];
                                atacando = true;
                            }
                            wait = 1;
                        }
                    if (randomattack == 2 || randomattack == 3)
                        if (dist > 15 && dist < 20 && inattacktimer == 0) {
                            if (wait == 0) {
                                atacipationactiontime = atacipationactioncooldown [randomattack];
                                atacando = true;
                            }
                            wait = 1;
                        }
                    // The per-attack timer checks keep an attack from restarting while its own
                    // timer still runs. The wind-up is cleared either way.
                    if (atacando == true && atacipationactiontime < 0) {

                        if (randomattack == 0 && combotimer == 0) StartCoroutine (Combo ());
                        if (randomattack == 1 && kiblasttimer == 0) StartCoroutine (Kiblast ());
                        if (randomattack == 2 && dashtimer == 0) StartCoroutine (Dash ());
                        if (randomattack == 3 && especialtimer == 0) StartCoroutine (Especial ());
                        atacipationactiontime = 0;
                    }
                }
                // This decrement sits outside the invulnerability and escape check, so a pending
                // wind-up keeps counting during those.
                if (atacipationactiontime > 0) atacipationactiontime -= Time.deltaTime;
            }
            // Facing: melee attacks turn toward the player within distMax, and ranged ones within
            // 20 units. This happens only when no attack timer, escape or Fire turn is active.
            if (control == true) {
                if (randomattack == 0 || randomattack == 1)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0
                        && dashtimer == 0 && combotimer == 0 && dist < distMax) {
                        if (Player != null) { 
                            Quaternion newRotation = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp (myTransform.rotation, newRotation, rotspeed * Time.deltaTime);
                        }
                    }
                if (randomattack == 2 || randomattack == 3)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0
                        && dashtimer == 0 && combotimer == 0 && dist < 20) {
                        if (Player != null) { 
                            Quaternion newRotation = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
                            transform.rotation = Quaternion.Slerp (myTransform.rotation, newRotation, rotspeed * Time.deltaTime);
                        }
                    }
                // Also faces the player while a wind-up is pending but atacando is off, for
                // example after invulnerability cleared it.
                if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0) {
                    if (Player != null) { 
                        Quaternion newRotation = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp (myTransform.rotation, newRotation, rotspeed * Time.deltaTime);
                    }
                }

            }

        }
	

    }

    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the waits below delay only this
    /// hit's follow-up. hits acts as a short lock: each damaging branch requires hits == 0 and
    /// raises it, and the end of the method resets it 0.05 s later.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter (Collider colliderTrigger)
    {
        // Snapshot taken so that only the call which raised hits resets it.
        int hitsAtStart = hits;
        // deadZoneCounted keeps the kill from being counted twice. The object is removed one
        // second later.
        if (colliderTrigger.gameObject.tag == "DeadZone" && !deadZoneCounted) {
            deadZoneCounted = true;
            hits++;
            inimigosmortos++;
            PlayerPrefs.SetInt ("InimigosMortos", inimigosmortos);
            Destroy (gameObject, 1);
        }
        // Fire: the enemy turns to a random yaw within 50 degrees either side of the direction
        // from itself toward the world origin. It then ignores player-facing for
        // rodaraocolidirCooldown.
        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire") {
            rodaraocolidirTime = rodaraocolidirCooldown;
            Quaternion hitrot = Quaternion.LookRotation (-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range (hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);

        }
        // The stun sits outside the invulnerability check, so it lands even while invulnerable. It
        // costs one resistance and half the punch knockback, but no vida.
        if (Berserker == 0 && scapetimer == 0 && hits == 0
            && colliderTrigger.gameObject.name == "KiBlastStun") {
            resistencia -= 1;
            hits ++;
            movetoback = movetobackcooldown [0] / 2;
        }
        if (invuneravel == 0) {
            // The enemy loses control for one second. Only after that does resistance drop and
            // knockback start, and hits stays raised the whole time, blocking other hits.
            if (Berserker == 0 && scapetimer == 0 && hits == 0
                && colliderTrigger.gameObject.name == "ImpulsePunch") {
                control = false;
                vida -= 1;
                hits ++;
                GetComponent<EnemyAnimator> ().hit1 = true;

                yield return new WaitForSeconds (1f);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown [0];
            }
            if (Berserker == 0 && scapetimer == 0 && hits == 0
                && colliderTrigger.gameObject.name == "ImpulseKiblast") {
                resistencia -= 1;
                vida -= 1;
                hits ++;
                GetComponent<EnemyAnimator> ().hit = true;
                movetoback = movetobackcooldown [0];
            }
            // The special ignores Berserker and the escape. It cancels every attack timer and
            // Berserker, and uses the longer knockback at index 1.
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
                vida -= 1;
                hits ++;

                GetComponent<EnemyAnimator> ().hitImpact = true;
                movetoback = movetobackcooldown [1];
            }
        } 
        yield return new WaitForSeconds (0.05f);
        if (hits > hitsAtStart) hits = 0;
    }

    /// <summary>
    /// After a one-second delay, starts the punch pursuit in FixedUpdate. inattacktimer gets the
    /// same length, which pauses wandering and player-facing until it runs out.
    /// </summary>
    public virtual IEnumerator Combo ()
    {
        yield return new WaitForSeconds (1);
        combotimer = combocooldown;
        inattacktimer = combotimer;
		
    }

    /// <summary>
    /// Throws four punches, each shown for 0.1 s after a 0.1 s wait, so the sequence takes 0.8 s,
    /// followed by 0.5 s more before atacando clears. punchseffects needs four entries. The
    /// comboObj spawn is parented to the enemy so it moves with it, and is skipped while control is
    /// off or the enemy is invulnerable.
    /// </summary>
    public virtual IEnumerator Punchs ()
    {
        combotimer = 0;
        GetComponent<EnemyAnimator> ().combo = true;

        int randanim = 0;
        if (control == true && invuneravel == 0) {
            var combo = Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }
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
            punchseffects [r].active = false;
            Debug.Log (randanim);
            r++;	
        }
        speedbody.active = true;
        // Rerolls the attack for the next cycle.
        randomattack = Random.Range (0, 4);
        yield return new WaitForSeconds (0.5f);
        atacando = false;
        GetComponent<EnemyAnimator> ().combo = false;
        wait = 0;


    }

    /// <summary>
    /// Uses antecipationaction to pause wandering and wind-ups. It sets both kiblasttimer and
    /// inattacktimer to kiblastcooldown, and fires kiblastObj after that same delay.
    /// </summary>
    public virtual IEnumerator Kiblast ()
    {
        antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds (kiblastcooldown);
        if (control == true && invuneravel == 0) Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
        randomattack = Random.Range (0, 4);
        wait = 0;
    }

    /// <summary>
    /// Opens a Berserker window, fires especialObj after one second, and keeps the especial
    /// animation flag set for especialcooldown seconds in total. For example, a cooldown of 3
    /// spawns at 1 s and clears the flag at 3 s.
    /// </summary>
    public virtual IEnumerator Especial ()
    {
        antecipationaction = antecipationactioncooldown;
        GetComponent<EnemyAnimator> ().especial = true;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds (1);
        if (control == true && invuneravel == 0) Instantiate (especialObj, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds (especialcooldown - 1);
        randomattack = Random.Range (0, 4);
        GetComponent<EnemyAnimator> ().especial = false;
        wait = 0;
    }

    /// <summary>
    /// After one second, opens a Berserker window and sets dashtimer, which FixedUpdate turns into
    /// a charge ending in AttackPunch. The attack is rerolled there, not here.
    /// </summary>
    public virtual IEnumerator Dash ()
    {
        antecipationaction = antecipationactioncooldown;
        yield return new WaitForSeconds (1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;

        inattacktimer = dashcooldown;
    }


    /// <summary>
    /// Zeroing dashtimer at once ends the charge, so the dashtimer &lt; 0 branch cannot start a
    /// second AttackPunch. The powerPunch flag lasts 0.5 s before wait and atacando are released.
    /// </summary>
    public virtual IEnumerator AttackPunch ()
    {
        antecipationaction = antecipationactioncooldown;
        dashtimer = 0;
        GetComponent<EnemyAnimator> ().powerPunch = true;
        if (control == true && invuneravel == 0) Instantiate (dashObj, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds (0.5f);
        GetComponent<EnemyAnimator> ().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = Random.Range (0, 4);
    }

    /// <summary>
    /// Hook called on every step while vida is at or below zero. It is empty here and virtual, so a
    /// subclass can act on death.
    /// </summary>
    public virtual void MenosVida ()
    {
    }
}
