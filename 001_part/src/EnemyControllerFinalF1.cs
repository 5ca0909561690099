using UnityEngine;
using System.Collections;
[System.Serializable]


public class EnemyControllerFinalF1 : MonoBehaviour {

	public bool control;
	public bool atacando;
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animation anim;
	public float invuneravel;
	public float invunecooldown;
	public int resistencia;
	public int resistenciavalue;
	public float recomporresisttimer;
	public float resistenciacooldown;
	public float speed;
	public float rotspeed;
	public float dashspeed;
	public GameObject target;
	public Transform targetray;
	public float raydist;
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
	public float slide;
	public float slidecooldown;
	public float Berserker;
	public float Berserkercooldown;
	public bool destroyed;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	public int randomattack;
	public LayerMask layermask;
    public Quaternion stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
    public Vector3 InitialRotaion;
    public Vector3 poss;
    public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;

	// Funcao inicial
	void Start () {
            
        // Needs an object tagged "Player" in the scene at start, or this line throws.
        Player = GameObject.FindGameObjectWithTag ("Player").transform; //procura player

        InitialRotaion = transform.eulerAngles;
        // Each enemy starts facing a random yaw so several spawned together spread out.
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;

		resistencia = resistenciavalue;
		destroyedObj.active=false;
		dasheffectobj.active=false;
		// Define o ponto a se movimentar aleatoriamente
		pointtomove = new Vector3 (Random.Range(Player.position.x-15,Player.position.x+15),Player.position.y,Random.Range(Player.position.z-15,Player.position.z+15));
		// Higher layers take priority in legacy Animation, so hit reactions on layer 2 override
		// falling (0) and standing up (1).
		anim["caido_001"].layer = 0;
		anim["levantar"].layer = 1;
		anim["HitImpact"].layer = 2;
		anim["Hit"].layer = 2;
		 // Layer das animaçoes

		
	}
	
