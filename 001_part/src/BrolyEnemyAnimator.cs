/*
 * Drives an enemy through a set of countdown timers that are updated each physics step.
 * FixedUpdate mirrors several timers into the EnemyAnimator component, counts them down, moves and
 * turns the enemy, and uses randomattack (0 to 3) to choose between closing in, backing off and
 * which attack to start. The attack coroutines arm those timers, and while the combo or dash timer
 * runs, a ray hit starts Punchs or AttackPunch, which spawn objects and reroll randomattack.
 * OnTriggerEnter lowers vida and resistencia by collider name, starts a knockback through
 * movetoback, and records a DeadZone death in PlayerPrefs.
 */
using System;
using System.Collections;
using UnityEngine;
using Random=UnityEngine.Random;

[Serializable]
public class BrolyEnemyAnimator : MonoBehaviour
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
	public GameObject[] especialObjAnim;
	public float movetoback;
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	public float[] atacipationactioncooldown;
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
	private bool deadZoneCounted;

	/// <summary>
	/// stepAngle turns a direction 5 degrees about the vertical axis; the raycast fans apply it
	/// between rays, so 11 rays cover 50 degrees.
	/// </summary>
	public BrolyEnemyAnimator()
	{
		stepAngle = Quaternion.AngleAxis(5F, Vector3.up);
	}

	/// <summary>
	/// Runs as a coroutine: it picks a random heading, loads the kill count (GetInt gives 0 when
	/// the key is absent), picks a wander point within 15 units of the player on x and z, and keeps
	/// control off for the first 2 seconds.
	/// </summary>
	public virtual IEnumerator Start()
	{
		Player = ((GameObject)GameObject.FindGameObjectWithTag("Player")).transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		// resistencia falls as hits land and is refilled from resistenciavalue here and again
		// whenever it drops below zero in FixedUpdate.
		resistencia = resistenciavalue;
		((GameObject)destroyedObj).active=false;
		((GameObject)dasheffectobj).active=false;
		// With int arguments the upper bound is excluded, so randomattack is 0, 1, 2 or 3, and
		// each value selects one of the four attack coroutines later.
		randomattack = UnityEngine.Random.Range(0, 4);
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
	}

	/// <summary>
	/// Timers are copied into EnemyAnimator before this step's countdowns, so the animator sees the
	/// values left by the previous step.
	/// </summary>
	public virtual void FixedUpdate()
	{
		((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).timers[1]=combotimer;
		((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).timers[2]=dashtimer;
		((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).timers[3]=kiblasttimer;
		((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).timers[4]=especialtimer;
		((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).timers[5]=scapetimer;
		((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).timers[6]=recomporresisttimer;
		((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).timers[7]=dist;
		((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).timers[8]=movetoback;
		((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).timers[9]=movetoback;
		((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).timers[10]=jumpbacktimer;
		// Re-read every step so the count includes deaths written to PlayerPrefs by other
		// instances of this component.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// Losing control cancels any pending attack timers and releases the attacking flag.
		if(!((bool)control))
		{
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}
		if(invuneravel > 0)
		{
		}
		if(invuneravel < 0)
		{
		}
		myTransform = transform;
		// disttopoint decides below when the wander point has been reached and a new one must be
		// chosen.
		disttopoint = ((float)Vector3.Distance(myTransform.position, pointtomove));
		{
			// Pins the height every step, so the local-forward translations used for movement
			// cannot lift or sink the enemy.
			Vector3 fixedPosition = transform.position;
			fixedPosition.y = -1.53F;
			transform.position = fixedPosition;
		}
		{
			Quaternion fixedRotationZ = transform.rotation;
			fixedRotationZ.z = 0;
			transform.rotation = fixedRotationZ;
		}
		{
			Quaternion fixedRotationX = transform.rotation;
			fixedRotationX.x = 0;
			transform.rotation = fixedRotationX;
		}
		// left starts as targetray's forward direction and is turned by stepAngle inside the
		// raycast fans below.
		Vector3 left = targetray.forward;
		RaycastHit hit = default(RaycastHit);
		// destroyed is never set back to false in this component, so once vida reaches zero the
		// enemy drifts backward with control off for good.
		if(vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		if(destroyed)
		{
			control = false;
			((GameObject)destroyedObj).active=true;
			transform.Translate((-Vector3.forward * movetobackforce * Time.deltaTime));
			dist = 0;
		}
		// Within 10 units of the wander point a new one is picked: a random point within 50 units
		// of the world origin, at the player's height.
		if(disttopoint < 10)
		{
			pointtomove = ((Vector3)UnityEngine.Random.insideUnitSphere * 50);
			pointtomove.y = Player.position.y;
		}
		if(!destroyed)
		{
			// dist is refreshed only while recomporresisttimer is exactly 0, so during recovery it
			// keeps its last value.
			if(Player != null && recomporresisttimer == 0 && destroyed == false)
			{
				dist = ((float)Vector3.Distance(myTransform.position, Player.position));
			}
			// Going below zero starts a recovery: resistencia is refilled, recomporresisttimer
			// holds control off, and invuneravel blocks most damage for invunecooldown.
			if(resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if(recomporresisttimer > 0)
			{
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// Recovery ends when the timer overshoots below zero: the enemy faces a random heading
			// and flees via scapetimer toward poss, a point 50 units ahead along it.
			if(recomporresisttimer < 0)
			{
				int randomAngle = UnityEngine.Random.Range(0, 360);
				Vector3 angles = this.transform.eulerAngles;
				angles.y = randomAngle;
				((Transform)this.transform).eulerAngles = angles;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = (transform.position + transform.forward * 50);
				control = true;
			}
			// While invuneravel counts down, atacando is forced off; the clamp below snaps any
			// overshoot to exactly 0, which the many == 0 checks rely on.
			if(invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if(invuneravel < 0)
			{
				invuneravel = 0;
			}
			if(invuneravel > 0 && invuneravel < 1)
			{
			}
			// With control off these countdowns stop, and the check at the start of the next step
			// zeroes the five attack timers.
			if(control == true)
			{
				// Most timers here count down while positive and then snap a negative overshoot
				// back to 0; combotimer and dashtimer instead use a negative value as a trigger.
				if(antecipationaction > 0)
				{
					antecipationaction -= Time.deltaTime;
				}
				if(antecipationaction < 0)
				{
					antecipationaction = 0;
				}
				if(inattacktimer > 0)
				{
					inattacktimer -= Time.deltaTime;
				}
				if(inattacktimer < 0)
				{
					inattacktimer = 0;
				}
				// Combo phase: the enemy walks forward and fans 11 rays of length 1 from
				// targetray, turning the ray only until something on layermask is hit.
				if(invuneravel == 0)
				{
					if(combotimer > 0)
					{
						combotimer -= Time.deltaTime;
						bool hasHit = false;
						if(Player != null)
						{
							posplayer = Player.position;
						}
						newdist = ((float)Vector3.Distance(transform.position, posplayer));
						if(hasHit == false)
						{
							transform.Translate((Vector3.forward * Time.deltaTime * speed));
						}
						{
							int rayIndex = 0;
							while(rayIndex < 11)
							{
								Debug.DrawRay(targetray.position, (left * 1), Color.yellow);
								if(hasHit == false)
								{
									if(Physics.Raycast(targetray.position, left, out hit, 1, layermask))
									{
										// StartCoroutine runs Punchs up to its first yield at
										// once, and Punchs zeroes combotimer there, so a hit ends
										// this combo phase in the same step.
										StartCoroutine(Punchs());
										hasHit = true;
									}
									left = (stepAngle * left);
								}
								rayIndex++;
							}
						}
						// Coming within 2 units of the player with no ray hit forces combotimer to
						// -0.1, so the check below fires Punchs in this same step.
						if(hasHit == false && newdist < 2)
						{
							combotimer = -0.1F;
							hasHit = true;
						}
					}
				}
				// A negative combotimer, whether it ran out or was forced to -0.1, starts the
				// punches once and returns the timer to 0.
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
				// Dash phase mirrors the combo at dashspeed with rays of length raydist; here the
				// ray keeps turning after a hit, and a hit or reaching 2 units leads to
				// AttackPunch.
				if(invuneravel == 0)
				{
					if(dashtimer > 0)
					{
						((GameObject)dasheffectobj).active=true;
						dashtimer -= Time.deltaTime;
						transform.Translate((Vector3.forward * Time.deltaTime * dashspeed));
						bool hasHit = false;
						if(Player != null)
						{
							posplayer = Player.position;
						}
						newdist = ((float)Vector3.Distance(transform.position, posplayer));
						{
							int rayIndex = 0;
							while(rayIndex < 11)
							{
								Debug.DrawRay(targetray.position, (left * raydist), Color.green);
								if(hasHit == false)
								{
									if(Physics.Raycast(targetray.position, left, out hit, raydist, layermask))
									{
										StartCoroutine(AttackPunch());
										hasHit = true;
									}
								}
								left = (stepAngle * left);
								rayIndex++;
							}
						}
						if(hasHit == false && newdist < 2)
						{
							dashtimer = -0.1F;
							hasHit = true;
						}
					}
				}
				// Dash expiry hides the dash effect and fires AttackPunch, which zeroes dashtimer
				// before its first yield.
				if(dashtimer < 0)
				{
					((GameObject)dasheffectobj).active=false;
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
				{
					rodaraocolidirTime -= Time.deltaTime;
				}
				if(rodaraocolidirTime < 0)
				{
					rodaraocolidirTime = 0;
				}
				// While Berserker runs, invuneravel is held at 0, and OnTriggerEnter rejects every
				// damage case except ImpulseEspecial, which also clears Berserker.
				if(Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if(Berserker < 0)
				{
					Berserker = 0;
				}
				// Escape: run forward at dashspeed while turning toward poss; with Time.deltaTime
				// as the Slerp factor, only a small part of the turn happens each step.
				if(scapetimer > 0)
				{
					((GameObject)dasheffectobj).active=true;
					transform.Translate((Vector3.forward * Time.deltaTime * dashspeed));
					Quaternion rotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if(scapetimer < 0)
				{
					((GameObject)dasheffectobj).active=false;
					scapetimer = 0;
				}
					// Leaving the square from -25 to 25 on x or z cancels a backward jump at once.
					if(transform.position.x > 25)
					{
						jumpbacktimer = 0;
					}
					if(transform.position.z > 25)
					{
						jumpbacktimer = 0;
					}
					if(transform.position.x < -25)
					{
						jumpbacktimer = 0;
					}
					if(transform.position.z < -25)
					{
						jumpbacktimer = 0;
					}
					if(jumpbacktimer > 0)
					{
						jumpbacktimer -= Time.deltaTime;
						transform.Translate((-Vector3.forward * Time.deltaTime * speed));
					}
					if(jumpbacktimer < 0)
					{
						jumpbacktimer = 0;
					}
				// slide pushes forward at slide times 5 units per second while shrinking by the
				// elapsed time; the check passes unless both combotimer and dashtimer are nonzero.
				if(slide > 0)
				{
					if(combotimer == 0 || dashtimer == 0)
					{
						transform.Translate((Vector3.forward * Time.deltaTime * slide * 5));
						slide -= Time.deltaTime;
					}
				}
				if(slide < 0)
				{
					slide = 0;
					atacando = false;
				}
			}
			// Once no attack is active and no wind-up is pending, wait is cleared so a new wind-up
			// can be armed below.
			if(atacando == false && atacipationactiontime <= 0 && wait > 0)
			{
				atacipationactiontime = 0;
				wait = 0;
			}
			// movetoback is the knockback set by OnTriggerEnter: the enemy slides backward at
			// movetobackforce until it expires, and expiry clears EnemyAnimator's hit flags.
			if(movetoback > 0)
			{
				movetoback -= Time.deltaTime;
				transform.Translate((-Vector3.forward * movetobackforce * Time.deltaTime));
			}
			if(movetoback < 0)
			{
				movetoback = 0;
				((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).hit = false;
				((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).hit1 = false;
				((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).hitImpact = false;
			}
			///////////MOVIMENTO DE ATAQUE//////////////
			if(control == true && antecipationaction == 0)
			{
				// Styles 0 and 1 simply walk toward pointtomove while farther than distMin.
				if(randomattack == 0 || randomattack == 1)
				{
					if(atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
					{
						transform.Translate((Vector3.forward * speed * Time.deltaTime));
						Quaternion rotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rot * Time.deltaTime);
					}
				}
				if(randomattack == 2 || randomattack == 3)
				{
					// Styles 2 and 3 keep their distance: inside distMin they escape, jump back or
					// start Combo, and outside it they walk toward pointtomove.
					if(atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						// Range(0, 3) gives 0, 1 or 2, one for each branch below.
						int choice = UnityEngine.Random.Range(0, 3);
						Debug.Log(choice);
						if(choice == 0)
						{
							scapetimer = scapecooldown;
						}
						if(choice == 1)
						{
							jumpbacktimer = jumpbackcooldown;
						}
						if(choice == 2)
						{
							StartCoroutine(Combo());
							atacando = true;
						}
					}
					if(atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate((Vector3.forward * speed * Time.deltaTime));
						Quaternion rotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rot * Time.deltaTime);
					}
				}
			}
			/////////////////ATAQUES//////////////////////
			if(control == true && antecipationaction == 0)
			{
				if(invuneravel == 0 && scapetimer == 0)
				{
					// POINT MORE INIMIGO TO ATTACK
					if(randomattack == 0 || randomattack == 1)
					{
						// Styles 0 and 1 wind up inside distMin, styles 2 and 3 only between 15
						// and 20 units; the length is read from atacipationactioncooldown by
						// style, so it needs four entries, and wait = 1 stops the wind-up
						// restarting each step.
						if(dist < distMin && inattacktimer == 0)
						{
							if(wait == 0)
							{
								atacipationactiontime = atacipationactioncooldown[(int)randomattack];
								atacando = true;
							}
							wait = 1;
						}
					}
					if(randomattack == 2 || randomattack == 3)
					{
						if(dist > 15 && dist < 20 && inattacktimer == 0)
						{
							if(wait == 0)
							{
								atacipationactiontime = atacipationactioncooldown[(int)randomattack];
								atacando = true;
							}
							wait = 1;
						}
					}
					// POINT MORE INIMIGO TO ATTACK
					if(atacando == true && atacipationactiontime < 0)
					{
						if(randomattack == 0 && combotimer == 0)
						{
							StartCoroutine(Combo());
						}
						if(randomattack == 1 && kiblasttimer == 0)
						{
							StartCoroutine(Kiblast());
						}
						if(randomattack == 2 && dashtimer == 0)
						{
							StartCoroutine(Dash());
						}
						if(randomattack == 3 && especialtimer == 0)
						{
							StartCoroutine(Especial());
						}
						atacipationactiontime = 0;
					}
				}
				// POINT MORE INIMIGO TO ATTACK
				if(dist > distMin)
				{
				}
				if(atacipationactiontime > 0)
				{
					atacipationactiontime -= Time.deltaTime;
				}
				// POINT MORE INIMIGO TO ATTACK
			}
			///////////ROITAÇÃO/////////////////
			if(control == true)
			{
				// Styles 0 and 1 turn toward the player within distMax, styles 2 and 3 within 20,
				// and only while no attack, escape or rodaraocolidirTime timer is running.
				if(randomattack == 0 || randomattack == 1)
				{
					if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
					{
						Quaternion rotation = default(Quaternion);
						if(Player != null)
						{
							rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						}
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
					}
				}
				if(randomattack == 2 || randomattack == 3)
				{
					if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
					{
						Quaternion rotation = default(Quaternion);
						if(Player != null)
						{
							rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						}
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
					}
				}
				/////////ROITAÇÃO ATACANDO//////////////
				if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacando == false)
				{
					if(atacipationactiontime > 0)
					{
						Quaternion rotation = default(Quaternion);
						if(Player != null)
						{
							rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						}
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
					}
				}
			}
		}
	}

	/// <summary>
	/// Unity runs this as a coroutine. hits lets only one damage case apply per trigger window, and
	/// the trigger that set it clears it 0.05 s after its last wait.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// Example: hits is 0 on entry and ImpulseKiblast raises it to 1, so 0.05 s later this call
		// resets it; a second trigger inside that window sees hits 1, applies nothing and leaves
		// it alone.
		int hitsAtEntry = hits;
		// deadZoneCounted stops one death from being counted twice. The count persists through
		// PlayerPrefs.
		if(((string)((Component)colliderTrigger).gameObject.tag) == "DeadZone" && !deadZoneCounted)
		{
			deadZoneCounted = true;
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			GameObject.Destroy(((Component)this).gameObject, 1);
		}
		// A Fire-tagged contact sets the y angle to a random value within 50 degrees of hitrot's,
		// and rodaraocolidirTime blocks repeats and the turning in FixedUpdate until it expires.
		if(rodaraocolidirTime == 0)
		{
			if(((Component)colliderTrigger).tag == "Fire")
			{
				rodaraocolidirTime = rodaraocolidirCooldown;
				Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
				transform.rotation = Quaternion.Euler(transform.rotation.x, (float)UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
			}
		}
		////DANO POR TIPO DE ATAQUE///
		if(Berserker == 0 && scapetimer == 0 && hits == 0)
		{
			// KiBlastStun costs one resistencia and gives half the first knockback duration, but
			// no vida, and it is checked even while invuneravel is running.
			if(((GameObject)colliderTrigger.gameObject).name == "KiBlastStun")
			{
				if(resistencia > 0)
				{
				}
				if(resistencia <= 0)
				{
				}
				resistencia -= 1;
				hits = hits + 1;
				movetoback = (float)movetobackcooldown[0] / 2;
			}
		}
		if(invuneravel == 0)
		{
			if(Berserker == 0 && scapetimer == 0 && hits == 0)
			{
				// ImpulsePunch takes control away for one second; the resistencia loss and
				// knockback come after that wait, so hits stays raised and this trigger's window
				// lasts about 1.05 s.
				if(((GameObject)colliderTrigger.gameObject).name == "ImpulsePunch")
				{
					control = false;
					if(resistencia > 0)
					{
					}
					if(resistencia <= 0)
					{
					}
					vida -= 1;
					hits = hits + 1;
					((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).hit1 = true;
					yield return new WaitForSeconds(1);
					control = true;
					resistencia -= 4;
					movetoback = movetobackcooldown[0];
				}
			}
			if(Berserker == 0 && scapetimer == 0 && hits == 0)
			{
				if(((GameObject)colliderTrigger.gameObject).name == "ImpulseKiblast")
				{
					if(resistencia > 0)
					{
					}
					if(resistencia <= 0)
					{
					}
					resistencia -= 1;
					vida -= 1;
					hits = hits + 1;
					((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).hit = true;
					movetoback = movetobackcooldown[0];
				}
			}
			///////////////QUANDO COMBO É ATIVADO////////////////
			if(hits == 0)
			{
				// ImpulseEspecial ignores Berserker and scapetimer, cancels every running attack
				// timer and Berserker, and uses the second knockback duration, so
				// movetobackcooldown needs two entries.
				if(((GameObject)colliderTrigger.gameObject).name == "ImpulseEspecial")
				{
					dashtimer = 0;
					combotimer = 0;
					especialtimer = 0;
					kiblasttimer = 0;
					scapetimer = 0;
					((GameObject)dasheffectobj).active=false;
					Berserker = 0;
					atacando = false;
					if(resistencia > 0)
					{
					}
					resistencia -= 4;
					vida -= 1;
					hits = hits + 1;
					((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).hitImpact = true;
					movetoback = movetobackcooldown[1];
				}
			}
		}
		yield return new WaitForSeconds(0.05F);
		if(hits > hitsAtEntry)
		{
			hits = 0;
		}
	}

	/// <summary>
	/// Arms the combo phase after a 1 s delay, with inattacktimer set to the same length so
	/// approaching and turning stop while it runs.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		yield return new WaitForSeconds(1);
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	/// <summary>
	/// Spawns comboObj as a child when allowed, then for each of four effects waits 0.1 s, shows
	/// it, waits 0.1 s and hides it, so punchseffects needs four entries; after 0.8 s of punches
	/// and a 0.5 s pause it rerolls the style and clears the attack state.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;
		((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).combo = true;
		int randanim = 0;
		if(control == true)
		{
			if(invuneravel == 0)
			{
				GameObject combo = ((GameObject)UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation));
				((Transform)combo.transform).parent = transform;
			}
		}
		int r = 0;
		while(r < 4)
		{
			((GameObject)speedbody).active=false;
			if(r == 0)
			{
				yield return new WaitForSeconds(0.1F);
				((GameObject)((GameObject[])punchseffects)[r]).active=true;
			}
			if(r == 1)
			{
				yield return new WaitForSeconds(0.1F);
				((GameObject)((GameObject[])punchseffects)[r]).active=true;
			}
			if(r == 2)
			{
				yield return new WaitForSeconds(0.1F);
				((GameObject)((GameObject[])punchseffects)[r]).active=true;
			}
			if(r == 3)
			{
				yield return new WaitForSeconds(0.1F);
				((GameObject)((GameObject[])punchseffects)[r]).active=true;
			}
			yield return new WaitForSeconds(0.1F);
			((GameObject)((GameObject[])punchseffects)[r]).active=false;
			Debug.Log(randanim);
			r++;
		}
		((GameObject)speedbody).active=true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5F);
		atacando = false;
		((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).combo = false;
		wait = 0;
	}

	/// <summary>
	/// antecipationaction holds off approaching and attack choice in FixedUpdate until it counts
	/// down; after kiblastcooldown, kiblastObj spawns at target if control is on and invuneravel is
	/// 0.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control == true)
		{
			if(invuneravel == 0)
			{
				UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			}
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Berserker blocks most incoming damage while especialObjAnim[0] shows for 1 s, after which
	/// especialObj spawns at target if allowed and the animator flag is cleared.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).especial = true;
		((GameObject)((GameObject[])especialObjAnim)[0]).active=true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if(control == true)
		{
			if(invuneravel == 0)
			{
				UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
			}
		}
		((GameObject)((GameObject[])especialObjAnim)[0]).active=false;
		randomattack = UnityEngine.Random.Range(0, 4);
		((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).especial = false;
		wait = 0;
	}

	/// <summary>
	/// After a 1 s wind-up this arms dashtimer, inattacktimer and Berserker, so FixedUpdate's dash
	/// phase runs with most damage blocked.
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
	/// Zeroes dashtimer before the first yield so the dash phase stops at once, then spawns dashObj
	/// when allowed and after 0.5 s clears the attack state and rerolls randomattack.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).powerPunch = true;
		if(control == true)
		{
			if(invuneravel == 0)
			{
				UnityEngine.Object.Instantiate(dashObj, target.transform.position, target.transform.rotation);
			}
		}
		yield return new WaitForSeconds(0.5F);
		((EnemyAnimator)GetComponent(typeof(EnemyAnimator))).powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		((GameObject)dasheffectobj).active=false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	public virtual void MenosVida()
	{
	}
}
