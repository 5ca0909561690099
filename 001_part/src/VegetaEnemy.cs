using UnityEngine;
using System.Collections;

[System.Serializable]

public class VegetaEnemy : MonoBehaviour
{
	/// <summary>
	/// Gates the whole AI. It is false for the first two seconds after Start and whenever the enemy
	/// is destroyed. An ImpulsePunch hit also turns it off for one second. While false, no timers,
	/// movement, attack choice or facing logic runs in FixedUpdate.
	/// </summary>
	public bool control;
	/// <summary>
	/// True from the moment an attack wind-up is chosen until the ability finishes. It blocks the
	/// approach and evade branches. It is cleared by the Punchs and AttackPunch endings, by the ki
	/// blast, special and slide timers running out, by being invulnerable and by an ImpulseEspecial
	/// hit.
	/// </summary>
	public bool atacando;
	public int vida;
	public Transform Player;
	public Transform myTransform; //transform do inimigo
    public Animation anim;
    /// <summary>
    /// Knockdown countdown in seconds. While above zero the enemy cannot move or attack, and its
    /// hit and fall clips sit on higher animation layers. It is set to invunecooldown when
    /// resistencia drops below zero.
    /// </summary>
    public float   invuneravel;
    public float   invunecooldown;
    /// <summary>
    /// Hits left before a knockdown. Light hits subtract 1 and heavy hits subtract 4. Going below
    /// zero, not reaching zero, triggers the knockdown.
    /// </summary>
    public int			   resistencia;
    public int 			   resistenciavalue;
    /// <summary>
    /// Get-up countdown started together with the knockdown. Its expiry launches the escape dash.
    /// </summary>
    public float           recomporresisttimer;
    public float           resistenciacooldown;
    public float   		   speed;
    public float           rotspeed;
    public float           dashspeed;
    public GameObject      target;
    public Transform		   targetray;
    public float           raydist;                    
    /// <summary>
    /// Shared lockout set by every ability. While above zero the enemy neither walks, picks a new
    /// attack nor turns to the player.
    /// </summary>
    public float           inattacktimer;
    public float           combotimer;
    public float           combocooldown;
    public GameObject      comboObj;
    public float           dashtimer;
    public float           dashcooldown;
    public GameObject      dashObj;
    public GameObject      dasheffectobj;
    public float           kiblasttimer;
    public float           kiblastcooldown;
    public GameObject      kiblastObj;
    public float           especialtimer;
    public float           especialcooldown;
    public GameObject      especialObj;
    public GameObject      especialObjAnim;
    public float           movetoback;
    /// <summary>
    /// Knockback durations. Index 0 is used by the light hits (halved for KiBlastStun) and index 1
    /// by ImpulseEspecial, so the array needs at least two entries.
    /// </summary>
    public float[] 		   movetobackcooldown;
    public float           movetobackforce;
    public float           rodaraocolidirTime;  
    public float           rodaraocolidirCooldown;
    public float           atacipationactiontime;
    /// <summary>
    /// Wind-up time per attack type, indexed by randomattack. It therefore needs four entries, one
    /// for each of the values 0 to 3.
    /// </summary>
    public float[]         atacipationactioncooldown;
    /// <summary>
    /// Latch: once 1, the wind-up time is not reassigned while the enemy stays in range. It returns
    /// to 0 when an ability ends, or when idle with no wind-up left.
    /// </summary>
    public int             wait;
    public float           antecipationaction;
    public float           antecipationactioncooldown;
    public float           scapetimer;
    public float           scapecooldown;
    public float           jumpbacktimer;
    public float           jumpbackcooldown;
    public float           slide;
    public float           slidecooldown;
    /// <summary>
    /// While above zero, invuneravel is forced to 0 each step and KiBlastStun, ImpulsePunch and
    /// ImpulseKiblast hits are ignored. Dash and Especial set it.
    /// </summary>
    public float           Berserker;
    public float           Berserkercooldown;
    public bool            destroyed;
    public GameObject      destroyedObj;
    public float		   dist;                               // distância entre o inimigo e Player
    public float		   distMax;                            // distância máxima da distância entre o inimigo e Player
    public float		   distMin;                            // distância mínima da distância entre o inimigo e Player
    /// <summary>
    /// Values 0 to 3 map to Combo, Kiblast, Dash and Especial. Punchs, Kiblast, Especial and
    /// AttackPunch reroll it when they finish.
    /// </summary>
    public int			   randomattack;                       // numero aleatório do tipo de ataque.
    public LayerMask 	   layermask;                          // usado para referenciar o player na programação do raio.
    /// <summary>
    /// A 5 degree turn about the vertical axis. The ray sweeps apply it 11 times, so the rays fan
    /// across 50 degrees to one side of targetray's forward.
    /// </summary>
    public Quaternion 	   stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    public Vector3         InitialRotaion;
    public Vector3         poss;
    public Vector3         pointtomove;
    public float           disttopoint;
    public float           rot;
    public Vector3         posplayer;
    public float           newdist;
    public GameObject[]    punchseffects;
    public GameObject      speedbody;
    /// <summary>
    /// Local copy of the "InimigosMortos" preference. It is reread every physics step and written
    /// back when the enemy enters a DeadZone.
    /// </summary>
    public int inimigosmortos;
//======================================================================================================================
// MÉTODO START

