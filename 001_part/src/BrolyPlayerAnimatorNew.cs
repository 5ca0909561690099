/*
 * Drives a player-controlled fighter from cross-platform input: it moves and turns the character,
 * keeps energy, health and resistance, runs many countdown timers, spawns attack prefabs and
 * reacts to hits. Start looks up effect objects under the object tagged Player and locks control
 * for two seconds. Update reads button edges each frame and starts the Combo, Kiblast and Especial
 * coroutines, which set timers; FixedUpdate counts those timers down, applies movement, copies
 * them into CharacterAnimator.timers and saves life and energy to PlayerPrefs. OnTriggerEnter
 * applies damage and knockback based on the name of the collider it touches. Most timers follow
 * one pattern: set to a positive value, decrease by deltaTime, then clamp to exactly 0 once
 * negative, because many checks compare with 0.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class BrolyPlayerAnimatorNew : MonoBehaviour
{
	
	/// <summary>
	/// When false, FixedUpdate skips the timer and walking block and Update ignores attack input;
	/// it is false for two seconds after Start, while falling and once destroyed.
	/// </summary>
	public bool control;
	/// <summary>
	/// While true, the walking branch in FixedUpdate is skipped; it is cleared when invulnerability
	/// runs, when the kiblast or especial timers expire and at the end of the attack coroutines.
	/// </summary>
	public bool atacando;
	//Vida do Personagem
	public int vida;
	//Energia do Personagem
	public float energia;
	//Tempo antes de carregar
	public float delaytocharge;
	/// <summary>
	/// While true, energy regenerates at 7.5 per second until it passes 100; starting a kiblast or
	/// especial sets it false, which restarts the delaytocharge wait.
	/// </summary>
	public bool charge;
	/// <summary>
	/// Indices used: [1] is the cost per kiblast, [2] is the dash drain per second and [3] is the
	/// cost per especial, so the array needs at least four entries.
	/// </summary>
	public int[] gastoEnergy;
	//Armazena o Personagem/Player
	public Transform Player;
	//Armazena a Posição e rotação do personagem com scripts
	public Transform myTransform;
	//Armazena a animação do personagem
	public Animator anim;
	//Tempo do inimigo invulnerável
	public float invuneravel;
	//Cooldown do inimigo invulnerável
	public float invunecooldown;
	//Quantidade de Resistência do enimigo	
	public int resistencia;
	//Resistência Max
	public int resistenciavalue;
	/// <summary>
	/// Set to resistenciacooldown when resistance breaks, counted down in FixedUpdate and mirrored
	/// to timers[6].
	/// </summary>
	public float recomporresisttimer;
	public float resistenciacooldown;
	//Velocidade do inimigo
	public float speed;
	//Armazena a Velocidade de rotação do inimigo	
	public float rotspeed;
	//Velocidade 
	public float dashspeed;
	//Armazena o GameObject target
	public GameObject target;
	/// <summary>
	/// Origin and starting direction of the ray fans used by the dash hit check and the reflect
	/// check.
	/// </summary>
	public Transform targetray;
	/// <summary>
	/// Length of each dash-check ray.
	/// </summary>
	public float raydist;
	//Tempo para recuperar sua movimentação se está atacando
	public float inattacktimer;
	//Tempo do Combo
	public float combotimer;
	//Cooldown do Combo
	public float combocooldown;
	//Armazenar o prefab do combo
	public GameObject comboObj;
	//Tempo do Dash
	public float dashtimer;
	//Cooldown do Dash
	public float dashcooldown;
	//Armazenar o prefab do Dash
	public GameObject dashObj;
	/// <summary>
	/// Shown while the dash moves the character and hidden when the dash ends or a power punch
	/// finishes.
	/// </summary>
	public GameObject dasheffectobj;
	/// <summary>
	/// Seconds the character keeps drifting forward at speed/3 after AttackPunch, which sets it
	/// from afterPPcooldown.
	/// </summary>
	public float afterPP;
	public float afterPPcooldown;
	//Tempo do Kiblast
	public float kiblasttimer;
	//Cooldown do Kiblast
	public float kiblastcooldown;
	//Armazenar o prefab do Kiblast
	public GameObject kiblastObj;
	//Tempo do Especial
	public float especialtimer;
	//Cooldown do Especial
	public float especialcooldown;
	//Armazenar o prefab do especial
	public GameObject especialObj;
	/// <summary>
	/// Entry 0 is shown during the one-second wind-up of Especial.
	/// </summary>
	public GameObject[] especialObjAnim;
	/// <summary>
	/// Knockback countdown: while positive, the character moves backward at movetobackforce; when
	/// it drops below zero, the animator hit flags are cleared.
	/// </summary>
	public float movetoback;
	/// <summary>
	/// Knockback lengths: [0] for punch and kiblast hits, [1] for especial hits.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	public float[] atacipationactioncooldown;
	public int wait;
	/// <summary>
	/// While nonzero, ImpulsePunchEnemy and ImpulseKiblastEnemy hits are ignored; an especial hit
	/// resets it to 0.
	/// </summary>
	public float scapetimer;
	public float scapecooldown;
	/// <summary>
	/// While positive, the character moves backward at speed.
	/// </summary>
	public float jumpbacktimer;
	public float jumpbackcooldown;
	public float slide;
	public float slidecooldown;
	/// <summary>
	/// While positive, invuneravel is forced to 0 on each physics step, and punch and kiblast hits
	/// are ignored; a dash step and Especial refill it from Berserkercooldown.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	/// <summary>
	/// Set once vida reaches 0; it removes control and pushes the character backward on each step.
	/// </summary>
	public bool destroyed;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	/// <summary>
	/// True while a kiblast is in use; it blocks walking and is cleared when the button is released
	/// or energy falls below 20.
	/// </summary>
	public bool pressed;
	/// <summary>
	/// True while the dash is active; it is cleared by releasing the button, running out of energy
	/// or landing a power punch.
	/// </summary>
	public bool pressed1;
	//Ataques aleatorios
	public int randomattack;
	public LayerMask layermask ;
	/// <summary>
	/// Rotation applied between consecutive dash rays: 5 degrees about world up.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public Vector3 InitialRotaion = new Vector3();
	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;
	/// <summary>
	/// Per-step displacement built from the stick, already scaled by deltaTime and speed; only its
	/// direction (for facing) and its magnitude (timers[7]) are used.
	/// </summary>
	public Vector3 movement;
	public GameObject groundeffect;
	public GameObject[] punchseffects;
	public GameObject speedbody;
	/// <summary>
	/// Updated only inside the walking branch, so it keeps its last value while walking is blocked.
	/// </summary>
	public bool pressionaranalogico;
	/// <summary>
	/// When the stick is released, a 0.5-second slide effect plays; release latches to 1 so this
	/// happens once per release and re-arms when the stick is pushed again.
	/// </summary>
	public float releasetimer;
	public int release;
	public GameObject slideeefect;
	//tempo de um pequeno atraso do dash para aumentar a velocidade dele
	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;	
	public GameObject morteControll;
	public ExSpeedLines exCanvas;
	/// <summary>
	/// Time in seconds during which Especial lets the stick steer facing; Especial sets it to 1.
	/// </summary>
	public float clossestenemyTime;
	/// <summary>
	/// Hit latch: OnTriggerEnter applies at most one damaging hit until its 0.05-second wait resets
	/// this to 0.
	/// </summary>
	public int hits;
	public LayerMask layermask2;
	/// <summary>
	/// Only index 1 is spawned, by Reflect.
	/// </summary>
	public GameObject[] attack;
	public float raydist2;
	/// <summary>
	/// Reflect rays turn by 5 degrees each; 20 rays cover 0 to 95 degrees from targetray.forward.
	/// </summary>
	public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
	/// <summary>
	/// Object hit by a reflect ray; Reflect destroys it.
	/// </summary>
	public GameObject destroymagia;
	public GameObject effect;
	/// <summary>
	/// Set to reflectcooldown by Reflect; while positive, reflect is true and blocks a new Combo.
	/// </summary>
	public float reflecttime;
	public float reflectcooldown;
	public bool reflect;
	/// <summary>
	/// Three spawn points (left, right, front), one of which Reflect picks at random.
	/// </summary>
	public GameObject[] reflectpoints;
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	/// <summary>
	/// Latch so RockCrushHitImpact spawns only once per knockback; it resets when the knockback
	/// ends.
	/// </summary>
	public int callrockcrush;
	
	/// <summary>
	/// Set by touching a DeadZone; it skips the floor snap, removes control and tilts the character
	/// as it falls.
	/// </summary>
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 means the direction is not chosen yet, 1 means falling forward and 2 means falling
	/// backward; it is chosen once, so later steps keep the same direction.
	/// </summary>
	public int caidoDirection;
	
	
	/// <summary>
	/// Runs as a coroutine. Every Find path must exist under the Player object, punchseffects needs
	/// four slots and reflectpoints needs three, or the assignments below throw.
	/// </summary>
	public virtual IEnumerator Start()
	{
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100;
		delaytocharge = 3;
		
		
		//Encontrarndo os objetos do player
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		//Armazenar a animação
		anim = GetComponent<Animator>();
		//Armazena a posição do target
		target = Player.transform.Find("target(Player)").gameObject;
		
		
		targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
		slideeefect = Player.transform.Find("effectslide").gameObject;
		
		if (speedbody == null)
		{
			speedbody = Player.transform.Find("BodyNormal").gameObject;
		}
		// Entries 2 and 3 point at the same objects as 0 and 1, so the four combo punches
		// alternate right, left, right, left.
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[0].active = false;
		punchseffects[1].active = false;
		
		reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;//Esquerda
		reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;//Direita
		reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;//Frente
		
		// Resistance starts full; it is refilled here and whenever it breaks.
		resistencia = resistenciavalue;
		
		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		
		control = false;
		// Input is ignored for the first two seconds.
		yield return new WaitForSeconds(2);
		control = true;
		
	}




	public virtual void FixedUpdate()
	{
		// Always true, so the comparison with destroyed below is the same as testing destroyed.
		bool ovj = true;
		// Timers are copied into the animator on every step; its timers array needs at least ten
		// entries, and 8 and 9 both receive movetoback.
		GetComponent<CharacterAnimator>().timers[1] = combotimer;
		GetComponent<CharacterAnimator>().timers[2] = dashtimer;
		GetComponent<CharacterAnimator>().timers[3] = kiblasttimer;
		GetComponent<CharacterAnimator>().timers[4] = especialtimer;
		GetComponent<CharacterAnimator>().timers[5] = dashantecipationtimer;
		GetComponent<CharacterAnimator>().timers[6] = recomporresisttimer;
		
		GetComponent<CharacterAnimator>().timers[7] = movement.magnitude;
		GetComponent<CharacterAnimator>().analogicoprecionado = pressionaranalogico;
		GetComponent<CharacterAnimator>().timers[8] = movetoback;
		GetComponent<CharacterAnimator>().timers[9] = movetoback;
		GetComponent<CharacterAnimator>().dashprecionado = pressed1;
		GetComponent<CharacterAnimator>().kiblastprecionado = pressed;
		GetComponent<CharacterAnimator>().reflect = reflect;
		
		// Life and energy are saved on every physics step.
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);

		//Armazena a posição do inimigo
		myTransform = transform;
		
		
		if (caindo == false)
		{
			
			
			// Keeps the character at a fixed height unless it is falling out of the arena.
			float floorDistance = -1.53f;

			Vector3 fixPosition = transform.position;
			fixPosition.y = floorDistance;
			transform.position = fixPosition;
		}
		// Sets the x and z components of the rotation quaternion itself, not Euler angles, each
		// step.
		float rotationZEtection = 0;
		var localEulerAngles = transform.rotation;
		localEulerAngles.z = rotationZEtection;
		transform.rotation = localEulerAngles;
		
		float rotationXEtection = 0;
		var localEulerAnglesRotationX = transform.rotation;
		localEulerAnglesRotationX.x = rotationXEtection;
		transform.rotation = localEulerAnglesRotationX;
		
		if (caindo)
		{
			control = false;
			// Only y and z are copied from the current quaternion; x keeps the serialized tilt
			// target used by the falling lerps.
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			// With no knockback when the fall starts, the character tilts toward caindoRotation.x
			// and drifts forward.
			if (movetoback == 0)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 1;
				}
				if (caidoDirection == 1)
				{
					float forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);
					Vector3 EulerAngles = transform.eulerAngles;
					EulerAngles.x = forwardTilt;
					transform.eulerAngles = EulerAngles;
					transform.Translate (Vector3.forward*Time.deltaTime*speed);
				}
			}
			// With knockback or destruction, movetoback is pinned to 1 each step, so the knockback
			// drift further down also keeps running during a backward fall.
			if(movetoback > 0 || destroyed == ovj)
			{	
				if (caidoDirection == 0)
				{
					caidoDirection = 2;
				}
				if (caidoDirection == 2)
				{
					movetoback = 1;
					float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed/2);
					Vector3 EulerAngles = transform.eulerAngles;
					EulerAngles.x = backwardTilt;
					transform.eulerAngles = EulerAngles;
					transform.Translate (-Vector3.forward*Time.deltaTime*speed);
				}
			}
			
		}
		
		Vector3 ray = targetray.forward;
		RaycastHit hit = new RaycastHit();
		
		// v reads Horizontal and h reads Vertical; the horizontal axis feeds world x and the
		// vertical axis feeds world z.
		float v = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
		float h = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
		movement = new Vector3(v * Time.deltaTime * speed , 0f, h * Time.deltaTime * speed);
		
		clossestenemy clostestenemy = GetComponent<clossestenemy>();
		// While reflecting, the combo timer sent to the animator is overwritten with 0.
		if(reflecttime > 0)
		{
			reflecttime -= Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator>().timers[1] = 0;
		}
		if(reflecttime < 0)
		{
			reflecttime = 0;
			reflect = false;
		}
		
		
		//energia
		if (charge == false && energia < 100)
		{	
			delaytocharge -= Time.deltaTime;
			if (delaytocharge < 0)
			{
				charge = true;
				delaytocharge = 3;
			}
		}

		if(charge == true)
		{
			energia += Time.deltaTime * 15 /2;
		}
		
		
		if (energia > 100)
		{
			charge = false;
			energia = 100;
		}
		// Running out of energy also ends the dash through pressed1.
		if (energia < 0)
		{
			energia = 0;
			pressed1 = false;
		}
		
		
		//Morte
		if (vida <= 0)
		{
			StartCoroutine( MenosVida() );
			destroyed = true;
		}
		//travando a Barra de vida
		if (vida >= 6)
		{
			vida = 6;
		}
		
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate (-Vector3.forward*movetobackforce*Time.deltaTime);
			
			
		}
		
		if(!destroyed)
		{
			
			
			//Calcule a distância entre ele e o player
			dist = Vector3.Distance(myTransform.position, Player.position); 
			
			
			// Resistance breaks only below zero. For example, with resistenciavalue 10, punch hits
			// go 10, 6, 2, -2; on the third hit it refills, starts the recovery timer and grants
			// invunecooldown seconds of invulnerability.
			if (resistencia < 0)
			{
				print ("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			//recuperando a resistência
			if(recomporresisttimer > 0)
				recomporresisttimer -= Time.deltaTime;
			if (recomporresisttimer < 0)
			{
				recomporresisttimer = 0;
			}
			
			
			//invulnerado
			if(invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
				
			}
			
			// Clamping to exactly 0 matters because attacks, hits and walking all test invuneravel
			// == 0.
			if(invuneravel < 0)
				invuneravel = 0;
			
			
			if(afterPP >0)
			{
				transform.Translate (Vector3.forward*  speed/3*Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			
			if(afterPP <0)
				afterPP = 0;
			
			if (control == true)
			{
				
				//Tempo que o personagem levará para recuperar seu movimento
				if (inattacktimer > 0)	
					inattacktimer -= Time.deltaTime;
				
				if(inattacktimer < 0)	
					inattacktimer = 0;
				
				//Tempo do Combo
				if (invuneravel == 0 && combotimer > 0)
				{
					transform.Translate (Vector3.forward* speed/3*Time.deltaTime);
					combotimer -= Time.deltaTime;
					
				}
				
				
				//Tempo do Combo
				if (combotimer < 0)	
					combotimer = 0;
				
				
				//Tempo do Kiblast
				if (kiblasttimer > 0)
				{	

					// During a kiblast, the stick turns the character without moving it.
					if (movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation(movement);
					
					kiblasttimer -= Time.deltaTime;
					clostestenemy.especial = true;
				}
				
				//Tempo do Kiblast
				
				
				if (kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
					clostestenemy.especial = false;
				}
				
				
				
				// The dash anticipation lasts the 0.3 seconds set in Update; the dash does not
				// move until this reaches 0.
				if (dashantecipationtimer > 0)
				{
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
					
					
				}
				
				if (dashantecipationtimer < 0)
				{
					dashantecipationtimer = 0;
					
					dashantecipationeffect.active = false;
				}
				
				// Each dash step drains gastoEnergy[2] per second, keeps Berserker full, moves at
				// dashspeed and checks for a target ahead.
				if (invuneravel == 0 && pressed1 == true)
				{
					
					if ( dashtimer > 0 && dashantecipationtimer == 0)
					{
						energia -= Time.deltaTime*gastoEnergy[2];
						Berserker = Berserkercooldown;
						
						dasheffectobj.active = true;
						transform.Translate (Vector3.forward* Time.deltaTime * dashspeed);
						
						int A;
						A = 0;
						
						posplayer = Player.position;
						newdist = Vector3.Distance( transform.position, posplayer);
						
						//Raio								
						for (int R = 0; R < 11; R++) 
						{								
							Debug.DrawRay(targetray.position, ray * raydist, Color.green);
							
							// descubra se atingiu o inimigo!
							if (A == 0 && Physics.Raycast(targetray.position, ray, out hit, raydist, layermask )) 
							{
								StartCoroutine(AttackPunch());
								
								
								
								A = 1;
							}
							ray = stepAngle * ray;
						}
						
						
						
					}
					
				}
				
				// FixedUpdate does not count dashtimer down: the dash lasts until the button is
				// released (unless an especial is running), energy runs out or AttackPunch fires;
				// -0.1 triggers the reset below.
				if (pressed1 == false && especialtimer == 0)
				{
					dashtimer = -0.1f;
				}
				
				if(dashtimer <0)
				{	
					
					Berserker = 0;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0;
					
					
				}
				
				//especial
				if ( especialtimer > 0)
				{
					
					
					
					if(clossestenemyTime < 0)
						clossestenemyTime = 0;
					
					if (clossestenemyTime > 0)
					{
						clossestenemyTime -= Time.deltaTime;
						if (movement != Vector3.zero)
							transform.rotation = Quaternion.LookRotation(movement);
					}
					
					especialtimer -= Time.deltaTime;
					
					clostestenemy.especial = true;
				}
				
				
				//especial
				if (especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
					clostestenemy.especial = false;
				}
				
				//Berserk
				if(Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				
				if(Berserker < 0)
					Berserker = 0;
				
				
				//scape			
				if (jumpbacktimer > 0)
				{
					
					jumpbacktimer -= Time.deltaTime;
					transform.Translate (-Vector3.forward* Time.deltaTime * speed);
				}
				
				if (jumpbacktimer < 0)
				{
					jumpbacktimer = 0;
					
				}
				
				if (energia < 20 && pressed == true)
				{
					pressed = false;
					
					
				}
				
				
				
			}
			
			
		}
		
		
		// Knockback runs outside the control and destroyed checks, so it also applies while
		// falling or dead.
		if (movetoback > 0)
		{
			
			movetoback -= Time.deltaTime;
			transform.Translate (-Vector3.forward* movetobackforce * Time.deltaTime);
			
			
			
		}
		
		// movetoback only goes below zero after the decrement overshoots, so this runs once at the
		// end of a knockback.
		if (movetoback < 0)
		{	
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
			callrockcrush = 0;
		}
		
		// Spawns the rock-crush effect in the last 0.1 second of a knockback that left the
		// character invulnerable, as a child of this object.
		if (callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f)
		{
			callrockcrush += 1;
			GameObject crush = (GameObject)Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
			crush.transform.parent = transform;
		}
		
		
		
		
		// Walking moves along the current facing, which the rotation step below sets from the
		// stick.
		if (control == true && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0)
		{
			
			if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0)
			{
				pressionaranalogico = true;
				release = 0;
				//Pressionando o botão para frente
				transform.Translate (Vector3.forward* speed * Time.deltaTime);
			}
			else
			{	
				pressionaranalogico = false;
			}
			
			
		}
		
		// Fires on the first step the stick is idle after being pushed (release was 0).
		if(release == 0 && !pressionaranalogico)
		{
			releasetimer = 0.5f;
			release = 1;
		}
		
		// The slide countdown pauses while inattacktimer is nonzero.
		if(inattacktimer == 0 && releasetimer > 0)
		{
			slideeefect.active = true;
			releasetimer -= Time.deltaTime;
		}
		if(releasetimer < 0)
		{
			slideeefect.active = false;
			releasetimer = 0;
		}
		
		
		//Rotaciona 
		if (control == true && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)
		{
			transform.rotation = Quaternion.LookRotation(movement);
		}
		
		
	}




	/// <summary>
	/// Button edges (GetButtonDown and GetButtonUp) are only reported in the frame they happen, so
	/// input is read here rather than in FixedUpdate.
	/// </summary>
	public virtual void Update()
	{
		
		Vector3 ray = targetray.forward;
		RaycastHit hit = new RaycastHit();
		
		
		
		
		// Releases are handled even without control, so the held flags cannot stay stuck on.
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			pressed = false;
		}
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if (control == true && !destroyed && invuneravel == 0)
		{
			
			if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
			{
				pressed = false;
			}
			
			//antecipa o dash
			if (invuneravel == 0 && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash"))
			{
				pressed1 = true;
				dashantecipationtimer = 0.3f;
			}
			
			
			
			
			// The else belongs to the inner GetButton check, so pressed1 is cleared only when a
			// dash could start but the button is not held.
			if (dashtimer == 0 && inattacktimer == 0 && energia > 0)
				if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))
			{
				dashtimer = dashcooldown;
				
			}
			
			else
				pressed1 = false;
			
			
			
			
			
			
			// Attacking first looks for a projectile to reflect with 20 rays on layermask2; a hit
			// calls Reflect, which sets reflecttime, so the Combo check just below does not start
			// in the same frame.
			if (combotimer == 0)
				if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack"))
			{
				
				int A;
				A = 0;
				
				
				//raio do arremesso
				for (int R = 0; R < 20; R++) 
				{								
					Debug.DrawRay(targetray.position, ray * raydist2, Color.green);
					
					// descubra se atingiu o inimigo!
					if (A == 0 && Physics.Raycast(targetray.position, ray, out hit, raydist2, layermask2 )) 
					{
						destroymagia = hit.transform.gameObject;
						Reflect();
						
						
						A = 1;
					}
					ray = stepAngle2 * ray;
				}
				
				
				
				
				
				
			}
			
			if (reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
				if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack"))
			{
				StartCoroutine(Combo());
			}
			
			//Usar kiblast
			if (kiblasttimer == 0 && dashtimer == 0 && inattacktimer == 0 && energia >= 20)
				if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast"))
			{
				//Carladdo kiblast
				charge = false;
				pressed = true;
				StartCoroutine(Kiblast());
			}
			
			// Needs at least 50 energy and a fresh press rather than a held button.
			if (especialtimer == 0 && dashtimer == 0 && inattacktimer == 0 && energia >= 50)
				if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial"))
			{
				//gritando
				charge = false;
				StartCoroutine(Especial());
				
			}
			
			
			
			
			
			if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause"))
			{
				// Pauses the editor.
				Debug.Break ();
			}
			
			
		}
		
	}





	/// <summary>
	/// Runs as a coroutine so the hit latch can be released after a short wait.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger){
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			
			StartCoroutine( MenosVida() );
			caindo = true;
		}
		
		//Vida
		if(hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
		{
			vida +=2;
		}
		//Invulneravel
		if (invuneravel == 0)
		{
			//Soco na resistência
			if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
			{
				control = false;
				combotimer = 0;
				
				
				if(resistencia <= 0)
				{
					StartCoroutine(Groundeffect());
					
				}
				
				vida --;
				hits ++;
				GetComponent<CharacterAnimator>().hit1 = true;
				control = true;
				
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				Instantiate(groundSmokeSlide, transform.position, transform.rotation);
				
			}
			//Ataque de Curta distância
			if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
			{
				
				
				if(resistencia <= 0)
				{
					
					StartCoroutine(Groundeffect());
				}
				
				
				resistencia --;
				vida --;
				hits ++;
				GetComponent<CharacterAnimator>().hit = true;
				movetoback  = movetobackcooldown[0];
			}
			
			//Ataque de Longa distância
			if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
			{	
				
			
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				pressed = false;
				pressed1 = false;
				dasheffectobj.active = false;
				Berserker = 0;
				if(resistencia > 0)
				{
					StartCoroutine(Groundeffect());
					
					
				}
				resistencia -= 4;
				vida --;
				
				hits ++;
				GetComponent<CharacterAnimator>().hitImpact = true;
				
				movetoback  = movetobackcooldown[1];
			}
		}
		
		// Hits that arrive during this 0.05-second window are ignored.
		yield return new WaitForSeconds (0.05f);
		
		hits = 0;
		
		
		
	}
	//Metodo de combo
	public virtual IEnumerator Combo(){
		// The combo and the movement lock both last combocooldown, and FixedUpdate counts them
		// down.
		combotimer = combocooldown;
		inattacktimer = combotimer;
		
		int randanim;
		randanim = 0;
		
		if(control == true && invuneravel == 0)
		{
			GameObject combo = (GameObject)Instantiate(comboObj, transform.position, target.transform.rotation);
			
			combo.transform.parent = transform;
		}
	
		// Each punch waits 0.1 second, shows its effect, then hides it 0.1 second later, so an
		// uninterrupted combo takes 0.8 second; iterations are skipped while destroyed or
		// invulnerable.
		for (int i = 0; i < 4; i ++)
		{
			
			if (!destroyed && invuneravel == 0)
			{
				speedbody.active = false;
				if(i == 0)
				{
					yield return new WaitForSeconds (0.1f);
					punchseffects[i].active = true;
				}
				
				if(i == 1)
				{
					yield return new WaitForSeconds (0.1f);
					punchseffects[i].active = true;
					
				}
				
				if(i == 2)
				{
					yield return new WaitForSeconds (0.1f);
					
					punchseffects[i].active = true;
				}
				
				if(i == 3)
				{
					yield return new WaitForSeconds (0.1f);
				
					punchseffects[i].active = true;
					
				}
				
				
				yield return new WaitForSeconds (0.1f);
				punchseffects[i].active = false;
				print(randanim);
				
			}
			
			
			
		}
		
		
		
		
		
		speedbody.active = true;
		// The integer overload of Random.Range excludes the upper bound, giving 0 to 3.
		randomattack = Random.Range(0,4);
		yield return new WaitForSeconds (0.5f);
		
		atacando = false;
		wait = 0;
		
	}
	
	//Metodo de combo
	public virtual IEnumerator Punchs(){
		// Spawns the combo prefab at the target position, then waits four steps of 0.2 seconds
		// before releasing the attack state.
		combotimer = 0;
		
		int randanim;
		randanim = 0;
		
		if(control == true && invuneravel == 0)
		{
			GameObject combo = (GameObject)Instantiate (comboObj, target.transform.position, target.transform.rotation);
			
			combo.transform.parent = transform;
		}
		for (int i = 0; i < 4; i ++)
		{
			
			yield return new WaitForSeconds (0.2f);
			randanim = Random.Range(0,4);
			
		}
		
		
		
		
		
		randomattack = Random.Range(0,4);
		yield return new WaitForSeconds (0.5f);
		
		atacando = false;
		wait = 0;
		
	}
	
	//Metodo do Kiblast
	public virtual IEnumerator Kiblast(){
		
		// The timer and movement lock both last kiblastcooldown, and the shot is spawned only
		// after that wait.
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
	
		yield return new WaitForSeconds (kiblastcooldown);
		
		// If control was lost or the character became invulnerable during the wait, no shot is
		// spawned and no energy is spent.
		if(control == true && invuneravel == 0)
		{
			
			
			GameObject kiblast = (GameObject)Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = Random.Range(0,4);
		wait = 0;
		
		
	}
	
	
	
	//Metodo do especial
	public virtual IEnumerator Especial(){
		// Steers facing for the first second, shows the wind-up object and starts Berserker, which
		// keeps invulnerability at 0.
		clossestenemyTime = 1;
		especialObjAnim[0].active = true;
		//Forma mais forte
		Berserker = Berserkercooldown;
		
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		
		yield return new WaitForSeconds (1);
		
		// After the one-second wind-up, the speed-lines canvas plays and the projectile is
		// spawned; energy is charged only then.
		if(control == true && invuneravel == 0)
		{
			
			exCanvas.ExActive();
			GameObject especial = (GameObject)Instantiate (especialObj, target.transform.position, target.transform.rotation);	
			energia -= gastoEnergy[3];
		}
		
		randomattack = Random.Range(0,4);
		especialObjAnim[0].active = false;
		wait = 0;
	}
	
	
	//Metodo do Dash
	public virtual IEnumerator Dash(){
		
		// Starts the dash state only after a one-second delay.
		yield return new WaitForSeconds (1);	
		
		
		//Forma mais forte
		Berserker = Berserkercooldown;
		
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
		
		
		
		
	}
	
	/// <summary>
	/// Ends the dash and plays the power punch for 0.5 second; afterPP makes FixedUpdate keep
	/// drifting the character forward afterward.
	/// </summary>
	public virtual IEnumerator AttackPunch(){
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator>().powerPunch = true;
		if (control == true && invuneravel == 0)
			Instantiate (dashObj, transform.position, target.transform.rotation);
		
		afterPP = afterPPcooldown;
		
		
		yield return new WaitForSeconds (0.5f);
		
		GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0,4);
		
	}
	
	
	
	/// <summary>
	/// The one-second delay lets the death push and effects play before the object is removed.
	/// </summary>
	public virtual IEnumerator MenosVida(){
		yield return new WaitForSeconds (1);
		
		Destroy (gameObject);
		
	}
	
	/// <summary>
	/// Spawns the ground effect one second after the hit that scheduled it.
	/// </summary>
	public virtual IEnumerator Groundeffect(){
		
		yield return new WaitForSeconds (1);
		
		GameObject dies = (GameObject)Instantiate (groundeffect, transform.position, transform.rotation);
		
	}
	
	/// <summary>
	/// Enables TransformationControl, then clears the animator's chargeRelease flag 0.3 second
	/// later.
	/// </summary>
	public virtual IEnumerator Transformation(){
		GetComponent<TransformationControl>().enabled = true;
		
		yield return new WaitForSeconds (0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
	}	
	
	public virtual void Reflect(){
		reflecttime = reflectcooldown;
		
		// Turns to face opposite the projectile's forward direction, back toward where it came
		// from.
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		// The collider is turned off first because Destroy only takes effect at the end of the
		// frame, so the projectile cannot trigger anything meanwhile.
		destroymagia.GetComponent<BoxCollider>().enabled = false;
		
		Destroy(destroymagia);
		//animação
		int ids = Random.Range(0, 3);
		Instantiate(attack[1], reflectpoints[ids].transform.position, reflectpoints[ids].transform.rotation);
	}
}
