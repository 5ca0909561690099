using UnityEngine;
using System.Collections;

/// <summary>
/// Enemy behaviour is driven by float timers that FixedUpdate counts down. Above zero means the
/// action is running, exactly zero means idle, and a negative value means it has just run out, so
/// its one-off follow-up fires before it is reset to zero. Most checks compare with zero exactly,
/// so every timer has to be clamped back to zero after it overshoots.
/// </summary>
[System.Serializable]
public class TrunksEnemy : MonoBehaviour {
	
	/// <summary>
	/// While false, no attack, dodge or walk timer advances, and the enemy neither moves nor turns.
	/// It is held false for the first two seconds after Start, for one second after a punch hit,
	/// and for good once the enemy is destroyed.
	/// </summary>
	public bool control;
	public bool atacando = false;
	/// <summary>
	/// Lowered by 1 for each punch, energy shot or special hit; the stun shot leaves it alone. At
	/// zero or below, the enemy is marked destroyed on the next physics step.
	/// </summary>
	public int vida;
	public Transform Player;
	public Transform myTransform;
	
	public Animation anim;
	
	/// <summary>
	/// Seconds of invulnerability left after a knockdown. It is clamped to exactly zero so the "==
	/// 0" checks work, and a running Berserker forces it to zero every step.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Stagger points, refilled from resistenciavalue. Stun and energy shot take 1; punch and
	/// special take 4. The knockdown fires only once this is below zero. With resistenciavalue 4,
	/// one punch leaves 0 and the next hit of any kind knocks the enemy down.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Knockdown clock. The face-down clip plays while between 1 and 3 seconds remain. When it runs
	/// out, the enemy turns to a random yaw and starts fleeing.
	/// </summary>
	public float recomporresisttimer;
	public float resistenciacooldown;
	public float speed;
	public float rotspeed;
	public float dashspeed;
	/// <summary>
	/// Spawn point and rotation for every attack object: combo, shot, special and dash punch.
	/// </summary>
	public GameObject target;
	/// <summary>
	/// Origin and starting direction of both player-search ray sweeps.
	/// </summary>
	public Transform targetray;
	/// <summary>
	/// Ray length for the dash search; the combo search always uses length 1.
	/// </summary>
	public float raydist;
	/// <summary>
	/// Set to the running attack's duration. While above zero the enemy does not walk, turn toward
	/// the player or start a new wind-up.
	/// </summary>
	public float inattacktimer;
	/// <summary>
	/// Approach phase of the combo. The enemy walks forward until a ray hits or the player is
	/// within 2 units, then punches. The value -0.1 is a marker that makes the punches fire on the
	/// same step.
	/// </summary>
	public float combotimer;
	public float combocooldown;
	public GameObject comboObj;
	/// <summary>
	/// Approach phase of the dash punch, like combotimer but at dashspeed, and it ends in
	/// AttackPunch instead of Punchs.
	/// </summary>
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
	/// <summary>
	/// Back-off durations. Index 0 is for ordinary hits (halved for the stun shot) and index 1 is
	/// the longer back-off after a special. Needs at least two entries.
	/// </summary>
	public float [] movetobackcooldown;
	public float movetobackforce;
	/// <summary>
	/// Set on touching a "Fire" trigger. While above zero, further Fire contacts are ignored and
	/// the enemy does not turn toward the player.
	/// </summary>
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	/// <summary>
	/// Wind-up countdown, during which dashStop plays. The attack starts on the step after it drops
	/// below zero, but only if the enemy is then still attacking, not invulnerable and not fleeing.
	/// Otherwise the value stays negative until those hold.
	/// </summary>
	public float atacipationactiontime;
	/// <summary>
	/// Wind-up time indexed by randomattack, so it needs four entries.
	/// </summary>
	public float [] atacipationactioncooldown;
	/// <summary>
	/// 0 means no wind-up is armed yet. 1 stops the wind-up time from being reset every step while
	/// the enemy stays in range.
	/// </summary>
	public int wait = 0;
	/// <summary>
	/// While above zero the enemy neither walks nor arms a new attack. Each attack coroutine sets
	/// it from antecipationactioncooldown.
	/// </summary>
	public float antecipationaction;
	public float antecipationactioncooldown;
	/// <summary>
	/// Flee: a dash at dashspeed turning toward poss. While above zero it also blocks walking,
	/// attack wind-up, and stun, punch and energy-shot hits.
	/// </summary>
	public float scapetimer;
	public float scapecooldown;
	/// <summary>
	/// Backward hop. It is cancelled once the enemy is more than 25 units from the origin on x or
	/// z, so the hop cannot carry it further out.
	/// </summary>
	public float jumpbacktimer;
	public float jumpbackcooldown;
	/// <summary>
	/// Slide speed is slide * 5 and falls as slide counts down. From 1 it starts at 5 units per
	/// second and covers 2.5 units in one second. It only advances while combotimer or dashtimer is
	/// zero.
	/// </summary>
	public float slide;
	public float slidecooldown;
	
	/// <summary>
	/// Started by Especial and Dash. While above zero, invuneravel is forced to zero each step and
	/// stun, punch and energy-shot hits are ignored; only the special still lands.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	
	/// <summary>
	/// Never cleared in this class. Once set, control is forced off every step and the enemy keeps
	/// sliding backwards until the object is destroyed.
	/// </summary>
	public bool destroyed = false;
	public GameObject destroyedObj;

