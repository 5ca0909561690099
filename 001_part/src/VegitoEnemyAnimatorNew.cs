/*
 * Runs one enemy fighter's behaviour: each physics step in FixedUpdate counts down a set of float
 * timers, where each timer both blocks and drives one action (combo, dash, ki blast, special,
 * escape, jump-back, slide, knock-back), and randomattack (0–3) chooses which attack and movement
 * style is in play. Trigger hits lower vida and resistencia and start a knock-back; when
 * resistencia drops below zero the enemy is stunned for resistenciacooldown and then escapes. The
 * coroutines set timers, spawn prefabs at target, toggle flags on the sibling EnemyAnimator and
 * reroll randomattack when they end. A DeadZone trigger records a kill in PlayerPrefs and destroys
 * the object one second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class VegitoEnemyAnimatorNew : MonoBehaviour
{
	public bool control;
	public bool atacando;
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    public float invuneravel, invunecooldown;
    public int resistencia, resistenciavalue;
    public float recomporresisttimer;
    public float resistenciacooldown;
    public float speed;
    public float rotspeed;
    public float dashspeed;
    public GameObject target;
	public Transform targetray;
	public float raydist;
	public float inattacktimer;
    public float combotimer, combocooldown;
    public GameObject comboObj;
    public float dashtimer, dashcooldown;
    public GameObject dashObj, dasheffectobj;
    public float kiblasttimer, kiblastcooldown;
    public GameObject kiblastObj;
    public float especialtimer, especialcooldown;
    public GameObject especialObj;
    public float movetoback;
	/// <summary>
	/// Index 0 is the knock-back for ImpulsePunch and ImpulseKiblast (half of it for KiBlastStun),
	/// and index 1 is for ImpulseEspecial, so the array needs at least two entries.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime, rodaraocolidirCooldown;
	public float atacipationactiontime;
    /// <summary>
    /// Indexed by randomattack, so it needs four entries (0–3); each entry is the windup time
    /// before that attack fires.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// 0 lets a windup be armed; it becomes 1 once armed, so the windup is not restarted every step
    /// while in range. The coroutines and leaving range set it back to 0.
    /// </summary>
    public int wait;
    public float waitreturn;
	public float antecipationaction, antecipationactioncooldown;
	public float scapetimer, scapecooldown;
	public float jumpbacktimer, jumpbackcooldown;
	public float slide, slidecooldown;
	public float Berserker, Berserkercooldown;
	public bool destroyed;
	public GameObject destroyedObj;
	public float dist, distMax, distMin;
	public int randomattack;
	public LayerMask layermask;
    /// <summary>
    /// Turns the probe ray by 5 degrees about Y, so the 11-ray sweep in FixedUpdate fans out over
    /// 0–50 degrees to one side of targetray.forward.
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
	public int inimigosmortos;
	public int hits;
    public GameObject groundSmokeSlide, RockCrushHitImpact;
    public int callrockcrush;

    /// <summary>
    /// Runs as a coroutine: control stays false for 2 seconds after spawning, so the enemy holds
    /// still. It needs an object tagged Player. The first wander point lies within ±15 of the
    /// player on x and z.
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
        randomattack = Random.Range(0, 4);
		pointtomove = new Vector3 (Random.Range(Player.position.x- 15, Player.position.x + 15),
			Player.position.y, 
			Random.Range(Player.position.z - 15, Player.position.z + 15));
		inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");
		control = false;
		yield return new WaitForSeconds (2);
		control = true;
    }

	/// <summary>
	/// Set by the DeadZone trigger; it makes the enemy topple and slide until it is destroyed.
	/// </summary>
	public bool caindo;

	public Vector3 caindoRotation;

	/// <summary>
	/// 0 means not yet chosen, 1 means falling forward and 2 means falling backward. It is fixed on
	/// the first falling step and then kept.
	/// </summary>
	public int caidoDirection;

	public void FixedUpdate()
    {
        bool owf = true;
		// Mirrors the timers into EnemyAnimator.timers every step, which needs at least 11 slots.
		// Slots 8 and 9 both receive movetoback.
		GetComponent<EnemyAnimator> ().timers[1] = combotimer;
		GetComponent<EnemyAnimator> ().timers[2] = dashtimer;
		GetComponent<EnemyAnimator> ().timers[3] = kiblasttimer;
		GetComponent<EnemyAnimator> ().timers[4] = especialtimer;
		GetComponent<EnemyAnimator> ().timers[5] = scapetimer;
		GetComponent<EnemyAnimator> ().timers[6] = recomporresisttimer;
		GetComponent<EnemyAnimator> ().timers[7] = dist;
		GetComponent<EnemyAnimator> ().timers[8] = movetoback;
		GetComponent<EnemyAnimator> ().timers[9] = movetoback;
		GetComponent<EnemyAnimator> ().timers[10] = jumpbacktimer;
		// Re-read each step, so kills counted by other enemies are included before OnTriggerEnter
		// adds this one.
		inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");

		// Any loss of control (spawn delay, stun, fall, death) cancels pending attacks.
		// jumpbacktimer and movetoback are not cleared here.
		if (control == false) {
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}

        myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);

		// Unless falling, the enemy is pinned to the floor height and the x and z quaternion
		// components are zeroed, so only yaw is left.
		if (caindo == false) {
			float fixedY = -1.53f;
			transform.position = new Vector3(transform.position.x, fixedY, transform.position.z); 
			transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
			transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);
			}

		// caindoRotation.x is never assigned in this class, so the tilt target is whatever value
		// that field already holds.
		if (caindo) {
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			// With no knock-back running the enemy tips and slides forward. A knock-back or death
			// tips it backward instead.
			if (movetoback == 0) {
				if (caidoDirection == 0) {
					caidoDirection = 1;
				}
				if (caidoDirection == 1) {
					float forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);
					Vector3 fallAngles = transform.eulerAngles;
					fallAngles.x = forwardTilt;
					transform.eulerAngles = fallAngles;
					transform.Translate (Vector3.forward * Time.deltaTime * speed); 
				}
			}

			// owf is always true, so this tests destroyed.
			if (movetoback > 0 || destroyed == owf) {
				if (caidoDirection == 0) {
					caidoDirection = 2;
				}
				if (caidoDirection == 2) {
					// Pinning movetoback to 1 keeps this backward branch selected on every later
					// step.
					movetoback = 1;
					float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed/2);
					Vector3 fallAngles = transform.eulerAngles;
					fallAngles.x = backwardTilt;
					transform.eulerAngles = fallAngles;
					transform.Translate (Vector3.back * Time.deltaTime * speed); 
				}
			}
		}
        Vector3 forward = targetray.forward;
        RaycastHit hit = new RaycastHit();
        if (vida <= 0)
        {
            MenosVida();
			destroyed = true;
        }
		// Every step once destroyed: control is held off and the enemy drifts backward at
		// movetobackforce. destroyed is never set back to false.
		if (destroyed) {
			control = false;
			destroyedObj.active = true;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}
        // The new point is drawn around the world origin, not the player. For example,
        // insideUnitSphere (0.2, 0.5, -0.4) gives (10, player y, -20).
        if (disttopoint <= 10)
        {
			pointtomove = Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
        }
		if (destroyed == false)
        {
            // While stunned, dist keeps its last value instead of tracking the player.
            if (Player != null && recomporresisttimer == 0 && destroyed == false)
                dist = Vector3.Distance(myTransform.position, Player.position);

            // resistencia works as a stagger meter. For example, with resistenciavalue 5, two
            // ImpulsePunch hits at -4 each reach -3, which starts the stun, refills the meter and
            // grants invulnerability.
            if (resistencia < 0)
            {
				Debug.Log ("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            // Setting control false here makes the block near the top of FixedUpdate clear all
            // attack timers on the next step.
            if (recomporresisttimer > 0)
            {
                recomporresisttimer -= Time.deltaTime;
                control = false;
            }
            // Runs once, on the step the recovery timer passes below zero. The enemy gets a random
            // heading and an escape dash toward poss. poss is forward * 50 measured from the enemy's
            // position.
            if (recomporresisttimer < 0)
            {
				var rnd = Random.Range(0, 360);
				InitialRotaion = transform.eulerAngles;
				InitialRotaion.y = rnd;
				transform.eulerAngles = InitialRotaion;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
				control = true;
            }

            // Many checks compare timers with exactly 0, which is why each timer is clamped to 0
            // once it passes below zero.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel < 0)
                invuneravel = 0;
            // Only while in control do these skill timers tick. A stun freezes jump-back, slide
            // and escape where they stand.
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
				if (inattacktimer > 0) {
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0) {
					inattacktimer = 0;
				}
                // Combo phase: the enemy walks forward and sweeps 11 one-unit rays. The first ray
                // that hits starts Punchs, which zeroes combotimer before its first yield. If the
                // enemy gets within 2 units of the player with no hit, combotimer is set to -0.1
                // so the branch below punches on this same step.
                if (invuneravel == 0 && combotimer > 0)
                {
                    combotimer -= Time.deltaTime;
					if(Player != null){
						posplayer = Player.position;
					}
					newdist = Vector3.Distance (transform.position, posplayer);
					int sla = 0;
					if (sla == 0) {
						transform.Translate (Vector3.forward * Time.deltaTime * speed);
					}
						for (int i = 0; i < 11; i++) {
							Debug.DrawRay (targetray.position, forward * 1, Color.yellow);
							if (sla == 0) {
								if (Physics.Raycast (targetray.position, forward, out hit, 1, layermask)) {
									StartCoroutine (Punchs ());
									sla = 1;
								}
								forward = stepAngle * forward;
							}
						}
					if (newdist < 2 && sla == 0) {
						combotimer = -0.1f;
						sla = 1;
					}

                }
                // Reached when the combo runs out or is forced negative; the punches play even
                // without a ray hit.
                if (combotimer < 0)
                {
					wait = 0;
                    StartCoroutine(Punchs());
                    combotimer = 0;
                }
                // While it runs, the ki blast blocks every other skill. When it ends, atacando is
                // cleared.
                if (kiblasttimer > 0)
                    kiblasttimer -= Time.deltaTime;
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }
                // Same pattern as the combo, but the enemy moves at dashspeed, the rays are
                // raydist long and the result is AttackPunch. AttackPunch zeroes dashtimer before
                // its first yield, so the dash-end branch below does not fire a second punch.
                if (invuneravel == 0 && dashtimer > 0)
                {
                    dasheffectobj.active = true;
                    dashtimer -= Time.deltaTime;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					if(Player != null){
						posplayer = Player.position;
					}
					newdist = Vector3.Distance (transform.position, posplayer);
					int sla = 0;
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay (targetray.position, forward * raydist, Color.green);
						if (sla == 0 && Physics.Raycast(targetray.position, forward, out hit, raydist, layermask))
						{
							StartCoroutine(AttackPunch());
							sla = 1;
						}
						forward = stepAngle * forward;
					}
					if (newdist <2 && sla == 0) {
						dashtimer = -0.1f;
						sla = 1;
					}
                }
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

				// Set by a Fire trigger; while it runs, the turn toward the player is blocked so
				// the random heading holds.
				if(rodaraocolidirTime > 0){
					rodaraocolidirTime -= Time.deltaTime;
            }
				if (rodaraocolidirTime < 0) 
				{
					rodaraocolidirTime = 0;
				}

				// While it runs, invulnerability is wiped each step, and OnTriggerEnter ignores
				// every hit except ImpulseEspecial.
				if (Berserker > 0) 
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0) 
                {
					Berserker = 0;
				}

				// The escape moves only when no other skill timer is running. It dashes while
				// slowly steering toward poss.
				if (scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0) 
                {
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion rotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (scapetimer < 0) 
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}

				// Outside the ±25 square on x or z, any jump-back is cancelled.
				if (transform.position.x > 25 || transform.position.z > 25 || transform.position.x < -25 || transform.position.z < -25) 
				{
					jumpbacktimer = 0;
				}
				if (jumpbacktimer > 0) 
                {
					jumpbacktimer -= Time.deltaTime;
					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0) 
				{
					jumpbacktimer = 0;
				}
				// The condition fails only when both the combo and the dash are running. Speed
				// falls as slide counts down, for example from 5 units/s at slide = 1.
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
			// When not attacking and no windup is pending, the windup can be armed again.
			if (atacando == false) {
				if (atacipationactiontime == 0) {
					wait = 0;
				}
			}
			// Runs outside the control block, so knock-back still pushes the enemy during a stun.
			// When it ends, the hit flags on EnemyAnimator and the rock-crush guard are cleared.
			if (movetoback > 0)
			{
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if (movetoback < 0)
			{
				movetoback = 0;
				GetComponent<EnemyAnimator> ().hit = false;
				GetComponent<EnemyAnimator> ().hit1 = false;
				GetComponent<EnemyAnimator> ().hitImpact = false;
                callrockcrush = 0;
			}
            // During the last 0.1 s of a knock-back while invulnerable, one rock impact is spawned
            // as a child. callrockcrush stops it from spawning on later steps.
            if(callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f)
            {
                callrockcrush++;
                GameObject RockCrushHit = Instantiate(RockCrushHitImpact, transform.position, transform.rotation) as GameObject;
                RockCrushHit.transform.parent = transform;
            }
			// Modes 0 and 1 chase the wander point while farther than distMin. Modes 2 and 3, once
			// closer than distMin, roll one of three reactions: escape, jump-back or combo. Each
			// reaction sets a 2 s pause on movement choices.
			if (control == true && antecipationaction == 0) {
				if (randomattack == 0 || randomattack == 1)
				{
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0) {
						transform.Translate (Vector3.forward * speed * Time.deltaTime);
						Quaternion rotation = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, rot * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					int vertis = 0;
					if (atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 &&  dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && vertis == 0) {
						int randAction = Random.Range (0, 3);
						Debug.Log (randAction);
						if (randAction == 0) {
							scapetimer = scapecooldown;
							antecipationaction = 2;
						}
						if (randAction == 1) {
							jumpbacktimer = jumpbackcooldown;
							antecipationaction = 2;
						}
						if (randAction == 2) {
							antecipationaction = 2;
							atacando = true;
							Combo();
						}
						vertis++;
						Debug.Log (vertis);
					}
						if (atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
							transform.Translate (Vector3.forward * speed * Time.deltaTime);
							Quaternion rotation = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, rot * Time.deltaTime);
						}
				}
			}
			// Arms a windup: modes 0 and 1 arm within distMin, modes 2 and 3 arm at a distance
			// between 15 and 20. For example, with atacipationactioncooldown[2] = 1.5 and dist 17,
			// Dash starts on the first step after 1.5 s.
			if (control == true && antecipationaction == 0) {
				if (invuneravel == 0 && scapetimer == 0) {
					if (atacipationactiontime == 0) {
						if (randomattack == 0 || randomattack == 1) {
						if (dist < distMin) {
								Debug.Log ("area1");
							if (inattacktimer == 0) {
								if (wait == 0) {
									atacipationactiontime = atacipationactioncooldown[randomattack];
									atacando = true;
										Debug.Log ("area2");
									}
								wait = 1;
									Debug.Log ("area3");
							}
						} else {
							wait = 0;
								atacando = false;
						}
						}
					}
					if (atacipationactiontime == 0) {
						if (randomattack == 2 || randomattack == 3) {
							if (dist > 15 && dist < 20) {
								Debug.Log ("area1");
								if (inattacktimer == 0) {
									if (wait == 0) {
										atacipationactiontime = atacipationactioncooldown [randomattack];
										atacando = true;
										Debug.Log ("area2");
									}
									wait = 1;
									Debug.Log ("area3");
								}
							} else {
								wait = 0;
								atacando = false;
							}
						}
					}
					if (atacando == true) {
						// Fires only once the windup has counted down past zero. The windup is
						// cleared even if a running skill blocks the attack.
						if (atacipationactiontime < 0 && inattacktimer == 0) {
							//select skill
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
				}

				if (atacipationactiontime > 0) {
					atacipationactiontime -= Time.deltaTime;
				}
			}
			// Turns toward the player at rotspeed while within distMax (modes 0 and 1) or within
			// 20 (modes 2 and 3), as long as no stun, skill or Fire turn is active.
			if (control == true) {
				if (randomattack == 0 || randomattack == 1) {
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax) {
						if (Player != null) {
							Quaternion rotation = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, rotspeed * Time.deltaTime);
						}
					}
				}
				if (randomattack == 2 || randomattack == 3) {
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20) {
						if (Player != null) {
							Quaternion rotation = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, rotspeed * Time.deltaTime);
						}
					}
				}

				// Also keeps facing the player during a windup while not attacking.
				if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && atacipationactiontime > 0) {
					if (Player != null) {
						Quaternion rotation = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, rotspeed * Time.deltaTime);
					}
				}
			}
        }
    }

    /// <summary>
    /// Runs as a coroutine so hits can act as a short lock: any accepted hit raises it, which
    /// blocks further hits until it is reset after 0.05 s.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
		// The caindo guard counts the kill only once, even if the trigger fires again during the
		// one-second fall.
		if (colliderTrigger.gameObject.tag == "DeadZone") {
			if(!caindo){
            hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt ("InimigosMortos", inimigosmortos);
				caindo = true;
			Destroy(gameObject, 1);
			}
		}
		// The new yaw is random within ±50 degrees of hitrot's yaw. The cooldown stops the Fire
		// trigger from firing again at once.
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire") {
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion hitrot = Quaternion.LookRotation (-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
        // Ignores invulnerability: it costs 1 resistencia and half the usual knock-back, but no
        // vida.
        if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
        {
			resistencia--;
            hits++;
            movetoback = movetobackcooldown[0]/2;

        }
        if (invuneravel == 0)
        {
            // Costs 1 vida and 4 resistencia, gives a full knock-back and spawns slide smoke as a
            // child.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
            {
				control = false;
				vida--;
                hits++;
				GetComponent<EnemyAnimator>().hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];


				GameObject slidesmoke = Instantiate(groundSmokeSlide, transform.position, transform.rotation) as GameObject;
				slidesmoke.transform.parent = transform;
			}
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				resistencia--;
				vida--;
                hits++;
				GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
            }
			// Not blocked by Berserker or escape. It cancels every skill and Berserker and uses
			// the heavier knock-back at index 1.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
			{
				dashtimer = 0;
				combotimer = 0;
				especialtimer= 0;
				kiblasttimer= 0;
				jumpbacktimer = 0;
				scapetimer = 0;

                dasheffectobj.active = false;
				Berserker = 0;
				atacando = false;
				resistencia -= 4;
				vida-=1;
				hits++;
				GetComponent<EnemyAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
            }
        }

		yield return new WaitForSeconds (0.05f);
		hits = 0;

    }
    /// <summary>
    /// Setting inattacktimer to the combo length stops a new windup from starting before the combo
    /// ends.
    /// </summary>
    public void Combo()
    {
		antecipationaction = 2;
        combotimer = combocooldown;
		inattacktimer = combotimer;
    }
    /// <summary>
    /// Shows four punch effects, each after a 0.1 s delay and for 0.1 s, which takes about 0.8 s,
    /// then waits 0.5 s before clearing the attack flags. punchseffects needs four entries. The
    /// combo prefab spawns only when in control and not invulnerable.
    /// </summary>
    public IEnumerator Punchs()
    {
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;
        int randanim = 0;
        if (control == true && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }
        for (int r = 0; r < 4; r++)
        {
			speedbody.active = false;
			if (r == 0) {
				yield return new WaitForSeconds (.1f);
				punchseffects [r].active = true;
			}
			if (r == 1) {
				yield return new WaitForSeconds (.1f);
				punchseffects [r].active = true;
			}
			if (r == 2) {
				yield return new WaitForSeconds (.1f);
				punchseffects [r].active = true;
			}
			if (r == 3) {
				yield return new WaitForSeconds (.1f);
				punchseffects [r].active = true;
			} 
			yield return new WaitForSeconds (.1f);
			punchseffects[r].active = false;
			Debug.Log (randanim);
        }
		speedbody.active = true;
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
    }
    /// <summary>
    /// Waits the whole cooldown before spawning, and spawns only if still in control and
    /// vulnerable. atacando is cleared when kiblasttimer expires in FixedUpdate.
    /// </summary>
    public IEnumerator Kiblast()
    {
		antecipationaction = antecipationactioncooldown;
        kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true && invuneravel == 0)
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		randomattack = Random.Range(0, 4);
        wait = 0;
    }
    /// <summary>
    /// Berserker starts immediately. The projectile spawns after 1 s, and the flags clear once
    /// especialcooldown has elapsed in total.
    /// </summary>
    public IEnumerator Especial()
    {
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control == true && invuneravel == 0)
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(especialcooldown - 1);
		randomattack = Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
        wait = 0;
    }
    /// <summary>
    /// Holds for 1 s, with antecipationaction one second longer than usual, then starts the dash
    /// timer and Berserker. The dash movement itself runs in FixedUpdate.
    /// </summary>
    public IEnumerator Dash()
    {
		antecipationaction = antecipationactioncooldown + 1;
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
    }
    /// <summary>
    /// Zeroing dashtimer before the first yield stops the dash movement on the same step. After 0.5
    /// s it clears the windup and attack state and picks a new mode.
    /// </summary>
    public IEnumerator AttackPunch()
    {
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
        GetComponent<EnemyAnimator>().powerPunch = true;
        if (control == true && invuneravel == 0)
            Instantiate(dashObj, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds(0.5f);
        GetComponent<EnemyAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);

    }
    public void MenosVida()
    {
    }
}
