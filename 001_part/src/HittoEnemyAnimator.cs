using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// Enemy behaviour built on countdown fields. A coroutine or trigger sets a timer to its cooldown,
/// and FixedUpdate counts it down by Time.deltaTime and acts while it is positive. On the step the
/// timer goes negative, FixedUpdate runs a one-off exit action and clamps it to 0. Most branches
/// test timers for exactly 0, so that clamp is what reopens them.
/// </summary>
[Serializable]
public class HittoEnemyAnimator : MonoBehaviour
{
	/// <summary>
	/// Gate for movement, attack choice and most countdowns. It is false for 2 s after Start,
	/// during resistance recovery, after destruction, and for 1 s after an ImpulsePunch hit.
	/// </summary>
	public bool control;
	/// <summary>
	/// True once an attack is committed. While it is set, the enemy neither wanders nor starts a
	/// new wind-up. Attack coroutines, expiring timers and invulnerability clear it.
	/// </summary>
	public bool atacando;
	/// <summary>
	/// Lowered by one for each accepted Impulse hit. At 0 or below, FixedUpdate marks the enemy
	/// destroyed.
	/// </summary>
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Seconds of invulnerability left, started when resistencia drops below 0. Many branches
	/// compare it with exactly 0, so it is clamped to 0 instead of being left negative.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Hits lower it by 1 (kiblast types) or by 4 (punch and especial). Below 0 it refills from
	/// resistenciavalue and starts recovery. Example: with resistenciavalue 5, two ImpulsePunch
	/// hits give 1 and then -3, which triggers recovery.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Recovery countdown. While it is positive, control is forced off and dist is not refreshed.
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
	/// Lockout set to the running attack's duration. While it is nonzero, no attack is committed
	/// and the enemy neither wanders nor turns to the player.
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
	/// <summary>
	/// Knockback seconds left; the enemy is pushed backwards at movetobackforce while this is
	/// positive. Index 0 of movetobackcooldown serves punch and kiblast hits and index 1 serves
	/// especial hits, so the array needs two entries.
	/// </summary>
	public float movetoback;
	public float[] movetobackcooldown;
	public float movetobackforce;
	/// <summary>
	/// Set on touching a Fire trigger. While it is positive, further Fire contacts are ignored and
	/// the enemy does not turn to face the player.
	/// </summary>
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	/// <summary>
	/// Wind-up before a committed attack fires; the attack launches once it falls below 0.
	/// atacipationactioncooldown is indexed by randomattack (0–3), so it needs four entries.
	/// </summary>
	public float atacipationactiontime;
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Becomes 1 once an attack is committed, so the wind-up is set only once per approach. Attack
	/// coroutines reset it to 0.
	/// </summary>
	public int wait;
	/// <summary>
	/// Pause started by most attack coroutines. While it is nonzero, the movement and attack-choice
	/// blocks are skipped.
	/// </summary>
	public float antecipationaction;
	public float antecipationactioncooldown;
	/// <summary>
	/// Escape run: the enemy moves at dashspeed and steers toward poss. While it is nonzero, punch
	/// and kiblast hits are not accepted.
	/// </summary>
	public float scapetimer;
	public float scapecooldown;
	/// <summary>
	/// Backward retreat at speed. It is cancelled whenever the enemy is beyond ±25 on x or z.
	/// </summary>
	public float jumpbacktimer;
	public float jumpbackcooldown;
	public float slide;
	public float slidecooldown;
	/// <summary>
	/// While it is positive, invuneravel is held at 0 and ImpulsePunch, ImpulseKiblast and
	/// KiBlastStun hits are ignored.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	public bool destroyed;
	public GameObject destroyedObj;
	/// <summary>
	/// Distance to the player. It stays frozen during recovery and is forced to 0 once the enemy is
	/// destroyed.
	/// </summary>
	public float dist;
	public float distMax;
	public float distMin;
	/// <summary>
	/// Chosen attack, from 0 to 3, because the int Random.Range upper bound is exclusive: 0 combo,
	/// 1 kiblast, 2 dash, 3 especial.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// A 5° turn about the vertical axis. Applied ten times, it fans eleven rays across 50° from
	/// targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public Vector3 InitialRotaion;
	public Vector3 poss;
	/// <summary>
	/// Wander target. Modes walk toward it rather than toward the player.
	/// </summary>
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;
	/// <summary>
	/// Punchs indexes this from 0 to 3, so it needs four entries.
	/// </summary>
	public GameObject[] punchseffects;
	public GameObject speedbody;
	public int inimigosmortos;
	/// <summary>
	/// Nonzero during the short window after a hit counts. Every hit branch requires 0, so the
	/// window blocks further hits.
	/// </summary>
	public int hits;
	private bool deadZoneCounted;
	
