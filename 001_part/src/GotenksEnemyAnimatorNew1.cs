/*
 * Drives one enemy each physics step: it pins the enemy to the ground plane, wanders, turns toward
 * the player, and runs one of four attacks chosen by randomattack (0 combo, 1 kiblast, 2 dash, 3
 * especial). It also handles knockback, stun recovery, escape and a fall-out animation. The
 * countdown fields are shared state. FixedUpdate decrements each one while it is positive and
 * clamps a negative value to 0, so exactly 0 means idle. Combo and the Kiblast, Dash and Especial
 * coroutines only set timers and flags, and FixedUpdate acts on them; the combo and dash phases
 * end by starting Punchs or AttackPunch, and the attack coroutines reroll randomattack and clear
 * wait. OnTriggerEnter lowers vida and resistencia and sets movetoback from the collider's name or
 * tag, and FixedUpdate turns those values into knockback, recovery or destruction. Every step the
 * timers are also copied into the EnemyAnimator on the same object.
 */
using System;
using UnityEngine;

[Serializable]
public class GotenksEnemyAnimatorNew1 : MonoBehaviour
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

	public float[] movetobackcooldown;

	public float movetobackforce;

	public float rodaraocolidirTime;

	public float rodaraocolidirCooldown;

	public float atacipationactiontime;

	public float[] atacipationactioncooldown;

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

	public int hits;

	public bool caindo;

	public Vector3 caindoRotation;

	public int caidoDirection;

	public GotenksEnemyAnimatorNew1()
	{
		// Each application turns a vector 5 degrees about the up axis, so the 11-ray sweeps below
		// fan over at most 50 degrees.
		stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
	}

	public virtual System.Collections.IEnumerator Start()
	{
		// Start needs an object tagged Player to exist, because the transform is read from the
		// search result directly.
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = base.transform.eulerAngles;
		// The int overload of Random.Range excludes the upper bound, so the heading is a whole
		// degree from 0 to 359.
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		base.transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		// Gives 0 to 3. Values 0 and 1 attack inside distMin; values 2 and 3 attack at a distance
		// between 15 and 20.
		randomattack = UnityEngine.Random.Range(0, 4);
		// The first wander point lies in a 30 by 30 square centred on the player, at the player's
		// height.
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		// Keeps control off for the first 2 seconds; while it is off, FixedUpdate zeroes the
		// attack timers every step.
		yield return new WaitForSeconds(2f);
		control = true;
	}

	public virtual void FixedUpdate()
	{
		bool flag = true;
		// Indexes 1 to 10 are written, so EnemyAnimator.timers needs at least 11 entries. Index 7
		// receives dist, and indexes 8 and 9 both receive movetoback.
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
		// Re-read every step so that the local count picks up kills written by other enemies
		// before this one adds to it.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// control is turned off during the start delay, stun recovery, the 1 s after an
		// ImpulsePunch, a fall and destruction, so no attack timer can run then. jumpbacktimer,
		// slide and Berserker are not cleared here.
		if (!control)
		{
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}
		myTransform = base.transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		if (!caindo)
		{
			Vector3 position = base.transform.position;
			// Holds the enemy at a fixed height unless it is falling, which leaves Translate calls
			// free to move it only in the horizontal plane.
			position.y = -1.53f;
			base.transform.position = position;
		}
		// The x and z quaternion components are cleared every step except while falling, so the
		// fall tilt below accumulates.
		Quaternion rotation = base.transform.rotation;
		if (!caindo) rotation.z = 0f;
		base.transform.rotation = rotation;
		Quaternion rotation2 = base.transform.rotation;
		if (!caindo) rotation2.x = 0f;
		base.transform.rotation = rotation2;
		if (caindo)
		{
			control = false;
			// Only y and z are copied, and they come from quaternion components. caindoRotation.x
			// is never written here, so the tilt target comes from its serialized value.
			caindoRotation.y = base.transform.rotation.y;
			caindoRotation.z = base.transform.rotation.z;
			// caidoDirection is chosen once per fall. It is 1 (tilt and move forward) if no
			// knockback is running when the fall starts, and 2 (tilt back and move backward) if
			// knockback is running or the enemy is destroyed; after that the other branch does
			// nothing.
			if (movetoback == 0f)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 1;
				}
				if (caidoDirection == 1)
				{
					// In FixedUpdate, Time.deltaTime is the fixed step. With speed 10 and a 0.02 s
					// step, t is 0.1, so each step closes 10% of the remaining tilt.
					float fallAngle = Mathf.Lerp(base.transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2f);
					Vector3 eulerAngles = base.transform.eulerAngles;
					eulerAngles.x = fallAngle;
					base.transform.eulerAngles = eulerAngles;
					base.transform.Translate(Vector3.forward * Time.deltaTime * speed);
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
					// Pinned to 1 every step, so the knockback never expires while falling
					// backward and its hit flags are never cleared by it.
					movetoback = 1f;
					// LerpAngle is used because eulerAngles.x reads back in 0 to 360 while the
					// target is negative; it takes the short way round.
					float fallAngleBack = Mathf.LerpAngle(base.transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2f);
					Vector3 eulerAngles2 = base.transform.eulerAngles;
					eulerAngles2.x = fallAngleBack;
					base.transform.eulerAngles = eulerAngles2;
					base.transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}
		// This ray direction is turned in place by the combo sweep and then by the dash sweep, so
		// within one step the dash fan starts wherever the combo fan stopped.
		Vector3 forward = targetray.forward;
		RaycastHit hitInfo = default(RaycastHit);
		// Nothing shown here clears destroyed. Once it is set, the enemy keeps sliding backward
		// with control off and the whole behaviour block below is skipped.
		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			base.transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0f;
		}
		if (disttopoint < 10f)
		{
			// Later wander points are chosen within 50 units of the world origin, not of the
			// player, and a new one is picked once the enemy is within 10 units of the current
			// one.
			pointtomove = UnityEngine.Random.insideUnitSphere * 50f;
			pointtomove.y = Player.position.y;
		}
		if (!destroyed)
		{
			// dist is frozen during recovery, so the range checks below use its last value until
			// recovery ends.
			if ((UnityEngine.Object)Player != (UnityEngine.Object)null && recomporresisttimer == 0f && !destroyed)
			{
				dist = Vector3.Distance(myTransform.position, Player.position);
			}
			// Recovery starts once resistencia drops below zero. For example, with
			// resistenciavalue 5, an ImpulsePunch (-4) leaves 1, and an ImpulseEspecial (-4) then
			// gives -3. That step starts recovery, refills resistencia and sets invulnerability.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (recomporresisttimer > 0f)
			{
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// The recovery timer goes negative only on the step it runs out. The enemy then takes
			// a random heading and escapes toward poss, a point 50 units ahead of it
			// along that heading.
			if (recomporresisttimer < 0f)
			{
				Vector3 eulerAngles3 = base.transform.eulerAngles;
				eulerAngles3.y = UnityEngine.Random.Range(0, 360);
				base.transform.eulerAngles = eulerAngles3;
				scapetimer = scapecooldown;
				recomporresisttimer = 0f;
				poss = base.transform.position + base.transform.forward * 50f;
				control = true;
			}
			// While invulnerable, atacando is cleared every step. This cancels any wind-up that is
			// waiting to launch, and every attack, movement and turning check here needs
			// invuneravel to be 0.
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
				// Every countdown here follows the same pattern: decrement while positive, then
				// snap to 0 on the step after it goes negative. The equality checks against 0f
				// elsewhere rely on this snap.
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
				// Combo phase: the enemy moves forward and fans 11 one-unit rays. The first ray
				// hit starts Punchs, which sets combotimer to 0 and ends the phase. If nothing is
				// hit within 2 units of the player, -0.1 forces the Punchs branch just below in
				// this same step; a plain timeout reaches that branch the same way.
				if (invuneravel == 0f && combotimer > 0f)
				{
					combotimer -= Time.deltaTime;
					int punchHit = 0;
					if ((UnityEngine.Object)Player != (UnityEngine.Object)null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(base.transform.position, posplayer);
					if (punchHit == 0)
					{
						base.transform.Translate(Vector3.forward * Time.deltaTime * speed);
					}
					int i = 0;
					while (i < 11)
					{
						Debug.DrawRay(targetray.position, forward * 1f, Color.yellow);
						if (punchHit == 0)
						{
							if (Physics.Raycast(targetray.position, forward, out hitInfo, 1f, (int)layermask))
							{
								StartCoroutine(Punchs());
								punchHit = 1;
							}
							forward = stepAngle * forward;
						}
						i++;
					}
					if (punchHit == 0 && newdist < 2f)
					{
						combotimer = -0.1f;
						punchHit = 1;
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
				if (kiblasttimer < 0f)
				{
					atacando = false;
					kiblasttimer = 0f;
				}
				// Dash phase: like the combo phase, but it moves at dashspeed, uses rays of length
				// raydist and ends in AttackPunch. Here the fan keeps turning after a hit,
				// although only the first hit starts AttackPunch.
				if (invuneravel == 0f && dashtimer > 0f)
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					base.transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					int dashHit = 0;
					if ((UnityEngine.Object)Player != (UnityEngine.Object)null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(base.transform.position, posplayer);
					int j = 0;
					while (j < 11)
					{
						Debug.DrawRay(targetray.position, forward * raydist, Color.green);
						if (dashHit == 0 && Physics.Raycast(targetray.position, forward, out hitInfo, raydist, (int)layermask))
						{
							StartCoroutine(AttackPunch());
							dashHit = 1;
						}
						forward = stepAngle * forward;
						j++;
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
				// Berserker is set by Dash and Especial. While it runs, invulnerability is forced
				// off every step, and OnTriggerEnter ignores every hit except ImpulseEspecial.
				if (Berserker > 0f)
				{
					invuneravel = 0f;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0f)
				{
					Berserker = 0f;
				}
				// Escape only runs when no attack or jump-back is active. The enemy moves at
				// dashspeed and turns toward poss with a slerp factor of deltaTime, so the turn is
				// gradual.
				if (scapetimer > 0f && combotimer == 0f && dashtimer == 0f && especialtimer == 0f && jumpbacktimer == 0f && kiblasttimer == 0f)
				{
					dasheffectobj.active = true;
					base.transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion to = Quaternion.LookRotation(poss - myTransform.position, base.transform.up * Time.deltaTime);
					base.transform.rotation = Quaternion.Slerp(myTransform.rotation, to, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (scapetimer < 0f)
				{
					dasheffectobj.active = false;
					scapetimer = 0f;
				}
				// Jump-back is cancelled once the enemy is outside the 50 by 50 square centred on
				// the origin.
				if (base.transform.position.x > 25f)
				{
					jumpbacktimer = 0f;
				}
				if (base.transform.position.z > 25f)
				{
					jumpbacktimer = 0f;
				}
				if (base.transform.position.x < -25f)
				{
					jumpbacktimer = 0f;
				}
				if (base.transform.position.z < -25f)
				{
					jumpbacktimer = 0f;
				}
				if (jumpbacktimer > 0f)
				{
					jumpbacktimer -= Time.deltaTime;
					base.transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0f)
				{
					jumpbacktimer = 0f;
				}
				// slide is both the countdown and the speed factor. At 0.5 the enemy moves 2.5
				// units per second, and this shrinks as slide counts down. The condition is false
				// only while both combo and dash are running.
				if (slide > 0f && (combotimer == 0f || dashtimer == 0f))
				{
					base.transform.Translate(Vector3.forward * Time.deltaTime * slide * 5f);
					slide -= Time.deltaTime;
				}
				if (slide < 0f)
				{
					slide = 0f;
					atacando = false;
				}
			}
			// Once the wind-up has ended and no attack is active, wait is cleared so the arming
			// block below can start a new wind-up.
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
			// Knockback runs whether or not control is on. When it ends, it clears the
			// EnemyAnimator hit flags that OnTriggerEnter set.
			if (movetoback > 0f)
			{
				movetoback -= Time.deltaTime;
				base.transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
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
				if (randomattack == 0 || randomattack == 1)
				{
					if (!atacando && invuneravel == 0f && inattacktimer == 0f && dist > distMin && scapetimer == 0f && slide == 0f)
					{
						// The up vector passed to LookRotation only sets direction, so scaling it
						// by deltaTime does not change the result. The enemy walks toward
						// pointtomove, not toward the player.
						base.transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion toPoint = Quaternion.LookRotation(pointtomove - myTransform.position, base.transform.up * Time.deltaTime);
						base.transform.rotation = Quaternion.Slerp(myTransform.rotation, toPoint, rot * Time.deltaTime);
					}
				}
				// Ranged types caught inside distMin roll once among escape, jump-back and combo.
				// The roll repeats only after every timer it checks is back to 0. An escape
				// started here heads for the poss set at the last recovery end.
				if (randomattack == 2 || randomattack == 3)
				{
					if (!atacando && invuneravel == 0f && inattacktimer == 0f && dist < distMin && scapetimer == 0f && jumpbacktimer == 0f && slide == 0f && combotimer == 0f && dashtimer == 0f && especialtimer == 0f && kiblasttimer == 0f)
					{
						int evadeCount = 0;
						if (evadeCount == 0)
						{
							int choice = UnityEngine.Random.Range(0, 3);
							Debug.Log(choice);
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
								atacando = true;
								Combo();
							}
							evadeCount++;
							Debug.Log(evadeCount);
						}
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					if (!atacando && invuneravel == 0f && inattacktimer == 0f && dist > distMin && scapetimer == 0f && jumpbacktimer == 0f && slide == 0f)
					{
						base.transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion toPoint2 = Quaternion.LookRotation(pointtomove - myTransform.position, base.transform.up * Time.deltaTime);
						base.transform.rotation = Quaternion.Slerp(myTransform.rotation, toPoint2, rot * Time.deltaTime);
					}
				}
			}
			if (control && antecipationaction == 0f)
			{
				if (invuneravel == 0f && scapetimer == 0f)
				{
					// Arming: on the first step in range with wait 0, the wind-up time is read
					// from atacipationactioncooldown[randomattack], so that array needs 4 entries.
					// wait = 1 then blocks re-arming until range is left or an attack coroutine
					// clears wait.
					if (atacipationactiontime == 0f && (randomattack == 0 || randomattack == 1))
					{
						if (dist < distMin)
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
						if (dist > 15f && dist < 20f)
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
					// This check runs before the countdown below, so the attack launches on the
					// step after the wind-up drops below zero. It launches only if atacando
					// survived, because invulnerability or leaving range cancels it. The time is
					// then set to 0 even if a busy timer blocked the launch.
					if (atacando && atacipationactiontime < 0f)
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
			// Turning toward the player stops while a dash, combo, escape or attack lock runs, so
			// those phases keep their heading. Types 0 and 1 turn within distMax; types 2 and 3
			// turn within 20.
			if (control)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					if (invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && scapetimer == 0f && dashtimer == 0f && combotimer == 0f && dist < distMax)
					{
						if ((UnityEngine.Object)Player != (UnityEngine.Object)null)
						{
							Quaternion to2 = Quaternion.LookRotation(Player.position - myTransform.position, base.transform.up * Time.deltaTime);
							base.transform.rotation = Quaternion.Slerp(myTransform.rotation, to2, rotspeed * Time.deltaTime);
						}
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					if (invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && scapetimer == 0f && dashtimer == 0f && combotimer == 0f && dist < 20f)
					{
						if ((UnityEngine.Object)Player != (UnityEngine.Object)null)
						{
							Quaternion to3 = Quaternion.LookRotation(Player.position - myTransform.position, base.transform.up * Time.deltaTime);
							base.transform.rotation = Quaternion.Slerp(myTransform.rotation, to3, rotspeed * Time.deltaTime);
						}
					}
				}
				// Also turns toward the player during a wind-up whose atacando flag has been
				// cleared.
				if (!atacando && invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && atacipationactiontime > 0f)
				{
					if ((UnityEngine.Object)Player != (UnityEngine.Object)null)
					{
						Quaternion to4 = Quaternion.LookRotation(Player.position - myTransform.position, base.transform.up * Time.deltaTime);
						base.transform.rotation = Quaternion.Slerp(myTransform.rotation, to4, rotspeed * Time.deltaTime);
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine. hits lets one contact count once, and that contact resets it 0.05 s
	/// later.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// Only a call that raised hits resets it, so one contact cannot clear a count that another
		// contact started.
		int hitsAtEntry = hits;
		// caindo makes a fall out of the arena count only once, even over several trigger
		// contacts before the object is destroyed 1 s later.
		if (colliderTrigger.gameObject.tag == "DeadZone" && !caindo)
		{
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			caindo = true;
			UnityEngine.Object.Destroy(base.gameObject, 1f);
		}
		// Turns the enemy to a random yaw within 50 degrees either side of a look rotation toward
		// the world origin. Further Fire contacts are ignored until rodaraocolidirTime runs out.
		if (rodaraocolidirTime == 0f && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion quaternion = Quaternion.LookRotation(-base.transform.position, colliderTrigger.transform.position);
			base.transform.rotation = Quaternion.Euler(base.transform.rotation.x, UnityEngine.Random.Range(quaternion.eulerAngles.y - 50f, quaternion.eulerAngles.y + 50f), base.transform.rotation.z);
		}
		if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			resistencia--;
			hits++;
			// Needs at least one entry in movetobackcooldown; the stun gives half of the normal
			// knockback.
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
				// This wait is inside the trigger coroutine, so hits stays raised for about 1.05
				// s, and every other hit is ignored until the reset at the end of the coroutine.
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
			// ImpulseEspecial is the only hit that ignores Berserker and escape. It cancels every
			// running attack and effect and needs movetobackcooldown to have at least two entries.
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

	public virtual void Combo()
	{
		// inattacktimer runs for the same time as the combo, and movement, arming and turning are
		// blocked until it ends.
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	/// <summary>
	/// Plays four punch effects for 0.1 s each, each shown after a 0.1 s delay. That takes 0.8 s,
	/// then 0.5 s more before atacando, the combo flag and wait are cleared. punchseffects needs at
	/// least 4 entries.
	/// </summary>
	public virtual System.Collections.IEnumerator Punchs()
	{
		combotimer = 0f;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim = default(int);
		if (control && invuneravel == 0f)
		{
			// The combo object is parented to the enemy, so it moves with it.
			GameObject gameObject = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
			gameObject.transform.parent = base.transform;
		}
		int r = 0;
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
			Debug.Log(randanim);
			r++;
		}
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}

	/// <summary>
	/// After a pause of antecipationactioncooldown and a lock of kiblastcooldown, spawns the
	/// projectile unparented at the target's pose. It then rerolls the attack type.
	/// </summary>
	public virtual System.Collections.IEnumerator Kiblast()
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
	/// Berserker starts at once, and the special object spawns after 1 s. The flag is cleared once
	/// especialcooldown has passed in total, provided that cooldown is at least 1 s.
	/// </summary>
	public virtual System.Collections.IEnumerator Especial()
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
	/// Only starts the dash phase after a 1 s delay. The FixedUpdate dash block moves the enemy,
	/// and AttackPunch later rerolls the attack type.
	/// </summary>
	public virtual System.Collections.IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	public virtual System.Collections.IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		// Clearing dashtimer at once stops the dash phase in FixedUpdate while the power punch
		// plays for 0.5 s.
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

	public virtual void MenosVida()
	{
	}

	public virtual void Main()
	{
	}
}
