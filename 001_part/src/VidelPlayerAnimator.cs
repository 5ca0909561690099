/*
 * Drives a player-controlled fighter. Update reads buttons and starts attack coroutines;
 * FixedUpdate counts down the per-action timers those coroutines set, moves and turns the body,
 * regenerates energy and mirrors timer values into the CharacterAnimator on the same object. Each
 * action is a float timer that is positive while active. When a countdown overshoots below zero, a
 * matching branch snaps it to zero and undoes that action's effects. OnTriggerEnter turns enemy
 * impulse triggers into life and resistance loss plus knockback. FixedUpdate depends on the Player
 * children that Start looks up.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class VidelPlayerAnimator : MonoBehaviour {
	
	
	public bool 		control;
	public bool 		atacando = false;
	public int 			vida;
	public float 		energia;
	public float 		delaytocharge;
	public bool 		charge = false;
	/// <summary>
	/// Energy costs by index: 1 per ki blast, 2 per second of dashing, 3 per special.
	/// </summary>
	public 	int[]			gastoEnergy;
	
	
	public  Transform   Player;
	public  Transform   myTransform; 
	public  Animator 	anim;

    /// <summary>
    /// Seconds of invulnerability left; while above zero, FixedUpdate cancels atacando and most
    /// input and movement checks are skipped, and a positive Berserker forces it back to zero each
    /// step.
    /// </summary>
    public  float       invuneravel = 0;
    public  float       invunecooldown;


    /// <summary>
    /// Enemy hits subtract from resistencia; once it drops below zero, FixedUpdate refills it from
    /// resistenciavalue and grants invunecooldown seconds of invulnerability.
    /// </summary>
    public  int         resistencia;
    public  int         resistenciavalue;
    public  float       recomporresisttimer          = 0;
    public  float       resistenciacooldown;

    public float speed;
	public float rotspeed;
	public float dashspeed;
	
	public GameObject 	target;
	public Transform 	targetray;
	public float raydist;

	/// <summary>
	/// Attack lock set by Combo, Kiblast and Especial; while above zero it blocks walking, stick
	/// turning and starting another combo or ki blast.
	/// </summary>
	public float 		inattacktimer 		= 0;
	public float 		combotimer 			= 0;
	public float 		combocooldown 		= 0;
	public GameObject 	comboObj;
	
	public float 		dashtimer 			= 0;
	public float 		dashcooldown 		= 0;
	public GameObject   dashObj;
	public GameObject   dasheffectobj;

	public float 		afterPP 			= 0;
	public float		afterPPcooldown 	= 0;
	
	public float		kiblasttimer 		= 0;
	public float 		kiblastcooldown 	= 0;
	public GameObject 	kiblastObj;
	
	public float 		especialtimer 		= 0;
	public float 		especialcooldown 	= 0;
	public GameObject 	especialObj;


	public 	float			FEagleKick			= 0;
	public 	GameObject		FEagleKickObj;

	public float 		movetoback          = 0;
	/// <summary>
	/// Knockback durations: index 0 for punch and ki blast hits, index 1 for special hits.
	/// </summary>
	public  float[]         movetobackcooldown;
	public float movetobackforce;

    public float rodaraocolidirTime          = 0;
    public float rodaraocolidirCooldown;

    
    public float atacipationactiontime = 0;
	public float[]	atacipationactioncooldown;
	
	public int 			wait = 0;

	
	public float scapetimer 			= 0;
	public float scapecooldown 			= 0;
	
	public float jumpbacktimer 			= 0;
	public float jumpbackcooldown 		= 0;
	
	public float slide					= 0;
	public float slidecooldown			= 0;

	public float Berserker				= 0;
	public float Berserkercooldown		= 0;
	
	public	bool		destroyed			= false;
	public	GameObject 	destroyedObj;

	public  float 		dist;
	public  float       distMax;
	public  float       distMin;
	public  bool 		pressed 			= false;
	public  bool 		pressed1			= false;
	public  int 		randomattack;	
	
	public LayerMask layermask;
	/// <summary>
	/// Turn between the 11 dash probe rays, 5 degrees about the vertical each, so the sweep spans
	/// 50 degrees from targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);	
	public  Vector3   InitialRotaion;
	public  Vector3   poss;
	public  Vector3   pointtomove;
	public  float 	disttopoint;
	public float 	rot;
	public  Vector3   posplayer;
	public  float 	newdist;
	public  Vector3   movement;
	
	public GameObject groundeffect;
	public GameObject[] punchseffects;
	
	public GameObject speedbody;
	public bool 		pressionaranalogico;
	/// <summary>
	/// Slide after stick release: release is 0 while the stick is held, so the first step without
	/// input starts a 0.5 s releasetimer and sets release to 1, firing once per release.
	/// </summary>
	public float 		releasetimer 				= 0;
	public int 			release 					= 0;
	public GameObject   slideeefect;

	public float 		dashantecipationtimer 		= 0;
	public int 			dashantecipation 			= 0;
	public GameObject 	dashantecipationeffect;

	public GameObject	morteControll;

	public ExSpeedLines	exCanvas;

	public float 		clossestenemyTime			= 0;
	/// <summary>
	/// Hits counted in the current 0.05 s window of OnTriggerEnter; while nonzero, further hits and
	/// LifeFruit pickups are ignored.
	/// </summary>
	public int hits = 0;
	/// <summary>
	/// Finds the scene objects this component drives, hides the effect objects, starts with full
	/// energy and resistance, and keeps control off for the first two seconds.
	/// </summary>
	public IEnumerator Start(){

        FEagleKickObj.active = false;
        
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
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
		
		// Slots 2 and 3 reuse the right and left punch objects of slots 0 and 1, so Combo's four
		// hits alternate the two effects.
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
		yield return new WaitForSeconds(2);
		control = true;
		
	}
	public	void FixedUpdate(){
		// Mirrors the action timers into CharacterAnimator each physics step; slots 8 and 9 both
		// carry the knockback timer.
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
		
        

		// Life and energy are written to PlayerPrefs every step.
		PlayerPrefs.SetInt("Vida",vida);
		PlayerPrefs.SetFloat("Energia",energia);

				
		myTransform = transform;
		Vector3 fwd = targetray.forward;
		RaycastHit hit;
		float h = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
		float v = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");

				// Only the direction of this vector faces the body, and its magnitude goes to the
				// animator; walking speed does not scale with stick tilt.
				movement = new Vector3(h * Time.deltaTime * speed, 0, v * Time.deltaTime * speed);


		clossestenemy clossestenemy = GetComponent<clossestenemy>();   
     
		// Pins the body to a fixed height and clears the x and z components of its rotation
		// quaternion each step.
		float startpos = -1.53f;
		Vector3 position = transform.position;
		position.y = startpos;
		transform.position = position;
		Quaternion rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.x = 0;
		transform.rotation = rotation;


		// Regeneration: after 3 s below 100 without charging, charge turns on and energy rises 7.5
		// per second until it passes 100. From 50 that is 3 s of delay, then about 6.7 s to
		// refill; Kiblast and Especial turn charge off, so the delay runs again.
		if(!charge  && energia < 100){
			delaytocharge -= Time.deltaTime;
			if(delaytocharge < 0){
				charge = true;
				delaytocharge = 3;
			}
			
		}
		if(charge){
			energia += Time.deltaTime * 15/2;	
		}
		if(energia > 100){
			charge = false;
			energia = 100;
		}
		
		
		// Running dry ends a held dash: clearing pressed1 lets the dashtimer reset below take
		// effect.
		if(energia < 0){
			energia = 0;
			pressed1 = false;
		}
		
		// Out of life: destroyed stops control and pushes the body back until MenosVida removes it
		// one second later.
		if(vida  <= 0){
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		
		// LifeFruit can raise life above the cap; this clamps it back to 6.
		if(vida >= 6)vida = 6;
		
		
		if(destroyed){
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if(!destroyed){
		dist = Vector3.Distance(myTransform.position, Player.position);
        // Resistance broken: refill it, start the recovery timer shown to the animator, and grant
        // invunecooldown seconds of invulnerability.
        if(resistencia < 0){
            Debug.Log("aaaaaa");
            recomporresisttimer      = resistenciacooldown;
            resistencia             = resistenciavalue;
            invuneravel             = invunecooldown;
        }
        
        if(recomporresisttimer > 0)recomporresisttimer -= Time.deltaTime;
        if(recomporresisttimer < 0)recomporresisttimer = 0;
		if(invuneravel > 0){
			atacando    = false;
			invuneravel -= Time.deltaTime;
		}
		
		if(invuneravel < 0)invuneravel = 0;
		
		
			// Forward drift at a third of walk speed after AttackPunch lands.
			if(afterPP > 0){
				transform.Translate(Vector3.forward * speed/3  * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			
			if(afterPP < 0)afterPP = 0;
			
			
			
			if(control){
				
				if(inattacktimer > 0)inattacktimer -= Time.deltaTime;
				
				if(inattacktimer < 0)inattacktimer = 0;
				
				
				// Combo pushes the body forward at a third of walk speed while its timer runs,
				// unless a hit made it invulnerable.
				if(invuneravel == 0 && combotimer > 0){
					transform.Translate(Vector3.forward * speed/3  * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				
				if(combotimer < 0)combotimer = 0;
				
			
				// While a ki blast winds up, the stick turns the body and clossestenemy.especial
				// stays set; the overshoot branch below clears the flag and atacando.
				if(kiblasttimer > 0){
					if(movement != Vector3.zero)transform.rotation = Quaternion.LookRotation (movement);
					kiblasttimer -= Time.deltaTime;
					clossestenemy.especial = true;
				}
				
				if(kiblasttimer < 0){
					atacando = false;
					kiblasttimer = 0;
					clossestenemy.especial = false;
				}
				
				
				// Dash anticipation: for 0.3 s after the Dash press, the effect shows and the dash
				// itself is held back.
				if(dashantecipationtimer >0){
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				
				if(dashantecipationtimer <0){
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
				
				
				// Active dash: drains gastoEnergy[2] per second and keeps Berserker topped up, so
				// punch and ki blast hits are ignored. Nothing here counts dashtimer down; it ends
				// on release, on empty energy or when a punch lands.
				if(invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0){
					energia -= Time.deltaTime * gastoEnergy[2];
					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						int teste = 0;
						posplayer = Player.position;
						newdist = Vector3.Distance(transform.position, posplayer);
						
						
					    // Sweeps 11 rays from targetray, each turned 5 degrees further, and starts
					    // AttackPunch on the first that hits the layer mask; teste limits it to
					    // one punch per step.
					    for(int i = 0; i < 11; i++)
				        {
				            Debug.DrawRay(targetray.position, fwd * raydist,Color.green);
				            if(teste == 0){
				            	if (Physics.Raycast (targetray.position, fwd, out hit, raydist,layermask)) {
				            		StartCoroutine(AttackPunch());
				                	teste = 1;
				            	}
				            }
				            fwd = stepAngle * fwd;
				        }
				        
				}
				
				
				// -0.1 instead of zero lets the branch below turn off the dash effect and reset
				// dashtimer to exactly zero. It waits while a special runs, which keeps its Berserker.
				if(!pressed1 && especialtimer == 0)dashtimer = -0.1f;
				
				
				// Dash end: clear Berserker and the effect, and return dashtimer to the zero that
				// lets Update start a new dash.
				if(dashtimer < 0){
					Berserker = 0;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0;
										
				}
				
			
					// Special: once more than one second of especialcooldown has passed, the 0.3 s
					// FEagleKick window lunges forward at twice dash speed. During the first
					// second (clossestenemyTime), the stick steers and clossestenemy.especial is
					// held on.
					if(especialtimer > 0){
						
						
						
						if(especialtimer < especialcooldown-1 && FEagleKick > 0){
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed * 2 );
						clossestenemy.especial = false;
						}
						
						if(clossestenemyTime < 0)clossestenemyTime = 0;
						
						if(clossestenemyTime > 0){
							clossestenemyTime -= Time.deltaTime;
							
				            if(movement != Vector3.zero)transform.rotation = Quaternion.LookRotation (movement);
				            
				            clossestenemy.especial = true;
						}
						
						especialtimer -= Time.deltaTime;
						FEagleKick -= Time.deltaTime;
					}
					
					if(especialtimer < 0){
						atacando = false;
						especialtimer = 0;
						clossestenemy.especial = false;
					}
					
					
					if(FEagleKick < 0)FEagleKick = 0;
					// Hides the kick object once its window has closed.
					if(FEagleKick == 0)FEagleKickObj.active = false;
					
				// Berserker time cancels invulnerability each step, so a dash or special keeps
				// input active right after a hit.
				if(Berserker > 0){							
					 invuneravel  = 0;
					 Berserker       -= Time.deltaTime;
					 
				}
				if(Berserker < 0){
					Berserker = 0;
				}
				
					// Jump back: retreat at walk speed while the timer runs.
					if(jumpbacktimer > 0){
						jumpbacktimer -= Time.deltaTime;
						transform.Translate(-Vector3.forward * Time.deltaTime * speed);				
					}
					
					if(jumpbacktimer < 0)jumpbacktimer = 0;
					

					
			}
		
		
		
		}		
		
		
		
		// Knockback runs regardless of control or destruction; when it ends, the animator hit
		// flags are cleared.
		if(movetoback > 0){
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		
		if(movetoback < 0){
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
		}
		
		
		
		
		// Walking: any stick input moves the body forward along its facing at full speed, and the
		// turn toward the stick happens at the end of the step. It is blocked while attacking,
		// invulnerable, holding Kiblast, attack-locked or in dash anticipation.
		if(control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0){
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0){
			pressionaranalogico = true;
			release = 0;
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
		
		}else{
			pressionaranalogico = false;
		}
		
		}
		
		if(release == 0 && !pressionaranalogico){
			releasetimer = 0.5f;
			release = 1;
		}
		
		// The slide effect plays only while no attack lock is active and turns off when
		// releasetimer overshoots zero.
		if(inattacktimer == 0 && releasetimer > 0){			
			slideeefect.active = true;
			
			releasetimer -= Time.deltaTime;
		}
		
		
		if(releasetimer < 0){	
			slideeefect.active = false;		
			
			releasetimer = 0;
		}
		
		
		// Faces the stick direction; with no input, the last heading is kept.
		if(control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)transform.rotation = Quaternion.LookRotation (movement);
		
	}
	public	void Update(){
		
		// Kiblast release is read before the destroyed and invulnerability checks, so pressed
		// clears even during a hit.
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast")){
			pressed  = false;
		}
		
		// Releasing Dash always ends the dash: -0.1 makes FixedUpdate's end branch clean up and
		// zero dashtimer.
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash")){
			dashtimer = -0.1f;
			pressed1 = false;
		}
		
		if(!destroyed && invuneravel == 0){
				
				
				if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast")){
					pressed  = false;
				}
				
				
				if(control && invuneravel == 0){
				
				
				
				// A fresh Dash press arms 0.3 s of anticipation before the dash moves; pressed1
				// marks the hold.
				if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash")){
						pressed1= true;
						dashantecipationtimer = 0.3f;
					}				
				
					
					// Holding Dash with any energy left loads dashtimer; without the button, the
					// press flag is dropped.
					if(dashtimer == 0 && energia > 0){
						if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash")){
							dashtimer = dashcooldown;										
						}else{
							pressed1 = false;
						}
					}
					
					// Holding Attack repeats the combo each time the combo and attack lock timers
					// reach zero.
					if(dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
				        if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack"))
					{
						StartCoroutine(Combo());
						}
						
					// A ki blast needs at least 20 energy and repeats while held; pressed blocks
					// walking until release.
					if(dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20){
						if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast")){
						charge = false;
						pressed = true;
						StartCoroutine(Kiblast());}
					}
					
					// A special needs 50 energy and a fresh press, and it stops regeneration.
					if(dashtimer == 0  && especialtimer == 0 && energia >= 50){												
							if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial")){
								charge = false;
							StartCoroutine(Especial());
						}
					}
					
					// Debug.Break pauses the editor.
					if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause")){
						Debug.Break();
					}
				
				}
					
		
		}
	
	}
	
	/// <summary>
	/// Runs as a coroutine. hits lets only the first damaging contact in a 0.05 s window count, and
	/// only the call that took the hit clears it. Punch and ki blast hits are skipped during
	/// Berserker or scape time; the special hit is not.
	/// </summary>
	public	IEnumerator OnTriggerEnter(Collider colliderTrigger) {
			int hitsBefore = hits;
			
			if(colliderTrigger.gameObject.tag == "DeadZone"){
				StartCoroutine(MenosVida());
			}
			
			// LifeFruit adds 2 life, which FixedUpdate caps at 6.
			if(hits == 0 && colliderTrigger.gameObject.name == "LifeFruit"){
				vida +=2;
			}
			
			
			if(invuneravel == 0){
				
				// Punch hit: control is off for one second, and the resistance loss and knockback
				// apply only after that wait.
				if(Berserker == 0 && scapetimer == 0 && hits == 0 &&  colliderTrigger.gameObject.name == "ImpulsePunchEnemy"){
					control = false;
					combotimer = 0;
					if(resistencia <= 0)StartCoroutine(Groundeffect());
					
					vida --;
					hits ++;
					GetComponent<CharacterAnimator>().hit1 = true;
					yield return new WaitForSeconds(1);
					control = true;
					resistencia -= 4;
					movetoback = movetobackcooldown[0];
				}
				
				// Ki blast hit costs 1 resistance and knocks back at once.
				if(Berserker == 0 && scapetimer == 0 && hits == 0 &&   colliderTrigger.gameObject.name == "ImpulseKiblastEnemy"){
					if(resistencia <= 0)StartCoroutine(Groundeffect());
					
					resistencia -= 1;
					vida --;
					hits ++;
					GetComponent<CharacterAnimator>().hit = true;
					movetoback = movetobackcooldown[0];
					
				}
								
				// Special hit cancels every running action and uses knockback slot 1.
				if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy"){
					dashtimer = 0;
					combotimer = 0;
					especialtimer = 0;
					kiblasttimer = 0;
					
					FEagleKick = 0;
					
					scapetimer = 0;
					pressed = false;
					pressed1 = false;
					dasheffectobj.active = false;
					Berserker = 0;
					
					
					
					if(resistencia > 0)StartCoroutine(Groundeffect());
					resistencia -= 4;
					
					vida --;
					hits ++;
					GetComponent<CharacterAnimator>().hitImpact = true;
					movetoback = movetobackcooldown[1];
				}
					
			}
			bool tookHit = hits > hitsBefore;
			yield return new WaitForSeconds(0.05f);
			if (tookHit) hits = 0;
	}
	
	/// <summary>
	/// Sets the combo and attack lock to combocooldown and spawns comboObj as a child. Each of four
	/// punch effects then shows for 0.1 s after a 0.1 s gap, with speedbody hidden; a punch is
	/// skipped if destroyed or invulnerable. That is about 0.8 s of punches plus 0.5 s before
	/// atacando clears.
	/// </summary>
	public IEnumerator Combo(){
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = 0;
		if(control && invuneravel == 0){
		    GameObject combo = Instantiate(comboObj, transform.position,  target.transform.rotation);
		    combo.transform.parent = transform;
		}
		
		for(int r=0; r<4; r++){	
			if(!destroyed && invuneravel == 0){		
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
		}
		speedbody.active = true; 
		
		
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		
		atacando = false;
		wait = 0;
		
	}

	
	/// <summary>
	/// Spawns comboObj at the target point, waits four 0.2 s beats and 0.5 s more, then clears
	/// atacando and wait.
	/// </summary>
	public IEnumerator Punchs(){
		
		combotimer = 0;
		int randanim = 0;
		
		if(control && invuneravel == 0){
		    GameObject combo = Instantiate(comboObj, target.transform.position,  target.transform.rotation);
		    combo.transform.parent = transform;
		}
		
		
		
		 for (int r=0; r<4; r++) {
		yield return new WaitForSeconds(0.2f);
		randanim = Random.Range(0, 4);
		}
		
		
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		
		atacando = false;
		wait = 0;	
		
		
	}

	/// <summary>
	/// The shot spawns, and energy is paid, after kiblastcooldown, only if control is held and not
	/// invulnerable, so a hit during the wind-up cancels both.
	/// </summary>
	public IEnumerator Kiblast(){
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		
		
		yield return new WaitForSeconds(kiblastcooldown);
		if(control && invuneravel == 0){
		    Instantiate(kiblastObj, target.transform.position,  target.transform.rotation);
		    energia -= gastoEnergy[1];
		}
		
		randomattack = Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// One-second wind-up with Berserker on, then the 0.3 s kick window, speed lines, kick object
	/// and special projectile; gastoEnergy[3] is paid only if still in control.
	/// </summary>
	public IEnumerator Especial(){
		clossestenemyTime = 1;
		
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		
		
		yield return new WaitForSeconds(1);
		FEagleKick = 0.3f;
		if(control && invuneravel == 0){
			exCanvas.ExActive();
			FEagleKickObj.active = true;
		    Instantiate(especialObj, target.transform.position,  target.transform.rotation);
		    energia -= gastoEnergy[3];
		}
		
		randomattack = Random.Range(0, 4);
		wait = 0;
		
		
	}

	/// <summary>
	/// After one second, sets Berserker and loads dashtimer and the attack lock with dashcooldown.
	/// </summary>
	public IEnumerator Dash(){
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;

			
		dashtimer = dashcooldown;

		inattacktimer = dashcooldown;
		
	}
	
	/// <summary>
	/// Ends the dash at once so the probe stops, flags the power punch for 0.5 s, spawns dashObj
	/// and starts the afterPP forward drift.
	/// </summary>
	public IEnumerator AttackPunch(){
		
		pressed1 = false;						
		dashtimer = 0;
		GetComponent<CharacterAnimator>().powerPunch = true;		
		
		if(control && invuneravel == 0){
			Instantiate(dashObj, transform.position,  target.transform.rotation);
		}
		
		afterPP = afterPPcooldown;
		
		yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		
		dasheffectobj.active = false;
		
		randomattack = Random.Range(0, 4);
		
	}

	
	/// <summary>
	/// Destroys this object one second later.
	/// </summary>
	public IEnumerator MenosVida(){
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
		
	}
	
	/// <summary>
	/// Spawns groundeffect at the current position one second later.
	/// </summary>
	public IEnumerator Groundeffect(){
		yield return new WaitForSeconds(1);
		Instantiate(groundeffect, transform.position,  transform.rotation);
	}
}
