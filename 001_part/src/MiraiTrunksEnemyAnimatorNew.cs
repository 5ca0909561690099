/*
 * Runs the AI for one melee enemy in Unity as a set of countdown timers, one per action.
 * FixedUpdate lowers each running timer by Time.deltaTime. A timer that drops below zero triggers
 * a one-off ending step and is then reset to zero. Start picks a random facing and attack type and
 * holds control off for two seconds. randomattack (0 to 3) selects Combo, Kiblast, Dash or
 * Especial, and distance checks decide when the wind-up starts. OnTriggerEnter applies hits,
 * knockback and the dead-zone kill count, and each physics step copies the timers into
 * EnemyAnimator.timers.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class MiraiTrunksEnemyAnimatorNew : MonoBehaviour {
	
	//Esencial
	public bool control;
	public bool atacando;
	public int vida;	
	
	public Transform	Player;
	public Transform	myTransform;
	
	public Animator anim;
	
	//Resistencia
	public float invuneravel;
public	float invunecooldown;
/// <summary>
/// Stagger meter, lowered by hits. Once it falls below zero, FixedUpdate starts a recovery of
/// resistenciacooldown seconds, refills it from resistenciavalue and grants invunecooldown seconds
/// of invulnerability.
/// </summary>
public	int resistencia;
public	int resistenciavalue;
public	float recomporresisttimer;
public	float resistenciacooldown;

public	float speed;
public	float rotspeed;
public	float dashspeed;

public	GameObject target;
public	Transform targetray;

public	float raydist;

//Combo
public	float inattacktimer;
public	float combotimer;
public	float combocooldown;
public	GameObject comboObj;

//dash
public	float dashtimer;
public	float dashcooldown;

public GameObject dashObj;
public GameObject dasheffectobj;

//kiblast-finalflash
public	float kiblasttimer;
public	float kiblastcooldown;
public GameObject kiblastObj;

//especial-stun
public	float especialtimer;
public	float especialcooldown;
public GameObject especialObj;

//Move
public	float movetoback;
/// <summary>
/// Knockback durations. Index 0 is used for punch and kiblast hits (halved for the stun), and index
/// 1 for ImpulseEspecial, so the array needs at least two entries.
/// </summary>
public	float[] movetobackcooldown;
public	float movetobackforce;
	
public float rodaraocolidirTime;
public float rodaraocolidirCooldown;
public float atacipationactiontime;
/// <summary>
/// Wind-up length per attack type, indexed by randomattack, so it needs four entries.
/// </summary>
public float[] atacipationactioncooldown;
/// <summary>
/// Set to 1 once a wind-up has started, so later frames in range don't restart
/// atacipationactiontime.
/// </summary>
public int wait;
public float waitreturn;

/// <summary>
/// Delay in seconds before the next decision. The movement and attack-selection blocks run only
/// while it is exactly 0.
/// </summary>
public float antecipationaction;
public float antecipationactioncooldown;


//Hyper
public	float scapetimer;
public	float scapecooldown;

public	float jumpbacktimer;
public	float jumpbackcooldown;

public	float slide;
public	float slidecooldown;

public	float Berserker;
public	float Berserkercooldown;

//Destroyed
public	bool destroyed;
public GameObject destroyedObj;

public float dist;
public float distMax;
public float distMin;

	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Ray sweeps rotate the direction by this step 11 times, so the rays span 50 degrees about the
	/// up axis.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	
	public Vector3 InitialRotaion;
	public Vector3 poss;
	
	public Vector3 pointtomove;
	public float disttopoint;
	
	
	public float rot;
	
	public Vector3 posplayer;
	public float newdist;
	
	public GameObject[] punchseffects;
	
	public GameObject speedbody;
	
	
	//Contar Inimigos Mortos
	public int inimigosmortos;
	public int hits;
	
	
	//Caindo
	public GameObject groundSmokeSlide;

	public GameObject RockCrushHitImpact;
	
		/// <summary>
		/// Counts rock-crush spawns during the current knockback, so only one is made. It resets
		/// when movetoback ends.
		/// </summary>
		public int callrockcrush;
		
	public bool caindo;
	public Vector3 caindoRotation;
/// <summary>
/// Fall direction, set on the first falling frame and then kept: 0 not chosen yet, 1 tips forward,
/// 2 tips backward.
/// </summary>
public int caidoDirection;
	
	
	
	/// <summary>
	/// Unity runs this Start as a coroutine, so the two-second pause at the end delays control
	/// without blocking the frame.
	/// </summary>
	public IEnumerator Start () {
		
	
	Player = GameObject.FindGameObjectWithTag("Player").transform;
	InitialRotaion = transform.eulerAngles;
	InitialRotaion.y = Random.Range(0, 360);
	transform.eulerAngles = InitialRotaion;
	
	
	resistencia = resistenciavalue;
	
		destroyedObj.active = false;
		dasheffectobj.active = false;

				// Random.Range with int bounds excludes the upper bound, giving 0 to 3.
				randomattack = Random.Range(0, 4);
				// First roaming target: a random point within 15 units of the player on x and z,
				// at the player's height.
				pointtomove = new Vector3( Random.Range(Player.position.x-15,Player.position.x+15), Player.position.y, Random.Range(Player.position.z-15,Player.position.z+15));
		
		//Contar Inimigos Mortos
	inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

	
	control = false;
			yield return new WaitForSeconds(2);
			control = true;
	}
	
	
	
	public void FixedUpdate () {
		
			// EnemyAnimator.timers must hold at least 11 entries. Slots 8 and 9 both receive
			// movetoback.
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
			
			
			
			
			
			//Contar Inimigos Mortos
	inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
	
	
	// Zeroing these timers stops any running attack or escape during the startup pause, a stagger
	// recovery or a fall.
	if(control == false){
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
	}
					
	myTransform = transform;
	
	
	disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		
		
		
		
		//Caindo
		if(caindo == false){
		// Pins the enemy to a fixed height, except while falling off the arena.
		transform.position = transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
		}
		
		// Except while falling, clearing x and z leaves only y and w, a turn about the vertical
		// axis, so the body stays upright.
		Quaternion flatRotation = transform.rotation;
		if(caindo == false) flatRotation.z = 0;
		transform.rotation = flatRotation;
		flatRotation = transform.rotation;
		if(caindo == false) flatRotation.x = 0;
		transform.rotation = flatRotation;
		
		
		
		
		
		// Picks the fall direction from the knockback state. With no knockback it tips forward
		// toward caindoRotation.x. When knocked back or destroyed it tips backward toward the
		// negated angle, both at speed/2.
		if(caindo == true){
			control = false;
		caindoRotation.y = transform.rotation.y;
		caindoRotation.z = transform.rotation.z;
		
				
		if(movetoback == 0){
		
			if(caidoDirection == 0)caidoDirection = 1;
		
			if(caidoDirection == 1){
			float tempXrot = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);
		
			transform.eulerAngles = new Vector3(tempXrot, transform.eulerAngles.y, transform.eulerAngles.z);
			transform.Translate (Vector3.forward * Time.deltaTime * speed);
			}
		
					}
		
		if(movetoback > 0 || destroyed == true){
		
		if(caidoDirection == 0)caidoDirection = 2;
		
		if(caidoDirection == 2){
		// Pins movetoback at 1 so later frames keep taking the backward branch. The countdown that
		// would lower it runs only while control is true, and falling turns control off.
		movetoback = 1;
		float tempXrot = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed/2);
		
			transform.eulerAngles = new Vector3(tempXrot, transform.eulerAngles.y, transform.eulerAngles.z);
			transform.Translate (Vector3.back * Time.deltaTime * speed);
		
		}
		}
		
		}
		
		
		
		
		
		
		
		// The combo and dash sweeps rotate this same variable in place. If both run in one step,
		// the dash sweep starts where the combo sweep stopped.
		Vector3 forward = targetray.forward;
		RaycastHit hit;
		
		
		
	


	if(vida <= 0){
			Invoke("MenosVida", 0.1f);
			destroyed = true;
	}
	
	// A destroyed enemy loses control, shows destroyedObj and drifts backward at movetobackforce.
	// Zeroing dist keeps the range checks from treating the player as far away.
	if(destroyed == true){
		
					control = false;
					
					destroyedObj.active = true;
					
					transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
					dist = 0;
					
	}
	
	// A new roaming point lies within 50 units of the world origin, not of the player, and takes
	// the player's height.
	if(disttopoint <= 10){
	
     pointtomove = Random.insideUnitSphere * 50;
	 pointtomove.y = Player.position.y;
	}
	
	if(destroyed == false){
	
		//Distance
	
	if(Player != null && recomporresisttimer == 0 && destroyed == false)	dist = Vector3.Distance(myTransform.position, Player.position);
	
	//Resistente
	if(resistencia < 0){
	
			Debug.Log("aaaaaa");
					recomporresisttimer = resistenciacooldown;
					resistencia = resistenciavalue;
					invuneravel = invunecooldown;
	}
	
	if(recomporresisttimer > 0){
			recomporresisttimer -= Time.deltaTime;
			control = false;
			
		
	}
	
		// The recovery timer crossing below zero ends it: a random yaw, an escape run of
		// scapecooldown seconds, and control restored.
		if(recomporresisttimer < 0){
		
		int ramdomrot = Random.Range(0, 360);
		
		transform.eulerAngles = new Vector3(0, ramdomrot, 0);
					
		scapetimer = scapecooldown;
			recomporresisttimer = 0;
			// Poss is 50 units along the new facing, measured from the enemy. The escape steers
			// toward it.
			poss = transform.position + transform.forward * 50;
			
			control = true;
		}
	
	if(invuneravel > 0){
			atacando = false;
			
		invuneravel -= Time.deltaTime;
	}
	if(invuneravel < 0){
		invuneravel = 0;
	}
	
	if(control == true){
	if(antecipationaction > 0)antecipationaction -= Time.deltaTime;
	if(antecipationaction < 0)antecipationaction = 0;
	
	
	
	
	if(inattacktimer > 0){
		inattacktimer -= Time.deltaTime;
	}
	
	if(inattacktimer < 0){
		inattacktimer = 0;
	}
	
	
	//Ataques
	if(invuneravel == 0){
	
	//Combo
	if(combotimer > 0){
	// Moves forward and casts the ray sweep. The first ray that hits layermask starts Punchs.
	// StartCoroutine runs Punchs up to its first yield at once, and Punchs zeroes combotimer, so
	// the block at 382 doesn't start a second one. With no hit but the player under 2 units away,
	// −0.1 hands the finish to 382 in this same step.
	combotimer -= Time.deltaTime;
	
	int done = 0;
	
	if(Player != null)posplayer = Player.position;
    newdist = Vector3.Distance(transform.position, posplayer);
	
	if(done == 0)		transform.Translate (Vector3.forward * Time.deltaTime * speed);
	
	for (int i = 0;i<11;i++){
	Debug.DrawRay(targetray.position, forward * raydist, Color.yellow);
	if(done == 0)	if(Physics.Raycast(targetray.position, forward, out hit, raydist, layermask)){
		StartCoroutine(Punchs());
		done = 1;
		}
	forward = stepAngle * forward;
	}
	
	
	if(done == 0)	if(newdist < 2){
		combotimer = -0.1f;
		done = 1;
	}
	
}

// Reached when the combo time runs out without a ray hit or through the close-range case. Either
// way the punches start once.
if(combotimer < 0){
	wait = 0;
	StartCoroutine(Punchs());
	combotimer = 0;
}
	
	//Kiblast
	if(kiblasttimer > 0){
		kiblasttimer -= Time.deltaTime;
	}
	
	// Kiblast and Especial end by clearing atacando when their timers overshoot zero.
	if(kiblasttimer < 0){
		atacando = false;
		kiblasttimer = 0;
	}

	//Dash
	if(dashtimer > 0){
	// Same sweep as the combo but at dashspeed, ending in AttackPunch, which zeroes dashtimer
	// before its first yield. The +1 lowers the close trigger to a real distance under 1: 0.8
	// becomes 1.8, which is below 2.
	dasheffectobj.active = true;	
	
	dashtimer -= Time.deltaTime;
	transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
	
	
	int done = 0;
	
	if(Player != null)posplayer = Player.position;
    newdist = Vector3.Distance(transform.position, posplayer)+1;
    
    for (int i = 0;i<11;i++){
	Debug.DrawRay(targetray.position, forward * raydist, Color.green);
	if(done == 0)	if(Physics.Raycast(targetray.position, forward, out hit, raydist, layermask)){
		StartCoroutine(AttackPunch());
		done = 1;
		}
	forward = stepAngle * forward;
	}
	
	
	if(done == 0)	if(newdist < 2){
		dashtimer = -0.1f;
		done = 1;
	}
	
	}
	
	if(dashtimer < 0){
		dasheffectobj.active = false;
		wait = 0;
		StartCoroutine(AttackPunch());
		dashtimer = 0;
	}

	
	//Especial
	if(especialtimer > 0){
		especialtimer -= Time.deltaTime;
	}
	
	if(especialtimer < 0){
		atacando = false;
		especialtimer = 0;
	}
	
	//Move
	
	if(rodaraocolidirTime > 0){
	rodaraocolidirTime -= Time.deltaTime;
	
	}
	
	if(rodaraocolidirTime < 0){
	rodaraocolidirTime = 0;
	
	}
	
	// Berserker forces invuneravel to 0 so attacks keep running. OnTriggerEnter ignores stun,
	// punch and kiblast hits while it is above zero.
	if(Berserker > 0){
		invuneravel = 0;
		Berserker -= Time.deltaTime;
	}
	
	if(Berserker < 0){
		Berserker = 0;
	}
	
	// The escape advances only while no other action timer runs, so otherwise it pauses. It steers
	// toward poss with a slerp factor of Time.deltaTime.
	if(scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0){
	dasheffectobj.active = true;
	
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
			Quaternion rotationscape = Quaternion.LookRotation(poss - myTransform.position, transform.up*Time.deltaTime);
			transform.rotation = Quaternion.Slerp(myTransform.rotation, rotationscape, Time.deltaTime);
			scapetimer -= Time.deltaTime;
	}
	
	if(scapetimer < 0){
		dasheffectobj.active = false;
		scapetimer = 0;
	}
	
	// Leaving the ±25 square on x or z cancels a jump-back, so backing off stops at the arena
	// edge.
	if(transform.position.x > 25)jumpbacktimer = 0;
	if(transform.position.z > 25)jumpbacktimer = 0;
	
	if(transform.position.x < -25)jumpbacktimer = 0;
	if(transform.position.z < -25)jumpbacktimer = 0;
	
	
	if(jumpbacktimer > 0){
		jumpbacktimer -= Time.deltaTime;
	transform.Translate (-Vector3.forward * Time.deltaTime * speed);
	
	
	}
	
	if(jumpbacktimer < 0){
		jumpbacktimer = 0;
	}
	
	// The condition is true unless both the combo and the dash are running. It moves forward at
	// slide*5 while slide decays.
	if(slide > 0)if(combotimer == 0 || dashtimer == 0){
	transform.Translate (Vector3.forward * Time.deltaTime * slide * 5);
		slide -= Time.deltaTime;
	}
	
	
	if(slide < 0){
		slide = 0;
		atacando = false;
	}
	
	}
	
	// Once not attacking, a wind-up that overshot zero is dropped, so step 633 can't fire it
	// later.
	if(atacando == false){
		if(atacipationactiontime < 0 && wait > 0){
		atacipationactiontime = 0;
		wait = 0;
		}
		
		if(atacipationactiontime < 0)atacipationactiontime = 0;
	}
	
	if(movetoback > 0){
		movetoback -= Time.deltaTime;
				transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
	}
	
	// The end of knockback clears the hit flags on EnemyAnimator and re-arms the rock crush.
	if(movetoback < 0){
		movetoback = 0;
		
		GetComponent<EnemyAnimator>().hit = false;
		GetComponent<EnemyAnimator>().hit1 = false;
		GetComponent<EnemyAnimator>().hitImpact = false;
		
		callrockcrush = 0;
	}
	
		// During invulnerability, one rock-crush effect is spawned in the last 0.1 s of knockback
		// and parented so it moves with the enemy.
		if(callrockcrush == 0 && invuneravel > 0){
		if(movetoback > 0)if(movetoback < 0.1f){
	callrockcrush = callrockcrush+1;
	
	GameObject groundcrush = (GameObject) Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
    groundcrush.transform.parent = transform;
	}
	}
	
	//Move
				
	if(control == true)if(antecipationaction == 0){
	
	// Types 0 and 1 walk toward pointtomove, not the player, while farther than distMin and idle.
	if(randomattack == 0 || randomattack == 1)if(atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0){
			transform.Translate (Vector3.forward * speed * Time.deltaTime);
			Quaternion rotationnormal = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up*Time.deltaTime);
			transform.rotation = Quaternion.Slerp(myTransform.rotation, rotationnormal, rot * Time.deltaTime);
			}
			
			if(randomattack == 2 || randomattack == 3){
				
				int done = 0;
				
	// When close and idle, types 2 and 3 roll 0 to 2 for escape, jump-back or combo, each followed
	// by a 2 s decision delay.
	if(atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && done == 0){
		
		int randomcombat = Random.Range(0, 3);
		Debug.Log(randomcombat);
		
		if(randomcombat == 0){
		scapetimer = scapecooldown;
		antecipationaction = 2;
		}
		
		if(randomcombat == 1){
		jumpbacktimer = jumpbackcooldown;
		antecipationaction = 2;
		}
		
		if(randomcombat == 2){
		antecipationaction = 2;
		atacando = true;
		Combo();
		}
		
		done++;
		Debug.Log(done);
	}				
				
				
			if(atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0){
			transform.Translate (Vector3.forward * speed * Time.deltaTime);
			Quaternion rotationnormal = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up*Time.deltaTime);
			transform.rotation = Quaternion.Slerp(myTransform.rotation, rotationnormal, rot * Time.deltaTime);
			}
			
			}
	
	}
		
	if(control == true)if(antecipationaction == 0){			
	if(invuneravel == 0 && scapetimer == 0){
		
		
	// In this if/else chain the else pairs with the distance test. It fires only when no wind-up
	// is counting and the player is out of range, clearing wait and atacando.
	if(atacipationactiontime == 0)	if(randomattack == 0 || randomattack == 1)	if(dist < distMin){
	Debug.Log("area1");
				if(inattacktimer == 0){
				 if(wait == 0){
					 atacipationactiontime = atacipationactioncooldown[randomattack];
				atacando = true;
				Debug.Log("area2");
				}
				wait = 1;
				Debug.Log("area3");
				}
				} else{
				wait = 0;
					atacando = false;
				}
				
				// Types 2 and 3 begin their wind-up only in a band from 15 to 20 units.
				if(atacipationactiontime == 0)if(randomattack == 2 || randomattack == 3)if(dist > 15 && dist < 20){
				Debug.Log("area1");
				if(inattacktimer == 0){
				 if(wait == 0){
					 atacipationactiontime = atacipationactioncooldown[randomattack];
				atacando = true;
				Debug.Log("area2");
				}
				wait = 1;
				Debug.Log("area3");
				}
				} else{
				wait = 0;
					atacando = false;
				}

				

	// The wind-up fires one step after its counter, lowered at 643, goes negative. Each type
	// starts only if no other attack timer runs, and the counter is zeroed either way.
	if(atacando == true)if(atacipationactiontime < 0)if(inattacktimer == 0){
		if(randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)Combo();
		if(randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)StartCoroutine(Kiblast());
		if(randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)StartCoroutine(Dash());
		if(randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)StartCoroutine(Especial());
	atacipationactiontime = 0;
	}

	}
	
	if(atacipationactiontime > 0){
		atacipationactiontime -= Time.deltaTime;
	}
	}
	
	
	//Rotation
	if(control == true){
	// Types 0 and 1 face the player within distMax, types 2 and 3 within 20 units, in both cases
	// only when no action or cooldown blocks turning.
	if(randomattack == 0 || randomattack == 1)if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax){
	if(Player != null){
			Quaternion rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up*Time.deltaTime);
			transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
			}
	}
	if(randomattack == 2 || randomattack == 3)if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20){
	if(Player != null){
			Quaternion rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up*Time.deltaTime);
			transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
			}
	}
	
	// Keeps facing the player while a wind-up counts down and atacando is false.
	if(atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && atacipationactiontime > 0){
	if(Player != null){
			Quaternion rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up*Time.deltaTime);
			transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
			}
	}
	}
	}
	
}
	}



	//Contact
	public IEnumerator OnTriggerEnter(Collider colliderTrigger){
		
		// caindo keeps overlapping contacts from adding the kill twice. The enemy is removed
		// 1 s later, after the fall.
		if(colliderTrigger.gameObject.tag == "DeadZone" && caindo == false){
			// Each trigger that counts sets hits, and hits is cleared 0.05 s after that contact.
			// Until then, further hit triggers are ignored, except Fire.
			hits = hits +1;
			
			
			inimigosmortos = inimigosmortos+1;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			
		
		caindo = true;
		
		Destroy(gameObject, 1);
		}
		
		if(rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire") {
			
			// Turns to a random yaw within 50 degrees either side of hitrot's yaw. The cooldown
			// blocks repeat turns.
			rodaraocolidirTime = rodaraocolidirCooldown;
    		
    		Quaternion hitrot = Quaternion.LookRotation(- transform.position, colliderTrigger.transform.position);
    	transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y-50, hitrot.eulerAngles.y+50), transform.rotation.z);
    		
    		
		}
		
		// A stun costs 1 resistencia and knocks back for half the normal time.
		if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun"){
					
		resistencia = resistencia - 1;
		
		hits = hits +1;
		
		movetoback = movetobackcooldown[0]/2;
		
		}	//Stun
		//Hit
		
		if(invuneravel == 0){
		// A punch costs 1 vida and 4 resistencia, with full knockback and a ground-smoke effect
		// parented to the enemy.
		if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch"){
			
			control = false;
					
					vida = vida - 1;
			hits = hits +1;
			
			GetComponent<EnemyAnimator>().hit1 = true;
			
			control = true;
			
			resistencia = resistencia - 4;
		
		movetoback = movetobackcooldown[0];
		
		GameObject slidesmoke = (GameObject) Instantiate(groundSmokeSlide, transform.position, transform.rotation);
    	slidesmoke.transform.parent = transform;
		
		}
		
		if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast"){
					
					resistencia = resistencia - 1;
					vida = vida - 1;
			hits = hits +1;
			
			GetComponent<EnemyAnimator>().hit = true;
		
		movetoback = movetobackcooldown[0];
		}
		
		// ImpulseEspecial ignores Berserker and escape. It cancels every action timer and
		// Berserker, then costs 4 resistencia and 1 vida, with the longer knockback from index 1.
		if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial"){
		dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			kiblasttimer = 0;
			jumpbacktimer = 0;
			scapetimer = 0;
			
			
			
			dasheffectobj.active = false;
	
		Berserker = 0;
		atacando = false;
		wait = 0;
		
		resistencia = resistencia - 4;
					vida = vida - 1;
		
		
			hits = hits +1;
			
		
			GetComponent<EnemyAnimator>().hitImpact = true;
		
		movetoback = movetobackcooldown[1];
		
		}
		}
		yield return new WaitForSeconds(0.05f);
		
			hits = 0;

	}
	
			//Ataques
		public void  Combo (){
		
		// inattacktimer matches the combo length, so walking and turning stay locked while the
		// combo runs.
		antecipationaction = 2;
		combotimer = combocooldown;
		
		inattacktimer = combotimer;
	}
	
	
	/// <summary>
	/// Shows punchseffects 0 to 3 in turn, each after 0.1 s and for 0.1 s, so about 0.8 s, then
	/// waits 0.5 s more. The combo object spawns only with control and no invulnerability. The next
	/// attack type is drawn before the final pause.
	/// </summary>
	public IEnumerator Punchs(){
		
 combotimer = 0;

			GetComponent<EnemyAnimator>().combo = true;
			
			int randanim;
			randanim = 0;
	if(control == true)if(invuneravel == 0){
			
			GameObject combo = (GameObject) Instantiate(comboObj, target.transform.position, target.transform.rotation);
    		combo.transform.parent = transform;
			}
			
			int r = 0;
	while (r < 4){
	
		speedbody.active = false;

	if(r == 0){
		yield return new WaitForSeconds (0.1f);
		punchseffects[r].active = true;
	}
	
	if(r == 1){
		yield return new WaitForSeconds (0.1f);
		punchseffects[r].active = true;
	}
	
	if(r == 2){
		yield return new WaitForSeconds (0.1f);
		punchseffects[r].active = true;
	}
	
	if(r == 3){
		yield return new WaitForSeconds (0.1f);
		punchseffects[r].active = true;
	}
	
	yield return new WaitForSeconds (0.1f);
	punchseffects[r].active = false;
		
			Debug.Log(randanim);
		
			r = r+1;
	}
		
			speedbody.active = true;
		
	randomattack = Random.Range(0, 4);
	
	yield return new WaitForSeconds (0.5f);
			
			atacando = false;
			GetComponent<EnemyAnimator>().combo = false;
			wait = 0;
	}
	
	/// <summary>
	/// The blast spawns at target only after the full cooldown. kiblasttimer ends about then and
	/// clears atacando.
	/// </summary>
	public IEnumerator Kiblast (){
		
	 	antecipationaction = antecipationactioncooldown;
	 	kiblasttimer = kiblastcooldown;
		
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds (kiblastcooldown);
		
		if(control == true)if(invuneravel == 0)Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	
	
	
	/// <summary>
	/// Berserker opens the window where stun, punch and kiblast hits are ignored. The effect spawns
	/// after 1 s, and the rest of especialcooldown is waited out before the flag clears.
	/// </summary>
	public IEnumerator Especial (){
		
		antecipationaction = antecipationactioncooldown;
		
			GetComponent<EnemyAnimator>().especial = true;
		
		Berserker = Berserkercooldown;
		
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		
		yield return new WaitForSeconds (1);
		
			if(control == true)if(invuneravel == 0)Instantiate(especialObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds (especialcooldown-1);
			randomattack = Random.Range(0, 4);
			
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}
	
	
	
	
	/// <summary>
	/// The extra second of decision delay covers the 1 s pause before the dash starts. FixedUpdate
	/// then moves the dash while dashtimer runs.
	/// </summary>
	public IEnumerator Dash (){
		
		antecipationaction = antecipationactioncooldown+1;
		
		
		
		yield return new WaitForSeconds (1);
		
		Berserker = Berserkercooldown;
		
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
		
	}
	
	/// <summary>
	/// Zeroing dashtimer before the first yield stops the dash at once. After 0.5 s it clears the
	/// wind-up and the attack flags and draws the next attack type.
	/// </summary>
	public IEnumerator AttackPunch (){
		antecipationaction = antecipationactioncooldown;
			dashtimer = 0;
				
				GetComponent<EnemyAnimator>().powerPunch = true;
				
				if(control == true)if(invuneravel == 0) Instantiate(dashObj, target.transform.position, target.transform.rotation);

			yield return new WaitForSeconds (0.5f);
			
			GetComponent<EnemyAnimator>().powerPunch = false;
			
			atacipationactiontime = 0;
			atacando = false;
			wait = 0;
			dasheffectobj.active = false;
			randomattack = Random.Range(0, 4);
	}

	
	public void  MenosVida (){
	}
	
public void  Main (){
}

}
