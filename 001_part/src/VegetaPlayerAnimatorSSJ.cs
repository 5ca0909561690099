/*
 * Drives a player-controlled fighter through shared countdown timers. Update reads button edges
 * each frame and either sets flags or starts coroutines (Combo, Kiblast, Especial, Especial2).
 * Those coroutines load timers such as combotimer, kiblasttimer and especialtimer. FixedUpdate
 * counts each timer down while it is above zero, moves the transform for it, and uses a negative
 * value as a cue to run a cleanup block that zeroes it. FixedUpdate also handles energy
 * regeneration, the transformation meter, the dash ray sweep, knockback, and mirroring state into
 * CharacterAnimator and PlayerPrefs. OnTriggerEnter applies damage by collider name and uses the
 * hits counter as a short latch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class VegetaPlayerAnimatorSSJ : MonoBehaviour {
	/// <summary>
	/// Gates movement, timers and input handling; it is false for the first 2 seconds after Start,
	/// during the 1-second stun of a punch hit, and from death onward.
	/// </summary>
	public bool control;
	public bool atacando;
	public int vida;
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// This class reads indices 1 (kiblast cost), 2 (dash cost per second) and 3 (special cost).
	/// </summary>
	public int[] gastoEnergy;
	public Transform Player;//-------
	//Controles
	public Transform myTransform;
	//Referenias
	public Animator anim;
	//Valores e variáveis
	public float invuneravel;
	/// <summary>
	/// Duration given to invuneravel when resistencia drops below zero.
	/// </summary>
	public float invunecooldown;
	public int resistencia;
	/// <summary>
	/// Refill value that resistencia is reset to in Start and whenever it drops below zero.
	/// </summary>
	public int resistenciavalue;
	public float recomporresisttimer;
	public float resistenciacooldown;
	//Movimentação
	public float speed;
	public float rotspeed;
	public float dashspeed;
	//Alvo e raycast
	public GameObject target;
	public Transform targetray;
	public float raydist;
	//Tempo de ataque sem interupção
	public float inattacktimer;
	//Comobo
	public float combotimer;
	public float combocooldown;
	public GameObject comboObj;//Efeito de combo    
	//Dash
	public float dashtimer;
	public float dashcooldown;
	public GameObject dashObj;
	public GameObject dasheffectobj;
	public GameObject dasheffectobj2;
	public float afterPP;
	public float afterPPcooldown;
	//Kiblast
	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;
	//Especial
	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;
	public GameObject especialObj2;
	public GameObject especialObjAnim;
	//Movimento de volta ao tomar dano/recuar
	public float movetoback;
	/// <summary>
	/// Index 0 is the knockback duration for punch and kiblast hits, index 1 for special hits.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	//Movimento de atacar
	public float atacipationactiontime;
	public float[] atacipationactioncooldown;
	public int wait;
	//Esquivar
	public float scapetimer;
	public float scapecooldown;
	//Pular para trás
	public float jumpbacktimer;
	public float jumpbackcooldown;
	//Slide
	public float slide;
	public float slidecooldown;
	//Berserker
	public float Berserker;
	public float Berserkercooldown;
    //Mortre
	public bool destroyed;
	public GameObject destroyedObj;
	//Distancia entre os jogadores
	public float dist;
	public float distMax;
	public float distMin;
	public bool pressed;
	public bool pressed1;
	public int randomattack;
	public LayerMask layermask;
    /// <summary>
    /// Each dash ray is rotated 5 degrees about the up axis from the previous one, so 11 rays cover
    /// 0 to 50 degrees from targetray.forward.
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
	public  GameObject[] punchseffects;
	public GameObject speedbody;    
	public  bool pressionaranalogico;
	/// <summary>
	/// Time left on the slide effect shown after the stick is released, set to 0.5 seconds.
	/// </summary>
	public float releasetimer;
	/// <summary>
	/// Latch set to 1 once the slide for a release has started, and cleared while walking, so each
	/// release starts the slide only once.
	/// </summary>
	public int release;
	//Efeitos      
	public GameObject slideeefect;
	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;
	public GameObject morteControll;
    public ExSpeedLines exCanvas;

	public float clossestenemyTime;

	//TRANSFORMAÇÃO
	public bool transformado;
	public float transformTime;
	public bool transformCharging;
	public float transformEnergia;
	public GameObject TransformEffects;
	public GameObject transformBody;
	public float transformDegreaseDelay;
	public float transformActiveDelay;
	public bool pressed2;
	public int hits;

	public virtual IEnumerator Start () 
	{
		// GameObject.Find returns null when no object has that name, so a missing ExCanvas throws
		// here and the rest of Start never runs.
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100;
		delaytocharge = 3;
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        anim = GetComponent<Animator>();
        target = Player.transform.Find("target(Player)").gameObject;
        targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		dasheffectobj2 = Player.transform.Find("DashNormal2").gameObject;
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
		

		slideeefect = Player.transform.Find("effectslide").gameObject;
		if(speedbody == null)
		speedbody = Player.transform.Find("BodyNormal").gameObject;
		
		// The inspector array must already hold at least four slots; slots 2 and 3 point at the
		// same objects as 0 and 1.
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[0].SetActive(false);
		punchseffects[1].SetActive(false);
		resistencia = resistenciavalue;
		
		destroyedObj.SetActive(false);
        dasheffectobj.SetActive(false);
		dasheffectobj2.SetActive(false);
		slideeefect.SetActive(false);
		dashantecipationeffect.SetActive(false);
		//Transformação
		TransformEffects.SetActive(false);
		
		control = false;
		// Input and movement stay locked for 2 seconds after spawn.
		yield return new WaitForSeconds(2);
		control = true;
    }

    public virtual void FixedUpdate () 
	{
		// Copies timers into CharacterAnimator every physics step; slots 8 and 9 both receive
		// movetoback.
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
		
		GetComponent<CharacterAnimator>().chargePressionado = transformCharging;
		GetComponent<CharacterAnimator>().transformado = transformado;	

		// Writes life and energy to PlayerPrefs every physics step.
		PlayerPrefs.SetInt("Vida",vida);
		PlayerPrefs.SetFloat("Energia",energia);

		myTransform = transform;

		// Pins the height to -1.53 and zeroes the x and z quaternion components, so only y and w
		// remain.
		transform.position = new Vector3(transform.position.x,-1.53f,transform.position.z);			
		transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
		transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);			
		Vector3 dir = targetray.forward;

		RaycastHit hit = new RaycastHit();

		//Movimento do personagem
        float moveHorizontal = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
        float moveVertical = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
        // Scaled by deltaTime and speed, this vector only sets the facing direction and the
        // magnitude sent to the animator; the actual walking is the forward Translate further
        // down.
        movement = new Vector3(moveHorizontal * Time.deltaTime * speed, 0.0f, moveVertical * Time.deltaTime * speed);

		clossestenemy thisscript = GetComponent<clossestenemy>();
		
		PlayerPrefs.SetFloat("TransformEnergia",transformEnergia);
		
		//Carregar energia

			if(charge == false && energia < 100)
			{
				delaytocharge -= Time.deltaTime;
				if(delaytocharge < 0)
				{
					charge = true;
					delaytocharge = 3;
				}
			}
			if(charge == true)
				energia += (Time.deltaTime * 15) / 2;
			if(energia > 100)
			{
				charge = false;
				energia = 100;
			}
		// Running dry also releases the dash hold.
		if(energia < 0)
		{
			energia = 0;
			pressed1 = false;
		}

		// While life is at or below zero, this starts MenosVida again on every step and marks the
		// object destroyed.
		if(vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}

		if(vida >= 6)
		{
			vida = 6;
		}

		//Morte
		if(destroyed == true)
		{
			control = false;
			destroyedObj.SetActive(true);
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}

		if(destroyed == false)
		{
			dist = Vector3.Distance(myTransform.position, Player.position);

			//Resistencia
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

			//Invunerável
			if(invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}

			if(invuneravel < 0)
				invuneravel = 0;
			
			// Forward glide at a third of walking speed after AttackPunch sets afterPP.
			if(afterPP > 0)
			{
				transform.Translate((Vector3.forward * speed / 3) * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			
			if(afterPP < 0)
				afterPP = 0;
			
			
			
			
			if(control == true)
			{
				
				
				
				if (transformEnergia > 100)
				transformEnergia = 100;
				if (transformEnergia < 0)
				transformEnergia = 0;
				
				// C# binds the else to the inner if, so transformActiveDelay resets only when
				// untransformed and not charging.
				if(transformado == false)
				if(transformCharging == true)
				{
					// The equality check can be met because the clamp above snaps any overshoot to
					// exactly 100. Charging at 30 per second fills from 0 in about 3.3 seconds,
					// then more than 1 second of holding at 100 triggers the transformation.
					if(transformEnergia == 100)
					{
						transformActiveDelay += Time.deltaTime;
						if(transformActiveDelay > 1)
						{
							GetComponent<CharacterAnimator>().chargeRelease = true;
							transformado = true;
							// transformTime falls by deltaTime/2, so 10 lasts 20 seconds, the same
							// time the 5-per-second drain takes to empty a full meter.
							transformTime = 10;
							StartCoroutine(Transformation());
						}
					}
				}
				else
					transformActiveDelay = 0;
				
				if (transformado == false && transformCharging == true)
				{
					transformEnergia += Time.deltaTime * 30;
					transformDegreaseDelay = 0;
					TransformEffects.SetActive(true);
				}
				// Without charging, the meter holds for 10 seconds and then drains 15 per second.
				if (transformado == false && transformCharging == false)
				{
					TransformEffects.SetActive(false);
					if (transformEnergia > 0)
					{
						transformDegreaseDelay += Time.deltaTime;
						if(transformDegreaseDelay > 10)
						{
							transformDegreaseDelay = 10;
							transformEnergia -= Time.deltaTime * 15;
						}
					}
				}
				
				if (transformado == false)
				if(transformEnergia > 100)
				transformEnergia = 100;
				
				
				if(transformado == false)
				{
					dasheffectobj2.SetActive(false);
				}	
				if(transformado == true)
				{
					transformTime -= Time.deltaTime / 2;
					TransformEffects.SetActive(false);
					transformEnergia -= Time.deltaTime * 5;
				}
				
				// The transformation ends when transformTime goes negative, and the meter and
				// delays are cleared.
				if(transformTime < 0)
				{
					transformTime = 0;
					transformEnergia = 0;
					transformTime = 0;
					transformDegreaseDelay = 0;
					transformado = false;
				}
				
				
				
				//Resetar tempo de ataque
				if(inattacktimer > 0)
				inattacktimer -= Time.deltaTime;

				if(inattacktimer < 0)
				inattacktimer = 0;

				// While a combo runs and the character is not invulnerable, it slides forward at a
				// third of walking speed.
				if(invuneravel == 0 && combotimer > 0)
				{
					transform.Translate((Vector3.forward * speed / 3)* Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				
				if (combotimer < 0)
				combotimer = 0;
				

				//Dar dash na kiblast
				if(kiblasttimer > 0)
				{
					if (movement != Vector3.zero)
					transform.rotation = Quaternion.LookRotation(movement);
					kiblasttimer -= Time.deltaTime;
					thisscript.especial = true;
					
				}
				
				if(kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
					thisscript.especial = false;
				}
				
				// The 0.3-second wind-up set by pressing Dash; dash movement waits for it to reach
				// zero.
				if(dashantecipationtimer > 0)
				{
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.SetActive(true);
				}
				
				if(dashantecipationtimer < 0)
				{
					dashantecipationtimer = 0;
					dashantecipationeffect.SetActive(false);
				}
				
				//Dash/----------------------------------------------------------------------------------------------------------------------------------------------------------------
				if(invuneravel == 0 && pressed1 == true)
				if(dashtimer > 0 && dashantecipationtimer == 0)
				{
					energia -= Time.deltaTime * gastoEnergy[2];
					Berserker = Berserkercooldown;
					if (transformado == false)
					dasheffectobj.SetActive(true);
					else
					dasheffectobj2.SetActive(true);
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					bool open = default(bool);

					posplayer = Player.position;
					newdist = Vector3.Distance (transform.position, posplayer);
					for(int i = 0; i < 11; i++)
					{   
						
						Debug.DrawRay(targetray.position, dir * raydist, Color.green);
						if(open == false && Physics.Raycast(targetray.position, dir, out hit, raydist, layermask))
						{
							StartCoroutine(AttackPunch());
							open = true;
						}
						dir = stepAngle * dir;
					}
				}
				
				//Dash/----------------------------------------------------------------------------------------------------------------------------------------------------------------
				
				if(pressed1 == false && especialtimer == 0)
				{
					// Setting the timer below zero lets the block below turn off the dash effect
					// and zero the timer in the same step. It waits while a special runs, which
					// keeps its Berserker.
					dashtimer = -0.1f;
				}
				// Cleanup after a dash or release: clears Berserker, hides the dash effect and
				// zeroes the timer.
				if(dashtimer < 0)
				{
					Berserker = 0;
					if (transformado == false)
					dasheffectobj.SetActive(false);
					else
					dasheffectobj2.SetActive(false);
					wait = 0;
					dashtimer = 0;
				}
				//Especial
				if(especialtimer > 0)
				{
					if(clossestenemyTime < 0)
					clossestenemyTime = 0;

					if(clossestenemyTime > 0)
					{
						clossestenemyTime -= Time.deltaTime;
						if (movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation(movement);
					}
					especialtimer -= Time.deltaTime;
					thisscript.especial = true;
				}
				
				if(especialtimer < 0)
				{	
					atacando = false;
					especialtimer = 0;
					thisscript.especial = false;
				}
				//Berserker
				if(Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				
				if(Berserker < 0)
				Berserker = 0;
				
				if(jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}
				
				if(jumpbacktimer < 0)
				jumpbacktimer = 0;
				
			}
			
		}
		
		//Empurrar o personagem para trás
		if(movetoback > 0)
		{
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			
		}

		if(movetoback < 0)
		{
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
		}





		// The else binds to the stick check, so pressionaranalogico becomes false only when every
		// gate passes and the stick is centred; otherwise it keeps its last value.
		if(control == true && destroyed == false && atacando == false 
		&& invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0
		&& transformCharging == false)
		if((UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0))
		{
			pressionaranalogico = true;
			release = 0;
			transform.Translate((Vector3.forward * speed) * Time.deltaTime); 
		}
		else 
		{
			pressionaranalogico = false;
		}

		// The first step after the stick reads as released starts a 0.5-second slide.
		if(release == 0 && pressionaranalogico == false)
		{
			releasetimer = 0.5f;
			release = 1;
		}

		// The slide countdown pauses while inattacktimer is running.
		if(inattacktimer == 0 && releasetimer > 0)
		{
			slideeefect.SetActive(true);
			releasetimer -= Time.deltaTime;
		}

		if(releasetimer < 0)
		{
			slideeefect.SetActive(false);
			releasetimer = 0;
		}

		// Faces the stick direction only when free to act; a zero vector is skipped because
		// LookRotation needs a direction.
		if(control == true && destroyed == false && invuneravel == 0 && inattacktimer == 0)
		if(movement != Vector3.zero) transform.rotation = Quaternion.LookRotation (movement);
    }


    /// <summary>
    /// Button edges are read here because GetButtonDown and GetButtonUp are true only during one
    /// frame; FixedUpdate acts on the flags and timers set here.
    /// </summary>
    public virtual void Update () 
	{
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
		pressed = false;
		// A negative value lets FixedUpdate's cleanup end the dash on its next step.
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if(destroyed == false && invuneravel == 0)
		{

			 
			 if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Charge"))
			 {
				transformCharging = false;
				pressed2 = false;
			 }

			if(control && invuneravel == 0)
		    {
				//Botão B
				if(transformCharging == false)
					if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash"))
					{
						pressed1 = true;
						dashantecipationtimer = 0.3f;
					}
				//Manter B
				if(dashtimer == 0 && energia > 0 && transformCharging == false)
					if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))
					{
						if(dashtimer == 0)
						{
							dashtimer = dashcooldown;
						}
					}
					else
					{
						pressed1 = false;
					}
				//Botão ataque
				if(dashtimer == 0 && inattacktimer == 0 && combotimer == 0 && transformCharging == false)
					if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack")
					|| UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack"))
					{
						StartCoroutine(Combo());
					}
				//Botão Y
				if(dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20 && transformCharging == false)
					if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast"))
					{
						charge = false;
						pressed = true;
						StartCoroutine(Kiblast());
					}
				//Botão X
				if(dashtimer == 0 && especialtimer == 0 && energia >= 50 && transformCharging == false)
					if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial"))
					{
						charge = false;
						if(transformado == false)
						StartCoroutine(Especial());

						else
						StartCoroutine(Especial2());
					}

				//Botão A
				if(transformado == false && invuneravel == 0)
				if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Charge"))
				{
					pressed2 = true;
				}
				if(transformado == false && pressed2)
				if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Charge"))
				{
					transformCharging = true;
				}

				 
				
				//Botão START
				if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause"))
					Debug.Break();
				
				
				
			}
			
		}
    }
	
	/// <summary>
	/// hits works as a latch: the first damaging trigger sets it, blocking other damage and
	/// LifeFruit. Only the call that raised it clears it after 0.05 seconds, or about 1.05 seconds
	/// for a punch because of its inner wait.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger) 
	{ 
		int hitsBefore = hits;
		//Morte
		if(colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
		}

		if(hits == 0)
		if(colliderTrigger.gameObject.name == "LifeFruit")
		{
			vida += 2;
		}
		
		if( invuneravel == 0)
		{
			//Dano de 4 Pontos			
			if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
			{
				control = false;
				combotimer = 0;

				// Punch and kiblast spawn the ground effect when resistencia is already at or
				// below zero; the special branch spawns it when resistencia is above zero.
				if(resistencia <= 0)
				StartCoroutine(Groundeffect());
				vida -= 1;
				hits += 1;
				transformCharging = false;
				pressed2 = false;
                GetComponent<CharacterAnimator>().hit1 = true;
				// Stun: control returns 1 second later, and the resistance loss and knockback come
				// after that wait.
				yield return new   WaitForSeconds(1);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}
			
			if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
			{
				if(resistencia <= 0)
				StartCoroutine(Groundeffect());	
				resistencia -= 1;
				vida -= 1;
				hits += 1;
				transformCharging = false;
				pressed2 = false;
				GetComponent<CharacterAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}

			if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
			{
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				
				pressed = false;
				pressed1 = false;
				if (transformado == false)
				dasheffectobj.SetActive(false);
				else
				dasheffectobj2.SetActive(false);
				transformCharging = false;
				pressed2 = false;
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
		
		bool tookHit = hits > hitsBefore;
		yield return new   WaitForSeconds(0.05f);
					if (tookHit) hits = 0;
	}
	
	/// <summary>
	/// Sets combotimer and inattacktimer so FixedUpdate glides forward and blocks walking. It
	/// spawns comboObj as a child, then shows each of the four punch effects after 0.1 seconds and
	/// hides it 0.1 seconds later, about 0.8 seconds in all. Steps are skipped once destroyed or
	/// invulnerable.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		combotimer = combocooldown;	
		inattacktimer = combotimer;
		
		
		int randanim = default(int);
		
		atacipationactiontime = 0;
		
		if(control == true && invuneravel == 0)
		{
			GameObject Combo = (GameObject) GameObject.Instantiate(comboObj, transform.position, target.transform.rotation);
			Combo.transform.parent = transform; //colocar comboObj como filho da própria unidade
		}

		for(int j = 0; j < 4; j++)
		if(destroyed == false && invuneravel == 0)
		{
			
			
			speedbody.SetActive(false);
			if(j == 0)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[j].SetActive(true);
			}
			
			if(j == 1)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[j].SetActive(true);
			}
			
			if(j == 2)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[j].SetActive(true);
			}
			
			if(j == 3)
			{
				yield return new WaitForSeconds(0.1f);
				punchseffects[j].SetActive(true);
			}
			yield return new WaitForSeconds(0.1f);
			punchseffects[j].SetActive(false);
			Debug.Log(randanim);
		}
		
		speedbody.SetActive(true);
		randomattack = Random.Range(0, 4);
		yield return new   WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}
	
	
	/// <summary>
	/// Clears combotimer, spawns comboObj at the target as a child, then waits 4 x 0.2 + 0.5
	/// seconds before clearing atacando.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;
		int randanim = default(int);
		if(control == true && invuneravel == 0)
		{
			GameObject Combo = (GameObject) GameObject.Instantiate(comboObj, target.transform.position, target.transform.rotation);
			Combo.transform.parent = transform; //colocar comboObj como filho da própria unidade
		}

		for(int j = 0; j < 4; j++)
		{
			yield return new WaitForSeconds(0.2f);
			randanim = Random.Range(0, 4);
		}
		
		randomattack = Random.Range(0, 4);
		yield return new   WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}	
	
	/// <summary>
	/// After kiblastcooldown seconds, fires the projectile from target and deducts energy, but only
	/// if control is still held and the character is not invulnerable.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control == true && invuneravel == 0)
		{
			GameObject.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	
	/// <summary>
	/// Berserker covers the 1-second wind-up; the shot, speed-line canvas and cost follow only if
	/// still in control and not invulnerable.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		clossestenemyTime = 1;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if(control == true && invuneravel == 0)
		{
            exCanvas.ExActive();
			
			GameObject.Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	
	/// <summary>
	/// Same flow as Especial, with especialObjAnim shown during the wind-up and the transformed
	/// projectile.
	/// </summary>
	public virtual IEnumerator Especial2()
	{
		clossestenemyTime = 1;
		especialObjAnim.SetActive(true);
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if(control == true && invuneravel == 0)
		{
            exCanvas.ExActive();
			
			GameObject.Instantiate(especialObj2, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = Random.Range(0, 4);
		especialObjAnim.SetActive(false);
		wait = 0;
	}
	
	/// <summary>
	/// Waits 1 second, then arms Berserker, dashtimer and inattacktimer for dashcooldown seconds.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
		
	/// <summary>
	/// Ends the dash at once and raises powerPunch for 0.5 seconds. afterPP gives the forward glide
	/// handled in FixedUpdate.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator>().powerPunch = true;
		if(control == true && invuneravel == 0)
		GameObject.Instantiate(dashObj, transform.position, target.transform.rotation);
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		if (transformado == false)
		dasheffectobj.SetActive(false);
		else
		dasheffectobj2.SetActive(false);
		randomattack = Random.Range(0, 4);
	}
	
	/// <summary>
	/// Removes this object 1 second after being started.
	/// </summary>
	public virtual IEnumerator MenosVida() 
	{
		yield return new   WaitForSeconds(1);
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Spawns the ground effect where the character stands 1 second later.
	/// </summary>
	public virtual IEnumerator Groundeffect() 
	{
		yield return new   WaitForSeconds(1);
		GameObject.Instantiate(groundeffect, transform.position, transform.rotation);
	}

	/// <summary>
	/// Enables TransformationControl and clears chargeRelease, which FixedUpdate set, after 0.3
	/// seconds.
	/// </summary>
	public virtual IEnumerator Transformation()
	{
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
	}
}
