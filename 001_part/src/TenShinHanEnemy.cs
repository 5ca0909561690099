/*
 * Drives one enemy fighter: every physics step FixedUpdate holds it at a fixed height, counts down
 * a set of float timers and reads them as states, where a positive timer means an action is
 * running, a small negative value means it just ended, and zero means idle. The randomattack field
 * picks one of four attacks; a wind-up countdown launches its coroutine, which sets that attack's
 * timer, and FixedUpdate then moves and raycasts until Punchs or AttackPunch finish the attack and
 * roll the next randomattack. OnTriggerEnter applies hits by trigger name and tag, lowering vida
 * and resistencia and starting knockback. The kill count is shared with other objects through the
 * PlayerPrefs key "InimigosMortos".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TenShinHanEnemy : MonoBehaviour {

	/// <summary>
	/// Gates most of the AI; it is false for the first two seconds, for one second after an
	/// ImpulsePunch hit, and for good once destroyed is set.
	/// </summary>
	public bool control;
	/// <summary>
	/// True while an attack is wound up or running; roaming movement and new wind-ups wait for it
	/// to clear.
	/// </summary>
	public bool atacando;

	public int vida;
	
	public Transform Player;
	public Transform myTransform;

	public Animation anim;

	/// <summary>
	/// Invulnerability countdown in seconds; hits and every action that checks invuneravel == 0 are
	/// skipped while it is positive.
	/// </summary>
	public float invuneravel;
	
	public float invunecooldown;
	
	/// <summary>
	/// Poise: hits subtract from it, and once it goes below zero FixedUpdate starts a knockdown and
	/// refills it from resistenciavalue.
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

	public float movetoback;
	/// <summary>
	/// Index 0 is used by punch and kiblast hits and index 1 by especial hits, so it needs at least
	/// two entries.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;

	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	
	public float atacipationactiontime;
	/// <summary>
	/// Indexed by randomattack, which ranges over 0 to 3, so it needs four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	
	/// <summary>
	/// Wind-up latch: 0 lets a wind-up start, 1 stops it being restarted on every step; coroutines
	/// and the idle check reset it.
	/// </summary>
	public int wait;

	/// <summary>
	/// While positive after an attack starts, it blocks both roaming and new wind-ups.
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
	/// While positive, invuneravel is forced to 0 each step, and ImpulsePunch and ImpulseKiblast
	/// hits are ignored.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;

	public bool destroyed;
	public GameObject destroyedObj;
	
	public float dist;
	public float distMax;
	public float distMin;

	/// <summary>
	/// Selects the attack: 0 Combo, 1 Kiblast, 2 Dash, 3 Especial. Values 0 and 1 close in to
	/// distMin; 2 and 3 attack from 15 to 20 units away.
	/// </summary>
	public int randomattack;

	public LayerMask layermask;

	/// <summary>
	/// A 5 degree turn about Y; stepping a ray by it for 11 rays sweeps 0 to 50 degrees to one side
	/// of targetray.forward.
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
	/// Unity runs an IEnumerator Start as a coroutine, so the AI stays switched off for the first
	/// two seconds.
	/// </summary>
	public IEnumerator Start () {
		
		Player = GameObject.FindGameObjectWithTag("Player").transform;

		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;

		resistencia = resistenciavalue;
		
		destroyedObj.active = false;
		dasheffectobj.active = false;

		// The first roaming goal lies inside a 30 by 30 square centred on the player.
		pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15) , Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));

		// Giving dash a layer below the default 0 lets other clips override it.
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3;

		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
		
	}
	
	public void FixedUpdate () {

		// The count is re-read every step, so OnTriggerEnter increments the latest value saved by
		// any enemy.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

		// Hit and knockdown clips move to high layers during invulnerability so they win over
		// movement clips, and drop back to their usual layers when it ends.
		if (invuneravel > 0) 
		{
			anim["caido_001"].layer = 9;
			anim["HitImpact"].layer = 10;
			anim["Hit"].layer = 10;
			anim["Hit_001"].layer = 10;
			anim["dash_001"].layer = 10;
		}
			
		if (invuneravel <= 0)
		{
			anim["caido_001"].layer = 0;
			anim["HitImpact"].layer = 0;
			anim["Hit"].layer = 0;
			anim["Hit_001"].layer = 0;
			anim["dash_001"].layer = -1;
		}

		myTransform = transform;
		
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);

		// Pins the enemy to height -1.53 and zeroes the rotation quaternion's x and z, so only
		// turning about Y survives physics pushes.
		Vector3 fixedPosition = transform.position;
		fixedPosition.y = -1.53f;
		transform.position = fixedPosition;

		Quaternion fixedRotation = transform.rotation;
		fixedRotation.z = 0;
		transform.rotation = fixedRotation;

		fixedRotation = transform.rotation;
		fixedRotation.x = 0;
		transform.rotation = fixedRotation;

		Vector3 rayDirection = targetray.forward;
		RaycastHit hit;

		// MenosVida has no body here; what matters is destroyed, which stays set from now on.
		if (vida <= 0)
		{
			MenosVida();

			destroyed = true;
		}
		
		// Nothing clears destroyed, so every later step it keeps playing HitImpact and sliding
		// backwards.
		if (destroyed)
		{
			control = false;
			anim.CrossFade("HitImpact", 0.3f);
			destroyedObj.active = true;

			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}

		// A new roaming goal is a random point up to 50 units from the world origin at the
		// player's height, chosen once the enemy is within 10 units of the old one.
		if(disttopoint < 10)
		{
			pointtomove = Random.insideUnitSphere * 50; 
			pointtomove.y = Player.position.y;
		}

		if (destroyed == false)
		{
			if (Player != null)
				dist = Vector3.Distance(myTransform.position, Player.position);
			
			// Only strictly below zero counts: with resistenciavalue 8 and punches costing 4, it
			// goes 8, 4, 0, -4, so the third punch starts the knockdown.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				
				recomporresisttimer = resistenciacooldown;

				resistencia = resistenciavalue;

				invuneravel = invunecooldown;
			}
			
			// The fall clip is forced only while 1 to 3 seconds of recovery remain.
			if (recomporresisttimer > 0)
			{
				if(recomporresisttimer > 1 && recomporresisttimer < 3)
					anim.CrossFade("caido_001", 0.3f);

				recomporresisttimer = recomporresisttimer - Time.deltaTime;
			}
			
			// Recovery just ran out, so face a random direction and dash toward poss, a point 50
			// units ahead along the new facing.
			if (recomporresisttimer < 0)
			{
				int RandomAngle = Random.Range(0, 360);
				Vector3 curAngle = transform.eulerAngles;
				curAngle.y = RandomAngle;
				transform.eulerAngles = curAngle;
				
				scapetimer = scapecooldown;

				recomporresisttimer = 0;

				// poss is fixed once here; the escape dash below keeps steering toward it.
				poss = transform.position + transform.forward * 50;
			}


			// Being invulnerable cancels any attack in progress on every step.
			if (invuneravel > 0)
			{
				atacando = false;
				invuneravel = invuneravel - Time.deltaTime;
			}

			if (invuneravel < 0)
				invuneravel = 0;

			// The get-up clip plays during the last second of invulnerability.
			if (invuneravel > 0 && invuneravel < 1)
				anim.CrossFade("levantar", 0.3f);

			if (control == true)
			{			
				
				if (antecipationaction > 0)
					antecipationaction = antecipationaction - Time.deltaTime;

				if (antecipationaction < 0)
					antecipationaction = 0;
				
				if (inattacktimer > 0)
					inattacktimer = inattacktimer - Time.deltaTime;

				if (inattacktimer < 0)
					inattacktimer = 0;

				// Combo run: move forward at speed and cast 11 rays of length 1 across the 50
				// degree fan; the first hit starts Punchs. Punchs zeroes combotimer before its
				// first yield, so the combotimer < 0 check below cannot start a second one this
				// step.
				if (invuneravel == 0 && combotimer > 0)
				{
					combotimer -= Time.deltaTime;
					bool falg = false;

					if (Player != null) 
						posplayer = Player.position;

					newdist = Vector3.Distance(transform.position, posplayer);
					
					if (falg == false)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
						anim.CrossFade("dash_001", 0.3f);
					}

					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, rayDirection * 1, Color.yellow);

						if (falg == false)
						{
							if (Physics.Raycast(targetray.position, rayDirection, out hit, 1, layermask))
							{
								anim.Stop("dash_001");
								StartCoroutine(Punchs());
								falg = true;
							}

							rayDirection = stepAngle * rayDirection;
						}
					}

					// Reaching within 2 units without a ray hit sets the timer just below zero, so
					// the next block finishes the combo with Punchs.
					if (falg == false)
					{
						if (newdist < 2)
						{
							combotimer = -0.1f;
							falg = true;
						}
					}
				}

				// Also reached when the combo simply runs out of time.
				if (combotimer < 0)
				{
					anim.Stop("dash_001");
					wait = 0;
					StartCoroutine(Punchs());

					combotimer = 0;
				}
				
				if (kiblasttimer > 0)
					kiblasttimer = kiblasttimer - Time.deltaTime;

				if (kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
				}
				
				// Same pattern as the combo, but moving at dashspeed with rays raydist long; a hit
				// starts AttackPunch, which zeroes dashtimer at once.
				if (invuneravel == 0 && dashtimer > 0)
				{
					dasheffectobj.active = true;

					dashtimer = dashtimer - Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					anim.CrossFade("dash_001", 0.3f);
					
					bool falg = false;

					if (Player != null) 
						posplayer = Player.position;
					
					newdist = Vector3.Distance(transform.position, posplayer);
					
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
						
						if (falg == false)
						{
							if (Physics.Raycast(targetray.position, rayDirection, out hit, raydist, layermask))
							{
								anim.CrossFade("PowerPunch", 0.3f);
								StartCoroutine(AttackPunch());
								
								falg = true;
							}
						}

						rayDirection = stepAngle * rayDirection;
					}

					if (falg == false)
					{
						if (newdist < 2)
						{
							dashtimer = -0.1f;
							falg = true;
						}
					}
				}

				// The dash ran out or got close without a ray hit, so the power punch fires
				// anyway.
				if (dashtimer < 0)
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}

				if (especialtimer > 0)
					especialtimer = especialtimer - Time.deltaTime;

				if (especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
				}

				if (rodaraocolidirTime > 0)
					rodaraocolidirTime = rodaraocolidirTime - Time.deltaTime;

				if (rodaraocolidirTime < 0)
					rodaraocolidirTime = 0;

				if (Berserker > 0)
				{
					invuneravel = 0;
					Berserker = Berserker - Time.deltaTime;
				}

				if (Berserker < 0)
					Berserker = 0;

				// Escape dash: move forward at dashspeed while turning toward poss by a Slerp
				// factor of deltaTime per step.
				if (scapetimer > 0)
				{
					dasheffectobj.active = true;
					anim.CrossFade("dash_001", 0.3f);
					
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

					Quaternion newgolptRotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, newgolptRotation, Time.deltaTime);

					scapetimer = scapetimer - Time.deltaTime;
				}
				
				if (scapetimer < 0)
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}

				// Leaving the square from -25 to 25 on x or z cancels any backward jump.
				if (transform.position.x > 25)
					jumpbacktimer = 0;
				
				if (transform.position.z > 25)
					jumpbacktimer = 0;

				if (transform.position.x < -25)
					jumpbacktimer = 0;
				
				if (transform.position.z < -25)
					jumpbacktimer = 0;

				if (jumpbacktimer > 0)
				{
					jumpbacktimer = jumpbacktimer - Time.deltaTime;
					anim.CrossFade("jumpBack", 0.3f);
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}

				if (jumpbacktimer < 0)
					jumpbacktimer = 0;

				if (slide > 0)
				{
					// The slide runs at 5 times the remaining slide value, and only while the
					// combo or the dash is idle.
					if (combotimer == 0 || dashtimer == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
						
						slide = slide - Time.deltaTime;
					}
				}

				if (slide < 0)
				{
					slide = 0;
					atacando = false;
				}
			}

			// Clears a stale wind-up latch once no attack or wind-up is active.
			if (atacando == false && atacipationactiontime <= 0 && wait > 0)
			{
				atacipationactiontime = 0;
				wait = 0;
			}
			
			// Knockback set by OnTriggerEnter; it stops the dash clip and pushes backwards with
			// movetobackforce.
			if (movetoback > 0)
			{
				anim.Stop("dash_001");

				movetoback = movetoback - Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			
			if (movetoback < 0)
				movetoback = 0;

			
			if (control == true && antecipationaction == 0)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					// Melee types roam toward pointtomove while farther than distMin and free.
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						anim.CrossFade("dash_001", 0.3f);
						
						Quaternion newRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, newRotation, rot* Time.deltaTime);
					}
				}
				
				
				if (randomattack == 2 || randomattack == 3)
				{
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						// This local wait is separate from the field; Random.Range(0, 3) yields 0,
						// 1 or 2, choosing escape, jump back or combo.
						int wait = Random.Range(0, 3);

						Debug.Log(wait);

						if (wait == 0)
							scapetimer = scapecooldown;

						if (wait == 1)
							jumpbacktimer = jumpbackcooldown;

						if (wait == 2)
						{
							StartCoroutine(Combo());
							atacando = true;
						}
					}
					
					// Ranged types roam toward pointtomove while farther than distMin, like the
					// melee types.
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						anim.CrossFade("dash_001", 0.3f);
						
						Quaternion newRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, newRotation, rot* Time.deltaTime);
					}
				}

			}

			
			// Wind-up: in range, atacipationactiontime is loaded from the array and counts down
			// while dashStop plays. It is launched only once it is negative: with 0.5 and a 0.02
			// step it passes zero after about 25 steps, and the next step starts the coroutine for
			// randomattack if that attack's timer is idle.
			if (control == true && antecipationaction == 0)
			{
				if (invuneravel == 0 && scapetimer == 0)
				{
				
					if (randomattack == 0 || randomattack == 1)
					{
						if (dist < distMin && inattacktimer == 0)
						{
							if (wait == 0) 
							{
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
							}
							wait = 1;
						}
					}
					
					
					if (randomattack == 2 || randomattack == 3)
					{
						if (dist > 15 && dist < 20 && inattacktimer == 0)
						{
							if (wait == 0) 
							{
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
							}
							wait = 1;
						}
					}

					if (atacando == true && atacipationactiontime < 0)
					{
						if (randomattack == 0 && combotimer == 0)
							StartCoroutine(Combo());
						
						if (randomattack == 1 && kiblasttimer == 0)
							StartCoroutine(Kiblast());
						
						if (randomattack == 2 && dashtimer == 0)
							StartCoroutine(Dash());
						
						if (randomattack == 3 && especialtimer == 0)
							StartCoroutine(Especial());

						atacipationactiontime = 0;
					}
				}

				if (atacipationactiontime > 0)
				{
					anim.CrossFade("dashStop", 0.3f);
					atacipationactiontime = atacipationactiontime - Time.deltaTime;
				}
			}
			
			
			if (control == true)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					// Melee types turn toward the player within distMax when idle; ranged types do
					// the same within 20 units.
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
					{
						Quaternion newgolptRotation = default(Quaternion);

						if (Player != null)
							newgolptRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						
						transform.rotation = Quaternion.Slerp(myTransform.rotation, newgolptRotation, rotspeed * Time.deltaTime);
					}
				}

				if (randomattack == 2 || randomattack == 3)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
					{
						Quaternion newgolptRotation = default(Quaternion);

						if (Player != null)
							newgolptRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);

						transform.rotation = Quaternion.Slerp(myTransform.rotation, newgolptRotation, rotspeed * Time.deltaTime);
					}
				}

				// Keeps facing the player during a wind-up before atacando is set.
				if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0)
				{
					Quaternion newgolptRotation = default(Quaternion);

					if (Player != null)
						newgolptRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					
					transform.rotation = Quaternion.Slerp(myTransform.rotation, newgolptRotation, rotspeed * Time.deltaTime);
				}
			}
		}
	}
	

	/// <summary>
	/// Unity allows OnTriggerEnter to be a coroutine. hits starts at 0 on every call, so it only
	/// stops later branches of this same call from also applying.
	/// </summary>
	public IEnumerator OnTriggerEnter (Collider colliderTrigger)
	{
		int hits = 0;

		if (colliderTrigger.gameObject.tag == "DeadZone" && hits < 1) 
		{
			hits++;
			inimigosmortos++;
			
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			// The kill is counted and saved now; the object is removed one second later.
			Destroy(gameObject, 1);
		}
		
		// Fire hits turn the enemy to a yaw within 50 degrees of the heading toward the world
		// origin, and block another turn, and turns toward the player, for rodaraocolidirCooldown.
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;

			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);

			transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
		
		if (invuneravel == 0)
		{
			// vida drops at once, but resistencia loss and knockback wait until control returns
			// one second later.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch") 
			{
				control = false;

				if (resistencia > 0)
					anim.CrossFade("Hit_001", 0.3f);

				if (resistencia <= 0)
					anim.CrossFade("caidopreaction", 0.3f);

				vida--;
				
				hits++;

				yield return new WaitForSeconds(1);

				control = true;

				resistencia = resistencia - 4;
				movetoback = movetobackcooldown[0];
			}

			// A kiblast hit costs only 1 resistencia and applies without a pause.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast") 
			{
				if (resistencia > 0)
					anim.CrossFade("Hit", 0.3f);

				if (resistencia <= 0)
					anim.CrossFade("caidopreaction", 0.3f);

				resistencia--;
				vida--;

				hits++;

				movetoback = movetobackcooldown[0];
			}
			
			// Especial hits ignore Berserker and the escape dash, cancel every attack timer, cost
			// 4 resistencia and use the stronger knockback at index 1.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial") 
			{
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;

				scapetimer = 0;

				dasheffectobj.active = false;

				Berserker = 0;
				atacando = false;

				if (resistencia > 0)
					anim.CrossFade("HitImpact", 0.3f);

				resistencia = resistencia - 4;
				vida--;
				
				hits++;
				
				movetoback = movetobackcooldown[1];
			}
		}
	}

	/// <summary>
	/// Waits one second, then sets combotimer and inattacktimer to the same length, so roaming and
	/// turning pause for the whole combo run.
	/// </summary>
	public IEnumerator Combo ()
	{
		yield return new WaitForSeconds(1);
		
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	
	/// <summary>
	/// combotimer is cleared before the first yield, so the caller sees it at zero in the same
	/// step.
	/// </summary>
	public IEnumerator Punchs ()
	{
		combotimer = 0;

		int randanim = 0;

		if (control == true && invuneravel == 0)
		{
			GameObject combo = (GameObject) Instantiate(comboObj, target.transform.position, target.transform.rotation);
		
			combo.transform.parent = transform;
		}

		
		// Four alternating right and left punches at speed 5; each effect turns on 0.1 s after its
		// clip starts and off 0.1 s later, about 0.8 s in all. punchseffects needs four entries.
		for(int r = 0; r < 4; r++)
		{
			speedbody.active = false;

			if (r == 0) {
				anim.Play("SocoR_001");
				anim["SocoR_001"].speed = 5;
				
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			} 
			
			if (r == 1) {
				anim.Play("SocoL_001");
				anim["SocoL_001"].speed = 5;
				
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			} 
			
			if (r == 2) {
				anim.Play("SocoR_001");
				anim["SocoR_001"].speed = 5;
				
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			} 
			
			if (r == 3) {
				anim.Play("SocoL_001");
				anim["SocoL_001"].speed = 5;
				
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			} 
		
			yield return new WaitForSeconds(0.1f);
			punchseffects[r].active = false;

			Debug.Log(randanim);
		}

		speedbody.active = true;

		// The next attack is rolled before the 0.5 s recovery, but atacando and wait clear only
		// after it.
		randomattack = Random.Range(0, 4);
		
		yield return new WaitForSeconds(0.5f);
		
		atacando = false;
		
		wait = 0;
	}

	/// <summary>
	/// The projectile spawns after kiblastcooldown and only if still in control and not
	/// invulnerable; atacando is cleared in FixedUpdate when kiblasttimer drops below zero.
	/// </summary>
	public IEnumerator Kiblast ()
	{
		
		antecipationaction = antecipationactioncooldown;

		anim.CrossFade("Kiblast", 0.3f);
		
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;

		yield return new WaitForSeconds(kiblastcooldown);

		if (control == true && invuneravel == 0)
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}
		
		randomattack = Random.Range(0, 4);
		
		wait = 0;
	}

	/// <summary>
	/// Sets Berserker so the wind-up cannot be interrupted by punches or kiblasts, spawns the blast
	/// after 0.5 s, then rolls the next attack after a further especialcooldown.
	/// </summary>
	public IEnumerator Especial ()
	{
		antecipationaction = antecipationactioncooldown;

		Berserker = Berserkercooldown;

		anim.CrossFade("FinalFlash", 0.3f);
		anim["FinalFlash"].speed = 2;

		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;

		yield return new WaitForSeconds(0.5f);

		if (control == true && invuneravel == 0)
		{
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
		}

		yield return new WaitForSeconds(especialcooldown);
		
		randomattack = Random.Range(0, 4);
		
		wait = 0;

	}
	
	/// <summary>
	/// After a one second wind-up it arms Berserker and the dash timer that FixedUpdate's dash
	/// block runs on.
	/// </summary>
	public IEnumerator Dash ()
	{
		antecipationaction = antecipationactioncooldown;

		yield return new WaitForSeconds(1);
		
		Berserker = Berserkercooldown;
		
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Zeroing dashtimer before the first yield ends the dash block immediately; 0.5 s later the
	/// attack state clears and the next attack is rolled.
	/// </summary>
	public IEnumerator AttackPunch ()
	{
		antecipationaction = antecipationactioncooldown;
		
		dashtimer = 0;
		
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2;
		
		if (control == true && invuneravel == 0)
		{
			Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}

		yield return new WaitForSeconds(0.5f);
		
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		
		randomattack = Random.Range(0, 4);
	}

	/// <summary>
	/// Has no body; FixedUpdate calls it every step while vida is zero or less.
	/// </summary>
	public void MenosVida ()
	{

	}

}
