/*
 * Runs an input-driven fighter in Unity. Update reads buttons, arms the dash or starts the combo,
 * ki blast and special coroutines. FixedUpdate counts the shared timer fields down to zero, moves
 * and turns the transform from the analog axes, picks animations, and refills or clamps energy and
 * health. Most states are float timers that a coroutine or input handler sets to a cooldown and
 * FixedUpdate counts to zero, and many checks treat exactly zero as idle. OnTriggerEnter lowers
 * vida and resistencia according to the colliding object's name. Start must finish caching
 * children of the Player-tagged object before the other methods use them.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class Caulilfla : MonoBehaviour
{
	//VERIFICADOR DE ESTADO
	public bool control;
	public bool atacando;
	
	//HP
	public int vida;
	
	//BATERIA
	public float energia;
	/// <summary>
	/// Seconds left before recharge starts; reset to 3 each time charging begins.
	/// </summary>
	public float delaytocharge;
	public bool charge;
	public int[] gastoEnergy;
	
	//OBJECT
	//PACK ENTERPRISE
	public Transform Player;
	public Transform myTransform;
	public Animation anim;
	
	//RESISTENCIA
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Hit pool: a punch removes 4, a ki blast 1, a special 4; going below zero refills it from
	/// resistenciavalue and starts a knockdown.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	public float recomporresisttimer;
	public float resistenciacooldown;
	
	//MOVIMENTOS
	public float speed;
	public float rotspeed;
	public float dashspeed;
	
	//RAYO DE LA MUERTE
	public GameObject target;
	public Transform targetray;
	public float raydist;
	
	/// <summary>
	/// While above zero, analog movement, turning and new attacks are blocked.
	/// </summary>
	public float inattacktimer;
	
	//COMBO
	public float combotimer;
	public float combocooldown;
	public GameObject comboObj;
	
	//DASH
	public float dashtimer;
	public float dashcooldown;
	public GameObject dashObj;
	public GameObject dasheffectobj;
	public float afterPP;
	public float afterPPcooldown;
	
	//KIBLAST
	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;
	
	//ESPECIAL
	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;
	
	//ANTECIPATIONS
	public float movetoback;
	/// <summary>
	/// Knockback durations: index 0 after punch and ki blast hits, index 1 after a special hit.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	
	//ATAQUE
	public float atacipationactiontime;
	public float[] atacipationactioncooldown;
	
	//WAIT
	public int wait;
	
	//Scape
	public float scapetimer;
	public float scapecooldown;
	public float jumpbacktimer;
	public float jumpbackcooldown;
	
	//slidetimer
	public float slide;
	public float slidecooldown;
	
	//BERSERKER
	public float Berserker;
	public float Berserkercooldown;
	
	//DESTROY
	public bool destroyed;
	public GameObject destroyedObj;
	
	
	public float dist;
	public float distMax;
	public float distMin;
	
	/// <summary>
	/// True while Kiblast is held; blocks analog movement until the button is released.
	/// </summary>
	public bool pressed;
	/// <summary>
	/// Dash hold flag; cleared on release, when energy hits zero, and when AttackPunch lands.
	/// </summary>
	public bool pressed1;
	
	public int randomattack;
	
	public LayerMask layermask;
	
	/// <summary>
	/// Five-degree turn about the vertical axis; the dash sweep casts rays at 0, 5, ... up to 50
	/// degrees from targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public Vector3 InitialRotaion;
	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot; 
	
	
	public Vector3 posplayer;
	public float newdist;
	
	public Vector3 movement;

	public GameObject groundeffect;
	
	public GameObject[] punchseffects;
	
	public GameObject speedbody;
	
	/// <summary>
	/// True while the stick is moved; with release, it lets each stick release start the
	/// half-second slide only once.
	/// </summary>
	public bool pressionaranalogico;
	public int release;
	public float releasetimer;
	
	public GameObject slideeefect;
	/// <summary>
	/// 0.3-second dash windup set on Dash press; dash movement waits until it reaches zero.
	/// </summary>
	public float dashantecipationtimer;
	public int dashantecipation;
	
	public GameObject dashantecipationeffect;
		
	public GameObject morteControll;
	
	//EX
	public ExSpeedLines exCanvas;
	
	/// <summary>
	/// Runs as a coroutine so it can hold control off for two seconds after setup.
	/// </summary>
	IEnumerator Start ()
	{
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		
		energia = 100;
		delaytocharge = 3;
		
		//PACKE ENTERPRISE
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = GetComponent<Animation>();
		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
		
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
		
		slideeefect = Player.transform.Find("effectslide").gameObject;
		
		if(speedbody == null)
		speedbody = Player.transform.Find("BodyNormal").gameObject;
		
		// Indices 2 and 3 reuse the same two objects as 0 and 1, so the array needs at least four
		// slots and Combo's four punches alternate two effects.
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
		
		// Turning off 0 and 1 also turns off 2 and 3, since they are the same objects.
		punchseffects[0].active = false;
		punchseffects[1].active = false;
		
		resistencia = resistenciavalue;
		
		destroyedObj.active = false;
		
		dasheffectobj.active = false;
		
		slideeefect.active = false;
		
		dashantecipationeffect.active = false;
		
		// Higher Animation layers win, so the dash loop at -1 yields to layer-0 clips and
		// PowerPunch at 3 overrides both.
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3;

		control = false;
		// The two-second wait keeps the fighter from acting before the scene settles.
		yield return new WaitForSeconds (2);
		control = true;
	}
	
	void FixedUpdate ()
	{
		// Saved every physics step, so other readers of PlayerPrefs see health and energy with at
		// most one step of delay.
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		
		myTransform = transform;
		
		// Pins height to a fixed plane each step, whatever Translate or physics did.
		float posicao = -1.53f; 
		Vector3 posicaoAtual = transform.position;
		posicaoAtual.y = posicao;
		transform.position = posicaoAtual;
    	
		// Clearing the x and z quaternion parts keeps only turning about the vertical axis, so the
		// body stays upright.
		Quaternion rotacao = transform.rotation;
		rotacao.z = 0;
		transform.rotation = rotacao;
		rotacao = transform.rotation;
		rotacao.x = 0;
		transform.rotation = rotacao;
		
		// Local copy, so the dash sweep can rotate it without turning targetray.
		Vector3 forw = targetray.forward;
		RaycastHit hit;	
		
		 //INPUT	
		float h = CrossPlatformInputManager.GetAxis("Horizontal");
		float v = CrossPlatformInputManager.GetAxis("Vertical");
		
		// Only its direction and its zero test are used, for facing and the idle check.
		movement = new Vector3(h * Time.deltaTime * speed, 0, v * Time.deltaTime * speed);
		
		//COMPONENTES
		clossestenemy Clisco = GetComponent<clossestenemy>();
		
		//INVUNERABILIDADE
		if(invuneravel > 0)
		{
			// While invulnerable, hit and fall clips sit on layers 9 and 10 and override movement;
			// afterwards they return to 0 and the dash to -1.
			anim["caido_001"].layer = 9;
			anim["HitImpact"].layer = 10;
			anim["Hit"].layer = 10;
			anim["Hit_001"].layer = 10;
			anim["dash_001"].layer = 10;
		}
		
		if(invuneravel <= 0)
		{
			anim["caido_001"].layer = 0;
			anim["HitImpact"].layer = 0;
			anim["Hit"].layer = 0;
			anim["Hit_001"].layer = 0;
			anim["dash_001"].layer = -1;
		}
		
		// Recharge waits 3 seconds below 100 without charging. Example: 40 energy after a special
		// refills in 3 + 60/7.5 = 11 seconds.
		if(charge == false && energia < 100)
		{
			delaytocharge -= Time.deltaTime;
			
			if(delaytocharge < 0)
			{
				charge = true;
				delaytocharge = 3;
			}
		}
		
		if(charge == true)
		energia += Time.deltaTime * 15/2;
		
		// Stopping charge at the cap makes the next drain wait the full delay again.
		if(energia > 100)
		{
			charge = false;
			energia = 100;
		}
		
		// With no energy left, the dash hold is dropped.
		if(energia < 0)
		{
			energia = 0;
			pressed1 = false;
		}
		
		// The destroyed flag then freezes control and pushes the body back until MenosVida removes
		// it.
		if(vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		
		if(vida >= 6) vida = 6;

		if(destroyed)
		{
			control = false;
			anim.CrossFade("HitImpact", 0.3f);
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		
		if(!destroyed)
		{
			dist = Vector3.Distance(myTransform.position, Player.position);
		
			// Knockdown start. Example: with resistenciavalue 10, punches give 10, 6, 2, -2, and
			// the third one triggers it.
			if(resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
		
			if(recomporresisttimer > 0)
			{
				// The fall clip plays while between 1 and 3 seconds of recovery remain.
				if(recomporresisttimer > 1 && recomporresisttimer < 3) anim.CrossFade("caido_001", 0.3f);
				recomporresisttimer -= Time.deltaTime;
			}
		
			if(recomporresisttimer < 0) recomporresisttimer = 0;
		
			//RESISTENCIA
			if(invuneravel > 0)
			{
				// Invulnerability cancels any attack flag and the dash loop while it runs.
				atacando = false;
				anim.Stop("dash_001");
				invuneravel -= Time.deltaTime;
			}
			
			if(invuneravel < 0) invuneravel = 0;
		
			// The last second of invulnerability plays the stand-up clip.
			if(invuneravel > 0 && invuneravel < 1) anim.CrossFade("levantar", 0.3f);		
		
			//TIMER DO AFTER DO PP
			if(afterPP > 0)
			{
				anim.Stop("dash_001");
				transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
		
			if(afterPP < 0) afterPP = 0;
		
			if(control == true)
			{
				// Attack lock counts down only while control is on, so a stun extends it.
				if(inattacktimer > 0)
				inattacktimer -= Time.deltaTime;
			
				if(inattacktimer < 0)
				inattacktimer = 0;				
			
				if(invuneravel == 0)
				{
					// Combo drift pauses while invulnerable, but its timer is still cleared once
					// below zero.
					if(combotimer > 0)
					{
						anim.Stop("dash_001");
						transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
						combotimer -= Time.deltaTime;
					}
				}
				
				if(combotimer < 0)
				combotimer = 0;	
			
				// During a ki blast the stick still turns the body, and Clisco.especial stays true
				// until the timer runs out.
				if(kiblasttimer > 0)
				{					
					if(movement != Vector3.zero)
            		transform.rotation = Quaternion.LookRotation(movement);
            		
					kiblasttimer -= Time.deltaTime;
					Clisco.especial = true;
				}
			
				if(kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
					Clisco.especial = false;
				}
			
				// Windup plays its own clip and effect and suppresses the idle pose.
				if(dashantecipationtimer > 0)
				{
					anim.CrossFade("dashantecipation", 0.3f);
					anim["dashantecipation"].speed = 1;
					anim.Stop("pose_004");
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				
				if(dashantecipationtimer < 0)
				{
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
			
				// Dash runs only after the windup and while held. It refreshes Berserker each
				// step, which cancels invulnerability below and makes OnTriggerEnter skip punch
				// and ki blast hits.
				if(invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0)
				{
					energia -= Time.deltaTime * gastoEnergy[2];
					
					anim.Stop("pose_004");
					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					
					if(atacando == false) 
					anim.CrossFade("dash_001", 0.3f);
					
					int acertou = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
				
					// Sweeps 11 rays from straight ahead; acertou stops further casts once one
					// hits, so each step starts at most one AttackPunch.
					for (int j = 0; j < 11; j++)
					{
						Debug.DrawRay(targetray.position, forw * raydist, Color.green);
						
						if (acertou == 0 && Physics.Raycast(targetray.position, forw, out hit, raydist, layermask))
						{
							anim.Stop("dash_001");
							StartCoroutine (AttackPunch());
							acertou = 1;
						}
						
						forw = stepAngle * forw;
					}
				}
				
				// A negative dashtimer is the dash end signal; the block below clears Berserker,
				// the dash effect and wait. It waits while a special runs, which keeps its
				// Berserker.
				if(pressed1 == false && especialtimer == 0)
				dashtimer = -0.1f;
				
				if(dashtimer < 0)
				{
					Berserker = 0;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0;
				}
				
				if(especialtimer > 0)
				{
					// Facing can change only during the first second of the special.
					if(especialtimer > especialcooldown-1 && movement != Vector3.zero)
					transform.rotation = Quaternion.LookRotation(movement);
					especialtimer -= Time.deltaTime;
					Clisco.especial = true;
				}
			
				if(especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
					Clisco.especial = false;
				}	
			
				// Each step, Berserker forces invuneravel to zero, so knockdowns cannot start
				// while it runs.
				if(Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
			
				if(Berserker < 0)
				Berserker = 0;
			
				//JUMPBACK
				if(jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade("jumpBack", 0.3f);
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
			
				if(jumpbacktimer < 0)
				jumpbacktimer = 0;
			}
		}
		
		// Knockback runs even when destroyed or out of control, pushing backward for movetoback
		// seconds.
		if(movetoback > 0)
		{
			anim.Stop("dash_001");
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		
		if(movetoback < 0)
		movetoback = 0;
		
		//MOVIMENTO TOP DOWN-------------------------------------------------
		
			
		if(control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0)
		if (h!=0f || v!=0f){
			// Moving clears release, so the next stop starts a new slide.
			pressionaranalogico = true;
			release = 0;
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
			anim.Stop("pose_004");
			anim.Stop("levantar");
			
			if(afterPP == 0)
				anim.CrossFade("dash_001", 0.3f);
		}
		
		else
			pressionaranalogico = false;
			
		// The first step without stick input after moving starts a half-second slide.
		if(release == 0 && pressionaranalogico == false)
		{
			releasetimer = 0.5f;
			release = 1;
		}
			
		// The slide waits for any attack lock to end; the stop clip plays only when not dashing.
		if(inattacktimer == 0 && releasetimer > 0)
		{
			slideeefect.active = true;
			anim.Stop("dash_001");
			
			if(dashtimer == 0)
			{
				anim.CrossFade("dashStopGround", 0.3f);
				anim["dashStopGround"].speed = 3;
			}
	
				releasetimer -= Time.deltaTime;				
		}

		if(releasetimer < 0)
		{
			slideeefect.active = false;
			releasetimer = 0;
		}
	
		//MOVIMENTO CONTROLE
		if (control && !destroyed && invuneravel == 0 && inattacktimer == 0)
		{
			if(movement != Vector3.zero)
            transform.rotation = Quaternion.LookRotation(movement);
		}
		
		// The idle pose needs no stick input and every action timer at zero.
		if(movement == Vector3.zero && !destroyed && invuneravel == 0 && inattacktimer == 0 && dashtimer == 0 && kiblasttimer == 0 && especialtimer == 0 && combotimer == 0 && releasetimer == 0)
		{
			anim.Stop("dash_001");
			anim.CrossFade("pose_004");
		}		
	}
	
	/// <summary>
	/// Button down and up events are read here, since they last one rendered frame and FixedUpdate
	/// can miss them.
	/// </summary>
	void Update ()
	{		
		if(CrossPlatformInputManager.GetButtonUp("Kiblast"))
		pressed = false;

		if(!destroyed)
		{
			if (CrossPlatformInputManager.GetButtonUp("Dash"))
			{
				// A negative dashtimer makes FixedUpdate clear the dash state on its next step.
				dashtimer = -0.1f;
				pressed1 = false;
			}
			if(invuneravel == 0)
			{
			
			
				if(control && invuneravel == 0)
				{
					if (CrossPlatformInputManager.GetButtonDown("Dash"))
					{
						pressed1 = true;
						dashantecipationtimer = 0.3f;
					}
				
					// Holding Dash with any energy arms dashtimer; if the button is no longer
					// held, the hold flag is dropped.
					if(dashtimer == 0 && energia > 0)
					{
						if (CrossPlatformInputManager.GetButton("Dash"))
						{
							dashtimer = dashcooldown;
						}
						
						else pressed1 = false;
					}
							
				
					if(dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
					{
						// GetButton lets a held Attack chain combos; combotimer blocks a new one
						// until the current one ends.
						if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
						{
							StartCoroutine(Combo());
						}
					}
				
					// Holding Kiblast repeats the attack each time kiblasttimer returns to zero,
					// as long as 20 energy remains.
					if(dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20)
					{
						if(CrossPlatformInputManager.GetButton("Kiblast"))
						{
							charge = false;
							pressed = true;
							StartCoroutine(Kiblast());
						}
					}
			
				// The special needs a fresh press and 50 energy.
				if(dashtimer == 0 && especialtimer == 0 && energia >= 50)
				{
					 if(CrossPlatformInputManager.GetButtonDown("Especial"))
					{
						charge = false;
						StartCoroutine(Especial());
					}
				}
				
					if(CrossPlatformInputManager.GetButtonDown("Pause"))
					Debug.Break();
				}
			}
		}
	}
	
	/// <summary>
	/// A coroutine so a punch hit can wait one second before restoring control and applying the
	/// resistance loss.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider colliderTrigger)
	{	
		//CHARACTER DEAD AREA	
		int hits = 0;
	
		// Entering a dead zone destroys the object after one second, whatever its health.
		if(colliderTrigger.gameObject.tag == "DeadZone")
		StartCoroutine(MenosVida());
	
		// Extra health above 6 is trimmed on the next physics step.
		if(hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
		vida += 2;
	
		if(invuneravel == 0)
		{
			if(Berserker == 0 && scapetimer == 0 && hits == 0)
			{
				if(colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
				{
					//RETIRAR O CONTROLE E EFEITOS 
					control = false;
					combotimer = 0;
				
					if(resistencia > 0)
					anim.CrossFade("Hit_001", 0.3f);
				
					if(resistencia <= 0)
					{
						anim.CrossFade("caidopreaction", 0.3f);
						StartCoroutine(Groundeffect());
					}
				
					// Health drops at once; resistance and knockback apply only after the
					// one-second wait.
					vida -= 1;
					hits++;
					yield return new WaitForSeconds(1);
					control = true;
					resistencia -= 4;			
					movetoback = movetobackcooldown[0];
				}
			
				if(colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
				{
					if(resistencia > 0)
					anim.CrossFade("Hit");
				
					if(resistencia <= 0)
					{
						anim.CrossFade("caidopreaction", 0.3f);
						StartCoroutine(Groundeffect());
					}
				
					resistencia -= 1;
					vida -= 1;
					hits++;	
					movetoback = movetobackcooldown[0];
				}
			}
		
			if(hits == 0)
			{
				// A special hit lands even during Berserker or scape, and cancels every action
				// timer and hold flag.
				if(colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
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
						anim.CrossFade("HitImpact", 0.3f);
						StartCoroutine(Groundeffect());
					}
				
					resistencia -= 4;
					vida -= 1;
					hits++;	
					movetoback = movetobackcooldown[1];
				}
			}
		}
	}
	
	/// <summary>
	/// Locks movement for combocooldown seconds while four punches play about 0.2 seconds apart;
	/// the loop skips the rest if destroyed or invulnerable.
	/// </summary>
	IEnumerator Combo ()
	{			
		//inicialziar contador de ataque(quando chegar ao final cancelar o controle do player)
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = 0;
		
		//Instanciar objeto através de variávl
		if(control && invuneravel == 0)
		{
			GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation); 
			combo.transform.parent = transform;
		}
		
		//FAZER UMA COROUTINE DE PUNCHS 
		for(int r = 0; r < 4; r++)
		if(!destroyed && invuneravel == 0)
		{
			// The normal body is hidden during the punches and shown again afterwards.
			speedbody.active = false;
			if(r == 0)
			{
				anim.Play("SocoR_001");
				anim["SocoR_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
				
			if(r == 1)
			{
				anim.Play("SocoL_001");
				anim["SocoL_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}	
			
			if(r == 2)
			{
				anim.Play("SocoR_001");
				anim["SocoR_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
				
			if(r == 3)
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
		
		speedbody.active = true;
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}
	
	/// <summary>
	/// The first blow is always SocoR, since randanim starts at 0; later blows pick one of four
	/// clips at random every 0.2 seconds.
	/// </summary>
	IEnumerator Punchs()
	{		
		//inicialziar contador de ataque(quando chegar ao final cancelar o controle do player)
		combotimer = 0;
		int randanim = 0;
		
		//Instanciar objeto através de variávl
		if(control && invuneravel == 0)
		{
			GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation); 
			combo.transform.parent = transform;
		}
		
		//FAZER UMA COROUTINE DE PUNCHS 
		for(int i = 0; i < 4; i++)
		{
			if(randanim == 0)
			{
				anim.CrossFade("SocoR");
				anim["SocoR"].speed = 5;
			}
				
			if(randanim == 1)
			{
				anim.CrossFade("SocoL");
				anim["SocoL"].speed = 5;
			}	
			
			if(randanim == 2)
			{
				anim.CrossFade("ChuteR");
				anim["ChuteR"].speed = 5;
			}
				
			if(randanim == 3)
			{
				anim.CrossFade("ChuteL");
				anim["ChuteL"].speed = 5;
			}
			
			yield return new WaitForSeconds(0.2f);
			randanim = Random.Range(0, 4);
		}
			
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}
	
	/// <summary>
	/// The projectile spawns only after the full kiblastcooldown and only if still in control and
	/// not invulnerable; energy is charged then, so an interrupted blast costs nothing.
	/// </summary>
	IEnumerator Kiblast()
	{
		anim.CrossFade("Kiblast", 0.3f);
		anim["Kiblast"].speed = 1;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		//sincronizar sprite e ataque
		yield return new WaitForSeconds (kiblastcooldown);
		
		if(control && invuneravel == 0)
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	
	/// <summary>
	/// Berserker is set before the one-second wait, so the startup cannot be knocked down; the
	/// energy cost is taken only if the cannon fires.
	/// </summary>
	IEnumerator Especial()
	{
		Berserker = Berserkercooldown;
		anim.CrossFade("CCannon", 0.3f);
		anim["CCannon"].speed = 2;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		
		if(control && invuneravel == 0)
		{
			//chamrar EXACTIVE
			exCanvas.ExActive();
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	
	/// <summary>
	/// Arms Berserker, the dash timer and the attack lock one second after it starts.
	/// </summary>
	IEnumerator Dash()
	{
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	/// <summary>
	/// Clearing pressed1 and dashtimer ends the dash at once; afterPP then carries the body forward
	/// while PowerPunch plays.
	/// </summary>
	IEnumerator AttackPunch()
	{
		pressed1 = false;
		
		dashtimer = 0;
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2;
	
		//EFEITO VISUAL BATENDO
		if(control && invuneravel == 0)
		Instantiate(dashObj, target.transform.position, target.transform.rotation); 
		             
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds(0.5f);
		atacipationactiontime = 0;
		atacando = false;   	
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}
	
	/// <summary>
	/// The one-second delay lets the hit impact and knockback show before removal.
	/// </summary>
	IEnumerator MenosVida ()
	{
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Spawns the ground effect one second after a fall starts, at the position at that time.
	/// </summary>
	IEnumerator Groundeffect()
	{
		yield return new WaitForSeconds(1);
		Instantiate(groundeffect, transform.position, transform.rotation); 
	}
}
