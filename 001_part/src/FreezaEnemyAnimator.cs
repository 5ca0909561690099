using UnityEngine;
using System.Collections;
[System.Serializable]

public class FreezaEnemyAnimator : MonoBehaviour {


	//Variaveis para ativar e desativar o inimigo;
	public bool control;
	public bool atacando;
	//Variaveis de vida e resistência (vida representa o dano causado e resistência um sistema criado para representar uma forma do personagem ser imparavel)
	public int vida;
	//Variaveis referentes ao player e ao inimigo;
	public Transform Player;
	public Transform myTransform;	
	public Animator anim;
	public float invuneravel;
	public float invunecooldown;
	public int resistencia;
	public int resistenciavalue;
	public float recomporresisttimer;
	public float resistenciacooldown;
	//Seta movimentação e rotação do inimigo
	public float speed;
	public float rotspeed;
	public float dashspeed;


	//Variaveal dos inimigos usada para colocar o os componentes de ataque sempre em relação e posição do mesmo
	public GameObject target;
	public Transform targetray;
	/// <summary>
	/// raydist is the length of each ray in the dash sweep. The combo sweep uses a fixed length of
	/// 1.
	/// </summary>
	public float raydist;
	//Tempos entre um ataque e outro;
	public float inattacktimer;

	//Ataque corpo a corpo(Punch);
	public float combotimer;
	public float combocooldown;
	//Objeto ao ativar o ataque corpo a corpo
	public GameObject comboObj;


	//Ofensiva imparavel (dash) 
	public float dashtimer;
	public float dashcooldown;
	//Objeto(s) do Dash para definir posiçao dos ataques dentro do prefab Dash
	public GameObject dashObj;
	//Objeto para ativar efeitos de fumaça entre outros
	public GameObject dasheffectobj;
	//Ataque de distância (Kiblast);
	public float kiblasttimer;
	//Tempo do inicio do ataque e final do ataque(Ataque ocorre no intervalo entre esse tempo);
	public float kiblastcooldown;
	//Objeto do Ki blast
	public GameObject kiblastObj;


	//Ataque Especial
	public float especialtimer;
	//Tempo do inicio do ataque e final do ataque(Ataque ocorre no intervalo entre esse tempo);
	public float especialcooldown;
	//Objeto do ataque Especial
	public GameObject especialObj;
	public GameObject especialObjAnim;



	//Variavel para fazer o inimigo voltar depois de cada ataque
	public float movetoback;
	//Array de tempos com cooldowns intercalados referentes ao impacto dos golpes normais e golpes especiais para fazer o inimigo voltar depois de cada ataque
	public float[] movetobackcooldown;
	//Força do inimigo ao movimentar
	public float movetobackforce;
	//Tempo da rotação do inimigo
	public float rodaraocolidirTime;
	//Tempo para desativar a rotação do inimigo
	public float rodaraocolidirCooldown;
	//Variavel que controla o tempo do inimigo fazer ou não seus ataques aleatórios
	public float atacipationactiontime;
	//Array com 4 tempos que controlam a chance de usar ou não seus 4 ataques aleatoriamente
	public float[] atacipationactioncooldown;
	//Varivael utilizada para randomizar ataques, utilizada sempre que varia o valor de randomattack
	public int wait;
	// variavel que o inimigo, alguns segundos antes de atacar, prepara o corpo, provocando um pequeno delay antes de qualquer ataque
	public float antecipationaction;
	//Tempo do delay referente ao preparo do corpo antes de executar algum ataque
	public float antecipationactioncooldown;

	//Variaveis que controlam delay e tempo da ação de escapar do ataque 
	public float scapetimer;
	public float scapecooldown;

	//Variaveis que controlam delay e tempo da ação de pular pra trás 
	public float jumpbacktimer;
	public float jumpbackcooldown;

	//Variaveis que controlam delay e tempo da ação de deslizar
	public float slide;
	public float slidecooldown;
	//Variaveis que controlam a adrenalina do inimigo fazendo ele ser Invuneravel<<pior que invunerabilidade.
	public float Berserker;
	public float Berserkercooldown;

	//variaveis que controlam quando o inimigo chega a zero de vida
	public bool destroyed;
	public GameObject destroyedObj;


