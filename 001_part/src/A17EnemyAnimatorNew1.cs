/*
 * Runs one enemy's AI from FixedUpdate. A set of countdown timers decides each tick whether the
 * enemy wanders, turns to the player, winds up and launches one of four attacks picked by
 * randomattack, retreats, or is knocked back. Combo and the Dash, Kiblast and Especial coroutines
 * start attacks by setting timers. FixedUpdate counts those timers down and, for combo and dash,
 * sweeps rays that start the Punchs or AttackPunch coroutines, which choose the next attack and
 * release the attacking state. OnTriggerEnter applies incoming hits by collider name and handles
 * falling into a dead zone, and the code reads and writes a sibling EnemyAnimator's timers and
 * flags throughout.
 */
using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// Most fields are set in the Inspector. Many are countdowns in seconds, decremented by
/// Time.deltaTime and clamped back to zero, where zero means idle and a value just below zero marks
/// the tick an action expires.
/// </summary>
[Serializable]
public class A17EnemyAnimatorNew1 : MonoBehaviour
{
	/// <summary>
	/// Master gate: while false, FixedUpdate zeroes the attack and escape timers and skips
	/// movement, steering and attack selection.
	/// </summary>
	public bool control;
	/// <summary>
	/// True from an armed wind-up until the attack ends; it blocks approach movement and new
	/// reactions. Invulnerability, the attack coroutines and timer expiry clear it.
	/// </summary>
	public bool atacando;
	/// <summary>
	/// Hit points: each damaging trigger removes one, and at zero or below the enemy is marked
	/// destroyed.
	/// </summary>
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Invulnerability seconds left after a stagger; while above zero, impulse hits are ignored,
	/// combo and dash runs pause, and attack objects are not spawned.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Stagger meter, refilled to resistenciavalue; hits remove 1 or 4 and a stagger starts once it
	/// goes below zero, e.g. with resistenciavalue 5, two ImpulsePunch hits take it 5 to 1 to -3.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Stagger recovery countdown: while positive, control is off and dist is frozen; its first
	/// negative value starts an escape.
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
	/// Set to an attack's length when it starts; while nonzero, no new wind-up is armed and the
	/// enemy does not turn toward the player.
	/// </summary>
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
	/// Knockback lengths: index 0 for punch and ki blast hits (halved for the stun), index 1 for
	/// the special hit, so at least two entries are needed.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Wind-up length per attack type, indexed by randomattack, so it needs at least four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Set to 1 once a wind-up is armed so it is not re-armed while the player stays in range; the
	/// attack coroutines and leaving range reset it.
	/// </summary>
	public int wait;
	public float waitreturn;
	/// <summary>
	/// Lockout after an attack or reaction begins: while above zero, no movement choice, wind-up or
	/// launch happens.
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
	/// Armor countdown set by Dash and Especial: while positive it forces invulnerability to zero,
	/// and stun, punch and ki blast triggers are ignored, though the special hit still lands and
	/// cancels it.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	public bool destroyed;
	public GameObject destroyedObj;
	/// <summary>
	/// Distance to the player. It is refreshed only outside stagger recovery and forced to 0 on
	/// death.
	/// </summary>
	public float dist;
	public float distMax;
	public float distMin;
	/// <summary>
	/// Attack type 0 to 3: 0 combo, 1 ki blast, 2 dash, 3 special. Types 0 and 1 wind up inside
	/// distMin, types 2 and 3 in the band from 15 to 20 units.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Rotation between rays of a sweep, 5 degrees about world up, set in the constructor.
	/// </summary>
	public Quaternion stepAngle;
	public Vector3 InitialRotaion;
	/// <summary>
	/// Escape destination, set 50 units ahead when stagger recovery picks a new yaw.
	/// </summary>
	public Vector3 poss;
	/// <summary>
	/// Wander target steered toward while approaching; replaced once the enemy is within 10 units
	/// of it.
	/// </summary>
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
	/// <summary>
	/// Keeps the rock crush effect to one spawn per knockback; reset when the knockback ends.
	/// </summary>
	public int callrockcrush;
	/// <summary>
	/// Set by the dead zone trigger; it turns off ground snapping and tilt flattening, keeps
	/// control off and drives the fall motion.
	/// </summary>
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 until the fall starts, then locked to 1 for a forward fall or 2 for a backward fall.
	/// </summary>
	public int caidoDirection;
	
	/// <summary>
	/// Runs as a coroutine so control stays off for the first two seconds after spawning. If no
	/// object has the Player tag, reading .transform on the null result throws.
	/// </summary>
	public virtual IEnumerator Start()
	{
		Player = ((GameObject) GameObject.FindGameObjectWithTag("Player")).transform;
		this.InitialRotaion = this.transform.eulerAngles;
		// Integer Random.Range excludes its maximum, so the yaw is a whole number from 0 to 359.
		this.InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		this.transform.eulerAngles = this.InitialRotaion;
		this.resistencia = this.resistenciavalue;
		this.destroyedObj.active = false;
		this.dasheffectobj.active = false;
		// Integer range 0 to 3 covers all four attack types.
		this.randomattack = UnityEngine.Random.Range(0, 4);
		// First wander point: a random spot within 15 units of the player on x and z, at the
		// player's height.
		this.pointtomove = new Vector3(UnityEngine.Random.Range(this.Player.position.x - 15, this.Player.position.x + 15), this.Player.position.y, UnityEngine.Random.Range(this.Player.position.z - 15, this.Player.position.z + 15));
		// The kill count lives in PlayerPrefs and is read again every tick.
		this.inimigosmortos = UnityEngine.PlayerPrefs.GetInt("InimigosMortos");
		this.control = false;
		yield return new WaitForSeconds(2);
		this.control = true;
	}