	/// <summary>
	/// Distance to the player, updated only on steps where the player exists.
	/// </summary>
	public float dist;
	/// <summary>
	/// For combo and shot, the enemy turns to face the player only while closer than this.
	/// </summary>
	public float distMax;
	/// <summary>
	/// Combo and shot wind up only inside this range. Dash and special instead dodge inside it
	/// (flee, hop back or combo, one in three each) and wind up only between 15 and 20 units.
	/// Outside it, both kinds walk toward pointtomove.
	/// </summary>
	public float distMin;
	/// <summary>
	/// 0 is combo, 1 energy shot, 2 dash punch and 3 special. Random.Range(0,4) on ints excludes
	/// the upper bound. It is redrawn after each attack.
	/// </summary>
	public int randomattack;
	
	public LayerMask layermask;
	
	/// <summary>
	/// Each ray in a search sweep is turned 5 degrees about the vertical axis. The 11 rays cover 0
	/// to 50 degrees to one side of targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	
	public Vector3 InitialRotaion;
	/// <summary>
	/// Flee target, 50 units along the new facing measured from the world origin, not from the
	/// enemy.
	/// </summary>
	public Vector3 poss;
	/// <summary>
	/// Roam target, replaced once the enemy is within 10 units of it.
	/// </summary>
	public Vector3 pointtomove;
	public float disttopoint;
	/// <summary>
	/// Turn rate toward the roam point; rotspeed is used when facing the player.
	/// </summary>
	public float rot;
	public Vector3 posplayer;
	public float newdist;

	/// <summary>
	/// Indexed by punch number 0 to 3 in Punchs, so it needs four entries.
	/// </summary>
	public GameObject [] punchseffects;
	
	/// <summary>
	/// Hidden for the duration of the four punches.
	/// </summary>
	public GameObject speedbody;

	/// <summary>
	/// Kill count stored under the PlayerPrefs key "InimigosMortos". It is reread every physics
	/// step, so an increment here starts from the latest saved value, including kills saved by
	/// other enemies.
	/// </summary>
	public int inimigosmortos;

