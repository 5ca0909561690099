/*
 * Runs one enemy fighter through per-frame countdown timers. FixedUpdate ticks the timers, holds
 * the body at a fixed height and upright, and picks moves from randomattack (0 to 3) and the
 * distance to the Player. When the player is in range it arms an anticipation countdown. When that
 * countdown goes below zero it starts Combo, Kiblast, Dash or Especial. Those coroutines load
 * timers that FixedUpdate then acts on, and each attack ends by rerolling randomattack and
 * clearing wait. OnTriggerEnter lowers vida and resistencia on hits and counts kills in the
 * PlayerPrefs key "InimigosMortos".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GokuEnemy:MonoBehaviour
{
	 /// <summary>
	 /// stepAngle is a 5 degree turn about world up. The ray sweeps in FixedUpdate apply it after
	 /// each of 11 casts, so the rays cover 0, 5, ... 50 degrees to one side of targetray's
	 /// forward.
	 /// </summary>
	 public GokuEnemy () 
	{
		stepAngle = Quaternion.AngleAxis((float)(5), Vector3.up);
	}
	
	public bool control;
	public bool atacando;
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animation anim;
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
	/// Index 0 is the knockback time for light hits and index 1 is the one for ImpulseEspecial, so
	/// the array needs at least two entries.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Indexed by randomattack, so it needs four entries, one each for combo, ki blast, dash and
	/// special.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// wait is 0 while no anticipation is armed and 1 once it is, so atacipationactiontime is
	/// loaded only once per attack rather than every frame.
	/// </summary>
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
	public bool destroyed;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	public int randomattack;
	public LayerMask layermask;
	public Quaternion stepAngle;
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
	
	public virtual IEnumerator Start()
	{
		// Needs an object tagged "Player" in the scene; without one, reading .transform on the
		// null result throws.
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		// Gives each spawned enemy a random facing while keeping its original pitch and roll.
		InitialRotaion.y = Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		// The integer Random.Range excludes its upper bound, so this yields 0 to 3, one value per
		// attack type.
		randomattack = Random.Range(0, 4);
		// The first wander target lies within 15 units of the player on x and z, at the player's
		// height.
		pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3;
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		// AI decisions wait two seconds after spawn, because every behaviour branch in FixedUpdate
		// checks control.
		yield return new WaitForSeconds((float)(2));
		control = true;
	}
	
	public virtual void FixedUpdate()
	{
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// While invulnerable, the hit, fall and dash clips are raised to layers 9 and 10 so they
		// override the lower layers. Otherwise they drop back to 0, and the dash clip to -1, as
		// set in Start.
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
			anim["dash_001"].layer = - 1;
		}
		
		myTransform = transform;
		Vector3 forwardray = new Vector3();
		RaycastHit hit = default(RaycastHit);
		// MenosVida does nothing in this class. It is called every physics step while vida stays
		// at or below zero, and destroyed then shuts the AI off below.
		if(vida <= 0){
			MenosVida();
			destroyed = true;
		}
		
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		
		// Pins the body to y = -1.53 every step, so translations and knockbacks move it only on
		// the ground plane.
		float xx = -1.53f;
		transform.position = new Vector3(transform.position.x, xx = xx, transform.position.z);
		
		// Zeroes the raw quaternion's z and then x components, leaving only its y and w parts, so
		// the body keeps only its yaw.
		int j = 0;
		Quaternion m = transform.rotation;
		
		float zz = j;
		m.z = zz = j;
		
		transform.rotation = m;
		
		int k = 0;
		Quaternion l = transform.rotation;
		
		float yy = k;
		l.x = yy = k;
		
		transform.rotation = l;
		
		forwardray = targetray.forward;
		
		// Once destroyed, control stays false and the body slides backward every step until it
		// touches a DeadZone trigger.
		if(destroyed)
		{
			control = false;
			anim.CrossFade("HitImpact", (float)(0.3), PlayMode.StopAll);
			destroyedObj.active = true;
			transform.Translate(- Vector3.forward * movetobackforce * Time.deltaTime);
		}
		// After the wander point comes within 10 units, a new one is picked within 50 units of the
		// world origin (not of the player), at the player's height.
		if(disttopoint < 10)
		{
			pointtomove = Random.insideUnitSphere * (float)(50);
			pointtomove.y = Player.position.y;
		}
		
		if(destroyed == false)
		{
			if(Player != null)
				dist = Vector3.Distance(myTransform.position, Player.position);
			
			// Resistance below zero is a knockdown. The recovery timer starts, resistance refills
			// and the enemy becomes invulnerable for invunecooldown.
			if(resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if(recomporresisttimer > 0)
			{
				// The fallen clip plays only while between 1 and 3 seconds of recovery remain.
				if(recomporresisttimer > 1 && recomporresisttimer < 3)
					anim.CrossFade("caido_001", (float)(0.3), PlayMode.StopAll);
				recomporresisttimer -= Time.deltaTime;
			}
			
			
			// The timer lands below zero on the step it passes zero. The enemy then faces a random
			// yaw and starts an escape run toward poss, 50 units ahead.
			if(recomporresisttimer < 0)
			{
				int hitrot = Random.Range(0, 360);
				Vector3 euler = transform.eulerAngles;
				
				float eulerY = hitrot;
				euler.y = eulerY = hitrot;
				
				transform.eulerAngles = euler;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * (float)(50);
			}
			
			if(invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			// Clamping to exactly zero matters because most checks below test invuneravel == 0.
			if(invuneravel < 0)
				invuneravel = 0;
			
			// During the last second of invulnerability the getting-up clip plays.
			if(invuneravel > 0 && invuneravel < 1)
				anim.CrossFade("levantar", (float)(0.3), PlayMode.StopAll);
			
			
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
				
				// This is the combo approach: run forward and sweep 11 one-unit rays. On the first
				// hit Punchs starts and jab stops further casts. Punchs clears combotimer before
				// its first yield, so the approach ends in the same step.
				if(invuneravel == 0 && combotimer > 0)
				{
					combotimer -= Time.deltaTime;
					int jab = new int();
					if(Player != null)
						posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					if(jab == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
						anim.CrossFade("dash_001", (float)(0.3), PlayMode.StopAll);
					}
					for(int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, forwardray * (float)(1), Color.yellow);
						if(jab == 0)
						{
							if(Physics.Raycast(targetray.position, forwardray, out hit, (float)(1), layermask))
							{
								anim.Stop("dash_001");
								StartCoroutine(Punchs());
								jab = 1;
							}
							forwardray = stepAngle * forwardray;
						}
					}
					
					// If no ray hit but the player is within 2 units, the -0.1 makes the block
					// below fire Punchs at once.
					if(jab == 0 && newdist < 2)
					{
						combotimer = - 0.1f;
						jab = 1;
					}
				}
				// Also reached when the countdown overshoots zero: with combotimer 0.01 and
				// deltaTime 0.02 it becomes -0.01, so the punches start even without contact.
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
				
				// The dash works like the combo approach, at dashspeed, with rays of length
				// raydist, and a hit triggers AttackPunch. AttackPunch sets dashtimer to 0 before
				// yielding, which ends the dash in this step.
				if(invuneravel == 0 &&  dashtimer > 0)
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					anim.CrossFade("dash_001", (float)(0.3), PlayMode.StopAll);
					int kick = new int();
					if(Player != null)
						posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					for(int i = 0; i < 11; i++)
					{
						
						
						Debug.DrawRay(targetray.position, forwardray * raydist, Color.green);
						
						if(kick == 0)
							if(Physics.Raycast(targetray.position, forwardray, out hit, raydist, layermask))
							{
							anim.CrossFade("PowerPunch", (float)(0.3), PlayMode.StopAll);
							StartCoroutine(AttackPunch());
							kick = 1;
						}
						
						forwardray = stepAngle * forwardray;
					}
					if(kick == 0 && newdist < 2)
					{
						dashtimer = - 0.1f;
						kick = 1;
					}
				}
				// A timeout or the 2-unit fallback also ends in AttackPunch, so every dash
				// finishes with a power punch.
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
				
				// While Berserker runs, invulnerability is held at zero. Most hit branches in
				// OnTriggerEnter require Berserker == 0, so the enemy shrugs those hits off and
				// cannot be knocked down by them.
				if(Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if(Berserker < 0)
					Berserker = 0;
				
				if(scapetimer > 0)
				{
					dasheffectobj.active = true;
					anim.CrossFade("dash_001", (float)(0.3), PlayMode.StopAll);
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion hitrot = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, hitrot, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if(scapetimer < 0)
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				
				// Leaving the square of plus or minus 25 on x or z cancels any jump back, so the
				// enemy does not retreat further out.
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
					anim.CrossFade("jumpBack", (float)(0.3), PlayMode.StopAll);
					transform.Translate(- Vector3.forward * Time.deltaTime * speed);
				}
				if(jumpbacktimer < 0)
					jumpbacktimer = 0;
				
				// slide moves the body only while at least one of combotimer and dashtimer is
				// zero. Its speed is slide × 5 per second, so it slows as slide counts down.
				if(slide > 0)
					if(combotimer == 0 || dashtimer == 0)
				{
					
					transform.Translate(Vector3.forward * Time.deltaTime * slide * (float)(5));
					slide -= Time.deltaTime;
				}
				if(slide < 0)
				{
					slide = 0;
					atacando = false;
				}
			}
			
			
			// Frees wait for a new anticipation once no attack is running and the countdown has
			// ended.
			if(atacando == false && atacipationactiontime <= 0 && wait > 0)
			{
				atacipationactiontime = 0;
				wait = 0;
			}
			
			if(movetoback > 0)
			{
				anim.Stop("dash_001");
				movetoback -= Time.deltaTime;
				transform.Translate(- Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if(movetoback < 0)
				movetoback = 0;
			
			// Types 0 and 1 head for the wander point while farther than distMin. Types 2 and 3 do
			// the same at range, but up close they roll an escape, a jump back or a combo.
			if(control)
				if(antecipationaction == 0)
			{
				if(randomattack == 0 || randomattack == 1)
					if(atacando == false)
					if(invuneravel == 0)
					if(inattacktimer == 0)
					if(dist > distMin)
					if(scapetimer == 0)
					if(slide == 0)
				{
					transform.Translate(Vector3.forward * speed * Time.deltaTime);
					anim.CrossFade("dash_001", (float)(0.3), PlayMode.StopAll);
					Quaternion hitrot = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, hitrot, rot * Time.deltaTime);
				}
				
				if(randomattack == 2 || randomattack == 3)
				{
					if(atacando == false)
						if(invuneravel == 0)
						if(inattacktimer == 0)
						if(dist < distMin)
						if(scapetimer == 0)
						if(jumpbacktimer == 0)
						if(slide == 0)
					{
						// Integer range 0 to 3 exclusive gives 0, 1 or 2, one value per evasive
						// choice.
						int action = Random.Range(0, 3);
						Debug.Log(action);
						if(action == 0)
							scapetimer = scapecooldown;
						
						if(action == 1)
							jumpbacktimer = jumpbackcooldown;
						if(action == 2)
						{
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
						if(slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						anim.CrossFade("dash_001", (float)(0.3), PlayMode.StopAll);
						Quaternion hitrot = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, hitrot, rot * Time.deltaTime);
					}
				}
			}
			
			// Melee types 0 and 1 arm the countdown inside distMin. Ranged types 2 and 3 arm it
			// only between 15 and 20 units.
			if(control)
				if(antecipationaction == 0)
			{
				if(invuneravel == 0)
					if(scapetimer == 0)
					
				{
					if(randomattack == 0 || randomattack == 1)
						if(dist < distMin)
						if(inattacktimer == 0)
					{
						
						if(wait == 0)
						{
							atacipationactiontime = atacipationactioncooldown[randomattack];
							atacando = true;
						}
						
						wait = 1;
						
					}
					
					
					
					if(randomattack == 2 || randomattack == 3)
						if(dist > 15 && dist < 20)
						if(inattacktimer == 0)
					{
						
						if(wait == 0)
						{
							atacipationactiontime = atacipationactioncooldown[randomattack];
							atacando = true;
						}
						
						wait = 1;
						
					}
					
					
					
					// Fires only on a strictly negative countdown. It is checked before the
					// decrement below, so with 0.01 left and deltaTime 0.02 the attack launches on
					// the step after the countdown crosses zero.
					if(atacando == true && atacipationactiontime < 0)
					{
						if(randomattack == 0)
							if(combotimer == 0)
							StartCoroutine(Combo());
						
						if(randomattack == 1)
							if(kiblasttimer == 0)
							StartCoroutine(Kiblast());
						
						if(randomattack == 2)
							if(dashtimer == 0)
							StartCoroutine(Dash());
						
						if(randomattack == 3)
							if(especialtimer == 0)
							StartCoroutine(Especial());
						
						atacipationactiontime = 0;
					}
				}
				
				// The dashStop pose holds the enemy still while the anticipation runs down.
				if(atacipationactiontime > 0)
				{
					anim.CrossFade("dashStop", (float)(0.3), PlayMode.StopAll);
					atacipationactiontime -= Time.deltaTime;
				}
			}
			
			if(control)
			{
				// Turns toward the player only while it is idle and not recently hit by Fire:
				// between distMin and distMax for melee types, or within 20 units for ranged
				// types.
				if(randomattack == 0 || randomattack == 1)
					if(invuneravel == 0)
					if(rodaraocolidirTime == 0)
					if(inattacktimer == 0)
					if(scapetimer == 0)
					if(dashtimer == 0)
					if(combotimer == 0)
					if(dist < distMax)
					if(dist > distMin)
				{
					Quaternion hitrot = new Quaternion();
					if(Player != null)
						hitrot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, hitrot, rotspeed * Time.deltaTime);
				}
				
				if(randomattack == 2 || randomattack == 3)
					if(invuneravel == 0)
					if(rodaraocolidirTime == 0)
					if(inattacktimer == 0)
					if(scapetimer == 0)
					if(dashtimer == 0)
					if(combotimer == 0)
					if(dist < 20)
				{
					Quaternion hitrot = new Quaternion();
					if(Player != null)
						hitrot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, hitrot, rotspeed * Time.deltaTime);
				}
				
				// Also turns to face the player during an anticipation countdown whenever atacando
				// is false.
				if(atacando == false)
					if(invuneravel == 0)
					if(rodaraocolidirTime == 0)
					if(inattacktimer == 0)
					if(atacipationactiontime > 0)
					
					
				{
					Quaternion hitrot = new Quaternion();
					if(Player != null)
						hitrot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, hitrot, rotspeed * Time.deltaTime);
				}
				
			}
		}
	}
	
	/// <summary>
	/// Runs as a coroutine so the ImpulsePunch branch can wait a second. hits is local and starts
	/// at zero each call, so it stops later branches in the same call once one has counted.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hits;
		hits = default(int);
		// Adds a kill to the shared PlayerPrefs counter and destroys the enemy one second later.
		if(colliderTrigger.gameObject.tag == "DeadZone" && hits < 1)
		{
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			Destroy(gameObject, 1);
		}
		
		// Touching Fire turns the enemy to a random yaw within 50 degrees of the computed look
		// direction. rodaraocolidirTime blocks a repeat turn, and the player-facing turns, until
		// it runs out.
		if(rodaraocolidirTime == 0)
			if(colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion hitrot = Quaternion.LookRotation(- transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
			
		}
		
		// KiBlastStun lowers only resistencia, not vida. It gives half the light knockback and
		// ignores invulnerability.
		if(Berserker == 0)
			if(scapetimer == 0)
			if(hits == 0)
			if(colliderTrigger.gameObject.name == "KiBlastStun")
		{
			if(resistencia > 0)
				anim.CrossFade("Hit", (float)(0.3), PlayMode.StopAll);
			if(resistencia <= 0)
				anim.CrossFade("caidopreaction", (float)(0.3), PlayMode.StopAll);
			resistencia -= 1;
			hits++;
			movetoback = movetobackcooldown[0] / 2;
		}
		
		if(invuneravel == 0)
		{
			if(Berserker == 0)
				if(scapetimer == 0)
				if(hits == 0)
				if(colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				// The resistance loss and the knockback apply only after the one-second wait. From
				// resistencia 3 the hit leaves -1, and the next FixedUpdate starts a knockdown.
				control = false;
				if(resistencia > 0)
					anim.CrossFade("Hit_001", (float)(0.3), PlayMode.StopAll);
				if(resistencia <= 0)
					anim.CrossFade("caidopreaction", (float)(0.3), PlayMode.StopAll);
				vida -= 1;
				hits++;
				yield return new WaitForSeconds((float)(1));
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}
			
			if(Berserker == 0)
				if(scapetimer == 0)
				if(hits == 0)
				if(colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				if(resistencia > 0)
					anim.CrossFade("Hit", (float)(0.3), PlayMode.StopAll);
				if(resistencia <= 0)
					anim.CrossFade("caidopreaction", (float)(0.3), PlayMode.StopAll);
				resistencia -= 1;
				vida -= 1;
				hits++;
				movetoback = movetobackcooldown[0];
			}
			
			
			
			// ImpulseEspecial ignores Berserker and scapetimer. It cancels every attack timer,
			// which would otherwise keep running, and uses the stronger knockback at index 1.
			if(hits == 0)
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
					anim.CrossFade("HitImpact", (float)(0.3), PlayMode.StopAll);
				resistencia -= 4;
				vida -= 1;
				hits++;
				movetoback = movetobackcooldown[1];
				
			}
		}
	}
	
	/// <summary>
	/// After a one-second windup, combotimer and inattacktimer get the same value, so the combo
	/// approach in FixedUpdate runs for combocooldown seconds while other decisions stay blocked.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		yield return new WaitForSeconds((float)(1));
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	
	/// <summary>
	/// Throws four punches, alternating right and left at 5× clip speed. Each effect shows for 0.1
	/// s. Counting the final wait, the sequence takes about 1.3 s before atacando and wait clear.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;
		int randanim;
		randanim = default(int);
		// The combo hit object spawns only if the enemy is neither stunned nor invulnerable. It is
		// parented so it follows the body.
		if(control)
			if(invuneravel == 0)
		{
			GameObject combo = GameObject.Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		
		int r = 0;
		while(r < 4)
		{
			speedbody.active = false;
			if(r == 0)
			{
				anim.Play("SocoR_001", PlayMode.StopAll);
				anim["SocoR_001"].speed = (float)(5);
				yield return new WaitForSeconds((float)(0.1));
				punchseffects[r].active = true;
			}
			
			if(r == 1)
			{
				anim.Play("SocoL_001", PlayMode.StopAll);
				anim["SocoL_001"].speed = (float)(5);
				yield return new WaitForSeconds((float)(0.1));
				punchseffects[r].active = true;
			}
			if(r == 2)
			{
				anim.Play("SocoR_001", PlayMode.StopAll);
				anim["SocoR_001"].speed = (float)(5);
				yield return new WaitForSeconds((float)(0.1));
				punchseffects[r].active = true;
			}
			
			if(r == 3)
			{
				anim.Play("SocoL_001", PlayMode.StopAll);
				anim["SocoL_001"].speed = (float)(5);
				yield return new WaitForSeconds((float)(0.1));
				punchseffects[r].active = true;
			}
			
			yield return new WaitForSeconds((float)(0.1));
			punchseffects[r].active = false;
			Debug.Log(randanim);
			r++;
		}
		speedbody.active = true;
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds((float)(0.5));
		atacando = false;
		wait = 0;
	}
	
	/// <summary>
	/// inattacktimer equal to kiblastcooldown blocks new decisions until the shot. When
	/// kiblasttimer passes zero in FixedUpdate, atacando clears.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		anim.CrossFade("Kiblast", (float)(0.3), PlayMode.StopAll);
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control)
			if(invuneravel == 0)
			GameObject.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	
	/// <summary>
	/// Berserker starts with the wind-up, so most hits are ignored during the beam. The projectile
	/// spawns after one second, and the next attack is chosen especialcooldown seconds later.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		Berserker = Berserkercooldown;
		anim.CrossFade("Kameha", (float)(0.3), PlayMode.StopAll);
		anim["Kameha"].speed = (float)(2);
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds((float)(1));
		if(control)
			if(invuneravel == 0)
			GameObject.Instantiate(especialObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(especialcooldown);
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	
	/// <summary>
	/// One second of wind-up. Then dashtimer drives the forward dash and ray sweep in FixedUpdate.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds((float)(1));
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	/// <summary>
	/// Clears dashtimer at once so the dash stops, spawns the dash hit object unless stunned or
	/// invulnerable, and half a second later resets the attack state.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = (float)(2);
		if(control)
			if(invuneravel == 0)
			GameObject.Instantiate(dashObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds((float)(0.5));
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}
	
	/// <summary>
	/// Virtual hook called every physics step while vida is at or below zero. It is empty here.
	/// </summary>
	public virtual void MenosVida()
	{
		
	}
	
	public virtual void Main()
	{
	}
}
