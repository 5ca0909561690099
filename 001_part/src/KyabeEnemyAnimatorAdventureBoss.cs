/*
 * Drives a boss enemy's movement, attacks, hit reactions, stun and death on each physics step,
 * using countdown timers that FixedUpdate decrements and checks against one another. randomattack
 * picks the next of four attacks. FixedUpdate walks toward a roaming point, starts a wind-up when
 * the player is in that attack's range, and when the wind-up runs out calls Combo or starts the
 * Kiblast, Dash or Especial coroutine; FixedUpdate then runs the timers these set. The Punchs and
 * AttackPunch coroutines finish the combo and the dash. OnTriggerEnter turns named hit objects
 * into life loss, poise loss and knockback, and poise below zero stuns the boss until it escapes.
 * Attack state is mirrored each step into a sibling EnemyAnimatorAdventure component's timers
 * array and its hit, combo, especial and powerPunch flags.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KyabeEnemyAnimatorAdventureBoss : MonoBehaviour {

	/// <summary>
	/// Gate for wandering, attack selection and most countdowns; FixedUpdate sets it once
	/// InicialAnimAdventureMode is inactive, and stun, falling and death clear it later in the same
	/// step.
	/// </summary>
	public bool control;
	/// <summary>
	/// True while a wind-up or attack runs; it blocks wandering and new choices, and is cleared by
	/// attack ends, invulnerability and the player leaving range.
	/// </summary>
	public bool atacando;
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// invuneravel counts down in seconds from invunecooldown when a stun begins; any positive
	/// value blocks attacks and most hits, and Berserker forces it back to 0.
	/// </summary>
	public float invuneravel, invunecooldown;
	/// <summary>
	/// Poise: only a value below zero stuns, refilling it to resistenciavalue. With
	/// resistenciavalue 6, two ImpulsePunch hits give 6-4-4 = -2 and stun; exactly 0 does not.
	/// </summary>
	public int resistencia, resistenciavalue;
	/// <summary>
	/// Stun countdown loaded from resistenciacooldown; while positive it removes control and
	/// freezes dist, and the step it turns negative runs the recovery turn and escape.
	/// </summary>
	public float recomporresisttimer, resistenciacooldown;
	public float speed, rotspeed, dashspeed;
	public GameObject target;
	public Transform targetray;
	public float raydist;
	/// <summary>
	/// Set to the running attack's length; while above 0 it holds off wandering, facing the player
	/// and launching another attack.
	/// </summary>
	public float inattacktimer;
	/// <summary>
	/// Timers share one rule: a positive value counts down, a negative value (natural or forced to
	/// -0.1) fires the end branch once, which resets it to 0. Many checks test for exactly 0.
	/// </summary>
	public float combotimer, combocooldown;
	public GameObject comboObj;
	public float dashtimer, dashcooldown;
	public GameObject dashObj, dasheffectobj;
	public float kiblasttimer, kiblastcooldown;
	public GameObject kiblastObj;
	public float especialtimer, especialcooldown;
	public GameObject especialObj;
	/// <summary>
	/// movetoback is the knockback time left, during which the boss slides backward at
	/// movetobackforce. Index 0 of movetobackcooldown is the normal length, halved for KiBlastStun,
	/// and index 1 is used for ImpulseEspecial.
	/// </summary>
	public float movetoback;
	public float[] movetobackcooldown;
	public float movetobackforce;
	/// <summary>
	/// Cooldown after a Fire trigger turned the boss; while positive the boss does not turn toward
	/// the player.
	/// </summary>
	public float rodaraocolidirTime, rodaraocolidirCooldown;
	/// <summary>
	/// Wind-up countdown before a launch, loaded from atacipationactioncooldown indexed by
	/// randomattack, so that array needs four entries.
	/// </summary>
	public float atacipationactiontime;
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Latches at 1 once a wind-up has loaded in range so it is not reloaded each step; attack ends
	/// and leaving range put it back to 0.
	/// </summary>
	public int wait;
	/// <summary>
	/// Pause after an attack choice; while above 0 the wandering, selection and launch sections of
	/// FixedUpdate are skipped.
	/// </summary>
	public float waitreturn, antecipationaction;
	public float antecipationactioncooldown;
	public float scapetimer, scapecooldown;
	public float jumpbacktimer, jumpbackcooldown;
	public float slide, slidecooldown;
	/// <summary>
	/// Set by Especial and Dash. While positive it zeroes invuneravel each step and KiBlastStun,
	/// ImpulsePunch and ImpulseKiblast are ignored; only ImpulseEspecial gets through and ends it.
	/// </summary>
	public float Berserker, Berserkercooldown;
	public bool destroyed;
	public GameObject destroyedObj;

	public float dist;
	/// <summary>
	/// distMin is the wind-up range for attacks 0 and 1 and the range in which 2 and 3 pick an
	/// evasive move; distMax is how near the player must be for 0 and 1 to turn toward them.
	/// </summary>
	public float distMax, distMin;
	/// <summary>
	/// 0 Combo, 1 Kiblast, 2 Dash, 3 Especial. 0 and 1 wind up inside distMin; 2 and 3 only between
	/// 15 and 20 units.
	/// </summary>
	public int randomattack;
    public LayerMask layermask;
    /// <summary>
    /// Each sweep casts 11 rays, turning by this 5 degree yaw, so they span 0 to 50 degrees to one
    /// side of targetray.forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	/// <summary>
	/// poss is the escape destination, set only when a stun ends, so an escape picked at close
	/// range heads for the last such point.
	/// </summary>
	public Vector3 InitialRotaion, poss;
    /// <summary>
    /// With moveinfixedarea, pointtomove is re-rolled inside a sphere of radius areasize around
    /// initialPosition whenever the boss is within 10 units of it; otherwise it keeps the point
    /// rolled in Start.
    /// </summary>
    public bool moveinfixedarea;
	public Vector3 initialPosition;
    public float areasize;
	public Vector3 pointtomove;
    public float disttopoint, rot;
	public Vector3 posplayer;
    public float newdist;
    /// <summary>
    /// Punchs indexes this 0 to 3, one effect per punch.
    /// </summary>
    public GameObject[] punchseffects;
    public GameObject speedbody;
    public int inimigosmortos;
    /// <summary>
    /// Latch: the first counted hit sets it, and the other hit branches ignore triggers until
    /// OnTriggerEnter clears it 0.05 seconds later.
    /// </summary>
    public int hits;
    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Allows one rock-crush spawn per knockback; reset when movetoback runs out.
    /// </summary>
    public int callrockcrush;
    /// <summary>
    /// Falling removes control and lifts the height and tilt locks. caidoDirection latches 1 for a
    /// forward fall or 2 for a backward fall the first time a fall branch runs.
    /// </summary>
    public bool caindo;
    public int caidoDirection;
    public Vector3 caindoRotation;
    public GameObject esfera;
    /// <summary>
    /// Counts MenosVida calls so esfera is spawned only on the first.
    /// </summary>
    public int call;

    public virtual void Start(){
        // FindGameObjectWithTag returns null when nothing is tagged Player, and reading .transform
        // then throws.
        Player = GameObject.FindGameObjectWithTag ("Player").transform;
        InitialRotaion = this.transform.eulerAngles;
        // Integer Random.Range excludes its maximum, so the yaw is 0 to 359 and randomattack below
        // is 0 to 3.
        InitialRotaion.y = Random.Range(0, 360);
        this.transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);
        initialPosition = this.transform.position;
		// The first roaming point lies in a 30 by 30 square centred on the spawn, at the player's
		// height.
		pointtomove = new Vector3(Random.Range(initialPosition.x-15, initialPosition.x+15), Player.position.y, Random.Range(initialPosition.z-15, initialPosition.z+15));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
    }

    /// <summary>
    /// Sections run in a fixed order and later ones read values changed earlier in the same step:
    /// mirrors, locks, fall, death, stun, countdowns and attack motion, knockback, wandering,
    /// wind-up and launch, facing.
    /// </summary>
    public virtual void FixedUpdate(){
        if (GetComponent<InicialAnimAdventureMode>().active == false) control = true;
        if (control) {
            // Copied before the zeroing below, so they hold end-of-previous-step values; slots 8
            // and 9 both get movetoback.
            GetComponent<EnemyAnimatorAdventure>().timers[1] = combotimer;
            GetComponent<EnemyAnimatorAdventure>().timers[2] = dashtimer;
            GetComponent<EnemyAnimatorAdventure>().timers[3] = kiblasttimer;
            GetComponent<EnemyAnimatorAdventure>().timers[4] = especialtimer;
            GetComponent<EnemyAnimatorAdventure>().timers[5] = scapetimer;
            GetComponent<EnemyAnimatorAdventure>().timers[6] = recomporresisttimer;
            GetComponent<EnemyAnimatorAdventure>().timers[7] = dist;
            GetComponent<EnemyAnimatorAdventure>().timers[8] = movetoback;
            GetComponent<EnemyAnimatorAdventure>().timers[9] = movetoback;
            GetComponent<EnemyAnimatorAdventure>().timers[10] = jumpbacktimer;
        }
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        // Without control (intro, stagger, fall, death), the attack timers are zeroed so that no
        // attack resumes when control comes back.
        if (control == false || caindo || destroyed || recomporresisttimer > 0) {
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
		}

        myTransform = transform;
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);

        if (caindo == false){
            float y;
            // Outside a fall the boss is pinned to height -1.53 each step, so only a fall can
            // change its height.
            y = -1.53f;
            Vector3 tran;
            transform.position = tran = new Vector3(this.transform.position.x, y, this.transform.position.z);
        }

        float z;
        z = 0;
        Quaternion q;
        // These write raw quaternion components, not Euler angles. Z and then x are cleared every
        // physics step except while falling, so the fall code's tilt accumulates.
        if (caindo == false) transform.rotation = q = new Quaternion (this.transform.rotation.x, this.transform.rotation.y, z, this.transform.rotation.w);
        int x;
        x = 0;
        Quaternion q1;
        if (caindo == false) transform.rotation = q1 = new Quaternion (x, this.transform.rotation.y, this.transform.rotation.z, this.transform.rotation.w);
        // No knockback at fall start gives a forward fall; a knockback or death gives a backward
        // one. Once caidoDirection is set, the other branch does nothing.
        if (caindo) {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            if (movetoback == 0){
                if (caidoDirection == 0) caidoDirection = 1;
                if (caidoDirection == 1){
                    float forwardTilt;
                    // Each step moves the tilt a fraction speed/2 times deltaTime toward
                    // caindoRotation.x; with speed 4 and 0.02 s steps that is 4 percent.
                    forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);
                    float x1; Vector3 fallAngles;
                    fallAngles = transform.eulerAngles;
                    fallAngles.x = x1 = forwardTilt;
                    transform.eulerAngles = fallAngles;
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }
            if (movetoback > 0 || destroyed == true){
                if (caidoDirection == 0) caidoDirection = 2;
                if (caidoDirection == 2){
                    // Resetting movetoback to 1 keeps the knockback slide running as long as the
                    // backward fall lasts, despite the countdown below.
                    movetoback = 1;
                    float backwardTilt;
                    // LerpAngle wraps across 0 and 360, so the negated target tilt is reached the
                    // short way.
                    backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed/2);
                    float x1; Vector3 fallAngles;
                    fallAngles = transform.eulerAngles;
                    fallAngles.x = x1 = backwardTilt;
                    transform.eulerAngles = fallAngles;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
            }
        }
        // Both ray sweeps start from targetray.forward and rotate this copy in place.
        Vector3 direction = targetray.forward;
        RaycastHit hit = new RaycastHit();

        // MenosVida uses myTransform, assigned earlier in this step, and runs each step while vida
        // is 0 or less.
        if (vida <= 0) {
            MenosVida();
			destroyed = true;
        }


		if (destroyed){
			control = false;
			destroyedObj.active = true;
			gameObject.transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}


        if (moveinfixedarea == true && disttopoint < 10) {
			pointtomove = initialPosition + Random.insideUnitSphere * areasize;
			pointtomove.y = Player.position.y;
		}

        if (destroyed == false) {
            // Refreshed only when no stun runs, so a stunned boss keeps its last measured
            // distance.
            if (Player != null && recomporresisttimer == 0 && destroyed == false) dist = Vector3.Distance(myTransform.position, Player.position);

            if (resistencia < 0) {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            if (recomporresisttimer > 0) {
                recomporresisttimer -= Time.deltaTime;
                control = false;
            }

            // When the stun ends, the boss turns to a random yaw from 0 to 359 and starts an
            // escape run. poss is the point 50 units from the boss along that new heading.
            if (recomporresisttimer < 0) {
                int r;
                r = Random.Range(0, 360);
                Vector3 girar;
                girar = transform.eulerAngles;
                girar.y = r;
                transform.eulerAngles = girar;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }

            // An invulnerable boss cannot hold an attack, so atacando is cleared each step.
            if (invuneravel > 0) {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            if (invuneravel <= 0) invuneravel = 0;

            if (control) {
                if (antecipationaction > 0) antecipationaction -= Time.deltaTime;
                if (antecipationaction <= 0) antecipationaction = 0;

                if (inattacktimer > 0) inattacktimer -= Time.deltaTime;
                if (inattacktimer <= 0) inattacktimer = 0;

                // Combo approach: walk forward sweeping 1-unit rays; the first hit on layermask
                // starts Punchs, which zeroes combotimer before its first yield, ending the
                // approach at once.
                if (invuneravel == 0 && combotimer > 0) {
                    combotimer -= Time.deltaTime;
                    int enemyfacingplayer;
                    enemyfacingplayer = 0;
                    if (Player != null)
                        posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    if (enemyfacingplayer == 0)
                        transform.Translate(Vector3.forward * Time.deltaTime * speed);


                    // After a hit, direction stops turning and no further raycasts are made.
                    for (int i = 0; i < 11; i++) {
                        Debug.DrawRay(targetray.position, direction * 1, Color.yellow);

                        if (enemyfacingplayer == 0) {
                            if (Physics.Raycast(targetray.position, direction, out hit, 1, layermask)) {
                                StartCoroutine(Punchs());
                                enemyfacingplayer = 1;
                            }
                            direction = stepAngle * direction;
                        }

                    }
                    // No ray hit but the player within 2 units: forcing -0.1 makes the end branch
                    // below start Punchs in this same step.
                    if (enemyfacingplayer == 0 && newdist < 2) {
                        combotimer = -0.1f;
                        enemyfacingplayer = 1;
                    }
                }

                // Also reached when the approach runs out: 0.01 minus a 0.02 step gives -0.01, so
                // Punchs starts even with nothing hit.
                if (combotimer < 0) {

                    wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }

                // kiblasttimer only marks the attack's length; its end clears atacando.
                if (kiblasttimer > 0) kiblasttimer -= Time.deltaTime;
                if (kiblasttimer < 0) {
                    atacando = false;
                    kiblasttimer = 0;
                }

                // Dash run: like the combo approach but at dashspeed, with rays raydist long and
                // ending in AttackPunch, which zeroes dashtimer before its first yield.
                if (invuneravel == 0 && dashtimer > 0) {
                    dasheffectobj.active = true;
                    dashtimer -= Time.deltaTime;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    int enemyfacingplayer;
                    enemyfacingplayer = 0;
                    if (Player != null)
                        posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);

                    for (int i = 0; i < 11; i++) {
                        Debug.DrawRay(targetray.position, direction * raydist, Color.green);

                        if (enemyfacingplayer == 0 && Physics.Raycast(targetray.position, direction, out hit, raydist, layermask)) {
                            StartCoroutine(AttackPunch());
                            enemyfacingplayer = 1;
                        }
                        direction = stepAngle * direction;
                    }
                    if (enemyfacingplayer == 0 && newdist < 2) {
                        dashtimer = -0.1f;
                        enemyfacingplayer = 1;
                    }
                }

                if (dashtimer < 0) {
                    dasheffectobj.active = false;
                    wait = 0;
                    StartCoroutine(AttackPunch());
                    dashtimer = 0;
                }

                if (especialtimer > 0) especialtimer -= Time.deltaTime;
                if (especialtimer < 0) {
                    atacando = false;
                    especialtimer = 0;
                }

                if (rodaraocolidirTime > 0) rodaraocolidirTime -= Time.deltaTime;
                if (rodaraocolidirTime <= 0) rodaraocolidirTime = 0;


                // Keeps the boss out of invulnerability, so stun protection is cancelled while
                // Berserker lasts.
                if (Berserker > 0) {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker <= 0) Berserker = 0;


                // Escape starts only with no attack, ki blast or jump-back timer running; Slerp by
                // deltaTime turns only a small fraction toward poss per step, so the path curves.
                if (scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0) {
                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    Quaternion lookOnLook = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, lookOnLook, Time.deltaTime);

                    scapetimer -= Time.deltaTime;
                }
                if (scapetimer < 0) {
                    dasheffectobj.active = false;
                    scapetimer = 0;
                }


                // No jump-back runs while the boss is outside the 50 by 50 square around the world
                // origin.
                if (transform.position.x > 25 || transform.position.z > 25 || transform.position.x < -25 || transform.position.z < -25) jumpbacktimer = 0;
                if (jumpbacktimer > 0) {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (jumpbacktimer <= 0) jumpbacktimer = 0;

                // Speed is slide times 5 and falls as slide counts down, so slide 1 starts at 5
                // units per second and decelerates.
                if (slide > 0)
                    if (combotimer == 0 || dashtimer == 0) {
                    transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
                    slide -= Time.deltaTime;
                }
                if (slide < 0) {
                    slide = 0;
                    atacando = false;
                }
            }


            // Runs before the launch check, so a wind-up whose atacando was cleared has its
            // negative time zeroed and never launches.
            if (atacando == false) {
                if (atacipationactiontime <= 0 && wait > 0) {
                    atacipationactiontime = 0;
                    wait = 0;
                }
                if (atacipationactiontime <= 0) atacipationactiontime = 0;
            }

            if (movetoback > 0) {
                movetoback -= Time.deltaTime;
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }
            // End of knockback clears the EnemyAnimatorAdventure hit flags and re-arms the
            // rock-crush latch.
            if (movetoback < 0) {
                movetoback = 0;
                GetComponent<EnemyAnimatorAdventure>().hit = false;
                GetComponent<EnemyAnimatorAdventure>().hit1 = false;
                GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
                callrockcrush = 0;
            }

            // Spawns the impact once, in the last tenth of a second of a knockback taken while
            // invulnerable, parented so it follows the boss.
            if (callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f){
                callrockcrush = callrockcrush + 1;
                GameObject rockcrush = (GameObject)Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
                rockcrush.transform.parent = transform;
            }


            // Attacks 0 and 1 walk toward pointtomove, not the player, while beyond distMin; the
            // facing section at the end of the step turns them toward the player.
            if (control && antecipationaction == 0) {
                if (randomattack == 0 || randomattack == 1)
                    if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0) {
                        gameObject.transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion lookOn = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookOn, rot * Time.deltaTime);
                    }
                // Inside distMin attacks 2 and 3 roll 0 to 2: 0 escapes toward poss, 1 jumps back,
                // 2 starts a Combo; each sets a 2 second pause.
                if (randomattack == 2 || randomattack == 3) {
                    int enemyfacingplayer;
                    enemyfacingplayer = 0;
                    if (atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && enemyfacingplayer == 0) {
                        int unitycoisas;
                        unitycoisas = Random.Range(0, 3);
                        Debug.Log(unitycoisas);
                        if (unitycoisas == 0) {
                            scapetimer = scapecooldown;
                            antecipationaction = 2;
                        }
                        if (unitycoisas == 1) {
                            jumpbacktimer = jumpbackcooldown;
                            antecipationaction = 2;
                        }
                        if (unitycoisas == 2) {
                            antecipationaction = 2;
                            atacando = true;
                            Combo();
                        }
                        enemyfacingplayer++;
                        Debug.Log(enemyfacingplayer);
                    }
                    if (atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
                        gameObject.transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        Quaternion lookOn = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, lookOn, rot * Time.deltaTime);
                    }
                }
            }


            // A wind-up loads only while atacipationactiontime is exactly 0 and launches after it
            // goes below 0; range checks are skipped meanwhile, so leaving range does not cancel a
            // running wind-up.
            if (control && antecipationaction == 0) {
                if (invuneravel == 0 && scapetimer == 0) {


                    // wait keeps the wind-up from reloading while the player stays inside distMin;
                    // outside it, wait and atacando reset.
                    if (atacipationactiontime == 0)
                        if (randomattack == 0 || randomattack == 1)
                            if (dist < distMin) {
                                Debug.Log("area1");
                                if (inattacktimer == 0) {
                                    if (wait == 0) {
                                        atacipationactiontime = atacipationactioncooldown[randomattack];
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

                    // The 15 to 20 band excludes both ends.
                    if (atacipationactiontime == 0)
                        if (randomattack == 2 || randomattack == 3)
                            if (dist > 15 && dist < 20) {
                                Debug.Log("area1");
                                if (inattacktimer == 0) {
                                    if (wait == 0) {
                                        atacipationactiontime = atacipationactioncooldown[randomattack];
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
                    // Launches the randomattack move only if no other attack timer runs. A 1 s
                    // wind-up at 0.02 s steps crosses zero after about 50 steps, and launch comes
                    // the step after, since the countdown runs below.
                    if (atacando && atacipationactiontime < 0)
                        if (inattacktimer == 0) {
                            if (randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0) Combo();
                            if (randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0) StartCoroutine(Kiblast());
                            if (randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0) StartCoroutine(Dash());
                            if (randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0) StartCoroutine(Especial());
                            atacipationactiontime = 0;
                        }
                }

                if (atacipationactiontime > 0) atacipationactiontime -= Time.deltaTime;
            }


            if (control) {
                if (randomattack == 0 || randomattack == 1)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax) {
                    if (Player != null)
                        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(Player.position - myTransform.position, this.transform.up * Time.deltaTime), rotspeed * Time.deltaTime);
                }
                if (randomattack == 2 || randomattack == 3)
                    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20) {
                    if (Player != null)
                        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(Player.position - myTransform.position, this.transform.up * Time.deltaTime), rotspeed * Time.deltaTime);
                }

                // Keeps turning toward the player while a wind-up counts down after atacando was
                // cleared.
                if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && atacipationactiontime > 0) {
                    if (Player != null)
                        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(Player.position - myTransform.position, this.transform.up * Time.deltaTime), rotspeed * Time.deltaTime);
                }
            }
        }

    }

    /// <summary>
    /// A coroutine, so hits can be cleared 0.05 seconds later, letting only one hit count in that
    /// time.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider colliderTrigger){

        // Turns to a random yaw within 50 degrees of hitrot's yaw, where hitrot's forward points
        // from the boss toward the world origin.
        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire"){
            rodaraocolidirTime = rodaraocolidirCooldown;
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }

        // Outside the invulnerability check, so it can drain poise during invuneravel; costs 1
        // poise and half a normal knockback, no life.
        if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun"){
            resistencia -= 1;
            hits += 1;
            movetoback = movetobackcooldown[0] / 2;
        }

        if (invuneravel == 0) {
            // 1 life, 4 poise, knockback from index 0, and smoke parented to the boss; ignored
            // during Berserker or an escape.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch"){
                control = false;
                vida -= 1;
                hits += 1;
                GetComponent<EnemyAnimatorAdventure>().hit1 = true;
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
                GameObject slidesmoke = (GameObject)Instantiate(groundSmokeSlide, transform.position, transform.rotation);
                slidesmoke.transform.parent = transform;
            }

            // 1 life, 1 poise and a normal knockback; also ignored during Berserker or an escape.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast"){
                resistencia -= 1;
                vida -= 1;
                hits += 1;
                GetComponent<EnemyAnimatorAdventure>().hit = true;
                movetoback = movetobackcooldown[0];
            }

            // Only hit not blocked by Berserker or an escape: cancels every attack timer and
            // Berserker, costs 4 poise and 1 life, and uses knockback index 1.
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial"){
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;
                jumpbacktimer = 0;
                scapetimer = 0;
                dasheffectobj.active = false;
                Berserker = 0;
                atacando = false;
                resistencia -= 4;
                vida -= 1;
                hits += 1;
                GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
                movetoback = movetobackcooldown[1];
            }
        }

        yield return new WaitForSeconds(0.05f);

        hits = 0;
    }

    /// <summary>
    /// Only starts the approach; FixedUpdate starts Punchs later. inattacktimer equal to
    /// combocooldown blocks launching and wandering meanwhile.
    /// </summary>
    public virtual void Combo (){
		antecipationaction = 2;
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	/// <summary>
	/// Zeroing combotimer here ends the approach in FixedUpdate. comboObj spawns only with control
	/// and no invulnerability, but the punch effects play anyway.
	/// </summary>
	public virtual IEnumerator Punchs(){
		combotimer = 0;
		GetComponent<EnemyAnimatorAdventure>().combo = true;
        int randanim;
        randanim = 0;
        if (control && invuneravel == 0) {
            GameObject combo;
            combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        int r = 0;
        // Each pass waits 0.1 s, shows punchseffects[r], waits 0.1 s and hides it: 0.8 s for four
        // punches, then 0.5 s more before atacando and wait clear.
        while(r < 4)
        {
            speedbody.active = false;
			if (r == 0) {
            	yield return new WaitForSeconds(0.1f);
            	punchseffects[r].active = true;
			}
			if (r == 1) {
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if (r == 2) {
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if (r == 3) {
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
		GetComponent<EnemyAnimatorAdventure>().combo = false;
		wait = 0;
	}

	/// <summary>
	/// The projectile spawns after kiblastcooldown seconds, around when FixedUpdate's kiblasttimer
	/// runs out and clears atacando.
	/// </summary>
	public virtual IEnumerator Kiblast(){
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0) Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
        randomattack = Random.Range(0, 4);
        wait = 0;
	}

	/// <summary>
	/// Spawns especialObj one second in, then waits the rest, so the move lasts especialcooldown
	/// seconds in all.
	/// </summary>
	public virtual IEnumerator Especial(){
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimatorAdventure>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control && invuneravel == 0) Instantiate(especialObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(especialcooldown-1);
		randomattack = Random.Range(0, 4);
		GetComponent<EnemyAnimatorAdventure>().especial = false;
		wait = 0;
	}

	/// <summary>
	/// antecipationaction runs one second past antecipationactioncooldown to cover the wait;
	/// setting dashtimer afterwards hands the run to FixedUpdate.
	/// </summary>
	public virtual IEnumerator Dash(){
		antecipationaction = antecipationactioncooldown + 1;
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Zeroing dashtimer before the first yield stops the dash run in the same step; 0.5 s later
	/// the power-punch flag, wind-up and dash effect are cleared and a new attack is rolled.
	/// </summary>
	public virtual IEnumerator AttackPunch(){
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimatorAdventure>().powerPunch = true;

		if (control && invuneravel == 0) Instantiate(dashObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimatorAdventure>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}

	/// <summary>
	/// Requests Destroy with a 1 second delay on each call while vida stays at 0 or below.
	/// </summary>
	public virtual void MenosVida(){
        if (call == 0) {
            GameObject esfera1;
            esfera1 = (GameObject)Instantiate(esfera, myTransform.position, esfera.transform.rotation);
        }
        call++;
        Destroy (gameObject, 1);
	}

    public virtual void Main() {}
}
