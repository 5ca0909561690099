/*
 * Drives one enemy fighter: Start sets it up, FixedUpdate runs a timer-driven state machine that
 * moves, turns and animates it, and OnTriggerEnter applies hits. Most float fields are countdowns
 * that the attack coroutines set to a cooldown and FixedUpdate lowers by Time.deltaTime and
 * clamps. A timer resting at exactly zero is what lets other behaviour run, while a negative value
 * acts as a one-step "finished" signal. randomattack picks one of four attacks: 0 and 1 are used
 * close in, 2 and 3 from a 15 to 20 unit band. control, invuneravel, resistencia and vida gate the
 * AI and track stagger and damage.
 */
using UnityEngine;

[System.Serializable]
public class PiccoloEnemy : MonoBehaviour
{
	public bool control = false;
	public bool atacando = false;
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animation anim;
	/// <summary>
	/// Seconds of knockdown left; while above zero the hit clips sit on high animation layers and
	/// most AI branches are skipped.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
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
	public float movetoback;
	/// <summary>
	/// Read at index 0 and 1 by OnTriggerEnter, so it needs at least two entries.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Indexed by randomattack (0 to 3), so it needs at least four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	public int wait;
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
	public bool destroyed = false;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Turns the probe ray 5 degrees about Y per step, so each 11-ray sweep spans 0 to 50 degrees
	/// from targetray.forward.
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
	/// Runs as a coroutine: control stays false for the first 2 seconds, so a new enemy only idles,
	/// and its heading and first attack are randomized. Random.Range with ints excludes the
	/// maximum, so randomattack starts in 0..3.
	/// </summary>
	public virtual System.Collections.IEnumerator Start()
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0,360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
		
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
		
		// On legacy Animation a higher layer wins, so PowerPunch on 3 plays over the dash clip on
		// -1.
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3;
		
