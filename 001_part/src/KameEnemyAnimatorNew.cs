/*
 * Drives one melee enemy each physics step through a set of countdown timers: combo, dash, ki
 * blast, special, escape, jump-back, slide, knockback and recovery. Each runs while positive, is
 * finished or clamped once it drops below zero, and most of them start only while the others are
 * zero. Start randomizes heading, wander point and first attack choice, then holds control off for
 * two seconds. FixedUpdate mirrors the timers into the sibling EnemyAnimator, moves and turns the
 * body, picks an attack from randomattack and distance, and starts coroutines that set the timers
 * and flags later steps read. OnTriggerEnter turns named or tagged colliders into life, resistance
 * and knockback changes, and counts a DeadZone fall as a kill in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System;
	[System.Serializable]
	public class KameEnemyAnimatorNew : MonoBehaviour
	{
		/// <summary>
		/// While false, FixedUpdate zeroes the attack timers at the start of every step and skips
		/// the movement and attack-choice blocks, so anything in progress is cancelled.
		/// </summary>
		public bool control;
		public bool atacando;
		public int vida;
		public Transform Player;
		public Transform myTransform;
		public Animator anim;
		/// <summary>
		/// Seconds of invulnerability left after the guard breaks; any positive value clears
		/// atacando each step and blocks new attacks, facing turns and most incoming hits.
		/// </summary>
		public float invuneravel;
		public float invunecooldown;
		/// <summary>
		/// Guard points, refilled from resistenciavalue; going below zero starts recovery. For
		/// example, with resistenciavalue 5, two ImpulsePunch hits give 5-4=1, then 1-4=-3, which
		/// triggers it.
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
		/// Knockback durations: index 0 is used for punch, ki blast and stun hits (the stun takes
		/// half), index 1 for ImpulseEspecial, so at least two entries are needed.
		/// </summary>
		public float[] movetobackcooldown;
		public float movetobackforce;
		public float rodaraocolidirTime;
		public float rodaraocolidirCooldown;
		public float atacipationactiontime;
		/// <summary>
		/// Wind-up times indexed by randomattack, so four entries are needed.
		/// </summary>
		public float[] atacipationactioncooldown;
		/// <summary>
		/// Latch set while the enemy stays in its attack range, so the wind-up is loaded only on
		/// the first step of entering the range; cleared when it leaves or an attack finishes.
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
		/// Random.Range(0,4) on ints excludes 4, giving 0 combo, 1 ki blast, 2 dash, 3 special; 0
		/// and 1 engage inside distMin, 2 and 3 between 15 and 20 units.
		/// </summary>
		public int randomattack;
		public LayerMask layermask;
		/// <summary>
		/// Applied repeatedly to the ray direction, so the 11 casts per step cover 0, 5, ... 50
		/// degrees to one side of targetray.forward.
		/// </summary>
		public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
		public Vector3 InitialRotaion;
		public Vector3 poss;
		public Vector3 pointtomove;
		public float disttopoint;
		public float rot;
		public Vector3 posplayer;
		public float newdist;
		/// <summary>
		/// Punchs activates entries 0 to 3, so at least four are needed.
		/// </summary>
		public GameObject[] punchseffects;
		public GameObject speedbody;
		public int inimigosmortos;
		public int hits;
		public GameObject groundSmokeSlide;
		public GameObject RockCrushHitImpact;
		/// <summary>
		/// Limits the rock crush effect to one spawn per knockback; reset when movetoback finishes.
		/// </summary>
		public int callrockcrush;
		public bool caindo;
		public Vector3 caindoRotation;
		/// <summary>
		/// 0 until the fall picks a direction, then 1 for forward or 2 for backward; once set, only
		/// that branch runs.
		/// </summary>
		public int caidoDirection;
		/// <summary>
		/// Unity runs an IEnumerator Start as a coroutine, so the two-second wait below delays
		/// control without blocking other scripts.
		/// </summary>
		public IEnumerator Start()
		{
			Player = GameObject.FindGameObjectWithTag("Player").transform;
			InitialRotaion = transform.eulerAngles;
			// The int overload gives a whole-degree heading from 0 to 359.
			InitialRotaion.y = UnityEngine.Random.Range(0, 360);
			transform.eulerAngles = InitialRotaion;
			resistencia = resistenciavalue;
			destroyedObj.active = false;
			dasheffectobj.active = false;
			randomattack = UnityEngine.Random.Range(0,4);
			// The first wander target lies in a 30 by 30 square centred on the player at the
			// player's height.
			pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x-15, Player.position.x+15),Player.position.y, UnityEngine.Random.Range(Player.position.z-15, Player.position.z+15));
			inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
			control = false;
			
			// For these two seconds FixedUpdate keeps zeroing the attack timers because control is
			// false.
			yield return new WaitForSeconds(2);
			control = true;
		}
		
		public void FixedUpdate()
		{
			var owf = true;
			// Indices 1 to 10 are written every step, so the EnemyAnimator timers array needs at
			// least 11 entries.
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
			inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
			
			if(control==false)
			{
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				scapetimer = 0;
				kiblasttimer = 0;
				atacando = false;
			}
			
			myTransform = transform;
			disttopoint = Vector3.Distance(myTransform.position, pointtomove);
			
			if(caindo == false)
			{
				// Unless falling, the body is pinned to this height. The x and z rotation
				// components are cleared below each step unless falling, so the falling block's
				// tilt accumulates.
				var poscy4 = -1.53f;
				Vector3 poscy3 = transform.position;
				float poscy21 = poscy3.y = poscy4; 
				Vector3 poscy2 = transform.position = poscy3; 
			}
			var poscy11 = 0;
			Quaternion poscy1 = transform.rotation;
			float poscy42 = poscy1.z = caindo ? poscy1.z : poscy11; 
			Quaternion poscy = transform.rotation = poscy1; 
			
			var posy = 0;
			Quaternion pos = transform.rotation;
			float posy3 = pos.x = caindo ? pos.x : posy;
			Quaternion post = transform.rotation = pos;
			
			// A fall keeps control off every step; the direction depends on whether knockback or
			// destruction is active when the fall starts.
			if(caindo == true)
			{
				control = false;
				caindoRotation.y = transform.rotation.y;
				caindoRotation.z = transform.rotation.z;

				if(movetoback == 0)
				{
					if(caidoDirection == 0)
						caidoDirection = 1;
					if(caidoDirection == 1)
					{
						// Eases the pitch toward caindoRotation.x at half speed per second while
						// moving forward, so the body tips over as it slides off.
						var targetAngle = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);
						Vector3 fallAngles = transform.eulerAngles;
						float appliedForwardTilt = fallAngles.x = targetAngle;
						Vector3 newFallAngles = transform.eulerAngles = fallAngles;
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
					}
				}
				if(movetoback > 0 || destroyed == owf)
				{
					if(caidoDirection == 0)
						caidoDirection = 2;
					if(caidoDirection == 2)
					{
						// Resetting movetoback to 1 every step keeps the backward condition true
						// for the rest of the fall.
						movetoback = 1;
						var targetAngle2 = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed/2);
						Vector3 fallAngles = transform.eulerAngles;
						float appliedBackwardTilt = fallAngles.x = targetAngle2;
						Vector3 newFallAngles = transform.eulerAngles = fallAngles;
						transform.Translate(Vector3.back * Time.deltaTime * speed);
					}
				}
			}
			
			Vector3 forward = targetray.forward;
			RaycastHit hit = new RaycastHit();
			

			// Life at or below zero marks the enemy destroyed from this step on.
			if(vida <= 0)
			{
				MenosVida();
				destroyed = true;
			}

			// A destroyed enemy drifts backward under its own control-free movement, and dist is
			// forced to 0 so range checks no longer see the player.
			if(destroyed==true)
			{
				control = false;
				destroyedObj.active = true;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
				dist = 0; 
			}
			// insideUnitSphere * 50 picks a point within 50 units of the world origin, not of the
			// player, with the height then copied from the player.
			if(disttopoint<10)
			{
				pointtomove = UnityEngine.Random.insideUnitSphere * 50; 
				pointtomove.y = Player.position.y;
			}
			if(destroyed==false)
			{

				// During recovery dist is not refreshed and keeps its last value.
				if(Player!=null && recomporresisttimer==0 && destroyed == false)
					dist = Vector3.Distance(myTransform.position, Player.position);
				
				if(resistencia < 0)
				{
					Debug.Log("aaaaaa");
					recomporresisttimer = resistenciacooldown;
					resistencia = resistenciavalue;
					invuneravel = invunecooldown;
				}
				// Recovery forces control off each step, so next step the attack timers are zeroed
				// at the top of FixedUpdate.
				if(recomporresisttimer>0)
				{
					recomporresisttimer -= Time.deltaTime;
					control = false;
				}
				// Recovery ends here. The enemy turns to a random heading and escapes toward poss,
				// a point 50 units from its own position along that heading.
				if(recomporresisttimer<0)
				{
					var g3 = UnityEngine.Random.Range(0, 360);
					Vector3 g2 = transform.eulerAngles;
					float angleY = g2.y = g3;
					Vector3 newAngles = transform.eulerAngles = g2;
					// The escape set here can run because recovery already zeroed every other
					// action timer.
					scapetimer = scapecooldown;
					recomporresisttimer = 0;
					poss = transform.position + transform.forward * 50;
					control = true;
				}
				
				if(invuneravel > 0)
				{
					atacando = false;
					invuneravel -= Time.deltaTime;
				}
				
				if(invuneravel <= 0)
					invuneravel = 0;
				
				if(control==true)
				{
					if(antecipationaction>0)
						antecipationaction -= Time.deltaTime;
					
					if(antecipationaction<=0)
						antecipationaction = 0;
					
					if(inattacktimer>0)
						inattacktimer -= Time.deltaTime;
					
					if(inattacktimer<=0)
						inattacktimer = 0;
					
					// Combo step: moves forward at speed and casts a fan of rays one unit long;
					// the first ray that hits starts Punchs and the jumpahead flag stops further
					// starts in this step.
					if(invuneravel==0 && combotimer > 0)
					{
						combotimer -= Time.deltaTime;
						var jumpahead = 0;
						if(Player!=null)
							posplayer = Player.position;
						newdist = Vector3.Distance(transform.position, posplayer);
						if(jumpahead==0)
							transform.Translate(Vector3.forward * Time.deltaTime * speed);
						for(int i = 0; i < 11; i++)
						{
							Debug.DrawRay(targetray.position, forward * 1, Color.yellow);
							if(jumpahead==0)
								if(Physics.Raycast(targetray.position, forward, out hit, 1, layermask))
							{ 
								StartCoroutine(Punchs());
								jumpahead = 1;
							}
							forward = stepAngle * forward;
						}
						if(jumpahead==0)
						{
							// With no ray hit but the player within 2 units, a small negative
							// value lets the check below start Punchs in this same step.
							if(newdist<2)
							{
								combotimer = -0.1f;
								jumpahead = 1;
							}
						}
					}
					// Also reached when the combo simply runs out, so a combo always ends with a
					// punch sequence.
					if(combotimer<0)
					{
						wait = 0;
						StartCoroutine(Punchs());
						combotimer = 0;
					}
					if(kiblasttimer>0)
					{
						kiblasttimer -= Time.deltaTime;
					}
					if(kiblasttimer<0)
					{
						atacando = false;
						kiblasttimer = 0;
						
					}
					//Dash
					
					if(invuneravel==0 && dashtimer > 0)
					{
						dasheffectobj.active = true;
						dashtimer -= Time.deltaTime;
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						var raytodash = 0;
						if(Player!=null)
							posplayer = Player.position;
						newdist = Vector3.Distance(transform.position, posplayer);
						for(int i = 0; i < 11; i++)
						{
							Debug.DrawRay(targetray.position, forward * raydist, Color.green);
							if(raytodash==0)
								if(Physics.Raycast(targetray.position, forward, out hit, raydist, layermask))
							{ 
								StartCoroutine(AttackPunch());
								raytodash = 1;
							}
							forward = stepAngle * forward;
						}
						if(raytodash==0)
						{
							if(newdist<2)
							{
								dashtimer = -0.1f;
								raytodash = 1;
							}
						}
					}
					// Whether by ray, proximity or timeout, the dash ends in one AttackPunch and
					// hides the dash effect.
					if(dashtimer < 0)
					{
						dasheffectobj.active = false;
						wait = 0;
						StartCoroutine(AttackPunch());
						
						dashtimer = 0;
					}
					//ESPECIAL
					
					if(especialtimer>0)
					{
						especialtimer -= Time.deltaTime;
					}
					if(especialtimer<0)
					{
						atacando = false;
						especialtimer = 0;
						
					}

					// Cooldown started by a Fire trigger; while nonzero, the player-facing turns
					// below are skipped.
					if(rodaraocolidirTime > 0)
						rodaraocolidirTime -= Time.deltaTime;
					
					if(rodaraocolidirTime <= 0)
						rodaraocolidirTime = 0;
					
					// While Berserker runs, invulnerability is cancelled every step, and the hit
					// checks in OnTriggerEnter that require Berserker == 0 ignore most attacks.
					if(Berserker > 0)
					{
						invuneravel = 0;
						Berserker -= Time.deltaTime;
					}
					
					if(Berserker <= 0)
						Berserker = 0;
					// The escape only moves while no other action timer runs, steering gradually
					// toward poss at a turn rate of one per second.
					if(scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
					{
						dasheffectobj.active = true;
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						var rotation = Quaternion.LookRotation( poss - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, Time.deltaTime) ;
						scapetimer -= Time.deltaTime;
					}
					if(scapetimer < 0)
					{
						dasheffectobj.active = false;
						scapetimer = 0;
					}
					// Leaving the square from -25 to 25 on x or z cancels a jump-back so it cannot
					// carry the enemy further out.
					if(transform.position.x>25)
						jumpbacktimer = 0;
					if(transform.position.z>25)
						jumpbacktimer = 0;
					if(transform.position.x<-25)
						jumpbacktimer = 0;
					if(transform.position.z<-25)
						jumpbacktimer = 0;
					if(jumpbacktimer > 0)
					{
						jumpbacktimer -= Time.deltaTime;
						transform.Translate(-Vector3.forward * Time.deltaTime * speed);
					}
					if(jumpbacktimer <= 0)
						jumpbacktimer = 0;
					// The slide pushes forward at five times its remaining value, so it slows as
					// it counts down.
					if(slide>0)
						if(combotimer == 0 || dashtimer == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
						slide -= Time.deltaTime;
					}
					if(slide<0)
					{
						slide = 0;
						atacando = false;
					}
				}
				
				
				// Once idle with no wind-up left, the range latch is released so the next range
				// entry can load a new wind-up.
				if(atacando == false)
				{
					if(atacipationactiontime<=0 && wait>0)
					{
						atacipationactiontime = 0;
						wait = 0;
					}
					
					if(atacipationactiontime<0)
						atacipationactiontime = 0;
				}
				
				
				// Knockback pushes backward at movetobackforce for movetoback seconds; when it
				// ends, the EnemyAnimator hit flags are cleared.
				if(movetoback > 0)
				{
					movetoback -= Time.deltaTime;
					transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
				}
				if(movetoback < 0)
				{
					movetoback = 0;
					GetComponent<EnemyAnimator>().hit = false;
					GetComponent<EnemyAnimator>().hit1 = false;
					GetComponent<EnemyAnimator>().hitImpact = false;
					callrockcrush = 0;
					
				}
				// Spawns the rock crush effect once in the last 0.1 seconds of a knockback while
				// invulnerable, parented so it follows the body.
				if(callrockcrush == 0)
					if(invuneravel > 0)
						if(movetoback > 0)
					if(movetoback < 0.1f)
				{
					callrockcrush++;
					GameObject rockcrush = (GameObject)Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
					rockcrush.transform.parent = transform;
				}
				
				// Movement choice, only when in control and no anticipation is pending: approach
				// the wander point when far, or for attacks 2 and 3 react when the player is
				// close.
				if(control==true)
					if(antecipationaction == 0)
				{
					if(randomattack == 0 || randomattack == 1)
					if(atacando==false)
						if(invuneravel==0)
							if(inattacktimer==0)
							if(dist > distMin)
							if(scapetimer == 0)
							if(slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						var rotation = Quaternion.LookRotation( pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rot * Time.deltaTime);
					}
					if(randomattack == 2 || randomattack == 3)
					{
						var jk2 = 0;
						if(atacando==false)
							if(antecipationaction == 0)
							if(invuneravel==0)
							if(inattacktimer==0)
							if(dist < distMin)
							if(scapetimer == 0)
							if(jumpbacktimer == 0)
							if(slide == 0)
							if(combotimer == 0)
							if(dashtimer == 0)
							if(especialtimer == 0)
							if(kiblasttimer == 0)
					{
						if(jk2 == 0)
						{
							// Range(0,3) gives 0 escape, 1 jump-back or 2 combo, each also
							// starting a two-second anticipation that blocks this block until it
							// runs out.
							var jk = UnityEngine.Random.Range(0,3);
							Debug.Log(jk);
							if(jk==0)
							{
								scapetimer = scapecooldown;
								antecipationaction = 2;
							}
							if(jk==1)
							{
								jumpbacktimer = jumpbackcooldown;
								antecipationaction = 2;
							}
							if(jk==2)
							{
								antecipationaction = 2;
								atacando = true;
								Combo();
							}
						
						jk2++;
						Debug.Log(jk2);
						}
					}
					if(atacando==false)
						if(antecipationaction == 0)
						if(invuneravel==0)
						if(inattacktimer==0)
						if(dist > distMin)
						if(scapetimer == 0)
						if(jumpbacktimer == 0)
						if(slide == 0)
						{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						var rotation = Quaternion.LookRotation( pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rot * Time.deltaTime);
					}
					}
				}
				// Engagement window: entering the attack range loads the wind-up from
				// atacipationactioncooldown and sets atacando; leaving the range with no wind-up
				// pending clears both.
				if(control==true)
					if(antecipationaction == 0)
				{
					
					if(invuneravel==0)
						if(scapetimer == 0)
						
					{
						if(atacipationactiontime==0)
					if(randomattack == 0 || randomattack == 1)
					if(dist<distMin)
					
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
							wait = 1;
							Debug.Log("area3");
						}
					}
						else
					{
						wait = 0;
						atacando = false;
					}
					
						if(atacipationactiontime==0)
					if(randomattack == 2 || randomattack == 3)
						if(dist>15 && dist<20)
					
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
							wait = 1;
							Debug.Log("area3");
						}
					}
						else
					{
						wait = 0;
						atacando = false;
					}
					
					
					// The wind-up counts down below, and the attack fires on the first step it
					// goes negative, only if every other action timer is zero; the wind-up is then
					// reset.
					if(atacando==true)
					if(atacipationactiontime<0)
						if(inattacktimer==0)
					{
						//combo
						if(randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
						Combo();
						//kiblast
						if(randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
						StartCoroutine(Kiblast());
						//dash
						if(randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
						StartCoroutine(Dash());
						//especial
						if(randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
						StartCoroutine(Especial());
						
						atacipationactiontime = 0;
					}
						
					
					
					}
					
					// Counts down only while in control with no anticipation, so stuns and
					// recovery pause the wind-up.
					if(atacipationactiontime>0)
					atacipationactiontime -= Time.deltaTime;
					
				}
				if(control==true)
				{
				// Close-range attackers face the player within distMax when idle; attacks 2 and 3
				// do so within 20 units, and any wind-up in progress also keeps the enemy turning
				// toward the player.
				if(randomattack == 0 || randomattack == 1)
				if(invuneravel==0)
					if(rodaraocolidirTime==0)
					if(inattacktimer==0)
					if(scapetimer == 0)
					if(dashtimer == 0)
					if(combotimer == 0)
					if(dist<distMax)
				{
					Quaternion rotation3 = new Quaternion();
					if(Player!=null)
					rotation3 = Quaternion.LookRotation( Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation3, rotspeed * Time.deltaTime) ;
					
				}
					
				if(randomattack == 2 || randomattack == 3)
					if(invuneravel==0)
					if(rodaraocolidirTime==0)
					if(inattacktimer==0)
					if(scapetimer == 0)
					if(dashtimer == 0)
					if(combotimer == 0)
					if(dist<20)
				{
					Quaternion rotation32 = new Quaternion();
					if(Player!=null)
					rotation32 = Quaternion.LookRotation( Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation32, rotspeed * Time.deltaTime) ;
					
				}
				
				
				if(atacando == false)
					if(invuneravel==0)
					if(rodaraocolidirTime==0)
					if(scapetimer == 0)
					if(inattacktimer==0)
					if(atacipationactiontime>0)
				{
					Quaternion rotation33 = new Quaternion();
					if(Player!=null)
					rotation33 = Quaternion.LookRotation( Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation33, rotspeed * Time.deltaTime) ;
					
				}
				}
			}
			
		}
		
		/// <summary>
		/// Unity runs this as a coroutine; hits acts as a latch so only the first matching trigger
		/// in each 0.05-second window applies damage, and it is reset at the end.
		/// </summary>
		public IEnumerator OnTriggerEnter(Collider colliderTrigger)
		{
			if(colliderTrigger.gameObject.tag == "DeadZone")
			{
				// caindo makes the kill count and delayed destroy happen once; the one-second
				// delay leaves time for the fall movement in FixedUpdate.
				if(!caindo)
				{
					hits ++;
					inimigosmortos ++;
					PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
					caindo = true;
					Destroy(this.gameObject, 1);
				}
			}
			if(rodaraocolidirTime==0)
				if(colliderTrigger.tag == "Fire")
			{
				rodaraocolidirTime = rodaraocolidirCooldown;
				// Turns to a random heading within 50 degrees either side of the computed yaw; the
				// cooldown stops repeated turns from the same fire.
				Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
				transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
				
			}
			
			// A stun costs one guard point and half a normal knockback but no life, and ignores
			// invulnerability.
			if(Berserker == 0 && scapetimer == 0 && hits == 0)
				if(colliderTrigger.gameObject.name == "KiBlastStun")
			{
			resistencia--;
			hits ++;
			movetoback = movetobackcooldown[0]/2;
			}
		
			// A punch costs one life and four guard points, gives full knockback and leaves a
			// parented smoke effect.
			if(invuneravel == 0)
			if(Berserker == 0 && scapetimer == 0 && hits == 0)
				if(colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				control = false;
				vida --;
				hits ++;
				GetComponent<EnemyAnimator>().hit1 = true;
				control = true;
				resistencia-=4;
				movetoback = movetobackcooldown[0];
				GameObject slidesmoke = (GameObject)Instantiate (groundSmokeSlide, transform.position, transform.rotation);
				slidesmoke.transform.parent = transform;
			}
			// A ki blast costs one guard point and one life with full knockback.
			if(invuneravel == 0)
			if(Berserker == 0 && scapetimer == 0 && hits == 0)
				if(colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
			resistencia--;
				vida --;
			hits ++;
				GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			
			// The special ignores Berserker and escape: it cancels every running action, ends
			// Berserker, and costs four guard points and one life with the longer knockback.
			if(invuneravel == 0)
			if(hits == 0)
				if(colliderTrigger.gameObject.name == "ImpulseEspecial")
			{
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				jumpbacktimer = 0;
				scapetimer = 0;
				dasheffectobj.active = false ;
			Berserker = 0;
			atacando = false;
			resistencia-=4;
				vida --;
			hits ++;
			
			GetComponent<EnemyAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
			
			
			yield return new WaitForSeconds(0.05f);
			hits = 0;
		}
		
		/// <summary>
		/// Sets the combo run and makes inattacktimer last as long, which blocks facing turns and
		/// new attack choices for the whole combo.
		/// </summary>
		public void Combo()
		{
			antecipationaction = 2;
			combotimer = combocooldown;
			inattacktimer = combotimer;
		}

	
		/// <summary>
		/// Zeroes combotimer at once so the combo movement stops, spawns the combo object at the
		/// target when in control and vulnerable, then shows each of four punch effects for 0.1
		/// seconds after a 0.1-second gap, 0.8 seconds in all.
		/// </summary>
		public IEnumerator Punchs()
		{
			combotimer = 0;
			GetComponent<EnemyAnimator>().combo = true;
			var randanim  = new int();
			if(control == true)
			{
				if(invuneravel==0)
				{
					GameObject combo = (GameObject)Instantiate (comboObj, target.transform.position, target.transform.rotation);
					combo.transform.parent = transform;
				}
			}
			var r = 0;

			while(r < 4)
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
				r++;
			}
			speedbody.active = true;
			// Rerolls the attack style before the final 0.5-second pause, after which atacando and
			// the combo flag are cleared.
			randomattack = UnityEngine.Random.Range(0,4);
			yield return new WaitForSeconds(0.5f);
			atacando = false;
			GetComponent<EnemyAnimator>().combo = false;
			wait = 0;
		}
		
		/// <summary>
		/// Holds the enemy for kiblastcooldown, then fires only if it is still in control and
		/// vulnerable; atacando is cleared by FixedUpdate when kiblasttimer runs out.
		/// </summary>
		public IEnumerator Kiblast()
		{
			antecipationaction = antecipationactioncooldown;
			kiblasttimer = kiblastcooldown;
			inattacktimer = kiblastcooldown;
			yield return new WaitForSeconds(kiblastcooldown);
			if(control == true)
			{
				if(invuneravel==0)
				Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			}
			randomattack = UnityEngine.Random.Range(0,4);
			wait = 0;
		}

		/// <summary>
		/// Sets the special flag and Berserker, fires the special after one second if still in
		/// control and vulnerable, and clears the flag after especialcooldown seconds in total.
		/// </summary>
		public IEnumerator Especial()
		{
			antecipationaction = antecipationactioncooldown;
			GetComponent<EnemyAnimator>().especial = true;
			Berserker = Berserkercooldown;
			especialtimer = especialcooldown;
			inattacktimer = especialcooldown;
			yield return new WaitForSeconds(1);
			if(control == true)
				if(invuneravel==0)
					Instantiate(especialObj, target.transform.position, target.transform.rotation);
			yield return new WaitForSeconds(especialcooldown-1);
			randomattack = UnityEngine.Random.Range(0,4);
			
			GetComponent<EnemyAnimator>().especial = false;
			wait = 0;
		}


		/// <summary>
		/// Winds up one second longer than the other attacks, then starts Berserker and the dash
		/// that FixedUpdate drives until it hits or times out.
		/// </summary>
		public IEnumerator Dash()
		{
			antecipationaction = antecipationactioncooldown+1;
			yield return new WaitForSeconds(1);
			Berserker = Berserkercooldown;
			dashtimer = dashcooldown;
			inattacktimer = dashcooldown;
		}
		
		
		/// <summary>
		/// Ends the dash, spawns the dash strike at the target if in control and vulnerable, and
		/// after 0.5 seconds resets the wind-up, flags and effect and rerolls the attack style.
		/// </summary>
		public IEnumerator AttackPunch()
		{
			antecipationaction = antecipationactioncooldown;
			dashtimer = 0;
			GetComponent<EnemyAnimator>().powerPunch = true;
			if(control == true)
				if(invuneravel==0)
					Instantiate(dashObj, target.transform.position, target.transform.rotation);
			yield return new WaitForSeconds(0.5f);
			GetComponent<EnemyAnimator>().powerPunch = false;
			atacipationactiontime = 0;
			atacando = false;
			wait = 0;
			dasheffectobj.active = false;
			randomattack = UnityEngine.Random.Range(0,4);
		}
		
		public void MenosVida()
		{
		}
	}
