/*
 * Runs a playable fighter: Update reads cross-platform input and turns it into timers, and
 * FixedUpdate counts those timers down, moves the transform and copies them to the
 * CharacterAnimator on the same object. Most actions are float timers that are active while
 * positive, snapped to 0 once they go negative, and idle at exactly 0, and most gates test for
 * exactly 0. Coroutines start the combo, ki blast, special and dash punch by setting timers and
 * spawning prefabs after delays. OnTriggerEnter applies damage from enemy impulse objects, and
 * energy spent by actions refills after a 3 second pause.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;
using Random = UnityEngine.Random;

[Serializable]
public class PiccoloPlayerAnimator : MonoBehaviour {

	/// <summary>
	/// Cleared for the first 2 seconds of Start, during a punch hit's 1 second stun, and for good
	/// once destroyed; walking, turning and most actions require it.
	/// </summary>
	public bool control;

	public bool atacando;

	public int vida;

	public float energia ;
	public float delaytocharge ;
	public bool charge;

	/// <summary>
	/// Energy costs by index: 1 per ki blast, 2 per second of dashing, 3 per special, so the array
	/// needs at least four entries.
	/// </summary>
	public int[] gastoEnergy; 

	public Transform Player;
	public Transform myTransform;

	public Animator anim ;

	public float invuneravel ;
	public float invunecooldown;

	public int resistencia;
	public int resistenciavalue ;
	public float recomporresisttimer ;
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
	public float dashcooldown ;
	public GameObject dashObj;
	public GameObject dasheffectobj;
	public float afterPP;
	public float afterPPcooldown;
	 
	public float kiblasttimer ;
	public float kiblastcooldown;
	public GameObject kiblastObj;

	public float especialtimer;
	public float especialcooldown ;
	public GameObject especialObj;

	public float movetoback;
	/// <summary>
	/// Knockback durations: index 0 for punch and ki blast hits, index 1 for special hits.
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
	

	public float Berserker;
	public float Berserkercooldown;
	
	public bool destroyed ;
	public GameObject destroyedObj;

	public float dist;

	public float distMax ;
	public float distMin;

	public bool pressed ;
	public bool pressed1 ;

	public int randomattack ;

	public LayerMask layermask;
	/// <summary>
	/// Angle between neighbouring rays in the dash's target search fan.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public Vector3 InitialRotaion;

	public Vector3 poss ;
	public Vector3 pointtomove;
	public float disttopoint ;
	public float rot ;
	public Vector3 posplayer ;
	public float newdist;
	public Vector3 movement;

	public GameObject groundeffect;

	public GameObject[] punchseffects;
	public GameObject speedbody;

	public bool pressionaranalogico;
	public float releasetimer ;
	public int release;
	public GameObject slideeefect;

	public float dashantecipationtimer ;
	public int dashantecipation ;
	public GameObject dashantecipationeffect;

	public GameObject 	morteControll;

	public ExSpeedLines exCanvas;
	public float clossestenemyTime;

	/// <summary>
	/// Hit latch: while non-zero, OnTriggerEnter ignores further damage and the life fruit.
	/// </summary>
	public int hits;




	/// <summary>
	/// Runs as a coroutine so it can hold control off for 2 seconds after setup; the effect objects
	/// are looked up as children of the object tagged "Player".
	/// </summary>
	public IEnumerator Start() {

		exCanvas = GameObject.Find ("ExCanvas").gameObject.GetComponent<ExSpeedLines> ();
		
		energia = 100;
		delaytocharge = 3;

		Player = GameObject.FindGameObjectWithTag("Player").transform;

		anim = GetComponent<Animator>();

		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;

		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;

		dashantecipationeffect =  Player.transform.Find("antecipationDash").gameObject;
		slideeefect = Player.transform.Find ("effectslide").gameObject;

		if(speedbody == null)
			speedbody = Player.transform.Find ("BodyNormal").gameObject;


		// Indices 2 and 3 point to the same objects as 0 and 1, so the combo alternates right,
		// left, right, left, and switching off 0 and 1 hides all four.
		punchseffects [0] = Player.transform.Find ("PunchsNamek/PunchR").gameObject;
		punchseffects [1] = Player.transform.Find ("PunchsNamek/PunchL").gameObject;
		punchseffects [2] = Player.transform.Find ("PunchsNamek/PunchR").gameObject;
		punchseffects [3] = Player.transform.Find ("PunchsNamek/PunchL").gameObject;

		punchseffects [0].SetActive (false);
		punchseffects [1].SetActive (false);



		// Starts the stagger meter full; hits subtract from it and FixedUpdate refills it once it
		// goes below 0.
		resistencia = resistenciavalue;

		destroyedObj.SetActive(false);
		dasheffectobj.SetActive(false);

		slideeefect.SetActive (false);
		dashantecipationeffect.SetActive(false);

		control = false;
		yield return new WaitForSeconds (2f);
		control = true;



	}




	//Tudo que estiver no FixedUpdate ou mudar os booleanos do animator é feito constantemente por frame

	public void FixedUpdate (){

		//new animator
		GetComponent<CharacterAnimator> ().timers [1] = combotimer;
		// The animator reads these slots every physics step, so each timer change made here or in
		// a coroutine shows up there on the next step.
		GetComponent<CharacterAnimator> ().timers [2] = dashtimer;
		GetComponent<CharacterAnimator> ().timers [3] = kiblasttimer;
		GetComponent<CharacterAnimator> ().timers [4] = especialtimer;
		GetComponent<CharacterAnimator> ().timers [5] = dashantecipationtimer;
		GetComponent<CharacterAnimator> ().timers [6] = recomporresisttimer;
		GetComponent<CharacterAnimator> ().timers [7] = movement.magnitude;
		GetComponent<CharacterAnimator> ().analogicoprecionado = pressionaranalogico;
		GetComponent<CharacterAnimator> ().timers[8] = movetoback;
		GetComponent<CharacterAnimator> ().timers[9] = movetoback;

		GetComponent<CharacterAnimator> ().dashprecionado = pressed1;

		// Health and energy are written to PlayerPrefs every step, where other code can read them.
		PlayerPrefs.SetInt ("Vida", vida);
		PlayerPrefs.SetFloat ("Energia", energia);


		myTransform = transform;



		// Pins the body to a fixed height on every step, whatever physics or Translate did to y.
		float standart = -1.53f;
		
		Vector3 tempPosition = transform.position;
		tempPosition.y = standart;
		
		transform.position = tempPosition;
		
		int zAngle;  
		
		zAngle = 0;
		
		Quaternion transformRotation = transform.rotation;
		// This sets the raw quaternion component, not an Euler angle, removing the z and x parts
		// so the body stays upright.
		transformRotation.z = zAngle;
		transform.rotation = transformRotation;
		
		int xAngle;
		
		xAngle = 0;
		
		Quaternion transformRotation2 = transform.rotation;
		transformRotation2.x = xAngle;
		transform.rotation = transformRotation2;

		Vector3  ray  = targetray.forward;
		RaycastHit hit ;  

		float tempohorizontal = CrossPlatformInputManager.GetAxis("Horizontal");
		float tempovertical = CrossPlatformInputManager.GetAxis("Vertical");

		// Already scaled by deltaTime and speed; it is used only for its direction (LookRotation)
		// and as a magnitude for the animator, while walking itself uses speed*deltaTime.
		movement = new Vector3(tempohorizontal*Time.deltaTime*speed,0,tempovertical*Time.deltaTime*speed);



		//pega script clossestenemy do player
		clossestenemy ce = GetComponent<clossestenemy>();

		// Recharge only begins after 3 seconds with energy below 100 and not charging; firing a ki
		// blast or special sets charge to false, so the delay starts over.
		if (charge == false && energia < 100) {

			delaytocharge -= Time.deltaTime;

			if(delaytocharge < 0){
				charge = true;
				delaytocharge = 3;
			}

		} 

		if (charge == true) {
			// 15/2 gives 7.5 energy per second, so refilling from 0 to 100 takes about 13.3
			// seconds after the delay.
			energia += Time.deltaTime * 15/2;
		}

		if (energia > 100) {
			charge = false;
			energia = 100;
		}

		// Running out of energy also lets go of the dash, which then ends on the next step when
		// dashtimer is set to -0.1.
		if (energia < 0) {
			energia = 0;
			pressed1 = false;

		}



		//controla mortes
		if (vida <= 0) {

			// This runs on every step while vida stays at or below 0; MenosVida destroys the
			// object a second later.
			StartCoroutine (MenosVida ());
			destroyed = true;
		}


		// Caps health at 6, which also limits the life fruit's +2.
		if(vida >= 6)
			vida = 6;



		if(destroyed){
			control = false;
			destroyedObj.SetActive (true);
			// Once destroyed the body keeps sliding backwards at the knockback speed until it is
			// removed.
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);	
		}

		if(destroyed == false){


			dist = Vector3.Distance(myTransform.position, Player.position);


			// Worked case: with resistenciavalue 8, two punch hits (-4 each) leave 0, which is not
			// yet below 0; a third makes -4, so the meter refills, recomporresisttimer starts and
			// the body turns invulnerable for invunecooldown seconds.
			if(resistencia < 0){
				Debug.Log ("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;

				invuneravel = invunecooldown;
			}

			// Timer pattern used throughout: a positive value counts down, the step that
			// overshoots leaves it negative, and the next check snaps it to 0, which is the value
			// the gates compare against.
			if(recomporresisttimer > 0){

				recomporresisttimer -= Time.deltaTime;

			}

			if(recomporresisttimer < 0){

				recomporresisttimer = 0;

			}





			//cooldboowns em segundo

	

			if(invuneravel > 0){

				// Invulnerability also cancels the attacking flag and, in Update, blocks all input
				// except letting go of Dash.
				atacando = false;

				invuneravel -= Time.deltaTime;

			}

			if(invuneravel < 0){

				invuneravel = 0;

			}


			// Forward drift after a dash punch lands, started by AttackPunch.
			if(afterPP > 0){

				transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
			
				afterPP -= Time.deltaTime;

			}
			
			if(afterPP < 0){
				
				afterPP = 0;
				
			}



			if(control == true){
			if(inattacktimer > 0){

				inattacktimer -= Time.deltaTime;

			}

			if(inattacktimer < 0){

				inattacktimer = 0;

			}


			// While a combo runs the body creeps forward at a third of walking speed.
			if(invuneravel == 0 && combotimer > 0){

				transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);

				combotimer -= Time.deltaTime;

			}

			if(combotimer < 0){

				combotimer = 0;
				
			}





			if(kiblasttimer > 0){

			// During a ki blast the stick only steers the facing, since walking is blocked by
			// pressed and inattacktimer.
			if (movement != Vector3.zero)
				transform.rotation = Quaternion.LookRotation(movement);

				kiblasttimer -= Time.deltaTime;
				

			
				// Sets the especial flag on the clossestenemy component on this object for as long
				// as the ki blast timer runs.
				ce.especial = true;

			}

			if(kiblasttimer < 0){

				atacando = false;

				kiblasttimer = 0;

				ce.especial = false;
			}


				// Update sets 0.3 seconds on Dash press; the dash itself does not move until this
				// reaches exactly 0.
				if(dashantecipationtimer > 0){

					dashantecipationtimer -= Time.deltaTime;

					dashantecipationeffect.SetActive (true);
				}

				if(dashantecipationtimer < 0){

					dashantecipationtimer = 0;

					dashantecipationeffect.SetActive (false);



				}
				
				// Nothing in this class counts dashtimer down, so a dash lasts while the button is
				// held and energy remains, and ends when pressed1 is cleared.
				if(invuneravel == 0 && pressed1 == true && dashtimer > 0 && dashantecipationtimer == 0){

					energia -= (Time.deltaTime * gastoEnergy[2]);


					// Refreshing Berserker every dashing step keeps invulnerability at 0 and makes
					// punch and ki blast hits miss for Berserkercooldown seconds after the dash.
					Berserker = Berserkercooldown;


					dasheffectobj.SetActive (true);

					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

					bool encontrouTarget = false;

					//enemy dist position
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);

					// Casts a fan of 11 rays from targetray, each turned 5 degrees more about the
					// up axis, covering 0 to 50 degrees; the rotation happens after each test, so
					// the 55 degree direction is never cast.
					for (int i = 0; i < 11; i++) {


						Debug.DrawRay (targetray.position, ray * raydist, Color.green);


				
						if (encontrouTarget == false && Physics.Raycast (targetray.position, ray, out hit, raydist, layermask)) {
						
					

							// Only the first hit starts a dash punch; AttackPunch clears pressed1
							// and dashtimer, which ends the dash.
							StartCoroutine (AttackPunch ());
							encontrouTarget = true;
						

						}





						ray = stepAngle * ray;

					}

				}



				// A negative dashtimer is used as "end the dash now". The next block turns it back
				// to 0 and resets the dash state.
				// It waits while a special runs, which keeps its Berserker.
				if(pressed1 == false && especialtimer == 0)
				dashtimer = -0.1f;

				if(dashtimer < 0){

					Berserker = 0;

					dasheffectobj.SetActive (false);

					dashtimer = 0;

					wait = 0;

				}

				
				if(especialtimer > 0){

					// clossestenemyTime is the steering window of a special, set to 1 second by
					// Especial.
					if(clossestenemyTime < 0)
						clossestenemyTime = 0;
					
					if(clossestenemyTime > 0){

						clossestenemyTime -= Time.deltaTime;

						if (movement != Vector3.zero)
							transform.rotation = Quaternion.LookRotation(movement);

					}

					especialtimer -= Time.deltaTime;


					ce.especial = true;
				}

				if(especialtimer < 0){

					atacando = false;

					especialtimer = 0;

					ce.especial = false;

				}

				// Berserker overrides invulnerability every step, so invuneravel stays 0 while it
				// runs.
				if(Berserker > 0){
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if(Berserker < 0)
					Berserker = 0;


			
				
				if(jumpbacktimer > 0){
					
					jumpbacktimer -= Time.deltaTime;
					 
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);

				}


				if(jumpbacktimer < 0){
					jumpbacktimer = 0;
				}

			}

		}

		// Knockback runs outside the control and destroyed checks, so it still plays during a
		// punch stun.
		if(movetoback > 0){
			
			movetoback -= Time.deltaTime;

			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);	


		}
		
		if(movetoback < 0){
			
			movetoback = 0;
			// Clearing the hit flags when knockback ends lets the animator leave its hit states.
			GetComponent<CharacterAnimator> ().hit = false;
			GetComponent<CharacterAnimator> ().hit1 = false;
			GetComponent<CharacterAnimator> ().hitImpact = false;
			
		}




		if(control == true && destroyed == false){
			// Walking needs no attack, no invulnerability, Kiblast not held, no action lock and no
			// dash wind-up; it always moves along the current facing at full speed.
			if(atacando == false && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0){

				if(CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0){

					pressionaranalogico = true;
					release = 0;

					transform.Translate(Vector3.forward * speed * Time.deltaTime);	

				}else{
						pressionaranalogico = false;
				}

			}
		} 




		// release turns the moment the stick is let go into one 0.5 second slide; it is set back
		// to 0 only while the stick is held.
		if(release == 0 && pressionaranalogico == false){

			releasetimer = 0.5f;

			release = 1;

		
		}

		// The slide effect counts down only while no action lock is running.
		if(inattacktimer == 0 && releasetimer > 0){

			slideeefect.SetActive (true);

			releasetimer -= Time.deltaTime;
		}
		 
		if(releasetimer < 0){

			slideeefect.SetActive (false);
			
			releasetimer = 0;

		}

	
		
		if(control == true && destroyed == false){

			if(invuneravel == 0 && inattacktimer == 0 ){
				// Facing follows the stick only when not invulnerable and not locked in an action,
				// so attacks keep their direction.
				if(movement != Vector3.zero)
					transform.rotation = Quaternion.LookRotation(movement);
			}
		}

	}


	//controles do player, pega o input do player e aplica ação
	public void Update(){


		// Letting go of Dash is read even when destroyed or invulnerable, so a dash never stays
		// stuck on.
		if(CrossPlatformInputManager.GetButtonUp("Dash")){
			dashtimer = -0.1f;
			pressed1 = false;
		}

		// No other input is read while destroyed or invulnerable.
		if(destroyed == false && invuneravel == 0){



			// pressed tracks whether Kiblast is held; FixedUpdate blocks walking while it is true.
			if(CrossPlatformInputManager.GetButtonUp("Kiblast") || !CrossPlatformInputManager.GetButton("Kiblast")){
				pressed = false;
			}

			if(control && invuneravel == 0){
				if(CrossPlatformInputManager.GetButtonDown("Dash")){
					
				 pressed1 = true;

					dashantecipationtimer = 0.3f;

				}

				// When a Dash press lands in a step where energy is 0 or dashtimer is not idle,
				// pressed1 is cleared again here or in FixedUpdate.
				if(dashtimer == 0 && energia > 0 ){

					if(CrossPlatformInputManager.GetButton("Dash")){

						dashtimer = dashcooldown;
						
					}else {


						pressed1 = false;
					}

				}


			if(dashtimer == 0 && inattacktimer == 0 && combotimer == 0 ){
				// GetButton allows holding Attack to chain combos; Combo sets combotimer and
				// inattacktimer at once, so a new combo waits until both have run out.
				if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")){

				StartCoroutine(Combo());

				}
			}


			// Holding Kiblast fires again each time both timers return to 0, as long as energy is
			// at least 20; pressed blocks walking meanwhile.
			if(dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20){


			if(CrossPlatformInputManager.GetButton("Kiblast") ){
				charge = false;
				pressed = true;

				StartCoroutine(Kiblast());

				}
			}

			// The special needs 50 energy and a fresh press; stopping the recharge restarts the 3
			// second delay.
			if(dashtimer == 0 && especialtimer == 0 && energia >= 50){
				if(CrossPlatformInputManager.GetButtonDown("Especial")){
					charge = false;
					StartCoroutine(Especial());
				}
			}

			// Debug.Break pauses the editor; it does not pause gameplay in a build.
			if(CrossPlatformInputManager.GetButtonDown("Pause"))
				Debug.Break ();

			}

		}

	}


	/// <summary>
	/// Unity runs this handler as a coroutine, so a punch hit can keep control off for 1 second
	/// before applying the rest of its effects.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colliderTrigger){

		bool contou = false;


		if(colliderTrigger.gameObject.tag == "DeadZone"){
			StartCoroutine(MenosVida());

		}

		// Subject to the hit latch like damage; FixedUpdate caps the result at 6.
		if(hits == 0 && colliderTrigger.gameObject.name == "LifeFruit"){
			vida += 2;
		}


		if(invuneravel == 0){
		// Punch and ki blast hits are ignored while Berserker or scapetimer is running.
		if(Berserker  == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy"){

				control = false;

				combotimer = 0;

				// The ground effect is checked against the meter before this hit's loss is
				// applied.
				if(resistencia <= 0)
					StartCoroutine(Groundeffect());


				vida --;
				hits ++;
				contou = true;

				GetComponent<CharacterAnimator>().hit1 = true;


				yield return new WaitForSeconds(1f);


				control = true;

				// Applied only after the 1 second stun, so the meter check in FixedUpdate sees it
				// late.
				resistencia -= 4;

				movetoback = movetobackcooldown [0];
			}

			if(Berserker == 0 && scapetimer == 0  && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy"){

				if(resistencia <= 0)
					StartCoroutine(Groundeffect());

				resistencia -= 1;
				vida --;
				hits++;
				contou = true;
				GetComponent<CharacterAnimator>().hit = true;
				movetoback = movetobackcooldown [0];



			}

			// Special hits ignore Berserker and scapetimer and cancel every running action before
			// knockback.
			if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy"){

				dashtimer = 0;
				combotimer = 0;
				
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				pressed = false;
				pressed1 = false;
				

				dasheffectobj.SetActive (false);
				
				Berserker = 0;
				

				// Unlike the other two hits, this one spawns the ground effect while the meter is
				// still above 0.
				if(resistencia > 0 )
					StartCoroutine(Groundeffect());

				resistencia -= 4;
				vida --;
				GetComponent<CharacterAnimator>().hitImpact = true;
				movetoback = movetobackcooldown [1];

				hits++;
				contou = true;



			}

		}


		// The latch is reset 0.05 seconds after the handler's own waits end; a punch hit therefore
		// blocks further hits for about 1.05 seconds.
		yield return new WaitForSeconds(0.05f);

		if(contou)
			hits = 0;


	}

	//combo de powerpunch
	public IEnumerator Combo(){  

		// Setting both timers first stops Update from starting another combo or other action while
		// this one plays.
		combotimer = combocooldown;
		inattacktimer = combotimer; 
	

			int randanim  = 0;


		if(control == true && invuneravel == 0){

						
			// The combo prefab is parented to this body, so it follows the forward creep
			// FixedUpdate applies during the combo.
			GameObject combo = (GameObject)Instantiate(comboObj, transform.position, target.transform.rotation);
							combo.transform.parent = transform;
		}


		// Each punch waits 0.1 seconds, shows its effect for 0.1 seconds and hides it, about 0.8
		// seconds in total; punches are skipped once destroyed or invulnerable.
		for ( int r = 0; r < 4 ; r ++) {

				if (destroyed == false && invuneravel == 0){

				speedbody.SetActive (false);

				if(r == 0){

					yield return new WaitForSeconds(0.1f);

					punchseffects[r].SetActive (true);
				}
				if(r == 1){

					yield return new WaitForSeconds(0.1f);

					punchseffects[r].SetActive (true);
				}
				if(r == 2){

					yield return new WaitForSeconds(0.1f);
					punchseffects[r].SetActive (true);
				}
				if(r == 3){

					yield return new WaitForSeconds(0.1f);
					punchseffects[r].SetActive (true);
				}

				yield return new WaitForSeconds(0.1f);

				punchseffects[r].SetActive (false);

					Debug.Log(randanim);
				}

				
		}
		
		speedbody.SetActive(true);


			// Random.Range with int arguments gives 0 to 3, never 4.
			randomattack = Random.Range(0,4);

			yield return new WaitForSeconds (0.5f);

				atacando = false;

				wait = 0;

	
	}

	public IEnumerator Punchs(){
		
		combotimer = 0;
		
	
			int randanim  = 0;

			
		if(control == true && invuneravel == 0){
			
			
			// Unlike Combo, this spawns at the target marker instead of at the body.
			GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		
		
		for ( int r = 0; r < 4 ; r ++) {

			yield return new WaitForSeconds(0.2f);
			
			
			
			randanim = Random.Range(0,4);
			
		}
		
		randomattack = Random.Range(0,4);
		
		yield return new WaitForSeconds (0.5f);
		
		atacando = false;
		
		wait = 0;
		
	}

	//kiblast

	public IEnumerator Kiblast(){
		
		// The projectile appears only after the full cooldown, as the timer runs out; energy is
		// taken then, and a balance pushed below 0 is clamped by FixedUpdate.
		kiblasttimer = kiblastcooldown;
		
		inattacktimer = kiblastcooldown;

		
		yield return new WaitForSeconds (kiblastcooldown);
		
		if(control == true && invuneravel == 0){

			GameObject kiblast = (GameObject)Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			
			energia -= gastoEnergy[1];

		}

		randomattack = Random.Range(0,4);
		
		wait = 0;
		
	}
	
	/// <summary>
	/// Berserker starts at once, keeping punch and ki blast hits away during the 1 second wind-up.
	/// </summary>
	public IEnumerator Especial(){

		clossestenemyTime = 1;

		Berserker = Berserkercooldown;
		
		especialtimer = especialcooldown;

		

		inattacktimer = especialcooldown;
		
		
			yield return new WaitForSeconds(1f);

		if(control == true && invuneravel == 0){

			// The special's screen effect and projectile appear only if control is still on and
			// the body was not made invulnerable during the wait.
			exCanvas.ExActive();
		GameObject especial = (GameObject)Instantiate(especialObj, target.transform.position, target.transform.rotation);

		energia -= gastoEnergy[3];

		}
		
		randomattack = Random.Range(0,4);
		
		wait = 0;
		
	}

	/// <summary>
	/// Sets the dash state after a 1 second delay, the same fields Update sets on a Dash press.
	/// </summary>
	public IEnumerator Dash(){

		yield return new WaitForSeconds (1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;

	}


	
	public IEnumerator AttackPunch(){

		// Clearing pressed1 and dashtimer ends the dash at once; FixedUpdate then resets Berserker
		// on its next step.
		pressed1 = false;

		dashtimer = 0;

		GetComponent<CharacterAnimator> ().powerPunch = true;

		if(control == true && invuneravel == 0)
		Instantiate(dashObj, transform.position , target.transform.rotation);


		// afterPP gives a short forward drift after the punch, handled in FixedUpdate.
		afterPP = afterPPcooldown;

		yield return new WaitForSeconds(0.5f);

		// The power punch animator flag stays on for 0.5 seconds.
		GetComponent<CharacterAnimator> ().powerPunch = false;

		atacipationactiontime = 0;
		
		atacando = false;
		
		wait = 0;
		
		
		
		dasheffectobj.SetActive (false);
		
		randomattack = Random.Range(0,4);
		
	}


	/// <summary>
	/// Shared by falling into a DeadZone and by running out of health; the object is removed after
	/// 1 second.
	/// </summary>
	public IEnumerator MenosVida(){

		yield return new WaitForSeconds (1f);

		Destroy(gameObject);
	}

	/// <summary>
	/// Spawns the ground impact 1 second after a hit, at the body's position then.
	/// </summary>
	public IEnumerator Groundeffect(){

		yield return new WaitForSeconds (1f);

		Instantiate (groundeffect, transform.position, transform.rotation);

	}

}
