/*
 * Drives one enemy in a fixed-step loop, where each float timer being positive means an action is
 * under way and zero means idle. The actions are combo lunge, dash, ki blast, special, escape run,
 * jump back, knockback and stagger recovery. A random mode, randomattack 0 to 3, picks which
 * attack the enemy winds up once the player is at the right distance. The attack coroutines set
 * the timers and later reroll the mode. OnTriggerEnter turns named or tagged colliders into
 * damage, stagger and knockback, and the timer values are mirrored into the EnemyAnimator
 * component every step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ZamasuEnemyAnimatorNew : MonoBehaviour
{
	/// <summary>
	/// Master switch for decisions and most countdowns in FixedUpdate; it is off during the 2 s
	/// spawn delay, stagger recovery, falling and death.
	/// </summary>
	public bool control;
	public bool atacando;
	/// <summary>
	/// Hit points; each Impulse hit removes one, and at zero or below FixedUpdate marks the enemy
	/// destroyed.
	/// </summary>
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Remaining invulnerability seconds; while positive FixedUpdate keeps atacando false and
	/// OnTriggerEnter skips the Impulse hits. Berserker forces it back to zero.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Stagger meter, refilled from resistenciavalue; KiBlastStun and ImpulseKiblast remove 1,
	/// ImpulsePunch and ImpulseEspecial remove 4, and going below zero starts recovery.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Stagger recovery countdown; while positive, control stays off and dist is not refreshed.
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
	/// <summary>
	/// Needs at least two entries, because Especial toggles the first two.
	/// </summary>
	public GameObject[] especialObjAnim;
	public float movetoback;
	/// <summary>
	/// Knockback durations: entry 0 for punch and ki-blast hits (half of it for KiBlastStun), entry
	/// 1 for ImpulseEspecial.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Wind-up delay per attack mode, indexed by randomattack, so it needs four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Set to 1 once a wind-up has been armed, so staying in range does not rearm it; attack
	/// coroutines and leaving range reset it to 0.
	/// </summary>
	public int wait;
	public float waitreturn;
	/// <summary>
	/// Pause after choosing an action; movement choices and the wind-up countdown only run while it
	/// is 0.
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
	/// Super-armor seconds set by Dash and Especial: keeps invuneravel at 0 and makes
	/// OnTriggerEnter skip KiBlastStun, ImpulsePunch and ImpulseKiblast.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	public bool destroyed;
	public GameObject destroyedObj;
	/// <summary>
	/// Distance to the player, refreshed only while no stagger recovery is running.
	/// </summary>
	public float dist;
	public float distMax;
	public float distMin;
	/// <summary>
	/// 0 combo, 1 ki blast, 2 dash, 3 special; modes 0 and 1 engage inside distMin, modes 2 and 3
	/// between 15 and 20 units.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	public Quaternion stepAngle;
	public Vector3 InitialRotaion;
	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;
	/// <summary>
	/// At least four entries, since Punchs shows one per punch.
	/// </summary>
	public GameObject[] punchseffects;
	public GameObject speedbody;
	public int inimigosmortos;
	public int hits;
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	/// <summary>
	/// Limits the rock-crush effect to one spawn per knockback.
	/// </summary>
	public int callrockcrush;
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 until a fall starts, then 1 for tipping forward or 2 for sliding backward, kept for the
	/// rest of the fall.
	/// </summary>
	public int caidoDirection;
	
	public ZamasuEnemyAnimatorNew()
	{
		// Each probe ray is turned by this, so 11 rays sweep from the aim direction through 50
		// degrees in 5-degree steps about the up axis.
		stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	}
	
	/// <summary>
	/// Runs as a coroutine and sets up the first state: the Player-tagged object, a random heading,
	/// a full meter, the first mode and a wander point within 15 units of the player on x and z. It
	/// then holds control off for 2 seconds so the enemy neither moves nor attacks right after
	/// spawning.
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
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
	}
	
	public virtual void FixedUpdate()
	{
		var owf = true;
		// Copies the current timers into EnemyAnimator slots 1 to 10 each step; slots 8 and 9 both
		// get movetoback.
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
		// Rereading the stored kill count keeps a DeadZone increment in OnTriggerEnter based on
		// the latest saved value.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// Without control, attack timers are zeroed, so being staggered or falling cancels any
		// attack in progress instead of resuming it later.
		if (!control)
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
		var forwardTilt = 0f;
		var backwardTilt = 0f;
		Vector3 c;
		var s = new RaycastHit();
		// Pins the enemy to ground height; falling is the only state that lets y change.
		if (!caindo)
		{
			var position = transform.position;
			position.y = -1.53f;
			transform.position = position;
		}
		// Except while falling, zeroing the quaternion's x and z parts leaves a turn about the
		// vertical axis only.
		var rotation = transform.rotation;
		if (!caindo) rotation.z = 0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		if (!caindo) rotation.x = 0;
		transform.rotation = rotation;
		// While falling, the enemy has no control and, until Destroy removes it a second later,
		// either tips forward and slides ahead or, if knockback or death was under way, tips back
		// and slides away.
		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if (movetoback == 0)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 1;
				}
				if (caidoDirection == 1)
				{
					forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					var angles = transform.eulerAngles;
					angles.x = forwardTilt;
					transform.eulerAngles = angles;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if (movetoback > 0 || destroyed == owf)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 2;
				}
				if (caidoDirection == 2)
				{
					// Holding movetoback at 1 keeps the backward branch selected on every step of
					// the fall.
					movetoback = 1;
					backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					var angles = transform.eulerAngles;
					angles.x = backwardTilt;
					transform.eulerAngles = angles;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}
		// c starts at the aim transform's forward and is rotated by the probe sweeps below; a dash
		// sweep continues from wherever a combo sweep stopped in the same step.
		c = targetray.forward;
		s = new RaycastHit();
		// Death: MenosVida runs, then every later step pushes the enemy backward at
		// movetobackforce with control off and dist held at 0.
		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}
		// Within 10 units of the wander point, a new one is picked inside a 50-unit sphere around
		// the world origin, at the player's height.
		if (!(disttopoint >= 10))
		{
			pointtomove = (Random.insideUnitSphere * 50);
			pointtomove.y = Player.position.y;
		}
		if (!destroyed)
		{
			if (Player != null && recomporresisttimer == 0 && !destroyed)
			{
				dist = Vector3.Distance(myTransform.position, Player.position);
			}
			// Example: with resistenciavalue 5, two ImpulsePunch hits give 5-4=1, then -3, which
			// starts a resistenciacooldown recovery, refills the meter and grants invunecooldown
			// seconds of invulnerability.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (!(recomporresisttimer <= 0))
			{
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// On the step the recovery countdown passes below zero, the enemy faces a random
			// heading and starts an escape run toward a point 50 units ahead, with control
			// restored.
			if (!(recomporresisttimer >= 0))
			{
				var angles = transform.eulerAngles;
				angles.y = Random.Range(0, 360);
				transform.eulerAngles = angles;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
				control = true;
			}
			if (!(invuneravel <= 0))
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (!(invuneravel >= 0))
			{
				invuneravel = 0;
			}
			if (control)
			{
				if (!(antecipationaction <= 0))
				{
					antecipationaction -= Time.deltaTime;
				}
				if (!(antecipationaction >= 0))
				{
					antecipationaction = 0;
				}
				if (!(inattacktimer <= 0))
				{
					inattacktimer -= Time.deltaTime;
				}
				if (!(inattacktimer >= 0))
				{
					inattacktimer = 0;
				}
				// Combo lunge: each step moves forward at speed and casts up to 11 one-unit rays,
				// and the first hit on layermask starts Punchs. StartCoroutine runs Punchs up to
				// its first yield at once, so combotimer is already 0 and the expiry branch below
				// does not start a second one.
				if (invuneravel == 0 && !(combotimer <= 0))
				{
					combotimer -= Time.deltaTime;
					var punchHit = 0;
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					if (punchHit == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
					}
					var rayCount = 11;
					for (var i = 0; i < rayCount; i++)
					{
						Debug.DrawRay(targetray.position, c * 1, Color.yellow);
						if (punchHit == 0)
						{
							if (Physics.Raycast(targetray.position, c, out s, 1, layermask))
							{
								StartCoroutine(Punchs());
								punchHit = 1;
							}
							c = stepAngle * c;
						}
					}
					// No ray hit but the player is within 2 units: -0.1 makes the expiry branch
					// right below punch in this same step.
					if (punchHit == 0 && !(newdist >= 2))
					{
						combotimer = -0.1f;
						punchHit = 1;
					}
				}
				// The timer ran out without a hit, so the punches are thrown anyway.
				if (!(combotimer >= 0))
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}
				if (!(kiblasttimer <= 0))
				{
					kiblasttimer -= Time.deltaTime;
				}
				if (!(kiblasttimer >= 0))
				{
					atacando = false;
					kiblasttimer = 0;
				}
				// Dash charge: same sweep as the combo but with raydist-long rays and dashspeed,
				// ending in AttackPunch, which zeroes dashtimer before yielding.
				if (invuneravel == 0 && !(dashtimer <= 0))
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					var dashHit = 0;
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					var rayCount = 11;
					for (var i = 0; i < rayCount; i++)
					{
						Debug.DrawRay(targetray.position, c * raydist, Color.green);
						if (dashHit == 0)
						{
							if (Physics.Raycast(targetray.position, c, out s, raydist, layermask))
							{
								StartCoroutine(AttackPunch());
								dashHit = 1;
							}
						}
						c = stepAngle * c;
					}
					if (dashHit == 0 && !(newdist >= 2))
					{
						dashtimer = -0.1f;
						dashHit = 1;
					}
				}
				if (!(dashtimer >= 0))
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}
				if (!(especialtimer <= 0))
				{
					especialtimer -= Time.deltaTime;
				}
				if (!(especialtimer >= 0))
				{
					atacando = false;
					especialtimer = 0;
				}
				if (!(rodaraocolidirTime <= 0))
				{
					rodaraocolidirTime -= Time.deltaTime;
				}
				if (!(rodaraocolidirTime >= 0))
				{
					rodaraocolidirTime = 0;
				}
				if (!(Berserker <= 0))
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (!(Berserker >= 0))
				{
					Berserker = 0;
				}
				// The escape run only moves while no other action timer is active; it goes forward
				// at dashspeed while turning toward poss with Time.deltaTime as the blend factor.
				if (!(scapetimer <= 0) && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
				{
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					var r = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, r, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (!(scapetimer >= 0))
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				// Jumping back is cancelled once the enemy is outside the square from -25 to 25 on
				// x or z.
				if (!(transform.position.x <= 25))
				{
					jumpbacktimer = 0;
				}
				if (!(transform.position.z <= 25))
				{
					jumpbacktimer = 0;
				}
				if (!(transform.position.x >= -25))
				{
					jumpbacktimer = 0;
				}
				if (!(transform.position.z >= -25))
				{
					jumpbacktimer = 0;
				}
				if (!(jumpbacktimer <= 0))
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (!(jumpbacktimer >= 0))
				{
					jumpbacktimer = 0;
				}
				// Slide speed is five times the seconds left, so it slows as it counts down: with
				// 1 s left it moves 5 units/s, with 0.5 s left 2.5.
				if (!(slide <= 0))
				{
					if (combotimer == 0 || dashtimer == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
						slide -= Time.deltaTime;
					}
				}
				if (!(slide >= 0))
				{
					slide = 0;
					atacando = false;
				}
			}
			// Outside an attack, a wind-up that has run out clears wait so a new one can be armed.
			if (!atacando)
			{
				if (!(atacipationactiontime > 0) && wait > 0)
				{
					atacipationactiontime = 0;
					wait = 0;
				}
				if (!(atacipationactiontime > 0))
				{
					atacipationactiontime = 0;
				}
			}
			// Knockback runs even without control; when it ends, EnemyAnimator's hit flags are
			// cleared and the rock-crush counter resets.
			if (!(movetoback <= 0))
			{
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if (!(movetoback >= 0))
			{
				movetoback = 0;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
				callrockcrush = 0;
			}
			// Spawns the rock-crush effect once, during the last 0.1 s of a knockback while
			// invulnerable, parented so it follows the enemy.
			if (callrockcrush == 0 && !(invuneravel <= 0) && !(movetoback <= 0) && !(movetoback >= 0.1f))
			{
				callrockcrush++;
				var rockcrusheffect = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
				rockcrusheffect.transform.parent = transform;
			}
			if (control && antecipationaction == 0)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					// Idle and farther than distMin: walk forward while steering toward the wander
					// point at rate rot.
					if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						var lookRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation, rot * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					var actionCount = 0;
					// Modes 2 and 3 back off at close range: inside distMin with nothing active,
					// an escape run, a jump back or a combo is picked at random, each followed by
					// a 2-second pause.
					if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && actionCount == 0)
					{
						var choice = Random.Range(0, 3);
						Debug.Log(choice);
						if (choice == 0)
						{
							scapetimer = scapecooldown;
							antecipationaction = 2;
						}
						if (choice == 1)
						{
							jumpbacktimer = jumpbackcooldown;
							antecipationaction = 2;
						}
						if (choice == 2)
						{
							antecipationaction = 2;
							atacando = true;
							Combo();
						}
						actionCount++;
						Debug.Log(actionCount);
					}
					if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						var lookRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation, rot * Time.deltaTime);
					}
				}
			}
			// Wind-up: in range with no wind-up running, atacipationactiontime is armed once from
			// the per-mode table and counted down at the end of this block. On the step after it
			// goes negative, the current mode's attack is launched if no other action timer is
			// active. For example, with entry 1 at 0.8, Kiblast starts about 0.8 s after entering
			// range.
			if (control && antecipationaction == 0)
			{
				if (invuneravel == 0 && scapetimer == 0)
				{
					if (atacipationactiontime == 0)
					{
						if (randomattack == 0 || randomattack == 1)
						{
							if (!(dist >= distMin))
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
								// Leaving range clears atacando, so a finishing countdown launches
								// nothing.
								wait = 0;
								atacando = false;
							}
						}
					}
					if (atacipationactiontime == 0)
					{
						if (randomattack == 2 || randomattack == 3)
						{
							// Ranged modes only wind up while dist is strictly between 15 and 20.
							if (!(dist <= 15) && !(dist >= 20))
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
					if (atacando && !(atacipationactiontime >= 0) && inattacktimer == 0)
					{
						if (randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
						{
							Combo();
						}
						if (randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
						{
							StartCoroutine(Kiblast());
						}
						if (randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
						{
							StartCoroutine(Dash());
						}
						if (randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
						{
							StartCoroutine(Especial());
						}
						atacipationactiontime = 0;
					}
				}
				if (!(atacipationactiontime <= 0))
				{
					atacipationactiontime -= Time.deltaTime;
				}
			}
			// The enemy turns toward the player at rotspeed within distMax (modes 0 and 1), within
			// 20 units (modes 2 and 3), and during a wind-up. A running rodaraocolidirTime blocks
			// all three turns, so a turn away from Fire holds.
			if (control)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax))
					{
						var lookRotation = default(Quaternion);
						if (Player != null)
						{
							lookRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						}
						transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation, rotspeed * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20))
					{
						var lookRotation = default(Quaternion);
						if (Player != null)
						{
							lookRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						}
						transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation, rotspeed * Time.deltaTime);
					}
				}
				if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && !(atacipationactiontime <= 0))
				{
					var lookRotation = default(Quaternion);
					if (Player != null)
					{
						lookRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					}
					transform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation, rotspeed * Time.deltaTime);
				}
			}
		}
	}
	
	/// <summary>
	/// Unity runs this as a coroutine: after handling the collider it waits 0.05 s and resets hits,
	/// so hits limits damage to one hit per short window across overlapping triggers.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// Falling into a DeadZone counts a kill in PlayerPrefs, starts the fall and destroys the
		// object after 1 s; caindo keeps it from counting twice.
		if (colliderTrigger.gameObject.tag == "DeadZone" && !caindo)
		{
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			caindo = true;
			Destroy(gameObject, 1);
		}
		// Touching Fire turns the enemy to a random heading within 50 degrees either side of a
		// computed yaw. rodaraocolidirTime then blocks another turn and the turns toward the
		// player.
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			var hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
		if (Berserker == 0 && scapetimer == 0 && hits == 0)
		{
			if (colliderTrigger.gameObject.name == "KiBlastStun")
			{
				resistencia--;
				hits++;
				movetoback = movetobackcooldown[0] / 2;
			}
		}
		if (invuneravel == 0)
		{
			if (Berserker == 0 && scapetimer == 0 && hits == 0)
			{
				if (colliderTrigger.gameObject.name == "ImpulsePunch")
				{
					control = false;
					vida--;
					hits++;
					GetComponent<EnemyAnimator>().hit1 = true;
					control = true;
					resistencia -= 4;
					movetoback = movetobackcooldown[0];
					var slidesmoke = Instantiate(groundSmokeSlide, transform.position, transform.rotation);
					slidesmoke.transform.parent = transform;
				}
			}
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				resistencia--;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// ImpulseEspecial ignores Berserker and escape, cancels every action and the super
			// armor, and knocks back for the second movetobackcooldown entry.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
			{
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
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}
		yield return new WaitForSeconds(0.05f);
		hits = 0;
	}
	
	/// <summary>
	/// Starts a combo lunge; inattacktimer matching combotimer keeps walking and wind-ups off for
	/// the length of the lunge.
	/// </summary>
	public virtual void Combo()
	{
		antecipationaction = 2;
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	
	/// <summary>
	/// Four punches, each effect shown after 0.1 s and hidden 0.1 s later, about 0.8 s in all. Then
	/// a new mode is rolled, and after another 0.5 s the attack state clears.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim;
		randanim = 0;
		if (control && invuneravel == 0)
		{
			var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		var punchCount = 4;
		for (var r = 0; r < punchCount; r++)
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
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}
	
	/// <summary>
	/// Holds the attack for kiblastcooldown seconds, then spawns the projectile at target only if
	/// control is on and the enemy is not invulnerable at that moment. The kiblasttimer countdown
	/// in FixedUpdate clears atacando on expiry.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0)
		{
			var kiblast = Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	
	/// <summary>
	/// Shows the charge objects and grants super armor, then after 1 s spawns especialObj at target
	/// under the same control and invulnerability check.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		especialObjAnim[0].active = true;
		especialObjAnim[1].active = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control && invuneravel == 0)
		{
			var especial = Instantiate(especialObj, target.transform.position, target.transform.rotation);
		}
		especialObjAnim[0].active = false;
		especialObjAnim[1].active = false;
		randomattack = Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}
	
	/// <summary>
	/// Pauses decisions one second longer than the other attacks, then arms super armor and the
	/// dash charge that FixedUpdate runs.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown + 1;
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	/// <summary>
	/// Zeroing dashtimer before yielding ends the charge at once; the power-punch flag stays on for
	/// 0.5 s before the attack state resets and a new mode is rolled.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if (control && invuneravel == 0)
		{
			var dash = Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}
	
	public virtual void MenosVida()
	{
	}
}
