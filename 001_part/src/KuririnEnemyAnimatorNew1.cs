/*
 * Drives one enemy in a Unity scene: a physics-step state machine built on float countdown fields,
 * plus coroutines that start attacks and trigger handlers that take hits. Start must run first,
 * since it finds the object tagged Player, loads resistencia and keeps control off for two
 * seconds. Each FixedUpdate pins the enemy to a fixed height, ticks every countdown toward zero,
 * and treats a countdown that has just gone below zero as a one-step event before clamping it back
 * to zero. randomattack (0 to 3) picks both the attack and the range the enemy keeps. The attack
 * coroutines load the countdowns and reroll randomattack when they end. OnTriggerEnter reads
 * collider names and tags to apply damage, knockback and falls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;


/// <summary>
/// All state is in public fields so the Inspector can set it. Countdown fields such as combotimer
/// or scapetimer are reloaded from their matching cooldown field, and FixedUpdate then runs them
/// down.
/// </summary>
[System.Serializable()]
public class KuririnEnemyAnimatorNew1 : MonoBehaviour 
{
	/// <summary>
	/// Gates most of FixedUpdate's movement and attack logic. It is false during the start-up
	/// delay, stun, falling and death, and for one second after an ImpulsePunch.
	/// </summary>
	public bool control = new bool();

	/// <summary>
	/// True while an attack is winding up or running, and it blocks roaming. Punchs, AttackPunch,
	/// the end of the kiblast, especial and slide countdowns, and invulnerability clear it.
	/// </summary>
	public bool atacando = new bool();

	/// <summary>
	/// Each Impulse* hit takes one. At zero or below, FixedUpdate sets destroyed.
	/// </summary>
	public int vida = 0;

	public Transform Player;

	public Transform myTransform;

	public Animator anim;

	/// <summary>
	/// Countdown. While it is positive, atacando stays cleared and combo and dash movement stop.
	/// Berserker forces it back to zero on every step.
	/// </summary>
	public float invuneravel = 0;

	public float invunecooldown = 0;

	/// <summary>
	/// Hits take 1 or 4. Below zero a stun starts. Example: with resistenciavalue 5, two
	/// ImpulsePunch hits give 5-4=1, then -3, which starts the stun.
	/// </summary>
	public int resistencia = 0;

	public int resistenciavalue = 0;

	/// <summary>
	/// Stun countdown. While it is nonzero, control stays off and dist is not recomputed.
	/// </summary>
	public float recomporresisttimer = 0;

	public float resistenciacooldown = 0;

	public float speed = 0;

	public float rotspeed = 0;

	public float dashspeed = 0;

	public GameObject target;

	public Transform targetray;

	/// <summary>
	/// Length of the dash rays. The combo rays are always 1 unit long.
	/// </summary>
	public float raydist = 0;

	/// <summary>
	/// Set to the running attack's duration. While it is nonzero it blocks roaming, new wind-ups
	/// and turning toward the player.
	/// </summary>
	public float inattacktimer = 0;

	public float combotimer = 0;

	public float combocooldown = 0;

	public GameObject comboObj;

	public float dashtimer = 0;

	public float dashcooldown = 0;

	public GameObject dashObj;

	public GameObject dasheffectobj;

	public float kiblasttimer = 0;

	public float kiblastcooldown = 0;

	public GameObject kiblastObj;

	public float especialtimer = 0;

	public float especialcooldown = 0;

	public GameObject especialObj;

	public GameObject especialObjAnim;

	/// <summary>
	/// Knockback countdown. While positive it pushes the enemy backward at movetobackforce, and it
	/// also picks the backward fall direction.
	/// </summary>
	public float movetoback = 0;

	/// <summary>
	/// Index 0 feeds KiBlastStun (halved), ImpulsePunch and ImpulseKiblast, and index 1 feeds
	/// ImpulseEspecial, so it needs at least two entries.
	/// </summary>
	public float[] movetobackcooldown;

	public float movetobackforce = 0;

	/// <summary>
	/// Set by a Fire trigger. While nonzero it blocks a second Fire reaction and stops turning
	/// toward the player.
	/// </summary>
	public float rodaraocolidirTime = 0;

	public float rodaraocolidirCooldown = 0;

	public float atacipationactiontime = 0;

	/// <summary>
	/// Indexed by randomattack, so it needs four entries.
	/// </summary>
	public float[] atacipationactioncooldown;

	/// <summary>
	/// Latch, 0 or 1. Once it is 1 the wind-up is not reloaded, so an attack is wound up only once
	/// per approach. Attacks that finish set it back to 0.
	/// </summary>
	public int wait = 0;

	public float waitreturn = 0;

	/// <summary>
	/// Set when Kiblast, Especial, Dash or AttackPunch starts. While nonzero, the movement and
	/// attack-selection blocks of FixedUpdate are skipped.
	/// </summary>
	public float antecipationaction = 0;

	public float antecipationactioncooldown = 0;

	public float scapetimer = 0;

	public float scapecooldown = 0;

	public float jumpbacktimer = 0;

	public float jumpbackcooldown = 0;

	/// <summary>
	/// While positive it moves the enemy forward at slide*5 per second and decays. Crossing below
	/// zero clears atacando.
	/// </summary>
	public float slide = 0;

	public float slidecooldown = 0;

	/// <summary>
	/// While positive, invuneravel is held at zero and the KiBlastStun, ImpulsePunch and
	/// ImpulseKiblast hits are ignored.
	/// </summary>
	public float Berserker = 0;

	public float Berserkercooldown = 0;

	public bool destroyed = new bool();

	public GameObject destroyedObj;

	/// <summary>
	/// Distance to the player, compared against distMin and distMax, or against 15 and 20 for
	/// ranged modes. It is forced to 0 once destroyed.
	/// </summary>
	public float dist = 0;

	public float distMax = 0;

	public float distMin = 0;

	/// <summary>
	/// 0 and 1 close in and attack inside distMin. 2 and 3 work from 15 to 20 units. The value
	/// selects Combo, Kiblast, Dash or Especial in that order.
	/// </summary>
	public int randomattack = 0;

	public LayerMask layermask;

	/// <summary>
	/// Five degrees about the up axis. Eleven steps sweep the rays through 0 to 50 degrees to one
	/// side of targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

	public Vector3 InitialRotaion = new Vector3();

	public Vector3 poss = new Vector3();

	/// <summary>
	/// Roaming target. A new one is chosen once the enemy is within 10 units of it.
	/// </summary>
	public Vector3 pointtomove = new Vector3();

	public float disttopoint = 0;

	public float rot = 0;

	public Vector3 posplayer = new Vector3();

	public float newdist = 0;

	/// <summary>
	/// Punchs indexes entries 0 to 3, so it needs four.
	/// </summary>
	public GameObject[] punchseffects;

	public GameObject speedbody;

	/// <summary>
	/// Mirrors the PlayerPrefs key InimigosMortos and is reread every step before it is
	/// incremented.
	/// </summary>
	public int inimigosmortos = 0;

	/// <summary>
	/// Gate for trigger damage. Each damaging branch requires 0 and raises it, and the handler
	/// clears it after 0.05 s.
	/// </summary>
	public int hits = 0;

	/// <summary>
	/// Set on DeadZone contact. It lifts the height pin and the tilt removal so the enemy can fall.
	/// </summary>
	public bool caindo = new bool();

	public Vector3 caindoRotation = new Vector3();
	/// <summary>
	/// 0 means not yet chosen, 1 means falling forward, 2 means falling backward. Once set it never
	/// changes, so the fall keeps one direction.
	/// </summary>
	public int caidoDirection = 0;

	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so control stays false for the first two
	/// seconds.
	/// </summary>
	public virtual IEnumerator Start()
	{
		this.Player = GameObject.FindGameObjectWithTag("Player").transform;
		this.InitialRotaion = this.transform.eulerAngles;
		// The integer Range excludes its maximum, giving a yaw of 0 to 359.
		this.InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		this.transform.eulerAngles = this.InitialRotaion;
		this.resistencia = this.resistenciavalue;
		this.destroyedObj.active = false;
		this.dasheffectobj.active = false;
		// Gives 0 to 3, which is the full set of attack modes.
		this.randomattack = UnityEngine.Random.Range(0, 4);
		// First roaming point: within 15 units of the player on x and z, at the player's height.
		this.pointtomove = new Vector3(Random.Range(this.Player.position.x - 15, this.Player.position.x + 15), this.Player.position.y, Random.Range(this.Player.position.z - 15, this.Player.position.z + 15));
		this.inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		this.control = false;
		yield return new WaitForSeconds(2);
		this.control = true;
	}

	/// <summary>
	/// Order matters. Falling and death are handled first, then stun and invulnerability, then the
	/// countdowns, movement, wind-up and facing.
	/// </summary>
	public virtual void FixedUpdate()
	{
		bool isTrue = true;
		// Copies countdowns into EnemyAnimator's timers array at indices 1 to 10, so that array
		// needs at least 11 entries. Indices 8 and 9 both receive movetoback.
		this.GetComponent<EnemyAnimator>().timers[1] = this.combotimer;
		this.GetComponent<EnemyAnimator>().timers[2] = this.dashtimer;
		this.GetComponent<EnemyAnimator>().timers[3] = this.kiblasttimer;
		this.GetComponent<EnemyAnimator>().timers[4] = this.especialtimer;
		this.GetComponent<EnemyAnimator>().timers[5] = this.scapetimer;
		this.GetComponent<EnemyAnimator>().timers[6] = this.recomporresisttimer;
		this.GetComponent<EnemyAnimator>().timers[7] = this.dist;
		this.GetComponent<EnemyAnimator>().timers[8] = this.movetoback;
		this.GetComponent<EnemyAnimator>().timers[9] = this.movetoback;
		this.GetComponent<EnemyAnimator>().timers[10] = this.jumpbacktimer;
		// Rereading each step picks up kills written by other enemies under the same key.
		this.inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// Without control, the attack, dash and escape countdowns are wiped. jumpbacktimer and
		// movetoback are left running.
		if (!this.control)
		{
			this.dashtimer = 0;
			this.combotimer = 0;
			this.especialtimer = 0;
			this.scapetimer = 0;
			this.kiblasttimer = 0;
			this.atacando = false;
		}
		this.myTransform = this.transform;
		this.disttopoint = Vector3.Distance(this.myTransform.position, this.pointtomove);
		// Holds the enemy at y = -1.53 unless it is falling.
		if (!this.caindo)
		{
			Vector3 position = this.transform.position;
			position.y = -1.53f;
			this.transform.position = position;
		}
		// Zeroing the quaternion's z and then x components removes tilt while the enemy is not
		// falling.
		Quaternion rotation = this.transform.rotation;
		if (!this.caindo) rotation.z = 0;
		this.transform.rotation = rotation;
		Quaternion rotation2 = this.transform.rotation;
		if (!this.caindo) rotation2.x = 0;
		this.transform.rotation = rotation2;
		// Falling. With no knockback running, the enemy tips along x toward caindoRotation.x and
		// slides forward. Knockback or death makes it fall backward instead.
		if (this.caindo)
		{
			this.control = false;
			this.caindoRotation.y = this.transform.rotation.y;
			this.caindoRotation.z = this.transform.rotation.z;
			if (this.movetoback == 0)
			{
				if (this.caidoDirection == 0)
				{
					this.caidoDirection = 1;
				}
				if (this.caidoDirection == 1)
				{
					float fallAngle = Mathf.Lerp(this.transform.eulerAngles.x, this.caindoRotation.x, Time.deltaTime * this.speed / 2);
					Vector3 fallEuler = this.transform.eulerAngles;
					fallEuler.x = fallAngle;
					this.transform.eulerAngles = fallEuler;
					this.transform.Translate(Vector3.forward * Time.deltaTime * this.speed);
				}
			}
			if (this.movetoback > 0 || this.destroyed == isTrue)
			{
				if (this.caidoDirection == 0)
				{
					this.caidoDirection = 2;
				}
				if (this.caidoDirection == 2)
				{
					// Holding movetoback at 1 keeps the backward-fall condition true on every
					// later step.
					this.movetoback = 1;
					float fallAngle = Mathf.LerpAngle(this.transform.eulerAngles.x, -this.caindoRotation.x, Time.deltaTime * this.speed / 2);
					Vector3 fallEuler = this.transform.eulerAngles;
					fallEuler.x = fallAngle;
					this.transform.eulerAngles = fallEuler;
					this.transform.Translate(Vector3.back * Time.deltaTime * this.speed);
				}
			}
		}
		Vector3 rayDirection = this.targetray.forward;
		RaycastHit hitInfo = default(RaycastHit);
		// Runs every step while vida is at or below zero, so MenosVida is called repeatedly.
		if (this.vida <= 0)
		{
			this.MenosVida();
			this.destroyed = true;
		}
		// Death: control stays off, the enemy keeps drifting backward, and dist is zeroed.
		if (this.destroyed)
		{
			this.control = false;
			this.destroyedObj.active = true;
			this.transform.Translate(-Vector3.forward * this.movetobackforce * Time.deltaTime);
			this.dist = 0;
		}
		if (this.disttopoint < 10)
		{
			// The new point lies within 50 units of the world origin, not of the enemy, at the
			// player's height.
			this.pointtomove = Random.insideUnitSphere * 50;
			this.pointtomove.y = this.Player.position.y;
		}
		if (!this.destroyed)
		{
			// dist is frozen during a stun.
			if (this.Player != null && this.recomporresisttimer == 0 && !this.destroyed)
			{
				this.dist = Vector3.Distance(this.myTransform.position, this.Player.position);
			}
			// Stun: starts recomporresisttimer, refills resistencia and grants invulnerability in
			// the same step.
			if (this.resistencia < 0)
			{
				UnityEngine.Debug.Log("aaaaaa");
				this.recomporresisttimer = this.resistenciacooldown;
				this.resistencia = this.resistenciavalue;
				this.invuneravel = this.invunecooldown;
			}
			// The stun countdown runs even without control, because this block is outside the
			// control check.
			if (this.recomporresisttimer > 0)
			{
				this.recomporresisttimer = this.recomporresisttimer - Time.deltaTime;
				this.control = false;
			}
			// When the stun passes zero, the enemy picks a random heading and flees toward a point
			// 50 units ahead along that heading.
			if (this.recomporresisttimer < 0)
			{
				Vector3 escapeEuler = this.transform.eulerAngles;
				escapeEuler.y = UnityEngine.Random.Range(0, 360);
				this.transform.eulerAngles = escapeEuler;
				this.scapetimer = this.scapecooldown;
				this.recomporresisttimer = 0;
				this.poss = this.transform.position + this.transform.forward * 50;
				this.control = true;
			}
			// Invulnerability ticks down regardless of control.
			if (this.invuneravel > 0)
			{
				this.atacando = false;
				this.invuneravel = this.invuneravel - Time.deltaTime;
			}
			if (this.invuneravel < 0)
			{
				this.invuneravel = 0;
			}
			// Each countdown is decremented and then clamped. For combotimer and dashtimer the
			// negative value is seen once by the block after it, which then launches the finishing
			// punch.
			if (this.control)
			{
				if (this.antecipationaction > 0)
				{
					this.antecipationaction = this.antecipationaction - Time.deltaTime;
				}
				if (this.antecipationaction < 0)
				{
					this.antecipationaction = 0;
				}
				if (this.inattacktimer > 0)
				{
					this.inattacktimer = this.inattacktimer - Time.deltaTime;
				}
				if (this.inattacktimer < 0)
				{
					this.inattacktimer = 0;
				}
				// Combo advance: moves toward the player at speed and sweeps 11 one-unit rays. The
				// sweep stops rotating after the first hit. A hit starts Punchs, which zeroes
				// combotimer before its first yield.
				if (this.invuneravel == 0 && this.combotimer > 0)
				{
					this.combotimer = this.combotimer - Time.deltaTime;
					bool comboHit = false;
					if (this.Player != null)
					{
						this.posplayer = this.Player.position;
					}
					this.newdist = Vector3.Distance(this.transform.position, this.posplayer);
					if (!comboHit)
					{
						this.transform.Translate(Vector3.forward * Time.deltaTime * this.speed);
					}
					int i = 0;
					while (i < 11)
					{
						UnityEngine.Debug.DrawRay(this.targetray.position, rayDirection * 1, Color.yellow);
						if (!comboHit)
						{
							if (Physics.Raycast(this.targetray.position, rayDirection, out hitInfo, 1, this.layermask.value))
							{
								this.StartCoroutine(this.Punchs());
								comboHit = true;
							}
							// rayDirection is shared by the combo and dash sweeps within one step.
							rayDirection = this.stepAngle * rayDirection;
						}
						i++;
					}
					// No ray hit but within 2 units: combotimer is set to -0.1 so the block below
					// fires Punchs in this same step.
					if (!comboHit && this.newdist < 2)
					{
						this.combotimer = -0.1f;
						comboHit = true;
					}
				}
				// Reached after a proximity cutoff or after the combo countdown runs out, so every
				// combo ends in Punchs.
				if (this.combotimer < 0)
				{
					this.wait = 0;
					this.StartCoroutine(this.Punchs());
					this.combotimer = 0;
				}
				if (this.kiblasttimer > 0)
				{
					this.kiblasttimer = this.kiblasttimer - Time.deltaTime;
				}
				if (this.kiblasttimer < 0)
				{
					this.atacando = false;
					this.kiblasttimer = 0;
				}
				// Dash advance at dashspeed with raydist-long rays. A hit starts AttackPunch,
				// which zeroes dashtimer at once, so the expiry block below does not fire it a
				// second time.
				if (this.invuneravel == 0 && this.dashtimer > 0)
				{
					this.dasheffectobj.active = true;
					this.dashtimer = this.dashtimer - Time.deltaTime;
					this.transform.Translate(Vector3.forward * Time.deltaTime * this.dashspeed);
					bool dashHit = false;
					if (this.Player != null)
					{
						this.posplayer = this.Player.position;
					}
					this.newdist = Vector3.Distance(this.transform.position, this.posplayer);
					int j = 0;
					while (j < 11)
					{
						UnityEngine.Debug.DrawRay(this.targetray.position, rayDirection * this.raydist, Color.green);
						if (!dashHit && Physics.Raycast(this.targetray.position, rayDirection, out hitInfo, this.raydist, this.layermask.value))
						{
							this.StartCoroutine(this.AttackPunch());
							dashHit = true;
						}
						rayDirection = this.stepAngle * rayDirection;
						j++;
					}
					if (!dashHit && this.newdist < 2)
					{
						this.dashtimer = -0.1f;
						dashHit = true;
					}
				}
				if (this.dashtimer < 0)
				{
					this.dasheffectobj.active = false;
					this.wait = 0;
					this.StartCoroutine(this.AttackPunch());
					this.dashtimer = 0;
				}
				if (this.especialtimer > 0)
				{
					this.especialtimer = this.especialtimer - Time.deltaTime;
				}
				if (this.especialtimer < 0)
				{
					this.atacando = false;
					this.especialtimer = 0;
				}
				if (this.rodaraocolidirTime > 0)
				{
					this.rodaraocolidirTime = this.rodaraocolidirTime - Time.deltaTime;
				}
				if (this.rodaraocolidirTime < 0)
				{
					this.rodaraocolidirTime = 0;
				}
				if (this.Berserker > 0)
				{
					this.invuneravel = 0;
					this.Berserker = this.Berserker - Time.deltaTime;
				}
				if (this.Berserker < 0)
				{
					this.Berserker = 0;
				}
				// Escape runs only while no other action countdown is active. It moves forward at
				// dashspeed and turns slowly toward poss.
				if (this.scapetimer > 0 && this.combotimer == 0 && this.dashtimer == 0 && this.especialtimer == 0 && this.jumpbacktimer == 0 && this.kiblasttimer == 0)
				{
					this.dasheffectobj.active = true;
					this.transform.Translate(Vector3.forward * Time.deltaTime * this.dashspeed);
					Quaternion escapeRotation = Quaternion.LookRotation(this.poss - this.myTransform.position, this.transform.up * Time.deltaTime);
					this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, escapeRotation, Time.deltaTime);
					this.scapetimer = this.scapetimer - Time.deltaTime;
				}
				if (this.scapetimer < 0)
				{
					this.dasheffectobj.active = false;
					this.scapetimer = 0;
				}
				// Beyond 25 units from the origin on x or z, the backward retreat is cancelled.
				if (this.transform.position.x > 25)
				{
					this.jumpbacktimer = 0;
				}
				if (this.transform.position.z > 25)
				{
					this.jumpbacktimer = 0;
				}
				if (this.transform.position.x < -25)
				{
					this.jumpbacktimer = 0;
				}
				if (this.transform.position.z < -25)
				{
					this.jumpbacktimer = 0;
				}
				if (this.jumpbacktimer > 0)
				{
					this.jumpbacktimer = this.jumpbacktimer - Time.deltaTime;
					this.transform.Translate(-Vector3.forward * Time.deltaTime * this.speed);
				}
				if (this.jumpbacktimer < 0)
				{
					this.jumpbacktimer = 0;
				}
				// With ||, the slide is skipped only when both combotimer and dashtimer are
				// running.
				if (this.slide > 0)
				{
					if (this.combotimer == 0 || this.dashtimer == 0)
					{
						this.transform.Translate(Vector3.forward * Time.deltaTime * this.slide * 5);
						this.slide = this.slide - Time.deltaTime;
					}
				}
				if (this.slide < 0)
				{
					this.slide = 0;
					this.atacando = false;
				}
			}
			// With no attack in progress and the wind-up finished, the wait latch is released.
			if (!this.atacando)
			{
				if (this.atacipationactiontime <= 0 && this.wait > 0)
				{
					this.atacipationactiontime = 0;
					this.wait = 0;
				}
				if (this.atacipationactiontime <= 0)
				{
					this.atacipationactiontime = 0;
				}
			}
			if (this.movetoback > 0)
			{
				this.movetoback = this.movetoback - Time.deltaTime;
				this.transform.Translate(-Vector3.forward * this.movetobackforce * Time.deltaTime);
			}
			// The hit-reaction flags set in OnTriggerEnter are cleared only when knockback ends.
			if (this.movetoback < 0)
			{
				this.movetoback = 0;
				this.GetComponent<EnemyAnimator>().hit = false;
				this.GetComponent<EnemyAnimator>().hit1 = false;
				this.GetComponent<EnemyAnimator>().hitImpact = false;
			}
			// Skipped while antecipationaction runs, so an attack's opening freezes movement.
			if (this.control && this.antecipationaction == 0)
			{
				if (this.randomattack == 0 || this.randomattack == 1)
				{
					if (!this.atacando && this.invuneravel == 0 && this.inattacktimer == 0 && this.dist > this.distMin && this.scapetimer == 0 && this.slide == 0)
					{
						this.transform.Translate(Vector3.forward * this.speed * Time.deltaTime);
						Quaternion moveRotation = Quaternion.LookRotation(this.pointtomove - this.myTransform.position, this.transform.up * Time.deltaTime);
						this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, moveRotation, this.rot * Time.deltaTime);
					}
				}
				if (this.randomattack == 2 || this.randomattack == 3)
				{
					// Ranged modes that are too close and idle make one random pick per step:
					// flee, jump back or combo. Any of these makes the condition false on the next
					// step.
					if (!this.atacando && this.invuneravel == 0 && this.inattacktimer == 0 && this.dist < this.distMin && this.scapetimer == 0 && this.jumpbacktimer == 0 && this.slide == 0 && this.combotimer == 0 && this.dashtimer == 0 && this.especialtimer == 0 && this.kiblasttimer == 0)
					{
						int tries = 0;
						if (tries == 0)
						{
							int choice = UnityEngine.Random.Range(0, 3);
							UnityEngine.Debug.Log(choice);
							if (choice == 0)
							{
								this.scapetimer = this.scapecooldown;
							}
							if (choice == 1)
							{
								this.jumpbacktimer = this.jumpbackcooldown;
							}
							if (choice == 2)
							{
								this.atacando = true;
								this.Combo();
							}
							tries++;
							UnityEngine.Debug.Log(tries);
						}
					}
					// Ranged modes outside distMin roam like the melee modes, but they also
					// respect jumpbacktimer.
					if (!this.atacando && this.invuneravel == 0 && this.inattacktimer == 0 && this.dist > this.distMin && this.scapetimer == 0 && this.jumpbacktimer == 0 && this.slide == 0)
					{
						this.transform.Translate(Vector3.forward * this.speed * Time.deltaTime);
						Quaternion moveRotation = Quaternion.LookRotation(this.pointtomove - this.myTransform.position, this.transform.up * Time.deltaTime);
						this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, moveRotation, this.rot * Time.deltaTime);
					}
				}
			}
			// Wind-up. Entering range with the latch open loads atacipationactiontime from the
			// array, sets atacando and closes the latch. Leaving range resets both.
			if (this.control && this.antecipationaction == 0)
			{
				if (this.invuneravel == 0 && this.scapetimer == 0)
				{
					if (this.atacipationactiontime == 0)
					{
						if (this.randomattack == 0 || this.randomattack == 1)
						{
							if (!(this.dist < this.distMin))
							{
								this.wait = 0;
								this.atacando = false;
							}
							else
							{
								UnityEngine.Debug.Log("area1");
								if (this.inattacktimer == 0)
								{
									if (this.wait == 0)
									{
										this.atacipationactiontime = this.atacipationactioncooldown[this.randomattack];
										this.atacando = true;
										UnityEngine.Debug.Log("area2");
									}
									this.wait = 1;
									UnityEngine.Debug.Log("area3");
								}
							}
						}
					}
					if (this.atacipationactiontime == 0)
					{
						if (this.randomattack == 2 || this.randomattack == 3)
						{
							// Bounds are exclusive: dist 15 or 20 counts as out of range.
							if (!(this.dist > 15 && this.dist < 20))
							{
								this.wait = 0;
								this.atacando = false;
							}
							else
							{
								UnityEngine.Debug.Log("area1");
								if (this.inattacktimer == 0)
								{
									if (this.wait == 0)
									{
										this.atacipationactiontime = this.atacipationactioncooldown[this.randomattack];
										this.atacando = true;
										UnityEngine.Debug.Log("area2");
									}
									this.wait = 1;
									UnityEngine.Debug.Log("area3");
								}
							}
						}
					}
					// Fires once the wind-up countdown dips below zero. The mode's attack starts
					// only if no other action countdown is running, and the wind-up is reset to 0
					// either way. Example: with entry 0.8 for mode 1, Kiblast starts about 0.8 s
					// after entering range.
					if (this.atacando && this.atacipationactiontime < 0)
					{
						if (this.randomattack == 0)
						{
							if (this.kiblasttimer == 0 && this.dashtimer == 0 && this.especialtimer == 0 && this.jumpbacktimer == 0 && this.scapetimer == 0 && this.combotimer == 0)
							{
								this.Combo();
							}
						}
						if (this.randomattack == 1)
						{
							if (this.combotimer == 0 && this.dashtimer == 0 && this.especialtimer == 0 && this.jumpbacktimer == 0 && this.scapetimer == 0 && this.kiblasttimer == 0)
							{
								this.StartCoroutine(this.Kiblast());
							}
						}
						if (this.randomattack == 2)
						{
							if (this.combotimer == 0 && this.kiblasttimer == 0 && this.especialtimer == 0 && this.jumpbacktimer == 0 && this.scapetimer == 0 && this.dashtimer == 0)
							{
								this.StartCoroutine(this.Dash());
							}
						}
						if (this.randomattack == 3)
						{
							if (this.combotimer == 0 && this.kiblasttimer == 0 && this.dashtimer == 0 && this.jumpbacktimer == 0 && this.scapetimer == 0 && this.especialtimer == 0)
							{
								this.StartCoroutine(this.Especial());
							}
						}
						this.atacipationactiontime = 0;
					}
				}
				// Decrementing after the check means the negative value is acted on in the next
				// step.
				if (this.atacipationactiontime > 0)
				{
					this.atacipationactiontime = this.atacipationactiontime - Time.deltaTime;
				}
			}
			// Turning toward the player: melee modes turn within distMax, ranged modes within 20
			// units, and any mode turns during a wind-up when no attack is running.
			if (this.control)
			{
				if (this.randomattack == 0 || this.randomattack == 1)
				{
					if (this.invuneravel == 0 && this.rodaraocolidirTime == 0 && this.inattacktimer == 0 && this.scapetimer == 0 && this.dashtimer == 0 && this.combotimer == 0 && this.dist < this.distMax)
					{
						Quaternion lookRotation = default(Quaternion);
						if (this.Player != null)
						{
							lookRotation = Quaternion.LookRotation(this.Player.position - this.myTransform.position, this.transform.up * Time.deltaTime);
						}
						this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, lookRotation, this.rotspeed * Time.deltaTime);
					}
				}
				if (this.randomattack == 2 || this.randomattack == 3)
				{
					if (this.invuneravel == 0 && this.rodaraocolidirTime == 0 && this.inattacktimer == 0 && this.scapetimer == 0 && this.dashtimer == 0 && this.combotimer == 0 && this.dist < 20)
					{
						Quaternion lookRotation = default(Quaternion);
						if (this.Player != null)
						{
							lookRotation = Quaternion.LookRotation(this.Player.position - this.myTransform.position, this.transform.up * Time.deltaTime);
						}
						this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, lookRotation, this.rotspeed * Time.deltaTime);
					}
				}
				if (!this.atacando && this.invuneravel == 0 && this.rodaraocolidirTime == 0 && this.inattacktimer == 0 && this.atacipationactiontime > 0)
				{
					Quaternion lookRotation = default(Quaternion);
					if (this.Player != null)
					{
						lookRotation = Quaternion.LookRotation(this.Player.position - this.myTransform.position, this.transform.up * Time.deltaTime);
					}
					this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, lookRotation, this.rotspeed * Time.deltaTime);
				}
			}
		}
	}

	/// <summary>
	/// Unity runs this as a coroutine. Comparing hits with hitsAtStart lets only the call that
	/// opened the gate close it, which happens 0.05 s later (1.05 s after an ImpulsePunch).
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hitsAtStart = this.hits;
		// A fall out of the arena counts one knockout in PlayerPrefs, starts the fall, and
		// destroys the object after 1 s. caindo stops a second DeadZone contact from counting again.
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			if (!this.caindo)
			{
				this.hits++;
				this.inimigosmortos++;
				PlayerPrefs.SetInt("InimigosMortos", this.inimigosmortos);
				this.caindo = true;
				UnityEngine.Object.Destroy(this.gameObject, 1);
			}
		}
		// Fire sets a random yaw within 50 degrees of the computed look yaw, then ignores further
		// Fire contacts until rodaraocolidirTime expires.
		if (this.rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			this.rodaraocolidirTime = this.rodaraocolidirCooldown;
			Quaternion rotation = Quaternion.LookRotation(-this.transform.position, colliderTrigger.transform.position);
			this.transform.rotation = Quaternion.Euler(this.transform.rotation.x, UnityEngine.Random.Range(rotation.eulerAngles.y - 50, rotation.eulerAngles.y + 50), this.transform.rotation.z);
		}
		// KiBlastStun is checked outside the invulnerability test, so it lands even while
		// invulnerable. It costs resistencia only, with half the knockback.
		if (this.Berserker == 0 && this.scapetimer == 0 && this.hits == 0)
		{
			if (colliderTrigger.gameObject.name == "KiBlastStun")
			{
				this.resistencia--;
				this.hits++;
				this.movetoback = this.movetobackcooldown[0] / 2;
			}
		}
		if (this.invuneravel == 0)
		{
			if (this.Berserker == 0 && this.scapetimer == 0 && this.hits == 0)
			{
				// Control returns after one second, and only then do the resistencia loss and
				// knockback apply.
				if (colliderTrigger.gameObject.name == "ImpulsePunch")
				{
					this.control = false;
					this.vida--;
					this.hits++;
					this.GetComponent<EnemyAnimator>().hit1 = true;
					yield return new WaitForSeconds(1);
					this.control = true;
					this.resistencia -= 4;
					this.movetoback = this.movetobackcooldown[0];
				}
			}
			if (this.Berserker == 0 && this.scapetimer == 0 && this.hits == 0)
			{
				if (colliderTrigger.gameObject.name == "ImpulseKiblast")
				{
					this.resistencia--;
					this.vida--;
					this.hits++;
					this.GetComponent<EnemyAnimator>().hit = true;
					this.movetoback = this.movetobackcooldown[0];
				}
			}
			if (this.hits == 0)
			{
				// ImpulseEspecial ignores Berserker and scapetimer, cancels every running action
				// and Berserker, and uses the stronger knockback entry.
				if (colliderTrigger.gameObject.name == "ImpulseEspecial")
				{
					this.dashtimer = 0;
					this.combotimer = 0;
					this.especialtimer = 0;
					this.kiblasttimer = 0;
					this.scapetimer = 0;
					this.dasheffectobj.active = false;
					this.Berserker = 0;
					this.atacando = false;
					this.resistencia -= 4;
					this.vida--;
					this.hits++;
					this.GetComponent<EnemyAnimator>().hitImpact = true;
					this.movetoback = this.movetobackcooldown[1];
				}
			}
		}
		bool openedGate = this.hits > hitsAtStart;
		yield return new WaitForSeconds(0.05f);
		if (openedGate)
		{
			this.hits = 0;
		}
	}

	/// <summary>
	/// inattacktimer matches the combo length, which blocks roaming and new wind-ups until the
	/// combo ends.
	/// </summary>
	public virtual void Combo()
	{
		this.combotimer = this.combocooldown;
		this.inattacktimer = this.combotimer;
	}

	/// <summary>
	/// Sequence: the animator combo flag is set, comboObj is spawned at target as a child when
	/// allowed, and four effect objects are each shown for 0.1 s after a 0.1 s wait. Then speedbody
	/// returns, the mode is rerolled, and 0.5 s later the attack state is released, about 1.3 s in
	/// total.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		this.combotimer = 0;
		this.GetComponent<EnemyAnimator>().combo = true;
		int randanim = 0;
		if (this.control && this.invuneravel == 0)
		{
			GameObject combo = Object.Instantiate(this.comboObj, this.target.transform.position, this.target.transform.rotation) as GameObject;
			combo.transform.parent = this.transform;
		}
		int r = 0;
		while (r < 4)
		{
			this.speedbody.active = false;
			if (r == 0)
			{
				yield return new WaitForSeconds(0.1f);
				this.punchseffects[r].active = true;
			}
			if (r == 1)
			{
				yield return new WaitForSeconds(0.1f);
				this.punchseffects[r].active = true;
			}
			if (r == 2)
			{
				yield return new WaitForSeconds(0.1f);
				this.punchseffects[r].active = true;
			}
			if (r == 3)
			{
				yield return new WaitForSeconds(0.1f);
				this.punchseffects[r].active = true;
			}
			yield return new WaitForSeconds(0.1f);
			this.punchseffects[r].active = false;
			UnityEngine.Debug.Log(randanim);
			r++;
		}
		this.speedbody.active = true;
		this.randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		this.atacando = false;
		this.GetComponent<EnemyAnimator>().combo = false;
		this.wait = 0;
	}

	/// <summary>
	/// The spawn wait and kiblasttimer use the same length. When that countdown runs out in
	/// FixedUpdate, atacando is cleared, but the countdown only ticks while control is on.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		this.antecipationaction = this.antecipationactioncooldown;
		this.kiblasttimer = this.kiblastcooldown;
		this.inattacktimer = this.kiblastcooldown;
		yield return new WaitForSeconds(this.kiblastcooldown);
		if (this.control && this.invuneravel == 0)
		{
			Object.Instantiate(this.kiblastObj, this.target.transform.position, this.target.transform.rotation);
		}
		this.randomattack = UnityEngine.Random.Range(0, 4);
		this.wait = 0;
	}

	/// <summary>
	/// Berserker starts with the special, so hits are ignored and invulnerability is suppressed
	/// during the one-second charge.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		this.antecipationaction = this.antecipationactioncooldown;
		this.GetComponent<EnemyAnimator>().especial = true;
		this.especialObjAnim.active = true;
		this.Berserker = this.Berserkercooldown;
		this.especialtimer = this.especialcooldown;
		this.inattacktimer = this.especialcooldown;
		yield return new WaitForSeconds(1);
		if (this.control && this.invuneravel == 0)
		{
			Object.Instantiate(this.especialObj, this.target.transform.position, this.target.transform.rotation);
		}
		this.especialObjAnim.active = false;
		this.randomattack = UnityEngine.Random.Range(0, 4);
		this.GetComponent<EnemyAnimator>().especial = false;
		this.wait = 0;
	}

	/// <summary>
	/// The one-second delay comes before the dash. The dash itself ends in AttackPunch, which
	/// rerolls the mode.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		this.antecipationaction = this.antecipationactioncooldown;
		yield return new WaitForSeconds(1);
		this.Berserker = this.Berserkercooldown;
		this.dashtimer = this.dashcooldown;
		this.inattacktimer = this.dashcooldown;
	}

	/// <summary>
	/// Zeroing dashtimer first keeps the dash-expiry block from starting a second AttackPunch. The
	/// spawn is skipped when control is off or the enemy is invulnerable.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		this.antecipationaction = this.antecipationactioncooldown;
		this.dashtimer = 0;
		this.GetComponent<EnemyAnimator>().powerPunch = true;
		if (this.control && this.invuneravel == 0)
		{
			Object.Instantiate(this.dashObj, this.target.transform.position, this.target.transform.rotation);
		}
		yield return new WaitForSeconds(0.5f);
		this.GetComponent<EnemyAnimator>().powerPunch = false;
		this.atacipationactiontime = 0;
		this.atacando = false;
		this.wait = 0;
		this.dasheffectobj.active = false;
		this.randomattack = UnityEngine.Random.Range(0, 4);
	}

	/// <summary>
	/// Called from FixedUpdate on every step while vida is at or below zero. The body here is
	/// empty, and a derived class can override it.
	/// </summary>
	public virtual void MenosVida()
	{
	}

	/// <summary>
	/// Empty, and nothing in this class calls it.
	/// </summary>
	public virtual void Main()
	{
	}
}
