using UnityEngine;
using System.Collections;

[System.Serializable]

// ********* CLASS INIMIGO KULIRIN ************* //

public class KuririnEnemyAnimator : MonoBehaviour
{
	//RESISTENCIAS PADRÕES
	public bool control = false;
	public bool atacando = false;

	public int vida;
	public Animator anim;
	public float invuneravel;
	public float invunecooldown;
	public int resistencia;
	public int resistenciavalue;
	public float recomporresisttimer;
	public float resistenciacooldown;

	//MOVIMENTAÇÕES PADRÕES
	public Transform Player;
	public Transform myTransform;

	public float speed;
	public float rotspeed;
	public float dashspeed;

	//RAYCASTS
	public GameObject target;
	public Transform targetray;
	public float raydist;

	//ATAQUES
	public float inattacktimer;
	//COMBO//
	public float combotimer;
	public float combocooldown;
	public GameObject comboObj;

	//DASH//
	public float dashtimer;
	public float dashcooldown;
	public GameObject dashObj;
	public GameObject dasheffectobj;

	//KIBLAST//
	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;

	//ESPECIAL//
	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;
	public GameObject especialObjAnim;


	//OUTROS//
	//MOVER PRA TRÁS//
	public float movetoback;
	public float[] movetobackcooldown; 
	public float movetobackforce;

	//RODAR AO COLIDIR COM RODA DE FOGO//
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;

	//AÇÃO NO TEMPO DE ANTECIPAÇÃO PRA ATACAR//
	public float atacipationactiontime;
	public float[] atacipationactioncooldown;
	public int wait = 0;
	public float antecipationaction;
	public float antecipationactioncooldown;

	//FUGIR RAPIDO//
	public float scapetimer;
	public float scapecooldown;

	//JUMP BACK//
	public float jumpbacktimer;
	public float jumpbackcooldown;

	//SLIDE//
	public float slide;
	public float slidecooldown;

	//BERSERKER//
	public float Berserker;
	public float Berserkercooldown;

	//DESTROIED//
	public bool destroyed = false;
	public GameObject destroyedObj;

	public float dist;
	public float distMax;
	public float distMin;
	public int randomattack;
	public LayerMask layermask;

	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

	public Vector3 InitialRotaion;
	public Vector3 poss;

	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;
	public GameObject[] punchseffects;
	public GameObject speedbody;
	public int inimigosmortos;
	public int hits;
	private bool deadZoneCounted;

	// COMEÇO - START
	public virtual IEnumerator Start()
	{
		// Without a Player-tagged object, Find returns null and the .transform access throws.
		Player = GameObject.FindGameObjectWithTag ("Player").transform;

		//INITIAL ROTA//
		InitialRotaion = transform.eulerAngles;
		// Each fighter starts with a random heading.
		InitialRotaion.y = Random.Range (0,360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.SetActive(false);
		dasheffectobj.SetActive (false);

		randomattack = Random.Range (0, 4);

		// The first wander point is within 15 units of the player on x and z.
		pointtomove = new Vector3(Random.Range(Player.position.x - 15 ,Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15,Player.position.z + 15));
		// GetInt returns 0 when the key has never been saved.
		inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");

		control = false;
		// The fighter stays inert for two seconds after spawning.
		yield return new WaitForSeconds(2);
		control = true;
	}

	// UPDATE
	public virtual void FixedUpdate()
	{
		//ENVIA PARA O EnemnyAnimator AS TIMERS//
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

		// Reread every step so the count includes increments written by other instances of this
		// class.
		inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");

		// While control is off, every attack timer is held at zero. This includes the two-second
		// spawn delay.
		if(control == false)
		{
			dashtimer = 0; 
			combotimer = 0; 
			especialtimer = 0; 
			scapetimer = 0; 
			kiblasttimer = 0;
			atacando = false;
		}

		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);

		//TRAVA A ALTURA E A INCLINAÇÃO//
		Vector3 posicao = transform.position;
		// The height is pinned each step, so the Translate calls only move the fighter on the
		// ground plane.
		posicao.y = -1.53f;
		transform.position = posicao;
		// These are quaternion components, not Euler angles. Zeroing x and z leaves only y and w,
		// which describe a turn about the vertical axis.
		Quaternion rotacao = transform.rotation;
		rotacao.z = 0;
		transform.rotation = rotacao;
		rotacao = transform.rotation;
		rotacao.x = 0;
		transform.rotation = rotacao;

		// RAYCAST //
		Vector3 forward = targetray.forward;
		RaycastHit rayHit = new RaycastHit();
		//----------//

		if(vida <= 0)
		{
			MenosVida();
			destroyed = true;

		}

		// Nothing shown clears destroyed, so the fighter keeps drifting backward with control off.
		if(destroyed == true)
		{
			control = false;
			destroyedObj.SetActive(true);

			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);


		}

