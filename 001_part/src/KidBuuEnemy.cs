/*
 * Drives one melee enemy on each physics step. FixedUpdate counts down a set of per-action timers,
 * moves and turns the enemy, and picks one of four attacks by the value of randomattack. The
 * coroutines Combo, Kiblast, Dash, Especial, Punchs and AttackPunch arm those timers after a
 * delay, spawn attack objects at target's position and reroll randomattack when they finish, so
 * each attack is a coroutine plus the FixedUpdate steps that act while its timer is positive.
 * OnTriggerEnter applies hits by lowering vida and resistencia and setting the pushback timer
 * movetoback; once resistencia drops below zero, FixedUpdate runs a knockdown, invulnerability and
 * escape sequence. Most timers share a pattern: positive means active and counts down by
 * Time.deltaTime, negative marks the step it ran out and is then clamped, and zero means idle,
 * which is what most guards test.
 */
using System;
using UnityEngine;
using System.Collections;



	[Serializable]
	public class KidBuuEnemy : MonoBehaviour
	{
	    /// <summary>
	    /// When false, FixedUpdate freezes every action timer and skips movement and attack choice.
	    /// Start holds it false for the first two seconds, and an ImpulsePunch hit holds it false
	    /// for one second.
	    /// </summary>
	    public bool control;

		/// <summary>
		/// Set when an attack is armed and cleared when an attack ends or a knockdown starts; while
		/// it is set, walking and the ranged retreat choices are blocked.
		/// </summary>
		public bool atacando;

		/// <summary>
		/// Hit points. Each impulse hit removes one, and at zero or below FixedUpdate marks the
		/// enemy destroyed.
		/// </summary>
		public int vida;

		public Transform Player;

		public Transform myTransform;

		public Animation anim;

		/// <summary>
		/// Seconds of invulnerability after a knockdown. While positive, hit clips move to high
		/// animation layers, attacks and movement pause, impulse hits are ignored, and the last
		/// second plays the getting-up clip.
		/// </summary>
		public float invuneravel;

		public float invunecooldown;

		/// <summary>
		/// Stagger points lowered by hits. Once below zero, FixedUpdate refills it from
		/// resistenciavalue and starts the knockdown through recomporresisttimer and invuneravel.
		/// </summary>
		public int resistencia;

		public int resistenciavalue;

		/// <summary>
		/// Knockdown countdown. The fallen clip plays while between 1 and 3 seconds remain.
		/// </summary>
		public float recomporresisttimer;

		public float resistenciacooldown;

		public float speed;

		public float rotspeed;

		public float dashspeed;

		public GameObject target;

		public Transform targetray;

		/// <summary>
		/// Reach of the dash attack's probes; the combo dash probes only 1 unit ahead.
		/// </summary>
		public float raydist;

		/// <summary>
		/// Holds the running attack's duration. While it is nonzero, walking, new wind-ups and
		/// turning toward the player are held off.
		/// </summary>
		public float inattacktimer;

		/// <summary>
		/// Combo dash duration. Writing -0.1 ends the dash early and fires the punch string on the
		/// same step.
		/// </summary>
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

		public GameObject especialObjAnim;

		public float movetoback;

		/// <summary>
		/// Index 0 is used for ordinary hits (halved for KiBlastStun) and index 1 for
		/// ImpulseEspecial, so it needs at least two entries.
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
		/// Latch set to 1 once a wind-up is armed, so the wind-up is not re-armed on every step in
		/// range; attack coroutines reset it to 0.
		/// </summary>
		public int wait;

		/// <summary>
		/// Lockout set by Kiblast, Especial, Dash and AttackPunch. While above zero, no new
		/// movement or attack decision is made.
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
		/// While positive, FixedUpdate holds invuneravel at zero and OnTriggerEnter ignores stun,
		/// punch and ki-blast hits; ImpulseEspecial still lands and clears it.
		/// </summary>
		public float Berserker;

		public float Berserkercooldown;

		public bool destroyed;

		public GameObject destroyedObj;

		/// <summary>
		/// Distance to the player, refreshed each step while alive and compared against distMin,
		/// distMax and the fixed 15 to 20 and 20 ranges.
		/// </summary>
		public float dist;

		public float distMax;

		public float distMin;

		/// <summary>
		/// 0 combo, 1 ki blast, 2 dash, 3 special. Types 0 and 1 close in on the player, while 2
		/// and 3 keep their distance. Each attack rerolls it in 0..3 when it ends.
		/// </summary>
		public int randomattack;

		public LayerMask layermask;

		/// <summary>
		/// A 5-degree turn about the up axis. Applied between eleven probes, it fans the attack
		/// raycasts from 0 to 50 degrees off targetray's forward, to one side only.
		/// </summary>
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

		/// <summary>
		/// Mirrors the PlayerPrefs key InimigosMortos and is reread every step, so a kill counted
		/// by any enemy shows up here.
		/// </summary>
		public int inimigosmortos;

        public KidBuuEnemy()
        {
            stepAngle = Quaternion.AngleAxis((float) 5, Vector3.up);
        }

        /// <summary>
        /// Runs as a coroutine. It sets a random yaw, fills resistencia, hides the effect objects,
        /// picks the first attack and a wander point within 15 units of the player on x and z, then
        /// keeps control off for two seconds. An object tagged Player must exist.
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
			pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
			// With the dash clip on layer -1, PowerPunch on layer 3 and every clip on layer 0 take
			// priority over it.
			anim["dash_001"].layer = -1;
			anim["PowerPunch"].layer = 3;
			inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
            control = false;
			yield return new WaitForSeconds(2);
            control = true;
		}

		public virtual void FixedUpdate()
		{
			inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

			// While invulnerable, the fall and hit clips are raised to layers 9 and 10 so they win
			// over movement and attack clips; afterwards they drop back to 0 and the dash returns
			// to -1.
			if (invuneravel > 0)
			{
				anim["caido_001"].layer = 9;
				anim["HitImpact"].layer = 10;
				anim["Hit"].layer = 10;
				anim["Hit_001"].layer = 10;
				anim["dash_001"].layer = 10;
			}

			if (invuneravel <= 0)
			{
				anim["caido_001"].layer = 0;
				anim["HitImpact"].layer = 0;
				anim["Hit"].layer = 0;
				anim["Hit_001"].layer = 0;
				anim["dash_001"].layer = -1;
			}
			myTransform = transform;
			disttopoint = Vector3.Distance(myTransform.position, pointtomove);
			// Pins the height to a fixed y, then clears the x and z parts of the rotation
			// quaternion to keep the body upright.
			transform.position = new Vector3(transform.position.x, (float) -1.53f, transform.position.z);
			Quaternion flatRotation = transform.rotation;
			flatRotation.z = (float) 0;
			transform.rotation = flatRotation;
			flatRotation = transform.rotation;
			flatRotation.x = (float) 0;
			transform.rotation = flatRotation;
			// Copied once per step and rotated in place by the probe loops. If both the combo and
			// dash loops run in one step, the second fan starts where the first one stopped.
			Vector3 forward = targetray.forward;
			RaycastHit hit = default(RaycastHit);
			// MenosVida has an empty body here, so the effect is that destroyed stays true. Every
			// later step then replays the hit clip and slides backward, and the rest of the logic
			// is skipped.
			if (vida <= 0)
			{
				MenosVida();
				destroyed = true;
			}
			if (destroyed)
			{
				control = false;
				anim.CrossFade("HitImpact", (float) 0.3);
				destroyedObj.active = true;
				transform.Translate((((-Vector3.forward) * movetobackforce) * Time.deltaTime));
			}
			// Once within 10 units of the wander point, a new one is picked within 50 units of the
			// world origin, at the player's height.
			if (disttopoint < 10)
			{
				pointtomove = UnityEngine.Random.insideUnitSphere * 50;
				pointtomove.y = Player.position.y;
			}
			if (!destroyed)
			{
				if (Player != null)
				{
					dist = Vector3.Distance(myTransform.position, Player.position);
				}
				// Example: with resistenciavalue 5, an ImpulsePunch takes 4 and a KiBlastStun
				// takes 1, leaving 0. The next hit makes it -1, and this step refills it to 5 and
				// starts both the knockdown and invulnerability timers.
				if (resistencia < 0)
				{
					Debug.Log("aaaaaa");
					recomporresisttimer = resistenciacooldown;
					resistencia = resistenciavalue;
					invuneravel = invunecooldown;
				}
				if (recomporresisttimer > 0)
				{
					if (recomporresisttimer > 1 && recomporresisttimer < 3)
					{
						anim.CrossFade("caido_001", (float) 0.3);
					}
					recomporresisttimer -= Time.deltaTime;
				}
				// The recovery timer only goes negative in the step it runs out. That step picks a
				// random heading and starts an escape dash steering toward poss, a world point 50
				// units ahead along that heading.
				if (recomporresisttimer < 0)
				{
					int by = UnityEngine.Random.Range(0, 360);
					Vector3 eulerAngles2 = transform.eulerAngles;
					eulerAngles2.y = (float)by;
					transform.eulerAngles = eulerAngles2;
					scapetimer = scapecooldown;
					recomporresisttimer = 0;
					poss = transform.position + transform.forward * 50;
				}
				// Clearing atacando here means the enemy gets up without an attack still pending.
				if (invuneravel > 0)
				{
					atacando = false;
					invuneravel -= Time.deltaTime;
				}
				if (invuneravel < 0)
				{
					invuneravel = 0;
				}
				if (invuneravel > 0 && invuneravel < 1)
				{
					anim.CrossFade("levantar", (float) 0.3);
				}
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
					// Combo dash: the enemy runs forward at speed. The first probe that hits
					// layermask within 1 unit starts Punchs, which zeroes combotimer at once, and
					// var stops further probes. If no probe hits and the player is within 2 units,
					// combotimer becomes -0.1 so the block below fires the punches.
					if (invuneravel == 0 && combotimer > 0)
					{
						combotimer -= Time.deltaTime;
						int var = 0;
						if (Player != null)
						{
							posplayer = Player.position;
						}
						newdist = Vector3.Distance(transform.position, posplayer);
						if (var == 0)
						{
							transform.Translate(Vector3.forward * Time.deltaTime * speed);
							anim.CrossFade("dash_001", (float) 0.3);
						}
						for (int i = 0; i < 11; i++)
						{
							Debug.DrawRay(targetray.position, forward * (float) 1, Color.yellow);
							if (var == 0)
							{
								if (UnityEngine.Physics.Raycast(targetray.position, forward, out hit, (float) 1, layermask))
								{
									anim.Stop("dash_001");
									StartCoroutine(Punchs());
                                    var = 1;
								}
								forward = stepAngle * forward;
							}
						}
						if (var == 0 && newdist < 2)
						{
							combotimer = -0.1f;
							var = 1;
						}
					}
					// Reached when the dash ran out of time or closed within 2 units. Either way
					// the punch string starts and wait is released.
					if (combotimer < 0)
					{
						anim.Stop("dash_001");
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
					// Dash attack with the same scheme at dashspeed and raydist. A probe hit
					// starts AttackPunch, which zeroes dashtimer; closing within 2 units ends the
					// dash through the block below.
					if (invuneravel == 0 && dashtimer > 0)
					{
						dasheffectobj.active = true;
						dashtimer -= Time.deltaTime;
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						anim.CrossFade("dash_001", (float) 0.3);
						int var2 = 0;
						if (Player != null)
						{
							posplayer = Player.position;
						}
						newdist = Vector3.Distance(transform.position, posplayer);
						for (int i = 0; i < 11; i++)
						{
							Debug.DrawRay(targetray.position, forward * raydist, Color.green);
							if (var2 == 0 && UnityEngine.Physics.Raycast(targetray.position, forward, out hit, (float) raydist, layermask))
							{
								anim.CrossFade("PowerPunch", (float) 0.3);
								StartCoroutine(AttackPunch());
								var2 = 1;
							}
							forward = stepAngle * forward;
						}
						if (var2 == 0 && newdist < 2)
						{
							dashtimer = -0.1f;
							var2 = 1;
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
					// Keeps invuneravel at zero for the whole berserk window, so a knockdown
					// cannot grant invulnerability during it.
					if (Berserker > 0)
					{
						invuneravel = 0;
						Berserker -= Time.deltaTime;
					}
					if (Berserker < 0)
					{
						Berserker = 0;
					}
					// Escape dash: moves forward at dashspeed while slerping toward poss at a
					// fraction of Time.deltaTime per step, so the path bends slowly.
					if (scapetimer > 0)
					{
						dasheffectobj.active = true;
						anim.CrossFade("dash_001", (float) 0.3);
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						Quaternion rotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, Time.deltaTime);
						scapetimer -= Time.deltaTime;
					}
					if (scapetimer < 0)
					{
						dasheffectobj.active = false;
						scapetimer = 0;
					}
					// Leaving the square from -25 to 25 on x or z cancels a backward jump, so a
					// retreat stops at that boundary.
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
						anim.CrossFade("jumpBack", (float) 0.3);
						transform.Translate((((-Vector3.forward) * Time.deltaTime) * speed));
					}
					if (jumpbacktimer < 0)
					{
						jumpbacktimer = 0;
					}
					// Pushes forward at five times the remaining slide value per second. For
					// example, slide 0.4 moves 2 units per second. It runs unless both combo and
					// dash timers are active.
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
				// Releases the wind-up latch once no attack is flagged and no wind-up remains.
				if (!atacando && atacipationactiontime <= 0 && wait > 0)
				{
					atacipationactiontime = 0;
					wait = 0;
				}
				// Knockback set by hits. It runs even while control is off, stops the dash clip
				// and slides the enemy backward at movetobackforce.
				if (movetoback > 0)
				{
					anim.Stop("dash_001");
					movetoback -= Time.deltaTime;
					transform.Translate((((-Vector3.forward) * movetobackforce) * Time.deltaTime));
				}
				if (movetoback < 0)
				{
					movetoback = 0;
				}
				// The wander turn here runs before the turn toward the player further down. Within
				// range, that later turn pulls the heading back toward the player in the same
				// step.
				if (control && antecipationaction == 0)
				{
					if ((randomattack == 0) || (randomattack == 1))
					{
						if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
						{
							transform.Translate((Vector3.forward * speed) * Time.deltaTime);
							anim.CrossFade("dash_001", (float) 0.3);
							Quaternion rotation2 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation2, this.rot * Time.deltaTime);
						}
					}
					// Ranged types caught inside distMin roll 0..2: an escape dash, a backward
					// jump, or a Combo.
					if ((randomattack == 2) || (randomattack == 3))
					{
						if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
						{
							int var = UnityEngine.Random.Range(0, 3);
							Debug.Log(var);
							if (var == 0)
							{
								scapetimer = scapecooldown;
							}
							if (var == 1)
							{
								jumpbacktimer = jumpbackcooldown;
							}
							if (var == 2)
							{
								StartCoroutine(Combo());
								atacando = true;
							}
						}
						if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
						{
							transform.Translate((Vector3.forward * speed) * Time.deltaTime);
							anim.CrossFade("dash_001", (float) 0.3);
							Quaternion rotation3 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation3, this.rot * Time.deltaTime);
						}
					}
				}
				// Wind-up arming: types 0 and 1 arm inside distMin, and types 2 and 3 arm between
				// 15 and 20 units. The launch check runs before the countdown below, so the attack
				// starts on the step after the wind-up goes negative. Example: a cooldown of 0.5
				// starts the attack about half a second later, with dashStop playing meanwhile.
				if (control && antecipationaction == 0)
				{
					if (invuneravel == 0 && scapetimer == 0)
					{
						if ((randomattack == 0) || (randomattack == 1))
						{
							if (dist < distMin && inattacktimer == 0)
							{
								if (wait == 0)
								{
									atacipationactiontime = atacipationactioncooldown[randomattack];
									atacando = true;
								}
								wait = 1;
							}
						}
						if ((randomattack == 2) || (randomattack == 3))
						{
							if (dist > 15 && dist < 20 && inattacktimer == 0)
							{
								if (wait == 0)
								{
									atacipationactiontime = atacipationactioncooldown[randomattack];
									atacando = true;
								}
								wait = 1;
							}
						}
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
							atacipationactiontime = 0;
						}
					}
					if (atacipationactiontime > 0)
					{
						anim.CrossFade("dashStop", (float) 0.3);
						atacipationactiontime -= Time.deltaTime;
					}
				}
				// Turns toward the player unless a hit-turn, attack, escape, dash or combo timer
				// is running. Types 0 and 1 turn within distMax, and types 2 and 3 turn within 20
				// units.
				if (control)
				{
					if ((randomattack == 0) || (randomattack == 1))
					{
						if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
						{
							if (Player != null)
							{
								Quaternion rotation4 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
								transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation4, (rotspeed * Time.deltaTime));
							}
						}
					}
					if ((randomattack == 2) || (randomattack == 3))
					{
						if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
						{
							if (Player != null)
							{
								Quaternion rotation5 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
								transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation5, (rotspeed * Time.deltaTime));
							}
						}
					}
					if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0)
					{
						if (Player != null)
						{
							Quaternion rotation6 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation6, (rotspeed * Time.deltaTime));
						}
					}
				}
			}
		}

		/// <summary>
		/// A coroutine, so an ImpulsePunch can wait one second. hits is local and restarts at zero
		/// on every call; it only stops one contact from applying more than one effect, and a
		/// DeadZone contact blocks all the damage branches.
		/// </summary>
		public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
		{
			int hits = 0;
			if (colliderTrigger.gameObject.tag == "DeadZone" && hits < 1)
			{
				hits++;
				inimigosmortos++;
				PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
				UnityEngine.Object.Destroy(gameObject, 1);
			}
			if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
			{
				rodaraocolidirTime = rodaraocolidirCooldown;
				// A Fire contact turns the enemy to a random yaw within 50 degrees either side of
				// hitrot's yaw. It also starts rodaraocolidirTime, which pauses turning toward the
				// player.
				Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
				transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
			}
			// Applies even during invulnerability, costing one resistencia and half the normal
			// knockback.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
			{
				if (resistencia > 0)
				{
					anim.CrossFade("Hit", (float) 0.3);
				}
				if (resistencia <= 0)
				{
					anim.CrossFade("caidopreaction", (float) 0.3);
				}
				resistencia--;
				hits++;
				movetoback = movetobackcooldown[0] / 2;
			}
			if (invuneravel == 0)
			{
				// Control is off for one second, and the resistencia loss and knockback land only
				// after that wait.
				if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
				{
					control = false;
					if (resistencia > 0)
					{
						anim.CrossFade("Hit_001", (float) 0.3);
					}
					if (resistencia <= 0)
					{
						anim.CrossFade("caidopreaction", (float) 0.3);
					}
					vida--;
					hits++;
					yield return new WaitForSeconds(1);
					control = true;
					resistencia -= 4;
					movetoback = movetobackcooldown[0];
				}
				if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
				{
					if (resistencia > 0)
					{
						anim.CrossFade("Hit", (float) 0.3);
					}
					if (resistencia <= 0)
					{
						anim.CrossFade("caidopreaction", (float) 0.3);
					}
					resistencia--;
					vida--;
					hits++;
					movetoback = movetobackcooldown[0];
				}
				// Ignores Berserker and scapetimer. It cancels every attack and escape timer
				// before applying the heaviest knockback.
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
					if (resistencia > 0)
					{
						anim.CrossFade("HitImpact", (float) 0.3);
					}
					resistencia -= 4;
					vida--;
					hits++;
					movetoback = movetobackcooldown[1];
				}
			}
		}

		/// <summary>
		/// After one second, arms combotimer and inattacktimer with combocooldown, which starts the
		/// combo dash in FixedUpdate.
		/// </summary>
		public virtual IEnumerator Combo()
		{
			yield return new WaitForSeconds(1);
			combotimer = combocooldown;
			inattacktimer = combotimer;
		}

		/// <summary>
		/// Zeroes combotimer first so the dash stops on the step it starts. It spawns comboObj
		/// parented to the enemy, then throws four alternating punches at five times speed, each
		/// effect shown for 0.1 s. punchseffects needs at least four entries. About 1.3 s later
		/// atacando and wait are cleared.
		/// </summary>
		public virtual IEnumerator Punchs()
		{
		    combotimer = 0;
			int randanim = default(int);
			if (control && invuneravel == 0)
			{
				GameObject combo = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
				combo.transform.parent = transform;
			}
			int r = 0;
			while (r < 4)
			{
				speedbody.active = false;
				if (r == 0)
				{
				    anim.Play("SocoR_001");
					anim["SocoR_001"].speed = 5;
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				if (r == 1)
				{
				    anim.Play("SocoL_001");
					anim["SocoL_001"].speed = 5;
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				if (r == 2)
				{
				    anim.Play("SocoR_001");
					anim["SocoR_001"].speed = 5;
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				if (r == 3)
				{
				    anim.Play("SocoL_001");
					anim["SocoL_001"].speed = 5;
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
			wait = 0;
		}

		/// <summary>
		/// Sets the lockout and both timers to kiblastcooldown, then spawns kiblastObj after that
		/// many seconds if control is on and the enemy is not invulnerable.
		/// </summary>
		public virtual IEnumerator Kiblast()
		{
			antecipationaction = antecipationactioncooldown;
			anim.CrossFade("Kiblast", (float) 0.3);
			kiblasttimer = kiblastcooldown;
			inattacktimer = kiblastcooldown;
			yield return new WaitForSeconds(kiblastcooldown);
			if (control && invuneravel == 0)
			{
				UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			}
			randomattack = UnityEngine.Random.Range(0, 4);
			wait = 0;
		}

		/// <summary>
		/// Berserk starts at once, the projectile spawns at 1 s, and the reroll comes
		/// especialcooldown seconds after that.
		/// </summary>
		public virtual IEnumerator Especial()
		{
			antecipationaction = antecipationactioncooldown;
			especialObjAnim.active = true;
			Berserker = Berserkercooldown;
			anim.CrossFade("SuperNova", (float) 0.3);
			anim["SuperNova"].speed = (float) 2;
			especialtimer = especialcooldown;
			inattacktimer = especialcooldown;
			yield return new WaitForSeconds(1);
			if (control && invuneravel == 0)
			{
				UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
			}
			especialObjAnim.active = false;
			yield return new WaitForSeconds(especialcooldown);
			randomattack = UnityEngine.Random.Range(0, 4);
			wait = 0;
		}

		/// <summary>
		/// After a one-second wind-up, arms berserk and the dash timers that FixedUpdate acts on.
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
		/// Zeroes dashtimer immediately so the dash stops, spawns dashObj, and half a second later
		/// clears the attack state and rerolls the next attack.
		/// </summary>
		public virtual IEnumerator AttackPunch()
		{
			antecipationaction = antecipationactioncooldown;
			dashtimer = 0;
		    anim.CrossFade("PowerPunch");
			anim["PowerPunch"].speed = (float) 2;
			if (control && invuneravel == 0)
			{
				UnityEngine.Object.Instantiate(dashObj, target.transform.position, target.transform.rotation);
			}
			yield return new WaitForSeconds((float) 0.5);
			atacipationactiontime = 0;
			atacando = false;
			wait = 0;
			dasheffectobj.active = false;
			randomattack = UnityEngine.Random.Range(0, 4);
		}

		/// <summary>
		/// Called on every step while vida is zero or below; its body is empty here.
		/// </summary>
		public virtual void MenosVida()
		{
		}

		public virtual void Main()
		{
		}
	}
