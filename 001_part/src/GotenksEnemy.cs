/*
 * Drives one enemy fighter in a Unity scene. Start seeds its heading, wander point and first
 * attack type, then FixedUpdate runs each physics step as a state machine built from float
 * countdown timers, where zero means that state is idle. randomattack picks combo, ki blast, dash
 * or special: FixedUpdate counts a windup down and launches the matching coroutine, which sets
 * timers that FixedUpdate counts out and later rerolls the type and clears wait. OnTriggerEnter
 * applies hits from named or tagged colliders, and resistencia falling below zero starts a
 * knockdown, invulnerable recovery and an escape dash. The kill counter lives in PlayerPrefs under
 * InimigosMortos.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GotenksEnemy : MonoBehaviour {
	/* Gotenks */
	//------------------------Classe-------------------------//
	
	public bool control;
	public bool atacando;
	
	//------------------------Vida Variaveis-------------------------//
	
	public int vida;
	
	//------------------------Moves Variaveis-------------------------//
	 
	 public Transform Player;
	 public Transform myTransform;
	 /// <summary>
	 /// Legacy Animation component indexed by clip name, so clips such as dash_001, PowerPunch,
	 /// caido_001, HitImpact, Hit and Hit_001 must exist on it.
	 /// </summary>
	 public Animation anim;
	
	//------------------------Resistencia Variaveis-------------------------//
	
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Stun budget: ImpulsePunch and ImpulseEspecial remove 4, KiBlastStun and ImpulseKiblast
	/// remove 1, and only a value below zero starts a knockdown. Example: from 3, one ImpulsePunch
	/// leaves -1 and the next step knocks down.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Knockdown countdown; the fall clip plays while it is between 1 and 3, and when it drops
	/// below zero the escape dash starts.
	/// </summary>
	public float recomporresisttimer;
	public float resistenciacooldown;
	
	/* Skills */
	
	//------------------------Move speed Variaveis-------------------------//
	
	public float speed;
	public float rotspeed;
	public float dashspeed;
	
	//------------------------Combo Variaveis-------------------------//
	
		public GameObject target; 
		/// <summary>
		/// Origin and forward axis for the 11-ray sweep used while chasing in combo and dash.
		/// </summary>
		public Transform targetray;
		
		public float raydist;
		/// <summary>
		/// Set by Combo, Kiblast, Especial and Dash to their cooldowns; while above zero it blocks
		/// wandering, turning toward the player and new windups.
		/// </summary>
		public float inattacktimer;
		
		public float combotimer; 
		public float combocooldown; 
		public GameObject comboObj;
		
	//------------------------Dash Variaveis-------------------------//
	
		public float dashtimer;
		public float dashcooldown; 
		public GameObject dashObj;
		public GameObject dasheffectobj; 
		
	//------------------------KI BLAST Variaveis-------------------------//
	
		public float kiblasttimer; 
		public float kiblastcooldown; 
		public GameObject kiblastObj;
		
	//------------------------ESPECIAL Variaveis-------------------------//
	
		public float especialtimer;
		public float especialcooldown; 
		public GameObject especialObj;
		
	//------------------------RODAR AO COLIDIR Variaveis-------------------------//
	
		public float movetoback; 
		/// <summary>
		/// Pushback durations by hit: index 0 for punch and ki blast hits (half of it for
		/// KiBlastStun), index 1 for ImpulseEspecial, so it needs at least two entries.
		/// </summary>
		public float[] movetobackcooldown;
		public float movetobackforce;
		
		public float rodaraocolidirTime;
		public float rodaraocolidirCooldown;
		
	//------------------------Recomeçar Variaveis-------------------------//
	
		public float atacipationactiontime;
		/// <summary>
		/// Windup seconds indexed by randomattack, so it needs at least four entries.
		/// </summary>
		public float[] atacipationactioncooldown;
		
		/// <summary>
		/// Latch set to 1 once a windup starts so the windup is not restarted each step; attack
		/// coroutines and the reset block set it back to 0.
		/// </summary>
		public int wait;
		
		/// <summary>
		/// While above zero, the movement and attack-selection blocks of FixedUpdate are skipped;
		/// each attack coroutine starts it.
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
		/// While above zero, invuneravel is forced to 0 each step and KiBlastStun, ImpulsePunch and
		/// ImpulseKiblast hits are ignored; ImpulseEspecial clears it.
		/// </summary>
		public float Berserker;
		public float Berserkercooldown;
	
	//------------------------Destroido Variaveis-------------------------//
	
		public bool destroyed;
		public GameObject destroyedObj;
		
	//------------------------Distancia Variaveis-------------------------//
	
		public float dist;
		public float distMax;
		/// <summary>
		/// Below this distance types 0 and 1 wind up and types 2 and 3 choose escape, jump back or
		/// combo; above it the enemy wanders.
		/// </summary>
		public float distMin;
	
		/// <summary>
		/// 0 combo, 1 ki blast, 2 dash, 3 special; rerolled by Punchs, Kiblast, Especial and
		/// AttackPunch.
		/// </summary>
		public int randomattack;
		
		//------------------------Angulo-------------------------//
		
		public LayerMask layermask;
		/// <summary>
		/// Five degrees of yaw per ray, so the 11 rays cover 0 to 50 degrees to one side of
		/// targetray.forward.
		/// </summary>
		public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
		
		//------------------------InicialRotation-------------------------//
		
		public Vector3 InitialRotaion;
		
		public Vector3 poss;
	
		/// <summary>
		/// Wander target, replaced once the enemy comes within 10 units of it.
		/// </summary>
		public Vector3 pointtomove;
		
		public float disttopoint;
		
		//------------------------Direção para o player-------------------------//
	
		public float rot;
		
		public Vector3 posplayer;
		public float newdist;
		
		//------------------------Soco Effeitos-------------------------//
		
		public GameObject[] punchseffects;
		
		//--------------------------------Speed Effect----------------------------//
	
		public GameObject speedbody;
		
	//-----------------------------Contador de Niveis---------------------------------//
	
		public int inimigosmortos;
		
	//--------------------------------------------------------------------//

  public virtual IEnumerator Start () {
	
  	// Requires an object tagged Player to exist when Start runs.
  	Player = GameObject.FindGameObjectWithTag("Player").transform;
  	InitialRotaion = transform.eulerAngles;
  	// Only the yaw is randomized; pitch and roll keep their scene values.
  	InitialRotaion.y = Random.Range(0,360);
  	transform.eulerAngles = InitialRotaion; 
		resistencia = resistenciavalue;
		destroyedObj.active  = false;
		dasheffectobj.active = false;
		
		// Integer Random.Range excludes the maximum, so the first type is 0 to 3.
		randomattack = Random.Range(0, 4);
		
		// First wander point lies in a 30 by 30 square centred on the player, at the player's
		// height.
		pointtomove = new Vector3 (Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));
		
		// The dash clip sits below the other layers so clips on higher layers, such as PowerPunch
		// on 3, take precedence.
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3 ;
		
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		
		// The enemy stays inert for two seconds after spawning, since the control-gated blocks of
		// FixedUpdate do nothing until control is set back.
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
  }

  /// <summary>
  /// Order matters: layers, ground clamp, death, wander point, knockdown, state timers, windup
  /// reset, pushback, movement choice, attack launch, then facing the player. Most timers decrement
  /// while positive and reset to zero once negative, and the reset runs in the same step the timer
  /// crosses zero.
  /// </summary>
  public virtual void FixedUpdate () {
  
  	inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
  	
 	// While invulnerable, hit and fall clips move to layers 9 and 10 so they override other clips;
 	// afterwards they return to 0 and dash to -1.
 	if(invuneravel > 0){
 	anim["caido_001"].layer = 9 ;
	anim["HitImpact"].layer = 10 ;
	anim["Hit"].layer = 10 ;
	anim["Hit_001"].layer = 10 ;
	anim["dash_001"].layer = 10 ;
	}
	
	if(invuneravel <= 0){
	anim["caido_001"].layer = 0 ;
	anim["HitImpact"].layer = 0 ;
	anim["Hit"].layer = 0 ;
	anim["Hit_001"].layer = 0 ;
	anim["dash_001"].layer = -1 ;
	}

	
	myTransform = transform;
				
				disttopoint = Vector3.Distance (myTransform.position, pointtomove);
				
	Vector3 groundPosition = transform.position;
	// Pins the enemy to a fixed ground height every step, discarding any vertical movement.
	groundPosition.y = -1.53f;
	transform.position = groundPosition;
	
	// Zeroes the z and then x quaternion components, holding the body upright while steering
	// changes yaw.
	Quaternion flatRotation = transform.rotation;
	flatRotation.z = 0;
	transform.rotation = flatRotation;
	
	flatRotation = transform.rotation;
	flatRotation.x = 0;
	transform.rotation = flatRotation;
				
	// direction is shared by the combo and dash sweeps below and is turned 5 degrees per ray
	// inside each loop.
	Vector3 direction = targetray.forward;
	RaycastHit hit = new RaycastHit();

  // MenosVida is called on every step while vida is zero or less.
  if(vida <= 0){
  MenosVida();
  destroyed = true;
  }

  // Once destroyed, control is dropped each step and the enemy keeps sliding backward with
  // destroyedObj shown.
  if(destroyed == true){
  	control = false;
  	anim.CrossFade("HitImpact", 0.3f, PlayMode.StopAll);
  	destroyedObj.active = true;
  	transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
  	
  }
  
  // The new point lies within 50 units of the world origin, not of the player; only its height
  // comes from the player.
  if(disttopoint < 10){
  pointtomove = Random.insideUnitSphere * 50;
  pointtomove.y = Player.position.y;
  
  }
 
  if(destroyed == false){
  	if(Player != null) dist = Vector3.Distance(myTransform.position, Player.position);
  	
  	// Restores the stun budget and starts both the knockdown timer and invulnerability; while
  	// Berserker runs it zeroes invuneravel each step, so no invulnerability window remains.
  	if(resistencia < 0){
  	print("aaaaaa");
  	recomporresisttimer = resistenciacooldown;
  	resistencia = resistenciavalue;
  	invuneravel = invunecooldown; 
  	}
  	
  	
  	
  	if(recomporresisttimer > 0){
  	
  	
  	// The fall clip plays only while the timer is strictly between 1 and 3 seconds; with
  	// resistenciacooldown 4, the first second shows no fall clip.
  	if(recomporresisttimer > 1 && recomporresisttimer < 3)
  	anim.CrossFade("caido_001", 0.3f, PlayMode.StopAll);
  	
  	recomporresisttimer -= Time.deltaTime;
  	
  	}	
  	
  	// Fires on the step the knockdown timer falls below zero. It sets a random heading and starts
  	// an escape dash toward poss, a world point 50 units ahead along that heading.
  	if(recomporresisttimer < 0){
  	
  		InitialRotaion.y = Random.Range(0,360);
  		transform.eulerAngles = InitialRotaion;
  		scapetimer = scapecooldown; 
  		recomporresisttimer = 0; 
  		poss = transform.position + transform.forward * 50; 
  	}
  	
  	// Counting invulnerability down also cancels any committed attack each step.
  	if(invuneravel > 0){
  	atacando = false;
  	invuneravel -= Time.deltaTime;
  	}
  	
  	if(invuneravel <= 0)
  	invuneravel = 0;
  	
  	// The getting-up clip plays during the last second of invulnerability.
  	if(invuneravel > 0 && invuneravel < 1)
  	anim.CrossFade("levantar", 0.3f, PlayMode.StopAll);
  	
  	if(control == true){
  	
  	
  	
  	/* ANTECIPATION ACTION Code */
  	
  	if(antecipationaction > 0)
  	antecipationaction -= Time.deltaTime;
  	
  	if(antecipationaction <= 0)
  	antecipationaction = 0;
  
  
  	
  	
  	/* INICIO DOS SPAMS Code */
  	
  	if(inattacktimer > 0)
  	inattacktimer -= Time.deltaTime;
  	
  	if(inattacktimer <= 0)
  	inattacktimer = 0;
  	
  	
  	
   
   	/* COMBO DE SOCOS Code */
  
  	if(invuneravel == 0)
  	if(combotimer > 0){
  	
  	// Each chase step moves forward at speed and sweeps 11 rays; the first ray hitting layermask
  	// starts Punchs, which zeroes combotimer at once and ends the chase.
  	combotimer -= Time.deltaTime;
  
  	int va = 0;
	if(Player != null) posplayer = Player.position;
  	newdist = Vector3.Distance(transform.position, posplayer);
  	
  	if(va == 0){
  	
  	transform.Translate(Vector3.forward * Time.deltaTime * speed);
	anim.CrossFade("dash_001", 0.3f, PlayMode.StopAll);
			
	}
			for(int i = 0; i < 11; i++){
			Debug.DrawRay(targetray.position, direction * raydist, Color.yellow);
			
				if(va == 0)
				if(Physics.Raycast(targetray.position, direction, out hit, raydist, layermask)) {
				
  				anim.Stop("dash_001");
  				
  				StartCoroutine(Punchs());
				    
				     
				va = 1;
				}
				direction = stepAngle * direction;
			
			}
  	
  			// With no ray hit and the player within 2 units, -0.1 routes into the block below,
  			// which starts the punches in this same step.
  			if(va == 0)
  			if(newdist < 2){
  			combotimer = -0.1f; 
  			va = 1;
  			} 

  	}
  	
  	// Also reached when the chase times out, so Punchs follows that case too.
  	if(combotimer < 0){
  		anim.Stop("dash_001");
  		wait = 0;
  		StartCoroutine(Punchs());
  		combotimer = 0;
  	} 
  	
  	
  	
  	/* KIBLAST Code */
  	
  	if(kiblasttimer > 0)
  	kiblasttimer -= Time.deltaTime;
  	
  	// The end of the ki blast clears atacando in the step the timer crosses zero.
  	if(kiblasttimer < 0){
  	atacando = false;
  	kiblasttimer = 0;
  	}
  	
  	
  	
  
  	
  	/* DASH Code */
  
  	if(invuneravel == 0)
  	if(dashtimer > 0){
  	
  	// Mirrors the combo chase at dashspeed with the effect shown; a ray hit or coming within 2
  	// units leads to AttackPunch, which zeroes dashtimer at once.
  	dasheffectobj.active = true;
  	dashtimer -= Time.deltaTime;
  	transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
  	anim.CrossFade("dash_001", 0.3f, PlayMode.StopAll);
  	int v = 0;
  	
	if(Player != null) posplayer = Player.position;
  	
  	newdist = Vector3.Distance(transform.position, posplayer);
  	
  	for(int i = 0; i < 11; i++){
			Debug.DrawRay(targetray.position, direction * raydist, Color.green);
			
			if(v == 0)
			if(Physics.Raycast(targetray.position, direction, out hit, raydist, layermask)) {
					
				anim.CrossFade("PowerPunch", 0.3f, PlayMode.StopAll);
				StartCoroutine(AttackPunch());
					
				     
				v = 1;
			}
		direction = stepAngle * direction;
		}
		
				
			if(v == 0)
  			if(newdist < 2){
  			dashtimer = -0.1f; 
  			v = 1;
  			}
  	

  	}
  	
  	if(dashtimer < 0){
  	dasheffectobj.active = false;
  		wait = 0;
  		StartCoroutine(AttackPunch());
  		dashtimer = 0;
  	} 
  	
  	
  	
  	/* ESPECIAL Code */
  	if(especialtimer > 0)
  	especialtimer -= Time.deltaTime;
  	
  	if(especialtimer < 0){
  	atacando = false;
  	especialtimer = 0;
  	}
  	
  	
  	if(rodaraocolidirTime > 0)
  	rodaraocolidirTime -= Time.deltaTime;
  	
  	if(rodaraocolidirTime <= 0){
  		rodaraocolidirTime = 0;
  	}
  	
  	
  	
  		
   	/* BERSERKER Code */
  	
  	
  	if(Berserker > 0){
  	
  		// Berserker overrides invulnerability every step while it lasts.
  		invuneravel = 0;
  		Berserker -= Time.deltaTime;
  	}
    
    
    
  	if(Berserker < 0) 
  	Berserker = 0;
  	
  	
  	/* SCAPE Code */
  	
  	
  	if(scapetimer > 0){
  	dasheffectobj.active = true;
  	
  	anim.CrossFade("dash_001", 0.3f, PlayMode.StopAll);
  	transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
 	// Escape steering turns toward poss with a Slerp factor of only Time.deltaTime, so it turns
 	// slowly while dashing forward.
 	Quaternion lookOnLook = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime); 
  	transform.rotation = Quaternion.Slerp(myTransform.rotation, lookOnLook, Time.deltaTime);
  	scapetimer -= Time.deltaTime;
  	}
  	
  	
  	if(scapetimer < 0){
  	dasheffectobj.active = false;
  	scapetimer = 0;
  	}
  	
  	/* Jump Back Code */
  	
  	if(transform.position.x > 25)
  	jumpbacktimer = 0;
  	
  	// Any position outside -25 to 25 on x or z cancels the jump back.
  	if(transform.position.z > 25)
  	jumpbacktimer = 0;
  	if(transform.position.x < -25)
  	jumpbacktimer = 0;
  	if(transform.position.z < -25)
  	jumpbacktimer = 0;
  	
  	if(jumpbacktimer > 0){
  	jumpbacktimer -= Time.deltaTime;
  	anim.CrossFade("jumpBack", 0.3f, PlayMode.StopAll);
  	transform.Translate(-Vector3.forward * Time.deltaTime * speed);
  	
  	}
  	
  	if(jumpbacktimer < 0)
  	jumpbacktimer = 0;
  
  
  	/* Slide Code */
  	
  	if(slide > 0)
  	if(combotimer == 0 || dashtimer == 0){
  		// Slide speed is five times the remaining slide time, so it decays to zero: at 1 the enemy
  		// moves 5 units per second, at 0.2 only 1.
  		transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
  		slide -= Time.deltaTime;
  	}
  	
  	if(slide < 0){
  	slide = 0;
  	atacando = false;
  	}
  	}
  	
  	
  	
  	/* RESETAR ATTACK Code */
  	
  	
  	if(atacando == false)
  	if(atacipationactiontime <= 0)
  	if(wait > 0){
  		// Clears a stale windup latch once no attack is committed and the windup has run out, so a
  		// new windup can start.
  		atacipationactiontime = 0; 
  		wait = 0; 
  		
  	}
  	
  	/* MOVER ATRAS Code */
  	
  	if(movetoback > 0){
  	// Pushback stops the dash clip and moves the enemy backward at movetobackforce until
  	// movetoback runs out.
  	anim.Stop("dash_001");
  		movetoback -= Time.deltaTime;
  		transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
  	}
  	
  	if(movetoback < 0)
  	movetoback = 0;
  	
  	
  	
  	
  	
  	if(control == true && antecipationaction == 0){
  	
  	
  	// Types 0 and 1 wander toward pointtomove while farther than distMin and idle; the facing
  	// block at the end can turn them toward the player in the same step.
  	if(randomattack == 0 || randomattack == 1)
  	if(atacando == false)
  	if(invuneravel == 0)
  	if(inattacktimer == 0)
  	if(dist > distMin)
  	if(scapetimer == 0)
  	if(slide == 0){
  		transform.Translate(Vector3.forward * speed * Time.deltaTime);
  		anim.CrossFade("dash_001", 0.3f, PlayMode.StopAll);
 		Quaternion lookOnLook = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime); 
  		transform.rotation = Quaternion.Slerp(myTransform.rotation, lookOnLook, rot * Time.deltaTime);
  	}
  	
  	if(randomattack == 2 || randomattack == 3){
  	
  	if(atacando == false)
  	if(invuneravel == 0)
  	if(inattacktimer == 0)
  	if(dist < distMin)
  	if(scapetimer == 0)
  	if(jumpbacktimer  == 0)
  	if(slide == 0){
  	
  	// x is 0 to 2, choosing escape, jump back or a combo when the player is closer than distMin.
  	int x;
  	x = Random.Range(0, 3);
  	Debug.Log(x);
  	if(x == 0) scapetimer = scapecooldown;
  	if(x == 1) jumpbacktimer = jumpbackcooldown;
  	if(x == 2){
  	
  	StartCoroutine(Combo());
  	atacando = true; 
  	}
  	}
  	
  	if(atacando == false)
  	if(invuneravel == 0)
  	if(inattacktimer == 0)
  	if(dist > distMin)
  	if(scapetimer == 0)
  	if(jumpbacktimer == 0)
  	if(slide == 0){
  	transform.Translate(Vector3.forward * speed * Time.deltaTime);
  	anim.CrossFade("dash_001", 0.3f, PlayMode.StopAll);
 	Quaternion lookOnLook = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime); 
  	transform.rotation = Quaternion.Slerp(myTransform.rotation, lookOnLook, rot * Time.deltaTime);
  	}
  		
  	}
  	
  	
  	
  	
  	
  	}
  	
  	
  	
  	if(control == true && antecipationaction == 0){
  	
  	
  	   /* ATACKS Code */
  	
  	
  	if(invuneravel == 0)
  	if(scapetimer == 0)
  	{
  	
  	// Types 0 and 1 wind up inside distMin, types 2 and 3 only between 15 and 20 units.
  	if(randomattack == 0 || randomattack == 1)
  	if(dist < distMin)
  		if(inattacktimer == 0){
  		
  		if(wait == 0){
  		atacipationactiontime = atacipationactioncooldown[randomattack];
  		atacando = true;
  		}
  		
  		wait = 1;
  		}
  	
  	if(randomattack == 2 || randomattack == 3)
  	if(dist > 15 && dist < 20)
  		if(inattacktimer == 0){
  		if(wait == 0){
  		atacipationactiontime = atacipationactioncooldown[randomattack];
  		atacando = true;
  		}
  		wait = 1;
  		}
  	
  		// This check precedes the windup countdown, so an attack fires on the step after the
  		// windup drops below zero, if not invulnerable or escaping and the launcher's own timer is
  		// zero.
  		if(atacando == true)
  		if(atacipationactiontime < 0){
  		
  		
  		
  		/* ATTACK COMBO*/
 
  			if(randomattack == 0)
  			if(combotimer == 0)
  			StartCoroutine(Combo());
  			
  			/* ATTACK KIBALSTS */
  			
  			if(randomattack == 1)
  			if(kiblasttimer == 0)
  			StartCoroutine(Kiblast());
  			
  			/* DASH-S */
  			if(randomattack == 2)
  			if(dashtimer == 0)
  			StartCoroutine(Dash());
  			
  			/* ESPECIAL */
  			if(randomattack == 3)
  			if(especialtimer == 0)
  			StartCoroutine(Especial());
  			
  			// Clearing the windup stops dashStop from replaying; atacando is left for the
  			// coroutines to clear.
  			atacipationactiontime = 0;
  			
  		}
  							
  	}
  
  	// dashStop plays as the windup tell.
  	if(atacipationactiontime > 0){
  	anim.CrossFade("dashStop", 0.3f, PlayMode.StopAll);
  		
  		atacipationactiontime -= Time.deltaTime;
  		
  	}
  	
  	
  	}
  	
  	
  	if(control == true){
  
  	// Facing the player happens only when no timed action runs; types 0 and 1 turn within distMax,
  	// types 2 and 3 within 20 units.
  	if(randomattack == 0 || randomattack == 1)
  	if(invuneravel == 0)
  	if(rodaraocolidirTime == 0)
  	if(inattacktimer == 0)
  	if(scapetimer == 0)
  	if(dashtimer == 0)
  	if(combotimer == 0)
  	if(dist < distMax){
  	
  	Quaternion lookOnLook = default(Quaternion);
  	if(Player != null) lookOnLook = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime); 
  	transform.rotation = Quaternion.Slerp(myTransform.rotation, lookOnLook, rotspeed * Time.deltaTime);
  	}
  	
  	if(randomattack == 2 || randomattack == 3)
  	if(invuneravel == 0)
  	if(rodaraocolidirTime == 0)
  	if(inattacktimer == 0)
  	if(scapetimer == 0)
  	if(dashtimer == 0)
  	if(combotimer == 0)
  	if(dist < 20){
  	
  	Quaternion lookOnLook = default(Quaternion);
  	if(Player != null) lookOnLook = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime); 
  	transform.rotation = Quaternion.Slerp(myTransform.rotation, lookOnLook, rotspeed * Time.deltaTime);
  	}
  	
  	// A windup still counting while atacando is false also turns toward the player.
  	if(atacando == false)
  	if(invuneravel == 0)
  	if(rodaraocolidirTime == 0)
  	if(inattacktimer == 0)
  	if(atacipationactiontime > 0){
  	
  	Quaternion lookOnLook = default(Quaternion);
  	if(Player != null) lookOnLook = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime); 
  	transform.rotation = Quaternion.Slerp(myTransform.rotation, lookOnLook, rotspeed * Time.deltaTime);
  	
  	}
  
  	}
  }
  }
  
  /// <summary>
  /// Returning IEnumerator makes Unity run this as a coroutine. hits is local to each call and
  /// allows at most one damage branch per entry; a DeadZone entry sets it and so skips them.
  /// </summary>
  public virtual IEnumerator OnTriggerEnter (Collider colliderTrigger) {
  	  	
  	int hits;
  	hits = 0;
  	if(colliderTrigger.gameObject.tag == "DeadZone"){
  	if(hits < 1){
  	hits += 1;
	
	// Adds this death to the shared counter in PlayerPrefs and destroys the object after one
	// second.
	inimigosmortos = inimigosmortos + 1;
		PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
	
  	Destroy(gameObject, 1);
  	}
  	}
  	
  	  	
  	if(rodaraocolidirTime == 0)
  	if(colliderTrigger.tag == "Fire"){
  		rodaraocolidirTime = rodaraocolidirCooldown;
  		
  		// hitrot looks from the enemy toward the world origin with the fire's position as up hint;
  		// only its yaw is used, varied by up to 50 degrees either way.
  		Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
									transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
  		
  	}
  	
  	if(Berserker == 0)
  	if(scapetimer == 0)
  	if(hits == 0)
  	if(colliderTrigger.gameObject.name == "KiBlastStun")
  					{
  					// KiBlastStun costs stun budget and half a pushback but no vida, and
  					// invulnerability does not block it.
  					if(resistencia > 0) 
  					anim.CrossFade("Hit", 0.3f, PlayMode.StopAll);
  					if(resistencia <= 0) 
  					anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopAll);
  					
		  			resistencia -= 1;
		  			
		  			hits += 1;
		  			
		  			movetoback = movetobackcooldown[0]/2;
		  			}
	
	if(invuneravel == 0){
  	if(Berserker == 0)
  	if(scapetimer == 0)
  	if(hits == 0)
  	if(colliderTrigger.gameObject.name == "ImpulsePunch") 
  	if(destroyed == false){
  	
  		// Control is frozen for one second; resistencia and pushback are applied only after that
  		// wait, so the knockdown check sees the drop a second later.
  		control = false;
  					if(resistencia > 0) 
  					anim.CrossFade("Hit_001", 0.3f, PlayMode.StopAll);
  					if(resistencia <= 0) 
  					anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopAll);
  					
		  			vida -= 1;
		  			hits += 1;
		  			yield return new WaitForSeconds (1);
		  			control = true;
		  			resistencia -= 4;
		  			movetoback = movetobackcooldown[0];
  	}
  	
    if(Berserker == 0)
  	if(scapetimer == 0)
  	if(hits == 0)
	if(colliderTrigger.gameObject.name == "ImpulseKiblast" )
	if(destroyed == false){
  		
  					if(resistencia > 0) 
  					anim.CrossFade("Hit", 0.3f, PlayMode.StopAll);
  					if(resistencia <= 0) 
  					anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopAll);
  					
		  			resistencia -= 1;
  					vida -= 1;
  					hits += 1;
		  			movetoback = movetobackcooldown[0];
  	}
  	
  	// ImpulseEspecial ignores Berserker and escape, cancels every attack timer and the escape, and
  	// pushes back by movetobackcooldown[1].
  	if(hits == 0)
	if(colliderTrigger.gameObject.name == "ImpulseEspecial")
	if(destroyed == false){
	
  		dashtimer = 0;
  		combotimer = 0;
  		especialtimer = 0;
  		kiblasttimer = 0;
  		scapetimer = 0;
  		dasheffectobj.active = false;
  		
  		Berserker = 0;
  		atacando = false;
  					if(resistencia > 0) 
  					anim.CrossFade("HitImpact", 0.3f, PlayMode.StopAll);
  					
		  			resistencia -= 4;
  					vida -= 1;
  					
  					hits += 1;
		  			movetoback = movetobackcooldown[1];
  	}
  	}
  	
  }
  
  
  //------------------------Combo Code-------------------------//
  
  	public virtual IEnumerator Combo(){
  
  		// Waits one second, then starts the chase; inattacktimer mirrors combotimer so wandering
  		// and new windups stay blocked during it.
  		yield return new WaitForSeconds(1);
  		
  		combotimer = combocooldown;
  		
  		inattacktimer = combotimer;
  }
  

 //------------------------Punch Code-------------------------// 

  public virtual IEnumerator Punchs (){
  
  
  // Zeroing combotimer before the first yield ends the chase in the same FixedUpdate step that
  // started this coroutine.
  combotimer = 0;
  
  int randanim = 0;
  
  	if(control == true)
  	if(invuneravel == 0){
	// Parented to the enemy, so the combo object moves with it.
	GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
	combo.transform.parent = transform;
	}
	
	
	int r = 0;
	
	
	/* PUNCH ANIMATION Code*/
	
	
	while (r < 4) {
	
	// Four punches alternate right and left at speed 5; each shows effect r after 0.1 seconds and
	// hides it 0.1 seconds later, so punchseffects needs four entries and the volley takes 0.8
	// seconds.
	speedbody.active = false;
	
		if(r == 0){
			anim.Play("SocoR_001", PlayMode.StopAll);
				anim["SocoR_001"].speed = 5;
			yield return new WaitForSeconds(0.1f);
			punchseffects[r].active = true;
			}
		if(r == 1){
			anim.Play("SocoL_001", PlayMode.StopAll);
				anim["SocoL_001"].speed = 5;
			yield return new WaitForSeconds(0.1f);
			punchseffects[r].active = true;
			}
		if(r == 2){
			anim.Play("SocoR_001", PlayMode.StopAll);
				anim["SocoR_001"].speed = 5;
			yield return new WaitForSeconds(0.1f);
			punchseffects[r].active = true;
			}
		if(r == 3){
			anim.Play("SocoL_001", PlayMode.StopAll);
				anim["SocoL_001"].speed = 5;
			yield return new WaitForSeconds(0.1f);
			punchseffects[r].active = true;
			}
		yield return new WaitForSeconds(0.1f);
		punchseffects[r].active = false;
		Debug.Log(randanim);
		r ++;
		
	}
		speedbody.active = true;
	// Rerolls the type, then after 0.5 seconds releases atacando and wait.
	randomattack = Random.Range(0, 4);
	yield return new WaitForSeconds(0.5f);
	atacando = false;
	wait = 0;
	
	
  
  }
  
  
   //------------------------KI BLAST Code-------------------------//
  
	public virtual IEnumerator Kiblast (){
	// kiblasttimer and inattacktimer run for the whole cast; the projectile spawns at its end only
	// if the enemy has control and is not invulnerable.
	antecipationaction = antecipationactioncooldown;
	anim.CrossFade("Kiblast", 0.3f, PlayMode.StopAll);
	kiblasttimer = kiblastcooldown;
	inattacktimer = kiblastcooldown;
	
	yield return new WaitForSeconds(kiblastcooldown);
	
	if(control == true)
	if(invuneravel == 0) Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
	
	randomattack = Random.Range(0, 4);
	wait = 0;
	}
		

   //------------------------ESPECIAL Code-------------------------//

	public virtual IEnumerator Especial (){	
	antecipationaction = antecipationactioncooldown;
	// Berserker shrugs off most hits during the special; the projectile spawns after one second
	// and the coroutine holds especialcooldown more before rerolling.
	Berserker = Berserkercooldown;
	anim.CrossFade("MakanKo", 0.3f, PlayMode.StopAll);
	anim["MakanKo"].speed = 2;
	especialtimer = especialcooldown;
	inattacktimer = especialcooldown;
	
	yield return new WaitForSeconds(1);
	
	if(control == true)
	if(invuneravel == 0) Instantiate(especialObj, target.transform.position, target.transform.rotation);
			
	yield return new WaitForSeconds(especialcooldown);
	
	
	randomattack = Random.Range(0, 4);
	wait = 0;
	
}

  //------------------------DASH Code-------------------------// 

	public virtual IEnumerator Dash (){
	antecipationaction = antecipationactioncooldown;
	// Only arms the timers after one second; the dash itself runs in FixedUpdate and ends through
	// AttackPunch.
	yield return new WaitForSeconds(1);
	Berserker = Berserkercooldown;
	dashtimer = dashcooldown;
	inattacktimer = dashcooldown;
	
	}
	
	
	public virtual IEnumerator AttackPunch(){
	antecipationaction = antecipationactioncooldown;
	// Zeroing dashtimer ends the dash chase; after 0.5 seconds the attack state is released and a
	// new type is rolled.
	dashtimer = 0;
	anim.CrossFade("PowerPunch");
	anim["PowerPunch"].speed = 2;
	
	if(control == true)
	if(invuneravel == 0) Instantiate(dashObj, target.transform.position, target.transform.rotation);

		yield return new WaitForSeconds(0.5f);
		
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
		
	}
  //------------------------Impulso de Vida Code-------------------------//
	
	public virtual void MenosVida (){
	
	
	
	}
	
	public virtual void Main () {}
}
