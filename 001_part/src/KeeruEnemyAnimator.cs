/*
 * Drives an enemy through countdown timers that FixedUpdate advances once per physics step. Each
 * state (combo, dash, ki blast, especial, scape, jumpback, slide, movetoback) is active while its
 * timer is positive. When the timer drops below zero, its finishing work runs and the timer is
 * reset to exactly zero, which other branches read as idle. FixedUpdate also holds the body at a
 * fixed height, steers toward a wander point, and picks an attack by randomattack once the
 * player's distance fits. The chosen coroutine waits and then loads these timers. OnTriggerEnter
 * applies damage from named colliders and counts a kill in PlayerPrefs, and flags are written to a
 * sibling EnemyAnimator component, which must be on the same GameObject.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class KeeruEnemyAnimator : MonoBehaviour
{
	/// <summary>
	/// Gates movement, attack selection and facing; it is false for 2 s after Start, during a
	/// stagger or recovery, and permanently after destruction.
	/// </summary>
	public bool control=false;
	public bool atacando=false;
	/// <summary>
	/// Lowered by hits in OnTriggerEnter; at zero or below, FixedUpdate marks the enemy destroyed.
	/// </summary>
	public int vida=0;
	public Transform Player;
	public Transform myTransform;    
	public Animator anim;
	public float invuneravel = 0;
	public float invunecooldown = 0;
	/// <summary>
	/// Counts down per hit; once it goes below zero, FixedUpdate starts a recovery and refills it
	/// from resistenciavalue.
	/// </summary>
	public int resistencia = 0;
	public int resistenciavalue = 0;
	public float recomporresisttimer;
	public float resistenciacooldown;
	public float speed;
	public float rotspeed;
	public float dashspeed;
	public GameObject target;
	public Transform targetray;
	public float raydist;
	public float inattacktimer=0;
	public float combotimer=0;
	public float combocooldown;
	public GameObject comboObj;
	public float dashtimer=0;
	public float dashcooldown=0;
	public GameObject dashObj;
	public GameObject dasheffectobj;
	public float kiblasttimer=0;
	public float kiblastcooldown=0;
	public GameObject kiblastObj;
	public float especialtimer=0;
	public float especialcooldown=0;
	public GameObject especialObj;
	public float movetoback=0;
	/// <summary>
	/// Knockback durations: index 0 for ordinary hits (halved for KiBlastStun), index 1 for
	/// ImpulseEspecial, so at least two entries are needed.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime=0;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime=0;
	/// <summary>
	/// Windup time indexed by randomattack, which ranges 0 to 3, so four entries are needed.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Latch that lets a windup time be loaded only once per approach; attack coroutines and the
	/// end-of-attack check set it back to 0.
	/// </summary>
	public int wait=0;
	public float antecipationaction=0;
	public float antecipationactioncooldown=0;
	public float scapetimer=0;
	public float scapecooldown=0;
	public float jumpbacktimer=0;
	public float jumpbackcooldown=0;
	public float slide=0;
	public float slidecooldown=0;
	public float Berserker=0;
	public float Berserkercooldown=0;
	public bool destroyed = false;
	public GameObject destroyedObj;
	public float dist;
	public float distMax=0;
	public float distMin=0;
	public int randomattack;
    public LayerMask layermask;
	/// <summary>
	/// Each ray in the 11-ray fans is turned 5 degrees about the up axis from the last, so the fan
	/// covers 0 to 50 degrees to one side of targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public Vector3 InitialRotaion;
	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;

	
	/// <summary>
	/// Runs as a coroutine: a player tagged "Player" must exist, and the enemy gets a random
	/// facing, a full resistencia and a first attack choice before control is enabled 2 s later.
	/// </summary>
	public virtual IEnumerator Start()
	{
		Player=GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion=transform.eulerAngles;
		InitialRotaion.y = Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		// Integer Random.Range excludes the upper bound, giving 0 to 3, one value per attack
		// branch.
		randomattack=Random.Range(0,4);
		// First wander point lies within 15 units of the player on x and z.
		pointtomove = new Vector3(Random.Range((Player.position.x-15),(Player.position.x+15)), Player.position.y, Random.Range((Player.position.z-15),(Player.position.z+15)));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

		control = false;
		yield return new WaitForSeconds (2);
		control = true;
	}

    virtual public void FixedUpdate()
    {
		// Mirrors current timers and distance into EnemyAnimator.timers every step, so that array
		// needs at least 11 entries.
		GetComponent<EnemyAnimator>().timers[1]=combotimer;
		GetComponent<EnemyAnimator>().timers[2]=dashtimer;
		GetComponent<EnemyAnimator>().timers[3]=kiblasttimer;
		GetComponent<EnemyAnimator>().timers[4]=especialtimer;
		GetComponent<EnemyAnimator>().timers[5]=scapetimer;
		GetComponent<EnemyAnimator>().timers[6]=recomporresisttimer;
		GetComponent<EnemyAnimator>().timers[7]=dist;
		GetComponent<EnemyAnimator>().timers[8]=movetoback;
		GetComponent<EnemyAnimator>().timers[9]=movetoback;
		GetComponent<EnemyAnimator>().timers[10]=jumpbacktimer;

		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");


		   // Zeroing rather than making these negative cancels attacks without running their
		   // below-zero finishing branches, so a stun does not end in a punch.
		   if (control==false) {
			dashtimer=0;
			combotimer=0;
			especialtimer=0;
			scapetimer=0;
			kiblasttimer=0;
			atacando=false;
		   }
		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		////////////////////////travar em chao
		Vector3 lockedPosition = transform.position;
		// Holds the body at a fixed height and clears the x and z quaternion components so only
		// turning about the up axis is left.
		lockedPosition.y = -1.53f;
		transform.position = lockedPosition;
		Quaternion lockedRotation = transform.rotation;
		lockedRotation.z = 0;
		transform.rotation = lockedRotation;
		lockedRotation = transform.rotation;
		lockedRotation.x = 0;
		transform.rotation = lockedRotation;
		Vector3 direction = targetray.forward;
		RaycastHit hit = new RaycastHit();
				////////////////////////morto
		if (vida<=0) {
			MenosVida();
			destroyed=true;
		}
		// A destroyed enemy drifts backward and reports zero distance.
		if (destroyed) {
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce* Time.deltaTime);
			dist=0f;
		}
		// On coming within 10 units of the wander point, a new one is picked within 50 units of
		// the world origin, at the player's height.
		if (disttopoint<10) {
			pointtomove = Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}
		////////////////////////
		if (destroyed==false) {
			

					//start

		if (Player!=null) {
			// While a recovery is pending, dist keeps its last value.
			if (recomporresisttimer==0&&destroyed==false)
			dist = Vector3.Distance(this.myTransform.position, Player.position);

		}
		// Example: with resistenciavalue 3, one ImpulsePunch subtracts 4, leaving -1. That starts
		// a recovery of resistenciacooldown, refills to 3 and grants invunecooldown of
		// invulnerability.
		if (resistencia<0) {
				Debug.Log ("aaaaaa");
				recomporresisttimer=resistenciacooldown;
				resistencia=resistenciavalue;
				invuneravel=invunecooldown;
			}


		// control is forced false every step of the recovery, which also clears attack timers
		// through the earlier reset.
		if (recomporresisttimer>0) {
		recomporresisttimer-=Time.deltaTime;
			control=false;
		}

		// When recovery runs out, the enemy faces a random direction and starts a scape toward
		// poss, a point 50 units ahead.
		if (recomporresisttimer<0) {
		int randomivel=Random.Range (0,360);
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, randomivel, transform.eulerAngles.z);
		scapetimer=scapecooldown;
			recomporresisttimer=0;
			poss=transform.position + transform.forward * 50;
			
		control=true;
		}

			//////dano

		if(invuneravel>0)
		{
			// Any attack in progress is dropped on every step while invulnerable.
			atacando=false;
			invuneravel-=Time.deltaTime;
		}

		
		if(invuneravel<0)
			invuneravel=0;

			//////ataques
		if (control==true) {

			// While positive, this windup blocks both wandering and attack selection further down.
			if (antecipationaction>0)
			antecipationaction-=Time.deltaTime;

			if (antecipationaction<0)
				antecipationaction=0;
				
		if (inattacktimer>0)
			inattacktimer-=Time.deltaTime;

		if (inattacktimer<0)
			inattacktimer=0;

				//combo

		if (invuneravel==0) {
			// Combo phase: the enemy advances at speed and sweeps 1-unit rays. The first ray that
			// meets layermask starts Punchs, which zeroes combotimer and ends the phase.
			if (combotimer>0) {
				combotimer-=Time.deltaTime;
				int i=0;
				if ( Player != null ) posplayer = Player.position;
				newdist = Vector3.Distance(transform.position, posplayer);
		if (i==0)
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
				for (int u = 0; u < 11 ; ++u)
					{
						Debug.DrawRay(targetray.position, direction * 1, Color.yellow);
						if (i==0) {
							if (Physics.Raycast(targetray.position, direction, out hit, 1,layermask.value))
							{
								StartCoroutine (Punchs());
								i=1;
							}
							direction = stepAngle * direction;
						}
					}
				// With no ray hit but the player within 2 units, a small negative value routes
				// into the finishing branch below.
				if (i==0 && newdist <2) {
					combotimer=-0.1f;
					i=1;
				}
			}
		}

			// Reached when the combo ran out or was cut short, so every combo ends in Punchs.
			if (combotimer<0) {
				wait=0;
				StartCoroutine (Punchs());
				combotimer=0;
			}

		if (kiblasttimer>0)
			kiblasttimer-=Time.deltaTime;

		if (kiblasttimer<0) {
				atacando=false;
				kiblasttimer=0;

			}

				//dash
		if (invuneravel==0) {
				// Dash phase works like the combo but moves at dashspeed, uses rays of length
				// raydist, and ends in AttackPunch.
				if (dashtimer>0) {
				dasheffectobj.active=true;
				dashtimer-=Time.deltaTime;
				transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
				int i=0;
				if ( Player != null ) posplayer = Player.position;
				newdist = Vector3.Distance(transform.position, posplayer);
				for (int u = 0; u < 11 ; ++u)
					{
						Debug.DrawRay(targetray.position, direction *raydist, Color.green);
						if (i==0&&Physics.Raycast(targetray.position, direction, out hit, raydist,layermask.value))
							{
								StartCoroutine (AttackPunch());
								i=1;
							}
						direction = stepAngle * direction;
					}
				if (i==0 && newdist <2) {
					dashtimer=-0.1f;
					i=1;
				}
				}
			}

			// A dash that ran out or got within 2 units still ends in AttackPunch.
			if (dashtimer<0) {
				dasheffectobj.active=false;
				wait=0;
				StartCoroutine (AttackPunch());
				dashtimer=0;

			}
			

				//especial

			if (especialtimer>0)
			especialtimer-=Time.deltaTime;

			if (especialtimer<0) {
				atacando=false;
			especialtimer=0;

			}

				//rodaraocolidir
			if (rodaraocolidirTime>0)
				rodaraocolidirTime-=Time.deltaTime;

			if (rodaraocolidirTime<0)
				rodaraocolidirTime=0;

				//bezerk
			if (Berserker>0)
				{
			  invuneravel=0;
				Berserker-=Time.deltaTime;
				}

				if (Berserker<0)
				Berserker=0;

				//scape

			if (scapetimer>0) {
				dasheffectobj.active=true;
				transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
				var ospinotrotacionado2 = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
				transform.rotation = Quaternion.Slerp(myTransform.rotation, ospinotrotacionado2, Time.deltaTime);
				scapetimer-=Time.deltaTime;
				}

			if (scapetimer<0) {
				dasheffectobj.active=false;
				scapetimer=0;
			}
				
				//jumptoback

				
			if (transform.position.x>25)
					jumpbacktimer=0;

			if (transform.position.z>25)
				jumpbacktimer=0;

			if (transform.position.x<-25)
					jumpbacktimer=0;

				if (transform.position.z<-25)
					jumpbacktimer=0;

			// Jump back moves in reverse at normal speed for jumpbackcooldown seconds.
			if (jumpbacktimer>0)
				{
				jumpbacktimer-=Time.deltaTime;
				transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}

			if (jumpbacktimer<0)
					jumpbacktimer=0;

				
				//slide

				if (slide>0)
				if (combotimer==0||dashtimer==0) {
				transform.Translate(Vector3.forward * Time.deltaTime * slide *5);
				slide-=Time.deltaTime;
				}

			if (slide<0) {
					slide=0;
				atacando=false;
				}
		}
			//qunado para de atacar antecipation

		if (atacando==false) {
			// Once no attack is running and the windup has elapsed, wait is released so a new
			// windup can be loaded.
			if (atacipationactiontime<=0 && wait > 0) {
				atacipationactiontime=0;
				wait=0;
			}
		}

		// Knockback runs even without control, so a stunned enemy is still pushed back. When it
		// ends, the hit flags on EnemyAnimator are cleared.
		if (movetoback>0) {
			movetoback-=Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce* Time.deltaTime);
		}

		if (movetoback<0) {
			movetoback=0;

			GetComponent<EnemyAnimator>().hit=false;
			GetComponent<EnemyAnimator>().hit1=false;
			GetComponent<EnemyAnimator>().hitImpact=false;

		}

			//movtopoint


					//atacaindo

	if (control==true&&antecipationaction==0){

				// Attacks 0 and 1 walk toward the wander point until the player is inside distMin.
				if (randomattack==0||randomattack==1) {
					if (atacando==false&& invuneravel==0 && inattacktimer==0 && dist>distMin&&scapetimer==0&&slide==0) {
					transform.Translate(Vector3.forward * speed * Time.deltaTime);
					var look = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
					  transform.rotation = Quaternion.Slerp(myTransform.rotation, look, rot * Time.deltaTime);
					}
				}

				if (randomattack==2||randomattack==3) {
					// Attacks 2 and 3 avoid close range: inside distMin, a roll of 0 to 2 picks
					// scape, jump back or Combo.
					if (atacando==false&&invuneravel==0&&inattacktimer==0&&dist<distMin&&scapetimer==0&&jumpbacktimer==0&&slide==0) {
							var random= Random.Range (0,3);
						Debug.Log (random);
							if (random==0)
							scapetimer=scapecooldown;

							if (random==1)
							jumpbacktimer=jumpbackcooldown;

							if (random==2) {
							StartCoroutine (Combo());
							atacando=true;
							}
					}
					if (atacando==false&& invuneravel==0 && inattacktimer==0 && dist>distMin&&scapetimer==0&&jumpbacktimer==0&&slide==0) {
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						var look = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, look, rot * Time.deltaTime);
					}
				}
	}

		///	Ataque selection

		if (control==true&&antecipationaction==0){
				// Selection: attacks 0 and 1 wind up inside distMin, and attacks 2 and 3 between
				// 15 and 20 units. wait keeps the windup from being reloaded on each step.
				if (invuneravel==0&&scapetimer==0) {
			if (randomattack==0||randomattack==1) {
						if (dist<distMin &&inattacktimer==0){
						if (wait==0) {
						atacipationactiontime=atacipationactioncooldown[randomattack];
						atacando=true;
						}
						wait=1;
						}
					}
					if (randomattack==2||randomattack==3) {
						if (dist>15 && dist<20 &&inattacktimer==0){
							if (wait==0) {
								atacipationactiontime=atacipationactioncooldown[randomattack];
								atacando=true;
							}

							wait=1;
						}
					}

			// The countdown runs after this check. A windup of 0.5 s at 0.02 s steps goes negative
			// after about 26 steps, and the attack launches on the next step.
			if (atacando==true&&atacipationactiontime<0) {
						if (randomattack==0 &&combotimer==0)
						StartCoroutine (Combo());
						if (randomattack==1 &&kiblasttimer==0)
						StartCoroutine (Kiblast());
						if (randomattack==2&&dashtimer==0)
						StartCoroutine (Dash());
						if (randomattack==3&&especialtimer==0)
						StartCoroutine (Especial());
						atacipationactiontime=0;
					}
				}

			if (atacipationactiontime>0)
				atacipationactiontime-=Time.deltaTime;
		}

	//////olhar para o player

		if (control==true) {
			// Turns toward the player when idle and within range: distMax for attacks 0 and 1, 20
			// units for attacks 2 and 3.
			if (randomattack==0||randomattack==1) {
				if (invuneravel==0 &&rodaraocolidirTime==0&& inattacktimer==0 && scapetimer==0 && dashtimer==0 && combotimer==0  && dist<distMax) {
			Quaternion relativoaOPlayer = default(Quaternion);
			if ( Player != null ) relativoaOPlayer = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
			transform.rotation = Quaternion.Slerp(myTransform.rotation, relativoaOPlayer, rotspeed * Time.deltaTime);
					}
				}

			if (randomattack==2||randomattack==3) {
				if (invuneravel==0 &&rodaraocolidirTime==0 && inattacktimer==0 && scapetimer==0 && dashtimer==0 && combotimer==0  && dist<20) {
				Quaternion relativoaOPlayer = default(Quaternion);
				if ( Player != null ) relativoaOPlayer = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
				transform.rotation = Quaternion.Slerp(myTransform.rotation, relativoaOPlayer, rotspeed * Time.deltaTime);
					}
				}
			
			// While a windup is pending but no attack is marked, keeps turning toward the player.
			if (atacando==false && invuneravel==0 && rodaraocolidirTime==0 && inattacktimer==0 && atacipationactiontime>0) {
			Quaternion relativoaOPlayer = default(Quaternion);
			if ( Player != null ) relativoaOPlayer = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
				transform.rotation = Quaternion.Slerp(myTransform.rotation, relativoaOPlayer, rotspeed * Time.deltaTime);
				}
			}
		}
	
	}	

	/// <summary>
	/// Runs as a coroutine; hitsAtEntry lets only the call that raised hits reset it after the
	/// short wait.
	/// </summary>
	virtual public IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hitsAtEntry = hits;

		// deadZoneCounted keeps a single entry from counting the kill twice. The count is reloaded
		// from PlayerPrefs every step, so it grows from the saved value.
		if (colliderTrigger.gameObject.tag == "DeadZone"&&!deadZoneCounted) {
			deadZoneCounted=true;
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			Destroy(this.gameObject, 1);
		}



			
		// A "Fire" contact turns the enemy to a random yaw within 50 degrees of a computed
		// heading. The facing code above needs rodaraocolidirTime at zero, so player tracking
		// stays paused until it runs out.
		if (rodaraocolidirTime == 0&&colliderTrigger.tag =="Fire") {
			rodaraocolidirTime = rodaraocolidirCooldown;
			var targetRotation = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation=Quaternion.Euler (transform.rotation.x, Random.Range(targetRotation.eulerAngles.y -50, targetRotation.eulerAngles.y +50), transform.rotation.z);
		}



			
		// KiBlastStun only wears down resistencia with half knockback; it is ignored during
		// Berserker, scape, or while a blow is latched.
		if (Berserker==0&&scapetimer==0&&hits==0) {
				if (colliderTrigger.gameObject.name == "KiBlastStun"){
				resistencia--;
				hits++;
				movetoback=movetobackcooldown[0]/2;
				}
			}

			if (invuneravel == 0) {
				if (Berserker==0&&scapetimer==0&&hits==0) {
				// ImpulsePunch stuns for 1 s before resistencia drops by 4 and knockback starts.
				// The latch therefore lasts about 1.05 s for this blow.
				if (colliderTrigger.gameObject.name == "ImpulsePunch"){
						control = false;
				vida--;
				hits++;
						GetComponent<EnemyAnimator>().hit1=true;
						
						
				yield return new WaitForSeconds (1);
				control = true;
				resistencia-=4;
				movetoback=movetobackcooldown[0];
				}
			}

			if (Berserker==0&&scapetimer==0&&hits==0) {
				if (colliderTrigger.gameObject.name == "ImpulseKiblast"){
				resistencia--;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hit=true;
				movetoback=movetobackcooldown[0];
						}
					}

					// ImpulseEspecial ignores Berserker, scape and invulnerability. It cancels
					// every attack timer and Berserker and uses the longer knockback at index 1.
					if (hits==0) {
				if (colliderTrigger.gameObject.name == "ImpulseEspecial"){

					dashtimer=0;
					combotimer=0;
					especialtimer=0;
					kiblasttimer=0;
					scapetimer=0;
					dasheffectobj.active=false;
					Berserker=0;
					atacando=false;

				resistencia-=4;
				vida--;
				hits++;
				GetComponent<EnemyAnimator>().hitImpact=true;
				movetoback=movetobackcooldown[1];
						}
					}
				}
			// The trigger that set hits resets it 0.05 seconds later, so one blow counts once.
			yield return new WaitForSeconds (0.05f);
				if (hits > hitsAtEntry) hits=0;
	}

	/// <summary>
	/// After a 1 s delay, loads combotimer and inattacktimer with the same value, which starts the
	/// combo phase in FixedUpdate.
	/// </summary>
	virtual public IEnumerator Combo(){
		
			yield return new WaitForSeconds (1);
				
					combotimer=combocooldown;
				inattacktimer=combotimer;
				
	}

	public GameObject[] punchseffects;
	public GameObject speedbody;
	public int inimigosmortos=0;
	public int hits =0;
	private bool deadZoneCounted;
	/// <summary>
	/// Shows four punch effects in turn, each hidden 0.1 s after it appears, about 0.8 s in all. It
	/// then picks the next attack, and 0.5 s later frees atacando and wait. punchseffects needs
	/// four entries.
	/// </summary>
	public virtual IEnumerator Punchs(){
		combotimer=0;
		GetComponent<EnemyAnimator>().combo=true;
		
		int randanim=0;
				if (control==true&&invuneravel==0) {
					GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
					combo.transform.parent = transform;
				}	
				for (int i = 0; i <4; i++) {
					speedbody.active=false;
				if (i==0) {
					yield return new WaitForSeconds (.1f);
					punchseffects[i].active=true;

				}
				if (i==1) {
					yield return new WaitForSeconds (.1f);
					punchseffects[i].active=true;
					
				}
				if (i==2) {
					yield return new WaitForSeconds (.1f);
					punchseffects[i].active=true;
						
				}
				if (i==3) {
					yield return new WaitForSeconds (.1f);
					punchseffects[i].active=true;
						
				}
					yield return new WaitForSeconds (.1f);
						punchseffects[i].active=false;
					Debug.Log (randanim);
					}
					speedbody.active=true;
				randomattack=Random.Range(0,4);
				yield return new WaitForSeconds (.5f);
				atacando=false;
					GetComponent<EnemyAnimator>().combo=false;
				wait=0;
	}

	/// <summary>
	/// Holds inattacktimer for the full cooldown and spawns the blast at its end; kiblasttimer
	/// crossing below zero in FixedUpdate then clears atacando.
	/// </summary>
	virtual public IEnumerator Kiblast(){
		antecipationaction=antecipationactioncooldown;
			kiblasttimer=kiblastcooldown;
				inattacktimer=kiblastcooldown;
				yield return new WaitForSeconds (kiblastcooldown);
				if (control==true&&invuneravel==0)
					Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
				randomattack=Random.Range(0,4);
				wait=0;
	}

	/// <summary>
	/// Spawns after 1 s and clears the flag after especialcooldown minus 2 more seconds; with a
	/// cooldown of 5 that totals 4 s.
	/// </summary>
	virtual public IEnumerator Especial(){
		antecipationaction=antecipationactioncooldown;
		 GetComponent<EnemyAnimator>().especial=true;
			 Berserker=Berserkercooldown;
			especialtimer=especialcooldown;
				inattacktimer=especialcooldown;
			yield return new WaitForSeconds (1);
			if (control==true&&invuneravel==0) 
				Instantiate (especialObj, target.transform.position, target.transform.rotation);
			yield return new WaitForSeconds (especialcooldown-2);
			randomattack = Random.Range (0, 4);
			 GetComponent<EnemyAnimator>().especial=false;
			wait=0;
	}

	/// <summary>
	/// After 1 s, starts the dash phase with Berserker active, so hits other than ImpulseEspecial
	/// are ignored while it runs.
	/// </summary>
	virtual public IEnumerator Dash(){
		antecipationaction=antecipationactioncooldown;
		yield return new WaitForSeconds (1);
			Berserker=Berserkercooldown;
			dashtimer=dashcooldown;
			inattacktimer=dashcooldown;
	}

	/// <summary>
	/// Cancels the dash, spawns dashObj and holds powerPunch for 0.5 s. It then clears the attack
	/// state and picks the next attack.
	/// </summary>
	virtual public IEnumerator AttackPunch(){
		antecipationaction=antecipationactioncooldown;
		dashtimer=0;
		GetComponent<EnemyAnimator>().powerPunch=true;
		if (control==true&&invuneravel==0) 
				Instantiate(dashObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds (.5f);
		GetComponent<EnemyAnimator>().powerPunch=false;
		
		atacipationactiontime=0;
		atacando=false;
		wait=0;
		dasheffectobj.active=false;
		randomattack = Random.Range (0, 4);

	}

	/// <summary>
	/// Empty hook for subclasses, called on every step while vida is at or below zero.
	/// </summary>
	virtual public void MenosVida()
	{
	}
	virtual public void Main()
	{
	}




}
