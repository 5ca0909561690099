/*
 * Runs one enemy's behaviour each physics step: it counts down a set of shared timer fields, walks
 * or turns toward the player or a wander point, and picks one of four attacks by the value of
 * randomattack. The attack methods are coroutines that only set timers and spawn prefabs;
 * FixedUpdate reads those timers to move the enemy, cast rays and start the follow-up punch, so
 * most of the state lives in the public fields. OnTriggerEnter turns named trigger hits into lost
 * vida, lost resistencia and knockback, and a DeadZone trigger starts a fall and destroys the
 * object. Start must finish its first step before FixedUpdate reads Player.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UubEnemyAnimatorNew1 : MonoBehaviour
{
	/// <summary>
	/// Gates the movement and attack sections of FixedUpdate; it is false for the first 2 s, during
	/// a stun, while falling, once destroyed and for 1 s after an ImpulsePunch hit.
	/// </summary>
	public bool control;

	/// <summary>
	/// True from the moment an attack is chosen until its coroutine or timer ends; while true the
	/// enemy does not wander.
	/// </summary>
	public bool atacando;

	/// <summary>
	/// Hit points; each Impulse hit subtracts 1, and at 0 or below the enemy is marked destroyed.
	/// </summary>
	public	int		vida				;
	public	Transform		Player			;
	public	Transform		myTransform		;
	public	Animator		anim			;
	/// <summary>
	/// Seconds of invulnerability given when a stun starts; while above zero no attack moves the
	/// enemy and no Impulse hit except ImpulseEspecial lands.
	/// </summary>
	public	float				invuneravel		;
 	public	float				invunecooldown		;
	/// <summary>
	/// Drops by 1 or 4 per hit and causes a stun only below zero; with resistenciavalue 5, an
	/// ImpulsePunch leaves 1 and a following ImpulseEspecial leaves -3, which stuns.
	/// </summary>
	public					int		resistencia		;
	public	int						resistenciavalue;
	/// <summary>
	/// Stun countdown; it runs from resistenciacooldown down past zero, and the step that sees it
	/// negative ends the stun.
	/// </summary>
	public	float				recomporresisttimer;
	public	float				resistenciacooldown;
	public	float				speed				;
	public	float				rotspeed;
	public	float				dashspeed;
	public	GameObject		target			;
	public	Transform targetray;
	public	float raydist;
	public	float			inattacktimer	;
	
	public	float			combotimer		;
	public	float			combocooldown	;
	public	GameObject		comboObj		;
	public	float			dashtimer		;
	
	public	float			dashcooldown	;
	public	GameObject		dashObj			;
	public	GameObject		dasheffectobj	;
	public	float			kiblasttimer	;
	public	float			kiblastcooldown	;
	public	GameObject		kiblastObj		;
	public	float			especialtimer	;
	public	float			especialcooldown;
	public	GameObject		especialObj		;
	public float movetoback;
	/// <summary>
	/// Knockback durations: index 0 for punch and kiblast hits (halved for KiBlastStun), index 1
	/// for ImpulseEspecial, so the array needs two entries.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Windup time per attack, indexed by randomattack, so it needs four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	public int wait;
	public float waitreturn;
	public float antecipationaction;
	public float antecipationactioncooldown;
	public float		scapetimer		;
	public float		scapecooldown	;
	public float			jumpbacktimer;
	public float		jumpbackcooldown;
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
	/// Attack choice: 0 combo, 1 kiblast, 2 dash, 3 especial. Types 0 and 1 act below distMin;
	/// types 2 and 3 act between 15 and 20 units.
	/// </summary>
	public int randomattack;

	public LayerMask	layermask			;
	/// <summary>
	/// Each ray in the combo and dash scans is turned 5 degrees about up from the one before, so 11
	/// rays cover 0 to 50 degrees to one side.
	/// </summary>
	public		Quaternion	stepAngle			= Quaternion.AngleAxis(5 , Vector3.up)	;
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
	/// Above zero while a hit is being handled; every damage branch needs it at zero, so one
	/// trigger at a time counts.
	/// </summary>
	public int hits = 0;

	/// <summary>
	/// Set by DeadZone; it stops the ground clamp and the tilt reset so the fall can tilt and leave
	/// the ground.
	/// </summary>
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// Latched fall style: 0 not chosen yet, 1 topple forward, 2 topple backward.
	/// </summary>
	public int caidoDirection = 0;
	
	
	/// <summary>
	/// Runs as a coroutine. It needs an object tagged Player and assigned destroyedObj and
	/// dasheffectobj. It picks a random yaw and a first wander point within 15 units of the player
	/// on x and z, then holds control off for 2 s.
	/// </summary>
	public virtual IEnumerator Start () {
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0 , 360);
		transform.eulerAngles =	InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.SetActive(false);
		dasheffectobj.SetActive(false);
		randomattack = UnityEngine.Random.Range(0 , 4);
		pointtomove = new Vector3(
			UnityEngine.Random.Range(Player.position.x - 15 , Player.position.x + 15),
		    Player.position.y,
		    UnityEngine.Random.Range(Player.position.z - 15 , Player.position.z + 15)
		);
		
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		
		yield return	new	WaitForSeconds(2)	;
		
		
		   control = true;
		
	}

	public virtual void FixedUpdate ()
	{
		var alwaysTrue = true;
		// Copies this step's timers, before they are updated, into EnemyAnimator.timers slots 1 to
		// 10, so that array needs at least 11 entries; slots 8 and 9 both get movetoback.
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
		// Without control, every attack timer is zeroed, so an attack that is running stops at
		// once.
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
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		float fallTilt = 0;
		// Pins the enemy to height -1.53 unless it is falling.
		if (!caindo)
		{
			var setPos  = -1.53f;
			var pos = transform.position;
			var newPosY = setPos;
			pos.y = newPosY;
			transform.position = pos;
			
		}
		var newRotY23 = 0;
		// Except while falling, zeroes the raw quaternion z and then x components, not Euler
		// angles, leaving rotation about the up axis only.
		var rotz = transform.rotation;if (!caindo) rotz.z = newRotY23;
		transform.rotation = rotz;
		
		var newRotX23 = 0;
		var rotx = transform.rotation;if (!caindo) rotx.x = newRotX23;
		transform.rotation = rotx;
		
		//INATACKO
		if (caindo)
		{
			control = false;
			// Copies raw quaternion y and z components; only caindoRotation.x is read below.
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			
			
			if (movetoback == 0)
			{
				if (caidoDirection == 0)
					caidoDirection = 1;

				if (caidoDirection == 1)
				{
					var forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					fallTilt = forwardTilt;
					var eulerAngles = transform.eulerAngles;
					eulerAngles.x = fallTilt;
					transform.eulerAngles = eulerAngles;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			
			
			}

			if (movetoback > 0 || destroyed == alwaysTrue)
			{
				if (caidoDirection == 0)
					caidoDirection = 2;
				if (caidoDirection == 2)
				{
					// Forcing movetoback to 1 each step keeps it positive, so the knockback block
					// below keeps pushing the body backward during the fall.
					movetoback = 1;
					var backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					fallTilt = backwardTilt;
					var eulerAngles = transform.eulerAngles;
					eulerAngles.x = fallTilt;
					transform.eulerAngles = eulerAngles;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
	
		}
		// Local ray direction that shadows the target field; the coroutines spawn prefabs at the
		// target GameObject instead.
		var target = targetray.forward;
		
		RaycastHit hit =	new RaycastHit()	;
		
		// MenosVida runs on every step while vida is at or below zero, not once.
		if (vida <= 0)
		{
			MenosVida() ;
			destroyed =	true					;
		}	
		// Destroyed enemies drift backward, and all logic under the following !destroyed check is
		// skipped from now on.
		if (destroyed)
		{   
			
			control = false;
			destroyedObj.SetActive(true);
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}

		// Within 10 units of the wander point, a new one is drawn inside a 50-unit sphere around
		// the world origin, not the player, and its y is set to the player's.
		if (disttopoint < 	10)
		{
			pointtomove = UnityEngine.Random.insideUnitSphere *	50	;//Gets	A	Random	Point
			pointtomove.y = Player.position.y																		;
		}
		
		//PONTOKA		
		
		if (!destroyed)
		{
			// dist is not updated during a stun, so it keeps its last value.
			if (Player != null && recomporresisttimer == 0 && destroyed == false)
			dist = Vector3.Distance (myTransform.position,Player.position)	;
			
			// Starts a stun: refills resistencia and grants invulnerability for invunecooldown
			// seconds.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer	=	resistenciacooldown					;
				resistencia	=	resistenciavalue							;
				
				invuneravel	=	invunecooldown								;
			}
			
			// The timer is allowed to go below zero so that the next check can end the stun in
			// this same step.
			if (recomporresisttimer > 0)
			{
				recomporresisttimer	-=	Time.deltaTime					;
				control = false;
			}
			// A negative timer marks the end of the stun. The enemy turns to a random yaw and
			// escapes toward a point 50 units ahead along the new forward.
			if (recomporresisttimer	<	0)
			{
				
				var newRotRand = UnityEngine.Random.Range(0 , 360);
				var eulerAngles = transform.eulerAngles;
				var newRootY = newRotRand;
				eulerAngles.y = newRootY;
				transform.eulerAngles = eulerAngles;
				
				scapetimer = scapecooldown;
				recomporresisttimer	=	0							;
				poss = transform.position + transform.forward * 50;
				
				control = true;
			}

			if (invuneravel > 0)
			{
				atacando = false;
				invuneravel	-=	Time.deltaTime					;
			}
			
			if (invuneravel	< 0)		invuneravel		=	0			;
			
			//ATACKO
			if (control)
			{
				if (antecipationaction > 0)			antecipationaction	-=	Time.deltaTime			;
				if (antecipationaction < 0)			antecipationaction	=	0						;
				
				if (inattacktimer > 0)				inattacktimer		-=	Time.deltaTime			;
				if (inattacktimer < 0)				inattacktimer		=	0						;
				
				
				
				// Combo run: moves forward at speed and scans 11 rays of length 1. A ray that hits
				// starts Punchs, which zeroes combotimer before its first yield. With no hit and
				// the player closer than 2, -0.1 hands the finish to the combotimer < 0 branch.
				if (invuneravel	== 0 && combotimer > 0)
				{
					combotimer			-= Time.deltaTime								;
					
					var i = 0;
					if (Player != null) posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					if (i == 0)
					transform.Translate(Vector3.forward * Time.deltaTime * speed);					
					for (int v = 0; v < 11; v++)
					{
						Debug.DrawRay	(targetray.position,target * 1		,Color.yellow)	;
						if (i == 0)
						{
							if (Physics.Raycast(targetray.position , target , out hit , 1 , layermask ))
							{
								StartCoroutine(Punchs());
								i = 1;
								
								
							}
							target = stepAngle * target		;
						}											                                                                            
					
					}
					if (i == 0  && newdist < 2)
					{
						combotimer = -0.1f;
						i = 1;
					}
				}
			
				// Also reached when the combo simply runs out of time, so Punchs always closes a
				// combo.
				if (combotimer < 0)
				{	
					wait = 0;
					StartCoroutine(Punchs())		;
					combotimer		= 0				;				
				}
				if (kiblasttimer > 0)					kiblasttimer -= Time.deltaTime				;
				if (kiblasttimer <	0)
				{
					atacando = false;
					kiblasttimer		= 0				;
				}
				
				
				
				
				// Dash run: same scan as the combo but with dashspeed and rays of length raydist,
				// and it ends in AttackPunch; here the ray turns on every pass.
				if (invuneravel	== 0 && dashtimer > 0)
				{
					
					dasheffectobj.SetActive(true);
					dashtimer				-=	Time.deltaTime						;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					var i = 0;
					
					if (Player != null) posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					
					
					
					for (int v = 0; v < 11; v++)
					{
						Debug.DrawRay	(targetray.position,target * raydist		,Color.green)	;
						if (i == 0)
						{
							if (Physics.Raycast(targetray.position , target , out hit , raydist , layermask ))
							{
								StartCoroutine(AttackPunch());
								i = 1;
							}
						}
						
						target = stepAngle * target		;
						
					}
					if (i == 0  && newdist < 2)
					{
						dashtimer = -0.1f;
						i = 1;
						
					}
				}
				
				if (dashtimer < 0)
				{
					dasheffectobj.SetActive(false);
					wait = 0;
					StartCoroutine(AttackPunch())				    ;
					dashtimer	=	0								;
					
				}
				
				if (especialtimer >	0)						especialtimer -= Time.deltaTime				;
				if (especialtimer <	0)
				{
					atacando = false;
					especialtimer		= 0;
					
				}
				
				if (rodaraocolidirTime > 0)	rodaraocolidirTime -= Time.deltaTime;
				if (rodaraocolidirTime < 0)	rodaraocolidirTime = 0	;
				
				// While Berserker runs, invulnerability is cleared every step and OnTriggerEnter
				// ignores every hit but ImpulseEspecial; Dash and Especial start it.
				if (Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0 )
				{
					Berserker = 0;
				}
				
				// Escape runs only while no other attack timer is active, dashing forward and
				// turning toward poss at a slerp factor of deltaTime.
				if (scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 
				    && jumpbacktimer == 0 && kiblasttimer == 0)
				{
					dasheffectobj.SetActive(true);
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					
					var wantedRot	= Quaternion.LookRotation(poss -	myTransform.position,transform.up * Time.deltaTime)	;
					
					transform.rotation  =	Quaternion.Slerp(myTransform.rotation,wantedRot,Time.deltaTime	)	;
					
					
					scapetimer -= Time.deltaTime;
					
				}
				
				if (scapetimer < 0)									
				{
					dasheffectobj.SetActive(false);
					scapetimer	=	0							;
				}
				
				// Outside the ±25 square on x or z, a jump back is cancelled so the enemy does not
				// back further out.
				if (transform.position.x >	25)	jumpbacktimer = 0;
				if (transform.position.z >	25)	jumpbacktimer = 0;
				if (transform.position.x <	-25)	jumpbacktimer = 0;
				if (transform.position.z <	-25)	jumpbacktimer = 0;

				if (jumpbacktimer > 0)	
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if(jumpbacktimer < 0) jumpbacktimer = 0;
				// Forward speed is 5 times the time left, so the slide slows as it ends; it runs
				// unless both combo and dash timers are active.
				if (slide > 0)	if (combotimer == 0 || dashtimer == 0)
				{
					transform.Translate(Vector3.forward * Time.deltaTime *  slide * 5);
					slide -= Time.deltaTime;
				}
				if (slide < 0)	{slide = 0; atacando = false;}
			}
			// Clears the wait latch once the windup has ended without an attack running.
			if (!atacando)
			{
				if (atacipationactiontime <= 0 && wait > 0)	
				{
					atacipationactiontime = 0;
					wait = 0;				
					
				}
	
				if (atacipationactiontime <= 0) atacipationactiontime	=	0							;
			}
			// Knockback runs even without control; when it ends, the hit flags on EnemyAnimator
			// are cleared.
			if (movetoback > 0)												
			{
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			
			if (movetoback < 0)												
			{
				movetoback = 0;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
			}
	
	
	
			if (control && antecipationaction	==	0)			
			{
				// Close types walk toward the wander point only while farther than distMin.
				if (randomattack == 0 || randomattack == 1)
				if (!atacando && invuneravel ==	0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0 )
				{
					transform.Translate(Vector3.forward * speed * Time.deltaTime);
					
					var wantedRot	= Quaternion.LookRotation(pointtomove - myTransform.position,transform.up * Time.deltaTime)	;
					transform.rotation  =	Quaternion.Slerp(myTransform.rotation,wantedRot,	rot * Time.deltaTime)	;
				}
				
				if (randomattack == 2 || randomattack == 3)
				{
					// rand is reset to 0 on each step, so a new pick among escape, jump back and
					// combo is drawn on every step that passes the guard.
					var rand = 0;
					if (!atacando && invuneravel ==	0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0)
					{
						if (rand == 0)
						{
							var rand2 = UnityEngine.Random.Range(0, 3);
							Debug.Log(rand2);
							if (rand2 == 0) scapetimer = scapecooldown;
							if (rand2 == 1) jumpbacktimer = jumpbackcooldown;
							if (rand2 == 2)
							{
								atacando = true;
								Combo();
							}
							rand++;
							Debug.Log(rand);
						}
					

					}
					// Mid-range types wander only while farther than distMin and not jumping back.
					if (!atacando && invuneravel ==	0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						
						var wantedRot	= Quaternion.LookRotation(pointtomove - myTransform.position,transform.up * Time.deltaTime)	;
						transform.rotation  =	Quaternion.Slerp(myTransform.rotation,wantedRot,	rot * Time.deltaTime)	;
					}
				}
			}
	
			if (control && antecipationaction	==	0)
			{
				if (invuneravel == 0 && scapetimer == 0)
				{				
					// Close types start a windup inside distMin; wait = 1 stops the windup from
					// restarting on later steps. Outside the range, wait and atacando are cleared
					// only while no windup is counting.
					if (atacipationactiontime == 0)
					if (randomattack == 0 || randomattack == 1)
					if (!(dist >= distMin))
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
					}
					else 
					{
						wait = 0;
						atacando = false;
					}
					
					// Mid-range types start their windup only when dist is strictly between 15 and
					// 20.
					if (atacipationactiontime == 0)
					if (randomattack == 2 || randomattack == 3)
					if (!(dist <= 15) && !(dist >= 20))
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
					}
					else 
					{
						wait = 0;
						atacando = false;
					}
				
				
					// The windup counts down after this check, so the attack starts on the step
					// after it crosses zero. With a windup of 0.8, about 0.8 s passes before the
					// attack starts. The attack is skipped if any other attack timer is still set.
					if (atacando && atacipationactiontime < 0)
					{
						if (randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
						Combo();
						if (randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
						StartCoroutine(Kiblast());
						if (randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
						StartCoroutine(Dash());
						if (randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
						StartCoroutine(Especial());
						
						
						atacipationactiontime = 0;
					}
				}
						
				if (atacipationactiontime >	0)					atacipationactiontime -= Time.deltaTime						;

			}
			
			
			
			if (control)															
			{
				// Close types face the player while nearer than distMax; mid-range types while
				// nearer than 20; both also face the player during a windup.
				if (randomattack == 0 || randomattack == 1)
				if (invuneravel ==	0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax) )
				{
					var wantedRot = default(Quaternion);
					if (Player != null)					wantedRot	=	Quaternion.LookRotation(Player.position - myTransform.position,transform.up * Time.deltaTime)		;
					transform.rotation  =	Quaternion.Slerp(myTransform.rotation,wantedRot,rotspeed * Time.deltaTime);
				}
				if (randomattack == 2 || randomattack == 3)
				if (invuneravel ==	0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20) )
				{
					var wantedRot = default(Quaternion);
					if (Player != null)					wantedRot	=	Quaternion.LookRotation(Player.position - myTransform.position,transform.up * Time.deltaTime)		;
					transform.rotation  =	Quaternion.Slerp(myTransform.rotation,wantedRot,rotspeed * Time.deltaTime);
				}

				if (!atacando &&  invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer ==	0 	&& atacipationactiontime > 0)	
				{
					var wantedRott = default(Quaternion);
					if (Player != null)					wantedRott	=	Quaternion.LookRotation(Player.position - myTransform.position,transform.up * Time.deltaTime)		;
					transform.rotation  =	Quaternion.Slerp(myTransform.rotation,wantedRott,rotspeed * Time.deltaTime );
				}
			
			}
					
		}
	}

	/// <summary>
	/// Runs as one coroutine per trigger. hits lets a single hit count and is reset 0.05 s after
	/// the trigger that counted it, so hits inside that window are ignored.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter	 (Collider colliderTrigger)	 
	{
		// Snapshot used at the end to reset hits only if this call counted a hit.
		int hitsAtStart = hits;
		// Counts one kill in PlayerPrefs only on the first DeadZone contact, starts the fall and
		// destroys the object after 1 s.
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			if (caindo == false)
			{
				hits++;
				inimigosmortos++;
				PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
				caindo = true;
				Destroy(gameObject, 1);
			}
		}
		// Sets a random yaw within 50 degrees either side of the rotation that faces from the
		// enemy toward the world origin; the cooldown blocks repeats and also blocks turning
		// toward the player.
		if(rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			
			rodaraocolidirTime = rodaraocolidirCooldown;
			var hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
			
			
		}
		
		if (Berserker == 0 && scapetimer	==	0)															
		{
			// A stun ki blast costs only resistance and gives half the punch knockback; vida is
			// untouched.
			if (hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
				{
				resistencia				--									;
				hits++;
				movetoback = (movetobackcooldown[0] / 2);
				
			}
		}
		if (invuneravel	== 0)
		{
			if (Berserker == 0 && scapetimer	==	0)															
			{
			   	
				// Resistance and knockback are applied after the 1 s wait, and hits stays above
				// zero for about 1.05 s, so other triggers do no damage until then.
				if (hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
				{
					control = false;
					vida					-=	1											;
					hits++;
					
					GetComponent<EnemyAnimator>().hit1 = true;
					yield return	new	WaitForSeconds(1)	;
					control = true;
					resistencia -= 4;
					movetoback = movetobackcooldown[0];
				}
			}
			if (Berserker == 0 && scapetimer	==	0)															
			{
			   	
				if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
				{
					resistencia				--									;
					vida					-=	1											;
					hits++;
					GetComponent<EnemyAnimator>().hit = true;
					movetoback = movetobackcooldown[0];
				}
			}
			
			
			// Ignores Berserker and escape and cancels every running attack, the only hit that can
			// interrupt one.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
			{
					dashtimer = 0;
					combotimer = 0;
					especialtimer = 0;
					kiblasttimer = 0;
					scapetimer = 0;
					dasheffectobj.SetActive(false);
					Berserker = 0;
					atacando = false;
	
				resistencia				-=	4										;
				vida					-=	1									;
				hits++;
				GetComponent<EnemyAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}

		yield return new WaitForSeconds(0.05f);
		if (hits > hitsAtStart) hits = 0;
	}

	/// <summary>
	/// inattacktimer matches the combo time, so windups, wandering and turning to the player wait
	/// until it ends.
	/// </summary>
	public virtual void Combo()
	{
		combotimer		=	combocooldown					;
		inattacktimer	=	combotimer						;
		
	}

	/// <summary>
	/// Shows four punch effects in turn, each 0.1 s after the last and lit for 0.1 s, so the whole
	/// sequence lasts 0.8 s plus 0.5 s. punchseffects needs four entries. The spawned comboObj is
	/// parented so it moves with the enemy.
	/// </summary>
	public virtual IEnumerator Punchs (
	)
	{
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim;
		randanim = 0;
		if (control && invuneravel == 0)	
		{
			var combo	= Instantiate(comboObj,target.transform.position,target.transform.rotation);
			combo.transform.parent = transform;	
		}
		int r = 0;
		while (r < 4)
		{
			speedbody.SetActive(false);
			if (r == 0)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].SetActive(true);
			}
			if (r == 1)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].SetActive(true);
			}
			if (r == 2)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].SetActive(true);
			}
			if (r == 3)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].SetActive(true);
			}

			yield return new WaitForSeconds(0.1f);
			punchseffects[r].SetActive(false);
			Debug.Log(randanim);
			r++;
		}
			speedbody.SetActive(true);
		// Picking the next attack type here is how the enemy moves on to a new attack after a
		// combo.
		randomattack = UnityEngine.Random.Range(0 , 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}

	/// <summary>
	/// kiblasttimer counts down in FixedUpdate alongside the wait; when it reaches zero,
	/// FixedUpdate clears atacando, and the projectile is spawned at about the same time.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		kiblasttimer		=	kiblastcooldown					;
		inattacktimer		=	kiblastcooldown					;

		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel	==	0)	Instantiate(kiblastObj,target.transform.position,target.transform.rotation);
		randomattack = UnityEngine.Random.Range(0 ,4);
		wait = 0;
	}

	/// <summary>
	/// Spawns especialObj after 1 s, then waits out the rest of especialcooldown before clearing
	/// the animator flag.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer		=	especialcooldown					;
		inattacktimer		=	especialcooldown					;
		
		yield return new WaitForSeconds(1);
		if (control && invuneravel	==	0)	Instantiate(especialObj,target.transform.position,target.transform.rotation);
		yield return new WaitForSeconds(especialcooldown- 1);
		randomattack = UnityEngine.Random.Range(0 ,4);
		GetComponent<EnemyAnimator>().especial = false;

		wait = 0;

	}
	/// <summary>
	/// Only sets the timers after a 1 s windup; FixedUpdate performs the run itself.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds(1);

		Berserker = Berserkercooldown;
		dashtimer			=	dashcooldown 						;
		inattacktimer		=	dashcooldown						;
	}	
	
	/// <summary>
	/// Zeroing dashtimer first stops the dash run in FixedUpdate. The animator flag is held for 0.5
	/// s, then the attack state is cleared and a new attack type is picked.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if (control && invuneravel == 0) Instantiate(dashObj,target.transform.position,target.transform.rotation);
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		
		wait = 0;
		dasheffectobj.SetActive(false);
		
		randomattack = UnityEngine.Random.Range(0, 4);


	}

	/// <summary>
	/// Empty hook that runs on every step while vida is at or below zero.
	/// </summary>
	public virtual void MenosVida()
	{
	    
	}
}
