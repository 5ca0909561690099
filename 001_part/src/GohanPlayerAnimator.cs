using UnityEngine;
using System.Collections;

/// <summary>
/// Onde eh possivel customizar os comportamentos de combatae dash do player
/// </summary>
[System.Serializable]
public class GohanPlayerAnimator : MonoBehaviour 
	{	
		 public bool control;
		 public bool atacando;
		 public int vida;
	 	 public float energia;
		 public float delaytocharge;
		 public bool charge;
		 public int[] gastoEnergy;

		public Transform Player;	//Variavel Onde Grava o Transform do Player Principal
		[HideInInspector]
		public Transform myTransform;	
		
		public Animator anim;

		public float invuneravel;	//Timer para invuneravel
		public float invunecooldown;//Cooldown para invuneravel
		
		public int resistencia;
		public int resistenciavalue;

		public float recomporresisttimer;
		public float resistenciacooldown;


		public float speed;			//Determina a velocidade de deslocamento
		public float rotspeed;		//Determina a velocidade de rotação
		public float dashspeed;		//Determina a velocidade do Dash

		public GameObject target;	//Objeto
		public Transform targetray;
		public float raydist;

		public float inattacktimer;	//Timer em ataque
		
		public float combotimer; 		//Timer para dano Combo
		public float combocooldown; 	//Cooldown para dano Combo
		public GameObject comboObj; 		//Objeto dano do Combo
		
		public float dashtimer;		//Timer para dano Dash
		public float dashcooldown;	//Cooldown para dano Dash
		public GameObject dashObj;		//Objeto dano do Dash

		public GameObject dasheffectobj;

		public float afterPP; //Timer de utilizacao apos powerpunch
		public float afterPPcooldown; //Cooldown de utilizacao apos powerpunch

		public float kiblasttimer; 	//Timer para dano Kiblast
		public float kiblastcooldown;//Cooldown para dano Kiblast
		public GameObject kiblastObj;	//Objeto dano  do Kiblast
		
		public float especialtimer; 	//Timer para dano Especial
		public float especialcooldown;//Cooldown para dano Especial
		public GameObject especialObj;	//Objeto dano  do Especial



		public float movetoback;
		public float[] movetobackcooldown;
		public float movetobackforce;
		public float rodaraocolidirTime;
		public float rodaraocolidirCooldown;



		public float atacipationactiontime;
		public float[] atacipationactioncooldown;

		public int wait;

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
		public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
		
		public Vector3 InitialRotaion;
		
		public Vector3 poss; //Variavel para posicao  
		public Vector3 pointtomove; // Para criar ponto aleatorio  px,pz
		public float disttopoint; // distancia do ponto aleatorio ao player
		public float rot; // rotaçao para virar o boneco

		public bool pressed;
		public bool pressed1;

		public int randomattack;

		public LayerMask layermask;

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

		public float clossestenemyTime;

		public int hits;

//------------------------------------------------------------------------------------------------------------------------

		public IEnumerator Start()	//Start
		{	
			
			// Needs an object named ExCanvas, a Player-tagged object and these named children, or
			// the lookups throw.
			exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();

			energia = 100;
			delaytocharge = 3;

			//Grava o transform do Player a partir da TAG
			Player = GameObject.FindGameObjectWithTag("Player").transform;
			//Grava o componente Animator
			anim = GetComponent<Animator>();
			
			target = Player.transform.Find("target(Player)").gameObject;	//Grava o Objeto

			targetray = Player.transform.Find("targetray(Player)").transform;

			dasheffectobj = Player.transform.Find("DashNormal").gameObject;

			destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;

			dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;

			slideeefect = Player.transform.Find("effectslide").gameObject;

			if(speedbody == null)
				speedbody = Player.transform.Find("BodyNormal").gameObject;
			
			// punchseffects needs at least 4 slots. Entries 2 and 3 point to the same objects as 0
			// and 1.
			punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
			punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
			punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
			punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;




			punchseffects[0].active = false;
			punchseffects[1].active = false;

			resistencia = resistenciavalue;

			destroyedObj.active = false;
			dasheffectobj.active = false;

			slideeefect.active = false;

			dashantecipationeffect.active = false;

			control = false;
			// Input is locked for the first 2 seconds.
			yield return new WaitForSeconds(2);
			control = true;
		}//FimStart

		public void FixedUpdate()
		{
			
			// Publishes timers to CharacterAnimator each step. Index 9 is written, so its timers
			// array needs at least 10 entries.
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

			// Publishes health and energy under the keys Vida and Energia on every physics step.
			PlayerPrefs.SetInt("Vida",vida);

			PlayerPrefs.SetFloat("Energia",energia);



			

			myTransform = transform;
			// Pins the hero to a fixed height and removes the x and z quaternion components every
			// step, whatever the movement did.
			Vector3 position = transform.position;
			position.y = -1.53f;
			transform.position = position;

			Quaternion rotation = transform.rotation;
			rotation.z = 0;
			transform.rotation = rotation;
			rotation = transform.rotation;
			rotation.x = 0;
			transform.rotation = rotation;

			Vector3 forwardd = targetray.forward;
			RaycastHit hit = new RaycastHit();

			float transH = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal"); 	//L_Right e L_Left
			float transV = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical"); 		//L_Up e L_Down
			// Inside FixedUpdate, Time.deltaTime returns the fixed step. This vector is used for
			// facing and reported magnitude; walking itself moves along the current forward.
			movement = new Vector3(transH * Time.deltaTime * speed, 0,transV* Time.deltaTime * speed);

			clossestenemy enemyClossest = GetComponent<clossestenemy>();
	
			// Regeneration starts only after 3 s without charging below full energy. Kiblast and
			// Especial clear charge, so each cast restarts this 3 s wait.
			if (!charge && energia < 100)
			{
				delaytocharge -= Time.deltaTime;
				if(delaytocharge < 0)
				{
					charge = true;
					delaytocharge = 3;
				}
			}
			
			if (charge)
			{
				// Time.deltaTime*15 is already a float, so the division is not integer: 7.5 energy
				// per second. From 0 to 100 takes about 13.3 s, after the 3 s delay.
				energia += Time.deltaTime* 15/2;
			}
			
			if (energia > 100)
			{
				charge = false;
				energia = 100;
			}


			if(energia < 0)
			{
				energia = 0;
				pressed1 = false;
			}
			
			//Quando a vida do Player for MENOR ou igual a 0...
			if(vida <= 0) // se vida for menor ou igual a 0
			{
				//Invoca a Funcao MenosVida...
				StartCoroutine(MenosVida());//StartCoroutine chama a Funcao MenosVida

				destroyed = true;
			}

				// Health is capped at 6, which also limits LifeFruit gains.
				if(vida >= 6)
					vida = 6;
			
			if(destroyed) //se destroyed for True
			{
				control = false;
				destroyedObj.active = true;
				transform.Translate(-Vector3.forward * movetobackforce* Time.deltaTime); //transform.Translate = frente
			}
			
			if(!destroyed) //se destroyed for False
			{
				
				
				dist = Vector3.Distance (myTransform.position, Player.position);
				
				// When resistance runs out it refills to resistenciavalue and grants an
				// invulnerability window of invunecooldown. Every branch that tests invuneravel ==
				// 0 stays blocked until it counts back to zero.
				if(resistencia < 0)
				{
					Debug.Log("aaaaaa");
					recomporresisttimer = resistenciacooldown;
					
					
					resistencia = resistenciavalue;
					invuneravel = invunecooldown;
				}
				
				if(recomporresisttimer > 0)
					recomporresisttimer -= Time.deltaTime;
				// All timers are clamped to exactly 0 because other checks compare with == 0.
				// Leaving a small negative value would block them.
				if(recomporresisttimer < 0)
					recomporresisttimer = 0;

				if(invuneravel > 0)
				{
					atacando = false;
					invuneravel -= Time.deltaTime;
				}

					if(invuneravel < 0)
				invuneravel = 0;
				
				
				if(afterPP > 0)
				{
					transform.Translate(Vector3.forward* speed/3* Time.deltaTime);
					afterPP -= Time.deltaTime;
				}
					if(afterPP < 0)
				afterPP = 0;
				
				if(control)// le o teclado 1
				{	
					
					
					if(inattacktimer > 0)
						inattacktimer -= Time.deltaTime;
					if(inattacktimer < 0)
				inattacktimer = 0;
					
					
					if (invuneravel == 0 && combotimer > 0)
					{
						transform.Translate(Vector3.forward* speed/3* Time.deltaTime);
						combotimer -= Time.deltaTime;
					}
					
					if(combotimer < 0)
						combotimer = 0;
					
					if (kiblasttimer > 0)
					{
						if(movement != Vector3.zero)
							transform.rotation = Quaternion.LookRotation(movement);

						kiblasttimer -= Time.deltaTime;
						enemyClossest.especial = true;
						
					}
					
					if (kiblasttimer < 0)
					{
						atacando = false;
						kiblasttimer = 0;
						
						enemyClossest.especial = false;
						
					}
					
					if(dashantecipationtimer > 0)
					{
						dashantecipationtimer -= Time.deltaTime;
						dashantecipationeffect.active = true;
					}
					if(dashantecipationtimer < 0)
					{
						dashantecipationtimer = 0;
						dashantecipationeffect.active = false;
					}
					// The dash moves only after the 0.3 s anticipation started on button down has
					// fully elapsed.
					if (invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0)
					{
						
						// Drains gastoEnergy[2] per second while dashing. Once energia drops below
						// zero, the clamp above clears pressed1 and the dash ends.
						energia -= Time.deltaTime * gastoEnergy[2];
						Berserker = Berserkercooldown;
						
						dasheffectobj.active = true;
						
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						
						int attackk = 0;
						posplayer = Player.position;
						newdist = Vector3.Distance(transform.position,posplayer);


						// Casts 11 rays from targetray, each turned a further 5 degrees about the
						// up axis, so the fan spans 0 to 50 degrees to one side of its forward.
						// attackk makes sure at most one AttackPunch starts per physics step even
						// if several rays hit.
						for (int i=0; i < 11; i++)
						{
							Debug.DrawRay(targetray.position, forwardd * raydist, Color.green);

							if (attackk == 0 && Physics.Raycast(targetray.position,forwardd, out hit,raydist,layermask))
							{
								
									
									StartCoroutine(AttackPunch());
									
									
									
									attackk = 1;
								
								
								
							}
							forwardd = stepAngle * forwardd;
						}

					}
					
					if(!pressed1 && especialtimer == 0)
					{
						// Setting -0.1 instead of 0 sends the timer through the "< 0" branch
						// below, which clears Berserker, the dash effect and wait before settling
						// at 0.
						// It waits while a special runs, which keeps its Berserker.
						dashtimer = -0.1f;
					}
					if (dashtimer < 0)
					{
						Berserker = 0;
						dasheffectobj.active = false;
						wait = 0;
						dashtimer = 0;
					}

					if (especialtimer > 0)
					{

						if(clossestenemyTime < 0)
							clossestenemyTime = 0;

						if(clossestenemyTime > 0)
						{
							clossestenemyTime-= Time.deltaTime;


							if(movement != Vector3.zero)
								transform.rotation = Quaternion.LookRotation(movement);
						}


		
						especialtimer -= Time.deltaTime;
						
						enemyClossest.especial = true;
						

						 
					}
					if (especialtimer < 0)
					{
						atacando = false;
						especialtimer = 0;

					 
						enemyClossest.especial = false;

					 
						

					}
				
				
				// While Berserker runs (dash or Especial), invulnerability is forced back to zero
				// every step. This overrides a stun so attack input stays open.
				if(Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
					
				}
				
				if(Berserker < 0)
				{
					Berserker = 0;
					
				}
				

				
				
				if(jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
					
				}
				if(jumpbacktimer < 0)
					jumpbacktimer = 0;

				
				

			}
				


				
			}
			
	


			if(movetoback > 0)
			{
				
				
				movetoback -= Time.deltaTime;

				
				
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			
			
	
			// Knockback ending also clears the three hit flags, so hit animations last exactly as
			// long as movetoback.
			if(movetoback <0)
			{
				movetoback = 0;

				GetComponent<CharacterAnimator>().hit = false;
				GetComponent<CharacterAnimator>().hit1 = false;
				GetComponent<CharacterAnimator>().hitImpact = false;

			}
			
			
			if(control && !destroyed && !atacando && invuneravel == 0)
			{

				

				
				// pressed stays true while Kiblast is held, so the hero cannot walk during it.
				if(!pressed && inattacktimer == 0 && dashantecipationtimer == 0)
				{
					
					//Andar normalmente (KEYS)
					if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0
					   || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0)
					{
						pressionaranalogico = true;

						release = 0;

						transform.Translate(Vector3.forward * speed * Time.deltaTime );
					}
					else
						pressionaranalogico = false;

				}
				
				
				
			}
			// release flips to 1 the first time the stick is let go, giving one 0.5 s slide
			// effect. Walking resets it to 0.
			if (release == 0 && !pressionaranalogico)
			{
				releasetimer = 0.5f;
				release = 1;
			}


			// The slide countdown pauses while an attack timer is running.
			if (inattacktimer == 0 && releasetimer > 0)
			{
				 
				slideeefect.active = true;
				
				releasetimer -= Time.deltaTime;
					

			}

			if (releasetimer < 0)
			{
				slideeefect.active = false;


				releasetimer = 0;
	
			}
			
			
			//Rotação
			if(control && !destroyed && invuneravel == 0 && inattacktimer == 0)// le o teclado 1
			{
				if(movement != Vector3.zero)
					transform.rotation = Quaternion.LookRotation(movement);
			
			}
			
		}
		
		

	
		public void Update()
		{
			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
				pressed = false;

			//Quando o Button Dash for solto...
			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash"))
			{
				dashtimer = -0.1f;
					
				//A variavel pressed1 recebe FALSE
				pressed1 = false;
			}
				
			if(!destroyed && invuneravel == 0)
			{
				if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))//Kamehameha
				{
					//A variavel pressed recebe FALSE
					pressed = false;
					
				}
				
				if(control && invuneravel == 0)
				{
					
					
					//Quando apertar o botao Dash...
					if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash"))
					{
						pressed1 = true;
						dashantecipationtimer = 0.3f;
					}
					
					//Quando o Timer do dash ZERAR e houver energia...
					if(dashtimer == 0 && !(energia <= 0))
					{
						//Botao Dash estiver sendo apertado
						if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))
						{
							dashtimer = dashcooldown;
						}else
							pressed1 = false;
					}
					
					//Quando o Timer do Dash, o inattacktimer e o combotimer ZERAREM...
					if(dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
					{
						//Quando Botao Attack for PRECIONADO ou ESTIVER sendo precionado...
						if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") ||
						   UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack"))
						{
							//Chama a Funcao COMBO
							StartCoroutine(Combo());//StartCoroutine chama a Funcao Combo
						}
					}

					// Kiblast needs at least 20 energy and, being tested with GetButton, fires
					// again each time its timer returns to zero while held.
					if(dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && !(energia < 20))
					{
						if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast"))//Kamehameha
						{
							
							charge = false;
							
							//A variavel precionada troca seu valor para TRUE
							pressed = true;
							
							//Invoca a Funcao para lancar o KIBLAST
							StartCoroutine(Kiblast());
						}
					}
					


					// Especial needs at least 50 energy and only triggers on button down.
					if(dashtimer == 0 && especialtimer == 0 && !(energia < 50))
					{
						if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial"))//Especial
						{
							
							charge = false;
							StartCoroutine(Especial());
						}
					}
					
					
					
					
					
					
					
					if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause"))//Pausar
					{
						
						Debug.Break();
					}
					
				}
				
			}
		}//FimUpdate
		
