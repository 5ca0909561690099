/*
 * Drives one enemy's AI each physics step through a set of float timers, where a positive timer
 * runs a movement or attack phase and FixedUpdate counts it down and clamps it at zero.
 * randomattack (0 to 3) picks the next attack: 0 and 1 (combo, ki blast) are armed below distMin,
 * and 2 and 3 (dash, especial) are armed between 15 and 20 units. The coroutines at the bottom
 * load those timers and later clear atacando, wait and randomattack. OnTriggerEnter lowers vida
 * and resistencia and starts knockback. Each step the timers are copied into EnemyAnimator.timers,
 * and its hit, combo, especial and powerPunch flags are set along the way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GotenksEnemyAnimator : MonoBehaviour
{
	/// <summary>
	/// While false, FixedUpdate zeroes the attack timers and skips the steering and attack blocks.
	/// It is false for the first 2 s, during resistance recovery, during the 1 s ImpulsePunch stun
	/// and once destroyed.
	/// </summary>
	public bool control;

	/// <summary>
	/// True from the moment an attack is armed until its coroutine or timer finishes. While true,
	/// the enemy stops walking toward pointtomove.
	/// </summary>
	public bool atacando;

	/// <summary>
	/// Once this is zero or below, FixedUpdate calls MenosVida and sets destroyed on every step.
	/// </summary>
	public int vida;

	public Transform Player;

	public Transform myTransform;

	public Animator anim;

	/// <summary>
	/// Seconds of invulnerability left. While it is above zero, atacando is forced false and the
	/// combo and dash phases cannot advance. Berserker forces it back to 0.
	/// </summary>
	public float invuneravel;

	public float invunecooldown;

	/// <summary>
	/// Each hit lowers this, and recovery starts only when it goes below zero. For example, with
	/// resistenciavalue 4, an ImpulsePunch (-4) leaves 0, and a following KiBlastStun (-1) makes
	/// -1, which triggers recovery.
	/// </summary>
	public int resistencia;

	public int resistenciavalue;

	/// <summary>
	/// Recovery countdown. While it is nonzero, dist keeps its last value.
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
	/// Index 0 is the punch and ki-blast knockback (halved for KiBlastStun), and index 1 is the
	/// ImpulseEspecial knockback, so the array needs at least two entries.
	/// </summary>
	public float[] movetobackcooldown;

	public float movetobackforce;

	public float rodaraocolidirTime;

	public float rodaraocolidirCooldown;

	public float atacipationactiontime;

	/// <summary>
	/// Indexed by randomattack, so the array needs four entries.
	/// </summary>
	public float[] atacipationactioncooldown;

	/// <summary>
	/// A 0/1 latch that loads atacipationactiontime only once per armed attack. The attack
	/// coroutines and the check near the knockback code reset it.
	/// </summary>
	public int wait;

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
	/// Random.Range(0, 4) on ints excludes 4, so the value is always 0 to 3.
	/// </summary>
	public int randomattack;

	public LayerMask layermask;

	/// <summary>
	/// The probe loops rotate the ray 5° about up per iteration, so eleven rays fan from 0° to 50°
	/// off targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5f, Vector3.up);

	public Vector3 InitialRotaion;

	public Vector3 poss;

	public Vector3 pointtomove;

	public float disttopoint;

	public float rot;

	public Vector3 posplayer;

	public float newdist;

	/// <summary>
	/// Punchs indexes 0 to 3, so this array needs at least four entries.
	/// </summary>
	public GameObject[] punchseffects;

	public GameObject speedbody;

	public int inimigosmortos;

	/// <summary>
	/// Latches at 1 after a registered hit so overlapping triggers count once.
	/// </summary>
	public int hits;
	private bool deadZoneCounted;

	/// <summary>
	/// Runs as a coroutine and needs a GameObject tagged Player to exist. It gives the enemy a
	/// random yaw and a first wander point within ±15 units of the player on x and z, then holds
	/// control off for 2 s.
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
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15f, Player.position.x + 15f), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15f, Player.position.z + 15f));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new WaitForSeconds(2f);
		control = true;
		yield break;
	}

	/// <summary>
	/// Runs the whole AI. The order matters: timers are mirrored first, then death, recovery and
	/// invulnerability run, then attack phases, then knockback, then attack choice and arming, and
	/// facing the player comes last.
	/// </summary>
	public void FixedUpdate()
	{
		GetComponent<EnemyAnimator>().timers[1] = combotimer;
		GetComponent<EnemyAnimator>().timers[2] = dashtimer;
		GetComponent<EnemyAnimator>().timers[3] = kiblasttimer;
		GetComponent<EnemyAnimator>().timers[4] = especialtimer;
		GetComponent<EnemyAnimator>().timers[5] = scapetimer;
		GetComponent<EnemyAnimator>().timers[6] = recomporresisttimer;
		// Slot 7 carries the player distance rather than a timer, and slots 8 and 9 both get
		// movetoback.
		GetComponent<EnemyAnimator>().timers[7] = dist;
		GetComponent<EnemyAnimator>().timers[8] = movetoback;
		GetComponent<EnemyAnimator>().timers[9] = movetoback;
		GetComponent<EnemyAnimator>().timers[10] = jumpbacktimer;
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		if (!control)
		{
			dashtimer = 0f;
			combotimer = 0f;
			especialtimer = 0f;
			scapetimer = 0f;
			kiblasttimer = 0f;
			atacando = false;
		}
		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		// Pins the height at -1.53 and clears the x and z components of the rotation quaternion so
		// the body stays level.
		transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
		Quaternion levelRotation = transform.rotation;
		levelRotation.z = 0f;
		transform.rotation = levelRotation;
		levelRotation = transform.rotation;
		levelRotation.x = 0f;
		transform.rotation = levelRotation;
		Vector3 forward = targetray.forward;
		RaycastHit hitInfo = default(RaycastHit);
		// MenosVida runs on every step while vida stays at or below zero, not only once.
		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			// A destroyed enemy drifts backward at the knockback speed, and dist 0 disables the
			// distance-based choices.
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0f;
		}
		// The new wander point lies within 50 units of the world origin, not of the player, at the
		// player's height.
		if (disttopoint < 10f)
		{
			pointtomove = UnityEngine.Random.insideUnitSphere * 50f;
			pointtomove.y = Player.position.y;
		}
		if (!destroyed)
		{
			// dist is refreshed only when no recovery is pending, so it stays frozen while the
			// enemy is down.
			if ((bool)Player && recomporresisttimer == 0f && !destroyed)
			{
				dist = Vector3.Distance(myTransform.position, Player.position);
			}
			// Recovery also grants invunecooldown seconds of invulnerability and refills
			// resistencia.
			if (resistencia < 0)
			{
				UnityEngine.Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			// control is forced false on each recovery step, which also zeroes the attack timers
			// through the check above.
			if (recomporresisttimer > 0f)
			{
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// This runs on the one step where recovery overshoots below zero. It picks a random
			// heading and starts an escape dash. 386 steers toward poss, a point 50 units
			// ahead of the enemy along the new heading.
			if (recomporresisttimer < 0f)
			{
				int y = UnityEngine.Random.Range(0, 360);
				Vector3 eulerAngles = transform.eulerAngles;
				eulerAngles.y = y;
				transform.eulerAngles = eulerAngles;
				scapetimer = scapecooldown;
				recomporresisttimer = 0f;
				poss = transform.position + transform.forward * 50f;
				control = true;
			}
			if (invuneravel > 0f)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0f)
			{
				invuneravel = 0f;
			}
			// Most timers here count down while positive and snap to zero once they overshoot
			// below it. combotimer and dashtimer use that brief negative value as a one-step
			// signal that the phase has finished.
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
				// The combo phase moves forward at speed and fires the fan of rays. The first ray
				// that hits starts Punchs, which zeroes combotimer immediately and ends the phase.
				if (invuneravel == 0f && combotimer > 0f)
				{
					combotimer -= Time.deltaTime;
					int comboHit = 0;
					if ((bool)Player)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					if (comboHit == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
					}
					for (int i = 0; i < 11; i++)
					{
						UnityEngine.Debug.DrawRay(targetray.position, forward * 1f, Color.yellow);
						if (comboHit != 0)
						{
							continue;
						}
						if (Physics.Raycast(targetray.position, forward, out hitInfo, 1f, layermask))
						{
							StartCoroutine(Punchs());
							comboHit = 1;
						}
						forward = stepAngle * forward;
					}
					// If no ray hit but the player is within 2 units, setting -0.1 makes the
					// finishing branch below start Punchs on this same step.
					if (comboHit == 0 && newdist < 2f)
					{
						combotimer = -0.1f;
						comboHit = 1;
					}
				}
				// Reached when the combo phase times out or is cut short, so the punches play
				// either way.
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
				if (kiblasttimer < 0f)
				{
					atacando = false;
					kiblasttimer = 0f;
				}
				// The dash moves at dashspeed and uses raydist-long rays, with AttackPunch in
				// place of Punchs. Otherwise it mirrors the combo phase.
				if (invuneravel == 0f && dashtimer > 0f)
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					int dashHit = 0;
					if ((bool)Player)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					for (int i = 0; i < 11; i++)
					{
						UnityEngine.Debug.DrawRay(targetray.position, forward * raydist, Color.green);
						if (dashHit == 0 && Physics.Raycast(targetray.position, forward, out hitInfo, raydist, layermask))
						{
							StartCoroutine(AttackPunch());
							dashHit = 1;
						}
						forward = stepAngle * forward;
					}
					if (dashHit == 0 && newdist < 2f)
					{
						dashtimer = -0.1f;
						dashHit = 1;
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
				// While Berserker runs, invulnerability stays at zero and OnTriggerEnter ignores
				// the hits that check Berserker.
				if (Berserker > 0f)
				{
					invuneravel = 0f;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0f)
				{
					Berserker = 0f;
				}
				// The escape dash moves at dashspeed and slerps its heading toward poss at a rate
				// of Time.deltaTime.
				if (scapetimer > 0f)
				{
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion rotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (scapetimer < 0f)
				{
					dasheffectobj.active = false;
					scapetimer = 0f;
				}
				// Leaving the ±25 square on x or z cancels a jump back.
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
				// The speed is five times the remaining slide, so slide 1 gives 5 units/s and then
				// slows to zero as slide counts down.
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
			// Clears a leftover wait latch once no attack is active and no anticipation time
			// remains, so the next attack can be armed.
			if (!atacando && !(atacipationactiontime > 0f) && wait > 0)
			{
				atacipationactiontime = 0f;
				wait = 0;
			}
			// Knockback runs even when control is false. When it ends, the hit flags on
			// EnemyAnimator are cleared.
			if (movetoback > 0f)
			{
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if (movetoback < 0f)
			{
				movetoback = 0f;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
			}
			if (control && antecipationaction == 0f)
			{
				// Attacks 0 and 1 walk toward the wander point until within distMin. The facing
				// block at the bottom turns them toward the player on the same step.
				if ((randomattack == 0 || randomattack == 1) && !atacando && invuneravel == 0f && inattacktimer == 0f && dist > distMin && scapetimer == 0f && slide == 0f)
				{
					transform.Translate(Vector3.forward * speed * Time.deltaTime);
					Quaternion rotation2 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation2, rot * Time.deltaTime);
				}
				if (randomattack == 2 || randomattack == 3)
				{
					// Within distMin, attacks 2 and 3 react with a random choice from
					// Random.Range(0, 3), which gives 0 to 2: escape dash, jump back, or a combo.
					if (!atacando && invuneravel == 0f && inattacktimer == 0f && dist < distMin && scapetimer == 0f && jumpbacktimer == 0f && slide == 0f)
					{
						int choice = UnityEngine.Random.Range(0, 3);
						UnityEngine.Debug.Log(choice);
						if (choice == 0)
						{
							scapetimer = scapecooldown;
						}
						if (choice == 1)
						{
							jumpbacktimer = jumpbackcooldown;
						}
						if (choice == 2)
						{
							StartCoroutine(Combo());
							atacando = true;
						}
					}
					if (!atacando && invuneravel == 0f && inattacktimer == 0f && dist > distMin && scapetimer == 0f && jumpbacktimer == 0f && slide == 0f)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion rotation3 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation3, rot * Time.deltaTime);
					}
				}
			}
			// Arms the chosen attack. The first qualifying step loads atacipationactiontime and
			// sets atacando. Because the launch check comes before the decrement at the bottom,
			// the attack starts on the step after the time drops below zero.
			if (control && antecipationaction == 0f)
			{
				if (invuneravel == 0f && scapetimer == 0f)
				{
					if ((randomattack == 0 || randomattack == 1) && dist < distMin && inattacktimer == 0f)
					{
						if (wait == 0)
						{
							atacipationactiontime = atacipationactioncooldown[randomattack];
							atacando = true;
						}
						wait = 1;
					}
					// Attacks 2 and 3 arm only when the player is strictly between 15 and 20 units
					// away.
					if ((randomattack == 2 || randomattack == 3) && dist > 15f && dist < 20f && inattacktimer == 0f)
					{
						if (wait == 0)
						{
							atacipationactiontime = atacipationactioncooldown[randomattack];
							atacando = true;
						}
						wait = 1;
					}
					// Each attack launches only if its own timer is idle. Zeroing
					// atacipationactiontime afterwards makes the launch happen once.
					if (atacando && atacipationactiontime < 0f)
					{
						if (randomattack == 0 && combotimer == 0f)
						{
							StartCoroutine(Combo());
						}
						if (randomattack == 1 && kiblasttimer == 0f)
						{
							StartCoroutine(Kiblast());
						}
						if (randomattack == 2 && dashtimer == 0f)
						{
							StartCoroutine(Dash());
						}
						if (randomattack == 3 && especialtimer == 0f)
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
			// Turns toward the player at rotspeed. Attacks 0 and 1 turn within distMax and attacks
			// 2 and 3 within 20, and only while no combo, dash, escape, collision turn or attack
			// lockout is running. The last check also turns the enemy during anticipation.
			if (control)
			{
				if ((randomattack == 0 || randomattack == 1) && invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && scapetimer == 0f && dashtimer == 0f && combotimer == 0f && dist < distMax)
				{
					if ((bool)Player)
					{
						Quaternion rotation4 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation4, rotspeed * Time.deltaTime);
					}
				}
				if ((randomattack == 2 || randomattack == 3) && invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && scapetimer == 0f && dashtimer == 0f && combotimer == 0f && dist < 20f)
				{
					if ((bool)Player)
					{
						Quaternion rotation5 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation5, rotspeed * Time.deltaTime);
					}
				}
				if (!atacando && invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && atacipationactiontime > 0f && (bool)Player)
				{
					Quaternion rotation6 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation6, rotspeed * Time.deltaTime);
				}
			}
		}
	}

	/// <summary>
	/// Unity runs this as a coroutine. hits latches to one hit per burst of triggers and the
	/// trigger that latched it resets it 0.05 s later. In the ImpulsePunch branch the reset comes about 1.05 s later, and the
	/// resistencia and knockback changes wait 1 s.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// hitsAtEntry lets only the call that raised hits reset it at the end.
		int hitsAtEntry = hits;
		// deadZoneCounted lets a single DeadZone contact add to the saved defeat count and destroy
		// the enemy after 1 s.
		if (colliderTrigger.gameObject.tag == "DeadZone" && !deadZoneCounted)
		{
			deadZoneCounted = true;
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			UnityEngine.Object.Destroy(base.gameObject, 1f);
		}
		// A Fire trigger sets a random yaw within 50° of a heading built from the enemy's position
		// relative to the world origin, then blocks further turns for rodaraocolidirCooldown
		// seconds.
		if (rodaraocolidirTime == 0f && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50f, hitrot.eulerAngles.y + 50f), transform.rotation.z);
		}
		// KiBlastStun ignores invuneravel and applies half of the normal knockback.
		if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			resistencia--;
			hits++;
			movetoback = movetobackcooldown[0] / 2f;
		}
		if (invuneravel == 0f)
		{
			// The yield pauses this call for 1 s. The stun holds control off, and resistencia and
			// the knockback apply only afterward, and the later branches see hits above zero and
			// skip.
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				control = false;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hit1 = true;
				yield return new WaitForSeconds(1f);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				resistencia--;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// ImpulseEspecial ignores Berserker and escape, cancels every attack phase along with
			// Berserker, and uses the longer knockback at index 1.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
			{
				dashtimer = 0f;
				combotimer = 0f;
				especialtimer = 0f;
				kiblasttimer = 0f;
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
		if (hits > hitsAtEntry) hits = 0;
	}

	/// <summary>
	/// Waits 1 s, then starts the combo phase. inattacktimer matches its length so walking and new
	/// attacks stay locked out for the same time.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		yield return new WaitForSeconds(1f);
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	/// <summary>
	/// Zeroes combotimer first so the combo phase stops on the step that started it. It spawns
	/// comboObj as a child so the effect follows the enemy. Each of the four punch effects then
	/// shows for 0.1 s after a 0.1 s gap, about 0.8 s in all, then 0.5 s pass before atacando and
	/// the latch clear.
	/// </summary>
	public IEnumerator Punchs()
	{
		combotimer = 0f;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim = 0;
		if (control && invuneravel == 0f)
		{
			GameObject combo = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		int i = 0;
		while (i < 4)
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
			UnityEngine.Debug.Log(randanim);
			i++;
		}
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}

	/// <summary>
	/// After kiblastcooldown seconds it spawns kiblastObj, unless the enemy is stunned or
	/// invulnerable by then. kiblasttimer runs out at about the same moment, and that clears
	/// atacando.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0f)
		{
			UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Switches Berserker on, spawns especialObj at 1 s, and releases the latch after
	/// especialcooldown seconds in total.
	/// </summary>
	public IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1f);
		if (control && invuneravel == 0f)
		{
			UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(especialcooldown - 1f);
		randomattack = UnityEngine.Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}

	/// <summary>
	/// After the 1 s wind-up, the dash phase in FixedUpdate takes over, and Berserker keeps
	/// invulnerability off during it.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Ends the dash, spawns dashObj at the target point, and after 0.5 s clears the attack state
	/// and picks the next attack.
	/// </summary>
	public IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0f;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if (control && invuneravel == 0f)
		{
			UnityEngine.Object.Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0f;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	/// <summary>
	/// An empty virtual hook that FixedUpdate calls on every step while vida is zero or below.
	/// </summary>
	public virtual void MenosVida()
	{
	}
}
