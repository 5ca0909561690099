/*
 * Drives one enemy fighter, mainly from FixedUpdate. Each physics step it copies its action timers
 * into a sibling EnemyAnimator. It keeps the body at a fixed height and upright, then handles
 * falling, death and stagger recovery. It counts down one timer per action and moves and turns the
 * body from whichever timers are running. randomattack (0–3) picks the plan: 0 and 1 close in for
 * a combo or ki blast, while 2 and 3 attack from 15–20 units with a dash or special, and dodge
 * when too close. Coroutines start attacks by setting those timers and re-roll randomattack when
 * they finish, while trigger contacts apply damage and knockback.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class GokuEnemyAnimatorNew1 : MonoBehaviour
{
	
	
	/// <summary>
	/// Master switch: movement, turning and attack timers only advance while true. Start holds it
	/// false for 2 s, and stagger, falling, death and ImpulsePunch clear it.
	/// </summary>
	public bool control;
	public bool atacando;
	
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Seconds of invulnerability left. While above zero, attacks, walking and turning are
	/// suppressed and trigger damage is ignored.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Counts down per hit taken. Once below zero, FixedUpdate triggers a stagger and refills it
	/// from resistenciavalue.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Stagger countdown. While positive, control is forced off and dist is not refreshed.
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
	/// While positive, it blocks walking and player-facing. Combo, Kiblast, Especial and Dash set
	/// it to their action's length.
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
	/// Index 0 is used for normal knockback (halved for KiBlastStun) and index 1 for
	/// ImpulseEspecial, so at least two entries are needed.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	
	public float atacipationactiontime;
	/// <summary>
	/// Indexed by randomattack, so it needs four entries; each is the wind-up delay before that
	/// attack fires.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Latch for the attack decision: 1 once the wind-up is scheduled, so later frames in range
	/// don't restart it.
	/// </summary>
	public int wait;
	public float waitreturn;
	
	/// <summary>
	/// While positive, all walking and attack decisions are paused; each attack coroutine sets it
	/// at its start.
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
	/// While positive, invuneravel is held at 0 and KiBlastStun, ImpulsePunch and ImpulseKiblast
	/// are ignored.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	
	public bool destroyed;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	
	
	/// <summary>
	/// Integer Random.Range excludes the upper bound, so this is always 0, 1, 2 or 3.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	public Quaternion stepAngle;
	
	public Vector3 InitialRotaion;
	
	/// <summary>
	/// Target the escape run steers toward: 50 units ahead on the random heading chosen after a
	/// stagger.
	/// </summary>
	public Vector3 poss;
	/// <summary>
	/// Roaming destination. It is replaced once the body comes within 10 units of it.
	/// </summary>
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	
	public Vector3 posplayer;
	public float newdist;
	public GameObject[] punchseffects;
	
	public GameObject speedbody;
	public int inimigosmortos;
	/// <summary>
	/// Per-contact latch set by OnTriggerEnter so one contact applies at most one hit type.
	/// </summary>
	public int hits;
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 means not chosen yet, 1 falls forward, 2 falls backward; once set, the other fall branch
	/// stays off.
	/// </summary>
	public int caidoDirection;
	/// <summary>
	/// Rotating a direction by this 5° yaw step ten times fans the 11 attack probe rays over 50°.
	/// </summary>
	public GokuEnemyAnimatorNew1()
	{
		stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	}
	/// <summary>
	/// Randomizes the starting yaw and picks an initial roam point in a 30×30 square around the
	/// player at the player's height. It rolls the first plan and then waits 2 s before enabling
	/// control.
	/// </summary>
	public virtual IEnumerator Start()
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0,360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
		pointtomove = new Vector3( UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y ,  UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		
		
		yield return new WaitForSeconds(2);
		control = true;
		
	}
	
	public virtual void FixedUpdate()
	{
		bool owe = true;
		// Indices 1 to 10 are written each step, so EnemyAnimator.timers needs at least 11
		// entries; 8 and 9 both carry movetoback.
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
		// Clearing the action timers here stops any attack in progress from continuing while
		// stunned, falling or starting up.
		if(control == false)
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
		
		float fim;
		if (!caindo){
		
		// Outside a fall the body is pinned at height -1.53, so knockback and dashes stay on the
		// ground plane.
		fim = -1.53f;
		var pos = transform.position;
		pos.y = fim;
		transform.position = pos;
		
		}
		
		int fim1 = 0;
		Quaternion poss0 = transform.rotation;
		// This zeroes the raw quaternion x and z components, not Euler angles, leaving only the y
		// and w parts, a rotation about the vertical axis.
		if (!caindo) poss0.z = fim1;
		transform.rotation = poss0;
		
		int fim0 = 0;
		Quaternion poss00 = transform.rotation;
		if (!caindo) poss00.x = fim0;
		transform.rotation = poss00;
		
		if (caindo){
		control = false;
		caindoRotation.y = transform.rotation.y;
		caindoRotation.z = transform.rotation.z;
				
		
			// Without knockback the fall tips forward. The Lerp closes speed/2·dt of the gap each
			// step, e.g. speed 10 at dt 0.02 closes 10%.
			if(movetoback == 0)
			{
				if(caidoDirection == 0)
				caidoDirection = 1;
					
				if(caidoDirection == 1)
				{
					float forwardTilt  =  Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed /2);
					Vector3 fallAngles = transform.eulerAngles;
					fallAngles.x = forwardTilt;
					transform.eulerAngles = fallAngles;
					transform.Translate(Vector3.forward*Time.deltaTime*speed);
				}
			}
			// Knockback or death tips it backward instead. Resetting movetoback to 1 each step
			// keeps this branch selected for the whole fall.
			if(movetoback >0 || destroyed == owe)
			{
				if(caidoDirection == 0)
				caidoDirection = 2;
			
				if(caidoDirection == 2)
				{
				movetoback = 1;
				float backwardTilt  =  Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed /2);
				Vector3 fallAngles = transform.eulerAngles;
				fallAngles.x = backwardTilt;
				transform.eulerAngles = fallAngles;
				transform.Translate(Vector3.back*Time.deltaTime*speed);
				}
			}
		}
		
		
		Vector3 fwd = targetray.forward;
		RaycastHit hit = new RaycastHit();
		//health
		if(vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		// A destroyed body shows destroyedObj and keeps sliding backward at movetobackforce each
		// step.
		if(destroyed == true)
		{
			
			control = false;
			dist = 0;
			
			destroyedObj.active = true;
			
			transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);
		}
		
		
		if(disttopoint < 10)
		{
			// The new roam point lies within 50 units of the world origin, not of the player, with
			// y set to the player's height.
			pointtomove = ( UnityEngine.Random.insideUnitSphere * 50);
			pointtomove.y = Player.position.y;
		}
		if(destroyed == false)
		{
			if (Player != null && recomporresisttimer == 0 && destroyed == false)
				dist = Vector3.Distance (myTransform.position, Player.position);
			// Stagger: e.g. resistenciavalue 10 and three ImpulsePunch hits at -4 each go
			// 10→6→2→-2. That starts recovery, refills resistance and grants invulnerability.
			if(resistencia < 0)
			{
				
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			
			if(recomporresisttimer > 0)
			{
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}if(recomporresisttimer < 0)
			{
				int ined = UnityEngine.Random.Range(0, 360);
				Vector3 inedd = transform.eulerAngles;
				inedd.y = ined;
				transform.eulerAngles = inedd;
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
			if(invuneravel < 0)
				invuneravel = 0;
			
			
			if(control == true)
			{
				
				
				
				//timers
				if(antecipationaction > 0)
					antecipationaction -= Time.deltaTime;
				if(antecipationaction <0 )
					antecipationaction = 0;
				
				if(inattacktimer >0)
					inattacktimer -= Time.deltaTime;
				if(inattacktimer <0)
					inattacktimer = 0;
				
				
				//attacks
				if(invuneravel == 0 && combotimer >0)
				{
					combotimer -= Time.deltaTime;
					
					
					
					
					int fligth=default(int);
					if (Player != null)
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					
					if(fligth == 0)
						transform.Translate(Vector3.forward*Time.deltaTime*speed);
					
					
					for (int i = 0; i<11; i++)
					{
						Debug.DrawRay(targetray.position, fwd * 1, Color.yellow);
						if(fligth == 0)
						{
							if(Physics.Raycast (targetray.position, fwd, out hit, 1, layermask)) 
							{
								
								// Punchs clears combotimer before its first yield, and
								// StartCoroutine runs it up to there at once, so the expiry branch
								// below doesn't fire a second Punchs this step.
								StartCoroutine(Punchs());
								fligth = 1;
							}
							fwd = (stepAngle * fwd);
						}
					}
					// With no ray hit but the player under 2 units away, -0.1 forces the expiry
					// branch below to start Punchs on this same step.
					if(fligth == 0 && newdist < 2)
					{
						combotimer = -0.1f;
						fligth = 1;
					}
				}
				
				// The combo also ends in Punchs when its timer simply runs out.
				if(combotimer < 0)
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}	
				
				////////////
				//KiBlast///
				///////////
				if(kiblasttimer >0)
				{
					kiblasttimer -= Time.deltaTime;
				}
				
				if(kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer =0;
				}
				
				
				
				
				////////////
				//Dash///
				///////////
				if(invuneravel == 0 && dashtimer > 0)
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward*Time.deltaTime*dashspeed);
					
					int fligth=default(int);
					if (Player != null)
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					
					for (int i = 0; i<11; i++)
					{
						Debug.DrawRay(targetray.position, fwd * raydist, Color.green);
						if(fligth == 0 && Physics.Raycast (targetray.position, fwd, out hit, raydist, layermask)) 
						{
							StartCoroutine(AttackPunch());
							fligth = 1;
						}
						fwd = (stepAngle * fwd);
					}
					if(fligth == 0 && newdist < 2)
					{
						dashtimer = -0.1f;
						fligth = 1;
					}
				}
				
				// A dash that expires without contact still ends in AttackPunch.
				if(dashtimer < 0)
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer =0;
				}
				
				////////////
				//Especial///
				///////////
				
				if(especialtimer > 0)
				{
					especialtimer -= Time.deltaTime;
				}
				
				if(especialtimer < 0)
				{
					atacando = false;
					especialtimer =0;
				}
				if(rodaraocolidirTime >0)
					rodaraocolidirTime -= Time.deltaTime;
				if(rodaraocolidirTime <0)
					rodaraocolidirTime = 0;
				
				
				if(Berserker >0)
				{
					invuneravel =0;
					Berserker -= Time.deltaTime;
				}
				if(Berserker <0)
					Berserker = 0;
				
				// An escape run proceeds only while no other action timer is active. It dashes
				// forward and slerps toward poss at rate dt.
				if(scapetimer >0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
				{
					
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward*Time.deltaTime*dashspeed);
					
					Quaternion target012 = Quaternion.LookRotation(poss - myTransform.position,transform.up*Time.deltaTime);
					
					transform.rotation = Quaternion.Slerp(myTransform.rotation, target012,Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				
				if(scapetimer <0)
				{
					dasheffectobj.active = false;
					scapetimer =0;
				}
				
				// These empty then-branches leave jumpbacktimer untouched inside the square x and
				// z in [-25, 25]. Outside it the jump back is cancelled.
				if(transform.position.x <= 25);
				else
					jumpbacktimer = 0;
				
				if(transform.position.z <= 25);
				else
					jumpbacktimer = 0;
				
				if(transform.position.x >= -25);
				else
					jumpbacktimer = 0;
				
				if(transform.position.z >= -25)
					;
				else
					jumpbacktimer = 0;
				
				if(jumpbacktimer >0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime*speed);
				}
				
				if(jumpbacktimer <0)
					jumpbacktimer = 0;
				// Runs when either combotimer or dashtimer is zero. Speed is slide·5 per second,
				// e.g. slide 0.4 gives 2 units/s, easing to 0.
				if(slide > 0)
					if(combotimer == 0 || dashtimer == 0)
				{
					transform.Translate(Vector3.forward * Time.deltaTime*slide*(5));
					slide -= Time.deltaTime;
				}
				if(slide < 0)
				{
					slide = 0;
					atacando = false;
				}
				
			}
			
			
			
			
			if(!atacando)
			{
				if(atacipationactiontime <= 0 && wait >0)
				{
					atacipationactiontime = 0;
					wait = 0;
					
				}
				if(atacipationactiontime <= 0)
					atacipationactiontime = 0;	
			}
			
			
			// Knockback pushes backward until the countdown ends, then clears EnemyAnimator's
			// three hit flags.
			if(movetoback > 0)
			{
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);
			}
			
			if(movetoback < 0)
			{
				movetoback = 0;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
			}
			
			//andar
			if(control == true && antecipationaction == 0)
			{
				
				
				// Close-range plans roam toward pointtomove while farther than distMin from the
				// player.
				if(randomattack == 0 || randomattack == 1)
					if(!atacando)
						if(invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
				{
					transform.Translate(Vector3.forward*speed*Time.deltaTime);
					
					Quaternion target = Quaternion.LookRotation(pointtomove - myTransform.position,transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, target, rot * Time.deltaTime);
				}
				// For ranged plans, being inside distMin rolls one of three responses: escape run,
				// jump back, or an immediate Combo.
				if(randomattack == 2 || randomattack == 3)
				{
					if(!atacando)
						if(invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0)
					{
						
						int roulete = default(int);
						
						
						if(roulete == 0)
						{
							int idRandomSubString = UnityEngine.Random.Range(0, 3);
							Debug.Log (idRandomSubString);
							if(idRandomSubString == 0)
								scapetimer = scapecooldown;
							
							if(idRandomSubString == 1)
								jumpbacktimer = jumpbackcooldown;
							
							
							
							if(idRandomSubString == 2)
							{
								atacando = true;
								
								
								Combo();
								
							}
							
							roulete ++;
							
							Debug.Log (roulete);
						}
					}
					
					
					if(!atacando)
						if(invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward*speed*Time.deltaTime);
						
						Quaternion target = Quaternion.LookRotation(pointtomove - myTransform.position,transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, target, rot * Time.deltaTime);
					}
				}
				
				
			}	
			
			
			
			
			if(control == true && antecipationaction == 0)
			{
				
				
			{
					if(invuneravel == 0 && scapetimer == 0)
				{
						// The else below pairs only with the distance test. It resets the latch
						// only when a close-range plan is idle and the player is out of range.
						if(atacipationactiontime == 0)
							if(randomattack == 0 || randomattack == 1)
								if(dist < distMin)
						{
							Debug.Log ("area1");
							if(inattacktimer == 0)
							{
								if(wait == 0)
								{
									
									// e.g. cooldown[0] = 0.8: after about 0.8 s of countdown the
									// value goes negative and the block below fires Combo.
									atacipationactiontime = atacipationactioncooldown[randomattack];
									atacando = true;
									
									Debug.Log ("area2");
								}
								wait = 1;
								Debug.Log ("area3");
							}
							
							
						}
						else
						{
							wait = 0;
							atacando = false;
							
						}
					{
						if(atacipationactiontime == 0)
							if(randomattack == 2 || randomattack == 3)
								if(dist > 15 && dist < 20)
						{
							Debug.Log ("area1");
							if(inattacktimer == 0)
							{
								if(wait == 0)
								{
									
									atacipationactiontime = atacipationactioncooldown[randomattack];
									atacando = true;
									
									Debug.Log ("area2");
								}
								wait = 1;
								Debug.Log ("area3");
							}
							
							
						}
						else
						{
							wait = 0;
							atacando = false;
							
						}
					}
					
					
						// The attack fires only when no other action timer is running. Zeroing the
						// wind-up afterwards prevents a repeat next step.
						if(atacando == true && atacipationactiontime < 0)
					{
						if(randomattack == 0)
							if(kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
							Combo();
						if(randomattack == 1)
							if(combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
							StartCoroutine(Kiblast());
						if(randomattack == 2)
							if(combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
							StartCoroutine(Dash());
						if(randomattack == 3)
							if(combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
							StartCoroutine(Especial());
						
						
						atacipationactiontime = 0;
						
					}
				}
				if(atacipationactiontime >0)
					atacipationactiontime -= Time.deltaTime; 
			}
			}
			//atacando
			
			
			if(control == true)
			{
				
				// Plans 0 and 1 track the player within distMax and plans 2 and 3 within 20.
				// During a wind-up it also turns toward the player when not attacking.
				if(randomattack == 0 || randomattack == 1)
					if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
				{
					Quaternion target1 = default(Quaternion);
					if (Player != null)
						target1 = Quaternion.LookRotation(Player.position - myTransform.position,transform.up*Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, target1,rotspeed * Time.deltaTime);
				}
				
				
				if(randomattack == 2 || randomattack == 3)
					if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
				{
					Quaternion target1 = default(Quaternion);
					if (Player != null)
						target1 = Quaternion.LookRotation(Player.position - myTransform.position,transform.up*Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, target1,rotspeed * Time.deltaTime);
				}
				if(!atacando)
					if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0)
				{
					Quaternion target1 = default(Quaternion);
					if (Player != null)
						target1 = Quaternion.LookRotation(Player.position - myTransform.position,transform.up*Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, target1,rotspeed * Time.deltaTime);
				}
				
			}
		}
	}
	/// <summary>
	/// OnTriggerEnter runs as a coroutine. hits acts as a latch so one contact applies at most one
	/// hit type; the call that set it resets it 0.05 s after its last wait.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hitsAtEntry = hits;
		// caindo stops a second count if several dead zone triggers are entered at once. The
		// object is removed 1 s later, leaving time for the fall.
		if(colliderTrigger.gameObject.tag == "DeadZone" && !caindo)
		{
			hits++;
			inimigosmortos += 1;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			caindo = true;
			Destroy(this.gameObject,1);
		}
		
		// Touching Fire turns the body within ±50° of the direction toward the world origin.
		// rodaraocolidirTime then blocks repeats until it runs out.
		if(rodaraocolidirTime == 0)
			if(colliderTrigger.tag == "Fire")
			{
				
				rodaraocolidirTime = rodaraocolidirCooldown;
				Quaternion hitrot = Quaternion.LookRotation(-transform.position,colliderTrigger.transform.position);
				transform.rotation = Quaternion.Euler(transform.rotation.x,UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50),transform.rotation.z);
			}
		
		
		if(Berserker == 0)
			if(scapetimer == 0)
				if(hits == 0)
					
					if(colliderTrigger.gameObject.name == "KiBlastStun")
			{
				resistencia--;
				hits ++;
				// A stun costs one resistance and half the normal knockback.
				movetoback = movetobackcooldown[0]/2;
			}
			
			
			
			if(invuneravel == 0)
			{
				if(Berserker == 0)
					if(scapetimer == 0)
						if(hits == 0)
							if(colliderTrigger.gameObject.name == "ImpulsePunch")
				{
					// This branch waits 1 s inside the coroutine, so the latch reset at the end
					// comes about 1.05 s after contact and the -4 resistance lands late.
					control = false;
					
					vida--;
					hits ++;
					GetComponent<EnemyAnimator>().hit1 = true;
					
					yield return new WaitForSeconds(1f); 
					control = true;resistencia = resistencia - 4;
					movetoback = movetobackcooldown[0];
					
					
				}
				
				
				if(Berserker == 0)
					if(scapetimer == 0)
						if(hits == 0)
							if(colliderTrigger.gameObject.name == "ImpulseKiblast")
				{
					resistencia --;
					vida--;
					hits++;
					GetComponent<EnemyAnimator>().hit = true;
					movetoback = movetobackcooldown[0];
				}
				
				// ImpulseEspecial ignores Berserker and scapetimer. It cancels every action and
				// Berserker and uses the stronger knockback from index 1.
				if(hits == 0)
					if(colliderTrigger.gameObject.name == "ImpulseEspecial")
				{
					dashtimer = 0;
					combotimer = 0;
					especialtimer = 0;
					kiblasttimer = 0;
					scapetimer = 0;
					dasheffectobj.active = false;
					Berserker = 0;
					atacando = false;
					
					
					
					resistencia = resistencia - 4;
					vida--;
					hits++;
					
					GetComponent<EnemyAnimator>().hitImpact = true;
					movetoback = movetobackcooldown[1];
				}
			}
		
		yield return new WaitForSeconds(0.05f); 
		if (hits > hitsAtEntry) hits = 0;
	}
	/// <summary>
	/// inattacktimer matches the combo length, so walking and player-facing pause until the combo
	/// timer expires.
	/// </summary>
	public virtual void Combo()
	{
		
		combotimer = combocooldown;
		inattacktimer = combotimer;
		
	}
	
	/// <summary>
	/// Spawns comboObj as a child at target only when controllable and not invulnerable. It then
	/// flashes four punch effects, about 0.2 s each, so punchseffects needs four entries.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim=default(int);
		
		if (control && invuneravel == 0){
			GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = this.transform;
		}
		int r = 0; 
		while(r < 4)
		
		{
			speedbody.active = false;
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
			
			Debug.Log (randanim);
			r++;
		}
		speedbody.active = true;
		
		// The plan is re-rolled before the 0.5 s pause, but atacando and wait clear only after it.
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f); 
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}
	
	/// <summary>
	/// Waits the full kiblastcooldown before spawning. By then kiblasttimer has run out in
	/// FixedUpdate and atacando is already false.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblasttimer;
		
		
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0)
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}
	
	/// <summary>
	/// Berserker covers the wind-up. The projectile spawns after 1 s, and the flag and plan reset
	/// when especialcooldown seconds have passed in total.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		Berserker = Berserkercooldown;
		
		
		especialtimer = especialcooldown;
		inattacktimer = especialtimer;
		
		yield return new WaitForSeconds(1);
		if (control && invuneravel == 0)
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
		
		yield return new WaitForSeconds(especialcooldown - 1);
		randomattack = UnityEngine.Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}
	
	/// <summary>
	/// A 1 s wind-up, after which setting dashtimer hands the charge to the dash step in
	/// FixedUpdate.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		
		yield return new WaitForSeconds(1);
		
		Berserker = Berserkercooldown;
		
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	/// <summary>
	/// Zeroing dashtimer first stops the dash branch. The powerPunch animation flag stays on for
	/// 0.5 s before the attack state is cleared.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		
		dashtimer = 0;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if(control && invuneravel == 0)
			Instantiate(dashObj, target.transform.position, target.transform.rotation);
		
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		
		dasheffectobj.active = false;
		
		randomattack = UnityEngine.Random.Range(0, 4);
		
	}
	
	
	
	/// <summary>
	/// Empty virtual hook that FixedUpdate calls while vida is at or below zero.
	/// </summary>
	public virtual void  MenosVida()
	{
	}
	
	public virtual void  Main()
	{
	}
}
