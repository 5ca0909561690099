/*
 * Drives a controllable fighter from cross-platform input. Update reads the buttons and starts the
 * attack coroutines, while FixedUpdate runs movement, energy, knockback and a set of countdown
 * timers that decide which action may start next. The timers are set by the coroutines or by hit
 * handling, counted down in FixedUpdate and snapped to exactly 0 once they go negative, so the
 * equality tests against 0 in both methods act as "idle" checks. OnTriggerEnter applies damage by
 * collider name and uses the hits counter as a short lock against overlapping hits. Every physics
 * step copies the timers into a CharacterAnimator on the same object and writes life and energy to
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
	public class VegetaPlayerAnimator:MonoBehaviour {
	public bool control = false;
public bool atacando = false;
	public int vida;
public float energia;
	public float delaytocharge;
	public bool charge=false;
	/// <summary>
	/// Energy cost per action by index: 1 is taken once per ki blast, 2 is drained per second while
	/// dashing, 3 is taken once per special.
	/// </summary>
	public int[] gastoEnergy;

	 #region Objects
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	 #endregion

	 #region Scape
	public float invuneravel=0;
	public float invunecooldown;
	/// <summary>
	/// Current poise, refilled to resistenciavalue; hits subtract from it, and going below 0 starts
	/// a recovery window of invulnerability in FixedUpdate.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	public float recomporresisttimer;
	public float resistenciacooldown;
	#endregion

	 #region Weapons
	public float speed=0;
	public float rotspeed;
	public float dashspeed;
	public GameObject target;
	public Transform targetray;
	public float raydist;
	public float inattacktimer=0;
	public float combotimer;
	public float combocooldown;
	public GameObject comboObj;
	public float dashtimer=0;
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
	/// Knockback durations: index 0 after punch and ki blast hits, index 1 after special hits.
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
	public bool destroyed=false;
	public GameObject destroyedObj;
	public float dist;
	public float distMax ;
	public float distMin ;
	public bool pressed=false;
	public bool pressed1=false;
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Step for the dash hit sweep: each of the 11 rays is turned 5 degrees about the world up axis
	/// from the one before, so the sweep spans 50 degrees from targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis( 5f, Vector3.up );
	public Vector3 InitialRotaion;
	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;
	public Vector3 movement;
	public GameObject groundeffect;
	public GameObject[] punchseffects;
	public GameObject speedbody;
	public bool pressionaranalogico;
	public float releasetimer;
	/// <summary>
	/// Latch for the slide: 0 while the stick is held, 1 once the slide timer has been started for
	/// the current release.
	/// </summary>
	public int release;
	public GameObject slideeefect;
	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;

	public GameObject morteControll;

	public ExSpeedLines exCanvas;
	public float clossestenemyTime;
	#endregion
	public int hits;


	/// <summary>
	/// Child objects are looked up by path under the object tagged Player, so those children must
	/// exist for the Find calls to succeed. control is held false for two seconds before any input
	/// is accepted.
	/// </summary>
	public virtual IEnumerator Start() {
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100;
		delaytocharge = 3;

		Player=GameObject.FindGameObjectWithTag ("Player").transform;
		anim=GetComponent<Animator>();
		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj= Player.transform.Find("DashNormal").gameObject;
		destroyedObj=Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect=Player.transform.Find("antecipationDash").gameObject;
		slideeefect=Player.transform.Find("effectslide").gameObject;
		if (speedbody == null)
		{
			speedbody= Player.transform.Find("BodyNormal").gameObject;
		}
		// Slots 2 and 3 reuse the same right and left punch objects as 0 and 1, so the four-hit
		// combo alternates right, left, right, left.
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[0].active=false;
		punchseffects[1].active=false;

		resistencia = resistenciavalue;
        
		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active=false;
	dashantecipationeffect.active=false;

		control = false;

		yield return new WaitForSeconds (2);
		control = true;
	}

	public virtual void FixedUpdate() {
		// Timers are copied to the animator every step; slots 8 and 9 both carry movetoback.
		GetComponent<CharacterAnimator>().timers[1] = combotimer;
		GetComponent<CharacterAnimator>().timers [2] = dashtimer;
		GetComponent<CharacterAnimator>().timers [3] = kiblasttimer;
		GetComponent<CharacterAnimator>().timers [4] = especialtimer;
		GetComponent<CharacterAnimator>().timers [5] = dashantecipationtimer;
		GetComponent<CharacterAnimator>().timers [6] = recomporresisttimer;
		GetComponent<CharacterAnimator>().timers [7] = movement.magnitude;
		 		GetComponent<CharacterAnimator>().analogicoprecionado = pressionaranalogico;
		GetComponent<CharacterAnimator>().timers [8] = movetoback;
		GetComponent<CharacterAnimator>().timers[9]=movetoback;
		GetComponent<CharacterAnimator>().dashprecionado=pressed1;
		// Saved every physics step, so the stored values lag the fields by at most one step.
		PlayerPrefs.SetInt("Vida",vida );
		PlayerPrefs.SetFloat("Energia",energia );
		myTransform = transform;

		//limita pra não sair da área.
		Vector3 pos = myTransform.position;
		// Height is forced every step, so any vertical part of the Translate calls below is
		// discarded.
		pos.y = -1.53f;
		transform.position = pos;
		Quaternion clampedRotation = transform.rotation;
		// Zeroing the z and then the x quaternion components leaves only a turn about the vertical
		// axis for the forward Translate calls.
		clampedRotation.z = 0;
		transform.rotation = clampedRotation;

		clampedRotation = transform.rotation;
		clampedRotation.x = 0;
		transform.rotation = clampedRotation;

		// The dash ray sweep starts from the aim transform's forward and is rotated in place on
		// each iteration.
		var InitialRotaion = targetray.forward;
		RaycastHit rayo = new RaycastHit();

		float x = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
		float z= UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
		// Stick input scaled by deltaTime and speed; only its direction (for LookRotation) and its
		// magnitude (animator slot 7) are used, never as a displacement.
		movement = new Vector3(x * Time.deltaTime * speed,0,z * Time.deltaTime * speed);

var distMinMay=gameObject.GetComponent<clossestenemy>();


		if (invuneravel > 0)
		{

		}
		if (invuneravel < 0)
		{

		}

		//Rotina de recarga de energia.
		if (charge == false && energia < 100)
		{
			// Recharge begins only after 3 seconds spent below full without charging; then charge
			// turns on and the delay resets for the next time.
			delaytocharge -= Time.deltaTime;
			if (delaytocharge < 0)
			{
				charge = true;
				delaytocharge = 3;
			}

		}
		if (charge == true)
		{
			// Refills 7.5 per second. Example: from 40, the 3 second delay passes, then it takes 8
			// seconds to reach 100, where the cap below switches charging off. Kiblast and
			// Especial set charge false, which pauses the refill until the delay runs out again.
			energia += (Time.deltaTime * 15)/2;

		}
		if (energia > 100)
		{
			charge = false;
			energia = 100;


		}
		if (energia < 0)
		{
			energia = 0;
			// Empty energy also drops the dash hold, so the dash block stops draining.
			pressed1 = false;

		}
		if (vida <= 0)
		{

			// Life at or below 0 starts the one second destroy coroutine and switches to the
			// destroyed branch; the check repeats each step while vida stays there.
			StartCoroutine(MenosVida());

			destroyed = true;
			
		}
		if (vida >= 6)
		{
			// Life is capped at 6, which also bounds LifeFruit healing.
			vida = 6;
		}
		//Rotina destruição.
			if (destroyed == true)
			{
				 // Destroyed: input is locked and the object slides backward until MenosVida
				 // removes it.
				 control = false;
				destroyedObj.active = true;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}

			if (destroyed == false)
			{
			
				
				//controla a dist.
				dist = Vector3.Distance(myTransform.position, Player.position);
				

				//define se cooldown pro recomporresisttimer
				if (resistencia < 0)
				{
					Debug.Log("aaaaaa");

					// Poise broken: starts the recovery timer, refills poise and grants
					// invunecooldown seconds of invulnerability. Example with resistenciavalue 5:
					// one punch hit leaves 1, a second leaves -3, and the next step enters this
					// branch.
					recomporresisttimer = resistenciacooldown;
					resistencia = resistenciavalue;
					invuneravel = invunecooldown;
				}
				if (recomporresisttimer > 0)
				{
					recomporresisttimer -= Time.deltaTime;
				}
				if (recomporresisttimer < 0)
				{
					recomporresisttimer = 0;
				}
				//tempo que é invulneravel.
				if (invuneravel > 0)

				{
					// Invulnerability clears the attacking flag every step while it counts down;
					// most input waits for it to be exactly 0.
					atacando = false;
					invuneravel -= Time.deltaTime;

				}
				if (invuneravel < 0)
				{
					invuneravel = 0;
				}
				if (invuneravel > 0 && invuneravel < 1)
				{
				}
				//tempo ate passar ate o aalvo.
				if (afterPP > 0)
				{
					// afterPP carries the fighter forward at a third of walk speed after a dash
					// punch.
					transform.Translate(Vector3.forward * (speed/3) * Time.deltaTime);
					afterPP -= Time.deltaTime;
				}
				if (afterPP < 0)
				{
					afterPP = 0;
				}


				//TEMPO POS ATAQUES.
				if (control == true)
				{



				//tempo de atack.
				if (inattacktimer > 0)
				{

					// Every countdown inside this block pauses while control is false, for example
					// during the one second stagger after a punch hit.
					inattacktimer -= Time.deltaTime;

				}
				if (inattacktimer < 0)
				{
					inattacktimer = 0;
				}
				//Rotina de comboInicio.
				if (invuneravel == 0)
				{
					if (combotimer > 0)
					{
						// The combo steps forward at a third of speed; during invulnerability it
						// is paused, not cancelled.
						transform.Translate(Vector3.forward * (speed / 3) * Time.deltaTime);
						combotimer -= Time.deltaTime;
					}
				}
				if (combotimer < 0)
				{
					combotimer = 0;
				}


				//Rotina de KiblastInicio.

				if (kiblasttimer > 0)
				{
					if (movement != Vector3.zero)
					{
						// During a ki blast the stick can re-aim the fighter; the clossestenemy
						// flag stays on for the blast and is cleared when the timer overshoots 0.
						transform.rotation = Quaternion.LookRotation(movement);
					}
					kiblasttimer -= Time.deltaTime;
					distMinMay.especial = true;
				}
				if (kiblasttimer < 0)
				{

					atacando = false;
					kiblasttimer = 0;
					distMinMay.especial = false;



				}

				if (dashantecipationtimer > 0)
				{
					dashantecipationtimer -= Time.deltaTime;
					// Wind-up after Dash is pressed: the effect shows for 0.3 seconds, and both
					// walking and the dash wait for it.
					dashantecipationeffect.active = true;
				}
				if (dashantecipationtimer < 0)
				{
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
					if (invuneravel == 0 && pressed1 == true && dashtimer > 0 && dashantecipationtimer == 0)

					{
						

						// dashtimer is never counted down, so here it only means the dash is
						// armed. While it is held, energy drains at gastoEnergy[2] per second and
						// Berserker is kept full, which makes OnTriggerEnter ignore punch and ki
						// blast hits.
						energia -= Time.deltaTime * gastoEnergy[2];
						Berserker = Berserkercooldown;
						dasheffectobj.active = true;
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						if (atacando == false)
						{
						



						}


						var ataccdando = 0;

						posplayer = Player.position;
						newdist = Vector3.Distance(transform.position, posplayer);
						// The first of the 11 rays to hit something on layermask starts
						// AttackPunch. That coroutine runs up to its first yield inside
						// StartCoroutine, so it ends the dash at once, and ataccdando stops later
						// rays from starting a second one.
						for (var i = 0; i < 11; i++ )
						{
							Debug.DrawRay(targetray.position, InitialRotaion * raydist, Color.green);
							if(ataccdando == 0 && (Physics.Raycast(targetray.position, InitialRotaion, out rayo, raydist, layermask)))
							{

								StartCoroutine(AttackPunch());
								ataccdando = 1;





							}
							InitialRotaion = stepAngle * InitialRotaion;

						}
					}
					// Letting go sets dashtimer to -0.1 so the block below clears the dash effect
					// and sets the timer back to 0 in this same step. It waits while a special
					// runs, which keeps its Berserker.
					if (pressed1 == false && especialtimer == 0)
					{
						dashtimer = -0.1f;

					}
					if (dashtimer < 0)
					{
						// Dash ended: clears Berserker, the dash effect and wait.
						Berserker = 0;
						dasheffectobj.active = false;
						wait = 0;
						dashtimer = 0;

					}

				//Rotina de Especial Inicio.

				if (especialtimer > 0)
				{
					// During a special, the stick can steer only for the first clossestenemyTime
					// seconds, which Especial sets to 1.
					if (clossestenemyTime < 0)
					{
						clossestenemyTime = 0;
					}
					if (clossestenemyTime > 0)
					{
						clossestenemyTime -= Time.deltaTime;
						if (movement != Vector3.zero)
						{
							transform.rotation = Quaternion.LookRotation(movement);
						}
					}
					especialtimer -= Time.deltaTime;
					distMinMay.especial = true;
				}
				if (especialtimer < 0)
				{

					atacando = false;
					especialtimer = 0;
					distMinMay.especial = false;



				}
				if (Berserker > 0)
				{
					// Berserker pins invulnerability at 0, so the fighter keeps acting; while
					// Berserker is above 0, punch and ki blast hits are ignored.
					invuneravel = 0;
					Berserker -= Time.deltaTime;

				}
				if (Berserker < 0)
				{
					Berserker = 0;
				}


				//Rotina de Recuo ao Atirar.
				if (jumpbacktimer > 0)
				{
					// jumpbacktimer pushes the fighter backward at walk speed while it runs.
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}


				if (jumpbacktimer < 0)
				{
					jumpbacktimer = 0;


				}
				}
			}
		// Knockback runs even while destroyed or out of control; when it overshoots 0, the
		// animator hit flags are cleared.
		if(movetoback > 0)
		{
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);

		}
			if (movetoback < 0)
			{
			movetoback = 0;
				GetComponent<CharacterAnimator>().hit = false;
				GetComponent<CharacterAnimator>().hit1 = false;
				GetComponent<CharacterAnimator>().hitImpact = false;
			}


		// Walking needs every action timer idle. The fighter moves along its facing, which the
		// rotation step further down turns toward the stick.
		if (control == true && destroyed == false && atacando == false && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer==0)
		{
			if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0)
			{
				
pressionaranalogico = true;
				
				release = 0;
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
				if (afterPP == 0)
				{

				}
			
			}
			else
			{
				pressionaranalogico = false;
			
			}
		}
		// On the first step without stick input after walking, the 0.5 second slide starts once;
		// setting release to 1 keeps it from restarting each step.
		if (release == 0 && pressionaranalogico == false)
		{
			releasetimer = 0.5f;
			release = 1;
		}

		// The slide effect shows while its timer runs; the countdown pauses while an attack timer
		// is active.
		if (inattacktimer == 0 && releasetimer > 0)
		{
			slideeefect.active=true	;
			if (dashtimer == 0)
			{
				

			}
			releasetimer -= Time.deltaTime;


			

		}
		if (releasetimer < 0)
		{
			slideeefect.active=false;
			releasetimer = 0;
			}


		if (control == true && destroyed == false && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)
		{
			// Facing follows the stick whenever the fighter is neither invulnerable nor
			// mid-attack.
			transform.rotation = Quaternion.LookRotation(movement);
		}
		if (movement ==Vector3.zero)
			{
				if (destroyed == false && invuneravel == 0 && inattacktimer == 0 && dashtimer == 0 && kiblasttimer == 0 && especialtimer == 0 && combotimer  == 0 && releasetimer == 0)
				{

				}
			}
		}




	/// <summary>
	/// Reads the buttons each frame and only sets flags and timers or starts coroutines; all motion
	/// stays in FixedUpdate.
	/// </summary>
	public virtual void Update() {



if (destroyed == false)
		{
			if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
			{
				pressed = false;
			}
			if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash"))
			{
				// Releasing Dash ends it through the -0.1 value that FixedUpdate handles.
				dashtimer = -0.1f;
				pressed1 = false;
			}
			if(invuneravel == 0)
			{


			// LISTA DE COMANDOS P/ ATAQUES

			//Botoes talvez mudem.
			if (control && invuneravel == 0)
			{
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash"))
					{
						pressed1 = true;
						// Pressing Dash starts the 0.3 second wind-up.
						dashantecipationtimer=0.3f;
					}
					if (dashtimer == 0 && energia > 0)
					{
						// Holding Dash with energy above 0 arms the dash. It stays armed until
						// something resets dashtimer: a release, AttackPunch, empty energy or a
						// special hit. When the button is not held, the press flag is cleared.
						if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))

						{dashtimer =  dashcooldown;

						}
						else
						{
							pressed1 = false;
						}
					}
				if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
				{
					// Holding Attack restarts Combo as soon as combotimer and inattacktimer are
					// back to 0.
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack"))
					{
						StartCoroutine(Combo());
					}
					}

				if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0)
				{
					// Starting a blast needs 20 energy, but its cost is taken only when the blast
					// spawns; holding the button repeats it once kiblasttimer clears.
					if (energia >= 20)
					{
						if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast"))
						{
							charge = false;
							pressed = true;
							StartCoroutine(Kiblast());
						}
					}
				}

				if (dashtimer == 0 && especialtimer == 0)
				{
					// A special needs 50 energy and a fresh press.
					if (energia >= 50)
					{
						if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial"))
						{
							charge = false;

							StartCoroutine(Especial());


						}
					}
				}
				//Botoes talvez mudem.
				if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause"))
					{
						// Debug.Break pauses the editor.
						Debug.Break();
					}
			}
		}

		}



	}

	//Rotina Colisao.

	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger) {
		// Runs as a coroutine per trigger. hits works as a lock: every damage and healing branch
		// needs it at 0, a hit raises it, and it returns to 0 only after the waits below, so
		// triggers in that window are ignored.
		int hitsBefore = hits;
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			// DeadZone destroys the fighter after one second, whatever its invulnerability.
			StartCoroutine(MenosVida());

			}





		//Rotina de VidaRecoper.
		if (hits == 0)
		{
			if (colliderTrigger.gameObject.name == "LifeFruit")
			{
				vida += 2;


			}



		}
		if (invuneravel == 0)
		{
			//Rotina de Hit na Animaçao.


			if (Berserker == 0 && scapetimer == 0)
			{
				if (hits == 0)
				{
					if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
					{
						// A punch hit staggers the fighter for one second with control off, which
						// also pauses the controlled timers. After that it takes 4 poise and
						// starts knockback, so hits stays at 1 for about 1.05 seconds.
						control = false;
						combotimer = 0;

						if (resistencia > 0)
						{
							
						}
						if (resistencia <= 0)
						{
							// The ground effect plays when poise is already spent.
							StartCoroutine(Groundeffect());
						}
						vida -= 1;
						hits++;
						GetComponent<CharacterAnimator>().hit1 = true;
						yield return new WaitForSeconds(1);
						control = true;
						resistencia -= 4;

movetoback = movetobackcooldown[0];

					}
					if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
					{

						if (resistencia > 0)
						{
							
						}
						if (resistencia <= 0)
						{
							StartCoroutine(Groundeffect());
						}
						// A ki blast hit costs 1 poise, causes no stagger and starts knockback at
						// once.
						resistencia -= 1;
						vida -= 1;
						hits++;
						GetComponent<CharacterAnimator>().hit = true;
movetoback = movetobackcooldown[0];



					}
				}
			}

				if (hits == 0)
				{
					// A special hit ignores Berserker and scapetimer, cancels every action and the
					// dash effect, and costs 4 poise with the longer knockback slot.
					if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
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

						if (resistencia > 0)
						{
							// Here the ground effect plays while poise is still above 0, the
							// opposite test from the other two hits.
							StartCoroutine(Groundeffect());
						}
						resistencia -= 4;
						vida -= 1;
						hits++;
						GetComponent<CharacterAnimator>().hitImpact = true;
						movetoback = movetobackcooldown[1];


					}
					}
		}
		bool tookHit = hits > hitsBefore;
		yield return new WaitForSeconds(0.05f);
		// Only the trigger call that raised hits clears it.
		if (tookHit) hits = 0;
	}

	//Rotina Combo.

	public virtual IEnumerator Combo() {

		// Both timers are set to combocooldown, which blocks walking and another combo until
		// FixedUpdate counts them down.
		combotimer = combocooldown;
		inattacktimer = combotimer;
		var randanim = 0;

		if (control == true && invuneravel == 0)
		{

			var combo = Instantiate(comboObj, transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		// Four hits, each a 0.1 s wait, show effect, 0.1 s wait, hide: 0.8 s in all with the body
		// effect hidden. A step is skipped without waiting if the fighter is destroyed or
		// invulnerable.
		for (int i = 0; i < 4; i++)
		{
			if (destroyed == false && invuneravel == 0)
			{
				speedbody.active = false;
				if (i == 0)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}

				if (i == 1)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;

				}

				if (i == 2)
				{
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;

				}
				if (i == 3)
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
		// Integer Range excludes 4, so the result is 0 to 3.
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Works like Combo but sets no attack timers and shows no effects: it spawns comboObj at the
	/// target point, waits four 0.2 second steps, then 0.5 more before clearing atacando.
	/// </summary>
	public virtual IEnumerator Punchs() {

		combotimer = 0;
		var randanim = 0;

		if (control == true && invuneravel == 0)
		{

			var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		for (int i = 0; i < 4; i++)
		{

			if (randanim == 0)
			{
				
			}
			if (randanim == 1)
			{

			}

			if (randanim == 2)
			{
				
			}
			if (randanim == 3)
			{

			}
			yield return new WaitForSeconds(0.2f);
			randanim = Random.Range(0, 4);

		}
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	public virtual IEnumerator Kiblast() {
		// Timers lock actions for kiblastcooldown; the blast then spawns at the target point only
		// if control is still on and the fighter is not invulnerable, and only then is energy
		// spent.
		kiblasttimer = kiblastcooldown;

		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control == true && invuneravel == 0)
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	public virtual IEnumerator Especial() {
		// Gives one second of steering and a full Berserker. While especialtimer runs, FixedUpdate
		// will not reset dashtimer; after a one second wait the screen effect and the special
		// object appear.
		clossestenemyTime = 1;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		
		inattacktimer = especialcooldown;

		yield return new WaitForSeconds(1);
		if (control == true && invuneravel == 0)
		{
			exCanvas.ExActive ();
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	public virtual IEnumerator Dash() {
		// After a one second delay, arms the dash with a full Berserker and locks attacks for
		// dashcooldown.
		yield return new WaitForSeconds(1);

		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;

	}
	public virtual IEnumerator AttackPunch() {

		// Ends the dash at once, then flags the power punch for 0.5 seconds while afterPP carries
		// the fighter forward.
		pressed1 = false;

		dashtimer = 0;
		GetComponent<CharacterAnimator>().powerPunch = true;
		if (control == true && invuneravel == 0)
		{
			Instantiate(dashObj, transform.position, target.transform.rotation);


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

	public virtual IEnumerator MenosVida() {
		// Removes the whole game object one second later.
		yield return new WaitForSeconds(1);
		
		Destroy(gameObject);

	}
	public virtual IEnumerator Groundeffect() {
		// The effect spawns one second later at wherever the fighter is by then.
		yield return new WaitForSeconds(1);
		Instantiate(groundeffect, transform.position, transform.rotation);


    }
	public virtual void Main() {
	}
}