	//Variaveis que controlam a distancia máxum e mínima entre o inimigo e o player;
	public float dist;
	public float distMax;
	/// <summary>
	/// distMin splits the behaviour: close attacks fire inside it, and every mode roams toward
	/// pointtomove outside it.
	/// </summary>
	public float distMin;

	//Variavel para escolher ataque aleatório entre o 0 e 3 
	public int randomattack;
	
	//Seta a informação da colisão do prefab Punch para causar Dano
	public LayerMask layermask;
	//Seta diferença entre o angulo do RayCast apontado para o player
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);


	//Seta direção final para onde o raycast devera apontar depois de calculado pela linha de cima
	public Vector3 InitialRotaion;
	//posição aleatória dentro do mapa e posição a onde o inimigo deverá ir depois do seu ataque
	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;
	//Seta a rotação do inimigo como variavel
	public float rot;
	//captura informacao da posição do player naquele exato instante
	public Vector3 posplayer;
	public float newdist;
		


	//Array de objetos de efeito ao realizar um punch
	public GameObject[] punchseffects;
	//Objeto que controla o efeito de dash
	public GameObject speedbody;



	//Captura os kills
	public int inimigosmortos;

	/// <summary>
	/// This is a per-contact lock used by OnTriggerEnter. While it is nonzero, further hits are
	/// ignored.
	/// </summary>
	public int hits;
	private bool deadZoneCounted;




	//Função chamada no inicio da cena
	public virtual IEnumerator Start()
	{
		//seta a posição onde o player está
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		//seta a posição inicial do inimigo
		InitialRotaion = transform.eulerAngles;
		// Random.Range with ints excludes the maximum, so the starting yaw is a whole number from
		// 0 to 359.
		InitialRotaion.y = Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;

		//Faz com que o bico escudo em volta do inimigo desapareça
		resistencia = resistenciavalue;

		//Desativa objeto dos efeitos do impacto após ser destruido
		destroyedObj.active = false;
		//Desativa efeitos dos golpes chutes e socos
		dasheffectobj.active = false;

		//Isso faz com que o inimigo sempre gere números diferentes quando o objeto surje na tela 
		randomattack = Random.Range(0, 4);
		// The first waypoint lies within 15 units of the player on x and z. The player must exist
		// with the "Player" tag when Start runs.
		pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15),Player.position.y,Random.Range(Player.position.z - 15, Player.position.z + 15));

		//Getter do numero de inimigos Mortos
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");




		//Desativa o inimigo nos primeiros segundos
		control = false;

		//Delay inicial de 2 segundos antes do inimigo inicair ataques
		yield return new WaitForSeconds(2);

		//Ativa o inimigo
		control = true;
	}
	
	public virtual void FixedUpdate()
	{
		// EnemyAnimator.timers is refreshed from these fields every physics step and must hold at
		// least 11 entries. Index 8 and index 9 both receive movetoback.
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


		// The kill count is re-read every step, so a value saved by any other enemy's DeadZone hit
		// is picked up.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

		//Quando o inimigo estiver impactado sua roda da sorte ira parar e pausar os timers das habilidades
		if (control == false)
		{
			// Losing control cancels any attack in progress by zeroing its timer and releasing the
			// attacking flag. Jump-back, knockback and slide keep counting.
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}

		//pega as variáveis de transform para atribuir posições e movimentações
		myTransform = transform;

		disttopoint = Vector3.Distance(myTransform.position, pointtomove);

		//Mantém o inimigo na altura do plano e sem inclinação
		Vector3 fixedpos = transform.position;
		// Height is pinned every step, so any vertical movement from translations or physics is
		// discarded.
		fixedpos.y = -1.53f;
		transform.position = fixedpos;
		Quaternion fixedrotz = transform.rotation;
		// The x and z parts of the rotation are cleared each step to keep the body upright.
		fixedrotz.z = 0;
		transform.rotation = fixedrotz;
		Quaternion fixedrotx = transform.rotation;
		fixedrotx.x = 0;
		transform.rotation = fixedrotx;


		// dir is rotated 5 degrees about the up axis after each ray, so 11 rays sweep from
		// targetray.forward to 50 degrees to one side. It is not reset between the combo sweep and
		// the dash sweep in the same step.
		Vector3 dir = targetray.forward;
		//Raycast top
		RaycastHit hit = new RaycastHit();

		// MenosVida is called on every physics step while vida is at or below zero, not just once.
		if (vida <= 0){
			MenosVida();
			destroyed = true;
			
		}

		// Once destroyed, the enemy keeps drifting backward and dist stays 0. Nothing in this
		// class clears destroyed.
		if(destroyed){
			
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist = 0;
		}


		// A new waypoint is drawn within 50 units of the world origin rather than of the player,
		// so x and z fall between -50 and 50.
		if(disttopoint < 10){
			pointtomove = (Random.insideUnitSphere * 50);
			pointtomove.y = Player.position.y;
		}


		if (destroyed == false)
		{
			//captura a informação da distancia do inimigo com o player
			if (Player != null && recomporresisttimer == 0 && destroyed == false){
				// dist is refreshed only while no shield recovery is running. During recovery it
				// keeps its last value, and the distance checks below use that stale value.
				dist = Vector3.Distance(myTransform.position, Player.position);
			}

			//Controla efeitos de resistência
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}

			//Controla o tempo entre a primeira resistencia e a nova resistencia do número de golpes 
			if (recomporresisttimer > 0)
			{
				// While recovering, control is held false. The attack timers are zeroed at the top
				// of the next step, because that check runs before this one.
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}

			//Quando o tempo acabar o inimigo vai escapar por alguns segundos em direção contrária ao player
			if (recomporresisttimer < 0)
			{
				Vector3 scapeangles = transform.eulerAngles;
				scapeangles.y = Random.Range(0, 360);
				transform.eulerAngles = scapeangles;

				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
				control = true;
			}

			//Controla as invunerabilidades
			if (invuneravel > 0)
			{
				//Quando o personagem esta invuneravel ele nao pode ser atacado, por isto os Eventos de ataques estao desativados
				atacando = false;
				invuneravel -= Time.deltaTime;
			}

			//Evita que tempo de invunerabilidade fique com valor negatido
			if(invuneravel < 0) invuneravel = 0;



			//Inimigo ativado. Ele ira se mover entre uma distancia mínimae uma maxíma do player para controlar uma distancia razoável
			//Ele ira se virar para o player e atacara-lo mas apenas se alguns requisitos forem permitidos
			//---------------------------------------------------------------------



			//Quando o tempo de antecipação de algum ataque chegar a 0 o inimigo ira realizar o ataque do comboTimer
			if (control == true)
			{

				if (antecipationaction >0){
					antecipationaction -= Time.deltaTime;
				}
				if (antecipationaction <0){
					antecipationaction = 0;
				}




				if (inattacktimer > 0){
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0){
					inattacktimer = 0;
				}



				//Controla o tempo de o combo pode ou não causar dano ao player
				if (invuneravel == 0 && combotimer > 0){
					combotimer -= Time.deltaTime;

					int a = 0;

					//Transforma a posição inicial do Player em uma variavel
					if(Player != null)posplayer = Player.position;

					//Captura um valor entre a posição da transform do inimigo em relação ao player
					newdist = Vector3.Distance(transform.position, posplayer);


					//Realiza determinada ação de andar até que uma variavel mude de valor
					if (a == 0)transform.Translate(Vector3.forward * Time.deltaTime * speed);

					//Controla e calcula o número de raycast e o numero precisio de ataques entre cada Raycast
					for(int i = 0; i < 11; i++){

						//Ferramentas de DEBUG para a inteiração com a Unity
						Debug.DrawRay(targetray.position,dir * 1, Color.yellow);

					
						//Verifica o se o RayCast foi afirmativo (Ray), se tem algo a sua frente em que foi lançado com base na infomração de 
						////Se o RayCast chegou a distancia de 1.Variavel de distancia entre a posição do inimigo e o Player
						///Se atingiu a camada de layermask (Player)
						if (a == 0)
						{
							if (Physics.Raycast(targetray.position, dir,out hit, 1, layermask))
							{
								//quando chegar perto o bastante ele ira parar (1)
								//iniciar o ataque de punch
								//a = 1 quer de a conta fechada e o inimigo esta realizando o ataque
								//Ataque continuara acontecendo até sua conta ser encerrada
								StartCoroutine(Punchs());
								a = 1;
							}




							//Variavel que irá soma o angulo até que o Raycast chegue ao ponto de distancia em relação ao player e calcule o numero de Raycast
							dir = stepAngle * dir;
						}
					}

					if (a == 0)
					{
						if (newdist < 2)
						{
							// Setting -0.1 instead of 0 makes the expiry branch below start Punchs
							// in this same step when the player is within 2 units but no ray hit.
							combotimer = -0.1f;
							a = 1;
						}	
					}
				}	


				//quando o timer do combo chegar a zero o inimigo  vai calcular a distancia do player para ver se o player e o bardo conseguem chegar perto o bastante par o ataque iniciar
				if (combotimer < 0){

					wait =0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}



				//A conta preparação para um aleataório ataque de ki blast será ativa
				if (kiblasttimer > 0){

					kiblasttimer -= Time.deltaTime;
				}
        
				//Terminado, a conta será fechada e a preparação para um aleataório ataque de ki blast será desativada
				if (kiblasttimer < 0){
					atacando = false;
					kiblasttimer = 0;
				}





				//Timer do dash que irá controlar como ele funciona
				if (invuneravel == 0 && dashtimer > 0){

					//Ativa efetio de fumaça e velocidade do golpe
					dasheffectobj.active = true;

					//Começa a soma do cooldown do dash
					dashtimer -= Time.deltaTime;
					//Faz o player se aproximar em relação a posição que ele estava assim que incio a conta do timer
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);


					int x = 0;


					//Transforma a posição inicial do Player em uma variavel ao iniciar contagem
					if(Player != null)posplayer = Player.position;

					//Calcula a distancia entre a posição inicial do inimigo ao iniciar o dash em relação ao player
					newdist = Vector3.Distance(transform.position, posplayer);


					//Calcula a distancia para ao calculo do Raycast
					for(int i = 0; i < 11; i++){
						//Device para DEBUG
						Debug.DrawRay(targetray.position,dir * raydist, Color.green);



						//Conta ligada do Raycast(Quando é através do RayCast que o personagem verifica a distancia onde ele vai parar)
						if (x == 0 && Physics.Raycast(targetray.position, dir, out hit, raydist, layermask))
						{

							//Inicia o ataque 
							StartCoroutine(AttackPunch());



							//Desliga conta do raycast encerrando sua função
							x = 1;
						}


						//Recalcula a distancia para o próximo passo
						dir = stepAngle * dir;
					}




					//Se a distancia para o player não estiver em 2 calcule mais uma vez a distancia 
					if (x == 0) 
					{   
						if(newdist < 2)   
						{
							// As with the combo, -0.1 makes the dash expiry branch below fire
							// AttackPunch in this same step.
							dashtimer = -0.1f;
							x = 1;
						}
					}

				} 

				//Com contador finalizado ele devolve os efeitos rápidos para falso e para o inimigo 
				if (dashtimer < 0){

					//Desativa Efeitos do Dash/Desativa e DASH
					dasheffectobj.active = false;
					wait = 0;


					StartCoroutine(AttackPunch());



					dashtimer = 0;
				}



				//Controla suaexitograçao efeitos e instancias do ataque especial
				if (especialtimer > 0){

					especialtimer -= Time.deltaTime;
				}

				if (especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
				}



				//Controla a rotaçao  do inimigo
				if (rodaraocolidirTime > 0){

					rodaraocolidirTime -= Time.deltaTime;
				}
				//Controla a roda de rotação para falso
				if (rodaraocolidirTime < 0 ){
					rodaraocolidirTime = 0;
				}




				//Ativa a funcão Berserker e ela fica ativa alguns segundos depois de ser ativada
				if (Berserker > 0){
					// While Berserker runs, invulnerability is cancelled every step so attacks
					// keep going. At the same time, OnTriggerEnter ignores every player hit except
					// ImpulseEspecial.
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}

				//Desliga conta desse ataque
				if (Berserker < 0){
					Berserker = 0;
				}



				//Ataque de esquivar, calcula-se a posição do player em relacão ao inimigo que ira fugir rapidamente em relacao a essa posição
				if (scapetimer > 0){

					//Ativa os efeitos de dash de sair rapido
					dasheffectobj.active = true;

					//Ativa a conta de deslocamento do corpo para a direção escolhidas
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

					//Direção em relação ao player
					Quaternion scaperot = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime); 

					//Rotaciona e Aplica transform na direção do objetivo a ser atingido
					transform.rotation = Quaternion.Slerp(myTransform.rotation, scaperot, Time.deltaTime);

					//Aciona conta para desativar finalmente o efeitos após os segundo 
					scapetimer -= Time.deltaTime;
				}

				//conta feiita desativa os efeitos de escape e reinicia uma nova coleta de dados
				if (scapetimer < 0){
					
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				 



				//Limite da ação de pular para tras para evitar bugs de o inimigo sair do plano dentro da possibilidade do mapa
				if (transform.position.x > 25)jumpbacktimer =0;
				if (transform.position.z > 25)jumpbacktimer =0;
				if (transform.position.x < -25)jumpbacktimer =0;
				if (transform.position.z < -25)jumpbacktimer =0;


				//Ativa a conta da ação de contador de pular pra tras
				//Feita para desviar de determinado tipo de ataque
				if (jumpbacktimer > 0){ 
					//desconta os segundos de ativação
					jumpbacktimer -= Time.deltaTime;
					//Transforma a para tras
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}

				//Desliga variavel de controle
				if (jumpbacktimer < 0)jumpbacktimer = 0;





				//Ativa a conta da ação de deslizar
				if (slide > 0){ 
					//se o combo ou o dash estiver ativo e essa contaativada aumenta a velocidade de deste
					if (combotimer == 0 || dashtimer == 0)
					{
						//Soma e transform o os segundos em transform 
						transform.Translate(Vector3.forward * Time.deltaTime * slide* 5);
						slide -= Time.deltaTime;
					}
				}

				//fecha a contar do evento slaide e não permite ele atacar o player
				if (slide < 0)
				{
					slide = 0;
					atacando = false;
				}
			}




			//Quando o inimigo não tiver atacando e atacipationactiontime <= 0 e wait > 0 a ação iniciada é bloqueada
			if (atacando == false && atacipationactiontime <= 0 && wait > 0){
				atacipationactiontime = 0;
				wait = 0;
			}




			//Controla o tempo de volta do inimigo 
			if (movetoback > 0){
				movetoback -= Time.deltaTime;
				//movimenta o inimigo para tras 
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}

			//Posição limite de retorno do inimigo
			if (movetoback < 0){
				movetoback = 0;
				//Retorna os ataques no outros tempos do inimigo para falso
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
			}






			//Ativa descanso de atividade e ataques do inimigo quando as requisições de invunenabilidade, distancia entre o player e o status do inimigo forem permitidos 
			if (control == true && antecipationaction == 0)
			{
				if ((randomattack == 0 || randomattack == 1) && atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
				{
					
					//Ativa conta seja ela qual for removendo o que tinha antes
					transform.Translate(Vector3.forward * speed * Time.deltaTime);
					Quaternion potatopos = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime); 
					transform.rotation = Quaternion.Slerp(myTransform.rotation, potatopos,rot * Time.deltaTime);

				}

				if (randomattack == 2 || randomattack == 3)
				{
					// A ranged attacker caught too close picks escape, jump-back or a combo.
					// Random.Range with ints excludes the maximum, so ranval is 0, 1 or 2.
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						//Ativa conta seja ela qual for removendo o que tinha antes

						int ranval = Random.Range(0, 3);

						//Mostra um depenpuramento na sua hierarquia para ativar contas variaveis 
						Debug.Log(ranval);
						
						//Ativa a conta slecionada direcioanda atravesado pelo random
						if (ranval == 0)scapetimer = scapecooldown;
						if (ranval == 1)jumpbacktimer = jumpbackcooldown;
						if (ranval == 2){
							StartCoroutine(Combo());
							atacando = true;
						}
					}

					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion potatopos = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime); 
						transform.rotation = Quaternion.Slerp(myTransform.rotation, potatopos,rot * Time.deltaTime);
						
					}
				}
			}
			//--------------




			//ação de execução de ataque  	
			if(control == true && antecipationaction == 0)
			{
					//Quando tao ativo o antack ativa o tempo de antecipação dos ataques 
					if (invuneravel == 0 && scapetimer == 0)
					{
						//Se randomattack for igual a zero ou um
						if (randomattack == 0 || randomattack == 1)
						{
							// Close attacks (0 and 1) arm inside distMin. Ranged attacks (2 and 3)
							// arm only in the fixed band between 15 and 20 units. wait latches to
							// 1 so the anticipation time is loaded only once per attack.
							if (dist < distMin && inattacktimer == 0)
							{

								//Se o tempo de delay do ataque for igual a zero, a ação de periodo de preporação é ativado
								if (wait == 0){
									// atacipationactioncooldown is indexed by randomattack, which
									// is always 0 to 3, so the array needs at least 4 entries.
									atacipationactiontime = atacipationactioncooldown[randomattack];
									atacando = true;
								}
								wait = 1;
							}
						}	

						//Se randomattack for igual a dois ou três
						if (randomattack == 2 || randomattack == 3)
						{
							if (dist > 15 && dist < 20 && inattacktimer == 0)
							{

								//Se o tempo de delay do ataque for igual a zero, a ação de periodo de preporação é ativado
								if (wait == 0){
									atacipationactiontime = atacipationactioncooldown[randomattack];
									atacando = true;
								}
								wait = 1;

							}
						}	

						//Com atacando e atacipationactiontime < 0 ele realiza o ataque seleciona
						if (atacando == true && atacipationactiontime <0)
						{
							if (randomattack == 0 && combotimer == 0)StartCoroutine(Combo());
							if (randomattack == 1 && kiblasttimer == 0)StartCoroutine(Kiblast());
							if (randomattack == 2 && dashtimer == 0)StartCoroutine(Dash());
							if (randomattack == 3 && especialtimer == 0)StartCoroutine(Especial());


							//Quando a ação de antecipação termina entao zera o tempo novamente para nova possibildiade de ativar outro ataque em modo de preparação
							atacipationactiontime = 0;
						}
					}

					// The countdown is placed after the launch check, so a value crossing below
					// zero launches on the following step.
					if (atacipationactiontime > 0)atacipationactiontime -= Time.deltaTime;

			}







			//Ativa a conta que randomiza os ataques aleatóriamente e os de tornar durante a execução deles
			if (control == true)
			{
				//Randomiza ataques 0 e 1
				if (randomattack == 0 || randomattack == 1){
					//Rebate de ataque quando se é aplicado ataque quando o RodaraoColidir tem  valor maior que Zero
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
					{
						//Para randomizar o ataque foi aplicado o posição do transform do inimigo em relação ao player
						Quaternion Roholook = new Quaternion();
						if(Player != null)Roholook = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime); 
						//Randomiza aáe o número entro o 1 e o 
						transform.rotation = Quaternion.Slerp(myTransform.rotation, Roholook, rotspeed * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3){
					//Rebate de ataque quando se é aplicado ataque quando o RodaraoColidir tem  valor maior que Zero
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist <20)
					{
						//Para randomizar o ataque foi aplicado o posição do transform do inimigo em relação ao player
						Quaternion Roholook = new Quaternion();
						if(Player != null)Roholook = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime); 
						//Randomiza aáe o número entro o 1 e o 
						transform.rotation = Quaternion.Slerp(myTransform.rotation, Roholook, rotspeed * Time.deltaTime);
					}
				}

				//Restrição do WaitRandomAtack quando atacando for falso, invuneravel == 0 && roda == 0 && inattacktimer == 0 && atacipationactiontime > 0
				if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0){
					Quaternion Roholook = new Quaternion();
					if(Player != null)Roholook = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime); 
					transform.rotation = Quaternion.Slerp(myTransform.rotation, Roholook, rotspeed * Time.deltaTime);
				}

			}


		}

	}


	//Função chamada quando o player entra em contato com o inimigo
	//Função que verifica todos os ataques que o player podem causar no inimigo e seus efeitos em cada um deles
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger) {
		int hitsAtEntry = hits;

		//Se a colisão for no ponto de morte do mapa, 
		//Setar apenas para colisão com o PlayerPrefs
		if(colliderTrigger.gameObject.tag == "DeadZone" && !deadZoneCounted)
		{
			// deadZoneCounted lets only the first DeadZone contact count a kill.
			deadZoneCounted = true;
			hits ++;
			inimigosmortos ++;
			PlayerPrefs.SetInt ("InimigosMortos", inimigosmortos);
			Destroy(gameObject, 1f);
		}



		//Fica ativo 
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{	
			// rodaraocolidirTime acts as a cooldown: only one spin per cooldown, with the new yaw
			// chosen within 50 degrees either side of the computed heading.
			rodaraocolidirTime = rodaraocolidirCooldown;
			//Identificar a direção onde o gameObject esta e modificar para diração contrária se dar uma rotaçã na direção contrária a sua identificação
			Quaternion Localhit = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range(Localhit.eulerAngles.y -50 , Localhit.eulerAngles.y + 50), transform.rotation.z);


		}

		//Ataque Especial  Player
		if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			//Desconto de resistência e faz o inimigo se deslocar para tras pela variável de volta
			resistencia = resistencia - 1;
			hits = hits + 1;
			// A stun hit costs only one shield point and knocks back for half the normal time.
			movetoback = movetobackcooldown[0] / 2;

		}



		//ataque socão que atendeu ao som impulso do Punch
		//o inimigo não pode estar invunerável
		if (invuneravel == 0)
		{
			//Ataque socão que atendeu ao som impulso
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{

				//Ne esta enfraquecido e toma mais Dano
				control = false;

				//Desconto de vida e resistência e faz o inimigo se deslocar para tras pela variável de volta
				vida = vida -1;
				hits = hits +1;
				//Animação puch1 ativada
				GetComponent<EnemyAnimator>().hit1 = true;

				// Control is off for one second, and the shield loss and knockback land only after
				// that. Because hits is reset only after the later 0.05 second wait, this contact
				// locks out other hits for just over a second.
				yield return new WaitForSeconds(1);
				control = true;
				
				
				
				resistencia = resistencia - 4;
				movetoback = movetobackcooldown[0];
			}
			
			
			
			
			//ataque de ki blast que atendeu ao som impulso
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				//Desconto de vida e resistência e faz o inimigo se deslocar para tras pela variável de volta
				resistencia = resistencia - 1;
				vida = vida -1;
				hits = hits +1;
				GetComponent<EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			
			//ataque especial que atendeu ao som impulso
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
			{

				//Fecha a conta de todos os ataques do inimigo
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				
				dasheffectobj.active =false;
				
				Berserker = 0;
				atacando = false;


				//Desconto de vida e resistência e faz o inimigo se deslocar para tras pela variável de volta
				resistencia = resistencia - 4;
				vida = vida -1;
				hits = hits +1;
				GetComponent<EnemyAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}


		//Delay para finalizar 
		yield return new WaitForSeconds(0.05f);
		// hits is a lock shared by all hit types. Any hit sets it, and the trigger that set it
		// clears it here, after the waits above.
		if (hits > hitsAtEntry) hits = 0;

	

	}


	//Ativa o combo em uma instancia
	public virtual IEnumerator Combo()
	{
		yield return new WaitForSeconds(1);

		//Desliga ação temporária do timer
		combotimer = combocooldown;
		// inattacktimer is set to the whole combo time, so no other attack is armed while the
		// enemy is approaching.
		inattacktimer = combotimer;
	}


	//Ativa o punch de acordo como uma função chamada bastando propaga-la de acordo com o CoolDown necessário
	public virtual IEnumerator Punchs()
	{
		//zera as informações levas desde oTimer precisando encerrar a contagem


		combotimer = 0;





		//Ativa experimentação de ataque com intensidade diferente no Animator do objeto e desativa ataque comum e animação do inimigo atual
		GetComponent<EnemyAnimator>().combo = true;



		//Randomiza a função para random anim boolean verdadeira. 
		int randanim = 0;




		//Instanicia objetos Punch e relacionaqueles objetos ao inimigo 
		if(control == true && invuneravel == 0)
		{
			// The combo hitbox is parented to the enemy so it follows the approach. The dash
			// hitbox is not parented and stays where it was spawned.
			GameObject combo =  Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		
		
		

		int r = 0;
		// There are four rounds of 0.1 seconds off and then 0.1 seconds on, about 0.8 seconds in
		// total. punchseffects needs at least 4 entries.
		while(r<4)
		{
			
			speedbody.active = false;

			if(r == 0)
			{
				yield return new WaitForSeconds(0.1F);
				punchseffects[r].active = true;
			}
			if(r == 1)
			{
				yield return new WaitForSeconds(0.1F);
				punchseffects[r].active = true;
				
			}
			if(r == 2)
			{
				yield return new WaitForSeconds(0.1F);
				
				punchseffects[r].active = true;
				
			}
			if(r == 3)
			{
				yield return new WaitForSeconds(0.1F);
				
				punchseffects[r].active = true;
				
			}
			
			yield return new WaitForSeconds(0.1F);
			

			
			punchseffects[r].active = false;
			
			Debug.Log(randanim);
			r++;
		}
		
		speedbody.active = true;
		
		
		
		//Apõs 4 rounds a função para random anim boolean verdadeira é zerada e reiniciada para próxima chamada de golpe
		randomattack = Random.Range(0, 4);
		
		// randomattack is rerolled before this wait, so FixedUpdate may already steer by the new
		// choice while atacando is still true.
		yield return new WaitForSeconds(0.5f);
		
		
		atacando = false;
		
		//Desativa ataque experimental para que o inimigo possa ser controlado pela ataque comum complementando a funcção de Punch atual para uma próxima chamada
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}






	//Ativa o kiblast de acordo como uma função chamada bastando propaga-la de acordo com o CoolDown necessário
	public virtual IEnumerator Kiblast()
	{

		//Começa a conta de cooldown do timer e retira o valor desse valor no valores

		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		
		// The projectile spawns when kiblastcooldown has elapsed, about when kiblasttimer expires
		// and clears atacando. It is skipped if the enemy is stunned or invulnerable at that
		// moment.
		inattacktimer = kiblastcooldown;





		//Entra na conta de delay entre os intervalos de inicio do ataque e execução do ataque 
		//No melhor estilo chamando o adversario antes de acertar ele de qualquer forma tambem
		yield return new WaitForSeconds(kiblastcooldown);

		
		//Instancia o objeto de Kiblast na posição desejada dos objetos filhos da scripts mãe como objeto pai
		if(control == true && invuneravel == 0)
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}
		
		
		//Apõs 4 rounds a função para random anim boolean verdadeira é zerada e reiniciada para próxima chamada do golpe
		randomattack = Random.Range(0, 4);
		wait = 0;


	}






	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;

		//Ativa experimentação de ataque com intensidade diferente no Animator do objeto e desativa ataque comum e animação do inimigo atual
		GetComponent<EnemyAnimator>().especial = true;
		especialObjAnim.active = true;

		// Berserker starts before the one second wind-up, so player hits are ignored during it.
		Berserker = Berserkercooldown;


		//Desliga ação temporária do timer e ataque e zera os valores armazenados no mesmo
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;



		//Retarta conta ate encerrar e cumprir o delay desejado
		yield return new WaitForSeconds(1);

		//Instancia o objeto de Especial na posição desejada dos objetos filhos da scripts mãe como objeto pai
		if(control == true && invuneravel == 0)
		{
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
		}

		especialObjAnim.active = false;
		
		//Apõs 4 rounds a função para random anim boolean verdadeira é zerada e reiniciada para próxima chamada do golpe
		randomattack = Random.Range(0, 4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;

	}






	//Ativa o dash de acordo como uma função chamada bastando propaga-la de acordo com o CoolDown necessário
	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		// The dash wind-up lasts one second before Berserker and the dash timers are set.
		yield return new WaitForSeconds(1);



		Berserker = Berserkercooldown;

		//Desliga ação temporária do timer e ataque
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;




	}

	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		//Desliga o efeito o timer
		dashtimer = 0;
		
		//Ativa experimentação de ataque com intensidade diferente no Animator do objeto e desativa ataque comum e animação do inimigo atual
		GetComponent<EnemyAnimator>().powerPunch = true;
		

		//Instancia o objeto de Punch desejado na posição desejada da posiçãodos objetos filhos da scripts pai.
		if(control == true && invuneravel == 0)
		{
			Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}





		yield return new WaitForSeconds(0.5f);





		//Quando o inimigo termina o ataque, 
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;

			
		//Desativa o efeito do dash
		dasheffectobj.active = false;



		//Esta parte é necessária para que o inimigo saiba que ja atacou e realize um novo ataque aleatorio entre os 4 possiveis
		randomattack = Random.Range(0, 4);
		

	}

	public virtual void MenosVida()
	{
		
	}
}
