/*
 * Drives a player-controlled fighter from button input, timers and trigger hits. Start caches
 * effect objects under the "Player"-tagged transform and withholds control for two seconds. Update
 * turns button presses into dash state or starts the Combo, Kiblast and Especial coroutines.
 * FixedUpdate counts down the shared float timers, regenerates energy, moves and turns the body
 * and picks animations. OnTriggerEnter applies damage and knockback from named triggers. Each
 * timer is set to a cooldown, decremented by deltaTime and clamped back to 0, and many guards test
 * for exactly 0, so that clamping is needed for actions to unlock.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class PiccoloPlayer : MonoBehaviour {

	public bool control;
	public bool atacando;
	public int vida;
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Index 1 is spent per ki blast, index 2 per second of dash and index 3 per special.
	/// </summary>
	public int[] gastoEnergy;
	public Transform Player;
	public Transform myTransform;
	public Animation anim;
	/// <summary>
	/// Seconds left of hit recovery; while above 0, attacks and movement are blocked and hit
	/// animations get higher layers.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Knockdown timer; the fall animation plays while it is between 1 and 3 seconds.
	/// </summary>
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
	/// Index 0 is the knockback time for punch and ki blast hits, index 1 for the special hit.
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
	/// While above 0, FixedUpdate zeroes invuneravel every step, and OnTriggerEnter ignores punch
	/// and ki blast hits.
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
	/// The dash sweep applies this 11 times, fanning the ray from 0 to 50 degrees about Y.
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
	public float releasetimer;
	public int release;
	public GameObject slideeefect;
	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;
	public GameObject morteControll;
	public ExSpeedLines exCanvas;

	public virtual IEnumerator Start () 
	{
		exCanvas = GameObject.Find ("ExCanvas").gameObject.GetComponent<ExSpeedLines>();

		energia = 100;
		delaytocharge = 3;

		// Every Transform.Find path below must exist under this object, or the .gameObject access
		// throws.
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = GetComponent<Animation>();

		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find ("antecipationDash").gameObject;
		slideeefect = Player.transform.Find ("effectslide").gameObject;
		if (speedbody == null) speedbody = Player.transform.Find("BodyNormal").gameObject;

		// Entries 2 and 3 reuse the same two objects, so Combo's index r alternates right and left
		// across four punches; the array needs at least four slots.
		punchseffects[0] = Player.transform.Find("PunchsNamek/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("PunchsNamek/PunchL").gameObject;

		punchseffects[2] = Player.transform.Find("PunchsNamek/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("PunchsNamek/PunchL").gameObject;

		punchseffects[0].active = false;
		punchseffects[1].active = false;

		resistencia = resistenciavalue;

		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;

		// Dash on layer -1 is overridden by any other clip, while PowerPunch on layer 3 overrides
		// most others.
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3;

		control = false;
		// Input stays ignored for the first two seconds after spawning.
		yield return new WaitForSeconds(2);
		control = true;
	}
	
	public virtual void FixedUpdate (){

		// Life and energy are written to PlayerPrefs every physics step.
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);

		myTransform = transform;
		// Pins the height and clears the quaternion's x and z components, so the body only turns
		// about Y.
		transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
		transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
		transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);

		// The dash sweep rotates v in place; it restarts from targetray.forward each step.
		var v = targetray.forward;
		var a = new RaycastHit();

		float keyH = CrossPlatformInputManager.GetAxis("Horizontal");
		float keyV = CrossPlatformInputManager.GetAxis("Vertical");

		// Its size only matters for the zero checks and LookRotation; actual travel uses speed
		// separately.
		movement = new Vector3(keyH*Time.deltaTime*speed, 0, keyV*Time.deltaTime*speed);

		clossestenemy ce = GetComponent<clossestenemy>();
		
		if(invuneravel > 0)
		{
			anim["caido_001"].layer = 9;
			anim["HitImpact"].layer = 10;
			anim["Hit"].layer = 10;
			anim["Hit_001"].layer = 10;
			anim["dash_001"].layer = 10;
		}

		if(invuneravel <= 0)
		{
			anim["caido_001"].layer = 0;
			anim["HitImpact"].layer = 0;
			anim["Hit"].layer = 0;
			anim["Hit_001"].layer = 0;
			anim["dash_001"].layer = -1;
		}

		// Regeneration waits 3 seconds below 100 energy, then adds 7.5 per second until it passes
		// 100. For example, 40 energy is refilled 3 + 8 = 11 seconds later. Kiblast and Especial
		// set charge false, which restarts the wait.
		if(!charge)
		{
			if(energia < 100)
			{
				delaytocharge-= Time.deltaTime;
				if(delaytocharge < 0)
				{
					charge = true;
					delaytocharge = 3;
				}
			}
		}

		if(charge) energia += Time.deltaTime*15/2;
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

		// While life stays at or below 0, this starts another MenosVida every step; each one
		// destroys the object a second later.
		if(vida <= 0) {
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		// Caps life at 6, which matters because a LifeFruit adds 2.
		if(vida >= 6) vida = 6;

		if(destroyed)	
		{
			control = false;		
			anim.CrossFade("HitImpact", 0.3f, PlayMode.StopAll);
			destroyedObj.active = true;
			transform.Translate((-Vector3.forward)*movetobackforce*Time.deltaTime);
		}

		if(!destroyed) 
		{
			dist = Vector3.Distance(myTransform.position, Player.position);

			// A knockdown refills resistance and starts both the recovery and invulnerability
			// timers. For example, with resistenciavalue 8, two punch hits of 4 reach 0 and a
			// third reaches -4.
			if(resistencia < 0) 
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if(recomporresisttimer > 0) 
			{
				if(recomporresisttimer > 1 & recomporresisttimer < 3) anim.CrossFade("caido_001", 0.3f, PlayMode.StopAll);

				recomporresisttimer -= Time.deltaTime;
			}
			if(recomporresisttimer < 0) recomporresisttimer = 0;

			if(invuneravel > 0)
			{	
				atacando = false;
				anim.Stop("dash_001");			
				invuneravel -= Time.deltaTime;
			}
			if(invuneravel < 0) invuneravel = 0;
			// The stand-up clip plays during the last second of invulnerability.
			if(invuneravel > 0 & invuneravel < 1) anim.CrossFade("levantar", 0.3f, PlayMode.StopAll);

			
			// Glide forward at a third of speed after a power punch.
			if(afterPP > 0) 
			{
				anim.Stop("dash_001");
				transform.Translate((Vector3.forward)*(speed/3)*Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if(afterPP < 0) afterPP = 0;

			if(control)
			{
				if(inattacktimer > 0) inattacktimer -= Time.deltaTime;
				if(inattacktimer < 0) inattacktimer = 0;

				if(invuneravel == 0 && combotimer > 0) {
					anim.Stop("dash_001");
					transform.Translate((Vector3.forward)*(speed/3)*Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				if(combotimer < 0) combotimer = 0;

				// Faces the stick direction while a ki blast runs; ce.especial stays true until
				// the timer drops below 0.
				if(kiblasttimer > 0)
				{
					if(movement != Vector3.zero)transform.rotation = Quaternion.LookRotation(movement);

					kiblasttimer -= Time.deltaTime;
					ce.especial = true;
				}
				if(kiblasttimer < 0) 
				{
					atacando = false;
					kiblasttimer = 0;
					ce.especial = false;
				}

				// Update sets 0.3 seconds on a Dash press; the dash itself waits until this
				// reaches 0.
				if(dashantecipationtimer > 0)
				{	
					anim.CrossFade("dashantecipation", 0.3f, PlayMode.StopAll);
					anim["dashantecipation"].speed = 1;
					anim.Stop("pose_004");
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if(dashantecipationtimer < 0) 
				{
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}

				// Drains energy per second, keeps Berserker topped up and moves forward. The
				// eleven rays fan out from targetray, and the first hit on layermask starts
				// AttackPunch once. AttackPunch then clears pressed1 and dashtimer, which ends the
				// dash.
				if(invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0)
				{
					energia -= Time.deltaTime*gastoEnergy[2];
					anim.Stop("pose_004");
					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
					transform.Translate((Vector3.forward)*Time.deltaTime*dashspeed);

					if(!atacando) anim.CrossFade("dash_001", 0.3f, PlayMode.StopAll);

					var dashint = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					
					for (var i = 0; i < 11; i++) {
						Debug.DrawRay(targetray.position, v*raydist, Color.green);
						if (dashint == 0 && Physics.Raycast(targetray.position, v, out a, raydist, layermask)) {
							anim.Stop("dash_001");
							StartCoroutine(AttackPunch());
							dashint = 1;
						}
					    v = stepAngle*v;
					}
				}

				// Releasing the dash sets dashtimer to -0.1 rather than 0, so the block below runs
				// once to clear Berserker, the dash effect and wait before dashtimer settles at 0.
				// It waits while a special runs, which keeps its Berserker.
				if(!pressed1 & especialtimer == 0) dashtimer = -0.1f;
				if(dashtimer < 0) 
				{
					Berserker = 0;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0;
				}


				if(especialtimer > 0) 
				{
					// Turning is only allowed during the first second of the special.
					if(especialtimer > especialcooldown - 1 & movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);

					especialtimer -= Time.deltaTime;
					ce.especial = true;
				}
				if(especialtimer < 0) 
				{
					atacando = false;
					especialtimer = 0;
					ce.especial = false;
				}


			
				if(Berserker > 0) 
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if(Berserker < 0) Berserker = 0;
				

				if(jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade("jumpBack", 0.3f, PlayMode.StopAll);
					transform.Translate((-Vector3.forward)*Time.deltaTime*speed);
				}
				if(jumpbacktimer < 0) jumpbacktimer = 0;
			}		
		}
				
		// Knockback runs even without control or after destruction, because hits set it
		// independently.
		if(movetoback > 0) 
		{
			anim.Stop("dash_001");
			movetoback -= Time.deltaTime;
			transform.Translate((-Vector3.forward)*movetobackforce*Time.deltaTime);
		}
		if(movetoback < 0) movetoback = 0;

		// The else binds to the inner if. When the outer conditions fail, pressionaranalogico
		// keeps its previous value rather than becoming false.
		if(control & !destroyed & !atacando & invuneravel == 0 & !pressed & inattacktimer == 0 & dashantecipationtimer == 0)
		if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 | CrossPlatformInputManager.GetAxis("Vertical") != 0) 
		{
			pressionaranalogico = true;
			release = 0;
			transform.Translate(Vector3.forward*speed*Time.deltaTime);	
			anim.Stop("pose_004");	
			anim.Stop("levantar");		
			if(afterPP == 0) anim.CrossFade("dash_001", 0.3f, PlayMode.StopAll);	
		}

		else 
		pressionaranalogico = false;

		// release is only reset while the stick is held, so the 0.5-second slide starts once per
		// release. This includes the very first step, since both start at their defaults.
		if(release == 0 & !pressionaranalogico) {
			releasetimer = 0.5f;
			release = 1;
		}

		// The stop clip is skipped while dashing so it does not fight the dash.
		if(inattacktimer == 0 & releasetimer > 0) {
			slideeefect.active = true;
			anim.Stop("dash_001");

			if(dashtimer == 0) {
				anim.CrossFade("dashStopGround", 0.3f, PlayMode.StopAll);
				anim["dashStopGround"].speed = 3;
			}
			releasetimer -= Time.deltaTime;				
		}
		if(releasetimer < 0) {
			slideeefect.active = false;
			releasetimer = 0;
		}

		if(control & !destroyed & invuneravel == 0 & inattacktimer == 0 && movement != Vector3.zero)transform.rotation = Quaternion.LookRotation(movement);	
		// Idle only when no timer or input is active, which is why every timer is clamped to
		// exactly 0.
		if (movement == Vector3.zero & !destroyed & invuneravel == 0 & inattacktimer == 0 & dashtimer == 0 & kiblasttimer == 0 & especialtimer == 0 & combotimer == 0 & releasetimer == 0) 		
		{anim.Stop("dash_001"); anim.CrossFade("pose_004");}
	}

	public virtual void Update(){
		// Holding Kiblast keeps pressed true, which blocks stick movement in FixedUpdate.
		if(CrossPlatformInputManager.GetButtonUp("Kiblast")) pressed = false;

		if(CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			// -0.1 rather than 0 lets FixedUpdate's dashtimer < 0 block clear the dash effect and
			// Berserker.
			dashtimer = -0.1f;
			pressed1 = false;
		}

		if(!destroyed & invuneravel == 0)
		{
			// DASH


			if(control & invuneravel == 0)
			{
				if(CrossPlatformInputManager.GetButtonDown("Dash"))
				{
					pressed1 = true;
					dashantecipationtimer = 0.3f;
				}

				// A dash starts only from an idle dash timer with energy left. Otherwise, a Dash
				// press that is no longer held is dropped.
				if(dashtimer == 0)
				{
					if(energia > 0)
					{
						if(CrossPlatformInputManager.GetButton("Dash"))
						{
							dashtimer = dashcooldown;
						}
						else
						{
							pressed1 = false;
						}
					}
				}

				// ATAQUE
				if(dashtimer == 0 & inattacktimer == 0 & combotimer == 0)
				{
					// Holding Attack also counts, so combos repeat as soon as combotimer and
					// inattacktimer return to 0.
					if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")) 
					{		
						StartCoroutine(Combo());				
					}
				}
				// KIBLAST
				if(dashtimer == 0 & inattacktimer == 0 & kiblasttimer == 0)
				{
					// Kiblast sets its timers before its first yield, so holding the button does
					// not start a second one on the next frame.
					if(energia >= 20)
					{
						if(CrossPlatformInputManager.GetButton("Kiblast"))
						{
							charge = false;
							pressed = true;
							StartCoroutine(Kiblast());
						}	
					}
				}
				// ESPECIAL
				if(dashtimer == 0 & especialtimer == 0)
				{
					if(energia >= 50 & CrossPlatformInputManager.GetButtonDown("Especial")) {
						charge = false;
						StartCoroutine(Especial());
					}	
				}
				if(CrossPlatformInputManager.GetButtonDown("Pause")) {
					// Debug.Break pauses the editor; it does nothing in a player build.
					Debug.Break();
				}
			}		
		}
	}

	/// <summary>
	/// hits is local and starts at 0 on every call, so at most one damage branch applies per
	/// trigger.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger){
		var hits = 0;

		// Entering a DeadZone destroys the object after one second, regardless of invulnerability.
		if(colliderTrigger.gameObject.tag == "DeadZone") StartCoroutine(MenosVida());					
		if(hits == 0 && colliderTrigger.gameObject.name == "LifeFruit") vida +=2;

		if(invuneravel == 0)
		{
			// IMPULSO DO GOKU NPC
			if(Berserker == 0 & scapetimer == 0 & hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
			{
				// Control is withheld for one second. Resistance and knockback are applied only
				// after that wait, so the animation choice above uses resistance from before this
				// hit.
				control = false;
				combotimer = 0;

				if(resistencia > 0) {
					anim.CrossFade("Hit_001", 0.3f, PlayMode.StopAll);
				}

				if(resistencia <= 0) 
				{	
					anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopAll);
					StartCoroutine(Groundeffect());
				}
				
				vida -= 1;
				hits++;
				yield return new WaitForSeconds(1);
				control = true;
				resistencia -= 4;											
				movetoback = movetobackcooldown[0];
			}

			// IMPULSO DO KIBLAST NPC
			if(Berserker == 0 & scapetimer == 0 & hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
			{
				// A ki blast hit costs one resistance and does not take control away.
				if(resistencia > 0) anim.CrossFade("Hit");

				if(resistencia <= 0) 
				{	
					anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopAll);
					StartCoroutine(Groundeffect());
				}
				resistencia -= 1;					
				vida -= 1;
				hits++;
				movetoback = movetobackcooldown[0];
			}

			// IMPULSO DO ESPECIAL NPC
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

				if(resistencia > 0) {
					anim.CrossFade("HitImpact", 0.3f, PlayMode.StopAll);
					StartCoroutine(Groundeffect());
				}
				resistencia -= 4;	
				vida -= 1;
				hits++;
				movetoback = movetobackcooldown[1];
			}
		}
	}

		// COMBO
				public virtual IEnumerator Combo () 
				{
					// Both timers block new attacks, movement and idle until they count back to 0.
					combotimer = combocooldown;
					inattacktimer = combotimer;
					var randanim = 0;

					if(control & invuneravel == 0) 
					{
						var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
						combo.transform.parent = transform;
					}

					// Each punch plays for 0.1 seconds, shows its effect for another 0.1 and hides
					// it. Punches are skipped if the player is destroyed or invulnerable, and the
					// total is 0.8 seconds plus a 0.5-second tail.
					for (int r = 0; r < 4; r++)
					{
						if(!destroyed & invuneravel == 0)
						{
							speedbody.active = false;
							if(r == 0) 
							{
								anim.Play("SocoR_001", PlayMode.StopAll);
								anim["SocoR_001"].speed = 5;
								yield return new WaitForSeconds(0.1f);
								punchseffects[r].active = true;								
							}

							if(r == 1) 
							{
								anim.Play("SocoL_001", PlayMode.StopAll);
								anim["SocoL_001"].speed = 5;
								yield return new WaitForSeconds(0.1f);
								punchseffects[r].active = true;								
							}

							if(r == 2) 
							{
								anim.Play("SocoR_001", PlayMode.StopAll);
								anim["SocoR_001"].speed = 5;
								yield return new WaitForSeconds(0.1f);
								punchseffects[r].active = true;								
							}

							if(r == 3) 
							{							
								anim.Play("SocoL_001", PlayMode.StopAll);
								anim["SocoL_001"].speed = 5;
								yield return new WaitForSeconds(0.1f);
								punchseffects[r].active = true;								
							}

							yield return new WaitForSeconds(0.1f);
							punchseffects[r].active = false;									

							Debug.Log(randanim);
						}
					}
					speedbody.active = true;
					// Random.Range with integers excludes the upper bound, giving 0 to 3.
					randomattack = Random.Range (0,4);
					yield return new WaitForSeconds(0.5f);
					atacando = false;
					wait = 0;
				}

				public virtual IEnumerator Punchs() 
				{				
					combotimer = 0;
					var randanim = 0;

					if(control & invuneravel == 0) 
					{
						var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
						combo.transform.parent = transform;
					}

					for (int r = 0; r < 4; r++)
					{
						
						// The first strike is always SocoR because randanim starts at 0; later
						// strikes pick any of the four clips.
						if(randanim == 0) 
						{
							anim.CrossFade("SocoR");
							anim["SocoR"].speed = 5;
						}

						if(randanim == 1) 
						{
							anim.CrossFade("SocoL");
							anim["SocoL"].speed = 5;
						}

						if(randanim == 2) 
						{
							anim.CrossFade("ChuteR");
							anim["ChuteR"].speed = 5;
						}

						if(randanim == 3) 
						{							
							anim.CrossFade("ChuteL");
							anim["ChuteL"].speed = 5;
						}
						yield return new WaitForSeconds(0.2f);
						randanim = Random.Range(0,4);
					}
					randomattack = Random.Range (0,4);
					yield return new WaitForSeconds(0.5f);
					atacando = false;
					wait = 0;
				}

				// KIBLAST
				public virtual IEnumerator Kiblast()
				{
					anim.CrossFade("Kiblast", 0.3f, PlayMode.StopAll);
					anim["Kiblast"].speed = 1;						
					kiblasttimer = kiblastcooldown;
					inattacktimer = kiblastcooldown;					

					// The blast spawns and energy is spent only after the full wind-up. It is
					// skipped if control was lost or a hit made the player invulnerable meanwhile.
					yield return new WaitForSeconds(kiblastcooldown);

					if(control & invuneravel == 0) 
					{			
						Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
						energia -= gastoEnergy[1]; 
					}
					randomattack = Random.Range (0,4);
					wait = 0;
				}
		
		// ESPECIAL
				public virtual IEnumerator Especial()
				{
					// Berserker is set before the wind-up, so punch and ki blast hits are ignored
					// during it.
					Berserker = Berserkercooldown;
					anim.CrossFade("MakanKo", 0.3f, PlayMode.StopAll);
					anim["MakanKo"].speed = 2;
					especialtimer = especialcooldown;
					inattacktimer = especialcooldown;			
					
					yield return new WaitForSeconds(1);	

					if(control & invuneravel == 0) 
					{			
						// The spawn and energy cost come one second in, and only if still in
						// control and not recovering.
						exCanvas.ExActive();
						Instantiate(especialObj, target.transform.position, target.transform.rotation);
						energia -= gastoEnergy[3];	
					}	
					randomattack = Random.Range (0,4);
					wait = 0;
				}

		// DASH
				public virtual IEnumerator Dash(){
					// After a one-second wait, sets the dash, Berserker and attack timers
					// together.
					yield return new WaitForSeconds(1);
					Berserker = Berserkercooldown;
					dashtimer = dashcooldown;
					inattacktimer = dashcooldown;
				}

					public virtual IEnumerator AttackPunch()
					{
						// Clearing pressed1 and dashtimer ends the dash that triggered the punch.
						pressed1 = false;
						dashtimer = 0;
						anim.CrossFade("PowerPunch");
						anim["PowerPunch"].speed = 2;
						if(control & invuneravel == 0) Instantiate(dashObj, target.transform.position, target.transform.rotation);

						// FixedUpdate uses afterPP to glide forward and keep the run clip off.
						afterPP = afterPPcooldown;

						yield return new WaitForSeconds(0.5f);
						atacipationactiontime = 0;
						atacando = false;
						wait = 0;
						dasheffectobj.active = false;
						randomattack = Random.Range (0,4);
					}

				public virtual IEnumerator MenosVida(){
					yield return new WaitForSeconds(1);
					// Destroys the whole GameObject, including this component and any coroutines
					// it started.
					Destroy(this.gameObject);
				}

				// FUMAÃ‡A CHÃƒO
				public virtual IEnumerator Groundeffect(){
					// The effect spawns at wherever the player is one second later, not where the
					// hit landed.
					yield return new WaitForSeconds(1);					
					Instantiate(groundeffect, transform.position, transform.rotation);
				}
}
