/*
 * Drives one enemy fighter: each physics step it counts down a set of float timers, moves and
 * turns the body, and picks one of four attacks by randomattack (0 combo, 1 ki blast, 2 dash, 3
 * special). Coroutines set the timers that FixedUpdate then runs down, and a timer that drops
 * below zero marks the step where its phase ends and any follow-up fires. Trigger hits lower vida
 * and resistencia and push the body back through movetoback; resistencia dropping below zero
 * starts a recovery stall followed by an escape dash. Timers and hit flags are mirrored into an
 * EnemyAnimator on the same object, and a kill count is kept in PlayerPrefs under
 * "InimigosMortos".
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class GohanEnemyAnimator : MonoBehaviour {
	public bool control;
	public bool atacando;

	/// <summary>
	/// Health. At zero or below, FixedUpdate calls MenosVida and sets destroyed on every step.
	/// </summary>
	public int vida;

	public Transform Player;
	public Transform myTransform;

	public Animator anim;

	/// <summary>
	/// Countdown that pauses the combo and dash rushes and clears atacando while above zero. It is
	/// refilled from invunecooldown when resistencia breaks.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Poise, refilled from resistenciavalue. For example, with resistenciavalue 4, an ImpulsePunch
	/// (-4) leaves 0 and a later ImpulseKiblast (-1) leaves -1, which starts recovery.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Recovery countdown. While it is nonzero, control is off and dist is not refreshed.
	/// </summary>
	public float recomporresisttimer;
	public float resistenciacooldown;
	public float speed;
	public float rotspeed;

	public float dashspeed;



	public GameObject target;
	public Transform targetray;
	public float raydist;
	/// <summary>
	/// Set to the length of the current attack. Until it returns to zero it blocks walking, turning
	/// toward the player and any new windup.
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

	public float movetoback;
	/// <summary>
	/// Index 0 is the knockback time for ordinary hits (halved for KiBlastStun); index 1 is for
	/// ImpulseEspecial.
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
	/// Set to 1 once a windup has started, so the windup is not restarted every step. The attack
	/// coroutines and the check after the control block set it back to 0.
	/// </summary>
	public int wait;

	/// <summary>
	/// While nonzero, both the movement block and the attack-choice block in FixedUpdate are
	/// skipped.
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
	/// While positive, invuneravel is held at 0 each step, and hits that require Berserker == 0 are
	/// ignored.
	/// </summary>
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
	/// Five degrees about the vertical axis. The eleven rays in each scan step by this amount,
	/// covering 0 to 50 degrees from targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public Vector3 InitialRotaion;
	public Vector3 poss;

	/// <summary>
	/// Wander target. A new one is picked once the body comes within 10 units of it.
	/// </summary>
	public Vector3 pointtomove;
	public float disttopoint;

	public float rot;

	public Vector3 posplayer;
	public float newdist;
	
	public GameObject[] punchseffects;

	public GameObject speedbody;

	public int inimigosmortos;

	public int hits;
	/// <summary>
	/// Makes sure the kill is counted once, even if DeadZone is entered again during the one second
	/// before Destroy runs.
	/// </summary>
	private bool deadZoneCounted;

	public IEnumerator Start()
	{
		// Needs an object tagged Player in the scene; FindGameObjectWithTag returns null otherwise
		// and .transform would throw.
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range (0, 360);
		transform.eulerAngles = InitialRotaion;

		resistencia = resistenciavalue;

		destroyedObj.active = false;
		dasheffectobj.active = false;

		// Integer overload, so the result is 0 to 3.
		randomattack = UnityEngine.Random.Range (0, 4);

		// First waypoint lies in a 30 by 30 square centred on the player, at the player's height.
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.transform.position.x - 15, Player.transform.position.x+ 15), Player.transform.position.y, UnityEngine.Random.Range(Player.transform.position.z- 15, Player.transform.position.z + 15));


		// GetInt returns 0 when the key has never been set.
		inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");

		control = false;

		yield return new WaitForSeconds (2);
		control = true;
	}

	public void FixedUpdate()
	{

		// Requires an EnemyAnimator with a timers array of at least 11 entries; indexes 1 to 10
		// are overwritten every step.
		GetComponent<EnemyAnimator> ().timers [1] = combotimer;
		GetComponent<EnemyAnimator> ().timers [2] = dashtimer;
		GetComponent<EnemyAnimator> ().timers [3] = kiblasttimer;
		GetComponent<EnemyAnimator> ().timers [4] = especialtimer;
		GetComponent<EnemyAnimator> ().timers [5] = scapetimer;
		GetComponent<EnemyAnimator> ().timers [6] = recomporresisttimer;
		GetComponent<EnemyAnimator> ().timers [7] = dist;
		GetComponent<EnemyAnimator> ().timers [8] = movetoback;
		GetComponent<EnemyAnimator> ().timers [9] = movetoback;
		GetComponent<EnemyAnimator> ().timers [10] = jumpbacktimer;

		// Re-read each step so the DeadZone increment starts from the stored count, not from the
		// value read at Start.
		inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");

		if (control == false) {
			// With control off, the attack timers are held at zero and the attacking flag is
			// released, so no attack runs during startup or stagger.
			dashtimer = combotimer = especialtimer = scapetimer = kiblasttimer =  0;
			atacando = false;
		}

		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);

		// Pins the body to a fixed height and keeps only the yaw part of its rotation.
		transform.position = new Vector3 (transform.position.x, -1.53f, transform.position.z);
		transform.rotation = new Quaternion (0, transform.rotation.y, 0, transform.rotation.w);

		// Start of the ray fan. The scans below rotate it in place.
		Vector3 dir = targetray.forward;
		RaycastHit hit = new RaycastHit();

		if (vida <= 0) 
		{
			MenosVida();
			destroyed = true;
		}

		// Nothing here clears destroyed, so from now on the body slides backward each step with
		// control off and dist at 0.
		if (destroyed) 
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}

		if (disttopoint < 10) 
		{
			// insideUnitSphere times 50 gives a point within 50 units of the world origin, not of
			// the player; y is then flattened to the player's height.
			pointtomove = UnityEngine.Random.insideUnitSphere * 50;
			pointtomove.y = Player.transform.position.y;

		}

		if (destroyed == false) 
		{

			if (Player != null && recomporresisttimer == 0 && destroyed == false)
				dist = Vector3.Distance (myTransform.position, Player.transform.position);

			// Breaking poise starts recovery, refills resistencia and grants invulnerability all
			// on the same step.
			if (resistencia < 0) 
			{
				Debug.Log ("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}


			if (recomporresisttimer > 0) 
			{
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// Recovery overshot zero on the last step. This runs once: it picks a random heading
			// and starts an escape dash toward poss. poss is the point 50 units ahead along
			// the new heading.
			if (recomporresisttimer < 0) 
			{
				int rand = UnityEngine.Random.Range (0, 360);
				Vector3 emd = transform.eulerAngles;
				emd.y = rand;
				transform.eulerAngles = emd;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
				control = true;
			}

			// Clamping to exactly 0 matters, because many checks below test invuneravel == 0.
			if (invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel <= 0) 
			{
				invuneravel = 0;
			}

			if (control) 
			{		
				if (antecipationaction > 0) 
				{
					antecipationaction -= Time.deltaTime;
				}
				if (antecipationaction <= 0) 
				{
					antecipationaction = 0;
				}
				if (inattacktimer > 0) 
				{
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer <= 0) 
				{
					inattacktimer = 0;
				}


				// Combo rush: move forward and cast eleven 1-unit rays. The first ray that hits
				// starts Punchs, which zeroes combotimer, and stops further casting. Otherwise,
				// within 2 units of the player, -0.1 sends the block below into Punchs on the same
				// step.
				if (invuneravel == 0 && combotimer > 0) 
				{
					combotimer -= Time.deltaTime;

					int _done = 0;

					if(Player!= null)
						posplayer = Player.transform.position;

					newdist = Vector3.Distance(transform.position, posplayer);

					if(_done == 0)
					transform.Translate (Vector3.forward * Time.deltaTime * speed);

					for (int i = 0; i < 11; i++)
					{

						Debug.DrawRay (targetray.transform.position, dir * 1, Color.yellow);

						if(_done == 0)
						{
							if (Physics.Raycast (targetray.position, dir, out hit, 1, layermask)) 
							{
								StartCoroutine (Punchs ());
								_done = 1;
							}
							dir = stepAngle * dir;
						}


					}
					if (newdist < 2 && _done == 0) 
					{
						combotimer = -0.1f;
						_done = 1;
					}


				}

				// Only the near-player case lands here, because Punchs itself sets combotimer to
				// 0.
				if (combotimer < 0)

				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}


				if (kiblasttimer > 0) 
				{

					kiblasttimer -= Time.deltaTime;

				}

				// The ki blast ends when its timer passes zero, which releases atacando.
				if (kiblasttimer < 0) 
				{
					atacando = false;
					kiblasttimer = 0;
				}

				// Dash rush: same ray-fan logic as the combo, but the rays are raydist long, the
				// speed is dashspeed, and a hit starts AttackPunch.
				if (invuneravel == 0 && dashtimer > 0) 
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);

					int _done = 0;

					if(Player!= null)
						posplayer = Player.transform.position;

					newdist = Vector3.Distance(transform.position, posplayer);

					for (int i = 0; i < 11; i++)
					{
						
						Debug.DrawRay (targetray.transform.position, dir * raydist, Color.green);


					
						if (_done == 0 && Physics.Raycast (targetray.position, dir, out hit, raydist, layermask)) 
						{
							StartCoroutine (AttackPunch ());
							_done = 1;
						}
						dir = stepAngle * dir;

					}

					if (newdist < 2 && _done == 0)
					{
						dashtimer = -0.1f;
						_done = 1;
					}
				}
				if (dashtimer < 0) 
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine (AttackPunch ());
					dashtimer = 0;
				}
					

				if (especialtimer > 0) 
				{
				
					especialtimer -= Time.deltaTime;

				}
				if (especialtimer < 0) 
				{
					atacando = false;
					especialtimer = 0;
				}

				// Set by a Fire trigger. While positive, turning toward the player is paused.
				if (rodaraocolidirTime > 0) 
				{
					rodaraocolidirTime -= Time.deltaTime;
				}
				if (rodaraocolidirTime <= 0) 
				{
					rodaraocolidirTime = 0;
				}

				if (Berserker > 0) 
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0) 
				{
					Berserker = 0;
				}

				// Escape dash: drive forward at dashspeed while slerping toward poss at a rate of
				// Time.deltaTime, so the turn is gradual.
				if (scapetimer > 0) 
				{
					dasheffectobj.active = true;
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
					
					Quaternion targetrot = Quaternion.LookRotation (poss - myTransform.position, transform.up  * Time.deltaTime);
					
					transform.rotation = Quaternion.Slerp (myTransform.rotation, targetrot, Time.deltaTime);

					scapetimer -= Time.deltaTime;
				}
				if (scapetimer < 0) 
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}

				// Leaving the 50 by 50 square around the origin (|x| or |z| above 25) cancels any
				// backward jump.
				if (transform.position.x > 25) 
				{
					jumpbacktimer = 0;
				}
				if (transform.position.z > 25) 
				{
					jumpbacktimer = 0;
				}
				if (transform.position.x < -25) 
				{
					jumpbacktimer = 0;
				}
				if (transform.position.z< -25) 
				{
					jumpbacktimer = 0;
				}



				if (jumpbacktimer > 0) 
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0) 
				{
					jumpbacktimer = 0;
				}

				// Slide moves forward at five times its remaining value per second and decays to
				// zero, then releases atacando.
				if (slide > 0) 
				{
					if (combotimer == 0 || dashtimer == 0) {
						transform.Translate (Vector3.forward * Time.deltaTime * slide * 5);
						slide -= Time.deltaTime;
					}

				}
				if (slide < 0) 
				{
					slide = 0;
					atacando = false;
				}


				
			}



		
			// With no attack running and no windup pending, wait is cleared so a new windup can
			// begin.
			if (atacando == false && atacipationactiontime <= 0 && wait > 0) 
			{
					atacipationactiontime = 0;
					wait = 0;

			}



			// Knockback sits outside the control block, so it also runs during stagger.
			// Overshooting zero clears the EnemyAnimator hit flags.
			if (movetoback > 0)
			{
				movetoback -= Time.deltaTime;
				transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
				
			}
			if (movetoback < 0) 
			{
				movetoback = 0;
				GetComponent<EnemyAnimator> ().hit = false;
				GetComponent<EnemyAnimator> ().hit1 = false;
				GetComponent<EnemyAnimator> ().hitImpact= false;
			}

			// Movement. Styles 0 and 1 walk toward the waypoint until within distMin. Styles 2 and
			// 3, once closer than distMin, pick one of escape, jump back or Combo (integer Range,
			// 0 to 2); farther out they walk.
			if (control && antecipationaction == 0) 
			{

				if (randomattack == 0 || randomattack == 1) 
				{

					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist >  distMin && scapetimer == 0 && slide == 0)
					{
						transform.Translate (Vector3.forward * speed * Time.deltaTime);
						Quaternion targetrot = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, targetrot, rot * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3) 
				{
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) 
					{
						int r = UnityEngine.Random.Range(0,3);
						Debug.Log(r);
						if(r == 0)
						scapetimer = scapecooldown;
						if(r == 1)
						jumpbacktimer = jumpbackcooldown;
						
						if(r == 2)
						{
						StartCoroutine (Combo ());
						atacando = true;
						}
						
						
						
					}
					
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) 
					{
						transform.Translate (Vector3.forward * speed * Time.deltaTime);
						Quaternion targetrot = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, targetrot, rot * Time.deltaTime);
					}

				}


			}

			// Windup. Styles 0 and 1 start it inside distMin, and styles 2 and 3 start it between
			// 15 and 20 units. The countdown at the end of this block runs after the launch check,
			// so the attack starts on the step after the time goes negative. For example, 0.5 s at
			// a 0.02 s step launches after about 26 steps.
			if (control && antecipationaction == 0)
			{

				
				if (invuneravel == 0 && scapetimer == 0)
				{

					if (randomattack == 0 || randomattack == 1){
						if (dist < distMin && inattacktimer == 0) {

							if (wait == 0) {
									atacipationactiontime = atacipationactioncooldown [randomattack];
									atacando = true;
							}
									wait = 1;

						}
					}
					if (randomattack == 2 || randomattack == 3){
						if (dist > 15 && dist < 20  && inattacktimer == 0) {
							
							if (wait == 0) {
								atacipationactiontime = atacipationactioncooldown [randomattack];
								atacando = true;
							}
							wait = 1;
							
						}
					}

					
					if (atacando == true && atacipationactiontime < 0) 
					{
						// Each attack starts only if its own timer is idle; the windup is cleared
						// either way.
						if (randomattack == 0 && combotimer == 0)
							StartCoroutine (Combo ());
						if (randomattack == 1 && kiblasttimer == 0)
							StartCoroutine (Kiblast ());
						if (randomattack == 2 && dashtimer == 0)
							StartCoroutine (Dash ());
						if (randomattack == 3 && especialtimer == 0)
							StartCoroutine (Especial ());

						atacipationactiontime = 0;
					}
				}



				if (atacipationactiontime > 0 ) 
				{
					atacipationactiontime -= Time.deltaTime;
				}


			}


			// Facing: when idle, turn toward the player at rotspeed while within distMax (styles 0
			// and 1) or 20 units (styles 2 and 3).
			if (control) 
			{
				if (randomattack == 0 || randomattack == 1) 
				{
					if ( invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax) {
							
						if (Player != null) {
							Quaternion targetrot = Quaternion.LookRotation (Player.transform.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, targetrot, rotspeed * Time.deltaTime);
						}
					
					}
				}
				if (randomattack == 2 || randomattack == 3) 
				{
					if ( invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20) {
						
						if (Player != null) {
							Quaternion targetrot = Quaternion.LookRotation (Player.transform.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, targetrot, rotspeed * Time.deltaTime);
						}
						
					}
				}
					
				if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0) {
					
					if (Player != null) {
						Quaternion targetrot = Quaternion.LookRotation (Player.transform.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, targetrot, rotspeed * Time.deltaTime);
					}
					
				}
			
				
				
			}
		
			
		}
			
	}

	/// <summary>
	/// hits allows one hit per trigger. The trigger that took the hit resets it 0.05 s after the
	/// hit, or about 1.05 s after an ImpulsePunch because of its extra wait.
	/// </summary>
	public IEnumerator  OnTriggerEnter(Collider colliderTrigger) {
		// Snapshot so that only a call which itself raised hits resets the counter later.
		int hitsAtEntry = hits;

			if (colliderTrigger.gameObject.tag == "DeadZone") 
			{
				if(!deadZoneCounted)
				{
					deadZoneCounted = true;
					hits++;
					inimigosmortos++;
					
					// Stores the new total before the object is destroyed one second later.
					PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
					Destroy (gameObject, 1);
				}
			}

			if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire") 
			{
				rodaraocolidirTime = rodaraocolidirCooldown;

				// The new yaw is random within 50 degrees either side of hitrot's yaw.
				Quaternion hitrot = Quaternion.LookRotation (-transform.position, colliderTrigger.transform.position);
				transform.rotation = Quaternion.Euler(transform.rotation.x,
				                                      UnityEngine.Random.Range (hitrot.eulerAngles.y - 50,hitrot.eulerAngles.y + 50), transform.rotation.z);
			}
			// Unlike the hits below, this stun ignores invuneravel. It costs poise only and gives
			// half the usual knockback.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
			{
				resistencia -= 1;
				hits++;
				movetoback = movetobackcooldown [0]/2;
			}

			if (invuneravel == 0)
			{

			// Stagger: control is off for one second. The poise loss and knockback apply only
			// after that wait.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name  == "ImpulsePunch")
			{
				control = false;

				vida -= 1;
				hits++;
				GetComponent<EnemyAnimator> ().hit1 = true;
				yield return new WaitForSeconds (1);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown [0];
			}
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				resistencia -= 1;
				vida -= 1;
				hits++;
				GetComponent<EnemyAnimator> ().hit = true;
				movetoback = movetobackcooldown [0];
			}

			// Ignores Berserker and scapetimer, cancels every running attack timer, and uses the
			// longer knockback.
			if (hits == 0 && colliderTrigger.gameObject.name  == "ImpulseEspecial")
			{

				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				dasheffectobj.active = false;
				Berserker = 0;
				atacando = false;
				
				resistencia -= 4;
				vida -= 1;
				hits++;
				GetComponent<EnemyAnimator> ().hitImpact= true;
				movetoback = movetobackcooldown [1];
			}

			}

		
		yield return new WaitForSeconds (0.05f);
		if (hits > hitsAtEntry)
			hits = 0; 
		
	}

	/// <summary>
	/// After one second, combotimer starts the rush in FixedUpdate, and inattacktimer locks other
	/// actions for the same length.
	/// </summary>
	public virtual IEnumerator Combo()
	{	
	
		yield return new WaitForSeconds (1);
		combotimer = combocooldown;
		inattacktimer = combotimer;
		
		
	}

	/// <summary>
	/// Needs at least four punchseffects. Each effect waits 0.1 s, shows, then hides after another
	/// 0.1 s, so the four flashes take 0.8 s. A further 0.5 s passes before atacando is released.
	/// </summary>
	public virtual IEnumerator Punchs()
	{	
		combotimer = 0;
		GetComponent<EnemyAnimator> ().combo = true;
		int randanim = 0;
		
		if(control == true && invuneravel == 0)
		{
			GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		
			int r = 0;

			do {
			speedbody.active = false;
				
				if (r == 0) 
				{
					yield return new WaitForSeconds (0.1f);
					punchseffects[r].active = true;
				}
				if (r == 1) {
					yield return new WaitForSeconds (0.1f);
					punchseffects[r].active = true;
				}
				if (r == 2) {
					yield return new WaitForSeconds (0.1f);
					punchseffects[r].active = true;
				}
				if (r == 3) {
					yield return new WaitForSeconds (0.1f);
					punchseffects[r].active = true;
				}
						
				yield return new WaitForSeconds (0.1f);

				punchseffects[r].active = false;

				Debug.Log(randanim);
			
			r++;
		}
		while(r < 4);
		speedbody.active = true;
		
		// The next attack is rolled before the final wait.
		randomattack = UnityEngine.Random.Range (0, 4);

		yield return new WaitForSeconds (0.5f);
		atacando = false;
		GetComponent<EnemyAnimator> ().combo = false;
		wait = 0;

	}

	/// <summary>
	/// The projectile spawns after kiblastcooldown, only if control is on and the enemy is not
	/// invulnerable. kiblasttimer runs out in FixedUpdate around then and releases atacando.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{	

		
		antecipationaction = antecipationactioncooldown;
		
		kiblasttimer = kiblastcooldown;
		
		inattacktimer = kiblastcooldown;

		yield return new WaitForSeconds (kiblastcooldown);
		if(control == true && invuneravel == 0)
		Instantiate (kiblastObj, target.transform.position, target.transform.rotation);

		
		randomattack = UnityEngine.Random.Range (0, 4);
		
		wait = 0;
		
	}
	
	/// <summary>
	/// Berserker covers the special. The projectile spawns at 1 s, and the two waits add up to
	/// especialcooldown before the animator flag and wait are cleared.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		

	
		antecipationaction = antecipationactioncooldown;
		
		GetComponent<EnemyAnimator> ().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		
		inattacktimer = especialcooldown;

		yield return new WaitForSeconds (1);
		if (control == true && invuneravel == 0)
			Instantiate (especialObj, target.transform.position, target.transform.rotation);
		
		yield return new WaitForSeconds (especialcooldown - 1);
		
		
		randomattack = UnityEngine.Random.Range (0, 4);
		GetComponent<EnemyAnimator> ().especial = false;
		wait = 0;
		
	}
	
	/// <summary>
	/// After the one-second windup, dashtimer starts the rush in FixedUpdate, with Berserker
	/// ignoring most hits meanwhile.
	/// </summary>
	public virtual IEnumerator Dash()
	{	
		antecipationaction = antecipationactioncooldown;

		yield return new WaitForSeconds (1);
		
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Ends a dash: spawns dashObj, holds the powerPunch flag for 0.5 s, then clears the windup
	/// state and rolls the next attack.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{	
		antecipationaction = antecipationactioncooldown;

		
		
		dashtimer = 0;
		GetComponent<EnemyAnimator> ().powerPunch = true;
		if (control == true && invuneravel == 0)
			Instantiate (dashObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds (0.5f );
		GetComponent<EnemyAnimator> ().powerPunch = false;
		
		
		
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range (0, 4);
		
	}
	
	/// <summary>
	/// Called on every step while vida is at or below zero. The body is empty here, and being
	/// virtual it can be overridden.
	/// </summary>
	public virtual void MenosVida()
	{
		
	}
	public virtual void Main()
	{
		
	}
}
