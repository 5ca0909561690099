/*
 * Runs a player fighter that turns stick input into movement and buttons into timed attacks, with
 * energy, life and a knockdown meter. Update reads button edges and starts the Combo, Kiblast,
 * Especial and Dash coroutines. Those coroutines load timer fields that FixedUpdate counts down
 * each physics step. Any running timer blocks movement, turning and new attacks until it reaches
 * zero. OnTriggerEnter applies incoming hits and uses the hits counter to accept one hit per short
 * window. Start must finish its child lookups first, and input stays off for its first 2 seconds.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;
using Random = UnityEngine.Random;

[Serializable]
public class FreezaPlayerAnimator : MonoBehaviour {
	
	public bool control;
	public bool atacando;
	public int vida;

	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Read at index 1 (ki blast cost), index 2 (dash drain per second) and index 3 (special cost),
	/// so it needs at least four elements.
	/// </summary>
	public int[] gastoEnergy;
	
	
	public Transform Player;
	
	public Transform myTransform;
	public Animator anim;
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
	public float afterPP;
	public float afterPPcooldown;
	
	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;
	
	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;
	public GameObject especialObjAnim;
	
	public float movetoback;
	/// <summary>
	/// Index 0 is the knockback length after punch and ki blast hits; index 1 is the length after a
	/// special hit.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;

	public float rodaraocolidirTime;
	/// <summary>
	/// Number of rays fanned out in each dash step, each turned 5 degrees from the last by
	/// stepAngle; for example, 6 rays cover 0 to 25 degrees to the right of targetray.
	/// </summary>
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
	
	public bool pressed;
	public bool pressed1;
	public int randomattack;
	
	public LayerMask layermask;
	public Quaternion stepAngle = Quaternion.AngleAxis( 5 , Vector3.up);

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
	/// Start writes slots 0 to 3, so the array must already hold four elements from the inspector.
	/// </summary>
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

	
	public IEnumerator Start(){
		//Canvas
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		
			//status
		energia = 100;
		delaytocharge = 3;
		
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		
		//animações
		anim = GetComponent<Animator>();
		// Each named child must exist under the object tagged Player, or the chained .gameObject
		// call throws and Start stops before control is granted.
		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect  = Player.transform.Find("antecipationDash").gameObject;
		
		slideeefect  = Player.transform.Find("effectslide").gameObject;
		
		
		
		
		// Only looked up when no body object was assigned in the inspector.
		if(!speedbody){
			speedbody = Player.transform.Find("BodyNormal").gameObject;
		}
		
		// Slots 2 and 3 point at the same right and left objects as slots 0 and 1, so the four
		// combo hits alternate right, left, right, left.
		punchseffects[0]= Player.transform.Find("PunchsFreeza/PunchR").gameObject;
		punchseffects[1]= Player.transform.Find("PunchsFreeza/PunchL").gameObject;
		punchseffects[2]= Player.transform.Find("PunchsFreeza/PunchR").gameObject;
		punchseffects[3]= Player.transform.Find("PunchsFreeza/PunchL").gameObject;
		punchseffects[0].active=false;
		punchseffects[1].active=false;
		
		resistencia = resistenciavalue;
	
		destroyedObj.active=false;
		dasheffectobj.active=false;
		slideeefect .active=false;
		dashantecipationeffect.active=false;
		
		
		
		
		// Update and the movement code both need control, so the player is frozen for the 2-second
		// intro.
		control = false;
		
		yield return new WaitForSeconds(2);
		
		control = true;
	}
	
	/// <summary>
	/// Each physics step publishes state to the animator and PlayerPrefs, pins the body to the
	/// ground plane, regenerates energy, then, unless destroyed, ticks every action timer and
	/// applies movement.
	/// </summary>
	public void FixedUpdate(){
		
		//Animação
		
		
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
		
		
		
		
		// Written every step so other readers of PlayerPrefs see the current life and energy.
		PlayerPrefs.SetInt("Vida",vida);
		PlayerPrefs.SetFloat("Energia",energia);
		
		
		myTransform = transform;
		
		Vector3 forward = targetray.forward;
		RaycastHit hit = new RaycastHit();
		
		float inputLateral = CrossPlatformInputManager.GetAxis("Horizontal");
		float inputVertical = CrossPlatformInputManager.GetAxis("Vertical");
		
		// Scaled by deltaTime and speed, but only its direction and magnitude are used (facing and
		// animator); actual motion comes from Translate along the body's forward.
		movement = new Vector3(inputLateral * Time.deltaTime*speed, 0.0f, inputVertical * Time.deltaTime*speed);
		
		clossestenemy clossestenemytarget = GetComponent<clossestenemy>();
		
		float yy = -1.53f;
		transform.position = new Vector3(transform.position.x, yy, transform.position.z);
		
		// Zeroing the z and then the x components leaves only the y and w parts, so the body stays
		// upright.
		transform.rotation = transform.rotation = new Quaternion(transform.rotation.x,transform.rotation.y,0,transform.rotation.w);
		transform.rotation = transform.rotation = new Quaternion(0,transform.rotation.y,transform.rotation.z,transform.rotation.w);
		
		//recarregar energia
		
		if(charge == false &&energia < 100){
			delaytocharge = delaytocharge - Time.deltaTime;
			if(delaytocharge <= 0){
				charge = true;
				delaytocharge = 3;
			}
		}
		
		if(charge == true){
			energia = energia + Time.deltaTime*15/2;
		}
		
		if(energia >= 100){
			charge = false;
			energia = 100;
		}
		
		// Running out of energy clears pressed1, which ends a held dash on the next dash check.
		if(energia <= 0){
			energia = 0;
			pressed1= false;
			
		}
		
		// MenosVida destroys the object 1 s later; meanwhile destroyed blocks all actions.
		if(vida <= 0){
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		
		// Caps life at 6, which also limits LifeFruit's +2.
		if(vida >=6){
			vida = 6;
		}
		
		if(destroyed){
			control = false;
			destroyedObj.active =  true;
		
			transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);
			
			
			
			
		}
		
		if(!destroyed){
		dist = Vector3.Distance(myTransform.position, Player.position); 
		
		
		
		
		//controller
		
		
		
		if(resistencia < 0){
			Debug.Log("aaaaaa");
			
			recomporresisttimer = resistenciacooldown;
			resistencia = resistenciavalue;	
			
			invuneravel = invunecooldown;
			
		}
		
		if(recomporresisttimer > 0){
			recomporresisttimer = recomporresisttimer - Time.deltaTime;
		}
		if(recomporresisttimer <= 0){
			recomporresisttimer  = 0;
		}
		
		
		// While this runs, combo, dash, movement and turning all wait, because each of them checks
		// invuneravel == 0.
		if(invuneravel > 0){
			atacando = false;
			invuneravel = invuneravel - Time.deltaTime;
		
		}
		if(invuneravel <= 0){
			invuneravel = 0;
		}
		
		//ignorar controle
		if(afterPP > 0){
			transform.Translate(Vector3.forward*speed/3*Time.deltaTime);
			
			afterPP = afterPP - Time.deltaTime;
		}
		if(afterPP <= 0){
			afterPP = 0;
		}
		
		
		
		//comandos
		if(control == true){
		//em ataque
		if(inattacktimer > 0){
			inattacktimer = inattacktimer - Time.deltaTime;
		}
		if(inattacktimer <= 0){
			inattacktimer = 0;
		}
		
		//combooo
		
		if(invuneravel == 0){
		if(combotimer > 0){
		transform.Translate(Vector3.forward*speed/3*Time.deltaTime);
		combotimer = combotimer - Time.deltaTime;
		}
		if(combotimer <= 0){
			combotimer = 0;
		}
		}
		
		//kiblast
		if(kiblasttimer > 0){
			
			if(movement != Vector3.zero){
				transform.rotation = Quaternion.LookRotation(movement);
			}
			kiblasttimer = kiblasttimer - Time.deltaTime;
			clossestenemytarget.especial = true;
			
		}
		if(kiblasttimer <= 0){
			atacando = false;
			kiblasttimer = 0;
			clossestenemytarget.especial = false;
		}
		
		//dashantecipationtimer
		
		if(dashantecipationtimer > 0){
			dashantecipationtimer = dashantecipationtimer - Time.deltaTime;
			dashantecipationeffect.active = true;
		}
		if(dashantecipationtimer <= 0){
			dashantecipationtimer = 0;
			dashantecipationeffect.active  = false;
		}
		
		
		//dash
		if(invuneravel== 0){
			// Each dash step drains gastoEnergy[2] per second, so with 25 a full bar lasts 4 s.
			// Keeping Berserker topped up also keeps invuneravel at 0 and makes punch and ki blast
			// hits ignored.
			if(pressed1 == true && dashtimer > 0 && dashantecipationtimer == 0){
			energia = energia - Time.deltaTime*gastoEnergy[2];
				
				Berserker = Berserkercooldown;
				
				//dasheffect
				dasheffectobj.active = true;
				
				
				
				
				transform.Translate(Vector3.forward*Time.deltaTime*dashspeed);
				
				// i makes only the first ray that hits in this step start AttackPunch, while the
				// loop still finishes rotating forward.
				int i = 0;
				posplayer = Player.position;
				newdist = Vector3.Distance(transform.position,posplayer); 
				
				for(var x = 0; x<rodaraocolidirCooldown;x++){
					
					Debug.DrawRay(targetray.position, forward * raydist, Color.green);
					
					if(i == 0 &&  Physics.Raycast (targetray.position, forward, out hit ,raydist,layermask))
					{
						
						
						
						StartCoroutine(AttackPunch());
						
						i = 1;
					}
			
					forward = stepAngle * forward;
					
					
				}
				
			
			}
			// A negative value lets the check just below zero the timer and shut the dash effect
			// in the same step.
			if(pressed1 == false){
				dashtimer = -0.1f;
			}
			if(dashtimer <= 0){
				// Berserker survives the dash end while a special is running, because the special
				// depends on it.
				if(especialtimer == 0)
					Berserker = 0;
				dasheffectobj.active = false;
				wait = 0;
				dashtimer = 0;
				
				
			}
		
		}	
		
		//especial
		if(especialtimer > 0){
			
			
			// Especial sets this to 1, so the stick can steer the body only during the special's
			// first second.
			if(clossestenemyTime <= 0){
				clossestenemyTime = 0;
				
			}
			if(clossestenemyTime > 0){
				clossestenemyTime = clossestenemyTime - Time.deltaTime;
				
				
				 if(movement != Vector3.zero){
					transform.rotation = Quaternion.LookRotation(movement);
				}
				
				
			}
			
			
			especialtimer = especialtimer - Time.deltaTime;
			clossestenemytarget.especial = true;
			
		}
		if(especialtimer <= 0){
			atacando = false;
			especialtimer = 0;
			clossestenemytarget.especial = false;
		}
		// A positive Berserker keeps wiping invulnerability, and OnTriggerEnter skips punch and ki
		// blast hits while it runs.
		if(Berserker > 0){
			invuneravel = 0;
			Berserker = Berserker - Time.deltaTime;
		}
		if(Berserker <= 0){
			Berserker = 0;
			
		}
		
		//jumpback
		if(jumpbacktimer >0){
			jumpbacktimer = jumpbacktimer - Time.deltaTime;
			transform.Translate(-Vector3.forward*Time.deltaTime*speed);
		}
		if(jumpbacktimer <= 0){
			jumpbacktimer = 0;
		}
		
		
		}
		
		
		}
		
		//empurrar o personagem
		
		if(movetoback > 0){
			movetoback = movetoback - Time.deltaTime;
			
				
				transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);
		
			
		}
		if(movetoback <= 0){
			movetoback=0;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
		}
		
		//movimentação
		
		if(control == true)
		if(destroyed == false)
		if(atacando == false)
		if(invuneravel == 0)
		if(pressed == false)
		if(inattacktimer == 0)
		if(dashantecipationtimer == 0)
		if(inputLateral != 0 || inputVertical != 0){ 
			pressionaranalogico =true;
			
			release = 0;
			
		
			// Motion goes along the body's forward; the facing block below aims it at the stick
			// direction.
			transform.Translate(Vector3.forward*speed*Time.deltaTime);
			
		}else{
			pressionaranalogico =false;
		}
		
		//solta os analogicos e solta o botao do kitmitmidights
		if(release == 0 && pressionaranalogico == false){
			
			releasetimer = 0.5f;
			release = 1;
			
		}
		
		// The slide countdown pauses while an attack is in progress.
		if(inattacktimer == 0){
		if(releasetimer > 0){
			
			slideeefect.active = true;
			
			releasetimer = releasetimer - Time.deltaTime;
		}		
		}
		
		if(releasetimer <= 0){
			slideeefect.active = false;
			
			releasetimer = 0;
		}
		
		//direção para direção do movimento
		
		if(control == true)
		if(destroyed == false)
		if(invuneravel == 0)
		if(inattacktimer == 0){
			// The zero check avoids LookRotation on a zero vector.
			if(movement != Vector3.zero){
			transform.rotation = Quaternion.LookRotation(movement);
		    }
			
		}
		
		
		
		//slide
		
		if(movement == Vector3.zero){
		if(destroyed == false)
		if(invuneravel == 0)
		if(inattacktimer == 0)
		if(dashtimer == 0)
		if(kiblasttimer == 0)
		if(especialtimer == 0)
		if(combotimer == 0)
		if(releasetimer == 0){
			
			if(slide > 0){
				slide = slide - Time.deltaTime;
			}
			if(slide <= 0){
				slide = 0;
			}
			
		
		}
		}
	}
	
	
	
	/// <summary>
	/// Button edges are read here, per frame, because GetButtonDown and GetButtonUp hold for one
	/// frame only and a physics step could miss them.
	/// </summary>
	public void Update(){
		
		if(CrossPlatformInputManager.GetButtonUp("Kiblast")){
			pressed = false;
		}
		
		if(destroyed == false)
		if(CrossPlatformInputManager.GetButtonUp("Dash")){
			// Releasing Dash stops a dash even while invulnerable or without control, since this
			// sits outside those checks.
			dashtimer = -0.1f;
			pressed1 = false;
			
		}
		
		if(destroyed == false)
		if(invuneravel == 0){
		
		if(control && invuneravel == 0){
			//dash
			if(CrossPlatformInputManager.GetButtonDown("Dash")){
				pressed1 = true;
				dashantecipationtimer = 0.3f;
				
			}
			// While dashtimer is positive this is skipped, so holding the button starts Dash once;
			// its 1-second refresh keeps the dash alive.
			if(dashtimer == 0){
			if(energia > 0){
			if(CrossPlatformInputManager.GetButton("Dash")){
				dashtimer = dashcooldown;
				StartCoroutine(Dash());
			}else{
				if(pressed1 == true){
				pressed1 = false;	
				}
				
			}
			}
			}
			
			
			
			
			//Combo
			if(dashtimer == 0){
				if(inattacktimer == 0){
					if(combotimer == 0){
				
			if(CrossPlatformInputManager.GetButtonDown("Attack")){
				StartCoroutine(Combo());
				
			
				
			
			}
			}
			
			
			// Holding Attack repeats the combo. Combo sets inattacktimer right away, so checking it
			// again here keeps a press from starting a second combo in the same frame.
			if(inattacktimer == 0 && CrossPlatformInputManager.GetButton("Attack")){
				StartCoroutine(Combo());	
			}
			}
			}
			
			
			
			
			//Raio  
			
			if(dashtimer == 0){
			if(inattacktimer == 0){
			if(kiblasttimer == 0){	
			if(energia >=20){	
			if(CrossPlatformInputManager.GetButton("Kiblast")){
				charge = false;
				pressed = true;
				
				StartCoroutine(Kiblast());
			}
				}
				}
				}
				}
			
			
			
			//super 
			
			if(dashtimer == 0){
			if(especialtimer == 0){
			// Unlike the ki blast, the special needs a fresh press, not a held button.
			if(energia >= 50)	
			if(CrossPlatformInputManager.GetButtonDown("Especial")){
				charge = false;
				
				StartCoroutine(Especial());
			}
			}
			}
			if(CrossPlatformInputManager.GetButtonDown("Pause")){
				Debug.Break();	
			}
			}
		}
		}
	
	/// <summary>
	/// Runs as a coroutine so the punch reaction can pause; hits stays at 1 until the call that
	/// raised it resets it, blocking other hits meanwhile.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider colliderTrigger) {
		int hitsBefore = hits;
		// DeadZone ignores invulnerability and ends in MenosVida.
		if(colliderTrigger.gameObject.tag == "DeadZone"){
			StartCoroutine(MenosVida());
		}
		
		  //Life
		if(hits == 0 && colliderTrigger.gameObject.name == "LifeFruit") {
			
			vida = vida+2;
			
					}
		
		
		if(invuneravel == 0){
			
			
		
		//Careca   
		if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy") {
			control = false;
			combotimer = 0;
			if(resistencia <= 0){
			StartCoroutine(Groundeffect());
			}
			
			vida = vida-1;
			hits = hits+1;
			
			GetComponent<CharacterAnimator>().hit1 = true;
			
			
			yield return new WaitForSeconds(1);
			
			
			control = true;
			resistencia = resistencia - 4;
			movetoback = movetobackcooldown[0];
						
			
		}
		
		//Raio
		if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy") {
			if(resistencia <= 0){
			StartCoroutine(Groundeffect());	
			}
			
			resistencia = resistencia - 1;
			
			
			vida = vida-1;
			hits = hits+1;
			
			GetComponent<CharacterAnimator>().hit = true;
			
			
			movetoback = movetobackcooldown[0];
			
			
		}
		
		// A special hit ignores Berserker and scapetimer and cancels every action. Unlike the
		// other hits, it spawns the ground effect while the meter is still above zero.
		if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy") {
			
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			kiblasttimer = 0;
			scapetimer = 0;
			pressed = false;
			pressed1 = false;
			dasheffectobj.active = false;
			Berserker = 0;
			
			if(resistencia > 0){
			StartCoroutine(Groundeffect());
			}
			
			resistencia = resistencia - 4;
			
			
			vida = vida-1;
			hits = hits+1;
			
			
			GetComponent<CharacterAnimator>().hitImpact = true;
			
			movetoback = movetobackcooldown[1];
		}
		}
		
		// Recorded before the wait so that only a call that counted a hit resets hits.
		bool raised = hits > hitsBefore;
		yield return new WaitForSeconds(0.05f);
		
		if(raised)
		hits = 0;
	}
	
	/// <summary>
	/// Locks actions for combocooldown and spawns the combo object as a child so it follows the
	/// player. It then plays four punches of 0.2 s each, each shown after 0.1 s and hidden after
	/// another 0.1 s. A punch is skipped if the player is hit or destroyed at that point.
	/// </summary>
	public IEnumerator Combo(){
		combotimer = combocooldown;
		inattacktimer = combotimer;
		
		int randanim = 0;
		
		if(control == true){
		if(invuneravel == 0){
			
		 GameObject combo = Instantiate(comboObj, transform.position, target.transform.rotation) as GameObject;
		combo.transform.parent = transform;
		}
		}
		
		for(var r=0;r<4;r++){
		if(destroyed == false)	
		if(invuneravel == 0){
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
			
		randomattack = Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;	
		
	}
	
	/// <summary>
	/// Spawns the combo object at the target's position, waits four 0.2 s beats, then clears
	/// atacando after 0.5 s.
	/// </summary>
	public IEnumerator Punchs(){
		
		combotimer = 0;
		
		int randanim = 0;
		
		if(control == true){
		if(invuneravel == 0){
		
		GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
		combo.transform.parent = transform;}
		}
		for(var r=0;r<4;r++){
		
		yield return new WaitForSeconds(0.2f);
		
		randanim = Random.Range(0,4);
		}
		
		randomattack = Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;	
		
	}
	
	
	
	/// <summary>
	/// The shot fires only after the full wind-up, and only if control remains and no hit landed;
	/// otherwise no energy is spent. A cost larger than the remaining energy is clamped to 0 by
	/// FixedUpdate.
	/// </summary>
	public IEnumerator Kiblast(){
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		
		yield return new WaitForSeconds(kiblastcooldown);
		if(control == true){
		if(invuneravel == 0){		
		Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		energia -= gastoEnergy[1];
		}
		}
		randomattack = Random.Range(0,4);
		
		wait = 0;
		
	}
	
	/// <summary>
	/// Berserker is set before the 1-second wind-up so punch and ki blast hits are ignored. The
	/// special fires, with speed lines and its energy cost, only if control remains and the player
	/// is not invulnerable.
	/// </summary>
	public IEnumerator Especial(){
		clossestenemyTime = 1;
		especialObjAnim.active = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		
		yield return new WaitForSeconds(1);
		if(control == true){
		if(invuneravel == 0){		
		exCanvas.ExActive();
		
		Instantiate(especialObj, target.transform.position, target.transform.rotation);
		energia -= gastoEnergy[3];
		}
		}
		randomattack = Random.Range(0,4);
		especialObjAnim.active = false;
		wait = 0;
	}
	
	
	public IEnumerator Dash(){
		
		
		
		
		// Nothing in FixedUpdate counts dashtimer down, so a held dash lasts until release or
		// until energy reaches zero. This refresh after 1 s renews dashtimer, Berserker and
		// inattacktimer, only if that dash is still running.
		yield return new WaitForSeconds(1);
		
		
		if(pressed1 == true && dashtimer > 0){
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
		}
		
	}
	/// <summary>
	/// Ends the dash at once, raises the power-punch animation for 0.5 s and starts the afterPP
	/// forward drift.
	/// </summary>
	public IEnumerator AttackPunch(){
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator>().powerPunch = true;
		if(control == true){
		if(invuneravel == 0){
		
		  GameObject dash = Instantiate(dashObj, transform.position, target.transform.rotation) as GameObject;}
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
	
	
	
	public IEnumerator MenosVida(){
		
	yield return new WaitForSeconds(1);	
		
	Destroy(gameObject);
		
	}
	
	/// <summary>
	/// Spawns the effect at wherever the player is after 1 s, not where the hit landed.
	/// </summary>
	public IEnumerator Groundeffect(){
		
		yield return new WaitForSeconds(1);
	Instantiate(groundeffect, transform.position, transform.rotation);	
		
	}
}
