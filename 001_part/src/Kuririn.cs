/*
 * Drives a player-controlled fighter: Update turns cross-platform input buttons into flags, timers
 * and coroutines, and FixedUpdate counts those timers down, moves and rotates the character, and
 * chooses animations and effects. The float timers are the shared state. A positive value means an
 * action is running, a negative value is a one-step signal that the next check clamps to zero, and
 * zero means idle, so many checks compare with exactly 0. Energy regenerates and is spent by the
 * dash, ki blast and special, while OnTriggerEnter applies damage, resistance loss and knockback
 * from enemy impulse objects. Start must fill the Player child references before the other methods
 * use them, and it keeps control off for two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class Kuririn : MonoBehaviour {

	/// <summary>
	/// When false, input movement, rotation and new actions stop; Start and an enemy punch clear it
	/// for a while, and destruction clears it for good.
	/// </summary>
	public bool control;
	public bool atacando;
	/// <summary>
	/// Life: FixedUpdate writes it to PlayerPrefs each step and caps it at 6, and at 0 or below it
	/// marks the character destroyed and schedules its removal.
	/// </summary>
	public int vida;
	/// <summary>
	/// Energy is kept between 0 and 100; regeneration and spending are handled in FixedUpdate and
	/// the attack coroutines.
	/// </summary>
	public float energia;
	public float delaytocharge;
	public bool charge;

	/// <summary>
	/// Index 1 is the cost of one ki blast, index 2 the drain per second of dashing and index 3 the
	/// cost of one special.
	/// </summary>
	public int[] gastoEnergy;

    public Transform Player;
    public Transform myTransform;
    public Animation anim;

	/// <summary>
	/// While positive, hit clips get high animation layers, atacando is cleared and input movement
	/// and new actions are blocked; the last second plays "levantar".
	/// </summary>
	public float invuneravel; public float invunecooldown;
	/// <summary>
	/// resistencia drops by 4 per enemy punch or special and by 1 per enemy ki blast; once it is
	/// below zero FixedUpdate refills it from resistenciavalue and starts the knockdown and
	/// invulnerability timers.
	/// </summary>
	public int resistencia; public int resistenciavalue;
	public float recomporresisttimer; public float resistenciacooldown;

	public float speed; public float rotspeed; public float dashspeed;

	public GameObject target; public Transform targetray; public float raydist;

	public float inattacktimer;
	public float combotimer; public float combocooldown; public GameObject comboObj;
	public float dashtimer; public float dashcooldown; public GameObject dashObj;
	public GameObject dasheffectobj;
	/// <summary>
	/// After a power punch the character keeps sliding forward at a third of speed until this runs
	/// out.
	/// </summary>
	public float afterPP; public float afterPPcooldown;
	public float kiblasttimer; public float kiblastcooldown; public GameObject kiblastObj;
	public float especialtimer; public float especialcooldown; public GameObject especialObj; public GameObject especialObjAnim;

	/// <summary>
	/// Knockback time, refilled from movetobackcooldown[0] for punch and ki blast hits and from [1]
	/// for special hits; it pushes backward at movetobackforce.
	/// </summary>
	public float movetoback; public float[] movetobackcooldown; public float movetobackforce;
	public float rodaraocolidirTime; public float rodaraocolidirCooldown;

	public float atacipationactiontime; public float[] atacipationactioncooldown;
	public int wait; 
	/// <summary>
	/// While nonzero, enemy punch and ki blast impulses do no damage; a special impulse sets it to
	/// zero.
	/// </summary>
	public float scapetimer; public float scapecooldown;
	public float jumpbacktimer; public float jumpbackcooldown;

	public float slide; public float slidecooldown;
	/// <summary>
	/// While positive, FixedUpdate forces invuneravel to 0 each controlled step, and enemy punch
	/// and ki blast impulses do no damage.
	/// </summary>
	public float Berserker; public float Berserkercooldown; 
	public bool destroyed; public GameObject destroyedObj;

	public float dist; public float distMax; public float distMin;

	public bool pressed;
	public bool pressed1;
	/// <summary>
	/// Rerolled to 0..3 at the end of each attack, because Random.Range with int bounds excludes
	/// the upper bound.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Five-degree yaw step; the dash sweep applies it ten times, so its 11 rays cover 0, 5, ... 50
	/// degrees to one side of targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5,Vector3.up);
	public Vector3 InitialRotaion;

	public Vector3 poss;
	public Vector3 pointtomove;	public float disttopoint;
	public float rot;
	public Vector3 posplayer; public float newdist;
	public Vector3 movement;
	public GameObject groundeffect;
	public GameObject[] punchseffects;
	public GameObject speedbody;

	/// <summary>
	/// pressionaranalogico, release and releasetimer detect the stick going idle: the first idle
	/// step after moving sets release to 1 and starts a 0.5 s slide stop.
	/// </summary>
	public bool pressionaranalogico;
	public float releasetimer;
	public int release;
	public GameObject slideeefect;
	/// <summary>
	/// 0.3 s dash wind-up started by pressing Dash; while it runs, dash travel and input movement
	/// wait.
	/// </summary>
	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;
	public GameObject morteControll;
	public ExSpeedLines exCanvas;

    /// <summary>
    /// Unity runs Start as a coroutine, so the lookups finish before the first FixedUpdate and the
    /// yield only delays handing back control.
    /// </summary>
    public IEnumerator Start()
    {
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();

		energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
	    anim = GetComponent <Animation>();
	
		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find ("targetray(Player)").transform;

		dasheffectobj = Player.transform.Find ("DashNormal").gameObject;
		destroyedObj = Player.transform.Find ("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find ("antecipationDash").gameObject;
		slideeefect = Player.transform.Find ("effectslide").gameObject;
		// Looked up only when nothing was assigned in the Inspector.
		if(!speedbody)
			speedbody = Player.transform.Find ("BodyNormal").gameObject;
		// The array must already hold at least four slots; slots 2 and 3 get the same right and
		// left objects as 0 and 1, so the four combo hits alternate two effects.
		punchseffects[0] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find ("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find ("Punchs1/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find ("Punchs1/PunchL").gameObject;
		punchseffects [0].active = false;
		punchseffects [1].active = false;


		resistencia = resistenciavalue;

		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;

		// In the legacy Animation component a higher layer wins, so the dash clip at -1 yields to
		// clips on the default layer 0, while PowerPunch at 3 overrides them.
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3;


		control = false;
	
		// Control stays off for the first two seconds.
		yield return new WaitForSeconds (2);
		control = true;
    }

	public void FixedUpdate()
	{
		// Life and energy are saved under the keys "Vida" and "Energia" every physics step.
		PlayerPrefs.SetInt ("Vida", vida);
		PlayerPrefs.SetFloat ("Energia", energia);

		myTransform = transform;

		// Keeps the character at a fixed height and removes pitch and roll by zeroing the rotation
		// quaternion's x and z components.
		float posY = -1.53f; var pos = transform.position; pos.y = posY;	transform.position = pos; var angleZ = 0; var rotZ = transform.rotation; rotZ.z = angleZ; transform.rotation = rotZ;
		var angleX = 0; var rotX = transform.rotation; rotX.x = angleX; transform.rotation = rotX;


		// vetor starts as targetray's forward and is rotated step by step during the dash sweep.
		var vetor = targetray.forward;

		RaycastHit hit = new RaycastHit ();


		var h = CrossPlatformInputManager.GetAxis("Horizontal");
		var v = CrossPlatformInputManager.GetAxis("Vertical");
		// Only the direction of movement and whether it is zero are used, for LookRotation and the
		// idle checks.
		movement = new Vector3(h * Time.deltaTime * (speed), 0f, v * Time.deltaTime * (speed));


		// The clossestenemy component on this object gets especial set while a ki blast or special
		// runs.
		var clossesenemy = GetComponent<clossestenemy> ();

		// Layers 9 and 10 let the knockdown and hit clips override everything else during
		// invulnerability; the dash goes to 10 too and is stopped below.
		if (invuneravel > 0) {
			anim ["caido_001"].layer = 9;
			anim ["HitImpact"].layer = 10;
			anim ["Hit"].layer = 10;
			anim ["Hit_001"].layer = 10;

			anim ["dash_001"].layer = 10;
		}


		if (invuneravel <= 0) {
			anim ["caido_001"].layer = 0;
			anim ["HitImpact"].layer = 0;
			anim ["Hit"].layer = 0;
			anim ["Hit_001"].layer = 0;
			anim ["dash_001"].layer = -1;
		}
		
		/// Energia
		if (!charge && energia < 100) {
			// Regeneration waits 3 seconds after charging stops with energy below 100.
			delaytocharge -= Time.deltaTime;
			if(delaytocharge< 0){
				charge = true;
				delaytocharge = 3;
			}				
		}
	
		// Gains 7.5 per second, since deltaTime*15 is halved; from 0, energy reaches 100 in about
		// 13.3 s after the 3 s delay.
		if (charge)
			energia += Time.deltaTime * 15/2;
		
		if (energia > 100) {
			charge=false;
			energia = 100;
		}

		if (energia < 0) {
			energia = 0;
			// Running dry ends a held dash, because the released-dash branch below then fires.
			pressed1 = false;
		}

		/// Vida
	
		if (vida <= 0) {
			// Removal happens one second later through MenosVida; destroyed blocks input from now
			// on.
			StartCoroutine (MenosVida ());
			destroyed = true;
		}

		if (vida >= 6) {
			vida = 6;
		}
		/// Ações

		//Destruido não efetua nenhuma ação de comandos
		if (destroyed) {
			// A destroyed character loses control for good, plays HitImpact, shows the destroyed
			// effect and drifts backward.
			control = false;
			anim.CrossFade ("HitImpact", 0.3f);
			destroyedObj.active = true;
			transform.Translate( -Vector3.forward * movetobackforce * Time.deltaTime);
		}

		//Todas as ações deste método não poderam ser realizadas quando o player estiver destruido
		if (!destroyed) {

			dist = Vector3.Distance (myTransform.position, Player.position);

			// Knockdown: for example, with resistenciavalue 10, three punches leave 10, 6, 2, -2,
			// and the next step refills it to 10 and starts both timers.
			if(resistencia < 0)
			{
				Debug.Log ("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}

			if (recomporresisttimer > 0) {
				if(recomporresisttimer > 1 && recomporresisttimer < 3)
					anim.CrossFade ("caido_001", 0.3f);
				recomporresisttimer -= Time.deltaTime;
			}

			if (recomporresisttimer < 0)
				recomporresisttimer = 0;

			if(invuneravel > 0)
			{
				atacando = false;
				anim.Stop("dash_001");
				invuneravel -= Time.deltaTime;
			} 

			if (invuneravel < 0)
				invuneravel = 0;

			if(invuneravel > 0 && invuneravel < 1)
				anim.CrossFade("levantar", 0.3f);
				
			if (afterPP > 0) {
				anim.Stop("dash_001");
				transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
				afterPP-= Time.deltaTime;
			}

			if (afterPP < 0)
				afterPP = 0;

			//Todas as ações deste método não poderam ser realizadas enquanto control estiver false
			//ou em contagem regressiva (cooldown's)
			if (control) {

				// inattacktimer mirrors the current attack's length and blocks input movement,
				// rotation and new attacks until it reaches 0.
				if (inattacktimer > 0)
					inattacktimer -= Time.deltaTime;

				if (inattacktimer < 0)
					inattacktimer = 0;



				// The combo pushes forward at a third of speed only while invuneravel is exactly
				// 0.
				if (combotimer > 0 && invuneravel == 0) {
					anim.Stop("dash_001");
					transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}

                if (combotimer < 0)
                    combotimer = 0;


				// During a ki blast the character can still turn toward the stick.
				if (kiblasttimer > 0) {
					if(movement!= Vector3.zero)
                    transform.rotation = Quaternion.LookRotation(movement);
					kiblasttimer -= Time.deltaTime;
					clossesenemy.especial = true;
				}
				
				if (kiblasttimer < 0) {
					atacando= false;
					kiblasttimer = 0;
					clossesenemy.especial = false;
				}


				if(dashantecipationtimer > 0)
				{
					anim.CrossFade("dashantecipation", 0.3f);
					anim ["dashantecipation"].speed = 1;
					anim.Stop ("pose_006");
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}



				if(dashantecipationtimer < 0 )
				{
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}


				// Dash travel needs the button held, an armed dashtimer and a finished wind-up.
				// dashtimer isn't counted down here, so the dash lasts until release, empty energy
				// or a ray hit. It drains gastoEnergy[2] per second and keeps Berserker refilled.
				if (invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0) {
					energia -= Time.deltaTime * gastoEnergy[2]; 
					anim.Stop ("pose_006");
					Berserker = Berserkercooldown;

					dasheffectobj.active = true;

					transform.Translate(Vector3.forward * Time.deltaTime * (dashspeed)) ;
					if(!atacando)
						anim.CrossFade("dash_001", 0.3f);


					int cont = default(int);
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);

					// cont lets only the first ray hit on layermask start AttackPunch, which ends
					// the dash by clearing pressed1 and dashtimer.
					for (int i = 0; i < 11; i++) {
													
						Debug.DrawRay (targetray.position, vetor * raydist, Color.green);	
						
						if(cont == 0) {
							if( Physics.Raycast (targetray.position, vetor, out hit, raydist, layermask)) {
									anim.Stop ("dash_001");
									StartCoroutine(AttackPunch());
									cont = 1;		
							}
						}
						vetor = stepAngle * vetor;
					}

				}//Pressionar Dash = dash, ativar ataque

				// A released dash sets dashtimer to -0.1 so the branch below clears the dash state
				// in the same step. It waits while a special runs, which keeps its Berserker.
				if (!pressed1 && especialtimer == 0)
					dashtimer = -0.1f;

                // Clears the dash state and its Berserker once dashtimer is negative.
                if (dashtimer < 0)
                {
					Berserker = 0;
					dasheffectobj.active = false;

					wait = 0;
                    dashtimer = 0;
                }//Parar de pressionar dash

				if (especialtimer > 0) {
					// Turning is allowed only while more than one second remains above
					// especialcooldown-1; with a cooldown of 3, only while the timer is above 2.
					if(!(especialtimer <= especialcooldown-1) && movement!= Vector3.zero)
						transform.rotation = Quaternion.LookRotation(movement);
					especialtimer -= Time.deltaTime; 
					clossesenemy.especial = true;
				}
				
				if (especialtimer < 0) {
					atacando= false;
					especialtimer = 0;
					clossesenemy.especial = false;
				}
				

				// Berserker cancels invulnerability, so a dash or special can't be interrupted by
				// the knockdown state.
				if(Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
					
				if (Berserker < 0)
					Berserker = 0;


				// Jump back moves backward at normal speed while its timer runs.
				if(jumpbacktimer > 0){
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade("jumpBack", 0.3f);
					transform.Translate(-Vector3.forward * Time.deltaTime * (speed)) ;
				}

                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;

			}
		}

		// Outside the control and destroyed checks, so knockback still applies while stunned or
		// destroyed.
		if (movetoback > 0) {
			anim.Stop("dash_001");
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * Time.deltaTime * (movetobackforce)) ;
		}

		if (movetoback < 0)
			movetoback = 0;
		
        // Rotation already faces the stick, so moving forward goes in the input direction;
        // afterPP==0 keeps the dash clip off during the power-punch slide.
        if (control && !destroyed &&  !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0)
		{
			if(CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
			{
				pressionaranalogico = true;
				release = 0;
				transform.Translate (Vector3.forward * speed * Time.deltaTime);
				anim.Stop("pose_006");
				anim.Stop("levantar");
				if(afterPP == 0)
					anim.CrossFade("dash_001", 0.3f);

			}
			else{
				pressionaranalogico = false;

			}
		}

		// release starts at 0, so the first step with an idle stick also starts a slide stop.
		if (release == 0 && pressionaranalogico == false) {
			releasetimer = 0.5f;
			release = 1;
		}

		// The slide stop plays dashStopGround at triple speed only when no dash is armed.
		if (inattacktimer == 0 && releasetimer > 0){
			slideeefect.active = true;
			anim.Stop("dash_001");
			if(dashtimer == 0)
			{
				anim.CrossFade("dashStopGround", 0.3f);
				anim["dashStopGround"].speed = 3;
			}
			releasetimer -= Time.deltaTime;
		}

		if (releasetimer < 0) {
			slideeefect.active = false;
			releasetimer = 0;
		}



		//Controles de movimento (rotação)
		if (control && !destroyed && invuneravel == 0 && inattacktimer ==0) {
            // The character faces the stick direction whenever control allows.
            if (movement != Vector3.zero)
            {
			transform.rotation = Quaternion.LookRotation(movement);}//Determina rotacão do personagem de acordo com o axis
		}


		// The idle pose plays only when every action timer is zero and the stick is idle.
		if (movement == Vector3.zero &&  !destroyed && invuneravel == 0 && inattacktimer ==0
		    && dashtimer == 0 && kiblasttimer == 0 && especialtimer == 0 && combotimer == 0 && releasetimer == 0) {
			anim.Stop ("dash_001");
			anim.CrossFade ("pose_006");
		}
	}


	/*
	 * Update reads the buttons every frame. Releases count even without control; new actions need control
	 */
	public void Update() {

        // Holding Kiblast keeps pressed true, which blocks input movement in FixedUpdate; release
        // is read even when destroyed.
        if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
            pressed = false;

        if (!destroyed)
        {
				//Liberar dash ao soltar
			if (CrossPlatformInputManager.GetButtonUp("Dash"))
			{
				dashtimer = -0.1f;
				pressed1 = false;
			}

			// New actions need invuneravel exactly 0 and control.
			if (invuneravel == 0) {

				if (control && invuneravel == 0) {

					// Pressing Dash starts the 0.3 s wind-up; the FixedUpdate dash waits for it.
					if (CrossPlatformInputManager.GetButtonDown ("Dash")) {
						pressed1 = true;
						dashantecipationtimer = 0.3f;
					}

					//Dash main
					if (dashtimer == 0 && energia > 0){
						if (CrossPlatformInputManager.GetButton ("Dash")) {
							dashtimer = dashcooldown;
						} else
							pressed1 = false;
					}



					//Ataque
					if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
						if (CrossPlatformInputManager.GetButtonDown ("Attack") || CrossPlatformInputManager.GetButton("Attack"))
							StartCoroutine (Combo ());
				

					//Especial
					if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20)
						if (CrossPlatformInputManager.GetButton ("Kiblast")) {
							// A ki blast needs 20 energy and stops regeneration; its cost is
							// charged later in Kiblast.
							charge = false;
							pressed = true;
							StartCoroutine (Kiblast ());
					}

					// A special needs 50 energy and fires on the press, not while held.
					if (dashtimer == 0 &&  especialtimer == 0 && energia >= 50)
						if (CrossPlatformInputManager.GetButtonDown ("Especial")) {
							charge = false;
							StartCoroutine (Especial ());
					}


                    // Debug.Break pauses the Editor.
                    if (CrossPlatformInputManager.GetButtonDown("Pause"))
                        Debug.Break();
				}
			}//Ações que poderam ser realizadas enquanto ele não estiver destruido
        }//Todas as ações deste método não poderam ser realizadas quando o player estiver destruido
	}

    /// <summary>
    /// Runs as a coroutine. hits is local, so each call starts at 0 and it only keeps a second
    /// branch of the same call from running.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
		var hits = default(int);

        if (colliderTrigger.gameObject.tag == "DeadZone") 
            StartCoroutine(MenosVida());

		// Adds 2 life; FixedUpdate caps it at 6 on the next step.
		if(hits == 0 && colliderTrigger.gameObject.name == "LifeFruit"){
			vida += 2;
		}

		if(invuneravel == 0)
		{
			// A punch takes control away for one second, and resistance loss and knockback happen
			// only after that wait.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy") {
				control=false;
				
				combotimer = 0;
				if(resistencia > 0)
					anim.CrossFade("Hit_001", 0.3f);
				if(resistencia <= 0){
					anim.CrossFade("caidopreaction", 0.3f);
				StartCoroutine (Groundeffect ());}
				vida--;
				hits ++;
				yield return new WaitForSeconds(1);
				control=true;
				resistencia -= 4; 
				movetoback = movetobackcooldown[0];
			}



			// A ki blast hit costs 1 resistance and knocks back at once, without taking control.
			if(Berserker == 0 && scapetimer == 0 && hits == 0 &&colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
			{
				
				if(resistencia > 0)
					anim.CrossFade("Hit");
				if(resistencia <= 0){
					
					anim.CrossFade("caidopreaction", 0.3f);
				StartCoroutine (Groundeffect ());}

				resistencia -- ;
				vida --;
				hits ++;
				movetoback = movetobackcooldown[0];
			}


			// A special hit ignores Berserker and scapetimer, cancels every running action and
			// uses the stronger knockback; here Groundeffect runs when resistance is still
			// positive.
			if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
			{
				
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
				anim.CrossFade("HitImpact", 0.3f);
				StartCoroutine (Groundeffect ());}

					resistencia -= 4 ;
					vida--;
					hits ++;
					movetoback = movetobackcooldown[1];
				
			}
		}
    }

    /// <summary>
    /// Started from Update by Attack, pressed or held; setting combotimer and inattacktimer before
    /// the first yield blocks a restart on the next frame. If control is on and invuneravel is 0, a
    /// comboObj copy is parented under the character. Four punches follow at 0.2 s each, each
    /// showing its effect for 0.1 s.
    /// </summary>
    public IEnumerator Combo(){
        combotimer = combocooldown;
		inattacktimer = combotimer;  
		int randanim = default(int);

        if (control && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj,target.transform.position,target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }


		for (int r = 0; r < 4; r++) {

		// Checked per punch, so a hit taken mid-combo skips the remaining punches.
		if (!destroyed && invuneravel == 0 ) {

				speedbody.active= false;
                if (r == 0)
                {
                    anim.Play("SocoR_001");
                    anim["SocoR_001"].speed = 5;
					yield return new WaitForSeconds (0.1f);
					punchseffects[r].active = true;
                }
                if (r == 1)
                {
                    anim.Play("SocoL_001");
                    anim["SocoL_001"].speed = 5;
					yield return new WaitForSeconds (0.1f);
					punchseffects[r].active = true;
                }
                if (r == 2)
                {
                    anim.Play("SocoR_001");
                    anim["SocoR_001"].speed = 5;
					yield return new WaitForSeconds (0.1f);
					punchseffects[r].active = true;
                }
                if (r == 3)
                {
                    anim.Play("SocoL_001");
                    anim["SocoL_001"].speed = 5;
					yield return new WaitForSeconds (0.1f);
					punchseffects[r].active = true;
                }


			yield return new WaitForSeconds(0.1f);
			punchseffects[r].active = false;


				Debug.Log (randanim);

			}
		}	

		// The body effect is hidden during the punches and restored here.
		speedbody.active= true;
		randomattack = Random.Range (0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

    /// <summary>
    /// Plays four clips 0.2 s apart; the first is always SocoR, since randanim starts at 0, and
    /// later ones are picked at random from 0..3.
    /// </summary>
    public IEnumerator Punchs()
    {
        combotimer = 0;
		int randanim = default(int); //Gerar variaveis randomicas para efetuar diferentes animations

        if (control && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }

        for (int r = 0; r < 4; r++)
        {
            if (randanim == 0)
            {
                anim.CrossFade("SocoR");
                anim["SocoR"].speed = 5;

            }
            if (randanim == 1)
            {
                anim.CrossFade("SocoL");
                anim["SocoL"].speed = 5;
            }
            if (randanim == 2)
            {
                anim.CrossFade("ChuteR");
                anim["ChuteR"].speed = 5;
            }
            if (randanim == 3)
            {
                anim.CrossFade("ChuteL");
                anim["ChuteL"].speed = 5;
            }

            yield return new WaitForSeconds(0.2f);
            randanim = Random.Range(0, 4);

		}
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// The projectile spawns and energy is charged only after kiblastcooldown seconds, and only if
	/// control remains and invuneravel is 0, so a hit during the wind-up cancels both.
	/// </summary>
	public IEnumerator Kiblast()
    {

		anim.CrossFade ("Kiblast", 0.3f);
		anim ["Kiblast"].speed = 1;

        kiblasttimer = kiblastcooldown;

		inattacktimer = kiblastcooldown;

		yield return new WaitForSeconds (kiblastcooldown);

        if (control && invuneravel == 0)
        {
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[1];
        }

		randomattack = Random.Range (0, 4);
		wait = 0;
    }

	/// <summary>
	/// Berserker protects the special's wind-up; the projectile spawns after a fixed 0.8 s,
	/// whatever especialcooldown is.
	/// </summary>
	public IEnumerator Especial()
    {
	
		especialObjAnim.active = true;

		Berserker = Berserkercooldown;
		anim.CrossFade ("Kienzan", 0.3f);
		anim ["Kienzan"].speed =2;

		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;


		
		yield return new WaitForSeconds (0.8f);
		
		if (control && invuneravel == 0)
        {
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[3];
        }

		randomattack = Random.Range (0, 4);

		especialObjAnim.active = false;
		wait = 0;
    }

	/// <summary>
	/// After a one-second delay, arms the dash and Berserker and blocks other input for
	/// dashcooldown.
	/// </summary>
	public IEnumerator Dash()
    {

		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
		inattacktimer = dashcooldown; 
		
    }

	/// <summary>
	/// Ends the dash, plays PowerPunch on its higher layer, spawns dashObj and starts the afterPP
	/// slide; after 0.5 s it clears the attack flags and the dash effect.
	/// </summary>
	public IEnumerator AttackPunch(){
		
		pressed1 = false;
		dashtimer = 0;

		anim.CrossFade("PowerPunch");
		anim ["PowerPunch"].speed = 2;

        if (control && invuneravel == 0)
            Instantiate(dashObj, target.transform.position, target.transform.rotation);

		afterPP = afterPPcooldown; 
	
		yield return new WaitForSeconds(0.5f);
		atacipationactiontime = 0;
		atacando= false;
		wait = 0;

		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}

    /// <summary>
    /// Removes the whole GameObject one second after it starts.
    /// </summary>
    public IEnumerator MenosVida()
    {
      
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }

	/// <summary>
	/// The effect spawns at the character's position one second after the hit, not where the hit
	/// happened.
	/// </summary>
	public IEnumerator Groundeffect(){	
		yield return new WaitForSeconds(1);
		Instantiate(groundeffect, transform.position, transform.rotation);
		}
}//class
