/*
 * Drives an enemy fighter on each physics step. It holds the body at a fixed height, counts down
 * shared timers for stun, knockback, combo, power punch, evasion and attack cooldown, walks toward
 * the player and picks attacks at random. Each attack is a coroutine that sets ataque and
 * inMoviment, waits, spawns a prefab at target and then clears those flags; FixedUpdate reads the
 * flags to decide whether to chase, turn or stand idle. OnTriggerEnter reacts to named trigger
 * areas: range areas start the attack chosen by rand, stage limits and "Fire" objects turn the
 * enemy, and impulse hits lower its guard and knock it back. Start finds the object tagged Player,
 * which every later distance and aim uses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class EnemyController4 : MonoBehaviour {
	public bool control;
	public int vida;
	public Animation anim;
	
	public Transform Player;
	public float dist;
	public float distMin;
	public float distMinmax;
	public bool ataque;
	
	public Transform target;
	public float speed;
	/// <summary>
	/// Position at the previous FixedUpdate, used to work out how far the enemy moved since the
	/// last step.
	/// </summary>
	private Vector3 lastposition;
	public float rotspeed;
	
	public Vector3 InitialRotaion; //Iniciar em rotaçao aleatoria
	public float attacktimer;
	public float attackcooldown;
	public float dashtime;
	public float dashtimecooldown;
	public GameObject dashobj;
	public float dashspeed;
	private RaycastHit hit; //Tudo que ele colidiu
	public Transform targetray;
	public float raydist;
	public LayerMask layermask; //Qual layer vamos pegar
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	
	public bool inMoviment;
	/// <summary>
	/// Guard points: each punch or ki blast hit takes one away, and at zero or below the enemy is
	/// stunned until the recovery timer refills them to 4.
	/// </summary>
	public int Hitsresistencia;
	public int hits;
	/// <summary>
	/// Hits taken in the current window; above 8 it allows evasion and mutes the hit animations,
	/// and the count is cleared when recomporhits runs out.
	/// </summary>
	public int GeneralHits;
	public float recomporhits;
	public float recompor;
	public bool Stunned;
	public float stunnedTime;
	
	public float impulsetime;
	
	/// <summary>
	/// Chooses which trigger area starts which attack: 0 power punch and 3 special at AreaLonga, 2
	/// ki blast at AreaMedia, 1 combo at AreaPerto; each attack coroutine draws it again.
	/// </summary>
	public int rand;
	/// <summary>
	/// 1 makes the enemy aim and attack on its own near the player; 0 leaves attacks to the trigger
	/// areas and allows evasion.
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
	/// <summary>
	/// Random point within 20 units of the player, set by Combo and Kiblast; the enemy slides
	/// toward it while movetopoint is positive.
	/// </summary>
	public Vector3 circulartpoint;
	public float movetopoint;
	/// <summary>
	/// Knockback time in seconds; while positive the enemy is pushed back and stops chasing.
	/// </summary>
	public float movetoback;
	
	public void Start () {
		
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles; //Copia a rotação inicial
		InitialRotaion.y = Random.Range(0,360); //Determina a rotação começar em yn variando entre 0 e 360
		transform.eulerAngles = InitialRotaion; //Copia a rotaçao inicial para a propria rotaçao
		dashobj.active = false;
		// Dash is on layer 0, strikes on 1 and hit reactions on 2, so a higher layer overrides a
		// lower one while both play.
		anim["dash_001"].layer = 0;
		anim["SocoL"].layer = 1;
		anim["SocoR"].layer = 1;
		anim["ChuteL"].layer = 1;
		anim["ChuteR"].layer = 1;
		anim["Hit"].layer = 2;
		anim["HitImpact"].layer = 2;
	}
	
	public void FixedUpdate () {
		float dir = transform.position.x-lastposition.x;
		float dir2 = 0;
		// The y part is forced to 0, so only movement on the ground counts.
		Vector3 direction = new Vector3(dir,dir2,transform.position.z-lastposition.z);//Variável para determinar a direção de dash bloqueando para frente antes de atacar.
		lastposition = transform.position;
		if(Hitsresistencia <= 0) {Stunned = true;}
        // Stun only lasts while stunnedTime runs down; when it drops below zero the stun ends and
        // the next stun lasts 1 second.
        if(Stunned)stunnedTime -= Time.deltaTime;
        if(stunnedTime < 0)
        {
            Stunned = false;
            stunnedTime = 1;
        }
		
		
		
		// Holds the body on one height and puts the slide target on the same plane, so Slerp never
		// pulls it up or down.
		float ypos = -1.53f;
		transform.position = new Vector3(transform.position.x, ypos,transform.position.z);
		circulartpoint.y = transform.position.y;
		if(movetoback > 0)
		{
			inMoviment = false;
			movetoback -= Time.deltaTime;
			// Translate works in local space, so this pushes against the facing at 20 units per
			// second; a 0.5 second knockback moves about 10 units.
			transform.Translate(-Vector3.forward*Time.deltaTime*20);
		}
		
		if(movetoback < 0)
		{
			inMoviment = true;
			// Stored as exactly 0 because the combo step checks movetoback == 0 before it moves
			// forward.
			movetoback = 0;
		}
		
		
		if(movetopoint > 0)
		{
			anim.CrossFade("dash_001");
			movetopoint -= Time.deltaTime;
			ataque = true;
			// Each step covers the fraction deltaTime*speed of the remaining gap; with speed 10
			// and a 0.02 step that is 20 percent.
			transform.position = Vector3.Slerp(transform.position, circulartpoint, Time.deltaTime * speed); // Slerp = esferizaçao =
		}
		
		if(movetopoint < 0)
		{
			// Once the slide to the point ends, a ki blast follows.
			StartCoroutine(Kiblast());
			movetopoint = 0;
		}
		
		//Attack Timer zerado
		if(attacktimer > 0) attacktimer -=Time.deltaTime;
		if(attacktimer < 0) attacktimer =0;
		
		
		//Combo
		if(combotimer > 0)
		{
			combotimer -= Time.deltaTime;
			// The loop runs four times per step, so randianimtimer drops by 4*deltaTime: a 0.3
			// second slot lasts about 4 steps at 0.02, and the forward drift is applied four
			// times.
			for(int i = 0; i < 4; i++)
			{
				if(randianimtimer > 0)
				{
					randianimtimer -= Time.deltaTime;
					if(movetoback == 0) transform.position = transform.position + transform.forward * Time.deltaTime * speed/10;
				}
				//Random in animation
				if(randianimtimer < 0)
				{
					// After the slot runs out, the strike in randanim plays at triple speed, then
					// a new strike from 0 to 3 is drawn for the next 0.3 slot.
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
					randanim = Random.Range(0,4);
					randianimtimer = .3f;
				}
			}
		}
		//Reseta combo timer
		if (combotimer < 0) combotimer = 0;
		
		
		//powerpunch
		if(powerPunchtimer > 0)
		{
			dashobj.active = true;
			
			powerPunchtimer -= Time.deltaTime;
		}
		//PowerPunch Reset in timer
		if(powerPunchtimer < 0)
		{
			dashobj.active = false;
			inMoviment = true;
			ataque = false;
			powerPunchtimer = 0;
			berserkermode = false;
		}
		
		// This branch also takes deltaTime off powerPunchtimer, so the dash ends twice as fast
		// while it runs; setting attacktimer to 0.5 on a ray hit keeps AttackPunch from starting
		// on every step.
		if(!Stunned && powerPunchtimer > 0 && attacktimer == 0)
		{
			Debug.Log("nanananananana");
			powerPunchtimer -= Time.deltaTime;
			transform.Translate(Vector3.forward*Time.deltaTime*dashspeed);
			
			Debug.DrawRay(targetray.position, targetray.forward * raydist, Color.green);
        	if (Physics.Raycast(targetray.position, targetray.forward, out hit, raydist, layermask))
			{
				anim.CrossFade("PowerPunch");
				anim["PowerPunch"].speed = 2;
				Debug.Log("Hit");
				StartCoroutine(AttackPunch());
				attacktimer = 0.5f;
			}
			
		}
		
		// Guard recovery: while below 4, recompor counts down; when it goes negative the guard
		// returns to 4, and only then is recompor reset to 4 seconds, so the order of these lines
		// matters.
		if(Hitsresistencia < 0 && recompor < 0)Hitsresistencia = 4;
		if(Hitsresistencia < 4) recompor -= Time.deltaTime;
		if(recompor < 0)Hitsresistencia = 4;
		if(Hitsresistencia == 4)recompor = 4;
		
		dist = Vector3.Distance(Player.position,transform.position);
		//Mover para o player
		if ( !ataque && dist > distMin && !Stunned && inMoviment )
		{
			// Moves along its own facing; the direction comes from the turning code elsewhere.
			transform.Translate(Vector3.forward*Time.deltaTime*speed);
			
			
			anim.CrossFade("dash_001");
		}
		
		//Virar pra atacar perto
		if(!ataque && randclosecombat == 1 && dist < distMinmax && attacktimer == 0)
		{
			var rot = Quaternion.LookRotation(Player.position - transform.position, transform.up*Time.deltaTime);
			// Slerp clamps t to 1, so a t of 100 turns the enemy to face the player at once.
			transform.rotation = Quaternion.Slerp(transform.rotation,rot, 100);
		}
		
		//evasão
		if(evasion == 0 && randclosecombat == 0 && dist < distMin && GeneralHits > 8)evasion = 2;
		if(GeneralHits> 8 && !ataque && randclosecombat == 0 && movetoback == 0 && evasion > 0)
		{
			// Dashes forward while turning toward its back, which swings it away from the fight.
			transform.Translate(Vector3.forward*Time.deltaTime*dashspeed);
			Quaternion rot = Quaternion.LookRotation(-transform.forward);
			transform.rotation = Quaternion.Slerp(transform.rotation,rot, rotspeed * Time.deltaTime);
			anim.CrossFade("dash_001");
		}
		//Cont evasion
		if(GeneralHits > 7) recomporhits -= Time.deltaTime;
		if(recomporhits < 0)
		{
			recomporhits = 5;
			GeneralHits = 0;
		}
		//Cont evasion 2
		if(evasion > 0) evasion -= Time.deltaTime;
		if(evasion<0)
		{
			// When evasion ends the enemy redraws between passive (0) and aggressive (1).
			randclosecombat = Random.Range(0,2);
			evasion = 0;
		}
		
		//aTaque
		if(!ataque && randclosecombat == 1 && attacktimer == 0 && dist < distMin)
		{
			// This local hides the field rand, so the trigger choice stays as it was.
			int rand = Random.Range(0,2);//0 = combo, 1 = kiblast//Sorteia os ataques que ele pode dar. essa determinada ativa quando ele está perto atacando de perto.
			if(rand == 0)StartCoroutine(Combo());
			if(rand == 1)StartCoroutine(Kiblast());
			inMoviment = false;
		}
		
		// A passive enemy still strikes up close, but only while it has taken fewer than 7 hits.
		if(!ataque && GeneralHits < 7 && randclosecombat == 0 && attacktimer == 0 && dist < distMin)//Sorteia pra quando estiver pasif
		{
			int rand = Random.Range(0,2);//0 = combo, 1 = kiblast
			if(rand == 0)StartCoroutine(Combo());
			if(rand == 1)StartCoroutine(Kiblast());
			inMoviment = false;
		}
		if (ataque)
		{
      		// During any attack the enemy keeps turning toward the player at rotspeed.
      		var rot = Quaternion.LookRotation(Player.position - transform.position, transform.up*Time.deltaTime);
     		transform.rotation = Quaternion.Slerp(transform.rotation,rot, rotspeed * Time.deltaTime);
			
    	}
		
		// direction is the move on the ground since the last step, so it is zero while the enemy
		// stands still.
		if(direction == Vector3.zero && attacktimer == 0 && dashtime == 0) anim.CrossFade("pose");//Essa determinada é para caso nada esteja acontecendo ele fica parado.
		
		// LookRotation with only a forward vector uses world up, so this keeps the heading and
		// removes any tilt.
		if(direction != Vector3.zero) transform.rotation = Quaternion.LookRotation(transform.forward);//Se escolher uma direção, olhe para direção correta.
		
		if(rodaraocolidirTime > 0) rodaraocolidirTime -= Time.deltaTime;
		if(rodaraocolidirTime < 0) rodaraocolidirTime = 0;
		
	}
	
	/// <summary>
	/// Unity runs this handler as a coroutine; after 0.1 seconds hits returns to 0, so a ki blast
	/// impulse counts once in that window.
	/// </summary>
	public System.Collections.IEnumerator  OnTriggerEnter( Collider colliderTrigger )
	{
		
			// Area attacks start only in passive mode, and only when rand matches the area.
			if(randclosecombat == 0)
			{
				if(rand == 0 && colliderTrigger.name == "AreaLonga" && attacktimer == 0 && !ataque)
				{
					StartCoroutine(PowerPunch());
					ataque = true;
				}
				if(rand == 3 && colliderTrigger.name == "AreaLonga" && attacktimer == 0 && !ataque)
				{
					StartCoroutine(Especial());
					ataque = true;
				}
				if(rand == 2 && colliderTrigger.name == "AreaMedia" && attacktimer == 0 && !ataque)
				{
					StartCoroutine(Kiblast());
					ataque = true;
				}
				if(rand == 1 && colliderTrigger.name == "AreaPerto")
				{
					Debug.Log("asas");
					if(attacktimer == 0 && !ataque)
					{
						StartCoroutine(Combo());
						ataque = true;
					}
				}
			}
		if(rodaraocolidirTime == 0&&colliderTrigger.tag == "Fire") //verificaçao de detectar uma bola de fogo, rodar
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
         	Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
         	// Turns to a random heading within 50 degrees either way of the rotation computed from
         	// the fire object.
         	transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
		if(colliderTrigger.name == "LimiteDaFaseUp")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
         	// Each stage limit turns the enemy into a heading range that leads away from that
         	// edge, and it restarts the turn cooldown.
         	transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(100, 260), transform.rotation.z);
		}
		if(colliderTrigger.name == "LimiteDaFaseDown")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
         	transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(-80, 80), transform.rotation.z);
		}
		if(colliderTrigger.name == "LimiteDaFaseLeft")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
         	transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(10, 170), transform.rotation.z);
		}
		if(colliderTrigger.name == "LimiteDaFaseRight")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
         	transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(190, 350), transform.rotation.z);
		}
		if(colliderTrigger.gameObject.name == "ImpulsePunch")
		{
			int dano = 0;
			if(dano == 0)
			{
				// A punch lowers the guard by one; if the guard is then at zero or below, the
				// enemy is stunned.
				Hitsresistencia--;
				GeneralHits++;
				if(Hitsresistencia <= 0)Stunned = true;
				if(!Stunned)
				{
					// A short push of 0.05 seconds, about 1 unit at 20 per second; when stunned,
					// 0.5 seconds moves about 10 units.
					movetoback = 0.05f;
					
					if(combotimer == 0 && !berserkermode && GeneralHits < 8)anim.CrossFade("Hit");
					// The hitting object carries the wait time on its ImpulseTime component, and
					// Impulse waits for it.
					impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
					StartCoroutine(Impulse());
				}
				if(Stunned)
				{
					movetoback = 0.5f;
					if(combotimer == 0 && !berserkermode && GeneralHits < 8)anim.CrossFade("HitImpact");
					impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
					StartCoroutine(Impulse());
					Debug.Log("hahahahaha");
				}
				dano = 1;
			}
		}
		// A ki blast counts only while hits is 0, so overlapping contacts in the same 0.1 seconds
		// score once.
		if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
		{
					movetoback = 0.03f;
					if(combotimer == 0 && !berserkermode && GeneralHits < 8)anim.CrossFade("Hit");
			Hitsresistencia--;
			impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
					StartCoroutine(Impulse());
			hits ++;
			GeneralHits ++;
		}
		if(colliderTrigger.gameObject.name == "ImpulseEspecial")
		{
			// The special gives a full second of knockback, about 20 units, and takes no guard.
			movetoback = 1;
			if(!berserkermode)anim.CrossFade("HitImpact");
			impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
			StartCoroutine(Impulse());
		}
		yield return new WaitForSeconds(.1f);
		hits = 0;
	}
	
	public void OnTriggerStay( Collider colliderTrigger )
	{
	}
	
	/// <summary>
	/// Cancels any evasion and drops back to passive mode; after the wait it unparents the enemy
	/// and clears impulsetime. Berserker mode skips the wait.
	/// </summary>
	public System.Collections.IEnumerator Impulse()//Impulso
	{
		if(evasion > 0)
		{
			evasion = 0;
			randclosecombat = 0;
		}
			
		if(!berserkermode)yield return new WaitForSeconds(impulsetime);
		yield return new WaitForSeconds(.005f);
		transform.parent = null;
		Debug.Log("hahahahaha");
		impulsetime = 0;
	}
	
	/// <summary>
	/// Stops movement, spawns a ki blast at target after 2 seconds, and frees the enemy one second
	/// later.
	/// </summary>
	public System.Collections.IEnumerator Ataque()
	{
		inMoviment = false;
		yield return new WaitForSeconds(2);
		
		Instantiate(KiblastObj,target.transform.position,target.transform.rotation);
		
		yield return new WaitForSeconds(1);
		inMoviment = true;
		ataque = false;
		
	}
	
	/// <summary>
	/// Berserker mode stays on for the whole special. The spawned object is parented to the enemy,
	/// so it moves with it.
	/// </summary>
	public System.Collections.IEnumerator Especial()
	{
		berserkermode =true;
		rand = Random.Range(0,4);
		inMoviment = false;
		yield return new WaitForSeconds(.5f);
		attacktimer = attackcooldown;
		anim.CrossFade("FinalFlash");
		
		yield return new WaitForSeconds(2);
		GameObject atk = Instantiate(EspecialObj,target.transform.position,target.transform.rotation);
		atk.transform.parent = transform;
		yield return new WaitForSeconds(1);
		inMoviment = true;
		ataque = false;
		berserkermode =false;
	}
	/// <summary>
	/// attacktimer is set before the wait so FixedUpdate does not start another attack meanwhile;
	/// after 0.5 seconds combotimer drives the strike loop in FixedUpdate.
	/// </summary>
	public System.Collections.IEnumerator Combo()
	{
		circulartpoint = Random.insideUnitSphere*20;
		circulartpoint += Player.transform.position;
		rand = Random.Range(0,4);
		randclosecombat = Random.Range(0,2);
		inMoviment = false;
		attacktimer = attackcooldown;
		yield return new WaitForSeconds(.5f);
		combotimer = comboCooldown;
		GameObject atk = Instantiate(comboObj,target.transform.position,target.transform.rotation);
		atk.transform.parent = transform;
		
		
		yield return new WaitForSeconds(1);
		inMoviment = true;
		ataque = false;
		
	}
	
	/// <summary>
	/// Only arms powerPunchtimer after 0.5 seconds; FixedUpdate then dashes and casts the ray, and
	/// ataque stays true until the timer runs out.
	/// </summary>
	public System.Collections.IEnumerator PowerPunch()
	{
		
		berserkermode =true;
		rand = Random.Range(0,4);
		inMoviment = false;
		yield return new WaitForSeconds(.5f);
		powerPunchtimer = PowerPunchCooldown;
		
	}
	public System.Collections.IEnumerator AttackPunch()
	{
		// Spawns the punch hit 0.3 seconds after the ray finds its target, then leaves berserker
		// mode.
		yield return new WaitForSeconds(0.3f);
		Instantiate(powerPunchObj,target.transform.position,target.transform.rotation);
		berserkermode =false;
	}
	public System.Collections.IEnumerator Kiblast()
	{
		// Picks a new slide point and redraws rand and the combat mode before the throw, so the
		// next choice is ready when this attack ends.
		circulartpoint = Random.insideUnitSphere*20;
		circulartpoint += Player.transform.position;
		rand = Random.Range(0,4);
		randclosecombat = Random.Range(0,2);
		attacktimer = attackcooldown;
		inMoviment = false;
		yield return new WaitForSeconds(.5f);
		anim.CrossFade("Kiblast");
		yield return new WaitForSeconds(0.3f);
		Instantiate(KiblastObj,target.transform.position,target.transform.rotation);
		
		
		yield return new WaitForSeconds(1);
		inMoviment = true;
		ataque = false;
		
	}
}