 public virtual IEnumerator Start ()
	{
		Player                = GameObject.FindGameObjectWithTag("Player").transform;
	 	InitialRotaion        = transform.eulerAngles;
    	// Random.Range with floats gives a starting yaw anywhere from 0 to 360 degrees.
    	InitialRotaion.y      = Random.Range(0, 360);
    	transform.eulerAngles = InitialRotaion;
    	resistencia           = resistenciavalue;
	 	destroyedObj.active   = false;
	 	dasheffectobj.active  = false;
	 	// The integer overload excludes the maximum, so the first attack type is 0, 1, 2 or 3.
	 	randomattack          = Random.Range(0,4);
	 	// First wander target, somewhere in a 30 by 30 square centred on the player, at the
	 	// player's height.
	 	pointtomove           = new Vector3 (Random.Range(Player.position.x - 15, Player.position.x + 15),Player.position.y, Random.Range(Player.position.z - 15,Player.position.z + 15));
	 
	 	//Colocando animações em suas camadas
	 	anim["dash_001"].layer    = -1;
    	// Higher layers take precedence in the legacy Animation component, so PowerPunch overrides
    	// clips on lower layers. The dash clip is pushed below the default layer.
    	anim["PowerPunch"].layer  = 3;
    	inimigosmortos            = PlayerPrefs.GetInt("InimigosMortos");
	 	control=false;
	 	// Unity runs Start as a coroutine here, so the enemy sits idle for two seconds before the
	 	// AI is enabled.
	 	yield return new WaitForSeconds(2);
	 	control = true;
	}


/// <summary>
/// Runs every physics step in a fixed order: layer setup, position clamping, death handling,
/// knockdown and get-up, ability timers, movement, attack selection, then facing. Later blocks read
/// timers that earlier blocks may have just changed in the same step.
/// </summary>
public virtual void FixedUpdate()
	{
	    inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// While knocked down, the fall, hit and dash clips are raised to layers 9 and 10 so they
		// win over movement clips. Once it reaches zero they drop back to layer 0, and the dash
		// clip to -1.
		if(invuneravel > 0)
		{
			anim["caido_001"].layer   = 9;
            anim["HitImpact"].layer   = 10;
		    anim["Hit"].layer         = 10;
		    anim["Hit_001"].layer     = 10;
            anim["dash_001"].layer    = 10;
		}
		
		if(invuneravel <= 0)
		{
		   anim["caido_001"].layer   = 0;
           anim["HitImpact"].layer   = 0;
		   anim["Hit"].layer         = 0;
		   anim["Hit_001"].layer     = 0;
           anim["dash_001"].layer    = -1;
		}

		myTransform = transform;

		// Measured before the height clamp below, so it uses this step's unclamped position.
		disttopoint   = Vector3.Distance(myTransform.position, pointtomove);

		// posição Y de transform.possition do inimigo irá ficar como -1.53
		Vector3 fixedpos      = transform.position;
		// Pins the enemy to a fixed height of -1.53. The rotation's quaternion x and z components
		// are then zeroed one at a time, leaving only its y and w components.
		fixedpos.y            = -1.53f;
		transform.position    = fixedpos;
		Quaternion fixedrot   = transform.rotation;
		fixedrot.z            = 0;
		transform.rotation    = fixedrot;
		fixedrot              = transform.rotation;
		fixedrot.x            = 0;
		transform.rotation    = fixedrot;
	   
		// Start direction for both ray sweeps. fwd is not reset between them, so if the combo
		// sweep runs all 11 turns, the dash sweep in the same step starts 55 degrees further
		// round.
		Vector3 fwd   = targetray.forward;
		RaycastHit hit = new RaycastHit();

		if(vida <= 0)
		{
		    // Called every step while vida is at or below zero. It is an empty virtual here, so
		    // subclasses decide what it does.
		    MenosVida();
		   	destroyed = true;
		}
		   	
		if(destroyed)
		{
			// With control off, the whole control-gated AI is skipped. The enemy just plays
			// HitImpact and slides backwards at movetobackforce each step.
			control                = false;
			anim.CrossFade("HitImpact", 0.3f, PlayMode.StopAll);
			destroyedObj.active    = true;
			transform.Translate    (-Vector3.forward * movetobackforce * Time.deltaTime);	
		}
		//Making a new pointtomove
		if(disttopoint<10)
		{
	    		// Picks a new wander point within 50 units of the world origin, not of the enemy.
	    		// The y is set to the player's height, so the distance check stays horizontal.
	    		pointtomove   = Random.insideUnitSphere * 50;
	    		pointtomove.y = Player.position.y;
		}
		
		if(!destroyed)
		{
		    if(Player != null) dist = Vector3.Distance(myTransform.position, Player.position);
		    
		    {
			    // Example: with resistenciavalue 5, two ImpulsePunch hits leave 5 - 4 - 4 = -3.
			    // This starts a knockdown of invunecooldown seconds and a get-up timer of
			    // resistenciacooldown, and refills resistencia.
			    if(resistencia <0)
			    {
			       Debug.Log("aaaaaa");
                   recomporresisttimer = resistenciacooldown;
                   resistencia         = resistenciavalue;
                   invuneravel         = invunecooldown;
			    }


                if(recomporresisttimer>0)
		        {
			        // The fall clip is replayed only while between 1 and 3 seconds of the get-up
			        // countdown remain.
			        if(recomporresisttimer >1 && recomporresisttimer <3) anim.CrossFade("caido_001", 0.3f,PlayMode.StopAll);
			        recomporresisttimer -=Time.deltaTime;
		        }
                
                // Only reached on the step the get-up countdown overshoots zero. The enemy then
                // escapes on a random heading towards poss, a point 50 units ahead along that new
                // facing.
                if(recomporresisttimer < 0)
                {
                	int scaperotation;
	            	scaperotation         = Random.Range(0,360);
	           		Vector3 scapeangles   = transform.eulerAngles;
	           		scapeangles.y         = scaperotation;
	           		transform.eulerAngles = scapeangles;
                    scapetimer            = scapecooldown;
                    recomporresisttimer   = 0;
                    poss                  = transform.position + transform.forward * 50;
                }
                
                if(invuneravel>0)
                {
                	// Being knocked down cancels any pending attack flag every step until the
                	// countdown ends.
                	atacando = false;
					invuneravel -= Time.deltaTime;
                }

                if(invuneravel<0)invuneravel = 0;
                // In the final second of the knockdown, the stand-up clip replaces the fall clip.
                if(invuneravel>0 && invuneravel <1) anim.CrossFade("levantar", 0.3f,PlayMode.StopAll);

				//====================================================================

				if(control)
				{
	            // Counts down the wind-up set by the abilities. Movement and attack selection wait
	            // until it is exactly 0, which is why negatives are clamped.
	            if(antecipationaction>0)antecipationaction -=Time.deltaTime;
	            if(antecipationaction<0)antecipationaction = 0;

				if(inattacktimer>0)inattacktimer  -= Time.deltaTime;
				if(inattacktimer<0)inattacktimer  = 0;

				//Combo Timer
				if(invuneravel==0 && combotimer>0)
				{
					// Combo phase: each step the enemy dashes forward at speed and checks for
					// contact with the player.
					combotimer  -= Time.deltaTime;

					// 0 means still closing in and 1 means contact was made this step. Once 1, the
					// remaining rays are skipped and the distance fallback is not used.
					int anim01 = 0;

					if(Player != null)posplayer = Player.position;

					newdist = Vector3.Distance(transform.position, posplayer);
					
					if(anim01 == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
					    anim.CrossFade("dash_001", 0.3f,PlayMode.StopAll);
					}
					
					// Casts up to 11 rays one unit long, turning 5 degrees after each. It stops at
					// the first ray that hits layermask.
					for(int i=0; i<11; i++)
					{
						Debug.DrawRay(targetray.position, fwd*1, Color.yellow);
						if(anim01 == 0)
						{
							if(Physics.Raycast(targetray.position, fwd, out hit, 1, layermask))
							 {
								 anim.Stop("dash_001");
								 // Punchs zeroes combotimer before its first yield, so the combo
								 // phase ends in the same step the ray connects.
								 StartCoroutine(Punchs());
								 anim01=1;
							 }

							fwd =  (stepAngle * fwd);
						}
				    }
					//Combo
					if(anim01 == 0)
					{
						if(newdist<2)
						{
					 	   // Within 2 units of the player but no ray hit: a small negative value
					 	   // hands off to the fallback block just below, in this same step.
					 	   combotimer = -0.1f;
						   anim01=1;
						}
					}
				}
		
				//Se o anim nao bater ele vai aparecer no tempo certo.
				if(combotimer<0)
				{
                 	// Fallback when the player is close but the rays missed. The punches still
                 	// start, and wait is cleared for the next attack cycle.
                 	anim.Stop("dash_001");
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}
				//----------------------------------------------------------------------------------------
				
				//KiBlast Timer
                if(kiblasttimer>0)kiblasttimer -=Time.deltaTime;
				if(kiblasttimer<0)
				{
				 // End of the ki blast cooldown frees the enemy to move again.
				 atacando     = false;
				 kiblasttimer = 0;
				}
				//----------------------------------------------------------------------------------------

				//Dash Timer
				if(invuneravel==0)
				{
					if(dashtimer>0)
					{
						// Dash phase: moves at dashspeed with the dash effect shown, checking for
						// a hit each step.
						dasheffectobj.active = true;
						dashtimer -=Time.deltaTime;
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						anim.CrossFade("dash_001",0.3f,PlayMode.StopAll);

						int anim02 = 0;
						if(Player != null)posplayer = Player.position;

						newdist = Vector3.Distance(transform.position, posplayer);

						//Socar
						for(int i=0; i<11; i++)
						{
							// Same fan as the combo sweep, but raydist long, and every ray is
							// still rotated after a hit.
							Debug.DrawRay(targetray.position, fwd*raydist, Color.green);
							if(anim02 == 0 &&  Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask))
							{
								anim.CrossFade("PowerPunch", 0.3f, PlayMode.StopAll);
								// AttackPunch zeroes dashtimer before its first yield, so the dash
								// stops on the first ray hit.
								StartCoroutine(AttackPunch());
								anim02=1;
							}

							fwd =  (stepAngle * fwd);
						}
					
						if(anim02 == 0)
						{
							if(newdist<2)
							{
						 	   // Negative handoff, as in the combo phase: the block below then
						 	   // ends the dash with a punch in this same step.
						 	   dashtimer = -0.1f;
							   anim02=1;
							}
						}
					}
				}

				if(dashtimer<0)
				{
					// Fallback ending of the dash. It also runs when the player was never reached
					// before the timer ran out.
					dasheffectobj.active =false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}
				//----------------------------------------------------------------------------------------
				
				//Especial Timer
                    if(especialtimer>0) especialtimer -=Time.deltaTime;
                    if(especialtimer<0)
                    {
                     // The special's cooldown ending releases the attack flag.
                     atacando   =false;
                     especialtimer = 0;
                    }
				//----------------------------------------------------------------------------------------

				//rodaraocolidirTime
				if(rodaraocolidirTime>0)    rodaraocolidirTime -=Time.deltaTime;
                // Clamped to exactly 0 because the Fire trigger and the turn-to-player checks test
                // for equality with 0.
                if(rodaraocolidirTime<0)    rodaraocolidirTime = 0;
				//----------------------------------------------------------------------------------------

				//Berserker
				if(Berserker>0)
                {
                  // Berserk mode cancels any knockdown each step for as long as it lasts.
                  invuneravel = 0;
                  Berserker -=Time.deltaTime;
                }
                if(Berserker<0) Berserker = 0;
				//----------------------------------------------------------------------------------------

                //Scape
                if(scapetimer>0)
                {
                	// Escape dash toward poss. The low Slerp factor of deltaTime makes the turn
                	// gradual while moving at dashspeed.
                	dasheffectobj.active = true;
                    anim.CrossFade("dash_001",0.3f,PlayMode.StopAll);
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    Quaternion targetRot   = Quaternion.LookRotation (poss -myTransform.position, transform.up * Time.deltaTime);
	  				transform.rotation     = Quaternion.Slerp(myTransform.rotation, targetRot, Time.deltaTime);
                	scapetimer -=Time.deltaTime;
                }
                if(scapetimer<0)
                {
                  dasheffectobj.active = false;
                  scapetimer = 0;
                }
                //----------------------------------------------------------------------------------------

                //Jump Back
                if(transform.position.x > 25)jumpbacktimer = 0;
                if(transform.position.z > 25)jumpbacktimer = 0;
                if(transform.position.x < -25)jumpbacktimer = 0;
                if(transform.position.z < -25)jumpbacktimer = 0;

                if(jumpbacktimer>0)
                {
                  jumpbacktimer -=Time.deltaTime;
                  // Jump back: backs away from the current facing at walking speed.
                  anim.CrossFade("jumpBack", 0.3f,PlayMode.StopAll);
                  transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if(jumpbacktimer<0)jumpbacktimer = 0;
				//----------------------------------------------------------------------------------------

				//Slide
				if(slide>0) if(combotimer==0||dashtimer==0)
				{
					// Forward slide at five times the remaining slide value, so it slows as the
					// value decays.
					transform.Translate(Vector3.forward * Time.deltaTime * slide *5);
                  	slide -=Time.deltaTime;
				}

				if(slide<0)
				{
				  slide    = 0;
                  atacando =false;
				}
				}
				//----------------------------------------------------------------------------------------

                if(!atacando)if(atacipationactiontime<=0 && wait>0)
                {
                	// Clears the latch only when idle and no wind-up is pending, so a new attack
                	// can be chosen.
                	atacipationactiontime  = 0;
                	wait   				   = 0;
                }
                //Move to back
                if(movetoback>0)
				{
					// Knockback from hits. It stops the dash clip and pushes the enemy backwards
					// while the timer runs, even during a knockdown.
					anim.Stop("dash_001");
					movetoback -=Time.deltaTime;
					transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
				}
				if(movetoback<0)movetoback = 0;
				//----------------------------------------------------------------------------------------

				// MOVIMENTAÇÃO

				// Quando completa a animação de ataque ele começa a se movimentar
				if (control)if(antecipationaction==0)
				{
				// Melee and ki blast types wander toward pointtomove while farther than distMin
				// from the player.
				if(randomattack == 0 ||randomattack == 1) if(!atacando && invuneravel==0 && inattacktimer==0 && dist > distMin &&scapetimer==0 && slide==0)
				{
					transform.Translate(Vector3.forward * speed * Time.deltaTime);
					anim.CrossFade("dash_001",0.3f,PlayMode.StopAll);
					Quaternion targetRot = Quaternion.LookRotation (pointtomove -myTransform.position, transform.up * Time.deltaTime);
					transform.rotation   = Quaternion.Slerp(myTransform.rotation, targetRot, rot * Time.deltaTime);
				}


				//Quando o inimigo consegue atirar e as vezes não.
				if(
					randomattack == 2 ||
					randomattack == 3
				)
				{ 
					//Scape - Jump back - Combo
					if(!atacando && invuneravel==0 && inattacktimer==0 && dist <  distMin &&scapetimer==0 &&jumpbacktimer==0&&slide ==0)
					{
						// Returns 0, 1 or 2: escape, jump back or an immediate Combo when the
						// player gets too close to the ranged types.
						int sja = Random.Range(0,3);
						Debug.Log(sja);
						if(sja==0) scapetimer    = scapecooldown;
						if(sja==1) jumpbacktimer = jumpbackcooldown;
						if(sja==2)
						{
							StartCoroutine(Combo());
				  			atacando    = true;
						}
					}
					else if(!atacando&& invuneravel==0 && inattacktimer==0 && dist > distMin && scapetimer==0&&jumpbacktimer==0&&slide ==0)
					{
						// Ranged types also wander toward pointtomove while the player is outside
						// distMin.
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						anim.CrossFade("dash_001",0.3f,PlayMode.StopAll);
						Quaternion targetRot = Quaternion.LookRotation (pointtomove -myTransform.position, transform.up * Time.deltaTime);
						transform.rotation   = Quaternion.Slerp(myTransform.rotation, targetRot, rot * Time.deltaTime);
					}
					//----------------------------------------------------------------------------------------

				} 
				}



				if(control)if(antecipationaction==0)
				{

				if(invuneravel==0 && scapetimer==0)
				{
					if(randomattack == 0 ||randomattack == 1) if(dist < distMin&&inattacktimer==0)
						{
						
							if(wait==0)
							{
							// Melee types wind up once inside distMin. Example: randomattack 0
							// takes atacipationactioncooldown[0] seconds before Combo starts.
							atacipationactiontime = atacipationactioncooldown[randomattack];
							atacando              = true;
							}
							 wait                  = 1;
						}

						if(
							randomattack == 2 ||
							randomattack == 3
						  )
						{
								// Dash and special wind up only when the player is between 15 and
								// 20 units away.
								if(dist > 15 && dist  < 20 &&inattacktimer==0)
								{
									if(wait==0)
									{
									atacipationactiontime = atacipationactioncooldown[randomattack];
									atacando              = true;
									}
									 wait                  = 1;
								}
						}
				
					// The wind-up counter only ticks while positive, so it goes negative by at
					// most one step, for example 0.01 - 0.02 = -0.01. That is when the chosen
					// ability launches and the counter is reset to 0.
					if(atacando)if(atacipationactiontime<0)
					{
					    if(randomattack == 0 &&combotimer==0) StartCoroutine(Combo());
						if(randomattack == 1 &&kiblasttimer==0) StartCoroutine(Kiblast());
						if(randomattack == 2 &&dashtimer==0) StartCoroutine(Dash());
						if(randomattack == 3 &&especialtimer==0) StartCoroutine(Especial());
						atacipationactiontime = 0;
					}
				}

			    if(atacipationactiontime>0)
			    {
				  // During the wind-up the enemy holds the dashStop pose.
				  anim.CrossFade("dashStop",0.3f,PlayMode.StopAll);
				  atacipationactiontime                             -= Time.deltaTime;
			    }
				}

				//=====================================================
				//Rotacionar

				//rodaraocolidir para quando colidir o objeto ele rodara até o lado dela.
				if(control)
				{
					if(
					 randomattack == 0 ||
					 randomattack == 1
					)
					{
					  // Melee types turn toward the player within distMax, but not while dashing,
					  // in combo, escaping, knocked down or just deflected by Fire.
					  if(invuneravel==0 && rodaraocolidirTime ==0 && inattacktimer==0 && scapetimer==0&&dashtimer==0&&combotimer==0&&dist<distMax)
					  {
					     Quaternion targetRot = new Quaternion();
					     if(Player != null) targetRot = Quaternion.LookRotation (Player.position -myTransform.position, transform.up * Time.deltaTime);
		                 transform.rotation   = Quaternion.Slerp(myTransform.rotation, targetRot, rotspeed * Time.deltaTime);
					  }
					}

					if(
					   randomattack == 2 ||
					   randomattack == 3
					  )
					{
                      // Ranged types track the player only within 20 units, which matches the 15
                      // to 20 trigger range of their attacks.
                      if(invuneravel==0 && rodaraocolidirTime ==0 && inattacktimer==0 && scapetimer==0&&dashtimer==0&&combotimer==0&&dist<20) 
					  {
					    Quaternion targetRot = new Quaternion();
					    if(Player != null) if(Player != null) targetRot = Quaternion.LookRotation (Player.position -myTransform.position, transform.up * Time.deltaTime);
		                transform.rotation   = Quaternion.Slerp(myTransform.rotation, targetRot, rotspeed * Time.deltaTime);
					  }
					}

					//Mirar para o olhar do player se ele estiver carregando o ataque.
				    if(!atacando)if(invuneravel==0 && rodaraocolidirTime ==0 && inattacktimer==0 && atacipationactiontime >0) 
				    {
				      // Keeps aiming at the player during a wind-up whenever atacando is false.
				      Quaternion targetRot = new Quaternion();
				      if(Player != null) targetRot   = Quaternion.LookRotation (Player.position -myTransform.position, transform.up * Time.deltaTime);
		              transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRot, rotspeed * Time.deltaTime);
				    }
				}
		     }

		}
	}

    /// <summary>
    /// Unity runs this as a coroutine. hits is local, so it only stops a second damage branch
    /// within this same trigger event. Every new event starts again from zero.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
  	{
      // se for outro efeito. "DeadZone"
      int hits = 0;

      if(colliderTrigger.gameObject.tag == "DeadZone")if(hits<1)
      {
        hits ++;
   
        // Counts a kill in PlayerPrefs and removes the enemy after one second.
        inimigosmortos +=1;
		PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
        Destroy(gameObject,1);
      }

    //Chocar com o rodaraocolidir
	
		if(rodaraocolidirTime==0 && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime          =  rodaraocolidirCooldown;
			// Turns the enemy to a random yaw within 50 degrees of this look rotation. The Fire
			// reaction then locks for rodaraocolidirCooldown seconds.
			Quaternion hitrot           = Quaternion.LookRotation (-transform.position,colliderTrigger.transform.position);
			transform.rotation          = Quaternion.Euler(transform.rotation.x,Random.Range(hitrot.eulerAngles.y-50, hitrot.eulerAngles.y+50),transform.rotation.z); 
		}

        //invuneravel
        if(Berserker==0&&scapetimer==0)if(hits==0) if(colliderTrigger.gameObject.name == "KiBlastStun")
        {
            // Stun ki blasts land even during a knockdown. They cost 1 resistance and give half
            // the light knockback, but no vida.
            if(resistencia  >0)anim.CrossFade("Hit",0.3f,PlayMode.StopAll);
            if(resistencia  <=0)anim.CrossFade("caidopreaction",0.3f,PlayMode.StopAll);
            resistencia--;
            hits =1;
            movetoback    = movetobackcooldown[0]/2;
        }
        //----------------------------------------------------------------------------------------
        if(invuneravel==0)
        {
          //ImpulsePuch
          if(Berserker==0&&scapetimer==0)if(hits==0)if(colliderTrigger.gameObject.name == "ImpulsePunch")
          {
		  	// The AI is frozen for one second. The resistance loss of 4 and the knockback are
		  	// applied only after that wait.
		  	control = false;
          	if(resistencia    >0)anim.CrossFade("Hit_001",0.3f,PlayMode.StopAll);
		    if(resistencia<=0)anim.CrossFade("caidopreaction",0.3f,PlayMode.StopAll);
            vida -= 1;
            hits  = 1;
	        yield return new WaitForSeconds(1);
				control = true;
	          resistencia  -= 4;
              movetoback    = movetobackcooldown[0];
		    
          }
		  //----------------------------------------------------------------------------------------

          //ImpulseKiblast
          if(Berserker==0&&scapetimer==0)if(hits==0)if(colliderTrigger.gameObject.name == "ImpulseKiblast")
          {
            // A light ranged hit: 1 resistance, 1 vida and the light knockback.
            if(resistencia  >0)anim.CrossFade("Hit",0.3f,PlayMode.StopAll);
            if(resistencia  <=0)anim.CrossFade("caidopreaction",0.3f,PlayMode.StopAll);
            resistencia--;
            vida -=1;
            hits =1;
            movetoback    = movetobackcooldown[0];
            
          }
		  //----------------------------------------------------------------------------------------

          //ImpulseEspecial
          if(hits==0)if(colliderTrigger.gameObject.name == "ImpulseEspecial")
          {  
              	// The heavy hit ignores Berserker and the escape state. It cancels every running
              	// ability timer, berserk and the attack flag before costing 4 resistance and 1
              	// vida.
              	dashtimer       = 0 ;
				combotimer      = 0 ;
				especialtimer   = 0;
				kiblasttimer    = 0;
				scapetimer      = 0;
				dasheffectobj.active =false;
				Berserker = 0;
				atacando = false;
                if(resistencia  >0)anim.CrossFade("HitImpact",0.3f,PlayMode.StopAll);
                resistencia-= 4;
                vida -=1;
                hits =1;
                movetoback    = movetobackcooldown[1];
          }
		  //----------------------------------------------------------------------------------------
      }
	}

  // METODOS DAS HABILIDADES --------------------------------------------------------------------------------

    	public virtual IEnumerator Combo()
     	{
    		// Waits one second, then opens the combo phase. inattacktimer is set to the same
    		// duration, so movement stays locked for the whole combo.
    		yield return new WaitForSeconds(1f);
     		combotimer             = combocooldown;
            inattacktimer          = combotimer;
    	}

    	public virtual IEnumerator Punchs()
    	{
    		// Zeroing first ends the combo phase synchronously, because StartCoroutine runs this
    		// body until the first yield.
    		combotimer = 0;
    		int randanim = 0;
			if(control)if(invuneravel==0)
			{
				// The combo effect is parented to the enemy so it follows its movement.
				GameObject combo          = Instantiate(comboObj,target.transform.position,target.transform.rotation) as GameObject;
				combo.transform.parent    = transform;
			}

            // Four punches alternate right and left at speed 5. Each effect is shown for 0.1 s
            // after a 0.1 s delay, so the sequence takes about 0.8 s before the 0.5 s recovery.
            for (int r=0;r<4; r++)
            {
				speedbody.active =false;
				if(r==0)
				{
					anim.Play("SocoR_001");
					anim["SocoR_001"].speed = 5;
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				if(r==1)
				{				
					anim.Play("SocoL_001");
					anim["SocoL_001"].speed = 5;
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				if(r==2)
				{					
					anim.Play("SocoR_001");
					anim["SocoR_001"].speed = 5;
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				if(r==3)
				{				
					anim.Play("SocoL_001");
					anim["SocoL_001"].speed = 5;
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = false;
	
				Debug.Log(randanim);
			}
			speedbody.active =true;
			// A new attack type is rolled before the recovery. atacando and wait are released only
			// after it.
			randomattack   = Random.Range(0,4);
			yield return new WaitForSeconds(0.5f);
			atacando       = false;
			wait           = 0;
    	}

     	public virtual IEnumerator Kiblast()
  		{
			// The wind-up freezes movement. The ki blast spawns after the full cooldown, and only
			// if the enemy is still in control and not knocked down.
			antecipationaction   			 = antecipationactioncooldown;
			anim.CrossFade("Kiblast", 0.3f,PlayMode.StopAll);
			kiblasttimer                     = kiblastcooldown;
			inattacktimer                    = kiblastcooldown;
			yield return new WaitForSeconds(kiblastcooldown);
			if(control)
			if(invuneravel==0)
			{
				Instantiate(kiblastObj,target.transform.position,target.transform.rotation);
			}
			randomattack                     = Random.Range(0,4);
			wait                             = 0;
		}

		public virtual IEnumerator Especial()
		{
		    // The special shows its charge object, enters berserk mode and plays FinalFlash at
		    // double speed. The projectile spawns after one second if the enemy is still able to
		    // act.
		    antecipationaction   = antecipationactioncooldown;
		    especialObjAnim.active = true;
		    Berserker = Berserkercooldown;
		    anim.CrossFade("FinalFlash", 0.3f,PlayMode.StopAll);
            anim["FinalFlash"].speed = 2;
		    especialtimer                    = especialcooldown;
            inattacktimer                    = especialcooldown;
            yield return new WaitForSeconds(1);
			if(control)
			if(invuneravel==0)
			{
                Instantiate(especialObj,target.transform.position,target.transform.rotation);
            }
            // The charge object stays visible for the full cooldown after the shot.
            yield return new WaitForSeconds(especialcooldown);
			randomattack          = Random.Range(0,4);
			wait                  = 0;
            especialObjAnim.active = false;
    	}

    	public virtual IEnumerator Dash()
    	{
			// After a one-second delay, berserk mode and the dash phase start together.
			// FixedUpdate moves the enemy while the phase lasts and ends it with AttackPunch.
			antecipationaction   			 = antecipationactioncooldown;
		    yield return new WaitForSeconds(1);
		    Berserker                    = Berserkercooldown;
            dashtimer                    = dashcooldown;
            inattacktimer                = dashcooldown;
    	}

     	public virtual IEnumerator AttackPunch()
     	{
     		// dashtimer is zeroed synchronously, before any yield. The punch projectile spawns at
     		// target only when control is on and there is no knockdown.
     		antecipationaction = antecipationactioncooldown;
            dashtimer = 0;
            anim.CrossFade("PowerPunch");
            anim["PowerPunch"].speed = 2;
			if(control)
			if(invuneravel==0)
			{
                Instantiate (dashObj,target.transform.position,target.transform.rotation);
            }
            yield return new WaitForSeconds(0.5f);
            // After 0.5 s every attack latch is cleared and a new attack type is rolled.
            atacipationactiontime = 0;
            atacando  = false;
			wait      = 0;
			dasheffectobj.active = false;
			randomattack = Random.Range(0,4);
		}

	// METODOS DAS HABILIDADES --------------------------------------------------------------------------------

    public virtual void MenosVida()
  	{}
    public virtual void Main () {}
}
