/*
 * Drives one enemy's AI on each physics tick. It wanders toward random points and picks one of
 * four attacks through randomattack: combo, ki blast, dash or special. Each phase (wind-up,
 * attack, knockback, stun, escape and fall) is a float countdown that FixedUpdate decrements and
 * clamps at zero. Coroutines set those timers and the flags on the sibling EnemyAnimator, then
 * clear atacando and wait and reroll randomattack so the next attack can start. OnTriggerEnter
 * turns named hitboxes into losses of vida and resistencia plus knockback, and Start must find the
 * Player and hold control off for 2 s before any of this acts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Most fields below are tuning values set in the Inspector, paired with a runtime countdown that
/// starts at 0 and counts as idle only while exactly 0.
/// </summary>
[Serializable]
public class VidelEnemyAnimatorNew : MonoBehaviour
{
	/// <summary>
	/// Master switch for movement and attack logic; it is off during the first 2 s, during stun
	/// recovery, while falling and once destroyed.
	/// </summary>
	public bool control = false;

	/// <summary>
	/// True from the start of an attack's wind-up until its coroutine finishes; while set, the
	/// wander and decision branches are skipped.
	/// </summary>
	public bool atacando = false;

	public int vida;

	public Transform Player;

	public Transform myTransform;

	public Animator anim;

	public float invuneravel = 0f;

	public float invunecooldown;

	/// <summary>
	/// Stagger meter, refilled from resistenciavalue. Hits subtract 1 or 4, and dropping below zero
	/// starts a stun: with resistenciavalue 5, two ImpulsePunch hits give 5, 1, -3, which triggers
	/// it.
	/// </summary>
	public int resistencia = 0;

	public int resistenciavalue;

	public float recomporresisttimer = 0f;

	public float resistenciacooldown;

	public float speed;

	public float rotspeed;

	public float dashspeed;

	public GameObject target = null;

	public Transform targetray;

	public float raydist;

	public float inattacktimer = 0f;

	public float combotimer = 0f;

	public float combocooldown;

	public GameObject comboObj;

	public float dashtimer = 0f;

	public float dashcooldown;

	public GameObject dashObj;

	public GameObject dasheffectobj;

	public float kiblasttimer = 0f;

	public float kiblastcooldown;

	public GameObject kiblastObj;

	public float especialtimer = 0f;

	public float especialcooldown;

	public GameObject especialObj;

	public float FEagleKick = 0f;

	public GameObject especialObjAnim;

	public float movetoback = 0f;

	/// <summary>
	/// Knockback durations indexed by hit type: element 0 for punches and ki blasts (halved for
	/// KiBlastStun), element 1 for ImpulseEspecial, so at least two entries are required.
	/// </summary>
	public float[] movetobackcooldown;

	public float movetobackforce;

	public float rodaraocolidirTime = 0f;

	public float rodaraocolidirCooldown;

	public float atacipationactiontime = 0f;

	/// <summary>
	/// Wind-up length per attack, indexed by randomattack (0 to 3), so it needs at least four
	/// entries.
	/// </summary>
	public float[] atacipationactioncooldown;

	/// <summary>
	/// Latch that stops the wind-up from restarting every tick while the enemy stays in range;
	/// attack coroutines set it back to 0 when they end.
	/// </summary>
	public int wait = 0;

	public float waitreturn = 0f;

	public float antecipationaction = 0f;

	public float antecipationactioncooldown;

	public float scapetimer = 0f;

	public float scapecooldown;

	public float jumpbacktimer = 0f;

	public float jumpbackcooldown;

	public float slide = 0f;

	public float slidecooldown;

	public float Berserker = 0f;

	public float Berserkercooldown;

	public bool destroyed = false;

	public GameObject destroyedObj;

	public float dist = 0f;

	public float distMax;

	public float distMin;

	/// <summary>
	/// Chosen attack: 0 combo, 1 ki blast, 2 dash, 3 special. Values 0 and 1 close to distMin; 2
	/// and 3 attack from 15 to 20 units away.
	/// </summary>
	public int randomattack = 0;

	public LayerMask layermask;

	/// <summary>
	/// Per-step rotation of the hit-detection ray, set to 5 degrees about the up axis in the
	/// constructor.
	/// </summary>
	public Quaternion stepAngle;

	public Vector3 InitialRotaion;

	public Vector3 poss;

	public Vector3 pointtomove;

	public float disttopoint = 0f;

	public float rot;

	public Vector3 posplayer;

	public float newdist;

	public GameObject[] punchseffects;

	public GameObject speedbody;

	public int inimigosmortos = 0;

	public int hits = 0;

	public GameObject groundSmokeSlide;

	public GameObject RockCrushHitImpact;

	public int callrockcrush = 0;

	public bool caindo = false;

	public Vector3 caindoRotation;

	/// <summary>
	/// Fall style picked once per fall: 1 tips forward and slides on, 2 tips back and keeps sliding
	/// back; 0 means not yet chosen.
	/// </summary>
	public int caidoDirection = 0;

	public IEnumerator Start()
	{
		// Throws if no object is tagged Player, and every later distance check depends on this
		// reference.
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
		// First wander target, a random point within 15 units of the player on x and z.
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		// The 2 s wait leaves control off, so the AI stays idle while the zeroing branch in
		// FixedUpdate keeps the attack timers at 0.
		yield return new WaitForSeconds((float)2);
		control = true;
	}

	public void FixedUpdate()
	{
		bool alwaysTrue = true;
		// Copies the timers into EnemyAnimator.timers for display or animation use, which requires
		// that array to have at least 11 slots. Slots 8 and 9 both get movetoback.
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
		// Keeps timers from running on while the AI is disabled, so an attack cut off by a stun or
		// fall does not resume when control returns.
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
			// Pins the enemy to a fixed ground height every tick except while it falls off the
			// arena.
			float groundHeight = -1.53f;
			Vector3 groundPosition = transform.position;
			groundPosition.y = groundHeight;
			transform.position = groundPosition;
		}
		// Except while falling, the quaternion x and z are zeroed to strip pitch and roll, so the
		// tilt set in the fall block accumulates.
		int resetZ = 0;
		Quaternion rotationZ = transform.rotation;
		float newZ = resetZ;
		if (!caindo) rotationZ.z = newZ;
		transform.rotation = rotationZ;
		int resetX = 0;
		Quaternion rotationX = transform.rotation;
		float newX = resetX;
		if (!caindo) rotationX.x = newX;
		transform.rotation = rotationX;
		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			// The fall style is chosen on the first falling tick: 1 if no knockback is running, 2
			// if the enemy was being knocked back or is destroyed.
			if (movetoback == 0f)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 1;
				}
				if (caidoDirection == 1)
				{
					float fallAngle = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2f);
					float angleX = fallAngle;
					Vector3 fallEuler = transform.eulerAngles;
					float newAngleX = angleX;
					fallEuler.x = newAngleX;
					transform.eulerAngles = fallEuler;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if (!(movetoback <= 0f) || destroyed == alwaysTrue)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 2;
				}
				if (caidoDirection == 2)
				{
					// Holding movetoback at 1 keeps the backward tilt going for the rest of the
					// fall, because the knockback countdown below never reaches zero.
					movetoback = 1f;
					float backAngle = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2f);
					float negatedAngle = backAngle;
					Vector3 backEuler = transform.eulerAngles;
					float newBackX = negatedAngle;
					backEuler.x = newBackX;
					transform.eulerAngles = backEuler;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}
		Vector3 forward = targetray.forward;
		RaycastHit hitInfo = default(RaycastHit);
		if (vida <= 0)
		{
			// Runs on every tick while vida is at or below zero, not just once; MenosVida is an
			// empty overridable hook here.
			MenosVida();
			destroyed = true;
		}
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			// A destroyed enemy keeps drifting backward at knockback speed, and setting dist to 0
			// stops range-based decisions.
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0f;
		}
		if (!(disttopoint >= (float)10))
		{
			// Within 10 units of the current wander point a new one is chosen inside a 50-unit
			// sphere around the world origin, not around the player. Its height matches the
			// player.
			pointtomove = 50f * UnityEngine.Random.insideUnitSphere;
			pointtomove.y = Player.position.y;
		}
		if (!destroyed)
		{
			// dist is frozen during stun recovery, so range checks use the last distance measured
			// before the stun.
			if (Player != null && recomporresisttimer == 0f && !destroyed)
			{
				dist = Vector3.Distance(myTransform.position, Player.position);
			}
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				// A stun starts a recovery countdown, refills the meter and grants invulnerability
				// for invunecooldown seconds.
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (!(recomporresisttimer <= 0f))
			{
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// At the end of recovery the enemy gets a random heading and starts an escape. poss is
			// the point 50 units ahead along that heading, and the escape steers toward it.
			if (!(recomporresisttimer >= 0f))
			{
				int randomY = UnityEngine.Random.Range(0, 360);
				Vector3 escapeEuler = transform.eulerAngles;
				float newY = randomY;
				escapeEuler.y = newY;
				transform.eulerAngles = escapeEuler;
				scapetimer = scapecooldown;
				recomporresisttimer = 0f;
				poss = transform.position + transform.forward * (float)50;
				control = true;
			}
			// While invulnerable, attacks are cancelled and the combo and dash branches below are
			// skipped.
			if (!(invuneravel <= 0f))
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (!(invuneravel >= 0f))
			{
				invuneravel = 0f;
			}
			if (control)
			{
				if (!(antecipationaction <= 0f))
				{
					antecipationaction -= Time.deltaTime;
				}
				if (!(antecipationaction >= 0f))
				{
					antecipationaction = 0f;
				}
				if (!(inattacktimer <= 0f))
				{
					inattacktimer -= Time.deltaTime;
				}
				if (!(inattacktimer >= 0f))
				{
					inattacktimer = 0f;
				}
				// Combo lunge: the enemy walks forward and fans 11 rays of length 1 across 0 to 50
				// degrees. The first ray to hit starts Punchs, which zeroes combotimer before its
				// first yield, so the finishing branch below does not fire twice.
				if (invuneravel == 0f && !(combotimer <= 0f))
				{
					combotimer -= Time.deltaTime;
					int punchHit = 0;
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					if (punchHit == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
					}
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, forward * 1f, Color.yellow);
						if (punchHit != 0)
						{
							continue;
						}
						if (Physics.Raycast(targetray.position, forward, out hitInfo, 1f, layermask))
						{
							StartCoroutine(Punchs());
							punchHit = 1;
						}
						forward = stepAngle * forward;
					}
					// Without a ray hit, getting within 2 units of the player ends the lunge
					// early: -0.1 sends the finishing branch below into Punchs.
					if (punchHit == 0 && !(newdist >= (float)2))
					{
						combotimer = -0.1f;
						punchHit = 1;
					}
				}
				// Reached when the lunge timer runs out or the proximity rule set it below zero;
				// either way the punch series plays.
				if (!(combotimer >= 0f))
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0f;
				}
				if (!(kiblasttimer <= 0f))
				{
					kiblasttimer -= Time.deltaTime;
				}
				if (!(kiblasttimer >= 0f))
				{
					atacando = false;
					kiblasttimer = 0f;
				}
				// Dash charge at dashspeed, with the same ray fan but raydist long; a hit, closing
				// within 2 units or the timer ending each start AttackPunch.
				if (invuneravel == 0f && !(dashtimer <= 0f))
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					int dashHit = 0;
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					for (int j = 0; j < 11; j++)
					{
						Debug.DrawRay(targetray.position, forward * raydist, Color.green);
						if (dashHit == 0 && Physics.Raycast(targetray.position, forward, out hitInfo, raydist, layermask))
						{
							StartCoroutine(AttackPunch());
							dashHit = 1;
						}
						forward = stepAngle * forward;
					}
					if (dashHit == 0 && !(newdist >= (float)2))
					{
						dashtimer = -0.1f;
						dashHit = 1;
					}
				}
				if (!(dashtimer >= 0f))
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0f;
				}
				if (!(especialtimer <= 0f))
				{
					especialtimer -= Time.deltaTime;
					// During the first 0.3 s after Especial sets FEagleKick, the special lunges at
					// twice dashspeed. FEagleKick then keeps falling below zero with no clamp.
					if (!(FEagleKick <= 0f))
					{
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed * (float)2);
					}
					FEagleKick -= Time.deltaTime;
				}
				if (!(especialtimer >= 0f))
				{
					atacando = false;
					especialtimer = 0f;
				}
				if (!(rodaraocolidirTime <= 0f))
				{
					rodaraocolidirTime -= Time.deltaTime;
				}
				if (!(rodaraocolidirTime >= 0f))
				{
					rodaraocolidirTime = 0f;
				}
				if (!(Berserker <= 0f))
				{
					// Berserker cancels invulnerability on every tick, and most hit handlers in
					// OnTriggerEnter ignore hits while it runs.
					invuneravel = 0f;
					Berserker -= Time.deltaTime;
				}
				if (!(Berserker >= 0f))
				{
					Berserker = 0f;
				}
				// The escape runs only when no attack or jump-back is active. It moves at
				// dashspeed and steers toward poss, while dasheffectobj stays visible.
				if (!(scapetimer <= 0f) && combotimer == 0f && dashtimer == 0f && especialtimer == 0f && jumpbacktimer == 0f && kiblasttimer == 0f)
				{
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion escapeRotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, escapeRotation, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (!(scapetimer >= 0f))
				{
					dasheffectobj.active = false;
					scapetimer = 0f;
				}
				// Leaving the square from -25 to 25 on x or z cancels any jump-back, so backing
				// away cannot carry the enemy further out.
				if (!(transform.position.x <= 25f))
				{
					jumpbacktimer = 0f;
				}
				if (!(transform.position.z <= 25f))
				{
					jumpbacktimer = 0f;
				}
				if (!(transform.position.x >= -25f))
				{
					jumpbacktimer = 0f;
				}
				if (!(transform.position.z >= -25f))
				{
					jumpbacktimer = 0f;
				}
				if (!(jumpbacktimer <= 0f))
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (!(jumpbacktimer >= 0f))
				{
					jumpbacktimer = 0f;
				}
				// The slide speed is slide * 5 and falls as slide counts down: a slide of 1 starts
				// at 5 units/s and stops after 1 s.
				if (!(slide <= 0f) && (combotimer == 0f || dashtimer == 0f))
				{
					transform.Translate(Vector3.forward * Time.deltaTime * slide * (float)5);
					slide -= Time.deltaTime;
				}
				if (!(slide >= 0f))
				{
					slide = 0f;
					atacando = false;
				}
			}
			if (!atacando)
			{
				// Once no wind-up is pending and no attack is in progress, the wait latch is
				// released so a new wind-up can begin.
				if (!(atacipationactiontime > 0f) && wait > 0)
				{
					atacipationactiontime = 0f;
					wait = 0;
				}
				if (!(atacipationactiontime > 0f))
				{
					atacipationactiontime = 0f;
				}
			}
			// Knockback pushes the enemy backward at movetobackforce until the countdown passes
			// zero. Then the hit flags on EnemyAnimator and the rock-crush latch are cleared.
			if (!(movetoback <= 0f))
			{
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if (!(movetoback >= 0f))
			{
				movetoback = 0f;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
				callrockcrush = 0;
			}
			// Spawns one impact effect, parented to the enemy, during the final 0.1 s of a
			// knockback that happens while invulnerable; callrockcrush keeps it to one per
			// knockback.
			if (callrockcrush == 0 && !(invuneravel <= 0f) && !(movetoback <= 0f) && !(movetoback >= 0.1f))
			{
				callrockcrush++;
				GameObject rockCrush = UnityEngine.Object.Instantiate(RockCrushHitImpact, transform.position, transform.rotation) as GameObject;
				rockCrush.transform.parent = transform;
			}
			if (control && antecipationaction == 0f)
			{
				// Attack types 0 and 1 walk toward the wander point while farther than distMin,
				// turning at rate rot.
				if ((randomattack == 0 || randomattack == 1) && !atacando && invuneravel == 0f && inattacktimer == 0f && !(dist <= distMin) && scapetimer == 0f && slide == 0f)
				{
					transform.Translate(Vector3.forward * speed * Time.deltaTime);
					Quaternion moveRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, moveRotation, rot * Time.deltaTime);
				}
				if (randomattack == 2 || randomattack == 3)
				{
					int decisionCount = 0;
					// Attack types 2 and 3, when caught idle inside distMin, roll 0 to 2 for
					// escape, jump back or combo, and each choice adds a 2 s pause.
					if (!atacando && antecipationaction == 0f && invuneravel == 0f && inattacktimer == 0f && !(dist >= distMin) && scapetimer == 0f && jumpbacktimer == 0f && slide == 0f && combotimer == 0f && dashtimer == 0f && especialtimer == 0f && kiblasttimer == 0f && decisionCount == 0)
					{
						int decision = UnityEngine.Random.Range(0, 3);
						Debug.Log(decision);
						if (decision == 0)
						{
							scapetimer = scapecooldown;
							antecipationaction = 2f;
						}
						if (decision == 1)
						{
							jumpbacktimer = jumpbackcooldown;
							antecipationaction = 2f;
						}
						if (decision == 2)
						{
							antecipationaction = 2f;
							atacando = alwaysTrue;
							Combo();
						}
						decisionCount++;
						Debug.Log(decisionCount);
					}
					if (!atacando && antecipationaction == 0f && invuneravel == 0f && inattacktimer == 0f && !(dist <= distMin) && scapetimer == 0f && jumpbacktimer == 0f && slide == 0f)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion wanderRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, wanderRotation, rot * Time.deltaTime);
					}
				}
			}
			if (control && antecipationaction == 0f)
			{
				if (invuneravel == 0f && scapetimer == 0f)
				{
					// Wind-up for close attacks: inside distMin the wind-up time is loaded once,
					// guarded by wait. Outside the range it is cancelled.
					if (atacipationactiontime == 0f && (randomattack == 0 || randomattack == 1))
					{
						if (!(dist >= distMin))
						{
							Debug.Log("area1");
							if (inattacktimer == 0f)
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
					if (atacipationactiontime == 0f && (randomattack == 2 || randomattack == 3))
					{
						// Ranged wind-up needs dist strictly between 15 and 20 units.
						if (!(dist <= (float)15) && !(dist >= (float)20))
						{
							Debug.Log("area1");
							if (inattacktimer == 0f)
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
					// The attack fires on the tick after the wind-up counter drops below zero,
					// because the decrement below runs after this check. With a 0.5 s wind-up it
					// fires just after 0.5 s.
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
						// Resetting to 0 means a new wind-up cannot start while wait is still 1,
						// until the attack's coroutine clears wait.
						atacipationactiontime = 0f;
					}
				}
				if (!(atacipationactiontime <= 0f))
				{
					atacipationactiontime -= Time.deltaTime;
				}
			}
			if (control)
			{
				// Close types turn toward the player within distMax, and ranged types within 20
				// units; both skip turning while dashing, comboing, escaping or mid-attack.
				if ((randomattack == 0 || randomattack == 1) && invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && scapetimer == 0f && dashtimer == 0f && combotimer == 0f && !(dist >= distMax) && Player != null)
				{
					Quaternion closeLookRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, closeLookRotation, Time.deltaTime * rotspeed);
				}
				if ((randomattack == 2 || randomattack == 3) && invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && scapetimer == 0f && dashtimer == 0f && combotimer == 0f && !(dist >= (float)20))
				{
					Quaternion farLookRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, farLookRotation, Time.deltaTime * rotspeed);
				}
				// While a wind-up counts down with atacando off, the enemy keeps turning to face
				// the player.
				if (!atacando && invuneravel == 0f && rodaraocolidirTime == 0f && scapetimer == 0f && inattacktimer == 0f && !(atacipationactiontime <= 0f))
				{
					Quaternion aimLookRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, aimLookRotation, Time.deltaTime * rotspeed);
				}
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine: hits is used as a lock, so only the first matching trigger in a 0.05 s
	/// window applies damage, and each call clears it after that delay.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// caindo counts a fall into the dead zone only once. The object is removed 1 s later,
		// leaving time for the fall.
		if (colliderTrigger.gameObject.tag == "DeadZone" && !caindo)
		{
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			caindo = true;
			UnityEngine.Object.Destroy(gameObject, (float)1);
		}
		if (rodaraocolidirTime == 0f && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			// After touching Fire, the enemy turns to a random yaw within 50 degrees of this look
			// rotation, and rodaraocolidirTime stops it from turning back toward the player for a
			// while.
			Quaternion hitRotation = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitRotation.eulerAngles.y - 50f, hitRotation.eulerAngles.y + 50f), transform.rotation.z);
		}
		if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			resistencia--;
			hits++;
			// KiBlastStun removes 1 resistance and no vida, with half of the standard knockback.
			movetoback = movetobackcooldown[0] / 2f;
		}
		if (invuneravel == 0f)
		{
			// ImpulsePunch costs 1 vida and 4 resistance, starts a full knockback with the hit1
			// animation flag and leaves a smoke effect that follows the enemy.
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				control = false;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				GameObject smokeObj = UnityEngine.Object.Instantiate(groundSmokeSlide, transform.position, transform.rotation) as GameObject;
				smokeObj.transform.parent = transform;
			}
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				resistencia--;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// ImpulseEspecial ignores Berserker and escape, cancels every running action and uses
			// the longer knockback in element 1.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
			{
				dashtimer = 0f;
				combotimer = 0f;
				especialtimer = 0f;
				kiblasttimer = 0f;
				jumpbacktimer = 0f;
				FEagleKick = 0f;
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

	public virtual void Combo()
	{
		// The combo's first tick happens in the next FixedUpdate, because combotimer is now
		// positive; inattacktimer blocks new wind-ups for the same length.
		antecipationaction = 2f;
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	public virtual IEnumerator Punchs()
	{
		// Set before the first yield so the FixedUpdate combo branch stops at once, keeping its
		// finishing branch from starting a second series.
		combotimer = 0f;
		GetComponent<EnemyAnimator>().combo = true;
		int randomAnim = 0;
		if (control && invuneravel == 0f)
		{
			GameObject comboInstance = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
			comboInstance.transform.parent = transform;
		}
		int i = 0;
		// Four punches, 0.2 s each: effect i shows after 0.1 s and hides 0.1 s later, while
		// speedbody stays hidden. That makes about 0.8 s, plus a 0.5 s recovery before a new
		// attack is allowed.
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
			Debug.Log(randomAnim);
			i++;
		}
		speedbody.active = true;
		// The next attack type is rolled here, before the 0.5 s recovery, so facing and range
		// rules switch at once.
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds((float)1 / 2f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}

	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		// The projectile spawns after a full kiblastcooldown, about when kiblasttimer reaches zero
		// in FixedUpdate, and only if the enemy was not stunned or hit meanwhile.
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0f)
		{
			UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		// A 1 s wind-up comes before the lunge, and FEagleKick then gives 0.3 s of fast forward
		// movement. The rest of especialcooldown passes before the flag is cleared.
		yield return new WaitForSeconds((float)1);
		FEagleKick = (float)3 / 10f;
		if (control && invuneravel == 0f)
		{
			GameObject especialInstance = UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation) as GameObject;
			especialInstance.transform.parent = transform;
		}
		yield return new WaitForSeconds(especialcooldown - (float)1);
		randomattack = UnityEngine.Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}

	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown + (float)1;
		// After a 1 s pause the charge starts by setting dashtimer, and the FixedUpdate dash
		// branch carries it out under Berserker.
		yield return new WaitForSeconds((float)1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		// Zeroed at once so the dash branch stops on the tick it detects a hit.
		dashtimer = 0f;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if (control && invuneravel == 0f)
		{
			UnityEngine.Object.Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds((float)1 / 2f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0f;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	public virtual void MenosVida()
	{
	}

	/// <summary>
	/// Five degrees per step times 11 rays gives the 0 to 50 degree fan used by the combo and dash
	/// hit checks.
	/// </summary>
	public VidelEnemyAnimatorNew() => stepAngle = Quaternion.AngleAxis((float)5, Vector3.up);
}
