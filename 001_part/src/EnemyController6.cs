/*
 * Drives an enemy that walks forward, chooses between melee, ki blast, power punch and special
 * attacks, and reacts to hits and to stage-edge triggers. FixedUpdate counts each timer field down
 * by Time.deltaTime and snaps it to zero once it drops below zero, and most choices test these
 * timers for exactly zero. Attack coroutines, started from FixedUpdate or OnTriggerEnter, run
 * timed sequences and set ataque and inMoviment back when they finish. A power punch is the
 * exception: its coroutine only arms powerPunchtimer, and FixedUpdate both runs the dash and ends
 * it. Start must find the Player before FixedUpdate reads its position.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyController6 : MonoBehaviour
{
	public bool control;
	public int vida;
	public Animation anim;
	public Transform Player;
	/// <summary>
	/// Recomputed only after the timer block in FixedUpdate, so the combo loop earlier in the same
	/// step reads the previous step's distance.
	/// </summary>
	public float dist;
	public float distMin;
	public float distMinmax;
	/// <summary>
	/// True while an attack runs; nearly every decision branch requires it to be false.
	/// </summary>
	public bool ataque;
	// variaveis de movimento do ENEMYMOVIMENT
	public Transform target;
	public float speed;
	private Vector3 lastposition;
	public float rotspeed;
	public Vector3 InitialRotaion;
	public float attacktimer;
	public float attackcooldown;
	public float dashtime;
	public float dashtimecooldown;
	public GameObject dashobj;
	public float dashspeed;
	public Transform targetray;
	public float raydist;
	public LayerMask layermask;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;

	public bool inMoviment;
	/// <summary>
	/// Armor: at zero or below the enemy is stunned, and it is restored to 4 once recompor runs
	/// out.
	/// </summary>
	public int Hitsresistencia;
	public int hits;
	/// <summary>
	/// Counts hits taken: above 7 it allows the PowerPunch choice and starts the recomporhits reset
	/// countdown, and above 8 it allows evasion.
	/// </summary>
	public int GeneralHits;
	public float recomporhits;
	public float recompor;
	public bool Stunned;
	public float stunnedTime;
	public float impulsetime;

	/// <summary>
	/// Rolled 0 to 3 by the attack coroutines; OnTriggerEnter maps 0 to PowerPunch and 3 to
	/// Especial at AreaLonga, 2 to Kiblast at AreaMedia, and 1 to Combo at AreaPerto.
	/// </summary>
	public int rand;
	/// <summary>
	/// Either 0 or 1: 0 enables the trigger-area attacks, evasion and smash-or-Kiblast; 1 enables
	/// snap-facing and smash-or-PowerPunch.
	/// </summary>
	public int randclosecombat;
	public float evasion;

	
	public float combotimer;
	public float comboCooldown;
	public GameObject comboObj;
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
	
	public bool berserkermode;
	
	public Vector3 circulartpoint;
	public float movetopoint;
	public float movetoback;
	
	public Quaternion startingAngle = Quaternion.AngleAxis(-60, Vector3.up);
	/// <summary>
	/// Each of the 11 power-punch rays is turned a further 5 degrees around up, so they sweep 0 to
	/// 50 degrees from targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	

		
	
	/// <summary>
	/// Picks a random facing, then puts dash on layer 0, strikes on layer 1 and hit reactions on
	/// layer 2, so that in legacy Animation the higher layers win over lower ones.
	/// </summary>
	void Start()
		{
		
	       Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		dashobj.active=false;
		anim["dash_001"].layer = 0;
		anim["SocoL"].layer = 1;
		anim["SocoR"].layer = 1;
		anim["ChuteL"].layer = 1;
		anim["ChuteR"].layer = 1;
		anim["Hit"].layer = 2;
		anim["HitImpact"].layer = 2;
		
		}
	void FixedUpdate ()
		{
		
		
		Quaternion rot = transform.rotation * startingAngle;
		Vector3 dir = targetray.forward;
		RaycastHit hit = new RaycastHit();
		
	     Vector3 pos;
	     // Horizontal movement since the previous step; it is zero when the enemy has not moved.
	     pos = new Vector3((transform.position.x)-lastposition.x, 0, transform.position.z-lastposition.z);
	     lastposition = transform.position;
	
		// While armor is at zero or below, Stunned is set again every step, so after stunnedTime
		// expires and resets to 1 the stun continues until armor recovers.
		if(Hitsresistencia <=0)
		Stunned = true;
		if(Stunned)
		stunnedTime -= Time.deltaTime;
		if(stunnedTime < 0)
		{
		Stunned = false;
		stunnedTime = 1;
		}

		
		
		// Pins height each step and copies it into circulartpoint, so the slerp below moves only
		// across the ground.
		transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
		circulartpoint.y = transform.position.y;
		
		// Knockback: the enemy slides backward at 20 units/s and cannot walk; for example 0.05 s
		// moves it about 1 unit. Ending sets exactly 0, which the combo step and the evasion dash
		// test for.
		if(movetoback > 0)
		{
		inMoviment = false;
		movetoback -= Time.deltaTime;
		transform.Translate(-Vector3.forward * Time.deltaTime *20);
		}
		if(movetoback < 0)
		{
		inMoviment = true;
		movetoback = 0;
		}

		if(movetopoint > 0)
		{
		anim.CrossFade("dash_001");
		movetopoint-= Time.deltaTime;
		ataque = true;
		transform.position = Vector3.Slerp(transform.position, circulartpoint, Time.deltaTime * speed);
		}
		if(movetopoint < 0)
		{
		StartCoroutine(Kiblast());
		
		movetopoint = 0;
		}
		
		// Clamped to exactly 0 because many branches compare it with == 0.
		if(attacktimer > 0)
		attacktimer -= Time.deltaTime;
		if(attacktimer < 0)
		attacktimer = 0;
		
		
		
		// The inner loop runs 4 times per step, so randianimtimer falls by 4×deltaTime per step;
		// with a 0.02 s step, 0.3 lasts 4 steps. When it goes negative, the clip for randanim
		// plays at speed 3, then a new clip index and 0.3 are drawn.
		if(combotimer > 0)
		{
		combotimer -= Time.deltaTime;
		for (int i = 0;i < 4;++i)
		{
		 if(randianimtimer > 0)
		 {
		 randianimtimer -= Time.deltaTime;
		 if(movetoback == 0)
		if(dist > 1)
		transform.position = transform.position + transform.forward * Time.deltaTime*speed/10;
		}
		 if(randianimtimer < 0)
		 {
		 if(randanim == 0)
			{
			anim.CrossFade("SocoR");
			anim["SocoR"].speed = 3;
			}
		   if(randanim == 1)
			{
			anim.CrossFade("SocoL");
			anim["SocoL"].speed = 3;
			}
		   if(randanim == 2)
			{
			anim.CrossFade("ChuteR");
			anim["ChuteR"].speed = 3;
			}
		    if(randanim == 3)
			{
			anim.CrossFade("ChuteL");
			anim["ChuteL"].speed = 3;
			}
		}
		if(randianimtimer < 0)
		{
			randanim = Random.Range(0, 4);
			randianimtimer = 0.3f;
		
		
		}

		}
		}
		if(combotimer < 0)
		combotimer = 0;

		
		
		if(powerPunchtimer > 0)
		{
		dashobj.active = true;
		powerPunchtimer -= Time.deltaTime;
		}
		// Ends the power punch sequence by hiding dashobj and releasing ataque, movement and
		// berserkermode, because PowerPunch itself never resets them.
		if(powerPunchtimer < 0)
		{
		dashobj.active = false;
		inMoviment = true;
		ataque = false;
		powerPunchtimer = 0;
		berserkermode = false;
		
		}
		
		// This decrements the timer again, so the dash runs at twice the rate. The first ray that
		// hits plays PowerPunch, and its 0.5 s attacktimer pauses the dash; acertou limits this to
		// one hit per step.
		if(!Stunned)
		if(powerPunchtimer > 0)
		if(attacktimer == 0)
		{
		
		Debug.Log("nanananananana");
		powerPunchtimer -= Time.deltaTime;
		transform.Translate(Vector3.forward * Time.deltaTime*dashspeed);
		int acertou = 0;
		for (int i = 0;i < 11;++i)
		{
		Debug.DrawRay(targetray.position, dir * raydist, Color.green);
		if(acertou == 0)
		if(Physics.Raycast(targetray.position, dir, out hit, raydist, layermask))
		{
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2;
		Debug.Log("Hit");
		StartCoroutine(AttackPunch());
		attacktimer = 0.5f; 
		acertou = 1;
		}
		
		dir = stepAngle * dir;
		}
		}
		
		// Armor recovery: below 4, recompor counts down, and when it goes negative armor returns
		// to 4 and recompor is reset to 4 s.
		if(Hitsresistencia < 0)
		if(recompor < 0)
		Hitsresistencia = 4;
		if(Hitsresistencia < 4)
		recompor -= Time.deltaTime;
		if(recompor < 0)
		Hitsresistencia = 4;
		if(Hitsresistencia == 4)
		recompor = 4;
		dist = Vector3.Distance(Player.position, transform.position);
		// Walks along its current forward, not toward the player; facing is set by other branches.
		if(ataque == false)
		if(dist > distMin)
			{
			if(!Stunned)
			if(inMoviment)
			{
				transform.Translate(Vector3.forward * Time.deltaTime*speed);
				
				anim.CrossFade("dash_001");
			}
			}
		if(ataque == false)
		if(randclosecombat == 1)
		if(dist < distMinmax)
		if(attacktimer == 0)
		{
		Quaternion neobot = Quaternion.LookRotation(Player.position - transform.position, transform.up * Time.deltaTime);
		// Slerp clamps t to 1, so a t of 100 snaps straight to face the player.
		transform.rotation = Quaternion.Slerp(transform.rotation, neobot, 100);
		}
		
		
		// Starts 2 s of evasion, during which the next block dashes forward at dashspeed with
		// dashobj shown; when it ends, randclosecombat is rolled again.
		if(ataque == false)
		if(evasion == 0)
		if(randclosecombat == 0)
		if(dist < distMin)
		if(GeneralHits > 8) 
		evasion = 2;
		
		
		if(GeneralHits > 8)
		if(ataque == false)
		if(randclosecombat == 0)
		if(movetoback == 0)
		if(evasion > 0)
		{
		
		transform.Translate(Vector3.forward * Time.deltaTime*dashspeed);
		anim.CrossFade("dash_001");
		}
		
		// Once recomporhits runs out, GeneralHits is cleared and the countdown is reset to 5.
		if(GeneralHits > 7)
		recomporhits -= Time.deltaTime;
		
		if(recomporhits < 0)
		{
		recomporhits = 5;
		GeneralHits = 0;
		
		
		}
		if(evasion > 0)
		{
		evasion -= Time.deltaTime;
		dashobj.active = true;
		}
		if(evasion < 0)
		{
		dashobj.active = false;
		randclosecombat = Random.Range(0, 2);
		evasion = 0;
		}
		// With 7 or fewer hits both rolls give smash; with more, half the rolls give PowerPunch.
		// ataque is set here because neither coroutine sets it.
		if(ataque == false)
		if(randclosecombat == 1)
		if(attacktimer == 0)
		if(dist < distMin)
		if(evasion == 0)
		
		{
		
		
		int rand22 = Random.Range(0, 2);
		
		if(rand22 == 0)
		StartCoroutine(smash());
		if(rand22 == 1)
		{
		if(GeneralHits > 7)
		StartCoroutine(PowerPunch());
		else
		StartCoroutine(smash());
		
		}
		
		
		
		ataque = true;
		inMoviment = false;
		}
		
		
		// Skipped when GeneralHits is exactly 7, because this needs fewer than 7 and the branch
		// above needs randclosecombat 1.
		if(ataque == false)
		if(GeneralHits < 7)
		if(randclosecombat == 0)
		
		if(attacktimer == 0)
		if(dist < distMin)
		if(evasion == 0)
		
		{
		
		int rand22 = Random.Range(0, 2);
		
		
		if(rand22 == 0)
		StartCoroutine(smash());
		if(rand22 == 1)
		StartCoroutine(Kiblast());
		
		
		
		
		ataque = true;
		inMoviment = false;
		}
		
		
		
		
		
		
		
		
		
		
		
		if(ataque == true)
		{
		Quaternion neobot = Quaternion.LookRotation(Player.position - transform.position, transform.up * Time.deltaTime);
		transform.rotation = Quaternion.Slerp(transform.rotation, neobot, rotspeed * Time.deltaTime);
		}
		
		
		
		// pos is the move on the ground since the last step, so it is zero while the enemy stands
		// still.
		if(pos == Vector3.zero)
		if(attacktimer == 0)
		if(dashtime == 0)
		anim.CrossFade("pose");
		
		// Rebuilds the rotation from forward with world up, which removes any roll.
		if (pos != Vector3.zero)
		transform.rotation = Quaternion.LookRotation(transform.forward);
		
		if(rodaraocolidirTime > 0)
		rodaraocolidirTime -= Time.deltaTime;
		if(rodaraocolidirTime < 0)
		rodaraocolidirTime = 0;
		
		}
		
		
	 /// <summary>
	 /// Runs as a coroutine; the 0.1 s wait at the end clears hits, which keeps ImpulseKiblast from
	 /// counting again until some trigger's wait ends.
	 /// </summary>
	 IEnumerator OnTriggerEnter(Collider  colliderTrigger)
		{
		if(randclosecombat == 0)
		{
		if(rand == 0)
		if(colliderTrigger.name == "AreaLonga")
		if(attacktimer == 0)
		if(ataque == false)
		{
		StartCoroutine(PowerPunch());
		ataque = true;
		}
		if(rand == 3)
		if(colliderTrigger.name == "AreaLonga")
		if(attacktimer == 0)
		if(ataque == false)
		{
		StartCoroutine(Especial());
		ataque = true;
		}
		if(rand == 2)
		if(colliderTrigger.name == "AreaMedia")
		if(attacktimer == 0)
		if(ataque == false)
		{
		StartCoroutine(Kiblast());
		ataque = true;
		}
		if(rand == 1)
		if(colliderTrigger.name == "AreaPerto")
		{
		Debug.Log("asas");
		if(attacktimer == 0)
		if(!ataque)
		{
		StartCoroutine(Combo());
		ataque = true;
		}
		}
		}
		
		
		// Fire and stage edges turn the enemy to a random yaw. Fire is gated by the
		// rodaraocolidirTime cooldown, edges only restart it. Each edge range points away from its
		// edge, for example 100 to 260 degrees faces roughly −z.
		if(rodaraocolidirTime == 0)
		if(colliderTrigger.tag == "Fire")
		{
		rodaraocolidirTime = rodaraocolidirCooldown;
		Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
		
		transform.rotation = Quaternion.Euler (transform.rotation.x,Random.Range(hitrot.eulerAngles.y-50, hitrot.eulerAngles.y+50), transform.rotation.z);
		}
		if(colliderTrigger.name == "LimiteDaFaseUp")
		{
		rodaraocolidirTime = rodaraocolidirCooldown;
		transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range(100, 260), transform.rotation.z);
		}
		if(colliderTrigger.name == "LimiteDaFaseDown")
		{
		rodaraocolidirTime = rodaraocolidirCooldown;
		transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range(-80, 80), transform.rotation.z);
		}
		if(colliderTrigger.name == "LimiteDaFaseLeft")
		{
		rodaraocolidirTime = rodaraocolidirCooldown;
		transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range(10, 170), transform.rotation.z);
		}
		if(colliderTrigger.name == "LimiteDaFaseRight")
		{
		rodaraocolidirTime = rodaraocolidirCooldown;
		transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range(190, 350), transform.rotation.z);
		}
		
		// Costs one armor and one hit count; both stun branches apply the same 0.05 s knockback
		// and the duration read from the collider's ImpulseTime.
		if(colliderTrigger.gameObject.name == "ImpulsePunch")
		{
		int dano = 0;
		if(dano == 0)
		{
			Hitsresistencia -= 1;
			GeneralHits += 1;
			if(Hitsresistencia <=0)
			Stunned = true;


			if(Stunned == false)
			{
			movetoback = 0.05f;
			impulsetime =  colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
				StartCoroutine(Impulse());
			}
			if(Stunned == true)
			{
			movetoback = 0.05f;
			impulsetime =  colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
				StartCoroutine(Impulse());
				Debug.Log("hahahahaha");
			}
			
			
			dano = 1;
			}
		}
		if(hits == 0)
		if(colliderTrigger.gameObject.name == "ImpulseKiblast")
		{
		// The Hit clip is skipped during a combo, in berserker mode, or at 8 or more hits.
		movetoback = 0.03f;
		if(combotimer == 0)
		if(!berserkermode)
		if(GeneralHits < 8)
		anim.CrossFade("Hit");
		Hitsresistencia -= 1;
		impulsetime =  colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
		StartCoroutine(Impulse());
		hits += 1;
		GeneralHits += 1;
		}
		if(colliderTrigger.gameObject.name == "ImpulseEspecial")
		{
		// One second of knockback moves the enemy about 20 units back and costs no armor.
		movetoback = 1;
		if(!berserkermode)
		anim.CrossFade("HitImpact");
		impulsetime =  colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
		StartCoroutine(Impulse());
		}
		yield return new WaitForSeconds(0.1f);
			hits = 0;
	
		}
	     
	    void OnTriggerStay(Collider   colliderTrigger)
		{
		}

	   /// <summary>
	   /// Being hit cancels evasion and forces randclosecombat to 0; berserker mode skips the
	   /// impulsetime wait before the enemy detaches from its parent.
	   /// </summary>
	   IEnumerator Impulse()
		{
		
		
		
		if(evasion > 0)
		{
		  evasion = 0;
		  randclosecombat = 0;
		}
		if(berserkermode == false)
		yield return new WaitForSeconds(impulsetime);
		yield return new WaitForSeconds(0.005f);
		
		transform.parent = null;
		Debug.Log("hahahahaha");
		impulsetime = 0;
		}
		/// <summary>
		/// Stops movement, spawns KiblastObj at target after 2 s, and releases the enemy 1 s later.
		/// </summary>
		IEnumerator Ataque()
		{
		inMoviment = false;
		yield return new WaitForSeconds(2);
		Instantiate(KiblastObj, target.transform.position, target.transform.rotation);
		         
		yield return new WaitForSeconds(1);
		 
		inMoviment = true;
		ataque = false;
		}
		
		
	   /// <summary>
	   /// Berserker mode suppresses hit-reaction clips and the impulse wait. FinalFlash plays at
	   /// 0.5 s, EspecialObj spawns as a child at 2.5 s, and the enemy is released at 3.5 s.
	   /// </summary>
	   IEnumerator Especial()
		{
		    berserkermode = true;
		    rand = Random.Range(0, 4);
		    
		    inMoviment = false;
			yield return new WaitForSeconds(0.5f);
			attacktimer = attackcooldown;
			
			anim.CrossFade("FinalFlash");
		    
		    yield return new WaitForSeconds(2);
		    GameObject atk = Instantiate(EspecialObj, target.transform.position, target.transform.rotation);
		    
			atk.transform.parent = transform;
			yield return new WaitForSeconds(1);
			 
			inMoviment = true;
			ataque = false;
			berserkermode = false;
		}
	   /// <summary>
	   /// Sets circulartpoint to a random point within 20 units of the player. After 0.5 s it arms
	   /// combotimer, which drives the strike loop in FixedUpdate, and spawns comboObj as a child.
	   /// </summary>
	   IEnumerator Combo()
		{
		    
		    Quaternion rota3 = Quaternion.LookRotation((new Vector3 (Random.Range(-20, 20), transform.position.y, Random.Range(-20, 20))- transform.position)*30, transform.up * Time.deltaTime);
		    
		    transform.rotation = Quaternion.Slerp(transform.rotation, rota3, rotspeed * Time.deltaTime);
		    
		    circulartpoint = Random.insideUnitSphere * 20;
		    
		    circulartpoint += Player.transform.position;
		    randclosecombat = Random.Range(0, 2);
		    
		    
			inMoviment = false;
			attacktimer = attackcooldown;
			
			yield return new WaitForSeconds(0.5f);
			combotimer = comboCooldown;
			
			GameObject atk = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			atk.transform.parent = transform;
			yield return new WaitForSeconds(1);
			 
			inMoviment = true;
			ataque = false;
			
			rand = Random.Range(0, 4);
		}
	   /// <summary>
	   /// Only arms powerPunchtimer after 0.5 s; FixedUpdate performs the dash and ends it.
	   /// </summary>
	   IEnumerator PowerPunch()
		{
		    berserkermode = true;
		    
		    inMoviment = false;
			yield return new WaitForSeconds(0.5f);
			
			powerPunchtimer = PowerPunchCooldown;
			
			
			rand = Random.Range(0, 4);
			
		}
		
	   /// <summary>
	   /// Started on a ray hit: it spawns powerPunchObj 0.3 s later and clears berserkermode.
	   /// </summary>
	   IEnumerator AttackPunch()
		{
			yield return new WaitForSeconds(0.3f);
			
			GameObject atk = Instantiate(powerPunchObj, target.transform.position, target.transform.rotation);
			
			berserkermode = false;
		}
		
	   /// <summary>
	   /// attacktimer is set at once. The clip plays at 0.5 s, the blast spawns at 0.8 s, and
	   /// release comes at 1.8 s.
	   /// </summary>
	   IEnumerator Kiblast()
		{
		
			circulartpoint = Random.insideUnitSphere * 20;
			circulartpoint += Player.transform.position;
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
		rand = Random.Range(0, 4);
		}
		/// <summary>
		/// Does not touch attacktimer, so another close attack can begin as soon as this releases
		/// ataque after 1 s.
		/// </summary>
		IEnumerator smash()
		{
		
		
		randanim = Random.Range(0, 4);
		
		if(randanim == 0)
		{
		anim.CrossFade("SocoR");
		anim["SocoR"].speed = 3;
		}
		if(randanim == 1)
		{
		anim.CrossFade("SocoL");
		anim["SocoL"].speed = 3;
		}
		if(randanim == 2)
		{
		anim.CrossFade("ChuteR");
		anim["ChuteR"].speed = 3;
		}
		if(randanim == 3)
		{
		anim.CrossFade("ChuteL");
		anim["ChuteL"].speed = 3;
		}
		
		inMoviment = false;
		
		GameObject atk = Instantiate(comboObj, target.transform.position, target.transform.rotation);
		atk.transform.parent = transform;
		yield return new WaitForSeconds(1);
		 
		inMoviment = true;
		ataque = false;
		}
}
