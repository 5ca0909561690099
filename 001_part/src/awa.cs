/*
 * An enemy AI for Unity that wanders, picks one of four attacks at random, and reacts to hits,
 * falls and death. FixedUpdate is one state machine built from float countdown timers: a positive
 * value means the action is running, a negative value means it ran out this step and its end logic
 * is due, and zero means idle. Coroutines (Punchs, Kiblast, Especial, Dash, AttackPunch) set and
 * clear those same timers. OnTriggerEnter turns named trigger colliders into damage, knockback and
 * resistance loss. Each step, FixedUpdate copies the timers into EnemyAnimator.timers.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class awa : MonoBehaviour
{
	/// <summary>
	/// Master switch for acting. While false, FixedUpdate zeroes the attack timers each step and
	/// skips movement, attacks and facing.
	/// </summary>
	public bool control;
	public bool atacando;
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Invulnerability countdown. While above zero it clears atacando and blocks the attack
	/// branches. Berserker forces it back to 0.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Stagger points, reset to resistenciavalue. Hits lower it, and once it drops below zero the
	/// stagger in FixedUpdate starts.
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
	/// Knockback durations. Index 0 is used for punches, kiblasts and (halved) stuns, and index 1
	/// for the special, so the array needs at least two entries.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Wind-up time for each attack, indexed by randomattack (0 to 3), so the array needs at least
	/// four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Latch set to 1 once a wind-up is armed, so the same approach does not re-arm it. Attack
	/// coroutines and leaving range clear it.
	/// </summary>
	public int wait;
	public float waitreturn;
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
	/// Chosen attack: 0 combo and 1 kiblast (close range, below distMin); 2 dash and 3 special
	/// (from 15 to 20 units). Re-rolled after each attack.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// A 5 degree turn about Y. The ray sweeps apply it 11 times, fanning across about 50 degrees
	/// to one side of targetray.forward.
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
	/// <summary>
	/// Per-contact hit latch read by OnTriggerEnter. Once one branch counts a hit, later branches
	/// in the same call are skipped.
	/// </summary>
	public int hits;
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// Fall style, fixed on the first falling step: 1 tilts and slides forward, 2 tilts the other
	/// way and slides back.
	/// </summary>
	public int caidoDirection;
	
	public virtual IEnumerator Start()
	{
		// Throws if no object is tagged "Player"; many later checks test Player for null.
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		// Random.Range with ints excludes the maximum, so the heading is 0 to 359 degrees and
		// randomattack below is 0 to 3.
		InitialRotaion.y = Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
		// The first wander point lies in a 30 by 30 square centred on the player, at the player's
		// height.
		pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		// The enemy stays passive for 2 seconds after spawning.
		yield return new WaitForSeconds(2);
		control = true;
	}
	
	public virtual void FixedUpdate()
	{
		// Always true. The fall branch compares destroyed with it.
		bool owe = true;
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
		// Re-read every step, so a kill recorded by another enemy is seen before this one records
		// its own in OnTriggerEnter.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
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
		Vector3 rayDirection;
		RaycastHit rayHit;
		if (caindo == false)
		{
			Vector3 groundPosition = transform.position;
			// Pins the enemy to a fixed ground height unless it is falling.
			groundPosition.y = -1.53f;
			transform.position = groundPosition;
		}
		Quaternion flatRotation = transform.rotation;
		// Zeroes the x and z quaternion components directly, keeping the enemy upright while it is
		// on the ground.
		if (caindo == false) flatRotation.z = 0;
		transform.rotation = flatRotation;
		flatRotation = transform.rotation;
		if (caindo == false) flatRotation.x = 0;
		transform.rotation = flatRotation;
		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			// The first falling step picks a direction. With no knockback running it tips forward;
			// with knockback or after death it goes backward. Setting movetoback to 1 keeps the
			// backward branch chosen.
			if (movetoback == 0)
			{
				if (caidoDirection == 0)
					caidoDirection = 1;
				if (caidoDirection == 1)
				{
					float fallAngle = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					Vector3 fallRotation = transform.eulerAngles;
					fallRotation.x = fallAngle;
					transform.eulerAngles = fallRotation;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if (movetoback > 0 || destroyed == owe)
			{
				if (caidoDirection == 0)
					caidoDirection = 2;
				if (caidoDirection == 2)
				{
					movetoback = 1;
					float fallAngle = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					Vector3 fallRotation = transform.eulerAngles;
					fallRotation.x = fallAngle;
					transform.eulerAngles = fallRotation;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}
		rayDirection = targetray.forward;
		rayHit = new RaycastHit();
		// vida stays at or below zero, so the MenosVida hook runs on every later step, not just
		// once.
		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			// A dead enemy keeps drifting backward at knockback speed. dist is zeroed so no range
			// check matches.
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}
		if (disttopoint < 10)
		{
			// Later wander points are within 50 units of the world origin, not of the player,
			// flattened to the player's height.
			pointtomove = Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}
		if (destroyed == false)
		{
			// dist freezes during a stagger (recomporresisttimer not zero).
			if (Player != null && recomporresisttimer == 0 && destroyed == false)
				dist = Vector3.Distance(myTransform.position, Player.position);
			// Stagger starts: control is lost for resistenciacooldown seconds and invulnerability
			// starts as well.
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
			// Runs only on the step the stagger timer passes below zero. The enemy turns to a
			// random heading and escapes toward a point 50 units ahead.
			if (recomporresisttimer < 0)
			{
				Vector3 escapeRotation = transform.eulerAngles;
				escapeRotation.y = Random.Range(0, 360);
				transform.eulerAngles = escapeRotation;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
				control = true;
			}
			if (invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0)
				invuneravel = 0;
			if (control)
			{
				if (antecipationaction > 0)
					antecipationaction -= Time.deltaTime;
				if (antecipationaction < 0)
					antecipationaction = 0;
				if (inattacktimer > 0)
					inattacktimer -= Time.deltaTime;
				if (inattacktimer < 0)
					inattacktimer = 0;
				if (invuneravel == 0)
				{
					// Combo approach: walk forward and sweep 11 short rays (length 1). The first
					// hit starts Punchs, which zeroes combotimer and so ends this branch on the
					// next step.
					if (combotimer > 0)
					{
						combotimer -= Time.deltaTime;
						int comboFound;
						comboFound = 0;
						if (Player != null)
							posplayer = Player.position;
						newdist = Vector3.Distance(transform.position, posplayer);
						if (comboFound == 0)
							transform.Translate(Vector3.forward * Time.deltaTime * speed);
						for (int i = 0; i < 11; i++)
						{
							Debug.DrawRay(targetray.position, rayDirection * 1, Color.yellow);
							if (comboFound == 0)
							{
								if (Physics.Raycast(targetray.position, rayDirection, out rayHit, 1, layermask))
								{
									StartCoroutine(Punchs());
									comboFound = 1;
								}
								rayDirection = stepAngle * rayDirection;
							}
						}
						// No ray hit but within 2 units of the player: -0.1 forces the punch block
						// below to fire this same step.
						if (comboFound == 0 && newdist < 2)
						{
							combotimer = -0.1f;
							comboFound = 1;
						}
					}
				}
				// Reached by running out naturally or by the forced -0.1, so a combo always ends
				// in punches.
				if (combotimer < 0)
				{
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
				if (invuneravel == 0)
				{
					// Dash: the same sweep at dashspeed with raydist-long rays. It ends in
					// AttackPunch on a hit, on closing within 2 units, or when the timer runs out.
					if (dashtimer > 0)
					{
						dasheffectobj.active = true;
						dashtimer -= Time.deltaTime;
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						int dashFound;
						dashFound = 0;
						if (Player != null)
							posplayer = Player.position;
						newdist = Vector3.Distance(transform.position, posplayer);
						// rayDirection is not reset here, so if the combo sweep also ran this
						// step, this sweep starts where that one stopped turning.
						for (int i = 0; i < 11; i++)
						{
							Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
							if (dashFound == 0 && Physics.Raycast(targetray.position, rayDirection, out rayHit, raydist, layermask))
							{
								StartCoroutine(AttackPunch());
								dashFound = 1;
							}
							rayDirection = stepAngle * rayDirection;
						}
						if (dashFound == 0 && newdist < 2)
						{
							dashtimer = -0.1f;
							dashFound = 1;
						}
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
				if (rodaraocolidirTime > 0)
					rodaraocolidirTime -= Time.deltaTime;
				if (rodaraocolidirTime < 0)
					rodaraocolidirTime = 0;
				// Berserker keeps invulnerability at zero, and OnTriggerEnter ignores most hits
				// while it runs.
				if (Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0)
					Berserker = 0;
				if (scapetimer > 0)
				{
					// Escaping only moves while no other action timer is running; otherwise it
					// pauses without counting down.
					if (combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
					{
						dasheffectobj.active = true;
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						Quaternion escapeLook = Quaternion.LookRotation((poss) - (myTransform.position), transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, escapeLook, Time.deltaTime);
						scapetimer -= Time.deltaTime;
					}
				}
				if (scapetimer < 0)
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				// Jumping back is cancelled once the enemy is outside the square from -25 to 25 on
				// x and z.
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
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0)
					jumpbacktimer = 0;
				if (slide > 0)
				{
					// True unless both timers are running. For example, during a combo with no
					// dash, dashtimer is 0 and the slide proceeds.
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
			if (atacando == false)
			{
				if (atacipationactiontime <= 0)
				{
					if (wait > 0)
					{
						atacipationactiontime = 0;
						wait = 0;
					}
				}
				if (atacipationactiontime <= 0)
					atacipationactiontime = 0;
			}
			if (movetoback > 0)
			{
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			// Knockback over: clear the animator hit flags set in OnTriggerEnter.
			if (movetoback < 0)
			{
				movetoback = 0;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
			}
			if (control && antecipationaction == 0)
			{
				// Close-range types walk toward the wander point while they are farther than
				// distMin from the player.
				if (randomattack == 0 || randomattack == 1)
				{
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion pointLook = Quaternion.LookRotation((pointtomove) - (myTransform.position), transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, pointLook, rot * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					// Ranged types that are too close pick one of three moves at random: escape,
					// jump back, or start a combo. actionCount is always 0 here, so one choice is
					// made per qualifying step.
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0)
					{
						int actionCount = 0;
						if (actionCount == 0)
						{
							int chosenAction = Random.Range(0, 3);
							Debug.Log(chosenAction);
							if (chosenAction == 0)
								scapetimer = scapecooldown;
							if (chosenAction == 1)
								jumpbacktimer = jumpbackcooldown;
							if (chosenAction == 2)
							{
								atacando = true;
								Combo();
							}
							actionCount++;
							Debug.Log(actionCount);
						}
					}
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion pointLook = Quaternion.LookRotation((pointtomove) - (myTransform.position), transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, pointLook, rot * Time.deltaTime);
					}
				}
			}
			if (control && antecipationaction == 0)
			{
				if (invuneravel == 0 && scapetimer == 0)
				{
					if (atacipationactiontime == 0)
					{
						// Arm a wind-up when in range. For example, with randomattack 1 and
						// atacipationactioncooldown[1] = 0.5, the countdown below reaches below
						// zero after about 0.5 s, and the block that follows then starts Kiblast.
						if (randomattack == 0 || randomattack == 1)
						{
							if (dist < distMin)
							{
								Debug.Log("area1");
								if (inattacktimer == 0)
								{
									if (wait == 0)
									{
										atacipationactiontime = atacipationactioncooldown[randomattack];
										atacando = true;
										Debug.Log("area2");
									}
									wait = 1;
									Debug.Log("area3");
								}
							}
							else
							{
								wait = 0;
								atacando = false;
							}
						}
					}
					if (atacipationactiontime == 0)
					{
						if (randomattack == 2 || randomattack == 3)
						{
							if (dist > 15 && dist < 20)
							{
								Debug.Log("area1");
								if (inattacktimer == 0)
								{
									if (wait == 0)
									{
										atacipationactiontime = atacipationactioncooldown[randomattack];
										atacando = true;
										Debug.Log("area2");
									}
									wait = 1;
									Debug.Log("area3");
								}
							}
							else
							{
								wait = 0;
								atacando = false;
							}
						}
					}
					if (atacando)
					{
						// Fires on the step the wind-up passes below zero. Each attack starts only
						// if no other action timer is running, and the wind-up resets either way.
						if (atacipationactiontime < 0)
						{
							if (randomattack == 0)
							{
								if (kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
									Combo();
							}
							if (randomattack == 1)
							{
								if (combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
									StartCoroutine(Kiblast());
							}
							if (randomattack == 2)
							{
								if (combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
									StartCoroutine(Dash());
							}
							if (randomattack == 3)
							{
								if (combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
									StartCoroutine(Especial());
							}
							atacipationactiontime = 0;
						}
					}
				}
				// Decrements after the checks above, so a negative value is acted on during the
				// next step.
				if (atacipationactiontime > 0)
					atacipationactiontime -= Time.deltaTime;
			}
			if (control)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					// Turn toward the player when within range: distMax for close types and 20 for
					// ranged types. The turn pauses during dashes, combos, escapes, attack lockout
					// and after a Fire bump.
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
					{
						Quaternion playerLook = default(Quaternion);
						if (Player != null)
							playerLook = Quaternion.LookRotation((Player.position) - (myTransform.position), transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, playerLook, rotspeed * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
					{
						Quaternion playerLook = default(Quaternion);
						if (Player != null)
							playerLook = Quaternion.LookRotation((Player.position) - (myTransform.position), transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, playerLook, rotspeed * Time.deltaTime);
					}
				}
				// During a wind-up without an active attack, keep turning to face the player.
				if (atacando == false)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0)
					{
						Quaternion playerLook = default(Quaternion);
						if (Player != null)
							playerLook = Quaternion.LookRotation((Player.position) - (myTransform.position), transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, playerLook, rotspeed * Time.deltaTime);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Run as a coroutine: the hits counter blocks repeated reactions from the same overlap and is
	/// cleared 0.05 s later by the contact that set it.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// Compared in the last line, so only the contact that counted a hit clears the latch.
		int hitsAtStart = hits;
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			// caindo makes sure a single fall is counted once. Destroying the object after 1
			// second leaves time for the fall motion.
			if (!caindo)
			{
				hits += 1;
				inimigosmortos += 1;
				PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
				caindo = true;
				Destroy(this.gameObject, 1);
			}
		}
		if (rodaraocolidirTime == 0)
		{
			if (colliderTrigger.tag == "Fire")
			{
				rodaraocolidirTime = rodaraocolidirCooldown;
				// After touching "Fire", turn to a random heading within 50 degrees either side of
				// the computed look yaw. Further Fire contacts are ignored for
				// rodaraocolidirCooldown.
				Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
				transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
			}
		}
		// A stun costs resistance only and applies half the punch knockback. It is ignored during
		// Berserker or an escape.
		if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			resistencia--;
			hits += 1;
			movetoback = movetobackcooldown[0] / 2;
		}
		if (invuneravel == 0)
		{
			// The impulse punch disables control for 1 second. Resistance loss and knockback only
			// apply after that wait, and the latch clears 0.05 s later.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				control = false;
				vida--;
				hits += 1;
				GetComponent<EnemyAnimator>().hit1 = true;
				yield return new WaitForSeconds(1);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				resistencia--;
				vida--;
				hits += 1;
				GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// The special impact ignores Berserker and escape. It cancels every running action and
			// applies the longer knockback from index 1.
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
				resistencia -= 4;
				vida--;
				hits += 1;
				GetComponent<EnemyAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}
		yield return new WaitForSeconds(0.05f);
		if (hits > hitsAtStart) hits = 0;
	}
	
	public virtual void Combo()
	{
		// inattacktimer mirrors the combo length. That blocks walking and turning for the whole
		// combo.
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	
	public virtual IEnumerator Punchs()
	{
		// Zeroing the timer stops the ray sweep in FixedUpdate, so it starts only one punch
		// sequence.
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim = 0;
		if (control == true && invuneravel == 0)
		{
			// The combo object spawns at target and is parented to this enemy, so it moves with
			// it.
			GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		// Four punches, each lit 0.1 s after the previous one ends and shown for 0.1 s: about 0.8
		// s in total. punchseffects needs at least four entries.
		for (int r = 0;
		r < 4;
		r++)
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
		// A further 0.5 s pause before atacando and wait clear, so no new attack is armed right
		// away.
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}
	
	public virtual IEnumerator Kiblast()
	{
		// antecipationaction pauses walking and attack selection in FixedUpdate while it counts
		// down.
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		// The blast spawns only after the full cooldown, and only if the enemy is still in control
		// and not invulnerable then.
		yield return new WaitForSeconds(kiblastcooldown);
		if (control == true && invuneravel == 0)
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		// The Berserker window starts with the special, so most incoming hits are ignored while it
		// lasts.
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control == true && invuneravel == 0)
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
		// The total length of the special is especialcooldown: 1 s before the spawn plus the rest
		// after it.
		yield return new WaitForSeconds(especialcooldown - 1);
		randomattack = Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}
	
	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		// After a 1 second wind-up, the dash movement and ray sweep in FixedUpdate take over
		// through dashtimer.
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		// Zeroing dashtimer ends the dash branch, so the next step neither moves nor sweeps.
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
		// Clearing the wind-up, atacando and wait and re-rolling randomattack returns the enemy to
		// the approach and selection logic.
		randomattack = Random.Range(0, 4);
	}
	
	/// <summary>
	/// Empty hook called on every step while vida is at or below zero; a subclass can override it.
	/// </summary>
	public virtual void MenosVida()
	{
	}
	
	public virtual void Main()
	{
	}
}
