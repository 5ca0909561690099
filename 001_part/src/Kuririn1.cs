/*
 * Runs an enemy fighter's AI each physics step: it holds the body at a fixed height and upright,
 * counts down many timers, and chooses between wandering, retreating and attacking the player.
 * randomattack (0–3) picks the next attack. When the player is in range, the wind-up timer
 * atacipationactiontime is armed once, guarded by wait. When it falls below zero, the matching
 * coroutine starts. Combo and Dash arm combotimer or dashtimer, and FixedUpdate then charges and
 * sweeps rays, ending in Punchs or AttackPunch. Those clear the attack state and reroll
 * randomattack. OnTriggerEnter applies damage by collider name; a resistencia below zero then
 * leads to knockdown, invulnerability and an escape dash.
 */
using System.Collections;
using UnityEngine;
#pragma warning disable 219

[System.Serializable]
public class Kuririn1 : MonoBehaviour
{
	/// <summary>
	/// Gates the movement, timer and attack blocks in FixedUpdate; it is cleared for one second
	/// after an ImpulsePunch hit and for good on destruction.
	/// </summary>
	public bool control;
	/// <summary>
	/// True from the start of a wind-up until the attack's end clears it; while set, wandering and
	/// escape choices are skipped.
	/// </summary>
	public bool atacando;
	/// <summary>
	/// Each damaging trigger subtracts one; at zero or below the enemy is destroyed permanently.
	/// </summary>
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animation anim;
	/// <summary>
	/// Seconds of invulnerability left; while above zero, triggers deal no damage and hit
	/// animations move to higher layers. Berserker forces it back to zero.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Poise: ImpulsePunch and ImpulseEspecial subtract 4, ImpulseKiblast 1; below zero it triggers
	/// a knockdown and refills from resistenciavalue.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Knockdown countdown; the caido_001 animation plays only while it is strictly between 1 and 3
	/// seconds.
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
	/// <summary>
	/// Positive while a combo charge runs and zero when idle; setting it to -0.1 makes the next
	/// check start Punchs.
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
	/// Index 0 is the knockback for punch and kiblast hits, index 1 for the special, so it needs at
	/// least two entries.
	/// </summary>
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
	/// 0 or 1; it stops the wind-up from being re-armed on every step while the player stays in
	/// range.
	/// </summary>
	public int wait;
	public float scapetimer;
	public float scapecooldown;
	public float jumpbacktimer;
	public float jumpbackcooldown;
	public float slide;
	public float slidecooldown;
	/// <summary>
	/// While above zero it keeps invuneravel at zero and makes ImpulsePunch and ImpulseKiblast hits
	/// do nothing.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	public bool destroyed;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	/// <summary>
	/// 0 combo, 1 kiblast, 2 dash, 3 special; Random.Range(0, 4) rerolls it to 0–3.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Each ray in a sweep turns 5° about the up axis, so 11 rays span 0° to 50° from targetray's
	/// forward.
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
	public ExSpeedLines exCanvas;

	public virtual void Start()
	{
		// Both lookups run once; FixedUpdate and Especial then rely on Player and exCanvas being
		// found.
		this.exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		this.Player = GameObject.FindGameObjectWithTag("Player").transform;
		this.InitialRotaion = transform.eulerAngles;
		// Random yaw in 0–359 so each spawned enemy faces its own way.
		this.InitialRotaion.y = Random.Range(0, 360);
		transform.eulerAngles = this.InitialRotaion;
		this.resistencia = this.resistenciavalue;
		this.destroyedObj.active = false;
		this.dasheffectobj.active = false;
		// First wander point is within ±15 units of the player on x and z, at the player's height.
		this.pointtomove = new Vector3(Random.Range(this.Player.position.x - 15, this.Player.position.x + 15), this.Player.position.y, Random.Range(this.Player.position.z - 15, this.Player.position.z + 15));
		// PowerPunch on layer 3 plays over locomotion, and dash_001 on -1 sits below the others.
		this.anim["dash_001"].layer = -1;
		this.anim["PowerPunch"].layer = 3;
	}

