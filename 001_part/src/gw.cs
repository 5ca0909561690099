/*
 * Runs one enemy fighter on each physics step. It pins the enemy to ground height, keeps it
 * upright, counts down many timers, and then either wanders, approaches, or winds up and fires one
 * of four attacks picked by randomattack (0 combo, 1 kiblast, 2 dash, 3 especial). Trigger
 * contacts apply damage, guard loss, knockback and the dead-zone fall. The attack coroutines arm
 * timers that FixedUpdate consumes, and each finished attack rerolls randomattack. Most timers
 * count down while positive and run an end branch once below zero, so setting one to -0.1 forces
 * its end on the same step.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class gw : MonoBehaviour
{
	public bool control;
	public bool atacando;
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	public float invuneravel;
	public float invunecooldown;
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
	/// Knockback durations: index 0 serves KiBlastStun (halved), ImpulsePunch and ImpulseKiblast,
	/// and index 1 serves ImpulseEspecial, so the array needs at least two entries.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Wind-up durations indexed by randomattack, so the array needs at least four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Latch of 0 or 1: once an attack's wind-up is armed it stays 1, so the same range check does
	/// not re-arm it until something resets it to 0.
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
	/// Attack choice from 0 to 3; 0 and 1 use the distMin melee range, and 2 and 3 use the 15 to 20
	/// ranged window.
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
	public GameObject[] punchseffects;
	public GameObject speedbody;
	public int inimigosmortos;
	/// <summary>
	/// Per-contact latch: a nonzero value makes the damage branches of OnTriggerEnter ignore
	/// further contacts until it is reset.
	/// </summary>
	public int hits;
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// Fall direction latched on the first falling step: 0 means not chosen yet, 1 means tip and
	/// slide forward, and 2 means tip and slide backward.
	/// </summary>
	public int caidoDirection;
	public gw()
	{
		// A 5 degree turn about the vertical axis; applied once per ray, it makes the 11-ray scans
		// cover 0 to 50 degrees to one side of targetray.forward.
		stepAngle = Quaternion.AngleAxis((float)(5), Vector3.up);
	}
	/// <summary>
	/// Starts the enemy facing a random yaw with full guard and hidden effects, rolls the first
	/// attack and a wander point, then keeps control off for 2 seconds so it stays idle after
	/// spawning.
	/// </summary>
	public virtual IEnumerator Start() {
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
		// Example: with the player at x 0, z 0, the first wander point has x and z each anywhere
		// in -15 to 15.
		pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new WaitForSeconds((float)(2));
		control = true;
	}
	public virtual void FixedUpdate() {
		bool trueValue = true;
		// Mirrors the timers into EnemyAnimator each step; slot 7 receives the player distance,
		// and slots 8 and 9 both receive movetoback.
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
		// While control is off, attack timers and atacando are zeroed on every step, so no attack
		// phase advances during a stun, guard recovery or fall.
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
		float forwardTilt;
		float backTilt;
		Vector3 rayDirection;
		RaycastHit hit;
		int comboHit;
		int comboRay;
		int dashHit;
		int dashRay;
		Quaternion escapeRotation;
		Quaternion wanderRotation;
		int reactionCount;
		int reaction;
		Quaternion approachRotation;
		Quaternion meleeLookRotation = default(Quaternion);
		Quaternion rangedLookRotation = default(Quaternion);
		Quaternion anticipationLookRotation = default(Quaternion);
		float groundHeight;
		Vector3 groundedPosition;
		int zeroZ;
		Quaternion flatRotationZ;
		int zeroX;
		Quaternion flatRotationX;
		float tiltX;
		Vector3 tiltedAngles;
		float negativeTilt;
		Vector3 backAngles;
		int escapeAngle;
		Vector3 escapeAngles;
		if (!caindo)
		{
			// The fixed height of -1.53 holds the enemy on the ground; while falling, it is
			// released so the tilted translations can carry it off the edge.
			groundHeight = -1.53f;
			groundedPosition = transform.position;
			groundedPosition.y = groundHeight;
			transform.position = groundedPosition;
		}
		// Except while falling, clearing the z and then the x component of the rotation quaternion
		// keeps the body upright after Slerp and LookRotation calls.
		zeroZ = 0;
		flatRotationZ = transform.rotation;
		if (!caindo) flatRotationZ.z = zeroZ;
		transform.rotation = flatRotationZ;
		zeroX = 0;
		flatRotationX = transform.rotation;
		if (!caindo) flatRotationX.x = zeroX;
		transform.rotation = flatRotationX;
		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			// With no knockback under way, the first falling step picks direction 1 even when
			// destroyed, because the second check then finds caidoDirection already set.
			if (movetoback == 0)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 1;
				}
				if (caidoDirection == 1)
				{
					forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					tiltX = forwardTilt;
					tiltedAngles = transform.eulerAngles;
					tiltedAngles.x = tiltX;
					transform.eulerAngles = tiltedAngles;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if (movetoback > 0 || destroyed == trueValue)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 2;
				}
				if (caidoDirection == 2)
				{
					// Refreshing movetoback to 1 on every step keeps the knockback timer above
					// zero for the whole backward fall.
					movetoback = 1;
					backTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					negativeTilt = backTilt;
					backAngles = transform.eulerAngles;
					backAngles.x = negativeTilt;
					transform.eulerAngles = backAngles;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}
		rayDirection = targetray.forward;
		hit = new RaycastHit();
		// MenosVida is called on every step while vida stays at or below zero; destroyed is never
		// cleared here, so from then on the enemy only drifts backward with dist held at 0.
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
		// Within 10 units of the wander point, a new one is drawn inside a radius of 50 around the
		// world origin, not around the player, at the player's height.
		if (!(disttopoint >= 10))
		{
			pointtomove = Random.insideUnitSphere * (float)(50);
			pointtomove.y = Player.position.y;
		}
		if (!destroyed)
		{
			// dist refreshes only while no guard recovery is running, so during recovery it keeps
			// its last value.
			if (Player != null && recomporresisttimer == 0 && !destroyed)
			{
				dist = Vector3.Distance(myTransform.position, Player.position);
			}
			// Guard break: once resistencia drops below zero, recovery starts, resistance refills
			// and invulnerability begins. Example: with resistenciavalue 3, four 1-point hits (3,
			// 2, 1, 0, -1) are needed, but one ImpulsePunch's -4 is enough.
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
			// Recovery ends by facing a random yaw and starting an escape toward a point 50 units
			// ahead, which the escape block below steers toward.
			if (!(recomporresisttimer >= 0))
			{
				escapeAngle = Random.Range(0, 360);
				escapeAngles = transform.eulerAngles;
				escapeAngles.y = escapeAngle;
				transform.eulerAngles = escapeAngles;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * (float)(50);
				control = true;
			}
			// While invulnerable, atacando is cleared on every step; the clamp to exactly 0
			// matters because many branches test invuneravel == 0.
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
				// Combo phase: the enemy walks forward and sweeps 11 rays of length 1; the first
				// hit starts Punchs, which zeroes combotimer before its first yield and so ends
				// this phase on the same step.
				if (invuneravel == 0 && !(combotimer <= 0))
				{
					combotimer -= Time.deltaTime;
					comboHit = default(int);
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					if (comboHit == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
					}
					for (comboRay = 0; comboRay < (int)(11); comboRay++)
					{
						Debug.DrawRay(targetray.position, rayDirection * (float)(1), Color.yellow);
						if (comboHit == 0)
						{
							if (Physics.Raycast(targetray.position, rayDirection, out hit, (float)(1), (int)layermask))
							{
								StartCoroutine(Punchs());
								comboHit = 1;
							}
							rayDirection = (stepAngle * rayDirection);
						}
					}
					// With no ray hit but the player closer than 2 units, the timer is forced
					// negative so the next block lands the punches anyway.
					if (comboHit == 0 && !(newdist >= 2))
					{
						combotimer = -0.1f;
						comboHit = 1;
					}
				}
				// A negative combotimer, reached by countdown or by the close-range shortcut,
				// always ends in Punchs.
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
				// Dash phase: same pattern as the combo, but faster, with rays of length raydist,
				// ending in AttackPunch, which zeroes dashtimer at once.
				if (invuneravel == 0 && !(dashtimer <= 0))
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					dashHit = default(int);
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					for (dashRay = 0; dashRay < (int)(11); dashRay++)
					{
						Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
						if (dashHit == 0)
						{
							if (Physics.Raycast(targetray.position, rayDirection, out hit, raydist, (int)layermask))
							{
								StartCoroutine(AttackPunch());
								dashHit = 1;
							}
						}
						rayDirection = (stepAngle * rayDirection);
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
				// While Berserker runs, invulnerability is forced to 0 each step, and
				// OnTriggerEnter ignores every hit type except ImpulseEspecial.
				if (!(Berserker <= 0))
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (!(Berserker >= 0))
				{
					Berserker = 0;
				}
				// Escape runs only while no other action timer is active, dashing forward and
				// turning toward poss, the point set when the last guard recovery ended.
				if (!(scapetimer <= 0) && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
				{
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					escapeRotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, escapeRotation, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (!(scapetimer >= 0))
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				// Past 25 units from the origin on x or z, the backward hop is cancelled so it
				// cannot push the enemy further out.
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
				if (!(slide <= 0))
				{
					if (combotimer == 0 || dashtimer == 0)
					{
						// Speed scales with what is left of slide; for example, slide 1 starts at
						// 5 units per second and falls to 0 as slide runs out.
						transform.Translate(Vector3.forward * Time.deltaTime * slide * (float)(5));
						slide -= Time.deltaTime;
					}
				}
				if (!(slide >= 0))
				{
					slide = 0;
					atacando = false;
				}
			}
			if (!atacando)
			{
				// Once a wind-up has elapsed with nothing attacking, wait is released so the next
				// wind-up can be armed.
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
			if (!(movetoback <= 0))
			{
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			// When knockback ends, the EnemyAnimator hit flags set by the trigger handlers are
			// cleared.
			if (!(movetoback >= 0))
			{
				movetoback = 0;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
			}
			if (control && antecipationaction == 0)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						wanderRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, wanderRotation, this.rot * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					// Ranged attackers caught inside distMin roll one reaction: escape, hop back
					// or combo. reactionCount is always 0 at its check, so its guard never blocks;
					// it is the timer each reaction sets that stops a second roll on later steps.
					if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0)
					{
						reactionCount = default(int);
						if (reactionCount == 0)
						{
							reaction = Random.Range(0, 3);
							Debug.Log(reaction);
							if (reaction == 0)
							{
								scapetimer = scapecooldown;
							}
							if (reaction == 1)
							{
								jumpbacktimer = jumpbackcooldown;
							}
							if (reaction == 2)
							{
								atacando = true;
								Combo();
							}
							reactionCount++;
							Debug.Log(reactionCount);
						}
					}
					if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						approachRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, approachRotation, this.rot * Time.deltaTime);
					}
				}
			}
			if (control && antecipationaction == 0)
			{
				if (invuneravel == 0 && scapetimer == 0)
				{
					// Arms the wind-up when in range. Example for melee: dist below distMin arms
					// it, otherwise wait and atacando reset. For ranged, dist 17 arms it, while
					// dist 12 or 22 resets it.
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
								wait = 0;
								atacando = false;
							}
						}
					}
					if (atacipationactiontime == 0)
					{
						if (randomattack == 2 || randomattack == 3)
						{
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
					// Fires when the wind-up countdown has gone below zero, and only if no other
					// attack timer is active, then zeroes the wind-up so it cannot fire twice.
					if (atacando && !(atacipationactiontime >= 0))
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
			if (control)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					// Turns toward the player at rotspeed when within distMax for melee or 20 for
					// ranged, unless an attack, escape or fire-spin cooldown is running.
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax))
					{
						if (Player != null)
						{
							meleeLookRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						}
						transform.rotation = Quaternion.Slerp(myTransform.rotation, meleeLookRotation, rotspeed * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20))
					{
						if (Player != null)
						{
							rangedLookRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						}
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rangedLookRotation, rotspeed * Time.deltaTime);
					}
				}
				// During an armed wind-up that has not yet fired, the enemy keeps turning toward
				// the player.
				if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && !(atacipationactiontime <= 0))
				{
					if (Player != null)
					{
						anticipationLookRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					}
					transform.rotation = Quaternion.Slerp(myTransform.rotation, anticipationLookRotation, rotspeed * Time.deltaTime);
				}
			}
		}
	}
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger) {
		// hits is reset at the end only if this contact raised it, so an overlapping contact
		// cannot clear another contact's latch.
		int hitsAtStart = hits;
		// The caindo guard makes the dead zone count the defeat only once. The total is saved
		// through PlayerPrefs, and the object is destroyed one second later so the fall can play.
		if (colliderTrigger.gameObject.tag == "DeadZone" && !caindo)
		{
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			caindo = true;
			UnityEngine.Object.Destroy(gameObject, (float)(1));
		}
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			// A fire contact starts a cooldown and turns the enemy to a random yaw within 50
			// degrees of the yaw derived from its negated position.
			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
		// KiBlastStun ignores invulnerability: it costs 1 guard point and gives half of the normal
		// knockback.
		if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			resistencia--;
			hits++;
			movetoback = movetobackcooldown[0] / 2;
		}
		if (invuneravel == 0)
		{
			// ImpulsePunch stuns for 1 second before applying -4 guard and knockback; the hits
			// latch therefore lasts 1.05 seconds and blocks other hits meanwhile.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				control = false;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hit1 = true;
				yield return new WaitForSeconds((float)(1));
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				resistencia--;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// ImpulseEspecial bypasses Berserker and escape: it cancels every attack phase and
			// Berserker, and uses the longer knockback entry.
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
				hits++;
				GetComponent<EnemyAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}
		// The contact that set hits resets it after 0.05 seconds, so a burst of triggers counts as
		// only one hit.
		yield return new WaitForSeconds(0.05f);
		if (hits > hitsAtStart) hits = 0;
	}
	/// <summary>
	/// Arms the combo phase; the matching inattacktimer holds off movement and facing until it runs
	/// out.
	/// </summary>
	public virtual void Combo() {
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	/// <summary>
	/// Ends the combo phase at once, then plays four punches, each taking 0.1 s before its effect
	/// shows and 0.1 s shown, for 0.8 s in total. After 0.5 s more, the attack state clears and a
	/// new attack is rolled. punchseffects needs four entries.
	/// </summary>
	public virtual IEnumerator Punchs() {
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim;
		randanim = default(int);
		if (control && invuneravel == 0)
		{
			GameObject combo = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		int r = 0;

		while (r < 4) {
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
			r++;
		}
		speedbody.active = true;
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}
	/// <summary>
	/// Example: with kiblastcooldown 1.5, the projectile spawns 1.5 s after the start, and only if
	/// the enemy is still in control and not invulnerable.
	/// </summary>
	public virtual IEnumerator Kiblast() {
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0)
		{
			UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	/// <summary>
	/// Grants Berserker, spawns the special after 1 s, and keeps the animator flag on for
	/// especialcooldown seconds in total when that is at least 1.
	/// </summary>
	public virtual IEnumerator Especial() {
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds((float)(1));
		if (control && invuneravel == 0)
		{
			UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(especialcooldown - 1);
		randomattack = Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}
	/// <summary>
	/// After a 1 s wind-up, arms the dash phase and Berserker; FixedUpdate then moves the enemy and
	/// ends the phase with AttackPunch.
	/// </summary>
	public virtual IEnumerator Dash() {
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds((float)(1));
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	/// <summary>
	/// Ends the dash phase before its first yield, spawns the power punch, and after 0.5 s clears
	/// the attack state and rolls a new attack.
	/// </summary>
	public virtual IEnumerator AttackPunch() {
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if (control && invuneravel == 0)
		{
			UnityEngine.Object.Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}
	/// <summary>
	/// Empty virtual hook that FixedUpdate calls on each step while vida is at or below zero; a
	/// subclass can override it.
	/// </summary>
	public virtual void MenosVida() {}
}
