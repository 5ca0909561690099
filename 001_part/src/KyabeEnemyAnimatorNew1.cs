/*
 * Runs one enemy's fighting behaviour in FixedUpdate as a set of float countdowns. Each state is
 * started by setting its timer positive, counted down by Time.deltaTime, and acted on or cleared
 * once it drops below zero. randomattack (0 to 3) picks the next move, and a wind-up in
 * atacipationactiontime leads to Combo, Kiblast, Dash or Especial. Those set the timers that
 * FixedUpdate plays out, and they roll a new randomattack when they finish. OnTriggerEnter applies
 * damage, knockback and the DeadZone fall, and most timers are copied each step into a sibling
 * EnemyAnimator component.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable]
public class KyabeEnemyAnimatorNew1 : MonoBehaviour
{
	/// <summary>
	/// While false, FixedUpdate zeroes the main action timers and skips the attack, walking and
	/// turning blocks; Start, stagger, ImpulsePunch, death and falling toggle it.
	/// </summary>
	public bool control;
	/// <summary>
	/// Set when a wind-up starts; cleared when an attack finishes, during invulnerability, or when
	/// the target leaves attack range; while true neither walking block runs.
	/// </summary>
	public bool atacando;
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Poise pool that hits lower by 1 or 4; once below zero a stagger starts and it refills from
	/// resistenciavalue, e.g. value 3 minus 4 from ImpulsePunch gives -1.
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
	public float movetoback;
	/// <summary>
	/// Knockback durations: index 0 for ImpulsePunch and ImpulseKiblast (half of it for
	/// KiBlastStun), index 1 for ImpulseEspecial.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Wind-up lengths indexed by randomattack, so four entries are read.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// 0 lets a wind-up begin; 1 once it has begun, reset by the attack coroutines or when the
	/// target leaves range.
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
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Turns the probe direction 5 degrees about world up after each cast, so an 11-ray sweep
	/// covers 0 to 50 degrees from targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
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
	/// Non-zero blocks the damage checks below; each trigger entry that raises it sets it back to 0
	/// when its coroutine ends.
	/// </summary>
	public int hits;
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 until a fall begins, then latched at 1 (tip forward) or 2 (tip backward) because it is
	/// only assigned while still 0.
	/// </summary>
	public int caidoDirection;


	public virtual IEnumerator Start()
	{
		// Needs an object tagged Player when the enemy starts.
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;

		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		// Integer Random.Range excludes the upper bound, so the first move is 0 to 3.
		randomattack = UnityEngine.Random.Range(0, 4);
		// First wander target lies within 15 units of the player on x and z.
		pointtomove = new Vector3(
			UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15),
			Player.position.y,
			UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// Start runs as a coroutine, so the enemy stays inert for its first two seconds.
		control = false;
		yield return new WaitForSeconds(2f);
		control = true;
	}

	public virtual void FixedUpdate()
	{


		// Copy the timers into EnemyAnimator.timers slots 1 to 10 every step, with slots 8 and 9
		// both taking movetoback.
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
		// Read back each step, so kills saved by other enemies are included before this one adds
		// its own.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

		if (control == false)
		{
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}

		// disttopoint drives the re-pick of the wander target further down.
		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);

		if (caindo == false)
		{
			// Pins the body to a fixed height except while falling.
			float y = -1.53f;
			var _tmpvar_42 = transform.position;
			_tmpvar_42.y = y;
			transform.position = _tmpvar_42;
		}


		///Regiostrar Rotaçao
		var _tmpvar_54 = 0;
		// Zero the x and z components of the rotation quaternion unless falling.
		var _tmpvar_55 = transform.rotation;
		if (caindo == false) _tmpvar_55.z = _tmpvar_54;
		transform.rotation = _tmpvar_55;

		var _tmpvar_56 = 0;
		var _tmpvar_57 = transform.rotation;
		if (caindo == false) _tmpvar_57.x = _tmpvar_56;
		transform.rotation = _tmpvar_57;


		///Cair
		if (caindo == true)
		{
			// The fall side is chosen once: no knockback in progress means forward, knockback or
			// death means backward.
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if (movetoback == 0)
			{
				if (caidoDirection == 0)
					caidoDirection = 1;

				if (caidoDirection == 1)
				{
					// Lerps the pitch toward caindoRotation.x at speed/2 per second while sliding
					// forward.
					var forwardTilt = UnityEngine.Mathf.Lerp(
						transform.eulerAngles.x,
						caindoRotation.x,
						UnityEngine.Time.deltaTime * speed / 2);

					var fallAngles = transform.eulerAngles;
					fallAngles.x = forwardTilt;
					transform.eulerAngles = fallAngles;
					transform.Translate(Vector3.forward * UnityEngine.Time.deltaTime * speed);

				}
			}
			if (movetoback > 0 || destroyed == true)
			{
				if (caidoDirection == 0)
					caidoDirection = 2;

				if (caidoDirection == 2)
				{
					// Holding movetoback at 1 keeps this branch chosen every step and, while not
					// destroyed, keeps the knockback block below pushing backward too.
					movetoback = 1;
					var backwardTilt = UnityEngine.Mathf.LerpAngle(
					transform.eulerAngles.x,
						-caindoRotation.x,
						UnityEngine.Time.deltaTime * speed / 2);

					var fallAngles = transform.eulerAngles;
					fallAngles.x = backwardTilt;
					transform.eulerAngles = fallAngles;
					transform.Translate(Vector3.back * UnityEngine.Time.deltaTime * speed);
				}
			}
		}


		///BLAST
		Vector3 v = targetray.forward;
		// v starts at targetray.forward and is turned by stepAngle through the combo and dash
		// sweeps; s only receives hit results.
		RaycastHit s = new RaycastHit();


		// MenosVida is an overridable hook, empty here, called on every step while vida stays at
		// or below zero.
		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}

		if (destroyed == true)
		{
			// Dead enemies stop acting, show destroyedObj and drift backward; zeroing dist keeps
			// every range check at its closest value.
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}

		// Within 10 units of the wander point, pick a new one inside a 50-unit sphere around the
		// world origin, set to the player's height.
		if (disttopoint < 10)
		{
			pointtomove = UnityEngine.Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}

		if (destroyed == false)
		{
			// dist is frozen while a stagger is running.
			if ((Player != null) && (recomporresisttimer == 0) && destroyed == false)
				dist = Vector3.Distance(myTransform.position, Player.position);

			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				// Stagger: counts down resistenciacooldown with control off, refills poise and
				// grants invunecooldown seconds of invulnerability.
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}

			if (recomporresisttimer > 0)
			{
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// The countdown overshoots below zero on its last step, which marks the stagger's end:
			// face a random yaw, aim 50 units ahead and flee for scapecooldown.
			if (recomporresisttimer < 0)
			{
				var _tmpvar_96 = UnityEngine.Random.Range(0, 360);
				var _tmpvar_97 = transform.eulerAngles;
				_tmpvar_97.y = _tmpvar_96;
				transform.eulerAngles = _tmpvar_97;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
				control = true;
			}

			// Invulnerability cancels the current attack flag each step until it runs out.
			if (invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0)
				invuneravel = 0;

			///Ataques
			if (control == true)
			{
				// Anticipation only counts down while control is true; while it is above zero the
				// walking and attack-choice blocks are skipped.
				if (antecipationaction > 0)
					antecipationaction -= Time.deltaTime;
				if (antecipationaction < 0)
					antecipationaction = 0;
				///Combo
				if (inattacktimer > 0)
					inattacktimer -= Time.deltaTime;
				if (inattacktimer < 0)
					inattacktimer = 0;
				if ((invuneravel == 0) && (combotimer > 0))
				{
					// Combo phase: walk forward at speed and sweep 11 one-unit rays; the first hit
					// starts Punchs, which zeroes combotimer.
					combotimer -= Time.deltaTime;

					///BLAST
					var _tmpvar_104 = false;
					if (Player != null)
						posplayer = Player.position;

					newdist = Vector3.Distance(transform.position, posplayer);

					///Mover Frente
					if (_tmpvar_104 == false)
						transform.Translate(Vector3.forward * UnityEngine.Time.deltaTime * speed);

					// Once a ray hits, the flag stops further casts and v stops turning.
					for (var i = 0; i < 11; i++)
					{
						UnityEngine.Debug.DrawRay(targetray.position, v * 1f, UnityEngine.Color.yellow);
						if (_tmpvar_104 == false)
						{
							if (UnityEngine.Physics.Raycast(
								targetray.position,
								v,
								out s,
								1,
								layermask))
							{
								StartCoroutine(Punchs());
								_tmpvar_104 = true;
							}
							v = (stepAngle * v);
						}
					}
					// No ray hit but the player is under 2 units away: -0.1 sends the next block
					// into Punchs in this same step.
					if ((_tmpvar_104 == false) && !(newdist >= 2))
					{
						combotimer = -0.1f;
						_tmpvar_104 = true;
					}
				}
				// Reached by the fallback above or by the timer running out, so Punchs always
				// follows a combo.
				if (combotimer < 0)
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}

				///KiBlast
				if (kiblasttimer > 0)
					kiblasttimer -= Time.deltaTime;
				// The ki blast ends when its timer passes zero, releasing the attack flag.
				if (kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
				}

				///Dash
				if ((invuneravel == 0) && (dashtimer > 0))
				{
					// Dash phase: move at dashspeed with the effect shown, sweeping rays raydist
					// long; a hit, or getting under 2 units, ends in AttackPunch.
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * UnityEngine.Time.deltaTime * dashspeed);



					///BLAST
					var _tmpvar_104 = false;
					if (Player != null)
						posplayer = Player.position;

					newdist = Vector3.Distance(transform.position, posplayer);


					for (var i = 0; i < 11; i++)
					{
						UnityEngine.Debug.DrawRay(targetray.position, v * raydist, UnityEngine.Color.green);
						if ((_tmpvar_104 == false) &&
							UnityEngine.Physics.Raycast(
								targetray.position,
								v,
								out s,
								raydist,
								layermask))
						{
							StartCoroutine(AttackPunch());
							_tmpvar_104 = true;
						}
						v = (stepAngle * v);
					}
					if ((_tmpvar_104 == false) && !(newdist >= 2))
					{
						dashtimer = -0.1f;
						_tmpvar_104 = true;
					}
				}
				// Also reached when dashtimer runs out with no hit.
				if (dashtimer < 0)
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}



				///Especial
				if (especialtimer > 0)
					especialtimer -= Time.deltaTime;
				// The special ends when its timer passes zero.
				if (especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
				}


				///Rodar ao colidir
				if (rodaraocolidirTime > 0)
					rodaraocolidirTime -= Time.deltaTime;
				// While this runs after a Fire hit, every face-the-player rule is off.
				if (rodaraocolidirTime < 0)
					rodaraocolidirTime = 0;

				///Berserker
				if (Berserker > 0)
				{
					// Berserker forces invulnerability to zero each step and makes the enemy
					// ignore the hit types that require Berserker == 0.
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0)
					Berserker = 0;

				///Fuga;
				if ((scapetimer > 0) && (combotimer == 0) && (dashtimer == 0) && (especialtimer == 0) && (jumpbacktimer == 0) && (kiblasttimer == 0))
				{
					// Flee runs only when no other action timer is live, dashing forward while
					// slerping toward poss.
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * UnityEngine.Time.deltaTime * dashspeed);
					var _tmpvar_154 = Quaternion.LookRotation(
						poss - myTransform.position,
						transform.up * UnityEngine.Time.deltaTime);

					transform.rotation = UnityEngine.Quaternion.Slerp(
						myTransform.rotation,
						_tmpvar_154,
						UnityEngine.Time.deltaTime);

					scapetimer -= Time.deltaTime;
				}
				if (scapetimer < 0)
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}



				///Mover Posição
				if (transform.position.x > 25)
					jumpbacktimer = 0;
				// Outside the square from -25 to 25 on x or z, the backward hop is cancelled.
				if (transform.position.z > 25)
					jumpbacktimer = 0;
				if (transform.position.x < -25)
					jumpbacktimer = 0;
				if (transform.position.z < -25)
					jumpbacktimer = 0;

				///Pular pra trás
				if (jumpbacktimer > 0)
				{
					// Backward hop at walking speed for jumpbackcooldown seconds.
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * UnityEngine.Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0)
					jumpbacktimer = 0;


				///Deslize
				if (slide > 0)
				{
					// Slide pushes forward at five times its remaining time and pauses only while
					// combo and dash are both live.
					if ((combotimer == 0) || (dashtimer == 0))
					{
						transform.Translate(Vector3.forward * UnityEngine.Time.deltaTime * slide * 5);
						slide -= Time.deltaTime;
					}
				}
				if (slide < 0)
				{
					slide = 0;
					atacando = false;
				}



			}

			if (atacando == false)
			{
				// Outside an attack, a finished wind-up releases wait so a new one can start.
				if ((atacipationactiontime <= 0) && (wait > 0))
				{
					atacipationactiontime = 0;
					wait = 0;
				}
				if (atacipationactiontime <= 0)
					atacipationactiontime = 0;

			}

			// Knockback pushes backward at movetobackforce; when it ends the EnemyAnimator hit
			// flags are cleared.
			if (movetoback > 0)
			{
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * UnityEngine.Time.deltaTime * movetobackforce);
			}
			if (movetoback < 0)
			{
				movetoback = 0;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
			}

			///Sentido dos atques

			if (control == true)
			{
				if (antecipationaction == 0)
				{
					// Moves 0 and 1 walk toward the wander point until dist reaches distMin.
					if (((randomattack == 0) || (randomattack == 1)))
						if (!atacando
							&& (invuneravel == 0)
							&& (inattacktimer == 0)
							&& !(dist <= distMin)
							&& (scapetimer == 0)
							&& (slide == 0))
						{
							transform.Translate(Vector3.forward * speed * Time.deltaTime);
							var _tmpvar_184 = Quaternion.LookRotation(
								pointtomove - myTransform.position,
								transform.up * Time.deltaTime);

							transform.rotation = Quaternion.Slerp(
								myTransform.rotation,
								_tmpvar_184,
								rot * Time.deltaTime);

						}

					if (((randomattack == 2) || (randomattack == 3)))
					{
						if (!atacando
							&& (invuneravel == 0)
							&& (inattacktimer == 0)
							&& !(dist >= distMin)
							&& (scapetimer == 0)
							&& (jumpbacktimer == 0)
							&& (slide == 0)
							&& (combotimer == 0)
							&& (dashtimer == 0)
							&& (especialtimer == 0)
							&& (kiblasttimer == 0))
						{

							var i = 0;
							if (i == 0)
							{
								// Moves 2 and 3 inside distMin roll flee, backward hop or a combo,
								// each one third likely; outside distMin they walk toward the
								// wander point.
								var randjumpscape = UnityEngine.Random.Range(0, 3);
								UnityEngine.Debug.Log(randjumpscape);
								if (randjumpscape == 0)
									scapetimer = scapecooldown;

								if (randjumpscape == 1)
									jumpbacktimer = jumpbackcooldown;

								if (randjumpscape == 2)
								{
									atacando = true;
									Combo();
								}
								i++;
								UnityEngine.Debug.Log(i);
							}

						}

						if (!atacando
							&& (invuneravel == 0)
							&& (inattacktimer == 0)
							&& !(dist <= distMin)
							&& (scapetimer == 0)
							&& (jumpbacktimer == 0)
							&& (slide == 0))
						{

							transform.Translate(Vector3.forward * speed * Time.deltaTime);
							var _tmpvar_184 = Quaternion.LookRotation(
								pointtomove - myTransform.position,
								transform.up * Time.deltaTime);

							transform.rotation = Quaternion.Slerp(
								myTransform.rotation,
								_tmpvar_184,
								rot * Time.deltaTime);

						}

					}
				}



			}

			if (control == true && antecipationaction == 0)
			{

				if ((invuneravel == 0) && (scapetimer == 0))
				{

					if (atacipationactiontime == 0)
					{
						if (((randomattack == 0) || (randomattack == 1)))
						{
							// Moves 0 and 1 wind up inside distMin, e.g. distMin 3: dist 2.5
							// starts a wind-up, dist 3.5 clears wait and atacando.
							if (!(dist >= distMin))
							{
								UnityEngine.Debug.Log("area1");
								if (inattacktimer == 0)
								{
									if (wait == 0)
									{
										// randomattack indexes the wind-up length for the chosen
										// move.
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
							// Moves 2 and 3 wind up only while dist is strictly between 15 and 20.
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



					// The check runs before the decrement at the end of this block, so the attack
					// fires on the step after the wind-up goes below zero, and only if no other
					// action timer is live.
					if (atacando && (atacipationactiontime < 0))
					{
						if (((((((((randomattack == 0) && (kiblasttimer == 0)) && (dashtimer == 0)) && (especialtimer == 0)) && (jumpbacktimer == 0)) && (scapetimer == 0)) && (combotimer == 0))))
							Combo();


						if (((((((((randomattack == 1) && (combotimer == 0)) && (dashtimer == 0)) && (especialtimer == 0)) && (jumpbacktimer == 0)) && (scapetimer == 0)) && (kiblasttimer == 0))))
							StartCoroutine(Kiblast());


						if (((((((((randomattack == 2) && (combotimer == 0)) && (kiblasttimer == 0)) && (especialtimer == 0)) && (jumpbacktimer == 0)) && (scapetimer == 0)) && (dashtimer == 0))))
							StartCoroutine(Dash());


						if (((((((((randomattack == 3) && (combotimer == 0)) && (kiblasttimer == 0)) && (dashtimer == 0)) && (jumpbacktimer == 0)) && (scapetimer == 0)) && (especialtimer == 0))))
							StartCoroutine(Especial());
						// Resetting to 0 lets the range checks above arm the next wind-up.
						atacipationactiontime = 0;
					}
				}
				// The wind-up counts down only while control is on and no anticipation remains.
				if (atacipationactiontime > 0)
					atacipationactiontime -= Time.deltaTime;
			}

			///Sentido dos atques

			if (control == true)
			{
				//Girar Player
				if (randomattack == 0 || randomattack == 1)
				{
					// Turn toward the player at rotspeed while idle and within distMax for moves 0
					// and 1, or within 20 for moves 2 and 3.
					if ((((((invuneravel == 0) && (rodaraocolidirTime == 0)) && (inattacktimer == 0)) && (scapetimer == 0)) && (dashtimer == 0)) && (combotimer == 0))
					{
						if ((!(dist >= distMax)))
						{
							if ((Player != null))
							{
								var A1 = Quaternion.LookRotation(
									Player.position - myTransform.position,
									transform.up * UnityEngine.Time.deltaTime);

								transform.rotation = UnityEngine.Quaternion.Slerp(
									myTransform.rotation,
									A1,
									rotspeed * UnityEngine.Time.deltaTime);

							}
						}
					}
				}

				if (randomattack == 2 || randomattack == 3)
				{
					if ((((((invuneravel == 0) && (rodaraocolidirTime == 0)) && (inattacktimer == 0)) && (scapetimer == 0)) && (dashtimer == 0)) && (combotimer == 0))
					{
						if ((!(dist >= 20)))
						{
							if ((Player != null))
							{
								var A1 = Quaternion.LookRotation(
									Player.position - myTransform.position,
									transform.up * UnityEngine.Time.deltaTime);

								transform.rotation = UnityEngine.Quaternion.Slerp(
									myTransform.rotation,
									A1,
									rotspeed * UnityEngine.Time.deltaTime);

							}
						}
					}
				}
				//Gira se nao estiver atacando
				if (!atacando)
				{
					// Also keep facing the player during a wind-up that has lost its attack flag.
					if (invuneravel == 0)
					{
						if (rodaraocolidirTime == 0)
						{
							if (inattacktimer == 0)
							{
								if (!(atacipationactiontime <= 0))
								{
									if ((Player != null))
									{
										var A1 = Quaternion.LookRotation(
											Player.position - myTransform.position,
											transform.up * UnityEngine.Time.deltaTime);

										transform.rotation = UnityEngine.Quaternion.Slerp(
											myTransform.rotation,
											A1,
											rotspeed * UnityEngine.Time.deltaTime);

									}
								}
							}
						}
					}
				}
			}
		}

	}

	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the waits below delay only this
	/// collision's handling.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// Lets this entry reset hits only if it raised it itself.
		int hitsAtStart = hits;
		if ((colliderTrigger.gameObject.tag == "DeadZone"))
		{
			// caindo keeps one DeadZone entry from counting twice. Destroy is delayed 1 s so the
			// fall plays out.
			if (caindo == false)
			{
				hits++;
				inimigosmortos++;
				PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
				caindo = true;
				Destroy(gameObject, 1f);
			}
		}

		if ((rodaraocolidirTime == 0))
		{
			// Fire knocks the yaw to a random angle within 50 degrees of hitrot's yaw and mutes
			// player-facing for rodaraocolidirCooldown.
			if ((colliderTrigger.tag == "Fire"))
			{
				rodaraocolidirTime = rodaraocolidirCooldown;
				var hitrot = Quaternion.LookRotation(
					-transform.position,
					colliderTrigger.transform.position);

				transform.rotation = Quaternion.Euler(
					transform.rotation.x,
					UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50),
					transform.rotation.z);

			}
		}
		// Stun hit: one poise point and half the standard knockback.
		if (((Berserker == 0) && (scapetimer == 0) && (hits == 0)) && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			resistencia--;
			hits++;
			movetoback = movetobackcooldown[0] / 2;
		}

		if (invuneravel == 0)
		{
			if (((Berserker == 0) && (scapetimer == 0) && (hits == 0)) && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				// Punch hit holds control off for one second before taking 4 poise, so hits stays
				// raised, blocking other hits, for about 1.05 seconds.
				control = false;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hit1 = true;
				yield return new WaitForSeconds(1);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];

			}
			// Ki blast hit costs one poise and one life with standard knockback.
			if (((Berserker == 0) && (scapetimer == 0) && (hits == 0)) && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				resistencia--;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// The special hit ignores Berserker and flee, cancels every action and Berserker, and
			// uses the longer knockback.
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
		yield return new WaitForSeconds(.05f);
		// The 0.05 s hold keeps several triggers entered in one step from all landing.
		if (hits > hitsAtStart) hits = 0;
	}

	public virtual void Combo()
	{
		// Combo only arms the timers; FixedUpdate runs the advance and sweep, and inattacktimer
		// blocks new wind-ups meanwhile.
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	public virtual IEnumerator Punchs()
	{

		combotimer = 0;
		// Zeroing combotimer ends the advance, so only one Punchs starts per combo.
		GetComponent<EnemyAnimator>().combo = true;

		int randanim = 0;
		if (control == true)
		{
			if (invuneravel == 0)
			{
				// Spawns the hit object at target and parents it to the enemy so it follows.
				var combo = (GameObject)Instantiate(
					comboObj,
					target.transform.position,
					target.transform.rotation);

				combo.transform.parent = transform;
			}
		}

		var r = 0;
		// Four punches, each effect shown after 0.1 s and hidden 0.1 s later, about 0.8 s in all.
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


		// The next move is rolled before the final half-second recovery ends.
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;

		wait = 0;
	}

	public virtual IEnumerator Kiblast()
	{
		// Waits the whole kiblastcooldown before spawning, and spawns nothing if control is off or
		// invulnerability has started by then.
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;


		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control == true)
		{
			if (invuneravel == 0)
			{
				Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			}
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	public virtual IEnumerator Especial()
	{
		// Berserker armour runs alongside the special; the object spawns after one second and the
		// animator flag clears after especialcooldown in total.
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;


		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control == true)
		{
			if (invuneravel == 0)
			{
				Instantiate(especialObj, target.transform.position, target.transform.rotation);

			}
		}
		yield return new WaitForSeconds(especialcooldown - 1);
		randomattack = UnityEngine.Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}
	public virtual IEnumerator Dash()
	{
		// After a one-second delay, Berserker and the dash timers are set; FixedUpdate then moves
		// the dash and ends it in AttackPunch.
		antecipationaction = antecipationactioncooldown;

		yield return new WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	public virtual IEnumerator AttackPunch()
	{
		// Zeroing dashtimer stops a second AttackPunch from the dash block; after half a second
		// every attack flag is released and a new move is rolled.
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if (control == true)
		{
			if (invuneravel == 0)
			{
				Instantiate(dashObj, target.transform.position, target.transform.rotation);

			}
		}
		yield return new WaitForSeconds(.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;

		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}
	public virtual void MenosVida() { }

	public virtual void Main() { }
}