	public virtual void FixedUpdate()
	{
		// While invulnerable, the hit and fall clips move to layers 9–10 so they override
		// everything on lower layers, dash_001 included.
		if (!(this.invuneravel <= 0))
		{
			this.anim["caido_001"].layer = 9;
			this.anim["HitImpact"].layer = 10;
			this.anim["Hit"].layer = 10;
			this.anim["Hit_001"].layer = 10;
			this.anim["dash_001"].layer = 10;
		}

		// Restores the normal layers. This runs while invuneravel is zero or negative at the start
		// of the step.
		if (!(this.invuneravel > 0))
		{
			this.anim["caido_001"].layer = 0;
			this.anim["HitImpact"].layer = 0;
			this.anim["Hit"].layer = 0;
			this.anim["Hit_001"].layer = 0;
			this.anim["dash_001"].layer = -1;
		}

		this.myTransform = transform;
		this.disttopoint = Vector3.Distance(this.myTransform.position, this.pointtomove);
		Vector3 rayDirection;
		RaycastHit hit;
		int comboHit;
		int i;
		int dashHit;
		int j;
		int escapeChoice;
		int randomYaw;
		// Pins height to -1.53 and zeroes the quaternion's x and z components on every step,
		// keeping the body on the floor plane.
		Vector3 position = transform.position;
		position.y = -1.53f;
		transform.position = position;
		Quaternion rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.x = 0;
		transform.rotation = rotation;
		// The sweep direction restarts from targetray's forward each step; the combo and dash
		// loops below rotate it in place.
		rayDirection = this.targetray.forward;
		hit = default(RaycastHit);
		// MenosVida runs here, then destroyed stays true; from then on each step plays HitImpact
		// and drifts backward.
		if (this.vida <= 0)
		{
			this.MenosVida();
			this.destroyed = true;
		}

		if (this.destroyed)
		{
			this.control = false;
			this.anim.CrossFade("HitImpact", 0.3f, PlayMode.StopSameLayer);
			this.destroyedObj.active = true;
			transform.Translate(-Vector3.forward * this.movetobackforce * Time.deltaTime);
		}

		// Within 10 units of the wander point, a new one is picked in a radius-50 sphere around
		// the world origin. For example, a sample of (0.2, -0.5, 0.4) gives (10, player y, 20).
		if (!(this.disttopoint >= 10))
		{
			this.pointtomove = (Random.insideUnitSphere * 50);
			this.pointtomove.y = this.Player.position.y;
		}

		if (!this.destroyed)
		{
			this.dist = Vector3.Distance(this.myTransform.position, this.Player.position);
			// Knockdown start: resistencia refills at once, and invulnerability lasts
			// invunecooldown seconds.
			if (this.resistencia < 0)
			{
				Debug.Log("aaaaaa");
				this.recomporresisttimer = this.resistenciacooldown;
				this.resistencia = this.resistenciavalue;
				this.invuneravel = this.invunecooldown;
			}

			if (!(this.recomporresisttimer <= 0))
			{
				if (!(this.recomporresisttimer <= 1) && !(this.recomporresisttimer >= 3))
					this.anim.CrossFade("caido_001", 0.3f, PlayMode.StopSameLayer);
				this.recomporresisttimer -= Time.deltaTime;
			}

			// Runs once when the knockdown timer drops below zero, since it is reset to 0 here. It
			// picks a random heading and starts an escape dash toward a point 50 units ahead. With
			// resistenciacooldown 4, caido plays from t=3 to t=1 and the escape starts after about
			// 4 s.
			if (!(this.recomporresisttimer >= 0))
			{
				randomYaw = Random.Range(0, 360);
				Vector3 euler = transform.eulerAngles;
				euler.y = randomYaw;
				transform.eulerAngles = euler;
				this.scapetimer = this.scapecooldown;
				this.recomporresisttimer = 0;
				this.poss = transform.position + transform.forward * 50;
			}

			if (!(this.invuneravel <= 0))
			{
				this.atacando = false;
				this.invuneravel -= Time.deltaTime;
			}

			if (!(this.invuneravel >= 0))
				this.invuneravel = 0;
			// The getting-up clip plays during the last second of invulnerability.
			if (!(this.invuneravel <= 0) && !(this.invuneravel >= 1))
				this.anim.CrossFade("levantar", 0.3f, PlayMode.StopSameLayer);
			if (this.control)
			{
				if (!(this.inattacktimer <= 0))
					this.inattacktimer -= Time.deltaTime;
				if (!(this.inattacktimer >= 0))
					this.inattacktimer = 0;
				// Combo charge: it moves forward and sweeps short rays of length 1. The first hit
				// starts Punchs, which zeroes combotimer and ends the charge. With no hit within 2
				// units of the player, the -0.1 signal triggers the fallback below.
				if (this.invuneravel == 0 && !(this.combotimer <= 0))
				{
					this.combotimer -= Time.deltaTime;
					comboHit = default(int);
					this.posplayer = this.Player.position;
					this.newdist = Vector3.Distance(transform.position, this.posplayer);
					// comboHit was just reset, so the forward step always runs during a charge.
					if (comboHit == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * this.speed);
						this.anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
					}

					for (i = 0; i < 11; i++)
					{
						Debug.DrawRay(this.targetray.position, rayDirection * 1, Color.yellow);
						if (comboHit == 0)
						{
							if (Physics.Raycast(this.targetray.position, rayDirection, out hit, 1, this.layermask))
							{
								this.anim.Stop("dash_001");
								this.StartCoroutine(this.Punchs());
								comboHit = 1;
							}

							rayDirection = (this.stepAngle * rayDirection);
						}
					}

					if (comboHit == 0 && !(this.newdist >= 2))
					{
						this.combotimer = -0.1f;
						comboHit = 1;
					}
				}

				// Every combo ends in Punchs, whether the timer runs out, the close-range signal
				// fires or Punchs already zeroed it.
				if (!(this.combotimer >= 0))
				{
					this.anim.Stop("dash_001");
					this.wait = 0;
					this.StartCoroutine(this.Punchs());
					this.combotimer = 0;
				}

				if (!(this.kiblasttimer <= 0))
					this.kiblasttimer -= Time.deltaTime;
				// The kiblast ends when this timer goes negative, which frees atacando for a new
				// attack.
				if (!(this.kiblasttimer >= 0))
				{
					this.atacando = false;
					this.kiblasttimer = 0;
				}

				// Same scheme as the combo, but at dashspeed and with rays of length raydist. A
				// hit starts PowerPunch via AttackPunch, and 2 units without a hit fires the
				// fallback.
				if (this.invuneravel == 0 && !(this.dashtimer <= 0))
				{
					this.dasheffectobj.active = true;
					this.dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * this.dashspeed);
					this.anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
					dashHit = default(int);
					this.posplayer = this.Player.position;
					this.newdist = Vector3.Distance(transform.position, this.posplayer);
					for (j = 0; j < 11; j++)
					{
						Debug.DrawRay(this.targetray.position, rayDirection * this.raydist, Color.green);
						if (dashHit == 0 && Physics.Raycast(this.targetray.position, rayDirection, out hit, this.raydist, this.layermask))
						{
							this.anim.CrossFade("PowerPunch", 0.3f, PlayMode.StopSameLayer);
							this.StartCoroutine(this.AttackPunch());
							dashHit = 1;
						}

						rayDirection = (this.stepAngle * rayDirection);
					}

					if (dashHit == 0 && !(this.newdist >= 2))
					{
						this.dashtimer = -0.1f;
						dashHit = 1;
					}
				}

				if (!(this.dashtimer >= 0))
				{
					this.dasheffectobj.active = false;
					this.wait = 0;
					this.StartCoroutine(this.AttackPunch());
					this.dashtimer = 0;
				}

				if (!(this.especialtimer <= 0))
					this.especialtimer -= Time.deltaTime;
				if (!(this.especialtimer >= 0))
				{
					this.atacando = false;
					this.especialtimer = 0;
				}

				// Cooldown after touching a Fire trigger; while above zero the enemy does not turn
				// to face the player.
				if (!(this.rodaraocolidirTime <= 0))
					this.rodaraocolidirTime -= Time.deltaTime;
				if (!(this.rodaraocolidirTime >= 0))
					this.rodaraocolidirTime = 0;
				if (!(this.Berserker <= 0))
				{
					this.invuneravel = 0;
					this.Berserker -= Time.deltaTime;
				}

				if (!(this.Berserker >= 0))
					this.Berserker = 0;
				// Escape dash: it moves forward at dashspeed while turning slowly toward poss,
				// with only deltaTime as the slerp factor.
				if (!(this.scapetimer <= 0))
				{
					this.dasheffectobj.active = true;
					this.anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
					transform.Translate(Vector3.forward * Time.deltaTime * this.dashspeed);
					Quaternion escapeRotation = Quaternion.LookRotation(this.poss - this.myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(this.myTransform.rotation, escapeRotation, Time.deltaTime);
					this.scapetimer -= Time.deltaTime;
				}

				if (!(this.scapetimer >= 0))
				{
					this.dasheffectobj.active = false;
					this.scapetimer = 0;
				}

				if (!(this.jumpbacktimer <= 0))
				{
					this.jumpbacktimer -= Time.deltaTime;
					this.anim.CrossFade("jumpBack", 0.3f, PlayMode.StopSameLayer);
					transform.Translate(-Vector3.forward * Time.deltaTime * this.speed);
				}

				if (!(this.jumpbacktimer >= 0))
					this.jumpbacktimer = 0;
				// The slide only advances while a combo or dash is idle, at a speed of slide×5
				// that shrinks as slide counts down.
				if (!(this.slide <= 0))
					if (this.combotimer == 0 || this.dashtimer == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * this.slide * 5);
						this.slide -= Time.deltaTime;
					}

				if (!(this.slide >= 0))
				{
					this.slide = 0;
					this.atacando = false;
				}
			}

