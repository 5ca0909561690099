/*
 * Drives a player-controlled fighter. Update reads buttons and starts actions, and FixedUpdate
 * counts down the action timers, moves and turns the body, refills energy and copies its state
 * into the CharacterAnimator on the same object. Most actions are coroutines that set a timer
 * field, wait, then spawn a prefab and spend energy. FixedUpdate treats a timer above zero as its
 * action running and clamps it back to zero when it ends. OnTriggerEnter recognises enemy hits by
 * object name, takes life and resistance, and starts a knockback. Start finds the player's child
 * objects before the first physics step and keeps control off for two seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class JirenFullPowerPlayerAnimatorNew : MonoBehaviour
{
	public bool control;
	public bool atacando;
	public int vida;
	public float energia;
	public float delaytocharge;
	public bool charge;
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
	public GameObject dasheffectobj2;
	public float afterPP;
	public float afterPPcooldown;
	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;
	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;
	public GameObject especialObj2;
	public GameObject[] especialObjAnim;
	public float movetoback;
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
	public bool destroyed;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	public bool pressed;
	public bool pressed1;
	public int randomattack;
	public LayerMask layermask;
	public Quaternion stepAngle;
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
	public float transformEnergia;
	public GameObject TransformEffects;
	public GameObject transformBody;
	public float transformDegreaseDelay;
	public float transformActiveDelay;
	public bool pressed2;
	public int hits;
	public LayerMask layermask2;
	public GameObject[] attack;
	public float raydist2;
	public Quaternion stepAngle2;
	public GameObject destroymagia;
	public GameObject effect;
	public float reflecttime;
	public float reflectcooldown;
	public bool reflect;
	public GameObject[] reflectpoints;
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	public int callrockcrush;
	public bool caindo;
	public Vector3 caindoRotation;
	public int caidoDirection;

	/// <summary>
	/// Each step turns a ray 5 degrees about the world up axis. The dash sweep of 11 rays covers 0
	/// to 50 degrees from the aim direction, and the attack sweep of 20 rays covers 0 to 95
	/// degrees.
	/// </summary>
	public JirenFullPowerPlayerAnimatorNew()
	{
		stepAngle = Quaternion.AngleAxis(5, Vector3.up);
		stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
	}

	/// <summary>
	/// Runs up to its first yield before the first physics step, so every lookup below is done
	/// before FixedUpdate uses it. Each child path under the object tagged Player must exist, or
	/// the .gameObject access throws. punchseffects must already be sized to at least four entries
	/// and reflectpoints to at least three.
	/// </summary>
	public virtual IEnumerator Start ()
	{
		exCanvas = GameObject.Find ("ExCanvas").gameObject.GetComponent<ExSpeedLines> ();
		energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		anim = GetComponent<Animator> ();
		target = Player.transform.Find ("target(Player)").gameObject;
		targetray = Player.transform.Find ("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find ("DashNormal").gameObject;
		dasheffectobj2 = Player.transform.Find ("DashNormal2").gameObject;
		destroyedObj = Player.transform.Find ("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find ("antecipationDash").gameObject;
		slideeefect = Player.transform.Find ("effectslide").gameObject;
		if (speedbody == null) speedbody = Player.transform.Find ("BodyNormal").gameObject;
		punchseffects [0] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects [1] = Player.transform.Find ("Punchs1/PunchL").gameObject;
		punchseffects [2] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects [3] = Player.transform.Find ("Punchs1/PunchL").gameObject;
		punchseffects [0].active = false;
		punchseffects [1].active = false;
		reflectpoints [0] = Player.transform.Find ("target(Reflect)/Left").gameObject;
		reflectpoints [1] = Player.transform.Find ("target(Reflect)/Right").gameObject;
		reflectpoints [2] = Player.transform.Find ("target(Reflect)/Front").gameObject;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		dasheffectobj2.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		TransformEffects.active = false;
		control = false;
		// Input and actions stay locked for these two seconds, since most branches in FixedUpdate
		// and Update check control.
		yield return new WaitForSeconds (2);
		control = true;
	}

	public virtual void FixedUpdate ()
	{	
		// Copies the action timers and flags into CharacterAnimator every step so it can choose
		// animations. Slots 8 and 9 both receive the knockback time.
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
		GetComponent<CharacterAnimator>().chargePressionado = transformCharging;
		GetComponent<CharacterAnimator>().transformado = transformado;
		GetComponent<CharacterAnimator>().reflect = reflect;

		// Life and energy are written to PlayerPrefs on every physics step for other code to read.
		PlayerPrefs.SetInt ("Vida", vida);
		PlayerPrefs.SetFloat ("Energia", energia);

		myTransform = transform;

		// Height is pinned to a fixed ground level, except while falling after a DeadZone, so the
		// fall translation can move the body freely.
		if (!caindo)
		{
			transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
		}

		// Zeroing the quaternion's x and z parts strips pitch and roll, so the body only turns
		// about the vertical axis.
		transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
		transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);

		// While falling, control is locked and the fall direction is chosen once and kept in
		// caidoDirection. It is forward (1) when no knockback is active and backward (2)
		// otherwise, tilting toward caindoRotation.x or its negative.
		if(caindo && caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if(movetoback == 0)
			{
				if(caidoDirection == 0)
				{
					caidoDirection = 1;
				}

				if(caidoDirection == 1)
				{
					float forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					transform.eulerAngles = new Vector3(forwardTilt, transform.eulerAngles.y, transform.eulerAngles.z);
					transform.Translate(Vector3.forward * Time.deltaTime * speed);					
				}
			}
			
			if(movetoback > 0 || destroyed)
			{
				if(caidoDirection == 0)
				{
					caidoDirection = 2;					
				}

				if(caidoDirection == 2)
				{
					// Holding movetoback at 1 keeps the knockback from expiring, so its backward
					// push further down also continues for the whole fall.
					movetoback = 1;
					float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					transform.eulerAngles = new Vector3(backwardTilt, transform.eulerAngles.y, transform.eulerAngles.z);
					transform.Translate(Vector3.back * Time.deltaTime * speed);					
				}
			}
		}


		// The ray fan starts from the aim transform's forward direction and is rotated in place by
		// each loop pass.
		Vector3 forward = targetray.forward;
		RaycastHit hit = new RaycastHit();

		float x = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal");
		float y = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical");
		
		// movement is the stick input scaled by frame time and speed. It is only used for its
		// direction and magnitude and is never applied as a translation.
		movement = new Vector3 (x * Time.deltaTime * speed, 0, y * Time.deltaTime * speed);	
		clossestenemy charg = GetComponent<clossestenemy> ();

		// While a reflect lasts, the animator's combo slot is forced to zero, overriding the value
		// copied above.
		if (reflecttime > 0) {
			reflecttime -= Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator>().timers[1] = 0;
		}

		if (reflecttime < 0) {
			reflecttime = 0;
			reflect = false;
		}

		PlayerPrefs.SetFloat ("TransformEnergia", transformEnergia);

		// After 3 seconds below 100 without charging, charge turns on and energy refills at 7.5
		// per second until the clamp at 100 turns it off. Starting from 40, that takes 3 + 8 = 11
		// seconds.
		if (!charge && energia < 100) {
			delaytocharge -= Time.deltaTime;
			if (delaytocharge < 0) {
				charge = true;
				delaytocharge = 3;
			}
		}

		if (charge) energia += Time.deltaTime * 15 / 2;

		if (energia > 100) {
			charge = false;
			energia = 100;
		}

		// Dropping below zero also releases the dash, which the release rule further down turns
		// into the end of the dash.
		if (energia < 0) {
			energia = 0;
			pressed1 = false;
		}

		// At zero life the object is destroyed one second later. Until then, destroyed blocks
		// control and pushes the body backward.
		if (vida <= 0) {
			StartCoroutine(MenosVida());
			destroyed = true;
        }

		// Caps life at 6, which also limits the +2 from a LifeFruit.
		if (vida >= 6) vida = 6;

		if(destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}

		if (!destroyed) {
			dist = Vector3.Distance (myTransform.position, Player.position);
			// Once hits drive resistance below zero, it refills to resistenciavalue and starts
			// both the invulnerability and the recovery timers. With resistenciavalue 10, punches
			// at 4 each take it 10, 6, 2, -2, so the third punch triggers this.
			if (resistencia < 0) {
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}

			if (recomporresisttimer > 0) recomporresisttimer -= Time.deltaTime;
			if (recomporresisttimer < 0) recomporresisttimer = 0;

			// Invulnerability also cancels any attack, and most actions below need it to be zero.
			if (invuneravel > 0) {
				atacando = false;
				invuneravel -= Time.deltaTime;
			}

			if (invuneravel < 0) invuneravel = 0;
			
			// After a power punch the body keeps drifting forward at a third of speed for
			// afterPPcooldown seconds.
			if (afterPP > 0) {
				transform.Translate (Vector3.forward * speed/3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}

			if (afterPP < 0) afterPP = 0;

            if (control == true)
            {

				if (transformEnergia > 100) transformEnergia = 100;
				if (transformEnergia < 0) transformEnergia = 0;
				// Holding Charge fills transformEnergia at 30 per second, about 3.3 seconds from
				// empty. Once the clamps hold it at exactly 100, one more second of holding
				// transforms the fighter with transformTime 10. That time drains at half rate, so
				// the transformation lasts 20 seconds.
				if (!transformado) {
					if (transformCharging) {
						if (transformEnergia == 100) {
							transformActiveDelay += Time.deltaTime;
							if (transformActiveDelay > 1) {
								GetComponent<CharacterAnimator>().chargeRelease = true;
								transformado = true;
								transformTime = 10;
								StartCoroutine (Transformation ());
							}
						}
					}
					else {
						transformActiveDelay = 0;
					}
				}

				if (!transformado && transformCharging) {
					transformEnergia += Time.deltaTime * 30;
					transformDegreaseDelay = 0;
					TransformEffects.active = true;
				}
				
				// Without charging, the meter keeps its value for 10 seconds, then drains at 15
				// per second.
				if (!transformado && !transformCharging) {
					TransformEffects.active = false;
					if (transformEnergia > 0) {
						transformDegreaseDelay += Time.deltaTime;
						if (transformDegreaseDelay > 10) {
							transformDegreaseDelay = 10;
							transformEnergia -= Time.deltaTime *15;
						}
					}
				}

				if (!transformado && transformEnergia > 100) transformEnergia = 100;
				if (!transformado) dasheffectobj2.active = false;
				

				// While transformed, the meter drains at 5 per second, which empties a full meter
				// over the 20 seconds.
				if(transformado)
				{
					transformTime -= Time.deltaTime/2;
					TransformEffects.active = false;
					transformEnergia -= Time.deltaTime * 5;
				}
				// Ending the transformation empties the meter, so it must be charged again from
				// zero.
				if(transformTime < 0)
				{
					transformTime = 0;
					transformEnergia = 0;
					transformTime = 0;
					transformDegreaseDelay = 0;
					transformado = false;
				}
                if (inattacktimer > 0) inattacktimer -= Time.deltaTime;


                if (inattacktimer < 0)
					inattacktimer = 0;
				
				// A combo lunges forward at a third of speed while its timer runs, but only when
				// not invulnerable.
				if (invuneravel == 0 && combotimer > 0) {
					transform.Translate (Vector3.forward * speed/3 * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				
				if (combotimer < 0)combotimer = 0;

				// During a ki blast or special the stick turns the body, and charg.especial stays
				// on until the timer ends.
				if(kiblasttimer > 0)
				{
					if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation (movement);
					kiblasttimer -= Time.deltaTime;
					charg.especial = true;
				}
				if(kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
					charg.especial = false;
				}
				
				// A dash only starts moving once this 0.3 second window, set by the Dash press,
				// has run out.
				if (dashantecipationtimer > 0) {
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				
				if (dashantecipationtimer < 0) {
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
				
				// Dashing costs gastoEnergy[2] per second, keeps Berserker topped up and moves at
				// dashspeed. dashtimer is not counted down here, so the dash lasts until Dash is
				// released or energy runs out.
				if(invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0)
				{
					energia -= Time.deltaTime * gastoEnergy[2];
					Berserker = Berserkercooldown;

                    if (!transformado) dasheffectobj.active = true;
					else dasheffectobj2.active = true;

					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);

					int atacou = 0;
					posplayer = Player.position;

					newdist = Vector3.Distance(transform.position, posplayer);
						
						// The first of the 11 rays to hit something on layermask starts
						// AttackPunch, which ends the dash. atacou stops a second punch in the
						// same step.
						for(int i = 0; i < 11; ++i)
						{				
							Debug.DrawRay(targetray.position, forward * raydist, Color.green);
							if(atacou==0 && Physics.Raycast(targetray.position, forward, out hit, raydist, layermask.value))
							{
								StartCoroutine(AttackPunch());	
								atacou=1;
							}
							forward = stepAngle * forward;
						}
				}
				
				// Releasing dash pushes the timer below zero so the clamp below ends the dash
				// effects on this same step.
				// It waits while a special runs, which keeps its Berserker.
				if(!pressed1 && especialtimer == 0) dashtimer = -0.1f;
				if(dashtimer < 0)
				{
					Berserker = 0;

					if (!transformado) dasheffectobj.active = false;
					else dasheffectobj2.active = false;
					
				wait = 0;
					dashtimer = 0;

				}
				
				// A special turns with the stick only during its first second, as set by
				// clossestenemyTime.
				if(especialtimer > 0)
				{
					
					if (clossestenemyTime < 0) clossestenemyTime = 0;
					if(clossestenemyTime > 0)
					{
						clossestenemyTime -= Time.deltaTime;
						
						if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation (movement);
					}
					
					
					
					especialtimer -= Time.deltaTime;
					charg.especial = true;
					
				}
				if(especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
					charg.especial = false;
				}
				
				// Berserker cancels invulnerability on every step. In OnTriggerEnter it also makes
				// punch and ki blast hits miss, but it does not block special hits.
				if(Berserker > 0)
				{
					
						invuneravel = 0;
						Berserker -= Time.deltaTime;
						

				}
				
				if(Berserker < 0)
				{
						Berserker = 0;
				}
				
				// Backs the body up at speed while the jump-back timer runs.
				if(jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate (-Vector3.forward* Time.deltaTime * speed);
					

				}
				
				if(jumpbacktimer < 0)
				{
					jumpbacktimer = 0;
                }
				
				// A held ki blast is released when energy falls below the 20 it needs to start.
				if(energia < 20 && pressed)  pressed = false;
				}
		}
			
		// Knockback from a hit pushes backward at movetobackforce. It runs outside the control
		// checks, so it applies even without control or after death.
		if(movetoback > 0)
		{
			movetoback -= Time.deltaTime;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		// When knockback ends, the animator's hit flags and the rock-crush guard are cleared for
		// the next hit.
		if(movetoback < 0)
		{
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
			callrockcrush = 0;
		}

		// Spawns one rock-crush effect as a child during the last 0.1 seconds of a knockback while
		// invulnerable. callrockcrush stops repeats.
		if (callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f) {
			callrockcrush += 1;
			GameObject crush = Instantiate(RockCrushHitImpact, transform.position, transform.rotation) as GameObject;
			crush.transform.parent = transform;
		}

		// The else below pairs with the inner axis check, so whenever an outer condition fails,
		// pressionaranalogico keeps its previous value. Walking moves forward along the current
		// facing.
		if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0 && !transformCharging)
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0) {
			pressionaranalogico = true;
			release = 0;
			transform.Translate (Vector3.forward * speed * Time.deltaTime);
		}

		else pressionaranalogico = false;

		// Letting go of the stick starts one 0.5 second slide effect. release stays 1 until the
		// stick is pressed again, so the effect does not restart.
		if(release == 0 && pressionaranalogico == false)
		{
			releasetimer = 0.5f;
			release = 1;
		}
		// The slide timer only counts down outside attacks, so the effect stays visible while an
		// attack runs.
		if(inattacktimer == 0){
			if(releasetimer > 0)
			{
				slideeefect.active = true;
				releasetimer -= Time.deltaTime;
			}
		}
		if(releasetimer < 0)
		{
			slideeefect.active = false;
			releasetimer = 0;
		}


		// Faces the stick direction whenever free to act. This runs after the walk translate, so
		// the walk used the previous step's facing.
		if(control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero) transform.rotation = Quaternion.LookRotation (movement);
	
	}

	/// <summary>
	/// Reads buttons every frame and starts actions whose timers FixedUpdate then runs. Releases of
	/// Kiblast and Dash are checked before the control gate, so they register even while hit or
	/// locked.
	/// </summary>
	public virtual void Update()
	{
		Vector3 forward = targetray.forward;
		RaycastHit hit = new RaycastHit();

		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast")) 
		{
			pressed = false;
		}

		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash"))
		{	
			dashtimer = -0.1f;
			pressed1 = false;
		}

		if (control && !destroyed && invuneravel == 0) {


            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Charge")) 
			{
				transformCharging = false;
				pressed2 = false;
			}

			// Pressing Dash sets pressed1 and the anticipation window. While Dash is held and no
			// action runs, dashtimer gets dashcooldown; when the gate is open but Dash is not
			// held, pressed1 is cleared.
			if (invuneravel == 0) {
				if (!transformCharging)
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown ("Dash")) {
							pressed1 = true;
							dashantecipationtimer = 0.3f;
						
					}
				
				if (dashtimer == 0 && inattacktimer == 0 && energia > 0 && !transformCharging) {
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("Dash")) {
						dashtimer = dashcooldown;
					
					} else
						pressed1 = false;
				
				}
				
				// Attack first sweeps 20 rays on layermask2, and a hit hands that object to
				// Reflect. Reflect sets reflecttime, so the combo check below is skipped this
				// frame unless reflectcooldown is zero.
				if (combotimer == 0) {
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown ("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("Attack")) {
						
						int atacou = 0;
						
						for (int i = 0; i < 20; ++i) {
							Debug.DrawRay (targetray.position, forward * raydist2, Color.green);
							if (atacou == 0 && Physics.Raycast (targetray.position, forward, out hit, raydist2, layermask2.value)) {
								destroymagia = hit.transform.gameObject;
								Reflect ();

								atacou = 1;
							
							}
							forward = stepAngle2 * forward;
						}
						
					}
				}
				
				if (reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0 && !transformCharging) {
					
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown ("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("Attack")) {
						
						
						
						StartCoroutine (Combo ());
						
					}
				}
				
				// A ki blast needs 20 energy, starts while the button is held and stops the energy
				// refill. A special needs 50 energy and a fresh press, and the transformed form
				// uses Especial2.
				if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20 && !transformCharging) {
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("Kiblast")) {
						charge = false;
						pressed = true;
						StartCoroutine (Kiblast ());
					}
				}
				
				if (dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && energia >= 50 && !transformCharging) {
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown ("Especial")) {
						charge = false;
						if (!transformado) StartCoroutine (Especial ());
						else StartCoroutine (Especial2 ());					
						
						
						
						
					}
				}
				// Charging takes two steps: a fresh Charge press sets pressed2, and then holding
				// Charge sets transformCharging. Releasing Charge clears both.
				if (!transformado)
					if (dashtimer == 0 && invuneravel == 0 && inattacktimer == 0) {
						if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown ("Charge")){
							pressed2 = true;
							
						}
						
						
					}
				
				
				if (!transformado)
					if (dashtimer == 0) {
						if (pressed2)
							if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("Charge"))
								transformCharging = true;
					}
						
					// Debug.Break pauses play in the Unity editor.
					if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause"))
					{
						Debug.Break();
						
					}
				}
			}
	}

	/// <summary>
	/// Unity runs this as a coroutine. hits marks a landed hit for 0.05 seconds, and other hits and
	/// fruit entering in that window are ignored. Every entry clears hits after its own wait.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter (Collider colliderTrigger)
	{	
		if (colliderTrigger.gameObject.tag == "DeadZone") {
			StartCoroutine(MenosVida());
			caindo = true;
		}

		// Fruit only counts when no hit has landed in the current window.
		if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit") {
			vida+=2;

		}

		// Punch and ki blast hits need Berserker and scapetimer both at zero. A special hit
		// ignores both and cancels every action in progress.
		if(invuneravel == 0)
		{
            // A punch costs 1 life and 4 resistance and starts the first knockback. The ground
            // effect only follows if resistance was already at or below zero.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name== "ImpulsePunchEnemy")
            {
				control = false;
				combotimer = 0;

				if(resistencia <= 0)StartCoroutine (Groundeffect ());
					vida--;
                    hits++;
				transformCharging = false;
				pressed2 = false;
				GetComponent<CharacterAnimator>().hit1 = true;
                control = true;
				resistencia -= 4;
						
                    movetoback = movetobackcooldown[0];
				Instantiate(groundSmokeSlide, transform.position, transform.rotation);
            }
            // A ki blast costs 1 life but only 1 resistance.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name== "ImpulseKiblastEnemy")
            {
				if(resistencia <= 0)StartCoroutine (Groundeffect ());
				resistencia --;
                    vida--;
					hits++;
				transformCharging = false;
				pressed2 = false;
				GetComponent<CharacterAnimator>().hit = true;
                movetoback = movetobackcooldown[0];

            }

            // Here the ground effect follows while resistance is still above zero, and the
            // stronger knockback movetobackcooldown[1] is used.
            if (hits == 0 && colliderTrigger.gameObject.name== "ImpulseEspecialEnemy")
            {
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
                scapetimer = 0;
				pressed = false;
				pressed1 = false;
                if (!transformado) dasheffectobj.active = false;
                else dasheffectobj2.active = false;
				transformCharging = false;
				pressed2 = false;
				Berserker = 0;
				if (resistencia > 0) StartCoroutine (Groundeffect ());
				resistencia -= 4;
				vida--;
				hits++;
				GetComponent<CharacterAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
            }
        }

		yield return new WaitForSeconds (0.05f);
		hits = 0;
	}

	/// <summary>
	/// Sets combotimer and inattacktimer, and spawns comboObj as a child if able. Only the first
	/// loop pass waits or acts: when not invulnerable, it shows the first punch effect from 0.1 to
	/// 1.0 seconds. After another 0.5 seconds the attack flags reset, about 1.5 seconds in all.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = 0;

		if (control && invuneravel == 0) {
		GameObject combo = Instantiate (comboObj, transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = this.transform;
		}

		for (int i = 0; i < 4; i++) {
			if(!destroyed) {
				if (invuneravel == 0) {
					speedbody.active = false;

					if (i == 0) {
							yield return new WaitForSeconds(0.1f);
						punchseffects[0].active = true;			
					}
							
					
					if (i == 0) {
							yield return new WaitForSeconds(0.9f);
							punchseffects[0].active = false;
					}

				}


				Debug.Log (randanim);
			}
		
		}
		speedbody.active = true;

			
			yield return new WaitForSeconds(0.5f);

			atacando = false;
			wait = 0;


	}

	/// <summary>
	/// Clears the combo timer and spawns comboObj at the target. After four 0.2 second waits and a
	/// 0.5 second pause, it picks a new randomattack and clears the attack flags.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;
		int randanim = 0;
		
		if (control && invuneravel == 0) {
			GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = this.transform;
		}
		
		for (int i = 0; i < 4; i++) {
			
		   yield return new WaitForSeconds(0.2f);
			
			
			randanim = Random.Range (0,4);
			
		}
		
		randomattack = Random.Range(0,4);
	 

		yield return new WaitForSeconds(0.5f);
		
			atacando = false;
		wait = 0;
		

	}

	/// <summary>
	/// Blocks other actions for kiblastcooldown, then fires one projectile from the target point
	/// and spends gastoEnergy[1]. This only happens if the fighter still has control and is not
	/// invulnerable, so a hit during the wait cancels the shot at no cost.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;

		yield return new WaitForSeconds (kiblastcooldown);

			if (control && invuneravel == 0) {
				GameObject kiblastobj = Instantiate (kiblastObj, target.transform.position, 
						target.transform.rotation) as GameObject;
				energia -= gastoEnergy[1];
			}

		randomattack = Random.Range(0,4);

		wait = 0;

	}

	/// <summary>
	/// Shows the wind-up object for 2 seconds with Berserker active. It then triggers the speed
	/// lines, spawns the special and spends gastoEnergy[3], under the same condition as the ki
	/// blast.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		clossestenemyTime = 1;
		especialObjAnim [0].active = true;

		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds (2);
			
		if (control && invuneravel == 0) {
					exCanvas.ExActive();
					GameObject especial = Instantiate (especialObj, target.transform.position, target.transform.rotation) as GameObject;
					energia -= gastoEnergy[3];
				}

		especialObjAnim [0].active = false;
		
	   randomattack = Random.Range(0,4);
	 
		wait = 0;


	}

	/// <summary>
	/// Works like Especial with the transformed objects, but its timers run one second longer and
	/// it waits one extra second before picking the next randomattack.
	/// </summary>
	public virtual IEnumerator Especial2()
	{
		clossestenemyTime = 1;
		especialObjAnim [1].active = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown+1;
		inattacktimer = especialcooldown+1;
		yield return new WaitForSeconds (2);
		
		if (control && invuneravel == 0) {
			exCanvas.ExActive();
			GameObject especial = Instantiate (especialObj2, target.transform.position, target.transform.rotation) as GameObject;
			energia -= gastoEnergy[3];
		}
		
		especialObjAnim [1].active = false;

		yield return new WaitForSeconds (1); 
		
		randomattack = Random.Range(0,4);
		
		wait = 0;
		
		
	}

	/// <summary>
	/// After a 1 second delay, sets the dash, Berserker and attack-lock timers together.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Ends the dash at once and raises the animator's powerPunch for 0.5 seconds. It also spawns
	/// dashObj if able and starts the afterPP forward drift.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator>().powerPunch = true;
		if (control && invuneravel == 0)
		Instantiate(dashObj, transform.position, target.transform.rotation);
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		if (!transformado) dasheffectobj.active = false;
		else dasheffectobj2.active = false;
		randomattack = Random.Range(0,4);
	}

	/// <summary>
	/// Used both for death and for falling into a DeadZone; the object is destroyed after one
	/// second.
	/// </summary>
	public virtual IEnumerator MenosVida()
	{
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
	}

	/// <summary>
	/// Spawns the ground effect one second after a hit, at the body's position at that moment.
	/// </summary>
	public virtual IEnumerator Groundeffect()
	{

		yield return new WaitForSeconds(1);
		Instantiate(groundeffect, transform.position, transform.rotation);

	}

	/// <summary>
	/// Enables TransformationControl and clears chargeRelease after 0.3 seconds, which gives the
	/// animator a short pulse.
	/// </summary>
	public virtual IEnumerator Transformation()
	{	
		GetComponent<TransformationControl>().enabled = true;

		yield return new WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
		
	}

	/// <summary>
	/// Turns to face back along the incoming object's path, disables its collider and destroys it.
	/// It then spawns attack[1] at one of the three reflect points; Random.Range with ints excludes
	/// 3, so i is 0, 1 or 2.
	/// </summary>
	public virtual void Reflect()
	{
		reflecttime = reflectcooldown;
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider>().enabled = false;
		Destroy(destroymagia);
		int i = Random.Range(0,3);
		Instantiate(attack[1], reflectpoints[i].transform.position, reflectpoints[i].transform.rotation);
	}
}
