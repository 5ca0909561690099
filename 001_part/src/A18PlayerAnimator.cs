/*
 * Drives a player-controlled fighter in Unity. It reads cross-platform stick and button input,
 * moves and turns the character, spends and recharges energy, runs attacks as coroutines and
 * reacts to enemy hit triggers. Update only turns button presses into state (timers and pressed
 * flags) and starts the attack coroutines. FixedUpdate counts the timers down, applies the
 * movement they imply and copies them into the CharacterAnimator on the same object. Most timers
 * are set to a cooldown, decremented while positive, then clamped back to exactly 0, so checks for
 * "== 0" mean idle.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using System.Collections;

public class A18PlayerAnimator : MonoBehaviour {

	public bool control;
	public bool atacando;
	public int vida;
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Energy costs by index: [1] per ki blast, [2] per second of dash, [3] per special; the array
	/// needs at least four entries.
	/// </summary>
	public int[] gastoEnergy;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	
	/// <summary>
	/// Seconds of invulnerability left; while above 0 it blocks walking, new actions and incoming
	/// hits, and keeps atacando false.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Drops by 4 on punch and special hits and by 1 on ki blast hits; once below 0, FixedUpdate
	/// restores it to resistenciavalue and grants invunecooldown seconds of invulnerability. E.g.
	/// with resistenciavalue 6, two punches give 2 then -2, which triggers the reset.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	public float recomporresisttimer;
	public float resistenciacooldown;
	//Speeds
	public float speed;
	public float rotspeed;
	public float dashspeed;
	public GameObject target;
	public Transform targetray;
	public float raydist;
	//Attack
	public float inattacktimer;
	
	public float combotimer;
	public float combocooldown;
	public GameObject comboObj;
	
	/// <summary>
	/// Not counted down anywhere in this class: it holds dashcooldown as an active marker while
	/// Dash is held, and is ended by setting it to 0 or -0.1.
	/// </summary>
	public float dashtimer;
	public float dashcooldown;
	public GameObject dashObj;
	public GameObject dasheffectobj;
	public float afterPP;
	public float afterPPcooldown;
	
	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;
	
	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;
	
	public float movetoback;
	/// <summary>
	/// Knockback durations: [0] for punch and ki blast hits, [1] for special hits.
	/// </summary>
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
	
	/// <summary>
	/// While above 0, forces invuneravel to 0 and makes punch and ki blast triggers miss; a running
	/// dash refreshes it every step.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	//Bool
	public bool destroyed;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	public bool pressed;
	public bool pressed1;
	public int randomattack;
	public LayerMask layermask;
	
	/// <summary>
	/// Each of the 11 dash rays is the previous one turned 5 degrees about the up axis, so the fan
	/// spans 0 to 50 degrees from targetray.forward.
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
	/// <summary>
	/// Needs four slots; Start fills them R, L, R, L, so slots 2 and 3 reuse the objects in 0 and
	/// 1.
	/// </summary>
	public GameObject[] punchseffects;
	public GameObject speedbody;
	
	public bool pressionaranalogico;
	public float releasetimer;
	/// <summary>
	/// 0 while the stick is held; set to 1 when the release slide is armed, so it arms once per
	/// release.
	/// </summary>
	public int release;
	
	public GameObject slideeefect;
	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;
	public GameObject morteControll;
	
	public ExSpeedLines exCanvas;
	public float clossestenemyTime;
	/// <summary>
	/// Non-zero during the short window after a hit, which blocks further hits and the life fruit
	/// pickup.
	/// </summary>
	public int hits;
	
	 /// <summary>
	 /// Looks up the speed-lines canvas by name and the effect objects by child path under the
	 /// object tagged Player, then hides the effects.
	 /// </summary>
	 IEnumerator  Start (){
			exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
			
			//Energia
			energia = 100;
			
			delaytocharge = 3;
			
			Player = GameObject.FindGameObjectWithTag("Player").transform;
			anim = GetComponent<Animator>();
			
			target = Player.transform.Find("target(Player)").gameObject;
			targetray = Player.transform.Find("targetray(Player)").transform;
			
			dasheffectobj = Player.transform.Find("DashNormal").gameObject;
			
			destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
			
			dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
			
			slideeefect = Player.transform.Find("effectslide").gameObject;
			
			if(speedbody == null)
			speedbody = Player.transform.Find("BodyNormal").gameObject;
			
			punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
			punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
			punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
			punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
			punchseffects[0].active = false;
			punchseffects[1].active = false;
			
			//Os resistencia vido setado no inspector
			resistencia = resistenciavalue;
			
			destroyedObj.active = false;
			dasheffectobj.active = false;
			slideeefect.active = false;
			dashantecipationeffect.active = false;
			
			control = false;
			// Update and FixedUpdate check control, so input is ignored for the first 2 seconds.
			yield return new WaitForSeconds(2);
			control= true;
	}
	
	void FixedUpdate (){
			// Publishes the timers to CharacterAnimator before this step changes them, so the
			// animator sees the values left by the previous step.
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
			
			PlayerPrefs.SetInt("Vida", vida);
			PlayerPrefs.SetFloat("Energia", energia);
			
			myTransform = transform;
			
			// Pins the height to -1.53 and zeroes the x and z parts of the rotation so the
			// character stays upright on a fixed plane.
			Vector3 fixedpos = transform.position;
			fixedpos.y = -1.53f;
			transform.position = fixedpos;
			Quaternion fixedrot = transform.rotation;
			fixedrot.z = 0;
			transform.rotation = fixedrot;
			fixedrot = transform.rotation;
			fixedrot.x = 0;
			transform.rotation = fixedrot;
			
			Vector3 dir = targetray.forward;
			RaycastHit hit = new RaycastHit();
			
			float h = CrossPlatformInputManager.GetAxis("Horizontal");
			float v = CrossPlatformInputManager.GetAxis("Vertical");
			// A per-step displacement from the stick; only its direction (for LookRotation) and
			// its magnitude (timers[7]) are used.
			movement = new Vector3(h * Time.deltaTime * speed, 0, v * Time.deltaTime * speed);
			
			var clossestEnemy = GetComponent<clossestenemy>();
			
			// After 3 s below full without charging, energy refills at 7.5 per second until it
			// passes 100. E.g. from 50 it takes about 6.7 s more. Kiblast and Especial set charge
			// to false, which restarts the 3 s delay.
			if(!charge && energia < 100){
				delaytocharge -= Time.deltaTime;
				if(delaytocharge < 0){
					charge = true;
					delaytocharge = 3;
				}
			}
			if(charge)
				energia+=Time.deltaTime*(15)/2;
			if(energia > 100){
				charge = false;
				energia = 100;
			}
			// Running out of energy drops the held dash.
			if(energia < 0){
				energia = 0;
				pressed1 = false;
			}
			
			// At 0 life or below, the object is marked destroyed and removed after 1 s.
			if(vida <= 0){
				StartCoroutine( MenosVida() );
				destroyed = true;
			}
			if(vida >= 6){
					vida = 6;
			}
			
			// Once destroyed, control stays off and the body drifts backward.
			if(destroyed){
				control = false;
				destroyedObj.active = true;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			
			if (!destroyed){
				dist = Vector3.Distance(myTransform.position, Player.position);
				
				if(resistencia < 0){
					Debug.Log("aaaaaa");
					// Starting the recovery timer here drives timers[6] in the animator.
					recomporresisttimer = resistenciacooldown;
					resistencia = resistenciavalue;
					invuneravel = invunecooldown;
				}
				
				if(recomporresisttimer > 0)
					recomporresisttimer-=Time.deltaTime;
				if(recomporresisttimer < 0)
					recomporresisttimer=0;
				
				if(invuneravel > 0){
					atacando = false;
					invuneravel-=Time.deltaTime;	
				}
				if(invuneravel < 0)
					invuneravel=0;
				
				// After a power punch, keeps gliding forward at a third of speed for
				// afterPPcooldown seconds.
				if(afterPP > 0){
					transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
					afterPP-=Time.deltaTime;
				}
				if(afterPP < 0)
					afterPP=0;
				
					if(control){
						//Cooldowns
						if(inattacktimer > 0)
							inattacktimer-=Time.deltaTime;
						if(inattacktimer <0)
							inattacktimer=0;	
							
						// A combo moves the character forward at a third of speed, paused while
						// invulnerable.
						if(invuneravel == 0){
							if(combotimer > 0){
								transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
								combotimer-=Time.deltaTime;
							}
						}
						if(combotimer <0)
							combotimer=0;
						
						// During a ki blast wind-up the character can still turn with the stick;
						// clossestenemy.especial stays true and is cleared on the step the timer
						// crosses zero.
						if(kiblasttimer > 0){
							if(movement != Vector3.zero)
								transform.rotation = Quaternion.LookRotation(movement);
							kiblasttimer-=Time.deltaTime;
							clossestEnemy.especial = true;
						}	
						if(kiblasttimer <0){
							atacando = false;
							kiblasttimer=0;
							clossestEnemy.especial = false;
						}	
						
							
						if(dashantecipationtimer > 0){
							dashantecipationtimer -= Time.deltaTime;
							dashantecipationeffect.active = true;
						}
						if(dashantecipationtimer < 0){
							dashantecipationtimer = 0;
							dashantecipationeffect.active = false;
						}
						// Dash movement starts only after the 0.3 s anticipation set in Update has
						// run out, and drains gastoEnergy[2] per second.
						if(invuneravel == 0 && pressed1){
							if(dashtimer > 0 && dashantecipationtimer == 0){
								energia -= Time.deltaTime * gastoEnergy[2];
								
								Berserker = Berserkercooldown;
								dasheffectobj.active = true;
								transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
								
								var colidiu = 0;
								posplayer = Player.position;
								newdist = Vector3.Distance(transform.position, posplayer);
								// The first ray of the fan to hit this step starts AttackPunch,
								// which ends the dash by clearing pressed1 and dashtimer.
								for(var i = 0; i < 11; i++){
									Debug.DrawRay(targetray.position, dir * raydist, Color.green);
									if(colidiu == 0 && Physics.Raycast(targetray.position, dir, out hit, raydist, layermask)){
										StartCoroutine(AttackPunch());
										colidiu = 1;
									}
									dir = stepAngle * dir;
								}
								
								
								
							}
						}
						// -0.1 is a value below zero so the next check clears the dash state. The
						// same happens on button release in Update.
						// It waits while a special runs, which keeps its Berserker.
						if(!pressed1 && especialtimer == 0)
							dashtimer = -0.1f;
								
						if(dashtimer <0){
							Berserker = 0;
							dasheffectobj.active = false;
							wait = 0;
							dashtimer = 0;
						}	
						
						// For the first second of a special, the character turns with the stick.
						if(especialtimer > 0){
							if(clossestenemyTime< 0){
								clossestenemyTime = 0;
							}
							if(clossestenemyTime> 0){
								clossestenemyTime-=Time.deltaTime;
								
								if(movement != Vector3.zero)
								transform.rotation = Quaternion.LookRotation(movement);
							}
							
							especialtimer-=Time.deltaTime;
							clossestEnemy.especial = true;
						}	
						if(especialtimer <0){
							atacando = false;
							especialtimer=0;
							clossestEnemy.especial = false;
						}
						
						// Berserker overrides invulnerability, so a dash or special keeps running
						// and input stays open.
						if(Berserker > 0){
							invuneravel = 0;
							
							Berserker-=Time.deltaTime;
							
						}
						if(Berserker <0)
							Berserker=0;
						
						//Golpes em comboJump
						
						if(jumpbacktimer > 0){
							jumpbacktimer-=Time.deltaTime;
							transform.Translate(-Vector3.forward * Time.deltaTime * speed);
						}
						if(jumpbacktimer <0)
							jumpbacktimer=0;
						
					}
			}
			
			
			//MovesToback
			if(movetoback > 0){
				movetoback-=Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if(movetoback < 0){
				movetoback=0;
				GetComponent<CharacterAnimator>().hit = false;
				GetComponent<CharacterAnimator>().hit1 = false;
				GetComponent<CharacterAnimator>().hitImpact = false;
			}
			if(control && !destroyed){
				// The stick only picks the facing (set below); the character always walks along
				// its own forward. When these conditions fail, pressionaranalogico keeps its last
				// value.
				if(!atacando&& invuneravel == 0 && !pressed && inattacktimer==0 && dashantecipationtimer == 0){
					
						if(CrossPlatformInputManager.GetAxis("Horizontal") != 0  || CrossPlatformInputManager.GetAxis("Vertical") != 0){
							pressionaranalogico = true;
							release = 0;
							transform.Translate(Vector3.forward * speed * Time.deltaTime);	
							
						} else pressionaranalogico = false;
				}
			}
				
			// Letting go of the stick arms a 0.5 s slide effect once; it counts down only while no
			// attack timer runs.
			if(release == 0 && !pressionaranalogico)
			{
				releasetimer = 0.5f;
				release = 1;
			}
			if(inattacktimer == 0 && releasetimer > 0){
				slideeefect.active = true;
				releasetimer-=Time.deltaTime;
				
			}
			if(releasetimer < 0){
				slideeefect.active = false;
				releasetimer = 0;
			}
			// The facing follows the stick whenever the character is free to move.
			if(control && !destroyed && invuneravel == 0 && inattacktimer == 0){
		//Rotacionar o personagem baseado no seu movimento
			if(movement != Vector3.zero)
				transform.rotation = Quaternion.LookRotation(movement);
			}	
	}
	
	void  Update (){
			if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
			{
				pressed = false;
			}
			if (CrossPlatformInputManager.GetButtonUp("Dash"))
			{
				// -0.1 lets the next FixedUpdate clear the dash state.
				dashtimer = -0.1f;
					pressed1 = false;
			}
			if(!destroyed && invuneravel == 0){
				if(control && invuneravel == 0){
					if(CrossPlatformInputManager.GetButtonDown("Dash")){
						pressed1 = true;
						dashantecipationtimer = 0.3f;
					}
					
					// Holding Dash with energy starts a dash; with the button up, pressed1 is
					// dropped.
					if(dashtimer == 0 && energia > 0){
						if(CrossPlatformInputManager.GetButton("Dash"))
							dashtimer = dashcooldown;
						else pressed1 = false; 
					}
					
					// While Attack is held, a new combo starts as soon as the combo and attack
					// timers are back at 0.
					if( dashtimer == 0 && inattacktimer == 0 && combotimer == 0 && (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))){
						StartCoroutine(Combo());
					}
					// A ki blast needs 20 energy to start; holding the button also sets pressed,
					// which stops walking until release.
					if( dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20 && (CrossPlatformInputManager.GetButton("Kiblast"))){
						
					charge = false;
						pressed = true;
						StartCoroutine(Kiblast());
					}
					// A special needs 50 energy and a fresh press.
					if(dashtimer == 0 && especialtimer == 0 && energia >= 50 && (CrossPlatformInputManager.GetButtonDown("Especial"))){
						charge = false;
						StartCoroutine(Especial());
					}
					
					if(CrossPlatformInputManager.GetButtonDown("Pause")){
						// Pauses the editor.
						Debug.Break();
					}
				}
			}	
	}
	
	/// <summary>
	/// Runs as a coroutine for each trigger. Each accepted hit raises hits, and this handler resets
	/// it 0.05 s after its last wait. Punch hits wait 1 s first, so they block other hits for about
	/// 1.05 s. Handlers that added no hit leave hits alone.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider colliderTrigger) {
		int hitsBefore = hits;
		if(colliderTrigger.gameObject.tag == "DeadZone"){
				StartCoroutine( MenosVida() );
		}
		//Life Fruit
		if(!(hits > 0) && colliderTrigger.gameObject.name == "LifeFruit"){
			vida+=2;
		}
		
		if(invuneravel == 0){
			//PP inimigo
			if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy"){
				control = false;
				combotimer = 0;
				// The ground effect plays only when the guard is already at 0 or below.
				if(resistencia <= 0)
					StartCoroutine( Groundeffect() );	
			
				vida--;
				hits++;
				GetComponent<CharacterAnimator>().hit1 = true;
				yield return new WaitForSeconds(1);
				control = true;
				resistencia-=4;
				movetoback = movetobackcooldown[0];
				}
		
			//Kiblast
			if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name =="ImpulseKiblastEnemy"){
				if(resistencia <= 0)
					StartCoroutine( Groundeffect() );
					
				resistencia--;
				vida--;
				hits++;
				GetComponent<CharacterAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
				}
			//ImpulseEspecialEnemy
			if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy"){
		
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
					StartCoroutine( Groundeffect() );
				resistencia-=4;
				vida--;
				hits++;
				GetComponent<CharacterAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
				}
			}
			bool tookHit = hits > hitsBefore;
			yield return new WaitForSeconds(0.05f);
			if (tookHit) hits = 0;
			
	}
	
	/// <summary>
	/// Plays four punches of 0.2 s each, showing and hiding the matching punch effect, then waits
	/// 0.5 s before clearing atacando. If the character is destroyed or invulnerable, the remaining
	/// punches are skipped without waiting.
	/// </summary>
	IEnumerator Combo(){
			combotimer = combocooldown;
			inattacktimer = combotimer;
			
		if(control && invuneravel == 0){
				GameObject combo; 
					// Spawned at this position with the target's facing and parented so it follows
					// the character.
					combo = Instantiate(comboObj, transform.position, target.transform.rotation) as GameObject;
				combo.transform.parent = transform;
		}
		
		int r = 0;
		var randanim = 0;
		
		while(r < 4){
			if(!destroyed && invuneravel == 0){
				//punchseffects
				speedbody.active = false;
		
		if(r == 0){
			yield return new WaitForSeconds(0.1f);
			punchseffects[r].active = true;
		}
		if(r == 1){
			yield return new WaitForSeconds(0.1f);
			punchseffects[r].active = true;
		}
		if(r == 2){
			yield return new WaitForSeconds(0.1f);
			punchseffects[r].active = true;
		}
		if(r == 3){
			yield return new WaitForSeconds(0.1f);
			punchseffects[r].active = true;
		}
					yield return new WaitForSeconds(0.1f);
		punchseffects[r].active = false;
				Debug.Log(randanim);
			}
			r++;
		}
			speedbody.active = true;

		// The integer overload excludes the upper bound, giving 0 to 3.
		randomattack = Random.Range(0,4);
			yield return new WaitForSeconds(0.5f);
			atacando = false;
			wait = 0;
	}
	
	/// <summary>
	/// Spawns comboObj at the target point, parented, then waits 0.8 s and 0.5 s before clearing
	/// atacando and wait. Unlike Combo it shows no punch effects and sets only combotimer.
	/// </summary>
	IEnumerator Punchs(){
			combotimer = 0;
		
		if(control && invuneravel == 0){
				GameObject combo;                       
				combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
				combo.transform.parent = transform;
		}
		
		int r = 0;
		var randanim = 0;
		
		while(r < 4){
			yield return new WaitForSeconds(0.2f);
			randanim = Random.Range(0,4);
			r++;
		}

		randomattack = Random.Range(0,4);
			yield return new WaitForSeconds(0.5f);
			atacando = false;
			wait = 0;
	}
	
	/// <summary>
	/// The projectile fires at the end of the wind-up, and energy is deducted only if it fires.
	/// </summary>
	IEnumerator Kiblast(){
			kiblasttimer = kiblastcooldown;
			inattacktimer = kiblastcooldown;
			yield return new WaitForSeconds(kiblastcooldown);
				if(control && invuneravel == 0){
					Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
				energia-=gastoEnergy[1];
			}
		randomattack = Random.Range(0,4);
			//Restabelece a animação aleatória 
			wait = 0;
	}
	
	/// <summary>
	/// Grants Berserker for the whole special; 0.5 s in, it triggers the speed lines, spawns the
	/// special and charges gastoEnergy[3].
	/// </summary>
	IEnumerator Especial(){
		clossestenemyTime = 1;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
			yield return new WaitForSeconds(0.5f);
			if(control && invuneravel == 0){
				exCanvas.ExActive();
				Instantiate(especialObj, target.transform.position, target.transform.rotation);
				energia-=gastoEnergy[3];
			}
		randomattack = Random.Range(0,4);
		wait = 0;
	}
	
	/// <summary>
	/// After 1 s, puts the dash state, Berserker and attack lock in place.
	/// </summary>
	IEnumerator Dash(){
		yield return new WaitForSeconds((1));
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	/// <summary>
	/// Ends the dash at once, plays the power punch and starts the afterPP glide; after 0.5 s it
	/// resets the attack state and the dash effect.
	/// </summary>
	IEnumerator AttackPunch(){
		
		
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator>().powerPunch = true;
		
		if(control && invuneravel == 0){
			Instantiate(dashObj, transform.position, target.transform.rotation);
		}
		
		afterPP = afterPPcooldown;
		
		yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0,4);
	}
	
	/// <summary>
	/// Removes this object 1 s after lethal damage or entering a DeadZone.
	/// </summary>
	IEnumerator MenosVida(){
		yield return new WaitForSeconds((1));
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Spawns the ground effect 1 s after the hit at the character's position then.
	/// </summary>
	IEnumerator Groundeffect(){
		yield return new WaitForSeconds((1));
		Instantiate(groundeffect, transform.position, transform.rotation);	
	}
}
