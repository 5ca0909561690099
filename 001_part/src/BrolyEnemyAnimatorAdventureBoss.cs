/*
 * Runs a boss enemy's AI once per physics step. It copies its countdown timers into the sibling
 * EnemyAnimatorAdventure's timers array and drives that component's hit, combo, especial and
 * powerPunch flags. It pins height and tilt, counts down recovery, invulnerability and attack
 * timers, and moves or turns toward a wander point or the Player. randomattack picks one of four
 * attacks (0 combo, 1 kiblast, 2 dash, 3 especial), run by coroutines that set timers, spawn
 * prefabs at target, then reroll randomattack and clear wait. Trigger hits lower vida and
 * resistencia and start a knockback through movetoback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BrolyEnemyAnimatorAdventureBoss : MonoBehaviour
{

	/// <summary>
	/// Gates the whole AI block. FixedUpdate sets it true every step once InicialAnimAdventureMode
	/// is inactive, and falling, destruction or recovery clear it again later in the same step.
	/// </summary>
	public bool control = false;
	/// <summary>
	/// True while an attack is winding up or running. It blocks wander movement and is cleared by
	/// coroutine ends, timer expiry, invulnerability or leaving attack range.
	/// </summary>
	public bool atacando = false;	

	/// <summary>
	/// At zero or below, FixedUpdate calls MenosVida every step and sets destroyed.
	/// </summary>
	public int vida;

	public Transform Player;
	public Transform myTransform;
	public Animator anim;

	/// <summary>
	/// Seconds of invulnerability after resistencia breaks. While positive it cancels atacando,
	/// pauses the combo and dash countdowns and blocks Impulse hits. Berserker forces it back to 0.
	/// </summary>
	public float invuneravel = 0f;
	public float invunecooldown;
	/// <summary>
	/// Poise. KiBlastStun and ImpulseKiblast remove 1, ImpulsePunch and ImpulseEspecial remove 4.
	/// Example: resistenciavalue 5, two punches give 5-4=1, then -3, which is below zero and starts
	/// recovery.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Recovery countdown. While positive, control is off, attack timers are zeroed and dist is not
	/// updated. The step it goes negative triggers the escape run.
	/// </summary>
	public float recomporresisttimer = 0f;
	public float resistenciacooldown;

	public float speed;
	public float rotspeed;
	public float dashspeed;

	public GameObject target;
	/// <summary>
	/// Origin and starting direction of the fan raycasts used by combo and dash.
	/// </summary>
	public Transform targetray;

	public float raydist;
	/// <summary>
	/// Set to the attack duration by Combo, Kiblast, Especial and Dash. While positive it blocks
	/// walking, turning toward the Player and starting a new wind-up.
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
	public GameObject [] especialObjAnim;


	public float movetoback;
	/// <summary>
	/// Index 0 is the knockback time for punch and kiblast hits (halved for KiBlastStun), index 1
	/// for ImpulseEspecial, so at least two entries are needed.
	/// </summary>
	public float [] movetobackcooldown;
	public float movetobackforce;

	/// <summary>
	/// Set on touching a "Fire" trigger. While positive, the player-facing turn is skipped, so the
	/// random yaw given on contact holds.
	/// </summary>
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;

	public float atacipationactiontime;
	/// <summary>
	/// Wind-up time per attack, indexed by randomattack, so it needs four entries.
	/// </summary>
	public float[] atacipationactioncooldown;	

	/// <summary>
	/// Latch so a wind-up starts only once per approach. Leaving range and each attack coroutine's
	/// end reset it to 0.
	/// </summary>
	public Int32 wait;
	public float waitreturn;
	/// <summary>
	/// Lockout after an attack starts. While positive, the move and action blocks in FixedUpdate
	/// are skipped.
	/// </summary>
	public float antecipationaction;
	public float antecipationactioncooldown;
	public float scapetimer;
	public float scapecooldown;
	/// <summary>
	/// Backward retreat time. It is cut to 0 whenever x or z leaves the range -25..25.
	/// </summary>
	public float jumpbacktimer;
	public float jumpbackcooldown;
	public float slide = 0f;
	public float slidecooldown;
	/// <summary>
	/// While positive, invuneravel is forced to 0 each step, and every trigger hit except
	/// ImpulseEspecial is ignored. Especial and Dash set it.
	/// </summary>
	public float Berserker = 0;
	public float Berserkercooldown;
	
	public bool destroyed;
	public GameObject destroyedObj;
	public float dist;
	/// <summary>
	/// distMin is the melee trigger for attacks 0 and 1; attacks 2 and 3 use a fixed band of 15 to
	/// 20 units instead.
	/// </summary>
	public float distMax; // a distncia maxima de ataque
	public float distMin;
	public Int32 randomattack;
	public LayerMask layermask;
	/// <summary>
	/// 5 degrees about +Y. Eleven applications sweep the ray fan from 0 to 50 degrees off
	/// targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5.0f, new Vector3(0.0f, 1.0f, 0.0f));
	public Vector3 InitialRotaion;
	public Vector3 poss;
	
	public bool moveinfixedarea=false;
	public Vector3 initialPosition;
	public float areasize;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	
	public Vector3 posplayer;
	public float newdist;
 	public GameObject[] punchseffects; 

 	public GameObject speedbody;

	/// <summary>
	/// Read from PlayerPrefs at start and every step.
	/// </summary>
	public Int32 inimigosmortos;
	/// <summary>
	/// Per-contact latch. A landed hit sets it to 1, and OnTriggerEnter clears it 0.05 s later, so
	/// overlapping triggers in that window don't stack.
	/// </summary>
	public int hits = 0;

	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	/// <summary>
	/// Limits RockCrushHitImpact to one spawn per knockback; reset when movetoback ends.
	/// </summary>
	public Int32 callrockcrush;

	
	public bool caindo=false;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 means no fall direction chosen yet, 1 means forward, 2 means backward. It is chosen once
	/// and then kept.
	/// </summary>
	public Int32 caidoDirection = 0;

	public GameObject esfera;
	/// <summary>
	/// Counts MenosVida calls so esfera is spawned only on the first.
	/// </summary>
	public Int32 call = 0;
	
	/// <summary>
	/// Throws if no object tagged "Player" exists. Picks a random yaw and a first attack, and a
	/// first wander point within 15 units of the spawn on x and z, at the Player's height.
	/// </summary>
	public virtual void Start()
	{
		Player = ((GameObject)GameObject.FindGameObjectWithTag("Player")).transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
	
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
	
		randomattack = UnityEngine.Random.Range(0, 4);
		initialPosition = transform.position;
		pointtomove = new Vector3(UnityEngine.Random.Range(initialPosition.x - 15, initialPosition.x + 15), Player.position.y,
			UnityEngine.Random.Range(initialPosition.z - 15, initialPosition.z + 15));
	
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
	}

	public virtual void FixedUpdate()
	{
		// This runs before the checks below that clear control, so their false only lasts for the
		// rest of this step.
		if( ! (GetComponent<InicialAnimAdventureMode>().active )){ control = true; }

		if(control){
			// Index 7 carries dist, both 8 and 9 carry movetoback, and index 0 is not written
			// here.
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
	
		// Zeroing here also zeroes the attack timers, so a hit or recovery cancels any running
		// chase or dash.
		if(control==false || caindo || destroyed || recomporresisttimer > 0){
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}

		myTransform = transform;		
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);

		// Keeps the boss on a fixed ground height unless it is falling.
		if(! caindo){
			float y = -1.53f;
			Vector3 tmpPosition = transform.position;
			tmpPosition.y = y;
			transform.position = tmpPosition;
		
		}

		int sk= 0;
		// Except while falling, zeroing the raw quaternion x and z components, not Euler angles,
		// leaves rotation about Y only.
		var tmpQuaternion = transform.rotation;
		if(!caindo)tmpQuaternion.z = sk;
		transform.rotation = tmpQuaternion;

		int ac = 0;
		tmpQuaternion = transform.rotation;
		if(!caindo)tmpQuaternion.x = ac;
		transform.rotation = tmpQuaternion;

		// With no knockback, the boss tilts toward caindoRotation.x and moves forward. With
		// knockback or destruction, it tilts the opposite way and moves back. Resetting movetoback
		// to 1 each step keeps the knockback below from ever running out while falling backward.
		if(caindo){
			control = false;
			// These take raw quaternion components, not Euler angles.
			caindoRotation.y=transform.rotation.y;
			caindoRotation.z=transform.rotation.z;
			if(movetoback==0){
				if(caidoDirection==0)caidoDirection=1;
				if(caidoDirection==1){
				float x = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
			
				Vector3 tmpEulerAngles = transform.eulerAngles;
				tmpEulerAngles.x = x;
				transform.eulerAngles = tmpEulerAngles;
				transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if(movetoback>0 || destroyed==true){
				if(caidoDirection==0)caidoDirection=2;
				if(caidoDirection==2){
				movetoback =1;
					float x = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					Vector3 tmpEulerAngles = transform.eulerAngles;
					tmpEulerAngles.x = x;
					transform.eulerAngles = tmpEulerAngles;
				transform.Translate(-Vector3.forward * Time.deltaTime * speed );
				}
			}
		}

		Vector3 forward =  targetray.forward;
		RaycastHit hit = new RaycastHit();

		// MenosVida runs every step while vida stays at zero or below; its call counter limits the
		// esfera spawn.
		if (vida <= 0) {
			MenosVida ();
			destroyed = true;
		}

		// A destroyed boss slides back at movetobackforce each step, and dist 0 keeps range checks
		// satisfied.
		if (destroyed == true) {
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			
			dist =0;
		}
		// Within 10 units of the wander point, a new one is picked inside a sphere of radius
		// areasize around the spawn, flattened to the Player's height.
		if(moveinfixedarea == true){
			if(disttopoint < 10){
				pointtomove = initialPosition+UnityEngine.Random.insideUnitSphere * areasize;
				pointtomove.y = Player.position.y;
			}
		}
		
		if (destroyed==false) {
			// This if governs only the dist assignment, so dist keeps its last value during
			// recovery.
			if(Player != null && recomporresisttimer==0 && destroyed== false)
				
				dist = Vector3.Distance(myTransform.position, Player.position);
		
			// Broken poise starts recovery and invulnerability and refills resistencia at once.
			if(resistencia<0){
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
		
			}
			if (recomporresisttimer >0) {
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			if (recomporresisttimer <0) {
				

				// When recovery ends, the boss faces a random yaw and starts an escape run. poss
				// is 50 units along the new facing, measured from the boss.
				Int32 randomangle = UnityEngine.Random.Range(0, 360);
				Vector3 tmpEulerAngles = transform.eulerAngles;
				tmpEulerAngles.y = randomangle;
				transform.eulerAngles = tmpEulerAngles;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward*50; 
				control = true;
				
			}

			if (invuneravel >0) {
				atacando=false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel <0) {
				invuneravel = 0;
			}
			
			//--------------------------------------------Start=======================
			if (control==true) {
				// Each timer counts down past zero and is negative for one step. Branches below
				// treat that negative step as "just expired" before clamping to 0.
				if (antecipationaction >0) {
					antecipationaction -= Time.deltaTime;
				}
				if (antecipationaction <0) {
					antecipationaction = 0;
				}
			// Attack Wwait =========================
				if (inattacktimer >0) {
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer <0) {
					inattacktimer = 0;
				}
			// =======================================	
				if (combotimer >0 && invuneravel == 0) {
					combotimer -= Time.deltaTime;

					int jre = 0;
					if(Player != null)posplayer = Player.position;
					newdist = Vector3.Distance(transform.position,posplayer);
				
					if(jre == 0)transform.Translate (Vector3.forward * Time.deltaTime * speed);
					for (int i = 0; i < 11; i++){
						Debug.DrawRay (targetray.position, forward *1, Color.yellow);
						if(jre == 0){
							if (Physics.Raycast(targetray.position,forward, out hit, 1, layermask)){ 
							
								StartCoroutine(Punchs ());
								jre =1;
							}
							forward = stepAngle * forward;
						}
					}
					if(jre == 0 && newdist < 2){
						combotimer = -0.1f;
						jre =1;
					}
				}
				// Expiry always ends in a punch. With combocooldown 1.5 the boss chases for up to
				// 1.5 s, then punches whether or not it reached the Player.
				if (combotimer <0) {
					
					wait = 0;					
					StartCoroutine(Punchs ());
					combotimer = 0;
				}
			
			
				if (kiblasttimer >0) {
					kiblasttimer -= Time.deltaTime;
				}
				if (kiblasttimer <0) {
					atacando=false;
					kiblasttimer = 0;
				}
			
				// The dash chase works like the combo chase, with dashspeed and raydist-long rays,
				// and ends in AttackPunch.
				if (dashtimer > 0 && invuneravel == 0) {
					dasheffectobj.active = true;
					
					
					dashtimer -= Time.deltaTime;
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
					int jr = 0;
					if(Player != null)posplayer = Player.position;
					newdist = Vector3.Distance(transform.position,posplayer);
					for (int i = 0; i < 11; i++) {
						Debug.DrawRay (targetray.position, forward * raydist, Color.green);
						if (jr == 0 && Physics.Raycast (targetray.position, forward, out hit, raydist, layermask)) {
				
							StartCoroutine (AttackPunch ());
							
							jr = 1;
						}
						forward = stepAngle * forward;
					}
					if(jr == 0 && newdist < 2){
						dashtimer = -0.1f;
						jr =1;
					}
				}
				if (dashtimer <0) {
					dasheffectobj.active = false;
					wait = 0;	
					StartCoroutine(AttackPunch());
					dashtimer = 0;
					
				}
			
				if (especialtimer >0) {
					especialtimer -= Time.deltaTime;
				}
				if (especialtimer <0) {
					atacando=false;
					especialtimer = 0;
				}
			
				if (rodaraocolidirTime > 0) {
					rodaraocolidirTime -= Time.deltaTime;
				}
				if (rodaraocolidirTime < 0) {
					rodaraocolidirTime = 0;
				}
			
				if (Berserker >0) {
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker <0) {
					Berserker = 0;
				}
			// Scape Button =======================================
				if (scapetimer >0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0) {
					dasheffectobj.active = true;
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion rotationScape = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotationScape, Time.deltaTime * 1);
					
					
					scapetimer -= Time.deltaTime;
				}
				if (scapetimer < 0) {
					dasheffectobj.active = false;
					scapetimer = 0;
				
				
				}
			// =======================================================

			// Jump Scape Back =====================================
				
				if (gameObject.transform.position.x > 25) {
					jumpbacktimer = 0;
				}
				if (gameObject.transform.position.z > 25) {
					jumpbacktimer = 0;
				}
				if (gameObject.transform.position.x < -25) {
					jumpbacktimer = 0;
				}
				if (gameObject.transform.position.z < -25) {
					jumpbacktimer = 0;
				}

				if (jumpbacktimer >0) {
					jumpbacktimer -= Time.deltaTime;
					transform.Translate (Vector3.forward * Time.deltaTime * -speed);
				}
				if (jumpbacktimer < 0) {
					jumpbacktimer = 0;
				}
			// =======================================================	
				if (slide >0) {
					if(combotimer == 0 || dashtimer == 0){
						transform.Translate (Vector3.forward * Time.deltaTime * slide*5);
						slide -= Time.deltaTime;
					}
				
				

				}
				if (slide < 0) {
					slide = 0;
					atacando = false;
				}
			}	
			//--------------------------------------------End=======================

			//---------------------------Atacando Waiting-----------------
			if(atacando==false){
				if(atacipationactiontime<=0 && wait >0 ){
					atacipationactiontime = 0;
					wait = 0;
				}
				if(atacipationactiontime<0){
					atacipationactiontime = 0;
				}
			}
			//------------------------------
			// Move to back to back to initial point
			if (movetoback >0) {
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			// End of knockback clears the hit animation flags and re-arms the rock crush effect.
			if (movetoback < 0) {
				movetoback =0;
				GetComponent<EnemyAnimatorAdventure>().hit = false;
				GetComponent<EnemyAnimatorAdventure>().hit1 = false;
				GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
				callrockcrush = 0;

			}
			// Spawns the rock crush effect once, in the last 0.1 s of a knockback taken while
			// invulnerable.
			if(callrockcrush == 0 && invuneravel >0  && movetoback > 0&& movetoback<0.1f)
			{
				callrockcrush +=1;
				
				GameObject crushshake = (GameObject)Instantiate(RockCrushHitImpact, gameObject.transform.position, gameObject.transform.rotation);
				crushshake.transform.parent = gameObject.transform;
				
			}

			// Move and Rot
			if(control && antecipationaction == 0){
				// Attacks 0 and 1 walk toward the wander point until within distMin of the Player.
				// This if's body is the following if with its braces.
				if(randomattack == 0 || randomattack==1)
					if(!atacando && invuneravel == 0 && inattacktimer==0 && !(dist<=distMin) && scapetimer==0 && slide==0){
					transform.Translate(Vector3.forward * speed * Time.deltaTime);
					Quaternion rotationMove = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotationMove, rot * Time.deltaTime);
				}
				// For attacks 2 and 3, being inside distMin while idle rolls a reaction: 0 escape,
				// 1 jump back, 2 combo. Each sets a 2 s lockout. Outside distMin the boss walks
				// toward the wander point.
				if(randomattack == 2 || randomattack==3){
					int go = 0;
					if(!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer==0 && !(dist>=distMin) && scapetimer==0 && jumpbacktimer==0 && slide==0 && combotimer==0 && dashtimer==0 && especialtimer==0 && kiblasttimer==0 && go==0){
						int randomaction = UnityEngine.Random.Range(0, 3);
						Debug.Log(randomaction);
						if(randomaction == 0){
							scapetimer = scapecooldown;
							antecipationaction = 2;
						}
						if(randomaction == 1){
							jumpbacktimer = jumpbackcooldown;
							antecipationaction = 2;
						}
						if(randomaction == 2){
							antecipationaction = 2;
							atacando = true;
							Combo();
						}
						go++;
						Debug.Log(go);
					}
					if(!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer==0 && !(dist<=distMin) && scapetimer==0 && jumpbacktimer==0 && slide==0){
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion rotationMove = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotationMove, rot * Time.deltaTime);
					}
				}
			}

			// Wind-up selection. In range on the first step with wait 0, atacipationactiontime is
			// loaded from the array and atacando is set. Out of range, both reset. The else below
			// belongs to the range check.
			if(control && antecipationaction == 0){
				//------------------------Action------------------
				if(invuneravel == 0 && scapetimer == 0){
					if(atacipationactiontime == 0)
						if(randomattack == 0 || randomattack==1)
							if(!(dist>=distMin)){
								Debug.Log("area1");
								if(inattacktimer == 0){
									if(wait == 0){
										atacipationactiontime = atacipationactioncooldown[randomattack];
										atacando = true;
										Debug.Log("area2");
									}wait =1;
									Debug.Log("area3");
								}
							}else{
								wait = 0;
								atacando = false;
							}
					if(atacipationactiontime == 0)
						if(randomattack == 2 || randomattack==3)
							if(!(dist <= 15)&& !(dist>=20)){
								Debug.Log("area1");
								if(inattacktimer == 0){
									if(wait == 0){
										atacipationactiontime = atacipationactioncooldown[randomattack];
										atacando = true;
										Debug.Log("area2");
									}wait =1;
									Debug.Log("area3");
								}
							}else{
								wait = 0;
								atacando = false;
							}
					// Example: randomattack 1 with a 0.8 s wind-up. The timer below runs 0.8 s,
					// goes negative, and the next step starts Kiblast if no other attack timer is
					// running, then zeroes the wind-up.
					if(atacando==true){
						if (atacipationactiontime < 0 && inattacktimer == 0){
							if(randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)Combo();
							if(randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)StartCoroutine(Kiblast());
							if(randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)StartCoroutine(Dash());
							if(randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)StartCoroutine(Especial());
							atacipationactiontime = 0;
						}
					}
				}
				//-----------------------------------
				if(atacipationactiontime > 0)atacipationactiontime -= Time.deltaTime;
			}
			// Turn toward the Player when in range (distMax for 0 and 1, 20 units for 2 and 3) and
			// not mid-attack. Turning is also allowed during a wind-up.
			if(control)
			{
				Quaternion rotationMove = new Quaternion();
				if(randomattack == 0 || randomattack==1)
					if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer==0 && scapetimer==0  && dashtimer==0 && combotimer ==0 && !(dist >= distMax)){
					if(Player != null)rotationMove = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);					
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotationMove, rotspeed * Time.deltaTime);
				}
				if(randomattack == 2 || randomattack==3)
					if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer==0 && scapetimer==0 && dashtimer==0 && combotimer ==0 && !(dist >= 20)){
					if(Player != null)rotationMove = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);					
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotationMove, rotspeed * Time.deltaTime);
				}
				if(!atacando && invuneravel == 0 && rodaraocolidirTime ==0 && scapetimer==0 && inattacktimer==0 && !(atacipationactiontime<=0)){
					if(Player != null)rotationMove = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);					
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotationMove, rotspeed * Time.deltaTime);
				}
			}
		}
	}

	/// <summary>
	/// Unity runs this as a coroutine, so the hits latch can be cleared after a delay.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colliderTrigger){
		if(rodaraocolidirTime == 0 &&  colliderTrigger.tag=="Fire"){
			rodaraocolidirTime = rodaraocolidirCooldown;
			
			// The yaw is randomised within 50 degrees either side of a look rotation built from
			// the negated position, so the bounce direction varies.
			var hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y-50, hitrot.eulerAngles.y+50), transform.rotation.z);
		}
		// A stun ignores invulnerability and does not lower vida. It gives a half-length
		// knockback.
		if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun"){
			resistencia=resistencia-1;
			hits = hits +1;
			movetoback = movetobackcooldown[0]/2;
		}
		
		if(invuneravel == 0){
			// control is set false and then true within the same call, so it ends true.
			if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch"){
				control=false;

				vida = vida-1;
				hits = hits +1;


				GetComponent<EnemyAnimatorAdventure>().hit1 = true;
				
				control=true;
								
				resistencia = resistencia - 4;
				movetoback = movetobackcooldown[0];
				GameObject slidesmoke = (GameObject)Instantiate(groundSmokeSlide,gameObject.transform.position, gameObject.transform.rotation);
				slidesmoke.transform.parent = gameObject.transform;
				
			}
			if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast"){
				resistencia=resistencia - 1;
				vida = vida-1;
				hits = hits +1;
				GetComponent<EnemyAnimatorAdventure>().hit = true;
				movetoback = movetobackcooldown[0];
			}

			// Special hits ignore Berserker and the escape run, cancel every running attack and
			// use the longer knockback at index 1.
			if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial"){
				dashtimer =0;
				combotimer =0;
				especialtimer = 0;
				kiblasttimer = 0;
				jumpbacktimer = 0;
				scapetimer = 0;
				dasheffectobj.active = false;
				Berserker = 0;
				atacando = false;
			
				resistencia =resistencia - 4;
				vida = vida-1;
				hits = hits +1;
				GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
				
				movetoback = movetobackcooldown[1];
				
			}
		
		}

		// Runs whether or not anything landed, re-arming hit detection after 0.05 s.
		yield return new WaitForSeconds(0.05f);
		hits = 0;
	}

	/// <summary>
	/// The chase time and the attack lockout are both combocooldown; the 2 s antecipationaction
	/// blocks the move and action logic meanwhile.
	/// </summary>
	public void Combo()
	{
		antecipationaction = 2;
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	/// <summary>
	/// Clears combotimer first, so the expiry branch cannot call it again. Each of four effects
	/// shows 0.1 s after the previous one hid and stays 0.1 s, so the punches take 0.8 s plus a 0.5
	/// s tail. punchseffects needs at least four entries.
	/// </summary>
	public IEnumerator Punchs()
	{
		combotimer = 0;
		GetComponent<EnemyAnimatorAdventure>().combo = true;
		Int32 randanim = 0;

		if (control == true && invuneravel == 0) {
			GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = gameObject.transform;
		}
	
	
		for (Int32 r = 0; r < 4; r++)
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

			Debug.Log(randanim);
		}
	
		speedbody.active = true;
		// Rerolled before the tail wait, so the next attack is chosen while the combo flag is
		// still set.
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimatorAdventure>().combo = false;
	
		wait = 0;

	}

	/// <summary>
	/// Waits the full cooldown before spawning the blast, and only spawns it if the boss still has
	/// control and is not invulnerable.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{


		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);		
		if (control == true && invuneravel == 0)
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Berserker keeps invulnerability at 0 and ignores most hits during the one-second special.
	/// </summary>
	public virtual IEnumerator Especial()
	{
	
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		antecipationaction = antecipationactioncooldown;
	
		GetComponent<EnemyAnimatorAdventure>().especial = true;

		especialObjAnim[0].active = true;

		
		Berserker = Berserkercooldown;

		yield return new WaitForSeconds(1);

		if (control == true && invuneravel == 0)
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
		especialObjAnim[0].active = false;
		randomattack = UnityEngine.Random.Range(0, 4);

		GetComponent<EnemyAnimatorAdventure>().especial = false;

		wait = 0;

	}

	/// <summary>
	/// Dash is not rerolled here; the chase it starts ends in AttackPunch, which rerolls
	/// randomattack.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown+1;
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
		
	}

	/// <summary>
	/// Ends the dash by zeroing dashtimer, holds powerPunch for 0.5 s, then releases the wind-up,
	/// attack and wait state.
	/// </summary>
	public IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimatorAdventure>().powerPunch = true;

			if (control == true && invuneravel == 0)
				Instantiate(dashObj, target.transform.position, target.transform.rotation);
		
		yield return new WaitForSeconds(0.5f);
		
		GetComponent<EnemyAnimatorAdventure>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
		

	}

	/// <summary>
	/// Called every step while vida is zero or below. esfera spawns only on the first call, and
	/// destruction is requested with a one-second delay.
	/// </summary>
	public virtual void MenosVida(){
		if(call == 0)Instantiate(esfera, myTransform.position, esfera.transform.rotation);
		call +=1;
		Destroy(gameObject,1);
		
	}
}