	/// <summary>
	/// Runs as a coroutine. It sets everything up, then keeps control off for 2 s so a new enemy
	/// stays idle.
	/// </summary>
	public virtual IEnumerator Start()
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
		// The first wander point lies in a 30 by 30 square centred on the player, at the player's
		// height.
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new WaitForSeconds(2);
		control = true;

	}

	public virtual void FixedUpdate()
	{
		// Copies the timers into EnemyAnimator.timers each step, which needs at least 11 slots.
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

		// Without control, the attack timers are zeroed, so a run in progress is cancelled instead
		// of resumed later.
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
		// Pins the height every step.
		float yvalue = -1.53f;
		transform.position = new Vector3(transform.position.x, yvalue, transform.position.z);
		int i;

		// Clearing the x and z quaternion components keeps the enemy upright, turning only about
		// y.
		int zRot = 0;
		Quaternion zRotation = transform.rotation;
		zRotation.z = zRot;
		transform.rotation = zRotation;
		int xRot = 0;
		Quaternion xRotation = transform.rotation;
		xRotation.x = xRot;
		transform.rotation = xRotation;
		// Shared by both ray fans below, and reset from targetray each step.
		Vector3 direction = targetray.forward;
		RaycastHit hit = new RaycastHit();

		// MenosVida is called on every step while vida stays at or below 0.
		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}

		// Runs on every step after destruction: the enemy keeps sliding backwards with control
		// off.
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate((-Vector3.forward * movetobackforce) * Time.deltaTime);
			dist = 0;
		}

		// The new point is within 50 of the world origin, not of the player. Example:
		// insideUnitSphere gives (0.2, 0.9, -0.4), so the point is (10, player y, -20).
		if (disttopoint < 10)
		{
			pointtomove = UnityEngine.Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}

		if (destroyed == false)
		{
			if (Player != null && recomporresisttimer == 0 && destroyed == false)
			{
				dist = Vector3.Distance(myTransform.position, Player.position);
			}

			if (resistencia < 0)
			{
				UnityEngine.Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}

			if (recomporresisttimer > 0)
			{
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}

			// On the step recovery ends, the enemy faces a random heading, escapes for
			// scapecooldown and gets control back.
			if (recomporresisttimer < 0)
			{
				int randomy = UnityEngine.Random.Range(0, 360);
				Vector3 randomYRotation = transform.eulerAngles;
				randomYRotation.y = randomy;
				transform.eulerAngles = randomYRotation;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				// This point is 50 units from the enemy along the new facing, and the escape steers
				// toward it.
				poss = transform.position + transform.forward * 50;
				control = true;
			}

			// Invulnerability cancels the committed attack on every step it lasts.
			if (invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}

			if (invuneravel < 0)
			{
				invuneravel = 0;
			}

			// These countdowns tick only with control, so a stun pauses them.
			if (control)
			{
				if (antecipationaction > 0)
				{
					antecipationaction -= Time.deltaTime;
				}

				if (antecipationaction < 0)
				{
					antecipationaction = 0;
				}

				if (inattacktimer > 0)
				{
					inattacktimer -= Time.deltaTime;
				}

				if (inattacktimer < 0)
				{
					inattacktimer = 0;
				}

				// Combo run: the enemy moves forward, sweeping the 1-unit ray fan. The first hit
				// starts Punchs, which zeroes combotimer before its first yield, so the run ends
				// in this step. Without a hit but within 2 units of the player, the timer is set
				// negative so Punchs fires below.
				if (invuneravel == 0 && combotimer > 0)
				{
					combotimer -= Time.deltaTime;
					int checkobj = 0;
					if (Player != null)
					{
						posplayer = Player.position;
					}

					newdist = Vector3.Distance(transform.position, posplayer);
					if (checkobj == 0)
					{
						transform.Translate((Vector3.forward * Time.deltaTime) * speed);
					}

					for (i = 0; i < 11; i++)
					{
						UnityEngine.Debug.DrawRay(targetray.position, direction * 1, Color.yellow);
						if (checkobj == 0)
						{
							if (Physics.Raycast(targetray.position, direction, out hit, 1, layermask))
							{
								StartCoroutine(Punchs());
								checkobj = 1;
							}

							direction = stepAngle * direction;
						}
					}

					if (checkobj == 0 && newdist < 2)
					{
						combotimer = -0.1f;
						checkobj = 1;
					}
				}

				// Reached by the 2-unit fallback or by the run timing out; either way the punch
				// sequence plays.
				if (combotimer < 0)
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}

				if (kiblasttimer > 0)
				{
					kiblasttimer -= Time.deltaTime;
				}

				if (kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
				}

				// Dash run at dashspeed with raydist-long rays. AttackPunch zeroes dashtimer at
				// once, so a hit ends the run. Unlike the combo fan, this loop keeps turning
				// direction after a hit.
				if (invuneravel == 0 && dashtimer > 0)
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate((Vector3.forward * Time.deltaTime) * dashspeed);
					int checkobjraycast = 0;
					if (Player != null)
					{
						posplayer = Player.position;
					}

					newdist = Vector3.Distance(transform.position, posplayer);
					for (i = 0; i < 11; i++)
					{
						UnityEngine.Debug.DrawRay(targetray.position, direction * raydist, Color.green);
						if (checkobjraycast == 0 && Physics.Raycast(targetray.position, direction, out hit, raydist, layermask))
						{
							StartCoroutine(AttackPunch());
							checkobjraycast = 1;
						}

						direction = stepAngle * direction;
					}

					if (checkobjraycast == 0 && newdist < 2)
					{
						dashtimer = -0.1f;
						checkobjraycast = 1;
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
				{
					especialtimer -= Time.deltaTime;
				}

				if (especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
				}

				if (rodaraocolidirTime > 0)
				{
					rodaraocolidirTime -= Time.deltaTime;
				}

				if (rodaraocolidirTime < 0)
				{
					rodaraocolidirTime = 0;
				}

				// Keeps invulnerability off, so the early exits gated on invuneravel do not stop
				// the attack.
				if (Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}

				if (Berserker < 0)
				{
					Berserker = 0;
				}

				if (scapetimer > 0)
				{
					dasheffectobj.active = true;
					transform.Translate((Vector3.forward * Time.deltaTime) * dashspeed);
					Quaternion rot = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rot, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}

				if (scapetimer < 0)
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}

				// Leaving the ±25 area stops a retreat so it cannot carry the enemy further out.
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
					transform.Translate((-Vector3.forward * Time.deltaTime) * speed);
				}

				if (jumpbacktimer < 0)
				{
					jumpbacktimer = 0;
				}

				// Moves forward at five times the remaining slide value, so the slide slows as it
				// runs out.
				if (slide > 0 && (combotimer == 0 || dashtimer == 0))
				{
					transform.Translate(((Vector3.forward * Time.deltaTime) * slide) * 5);
					slide -= Time.deltaTime;
				}

				if (slide < 0)
				{
					slide = 0;
					atacando = false;
				}
			}

			// Releases the commit latch once no attack is running and no wind-up is pending.
			if (atacando == false && atacipationactiontime <= 0 && wait > 0)
			{
				atacipationactiontime = 0;
				wait = 0;
			}

			if (movetoback > 0)
			{
				movetoback -= Time.deltaTime;
				transform.Translate((-Vector3.forward * movetobackforce) * Time.deltaTime);
			}

			// When knockback ends, EnemyAnimator's hit flags are cleared.
			if (movetoback < 0)
			{
				movetoback = 0;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
			}

			if (control && antecipationaction == 0)
			{
				// Modes 0 and 1 wander toward pointtomove while farther than distMin from the
				// player.
				if (randomattack == 0 || randomattack == 1)
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0)
					{
						transform.Translate((Vector3.forward * speed) * Time.deltaTime);
						Quaternion rot = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rot, this.rot * Time.deltaTime);
					}

				if (randomattack == 2 || randomattack == 3)
				{
					// Modes 2 and 3, when nearer than distMin, pick one of three reactions (Range
					// 0..2): escape, jump back, or a combo.
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						int randattack = UnityEngine.Random.Range(0, 3);
						UnityEngine.Debug.Log(randattack);
						if (randattack == 0)
						{
							scapetimer = scapecooldown;
						}

						if (randattack == 1)
						{
							jumpbacktimer = jumpbackcooldown;
						}

						if (randattack == 2)
						{
							StartCoroutine(Combo());
							atacando = true;
						}
					}

					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate((Vector3.forward * speed) * Time.deltaTime);
						Quaternion rot = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rot, this.rot * Time.deltaTime);
					}
				}
			}

			if (control && antecipationaction == 0)
			{
				if (invuneravel == 0 && scapetimer == 0)
				{
					// Modes 0 and 1 commit inside distMin. Modes 2 and 3 commit only when dist is
					// strictly between 15 and 20. Example: mode 2 at dist 17 takes
					// atacipationactioncooldown[2], and Dash starts once that has run out.
					if (randomattack == 0 || randomattack == 1)
						if (!(dist >= distMin) && inattacktimer == 0)
						{
							if (wait == 0)
							{
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
							}

							wait = 1;
						}

					if (randomattack == 2 || randomattack == 3)
						if (!(dist <= 15) && !(dist >= 20) && inattacktimer == 0)
						{
							if (wait == 0)
							{
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
							}

							wait = 1;
						}

					// The wind-up is decremented further down, so an attack fires on the step
					// after it crosses 0. It is also held back while invulnerable or escaping.
					if (atacando && atacipationactiontime < 0)
					{
						if (randomattack == 0 && combotimer == 0)
						{
							StartCoroutine(Combo());
						}

						if (randomattack == 1 && kiblasttimer == 0)
						{
							StartCoroutine(Kiblast());
						}

						if (randomattack == 2 && dashtimer == 0)
						{
							StartCoroutine(Dash());
						}

						if (randomattack == 3 && especialtimer == 0)
						{
							StartCoroutine(Especial());
						}

						// Zeroing makes the launch happen once; wait stays 1 until the coroutine
						// clears it.
						atacipationactiontime = 0;
					}
				}

				if (atacipationactiontime > 0)
				{
					atacipationactiontime -= Time.deltaTime;
				}
			}

			if (control)
			{
				// Turns toward the player within distMax for modes 0 and 1, and within 20 for
				// modes 2 and 3, except during runs, escapes, lockouts or the Fire cooldown.
				if (randomattack == 0 || randomattack == 1)
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax))
					{
						Quaternion rot = default(Quaternion);
						if (Player != null)
						{
							rot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						}

						transform.rotation = Quaternion.Slerp(myTransform.rotation, rot, rotspeed * Time.deltaTime);
					}

				if (randomattack == 2 || randomattack == 3)
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20))
					{
						Quaternion rot = default(Quaternion);
						if (Player != null)
						{
							rot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						}

						transform.rotation = Quaternion.Slerp(myTransform.rotation, rot, rotspeed * Time.deltaTime);
					}

				if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0)
					if (atacipationactiontime > 0)
					{
						Quaternion rot = default(Quaternion);
						if (Player != null)
						{
							rot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						}

						transform.rotation = Quaternion.Slerp(myTransform.rotation, rot, rotspeed * Time.deltaTime);
					}
			}
		}
	}

	/// <summary>
	/// Unity runs this as a coroutine, so its waits delay only this contact.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// Only the contact that raised hits clears it. Example: contact A raises hits from 0 to 1.
		// Contact B then enters during A's window, sees 1, counts nothing and ends with 1, which
		// is not above 1, so it leaves A's window alone.
		int hitsAtEntry = hits;
		// deadZoneCounted makes one DeadZone contact count a single knock-out. The total is re-read
		// from PlayerPrefs every step, so it includes knock-outs saved by other enemies.
		if (colliderTrigger.gameObject.tag == "DeadZone" && !deadZoneCounted)
		{
			deadZoneCounted = true;
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			// The object is removed after a 1 s delay.
			Destroy(this.gameObject, 1);
		}

		// Turns to a random yaw within 50° either side of hitrot's yaw and starts the Fire
		// cooldown.
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}

		// KiBlastStun is not gated by invuneravel and uses half the normal knockback.
		if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			resistencia--;
			hits++;
			movetoback = movetobackcooldown[0] / 2;
		}

		if (invuneravel == 0)
		{
			// hits stays 1 through the 1 s stun and the 0.05 s window below. This hit therefore
			// blocks others for about 1.05 s, where other hits block for only 0.05 s.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				control = false;
				vida--;
				hits++;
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
				hits++;
				GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}

			// Especial hits ignore Berserker and escape. They cancel every run and Berserker, and
			// use the longer knockback index 1.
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

		// Once this 0.05 s window of the trigger that counted a hit passes, hits are accepted
		// again. Until then, further triggers on this enemy are ignored.
		yield return new WaitForSeconds(0.05f);
		if (hits > hitsAtEntry) hits = 0;
	}

	/// <summary>
	/// After a 1 s delay, starts the combo run and locks out new attacks for its length.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		yield return new WaitForSeconds(1);
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	public virtual IEnumerator Punchs()
	{
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim = 0;
		// The combo object is parented to the enemy so it follows the run.
		if (control && invuneravel == 0)
		{
			GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = this.transform;
		}

		int r = 0;
		// Each of the four effects waits 0.1 s, shows, then hides after 0.1 s: 0.8 s in total,
		// then 0.5 s more before atacando clears.
		while (r < 4)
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
			UnityEngine.Debug.Log(randanim);
			r++;
		}

		speedbody.active = true;
		// The next attack is chosen before the final pause.
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}

	/// <summary>
	/// The projectile spawns only after the whole kiblastcooldown, and only if the enemy still has
	/// control and is not invulnerable.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0)
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}

		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Berserker covers the cast. The projectile appears after 1 s, and the second wait makes the
	/// total equal especialcooldown when that is at least 1.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control && invuneravel == 0)
		{
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
		}

		yield return new WaitForSeconds(especialcooldown - 1);
		randomattack = UnityEngine.Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}

	/// <summary>
	/// After 1 s, starts the dash run under Berserker with a matching lockout.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Zeroes dashtimer before yielding so the run stops this step. After 0.5 s it clears the
	/// attack state and picks the next attack.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if (control && invuneravel == 0)
		{
			Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}

		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	public virtual void MenosVida()
	{
	}

	public virtual void Main()
	{
	}
}
