/*
 * Drives a boss enemy from one fixed-step loop that works through a set of float timers. Each
 * timer is loaded by an attack, knockback or escape, counts down by Time.deltaTime, and is clamped
 * back to exactly zero so that later "== 0" checks mean idle. FixedUpdate picks an attack from
 * randomattack and the distance to the player, winds it up, then starts a coroutine or method that
 * loads that attack's timers. FixedUpdate then runs the movement and ray sweeps for those timers.
 * OnTriggerEnter lowers health and resistance; when resistance drops below zero the boss is
 * stunned and then escapes. The timers are copied into EnemyAnimatorAdventure every tick while the
 * boss is in control.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MiraiTrunksEnemyAnimatorAdventureBoss : MonoBehaviour
{
		/// <summary>
		/// Gates all AI steps. It turns true once InicialAnimAdventureMode is inactive, and is
		/// switched off during a fall, a stun or death.
		/// </summary>
		public bool control = false;
		public bool atacando = false;
		public int vida;
		public Transform Player;
		public Transform myTransform;
		public Animator anim;
		/// <summary>
		/// Seconds of invulnerability left. While positive, new attack windups and the combo and
		/// dash movement are blocked, and OnTriggerEnter ignores the Impulse hits.
		/// </summary>
		public float invuneravel = 0;
		public float invunecooldown;
		/// <summary>
		/// Stun meter. Hits subtract from it, and once it is below zero FixedUpdate stuns the boss
		/// and refills it from resistenciavalue. For example, with a value of 3, one ImpulsePunch
		/// (-4) leaves -1 and triggers the stun.
		/// </summary>
		public int resistencia;
		public int resistenciavalue;
		public float recomporresisttimer = 0;
		public float resistenciacooldown;
		public float speed;
		public float rotspeed;
		public float dashspeed;
		public GameObject target;
		public Transform targetray;
		/// <summary>
		/// Rotation applied to the ray direction after each probe. Eleven probes spaced 5 degrees
		/// apart fan from the targetray's forward out to 50 degrees around the up axis.
		/// </summary>
		public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
		public float raydist;
		public float inattacktimer = 0;
		public float combotimer;
		public float combocooldown = 0;
		public GameObject comboObj;
		public float dashtimer;
		public float dashcooldown = 0;
		public GameObject dashObj;
		public GameObject dasheffectobj;
		public float kiblasttimer;
		public float kiblastcooldown = 0;
		public GameObject kiblastObj;
		public float especialtimer;
		public float especialcooldown = 0;
		public GameObject especialObj;
		public float movetoback = 0;
		/// <summary>
		/// Knockback durations: index 0 for punch and ki-blast hits (halved for KiBlastStun), index
		/// 1 for ImpulseEspecial. It needs at least two entries.
		/// </summary>
		public float[] movetobackcooldown;
		public float movetobackforce = 0;
		public float rodaraocolidirTime = 0;
		public float rodaraocolidirCooldown;
		public float atacipationactiontime;
		/// <summary>
		/// Windup time per attack type, indexed by randomattack (0 to 3), so it needs at least four
		/// entries.
		/// </summary>
		public float[] atacipationactioncooldown;
		/// <summary>
		/// Latch set once a windup has been started, so the windup isn't restarted every tick while
		/// the player stays in range. It is cleared when the player leaves range or an attack
		/// finishes.
		/// </summary>
		public int wait = 0;
		public float waitreturn = 0;
		public float antecipationaction = 0;
		public float antecipationactioncooldown;
		public float scapetimer = 0;
		public float scapecooldown = 0;
		public float jumpbacktimer = 0;
		public float jumpbackcooldown = 0;
		public float slide = 0;
		public float slidecooldown;
		public float Berserker = 0;
		public float Berserkercooldown = 0;
		public bool destroyed = false;
		public GameObject destroyedObj;
		public float dist = 0;
		public float distMax = 0;
		public float distMin = 0;
		/// <summary>
		/// Attack type from Random.Range(0,4): 0 combo, 1 ki blast, 2 dash, 3 special. Types 0 and
		/// 1 act at close range; types 2 and 3 act in the 15 to 20 distance band. It is re-rolled
		/// at the end of each attack coroutine.
		/// </summary>
		public int randomattack;
		public LayerMask layermask;
		public Vector3 InitialRotaion;
		public Vector3 poss;
		public bool moveinfixedarea = false;
		public Vector3 initialPosition;
		public float areasize = 0;
		public Vector3 pointtomove;
		public float disttopoint;
		public float rot;
		public Vector3 posplayer;
		public float newdist;
		public GameObject[] punchseffects;
		public GameObject speedbody;
		public int inimigosmortos = 0;
		/// <summary>
		/// Set to 1 by the first counted hit and cleared 0.05 s later by OnTriggerEnter, so
		/// overlapping triggers in that window deal damage only once.
		/// </summary>
		public int hits = 0;
		public GameObject groundSmokeSlide;
		public GameObject RockCrushHitImpact;
		public int callrockcrush;
		/// <summary>
		/// Set elsewhere in the shown code only as a public field. While true, it lets the boss
		/// tilt and leave ground height, and it keeps control off.
		/// </summary>
		public bool caindo;
		public Vector3 caindoRotation;
		/// <summary>
		/// Fall direction, chosen once per fall: 1 tilts forward and slides forward, 2 tilts
		/// backward and slides back. Zero means not yet chosen.
		/// </summary>
		public int caidoDirection;
		public GameObject esfera;
		/// <summary>
		/// Counts MenosVida calls so the death object is spawned only on the first call.
		/// </summary>
		public int call;
		
		
		public virtual  void Start()
		{
			// Throws if no object is tagged "Player", because the transform is read directly.
			Player = GameObject.FindGameObjectWithTag("Player").transform;
			InitialRotaion = transform.eulerAngles;
			// Random starting heading; Random.Range with ints excludes 360.
			InitialRotaion.y = Random.Range(0,360);
			transform.eulerAngles = InitialRotaion;
			resistencia = resistenciavalue;
			destroyedObj.active = false;
			dasheffectobj.active = false;
			randomattack = Random.Range(0,4);
			initialPosition = transform.position;
			// First roaming target lies within 15 units of the spawn on x and z, at the player's
			// height.
			pointtomove = new Vector3(Random.Range(initialPosition.x-15,initialPosition.x+15),Player.position.y,Random.Range(initialPosition.z-15,initialPosition.z+15));
			inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		}
		
		
		public virtual  void  FixedUpdate()
		{
			// Once the intro animation component goes inactive, control is granted every tick. A
			// later stun or fall clears it again within the same tick.
			if(GetComponent<InicialAnimAdventureMode>().active==false)
			{
				control=true;
			}
			if(control==true)
			{
				// Mirrors timers into slots 1 to 10 of EnemyAnimatorAdventure.timers, which must
				// have at least 11 entries. Slots 8 and 9 both receive movetoback.
				this.GetComponent<EnemyAnimatorAdventure>().timers[1]=combotimer;
				this.GetComponent<EnemyAnimatorAdventure>().timers[2]=dashtimer;
				this.GetComponent<EnemyAnimatorAdventure>().timers[3]=kiblasttimer;
				this.GetComponent<EnemyAnimatorAdventure>().timers[4]=especialtimer;
				this.GetComponent<EnemyAnimatorAdventure>().timers[5]=scapetimer;
				this.GetComponent<EnemyAnimatorAdventure>().timers[6]=recomporresisttimer;
				this.GetComponent<EnemyAnimatorAdventure>().timers[7]=dist;
				this.GetComponent<EnemyAnimatorAdventure>().timers[8]=movetoback;
				this.GetComponent<EnemyAnimatorAdventure>().timers[9]=movetoback;
				this.GetComponent<EnemyAnimatorAdventure>().timers[10]=jumpbacktimer;
			}
			inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
			// While not in control, the attack timers are held at zero so none runs out during the
			// intro, a stagger, a fall or death.
			if(!(control) || caindo || destroyed || recomporresisttimer > 0)
			{
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				scapetimer = 0;
				kiblasttimer = 0;
			}
			myTransform = transform;
			disttopoint = Vector3.Distance(myTransform.position,pointtomove);
			RaycastHit hit;
			if(caindo==false)
			{
				// Pins the boss to a fixed ground height unless it is falling.
				Vector3 groundPosition = transform.position;
				groundPosition.y = -1.53f;
				transform.position = groundPosition;
			}
			// Clears the z, then the x, component of the rotation quaternion when not falling.
			// This keeps the boss from keeping a roll or pitch picked up from physics or
			// LookRotation.
			Quaternion flatRotation = transform.rotation;
			if(caindo==false) flatRotation.z = 0;
			transform.rotation = flatRotation;
			flatRotation = transform.rotation;
			if(caindo==false) flatRotation.x = 0;
			transform.rotation = flatRotation;
			if(caindo)
			{
				control = false;
				caindoRotation.y = transform.rotation.y;
				caindoRotation.z = transform.rotation.z;
				// The first branch to run fixes the fall direction. If movetoback is zero,
				// caidoDirection becomes 1 before the knockback test, so a later knockback does
				// not flip an ongoing forward fall.
				if(movetoback==0)
				{
					if(caidoDirection==0)
					{
						caidoDirection = 1;
					}
					if(caidoDirection==1)
					{
						float forwardTilt = Mathf.Lerp(transform.eulerAngles.x,caindoRotation.x,Time.deltaTime*speed/2);
						Vector3 fallEuler = transform.eulerAngles;
						fallEuler.x = forwardTilt;
						transform.eulerAngles = fallEuler;
						transform.Translate(Vector3.forward*Time.deltaTime*speed);
					}
				}
				if((movetoback>0) || (destroyed==true))
				{
					if(caidoDirection==0)
					{
						caidoDirection = 2;
					}
					if(caidoDirection==2)
					{
						// Holding movetoback at 1 keeps the backward fall going, because the
						// knockback countdown further down never reaches zero while this runs.
						movetoback = 1;
						float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x,-caindoRotation.x,Time.deltaTime*speed/2);
						Vector3 fallEuler = transform.eulerAngles;
						fallEuler.x = backwardTilt;
						transform.eulerAngles = fallEuler;
						transform.Translate(Vector3.back*Time.deltaTime*speed);
					}
				}
			}
			Vector3 rayDirection = targetray.forward;
			hit = new RaycastHit();
			// MenosVida runs on every tick while health is at or below zero. Its call counter
			// limits the spawn, and Destroy removes the object after one second.
			if(vida<=0)
			{
				MenosVida();
				destroyed = true;
			}
			if(destroyed==true)
			{
				control = false;
				destroyedObj.active = true;
				// A destroyed boss keeps drifting backward at knockback speed until it is removed.
				transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);
				dist = 0;
			}
			if(moveinfixedarea==true)
			{
				// Picks a new roaming point inside a sphere of radius areasize around the spawn
				// once the boss is within 10 units of the current one.
				if(!(disttopoint>=10))
				{
					pointtomove = initialPosition+Random.insideUnitSphere*areasize;
					pointtomove.y = Player.position.y;
				}
			}
			if(destroyed==false)
			{
				if(!((Player==null)))
				{
					// Distance to the player is frozen during a stun, so range checks use the last
					// value until it ends.
					if((recomporresisttimer==0) && (destroyed==false))
					{
						dist = Vector3.Distance(myTransform.position,Player.position);
					}
				}
				// Stun start: the stun timer is loaded, resistance is refilled and invulnerability
				// is granted.
				if(resistencia<0)
				{
					Debug.Log("aaaaaa");
					recomporresisttimer = resistenciacooldown;
					resistencia = resistenciavalue;
					invuneravel = invunecooldown;
				}
				if(!(recomporresisttimer<=0))
				{
					recomporresisttimer -= Time.deltaTime;
					control = false;
				}
				// The stun ends on the tick the timer drops below zero, not when it is exactly
				// zero. The boss turns to a random heading and starts an escape run.
				if(!(recomporresisttimer>=0))
				{
					int hq = Random.Range(0,360);
					Vector3 escapeEuler = transform.eulerAngles;
					escapeEuler.y = hq;
					transform.eulerAngles = escapeEuler;
					scapetimer = scapecooldown;
					recomporresisttimer = 0;
					// poss is later used as a world point in LookRotation(poss - position). The
					// escape steers toward a spot 50 units ahead of the boss along the new
					// random heading.
					poss = transform.position + transform.forward*50;
					control = true;
				}
				if(!(invuneravel<=0))
				{
					atacando=false;
					invuneravel -= Time.deltaTime;
				}
				if(!(invuneravel>=0))
				{
					invuneravel = 0;
				}
				if(control==true)
				{
					// These countdowns overshoot below zero and are then clamped. "== 0" tests
					// elsewhere rely on the exact zero.
					if(!(antecipationaction<=0))
					{
						antecipationaction -= Time.deltaTime;
					}
					if(!(antecipationaction>=0))
					{
						antecipationaction = 0;
					}
					if(!(inattacktimer<=0))
					{
						inattacktimer -= Time.deltaTime;
					}
					if(!(inattacktimer>=0))
					{
						inattacktimer = 0;
					}
					// Combo charge: the boss moves forward while sweeping short one-unit rays. The
					// first hit starts Punchs and stops further probes this tick.
					if((invuneravel==0) && (!(combotimer<=0)))
					{
						combotimer -= Time.deltaTime;
						int didxd = 0;
						if(!((Player==null)))
						{
							posplayer = Player.position;
						}
						newdist = Vector3.Distance(transform.position,posplayer);
						if(didxd==0)
						{
							transform.Translate(Vector3.forward*Time.deltaTime*speed);
						}
						int qa = 0;
						while(qa<11)
						{
							Debug.DrawRay(targetray.position,rayDirection*1,Color.yellow);
							if(didxd==0)
							{
								if(Physics.Raycast(targetray.position,rayDirection,out hit,1,layermask))
								{
									StartCoroutine(Punchs());
									didxd = 1;
								}
								rayDirection=stepAngle*rayDirection;
							}
							qa++;
						}
						// If no ray hits but the player is within 2 units, the timer is set
						// negative so the block below fires the punches anyway.
						if((didxd==0) && (!(newdist>=2)))
						{
							combotimer = -0.1f;
							didxd = 1;
						}
					}
					// A negative combotimer, from expiry or the fallback above, starts the punch
					// burst once and returns the timer to zero.
					if(!(combotimer>=0))
					{
						wait = 0;
						StartCoroutine(Punchs());
						combotimer = 0;
					}
					if(!(kiblasttimer<=0))
					{
						kiblasttimer -= Time.deltaTime;
					}
					if(!(kiblasttimer>=0))
					{
						atacando = false;
						kiblasttimer = 0;
					}
					// Dash charge: the boss moves forward at dashspeed, probing raydist-long rays.
					// rayDirection continues from wherever the combo sweep left it this tick.
					if((invuneravel==0) && (!(dashtimer<=0)))
					{
						dasheffectobj.active = true;
						dashtimer -= Time.deltaTime;
						transform.Translate(Vector3.forward*Time.deltaTime*dashspeed);
						int khl = 0;
						if(!((Player==null)))
						{
							posplayer = Player.position;
						}
						newdist = Vector3.Distance(transform.position,posplayer);
						int a5 = 0;
						while(a5<11)
						{
							Debug.DrawRay(targetray.position,rayDirection*raydist,Color.green);
							if((khl==0) && (Physics.Raycast(targetray.position,rayDirection,out hit,raydist,layermask)))
							{
								StartCoroutine(AttackPunch());
								khl = 1;
							}
							rayDirection=stepAngle*rayDirection;
							a5++;
						}
						if((khl==0) && (!(newdist>=2)))
						{
							dashtimer = -0.1f;
							khl = 1;
						}
					}
					// As with the combo, expiry or the 2-unit fallback ends the dash with
					// AttackPunch.
					if(!(dashtimer>=0))
					{
						dasheffectobj.active = false;
						wait = 0;
						StartCoroutine(AttackPunch());
						dashtimer = 0;
					}
					if(!(especialtimer<=0))
					{
						especialtimer -= Time.deltaTime;
					}
					if(!(especialtimer>=0))
					{
						atacando = false;
						especialtimer = 0;
					}
					if(!(rodaraocolidirTime<=0))
					{
						rodaraocolidirTime -= Time.deltaTime;
					}
					if(!(rodaraocolidirTime>=0))
					{
						rodaraocolidirTime = 0;
					}
					// While Berserker runs, invulnerability is zeroed every tick so the dash and
					// special keep moving. OnTriggerEnter skips the punch and ki-blast hits in
					// this state.
					if(!(Berserker<=0))
					{
						invuneravel = 0;
						Berserker-=Time.deltaTime;
					}
					if(!(Berserker>=0))
					{
						Berserker = 0;
					}
					// The escape run only moves the boss when every attack timer and jumpbacktimer
					// is idle. It charges forward while slerping toward the point poss.
					if((!(scapetimer<=0)) && (combotimer==0) && (dashtimer==0) && (especialtimer==0) && (jumpbacktimer==0) && (kiblasttimer==0))
					{
						dasheffectobj.active = true;
						transform.Translate(Vector3.forward*Time.deltaTime*dashspeed);
						Quaternion escapeRotation;
						escapeRotation = Quaternion.LookRotation(poss-myTransform.position,transform.up*Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation,escapeRotation,Time.deltaTime);
						scapetimer -= Time.deltaTime;
					}
					if(!(scapetimer>=0))
					{
						dasheffectobj.active = false;
						scapetimer = 0;
					}
					// Leaving the square from -25 to 25 on x or z cancels any jump back, so
					// retreats don't carry the boss out of the arena.
					if(!(transform.position.x<=25))
					{
						jumpbacktimer = 0;
					}
					if(!(transform.position.z<=25))
					{
						jumpbacktimer = 0;
					}
					if(!(transform.position.x>=-25))
					{
						jumpbacktimer = 0;
					}
					if(!(transform.position.z>=-25))
					{
						jumpbacktimer = 0;
					}
					if(!(jumpbacktimer<=0))
					{
						jumpbacktimer -= Time.deltaTime;
						transform.Translate(-Vector3.forward*Time.deltaTime*speed);
					}
					if(!(jumpbacktimer>=0))
					{
						jumpbacktimer = 0;
					}
					if(!(slide<=0))
					{
						// Slide moves the boss forward at five times its remaining time, which
						// shrinks as it decays. It runs when either combotimer or dashtimer is
						// idle.
						if((combotimer==0 || (dashtimer==0)))
						{
							transform.Translate(Vector3.forward*Time.deltaTime*slide*5);
							slide -= Time.deltaTime;
						}
					}
					if(!(slide>=0))
					{
						slide = 0;
						atacando = false;
					}
				}
				if(atacando==false)
				{
					if((atacipationactiontime<=0) && (wait>0))
					{
						atacipationactiontime = 0;
						wait = 0;
					}
					if(atacipationactiontime<=0)
					{
						atacipationactiontime = 0;
					}
				}
				if(!(movetoback<=0))
				{
					movetoback -= Time.deltaTime;
					transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);
				}
				// End of knockback: the animator hit flags are cleared and the rock-crush effect
				// is re-armed.
				if(!(movetoback>=0))
				{
					movetoback = 0;
					GetComponent<EnemyAnimatorAdventure>().hit = false;
					GetComponent<EnemyAnimatorAdventure>().hit1 = false;
					GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
					callrockcrush = 0;
				}
				// Spawns one rock-crush effect, parented to the boss, in the last tenth of a
				// second of a knockback that happens while invulnerable.
				if((callrockcrush==0) && (!(invuneravel<=0)) && (!(movetoback<=0)) && (!(movetoback>=0.1f)))
				{
					callrockcrush++;
					GameObject rc = (GameObject)Instantiate(RockCrushHitImpact,transform.position,transform.rotation);
					rc.transform.parent=transform;
				}
				if((control==true) && (antecipationaction==0))
				{
					// Types 0 and 1 roam toward pointtomove, not the player, while farther than
					// distMin.
					if((randomattack==0) || (randomattack==1))
					{
						if((atacando==false) && (invuneravel==0) && (inattacktimer==0) && (!(dist<=distMin)) && (scapetimer==0) && (slide==0))
						{
							transform.Translate(Vector3.forward*speed*Time.deltaTime);
							Quaternion moveRotation = Quaternion.LookRotation(pointtomove-myTransform.position,transform.up*Time.deltaTime);
							transform.rotation = Quaternion.Slerp(myTransform.rotation,moveRotation,this.rot * Time.deltaTime);
						}
					}
					if((randomattack==2) || (randomattack==3))
					{
						int nn = 0;
						// Types 2 and 3, when the player gets closer than distMin and all timers
						// are idle, react with an escape, a jump back or a combo, each with equal
						// odds. Setting antecipationaction to 2 blocks another roll for two
						// seconds.
						if((atacando==false) && (antecipationaction==0) && (invuneravel==0) && (inattacktimer==0) && (!(dist>=distMin)) && (scapetimer==0) && (jumpbacktimer==0) && (slide==0) && (combotimer==0) && (dashtimer==0) && (especialtimer==0) && (kiblasttimer==0) && (nn==0))
						{
							int ddd = Random.Range(0,3);
							print(ddd);
							if(ddd==0)
							{
								scapetimer = scapecooldown;
								antecipationaction=2;
							}
							if(ddd==1)
							{
								jumpbacktimer = jumpbackcooldown;
								antecipationaction=2;
							}
							if(ddd==2)
							{
								antecipationaction=2;
								atacando=true;
								Combo();
							}
							nn++;
							print(nn);
						}
						if((atacando==false) && (antecipationaction==0) && (invuneravel==0) && (inattacktimer==0) && (!(dist<=distMin)) && (scapetimer==0) && (jumpbacktimer==0) && (slide==0))
						{
							transform.Translate(Vector3.forward*speed*Time.deltaTime);
							Quaternion moveRotation = Quaternion.LookRotation(pointtomove-myTransform.position,transform.up*Time.deltaTime);
							transform.rotation = Quaternion.Slerp(myTransform.rotation,moveRotation,this.rot * Time.deltaTime);
						}
					}
				}
				if((control==true) && (antecipationaction==0))
				{
					if((invuneravel==0) && (scapetimer==0))
					{
						// A windup begins only while atacipationactiontime is exactly zero.
						// Close-range types use dist < distMin; ranged types need 15 < dist < 20.
						// Leaving the range clears the wait latch and atacando.
						if(atacipationactiontime==0)
						{
							if((randomattack==0)||(randomattack==1))
							{
								if(!(dist>=distMin))
								{
									Debug.Log("area1");
									if(inattacktimer==0)
									{
										if(wait==0)
										{
											atacipationactiontime = atacipationactioncooldown[randomattack];
											atacando = true;
											Debug.Log("area2");
										}
										wait=1;
										Debug.Log("area3");
									}
								}
								else
								{
									wait=0;
									atacando=false;
								}
							}
						}
						if(atacipationactiontime==0)
						{
							if((randomattack==2)||(randomattack==3))
							{
								if((!(dist<=15)) && (!(dist>=20)))
								{
									Debug.Log("area1");
									if(inattacktimer==0)
									{
										if(wait==0)
										{
											atacipationactiontime = atacipationactioncooldown[randomattack];
											atacando = true;
											Debug.Log("area2");
										}
										wait=1;
										Debug.Log("area3");
									}
								}
								else
								{
									wait=0;
									atacando=false;
								}
							}
						}
						// The attack fires on the tick after the windup countdown overshoots below
						// zero. For example, with 1.0 s and a 0.02 s step, the countdown reaches
						// -0.02 after 51 ticks and the attack launches on the next tick. Each
						// attack requires all other attack timers to be idle.
						if((atacando==true) && (!(atacipationactiontime>=0)) && (inattacktimer==0))
						{
							if((randomattack==0) && (kiblasttimer==0) && (dashtimer==0) && (especialtimer==0) && (jumpbacktimer==0) && (scapetimer==0) && (combotimer==0))
							{
								Combo();
							}
							if((randomattack==1) && (combotimer==0) && (dashtimer==0) && (especialtimer==0) && (jumpbacktimer==0) && (scapetimer==0) && (kiblasttimer==0))
							{
								StartCoroutine(Kiblast());
							}
							if((randomattack==2) && (combotimer==0) && (kiblasttimer==0) && (especialtimer==0) && (jumpbacktimer==0) && (scapetimer==0) && (dashtimer==0))
							{
								StartCoroutine(Dash());
							}
							if((randomattack==3) && (combotimer==0) && (kiblasttimer==0) && (dashtimer==0) && (jumpbacktimer==0) && (scapetimer==0) && (especialtimer==0))
							{
								StartCoroutine(Especial());
							}
							atacipationactiontime = 0;
						}
					}
					// The windup countdown runs after the checks above, so a negative value is
					// seen on the following tick.
					if(!(atacipationactiontime<=0))
					{
						atacipationactiontime -= Time.deltaTime;
					}
				}
				if(control==true)
				{
					// Turns toward the player within distMax for close-range types, or within 20
					// for ranged types, only while no attack, escape or bounce is running.
					if((randomattack==0) || (randomattack==1))
					{
						if((invuneravel==0) && (rodaraocolidirTime==0) && (inattacktimer==0) && (scapetimer==0) && (dashtimer==0) && (combotimer==0) && (!(dist>=distMax)))
						{
							if(!((Player==null)))
							{
								Quaternion lookAtPlayer = Quaternion.LookRotation(Player.position-myTransform.position,transform.up*Time.deltaTime);
								transform.rotation = Quaternion.Slerp(myTransform.rotation,lookAtPlayer,rotspeed * Time.deltaTime);
							}
						}
					}
					if((randomattack==2) || (randomattack==3))
					{
						if((invuneravel==0) && (rodaraocolidirTime==0) && (inattacktimer==0) && (scapetimer==0) && (dashtimer==0) && (combotimer==0) && (!(dist>=20)))
						{
							if(!((Player==null)))
							{
								Quaternion lookAtPlayer = Quaternion.LookRotation(Player.position-myTransform.position,transform.up*Time.deltaTime);
								transform.rotation = Quaternion.Slerp(myTransform.rotation,lookAtPlayer,rotspeed * Time.deltaTime);
							}
						}
					}
					// Also keeps facing the player during a windup, before atacando is set again.
					if((atacando==false) && (invuneravel==0) && (rodaraocolidirTime==0) && (scapetimer==0) && (inattacktimer==0) && (!(atacipationactiontime<=0)))
					{
						if(!((Player==null)))
						{
							Quaternion lookAtPlayer = Quaternion.LookRotation(Player.position-myTransform.position,transform.up*Time.deltaTime);
							transform.rotation = Quaternion.Slerp(myTransform.rotation,lookAtPlayer,rotspeed * Time.deltaTime);
						}
					}
				}
			}
		}
		
		
		public virtual  IEnumerator OnTriggerEnter(Collider colliderTrigger)
		{
			// A "Fire" trigger turns the boss to a random yaw within 50 degrees of the computed
			// heading. rodaraocolidirTime then blocks another bounce and player tracking until it
			// runs out.
			if((rodaraocolidirTime==0) && (colliderTrigger.tag=="Fire"))
			{
				rodaraocolidirTime = rodaraocolidirCooldown;
				Quaternion hitrot = Quaternion.LookRotation(-transform.position,colliderTrigger.transform.position);
				transform.rotation = Quaternion.Euler(transform.rotation.x,Random.Range(hitrot.eulerAngles.y-50,hitrot.eulerAngles.y+50),transform.rotation.z);
			}
			// KiBlastStun is counted even while invulnerable. It costs 1 resistance and applies
			// half the normal knockback.
			if((Berserker==0) && (scapetimer==0) && (hits==0) && (colliderTrigger.gameObject.name=="KiBlastStun"))
			{
				resistencia--;
				hits++;
				movetoback = movetobackcooldown[0]/2;
			}
			if(invuneravel==0)
			{
				// ImpulsePunch costs 1 health and 4 resistance, applies the full knockback and
				// leaves a smoke effect parented to the boss.
				if((Berserker==0) && (scapetimer==0) && (hits==0) && (colliderTrigger.gameObject.name=="ImpulsePunch"))
				{
					control = false;
					vida--;
					hits++;
					GetComponent<EnemyAnimatorAdventure>().hit1 = true;
					control = true;
					resistencia = resistencia-4;
					movetoback = movetobackcooldown[0];
					GameObject slidesmoke = (GameObject)Instantiate(groundSmokeSlide,transform.position,transform.rotation);
					slidesmoke.transform.parent=transform;
				}
				if((Berserker==0) && (scapetimer==0) && (hits==0) && (colliderTrigger.gameObject.name=="ImpulseKiblast"))
				{
					resistencia--;
					vida--;
					hits++;
					GetComponent<EnemyAnimatorAdventure>().hit = true;
					movetoback = movetobackcooldown[0];
				}
				// ImpulseEspecial ignores Berserker and escape. It cancels every attack timer and
				// berserk, costs 1 health and 4 resistance, and uses the longer knockback from
				// index 1.
				if((hits==0) && (colliderTrigger.gameObject.name=="ImpulseEspecial"))
				{
					dashtimer = 0;
					combotimer = 0;
					especialtimer = 0;
					kiblasttimer = 0;
					jumpbacktimer = 0;
					scapetimer = 0;
					dasheffectobj.active = false;
					Berserker = 0;
					atacando = false;
					resistencia = resistencia-4;
					vida--;
					hits++;
					GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
					movetoback = movetobackcooldown[1];
				}
			}
			// Every trigger entry, matched or not, clears hits after 0.05 s.
			yield return new WaitForSeconds(0.05f);
			hits = 0;
		}
		
		
		/// <summary>
		/// Starts the combo charge. Setting inattacktimer equal to the combo time keeps windups and
		/// player tracking off while it runs.
		/// </summary>
		public virtual  void Combo()
		{
			antecipationaction=2;
			combotimer = combocooldown;
			inattacktimer = combotimer;
		}
		
		public virtual  IEnumerator Punchs()
		{
			// Zeroing combotimer here stops the charge movement in FixedUpdate from continuing
			// during the burst.
			combotimer = 0;
			GetComponent<EnemyAnimatorAdventure>().combo = true;
			int randanim = default(int);
			// The hitbox is spawned only if the boss is still in control and not invulnerable. The
			// animation and effects play either way.
			if((control==true) && (invuneravel==0))
			{
				GameObject combo = (GameObject)Instantiate(comboObj,target.transform.position,target.transform.rotation);
				combo.transform.parent = transform;
			}
			int r = 0;
			// Four punches, each about 0.2 s: each effect in punchseffects (at least four entries)
			// is shown after 0.1 s and hidden 0.1 s later. The burst takes about 0.8 s.
			while(r<4)
			{
				speedbody.active = false;
				if(r==0)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				if(r==1)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				if(r==2)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				if(r==3)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = false;
				print(randanim);
				r++;
			}
			// After the burst, a new attack type is rolled, and 0.5 s later the combo state is
			// cleared so the next windup can begin.
			speedbody.active = true;
			randomattack = Random.Range(0,4);
			yield return new WaitForSeconds(0.5f);
			atacando=false;
			GetComponent<EnemyAnimatorAdventure>().combo = false;
			wait=0;
		}
		
		public virtual  IEnumerator Kiblast()
		{
			// The ki blast waits its whole cooldown before spawning. kiblasttimer and
			// inattacktimer cover the same span, so no other attack starts meanwhile.
			antecipationaction = antecipationactioncooldown;
			kiblasttimer = kiblastcooldown;
			inattacktimer = kiblastcooldown;
			yield return new WaitForSeconds(kiblastcooldown);
			if((control==true) && (invuneravel==0))
			{
				Instantiate(kiblastObj,target.transform.position,target.transform.rotation);
			}
			randomattack = Random.Range(0,4);
			wait=0;
		}
		
		/// <summary>
		/// The special's total waits, 1 s plus especialcooldown minus 1, add up to especialtimer.
		/// The projectile spawns after the first second while berserk keeps the boss hittable.
		/// </summary>
		public virtual  IEnumerator Especial()
		{
			antecipationaction = antecipationactioncooldown;
			GetComponent<EnemyAnimatorAdventure>().especial=true;
			Berserker = Berserkercooldown;
			especialtimer = especialcooldown;
			inattacktimer = especialcooldown;
			yield return new WaitForSeconds(1);
			if((control==true) && (invuneravel==0))
			{
				Instantiate(especialObj,target.transform.position,target.transform.rotation);
			}
			yield return new WaitForSeconds(especialcooldown-1);
			randomattack = Random.Range(0,4);
			GetComponent<EnemyAnimatorAdventure>().especial=false;
			wait=0;
		}
		
		public virtual  IEnumerator Dash()
		{
			// The extra second of antecipationaction covers the one-second windup before the dash
			// timers are loaded and FixedUpdate starts the charge.
			antecipationaction = antecipationactioncooldown+1;
			yield return new WaitForSeconds(1);
			Berserker = Berserkercooldown;
			dashtimer = dashcooldown;
			inattacktimer = dashcooldown;
		}
		
		/// <summary>
		/// Ends a dash: zeroing dashtimer stops the charge, and the power-punch object spawns at
		/// the target. After 0.5 s, the attack state and latch are cleared and a new attack type is
		/// rolled.
		/// </summary>
		public virtual  IEnumerator AttackPunch()
		{
			antecipationaction = antecipationactioncooldown;
			dashtimer = 0;
			GetComponent<EnemyAnimatorAdventure>().powerPunch = true;
			if((control==true) && (invuneravel==0))
			{
				Instantiate(dashObj,target.transform.position,target.transform.rotation);
			}
			yield return new WaitForSeconds(0.5f);
			GetComponent<EnemyAnimatorAdventure>().powerPunch = false;
			atacipationactiontime = 0;
			atacando = false;
			wait = 0;
			dasheffectobj.active = false;
			randomattack = Random.Range(0,4);
		}
		
		public virtual  void MenosVida()
		{
			if(call==0)
			{
				Instantiate(esfera,myTransform.position,esfera.transform.rotation);
			}
			call++;
			Destroy(gameObject,1);
		}
		public virtual  void Main()
		{
		}
}