	// Use this for initialization
	public IEnumerator  Start (){
		//Le o player
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		//Coloca inimigo no local com rotation do eixo Y em aleatorio
		InitialRotaion = transform.eulerAngles;
		// Integer overload, so the starting yaw is a whole number from 0 to 359.
		InitialRotaion.y = Random.Range(0,360);
		transform.eulerAngles = InitialRotaion;
		//Define resistencia do personagem como sendo igual a sua resistencia do mesmo no inspector
		resistencia = resistenciavalue;
		//Desativa o objeto de destruição do personagem
		destroyedObj.active = false;
		//O mesmo que é feito acima, agora no efeito do dash
		dasheffectobj.active = false;
		//Sorteia o primeiro golpe que o inimigo vai usar
		randomattack = Random.Range (0,4);
		//O ponto de movimento do inimigo é sorteado perto do player
		pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));
		//Deixa a animação de movimento na camada mais baixa para não conflitar com as outras animações
		anim["dash_001"].layer = -1;
		//Deixa o ataque power punch na camada mais alta para que ele seja priorizado sobre a animação de andar
		anim["PowerPunch"].layer = 3;
		//Pega os inimigos mortos armazenados
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		//Controle desativado por dois segundos para o inimigo esperar o jogador se preparar
		control = false;
		// Start returns IEnumerator, so Unity runs it as a coroutine and only the release of
		// control waits; all setup above is already done.
		yield return new WaitForSeconds(2);
		control = true;
	}

	/// <summary>
	/// Time.deltaTime read inside FixedUpdate gives the fixed timestep, so every timer here counts
	/// seconds of physics time.
	/// </summary>
	public void FixedUpdate (){
		//Pega os inimigos mortos armazenados
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		//Se o inimigo estiver invuneravel as animações de ser atacado ficam nas camadas mais altas
		if(invuneravel > 0){
			// While invulnerable, the hit and fall clips sit on layers 9 and 10, above walking
			// (-1) and PowerPunch (3), so neither can override the knockdown.
			anim["caido_001"].layer = 9;
			anim["HitImpact"].layer = 10;
			anim["Hit"].layer = 10;
			anim["Hit_001"].layer = 10;
			anim["dash_001"].layer = 10;
		}
		//Quando não estiver mais invuneravel as camadas das animações voltam ao normal
		if(invuneravel <= 0){
			anim["caido_001"].layer = 0;
			anim["HitImpact"].layer = 0;
			anim["Hit"].layer = 0;
			anim["Hit_001"].layer = 0;
			anim["dash_001"].layer = -1;
		}
		//Pega o meu transform
		myTransform = transform;
		//Pega a distancia entre o ponto de movimento e o meu transform
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		//Mantém o inimigo na altura do chão
		Vector3 fixedposition = transform.position;
		// Height is pinned every step; nothing else in this class moves the enemy vertically.
		fixedposition.y = -1.53f;
		transform.position = fixedposition;
		//Mantém o inimigo em pé zerando os eixos z e x da rotação
		Quaternion fixedrotation = transform.rotation;
		// The quaternion x and z components are zeroed directly rather than Euler angles, leaving
		// only a turn about the vertical axis.
		fixedrotation.z = 0;
		transform.rotation = fixedrotation;
		fixedrotation = transform.rotation;
		fixedrotation.x = 0;
		transform.rotation = fixedrotation;
		//A direção do raio começa sempre no forward do targetray
		Vector3 directionRay = targetray.forward;
		//Informações do raio de colisão, assim caso o raio colida diga ao inimigo
		RaycastHit Rayhit = new RaycastHit();
		//Caso a vida do inimigo seja 0 chame o metodo que tira o inimigo da contagem
		if(vida <= 0){
			MenosVida();
			//Se a vida acabou significa que o inimigo está destruido
			destroyed = true;
		}
		//Se o inimigo estiver destruido, ativa a animação de ser destruido, desativa o que tiver que ser desativo e faz ele andar para trás com uma força configuravel
		if(destroyed){
			// Repeated every step because nothing resets destroyed; the backward slide uses
			// movetobackforce.
			control = false;
			anim.CrossFade("HitImpact",0.3f);
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		//Coloca um novo ponto caso o inimigo chegue perto do ultimo ponto para se deslocar
		if(disttopoint < 10){
			//Seta uma nova posição
			pointtomove = Random.insideUnitSphere * 50;
			// New roam points come from a sphere of radius 50 around the world origin, not around
			// the player; only the height follows the player.
			pointtomove.y = Player.position.y;
		}
		//Caso o inimigo não esteja destruido o inimigo vai ter todos esses status daqui para baixo...
		if(!destroyed){
		//Pega a distancia do player para o inimigo caso o player exista
		if(Player != null){
			//Poe a distancia entre o player e o inimigo em uma variavel
			dist = Vector3.Distance(myTransform.position, Player.position);}
		//Caso a resistencia acabe o inimigo cai e fica invuneravel
		if(resistencia < 0){
			// Reached only when resistance is strictly below zero, so a hit that leaves exactly 0
			// does not knock down.
			Debug.Log("aaaaaa");
			//Inicia o tempo para recompor a resistencia
			recomporresisttimer = resistenciacooldown;
			//Da resistencia de novo em seguida
			resistencia = resistenciavalue;
			//Coloca ele em invuneravel
			invuneravel = invunecooldown;
		}
		//Enquanto o tempo para recompor a resistencia for maior que zero faça isso
		if(recomporresisttimer > 0){
			//Entre 1 e 3 segundos do timer o inimigo fica caido
			if(recomporresisttimer > 1 && recomporresisttimer < 3){
				//Muda a animação para virado com a boca no chão
				anim.CrossFade("caido_001",0.3f);
			}
			//Diminui o timer
			recomporresisttimer -= Time.deltaTime;
		}
		//Depois que o timer acabar...
		if(recomporresisttimer < 0){
			//Pega um valor aleatorio entre 0 e 360 graus
			float externaleulery = Random.Range(0,360);
			//Pega os eixos do transform
			Vector3 transformerclone = transform.eulerAngles;
			//Seta o valor do eixo y aleatoriamente
			transformerclone.y = externaleulery;
			//Aplica a nova rotação
			transform.eulerAngles = transformerclone;
			//Inicia a fuga (dash) do inimigo
			scapetimer = scapecooldown;
			//Reseta o recomporresisttimer
			recomporresisttimer = 0;
			//Define aonde ele deve ir
			poss = transform.position + transform.forward * 50;
		}
		//Decrementa o invuneravel...
		if(invuneravel > 0){
			//Deixa o ataque falso, caso tenha atacado
			atacando = false;
			//Diminui o tempo de invulnerabilidade
			invuneravel -= Time.deltaTime;
		}
		//A invuneravel nunca pode ser menor que 0
		if(invuneravel < 0){
			// Clamped so the exact "invuneravel == 0" checks elsewhere become true once the time
			// runs out.
			invuneravel = 0;
		}
		//Quando o invuneravel está entre 0 e 1 significa que o timer da invuneravel está chegando no fim então coloca a animação de levantar
		if(invuneravel > 0 && invuneravel < 1){
			//Cross-fade da animação de levantar
			anim.CrossFade("levantar",0.3f);
		}
		//Se o controle do inimigo estiver ativo os timers dos ataques rodam
		if(control){
			//Se a pre-animação estiver maior que zero...
			if(antecipationaction > 0){
				//Reduz o timer de ações antecipadas
				antecipationaction -= Time.deltaTime;
			}
			//Caso diminua demais para baixo do zero elevar para zero
			if(antecipationaction < 0){
				//Elevar o resultado para zero
				antecipationaction = 0;
			}
			//Caso o tempo do ataque do inimigo for maior que 0 diminua a cada frame passado
			if(inattacktimer > 0){
				//Diminui o temporizador a cada frame passado
				inattacktimer -= Time.deltaTime;
			}
			//Se o mesmo for menor que zero force o resultado para ser o mesmo que zero
			if(inattacktimer < 0){
				//Force o mesmo para ser igual a zero
				inattacktimer = 0;
			}
			//Se o combo estiver ativo e o inimigo não estiver invuneravel
			if(invuneravel == 0 && combotimer > 0){
				//Diminuir o timer de combo
				combotimer -= Time.deltaTime;
				//Cria uma variavel para checar se o player foi alcançado
				int pegairplayer = 0;
				//Caso o player exista pega a posição dele
				if(Player != null){
					//Pegar o posplayer do transform player
					posplayer = Player.position;}
				//Pega a distancia entre o inimigo e o player
				newdist = Vector3.Distance(transform.position, posplayer);
				//Caso o pegairplayer seja igual a zero então faça...
				if(pegairplayer == 0){
					//Move o inimigo para frente
					transform.Translate (Vector3.forward * Time.deltaTime * speed);
					//Cross-fade na animação de movimento
					anim.CrossFade("dash_001",0.3f);
				}
				//Lança 11 raios girando a direção a cada vez para achar o player
				for(int checkrayinterno = 0; checkrayinterno < 11; checkrayinterno++){
					//Pra mostrar aonde o raio está
					Debug.DrawRay(targetray.position, directionRay * 1,Color.yellow);
					//Caso o pegairplayer for igual a zero então faça...
					if(pegairplayer == 0){
						//Caso o raio colida com o alvo
						if(Physics.Raycast (targetray.position, directionRay, out Rayhit, 1,layermask)) {
							//Para a animação de movimento
							anim.Stop("dash_001");
							//Faz os socos
							StartCoroutine (Punchs());
							//Coloca o pegairplayer como sendo igual a um
							pegairplayer = 1;
						}
						//Gira a direção do raio
						directionRay = stepAngle * directionRay;
					}
				}
				//Caso o pegairplayer seja igual a zero e a newdist for menor que 2 então faça...
				if(pegairplayer == 0 && newdist < 2){
					//Coloca o combotimer negativo para disparar os socos
					combotimer = -0.1f;
					//Marca que o player foi alcançado
					pegairplayer = 1;
				}}
			//Caso o combotimer ser menor que 0 então faça...
			if(combotimer < 0){
				//Para a animação de movimento
				anim.Stop("dash_001");
				// Clearing wait lets the next attack arm a fresh wind-up.
				wait = 0;
				// StartCoroutine runs Punchs up to its first yield at once, so combotimer is
				// already zero when it returns. The ray-hit path relies on this to stop the
				// approach.
				StartCoroutine (Punchs());
				// Resetting to zero consumes the -0.1 marker, so the punches fire only once.
				combotimer = 0;}
			//Caso o temporizador da kiblast for maior que zero...
			if(kiblasttimer > 0){
				//Decrementa o timer
				kiblasttimer -= Time.deltaTime;
			}
			//Caso o kiblast timer seja menor que zero...
			if(kiblasttimer < 0){
				//Diz que o inimigo não está mais atacando
				atacando = false;
				//Coloca ele como zero
				kiblasttimer = 0;
			}
			//Caso o invuneravel seja igual a zero e o dashtimer também for maior que zero...
			if(invuneravel == 0 && dashtimer > 0){
				//Deixa o efeito do dash visivel
				dasheffectobj.active = true;
				//Diminui o tempo do mesmo também
				dashtimer -= Time.deltaTime;
				//Move o inimigo utilizando uma velocidade mais alta
				transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
				//Chama a animação de movimento
				anim.CrossFade ("dash_001",0.3f);
				//Cria uma variavel para checar se o player foi alcançado
				int checkinimigo = 0;
				//Caso o player exista pega a posição dele
				if(Player != null){
					//Pegar o posplayer do transform
					posplayer = Player.position;}
				//Pega a distancia entre o inimigo e o player
				newdist = Vector3.Distance(transform.position, posplayer);
				//Lança 11 raios girando a direção a cada vez para achar o player
				for(int checkray = 0; checkray < 11; checkray++){
					//Pra mostrar aonde o raio está
					Debug.DrawRay(targetray.position, directionRay * raydist,Color.green);
					//Caso o checkinimigo for igual a zero e o raio colidiu com o alvo então faça...
					if(checkinimigo == 0 && Physics.Raycast (targetray.position, directionRay, out Rayhit, raydist,layermask)) {
						//Chama a animação de ataque do mesmo
						anim.CrossFade("PowerPunch",0.3f);
						//Bate com o ataque
						StartCoroutine(AttackPunch());
						//Avisa que o raio alcançou o alvo, então pode parar de mover
						checkinimigo = 1;}
					//Gira a direção do raio para o lado
					directionRay = stepAngle * directionRay;}
				//Caso o checkinimigo for igual a zero e o jogador estiver a menos de 2
				if(checkinimigo == 0 && newdist < 2){
					//Coloca o dashtimer negativo para disparar o soco
					dashtimer = -0.1f;
					//Coloca o registro como visto para parar de mover
					checkinimigo = 1;
				}}
				//Caso o dashtimer for menor que 0...
				if(dashtimer < 0){
					//Coloca o efeito do dash como falso
					dasheffectobj.active = false;
					//Coloca o wait para zero
					wait = 0;
					//Bate com o ataque
					StartCoroutine(AttackPunch());
					//Coloca o timer como zero para não continuar subtraindo
					dashtimer = 0;
				}
			//Caso o cooldown do especial for maior que zero...
			if(especialtimer > 0){
				//Diminui o tempo do mesmo também
				especialtimer -= Time.deltaTime;
			}
			//Caso o especial seja menor que 0 então faça...
			if(especialtimer < 0){
				//Diz que o inimigo não está mais atacando
				atacando = false;
				//Zera o timer
				especialtimer = 0;}
			//Quando o tempo de rodar ao colidir for maior que zero...
			if(rodaraocolidirTime > 0){
				//Faça ele diminuir no tempo
				rodaraocolidirTime -= Time.deltaTime;}
			//Quando o tempo do referido for negativo
			if(rodaraocolidirTime < 0){
				//Chame o tempo dele para o tempo 0
				rodaraocolidirTime = 0;}
			//Quando o Berserker for maior que zero desligue a invuneravel
			if(Berserker > 0){
				//Deixe o invuneravel desligado
				invuneravel = 0;
				//Diminui o tempo do Berserker
				Berserker -= Time.deltaTime;}
			//Quando o tempo do Berserker for negativo
			if(Berserker < 0){
				//Zera o tempo do Berserker
				Berserker = 0;}
			//Quando o tempo de fuga for maior que zero
			if(scapetimer > 0){
				//Mostre o efeito do dash
				dasheffectobj.active = true;
				//Faça a animação do dash
				anim.CrossFade ("dash_001",0.3f);
				//Move o inimigo com a velocidade do dash
				transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
				//Pega a rotação em direção ao ponto de fuga
				Quaternion targetep = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
				//Rotacione em direção ao ponto de fuga
				transform.rotation = Quaternion.Slerp(myTransform.rotation, targetep, Time.deltaTime);
				//Diminua o tempo da fuga
				scapetimer -= Time.deltaTime;
			}
			//Caso o tempo de fuga seja menor que zero...
			if(scapetimer < 0){
				//Desativa o efeito do dash
				dasheffectobj.active = false;
				//Deixe o timer igual a zero
				scapetimer = 0;}
			//Caso o inimigo passe do limite positivo do mapa (eixo x)
			if(transform.position.x > 25){
				//Cancela o pulo para tras
				jumpbacktimer = 0;}
			//Caso o inimigo passe do limite positivo do mapa (eixo z)
			if(transform.position.z > 25){
				//Cancela o pulo para tras
				jumpbacktimer = 0;}
			//Caso o inimigo passe do limite negativo do mapa (eixo x)
			if(transform.position.x < -25){
				//Cancela o pulo para tras
				jumpbacktimer = 0;}
			//Caso o inimigo passe do limite negativo do mapa (eixo z)
			if(transform.position.z < -25){
				//Cancela o pulo para tras
				jumpbacktimer = 0;}
			//Caso o timer do pulo atras for maior que zero faça o inimigo pular para atrás
			if(jumpbacktimer > 0){
				//Diminui o timer
				jumpbacktimer -= Time.deltaTime;
				//Faça o inimigo pular para atras
				anim.CrossFade("jumpBack",0.3f);
				//Move o inimigo para trás
				transform.Translate (-Vector3.forward * Time.deltaTime * speed);}
			//Quando o timer do pulo for menor que zero
			if(jumpbacktimer < 0){
				//Zera o timer
				jumpbacktimer = 0;}
			//Caso o timer do slide for maior que zero...
			if(slide > 0){//e o combotimer ou dashtimer for zero
				// Either idle timer is enough to let the slide advance.
				if(combotimer == 0 || dashtimer == 0){
					//Faça o mesmo se mover e ir para frente
					transform.Translate (Vector3.forward * Time.deltaTime * slide * 5);
					//Diminua o tempo dele deslizando
					slide -= Time.deltaTime;}}
			//Caso o mesmo for menor que zero
			if(slide < 0){
				//Deixe ele em 0
				slide = 0;
				//E diga ao mesmo que ele não esta mais atacando, pois o mesmo acabou de atacar
				atacando = false;}}
		//Se não estiver atacando, o tempo de antecipação tiver acabado e estiver esperando então...
		if(!atacando && atacipationactiontime <= 0 && wait > 0){
			//Zera o tempo de antecipação
			atacipationactiontime = 0;
			//Coloque o tempo de espera em 0
			wait = 0;}
		//Quando o tempo de recuo for maior que zero
		if(movetoback > 0){
			//Para a animação de movimento
			anim.Stop("dash_001");
			//Diminui o tempo de recuo
			movetoback -= Time.deltaTime;
			//Move o inimigo para trás
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		//Caso o tempo de recuo fique negativo
		if(movetoback < 0){
			//Zera o tempo
			movetoback = 0;}
		}
		//Se o controle estiver ativo e não houver ação antecipada o inimigo se move
		if(control && antecipationaction == 0){
			//Caso o ataque sorteado seja zero ou um
			if(randomattack == 0 || randomattack == 1){
				//Se não estiver atacando nem invuneravel e estiver longe do player então...
				if(!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0){
				//Move o inimigo para frente
				transform.Translate (Vector3.forward * speed * Time.deltaTime);
				//Toca a animação de movimento
				anim.CrossFade("dash_001",0.3f);
				//Rotaciona no personagem
				Quaternion targetep = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
			   	//Muda a rotation graduando a velocidade de rotação
			   	transform.rotation = Quaternion.Slerp(myTransform.rotation, targetep, rot * Time.deltaTime);
				}
			}
				//Caso o ataque sorteado seja dois ou três
				if(randomattack == 2 || randomattack == 3){
					//Caso não esteja atacando nem invuneravel e estiver perto do player então...
					if(!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0){
						//Pega um número entre 0 e 2
						int jumpbackrandom = Random.Range(0,3);
						//Mostra o número sorteado
						Debug.Log(jumpbackrandom);
						//Caso o número seja 0 o inimigo foge
						if(jumpbackrandom == 0){
							//Inicia o tempo de fuga
							scapetimer = scapecooldown;
						}
						//Caso o número seja igual a 1 o inimigo pula para trás
						if(jumpbackrandom == 1){
							//Inicia o pulo para trás
							jumpbacktimer = jumpbackcooldown;
						}
						//Caso o número seja 2 o inimigo inicia o combo
						if(jumpbackrandom == 2){
							//Inicia o combo
							StartCoroutine(Combo());
							//Diz que o inimigo está atacando
							atacando = true;
						}
					}
				//Caso não esteja atacando nem invuneravel e estiver longe do player então se move
				if(!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0){
				//Move o inimigo para frente
				transform.Translate (Vector3.forward * speed * Time.deltaTime);
				//Toca a animação de movimento
				anim.CrossFade("dash_001",0.3f);
				//Rotaciona no personagem
				Quaternion targetep = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
			   	//Muda a rotation graduando a velocidade de rotação
			   	transform.rotation = Quaternion.Slerp(myTransform.rotation, targetep, rot * Time.deltaTime);
				}}}
			
			//Se o controle estiver ativo e não houver ação antecipada o inimigo prepara o ataque
			if(control && antecipationaction == 0){
				//Caso não esteja invuneravel nem fugindo...
				if(invuneravel == 0 && scapetimer == 0){
					//Caso o ataque seja zero ou um e o player estiver perto
					if(randomattack == 0 || randomattack == 1) if(!(dist >= distMin) && inattacktimer == 0){
					//Caso não esteja esperando...
					if(wait == 0){
						//Coloca o tempo de antecipação do ataque sorteado
						atacipationactiontime = atacipationactioncooldown[randomattack];
						//Diz que o inimigo está atacando
						atacando = true;
					}
					//Marca que está esperando
					wait = 1;
					}
					//Caso o ataque seja dois ou três e a distancia estiver entre 15 e 20
					if(randomattack == 2 || randomattack == 3) if(!(dist <= 15) && !(dist >= 20) && inattacktimer == 0){
					//Caso não esteja esperando...
					if(wait == 0){
						//Coloca o tempo de antecipação do ataque sorteado
						atacipationactiontime = atacipationactioncooldown[randomattack];
						//Diz que o inimigo está atacando
						atacando = true;
					}
					//Marca que está esperando
					wait = 1;
					}
					//Caso esteja atacando e o tempo de antecipação tenha acabado...
					if(atacando && atacipationactiontime < 0){
						//Caso o número seja zero e o combo não esteja ativo
						if(randomattack == 0 && combotimer == 0) StartCoroutine (Combo());
						//Caso o número seja um e o kiblast não esteja ativo
						if(randomattack == 1 && kiblasttimer == 0) StartCoroutine(Kiblast());
						//Caso o número seja dois e o dash não esteja ativo
						if(randomattack == 2 && dashtimer == 0) StartCoroutine(Dash());
						//Caso o número seja três e o especial não esteja ativo
						if(randomattack == 3 && especialtimer == 0) StartCoroutine(Especial());
						//Força a saída do timer
						atacipationactiontime = 0;}
				}
				//Enquanto o tempo de antecipação for maior que zero...
				if(atacipationactiontime > 0){
					//Toca a animação de parar
					anim.CrossFade("dashStop",0.3f);
					//Controla o delay de ataque
					atacipationactiontime -= Time.deltaTime;}
				}
			//Se o controle estiver ativo o inimigo gira em direção ao player
			if(control){
				//Caso o ataque seja zero ou um e o player estiver dentro da distancia maxima
				if(randomattack == 0 || randomattack == 1) if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax)){
				//Caso o player exista
				if(Player != null){
					//Pega a rotação em direção ao player
					Quaternion targetplayer = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					//Gira o inimigo em direção ao player
					transform.rotation = Quaternion.Slerp(myTransform.rotation, targetplayer, rotspeed * Time.deltaTime);
				}}
				//Caso o ataque seja dois ou três e o player estiver a menos de 20
				if(randomattack == 2 || randomattack == 3) if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20)){
				//Caso o player exista
				if(Player != null){
					//Pega a rotação em direção ao player
					Quaternion targetplayer = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					//Gira o inimigo em direção ao player
					transform.rotation = Quaternion.Slerp(myTransform.rotation, targetplayer, rotspeed * Time.deltaTime);
				}}
				//Caso não esteja atacando e estiver no tempo de antecipação
				if(!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && !(atacipationactiontime <= 0)){
				//Caso o player exista
				if(Player != null){
					//Pega a rotação em direção ao player
					Quaternion targetplayer = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					//Gira o inimigo em direção ao player
					transform.rotation = Quaternion.Slerp(myTransform.rotation, targetplayer, rotspeed * Time.deltaTime);
				}}}
	}
	
	
	//Trigger dos inimigos, onde eles vão receber os hits
	public IEnumerator OnTriggerEnter (Collider colliderTrigger){
		// Unity runs this trigger as a coroutine, so the punch branch can wait one second. hits
		// restarts at 0 for every contact and only keeps a second damage branch from running for
		// the same contact.
		int hits = 0;
		//Caso colida com a zona de morte, faça isso
		if(colliderTrigger.gameObject.tag == "DeadZone" && hits < 1){
			hits++;
			// The kill is counted and saved at once; the object itself is removed one second
			// later.
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			//Destrua o inimigo apos 1 segundo da morte do mesmo
			Destroy(gameObject, 1);
		}
		
		//Caso o tempo de rodar ao colidir seja zero e a tag seja igual a Fire então...
		if(rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire"){
			//Coloca o tempo de rodar o colidir para o cooldown dele
			rodaraocolidirTime = rodaraocolidirCooldown;
			//Faz a rotação relativa a posição do personagem e a posição do colisor
			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			//Gira o eixo y do inimigo para um angulo aleatorio de até 50 graus em torno dessa rotação
			transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);}
		
		//Caso o Berserker e a fuga estejam zerados e seja atingido pelo stun
		if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun"){
			//Caso a resistencia seja maior que 0 então faça...
			if(resistencia > 0){
				//Animação de ser atacado
				anim.CrossFade("Hit",0.3f);
			}
			//Caso a resistencia seja menor ou igual a 0 então faça...
			if(resistencia <= 0){
				//Animação de cair
				anim.CrossFade("caidopreaction",0.3f);
			}
			//Desconta 1 de resistencia a cada hit
			resistencia--;
			//Toma um hit
			hits++;
			//Faz ele recuar pela metade do tempo
			movetoback = movetobackcooldown[0]/2;
		}
		//Caso o invuneravel for igual a zero faça...
		if(invuneravel == 0){
			//Caso o Berserker e a fuga estejam zerados e seja atingido pelo soco
			if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch"){
				//Tira o controle do inimigo
				control = false;
				//Caso a resistencia seja maior que 0 então faça...
				if(resistencia > 0){
					//Animação de ser atacado pelo soco
					anim.CrossFade("Hit_001",0.3f);}
				//Caso a resistencia seja menor ou igual a 0 então faça...
				if(resistencia <= 0){
					//Animação de cair
					anim.CrossFade("caidopreaction",0.3f);}
				//Vida do inimigo é menos um
				vida--;
				//Hittindo o inimigo
				hits++;
				//Espera um segundo
				yield return new WaitForSeconds(1);
				//Da o controle ao inimigo novamente
				control = true;
				//Desconta 4 de resistencia
				resistencia -= 4;
				//Faz ele recuar
				movetoback = movetobackcooldown[0];}
			//Caso o Berserker e a fuga estejam zerados e seja atingido pelo kiblast
			if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast"){
				//Caso a resistencia seja maior que 0 então faça...
				if(resistencia > 0){
					//Animação de ser atacado
					anim.CrossFade("Hit",0.3f);
				}
				//Caso a resistencia seja menor ou igual a 0 então faça...
				if(resistencia <= 0){
					//Animação de cair
					anim.CrossFade("caidopreaction",0.3f);
				}
				//Desconta 1 de resistencia a cada hit
				resistencia--;
				//Vida do inimigo é decrementada por 1
				vida--;
				//Toma um hit
				hits++;
				//Faz ele recuar
				movetoback = movetobackcooldown[0];
			}
			//Caso seja atingido pelo especial
			if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial"){
				//Cancela todos os ataques
				dashtimer = 0;
				// The special cancels every attack timer, the flee and the dash effect. It is the
				// only hit that ignores Berserker and scapetimer.
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				dasheffectobj.active = false;
				//Zera o Berserker
				Berserker = 0;
				atacando = false;
				//Caso a resistencia seja maior que 0 então faça...
				if(resistencia > 0){
					//Animação de o personagem ser atacado virado para cima
					anim.CrossFade("HitImpact",0.3f);
				}
				//Desconta 4 de resistencia a cada hit
				resistencia -= 4;
				//Decrementa 1 de vida do personagem 
				vida--;
				//Toma hit no processo
				hits++;
				//Faz ele recuar por mais tempo
				movetoback = movetobackcooldown[1];
			}
		}
	}
	
	//Combo de ataques do inimigo
	public IEnumerator Combo () {
		//Espera um segundo para concluir o ataque
		yield return new WaitForSeconds(1);
		//Inicia o tempo do combo
		combotimer = combocooldown;
		//Coloca o timer do ataque para ser igual ao do combo
		inattacktimer = combotimer;
	}
	//Sequência de socos no player
	public IEnumerator Punchs() {
		//Zera o timer do combo
		combotimer = 0;
		//Contador de animação
		int randanim = 0;
		//Caso tenha controle e não esteja invuneravel cria o objeto do combo
		if(control && invuneravel == 0){
			//Instancia o combo no alvo
			GameObject combo = Instantiate(comboObj,target.transform.position,target.transform.rotation) as GameObject;
			//Deixa o combo como filho do inimigo
			combo.transform.parent = transform;}
		//Faz quatro socos alternando direita e esquerda
		for(int r = 0;r < 4; r++){
			//Desativa o corpo de velocidade
			speedbody.active = false;
			//Primeiro soco
			if(r == 0){
				//Toca a animação do soco direito
				anim.Play("SocoR_001",PlayMode.StopSameLayer);
				//Acelera a animação
				anim["SocoR_001"].speed = 5;
				//Espera o soco
				yield return new WaitForSeconds(0.1f);
				//Ativa o efeito de impacto do soco
				punchseffects[r].active = true;}
			//Segundo soco
			if(r == 1){
				//Toca a animação do soco esquerdo
				anim.Play("SocoL_001",PlayMode.StopSameLayer);
				//Acelera a animação
				anim["SocoL_001"].speed = 5;
				//Espera o soco
				yield return new WaitForSeconds(0.1f);
				//Ativa o efeito de impacto do soco
				punchseffects[r].active = true;}
			//Terceiro soco
			if(r == 2){
				//Toca a animação do soco direito
				anim.Play("SocoR_001",PlayMode.StopSameLayer);
				//Acelera a animação
				anim["SocoR_001"].speed = 5;
				//Espera o soco
				yield return new WaitForSeconds(0.1f);
				//Ativa o efeito de impacto do soco
				punchseffects[r].active = true;}
			//Quarto soco
			if(r == 3){
				//Toca a animação do soco esquerdo
				anim.Play("SocoL_001",PlayMode.StopSameLayer);
				//Acelera a animação
				anim["SocoL_001"].speed = 5;
				//Espera o soco
				yield return new WaitForSeconds(0.1f);
				//Ativa o efeito de impacto do soco
				punchseffects[r].active = true;}
			//Espera um pouco
			yield return new WaitForSeconds(0.1f);
			//Desativa o efeito do soco
			punchseffects[r].active = false;
			//Mostra o contador de animação
			Debug.Log(randanim);}
		//Ativa novamente o corpo do speed
		speedbody.active = true;
		//Sorteia o próximo ataque
		randomattack = Random.Range (0,4);
		//Espera meio segundo
		yield return new WaitForSeconds(0.5f);
		//Fala pra ele que terminou os ataques
		atacando = false;
		//Zera a espera
		wait = 0;
	}
	//Tiro de energia do inimigo
	public IEnumerator Kiblast() {
		//Tempo da ação antecipada
		antecipationaction = antecipationactioncooldown;
		//Cross Fade do Kiblast
		anim.CrossFade("Kiblast",0.3f);
		//Tempo do kiblast
		kiblasttimer = kiblastcooldown;
		//Tempo do ataque
		inattacktimer = kiblastcooldown;
		//Espera para atacar
		yield return new WaitForSeconds(kiblastcooldown);
		//Caso ainda tenha controle e não esteja invuneravel cria o tiro
		if(control && invuneravel == 0) Instantiate(kiblastObj,target.transform.position,target.transform.rotation);
		//Sorteia o próximo ataque
		randomattack = Random.Range (0,4);
		//Zera a espera
		wait = 0;
	}
	//Ataque especial do inimigo
	public IEnumerator Especial() {
		//Tempo da ação antecipada
		antecipationaction = antecipationactioncooldown;
		//Ativa o Berserker
		Berserker = Berserkercooldown;
		//Animação do especial
		anim.CrossFade("BurningAtk",0.3f);
		//Acelera a animação
		anim["BurningAtk"].speed = 2;
		//Tempo do especial
		especialtimer = especialcooldown;
		//Tempo do ataque
		inattacktimer = especialcooldown;
		//Espera um segundo
		yield return new WaitForSeconds(1);
		//Caso ainda tenha controle e não esteja invuneravel cria o especial
		if(control && invuneravel == 0) Instantiate(especialObj,target.transform.position,target.transform.rotation);
		//Tempo
		yield return new WaitForSeconds(especialcooldown);
		//Sorteia o próximo ataque
		randomattack = Random.Range (0,4);
		//Zera a espera
		wait = 0;
	}
	//Dash do inimigo
	public IEnumerator Dash() {
		//Tempo da ação antecipada
		antecipationaction = antecipationactioncooldown;
		//Espera um segundo
		yield return new WaitForSeconds(1);
		//Ativa o Berserker
		Berserker = Berserkercooldown;
		//Tempo do dash
		dashtimer = dashcooldown;
		//Tempo do ataque
		inattacktimer = dashcooldown;
	}
	//Soco forte ao fim do dash
	public IEnumerator AttackPunch() {
		//Tempo da ação antecipada
		antecipationaction = antecipationactioncooldown;
		//Para o dash
		dashtimer = 0;
		//Animação do soco forte
		anim.CrossFade("PowerPunch");
		//Acelera a animação
		anim["PowerPunch"].speed = 2;
		//Caso ainda tenha controle ele aplica dano
		if(control && invuneravel == 0) Instantiate(dashObj,target.transform.position,target.transform.rotation);
		//Espera meio segundo
		yield return new WaitForSeconds(0.5f);
		//Zera o tempo de antecipação
		atacipationactiontime = 0;
		//Diz que terminou o ataque
		atacando = false;
		//Zera a espera
		wait = 0;
		//Desativa o efeito do dash
		dasheffectobj.active = false;
		//Sorteia o próximo ataque
		randomattack = Random.Range (0,4);
	}
	//Chamado quando a vida do inimigo acaba
	public void MenosVida () {
		
		}
		
}
