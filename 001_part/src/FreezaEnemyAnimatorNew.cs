/*
 * Drives one enemy's fighting behaviour as a set of float countdown timers that FixedUpdate
 * advances each physics step and that gate movement, turning and attacks. Every step FixedUpdate
 * first copies those timers into the sibling EnemyAnimator's timers array. randomattack (0 to 3)
 * picks the pattern: 0 and 1 close in to within distMin, while 2 and 3 attack from between 15 and
 * 20 units and react when the player gets close. Attack coroutines set the timers, spawn prefabs
 * at target and toggle EnemyAnimator flags. Punchs, Kiblast, Especial and AttackPunch end by
 * rerolling randomattack and clearing wait. OnTriggerEnter turns incoming hits into lost vida and
 * resistencia plus knockback, and a timer driven below zero marks the step in which it ran out.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class FreezaEnemyAnimatorNew : MonoBehaviour
{
	/// <summary>
	/// Movement, turning and attack decisions run only while this is true; it is false for the
	/// first 2 seconds after Start, during a stagger, while falling and once destroyed.
	/// </summary>
	public bool control;

	public bool atacando;

	/// <summary>
	/// Once at or below zero, FixedUpdate sets destroyed and skips all further behaviour.
	/// </summary>
	public int vida;

	public Transform Player;

	public Transform myTransform;

	public Animator anim;

	public float invuneravel;

	public float invunecooldown;

	/// <summary>
	/// Poise: hits subtract from it, and once it drops below zero FixedUpdate starts a stagger and
	/// refills it from resistenciavalue.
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
	/// Index 0 is the knockback time for ordinary hits (halved for KiBlastStun); index 1 is used
	/// for ImpulseEspecial.
	/// </summary>
	public float[] movetobackcooldown;

	public float movetobackforce;

	public float rodaraocolidirTime;

	public float rodaraocolidirCooldown;

	public float atacipationactiontime;

	/// <summary>
	/// Indexed by randomattack, so it needs at least four entries; each is the wind-up time before
	/// that pattern's attack fires.
	/// </summary>
	public float[] atacipationactioncooldown;

	/// <summary>
	/// Latches to 1 once a wind-up has been started for the current approach, so the wind-up is not
	/// restarted every step while in range.
	/// </summary>
	public int wait;

	public float waitreturn;

	/// <summary>
	/// Post-attack delay; while above zero, the approach and attack-decision blocks in FixedUpdate
	/// are skipped.
	/// </summary>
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

	public int randomattack;

	public LayerMask layermask;

	/// <summary>
	/// Each of the 11 probe rays is turned 5 degrees from the previous one, so a sweep covers 0 to
	/// 50 degrees from targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5f, Vector3.up);

	public Vector3 InitialRotaion;

	/// <summary>
	/// Escape destination, set 50 units ahead of the random heading picked when a stagger ends.
	/// </summary>
	public Vector3 poss;

	/// <summary>
	/// Wander point; it is re-picked whenever the enemy gets within 10 units of it.
	/// </summary>
	public Vector3 pointtomove;

	public float disttopoint;

	public float rot;

	public Vector3 posplayer;

	public float newdist;

	public GameObject[] punchseffects;

	public GameObject speedbody;

	public int inimigosmortos;

	/// <summary>
	/// Per-contact guard: only the first matching trigger in a 0.05 second window is applied.
	/// </summary>
	public int hits;

	public GameObject groundSmokeSlide;

	public GameObject RockCrushHitImpact;

	/// <summary>
	/// Limits the RockCrushHitImpact spawn to one per knockback; reset when movetoback reaches
	/// zero.
	/// </summary>
	public int callrockcrush;

	public bool caindo;

	public Vector3 caindoRotation;

	/// <summary>
	/// Fall direction, latched once: 0 undecided, 1 forward, 2 backward.
	/// </summary>
	public int caidoDirection;

	/// <summary>
	/// Runs as a coroutine. FindGameObjectWithTag returns null when nothing is tagged Player, and
	/// .transform then throws. The integer Random.Range calls exclude their maximum, so yaw is 0 to
	/// 359 and randomattack is 0 to 3. The first wander point lies within 15 units of the player on
	/// x and z.
	/// </summary>
	public IEnumerator Start()
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new WaitForSeconds(2f);
		control = true;
	}

	public void FixedUpdate()
	{
		// Used only in the comparison with destroyed in the falling branch.
		bool flag = true;
		// EnemyAnimator.timers needs at least 11 slots; slots 8 and 9 both receive movetoback.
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
		// While control is off (spawn delay, stagger, falling), pending attack timers are cleared
		// and the attacking flag released every step, so no attack resumes afterwards.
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
		if (!caindo)
		{
			// While not falling, the enemy is pinned to a fixed height of -1.53 every step.
			float y = -1.53f;
			Vector3 vector = transform.position;
			float num = ( vector.y = y);
			Vector3 vector2 = (transform.position = vector);
		}
		if (!caindo)
		{
			// Setting the quaternion's x and z components to zero leaves only the yaw part of the
			// rotation.
			int sk = 0;
			Quaternion rotation = transform.rotation;
			float num2 = ( rotation.z = sk);
			Quaternion quaternion = (transform.rotation = rotation);
			int num3 = 0;
			Quaternion rotation2 = transform.rotation;
			float num4 = ( rotation2.x = num3);
			Quaternion quaternion2 = (transform.rotation = rotation2);
		}
		// Falling takes over from all other behaviour. The direction is chosen once: forward if no
		// knockback was running, backward if one was or the enemy is destroyed. Backward falls
		// keep movetoback pinned at 1 so that branch stays selected.
		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if (movetoback == 0f)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 1;
				}
				if (caidoDirection == 1)
				{
					float forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2f);
					Vector3 eulerAngles = transform.eulerAngles;
					float appliedForwardTilt = ( eulerAngles.x = forwardTilt);
					Vector3 eulerAngles2 = (transform.eulerAngles = eulerAngles);
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if (movetoback > 0f || destroyed == flag)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 2;
				}
				if (caidoDirection == 2)
				{
					movetoback = 1f;
					float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2f);
					Vector3 eulerAngles3 = transform.eulerAngles;
					float appliedBackwardTilt = ( eulerAngles3.x = backwardTilt);
					Vector3 eulerAngles4 = (transform.eulerAngles = eulerAngles3);
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}
		Vector3 forward = targetray.forward;
		RaycastHit hitInfo = default(RaycastHit);
		// MenosVida is called every step while vida is at or below zero.
		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		// A destroyed enemy keeps drifting backwards at movetobackforce; with dist held at 0, none
		// of the !destroyed logic runs any more.
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0f;
		}
		// The new point is within 50 units of the world origin, not of the enemy, with y set to
		// the player's height.
		if (!(disttopoint >= 10f))
		{
			pointtomove = UnityEngine.Random.insideUnitSphere * 50f;
			pointtomove.y = Player.position.y;
		}
		if (!destroyed)
		{
			// Distance is not refreshed during a stagger, so dist keeps its pre-stagger value
			// until recomporresisttimer is back to 0.
			if (Player != null && recomporresisttimer == 0f && !destroyed)
			{
				dist = Vector3.Distance(myTransform.position, Player.position);
			}
			// Example: resistenciavalue 5 and two ImpulsePunch hits at -4 each give -3, which
			// starts a stagger of resistenciacooldown seconds and invulnerability of
			// invunecooldown seconds.
			if (resistencia < 0)
			{
				UnityEngine.Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (recomporresisttimer > 0f)
			{
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// The stagger ends only when the timer crosses below zero. If resistenciacooldown is 0
			// this branch never runs, so no random heading or escape follows. poss is 50 units
			// from the enemy along the new facing.
			if (recomporresisttimer < 0f)
			{
				int x = UnityEngine.Random.Range(0, 360);
				Vector3 eulerAngles5 = transform.eulerAngles;
				float num11 = ( eulerAngles5.y = x);
				Vector3 eulerAngles6 = (transform.eulerAngles = eulerAngles5);
				scapetimer = scapecooldown;
				recomporresisttimer = 0f;
				poss = transform.position + transform.forward * 50f;
				control = true;
			}
			// Being invulnerable also cancels any attack wind-up each step.
			if (invuneravel > 0f)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0f)
			{
				invuneravel = 0f;
			}
			if (control)
			{
				if (antecipationaction > 0f)
				{
					antecipationaction -= Time.deltaTime;
				}
				if (antecipationaction < 0f)
				{
					antecipationaction = 0f;
				}
				if (inattacktimer > 0f)
				{
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0f)
				{
					inattacktimer = 0f;
				}
				// Combo approach: the enemy walks forward and sweeps its probe rays of length 1.
				// The first ray that hits starts Punchs, which zeroes combotimer before its first
				// yield and so ends this block. If no ray hits but the player is within 2 units,
				// the -0.1 sentinel makes the next check start Punchs.
				if (invuneravel == 0f && combotimer > 0f)
				{
					combotimer -= Time.deltaTime;
					int num12 = 0;
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					if (num12 == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
					}
					// forward is not reset after this loop, so a dash sweep in the same step
					// starts from where this sweep ended.
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, forward * 1f, Color.yellow);
						if (num12 == 0 && Physics.Raycast(targetray.position, forward, out hitInfo, 1f, layermask))
						{
							StartCoroutine(Punchs());
							num12 = 1;
						}
						forward = stepAngle * forward;
					}
					if (num12 == 0 && newdist < 2f)
					{
						combotimer = -0.1f;
						num12 = 1;
					}
				}
				if (combotimer < 0f)
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0f;
				}
				if (kiblasttimer > 0f)
				{
					kiblasttimer -= Time.deltaTime;
				}
				// A negative value means the ki blast ran out this step, which is what releases
				// atacando for that attack.
				if (kiblasttimer < 0f)
				{
					atacando = false;
					kiblasttimer = 0f;
				}
				// Dash works like the combo approach but at dashspeed with rays of length raydist.
				// AttackPunch zeroes dashtimer synchronously, ending the dash as soon as a ray
				// hits.
				if (invuneravel == 0f && dashtimer > 0f)
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					int num13 = 0;
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					for (int j = 0; j < 11; j++)
					{
						Debug.DrawRay(targetray.position, forward * raydist, Color.green);
						if (num13 == 0 && Physics.Raycast(targetray.position, forward, out hitInfo, raydist, layermask))
						{
							StartCoroutine(AttackPunch());
							num13 = 1;
						}
						forward = stepAngle * forward;
					}
					if (num13 == 0 && newdist < 2f)
					{
						dashtimer = -0.1f;
						num13 = 1;
					}
				}
				if (dashtimer < 0f)
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0f;
				}
				if (especialtimer > 0f)
				{
					especialtimer -= Time.deltaTime;
				}
				if (especialtimer < 0f)
				{
					atacando = false;
					especialtimer = 0f;
				}
				if (rodaraocolidirTime > 0f)
				{
					rodaraocolidirTime -= Time.deltaTime;
				}
				if (rodaraocolidirTime < 0f)
				{
					rodaraocolidirTime = 0f;
				}
				// While Berserker runs, invulnerability is forced off. OnTriggerEnter ignores
				// punch and ki blast hits for the same time; only ImpulseEspecial gets through.
				if (Berserker > 0f)
				{
					invuneravel = 0f;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0f)
				{
					Berserker = 0f;
				}
				// Escape runs only when no other action timer is active; it dashes forward while
				// slowly turning toward poss.
				if (scapetimer > 0f && combotimer == 0f && dashtimer == 0f && especialtimer == 0f && jumpbacktimer == 0f && kiblasttimer == 0f)
				{
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion quaternion3 = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion3, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (scapetimer < 0f)
				{
					dasheffectobj.active = false;
					scapetimer = 0f;
				}
				// Leaving the ±25 square on x or z cancels any jump back.
				if (transform.position.x > 25f)
				{
					jumpbacktimer = 0f;
				}
				if (transform.position.z > 25f)
				{
					jumpbacktimer = 0f;
				}
				if (transform.position.x < -25f)
				{
					jumpbacktimer = 0f;
				}
				if (transform.position.z < -25f)
				{
					jumpbacktimer = 0f;
				}
				if (jumpbacktimer > 0f)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0f)
				{
					jumpbacktimer = 0f;
				}
				// Moves at slide × 5 units per second; for example, slide 1 starts at 5 and slows
				// as slide decays toward 0.
				if (slide > 0f && (combotimer == 0f || dashtimer == 0f))
				{
					transform.Translate(Vector3.forward * Time.deltaTime * slide * 5f);
					slide -= Time.deltaTime;
				}
				if (slide < 0f)
				{
					slide = 0f;
					atacando = false;
				}
			}
			// Once no attack is active and the wind-up has ended, the wait latch is released so a
			// new wind-up can begin.
			if (!atacando)
			{
				if (atacipationactiontime <= 0f && wait > 0)
				{
					atacipationactiontime = 0f;
					wait = 0;
				}
				if (atacipationactiontime <= 0f)
				{
					atacipationactiontime = 0f;
				}
			}
			// Knockback pushes the enemy back at movetobackforce until movetoback runs out. At
			// that point the EnemyAnimator hit flags and the rock-crush guard are cleared.
			if (movetoback > 0f)
			{
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if (movetoback <= 0f)
			{
				movetoback = 0f;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
				callrockcrush = 0;
			}
			// Fires once, in the last 0.1 seconds of a knockback, and only while invulnerable,
			// which means after a stagger started.
			if (callrockcrush == 0 && invuneravel > 0f && movetoback > 0f && movetoback < 0.1f)
			{
				callrockcrush++;
				GameObject gameObject = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
				gameObject.transform.parent = transform;
			}
			if (control && antecipationaction == 0f)
			{
				// Patterns 0 and 1 walk toward the wander point whenever the player is at or
				// beyond distMin and nothing else is running.
				if ((randomattack == 0 || randomattack == 1) && !atacando && invuneravel == 0f && inattacktimer == 0f && !(dist <= distMin) && scapetimer == 0f && slide == 0f)
				{
					transform.Translate(Vector3.forward * speed * Time.deltaTime);
					Quaternion quaternion4 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion4, rot * Time.deltaTime);
				}
				if (randomattack == 2 || randomattack == 3)
				{
					int num14 = 0;
					// Patterns 2 and 3, with the player closer than distMin and fully idle, roll 0
					// to 2. The result picks an escape, a jump back or a combo, and each adds a 2
					// second delay.
					if (!atacando && antecipationaction == 0f && invuneravel == 0f && inattacktimer == 0f && !(dist >= distMin) && scapetimer == 0f && jumpbacktimer == 0f && slide == 0f && combotimer == 0f && dashtimer == 0f && especialtimer == 0f && kiblasttimer == 0f && num14 == 0)
					{
						int num15 = UnityEngine.Random.Range(0, 3);
						UnityEngine.Debug.Log(num15);
						if (num15 == 0)
						{
							scapetimer = scapecooldown;
							antecipationaction = 2f;
						}
						if (num15 == 1)
						{
							jumpbacktimer = jumpbackcooldown;
							antecipationaction = 2f;
						}
						if (num15 == 2)
						{
							antecipationaction = 2f;
							atacando = true;
							Combo();
						}
						num14++;
						UnityEngine.Debug.Log(num14);
					}
					if (!atacando && antecipationaction == 0f && invuneravel == 0f && inattacktimer == 0f && !(dist <= distMin) && scapetimer == 0f && jumpbacktimer == 0f && slide == 0f)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion quaternion5 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion5, rot * Time.deltaTime);
					}
				}
			}
			if (control && antecipationaction == 0f)
			{
				if (invuneravel == 0f && scapetimer == 0f)
				{
					// Melee patterns start their wind-up once the player is closer than distMin.
					// Moving back out of range clears wait and atacando.
					if (atacipationactiontime == 0f && (randomattack == 0 || randomattack == 1))
					{
						if (!(dist >= distMin))
						{
							UnityEngine.Debug.Log("area1");
							if (inattacktimer == 0f)
							{
								if (wait == 0)
								{
									atacipationactiontime = atacipationactioncooldown[randomattack];
									atacando = true;
									UnityEngine.Debug.Log("area2");
								}
								wait = 1;
								UnityEngine.Debug.Log("area3");
							}
						}
						else
						{
							wait = 0;
							atacando = false;
						}
					}
					if (atacipationactiontime == 0f)
					{
						if (randomattack == 2 || randomattack == 3)
						{
							// Ranged patterns start their wind-up only while the player is
							// strictly between 15 and 20 units away.
							if (!(dist <= 15f) && !(dist >= 20f))
							{
								UnityEngine.Debug.Log("area1");
								if (inattacktimer == 0f)
								{
									if (wait == 0)
									{
										atacipationactiontime = atacipationactioncooldown[randomattack];
										atacando = true;
										UnityEngine.Debug.Log("area2");
									}
									wait = 1;
									UnityEngine.Debug.Log("area3");
								}
							}
							else
							{
								wait = 0;
								atacando = false;
							}
						}
					}
					if (atacando && !(atacipationactiontime >= 0f) && inattacktimer == 0f)
					{
						if (randomattack == 0 && kiblasttimer == 0f && dashtimer == 0f && especialtimer == 0f && jumpbacktimer == 0f && scapetimer == 0f && combotimer == 0f)
						{
							Combo();
						}
						if (randomattack == 1 && combotimer == 0f && dashtimer == 0f && especialtimer == 0f && jumpbacktimer == 0f && scapetimer == 0f && kiblasttimer == 0f)
						{
							StartCoroutine(Kiblast());
						}
						if (randomattack == 2 && combotimer == 0f && kiblasttimer == 0f && especialtimer == 0f && jumpbacktimer == 0f && scapetimer == 0f && dashtimer == 0f)
						{
							StartCoroutine(Dash());
						}
						if (randomattack == 3 && combotimer == 0f && kiblasttimer == 0f && dashtimer == 0f && jumpbacktimer == 0f && scapetimer == 0f && especialtimer == 0f)
						{
							StartCoroutine(Especial());
						}
						atacipationactiontime = 0f;
					}
				}
				if (atacipationactiontime > 0f)
				{
					atacipationactiontime -= Time.deltaTime;
				}
			}
			if (control)
			{
				// Facing: patterns 0 and 1 turn toward the player within distMax, patterns 2 and 3
				// within 20 units, at rotspeed.
				if ((randomattack == 0 || randomattack == 1) && invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && scapetimer == 0f && dashtimer == 0f && combotimer == 0f && !(dist >= distMax))
				{
					if (Player != null)
					{
						Quaternion quaternion6 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion6, rotspeed * Time.deltaTime);
					}
				}
				if ((randomattack == 2 || randomattack == 3) && invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && scapetimer == 0f && dashtimer == 0f && combotimer == 0f && !(dist >= 20f))
				{
					if (Player != null)
					{
						Quaternion quaternion7 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion7, rotspeed * Time.deltaTime);
					}
				}
				if (!atacando && invuneravel == 0f && rodaraocolidirTime == 0f && scapetimer == 0f && inattacktimer == 0f && !(atacipationactiontime <= 0f))
				{
					if (Player != null)
					{
						Quaternion quaternion8 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion8, rotspeed * Time.deltaTime);
					}
				}
			}
		}
	}

	/// <summary>
	/// Unity runs this as a coroutine because it returns IEnumerator. The hits guard lets at most
	/// one damaging branch apply per call, and the guard is cleared 0.05 seconds later.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// Falling into a DeadZone counts the kill in PlayerPrefs, starts the fall in FixedUpdate
		// and destroys the object after 1 second.
		if (colliderTrigger.gameObject.tag == "DeadZone" && hits < 1)
		{
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			caindo = true;
			UnityEngine.Object.Destroy(gameObject, 1f);
		}
		// Touching Fire sets a random yaw within 50 degrees either way of a computed heading. It
		// then ignores Fire for rodaraocolidirCooldown seconds.
		if (rodaraocolidirTime == 0f && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion quaternion = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(quaternion.eulerAngles.y - 50f, quaternion.eulerAngles.y + 50f), transform.rotation.z);
		}
		// KiBlastStun is not blocked by invulnerability and costs no vida; it gives half the
		// ordinary knockback.
		if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			resistencia--;
			hits++;
			movetoback = movetobackcooldown[0] / 2f;
		}
		if (invuneravel == 0f)
		{
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				control = false;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				GameObject gameObject = Instantiate(groundSmokeSlide, transform.position, transform.rotation);
				gameObject.transform.parent = transform;
			}
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				resistencia--;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// ImpulseEspecial is not blocked by Berserker or escape; it cancels every running
			// attack and uses the longer knockback.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
			{
				dashtimer = 0f;
				combotimer = 0f;
				especialtimer = 0f;
				kiblasttimer = 0f;
				jumpbacktimer = 0f;
				scapetimer = 0f;
				dasheffectobj.active = false;
				Berserker = 0f;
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

	public void Combo()
	{
		// inattacktimer mirrors the combo duration, which blocks new attack decisions and facing
		// until the combo window has passed.
		antecipationaction = 2f;
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	/// <summary>
	/// Zeroing combotimer here runs synchronously on StartCoroutine, so the calling combo block
	/// stops the same step. Four punch effects are each shown after 0.1 seconds and hidden 0.1
	/// seconds later, so about 0.8 seconds pass before the 0.5 second recovery. punchseffects needs
	/// at least four entries.
	/// </summary>
	public IEnumerator Punchs()
	{
		combotimer = 0f;
		GetComponent<EnemyAnimator>().combo = true;
		int num = 0;
		if (control)
		{
			if (invuneravel == 0f)
			{
				GameObject gameObject = Instantiate(comboObj, target.transform.position, target.transform.rotation);
				gameObject.transform.parent = transform;
			}
		}
		for (int i = 0; i < 4; i++)
		{
			speedbody.active = false;
			if (i == 0)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}
			if (i == 1)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}
			if (i == 2)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}
			if (i == 3)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}
			yield return new WaitForSeconds(0.1f);
			punchseffects[i].active = false;
			UnityEngine.Debug.Log(num);
		}
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}

	/// <summary>
	/// The blast spawns only after kiblastcooldown seconds, and only if the enemy is still in
	/// control and not invulnerable, so a stagger in between cancels it. atacando is released by
	/// FixedUpdate when kiblasttimer goes negative.
	/// </summary>
	public IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0f)
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Berserker makes the enemy immune to most hits while the special runs; the projectile spawns
	/// after 1 second under the same control and invulnerability check as the ki blast.
	/// </summary>
	public IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		especialObjAnim.active = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1f);
		if (control && invuneravel == 0f)
		{
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
		}
		especialObjAnim.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}

	/// <summary>
	/// The extra second of delay covers this coroutine's own 1 second wait. After that,
	/// FixedUpdate's dash block carries the dash, and a ray hit or closeness ends it through
	/// AttackPunch.
	/// </summary>
	public IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown + 1f;
		yield return new WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Clearing dashtimer first stops the dash block immediately; after 0.5 seconds the attack
	/// state, wind-up and wait latch are reset and a new pattern is rolled.
	/// </summary>
	public IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0f;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if (control && invuneravel == 0f)
		{
			Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0f;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	public void MenosVida()
	{
	}

	public void Main()
	{
	}
}