		// New wander points lie within 50 units of the world origin, not around the player, with
		// the player's height.
		if(disttopoint < 10)
		{
			pointtomove = Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;

		}

		if(destroyed == false)//destoroyed é false
		{
			//MOVIMENTO PADRAO//
			//INICIO DAS VERIFICAÇOES

			//DISTANCIA
			if (Player != null)
				dist = Vector3.Distance (myTransform.position, Player.position);//dist é a distancia entre o inimigo e o player

			//RESISTENCIA (CAOTICO =)
			if(resistencia < 0)//resistencia é menor que zero = ficar tonto
			{
				Debug.Log ("aaaaaa");
				recomporresisttimer = resistenciacooldown;//recomporresisttimer (3) vira resistenciacooldown (3)
				resistencia = resistenciavalue;//resistencia (16) vira a resistenciavalue (16)

				invuneravel = invunecooldown;//invuneravel (0) vira invunecooldown (2)
			}
			if(recomporresisttimer > 0)//recomporresisttimer (3) é maior que zero
			{
				recomporresisttimer -= Time.deltaTime;//recomporresisttimer vira recomporresisttimer - Time.deltaTime

				//QUANDO O INIMIGO ESTIVER NO ESTADO DE TONTO
				control = false;//control é true vira false
			}

			// This runs only when the countdown overshoots below zero. It gives a random heading,
			// a scape dash and control back.
			if(recomporresisttimer < 0)//recomporresisttimer é menor que zero
			{
				int randomyrota = Random.Range(0, 360);//variavel que random o angulo de (Y) a rotação que o inimigo vai fugir
				Vector3 angles = transform.eulerAngles;//variavel que recupera o angulo do inimigo
				angles.y = randomyrota;//manda para Y da variavel as randomyrota
				transform.eulerAngles = angles;//mainda os angulos Y (angles.y) pars as rotações Y do inimigo (transform.eulerAngles)

				scapetimer = scapecooldown;//scapetimer (0) vira scapecooldown (1)
				recomporresisttimer = 0;//volta a ter a resitencia

				// poss is a point 50 units along the new facing, measured from the enemy.
				// The scape steering aims at it.
				poss = transform.position + transform.forward * 50;//ataque de fugir

				control = true;//control é true
			}

			//INVUNERAVEL
			if(invuneravel > 0)//invuneravel (0) é maior que zero
			{
				atacando = false;
				invuneravel -= Time.deltaTime;//invuneravel vira invuneravel - Time.deltaTime
			}
			if(invuneravel < 0)//invuneravel é menor que zero
			{
				invuneravel = 0;//entao a invulnerabilidade é zero
			}
			//FIM DAS VERIFICAÇÕES

			//REGRAS DE MOVIMENTAÇÃO
			if(control == true)//control é true
			{
				//verificando anteutipação
				if(antecipationaction > 0)//antecipationaction (1f) é maior que zero
					antecipationaction -= Time.deltaTime;//antecipationaction vira antecipationaction - Time.deltaTime
				if(antecipationaction < 0)//antecipationaction é menor que zero
					antecipationaction = 0;//antecipationaction é igual a zero

				//ataques
				if(inattacktimer > 0)//inattacktimer é maior que zero
					inattacktimer -= Time.deltaTime;//inattacktimer vira inattacktimer - Time.deltaTime
				if(inattacktimer < 0)//inattacktimer é menor que zero
					inattacktimer = 0;//inattacktimer é igual a zero

				//combo
				if(invuneravel == 0)//invuneravel é igual a zero
				if(combotimer > 0 )//combotimer é maior que zero
				{
					combotimer -= Time.deltaTime;//combotimer vira combotimer - Time.deltaTime

					int hit = 0;//vriavel int

					if (Player != null) posplayer = Player.position;//se exite um jogador, posplayer é igual ao Player.position
					newdist = Vector3.Distance(transform.position, posplayer);//newDist é igual a distancia entre o transformer = para o posplayer

					if(hit == 0) transform.Translate(Vector3.forward * Time.deltaTime * speed);// é igual a verdade, move o transformer para frente das coordenadas (x, z = 0,0 * delta * em velocidade)
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, forward * 1, Color.yellow);//desenha uma linha no raio do targetray na posição do raio e na multiplicação do forward com o raio
						if(hit == 0)//se ainda não acertou
						{
							if (Physics.Raycast(targetray.position, forward, out rayHit, 1, layermask))//se o raio acertar algo da layermask
							{
								// StartCoroutine runs Punchs up to its first yield at once, so
								// combotimer is already zero when this returns and the combo phase
								// ends on this step.
								StartCoroutine(Punchs());//chamar o Punchs pare realizar a função
								hit = 1;
							}
							// Here the rotation sits inside the not-hit branch, so the sweep stops
							// turning once a ray connects.
							forward = stepAngle * forward;

						}

					}

					// With no ray hit but within 2 units, the timer is set negative so the block
					// below fires the punch on this same step.
					if(hit == 0 && newdist < 2)//se não acerto e a nova distancia for menor que 2
					{
						combotimer = -0.1f;//combotimer é igual a -0.1f
						hit = 1;
					}
				}
				// A negative timer means the combo ended: on contact, on closeness, or by
				// overshooting zero when it ran out, so a punch fires even without contact.
				if(combotimer < 0)
				{
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}

