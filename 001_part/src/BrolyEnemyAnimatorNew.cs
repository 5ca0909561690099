/*
 * Runs an enemy fighter's AI on Unity physics steps. Almost every behaviour is a float countdown
 * that FixedUpdate decrements and clamps, and a countdown ending below zero triggers the next
 * step. FixedUpdate keeps the fighter on a fixed ground height and strips tilt unless it is
 * falling. It then moves toward a wander point or the player, and chooses an attack from
 * randomattack and distance. The attack methods and coroutines set those timers and spawn prefabs;
 * most of them reroll randomattack when they finish. OnTriggerEnter turns named colliders into
 * damage, stamina loss and knockback, and both sides copy timers and hit flags into the sibling
 * EnemyAnimator component.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BrolyEnemyAnimatorNew : MonoBehaviour
{
	/// <summary>
	/// Gates the timer and AI sections of FixedUpdate. It is false for the first 2 s after Start,
	/// while stamina recovers, while falling and once destroyed.
	/// </summary>
	public bool control;
	
	public bool atacando;
	
	public int vida;
	
	public Transform Player;
	
	public Transform myTransform;
	
	public Animator anim;
	
	/// <summary>
	/// Invulnerability countdown in seconds. Combo, dash and most movement test for exactly 0,
	/// which is why FixedUpdate clamps it to 0 instead of letting it go negative.
	/// </summary>
	public float invuneravel;
	
	public float invunecooldown;
	
	/// <summary>
	/// Stamina. Hits subtract from it, and only a value below zero (not zero itself) starts the
	/// recovery that refills it from resistenciavalue.
	/// </summary>
	public int resistencia;
	
	public int resistenciavalue;
	
	public float recomporresisttimer;
	
	public float resistenciacooldown;
	
	public float speed;
	
	public float rotspeed;
	
	public float dashspeed;
	
	public GameObject target; //should be the character model, eyes, or something
	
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
	
	/// <summary>
	/// Knockback durations. Index 0 is used for punch, ki blast and stun hits, and index 1 for the
	/// special hit, so the array needs at least two entries.
	/// </summary>
	public float[] movetobackcooldown;
	
	public float movetobackforce;

	public float rodaraocolidirTime;
	
	public float rodaraocolidirCooldown;

	public float atacipationactiontime;
	
	/// <summary>
	/// Wind-up time before an attack fires, indexed by randomattack, so it needs four entries
	/// (indices 0 to 3).
	/// </summary>
	public float[] atacipationactioncooldown;
	
	/// <summary>
	/// Acts as a 0/1 latch, so the wind-up time is loaded only once while the fighter stays in
	/// attack range.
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
	/// Selects the attack style, from Random.Range(0,4) with an exclusive upper bound. Values 0 and
	/// 1 (combo, ki blast) fight inside distMin, while 2 and 3 (dash, special) fire from a distance
	/// between 15 and 20.
	/// </summary>
	public int randomattack;
	
	public LayerMask layermask;
	
	/// <summary>
	/// Each ray sweep in the combo and dash blocks rotates the ray by this 5° yaw step, so eleven
	/// rays cover 0° to 50° to one side of targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
	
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
	
	public GameObject groundSmokeSlide;
	
	public GameObject RockCrushHitImpact;
	
	public int callrockcrush;
	
	public bool caindo;
	
	public Vector3 caindoRotation;
	
	public int caidoDirection;
	#region Start Method
	/// <summary>
	/// Start runs as a coroutine so it can hold control false for 2 s after its setup. The setup
	/// finds the player by tag, rolls a random yaw, fills stamina and picks the first attack style.
	/// </summary>
	public virtual IEnumerator Start()
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = Random.Range(0,360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = Random.Range(0,4);
		// The first wander point lies within ±15 units of the player on x and z, at the player's
		// height.
		pointtomove = new Vector3(Random.Range(Player.position.x-15,Player.position.x+15),Player.position.y,Random.Range(Player.position.z-15,Player.position.z+15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

		control = false;
		yield return new WaitForSeconds(2);
		control = true;
	}
	#endregion

	#region FixedUpdate Method
	public virtual void FixedUpdate()
	{
		// Copies this component's timers into EnemyAnimator.timers slots 1 to 10, so that array
		// needs at least 11 entries. Slots 8 and 9 both receive movetoback.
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

		// Losing control zeroes the attack and escape timers on every step, so any action in
		// progress is dropped rather than paused. jumpbacktimer is not reset here.
		if (!control)
		{
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}
		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position,pointtomove);
		float groundHeight;
		if (!caindo)
		{
			// Unless falling, the height is forced to this constant on every step, so no vertical
			// movement survives.
			groundHeight = -1.53f;
			Vector3 position;
			position = transform.position;
			position.y = groundHeight;
			transform.position = position;
		}
		int zeroZ;
		Quaternion flatRotationZ;
		// These edit the raw quaternion x and z components, not Euler angles, and are skipped
		// while falling.
		zeroZ = 0;
		flatRotationZ = transform.rotation;
		flatRotationZ.z = zeroZ;
		if (!caindo)
		{
			transform.rotation = flatRotationZ;
		}
		int zeroX;
		Quaternion flatRotationX;
		zeroX = 0;
		flatRotationX = transform.rotation;
		flatRotationX.x = zeroX;
		if (!caindo)
		{
			transform.rotation = flatRotationX;
		}
		// Falling picks a direction once. With no knockback active it is 1, which tilts and moves
		// forward. Otherwise it is 2, which tilts the other way, moves back and pins movetoback at
		// 1. The direction then stays fixed for the rest of the fall.
		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			float lerpedX;
			float newX;
			Vector3 fallAngles;
			Vector3 newAngles;
			if (movetoback == 0)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 1;
				}
				if (caidoDirection == 1)
				{
					lerpedX = Mathf.Lerp(transform.eulerAngles.x,caindoRotation.x,Time.deltaTime*speed/2);
					newX = lerpedX;
					fallAngles = transform.eulerAngles;
					fallAngles.x = newX;
					newAngles = fallAngles;
					transform.eulerAngles = newAngles;
					transform.Translate((Vector3.forward*Time.deltaTime)*speed);
				}
				
			}
			if (movetoback > 0 || destroyed == true)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 2;
				}
				if (caidoDirection == 2)
				{
					movetoback = 1;
					lerpedX = Mathf.LerpAngle(transform.eulerAngles.x,-caindoRotation.x,Time.deltaTime*speed/2);
					newX = lerpedX;
					fallAngles = transform.eulerAngles;
					fallAngles.x = newX;
					newAngles = fallAngles;
					transform.eulerAngles=newAngles;
					transform.Translate((Vector3.back*Time.deltaTime)*speed);
				}
				
			}
		}
		Vector3 rayDirection;
		RaycastHit rayHit;
		rayDirection = targetray.forward;
		rayHit = new RaycastHit();
		//=====================[SIMPLE DESTROY]=====================
		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate((-Vector3.forward*movetobackforce) * Time.deltaTime);
			dist = 0;
		}
		//=====================[MOVE TO PLAYER]=====================
		if (disttopoint < 10)
		{	
			// The new wander point is a random point within 50 units of the world origin, not of
			// the player, with its height set to the player's. Example: reaching within 10 units
			// of (30,0,20) rolls a fresh point somewhere like (-12,y,41).
			pointtomove=Random.insideUnitSphere*50f;
			pointtomove.y=Player.position.y;
		}
		//=====================[FIS VISUAL MOVE]=====================
		if (!destroyed)
		{
			// dist is refreshed only while no stamina recovery is running, so during recovery it
			// keeps its last value.
			if (Player!=null && recomporresisttimer == 0)
			{
				if (destroyed == false)
				{
					dist = Vector3.Distance(myTransform.position,Player.position);
				}
			}
			// Example: with resistenciavalue 5, one ImpulsePunch (-4) leaves 1 and a second leaves
			// -3. That starts recovery, refills stamina and grants invunecooldown seconds of
			// invulnerability.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (recomporresisttimer > 0)
			{
				// Control is forced off on every step of recovery. The block below restores it
				// when the timer passes below zero.
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// The recovery timer ends by going below zero. The fighter then faces a random
			// direction and starts an escape run. poss is 50 units ahead of it along the
			// new facing.
			if (recomporresisttimer < 0)
			{
				int randomY;
				Vector3 angles;
				randomY = Random.Range(0,360);
				angles = transform.eulerAngles;
				angles.y = randomY;
				transform.eulerAngles = angles;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
				control = true;
			}
			// This countdown runs even without control, so invulnerability keeps expiring while
			// the fighter is stunned.
			if (invuneravel > 0)
			{
				
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel <= 0)
			{
				invuneravel = 0;
			}
			//---------------------
			if (control)
			{
				
				if (antecipationaction > 0)
				{
					
					antecipationaction -= Time.deltaTime;
					
				}
				if (antecipationaction <= 0)
				{
					antecipationaction = 0;
				}
				if (inattacktimer > 0)
				{
					
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer <= 0)
				{
					inattacktimer = 0;
				}
				//COMBO
				if (invuneravel == 0)
				{
					// While a combo runs, the fighter advances at speed and sweeps eleven rays of
					// length 1. The first ray that hits starts Punchs and stops the rotation. With
					// no hit, coming within 2 units of the player forces the timer to -0.1, so the
					// check below starts Punchs.
					if (combotimer > 0)
					{
						combotimer -= Time.deltaTime;
						int comboHit;
						comboHit = 0;
						if (Player != null)
						{
							// If the player is gone, posplayer keeps its last known position.
							posplayer = Player.position;
						}
						newdist = Vector3.Distance(this.transform.position,posplayer);
						if (comboHit == 0)
						{
							transform.Translate((Vector3.forward*Time.deltaTime)*speed);
						}
						int i;
						for(i=0;i<11;i++)
						{
							Debug.DrawRay(targetray.position,rayDirection*1,Color.yellow);
							if (comboHit == 0)
							{
								if (Physics.Raycast(targetray.position,rayDirection,out rayHit,1,layermask))
								{
									StartCoroutine(Punchs());
									comboHit = 1;
								}
								rayDirection = stepAngle*rayDirection;
							}
						}
						if (comboHit == 0)
						{
							if (newdist < 2)
							{
								combotimer = -0.1f;
								comboHit = 1;
							}
						}
					}
				}
				// A combo timer that runs out without a hit still ends in Punchs. Punchs zeroes
				// combotimer before its first yield, so this fires once.
				if (combotimer < 0)
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}
				//KIBLAST
				if (kiblasttimer > 0)
				{
					kiblasttimer -= Time.deltaTime;
				}
				if (kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
				}
				//DASH
				if (invuneravel == 0)
				{
					// The dash uses the same sweep as the combo but with rays of length raydist,
					// moving at dashspeed and ending in AttackPunch. Here the ray rotates on every
					// pass, even after a hit.
					if (dashtimer > 0)
					{
						dasheffectobj.active = true;
						dashtimer -= Time.deltaTime;
						transform.Translate((Vector3.forward*Time.deltaTime)* dashspeed);
						int dashHit;
						dashHit = 0;
						if (Player != null)
						{
							posplayer = Player.position;
						}
						newdist = Vector3.Distance(this.transform.position,posplayer);
						int i;
						for(i=0;i<11;i++)
						{
							Debug.DrawRay(targetray.position,rayDirection*raydist,Color.green);
							if (dashHit == 0)
							{
								if (Physics.Raycast(targetray.position,rayDirection,out rayHit,raydist,layermask))
								{
									StartCoroutine(AttackPunch());
									dashHit = 1;
								}
							}
							rayDirection = stepAngle*rayDirection;
						}
						if (dashHit == 0)
						{
							if (newdist < 2)
							{
								dashtimer = -0.1f;
								dashHit = 1;
							}
						}
					}
				}
				// AttackPunch clears dashtimer synchronously, so this expiry path fires once.
				if (dashtimer < 0)
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}
				//ESPECIAL
				if (especialtimer > 0)
				{
					especialtimer -= Time.deltaTime;
				}
				if (especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
				}
				//RODA PRA PERTO DO PLAYER
				if (rodaraocolidirTime > 0)
				{
					rodaraocolidirTime -= Time.deltaTime;
				}
				if (rodaraocolidirTime < 0)
				{
					rodaraocolidirTime = 0;
				}
				// While Berserker runs, invulnerability is forced to 0 on each step, and
				// OnTriggerEnter skips stun, punch and ki blast hits.
				if (Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0)
				{
					Berserker = 0;
				}
				//SCAPE
				if (scapetimer > 0)
				{
					// The escape advances only while no other action timer is running. Otherwise
					// scapetimer pauses and is not consumed. It steers toward poss with a Slerp
					// factor of deltaTime.
					if (combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
					{
						dasheffectobj.active = true;
						transform.Translate((Vector3.forward*Time.deltaTime)* dashspeed);
						Quaternion scapeRotation;
						scapeRotation = Quaternion.LookRotation(this.poss - myTransform.position,transform.up*Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation,scapeRotation,Time.deltaTime);
						scapetimer -= Time.deltaTime;
					}
				}
				if (scapetimer < 0)
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				// Leaving the square of ±25 units on x or z cancels a jump back, so it cannot
				// carry the fighter further out.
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
				//JUMPBACK
				if (jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate((-Vector3.forward*Time.deltaTime)* speed);
				}
				if (jumpbacktimer < 0)
				{
					jumpbacktimer = 0;
				}
				//SLIDE
				if (slide > 0)
				{
					// With ||, the slide runs unless both the combo and the dash are active. Its
					// speed is slide*5 and falls as slide counts down; for example, slide 1 starts
					// at 5 units per second.
					if (combotimer == 0 || dashtimer == 0)
					{
						transform.Translate((((Vector3.forward*Time.deltaTime)*slide)*5));
						slide -= Time.deltaTime;
					}
				}
				if (slide < 0)
				{
					slide = 0;
					atacando = false;
				}
				
			}
			//==============
			if (!atacando)
			{
				// Once a wind-up has ended and the fighter is no longer attacking, the range latch
				// is released.
				if (atacipationactiontime <= 0 && wait > 0)
				{
					atacipationactiontime = 0;
					wait = 0;
				}
				if (atacipationactiontime <0)
				{
					atacipationactiontime = 0;
				}
			}
			//===================
			if (movetoback > 0)
			{
				// Knockback lies outside the control block, so it still pushes the fighter back
				// while stunned or recovering.
				movetoback -= Time.deltaTime;
				transform.Translate((-Vector3.forward*movetobackforce) * Time.deltaTime);
				
			}
			if (movetoback < 0)
			{
				// The end of knockback clears the EnemyAnimator hit flags and re-arms the one-shot
				// rock crush effect.
				movetoback = 0;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
				callrockcrush = 0;
			}
			
		
			// Spawns the impact effect once, in the last 0.1 s of a knockback that came with
			// invulnerability.
			if (callrockcrush == 0 && invuneravel > 0 &&  movetoback > 0 && movetoback < 0.1f)
			{
				callrockcrush ++;
				GameObject rockCrush;
				rockCrush = Instantiate(RockCrushHitImpact,transform.position,transform.rotation);
				rockCrush.transform.parent = transform;
			}
			
			//CONDIÇÕES FIS
			//===================================================
			if (control && antecipationaction == 0)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					// Styles 0 and 1 walk toward the wander point, not the player, whenever they
					// are farther than distMin and idle.
					if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
					{
						transform.Translate(((Vector3.forward*speed)*Time.deltaTime));
						Quaternion moveRotation;
						moveRotation = Quaternion.LookRotation(pointtomove - myTransform.position,transform.up*Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation,moveRotation,this.rot*Time.deltaTime);
					}
				}
			
				if (randomattack == 2 || randomattack == 3)
				{
					int actionCount;
					
					actionCount = 0;
					// Inside distMin, styles 2 and 3 roll a random escape, jump back or combo.
					// Each choice sets antecipationaction to 2, which locks this whole block until
					// it counts back to 0.
					if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && actionCount == 0)
					{
						int randomAction;
						randomAction = Random.Range(0,3);
						Debug.Log(randomAction);
						if (randomAction == 0)
						{
							scapetimer = scapecooldown;
							antecipationaction = 2;
						}
						if (randomAction == 1)
						{
							jumpbacktimer = jumpbackcooldown;
							antecipationaction = 2;
						}
						if (randomAction == 2)
						{
							antecipationaction = 2;
							atacando = true;
							Combo();
						}
						actionCount++;
						Debug.Log(actionCount);
					}
					if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate(((Vector3.forward*speed)*Time.deltaTime));
						Quaternion moveRotation;
						moveRotation = Quaternion.LookRotation(pointtomove - myTransform.position,transform.up*Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation,moveRotation,this.rot*Time.deltaTime);
					}		
				}
			}
			//=================================
			if (control && antecipationaction == 0)
			{
				if (invuneravel == 0 && scapetimer == 0)
				{
					// The wind-up timer is armed only at exactly 0, so it is never restarted while
					// counting down. Leaving range clears atacando and the latch.
					if (atacipationactiontime == 0)
					{
						if (randomattack == 0 || randomattack == 1)
						{
							if (dist < distMin)
							{
								 Debug.Log("area1");
								if (inattacktimer == 0)
								{
									if (wait == 0)
									{
										atacipationactiontime = atacipationactioncooldown[randomattack];
										atacando = true;
										 Debug.Log("area2");
									}
									wait = 1;
									 Debug.Log("area3");
								}
							}else
							{
								wait = 0;
								atacando = false;
							}
						}
					}
					if (atacipationactiontime == 0)
					{
						if (randomattack == 2 || randomattack == 3)
						{
							if (dist > 15 && dist < 20)
							{
								Debug.Log("area1");
								if (inattacktimer == 0)
								{
									if (wait == 0)
									{
										atacipationactiontime = atacipationactioncooldown[randomattack];
										atacando = true;
										Debug.Log("area2");
									}
									wait = 1;
									Debug.Log("area3");
								}
							}else
							{
								wait = 0;
								atacando = false;
							}
						}
					}
				// The attack fires only on the step after the countdown below pushes the wind-up
				// timer negative. It also needs atacando to still be true, because the !atacando
				// block clamps negative values back to 0. Example: a wind-up of 0.8 at index 1
				// makes the ki blast start about 0.8 s after the fighter enters range.
				if (atacando && atacipationactiontime < 0 && inattacktimer == 0)
				{
						///FIS ANIM
						if (randomattack == 0)
						{
							if (kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
							{
								Combo();
							}
						}
						if (randomattack == 1)
						{
							if (combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
							{
								StartCoroutine(Kiblast());
							}
						}
						if (randomattack == 2)
						{
							if (combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
							{
								StartCoroutine(Dash());
							}
						}
						if (randomattack == 3)
						{
							if (combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
							{
								StartCoroutine(Especial());
							}
						}
						atacipationactiontime = 0;
				}
			}
				if (atacipationactiontime > 0)
				{
					// This countdown runs only with control and with no anticipation lock active.
					atacipationactiontime -= Time.deltaTime;
				}
			}
		
			//ROTAÇÃO
			//==========================================
			if (control)
			{
				// When idle, the fighter turns toward the player within distMax (styles 0 and 1)
				// or within 20 units (styles 2 and 3).
				if (randomattack == 0 || randomattack == 1)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0)
					{
						if (dist < distMax)
						{
							Quaternion lookRotation = default(Quaternion);
							if (this.Player != null)
							{
								lookRotation = Quaternion.LookRotation(this.Player.position - myTransform.position,transform.up*Time.deltaTime);
							}
							transform.rotation = Quaternion.Slerp(myTransform.rotation,lookRotation,rotspeed*Time.deltaTime);
						}
					
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0)
					{
						if (dist < 20)
						{
							Quaternion lookRotation = default(Quaternion);
							if (this.Player != null)
							{
								lookRotation = Quaternion.LookRotation(this.Player.position - myTransform.position,transform.up*Time.deltaTime);
							}
							transform.rotation = Quaternion.Slerp(myTransform.rotation,lookRotation,rotspeed*Time.deltaTime);
						}
					
					}
				}
				//ATACO ROTATE
				if (!atacando)
				{
					// During a wind-up that has been loaded but has not yet turned into an attack,
					// the fighter keeps turning toward the player.
					if (invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0)
					{
						if (!(atacipationactiontime <= 0))
						{
							Quaternion lookRotation = default(Quaternion);
							if (this.Player != null)
							{
								lookRotation = Quaternion.LookRotation(this.Player.position - myTransform.position,transform.up*Time.deltaTime);
							}
							transform.rotation = Quaternion.Slerp(myTransform.rotation,lookRotation,rotspeed*Time.deltaTime);
						}
					}
				}
			}
		}
			
	}
	#endregion
	#region OnTriggerEnter Method
	/// <summary>
	/// OnTriggerEnter is a coroutine so that hits can be reset after 0.05 s. Every damage branch
	/// requires hits to be 0 and increments it, so within that window only the first qualifying
	/// trigger counts.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			// The kill counter in PlayerPrefs rises once per fall, and the object is destroyed 1 s
			// later.
			if (hits < 1)
			{
				hits++;
				inimigosmortos++;
				PlayerPrefs.SetInt("InimigosMortos",inimigosmortos);
				caindo = true;
				Destroy(gameObject,1f);
			}
		}
		if (rodaraocolidirTime == 0)
		{
			if (colliderTrigger.tag == "Fire")
			{
				rodaraocolidirTime = rodaraocolidirCooldown;
				// A 'Fire' trigger turns the fighter to a random yaw within ±50° of a computed
				// heading. rodaraocolidirTime then blocks further turns and the rotation blocks in
				// FixedUpdate.
				Quaternion hitrot = Quaternion.LookRotation(-this.transform.position,colliderTrigger.transform.position);
				transform.rotation = Quaternion.Euler(this.transform.rotation.x,Random.Range(hitrot.eulerAngles.y-50,hitrot.eulerAngles.y+50),this.transform.rotation.z);
			}
		}
		if (Berserker == 0)
		{
			if (scapetimer == 0)
			{
				if (hits == 0)
				{
					// A stun costs only 1 stamina and half of the index-0 knockback, with no loss
					// of vida. It ignores invulnerability.
					if (colliderTrigger.gameObject.name == "KiBlastStun")
					{
						resistencia -= 1;
						hits++;
						movetoback = movetobackcooldown[0]/2;
					}
				}
			}
		}
		if (invuneravel == 0)
		{
			if (Berserker == 0)
			{
				if (scapetimer == 0)
				{
					if (hits == 0)
					{
						if (colliderTrigger.gameObject.name == "ImpulsePunch")
						{
							// control is set false and back true within this same call, so it ends
							// true.
							control = false;
							vida -= 1;
							hits++;
							GetComponent<EnemyAnimator>().hit1 = true;
							control = true;
							resistencia -= 4;
							movetoback = movetobackcooldown[0];
							GameObject slidesmoke;
							slidesmoke = Instantiate(groundSmokeSlide,transform.position,transform.rotation);
							slidesmoke.transform.parent = transform;
						}
					}
					if (hits == 0)
					{
						if (colliderTrigger.gameObject.name == "ImpulseKiblast")
						{
							resistencia -= 1;
							vida -= 1;
							hits++;
							GetComponent<EnemyAnimator>().hit = true;
							movetoback = movetobackcooldown[0];
						}
					}
				}
			}
			if (hits == 0)
			{
				// The special hit ignores Berserker and escape, cancels every action and costs 4
				// stamina. It uses knockback index 1.
				if (colliderTrigger.gameObject.name == "ImpulseEspecial")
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
					resistencia -= 4;
					vida -= 1;
					hits++;
					GetComponent<EnemyAnimator>().hitImpact = true;
					movetoback = movetobackcooldown[1];
				}
			}
		}
		yield return new WaitForSeconds(0.05f);
		hits = 0;
	}
	#endregion
	

	#region Combo Method
	/// <summary>
	/// The combo timer also becomes inattacktimer, which blocks walking and turning for the combo's
	/// duration.
	/// </summary>
	public virtual void Combo()
	{
		antecipationaction = 2;
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	#endregion

	#region Punchs Method
	/// <summary>
	/// Zeroes combotimer before the first yield. It then shows each of four punch effects for 0.2 s
	/// (0.8 s in total) with speedbody hidden, rerolls the style and releases atacando 0.5 s later.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim;
		randanim = 0;
		if (control)
		{
			if (invuneravel == 0)
			{
				GameObject combo;
				combo = Instantiate(comboObj,target.transform.position,target.transform.rotation);
				combo.transform.parent = transform;
			}
		}
		int r;
		r = 0;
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
			Debug.Log(randanim);
			r ++;
		}
		speedbody.active = true;
		randomattack = Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}
	#endregion

	#region Kiblast Method
	/// <summary>
	/// Holds the fighter for kiblastcooldown seconds and then spawns the projectile. kiblasttimer
	/// expires at the same time and clears atacando in FixedUpdate.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control)
		{
			if (invuneravel == 0)
			{
				Instantiate(kiblastObj,target.transform.position,target.transform.rotation);
			}
		}
		randomattack = Random.Range(0,4);
		wait = 0;
	}
	#endregion
	
	
	#region Especial Method
	/// <summary>
	/// Starts Berserker for the special's duration and spawns the special prefab after 1 s.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		especialObjAnim[0].active = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1f);
		if (control)
		{
			if (invuneravel == 0)
			{
				Instantiate(especialObj,target.transform.position,target.transform.rotation);
			}
		}
		especialObjAnim[0].active = false;
		randomattack = Random.Range(0,4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}
	#endregion
	
	#region Dash Method
	public virtual IEnumerator Dash()
	{
		// After a wind-up of 1 s, setting dashtimer hands control to the dash block in
		// FixedUpdate. Berserker shields the dash from stuns.
		antecipationaction = antecipationactioncooldown+1;
		yield return new WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	#endregion
	
	#region AttackPunch Method
	/// <summary>
	/// Zeroes dashtimer before yielding, so the dash expiry check cannot start a second
	/// AttackPunch. The flags are released 0.5 s later.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if (control)
		{
			if (invuneravel == 0) 
			{
				Instantiate(dashObj,target.transform.position,target.transform.rotation);
			}
		}
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0,4);
	}
	#endregion
	#region MenosVida Method
	public virtual void MenosVida()
	{
	}
	#endregion
	#region Main Method
	public virtual void Main()
	{
	}
	#endregion



}
