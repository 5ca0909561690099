/*
 * Runs one enemy fighter through fixed time steps. It counts down a set of per-action timers,
 * moves and turns the body, picks one of four attacks at random, and reacts to trigger hits.
 * FixedUpdate is the hub: it copies its timers into a sibling EnemyAnimator, applies falling,
 * defeat and knockback movement, and, while control is true, chooses between wandering toward
 * pointtomove, facing the player and winding up an attack. Combo and the coroutines set timers and
 * animator flags that FixedUpdate then reads, and most of them reroll randomattack when they
 * finish. OnTriggerEnter lowers vida and resistencia and starts knockback. The defeat count is
 * kept in PlayerPrefs under "InimigosMortos".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TenShinHanEnemyAnimatorNew : MonoBehaviour {
	/// <summary>
	/// Gates the AI's own movement and attacks. It is false for two seconds after spawn, during a
	/// stun, while falling and once destroyed.
	/// </summary>
	public bool control;
	
	/// <summary>
	/// True while an attack is wound up or running. It blocks wandering, and FixedUpdate, Punchs,
	/// AttackPunch and the kiblast and especial timers clear it.
	/// </summary>
	public bool atacando;
	public int vida;
	
	
	// internal
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	
	/// <summary>
	/// Seconds of invulnerability left. While above zero, ImpulsePunch, ImpulseKiblast and
	/// ImpulseEspecial are ignored and the combo and dash timers stop ticking.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	
	/// <summary>
	/// Stagger meter. When it drops below zero the enemy is stunned for resistenciacooldown and
	/// made invulnerable, and the meter refills to resistenciavalue. With a value of 5, two
	/// ImpulsePunch hits at 4 each give 1 and then -3, which triggers the stun.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Stun countdown. While above zero, control stays false and dist keeps its last value.
	/// </summary>
	public float recomporresisttimer;
	public float resistenciacooldown;
	
	// move mecanics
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
	
	/// <summary>
	/// Seconds of knockback left. The enemy is pushed backward at movetobackforce for that long,
	/// even without control.
	/// </summary>
	public float movetoback;
	/// <summary>
	/// Index 0 is used for punch and kiblast hits and index 1 for the especial hit, so it needs at
	/// least two entries.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	/// <summary>
	/// Set after touching a "Fire" trigger. Until it runs out, the enemy does not turn to face the
	/// player and further Fire hits are ignored.
	/// </summary>
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	
	/// <summary>
	/// Wind-up countdown before an attack. The attack starts on the first step that finds it below
	/// zero.
	/// </summary>
	public float atacipationactiontime;
	/// <summary>
	/// Indexed by randomattack (0 to 3), so it needs four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Latch that arms the wind-up only once per approach. It is reset when the player leaves range
	/// or an attack ends.
	/// </summary>
	public int wait;
	public float waitreturn;
	/// <summary>
	/// Pause after an attack is chosen. While above zero, no new attack is chosen and no wander
	/// step runs.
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
	/// While above zero, invuneravel is forced to 0 and the KiBlastStun, ImpulsePunch and
	/// ImpulseKiblast hits are ignored.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	
	public bool destroyed;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	/// <summary>
	/// 0 is combo, 1 kiblast, 2 dash and 3 especial. Kinds 0 and 1 engage within distMin; kinds 2
	/// and 3 engage between 15 and 20 units.
	/// </summary>
	public int randomattack;
    public LayerMask layermask;

    /// <summary>
    /// Each of the 11 rays in a sweep is turned 5 degrees further, covering 0 to 50 degrees to one
    /// side of targetray.forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    public Vector3 InitialRotaion;

    public Vector3 poss;
	/// <summary>
	/// Wander destination. A new one is picked once the enemy is within 10 units of it.
	/// </summary>
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
    public Vector3 posplayer;
    public float newdist;

    public GameObject[] punchseffects;
	public GameObject speedbody;
	public int inimigosmortos;

	/// <summary>
	/// Non-zero for 0.05 seconds after a trigger entry, so a second damaging trigger in that window
	/// is ignored.
	/// </summary>
	public int hits;

    public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	/// <summary>
	/// Latch so the rock impact is spawned once per knockback. It is cleared when the knockback
	/// ends.
	/// </summary>
	public int callrockcrush;

    /// <summary>
    /// Set when the enemy enters a "DeadZone" trigger. It switches FixedUpdate to the fall motion.
    /// </summary>
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// 0 means undecided, 1 falls forward and 2 falls backward. It is fixed on the first falling
    /// step by whether knockback is running.
    /// </summary>
    public int caidoDirection;

    // Use this for initialization
    public virtual IEnumerator Start () 
	{

        Player = GameObject.FindGameObjectWithTag("Player").transform; //finding player in mechanimate will run directly in start.
        InitialRotaion = transform.eulerAngles;
        // A random yaw keeps enemies spawned at the same spot from facing the same way.
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);


        // The first wander target lies within 15 units of the player on each horizontal axis, at
        // the player's height.
        pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        // For the first two seconds FixedUpdate zeroes the attack timers, because control is
        // false.
        control = false;

        yield return new WaitForSeconds(2);   
        control = true;
    }
	
	
	
	public virtual void FixedUpdate()
	{
		// Slots 1 to 10 of EnemyAnimator.timers receive these values every step, and slots 8 and 9
		// both get movetoback, so that array needs at least 11 entries.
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

        // Without control, any running combo, dash, especial, escape or kiblast is cancelled at
        // once.
        if (!control)
        {
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            scapetimer = 0;
            kiblasttimer = 0;
        
        
        }


        myTransform = transform;
		
		disttopoint = Vector3.Distance (myTransform.position, pointtomove);


        // Except while falling, the height is pinned to a fixed ground level, so no Translate can
        // lift or sink the body.
        if (!caindo)
        {

            float vala = -1.53f;
            Vector3 curr = transform.position;
            curr.y = vala;
            transform.position = curr;
        }

            


        //cairDeCostas
        float NewFixRot = 0;
        // Except while falling, zeroing the z and x quaternion components keeps the body from
        // tilting. Only the fall code below then sets a pitch, which accumulates.
        Quaternion NewZRot = transform.rotation;
        if (!caindo) NewZRot.z = NewFixRot;
        transform.rotation = NewZRot;

        float NewFixRot2 = 0;
        Quaternion NewXRot = transform.rotation;
        if (!caindo) NewXRot.x = NewFixRot2;
        transform.rotation = NewXRot;

        if (caindo)
        {
            // Falling takes away control. The direction is chosen once and kept until the object
            // is destroyed.
            control = false;

            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            if (movetoback == 0)
            {
                if (caidoDirection == 0)
                    caidoDirection = 1;

                if (caidoDirection == 1)
                {
                    // Lerp closes a share of the remaining pitch gap each step. With speed 4 and a
                    // 0.02 s step, that share is 4 percent.
                    float forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = forwardTilt;
                    transform.eulerAngles = fallAngles;
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }

            if (movetoback > 0 || destroyed == true)
            {
                if (caidoDirection == 0)
                    caidoDirection = 2;
            
                if (caidoDirection == 2)
                {
                    // Resetting movetoback to 1 each step keeps the knockback block below pushing
                    // the body back as well.
                    movetoback = 1;
                    float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = backwardTilt;
                    transform.eulerAngles = fallAngles;
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }

		RaycastHit hit;
		Vector3 fwd = targetray.forward;
		
		// MenosVida is called on every step while vida stays at or below zero, not only once.
		if(vida <=0)
		{
			MenosVida();
			destroyed = true;
		}
		
		if(destroyed)
		{
			control = false;
			destroyedObj.active = true;
			// A destroyed enemy keeps sliding backward, and dist 0 keeps it inside the close-range
			// checks.
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}
		
		if(disttopoint < 10)
		{
			// The new point is inside a 50-unit sphere around the world origin, not around the
			// player, lifted to the player's height.
			pointtomove = Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}
		
		
		//VIDA
		if(!destroyed)
		{
            if (Player != null && recomporresisttimer == 0 && !destroyed) //defining the distance between enemy and player.
            dist = Vector3.Distance(myTransform.position, Player.position); //distance between enemy and player.
        

		// The check is strictly below zero, so a meter at exactly 0 does not stun.
		if(resistencia < 0)
		{
					 Debug.Log ("aaaaaa");
		recomporresisttimer = resistenciacooldown;
		resistencia = resistenciavalue;
			invuneravel = invunecooldown;

		}
		
		//recomporresistencia
		if(recomporresisttimer > 0)
		{
			// Control is cleared on every step of the stun, which overrides the control = true set
			// by an ImpulsePunch hit.
			recomporresisttimer -= Time.deltaTime;
			control = false;
		}



		
		// The recovery timer is negative only on the step it expires. The enemy then takes a
		// random heading and escapes toward a point 50 units ahead of it along that
		// heading.
		if(recomporresisttimer < 0)
		{
            int rand = Random.Range(0, 360);
            Vector3 mirot = transform.eulerAngles;

            mirot.y = rand;
            transform.eulerAngles = mirot;
            scapetimer = scapecooldown;
			recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
		control = true;
		
		}
		
		
		//tmptamento
		if(invuneravel>0)
		{
			// Invulnerability also drops any attack intent on every step it lasts.
			atacando = false;
			invuneravel -= Time.deltaTime;
		}
		if(invuneravel<0)
		{
			invuneravel = 0;
		}
		
		if(control)
		{
		//ANTECIPATIONACTIONTIMER
		if(antecipationaction > 0)
		{
			antecipationaction -= Time.deltaTime;
		}
		
		// Timers are clamped to zero because many checks below compare them with == 0.
		if(antecipationaction < 0)
		{
			antecipationaction = 0;
		}
		
		//INATTACKTIMER
		if(inattacktimer > 0)
		{
			inattacktimer -= Time.deltaTime;
		}
		
		if(inattacktimer < 0)
		{
			inattacktimer = 0;
		}
		
		//COMBO
		if(invuneravel == 0)
		{
		// The combo walks forward and checks for a hit with a fan of short rays.
		if(combotimer > 0)
		{
			
			combotimer -= Time.deltaTime;
			
			
			int spaw = 0;
			if(Player!= null)
                posplayer = Player.position;
			            newdist = Vector3.Distance(transform.position, posplayer);
			// With no braces this if guards only the Translate, and spaw is always 0 here.
			if(spaw == 0)
			
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
			
			for(int i = 0; i < 11; ++i)
			{
				Debug.DrawRay(targetray.position, fwd * 1, Color.yellow);
				
				if(spaw == 0)
				{
					// The first ray to hit something on layermask starts the punches, and the
					// sweep stops turning after that.
					if (Physics.Raycast (targetray.position, fwd, out hit, 1, layermask))
					{
						//ATAQUE PUNCH COROUTINE CHAMA	
						StartCoroutine(Punchs());
						spaw = 1;
					}
					fwd = stepAngle * fwd;
				}
			}
			
			
			
			// If no ray hit but the player is within 2 units, the combo is forced to end and the
			// punches start below.
			if(spaw == 0 && newdist < 2)
			{
				combotimer = -0.1f;
				spaw = 1;

			}
		}
		}
			
		
		// Reached either from the close-range case or when the countdown passes zero, so a combo
		// that finds nothing still ends in a punch string.
		if(combotimer < 0)
		{
			wait = 0;
			StartCoroutine(Punchs());
			combotimer = 0;
		}
		
		//KIBLAST
		if(kiblasttimer > 0)
		{
			kiblasttimer -= Time.deltaTime;
		}
		
		if(kiblasttimer < 0)
		{
			atacando = false;
			kiblasttimer = 0;
		}


        //DASH
        if (invuneravel == 0)
        {
            if (dashtimer > 0)
            {
                dasheffectobj.active = true;
                dashtimer -= Time.deltaTime;


                // The dash moves at dashspeed and sweeps rays of length raydist. Here fwd turns on
                // every pass, even after a hit.
                transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                int spaw = 0;
                if (Player != null)
                    posplayer = Player.position;
                newdist = Vector3.Distance(transform.position, posplayer);
                for (int i = 0; i < 11; ++i)
                {
                    Debug.DrawRay(targetray.position, fwd * raydist, Color.green);

                    if (spaw == 0)
                    {

                        if (Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask))
                        {
                            StartCoroutine(AttackPunch());
                            spaw = 1;
                        }
                    }
                    fwd = stepAngle * fwd;
                }

                if (spaw == 0 && newdist < 2)
                {
                    dashtimer = -0.1f;
                    spaw = 1;
                }
            }
        }
			
			// The end of a dash, whether by timeout or close range, always fires AttackPunch.
			if(dashtimer < 0)
			{
				dasheffectobj.active = false;
				wait = 0;
				StartCoroutine(AttackPunch());
				dashtimer = 0;
			}
		
		
		//ESPECIAL
		if(especialtimer > 0)
		{
			especialtimer -= Time.deltaTime;
		}
		
		if(especialtimer < 0)
		{
			atacando = false;
			especialtimer = 0;
		}
		
		
		//ROTARAO COLIDIR
		if(rodaraocolidirTime > 0)
		{
			rodaraocolidirTime -= Time.deltaTime;
		}
		
		if(rodaraocolidirTime < 0)
		{
			rodaraocolidirTime = 0;
		}
		
		//BERSERKER
		if(Berserker > 0)
		{
			invuneravel = 0;
			Berserker -= Time.deltaTime;
		}
		
		if(Berserker < 0)
		{
			Berserker = 0;
		}
		
		//scapetimer
		if(scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
		{
			dasheffectobj.active = true;
            transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
			Quaternion fffdd = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
			transform.rotation = Quaternion.Slerp (myTransform.rotation, fffdd, Time.deltaTime);
			
			scapetimer -= Time.deltaTime;
		}
		
		if(scapetimer < 0)
		{
			dasheffectobj.active = false;
			scapetimer = 0;
		}
		
		
		//jumbackarenatimer
		if(transform.position.x > 25)
		{
			jumpbacktimer = 0;
		}
		
		if(transform.position.z > 25)
		{
			jumpbacktimer = 0;
		}
		
		if(transform.position.x < -25)
		{
			jumpbacktimer = 0;
		}
		
		if(transform.position.z < -25)
		{
			jumpbacktimer = 0;
		}
		
		if(jumpbacktimer > 0)
		{
			jumpbacktimer -= Time.deltaTime;
			transform.Translate(-Vector3.forward * Time.deltaTime * speed);
		}
		
		if(jumpbacktimer < 0)
		{
			jumpbacktimer = 0;
		}
		
		
		//slide
		if(slide > 0)
		{
			if(combotimer == 0 || dashtimer == 0)
			{
			// Slide speed is five times the remaining slide time, so a slide of 1 starts at 5
			// units per second and slows to zero.
			transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
			
			slide -= Time.deltaTime;
			}
		}
		
		if(slide < 0)
		{
			slide = 0;
			atacando = false;
		}
		
		}
		
		if(!atacando)
		{
			//para o respectivo timer da antecipationaction de ataque
			
			if(atacipationactiontime <= 0 && wait > 0)
			{
				atacipationactiontime = 0;
				wait = 0;
			}
			
			if(atacipationactiontime <= 0)
			{
				atacipationactiontime = 0;
			}
		}
		

		//move to back
		if(movetoback > 0)
		{
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		
		if(movetoback < 0)
		{
			movetoback = 0;
			// The end of knockback clears the hit flags that OnTriggerEnter set on EnemyAnimator.
			GetComponent<EnemyAnimator>().hit = false;
			GetComponent<EnemyAnimator>().hit1 = false;
			GetComponent<EnemyAnimator>().hitImpact = false;
			callrockcrush = 0;
		}

			if (callrockcrush == 0)
			{
				// The rock impact appears in the last 0.1 seconds of a knockback taken while
				// invulnerable, which in practice means the stagger that started the stun.
				if (invuneravel > 0 && movetoback > 0 && movetoback < 0.1f)
				{
					callrockcrush += 1;
					GameObject rockdrop = (GameObject)Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
					rockdrop.transform.parent = gameObject.transform;
				}
			}
		
		
		if(control)
		{
		if(antecipationaction == 0)
		{
		// Kinds 0 and 1 only wander toward pointtomove while the player is farther than distMin.
		if(randomattack == 0 || randomattack == 1)
		{
		if(!atacando && invuneravel == 0 && inattacktimer == 0 && dist >  distMin && scapetimer == 0 && slide == 0)
		{
            transform.Translate(Vector3.forward * speed * Time.deltaTime);
            Quaternion yyygyg = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
			transform.rotation = Quaternion.Slerp (myTransform.rotation, yyygyg, rot * Time.deltaTime);
		}
		}
		
		
		// Kinds 2 and 3 pick, at close range, between an escape, a backward jump and a combo, and
		// wander when farther away.
		if(randomattack == 2 || randomattack == 3)
		{
			int gotoonetime = 0;
			if(!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0
			   && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && gotoonetime == 0)
			{
				// The integer overload returns 0, 1 or 2, so each reaction has a one-in-three
				// chance.
				int randattack = Random.Range(0,3);
				Debug.Log(randattack);
				if(randattack == 0)
				{
					scapetimer = scapecooldown;
					antecipationaction = 2;
				}
				
				if(randattack == 1)
				{
					jumpbacktimer = jumpbackcooldown;
					antecipationaction = 2;
				}
				
				if(randattack == 2)
				{
					antecipationaction = 2;
					atacando = true;
					Combo();
				}
				gotoonetime ++;
				Debug.Log(gotoonetime);
			}
			
			if(!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist >  distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
			{
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
				Quaternion yyygygasd = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
				transform.rotation = Quaternion.Slerp (myTransform.rotation, yyygygasd, rot * Time.deltaTime);
			}
		}
		}
		}
		
		//antecipationaction
		if(control)
		{
		if(antecipationaction ==  0)
		{
		if(invuneravel == 0 && scapetimer == 0)
		{
			// Each dangling else binds to the distance check. It clears the latch only when the
			// timer is idle and the kind matches but the player is out of range.
			if(atacipationactiontime == 0)
			if(randomattack == 0 || randomattack == 1)
			if(dist < distMin)
			{
				Debug.Log ("area1");
				if(inattacktimer == 0)
				{
					if(wait == 0)
					{
						// Starts the wind-up for the current kind. Setting wait to 1 keeps it from
						// restarting on the next step.
						atacipationactiontime = atacipationactioncooldown[randomattack];
						atacando = true;
						Debug.Log ("area2");
					}
                    wait = 1;
                    Debug.Log("area3");
				}
			}
			
			else 
			{
				wait = 0;
				atacando = false;
			}
			
			if(atacipationactiontime == 0)
			if(randomattack == 2 || randomattack == 3)
			if(dist > 15 && dist < 20)
			{
				Debug.Log ("area1");
				if(inattacktimer == 0)
				{
					if(wait == 0)
					{
						atacipationactiontime = atacipationactioncooldown[randomattack];
						atacando = true;
						Debug.Log ("area2");
					}
                    wait = 1;
                    Debug.Log("area3");
				}
			}
			
			else 
			{
				wait = 0;
				atacando = false;
			}
			
			//start the attack
			if(atacando)
			{
			// The timer is decremented after this check, so the attack starts on the step after
			// the wind-up passes zero.
			if(atacipationactiontime < 0 && inattacktimer == 0)
			{
				// Each attack starts only when every other attack timer is idle, and the wind-up
				// is consumed even when none starts.
				if(randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
				Combo();
				
				if(randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
				StartCoroutine(Kiblast());
				
				if(randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
				StartCoroutine(Dash());
				
				if(randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
				StartCoroutine(Especial());
				
				atacipationactiontime = 0;
			}
			}
		}
		
		
		if(atacipationactiontime > 0)
		{
			atacipationactiontime -= Time.deltaTime;
			
		}
		}
		}
		
		
		
		
		if(control)
		{
		// Kinds 0 and 1 turn to face the player within distMax, and kinds 2 and 3 within 20 units.
		if(randomattack == 0 || randomattack == 1)
		if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
		{
			Quaternion fffd = default(Quaternion);
            if (Player != null)
                fffd = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
			transform.rotation = Quaternion.Slerp (myTransform.rotation, fffd, rotspeed * Time.deltaTime);
		}
		
		if(randomattack == 2 || randomattack == 3)
		if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
		{
			Quaternion fffd = default(Quaternion);
            if (Player != null)
                fffd = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
			transform.rotation = Quaternion.Slerp (myTransform.rotation, fffd, rotspeed * Time.deltaTime);
		}
		
		//atack to player
		if(!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && atacipationactiontime > 0)
		{
			Quaternion fffd = default(Quaternion);
            if (Player != null)
                fffd = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
			transform.rotation = Quaternion.Slerp (myTransform.rotation, fffd, rotspeed * Time.deltaTime);
		}
		}
		}
	}

    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // caindo makes the defeat count once even if the dead zone is entered again before the
        // object is destroyed one second later.
        if (colliderTrigger.gameObject.tag == "DeadZone" && !caindo)
        {
            // Raising hits here also makes the damage checks below skip this entry.
            hits++;
            inimigosmortos++;
            PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
            caindo = true;
            // The one-second delay lets the fall motion in FixedUpdate play before removal.
            Destroy(this.gameObject, 1);
        }

        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			// The yaw is randomized within 50 degrees of the computed heading, and further Fire
			// hits are ignored until rodaraocolidirTime runs out.
			rodaraocolidirTime = rodaraocolidirCooldown;
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }
		
		// This stun hit is not blocked by invulnerability and applies half the first knockback
		// time.
		if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			resistencia -= 1;
			hits++;
			movetoback = movetobackcooldown[0]/2;
		}
		
		if(invuneravel == 0)
		{
		if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
		{
			control = false;
			vida -= 1;
			hits++;
			GetComponent<EnemyAnimator>().hit1 = true;
			control = true;
            // A punch costs four stagger points, against one for a kiblast.
            resistencia -= 4;
            movetoback = movetobackcooldown[0];

            GameObject slidesmoke = (GameObject)Instantiate(groundSmokeSlide, transform.position, transform.rotation);
            slidesmoke.transform.parent = gameObject.transform;
        }
		

		
		if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
		{
			resistencia -= 1;
			vida -= 1;
			hits++;
			GetComponent<EnemyAnimator>().hit = true;
			movetoback = movetobackcooldown[0];
		}
		
		// The especial hit ignores Berserker and escape, cancels every action in progress and uses
		// the longer knockback.
		if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
		{
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			kiblasttimer = 0;
			jumpbacktimer = 0;
			scapetimer = 0;
			dasheffectobj.active = false;
			Berserker = 0;
			atacando = false;
			resistencia -= 4;
			vida -= 1;
			hits++;
			GetComponent<EnemyAnimator>().hitImpact = true;
			movetoback = movetobackcooldown[1];
		}
		}

		// hits is cleared 0.05 seconds after each entry, which allows the next hit.
		yield return new WaitForSeconds(0.05f);
		hits = 0;
	}
	
	
	public virtual void Combo()
	{
		// The combo timer also fills inattacktimer, which blocks new wind-ups and turning while
		// the combo runs.
		antecipationaction = 2;
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;
		// The combo flag stays on until the punch string ends.
		GetComponent<EnemyAnimator>().combo = true;
		
		int randanim = 0;
		
		if(control && invuneravel == 0)
		{
			GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = gameObject.transform;
		}
		
		
		// Four punch effects each appear after 0.1 s and hide 0.1 s later. With the 0.5 s tail
		// this takes 1.3 s, and punchseffects needs four entries.
		for(int i = 0; i < 4; ++i)
		{
			speedbody.active = false;
			if(i == 0)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}
			
			if(i == 1)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}
			
			if(i == 2)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}
			
			if(i == 3)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}
			
			yield return new WaitForSeconds(0.1f);
			punchseffects[i].active = false;
			Debug.Log(randanim);
		}

		speedbody.active = true;
		// A new attack kind is rolled before the end flags are cleared.
		randomattack = Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}
	
	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		// The blast spawns when the wait ends, on the same step kiblasttimer expires and
		// FixedUpdate clears atacando.
		yield return new WaitForSeconds(kiblastcooldown);
		if(control && invuneravel == 0)
		Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		randomattack = Random.Range(0,4);
		wait = 0;
	}

	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		// Berserker protects the enemy from most hits during the special.
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		// The effect spawns one second in, and the animator flag stays on for especialcooldown
		// seconds in total.
		yield return new WaitForSeconds(1);
		if(control && invuneravel == 0)
		Instantiate(especialObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(especialcooldown - 1);
		randomattack = Random.Range(0,4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}

	
	public virtual IEnumerator Dash()
	{
		// The extra second of pause covers the one-second wind-up before the dash timer starts.
		antecipationaction = antecipationactioncooldown + 1;
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	public virtual IEnumerator AttackPunch()
	{
		// Ending the dash here stops the dash block in FixedUpdate from firing AttackPunch again.
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if(control && invuneravel == 0)
		Instantiate(dashObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		// The wind-up state and the dash effect are reset so a fresh approach can start.
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0,4);
	}
	
	/// <summary>
	/// Empty here and called every step while vida is at or below zero.
	/// </summary>
	public virtual void MenosVida()
	{
		
	}
	
	public virtual void Main()
	{
		
	}
}