	/// <summary>
	/// One AI tick, and its order matters: timer mirroring, control cleanup, ground and tilt
	/// correction, falling and death, then for a living enemy stagger, countdowns, movement choice,
	/// wind-up and launch, and facing. Each step reads values that earlier steps set in the same
	/// tick.
	/// </summary>
	public virtual void FixedUpdate()
	{
		// owf is compared with destroyed below, so that test just checks destroyed. The next lines
		// copy timers into slots 1 to 10 of the sibling EnemyAnimator's timers array, so it needs
		// at least 11 slots; slot 0 is not written here, and slots 8 and 9 both receive
		// movetoback.
		bool owf = true;
		((EnemyAnimator) this.GetComponent<EnemyAnimator>()).timers[1] = this.combotimer;
		((EnemyAnimator) this.GetComponent<EnemyAnimator>()).timers[2] = this.dashtimer;
		((EnemyAnimator) this.GetComponent<EnemyAnimator>()).timers[3] = this.kiblasttimer;
		((EnemyAnimator) this.GetComponent<EnemyAnimator>()).timers[4] = this.especialtimer;
		((EnemyAnimator) this.GetComponent<EnemyAnimator>()).timers[5] = this.scapetimer;
		((EnemyAnimator) this.GetComponent<EnemyAnimator>()).timers[6] = this.recomporresisttimer;
		((EnemyAnimator) this.GetComponent<EnemyAnimator>()).timers[7] = this.dist;
		((EnemyAnimator) this.GetComponent<EnemyAnimator>()).timers[8] = this.movetoback;
		((EnemyAnimator) this.GetComponent<EnemyAnimator>()).timers[9] = this.movetoback;
		((EnemyAnimator) this.GetComponent<EnemyAnimator>()).timers[10] = this.jumpbacktimer;
		this.inimigosmortos = UnityEngine.PlayerPrefs.GetInt("InimigosMortos");
		// Whenever control is off (spawn delay, stagger recovery, falling, death), pending attacks
		// and escapes are cancelled and the attacking flag is released.
		if (!this.control)
		{
			this.dashtimer = (float) 0;
			this.combotimer = (float) 0;
			this.especialtimer = (float) 0;
			this.scapetimer = (float) 0;
			this.kiblasttimer = (float) 0;
			this.atacando = false;
		}
		this.myTransform = (Transform) this.transform;
		// Distance to the wander point, used below to choose a new one once within 10 units.
		this.disttopoint = Vector3.Distance(this.myTransform.position, this.pointtomove);
		// Except while falling, the body is pinned to a fixed ground height, so Translate calls
		// never change its height.
		if (!this.caindo)
		{
			Vector3 groundPos = this.transform.position;
			groundPos.y = (float) -1.53;
			this.transform.position = groundPos;
		}
		// Except while falling, this zeroes the raw quaternion x and z, not Euler angles. A
		// rotation made only of yaw already has them at zero, so only tilt is affected.
		if (!this.caindo)
		{
			Quaternion flatRotZ = this.transform.rotation;
			flatRotZ.z = (float) 0;
			this.transform.rotation = flatRotZ;
			Quaternion flatRotX = this.transform.rotation;
			flatRotX.x = (float) 0;
			this.transform.rotation = flatRotX;
		}
		// caidoDirection is chosen on the first falling tick and then kept: 1 if knockback is zero
		// at that moment, else 2. Direction 1 pitches toward caindoRotation.x while moving
		// forward, and direction 2 pitches toward its negation while moving back.
		if (this.caindo)
		{
			this.control = false;
			// Only caindoRotation.x feeds the pitch lerps; y and z receive raw quaternion
			// components.
			this.caindoRotation.y = this.transform.rotation.y;
			this.caindoRotation.z = this.transform.rotation.z;
			if ((double) this.movetoback == 0.0)
			{
				if (this.caidoDirection == (int) 0)
				{
					this.caidoDirection = (int) 1;
				}
				if (this.caidoDirection == (int) 1)
				{
					// The lerp factor is deltaTime*speed/2, so with speed 4 and a 0.02 s step the
					// pitch closes 4% of the remaining gap each tick.
					float fallPitch = Mathf.Lerp((float) this.transform.eulerAngles.x, (float) this.caindoRotation.x, (float) ((Time.deltaTime * this.speed) / (float) 2));
					Vector3 fallAngles = this.transform.eulerAngles;
					fallAngles.x = fallPitch;
					this.transform.eulerAngles = fallAngles;
					this.transform.Translate(Vector3.forward * Time.deltaTime * this.speed);
				}
			}
			if ((double) this.movetoback > 0.0 || this.destroyed == owf)
			{
				if (this.caidoDirection == (int) 0)
				{
					this.caidoDirection = (int) 2;
				}
				if (this.caidoDirection == (int) 2)
				{
					// Holding movetoback at 1 keeps this branch's condition true on every later
					// falling tick.
					this.movetoback = (float) 1;
					float backFallPitch = Mathf.LerpAngle((float) this.transform.eulerAngles.x, (float) -this.caindoRotation.x, (float) ((Time.deltaTime * this.speed) / (float) 2));
					Vector3 backFallAngles = this.transform.eulerAngles;
					backFallAngles.x = (backFallPitch);
					this.transform.eulerAngles = backFallAngles;
					this.transform.Translate(-Vector3.forward * Time.deltaTime * this.speed);
				}
			}
		}
		// Start direction for the ray sweeps below. It is one local shared by the combo and dash
		// sweeps, so a dash sweep in the same tick starts where the combo sweep left it.
		Vector3 direction = (Vector3) this.targetray.forward;
		RaycastHit hit = (RaycastHit) default(RaycastHit);
		// This runs every tick while vida is at or below zero; destroyed is what carries the death
		// forward.
		if (this.vida <= 0)
		{
			this.MenosVida();
			this.destroyed = true;
		}
		// A destroyed enemy slides backward at movetobackforce each tick and skips the whole
		// living block below.
		if (this.destroyed)
		{
			this.control = false;
			this.destroyedObj.active = true;
			this.transform.Translate(-Vector3.forward * this.movetobackforce * Time.deltaTime);
			this.dist = (float) 0;
		}
		// The new point lies within 50 units of the world origin, not of the player, at the
		// player's height.
		if ((double) this.disttopoint < 10.0)
		{
			this.pointtomove = (Vector3) UnityEngine.Random.insideUnitSphere * 50;
			this.pointtomove.y = this.Player.position.y;
		}
		if (!this.destroyed)
		{
			// While stagger recovery runs, dist keeps its value from before the stagger, so range
			// checks use that value.
			if ((UnityEngine.Object) this.Player != (UnityEngine.Object) null && (double) this.recomporresisttimer == 0.0 && !this.destroyed)
			{
				this.dist = Vector3.Distance(this.myTransform.position, this.Player.position);
			}
			// Stagger: the recovery countdown starts, the meter refills and invulnerability starts
			// for invunecooldown seconds.
			if (this.resistencia < 0)
			{
				UnityEngine.Debug.Log("aaaaaa");
				this.recomporresisttimer = this.resistenciacooldown;
				this.resistencia = this.resistenciavalue;
				this.invuneravel = this.invunecooldown;
			}
			// Counting down here also forces control off on every recovery tick.
			if ((double) this.recomporresisttimer > 0.0)
			{
				this.recomporresisttimer -= Time.deltaTime;
				this.control = false;
			}
			// Recovery has ended: the enemy faces a random yaw and starts an escape toward poss.
			// poss is the point 50 units ahead along the new facing.
			if ((double) this.recomporresisttimer < 0.0)
			{
				int randomYaw = UnityEngine.Random.Range(0, 360);
				Vector3 escapeAngles = this.transform.eulerAngles;
				escapeAngles.y = randomYaw;
				this.transform.eulerAngles = escapeAngles;
				this.scapetimer = this.scapecooldown;
				this.recomporresisttimer = (float) 0;
				this.poss = this.transform.position + (Vector3) this.transform.forward * 50;
				this.control = true;
			}
			// Invulnerability clears the attacking flag on every tick it lasts; the combo and dash
			// runs wait for it to be exactly zero.
			if ((double) this.invuneravel > 0.0)
			{
				this.atacando = false;
				this.invuneravel -= Time.deltaTime;
			}
			// Clamping to exactly zero matters because many checks compare invuneravel with 0 by
			// equality.
			if ((double) this.invuneravel < 0.0)
			{
				this.invuneravel = (float) 0;
			}
			// Countdowns and attack motion run only while the enemy has control.
			if (this.control)
			{
				if ((double) this.antecipationaction > 0.0)
				{
					this.antecipationaction -= Time.deltaTime;
				}
				if ((double) this.antecipationaction < 0.0)
				{
					this.antecipationaction = (float) 0;
				}
				if ((double) this.inattacktimer > 0.0)
				{
					this.inattacktimer -= Time.deltaTime;
				}
				if ((double) this.inattacktimer < 0.0)
				{
					this.inattacktimer = (float) 0;
				}
				// Combo run: the enemy walks forward at speed and casts 11 rays of length 1 from
				// targetray, rotating by stepAngle between them, so they cover 0 to 50 degrees to
				// one side of targetray's forward. The first hit starts Punchs and stops the sweep
				// from rotating further.
				if (this.invuneravel == (float) 0 && (double) this.combotimer > 0.0)
				{
					this.combotimer -= Time.deltaTime;
					int aaaa = (int) 0;
					if ((UnityEngine.Object) this.Player != (UnityEngine.Object) null)
					{
						this.posplayer = (Vector3) this.Player.position;
					}
					// newdist is measured before this tick's step forward.
					this.newdist = Vector3.Distance((Vector3) this.transform.position, (Vector3) this.posplayer);
					if (aaaa == (int) 0)
					{
						this.transform.Translate((Vector3) Vector3.forward * Time.deltaTime * this.speed);
					}
					for (int i = 0; i < 11; i++)
					{
						UnityEngine.Debug.DrawRay((Vector3) this.targetray.position, (Vector3) direction * 1, UnityEngine.Color.yellow);
						if (aaaa == (int) 0)
						{
							if (Physics.Raycast((Vector3) this.targetray.position, (Vector3) direction, out hit, (float) 1, (int) this.layermask))
							{
								this.StartCoroutine(this.Punchs());
								aaaa = (int) 1;
							}
							direction = (Vector3) (this.stepAngle * direction);
						}
					}
					// With no ray hit but the player within 2 units, the timer is set just below
					// zero so the expiry step below fires Punchs in this same tick.
					if ((aaaa == (int) 0) && (double) this.newdist < 2.0)
					{
						this.combotimer = (float) -0.1f;
						aaaa = (int) 1;
					}
				}
				// Expiry happens after the close-range shortcut or when the countdown passes zero,
				// e.g. 0.01 left minus a 0.02 step gives -0.01. When a ray hit already started
				// Punchs, its first statement has set combotimer to 0 before its first yield, so
				// this does not fire a second time.
				if ((double) this.combotimer < 0.0)
				{
					this.wait = (int) 0;
					this.StartCoroutine(this.Punchs());
					this.combotimer = (float) 0;
				}
				if ((double) this.kiblasttimer > 0.0)
				{
					this.kiblasttimer -= Time.deltaTime;
				}
				// Expiry releases the attacking flag; the blast itself is spawned by the Kiblast
				// coroutine.
				if ((double) this.kiblasttimer < 0.0)
				{
					this.atacando = false;
					this.kiblasttimer = (float) 0;
				}
				// Dash run: moves forward at dashspeed with the dash effect shown and casts 11
				// rays of length raydist. Unlike the combo sweep, the direction rotates on every
				// pass. The first hit starts AttackPunch, which zeroes dashtimer at once.
				if (this.invuneravel == (float) 0 && (double) this.dashtimer > 0.0)
				{
					this.dasheffectobj.active = true;
					this.dashtimer -= Time.deltaTime;
					this.transform.Translate((Vector3) Vector3.forward * Time.deltaTime * this.dashspeed);
					int eee = (int) 0;
					if ((UnityEngine.Object) this.Player != (UnityEngine.Object) null)
					{
						this.posplayer = (Vector3) this.Player.position;
					}
					this.newdist = Vector3.Distance((Vector3) this.transform.position, (Vector3) this.posplayer);
					for (int j = 0; j < 11; j++)
					{
						UnityEngine.Debug.DrawRay((Vector3) this.targetray.position, (Vector3) direction * (float) this.raydist, UnityEngine.Color.green);
						if (eee == (int) 0)
						{
							if (Physics.Raycast((Vector3) this.targetray.position, (Vector3) direction, out hit, (float) this.raydist, (int) this.layermask))
							{
								this.StartCoroutine(this.AttackPunch());
								eee = (int) 1;
							}
						}
						direction = (Vector3) (this.stepAngle * direction);
					}
					// Same close-range shortcut as the combo: the expiry step below then starts
					// AttackPunch.
					if ((eee == (int) 0) && (double) this.newdist < 2.0)
					{
						this.dashtimer = (float) -0.1f;
						eee = (int) 1;
					}
				}
				// Dash expiry hides the effect and lands the power punch.
				if ((double) this.dashtimer < 0.0)
				{
					this.dasheffectobj.active = false;
					this.wait = (int) 0;
					this.StartCoroutine(this.AttackPunch());
					this.dashtimer = (float) 0;
				}
				if ((double) this.especialtimer > 0.0)
				{
					this.especialtimer -= Time.deltaTime;
				}
				// Special expiry releases the attacking flag.
				if ((double) this.especialtimer < 0.0)
				{
					this.atacando = false;
					this.especialtimer = (float) 0;
				}
				// Bounce cooldown set by a Fire trigger; while nonzero, the enemy does not turn
				// toward the player and further Fire triggers are ignored.
				if ((double) this.rodaraocolidirTime > 0.0)
				{
					this.rodaraocolidirTime -= Time.deltaTime;
				}
				if ((double) this.rodaraocolidirTime < 0.0)
				{
					this.rodaraocolidirTime = (float) 0;
				}
				if ((double) this.Berserker > 0.0)
				{
					this.invuneravel = (float) 0;
					this.Berserker -= Time.deltaTime;
				}
				if ((double) this.Berserker < 0.0)
				{
					this.Berserker = (float) 0;
				}
				// The escape advances only while every attack and jump-back timer is idle, so a
				// running action pauses it. It moves forward at dashspeed and turns toward poss
				// with a Slerp factor of deltaTime, curving in slowly rather than heading straight
				// there.
				if ((double) this.scapetimer > 0.0 && this.combotimer == (float) 0 && this.dashtimer == (float) 0 && this.especialtimer == (float) 0 && this.jumpbacktimer == (float) 0 && this.kiblasttimer == (float) 0)
				{
					this.dasheffectobj.active = true;
					this.transform.Translate((Vector3) Vector3.forward * Time.deltaTime * this.dashspeed);
					Quaternion scapeRotation = (Quaternion) Quaternion.LookRotation(this.poss - (Vector3) this.myTransform.position, (Vector3) ((Vector3) this.transform.up * Time.deltaTime));
					this.transform.rotation = (Quaternion) Quaternion.Slerp((Quaternion) this.myTransform.rotation, scapeRotation, Time.deltaTime);
					this.scapetimer -= Time.deltaTime;
				}
				if ((double) this.scapetimer < 0.0)
				{
					this.dasheffectobj.active = false;
					this.scapetimer = (float) 0;
				}
				// Leaving the square from -25 to 25 on x or z cancels any jump-back in progress;
				// other moves are not limited here.
				if ((double) this.transform.position.x > 25.0)
				{
					this.jumpbacktimer = (float) 0;
				}
				if ((double) this.transform.position.z > 25.0)
				{
					this.jumpbacktimer = (float) 0;
				}
				if ((double) this.transform.position.x < -25.0)
				{
					this.jumpbacktimer = (float) 0;
				}
				if ((double) this.transform.position.z < -25.0)
				{
					this.jumpbacktimer = (float) 0;
				}
				// Jump-back retreats straight backward at speed.
				if ((double) this.jumpbacktimer > 0.0)
				{
					this.jumpbacktimer -= Time.deltaTime;
					this.transform.Translate(-Vector3.forward * Time.deltaTime * this.speed);
				}
				if ((double) this.jumpbacktimer < 0.0)
				{
					this.jumpbacktimer = (float) 0;
				}
				// Slide pushes forward at slide*5 units per second while slide counts down, so
				// slide 1 starts at 5 units per second and eases to 0. Its guard passes unless
				// both the combo and dash timers are running.
				if ((double) this.slide > 0.0)
				{
					if (this.combotimer == (float) 0 || this.dashtimer == (float) 0)
					{
						this.transform.Translate((Vector3) Vector3.forward * Time.deltaTime * this.slide * (float) 5);
						this.slide -= Time.deltaTime;
					}
				}
				if ((double) this.slide < 0.0)
				{
					this.slide = (float) 0;
					this.atacando = false;
				}
			}
			// With no attack running, a wind-up that has run out is cleared and wait is released,
			// so a new wind-up can be armed.
			if (!this.atacando)
			{
				if ((double) this.atacipationactiontime <= 0.0 && this.wait > 0)
				{
					this.atacipationactiontime = 0;
					this.wait = (int) 0;
				}
				if ((double) this.atacipationactiontime <= 0.0)
				{
					this.atacipationactiontime = (float) 0;
				}
			}
			// Knockback slides the enemy backward at movetobackforce for movetoback seconds.
			if ((double) this.movetoback > 0.0)
			{
				this.movetoback -= Time.deltaTime;
				this.transform.Translate(-Vector3.forward * this.movetobackforce * Time.deltaTime);
			}
			// Knockback end clears the EnemyAnimator hit flags set in OnTriggerEnter and re-arms
			// the rock crush effect.
			if ((double) this.movetoback < 0.0)
			{
				this.movetoback = (float) 0;
				((EnemyAnimator) this.GetComponent<EnemyAnimator>()).hit = (bool) false;
				((EnemyAnimator) this.GetComponent<EnemyAnimator>()).hit1 = (bool) false;
				((EnemyAnimator) this.GetComponent<EnemyAnimator>()).hitImpact = (bool) false;
				this.callrockcrush = (int) 0;
			}
			// Rock crush spawns once, in the last tenth of a second of a knockback, and only while
			// invulnerable, which only a stagger sets. It is parented so it moves with the enemy.
			if ((this.callrockcrush == (int) 0) && (double) this.invuneravel > 0.0 && ((double) this.movetoback > 0.0 && (double) this.movetoback < 0.10000000149011612))
			{
				this.callrockcrush++;
				GameObject go = (GameObject) UnityEngine.Object.Instantiate((UnityEngine.Object) this.RockCrushHitImpact, (Vector3) this.transform.position, (Quaternion) this.transform.rotation);
				go.transform.parent = (Transform) this.transform;
			}
			// Movement choice: types 0 and 1 walk toward the wander point when farther than
			// distMin and idle. Types 2 and 3 do the same, but when the player is closer than
			// distMin and nothing is running, they pick an escape, a jump-back or a combo at
			// random and lock out further choices for 2 seconds.
			if (this.control && (double) this.antecipationaction == 0.0)
			{
				if (this.randomattack == (int) 0 || this.randomattack == (int) 1)
				{
					if ((!this.atacando && this.invuneravel == (float) 0 && this.inattacktimer == (float) 0 && (double) this.dist > (double) this.distMin && (double) this.scapetimer == 0.0 && (double) this.slide == 0.0))
					{
						this.transform.Translate((Vector3) (Vector3.forward * this.speed * Time.deltaTime));
						// The heading turns toward pointtomove, not the player, by rot times
						// deltaTime each tick.
						Quaternion moveRotation = (Quaternion) Quaternion.LookRotation((Vector3) this.pointtomove - (Vector3) this.myTransform.position, (Vector3) ((Vector3) this.transform.up * Time.deltaTime));
						this.transform.rotation = (Quaternion) Quaternion.Slerp((Quaternion) this.myTransform.rotation, moveRotation, (float) (this.rot * Time.deltaTime));
					}
				}
				if (this.randomattack == (int) 2 || this.randomattack == (int) 3)
				{
					int fff = (int) 0;
					if ((!this.atacando && (double) this.antecipationaction == 0.0 && this.invuneravel == (float) 0 && this.inattacktimer == (float) 0 && (double) this.dist < (double) this.distMin && (double) this.scapetimer == 0.0 && (double) this.jumpbacktimer == 0.0 && (double) this.slide == 0.0 && this.combotimer == (float) 0 && this.dashtimer == (float) 0 && this.especialtimer == (float) 0 && this.kiblasttimer == (float) 0 && fff == (int) 0))
					{
						// Integer range 0 to 2: 0 escape, 1 jump-back, 2 combo.
						int randomAction = UnityEngine.Random.Range(0, 3);
						UnityEngine.Debug.Log((object) randomAction);
						if (randomAction == (int) 0)
						{
							// This escape heads for the poss left by the last stagger recovery,
							// since poss is not set here.
							this.scapetimer = this.scapecooldown;
							this.antecipationaction = (float) 2;
						}
						if (randomAction == (int) 1)
						{
							this.jumpbacktimer = this.jumpbackcooldown;
							this.antecipationaction = (float) 2;
						}
						if (randomAction == (int) 2)
						{
							this.antecipationaction = (float) 2;
							this.atacando = true;
							this.Combo();
						}
						fff++;
						UnityEngine.Debug.Log((object) fff);
					}
					if ((!this.atacando && (double) this.antecipationaction == 0.0 && this.invuneravel == (float) 0 && this.inattacktimer == (float) 0 && (double) this.dist > (double) this.distMin && (double) this.scapetimer == 0.0 && (double) this.jumpbacktimer == 0.0 && (double) this.slide == 0.0))
					{
						this.transform.Translate((Vector3) (Vector3.forward * this.speed * Time.deltaTime));
						Quaternion approachRotation = (Quaternion) Quaternion.LookRotation((Vector3) this.pointtomove - (Vector3) this.myTransform.position, (Vector3) ((Vector3) this.transform.up * Time.deltaTime));
						this.transform.rotation = (Quaternion) Quaternion.Slerp((Quaternion) this.myTransform.rotation, approachRotation, (float) (this.rot * Time.deltaTime));
					}
				}
			}
			// Wind-up and launch: a wind-up is armed for types 0 and 1 when the player is closer
			// than distMin, and for types 2 and 3 when dist is between 15 and 20. Leaving that
			// range clears wait and atacando.
			if (this.control && (double) this.antecipationaction == 0.0)
			{
				if (this.invuneravel == (float) 0 && (double) this.scapetimer == 0.0)
				{
					if ((double) this.atacipationactiontime == 0.0)
					{
						if (this.randomattack == (int) 0 || this.randomattack == (int) 1)
						{
							if ((double) this.dist < (double) this.distMin)
							{
								UnityEngine.Debug.Log((object) "area1");
								if ((double) this.inattacktimer == 0.0)
								{
									if ((double) this.wait == 0.0)
									{
										// Wind-up length is looked up by attack type.
										this.atacipationactiontime = (float) this.atacipationactioncooldown[this.randomattack];
										this.atacando = true;
										UnityEngine.Debug.Log((object) "area2");
									}
									// wait stays 1 even when a wind-up is already armed, so
									// staying in range does not re-arm it.
									this.wait = (int) 1;
									UnityEngine.Debug.Log((object) "area3");
								}
							}
							else
							{
								this.wait = (int) 0;
								this.atacando = false;
							}
						}
					}
					if ((double) this.atacipationactiontime == 0.0)
					{
						if (this.randomattack == (int) 2 || this.randomattack == (int) 3)
						{
							if ((double) this.dist > (double) 15 && (double) this.dist < (double) 20)
							{
								UnityEngine.Debug.Log((object) "area1");
								if ((double) this.inattacktimer == 0.0)
								{
									if ((double) this.wait == 0.0)
									{
										this.atacipationactiontime = (float) this.atacipationactioncooldown[this.randomattack];
										this.atacando = true;
										UnityEngine.Debug.Log((object) "area2");
									}
									this.wait = (int) 1;
									UnityEngine.Debug.Log((object) "area3");
								}
							}
							else
							{
								this.wait = (int) 0;
								this.atacando = false;
							}
						}
					}
					// The wind-up fires on the first tick its time is negative. It is decremented
					// after this check, so it goes negative on one tick and is seen on the next.
					// Each type launches only if every other action timer is idle, and the wind-up
					// resets to 0 either way.
					if (this.atacando && (double) this.atacipationactiontime < 0.0 && (double) this.inattacktimer == 0.0)
					{
						if (this.randomattack == (int) 0 && (double) this.kiblasttimer == 0.0 && (double) this.dashtimer == 0.0 && (double) this.especialtimer == 0.0 && (double) this.jumpbacktimer == 0.0 && (double) this.scapetimer == 0.0 && this.combotimer == (float) 0)
						{
							this.Combo();
						}
						if (this.randomattack == (int) 1 && this.combotimer == (float) 0 && (double) this.dashtimer == 0.0 && (double) this.especialtimer == 0.0 && (double) this.jumpbacktimer == 0.0 && (double) this.scapetimer == 0.0 && (double) this.kiblasttimer == 0.0)
						{
							this.StartCoroutine(this.Kiblast());
						}
						if (this.randomattack == (int) 2 && this.combotimer == (float) 0 && (double) this.kiblasttimer == 0.0 && (double) this.especialtimer == 0.0 && (double) this.jumpbacktimer == 0.0 && (double) this.scapetimer == 0.0 && (double) this.dashtimer == 0.0)
						{
							this.StartCoroutine(this.Dash());
						}
						if (this.randomattack == (int) 3 && this.combotimer == (float) 0 && (double) this.kiblasttimer == 0.0 && (double) this.dashtimer == 0.0 && (double) this.jumpbacktimer == 0.0 && (double) this.scapetimer == 0.0 && (double) this.especialtimer == 0.0)
						{
							this.StartCoroutine(this.Especial());
						}
						this.atacipationactiontime = (float) 0;
					}
				}
				if ((double) this.atacipationactiontime > 0.0)
				{
					this.atacipationactiontime -= Time.deltaTime;
				}
			}
			// Facing: types 0 and 1 turn toward the player within distMax and types 2 and 3 within
			// 20 units, both at rotspeed and only when no attack run, escape, bounce or
			// invulnerability is in progress.
			if (this.control)
			{
				if (this.randomattack == (int) 0 || this.randomattack == (int) 1)
				{
					if ((this.invuneravel == (float) 0 && (double) this.rodaraocolidirTime == 0.0 && (double) this.inattacktimer == 0.0 && (double) this.scapetimer == 0.0 && (double) this.dashtimer == 0.0 && this.combotimer == (float) 0 && (double) this.dist < (double) this.distMax))
					{
						Quaternion nearLookRotation = default(Quaternion);
						if ((UnityEngine.Object) this.Player != (UnityEngine.Object) null)
						{
							nearLookRotation = (Quaternion) Quaternion.LookRotation((Vector3) ((Vector3) this.Player.position - (Vector3) this.myTransform.position), (Vector3) ((Vector3) this.transform.up * Time.deltaTime));
						}
						this.transform.rotation = (Quaternion) Quaternion.Slerp((Quaternion) this.myTransform.rotation, nearLookRotation, (float) (this.rotspeed * Time.deltaTime));
					}
				}
				if (this.randomattack == (int) 2 || this.randomattack == (int) 3)
				{
					if ((this.invuneravel == (float) 0 && (double) this.rodaraocolidirTime == 0.0 && (double) this.inattacktimer == 0.0 && (double) this.scapetimer == 0.0 && (double) this.dashtimer == 0.0 && this.combotimer == (float) 0 && (double) this.dist < (double) 20))
					{
						Quaternion farLookRotation = default(Quaternion);
						if ((UnityEngine.Object) this.Player != (UnityEngine.Object) null)
						{
							farLookRotation = (Quaternion) Quaternion.LookRotation((Vector3) ((Vector3) this.Player.position - (Vector3) this.myTransform.position), (Vector3) ((Vector3) this.transform.up * Time.deltaTime));
						}
						this.transform.rotation = (Quaternion) Quaternion.Slerp((Quaternion) this.myTransform.rotation, farLookRotation, (float) (this.rotspeed * Time.deltaTime));
					}
				}
				// An armed wind-up with atacando false also turns the enemy toward the player.
				if ((!this.atacando && this.invuneravel == (float) 0 && (double) this.rodaraocolidirTime == 0.0 && (double) this.scapetimer == 0.0 && (double) this.inattacktimer == 0.0 && (double) this.atacipationactiontime > 0.0))
				{
					Quaternion aimLookRotation = default(Quaternion);
					if ((UnityEngine.Object) this.Player != (UnityEngine.Object) null)
					{
						aimLookRotation = (Quaternion) Quaternion.LookRotation((Vector3) ((Vector3) this.Player.position - (Vector3) this.myTransform.position), (Vector3) ((Vector3) this.transform.up * Time.deltaTime));
					}
					this.transform.rotation = (Quaternion) Quaternion.Slerp((Quaternion) this.myTransform.rotation, aimLookRotation, (float) (this.rotspeed * Time.deltaTime));
				}
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine: every accepted trigger increments hits, and hits resets to 0 after 0.05
	/// s, so within that window only the first matching trigger lands. The blocks are checked in
	/// order, so a block that increments hits stops the ones after it in the same call.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter( Collider colliderTrigger)
	{
		// Dead zone, guarded by hits: raises the saved kill count, starts the fall and destroys
		// the object after 1 second.
		if ((colliderTrigger.gameObject.tag == "DeadZone") && (this.hits < (int) 1))
		{
			this.hits++;
			this.inimigosmortos++;
			UnityEngine.PlayerPrefs.SetInt("InimigosMortos", (int) this.inimigosmortos);
			this.caindo = true;
			UnityEngine.Object.Destroy((UnityEngine.Object) ((GameObject) this.gameObject), (float) 1);
		}
		// Fire bounce: sets a random yaw within 50 degrees either side of the yaw of a look
		// rotation along the negated position, with the trigger's position as up, and starts the
		// bounce cooldown.
		if (this.rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			this.rodaraocolidirTime = this.rodaraocolidirCooldown;
			Quaternion hitrot = (Quaternion) Quaternion.LookRotation((Vector3) (-(Vector3) this.transform.position), (Vector3) (Vector3) colliderTrigger.transform.position);
			this.transform.rotation = (Quaternion) Quaternion.Euler((float) this.transform.rotation.x, (float) UnityEngine.Random.Range((float) ((Vector3) hitrot.eulerAngles).y - 50, (float) ((Vector3) hitrot.eulerAngles).y + 50), (float) this.transform.rotation.z);
		}
		// KiBlastStun only wears down the meter and pushes back for half of movetobackcooldown[0].
		// It deals no damage and is not blocked by invulnerability.
		if (this.Berserker == 0 && this.scapetimer == 0 && (this.hits == (int) 0 && colliderTrigger.gameObject.name == "KiBlastStun"))
		{
			this.resistencia--;
			this.hits++;
			this.movetoback = (float) this.movetobackcooldown[(int) 0] / (float) 2;
		}
		// Every impulse hit below requires invulnerability to be exactly zero.
		if (this.invuneravel == 0)
		{
			// ImpulsePunch: one damage, 4 off the meter, full short knockback and ground smoke
			// parented to the enemy. control is set false and back to true within this call, so it
			// ends true.
			if (this.Berserker == 0 && this.scapetimer == 0 && (this.hits == (int) 0 && colliderTrigger.gameObject.name == "ImpulsePunch"))
			{
				this.control = false;
				this.vida--;
				this.hits++;
				((EnemyAnimator) this.GetComponent<EnemyAnimator>()).hit1 = (bool) true;
				this.control = true;
				this.resistencia -= 4;
				this.movetoback = (float) this.movetobackcooldown[(int) 0];
				GameObject slidesmoke = (GameObject) UnityEngine.Object.Instantiate((UnityEngine.Object) this.groundSmokeSlide, (Vector3) this.transform.position, (Quaternion) this.transform.rotation);
				slidesmoke.transform.parent = (Transform) this.transform;
			}
			// ImpulseKiblast: one damage, 1 off the meter and the short knockback.
			if (this.Berserker == 0 && this.scapetimer == 0 && (this.hits == (int) 0 && colliderTrigger.gameObject.name == "ImpulseKiblast"))
			{
				this.resistencia--;
				this.vida--;
				this.hits++;
				((EnemyAnimator) this.GetComponent<EnemyAnimator>()).hit = (bool) true;
				this.movetoback = (float) this.movetobackcooldown[(int) 0];
			}
			// ImpulseEspecial ignores armor and escape. It cancels every running action, the dash
			// effect and Berserker, takes 4 off the meter and one hit point, and uses the long
			// knockback in movetobackcooldown[1].
			if (this.hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
			{
				this.dashtimer = (float) 0;
				this.combotimer = (float) 0;
				this.especialtimer = (float) 0;
				this.kiblasttimer = (float) 0;
				this.jumpbacktimer = (float) 0;
				this.scapetimer = (float) 0;
				this.dasheffectobj.active = false;
				this.Berserker = (float) 0;
				this.atacando = false;
				this.resistencia -= 4;
				this.vida--;
				this.hits++;
				((EnemyAnimator) this.GetComponent<EnemyAnimator>()).hitImpact = (bool) true;
				this.movetoback = (float) this.movetobackcooldown[(int) 1];
			}
		}
		yield return new WaitForSeconds((float) 0.05f);
		this.hits = (int) 0;
	}

	/// <summary>
	/// Arms a combo run: the combo timer and the in-attack lock both last combocooldown, and a 2
	/// second lockout blocks new choices; FixedUpdate moves the run.
	/// </summary>
	public virtual void Combo()
	{
		this.antecipationaction = (float) 2;
		this.combotimer = (float) this.combocooldown;
		this.inattacktimer = (float) this.combotimer;
	}

	/// <summary>
	/// Four-punch flurry. Zeroing combotimer before any yield ends the combo run in the tick that
	/// called it. comboObj is spawned at target only with control and no invulnerability. Each
	/// punch waits 0.1 s, shows punchseffects[r], waits 0.1 s and hides it, so four entries are
	/// needed and the flurry lasts 0.8 s. After a further 0.5 s, atacando, the animator combo flag
	/// and wait are released.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		this.combotimer = (float) 0;
		((EnemyAnimator) this.GetComponent<EnemyAnimator>()).combo = (bool) true;
		int randanim = (int) 0;
		if (this.control && this.invuneravel == 0)
		{
			GameObject combo = (GameObject) UnityEngine.Object.Instantiate((UnityEngine.Object) this.comboObj, (Vector3) this.target.transform.position, (Quaternion) this.target.transform.rotation);
			combo.transform.parent = (Transform) this.transform;
		}
		int r = (int) 0;
		while (r < (int) 4)
		{
			this.speedbody.active = false;
			if (r == (int) 0)
			{
				yield return new WaitForSeconds((float) 0.1f);
				((GameObject) this.punchseffects[r]).active = true;
			}
			if (r == (int) 1)
			{
				yield return new WaitForSeconds((float) 0.1f);
				((GameObject) this.punchseffects[r]).active = true;
			}
			if (r == (int) 2)
			{
				yield return new WaitForSeconds((float) 0.1f);
				((GameObject) this.punchseffects[r]).active = true;
			}
			if (r == (int) 3)
			{
				yield return new WaitForSeconds((float) 0.1f);
				((GameObject) this.punchseffects[r]).active = true;
			}
			yield return new WaitForSeconds((float) 0.1f);
			((GameObject) this.punchseffects[r]).active = false;
			UnityEngine.Debug.Log((object) randanim);
			r++;
		}
		this.speedbody.active = true;
		this.randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds((float) 0.5f);
		this.atacando = false;
		((EnemyAnimator) this.GetComponent<EnemyAnimator>()).combo = (bool) false;
		this.wait = (int) 0;
	}

	/// <summary>
	/// The lockout comes from antecipationactioncooldown, while kiblasttimer, inattacktimer and the
	/// delay before spawning all equal kiblastcooldown. The blast spawns at target only if control
	/// holds and invulnerability is zero at that moment. FixedUpdate releases atacando when
	/// kiblasttimer runs out.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		this.antecipationaction = (float) this.antecipationactioncooldown;
		this.kiblasttimer = (float) this.kiblastcooldown;
		this.inattacktimer = (float) this.kiblastcooldown;
		yield return new WaitForSeconds((float) this.kiblastcooldown);
		if (this.control && this.invuneravel == 0)
		{
			UnityEngine.Object.Instantiate((UnityEngine.Object) this.kiblastObj, (Vector3) this.target.transform.position, (Quaternion) this.target.transform.rotation);
		}
		this.randomattack = UnityEngine.Random.Range(0, 4);
		this.wait = (int) 0;
	}

	/// <summary>
	/// Turns on the animator especial flag and Berserker armor, waits 1 s, and spawns especialObj
	/// at target under the same control and invulnerability test. It then waits out the rest of
	/// especialcooldown before choosing the next attack and clearing the flag.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		this.antecipationaction = (float) this.antecipationactioncooldown;
		((EnemyAnimator) this.GetComponent<EnemyAnimator>()).especial = (bool) true;
		this.Berserker = (float) this.Berserkercooldown;
		this.especialtimer = (float) this.especialcooldown;
		this.inattacktimer = (float) this.especialcooldown;
		yield return new WaitForSeconds((float) 1);
		if (this.control && this.invuneravel == 0)
		{
			UnityEngine.Object.Instantiate((UnityEngine.Object) this.especialObj, (Vector3) this.target.transform.position, (Quaternion) this.target.transform.rotation);
		}
		yield return new WaitForSeconds((float) this.especialcooldown - 1);
		this.randomattack = UnityEngine.Random.Range(0, 4);
		((EnemyAnimator) this.GetComponent<EnemyAnimator>()).especial = (bool) false;
		this.wait = (int) 0;
	}

	/// <summary>
	/// The lockout is one second longer than antecipationactioncooldown to cover the 1 s wait;
	/// after it, armor and dashtimer start and FixedUpdate drives the dash.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		this.antecipationaction = (float) this.antecipationactioncooldown + 1;
		yield return new WaitForSeconds((float) 1);
		this.Berserker = (float) this.Berserkercooldown;
		this.dashtimer = (float) this.dashcooldown;
		this.inattacktimer = (float) this.dashcooldown;
	}