//-------------------------------------------------------------------------------------------------------------------------

		
		
		
		public IEnumerator OnTriggerEnter(Collider colliderTrigger) //Quando algum objeto encostar no Collider
		{	

			
			bool raised = false;

			if(colliderTrigger.gameObject.tag == "DeadZone")
			{
				StartCoroutine(MenosVida());
			}

			// hits works as a short lock. The first enemy impulse raises it, and every trigger
			// entered while it is non-zero is ignored until the reset at the end of this
			// coroutine. After a punch hit that is about 1.05 s (1 s stun plus 0.05 s), after the
			// other hits about 0.05 s.
			if(hits == 0)
			{
				if(colliderTrigger.gameObject.name == "LifeFruit")
				{
					vida += 2;
				}
			}
			
			if(invuneravel == 0)
			{

				if(Berserker == 0 && scapetimer == 0 && hits == 0)
				{
					if(colliderTrigger.gameObject.name == "ImpulsePunchEnemy" ) //Se o nome do Object recebido na Collisao for igual a ...
					{

						//Trava o Controle do Player
						control = false;
						
						//Zera o tempo de acerto da Combo
						combotimer = 0;
					 
					 if(resistencia <= 0)
						StartCoroutine(Groundeffect());

					 


							//Tira 1 ponto de Vida do Player
							vida -= 1;
					 	 
						 	 hits += 1;
							//Troca do Request Action
							GetComponent<CharacterAnimator>().hit1 = true;
							raised = true;
							
							//Delay de 1 segundo
							yield return new WaitForSeconds(1);
							
							
							//libera o Controle do Player						
							control = true;
							
							// Resistance loss and knockback start only after the 1 second stun, so
							// the push back begins once control returns.
							resistencia -= 4;
							movetoback = movetobackcooldown[0];

						
					}
					
					
					
					if(colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")//Se o nome do Object recebido na Collisao for igual a ...
					{
						if(resistencia <= 0)
							StartCoroutine(Groundeffect());
						resistencia -= 1;

						//Tira 1 ponto de Vida do Player
						vida -= 1; 
					 	 
					 	 hits += 1;

						//Troca do Request Action
						GetComponent<CharacterAnimator>().hit = true;
						raised = true;

							movetoback = movetobackcooldown[0];

						
						
					}
					
				
				}

					if(hits == 0)
					{
					// The special-attack impulse ignores Berserker and scapetimer. It cancels
					// every running attack timer and uses the longer knockback,
					// movetobackcooldown[1].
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
						StartCoroutine(Groundeffect());
						resistencia -= 4;
						vida -= 1;
						hits += 1;
						//Troca do Request Action
						GetComponent<CharacterAnimator>().hitImpact = true;
						raised = true;

						movetoback = movetobackcooldown[1];
					}
				}
			}
			
			
			yield return new WaitForSeconds(0.05f);

			if(raised)
				hits = 0;
		
		}
		
		
		
		
		
		public IEnumerator Combo() //Corrotina para o Combo
		{	
			
			// combotimer and inattacktimer both start at combocooldown. While combotimer runs, the
			// hero drifts forward at a third of walking speed.
			combotimer = combocooldown;
			inattacktimer = combotimer;
			
			
			int randanim = 0;
			
			if(control && invuneravel == 0)
			{
				
				GameObject combo = Instantiate(comboObj,//Cria o Objeto
				                               new Vector3(this.transform.position.x,
				                                           (this.transform.position.y),this.transform.position.z),target.transform.rotation);
				combo.transform.parent = this.transform;
			}
			
			
			// The if is the whole loop body. Each hit waits 0.2 s, so four hits take 0.8 s, and
			// the 0.5 s pause below brings it to 1.3 s before atacando clears. Becoming
			// invulnerable or destroyed skips the remaining hits.
			for (int r=0; r < 4; r++)

				if(!destroyed && invuneravel == 0)
				{

				speedbody.active = false;

				if(r == 0)
				{
					
					yield return new WaitForSeconds(0.1f);

					punchseffects[r].active = true;


				}

				if(r == 1)
				{
					
					yield return new WaitForSeconds(0.1f);
					
						punchseffects[r].active = true;

					
				}

				if(r == 2)
				{
					
					yield return new WaitForSeconds(0.1f);
					
					punchseffects[r].active = true;

					
				}

				if(r == 3)
				{
					
					yield return new WaitForSeconds(0.1f);
					
					punchseffects[r].active = true;


					
				}

				yield return new WaitForSeconds(0.1f);

				punchseffects[r].active = false;
				Debug.Log(randanim);
				
			}

			speedbody.active = true;


			randomattack = Random.Range(0,4);

			
			yield return new WaitForSeconds(0.5f);
			
			atacando = false;
			wait = 0;

			
			
		}//FimCombo
		
	
		
		public IEnumerator Punchs() //Corrotina para os Socos
		{	
			
			combotimer = 0;
			
			
			int randanim = 0;
			
			
			if(control && invuneravel == 0)
			{
				
				GameObject combo = Instantiate(comboObj,//Cria o Objeto
				                               target.transform.position,target.transform.rotation);
				combo.transform.parent = this.transform;
			}
			
			
			for (int r=0; r < 4; r++)
			{
				
				yield return new WaitForSeconds(0.2f);
				randanim = Random.Range(0,4);
				
			}

			randomattack = Random.Range(0,4);
			
			
			yield return new WaitForSeconds(0.5f);
			
			atacando = false;
			wait = 0;
			
			
			
		}//FimPunchs
		
		
		
		
		
		
		
		
		
		
		public IEnumerator Kiblast()//Corrotina para o Kiblast
		{
			
			kiblasttimer = kiblastcooldown;
			inattacktimer = kiblastcooldown;
			
			
			
			
			// Energy is spent only after the wind-up and only if the hero still has control and is
			// not invulnerable, so an interrupted cast costs nothing.
			yield return new WaitForSeconds(kiblastcooldown);
			
			
			
			if(control && invuneravel == 0)
			{
				
				Instantiate(kiblastObj,//Cria o Objeto
				            target.transform.position,target.transform.rotation);
				
				energia -= gastoEnergy[1];
			}
			
			randomattack = Random.Range(0,4);
			wait = 0;
			
		}//FimKblast
		
		
		public IEnumerator Especial()//Corrotina para o Especial
		{
			
			// Gives 1 second of stick steering at the start of the special, and Berserker
			// suppresses invulnerability for its duration.
			clossestenemyTime = 1;
			Berserker = Berserkercooldown;
			especialtimer = especialcooldown;
			inattacktimer = especialcooldown;
			
			
			
			
			yield return new WaitForSeconds(1);
			
			
			
			if(control && invuneravel == 0)
			{

				exCanvas.ExActive();

				Instantiate(especialObj,//Cria o Objeto
				            target.transform.position,target.transform.rotation);
				energia -= gastoEnergy[3];
			}
			
			randomattack = Random.Range(0,4);
			wait = 0;
			
		}//FimEspecial
		
		
		
		
		public IEnumerator Dash()//Corrotina para o Dash
		{
			
			// Waits 1 second before arming the dash timers.
			yield return new WaitForSeconds(1);
			
			
			
			Berserker = Berserkercooldown;
			dashtimer = dashcooldown;
			inattacktimer = dashcooldown;
			
			
		}//FimDash
		
		public IEnumerator AttackPunch()//Corrotina para o Dashdamage
		{
			// Clearing pressed1 and dashtimer ends the dash at impact. afterPP then carries the
			// hero forward at a third of walking speed for afterPPcooldown.
			pressed1 = false;
			dashtimer = 0;
			GetComponent<CharacterAnimator>().powerPunch = true;
			if(control && invuneravel == 0)
			{
				Instantiate(dashObj,//Cria o Objeto
				            transform.position,target.transform.rotation);
			}
			

			afterPP = afterPPcooldown;
			
			// powerPunch stays set for 0.5 s of animation.
			yield return new WaitForSeconds(0.5f);

			GetComponent<CharacterAnimator>().powerPunch = false;
			
			atacipationactiontime = 0;
			atacando = false;
			
			wait = 0;
			
			dasheffectobj.active = false;
			
			randomattack = Random.Range(0,4);
			
			
		}//FimAttackPunch
		
		
		
		public IEnumerator MenosVida()//Corrotina para o Destroyed
		{
			
			
			
			yield return new WaitForSeconds(1);
			
			
			
			
			
			
			
			//Destroi o Player Principal
			Destroy(this.gameObject);
			
		}//FimMenosVida
		
		public IEnumerator Groundeffect()//Corrotina para o efeito no chao
		{
			yield return new WaitForSeconds(1);

			Instantiate(groundeffect,//Cria o Objeto
			            this.transform.position,this.transform.rotation);
		}

}
