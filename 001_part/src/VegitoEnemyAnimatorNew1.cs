/*
 * Drives one enemy fighter frame by frame on the physics step: it wanders toward random points,
 * turns to face the player, winds up and then starts one of four attacks chosen by randomattack,
 * and handles hits, knockback, stagger, falling and death. FixedUpdate is the state machine, and
 * nearly every behaviour is a float countdown that other code loads with a cooldown and that
 * FixedUpdate lowers by deltaTime and clamps at zero. The coroutines Combo, Kiblast, Dash,
 * Especial, Punchs and AttackPunch load these timers, and FixedUpdate then moves the body and
 * fires the follow-up when a timer crosses zero. OnTriggerEnter turns incoming colliders into
 * damage, resistance loss and knockback. A sibling EnemyAnimator receives copies of the timers and
 * the hit, combo, especial and powerPunch flags.
 */
using System;

[Serializable]
public class VegitoEnemyAnimatorNew1 : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Gate for all voluntary movement and attacks; cleared during the start delay, stagger,
	/// falling, death and the ImpulsePunch freeze.
	/// </summary>
	public bool control;
	public bool atacando;
	public int vida;
	public UnityEngine.Transform Player;
	public UnityEngine.Transform myTransform;
	public UnityEngine.Animator anim;
	/// <summary>
	/// Post-stagger invulnerability countdown; while positive it blocks the lunges, wind-ups and
	/// most trigger damage.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Current poise; when it drops below zero FixedUpdate staggers the enemy and refills it from
	/// resistenciavalue.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	public float recomporresisttimer;
	public float resistenciacooldown;
	public float speed;
	public float rotspeed;
	public float dashspeed;
	public UnityEngine.GameObject target;
	public UnityEngine.Transform targetray;
	public float raydist;
	/// <summary>
	/// Generic busy countdown loaded by each attack, blocking wander, turning and new wind-ups
	/// until it reaches zero.
	/// </summary>
	public float inattacktimer;
	public float combotimer;
	public float combocooldown;
	public UnityEngine.GameObject comboObj;
	public float dashtimer;
	public float dashcooldown;
	public UnityEngine.GameObject dashObj;
	public UnityEngine.GameObject dasheffectobj;
	public float kiblasttimer;
	public float kiblastcooldown;
	public UnityEngine.GameObject kiblastObj;
	public float especialtimer;
	public float especialcooldown;
	public UnityEngine.GameObject especialObj;
	/// <summary>
	/// Knockback countdown: while positive the enemy slides backward at movetobackforce, and when
	/// it ends the hit flags are cleared.
	/// </summary>
	public float movetoback;
	/// <summary>
	/// Index 0 is the normal knockback length and index 1 the ImpulseEspecial one, so at least two
	/// entries are needed.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Wind-up length per attack, indexed by randomattack, so it needs four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Latch set once a wind-up starts in range, so it is not restarted every step while the enemy
	/// stays in range.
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
	/// <summary>
	/// Super-armour countdown set by Especial and Dash; while positive it cancels invulnerability
	/// and most hit triggers are ignored.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	public bool destroyed;
	public UnityEngine.GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	/// <summary>
	/// 0 = combo, 1 = ki blast, 2 = dash, 3 = special; 0 and 1 engage inside distMin, 2 and 3
	/// between 15 and 20 units.
	/// </summary>
	public int randomattack;
	public UnityEngine.LayerMask layermask;
	/// <summary>
	/// A 5 degree turn about world up; eleven applications sweep a ray from 0 to 50 degrees.
	/// </summary>
	public UnityEngine.Quaternion stepAngle;
	public UnityEngine.Vector3 InitialRotaion;
	public UnityEngine.Vector3 poss;
	public UnityEngine.Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public UnityEngine.Vector3 posplayer;
	public float newdist;
	public UnityEngine.GameObject[] punchseffects;
	public UnityEngine.GameObject speedbody;
	public int inimigosmortos;
	public int hits;
	/// <summary>
	/// Set on entering the DeadZone; it turns off ground pinning and upright flattening so the body
	/// can tip over.
	/// </summary>
	public bool caindo;
	public UnityEngine.Vector3 caindoRotation;
	/// <summary>
	/// Fall direction latched once: 1 tips forward, 2 tips backward.
	/// </summary>
	public int caidoDirection;
	/// <summary>
	/// True while an ImpulsePunch freeze is pending, so overlapping trigger calls do not reset hits
	/// early.
	/// </summary>
	private bool impulseWaiting;
	
	public VegitoEnemyAnimatorNew1() {
		// The positive yaw step turns each ray toward the right of targetray's forward.
		stepAngle = UnityEngine.Quaternion.AngleAxis(5, UnityEngine.Vector3.up);
	}
	
	public virtual System.Collections.IEnumerator Start()
	{
		// Needs an object tagged Player in the scene; every later distance and facing reads this
		// transform.
		Player = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		// Start waits two seconds with control off, so the enemy stands still and all attack
		// timers stay zeroed during that time.
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
		// First wander goal is a random point up to 15 units from the player on x and z, at the
		// player's height.
		pointtomove = new UnityEngine.Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
		inimigosmortos = UnityEngine.PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new UnityEngine.WaitForSeconds(2f);
		control = true;
	}
	
	public virtual void FixedUpdate()
	{
		bool owe = true;
		// Mirrors timers into EnemyAnimator.timers slots 1 to 10, so that array needs at least 11
		// entries; slots 8 and 9 both hold movetoback.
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
		// Re-read every step so the kill count written by any enemy is current before this one
		// increments it on death.
		inimigosmortos = UnityEngine.PlayerPrefs.GetInt("InimigosMortos");
		// Without control, the attack timers and atacando are forced to zero; jumpbacktimer,
		// movetoback and slide keep running.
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
		disttopoint = UnityEngine.Vector3.Distance(myTransform.position, pointtomove);
		float forwardTilt;
		float backTilt;
		UnityEngine.Vector3 rayDirection;
		UnityEngine.RaycastHit rayHit;
		int comboHit;
		int comboRay;
		int dashHit;
		int dashRay;
		int decisionCount;
		int decision;
		UnityEngine.Quaternion scapeRotation;
		UnityEngine.Quaternion moveRotation;
		UnityEngine.Quaternion moveRotation2;
		UnityEngine.Quaternion lookRotation = default(UnityEngine.Quaternion);
		UnityEngine.Quaternion lookRotation2 = default(UnityEngine.Quaternion);
		UnityEngine.Quaternion lookRotation3 = default(UnityEngine.Quaternion);
		float groundHeight;
		UnityEngine.Vector3 groundPosition;
		int zeroZ;
		UnityEngine.Quaternion flatRotation;
		int zeroX;
		UnityEngine.Quaternion flatRotation2;
		float tiltX;
		UnityEngine.Vector3 fallAngles;
		float backTiltX;
		UnityEngine.Vector3 backFallAngles;
		int randomAngle;
		UnityEngine.Vector3 scapeAngles;
		// Pins the body to a fixed ground height unless it is falling.
		if (!caindo)
		{
			groundHeight = -1.53f;
			groundPosition = transform.position;
			groundPosition.y = groundHeight;
			transform.position = groundPosition;
		}

		zeroZ = 0;
		flatRotation = transform.rotation;
		// Clearing the quaternion's z and x parts while upright leaves only the yaw-related y and
		// w parts, keeping the body vertical.
		if (!caindo) flatRotation.z = zeroZ;
		transform.rotation = flatRotation;
		zeroX = 0;
		flatRotation2 = transform.rotation;
		if (!caindo) flatRotation2.x = zeroX;
		transform.rotation = flatRotation2;
		if (caindo)
		{
			control = false;
			// Copies quaternion components, not Euler angles, into caindoRotation; only its x is
			// used as the fall tilt target.
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if (movetoback == 0)
			{
				// Direction is chosen on the first falling step and never changes: no knockback
				// then means a forward fall.
				if (caidoDirection == 0)
				{
					caidoDirection = 1;
				}

				if (caidoDirection == 1)
				{
					forwardTilt = UnityEngine.Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, UnityEngine.Time.deltaTime * speed / 2f);
					tiltX = forwardTilt;
					fallAngles = transform.eulerAngles;
					fallAngles.x = tiltX;
					transform.eulerAngles = fallAngles;
					transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
				}
			}

			// owe is always true, so this is the same as testing destroyed.
			if (movetoback > 0 || (destroyed == owe))
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 2;
				}

				if (caidoDirection == 2)
				{
					// Pinning movetoback at 1 keeps the knockback slide below running for the
					// whole backward fall.
					movetoback = 1;
					backTilt = UnityEngine.Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, UnityEngine.Time.deltaTime * speed / 2f);
					backTiltX = backTilt;
					backFallAngles = transform.eulerAngles;
					backFallAngles.x = backTiltX;
					transform.eulerAngles = backFallAngles;
					transform.Translate(UnityEngine.Vector3.back * UnityEngine.Time.deltaTime * speed);
				}
			}
		}

		rayDirection = targetray.forward;
		rayHit = new UnityEngine.RaycastHit();
		// MenosVida is called every step while vida is zero or less, and destroyed then stays set.
		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}

		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			// A dead enemy keeps drifting backward at the knockback speed, and dist = 0 blocks all
			// range-based logic.
			transform.Translate(-UnityEngine.Vector3.forward * movetobackforce * UnityEngine.Time.deltaTime);
			dist = 0;
		}

		// When within 10 units of its wander goal, a new goal is picked up to 50 units from the
		// world origin at the player's height.
		if (!(disttopoint >= 10))
		{
			pointtomove = UnityEngine.Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}

		if (!destroyed)
		{
			// dist only refreshes when the recovery timer is exactly zero, so during a stagger it
			// keeps its last value.
			if ((Player != null) && (recomporresisttimer == 0) && !destroyed)
			{
				dist = UnityEngine.Vector3.Distance(myTransform.position, Player.position);
			}

			// Strictly below zero: with resistenciavalue 3, a single ImpulsePunch (−4) leaves −1
			// and staggers, while three KiBlastStun hits (−3) leave 0 and do not.
			if (resistencia < 0)
			{
				UnityEngine.Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}

			// Counts the stagger down and holds control off until it passes zero.
			if (!(recomporresisttimer <= 0))
			{
				recomporresisttimer -= UnityEngine.Time.deltaTime;
				control = false;
			}

			// Fires on the first step the recovery timer goes negative (exactly 0 matches neither
			// check). The enemy faces a random yaw and escape-dashes toward poss, a point 50 units
			// ahead along that new facing.
			if (!(recomporresisttimer >= 0))
			{
				randomAngle = UnityEngine.Random.Range(0, 360);
				scapeAngles = transform.eulerAngles;
				scapeAngles.y = randomAngle;
				transform.eulerAngles = scapeAngles;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
				control = true;
			}

			// Invulnerability also cancels any attack flag every step until it runs out.
			if (!(invuneravel <= 0))
			{
				atacando = false;
				invuneravel -= UnityEngine.Time.deltaTime;
			}

			if (!(invuneravel >= 0))
			{
				invuneravel = 0;
			}

			if (control)
			{
				if (!(antecipationaction <= 0))
				{
					antecipationaction -= UnityEngine.Time.deltaTime;
				}

				if (!(antecipationaction >= 0))
				{
					antecipationaction = 0;
				}

				if (!(inattacktimer <= 0))
				{
					inattacktimer -= UnityEngine.Time.deltaTime;
				}

				if (!(inattacktimer >= 0))
				{
					inattacktimer = 0;
				}

				// Combo lunge: while combotimer runs, the enemy moves forward and sweeps short
				// rays looking for a target.
				if ((invuneravel == 0) && !(combotimer <= 0))
				{
					combotimer -= UnityEngine.Time.deltaTime;
					comboHit = default(int);
					if (Player != null)
					{
						posplayer = Player.position;
					}

					newdist = UnityEngine.Vector3.Distance(transform.position, posplayer);
					// comboHit was just reset to 0, so the forward step always happens.
					if (comboHit == 0)
					{
						transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
					}

					// Eleven rays of length 1 swept through 0 to 50 degrees; the first hit starts
					// Punchs, whose first line zeroes combotimer at once, ending the lunge.
					for (comboRay = 0; comboRay < 11; comboRay++)
					{
						UnityEngine.Debug.DrawRay(targetray.position, rayDirection * 1, UnityEngine.Color.yellow);
						if (comboHit == 0)
						{
							if (UnityEngine.Physics.Raycast(targetray.position, rayDirection, out rayHit, 1, layermask))
							{
								StartCoroutine(Punchs());
								comboHit = 1;
							}

							rayDirection = stepAngle * rayDirection;
						}
					}

					// A miss while within 2 units of the player forces the timer to −0.1, so the
					// finish branch below fires in this same step.
					if ((comboHit == 0) && !(newdist >= 2))
					{
						combotimer = -0.1f;
						comboHit = 1;
					}
				}

				// Whether the timer ran out or was forced negative, the combo ends by playing
				// Punchs.
				if (!(combotimer >= 0))
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}

				if (!(kiblasttimer <= 0))
				{
					kiblasttimer -= UnityEngine.Time.deltaTime;
				}

				if (!(kiblasttimer >= 0))
				{
					atacando = false;
					kiblasttimer = 0;
				}

				// Dash lunge: the same sweep as the combo, at dashspeed with rays of length
				// raydist, and a hit starts AttackPunch.
				if ((invuneravel == 0) && !(dashtimer <= 0))
				{
					dasheffectobj.active = true;
					dashtimer -= UnityEngine.Time.deltaTime;
					transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * dashspeed);
					dashHit = default(int);
					if (Player != null)
					{
						posplayer = Player.position;
					}

					newdist = UnityEngine.Vector3.Distance(transform.position, posplayer);
					for (dashRay = 0; dashRay < 11; dashRay++)
					{
						UnityEngine.Debug.DrawRay(targetray.position, rayDirection * raydist, UnityEngine.Color.green);
						if (dashHit == 0)
						{
							if (UnityEngine.Physics.Raycast(targetray.position, rayDirection, out rayHit, raydist, layermask))
							{
								StartCoroutine(AttackPunch());
								dashHit = 1;
							}
						}

						// Unlike the combo sweep, the ray keeps turning after a hit; that has no
						// effect because dashHit blocks further raycasts.
						rayDirection = stepAngle * rayDirection;
					}

					if ((dashHit == 0) && !(newdist >= 2))
					{
						dashtimer = -0.1f;
						dashHit = 1;
					}
				}

				// Dash ended by timeout or by a close miss: hide the trail and strike with
				// AttackPunch anyway.
				if (!(dashtimer >= 0))
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}

				if (!(especialtimer <= 0))
				{
					especialtimer -= UnityEngine.Time.deltaTime;
				}

				if (!(especialtimer >= 0))
				{
					atacando = false;
					especialtimer = 0;
				}

				if (!(rodaraocolidirTime <= 0))
				{
					rodaraocolidirTime -= UnityEngine.Time.deltaTime;
				}

				if (!(rodaraocolidirTime >= 0))
				{
					rodaraocolidirTime = 0;
				}

				// While Berserker runs, invulnerability is wiped every step, so a stagger does not
				// protect the enemy.
				if (!(Berserker <= 0))
				{
					invuneravel = 0;
					Berserker -= UnityEngine.Time.deltaTime;
				}

				if (!(Berserker >= 0))
				{
					Berserker = 0;
				}

				// Escape dash only runs when no other action timer is active; it moves at
				// dashspeed while slowly turning toward poss.
				if (!(scapetimer <= 0) && (combotimer == 0) && (dashtimer == 0) && (especialtimer == 0) && (jumpbacktimer == 0) && (kiblasttimer == 0))
				{
					dasheffectobj.active = true;
					transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * dashspeed);
					scapeRotation = UnityEngine.Quaternion.LookRotation(poss - myTransform.position, transform.up * UnityEngine.Time.deltaTime);
					transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, scapeRotation, UnityEngine.Time.deltaTime);
					scapetimer -= UnityEngine.Time.deltaTime;
				}

				if (!(scapetimer >= 0))
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}

				// Leaving the square from −25 to 25 on x or z cancels a jump back, so it cannot
				// carry the enemy further out.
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

				// Jump back retreats at walking speed, facing unchanged.
				if (!(jumpbacktimer <= 0))
				{
					jumpbacktimer -= UnityEngine.Time.deltaTime;
					transform.Translate(-UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
				}

				if (!(jumpbacktimer >= 0))
				{
					jumpbacktimer = 0;
				}

				if (!(slide <= 0))
				{
					// Forward speed is 5 × slide, so it slows as slide runs down; slide 1 starts
					// at 5 units per second.
					if ((combotimer == 0) || (dashtimer == 0))
					{
						transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * slide * 5);
						slide -= UnityEngine.Time.deltaTime;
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
				// The wind-up is only cleared here while not attacking; while attacking, its
				// negative value is what releases the attack further down.
				if (!(atacipationactiontime > 0) && (wait > 0))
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
				movetoback -= UnityEngine.Time.deltaTime;
				transform.Translate(-UnityEngine.Vector3.forward * movetobackforce * UnityEngine.Time.deltaTime);
			}

			// Knockback over: clear the EnemyAnimator hit flags set by OnTriggerEnter.
			if (!(movetoback >= 0))
			{
				movetoback = 0;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
			}

			// Wander toward pointtomove, only when idle and farther than distMin from the player.
			if (control && (antecipationaction == 0))
			{
				if (((randomattack == 0) || (randomattack == 1)))
				{
					if (!atacando && (invuneravel == 0) && (inattacktimer == 0) && !(dist <= distMin) && (scapetimer == 0) && (slide == 0))
					{
						transform.Translate(UnityEngine.Vector3.forward * speed * UnityEngine.Time.deltaTime);
						moveRotation = UnityEngine.Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * UnityEngine.Time.deltaTime);
						transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, moveRotation, rot * UnityEngine.Time.deltaTime);
					}
				}

				if (((randomattack == 2) || (randomattack == 3)))
				{
					// Ranged types that find the player inside distMin pick at random among an
					// escape dash, a jump back or a combo.
					if (!atacando && (invuneravel == 0) && (inattacktimer == 0) && !(dist >= distMin) && (scapetimer == 0) && (jumpbacktimer == 0) && (slide == 0) && (combotimer == 0) && (dashtimer == 0) && (especialtimer == 0) && (kiblasttimer == 0))
					{
						// Reset to zero every time, so a new choice is made on each step these
						// conditions hold; the chosen action's timer or atacando then blocks them.
						decisionCount = default(int);
						if (decisionCount == 0)
						{
							decision = UnityEngine.Random.Range(0, 3);
							UnityEngine.Debug.Log(decision);
							if (decision == 0)
							{
								scapetimer = scapecooldown;
							}

							if (decision == 1)
							{
								jumpbacktimer = jumpbackcooldown;
							}

							if (decision == 2)
							{
								atacando = true;
								Combo();
							}

							decisionCount++;
							UnityEngine.Debug.Log(decisionCount);
						}
					}

					if (!atacando && (invuneravel == 0) && (inattacktimer == 0) && !(dist <= distMin) && (scapetimer == 0) && (jumpbacktimer == 0) && (slide == 0))
					{
						transform.Translate(UnityEngine.Vector3.forward * speed * UnityEngine.Time.deltaTime);
						moveRotation2 = UnityEngine.Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * UnityEngine.Time.deltaTime);
						transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, moveRotation2, rot * UnityEngine.Time.deltaTime);
					}
				}
			}

			// Wind-up: entering the attack range loads atacipationactiontime once per approach and
			// sets atacando.
			if (control && (antecipationaction == 0))
			{
				if ((invuneravel == 0) && (scapetimer == 0))
				{
					if (atacipationactiontime == 0)
					{
						if (((randomattack == 0) || (randomattack == 1)))
						{
							if (!(dist >= distMin))
							{
								UnityEngine.Debug.Log("area1");
								if (inattacktimer == 0)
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

					if (atacipationactiontime == 0)
					{
						if (((randomattack == 2) || (randomattack == 3)))
						{
							// Ranged attacks wind up only when dist is strictly between 15 and 20.
							if (!(dist <= 15) && !(dist >= 20))
							{
								UnityEngine.Debug.Log("area1");
								if (inattacktimer == 0)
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

					// Release happens once the countdown below has pushed the wind-up just under
					// zero; for a 0.5 s wind-up that is the first check after about 0.5 s of
					// steps.
					if (atacando && !(atacipationactiontime >= 0))
					{
						// Each release needs every other action timer at zero, so at most one
						// attack starts per release.
						if ((randomattack == 0) && (kiblasttimer == 0) && (dashtimer == 0) && (especialtimer == 0) && (jumpbacktimer == 0) && (scapetimer == 0) && (combotimer == 0))
						{
							Combo();
						}

						if ((randomattack == 1) && (combotimer == 0) && (dashtimer == 0) && (especialtimer == 0) && (jumpbacktimer == 0) && (scapetimer == 0) && (kiblasttimer == 0))
						{
							StartCoroutine(Kiblast());
						}

						if ((randomattack == 2) && (combotimer == 0) && (kiblasttimer == 0) && (especialtimer == 0) && (jumpbacktimer == 0) && (scapetimer == 0) && (dashtimer == 0))
						{
							StartCoroutine(Dash());
						}

						if ((randomattack == 3) && (combotimer == 0) && (kiblasttimer == 0) && (dashtimer == 0) && (jumpbacktimer == 0) && (scapetimer == 0) && (especialtimer == 0))
						{
							StartCoroutine(Especial());
						}

						atacipationactiontime = 0;
					}
				}

				// Counts the wind-up down even while invulnerable or escaping, as long as control
				// holds and no anticipation delay remains.
				if (!(atacipationactiontime <= 0))
				{
					atacipationactiontime -= UnityEngine.Time.deltaTime;
				}
			}

			// Turns toward the player while in the type's engagement range and not busy; lunges
			// keep their heading.
			if (control)
			{
				if (((randomattack == 0) || (randomattack == 1)))
				{
					if ((invuneravel == 0) && (rodaraocolidirTime == 0) && (inattacktimer == 0) && (scapetimer == 0) && (dashtimer == 0) && (combotimer == 0) && !(dist >= distMax))
					{
						if (Player != null)
						{
							lookRotation = UnityEngine.Quaternion.LookRotation(Player.position - myTransform.position, transform.up * UnityEngine.Time.deltaTime);
						}

						transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, lookRotation, rotspeed * UnityEngine.Time.deltaTime);
					}
				}

				if (((randomattack == 2) || (randomattack == 3)))
				{
					if ((invuneravel == 0) && (rodaraocolidirTime == 0) && (inattacktimer == 0) && (scapetimer == 0) && (dashtimer == 0) && (combotimer == 0) && !(dist >= 20))
					{
						if (Player != null)
						{
							lookRotation2 = UnityEngine.Quaternion.LookRotation(Player.position - myTransform.position, transform.up * UnityEngine.Time.deltaTime);
						}

						transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, lookRotation2, rotspeed * UnityEngine.Time.deltaTime);
					}
				}

				// Also turns toward the player whenever wind-up time remains but atacando is
				// false, whatever the attack type.
				if (!atacando && (invuneravel == 0) && (rodaraocolidirTime == 0) && (inattacktimer == 0) && !(atacipationactiontime <= 0))
				{
					if (Player != null)
					{
						lookRotation3 = UnityEngine.Quaternion.LookRotation(Player.position - myTransform.position, transform.up * UnityEngine.Time.deltaTime);
					}

					transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, lookRotation3, rotspeed * UnityEngine.Time.deltaTime);
				}
			}
		}
	}
	
	/// <summary>
	/// Run as a coroutine so a hit can pause; hits acts as a short guard so one contact counts
	/// once, and it is reset 0.05 s later.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider colliderTrigger)
	{
		// Entering the DeadZone counts a kill in PlayerPrefs, starts the fall and destroys the
		// object one second later.
		if ((colliderTrigger.gameObject.tag == "DeadZone") && (!caindo))
		{
			hits++;
			inimigosmortos++;
			UnityEngine.PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			caindo = true;
			UnityEngine.Object.Destroy(gameObject, 1f);
		}

		if ((rodaraocolidirTime == 0) && (colliderTrigger.tag == "Fire"))
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			// New yaw is random within 50 degrees either side of a facing derived from the
			// direction back toward the world origin; rodaraocolidirTime stops repeats.
			UnityEngine.Quaternion hitrot = UnityEngine.Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = UnityEngine.Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}

		// Stun ki blast costs one resistance and half the normal knockback, but no vida.
		if ((Berserker == 0) && (scapetimer == 0) && (hits == 0) && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			resistencia--;
			hits++;
			movetoback = movetobackcooldown[0] / 2;
		}

		if (invuneravel == 0)
		{
			// ImpulsePunch freezes the enemy for one second before applying −4 resistance and full
			// knockback.
			if ((Berserker == 0) && (scapetimer == 0) && (hits == 0) && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				control = false;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hit1 = true;
				// Holding this flag keeps other trigger calls from resetting hits during the
				// freeze.
				impulseWaiting = true;
				yield return new UnityEngine.WaitForSeconds(1f);
				impulseWaiting = false;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}

			if ((Berserker == 0) && (scapetimer == 0) && (hits == 0) && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				resistencia--;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}

			// The special hit ignores Berserker and escape, cancels every action and super-armour,
			// and uses the longer knockback.
			if ((hits == 0) && colliderTrigger.gameObject.name == "ImpulseEspecial")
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

		// After the short delay the guard is cleared, unless an ImpulsePunch freeze is still
		// pending.
		yield return new UnityEngine.WaitForSeconds(0.05f);
		if (!impulseWaiting)
		{
			hits = 0;
		}
	}
	
	/// <summary>
	/// Loading combotimer starts the lunge in FixedUpdate; inattacktimer blocks turning and wander
	/// for the same time.
	/// </summary>
	public virtual void Combo()
	{
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	
	/// <summary>
	/// Punch flurry: four effects, each shown after 0.1 s and hidden 0.1 s later (0.8 s), then 0.5
	/// s of recovery before atacando clears.
	/// </summary>
	public virtual System.Collections.IEnumerator Punchs()
	{
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;
		
		int r;
		int randanim;
		randanim = default(int);
		if (control && (invuneravel == 0))
		{
			// The hitbox is spawned only if the enemy can still act, and parented so it follows
			// the body.
			UnityEngine.GameObject combo = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}

		r = 0;
		// punchseffects must hold at least four objects; speedbody stays hidden during the flurry.
		while (r < 4)
		{
			speedbody.active = false;
			if (r == 0)
			{
				yield return new UnityEngine.WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}

			if (r == 1)
			{
				yield return new UnityEngine.WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}

			if (r == 2)
			{
				yield return new UnityEngine.WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}

			if (r == 3)
			{
				yield return new UnityEngine.WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}

			yield return new UnityEngine.WaitForSeconds(0.1f);
			punchseffects[r].active = false;
			UnityEngine.Debug.Log(randanim);
			r++;
		}

		speedbody.active = true;
		// Picks the next attack type now, before the recovery wait ends.
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new UnityEngine.WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}
	
	/// <summary>
	/// The projectile fires after kiblastcooldown seconds; atacando is cleared in FixedUpdate when
	/// kiblasttimer crosses zero.
	/// </summary>
	public virtual System.Collections.IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new UnityEngine.WaitForSeconds(kiblastcooldown);
		if (control && (invuneravel == 0))
		{
			UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}

		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}
	
	/// <summary>
	/// With especialcooldown 3, the effect spawns at 1 s and the move ends at 3 s; Berserker armour
	/// covers it meanwhile.
	/// </summary>
	public virtual System.Collections.IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new UnityEngine.WaitForSeconds(1f);
		if (control && (invuneravel == 0))
		{
			UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
		}

		yield return new UnityEngine.WaitForSeconds(especialcooldown - 1);
		randomattack = UnityEngine.Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}
	
	/// <summary>
	/// After a one-second delay, starts the dash lunge by loading dashtimer; FixedUpdate does the
	/// movement and the sweep.
	/// </summary>
	public virtual System.Collections.IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		yield return new UnityEngine.WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	/// <summary>
	/// Ends the dash at once, spawns the strike, and after 0.5 s resets every attack latch and
	/// picks a new attack type.
	/// </summary>
	public virtual System.Collections.IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if (control && (invuneravel == 0))
		{
			UnityEngine.Object.Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}

		yield return new UnityEngine.WaitForSeconds(0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}
	
	/// <summary>
	/// Called every step while vida is zero or below; its body is empty, so it has no effect here.
	/// </summary>
	public virtual void MenosVida()
	{
	}
}