	/// <summary>
	/// Ends a dash with a power punch. Zeroing dashtimer before the first yield stops the dash in
	/// the tick that started this coroutine, so the dash expiry step does not start a second punch.
	/// The powerPunch flag is held for 0.5 s, after which the wind-up, atacando, wait and dash
	/// effect reset and a new attack type is chosen.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		this.antecipationaction = (float) this.antecipationactioncooldown;
		this.dashtimer = (float) 0;
		((EnemyAnimator) this.GetComponent<EnemyAnimator>()).powerPunch = (bool) true;
		if (this.control && this.invuneravel == 0)
		{
			UnityEngine.Object.Instantiate((UnityEngine.Object) this.dashObj, (Vector3) this.target.transform.position, (Quaternion) this.target.transform.rotation);
		}
		yield return new WaitForSeconds((float) 0.5f);
		((EnemyAnimator) this.GetComponent<EnemyAnimator>()).powerPunch = (bool) false;
		this.atacipationactiontime = (float) 0;
		this.atacando = false;
		this.wait = (int) 0;
		this.dasheffectobj.active = false;
		this.randomattack = UnityEngine.Random.Range(0, 4);
	}

	/// <summary>
	/// Virtual with an empty body: nothing happens on death here unless a subclass overrides it.
	/// </summary>
	public virtual void MenosVida()
	{
	}

	/// <summary>
	/// Sets the 5 degree step shared by both ray sweeps, so each 11-ray sweep spans 50 degrees.
	/// </summary>
	public A17EnemyAnimatorNew1() 
	{
		this.stepAngle = (Quaternion) Quaternion.AngleAxis((float) 5, (Vector3) Vector3.up);
	}

}
