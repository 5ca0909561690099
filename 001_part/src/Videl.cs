using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

/// <summary>
/// Fighter driven by float timers. A timer above zero means its action is running; FixedUpdate
/// counts it down and clamps it to 0 once it goes negative. Many checks test == 0, so each timer
/// must land exactly on 0 to free the fighter again.
/// </summary>
[System.Serializable]
public class Videl : MonoBehaviour {
	
	// Personagem

	public bool control;									// Condiçao de jogo
	public bool atacando;									// Verifica quando o personagem está atacando

	public int vida;										// Vida do personagem

	public float energia;									// Barra de Energia de Ki
	public float delaytocharge;								// Tempo para recarregar Ki
	public bool charge;										// Condiçao para carregar Ki
	public int[] gastoEnergy;								// Gasto de Energia de Ki

	// Variaveis de componentes

	public Transform Player;								// Player
	public Transform myTransform;							// Componente Transform
	public Animation anim;									// Componente de Animaçao

	// Resistencia

	public float invuneravel;								// Tempo de Invencibilidade	
	public float invunecooldown;
	public int resistencia;									// Resistencia se Hits
	public int resistenciavalue;							// Resistencia do Inimigo
	public float recomporresisttimer; 						// Tempo para recomeçar os Hits
	public float resistenciacooldown;

	// Movimentaçao

	public float speed;										// Velocidade de movimentaçao
	public float rotspeed;									// Velocidade de rotaçao
	public float dashspeed;									// Velocidade do Dash
	public GameObject target;								// Target da rotaçao
	public Transform targetray;								// Target da colisao do Raycast
	public float raydist;									// Distancia do Raycast

	// Ataques

	public float inattacktimer;								// Tempo em que o personagem fica em ataque

	public float combotimer;								// Tempo do Soco
	public float combocooldown;								
	public GameObject comboObj;								// Objeto que dá dano durante o ataque

	public float dashtimer;									// Tempo de execuçao do dash
	public float dashcooldown;
	public GameObject dashObj;
	public GameObject dasheffectobj;

	public float afterPP;									// Tempo de execuçao do Dash pos Power Punch
	public float afterPPcooldown;

	public float kiblasttimer;								// Tempo de execuçao do Kiblast
	public float kiblastcooldown;
	public GameObject kiblastObj;
	
	public float especialtimer;								// Tempo de execuçao do Ataque Especial
	public float especialcooldown;
	public GameObject especialObj;
	
	public float FEagleKick;								// Tempo do Penultimo golpe do Ataque Especial
	public GameObject FEagleKickObj;
	
	public float movetoback;								// Tempo do Objeto para ir pra tras
	public float[] movetobackcooldown;
	public float movetobackforce;							// Força do objeto para ir pra tras

	public float rodaraocolidirTime;						// Tempo para rodar ao colidir	
	public float rodaraocolidirCooldown;

	public float atacipationactiontime;						// Tempo de uma execuçao do personagem
	public float[] atacipationactioncooldown;

	public int wait;

	// Defesa

	public float scapetimer;								// Escapar do golpe
	public float scapecooldown;

	public float jumpbacktimer;								// Pular pra tras
	public float jumpbackcooldown;

	public float slide;
	public float slidecooldown;

	public float Berserker;
	public float Berserkercooldown;

	public bool destroyed;

	public GameObject destroyedObj;

	// Calculos para movimentaçao

	public float dist, distMax, distMin;
	public bool pressed;
	public bool pressed1;
	
	public int randomattack;

	public LayerMask layermask;								// Layermaks da colisao

	/// <summary>
	/// 5 degrees about world up. This is the step between dash rays.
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

	public bool pressionaranalogico;
	public float releasetimer;
	public int release;
	public GameObject slideeefect;

	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;

	public GameObject morteControll;

	public ExSpeedLines exCanvas;

		// FUNÇAO INICIO
		
