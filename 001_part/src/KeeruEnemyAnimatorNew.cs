/*
 * Drives a Unity enemy that wanders, faces the player and runs one of four attacks chosen by
 * randomattack. Each FixedUpdate copies its timers into the sibling EnemyAnimator, counts
 * cooldowns down, moves and turns the enemy, and starts attacks through Combo or the coroutines.
 * Those coroutines set the timers that later FixedUpdate steps advance, and when an attack
 * finishes it rerolls randomattack. OnTriggerEnter turns incoming hits into loss of vida and
 * resistencia, a knockback and animator hit flags. When resistencia drops below zero a recovery
 * period runs and then the enemy escapes. Start must finish its two-second wait before control is
 * turned on.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class KeeruEnemyAnimatorNew : MonoBehaviour
{
	/// <summary>
	/// Gates movement, attack countdowns and turning in FixedUpdate. Start holds it false for two
	/// seconds, and falling, recovery and destruction clear it.
	/// </summary>
	public bool control = false;
	/// <summary>
	/// Marks an attack in progress. Attack scheduling sets it when the anticipation countdown
	/// starts, and the coroutines or finished timers clear it.
	/// </summary>
	public bool atacando = false;
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Seconds of invulnerability left. While nonzero, combo and dash phases do not advance,
	/// walking and turning stop, and punch, kiblast and especial hits are ignored; KiBlastStun
	/// still lands.
	/// </summary>
	public float invuneravel = 0;
	public float invunecooldown = 0;
	/// <summary>
	/// A stagger pool that hits lower. Once it is below zero it refills from resistenciavalue and
	/// recovery starts. Example: with resistenciavalue 5, one ImpulsePunch (-4) leaves 1, and a
	/// second leaves -3, which triggers recovery.
	/// </summary>
	public int resistencia = 0;
	public int resistenciavalue;
	public float recomporresisttimer = 0;
	public float resistenciacooldown = 0;
	public float speed;
	public float rotspeed;
	public float dashspeed;
	public GameObject target;
	public Transform targetray;
	/// <summary>
	/// Each of the 11 probe rays in the combo and dash phases turns the previous direction a
	/// further 5 degrees about the vertical axis, so the sweep covers 0 to 50 degrees to one side
	/// of targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public float raydist;
	public float inattacktimer = 0;
	public float combotimer;
	public float combocooldown = 0;
	public GameObject comboObj;
	public float dashtimer = 0;
	public float dashcooldown = 0;
	public GameObject dashObj;
	public GameObject dasheffectobj;
	public float kiblasttimer = 0;
	public float kiblastcooldown = 0;
	public GameObject kiblastObj;
	public float especialtimer = 0;
	public float especialcooldown = 0;
	public GameObject especialObj;
	public float movetoback = 0;
	/// <summary>
	/// Knockback durations. Index 0 is for punch and kiblast hits, and KiBlastStun uses half of it;
	/// index 1 is for the especial hit.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce = 0;
	public float rodaraocolidirTime = 0;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime = 0;
	/// <summary>
	/// Indexed by randomattack, so it needs at least four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Becomes 1 once the anticipation countdown has started for the current attack, so it is not
	/// reloaded every step while in range. The attack coroutines set it back to 0.
	/// </summary>
	public int wait = 0;
	public float waitreturn = 0;
	
	public float antecipationaction = 0;
	public float antecipationactioncooldown = 0;
	public float scapetimer = 0;
	public float scapecooldown = 0;
	public float jumpbacktimer = 0;
	public float jumpbackcooldown = 0;
	public float slide = 0;
	public float slidecooldown = 0;
	/// <summary>
	/// Counts down. While positive it forces invuneravel to 0, and stun, punch and kiblast hits are
	/// ignored; especial hits still land.
	/// </summary>
	public float Berserker = 0;
	public float Berserkercooldown = 0;
	
	public bool destroyed;
	public GameObject destroyedObj;
	
	public float dist;
	public float distMax;
	public float distMin;
	
	
	/// <summary>
	/// Selects the attack: 0 combo, 1 kiblast, 2 dash, 3 especial. Types 0 and 1 engage inside
	/// distMin, and types 2 and 3 between 15 and 20 units. Integer Random.Range(0,4) yields 0 to 3.
	/// </summary>
	public int randomattack = 0;
	
	public LayerMask layermask;
	
	/// <summary>
	/// Runs as a coroutine. It sets a random heading, a first wander point within 15 units of the
	/// player on x and z, full resistencia and the first attack. It needs an object tagged Player
	/// and assigned destroyedObj and dasheffectobj.
	/// </summary>
	public IEnumerator Start () {
	Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = this.transform.eulerAngles;
		InitialRotaion.y =  UnityEngine.Random.Range(0,360);
		this.transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0,4);
		pointtomove = new Vector3(Random.Range(Player.position.x - 15,Player.position.x + 15),Player.position.y,Random.Range(Player.position.z - 15,Player.position.z + 15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
		
	}
	public Vector3 InitialRotaion;
	
	public Vector3 poss = new Vector3(0,0,0);
	public Vector3 pointtomove;
	public float disttopoint;
	
	//ANTECIPAÇAO
	
	public float rot = 0;
	public Vector3 posplayer;
	public float newdist;
	public GameObject[] punchseffects;
	
	public GameObject speedbody;
	
	public int inimigosmortos = 0;
	public int hits = 0;
	
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	
	public int callrockcrush = 0;
	public bool caindo;
	public Vector3 caindoRotation;
	public int caidoDirection;
	public void FixedUpdate () {
	
		// EnemyAnimator must be on the same object, with at least 11 timer slots.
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
		
		if (control == false){
		dashtimer = 0;
		combotimer = 0;
		especialtimer = 0;
		scapetimer = 0;
		kiblasttimer = 0;
		atacando = false;
		}
		
		//MOVEPOINT
		myTransform = this.transform;
		//ALTURA
		
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		
		// Unless falling, the enemy is pinned to a fixed height, and the x and z components of its
		// rotation quaternion are zeroed, keeping it upright on the ground plane.
		if (caindo == false){
		float dealert = -1.53f;
		Vector3 fula = transform.position;
		fula.y = dealert;
		transform.position = fula;
		}
		
		float angalertz = 0;
		Quaternion angvarz;
		
		angvarz = transform.rotation;
		if (caindo == false) angvarz.z = angalertz;
		transform.rotation = angvarz;
		
		float angalertx = 0;
		Quaternion angvarx;
		
		angvarx = transform.rotation;
		if (caindo == false) angvarx.x = angalertx;
		transform.rotation = angvarx;
		
		// The first falling step fixes the direction. With no knockback it is 1: tilt forward and
		// move forward. With knockback or destruction it is 2: movetoback is held at 1 so the
		// enemy keeps tilting and moving backward until the object is destroyed.
		if (caindo){
		control = false;
		caindoRotation.y = transform.rotation.y;
		caindoRotation.z = transform.rotation.z;
		
		if (movetoback == 0){
		
		if (caidoDirection == 0){
		caidoDirection = 1;
		}
		
		if (caidoDirection == 1){
		float forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);
		Vector3 fallAngles = transform.eulerAngles;
		fallAngles.x = forwardTilt;
		transform.eulerAngles = fallAngles;
	
		transform.Translate(Vector3.forward * Time.deltaTime * speed);
		}
		}
		
		if (movetoback > 0 || destroyed == true){
		
		if (caidoDirection == 0){
		caidoDirection = 2;
		}
		
		if (caidoDirection == 2){
		movetoback = 1;
		
		float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed/2);
		Vector3 fallAngles = transform.eulerAngles;
		fallAngles.x = backwardTilt;
		transform.eulerAngles = fallAngles;
	
		transform.Translate(-Vector3.forward * Time.deltaTime * speed);
		}
		}
		}
		
		Vector3 forward = targetray.forward;
		
		RaycastHit s;
		
		// Once vida reaches zero the enemy stays destroyed: it drifts backward at movetobackforce,
		// dist is held at 0 and control stays off.
		if (vida <= 0){
		MenosVida();
		destroyed = true;
		}
		if (destroyed){
		control = false;
		destroyedObj.active = true;
		transform.Translate(-Vector3.forward * movetobackforce* Time.deltaTime);
		dist = 0;
		}
		
		// A new wander point is picked inside a 50-unit sphere around the world origin, not around
		// the player, then set to the player's height.
		if (disttopoint < 10){
		
		pointtomove = Random.insideUnitSphere * 50;
		pointtomove.y = Player.position.y;
		}
		
		//TIMERS
		if (!destroyed){
		
		if (Player != null){
		// Distance to the player is frozen during recovery and keeps its last value.
		if (recomporresisttimer == 0 && !destroyed){dist = Vector3.Distance(myTransform.position, Player.position);}
		}
		
		// Example: with resistenciacooldown 3, control stays off for 3 s while invuneravel also
		// counts down from invunecooldown.
		if (resistencia < 0){
		Debug.Log("aaaaaa");
		recomporresisttimer = resistenciacooldown;
		resistencia = resistenciavalue;
		invuneravel = invunecooldown;
		}
		if (recomporresisttimer > 0){
		recomporresisttimer-= Time.deltaTime;
		control = false;
		}
		// When recovery ends the boss faces a random heading and flees toward poss. poss is
		// 50 units ahead, so at the origin with forward (1,0,0) it heads to (50,0,0).
		if (recomporresisttimer < 0){
		int randimatgivenum = UnityEngine.Random.Range(0,360);
		Vector3 randimatgive = transform.eulerAngles;
		randimatgive.y = randimatgivenum;
		transform.eulerAngles = randimatgive;
		scapetimer = scapecooldown;
		recomporresisttimer = 0;
		poss = transform.position + transform.forward * 50;
		control = true;
		}
		if (invuneravel > 0 ){
		atacando = false;
		invuneravel-= Time.deltaTime;}
		if (invuneravel < 0){invuneravel = 0;}
		
		//WAIT
		if (control){
		// Countdowns in this block run only under control. Most clamp at zero, but combo and dash
		// use a value below zero to signal "finish now".
		if (antecipationaction > 0){antecipationaction-= Time.deltaTime;}
		if (antecipationaction < 0){antecipationaction = 0;}
		
	
		
		if (inattacktimer > 0){inattacktimer-= Time.deltaTime;}
		if (inattacktimer < 0){inattacktimer = 0;}
		
		if (invuneravel == 0){
	// Combo phase: the enemy walks forward while sweeping 1-unit rays on layermask. The first ray
	// hit starts Punchs at once, and Punchs zeroes combotimer before its first yield. With no hit
	// but the player within 2 units, combotimer is set to -0.1 so the branch below starts Punchs
	// in this same step.
	if (combotimer > 0){
	combotimer-= Time.deltaTime;
	int xtw = 0;
		
		if (Player != null){
		
		posplayer = Player.position;}
		newdist = Vector3.Distance(transform.position, posplayer);
	
	if (xtw == 0){
		transform.Translate (Vector3.forward * Time.deltaTime * speed);}
		
	
			
	for (int wx = 0; wx < 11;wx++){
			Debug.DrawRay(targetray.position,forward * 1, Color.yellow);
	
			
			if (xtw == 0){
	
			if (Physics.Raycast(targetray.position, forward, out s, 1,layermask)){

					StartCoroutine(Punchs());
					xtw = 1;
					}
			forward = stepAngle * forward;
			} 
		}
		
		if (xtw == 0 && newdist < 2){
			combotimer = -0.1f;
			xtw = 1;
			}
		}}
		
	// Also reached when the combo countdown runs past zero on its own.
	if (combotimer < 0 ){
	wait = 0;
	StartCoroutine(Punchs());
	combotimer = 0;}
		
		
		
	if (kiblasttimer > 0 ){kiblasttimer-= Time.deltaTime;}
	if (kiblasttimer < 0 ){atacando = false;kiblasttimer = 0;}
		
		
		if (invuneravel == 0){
	// Dash phase: like the combo phase, but the enemy moves at dashspeed with the dash effect
	// shown, uses raydist-long rays and ends in AttackPunch, which zeroes dashtimer.
	if (dashtimer > 0 ){
	dasheffectobj.active = true;
	dashtimer-= Time.deltaTime;
	transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
		
		int xte = 0;
		
		if (Player != null){
		posplayer = Player.position;}
		newdist = Vector3.Distance(transform.position, posplayer);
		
		
	for (int wy = 0; wy < 11;wy++){
			Debug.DrawRay(targetray.position,forward * raydist, Color.green);
			if (xte == 0 && Physics.Raycast(targetray.position, forward, out s, raydist,layermask)){
					StartCoroutine(AttackPunch());
					xte = 1;
					}
			forward = stepAngle * forward;
				}
				
				if (xte == 0 && newdist < 2){
			dashtimer = -0.1f;
			xte = 1;
			}}}
			
			if (dashtimer < 0 ){
			dasheffectobj.active = false;
			wait = 0;
			StartCoroutine(AttackPunch());
			dashtimer = 0;}
		
		if (especialtimer > 0 ){especialtimer-= Time.deltaTime;}
		if (especialtimer < 0 ){atacando = false;especialtimer = 0;}
		
		if (rodaraocolidirTime > 0){rodaraocolidirTime-= Time.deltaTime;}
		if (rodaraocolidirTime < 0 ){rodaraocolidirTime = 0;}
		
		// During Berserker, invulnerability from recovery is cancelled every step.
		if (Berserker > 0 ){invuneravel = 0; Berserker-= Time.deltaTime;}
		if (Berserker < 0 ){Berserker = 0;}
		
		// Escape only moves the enemy when no other action timer is running. It dashes forward
		// while slerping its heading toward poss.
		if (scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0){
		 dasheffectobj.active = true;
		transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
		
		Quaternion rool = Quaternion.LookRotation (poss - myTransform.position, transform.up * Time.deltaTime);
		transform.rotation = Quaternion.Slerp (myTransform.rotation, rool, Time.deltaTime);
		
		scapetimer-= Time.deltaTime;
		}
		if (scapetimer < 0){
		dasheffectobj.active = false;
		scapetimer = 0;
		}
		
		// Leaving the 25-unit square around the origin on x or z cancels a jump back, which would
		// otherwise keep backing the enemy away at speed.
		if (transform.position.x > 25 ){jumpbacktimer = 0;}
		if (transform.position.z > 25 ){jumpbacktimer = 0;}
		if (transform.position.x < -25 ){jumpbacktimer = 0;}
		if (transform.position.z < -25 ){jumpbacktimer = 0;}
		
		if (jumpbacktimer > 0 ){
		jumpbacktimer-= Time.deltaTime;
		transform.Translate (-Vector3.forward * Time.deltaTime * speed);}
		if (jumpbacktimer < 0){jumpbacktimer = 0;}
		
		// Forward speed is five times the remaining slide time, so the enemy slows as it counts
		// down: slide 1 gives 5 units/s, and slide 0.5 gives 2.5.
		if (slide > 0 ){
		if (combotimer == 0 || dashtimer == 0){
		transform.Translate (Vector3.forward * Time.deltaTime * slide * 5);
		slide-= Time.deltaTime;}}
		if (slide < 0){slide = 0;atacando = false;}
		}
		
		//FIM DO WAIT
		
		// MOVE
	if (atacando == false ){
		
		// Once the anticipation countdown has run out and no attack is active, wait is cleared so
		// the next attack can be scheduled.
		if (atacipationactiontime <= 0 && wait > 0){
		atacipationactiontime = 0;
		wait = 0;}
		
		if (atacipationactiontime <= 0){atacipationactiontime = 0;}
		}
		
		
		//ANTECIPAÇAO
		if (movetoback > 0){
		movetoback-= Time.deltaTime;
		transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);}
		if (movetoback < 0){
		movetoback = 0;
		GetComponent<EnemyAnimator>().hit = false;
		GetComponent<EnemyAnimator>().hit1 = false;
		GetComponent<EnemyAnimator>().hitImpact = false;
		callrockcrush = 0;
		}
		
		
		// Spawns the rock-crush impact once per knockback, in its last 0.1 s, and only while
		// invulnerable.
		if (callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f){
		callrockcrush++;
		GameObject rockcrushimpact = Instantiate (RockCrushHitImpact,transform.position, transform.rotation);
		rockcrushimpact.transform.parent = transform;
		
		}
		
		if (control){
			if (antecipationaction == 0){
			// Types 0 and 1 walk toward the wander point, turning by rot, while the player is at
			// or beyond distMin and no action blocks movement.
			if (randomattack == 0 || randomattack == 1){
	if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0){
	transform.Translate(Vector3.forward * speed * Time.deltaTime);
		
	Quaternion rot1 = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
	transform.rotation = Quaternion.Slerp (myTransform.rotation, rot1, rot * Time.deltaTime);
		}}
			
		if (randomattack == 2 || randomattack == 3){
		int xx = 0;
		// For types 2 and 3, a player closer than distMin triggers one random evade: escape, jump
		// back or an immediate combo. Each evade sets 2 s of anticipation, which blocks another
		// evade until it expires.
		if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && xx == 0){
		
		int randomevade = Random.Range(0,3);
		Debug.Log(randomevade);
		if (randomevade == 0){scapetimer = scapecooldown; antecipationaction = 2;}
		if (randomevade == 1){jumpbacktimer = jumpbackcooldown; antecipationaction = 2;}
		if (randomevade == 2){antecipationaction = 2;atacando = true; Combo();}
		xx = xx + 1;
		Debug.Log(xx);
		}
		if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0){
		
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
		
	Quaternion rot2 = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
	transform.rotation = Quaternion.Slerp (myTransform.rotation, rot2, rot * Time.deltaTime);
	}
	}
	}
	}
		//ANTECIPAÇÃO END
		
		//ANTECIPAÇÃO.ACTION
		
		if (control){
			if (antecipationaction == 0){
			if (invuneravel == 0 && scapetimer == 0){
			// Attack scheduling: the first step in range loads the countdown for randomattack and
			// sets atacando, and leaving range cancels it. Example: with randomattack 2,
			// atacipationactioncooldown[2] 1.5 and dist 17, Dash starts about 1.5 s later if no
			// other action timer is running.
			if (atacipationactiontime == 0){
			if (randomattack == 0 || randomattack == 1){
			if (!(dist >= distMin)){
			Debug.Log("area1");
			if (inattacktimer == 0){
			if (wait == 0 ){
			atacipationactiontime = atacipationactioncooldown[randomattack];
			atacando = true;
			
			Debug.Log("area2");
			}
			wait = 1;
			Debug.Log("area3");
			}
			
			} else {
			wait = 0;
			atacando = false;
			}}}
			
			if (atacipationactiontime == 0){
			if (randomattack == 2 || randomattack == 3){
			if (!(dist <= 15) && !(dist >= 20)){
			Debug.Log("area1");
			if (inattacktimer == 0){
			if (wait == 0 ){
			atacipationactiontime = atacipationactioncooldown[randomattack];
			atacando = true;
			
			Debug.Log("area2");
			}
			wait = 1;
			Debug.Log("area3");
			}
			
			} else {
			wait = 0;
			atacando = false;
			}}}
			
			// Fires only after the countdown has gone below zero. It is then reset to 0 whether or
			// not an attack could start.
			if (atacando == true && atacipationactiontime < 0 && inattacktimer == 0){
			if (randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0){
			Combo();
			}
			if (randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0){
			StartCoroutine(Kiblast());
			}
			if (randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0){
			StartCoroutine(Dash());
			}
			
			if (randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0){
			StartCoroutine(Especial());
			}
			atacipationactiontime = 0;
			
			}
			}
			
			if (atacipationactiontime > 0){atacipationactiontime-= Time.deltaTime;}
			}}
		
		//ROTAÇAO
		
		
		if (control){
		
			if (randomattack == 0 || randomattack == 1){
			// Turns toward the player at rotspeed within distMax, or within 20 units for types 2
			// and 3. This happens only while no hit, collision turn, attack, escape, dash or combo
			// timer is active.
			if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax)){
		Quaternion ro = default(Quaternion);
		if (Player != null){
		
		ro = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);}
		transform.rotation = Quaternion.Slerp (myTransform.rotation, ro, rotspeed * Time.deltaTime);
		
		}}
		
		if (randomattack == 2 || randomattack == 3){
		if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20)){
		Quaternion roo = default(Quaternion);
		if (Player != null){
		
		roo = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);}
		transform.rotation = Quaternion.Slerp (myTransform.rotation, roo, rotspeed * Time.deltaTime);
		
		}
		}
			
		// Also keeps facing the player while the anticipation countdown runs and atacando is
		// false.
		if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0  && !(atacipationactiontime <= 0)){
		Quaternion rooo = default(Quaternion);
		if (Player != null){
		
		rooo = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);}
		transform.rotation = Quaternion.Slerp (myTransform.rotation, rooo, rotspeed * Time.deltaTime);
		
		}
		}
		}
	}

/// <summary>
/// Runs as a coroutine. hits latches the first accepted hit so that other hit triggers are ignored
/// for 0.05 s, after which it resets. A DeadZone counts one kill, because caindo blocks repeats,
/// stores the total in PlayerPrefs, starts the fall and destroys the object after 1 s.
/// </summary>
public IEnumerator OnTriggerEnter(Collider colliderTrigger) {

if (colliderTrigger.gameObject.tag == "DeadZone" && !caindo){
hits++;
inimigosmortos++;
PlayerPrefs.SetInt ("InimigosMortos",inimigosmortos);
caindo = true;
Destroy(gameObject,1);
}

	// A Fire trigger gives the enemy a random heading within 50 degrees of the computed direction.
	// It also blocks further Fire turns and player-facing for rodaraocolidirCooldown.
	if (rodaraocolidirTime == 0){
	if (colliderTrigger.tag == "Fire"){
	rodaraocolidirTime = rodaraocolidirCooldown;
	
	Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
	transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range (hitrot.eulerAngles.y - 50,hitrot.eulerAngles.y + 50), transform.rotation.z);
	
	}}

// Applies even while invulnerable: -1 resistencia and half a knockback, with no loss of vida.
if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun"){
		resistencia = resistencia - 1;
		hits+=1;
		movetoback = movetobackcooldown[0] / 2;}
	if (invuneravel == 0){
	// -1 vida, -4 resistencia, a full knockback, the hit1 animation and a smoke effect parented to
	// the enemy.
	if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch"){
		control = false;
		vida = vida - 1;
		hits+=1;
		GetComponent<EnemyAnimator>().hit1 = true;
		control = true;
		resistencia -= 4;
		movetoback = movetobackcooldown[0];
		
		GameObject slidesmoke = Instantiate (groundSmokeSlide,transform.position, transform.rotation);
		slidesmoke.transform.parent = transform;}
		
	if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast"){
		resistencia = resistencia - 1;
		vida = vida - 1;
		hits+=1;
		GetComponent<EnemyAnimator>().hit = true;
		movetoback = movetobackcooldown[0];}
		
	// Ignores Berserker and escape. It cancels every action timer and costs -1 vida, -4
	// resistencia and the longer knockback.
	if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial"){
		dashtimer = 0;
		combotimer = 0;
		especialtimer = 0;
		kiblasttimer = 0;
		jumpbacktimer = 0;
		scapetimer = 0;
		dasheffectobj.active = false;
		Berserker = 0;
		atacando = false;
		resistencia = resistencia - 4;
		vida = vida - 1;
		hits+=1;
		GetComponent<EnemyAnimator>().hitImpact = true;
		movetoback = movetobackcooldown[1];}
		}
		
		yield return new WaitForSeconds (0.05f);
		hits = 0;
}

/// <summary>
/// inattacktimer equals the combo length, which blocks walking and player-facing for the whole
/// combo. The 2 s anticipation blocks new attack selection.
/// </summary>
public void Combo(){
antecipationaction = 2;
combotimer = combocooldown;
inattacktimer = combotimer;
}

/// <summary>
/// Spawns comboObj only if the enemy is controllable and not invulnerable. It then flashes four
/// punch effects for 0.2 s each with speedbody hidden, so punchseffects needs four entries. After
/// that it rerolls the attack, and 0.5 s later it clears atacando, the combo flag and wait.
/// </summary>
public IEnumerator Punchs(){
	combotimer = 0;
	GetComponent<EnemyAnimator>().combo = true;
	int randanim = 0;
	if (control && invuneravel == 0){
	
	GameObject combo = Instantiate (comboObj,target.transform.position, target.transform.rotation);
	combo.transform.parent = transform;
	}
	
	int r = 0;
	
	while (r < 4){
	
	speedbody.active = false;
	if (r == 0){yield return new WaitForSeconds (0.1f);punchseffects[r].active = true;}
	if (r == 1){yield return new WaitForSeconds (0.1f);punchseffects[r].active = true;}
	if (r == 2){yield return new WaitForSeconds (0.1f);punchseffects[r].active = true;}
	if (r == 3){yield return new WaitForSeconds (0.1f);punchseffects[r].active = true;}
	
	yield return new WaitForSeconds (0.1f);
	punchseffects[r].active = false;
	Debug.Log(randanim);
		
		r = r + 1;
}
	speedbody.active = true;
	randomattack = UnityEngine.Random.Range(0,4);
	yield return new WaitForSeconds(0.5f);
	atacando = false;
	GetComponent<EnemyAnimator>().combo = false;
	wait = 0;
}
/// <summary>
/// The kiblast spawns only after kiblastcooldown and is not parented. atacando is cleared by
/// FixedUpdate when kiblasttimer passes zero.
/// </summary>
public IEnumerator Kiblast(){
antecipationaction = antecipationactioncooldown;
kiblasttimer = kiblastcooldown;
inattacktimer = kiblastcooldown;
yield return new WaitForSeconds(kiblastcooldown);
if (control && invuneravel == 0){
GameObject kiblast = Instantiate (kiblastObj,target.transform.position, target.transform.rotation);}

randomattack = UnityEngine.Random.Range(0,4);
wait = 0;
}

/// <summary>
/// Example: with especialcooldown 3, Berserker starts at once, the projectile spawns at 1 s, and
/// the especial flag and wait clear at 3 s.
/// </summary>
public IEnumerator Especial(){
antecipationaction = antecipationactioncooldown;
GetComponent<EnemyAnimator>().especial = true;
Berserker = Berserkercooldown;
especialtimer = especialcooldown;
inattacktimer = especialcooldown;
yield return new WaitForSeconds(1);
if (control && invuneravel == 0){
GameObject especial = Instantiate (especialObj,target.transform.position, target.transform.rotation);}
yield return new WaitForSeconds(especialcooldown-1);
randomattack = UnityEngine.Random.Range(0,4);
GetComponent<EnemyAnimator>().especial= false;
wait = 0;
}

/// <summary>
/// The wind-up is one second longer than other attacks. After 1 s the dash phase starts in
/// FixedUpdate and ends through AttackPunch.
/// </summary>
public IEnumerator Dash (){
antecipationaction = antecipationactioncooldown + 1;
yield return new WaitForSeconds(1);
Berserker = Berserkercooldown;
dashtimer = dashcooldown;
inattacktimer = dashcooldown;

}

/// <summary>
/// Zeroing dashtimer keeps the dash phase from calling AttackPunch again. 0.5 s later it clears the
/// attack state and rerolls the attack.
/// </summary>
public IEnumerator AttackPunch(){
antecipationaction = antecipationactioncooldown;
dashtimer = 0;
GetComponent<EnemyAnimator>().powerPunch = true;
if (control && invuneravel == 0){
GameObject dash = Instantiate (dashObj,target.transform.position, target.transform.rotation);}
yield return new WaitForSeconds(0.5f);
GetComponent<EnemyAnimator>().powerPunch= false;
atacipationactiontime = 0;
atacando = false;
wait = 0;
dasheffectobj.active = false;

randomattack = UnityEngine.Random.Range(0,4);
}

public void MenosVida () {
}



public void Main(){

}
}
