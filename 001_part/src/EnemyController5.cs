/*
 * Runs an enemy's fighting behaviour on each physics step. It pins the enemy to a fixed ground
 * height, counts down many timers, walks it toward the player, turns it to face the player, and
 * picks close combos, ki blasts, a dashing power punch or a special attack. The trigger handler
 * starts attacks by the names of the areas the enemy enters, turns it away from fire and stage
 * limits, and takes hits from impulse objects. Coroutines run the timed part of each attack and
 * set timers that FixedUpdate reads. They clear ataque and inMoviment when they finish, and ataque
 * being false is what lets a new attack start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EnemyController5 : MonoBehaviour {
	
	public bool control;
	
	public int vida;
	
	public Animation anim;
	
	public Transform Player;
	
	/// <summary>
	/// Distance to the player, recomputed each step; it is compared against distMin, distMinmax and
	/// 3.
	/// </summary>
	public float dist;
	
	/// <summary>
	/// Within this distance close combos can start; beyond it a free enemy walks forward.
	/// </summary>
	public float distMin;
	
	/// <summary>
	/// Within this distance, in close-combat mode 1 with no cooldown running, the enemy snaps to
	/// face the player.
	/// </summary>
	public float distMinmax;
	/// <summary>
	/// True while an attack runs; coroutine endings and the end of the power punch clear it.
	/// </summary>
	public bool ataque;
	
	
	public Transform target;
	
	public float speed;
	/// <summary>
	/// Position from the previous step, used to tell whether the enemy moved.
	/// </summary>
	private Vector3 lastposition;
	
	public float rotspeed;
	
	
	
	public Vector3 InitialRotaion;
	
	/// <summary>
	/// Attacks and the dash only start when this is exactly zero, so it is clamped to zero rather
	/// than left slightly negative.
	/// </summary>
	public float attacktimer;
	public float attackcooldown;
	
	public float dashtime;
	public float dashtimecooldown;
	
	public GameObject dashobj;
	public float dashspeed;
	
	/// <summary>
	/// Origin and direction of the ray that ends the power-punch dash.
	/// </summary>
	public Transform targetray;
	
	public float raydist;
	public LayerMask layermask;
	
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	
	public bool inMoviment;
	
	/// <summary>
	/// Hits left before a stun; it is refilled to 4 once recompor runs out.
	/// </summary>
	public int Hitsresistencia;
	
	public int hits;
	
	/// <summary>
	/// Running count of hits taken; above 8 it can trigger evasion, and it drops to zero after
	/// recomporhits runs out.
	/// </summary>
	public int GeneralHits;
	
	public float recomporhits;
	
	public float recompor;
	
	public bool Stunned;
	
	/// <summary>
	/// Counts down only while stunned; on passing zero the stun clears and this resets to 1.
	/// </summary>
	public float stunnedTime;
	
	public float impulsetime;
	
	/// <summary>
	/// Set to 0 to 3 by attack coroutines. On trigger entry 0 starts a power punch and 3 starts the
	/// special (AreaLonga), 2 starts a ki blast (AreaMedia) and 1 starts a combo (AreaPerto).
	/// </summary>
	public int rand;
	
	
	/// <summary>
	/// 0 or 1. In mode 0 trigger-driven attacks and evasion apply; mode 1 faces the player and
	/// combos up close.
	/// </summary>
	public int randclosecombat;
	
	/// <summary>
	/// Seconds of evasion, during which the enemy keeps dashing forward; when it expires the
	/// close-combat mode is rerolled.
	/// </summary>
	public float evasion;
	
	public float combotimer;
	public float comboCooldown;
	
	public GameObject comboObj;
	
	/// <summary>
	/// 0 to 3 selects SocoR, SocoL, ChuteR or ChuteL for the next combo strike.
	/// </summary>
	public int randanim;
	public float randianimtimer;
	
	public float kiblasttimer;
	public float kiblastCooldown;
	
	public GameObject KiblastObj;
	
	public float powerPunchtimer;
	public float PowerPunchCooldown;
	
	public GameObject powerPunchObj;
	
	public float Especialtimer;
	public float EsspecialCooldown;
	
	public GameObject EspecialObj;
	
	/// <summary>
	/// Set during the power punch and the special; while set, hits play no hit animation and
	/// Impulse skips its wait.
	/// </summary>
	public bool berserkermode;
	
	/// <summary>
	/// Random point within 20 units of the player, picked by Combo and Kiblast; its height is
	/// flattened to the enemy's each step.
	/// </summary>
	public Vector3 circulartpoint;
	
	/// <summary>
	/// Seconds left to slide toward circulartpoint; when it drops below zero a ki blast is started.
	/// </summary>
	public float movetopoint;
	
	/// <summary>
	/// Seconds left to slide backward at 20 units per second; a 0.05 value moves about 1 unit.
	/// </summary>
	public float movetoback;
	
	
	
	
	// Use this for initialization
	void Start () {
		// Needs an object tagged Player in the scene, or reading its transform throws.
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		
		InitialRotaion = transform.eulerAngles;
		
		// The integer overload gives a whole-degree yaw from 0 to 359.
		InitialRotaion.y = Random.Range(0, 360);
		
		transform.eulerAngles = InitialRotaion;
		
		dashobj.active = false;
		
		// Dash sits on layer 0, strikes on layer 1 so they play over movement, and hit reactions
		// on layer 2 so they override both.
		anim["dash_001"].layer = 0;
		
		anim["SocoL"].layer = 1;
		
		anim["SocoR"].layer = 1;
		
		anim["ChuteL"].layer = 1;
		
		anim["ChuteR"].layer = 1;
		
		anim["Hit"].layer = 2;
		
		anim["HitImpact"].layer = 2;
		
		
		
	}
	
	void FixedUpdate () {
		
		RaycastHit hit;
		
		// The move on the ground since the last step, so it is zero while the enemy stands still.
		Vector3 moveDelta = new Vector3 (transform.position.x - lastposition.x, 0, transform.position.z - lastposition.z);
		lastposition = transform.position;
		
		if (Hitsresistencia <= 0)
			Stunned = true;
		
		if (Stunned)
			stunnedTime -= Time.deltaTime;
		
		// While Hitsresistencia stays at zero or below, the check above sets the stun again on the
		// next step, so the stun lasts until recovery refills it.
		if (stunnedTime < 0){
			
			Stunned = false;
			
			stunnedTime = 1;
		}
		
		Vector3 groundPosition = transform.position;
		
		// Keeps the enemy at a fixed floor height whatever pushed it.
		groundPosition.y = -1.53f;
		
		transform.position = groundPosition;
		
		// Keeps the slide target level so the slide moves along the ground only.
		circulartpoint.y = transform.position.y;
		
		
		
		if (movetoback > 0.0){
			
			inMoviment = false;
			
			movetoback -= Time.deltaTime;
			
			transform.Translate(-Vector3.forward * Time.deltaTime * 20);
		}
		
		// When the knockback ends, walking is allowed again.
		if (movetoback < 0.0){
			
			inMoviment = true;
			
			movetoback = 0;
		}
		
		
		
		if (movetopoint > 0.0){
			
			anim.CrossFade("dash_001");
			
			movetopoint -= Time.deltaTime;
			
			ataque = true;
			
			transform.position = Vector3.Slerp(transform.position, circulartpoint, Time.deltaTime * speed);
		}
		
		
		
		if (movetopoint < 0.0){
			
			StartCoroutine(Kiblast());
			
			movetopoint = 0;
		}
		
		
		
		// Together with the clamp below, this keeps the cooldown at exactly zero when idle so
		// equality checks pass.
		if (attacktimer > 0.0)
		
		attacktimer -= Time.deltaTime;
		
		if (attacktimer < 0.0)
		
		attacktimer = 0;
		
		
		
		if (combotimer > 0.0){
			
			combotimer -= Time.deltaTime;
			
			
			
			// The loop runs four times per step, so randianimtimer drains four times faster. With
			// a 0.02 s step, 0.08 is taken off each step and a 0.3 wait ends after about four
			// steps.
			for (int i = 0; i < 4; i++) {
				
				if (randianimtimer > 0.0){
					
					randianimtimer -= Time.deltaTime;
					
					if (movetoback == 0 && dist > 3)
					
					transform.position = transform.position + transform.forward * Time.deltaTime * speed / 10; 
				}
				
				
				
				// The strike played is the one chosen last time; a new one is rolled just after.
				if (randianimtimer < 0.0){
					
					if (randanim == 0){
						
						anim.CrossFade("SocoR");
						
						anim["SocoR"].speed = 3;
					}
					
					if (randanim == 1){
						
						anim.CrossFade("SocoL");
						
						anim["SocoL"].speed = 3;
					}
					
					if (randanim == 2){
						
						anim.CrossFade("ChuteR");
						
						anim["ChuteR"].speed = 3;
					}
					
					if (randanim == 3){
						
						anim.CrossFade("ChuteL");
						
						anim["ChuteL"].speed = 3;
					}
				}
				
				
				if (randianimtimer < 0.0){
					
					randanim = Random.Range(0, 4);
					
					randianimtimer = 0.3f;
				}
			}
		}
		
		
		
		if (combotimer < 0.0)
		
		combotimer = 0;
		
		
		
		if (powerPunchtimer > 0.0){
			
			dashobj.active = true;
			
			powerPunchtimer -= Time.deltaTime;
		}
		
		
		
		// When the power punch runs out, the dash object is hidden and the enemy returns to normal
		// movement.
		if (powerPunchtimer < 0.0){
			
			dashobj.active = false;
			
			inMoviment = true;
			
			ataque = false;
			
			powerPunchtimer = 0;
			
			berserkermode = false;
		}
		
		
		
		if (!Stunned){
			
			// The dash only advances when no cooldown is running. Since the timer is also lowered
			// above, it drains twice per step here.
			if (powerPunchtimer > 0.0 && attacktimer == 0){
				
				Debug.Log("nanananananana");
				
				powerPunchtimer -= Time.deltaTime;
				
				transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
				
				Debug.DrawRay(targetray.position, targetray.forward * raydist, Color.green);
				
				if (Physics.Raycast(targetray.position, targetray.forward, out hit, raydist, layermask)){
					
					anim.CrossFade("PowerPunch");
					
					anim["PowerPunch"].speed = 2;
					
					Debug.Log("Hit");
					
					StartCoroutine(AttackPunch()); 
					
					// The half-second cooldown stops the dash after a hit is found.
					attacktimer = 0.5f;
					
				}
			}
		}
		
		
		
		if (Hitsresistencia < 0 && recompor < 0){
			
			Hitsresistencia = 4;
			
		}
		
		
		
		// One hit takes Hitsresistencia from 4 to 3, recompor counts down from 4, and after about
		// 4 seconds it refills. The next step then resets recompor to 4.
		if (Hitsresistencia < 4)
		
		recompor -= Time.deltaTime;
		
		
		
		if (recompor < 0)
		
		Hitsresistencia = 4;
		
		
		
		if (Hitsresistencia == 4)
		
		recompor = 4;
		
		
		
		dist = Vector3.Distance(Player.position, transform.position);
		
		
		
		// Walks forward only when idle, far from the player, free and allowed to move.
		if (!ataque && dist > distMin && !Stunned && inMoviment){
			
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
			
			anim.CrossFade ("dash_001");
		}
		
		
		
		if (!ataque && randclosecombat == 1 && dist < distMinmax && attacktimer == 0){
			
			Quaternion rota2 = Quaternion.LookRotation(Player.position - transform.position, transform.up * Time.deltaTime);
			
			transform.rotation = Quaternion.Slerp(transform.rotation, rota2, 100);
		}
		
		
		
		// In mode 0, after more than 8 hits at close range, 2 seconds of forward dashing starts
		// instead of a combo.
		if (evasion == 0 && randclosecombat == 0 && dist < distMin && GeneralHits > 8)
		
		evasion = 2f;
		
		
		
		if (GeneralHits > 8 && !ataque && randclosecombat == 0 && movetoback == 0 && evasion > 0){
			
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
			
			anim.CrossFade ("dash_001");
		}
		
		
		
		// Once more than 7 hits have piled up, the count clears 5 seconds later.
		if (GeneralHits > 7)
		
		recomporhits -= Time.deltaTime;
		
		if (recomporhits < 0){
			
			recomporhits = 5;
			
			GeneralHits = 0;
			
		}
		
		
		
		if (evasion > 0)
		
		evasion -= Time.deltaTime;
		
		
		
		if (evasion < 0){
			
			randclosecombat = Random.Range(0, 2);
			
			evasion = 0;
		}
		
		
		
		if (!ataque && randclosecombat == 1 && attacktimer == 0 && dist < distMin){
			
			StartCoroutine(Combo());
			
			inMoviment = false;
		}
		
		
		
		// Mode 0 only combos while fewer than 7 hits have piled up.
		if (!ataque && GeneralHits < 7 && randclosecombat == 0 && attacktimer == 0 && dist < distMin){
			
			StartCoroutine(Combo());
			
			inMoviment = false;
		}
		
		
		
		if (ataque){
			
			Quaternion rota = Quaternion.LookRotation(Player.position - transform.position, transform.up * Time.deltaTime);
			
			transform.rotation = Quaternion.Slerp(transform.rotation, rota, rotspeed * Time.deltaTime);
		}
		
		
		
		// Shows the idle pose only when the enemy did not move since the last step and no attack
		// or dash timer runs.
		if (moveDelta == Vector3.zero && attacktimer == 0 && dashtime == 0)
		
		anim.CrossFade("pose");
		
		
		
		else if (moveDelta != Vector3.zero)
		
		transform.rotation = Quaternion.LookRotation(transform.forward);
		
		
		
		if (rodaraocolidirTime > 0.0)
		
		rodaraocolidirTime -= Time.deltaTime;
		
		
		
		if (rodaraocolidirTime < 0.0)
		
		rodaraocolidirTime = 0;
		
	}
	
	 /// <summary>
	 /// Unity runs this as a coroutine because it returns IEnumerator, so the hits reset below
	 /// comes 0.1 s after the entry.
	 /// </summary>
	 public IEnumerator OnTriggerEnter(Collider colliderTrigger) {
		
		 // Attacks started by trigger areas only happen in close-combat mode 0.
		 if (randclosecombat == 0){
			 
			 if (rand == 0 && colliderTrigger.name == "AreaLonga" && attacktimer == 0 && ataque == false){
				 
				 StartCoroutine(PowerPunch());
				
				 ataque = true;
			 }
			 
			 
			 
			 if (rand == 3 && colliderTrigger.name == "AreaLonga" && attacktimer == 0 && ataque == false){
				
				 StartCoroutine(Especial());
				
				 ataque = true;
			 }
			 
			 
			 
			 if (rand == 2 && colliderTrigger.name == "AreaMedia" && attacktimer == 0 && ataque == false){
				
				 StartCoroutine(Kiblast());
				
				 ataque = true;
			 }
			 
			 
			 
			 if (rand == 1 && colliderTrigger.name == "AreaPerto"){
				 
				 Debug.Log("asas");
				 
				 if (attacktimer == 0 && ataque == false){
					 
					 StartCoroutine(Combo());
					 
					 ataque = true;
				 }
			 }
		
		 }
		
		
		
		 // The cooldown stops repeated fire contacts from turning the enemy again right away.
		 if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire"){
		
			 rodaraocolidirTime = rodaraocolidirCooldown;
			
			 Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			
			 transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		 }
		
		
		
		 // Each stage limit turns the enemy to a random whole-degree yaw pointing back into the
		 // stage; for this one that is 100 to 259.
		 if (colliderTrigger.name == "LimiteDaFaseUp"){
		
			 rodaraocolidirTime = rodaraocolidirCooldown;
			
			 transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(100, 260), transform.rotation.z);
		 }
		 
		 
		 
		 if (colliderTrigger.name == "LimiteDaFaseDown"){
			 
			 rodaraocolidirTime = rodaraocolidirCooldown;
			
			 transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(-80, 80), transform.rotation.z);
		 }
		 
		 
		 
		 if (colliderTrigger.name == "LimiteDaFaseLeft"){
			 
			 rodaraocolidirTime = rodaraocolidirCooldown;
			
			 transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(10, 170), transform.rotation.z);
		 }
		 
		 
		 
		 if (colliderTrigger.name == "LimiteDaFaseRight"){
			 
			 rodaraocolidirTime = rodaraocolidirCooldown;
			
			 transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(190, 350), transform.rotation.z);
		 }
		 
		 
		 
		 // Each punch costs one point of resistance and counts toward GeneralHits.
		 if (colliderTrigger.gameObject.name == "ImpulsePunch"){
			 
			 int dano = 0;
			 
			 if (dano == 0){
			
				 Hitsresistencia -= 1;
				
				 GeneralHits += 1;
				
				 if (Hitsresistencia <= 0)
				
				 Stunned = true;
				
				
				
				 // Not stunned: short knockback and a push lasting the punch object's ImpulseTime
				 // value.
				 if (Stunned == false){
					 
					 movetoback = 0.05f;
					
					 if (combotimer == 0 && berserkermode == false && GeneralHits < 8)
					
					 anim.CrossFade("Hit");
					
					 impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
					
					 StartCoroutine(Impulse()); 
				 }
				
				
				
				 // Stunned: turns toward a random point within 20 units of the world origin before
				 // being pushed.
				 if (Stunned == true){
					 
					 Quaternion rota3 = Quaternion.LookRotation((new Vector3 (Random.Range(-20, 20), transform.position.y, Random.Range(-20, 20)) - transform.position) * 30, transform.up * Time.deltaTime);
					
					 transform.rotation = Quaternion.Slerp(transform.rotation, rota3, 100);
					
					 movetoback = 0.05f;
					
					 impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
					
					 StartCoroutine(Impulse()); 
					
					 Debug.Log("hahahahaha"); 
				 }
				
				
				
				 dano = 1;
			 }
		 }
		
		
		
		 // hits limits ki-blast damage to one count per 0.1 s window of this handler.
		 if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast"){
			 
			 movetoback = 0.03f;
			
			 if (combotimer == 0 && berserkermode == false && GeneralHits < 8)
			
			 anim.CrossFade("Hit");
			
			
			
			 Hitsresistencia -= 1;
			
			
			
			 impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
			
			
			
			 StartCoroutine(Impulse()); 
			
			
			
			 hits += 1;
			
			 GeneralHits += 1;
		 }
		
		
		
		 // The special pushes the enemy back for a full second, about 20 units.
		 if (colliderTrigger.gameObject.name == "ImpulseEspecial"){
			 
			 movetoback = 1;
			
			 if (berserkermode == false)
			
			 anim.CrossFade("HitImpact");
			
			
			
			 impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
			
			
			
			 StartCoroutine(Impulse()); 
		 }
		
		
		
		yield return new WaitForSeconds(0.1f);
		
		hits = 0;
	}
	
	public void OnTriggerStay(Collider colliderTrigger) {
		
	}
	
	/// <summary>
	/// Being hit cancels evasion and forces mode 0. The coroutine then waits the impulse time
	/// unless berserk, detaches the enemy from any parent and clears the time.
	/// </summary>
	public IEnumerator Impulse(){
		
		if (evasion > 0){
			
			evasion = 0;
			
			randclosecombat = 0;
		}
		
		
		
		if (berserkermode == false)
		
		yield return new WaitForSeconds (impulsetime);
		
		
		
		yield return new WaitForSeconds(0.005f);
		
		transform.parent = null;
		
		Debug.Log("hahahahaha");
		
		impulsetime = 0;
		
	}
	
	/// <summary>
	/// Stops movement, spawns a ki blast at target after 2 seconds, then frees the enemy a second
	/// later.
	/// </summary>
	public IEnumerator Ataque() {
		
		inMoviment = false;
		
		
		
		yield return new WaitForSeconds(2);
		
		
		
		Instantiate(KiblastObj, target.transform.position, target.transform.rotation);
		
		
		
		yield return new WaitForSeconds(1);
		
		
		
		inMoviment = true;
		
		
		
		ataque = false;
	}
	
	/// <summary>
	/// Rolls the next rand, waits 0.5 s, starts the cooldown and FinalFlash, then spawns the
	/// special object 2 seconds later. The object is parented to the enemy so it follows it, and
	/// all flags clear a second after that.
	/// </summary>
	public IEnumerator Especial() {
		
		
		
		berserkermode = true;
		
		
		
		rand = Random.Range(0, 4);
		
		
		
		inMoviment = false;
		
		yield return new WaitForSeconds(0.5f);
		
		
		
		attacktimer = attackcooldown;
		
		anim.CrossFade("FinalFlash");
		
		
		
		yield return new WaitForSeconds(2);
		
		
		
		GameObject atk = Instantiate(EspecialObj, target.transform.position, target.transform.rotation) as GameObject;
		
		atk.transform.parent = transform;
		
		
		
		yield return new WaitForSeconds(1);
		
		
		
		inMoviment = true;
		
		
		
		ataque = false;
		
		
		
		berserkermode = false;
		
		
	}
	
	
	
	/// <summary>
	/// Picks a new slide point and modes and blocks attacks for 1.5 s. After 0.5 s it sets
	/// combotimer, which drives the strike loop in FixedUpdate, spawns the combo object parented to
	/// the enemy, and frees the enemy a second later.
	/// </summary>
	public IEnumerator Combo() {
		
		
		
		circulartpoint = Random.insideUnitSphere *20;
		
		circulartpoint += Player.transform.position;
		
		rand = Random.Range(0, 4);
		
		randclosecombat = Random.Range(0, 2);
		
		
		
		inMoviment = false;
		
		
		
		attacktimer = 1.5f;
		
		
		
		yield return new WaitForSeconds(0.5f);
		
		
		
		combotimer = comboCooldown;
		
		
		
		GameObject atk = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
		
		atk.transform.parent = transform;
		
		
		
		yield return new WaitForSeconds(1);
		
		
		
		inMoviment = true;
		
		
		
		ataque = false;
	}
	
	
	
	/// <summary>
	/// After a 0.5 s windup it sets powerPunchtimer, which starts the dash in FixedUpdate.
	/// </summary>
	public IEnumerator PowerPunch() {
		
		
		
		berserkermode = true;
		
		
		
		rand = Random.Range(0, 4);
		
		
		
		inMoviment = false;
		
		yield return new WaitForSeconds(0.5f);
		
		powerPunchtimer = PowerPunchCooldown;
		
	}
	
	/// <summary>
	/// Spawns the punch object 0.3 s after the ray hit and leaves berserk mode.
	/// </summary>
	public IEnumerator AttackPunch() {
		
		
		
		yield return new WaitForSeconds(0.3f);
		
		
		
		Instantiate(powerPunchObj, target.transform.position, target.transform.rotation);
		
		berserkermode = false;
		
	}
	
	
	/// <summary>
	/// Picks a new slide point and modes and starts the cooldown. It plays Kiblast after 0.5 s,
	/// spawns the ki blast 0.3 s later, and frees the enemy after another second.
	/// </summary>
	public IEnumerator Kiblast () {
		
		
		
		circulartpoint = Random.insideUnitSphere *20;
		
		circulartpoint += Player.transform.position;
		
		
		
		rand = Random.Range(0, 4);
		
		randclosecombat = Random.Range(0, 2);
		
		
		
		attacktimer = attackcooldown;
		
		
		
		inMoviment = false;
		
		
		
		yield return new WaitForSeconds(0.5f);
		
		
		
		anim.CrossFade("Kiblast");
		
		
		
		yield return new WaitForSeconds(0.3f);
		
		
		
		Instantiate(KiblastObj, target.transform.position, target.transform.rotation);
		
		
		
		yield return new WaitForSeconds(1);
		
		
		
		inMoviment = true;
		
		
		
		ataque = false;
		
	}
	
	
}