	// Funcao constante fixa
	void FixedUpdate () {

		myTransform = this.transform; 
		disttopoint = Vector3.Distance (myTransform.position, pointtomove);

		//Raycast para identificar o player na frente do personagem.
		Vector3 forward = targetray.forward;
		RaycastHit hit = new RaycastHit();

	
	
		Vector3 a = transform.position;
        // Height is pinned every physics step, so knockback and dash translations only move the
        // fighter on the ground plane.
        a.y = -1.53f;
		transform.position=a;
		Quaternion rotZ = transform.rotation;
		rotZ.z = 0;
		transform.rotation = rotZ;
		Quaternion rotX = transform.rotation;
		rotX.x = 0;
		transform.rotation = rotX;

		// Se estiver destruido(morto)
		if (destroyed) {
			anim.CrossFade("HitImpact");
			destroyedObj.active = true;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}

		// Atualiza distancia até o ponto aleatorio selecionado
		if (disttopoint < 10) {

            // The new wander point is within 50 units of the world origin, not of the player; only
            // its height follows the player.
            pointtomove = Random.insideUnitSphere * 50f;

			pointtomove.y=Player.position.y;
		}

		// Se nao estiver destruido(morto)
		if (!destroyed) {
			
			// Atualiza distancia do player
			dist = Vector3.Distance (myTransform.position, Player.position);
			
			// Se ficar sem resistencia
			if (resistencia<0) 
			{
				Debug.Log("aaaaaa");
				recomporresisttimer=resistenciacooldown;
				resistencia=resistenciavalue;
				invuneravel=invunecooldown;

			}

			// Contador para recompor a resistencia
			if (recomporresisttimer>0) 
			{
				// The fall animation plays only while 1 to 3 seconds of recovery remain.
				if(recomporresisttimer>1 && recomporresisttimer<3)
				{

				anim.CrossFade("caido_001");

				}
				recomporresisttimer-=Time.deltaTime;
			}
//Ao terminar o timer de resistencia, escapa do player.
			if (recomporresisttimer<0) 
			{
				//escapa do inimigo
				Vector3 escapeAngles = transform.eulerAngles;
				escapeAngles.y=Random.Range(0,360);
				transform.eulerAngles = escapeAngles;
				scapetimer=scapecooldown;

				recomporresisttimer=0;

				// poss is the point 50 units ahead along the new facing, which the
				// escape dash steers toward.
				poss = transform.position + transform.forward*50;
			}
			

			//Contador de invuneravel
			if (invuneravel>0) 
			{
				invuneravel-=Time.deltaTime;
				
			}

			//Atualiza contador de invunerável para no valor minimo 0(nao ficar negativo).
			if (invuneravel<0)
			{
				invuneravel=0;
			}
				
			// Standing up plays during the last second of invulnerability.
			if (invuneravel>0 && invuneravel<1)
			{
				anim.CrossFade("levantar");
			}
			
			// Contador de tempo de espera para atacar
			if (inattacktimer > 0) 
			{
				inattacktimer -= Time.deltaTime;
			}

			// Atualiza contador de tempo de espera para atacar para no valor minimo 0(nao ficar negativo).
			if (inattacktimer<0) 
			{
				inattacktimer=0;
			}
			
			// Contador execuçao do combo
			if (invuneravel == 0) 
			{
				if (combotimer>0) 
				{
				

					combotimer-=Time.deltaTime; //Contador de cooldown
					int hitsPlayer = 0;

					posplayer = Player.position;
                   newdist = Vector3.Distance(transform.position, posplayer);

					if (hitsPlayer == 0 )
					{
				transform.Translate(Vector3.forward * Time.deltaTime * speed);
                anim.CrossFade("dash_001");
					}

					// 11 rays rotated 5 degrees apart sweep 0 to 50 degrees, turning around the up
					// axis from targetray's forward.
					for (int i = 0; i < 11; i ++)
					{
						Debug.DrawRay(targetray.position, forward*1, Color.yellow);

						if (hitsPlayer == 0 )
						{

							if (Physics.Raycast(targetray.position, forward, out hit, 1f, layermask)) 
							{
								StartCoroutine (Punchs());
								hitsPlayer = 1;
							}

						forward = (stepAngle * forward);
						}
					}

					if (hitsPlayer == 0 )
					{

					if (newdist < 2)
					{

                    // -0.1 makes the "below zero" block further down start the punch in this same
                    // step.
                    combotimer = -0.1f;
					hitsPlayer = 1;
					}
				}
				}
			}
			
			// Atualiza contador de execuçao de combo para no valor minimo 0(nao ficar negativo).
			if (combotimer<0) 
			{
				wait=0;
				StartCoroutine(Punchs());
				combotimer=0;
			}

			// Contador execuçao de kiblast
			if (kiblasttimer>0) 
			{
				kiblasttimer-=Time.deltaTime;
			}
			if (kiblasttimer<0) 
			{
				atacando=false;
				kiblasttimer=0;
			}

			// Contador execuçao de dash
			if (invuneravel == 0) 
			{
				if (dashtimer>0) {
					dasheffectobj.active = true;
					dashtimer-=Time.deltaTime;
					
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					
					int hitsPlayer = 0;
					
					posplayer = Player.position;
                   newdist = Vector3.Distance(transform.position, posplayer);

					for (int i = 0; i < 11; i ++)
					{
						Debug.DrawRay(targetray.position, forward*raydist, Color.green);
						
						if (hitsPlayer == 0 )
						{
							
							if (Physics.Raycast(targetray.position, forward, out hit, raydist, layermask)) 
							{
								anim.CrossFade("PowerPunch");
								StartCoroutine (AttackPunch());
								hitsPlayer = 1;
							}
						}
							
						forward = (stepAngle * forward);
					}

					
					if (hitsPlayer == 0 )
					{
						
						if (newdist < 2)
						{
							
                    // Being within 2 units ends the dash early, and the clamp block below then
                    // throws the punch.
                    dashtimer = -0.1f;
							hitsPlayer = 1;
						}
					}
				}
			}

			// Atualiza contador execuçao de dash para no valor minimo 0(nao ficar negativo).
			if (dashtimer<0) 
			{
				dasheffectobj.active = false;
				wait=0;
				StartCoroutine(AttackPunch());
				dashtimer=0;
			}


			// Atualiza contador execuçao de especial para no valor minimo 0(nao ficar negativo).
			if (especialtimer>0) 
			{                                                                            
				especialtimer-=Time.deltaTime;
			}

			if (especialtimer<0) 
			{
				atacando=false;
				especialtimer=0;
			}

			if (rodaraocolidirTime>0) 
			{                                                                            
				rodaraocolidirTime-=Time.deltaTime;
			}
			
			// Atualiza contador execuçao de rodar ao colidir
			// para no valor minimo 0(nao ficar negativo).
			if (rodaraocolidirTime<0) 
			{
				rodaraocolidirTime=0;
			}

			if (Berserker>0) 
			{
				// While Berserker runs, invulnerability is forced to zero and OnTriggerEnter
				// ignores all hits. Dash and special therefore cannot be interrupted.
				invuneravel =0;
				Berserker-=Time.deltaTime;
			} 

			if (Berserker<0) 
				Berserker=0;
			
			// Contador de dash para escapar
			if (scapetimer > 0) 
			{
				dasheffectobj.active=true;

                anim.CrossFade("dash_001");

				transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
                Debug.Log(poss);
                Quaternion rotee = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
                transform.rotation = Quaternion.Slerp(myTransform.rotation, rotee, Time.deltaTime);

				scapetimer -= Time.deltaTime;
			} 
			if (scapetimer < 0) 
			{
				dasheffectobj.active=false;
				scapetimer=0;
			}

			// Contador de slide (utilizado no combo e no dash)
			if (slide > 0) // se o dash for maior q zero..
			{
				// The slide advances while either the combo or the dash timer is idle, at 5 times
				// the remaining slide value.
				if (combotimer==0 || dashtimer==0) //se o timer de ataque corpo a corpo ou dash estiverem equlibrado a zero..
				{
				transform.Translate(Vector3.forward*Time.deltaTime*slide*5); // vai pra frente
					slide -= Time.deltaTime; //slide-
				}
			}

			// Zera o contador(nao a negativo)
			if (slide < 0) {
				slide = 0;
				atacando=false;
			}
			
			// Contador do movimento para tras ao levar o ataque
			if (movetoback > 0) 
			{                                                                            
				movetoback -= Time.deltaTime;
				transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if (movetoback < 0) 
			{
				movetoback=0;
			}



			// Movimento para ir em direçao ao ponto aleatorio
			//Se nao estiver atacando(executando alguma
            // tecnica) , nao estiver invuneravel,se o tempo de espera para atacar for zero, 
            //se a distancia para o player for maior 
            //que a minima que o player define para parar, se o timer de escape for igual zero

			if 	(atacando==false && invuneravel == 0 && inattacktimer == 0 && dist > distMin  && scapetimer==0 && slide==0) 
			{

				transform.Translate (Vector3.forward*speed*Time.deltaTime);
                anim.CrossFade("dash_001");
				
				var refer = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up*Time.deltaTime);
                transform.rotation = Quaternion.Slerp(myTransform.rotation, refer, this.rot*Time.deltaTime);
			}


			// Inteligencia de ataque para definir atque aleatorio
			// e atacipaçao de ataque

			if (invuneravel==0 && scapetimer==0) 
			{
				//se a distancia for menor que distmin e o contador inattacktimer for 0
				if (dist<distMin && inattacktimer==0) 
				{
					// wait makes the anticipation time get picked once per approach. It is reset
					// by the attack coroutines.
					if (wait==0) 
					// define o tempo de antecipaçao ao ataque
					{			
						// randomattack is 0 to 3, so atacipationactioncooldown needs at least 4
						// entries.
						atacipationactiontime=atacipationactioncooldown[randomattack];
						atacando=true;
					}

					wait=1; // aguardar ataque
				}

				// Anticipation counts down further below, so the attack starts on the step after
				// it passes zero. Setting it to 0 afterwards stops the attack from starting again.
				if (atacando && atacipationactiontime<0)

				{

					// Each attack starts only if its own timer is idle, so a running one is never
					// restarted.
					if (randomattack==0 && combotimer==0) 
					{
						StartCoroutine(Combo());
					}

					if (randomattack==1 && kiblasttimer==0) 
					{
						StartCoroutine(Kiblast());
					}

					if (randomattack==2 && dashtimer==0) 
					{
						StartCoroutine(Dash());
					}

					if (randomattack==3 && especialtimer==0) 
					{
						StartCoroutine(Especial());
					}

				
					atacipationactiontime=0;

				}
			}
			
		

			// Contador de atacipataçao de qualquer tipo de ataque
			// para no valor minimo 0(nao ficar negativo).
			if (atacipationactiontime>0) 
			{
				anim.CrossFade("dashStop");
				atacipationactiontime-=Time.deltaTime;
			}

			// Rotaçao do personagem em direçao ao player(quando ele esta se movimentando)
            // Se nao estiver atacando, nao estiver invuneravel, rodar ao colidir igual a zero
            // o timer de ataque igual a zero
            // timer de escape igual a zero
            // o timer do dash igual a zero
            // o timer de combo igual a zero
            // se a distancia do player for menor que a distancia maxima para rotacionar

            if (atacando==false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0  && scapetimer==0 && dashtimer==0 && combotimer==0 && dist<distMax)
			{
                Quaternion rot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                transform.rotation = Quaternion.Slerp(myTransform.rotation, rot, rotspeed * Time.deltaTime);
			}

            // Rotaçao do personagem em direçao ao player(quando ele esta parado)
            //Se nao estiver atacando, nao estiver invuneravel, rodar ao colidir igual a zero
            // o timer de ataque igual a zero
            // se o tempo de antescipaçao for maior que zero
            if (atacando==false && invuneravel==0 && rodaraocolidirTime == 0 && inattacktimer==0 && atacipationactiontime>0) 
			{
                Quaternion rot = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
                transform.rotation = Quaternion.Slerp(myTransform.rotation, rot, rotspeed * Time.deltaTime);
			}
		}
	}
	
