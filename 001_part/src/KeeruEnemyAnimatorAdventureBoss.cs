/*
 * Runs a melee boss enemy on each physics step: it picks one of four attack kinds at random, moves
 * toward a wander point or the player, and keeps timers that gate attacks, stagger, escape,
 * knockback and defeat. FixedUpdate counts each timer toward zero and then chooses behaviour from
 * which timers are zero. The coroutines Punchs, Kiblast, Especial, Dash and AttackPunch set those
 * timers, spawn effect objects and reroll randomattack. OnTriggerEnter applies hits from tagged or
 * named colliders, lowering vida and resistencia and starting knockback. Each step also copies
 * timers into the sibling EnemyAnimatorAdventure component and sets or clears its flags.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class KeeruEnemyAnimatorAdventureBoss : MonoBehaviour
{
	/// <summary>
	/// When false, most of FixedUpdate's movement and attack logic is skipped; it turns true once
	/// the intro component is inactive, and stagger, falling and defeat set it false.
	/// </summary>
	public bool control;
	/// <summary>
	/// True while an attack winds up or runs; it blocks the approach walk and the close-range
	/// random choice, and timer expiries and the coroutines clear it.
	/// </summary>
	public bool atacando;
	/// <summary>
	/// Hit points: each Impulse hit lowers it by one, and at zero or below FixedUpdate calls
	/// MenosVida and marks the boss destroyed.
	/// </summary>
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// invuneravel counts down in FixedUpdate and is clamped at zero; a resistance break reloads it
	/// from invunecooldown, and while Berserker runs it is forced back to zero.
	/// </summary>
	public float invuneravel, invunecooldown;
	/// <summary>
	/// Hits subtract 1 or 4 from resistencia; once it drops below zero the boss is stunned and the
	/// pool refills. Example: with resistenciavalue 6, two ImpulsePunch hits take it 6, 2, -2,
	/// which starts the stun.
	/// </summary>
	public int resistencia, resistenciavalue;
	/// <summary>
	/// While positive, control is forced false each step; it turns negative only on the step it
	/// passes zero, which runs the recovery once.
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
	/// Set to the started attack's length, so no new attack or windup begins until it reaches zero.
	/// </summary>
	public float inattacktimer;

	/// <summary>
	/// While positive the boss walks and scans for the player; a negative value means the punches
	/// start on this step.
	/// </summary>
	public float combotimer;
	public float combocooldown;
	public GameObject comboObj;

	/// <summary>
	/// Same scheme as combotimer, but movement uses dashspeed, the rays reach raydist and
	/// AttackPunch is the finisher.
	/// </summary>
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
	/// Knockback seconds: while positive the boss slides back at movetobackforce. Slot 0 of
	/// movetobackcooldown serves punch and ki blast hits, slot 1 the especial impact, and
	/// KiBlastStun uses half of slot 0.
	/// </summary>
	public float movetoback;
	public float[] movetobackcooldown;
	public float movetobackforce;
	/// <summary>
	/// After a Fire trigger, turning toward the player is suppressed until this reaches zero.
	/// </summary>
	public float rodaraocolidirTime, rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Indexed by randomattack, so it needs at least four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// A 0/1 latch: the windup loads only while wait is 0, so standing in range doesn't restart it
	/// every step.
	/// </summary>
	public int wait;
	public float waitreturn;
	/// <summary>
	/// While non-zero, both decision blocks in FixedUpdate are skipped.
	/// </summary>
	public float antecipationaction, antecipationactioncooldown;
	public float scapetimer;
	public float scapecooldown;
	public float jumpbacktimer;
	public float jumpbackcooldown;
	public float slide, slidecooldown;
	/// <summary>
	/// While positive, invuneravel is zeroed each step, and KiBlastStun, ImpulsePunch and
	/// ImpulseKiblast hits are ignored.
	/// </summary>
	public float Berserker, Berserkercooldown;
	public bool destroyed;
	public GameObject destroyedObj;
	/// <summary>
	/// dist is the distance to the player. Below distMin kinds 0 and 1 attack; distMax limits their
	/// turning.
	/// </summary>
	public float dist, distMax, distMin;
	/// <summary>
	/// Kinds: 0 combo, 1 ki blast, 2 dash, 3 especial. Kinds 0 and 1 engage inside distMin, kinds 2
	/// and 3 between 15 and 20 units.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Each ray turns the direction by 5 degrees about up, so eleven rays fan from 0 to 50 degrees
	/// off targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public Vector3 InitialRotaion;
	public Vector3 poss;

	/// <summary>
	/// When set, once the boss is within 10 units of pointtomove, a new point is picked inside a
	/// sphere of radius areasize around the start.
	/// </summary>
	public bool moveinfixedarea;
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

	/// <summary>
	/// Set by a landed hit and cleared 0.05 s later in OnTriggerEnter, so other triggers in that
	/// window don't count.
	/// </summary>
	public int hits;
	public GameObject groundSmokeSlide, RockCrushHitImpact;
	/// <summary>
	/// Lets RockCrushHitImpact spawn once per knockback; cleared when movetoback expires.
	/// </summary>
	public int callrockcrush;
	/// <summary>
	/// While falling, height and tilt are not pinned and control is forced false. caidoDirection is
	/// 0 until set, then 1 to tip forward or 2 to tip back, and keeps that value.
	/// </summary>
	public bool caindo;
	public Vector3 caindoRotation;
	public int caidoDirection;
	public GameObject esfera;
	/// <summary>
	/// Counts MenosVida calls so that esfera spawns only on the first.
	/// </summary>
	public int call;

	/// <summary>
	/// Caches the player by tag, sets a random yaw, fills resistance, hides the defeat and dash
	/// effects, and chooses the first attack kind and wander point.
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
		// Random within 15 units on X and Z of the start, at the player's height. Example: a start
		// at (10, y, -4) gives X in [-5, 25] and Z in [-19, 11].
		pointtomove = new Vector3(UnityEngine.Random.Range(initialPosition.x - 15, initialPosition.x + 15), Player.position.y, UnityEngine.Random.Range(initialPosition.z - 15, initialPosition.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
	}

	public virtual void FixedUpdate() 
	{
		if(!GetComponent<InicialAnimAdventureMode>().active)
			control = true;

		if(control == true)
		{
			// The slots are written only while control is true, so during stun or a fall the
			// animator keeps the last values it got.
			GetComponent<EnemyAnimatorAdventure>().timers[1] = combotimer;
			GetComponent<EnemyAnimatorAdventure>().timers[2] = dashtimer;
			GetComponent<EnemyAnimatorAdventure>().timers[3] = kiblasttimer;
			GetComponent<EnemyAnimatorAdventure>().timers[4] = especialtimer;
			GetComponent<EnemyAnimatorAdventure>().timers[5] = scapetimer;
			GetComponent<EnemyAnimatorAdventure>().timers[6] = recomporresisttimer;
			GetComponent<EnemyAnimatorAdventure>().timers[7] = dist;
			GetComponent<EnemyAnimatorAdventure>().timers[8] = movetoback;
			GetComponent<EnemyAnimatorAdventure>().timers[9] = movetoback;
			GetComponent<EnemyAnimatorAdventure>().timers[10] = jumpbacktimer;
		}
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// Control can only be false here while the intro is active, so stagger, fall and defeat
		// are checked too: the attack timers are held at zero and the attacking flag is released
		// through all of them.
		if(control == false || caindo || destroyed || recomporresisttimer > 0)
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
		if(caindo == false)
		{
			// Outside a fall the height is pinned each step, so Translate calls can't make it
			// drift.
			float y = -1.53f;
			Vector3 position = transform.position;
			position.y = y;
			transform.position = position ;
		}
		// Except while falling, this zeroes quaternion components, not Euler angles. It strips
		// pitch and roll so only yaw survives.
		float z = 0;
		Quaternion rotation = transform.rotation;
		if(caindo == false) rotation.z = z;
		transform.rotation = rotation;
		float x = 0;
		Quaternion rotation1 = transform.rotation;
		if(caindo == false) rotation1.x = x;
		transform.rotation = rotation1;
		
		if(caindo == true)
		{
			control = false;
			// Only caindoRotation.x is read below, as the pitch the fall lerps toward.
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			// With no knockback pending the boss tips forward and moves forward; with knockback or
			// defeat it tips back and slides backward.
			if(movetoback == 0)
			{
				if(caidoDirection == 0)
					caidoDirection = 1;
				if(caidoDirection == 1)
				{
					// The lerp factor is Time.deltaTime * speed / 2: with a 0.02 step and speed 10
					// that is 0.1, so each step covers a tenth of the remaining angle.
					float eulerX = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					Vector3 euler = transform.eulerAngles;
					euler.x = eulerX ;
					transform.eulerAngles = euler;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if(movetoback > 0 || destroyed == true)
			{
				if(caidoDirection == 0)
					caidoDirection = 2;
				
				if(caidoDirection == 2)
				{
					// Holding movetoback at 1 keeps the knockback slide running and stops its
					// expiry while the boss falls backward.
					movetoback = 1f;
					float eulerX = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					// The target pitch is negated so the body tips backward.
					
					Vector3 euler = transform.eulerAngles;
					euler.x = eulerX;
					transform.eulerAngles = euler;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}

		}

		Vector3 direction = targetray.forward;
		RaycastHit hit = new RaycastHit();
		// The object lives for one more second after this, so the check runs again each step; the
		// call counter in MenosVida stops repeat spawns.
		if(vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		if(destroyed == true)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}
		if(moveinfixedarea== true)
			if(disttopoint < 10)
		{
			pointtomove = initialPosition + UnityEngine.Random.insideUnitSphere * areasize;
			pointtomove.y = Player.position.y;
		}

		if(destroyed == false)
		{
			// dist is refreshed only when no stun is running, so during a stun it keeps its last
			// value.
			if(Player != null)
				if(recomporresisttimer == 0)
			if(destroyed == false)
				dist =  Vector3.Distance(myTransform.position, Player.position);
			// Resistance break: stun for resistenciacooldown, refill the pool, and grant
			// invulnerability.
			if(resistencia < 0)
			{
				Debug.Log ("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if(recomporresisttimer > 0)
			{
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// Stun recovery: a random yaw and an escape run of scapecooldown seconds.
			if(recomporresisttimer < 0)
			{
				int y = UnityEngine.Random.Range(0, 360);
				Vector3 euler = transform.eulerAngles;
				euler.y = y ;
				transform.eulerAngles = euler;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				// This is a point 50 units ahead of the boss along the new facing. The escape
				// branch steers toward it.
				poss = transform.position + transform.forward * 50;
				control = true;
				
			}
			if(invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if(invuneravel < 0)
				invuneravel = 0;
			
			if(control == true)
			{
				if(antecipationaction > 0)
					antecipationaction -= Time.deltaTime;
				if(antecipationaction < 0)
					antecipationaction = 0;
				
				
				if(inattacktimer > 0)
					inattacktimer -= Time.deltaTime;
				if(inattacktimer < 0)
					inattacktimer = 0;

				// While the combo runs and the boss is vulnerable, it walks forward and casts up
				// to eleven short rays; the first hit starts Punchs. Punchs zeroes combotimer
				// before its first yield, so a ray hit doesn't also fire the expiry branch.
				if(invuneravel == 0)
					if(combotimer > 0)
				{
				
					combotimer -= Time.deltaTime;

					int c = 0;
					if(Player != null)
						posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					if(c == 0)
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
					for(int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, direction * 1, Color.yellow);
						if(c == 0)
						{
						 	if(Physics.Raycast(targetray.position, direction, out hit, 1, layermask))
							{
								StartCoroutine(Punchs());
								c = 1;
							}
							direction = stepAngle * direction;
						}
					}
					if(c == 0)
						if(newdist < 2)
					{
						combotimer = -0.1f;
						c = 1;
					}
				}
				// Reached by the proximity sentinel or by the timer running out, so each combo
				// ends in Punchs.
				if(combotimer < 0)
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}

				if(kiblasttimer > 0)
				{

					kiblasttimer -= Time.deltaTime;
				}
				if(kiblasttimer < 0)
				{
					atacando = false;

					kiblasttimer = 0;
				}

				// The dash works like the combo scan, except the direction turns on each iteration
				// and AttackPunch zeroes dashtimer at once.
				if(invuneravel == 0)
					if(dashtimer > 0)
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

					int d = 0;
					if(Player != null)
						posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					
					for(int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, direction * raydist, Color.green);
						if(d == 0)
							if(Physics.Raycast(targetray.position, direction, out hit, raydist, layermask))
						{
							StartCoroutine(AttackPunch());
							d = 1;
						}

						direction = stepAngle * direction;
					}
					if(d == 0)
						if(newdist < 2)
					{
						dashtimer = -0.1f;
						d = 1;
					}

				}
				if(dashtimer < 0)
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}

				
				if(especialtimer > 0)
				{

					especialtimer -= Time.deltaTime;
				}
				if(especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
				}
				if(rodaraocolidirTime > 0)
					rodaraocolidirTime -= Time.deltaTime;
				if(rodaraocolidirTime < 0)
					rodaraocolidirTime = 0;
				if(Berserker > 0)
				{
					
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if(Berserker < 0)
					Berserker = 0;
				
				// The escape runs only while no attack or hop timer is active. It dashes forward
				// and slerps toward poss; an escape chosen at close range heads to the last poss
				// set.
				if(scapetimer > 0)
					if(combotimer == 0)
						if(dashtimer == 0)
							if(especialtimer == 0)
								if(jumpbacktimer == 0)
									if(kiblasttimer == 0)
				{
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion rotation2 = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation2, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if(scapetimer < 0)
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				
				// The backward hop is cancelled whenever the boss is outside a 50 by 50 square
				// centred on the world origin.
				if(transform.position.x > 25)
					jumpbacktimer = 0;
				if(transform.position.z > 25)
					jumpbacktimer = 0;
				if(transform.position.x < -25)
					jumpbacktimer = 0;
				if(transform.position.z < -25)
					jumpbacktimer = 0;

				if(jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if(jumpbacktimer < 0)
					jumpbacktimer = 0;
				if(slide > 0)
					if(combotimer == 0 || dashtimer == 0)
				{
	
					// Speed is five times the remaining slide time, so it slows down: slide 1
					// gives 5 units/s, slide 0.5 gives 2.5.
					transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
					slide -= Time.deltaTime;
				}
				if(slide < 0)
				{
					slide = 0;
					atacando = false;
				}
			}
			
			if(atacando == false)
			{
				if(atacipationactiontime <= 0)
					if(wait > 0)
				{
					atacipationactiontime = 0;
					wait = 0;
				}
				if(atacipationactiontime <= 0)
					atacipationactiontime = 0;
			}
			
			if(movetoback > 0)
			{
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if(movetoback < 0)
			{
				movetoback = 0;
				GetComponent<EnemyAnimatorAdventure>().hit = false;
				GetComponent<EnemyAnimatorAdventure>().hit1 = false;
				GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
				callrockcrush = 0;
			}

			
			// Spawns once during the last 0.1 s of a knockback while the boss is invulnerable,
			// that is, after a resistance break. It is parented so it follows the slide.
			if(callrockcrush == 0)
			if(invuneravel > 0)
			if(movetoback > 0)
			if(movetoback < 0.1f)
				{
					callrockcrush++;
					GameObject smoke = Instantiate(RockCrushHitImpact, transform.position, transform.rotation ) as GameObject;
					smoke.transform.parent = transform;
				}
			
			//control ativacao e ataques com pela distancia entre player e inimigo e delay entre cada um
			if(control == true)
				if(antecipationaction == 0)
			{
				// Kinds 0 and 1 walk toward the wander point, not the player, while outside
				// distMin.
				if(randomattack == 0 || randomattack == 1)
					if(atacando == false)
						if(invuneravel == 0)
						if(inattacktimer == 0)
						if(dist > distMin)
						if(scapetimer == 0)
						if(slide == 0)
				{
					transform.Translate(Vector3.forward * speed * Time.deltaTime);
					Quaternion rotation3 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation3, rot * Time.deltaTime);
				}
				// Kinds 2 and 3: inside distMin the boss picks an escape, a backward hop or a
				// combo; outside it they approach the same way as kinds 0 and 1.
				if(randomattack == 2 || randomattack == 3)
				{
					int a = 0;
					if(atacando == false)
						if(antecipationaction == 0)
						if(invuneravel == 0)
						if(inattacktimer == 0)
						if(dist < distMin)
						if(scapetimer == 0)
						if(jumpbacktimer == 0)
						if(slide == 0)
						if(combotimer == 0)
						if(dashtimer == 0)
						if(especialtimer == 0)
						if(kiblasttimer == 0)
						if(a == 0)
				{
					// Integer Range leaves out the upper bound, so random is 0, 1 or 2.
					int random = UnityEngine.Random.Range (0,3);
					Debug.Log (random);
					if(random == 0)
					{
						scapetimer = scapecooldown;
						antecipationaction = 2;
					}
					if(random == 1)
					{
						jumpbacktimer = jumpbackcooldown;
						antecipationaction = 2;
					}
					if(random == 2)
					{
						antecipationaction = 2;
						atacando = true;
						Combo();
					}
					a++;
					Debug.Log (a);
				}
					if(atacando == false)
						if(antecipationaction == 0)
						if(invuneravel == 0)
						if(inattacktimer == 0)
						if(dist > distMin)
						if(scapetimer == 0)
						if(jumpbacktimer == 0)
						if(slide == 0)
				{
					transform.Translate(Vector3.forward * speed * Time.deltaTime);
					Quaternion rotation3 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation3, rot * Time.deltaTime);
				}
				}
			}
			//control da acao dos ataque com o antecipation area
			if(control == true)
				if(antecipationaction == 0)
			{
				if(invuneravel == 0)
					if(scapetimer == 0)
				{
					// Loads the windup from atacipationactioncooldown[randomattack] once, latched
					// by wait.
					if(atacipationactiontime == 0)
						if(randomattack == 0 || randomattack == 1)
							if(dist < distMin)
					{
						Debug.Log ("area1");
						if(inattacktimer == 0)
						{
							if(wait == 0)
							{
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
								Debug.Log ("area2");
							}
							wait = 1;
							Debug.Log ("area3");
						}
					}
					else
					{
						wait = 0;
						atacando = false;
					}
					
					if(atacipationactiontime == 0)
						if(randomattack == 2 || randomattack == 3)
							if(dist > 15 && dist < 20)
					{
						Debug.Log ("area1");
						if(inattacktimer == 0)
						{
							if(wait == 0)
							{
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
								Debug.Log ("area2");
							}
							wait = 1;
							Debug.Log ("area3");
						}
					}
					else
					{
						wait = 0;
						atacando = false;
					}
					
					//control ataque quando estiver na area
					if(atacando == true)
						if(atacipationactiontime < 0)
							if(inattacktimer == 0)
					{
						// Each kind starts only when no other attack or movement timer is active.
						if(randomattack == 0)
							if(kiblasttimer == 0)
								if(dashtimer == 0)
									if(especialtimer == 0)
									if(jumpbacktimer == 0)
									if(scapetimer == 0)
									if(combotimer == 0)
							Combo();
						
						if(randomattack == 1)
							if(combotimer == 0)
								if(dashtimer == 0)
									if(especialtimer == 0)
										if(jumpbacktimer == 0)
											if(scapetimer == 0)
												if(kiblasttimer == 0)
							StartCoroutine(Kiblast());
						if(randomattack == 2)
							if(combotimer == 0)
								if(kiblasttimer == 0)
									if(especialtimer == 0)
										if(jumpbacktimer == 0)
											if(scapetimer == 0)
												if(dashtimer == 0)
							StartCoroutine(Dash());
						if(randomattack == 3)
							if(combotimer == 0)
								if(kiblasttimer == 0)
									if(dashtimer == 0)
										if(jumpbacktimer == 0)
											if(scapetimer == 0)
												if(especialtimer == 0)
							StartCoroutine(Especial());
						atacipationactiontime = 0;
					}
				}
				if(atacipationactiontime > 0)
					atacipationactiontime -= Time.deltaTime;
			}
			//revirar caso o player fuja
			if(control == true)
				if(randomattack == 0 || randomattack == 1)
					if(invuneravel == 0)
						if(rodaraocolidirTime == 0)
						if(inattacktimer == 0)
						if(scapetimer == 0)
						if(dashtimer == 0)
						if(combotimer == 0)
						if(dist < distMax)
			{
				if(Player != null)
					rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
				transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
			}
			if(control == true)
				if(randomattack == 2 || randomattack == 3)
					if(invuneravel == 0)
						if(rodaraocolidirTime == 0)
						if(inattacktimer == 0)
						if(scapetimer == 0)
						if(dashtimer == 0)
						if(combotimer == 0)
						if(dist < 20)
			{
				if(Player != null)
					rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
				transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
			}
			
			
			if(control == true)
				if(atacando == false)
					if(invuneravel == 0)
						if(rodaraocolidirTime == 0)
						if(scapetimer == 0)
						if(inattacktimer == 0)
						if(atacipationactiontime > 0)
			{
				if(Player != null)
					rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
				transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
			}
		}
	}

	/// <summary>
	/// Written as a coroutine so that hits can be cleared after a short wait; each entry starts its
	/// own instance.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger) 
	{
		if(rodaraocolidirTime == 0)
			if(colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			// The new yaw is random within 50 degrees either side of this heading.
			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
		// KiBlastStun ignores invuneravel. It costs one resistance and half a knockback but no
		// vida.
		if(Berserker == 0)
			if(scapetimer == 0)
				if(hits == 0)
		{
			if(colliderTrigger.gameObject.name == "KiBlastStun")
			{
				resistencia -= 1;
				hits++;
				movetoback = movetobackcooldown[0] / 2;
			}
		}
		// Impulse hits land only while the boss is vulnerable.
		if(invuneravel == 0)
		{
			if(Berserker == 0)
				if(scapetimer == 0)
					if(hits == 0)
				if(colliderTrigger.gameObject.name == "ImpulsePunch")
				{
					control = false;
					vida -= 1;
					hits++;
					GetComponent<EnemyAnimatorAdventure>().hit1 = true;
					control = true;
					resistencia -= 4;
					movetoback = movetobackcooldown[0];
					GameObject slidesmoke = Instantiate(groundSmokeSlide, transform.position, transform.rotation ) as GameObject;
					slidesmoke.transform.parent = transform;
					
				}

			if(Berserker == 0)
				if(scapetimer == 0)
					if(hits == 0)
				if(colliderTrigger.gameObject.name == "ImpulseKiblast")
				{
				resistencia-= 1;
				vida -= 1;
				hits++;
				GetComponent<EnemyAnimatorAdventure>().hit = true;
				movetoback = movetobackcooldown[0];
				}
			// ImpulseEspecial ignores Berserker and escape, cancels every attack, hop and escape
			// timer, and uses the longer slot 1 knockback.
			if(hits == 0)
				if(colliderTrigger.gameObject.name == "ImpulseEspecial")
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
				vida -= 1;
				hits++;
				GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
				movetoback = movetobackcooldown[1];
				}
		}
		// After 0.05 s any instance clears hits, and later triggers count again.
		yield return new WaitForSeconds(0.05f);
		hits = 0;
	}

	/// <summary>
	/// Locks inattacktimer for the whole combo. Example: combocooldown 3 means up to 3 s of walking
	/// and scanning and no other attack for 3 s.
	/// </summary>
	public virtual void Combo()
	{
		antecipationaction = 2;
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	/// <summary>
	/// Shows four punch effects, each waiting 0.1 s and showing for 0.1 s, which is 0.8 s in all,
	/// then rerolls the kind and frees the boss 0.5 s later.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;
		GetComponent<EnemyAnimatorAdventure>().combo = true;
		
		int randanim = 0;
		if (control == true)
			if (invuneravel == 0)
		{
				GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation ) as GameObject;
			combo.transform.parent = transform;
		}
		for(int r = 0; r < 4; r++)
		{
			speedbody.active = false;
			if(r == 0)
			{
				yield return new WaitForSeconds(0.1f);	
				punchseffects[r].active = true;
			}
			if(r == 1)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			
			
			if(r == 2)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if(r == 3)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			
			yield return new WaitForSeconds(0.1f);
			punchseffects[r].active = false;
			Debug.Log (randanim);
		}

		speedbody.active = true;

		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimatorAdventure>().combo = false;

		wait = 0;
		
	}

	/// <summary>
	/// The projectile spawns only after the full cooldown, and only if the boss still has control
	/// and is vulnerable. Example: kiblastcooldown 2 fires at 2 s.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control == true)
			if (invuneravel == 0)
		{
				Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}
	
	/// <summary>
	/// Berserk covers the move; the object spawns after 1 s, and the move ends after
	/// especialcooldown seconds in all.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimatorAdventure>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control == true)
			if (invuneravel == 0)
		{
				Instantiate(especialObj, target.transform.position, target.transform.rotation);
			
		}
		yield return new WaitForSeconds(especialcooldown - 1);
		randomattack = UnityEngine.Random.Range(0, 4);
		GetComponent<EnemyAnimatorAdventure>().especial = false;
		wait = 0;


	}

	/// <summary>
	/// antecipationaction outlasts the one-second wait by antecipationactioncooldown, so the
	/// decision blocks stay closed until dashtimer is set.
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
	/// Zeroes dashtimer before yielding, so the dash scan stops at once. It keeps powerPunch raised
	/// for 0.5 s, then resets the attack state and rerolls the kind.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimatorAdventure>().powerPunch = true;
		if (control == true)
			if (invuneravel == 0)
		{
			Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimatorAdventure>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}
	
	/// <summary>
	/// Called on every step while vida is at or below zero; esfera spawns once, and the object is
	/// removed about one second after the first call.
	/// </summary>
	public virtual void MenosVida()
	{
		if(call == 0)
			Instantiate(esfera, myTransform.position, esfera.transform.rotation);
		call ++;
		Destroy(this.gameObject, 1);
	}
}
