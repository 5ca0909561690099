/*
 * Runs a melee enemy in Unity that wanders near the player, keeps to the range its randomly chosen
 * attack kind wants, and then performs that attack. FixedUpdate drives everything through
 * countdown timers: the attack coroutines and OnTriggerEnter set them, FixedUpdate lowers them
 * each step, and a timer that drops below zero runs a one-off ending action and is reset to zero.
 * Hits that arrive through OnTriggerEnter lower the enemy's stats, push it back, and can make it
 * fall off the ground, and the timers are copied each step into the timers array of the
 * EnemyAnimator on the same object. Start keeps control off for two seconds before any of the
 * behaviour acts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KyabeEnemyAnimatorNew : MonoBehaviour
{
	/// <summary>
	/// While false, FixedUpdate zeroes the attack timers each step and skips the movement, attack
	/// choice and facing blocks; knockback and falling still run.
	/// </summary>
	public bool control;
	
	/// <summary>
	/// True from when an attack is armed until the attack coroutine or timer that ends it clears
	/// it; it blocks wandering and evasions.
	/// </summary>
	public bool atacando;
	
	public int vida;
	public Transform Player;
	public Transform myTransform; //this transform
	public Animator anim;
	public float invuneravel;
	public float invunecooldown;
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
	
	/// <summary>
	/// Set by each attack to its length so that wandering, facing and new attack choices wait for
	/// it; it only counts down while control is on.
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
	/// Index 0 is the knockback length for punch and ki-blast hits, and index 1 is the length for
	/// ImpulseEspecial hits, so the array needs at least two entries.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Indexed by randomattack, which ranges from 0 to 3, so the array needs four entries; each one
	/// is the wind-up time before that attack fires.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Set to 1 once a wind-up is armed so it isn't re-armed every step while the enemy stays in
	/// range.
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
	/// Random.Range with integers excludes the upper bound, so this is 0 to 3: 0 Combo, 1 Kiblast,
	/// 2 Dash, 3 Especial; 0 and 1 fight up close, 2 and 3 from a distance.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Each ray probe turns the direction 5 degrees about the vertical, so eleven rays sweep a
	/// 50-degree fan starting at targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5,Vector3.up);
	public Vector3 InitialRotaion;
	
	/// <summary>
	/// Target of the escape dash, set when a stun recovery ends.
	/// </summary>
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
	/// Debounce counter: each OnTriggerEnter call resets it to 0 after 0.05 s, so only one damaging
	/// trigger lands in that window.
	/// </summary>
	public int hits;
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	public int callrockcrush;
	
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// Chosen once on the first falling step: 1 tips forward, 2 falls backward; 0 means not chosen
	/// yet.
	/// </summary>
	public int caidoDirection;
	
	/// <summary>
	/// Unity runs this IEnumerator Start as a coroutine: it sets a random heading, fills
	/// resistencia, picks an attack kind and a first wander point within 15 units of the player on
	/// x and z, then holds control off for two seconds.
	/// </summary>
	public IEnumerator Start () 
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		
		InitialRotaion = transform.eulerAngles;
		
		InitialRotaion.y = Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		
		
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
		
		pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15),Player.position.y,Random.Range(Player.position.z - 15, Player.position.z + 15));//pega um ponto para andar em volta do player
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		
		control = false;
		
		yield return new WaitForSeconds(2);
		
		control = true;
	}
	
	public void FixedUpdate ()
	{
		
		// Written before this step's updates, so the animator sees the previous step's values;
		// indices 8 and 9 both get movetoback, and the array needs at least 11 slots.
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
		
		
		// Re-read every step so that a kill counted by any enemy's DeadZone trigger is picked up
		// before this one adds its own.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		
		// jumpbacktimer isn't cleared here, so a jump back started before control was lost keeps
		// its value.
		if (!control)
		{
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
		}
		
		myTransform = transform;
		
		disttopoint = Vector3.Distance (myTransform.position, pointtomove);
		
		// Keeps the enemy on a fixed ground height except while it falls.
		if (!caindo)
		{
			float yAxis = -1.53f;
			Vector3 ugh = transform.position;
			ugh.y = yAxis;
			transform.position = ugh;
		}
		
		// Except while falling, clearing the raw x and z quaternion components leaves a rotation
		// about the vertical axis only.
		float newZRot =    0     ;
		Quaternion wee = transform.rotation;
		if (!caindo) wee.z = newZRot;
		transform.rotation = wee; 
		
		float newXRot = 0;
		Quaternion wee2 = transform.rotation;
		if (!caindo) wee2.x = newXRot;
		transform.rotation = wee2; 
		
		
		// caindoRotation takes raw quaternion components here, not angles. The side is chosen from
		// movetoback on the first falling step: not being knocked back gives direction 1, and
		// being knocked back or destroyed gives direction 2.
		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			
			if (movetoback == 0)
			{
				
				if (caidoDirection == 0)
					caidoDirection = 1;
				
				if (caidoDirection == 1)
				{
					// The tilt eases toward the target by deltaTime*speed/2 of the gap each step;
					// with speed 10 and a 0.02 s step, that is a tenth of the remaining gap.
					float rotateX = Mathf.Lerp(transform.eulerAngles.x,caindoRotation.x,Time.deltaTime * speed / 2);
					Vector3 thisEulerAngle = transform.eulerAngles;
					thisEulerAngle.x = rotateX;
					transform.eulerAngles = thisEulerAngle;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			
			if (movetoback > 0 || destroyed == true)
			{
				if (caidoDirection == 0)
					caidoDirection = 2;
				
				if (caidoDirection == 2)
				{
					// Re-set every step so the knockback block below keeps pushing the enemy
					// backward for as long as it falls.
					movetoback = 1;
					float rotateXX = Mathf.LerpAngle(transform.eulerAngles.x,-caindoRotation.x,Time.deltaTime * speed / 2);
					float thisEulerAngleX = rotateXX;
					Vector3 thisEulerAngle2 = transform.eulerAngles;
					thisEulerAngle2.x = thisEulerAngleX;
					transform.eulerAngles = thisEulerAngle2;
					transform.Translate (Vector3.back * Time.deltaTime * speed);
				}
			}
			
		}
		
		Vector3 forward = targetray.forward;
		RaycastHit hit = new RaycastHit();                    // Line cast information
		
		// Once destroyed is set, nothing here clears it: control stays off and the enemy drifts
		// backward at movetobackforce.
		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		
		
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}
		
		// The new point is picked inside a 50-unit sphere around the world origin, not around the
		// player, and only its height follows the player.
		if (disttopoint < 10)
		{
			pointtomove = (Random.insideUnitSphere * 50);
			pointtomove.y = Player.position.y;
		}
		
		
		if (!destroyed)
		{
			// Distance to the player is frozen while a stun recovery runs.
			if (Player != null && recomporresisttimer == 0 && !destroyed)
				dist = Vector3.Distance (myTransform.position, Player.position);
			
			
			// Example: with resistenciavalue 5, one ImpulsePunch leaves 1 and a second leaves -3,
			// which starts the recovery, refills resistencia and grants invunecooldown seconds of
			// invulnerability.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			// Turning control off each step also zeroes every attack timer on the next step.
			if (recomporresisttimer > 0)
			{
				recomporresisttimer -= Time.deltaTime;
				
				control = false;
			}
			
			// Runs only on the step the recovery timer overshoots below zero: it turns to a random
			// heading, starts an escape dash toward a point ahead, and gives control back.
			if (recomporresisttimer < 0)
			{
				float rotateYY = Random.Range(0, 360);
				Vector3 thisEulerAngle22 = transform.eulerAngles;
				thisEulerAngle22.y = rotateYY;
				transform.eulerAngles = thisEulerAngle22;
				
				scapetimer = scapecooldown;
				
				recomporresisttimer = 0;
				
				// This is a point 50 units from the enemy along the new facing.
				// The escape dash steers toward it.
				poss = transform.position + transform.forward * 50;
				
				control = true;
			}
			
			
			// Cancels any armed attack every step while invulnerable.
			if (invuneravel > 0)
			{
					atacando = false;
				
				invuneravel -= Time.deltaTime;
				
			}
			
			if (invuneravel < 0)
				invuneravel = 0;
			
			
			
			if (control)
			{			
				if (antecipationaction > 0)
					antecipationaction -= Time.deltaTime;
				
				if (antecipationaction < 0)
					antecipationaction = 0;
				
				if (inattacktimer > 0)
					inattacktimer -= Time.deltaTime;
				
				if (inattacktimer < 0)
					inattacktimer = 0;
				
			}
			
			if (control)
			{
				
				if (invuneravel == 0)
				{
					
					// The combo walks forward and fans 1-unit rays; on the first ray hit it starts
					// Punchs, which zeroes combotimer as soon as it starts. The fan stops turning
					// once a hit is found.
					if (combotimer > 0)
					{
						combotimer -= Time.deltaTime;
						
						int x = 0;
						
						if (Player != null)
							posplayer = Player.position;
						
						newdist = Vector3.Distance(transform.position, posplayer);
						
						if (x == 0)
							transform.Translate (Vector3.forward * Time.deltaTime * speed);
						
						for (int i=0; i< 11; i++)
						{
							Debug.DrawRay(targetray.position, forward * 1, Color.yellow);
							if (x == 0)
							{
								if (Physics.Raycast(targetray.position, forward, out hit, 1, layermask.value))
								{
									StartCoroutine (Punchs());
									x=1;
								}
								forward = stepAngle * forward;
							}
						}
						
						// Within 2 units of the player without a ray hit, the timer is forced
						// negative so the branch below fires the punches.
						if (x == 0 && newdist < 2)
						{
							combotimer = -0.1f;
							x = 1;
						}
					}
				}
				
				// Reached when the combo runs out or is forced to end; it fires the punches once
				// and clears the timer.
				if (combotimer < 0)
				{
					wait = 0;
					StartCoroutine (Punchs());
					combotimer = 0;
				}
				
				
				//kiblasttimer
				if (kiblasttimer > 0)
					kiblasttimer -= Time.deltaTime;
				
				
				if (kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
				}
				
				
				//dash~
				
				
				
				if (invuneravel == 0)
				{
					
					// Same probe as the combo, but at dashspeed with raydist-long rays, ending in
					// AttackPunch. Here the direction turns on every pass, and forward carries
					// over from the combo loop if both ran in this step.
					if (dashtimer > 0)
					{
						dasheffectobj.active = true;
						dashtimer -= Time.deltaTime;
						
						transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
						
						int i1 = 0;
						
						if (Player != null)
							posplayer = Player.position;
						
						newdist = Vector3.Distance(transform.position, posplayer);
						
						for (int ii=0; ii< 11; ii++)
						{
							Debug.DrawRay(targetray.position, forward * raydist, Color.green);
							if (i1 == 0)
							{
								if (Physics.Raycast(targetray.position, forward, out hit, raydist, layermask.value))
								{
									StartCoroutine (AttackPunch());
									i1=1;
								}
							}
							forward = stepAngle * forward;
						}
						
						if (i1 == 0 && newdist < 2)
						{
							dashtimer = -0.1f;
							i1 = 1;
						}
					}
					
				}
				
				if (dashtimer < 0)
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine (AttackPunch());
					dashtimer = 0;
				}
				
				
				//especialtimer~
				
				if (especialtimer > 0)
					especialtimer -= Time.deltaTime;
				
				
				if (especialtimer < 0)
				{
					atacando = false;
					
					especialtimer = 0;
				}
				
				if (rodaraocolidirTime > 0)
					rodaraocolidirTime -= Time.deltaTime;
				
				if (rodaraocolidirTime < 0)
					rodaraocolidirTime = 0;
				
				
				// Keeps invulnerability at zero while the effect lasts; OnTriggerEnter ignores
				// punch, ki-blast and stun hits during it.
				if (Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				
				if (Berserker < 0)
					Berserker = 0;
				
				// The escape dash only moves while no other action timer runs; meanwhile it slerps
				// toward poss at a rate of deltaTime per step.
				if (scapetimer >0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
				{
					dasheffectobj.active = true;
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
					var rotationtoPoint = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);//rotação
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotationtoPoint, Time.deltaTime);
					
					scapetimer -= Time.deltaTime;
					
					
				}
				
				if (scapetimer <0)
				{
					dasheffectobj.active = false;
					scapetimer = 0;
					
				}
				
				// Outside the ±25 square on x or z, jumping back stops so the enemy doesn't back
				// out of the arena.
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
				
				
				if (jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}
				
				if (jumpbacktimer < 0)
					jumpbacktimer = 0;
				
				
				// The condition passes unless both combo and dash run; the speed is slide*5 and
				// shrinks as slide counts down, e.g. 5 units/s at slide 1.
				if (slide > 0)
				{
					if (combotimer == 0 || dashtimer == 0)
					{
						transform.Translate (Vector3.forward * Time.deltaTime * slide * 5);
						
						
						slide -= Time.deltaTime;
					}
					
				}
				
				if (slide < 0)
				{
					
					slide = 0;
					atacando = false;
					
				}
				
				
			}
			
			
			
			
			// Frees the wind-up for re-arming once the enemy is no longer attacking and the
			// wind-up has run out.
			if (!atacando)
			{
				if (atacipationactiontime <= 0 && wait > 0)
				{
					atacipationactiontime = 0;
					
					wait = 0;
				}
				
				if (atacipationactiontime <= 0)
					atacipationactiontime = 0;
			}
			
			
			
			
			
			// Knockback runs whether or not control is on; when it overshoots zero, the animator
			// hit flags are cleared and the rock effect is allowed again.
			if (movetoback > 0)
			{
				movetoback -= Time.deltaTime;
				transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			
			
			if (movetoback < 0)
			{
				
				movetoback = 0;
				
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
				
				
				callrockcrush = 0;
			}
			
			// Spawns the rock impact once per knockback, in its last 0.1 s while invulnerable,
			// parented to the enemy.
			if (callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f)
			{
				callrockcrush++;
				
				GameObject RockHit = Instantiate (RockCrushHitImpact, transform.position, transform.rotation);
				RockHit.transform.parent = transform;
			}	
			
			// Close-range kinds (0 and 1) wander toward pointtomove while farther than distMin.
			if (control && antecipationaction == 0)
			{
				if (randomattack == 0 || randomattack == 1)
				if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
				{
					transform.Translate (Vector3.forward * speed * Time.deltaTime);
					
					var rotationtoPoint2 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);//rotação
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotationtoPoint2, rot * Time.deltaTime);
				}
				
				// Ranged kinds (2 and 3) react to the player coming inside distMin by picking an
				// escape dash, a jump back or a Combo with equal odds, and otherwise wander.
				if (randomattack == 2 || randomattack == 3)
				{
					int go = 0;
					
					if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && go == 0)
					{
						int randscape = Random.Range(0, 3);
						
						Debug.Log (randscape);
						
						if (randscape == 0)
						{
							scapetimer = scapecooldown;
							
							antecipationaction = 2;
						}
						
						if (randscape == 1)
						{
							jumpbacktimer = jumpbackcooldown;
							
							antecipationaction = 2;
						}
						
						if (randscape == 2)
						{
							antecipationaction = 2;
							atacando = true;
							Combo();
						}
						
						go ++;
						Debug.Log (go);
					}
					
					if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate (Vector3.forward * speed * Time.deltaTime);
						
						var rotationtoPoint3 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);//rotação
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotationtoPoint3, rot * Time.deltaTime);
					}
					
				}
			}
			
			
			// Without braces, each else binds to the innermost if, the range test, so it only
			// clears the wind-up when the kind matches and the player is out of range: inside
			// distMin for 0 and 1, between 15 and 20 for 2 and 3.
			if (control && antecipationaction == 0)
			{
				
				if (invuneravel == 0 && scapetimer == 0)
				{
					if (atacipationactiontime == 0)
						if (randomattack == 0 || randomattack == 1)
					if (dist < distMin)
					{
						Debug.Log ("area1");
						if (inattacktimer == 0)
						{
							if (wait == 0)
							{
								atacipationactiontime = atacipationactioncooldown[randomattack];
								
								atacando = true;
								Debug.Log ("area2");
							}
							
							wait = 1;
							Debug.Log ("area3");
						}
					}
					
					else {
						wait = 0;
						atacando = false;
					}
					if (atacipationactiontime == 0)
						if (randomattack == 2 || randomattack == 3)
					if (dist > 15 && dist < 20)
					{
						Debug.Log ("area1");
						if (inattacktimer == 0)
						{
							if (wait == 0)
							{
								atacipationactiontime = atacipationactioncooldown[randomattack];
								
								atacando = true;
								Debug.Log ("area2");
							}
							
							wait = 1;
							Debug.Log ("area3");
						}
					}
					
					else {
						wait = 0;
						atacando = false;
					}
					
					
					// The decrement below runs after this check, so the attack fires on the step
					// after the wind-up drops below zero; it is skipped if another action timer is
					// still running, and either way the wind-up is reset.
					if (atacando && atacipationactiontime < 0 && inattacktimer == 0)
					{
						if (randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
							Combo();
						if (randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
							StartCoroutine (Kiblast());
						if (randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
							StartCoroutine (Dash());
						if (randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
							StartCoroutine (Especial());
						atacipationactiontime = 0;
					}
				}
				
				if (atacipationactiontime > 0)
					atacipationactiontime -= Time.deltaTime;
				
			}
			
			// Turns toward the player at rotspeed while in range, or while winding up, as long as
			// the enemy isn't invulnerable, dashing, escaping or recovering from a Fire hit.
			if (control)
			{
				if (randomattack == 0 || randomattack == 1)
				if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
				{
					Quaternion rotationtoPlayer = new Quaternion();
					
					if (Player != null)
						rotationtoPlayer = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);//rotação
					
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotationtoPlayer, rotspeed * Time.deltaTime);
				}
				
				if (randomattack == 2 || randomattack == 3)
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
				{
					Quaternion rotationtoPlayer = new Quaternion();
					
					if (Player != null)
						rotationtoPlayer = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);//rotação
					
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotationtoPlayer, rotspeed * Time.deltaTime);
				}
				
				if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && atacipationactiontime > 0)
				{
					Quaternion rotationtoPlayer = new Quaternion();
					
					if (Player != null)
						rotationtoPlayer = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);//rotação
					
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotationtoPlayer, rotspeed * Time.deltaTime);
					
				}
				
			}
		}
		
		
	}
	
	/// <summary>
	/// Unity runs this as a coroutine: every call waits 0.05 s and then resets hits, whatever the
	/// trigger was.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// Falling off counts a kill, saves it to PlayerPrefs and destroys the object one second
		// later; the caindo check keeps it from being counted twice.
		if (colliderTrigger.gameObject.tag == "DeadZone" && !caindo)
		{
			
			hits++;
			
			inimigosmortos++;
			
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			
			caindo = true;
			Destroy(gameObject, 1);
		}
		
		
		// A Fire contact turns the heading to a random yaw within 50 degrees of hitrot, and
		// rodaraocolidirTime pauses the facing logic until it runs out.
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			
			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			
			transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
		
		
		// The stun is checked before the invulnerability test, so it still lands while
		// invulnerable: one resistance point and half the normal knockback, with no loss of vida.
		if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")		
		{
			resistencia--;
			hits++;
			
			movetoback = movetobackcooldown[0] / 2;
		}
		
		
		
		if (invuneravel == 0)
		{
			// Costs one vida and four resistance points, and starts a full knockback with a smoke
			// trail parented to the enemy.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")		
			{
				
				
				control = false;
				
				vida--;
				hits++;

				GetComponent<EnemyAnimator>().hit1 = true;
				
				
				control = true;
				
				
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				GameObject slidesmoke = Instantiate (groundSmokeSlide, transform.position, transform.rotation);
					slidesmoke.transform.parent = transform;
			}
			
			
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				resistencia--;
				
				vida--;
				hits++;

				GetComponent<EnemyAnimator>().hit = true;
				
				
				movetoback = movetobackcooldown[0];
				
			}
			
			// The special hit isn't blocked by Berserker or escape: it cancels every running
			// action and Berserker itself, and uses the longer knockback slot.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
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
				vida--;
				hits++;

				GetComponent<EnemyAnimator>().hitImpact = true;
				
				movetoback = movetobackcooldown[1];
				
			}

	
		}
		
		yield return new WaitForSeconds (0.05f);
		
		hits = 0;
		
		
	}
	
	
	/// <summary>
	/// The combo timer and the attack lock share the same length, so wandering waits until the
	/// combo ends.
	/// </summary>
	public void Combo()
	{
		antecipationaction = 2;
		
		combotimer = combocooldown;
		inattacktimer = combotimer;
		
	}
	
	/// <summary>
	/// Clearing combotimer happens before the first yield, so the caller sees it at once. Each of
	/// the four effects waits 0.1 s, shows for 0.1 s and hides, then after a new attack kind is
	/// chosen the combo flag stays on for another 0.5 s; punchseffects needs four entries.
	/// </summary>
	public IEnumerator Punchs ()
	{
		combotimer = 0;
		
		GetComponent<EnemyAnimator>().combo = true;
		
		int randanim = 0;
		
		if (control && invuneravel == 0)
		{
			GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		
		for (int r=0; r< 4; r++)
		{
			speedbody.active = false;
			
			if (r == 0)
			{
				yield return new WaitForSeconds (0.1f);
				punchseffects[r].active = true;
			}
			
			if (r == 1)
			{
				yield return new WaitForSeconds (0.1f);
				punchseffects[r].active = true;
			}
			
			if (r == 2)
			{
				yield return new WaitForSeconds (0.1f);
				punchseffects[r].active = true;
			}
			
			if (r == 3)
			{
				yield return new WaitForSeconds (0.1f);
				punchseffects[r].active = true;
			}
			
			yield return new WaitForSeconds (0.1f);
			
			punchseffects[r].active = false;
			
			
			
			Debug.Log (randanim);
			
		}
		
		speedbody.active = true;
		
		
		
		randomattack = Random.Range(0, 4);
		
		yield return new WaitForSeconds (0.5f);
		
		atacando = false;
		
		GetComponent<EnemyAnimator>().combo = false;
		
		wait = 0;
		
	}
	
	/// <summary>
	/// The projectile spawns only when the full kiblastcooldown has passed, the same moment the
	/// ki-blast timer in FixedUpdate runs out.
	/// </summary>
	public IEnumerator Kiblast ()
	{
		antecipationaction = antecipationactioncooldown;
		
		kiblasttimer = kiblastcooldown;
		
		inattacktimer = kiblastcooldown;
		
		
		yield return new WaitForSeconds (kiblastcooldown);
		
		if (control && invuneravel == 0)
			Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
		
		
		randomattack = Random.Range(0, 4);
		
		wait = 0;
	}
	
	/// <summary>
	/// Sets Berserker and the animator flag, spawns the effect after 1 s, and finishes after a
	/// total of especialcooldown seconds when that value is at least 1.
	/// </summary>
	public IEnumerator Especial ()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		
		Berserker = Berserkercooldown;
		
		especialtimer = especialcooldown;
		
		inattacktimer = especialcooldown;
		
		yield return new WaitForSeconds (1);
		
		if (control && invuneravel == 0)
			Instantiate (especialObj, target.transform.position, target.transform.rotation);
		
		yield return new WaitForSeconds (especialcooldown - 1);
		
		randomattack = Random.Range(0, 4);
		
		
		GetComponent<EnemyAnimator>().especial = false;
		
		wait = 0;
	}
	
	/// <summary>
	/// A one-second wind-up, covered by the longer anticipation, comes before the dash timer that
	/// FixedUpdate turns into forward motion.
	/// </summary>
	public IEnumerator Dash ()
	{
		antecipationaction = antecipationactioncooldown + 1;
		
		yield return new WaitForSeconds (1);
		
		Berserker = Berserkercooldown;
		
		dashtimer = dashcooldown;
		
		inattacktimer = dashcooldown;
	}
	
	/// <summary>
	/// Ends the dash: dashtimer is zeroed before the first yield, the power punch flag is on for
	/// 0.5 s, and then the wind-up, attack and effect state are cleared and a new attack kind is
	/// chosen.
	/// </summary>
	public IEnumerator AttackPunch ()
	{
		antecipationaction = antecipationactioncooldown;
		
		dashtimer = 0;
		
		
		GetComponent<EnemyAnimator>().powerPunch = true;
		
		
		
		if (control && invuneravel == 0)
			Instantiate (dashObj, target.transform.position, target.transform.rotation);
		
		yield return new WaitForSeconds (0.5f);
		
		GetComponent<EnemyAnimator>().powerPunch = false;
		
		
		atacipationactiontime = 0;
		atacando = false;
		
		wait = 0;
		
		dasheffectobj.active = false;
		
		
		randomattack = Random.Range(0, 4);
	}
	
	
	public void MenosVida()
	{
		
	}
	
	
	public void Main ()
	{
	}
}
