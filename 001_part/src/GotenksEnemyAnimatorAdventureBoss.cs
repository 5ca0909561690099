/*
 * Runs a boss enemy's behaviour on each physics step. The body is held at a fixed ground height
 * and kept from tilting. A set of countdown timers (combo, dash, ki blast, special, escape, jump
 * back, knockback, recovery, invulnerability) is run down, and the body is moved or turned by
 * whichever one is running. randomattack picks the next attack: kinds 0 and 1 close in to distMin
 * for a combo or ki blast, and kinds 2 and 3 work from 15 to 20 units for a dash or special.
 * Combo, Kiblast, Especial and Dash set timers that FixedUpdate then runs, and trigger hits lower
 * vida and resistencia and start knockback.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GotenksEnemyAnimatorAdventureBoss : MonoBehaviour
{
	/// <summary>
	/// When false, FixedUpdate skips every AI step. It is forced true each step once
	/// InicialAnimAdventureMode reports inactive, and set false while falling, destroyed or
	/// recovering.
	/// </summary>
	public bool control = false;
	/// <summary>
	/// True while an attack is armed or running. It blocks walking and the close-range action pick,
	/// and it is cleared when a timer ends or control is lost.
	/// </summary>
	public bool atacando = false;
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Seconds of invulnerability left, set to invunecooldown when resistencia breaks. While above
	/// zero, the combo and dash cannot advance. Berserker zeroes it each step.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Counter lowered by hits: by 1 for KiBlastStun and ImpulseKiblast, and by 4 for ImpulsePunch
	/// and ImpulseEspecial. Once below zero it is refilled from resistenciavalue and recovery
	/// starts.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Recovery seconds left. While positive, control is off and dist is not refreshed. Going below
	/// zero triggers the escape.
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
	/// Knockback seconds left. While positive, the boss is pushed backward at movetobackforce. When
	/// it ends, the hit flags on EnemyAnimatorAdventure are cleared.
	/// </summary>
	public float movetoback;
	/// <summary>
	/// Index 0 is the knockback length for ImpulsePunch and ImpulseKiblast, and half of it for
	/// KiBlastStun. Index 1 is used for ImpulseEspecial.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Indexed by randomattack, so it needs at least four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// 0 lets a new wind-up be armed, and 1 while one is armed. The attack coroutines and the
	/// release checks reset it to 0.
	/// </summary>
	public int wait;
	public float waitreturn;
	/// <summary>
	/// Lockout seconds. While above zero, no walking and no attack selection happen.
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
	/// While running, invulnerability is forced to zero each step, and the KiBlastStun,
	/// ImpulsePunch and ImpulseKiblast hits are ignored.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	public bool destroyed = false;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	/// <summary>
	/// Chosen with integer Random.Range(0, 4), so it is 0 to 3. 0 is combo, 1 is ki blast, 2 is
	/// dash and 3 is special.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Each probe ray is turned 5 degrees about Y from the previous one, so 11 rays span 50 degrees
	/// to one side of targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public Vector3 InitialRotaion;
	public Vector3 poss;
	public bool moveinfixedarea = false;
	public Vector3 initialPosition;
	public float areasize;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;
	public GameObject[] punchseffects;
	public GameObject speedbody;
	public int inimigosmortos;
	public int hits;
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	public int callrockcrush = 0;
	/// <summary>
	/// Falling state. It disables the ground clamp and the tilt lock, and it holds control off.
	/// </summary>
	public bool caindo = false;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 until a fall starts. It then latches to 1 (forward fall) or 2 (backward fall), so the fall
	/// direction cannot switch mid-fall.
	/// </summary>
	public int caidoDirection = 0;
	public GameObject esfera;
	/// <summary>
	/// Counts MenosVida calls, so the sphere is spawned only on the first call.
	/// </summary>
	public int call;


	/// <summary>
	/// Throws if no object is tagged Player, because the lookup's result is dereferenced at once.
	/// It also randomises the starting yaw and fills resistencia.
	/// </summary>
	public virtual void Start()
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
		initialPosition = transform.position;
		// First wander point, within 15 units of the spawn on X and Z and at the player's height.
		// For example, a spawn at (0, y, 0) gives X and Z in [-15, 15].
		pointtomove = new Vector3(UnityEngine.Random.Range(initialPosition.x - 15, initialPosition.x + 15), Player.position.y, UnityEngine.Random.Range(initialPosition.z - 15, initialPosition.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
	}

	public virtual void FixedUpdate()
	{
		// Control comes on once the intro component's active flag is false.
		if (!(((InicialAnimAdventureMode)GetComponent(typeof(InicialAnimAdventureMode)))).active)
			control = true;

		// The timers are copied into EnemyAnimatorAdventure.timers at indexes 1 to 10. Index 7
		// holds dist, and both 8 and 9 hold movetoback.
		if (control == true)
		{
			((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).timers[(1)] = combotimer;
			((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).timers[(2)] = dashtimer;
			((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).timers[(3)] = kiblasttimer;
			((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).timers[(4)] = especialtimer;
			((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).timers[(5)] = scapetimer;
			((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).timers[(6)] = recomporresisttimer;
			((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).timers[(7)] = dist;
			((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).timers[(8)] = movetoback;
			((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).timers[(9)] = movetoback;
			((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).timers[(10)] = jumpbacktimer;
		}
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// Without control (intro, stagger, fall, defeat) the attack and escape timers are zeroed
		// and the attacking flag is released; jumpbacktimer and movetoback are left as they are.
		if (control == false || caindo || destroyed || recomporresisttimer > 0)
		{
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}

		myTransform = transform;
		// Used below to pick a new wander point once the boss is within 10 units of the current
		// one.
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		if (!(caindo))
		{
			// Snaps the body to a fixed height each step unless falling.
			float groundHeight = -1.53f;
			Vector3 groundedPosition = transform.position;
			groundedPosition.y = groundHeight;
			transform.position = groundedPosition;
		}
		// Except while falling, setting the quaternion's x and z to zero leaves only rotation about
		// the Y axis, so the boss does not tilt.
		int noTiltZ = 0;
		Quaternion rotationZ = transform.rotation;
		float appliedZ;
		if (!caindo) rotationZ.z = appliedZ = noTiltZ;
		Quaternion newRotationZ;
		transform.rotation = newRotationZ = rotationZ;
		int noTiltX = 0;
		Quaternion rotationX = transform.rotation;
		float appliedX;
		if (!caindo) rotationX.x = appliedX = noTiltX;
		Quaternion newRotationX;
		transform.rotation = newRotationX = rotationX;
		// A fall runs forward toward caindoRotation.x when no knockback is active. When knockback
		// is active or the boss is destroyed, it runs backward and pins movetoback at 1, so the
		// knockback countdown never finishes during a backward fall.
		if (caindo == true)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if (movetoback == 0)
			{
				if (caidoDirection == 0)
					caidoDirection = 1;
				if (caidoDirection == 1)
				{
					// Eases the pitch toward the target by speed/2 times deltaTime per step while
					// moving forward.
					float fallAngle = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					float fallTargetX = fallAngle;
					Vector3 fallEuler = transform.eulerAngles;
					float fallAppliedX;
					fallEuler.x = fallAppliedX = fallTargetX;
					Vector3 newFallEuler;
					transform.eulerAngles = newFallEuler = fallEuler;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}

			if (movetoback > 0 || destroyed == true)
			{
				if (caidoDirection == 0)
					caidoDirection = 2;
				if (caidoDirection == 2)
				{
					movetoback = 1;
					// LerpAngle is used here so the pitch takes the short way across the 0/360
					// wrap while the body moves backward.
					float backFallAngle = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					float backFallTargetX = backFallAngle;
					Vector3 backFallEuler = transform.eulerAngles;
					float backFallAppliedX;
					backFallEuler.x = backFallAppliedX = backFallTargetX;
					Vector3 newBackFallEuler;
					transform.eulerAngles = newBackFallEuler = backFallEuler;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}

		var direction = targetray.forward;
		var hit = new RaycastHit();
		// Once vida reaches zero, MenosVida runs every step from here on. Its call counter keeps
		// the sphere spawn to one.
		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}

		if (destroyed == true)
		{
			control = false;
			destroyedObj.active = true;
			// A defeated boss drifts backward, and dist is zeroed so the range checks below see it
			// as close.
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}

		// In a fixed area, a new wander target is drawn within areasize of the spawn once the boss
		// is within 10 units of the current one. Y is flattened to the player's height. Otherwise
		// the Start point is kept.
		if (moveinfixedarea == true && !(disttopoint >= 10))
		{
			pointtomove = initialPosition + UnityEngine.Random.insideUnitSphere * areasize;
			pointtomove.y = Player.position.y;
		}

		if (destroyed == false)
		{
			// dist is frozen at its last value during recovery.
			if (Player != null && recomporresisttimer == 0 && destroyed == false)
				dist = Vector3.Distance(myTransform.position, Player.position);
			// For example, with resistenciavalue 5, one ImpulsePunch leaves 1 and a second leaves
			// -3. That starts recovery, refills to 5 and grants invunecooldown seconds of
			// invulnerability.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = (resistenciacooldown);
				resistencia = (resistenciavalue);
				invuneravel = (invunecooldown);
			}

			if (!((recomporresisttimer <= 0)))
			{
				recomporresisttimer = recomporresisttimer - Time.deltaTime;
				control = false;
			}

			// The recovery timer is counted past zero before this runs, so a negative value marks
			// its end. The boss then takes a random heading, escapes toward poss and regains
			// control. poss is 50 units from the boss along that heading.
			if (!((recomporresisttimer >= 0)))
			{
				int randomYaw = UnityEngine.Random.Range(0, 360);
				Vector3 escapeEuler = transform.eulerAngles;
				float appliedYaw;
				escapeEuler.y = appliedYaw = randomYaw;
				Vector3 newEscapeEuler;
				transform.eulerAngles = newEscapeEuler = escapeEuler;
				scapetimer = (scapecooldown);
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
				control = true;
			}

			if (!((invuneravel <= 0)))
			{
				atacando = false;
				invuneravel = invuneravel - Time.deltaTime;
			}

			if (!((invuneravel >= 0)))
				invuneravel = 0;

			// All attack, escape and movement timers below only count while control is on.
			if (control == true)
			{
				if (!((antecipationaction <= 0)))
					antecipationaction = antecipationaction - Time.deltaTime;
				if (!((antecipationaction >= 0)))
					antecipationaction = 0;
				if (!((inattacktimer <= 0)))
					inattacktimer = inattacktimer - Time.deltaTime;
				if (!((inattacktimer >= 0)))
					inattacktimer = 0;
				// Combo chase: the boss steps forward and sweeps up to 11 one-unit rays. The first
				// ray that hits starts Punchs and stops the sweep.
				if (((invuneravel == 0)) && !((combotimer <= 0)))
				{
					combotimer = combotimer - Time.deltaTime;
					int q = 0;
					if (Player != null)
						posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					if (q == 0)
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, direction * 1, Color.yellow);

						if (q == 0)
						{
							if (Physics.Raycast(targetray.position, direction, out hit, 1, layermask))
							{
								StartCoroutine(Punchs());
								q = 1;
							}

							direction = stepAngle * direction;
						}
					}

					// With no ray hit but the player within 2 units, the timer is set just below
					// zero so the check below fires Punchs.
					if (q == 0 && !(newdist >= 2))
					{
						combotimer = -0.1f;
						q = 1;
					}
				}

				// Fires when the combo timer runs past zero or was forced to -0.1. It then resets
				// the timer to 0 so this fires once.
				if (!((combotimer >= 0)))
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}

				if (!((kiblasttimer <= 0)))
					kiblasttimer = kiblasttimer - Time.deltaTime;
				if (!((kiblasttimer >= 0)))
				{
					atacando = false;
					kiblasttimer = 0;
				}

				// The dash works like the combo chase, but at dashspeed with rays of raydist, and
				// it ends in AttackPunch.
				if (((invuneravel == 0)) && !((dashtimer <= 0)))
				{
					dasheffectobj.active = true;
					dashtimer = dashtimer - Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					int w = 0;
					if (Player != null)
						posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, direction * raydist, Color.green);
						if (w == 0)
						if (Physics.Raycast(targetray.position, direction, out hit, raydist, layermask))
						{
							StartCoroutine(AttackPunch());
							w = 1;
						}

						direction = stepAngle * direction;
					}

					if (w == 0 && !(newdist >= 2))
					{
						dashtimer = -0.1f;
						w = 1;
					}
				}

				if (!((dashtimer >= 0)))
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}

				if (!((especialtimer <= 0)))
					especialtimer = especialtimer - Time.deltaTime;
				if (!((especialtimer >= 0)))
				{
					atacando = false;
					especialtimer = 0;
				}

				// Cooldown after touching a Fire trigger. While it runs, the boss does not turn
				// toward the player.
				if (!((rodaraocolidirTime <= 0)))
					rodaraocolidirTime = rodaraocolidirTime - Time.deltaTime;
				if (!((rodaraocolidirTime >= 0)))
					rodaraocolidirTime = 0;
				if (!((Berserker <= 0)))
				{
					invuneravel = 0;
					Berserker = Berserker - Time.deltaTime;
				}

				if (!((Berserker >= 0)))
					Berserker = 0;
				// The escape only moves while every attack timer is idle. It dashes forward while
				// turning toward poss, set when recovery ended.
				if (((!((scapetimer <= 0)) && combotimer == 0) && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0))
				{
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion hitrot = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, hitrot, Time.deltaTime);
					scapetimer = scapetimer - Time.deltaTime;
				}

				if (!((scapetimer >= 0)))
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}

				// Outside the ±25 square on X or Z, the jump back is cancelled so backing up
				// cannot carry the boss further out.
				if (!((transform.position.x <= 25)))
					jumpbacktimer = 0;
				if (!((transform.position.z <= 25)))
					jumpbacktimer = 0;
				if (!((transform.position.x >= -25)))
					jumpbacktimer = 0;
				if (!((transform.position.z >= -25)))
					jumpbacktimer = 0;
				if (!((jumpbacktimer <= 0)))
				{
					jumpbacktimer = jumpbacktimer - Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}

				if (!((jumpbacktimer >= 0)))
					jumpbacktimer = 0;
				// The slide speed is 5 times the seconds left, so it slows as it runs out. For
				// example, 1 s left moves 5 units per second. The condition only fails if both the
				// combo and dash are running.
				if (!((slide <= 0)))
					if (combotimer == 0 || dashtimer == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
						slide = slide - Time.deltaTime;
					}
				if (!((slide >= 0)))
				{
					slide = 0;
					atacando = false;
				}
			}

			// With no attack active and no wind-up pending, the armed flag is released.
			if (!(atacando))
			{
				if (!((atacipationactiontime > 0)) && wait > 0)
				{
					atacipationactiontime = 0;
					wait = 0;
				}

				if (!((atacipationactiontime > 0)))
					atacipationactiontime = 0;
			}

			if (!((movetoback <= 0)))
			{
				movetoback = movetoback - Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}

			// When the knockback ends, the hit flags are cleared and the rock impact is re-armed.
			if (!((movetoback >= 0)))
			{
				movetoback = 0;
				((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).hit = false;
				((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).hit1 = false;
				((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).hitImpact = false;
				callrockcrush = 0;
			}

			// The rock impact spawns once per knockback, while invulnerable and in the last 0.1 s
			// of knockback, parented to the boss.
			if (callrockcrush == 0 && !(invuneravel <= 0) && !(movetoback <= 0) && !(movetoback >= 0.1f))
			{
				callrockcrush++;
				GameObject CrushRockImpact3 = UnityEngine.Object.Instantiate(RockCrushHitImpact, transform.position, transform.rotation) as GameObject;
				CrushRockImpact3.transform.parent = transform;
			}

			// Movement depends on randomattack and only happens with no lockout. Melee kinds walk
			// toward pointtomove while farther than distMin.
			if (control == true && antecipationaction == 0)
			{
				if ((randomattack == 0 || randomattack == 1))
					if (!(atacando) && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion charptslook = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, charptslook, this.rot * Time.deltaTime);
					}

				if ((randomattack == 2 || randomattack == 3))
				{
					int pep = 0;
					// Ranged kinds caught within distMin pick at random among escape, jump back
					// and combo. Each choice sets a 2 s lockout.
					if (!(atacando) && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && pep == 0)
					{
						int curtrogang1 = UnityEngine.Random.Range(0, 3);
						Debug.Log(curtrogang1);
						if (curtrogang1 == 0)
						{
							scapetimer = scapecooldown;
							antecipationaction = 2;
						}

						if (curtrogang1 == 1)
						{
							jumpbacktimer = jumpbackcooldown;
							antecipationaction = 2;
						}

						if (curtrogang1 == 2)
						{
							antecipationaction = 2;
							atacando = true;
							Combo();
						}

						pep = pep + 1;
						Debug.Log(pep);
					}

					// Ranged kinds beyond distMin keep wandering toward pointtomove.
					if (!(atacando) && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion hitrot2 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, hitrot2, this.rot * Time.deltaTime);
					}
				}
			}

			// Arms a wind-up. Melee kinds arm within distMin, and ranged kinds arm between 15 and
			// 20 units. The duration comes from atacipationactioncooldown[randomattack], and
			// leaving the range disarms it.
			if (control == true && antecipationaction == 0)
			{
				if (invuneravel == 0 && scapetimer == 0)
				{
					if (atacipationactiontime == 0)
					if ((randomattack == 0 || randomattack == 1))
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

					if (atacipationactiontime == 0)
					if ((randomattack == 2 || randomattack == 3))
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

					// The decrement below only runs while the wind-up is positive, so the last
					// step carries it slightly below zero. The next step then fires the chosen
					// attack, as long as no other attack timer is running.
					if (atacando && !(atacipationactiontime >= 0) && inattacktimer == 0)
					{
						if (randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
							Combo();
						if (randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
							StartCoroutine(Kiblast());
						if (randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
							StartCoroutine(Dash());
						if (randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
							StartCoroutine(Especial());
						// Reset to 0 whether or not an attack fired, so a blocked attack is
						// re-armed on a later step.
						atacipationactiontime = 0;
					}
				}

				if (!((atacipationactiontime <= 0)))
					atacipationactiontime = atacipationactiontime - Time.deltaTime;
			}

			// Turns toward the player. Melee kinds turn within distMax and ranged kinds within 20
			// units, and any kind turns while a wind-up is counting down.
			if (control == true)
			{
				if ((randomattack == 0 || randomattack == 1))
					if (((((invuneravel == 0) && rodaraocolidirTime == 0) && inattacktimer == 0) && scapetimer == 0) && dashtimer == 0 && combotimer == 0 && !(dist >= distMax))
					{
						Quaternion goe = default(Quaternion);
						if (Player != null)
							goe = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, goe, rotspeed * Time.deltaTime);
					}

				if ((randomattack == 2 || randomattack == 3))
					if (((((invuneravel == 0) && rodaraocolidirTime == 0) && inattacktimer == 0) && scapetimer == 0) && dashtimer == 0 && combotimer == 0 && !(dist >= 20))
					{
						Quaternion hitrot3 = default(Quaternion);
						if (Player != null)
							hitrot3 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, hitrot3, rotspeed * Time.deltaTime);
					}

				if (!(atacando) && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && !(atacipationactiontime <= 0))
				{
					Quaternion hitrot4 = default(Quaternion);
					if (Player != null)
						hitrot4 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, hitrot4, rotspeed * Time.deltaTime);
				}
			}
		}
	}

	/// <summary>
	/// A trigger contact. The hits counter, reset after 0.05 s, lets only one damaging hit count
	/// per contact window.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			// The yaw is taken from a look toward the world origin, then randomised within 50
			// degrees either side.
			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}

		if (Berserker == 0 && scapetimer == 0 && hits == 0)
		{
			// The stun applies even while invulnerable. It costs 1 resistencia and a half-length
			// knockback.
			if (colliderTrigger.gameObject.name == "KiBlastStun")
			{
				resistencia = resistencia - 1;
				hits = (hits + 1);
				movetoback = (movetobackcooldown[0] / 2);
			}
		}

		if (invuneravel == 0)
		{
			if (Berserker == 0 && scapetimer == 0 && hits == 0)
			{
				if (colliderTrigger.gameObject.name == "ImpulsePunch")
				{
					control = false;
					vida = vida - 1;
					hits = (hits + 1);
					((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).hit1 = true;
					control = true;
					resistencia = resistencia - 4;
					movetoback = movetobackcooldown[0];
					GameObject slidesmoke = UnityEngine.Object.Instantiate(groundSmokeSlide, transform.position, transform.rotation) as GameObject;
					slidesmoke.transform.parent = transform;
				}
			}

			if (Berserker == 0 && scapetimer == 0 && hits == 0)
			{
				if (colliderTrigger.gameObject.name == "ImpulseKiblast")
				{
					resistencia = resistencia - 1;
					vida = vida - 1;
					hits = (hits + 1);
					((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).hit = true;
					movetoback = (movetobackcooldown[0]);
				}
			}

			// The special hit ignores Berserker and escape. It cancels every running attack and
			// Berserker before applying damage and the long knockback.
			if ((hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial"))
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
				resistencia = (resistencia - 4);
				vida = vida - 1;
				hits = (hits + 1);
				((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).hitImpact = true;
				movetoback = (movetobackcooldown[1]);
			}
		}

		yield return new UnityEngine.WaitForSeconds(0.05f);
		hits = 0;
	}

	/// <summary>
	/// Starts the combo chase. inattacktimer matches its length, so walking and turning pause until
	/// it ends.
	/// </summary>
	public virtual void Combo()
	{
		{
			antecipationaction = 2;
			combotimer = combocooldown;
			inattacktimer = combotimer;
		}
	}

	/// <summary>
	/// Shows four punch effects in turn, each after a 0.1 s wait and hidden 0.1 s later, for about
	/// 0.8 s. It then picks the next attack and releases atacando 0.5 s later. punchseffects needs
	/// at least four entries.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		int randanim;
		{
			combotimer = 0;
			((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).combo = true;
			randanim = 0;
			if (control == true && invuneravel == 0)
			{
				GameObject curtrozinho = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
				curtrozinho.transform.parent = transform;
			}

			int i = 0;
			while (i < 4)
			{
				speedbody.active = false;
				if (i == 0)
				{
					yield return new UnityEngine.WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}

				if (i == 1)
				{
					yield return new UnityEngine.WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}

				if (i == 2)
				{
					yield return new UnityEngine.WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}

				if (i == 3)
				{
					yield return new UnityEngine.WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}

				yield return new UnityEngine.WaitForSeconds(0.1f);
				punchseffects[i].active = false;
				Debug.Log(randanim);
				i++;
			}

			speedbody.active = true;
			randomattack = UnityEngine.Random.Range(0, 4);
			yield return new UnityEngine.WaitForSeconds(0.5f);
			atacando = false;
			((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).combo = false;
			wait = 0;
		}
	}

	/// <summary>
	/// Holds the attack state for kiblastcooldown seconds, then spawns the ki blast at target if it
	/// still has control and no invulnerability.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		{
			antecipationaction = antecipationactioncooldown;
			kiblasttimer = kiblastcooldown;
			inattacktimer = kiblastcooldown;
			yield return new UnityEngine.WaitForSeconds(kiblastcooldown);
			if (control == true && invuneravel == 0)
			UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			randomattack = UnityEngine.Random.Range(0, 4);
			wait = 0;
		}
	}

	/// <summary>
	/// Starts Berserker and spawns the special after 1 s. It waits out the rest of especialcooldown
	/// before picking the next attack.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		{
			antecipationaction = antecipationactioncooldown;
			((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).especial = true;
			Berserker = (Berserkercooldown);
			especialtimer = (especialcooldown);
			inattacktimer = (especialcooldown);
			yield return new UnityEngine.WaitForSeconds(1);
			if (control == true && invuneravel == 0)
			UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
			yield return new UnityEngine.WaitForSeconds(especialcooldown - 1);
			randomattack = UnityEngine.Random.Range(0, 4);
			((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).especial = false;
			wait = 0;
		}
	}

	/// <summary>
	/// The lockout is one second longer than usual to cover the 1 s delay, after which dashtimer
	/// hands the dash to FixedUpdate.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		{
			antecipationaction = antecipationactioncooldown + 1;
			yield return new UnityEngine.WaitForSeconds(1);
			Berserker = Berserkercooldown;
			dashtimer = dashcooldown;
			inattacktimer = dashcooldown;
		}
	}

	/// <summary>
	/// Ends a dash: it stops the dash timer, spawns the hit, and after 0.5 s clears the attack
	/// state and picks the next attack.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		{
			antecipationaction = antecipationactioncooldown;
			dashtimer = 0;
			((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).powerPunch = true;
			if (control == true && invuneravel == 0)
			UnityEngine.Object.Instantiate(dashObj, target.transform.position, target.transform.rotation);
			yield return new UnityEngine.WaitForSeconds(0.5f);
			((EnemyAnimatorAdventure)GetComponent(typeof(EnemyAnimatorAdventure))).powerPunch = false;
			atacipationactiontime = 0;
			atacando = false;
			wait = 0;
			dasheffectobj.active = false;
			randomattack = UnityEngine.Random.Range(0, 4);
		}
	}

	/// <summary>
	/// Spawns the defeat sphere only on the first call, and schedules the object's destruction one
	/// second later.
	/// </summary>
	public virtual void MenosVida()
	{
		if (call == 0)
		{
			UnityEngine.Object.Instantiate(esfera, myTransform.position, esfera.transform.rotation);
		}

		call++;
		Destroy(gameObject, 1);
	}
}
