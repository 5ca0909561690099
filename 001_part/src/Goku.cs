/*
 * Drives a player-controlled fighter through movement, a held dash, a four-punch combo, a ki blast
 * and a special, and through taking hits and being knocked down. Start looks up effect objects
 * under the Player-tagged transform and keeps control off for two seconds. Update turns button
 * presses into timer values and starts the attack coroutines, while FixedUpdate counts those
 * timers down, moves and turns the transform, picks animations and refills energy. A positive
 * timer means its action is running, a negative one triggers one-step cleanup and a reset to zero,
 * and many branches run only when other timers are exactly zero. OnTriggerEnter applies damage by
 * collider name, and vida reaching zero enables the morteControll component.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

public class Goku : MonoBehaviour
{
	public bool control = false;
	public bool atacando = false;
	
	public int vida;
	public float energia;
	public float delaytocharge;
	public bool charge;
	
	/// <summary>
	/// Indexes 1, 2 and 3 are read: 1 is the ki blast cost, 2 is the per-second dash drain and
	/// twice the refill rate, and 3 is the special cost.
	/// </summary>
	public int[] gastoEnergy;
	
	public Transform  Player;
	public Transform myTransform;
	public Animation anim;

	/// <summary>
	/// Knockdown countdown in seconds. While it is positive, attacks and steering are blocked and
	/// hit animations are raised to high layers, and during its last second the get-up animation
	/// plays.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	
	/// <summary>
	/// Poise that hits wear down: 4 per punch or special and 1 per ki blast. When it drops below
	/// zero, FixedUpdate refills it from resistenciavalue and starts a knockdown. For example, with
	/// resistenciavalue 10, three punches give 6, 2 and then -2.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	public float recomporresisttimer;
	public float resistenciacooldown;
	
	public float speed;
	public float rotspeed;
	public float dashspeed;
	
	/// <summary>
	/// Turns the dash probe ray 5 degrees about the up axis per step, so the eleven rays cover 0 to
	/// 50 degrees from targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis (5, Vector3.up);
	public GameObject target;
	public Transform targetray;
	public Vector3 InitialRotaion;
	public float raydist;
	
	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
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
	
	public float movetoback;
	/// <summary>
	/// Knockback durations: element 0 is used for punch and ki blast hits, element 1 for special
	/// hits.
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
	
	//outras habilidades
	public float slide;
	public float slidecooldown;
	
	public float Berserker;
	public float Berserkercooldown;
	
	public Vector3 posplayer;
	public float newdist;
	
	public bool destroyed;
	public GameObject destroyedObj;
	
	public float dist;
	public float distMax;
	public float distMin;
	public Vector3 movement;
	public bool pressed;
	public bool pressed1;
	public int randomattack;
	
	public LayerMask layermask;
	
	public GameObject groundeffect;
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
	
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so control turns on two seconds after the
	/// lookups. punchseffects must already have at least four elements, or the assignments below
	/// throw.
	/// </summary>
	public IEnumerator Start () {
	
		energia = 100;
		delaytocharge = 3;
		
		Player = GameObject.FindGameObjectWithTag("Player").transform; 
		
		anim = GetComponent<Animation>();
		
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
		resistencia = resistenciavalue;
		
		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		
		// A layer below the others' lets any other animation override the dash run.
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3;
		
		control = false;
		
		yield return new WaitForSeconds(2);
		control = true;
	}
	
	 void FixedUpdate ()
	 {
	 	myTransform = transform;
	 
	 	// Stores health and energy in PlayerPrefs on every physics step.
	 	PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		
		//correção
		var ajusteposx = -1.53f;
		var ajusteposy = 0;
		var ajusteposz = 0;
		
		// Pins the height to a fixed value each step and zeroes the x and z components of the
		// rotation quaternion.
		var position = transform.position;
		position.y = ajusteposx;
		transform.position = position;
		
		var rotation = transform.rotation;
		rotation.z = ajusteposy;
		transform.rotation = rotation;
		
		rotation = transform.rotation;
		rotation.x = ajusteposz;
		transform.rotation = rotation;
		//fim correção
		
		
		var dir = targetray.forward;
		var hit = new RaycastHit();
		
		var x = CrossPlatformInputManager.GetAxis("Horizontal");
		var z = CrossPlatformInputManager.GetAxis("Vertical");
		
		// Only the direction of this vector is used, for LookRotation and for the zero test, so
		// the deltaTime and speed scaling does not change behaviour.
		movement = new Vector3((x * Time.deltaTime) * speed, 0, (z * Time.deltaTime) * speed);
		
		var detector = GetComponent<clossestenemy>();
		
		// While knocked down, hit animations sit above every other layer so they win. Afterwards
		// they return to 0, and the dash goes back to -1.
		if(invuneravel >0) {
			anim["caido_001"].layer = 9;
			anim["HitImpact"].layer = 10;
			anim["Hit"].layer = 10;
			anim["Hit_001"].layer = 10;
			anim["dash_001"].layer = 10;
		}
		
		if(invuneravel <=0) {
			anim["caido_001"].layer = 0;
			anim["HitImpact"].layer = 0;
			anim["Hit"].layer = 0;
			anim["Hit_001"].layer = 0;
			anim["dash_001"].layer = -1;
		}
		
		// After three seconds below 100 without charging, energia rises by gastoEnergy[2]/2 per
		// second until it passes 100, where it is clamped and charging stops. With gastoEnergy[2]
		// = 20, refilling from 50 takes 3 + 5 seconds.
		if(!charge && energia < 100) {
			delaytocharge -= Time.deltaTime;
			if(delaytocharge < 0) {
				charge = true;	
				delaytocharge = 3;
			}
		}
				
		if(charge) energia += (Time.deltaTime * gastoEnergy[2])/2;
			
		if(energia > 100) {
				charge = false;
				energia = 100;	
			}
			
		// Letting go of pressed1 here is what ends a dash that has run out of energy.
		if(energia < 0) {
			energia = 0;
			pressed1 = false;
		}
		
		// Once destroyed is set, it shows the impulse effect and slides the body backward, and it
		// skips all the timer logic below.
		if(vida <= 0) {
			MenosVida();
			destroyed = true;
		}
		
		if(destroyed) {
			control = false;
			anim.CrossFade("HitImpact", 0.3f);
			destroyedObj.active = true;
			
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		
		
		if(!destroyed) {
					
					
			dist = Vector3.Distance(myTransform.position, Player.position);
			
			
			
			// Poise broken: it refills and starts the fall timer and the knockdown timer together.
			if(resistencia < 0) {
				Debug.Log("aaaaaa");
				
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
				
				
				
				
			}
			
			if(recomporresisttimer > 0) {
				// The fall animation plays only while the recovery timer is between 1 and 3
				// seconds.
				if(recomporresisttimer > 1  &&  recomporresisttimer < 3)  anim.CrossFade("caido_001", 0.3f);
				recomporresisttimer -= Time.deltaTime;	
			}
			
			if(recomporresisttimer < 0)	recomporresisttimer = 0;
			
			
			if(invuneravel > 0) {
				atacando = false;
				anim.Stop("dash_001");
				invuneravel -= Time.deltaTime;
				}
			
			if(invuneravel < 0) invuneravel = 0;
			
			if(invuneravel > 0  && invuneravel < 1)  anim.CrossFade("levantar", 0.3f);
			
			
			// Drift forward at a third of normal speed after a power punch.
			if(afterPP > 0) {
				anim.Stop("dash_001");
				transform.Translate( Vector3.forward * (speed/3) *Time.deltaTime ) ;
				afterPP -= Time.deltaTime;
				}
			
			if(afterPP < 0) afterPP = 0;
			
			
			if(control) {
				
				if(inattacktimer > 0) inattacktimer -= Time.deltaTime;
			
				if(inattacktimer < 0) inattacktimer = 0;
				
				
				// Lunge forward at a third of speed while the combo runs. Being knocked down
				// freezes the timer.
				if(invuneravel == 0 && combotimer > 0) {
				anim.Stop("dash_001");
				transform.Translate( Vector3.forward * (speed/3) *Time.deltaTime ) ;
				combotimer -= Time.deltaTime;
				}
				if(combotimer < 0) combotimer = 0;
				
				
				
				// Steering follows the stick during the ki blast, and the detector's especial flag
				// stays set until the timer goes negative.
				if(kiblasttimer > 0) {
					
					
					
					
					if(movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
					
					kiblasttimer -= Time.deltaTime;	
					
					detector.especial = true;
					
					}
				if(kiblasttimer < 0) {
					atacando = false;
					kiblasttimer = 0;
					
					detector.especial = false;
					}
					
				
				
				
				// Started by the Dash press in Update. The dash drive below waits for it to reach
				// exactly zero.
				if(dashantecipationtimer > 0) {
					anim.CrossFade("dashantecipation", 0.3f);
					anim["dashantecipation"].speed = 1;
					anim.Stop("pose");
					dashantecipationtimer -= Time.deltaTime;
					
					dashantecipationeffect.active = true;
					
				}
				
				if(dashantecipationtimer < 0)  {
					dashantecipationtimer = 0;
					
					dashantecipationeffect.active = false;
					
				}
				
				// Dash drive: it drains energy per second and keeps Berserker full, which clears
				// knockdown and blocks punch and ki blast hits in OnTriggerEnter.
				if(invuneravel == 0 && pressed1) {
					
					if(dashtimer > 0  && dashantecipationtimer == 0) {
						
						
						
					energia -= Time.deltaTime * gastoEnergy[2];
					
					
					
					anim.Stop("pose");
					
					Berserker = Berserkercooldown;
					
					dasheffectobj.active = true;
					
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					if(!atacando) anim.CrossFade("dash_001", 0.3f);
					
					var hitReact = 0;
					posplayer = Player.position;
					
					newdist = Vector3.Distance(transform.position, posplayer);
					
					// Only the first ray that hits something starts AttackPunch. AttackPunch
					// clears pressed1 and dashtimer, so the dash stops on the next step.
					for(var i=0; i<11; i++ )
						{
							
							Debug.DrawRay(targetray.position, dir * (raydist), Color.green);
	
							if(hitReact == 0 && Physics.Raycast (targetray.position, dir, out hit, raydist, layermask)) {
								anim.Stop("dash_001");
								StartCoroutine(AttackPunch());
								hitReact = 1;
								
							}
							
							
							
							dir = stepAngle * dir;
						}
						
					
					
					
					
						
					}
				}
				
				// -0.1 is a marker value: the block below sees it as negative, runs the
				// end-of-dash cleanup, then resets dashtimer to 0. It waits while a special runs, which
				// keeps its Berserker.
				if(!pressed1 && especialtimer == 0) dashtimer = -0.1f;
				
				
				// Cleanup for both the release marker and an empty-energy stop: it drops the armor
				// and hides the dash trail.
				if(dashtimer < 0) {
						Berserker = 0;
						
						dasheffectobj.active = false;
						
						wait = 0;
						dashtimer = 0;
				}
				
				if(especialtimer > 0) {
					
					
					
					
					// The special can be aimed only during its first second.
					if(especialtimer > especialcooldown-1 && movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
					
					especialtimer -= Time.deltaTime;
					
					detector.especial = true;
				}
				
				if(especialtimer < 0) {
					atacando = false;
					especialtimer = 0;
					
					detector.especial = false;
				}
				
				// Armor: it forces invuneravel to 0 each step, so the character cannot be knocked
				// down while it lasts.
				if(Berserker > 0) {
					invuneravel = 0;
					Berserker -= Time.deltaTime;
					}
				
				if(Berserker < 0) Berserker = 0;
				
				
				
	
				if(jumpbacktimer > 0 ) {
					
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade("jumpBack", 0.3f);
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				
				if(jumpbacktimer < 0) jumpbacktimer = 0;
				
			}
							
		}
		
		
		// Knockback runs even without control or when destroyed, pushing backward by
		// movetobackforce per second.
		if(movetoback > 0 ) {
			anim.Stop("dash_001");
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		
		if(movetoback < 0) movetoback = 0;
		
		
		
		// Free movement always walks forward along the facing, which the stick sets further down.
		// It is allowed only when no attack, knockdown, held ki blast or dash wind-up is active.
		// pressionaranalogico keeps its last value while this gate is closed.
		if(control && !destroyed && !atacando && invuneravel ==0 && pressed == false &&  inattacktimer == 0 && dashantecipationtimer == 0){
			if(CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") !=0) {
				pressionaranalogico = true;
				release = 0;
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
				anim.Stop("pose");
				anim.Stop("levantar");
				if(afterPP == 0)anim.CrossFade("dash_001",0.3f);
			} else pressionaranalogico = false;
		}
		
		// Latch: each release of the stick starts one 0.5 second stopping slide. Pushing the stick
		// again re-arms it by setting release back to 0.
		if(release == 0 && !pressionaranalogico) {
				releasetimer = 0.5f;
				release = 1;
			}
		
		if(inattacktimer == 0 && releasetimer > 0) {
			
			slideeefect.active = true;
			anim.Stop("dash_001");
			// The skid-stop animation plays only when no dash is active.
			if(dashtimer == 0)  {
				anim.CrossFade("dashStopGround",0.3f);
				anim["dashStopGround"].speed = 3;
			}
			
			releasetimer -= Time.deltaTime;
		}
		if(releasetimer < 0) {
			slideeefect.active = false;
			releasetimer = 0;
		}
		
		
		
		if(control && !destroyed && invuneravel==0 && inattacktimer == 0 && movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
		
		// Idle pose only when there is no input, no knockdown and every action timer is zero.
		if(movement == Vector3.zero && !destroyed && invuneravel == 0 && inattacktimer == 0 && dashtimer == 0 && kiblasttimer == 0 && especialtimer == 0 && combotimer == 0 && releasetimer == 0) {
			anim.Stop("dash_001");
			anim.CrossFade("pose");
		 }
	 }
	 
	 /// <summary>
	 /// Button edges are read in Update because GetButtonDown and GetButtonUp hold for a single
	 /// rendered frame and could be missed in FixedUpdate.
	 /// </summary>
	 void Update () { 
	 	
		if(CrossPlatformInputManager.GetButtonUp ("Kiblast"))
				{
					pressed = false;
				}
		if(!destroyed && invuneravel == 0) {
			
			if(CrossPlatformInputManager.GetButtonUp ("Dash"))
				{
					dashtimer = -0.1f;
					pressed1 = false;
				}
			if(control && invuneravel == 0) {
				if(CrossPlatformInputManager.GetButtonDown ("Dash"))
				{
					pressed1 = true;
					dashantecipationtimer = 0.3f;
				}
				
				// A held Dash with energy left sets dashtimer. FixedUpdate never counts it down,
				// so it stays set until the release marker or AttackPunch clears it.
				if(dashtimer == 0 && energia>0)
				{
					if(CrossPlatformInputManager.GetButton("Dash"))	dashtimer = dashcooldown;
					
					else pressed1 = false;
				}
							
				if(dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
				{
					
					if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton ("Attack"))  
							StartCoroutine(Combo());
				}
				
				// Ki blast needs 20 energy and special 50. pressed stays true while Kiblast is
				// held, which blocks free movement in FixedUpdate.
				if(dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20)
				{
					if(CrossPlatformInputManager.GetButton ("Kiblast"))
					{
					charge = false;
					pressed = true;
					StartCoroutine(Kiblast());
					}
				}
				if(dashtimer ==0  && especialtimer == 0 && energia >= 50)
				{
					if(CrossPlatformInputManager.GetButtonDown ("Especial"))
					{
					

						charge = false;
						StartCoroutine(Especial());
					}
					
				}
				
				if(CrossPlatformInputManager.GetButtonDown("Pause"))
				{
					// Pauses the editor.
					Debug.Break ();
				}
				
			} 
		
		} 
	}
	
	 /// <summary>
	 /// Unity accepts an IEnumerator OnTriggerEnter and runs it as a coroutine. hits is local, so
	 /// it only stops a second branch within the same call.
	 /// </summary>
	 public IEnumerator OnTriggerEnter ( Collider colliderTrigger ) {
		
		var hits = 0;
		
		// A DeadZone ends the life whatever the invulnerability.
		if(colliderTrigger.gameObject.tag == "DeadZone") {
			MenosVida();
			
		}
		
		if(invuneravel == 0) {
		
		if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
		{
			// A punch hit removes control for one second, and only after that is poise reduced and
			// knockback started.
			control = false;
			if(resistencia > 0)	anim.CrossFade("Hit_001", 0.3f);
			if(resistencia <= 0) {
				anim.CrossFade("caidopreaction", 0.3f);
				StartCoroutine(Groundeffect());
			}
			vida -= 1;
			hits++;
			
			yield return new WaitForSeconds(1);
			control = true;
			resistencia -= 4;
			movetoback = movetobackcooldown[0];
		}
		
		if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
		{
			if(resistencia > 0)	anim.CrossFade("Hit");
			if(resistencia <= 0) {
				anim.CrossFade("caidopreaction", 0.3f);
				StartCoroutine(Groundeffect());
			}
			resistencia -= 1;
			vida -= 1;
			hits++;
			
			movetoback = movetobackcooldown[0];
		}
		
		// A special hit ignores the armor and the escape timer, and it cancels every running
		// action.
		if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
		{
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			kiblasttimer = 0;
			scapetimer = 0;
			
			dasheffectobj.active = false;
			
			Berserker = 0;
			
			if(resistencia > 0)	{
				anim.CrossFade("HitImpact", 0.3f);
			StartCoroutine(Groundeffect());
			}
			resistencia -= 4;
			vida -= 1;
			hits++;
			
			movetoback = movetobackcooldown[1];
		}
		
		}
	 }
	 
	 
	 /// <summary>
	 /// combotimer also sets inattacktimer, which blocks movement and a new combo until FixedUpdate
	 /// counts them down. Each of the four punches plays for 0.1 seconds, then shows its effect for
	 /// 0.1 seconds. Steps are skipped once knocked down or destroyed.
	 /// </summary>
	 public IEnumerator Combo() {
	 	combotimer = combocooldown;
		inattacktimer = combotimer;
		
		var randanim= 0;
		
		if(control && invuneravel == 0) {
		var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
		combo.transform.parent = transform;
		}
		
		for(var i=0; i < 4; i++){
			
			if(!destroyed && invuneravel == 0) {
			
			speedbody.active = false;
			if(i == 0) {
				anim.Play("SocoR_001");
				anim["SocoR_001"].speed = 5;
				
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
				}
			if(i == 1) {
				anim.Play("SocoL_001");
				anim["SocoL_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}	
			if(i == 2) {
				anim.Play("SocoR_001");
				anim["SocoR_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}
			if(i == 3) {
				anim.Play("SocoL_001");
				anim["SocoL_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}
			yield return new WaitForSeconds(0.1f);
			punchseffects[i].active = false;
				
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
	  /// The first swing is always SocoR, and each later one is chosen at random.
	  /// </summary>
	  public IEnumerator Punchs() {
	 	combotimer = 0;
	 	
		var randanim= 0;
		
		if(control && invuneravel == 0) {
		var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
		combo.transform.parent = transform;
		}
		
		for(var i=0; i < 4; i++){
			
			if(randanim == 0) {
				anim.CrossFade("SocoR");
				anim["SocoR"].speed = 5;
			}
			if(randanim == 1) {
				anim.CrossFade("SocoL");
				anim["SocoL"].speed = 5;
			}	
			if(randanim == 2) {
				anim.CrossFade("ChuteR");
				anim["ChuteR"].speed = 5;
			}
			if(randanim == 3) {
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
	 /// The projectile spawns and energy is charged only after the full cooldown, and only if the
	 /// character is still in control and not knocked down.
	 /// </summary>
	 public IEnumerator Kiblast() {

		anim.CrossFade("Kiblast", 0.3f);
		anim["Kiblast"].speed = 1;
		
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control && invuneravel == 0) {
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		
		randomattack = Random.Range(0, 4);
		wait = 0;
	 }
	 /// <summary>
	 /// The armor starts at once, while the projectile and its energy cost come one second later
	 /// under the same conditions as the ki blast.
	 /// </summary>
	 public IEnumerator Especial() {
	 	
		Berserker = Berserkercooldown;

		anim.CrossFade("FinalFlash", 0.3f);
		anim["FinalFlash"].speed = 2;
		
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		
		yield return new WaitForSeconds(1);
		if(control && invuneravel == 0) {
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		
		randomattack = Random.Range(0, 4);
		wait = 0;
	 }
	 
	 /// <summary>
	 /// After one second, it arms the armor and the dash timer and blocks other actions for
	 /// dashcooldown.
	 /// </summary>
	 public IEnumerator Dash() {
	 	yield return new WaitForSeconds(1);
		
		
		Berserker = Berserkercooldown;
		
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	 }
	 
	 
	 /// <summary>
	 /// Clears the dash state at once so the dash branch stops. The projectile spawns immediately,
	 /// and afterPP provides the follow-through drift.
	 /// </summary>
	 public IEnumerator AttackPunch() {
	 	pressed1 = false;
		dashtimer = 0;
		
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2;
		if(control && invuneravel == 0) Instantiate(dashObj, target.transform.position, target.transform.rotation);
		
		afterPP = afterPPcooldown;
		
		yield return new WaitForSeconds(0.5f);
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	 }
	 
	
	/// <summary>
	/// Looks the object up by name on every call, then enables its component.
	/// </summary>
	public void MenosVida(){
		morteControll = GameObject.Find("MorteControll");
		morteControll.GetComponent<morteControll>().enabled = true;
	}
	
	
	/// <summary>
	/// Spawns the ground effect one second after the fall, at the position at that moment.
	/// </summary>
	public IEnumerator Groundeffect() {
	 	
		
		
		yield return new WaitForSeconds(1);
		Instantiate(groundeffect, transform.position, transform.rotation);
		
	 }
}
