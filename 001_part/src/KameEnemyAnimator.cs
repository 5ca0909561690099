/*
 * Runs one enemy's combat behaviour each physics step through a set of countdown timers. For most
 * timers, a positive value means an action is running, a negative value triggers one-step
 * completion handling, and zero means idle. FixedUpdate ticks these timers, moves and turns the
 * enemy, and picks an attack from randomattack and distance. It starts the Combo, Kiblast, Dash or
 * Especial coroutine, which arms a timer; while the combo or dash timer runs, ray sweeps launch
 * Punchs or AttackPunch. OnTriggerEnter turns named colliders into damage, stagger and knockback.
 * Timers and hit flags are mirrored into a sibling EnemyAnimator, and kills are counted in a
 * shared PlayerPrefs total.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
#pragma warning disable 168, 219, 414
public class KameEnemyAnimator : MonoBehaviour
{

	/// <summary>
	/// When false, FixedUpdate zeroes the attack timers and skips the movement and attack blocks;
	/// Start holds it false for the first 2 seconds.
	/// </summary>
	public bool control;

	public bool atacando;

	/// <summary>
	/// Health; once it reaches 0 or below, FixedUpdate sets destroyed and the enemy stops acting.
	/// </summary>
	public int vida;



	public Transform Player;

	public Transform myTransform;

	public Animator anim;
	
	/// <summary>
	/// Invulnerability countdown; while positive it cancels atacando, stops the combo and dash
	/// runs, and blocks the damage branches gated on it in OnTriggerEnter.
	/// </summary>
	public float invuneravel;

	public float invunecooldown;

	/// <summary>
	/// Stagger meter; once it drops below 0 it refills to resistenciavalue and starts a recovery.
	/// Example: with 5, an ImpulsePunch (-4) and an ImpulseKiblast (-1) leave 0, which is not yet a
	/// break; one more KiBlastStun gives -1 and starts the recovery.
	/// </summary>
	public int resistencia;

	public int resistenciavalue;

	/// <summary>
	/// Recovery countdown; while positive, control stays false and dist is not recomputed.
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
	/// Set to the running attack's length; while positive the enemy neither advances, turns toward
	/// the player, nor arms a new attack.
	/// </summary>
	public float inattacktimer;

	/// <summary>
	/// While positive, the enemy runs forward scanning for contact; a negative value fires Punchs
	/// once.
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

	public float movetoback;

	/// <summary>
	/// Index 0 is the normal knockback time, index 1 the ImpulseEspecial one, and KiBlastStun uses
	/// half of index 0, so two entries are needed.
	/// </summary>
	public float[] movetobackcooldown;

	public float movetobackforce;

	public float rodaraocolidirTime;

	public float rodaraocolidirCooldown;

	public float atacipationactiontime;

	/// <summary>
	/// Indexed by randomattack, so it needs four entries, one per attack kind.
	/// </summary>
	public float[] atacipationactioncooldown;

	/// <summary>
	/// Set to 1 once a windup has been armed, so the windup is not re-armed every step; attack
	/// endings and the idle check reset it to 0.
	/// </summary>
	public int wait;

	/// <summary>
	/// While positive, the movement and attack-selection blocks in FixedUpdate are skipped.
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
	/// While positive, invuneravel is forced to 0 and the damage branches that require Berserker ==
	/// 0 are ignored.
	/// </summary>
	public float Berserker;

	public float Berserkercooldown;

	public bool destroyed;

	public GameObject destroyedObj;

	public float dist;

	public float distMax;

	/// <summary>
	/// Attack kinds 0 and 1 close in until dist is below this, then wind up; kinds 2 and 3 react
	/// when the player comes inside it.
	/// </summary>
	public float distMin;

	/// <summary>
	/// 0 combo, 1 ki blast, 2 dash, 3 especial; every reroll uses Range(0, 4), whose int upper
	/// bound is exclusive.
	/// </summary>
	public int randomattack = 0;

	public LayerMask layermask;

	/// <summary>
	/// Eleven rays spaced by this 5-degree yaw sweep from targetray's forward out to 50 degrees on
	/// one side.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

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
	/// Runs as a coroutine. It randomizes the facing, the first attack and a wander point within 15
	/// units of the player on x and z, then waits 2 seconds before giving control. A GameObject
	/// tagged Player must exist.
	/// </summary>
	public  IEnumerator Start ()
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion .y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range (0, 4);
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15 ,Player.position.x + 15),Player.position.y,
		                          UnityEngine.Random.Range(Player.position.z - 15,Player.position.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
	}

	public virtual void FixedUpdate ()
	{
		// EnemyAnimator reads these as slots 1 to 10; slots 8 and 9 both receive movetoback.
		this.GetComponent<EnemyAnimator>().timers[ 1] = combotimer;
		this.GetComponent<EnemyAnimator>().timers[ 2] = dashtimer;
		this.GetComponent<EnemyAnimator>().timers[ 3] = kiblasttimer;
		this.GetComponent<EnemyAnimator>().timers[ 4] = especialtimer;
		this.GetComponent<EnemyAnimator>().timers[ 5] = scapetimer;
		this.GetComponent<EnemyAnimator>().timers[ 6] = recomporresisttimer;
		this.GetComponent<EnemyAnimator>().timers[ 7] = dist;
		this.GetComponent<EnemyAnimator>().timers[ 8] = movetoback;
		this.GetComponent<EnemyAnimator>().timers[ 9] = movetoback;
		this.GetComponent<EnemyAnimator>().timers[ 10] = jumpbacktimer;
		// Kept in sync with the shared saved total, which other enemies may have raised.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

		// Clearing the attack timers here stops an interrupted attack from resuming when control
		// returns.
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
		Vector3 _position = this.transform.position;
		// Pins the height and clears the rotation's x and z components every step, so the enemy
		// stays level.
		_position.y = -1.53f;
		this.transform.position = _position;
		Quaternion _rotation = this.transform.rotation;
		_rotation.z = 0;
		this.transform.rotation = _rotation;
		_rotation = this.transform.rotation;
		_rotation.x = 0;
		this.transform.rotation = _rotation;
		// Shared by the combo and dash sweeps below; each sweep rotates it further, so when both
		// run in the same step, the dash sweep starts where the combo sweep stopped.
		Vector3 _fowards = this.targetray.forward;
		RaycastHit _hit = default(RaycastHit);
		if (this.vida <= 0)
		{
			this.MenosVida();
			this.destroyed = true;
		}
		// Destroyed is never cleared, so from here on the enemy only drifts backward with dist
		// held at 0.
		if (this.destroyed)
		{
			this.control = false;
			this.destroyedObj.active = true;
			this.transform.Translate(-Vector3.forward * this.movetobackforce * Time.deltaTime);
			this.dist = 0;
		}
		// Once within 10 units of the wander point, it picks a new one inside a 50-unit sphere
		// around the world origin, at the player's height.
		if (!(this.disttopoint >= 10))
		{
			this.pointtomove = UnityEngine.Random.insideUnitSphere * 50;
			this.pointtomove.y = Player.position.y;
		}
		if (!this.destroyed)
		{
			// dist stays frozen during a recovery, so range checks use the last distance measured
			// before it.
			if (this.Player != null && this.recomporresisttimer == 0 && !this.destroyed)
			{
				this.dist = Vector3.Distance(this.myTransform.position, this.Player.position);
			}
			// A stagger break refills resistance and gives invunecooldown seconds of
			// invulnerability, together with a recovery of resistenciacooldown seconds.
			if (this.resistencia < 0)
			{
				Debug.Log("aaaaaa");
				this.recomporresisttimer = this.resistenciacooldown;
				this.resistencia = this.resistenciavalue;
				this.invuneravel = this.invunecooldown;
			}
			if (this.recomporresisttimer > 0)
			{
				this.recomporresisttimer -= Time.deltaTime;
				this.control = false;
			}
			// A negative recovery timer is the one-step "recovery over" signal, because it is
			// reset to 0 right here. poss is the point 50 units ahead along the new forward, so
			// the escape steers away from the enemy's own spot.
			if (this.recomporresisttimer < 0)
			{
				int _randomAngle = UnityEngine.Random.Range(0, 360);
				Vector3 _euler = this.transform.eulerAngles;
				_euler.y = _randomAngle;
				this.transform.eulerAngles = _euler;
				this.scapetimer = this.scapecooldown;
				this.recomporresisttimer = 0;
				this.poss = this.transform.position + this.transform.forward * 50;
				this.control = true;
			}
			if (this.invuneravel > 0)
			{
				this.atacando = false;
				this.invuneravel -= Time.deltaTime;
			}
			if (this.invuneravel < 0)
			{
				this.invuneravel = 0;
			}
			if (this.control)
			{
				if (this.antecipationaction > 0)
				{
					this.antecipationaction -= Time.deltaTime;
				}
				if (this.antecipationaction < 0)
				{
					this.antecipationaction = 0;
				}
				if (this.inattacktimer > 0)
				{
					this.inattacktimer -= Time.deltaTime;
				}
				if (this.inattacktimer < 0)
				{
					this.inattacktimer = 0;
				}
				// Combo run: moves forward at speed and sweeps rays of length 1; the first ray
				// that hits starts Punchs. If no ray hits but the player is within 2 units,
				// combotimer becomes -0.1 so the check below fires Punchs in this same step.
				if (this.invuneravel == 0 && this.combotimer > 0)
				{
					this.combotimer -= Time.deltaTime;
					int _comboHit = 0;
					if (this.Player != null)
					{
						this.posplayer = this.Player.position;
					}
					this.newdist = Vector3.Distance(this.transform.position, this.posplayer);
					if (_comboHit == 0)
					{
						this.transform.Translate(Vector3.forward * Time.deltaTime * this.speed);
					}
					for (int _i = 0; _i < 11; _i++)
					{
						Debug.DrawRay(this.targetray.position, _fowards * 1, Color.yellow);
						if (_comboHit == 0)
						{
							if (Physics.Raycast(this.targetray.position, _fowards, out _hit, 1, this.layermask))
							{
								this.StartCoroutine(this.Punchs());
								_comboHit = 1;
							}
							_fowards = this.stepAngle * _fowards;
						}
					}
					if (_comboHit == 0 && !(this.newdist >= 2))
					{
						this.combotimer = -0.1f;
						_comboHit = 1;
					}
				}
				// Also reached when the combo run simply times out, so the punches play even
				// without contact.
				if (this.combotimer < 0)
				{
					this.wait = 0;
					this.StartCoroutine(this.Punchs());
					this.combotimer = 0;
				}
				if (this.kiblasttimer > 0)
				{
					this.kiblasttimer -= Time.deltaTime;
				}
				if (this.kiblasttimer < 0)
				{
					this.atacando = false;
					this.kiblasttimer = 0;
				}
				// Dash run: same pattern as the combo, but at dashspeed with rays of length
				// raydist, and it ends in AttackPunch.
				if (this.invuneravel == 0 && this.dashtimer > 0)
				{
					this.dasheffectobj.active = true;
					this.dashtimer -= Time.deltaTime;
					this.transform.Translate(Vector3.forward * Time.deltaTime * this.dashspeed);
					int _dashHit = 0;
					if (this.Player != null)
					{
						this.posplayer = this.Player.position;
					}
					this.newdist = Vector3.Distance(this.transform.position, this.posplayer);
					for (int _j = 0; _j < 11; _j++)
					{
						Debug.DrawRay(this.targetray.position, _fowards * this.raydist, Color.green);
						if (_dashHit == 0 && Physics.Raycast(this.targetray.position, _fowards, out _hit, this.raydist, this.layermask))
						{
							this.StartCoroutine(this.AttackPunch());
							_dashHit = 1;
						}
						_fowards = this.stepAngle * _fowards;
					}
					if (_dashHit == 0 && !(this.newdist >= 2))
					{
						this.dashtimer = -0.1f;
						_dashHit = 1;
					}
				}
				// Punches even if the dash timed out without contact; AttackPunch also zeroes
				// dashtimer.
				if (this.dashtimer < 0)
				{
					this.dasheffectobj.active = false;
					this.wait = 0;
					this.StartCoroutine(this.AttackPunch());
					this.dashtimer = 0;
				}
				if (this.especialtimer > 0)
				{
					this.especialtimer -= Time.deltaTime;
				}
				if (this.especialtimer < 0)
				{
					this.atacando = false;
					this.especialtimer = 0;
				}
				if (this.rodaraocolidirTime > 0)
				{
					this.rodaraocolidirTime -= Time.deltaTime;
				}
				if (this.rodaraocolidirTime < 0)
				{
					this.rodaraocolidirTime = 0;
				}
				if (this.Berserker > 0)
				{
					this.invuneravel = 0;
					this.Berserker -= Time.deltaTime;
				}
				if (this.Berserker < 0)
				{
					this.Berserker = 0;
				}
				// Escape: dashes forward while slowly turning toward poss, with the dash effect
				// shown.
				if (this.scapetimer > 0)
				{
					this.dasheffectobj.active = true;
					this.transform.Translate(Vector3.forward * Time.deltaTime * this.dashspeed);
					Quaternion _scapeRotation = Quaternion.LookRotation(this.poss - this.myTransform.position, this.transform.up * Time.deltaTime);
					this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, _scapeRotation, Time.deltaTime);
					this.scapetimer -= Time.deltaTime;
				}
				if (this.scapetimer < 0)
				{
					this.dasheffectobj.active = false;
					this.scapetimer = 0;
				}
				// Leaving the square from -25 to 25 on x or z cancels a jump-back, which keeps it
				// from carrying the enemy further out.
				if (!(this.transform.position.x <= 25))
				{
					this.jumpbacktimer = 0;
				}
				if (!(this.transform.position.z <= 25))
				{
					this.jumpbacktimer = 0;
				}
				if (!(this.transform.position.x >= -25))
				{
					this.jumpbacktimer = 0;
				}
				if (!(this.transform.position.z >= -25))
				{
					this.jumpbacktimer = 0;
				}
				if (this.jumpbacktimer > 0)
				{
					this.jumpbacktimer -= Time.deltaTime;
					this.transform.Translate(-Vector3.forward * Time.deltaTime * this.speed);
				}
				if (this.jumpbacktimer < 0)
				{
					this.jumpbacktimer = 0;
				}
				// Slides forward at 5 × slide units per second while the combo or the dash is
				// idle; the value decays as it is spent.
				if (this.slide > 0)
				{
					if (this.combotimer == 0 || this.dashtimer == 0)
					{
						this.transform.Translate(Vector3.forward * Time.deltaTime * this.slide * 5);
						this.slide -= Time.deltaTime;
					}
				}
				if (this.slide < 0)
				{
					this.slide = 0;
					this.atacando = false;
				}
			}
			// Clears a stale wait when no attack is running or pending, so a new windup can be
			// armed.
			if (!this.atacando && !(this.atacipationactiontime > 0) && this.wait > 0)
			{
				this.atacipationactiontime = 0;
				this.wait = 0;
			}
			if (this.movetoback > 0)
			{
				this.movetoback -= Time.deltaTime;
				this.transform.Translate(-Vector3.forward * this.movetobackforce * Time.deltaTime);
			}
			// When knockback ends, the hit animation flags are cleared.
			if (this.movetoback < 0)
			{
				this.movetoback = 0;
				this.GetComponent<EnemyAnimator>().hit = false;
				this.GetComponent<EnemyAnimator>().hit1 = false;
				this.GetComponent<EnemyAnimator>().hitImpact = false;
			}
			if (this.control && this.antecipationaction == 0)
			{
				// Close-range kinds walk toward the wander point while farther than distMin.
				if (this.randomattack == 0 || this.randomattack == 1)
				{
					if (!this.atacando && this.invuneravel == 0 && this.inattacktimer == 0 && !(this.dist <= this.distMin) && this.scapetimer == 0 && this.slide == 0)
					{
						this.transform.Translate(Vector3.forward * this.speed * Time.deltaTime);
						Quaternion _moveRotation = Quaternion.LookRotation(this.pointtomove - this.myTransform.position, this.transform.up * Time.deltaTime);
						this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, _moveRotation, this.rot * Time.deltaTime);
					}
				}
				if (this.randomattack == 2 || this.randomattack == 3)
				{
					// Inside distMin, kinds 2 and 3 pick one of three reactions: escape, jump
					// back, or start a combo.
					if (!this.atacando && this.invuneravel == 0 && this.inattacktimer == 0 && !(this.dist >= this.distMin) && this.scapetimer == 0 && this.jumpbacktimer == 0 && this.slide == 0)
					{
						int _reaction = UnityEngine.Random.Range(0, 3);
						Debug.Log(_reaction);
						if (_reaction == 0)
						{
							this.scapetimer = this.scapecooldown;
						}
						if (_reaction == 1)
						{
							this.jumpbacktimer = this.jumpbackcooldown;
						}
						if (_reaction == 2)
						{
							this.StartCoroutine(this.Combo());
							this.atacando = true;
						}
					}
					if (!this.atacando && this.invuneravel == 0 && this.inattacktimer == 0 && !(this.dist <= this.distMin) && this.scapetimer == 0 && this.jumpbacktimer == 0 && this.slide == 0)
					{
						this.transform.Translate(Vector3.forward * this.speed * Time.deltaTime);
						Quaternion _moveRotation = Quaternion.LookRotation(this.pointtomove - this.myTransform.position, this.transform.up * Time.deltaTime);
						this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, _moveRotation, this.rot * Time.deltaTime);
					}
				}
			}
			// Attack selection: a windup from atacipationactioncooldown is armed at the right
			// range, and the attack starts once the windup goes negative. The countdown below runs
			// after this check, so the attack starts one step later. Example: an entry of 0.5
			// starts Kiblast about 0.5 s after arming.
			if (this.control && this.antecipationaction == 0)
			{
				if (this.invuneravel == 0 && this.scapetimer == 0)
				{
					if (this.randomattack == 0 || this.randomattack == 1)
					{
						if (!(this.dist >= this.distMin) && this.inattacktimer == 0)
						{
							if (this.wait == 0)
							{
								this.atacipationactiontime = this.atacipationactioncooldown[this.randomattack];
								this.atacando = true;
							}
							this.wait = 1;
						}
					}
					if (this.randomattack == 2 || this.randomattack == 3)
					{
						// Ranged kinds arm only when dist is strictly between 15 and 20.
						if (!(this.dist <= 15) && !(this.dist >= 20) && this.inattacktimer == 0)
						{
							if (this.wait == 0)
							{
								this.atacipationactiontime = this.atacipationactioncooldown[this.randomattack];
								this.atacando = true;
							}
							this.wait = 1;
						}
					}
					if (this.atacando && !(this.atacipationactiontime >= 0))
					{
						if (this.randomattack == 0 && this.combotimer == 0)
						{
							this.StartCoroutine(this.Combo());
						}
						if (this.randomattack == 1 && this.kiblasttimer == 0)
						{
							this.StartCoroutine(this.Kiblast());
						}
						if (this.randomattack == 2 && this.dashtimer == 0)
						{
							this.StartCoroutine(this.Dash());
						}
						if (this.randomattack == 3 && this.especialtimer == 0)
						{
							this.StartCoroutine(this.Especial());
						}
						this.atacipationactiontime = 0;
					}
				}
				if (this.atacipationactiontime > 0)
				{
					this.atacipationactiontime -= Time.deltaTime;
				}
			}
			if (this.control)
			{
				// Turns toward the player only when idle and within distMax (kinds 0 and 1) or 20
				// (kinds 2 and 3).
				if (this.randomattack == 0 || this.randomattack == 1)
				{
					if (this.invuneravel == 0 && this.rodaraocolidirTime == 0 && this.inattacktimer == 0 && this.scapetimer == 0 && this.dashtimer == 0 && this.combotimer == 0 && !(this.dist >= this.distMax))
					{
						Quaternion _lookRotation = default(Quaternion);
						if (this.Player != null)
						{
							_lookRotation = Quaternion.LookRotation(this.Player.position - this.myTransform.position, this.transform.up * Time.deltaTime);
						}
						this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, _lookRotation, this.rotspeed * Time.deltaTime);
					}
				}
				if (this.randomattack == 2 || this.randomattack == 3)
				{
					if (this.invuneravel == 0 && this.rodaraocolidirTime == 0 && this.inattacktimer == 0 && this.scapetimer == 0 && this.dashtimer == 0 && this.combotimer == 0 && !(this.dist >= 20))
					{
						Quaternion _lookRotation = default(Quaternion);
						if (this.Player != null)
						{
							_lookRotation = Quaternion.LookRotation(this.Player.position - this.myTransform.position, this.transform.up * Time.deltaTime);
						}
						this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, _lookRotation, this.rotspeed * Time.deltaTime);
					}
				}
				// During a windup the enemy keeps facing the player.
				if (!this.atacando && this.invuneravel == 0 && this.rodaraocolidirTime == 0 && this.inattacktimer == 0 && !(this.atacipationactiontime <= 0))
				{
					Quaternion _lookRotation = default(Quaternion);
					if (this.Player != null)
					{
						_lookRotation = Quaternion.LookRotation(this.Player.position - this.myTransform.position, this.transform.up * Time.deltaTime);
					}
					this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, _lookRotation, this.rotspeed * Time.deltaTime);
				}
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine, so hits works as a short guard: any counted hit sets it to 1 and it
	/// returns to 0 only after the 0.05 s wait at the end of the call that set it. On the
	/// ImpulsePunch path it stays 1 for about 1.05 s, because that branch waits 1 s first.
	/// </summary>
	public virtual  IEnumerator OnTriggerEnter ( Collider colliderTrigger )
	{
		int hitsAtEntry = this.hits;
		// The kill count is read back from PlayerPrefs every physics step, so each enemy adds to
		// the shared saved total rather than its own copy. deadZoneCounted makes repeated
		// DeadZone entries count once.
		if (colliderTrigger.gameObject.tag == "DeadZone" && !this.deadZoneCounted)
		{
			this.deadZoneCounted = true;
			this.hits++;
			this.inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			GameObject.Destroy(this.gameObject, 1);


		}

		// A Fire contact turns the enemy to a random yaw within 50 degrees either side of hitrot's
		// yaw, then ignores Fire for rodaraocolidirCooldown seconds.
		if (this.rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			this.rodaraocolidirTime = this.rodaraocolidirCooldown;
			Quaternion hitrot = Quaternion.LookRotation(-this.transform.position, colliderTrigger.transform.position);
			this.transform.rotation = Quaternion.Euler(this.transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), this.transform.rotation.z);
		}
		// Each damage branch needs hits == 0 and raises it, so at most one of them applies per
		// contact; a DeadZone entry earlier in the same call also blocks them. KiBlastStun ignores
		// invulnerability and costs only stagger and half knockback.
		if (this.Berserker == 0 && this.scapetimer == 0 && this.hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			this.resistencia--;
			this.hits++;
			this.movetoback = this.movetobackcooldown[0] / 2;
		}
		if (this.invuneravel == 0)
		{
			// Control is held off for 1 s; the stagger loss and knockback apply only after that
			// wait.
			if (this.Berserker == 0 && this.scapetimer == 0 && this.hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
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
			if (this.Berserker == 0 && this.scapetimer == 0 && this.hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				this.resistencia--;
				this.vida--;
				this.hits++;
				this.GetComponent<EnemyAnimator>().hit = true;
				this.movetoback = this.movetobackcooldown[0];
			}
			// Not gated by Berserker or escape, so it breaks through those states, cancels every
			// running attack and uses the longer knockback.
			if (this.hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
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
		yield return new WaitForSeconds(0.05f);
		if (this.hits > hitsAtEntry) this.hits = 0;
	}

	/// <summary>
	/// 1 s windup, then the combo run starts; inattacktimer matches its length. The caller sets
	/// atacando.
	/// </summary>
	public virtual  IEnumerator Combo ()
	{
		yield return new WaitForSeconds(1);
		this.combotimer = this.combocooldown;
		this.inattacktimer = this.combotimer;
	}

	/// <summary>
	/// Zeroes combotimer first so the forward run stops. Each of the four effects is shown for 0.1
	/// s after a 0.1 s gap, 0.8 s in total, and attacking ends 0.5 s later. punchseffects needs
	/// four entries.
	/// </summary>
	public virtual  IEnumerator Punchs ()
	{
		this.combotimer = 0;
		this.GetComponent<EnemyAnimator>().combo = true;
		int randanim = 0;
		if (this.control && this.invuneravel == 0)
		{
			GameObject combo = GameObject.Instantiate(this.comboObj, this.target.transform.position, this.target.transform.rotation) as GameObject;
			combo.transform.parent = this.transform;
		}
		
		for (int r = 0; r < 4; r++)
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
			Debug.Log(randanim);


		}
		speedbody.active = true;
		this.randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		this.atacando = false;
		this.GetComponent<EnemyAnimator>().combo = false;
		this.wait = 0;
	}

	public virtual  IEnumerator Kiblast ()
	{
		// The shot spawns only after kiblastcooldown seconds; until then antecipationaction pauses
		// movement and attack selection.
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
	/// Berserker protection during the attack; the object spawns at 1 s and the attack ends at
	/// especialcooldown seconds in total, e.g. 3 s = 1 + 2.
	/// </summary>
	public virtual  IEnumerator Especial ()
	{
		this.antecipationaction = this.antecipationactioncooldown;
		this.GetComponent<EnemyAnimator>().especial = true;
		this.Berserker = this.Berserkercooldown;
		this.especialtimer = this.especialcooldown;
		this.inattacktimer = this.especialcooldown;
		yield return new WaitForSeconds(1);
		if (this.control && this.invuneravel == 0)
		{
			UnityEngine.Object.Instantiate(this.especialObj, this.target.transform.position, this.target.transform.rotation);
		}
		yield return new WaitForSeconds(this.especialcooldown - 1);
		this.randomattack = UnityEngine.Random.Range(0, 4);
		this.GetComponent<EnemyAnimator>().especial = false;
		this.wait = 0;
	}



	/// <summary>
	/// After a 1 s windup, the dash run starts with Berserker protection.
	/// </summary>
	public virtual  IEnumerator Dash ()
	{
		this.antecipationaction = this.antecipationactioncooldown;
		yield return new WaitForSeconds(1);
		this.Berserker = this.Berserkercooldown;
		this.dashtimer = this.dashcooldown;
		this.inattacktimer = this.dashcooldown;
	}

	/// <summary>
	/// Zeroing dashtimer stops the dash run; after 0.5 s every attack flag is cleared and a new
	/// attack kind is rolled.
	/// </summary>
	public virtual  IEnumerator AttackPunch ()
	{
		this.antecipationaction = this.antecipationactioncooldown;
		this.dashtimer = 0;
		this.GetComponent<EnemyAnimator>().powerPunch = true;
		if (this.control && this.invuneravel == 0)
		{
			UnityEngine.Object.Instantiate(this.dashObj, this.target.transform.position, this.target.transform.rotation);
		}
		yield return new WaitForSeconds(0.5f);

		this.GetComponent<EnemyAnimator>().powerPunch = false;
		this.atacipationactiontime = 0;
		this.atacando = false;
		this.wait = 0;
		this.dasheffectobj.active = false;
		this.randomattack = UnityEngine.Random.Range(0, 4);
	}

	public virtual  void MenosVida ()
	{
	}

	public virtual  void Main ()
	{
	}

}
