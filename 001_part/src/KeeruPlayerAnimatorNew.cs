/*
 * Drives a player-controlled brawler character in Unity. Update reads buttons and either arms
 * timers or starts attack coroutines. FixedUpdate counts those timers down, moves the body,
 * manages energy, knockback and falling, and copies the timers into a CharacterAnimator on each
 * step. Most shared state is float timers that count down, are clamped to exactly zero and are
 * then tested against zero, so one action blocks another by keeping its timer above zero. Hits
 * arrive through OnTriggerEnter, which lowers vida and resistencia and starts knockback, while
 * Start finds effect objects under the object tagged Player and keeps control off for two seconds.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class KeeruPlayerAnimatorNew : MonoBehaviour 
{
	public bool control; //Freezar o jogador
	public bool atacando;

	//interface
	public int vida; //vida atual do player
	public float energia; //energia atual do player
	/// <summary>
	/// Seconds without charging before energy starts to refill; it is reset to 3 each time a refill
	/// begins.
	/// </summary>
	public float delaytocharge; 
	public bool charge;
	/// <summary>
	/// Energy costs by action: [1] per kiblast shot, [2] per second of dashing and [3] per
	/// especial; index 0 is not read here.
	/// </summary>
	public int[] gastoEnergy;

	//Personagem
	public Transform Player; //player
	public Transform myTransform; //personagem
	public Animator anim; //animator do personagem

	//invulnerabilidade e vida
	public float invuneravel;//tempo de invulnerabilidade
	public float invunecooldown; //tempo a mais da invulnerabilidade
	public int resistencia; //resistencia antes de perder vida, 0 = perde vida
	public int resistenciavalue; //quantidade de resistencia. Ex: se receber 2 de dano nas costas, ficara vulneravel por 2 hits.
	public float recomporresisttimer;
	public float resistenciacooldown;


	//Velocidades
	public float speed; //velocidade do personagem
	public float rotspeed; // velocidade para girar em torno de si
	public float dashspeed; //velocidade do dash
	
	//Ataques
	public GameObject target; //alvo onde os ataques vão instanciar
	public Transform targetray; //alvo para os raycasts
	public float raydist; //alcance do raycast
	public float inattacktimer; //tempo do personagem estar atacando
	public float combotimer; //tempo de ataque
	public float combocooldown; //delay entre um ataque e outro
	public GameObject comboObj; //ataque de combo
	public float dashtimer; //tempo de duração do dash
	public float dashcooldown; //tempo de espera para usar o dash
	public GameObject dashObj; //ataque de dash
	public GameObject dasheffectobj; //efeito do dash
	public float afterPP; //porrada apos usar power dash
	public float afterPPcooldown; //cooldown da porrada
	public float kiblasttimer; //tempo do kiblast a mais
	public float kiblastcooldown; //cooldown do kiblast
	public GameObject kiblastObj; //ataque kiblast
	public float especialtimer; //tempo da explosão a mais
	public float especialcooldown; //cooldown da explosão
	public GameObject especialObj; //ataque explosão
	public GameObject[] especialObjAnim;
	public float movetoback;
	/// <summary>
	/// Knockback durations: [0] for punch and kiblast hits, [1] for the especial hit.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	public float[] atacipationactioncooldown;


	//random actions
	public int wait;
	public float scapetimer;
	public float scapecooldown;
	public float jumpbacktimer;
	public float jumpbackcooldown;
	public float slide;
	public float slidecooldown;
	public float Berserker; //Ficar invensivel
	public float Berserkercooldown;
	public bool destroyed;
	public GameObject destroyedObj;

	//Distance
	public float dist;
	public float distMax;
	public float distMin;

	//booleans
	public bool pressed;
	public bool pressed1;
	public int randomattack; 

	//Layermask
	public LayerMask layermask; 

	/// <summary>
	/// Five-degree turn about the vertical axis applied between dash raycasts, so the 11 rays fan
	/// across 50 degrees from targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

	public Vector3 InitialRotaion;
	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;

	//Perseguir player
	public Vector3 posplayer;
	public float newdist;

	//animacao normal
	public Vector3 movement;
	public GameObject groundeffect;
	/// <summary>
	/// Needs four slots; Start fills slots 2 and 3 with the same objects as 0 and 1, so the
	/// four-punch combo alternates right and left.
	/// </summary>
	public GameObject[] punchseffects;
	public GameObject speedbody;
	public bool pressionaranalogico;
	public float releasetimer;
	/// <summary>
	/// Latch for the stop slide: it is 0 while the stick is pushed and 1 once the slide has been
	/// armed, so the slide plays once per release.
	/// </summary>
	public int release;
	public GameObject slideeefect;

	//dashing antecipation
	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;

	//animacao morte
	public GameObject morteControll;

	//speedlines
	public ExSpeedLines exCanvas;

	//clossestenemy
	public float clossestenemyTime;

	//controle de vida
	public int hits; // controle para nao levar ataque 2x

	//teleport
	public LayerMask layermask2;

	//ataque
	public GameObject[] attack;
	public float raydist2;
	public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);

	//Reflect
	public GameObject destroymagia;
	public GameObject effect;
	public float reflecttime;
	public float reflectcooldown;
	public bool reflect;

	/// <summary>
	/// Three spawn points, one of which Reflect picks at random.
	/// </summary>
	public GameObject[] reflectpoints;

	//impacto
	public GameObject groundSmokeSlide;

	//RockCrush
	public GameObject RockCrushHitImpact;
	/// <summary>
	/// Latch so the rock crush effect spawns once per knockback; it is reset when movetoback ends.
	/// </summary>
	public int callrockcrush;

	// Sistema de cair no vazio
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// Fall direction, chosen once: 0 undecided, 1 forward, 2 backward.
	/// </summary>
	public int caidoDirection;
	
	public virtual IEnumerator Start ()
	{
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag("Player").transform; //pega o player
		anim = GetComponent<Animator>(); //Pega animator
		target = Player.transform.Find("target(Player)").gameObject; //pega alvo
		targetray = Player.transform.Find("targetray(Player)").transform; //alvo dos raycasts
		dasheffectobj = Player.transform.Find("DashNormal").gameObject; //efeito do dash
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject; //efeito do ataque na vida
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject; //efeito do pdash
		slideeefect = Player.transform.Find("effectslide").gameObject;
		if(speedbody == null)
			speedbody = Player.transform.Find("BodyNormal").gameObject;
		// The array must already hold at least four elements, and reflectpoints needs three.
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[0].active = false;
		punchseffects[1].active = false;
		reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
		reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
		reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;

		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		// Input stays frozen for two seconds after spawning, because Update and most of
		// FixedUpdate check control.
		control = false;
		yield return new WaitForSeconds (2);
		control = true;
	}

	///ANIMATOR
	public virtual void FixedUpdate()
	{
		var ovj = true;
		// CharacterAnimator needs a timers array of at least ten entries; movement is copied here
		// before it is recomputed below, so the animator sees the previous step's stick input.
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
		GetComponent<CharacterAnimator>().kiblastprecionado = pressed;
		GetComponent<CharacterAnimator>().reflect = reflect;
		PlayerPrefs.SetInt("Vida",vida);
		PlayerPrefs.SetFloat("Energia",energia);
		myTransform = transform;
		// Pins the character to floor height unless it is falling off the edge.
		if(!caindo)
			transform.position = new Vector3(transform.position.x, -1.53f,transform.position.z);
		// Zeroing the quaternion's x and z parts removes pitch and roll, keeping turns about the
		// vertical axis.
		Quaternion rotationZ = transform.rotation;
		rotationZ.z = 0;
		transform.rotation = rotationZ;
		Quaternion rotationX = transform.rotation;
		rotationX.x = 0;
		transform.rotation = rotationX;

		// While falling, input is locked and the direction is chosen on the first step: forward
		// when no knockback is running, backward when knocked back or destroyed. Because
		// caidoDirection is latched, later changes to movetoback do not flip it.
		if(caindo){
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if(movetoback == 0){
				if(caidoDirection == 0){
					caidoDirection = 1;
				}
				if(caidoDirection == 1){
					var newRotation = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);
					transform.eulerAngles = new Vector3(newRotation, transform.eulerAngles.y, transform.eulerAngles.z);
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if(movetoback > 0 || destroyed == ovj){
				if(caidoDirection == 0){
					caidoDirection = 2;
				}
				if(caidoDirection == 2){
					// Holding movetoback at 1 keeps the knockback block below pushing the body
					// backward for the rest of the fall.
					movetoback = 1;
					var newRotation = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed/2);
					transform.eulerAngles = new Vector3(newRotation, transform.eulerAngles.y, transform.eulerAngles.z);
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}

		//player
		var direction = targetray.forward;
		RaycastHit hit = new RaycastHit();
		var h = CrossPlatformInputManager.GetAxis("Horizontal");
		var v = CrossPlatformInputManager.GetAxis("Vertical");
		// Stick input scaled by speed and step length; only its direction and size are used, for
		// facing and for the animator.
		movement = new Vector3(h * Time.deltaTime * speed, 0, v * Time.deltaTime * speed);
		clossestenemy t = GetComponent<clossestenemy>();

		// While reflecttime runs, the animator's combo timer is forced to 0 for this step.
		if(reflecttime > 0){
			reflecttime -= Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator>().timers[1] = 0;
		}
		if(reflecttime < 0){
			reflecttime = 0;
			reflect = false;
		}
		// After delaytocharge counts down from 3 seconds with energy below 100, charge refills
		// energy at 7.5 per second until it passes 100. For example, from 40 this takes 3 s of
		// delay plus 8 s of refill. Kiblast and Especial set charge to false, which stops a refill
		// in progress.
		if(!charge && energia < 100)
		{
			delaytocharge -= Time.deltaTime;
			if(delaytocharge < 0)
			{
				charge = true;
				delaytocharge = 3;
			}
		}
		if(charge)
			energia += Time.deltaTime * 15/2;
		if(energia > 100)
		{
			charge = false;
			energia = 100;
		}
		// Running out of energy also releases the dash.
		if(energia < 0)
		{
			energia = 0;
			pressed1 = false;
		}
		// MenosVida destroys this object one second later; until then, destroyed stops movement
		// control.
		if(vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}

		// Health is capped at 6, which also limits what LifeFruit pickups can add.
		if(vida >= 6)
			vida = 6;
		
		// A destroyed character drifts backward with the impulse effect shown until the object is
		// removed.
		if(destroyed){
			control = false;
			destroyedObj.active = true;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if(!destroyed){ //DESTROYED
			dist = Vector3.Distance(myTransform.position,Player.position);

			// When armour breaks, it refills to resistenciavalue, recomporresisttimer starts and
			// invuneravel grants invunecooldown seconds of immunity. For example, with
			// resistenciavalue 4 a punch takes it to 0 and the next punch to -4, which lands here.
			if(resistencia < 0){
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			// Each timer counts down while positive and is clamped to exactly 0 once it
			// overshoots, because other code tests for == 0 to know the action is free.
			if(recomporresisttimer > 0)
				recomporresisttimer -= Time.deltaTime;
			if(recomporresisttimer < 0)
				recomporresisttimer = 0;	

			// Invulnerability also clears the attack flag, and Update refuses input while this
			// timer runs.
			if(invuneravel > 0){ //INVUNERABLE
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if(invuneravel < 0)
				invuneravel = 0;
			//POWER PUNCH AFTER POWER DASH
			if(afterPP > 0){
				// Slides forward at a third of running speed for afterPPcooldown seconds after a
				// power punch.
				transform.Translate(Vector3.forward * speed /3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if(afterPP < 0)
				afterPP = 0;

			if(control)
			{
				///ATACK TIMERS
				if(inattacktimer > 0)
					inattacktimer -= Time.deltaTime;
				if(inattacktimer < 0)
					inattacktimer = 0;
				///COMBO
				if(invuneravel == 0 && combotimer > 0){
					// The combo steps the body forward while punching unless the character has
					// just been hit.
					transform.Translate(Vector3.forward * speed /3 * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				if(combotimer < 0)
					combotimer = 0;
				///KIBLAST
				if(kiblasttimer > 0){
					// The stick can still turn the character while a kiblast charges, and
					// clossestenemy's especial flag stays on for that time.
					if(movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation(movement);
					kiblasttimer -= Time.deltaTime;
					t.especial = true;
				}
				if(kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
					t.especial = false;
				}
				///DASH
				if(dashantecipationtimer > 0){
					// Dash windup of 0.3 s, set by Update on the Dash press; the dash only moves
					// once this reaches 0.
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if(dashantecipationtimer < 0){
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
				// The dash costs gastoEnergy[2] per second and keeps Berserker full, so punch and
				// kiblast hits cannot land while dashing. Each step casts the fan of 11 rays; the
				// first hit on layermask starts AttackPunch, which ends the dash by clearing
				// pressed1 and dashtimer, and hitplayer stops further hits in the same fan.
				if(invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0){
					energia -= Time.deltaTime * gastoEnergy[2];
					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
					int hitplayer = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position,direction * raydist,Color.green);
						if(hitplayer == 0){
							if(Physics.Raycast(targetray.position,direction, out hit,raydist, layermask)) 
							{
								StartCoroutine(AttackPunch());
								hitplayer = 1;
							}
						}
						direction = stepAngle * direction;
					}
				}
				// Releasing dash forces the timer negative so the cleanup branch below runs in the
				// same step.
				// It waits while a special runs, which keeps its Berserker.
				if(!pressed1 && especialtimer == 0)
					dashtimer = -0.1f;
				if(dashtimer < 0)
				{
					// Dash cleanup after release: Berserker ends and the dash effect hides.
					Berserker = 0;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0;
				}
				///ESPECIAL
				if(especialtimer > 0){
					// During an especial, the first second (set by Especial through
					// clossestenemyTime) lets the stick aim the character.
					if(clossestenemyTime < 0)
						clossestenemyTime = 0;
					if(clossestenemyTime > 0){
						clossestenemyTime -= Time.deltaTime;
						if(movement != Vector3.zero)
							transform.rotation = Quaternion.LookRotation(movement);
					}
					especialtimer -= Time.deltaTime;
					t.especial = true;
				}
				if(especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
					t.especial = false;
				}

				//Berserker
				if(Berserker > 0)
				{
					// Berserker forces invuneravel to 0 so the character keeps acting, while
					// OnTriggerEnter ignores punch and kiblast hits.
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if(Berserker < 0)
					Berserker = 0;
				///JUMPBACK
				if(jumpbacktimer > 0){
					// Backward hop at run speed while jumpbacktimer runs.
					jumpbacktimer -= Time.deltaTime;
					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}
				if(jumpbacktimer < 0)
				{
					jumpbacktimer = 0;
				}

				// A held kiblast is released once energy drops below the 20 needed to fire.
				if(energia < 20 && pressed)
					pressed = false;
			}
		}

		// Knockback pushes the body backward at movetobackforce; when it ends, the animator's hit
		// flags are cleared and the rock crush latch is reset.
		if(movetoback > 0){
			movetoback -= Time.deltaTime;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if(movetoback < 0){
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
			callrockcrush = 0;
		}
		// Spawns the rock crush effect once, during the last 0.1 s of a knockback that left the
		// character invulnerable, parented so it moves with the body.
		if(callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f){
			callrockcrush++;
			GameObject Rock = Instantiate(RockCrushHitImpact, transform.position, transform.rotation) as GameObject;
			Rock.transform.parent = transform;
		}
		//ANIMACAO DO RUN
		if(control && destroyed == false)
		{
			if(atacando == false)
			{
				// Running needs no hit, no held kiblast, no attack and no dash windup; the body
				// moves along its own facing, which the end of this method turns toward the stick.
				if(invuneravel == 0 && pressed == false && inattacktimer == 0 &&  dashantecipationtimer == 0)
				{
					//Run animation
					if(CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
					{
						pressionaranalogico = true;
						release = 0;
						transform.Translate (Vector3.forward * speed *Time.deltaTime);
					}
					else{
						pressionaranalogico = false;
					}
				}
			}
		}
		// Letting go of the stick arms a 0.5-second slide once; release stays 1 until the stick is
		// pushed again.
		if(release == 0 && pressionaranalogico == false)
		{
			releasetimer = 0.5f; //tempo do slide ao parar de andar
			release = 1;
		}
		// The slide effect waits while an attack timer runs.
		if(inattacktimer == 0 && releasetimer > 0){
			slideeefect.active = true;
			releasetimer -= Time.deltaTime;
		}
		if(releasetimer < 0)
		{
			slideeefect.active = false;
			releasetimer = 0;
		}
		//rotaciona o personagem para onde esta andando
		if(control && destroyed == false  && invuneravel == 0 && inattacktimer == 0)
			if(movement != Vector3.zero)
				transform.rotation = Quaternion.LookRotation(movement);
	}
	///INPUTS
	public virtual void Update()
	{
		var direction = targetray.forward;
		RaycastHit hit = new RaycastHit();
		// Releasing Kiblast is handled even when control is off, so a hit or freeze does not leave
		// the shot held.
		if(CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			pressed = false;
		}
		if(control && destroyed == false && invuneravel == 0)
		{
			// A negative dashtimer makes FixedUpdate run the dash cleanup.
			if (CrossPlatformInputManager.GetButtonUp ("Dash")) {
				dashtimer = -0.1f;
				pressed1 = false;
			}
			if(CrossPlatformInputManager.GetButtonUp("Kiblast"))
			{
				pressed = false;
			}
			// Pressing Dash starts the 0.3-second windup.
			if(invuneravel == 0 && CrossPlatformInputManager.GetButtonDown("Dash")){
				pressed1 = true;
				dashantecipationtimer = 0.3f;
			}
			// In this idle state with energy left, holding Dash arms dashtimer, and any frame
			// without the button clears pressed1.
			if(dashtimer == 0 && inattacktimer == 0 && energia > 0) 
			{
				if (CrossPlatformInputManager.GetButton ("Dash")) {
					dashtimer = dashcooldown;
				}else{
					pressed1 = false;
				}
			}
			// Attack first sweeps 20 rays, 5 degrees apart over 95 degrees, for a projectile on
			// layermask2, and reflects the first one hit. Reflect sets reflecttime, so the combo
			// check below is skipped in that same frame.
			if(combotimer == 0)
			if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
			{
				int hititem = 0;
				for (int i = 0; i < 20; i++)
				{
					Debug.DrawRay(targetray.position,direction * raydist2,Color.green);
					if(hititem == 0){
						if(Physics.Raycast(targetray.position,direction, out hit,raydist2, layermask2)) 
						{
							destroymagia = hit.transform.gameObject;
							Reflect();
							hititem = 1;
						}
					}
					direction = stepAngle2 * direction;
				}
			}
			if(reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
			if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
			{
				StartCoroutine(Combo());
			}
			// Kiblast fires while the button is held with at least 20 energy, and starting it
			// pauses recharge.
			if(dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20)
			if(CrossPlatformInputManager.GetButton("Kiblast"))
			{
				charge = false;
				pressed = true;
				StartCoroutine(Kiblast());
			}
			// Especial needs a fresh press and at least 50 energy.
			if(dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && energia >= 50)
			if(CrossPlatformInputManager.GetButtonDown("Especial"))
			{
				charge = false;
				StartCoroutine(Especial());
			}
			// Debug.Break pauses the editor.
			if(CrossPlatformInputManager.GetButtonDown("Pause"))
				Debug.Break();
		}
	}

	///DIFERENTES INPUTS
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// Entering a dead zone starts the fall and schedules destruction one second later.
		if(colliderTrigger.gameObject.tag == "DeadZone"){
			StartCoroutine(MenosVida());
			caindo = true;
		}
		// hits is a short lock: any damage sets it to 1, and the end of each call resets it 0.05 s
		// later, so overlapping triggers in that window neither hurt nor heal.
		if(hits == 0)
		if(colliderTrigger.gameObject.name == "LifeFruit")
			vida += 2;

		// All damage needs invuneravel at 0; punches and kiblasts also need Berserker and
		// scapetimer at 0.
		if(invuneravel == 0){
			if(Berserker == 0 && scapetimer == 0){ //Quando não toma dano nenhum
				if(hits == 0)
					if(colliderTrigger.gameObject.name == "ImpulsePunchEnemy"){ //Media Quantidade de Empurrao e Dano Médio
							// An enemy punch costs 4 armour and one health and knocks back for
							// movetobackcooldown[0]; the ground effect appears only if armour was
							// already gone.
							control = false;
							combotimer = 0;
							if(resistencia <= 0)
								StartCoroutine(Groundeffect());
							vida--;
							hits++;
							GetComponent<CharacterAnimator>().hit1 = true;
							control = true;
							resistencia -= 4;
							movetoback = movetobackcooldown[0];
							Instantiate (groundSmokeSlide, transform.position, transform.rotation);
					}
			}
			if(Berserker == 0 && scapetimer == 0)
			if(hits == 0)
				if(colliderTrigger.gameObject.name == "ImpulseKiblastEnemy"){ //Pequeno Empurrao e ignora armadura por isso dano alto
				// An enemy kiblast costs only 1 armour but still one health.
				if(resistencia <= 0)
					StartCoroutine(Groundeffect());
				resistencia -= 1;
				vida--;
				hits++;
				GetComponent<CharacterAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			if(hits == 0)
			if(colliderTrigger.gameObject.name == "ImpulseEspecialEnemy"){ //Grande Empurrao e Dano Grande
				// An enemy especial cancels every action and timer, costs 4 armour and one health
				// and uses the longer knockback [1]; here the ground effect plays when armour was
				// still above 0.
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
					StartCoroutine(Groundeffect());
				resistencia -= 4;
				vida--;
				hits++;
				GetComponent<CharacterAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}
		yield return new WaitForSeconds(0.05f);
		hits = 0;
	}
	///RANDOM ACTIONS
	public virtual IEnumerator Combo() //COMBO
	{
		// combotimer and inattacktimer block other attacks for combocooldown seconds, and the
		// spawned comboObj is parented so it follows the body.
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = 0;

		if(control && invuneravel == 0){
			GameObject combo = Instantiate (comboObj, transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		// Four punches, each with 0.1 s of windup and 0.1 s of display, take 0.8 s in all. A punch
		// is skipped if the character is destroyed or invulnerable when its turn comes, and
		// speedbody is hidden meanwhile.
		for (int i = 0; i < 4; i++) 
		{
			if(destroyed == false)
			if(invuneravel == 0)
			{
				speedbody.active = false;
				if(i == 0)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}
				if(i == 1)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}
				if(i == 2)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}
				if(i == 3)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = false;
				Debug.Log(randanim);
			}
		}
		speedbody.active = true;
		// Picks a new randomattack from 0 to 3, since Range's integer maximum is exclusive, then
		// clears atacando after 0.5 s.
		randomattack = UnityEngine.Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}
	public virtual IEnumerator Punchs() //COMBO
	{
		combotimer = 0;
		int randanim = 0;
		if(control && invuneravel == 0){
			GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		for (int i = 0; i < 4; i++) 
		{
			yield return new WaitForSeconds(0.2f);
			randanim = UnityEngine.Random.Range(0,4);
		}
		randomattack = UnityEngine.Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}
	public virtual IEnumerator Kiblast() //KIBLAST
	{
		// The charge time equals kiblastcooldown; the shot and its gastoEnergy[1] cost only happen
		// if the character is still in control and unhit when it ends.
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		
		if(control && invuneravel == 0){
			Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = UnityEngine.Random.Range(0,4);
		wait = 0;
	}
	public virtual IEnumerator Especial() //ESPECIAL
	{
		// One second of aiming and Berserker protection, then the speedlines and the blast, which
		// cost gastoEnergy[3] if not interrupted.
		clossestenemyTime = 1;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		///Speedlines
		if(control && invuneravel == 0){
			exCanvas.ExActive();
			Instantiate (especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = UnityEngine.Random.Range(0,4);
		wait = 0;
	}
	public virtual IEnumerator Dash() //DASH
	{
		// Arms a dash with Berserker after a one-second delay.
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	public virtual IEnumerator AttackPunch() //AttackPunch
	{
		// Ends the dash at once and holds the animator's power punch flag for 0.5 s, while afterPP
		// slides the body forward.
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator>().powerPunch = true;
		if(control && invuneravel == 0)
		Instantiate (dashObj, transform.position, target.transform.rotation);
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0,4);
	}
	///DEATH
	public virtual IEnumerator MenosVida()
	{
		
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
		
	}
	public virtual IEnumerator Groundeffect()
	{
		
		// The effect spawns where the character is one second after the hit, not where the hit
		// landed.
		yield return new WaitForSeconds(1);
		Instantiate (groundeffect, transform.position, transform.rotation);
		
	}
	///TRANSFORMATION
	public virtual IEnumerator Transformation()
	{
		// Enables TransformationControl and clears the animator's chargeRelease 0.3 s later.
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
	}

	public virtual void Reflect()
	{
		// Turns to face back along the projectile's path and disables its collider so it triggers
		// nothing more before Destroy takes effect at frame end. It then fires attack[1] from one
		// of the three reflect points, since Range(0,3) gives 0 to 2.
		reflecttime = reflectcooldown;
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider>().enabled = false;
		Destroy(destroymagia);
		var rand = UnityEngine.Random.Range(0,3);
		Instantiate(attack[1],reflectpoints[rand].transform.position, reflectpoints[rand].transform.rotation);
	}

	public virtual void Main ()
	{
	}
}
