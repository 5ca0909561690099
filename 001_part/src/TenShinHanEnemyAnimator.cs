/*
 * Runs one enemy fighter's AI and hit handling. FixedUpdate counts down a set of public timer
 * fields and acts on them: a positive timer runs its behaviour, a negative one fires its ending
 * once and resets to zero, and zero means idle. randomattack (0–3) picks the mode. Modes 0 and 1
 * wander and strike up close, while modes 2 and 3 circle and strike from 15–20 units away. Attack
 * coroutines load the timers that FixedUpdate then plays out. OnTriggerEnter turns incoming hits
 * into damage and knockback. control is false for the first two seconds after Start and gates most
 * behaviour.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Needs a sibling EnemyAnimator whose timers array has at least 11 slots, because FixedUpdate
/// mirrors ten of its timers there every step.
/// </summary>
[System.Serializable]
public class TenShinHanEnemyAnimator : MonoBehaviour
{
	/// <summary>
	/// Cleared during the opening delay, during resistance recovery, during the ImpulsePunch stun
	/// and after death; while it is false, FixedUpdate zeroes the attack timers each step.
	/// </summary>
	public bool control;
	public bool atacando;
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Stun time in seconds. Many checks test for exactly zero, so FixedUpdate clamps it to 0 once
	/// it runs out.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Knocked down by hits; once it drops below zero, FixedUpdate refills it from resistenciavalue
	/// and starts a recovery of resistenciacooldown seconds.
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
	/// Knockback durations: index 0 serves punch and ki blast hits (halved for KiBlastStun), index
	/// 1 serves ImpulseEspecial.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Indexed by randomattack, so it needs at least four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Latch: set to 1 once a windup starts, so the windup time is loaded only once per approach;
	/// finishing coroutines clear it back to 0.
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
	/// <summary>
	/// A 5° yaw step; the sweep loops cast 11 rays, so they cover 0° to 50° to one side of
	/// targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
	public Vector3 InitialRotaion;
	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;

	public float rot;


	public GameObject[] punchseffects;
	/// <summary>
	/// Runs as a coroutine so it can hold control false for two seconds after setup.
	/// </summary>
	public IEnumerator Start()
	{

	
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		

		
		InitialRotaion = transform.eulerAngles;
		// Gives each enemy a random starting yaw.
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;


		//Ação que o Inimigo vai realizar logo no inicio
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;

		//Random do inimigo
		randomattack = UnityEngine.Random.Range(0, 4);
		


		// The first wander point lies within ±15 units of the player on x and z, at the player's
		// height.
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));

		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new WaitForSeconds(2f);
		control = true;

	}

	public Vector3 posplayer;
	public float newdist;

	public GameObject speedbody;
	public int inimigosmortos;
	public int hits;
	/// <summary>
	/// Makes sure a DeadZone touch is counted as a kill only once, even if several triggers fire
	/// before the one-second Destroy.
	/// </summary>
	private bool deadZoneCounted;
	public void FixedUpdate()
	{

		// Slots 8 and 9 both receive movetoback.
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
		// Zeroing the timers instead of making them negative cancels pending attacks without
		// firing their ending blocks.
		if (!control)
		{

			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;



		}


		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);

		Vector3 groundPos = transform.position;
		// Pins the enemy to a fixed ground height every step.
		groundPos.y = -1.53f;
		transform.position = groundPos;
		// Zeroes the quaternion's x and z components so only the y and w parts remain, keeping the
		// enemy upright and turning about the vertical axis.
		Quaternion flatRot = transform.rotation;
		flatRot.z = 0;
		transform.rotation = flatRot;
		flatRot = transform.rotation;
		flatRot.x = 0;
		transform.rotation = flatRot;

		// Start direction of the ray sweeps; each sweep rotates it in place by stepAngle.
		Vector3 direction = targetray.forward;
		RaycastHit hit = new RaycastHit();



		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		// Once destroyed, the AI block below is skipped, and the dead enemy slides backward at
		// movetobackforce every step.
		if (destroyed)
		{

			control = false;
			destroyedObj.active = true;    //CORPO DESTRUIDO
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}



		// Within 10 units of the wander point, a new one is picked inside a 50-unit sphere around
		// the world origin, at the player's height.
		if (disttopoint < 10)
		{
			pointtomove = UnityEngine.Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}
		if (!destroyed)
		{

			if (Player != null)
			{
				// dist is not refreshed during recovery, so it keeps its last value until recovery
				// ends.
				if (recomporresisttimer == 0 && !destroyed)

					dist = Vector3.Distance(myTransform.position, Player.position);

			}


			
			

			// Breaking resistance starts a recovery: it refills resistance and applies a stun of
			// invunecooldown seconds.
			if (resistencia < 0)
			{
				print("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}

			//RESISTENCIA
			if (recomporresisttimer > 0)
			{
				// control stays false for the whole countdown, which blocks every AI block below.
				recomporresisttimer -= Time.deltaTime;

				control = false;
			}
			// When recovery ends the enemy faces a random yaw and runs an escape dash. poss is
			// a point 50 units from the enemy along the new facing.
			if (recomporresisttimer < 0)
			{

				var yAngle = UnityEngine.Random.Range(0, 360);
				var eulerAngles = transform.eulerAngles;
				eulerAngles.y = yAngle;
				transform.eulerAngles = eulerAngles;
				scapetimer = scapecooldown;
				// Resetting to 0 makes this escape start run only once per recovery.
				recomporresisttimer = 0;

				poss = transform.position + transform.forward * 50;

				control = true;
			}

			//ANTI-STUN
			if (invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			// The clamp turns an overshoot such as -0.01 into 0, so the == 0 gates can open.
			if (invuneravel <= 0)
				invuneravel = 0;



			//INIMIGO CLASSICO
			if (control)
			{


				//TIMER ANTECIPAÇÃO
				if (antecipationaction > 0)
					antecipationaction -= Time.deltaTime;

				// No movement or attack decision is made until this windup delay reaches 0.
				if (antecipationaction <= 0)
					antecipationaction = 0;





				if (inattacktimer > 0)
					inattacktimer -= Time.deltaTime;

				// inattacktimer is a lockout that blocks walking, turning and new attacks while an
				// attack plays out.
				if (inattacktimer <= 0)
					inattacktimer = 0;





				//COMBO
				// COMBO	//COMBO	//COMBO	//COMBO	//COMBO	//COMBO	//COMBO	//COMBO 	//COMBO	//COMBO	//COMBO	//COMBO	//COMBO	//COMBO	//COMBO	//COMBO	//COMBO	
				if (invuneravel == 0)
				{
					if (combotimer > 0)
					{
						combotimer -= Time.deltaTime;
						int def = 0;

						if (Player != null)
							posplayer = Player.position;
						newdist = Vector3.Distance(transform.position, posplayer);
						if (def == 0)
							transform.Translate(Vector3.forward * Time.deltaTime * speed);
						// Here direction only rotates while nothing has been hit, so after a hit
						// the remaining passes just redraw the same ray.
						for (int i = 0; i < 11; i++)
						{
							Debug.DrawRay(targetray.position, direction * (1f), Color.yellow);
							if (def == 0)
							{
								if (Physics.Raycast(targetray.position, direction, out hit, 1f, layermask))
								{
									StartCoroutine(Punchs());
									def = 1;
								}
								direction = stepAngle * direction;
							}
						}
						if (def == 0)
						{
							if (newdist < 2)
							{
								combotimer = -0.1f;
								def = 1;
							}
						}

					}
				}
				if (combotimer < 0)
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}
				//COMBO	//COMBO	//COMBO	//COMBO	//COMBO	//COMBO	//COMBO	//COMBO 	//COMBO	//COMBO	//COMBO	//COMBO	//COMBO	//COMBO	//COMBO	//COMBO	//COMBO	


				// DASH
				// DASH	//DASH	//DASH	//DASH	//DASH	//DASH	//DASH	//DASH 	//DASH	//DASH	//DASH	//DASH	//DASH	//DASH	//DASH	//DASH	
				if (kiblasttimer > 0)
					kiblasttimer -= Time.deltaTime;

				if (kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
				}



				if (invuneravel == 0)
				{
					// Dash phase set by Dash: like the combo charge, but it moves at dashspeed,
					// casts rays raydist long and starts AttackPunch. Here direction rotates on
					// every pass.
					if (dashtimer > 0)
					{
						dasheffectobj.active = true;
						dashtimer -= Time.deltaTime;
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						int def = 0;
						if (Player != null)
							posplayer = Player.position;
						newdist = Vector3.Distance(transform.position, posplayer);
						for (int i = 0; i < 11; i++)
						{
							Debug.DrawRay(targetray.position, direction * raydist, Color.green);
							if (def == 0)
							{
								if (Physics.Raycast(targetray.position, direction, out hit, raydist, layermask))
								{
									StartCoroutine(AttackPunch());
									def = 1;
								}
							}

							direction = stepAngle * direction;
						}
						if (def == 0)
						{
							if (newdist < 2)
							{
								dashtimer = -0.1f;
								def = 1;
							}
						}

					}
				}
				// Ends a dash that reached the player without a ray hit, by forcing the power
				// punch.
				if (dashtimer < 0)
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());

					dashtimer = 0;
				}
				// DASH	//DASH	//DASH	//DASH	//DASH	//DASH	//DASH	//DASH 	//DASH	//DASH	//DASH	//DASH	//DASH	//DASH	//DASH	//DASH	//DASH	
















				// ESPECIAL
				// ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL 	//ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL	
				if (especialtimer > 0)
					especialtimer -= Time.deltaTime;

				if (especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
				}
				// ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL 	//ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL	//ESPECIAL	
















				//ROTAÇÃO BATIDA
				//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	
				if (rodaraocolidirTime > 0)
					rodaraocolidirTime -= Time.deltaTime;

				if (rodaraocolidirTime <= 0)
					rodaraocolidirTime = 0;
				//ROTAÇÃO BATIDA
				//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	//ROTAÇÃO BATIDA	










				//BERSERKER
				if (Berserker > 0)
				{
					invuneravel = 0;

					Berserker -= Time.deltaTime;
				}
				if (Berserker <= 0)
					Berserker = 0;
				//BERSERKER




				if (scapetimer > 0)
				{
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					var lookPos = poss - myTransform.position;
					var rotation = Quaternion.LookRotation(lookPos, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (scapetimer < 0)
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}


				// A retreat is cancelled once the enemy is more than 25 units from the origin on x
				// or z.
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
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer <= 0)
					jumpbacktimer = 0;


				if (slide > 0)
				{

					// True unless the combo and dash timers are both running.
					if (combotimer == 0 || dashtimer == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
						slide -= Time.deltaTime;
					}
				}
				if (slide < 0)
				{

					slide = 0;

					atacando = false;
				}
			}

			// Clears the latch when nothing is attacking and no windup is pending, so a new windup
			// can start.
			if (atacando == false && atacipationactiontime <= 0 && wait > 0)
			{

				atacipationactiontime =0;
				
				wait = 0;
				
				
				//retira o tempo de animação
			}


			//TIMER DO MOVETOBACKFORCE
			if (movetoback > 0)
			{
			
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}

			if (movetoback < 0)
			{
				movetoback = 0;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
			}



			//IA
			if (control)
			{
				if (antecipationaction == 0)//ANTECIPAÇÃO DA AÇÃO//ANTECIPAÇÃO DA AÇÃO
				{

					// Modes 0 and 1 walk toward pointtomove while the player is farther away than
					// distMin.
					if (randomattack == 0 || randomattack == 1)		//ANDAR PARA PONTO
					{


						if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
						{
							transform.Translate(Vector3.forward * speed * Time.deltaTime);
							var lookPos = pointtomove - myTransform.position;
							var rotation = Quaternion.LookRotation(lookPos, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rot * Time.deltaTime);
						}
					}





					// Up close, modes 2 and 3 roll 0–2 and then escape, back off or start a combo.
					// Farther out, they wander like modes 0 and 1.
					if (randomattack == 2 || randomattack == 3)		//ANDAR EM VOLTA DO PLAYER
					{

						if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
						{

							int randomia = UnityEngine.Random.Range(0, 3);
							print(randomia);
							if (randomia == 0)
								scapetimer = scapecooldown;
							if (randomia == 1)
								jumpbacktimer = jumpbackcooldown;
							if (randomia == 2)
							{
								StartCoroutine(Combo());
								atacando = true;

							}
						}
						if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
						{
							transform.Translate(Vector3.forward * speed * Time.deltaTime);
							var lookPos = pointtomove - myTransform.position;
							var rotation = Quaternion.LookRotation(lookPos, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rot * Time.deltaTime);
						}
					}








				}//ANTECIPAÇÃO DA AÇÃO
				// Attack windup. In range, atacipationactiontime is loaded from the array once,
				// and atacando is set. It is counted down at the bottom of this block, so the
				// attack fires on the step after it goes negative. Example: mode 2, dist 17,
				// windup 0.5: after about 0.5 s plus one step, Dash starts if dashtimer is 0.
				if (control && antecipationaction == 0)
				{
					if (invuneravel == 0 && scapetimer == 0)
					{
						if (randomattack == 0 || randomattack == 1)
							if (dist < distMin && inattacktimer == 0)
							{
								if (wait == 0)
								{
									atacipationactiontime = atacipationactioncooldown[randomattack];
									atacando = true;
								}

								wait = 1;
							}

						if (randomattack == 2 || randomattack == 3)
							if (dist > 15 && dist < 20 && inattacktimer == 0)
							{
								if (wait == 0)
								{
									atacipationactiontime = atacipationactioncooldown[randomattack];
									atacando = true;
								}

								wait = 1;
							}

						if (atacando && atacipationactiontime < 0)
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
						atacipationactiontime -= Time.deltaTime;
				}
				//IA
				// IA	//IA	//IA	//IA	//IA	//IA	//IA	//IA 	//IA	//IA	//IA	//IA	//IA	//IA	//IA	//IA	//IA	

				
				if (control)
				{

					// Turns toward the player at rotspeed when no attack phase is running. The
					// reach is distMax for modes 0 and 1 and a fixed 20 for modes 2 and 3.
					if (randomattack == 0 || randomattack == 1)
					{
						if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
						{
							Quaternion rotation = new Quaternion();
							if (Player != null)
								rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
						}

					}
					if (randomattack == 2 || randomattack == 3)
					{
						if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
						{
							Quaternion rotation = new Quaternion();
							if (Player != null)
								rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
						}
					}

					// Also keeps facing the player during the windup, so the attack launches
					// toward them.
					if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0)
					{
						Quaternion rotation = new Quaternion();
						if (Player != null)
							rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
					}
						
						
				}


			}

		}



	}
		/// <summary>
		/// Runs as a coroutine. hits works as a guard: the first matching hit raises it, which
		/// blocks the other damage cases in this call and in other trigger calls that overlap it.
		/// After 0.05 s, a call that raised hits resets it to 0. An ImpulsePunch waits one second
		/// first, so that guard lasts about 1.05 s.
		/// </summary>
		public IEnumerator OnTriggerEnter(Collider colliderTrigger)//HIT HURT HIT HURT HIT HURTHIT HURTHIT HURTHIT HURTHIT HURTHIT HURTHIT HURTHIT HURTHIT HURTHIT HURTHIT HURTHIT HURTHIT HURT
	{
		int hitsAtStart = hits;
		
		if (colliderTrigger.gameObject.tag == "DeadZone" && !deadZoneCounted)
		{
			deadZoneCounted = true;
			hits++;
			inimigosmortos++;
			// Stores the shared kill count in PlayerPrefs; Start and FixedUpdate read it back.
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			Destroy(gameObject,1f);


		}




		// Bounces off a Fire trigger to a random yaw within 50° either side of a look rotation
		// along -transform.position, which points toward the world origin.
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}


		// KiBlastStun costs resistance only, ignores stun, and gives half the usual knockback.
		if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{

			resistencia --;

			hits = hits + 1;
			movetoback = movetobackcooldown[0]/2;

		}


		if (invuneravel == 0)
		{


			// Holds control off for one second, then takes 4 resistance and knocks back. While
			// control is off, FixedUpdate cancels the pending attack timers.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				control = false;

				vida--;

				hits = hits + 1;
				GetComponent<EnemyAnimator>().hit1 = true;
				yield return new WaitForSeconds(1f);
				control = true;
				resistencia = resistencia - 4;
				movetoback = movetobackcooldown[0];

			}

			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{

				resistencia -- ;
				vida --;

				hits = hits + 1;
				GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];


			}

			// Unlike the other hits, this one ignores Berserker and the escape dash; it cancels
			// every attack and the dash effect.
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

				resistencia = resistencia - 4;
				vida --;

				hits = hits + 1;
				GetComponent<EnemyAnimator>().hitImpact = true;

				movetoback = movetobackcooldown[1];



			}







		}







		yield return new WaitForSeconds(0.05f);
		if (hits > hitsAtStart) hits = 0;











	}



	/// <summary>
	/// After a one-second delay, loads the combo charge; FixedUpdate then does the movement and
	/// sweeps the rays.
	/// </summary>
	public IEnumerator Combo()
	{
		yield return new WaitForSeconds(1f);
		combotimer = combocooldown;
		inattacktimer = combotimer;

	}



	/// <summary>
	/// Zeroing combotimer stops the charge in FixedUpdate. Then comes the hit sequence: one combo
	/// prefab spawned as a child at target, then four punch effects. Each waits 0.1 s, shows for
	/// 0.1 s and hides, about 0.8 s in all, so punchseffects needs four entries. After another 0.5
	/// s, the next mode is rolled and the attack flags are cleared.
	/// </summary>
	public IEnumerator Punchs()
	{
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim = 0;
		
		if (control && invuneravel == 0)
		{
			GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}


		int r = 0;

		while (r < 4)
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
			print(randanim);
			r++;
		}
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}







	/// <summary>
	/// Locks out movement and attacks for kiblastcooldown. Once that time has passed, fires the
	/// projectile, unless the enemy lost control or was stunned by then.
	/// </summary>
	public IEnumerator Kiblast()
	{





		antecipationaction = antecipationactioncooldown;

		kiblasttimer = (kiblastcooldown);
		inattacktimer = kiblastcooldown;



		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0)
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);

		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}


	/// <summary>
	/// Runs for especialcooldown seconds in total: the projectile spawns after 1 s, and the rest of
	/// the time is waited out before the next mode is rolled. Berserker covers the attack
	/// meanwhile.
	/// </summary>
	public IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;

		Berserker = Berserkercooldown;

		especialtimer = (especialcooldown);
		inattacktimer = especialcooldown;

		yield return new WaitForSeconds(1f);
		if (control && invuneravel == 0)
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(especialcooldown - 1);
		randomattack = UnityEngine.Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}

	/// <summary>
	/// After a one-second windup, loads the dash for FixedUpdate and grants Berserker for the
	/// charge.
	/// </summary>
	public IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds(1f);


		Berserker = Berserkercooldown;

		dashtimer = (dashcooldown);

		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Ends a dash: spawns dashObj and holds the powerPunch animator flag for 0.5 s, then clears
	/// the attack state and rolls the next mode.
	/// </summary>
	public IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimator>().powerPunch = true;

		if (control && invuneravel == 0)
			Instantiate(dashObj, target.transform.position, target.transform.rotation);

		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}


	/// <summary>
	/// Called from FixedUpdate on every step while vida is at or below zero.
	/// </summary>
	public void MenosVida()
	{

	}
	
	public void Main()

	{

	}

}
