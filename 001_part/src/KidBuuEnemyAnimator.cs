/*
 * Drives one enemy on every physics step. The Start coroutine randomizes the enemy's facing and
 * its wander point, then holds control off for two seconds. FixedUpdate ticks a set of countdown
 * timers, picks one of four attacks through randomattack, moves and turns the enemy, and mirrors
 * its timers into the EnemyAnimator on the same object. OnTriggerEnter lowers vida and resistencia
 * and starts knockback. When resistencia falls below zero, FixedUpdate runs a recovery and then an
 * escape dash. The attack coroutines only set timers and flags for FixedUpdate to act on, and the
 * ones that finish an attack reroll randomattack and clear wait so that another attack can be
 * chosen.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KidBuuEnemyAnimator : MonoBehaviour {
	/// <summary>
	/// Gates all movement and attack logic. It is false during the startup delay, during recovery,
	/// after death and during the one-second ImpulsePunch stun.
	/// </summary>
	public bool control = false;
	public bool atacando;
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
    #region Estados
    /// <summary>
    /// Seconds of invulnerability left. Most actions test for exactly 0, which is why FixedUpdate
    /// clamps it back to 0 instead of letting it go negative.
    /// </summary>
    public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Current stagger resistance. It is refilled from resistenciavalue in Start and each time it
	/// drops below zero.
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
	/// Knockback durations. Index 0 serves KiBlastStun (halved), ImpulsePunch and ImpulseKiblast,
	/// and index 1 serves ImpulseEspecial, so the array needs at least two entries.
	/// </summary>
	public float []movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Windup time for each attack, indexed by randomattack, so it needs four entries.
	/// </summary>
	public float []atacipationactioncooldown;
	/// <summary>
	/// Set to 1 once a windup has started, so the windup is not restarted on every step while the
	/// range condition holds. The attack coroutines and the idle check set it back to 0.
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
    #endregion
    /// <summary>
    /// Ranges from 0 to 3, because the int overload of Random.Range excludes 4. 0 is Combo, 1
    /// Kiblast, 2 Dash and 3 Especial. Values 0 and 1 close in on the player, while 2 and 3 keep
    /// their distance.
    /// </summary>
    public int randomattack;
	public LayerMask layermask;
	
	/// <summary>
	/// Each scan ray is turned 5 degrees from the previous one. Eleven rays therefore fan from 0 to
	/// 50 degrees to one side of targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public Vector3 InitialRotaion;
	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;
	public GameObject []punchseffects;
	public GameObject speedbody;
	
	public int inimigosmortos;
    public int hits;
    private bool deadZoneCounted;
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so the wait at the end delays control
    /// without blocking the frame.
    /// </summary>
    public virtual IEnumerator Start ()
	{
        Player = GameObject.FindGameObjectWithTag("Player").transform;

		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		
		randomattack = Random.Range(0, 4);
		
		// Float Random.Range includes both ends. With the player at (10, 0, 5), the point falls in
		// x from -5 to 25 and z from -10 to 20, at the player's height.
		pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));

		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        control = false;
        yield return new WaitForSeconds(2);
        control = true;
    }
	
	/// <summary>
	/// Order matters: clamps and death run first, then recovery and invulnerability, then timers
	/// that run only under control, then knockback, and finally the movement, attack-choice and
	/// facing blocks.
	/// </summary>
	public virtual void FixedUpdate()
	{
		// Publishes the timers through EnemyAnimator.timers at indices 1 to 10, so that array must
		// hold at least 11 entries. Indices 8 and 9 both receive movetoback.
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
		
        // With control off, pending attacks are cancelled so they do not resume when control
        // returns after a stun or a recovery.
        if(!control)
		{
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            scapetimer = 0;
            kiblasttimer = 0;
            atacando = false;
        }
		
        if (invuneravel <= 0)
        {
        }
        if (invuneravel >= 0 )
        {
        }
		
		myTransform = transform;
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		
		// Pins the enemy to height -1.53 and keeps only the y and w parts of the rotation
		// quaternion, which leaves a turn about the vertical axis.
		float y = -1.53f;
		transform.position = new Vector3(transform.position.x, y = y, transform.position.z);
		float z = 0;
		transform.rotation = new Quaternion (transform.rotation.x, transform.rotation.y, z = z, transform.rotation.w);
		float x = 0;
		transform.rotation = new Quaternion (x = x, transform.rotation.y, transform.rotation.z, transform.rotation.w);
		
        #region Punch
        // forward is the first scan direction, and the combo and dash loops below rotate it step
        // by step.
        var forward = targetray.forward;
        var hit = new RaycastHit();
        #endregion
		
		#region Death
		// MenosVida is called on every step while vida is at or below zero. Once destroyed is set,
		// the enemy drifts backward with its destroyedObj shown, and the behaviour block below is
		// skipped.
		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}

        // Within 10 units of the wander point, a new one is picked within 50 units of the world
        // origin and flattened to the player's height. For example, a sphere sample of (0.2, 0.5,
        // -0.4) gives (10, player y, -20).
        if (disttopoint >= 10)
        {
        }
        else
		{
			pointtomove = Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
        }
        #endregion

        if (!destroyed) {

            #region Ataques
            // dist is frozen during recovery, so it keeps its last value until the timer is
            // cleared.
            if (Player != null && recomporresisttimer == 0 && !destroyed)
                dist = Vector3.Distance(myTransform.position, Player.position);
		
			// Only a negative value starts recovery, so resistencia can sit at 0 without
			// triggering it. Recovery also grants invunecooldown seconds of invulnerability.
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
            // Recovery ends when the timer passes zero. The enemy then faces a random yaw and
            // escape-dashes toward poss. poss is 50 units along the new facing, measured from the
            // enemy.
            if (recomporresisttimer < 0)
            {
                int r = Random.Range (0, 360);
                Vector3 rot = transform.eulerAngles;
                rot.y = r;
                transform.eulerAngles = rot;
                scapetimer = scapecooldown;
                recomporresisttimer = 0;
                poss = transform.position + transform.forward * 50;
                control = true;
            }
            // Any attack in progress is dropped while the enemy is invulnerable.
            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel <= 0)
            {
                invuneravel = 0;
            }
            if (invuneravel > 0 && invuneravel < 1)
            {
            }
            #endregion
			
			if(control)
			{
                #region cooldown
                if (antecipationaction > 0)
                    antecipationaction -= Time.deltaTime;
                if (antecipationaction <= 0)
                    antecipationaction = 0;

                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;
                if (inattacktimer <= 0)
                    inattacktimer = 0;
                #endregion

                // Combo chase: the enemy moves forward at speed and casts up to 11 one-unit rays.
                // The first hit starts Punchs, and tv stops the remaining casts. With no hit but
                // the player within 2 units, combotimer is set to -0.1 so that the block below
                // starts Punchs on this same step.
                if (invuneravel == 0 && combotimer > 0)
				{
					#region virar para o player
					combotimer -= Time.deltaTime;
					int tv = 0;
					if(Player != null)
						posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					if(tv == 0)
						transform.Translate(Vector3.forward * Time.deltaTime*speed);
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, forward * 1, Color.yellow);
						if (tv == 0)
						{
							if (Physics.Raycast (targetray.position, forward, out hit, 1, layermask)) 
							{
								StartCoroutine(Punchs());
								tv = 1;
							}
							forward = stepAngle * forward;
						}
					}
					if(tv == 0 && newdist < 2)
					{
						combotimer = -0.1f;
						tv = 1;
					}
					#endregion
				}
                // This runs both after the close-range shortcut and when the countdown overshoots
                // past zero. Either way Punchs starts once, because the timer is reset at once.
                if (combotimer < 0)
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}
                if (kiblasttimer > 0)
                    kiblasttimer -= Time.deltaTime;
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }
                // Dash works like the combo chase, but at dashspeed, with rays raydist long, and
                // it ends in AttackPunch.
                if (invuneravel == 0 && dashtimer > 0)
				{
					#region virar para o player
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime*dashspeed);
					int tv = 0;
					if(Player != null)
						posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, forward * raydist, Color.green);
						if (tv == 0)
						{
							if (Physics.Raycast (targetray.position, forward, out hit, raydist, layermask)) 
							{
                                StartCoroutine(AttackPunch());
                                tv = 1;
							}
							forward = stepAngle * forward;
						}
					}
					if(tv == 0 && newdist < 2)
					{
						dashtimer = -0.1f;
						tv = 1;
					}
					#endregion
				}
				if (dashtimer < 0)
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}
				if (especialtimer > 0)
					especialtimer -= Time.deltaTime;
				if (especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
				}
				// Set by a Fire contact. While it is positive, the facing-the-player turns further
				// down are suppressed.
				if (rodaraocolidirTime > 0)
				{
					rodaraocolidirTime -= Time.deltaTime;
				}
				if (rodaraocolidirTime <= 0)
				{
					rodaraocolidirTime = 0;
				}
				// While Berserker runs, invulnerability is cancelled on every step. OnTriggerEnter
				// also ignores most hits while Berserker is nonzero.
				if (Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0)
				{
					Berserker = 0;
				}
				// Escape dash: the enemy moves forward at dashspeed while slowly turning toward
				// poss, at a slerp factor of Time.deltaTime.
				if (scapetimer > 0)
				{
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					var rotation = Quaternion.LookRotation (poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, Time.deltaTime);
					
					scapetimer -= Time.deltaTime;
				}
				if (scapetimer < 0)
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				// Outside plus or minus 25 on x or z, the backward hop is cut short so it cannot
				// push the enemy further out.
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
				if (transform.position.z < -25)
				{
					jumpbacktimer = 0;
				}
				if (jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer <= 0)
				{
					jumpbacktimer = 0;
				}
				// Slide speed is slide times 5 and falls as slide counts down. For example, slide
				// 1 starts at 5 units per second.
				if (slide > 0)
				{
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
			// When the enemy is idle and no windup time remains, wait is released so a new windup
			// can begin.
			if (atacando == false)
			{
				if (atacipationactiontime <= 0 && wait > 0)
				{
					atacipationactiontime = 0;
					wait = 0;
				}
			}
			// Knockback runs even without control. When it ends, it clears the three hit flags on
			// EnemyAnimator.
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
			#region comportamento
			// Attacks 0 and 1 walk toward pointtomove while farther than distMin. Attacks 2 and 3
			// react inside distMin by choosing an escape, a jump back or a Combo with equal
			// chance, and otherwise wander the same way.
			if (control && antecipationaction == 0)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					if (atacando == false && invuneravel == 0 && inattacktimer == 0)
					{
						if (dist > distMin && scapetimer == 0 && slide == 0)
						{
							transform.Translate(Vector3.forward * speed * Time.deltaTime);
							var rotation = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
							// this.rot is the float turn-rate field. The local named rot in the
							// recovery block above is a Vector3.
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, this.rot * Time.deltaTime);
						}
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					if (atacando == false && invuneravel == 0 && inattacktimer == 0)
					{
						if (dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
						{
							int r = Random.Range (0, 3);
							Debug.Log (r);
							if (r == 0)
								scapetimer = scapecooldown;
							if (r == 1)
								jumpbacktimer = jumpbackcooldown;
							if (r == 2)
							{
								StartCoroutine(Combo ());
								atacando = true;
							}
						}
					}
					if (atacando == false && invuneravel == 0 && inattacktimer == 0)
					{
						if (dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
						{
							transform.Translate(Vector3.forward * speed * Time.deltaTime);
							var rotation = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, this.rot * Time.deltaTime);
						}
					}
				}
			}
			// Windup: attacks 0 and 1 begin inside distMin, and attacks 2 and 3 begin between 15
			// and 20 units. The countdown at the bottom runs after the check, so the attack fires
			// on the step after it goes negative. For example, with randomattack 1 and a windup of
			// 0.8, Kiblast starts about 0.8 seconds later.
			if (control && antecipationaction == 0)
			{
				if (invuneravel == 0 && scapetimer == 0)
				{
					if (randomattack == 0 || randomattack == 1)
					{
						if (dist < distMin && inattacktimer == 0 )
						{
							if (wait == 0)
							{
								atacipationactiontime = atacipationactioncooldown [randomattack];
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
								atacipationactiontime = atacipationactioncooldown [randomattack];
								atacando = true;
							}
							wait = 1;
                        }
					}
					if (atacando && atacipationactiontime < 0)
					{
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
				if (dist > distMin)
				{
				}
				if (atacipationactiontime > 0)
					atacipationactiontime -= Time.deltaTime;

            }
			// The enemy turns toward the player, within distMax for attacks 0 and 1 and within 20
			// for attacks 2 and 3, only when no dash, combo, escape, attack or Fire turn is
			// active. It also turns during a windup while it is not yet attacking.
			if (control)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0) 
					{
						if (dist < distMax)
						{
							Quaternion rotation = default(Quaternion);
							if (Player != null)
								rotation = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, rotspeed * Time.deltaTime);
						}
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0) 
					{
						if (dist < 20)
						{
							Quaternion rotation = default(Quaternion);
							if (Player != null)
								rotation = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, rotspeed * Time.deltaTime);
						}
					}
				}
				if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 )
				{
					if (atacipationactiontime > 0)
					{
						Quaternion rotation = default(Quaternion);
						if (Player != null)
							rotation = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, rotspeed * Time.deltaTime);
					}
				}
			}
			#endregion
		} 
	}
	/// <summary>
	/// Runs as a coroutine so a hit can wait before returning control. hits works as a debounce:
	/// once one hit is taken, further hits are ignored until the closing wait of the call that took
	/// it sets it back to zero.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hitsAtStart = hits;
		#region especiais
		// deadZoneCounted counts the kill only once. The running total is saved to PlayerPrefs,
		// and FixedUpdate reloads it every step, so the saved value is the one that counts.
		if (colliderTrigger.gameObject.tag == "DeadZone" && !deadZoneCounted)
		{
			deadZoneCounted = true;
			// A DeadZone contact also counts as a hit, so it blocks the other hit branches in the
			// same call.
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			Destroy (gameObject, 1);
		}
		// A Fire contact turns the enemy to a random yaw within 50 degrees of hitrot's yaw. For
		// example, 90 gives 40 to 140. The cooldown keeps repeated contacts from spinning it
		// again.
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion hitrot = Quaternion.LookRotation (-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
		// KiBlastStun sits outside the invulnerability check. It costs only 1 resistencia and half
		// a knockback, and no vida.
		if (Berserker == 0 && scapetimer == 0 && hits == 0)
		{
			if (colliderTrigger.gameObject.name == "KiBlastStun")
			{
				if (resistencia > 0)
				{
				}
				if (resistencia <= 0)
				{
				}
				resistencia -= 1;
				hits ++;
				movetoback = movetobackcooldown[0]/2;
			}
		}
		if (invuneravel == 0)
		{
			if (Berserker == 0 && scapetimer == 0 && hits == 0)
			{
				// ImpulsePunch stuns for one second before taking 4 resistencia and starting
				// knockback. Because the hits reset comes after that second, other hits stay
				// blocked for about 1.05 seconds.
				if (colliderTrigger.gameObject.name == "ImpulsePunch")
				{
					control = false;
					if(resistencia > 0)
					{
					}
					if(resistencia <= 0)
					{
					}
					vida -= 1;
					hits ++;
					GetComponent<EnemyAnimator>().hit1 = true;
					yield return new WaitForSeconds(1);
					control = true;
					resistencia -= 4;
					movetoback = movetobackcooldown[0];
				}
			}
			if (Berserker == 0 && scapetimer == 0 && hits == 0)
			{
				if (colliderTrigger.gameObject.name == "ImpulseKiblast")
				{
					if(resistencia > 0)
					{
					}
					if(resistencia <= 0)
					{
					}
					resistencia -= 1;
					vida -= 1;
					hits ++;
					GetComponent<EnemyAnimator>().hit = true;
					movetoback = movetobackcooldown[0];
				}
			}
			// ImpulseEspecial ignores Berserker and scapetimer and cancels every attack timer. For
			// example, resistencia 3 drops to -1, and the next FixedUpdate starts recovery.
			if (hits == 0)
			{
				if (colliderTrigger.gameObject.name == "ImpulseEspecial")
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
					{
					}
					resistencia -= 4;
					vida -= 1;
					hits ++;
					GetComponent<EnemyAnimator>().hitImpact = true;
					movetoback = movetobackcooldown[1];
				}
			}
		}
		#endregion
		yield return new WaitForSeconds (0.05f);
		if (hits > hitsAtStart) hits = 0;
	}
	/// <summary>
	/// After a one-second delay, this arms the combo chase in FixedUpdate and blocks the behaviour
	/// block for the same time.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		yield return new WaitForSeconds(1);
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	/// <summary>
	/// Runs synchronously up to its first yield, so setting combotimer to 0 here stops the chase on
	/// the step that started it.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
        combotimer = 0;
		GetComponent <EnemyAnimator> ().combo = true;
		int randanim = 0;;
        if (control && invuneravel == 0)
		{
			// The combo object is parented to the enemy so it follows it during the flurry.
			GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		int r = 0;
		// Four punch effects, each shown after 0.1 seconds and hidden 0.1 seconds later: 0.8
		// seconds in all, then 0.5 seconds before atacando clears. punchseffects needs four
		// entries.
		while (r < 4)
		{
			speedbody.active = false;
			if (r == 0)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects [r].active = true;
			}
			if (r == 1)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects [r].active = true;
			}
			if (r == 2)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects [r].active = true;
			}
			if (r == 3)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects [r].active = true;
			}
			yield return new WaitForSeconds(0.1f);
			punchseffects [r].active = false;
			Debug.Log (randanim);
			r += 1;
		}
		speedbody.active = true;
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent <EnemyAnimator> ().combo = false;
		wait = 0;
	}
	/// <summary>
	/// The shot spawns only after kiblastcooldown, and only if the enemy still has control and is
	/// not invulnerable. kiblasttimer runs out at about the same time.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control && invuneravel == 0)
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	/// <summary>
	/// Berserker starts with the windup, so most hits are ignored while the special charges.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent <EnemyAnimator> ().especial = true;
		especialObjAnim.active = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control && invuneravel == 0)
		{
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
		}
		especialObjAnim.active = false;
		randomattack = Random.Range(0, 4);
		GetComponent <EnemyAnimator> ().especial = false;
		wait = 0;
	}
	/// <summary>
	/// After one second, this arms the dash in FixedUpdate and starts Berserker for it.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }
	/// <summary>
	/// Clearing dashtimer first stops the dash movement in FixedUpdate once the punch lands.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent <EnemyAnimator> ().powerPunch = true;
		if (control && invuneravel == 0)
		{
			Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(0.5f);
		GetComponent <EnemyAnimator> ().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
        wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}
	/// <summary>
	/// Called from FixedUpdate on every step while vida is at or below zero. It has no body here.
	/// </summary>
	public virtual void MenosVida()
	{
	}
	public virtual void Main()
	{
	}
}