		// The kill count lives in PlayerPrefs, shared by every enemy; it is re-read each step so
		// an increment made by another enemy is seen before this one adds its own.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
	}
	
	public virtual void FixedUpdate()
	{
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		
		// During knockdown the hit and fall clips are lifted to layers 9 and 10, so movement
		// CrossFades on lower layers cannot cut them off; afterwards they go back to 0 and dash to
		// -1 as in Start.
		if(invuneravel > 0)
		{
			anim["caido_001"].layer = 9;
			anim["HitImpact"].layer = 10;
			anim["Hit"].layer = 10;
			anim["Hit_001"].layer = 10;
			anim["dash_001"].layer = 10;
		}
		if(invuneravel <= 0)
		{
			anim["caido_001"].layer = 0;
			anim["HitImpact"].layer = 0;
			anim["Hit"].layer = 0;
			anim["Hit_001"].layer = 0;
			anim["dash_001"].layer = -1;
		}
		
		myTransform = transform;
		
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		
		var hit = new RaycastHit();
		
		// Pins the body to a fixed floor height and clears the rotation's x and z parts every
		// step, keeping it upright after Translate calls.
		transform.position = new Vector3( transform.position.x, -1.53f, transform.position.z);
		var rotacaoAtual = transform.rotation;
		rotacaoAtual.z = 0;
		transform.rotation = rotacaoAtual;
		rotacaoAtual = transform.rotation;
		rotacaoAtual.x = 0;
		transform.rotation = rotacaoAtual;
		
		// Shared start direction for both ray sweeps below; when both run in one step, the dash
		// sweep continues from where the combo sweep stopped.
		var inicialraytarget = targetray.forward;
		
		// Once vida is at or below zero, destroyed is set and never cleared, so the enemy keeps
		// sliding back in HitImpact with control off until something removes it, such as a
		// DeadZone trigger.
		if(vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		if(destroyed)
		{
			control = false;
			anim.CrossFade("HitImpact", .3f);
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		
		// A new wander point is drawn inside a 50-unit sphere around the world origin, not around
		// the player, then flattened to the player's height.
		if(disttopoint < 10)
		{
        	pointtomove = UnityEngine.Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
			
   		}
		
		if(!destroyed)
		{
			if (Player != null)
				dist = Vector3.Distance(myTransform.position, Player.position);
			
			// resistencia below zero means the stagger meter broke: it refills, the recovery timer
			// starts and the enemy becomes invulnerable for invunecooldown seconds.
			if(resistencia < 0)
			{
				UnityEngine.Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;	
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			
			if(recomporresisttimer > 0)
			{
				if(recomporresisttimer > 1 && recomporresisttimer < 3)
				{
					anim.CrossFade("caido_001", .3f);
				}
				recomporresisttimer -= Time.deltaTime;
			}
			// Recovery finished. The fighter turns to a random heading and flees toward a point 50
			// units ahead along that heading.
			if(recomporresisttimer < 0)
			{
				var angulos = transform.eulerAngles;
				angulos.y = UnityEngine.Random.Range(0,360);
				transform.eulerAngles = angulos;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
			}
			
			// The clamp to zero matters because many later branches test invuneravel == 0; in its
			// last second the "levantar" clip plays.
			if(invuneravel > 0)
 			{
 				atacando = false;
 				invuneravel -= Time.deltaTime;
 			}
			if(invuneravel < 0)
 			invuneravel = 0;
 			
			if(invuneravel > 0 && invuneravel < 1)
			{
 			anim.CrossFade("levantar", .3f);

			}
			if(control)
			{
				if(antecipationaction > 0)
				antecipationaction -= Time.deltaTime;
				if(antecipationaction < 0)
				antecipationaction = 0;
				
				if(inattacktimer > 0)
				inattacktimer -= Time.deltaTime;
				if(inattacktimer < 0)
				inattacktimer = 0;
			
				// Combo phase: the enemy runs forward and probes with 11 one-unit rays. The first
				// hit starts Punchs, which zeroes combotimer before its first yield, so the branch
				// at 253 does not start a second volley.
				if(invuneravel == 0)
				{
					if(combotimer > 0)
					{
						combotimer -= Time.deltaTime;
					 	var w = false;
						if (Player != null)
							posplayer = Player.position;
						
						newdist = Vector3.Distance(transform.position, posplayer);
						
						if(w == false)
						{
							transform.Translate(Vector3.forward * Time.deltaTime * speed);
							anim.CrossFade("dash_001", .3f);
						}
						
						 // Once w is true the ray also stops turning, so later iterations redraw
						 // the same ray.
						 for (var i = 0; i < 11; i++) {
							 
 					 		Debug.DrawRay(targetray.position, inicialraytarget * 1, Color.yellow);
		
 							 if(w == false)
 							 {
 							 	if (Physics.Raycast(targetray.position, inicialraytarget, out hit, 1, layermask)) {
 							 	 	anim.Stop("dash_001");
 							       	StartCoroutine(Punchs());
 										w = true;
								 }
 							 	inicialraytarget = stepAngle * inicialraytarget;
							 }
						 }
						 
						 // The player is within 2 units but no ray hit it, so a small negative
						 // value hands off to the branch below on this same step.
						 if(w == false && newdist < 2)
						 {
							combotimer = -.1f;
						 	w = true;
						 }
 					}
				}
				// A negative combotimer also occurs when the countdown overshoots: 0.01 minus a
				// 0.02 step gives -0.01. Running out of time therefore ends with a punch volley
				// too.
				if(combotimer < 0)
				{
					anim.Stop("dash_001");
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}
				
				if(kiblasttimer > 0)
				kiblasttimer -= Time.deltaTime;
				if(kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
				}
				
				// Dash phase: same pattern as the combo, at dashspeed with raydist-long rays. A
				// hit starts AttackPunch, which zeroes dashtimer at once, and y blocks a second
				// start within the sweep.
				if(invuneravel == 0)
				{
					if(dashtimer > 0)
					{
						dasheffectobj.active = true;
						dashtimer -= Time.deltaTime;
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						anim.CrossFade("dash_001", .3f);
						var y = false;
						if (Player != null)
							posplayer = Player.position;
						
						newdist = Vector3.Distance(transform.position, posplayer);
						for (var i = 0; i < 11; i++) {
					 		Debug.DrawRay(targetray.position, inicialraytarget * raydist, Color.green);

 							if (y == false && Physics.Raycast(targetray.position, inicialraytarget, out hit, raydist, layermask)) 
							{
								anim.CrossFade("PowerPunch", .3f);
								StartCoroutine(AttackPunch());
								y = true;
							}
 							inicialraytarget = stepAngle * inicialraytarget;
						 }
						 
						 if(y == false && newdist < 2)
						 {
							dashtimer = -.1f;
						 	y = true;
						 }
					}
				}
				// A timeout or reaching 2 units without a ray hit ends the dash with AttackPunch.
				if(dashtimer < 0)
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}
				
				if(especialtimer > 0)
				especialtimer -= Time.deltaTime;
				if(especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
				}
				if(rodaraocolidirTime > 0)
				rodaraocolidirTime -= Time.deltaTime;
				if(rodaraocolidirTime < 0)
				rodaraocolidirTime = 0;
				
				// Berserker forces invuneravel back to zero each step, so Dash and Especial cannot
				// be knocked down; OnTriggerEnter also ignores most hits while it is nonzero.
				if(Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if(Berserker < 0)
				Berserker = 0;
				
				// Escape: the enemy dashes forward while slowly turning toward poss, the point
				// chosen when recovery ended.
				if(scapetimer > 0)
				{
					dasheffectobj.active = true;
					anim.CrossFade("dash_001", .3f);
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					var dirScape = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, dirScape, Time.deltaTime);
					
					scapetimer -= Time.deltaTime;
				}
				
				if(scapetimer < 0)
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}
						
				// Leaving the ±25 square on x or z cancels any jump-back, so retreating cannot
				// carry the enemy further out.
				if(transform.position.x > 25)
				jumpbacktimer = 0;
				 
				if(transform.position.z > 25)
				jumpbacktimer = 0;
				
				if(transform.position.x < -25)
				jumpbacktimer = 0;
				 
				if(transform.position.z < -25)
				jumpbacktimer = 0;
						
				if(jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade("jumpBack", .3f);
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
					
				}
				if(jumpbacktimer < 0)
				{
					jumpbacktimer = 0;
				}
						
				// && binds tighter than ||, so the slide runs while slide > 0 and either
				// combotimer or dashtimer is zero, at slide*5 units per second as slide counts
				// down.
				if(slide > 0 && combotimer == 0 || slide > 0 && dashtimer == 0)
				{
					transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
					slide -= Time.deltaTime;
				}
				if(slide < 0)
				{
					slide = 0;
					atacando = false;
				}
			}
				
			if(atacando == false && atacipationactiontime <= 0 && wait > 0)
			{
				atacipationactiontime = 0;
				wait = 0;
			}		
				
			// Knockback set by OnTriggerEnter; it runs outside the control check, so it still
			// moves a stunned enemy.
			if(movetoback > 0)
			{
				anim.Stop("dash_001");
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if(movetoback < 0)
			movetoback = 0;
			
			// Attacks 0 and 1 walk toward pointtomove while farther than distMin. Attacks 2 and 3
			// do the same, but up close they pick escape, jump back or Combo with equal odds,
			// since Range(0,3) yields 0, 1 or 2.
			if(control && antecipationaction == 0)
			{
				if(randomattack == 0 || randomattack == 1)
				{
					if(atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						anim.CrossFade("dash_001", .3f);
						var dir = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, dir, this.rot*Time.deltaTime);
					}
				}
				
				if(randomattack == 2 || randomattack == 3)
				{
					if(atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						var n = UnityEngine.Random.Range(0,3);
						
						UnityEngine.Debug.Log(n);
						
						if(n == 0)
						scapetimer = scapecooldown;
						
						if(n == 1)
						jumpbacktimer = jumpbackcooldown;
						
						if(n == 2)
						{
							StartCoroutine(Combo());
							atacando = true;
						}
					}
					
					if(atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						anim.CrossFade("dash_001", .3f);
						var dir = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, dir, this.rot*Time.deltaTime);
					}
				}
			}
			
			// Wind-up: attacks 0 and 1 start it inside distMin, 2 and 3 in the 15 to 20 band. When
			// wait goes from 0 to 1, atacipationactiontime is loaded and atacando set. The
			// decrement at 513 comes after the check at 478, so the attack coroutine starts on the
			// step after the timer drops below zero, provided its own timer is idle.
			if(control && antecipationaction == 0)
			{
				if(invuneravel == 0 && scapetimer == 0)
				{
					if(randomattack == 0 || randomattack == 1)
					{
				 		//NORMAL FICA ATRÁS (ANTECIPAÇÃO)
						 if(dist < distMin)
						 {
						 	if(inattacktimer == 0)
						 	{
						 		if(wait == 0)
								{
									atacipationactiontime = atacipationactioncooldown[randomattack];
									atacando = true;
								}
							 wait = 1;
							}
						 }
					}
					
					if(randomattack == 2 || randomattack == 3)
					{
						//ESPECIAL CHEGA PERTO E FICA ATRÁS (ANTECIPAÇÃO)
						if(dist > 15 && dist < 20)
						 {
							 if(inattacktimer == 0)
							 {
								 if(wait == 0)
								 {
									atacipationactiontime = atacipationactioncooldown[randomattack];
									atacando = true;
								 }
							 	wait = 1;
							 }
						 }
					}
					 if(atacando == true && atacipationactiontime < 0)
					 {
					 
						if(randomattack == 0)
						{
						//COMBO ATTACK	 
						 if(combotimer == 0)
						 StartCoroutine(Combo());
						}
						 
						if(randomattack == 1)
						{
						//KIBLAST ATTACK	 	
						 if(kiblasttimer == 0)
						 StartCoroutine(Kiblast());
						}
						 
						if(randomattack == 2)
						{
						//DASH ATTACK	
						 if(dashtimer == 0)
						 StartCoroutine(Dash());
						}
						
						
						if(randomattack == 3)
						{
						//ESPECIAL GO KU
						 if(especialtimer == 0)
						 StartCoroutine(Especial());
						}
						atacipationactiontime = 0;
					 }
				}
				
				if(atacipationactiontime > 0)
				{
					anim.CrossFade("dashStop", .3f);
					atacipationactiontime -= Time.deltaTime;
				}
			}
			
			// Turns toward the player at rotspeed when in range (distMax for attacks 0 and 1, 20
			// for 2 and 3) and no action timer runs; the last block also turns during the wind-up.
			if(control)
			{
				if(randomattack == 0 || randomattack == 1)
				{
					//ROTAÇÃO.
					 if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
					 {
						var rotback = default(Quaternion);
						if (Player != null)
						rotback = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotback, rotspeed * Time.deltaTime);
					 }
				}
				if(randomattack == 2 || randomattack == 3)
				{
	
					 //ROTAÇÃO.
					 if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
					 {
						var rotback = default(Quaternion);
						if (Player != null)
						rotback = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotback, rotspeed * Time.deltaTime);
					 }
				}
				
				//ROTAÇÃO EM APROACH.
				 if(atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0)
				 {
					var rotback = default(Quaternion);
					if (Player != null)
					rotback = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotback, rotspeed * Time.deltaTime);
				 }
			}
		}
	}
	
	/// <summary>
	/// hits is local, so it only keeps one trigger event from applying more than one damage branch;
	/// it is not carried between events.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		var hits = 0;
		
		if(colliderTrigger.gameObject.tag == "DeadZone" && hits < 1)
		{
			hits++;
			inimigosmortos += 1;
			PlayerPrefs.SetInt("InimigosMortos",inimigosmortos);
			Destroy(gameObject, 1);
		}
			
		// Fire turns the enemy to a random yaw within ±50 degrees and starts rodaraocolidirTime,
		// which blocks turning toward the player and further Fire reactions until it runs out.
		if(rodaraocolidirTime == 0)
		{
	        if(colliderTrigger.tag == "Fire")
			{
				rodaraocolidirTime = rodaraocolidirCooldown;
				var hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
				transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y + -50, hitrot.eulerAngles.y + 50), transform.rotation.z);
			}
		}
		
		// KiBlastStun skips the invuneravel check and costs no vida: one point of resistencia and
		// half the usual knockback.
		if(Berserker == 0 && scapetimer == 0)
		{
			if(hits == 0)
			{
        		if(colliderTrigger.gameObject.name == "KiBlastStun")
				{
					if(resistencia > 0)
					anim.CrossFade("Hit", .3f);
					if(resistencia <= 0)
					anim.CrossFade("caidopreaction", .3f);
					resistencia -= 1;
					hits += 1;
					movetoback = movetobackcooldown[0] / 2;
				}
			}
		}
		
		if(invuneravel == 0)
		{
			if(Berserker == 0 && scapetimer == 0)
			{
				if(hits == 0)
				{
		        	// Control is off for one second, and the resistencia loss of 4 and the
		        	// knockback apply only after that wait, so the break check at 161 fires a
		        	// second later.
		        	if(colliderTrigger.gameObject.name == "ImpulsePunch")
					{
						control = false;
						
						if(resistencia > 0)
						anim.CrossFade("Hit_001", .3f);
						
						if(resistencia <= 0)
						anim.CrossFade("caidopreaction", .3f);
						
						vida -= 1;
						hits += 1;
						yield return new WaitForSeconds(1);
						//NORMAL Break punch
						control = true;
						
						resistencia -= 4;
						
						movetoback = movetobackcooldown[0];
					}
				}
				if(hits == 0)
				{
		        	if(colliderTrigger.gameObject.name == "ImpulseKiblast")
					{
						if(resistencia > 0)
						anim.CrossFade("Hit", .3f);
						if(resistencia <= 0)
						anim.CrossFade("caidopreaction", .3f);
						resistencia -= 1;
						vida -= 1;
						hits += 1;
						//NORMAL FICA ATRÁS (MAS SÓ PARA O KIBLAST).
						movetoback = movetobackcooldown[0];
					}
				}
			}
			if(hits == 0)
			{
	        	// ImpulseEspecial needs only invuneravel == 0: it gets through Berserker and
	        	// escape, cancels every attack timer and uses the heavier knockback at index 1.
	        	if(colliderTrigger.gameObject.name == "ImpulseEspecial")
				{
					dashtimer = 0;
					combotimer = 0;
					especialtimer = 0;
					kiblasttimer = 0;
					scapetimer = 0;
					dasheffectobj.active = false;
					Berserker = 0;
					atacando = false;
					if(resistencia > 0)
					anim.CrossFade("HitImpact", .3f);
					resistencia -= 4;
					vida -= 1;
					hits += 1;
					movetoback = movetobackcooldown[1];
				}
			}
		}
	}
	
	/// <summary>
	/// After a 1-second wind-up, arms the combo phase in FixedUpdate and holds inattacktimer for
	/// the same duration.
	/// </summary>
	public virtual System.Collections.IEnumerator Combo()
	{
		yield return new WaitForSeconds(1);
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	/// <summary>
	/// Four alternating punches at speed 5, each showing punchseffects[i] for 0.1 seconds, so that
	/// array needs four entries. The volley takes about 0.8 seconds plus a 0.5-second pause, then
	/// the next attack is drawn and atacando and wait are released. comboObj is spawned, parented
	/// to this enemy, only if it is controllable and not knocked down.
	/// </summary>
	public virtual System.Collections.IEnumerator Punchs()
	{
		combotimer = 0;
		var randanim = 0;
		if(control == true && invuneravel == 0)
		{
			var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = gameObject.transform;
		}
		
		var i = 0;
		while(i < 4)
		{
			speedbody.active = false;
			
			if(i == 0)
			{
				anim.Play("SocoR_001", UnityEngine.PlayMode.StopSameLayer);
				anim["SocoR_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}
			
			if(i == 1)
			{
				anim.Play("SocoL_001", UnityEngine.PlayMode.StopSameLayer);
				anim["SocoL_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}
			
			if(i == 2)
			{
				anim.Play("SocoR_001", UnityEngine.PlayMode.StopSameLayer);
				anim["SocoR_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}
			
			if(i == 3)
			{
				anim.Play("SocoL_001", UnityEngine.PlayMode.StopSameLayer);
				anim["SocoL_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}
			
			yield return new WaitForSeconds(0.1f);
			punchseffects[i].active = false;

			UnityEngine.Debug.Log(randanim);

			i++;
		}
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}
	/// <summary>
	/// Sets antecipationaction so movement and new decisions pause, then fires kiblastObj after
	/// kiblastcooldown; atacando is cleared by the kiblasttimer branch in FixedUpdate.
	/// </summary>
	public virtual System.Collections.IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		anim.CrossFade("Kiblast", .3f);
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control == true && invuneravel == 0)
		Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}
	/// <summary>
	/// Berserker starts at once, the projectile spawns after 1 second, and the next attack is drawn
	/// only after a further especialcooldown.
	/// </summary>
	public virtual System.Collections.IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		Berserker = Berserkercooldown;
		anim.CrossFade("Makankosapo", .3f);
		anim["Makankosapo"].speed = 2;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if(control == true && invuneravel == 0)
		Instantiate(especialObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(especialcooldown);
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}
	/// <summary>
	/// After a 1-second pause, arms the dash phase and Berserker together.
	/// </summary>
	public virtual System.Collections.IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	/// <summary>
	/// Zeroes dashtimer before yielding, so the dash phase ends this step; after 0.5 seconds it
	/// clears the attack state, hides the dash effect and draws the next attack.
	/// </summary>
	public virtual System.Collections.IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2;
		if(control == true && invuneravel == 0)
		Instantiate(dashObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(0.5f);
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}
	
	/// <summary>
	/// Empty here; FixedUpdate calls it every step while vida is at or below zero, and being
	/// virtual a subclass override runs there.
	/// </summary>
	public virtual void MenosVida()
	{
	}
}
