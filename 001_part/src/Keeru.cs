/*
 * Drives a player-controlled fighter. Update turns button presses into timers and starts attack
 * coroutines. FixedUpdate counts those timers down, moves and turns the character, picks
 * animations, and keeps energy, life and stagger up to date. Most actions are float countdowns in
 * fields that both loops and the coroutines share: above zero means the action is running, zero
 * means idle, and a negative value gets clamped to zero, often with cleanup. OnTriggerEnter reads
 * collider tags and names to apply pickups, damage and knockback. Start fills in the references to
 * child objects of the tagged Player that the other methods use, and it withholds control for the
 * first two seconds.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
    public class Keeru : MonoBehaviour {	

		//Controla a movimentação do jogador
		public bool control;
		/// <summary>
		/// Every shown path only clears this flag. Free movement requires it to be false, and while
		/// it is true a dash does not crossfade into the dash pose.
		/// </summary>
		public bool atacando;
		
		//-----------------

		//Gerenciador da vida do Player
		public int vida;
		
		//-----------------


		//Quantidade de Carga do player, e define o tempo de delay para comecar a recarregar o player
		public float energia;
		/// <summary>
		/// Seconds that must pass with charge off and energy below 100 before recharging starts; it
		/// is set back to 3 each time recharging begins.
		/// </summary>
		public float delaytocharge;
		/// <summary>
		/// True while energy rises at 7.5 per second. It is cleared when energy passes 100 and
		/// whenever a kiblast or especial is fired.
		/// </summary>
		public bool charge;

		/// <summary>
		/// Read at index 1 for the kiblast cost, index 2 for the per-second drain while dashing and
		/// index 3 for the especial cost, so the array needs at least four entries.
		/// </summary>
		public int[] gastoEnergy;


		//Importa o objeto do jogador
		public Transform Player;
		//-----------------
		
		public Transform myTransform;
		/// <summary>
		/// Legacy Animation component. Clip names are looked up by string, so every named clip must
		/// exist on it.
		/// </summary>
		public Animation anim;
		
		//-----------------
		
		//Invuneravel informa a duracao da invencibilidade do personagem principal depois do hit considerando o cooldown
		public float invuneravel;
		/// <summary>
		/// Value given to invuneravel when resistencia drops below zero; it sets how long the
		/// knockdown and get-up sequence lasts.
		/// </summary>
		public float invunecooldown;
		/// <summary>
		/// Stagger meter that hits lower: punches take 4, kiblasts 1 and especials 4. When it goes
		/// below zero, FixedUpdate knocks the character down and refills it from resistenciavalue.
		/// </summary>
		public int resistencia;
		public int resistenciavalue;
		/// <summary>
		/// Countdown started on a knockdown. The fallen pose is forced only while it lies between 1
		/// and 3 seconds.
		/// </summary>
		public float recomporresisttimer;
		public float resistenciacooldown;
		
		//-----------------
		
		//Informacao de velocidades
		public float speed;
		public float rotspeed;
		public float dashspeed;
		
		//-----------------
		
		//Ataques
		public GameObject target;
		/// <summary>
		/// Origin and starting direction of the fan of rays that a dash uses to find something to
		/// power-punch.
		/// </summary>
		public Transform targetray;
		public float raydist;
		
		/// <summary>
		/// Blocks free movement, turning toward input, the slide and new attacks until it reaches
		/// zero; combo, kiblast and especial each set it to their own cooldown.
		/// </summary>
		public float inattacktimer;
		
		/// <summary>
		/// While positive and not invulnerable, the character creeps forward at a third of its
		/// speed, so the combo carries it toward the target.
		/// </summary>
		public float combotimer;
		public float combocooldown;
		public GameObject comboObj;
		
		/// <summary>
		/// Zero means no dash, positive means the dash is armed, and -0.1 is a signal that
		/// FixedUpdate turns into the dash cleanup on its next step.
		/// </summary>
		public float dashtimer;
		public float dashcooldown;
		public GameObject dashObj;
		
		public GameObject dasheffectobj;
		
		/// <summary>
		/// Time spent sliding forward at a third of normal speed after a power punch; while it is
		/// positive, free movement won't crossfade into the dash clip.
		/// </summary>
		public float afterPP;
		public float afterPPcooldown;
		
		public float kiblasttimer;
		public float kiblastcooldown;
		public GameObject kiblastObj;
		
		public float especialtimer;
		public float especialcooldown;
		public GameObject especialObj;		
		
		//-----------------
		
		public float movetoback;
		/// <summary>
		/// Knockback durations: index 0 for enemy punches and kiblasts, index 1 for enemy
		/// especials.
		/// </summary>
		public float[] movetobackcooldown;
		public float movetobackforce;
		
		public float rodaraocolidirTime;
		public float rodaraocolidirCooldown;
		
		public float atacipationactiontime;
		public float[] atacipationactioncooldown;
		
		public int wait;
		
		//-----------------

		//Player Extra Moves
		
		public float scapetimer;
		public float scapecooldown;
		
		public float jumpbacktimer;
		public float jumpbackcooldown;
		
		public float slide;
		public float slidecooldown;
		
		/// <summary>
		/// Super armour timer. While it is positive FixedUpdate forces invuneravel to zero, and
		/// enemy punches and kiblasts do no damage.
		/// </summary>
		public float Berserker;
		public float Berserkercooldown;
		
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
		/// Fixed 5-degree turn about the vertical axis; the dash multiplies the ray direction by it
		/// to fan the rays out.
		/// </summary>
		public Quaternion stepAngle;
		
		
		public Vector3 InitialRotaion;
		
		public Vector3 poss;
		public Vector3 pointtomove;
		public float disttopoint;
		public float rot;
		public Vector3 posplayer;
		public float newdist;
		
		public Vector3 movement;

		//efeito de queda no chão..
		public GameObject groundeffect;

		//efeito de soco 
		public GameObject[] punchseffects;
		

		public GameObject speedbody;

		//Variaveis para saber se o player esta no  anological ou não
		public bool pressionaranalogico;
		/// <summary>
		/// Half-second window after the stick is let go, during which the stop-slide animation and
		/// effect play.
		/// </summary>
		public float releasetimer;
		public int release;

		//variavel de efeito de Slide
		public GameObject slideeefect;

		//Dash
		public float dashantecipationtimer;
		public int dashantecipation;
		public GameObject dashantecipationeffect;
		

		//Morte Controlada!!
		public GameObject morteControll;

		//Controle da velocidade e rotacao do jogado
		public ExSpeedLines exCanvas;

		/// <summary>
		/// A MonoBehaviour constructor that only sets a constant, which keeps it free of any engine
		/// object access.
		/// </summary>
		public Keeru (){
			stepAngle = Quaternion.AngleAxis(5, Vector3.up);
		}

    	/// <summary>
    	/// Runs as a coroutine: all references and initial states are set at once, and then control
    	/// stays false for 2 seconds before the player can act.
    	/// </summary>
    	public virtual IEnumerator Start() {
		
			// Needs an object named ExCanvas that carries ExSpeedLines in the scene; otherwise
			// Find returns null and this line throws.
			exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();

			energia = 100;
			delaytocharge = 3;
			

			// Every child lookup below is relative to this tagged object, so those children must
			// exist under it with these exact names.
			Player = GameObject.FindGameObjectWithTag("Player").transform;
			anim = GetComponent<Animation>();
			
			target = Player.transform.Find("target(Player)").gameObject;
			targetray = Player.transform.Find("targetray(Player)").transform;
			dasheffectobj = Player.transform.Find("DashNormal").gameObject;
			destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
			dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
			slideeefect = Player.transform.Find("effectslide").gameObject;
			
			
			if (speedbody == null)
			{
				speedbody = Player.transform.Find("BodyNormal").gameObject;
			}
			

			// Slots 2 and 3 hold the same objects as slots 0 and 1, so the four combo hits
			// alternate between two effect objects. The array must already have at least four
			// slots.
			punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
			punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
			punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
			punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
			punchseffects[0].active = false;
			punchseffects[1].active = false;
			
			
			// Start with full stagger resistance.
			resistencia = resistenciavalue;
			destroyedObj.active = false;
			
			dasheffectobj.active = false;

			slideeefect.active = false;

			dashantecipationeffect.active = false;
			
			// The dash clip sits below base layer 0, so other clips override it, while the power
			// punch on layer 3 overrides most base animations.
			anim["dash_001"].layer = -1;
			anim["PowerPunch"].layer = 3;
			
			control = false;
			yield return new WaitForSeconds (2);
			control = true;
		}
		
		
		/// <summary>
		/// Physics-step loop. It counts down every action timer, applies motion through
		/// transform.Translate in local space, and picks an animation from whichever timers are
		/// non-zero.
		/// </summary>
		public virtual void FixedUpdate (){
		
			// Life and energy are written to PlayerPrefs on every physics step, where other code
			// can read them.
			PlayerPrefs.SetInt("Vida", vida);
			PlayerPrefs.SetFloat("Energia", energia);
			

			myTransform = transform;
			
			// Pins the character to one fixed height, whatever the physics or translations did;
			// any vertical movement is discarded.
			float StaticHeigth = -1.53f;
			float heigth = transform.position.y;
			
			heigth = StaticHeigth;
			
			transform.position = new Vector3(transform.position.x, heigth, transform.position.z);
			
			// Zeroes the x and z components of the rotation quaternion, leaving the character
			// turning only about the vertical axis.
			Quaternion rotationZ = transform.rotation;
			rotationZ.z = 0;
			transform.rotation = rotationZ;
			Quaternion rotationX = transform.rotation;
			rotationX.x = 0;
			transform.rotation = rotationX;
			
			// Local copy that the dash ray loop rotates step by step; it starts again from
			// targetray.forward on every physics step.
			Vector3 Down = targetray.forward;
			
			RaycastHit hit = new RaycastHit();
			
			//get the keyboard input for direction & SPEED
			float translationX = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
			float translationZ = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
			
			// Input already scaled by deltaTime and speed. It is used only for direction checks
			// and LookRotation; actual movement is a forward Translate.
			movement = new Vector3(translationX * Time.deltaTime * speed, 0, translationZ * Time.deltaTime * speed);
		
			
			clossestenemy closslist = GetComponent<clossestenemy>();
			
			// While invulnerable, the hit, fall and dash clips go up to layers 9 and 10 so they
			// can't be overridden; the other branch puts them back down.
			if (invuneravel > 0){
			
				anim["caido_001"].layer = 9;
				anim["HitImpact"].layer = 10;
				anim["Hit"].layer = 10;
				anim["Hit_001"].layer = 10;	
				anim["dash_001"].layer = 10; //ultima animação priority-top
		
			}
			if (invuneravel <= 0){
				anim["caido_001"].layer = 0;
				anim["HitImpact"].layer = 0;
				anim["Hit"].layer = 0;
				anim["Hit_001"].layer = 0;	
				anim["dash_001"].layer = -1; //ultima animação priority-top
			}
			
			//Recarga do Power
		
			
			// Timer de energia recarregando.
			if (!charge && energia < 100){
				
				// Counts down while energy is below 100 and not charging. For example, after a
				// kiblast at 80 energy, the wait is 3 seconds before recharging starts.
				delaytocharge = delaytocharge - Time.deltaTime;
				
				if (delaytocharge < 0){
					charge = true;
					delaytocharge = 3;
				}				
				
			}
			
			// 15/2 gives 7.5 energy per second, so filling up from 0 to 100 takes about 13.3
			// seconds after the 3-second delay.
			if (charge) energia = energia + (Time.deltaTime * 15 / 2);
			
			if (energia > 100) {
				charge = false;
				energia = 100;
			}
			// Timer de energia recarregando.
			
			if (energia < 0){
				// Running out of energy also releases the dash hold, so the dash ends on a later
				// step.
				energia = 0;
				pressed1 = false;
			}
			
			//Recarga do Power
			
			if (vida <= 0){
				// The object is destroyed one second later, and in the meantime the destroyed
				// branch below plays the impact and pushes it back.
				StartCoroutine(MenosVida());
				destroyed = true;
			}
			
			// Caps life at 6, which also limits the +2 from a life fruit.
			if (vida >= 6) vida = 6;
			// Once set, this flag is never cleared, so the character stays out of control until
			// MenosVida destroys it.
			if (destroyed){
				control = false;
				 
				anim.CrossFade("HitImpact", 0.3f);
				destroyedObj.active = true;
				transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);
			}

			if (!destroyed){
				// The distance to the tagged Player is stored here but not used anywhere in this
				// class.
				dist = Vector3.Distance(myTransform.position, Player.position);
		    
				// Stagger overflow starts the knockdown: the fall timer and invulnerability both
				// start, and resistance refills right away for after the get-up.
				if (resistencia < 0){
					Debug.Log("aaaaaa");	
					recomporresisttimer = resistenciacooldown;
					resistencia = resistenciavalue;
					invuneravel = invunecooldown;
				}
				
				
				if (recomporresisttimer > 0){
					
					// With resistenciacooldown at 4, for example, the fallen pose is forced from 3
					// seconds down to 1 second remaining.
					if (recomporresisttimer > 1 && recomporresisttimer < 3){
						anim.CrossFade("caido_001", 0.3f);	
					}
					
					recomporresisttimer = recomporresisttimer - Time.deltaTime;
					}
				
				if (recomporresisttimer < 0) recomporresisttimer = 0;
				
				// Invulnerability cancels any attack and the dash animation while it counts down.
				if (invuneravel > 0){
					atacando = false;
					anim.Stop("dash_001");
					invuneravel = invuneravel - Time.deltaTime;
					}
				
				if (invuneravel < 0) invuneravel = 0;
				
				
				// The get-up animation plays during the last second of invulnerability.
				if (invuneravel > 0 && invuneravel < 1){
					anim.CrossFade("levantar", 0.3f);	
				}
				
				
					
				// Post power punch drift runs even without control, but only when not destroyed.
				if (afterPP > 0){
					anim.Stop("dash_001");
					transform.Translate(Vector3.forward * (speed/3) * Time.deltaTime);
					afterPP = afterPP - Time.deltaTime;
				}
				
				if (afterPP < 0) afterPP = 0;
				
				
				/////////CONTROLE DE MOVIMENTAÇÃO DO PLAYER!!!!!
				if (control){
				
					// Like the other timers, it counts down only while control is true, so stun
					// time also freezes these countdowns.
					if (inattacktimer > 0) inattacktimer = inattacktimer - Time.deltaTime;
					if (inattacktimer < 0) inattacktimer = 0;
					
					if (invuneravel == 0){
						// The forward drift of the combo is skipped while invulnerable, but the
						// timer still stays unchanged until then.
						if (combotimer > 0){
							anim.Stop("dash_001");
							transform.Translate(Vector3.forward * (speed/3) * Time.deltaTime);
							combotimer = combotimer - Time.deltaTime;
						}
					}				
					if (combotimer < 0) combotimer = 0;			
				
					// During a kiblast the character may still turn toward the stick, and the
					// clossestenemy component is told a special move is active.
					if (kiblasttimer > 0){
						if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
						
						kiblasttimer = kiblasttimer - Time.deltaTime;

						closslist.especial = true;
					}
					
					if (kiblasttimer < 0 ){
						atacando = false;
						kiblasttimer = 0;

					closslist.especial = false;
					}
				
//------------
					if (dashantecipationtimer > 0){
						// The dash windup runs for the 0.3 seconds Update sets on pressing Dash;
						// the dash itself waits for this to reach zero.
						anim.CrossFade("dashantecipation", 0.3f);
						anim["dashantecipation"].speed = 1;
					anim.Stop("pose_004");
						dashantecipationtimer = dashantecipationtimer - Time.deltaTime;
						dashantecipationeffect.active = true;
					}

					if (dashantecipationtimer < 0){
						dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
					}
//------------
				

					if (invuneravel == 0 && pressed1 == true && dashtimer > 0 && dashantecipationtimer == 0)
					{
						
						// An active dash drains gastoEnergy[2] energy per second, keeps super
						// armour topped up and pushes forward at dashspeed.
						energia = energia - (Time.deltaTime * gastoEnergy[2]);
						
						anim.Stop("pose_004");
						Berserker = Berserkercooldown;
				
						dasheffectobj.active = true;
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						
						if (!atacando) anim.CrossFade("dash_001", 0.3f);
						
						int go = 0;
						
						posplayer = Player.position;
						newdist = Vector3.Distance(transform.position, posplayer);
						
						// Casts 11 rays spaced 5 degrees apart, fanning through 50 degrees on one
						// side of targetray's forward axis. Only the first hit starts a power
						// punch, because go stops any later hits in the same step.
						for (int r=0; r<11; ++r)
						{
							
							Debug.DrawRay(targetray.position, Down * raydist, Color.green);
							if (go == 0 && Physics.Raycast(targetray.position , Down, out hit, raydist, layermask))
							{
								anim.Stop("dash_001");
								StartCoroutine(AttackPunch());
								go = 1;	
							}
							Down = stepAngle * Down;
						}
					}
					
					
					// Once Dash is no longer held and no especial is running, the dash is
					// scheduled to end via the negative-timer cleanup below.
					if (!pressed1 && especialtimer == 0){
						dashtimer = -0.1f;
					}
					
					// Dash cleanup: super armour, effect and wait are reset, and the timer goes
					// back to idle.
					if (dashtimer < 0){
						Berserker = 0;
						dasheffectobj.active = false;
						wait = 0;
						dashtimer = 0;
					}
					
					if (especialtimer > 0){
						// During an especial, turning toward the stick is allowed only in its
						// first second, while especialtimer is still above especialcooldown minus
						// 1.
						if (especialtimer > (especialcooldown - 1) && movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
						
						especialtimer = especialtimer - Time.deltaTime;
						closslist.especial = true;
					}
					
					if (especialtimer < 0){
						atacando = false;
						especialtimer = 0;
					closslist.especial = false;
					}
					

					// Super armour clears any invulnerability on every step, which also stops
					// knockdown animations from taking over.
					if (Berserker > 0)
					{
						invuneravel = 0;
						Berserker = Berserker - Time.deltaTime;		
					} 
					if (Berserker < 0) Berserker = 0;
					
					
					// Backward hop at normal speed while the timer runs.
					if (jumpbacktimer > 0){
						jumpbacktimer = jumpbacktimer - Time.deltaTime;
						anim.CrossFade("jumpBack", 0.3f);
						
						transform.Translate(-Vector3.forward * Time.deltaTime * speed);
					}

					
				if (jumpbacktimer < 0) jumpbacktimer = 0;
					
				}
				// MOVIMENTAÇÃO //
				
			}
			
			
			// Knockback from hits runs even when destroyed or without control.
			if (movetoback > 0){
				anim.Stop("dash_001");
				movetoback = movetoback - Time.deltaTime;
				transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);
				}
			
			if (movetoback < 0) movetoback = 0;
			
		
			// Free movement is allowed only when no attack, stun, windup, kiblast hold or
			// knockdown is in progress; the character always walks along its facing, which the
			// rotation block below turns toward the stick.
			if (control && !destroyed && !atacando && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0){
			
			
			
				if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0) {
					
					// Holding the stick re-arms the release timer, so letting go later triggers a
					// slide once.
					pressionaranalogico = true;
					release = 0;
			
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
				
				anim.Stop("pose_004");
				anim.Stop("levantar");
				
				if (afterPP == 0) anim.CrossFade("dash_001", 0.3f);
					} else {
						pressionaranalogico = false;
					}
				}
			

			// Timer de release do Analogico.
			if (release == 0 && pressionaranalogico == false){			//-----------

				// Fires once per release: release=1 keeps the timer from being re-armed on every
				// step until the stick is moved again.
				releasetimer = 0.5f;
				release = 1;
				}
			
			if(inattacktimer == 0 && releasetimer > 0){
			
			//------------
				slideeefect.active = true;
				anim.Stop("dash_001");
				// The stop-on-ground clip plays at triple speed, but only when no dash is running,
				// so a dash isn't interrupted by it.
				if (dashtimer == 0 ){
					anim.CrossFade("dashStopGround", 0.3f);
					anim["dashStopGround"].speed = 3;
				}
			//------------




				releasetimer = releasetimer - Time.deltaTime;
				}
			
			if(releasetimer < 0){
				slideeefect.active = false;
				releasetimer = 0;
			}
			
			
			// Turns to face the input direction when free to act; a zero vector is excluded
			// because LookRotation has no direction to use for it.
			if (control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero){ 
				transform.rotation = Quaternion.LookRotation(movement);
			}



			//-------------Animação dos idles-------------
			
			if (movement == Vector3.zero && !destroyed && invuneravel == 0 && inattacktimer == 0 && dashtimer == 0 && kiblasttimer == 0 && especialtimer == 0 && combotimer == 0 && releasetimer == 0){
				
				// Idle pose only when there is no input and every action timer is zero.
				anim.Stop("dash_001");
				anim.CrossFade("pose_004");
				 
			}
			
			
			
		}
		
		/// <summary>
		/// Reads input each frame and starts actions. Actions are started through timers and
		/// coroutines; FixedUpdate runs them.
		/// </summary>
		public virtual void Update (){
		
			
			if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast")){
				
				// Releasing Kiblast clears pressed, which lets free movement resume.
				pressed = false;
			}
			
			if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash")) {
					
				// Releasing Dash uses -0.1 so FixedUpdate's cleanup branch ends the dash on its
				// next step.
				dashtimer = -0.1f;
				pressed1 = false;
			}
				
			if (!destroyed && invuneravel == 0){
			
				
				if (control && invuneravel == 0){
					
				
				/*---------------DASH-----------------------------*/
				//---------------------------
					
					
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash")) {
						// Each press starts a 0.3-second windup. Because this runs every press,
						// mashing Dash restarts the windup.
						pressed1 = true;
						dashantecipationtimer = 0.3f;
					}
					
				
				// Holding Dash with any energy left arms the dash; if the button isn't held, the
				// hold flag is cleared so the dash can't start.
				if (dashtimer == 0 && energia > 0){
				
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash")){	
						
						dashtimer = dashcooldown;
						
					} else {
						pressed1 = false;
					}
				}
				
				/*-------------------------------------------------*/
				
				
				/*-------------- PUNCH/COMBO ----------------------*/
				
				if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0){
					// Holding Attack chains combos, since a new one starts as soon as combotimer
					// and inattacktimer both reach zero.
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || 
					UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack")){
						
						
						StartCoroutine(Combo());	
					  
					}
					
				}
				
				/*-------------------------------------------------*/
				
				
				/*---------------- KIBLAST-------------------------*/
				
				if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20){
					// Needs 20 energy to start, but the amount actually taken is gastoEnergy[1],
					// after the cast delay.
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast")){
						//---------------------------
						//adiciona essa linha de código para a regeneração começar a funcionar depois que você perder todo o seu poder. 
						//O padrão ao perder todo o seu poder é aguardar 3 segundos para começar a recarregar
						//---------------------------.
					
						charge = false;
						
						//---------------------------  
						
						
						pressed = true;	
						
						// Fires repeatedly while the button is held, once each time kiblasttimer
						// returns to zero.
						StartCoroutine(Kiblast());
						
					}
				
					}
				/*-------------------------------------------------*/


				/*---------------- ESPECIAL--------------------------*/
				
				
				
				if (dashtimer == 0 && especialtimer == 0 && energia >= 50){
					// Needs 50 energy and a fresh press, so holding the button does not repeat it.
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial")){
						
						//---------------------------
						//adiciona essa linha de código para a regeneração começar a funcionar depois que você perder todo o seu poder. 
						//O padrão ao perder todo o seu poder é aguardar 3 segundos para começar a recarregar
						//---------------------------.
					
						charge = false;
						//---------------------------
						 
						StartCoroutine(Especial());
					}
				
				}
				/*-------------------------------------------------*/
				
				
				//----------------------PAUSE------------------------

				if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause")){
						// Debug.Break pauses the Editor player; outside the Editor it has no
						// effect.
						Debug.Break();	
				}
				//---------------------------------------------------
				
				}




			}
		}
		
		/// <summary>
		/// Runs as a coroutine so the punch reaction can wait one second before control is given
		/// back.
		/// </summary>
		public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger) {
			
			// Each call starts at zero, so hits only blocks a second damage branch within this one
			// trigger event.
			int hits = 0;

			//Mata o player se ele cair na água!!
			if (colliderTrigger.gameObject.tag == "DeadZone"){
				// Falling into a dead zone destroys the object after a second; life is not
				// changed.
				StartCoroutine(MenosVida());
			}
			//=-=

			if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit"){
				// Life fruit gives +2 even when invulnerable; FixedUpdate caps the result at 6.
				vida = vida + 2;
			}
		
			if (invuneravel == 0){
                
                
				// Enemy punch: ignored under super armour or while scapetimer runs. Life drops
				// now, but the 4 resistance is taken only after the one-second stun. For example,
				// with resistenciavalue 6 the second punch takes it to -2, which triggers a
				// knockdown.
				if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy" ){

						control = false;
						combotimer = 0;
					
						if (resistencia > 0) anim.CrossFade("Hit_001", 0.3f);
						if (resistencia <= 0){
							anim.CrossFade("caidopreaction", 0.3f);
							StartCoroutine(Groundeffect());
						}
					
						vida-=1;
						//Hit
						hits += 1;	
 
						// Control is withheld for one second, which also pauses the countdowns
						// that FixedUpdate runs only under control.
						yield return new WaitForSeconds (1);
                 
						control = true;
						resistencia-=4;

						movetoback = movetobackcooldown[0];
	
				}
			
			
				// Enemy kiblast: a lighter hit taking 1 resistance and 1 life with no stun, and
				// the same knockback as a punch.
				if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy"){
					
					if (resistencia > 0) anim.CrossFade("Hit");
					if (resistencia <= 0){
						anim.CrossFade("caidopreaction", 0.3f);
						StartCoroutine(Groundeffect());
					}
					
						resistencia-= 1;
						vida-=1;
						//Hit
						hits += 1;
					
					movetoback = movetobackcooldown[0];
				}
			
				// Enemy especial cuts through super armour and escape: every running action and
				// dash hold is cancelled before the damage is taken.
				if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy"){
				
					dashtimer = 0;
					combotimer = 0;
					especialtimer = 0;
					kiblasttimer = 0;
					scapetimer = 0;
					
					pressed = false;
					pressed1 = false;
					
					dasheffectobj.active = false;
					Berserker = 0;
					
				
					if (resistencia > 0){ 
						anim.CrossFade("HitImpact", 0.3f);
						StartCoroutine(Groundeffect());
					}
					resistencia-=4;
					
					vida-=1;
					//Hit
					hits += 1;
					
					movetoback = movetobackcooldown[1];
				
				}
			}
		}
		
		
		/// <summary>
		/// Four-hit punch chain. The timers are set first so that FixedUpdate drifts forward and
		/// blocks other actions for combocooldown seconds.
		/// </summary>
		public virtual IEnumerator Combo (){

			combotimer = combocooldown;
			
			inattacktimer = combotimer;
			
			int randanim = 0;
			
			if (control && invuneravel == 0){
				
				// The combo hit object is parented to the character so it moves with it.
				var combo = (GameObject) Instantiate(comboObj,target.transform.position, target.transform.rotation);
				combo.transform.parent = transform;	
			}
			
			
				// Each hit plays its clip at 5x speed, shows its effect after 0.1 seconds and
				// hides it 0.1 seconds later. A hit is skipped if the character has been destroyed
				// or made invulnerable by then.
				for (int r=0; r < 4; ++r)
				{
					if (!destroyed && invuneravel == 0){
						
						// The normal body object is hidden during the punches and shown again
						// after the loop.
						speedbody.active = false;
					
					if (r == 0){
						anim.Play("SocoR_001", PlayMode.StopAll);
						anim["SocoR_001"].speed = 5;
						yield return new WaitForSeconds(0.1f);
						punchseffects[r].active = true;
					}
					if ( r == 1){
						anim.Play("SocoL_001", PlayMode.StopAll);
						anim["SocoL_001"].speed = 5;
						yield return new WaitForSeconds(0.1f);
						punchseffects[r].active = true;
					}
					if (r == 2){
						anim.Play("SocoR_001", PlayMode.StopAll);
						anim["SocoR_001"].speed = 5;
						yield return new WaitForSeconds(0.1f);
						punchseffects[r].active = true;
					}
					if (r == 3){
						anim.Play("SocoL_001", PlayMode.StopAll);
						anim["SocoL_001"].speed = 5;
						yield return new WaitForSeconds(0.1f);
						punchseffects[r].active = true;
					}

						yield return new WaitForSeconds(0.1f);
						punchseffects[r].active = false;
						Debug.Log(randanim);
						}
					}
				
				speedbody.active = true;
				
				// Int Random.Range leaves out the upper bound, so this picks 0 to 3.
				randomattack = UnityEngine.Random.Range(0,4);
			
			yield return new WaitForSeconds(0.5f);
			atacando = false;
			wait = 0;
				
		}
		
		/// <summary>
		/// Four random strikes 0.2 seconds apart; the first is always SocoR because randanim starts
		/// at 0 and is only re-rolled after each strike.
		/// </summary>
		public virtual IEnumerator Punchs(){
			
			combotimer = 0;
			
			int randanim = 0;
			
			if (control && invuneravel == 0){
				
				var combo = (GameObject) Instantiate(comboObj,target.transform.position, target.transform.rotation);
				combo.transform.parent = transform;	
			}
			
			
				for (int r=0; r<4; ++r)
				{
					
					if (randanim == 0){
							anim.CrossFade("SocoR");
						anim["SocoR"].speed = 5;
					}
					if ( randanim == 1){
							anim.CrossFade("SocoL");
						anim["SocoL"].speed = 5;
					}
					if (randanim == 2){
							anim.CrossFade("ChuteR");
						anim["ChuteR"].speed = 5;
					}
					if (randanim == 3){
						anim.CrossFade("ChuteL");
						anim["ChuteL"].speed = 5;
					}
				
					
					
					
					yield return new WaitForSeconds(0.2f);
					
				
					randanim = UnityEngine.Random.Range(0,4);	
				}
				
				randomattack = UnityEngine.Random.Range(0,4);
			
			yield return new WaitForSeconds(0.5f);
			atacando = false;
			wait = 0;
				
		}
		
		
		/// <summary>
		/// The cast animation plays at once, but the projectile and the energy cost wait until
		/// kiblastcooldown has passed.
		/// </summary>
		public virtual IEnumerator Kiblast(){
			
			
			anim.CrossFade("Kiblast", 0.3f);
			anim["Kiblast"].speed = 1;
			
			kiblasttimer = kiblastcooldown;
			
			inattacktimer = kiblastcooldown;
			
			yield return new WaitForSeconds(kiblastcooldown);
			
			if (control && invuneravel == 0){
			
			Instantiate(kiblastObj,target.transform.position, target.transform.rotation);
				// Energy is taken only if the shot actually fires, so a hit during the cast costs
				// nothing.
				energia = energia - gastoEnergy[1];
				
			}
			
			randomattack = UnityEngine.Random.Range(0,4);
				
			wait = 0;
		}
		
		/// <summary>
		/// Grants super armour right away for the cast, then after 0.5 seconds launches the
		/// projectile and takes the energy cost.
		/// </summary>
		public virtual IEnumerator Especial(){
			
			Berserker = Berserkercooldown;

			anim.CrossFade("KiBlastAssult_001", 0.3f);
			
			anim["KiBlastAssult_001"].speed = 2;
			
			especialtimer = especialcooldown;
			
			inattacktimer = especialcooldown;
			
			//Ele Faz o animação mas estamos esperando por 0.5 segundos
			yield return new WaitForSeconds(0.5f);
			//Depois que ele faz a animação ele lança a bola de Energia!! e desloca o character mais rápido!! 
			if (control && invuneravel == 0){

				//CONTROLA A VELOCIDADE DE MOVIMENTO E ROTAÇÂO
				exCanvas.ExActive();
			
				Instantiate(especialObj, target.transform.position, target.transform.rotation);
				
				//Tira Da sua energia em especial que esta na variavel gastoEnergy no index 3;
				energia = energia - gastoEnergy[3];
			}
			
			randomattack = UnityEngine.Random.Range(0,4);
				
			wait = 0;

		}
		
		
		/// <summary>
		/// After a one-second delay, starts super armour and a dash with its timers.
		/// </summary>
		public virtual IEnumerator Dash (){
			yield return new WaitForSeconds(1);	
			
			Berserker = Berserkercooldown;
			
			dashtimer = dashcooldown;
			
			inattacktimer = dashcooldown;
		}
		
		/// <summary>
		/// Triggered by the dash ray sweep: clearing pressed1 and dashtimer stops the dash loop,
		/// and afterPP then carries the character forward.
		/// </summary>
		public virtual IEnumerator AttackPunch (){
		
			pressed1 = false;
			
			dashtimer = 0;
			
			anim.CrossFade("PowerPunch");
			anim["PowerPunch"].speed = 2;
			
			if (control && invuneravel == 0) {
				Instantiate(dashObj,target.transform.position, target.transform.rotation);
			}
			
			
			// Starts the post-punch forward slide that FixedUpdate runs.
			afterPP = afterPPcooldown;
			
			yield return new WaitForSeconds(0.5f);	
			
			atacipationactiontime = 0;
			
			atacando = false;
			
			wait = 0;
			
			
			
			dasheffectobj.active = false;
			
			randomattack = UnityEngine.Random.Range(0,4);
		}
		
		/// <summary>
		/// Destroys this whole GameObject after one second, with no other cleanup.
		/// </summary>
		public virtual IEnumerator MenosVida() {
			
			yield return new WaitForSeconds(1);
			Destroy(gameObject);
			
		}
		
		/// <summary>
		/// Spawns the ground impact effect one second after a knockdown hit, at the character's
		/// position at that time.
		/// </summary>
		public virtual IEnumerator Groundeffect(){
			yield return new WaitForSeconds(1f);
			Instantiate(groundeffect, transform.position, transform.rotation);
		}
    public virtual void Main() {
    }
}
