/*
 * Drives one melee enemy's AI through a set of countdown timers that FixedUpdate advances each
 * physics step. Each timer is zero when idle and counts down while positive; a negative value is a
 * one-step signal that is acted on and then reset to zero. Start finds the object tagged Player
 * and gives control after two seconds. From then on FixedUpdate copies its timers into the
 * EnemyAnimator component, handles falling, death, knockback and recovery, and, while control is
 * true, moves the enemy and picks attacks by randomattack and distance. The attack coroutines and
 * OnTriggerEnter only set timers and flags, which FixedUpdate then reads.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UubEnemyAnimatorNew :	MonoBehaviour {

	/// <summary>
	/// When false, the timer countdowns, movement and attack choice in FixedUpdate are skipped.
	/// Start holds it false for two seconds; falling, death and resistance recovery also clear it.
	/// </summary>
	public bool control;

	/// <summary>
	/// True from the start of an attack's wind-up until the attack ends. While true, the enemy
	/// neither walks nor picks a random leg skill.
	/// </summary>
	public bool atacando;

	/// <summary>
	/// Hit points. ImpulsePunch, ImpulseKiblast and ImpulseEspecial each remove one; at zero or
	/// below the enemy is marked destroyed.
	/// </summary>
	public int vida;

	public Transform Player; 								//objeto do player				

	public Transform myTransform; 							//os pontos de referencia e movimento do inimigo e do player 

	public Animator anim;

	/// <summary>
	/// Seconds of invulnerability after resistance breaks. While positive, the combo and dash
	/// sweeps, the Impulse hits and the attack choice are skipped. Berserker forces it back to zero
	/// each step.
	/// </summary>
	public float invuneravel;

	public float invunecooldown;

	/// <summary>
	/// Stagger points. For example, with resistenciavalue 5, two ImpulsePunch hits take it 5→1→-3,
	/// and going below zero starts recovery and refills it.
	/// </summary>
	public int resistencia;

	public int resistenciavalue;

	/// <summary>
	/// Recovery countdown after a stagger. While it is nonzero, dist is not refreshed and control
	/// stays off.
	/// </summary>
	public float recomporresisttimer;

	public float resistenciacooldown;

	public float speed ; 									// velocidade em que o inimigo anda 						

	public float rotspeed;
	public float dashspeed;

	public GameObject target;

	public Transform targetray;

	public float raydist;

	/// <summary>
	/// Set to the length of the current attack. Until it reaches zero no new wind-up starts and the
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

	/// <summary>
	/// Knockback seconds. While positive, the enemy slides backward at movetobackforce. Index 0 of
	/// movetobackcooldown is used for punches and kiblasts, index 1 for especial.
	/// </summary>
	public float movetoback;
	public float[] movetobackcooldown;
	public float movetobackforce;

	/// <summary>
	/// Cooldown after touching a Fire trigger. While positive, another Fire contact cannot turn the
	/// enemy, and the enemy does not turn toward the player.
	/// </summary>
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;

	/// <summary>
	/// Wind-up before an attack. It is loaded from atacipationactioncooldown[randomattack], so that
	/// array needs four entries, and when it drops below zero while atacando is true the chosen
	/// attack fires.
	/// </summary>
	public float atacipationactiontime;
	public float[] atacipationactioncooldown;

	/// <summary>
	/// Becomes 1 once a wind-up has started, so the wind-up is not restarted every step while the
	/// enemy stays in range.
	/// </summary>
	public int wait;
	public float waitreturn;

	/// <summary>
	/// Pause after an attack begins. While positive, no walking, leg skill or new wind-up happens.
	/// </summary>
	public float antecipationaction;
	public float antecipationactioncooldown;


	public float scapetimer;
	public float scapecooldown;				

	public float jumpbacktimer;
	public float jumpbackcooldown;

	/// <summary>
	/// While positive, pushes the enemy forward at slide × 5 units per second.
	/// </summary>
	public float slide;
	public float slidecooldown;

	/// <summary>
	/// Berserk seconds. Incoming hits other than ImpulseEspecial are ignored, and invulnerability
	/// is cancelled every step.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;

	public bool destroyed;
	public GameObject destroyedObj;

	public float dist; 										// a distancia calculada													

	public float distMax; 									// define a distancia máxima  ate aonde o inimigo avança, quando é uma distançia maior que esta, o inimigo para de seguir

	public float distMin; 									// define a distancia minima ate aonde o inimigo avança, quando é uma distançia menorr que esta o inimigo passa a girar em volta do player

	/// <summary>
	/// Behaviour selector from 0 to 3. 0 is combo and 1 is kiblast, both used inside distMin; 2 is
	/// dash and 3 is especial, both started at 15 to 20 units. Each finished attack rolls it again.
	/// </summary>
	public int randomattack;

	public LayerMask layermask;

	/// <summary>
	/// Each sweep turns the ray 5 degrees per cast for 11 casts, covering a 50 degree fan that
	/// starts at targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

	public Vector3 InitialRotaion;

	public Vector3 poss;

	/// <summary>
	/// Wander target the enemy walks toward. It is replaced once the enemy comes within 10 units of
	/// it.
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
	/// Keeps the rock impact to one per knockback; it is cleared when the knockback ends.
	/// </summary>
	public int callrockcrush;

	/// <summary>
	/// Set by a DeadZone trigger. From then on the enemy is off the ground plane and tips over
	/// until it is destroyed.
	/// </summary>
	public bool caindo;

	public Vector3 caindoRotation;

	/// <summary>
	/// Fall direction, picked on the first falling step: 1 tips forward and 2 tips backward. While
	/// it is 0 no direction has been picked yet.
	/// </summary>
	public int caidoDirection;

	/// <summary>
	/// Unity runs Start as a coroutine. FindGameObjectWithTag returns null when no object has the
	/// Player tag, and reading .transform then throws.
	/// </summary>
	public virtual IEnumerator Start ()
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;

		InitialRotaion  = transform.eulerAngles; 				//zera a rotação inicial dos inimigos
		InitialRotaion.y = Random.Range(0,360);
		
		transform.eulerAngles = InitialRotaion;



		resistencia = resistenciavalue;

		destroyedObj.active = false;

		dasheffectobj.active = false;

		// Range(0,4) on ints excludes 4, so the result is 0 to 3.
		randomattack = Random.Range(0,4);

		// Random point in a 30 × 30 square centred on the player, at the player's height.
		pointtomove = new Vector3(Random.Range(Player.position.x - 15,Player.position.x + 15),Player.position.y,Random.Range(Player.position.z -15, Player.position.z + 15));


		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

		control = false;

		yield return new WaitForSeconds(2);

		control = true;

	}


	public virtual void FixedUpdate ()
	{
		// Mirrors the timers into EnemyAnimator.timers, so that array needs at least 11 entries.
		// Index 8 and index 9 both receive movetoback.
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
		

		// Read again every step, so kills recorded by other enemies through PlayerPrefs are picked
		// up.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

		// Clearing the attack timers while control is off stops a half-done attack from resuming
		// when control returns.
		if(!control)
		{
			dashtimer =0;
			combotimer =0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}
		
		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);


		if(!caindo)
		{
		// Pins the height to a fixed y unless the enemy is falling, so dashes and knockback stay
		// on the ground plane.
		transform.position = new Vector3(transform.position.x,-1.53f,transform.position.z);
		}

		// Except while falling, zeroing the quaternion's x and z leaves only a turn about the up
		// axis, which keeps the enemy upright.
		Quaternion flatRotation = transform.rotation;
		if(!caindo) flatRotation.z = 0;
		transform.rotation = flatRotation;
		
		flatRotation = transform.rotation;
		if(!caindo) flatRotation.x = 0;
		transform.rotation = flatRotation;


		if(caindo)
		{
			control = false;

			// Only caindoRotation.x is used below, as the pitch the enemy tips toward; y and z
			// receive quaternion components.
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;

			// With no knockback running, the enemy tips forward and slides forward. With knockback
			// running or the enemy destroyed, it tips the other way and slides back.
			if(movetoback == 0)
			{
			if(caidoDirection == 0)
			caidoDirection = 1;

				if(caidoDirection == 1)
				{
				float x = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
				
				transform.eulerAngles = new Vector3(x,transform.eulerAngles.y,transform.eulerAngles.z);
				transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}

			}
			if(movetoback >0 || destroyed == true)
			{
			if(caidoDirection == 0)
			caidoDirection = 2;

				if(caidoDirection == 2)
				{
				// Setting this back to 1 each step keeps movetoback positive, so while the enemy
				// is not destroyed the knockback block below keeps pushing it back as it falls.
				movetoback = 1;
				float x = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
				
				transform.eulerAngles = new Vector3(x,transform.eulerAngles.y,transform.eulerAngles.z);
				transform.Translate(Vector3.back * Time.deltaTime * speed);
				}

			}

		}


		// Starting ray for this step's sweeps. Each cast rotates it by stepAngle, and the dash
		// sweep continues from wherever the combo sweep stopped.
		Vector3 dir = targetray.forward;

		RaycastHit hit = new RaycastHit();
				
		// MenosVida is called on every step while vida stays at zero or below.
		if(vida <= 0)
		{

		MenosVida();

		destroyed = true;
		
		}
		
		// Once destroyed, the whole AI block below is skipped, and the enemy only drifts backward
		// with destroyedObj shown.
		if(destroyed == true)
		{
			
			control = false;
			
			destroyedObj.active = true;
			
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			
			dist = 0;
			
		}
				

		if(disttopoint < 10)
		{
			// The new point lies within 50 units of the world origin, not of the player, with y
			// copied from the player. For example, (30, 9, -12) becomes (30, player y, -12).
			pointtomove = Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}
		
		
		
		if(!destroyed)
		{			
			// dist is frozen at its last value during recovery and is forced to 0 while destroyed.
			if(Player != null && recomporresisttimer == 0 && destroyed == false) dist = Vector3.Distance(myTransform.position, Player.position);
			
			// A stagger starts recovery, refills resistance and grants invuneravel seconds of
			// invulnerability.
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
				
			}
			
			// Recovery ends when its timer passes zero. The enemy turns to a random heading and
			// escapes toward poss, a point 50 units ahead of it along that heading.
			if(recomporresisttimer < 0)
			{
				int randomdirect = Random.Range(0,360);
				
				Vector3 escapeRotation = transform.eulerAngles;
				
				escapeRotation.y = randomdirect;
				
				transform.eulerAngles = escapeRotation;
				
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
			
			
			//timers do tempo de ataque de cada ataque do inimigo
			
			
			if(control == true)
			{
				
				
				// Each countdown subtracts the frame time and then clamps any overshoot below zero
				// back to zero, so the checks for == 0 elsewhere can match.
				if(antecipationaction > 0)
					antecipationaction -= Time.deltaTime;
				
				if(antecipationaction < 0)
					antecipationaction = 0;
				
				
				if(inattacktimer > 0)
					inattacktimer -= Time.deltaTime;
				
				if(inattacktimer < 0)
					inattacktimer = 0;
				
				
				
				
				if(invuneravel == 0)
				{			
					
					// Combo: the enemy walks forward and casts up to 11 one-unit rays. The first
					// hit starts Punchs, which sets combotimer to 0 and ends the combo, and a = 1
					// stops further casts this step.
					if(combotimer > 0)
					{
						combotimer -= Time.deltaTime;
					
						
						
						int a = 0;
						
						if(Player != null) posplayer = Player.position;
						
						//calculo da distancia
						newdist = Vector3.Distance(transform.position, posplayer);
						
						
						if(a == 0)
							transform.Translate( Vector3.forward * Time.deltaTime * speed);
					
						for(int i=0; i<11;i++)
						{
							Debug.DrawRay(targetray.position, dir * 1f, Color.yellow);
							
							if(a == 0)
							{
								
								
								if(Physics.Raycast(targetray.position, dir, out hit, 1f, layermask))
								{
									
									
									StartCoroutine(Punchs());
									
									
									a = 1;
									
								}
								
								
								
								
								dir = stepAngle * dir; 
								
							}
						}
						
						
						// Within 2 units with no ray hit, the -0.1 value makes the block below
						// launch Punchs on this same step.
						if(a == 0 && newdist <2)
						{
							combotimer = -0.1f;
							
							a = 1;
						}
					
					}
					
				}
					
					
				// Also reached when the combo runs out unaided. For example, with combocooldown
				// 1.5 and no contact, combotimer passes below zero after about 1.5 s and Punchs
				// fires.
				if(combotimer < 0)
				{
					wait = 0;
					
					StartCoroutine(Punchs());
					
					combotimer = 0;
					
				}
				
				
				
				
				
				if(kiblasttimer > 0)
					kiblasttimer -= Time.deltaTime;
				
				// The kiblast's end releases atacando, at about the moment Kiblast spawns its
				// projectile.
				if(kiblasttimer < 0)
				{atacando = false;
					kiblasttimer = 0;
				}
				
				if(invuneravel == 0)
				{
					
					// Dash: same sweep as the combo, but at dashspeed with raydist-long rays, and
					// a hit starts AttackPunch instead of Punchs.
					if(dashtimer > 0)
					{
						dasheffectobj.active =true;
						
						dashtimer -= Time.deltaTime;
						
						
						transform.Translate( Vector3.forward * Time.deltaTime * dashspeed);
						
						
						
						
						int a = 0;
						
						if(Player != null) posplayer = Player.position;
						
						//calculo da distancia
						newdist = Vector3.Distance(transform.position, posplayer);
						
						
						for(int i=0; i<11;i++)
						{
							Debug.DrawRay(targetray.position, dir * raydist, Color.green);
							
							
							
							
							if(a == 0)
							{
								
								if(Physics.Raycast(targetray.position, dir, out hit, raydist, layermask))
								{
									
									
									
									StartCoroutine(AttackPunch());
									
									
									a = 1;
									
								}
								
							}
							
							dir = stepAngle * dir; 
							
						}
						
						
						
						
						if(a == 0 && newdist <2)
						{
							dashtimer = -0.1f;
							
							a = 1;
						}
						
					}
					
				}
					
					
				// A dash that times out or closes within 2 units still ends with AttackPunch.
				if(dashtimer < 0)
				{
					dasheffectobj.active = false;
					
					wait = 0;
					
					StartCoroutine(AttackPunch());
					
					dashtimer = 0;
					
				}
				
				
				
				
				
				
				
				
				
				if(especialtimer > 0)
					especialtimer -= Time.deltaTime;
				
				if(especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
					
				}
				
				
				
				
				
				
				if(rodaraocolidirTime > 0)
					rodaraocolidirTime -= Time.deltaTime;
				
				if(rodaraocolidirTime < 0)
					rodaraocolidirTime = 0;
				
				
				
				
				
				// Cancelling invulnerability each step keeps the enemy attacking through a stagger
				// while berserk.
				if(Berserker > 0)
				{
					invuneravel = 0;
					
					Berserker -= Time.deltaTime;
					
				}
				
				
				if(Berserker < 0)
					Berserker =0;
				
				
				//scape!
				
				if(scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0  && jumpbacktimer == 0 && kiblasttimer == 0)
				{
				dasheffectobj.active = true;
					
					transform.Translate( Vector3.forward * Time.deltaTime * dashspeed);
					
					// look at
					Quaternion posplay = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, posplay, Time.deltaTime);
					
					scapetimer -= Time.deltaTime;
					
				}
				
				if(scapetimer < 0)
				{
					dasheffectobj.active = false;
					
					scapetimer = 0;
					
				}
				
				
				
				
				// Leaving the square from -25 to 25 on x or z cancels a jump back, so the enemy
				// does not back further out.
				if(transform.position.x > 25)
				{
					jumpbacktimer = 0;
					
				}
				
				
				if(transform.position.z > 25)
				{
					jumpbacktimer = 0;
					
				}
				
				if(transform.position.x < -25)
				{
					jumpbacktimer = 0;
					
				}
				
				
				if(transform.position.z < -25)
				{
					jumpbacktimer = 0;
					
				}
				
				
				if(jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					
					transform.Translate( -Vector3.forward * Time.deltaTime * speed);
					
				}
				
				if(jumpbacktimer < 0)
				{
					jumpbacktimer = 0;
				}
				
				
				
				
				if(slide > 0)
					if(combotimer == 0 || dashtimer == 0)
				{
					
					transform.Translate( Vector3.forward * Time.deltaTime * slide * 5);
					
					slide -= Time.deltaTime;
					
				}
				
				if(slide < 0)
				{
					slide = 0;
					atacando = false;
				}
				
			}
				
				
				
			// Once an ended wind-up is released, wait returns to 0 so a new wind-up can start.
			if(atacando == false)
			{
				if(atacipationactiontime <= 0 && wait > 0)
				{
					atacipationactiontime =0;
					
					wait = 0;
				}
				
				if(atacipationactiontime <= 0)
					atacipationactiontime = 0;
				
			}
			
			
			
			if(movetoback > 0)
			{
				movetoback -= Time.deltaTime;
				
				transform.Translate( -Vector3.forward * movetobackforce  * Time.deltaTime);
				
				
			}
			
			
			
			
			
			// When knockback finishes, the hit flags on EnemyAnimator are cleared so the hit
			// animations stop.
			if(movetoback < 0)
			{
				movetoback = 0;

				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;

				callrockcrush =0;
				
			}


			// Spawns one rock impact, parented to the enemy, in the last 0.1 s of a knockback that
			// happens while invulnerable.
			if(callrockcrush == 0 && invuneravel > 0)
				if(movetoback > 0 && movetoback < 0.1f)
			{

				callrockcrush ++;
			
			//RockCrush
			GameObject rockcrush = Instantiate(RockCrushHitImpact,transform.position,transform.rotation) as GameObject;
			rockcrush.transform.parent = transform;
			
			}





			if(control == true) 
			{	
				if(antecipationaction == 0)
				{
					
					// Types 0 and 1 walk toward the wander point, not the player, while outside
					// distMin. Turning toward the player happens in the last control block.
					if(randomattack == 0 || randomattack == 1)
						if(atacando == false && invuneravel == 0 && inattacktimer == 0)
					if(dist > distMin && scapetimer == 0 && slide == 0)
					{
						
						transform.Translate( Vector3.forward * speed * Time.deltaTime);
						
						
						Quaternion posplay = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, posplay, rot * Time.deltaTime);
						
					}
					
					
					
					// Types 2 and 3, once inside distMin, pick one leg skill: 0 escapes, 1 jumps
					// back, 2 starts a combo. gooo is local, so it is 0 again on every step.
					if(randomattack == 2 || randomattack == 3)
					{
						
						int gooo =0;
						
						if(atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0)								
							if(dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && gooo == 0)
							{
								int ramdromskillslegs = Random.Range (0,3);

								Debug.Log(ramdromskillslegs);


								if(ramdromskillslegs == 0)
								{
									scapetimer = scapecooldown;
									antecipationaction = 2;
								}

								if(ramdromskillslegs == 1)
								{
									jumpbacktimer = jumpbackcooldown;
									antecipationaction = 2;
								}

								if(ramdromskillslegs == 2)
								{
									antecipationaction = 2;
									atacando = true;
									Combo();
								}


							
							gooo++;
							Debug.Log(gooo);

							}
						
						
						
						
						// Outside distMin, these types wander like types 0 and 1.
						if(atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0)
							if(dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
						{
							
							transform.Translate( Vector3.forward * speed * Time.deltaTime);
							
							
							Quaternion posplay = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp(myTransform.rotation, posplay, rot * Time.deltaTime);
							
						}
						
						
					}
					
				}
			}
			
			
			
			
			
			if(control == true )		
			{
				if(antecipationaction == 0)
				{
					if(invuneravel == 0 && scapetimer ==0 )
					{
						
						// Close attacks start a wind-up once inside distMin. The else pairs with
						// the distance test, so leaving that range clears wait and atacando.
						if(atacipationactiontime == 0)
							if(randomattack == 0 || randomattack == 1)
								if(dist < distMin)
							{	
								
								Debug.Log("area1");
								
								
								if(inattacktimer == 0)
								{
									
									
									if(wait == 0)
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
						wait  = 0;
						
						atacando = false;
						
						}
						
						
						
						
						// Ranged attacks start their wind-up only between 15 and 20 units. Their
						// else also pairs with the distance test.
						if(atacipationactiontime == 0)
							if(randomattack == 2 || randomattack == 3)
								if(dist > 15 && dist < 20)
							{	
									Debug.Log("area1");

									
									if(inattacktimer == 0)
									{
										
										
										if(wait == 0)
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
						wait  = 0;
						
						atacando = false;
						
					}
						
						
						
						
						// The wind-up is decremented below after this check, so it passes below
						// zero only after its full time. For example, atacipationactioncooldown[2]
						// = 0.8 dispatches Dash about 0.8 s after the wind-up began. Each attack
						// fires only if no other action timer is running.
						if(atacando == true && atacipationactiontime < 0 && inattacktimer == 0)
						{
							if(randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0  &&  scapetimer == 0 && combotimer == 0)
								Combo();
							
							
							if(randomattack == 1 && combotimer ==0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0  &&  scapetimer == 0 && kiblasttimer == 0)
								StartCoroutine(Kiblast());
							
							if(randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0  &&  scapetimer == 0 && dashtimer == 0)
								StartCoroutine(Dash());
							
							if(randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
								StartCoroutine(Especial());
							
							
							
							
							// Resetting to 0 lets the distance checks above start the next
							// wind-up.
							atacipationactiontime = 0;
							
							
							
						}
						
					}
					
					
					if(atacipationactiontime > 0)
						atacipationactiontime -= Time.deltaTime;
					
				}
			}
			
			
			
			
			
			if(control == true)
			{
				
				// Close types turn toward the player within distMax, and ranged types within 20
				// units. This happens only when no action, knockback turn or attack lock is
				// running.
				if(randomattack == 0 || randomattack == 1)
					if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0)
				if(dist < distMax)	
				{
					
					//	look at
					Quaternion posplay = default(Quaternion);
					if(Player != null) 	
						posplay = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, posplay, rotspeed * Time.deltaTime);
					
				}
				
				
				
				
				if(randomattack == 2 || randomattack == 3)
					if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0)
				if(dist < 20)	
				{
					
					//	look at
					Quaternion posplay = default(Quaternion);
					if(Player != null) 	
						posplay = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, posplay, rotspeed * Time.deltaTime);
					
				}
				
				
				
				// During a wind-up before atacando is set, the enemy also keeps turning toward the
				// player.
				if(atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0)
					if(atacipationactiontime > 0)
				{
					//	look at
					Quaternion posplay = default(Quaternion);
					if(Player != null) 	
						posplay = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, posplay, rotspeed * Time.deltaTime);
					
				}
			}				
			
		}
		
	}





	

    // os golpes que causam os danos e mandam o knokout no player
	
	public virtual IEnumerator OnTriggerEnter (Collider colliderTrigger)
	{

		// caindo makes the kill count only once. The object is removed one second later while it
		// falls.
		if(colliderTrigger.gameObject.tag == "DeadZone" && !caindo)
		{
			// Any trigger bumps hits, and the hit branches below need hits == 0. A second hit
			// arriving before the 0.05 s reset at the end is ignored.
			hits ++;
			inimigosmortos ++;
			PlayerPrefs.SetInt("InimigosMortos",inimigosmortos);

			caindo = true;
			Destroy(gameObject,1);
	
		}





		// Turns to a random yaw within 50 degrees either side of hitrot's yaw; hitrot looks along
		// -transform.position, from the enemy toward the world origin.
		if(rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{

		rodaraocolidirTime = rodaraocolidirCooldown;

		Quaternion hitrot = Quaternion.LookRotation(-transform.position,colliderTrigger.transform.position);
		
		transform.rotation = Quaternion.Euler(transform.rotation.x,Random.Range(hitrot.eulerAngles.y -50,hitrot.eulerAngles.y+50),transform.rotation.z);

		}



				// KiBlastStun only staggers: one resistance point and half the first knockback
				// time, with no loss of vida. It is ignored while berserk or escaping.
				if(Berserker == 0 && scapetimer == 0 && hits == 0)
				if(colliderTrigger.gameObject.name == "KiBlastStun")
				{
			// kiblaset recebido

			resistencia --;

			hits ++;

			movetoback = movetobackcooldown[0] /2;
			
				}



		
						// None of the Impulse hits land while invulnerable.
						if(invuneravel == 0)
						{



						// ImpulsePunch costs one vida and four resistance points, starts the full
						// knockback and leaves ground smoke parented to the enemy.
						if(Berserker == 0 && scapetimer == 0 && hits == 0)
													if(colliderTrigger.gameObject.name == "ImpulsePunch")
														{
						//punch received

						control = false;

			vida --;
				
			hits++;

			GetComponent<EnemyAnimator>().hit1 = true;

			control = true;
			
			resistencia -= 4;
			
			movetoback = movetobackcooldown[0];

						GameObject slidesmoke = Instantiate (groundSmokeSlide, transform.position, transform.rotation) as GameObject;
						slidesmoke.transform.parent = transform;

						}

						// ImpulseKiblast costs one vida and one resistance point and starts the
						// full knockback.
						if(Berserker == 0 && scapetimer == 0 && hits == 0 )
													if(colliderTrigger.gameObject.name == "ImpulseKiblast")

													{
			
						//kiblast received

						resistencia --;

			vida --;
						hits ++;

						GetComponent<EnemyAnimator>().hit = true;
				
								movetoback = movetobackcooldown[0];
			
										}
					// ImpulseEspecial is the only hit that lands during berserk or escape. It
					// cancels every running action before applying damage and the longer
					// knockback.
					if(hits == 0 )
									if(colliderTrigger.gameObject.name == "ImpulseEspecial")

									{
			
						//especialreceived

						dashtimer = 0;
						combotimer = 0;
						especialtimer = 0;
						kiblasttimer = 0;
						jumpbacktimer = 0;
						scapetimer =0;

				dasheffectobj.active = false;

				Berserker =0;
				atacando = false;
			
						resistencia -=4;

						vida --;
						hits++;


						//Damage
		
						GetComponent<EnemyAnimator>().hitImpact = true;

			movetoback = movetobackcooldown[1];
										
									}

				}




		// Debounce window: hits returns to zero 0.05 s after this trigger.
		yield return new WaitForSeconds(0.05f);

		hits = 0;
		
	}





	
	/// funcoes de ataque e efeitos

	public virtual void Combo()
	{

		// Locking inattacktimer to the combo length keeps a new wind-up from starting until the
		// combo window closes.
		antecipationaction = 2;
		
		combotimer = combocooldown;
		
		inattacktimer = combotimer;
		
	}


	
	public virtual IEnumerator Punchs()
	{

		// Cleared before the first yield, so FixedUpdate's combo sweep stops on the step that
		// called this.
		combotimer = 0;

		GetComponent<EnemyAnimator>().combo = true;
		
		// The combo hit object is spawned at target only when the enemy is in control and not
		// invulnerable.
		if(control == true && invuneravel == 0)
	
			
		{
			GameObject combo = Instantiate (comboObj,target.transform.position,target.transform.rotation) as GameObject;
		combo.transform.parent = transform;
			
			
		}
		
		
		
		int randanim;
		
		randanim = 0;
		
		
		
		
		// Each of the four punches waits 0.1 s, shows its effect for 0.1 s and hides it, so the
		// sequence lasts 0.8 s, plus 0.5 s before atacando is released.
		for(int r = 0; r < 4; r++)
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
			
			if( r == 3)
			{
				
				yield return new WaitForSeconds(0.1f);
				
				punchseffects[r].active = true;
				
				
			}
			
			yield return new WaitForSeconds(0.1f);
			
			punchseffects[r].active = false;
			
			Debug.Log(randanim);
			
		}
		speedbody.active = true;

		// Rolling here picks the behaviour for the next approach.
		randomattack = Random.Range(0,4);
		
		yield return new WaitForSeconds(0.5f);
		
		atacando = false;
		
		GetComponent<EnemyAnimator>().combo = false;

		wait = 0;
		
	}

	
	

	public virtual IEnumerator Kiblast()
	{

	 // The projectile spawns only after the full kiblastcooldown. kiblasttimer ends at about the
	 // same time, and its end releases atacando.
	 antecipationaction = antecipationactioncooldown;

		kiblasttimer = kiblastcooldown;

		
		inattacktimer =kiblastcooldown;
	
		
		
		yield return new WaitForSeconds(kiblastcooldown);
		
		if(control == true && invuneravel == 0)

			Instantiate (kiblastObj,target.transform.position,target.transform.rotation);
		
		randomattack = Random.Range(0,4);
		
		wait = 0;
		
	}



	public virtual IEnumerator Especial()
	{

		// Berserk starts at once. The hit object spawns after 1 s, and the flags are cleared after
		// especialcooldown seconds in total.
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;

		Berserker = Berserkercooldown;
		
		especialtimer = especialcooldown;
		
		
		inattacktimer = especialcooldown;
		
		
		yield return new WaitForSeconds(1);
		
		if(control == true && invuneravel == 0)
			Instantiate (especialObj,target.transform.position,target.transform.rotation);
		

		yield return new WaitForSeconds(especialcooldown -1);

		randomattack = Random.Range(0,4);
		
		GetComponent<EnemyAnimator>().especial = false;
		
		
		
		wait = 0;
		
		
	}



	public virtual IEnumerator Dash()
	{


		// During the extra second of pause, nothing else starts. After it, dashtimer hands the
		// charge to FixedUpdate's dash sweep.
		antecipationaction = antecipationactioncooldown +1;
	 
		yield return new WaitForSeconds(1);

		Berserker = Berserkercooldown;

		dashtimer = dashcooldown;
		
		inattacktimer = dashcooldown;
		
	
	}



	public virtual IEnumerator AttackPunch()
	{


		antecipationaction = antecipationactioncooldown;

		// Ending the dash here means FixedUpdate does not call AttackPunch a second time on this
		// charge.
		dashtimer = 0;
		
		GetComponent<EnemyAnimator>().powerPunch = true;

		if(control == true && invuneravel == 0)
			Instantiate (dashObj,target.transform.position,target.transform.rotation);
		
	
		
		
		yield return new WaitForSeconds(0.5f);

		GetComponent<EnemyAnimator>().powerPunch = false;
		
		// Clears the wind-up state and rolls the next behaviour, so the AI can start a fresh
		// approach.
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;

		dasheffectobj.active = false;

		randomattack = Random.Range(0,4);


	}




	/// <summary>
	/// FixedUpdate calls this on every step while vida is zero or below. Being virtual, a subclass
	/// can override it.
	/// </summary>
	public virtual void MenosVida()
	{
	
		
	}



}
