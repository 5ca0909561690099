/*
 * Drives a Unity enemy fighter as a state machine built from float countdown timers that
 * FixedUpdate advances each physics step. A positive timer means an action is running, zero means
 * idle, and a value below zero means the action just ended and its finishing step should run.
 * randomattack (0–3) picks how the enemy wanders, when it winds up and which attack it starts:
 * combo, ki blast, dash or special. Each attack begins in a method or coroutine that sets timers,
 * and FixedUpdate then carries out the movement. Trigger hits lower vida and resistencia and push
 * the enemy back, and timer values and hit flags are copied into a sibling EnemyAnimator.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FreezaEnemyAnimatorNew1 : MonoBehaviour {
	/// <summary>
	/// While false, the timer countdowns, attacks, wandering and turning in FixedUpdate are
	/// skipped. Start keeps it false for the first 2 s.
	/// </summary>
	public bool control;
	public bool atacando;
	public int vida;
	public Transform Player;
 	public Transform myTransform;
 	public Animator anim;
	/// <summary>
	/// Seconds of invulnerability left. While above zero, ImpulsePunch, ImpulseKiblast and
	/// ImpulseEspecial triggers are ignored and atacando is cleared each step.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Stagger meter. It is refilled from resistenciavalue at Start and whenever it drops below
	/// zero.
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
 	public GameObject especialObjAnim;
 	public float movetoback;
 	/// <summary>
 	/// Index 0 is the knock-back time for punch and ki-blast hits and index 1 is for the special,
 	/// so the array needs at least two entries.
 	/// </summary>
 	public float[] movetobackcooldown;
 	public float movetobackforce;
 	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
 	/// <summary>
 	/// Indexed by randomattack, so it needs four entries.
 	/// </summary>
 	public float[] atacipationactioncooldown;
 	/// <summary>
 	/// Set to 1 once a wind-up has started for the current approach, so staying in range does not
 	/// restart it. Leaving range or finishing an attack sets it back to 0.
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
	/// 0 combo, 1 ki blast, 2 dash, 3 special. Values 0 and 1 attack inside distMin, and 2 and 3
	/// attack from 15 to 20 units away. A new value is rolled when each attack finishes.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Each ray sweep casts 11 rays, turning fwd by this 5° yaw between casts, so the sweep spans
	/// 50° to one side of targetray.forward.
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
	public int inimigosmortos;

	/// <summary>
	/// Nonzero right after a hit. The hit triggers require 0, so overlapping triggers count once.
	/// </summary>
	public int hits;
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 until a fall starts. The first falling step sets 1 (tip forward) or 2 (tip back while
	/// knocked back or destroyed), and that choice holds for the whole fall.
	/// </summary>
	public int caidoDirection;


	/// <summary>
	/// Runs as a coroutine. It randomizes yaw, fills resistencia, hides the effects and rolls the
	/// first attack, then holds control off for 2 s.
	/// </summary>
	public IEnumerator Start () {
	Player = GameObject.FindGameObjectWithTag("Player").transform;
	InitialRotaion = transform.eulerAngles;
	InitialRotaion.y = Random.Range(0,360);
	transform.eulerAngles = InitialRotaion;
	resistencia=resistenciavalue;
	destroyedObj.active = false;
	dasheffectobj.active = false;
	randomattack = Random.Range(0, 4);
	// The first wander point lies within ±15 units of the player on x and z. For a player at the
	// origin, x and z are each in [-15, 15].
	pointtomove = new Vector3(Random.Range(Player.position.x-15, Player.position.x+15), Player.position.y, Random.Range(Player.position.z-15, Player.position.z+15));
	inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");

	control = false;
	yield return new WaitForSeconds(2);
	control = true;
	}


	/// <summary>
	/// The order of the steps matters because timers zeroed early in a step gate later branches.
	/// The step mirrors timers, keeps the pose, handles falling and death, and picks a new wander
	/// point. Then, if the enemy is not destroyed, it runs stagger and recovery, timer countdowns
	/// and attack motion, wandering or evasion, wind-up and attack launch, and turning toward the
	/// player.
	/// </summary>
	public void FixedUpdate () {

		// Indices 1–10 are written, so EnemyAnimator.timers needs at least 11 entries. Index 7
		// holds a distance, and indices 8 and 9 both hold movetoback.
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
		inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");

		// While control is off, pending combo, dash, special, escape and blast timers are dropped
		// and the attacking flag released, so no attack resumes when control returns.
		if (control == false){
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}

		myTransform = transform;

		// Measured before this step's movement. Under 10 units, a new wander point is chosen
		// below.
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		
		if (caindo == false){
			
		// Outside a fall, the height is pinned to -1.53 and the x and z rotation components are
		// zeroed to keep the enemy upright.
		float Ypostion = -1.53f;
		Vector3 pos = transform.position;
		pos.y = Ypostion;
		transform.position = pos;
		}

		Quaternion rotZ = transform.rotation;
		if (!caindo) rotZ.z = 0;
		transform.rotation = rotZ;
		Quaternion rotX = transform.rotation;
		if (!caindo) rotX.x = 0;
		transform.rotation = rotX;

		// A fall forces control off. caindoRotation.x is never assigned in this class, so the
		// target pitch comes from its serialized value.
		if (caindo == true){
			
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;

			if (movetoback  == 0){

				if (caidoDirection == 0){
					caidoDirection = 1;
				}

				if (caidoDirection == 1){
				float RotX = Mathf.Lerp(transform.eulerAngles.x,caindoRotation.x, Time.deltaTime * speed / 2);
				Vector3 euler = transform.eulerAngles;
				euler.x = RotX;
				transform.eulerAngles = euler;
				transform.Translate(Vector3.forward * Time.deltaTime * speed);	
				}
			
			}

			if (movetoback  >0 || destroyed == true){
					
					if (caidoDirection == 0){
						caidoDirection = 2;
					}

					if (caidoDirection == 2){

					// Holding movetoback at 1 keeps this backward branch and the knock-back slide
					// running through the fall, even though the value is decremented later in the
					// step.
					movetoback  = 1;
				float RotX2 = Mathf.LerpAngle(transform.eulerAngles.x,-caindoRotation.x, Time.deltaTime * speed / 2);
				float rotNeg = RotX2;
				Vector3 euler2 = transform.eulerAngles;
				euler2.x = rotNeg;
				transform.eulerAngles = euler2;
				transform.Translate(Vector3.back * Time.deltaTime * speed);	
				}
			}

		}

 	
		var fwd = targetray.forward; 
		RaycastHit hit;
		
		// Reaching zero life marks the enemy destroyed. It then slides backward at movetobackforce
		// each step with destroyedObj shown.
		if (vida <= 0){

			MenosVida();
			destroyed = true;

		}

		if (destroyed == true){
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;

		}
	
if (disttopoint < 10){

// The new point lies within 50 units of the world origin, not the player, at the player's height.
// For example, a sphere sample of (0.2, -0.5, 0.4) gives (10, player y, 20).
pointtomove = Random.insideUnitSphere * 50;
pointtomove.y = Player.position.y;


}

	if(destroyed == false){

		// The if covers only the dist line. During stagger recovery dist keeps its last value.
		if (Player != null && recomporresisttimer == 0 && destroyed == false)
		dist = Vector3.Distance(myTransform.position, Player.position);
	
		// Example: with resistenciavalue 3, one ImpulsePunch (−4) leaves −1. This step then
		// refills it to 3 and starts the recovery and invulnerability timers.
		if (resistencia < 0){

			Debug.Log("aaaaaa");
			recomporresisttimer = resistenciacooldown;
			resistencia = resistenciavalue;
			invuneravel = invunecooldown;
		}
	
		// Control is forced off every step while recovering, which overrides any trigger that
		// restores it.
		if (recomporresisttimer > 0){
			recomporresisttimer -= Time.deltaTime;
			control = false;
		}
		
		// On recovery, pick a random heading and flee toward poss, a point 50 units ahead
		// along that heading.
		if (recomporresisttimer < 0){
			float LookRot = Random.Range(0, 360);
			Vector3 rot2 = transform.eulerAngles;
			rot2.y = LookRot;
			transform.eulerAngles = rot2;
			scapetimer = scapecooldown;
			recomporresisttimer = 0;
			poss = transform.position + transform.forward * 50;
			control = true;
		}

 		// Attack, movement and wind-up gates below all require invuneravel == 0, so they wait
 		// until it counts past zero and is clamped.
 		if (invuneravel > 0){
		atacando = false;
 		invuneravel -= Time.deltaTime;
 		}

		if (invuneravel < 0){

 		invuneravel = 0;
 		}

 		// The timers in this block count down only while control is on, so a stagger or a hit that
 		// freezes control pauses them.
 		if (control == true){
			
			if (antecipationaction > 0 ){
				antecipationaction -= Time.deltaTime;
			}
			if (antecipationaction < 0 ){

			antecipationaction = 0;

				}

 			if (inattacktimer > 0 ){
			inattacktimer -= Time.deltaTime;
 			}

			if (inattacktimer < 0){

 			inattacktimer = 0;

 			}

			// While the combo runs, the enemy walks forward and sweeps 1-unit rays. The first hit
			// starts Punchs, which zeroes combotimer. With no ray hit but the player within 2
			// units, setting -0.1 lets the branch below finish the combo in this same step.
			if (invuneravel == 0 && combotimer > 0) {
				combotimer -= Time.deltaTime;
				
				var success = 0;
				
				if (Player != null)
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					if (success == 0)
					transform.Translate(Vector3.forward * Time.deltaTime * speed );
				
				
				for (var i = 0; i < 11; i++) {
					Debug.DrawRay(targetray.position, fwd * 1, Color.yellow);
				
					if (success == 0) {
						if (Physics.Raycast(targetray.position, fwd, out hit, 1, layermask)) { 
							StartCoroutine(Punchs());
							success = 1;
						}
						
						fwd = stepAngle * fwd;
					}
				
				}

				if (success == 0){
				
					if (newdist < 2){
					
						combotimer = -0.1f;
						
						success = 1;
					
					}


				}				
				
				
			}
						
			// A negative value is the end signal: wait is cleared, the punches play and the timer
			// is reset.
			if (combotimer < 0) {
				wait = 0;
				StartCoroutine(Punchs());
				combotimer = 0;
			
			}

 			if (kiblasttimer > 0){
			kiblasttimer -=  Time.deltaTime;
 			}

 			// Only the attacking flag ends here. The Kiblast coroutine spawns the projectile on
 			// its own after the same cooldown.
 			if (kiblasttimer < 0){
			atacando = false;
 			kiblasttimer = 0;

 			}

			// The dash moves at dashspeed and sweeps rays raydist long. A ray hit starts
			// AttackPunch, which zeroes dashtimer. Being within 2 units forces -0.1 so the dash
			// finishes below.
			if (invuneravel == 0 && dashtimer > 0) {
				dasheffectobj.active = true;
				
				dashtimer -= Time.deltaTime;
				
				transform.Translate(Vector3.forward * Time.deltaTime * dashspeed );
				
				var success1 = 0;
				
				
				if (Player != null)
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
				
				for (var i1 = 0; i1 < 11; i1++) {
					Debug.DrawRay(targetray.position, fwd * raydist, Color.green);
				
					if (success1 == 0 && Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask)) { 
							StartCoroutine(AttackPunch());
							success1 = 1;
						}
					
						
						fwd = stepAngle * fwd;
					
				
				}
				
				if (success1 == 0){
				
					if (newdist < 2){
					
						dashtimer = -0.1f;
						
						success1 = 1;
					
					}
				
				
				}

				
				
			}
			
			

						
			// Ends the dash with the effect hidden and a power punch.
			if (dashtimer <0) {

			dasheffectobj.active = false;
				wait = 0;
			StartCoroutine(AttackPunch());
			dashtimer = 0;
			
			}

 			if (especialtimer >0){
			especialtimer -= Time.deltaTime;
 			}

			if (especialtimer <0){
 			atacando = false;
 			especialtimer = 0;
 			}

 			if (rodaraocolidirTime >0){
 				rodaraocolidirTime -= Time.deltaTime;
				
 			}

			if (rodaraocolidirTime < 0){
 			rodaraocolidirTime = 0;
 			}
 			
 			// While Berserker runs, invulnerability is cleared each step, and the punch, ki-blast
 			// and stun triggers are ignored because they require Berserker == 0.
 			if (Berserker >0){
				invuneravel = 0;
				Berserker -= Time.deltaTime;
 			}

 			if (Berserker <0){
				Berserker = 0;
 			}
 			
 			// Flight runs only when no other action timer is active. The enemy dashes forward and
 			// eases its heading toward poss, turning a deltaTime fraction of the way each step.
 			if (scapetimer > 0 && combotimer == 0 && dashtimer  == 0 && especialtimer  == 0 && jumpbacktimer == 0&& kiblasttimer == 0){
 			dasheffectobj.active = true;
		transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
			var rot2Look = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
			transform.rotation = Quaternion.Slerp(myTransform.rotation, rot2Look, Time.deltaTime );
 			scapetimer-= Time.deltaTime ;

 			}

 			if (scapetimer < 0){
 			dasheffectobj.active = false;
 			scapetimer = 0;
 			}

			// Leaving the ±25 square on x or z cancels a jump back, so the enemy stops backing
			// further out.
			if (transform.position.x > 25){

				jumpbacktimer = 0;
			}
			
			if (transform.position.z > 25){

				jumpbacktimer = 0;
			}

			if (transform.position.x < -25){

				jumpbacktimer = 0;
			}
			
			
			if (transform.position.z < -25){

				jumpbacktimer = 0;
			}

 			if (jumpbacktimer > 0){
			jumpbacktimer -= Time.deltaTime ;
			transform.Translate(-Vector3.forward * Time.deltaTime * speed);
 			}

 			if (jumpbacktimer < 0){
			jumpbacktimer = 0;
 			}

 			// Moves forward at 5 × slide units per second, slowing as slide counts down. It is
 			// held only when both the combo and dash timers are running.
 			if (slide > 0){

				if (combotimer == 0 || dashtimer == 0){

				transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
				slide -= Time.deltaTime ;

 				}
 			}

 			if (slide < 0){
			slide = 0;
 			atacando = false;
 			}

 		}

		// Clearing wait once the wind-up has elapsed lets the next approach start a new wind-up.
		if (atacando == false){

			if (atacipationactiontime <= 0 && wait > 0){
			atacipationactiontime = 0;
			wait = 0;

			}

			if (atacipationactiontime < 0){
			atacipationactiontime= 0;

			}

		}


		// Knock-back runs whether or not control is on. When it ends, the hit flags on
		// EnemyAnimator are cleared.
		if (movetoback > 0 ){
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}

		if (movetoback < 0){
		movetoback = 0;
		GetComponent<EnemyAnimator>().hit = false;
		GetComponent<EnemyAnimator>().hit1 = false;
		GetComponent<EnemyAnimator>().hitImpact = false;

		}


		if(control == true && antecipationaction == 0){
		
			// Attacks 0 and 1 walk and steer toward pointtomove while idle and farther than
			// distMin.
			if (randomattack == 0 || randomattack == 1){

				if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0){

transform.Translate(Vector3.forward *  speed  * Time.deltaTime);
var rotationnn = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
transform.rotation = Quaternion.Slerp(myTransform.rotation, rotationnn, rot * Time.deltaTime );
				}

			}

			if (randomattack == 2 || randomattack == 3){

		// For attacks 2 and 3, an idle enemy closer than distMin rolls once among 0, 1 and 2:
		// flee, jump back or combo. The while runs a single time because randomim reaches 1.
		if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0  ){
		int randomim = 0; 
		
		
		while (randomim == 0){
		
		var random = Random.Range(0, 3);
		
		Debug.Log(random );
		
			if (random == 0)
			scapetimer = scapecooldown;
		
		if (random == 1)
			jumpbacktimer = jumpbackcooldown;
		
		
		if (random ==2){
		atacando = true;
		Combo();
		}
		
		randomim++;
		Debug.Log(randomim);
		
		}
		
		
			}

if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0){

transform.Translate(Vector3.forward *  speed  * Time.deltaTime);
var rotationnn2 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
transform.rotation = Quaternion.Slerp(myTransform.rotation, rotationnn2, rot * Time.deltaTime );

						}

			}
		
		}

		//atacando


		if(control == true && antecipationaction == 0){
			
			// For attacks 0 and 1 inside distMin, or 2 and 3 between 15 and 20 units, the first
			// step in range arms the wind-up from atacipationactioncooldown and sets atacando.
			// Each else binds to the nearest distance if, so leaving that range clears wait and
			// atacando.
			if (invuneravel == 0 && scapetimer == 0){

				if(atacipationactiontime == 0)
					if (randomattack == 0 || randomattack == 1)
				if (dist < distMin){
				
				Debug.Log("area1");

					if (inattacktimer == 0){
						
						if(wait == 0){
							atacipationactiontime = atacipationactioncooldown[randomattack];

						atacando = true;
						Debug.Log("area2");
						}


						wait = 1;
						
						Debug.Log("area3");

					}
				}else{
						wait = 0;
						atacando = false;
					}

//ultimo
				if(atacipationactiontime == 0)
					if (randomattack == 2 || randomattack == 3)
				if (dist > 15 && dist < 20){
				
				Debug.Log("area1");

					if (inattacktimer == 0){
						
						if(wait == 0){
							atacipationactiontime = atacipationactioncooldown[randomattack];

						atacando = true;
						Debug.Log("area2");
						}


						wait = 1;
						
						Debug.Log("area3");

					}
				}else{
						wait = 0;
						atacando = false;
					}



			// Once the wind-up counts below zero, the chosen attack starts, but only if no other
			// action timer is running. Example: a cooldown of 0.5 s reaches below zero after about
			// 0.5 s of the decrement below, and then Kiblast starts.
			if (atacando == true)
	
			if (atacipationactiontime < 0){
					
					
							if (randomattack == 0)
							if (kiblasttimer == 0 &&  dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0){
								Combo();


							}
			
			
			if (randomattack == 1)
			if (combotimer == 0 &&  dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0){
				StartCoroutine(Kiblast());
				
			}
			
			
			if (randomattack == 2)
			if (combotimer == 0 &&  kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0){
				StartCoroutine(Dash());
				
			}
			
			
			if (randomattack == 3)
			if (combotimer == 0 &&  kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0){

									StartCoroutine(Especial());
			
				}
			
		atacipationactiontime = 0;
		}
				

		}

		// The wind-up counts down only while control is on and no anticipation is running.
		if (atacipationactiontime > 0 ){

		atacipationactiontime -= Time.deltaTime ;
		}

		}



// Turning toward the player happens within distMax for attacks 0 and 1, or within 20 units for 2
// and 3. It also happens during a wind-up while not attacking. Each turn blends rotspeed ×
// deltaTime of the way.
if(control == true){

		if (randomattack == 0 || randomattack == 1){

						if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer  == 0 && combotimer == 0){

	if (dist < distMax ){
			if(Player != null){ 
			var rot2 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
			transform.rotation = Quaternion.Slerp(myTransform.rotation, rot2 , rotspeed  * Time.deltaTime);
		}
	}
	
}
	}

						if (randomattack == 2 || randomattack == 3){
			if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer  == 0 && combotimer == 0){

	if (dist < 20 ){
			if(Player != null){ 
			var rot3 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
			transform.rotation = Quaternion.Slerp(myTransform.rotation, rot3 , rotspeed  * Time.deltaTime);
		}
	}
	
}

						}


			if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 ){

	if (atacipationactiontime > 0 ){
			if(Player != null){ 
			var rot5 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
			transform.rotation = Quaternion.Slerp(myTransform.rotation, rot5 , rotspeed  * Time.deltaTime);
		}
	}
	
}

}


}

}

	/// <summary>
	/// Unity runs this as a coroutine. It reacts by tag to DeadZone and Fire, and by object name to
	/// the four hit triggers. hitsAtEntry lets the delayed reset clear only hits raised by this
	/// call.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
	int hitsAtEntry = hits;

	// The caindo guard makes one fall count once, even if the dead zone fires more triggers in the
	// same moment.
	if (colliderTrigger.gameObject.tag == "DeadZone" && !caindo){
		
			// Raising hits also blocks the hit triggers during the fall. The enemy is destroyed 1
			// s later, while FixedUpdate plays the fall.
			hits ++;
	inimigosmortos ++;
	PlayerPrefs.SetInt("InimigosMortos" , inimigosmortos);
	caindo = true;
	Destroy(this.gameObject, 1);
	} 


			// Fire turns the enemy to a yaw within 50° either side of the heading toward the world
			// origin. rodaraocolidirTime then blocks another such turn and the player-facing turns
			// until it runs out.
			if(rodaraocolidirTime == 0)
			if (colliderTrigger.tag =="Fire"){

			rodaraocolidirTime = rodaraocolidirCooldown;

			
			var hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y-50, hitrot.eulerAngles.y+50), transform.rotation.z);


			}

						// KiBlastStun is not gated by invuneravel. It lowers resistencia by 1 and
						// pushes back for half of movetobackcooldown[0].
						if (Berserker == 0 && scapetimer == 0 && hits == 0)
if(colliderTrigger.gameObject.name == "KiBlastStun"){

						resistencia--;
						hits++;
						movetoback = movetobackcooldown[0] / 2;

			}


			if (invuneravel == 0){
			if(Berserker == 0 && scapetimer == 0 && hits == 0)
			if(colliderTrigger.gameObject.name == "ImpulsePunch"){
				// Freezes control for 1 s. After the wait it takes 4 from resistencia and starts
				// the full knock-back.
				control = false;

							vida--;
							hits++;
						GetComponent<EnemyAnimator>().hit1 = true;

						yield return new WaitForSeconds(1);
						control = true;
							resistencia -= 4;
						movetoback = movetobackcooldown[0];

			}

			if(Berserker == 0 && scapetimer == 0 && hits == 0)
			if(colliderTrigger.gameObject.name == "ImpulseKiblast"){

						resistencia--;
							vida--;
						hits++;
						GetComponent<EnemyAnimator>().hit = true;

						movetoback = movetobackcooldown[0];

			}


			// The special is not blocked by Berserker or flight. It cancels every action and
			// Berserker, costs 4 resistencia and 1 life, and uses the longer knock-back.
			if (hits == 0)
			if(colliderTrigger.gameObject.name == "ImpulseEspecial"){
						dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			kiblasttimer = 0;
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

		// The trigger that set hits clears it after 0.05 s, so hit triggers inside that window
		// count as one hit. After ImpulsePunch the clear comes about 1.05 s later.
		yield return new WaitForSeconds(0.05f);
			if (hits > hitsAtEntry) hits = 0;

	}


/// <summary>
/// inattacktimer gets the same duration, and it holds off wandering, turning and new wind-ups until
/// the combo ends.
/// </summary>
public void Combo(){

combotimer = combocooldown;
inattacktimer = combotimer;

}

/// <summary>
/// Zeroing combotimer first keeps the end-of-combo branch from starting a second Punchs. The four
/// effects each show for 0.1 s after a 0.1 s gap, so punchseffects needs 4 entries. The sequence
/// lasts about 0.8 s, and atacando and wait are released 0.5 s after that.
/// </summary>
public IEnumerator Punchs(){
	combotimer = 0;
GetComponent<EnemyAnimator>().combo = true;
int randanim = 0;
	if (control == true && invuneravel == 0){
		var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
		combo.transform.parent = transform;
	
	}
	
	for (var r = 0; r < 4; r++){
		

		speedbody.active = false;
		if (r == 0){
			
				yield return new WaitForSeconds(0.1f);
			
			punchseffects[r].active = true;
		
		}
		
		
		if (r == 1){
			yield return new WaitForSeconds(0.1f);
			
			
			punchseffects[r].active = true;
		}
		
		if (r == 2){
			
				yield return new WaitForSeconds(0.1f);
				
			punchseffects[r].active = true;
		
		}
		
		
		if (r == 3){
			yield return new WaitForSeconds(0.1f);
			
			punchseffects[r].active = true;
		}
		yield return new WaitForSeconds(0.1f);
		punchseffects[r].active = false;
		Debug.Log(randanim);
	}

speedbody.active = true;
	randomattack = Random.Range(0, 4);

	yield return new WaitForSeconds(0.5f);

	atacando = false;
GetComponent<EnemyAnimator>().combo = false;
wait = 0;
}


/// <summary>
/// antecipationaction pauses attack and wandering decisions. The projectile spawns after
/// kiblastcooldown, but only if control is on and the enemy is not invulnerable at that moment.
/// </summary>
public IEnumerator Kiblast(){
	antecipationaction = antecipationactioncooldown;
	kiblasttimer = kiblastcooldown;
	inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
	
	if (control == true && invuneravel == 0){
	
	Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
	}
	randomattack = Random.Range(0, 4);
	wait = 0;
	}

/// <summary>
/// Setting Berserker makes the enemy ignore ordinary hits for its duration. The projectile spawns
/// after 1 s under the same control and invulnerability check as Kiblast.
/// </summary>
public IEnumerator Especial(){
GetComponent<EnemyAnimator>().especial = true;
	antecipationaction = antecipationactioncooldown;

	especialObjAnim.active = true;
	
		Berserker = Berserkercooldown;
	especialtimer = especialcooldown;
	inattacktimer = especialcooldown;
		
	yield return new WaitForSeconds(1.0f);

		if (control == true && invuneravel == 0){
		Instantiate(especialObj, target.transform.position, target.transform.rotation);
	}
	
	especialObjAnim.active = false;
	randomattack = Random.Range(0, 4);
GetComponent<EnemyAnimator>().especial = false;
	wait = 0;
	}

/// <summary>
/// Waits 1 s, then arms the dash and Berserker. FixedUpdate performs the movement and ends it
/// through AttackPunch.
/// </summary>
public IEnumerator Dash(){
	antecipationaction = antecipationactioncooldown;

	yield return new WaitForSeconds(1.0f);
	
	Berserker = Berserkercooldown;
	dashtimer  = dashcooldown;
	inattacktimer =dashcooldown;
	
}

/// <summary>
/// Zeroing dashtimer keeps the dash-end branch from firing a second punch. After 0.5 s the flags
/// are cleared and a new attack is rolled.
/// </summary>
public IEnumerator AttackPunch(){
	antecipationaction = antecipationactioncooldown;
	dashtimer = 0;
	GetComponent<EnemyAnimator>().powerPunch = true;
	if (control == true && invuneravel == 0){
	Instantiate(dashObj, target.transform.position, target.transform.rotation);
	}
	yield return new WaitForSeconds(0.5f);

	GetComponent<EnemyAnimator>().powerPunch = false;
	atacipationactiontime = 0;

	atacando = false;
		dasheffectobj.active = false;
	wait = 0;
	randomattack = Random.Range(0, 4);

}

	public void MenosVida(){

	}

}
