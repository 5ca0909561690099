/*
 * Runs a player character from cross-platform input. Update turns button presses into actions
 * (dash, combo, ki blast, special, reflect), mostly by setting countdown timers or starting
 * coroutines. FixedUpdate counts those timers down, applies the movement each one implies through
 * Translate, and copies them into CharacterAnimator every step. A timer is active while positive.
 * Once it passes below zero it is clamped to zero, and many checks test for exactly zero, so the
 * clamping is what lets the next action start. Trigger hits lower vida and resistencia and start a
 * movetoback knockback; zero life or a DeadZone removes the object after one second.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class JirenPlayerAnimatorNew: MonoBehaviour {

	public bool control;
	public bool atacando;
	//Asignar energiausage
	public int vida;
	/// <summary>
	/// Kept between 0 and 100; regenerates at 7.5 per second while charge is true.
	/// </summary>
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Index 1 is the ki blast cost, 2 the dash drain per second, 3 the special cost.
	/// </summary>
	public int[] gastoEnergy;
	
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	
	public float invuneravel;
	public float invunecooldown;
	public int resistencia;
	/// <summary>
	/// Value resistencia is refilled to after it drops below zero.
	/// </summary>
	public int resistenciavalue;
	public float recomporresisttimer;
	public float resistenciacooldown;
	
	public float speed;
	public float rotspeed;
	public float dashspeed;
	//Alvo
	public GameObject target;
	
	//Ray do alvo
	public Transform targetray;
	public float raydist;

	public float inattacktimer;
	//Combo
	public float combotimer;
	public float combocooldown;
	public GameObject comboObj;
	
	//Dash
	public float dashtimer;
	public float dashcooldown;
	public GameObject dashObj;
	public GameObject dasheffectobj;
	public float afterPP;
	public float afterPPcooldown;
	//KiBlast
	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;
	//Final Special
	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;
	public GameObject[] especialObjAnim;
	
	//Mover trás ao levar dano
	public float movetoback;
	/// <summary>
	/// Index 0 is the knockback time for punch and ki blast hits, index 1 for the special hit.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;

	public float atacipationactiontime;
	public float[] atacipationactioncooldown;

	public int wait;
	//Fuga
	public float scapetimer;
	public float scapecooldown;

	public float jumpbacktimer;
	public float jumpbackcooldown;

	public float slide;
	public float slidecooldown;

	public float Berserker;
	public float Berserkercooldown;

	//Destroyed exibido no game over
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
	/// Turns a ray 5 degrees about the up axis; the dash sweep casts 11 rays, covering 0 to 50
	/// degrees from targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	
	public Vector3 InitialRotaion;
	//PREVISÃO NOVO Movimento
	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	//Check para colisão
	public float newdist;
	public Vector3 movement;
	
	
	
	public GameObject groundeffect;
	//Efeitos de Socos
	public GameObject[] punchseffects;
	
	//Corpo controlado
	public GameObject speedbody;
	
	//Controlar animação e delay de movimentação
	public bool pressionaranalogico;
	public float releasetimer;
	public int release;
	
	//EfeitoSlide
	public GameObject slideeefect;
	
	public float dashantecipationtimer;
	public int dashantecipation;
	//Antecipa dash ao pressionar
	public GameObject dashantecipationeffect;
	
	public GameObject morteControll;
	
	public ExSpeedLines exCanvas;
	
	//function right or left to target in
	public float clossestenemyTime;
	
	
	
	public int hits;
	//BOUNCING RAYCAST
	
	public LayerMask layermask2;
	public GameObject[] attack;
	public float raydist2;
	
	
	/// <summary>
	/// Same 5 degree step, used by the 20-ray reflect sweep in Update, covering 0 to 95 degrees.
	/// </summary>
	public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
	
	public GameObject destroymagia;
	public GameObject effect;
	public float reflecttime;
	public float reflectcooldown;
	public bool reflect;
	public GameObject[] reflectpoints;
	
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	public int callrockcrush;
	//Cair
	public bool caindo;
	public Vector3 caindoRotation;
	public int caidoDirection;
	
	/// <summary>
	/// Child lookups run before the first yield, so they are done when StartCoroutine returns.
	/// punchseffects needs at least 4 slots and reflectpoints at least 3, or the indexing below
	/// throws.
	/// </summary>
	public virtual IEnumerator Start () {
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100;
		delaytocharge = 3;
		
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		anim = GetComponent<Animator>();
		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		destroyedObj = Player.transform.Find ("DestroyedImpulse").gameObject;
		
		
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
		slideeefect = Player.transform.Find("effectslide").gameObject;
		
		if(speedbody == null)
			speedbody = Player.transform.Find("BodyNormal").gameObject;
		
		// Slots 2 and 3 point at the same two children as slots 0 and 1.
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
		control = false;
		// Input stays locked for the first two seconds.
		yield return new WaitForSeconds(2);
		control = true;
	}
	
	public virtual void FixedUpdate () {
		//Parameters to Character Animator
		bool ovj = true;
		// Each step mirrors the action timers into CharacterAnimator; slot 7 carries the stick
		// magnitude instead of a timer.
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
		//PlayerPrefs VIDA
		PlayerPrefs.SetInt("Vida",vida);
		PlayerPrefs.SetFloat("Energia",energia);
		
		myTransform = transform;
		
		
		// Pins height to the ground level unless falling, so only a fall can change y.
		if(!caindo){
			float a = -1.53f;
			Vector3 b;
			b = transform.position;
			b.y = a ;
			transform.position = b;
		}
		
		
		// Writes zero into the raw quaternion z and then x components, leaving y and w, so the
		// body does not roll or pitch.
		int rotZ;
		rotZ = 0;
		Quaternion rotationZ;
		rotationZ = transform.rotation;
		rotationZ.z = rotZ ;
		transform.rotation = rotationZ;
		
		
		int rotX;
		rotX = 0;
		Quaternion rotationX;
		rotationX = transform.rotation;
		rotationX.x = rotX ;
		transform.rotation = rotationX ;
		
		// The fall direction is chosen once, while caidoDirection is 0. It becomes 1 (tilt forward
		// and walk forward) with no knockback, or 2 (tilt back and slide back) if knocked back or
		// destroyed. Both blocks then keep following that choice.
		if(caindo){
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if(movetoback == 0){
				if(caidoDirection == 0){
					caidoDirection = 1;						
				}if(caidoDirection == 1){
					float forwardTilt;
					forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x,Time.deltaTime * speed/2);
					Vector3 fallAngles;
					fallAngles = transform.eulerAngles;
					fallAngles.x = forwardTilt;
					transform.eulerAngles = fallAngles;
					transform.Translate(Vector3.forward * Time.deltaTime * speed );
				}
			}
			if(movetoback>0 || destroyed == ovj){
				if(caidoDirection == 0){
					caidoDirection = 2;						
				}if(caidoDirection == 2){
					// Re-arming movetoback every step keeps the knockback block below sliding the
					// body backward for the whole fall.
					movetoback = 1;
					float backwardTilt;
					backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x,Time.deltaTime * speed/2);
					Vector3 fallAngles;
					fallAngles = transform.eulerAngles;
					fallAngles.x = backwardTilt;
					transform.eulerAngles = fallAngles;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed );
				}
			}
		}
		
		
		
		Vector3 targetP = targetray.forward;
		RaycastHit hit = new RaycastHit();
		float z;
		float x;
		// The horizontal axis lands in z and the vertical in x, but movement is built as (z, 0,
		// x), so the stick maps to world x and z. Its direction drives facing and its magnitude
		// feeds the animator.
		z = CrossPlatformInputManager.GetAxis("Horizontal");
		x = CrossPlatformInputManager.GetAxis("Vertical");	
		movement = new Vector3(z *Time.deltaTime * speed,0,x * Time.deltaTime * speed);
		
		
		var distanceOfObject = GetComponent<clossestenemy>();
		
		
		
		
		
		// Reflect attack bouncing
		if (reflecttime > 0)
		{
			reflecttime -= Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator>().timers[1] = 0;
		}	
		if (reflecttime < 0)
		{
			reflecttime = 0;
			reflect = false;
		}
		
		
		//Charge energy
		if(!charge && energia < 100)
		{
			
			delaytocharge-= Time.deltaTime;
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
		// Running dry also drops the held dash.
		if(energia < 0)
		{
			
			energia = 0;
			pressed1 = false;
		}
		
		
		
		
		//Die
		if(vida <= 0)
		{
			StartCoroutine(MenosVida());
			
			destroyed = true;
		}
		
		if(vida >= 6){
			vida = 6;
		}
		
		// Once destroyed, controls stay off and the body drifts backward at movetobackforce per
		// second.
		if(destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime );
		}
		
		if(!destroyed)
		{
			dist = Vector3.Distance(myTransform.position, Player.position);
			
			//Checa resistencia
			if(resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			
			if(recomporresisttimer > 0)
				recomporresisttimer -= Time.deltaTime;
			
			if(recomporresisttimer < 0)
				recomporresisttimer = 0;
			
			// While invulnerable, the attack flag is cleared and most action blocks below are
			// skipped.
			if(invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			
			if(invuneravel < 0)
				invuneravel = 0;
			
			// Glide forward at a third of speed after a power punch.
			if(afterPP > 0)
			{
				transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if(afterPP < 0)
				afterPP = 0;
			
			if(control)
			{
				
				if(inattacktimer > 0)
					inattacktimer -= Time.deltaTime;
				if(inattacktimer < 0)
					inattacktimer = 0;
				
				// The combo lunge moves only when not invulnerable, but the timer is still clamped
				// below.
				if(invuneravel == 0)
				{
					if(combotimer > 0)
					{
						transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
						combotimer -= Time.deltaTime;
					}
				}
				if(combotimer < 0)
					combotimer = 0;
				
				//KiBlast
				if(kiblasttimer > 0)
				{
					if(movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation(movement);
					
					kiblasttimer -= Time.deltaTime;
					distanceOfObject.especial = true;
				}
				if(kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
					distanceOfObject.especial = false;
				}
				
				
				
				if(dashantecipationtimer > 0)
				{
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if(dashantecipationtimer < 0)
				{
					
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
				// The dash moves only after the 0.3 s anticipation has run out. Each step it
				// drains energy, refreshes Berserker so punch and ki blast hits are ignored, and
				// casts the 11-ray sweep. The first ray that hits starts AttackPunch, which zeroes
				// dashtimer and pressed1 and so ends the dash.
				if(invuneravel == 0 && pressed1==true)
				{//DASH COOLDOWM RNF 
					if(dashtimer>0 && dashantecipationtimer == 0){
						energia -= Time.deltaTime * gastoEnergy[2];
						Berserker = Berserkercooldown;
						dasheffectobj.active = true;
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed );
						bool attack;
						attack = false;
						posplayer = Player.position;
						newdist = Vector3.Distance(transform.position, posplayer);
						for (var bg = 0; bg < 11; bg++){
							Debug.DrawRay(targetray.position, targetP * raydist, Color.green);
							
							if(attack == false && Physics.Raycast(targetray.position, targetP, out hit, raydist, layermask)){
								StartCoroutine(AttackPunch());
								attack = true;
							}
							targetP = stepAngle * targetP;
						}
					}
					
				}
				// With Dash released outside a special, dashtimer is pushed negative so the next
				// block resets it to 0 in the same step.
				if(!pressed1 && especialtimer == 0)
				{
					dashtimer = -0.1f;
					
				}
				if(dashtimer < 0)
				{
					Berserker = 0;
					dasheffectobj.active = false;
					wait = 0; //-> fix animator
					dashtimer = 0;
				}
				
				// Especial SCRIPT CLOSSESTENEMY
				if(especialtimer > 0){					
					if(clossestenemyTime<0){
						clossestenemyTime = 0;
					}
					if(clossestenemyTime>0){
						clossestenemyTime -= Time.deltaTime;
						if(movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation(movement);
					}
					especialtimer -= Time.deltaTime;
					distanceOfObject.especial = true;
				}
				if(especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
					distanceOfObject.especial = false;
				}
				
				
				//Berserker
				if(Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if(Berserker < 0)
					Berserker = 0;
				
				
				//Backward Dash
				if(jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if(jumpbacktimer < 0)
					jumpbacktimer = 0;
				
				// Holding ki blast is cancelled below 20 energy, which is also the cost threshold
				// in Update.
				if(energia < 20 && pressed == true)
					pressed = false;
				
			}
		}
		// Knockback slides the body back until movetoback runs out; expiry clears the animator hit
		// flags and the rock crush counter.
		if(movetoback > 0)
		{
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime );
		}
		
		
		if(movetoback < 0)
		{
			movetoback = 0;
			// Puts hit back to default
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
			callrockcrush = 0;
			
		}
		
		// Spawns the rock crush effect once, in the last 0.1 s of a knockback taken while
		// invulnerable; callrockcrush blocks repeats until knockback ends.
		if(callrockcrush == 0  && invuneravel > 0 && movetoback >0 && movetoback < 0.1f){
			
			callrockcrush = callrockcrush + 1;
			GameObject obj;
			obj = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
			obj.transform.parent = transform;
		}
		
		// OLHAR PARA O MOVIMENTO DO PLAYER
		if(control && !destroyed && atacando == false && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0)
		{
			if(CrossPlatformInputManager.GetAxis("Horizontal") != 0 ||CrossPlatformInputManager.GetAxis("Vertical") != 0)
			{
				
				pressionaranalogico = true;
				release = 0;
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
				
			}	else pressionaranalogico = false;
			
		}
		//slideeefect && Delay para movimentação ->>>>>>>>>
		if(release == 0 && pressionaranalogico == false)
		{
			releasetimer = 0.5f;
			release = 1;
			
		}
		if(inattacktimer == 0 && releasetimer > 0){
			
			slideeefect.active = true;
			releasetimer -= Time.deltaTime;
		}
		if(releasetimer < 0){
			slideeefect.active = false;
			releasetimer = 0;
		}	
		if(control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero) 
			transform.rotation = Quaternion.LookRotation(movement);
	}
	
	
	/// <summary>
	/// Button edges (GetButtonDown/Up) are read here, since they are per frame; the timers they set
	/// are consumed in FixedUpdate.
	/// </summary>
	public virtual void Update () {
		
		Vector3 targetP = targetray.forward;
		RaycastHit hit = new RaycastHit();
		// Releasing buttons clears their flags even while control is off.
		if(CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			pressed = false;
		}
		//Resetar Timers dos inputs
		if(CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			dashtimer = -0.1f;
			pressed1 = false;
				
		}
		if(control && !destroyed && invuneravel == 0)
		{
			if(CrossPlatformInputManager.GetButtonUp("Kiblast"))
			{
				pressed = false;
				
			}
			
			if(invuneravel == 0)
			{
				//Controles
				if(CrossPlatformInputManager.GetButtonDown("Dash"))
				{
					pressed1 = true;
					dashantecipationtimer = 0.3f;
				}
			}
			// Holding Dash while idle with energy starts a dash of dashcooldown seconds; otherwise
			// the dash flag is dropped.
			if(dashtimer == 0 && inattacktimer == 0 && energia > 0)
			{
				if(CrossPlatformInputManager.GetButton("Dash"))	{dashtimer = dashcooldown;}else pressed1 = false;
			}
			
			
			// With Attack held and no combo running, a 20-ray sweep looks for an incoming
			// projectile on layermask2, and the first hit is reflected. Reflect sets reflecttime,
			// so if reflectcooldown is positive the combo check below is skipped for that frame.
			if(combotimer == 0){
				if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")){
					
					
					
					
					
					bool attack;
					attack = false;
					for (var h = 0; h < 20; h++){
						Debug.DrawRay(targetray.position, targetP * raydist2, Color.green);
						
						if(attack == false && Physics.Raycast(targetray.position, targetP, out hit, raydist2, layermask2)){
							
							destroymagia = hit.transform.gameObject;
							Reflect();							
							
							attack = true;
						}
						
						targetP = stepAngle2 * targetP;
					}
					
					// DESTROY ATTACK MAGIA
				}
				
			}
			
			if(reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
				if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
					StartCoroutine(Combo());
			
			// Kiblast sets kiblasttimer before its first yield, so holding the button does not
			// start a second one the next frame.
			if(dashtimer == 0 && inattacktimer == 0  && kiblasttimer == 0 && energia >= 20 && CrossPlatformInputManager.GetButton("Kiblast"))
			{
				charge = false;
				pressed = true;
				StartCoroutine(Kiblast());
				
			}
			
			// The special needs 50 energy and a fresh press, not a hold.
			if(dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && energia >= 50 && CrossPlatformInputManager.GetButtonDown("Especial"))
			{
				charge = false;
				StartCoroutine(Especial());
				
				
			}
			
			if(CrossPlatformInputManager.GetButtonDown("Pause"))
			{
				Debug.Break();
			}
			
			
		}
		
	}
	
	/// <summary>
	/// hits stays above 0 for 0.05 s after a hit, so overlapping triggers in that window count only
	/// once.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger){
		if(colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
			caindo = true;
			
		}
		if(hits == 0 && colliderTrigger.gameObject.name == "LifeFruit"){
			vida = vida + 2;
		}
		
		if(invuneravel == 0)
		{
			// The ground effect here fires only if resistance was already at or below zero before
			// this hit.
			if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
			{	
				control = false;
				combotimer = 0;
				
				if(resistencia <= 0){
					StartCoroutine(Groundeffect());
				}
				
				vida -= 1;
				hits += 1;
				GetComponent<CharacterAnimator>().hit1 = true;
				control = true;
				
				
				
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				Instantiate(groundSmokeSlide, transform.position, transform.rotation);
			}
			
			if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
			{	
				
				if(resistencia <= 0){
					StartCoroutine(Groundeffect());
				}
				resistencia -= 1;
				vida -= 1;
				hits += 1;
				GetComponent<CharacterAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// The special hit ignores Berserker and scapetimer, cancels every action in progress,
			// and triggers the ground effect only while resistance is still positive.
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
				
				if(resistencia > 0)
					StartCoroutine(Groundeffect());
				resistencia -= 4;
				vida -= 1;
				hits += 1;
				GetComponent<CharacterAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
			
		}    
		yield return new WaitForSeconds(0.05f);
		hits = 0;
		
		
		
	}
	/// <summary>
	/// Only the i == 0 pass waits. It hides speedbody, shows the first punch effect after 0.1 s and
	/// hides it after another 0.9 s. With the final 0.5 s, that is about 1.5 s before the attack
	/// flag clears.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		combotimer = combocooldown;
		inattacktimer = combotimer;
		
		int randanim = 0;
		
		if(control && invuneravel == 0)
		{
			GameObject combo = Instantiate(comboObj, transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		for (var i = 0; i < 4; i++)
		{
			if(!destroyed)
			{
				if(invuneravel == 0){
					speedbody.active = false;
					if(i==0){
						yield return new WaitForSeconds (0.1f);
						punchseffects[0].active = true;
						
					}if(i==0){
						
						yield return new WaitForSeconds (0.9f);
						punchseffects[0].active = false;
					}
				}
				
				Debug.Log(randanim);
			}
			
		}
		speedbody.active = true;
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}
	/// <summary>
	/// Waits four times 0.2 s, then picks randomattack in 0 to 3 (the int Random.Range excludes its
	/// upper bound).
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;
		
		int randanim;
		
		if(control && invuneravel == 0)
		{
			GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		for (var i = 0; i < 4; i++)
		{
			yield return new WaitForSeconds (0.2f);
			randanim = Random.Range(0,4);
		}
		
		randomattack = Random.Range(0,4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}
	
	
	
	/// <summary>
	/// Energy is charged only after the delay, and only if control remains and no invulnerability
	/// started meanwhile.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds (kiblastcooldown); 
		
		if(control && invuneravel == 0)
		{
			GameObject combo = Instantiate(kiblastObj, target.transform.position, target.transform.rotation) as GameObject;
			energia -= gastoEnergy[1];
		}
		
		randomattack = Random.Range(0,4);
		wait = 0;
	}
	/// <summary>
	/// Sets Berserker and the timers at once, then after one second plays the screen effect, spawns
	/// the special and deducts gastoEnergy[3], again only if still in control.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		
		clossestenemyTime = 1;
		especialObjAnim[0].active = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds (1); 
		
		if(control && invuneravel == 0)
		{
			exCanvas.ExActive();
			GameObject combo = Instantiate(especialObj, target.transform.position, target.transform.rotation) as GameObject;
			energia -= gastoEnergy[3];
		}
		
		
		randomattack = Random.Range(0,4);
		especialObjAnim[0].active = false;
		wait = 0;
	}
	
	/// <summary>
	/// Waits one second before setting the dash timers, unlike the button path in Update, which
	/// sets dashtimer directly.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		yield return new WaitForSeconds (1); 
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
		
	}
	
	
	/// <summary>
	/// Ends the dash at once and holds the animator's power punch flag for 0.5 s; afterPP then
	/// carries the body forward in FixedUpdate.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = 0;
		//Manter o Dash parado e trocar animator timer para AttackPunch
		GetComponent<CharacterAnimator>().powerPunch = true;
		if(control && invuneravel == 0)
			Instantiate(dashObj, transform.position, target.transform.rotation);
		
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds (0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0,4);
	}
	/// <summary>
	/// Removes this object one second after death or a fall.
	/// </summary>
	public virtual IEnumerator MenosVida()
	{
		yield return new WaitForSeconds (1); 
		Destroy (gameObject);
	}
	
	/// <summary>
	/// Spawns the ground effect one second after the hit that triggered it.
	/// </summary>
	public virtual IEnumerator Groundeffect()
	{
		yield return new WaitForSeconds (1); 
		Instantiate(groundeffect, transform.position, transform.rotation);
	}
	
	/// <summary>
	/// Turns on TransformationControl, then clears chargeRelease on the animator after 0.3 s.
	/// </summary>
	public virtual IEnumerator Transformation()
	{
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds (0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
		
	}
	
	/// <summary>
	/// Turns to face against the projectile's forward, removes it, and fires attack[1] from a
	/// random reflect point (index 0 to 2). It also starts reflecttime, which blocks the combo and
	/// zeroes the combo timer sent to the animator.
	/// </summary>
	public virtual void Reflect()
	{
		
		reflecttime = reflectcooldown;
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider>().enabled = false;
		Destroy(destroymagia);
		int randomfire = Random.Range(0,3);
		Instantiate(attack[1], reflectpoints[randomfire].transform.position, reflectpoints[randomfire].transform.rotation);
	}
	
	public virtual void Main () {}
}
