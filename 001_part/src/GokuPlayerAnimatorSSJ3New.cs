/*
 * Drives a player-controlled fighter from input: Update reads button edges and starts attack
 * coroutines, and FixedUpdate counts every action timer down, moves the body and copies state into
 * the CharacterAnimator on the same object each physics step. Each action (combo, dash, ki blast,
 * special, reflect, knockback) is held as a float timer that counts down to zero. A timer that
 * overshoots below zero is caught by a matching "< 0" block that clamps it and runs cleanup, so
 * most actions can only start again once their timer reads exactly 0. Energy, life, resistance and
 * a transformation meter all live as fields shared by these methods and the trigger handler.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class GokuPlayerAnimatorSSJ3New : MonoBehaviour {
	
	/// <summary>
	/// Input and free movement are read only while this is true; Start holds it false for the first
	/// two seconds, and falling clears it every step.
	/// </summary>
	public bool control;
	public bool atacando;
	public int vida;
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Energy costs by index: [1] per ki blast, [2] per second of dashing, [3] per special.
	/// </summary>
	public int[] gastoEnergy;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Hits subtract from resistencia; once it goes below zero, FixedUpdate refills it from
	/// resistenciavalue and grants invulnerability for invunecooldown seconds.
	/// </summary>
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
	
	public float dragonfistTime;
	public float dragonfistCooldown;
	
	public float movetoback;
	/// <summary>
	/// Knockback lengths: [0] for punch and ki blast hits, [1] for special hits.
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
	/// While above zero, FixedUpdate forces invuneravel to 0 and the trigger handler ignores punch
	/// and ki blast hits; special hits still land.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	
	public bool destroyed = false;
	public GameObject destroyedObj;
	
	public float dist;
	public float distMax;
	public float distMin;
	
	public bool pressed;
	public bool pressed1;
	public int randomattack;
	
	public LayerMask layermask;
	
	/// <summary>
	/// Each dash ray is turned 5 degrees about the y axis from the previous one, so 11 rays cover a
	/// 50 degree fan to one side of targetray.forward.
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
	
	public GameObject[] punchseffects;
	
	public GameObject speedbody;
	
	public bool pressionaranalogico;
	
	/// <summary>
	/// After the stick is released, the slide effect shows for 0.5 seconds; release keeps this to
	/// once per release.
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
	public float transformEnergia;
	public GameObject TransformEffects;
	public GameObject transformBody;
	public float transformDegreaseDelay;
	
	public float transformActiveDelay;
	
	
	public bool pressed2;
	
	/// <summary>
	/// Guards the trigger handler so at most one hit registers per 0.05 second window.
	/// </summary>
	public int hits;
	public LayerMask layermask2;
	public GameObject[] attack;
	public float raydist2;
	public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
	public GameObject destroymagia;
	public GameObject effect;
	public float reflecttime;
	public float reflectcooldown;
	public bool reflect;
	public GameObject[] reflectpoints;
	
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	/// <summary>
	/// Keeps RockCrushHitImpact to one spawn per knockback; it returns to 0 when movetoback runs
	/// out.
	/// </summary>
	public int callrockcrush;
	
	public bool caindo;
	
	public Vector3 caindoRotation;
	public int caidoDirection;
	/// <summary>
	/// Start is a coroutine: it finds effect objects by name under the transform tagged "Player",
	/// hides them, then keeps control off for two seconds. Each Find expects that child to exist,
	/// and the punchseffects and reflectpoints arrays must already hold at least 4 and 3 slots.
	/// </summary>
	public virtual IEnumerator Start() {
		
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
		
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		// Slots 2 and 3 reuse the same right and left punch objects, so the four-step combo
		// alternates between two effects.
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
		dasheffectobj2.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		
		TransformEffects.active = false;
		
		control = false;
		
		yield return new WaitForSeconds(2);
		
		control = true;
		
	}
	
	public virtual void FixedUpdate() {
		// Compared with destroyed below; it is just the literal true.
		var doTrue = true;
		
		// Copies each timer into a fixed CharacterAnimator.timers slot every physics step, so the
		// animator always sees the current value.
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
		
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		
		
		myTransform = transform;
		
		if(!caindo)
		{
			// Pins the body to a fixed height unless it is falling, so knockback and dashes never
			// change y.
			var zzz = -1.53f; var go = transform.position; go.y = zzz; transform.position = go;
		}
		// Sets the quaternion's x and z components to 0, leaving only turning about the y axis.
		var zzz1 = 0; var go1 = transform.rotation; go1.z = zzz1; transform.rotation = go1;
		var zzz2 = 0; var go2 = transform.rotation; go2.x = zzz2; transform.rotation = go2;
		
		if(caindo)
		{	
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			
			// The fall direction is fixed on the first falling step: if no knockback is running it
			// pitches and moves forward (1), otherwise backward (2); the value is never reset
			// here.
			if(movetoback == 0)
			{
				if(caidoDirection == 0)
					caidoDirection = 1;
				if(caidoDirection == 1)
				{
					var pitch = Mathf.Lerp (transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed/2);
					var fallAngles = transform.eulerAngles;fallAngles.x = pitch;transform.eulerAngles = fallAngles;
					transform.Translate (Vector3.forward * Time.deltaTime * speed);
				}
			}
			if(movetoback > 0 || destroyed == doTrue)
			{
				if(caidoDirection == 0) caidoDirection = 2;
				if(caidoDirection == 2)
				{
					// Holding movetoback at 1 keeps the backward branch and the knockback push
					// below active for the whole fall.
					movetoback = 1;
					var pitchBack = Mathf.LerpAngle (transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed/2);
					var fallAngles = transform.eulerAngles;fallAngles.x = pitchBack;transform.eulerAngles = fallAngles;
					transform.Translate (Vector3.back * Time.deltaTime * speed);	
				}
			}
		}
		
		RaycastHit hit;
		var dir = targetray.forward;
		
	    var horizontal = CrossPlatformInputManager.GetAxis("Horizontal");    
        var vertical = CrossPlatformInputManager.GetAxis("Vertical");     
		movement = new Vector3(horizontal * Time.deltaTime * speed, 0f, vertical * Time.deltaTime * speed);
		
		var closestEnemy = GetComponent<clossestenemy>();
		
		// While a reflect is running, timers[1] is overwritten to 0 after the copy above.
		if(reflecttime > 0)
		{
			reflecttime -= Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator>().timers[1] = 0;
		}
		if(reflecttime < 0)
		{
			reflecttime = 0;
			reflect = false;
		}
		
		PlayerPrefs.SetFloat("TransformEnergia", transformEnergia);
		
		
		// Energy regenerates only after 3 seconds without charging, then rises 7.5 per second.
		// Example: from 50 it waits 3 s, then takes about 6.7 s to pass 100, where it is clamped
		// and charging stops.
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
			energia += Time.deltaTime * 15 / 2;
			
		if(energia > 100)
		{
			charge = false;
			energia = 100;
		}
		// Running out of energy also ends a held dash.
		if(energia < 0)
		{
			energia = 0;
			pressed1 = false;
		}
		
		
		// At zero life the object is destroyed one second later through MenosVida; destroyed also
		// takes away control and starts the backward push below.
		if(vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		if(vida >= 6)
			vida = 6;
		
		if(destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate ( - Vector3.forward * movetobackforce * Time.deltaTime );
		}
		
		if(dragonfistTime > 0)
		{
			dragonfistTime -= Time.deltaTime;
			transform.Translate ( Vector3.forward * speed * Time.deltaTime );
		}
		if(dragonfistTime < 0)
			dragonfistTime = 0;
		
		if(destroyed == false)
		{
			dist = Vector3.Distance (myTransform.position, Player.position);
			
			// A hit that drives resistance below zero refills it and gives invulnerability.
			// Example with resistenciavalue 6: a punch leaves 2, the next leaves -2, and the
			// refill runs on the following step.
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
			
			// Invulnerability also cancels the attacking flag for as long as it lasts.
			if(invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if(invuneravel < 0)
				invuneravel = 0;
			
			
			// afterPP, set by AttackPunch, drifts the body forward at a third of normal speed
			// after a dash punch.
			if(afterPP > 0)
			{
				transform.Translate ( Vector3.forward * speed/3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if(afterPP < 0)
				afterPP = 0;
			
			
			if(control == true)
			{
				if(transformEnergia > 100)
					transformEnergia = 100;
				if(transformEnergia < 0)
					transformEnergia = 0;
				if(transformado == false)
				{
					if(transformCharging == true)
					{
						// Transformation needs the meter clamped to exactly 100 and Charge held
						// for more than 1 further second. Charging adds 30 per second, so from 0
						// it takes about 3.3 s plus that second.
						if(transformEnergia == 100)
						{
							transformActiveDelay += Time.deltaTime;
							if(transformActiveDelay > 1)
							{
								GetComponent<CharacterAnimator>().chargeRelease = true;
								// Setting transformado keeps this block from running again, so
								// Transformation starts only once per transformation.
								transformado = true;
								transformTime = 10;
								StartCoroutine(Transformation());
							}
						}
					}
					else
					{
						transformActiveDelay = 0;
					}
				}
				
				if(transformado == false)
				{
					if(transformCharging == true)
					{
						transformEnergia += Time.deltaTime * 30;
						transformDegreaseDelay = 0;
						TransformEffects.active = true;
					}
				}
				if(transformado == false)
				{
					if(transformCharging == false)
					{
						TransformEffects.active = false;
						// When not charging, the meter waits 10 seconds and then drains 15 per
						// second.
						if(transformEnergia > 0)
						{
							transformDegreaseDelay += Time.deltaTime;
							if(transformDegreaseDelay > 10)
							{
								transformDegreaseDelay = 10;
								transformEnergia -= Time.deltaTime * 15;
							}
						}
					}
				}
				if(transformado == false)
				{
					if(transformEnergia > 100)
					transformEnergia = 100;
				}
				
				if(transformado == false)
				dasheffectobj2.active = false;
				
				// transformTime falls at half rate, so the transformation set to 10 lasts 20 real
				// seconds; over that time the meter also drains by 5 per second.
				if(transformado == true)
				{
					transformTime -= Time.deltaTime/2;
					TransformEffects.active = false;
					transformEnergia -= Time.deltaTime * 5;
				}
					
				if(transformTime < 0)
				{
					transformTime = 0;
					transformEnergia = 0;
					transformTime = 0;
					transformDegreaseDelay = 0;
					transformado = false;
				}
				
				if(inattacktimer > 0)
				inattacktimer -= Time.deltaTime;
				if(inattacktimer < 0)
				inattacktimer = 0;
				
				// The combo pushes forward at a third of speed; combotimer stops counting while
				// invulnerable, so a hit pauses the combo until invulnerability ends.
				if(invuneravel == 0 && combotimer > 0)
				{
					transform.Translate ( Vector3.forward * speed/3 * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				
				if(combotimer < 0)
				combotimer = 0;
				
				// During a ki blast the stick only turns the body, and closestEnemy.especial stays
				// set until the timer runs out.
				if(kiblasttimer > 0)
				{
					if(movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation(movement);
					kiblasttimer -= Time.deltaTime;
					closestEnemy.especial = true;
				}
				
				if(kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
					closestEnemy.especial = false;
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
				
				// The dash moves at dashspeed only after the 0.3 s anticipation set in Update has
				// run out, and drains gastoEnergy[2] per second. Setting Berserker each step keeps
				// hit protection on for the whole dash.
				if(invuneravel == 0 && pressed1 == true && dashtimer > 0 && dashantecipationtimer == 0)
				{
					energia -= Time.deltaTime * gastoEnergy[2];
					
					Berserker = Berserkercooldown;
					if(transformado == false)
					dasheffectobj.active = true;
					else
					dasheffectobj2.active = true;
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
					
					int found = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					
					// The first ray in the fan that hits layermask starts AttackPunch; found keeps
					// it to one start per step, and AttackPunch clears pressed1, so the dash ends
					// there.
					for(int ray = 0; ray < 11; ray++)
					{
						Debug.DrawRay(targetray.position, dir * raydist, Color.green);
						if(found == 0)
						{
							if(Physics.Raycast(targetray.position, dir, out hit, raydist, layermask))
							{
								StartCoroutine(AttackPunch());
								found = 1;
							}
						}
						dir = stepAngle * dir;
					}
				}
				
				if(pressed1 == false && especialtimer == 0)
				{
					// -0.1 instead of 0 lets the next block run, which turns off the dash effects
					// and then settles the timer to 0.
					// It waits while a special runs, which keeps its Berserker.
					dashtimer = -0.1f;
				}
				if(dashtimer < 0)
				{
					Berserker = 0;
					if(transformado == false)
					dasheffectobj.active = false;
					else
					dasheffectobj2.active = false;
					wait = 0;
					dashtimer = 0;
				}
				
				// For the first second of a special (clossestenemyTime set to 1), the stick can
				// still turn the body.
				if(especialtimer > 0)
				{
					if(clossestenemyTime < 0)
					clossestenemyTime = 0;
					if(clossestenemyTime > 0)
					{
						clossestenemyTime -= Time.deltaTime;
						if(movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation(movement);
					}
					especialtimer -= Time.deltaTime;
					closestEnemy.especial = true;
				}
					
				if(especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
					closestEnemy.especial = false;
				}
				// Berserker wins over invulnerability: every step it lasts, invuneravel is set
				// back to 0.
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
					
				
				// A ki blast cannot stay held below the 20 energy it needs to start.
				if(energia < 20 && pressed == true)
					pressed = false;
			}
			
			
		}
		
		// Knockback runs outside the control checks, so it also moves a destroyed or falling body.
		if(movetoback > 0)
		{
			movetoback -= Time.deltaTime;
			transform.Translate (- Vector3.forward * movetobackforce * Time.deltaTime);
		}
		// When knockback ends, the animator hit flags are cleared and the rock crush spawn is
		// allowed again.
		if(movetoback < 0)
		{
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
			callrockcrush = 0;
		}
		
		// Spawns the rock crush impact once, in the last 0.1 s of a knockback, only when that hit
		// also made the body invulnerable; it is parented so it follows the body.
		if(callrockcrush == 0 && invuneravel > 0)
			if(movetoback > 0)
				if(movetoback < 0.1f)
				{
					callrockcrush += 1;
					var obj = Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
					obj.transform.parent = transform;
				}
		
		// Free walking needs no attack, hit, ki blast hold, dash anticipation or charge in
		// progress. The body always walks forward at speed, and the stick only steers it through
		// the rotation at the end.
		if(control == true && destroyed == false && atacando == false && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0 && transformCharging == false)
			if(CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
			{
				pressionaranalogico = true;
				release = 0;
				transform.Translate ( Vector3.forward * speed* Time.deltaTime);
			}
			else
			{
				pressionaranalogico = false;
			}
		
		if(release == 0 && pressionaranalogico == false)
		{
			releasetimer = 0.5f;
			release = 1;
		}
		
		// The slide effect counts down only while no attack is running.
		if(inattacktimer == 0 && releasetimer > 0)
		{
			slideeefect.active = true;
			releasetimer -= Time.deltaTime;
		}
		
		if(releasetimer < 0)
		{
			slideeefect.active = false;
			releasetimer = 0;
		}
		
		// Faces the stick direction; movement already includes deltaTime, but LookRotation uses
		// only its direction.
		if(control == true && destroyed == false && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)
			transform.rotation = Quaternion.LookRotation(movement);
	}
	
	public virtual void Update () {
		RaycastHit hit;
		var dir = targetray.forward;
		
		// Releasing Ki blast is handled before the control check, so the hold ends even while hit
		// or without control.
		if(CrossPlatformInputManager.GetButtonUp ("Kiblast") == true)
		{
			pressed = false;
		}
		if(control == true && destroyed == false && invuneravel == 0)
		{
			
			if(CrossPlatformInputManager.GetButtonUp ("Dash") == true)
			{
				// -0.1 makes FixedUpdate's dashtimer < 0 block clear the dash effects and
				// Berserker.
				dashtimer = -0.1f;
				pressed1 = false;
			}
			
			if(CrossPlatformInputManager.GetButtonUp ("Kiblast") == true)
			{
				pressed = false;
			}
			
			if(CrossPlatformInputManager.GetButtonUp ("Charge") == true)
			{
				transformCharging = false;
				pressed2 = false;
			} 
			
			if(invuneravel == 0)
			{
				// Pressing Dash starts the 0.3 s anticipation before the dash moves.
				if(transformCharging == false)
				if(CrossPlatformInputManager.GetButtonDown ("Dash") == true)
				{
					pressed1 = true;
					dashantecipationtimer = 0.3f;
				}
				
				// The else belongs to the button check, so pressed1 is cleared only when the dash
				// could start but Dash is not held.
				if(dashtimer == 0 && inattacktimer == 0 && energia > 0 && transformCharging == false)
				if(CrossPlatformInputManager.GetButton ("Dash") == true)
				{
					dashtimer = dashcooldown;
				}
				else
				{
					pressed1 = false;
				}
				
				// Each Attack press first sweeps 20 rays, 5 degrees apart, against layermask2; the
				// first object hit is reflected and destroyed.
				if(combotimer == 0)
				if(CrossPlatformInputManager.GetButtonDown ("Attack") == true || CrossPlatformInputManager.GetButton ("Attack") == true)
				{
				
				int found = 0;
				for(int ray = 0; ray < 20; ray++)
				{
					Debug.DrawRay(targetray.position, dir * raydist2, Color.green);
					if(found == 0)
					{
						if(Physics.Raycast(targetray.position, dir, out hit, raydist2, layermask2))
						{
							destroymagia = hit.transform.gameObject;
							
							Reflect();
							found = 1;
						}
					}
					dir = stepAngle2 * dir;
				}
				}
				
				// Checked after the reflect sweep: a successful Reflect sets reflecttime, so the
				// same press does not also start a combo.
				if(reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0 && transformCharging == false)
				if(CrossPlatformInputManager.GetButtonDown ("Attack") == true || CrossPlatformInputManager.GetButton ("Attack") == true)
				{
					StartCoroutine(Combo());
				}
				
				// GetButton lets a held Kiblast fire again; Kiblast sets kiblasttimer at once, so
				// only one starts until that timer returns to 0.
				if(dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20 && transformCharging == false)
				if(CrossPlatformInputManager.GetButton ("Kiblast") == true)
				{
					charge = false;
					pressed = true;
					StartCoroutine(Kiblast());
				}
				
				// A special needs 50 energy; transformed, it uses Especial2.
				if(dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && energia >= 50 && transformCharging == false)
				if(CrossPlatformInputManager.GetButtonDown ("Especial") == true)
				{
					charge = false;
					if(transformado == false)
					StartCoroutine(Especial());
					else
					StartCoroutine(Especial2());
				}
				
				// Charge must be newly pressed while idle (pressed2); after that, holding it keeps
				// transformCharging on until release or a hit.
				if(transformado == false && dashtimer == 0 && invuneravel == 0 && inattacktimer == 0)
				if(CrossPlatformInputManager.GetButtonDown ("Charge") == true)
					pressed2 = true;
				
				if(transformado == false && dashtimer == 0 && pressed2 == true)
				if(CrossPlatformInputManager.GetButton ("Charge") == true)
					transformCharging = true;
					
				// Debug.Break pauses play mode in the Unity editor.
				if(CrossPlatformInputManager.GetButtonDown ("Pause"))
					Debug.Break();
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Runs as a coroutine on each trigger entry. The hit handlers need hits at 0, and hits goes
	/// back to 0 after 0.05 s, so overlapping triggers in that window count once.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger) {
		if(colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
			caindo = true;
		}
		// Life gained here is capped at 6 by FixedUpdate.
		if(hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
			vida += 2;
		
		if(invuneravel == 0)
		{
			// Punch hits are ignored during Berserker or an escape; each costs 4 resistance, 1
			// life and starts a short knockback.
			if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
			{
				control = false;
				combotimer = 0;
				// Resistance is checked before the cost, so the ground effect follows only when
				// resistance was already at or below 0.
				if(resistencia <= 0)
				{
					StartCoroutine(Groundeffect());
				}
				vida -= 1;
				hits += 1;
				transformCharging = false;
				pressed2 = false;
				GetComponent<CharacterAnimator> ().hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				Instantiate(groundSmokeSlide, transform.position, transform.rotation);
			}
			
			if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
			{
				if(resistencia <= 0) 
				{
					StartCoroutine(Groundeffect());
				}
				resistencia -= 1;
				vida -= 1;
				hits += 1;
				transformCharging = false;
				pressed2 = false;
				GetComponent<CharacterAnimator> ().hit = true;
				movetoback = movetobackcooldown[0];
			}
			
			// A special hit is not blocked by Berserker or escape. It cancels every running action
			// and its effects, costs 4 resistance and uses the longer knockback
			// movetobackcooldown[1].
			if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
			{
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				pressed = false;
				pressed1 = false;
				if(transformado == false)
				dasheffectobj.active = false;
				else
				dasheffectobj2.active = false;
				transformCharging = false;
				pressed2 = false;
				Berserker = 0;
				// Here the ground effect follows only when resistance is still above 0 before the
				// cost.
				if(resistencia > 0)
				{
					StartCoroutine(Groundeffect());
				}
				resistencia -= 4;
				vida -= 1;
				hits += 1;
				GetComponent<CharacterAnimator> ().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}
		
		yield return new WaitForSeconds(0.05f);
		hits = 0;
		
	}
	
	/// <summary>
	/// Runs a four-step punch: each step waits 0.1 s, shows that step's punch effect for 0.1 s,
	/// then hides it. Steps are skipped while destroyed or invulnerable. combotimer and
	/// inattacktimer both start at combocooldown, which blocks new attacks and walking.
	/// </summary>
	public virtual IEnumerator Combo() {
		
		combotimer = combocooldown;
		inattacktimer = combotimer;
		var randanim = 0;
		
		if(control == true && invuneravel == 0)
		{
			// The combo object is spawned only with control and no invulnerability, and is
			// parented so it moves with the body.
			var combo = Instantiate (comboObj, transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		
		
		for(int i = 0; i < 4; i++)
		{
			
			if(destroyed == false && invuneravel == 0)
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
		
		// Random.Range with integers excludes the upper bound, so this gives 0 to 3.
		randomattack = Random.Range(0,4);
		
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	
	}
	
	/// <summary>
	/// Spawns the combo object at the target position, waits four 0.2 s steps, then 0.5 s before
	/// clearing the attack state; it also resets combotimer to 0 at once.
	/// </summary>
	public virtual IEnumerator Punchs() {
		
		combotimer = 0;
		var randanim = 0;
		
		if(control == true && invuneravel == 0)
		{
			var combo = Instantiate (comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		
		for(int i = 0; i < 4; i++)
		{
			yield return new WaitForSeconds(0.2f);
			
			randanim = Random.Range(0,4);
		}
		randomattack = Random.Range(0,4);
		
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}
	
	/// <summary>
	/// Blocks other actions for kiblastcooldown, then spawns the blast at the target and charges
	/// gastoEnergy[1] once, only if control is still held and not invulnerable.
	/// </summary>
	public virtual IEnumerator Kiblast() {
		
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		
		yield return new WaitForSeconds(kiblastcooldown);
		
		if(control == true && invuneravel == 0)
		{
			Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		
		
		randomattack = Random.Range(0,4);
		wait = 0;
		
	}
	
	/// <summary>
	/// One-second windup during which Berserker protects the body, then the special spawns with a
	/// speed-line effect and costs gastoEnergy[3], unless control was lost or invulnerability
	/// started.
	/// </summary>
	public virtual IEnumerator Especial() {
		
		clossestenemyTime = 1;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		
		yield return new WaitForSeconds(1);
		
		if(control == true && invuneravel == 0)
		{
			exCanvas.ExActive();
			Instantiate (especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		
		randomattack = Random.Range(0,4);
		wait = 0;
		
	}
	
	/// <summary>
	/// Transformed special: dragonfistTime drives the body forward in FixedUpdate, the projectile
	/// comes after 0.7 s, and randomattack and wait are set 1.5 s after that.
	/// </summary>
	public virtual IEnumerator Especial2() {
		
		dragonfistTime = dragonfistCooldown;
		clossestenemyTime = 1;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		
		yield return new WaitForSeconds(0.7f);
		
		if(control == true && invuneravel == 0)
		{
			exCanvas.ExActive();
			Instantiate (especialObj2, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		
		yield return new WaitForSeconds(1.5f);
		
		randomattack = Random.Range(0,4);
		wait = 0;
		
	}
	
	/// <summary>
	/// After one second, starts a dash lasting dashcooldown with Berserker protection.
	/// </summary>
	public virtual IEnumerator Dash() {
		yield return new WaitForSeconds(1);
		
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
		
	}
	
	/// <summary>
	/// Ends the dash at once by clearing pressed1 and dashtimer, so one dash gives at most one
	/// power punch. afterPP then drifts the body forward, and powerPunch stays on for 0.5 s.
	/// </summary>
	public virtual IEnumerator AttackPunch() {
		
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator>().powerPunch = true;
		if(control == true && invuneravel == 0)
			Instantiate (dashObj, transform.position, target.transform.rotation);
		afterPP = afterPPcooldown;
		
		yield return new WaitForSeconds(0.5f);
		
		GetComponent<CharacterAnimator>().powerPunch = false;
		
		atacipationactiontime = 0;
		atacando = false; 
		wait = 0;
		
		if(transformado == false)
			dasheffectobj.active = false;
		else
			dasheffectobj2.active = false;
		
		randomattack = Random.Range(0,4);
		
	}
	
	/// <summary>
	/// Destroys this object one second after it is called.
	/// </summary>
	public virtual IEnumerator MenosVida() {
		yield return new WaitForSeconds(1);
		Destroy (gameObject);
	}
	
	/// <summary>
	/// Spawns the ground effect one second after the hit, where the body is by then.
	/// </summary>
	public virtual IEnumerator Groundeffect() {
		
		yield return new WaitForSeconds(1);
		Instantiate(groundeffect, transform.position, transform.rotation);
		
	}
	
	/// <summary>
	/// Enables TransformationControl and clears the animator's chargeRelease 0.3 s after
	/// FixedUpdate set it.
	/// </summary>
	public virtual IEnumerator Transformation() {
		GetComponent<TransformationControl> ().enabled = true;
		yield return new WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator> ().chargeRelease = false;
	}
	
	/// <summary>
	/// Sets reflecttime, which makes FixedUpdate hold reflect true, and turns the body to face
	/// against the incoming object's forward.
	/// </summary>
	public virtual void Reflect() {
		
		reflecttime = reflectcooldown;
		
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		
		// Destroy takes effect at the end of the frame, so the collider is disabled first to stop
		// further contacts in the meantime.
		destroymagia.GetComponent<BoxCollider>().enabled = false;
		Destroy(destroymagia);
		
		// Picks one of the three reflect points, index 0 to 2, for the spawned attack[1].
		var randomeffect = Random.Range(0, 3);
		
		Instantiate(attack[1], reflectpoints[randomeffect].transform.position, reflectpoints[randomeffect].transform.rotation);
	}
}
