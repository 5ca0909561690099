/*
 * Runs one player-controlled fighter: movement, energy, a transformation meter, combo, ki blast,
 * dash punch, specials, and the effects of being hit. Update reads button presses and starts
 * coroutines that load countdown timers. FixedUpdate counts those timers down each physics step,
 * moves the transform while they run, recharges energy and copies the timers into the
 * CharacterAnimator component. Most timers follow one pattern: zero means idle, a positive value
 * means the action is running, and a negative value is clamped back to zero in the same step,
 * often with cleanup. OnTriggerEnter turns enemy impulse colliders into lost life, lost resistance
 * and knockback.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class GotenksPlayerAnimatorSSJ : MonoBehaviour
{
	/// <summary>
	/// Gates input and free movement; false for the first 2 s, after destruction, and for 1 s after
	/// an enemy punch lands.
	/// </summary>
	public bool control;
	public bool atacando;
	public int vida;
	/// <summary>
	/// Kept between 0 and 100 by FixedUpdate; dash drains it per second, ki blast and specials take
	/// fixed amounts.
	/// </summary>
	public float energia;
	/// <summary>
	/// Seconds to wait below full energy before recharge starts; restored to 3 each time recharge
	/// begins.
	/// </summary>
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Indexed as [1] ki blast cost, [2] dash drain per second and [3] special cost, so it needs at
	/// least four entries.
	/// </summary>
	public int[] gastoEnergy;

	public Transform Player;
	public Transform myTransform;
	public Animator anim;

	/// <summary>
	/// Stagger countdown: while above zero, attacks are cancelled, movement and input are blocked,
	/// and enemy impulse triggers are ignored.
	/// </summary>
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
	/// <summary>
	/// Shared lockout set by each attack; while above zero it blocks free movement, new attacks,
	/// the slide effect and turning.
	/// </summary>
	public float inattacktimer;
	public float combotimer;
	public float combocooldown;
	public GameObject comboObj;
	public float dashtimer;
	public float dashcooldown;
	public GameObject dashObj;
	public GameObject dasheffectobj;
	public GameObject dasheffectobj2;
	/// <summary>
	/// Forward drift time after a dash punch lands, at a third of walking speed.
	/// </summary>
	public float afterPP;
	public float afterPPcooldown;
	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;
	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;
	public GameObject especialObj2;
	public GameObject especialObjAnim;
	public float movetoback;
	/// <summary>
	/// [0] is the knockback time for enemy punch and ki blast hits, [1] for enemy specials.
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
	/// While above zero it forces invuneravel back to zero each step and makes enemy punch and ki
	/// blast triggers miss.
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
	/// Yaw step between the dash rays; 11 rays 5 degrees apart fan out over 50 degrees.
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
	/// Must already hold four slots before Start fills them.
	/// </summary>
	public GameObject[] punchseffects;
	public GameObject speedbody;
	public bool pressionaranalogico;
	/// <summary>
	/// Counts down the 0.5 s slide effect shown after the stick is released; release marks that it
	/// has already been started.
	/// </summary>
	public float releasetimer;
	public int release;
	public GameObject slideeefect;
	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;
	public GameObject morteControll;
	public ExSpeedLines exCanvas;
	public float clossestenemyTime;
	public bool transformado;
	public float transformTime;
	public bool transformCharging;
	/// <summary>
	/// Transformation meter from 0 to 100, filled by holding Charge.
	/// </summary>
	public float transformEnergia;
	public GameObject TransformEffects;
	public GameObject transformBody;
	/// <summary>
	/// Seconds since charging stopped; the meter only starts draining once this reaches 10.
	/// </summary>
	public float transformDegreaseDelay;
	/// <summary>
	/// Time the meter has been full while Charge is held; transformation fires once it passes 1 s.
	/// </summary>
	public float transformActiveDelay;
	public bool pressed2;
	/// <summary>
	/// Set to 1 by the first hit that counts, so other triggers in the same short window add no
	/// extra damage.
	/// </summary>
	public int hits;

	/// <summary>
	/// Unity runs Start as a coroutine here. Each Find must succeed or the lookup throws;
	/// TransformEffects is not looked up, so it must be set in the inspector.
	/// </summary>
	public IEnumerator Start()
	{
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();

		energia=100;
		delaytocharge=3;
		Player=GameObject.FindGameObjectWithTag("Player").transform;
		anim=GetComponent<Animator>();
		target=Player.transform.Find("target(Player)").gameObject;
		targetray=Player.transform.Find("targetray(Player)").transform;
		dasheffectobj=Player.transform.Find("DashNormal").gameObject;
		dasheffectobj2=Player.transform.Find("DashNormal2").gameObject;
		destroyedObj=Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect=Player.transform.Find("antecipationDash").gameObject;
		slideeefect=Player.transform.Find("effectslide").gameObject;
		if(speedbody == null)
			speedbody=Player.transform.Find("BodyNormal").gameObject;
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;

		punchseffects[0].active=false;
		punchseffects[1].active=false;
		resistencia=resistenciavalue;
		destroyedObj.active=false;
		dasheffectobj.active=false;
		dasheffectobj2.active=false;
		slideeefect.active=false;
		dashantecipationeffect.active=false;
		TransformEffects.active=false;
		control=false;
		// Keeps the character frozen for 2 s before input takes effect.
		yield return new WaitForSeconds(2);
		control=true;
	}

	public void FixedUpdate()
	{
		// The animator receives these values before this step changes them, so it sees the
		// previous step's timers.
		GetComponent<CharacterAnimator>().timers[1]=combotimer;
		GetComponent<CharacterAnimator>().timers[2]=dashtimer;
		GetComponent<CharacterAnimator>().timers[3]=kiblasttimer;
		GetComponent<CharacterAnimator>().timers[4]=especialtimer;
		GetComponent<CharacterAnimator>().timers[5]=dashantecipationtimer;
		GetComponent<CharacterAnimator>().timers[6]=recomporresisttimer;
		GetComponent<CharacterAnimator>().timers[7]=movement.magnitude;
		GetComponent<CharacterAnimator>().analogicoprecionado=pressionaranalogico;
		GetComponent<CharacterAnimator>().timers[8]=movetoback;
		GetComponent<CharacterAnimator>().timers[9]=movetoback;
		GetComponent<CharacterAnimator>().dashprecionado=pressed1;
		GetComponent<CharacterAnimator>().chargePressionado=transformCharging;
		GetComponent<CharacterAnimator>().transformado=transformado;

		// Saved every physics step so other scripts can read life and energy.
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		myTransform = this.transform;
		// Pins the character to a fixed height and keeps only the y and w parts of the rotation
		// quaternion, a turn about the vertical axis.
		Vector3 position = transform.position;
		position.y = -1.53f;
		transform.position = position;
		Quaternion rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.x = 0;
		transform.rotation = rotation;
		// Reset from targetray each step, because the dash ray loop rotates this vector.
		Vector3 rayfoward = targetray.forward;
		RaycastHit hit = new RaycastHit();
		float Horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
		float Vertical = CrossPlatformInputManager.GetAxis("Vertical");
		// Scaled by deltaTime and speed; later code uses only its direction for turning, and its
		// magnitude is passed to the animator.
		movement.Set(Horizontal * Time.deltaTime * speed, 0f, Vertical * Time.deltaTime * speed);
		clossestenemy clossestenemystate = GetComponent<clossestenemy>();

		PlayerPrefs.SetFloat("TransformEnergia", transformEnergia);

		////////////////////////////////////
		///	ENERGIA
		if(charge==false && !(energia>=100))
		{
			delaytocharge-=Time.deltaTime;
			if(delaytocharge<0)
			{
				charge=true;
				delaytocharge=3;
			}
		}
		if(charge) energia+=Time.deltaTime*15/2;

		if(energia>100) {
			charge=false;
			energia=100;
		}
		// Running out of energy also releases a held dash.
		if(energia<0) {
			energia=0;
			pressed1=false;
		}

		// Destruction stops control, pushes the character back and removes the object after 1 s.
		if(vida<=0) {
			StartCoroutine(MenosVida());
			destroyed=true;
		}
		if(vida>=6) vida=6;
		if(destroyed) {
			control=false;
			destroyedObj.active=true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}

		if(destroyed==false ){
			/// directions of enemy-player
			dist = Vector3.Distance (myTransform.position, Player.position);
			// When resistance drops below zero, the character staggers. Resistance is refilled,
			// the recovery timer starts, and an invulnerability window opens. During that window
			// attacks are cleared and presses are ignored.
			if(resistencia<0){
				Debug.Log("aaaaaa");
				recomporresisttimer=resistenciacooldown;
				resistencia=resistenciavalue;
				invuneravel=invunecooldown;
			}
			if(recomporresisttimer>0) recomporresisttimer-=Time.deltaTime;
			if(recomporresisttimer<0) recomporresisttimer=0;
			if(invuneravel>0){
				atacando=false;
				invuneravel-=Time.deltaTime;
			}
			if(invuneravel<0) invuneravel=0;
			if(afterPP>0){
				transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
				afterPP-=Time.deltaTime;
			}
			if(afterPP<0) afterPP=0;
			if(control){
				//// TRANSFORM
				if(transformEnergia>100) transformEnergia=100;
				if(transformEnergia<0) transformEnergia=0;
				if(!transformado){
					if(transformCharging ){
						if(transformEnergia==100){
							transformActiveDelay+=Time.deltaTime;
							if(transformActiveDelay>1){
								GetComponent<CharacterAnimator>().chargeRelease=true;
								transformado=true;
								transformTime=10;
								StartCoroutine(Transformation());
							}
						}
					}else{
						transformActiveDelay=0;
					}
				}
				if(!transformado && transformCharging ){
					transformEnergia+=Time.deltaTime*30;
					transformDegreaseDelay=0;
					TransformEffects.active=true;
				}
				// After Charge is let go, a partly filled meter waits 10 s and then drains at 15
				// per second.
				if(!transformado && !transformCharging ){
					TransformEffects.active=false;
					if(transformEnergia>0){
						transformDegreaseDelay+=Time.deltaTime;
						if(transformDegreaseDelay> 10){
							transformDegreaseDelay=10;
							transformEnergia-=Time.deltaTime*15;
						}
					}
				}
				if(!transformado && transformEnergia>100) transformEnergia=100;
				if(!transformado)dasheffectobj2.active=false;
				// transformTime starts at 10 but drops at half speed, so the form lasts about 20
				// s.
				if(transformado ){
					transformTime-=Time.deltaTime/2;
					TransformEffects.active=false;
					transformEnergia-=Time.deltaTime*5;
				}
				// Only reached after a transformation has run down, because transformTime is zero
				// otherwise and never goes negative on its own.
				if(transformTime < 0 ){
					transformTime=0;
					transformEnergia=0;
					transformTime=0;
					transformDegreaseDelay=0;
					transformado=false;
				}

				if(inattacktimer>0) inattacktimer-=Time.deltaTime;
				if(inattacktimer<0) inattacktimer=0;

				// combos
				if(invuneravel==0){
					if(combotimer>0){
						transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
						combotimer-=Time.deltaTime;
					}
				}
				if(combotimer<0) combotimer=0;
				// qi blast
				if(kiblasttimer>0){
					if(movement!=Vector3.zero){
						transform.rotation = Quaternion.LookRotation(movement);
					}
					kiblasttimer-=Time.deltaTime;
					clossestenemystate.especial=true;
				}

				if(kiblasttimer<0){
					atacando=false;
					kiblasttimer=0;
					clossestenemystate.especial=false;
				}

				// DASH
				if(dashantecipationtimer>0){
					dashantecipationtimer-=Time.deltaTime;
					dashantecipationeffect.active=true;
				}
				if(dashantecipationtimer<0){
					dashantecipationtimer=0;
					dashantecipationeffect.active=false;
				}

				if(invuneravel==0){
					// While the dash is held, energy drains, Berserker stays full and the
					// character moves forward at dashspeed. The 11 rays fan out from targetray,
					// and the first ray to hit layermask starts AttackPunch, which ends the dash.
					// Acertou keeps it to one punch per step.
					if(pressed1 && dashtimer>0 && dashantecipationtimer==0){
						energia-=Time.deltaTime*gastoEnergy[2];
						Berserker=Berserkercooldown;
						if(!transformado)dasheffectobj.active=true;
						if(transformado)dasheffectobj2.active=true;
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

						///// para atacar apenas quem estiver próximo
						int Acertou=0;
						posplayer = Player.position;
						newdist = Vector3.Distance (transform.position, posplayer);
						for (int i = 0; i <11; i++) {
							Debug.DrawRay(targetray.position, rayfoward * raydist, Color.green);
							if(Acertou==0){
								if(Physics.Raycast(targetray.position, rayfoward, out hit, raydist, layermask)){
									StartCoroutine(AttackPunch());
									Acertou=1;
								}
							}
							rayfoward = stepAngle * rayfoward; // esse calculo que altera o go do raio, ou seja, se mudar isso muda a distancia/angle entre eles
						}
					}
				}
				// Setting -0.1 instead of 0 lets the next block turn off the dash effects and
				// reset the timer to 0 in this same step.
				// It waits while a special runs, which keeps its Berserker.
				if(!pressed1 && especialtimer == 0) dashtimer=-0.1f;
				if(dashtimer<0){
					Berserker=0;
					if(!transformado)dasheffectobj.active=false;
					if(transformado)dasheffectobj2.active=false;
					wait=0;
					dashtimer=0;
				}

				//Especial
				if(especialtimer>0){
					if(clossestenemyTime<0)
						clossestenemyTime=0;
					if(clossestenemyTime>0){
						clossestenemyTime-=Time.deltaTime;
						if(movement!=Vector3.zero){
							transform.rotation = Quaternion.LookRotation(movement);
						}
					}
					especialtimer-=Time.deltaTime;
					clossestenemystate.especial=true;
				}

				if(especialtimer<0){
					atacando=false;
					especialtimer=0;
					clossestenemystate.especial=false;
				}
				if(Berserker>0){
					invuneravel=0;
					Berserker-=Time.deltaTime;
				}

				if(Berserker<0) Berserker=0;

				/// visual
				if(jumpbacktimer>0){
					jumpbacktimer-=Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if(jumpbacktimer<0) jumpbacktimer=0;
			}
		}
		// Runs outside the control checks, so knockback continues while hit-stunned or destroyed;
		// when it ends, the hit flags on the animator are cleared.
		if(movetoback>0){
			movetoback-=Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if(movetoback<0) {
			movetoback=0;
			GetComponent<CharacterAnimator>().hit=false;
			GetComponent<CharacterAnimator>().hit1=false;
			GetComponent<CharacterAnimator>().hitImpact=false;
		}

		/// Mover
		if(control){
			if(!destroyed ){
				if(!atacando)
				if(invuneravel==0)
				if(!pressed)
				if(inattacktimer==0)
				if(dashantecipationtimer==0)
				if(!transformCharging){
					if( CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0){
						pressionaranalogico=true;
						release=0;
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
					}else{
						pressionaranalogico=false;
					}
				}
			}
		}

		// slide
		if(release==0 && pressionaranalogico==false){
			releasetimer=0.5f;
			release=1;
		}
		if(inattacktimer==0 && releasetimer>0){
			slideeefect.active=true;
			releasetimer-=Time.deltaTime;
		}

		if(releasetimer<0){
			slideeefect.active=false;
			releasetimer=0;
		}
		// Faces the stick direction whenever no stagger or attack lockout is running.
		if(control && destroyed==false && invuneravel ==0 && inattacktimer==0 && movement!=Vector3.zero) {
			transform.rotation = Quaternion.LookRotation(movement);
		}
	}

	/// <summary>
	/// Button down and up events are read here because they are reported per frame, not per physics
	/// step; the actions themselves run in FixedUpdate.
	/// </summary>
	public void Update()
	{
		if(destroyed==false ){
			if(CrossPlatformInputManager.GetButtonUp("Kiblast")){
				pressed=false;
			}
			// Setting a negative value hands cleanup of the dash effects to the next FixedUpdate.
			if(CrossPlatformInputManager.GetButtonUp("Dash")){
				dashtimer=-0.1f;
				pressed1=false;
			}
			if(invuneravel==0 ){

				if(CrossPlatformInputManager.GetButtonUp("Charge")) {
					transformCharging=false;
					pressed2=false;
				}
				if(control && invuneravel==0 ){

					// A new Dash press arms the dash and starts the 0.3 s wind-up.
					if(!transformCharging && CrossPlatformInputManager.GetButtonDown("Dash")){
						pressed1=true;
						dashantecipationtimer=0.3f;
					}

					// The else pairs with the inner if: with the timer idle and energy left,
					// holding Dash reloads dashtimer, and not holding it drops pressed1.
					if(dashtimer==0 && energia>0 && !transformCharging)
						if(CrossPlatformInputManager.GetButton("Dash")){
							dashtimer=dashcooldown;
						}else{
							pressed1=false;
						}

					// Because GetButton is also accepted, holding Attack restarts the combo as
					// soon as both combotimer and inattacktimer return to zero.
					if(dashtimer==0)
					if(inattacktimer==0)
					if(combotimer==0)
					if(!transformCharging)
					if(CrossPlatformInputManager.GetButtonDown("Attack") ||CrossPlatformInputManager.GetButton("Attack") ) StartCoroutine(Combo());

					// Needs 20 energy and pauses recharge; pressed blocks free movement until
					// Kiblast is released.
					if(dashtimer==0)
					if(inattacktimer==0)
					if(kiblasttimer==0)
					if(energia>=20)
					if(!transformCharging)
					if(CrossPlatformInputManager.GetButton("Kiblast")){
						charge=false;
						pressed=true;
						StartCoroutine(Kiblast());
					}

					// Needs 50 energy; the transformed form uses Especial2.
					if(dashtimer==0)
					if(especialtimer==0)
					if(energia>=50)
					if(!transformCharging)
					if(CrossPlatformInputManager.GetButtonDown("Especial")) {
						charge=false;

						if(!transformado)
							StartCoroutine(Especial());
						else
							StartCoroutine(Especial2());
					}

					// Charge must be pressed while unstaggered and untransformed to arm pressed2,
					// and then held to keep transformCharging on.
					if(!transformado)
					if(invuneravel==0)
					if(CrossPlatformInputManager.GetButtonDown("Charge")) pressed2=true;

					if(!transformado && pressed2)
					if(CrossPlatformInputManager.GetButton("Charge")) transformCharging=true;
					// Pauses the editor.
					if(CrossPlatformInputManager.GetButtonDown("Pause")) Debug.Break();
				}
			}
		}
	}

	//////////////////////////////////////////////////////
	///  Trigger ///
	////////////////////// colisão com objetos

	// Function called when a collider enters the trigger.
	public IEnumerator OnTriggerEnter (Collider colliderTrigger)
	{
		int hitsBefore = hits;
		if(colliderTrigger.gameObject.tag == "DeadZone"){
			StartCoroutine(MenosVida());
		}
		// Gives two life, and FixedUpdate caps life at 6.
		if(hits==0)
		if(colliderTrigger.gameObject.name=="LifeFruit"){
			vida=vida+2;
		}
		if(invuneravel==0){
			// The ground effect is spawned only if resistance is already at or below zero.
			// Resistance drops by 4 and knockback starts after the 1 s stun, not on impact.
			if(Berserker==0 && scapetimer==0 && hits==0 && colliderTrigger.gameObject.name=="ImpulsePunchEnemy"){
				control=false;combotimer=0;
				if(resistencia<=0){
					StartCoroutine(Groundeffect());}
				vida-=1;
				hits+=1;
				transformCharging=false;
				pressed2=false;
				GetComponent<CharacterAnimator>().hit1=true;
				yield return new WaitForSeconds(1);
				control=true;
				resistencia-=4;movetoback=movetobackcooldown[0];}

			// A ki blast hit costs 1 resistance and starts knockback right away, without taking
			// control.
			if(Berserker==0 && scapetimer==0 && hits==0 && colliderTrigger.gameObject.name=="ImpulseKiblastEnemy"){
				if(resistencia<=0){
					StartCoroutine(Groundeffect());
				}
				resistencia-=1;vida-=1;
				hits+=1;
				transformCharging=false;
				pressed2=false;
				GetComponent<CharacterAnimator>().hit=true;

				movetoback=movetobackcooldown[0];
			}

			// Not blocked by Berserker or scapetimer. It cancels every running action, and it
			// spawns the ground effect only while resistance is still above zero.
			if(hits==0 && colliderTrigger.gameObject.name=="ImpulseEspecialEnemy"){
				dashtimer=0;combotimer=0;especialtimer=0;kiblasttimer=0;scapetimer=0;
				pressed=false;pressed1=false;
				if(!transformado)dasheffectobj.active=false;
				if(transformado)dasheffectobj2.active=false;
				transformCharging=false;
				pressed2=false;
				Berserker=0;
				if(resistencia>0)
					StartCoroutine(Groundeffect());
				resistencia-=4;movetoback=movetobackcooldown[1];vida-=1;
				hits+=1;GetComponent<CharacterAnimator>().hitImpact=true;}}
		bool tookHit = hits > hitsBefore;
		yield return new WaitForSeconds(0.05f);
		if(tookHit) hits=0;
	}

	/// <summary>
	/// combotimer and inattacktimer both get combocooldown. The four punch effects each light up
	/// after 0.1 s and go off after another 0.1 s, about 0.8 s in total. Iterations are skipped
	/// once destroyed or staggered; speedbody stays hidden until the loop ends.
	/// </summary>
	public IEnumerator Combo()
	{
		combotimer=combocooldown;
		inattacktimer=combotimer;
		int randanim=0;
		if(control==true && invuneravel==0){
			GameObject combo = Instantiate(comboObj, transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		for(int r=0;r<4;r++){
			if(destroyed==false && invuneravel==0){
				speedbody.active=false;
				if(r==0){
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active=true;
				}
				if(r==1){
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active=true;
				}
				if(r==2){
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active=true;
				}
				if(r==3){
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active=true;
				}
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active=false;
				Debug.Log(randanim);}
		}
		speedbody.active=true;

		randomattack=UnityEngine.Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando=false;
		wait=0;
	}

	/// <summary>
	/// Clears combotimer and spawns comboObj at the target's position, then waits four 0.2 s steps
	/// and 0.5 s before freeing the attack state.
	/// </summary>
	public IEnumerator Punchs()
	{
		combotimer=0;
		int randanim=0;
		if(control==true && invuneravel==0){
			GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		for(int r=0;r<4;r++){
			yield return new WaitForSeconds(0.2f);
			randanim=UnityEngine.Random.Range(0,4);
		}

		randomattack=UnityEngine.Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando=false;
		wait=0;
	}

	/// <summary>
	/// The projectile spawns only after the full cooldown, as kiblasttimer reaches zero. Energy is
	/// spent only if the character is still in control and not staggered.
	/// </summary>
	public IEnumerator Kiblast()
	{
		kiblasttimer=kiblastcooldown;

		inattacktimer=kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control==true && invuneravel==0){
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia-= gastoEnergy[1];
		}
		randomattack=UnityEngine.Random.Range(0,4);
		wait=0;
	}

	/// <summary>
	/// Berserker keeps stagger off during the wind-up; the projectile and energy cost come after 1
	/// s, again only if not staggered.
	/// </summary>
	public IEnumerator Especial()
	{
		clossestenemyTime=1;
		Berserker=Berserkercooldown;
		especialtimer=especialcooldown;
		inattacktimer=especialcooldown;
		yield return new WaitForSeconds(1);
		if(control==true && invuneravel==0){
			exCanvas.ExActive();
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia-= gastoEnergy[3];
		}

		randomattack=UnityEngine.Random.Range(0,4);
		wait=0;
	}

	/// <summary>
	/// The animation object stays on for 1.5 s, and the projectile spawns 0.8 s in.
	/// </summary>
	public IEnumerator Especial2()
	{
		clossestenemyTime=1;
		especialObjAnim.active=true;

		Berserker=Berserkercooldown;
		especialtimer=especialcooldown;
		inattacktimer=especialcooldown;
		yield return new WaitForSeconds(0.8f);
		if(control==true && invuneravel==0){
			exCanvas.ExActive();
			Instantiate(especialObj2, target.transform.position, target.transform.rotation);
			energia-= gastoEnergy[3];
		}
		yield return new WaitForSeconds(0.7f);

		randomattack=UnityEngine.Random.Range(0,4);

		especialObjAnim.active=false;
		wait=0;
	}

	/// <summary>
	/// After 1 s, loads Berserker, dashtimer and the attack lockout with their cooldowns.
	/// </summary>
	public IEnumerator Dash()
	{
		yield return new WaitForSeconds(1);

		Berserker=Berserkercooldown;
		dashtimer=dashcooldown;
		inattacktimer=dashcooldown;
	}

	/// <summary>
	/// Ends the dash at once by clearing pressed1 and dashtimer. Then it shows the power punch on
	/// the animator for 0.5 s while afterPP drifts the character forward.
	/// </summary>
	public IEnumerator AttackPunch()
	{
		pressed1=false;
		dashtimer=0;
		GetComponent<CharacterAnimator>().powerPunch=true;

		if(control==true && invuneravel ==0)
			Instantiate(dashObj, transform.position, target.transform.rotation);
		afterPP=afterPPcooldown;yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator>().powerPunch=false;
		atacipationactiontime=0;
		atacando=false;

		wait=0;
		if(!transformado)dasheffectobj.active=false;
		if(transformado)dasheffectobj2.active=false;

		randomattack=UnityEngine.Random.Range(0,4);
	}

	/// <summary>
	/// The 1 s delay lets the knockback and destroyed effects play before the object is removed.
	/// </summary>
	public IEnumerator MenosVida()
	{
		yield return new WaitForSeconds(1);

		Destroy(this.gameObject);
	}

	public IEnumerator Groundeffect()
	{
		yield return new WaitForSeconds(1);
		Instantiate(groundeffect,transform.position,transform.rotation);
	}

	/// <summary>
	/// Enables TransformationControl and clears chargeRelease after 0.3 s, so the animator sees the
	/// release flag briefly.
	/// </summary>
	public IEnumerator Transformation()
	{
		GetComponent<TransformationControl>().enabled=true;
		yield return new WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator>().chargeRelease=false;
	}
}
