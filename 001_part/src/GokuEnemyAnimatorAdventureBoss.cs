/*
 * Runs one enemy's behaviour in physics steps as a set of countdown timers. FixedUpdate copies
 * those timers into EnemyAnimatorAdventure and counts them down. From randomattack (0 to 3) and
 * the distance to Player, it then chooses whether to walk, turn, wind up or attack. The attack
 * coroutines set timers that FixedUpdate runs, and each one rerolls randomattack when it finishes.
 * OnTriggerEnter lowers vida and resistencia on named hits and starts a backward push through
 * movetoback. resistencia below zero starts a recovery stun and then an escape run, and vida at
 * zero calls MenosVida.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GokuEnemyAnimatorAdventureBoss : MonoBehaviour {
	
	/// <summary>
	/// Master gate for timer ticking, movement, turning and attacks. It becomes true once
	/// InicialAnimAdventureMode reports inactive, and it is forced off while falling, recovering or
	/// destroyed.
	/// </summary>
	public bool control;
	/// <summary>
	/// True while an attack is wound up or running. It blocks walking, and the coroutines, timer
	/// expiries and invulnerability clear it.
	/// </summary>
	public bool atacando;
	public int vida;
	
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	
	/// <summary>
	/// Invulnerability countdown, set from invunecooldown when resistencia drops below zero. While
	/// it is above zero, Impulse hits are ignored, combo and dash stepping pause and atacando is
	/// cleared every step.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	
	/// <summary>
	/// Lowered by 1 for KiBlastStun or ImpulseKiblast and by 4 for ImpulsePunch or ImpulseEspecial,
	/// then refilled from resistenciavalue. With resistenciavalue 5, one ImpulsePunch leaves 1 and
	/// a second leaves -3, which starts recovery.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Recovery countdown. Above zero it holds control off and freezes dist; going negative
	/// triggers the escape; zero means no recovery is running.
	/// </summary>
	public float recomporresisttimer;
	public float resistenciacooldown;
	
	public float speed;
	public float rotspeed;
	public float dashspeed;

	public GameObject target;

	public	Transform targetray;
	public	float raydist;
	public	float inattacktimer;

	public	float	combotimer;
	public	float	combocooldown;
	public	GameObject comboObj;
	
	public	float	dashtimer;
	public	float	dashcooldown;
	public	GameObject dashObj;
	public  GameObject dasheffectobj;

	public	float	kiblasttimer;
	public	float	kiblastcooldown;
	public	GameObject kiblastObj;
	
	public	float	especialtimer;
	public	float	especialcooldown;
	public	GameObject especialObj;

	/// <summary>
	/// Knockback countdown. While it is above zero the body is pushed backward at movetobackforce,
	/// and on expiry the EnemyAnimatorAdventure hit flags are cleared. movetobackcooldown needs
	/// index 0 for ordinary hits (KiBlastStun uses half of it) and index 1 for ImpulseEspecial.
	/// </summary>
	public	float	movetoback;
	public	float[]	movetobackcooldown;
	public	float	movetobackforce;
	/// <summary>
	/// Set after touching a "Fire" trigger. While it is above zero, another Fire turn and the
	/// look-at-player turns are blocked.
	/// </summary>
	public	float	rodaraocolidirTime;
	public	float	rodaraocolidirCooldown;
	
	/// <summary>
	/// Wind-up countdown taken from atacipationactioncooldown[randomattack], so that array needs at
	/// least four entries. The attack fires on the step the value goes negative.
	/// </summary>
	public	float	atacipationactiontime;
	public	float[]	atacipationactioncooldown;

	/// <summary>
	/// Becomes 1 once a wind-up has started, so a new one is not set every step. The coroutines and
	/// leaving the attack range reset it.
	/// </summary>
	public	int		wait;
	public	float	waitreturn;
	
	/// <summary>
	/// Pause countdown. While it is above zero, the movement and attack-choice blocks in
	/// FixedUpdate are skipped, but running timers still tick.
	/// </summary>
	public	float	antecipationaction;
	public	float	antecipationactioncooldown;
	
	public	float	scapetimer;
	public	float	scapecooldown;
	
	public	float	jumpbacktimer;
	public	float	jumpbackcooldown;
	
	public	float	slide; 
	public	float	slidecooldown;
	
	/// <summary>
	/// While above zero, invuneravel is forced to 0 every step. KiBlastStun, ImpulsePunch and
	/// ImpulseKiblast hits are ignored, though ImpulseEspecial is not.
	/// </summary>
	public	float	Berserker; 
	public	float	Berserkercooldown;
	
	public	bool destroyed;
	public	GameObject destroyedObj;
	
	public	float dist;
	public	float distMax;
	public	float distMin;
	
	/// <summary>
	/// Chooses the behaviour. Modes 0 and 1 walk in and attack within distMin with Combo or
	/// Kiblast. Modes 2 and 3 attack from 15 to 20 units with Dash or Especial, and react randomly
	/// when closer than distMin.
	/// </summary>
	public	int randomattack;
	
	public	LayerMask layermask;
	/// <summary>
	/// A 5 degree yaw step. The ray loops apply it up to eleven times, fanning rays from
	/// targetray's forward out to 50 degrees to one side.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	
	public Vector3 InitialRotaion;
	public 	Vector3 poss;
	
	/// <summary>
	/// When set, pointtomove is re-picked near initialPosition each time the enemy comes within 10
	/// units of it.
	/// </summary>
	public	bool moveinfixedarea;
	public	Vector3 initialPosition;
	public	float areasize;
	public	Vector3 pointtomove;
	public	float disttopoint;
	
	public	float rot;
	
	public	Vector3 posplayer;
	public	float newdist;
	
	public	GameObject[] punchseffects;
	
	public	GameObject speedbody;
	
	public	int inimigosmortos;
	
	/// <summary>
	/// Becomes 1 when a hit is accepted, which blocks further hits until OnTriggerEnter resets it
	/// 0.05 seconds later.
	/// </summary>
	public	int	 hits;
	
	public	GameObject groundSmokeSlide;
	public	GameObject RockCrushHitImpact;
	/// <summary>
	/// Lets RockCrushHitImpact spawn only once per knockback; it is re-armed when movetoback
	/// expires.
	/// </summary>
	public	int	 callrockcrush;
	
	public	bool caindo;
	public	Vector3	 caindoRotation;
	/// <summary>
	/// 0 until a fall starts. 1 tilts the body and moves it forward, 2 tilts it the other way and
	/// moves it back, and the first choice sticks for the rest of the fall.
	/// </summary>
	public	int		 caidoDirection;
	
	public	GameObject esfera;
	/// <summary>
	/// Counts MenosVida calls so esfera is spawned only on the first one.
	/// </summary>
	public	int	 call;
	
	public void Start () 	
	{	
		// Needs an object tagged "Player" in the scene, otherwise .transform throws here.
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		// Start rerolls the integer Range (0, 360) as a random starting yaw from 0 to 359 degrees.
		InitialRotaion.y = Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		// The integer overload excludes the upper bound, giving 0 to 3.
		randomattack = Random.Range(0, 4);
		initialPosition = transform.position;
		// The float overload with an initialPosition.x of 10 gives an x from -5 to 25, and the
		// same ±15 spread applies to z. Height comes from the player.
		pointtomove = new Vector3(Random.Range(initialPosition.x - 15, initialPosition.x + 15), Player.position.y, Random.Range(initialPosition.z - 15, initialPosition.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
	}
	
	public void FixedUpdate () 
	{
		if (!this.GetComponent<InicialAnimAdventureMode>().active)
			control = true;
		if(control)
		{
			// Mirrors the internal timers into slots 1 to 10 of EnemyAnimatorAdventure's timers
			// array, so the array needs at least 11 entries. Slots 8 and 9 both receive
			// movetoback.
			this.GetComponent<EnemyAnimatorAdventure>().timers[1] = combotimer;
			this.GetComponent<EnemyAnimatorAdventure>().timers[2] = dashtimer;
			this.GetComponent<EnemyAnimatorAdventure>().timers[3] = kiblasttimer;
			this.GetComponent<EnemyAnimatorAdventure>().timers[4] = especialtimer;
			this.GetComponent<EnemyAnimatorAdventure>().timers[5] = scapetimer;
			this.GetComponent<EnemyAnimatorAdventure>().timers[6] = recomporresisttimer;
			this.GetComponent<EnemyAnimatorAdventure>().timers[7] = dist;
			this.GetComponent<EnemyAnimatorAdventure>().timers[8] = movetoback;
			this.GetComponent<EnemyAnimatorAdventure>().timers[9] = movetoback;
			this.GetComponent<EnemyAnimatorAdventure>().timers[10] = jumpbacktimer;
		}
		
	inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		
	// While control is off (intro, stagger, fall, defeat), the five attack and escape timers are
	// zeroed every step and the attacking flag is released, so none of them carries over past a
	// stun.
	if(!control || caindo || destroyed || recomporresisttimer > 0)
	{
		dashtimer = 0;
		combotimer = 0;
		especialtimer = 0;
		scapetimer = 0;
		kiblasttimer = 0;
		atacando = false;
	}
			
	myTransform = transform;
	// Used below to decide when to re-pick the wander point.
	disttopoint = Vector3.Distance(myTransform.position, pointtomove);

	//caindo
		if(!caindo)
		{
			Vector3 groundpos = transform.position;
			// Outside a fall the body is pinned to height -1.53 every step.
			groundpos.y = -1.53f;
			transform.position = groundpos;
		}
		
			// Clears the x and z quaternion components each step except while falling, leaving a
			// rotation about the vertical axis.
			Quaternion rotz = transform.rotation;
			if(!caindo) rotz.z = 0;
			transform.rotation = rotz;
			Quaternion rotx = transform.rotation;
			if(!caindo) rotx.x = 0;
			transform.rotation = rotx;
			
		
		// Lerp uses t = deltaTime × speed/2. With speed 4 and a 0.02 s step, the x angle closes 4%
		// of the remaining gap each step.
		if(caindo)
		{
			control=false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if(movetoback==0)
			{
				if (caidoDirection == 0)
					caidoDirection = 1;
				
				if(caidoDirection == 1)
				{
					var rot = 0.0f;
					rot = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);
				
					var trfrot1 = transform.eulerAngles;
				
					trfrot1.x = rot;
				
					transform.eulerAngles = trfrot1;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if(movetoback>0 || destroyed == true)
			{
				if (caidoDirection == 0)
					caidoDirection = 2;
				
				if(caidoDirection == 2)
				{
					
					// Resetting movetoback to 1 every step keeps the backward push from expiring
					// for as long as the fall lasts.
					movetoback=1;
					
					var rot = 0.0f;
					rot = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed/2);
					
					var trfrot = transform.eulerAngles;
				
					trfrot.x = rot;
				
					transform.eulerAngles = trfrot;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}

	//raycast
	Vector3 translat;
			
	// Rebuilt each step from targetray and then rotated by the ray loops below.
	translat = targetray.forward;
	RaycastHit hit;
	
	//integridade
	if (vida <= 0)
	{
		// This runs on every step while vida is at or below zero; the call counter in MenosVida
		// keeps esfera from spawning again.
		MenosVida();
		destroyed = true;
	}
	
	if(destroyed == true)
	{
		control=false;
		destroyedObj.active = true;
		transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime ); 
		dist = 0;
	}

	if(moveinfixedarea == true && disttopoint < 10)
	{
		// The y offset is replaced by the player's height, so only the horizontal offset stays
		// within areasize.
		pointtomove = initialPosition + (Random.insideUnitSphere * areasize);
		pointtomove.y = Player.position.y;
	}
	
	
	
	if(destroyed != true)
	{
		// During recovery dist keeps its last value, and after destruction it stays 0.
		if (Player != null && recomporresisttimer == 0 && destroyed == false)
			dist = Vector3.Distance(myTransform.position, Player.position);

	if (resistencia < 0)
	{
		Debug.Log("aaaaaa");
		recomporresisttimer = resistenciacooldown;
		resistencia = resistenciavalue;
		invuneravel = invunecooldown;
	}
	// Together with the zeroing block above, this holds every attack timer at 0 until the recovery
	// ends.
	if (recomporresisttimer > 0)
	{
		recomporresisttimer -= Time.deltaTime;
		control=false;
	}
	// Recovery ends when the timer goes negative. The boss then picks a random heading and flees.
	// poss is 50 units along the new forward direction, measured from the boss.
	if (recomporresisttimer < 0)
	{
		var rod = Random.Range(0, 360);
		var rotepv = transform.eulerAngles;
		rotepv.y = rod;
		transform.eulerAngles = rotepv;
		scapetimer = scapecooldown;
		recomporresisttimer = 0;
		poss = transform.position + transform.forward * 50;
		control=true;
	}
	// atacando is released on every invulnerable step, so an attack in progress loses its flag.
	if (invuneravel > 0)
	{
		atacando = false;
		invuneravel -= Time.deltaTime;
	}
	if (invuneravel < 0)
	{
		invuneravel = 0;
	}
	
	
	// Only ticked while control is on, so stuns freeze these cooldowns.
	if (control == true)
	{
		if (antecipationaction > 0) 
			antecipationaction -= Time.deltaTime;
		if (antecipationaction < 0)
			antecipationaction = 0;
	
	if (inattacktimer > 0)
		inattacktimer -= Time.deltaTime;
	if (inattacktimer < 0)
		inattacktimer = 0;
	
	//Combo
	if (invuneravel == 0)
	{
		// Steps forward and casts the ray fan with length 1. A hit starts Punchs, which zeroes
		// combotimer before its first yield. If nothing is hit but the player is within 2 units,
		// -0.1 forces the end branch below.
		if (combotimer > 0)
		{
			combotimer -= Time.deltaTime;
			
			var contpowerpunch = 0;
			
			if (Player != null)
				posplayer = Player.position;
			
			newdist = Vector3.Distance(transform.position, posplayer);
			
			if(contpowerpunch == 0)
				transform.Translate(Vector3.forward * Time.deltaTime * speed);

			for (var contpower=0; contpower<= 10; contpower++)
			{
				Debug.DrawRay(targetray.position, translat * 1, Color.yellow);
				if(contpowerpunch == 0)
				{
					if (Physics.Raycast(targetray.position, translat, out hit, 1 ,layermask))
					{
					
						StartCoroutine(Punchs());
						contpowerpunch = 1;
					}
					translat = stepAngle * translat;
				}
			}
			
			if(contpowerpunch == 0 && newdist < 2)
			{
				combotimer = -0.1f;
				contpowerpunch = 1;
			}
			
		}
		
		
	}
		// Reached by running out or by the forced -0.1, so a combo that hits nothing still ends in
		// Punchs.
		if (combotimer < 0)
		{
		wait = 0;
		
		StartCoroutine(Punchs());
		
		combotimer = 0;
		}
	if (kiblasttimer > 0)
		kiblasttimer -= Time.deltaTime;
	// Expiry of the Kiblast timer is what frees atacando for mode 1.
	if (kiblasttimer < 0)
	{
		atacando = false;
		kiblasttimer = 0;
	}
	
	
	//Dash
	if (invuneravel == 0)
	{
		// Runs the dash at dashspeed with dasheffectobj shown and casts the fan with length
		// raydist. AttackPunch zeroes dashtimer at once on a hit; within 2 units without a hit,
		// -0.1 ends the dash through the branch below.
		if (dashtimer > 0)
		{
			
			dasheffectobj.active = true;
			dashtimer -= Time.deltaTime;
			transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
			
			var contpow = 0;
			
			if (Player != null)
			posplayer = Player.position;
			
			newdist = Vector3.Distance(transform.position, posplayer);
			
			for (var contpower=0; contpower<= 10; contpower++)
			{
				Debug.DrawRay(targetray.position, translat * raydist, Color.green);
				if(contpow == 0)//só pode rodar uma vez então o valor passa pra 1 
	  			{
					if (Physics.Raycast(targetray.position, translat, out hit, raydist ,layermask))
					{
						StartCoroutine(AttackPunch());
						contpow = 1;
					}
				}
				translat = stepAngle * translat;
			}
			
			if(contpow == 0 && newdist < 2)
			{
				dashtimer = -0.1f;
				contpow = 1;
			}
		}
	}
	
		if (dashtimer < 0)
		{
		dasheffectobj.active = false;
		wait = 0;
		
		StartCoroutine(AttackPunch());
		
		dashtimer = 0;
		}
	if (especialtimer > 0)
		especialtimer -= Time.deltaTime;
	if (especialtimer < 0)
	{
		atacando = false;
		especialtimer = 0;
	}
	
	if (rodaraocolidirTime > 0)
	{
		rodaraocolidirTime -= Time.deltaTime;
	}
	if (rodaraocolidirTime < 0)
	{
		rodaraocolidirTime = 0;
	}
	
	//despercionar
	if (Berserker > 0)
	{
		invuneravel = 0;
		Berserker -= Time.deltaTime;
	}
	if (Berserker < 0)
	Berserker = 0;
	
	//escapar
	if (scapetimer > 0)
	if ( combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
	{
		dasheffectobj.active = true;
		transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
		var tarq= Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
		transform.rotation = Quaternion.Slerp(myTransform.rotation, tarq, Time.deltaTime);
		scapetimer -= Time.deltaTime;
	}
	if (scapetimer < 0)
	{
		dasheffectobj.active = false;
		scapetimer = 0;
	}
	// Past 25 units on x or z the backward jump is cancelled, so it cannot carry the body further
	// out.
	if (transform.position.x > 25)
		jumpbacktimer = 0;
	if (transform.position.z > 25)
		jumpbacktimer = 0;
	if (transform.position.x < -25)
		jumpbacktimer = 0;
	if (transform.position.z < -25)
		jumpbacktimer = 0;
	
	//JumpBack
	if (jumpbacktimer > 0)
	{
		jumpbacktimer -= Time.deltaTime;
		transform.Translate(-Vector3.forward * Time.deltaTime * speed);
	}
	if (jumpbacktimer < 0)
		jumpbacktimer = 0;
	
	//Slide
	if (slide > 0)
		if (combotimer == 0 || dashtimer == 0)
	{
		transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
		slide -= Time.deltaTime;
	}
	if (slide < 0)
	{
		slide = 0;
		atacando = false;
	}
	}
	
	
	// Without an active attack, a negative wind-up is clamped to 0 here, so it can only fire when
	// atacando is true.
	if(atacando == false)
	{
		if(atacipationactiontime <= 0 && wait >0)
		{
			atacipationactiontime = 0;
			wait = 0;
		}
			
		if (atacipationactiontime <= 0)
			atacipationactiontime = 0;
	}
	// Runs whether or not control is on, so knockback continues through stuns.
	if (movetoback > 0)
	{
		movetoback -= Time.deltaTime;
		transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime ); 	
	}
	if(movetoback < 0)
	{
		movetoback = 0;
		this.GetComponent<EnemyAnimatorAdventure>().hit = false;
		this.GetComponent<EnemyAnimatorAdventure>().hit1 = false;
		this.GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
		
		callrockcrush=0;
	}
	
	// Spawns the impact, parented to the enemy, in the last 0.1 seconds of a knockback taken while
	// invulnerable.
	if(callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f)
	{
		callrockcrush=callrockcrush+1;
		var rockhitcrush = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
		rockhitcrush.transform.parent = transform;
	}

	if (control == true && antecipationaction == 0)
	{	
	//Movement
		if(randomattack == 0 || randomattack == 1)
			if (atacando != true && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
			{
				transform.Translate(Vector3.forward * speed * Time.deltaTime); 
				var targetRotation= Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
				transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rot * Time.deltaTime);
			}
		if(randomattack == 2 || randomattack == 3)
		{
			var contpoof=0;
			// Up close and idle, modes 2 and 3 pick 0 to 2 at random: escape, jump back or Combo.
			// Each choice sets a 2 second pause.
			if (atacando != true && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && contpoof == 0)
			{
				var choice = Random.Range(0, 3);
				Debug.Log(choice);
				if(choice == 0)
				{
					scapetimer = scapecooldown;
					antecipationaction = 2;
				}
				if(choice == 1)
				{
					jumpbacktimer = jumpbackcooldown;
					antecipationaction = 2;
				}
				if(choice == 2)
				{
					antecipationaction = 2;
					atacando = true;	
					Combo();
				}
				
				
				
				contpoof = contpoof+1;
				Debug.Log(contpoof);
			}
			
			// Farther than distMin, modes 2 and 3 wander toward pointtomove like modes 0 and 1.
			if (atacando != true && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
			{	
				transform.Translate(Vector3.forward * speed * Time.deltaTime); 
				var targetRotation= Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
				transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rot * Time.deltaTime);
			}
		}

		
	}
	if (control == true && antecipationaction == 0)
	{	
	//Attack
	
	if (invuneravel == 0 && scapetimer == 0)
	{
		// A wind-up starts only from 0. With atacipationactioncooldown[0] at 1, a player inside
		// distMin gives one second of wind-up with wait at 1, then Combo fires once the value is
		// negative.
		if(atacipationactiontime == 0)
		if(randomattack == 0 || randomattack == 1)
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
			}
			
		else
		{
			wait = 0;
			atacando = false;
		}
		}
		
		if(atacipationactiontime == 0)
		if(randomattack == 2 || randomattack == 3)
		{
			// The ranged modes only wind up while the player is between 15 and 20 units away;
			// outside that band wait and atacando are cleared.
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
			}
			
		else
		{
			wait = 0;
			atacando = false;
		}
		}
		
		// Each mode launches only when no attack, escape or jump-back timer is running, and the
		// wind-up is reset either way.
		if (atacando == true && atacipationactiontime < 0)
		{
			if (inattacktimer == 0)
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
	}
		
		// The wind-up only counts down while control is on and no pause is active.
		if (atacipationactiontime > 0)
		atacipationactiontime -= Time.deltaTime;
	
	}
	if (control == true)
	{
	//Look At Player
	if(randomattack == 0 || randomattack == 1)
		if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0)
		if (dist < distMax)
		{
			Quaternion targetRotation = default(Quaternion);
			if (Player != null)
			targetRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
			transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
		}
		
		if(randomattack == 2 || randomattack == 3)
		if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0)
		if (dist < 20)
		{
			Quaternion targetRotation = default(Quaternion);
			if (Player != null)
			targetRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
			transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
		}
		// Also keeps facing the player during a wind-up that has not yet set atacando.
		if (atacando == false)
		if (invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && atacipationactiontime > 0)
		{
			Quaternion targetRotation = default(Quaternion);
			if (Player != null)
			targetRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
			transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
		}
	}
	}
	}

		//Rodar a colidir
public IEnumerator OnTriggerEnter (Collider colliderTrigger)
{
	if(rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
	{
		rodaraocolidirTime = rodaraocolidirCooldown;
		// The new yaw is drawn within 50 degrees either side of hitrot's yaw.
		var hitrot= Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
		transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50 , hitrot.eulerAngles.y + 50 ), transform.rotation.z);
	}
	if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
	{
		resistencia -= 1;
		hits += 1;
		// A KiBlastStun hit costs 1 resistencia but no vida and pushes back for half the usual
		// time.
		movetoback = movetobackcooldown[0]/2;
	}
	
	
	if (invuneravel == 0)
	{
		if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
		{
			control = false;
			vida -= 1;
			hits += 1;
			this.GetComponent<EnemyAnimatorAdventure>().hit1 = true;
			control = true;
			resistencia -= 4;
			movetoback = movetobackcooldown[0];
			// A smoke effect is spawned and parented to the enemy so it follows the slide.
			var slidesmoke = Instantiate(groundSmokeSlide, transform.position, transform.rotation);
			slidesmoke.transform.parent = transform;
		}

		if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
		{
			resistencia -= 1;
			vida -= 1;
			hits += 1;
			this.GetComponent<EnemyAnimatorAdventure>().hit = true;
			movetoback = movetobackcooldown[0];
		
		}

		//Especial Impacto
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
			vida -= 1;
			hits += 1;
			this.GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
			movetoback = movetobackcooldown[1];
		}
		
	}
	
	yield return new WaitForSeconds (0.05f);
	hits=0;
}
	
/// <summary>
/// The 2 second pause blocks new choices while the combo run still ticks in FixedUpdate.
/// inattacktimer set to the same length blocks other attacks and turning.
/// </summary>
public void Combo()
	{
		antecipationaction = 2;
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	
public IEnumerator Punchs()
	{
	// Zeroed before the first yield so the calling step sees the combo as finished.
	combotimer = 0;
		this.GetComponent<EnemyAnimatorAdventure>().combo = true;
		
		int randanim;
		randanim=0;
		if (control == true && invuneravel == 0)
		{
		var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
		combo.transform.parent = transform;
		}	
		
		// Shows each of the four punchseffects after 0.1 seconds and hides it 0.1 seconds later,
		// about 0.8 seconds in total. punchseffects needs at least four entries.
		for (int r=0; r < 4; r++)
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
			Debug.Log(randanim);
		}
		
		speedbody.active = true;
		
		// The next behaviour is rolled before the final 0.5 second wait, after which atacando and
		// wait are released.
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		this.GetComponent<EnemyAnimatorAdventure>().combo = false;
		wait = 0;
	}
	
	public IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
			
			// The projectile spawns only after the full cooldown and only if control is on and the
			// enemy is not invulnerable at that moment.
			yield return new WaitForSeconds (kiblastcooldown);
			
		if (control == true && invuneravel == 0)
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}
		
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	
	
	public IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		this.GetComponent<EnemyAnimatorAdventure>().especial = true;
		// Berserker suppresses invulnerability and most hits while the special runs. especialObj
		// spawns after 1 second and the flag clears after especialcooldown in total.
		Berserker = Berserkercooldown;
		
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
			
			yield return new WaitForSeconds (1);
			if (control == true && invuneravel == 0)
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
			
			
			yield return new WaitForSeconds (especialcooldown - 1);
			randomattack = Random.Range(0, 4);
			this.GetComponent<EnemyAnimatorAdventure>().especial = false;
		wait = 0;
	}
         
     

    public IEnumerator Dash()
	{
		// Pauses for one second longer than the other attacks. The dash run itself is started by
		// setting dashtimer and is driven by FixedUpdate.
		antecipationaction = antecipationactioncooldown + 1;
			yield return new WaitForSeconds (1);
		Berserker = Berserkercooldown;
		
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	public IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		// Zeroed before the first yield, so the dash stops on the same step it connects.
		dashtimer = 0;
		this.GetComponent<EnemyAnimatorAdventure>().powerPunch = true;
		
		if (control == true && invuneravel == 0)
		{
			Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
			// After half a second the wind-up, flags and dash effect are cleared and a new
			// behaviour is rolled.
			yield return new WaitForSeconds (0.5f);
			this.GetComponent<EnemyAnimatorAdventure>().powerPunch = false;
			atacipationactiontime = 0;
			atacando = false;
			wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}
	
	public	void	MenosVida() 
	{ 
		// myTransform is assigned in FixedUpdate before this is called there. The object is
		// removed one second after each call.
		if(call == 0)
		Instantiate(esfera, myTransform.position, esfera.transform.rotation);
		call=call+1;
		
		Destroy(gameObject, 1);
	}
	public void Main()
	{
	}
}
