/*
 * Runs an enemy controller from FixedUpdate, where countdown timers decide each physics step
 * whether it wanders toward a random point, turns toward the player, or runs one of four attacks
 * chosen by randomattack. Combo and the coroutines Kiblast, Dash and Especial start attacks. The
 * combo and dash phases in FixedUpdate then cast a fan of rays ahead and start Punchs or
 * AttackPunch on contact, and those coroutines clear wait and pick a new randomattack.
 * OnTriggerEnter lowers vida and resistencia and sets knockback for colliders matched by tag or
 * name. When vida reaches zero, MenosVida drops an item and destroys the object. Timer values are
 * copied each step into EnemyAnimator.timers, and control gates most behaviour: it is false for
 * two seconds after Start, during recovery, while falling and after death.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class AdventureEnemyMedio : MonoBehaviour
{
	    /// <summary>
	    /// While false, the attack timers are zeroed each step and the attack, movement,
	    /// anticipation and follow blocks are skipped.
	    /// </summary>
	    public bool control;
	
	    public bool atacando;
	
	    /// <summary>
	    /// Lowered by one for each damaging hit in OnTriggerEnter; at zero or below FixedUpdate
	    /// calls MenosVida and sets destroyed every step.
	    /// </summary>
	    public int vida;

        public Transform Player;
	
	    public	Transform	myTransform;	
		
	    public  Animator anim;
	
	    /// <summary>
	    /// Countdown started from invunecooldown when resistencia breaks; while above zero it
	    /// blocks attacks and movement and clears atacando, and any Berserker time forces it back
	    /// to 0.
	    /// </summary>
	    public float invuneravel;
	
	    public float invunecooldown;
	
	    /// <summary>
	    /// Hits subtract 1 or 4 from it. Example: with resistenciavalue 5, two ImpulsePunch hits
	    /// give 5-4=1, then 1-4=-3, which is below zero and starts a recovery that refills it to 5.
	    /// </summary>
	    public int resistencia;
	
	    public int resistenciavalue;
	
	    /// <summary>
	    /// While positive the enemy is frozen with control false and dist is not refreshed; the
	    /// step it passes below zero starts an escape.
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
	    /// Set to the attack's length by Combo, Kiblast, Especial and Dash; while nonzero it blocks
	    /// new windups, wandering and turning toward the player.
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
	
	    /// <summary>
	    /// Knockback countdown: while positive the enemy slides backward at movetobackforce, and
	    /// when it passes below zero the EnemyAnimator hit flags and callrockcrush are cleared.
	    /// </summary>
	    public float movetoback;
	
	    /// <summary>
	    /// Index 0 is used by ImpulsePunch and ImpulseKiblast (half of it by KiBlastStun) and index
	    /// 1 by ImpulseEspecial, so at least two entries are needed.
	    /// </summary>
	    public float[] movetobackcooldown ;
		
	    public float movetobackforce;
	
	    /// <summary>
	    /// Set by a "Fire" trigger; while nonzero it blocks further Fire reactions and all turning
	    /// toward the player.
	    /// </summary>
	    public float rodaraocolidirTime;
	
	    public float rodaraocolidirCooldown;

	    public float atacipationactiontime;
	
	    /// <summary>
	    /// Indexed by randomattack, so it needs an entry for each value 0 to 3.
	    /// </summary>
	    public 	float[] atacipationactioncooldown ;

        /// <summary>
        /// Set to 1 once a windup has been armed for the current approach so atacipationactiontime
        /// is not re-armed every step; the attack coroutines and leaving range set it back to 0.
        /// </summary>
        public int wait;

    public float waitreturn;
	
	    /// <summary>
	    /// Pause after an attack or evasive action starts; while nonzero the movement, attack
	    /// selection and windup blocks are skipped, and it only counts down while control is true.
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
	    /// While positive, invuneravel is forced to 0 each step and KiBlastStun, ImpulsePunch and
	    /// ImpulseKiblast hits are ignored; only ImpulseEspecial still lands, and it zeroes this
	    /// timer.
	    /// </summary>
	    public float Berserker;
	
	    public float Berserkercooldown;
	
        public bool destroyed;
	
	    public GameObject destroyedObj;
	
        /// <summary>
        /// Distance to the player, compared with distMin, distMax and the 15–20 band; it is forced
        /// to 0 once destroyed.
        /// </summary>
        public float dist;
	
	    public float distMax;
	
	    public float distMin;
	
	    /// <summary>
	    /// 0 selects combo, 1 ki blast, 2 dash, 3 special. Values 0 and 1 close in to distMin,
	    /// while 2 and 3 wind up from 15 to 20 units away.
	    /// </summary>
	    public int randomattack;
	
	    public LayerMask layermask;
	
	    /// <summary>
	    /// Each ray in the attack fans is this rotation applied to the previous one, so eleven rays
	    /// cover 0 to 50 degrees of yaw from targetray.forward.
	    /// </summary>
	    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
		
	    public Vector3 InitialRotaion;
	
	    public Vector3 poss;
	
	    /// <summary>
	    /// Wander target, first placed near the player and later re-rolled inside a 50-unit sphere
	    /// around the world origin at the player's height.
	    /// </summary>
	    public Vector3	pointtomove;
	
	    public float disttopoint ;
	
	    public float rot;

		public Vector3 posplayer;
		
		public float newdist;
		
	    public	GameObject[] punchseffects;
		
		public GameObject speedbody;
		
		public int inimigosmortos;
		
		public int hits;
		
		public GameObject groundSmokeSlide;
		
		public GameObject RockCrushHitImpact;
		
		/// <summary>
		/// Lets RockCrushHitImpact spawn only once per knockback; it is cleared when movetoback
		/// ends.
		/// </summary>
		public int callrockcrush;
		
		/// <summary>
		/// Falling mode: ground lock and upright correction are skipped, control is held false and
		/// the body tilts while it moves.
		/// </summary>
		public bool caindo;
		
		public Vector3 caindoRotation;
		
		/// <summary>
		/// 0 until the first falling branch runs; 1 means falling forward, 2 backward, and once set
		/// the other branch does nothing.
		/// </summary>
		public int caidoDirection;
		
	    public GameObject[] item;
	
	    /// <summary>
	    /// Makes only the first MenosVida call spawn an item, because FixedUpdate calls MenosVida
	    /// every step while vida stays at or below zero.
	    /// </summary>
	    public int call;
	
	    /// <summary>
	    /// Runs as a coroutine and needs a GameObject tagged "Player". It randomizes the yaw, fills
	    /// resistencia, hides the effect objects and picks the first attack, then holds control
	    /// false for two seconds.
	    /// </summary>
	    public IEnumerator  Start (){
	    	Player = GameObject.FindGameObjectWithTag("Player").transform;
			InitialRotaion = transform.eulerAngles;
			InitialRotaion.y = Random.Range(0, 360);
			transform.eulerAngles = InitialRotaion;
			
			resistencia	= resistenciavalue;
			
	    	destroyedObj.active = false;
	    	
	    	dasheffectobj.active = false;
	    	
	    	randomattack = Random.Range(0,4);
			
			// Example: with the player at (0,0,10), x falls between -15 and 15 and z between -5
			// and 25.
			pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15),Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));
			
			inimigosmortos	=	PlayerPrefs.GetInt("InimigosMortos");
			
	        control =	false; 
	        yield return 	new WaitForSeconds(2);
	        control =	true;
	    }
	
	    /// <summary>
	    /// Order per step: copy timers out, ground and upright locks, falling, death, wander point.
	    /// Then, unless destroyed: recovery, invulnerability, attack phases, knockback, attack
	    /// selection, windup and following. All motion is direct Translate or rotation scaled by
	    /// Time.deltaTime.
	    /// </summary>
	    public void  FixedUpdate (){
	    	// Always true, so destroyed == owf below is the same as destroyed.
	    	bool	owf = true;

			// Entries 1 to 10 are written, with movetoback going into both 8 and 9, so
			// EnemyAnimator.timers needs at least eleven slots.
			GetComponent<EnemyAnimator>().timers [1]	=	combotimer;
			GetComponent<EnemyAnimator>().timers [2] =	dashtimer;
			GetComponent<EnemyAnimator>().timers [3] =	kiblasttimer;
			GetComponent<EnemyAnimator>().timers [4] =	especialtimer;
			GetComponent<EnemyAnimator>().timers [5] =	scapetimer;
			GetComponent<EnemyAnimator>().timers [6] =	recomporresisttimer;
			GetComponent<EnemyAnimator>().timers [7] =	dist;
			GetComponent<EnemyAnimator>().timers [8] =	movetoback;
			GetComponent<EnemyAnimator>().timers [9] =	movetoback;
			GetComponent<EnemyAnimator>().timers [10] =	jumpbacktimer;
						
			inimigosmortos	=	PlayerPrefs.GetInt("InimigosMortos");
			
			// inattacktimer and jumpbacktimer are left running here, unlike the attack timers.
			if(	!control){
				dashtimer				=	0;
				
				combotimer				=	0;
				
				especialtimer			=	0;
				
				scapetimer				=	0;
				
				kiblasttimer			=	0;
				atacando				=	false;
			}
	        
			myTransform = transform;
			
			disttopoint = Vector3.Distance(myTransform.position, pointtomove);
			
			float forwardTilt, backwardTilt;
			
			//Ground Lock
			if(!caindo){
				Vector3		groundpos	=	transform.position;
				
				// The ground lock pins the height each step regardless of any vertical motion.
				groundpos.y				=	-1.53f;
				
				transform.position		=	groundpos;
			}
			
			// Except while falling, clears the z, then the x, component of the rotation quaternion,
			// not Euler angles.
			// The rotation is re-read between the two so the second clear works on the stored
			// value.
			Quaternion	uprightrot	=	transform.rotation;
			
			if(!caindo) uprightrot.z	=	0;
			
			transform.rotation		=	uprightrot;
			
			uprightrot				=	transform.rotation;
			
			if(!caindo) uprightrot.x	=	0;
			
			transform.rotation		=	uprightrot;
			
			//Falling
			if(caindo){
				control	=	false;
				
				caindoRotation.y	=	transform.rotation.y;
				
				caindoRotation.z	=	transform.rotation.z;
				
				// Falls forward only when no knockback is running; the pitch eases toward
				// caindoRotation.x at a rate of speed/2 while the body moves forward at speed.
				if(movetoback == 0){
					if(caidoDirection == 0)
						caidoDirection = 1;
					
					if(caidoDirection == 1){
						forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
						
						Vector3		fallrot	=	transform.eulerAngles;
						
						fallrot.x				=	forwardTilt;
						
						transform.eulerAngles	=	fallrot;
						
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
					}
				}
				
				// Setting movetoback to 1 every step keeps the knockback slide running while the
				// fall lasts.
				if(movetoback > 0 || destroyed == owf){
					if(caidoDirection == 0)
						caidoDirection = 2;
					
					if(caidoDirection == 2){
						movetoback	=	1;
						
						backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
						
						Vector3		fallrot	=	transform.eulerAngles;
						
						fallrot.x				=	backwardTilt;
						
						transform.eulerAngles	=	fallrot;
						
						transform.Translate(Vector3.back * Time.deltaTime * speed);
					}
				}
			}
			
			Vector3 forwardray = targetray.forward;
			
			RaycastHit hit = new RaycastHit();
			
			//Death
			if(vida<=0){
				// Runs every step while vida is at or below zero, not only once.
				MenosVida();
				destroyed = true ; 
			}
			//Destroyed - Morrendo
			if(destroyed){
		    	// A dead enemy keeps sliding backward until the delayed Destroy in MenosVida
		    	// removes it.
		    	control			=	false;
		    	
		    	destroyedObj.active	=	true;
		    	
		    	transform.Translate(- Vector3.forward * movetobackforce * Time.deltaTime);
		    	
		    	dist			=	0;
		    }
		    
		    if(Player != null){
	        	// Coming within 10 units of the wander point picks a new one, so wandering never
	        	// settles.
	        	if(disttopoint < 10){
				pointtomove = Random.insideUnitSphere * 50;
					
				pointtomove.y = Player.position.y;	
				}
			}
			
			if(!destroyed){
		    //Distance between Player and This
			    if(Player != null && recomporresisttimer == 0 && !destroyed)
        			dist = Vector3.Distance(myTransform.position, Player.position);
			
        	//Recomp-Resist
				if(resistencia<0){
				// Resistance broke: start a recovery of resistenciacooldown seconds with
				// invulnerability, and refill resistencia.
				Debug.Log("aaaaaa");

					recomporresisttimer =	resistenciacooldown;
					
					resistencia	=	resistenciavalue;
					
					invuneravel = invunecooldown;
				}
				
				if(recomporresisttimer > 0){
					recomporresisttimer -=	Time.deltaTime;
					
					control	=	false;
				}
				
				// Recovery ends on the step the timer overshoots zero. The enemy then faces a
				// random heading and flees. poss is 50 units from the enemy along that
				// heading.
				if(recomporresisttimer < 0){
					
					int randomrotscape	=	Random.Range(0,360);
					
					Vector3		newrot	=	transform.eulerAngles;
					
					newrot.y				=	randomrotscape;
					
					transform.eulerAngles	=	newrot;

					// The Scape block below then moves at dashspeed and turns toward poss, but
					// only while every attack timer is zero.
					scapetimer				=	scapecooldown;

					recomporresisttimer		=	0;
					
					poss					=	transform.position + transform.forward * 50;
					
		        	control					=	true;
					           	
        		}
			
				
			//Inv

	        	if(invuneravel > 0 ){
	        		// Clearing atacando each step while invulnerable stops any queued attack from
	        		// starting.
	        		atacando = false;
	          		
	          		//Time While Inv
	          		invuneravel -=	Time.deltaTime;
	        	}
	        	
	        	//Reset Inv Timer
				if(invuneravel <= 0)
	        		invuneravel = 0;

			//Attack Structure
			if(control == true){
					
			//AntecipationAction
				if(antecipationaction>0){
					antecipationaction	-=	Time.deltaTime;
				}
				
				// Clamped to exactly 0 because the later gates test == 0, and a small negative
				// leftover would block them.
				if(antecipationaction < 0)
					antecipationaction	=	0;
				
			//InAttackTime
				if(inattacktimer > 0){
					inattacktimer	-=	Time.deltaTime;
				}
				
			//do not attack
				if(inattacktimer <= 0)
					inattacktimer	=	 0;	
			
			//combo Cooldown
				if(invuneravel == 0 && combotimer > 0){
				
        		// Combo phase: move forward at speed and probe with 1-unit rays; the first hit
        		// starts Punchs, which zeroes combotimer and so ends the phase.
        		combotimer	-=	Time.deltaTime;
				
				// Stays 0 until a ray hits or the player is within 2 units, and stops further rays
				// and the forward step.
				int foward = 0;
				
				if(Player != null)
					posplayer	=	Player.position;
				
				newdist			=	Vector3.Distance(transform.position, posplayer);
				
				if(foward == 0){
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}

	//----------------------------------------------------
				//Lazer(tm)
				for(int i = 0; i <11;i++){
					Debug.DrawRay(targetray.position, forwardray * 1, Color.yellow);
						if(foward == 0){
							if (Physics.Raycast(targetray.position, forwardray, out hit, 1,  layermask)){
								StartCoroutine(Punchs());
								foward = 1;
							}
							forwardray = stepAngle * forwardray;
						}
				}
	//-----------------------------------------------------------------
				if ( foward ==0 && newdist	<	2){
					// Within 2 units without a ray hit, -0.1 makes the Combo block below start
					// Punchs in this same step.
					combotimer = -0.1f;
					foward = 1;
				}	

				}
				
            //Combo
            	if(combotimer < 0) {
                	// Also reached when the countdown itself overshoots zero, so the punches
                	// always fire at the end of a combo phase.
                	wait = 0;
					StartCoroutine(Punchs());
					combotimer	=	0;
            	}
            
        	//KiBlast
            	if(kiblasttimer > 0){
					kiblasttimer	-=	Time.deltaTime;
				}
				
				// Ki blast time is over: clamp it and release atacando so a new windup can begin.
				if(kiblasttimer < 0){
        			kiblasttimer = 0;
        			atacando	=	false;
				}

        	//Power Punch - Dash Attack
            	if(invuneravel == 0 && dashtimer > 0){
            	// Dash phase: move at dashspeed with rays of length raydist, and the first hit
            	// starts AttackPunch.
            	dasheffectobj.active = true;
            	
        		dashtimer -=	Time.deltaTime;

				//Dash
				
				transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
				
				int foward = 0;
				
				if(Player != null)
					posplayer	=	Player.position;
				
				newdist			=	Vector3.Distance(transform.position, posplayer);
				
	//-----------------------------------------------------------------
				for(int i = 0; i <11;i++){
					Debug.DrawRay(targetray.position, forwardray * raydist, Color.green);
						if(foward == 0)
							if (Physics.Raycast(targetray.position, forwardray, out hit, raydist,  layermask)){
								StartCoroutine(AttackPunch());
								foward = 1;
							}
						
					forwardray = stepAngle * forwardray;
				}
	//-----------------------------------------------------------------
				if ( foward ==0 && newdist	<	2){
					// Same close-range shortcut as the combo phase: the dashtimer < 0 block below
					// starts AttackPunch this step.
					dashtimer = -0.1f;
					foward = 1;
				}
				} 
				
				if(dashtimer < 0) {
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer	=	0;
            	}
        		
        		
        	//Especial
            	if(especialtimer > 0){
					especialtimer	-=	Time.deltaTime;
				}
				
				// Special time is over: clamp it and release atacando.
				if(especialtimer < 0){
        			especialtimer = 0;
        			atacando	=	false;
				}
        	
        	//hitdamage
				if(rodaraocolidirTime > 0){
					rodaraocolidirTime	-=	Time.deltaTime;
				}
				
				if(rodaraocolidirTime <= 0)
					rodaraocolidirTime	=	 0;
        	
        	//Berserker
        		if(Berserker > 0){
        			
        			// Cancels any invulnerability from a resistance break for as long as Berserker
        			// lasts.
        			invuneravel = 0;
        			
            		Berserker -=	Time.deltaTime;
				}
        	
        		if(Berserker < 0)
        			Berserker = 0;
        	

        	//Scape
				if(scapetimer > 0 && combotimer == 0 && dashtimer== 0 && especialtimer== 0 && jumpbacktimer== 0 && kiblasttimer== 0){
					// Escape only runs when no attack timer is active; the turn toward poss uses
					// Time.deltaTime as the slerp fraction, so it is gradual.
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						
					Quaternion rotation = Quaternion.LookRotation(poss - myTransform.position , transform.up * Time.deltaTime);
					
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, Time.deltaTime);
					
            		scapetimer -=	Time.deltaTime;
				}
				
				if(scapetimer < 0){
        			dasheffectobj.active = false;
        			
        			scapetimer = 0;
				}
        		
        	//jumpback
				//Limits To JumpBack
				if(transform.position.x > 25 ){jumpbacktimer = 0;}
				// A jump-back cannot start or continue more than 25 units from the origin on x or
				// z.
				if(transform.position.z > 25 ){jumpbacktimer = 0;}
				if(transform.position.x < -25 ){jumpbacktimer = 0;}
				if(transform.position.z < -25 ){jumpbacktimer = 0;}
				
				if(jumpbacktimer > 0){
					jumpbacktimer	-=	Time.deltaTime;
					
					// Moves backward at speed for jumpbackcooldown seconds.
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
			}
				
				if(jumpbacktimer < 0)
					jumpbacktimer	=	 0;
					
        	//Slide
        		if(slide > 0){
        			// True unless both combo and dash are active. The speed is slide*5 and shrinks
        			// as slide runs down, so slide 1 starts at 5 units per second.
        			if(combotimer == 0 || dashtimer == 0){
						transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
		        		slide -=	Time.deltaTime;
					}
				}
				
				if(slide < 0){
					slide	=	 0;
					
					atacando	=	false;
        		}
			}
			
			//Wait Shoot
				if(!atacando){
					// Once a windup has expired outside an attack, clearing wait lets the next
					// approach arm a new windup.
					if(atacipationactiontime<=0 && wait > 0){
						atacipationactiontime = 0;
						
						wait = 0;
					}
				
					if(atacipationactiontime<=0)
						atacipationactiontime	=	 0;
				}
					
			//ScapeRot
				if(movetoback >0){
					movetoback -= Time.deltaTime;
					
					// Applies while falling as well, since this block is outside the control
					// check.
					transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
				}
				
				if(movetoback < 0){
					movetoback	=	0;
					
					GetComponent<EnemyAnimator>().hit = false; 				
					GetComponent<EnemyAnimator>().hit1 = false; 				
					GetComponent<EnemyAnimator>().hitImpact = false; 				
					callrockcrush =	0;
        		}
				
				// Spawns the effect once, in the last 0.1 seconds of a knockback during
				// invulnerability, as a child of the enemy.
				if(callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1){
	        		callrockcrush++;
	        		
	        		GameObject	rockcrushhit = (GameObject)Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
	        		
	        		rockcrushhit.transform.parent = transform;
	        	}
						
			//ATACK SYSTEM === ATACK SYSTEM === ATACK SYSTEM === ATACK SYSTEM
				
				//PRIMARY ATTACK SYSTEM
				if(control == true && antecipationaction == 0){
				// Types 0 and 1 walk toward pointtomove while farther than distMin from the
				// player, turning at a rate set by rot.
				if(randomattack == 0 || randomattack == 1)
					if(!atacando && invuneravel == 0 && inattacktimer == 0  && dist > distMin && scapetimer == 0 && slide == 0){  
						transform.Translate(Vector3.forward * speed * Time.deltaTime); 

						Quaternion rotation = Quaternion.LookRotation(pointtomove - myTransform.position , transform.up * Time.deltaTime);
					 	
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, Time.deltaTime * this.rot );
					}
				
				//Secondary Attack System
				if(randomattack == 2 || randomattack == 3){
				int null1 = 0;
					
					// Types 2 and 3 react to a player inside distMin when idle: 0 escapes, 1 jumps
					// back, 2 starts a combo. Each also sets a 2-second pause.
					if(!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer== 0 && especialtimer== 0 && kiblasttimer== 0  && null1 == 0 ){
						
						// An integer draw with an exclusive upper bound, so the result is 0, 1 or
						// 2.
						int		ramdomActionSPecials	=	Random.Range(0,3);
						
						Debug.Log(ramdomActionSPecials);
						
						if(ramdomActionSPecials == 0){
							scapetimer				=	scapecooldown;
		
							antecipationaction	=	2;
						}
						
						if(ramdomActionSPecials == 1){
							jumpbacktimer				=	jumpbackcooldown;
							
							antecipationaction	=	2;
						}
						
						if(ramdomActionSPecials == 2){
							antecipationaction	=	2;
						
							atacando				=	true;
					
							Combo();
						}						
						
						null1++;
						
						Debug.Log(null1);
					}
						
					// Otherwise types 2 and 3 wander like the primary system.
					if(!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0  && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0){
						transform.Translate(Vector3.forward * speed * Time.deltaTime); 

						Quaternion rotation = Quaternion.LookRotation(pointtomove - myTransform.position , transform.up * Time.deltaTime);
					 	
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, Time.deltaTime * this.rot );
					}
				}
			}
				
				//AntecipationControl
				if(control == true && antecipationaction == 0){
					if(invuneravel == 0 && scapetimer == 0 ) {
						if(atacipationactiontime == 0){
							// Types 0 and 1 arm the windup inside distMin. The first armed step
							// sets the timer from the table and atacando, wait then holds it, and
							// leaving range clears both.
							if(randomattack == 0 || randomattack == 1)
							if(dist < distMin){
								Debug.Log("area1");
								if(inattacktimer == 0 ){
									if(wait == 0){
			            			// Example: with entry 1 at 0.8, the ki blast starts on the
			            			// step after the countdown passes below zero, about 0.8
			            			// seconds later.
			            			atacipationactiontime	=	atacipationactioncooldown[randomattack];
										atacando			=	true;
										Debug.Log("area2");
									}
									wait = 1;
									Debug.Log("area3");
								}
							}else{
								wait = 0;
								atacando = false;}
						}
						
						if(atacipationactiontime == 0){
							if(randomattack == 2 || randomattack == 3)
							if(dist > 15 && dist < 20){
								Debug.Log("area1");
								if(inattacktimer == 0 ){
									if(wait == 0){
									atacipationactiontime	=	atacipationactioncooldown[randomattack];
										atacando			=	true;
										Debug.Log("area2");
									}
									wait = 1;
									Debug.Log("area3");
								}
							}else{
								wait = 0;
								atacando = false;}
						}
						
					// Attack start pos
						if(atacando && atacipationactiontime < 0 && inattacktimer == 0 ){
							// Each attack starts only if every other attack timer is idle;
							// otherwise the windup is dropped by the reset below and atacando
							// stays true.
							if(randomattack == 0 && kiblasttimer == 0 && dashtimer== 0 && especialtimer== 0 && jumpbacktimer== 0 && scapetimer== 0 && combotimer == 0)
								Combo();
							if(randomattack == 1 && combotimer == 0 && dashtimer== 0 && especialtimer== 0 && jumpbacktimer== 0 && scapetimer== 0 && kiblasttimer == 0)
								StartCoroutine(Kiblast());
							if(randomattack == 2 && combotimer == 0 && kiblasttimer== 0 && especialtimer== 0 && jumpbacktimer== 0 && scapetimer== 0 && dashtimer == 0)
								StartCoroutine(Dash());
							if(randomattack == 3 && combotimer == 0 && kiblasttimer== 0 && dashtimer== 0 && jumpbacktimer== 0 && scapetimer== 0 && especialtimer == 0)
								StartCoroutine(Especial());
								
								//delay between other attack	
							atacipationactiontime = 0;	
						}
					}
						
					//AntecipationControl
					if(atacipationactiontime > 0)
						atacipationactiontime	-=	Time.deltaTime;
				}
				
			//Follow System
			if(control == true){
				//SimpleFollowIGuess = Primary AttackAtacipateFurahh!
				if(randomattack == 0 || randomattack == 1)
					if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax){
						if(Player != null){
							// Primary types turn toward the player within distMax at rotspeed, but
							// only outside every attack phase.
							Quaternion rotation1 = Quaternion.LookRotation(Player.position - myTransform.position , transform.up * Time.deltaTime);
								
							transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation1, rotspeed * Time.deltaTime);	
				    	}
					}
				//SimpleFollow IGuess = Secondary AttackAtacipateFurahh!
				if(randomattack == 2 || randomattack == 3)
					if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20){
						if(Player != null){
							// Secondary types turn toward the player within a fixed 20 units.
							Quaternion rotation2 = Quaternion.LookRotation(Player.position - myTransform.position , transform.up * Time.deltaTime);
								
							transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation2, rotspeed * Time.deltaTime);	
				    	}
					}
					
				// During any windup the enemy keeps facing the player whatever the attack type.
				if( !atacando && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && atacipationactiontime > 0)
					if(Player != null){
						Quaternion rotation3 = Quaternion.LookRotation(Player.position - myTransform.position , transform.up * Time.deltaTime);
							
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation3, rotspeed * Time.deltaTime);	
					}
			}
			}
	}
	    
	    /// <summary>
	    /// Runs as a coroutine so hits can be reset 0.05 seconds later; a nonzero hits count lets
	    /// at most one damaging hit land in that window.
	    /// </summary>
	    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
		{

		    // A "Fire" contact turns the enemy to a random yaw within 50 degrees either side of
		    // hitrot's yaw and blocks following for rodaraocolidirCooldown seconds.
		    if(rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire"){
				rodaraocolidirTime	=	rodaraocolidirCooldown;
				
				Quaternion		hitrot	=	Quaternion.LookRotation( - transform.position , colliderTrigger.transform.position );
				
				transform.rotation		=	Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);	
			}
		
		    // KiBlastStun ignores invulnerability: it costs 1 resistance and half a knockback but
		    // no vida.
		    if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		    {
		        resistencia -=	1;
		        
		        hits++;

		        movetoback	=	movetobackcooldown[0]/2;
			}
			    
			// The hits below land only when the enemy is not invulnerable.
			if(invuneravel == 0){
	    		//Impulso Pesado Proximo
			    if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			    {
			    control = false;

			        vida--;
			        
			        hits++;
			        
			        GetComponent<EnemyAnimator>().hit1 = true;
			        
					control = true;
					
					// ImpulsePunch costs 1 vida and 4 resistance, applies a full knockback and
					// attaches ground smoke to the enemy.
					resistencia -= 4;
					
					movetoback	=	movetobackcooldown[0];
			    
			    	GameObject	slidesmoke =	(GameObject)Instantiate (groundSmokeSlide, transform.position, transform.rotation);
		        			
				    slidesmoke.transform.parent = transform;
			    }
    			
			    //Impulso Pesado Proximo
			    if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			    {
				// ImpulseKiblast costs 1 vida and 1 resistance with a full knockback.
				resistencia -=	1;
				
					vida--;
			        
			        hits++;
			        
			        GetComponent<EnemyAnimator>().hit = true;
					
					movetoback	=	movetobackcooldown[0];
			    }
			    
			    //KiBlast Impulse
			    if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
			    {
			        // ImpulseEspecial still lands during Berserker or escape: it cancels every
			        // attack phase and Berserker, costs 4 resistance and 1 vida, and uses the
			        // second knockback length.
			        dashtimer				=	0;
			        
			        combotimer				=	0;
			        
			        especialtimer			=	0;
			        
			        kiblasttimer			=	0;
			        
			        jumpbacktimer			=	0;
			        
			        scapetimer				=	0;

    				dasheffectobj.active = false;
    				
			        Berserker				=	0;
			        atacando				=	false;
			        
					resistencia -=	4;

					vida--;
			        
			        hits++;
			        
			        GetComponent<EnemyAnimator>().hitImpact = true;
					
					movetoback	=	movetobackcooldown[1];
			    }
			}
			
			yield return new WaitForSeconds(0.05f);
			
			// Reopens the window for the next damaging hit.
			hits	=	0;
		}
	    
	    /// <summary>
	    /// Opens the combo phase for combocooldown seconds with a matching inattacktimer; it is
	    /// called directly, not as a coroutine.
	    /// </summary>
	    public virtual void  Combo (){
	
			antecipationaction		=	2;
			
	        combotimer				=	combocooldown;
			
			inattacktimer			=	combotimer;
	        
	    }
	    
	    /// <summary>
	    /// Ends the combo phase at once. It spawns comboObj at target when control is held and the
	    /// enemy is not invulnerable, then shows punchseffects 0 to 3 in turn, so it needs at least
	    /// four entries.
	    /// </summary>
	    public virtual IEnumerator  Punchs (){
	        combotimer = 0;
	        
	        GetComponent<EnemyAnimator>().combo = true;
	        
	        int	randanim	=	0;
	        
	        if(control && invuneravel == 0){
				GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
			
				combo.transform.parent = transform;
			}
			
			// Each pass waits 0.1 seconds, shows effect r, waits 0.1 seconds and hides it, so the
			// four punches take about 0.8 seconds with speedbody hidden.
			for(int r = 0; r < 4; r++){
				speedbody.active	=	false;
				
				if(r == 0){
					yield return new WaitForSeconds(0.1f);
					
					punchseffects[r].active	=	true;
				}
				
				if(r == 1){
					yield return new WaitForSeconds(0.1f);
				
					punchseffects[r].active	=	true;
				}
				
				if(r == 2){
					yield return new WaitForSeconds(0.1f);
					
					punchseffects[r].active	=	true;
				}
				
				if(r == 3){
					yield return new WaitForSeconds(0.1f);
					
					punchseffects[r].active	=	true;
				}
				
				yield return new WaitForSeconds(0.1f);
				
				punchseffects[r].active	=	false;
				
				Debug.Log(randanim);
			}
			
			speedbody.active = true;

			// The next attack is picked before the final 0.5-second pause that releases atacando.
			randomattack = Random.Range(0,4);
			
			yield return new WaitForSeconds(0.5f);
		    atacando	=	false;
	        
	        GetComponent<EnemyAnimator>().combo = false;
			
			wait = 0;
	    }
	    
	    /// <summary>
	    /// kiblasttimer counts down in FixedUpdate alongside this wait; the projectile spawns at
	    /// target after kiblastcooldown seconds only if control is held and the enemy is not
	    /// invulnerable.
	    /// </summary>
	    public virtual IEnumerator  Kiblast (){	
	        antecipationaction	=	antecipationactioncooldown;
	        
	        kiblasttimer		=	kiblastcooldown;
	        
	        inattacktimer		=	kiblastcooldown;
	        
			yield return new WaitForSeconds (kiblastcooldown);
			
			if(control && invuneravel == 0)
				Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			
			randomattack = Random.Range(0,4);
			
			wait = 0;
	    }
	    
	    /// <summary>
	    /// Sets Berserker for the whole move, spawns especialObj one second in if allowed, and ends
	    /// especialcooldown seconds after starting.
	    /// </summary>
	    public virtual IEnumerator  Especial (){
	    	antecipationaction		=	antecipationactioncooldown;
			
			GetComponent<EnemyAnimator>().especial	=	true;
			
	        Berserker				=	Berserkercooldown;
	        
	        especialtimer			=	especialcooldown;
	        
	        inattacktimer			=	especialcooldown;
			
			yield return new WaitForSeconds(1);
			
			if(control && invuneravel == 0)
				Instantiate(especialObj, target.transform.position, target.transform.rotation);
			
			
			yield return new WaitForSeconds(especialcooldown - 1);
			
			randomattack = Random.Range(0,4);
				
			GetComponent<EnemyAnimator>().especial	=	false;
    	   	wait = 0;
	    }
	    
	    /// <summary>
	    /// Holds the pause one second longer than the one-second delay, then opens the dash phase
	    /// with Berserker and a matching inattacktimer.
	    /// </summary>
	    public virtual IEnumerator  Dash (){
	        antecipationaction		=	antecipationactioncooldown + 1;
	        
	        yield return new WaitForSeconds(1);
	        
	        Berserker				=	Berserkercooldown;
	        
	        dashtimer		    	=	dashcooldown;
	        
	        inattacktimer			=	dashcooldown;
	   	}
	    
	    /// <summary>
	    /// Ends the dash phase, plays the power punch for 0.5 seconds and spawns dashObj if
	    /// allowed. It then resets the windup state and picks a new attack.
	    /// </summary>
	    public virtual IEnumerator  AttackPunch (){
			
			antecipationaction		=	antecipationactioncooldown;
			
			dashtimer				=	0;
	        
			GetComponent<EnemyAnimator>().powerPunch = true;
				
			if(control && invuneravel == 0)
				Instantiate(dashObj, target.transform.position, target.transform.rotation);
			
			yield return new WaitForSeconds (0.5f);
		
			GetComponent<EnemyAnimator>().powerPunch = false;
			
			atacipationactiontime	=	0;
			
	    atacando	=	false;
	    
			wait = 0;
			
			dasheffectobj.active = false;
			
			randomattack = Random.Range(0,4);
	        }
	    
	    public virtual void  MenosVida (){
	   		int ramdomItem=0;
			
			if (call == 0){
				// The integer upper bound is exclusive, so any index of item can be chosen; item
				// must not be empty.
				ramdomItem = Random.Range(0,item.Length);
			
				Instantiate(item[ramdomItem], myTransform.position, item[ramdomItem].transform.rotation);
			}
			
			call++;
			
	        // Removal is delayed one second so the death slide in FixedUpdate plays first.
	        Destroy(gameObject, 1);
	        
	    }
}
