/*
 * Runs a boss enemy's fight logic once per physics step, driven by countdown timers. A count above
 * zero means an action is running, a count just below zero ends it on the next check, and zero
 * means idle. randomattack (0 to 3) picks the attack plan: 0 combo, 1 ki blast, 2 dash, 3 special.
 * It also decides whether the boss wanders toward pointtomove or turns to face the player.
 * OnTriggerEnter turns incoming hits into life, resistance and knockback changes, and the
 * coroutines play out each attack over several frames. A sibling EnemyAnimatorAdventure receives
 * mirrored timers and animation flags, and InicialAnimAdventureMode holds back control during the
 * intro.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UubEnemyAnimatorNewAdventureBoss : MonoBehaviour {


	/// <summary>
	/// Re-enabled each step once the intro component is inactive. Recovery, falling and death clear
	/// it again later in the same step, and while it is false most of the AI and the attack
	/// countdowns are skipped.
	/// </summary>
	public bool control;
	public bool atacando;

	/// <summary>
	/// Health; each counted hit removes one, and at zero or below FixedUpdate starts the death
	/// sequence.
	/// </summary>
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;

	/// <summary>
	/// Invulnerability countdown, set when resistance breaks. While it is above zero, attack starts
	/// and most trigger hits are ignored, but KiBlastStun still counts.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;

	/// <summary>
	/// Poise counter, reduced by 1 or 4 per hit; dropping below zero starts a recovery lasting
	/// resistenciacooldown.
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
	
	/// <summary>
	/// Knockback countdown: while it is above zero the boss slides backward at movetobackforce, and
	/// its expiry clears the animator hit flags.
	/// </summary>
	public float movetoback;
	/// <summary>
	/// Index 0 is the knockback for punch and ki blast hits (halved for a stun), index 1 the
	/// knockback for a special hit.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;

	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;

	public float atacipationactiontime;
	/// <summary>
	/// Windup durations indexed by randomattack, so four entries are read.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Latch (0 or 1) so the windup time is set only once per approach into range.
	/// </summary>
	public int wait;

	public float waitreturn;

	/// <summary>
	/// Pause countdown; while it is above zero the movement and attack-decision blocks in
	/// FixedUpdate are skipped.
	/// </summary>
	public float antecipationaction;
	public float antecipationactioncooldown;

	public float scapetimer;
	public float scapecooldown;

	/// <summary>
	/// Backward retreat countdown, cancelled whenever x or z is outside -25 to 25.
	/// </summary>
	public float jumpbacktimer;
	public float jumpbackcooldown;

	public float slide;
	public float slidecooldown;

	/// <summary>
	/// While above zero, invulnerability is forced to zero each step, and punch, ki blast and stun
	/// hits are ignored.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;

	public bool destroyed;
	public GameObject destroyedObj;
	
	/// <summary>
	/// Distance to the player; it is frozen during recovery and set to zero on death.
	/// </summary>
	public float dist;
	public float distMax;
	public float distMin;

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so this is 0 to 3.
	/// </summary>
	public int randomattack;

	public LayerMask layermask;

	/// <summary>
	/// Ray fan step: 11 rays rotated by 5 degrees each cover 0 to 50 degrees on one side of
	/// targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

	public Vector3 InitialRotaion;
	public Vector3 poss;

	public bool moveinfixedarea;
	public Vector3 initialPosition;
	public float areasize;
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
	/// Limits the rock-crush impact to one spawn per knockback; it is reset when the knockback
	/// ends.
	/// </summary>
	public int callrockcrush;

	public bool caindo;

	public Vector3 caindoRotation;

	/// <summary>
	/// 0 means no fall direction chosen yet, 1 forward, 2 backward; once set, it is kept.
	/// </summary>
	public int caidoDirection;

	/// <summary>
	/// Finds the tagged Player, so one must exist at start. The boss gets a random heading, full
	/// resistance, hidden death and dash effects, and a first wander point within 15 units on x and
	/// z of its spawn, at the player's height.
	/// </summary>
	public virtual void Start () {
		Player = GameObject.FindGameObjectWithTag("Player").transform;

		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;

		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;

		randomattack = Random.Range(0, 4);	

		initialPosition = transform.position;

		pointtomove = new Vector3(Random.Range(initialPosition.x-15,initialPosition.x+15),Player.position.y,Random.Range(initialPosition.z-15,initialPosition.z+15));

		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
	}

	public GameObject esfera;
	public int call;

	public virtual void FixedUpdate () {
		//adventure mobs values
		if(!GetComponent<InicialAnimAdventureMode>().active)control = true;
		if(control){
			// One-way copy of the timers into indices 1 to 10 of the sibling's array; indices 8
			// and 9 both receive movetoback.
			GetComponent<EnemyAnimatorAdventure>().timers[1] = combotimer;
			GetComponent<EnemyAnimatorAdventure>().timers[2] = dashtimer;
			GetComponent<EnemyAnimatorAdventure>().timers[3] = kiblasttimer;
			GetComponent<EnemyAnimatorAdventure>().timers[4] = especialtimer;
			GetComponent<EnemyAnimatorAdventure>().timers[5] = scapetimer;
			GetComponent<EnemyAnimatorAdventure>().timers[6] = recomporresisttimer;
			GetComponent<EnemyAnimatorAdventure>().timers[7] = dist;
			GetComponent<EnemyAnimatorAdventure>().timers[8] = movetoback;
			GetComponent<EnemyAnimatorAdventure>().timers[9] = movetoback;
			GetComponent<EnemyAnimatorAdventure>().timers[10] = jumpbacktimer;
		}
	
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

		// Without control (intro, stagger, fall, death) any attack countdown is discarded.
		if(!control || caindo || destroyed || recomporresisttimer > 0){
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}

		//calc dist
		myTransform = transform;
		// Distance to the current wander point, used below to pick a new one.
		disttopoint = Vector3.Distance(myTransform.position,pointtomove);//calc distp oint

		// Pins the height to -1.53 except while falling.
		if(caindo == false){
			float _y;
			Vector3 _pos;
			_y = -1.53f;
			_pos = transform.position;
			_pos.y = _y;
			transform.position = _pos;
		}
		
		int _z;
		Quaternion _rot;
		_z = 0;
		_rot = transform.rotation;
		float _newZRotation;
		// Zeroing the raw quaternion x and z components, not the Euler angles, strips pitch and
		// roll each step so only yaw survives. While falling this is skipped so the tilt applied
		// below can accumulate.
		if(caindo == false)_rot.z = _newZRotation = _z;
		Quaternion _newRotation;
		transform.rotation = _newRotation = _rot;
		
		int _x;
		Quaternion _rot2;
		_x = 0;
		_rot2 = transform.rotation;
		float _newXRotation;
		if(caindo == false)_rot2.x = _newXRotation = _x;
		Quaternion _newRotation2;
		transform.rotation = _newRotation2 = _rot2;
		// While falling, control is cleared each step. Without knockback the boss tips forward and
		// moves ahead; with knockback or death it tips backward with movetoback held at 1, so the
		// knockback below keeps pushing it back.
		if(caindo == true){
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;

			if(movetoback == 0){

				if(caidoDirection == 0)caidoDirection = 1;

				if(caidoDirection == 1){
					float forwardTilt;
					// Moves a fraction of the remaining tilt each step: with speed 4 and a 0.02 s
					// step, 4 percent of the gap.
					forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);
					Vector3 fallAngles;
					fallAngles = transform.eulerAngles;
					float appliedForwardTilt;
					fallAngles.x = appliedForwardTilt = forwardTilt;
					Vector3 _eulerAngles;
					transform.eulerAngles = _eulerAngles = fallAngles;
					transform.Translate(Vector3.forward * Time.deltaTime *speed);
				}
			}
			if(movetoback > 0 || destroyed == true){
				
				if(caidoDirection == 0)caidoDirection = 2;

				if(caidoDirection == 2){
					movetoback = 1;
					float backwardTilt;
					backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed/2);
					Vector3 fallAngles;
					fallAngles = transform.eulerAngles;
					float appliedBackwardTilt;
					fallAngles.x = appliedBackwardTilt = backwardTilt;
					Vector3 _eulerAngles;
					transform.eulerAngles = _eulerAngles = fallAngles;
					transform.Translate(Vector3.back * Time.deltaTime *speed);
				}
			}
		}


		// The ray direction is shared by the combo and dash scans in the same step, so the dash
		// fan starts where the combo scan stopped rotating it.
		Vector3 fwd = targetray.forward;
		
		RaycastHit hit = new RaycastHit ();
		
		//menosvida
		if(vida <= 0){
			MenosVida();
			destroyed = true;
		}

		if(destroyed){
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);
			dist = 0;
		}

		// Picks a new wander point once within 10 units of the old one. The y is flattened to the
		// player's height, so the horizontal offset is at most areasize.
		if(moveinfixedarea){
			if(disttopoint < 10){
				pointtomove = initialPosition + Random.insideUnitSphere * areasize;
				pointtomove.y = Player.position.y;
			}
		}

		if(destroyed == false){
			//calc dist to player
			
			if (Player != null && recomporresisttimer == 0 && destroyed == false)
				dist = Vector3.Distance (myTransform.position, Player.position);//calc Player
			
			//recomp
			if(resistencia<0){
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			// Recovery counts down with control off; the step it goes below zero, the escape
			// branch below runs.
			if(recomporresisttimer > 0){
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// Once the recovery timer drops below zero, the boss turns to a random heading and
			// dashes away. poss is the point 50 units ahead along the new forward.
			if(recomporresisttimer < 0){
				int _nv;
				_nv = Random.Range(0,360);
				Vector3 _nv2;
				_nv2 = transform.eulerAngles;
				float _y;
				_nv2.y = _y = _nv;
				Vector3 _eulerAngles;
				transform.eulerAngles = _eulerAngles = _nv2;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward*50;
				control = true;
			}

			//invunemod
			if(invuneravel > 0){
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if(invuneravel < 0)invuneravel = 0;

			if(control)
			{
				if(antecipationaction>0)antecipationaction-= Time.deltaTime;
				if(antecipationaction<0)antecipationaction=0;

				if(inattacktimer > 0)inattacktimer -= Time.deltaTime;
				if(inattacktimer < 0)inattacktimer = 0;

				// Combo approach: the boss walks forward and casts 11 one-unit rays. A hit starts
				// Punchs, which zeroes combotimer before its first yield. If nothing is hit within
				// 2 units, -0.1 makes the check below end the combo with Punchs, just as an
				// expired countdown does.
				if(invuneravel == 0)if(combotimer > 0)
				{
					combotimer -= Time.deltaTime;
					
					int _dist;
					// 0 until a ray hit or proximity ends the scan.
					_dist = 0;
					if (Player != null)
						posplayer = Player.position;
					newdist = Vector3.Distance(transform.position,posplayer);
					
					if(_dist == 0)transform.Translate(Vector3.forward*Time.deltaTime*speed);
					
					for(int i = 0; i<11 ;i++ )
					{
						Debug.DrawRay(targetray.position,fwd*1,Color.yellow);
						if(_dist == 0){
							if (Physics.Raycast (targetray.position,fwd,out hit,1, layermask))
							{						
								StartCoroutine(Punchs());
								_dist = 1;
							}
							fwd = stepAngle * fwd;
						}
						
					}
					if(_dist == 0)if(newdist<2)	
					{
						combotimer = -0.1f;
						_dist = 1;
					}
				}

				if(combotimer < 0){
					wait = 0;
					StartCoroutine( Punchs ());
					combotimer = 0;
				}

				if(kiblasttimer > 0)kiblasttimer -= Time.deltaTime;
				// A ki blast countdown that has run out frees the boss to act again.
				if(kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;		
				}

				// Dash: the same ray scan, but at dashspeed and raydist range; a hit starts
				// AttackPunch, which zeroes dashtimer.
				if(invuneravel == 0)if(dashtimer > 0)
				{

					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward*Time.deltaTime*dashspeed);
					
					int _dist;
					_dist = 0;
					if (Player != null)
						posplayer = Player.position;
					newdist = Vector3.Distance(transform.position,posplayer);
					
					for(int i = 0; i<11 ;i++ )
					{
						
						Debug.DrawRay(targetray.position,fwd*raydist,Color.green);
						if(_dist == 0){
							if (Physics.Raycast (targetray.position,fwd,out hit,raydist, layermask))
							{						
								StartCoroutine(AttackPunch());
								_dist = 1;
							}
						}
						fwd = stepAngle * fwd;
						
					}
					if(_dist == 0)if(newdist<2)
					{
						dashtimer = -0.1f;
						_dist = 1;
					}

				}

				if(dashtimer < 0){
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch ());
					dashtimer = 0;
				}

				if(especialtimer > 0)especialtimer -= Time.deltaTime;
				if(especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
		
				}

				if(rodaraocolidirTime > 0)rodaraocolidirTime -= Time.deltaTime;
				if(rodaraocolidirTime < 0)rodaraocolidirTime = 0;

				if(Berserker > 0){
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if(Berserker < 0)Berserker = 0;

				// Escape runs only when no other action timer is active; it dashes ahead while
				// slowly turning toward poss.
				if(scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
				{
				
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward*Time.deltaTime*dashspeed);
					Quaternion rotcheck = Quaternion.LookRotation ((poss - myTransform.position),transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp (myTransform.rotation, rotcheck, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if(scapetimer < 0)
				{
					
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				int _jumpx;
				_jumpx = 0;
				// Only the jumpbacktimer resets in the else branches affect behaviour here:
				// leaving the ±25 box on any axis cancels the retreat.
				if(transform.position.x <= 25)_jumpx = 1;
				else jumpbacktimer = 0;
				int _jumpz;
				_jumpz = 0;
				if(transform.position.z <= 25)_jumpz = 1;
				else jumpbacktimer = 0;
				
				
				int _jumnpx2;
				_jumnpx2 = 0;
				if(transform.position.x >= -25)_jumnpx2 = 1;
				else jumpbacktimer = 0;
				int _jumpz2;
				_jumpz2 = 0;
				if(transform.position.z >= -25)_jumpz2 = 1;
				else jumpbacktimer = 0;
				if(jumpbacktimer > 0)
				{		
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward*Time.deltaTime*speed);
				}
				if(jumpbacktimer < 0)jumpbacktimer = 0;

				// Speed is 5 times the remaining slide, so it slows down: a slide of 1 starts at 5
				// units/s and eases to zero.
				if(slide > 0)
				if(combotimer == 0 || dashtimer == 0)
				{
					transform.Translate(Vector3.forward*Time.deltaTime*slide*5);
					slide -= Time.deltaTime;
				}
				if(slide < 0)
				{
					slide = 0;
					atacando = false;
				}
			}
			
			// Outside the control check: once not attacking and the windup has run out, the
			// approach latch is cleared.
			if(atacando == false){						
				if(atacipationactiontime <= 0)
				if(wait > 0) 
				{
					
					atacipationactiontime = 0;
					wait = 0;
				} 
				
				if(atacipationactiontime < 0)atacipationactiontime = 0;
			}		
				
			if(movetoback > 0)
			{
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);
			}
			// Knockback end clears all three animator hit flags and rearms the rock-crush spawn.
			if(movetoback < 0)
			{
				movetoback = 0;
				GetComponent<EnemyAnimatorAdventure>().hit = false;
				GetComponent<EnemyAnimatorAdventure>().hit1 = false;
				GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
				callrockcrush = 0;
			}

			// Spawns the rock-crush impact once, parented to the boss, in the last 0.1 s of a
			// knockback that happened while invulnerable.
			if(callrockcrush == 0)
				if(invuneravel > 0)
					if(movetoback > 0 && movetoback < 0.1f)
					{
						callrockcrush ++;
						GameObject AnimRockCrushInstance;
						AnimRockCrushInstance = Instantiate (RockCrushHitImpact, transform.position, transform.rotation) as GameObject;
						AnimRockCrushInstance.transform.parent = transform;
					}

			if(control)
			if(antecipationaction == 0)
			{
				//rand atacks
				if(randomattack == 0 || randomattack == 1)
						if(atacando == false && invuneravel == 0 && inattacktimer == 0  && dist > distMin && scapetimer == 0 && slide == 0)//MOVEMENT111
						{
							transform.Translate(Vector3.forward*speed*Time.deltaTime);
							Quaternion rotcheck = Quaternion.LookRotation ((pointtomove - myTransform.position),transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rotcheck, rot*Time.deltaTime);
						}

				if(randomattack == 2 || randomattack == 3)
				{
					int _rand;
					_rand = 0;
					// Plans 2 and 3 up close pick at random between escape, jump back and combo,
					// each followed by a 2 s pause.
					if(atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0  && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && _rand == 0)//ATACK123
					{
						int _int;
						_int = Random.Range(0,3);
						Debug.Log(_int);
						if(_int == 0){
							scapetimer = scapecooldown;
							antecipationaction = 2;	
						}
						
						if(_int == 1){
							jumpbacktimer = jumpbackcooldown;
							antecipationaction = 2;	
						}
						
						if(_int == 2){
							
							antecipationaction = 2;
							atacando = true;
							Combo();
						}
						_rand ++;
						Debug.Log(_rand);
					}

					if(atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0  && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)//MOVEMENT123
					{
						transform.Translate(Vector3.forward*speed*Time.deltaTime);
						Quaternion rotcheck = Quaternion.LookRotation ((pointtomove - myTransform.position),transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, rotcheck, rot*Time.deltaTime);
					}
				}
			}

			if(control)
			if(antecipationaction == 0)
			{				
				if(invuneravel == 0 && scapetimer == 0){
					// The else belongs to the dist check, so it clears the latch and attack flag
					// only for plans 0 and 1 that are out of range with no windup running.
					if(atacipationactiontime == 0)if(randomattack == 0 || randomattack == 1)if(dist<distMin){//MOVEMENT
						Debug.Log("area1");
						if(inattacktimer == 0)
						{		
							if(wait == 0)
							{
								// Starts the windup once per approach; the wait latch stops later
								// steps from restarting it.
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;	
								Debug.Log("area2");
							}
							wait = 1;	
							Debug.Log("area3");
						}
					}else{
						wait = 0;
						atacando = false;//MOVEMENT
					}

					// Plans 2 and 3 wind up from a band 15 to 20 units away rather than up close.
					if(atacipationactiontime == 0)if(randomattack == 2 || randomattack == 3)if(dist > 15 && dist < 20){
						Debug.Log("area1");
						if(inattacktimer == 0)
						{		
							if(wait == 0)
							{
								atacipationactiontime = atacipationactioncooldown[(randomattack)];
								atacando = true;	
								Debug.Log("area2");
							}
							wait = 1;	
							Debug.Log("area3");
						}
					}else{
						wait = 0;
						atacando = false;//MOVEMENT
					}

					// Fires the plan's attack on the step after the windup goes below zero, if no
					// other action timer runs. For example, a 0.5 s windup at 0.02 s steps fires
					// after about 25 steps.
					if(atacando == true)
						if(atacipationactiontime < 0)
						if(inattacktimer == 0)
						{

							if(randomattack == 0)if(kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)Combo();
							
							if (randomattack == 1)if(combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0) StartCoroutine(Kiblast());
							
							if (randomattack == 2)if(combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0) StartCoroutine( Dash ()) ;

							if (randomattack == 3)if(combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0) StartCoroutine(Especial());

							atacipationactiontime = 0;			

						}
				}

				// Decremented after the checks above, so the negative value is seen on the next
				// step.
				if(atacipationactiontime > 0)atacipationactiontime -= Time.deltaTime;
			}
			// Turns to face the player at rotspeed: plans 0 and 1 within distMax, plans 2 and 3
			// within 20 units.
			if(control)
			if(randomattack == 0 || randomattack == 1)
				if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)//MOVEMENT2
				{		
					Quaternion rotcheck = new Quaternion();
					if(Player != null) 
						rotcheck = Quaternion.LookRotation ((Player.position - myTransform.position), transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp (myTransform.rotation, rotcheck, rotspeed * Time.deltaTime);
				}

				if(control)
				if(randomattack == 2 || randomattack == 3)
					if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)//MOVEMENT2
				{
					Quaternion rotcheck = new Quaternion();
					if(Player != null)
						rotcheck = Quaternion.LookRotation ((Player.position - myTransform.position), transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp (myTransform.rotation, rotcheck, rotspeed * Time.deltaTime);
				}

				// Keeps facing the player while a windup still counts down but the attack flag has
				// been cleared.
				if(control)
				if(atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 )
					if(atacipationactiontime > 0)//MOVEMENTAtacada
					{			
						Quaternion rotcheck = new Quaternion();
						if(Player != null)
							rotcheck = Quaternion.LookRotation ((Player.position - myTransform.position), transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, rotcheck, rotspeed * Time.deltaTime);
					}
		}//destroyfinal
	}


	/// <summary>
	/// Running as a coroutine lets the hits latch reset 0.05 s later, so one contact counts only
	/// once. Any other trigger in that window is ignored too, except Fire.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger) {	

		// Fire contact turns the boss to a random yaw within 50 degrees of hitrot's yaw, then
		// blocks player-facing turns for the cooldown.
		if(rodaraocolidirTime == 0)if(colliderTrigger.tag == "Fire")
		{	
			rodaraocolidirTime = rodaraocolidirCooldown;	
			Quaternion hitrot = Quaternion.LookRotation ((-transform.position),colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler (transform.rotation.x,Random.Range(hitrot.eulerAngles.y-50,hitrot.eulerAngles.y+50),transform.rotation.z);
		}

		// A stun ignores invulnerability: it costs one resistance and gives a half knockback, but
		// no life.
		if (Berserker == 0)if (scapetimer == 0)if (hits == 0)if (colliderTrigger.gameObject.name == "KiBlastStun") {
			resistencia --;
			hits ++;
			movetoback = movetobackcooldown [0]/2;
		}

		if (invuneravel == 0) {
						
			// control is cleared and restored within this block, so it ends true. The hit costs
			// one life and four resistance, gives a full knockback, and leaves a parented smoke
			// effect.
			if (Berserker == 0)if (scapetimer == 0) if(hits == 0)if (colliderTrigger.gameObject.name == "ImpulsePunch") {
				control = false;
				vida --;
				hits ++;
				GetComponent<EnemyAnimatorAdventure>().hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown [0];

				GameObject AnimSlideInstance;
				AnimSlideInstance = Instantiate (groundSmokeSlide, transform.position, transform.rotation) as GameObject;
				AnimSlideInstance.transform.parent = transform;
			}

			if (Berserker == 0)if (scapetimer == 0) if(hits == 0)if (colliderTrigger.gameObject.name == "ImpulseKiblast") {
				resistencia --;
				vida --;
				hits ++;
				GetComponent<EnemyAnimatorAdventure>().hit = true;
				movetoback = movetobackcooldown [0];



			}
			
			// A special hit also lands through berserk and escape, and it cancels every running
			// action before applying a heavy knockback.
			if(hits == 0)if (colliderTrigger.gameObject.name == "ImpulseEspecial") {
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
				vida --;
				hits ++;
				GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
				movetoback = movetobackcooldown [1];
			}
		}

		yield return new WaitForSeconds(0.05f);
		hits = 0;
	}

	/// <summary>
	/// inattacktimer equal to the combo time blocks new attack decisions until the combo could have
	/// finished.
	/// </summary>
	public virtual void Combo () {
		antecipationaction = 2;
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	/// <summary>
	/// Spawns the combo hitbox at the target only when in control and not invulnerable. Four punch
	/// effects then show in turn, each after 0.1 s and for 0.1 s (0.8 s in total), with speedbody
	/// hidden meanwhile. A new plan is picked, and 0.5 s later the attack flags clear.
	/// </summary>
	public virtual IEnumerator Punchs () {
		combotimer = 0;

		GetComponent<EnemyAnimatorAdventure>().combo = true;	

		int randanim;
	   	randanim = 0;

		if(control == true)
		if(invuneravel == 0){
		GameObject spawnInstance;
		spawnInstance = Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;
			spawnInstance.transform.parent = transform;
		}

		int r = 0;
		while(r < 4){
			speedbody.active= false;
			if(r == 0){
				yield return new WaitForSeconds(0.1f);
						punchseffects[r].active = true;
						

			}
			if(r == 1){
				yield return new WaitForSeconds(0.1f);
						punchseffects[r].active = true;
						
			}
			if(r == 2){
				yield return new WaitForSeconds(0.1f);
						punchseffects[r].active = true;
						
			}
			if(r == 3){
				yield return new WaitForSeconds(0.1f);
						punchseffects[r].active = true;
						
			}
			
			yield return new WaitForSeconds(0.1f);
			punchseffects[r].active = false;
			Debug.Log(randanim);
			r++;
		}
		speedbody.active= true;

		randomattack = Random.Range(0,4);

		yield return new WaitForSeconds(0.5f);

			atacando = false;
			GetComponent<EnemyAnimatorAdventure>().combo = false;
			wait = 0;

	}

	/// <summary>
	/// The projectile spawns after kiblastcooldown, as kiblasttimer also runs out, and only if the
	/// boss still has control and is not invulnerable then.
	/// </summary>
	public virtual IEnumerator Kiblast ()
	{

		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds (kiblastcooldown);
				if(control == true)
			if(invuneravel == 0)
		Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
		randomattack = Random.Range(0,4);

		wait = 0;
	}

	/// <summary>
	/// Turns on berserk and the special animation, spawns the special after 1 s, and clears the
	/// animation when especialcooldown has passed in total, provided that value is at least 1.
	/// </summary>
	public virtual IEnumerator Especial ()
	{

		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimatorAdventure>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds (1);//especialON
				if(control == true)
			if(invuneravel == 0)
		Instantiate (especialObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds (especialcooldown-1);
		randomattack = Random.Range(0,4);//especialON
		GetComponent<EnemyAnimatorAdventure>().especial = false;
		wait = 0;
	}

	/// <summary>
	/// The extra second of pause covers the 1 s delay before the dash countdown and berserk begin.
	/// </summary>
	public virtual IEnumerator Dash ()
	{

		antecipationaction = antecipationactioncooldown + 1;
		yield return new WaitForSeconds (1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Zeroes dashtimer at once so the dash branch stops. The power-punch animation stays on for
	/// 0.5 s, and then the attack state clears and a new plan is picked.
	/// </summary>
	public virtual IEnumerator AttackPunch () {

		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimatorAdventure>().powerPunch = true;
				if(control == true)
			if(invuneravel == 0)
		Instantiate (dashObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds (0.5f);
		//ponch attack
		GetComponent<EnemyAnimatorAdventure>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0,4);
	}

	/// <summary>
	/// Called every step while health is at zero or below; the call counter keeps the orb to one,
	/// and the object is destroyed one second later.
	/// </summary>
	public virtual void MenosVida (){
		if(call == 0)Instantiate (esfera, myTransform.position, esfera.transform.rotation);
		call ++;
		Destroy(gameObject,1);
	}

	public virtual void Main () {
	}
}
