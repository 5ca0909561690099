/*
 * Drives one AI-controlled melee enemy. Each physics step, FixedUpdate pins it to the ground
 * plane, counts down a family of timers and, based on the attack type in randomattack, moves,
 * faces the player, winds up and launches one of the attack coroutines. The coroutines set those
 * same timers and flags (atacando, wait, inattacktimer, antecipationaction), so FixedUpdate and
 * the coroutines hand control back and forth through shared fields rather than calls.
 * OnTriggerEnter applies incoming hits by collider name, lowering vida and resistencia and setting
 * knockback; an emptied resistencia leads to knockdown, recovery and an escape dash. Most gates
 * test timers for exactly zero, so each timer is clamped to 0 after counting down.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using UnityEngine;

		[Serializable]
		public class TienShinHanEnemy : MonoBehaviour
		{

			/// <summary>
			/// While false the AI neither moves nor attacks; knockback, knockdown recovery and
			/// invulnerability still count down.
			/// </summary>
			public bool control;

			/// <summary>
			/// Set when an attack is chosen and cleared by that attack's coroutine or timer; while
			/// true, approach movement is suppressed.
			/// </summary>
			public bool atacando;

			/// <summary>
			/// Hit points; each damaging hit subtracts 1, and at 0 or below the enemy is marked
			/// destroyed for good.
			/// </summary>
			public int vida;

			public Transform Player;

			public Transform myTransform;

			public Animation anim;

			public float invuneravel;

			public float invunecooldown;

			/// <summary>
			/// Stagger meter refilled from resistenciavalue; hits subtract 1 or 4, and once it
			/// drops below 0 FixedUpdate knocks the enemy down and refills it.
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
			/// Knockback durations: index 0 for normal hits (halved for a stun ki blast) and index
			/// 1 for the special hit, so at least two entries are needed.
			/// </summary>
			public float[] movetobackcooldown;

			public float movetobackforce;

			public float rodaraocolidirTime;

			public float rodaraocolidirCooldown;

			public float atacipationactiontime;

			/// <summary>
			/// Wind-up time per attack type, indexed by randomattack, so four entries are needed.
			/// </summary>
			public float[] atacipationactioncooldown;

			/// <summary>
			/// Latch set to 1 once a wind-up starts so it is not restarted every step; reset to 0
			/// when the attack ends.
			/// </summary>
			public int wait;

			/// <summary>
			/// Short lock set by the ki blast, special, dash and power punch coroutines; while
			/// above 0, the movement and attack-trigger blocks are skipped.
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
			/// Armour time: while above 0 it cancels invulnerability each step, and the stun, punch
			/// and ki blast hits are ignored.
			/// </summary>
			public float Berserker;

			public float Berserkercooldown;

			public bool destroyed;

			public GameObject destroyedObj;

			public float dist;

			public float distMax;

			public float distMin;

			/// <summary>
			/// Attack type 0 to 3, because Random.Range with int bounds excludes the upper one.
			/// Types 0 (combo) and 1 (ki blast) fire at close range; types 2 (dash) and 3 (special)
			/// fire from 15 to 20 units. The type is re-rolled after each attack.
			/// </summary>
			public int randomattack;

			public LayerMask layermask;

			/// <summary>
			/// A 5 degree turn about the vertical axis, applied between the 11 probe rays, so one
			/// sweep covers 0 to 50 degrees from targetray's forward.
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

			public int inimigosmortos;

			public TienShinHanEnemy()
			{
				this.stepAngle = Quaternion.AngleAxis((float)5, Vector3.up);
			}

			/// <summary>
			/// Runs as a coroutine: it sets facing, resistance and the first roaming point, then
			/// holds control off for a 2 second grace period.
			/// </summary>
			public virtual IEnumerator Start()
			{
				// A Player-tagged object must exist at spawn; FindGameObjectWithTag returns null
				// otherwise, and reading .transform then throws.
				this.Player = GameObject.FindGameObjectWithTag("Player").transform;
				this.InitialRotaion = this.transform.eulerAngles;
				this.InitialRotaion.y = (float)UnityEngine.Random.Range(0, 360);
				this.transform.eulerAngles = this.InitialRotaion;
				this.resistencia = this.resistenciavalue;
				this.destroyedObj.active = false;
				this.dasheffectobj.active = false;
				this.randomattack = UnityEngine.Random.Range(0, 4);
				// The first roaming target is a random point within 15 units of the player on x
				// and z, at the player's height; later targets come from FixedUpdate.
				this.pointtomove = new Vector3(UnityEngine.Random.Range(this.Player.position.x - (float)15, this.Player.position.x + (float)15), this.Player.position.y, UnityEngine.Random.Range(this.Player.position.z - (float)15, this.Player.position.z + (float)15));
				// Layer -1 puts the dash loop below every other clip, so punches on layer 3 and
				// hit reactions override it.
				this.anim["dash_001"].layer = -1;
				this.anim["PowerPunch"].layer = 3;
				this.control = false;
				yield return (object)new WaitForSeconds((float)2);
				this.control = true;
			}

			public virtual void FixedUpdate()
			{
				// Re-read each step because other enemies write the same key; OnTriggerEnter adds
				// to this value when this enemy falls into a dead zone.
				this.inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
				// While invulnerable, the hit and fall clips are raised to layers 9 and 10 so they
				// override everything else; afterwards they drop back to 0, and dash goes back to
				// -1.
				if (this.invuneravel > (float)0)
				{
					this.anim["caido_001"].layer = 9;
					this.anim["HitImpact"].layer = 10;
					this.anim["Hit"].layer = 10;
					this.anim["Hit_001"].layer = 10;
					this.anim["dash_001"].layer = 10;
				}
				if (this.invuneravel <= (float)0)
				{
					this.anim["caido_001"].layer = 0;
					this.anim["HitImpact"].layer = 0;
					this.anim["Hit"].layer = 0;
					this.anim["Hit_001"].layer = 0;
					this.anim["dash_001"].layer = -1;
				}
				this.myTransform = this.transform;
				this.disttopoint = Vector3.Distance(this.myTransform.position, this.pointtomove);
				// Pins the enemy to a fixed ground height of -1.53. Zeroing the x and z quaternion
				// components leaves only a turn about the vertical axis, so the body stays level.
				Vector3 groundedPosition = this.transform.position;
				groundedPosition.y = -1.53f;
				this.transform.position = groundedPosition;
				Quaternion levelRotation = this.transform.rotation;
				levelRotation.z = (float)0;
				this.transform.rotation = levelRotation;
				Quaternion uprightRotation = this.transform.rotation;
				uprightRotation.x = (float)0;
				this.transform.rotation = uprightRotation;
				// Shared by both ray sweeps below and rotated in place as they run.
				Vector3 vector = this.targetray.forward;
				RaycastHit hitInfo = default(RaycastHit);
				// Death is permanent: destroyed is never cleared, so from here the AI block is
				// skipped and the enemy only plays HitImpact and drifts backwards at
				// movetobackforce.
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
					this.transform.Translate(-Vector3.forward * this.movetobackforce * Time.deltaTime);
				}
				// Within 10 units of its roaming point, a new one is picked anywhere within 50
				// units of the world origin (insideUnitSphere times 50), flattened to the player's
				// height.
				if (this.disttopoint < (float)10)
				{
					this.pointtomove = UnityEngine.Random.insideUnitSphere * (float)50;
					this.pointtomove.y = this.Player.position.y;
				}
				if (!this.destroyed)
				{
					if (this.Player != null)
					{
						this.dist = Vector3.Distance(this.myTransform.position, this.Player.position);
					}
					// Knockdown starts recovery and invulnerability and refills the meter, so the
					// next knockdown needs a fresh set of hits. Example: with resistenciavalue 3,
					// an ImpulsePunch takes resistencia to -1, and this fires on the next step.
					if (this.resistencia < 0)
					{
						UnityEngine.Debug.Log("aaaaaa");
						this.recomporresisttimer = this.resistenciacooldown;
						this.resistencia = this.resistenciavalue;
						this.invuneravel = this.invunecooldown;
					}
					// The fallen clip plays while 1 to 3 seconds of recovery remain. The timer
					// counts past 0, so the next block sees a negative value exactly once and
					// starts the escape.
					if (this.recomporresisttimer > (float)0)
					{
						if (this.recomporresisttimer > (float)1 && this.recomporresisttimer < (float)3)
						{
							this.anim.CrossFade("caido_001", 0.3f, PlayMode.StopSameLayer);
						}
						this.recomporresisttimer -= Time.deltaTime;
					}
					// At the end of recovery the fighter faces a random heading and dashes away.
					// poss is a point 50 units ahead along that new facing.
					if (this.recomporresisttimer < (float)0)
					{
						Vector3 escapeAngles = this.transform.eulerAngles;
						escapeAngles.y = (float)UnityEngine.Random.Range(0, 360);
						this.transform.eulerAngles = escapeAngles;
						this.scapetimer = this.scapecooldown;
						this.recomporresisttimer = (float)0;
						this.poss = this.transform.position + this.transform.forward * (float)50;
					}
					// Invulnerability clears the attack flag each step, and in its final second
					// the get-up clip plays.
					if (this.invuneravel > (float)0)
					{
						this.atacando = false;
						this.invuneravel -= Time.deltaTime;
					}
					if (this.invuneravel < (float)0)
					{
						this.invuneravel = (float)0;
					}
					if (this.invuneravel > (float)0 && this.invuneravel < (float)1)
					{
						this.anim.CrossFade("levantar", 0.3f, PlayMode.StopSameLayer);
					}
					if (this.control)
					{
						// Each countdown is clamped back to exactly 0 because other checks compare
						// these timers with 0 using ==.
						if (this.antecipationaction > (float)0)
						{
							this.antecipationaction -= Time.deltaTime;
						}
						if (this.antecipationaction < (float)0)
						{
							this.antecipationaction = (float)0;
						}
						if (this.inattacktimer > (float)0)
						{
							this.inattacktimer -= Time.deltaTime;
						}
						if (this.inattacktimer < (float)0)
						{
							this.inattacktimer = (float)0;
						}
						// Combo approach: while combotimer runs, the enemy charges forward and
						// sweeps 11 rays of length 1 across 50 degrees. The first ray that hits
						// the layer mask starts Punchs and stops further casts.
						if (this.invuneravel == (float)0 && this.combotimer > (float)0)
						{
							this.combotimer -= Time.deltaTime;
							// Records whether punches already started this step, so the sweep
							// launches at most one Punchs.
							int num = 0;
							if (this.Player != null)
							{
								this.posplayer = this.Player.position;
							}
							this.newdist = Vector3.Distance(this.transform.position, this.posplayer);
							if (num == 0)
							{
								this.transform.Translate(Vector3.forward * Time.deltaTime * this.speed);
								this.anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
							}
							for (int i = 0; i < 11; i++)
							{
								UnityEngine.Debug.DrawRay(this.targetray.position, vector * 1f, Color.yellow);
								if (num == 0)
								{
									if (Physics.Raycast(this.targetray.position, vector, out hitInfo, (float)1, this.layermask.value))
									{
										this.anim.Stop("dash_001");
										// Punchs zeroes combotimer before its first yield, so the
										// approach ends in this same step and the combotimer < 0
										// branch does not fire as well.
										this.StartCoroutine(this.Punchs());
										num = 1;
									}
									vector = this.stepAngle * vector;
								}
							}
							// If no ray hit but the player is within 2 units, combotimer is forced
							// to -0.1 so the branch just below fires the punches in this same
							// step.
							if (num == 0 && this.newdist < (float)2)
							{
								this.combotimer = -0.1f;
								num = 1;
							}
						}
						// Also reached when the approach simply runs out of time: combotimer 0.01
						// minus a 0.02 step gives -0.01, and the punches start anyway.
						if (this.combotimer < (float)0)
						{
							this.anim.Stop("dash_001");
							this.wait = 0;
							this.StartCoroutine(this.Punchs());
							this.combotimer = (float)0;
						}
						if (this.kiblasttimer > (float)0)
						{
							this.kiblasttimer -= Time.deltaTime;
						}
						// The ki blast has no follow-up here; atacando clears only when its timer
						// expires.
						if (this.kiblasttimer < (float)0)
						{
							this.atacando = false;
							this.kiblasttimer = (float)0;
						}
						// Dash phase: works like the combo approach but moves at dashspeed and
						// uses rays of length raydist. A hit plays PowerPunch, and AttackPunch
						// zeroes dashtimer at once.
						if (this.invuneravel == (float)0 && this.dashtimer > (float)0)
						{
							this.dasheffectobj.active = true;
							this.dashtimer -= Time.deltaTime;
							this.transform.Translate(Vector3.forward * Time.deltaTime * this.dashspeed);
							this.anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
							int num2 = 0;
							if (this.Player != null)
							{
								this.posplayer = this.Player.position;
							}
							this.newdist = Vector3.Distance(this.transform.position, this.posplayer);
							for (int j = 0; j < 11; j++)
							{
								UnityEngine.Debug.DrawRay(this.targetray.position, vector * this.raydist, Color.green);
								if (num2 == 0 && Physics.Raycast(this.targetray.position, vector, out hitInfo, this.raydist, this.layermask.value))
								{
									this.anim.CrossFade("PowerPunch", 0.3f, PlayMode.StopSameLayer);
									this.StartCoroutine(this.AttackPunch());
									num2 = 1;
								}
								vector = this.stepAngle * vector;
							}
							// Within 2 units and with no ray hit, the forced -0.1 routes into the
							// branch below, which still lands the power punch.
							if (num2 == 0 && this.newdist < (float)2)
							{
								this.dashtimer = -0.1f;
								num2 = 1;
							}
						}
						if (this.dashtimer < (float)0)
						{
							this.dasheffectobj.active = false;
							this.wait = 0;
							this.StartCoroutine(this.AttackPunch());
							this.dashtimer = (float)0;
						}
						if (this.especialtimer > (float)0)
						{
							this.especialtimer -= Time.deltaTime;
						}
						// As with the ki blast, atacando clears only when the special timer
						// expires.
						if (this.especialtimer < (float)0)
						{
							this.atacando = false;
							this.especialtimer = (float)0;
						}
						// Set by a Fire trigger; while it runs, the enemy does not turn toward the
						// player.
						if (this.rodaraocolidirTime > (float)0)
						{
							this.rodaraocolidirTime -= Time.deltaTime;
						}
						if (this.rodaraocolidirTime < (float)0)
						{
							this.rodaraocolidirTime = (float)0;
						}
						// Invulnerability set while armour is active is wiped on the next step, so
						// a knockdown during armour ends at once.
						if (this.Berserker > (float)0)
						{
							this.invuneravel = (float)0;
							this.Berserker -= Time.deltaTime;
						}
						if (this.Berserker < (float)0)
						{
							this.Berserker = (float)0;
						}
						// Escape dash: moves forward at dashspeed while turning toward poss. Slerp
						// by deltaTime means a 0.02 s step closes 2% of the remaining angle.
						if (this.scapetimer > (float)0)
						{
							this.dasheffectobj.active = true;
							this.anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
							this.transform.Translate(Vector3.forward * Time.deltaTime * this.dashspeed);
							Quaternion rotation = Quaternion.LookRotation(this.poss - this.myTransform.position, this.transform.up * Time.deltaTime);
							this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, rotation, Time.deltaTime);
							this.scapetimer -= Time.deltaTime;
						}
						if (this.scapetimer < (float)0)
						{
							this.dasheffectobj.active = false;
							this.scapetimer = (float)0;
						}
						// Leaving the square where |x| and |z| are at most 25 cancels any jump
						// back, so at x = 26 jumpbacktimer is zeroed before it can move the enemy
						// further out.
						if (this.transform.position.x > (float)25)
						{
							this.jumpbacktimer = (float)0;
						}
						if (this.transform.position.z > (float)25)
						{
							this.jumpbacktimer = (float)0;
						}
						if (this.transform.position.x < (float)-25)
						{
							this.jumpbacktimer = (float)0;
						}
						if (this.transform.position.z < (float)-25)
						{
							this.jumpbacktimer = (float)0;
						}
						if (this.jumpbacktimer > (float)0)
						{
							this.jumpbacktimer -= Time.deltaTime;
							this.anim.CrossFade("jumpBack", 0.3f, PlayMode.StopSameLayer);
							this.transform.Translate(-Vector3.forward * Time.deltaTime * this.speed);
						}
						if (this.jumpbacktimer < (float)0)
						{
							this.jumpbacktimer = (float)0;
						}
						// Slide pushes forward at five times its remaining value unless both the
						// combo and dash timers are nonzero; when it ends, atacando clears.
						if (this.slide > (float)0 && (this.combotimer == (float)0 || this.dashtimer == (float)0))
						{
							this.transform.Translate(Vector3.forward * Time.deltaTime * this.slide * (float)5);
							this.slide -= Time.deltaTime;
						}
						if (this.slide < (float)0)
						{
							this.slide = (float)0;
							this.atacando = false;
						}
					}
					// With no attack or wind-up in progress, the wait latch is released so a new
					// wind-up can start.
					if (!this.atacando && this.atacipationactiontime <= (float)0 && this.wait > 0)
					{
						this.atacipationactiontime = (float)0;
						this.wait = 0;
					}
					// Knockback runs even without control, moving the enemy backwards for the time
					// a hit set.
					if (this.movetoback > (float)0)
					{
						this.anim.Stop("dash_001");
						this.movetoback -= Time.deltaTime;
						this.transform.Translate(-Vector3.forward * this.movetobackforce * Time.deltaTime);
					}
					if (this.movetoback < (float)0)
					{
						this.movetoback = (float)0;
					}
					// Types 0 and 1 steer toward the roaming point, not the player, whenever they
					// are farther than distMin and nothing else is running.
					if (this.control && this.antecipationaction == (float)0)
					{
						if (this.randomattack == 0 || this.randomattack == 1)
						{
							if (!this.atacando && this.invuneravel == (float)0 && this.inattacktimer == (float)0 && this.dist > this.distMin && this.scapetimer == (float)0 && this.slide == (float)0)
							{
								this.transform.Translate(Vector3.forward * this.speed * Time.deltaTime);
								this.anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
								Quaternion rotation2 = Quaternion.LookRotation(this.pointtomove - this.myTransform.position, this.transform.up * Time.deltaTime);
								this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, rotation2, this.rot * Time.deltaTime);
							}
						}
						if (this.randomattack == 2 || this.randomattack == 3)
						{
							if (!this.atacando && this.invuneravel == (float)0 && this.inattacktimer == (float)0 && this.dist < this.distMin && this.scapetimer == (float)0 && this.jumpbacktimer == (float)0 && this.slide == (float)0)
							{
								// Types 2 and 3 inside distMin pick one of three reactions:
								// Random.Range(0, 3) yields 0 for an escape dash toward whatever
								// poss last held, 1 for a jump back, and 2 for a combo.
								int num3 = UnityEngine.Random.Range(0, 3);
								UnityEngine.Debug.Log(num3);
								if (num3 == 0)
								{
									this.scapetimer = this.scapecooldown;
								}
								if (num3 == 1)
								{
									this.jumpbacktimer = this.jumpbackcooldown;
								}
								if (num3 == 2)
								{
									this.StartCoroutine(this.Combo());
									this.atacando = true;
								}
							}
							if (!this.atacando && this.invuneravel == (float)0 && this.inattacktimer == (float)0 && this.dist > this.distMin && this.scapetimer == (float)0 && this.jumpbacktimer == (float)0 && this.slide == (float)0)
							{
								this.transform.Translate(Vector3.forward * this.speed * Time.deltaTime);
								this.anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
								Quaternion rotation3 = Quaternion.LookRotation(this.pointtomove - this.myTransform.position, this.transform.up * Time.deltaTime);
								this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, rotation3, this.rot * Time.deltaTime);
							}
						}
					}
					// Attack trigger: types 0 and 1 wind up inside distMin, and types 2 and 3 only
					// in the 15 to 20 unit band; wait keeps the wind-up from restarting each step.
					if (this.control && this.antecipationaction == (float)0)
					{
						if (this.invuneravel == (float)0 && this.scapetimer == (float)0)
						{
							if ((this.randomattack == 0 || this.randomattack == 1) && this.dist < this.distMin && this.inattacktimer == (float)0)
							{
								if (this.wait == 0)
								{
									this.atacipationactiontime = this.atacipationactioncooldown[this.randomattack];
									this.atacando = true;
								}
								this.wait = 1;
							}
							if ((this.randomattack == 2 || this.randomattack == 3) && this.dist > (float)15 && this.dist < (float)20 && this.inattacktimer == (float)0)
							{
								if (this.wait == 0)
								{
									this.atacipationactiontime = this.atacipationactioncooldown[this.randomattack];
									this.atacando = true;
								}
								this.wait = 1;
							}
							// The wind-up is decremented at the end of this block, so the attack
							// launches on the step after it goes negative, and only if that
							// attack's own timer is idle.
							if (this.atacando && this.atacipationactiontime < (float)0)
							{
								if (this.randomattack == 0 && this.combotimer == (float)0)
								{
									this.StartCoroutine(this.Combo());
								}
								if (this.randomattack == 1 && this.kiblasttimer == (float)0)
								{
									this.StartCoroutine(this.Kiblast());
								}
								if (this.randomattack == 2 && this.dashtimer == (float)0)
								{
									this.StartCoroutine(this.Dash());
								}
								if (this.randomattack == 3 && this.especialtimer == (float)0)
								{
									this.StartCoroutine(this.Especial());
								}
								this.atacipationactiontime = (float)0;
							}
						}
						// During the wind-up, the dashStop clip plays as a tell.
						if (this.atacipationactiontime > (float)0)
						{
							this.anim.CrossFade("dashStop", 0.3f, PlayMode.StopSameLayer);
							this.atacipationactiontime -= Time.deltaTime;
						}
					}
					// Each type turns toward the player at rotspeed within its range when idle:
					// distMax for types 0 and 1, 20 units for types 2 and 3. Any type also turns
					// during a wind-up while atacando is false.
					if (this.control)
					{
						if ((this.randomattack == 0 || this.randomattack == 1) && this.invuneravel == (float)0 && this.rodaraocolidirTime == (float)0 && this.inattacktimer == (float)0 && this.scapetimer == (float)0 && this.dashtimer == (float)0 && this.combotimer == (float)0 && this.dist < this.distMax)
						{
							Quaternion rotation4 = default(Quaternion);
							if (this.Player != null)
							{
								rotation4 = Quaternion.LookRotation(this.Player.position - this.myTransform.position, this.transform.up * Time.deltaTime);
							}
							this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, rotation4, this.rotspeed * Time.deltaTime);
						}
						if ((this.randomattack == 2 || this.randomattack == 3) && this.invuneravel == (float)0 && this.rodaraocolidirTime == (float)0 && this.inattacktimer == (float)0 && this.scapetimer == (float)0 && this.dashtimer == (float)0 && this.combotimer == (float)0 && this.dist < (float)20)
						{
							Quaternion rotation5 = default(Quaternion);
							if (this.Player != null)
							{
								rotation5 = Quaternion.LookRotation(this.Player.position - this.myTransform.position, this.transform.up * Time.deltaTime);
							}
							this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, rotation5, this.rotspeed * Time.deltaTime);
						}
						if (!this.atacando && this.invuneravel == (float)0 && this.rodaraocolidirTime == (float)0 && this.inattacktimer == (float)0 && this.atacipationactiontime > (float)0)
						{
							Quaternion rotation6 = default(Quaternion);
							if (this.Player != null)
							{
								rotation6 = Quaternion.LookRotation(this.Player.position - this.myTransform.position, this.transform.up * Time.deltaTime);
							}
							this.transform.rotation = Quaternion.Slerp(this.myTransform.rotation, rotation6, this.rotspeed * Time.deltaTime);
						}
					}
				}
			}

			/// <summary>
			/// Declared as a coroutine so the ImpulsePunch branch can wait. hits is local, so it
			/// only stops more than one branch from applying to a single trigger event.
			/// </summary>
			public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
			{
				int hits = 0;
				// Falling into a dead zone adds one to the shared kill count in PlayerPrefs and
				// destroys the enemy after 1 second.
				if (colliderTrigger.gameObject.tag == "DeadZone" && hits < 1)
				{
					hits++;
					this.inimigosmortos++;
					PlayerPrefs.SetInt("InimigosMortos", this.inimigosmortos);
					UnityEngine.Object.Destroy(this.gameObject, (float)1);
				}
				// A Fire trigger turns the enemy to a random heading within 50 degrees either side
				// of hitrot's yaw. It also starts a cooldown that blocks repeats and
				// player-facing.
				if (this.rodaraocolidirTime == (float)0 && colliderTrigger.tag == "Fire")
				{
					this.rodaraocolidirTime = this.rodaraocolidirCooldown;
					Quaternion hitrot = Quaternion.LookRotation(-this.transform.position, colliderTrigger.transform.position);
					this.transform.rotation = Quaternion.Euler(this.transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - (float)50, hitrot.eulerAngles.y + (float)50), this.transform.rotation.z);
				}
				// A stun ki blast counts even while invulnerable, though not during armour or an
				// escape. It costs 1 resistance but no vida and gives half the normal knockback.
				// The clip depends on resistance before the decrement.
				if (this.Berserker == (float)0 && this.scapetimer == (float)0 && hits == 0 && ("KiBlastStun") == colliderTrigger.gameObject.name)
				{
					if (this.resistencia > 0)
					{
						this.anim.CrossFade("Hit", 0.3f, PlayMode.StopSameLayer);
					}
					if (this.resistencia <= 0)
					{
						this.anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopSameLayer);
					}
					this.resistencia--;
					hits++;
					this.movetoback = this.movetobackcooldown[0] / 2;
				}
				// The remaining hits land only while not invulnerable.
				if (this.invuneravel == (float)0)
				{
					// ImpulsePunch freezes the AI for 1 second before applying its 4 resistance
					// loss and knockback, so any resulting knockdown starts only after that delay.
					if (this.Berserker == (float)0 && this.scapetimer == (float)0 && hits == 0 && ("ImpulsePunch") == colliderTrigger.gameObject.name)
					{
						this.control = false;
						if (this.resistencia > 0)
						{
							this.anim.CrossFade("Hit_001", 0.3f, PlayMode.StopSameLayer);
						}
						if (this.resistencia <= 0)
						{
							this.anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopSameLayer);
						}
						this.vida--;
						hits++;
						yield return (object)new WaitForSeconds((float)1);
						this.control = true;
						this.resistencia -= 4;
						this.movetoback = this.movetobackcooldown[0];
					}
					if (this.Berserker == (float)0 && this.scapetimer == (float)0 && hits == 0 && ("ImpulseKiblast") == colliderTrigger.gameObject.name)
					{
						if (this.resistencia > 0)
						{
							this.anim.CrossFade("Hit", 0.3f, PlayMode.StopSameLayer);
						}
						if (this.resistencia <= 0)
						{
							this.anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopSameLayer);
						}
						this.resistencia--;
						this.vida--;
						hits++;
						this.movetoback = this.movetobackcooldown[0];
					}
					// The special hit ignores armour and escape: it cancels every attack timer,
					// Berserker and the escape, costs 4 resistance and 1 vida, and uses the larger
					// knockback at index 1.
					if (hits == 0 && ("ImpulseEspecial") == colliderTrigger.gameObject.name)
					{
						this.dashtimer = (float)0;
						this.combotimer = (float)0;
						this.especialtimer = (float)0;
						this.kiblasttimer = (float)0;
						this.scapetimer = (float)0;
						this.dasheffectobj.active = false;
						this.Berserker = (float)0;
						this.atacando = false;
						if (this.resistencia > 0)
						{
							this.anim.CrossFade("HitImpact", 0.3f, PlayMode.StopSameLayer);
						}
						this.resistencia -= 4;
						this.vida--;
						hits++;
						this.movetoback = this.movetobackcooldown[1];
					}
				}
			}

			/// <summary>
			/// Waits 1 second, then starts the combo approach; inattacktimer gets the same length,
			/// so movement and new attacks wait until it ends.
			/// </summary>
			public virtual IEnumerator Combo()
			{
				yield return (object)new WaitForSeconds((float)1);
				this.combotimer = this.combocooldown;
				this.inattacktimer = this.combotimer;
			}

			/// <summary>
			/// Four alternating right and left punches at 5x clip speed, each showing its effect
			/// object for 0.1 s after a 0.1 s delay, about 0.8 s in all. The comboObj spawned at
			/// target is parented to this enemy so it moves with it. punchseffects needs at least
			/// four entries.
			/// </summary>
			public virtual IEnumerator Punchs()
			{
				// Zeroed before the first yield so FixedUpdate leaves the combo approach in the
				// same step.
				this.combotimer = (float)0;
				int randanim = 0;
				if (this.control && this.invuneravel == (float)0)
				{

					UnityEngine.GameObject combo = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(comboObj, target.transform.position, target.transform.rotation);
					combo.transform.parent = transform;
						

				}
				int r = 0;
				while (r < 4)
				{
					this.speedbody.active = false;
					if (r == 0)
					{
						this.anim.Play("SocoR_001", PlayMode.StopSameLayer);
						this.anim["SocoR_001"].speed = 5f;
						yield return (object)new WaitForSeconds(0.1f);
						this.punchseffects[r].active = true;
					}
					if (r == 1)
					{
						this.anim.Play("SocoL_001", PlayMode.StopSameLayer);
						this.anim["SocoL_001"].speed = (float)5;
						yield return (object)new WaitForSeconds(0.1f);
						this.punchseffects[r].active = true;
					}
					if (r == 2)
					{
						this.anim.Play("SocoR_001", PlayMode.StopSameLayer);
						this.anim["SocoR_001"].speed = (float)5;
						yield return (object)new WaitForSeconds(0.1f);
						this.punchseffects[r].active = true;
					}
					if (r == 3)
					{
						this.anim.Play("SocoL_001", PlayMode.StopSameLayer);
						this.anim["SocoL_001"].speed = (float)5;
						yield return (object)new WaitForSeconds(0.1f);
						this.punchseffects[r].active = true;
					}
					yield return (object)new WaitForSeconds(0.1f);
					this.punchseffects[r].active = false;
					UnityEngine.Debug.Log(randanim);
					r++;
				}
				// After the last punch the attack type is re-rolled, and 0.5 s later atacando and
				// wait clear so the next wind-up can start.
				this.speedbody.active = true;
				this.randomattack = UnityEngine.Random.Range(0, 4);
				yield return (object)new WaitForSeconds(0.5f);
				this.atacando = false;
				this.wait = 0;
			}

			/// <summary>
			/// Locks movement, plays the cast and waits kiblastcooldown before spawning kiblastObj
			/// at target. It spawns only if the enemy is still in control and not invulnerable, so
			/// a knockdown in the meantime cancels the shot.
			/// </summary>
			public virtual IEnumerator Kiblast()
			{
				this.antecipationaction = this.antecipationactioncooldown;
				this.anim.CrossFade("Kiblast", 0.3f, PlayMode.StopSameLayer);
				this.kiblasttimer = this.kiblastcooldown;
				this.inattacktimer = this.kiblastcooldown;
				yield return (object)new WaitForSeconds(this.kiblastcooldown);
				if (this.control && this.invuneravel == (float)0)
				{
					UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.kiblastObj, this.target.transform.position, this.target.transform.rotation);
				}
				this.randomattack = UnityEngine.Random.Range(0, 4);
				this.wait = 0;
			}

			/// <summary>
			/// Grants armour for Berserkercooldown and spawns especialObj after 1 s under the same
			/// control check as the ki blast. It then waits especialcooldown before re-rolling the
			/// type.
			/// </summary>
			public virtual IEnumerator Especial()
			{
				this.antecipationaction = this.antecipationactioncooldown;
				this.Berserker = this.Berserkercooldown;
				this.anim.CrossFade("BurstWave", 0.3f, PlayMode.StopSameLayer);
				this.anim["BurstWave"].speed = (float)2;
				this.especialtimer = this.especialcooldown;
				this.inattacktimer = this.especialcooldown;
				yield return (object)new WaitForSeconds((float)1);
				if (this.control && this.invuneravel == (float)0)
				{
					UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.especialObj, this.target.transform.position, this.target.transform.rotation);
				}
				yield return (object)new WaitForSeconds(this.especialcooldown);
				this.randomattack = UnityEngine.Random.Range(0, 4);
				this.wait = 0;
			}

			/// <summary>
			/// After 1 second of lock, turns on armour and starts the dash phase in FixedUpdate,
			/// which ends in AttackPunch.
			/// </summary>
			public virtual IEnumerator Dash()
			{
				this.antecipationaction = this.antecipationactioncooldown;
				yield return (object)new WaitForSeconds((float)1);
				this.Berserker = this.Berserkercooldown;
				this.dashtimer = this.dashcooldown;
				this.inattacktimer = this.dashcooldown;
			}

			/// <summary>
			/// Ends the dash phase at once by zeroing dashtimer and spawns dashObj at target,
			/// unparented. After 0.5 s it clears the wind-up, attack flags and dash effect and
			/// re-rolls the type.
			/// </summary>
			public virtual IEnumerator AttackPunch()
			{
				this.antecipationaction = this.antecipationactioncooldown;
				this.dashtimer = (float)0;
				this.anim.CrossFade("PowerPunch");
				this.anim["PowerPunch"].speed = (float)2;
				if (this.control && this.invuneravel == (float)0)
				{
					UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.dashObj, this.target.transform.position, this.target.transform.rotation);
				}
				yield return (object)new WaitForSeconds(0.5f);
				this.atacipationactiontime = (float)0;
				this.atacando = false;
				this.wait = 0;
				this.dasheffectobj.active = false;
				this.randomattack = UnityEngine.Random.Range(0, 4);
			}

			public virtual void MenosVida()
			{
			}

			public virtual void Main()
			{
			}
		}