	public virtual IEnumerator Start ()
	{		
		FEagleKickObj.SetActive (false);		
		
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();

		energia = 100;
		delaytocharge = 3;
		
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = GetComponent<Animation>();
		
		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;

		dasheffectobj = Player.transform.Find("DashNormal").gameObject;

		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;

		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;

		slideeefect = Player.transform.Find("effectslide").gameObject;

		if (speedbody == null) {
			speedbody = Player.transform.Find("BodyNormal").gameObject;
		} 

		// Entries 0 and 2 hold the same PunchR object and 1 and 3 the same PunchL, so switching
		// off 0 and 1 below covers all four.
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;

		
		// Garantir que todos os efeitos esteja desligados do inicio
		
		punchseffects[0].SetActive(false);
		punchseffects[1].SetActive(false);	
		
		resistencia = resistenciavalue; 

		destroyedObj.SetActive (false);
		dasheffectobj.SetActive (false);
		slideeefect.SetActive (false);
		dashantecipationeffect.SetActive(false);
		
		// Layer -1 lets clips on higher layers override the walking dash. PowerPunch on layer 3
		// wins over it.
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3;
		
		control = false;
		// The fighter takes no input for the first 2 seconds.
		yield return new WaitForSeconds(2);
		control = true;
	}

	
	
	// FUNÇAO DE AÇOES DO JOGADOR
	
