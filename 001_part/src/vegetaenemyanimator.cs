/// <summary>
/// Drives an enemy each physics step: roaming, approaching or circling the player, timed attacks,
/// stagger recovery, knockback and death. FixedUpdate runs a set of countdown fields that the
/// coroutines Combo, Dash, Kiblast and Especial load, and when a countdown drops below zero it
/// clamps it or starts a follow-up coroutine such as Punchs or AttackPunch. randomattack, a random
/// value from 0 to 3, picks which attack the enemy prepares, and most attack coroutines roll it
/// again when they finish. OnTriggerEnter applies hits from named trigger objects, lowering vida
/// and resistencia and loading movetoback, and stores a kill in PlayerPrefs on the first DeadZone
/// contact. Timer values are copied into a sibling EnemyAnimator component each step, and its flags
/// are set while hits and attacks play.
/// </summary>
[System.Serializable]
public class VegetaEnemyAnimator : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Gates most of FixedUpdate. It is false for 2 seconds after Start, while recomporresisttimer
	/// is positive, after death, and for 1 second after an ImpulsePunch hit.
	/// </summary>
	public bool control = false;
	/// <summary>
	/// True while an attack is winding up or running. It blocks roaming movement, and coroutines
	/// and timer ends clear it.
	/// </summary>
	public bool atacando = false;
	/// <summary>
	/// At 0 or below, FixedUpdate marks the enemy destroyed. Each Impulse hit takes 1.
	/// </summary>
	public int vida = 0;
	public UnityEngine.Transform Player;
	public UnityEngine.Transform myTransform;
	public UnityEngine.Animator anim = null;
	/// <summary>
	/// While positive, attack timers pause and atacando is cleared. Berserker holds it at 0.
	/// </summary>
	public float invuneravel = 0;
	public float invunecooldown = 0;
	/// <summary>
	/// Dropping below 0 starts a recovery of resistenciacooldown seconds and refills it to
	/// resistenciavalue.
	/// </summary>
	public int resistencia = 0;
	public int resistenciavalue = 0;
	/// <summary>
	/// While positive, control is forced off and dist is frozen. When it goes negative, the enemy
	/// turns to a random heading and flees.
	/// </summary>
	public float recomporresisttimer = 0;
	public float resistenciacooldown = 0;
	public float speed = 0;
	public float rotspeed = 0;
	public float dashspeed = 0;
	public UnityEngine.GameObject target = null;
	public UnityEngine.Transform targetray;
	public float raydist = 0;
	public float inattacktimer = 0;
	public float combotimer = 0;
	public float combocooldown = 0;
	public UnityEngine.GameObject comboObj = null;
	public float dashtimer = 0;
	public float dashcooldown = 0;
	public UnityEngine.GameObject dashObj = null;
	public UnityEngine.GameObject dasheffectobj = null;
	public float kiblasttimer = 0;
	public float kiblastcooldown = 0;
	public UnityEngine.GameObject kiblastObj = null;
	public float especialtimer = 0;
	public float especialcooldown = 0;
	public UnityEngine.GameObject especialObj = null;
	public UnityEngine.GameObject especialObjAnim = null;
	public float movetoback = 0;
	/// <summary>
	/// Index 0 is the knockback time for light hits, halved for KiBlastStun. Index 1 is used for
	/// ImpulseEspecial, so the array needs at least 2 entries.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce = 0;
	public float rodaraocolidirTime = 0;
	public float rodaraocolidirCooldown = 0;
	public float atacipationactiontime = 0;
	/// <summary>
	/// Indexed by randomattack, so it needs at least 4 entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// 0 lets the approach code load a new wind-up. Once loaded it is set to 1, so the wind-up is
	/// not reloaded every step until an attack coroutine resets it.
	/// </summary>
	public int wait = 0;
	public float antecipationaction = 0;
	public float antecipationactioncooldown = 0;
	public float scapetimer = 0;
	public float scapecooldown = 0;
	public float jumpbacktimer = 0;
	public float jumpbackcooldown = 0;
	public float slide = 0;
	public float slidecooldown = 0;
	/// <summary>
	/// While positive, invuneravel is held at 0, and every trigger hit except ImpulseEspecial is
	/// ignored.
	/// </summary>
	public float Berserker = 0;
	public float Berserkercooldown = 0;
	public bool destroyed = false;
	public UnityEngine.GameObject destroyedObj = null;
	/// <summary>
	/// Distance to the player. It is only refreshed when not recovering, and it is 0 after death.
	/// </summary>
	public float dist = 0;
	public float distMax = 0;
	public float distMin = 0;
	/// <summary>
	/// 0 combo, 1 Kiblast, 2 Dash, 3 Especial. Values 0 and 1 attack inside distMin. Values 2 and 3
	/// attack from the band between 15 and 20 units.
	/// </summary>
	public int randomattack = 0;
	public UnityEngine.LayerMask layermask;
	/// <summary>
	/// A 5 degree turn about the up axis. The sweeps below cast 11 rays at 0, 5, ..., 50 degrees
	/// from targetray.forward.
	/// </summary>
	public UnityEngine.Quaternion stepAngle = UnityEngine.Quaternion.AngleAxis(5, UnityEngine.Vector3.up);
	public UnityEngine.Vector3 InitialRotaion;
	/// <summary>
	/// Flee destination, 50 units ahead along the random heading picked when recovery ends.
	/// </summary>
	public UnityEngine.Vector3 poss;
	/// <summary>
	/// Roaming target. It is picked again once the enemy is within 10 units of it.
	/// </summary>
	public UnityEngine.Vector3 pointtomove;
	public float disttopoint = 0;
	public float rot = 0;
	public UnityEngine.Vector3 posplayer;
	public float newdist = 0;
	public UnityEngine.GameObject[] punchseffects;
	public UnityEngine.GameObject speedbody = null;
	/// <summary>
	/// Kill count shared through the PlayerPrefs key "InimigosMortos". It is reloaded every step so
	/// increments from other instances are seen.
	/// </summary>
	public int inimigosmortos = 0;
	/// <summary>
	/// Nonzero blocks further hits. OnTriggerEnter puts it back to 0 after its wait.
	/// </summary>
	public int hits = 0;
	private bool deadZoneCounted = false;
	
	public System.Collections.IEnumerator Start()
	{
		// Needs an object tagged Player to exist when Start runs.
		Player = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = this.transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		this.transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		// The int overload of Random.Range excludes the upper bound, so this yields 0 to 3.
		randomattack = UnityEngine.Random.Range(0, 4);
		// First roaming point lies within ±15 units of the player on x and z.
		pointtomove = new UnityEngine.Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
		inimigosmortos = UnityEngine.PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		// Unity runs an IEnumerator Start as a coroutine, so the enemy stays idle for 2 seconds
		// before acting.
		yield return new UnityEngine.WaitForSeconds(2f);
		control = true;
	}
	
	public virtual void FixedUpdate()
	{
		// Slots 1 to 10 are written, so EnemyAnimator.timers needs at least 11 elements.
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
		inimigosmortos = UnityEngine.PlayerPrefs.GetInt("InimigosMortos");
		// Zeroing the attack timers while control is off stops a paused attack from resuming when
		// control returns.
		if (!control)
		{
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}
		myTransform = this.transform;
		disttopoint = UnityEngine.Vector3.Distance(myTransform.position, pointtomove);
		// Once within 10 units, a new point is chosen. insideUnitSphere times 50 puts it within 50
		// units of the world origin, at the player's height.
		if ((disttopoint >= 10))
		{
		}
		else
		{
			pointtomove = UnityEngine.Random.insideUnitSphere;
			pointtomove *= 50f;
			pointtomove.y = Player.position.y;
		}
		UnityEngine.Vector3 position = this.transform.position;
		// Pins the enemy to a fixed height every step, so Translate calls never move it
		// vertically.
		position.y = -1.53f;
		this.transform.position = position;
		UnityEngine.Quaternion rotation = this.transform.rotation;
		// Zeroes the x and z components of the rotation quaternion directly.
		rotation.z = 0;
		this.transform.rotation = rotation;
		rotation = this.transform.rotation;
		rotation.x = 0;
		this.transform.rotation = rotation;
		// Both ray sweeps below rotate this shared vector. If the combo sweep finds nothing, the
		// dash sweep in the same step starts from where it stopped.
		UnityEngine.Vector3 direction = targetray.forward;
		UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
		if (vida <= 0)
		{
			// Runs on every step in which vida is 0 or less, not only once.
			MenosVida();
			destroyed = true;
		}
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			// A dead enemy keeps sliding backwards at movetobackforce until the object is removed.
			this.transform.Translate(UnityEngine.Vector3.forward * -movetobackforce * UnityEngine.Time.deltaTime);
			dist = 0;
		}
		if (!destroyed)
		{
			if (!((Player == null)) && recomporresisttimer == 0 && !destroyed)
			{
				dist = UnityEngine.Vector3.Distance(myTransform.position, Player.position);
			}
			// Recovery starts here and also grants invuneravel for invunecooldown seconds.
			if (resistencia < 0)
			{
				UnityEngine.Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if ((recomporresisttimer <= 0))
			{
			}
			else
			{
				recomporresisttimer -= UnityEngine.Time.deltaTime;
				control = false;
			}
			// Recovery ends on the first step that takes the timer below 0. For example, with
			// resistenciacooldown 2, this runs after about 2 seconds of deltaTime.
			if ((recomporresisttimer >= 0))
			{
			}
			else
			{
				float angle = 0;
				angle = UnityEngine.Random.Range(0, 360);
				UnityEngine.Vector3 vector = this.transform.eulerAngles;
				vector.y = angle;
				this.transform.eulerAngles = vector;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = this.transform.position + this.transform.forward * 50;
				control = true;
			}
			if ((invuneravel <= 0))
			{
			}
			else
			{
				atacando = false;
				invuneravel -= UnityEngine.Time.deltaTime;
			}
			if ((invuneravel >= 0))
			{
			}
			else
			{
				invuneravel = 0;
			}
			if (control)
			{
				// Each timer uses the same pair of steps: count down while positive, then clamp a
				// negative overshoot to 0, so the "== 0" tests elsewhere hold.
				if ((antecipationaction <= 0))
				{
				}
				else
				{
					antecipationaction -= UnityEngine.Time.deltaTime;
				}
				if ((antecipationaction >= 0))
				{
				}
				else
				{
					antecipationaction = 0;
				}
				if ((inattacktimer <= 0))
				{
				}
				else
				{
					inattacktimer -= UnityEngine.Time.deltaTime;
				}
				if ((inattacktimer >= 0))
				{
				}
				else
				{
					inattacktimer = 0;
				}
				// Combo phase: walk forward and sweep 1-unit rays. A hit starts Punchs, which
				// zeroes combotimer. With no hit but the player within 2 units, combotimer becomes
				// -0.1 so the block below fires Punchs.
				if (invuneravel == 0 && (combotimer <= 0) == false)
				{
					combotimer -= UnityEngine.Time.deltaTime;
					int etapa = 0;
					if ((Player == null))
					{
					}
					else
					{
						posplayer = Player.position;
					}
					newdist = UnityEngine.Vector3.Distance(this.transform.position, posplayer);
					if (etapa == 0)
					{
						this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
					}
					// etapa stops further casts and turns once a ray hits.
					for (int i = 0; i < 11; i++)
					{
						UnityEngine.Debug.DrawRay(targetray.position, direction * 1, UnityEngine.Color.yellow);
						if (etapa == 0 && UnityEngine.Physics.Raycast(targetray.position, direction, out hit, 1, layermask) == true)
						{
							StartCoroutine(Punchs());
							etapa = 1;
						}
						if (etapa == 0)
						{
							direction = stepAngle * direction;
						}
					}
					if ((etapa == 0 && !(newdist >= 2)))
					{
						combotimer = -0.1f;
						etapa = 1;
					}
				}
				// Fires when the combo countdown runs out or was forced negative above.
				if ((combotimer >= 0))
				{
				}
				else
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}
				if ((kiblasttimer <= 0))
				{
				}
				else
				{
					kiblasttimer -= UnityEngine.Time.deltaTime;
				}
				if ((kiblasttimer >= 0))
				{
				}
				else
				{
					atacando = false;
					kiblasttimer = 0;
				}
				// Dash phase: same sweep as the combo, but moving at dashspeed with rays of length
				// raydist, and ending in AttackPunch.
				if (invuneravel == 0 && (dashtimer <= 0) == false)
				{
					dasheffectobj.active = true;
					dashtimer -= UnityEngine.Time.deltaTime;
					this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * dashspeed);
					int etapa = 0;
					if ((Player == null))
					{
					}
					else
					{
						posplayer = Player.position;
					}
					newdist = UnityEngine.Vector3.Distance(this.transform.position, posplayer);
					for (int i = 0; i < 11; i++)
					{
						UnityEngine.Debug.DrawRay(targetray.position, direction * raydist, UnityEngine.Color.green);
						if (etapa == 0 && UnityEngine.Physics.Raycast(targetray.position, direction, out hit, raydist, layermask) == true)
						{
							StartCoroutine(AttackPunch());
							etapa = 1;
						}
						if (etapa == 0)
						{
							direction = stepAngle * direction;
						}
					}
					if ((etapa == 0 && !(newdist >= 2)))
					{
						dashtimer = -0.1f;
						etapa = 1;
					}
				}
				// The dash effect is hidden before AttackPunch runs.
				if ((dashtimer >= 0))
				{
				}
				else
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}
				if ((especialtimer <= 0))
				{
				}
				else
				{
					especialtimer -= UnityEngine.Time.deltaTime;
				}
				if ((especialtimer >= 0))
				{
				}
				else
				{
					atacando = false;
					especialtimer = 0;
				}
				if ((rodaraocolidirTime <= 0))
				{
				}
				else
				{
					rodaraocolidirTime -= UnityEngine.Time.deltaTime;
				}
				if ((rodaraocolidirTime >= 0))
				{
				}
				else
				{
					rodaraocolidirTime = 0;
				}
				if ((Berserker <= 0))
				{
				}
				else
				{
					invuneravel = 0;
					Berserker -= UnityEngine.Time.deltaTime;
				}
				if ((Berserker >= 0))
				{
				}
				else
				{
					Berserker = 0;
				}
				// Flee: dash forward while turning toward poss, with deltaTime as the Slerp
				// factor.
				if ((scapetimer <= 0))
				{
				}
				else
				{
					dasheffectobj.active = true;
					this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * dashspeed);
					UnityEngine.Quaternion fleeRotation = UnityEngine.Quaternion.LookRotation(poss - myTransform.position, this.transform.up * UnityEngine.Time.deltaTime);
					this.transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, fleeRotation, UnityEngine.Time.deltaTime);
					scapetimer -= UnityEngine.Time.deltaTime;
				}
				if ((scapetimer >= 0))
				{
				}
				else
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				// Leaving the square from -25 to 25 on x or z cancels a jump back.
				if ((this.transform.position.x <= 25))
				{
				}
				else
				{
					jumpbacktimer = 0;
				}
				if ((this.transform.position.z <= 25))
				{
				}
				else
				{
					jumpbacktimer = 0;
				}
				if ((this.transform.position.x >= -25))
				{
				}
				else
				{
					jumpbacktimer = 0;
				}
				if ((this.transform.position.z >= -25))
				{
				}
				else
				{
					jumpbacktimer = 0;
				}
				if ((jumpbacktimer <= 0))
				{
				}
				else
				{
					jumpbacktimer -= UnityEngine.Time.deltaTime;
					// Moves backwards at speed.
					this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * -speed);
				}
				if ((jumpbacktimer >= 0))
				{
				}
				else
				{
					jumpbacktimer = 0;
				}
				if ((slide <= 0))
				{
				}
				else
				{
					// Slide movement is 5 times the remaining slide value, so it slows as the
					// value runs down.
					if ((combotimer == 0 || dashtimer == 0))
					{
						this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * slide * 5);
						slide -= UnityEngine.Time.deltaTime;
					}
				}
				if ((slide >= 0))
				{
				}
				else
				{
					slide = 0;
					atacando = false;
				}
			}
			// Clears a stale wait when no attack is active and no wind-up is pending.
			if (atacando == false && !(atacipationactiontime > 0) && wait > 0)
			{
				atacipationactiontime = 0;
				wait = 0;
			}
			// Knockback runs even without control, so hits still push the enemy during recovery.
			if ((movetoback <= 0))
			{
			}
			else
			{
				movetoback -= UnityEngine.Time.deltaTime;
				this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * -movetobackforce);
			}
			if ((movetoback >= 0))
			{
			}
			else
			{
				movetoback = 0;
				// The end of knockback clears all three hit flags on EnemyAnimator.
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
			}
			if (control && antecipationaction == 0)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					// Melee and Kiblast modes walk toward pointtomove while farther than distMin.
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0)
					{
						this.transform.Translate(UnityEngine.Vector3.forward * speed * UnityEngine.Time.deltaTime);
						UnityEngine.Quaternion fleeRotation = UnityEngine.Quaternion.LookRotation(pointtomove - myTransform.position, this.transform.up * UnityEngine.Time.deltaTime);
						this.transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, fleeRotation, rot * UnityEngine.Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					// Inside distMin, Dash and Especial modes pick 0 to flee, 1 to jump back, or 2
					// to start Combo.
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						int escape = UnityEngine.Random.Range(0, 3);
						UnityEngine.Debug.Log(escape);
						if (escape == 0)
						{
							scapetimer = scapecooldown;
						}
						if (escape == 1)
						{
							jumpbacktimer = jumpbackcooldown;
						}
						if (escape == 2)
						{
							StartCoroutine(Combo());
							atacando = true;
						}
					}
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						this.transform.Translate(UnityEngine.Vector3.forward * speed * UnityEngine.Time.deltaTime);
						UnityEngine.Quaternion fleeRotation = UnityEngine.Quaternion.LookRotation(pointtomove - myTransform.position, this.transform.up * UnityEngine.Time.deltaTime);
						this.transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, fleeRotation, rot * UnityEngine.Time.deltaTime);
					}
				}
			}
			// Wind-up: when in range, load atacipationactiontime once, guarded by wait.
			if (control && antecipationaction == 0)
			{
				if (invuneravel == 0 && scapetimer == 0)
				{
					if (randomattack == 0 || randomattack == 1)
					{
						if (!(dist >= distMin) && inattacktimer == 0)
						{
							if (wait == 0)
							{
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
							}
							wait = 1;
						}
					}
					if (randomattack == 2 || randomattack == 3)
					{
						// Dash and Especial modes wind up only when dist is strictly between 15
						// and 20.
						if (!(dist <= 15) && !(dist >= 20) && inattacktimer == 0)
						{
							if (wait == 0)
							{
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
							}
							wait = 1;
						}
					}
					// The check comes before the decrement at the end of this block, so the attack
					// fires on the step after the wind-up goes negative. For example,
					// atacipationactioncooldown[1] = 0.5 starts Kiblast about 0.5 seconds after
					// loading.
					if (atacando && !(atacipationactiontime >= 0))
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
						// Zeroing the wind-up stops the attack from starting again on the next
						// step.
						atacipationactiontime = 0;
					}
				}
				if ((atacipationactiontime <= 0))
				{
				}
				else
				{
					atacipationactiontime -= UnityEngine.Time.deltaTime;
				}
			}
			if (control)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					// Turn toward the player at rotspeed only when idle and within distMax. Modes
					// 2 and 3 use 20 instead.
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax))
					{
						if (!((Player == null)))
						{
							UnityEngine.Quaternion fleeRotation = UnityEngine.Quaternion.LookRotation(Player.position - myTransform.position, this.transform.up * UnityEngine.Time.deltaTime);
							this.transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, fleeRotation, rotspeed * UnityEngine.Time.deltaTime);
						}
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20))
					{
						if (!((Player == null)))
						{
							UnityEngine.Quaternion fleeRotation = UnityEngine.Quaternion.LookRotation(Player.position - myTransform.position, this.transform.up * UnityEngine.Time.deltaTime);
							this.transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, fleeRotation, rotspeed * UnityEngine.Time.deltaTime);
						}
					}
				}
				// Also face the player during a wind-up.
				if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && !(atacipationactiontime <= 0))
				{
					if (!((Player == null)))
					{
						UnityEngine.Quaternion fleeRotation = UnityEngine.Quaternion.LookRotation(Player.position - myTransform.position, this.transform.up * UnityEngine.Time.deltaTime);
						this.transform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, fleeRotation, rotspeed * UnityEngine.Time.deltaTime);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the waits inside delay only this
	/// hit's handling.
	/// </summary>
	public System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider colliderTrigger)
	{
		int hitsAtStart = hits;
		// Only the first DeadZone contact counts, because deadZoneCounted is set on it. The object
		// is destroyed 1 second later.
		if (colliderTrigger.gameObject.tag == "DeadZone" && !deadZoneCounted)
		{
			deadZoneCounted = true;
			hits++;
			inimigosmortos++;
			UnityEngine.PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			UnityEngine.Object.Destroy(this.gameObject, 1);
		}
		// On Fire contact, turn to a random yaw within 50 degrees of hitrot. rodaraocolidirTime
		// then blocks repeats and player-facing.
		if ((rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire"))
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			UnityEngine.Quaternion hitrot = UnityEngine.Quaternion.LookRotation(-this.transform.position, colliderTrigger.transform.position);
			this.transform.rotation = UnityEngine.Quaternion.Euler(this.transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), this.transform.rotation.z);
		}
		// A stun costs 1 resistencia and gives half the light knockback.
		if ((Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun"))
		{
			resistencia -= 1;
			hits++;
			movetoback = movetobackcooldown[0] / 2;
		}
		if (invuneravel == 0)
		{
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				control = false;
				vida -= 1;
				hits++;
				GetComponent<EnemyAnimator>().hit1 = true;
				// control is off for this second. hits stays 1 for about 1.05 seconds, so other
				// hits are ignored meanwhile.
				yield return new UnityEngine.WaitForSeconds(1);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				resistencia -= 1;
				vida -= 1;
				hits++;
				GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// Unlike the other hits, this is not blocked by Berserker or scapetimer. It cancels
			// every attack timer.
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
				vida -= 1;
				hits++;
				GetComponent<EnemyAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}
		yield return new UnityEngine.WaitForSeconds(0.05f);
		// Reset only when this call raised hits, so an overlapping contact does not clear
		// another's count.
		if (hits > hitsAtStart) hits = 0;
	}
	
	/// <summary>
	/// After a 1-second delay, loads combotimer and an equal inattacktimer, which starts the combo
	/// phase in FixedUpdate.
	/// </summary>
	public virtual System.Collections.IEnumerator Combo()
	{
		yield return new UnityEngine.WaitForSeconds(1);
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	
	public virtual System.Collections.IEnumerator Punchs()
	{
		// Zeroing combotimer ends the combo sweep in FixedUpdate.
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim = 0;
		if (control && invuneravel == 0)
		{
			// The spawned object is parented to the enemy, so it moves with it.
			UnityEngine.GameObject combo = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation) as UnityEngine.GameObject;
			combo.transform.parent = this.transform;
		}
		int r = 0;
		// Four punches, each showing punchseffects[r] after 0.1 s and hiding it 0.1 s later, take
		// 0.8 s in all. punchseffects needs 4 entries.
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
		randomattack = UnityEngine.Random.Range(0, 4);
		// A further 0.5 s passes before the enemy can attack again.
		yield return new UnityEngine.WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}
	
	public virtual System.Collections.IEnumerator Kiblast()
	{
		// Loading antecipationaction blocks roaming and new wind-ups until it counts down.
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		// The object spawns only after the full cooldown, and only if the enemy still has control
		// and is not invuneravel.
		yield return new UnityEngine.WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0)
		{
			UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}
	
	public virtual System.Collections.IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		// Berserker keeps the enemy from being interrupted during the special.
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new UnityEngine.WaitForSeconds(1);
		if (control && invuneravel == 0)
		{
			UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
		}
		// Together with the first wait, the coroutine lasts especialcooldown seconds.
		yield return new UnityEngine.WaitForSeconds(especialcooldown - 1);
		randomattack = UnityEngine.Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}
	
	/// <summary>
	/// After a 1-second delay, loads the dash timers and Berserker. FixedUpdate then performs the
	/// dash.
	/// </summary>
	public virtual System.Collections.IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		yield return new UnityEngine.WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	public virtual System.Collections.IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		// Zeroing dashtimer ends the dash phase in FixedUpdate.
		dashtimer = 0;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if (control && invuneravel == 0)
		{
			UnityEngine.Object.Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		yield return new UnityEngine.WaitForSeconds(0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		// Clearing the wind-up, atacando and wait lets the next attack cycle start.
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}
	
	/// <summary>
	/// Called from FixedUpdate on each step in which vida is 0 or less. The body is empty and
	/// virtual, so a subclass may override it.
	/// </summary>
	public virtual void MenosVida()
	{
	}
	
	public virtual void Main()
	{
	}
}