				//jetgato
				if(kiblasttimer > 0)//kiblasttimer é maior que zero
					kiblasttimer -= Time.deltaTime;//kiblasttimer vira kiblasttimer - Time.deltaTime
				if(kiblasttimer < 0)//kiblasttimer é menor que zero
				{
					atacando = false;//atacando é igual a false
					kiblasttimer = 0;//kiblasttimer é igual a zeeerooooo
				}

				//dash com punch
				if(invuneravel == 0)//invuneravel é igual a zero
				if(dashtimer > 0)//dashtimer é maior que zero
				{
					dasheffectobj.SetActive(true);

					dashtimer -= Time.deltaTime;//dashtimer vira dashtimer - Time.deltaTime
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);//transformer recupera a posição para frente na posição das coordenas (x, z). começa em 0,0 * Time.deltaTime * dashspeed

					int hit = 0;

					if (Player != null) posplayer = Player.position;//se existe player, posplayer é igual a Player.position
					newdist = Vector3.Distance(transform.position, posplayer);//newdist é igual a distancia entre o transform = para posplayer

					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, forward * raydist, Color.green);
						if(hit == 0)//se ainda não acertou
						{
							if (Physics.Raycast(targetray.position, forward, out rayHit, raydist, layermask))//se o raio acertar algo da layermask
							{
								// AttackPunch zeroes dashtimer before its first yield, so the dash
								// phase ends on the same step as the hit.
								StartCoroutine(AttackPunch());//chamar o AttackPunch pare realizar a função
								hit = 1;
							}
						}
						forward = stepAngle * forward;
					}

					if(hit == 0 && newdist < 2)
					{
						dashtimer = -0.1f;
						hit = 1;
					}

				}
				if(dashtimer < 0)
				{
					dasheffectobj.SetActive(false);
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}


				//especial skyplayer
				if(especialtimer > 0)//especialtimer é maior que zero
					especialtimer -= Time.deltaTime;//especialtimer vira especialtimer - Time.deltaTime
				if(especialtimer < 0)//especialtimer é menor que zero
				{
					atacando = false;//atacando é false
					especialtimer = 0;//especialtimer é igual a 0
				}
				//rodar ao colidir com o fire
				if(rodaraocolidirTime > 0)//rodaraocolidirTime (0)
					rodaraocolidirTime -= Time.deltaTime;//rodaraocolidirTime vira rodaraocolidirTime - Time.deltaTime
				if(rodaraocolidirTime < 0)//rodaraocolidirTime é menor que zero
					rodaraocolidirTime = 0;								  //rodaraocolidirTime é igual a zero

				// While Berserker runs, invulnerability is forced off. The punch, kiblast and stun
				// handlers skip hits while Berserker is above zero.
				if(Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}

				if(Berserker < 0)
					Berserker = 0;


				//fugir
				if(scapetimer > 0)
				{
					dasheffectobj.SetActive(true);

					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion rotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, Time.deltaTime * 1);
					scapetimer -= Time.deltaTime;
				}
				if(scapetimer < 0)
				{
					dasheffectobj.SetActive(false);
					scapetimer = 0;

				}
				//antigravidade
				if(transform.position.x > 25)
					jumpbacktimer = 0;
				if(transform.position.z > 25)
					jumpbacktimer = 0;
				if(transform.position.x < -25)
					jumpbacktimer = 0;
				if(transform.position.z < -25)
					jumpbacktimer = 0;

				if(jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);

				}
				if(jumpbacktimer < 0)
					jumpbacktimer = 0;
				//slide
				if(slide > 0)
					if(combotimer == 0 || dashtimer == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
						slide -= Time.deltaTime;
					}
				if(slide < 0)
				{
					slide = 0;
					atacando = false;
				}
			}//FIM CONTROL

			if(atacando == false && atacipationactiontime <= 0 && wait > 0)
			{
				atacipationactiontime = 0;
				wait = 0;
			}

			//verificar qual ataque vai mover pra trás
			//verificações de movimento
			if(movetoback > 0)
			{
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);

			}
			// The EnemyAnimator hit flags clear only when knockback overshoots below zero.
			if(movetoback < 0)
			{
				movetoback = 0;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
			}

			if(control == true && antecipationaction == 0)
			{
				//indo para o ataque de combo
				if(randomattack == 0 || randomattack == 1)
				if(atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
				{
					transform.Translate(Vector3.forward * speed * Time.deltaTime);//transformer recupera a posição para frente na posição das coordenas (x, z). comecaem 0,0 * Time.deltaTime * dash

					Quaternion rotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rot * Time.deltaTime);
				}
				//controle dos ataqurs
				if(randomattack == 2 || randomattack == 3)
				{
					//indo para o ataque de combo
					if(atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						// The upper bound is exclusive, so each branch has a one-in-three chance:
						// scape, jump back or combo.
						int randa = Random.Range(0, 3);//variavel de int q recupera numeros aleatorio de 0 a 2
						Debug.Log(randa);
						if(randa == 0)
							scapetimer = scapecooldown;//scapetimer (0) vira scapecooldown (1)
						if(randa == 1)
							jumpbacktimer = jumpbackcooldown;//jumpbacktimer (0) vira jumpbackcooldown (3)
						if(randa == 2)
						{
							StartCoroutine(Combo());//chama a corrotina combo
							atacando = true;
						}
					}

					if(atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);

						Quaternion rotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rot * Time.deltaTime);
					}
				}
			} //FIM DO CONTROL && ANTECIPATION == 0

			//VERIFICA OS RANGES PARA COMBER , CHUTAR, DASH & ESPECIAL//
			//RANGES
			if(control == true && antecipationaction == 0)
			{

				if(invuneravel == 0 && scapetimer == 0)
				{
					if(randomattack == 0 || randomattack == 1)
						if(dist < distMin && inattacktimer == 0)
						{
							// wait latches so the wind-up time is loaded once per approach.
							// atacipationactioncooldown is indexed by randomattack (0 to 3), so it
							// needs four entries.
							if(wait == 0)//validador
							{
								atacipationactiontime = atacipationactioncooldown [randomattack];
								atacando = true;
							}
							wait = 1;//validador
						}
					if(randomattack == 2 || randomattack == 3)
						if(dist > 15 && dist < 20 && inattacktimer == 0)
						{
							if(wait == 0)
							{
								atacipationactiontime = atacipationactioncooldown [randomattack];
								atacando = true;
							}
							wait = 1;
						}


					// The chosen attack launches once the wind-up timer goes below zero. That
					// timer only counts down while control is on and antecipationaction is zero.
					if(atacando == true)//verificar entao o ataque que vai ser lançado
						if(atacipationactiontime < 0)
						{
							if(randomattack == 0 && combotimer == 0)
								StartCoroutine(Combo());
							if(randomattack == 1 && kiblasttimer == 0)
								StartCoroutine(Kiblast());
							if(randomattack == 2 && dashtimer == 0)
								StartCoroutine(Dash());
							if(randomattack == 3 && especialtimer == 0)
								StartCoroutine(Especial());
							atacipationactiontime = 0;
						}
				}

				//antecipaçao
				if(atacipationactiontime > 0) 
					atacipationactiontime -= Time.deltaTime;


			} //FIM DO CONTROL && ANTECIPATION == 0

			//CONTROLE PARA ROTAÇÃO//
			if(control == true)
			{


				if(randomattack == 0 || randomattack == 1)
					if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
					{
						Quaternion rotation = new Quaternion();
						if (Player != null) rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
					}
				if(randomattack == 2 || randomattack == 3)
					if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
					{
						Quaternion rotation = new Quaternion();
						if (Player != null) rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
					}
				if(atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0)
				{
					Quaternion rotation = new Quaternion();
					if (Player != null) rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
				}
			}
		} // FIM DESTROIED
	} // FIM UPDATE

	//COLISÕES//
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hitsAtStart = hits;
		if(colliderTrigger.gameObject.tag == "DeadZone")
		{
			// deadZoneCounted guards against counting the same death twice when the trigger
			// repeats.
			if(!deadZoneCounted)
			{
				deadZoneCounted = true;
				hits += 1;
				inimigosmortos += 1;
				PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);

				// The object is removed one second later, leaving time for the destroyed visuals.
				Destroy(gameObject, 1);
			}
		}

		// rodaraocolidirTime blocks a second turn until its cooldown runs out. The new heading is
		// within ±50° of hitrot's yaw.
		if(rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;//rodaraocolidirTime (0) vira rodaraocolidirCooldown (1)
			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);

		}


		// The stun hit costs resistance only, not health, with half the normal knockback. It is
		// not gated by invulnerability.
		if(Berserker == 0 && scapetimer == 0 && hits == 0)
		if(colliderTrigger.gameObject.name == "KiBlastStun")
		{
			resistencia -= 1;
			hits += 1;
			movetoback = movetobackcooldown [0]/2;
		} 

		if(invuneravel == 0)//INVUNERAVEL
		{
			if(Berserker == 0 && scapetimer == 0 && hits == 0)
				if(colliderTrigger.gameObject.name == "ImpulsePunch")
				{
					control = false;

					// Both branches subtract one, so health drops by one whatever resistencia is;
					// the resistance cost and knockback come only after the one-second wait.
					if(resistencia > 0)
						vida -= 1;
					if(resistencia <= 0)
						vida -= 1;
					hits += 1;

					GetComponent<EnemyAnimator>().hit1 = true;

					yield return new WaitForSeconds(1);
					control = true;
					resistencia -= 4;
					movetoback = movetobackcooldown [0];


				}

			if(Berserker == 0 && scapetimer == 0 && hits == 0)
			if(colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				resistencia -= 1;
				vida -= 1;
				hits += 1;

				GetComponent<EnemyAnimator>().hit = true;

				movetoback = movetobackcooldown [0];
			}

			// The special hit ignores Berserker and scape. It cancels every attack timer and the
			// Berserker state, and it needs movetobackcooldown to hold at least two entries.
			if(hits == 0)
			if(colliderTrigger.gameObject.name == "ImpulseEspecial")
			{
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				dasheffectobj.SetActive(false);
				Berserker = 0;
				atacando = false;

				resistencia -= 4;
				vida -= 1;
				hits += 1;

				GetComponent<EnemyAnimator>().hitImpact = true;

				movetoback = movetobackcooldown [1];
			}

		}//FIM DO INVUNERAVEL

		// After 0.05 s hits returns to zero and the fighter can be hit again.
		yield return new WaitForSeconds(0.05f);
		if (hits > hitsAtStart) hits = 0;
	}

	//ATAQUES DO KULIRIN//
	public virtual IEnumerator Combo()
	{
		// The one-second delay is the wind-up. inattacktimer mirrors the combo time, which blocks
		// walking and turning meanwhile.
		yield return new WaitForSeconds(1);//yield return é a formula de retardo de efeito// segundos os parametros
		combotimer = combocooldown;//combotimer (0) vira combocooldown (4)
		inattacktimer = combotimer;
	}


	public virtual IEnumerator Punchs()
	{

		combotimer = 0;//combotimer é igual a 0
		GetComponent<EnemyAnimator>().combo = true;//chama a function combo

		//INSTANCIANDO O COMBOBJ
		int randanim = 0;
		if(control == true && invuneravel == 0)
		{
			// Parenting makes the spawned combo object follow the fighter.
			GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;//instanciando o comboobj
			combo.transform.parent = transform;
		}
		//INSTANCIANDO OS HITS
		for(int r = 0; r < 4; r++)

		{
			speedbody.SetActive(false);
			if(r == 0 )
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].SetActive(true);

			}
			if(r == 1 )
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].SetActive(true);

			}
			if(r == 2 )
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].SetActive(true);

			}
			if(r == 3 )
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].SetActive(true);

			}
			yield return new WaitForSeconds(0.1f);
			punchseffects[r].SetActive(false);

			Debug.Log(randanim);

		}
		speedbody.SetActive(true);
		randomattack = Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;

	}
	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;//kiblasttimer (0) vira kiblastcooldown (15)
		inattacktimer = kiblastcooldown;
		// The whole cooldown is also the wind-up. The blast spawns only if control is on and the
		// fighter is not invulnerable at that moment.
		yield return new WaitForSeconds(kiblastcooldown);
		if(control == true && invuneravel == 0)
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);//instancia o kiblast
		randomattack = Random.Range(0,4);
		wait = 0;
	}
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		especialObjAnim.SetActive(true);
		// Berserker keeps the special from being interrupted by punch, kiblast or stun hits.
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;//especialtimer (0) vira especialcooldown (20)
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1); //yield return é a formula de retardo de efeito// segundos os parametros
		if(control == true && invuneravel == 0)
			Instantiate(especialObj, target.transform.position, target.transform.rotation);//instancia o especial
		especialObjAnim.SetActive(false);
		randomattack = Random.Range(0,4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}
	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds(1);//yield return é a formula de retardo de efeito// segundos os parametros
		// Berserker starts only after the one-second wind-up, so the fighter can be hit during the
		// wind-up.
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;//dashtimer (0) vira dashcooldown (10)
		inattacktimer = dashcooldown;
	}

	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if(control == true && invuneravel == 0)
			Instantiate(dashObj, target.transform.position, target.transform.rotation);//instancia o dashobj
		yield return new WaitForSeconds(0.5f); //yield return é a formula de retardo de efeito// segundos os parametros
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.SetActive(false);
		randomattack = Random.Range(0,4);

	}
	public virtual void MenosVida()
	{

	}
}
