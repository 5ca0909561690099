/*
 * Drives one enemy from its physics step. Start gives it a random heading and a wander point near
 * the object tagged "Player", then holds control off for 2 s. FixedUpdate counts a set of timers
 * down and uses them to choose between wandering, turning to the player and one of four attacks
 * picked by randomattack. The attack coroutines set those timers and spawn prefabs, and
 * FixedUpdate starts a follow-up when a timer drops below zero. OnTriggerEnter applies hits by
 * trigger name, and the timers are copied each step into the sibling EnemyAnimator, with the kill
 * count shared through the PlayerPrefs key "InimigosMortos".
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class GokuEnemyAnimatorNew : MonoBehaviour
{	
	/// <summary>
	/// stepAngle turns a direction 5 degrees about world up. Each ray sweep casts 11 rays, so it
	/// covers 0 to 50 degrees on one side of targetray.forward.
	/// </summary>
	public GokuEnemyAnimatorNew ()
	{
		this.stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	}

	/// <summary>
	/// Runs as a coroutine. For its first 2 s control is false, so FixedUpdate zeroes every attack
	/// timer and the enemy neither moves by choice nor attacks.
	/// </summary>
	public virtual IEnumerator Start()
	{
		this.Player = GameObject.FindGameObjectWithTag("Player").transform;
		this.InitialRotaion = transform.eulerAngles;
		this.InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = this.InitialRotaion;
		this.resistencia = this.resistenciavalue;
		this.destroyedObj.active = false;
		this.dasheffectobj.active = false;
		this.randomattack = UnityEngine.Random.Range(0, 4);
		// The wander point lies in a 30 by 30 square around the player at the player's height. For
		// example, with the player at (0, 0, 0), x and z each fall in [-15, 15].
		this.pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15f, Player.position.x + 15f), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15f, Player.position.z + 15f));
		this.inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		this.control = false;
		yield return new WaitForSeconds(2f);
		this.control = true;
	}

	public virtual void FixedUpdate()
	{
		// EnemyAnimator.timers is written at indices 1 to 10, so it needs at least 11 entries or
		// the write throws. Indices 8 and 9 both get movetoback.
		GetComponent<EnemyAnimator>().timers[1] = this.combotimer;
		GetComponent<EnemyAnimator>().timers[2] = this.dashtimer;
		GetComponent<EnemyAnimator>().timers[3] = this.kiblasttimer;
		GetComponent<EnemyAnimator>().timers[4] = this.especialtimer;
		GetComponent<EnemyAnimator>().timers[5] = this.scapetimer;
		GetComponent<EnemyAnimator>().timers[6] = this.recomporresisttimer;
		GetComponent<EnemyAnimator>().timers[7] = this.dist;
		GetComponent<EnemyAnimator>().timers[8] = this.movetoback;
		GetComponent<EnemyAnimator>().timers[9] = this.movetoback;
		GetComponent<EnemyAnimator>().timers[10] = this.jumpbacktimer;
		// Rereading the stored count each step keeps the local copy current before OnTriggerEnter
		// increments it and writes it back.
		this.inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// Control is false during the startup wait, a resistance recovery, a fall or after
		// destruction. Zeroing these timers leaves no attack pending when control comes back, but
		// jumpbacktimer and slide are not cleared.
		if (this.control == false)
		{
			this.dashtimer = 0f;
			this.combotimer = 0f;
			this.especialtimer = 0f;
			this.scapetimer = 0f;
			this.kiblasttimer = 0f;
			this.atacando = false;
		}
		this.myTransform = transform;
		this.disttopoint = Vector3.Distance(this.myTransform.position, this.pointtomove);
		Vector3 rayDirection;
		RaycastHit hit;
		// Pins the enemy to the ground height -1.53 unless it is falling, which lets a DeadZone
		// fall leave the ground.
		if (this.caindo == false)
		{
			Vector3 groundPosition = transform.position;
			groundPosition.y = -1.53f;
			transform.position = groundPosition;
		}
		// Except while falling, these clear the quaternion's x and z components, not Euler angles.
		// The second write reads back the rotation stored by the first.
		Quaternion flatRotation = transform.rotation;
		if (this.caindo == false) flatRotation.z = 0f;
		transform.rotation = flatRotation;
		flatRotation = transform.rotation;
		if (this.caindo == false) flatRotation.x = 0f;
		transform.rotation = flatRotation;
		// A fall picks its direction once through caidoDirection: 1 when no knockback is running,
		// which tilts and moves forward, or 2 during knockback or after destruction, which tilts
		// the other way and moves backward. Once the value is set, the other branch never runs.
		if (this.caindo)
		{
			this.control = false;
			// These copy quaternion components, not Euler angles, and only caindoRotation.x is
			// read below.
			this.caindoRotation.y = transform.rotation.y;
			this.caindoRotation.z = transform.rotation.z;
			if (this.movetoback == 0)
			{
				if (this.caidoDirection == 0)
				{
					this.caidoDirection = 1;
				}
				if (this.caidoDirection == 1)
				{
					// The lerp factor is the share of the remaining angle covered this step. For
					// example, with Time.deltaTime 0.02 and speed 10, t = 0.1, so each step closes
					// 10% of the gap.
					float fallAngle = Mathf.Lerp(transform.eulerAngles.x, this.caindoRotation.x, Time.deltaTime * this.speed / 2);
					Vector3 fallEuler = transform.eulerAngles;
					fallEuler.x = fallAngle;
					transform.eulerAngles = fallEuler;
					transform.Translate(Vector3.forward * Time.deltaTime * this.speed);
				}
			}
			if (this.movetoback > 0 || this.destroyed == true)
			{
				if (this.caidoDirection == 0)
				{
					this.caidoDirection = 2;
				}
				if (this.caidoDirection == 2)
				{
					// Setting movetoback to 1 every step keeps it above zero after the decrement
					// further down. The knockback slide therefore carries on through the fall and
					// the forward branch stays off.
					this.movetoback = 1f;
					// LerpAngle takes the shorter way toward the negative angle, while the forward
					// branch uses plain Lerp on eulerAngles.x, which lies in [0, 360).
					float fallAngle = Mathf.LerpAngle(transform.eulerAngles.x, -this.caindoRotation.x, Time.deltaTime * this.speed / 2);
					Vector3 fallEuler = transform.eulerAngles;
					fallEuler.x = fallAngle;
					transform.eulerAngles = fallEuler;
					transform.Translate(Vector3.back * Time.deltaTime * this.speed);
				}
			}
		}
		// The sweep restarts from targetray.forward each step. The combo and dash loops rotate the
		// same variable.
		rayDirection = targetray.forward;
		hit = default(RaycastHit);
		// While vida stays at or below zero, MenosVida runs on every step, not once.
		if (this.vida <= 0)
		{
			this.MenosVida();
			this.destroyed = true;
		}
		// A destroyed enemy only slides backward at movetobackforce with destroyedObj shown. The
		// block below is skipped, so none of its timers tick.
		if (this.destroyed)
		{
			this.control = false;
			this.destroyedObj.active = true;
			transform.Translate(-Vector3.forward * this.movetobackforce * Time.deltaTime);
			this.dist = 0f;
		}
		// The new point comes from insideUnitSphere times 50 around the world origin, not around
		// the player. For example, (0.2, -0.5, 0.4) becomes (10, player y, 20).
		if (this.disttopoint < 10)
		{
			this.pointtomove = UnityEngine.Random.insideUnitSphere * 50;
			this.pointtomove.y = this.Player.position.y;
		}
		if (this.destroyed == false)
		{
			// dist freezes at its last value while recovering.
			if (this.Player != null && this.recomporresisttimer == 0 && this.destroyed == false)
			{
				this.dist = Vector3.Distance(this.myTransform.position, this.Player.position);
			}
			// The break happens only when resistencia goes below zero. For example, with
			// resistenciavalue 4, an ImpulsePunch (minus 4) leaves 0 and nothing happens, but a
			// later KiBlastStun makes it -1 and starts recovery, refill and invulnerability.
			if (this.resistencia < 0)
			{
				Debug.Log("aaaaaa");
				this.recomporresisttimer = this.resistenciacooldown;
				this.resistencia = this.resistenciavalue;
				this.invuneravel = this.invunecooldown;
			}
			// Turning control off here also makes the next step zero all attack timers.
			if (this.recomporresisttimer > 0)
			{
				this.recomporresisttimer -= Time.deltaTime;
				this.control = false;
			}
			// The recovery ends on the tick the timer overshoots below zero. poss is 50 units from
			// the enemy along the new random heading, and the escape dash below steers
			// toward that point.
			if (this.recomporresisttimer < 0)
			{
				Vector3 escapeEuler = transform.eulerAngles;
				escapeEuler.y = UnityEngine.Random.Range(0, 360);
				transform.eulerAngles = escapeEuler;
				this.scapetimer = this.scapecooldown;
				this.recomporresisttimer = 0f;
				this.poss = transform.position + transform.forward * 50;
				this.control = true;
			}
			// Many checks test invuneravel == 0 exactly, so the overshoot is clamped to 0 below.
			// Without the clamp, those actions would stay blocked.
			if (this.invuneravel > 0)
			{
				this.atacando = false;
				this.invuneravel -= Time.deltaTime;
			}
			if (this.invuneravel < 0)
			{
				this.invuneravel = 0f;
			}
			// Each timer in this block follows one pattern. A value above 0 counts down, a value
			// below 0 means it ran out this step and triggers any follow-up, and it is then reset
			// to exactly 0 for the equality checks elsewhere.
			if (this.control)
			{
				if (this.antecipationaction > 0)
				{
					this.antecipationaction -= Time.deltaTime;
				}
				if (this.antecipationaction < 0)
				{
					this.antecipationaction = 0f;
				}
				if (this.inattacktimer > 0)
				{
					this.inattacktimer -= Time.deltaTime;
				}
				if (this.inattacktimer < 0)
				{
					this.inattacktimer = 0f;
				}
				// The combo chase moves forward at speed and sweeps 1-unit rays. A hit starts
				// Punchs, which sets combotimer to 0 before its first yield and so ends the chase
				// at once. With no hit, coming within 2 units of the player sets combotimer to
				// -0.1, so the block below fires Punchs this same step.
				if (this.invuneravel == 0 && this.combotimer > 0)
				{
					this.combotimer -= Time.deltaTime;
					int hitFound = 0;
					if (this.Player != null)
					{
						this.posplayer = Player.position;
					}
					this.newdist = Vector3.Distance(transform.position, this.posplayer);
					if (hitFound == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * this.speed);
					}
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(this.targetray.position, rayDirection * 1f, Color.yellow);
						if (hitFound == 0)
						{
							if (Physics.Raycast(this.targetray.position, rayDirection, out hit, 1f, this.layermask))
							{
								this.StartCoroutine(this.Punchs());
								hitFound = 1;
							}
							rayDirection = this.stepAngle * rayDirection;
						}
					}
					if (hitFound == 0 && this.newdist < 2)
					{
						this.combotimer = -0.1f;
						hitFound = 1;
					}
				}
				// Punchs starts whether the chase ended by timeout or by closing in, so the
				// punches play even without a ray hit.
				if (this.combotimer < 0)
				{
					this.wait = 0;
					this.StartCoroutine(this.Punchs());
					this.combotimer = 0f;
				}
				if (this.kiblasttimer > 0)
				{
					this.kiblasttimer -= Time.deltaTime;
				}
				if (this.kiblasttimer < 0)
				{
					this.atacando = false;
					this.kiblasttimer = 0f;
				}
				// The dash moves at dashspeed and uses rays raydist long. A hit starts
				// AttackPunch, which zeroes dashtimer. Coming within 2 units forces -0.1, so
				// AttackPunch fires below on this step.
				if (this.invuneravel == 0 && this.dashtimer > 0)
				{
					this.dasheffectobj.active = true;
					this.dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * this.dashspeed);
					int dashHit = 0;
					if (this.Player != null)
					{
						this.posplayer = Player.position;
					}
					this.newdist = Vector3.Distance(transform.position, this.posplayer);
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(this.targetray.position, rayDirection * this.raydist, Color.green);
						if (dashHit == 0 && Physics.Raycast(this.targetray.position, rayDirection, out hit, this.raydist, this.layermask))
						{
							this.StartCoroutine(this.AttackPunch());
							dashHit = 1;
						}
						rayDirection = this.stepAngle * rayDirection;
					}
					if (dashHit == 0 && this.newdist < 2)
					{
						this.dashtimer = -0.1f;
						dashHit = 1;
					}
				}
				if (this.dashtimer < 0)
				{
					this.dasheffectobj.active = false;
					this.wait = 0;
					this.StartCoroutine(this.AttackPunch());
					this.dashtimer = 0f;
				}
				if (this.especialtimer > 0)
				{
					this.especialtimer -= Time.deltaTime;
				}
				if (this.especialtimer < 0)
				{
					this.atacando = false;
					this.especialtimer = 0f;
				}
				if (this.rodaraocolidirTime > 0)
				{
					this.rodaraocolidirTime -= Time.deltaTime;
				}
				if (this.rodaraocolidirTime < 0)
				{
					this.rodaraocolidirTime = 0f;
				}
				// While Berserker runs, invulnerability is cancelled every step. In
				// OnTriggerEnter, Berserker > 0 also blocks KiBlastStun, ImpulsePunch and
				// ImpulseKiblast, but not ImpulseEspecial.
				if (this.Berserker > 0)
				{
					this.invuneravel = 0f;
					this.Berserker -= Time.deltaTime;
				}
				if (this.Berserker < 0)
				{
					this.Berserker = 0f;
				}
				// The escape dash runs only while no other action timer is active. It moves at
				// dashspeed and turns toward poss at a Slerp factor of Time.deltaTime.
				if (this.scapetimer > 0 && this.combotimer == 0 && this.dashtimer == 0 && this.especialtimer == 0 && this.jumpbacktimer == 0 && this.kiblasttimer == 0)
				{
					this.dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * this.dashspeed);
					Quaternion escapeRotation = Quaternion.LookRotation(this.poss - this.myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(this.myTransform.rotation, escapeRotation, Time.deltaTime);
					this.scapetimer -= Time.deltaTime;
				}
				if (this.scapetimer < 0)
				{
					this.dasheffectobj.active = false;
					this.scapetimer = 0f;
				}
				// Outside the square from -25 to 25 on x or z, a jump back is cancelled so it
				// can't carry the enemy further out.
				if (transform.position.x > 25)
				{
					this.jumpbacktimer = 0f;
				}
				if (transform.position.z > 25)
				{
					this.jumpbacktimer = 0f;
				}
				if (transform.position.x < -25)
				{
					this.jumpbacktimer = 0f;
				}
				if (transform.position.z < -25)
				{
					this.jumpbacktimer = 0f;
				}
				if (this.jumpbacktimer > 0)
				{
					this.jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * this.speed);
				}
				if (this.jumpbacktimer < 0)
				{
					this.jumpbacktimer = 0f;
				}
				// slide moves forward at slide times 5 units per second while it decays by 1 per
				// second. For example, a slide of 1 starts at 5 units per second and ends after 1
				// s.
				if (this.slide > 0)
				{
					if (this.combotimer == 0 || this.dashtimer == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * this.slide * 5);
						this.slide -= Time.deltaTime;
					}
				}
				if (this.slide < 0)
				{
					this.slide = 0f;
					this.atacando = false;
				}
			}
			// While no attack is flagged, a finished wind-up also clears wait, so a new wind-up
			// can start.
			if (this.atacando == false)
			{
				if (this.atacipationactiontime <= 0 && this.wait > 0)
				{
					this.atacipationactiontime = 0f;
					this.wait = 0;
				}
				if (this.atacipationactiontime <= 0)
				{
					this.atacipationactiontime = 0f;
				}
			}
			// Knockback pushes backward for movetoback seconds. When it overshoots, the
			// EnemyAnimator hit flags are cleared and callrockcrush is re-armed.
			if (this.movetoback > 0)
			{
				this.movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * this.movetobackforce * Time.deltaTime);
			}
			if (this.movetoback < 0)
			{
				this.movetoback = 0f;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
				this.callrockcrush = 0;
			}
			// Spawns the rock-crush effect once per knockback, in its last 0.1 s and only while
			// invulnerable. callrockcrush stops repeats.
			if (this.callrockcrush == 0 && this.invuneravel > 0 && this.movetoback > 0 && this.movetoback < 0.1f)
			{
				this.callrockcrush++;
				GameObject rockCrush = UnityEngine.Object.Instantiate(this.RockCrushHitImpact, transform.position, transform.rotation);
				rockCrush.transform.parent = transform;
			}
			if (this.control && this.antecipationaction == 0)
			{
				// Attack types 0 and 1 walk toward the wander point while farther than distMin
				// from the player.
				if (this.randomattack == 0 || this.randomattack == 1)
				{
					if (this.atacando == false && this.invuneravel == 0 && this.inattacktimer == 0 && this.dist > this.distMin && this.scapetimer == 0 && this.slide == 0)
					{
						transform.Translate(Vector3.forward * this.speed * Time.deltaTime);
						Quaternion moveRotation = Quaternion.LookRotation(this.pointtomove - this.myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(this.myTransform.rotation, moveRotation, this.rot * Time.deltaTime);
					}
				}
				if (this.randomattack == 2 || this.randomattack == 3)
				{
					int hits1 = 0;
					// Attack types 2 and 3, when idle within distMin, pick one of three reactions:
					// 0 escape dash, 1 jump back, 2 combo. Each sets a 2 s anticipation that
					// pauses this whole block. hits1 is local and starts at 0 on every call.
					if (this.atacando == false && this.antecipationaction == 0 && this.invuneravel == 0 && this.inattacktimer == 0 && this.dist < this.distMin && this.scapetimer == 0 && this.jumpbacktimer == 0 && this.slide == 0 && this.combotimer == 0 && this.dashtimer == 0 && this.especialtimer == 0 && this.kiblasttimer == 0 && hits1 == 0)
					{
						int choice = UnityEngine.Random.Range(0, 3);
						Debug.Log(choice);
						if (choice == 0)
						{
							// This escape steers toward poss as it was last set when a recovery
							// ended.
							this.scapetimer = this.scapecooldown;
							this.antecipationaction = 2f;
						}
						if (choice == 1)
						{
							this.jumpbacktimer = this.jumpbackcooldown;
							this.antecipationaction = 2f;
						}
						if (choice == 2)
						{
							this.antecipationaction = 2f;
							this.atacando = true;
							this.Combo();
						}
						hits1++;
						Debug.Log(hits1);
					}
					if (this.atacando == false && this.antecipationaction == 0 && this.invuneravel == 0 && this.inattacktimer == 0 && this.dist > this.distMin && this.scapetimer == 0 && this.jumpbacktimer == 0 && this.slide == 0)
					{
						transform.Translate(Vector3.forward * this.speed * Time.deltaTime);
						Quaternion moveRotation = Quaternion.LookRotation(this.pointtomove - this.myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(this.myTransform.rotation, moveRotation, this.rot * Time.deltaTime);
					}
				}
			}
			// Wind-up: in range with no wind-up running, wait == 0 starts one from
			// atacipationactioncooldown[randomattack] and flags atacando. wait = 1 keeps the
			// wind-up from restarting. The range is dist < distMin for types 0 and 1, and 15 <
			// dist < 20 for types 2 and 3. Leaving the range clears both.
			if (this.control && this.antecipationaction == 0)
			{
				if (this.invuneravel == 0 && this.scapetimer == 0)
				{
					if (this.atacipationactiontime == 0)
					{
						if (this.randomattack == 0 || this.randomattack == 1)
						{
							if (this.dist < this.distMin)
							{
								Debug.Log("area1");
								if (this.inattacktimer == 0)
								{
									if (this.wait == 0)
									{
										this.atacipationactiontime = this.atacipationactioncooldown[this.randomattack];
										this.atacando = true;
										Debug.Log("area2");
									}
									this.wait = 1;
									Debug.Log("area3");
								}
							}
							else
							{
								this.wait = 0;
								this.atacando = false;
							}
						}
					}
					if (this.atacipationactiontime == 0)
					{
						if (this.randomattack == 2 || this.randomattack == 3)
						{
							if (this.dist > 15 && this.dist < 20)
							{
								Debug.Log("area1");
								if (this.inattacktimer == 0)
								{
									if (this.wait == 0)
									{
										this.atacipationactiontime = this.atacipationactioncooldown[this.randomattack];
										this.atacando = true;
										Debug.Log("area2");
									}
									this.wait = 1;
									Debug.Log("area3");
								}
							}
							else
							{
								this.wait = 0;
								this.atacando = false;
							}
						}
					}
					// The attack fires on the step after the decrement below pushes the wind-up
					// under zero. Each attack needs every other action timer at 0, and only the
					// type matching randomattack can start.
					if (this.atacando)
					{
						if (this.atacipationactiontime >= 0 == false)
						{
							if (this.inattacktimer == 0)
							{
								if (this.randomattack == 0 && this.kiblasttimer == 0 && this.dashtimer == 0 && this.especialtimer == 0 && this.jumpbacktimer == 0 && this.scapetimer == 0 && this.combotimer == 0)
								{
									this.Combo();
								}
								if (this.randomattack == 1 && this.combotimer == 0 && this.dashtimer == 0 && this.especialtimer == 0 && this.jumpbacktimer == 0 && this.scapetimer == 0 && this.kiblasttimer == 0)
								{
									this.StartCoroutine(this.Kiblast());
								}
								if (this.randomattack == 2 && this.combotimer == 0 && this.kiblasttimer == 0 && this.especialtimer == 0 && this.jumpbacktimer == 0 && this.scapetimer == 0 && this.dashtimer == 0)
								{
									this.StartCoroutine(this.Dash());
								}
								if (this.randomattack == 3 && this.combotimer == 0 && this.kiblasttimer == 0 && this.dashtimer == 0 && this.jumpbacktimer == 0 && this.scapetimer == 0 && this.especialtimer == 0)
								{
									this.StartCoroutine(this.Especial());
								}
								this.atacipationactiontime = 0f;
							}
						}
					}
				}
				// Counting down after the checks means a wind-up set this step is first tested on
				// the next step.
				if (this.atacipationactiontime > 0)
				{
					this.atacipationactiontime -= Time.deltaTime;
				}
			}
			// Turns toward the player when no action timer runs and the player is in range:
			// distMax for types 0 and 1, 20 for types 2 and 3. It also turns during a wind-up that
			// hasn't flagged an attack. rodaraocolidirTime pauses this turning after a Fire
			// contact.
			if (this.control)
			{
				if (this.randomattack == 0 || this.randomattack == 1)
				{
					if (this.invuneravel == 0 && this.rodaraocolidirTime == 0 && this.inattacktimer == 0 && this.scapetimer == 0 && this.dashtimer == 0 && this.combotimer == 0 && this.dist < this.distMax)
					{
						Quaternion lookAtPlayer = default(Quaternion);
						if (this.Player != null)
						{
							lookAtPlayer = Quaternion.LookRotation(this.Player.position - this.myTransform.position, transform.up * Time.deltaTime);
						}
						transform.rotation = Quaternion.Slerp(this.myTransform.rotation, lookAtPlayer, this.rotspeed * Time.deltaTime);
					}
				}
				if (this.randomattack == 2 || this.randomattack == 3)
				{
					if (this.invuneravel == 0 && this.rodaraocolidirTime == 0 && this.inattacktimer == 0 && this.scapetimer == 0 && this.dashtimer == 0 && this.combotimer == 0 && this.dist < 20)
					{
						Quaternion lookAtPlayer = default(Quaternion);
						if (this.Player != null)
						{
							lookAtPlayer = Quaternion.LookRotation(this.Player.position - this.myTransform.position, transform.up * Time.deltaTime);
						}
						transform.rotation = Quaternion.Slerp(this.myTransform.rotation, lookAtPlayer, this.rotspeed * Time.deltaTime);
					}
				}
				if (this.atacando == false && this.invuneravel == 0 && this.rodaraocolidirTime == 0 && this.scapetimer == 0 && this.inattacktimer == 0 && this.atacipationactiontime > 0)
				{
					Quaternion lookAtPlayer = default(Quaternion);
					if (this.Player != null)
					{
						lookAtPlayer = Quaternion.LookRotation(this.Player.position - this.myTransform.position, transform.up * Time.deltaTime);
					}
					transform.rotation = Quaternion.Slerp(this.myTransform.rotation, lookAtPlayer, this.rotspeed * Time.deltaTime);
				}
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine per contact. The checks below need hits == 0, so the first hit raises
	/// hits and blocks the others in the same call and any contact in the next 0.05 s.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// The caindo guard counts a fall into the DeadZone once. The 1 s destroy delay lets the
		// fall play out.
		if (colliderTrigger.gameObject.tag == "DeadZone" && !this.caindo)
		{
			this.hits++;
			this.inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", this.inimigosmortos);
			this.caindo = true;
			UnityEngine.Object.Destroy(this.gameObject, 1f);
		}
		// A Fire contact turns the enemy to a random yaw within 50 degrees of hitrot's yaw either
		// way. It also starts a cooldown that holds off both this turn and turning to the player.
		if (this.rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			this.rodaraocolidirTime = this.rodaraocolidirCooldown;
			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50f, hitrot.eulerAngles.y + 50f), transform.rotation.z);
		}
		// A stun is not gated by invulnerability. It costs one resistencia and gives half the
		// first knockback duration.
		if (this.Berserker == 0 && this.scapetimer == 0 && this.hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			this.resistencia--;
			this.hits++;
			this.movetoback = this.movetobackcooldown[0] / 2;
		}
		// Damaging hits land only when not invulnerable. movetobackcooldown needs at least two
		// entries: index 0 for punches and ki blasts, index 1 for the especial.
		if (this.invuneravel == 0)
		{
			if (this.Berserker == 0 && this.scapetimer == 0 && this.hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				this.control = false;
				this.vida--;
				this.hits++;
				GetComponent<EnemyAnimator>().hit1 = true;
				this.control = true;
				this.resistencia -= 4;
				this.movetoback = this.movetobackcooldown[0];
				GameObject slidesmoke = UnityEngine.Object.Instantiate(this.groundSmokeSlide, transform.position, transform.rotation);
				slidesmoke.transform.parent = transform;
			}
			if (this.Berserker == 0 && this.scapetimer == 0 && this.hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				this.resistencia--;
				this.vida--;
				this.hits++;
				GetComponent<EnemyAnimator>().hit = true;
				this.movetoback = this.movetobackcooldown[0];
			}
			// Unlike the other hits, this one ignores Berserker and escape. It cancels every
			// action and the dash effect and ends Berserker.
			if (this.hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
			{
				this.dashtimer = 0f;
				this.combotimer = 0f;
				this.especialtimer = 0f;
				this.kiblasttimer = 0f;
				this.jumpbacktimer = 0f;
				this.scapetimer = 0f;
				this.dasheffectobj.active = false;
				this.Berserker = 0f;
				this.atacando = false;
				this.resistencia -= 4;
				this.vida--;
				this.hits++;
				GetComponent<EnemyAnimator>().hitImpact = true;
				this.movetoback = this.movetobackcooldown[1];
			}
		}
		// Clearing hits after 0.05 s lets the next contact apply.
		yield return new WaitForSeconds(0.05f);
		this.hits = 0;
	}

	/// <summary>
	/// Starts the combo chase handled in FixedUpdate. inattacktimer equals the chase time, and the
	/// 2 s anticipation pauses the decision blocks.
	/// </summary>
	public virtual void Combo()
	{
		this.antecipationaction = 2;
		this.combotimer = this.combocooldown;
		this.inattacktimer = this.combotimer;
	}

	/// <summary>
	/// Sets the EnemyAnimator combo flag, spawns comboObj at target when able, then plays four
	/// punch effects. Each is shown after 0.1 s and hidden 0.1 s later, so the four take 0.8 s. A
	/// new attack type is drawn, and after another 0.5 s atacando, the flag and wait are cleared.
	/// punchseffects needs at least four entries.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		this.combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim = default(int);
		if (this.control && this.invuneravel == 0)
		{
			GameObject combo = UnityEngine.Object.Instantiate(this.comboObj, this.target.transform.position, this.target.transform.rotation);
			combo.transform.parent = transform;
		}
		int r = 0;
		while (r < 4)
		{
			this.speedbody.active = false;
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
		this.speedbody.active = true;
		this.randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		this.atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		this.wait = 0;
	}

	/// <summary>
	/// Waits the full kiblastcooldown before spawning kiblastObj. kiblasttimer runs for the same
	/// time, so FixedUpdate clears atacando about when the blast appears.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		this.antecipationaction = this.antecipationactioncooldown;
		this.kiblasttimer = this.kiblastcooldown;
		this.inattacktimer = this.kiblastcooldown;
		yield return new WaitForSeconds(this.kiblastcooldown);
		if (this.control && this.invuneravel == 0)
		{
			UnityEngine.Object.Instantiate(this.kiblastObj, this.target.transform.position, this.target.transform.rotation);
		}
		this.randomattack = UnityEngine.Random.Range(0, 4);
		this.wait = 0;
	}

	/// <summary>
	/// Sets the EnemyAnimator especial flag and starts Berserker and the especial timers. It spawns
	/// especialObj after 1 s and ends after especialcooldown in total. For example, with
	/// especialcooldown 3, the spawn comes at 1 s and the end at 3 s.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		this.antecipationaction = this.antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		this.Berserker = this.Berserkercooldown;
		this.especialtimer = this.especialcooldown;
		this.inattacktimer = this.especialcooldown;
		yield return new WaitForSeconds(1f);
		if (this.control && this.invuneravel == 0)
		{
			UnityEngine.Object.Instantiate(this.especialObj, this.target.transform.position, this.target.transform.rotation);
		}
		yield return new WaitForSeconds(this.especialcooldown-1);
		this.randomattack = UnityEngine.Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		this.wait = 0;
	}

	/// <summary>
	/// Holds the decision blocks for antecipationactioncooldown plus 1 s. After 1 s it starts
	/// Berserker and the dash timer, so FixedUpdate's dash block takes over. For example, with a
	/// cooldown of 1, the dash starts at 1 s and decisions resume at 2 s.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		this.antecipationaction = this.antecipationactioncooldown + 1;
		yield return new WaitForSeconds(1f);
		this.Berserker = this.Berserkercooldown;
		this.dashtimer = this.dashcooldown;
		this.inattacktimer = this.dashcooldown;
	}

	/// <summary>
	/// Zeroing dashtimer at once ends the dash block. The powerPunch flag stays on for 0.5 s, then
	/// the attack state resets and the next attack type is drawn.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		this.antecipationaction = this.antecipationactioncooldown;
		this.dashtimer = 0f;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if (this.control && this.invuneravel == 0)
		{
			UnityEngine.Object.Instantiate(this.dashObj, this.target.transform.position, this.target.transform.rotation);
		}
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		this.atacipationactiontime = 0f;
		this.atacando = false;
		this.wait = 0;
		this.dasheffectobj.active = false;
		this.randomattack = UnityEngine.Random.Range(0, 4);
	}

	/// <summary>
	/// Virtual hook with an empty body here, called on every step while vida is at or below zero.
	/// </summary>
	public virtual void MenosVida()
	{
	}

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
	/// <summary>
	/// Remaining knockback time in seconds. FixedUpdate moves the enemy backward while it is above
	/// zero.
	/// </summary>
	public float movetoback;
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Indexed by randomattack, so it needs four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// 0 lets a wind-up start. 1 means one has started for the current approach.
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
	/// <summary>
	/// Range 0 to 3: 0 combo, 1 ki blast, 2 dash, 3 especial.
	/// </summary>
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
	/// <summary>
	/// Above zero, OnTriggerEnter ignores hits until its 0.05 s reset.
	/// </summary>
	public int hits;
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	public int callrockcrush;
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 means the fall direction is undecided, 1 forward and 2 backward.
	/// </summary>
	public int caidoDirection;
}
