using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class PlayerController5 : MonoBehaviour
{
	//VARIAVEIS DE INGRESSO
	public Animation anim;//ANIMAÇÕES
	public Transform myTransform;//O TRANSFORMER DO OBJETO(NO CASO VAI PEGAR O CENTRO DO PLAYER E NÃO SEUS PÉS COMO NORMALMENTE É FEITO)
	
	public float speed;//VELOCIDADE DE MOVIMENTAÇÃO
    public float rotspeed;//VELOCIDADE DE ROTAÇÃO
	public bool movemento;//MOVIMENTO 

	public float attacktimer;//TIMER PRO ATAQUE (NO CASO ELE ESPERA TERMINAR A ANIMAÇÃO PARA PODER SE RECOMPOR)
	public float attackcooldown;//TEMPO QUE LEVA PARA ATACAR NOVAMENTE
	public float ComboAttackTimer;//TIMER PARA O COMBO DO ATAQUE
	public float ComboAttackCooldown;//TIMER DO COOLDOWN DO ATQ
	public int AttackHits;//REGISTRADOR DE HITS(NO CASO ELE VERIFICA QUANTAS TECLAS FORAM APERTADAS)
	public GameObject Kiblast;//IMPULSO DE KIBLAST
	public GameObject target;// OBJETO EMPTY ONDE OS IMPULSOS SÃO CRIADOS

	
	public float dashtime;// O TIMER DO DASH
	public float dashtimecooldown;//COOLDOWN DO DASH
	public GameObject dashobj;//RECORTE QUE APARECE QUANDO O JOGADOR USA O DASH
	public float dashspeed;//VELOCIDADE DO DASH
	public bool stopanim;//PARADOR DE ANIMAÇÕES
	
	//variaveis do ataque a distancia
	public Transform targetray;//EMPTY QUE FICA NA FRENTE DO PLAYER 
	public float raydist;//NO CASO A DISTANCIA MAXIMA DO RAY
	public LayerMask layermask;//OBJETOS QUE ELE IRA SE CHOCAR (OU SEJA OS INIMIGOS)
	public GameObject HitPunch;//IMPULSO QUE É DEFERIDO AO ENCOSTAR NO INIMIGO
	public GameObject HitPunch1;//IMPULSO QUE É DEFERIDO AO ENCOSTAR NO INIMIGO
	public GameObject especial;
	public int randanim;//VARIAVEL randanim (GERA O NUMERO RANDOMICO PARA OS ATAQUES)
	public int Hitsresistencia;//DETERMINA A RESISTÊNCIA AO GOLPE
	public int hits;//REGISTRAR A QUANTIDADE DE HITS
	public float recompor;//TIMER PARA SE RECOMPOR 
	/// <summary>
	/// This is the recovery window. While Hitsresistencia is below 4, recompor counts down from
	/// this value, and when it passes zero resistance returns to 4 and the window reloads. It
	/// reloads only at full resistance, so it runs from the first hit, not the last: with 3,
	/// resistance is full 3 s after the first hit.
	/// </summary>
	public float recomportime;//TEMPO QUE ELE LEVA PARA SE RECOMPOR
	public bool Stunned;//INDICADOR PARA QUANDO O PLAYER ESTEJA STUNADO
	public float stunnedTime;//TEMPO DE STASIS DO HIT
	public float hitado;
	//VAR DO MOVIMENTO
	public Vector3 movement;//MOVIMENTO
	 
	public float chargeatk;// CARREGAR O ATAQUE
	public float atkmovetimer;//TIMER PARA O MOVIMENTO DE AVANÇO DO ATAQUE(NO CASO PARA DEIXAR O GOLPE MAIS PESADO)
	public float atkmovecooldown;//COOLDOWN PARA O ATQ
    public bool berserkermode;//INVENCIBILIDADE DURANTE O DASH E O ESPECIAL
	
	public float kiblasttimer;//TIMER PARA O KIBLAST
	public float kiblastcooldown;//COOLDOWN DO KIBLAST

	public float especialtime;
	public float especialcooldown;
	
	public bool pressed;
	public bool pressed1;
	public float movetoback;
	public float dist;
	
	
	public Quaternion startingAngle = Quaternion.AngleAxis(-60, Vector3.up);
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public bool control;
	public virtual void  Start (){
		
		//ZERAR AS LAYERS DO DASH E SETAR OS VALORES
		dashobj.active = false;
		// In legacy Animation higher layers take priority: attacks on layer 1 play over walking on
		// layer 0, and hit reactions on layer 2 play over both.
		anim["dash_001"].layer = 0;
		anim["SocoL"].layer = 1;
		anim["SocoR"].layer = 1;
		anim["ChuteL"].layer = 1;;
		anim["ChuteR"].layer = 1;;
		anim["Hit"].layer = 2;
		anim["HitImpact"].layer = 2;
		
	}
	//UPDATE
	public virtual void  FixedUpdate (){
		// PEGAR O MOVIMENTO DO PERSONAGEM
		
		Quaternion rotation;
		Vector3 forw, forw2;
		
		// travar em Y
    float zerarY = -1.53f;
    // Height is forced to -1.53 on every physics step, so the player stays on one plane whatever
    // Translate or collisions do.
    Vector3 positionzerada = transform.position;
    positionzerada.y = zerarY;
    transform.position = positionzerada;
	// travar em Z = 0
	    float zerarZ = 0f;
    Quaternion rotationzerada = transform.rotation;
    // Quaternion components are not angles. Zeroing z here and x below removes the tilt parts and
    // keeps y and w, the rotation about the vertical axis.
    rotationzerada.z = zerarZ;
    transform.rotation = rotationzerada;
	// travar em X = 0
	    float zerarX = 0f;
    Quaternion rotationzerar = transform.rotation;
    rotationzerar.x = zerarX;
    transform.rotation = rotationzerar;
		
 		rotation = transform.rotation * startingAngle;
		forw = targetray.forward;
		forw2 = targetray.forward;
		//ACESSAR OS INPUTS DE MOVIMENTO HORIZONTAL E VERTICAL
		var moveHorizontal = CrossPlatformInputManager.GetAxis("Horizontal");
		var moveVertical = CrossPlatformInputManager.GetAxis("Vertical");
		
		
		//TRANSFORMAR OS INPUTS EM MOVIMENTO
		movement =new Vector3(moveHorizontal * Time.deltaTime *speed ,0.0f, moveVertical * Time.deltaTime * speed);
		RaycastHit hit;
		// TEMPO PARA O RECUO
		if(movetoback>0){
			// DECREMENTAR A VARIAVEL E DESLOCAR O OBJETO PARA TRÁS
			movetoback-=Time.deltaTime;
			// Translate works in local space, so this pushes away from the facing direction at 20
			// units per second. For example, movetoback 0.5 moves about 10 units.
			transform.Translate(-Vector3.forward*Time.deltaTime*20);
		}if(movetoback<0)
		movetoback = 0;
		
		
		if(atkmovetimer > 0)
		{
			// PARAR A ANIMAÇÃO DO DASH PARA NÃO OCORRER BUGS
			atkmovetimer-=Time.deltaTime;
			// Stops the walking clip so it does not keep playing during the lunge.
			anim.Stop("dash_001");
			
			// MOVIMENTAR 50% DA VELOCIDADE NORMAL 
			if(!control)
			transform.position = transform.position+transform.forward*Time.deltaTime*speed/2;
		}if(atkmovetimer < 0) 
		atkmovetimer = 0;
		
		// ESTUNADO
		if(Hitsresistencia <=0) 
			Stunned = true;
		
		if(Stunned) {
			// RECOMPOR-SE (SAIR DO TIMER) 
			stunnedTime-=Time.deltaTime;
			
		}
		if(stunnedTime <0)
		{
			// DESARMAR O STUNNED E REDEFINIR O TIMER 
			Stunned = false;
			// Stunned is set again while Hitsresistencia stays at 0 or below, so a stun ends only
			// after recovery. Every stun after the first counts down from 1.
			stunnedTime = 1;
		}
		
		//REMOVER O TIMER DO ATQ
		if(attacktimer >0)
		attacktimer-=Time.deltaTime;
		
		if(attacktimer <=0)
		attacktimer = 0;
		
		//REMOVER O TIMER PARA O COMBO DO ATQ
		if(ComboAttackTimer >0)
		ComboAttackTimer-=Time.deltaTime;
		
		
		if(ComboAttackTimer <=0)
		ComboAttackTimer = 0;
		
		//ACABOU O COMBO
		if(AttackHits == 4)
		{
			// DEFINIR COMO 0 O REGISTRO DE INPUTS E COMEÇAR A CONTAR O COMBO
			AttackHits = 0;
			// While this 0.3 s runs Update takes no attack input, so four hits are followed by a
			// short pause.
			ComboAttackTimer = .3f;
		}
			
		
		// SE O PLAYER ESTIVER "FORA" E O TIMER DE RECOMPOR ACABAR, ENTÃO ELE RESISTE A MAIS 4 HITS
		if(Hitsresistencia <=0 && recompor< 0) Hitsresistencia = 4;
		
		// CASO O PLAYER TENHA MENOS HITS DO QUE O NORMAL ENTÃO ELE DECREMENTA O TIMER
		if(Hitsresistencia < 4) recompor-=Time.deltaTime;
			
		
		// QUANDO O TIMER ZERAR , ADICIONAR OS 4 HITS E REPETIR O CICLO
		if(recompor <0) Hitsresistencia = 4;
		
		//SE O JOGADOR PASSAR DO TIMER E TIVER MENOS HITS, ELE PODE SER GOLPEADO ATÉ RECOMPOR
		if(Hitsresistencia == 4 )recompor = recomportime;
		
		// SE O JOGADOR USAR O DASH ELE FICA INVENCIVEL
		if(pressed1 && dashtime > 0)
		{
			// dashtime is not counted down in this class. The dash lasts while the button is held
			// and ends when pressed1 drops, which sends dashtime to -0.1 and then to 0.
			berserkermode = true;
				
			// MOVIMENTA O JOGADOR PELO TEMPO DETERMINADO 
			transform.position = transform.position+transform.forward*Time.deltaTime*dashspeed;
		
			// O RECORTE "AMARELO" É ATIVADO (NO CASO O RECORTE AMARELO SIGNIFICA A INVENCIBILIDADE)
			dashobj.active = true;
			
		}
		
		// ZERAR O DASH
			if(!pressed1)
			dashtime= -.1f;
			
		// ACABOU O CICLO DO DASH 
			if(dashtime < 0)
			{
				// TIRAR A INVENCIBILIDADE
				berserkermode = false;
			// COOLDOWN DO BOTÃO
				dashtime = 0;
			// FECHAR O RECORTE
				
				dashobj.active = false;
				
				}
		
		// CASO ACONTEÇA UM HIT, INICIAR O CONTADOR PARA O NOVO MOVIMENTO
		if(hitado > 0)
			hitado-=Time.deltaTime;
			
		// SE ELE SAIR DO INTERVALO ENTÃO ELE ZERA O TIMER
		if(hitado <=0)
		hitado = 0;
		
		// CONTADOR DE COOLDOWN DO KIBLAST (NO CASO SE ELE TENTAR ATIVAR ANTES DE ACABAR O TIMER ELE VAI NEGAR)
		if(kiblasttimer >0)
			kiblasttimer-=Time.deltaTime;
		
		// ZERAR O TIMER 
		if(kiblasttimer <=0)
		kiblasttimer = 0;
		
		// INVENCIBILIDADE DURANTE O ESPECIAL
		if(especialtime >0)
		{
			// Order matters here. The dash-end block above sets berserkermode false on every frame
			// the dash button is up, so this later assignment is what keeps the player invincible
			// while the special runs.
			especialtime-=Time.deltaTime;
			berserkermode = true;
		}
		//PERMITIR O ESPECIAL NOVAMENTE
		if(especialtime <0)
		{
			especialtime = 0;
			berserkermode = false;
		}
			
			
		// CASO OS TIMERS AINDA ESTEJAM LIGADOS 
		// OU SEJA CASO ELE TENHA RECEBIDO UM HIT 
		// OU ESTEJA STUNNADO 
		// ELES BLOQUEIAM O TIMER E PROÍBEM QUE O PLAYER TENHA OUTRA PROCEDÊNCIA
		if(hitado == 0 && !Stunned)
		{
			// O MOVIMENTO SOMENTE ANDA QUANDO OS BOTÕES FOREM APERTADOS E O TIMER FOR ZERO
			if(!pressed && attacktimer == 0 && ComboAttackTimer ==0)
			if ((CrossPlatformInputManager.GetAxis("Horizontal") !=0 ||CrossPlatformInputManager.GetAxis("Vertical") != 0))
			{
				
				// CASO O PLAYER ESTIVER USANDO O DASH OU O ESPECIAL ELE NÃO ANDA POR AQUI
				if(dashtime == 0 && especialtime ==0 )
				{
					// SOMAR O MOVIMENTO ANTIGO COM O NOVO PARA QUE O MOVIMENTO SEJA CONTÍNUO
					if(!control)
					transform.position = transform.position+movement.normalized/100*speed;
					
					
					// TOCAR A ANIMAÇÃO DE MOVIMENTO
					anim.Play("dash_001");
				}
				
				movemento = true;
				
			}
			
			// ANIMAÇÃO DE IDLE AO ESTAR SEM NENHUM BOTÃO OU TIMER ATIVO
				if(movement == Vector3.zero && attacktimer == 0 && dashtime == 0 && kiblasttimer == 0 && especialtime == 0 && ComboAttackTimer ==0)
						 
				anim.CrossFade("pose");
				
				// ZERAR A ROTAÇÃO EM X E Z
				
				Quaternion vxd;
				vxd = transform.rotation;
				vxd.x = 0;
				
				transform.rotation = vxd;
				Quaternion fds;
				fds = transform.rotation;
				fds.z = 0;
				
				transform.rotation = fds;
				
				// INICIAR O ATAQUE
				if(pressed1 && dashtime > 0 )
				{
					// forw starts at targetray.forward and turns 5 degrees per step, so the 11
					// rays span from forward to 50 degrees to one side.
					if(attacktimer == 0){
					// MARCADOR PARA O RAYO NÃO ACERTAR MAIS DE UMA VEZ
					int acertou = 0;
					// VARRER OS ANGULOS À FRENTE DO PLAYER
					for(int angeles = 0; angeles < 11; angeles++)
					 {
						
						Debug.DrawRay(targetray.position, forw*raydist, Color.green);
						
						// CASO O RAY COLIDA COM O INIMIGO
						if(acertou == 0 && Physics.Raycast(targetray.position, forw, out hit,  raydist, layermask))
						{
							 // INICIAR A ANIMAÇÃO APROPRIADA
							 anim.CrossFade("PowerPunch");
							
							 // AUMENTAR A VELOCIDADE DA ANIMAÇÃO
							 anim["PowerPunch"].speed =2 ;
							 
							 
							 // acertou stops the later rays, so the speed is halved once per power
							 // punch. The next dash start sets it back to 30.
							 Debug.Log("Hit");
							 	// DECREMENTAR/DIMINUIR A VELOCIDADE
							 	dashspeed/=2;
							
							
							// INICIAR O IENUMERATOR RESPONSÁVEL PELA CONTAGEM E CRIAÇÃO DO OBJETO 
				 			StartCoroutine(AttackPunch());
				 			
				 			
							
							//RE-ATIVAR A VERIFICAÇÃO
							 
							attacktimer = .5f;
							
							// MARCAR O ACERTO PARA O RAYO NÃO ENTRAR VÁRIAS VEZES
							acertou = 1;
						
						}
						
						// This rotates about world up, so the sweep stays level.
						forw = stepAngle * forw;
						
					}
					}
				}
			
		}
		
		// ROTACIONAR O PLAYER PARA A DIREÇÃO DO MOVIMENTO
		if(!Stunned)
		{
			// The player turns to the input direction only when no attack is running, so a swing
			// keeps its heading.
			if(attacktimer == 0){
				if(movement != Vector3.zero)
				transform.rotation = Quaternion.LookRotation(movement);
			}
		}
		
		// O RAYO SERVE PARA SABER SE O OBJETO ESTÁ FRENTE AO INIMIGO
			for(int angeles = 0; angeles < 11; angeles++)
					 {
						
						// These rays reach only 0.5 units, not raydist, so control marks close
						// contact. While it is set, walking and the attack lunge do not move the
						// player.
						Debug.DrawRay(targetray.position, forw2*raydist, Color.green);
						// ESTA FUNÇÃO PERMITE SEGUIR O PLAYER AO BATER O IMPULSO
						if(Physics.Raycast(targetray.position, forw2, out hit, .5f, layermask))
						{
							// DISTANCIA ENTRE O NPC E O PLAYER 
							dist = Vector3.Distance(hit.point, transform.position);
							// IDENTIFICAR QUE O PLAYER E O NPC ESTÃO NA FRENTE UM DO OUTRO
							control = true;
						// SE NÃO ELE FICA SEM CONTATO VISUAL 
							}else if(angeles == 0) control = false;
						forw2 = stepAngle * forw2;
						
					}
		}
		
		
		
	//UPDATE PARA OBTER OS INPUTS
	public virtual void  Update (){
		 
		if(CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			// Putting dashtime below zero makes the next FixedUpdate drop invincibility and hide
			// dashobj.
			chargeatk = 0;
			dashtime = -.1f;
			pressed1 = false;
		}
		if(CrossPlatformInputManager.GetButtonUp("Kiblast"))
		pressed = false;
		
		//SE O PLAYER NÃO ESTIVER STUNADO
		if(!Stunned)
		{
			if(CrossPlatformInputManager.GetButtonDown("Dash"))
			pressed1 = true;
			// A dash starts only from dashtime 0. While it runs dashtime stays positive, so
			// holding the button does not restart it.
			if(dashtime == 0)
			// PEGAR O INPUT DO DASH
			if(CrossPlatformInputManager.GetButton("Dash"))
			{
				anim.CrossFade("dash_001");
				// AUMENTAR A VELOCIDADE DO MOVIMENTO
				dashspeed = 30;
				
				// COOLDOWN
				dashtime = dashtimecooldown;
				
				
			}else{
				// The button is not held, so pressed1 clears and FixedUpdate ends the dash state.
				pressed1 = false;
				
			}
				
			// GetButton is also true on held frames, so holding Attack repeats it each time
			// ComboAttackCooldown runs out.
			if(ComboAttackTimer == 0)
			if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
			{
				//incrementar a variavel para a animação do ataque
				if(!(chargeatk >= .15f))
				AttackHits++;
				
				ComboAttackTimer = ComboAttackCooldown;
				//pega um numero aleatorio
				randanim = Random.Range(0,4);
				
				// Random.Range with ints excludes the maximum, so randanim is 0 to 3, one value
				// for each branch in Attack.
				Attack();
			}
			//INICIAR A CONTAGEM
			if(kiblasttimer == 0)
			if (CrossPlatformInputManager.GetButton("Kiblast"))
			{
				// pressed blocks walking in FixedUpdate until the Kiblast button is released.
				pressed = true;
				anim.CrossFade("Kiblast");
				anim["Kiblast"].speed =1 ;
				
				// Held, the kiblast refires once every kiblastcooldown seconds.
				kiblasttimer = kiblastcooldown;
				
				
				KiBlast();
			}
			// DETERMINAR SE O PLAYER PODE USAR O ESPECIAL E INICIAR OS TIMERS
			if(attacktimer ==0 && especialtime == 0)
			if(CrossPlatformInputManager.GetButtonDown("Especial"))
			{
				Debug.Log("aaasasas");
				anim.CrossFade("FinalFlash");
				anim["FinalFlash"].speed = 1 ;
				
				// While especialtime runs, FixedUpdate keeps berserkermode on and walking does not
				// move the player.
				especialtime =especialcooldown;
				
				// O IENUMERATOR VAI ENCARREGAR DE CONTAR E INICIAR OS OBJETOS
				StartCoroutine(Especial());
				
			}
			if(CrossPlatformInputManager.GetButtonDown("Pause"))
			Debug.Break();
		}
	}
	
	// QUANDO O PLAYER INICIA UM CONTATO FISICO COM UM IMPULSO DO NPC
	public virtual IEnumerator  OnTriggerEnter ( Collider colliderTrigger  ){
		//REGISTRO DE TEMPO
		int impulsetime = 0;
		// CASO O PUNCH FIQUE ATIVO ENTAO ELE ENTRA NO CÓDIGO
		if(colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
		{
			// INICIA O TIMER QUE ZERA ANTES DE HITAR
			hitado = .1f;
			
			// DIMINUI O NÚMERO DE RESISTÊNCIA
			Hitsresistencia--;
			// QUANDO ELE ESTÁ COM EXATAMENTE 0 DE RESISTÊNCIA ELE FICA STUNADO
			    if(Hitsresistencia == 0)Stunned = true;
			    
			    // CASO ELE NÃO ESTEJA STUNADO ENTÃO ELE SÓ VOLTA UM POUCO
			   if(!Stunned)
			   {
			   	// VOLTAR PARA TRÁS 
			   		movetoback = .5f;
					// Unity runs an OnTriggerEnter that returns IEnumerator as a coroutine, so
					// this wait delays only the rest of this handler, not the frame.
					yield return new WaitForSeconds(.05f);
			    // DESVINCULAR O PLAYER DO PAI
				transform.parent = null;
			    
			   }
			   
			   
			// CASO ELE ESTEJA STUNADO ENTÃO ELE FICA CONGELADO
			if(Stunned )
			{
				// VOLTAR COM UMA PEQUENA IMPULSÃO PARA NÃO FICAR COLADO
				movetoback = .05f;
				
				// DETERMINAR O TEMPO PARA ESTUNAR O PLAYER
				if(!berserkermode)
				impulsetime =(int)colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
				// ESPERAR O TEMPO DO IMPULSO
				yield return new WaitForSeconds(impulsetime);
				// DESVINCULAR O PLAYER DO PAI
				transform.parent = null;
			}
			
		}
		// ATAQUE A DISTANCIA (KIBLAST)
		if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
		{
			// EMPURRAR O CARA PARA TRÁS E INICIAR O TIMER DE CONTATO FÍSICO
			movetoback = .03f;
			hitado = .2f;
			// ANIMAÇÃO
			if(!berserkermode)
			anim.CrossFade("Hit");
			// O mesmo esquema do punch
			impulsetime =(int)colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
			// ESPERAR O TEMPO DO IMPULSO E DESVINCULAR DO PAI
			yield return new WaitForSeconds(impulsetime);
			// impulsetime holds tempodeimpulso cast to int, so 1.7 waits 1 second and 0.9 does not
			// wait at all.
			transform.parent = null;
			
			// REGISTRO DE HITS
			//AGORA O PLAYER SÓ HITA NO MAXIMO 1 HIT
			hits +=1;
		}
		
		if(colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
		{
			// VOLTAR PARA TRÁS 
			movetoback = 1;
			
		// INICIA O TIMER QUE ZERA ANTES DE HITAR
			hitado = .2f;
			  // Unlike the punch, this stuns at once whatever Hitsresistencia is.
			  Stunned = true;
			// ANIMAÇÃO
			if(!berserkermode)
			anim.CrossFade("HitImpact");
			// O mesmo esquema do punch
			impulsetime =(int)colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
			// ESPERAR O TEMPO DO IMPULSO E DESVINCULAR DO PAI
			yield return new WaitForSeconds(impulsetime);
			transform.parent = null;
			
		}
	
		//REGISTRO DE HITS
		yield return new WaitForSeconds (.1f);
		// hits is cleared 0.1 s after every trigger entry, whatever the collider, which lets the
		// kiblast branch run again.
		hits = 0;
	}
	
	
	// ATAQUE A DISTANCIA (KIBLAST)
	public virtual void  KiBlast (){
		
		// INICIALIZAR O IMPULSO DO KIBLAST
		Instantiate(Kiblast, target.transform.position, target.transform.rotation);
		
	}
	
	// ATAQUE CORPO A CORPO
	public virtual IEnumerator  AttackPunch (){
		
		// DETERMINAR O TIMER DE CRIAÇÃO DE OBJETO
		yield return new WaitForSeconds(.3f);
		
		// GERAR O IMPULSO DE ACORDO CO O TARGET 
		Instantiate(HitPunch, target.transform.position, target.transform.rotation);
		//RESETAR O BOTÃO APERTADO NO FRAME
		pressed1 = false;
		
	}
		
		
	public virtual void  Attack (){
		
		// FixedUpdate moves the player forward at half speed for atkmovecooldown seconds unless
		// control is set.
		atkmovetimer =atkmovecooldown;
		
		
		if(randanim == 0)
		{
			anim.CrossFade("SocoR");
		
			anim["SocoR"].speed =5 ;
			
		}
		if(randanim == 1)
		{
			anim.CrossFade("SocoL");
		
			anim["SocoL"].speed =5 ;
			
		}
		if(randanim == 2)
		{
			anim.CrossFade("ChuteR");
		
			anim["ChuteR"].speed =5 ;
			
		}
		if(randanim == 3)
		{
			anim.CrossFade("ChuteL");
		
			anim["ChuteL"].speed =5 ;
			
		}
		
		
		// This is spawned at once on every swing, whichever clip randanim picked.
		Instantiate(HitPunch1, target.transform.position, target.transform.rotation);
	
	}
	
	
	public virtual IEnumerator  Especial (){
		 //ATIVAR A INVENCIBILIDADE DO JOGADOR
		 
		berserkermode = true;
		//O TIMER DE ATIVAÇÃO
		yield return new WaitForSeconds(2);
		// This appears two seconds after the button press, and berserkermode is kept on meanwhile
		// through especialtime.
		GameObject atk = Instantiate(especial, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(1);
		
		//DESATIVAR A INVENCIBILIDADE
		berserkermode = false;
		
	}
}