			// Clears a leftover wait flag once no attack or wind-up is pending, so the next
			// approach can arm a new wind-up.
			if (!this.atacando && !(this.atacipationactiontime > 0) && this.wait > 0)
			{
				this.atacipationactiontime = 0;
				this.wait = 0;
			}

			// Knockback from hits pushes the enemy backward and stops the dash clip.
			if (!(this.movetoback <= 0))
			{
				this.anim.Stop("dash_001");
				this.movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * this.movetobackforce * Time.deltaTime);
			}

			if (!(this.movetoback >= 0))
				this.movetoback = 0;
			if (this.control)
			{
				// Melee and kiblast types wander toward pointtomove while the player is beyond
				// distMin; the facing block at the end of this method turns them toward the
				// player.
				if (this.randomattack == 0 || this.randomattack == 1)
					if (!this.atacando && this.invuneravel == 0 && this.inattacktimer == 0 && !(this.dist <= this.distMin) && this.scapetimer == 0 && this.slide == 0)
					{
						transform.Translate(Vector3.forward * this.speed * Time.deltaTime);
						this.anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
						Quaternion moveRotation = Quaternion.LookRotation(this.pointtomove - this.myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(this.myTransform.rotation, moveRotation, this.rot * Time.deltaTime);
					}

				if (this.randomattack == 2 || this.randomattack == 3)
				{
					// Dash and special types retreat when the player is closer than distMin:
					// Random.Range(0, 3) picks escape, jump back, or a Combo.
					if (!this.atacando && this.invuneravel == 0 && this.inattacktimer == 0 && !(this.dist >= this.distMin) && this.scapetimer == 0 && this.jumpbacktimer == 0 && this.slide == 0)
					{
						escapeChoice = Random.Range(0, 3);
						Debug.Log(escapeChoice);
						if (escapeChoice == 0)
							this.scapetimer = this.scapecooldown;
						if (escapeChoice == 1)
							this.jumpbacktimer = this.jumpbackcooldown;
						if (escapeChoice == 2)
						{
							this.StartCoroutine(this.Combo());
							this.atacando = true;
						}
					}

					if (!this.atacando && this.invuneravel == 0 && this.inattacktimer == 0 && !(this.dist <= this.distMin) && this.scapetimer == 0 && this.jumpbacktimer == 0 && this.slide == 0)
					{
						transform.Translate(Vector3.forward * this.speed * Time.deltaTime);
						this.anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
						Quaternion moveRotation = Quaternion.LookRotation(this.pointtomove - this.myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(this.myTransform.rotation, moveRotation, this.rot * Time.deltaTime);
					}
				}
			}

			if (this.control)
			{
				if (this.invuneravel == 0 && this.scapetimer == 0)
				{
					// Melee and kiblast types arm a wind-up when the player is inside distMin.
					if (this.randomattack == 0 || this.randomattack == 1)
						if (!(this.dist >= this.distMin) && this.inattacktimer == 0)
						{
							if (this.wait == 0)
							{
								this.atacipationactiontime = this.atacipationactioncooldown[this.randomattack];
								this.atacando = true;
							}

							this.wait = 1;
						}

					// Dash and special types arm only when the player is between 15 and 20 units
					// away.
					if (this.randomattack == 2 || this.randomattack == 3)
						if (!(this.dist <= 15) && !(this.dist >= 20) && this.inattacktimer == 0)
						{
							if (this.wait == 0)
							{
								this.atacipationactiontime = this.atacipationactioncooldown[this.randomattack];
								this.atacando = true;
							}

							this.wait = 1;
						}

					// Fires one step after the wind-up crosses below zero, because the countdown
					// below runs after this check. Only the coroutine whose timer is idle starts.
					if (this.atacando && !(this.atacipationactiontime >= 0))
					{
						if (this.randomattack == 0 && this.combotimer == 0)
							this.StartCoroutine(this.Combo());
						if (this.randomattack == 1 && this.kiblasttimer == 0)
							this.StartCoroutine(this.Kiblast());
						if (this.randomattack == 2 && this.dashtimer == 0)
							this.StartCoroutine(this.Dash());
						if (this.randomattack == 3 && this.especialtimer == 0)
							this.StartCoroutine(this.Especial());
						this.atacipationactiontime = 0;
					}
				}

				if (!(this.atacipationactiontime <= 0))
				{
					this.anim.CrossFade("dashStop", 0.3f, PlayMode.StopSameLayer);
					this.atacipationactiontime -= Time.deltaTime;
				}
			}

			if (this.control)
			{
				if (this.randomattack == 0 || this.randomattack == 1)
					if (this.invuneravel == 0 && this.rodaraocolidirTime == 0 && this.inattacktimer == 0 && this.scapetimer == 0 && this.dashtimer == 0 && this.combotimer == 0 && !(this.dist >= this.distMax))
					{
						Quaternion lookRotation = Quaternion.LookRotation(this.Player.position - this.myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(this.myTransform.rotation, lookRotation, this.rotspeed * Time.deltaTime);
					}

				if (this.randomattack == 2 || this.randomattack == 3)
					if (this.invuneravel == 0 && this.rodaraocolidirTime == 0 && this.inattacktimer == 0 && this.scapetimer == 0 && this.dashtimer == 0 && this.combotimer == 0 && !(this.dist >= 20))
					{
						Quaternion lookRotation = Quaternion.LookRotation(this.Player.position - this.myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(this.myTransform.rotation, lookRotation, this.rotspeed * Time.deltaTime);
					}

				// During a wind-up the enemy keeps turning toward the player.
				if (!this.atacando && this.invuneravel == 0 && this.rodaraocolidirTime == 0 && this.inattacktimer == 0 && !(this.atacipationactiontime <= 0))
				{
					Quaternion lookRotation = Quaternion.LookRotation(this.Player.position - this.myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(this.myTransform.rotation, lookRotation, this.rotspeed * Time.deltaTime);
				}
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine, so an ImpulsePunch hit applies its poise loss and knockback only after
	/// its one-second wait.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		if (colliderTrigger.gameObject.tag == "DeadZone")
			Object.Destroy(base.gameObject, 1);
		if (this.rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			this.rodaraocolidirTime = this.rodaraocolidirCooldown;
			// The new heading is a random yaw within ±50° of this look rotation, turning the enemy
			// away after a Fire contact.
			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}

		int hits;
		hits = default(int);
		if (this.invuneravel == 0)
		{
			// hits stays at most one per call, so one trigger applies at most one damage branch.
			if (this.Berserker == 0 && this.scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				this.control = false;
				if (this.resistencia > 0)
					this.anim.CrossFade("Hit_001", 0.3f, PlayMode.StopSameLayer);
				if (this.resistencia <= 0)
					this.anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopSameLayer);
				this.vida--;
				hits++;
				yield return new WaitForSeconds(1);
				this.control = true;
				this.resistencia -= 4;
				this.movetoback = this.movetobackcooldown[0];
			}

			if (this.Berserker == 0 && this.scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				if (this.resistencia > 0)
					this.anim.CrossFade("Hit", 0.3f, PlayMode.StopSameLayer);
				if (this.resistencia <= 0)
					this.anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopSameLayer);
				this.resistencia -= 1;
				this.vida--;
				hits++;
				this.movetoback = this.movetobackcooldown[0];
			}

			// The special is not blocked by Berserker or an escape; it cancels every attack timer
			// and the berserk state.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
			{
				this.dashtimer = 0;
				this.combotimer = 0;
				this.especialtimer = 0;
				this.kiblasttimer = 0;
				this.scapetimer = 0;
				this.dasheffectobj.active = false;
				this.Berserker = 0;
				if (this.resistencia > 0)
					this.anim.CrossFade("HitImpact", 0.3f, PlayMode.StopSameLayer);
				this.resistencia -= 4;
				this.vida--;
				hits++;
				this.movetoback = this.movetobackcooldown[1];
			}
		}
	}

	public virtual IEnumerator Combo()
	{
		// After a one-second delay it arms the charge, and inattacktimer also blocks other actions
		// for the same time.
		yield return new WaitForSeconds(1);
		this.combotimer = this.combocooldown;
		this.inattacktimer = this.combotimer;
	}

	public virtual IEnumerator Punchs()
	{
		// Zeroing combotimer stops the charge in FixedUpdate and keeps the fallback from starting
		// Punchs a second time.
		this.combotimer = 0;
		int randanim;
		randanim = default(int);
		if (this.control && this.invuneravel == 0)
		{
			GameObject combo = Object.Instantiate(this.comboObj, this.target.transform.position, this.target.transform.rotation);
			combo.transform.parent = transform;
		}

		int r = 0;
		// Four punches alternate right and left at 5× speed. Each shows its effect from 0.1 s to
		// 0.2 s, so punchseffects needs four entries and the flurry lasts about 0.8 s.
		while (r < 4)
		{
			this.speedbody.active = false;
			if (r == 0)
			{
				this.anim.Play("SocoR_001");
				this.anim["SocoR_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				this.punchseffects[r].active = true;
			}

			if (r == 1)
			{
				this.anim.Play("SocoL_001");
				this.anim["SocoL_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				this.punchseffects[r].active = true;
			}

			if (r == 2)
			{
				this.anim.Play("SocoR_001");
				this.anim["SocoR_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				this.punchseffects[r].active = true;
			}

			if (r == 3)
			{
				this.anim.Play("SocoL_001");
				this.anim["SocoL_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				this.punchseffects[r].active = true;
			}

			yield return new WaitForSeconds(0.1f);
			this.punchseffects[r].active = false;
			Debug.Log(randanim);
			r++;
		}

		this.speedbody.active = true;
		// Rerolls the attack, then waits 0.5 s before freeing atacando and wait for the next
		// wind-up.
		this.randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		this.atacando = false;
		this.wait = 0;
	}

	public virtual IEnumerator Kiblast()
	{
		// The kiblast timer and inattacktimer both equal kiblastcooldown; the projectile spawns
		// only when that wait ends, and only if still controllable.
		yield return new WaitForSeconds(1);
		this.anim.CrossFade("Kiblast", 0.3f, PlayMode.StopSameLayer);
		this.kiblasttimer = this.kiblastcooldown;
		this.inattacktimer = this.kiblastcooldown;
		yield return new WaitForSeconds(this.kiblastcooldown);
		if (this.control && this.invuneravel == 0)
			Object.Instantiate(this.kiblastObj, this.target.transform.position, this.target.transform.rotation);
		this.randomattack = Random.Range(0, 4);
		this.wait = 0;
	}

	public virtual IEnumerator Especial()
	{
		yield return new WaitForSeconds(1);
		// Berserker armour covers the special; the screen effect and projectile start at once, and
		// the reroll waits out especialcooldown.
		this.Berserker = this.Berserkercooldown;
		this.anim.CrossFade("Kienzan", 0.3f, PlayMode.StopSameLayer);
		this.anim["Kienzan"].speed = 2;
		this.especialtimer = this.especialcooldown;
		this.inattacktimer = this.especialcooldown;
		if (this.control && this.invuneravel == 0)
		{
			this.exCanvas.ExActive();
			Object.Instantiate(this.especialObj, this.target.transform.position, this.target.transform.rotation);
		}

		yield return new WaitForSeconds(this.especialcooldown);
		this.randomattack = Random.Range(0, 4);
		this.wait = 0;
	}

	public virtual IEnumerator Dash()
	{
		yield return new WaitForSeconds(1);
		// After one second it grants Berserker armour and arms the dash charge that FixedUpdate
		// runs.
		this.Berserker = this.Berserkercooldown;
		this.dashtimer = this.dashcooldown;
		this.inattacktimer = this.dashcooldown;
	}

	public virtual IEnumerator AttackPunch()
	{
		// Zeroing dashtimer ends the charge at once, so the fallback in FixedUpdate does not start
		// a second AttackPunch.
		this.dashtimer = 0;
		this.anim.CrossFade("PowerPunch");
		this.anim["PowerPunch"].speed = 2;
		if (this.control && this.invuneravel == 0)
			Object.Instantiate(this.dashObj, this.target.transform.position, this.target.transform.rotation);
		yield return new WaitForSeconds(0.5f);
		this.atacipationactiontime = 0;
		this.atacando = false;
		this.wait = 0;
		this.dasheffectobj.active = false;
		this.randomattack = Random.Range(0, 4);
	}

	/// <summary>
	/// Called on every physics step while vida is zero or below; empty here.
	/// </summary>
	public virtual void MenosVida()
	{
	}

	public virtual void Main()
	{
	}
}
