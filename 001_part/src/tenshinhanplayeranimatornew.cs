/*
 * Runs one player-controlled fighter: Update turns cross-platform button input into actions (dash,
 * combo, kiblast, especial, reflect), and each action sets a countdown timer, mostly through a
 * coroutine. FixedUpdate counts those timers down, moves the transform while they run, regenerates
 * energia, handles knockback, falling and destruction, and copies the timers into
 * CharacterAnimator every physics step. Each timer counts down while above zero and is clamped to
 * exactly 0 once it goes negative, because most gates test for == 0. OnTriggerEnter applies hits
 * from colliders by their name or tag. Start finds effect objects under the object tagged Player
 * and holds control off for two seconds.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;	

[Serializable]
public class TenShinHanPlayerAnimatorNew : MonoBehaviour
{
	/// <summary>
	/// Gates movement and most input; false for the first two seconds after Start, and forced false
	/// while falling or destroyed.
	/// </summary>
	public bool control;
	
	public bool atacando;
	
	/// <summary>
	/// Capped at 6 in FixedUpdate. Each enemy impulse hit takes 1 and a LifeFruit trigger adds 2.
	/// At 0 or below, the object is destroyed one second later.
	/// </summary>
	public int vida;
	/// <summary>
	/// Kept within 0 to 100. After 3 seconds below 100 without charging, charge turns on and
	/// energia rises 7.5 per second (15/2). For example, from 40 it takes those 3 seconds plus 8
	/// more to refill.
	/// </summary>
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Index 1 is the kiblast cost, index 2 the per-second drain while dashing, and index 3 the
	/// especial cost.
	/// </summary>
	public int[] gastoEnergy;
	
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	
	/// <summary>
	/// While above zero, atacando is cleared and the movement, input and hit gates that require 0
	/// stay closed. It is set to invunecooldown when resistencia drops below zero.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	
	/// <summary>
	/// Lowered by 1 for a kiblast hit and by 4 for a punch or especial hit. Once below zero it
	/// refills from resistenciavalue.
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
	public float afterPP;
	public float afterPPcooldown;
	
	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;
	
	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;
	public GameObject[] especialObjAnim;
	
	/// <summary>
	/// Knockback countdown: while above zero the transform is pushed backward at movetobackforce
	/// per second, and on expiry the animator hit flags clear.
	/// </summary>
	public float movetoback;
	/// <summary>
	/// Index 0 is used for punch and kiblast hits, index 1 for the especial hit.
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
	/// While above zero it resets invuneravel to 0 every step, and punch and kiblast hits are
	/// ignored. Dashing and Especial refill it from Berserkercooldown.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	
	public bool destroyed;
	public GameObject destroyedObj;
	
	public float dist, distMax, distMin;

	public bool pressed, pressed1;

	public int randomattack;

	public LayerMask layermask;
	/// <summary>
	/// Rotates a ray 5 degrees about Y; the dash check casts 11 rays with it, covering 0 to 50
	/// degrees from targetray forward.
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

	/// <summary>
	/// True while the stick is held and movement is allowed. On release, the release latch arms
	/// releasetimer for 0.5 seconds of slide effect, once per release.
	/// </summary>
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

	public int callrockcrush;

	/// <summary>
	/// Set by a DeadZone trigger; FixedUpdate then stops pinning the height and plays the fall.
	/// </summary>
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 until a fall starts; 1 tips forward, 2 tips backward. Once chosen it stays for the rest of
	/// the fall.
	/// </summary>
	public int caidoDirection;

	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so the wait at the end delays only the
	/// return of control.
	/// </summary>
	public IEnumerator Start()
	{
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		
		energia = 100;
		delaytocharge = 3;
		
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = this.GetComponent<Animator>();

		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
		slideeefect = Player.transform.Find("effectslide").gameObject;
		if(speedbody == null)
		speedbody = Player.transform.Find("BodyNormal").gameObject;

		// Slots 0 and 2 hold the same right-punch object and slots 1 and 3 the same left one, so
		// Combo alternates sides as i goes from 0 to 3.
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;   
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;

		// Disabling slots 0 and 1 also covers 2 and 3, since they are the same objects.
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
		
		yield return new WaitForSeconds(2);
		
		control = true;
	}
	
	/// <summary>
	/// Order matters within a step: timers are published to the animator first, then posture and
	/// falling, regeneration and damage state, action timers, knockback, and finally free movement
	/// and facing.
	/// </summary>
	public void FixedUpdate()
	{
		var ovj = true;
		// Copies each timer into CharacterAnimator.timers every step; indices 8 and 9 both receive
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
		GetComponent<CharacterAnimator>().kiblastprecionado = pressed;

		GetComponent<CharacterAnimator>().reflect = reflect;

		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		
		myTransform = transform;

			// Pins the height to a fixed y except during a fall, so knockback and dashes stay on
			// the ground plane.
			if(!caindo){
				var off = -1.53f;
				var pos = transform.position;
				pos.y = off;
				transform.position = pos;
			}

		// Zeroes the x and z parts of the rotation quaternion, leaving only rotation about the Y
		// axis.
		var setposz = 0;
		var rot = transform.rotation;
		rot.z = setposz;
		transform.rotation = rot;

		var setposx = 0;
		var rotx = transform.rotation;
		rotx.x = setposx;
		transform.rotation = rotx;

		// A fall picks its direction once: forward when no knockback is active, backward when
		// knockback is active or the object is destroyed.
		if(caindo){
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;

			if(movetoback == 0){
				if(caidoDirection == 0)caidoDirection = 1;

				if(caidoDirection == 1){
					var forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x,Time.deltaTime * speed/2);
					var fallAngles = transform.eulerAngles;
					fallAngles.x = forwardTilt;
					transform.eulerAngles = fallAngles;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}

			if(movetoback > 0 || destroyed == ovj){
				if(caidoDirection == 0)caidoDirection = 2;

				if(caidoDirection == 2){
					// Holding movetoback at 1 keeps the backward branch and the knockback push
					// running for the whole fall.
					movetoback = 1;
					var backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x,Time.deltaTime * speed/2);
					var fallAngles = transform.eulerAngles;
					fallAngles.x = backwardTilt;
					transform.eulerAngles = fallAngles;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
		}
	}
		
		Vector3 fwd = targetray.forward;
		RaycastHit hit = new RaycastHit();
		
		var h = CrossPlatformInputManager.GetAxis("Horizontal");
		var v = CrossPlatformInputManager.GetAxis("Vertical");
		
		// Scaled by deltaTime and speed. It is used only for its direction when facing and for its
		// magnitude in timers[7].
		movement = new Vector3(h * Time.deltaTime * speed, 0, v * Time.deltaTime * speed);
		
		// The especial flag on this component is held true while a kiblast or especial timer runs.
		var z = GetComponent<clossestenemy>();

		if(reflecttime > 0){
			reflecttime -= Time.deltaTime;
			reflect = true;
			// Overwrites the combo timer already published this step, so the animator sees 0
			// during a reflect.
			GetComponent<CharacterAnimator>().timers[1] = 0;
		}
		
		if(reflecttime < 0){
			reflecttime = 0;
			reflect = false;
		}

		if(!charge && energia < 100){
			delaytocharge -= Time.deltaTime;
		
			if(delaytocharge < 0){
				charge = true;
				delaytocharge = 3;
			}
		}

		if(charge)
			energia += Time.deltaTime * 15/2;
		
		if(energia > 100){
			charge = false;
			energia = 100;
		}
		
		if(energia < 0){
			energia = 0;
			pressed1 = false;
		}
		
		// Destruction is deferred one second by MenosVida, while destroyed takes effect at once.
		if(vida <= 0){
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		
		if(vida >= 6){
			vida = 6;
		}
		
		// While destroyed, the body keeps sliding backward, and the block below that handles
		// timers and input is skipped.
		if(destroyed){
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		
		if(!destroyed){
			dist = Vector3.Distance(myTransform.position, Player.position);
			
			// Breaking resistencia grants invuneravel and starts the recovery timer, published as
			// timers[6].
			if(resistencia < 0){
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			
			if(recomporresisttimer > 0)
				recomporresisttimer -= Time.deltaTime;
			
			if(recomporresisttimer < 0)
				recomporresisttimer = 0;
			
			if(invuneravel > 0){
				atacando = false;
				invuneravel -= Time.deltaTime;
				
			}
			
			if(invuneravel < 0)
				invuneravel = 0;
			
			// Forward drift at a third of speed after a power punch, set by AttackPunch.
			if(afterPP > 0){
				transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);   
				afterPP -= Time.deltaTime;
			}
			
			if(afterPP < 0)
				afterPP = 0;
			
			if(control){
				if(inattacktimer > 0)
					inattacktimer -= Time.deltaTime;

				if(inattacktimer < 0)
					inattacktimer = 0;
				
				// The combo drift only runs when not invuneravel; the timer itself freezes
				// meanwhile.
				if(invuneravel == 0){
				if(combotimer > 0){
					transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);  
					combotimer -= Time.deltaTime;
				}
				}
				
				if(combotimer < 0)
					combotimer = 0;
				
				if(kiblasttimer > 0){
					
					// During a kiblast the character can still turn toward the stick, but it is
					// not moved.
					if(movement != Vector3.zero)
					transform.rotation = Quaternion.LookRotation(movement);

					kiblasttimer -= Time.deltaTime;
					z.especial = true;
				}
				
				if(kiblasttimer < 0){
					atacando = false;
					kiblasttimer = 0;
					
					z.especial = false;
				}
				
				if(dashantecipationtimer > 0){
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				
				if(dashantecipationtimer < 0){
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
				
					if(invuneravel == 0){
						// The dash moves only after the 0.3 second anticipation set in Update has
						// run out. It drains gastoEnergy[2] per second and keeps Berserker full.
						if(pressed1 && dashtimer > 0 && dashantecipationtimer == 0){
							energia -= Time.deltaTime * gastoEnergy[2];
		                    Berserker = Berserkercooldown;
							dasheffectobj.active = true;

							transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

							var dasho = 0;

							   posplayer = Player.position;

                     newdist = Vector3.Distance(this.transform.position, posplayer);
								
								
							// Casts the fan of rays along layermask. The first hit starts
							// AttackPunch, and dasho prevents a second start in the same step. fwd
							// is rebuilt from targetray each step.
							for(int i=0; i<11; i++)
							{
								Debug.DrawRay(targetray.position,fwd * raydist, Color.green);   
								
								if(dasho == 0 && Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask)){
									
								StartCoroutine(AttackPunch());   
									dasho = 1;
								}
								fwd = stepAngle*fwd;
							}
						}
					}
					
					
					// Forcing -0.1 makes the cleanup branch below run on this same step. It waits
					// while a special runs, which keeps its Berserker.
					if(!pressed1 && especialtimer == 0)
						dashtimer = -0.1f;
					
					// Dash cleanup: drops Berserker to 0, turns the dash effect off and resets
					// wait.
					if(dashtimer < 0){
						Berserker = 0;
						dasheffectobj.active = false;
						wait = 0;
						dashtimer = 0;
					}

				if(especialtimer > 0){
					
					// Especial sets clossestenemyTime to 1, so steering with the stick is allowed
					// only during the first second of the special.
					if(clossestenemyTime < 0)
						clossestenemyTime = 0;
					
					if(clossestenemyTime > 0){
						clossestenemyTime -= Time.deltaTime;

						if(movement != Vector3.zero)
							transform.rotation = Quaternion.LookRotation(movement);
					}

					especialtimer -= Time.deltaTime;
					
					z.especial = true;
					
				}
				
				if(especialtimer < 0){
					atacando = false;
					especialtimer = 0;
					z.especial = false;
				}
				

					// While Berserker runs it overrides invuneravel every step, so dashing and
					// specials cannot be interrupted by invulnerability.
					if(Berserker > 0){

						invuneravel = 0;

						Berserker -= Time.deltaTime;
					}
					if(Berserker < 0)
						Berserker = 0;

			if(jumpbacktimer > 0){
				jumpbacktimer -= Time.deltaTime;
				transform.Translate(-Vector3.forward * Time.deltaTime * speed);
			}
			
			if(jumpbacktimer < 0)
				jumpbacktimer = 0;
				
							
				// Below 20 energia the kiblast hold flag is released, matching the 20-energia
				// minimum in Update.
				if(energia < 20)
				if(pressed)
				pressed = false;
			}
		}
		
		// Knockback runs outside the destroyed check, so it continues after destruction and during
		// falls.
		if(movetoback > 0){
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		
		if(movetoback < 0){
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
			callrockcrush = 0;
		}

		// Spawns the rock impact once per knockback, at the step where the remaining knockback
		// falls below 0.1 while invuneravel is positive. For example, with 0.5 s of knockback it
		// spawns at about 0.4 s. The callrockcrush reset on expiry allows the next one.
		if(callrockcrush == 0)
		if(invuneravel > 0)
		if(movetoback > 0)
		if(movetoback < 0.1f){
			callrockcrush += 1;
			var effect = Instantiate(RockCrushHitImpact, transform.position, transform.rotation) as GameObject;
			effect.transform.parent = transform;
		}
		
		// Free movement always goes along the current facing, not along the stick. The facing is
		// turned toward the stick by the last block of this method.
		if(control)
		if(!destroyed)
		if(!atacando)
		if(invuneravel == 0)
		if(!pressed)
		if(inattacktimer == 0)
		if(dashantecipationtimer == 0)
		if(CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
		{
			
			pressionaranalogico = true;
			
			release = 0;
			
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
			
		}else{
			pressionaranalogico = false;

		}
		
		// Arms the slide once per release: release is cleared while the stick is held and set
		// after the first idle step.
		if(release == 0)
		if(!pressionaranalogico){
			releasetimer = 0.5f;
			release = 1;
		}
		
		// The slide effect counts down only outside attacks, so an attack pauses it.
		if(inattacktimer == 0)
			if(releasetimer > 0){
				
				slideeefect.active = true;
				
				releasetimer -= Time.deltaTime;
		}
	
		if(releasetimer < 0){
				slideeefect.active = false;
				releasetimer = 0;
			}
		
		
		// Faces the stick direction; LookRotation is skipped for a zero vector.
		if(control)
		if(!destroyed)
		if(invuneravel == 0)
		if(inattacktimer == 0)
		if(movement != Vector3.zero)
		transform.rotation = Quaternion.LookRotation(movement);
	}
	
	/// <summary>
	/// Input is read here in Update because button-down and button-up events last only one frame
	/// and could be missed in FixedUpdate.
	/// </summary>
	public void Update(){
		
		Vector3 fwd = targetray.forward;
		RaycastHit hit = new RaycastHit();

		if(CrossPlatformInputManager.GetButtonUp("Kiblast"))
			pressed = false;
		// Releasing Dash sets dashtimer to -0.1 so the next FixedUpdate runs the dash cleanup
		// branch.
		if(CrossPlatformInputManager.GetButtonUp("Dash")){
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if(control)
		if(!destroyed)
		if(invuneravel == 0)
		{
			if(CrossPlatformInputManager.GetButtonUp("Kiblast"))
				pressed = false;
			
			if(invuneravel == 0)
			if(CrossPlatformInputManager.GetButtonDown("Dash")){
				pressed1 = true;
				dashantecipationtimer = 0.3f;
			}
			
			// The else pairs with the innermost if, so when the character is idle and has energia
			// but Dash is not held, pressed1 is cleared.
			if(dashtimer == 0)
			if(inattacktimer == 0)
			if(energia > 0)
				if(CrossPlatformInputManager.GetButton("Dash"))
				dashtimer = dashcooldown;
			else
				pressed1 = false;

			// Attack first casts 20 rays at 5-degree steps (0 to 95 degrees) against layermask2
			// and reflects the first projectile found.
			if(combotimer == 0)
				if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")){
                    var dasho = 0;
					
					for(int i=0; i<20; i++)
					{
						Debug.DrawRay(targetray.position,fwd*  raydist2, Color.green);   
						
						if(dasho == 0 && Physics.Raycast(targetray.position, fwd, out hit, raydist2, layermask2)){
							
							destroymagia = hit.transform.gameObject;
							Reflect();
							dasho = 1;
						}
						fwd = stepAngle2*fwd;
					}
				}

				// Reflect sets reflecttime in the same frame, so when reflectcooldown is positive
				// a reflect replaces the combo.
				if(reflecttime == 0)
					if(dashtimer == 0)
					if(inattacktimer == 0)
					if(combotimer == 0)
					if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")){
						StartCoroutine(Combo());
					}

			// Kiblast fires while the button is held, once its timer is 0 and at least 20 energia
			// remains; it also stops the current recharge.
			if(dashtimer == 0)
			if(inattacktimer == 0)
			if(kiblasttimer == 0)
			if(energia >= 20)
			if(CrossPlatformInputManager.GetButton("Kiblast")){
				charge = false;
				pressed = true;
				StartCoroutine(Kiblast());	
			}

			if(dashtimer == 0)
			if(especialtimer == 0)
			if(inattacktimer == 0)
			if(energia >= 50)
			if(CrossPlatformInputManager.GetButtonDown("Especial")){
				charge = false;
				StartCoroutine(Especial());	
			}
			
			// Debug.Break pauses the editor; it has no effect in a built player.
			if(CrossPlatformInputManager.GetButtonDown("Pause"))
			{
				Debug.Break();
			}
		}
	}
	
	/// <summary>
	/// Unity runs this as a coroutine. hits blocks further impulse hits for 0.05 seconds, so
	/// overlapping triggers in that window count once.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		if(colliderTrigger.gameObject.tag == "DeadZone"){
			StartCoroutine(MenosVida());
			caindo = true;
			}

		// A LifeFruit also adds only when hits is 0. The sum can exceed 6 until FixedUpdate clamps
		// it.
		if(hits == 0)
		if(colliderTrigger.gameObject.name == "LifeFruit")
		vida += 2;
		
		if(invuneravel == 0){
			
		if(Berserker == 0)
		if(scapetimer == 0)
			if(hits == 0)
			if(colliderTrigger.gameObject.name == "ImpulsePunchEnemy"){
				
				// control is turned off and back on within the same call, so the punch hit does
				// not lock input. The knockback timer does the visible reaction.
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

				var esmoke = Instantiate(groundSmokeSlide, transform.position, transform.rotation) as GameObject;
			}
			
		if(Berserker == 0)
		if(scapetimer == 0)
			if(hits == 0)
			if(colliderTrigger.gameObject.name == "ImpulseKiblastEnemy"){
				
				if(resistencia <= 0){
					StartCoroutine(Groundeffect());
				}
				
				resistencia -= 1;
				vida -= 1;
				hits += 1;
				GetComponent<CharacterAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			
			// The especial hit ignores Berserker and scapetimer and cancels every running action
			// before applying knockback.
			if(hits == 0)
			if(colliderTrigger.gameObject.name == "ImpulseEspecialEnemy"){
				
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				
				pressed = false;
				pressed1 = false;

				dasheffectobj.active = false;
				
				Berserker = 0;
				
				// Unlike the other two hits, this one starts the ground effect while resistencia
				// is still positive.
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
	/// Sets combotimer and inattacktimer to combocooldown. Each loop pass waits 0.1 s, shows a
	/// punch effect, then hides it 0.1 s later, so four passes take 0.8 s. Passes are skipped once
	/// destroyed or invuneravel is set.
	/// </summary>
	public IEnumerator Combo(){
		
		combotimer = combocooldown;
		
		inattacktimer = combotimer;
		
		var randanim = 0;
		
		if(control)
		if(invuneravel == 0){
			var combo = Instantiate(comboObj, transform.position , target.transform.rotation) as GameObject;

			combo.transform.parent = transform;
		}
		
		for(int i = 0; i < 4 ; i++)
			if(!destroyed)
			if(invuneravel == 0)
			{
				speedbody.active = false;

				if(i == 0){
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}

				if(i == 1){
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}

				if(i == 2){
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}

				if(i == 3){
					yield return new WaitForSeconds(0.1f);
					punchseffects[i].active = true;
				}

				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = false;
				Debug.Log(randanim);
			}

		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}
	
	/// <summary>
	/// Like Combo but without the punch effects: combotimer is cleared and comboObj spawns at the
	/// target's position rather than the body's.
	/// </summary>
	public IEnumerator Punchs(){
		combotimer = 0;
		var randanim = 0;
		
		if(control)
		if(invuneravel == 0){
			
			var combo = Instantiate(comboObj, target.transform.position , target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		
		for(int i = 0; i < 4 ; i++){
			yield return new WaitForSeconds(0.2f);
			
			randanim = UnityEngine.Random.Range(0,4);
		}
		
		randomattack = UnityEngine.Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}
	
	/// <summary>
	/// The projectile spawns only after the full cooldown has elapsed, and energia is charged only
	/// when it actually spawns.
	/// </summary>
	public IEnumerator Kiblast(){
		kiblasttimer = kiblastcooldown;
		
		inattacktimer = kiblastcooldown;
		
		yield return new WaitForSeconds(kiblastcooldown);
		
		if(control)
		if(invuneravel == 0){
			
			var kiblast = Instantiate(kiblastObj, target.transform.position, target.transform.rotation) as GameObject;
			energia -= gastoEnergy[1];
		}
		randomattack = UnityEngine.Random.Range(0,4);
		wait = 0;
	}
	
	/// <summary>
	/// The effect and its energia cost come after a fixed one-second wind-up. Berserker starts at
	/// once, so hits cannot interrupt the wind-up unless Berserkercooldown is shorter.
	/// </summary>
	public IEnumerator Especial(){
		
		clossestenemyTime = 1;
		
		Berserker = Berserkercooldown;
		
		especialtimer = especialcooldown;
		
		inattacktimer = especialcooldown;
		
		yield return new WaitForSeconds(1);
		
		if(control)
		if(invuneravel == 0){
			exCanvas.ExActive();
			
			var especial = Instantiate(especialObj, target.transform.position, target.transform.rotation) as GameObject;
			energia -= gastoEnergy[3];
		}

		
		randomattack = UnityEngine.Random.Range(0, 4);
		
		wait = 0;
	}
	
	/// <summary>
	/// Applies dash timing after one second, setting Berserker, dashtimer and inattacktimer
	/// together.
	/// </summary>
	public IEnumerator Dash(){
		
		yield return new WaitForSeconds(1);
		
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	/// <summary>
	/// Ends the dash at once by clearing pressed1 and dashtimer, and holds the animator powerPunch
	/// flag for 0.5 seconds. afterPP makes FixedUpdate carry the body forward meanwhile.
	/// </summary>
	public IEnumerator AttackPunch(){
		pressed1 = false;
		dashtimer = 0;

		GetComponent<CharacterAnimator>().powerPunch = true;

		if(control)
		if(invuneravel == 0)
			Instantiate(dashObj, transform.position, target.transform.rotation);
		
		afterPP = afterPPcooldown;
		
		yield return new WaitForSeconds(0.5f);

		GetComponent<CharacterAnimator>().powerPunch = false;
	
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;

		randomattack = UnityEngine.Random.Range(0,4);
	}
	
	public IEnumerator MenosVida(){
		yield return new WaitForSeconds(1);
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// The ground effect appears one second after the hit, at the position held at that moment.
	/// </summary>
	public IEnumerator Groundeffect(){
		yield return new WaitForSeconds(1);
		var g = Instantiate(groundeffect, transform.position, transform.rotation) as GameObject;
	}
	
	/// <summary>
	/// Enables TransformationControl, then clears the animator chargeRelease flag 0.3 seconds
	/// later.
	/// </summary>
	public IEnumerator Transformation()
	{

		GetComponent<TransformationControl>().enabled = true;
		
		yield return new WaitForSeconds(0.3f);
		
		GetComponent<CharacterAnimator>().chargeRelease = false;
	}

	public void Reflect(){
		reflecttime = reflectcooldown;
		// Turns the body to face back along the projectile's path before the projectile is
		// destroyed.
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider>().enabled = false;
		Destroy(destroymagia);

		// Random.Range with int arguments excludes the upper bound, so i is 0, 1 or 2, one per
		// reflect point.
		int i = UnityEngine.Random.Range(0, 3);

		var kiblast = Instantiate(attack[1], reflectpoints[i].transform.position, reflectpoints[i].transform.rotation) as GameObject;
	}
}
