/*
 * Runs one enemy's combat behaviour each physics step as a set of countdown timers. Each timer
 * ticks toward zero, dips below zero for one step to fire its ending branch, and is then clamped
 * back to zero. Those zero checks gate wandering, facing, attack windup and the four attacks
 * chosen by randomattack, which the attack coroutines reroll when they finish. Start holds control
 * off for two seconds before any of this runs. OnTriggerEnter applies hits by collider tag or
 * name, feeding knockback, health and stagger values that FixedUpdate consumes. The kill count is
 * shared through the PlayerPrefs key "InimigosMortos", and EnemyAnimator on the same object gets
 * the timers and hit flags.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class A18EnemyAnimatorNew : MonoBehaviour
{

    //boleeano de controle
	public bool control = false;
	/// <summary>
	/// Set while an attack is wound up or running; blocks wandering and a new attack choice until a
	/// coroutine or an ending timer clears it.
	/// </summary>
	public bool atacando;
    //públicas
	public int vida;
	public Transform Player;
    public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Invulnerability countdown in seconds; while above zero, ongoing attacks stop advancing and
	/// most hits are ignored.
	/// </summary>
	public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Stagger points; hits subtract from it and going below zero starts a recovery, after which it
    /// is refilled from resistenciavalue.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    /// <summary>
    /// Recovery countdown; while above zero, control stays off and dist is not refreshed.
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
	/// Set to the running attack's duration; while nonzero it blocks new attacks, wandering and
	/// turning toward the player.
	/// </summary>
	public float inattacktimer;
	//combopunch
	public float combotimer;
	public float combocooldown;
	public GameObject comboObj;
	//dash
	public float dashtimer;
	public float dashcooldown;
	public GameObject dashObj;
	public GameObject dasheffectobj;
	//kiblast
	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;
	//especial
	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;
    //move <3
	public float movetoback;
	/// <summary>
	/// Knockback durations: index 0 for ordinary hits (halved for KiBlastStun), index 1 for
	/// ImpulseEspecial.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    
	//atacipação
	public float atacipationactiontime;
	/// <summary>
	/// Indexed by randomattack, so it needs at least four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Becomes 1 once a windup is armed so the windup timer is not restarted every step; the attack
	/// coroutines set it back to 0.
	/// </summary>
	public int wait;
    public float waitreturn;
    /// <summary>
    /// Pause after an action; while above zero no new action is chosen and no wandering happens.
    /// </summary>
    public float antecipationaction;
    public float antecipationactioncooldown;

    //scape
    public float scapetimer;
    public float scapecooldown;
    public float jumpbacktimer;
    public float jumpbackcooldown;
    public float slide;
    public float slidecooldown;
    /// <summary>
    /// While above zero it forces invuneravel to zero and makes ImpulsePunch, ImpulseKiblast and
    /// KiBlastStun hits miss.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;

    public bool destroyed;
    public GameObject destroyedObj;
    public float dist;
	public float distMax;
	public float distMin;
	/// <summary>
	/// 0 is the combo, 1 the ki blast, 2 the dash, 3 the special; 0 and 1 attack inside distMin, 2
	/// and 3 at 15 to 20 units.
	/// </summary>
	public int randomattack;
	/// <summary>
	/// Each ray of a sweep is turned five degrees about the up axis, so eleven rays cover 0 to 50
	/// degrees.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public LayerMask layermask;
    public Vector3 InitialRotaion;
    //generic
    public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;
    public GameObject[] punchseffects;
    public GameObject speedbody;
    public int inimigosmortos;
    public int hits;
    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Keeps the rock-crush effect to one spawn per knockback; reset when the knockback ends.
    /// </summary>
    public int callrockcrush;

    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// 0 until the fall starts, then locked to 1 for falling forward or 2 for falling backward.
    /// </summary>
    public int caidoDirection;


    /// <summary>
    /// Picks a random yaw, refills resistencia, hides the death and dash effects, rolls the first
    /// attack, and places the first wander point within 15 units of the player on x and z. The
    /// two-second wait keeps the enemy idle at spawn.
    /// </summary>
    public IEnumerator Start()
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;

        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;

		randomattack = Random.Range(0,4);

		pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));

        // Reads the shared kill count so the next death adds to the stored value.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

        control = false;
        yield return new WaitForSeconds(2);
        control = true;
	}
	


    /// <summary>
    /// Runs all behaviour each physics step. Order matters: falling and death first, then timer
    /// ticks inside control, then knockback, then the choice of action, windup and facing.
    /// Everything from the distance refresh on is skipped once destroyed is set.
    /// </summary>
    public void FixedUpdate()
	{

        bool owf = true;
        // Mirrors the timers into EnemyAnimator.timers slots 1 to 10, with movetoback in two
        // slots; the array needs at least eleven entries.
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

        
        
        // Re-read each step so a kill counted by another enemy is seen before this one adds its
        // own.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		
		// With control off, the attack timers are zeroed and the attacking flag is released so no
		// half-run attack resumes when control returns.
		if(!control)
		{
			// Clearing these stops a half-run attack from resuming when control returns.
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}

			myTransform = transform;
			disttopoint = Vector3.Distance(myTransform.position, pointtomove);

        

        // Pins the enemy to a fixed ground height unless it is falling.
        if(!caindo)
            transform.position = new Vector3 (transform.position.x, -1.53f, transform.position.z);
        // These set raw quaternion components, not Euler angles. Zeroing x and z each step except
        // while falling leaves only a turn about the vertical axis.
        if(!caindo) transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
        if(!caindo) transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);
        // A fall locks its direction on the first step. If no knockback is running, the enemy
        // tilts toward caindoRotation.x and moves forward. If it is being knocked back or is
        // destroyed, it tilts the other way and moves backward, and movetoback is held at 1.
        if(caindo)
        {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;

            if(movetoback == 0)
            {
                if(caidoDirection == 0)caidoDirection = 1;
                if(caidoDirection == 1)
                {
                    float newrot = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);
                    transform.eulerAngles = new Vector3(newrot, transform.eulerAngles.y, transform.eulerAngles.z);
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
                
            }

            if(movetoback > 0 || destroyed == owf)
            {
                if(caidoDirection == 0)caidoDirection = 2;
                if(caidoDirection == 2)
                {
                    movetoback = 1;
                    float newrot = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed/2);
                    transform.eulerAngles = new Vector3(newrot, transform.eulerAngles.y, transform.eulerAngles.z);
                    transform.Translate(Vector3.back * Time.deltaTime * speed);

                }
                
            }
        }

		Vector3 forward = targetray.forward;
		RaycastHit hit;
		
		// The body of MenosVida is empty, so the effect comes from destroyed, which makes the
		// block below run from this same step on.
		if(vida <= 0)
		{
		
			MenosVida();
			destroyed = true;

		}

        

		
		// Once dead, control stays off, the death object is shown and the enemy drifts backward at
		// the knockback force each step; dist is zeroed so no range check passes.
		if(destroyed){

            control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
        
		}

        
		
			// When the enemy comes within 10 units of its wander point, a new one is taken inside
			// a 50-unit sphere around the world origin, at the player's height.
			if((disttopoint < 10))
			{
				pointtomove = Random.insideUnitSphere * 50;
				pointtomove.y = Player.position.y;
			}
		if(!destroyed)
		{
		if(Player != null)
		{
        // Not refreshed while recovering, so range checks keep the last distance during a stagger.
        if(recomporresisttimer == 0 && !destroyed)dist = Vector3.Distance(myTransform.position, Player.position);
        }
		
        // Example: with resistenciavalue 5, two ImpulsePunch hits give 5 to 1 to -3, which starts
        // the recovery, refills to 5 and sets the invulnerability.
        if(resistencia < 0)
        {
            Debug.Log("aaaaaa");
            recomporresisttimer = resistenciacooldown;
            resistencia = resistenciavalue;
            invuneravel = invunecooldown;
        }
        if(recomporresisttimer > 0){
            recomporresisttimer -= Time.deltaTime;
            control = false;
        }
        // Recovery just ended: pick a random heading and run an escape dash toward poss, a point
        // 50 units ahead of the enemy along that heading.
        if(recomporresisttimer < 0){
            int random = Random.Range(0, 360);
            Vector3 newrot = transform.eulerAngles;
            newrot.y = random;
            transform.eulerAngles = newrot;
            scapetimer = scapecooldown;
            recomporresisttimer = 0;
            poss = transform.position + transform.forward * 50;
            control = true;
        }
        // Clamping to exactly zero matters because every gate below tests invuneravel == 0.
        if(invuneravel > 0)
				{
					atacando = false;
					invuneravel -= Time.deltaTime;
				}
				if(invuneravel < 0){invuneravel = 0;}

			

			

			

			if(control)
			{
				
				
				
				//atackselector
                if(antecipationaction > 0)antecipationaction -= Time.deltaTime;
                if(antecipationaction < 0)antecipationaction = 0;

				//tempoderecarga
				if(inattacktimer > 0){inattacktimer -= Time.deltaTime;}
				if(inattacktimer < 0){inattacktimer = 0;}
				
				

				//atk1
				if(invuneravel == 0 && combotimer > 0)
				{
					combotimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
					int aux = 0;
					if (Player != null)
						posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);

					for (int i = 0; i < 5 + 6; i++) 
					{
						Debug.DrawRay (targetray.position, forward * 1, Color.yellow);
						if (aux == 0) 
						{
							if (Physics.Raycast (targetray.position, forward, out hit, 1f, layermask)) 
							{
								StartCoroutine(Punchs());
								aux = 1;
							}
							forward =  stepAngle * forward;
						}
					}
					if(aux == 0 && newdist < 2)
					{
						combotimer = -0.1f;
						aux = 1;
					}
				}

				// A negative combotimer means the lunge ended by timeout or by the forced -0.1.
				// Either way the punches run and the timer goes back to idle.
				if(combotimer < 0)
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}
				
				
				
				//atk3
				if(kiblasttimer > 0){kiblasttimer -= Time.deltaTime;}
				
				if(kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
				}


				// Dash lunge: like the combo lunge but at dashspeed and with rays raydist long. A
				// hit or the player within 2 units ends it in AttackPunch.
				if(invuneravel == 0 && dashtimer > 0)
				{
					dasheffectobj.active = true;					
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
				int aux = 0;
				if (Player != null)
					posplayer = Player.position;
				newdist = Vector3.Distance(transform.position, posplayer);

				for (int i = 0; i < 5 + 6; i++) 
				{
					Debug.DrawRay (targetray.position, forward * raydist, Color.green);
					if (aux == 0) 
					{
						if (Physics.Raycast (targetray.position, forward, out hit, raydist, layermask)) 
							{
								StartCoroutine(AttackPunch());
								aux = 1;
							}
					}
					forward =  stepAngle * forward;
				}
				if(aux == 0 && newdist < 2)
				{
					dashtimer = -0.1f;
					aux = 1;
				}
				}

				// The dash ended by timeout or the forced -0.1; hides the trail and runs the power
				// punch.
				if(dashtimer < 0)
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}







				//atk4
				if(especialtimer > 0){especialtimer -= Time.deltaTime;}
				if(especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
				}


                // Cooldown set by a Fire trigger; while nonzero, the turns toward the player at
                // the end of the step are skipped.
                if(rodaraocolidirTime > 0)rodaraocolidirTime -= Time.deltaTime;
                if(rodaraocolidirTime < 0)rodaraocolidirTime = 0;



                if(Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if(Berserker < 0)Berserker = 0;


                // The escape dash only moves when no other action timer is running. It steers
                // toward poss at a slow Slerp rate and pauses its countdown while blocked.
                if(scapetimer > 0)
                {
                    
                if(combotimer == 0 &&  dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
                    {
                        dasheffectobj.active = true;
				        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
				        Quaternion rotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
				        transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, Time.deltaTime);
                        scapetimer -= Time.deltaTime;
                    }
                }
                if(scapetimer < 0){dasheffectobj.active = false;scapetimer = 0;}

                // Backing away is cut short once the enemy leaves the square of plus or minus 25
                // units on x and z.
                if(transform.position.x > 25)jumpbacktimer = 0;
                if(transform.position.z > 25)jumpbacktimer = 0;
                if(transform.position.x < -25)jumpbacktimer = 0;
                if(transform.position.z < -25)jumpbacktimer = 0;

                if(jumpbacktimer > 0)
                {
                    
                jumpbacktimer -= Time.deltaTime;
				transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
				if(jumpbacktimer < 0)jumpbacktimer = 0;

                // Forward slide at five times the remaining slide time, so it slows as it counts
                // down; it runs unless both the combo and the dash timers are active.
                if(slide > 0){if(combotimer == 0 || dashtimer == 0)
                {
                    transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
                    slide -= Time.deltaTime;
                }
                }
                if(slide < 0){
                    slide = 0; atacando = false;
                    
                }
			}

			if(!atacando)
			{

					// Once the enemy is not attacking and the windup has ended, wait is released
					// so a new windup can be armed.
					if(atacipationactiontime <= 0 && wait > 0)
					{
						atacipationactiontime = 0;
						wait = 0;
					}
					if(atacipationactiontime <= 0)atacipationactiontime = 0;
				

			}

            // Knockback pushes the enemy backward for movetoback seconds. When it passes zero, the
            // hit flags on EnemyAnimator are cleared and the rock crush is rearmed.
            if(movetoback > 0)
            {
                movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }
            if(movetoback < 0)
            {movetoback = 0;
                GetComponent<EnemyAnimator>().hit = false; 
                GetComponent<EnemyAnimator>().hit1 = false; 
				                GetComponent<EnemyAnimator>().hitImpact = false; 
                callrockcrush = 0;}



                // Spawns the rock-crush effect once in the last 0.1 s of a knockback, and only
                // while invulnerable. Example: movetoback at 0.08 with invuneravel above zero
                // spawns it, and callrockcrush 1 blocks more spawns until the knockback ends.
                if(callrockcrush == 0)
            {
                if(invuneravel > 0)
                {
                    
                    if(movetoback > 0)
                    {
                        if(movetoback < 0.1f)
                        {
                            callrockcrush ++;
                    GameObject rockcrush = Instantiate (RockCrushHitImpact, transform.position, transform.rotation) as GameObject;
                    rockcrush.transform.parent = this.transform;
                        }
                    }
                }
            }



			

			// Chooses what to do when idle and no pause is running. Modes 0 and 1 wander toward
			// pointtomove while the player is beyond distMin. Modes 2 and 3 also wander beyond
			// distMin, and inside it they pick at random between an escape dash, backing away and
			// a combo.
			if(control && antecipationaction == 0)
			{





				
				if(!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0){
					if(randomattack == 0 || randomattack == 1){
						
					transform.Translate(Vector3.forward * speed * Time.deltaTime);
					Quaternion rotation = Quaternion.LookRotation( pointtomove - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rot * Time.deltaTime);
					
                }
			}
			if(randomattack == 2 || randomattack == 3)
			{
                int atackantecipation = 0;				
				// Each of the three choices sets antecipationaction to 2, so the next choice comes
				// at least two seconds later.
				if(!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && atackantecipation == 0)
				{
                    int randomGo = Random.Range(0, 3);
                    Debug.Log(randomGo);
                    if(randomGo == 0){scapetimer = scapecooldown; antecipationaction = 2;}
                    if(randomGo == 1){jumpbacktimer = jumpbackcooldown;antecipationaction = 2;}
					
                    if(randomGo == 2){antecipationaction = 2; atacando = true;Combo();}
                    atackantecipation++;
                    Debug.Log(atackantecipation);
				}

                    if(!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0){

                    transform.Translate(Vector3.forward * speed * Time.deltaTime);
					Quaternion rotation = Quaternion.LookRotation( pointtomove - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rot * Time.deltaTime);
                }

				

			}
            }
             // Windup: when in range for the current mode (inside distMin for 0 and 1, between 15
             // and 20 for 2 and 3), atacipationactiontime is armed once from the table and
             // atacando is set. Out of range clears both.
             if(control && antecipationaction == 0)
		{
		    if(invuneravel == 0 && scapetimer == 0)
			{
				if(atacipationactiontime == 0 && (randomattack == 0 || randomattack == 1))
				{
					if(dist < distMin)
				{
					Debug.Log("area1");
					
					if(inattacktimer == 0)
					{
						if(wait == 0)
						{
					atacipationactiontime = atacipationactioncooldown[randomattack];
							atacando = true;
							Debug.Log("area2");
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
				
				}

				if(atacipationactiontime == 0 && (randomattack == 2 || randomattack == 3))
				{
					if(dist > 15 && dist < 20)
				{
					Debug.Log("area1");
					
					if(inattacktimer == 0)
					{
						if(wait == 0)
						{
					atacipationactiontime = atacipationactioncooldown[randomattack];
							atacando = true;
							Debug.Log("area2");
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
				
				}
				
				// Fires when the windup counter dips below zero, and only if every action timer is
				// idle. The counter is then reset to 0, while wait stays 1 until the attack's
				// coroutine clears it, so no second windup starts mid-attack.
				if(atacando && atacipationactiontime < 0 && inattacktimer == 0)
				{
					
					if(randomattack == 0 && kiblasttimer == 0 &&  dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)Combo();
					if(randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)StartCoroutine (Kiblast());
					if(randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)StartCoroutine (Dash());
					if(randomattack == 3 && combotimer == 0 && kiblasttimer == 0 &&  dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)StartCoroutine (Especial());
					atacipationactiontime = 0;
					
				}
				
				
				
			}
				// Ticks the windup even while invulnerable or escaping, as long as control is on
				// and no pause is running.
				if(atacipationactiontime > 0)atacipationactiontime -= Time.deltaTime;
				
			
			
		}
			
				
				
					// Turns toward the player at rotspeed when idle and in range (distMax for
					// modes 0 and 1, 20 for modes 2 and 3), and also during a windup.
					if(control)
			{
				
				

				if(randomattack == 0 || randomattack == 1){
				if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
				{
				Quaternion rotation = default(Quaternion);
				if (Player != null)
					rotation = Quaternion.LookRotation( Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
				}
				}
				if(randomattack == 2 || randomattack == 3){
				if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
				{
				Quaternion rotation = default(Quaternion);
				if (Player != null)
					rotation = Quaternion.LookRotation( Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
				}
				}

				if(!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && atacipationactiontime > 0)
				{
				Quaternion rotation = default(Quaternion);
				if (Player != null)
					rotation = Quaternion.LookRotation( Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
				
				}
				
				
			}}
		
	}


    /// <summary>
    /// Applies contacts by tag or name. hits lets only the first of the hits gated on it count,
    /// then resets 0.05 s after each contact, which limits damage to one hit per brief window.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Falling into the dead zone counts one kill, saves it, starts the fall handled in
        // FixedUpdate and destroys the object after one second.
        if (colliderTrigger.gameObject.tag == "DeadZone" && hits < 1)
        {
            hits++;
            inimigosmortos ++;
            PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
            caindo = true;
            Destroy(this.gameObject, 1);
        }
        
        
        // Touching fire turns the enemy to a random yaw within 50 degrees of a rotation facing the
        // world origin. The cooldown keeps FixedUpdate from turning it straight back toward the
        // player.
        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range (hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50)
                , transform.rotation.z);
        }
		// A stun blast works even through invulnerability: half the normal knockback and one
		// stagger point, but no health loss.
		if(Berserker == 0 && scapetimer == 0 && colliderTrigger.gameObject.name == "KiBlastStun" && hits == 0)
        {
            resistencia --;
            hits ++;
            movetoback = movetobackcooldown[0] / 2;
        }
        if(invuneravel == 0)
        {
            // Impulse punch: one health, four stagger points, full knockback, and a ground-smoke
            // effect parented to the enemy.
            if(Berserker == 0 && scapetimer == 0 && colliderTrigger.gameObject.name == "ImpulsePunch" && hits == 0)
        {
            control = false;
            vida --;
            hits ++;
            GetComponent<EnemyAnimator>().hit1 = true;
            control = true;
            resistencia -= 4;
            movetoback = movetobackcooldown[0];
            GameObject slidesmoke = Instantiate (groundSmokeSlide, transform.position, transform.rotation) as GameObject;
            slidesmoke.transform.parent = this.transform;
        }
		if(Berserker == 0 && scapetimer == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast" && hits == 0)
        {
            resistencia --;
              vida --;
            hits ++;
            GetComponent<EnemyAnimator>().hit = true; 
            movetoback = movetobackcooldown[0];

        }
		// The impulse special ignores Berserker and the escape dash. It cancels every action timer
		// and uses the stronger knockback at index 1.
		if(colliderTrigger.gameObject.name == "ImpulseEspecial" && hits == 0)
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
            vida --;
            hits ++;
            GetComponent<EnemyAnimator>().hitImpact = true; 
            movetoback = movetobackcooldown[1];
        }
    }
        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }

	/// <summary>
	/// Starts the combo lunge that FixedUpdate runs; inattacktimer matches its length so no other
	/// attack starts meanwhile.
	/// </summary>
	public void Combo()
	{
			antecipationaction = 2;
			combotimer = combocooldown;
			inattacktimer = combotimer;
	}

	/// <summary>
	/// Runs when the combo lunge ends. It zeroes combotimer so the lunge stops, spawns the combo
	/// hitbox at target, and flashes the four punch effects for 0.1 s each after a 0.1 s gap, about
	/// 0.8 s in all. Half a second later it releases the attack flags and leaves a new attack
	/// chosen.
	/// </summary>
	public IEnumerator Punchs()
	{

		combotimer = 0;

        GetComponent<EnemyAnimator>().combo = true;

			if(control)
			{
			if(invuneravel == 0)
			{
				GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;
				combo.transform.parent = this.transform;
			}
			}

			int randanim = 0;
			
				for(int i = 0; i < 4; i ++)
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
				randomattack = Random.Range(0, 4);

				
				yield return new WaitForSeconds(0.5f);
				atacando = false;
                GetComponent<EnemyAnimator>().combo = false;
			wait = 0;


	}

	/// <summary>
	/// Waits the full cooldown before spawning the shot; kiblasttimer runs out at about the same
	/// time, and FixedUpdate uses that to release atacando.
	/// </summary>
	public IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
			kiblasttimer = kiblastcooldown;
			inattacktimer = kiblastcooldown;
			yield return new WaitForSeconds(kiblastcooldown);
			if(control)
			{
			if(invuneravel == 0)
			{
				 Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
			}
			}
				randomattack = Random.Range(0, 4);
				wait = 0;
				
		
	}

	/// <summary>
	/// Sets Berserker so hits are ignored, spawns the special one second in, and clears the
	/// animator flag after especialcooldown minus one seconds in total. Example: a cooldown of 5
	/// spawns at 1 s and clears at 4 s.
	/// </summary>
	public IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
			
            GetComponent<EnemyAnimator>().especial = true;

            Berserker = Berserkercooldown;

            especialtimer = especialcooldown;
			inattacktimer = especialcooldown;
		

			yield return new WaitForSeconds(1);

			if(control)
			{
			if(invuneravel == 0)
			{
				 Instantiate (especialObj, target.transform.position, target.transform.rotation);
			}
			}
			yield return new WaitForSeconds(especialcooldown -2);
				randomattack = Random.Range(0, 4);
            GetComponent<EnemyAnimator>().especial = false;
				wait = 0;
			
		
	}

	/// <summary>
	/// A one-second windup with an extra second of pause; then it sets Berserker and starts the
	/// dash lunge, which FixedUpdate ends in AttackPunch.
	/// </summary>
	public IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown + 1;
			yield return new WaitForSeconds(1);
            Berserker = Berserkercooldown;

				dashtimer = dashcooldown;
				inattacktimer = dashcooldown;
		 
	}

	/// <summary>
	/// Zeroes dashtimer so the lunge stops, spawns the power-punch hitbox at target, and after half
	/// a second clears the windup and attack flags and rerolls the attack.
	/// </summary>
	public IEnumerator AttackPunch()
	{
        antecipationaction = antecipationactioncooldown;
			dashtimer = 0;
        GetComponent<EnemyAnimator>().powerPunch = true;

			if(control)
			{
			if(invuneravel == 0)
			{
				Instantiate (dashObj, target.transform.position, target.transform.rotation);
			}
			}
				
				yield return new WaitForSeconds(0.5f);
            GetComponent<EnemyAnimator>().powerPunch = false;

                atacipationactiontime = 0;
				atacando = false;
				
				wait = 0;
				dasheffectobj.active = false;
				randomattack = Random.Range(0, 4);
				
					
	}

	public void MenosVida()
	{
        
	}

}
