/*
 * Drives a boss enemy each physics step with countdown timers. Using its distance to the player,
 * it wanders toward random points, turns to face the player, then winds up and launches one of
 * four attacks chosen by randomattack: combo punches, ki blast, dash or special. Each attack sets
 * its own timer together with inattacktimer and antecipationaction, and a new attack launches only
 * while the other attack timers are zero. Coroutines spawn the attack objects after a delay, then
 * pick a new randomattack and clear wait. OnTriggerEnter takes hits that lower vida and
 * resistencia and start a knockback; when resistencia drops below zero, the boss loses control for
 * a recovery time and then escapes on a random heading. The timers and the hit and attack flags
 * are mirrored into the sibling EnemyAnimatorAdventure component.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
[Serializable]
public class CauliflaEnemyAnimatorAdventureBoss : MonoBehaviour
	{
	public bool control;
	public bool atacando;
	/// <summary>
	/// Hit points. Each ImpulsePunch, ImpulseKiblast or ImpulseEspecial trigger takes one, and at
	/// zero or below FixedUpdate calls MenosVida and marks the boss destroyed.
	/// </summary>
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Seconds of invulnerability left. While above zero, the hits in OnTriggerEnter that require
	/// invuneravel == 0 are ignored and atacando is cleared each step; Berserker holds it at zero.
	/// </summary>
	public float invuneravel = 0;
	public float invunecooldown;
	/// <summary>
	/// Stagger meter. It starts at resistenciavalue and drops by 1 or 4 per hit; once below zero it
	/// starts the recovery and is refilled. Example: with resistenciavalue 5, two ImpulsePunch hits
	/// give 5-4-4 = -3, which triggers recovery.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Recovery countdown. While it is positive, control is off and dist is frozen; on the step it
	/// goes negative, the boss turns to a random heading and starts an escape.
	/// </summary>
	public float recomporresisttimer = 0;
	public float resistenciacooldown;
	
	public float speed;
	public float rotspeed;
	public float dashspeed;
	public GameObject target;
	public Transform targetray;
	public float raydist;
	public float inattacktimer = 0;
	public float combotimer = 0;
	public float combocooldown;
	public GameObject comboObj;
	public float dashtimer = 0;
	public float dashcooldown;
	public GameObject dashObj;
	public GameObject dasheffectobj;
	public float kiblasttimer = 0;
	public float kiblastcooldown;
	public GameObject kiblastObj;
	public float especialtimer = 0;
	public float especialcooldown;
	public GameObject especialObj;
	public float movetoback=0;
	/// <summary>
	/// Knockback durations by hit type: index 0 for punch and ki blast hits (half of it for a stun)
	/// and index 1 for the special, so at least two entries are needed.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	
	public float atacipationactiontime;
	/// <summary>
	/// Windup time before an attack, indexed by randomattack, so it needs at least four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Latch that is set to 1 once a windup has started, so the windup time is set only once until
	/// an attack coroutine or leaving the attack range clears it.
	/// </summary>
	public int wait = 0;
	public float waitreturn;
	public float antecipationaction;
	public float antecipationactioncooldown;
	
	public float scapetimer;
	public float scapecooldown;
	public float jumpbacktimer = 0;
	public float jumpbackcooldown;
	public float slide = 0;
	public float slidecooldown;
	/// <summary>
	/// While positive, the boss ignores the Berserker-gated hits in OnTriggerEnter and its
	/// invulnerability is held at zero. Especial and Dash set it.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	
	
	public bool destroyed = false;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin = 0;
	/// <summary>
	/// Chosen attack: 0 combo, 1 ki blast, 2 dash, 3 special. Random.Range with ints excludes the
	/// maximum, so the values run from 0 to 3.
	/// </summary>
	public int randomattack = 0;
	public LayerMask layermask;
	/// <summary>
	/// Turns a ray 5 degrees about the world up axis. The sweeps cast 11 rays at 0, 5, ... 50
	/// degrees from targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public Vector3 InitialRotaion;
	public Vector3 poss;
	public bool moveinfixedarea;
    public Vector3 initialPosition;
    public float areasize;
    /// <summary>
    /// Wander target. When moveinfixedarea is set, it is replaced once the boss comes within 10
    /// units of it.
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
    /// Counts hits taken in the current 0.05 second window of OnTriggerEnter; while it is nonzero,
    /// no further gated hit counts.
    /// </summary>
    public int hits;
	public GameObject groundSmokeSlide;
	
	
	public GameObject RockCrushHitImpact;
	/// <summary>
	/// Number of rock crush impacts spawned in the current knockback; it is reset to zero when the
	/// knockback ends.
	/// </summary>
	public int callrockcrush;
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// Fall direction latch: 0 not chosen, 1 forward, 2 backward. Once set, the fall keeps going
	/// the same way.
	/// </summary>
	public int caidoDirection;
	public GameObject esfera;
	/// <summary>
	/// Number of MenosVida calls; only the first one spawns esfera.
	/// </summary>
	public int call;

	public virtual void Start ()
	{
		// Requires an object tagged Player to exist when the boss starts.
		Player = (GameObject.FindGameObjectWithTag("Player")).transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0,4);
		
		initialPosition = transform.position;
		// First wander target: within 15 units of the spawn point on x and z, at the player's
		// height.
		pointtomove = new Vector3(UnityEngine.Random.Range(initialPosition.x-15,initialPosition.x+15),Player.position.y,UnityEngine.Random.Range(initialPosition.z-15,initialPosition.z+15));

		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		
	}
	public virtual void FixedUpdate()
	{
		// This runs every step, so any state that clears control below must clear it again each
		// step to keep the boss out of control.
		if(!GetComponent<InicialAnimAdventureMode>().active)
		control=true;
		if(control==true)
		{
			// Index 7 receives dist, and indexes 8 and 9 both receive movetoback; the timers array
			// needs at least 11 entries.
			GetComponent<EnemyAnimatorAdventure>().timers[1] = combotimer;
			GetComponent<EnemyAnimatorAdventure>().timers[2] = dashtimer;
			GetComponent<EnemyAnimatorAdventure>().timers[3] = kiblasttimer;
			GetComponent<EnemyAnimatorAdventure>().timers[4] = especialtimer;
			GetComponent<EnemyAnimatorAdventure>().timers[5] = scapetimer;
			GetComponent<EnemyAnimatorAdventure>().timers[6] = recomporresisttimer;
			GetComponent<EnemyAnimatorAdventure>().timers[7] = dist;
			GetComponent<EnemyAnimatorAdventure>().timers[8] = movetoback;
			GetComponent<EnemyAnimatorAdventure>().timers[9] = movetoback;
			GetComponent<EnemyAnimatorAdventure>().timers[10] = jumpbacktimer;
		}
	
	inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// With control off, the attack timers are zeroed and the attacking flag is released each
		// step, so no attack movement continues during the intro, recovery, a fall or death.
		if(control==false || caindo || destroyed || recomporresisttimer > 0)
		{
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer= 0;
			atacando = false;
		}
		
		
		/// inimigo verificar posição no raio de aceitação 
		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		
		
		// Falling: the boss drifts forward while no knockback is running, or backward if one is
		// running or it is destroyed. caidoDirection keeps whichever was chosen first.
		if(caindo)
		{
			control=false;
			caindoRotation.y=transform.rotation.y;
			caindoRotation.z=transform.rotation.z;
			if(movetoback == 0)
			{
				if(caidoDirection == 0)
				{
					caidoDirection = 1;
				}
				if(caidoDirection == 1)
				{
					float forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);
					transform.eulerAngles = new Vector3(forwardTilt, transform.eulerAngles.y,transform.eulerAngles.z);
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			
			if(movetoback > 0 || destroyed == true)
			{
				if(caidoDirection == 0)
				{
					caidoDirection = 2;
				}
				if(caidoDirection == 2)
				{
					// Holding movetoback at 1 keeps the knockback alive, so the forward branch
					// above stays off for the rest of the fall.
					movetoback = 1;
					float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed/2);
					transform.eulerAngles = new Vector3(backwardTilt, transform.eulerAngles.y,transform.eulerAngles.z);
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			
			}
			// In every state the boss is pinned to height -1.53, and the x and z quaternion
			// components are zeroed, leaving only a turn about the up axis.
			transform.position = new Vector3(transform.position.x,-1.53f,transform.position.z);
			transform.rotation = new Quaternion(transform.rotation.x,transform.rotation.y,0,transform.rotation.w);
			transform.rotation = new Quaternion(0,transform.rotation.y,transform.rotation.z,transform.rotation.w);
		}
		else
		{
			transform.position = new Vector3(transform.position.x,-1.53f,transform.position.z);
			transform.rotation = new Quaternion(transform.rotation.x,transform.rotation.y,0,transform.rotation.w);
			transform.rotation = new Quaternion(0,transform.rotation.y,transform.rotation.z,transform.rotation.w);
			
		} 
		
		
		/// raycasts vision
		/// criar colliders para anulação de ataques
		Vector3 forward = targetray.forward;
		RaycastHit hit = new RaycastHit();
		
		
		
		/// tempo de invencibilidade após derrotar inimigo
		if(vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		
		if(destroyed == true)
		{
			control=false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}
		
		if(moveinfixedarea == true)
		{
			if(disttopoint < 10)
			{
			// New point within areasize of the spawn point, at the player's height.
			pointtomove = initialPosition + UnityEngine.Random.insideUnitSphere * areasize;
			pointtomove.y = Player.position.y;
			
			}
		}
		// ficar perto do player
		if(!destroyed)
		{
			/// distância do player
			if (Player != null && recomporresisttimer == 0 && !destroyed)
			dist = Vector3.Distance(myTransform.position, Player.position); 
			
			
			
			/// anular ataques
			if(resistencia < 0)
			{
				// Stagger: starts the recovery, refills the meter and grants invunecooldown
				// seconds of invulnerability.
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			
			
			
			/// tempo de recomposição
			if(recomporresisttimer > 0)
			{
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			
			
			
			
			
			// Recovery just ended. poss is a point 50 units ahead of the boss along the new
			// random heading, and the escape dash steers toward it.
			if(recomporresisttimer < 0)
			{
				
   		    InitialRotaion.y = UnityEngine.Random.Range(0,360);
			transform.eulerAngles = InitialRotaion;
			scapetimer = scapecooldown;
			recomporresisttimer = 0;
			poss = transform.position + transform.forward * 50;
			control = true;
			}
			
			
			
			/// tempo de espera para punch antes de resetar para atacar outra vez
			if(invuneravel > 0)
			{
			// The value is clamped to zero below because other checks test invuneravel == 0.
			atacando = false;
			invuneravel-= Time.deltaTime;
			}
			
			if(invuneravel < 0)
			invuneravel = 0;
			
			
			/// combo tempo
			if(control == true)
			{
			// Counting down and clamping to exactly zero matters, because later checks test these
			// timers with == 0.
			if(antecipationaction > 0)
			antecipationaction -= Time.deltaTime;
			if(antecipationaction < 0)
			antecipationaction = 0;
			
			if(inattacktimer > 0)
			inattacktimer -= Time.deltaTime;
			if(inattacktimer < 0)
			inattacktimer = 0;
			 
			// Combo charge: the boss runs forward at speed and sweeps 11 rays of length 1 across
			// 50 degrees. The first ray hit starts Punchs, which zeroes combotimer and ends the
			// charge.
			if(invuneravel == 0  && combotimer > 0 )
			{
				
				combotimer -= Time.deltaTime;
				///punchs attack;
				int isdisable = 0;
				
				/// atualizar última distância da ultima posição do player
				if (Player != null)
				posplayer = Player.position;
				newdist = Vector3.Distance(transform.position, posplayer);
                
                
				if (isdisable == 0)
                transform.Translate(Vector3.forward * Time.deltaTime * speed);
				
				for(int i = 0 ; i < 11 ; i++)
				{
					Debug.DrawRay(targetray.position, (forward * 1),(Color.yellow));
						if (isdisable== 0)
						{
						if (Physics.Raycast(targetray.position, forward, out hit, 1f, layermask))
						{
							StartCoroutine(Punchs());
							isdisable = 1;
						}
						forward = stepAngle * forward;
						}
				}
				
					// With no ray hit but the player under 2 units away, -0.1 sends the combo to
					// the end branch below, which fires Punchs at once.
					if (isdisable == 0 && newdist <2)
					{
						combotimer = -0.1f;
						isdisable = 1;
					}
			}
			
			// A charge that runs out its time also lands here and ends in Punchs.
			if(combotimer < 0)
			{
				wait = 0;
				StartCoroutine(Punchs());
				combotimer = 0;
			}
			
			if(kiblasttimer > 0)
			kiblasttimer -= Time.deltaTime;
			// The ki blast timer running out releases atacando. Kiblast spawns its blast after the
			// same delay.
			if(kiblasttimer < 0)
			{
				atacando = false;
				kiblasttimer = 0;
			}
			
						
			// Dash run: it works like the combo charge but at dashspeed with rays of raydist. It
			// ends in AttackPunch on a ray hit, within 2 units of the player, or when dashtimer
			// runs out.
			if(invuneravel == 0 && dashtimer > 0 )
			{
				dasheffectobj.active = true;
				dashtimer -= Time.deltaTime;
				transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
				///punchs attack;
				int isdisable = 0;
				
				
				
				/// atualizar última distância da ultima posição do player
				if (Player != null)
				posplayer = Player.position;
				newdist = Vector3.Distance(transform.position, posplayer);
				
                
				for(int i = 0 ; i < 11 ; i++)
				{
					Debug.DrawRay(targetray.position, (forward * raydist),(Color.green));
						if (isdisable== 0)
						{
						if (Physics.Raycast(targetray.position, forward, out hit, raydist, layermask))
						{
							StartCoroutine(AttackPunch());
							isdisable = 1;
						}
						forward = stepAngle * forward;
						}
				}
				
					if (isdisable == 0 && newdist < 2 )
					{
						dashtimer = -0.1f;
						isdisable = 1;
					}
				
				
				
			}
			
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
			
			
			
			// Berserker holds invulnerability at zero, so the attack steps gated on invuneravel ==
			// 0 keep running.
			if(Berserker > 0)
			{
				invuneravel = 0;
				Berserker -= Time.deltaTime;
			}
			if(Berserker < 0)
			Berserker = 0;
			
			// Escape dash: it runs only when no other attack timer is active. The boss rushes at
			// dashspeed and turns slowly toward poss, with deltaTime as the Slerp weight.
			if(scapetimer > 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0
				&& kiblasttimer == 0)
			{
				dasheffectobj.active = true;
				transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
				Quaternion face = Quaternion.LookRotation(poss - myTransform.position,(transform.up) * Time.deltaTime);
				transform.rotation = Quaternion.Slerp(myTransform.rotation, face, Time.deltaTime );
				scapetimer-= Time.deltaTime;
			}
			
			if(scapetimer < 0)
			{
				
				dasheffectobj.active = false;
				scapetimer = 0;
			}
			
			
			// Beyond 25 units from the origin on x or z, the jump back is cancelled, so the
			// backward hop stops at that square's edge.
			if( transform.position.x > 25)
			{
				jumpbacktimer = 0;
			}
			if( transform.position.z > 25)
			{
				jumpbacktimer = 0;
			}
			if( transform.position.x < -25)
			{
				jumpbacktimer = 0;
			}
			if( transform.position.z < -25)
			{
				jumpbacktimer = 0;
			}
			
			if(jumpbacktimer > 0)
			{
				jumpbacktimer-= Time.deltaTime;
				transform.Translate(-Vector3.forward * Time.deltaTime * speed);
			}
			
			if(jumpbacktimer < 0)
			{
				jumpbacktimer = 0;
			}
			
			// Slide pushes the boss forward at slide*5 units per second while it decays; for
			// example, slide 0.4 starts at 2 units per second. When it passes zero, atacando is
			// released.
			if(slide > 0 )
			{
				if(combotimer == 0 || dashtimer == 0)
				{
				transform.Translate(Vector3.forward * Time.deltaTime * slide *5);
				slide-= Time.deltaTime;
				}
				
			}
			if(slide < 0)
			{
				slide = 0;
				atacando = false;
			}
			}
			/// decidir attaques se false, true ou 
			if(!atacando)
			{
				// Clears the windup latch once the windup has run out while the boss isn't
				// attacking.
				if(atacipationactiontime <= 0 && wait > 0)
				{
					atacipationactiontime = 0;
					wait = 0;
				}
		
				if(atacipationactiontime < 0)
				atacipationactiontime = 0;
				
			}
			
			
			
			/// voltar ao player
			if(movetoback > 0)
			{
			// Knockback: the boss slides backward at movetobackforce for movetoback seconds. When
			// it ends, the hit flags on EnemyAnimatorAdventure are cleared and the rock crush
			// count is reset.
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce  * Time.deltaTime);
			}
			
			if(movetoback < 0)
			{
			movetoback = 0;
			GetComponent<EnemyAnimatorAdventure>().hit = false;
			GetComponent<EnemyAnimatorAdventure>().hit1 = false;
			GetComponent<EnemyAnimatorAdventure>().hitImpact = false;
			callrockcrush=0;
			}
			
			
			// During invulnerability, one RockCrushHitImpact is spawned per knockback in its last
			// 0.1 seconds, parented to the boss so it moves with it.
			if(callrockcrush == 0)
			{
				if(invuneravel > 0)
				{
					if(movetoback > 0)
					{
						if(movetoback < 0.1f)
						{
							callrockcrush ++;
							GameObject RockCrushHit = Instantiate(RockCrushHitImpact,transform.position,transform.rotation);
							RockCrushHit.transform.parent = transform;
						}
						
					}
						
				}
			}
			
			
			
			
			/// ritmo ao atacar // attack with ritmo
			if(control == true)
			{
				// antecipationaction is a pause after each attack choice; movement and new choices
				// wait until it reaches zero.
				if(antecipationaction == 0)
				{
					// For types 0 and 1, an idle boss farther than distMin walks forward and turns
					// toward pointtomove at rate rot.
					if( randomattack == 0 || randomattack == 1)
					{
					if(atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
					{
					
					transform.Translate(Vector3.forward * speed  * Time.deltaTime);
						Quaternion face = Quaternion.LookRotation(pointtomove - myTransform.position,(transform.up) * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, face, rot * Time.deltaTime );
					}
					}
					// For types 2 and 3, an idle boss closer than distMin randomly escapes, jumps
					// back or starts a combo, each followed by a 2 second pause. Farther out, it
					// wanders like types 0 and 1.
					if(randomattack == 2 || (randomattack == 3))
					{
						int conalhos = 0;
						if(atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 
						   && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0 && conalhos == 0)
						{
							int rand = UnityEngine.Random.Range(0,3);
							Debug.Log(rand);
							if(rand == 0)
							{
								// The escape steers toward poss as it was last set when a recovery
								// ended.
								scapetimer = scapecooldown;
								antecipationaction = 2;
							}
							if(rand == 1)
							{
								jumpbacktimer = jumpbackcooldown;
								antecipationaction = 2;
							}
							if(rand == 2)
							{
								antecipationaction = 2;
								atacando = true;
								Combo ();
							}
							conalhos++;
							Debug.Log(conalhos);
						}
					
						if(atacando == false && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 
						   && slide == 0)
						{
							
							transform.Translate(Vector3.forward * speed  * Time.deltaTime);
							Quaternion face = Quaternion.LookRotation(pointtomove - myTransform.position,(transform.up) * Time.deltaTime);
							transform.rotation = Quaternion.Slerp(myTransform.rotation, face, rot * Time.deltaTime );
						}
					}
				}
				
			}
			
			
			
			
			/// atacar randomico após tempo parado
			 if(control == true)
			{
				 if(antecipationaction == 0)
				 {
				if(invuneravel == 0 && scapetimer == 0)
				{
					// Windup: types 0 and 1 start one when farther than distMin, types 2 and 3
					// only between 15 and 20 units. Leaving that range clears the latch and
					// atacando.
					if(atacipationactiontime == 0)
					{
						if( randomattack == 0 || randomattack == 1)
						{
					if(dist > distMin)
					{
						Debug.Log("area1");
						if(inattacktimer == 0)
						{
							if(wait == 0)
							{
								// atacipationactiontime counts down at the end of this block and
								// goes negative when the windup ends, which is the condition the
								// launch check below looks for.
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
						
						if( randomattack == 2 || randomattack == 3)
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
					}
					// Launch: once the windup has gone below zero, the chosen attack starts if no
					// other attack timer is running, and the windup is zeroed either way. Example:
					// with a 1.2 s windup, the value turns slightly negative after about 1.2 s of
					// steps and, for type 1, Kiblast starts.
					if(atacando == true && atacipationactiontime < 0 && inattacktimer == 0)
					{
						//punchs
					if(randomattack == 0 && kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 
						&& jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
						{
							Combo ();
							atacipationactiontime = 0;
						}
						if(randomattack == 1 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 
						&& jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
						{
							StartCoroutine(Kiblast());
							atacipationactiontime = 0;
						}
						if(randomattack == 2 && combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 
						&& jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
						{
							StartCoroutine(Dash());
							atacipationactiontime = 0;
						}
						if(randomattack == 3 && combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 
						&& jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
						{
							StartCoroutine(Especial());
							atacipationactiontime = 0;
						}
						atacipationactiontime = 0;
					}
					
					
				}
				 
				 }
				 
					// This countdown also runs during antecipationaction, so a windup keeps
					// progressing through the pause.
					if(atacipationactiontime > 0)
					atacipationactiontime -= Time.deltaTime;
			}
			
			
			
			/// rodear player antes de atacar // go around about player before attack
			 if(control == true)
			{
				// Facing: an idle boss turns toward the player at rotspeed when within distMax
				// (types 0 and 1) or within 20 units (types 2 and 3).
				if(randomattack == 0 || randomattack == 1)
				if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0
				&& dist < distMax)
				{
					Quaternion faceplayer = new Quaternion();
					if (Player != null)
					faceplayer = Quaternion.LookRotation(Player.position - myTransform.position,(transform.up) * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, faceplayer, rotspeed * Time.deltaTime );
				}
				if(randomattack == 2 || randomattack == 3)
				if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0
				&& dist < 20)
				{
					Quaternion faceplayer = new Quaternion();
					if (Player != null)
					faceplayer = Quaternion.LookRotation(Player.position - myTransform.position,(transform.up) * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, faceplayer, rotspeed * Time.deltaTime );
				}
				
				
				
				// The boss also faces the player while a windup is still counting down but
				// atacando has been cleared.
				if(!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && atacipationactiontime > 0)
				{
					Quaternion faceplayer = new Quaternion();
					if (Player != null)
					faceplayer = Quaternion.LookRotation(Player.position - myTransform.position,(transform.up) * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, faceplayer, rotspeed * Time.deltaTime );
				}
			}
		}
	}
	
	
	/// <summary>
	/// Unity runs this coroutine on each trigger entry. The hits counter it raises blocks further
	/// gated hits until this call clears it 0.05 seconds later.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
	///comandos de atack contra player //attack commands
	if(rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
	{
			// Fire: turns to a random yaw within 50 degrees of the yaw that faces from the boss
			// toward the world origin, then ignores Fire for rodaraocolidirCooldown seconds.
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x,UnityEngine.Random.Range(hitrot.eulerAngles.y-50,hitrot.eulerAngles.y+50),transform.rotation.z);
	}
	
	if(Berserker == 0 && scapetimer == 0 && hits == 0 &&colliderTrigger.gameObject.name == "KiBlastStun")
			{
				// A stun costs 1 resistance and half the normal knockback, even during
				// invulnerability, but no vida.
				resistencia -= 1;
				hits ++;
				movetoback = movetobackcooldown[0]/2;
			}
		
	if(invuneravel == 0)
	{
			if(Berserker == 0 && scapetimer == 0 && hits == 0 &&colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				// Punch hit: costs 1 vida and 4 resistance, with full knockback and smoke parented
				// to the boss; control ends up true.
				control = false;
				vida -= 1;
				hits ++;
				GetComponent<EnemyAnimatorAdventure>().hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				GameObject slidesmoke = Instantiate(groundSmokeSlide,transform.position, transform.rotation);
				slidesmoke.transform.parent = transform;
			}
			
			if(Berserker == 0 && scapetimer == 0 && hits == 0 &&colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				// Ki blast hit: costs 1 resistance and 1 vida, sets the hit flag and applies full
				// knockback.
				resistencia -= 1;
				vida -= 1;
				hits ++;
				GetComponent<EnemyAnimatorAdventure>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
			{
				// The special hit ignores Berserker and the escape, and cancels the attack timers
				// before taking 1 vida and 4 resistance with the knockback from index 1.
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
				hits ++;
				GetComponent<EnemyAnimatorAdventure>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
	}
			yield return new WaitForSeconds(0.05f);
			hits = 0;
	}
	
	
	
	public virtual void Combo()
	{
		// Starts a combo charge. inattacktimer equals the charge time, so no new attack launches
		// during it.
		antecipationaction = 2;
		combotimer = combocooldown;
		inattacktimer = combotimer;
	
	}
	
	public virtual IEnumerator Punchs()
	{
		// Ends the combo charge at once, because the code up to the first yield runs immediately
		// when the coroutine starts.
		combotimer = 0;
		GetComponent<EnemyAnimatorAdventure>().combo = true;
		int randanim = 0;
		if(control == true && invuneravel == 0)
		{
			// The combo object is spawned only while the boss has control and isn't invulnerable.
			GameObject combo = Instantiate(comboObj,target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		
		// Four punch effects, each shown 0.1 s after the previous one hides and kept for 0.1 s, so
		// the flurry lasts 0.8 s; punchseffects needs at least four entries.
		for(int i = 0 ; i < 4 ; i++)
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
			Debug.Log (randanim);
		}
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0,4);
		// atacando and wait are released 0.5 s after the flurry.
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimatorAdventure>().combo = false;
		wait = 0;
		
		
	
	}
	
	public virtual IEnumerator Kiblast()
	{
		// Sets the pause and both timers, waits kiblastcooldown seconds, then spawns the blast at
		// target if the boss still has control and isn't invulnerable.
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown; 
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control == true && invuneravel == 0)
		Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		randomattack = UnityEngine.Random.Range(0,4);
		wait = 0;
		
		
	}
	
	public virtual IEnumerator Especial()
	{
		
		antecipationaction = antecipationactioncooldown;
		
		GetComponent<EnemyAnimatorAdventure>().especial = true;
		// Berserker lasts Berserkercooldown seconds. The special spawns 1 s in, and the animator
		// flag clears especialcooldown - 1 seconds after the start; for example, especialcooldown
		// 5 spawns at 1 s and ends at 4 s.
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if(control == true && invuneravel == 0)
		Instantiate(especialObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(especialcooldown-2);
		randomattack = UnityEngine.Random.Range(0,4);
		GetComponent<EnemyAnimatorAdventure>().especial = false;
		wait = 0;
		
	}
	
	public virtual IEnumerator Dash()
	{	
		// The pause is one second longer than for the other attacks, matching the 1 s delay before
		// dashtimer starts the run in FixedUpdate.
		antecipationaction = antecipationactioncooldown+1;
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
		
	}
	
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		// Zeroing dashtimer stops the dash run. powerPunch stays on for 0.5 s, after which the
		// attack state is released and a new attack type is picked.
		dashtimer = 0;
		GetComponent<EnemyAnimatorAdventure>().powerPunch = true;
		if(control == true && invuneravel == 0)
		Instantiate(dashObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimatorAdventure>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0,4);
	}
	
	public virtual void MenosVida()
	{
		// Called every step while vida is at or below zero: call lets only the first call spawn
		// esfera, and each call asks Unity to destroy the boss one second later.
		if(call == 0)
		{
			Instantiate(esfera,myTransform.position, esfera.transform.rotation);
		}
		call ++;
	      
		Destroy(gameObject,1);
	}
	
	public virtual void Main()
	{
	}
	}