	public virtual void FixedUpdate ()
	{
		// Health and energy are written under the keys "Vida" and "Energia" every physics step.
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat ("Energia", energia);
		
		myTransform = transform;

		// Travar a altura e a inclinaçao do personagem

		Vector3 fixedpos = transform.position;
		// Height is pinned to -1.53 every step, whatever movement or knockback did.
		fixedpos.y = -1.53f;
		transform.position = fixedpos;

		// Zeroing the x and z parts keeps the fighter upright; only yaw is meant to remain.
		Quaternion fixedrotz = transform.rotation;
		fixedrotz.z = 0;
		transform.rotation = fixedrotz;

		Quaternion fixedrotx = transform.rotation;
		fixedrotx.x = 0;
		transform.rotation = fixedrotx;
		
		Vector3 forward = targetray.forward;
		RaycastHit hit = new RaycastHit();
		
		//Controle do personagem
		
		float h = CrossPlatformInputManager.GetAxis("Horizontal");							// Variaveis estabelecidas no Input Settings
		float v = CrossPlatformInputManager.GetAxis("Vertical");
		
		// Scaled by speed and deltaTime, but only its direction and whether it is zero are used.
		// Translation always goes along the facing. With h = 1, v = 0, LookRotation faces +X.
		movement = new Vector3 (h * Time.deltaTime*speed, 0, v * Time.deltaTime*speed);		// Variavel de movimento
		
		clossestenemy clossestenemy = this.GetComponent<clossestenemy>() as clossestenemy;
		
		// Personagem mais pesado durante a invensibilizade
		
		if (invuneravel > 0) {
			anim["caido_001"].layer = 9;
			anim["HitImpact"].layer = 10;
			anim["Hit"].layer = 10;
			anim["Hit_001"].layer = 10;
			anim["dash_001"].layer = 10;
		}

		if (invuneravel <= 0) {
			anim["caido_001"].layer = 0;
			anim["HitImpact"].layer = 0;
			anim["Hit"].layer = 0;
			anim["Hit_001"].layer = 0;
			anim["dash_001"].layer = -1;
		}

		// Regeneraçao do ki

		if (charge == false && energia < 100) {
			delaytocharge -= Time.deltaTime;
			if (delaytocharge < 0) {
				charge = true;
				delaytocharge = 3;
			}
		}

		// Time.deltaTime * 15 is a float before the /2, so the rate is 7.5, not 7.
		if (charge == true) { 
			energia += Time.deltaTime * 15/2;
		}

		if (energia > 100) {
			charge = false; 
			energia = 100;
		}

		// With no energy left, the held dash is dropped.
		if (energia < 0) { 
			energia = 0;
			pressed1 = false;
		}

		// MenosVida destroys the object one second later. destroyed stops all control and plays
		// the knockback until then.
		if (vida <= 0) {
			StartCoroutine(MenosVida());
			destroyed = true;
		}

		// Health is capped at 6. A LifeFruit adds 2 and can only reach this cap.
		if (vida >= 6) {
			vida = 6;
		}
		
		if (destroyed) {
			control = false;
			
			anim.CrossFade("HitImpact", 0.3f, PlayMode.StopAll);
			
			destroyedObj.SetActive (true);
			
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		
		if (!destroyed) {
		
		dist = Vector3.Distance(myTransform.position, Player.position);
			
		// ATAQUES (VIDEL)

			// Ataque L e A	

			if (resistencia < 0) {
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			
			if (recomporresisttimer > 0) {														// Tempo para recomeçar os Hits que sao executados pelo player
				// The fall clip plays only while the timer is between 1 and 3 seconds.
				if (recomporresisttimer > 1 && recomporresisttimer < 3) {
					anim.CrossFade("caido_001", 0.3f, PlayMode.StopAll);						// Animaçao de quando cai no chao
				}
				recomporresisttimer -= Time.deltaTime;
			}
			
			if (recomporresisttimer < 0) {
				recomporresisttimer = 0;
			}			
			
			if (invuneravel > 0) {																// Personagem invuneravel
				atacando = false;
				anim.Stop("dash_001");
				invuneravel -= Time.deltaTime;
			}			
			
			if (invuneravel < 0) {
				invuneravel = 0;
			}

			// The get-up clip plays during the last second of invulnerability.
			if (invuneravel > 0 && invuneravel < 1) {											// Animaçao de quando levanta, até acabar o invuneravel
				anim.CrossFade("levantar", 0.3f, PlayMode.StopAll);
			}

			if (afterPP > 0) {
				anim.Stop("dash_001");
				transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			
			if (afterPP < 0) {
				afterPP = 0;
			}
			
			if (control) {		
				
				if (inattacktimer > 0) {														// Tempo coringa do ataque estabelecido no jogador
					inattacktimer -= Time.deltaTime;
				}
				
				if (inattacktimer < 0) {
					inattacktimer = 0;
				}
				
				// The combo creeps forward at a third of walking speed.
				if (invuneravel == 0 && combotimer > 0) {										// Faz o personagem andar reto quando o L for executado
					anim.Stop("dash_001");
					transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				
				if (combotimer < 0) {
					combotimer = 0;
				}
				
				if (kiblasttimer > 0) {															// Executando o Kiblast parado
					if (movement != Vector3.zero) { transform.rotation = Quaternion.LookRotation (movement); }
					kiblasttimer -= Time.deltaTime;
					clossestenemy.especial = true;
				}

				if (kiblasttimer < 0) {															// Funçao para o ataque
					atacando = false;
					kiblasttimer = 0;
					clossestenemy.especial = false;
				}

				if (dashantecipationtimer > 0) {
					anim.CrossFade ("dashantecipation", 0.3f, PlayMode.StopAll);
					anim ["dashantecipation"].speed = 1;
					anim.Stop ("pose_004");
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.SetActive(true);
				}

				if (dashantecipationtimer < 0) {
					dashantecipationtimer = 0;
					dashantecipationeffect.SetActive(false);
				}
			
				//Attack Dash
			
				if (invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0) {												// DASH - Executar o Dash
					energia -= Time.deltaTime * gastoEnergy[2];
					anim.Stop ("pose_004");
					Berserker = Berserkercooldown;

					dasheffectobj.SetActive(true);
					
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);				// Translada o personagem em Z de acordo com o dash speed
					
					if (!atacando) {																// Condiçao para o ataque
						anim.CrossFade ("dash_001", 0.3f, PlayMode.StopAll);						// Animaçao
					} 
					
					int d = 0;										
					
					posplayer = Player.position;											// Pega a posçao do player
					newdist = Vector3.Distance(transform.position, posplayer);				// Calcula a distancia entre o jogador e o personagem
					
					// Fans 11 rays from targetray.forward in 5 degree steps about Y, covering 50
					// degrees. d makes sure only the first hit starts AttackPunch in this step,
					// even if several rays hit.
					for (int r = 0; r < 11; r++) {											// For para cada raycast da arma
						
						Debug.DrawRay(targetray.position,forward * raydist,Color.green);	// Desenha na tela o raycast na cor verde
						
						if (d == 0 && Physics.Raycast(targetray.position, forward, out hit, raydist, layermask.value)) {
							anim.Stop("dash_001");
							
							StartCoroutine(AttackPunch());											// Power Punch se colidiu
							
							d = 1; 
						}
						
						forward = stepAngle * forward;												// forward angle vira pro stepAngle
					}
				}

				// -0.1 rather than 0, so the next line runs the dash clean-up once and then sets
				// it to 0. Update only reloads the dash when dashtimer is 0.
				// It waits while a special runs, which keeps its Berserker.
				if (!pressed1 && especialtimer == 0) { dashtimer = -0.1f; }												// Setar o dashtimer para -0.1 se nao tiver pressionado o botao de dash
	
				if (dashtimer < 0) { Berserker = 0; dasheffectobj.SetActive(false); wait = 0; dashtimer = 0;}						// Anulando o dash se nao tiver pressionado o botao 
				
				//Especial
				if (especialtimer > 0) {
					// For the first second the fighter turns with the stick and especial damage is
					// on. After that, while FEagleKick lasts (0.3 s, set by Especial), it rushes
					// forward at twice dashspeed.
					if (especialtimer < especialcooldown - 1 && FEagleKick > 0) {														// Função de quando o personagem está andando para frente com o Eagle Kick
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed*2);	
						clossestenemy.especial = false;											// Colisao dano Especial
					}
					if (especialtimer > especialcooldown - 1) {																// Também funciona quando ele espera para iniciar funçao de indo para frente (sacou?)
						if (movement != Vector3.zero) { transform.rotation = Quaternion.LookRotation (movement); }
						clossestenemy.especial = true;											// Colisao dano Especial
					}
					especialtimer -= Time.deltaTime;											// tempo de execução do Eagle Kick
					FEagleKick -= Time.deltaTime;
				}
				
				if (especialtimer < 0){															// Fim do especial
					atacando = false;															// Seta a condiçao de ataque para falso
					especialtimer = 0;															// Seta o especial timer para 0
					clossestenemy.especial = false;												// Colisao dano Especial
				}
				
				if (FEagleKick < 0) {															// Setar o FEagleKick para 0 se ele for menor do que 0
					FEagleKick = 0;
				}
				
				if (FEagleKick == 0){															// Desativa o objeto do FEagleKick
					FEagleKickObj.SetActive(false);
				}

				//Defesa

				if (Berserker > 0) {
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0) {
					Berserker = 0;
				}
				
				if (jumpbacktimer > 0) {
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade("jumpBack", 0.3f, PlayMode.StopAll);
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				
				if (jumpbacktimer < 0) {
					jumpbacktimer = 0;
				}
			}
		}

		
		if (movetoback > 0) {																// Move o personagem para tras
			anim.Stop("dash_001");
			movetoback -= Time.deltaTime;

			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		
		if (movetoback < 0) {																// Seta o movetoback para 0 quando ele for menor do que 0
			movetoback = 0;
		}
		
	
		// Setar a fisica do movimento e animaçao
		
		if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0) {
			if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0) {		// Setar o controle no personagem
				pressionaranalogico = true;
				release = 0;

				transform.Translate(Vector3.forward * speed * Time.deltaTime);					// Translada o personagem em Z de acordo com o speed
				
				anim.Stop("pose_004");															// Para a o frame da animaçao pose_004 (respirar)
				anim.Stop("levantar");
				
				if (afterPP == 0) { anim.CrossFade("dash_001", 0.3f, PlayMode.StopAll); }
				
			}else{
				pressionaranalogico = false;
			} 
		}
		
		// release latches, so letting go of the stick starts the 0.5 s stop slide only once.
		// Pushing the stick resets it to 0.
		if (release == 0 && pressionaranalogico == false) {										// Atualizar o releasetimer e release para a movimentação
				releasetimer = 0.5f;
				release = 1;
		}
			
		if (inattacktimer == 0 && releasetimer > 0) {											// Animaçao ao parar de andar
			
			slideeefect.SetActive(true);
			
			anim.Stop ("dash_001");
			
			if (dashtimer == 0) {
				anim.CrossFade("dashStopGround",0.3f,PlayMode.StopAll);
				anim["dashStopGround"].speed = 3;
			}
			releasetimer -= Time.deltaTime;
		} 
					
		if (releasetimer < 0) {
			slideeefect.SetActive(false);
			releasetimer = 0;
		} 
		
		if (control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero) {						// Rotaçao do personagem para esquerda e direita
			transform.rotation = Quaternion.LookRotation (movement);
		}
		
		// Idle pose only when the stick is centred and every timer is 0.
		if (movement == Vector3.zero && !destroyed && invuneravel == 0 && inattacktimer == 0 && dashtimer == 0 && kiblasttimer == 0 && especialtimer == 0 && combotimer == 0 && releasetimer == 0) {	// Animaçao do personagem parado
			anim.Stop("dash_001");														// Para o dash
			
			anim.CrossFade("pose_004");													// Animaçao da parado
		}
	}
	
	public virtual void Update ()
	{
		if (CrossPlatformInputManager.GetButtonUp("Kiblast")) {											// Se soltar o botao
			pressed = false;
		}

		if (CrossPlatformInputManager.GetButtonUp("Dash")) {												// Se soltar o botao outra vez
			dashtimer = -0.1f;																				// Setar o dashtimer para -0.1
			pressed1 = false;
		}

		// No other input is read while destroyed or invulnerable.
		if (!destroyed && invuneravel == 0) { 																// Botoes e suas ações
			
			// Pressing Dash starts 0.3 s of anticipation before the dash moves.
			if (CrossPlatformInputManager.GetButtonDown("Dash")) {											// Se apertar o botao de dash soma um dash 
				pressed1 = true;
				dashantecipationtimer = 0.3f;
			}
			
			if (control && invuneravel == 0) {
				
				// While the button is held and energy remains, dashtimer is reloaded from
				// dashcooldown.
				if (dashtimer == 0 && energia > 0) {														// Se a energia for zero ele nao executa o dash
					if (CrossPlatformInputManager.GetButton("Dash")) {										// Se segurar o botao executa o dash se nao anula
						dashtimer = dashcooldown;															// Dash timer sempre = ao dash cooldown caso esteja pressionado
					} else { pressed1 = false; }
				}			
			
			// L
				if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0) {								// Condiçao -- dashtimer igual a 0, inattacktimer igual a 0 e combotimer igual a 0
					if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")) {		// Se selecionar o botao "Attack" executa o combo
						StartCoroutine(Combo());																// Executa a funçao de combo
					}
				}
				
			// A
				if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20) {
					if(CrossPlatformInputManager.GetButton("Kiblast")) {										// Se apertar o botao "Kiblast" executa o kiblast
						charge = false;
						pressed = true;
						StartCoroutine(Kiblast());																// Executa a funçao de kiblast
					}
					
				}
				
			// Especial
				if (dashtimer == 0 && especialtimer == 0 && energia >= 50) {											// Se apertar o botao "Especial" executa o especial
					if(CrossPlatformInputManager.GetButtonDown("Especial")) {
						charge = false;
						StartCoroutine(Especial());																// Executa a funçao de Especial				
					}
				}

				if (CrossPlatformInputManager.GetButtonDown ("Pause")) { 										// Input pause
					Debug.Break();
				}
			}
		}
	}

	//Colisions
	
	public virtual IEnumerator OnTriggerEnter (Collider colliderTrigger)
	{
		int hits = 0;
		
		// Colisao do deadzone
		
		if (colliderTrigger.gameObject.tag == "DeadZone") {
			StartCoroutine (MenosVida());
		}

		if (hits == 0) {
			if (colliderTrigger.gameObject.name == "LifeFruit") {
				vida += 2;
			}
		}
		
		// Colisoes dos Ataques (Dano no Videl)					
		
		if (invuneravel == 0) {
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy") {
				
				control = false;
				
				combotimer = 0;
				
				if (resistencia > 0) {
					anim.CrossFade("Hit_001", 0.3f, PlayMode.StopAll);
				}

				if (resistencia <= 0) {
					anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopAll);
					StartCoroutine(Groundeffect());
				}
				
				vida -= 1;
					
					hits++;
					
					// Control stays off during this wait. Resistance and knockback are only
					// applied after it, and the animation above chose its clip from the resistance
					// before this hit.
					yield return new WaitForSeconds(1);
				
				control = true;

				resistencia -= 4;

				movetoback =  movetobackcooldown[0];
			}
			
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy") {
				
				if (resistencia > 0) {
					anim.CrossFade ("Hit");
				}

				if (resistencia <= 0) {
					anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopAll);
					StartCoroutine(Groundeffect());
				}
				
				resistencia -= 1;

				vida -= 1;
				
				hits++;

				movetoback = movetobackcooldown[0];
			}
			
			// Unlike punch and kiblast, this hit ignores Berserker and scapetimer. It also cancels
			// every running action and the dash input.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy") {
				
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				FEagleKick = 0;
				scapetimer = 0;
				pressed = false;
				pressed1 = false;
				dasheffectobj.SetActive(false);
				Berserker = 0;
				
				if (resistencia > 0) {
					anim.CrossFade("HitImpact", 0.3f, PlayMode.StopAll);
					StartCoroutine(Groundeffect());
				}
				
				resistencia -= 4;

				vida -= 1;
				
				hits++;

				movetoback = movetobackcooldown[1];
			}
		}
	}
	
	
	// FUNÇAO DE ATAQUES
	
	//Attack L
	
	public virtual IEnumerator Combo ()
	{
		// inattacktimer matches combotimer, so walking and turning stay locked for the whole
		// combo.
		combotimer = combocooldown;																	// Reseta o combotimer, o inattacktimer e o randanim
		inattacktimer = combotimer;
		int randanim = 0;
		
		if (control && invuneravel == 0) {												// Condiçao -- se Control for igual a true ele cria o hit
			
			// One hit object per combo, parented so it follows the fighter.
			GameObject combo = (GameObject) Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;					      					// Passa o objeto para a transform desse
			
		}
		
		// Each punch takes at least 0.2 s. Punches are skipped while destroyed or invulnerable.
		// The full combo plus the final wait lasts at least 1.3 s.
		for (int r =0; r < 4; r++) { 													// Condiçao para 4 socos na sequencia
			
			if (!destroyed && invuneravel == 0) { 										// Condiçao para o jogador toma dano
				
				speedbody.SetActive(false);
				
				if (r == 0) {
					anim.Play("SocoR_001", PlayMode.StopAll);							// Animaçao do personagem
					anim["SocoR_001"].speed = 5;										// Velocidade da animaçao
					
					yield return new WaitForSeconds(0.1f);								// Espera 0.1 sec para os efeitos
					
					punchseffects[r].SetActive(true);									// Ativa o efeito
					
				}
				
				if (r == 1) {
					anim.Play("SocoL_001", PlayMode.StopAll);
					anim["SocoL_001"].speed = 5;
					
					yield return new WaitForSeconds(0.1f);
					
					punchseffects[r].SetActive(true);
					
				}
				
				if (r == 2) {
					anim.Play("SocoR_001", PlayMode.StopAll);
					anim["SocoR_001"].speed = 5;
					
					yield return new WaitForSeconds(0.1f);								// Espera 0.1 sec para os efeitos
					
					punchseffects[r].SetActive(true);									// Ativa o efeito
					
				}
				
				if (r == 3) {
					anim.Play("SocoL_001", PlayMode.StopAll);
					anim["SocoL_001"].speed = 5;
					
					yield return new WaitForSeconds(0.1f);
					
					punchseffects[r].SetActive(true);
					
				}
				
				yield return new WaitForSeconds(0.1f);									// Espera para desativar o efeito dos ataques
				
				punchseffects[r].SetActive(false);
				
				Debug.Log(randanim);
			}
	
		}
		
		speedbody.SetActive(true);

		randomattack = Random.Range (0, 4);

		yield return new WaitForSeconds (0.5f);

		atacando = false;

		wait = 0;
	}


	
	//Punchs
	
	public virtual IEnumerator Punchs ()
	{
		combotimer = 0;																				// Reseta o combotimer e o randanim
		int randanim = 0;
		
		if (control && invuneravel == 0) {												// Condiçao -- se Control for igual a true ele cria o hit
			
			GameObject combo = (GameObject) Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;					      					// Passa o objeto para a transform desse
			
		}
		
		int r = 0;
		
		while (r < 4) {																				// Condiçao para 4 golpes na sequencia
			
			// randanim starts at 0, so the first swing is always SocoR. Range(0, 4) then picks 0
			// to 3.
			if (randanim == 0) {
				anim.CrossFade("SocoR");
				anim ["SocoR"].speed = 5;
			} 
			
			if (randanim == 1) {
				anim.CrossFade("SocoL");
				anim ["SocoL"].speed = 5;
			} 
			
			if (randanim == 2) {
				anim.CrossFade("ChuteR");
				anim ["ChuteR"].speed = 5;
			} 
			
			if (randanim == 3) {
				anim.CrossFade("ChuteL");
				anim ["ChuteL"].speed = 5;
			} 
			
			yield return new WaitForSeconds(0.2f);
			
			randanim = Random.Range (0, 4);
			
			r++;
			
		}

		randomattack = Random.Range (0, 4);

		yield return new WaitForSeconds (0.5f);

		atacando = false;

		wait = 0;
	}
	
	
	//Special Kiblast
	
	public virtual IEnumerator Kiblast ()
	{
		anim.CrossFade ("Kiblast", 0.3f, PlayMode.StopAll);
		
		anim ["Kiblast"].speed = 1;

		kiblasttimer = kiblastcooldown;									// Reseta o kiblasttimer e o inattacktimer
		inattacktimer = kiblastcooldown;

		// The blast spawns and energy is spent only after the full wait, and only if the fighter
		// still has control and is not invulnerable.
		yield return new WaitForSeconds(kiblastcooldown);
		
		if (control && invuneravel == 0) {													// Condiçao -- se Control for igual a true ele cria o kiblast
			
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);	// Criar objeto na cena (target do personagem)
			energia -= gastoEnergy[1];
		}

		randomattack = Random.Range (0, 4);

		wait = 0;
	}

	//Especial FinalEagleKick

	public virtual IEnumerator Especial ()
	{

		// Berserker starts at once, so punch and kiblast hits are ignored during the wind-up.
		Berserker = Berserkercooldown;

		anim.CrossFade ("FEagleKick", 0.3f, PlayMode.StopAll);
		
		anim ["FEagleKick"].speed = 2;
		
		especialtimer = especialcooldown;
		
		inattacktimer = especialcooldown;
		
		// FEagleKick is set only after this 1 s. That lines up with the forward rush that
		// FixedUpdate allows after the first second.
		yield return new WaitForSeconds (1);
		
		FEagleKick = 0.3f;
		
		if (control && invuneravel == 0) {		
			
			exCanvas.ExActive();

			FEagleKickObj.SetActive(true);													// Ativar o trigger (Dano do Especial)
			
			Instantiate(especialObj, target.transform.position, target.transform.rotation);	// Criar objeto na cena (target do personagem)
			energia -= gastoEnergy[3];
		}

		randomattack = Random.Range (0, 4);

		wait = 0;
	}


	//Dash
	
	public virtual IEnumerator Dash ()
	{
		yield return new WaitForSeconds(1);
		
		
		Berserker = Berserkercooldown;
		
		dashtimer = dashcooldown;

		inattacktimer = dashcooldown;
	}


	public virtual IEnumerator AttackPunch(){
		
		// Clearing pressed1 and dashtimer ends the dash. afterPP then carries the fighter forward
		// at a third of speed.
		pressed1 = false;
		
		dashtimer = 0;
		
		anim.CrossFade ("PowerPunch");
		
		anim ["PowerPunch"].speed = 2;
		
		if (control && invuneravel == 0) {
			Instantiate(dashObj, target.transform.position, target.transform.rotation);		// Instanciar o hit do dash na frente do personagem
		}

		afterPP = afterPPcooldown;
		
		yield return new WaitForSeconds(0.5f);
		
		atacipationactiontime = 0;

		atacando = false;
		
		wait = 0;
		
		dasheffectobj.SetActive(false);

		randomattack = Random.Range (0, 4);
	}

	public virtual IEnumerator MenosVida(){

		yield return new WaitForSeconds (1);

		Destroy(gameObject);
	}

	public virtual IEnumerator Groundeffect(){
		
		// The ground effect spawns where the fighter is one second after the fall.
		yield return new WaitForSeconds (1);

		Instantiate(groundeffect, transform.position, transform.rotation);
	}

}