	// Colisao com objetos passando por collisao trigga
	void OnTriggerEnter (Collider colliderTrigger) 
	{

		//Colisao com fogo
		//se o timer de rodar ao colidir for igual a zero
		if  (rodaraocolidirTime==0 && (colliderTrigger.tag=="Fire")) 
		{
			
			// The cooldown blocks another fire turn and both turn-to-player rotations until it
			// runs out.
			rodaraocolidirTime=rodaraocolidirCooldown; // contador atribuido

			Quaternion b = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);

			// The new heading is a random yaw within 50 degrees either side of b.
			transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(b.eulerAngles.y-50,b.eulerAngles.y+50), transform.rotation.z);
		}

		int danou = 0;
		// Hits are ignored while invulnerable (knocked down) or under Berserker.
		if (invuneravel == 0 && Berserker==0)
		{

			if (danou==0)
			{
				//Colisao com o punch(ataque corpo a corpo do Player)
				if (colliderTrigger.gameObject.name=="ImpulsePunch") 
				{

				if (resistencia>0)
				{
					anim.CrossFade("Hit");
				}

				// At zero or below, the pre-fall reaction plays. The decrement below takes
				// resistance negative, and FixedUpdate turns that into the knockdown.
				if (resistencia<=0)
				{
					anim.CrossFade("caidopreaction");
				}

					resistencia--;
					vida--;
					danou+=1;
					// Punch and kiblast push back for movetobackcooldown[0] seconds, the special
					// for [1], so the array needs 2 entries.
					movetoback = movetobackcooldown[0];
				}
			}

			if (danou==0)
			{
				//Colisao com o kiblast(ataque de longa distancia Goku)
				if (colliderTrigger.gameObject.name=="ImpulseKiblast") 
				{
				
				if (resistencia>0)
				{
					anim.CrossFade("Hit");
				}
				
				if (resistencia<=0)
				{
					anim.CrossFade("caidopreaction");
				}
				
				resistencia--;
				vida--;
				danou+=1;
				movetoback = movetobackcooldown[0];
				}
			}

			if (danou==0)
			{
				//Colisao com o especial(ataque especial do Player)
				if (colliderTrigger.gameObject.name=="ImpulseEspecial") 
				{
					
									
					if (resistencia>0)
					{
					anim.CrossFade("HitImpact");
					}
					
				
				// The special costs 4 resistance. For example, 3 left becomes -1 and knocks the
				// fighter down on the next step.
				resistencia-=4;
				vida--;
				danou+=1;
				movetoback = movetobackcooldown[1];
				}
			}
		}

	}
	
	
	// Combo de ataque corpo a corpo do npc
	IEnumerator Combo() 
	{

		// After a 0.5 s wind-up, the chase lasts combocooldown. inattacktimer matches it, so
		// wandering and turning stay off meanwhile.
		yield return new WaitForSeconds(0.5f);
		combotimer=combocooldown;
		inattacktimer=combotimer;


	}

	// Execuçao do ataque corpo a corpo
	IEnumerator Punchs() {
		
		// Clearing the timer first ends the chase and keeps the clamp block from starting the
		// punch again.
		combotimer=0;
		anim.CrossFade("SocoL");
		
		yield return new WaitForSeconds(0.5f);
		
		if (invuneravel == 0) 
		{
			// No hit object is spawned if the fighter was knocked down during the wind-up.
			Instantiate(comboObj, target.transform.position,target.transform.rotation);
		}
		
		// The integer Random.Range excludes 4, giving attacks 0 to 3.
		randomattack =Random.Range(0,4);
		
		yield return new WaitForSeconds(0.5f);
		atacando=false;
		wait = 0;
		
	}
	
	IEnumerator Kiblast() {

		yield return new WaitForSeconds(0.5f);
		anim.CrossFade("Kiblast");

		kiblasttimer=kiblastcooldown;
		inattacktimer=kiblastcooldown;

		// The blast spawns only after the full cooldown, and only if not knocked down by then.
		yield return new WaitForSeconds(kiblastcooldown);

		if (invuneravel == 0) 
		{
			Instantiate(kiblastObj, target.transform.position,target.transform.rotation);
		}
		
		randomattack=Random.Range(0,4);
		
		wait=0;
		
	}
	
	IEnumerator Especial() {
		// Armour is set before the wind-up, so the 0.5 s delay cannot be interrupted.
		Berserker=Berserkercooldown;

		yield return new WaitForSeconds(0.5f);
		anim.CrossFade("FinalFlash");
		// Speed 2 plays the beam animation at double rate.
		anim["FinalFlash"].speed = 2;

		especialtimer=especialcooldown;
		inattacktimer=especialcooldown;
		yield return new WaitForSeconds(especialcooldown);
		if (invuneravel == 0) 
		{
			Instantiate(especialObj, target.transform.position,target.transform.rotation);
		}
		
		randomattack=Random.Range(0,4);
		wait=0;
		
	}
	
	IEnumerator Dash() {
		Berserker=Berserkercooldown;

		yield return new WaitForSeconds(0.5f);
		dashtimer=dashcooldown;
		inattacktimer=dashcooldown;
		
	}
	
	IEnumerator AttackPunch() {

		// Clearing dashtimer stops the dash movement and keeps the clamp block from starting this
		// again.
		dashtimer=0;
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2;

		if (invuneravel == 0) 
		{
			Instantiate(dashObj, target.transform.position,target.transform.rotation);
		}
		
		yield return new WaitForSeconds(0.5f);
		atacipationactiontime=0;
		atacando=false;
		wait = 0;
		dasheffectobj.active=false;
		randomattack =Random.Range(0,4);
		
	}
	
	//Remove resistencia
	public void MenosVida()
	{
		
	}
	
	void Main () {
		
	}
	
}
