/*
 * Runs a player fighter on Unity's legacy Animation component. Update reads button presses and
 * releases, sets the hold flags and timer fields, and starts the Combo, Kiblast and Especial
 * coroutines. FixedUpdate counts those timers down each physics step, moves and turns the
 * transform, picks animations and recharges energy. Much behaviour is gated on a timer being
 * exactly 0, so every negative timer is clamped back to 0. Start locates children of the transform
 * tagged "Player", and the other methods dereference them. OnTriggerEnter applies damage and
 * knockback from enemy hits by object name.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class PlayerControllerFinalF : MonoBehaviour {
	/// <summary>
	/// When control is false, every input branch in Update and most of FixedUpdate is skipped.
	/// While atacando is true, free movement is blocked and the dash step does not play its own
	/// animation.
	/// </summary>
	public bool control, atacando;
	
	/// <summary>
	/// Hit points. FixedUpdate caps them at 6, and at 0 or below it starts destruction.
	/// </summary>
	public int vida;
	
	/// <summary>
	/// Kept between 0 and 100 by clamps in FixedUpdate. The dash drains it per second, and a
	/// kiblast or special costs a fixed amount.
	/// </summary>
	public float energia;
	
	/// <summary>
	/// Seconds energy must stay below 100, with recharge off, before recharge switches on. It is
	/// reset to 3 each time.
	/// </summary>
	public float delaytocharge;
	
	public bool charge;
	
	/// <summary>
	/// Only indices 1, 2 and 3 are read, so at least four entries are needed. Index 1 is the
	/// kiblast cost and index 3 the special cost. Index 2 is the dash drain per second, and half of
	/// it is the recharge rate: a value of 20 drains 20 per second and refills 10 per second.
	/// </summary>
	public int[] gastoEnergy;
	
	public Transform Player;
	
	public Transform myTransform;
	
	public Animation anim;
	
	/// <summary>
	/// Knockdown time left. While positive, input is blocked and hit animations are moved to high
	/// layers. It is set to invunecooldown when resistencia drops below 0.
	/// </summary>
	public float invuneravel, invunecooldown;
	
	/// <summary>
	/// Guard meter. Enemy hits subtract 1 or 4, and going below 0 causes a knockdown and a refill
	/// to resistenciavalue.
	/// </summary>
	public int resistencia, resistenciavalue;
	
	/// <summary>
	/// During a knockdown, "caido_001" plays while between 1 and 3 seconds of recomporresisttimer
	/// remain.
	/// </summary>
	public float recomporresisttimer, resistenciacooldown;
	
	public float speed, rotspeed, dashspeed;
	
	public GameObject target;
	
	public Transform targetray;
	
	public float raydist;
	
	/// <summary>
	/// While inattacktimer is positive, free movement, stick turning and the idle pose are blocked.
	/// Combo, Kiblast and Especial set it.
	/// </summary>
	public float inattacktimer, combotimer, combocooldown;
	
	public GameObject comboObj;
	
	public float dashtimer, dashcooldown;
	
	public GameObject dashObj, dasheffectobj;
	
	/// <summary>
	/// Forward glide at a third of speed after a power punch.
	/// </summary>
	public float afterPP, afterPPcooldown;
	
	public float kiblasttimer, kiblastcooldown;
	
	public GameObject kiblastObj;
	
	public float especialtimer, especialcooldown;
	
	public GameObject especialObj, especialObjAnim;
	
	public float movetoback;
	
	/// <summary>
	/// Index 0 is the knockback time for punch and kiblast hits, and index 1 is the time for a
	/// special hit.
	/// </summary>
	public float[] movetobackcooldown;
	
	public float movetobackforce;
	
	public float rodaraocolidirTime, rodaraocolidirCooldown;
	
	public float atacipationactiontime;
	
	public float[] atacipationactioncooldown;
	
	public int wait;
	
	public float scapetimer, scapecooldown;
	
	public float jumpbacktimer, jumpbackcooldown;
	
	public float slide, slidecooldown;
	
	/// <summary>
	/// While positive, FixedUpdate zeroes invuneravel under control, and enemy punch and kiblast
	/// triggers are ignored.
	/// </summary>
	public float Berserker, Berserkercooldown;
	
	public bool destroyed;
	
	public GameObject destroyedObj;
	
	public float dist, distMax, distMin;
	
	/// <summary>
	/// pressed is true while Kiblast is held and blocks free movement. pressed1 is true while Dash
	/// is held, the dash needs it, and empty energy clears it.
	/// </summary>
	public bool pressed, pressed1;
	private bool kiblastCancelled;
	
	public int randomattack;
	
	public LayerMask layermask;
	

	/// <summary>
	/// Five-degree yaw step. The dash check rotates the ray eleven times, so its rays span 50
	/// degrees starting from targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	
	public Vector3 InitialRotaion, poss, pointtomove;
	
	public float disttopoint;
	
	public float rot;
	
	public Vector3 posplayer;
	
	public float newdist;
	
	public Vector3 movement;
	
	public GameObject groundeffect;
	
	public GameObject[] punchseffects;
	
	public GameObject speedbody;
	
	/// <summary>
	/// pressionaranalogico records whether the stick was pushed during free movement. release
	/// latches so the slide after letting go starts only once.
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

	/// <summary>
	/// Runs as a coroutine. Every Find must succeed, because a null result throws when .gameObject
	/// is read.
	/// </summary>
	public virtual IEnumerator Start() {
		
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent("ExSpeedLines") as ExSpeedLines;
		
		energia = 100.0F;
		
		delaytocharge = 3.0F;
		
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		
		anim = GetComponent("Animation") as Animation;
		
		target = (((Player.transform).Find("target(Player)") as Transform).gameObject as GameObject);
		
		targetray = (Player.transform).Find("targetray(Player)") as Transform;
		
		dasheffectobj = (((Player.transform).Find("DashNormal") as Transform).gameObject as GameObject);
		
		destroyedObj = (((Player.transform).Find("DestroyedImpulse") as Transform).gameObject as GameObject);
		
		dashantecipationeffect = (((Player.transform).Find("antecipationDash") as Transform).gameObject as GameObject);
		
		slideeefect = (((Player.transform).Find("effectslide") as Transform).gameObject as GameObject);
		
		if (speedbody == null) {
			speedbody = (((Player.transform).Find("BodyNormal") as Transform).gameObject as GameObject);
		}
		
		// Needs four slots. Slots 0 and 2 point at the same PunchR object and 1 and 3 at PunchL,
		// so hiding slots 0 and 1 hides all four.
		punchseffects[0] = (((Player.transform).Find("Punchs1/PunchR") as Transform).gameObject as GameObject);
		
		punchseffects[1] = (((Player.transform).Find("Punchs1/PunchL") as Transform).gameObject as GameObject);
		
		punchseffects[2] = (((Player.transform).Find("Punchs1/PunchR") as Transform).gameObject as GameObject);
		
		punchseffects[3] = (((Player.transform).Find("Punchs1/PunchL") as Transform).gameObject as GameObject);
		
		punchseffects[0].active = false;
		
		punchseffects[1].active = false;
		
		resistencia = resistenciavalue;
		
		destroyedObj.active = false;
		
		dasheffectobj.active = false;
		
		slideeefect.active = false;
		
		dashantecipationeffect.active = false;
		
		// The dash sits on layer -1 so other clips override it, and PowerPunch on layer 3
		// overrides the locomotion clips.
		anim["dash_001"].layer = -1;
		
		anim["PowerPunch"].layer = 3;
		
		control = false;
		
		// Input stays locked for the first two seconds.
		yield return new WaitForSeconds(2.0F);
		
		control = true;
	}
	
	public virtual void  FixedUpdate() {
		
		// Health and energy are written to PlayerPrefs under "Vida" and "Energia" every physics
		// step.
		PlayerPrefs.SetInt("Vida", vida);
		
		PlayerPrefs.SetFloat("Energia", energia);
		
		myTransform = transform;
		
		Vector3 lookatfwd;
		
		RaycastHit hit;
		
		float H1 = CrossPlatformInputManager.GetAxis("Horizontal");
		
		float V1 = CrossPlatformInputManager.GetAxis("Vertical");
		
		// movement is used only as a facing direction and for zero tests. Actual travel is always
		// along the transform's forward.
		movement = new Vector3(H1 * Time.deltaTime * speed, 0, V1 * Time.deltaTime * speed);
		
		// The clossestenemy component must exist on this object, because its especial flag is
		// written below without a null check.
		var clossestenemy = this.GetComponent("clossestenemy") as clossestenemy;
		
		var position = transform.position;
		
		// Pins the fighter to a fixed ground height and zeroes the x and z components of the
		// rotation, keeping only yaw.
		position.y = -1.53F;
		
		transform.position = position;
		
		var rotationZ = transform.rotation;
		
		rotationZ.z = 0;
		
		transform.rotation = rotationZ;
		
		var rotationX = transform.rotation;
		
		rotationX.x = 0;
		
		transform.rotation = rotationX;
		
		lookatfwd = targetray.forward;
		
		hit = new RaycastHit();
		
		// Raising the hit clips to layers 9–10 lets them override locomotion during a knockdown.
		// The dash moves to layer 10 with them.
		if (invuneravel > 0) {
			anim["caido_001"].layer = 9;
			anim["HitImpact"].layer = 10;
			anim["Hit"].layer = 10;
			anim["Hit_001"].layer = 10;
			anim["dash_001"].layer = 10;
		}
		
		// This restore runs whenever the timer is not positive, so it still runs after the clamp to
		// 0 further down.
		if (invuneravel <= 0) {
			anim["caido_001"].layer = 0;
			anim["HitImpact"].layer = 0;
			anim["Hit"].layer = 0;
			anim["Hit_001"].layer = 0;
			anim["dash_001"].layer = -1;
		}
		
		// Example: energy at 70 and not charging. After 3 seconds charge turns on, and with
		// gastoEnergy[2] at 20 it gains 10 per second. It reaches 100 after 3 more seconds, is
		// clamped, and charge turns off. Kiblast and Especial clear charge, which restarts the
		// delay.
		if (charge == false) {
			if (energia < 100) {
				delaytocharge -= Time.deltaTime;
				if (delaytocharge < 0) {
					charge = true;
					delaytocharge = 3.0F;
				}
			}
		}
		
		if (charge) {
			energia += Time.deltaTime * gastoEnergy[2] / 2;
		}
		
		if (energia > 100) {
			charge = false;
			energia = 100;
		}
		
		// Running dry also releases the dash hold, and the check after the dash then ends it.
		if (energia < 0) {
			energia = 0;
			pressed1 = false;
		}
		
		// While vida is 0 or below, MenosVida is started on every step, and the object is
		// destroyed one second after the first start. The destroyed branch plays the impact
		// animation and pushes the fighter backward until then.
		if (vida <= 0) {
			StartCoroutine("MenosVida");
			destroyed = true;
		}
		
		if (vida >= 6) {
			vida = 6;
		}
		
		if (destroyed == true) {
			control = false;
			anim.CrossFade("HitImpact", 0.3F);
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		
		if (destroyed != true) {
			dist = Vector3.Distance(myTransform.position, Player.position);
			
			// Breaking guard starts a knockdown: it sets the recovery timer and the
			// invulnerability time and refills resistencia.
			if (resistencia < 0) {
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			
			if (recomporresisttimer > 0) {
				if (recomporresisttimer > 1 && recomporresisttimer < 3) {
					anim.CrossFade("caido_001", 0.3F);
				}
				recomporresisttimer -= Time.deltaTime;
			}
			
			if (recomporresisttimer < 0) {
				recomporresisttimer = 0;
			}
			
			if (invuneravel > 0) {
				atacando = false;
				anim.Stop("dash_001");
				invuneravel -= Time.deltaTime;
			}
			
			if (invuneravel < 0) {
				invuneravel = 0;
			}
			
			// During the final second of the knockdown, the get-up animation plays.
			if (invuneravel > 0 && invuneravel < 1) {
				anim.CrossFade("levantar", 0.3F);
			}
			
			if (afterPP > 0) {
				anim.Stop("dash_001");
				transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			
			if (afterPP < 0) {
				afterPP = 0;
			}
			if (control == true) {
				if (inattacktimer > 0) {
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0) {
					inattacktimer = 0;
				}
				// A combo glides forward at a third of speed, but only when not knocked down.
				if (invuneravel == 0 && combotimer > 0) {
					anim.Stop("dash_001");
					transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				if (combotimer < 0) {
					combotimer = 0;
				}
				// While the kiblast winds up, the stick can still turn the fighter, and
				// clossestenemy.especial stays on.
				if (kiblasttimer > 0) {
					if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
					kiblasttimer -= Time.deltaTime;
					clossestenemy.especial = true;
				}
				
				if (kiblasttimer < 0) {
					atacando = false;
					kiblasttimer = 0;
					clossestenemy.especial = false;
				}
				
				if (dashantecipationtimer > 0) {
					anim.CrossFade("dashantecipation", 0.3F);
					anim["dashantecipation"].speed = 1;
					anim.Stop("pose_001");
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				
				if (dashantecipationtimer < 0) {
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
				
				// The dash moves only while the button is held, after the 0.3-second anticipation,
				// and outside a knockdown. It drains energy and keeps Berserker full for
				// protection.
				if (invuneravel == 0 && pressed1 == true && dashtimer > 0 && dashantecipationtimer == 0) {
					
					energia -= Time.deltaTime * gastoEnergy[2];
					
					anim.Stop("pose_001");
					
					Berserker = Berserkercooldown;
					
					dasheffectobj.active = true;
					
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					
					//ANIMACAO DASH
					
					if (atacando == false) {
						anim.CrossFade("dash_001", 0.3F);
					}
					
					// Eleven rays fan across 50 degrees. The first one to hit the layermask stops
					// the dash and starts AttackPunch, and FindOthers stops any second start in
					// the same step.
					int FindOthers = 0;
					
					for (int i = 0; i < 11; i++) {
						
						posplayer = Player.position;
						
						newdist = Vector3.Distance(transform.position, posplayer);
						
						Debug.DrawRay(targetray.position, lookatfwd * raydist, Color.green);
						
						if (FindOthers == 0) {
							if (Physics.Raycast(targetray.position, lookatfwd, out hit, raydist, layermask)) {
								anim.Stop("dash_001");
								StartCoroutine("AttackPunch");
								FindOthers = 1;
							}
						}
						
						lookatfwd = stepAngle * lookatfwd;
					}
				}
				
				// A negative dashtimer makes the cleanup block below end the dash on this same
				// step. It waits while a special runs, which keeps its Berserker.
				if (pressed1 == false && especialtimer == 0) {
					dashtimer = -0.1F;
				}
				
				if (dashtimer < 0) {
					Berserker = 0;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0;
				}
				
				if (especialtimer > 0) {
					if (especialtimer > especialcooldown - 1 && movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
					especialtimer -= Time.deltaTime;
					clossestenemy.especial = true;
				}
				if (especialtimer < 0) {
					atacando = false;
					especialtimer = 0;
					clossestenemy.especial = false;
				}
				// Berserker cancels any knockdown time on every step it runs.
				if (Berserker > 0) {
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				
				if (Berserker < 0) {
					Berserker = 0;
				}
				
				if (jumpbacktimer > 0) {
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade("jumpBack", 0.3F);
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				
				if (jumpbacktimer < 0) {
					jumpbacktimer = 0;
				}
			}
		}
		// Knockback sits outside the control and destroyed checks, so it still pushes during hit
		// stun and death.
		if (movetoback > 0) {
			anim.Stop("dash_001");
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (movetoback < 0) {
			movetoback = 0;
		}
		
		// Free movement always goes along the facing direction. The turn toward the stick comes
		// further down.
		if (control == true && destroyed != true && atacando == false && invuneravel == 0 && pressed == false) {
			if (inattacktimer == 0 && dashantecipationtimer == 0) {
				if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0) {
					pressionaranalogico = true;
					release = 0;
					transform.Translate(Vector3.forward * speed * Time.deltaTime);
					anim.Stop("pose_001");
					anim.Stop("levantar");
					if (afterPP == 0) {
						anim.CrossFade("dash_001", 0.3F);
					}
				} else {
					pressionaranalogico = false;
				}
			}
		}
		
		// On the first step with the stick idle after moving, a 0.5-second slide starts. The latch
		// blocks a restart until the stick moves again.
		if (release == 0 && pressionaranalogico == false) {
			releasetimer = 0.5F;
			release = 1;
		}
		
		// During the slide, dashStopGround plays at triple speed unless a dash is active.
		if (inattacktimer == 0 && releasetimer > 0) {
			slideeefect.active = true;
			anim.Stop("dash_001");
			if (dashtimer == 0) {
				anim.CrossFade("dashStopGround", 0.3F);
				anim["dashStopGround"].speed = 3;
			}
			releasetimer -= Time.deltaTime;
		}
		
		if (releasetimer < 0) {
			slideeefect.active = false;
			releasetimer = 0;
		}
		
		if (control == true 
		&& destroyed == false 
		&& invuneravel == 0 
		&& inattacktimer == 0 
		&& movement != Vector3.zero) {
			transform.rotation = Quaternion.LookRotation(movement);
		}
		
		// The idle pose plays only when there is no input and every action timer is zero.
		if (movement == Vector3.zero 
		&& destroyed == false 
		&& invuneravel == 0 
		&& inattacktimer == 0 
		&& dashtimer == 0 
		&& kiblasttimer == 0 
		&& especialtimer == 0 
		&& combotimer == 0 
		&& releasetimer == 0) {
			anim.Stop("dash_001");
			anim.CrossFade("pose_001");
		}
	}
	
	/// <summary>
	/// Button presses and releases are read here because GetButtonDown and GetButtonUp hold for a
	/// single rendered frame, which FixedUpdate can miss.
	/// </summary>
	public virtual void  Update() {
		
		if (destroyed == false) {
			// A negative dashtimer makes FixedUpdate's cleanup end the dash on its next step.
			if (CrossPlatformInputManager.GetButtonUp("Dash")) {
				dashtimer = -0.1F;
				pressed1 = false;
			}
			if (CrossPlatformInputManager.GetButtonUp("Kiblast")) {
				pressed = false;
			}
			
			if (control && invuneravel == 0) {
				
				//DASH
				
				if (CrossPlatformInputManager.GetButtonDown("Dash")) {
					pressed1 = true;
					dashantecipationtimer = 0.3F;
				}
				
				// dashtimer is never counted down. Once set to dashcooldown, it lasts until a
				// release or empty energy drives it negative.
				if (dashtimer == 0 && energia > 0) {
					if (CrossPlatformInputManager.GetButton("Dash")) {
						dashtimer = dashcooldown;
					} else {
						pressed1 = false;
					}
				}
				
				//COMBO
				
				if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0) {
					
					// Because GetButton is also accepted, holding Attack starts a new combo each
					// time all three timers clear.
					if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")) {
						StartCoroutine("Combo");
					}
				}
				
				//KIBLAST
				
				if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20) {
					if (CrossPlatformInputManager.GetButton("Kiblast")) {
						charge = false;
						pressed = true;
						StartCoroutine("Kiblast");
					}
				}
				
				//ESPECIAL
				
				if (dashtimer == 0 && especialtimer == 0 && energia >= 50) {
					if (CrossPlatformInputManager.GetButtonDown("Especial")) {
						charge = false;
						StartCoroutine("Especial");
					}
				}
				
				//DEBUG
				
				if (CrossPlatformInputManager.GetButtonDown("Pause")) Debug.Break();
			}
		}
	}
	
	/// <summary>
	/// Unity runs this handler as a coroutine, so the punch branch can wait before finishing. The
	/// local hits count allows at most one damage branch per contact.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger) {
		
		int hits = 0;
		
		if (colliderTrigger.gameObject.tag == "DeadZone") {
			StartCoroutine("MenosVida");
		}
		
		if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit") {
			vida += 1;
		}
		
		if (invuneravel == 0) {
		    // ------ ataque combo inimigo
		    if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy") {
		        control = false;
		        combotimer = 0;
		        if (resistencia > 0) anim.CrossFade("Hit_001", 0.3F);
		        if (resistencia <= 0) {
		            anim.CrossFade("caidopreaction", 0.3F);
		            StartCoroutine("Groundeffect");
		        }
		        vida -= 1;
		        hits++;
		        // Control comes back one second after the hit, and only then are the guard damage
		        // and knockback applied.
		        yield return new WaitForSeconds(1.0F);
		        control = true;
		        resistencia -= 4;
		        movetoback = movetobackcooldown[0];
		    }
		
		    // ------ ataque kiblast inimigo
		    if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy") {
		        if (resistencia > 0) anim.CrossFade("Hit");
		        if (resistencia <= 0) {
		            anim.CrossFade("caidopreaction", 0.3F);
		            StartCoroutine("Groundeffect");
		        }
		        resistencia -= 1;
		        vida -= 1;
		        hits++;
		        movetoback = movetobackcooldown[0];
		    }
		
		    // ------ Destroyed Impulse
		    if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy") {
		        dashtimer = 0;
		        combotimer = 0;
		        especialtimer = 0;
		        kiblasttimer = 0;
		        kiblastCancelled = true;
		        scapetimer = 0;
		        pressed = false;
		        pressed1 = false;
		        dasheffectobj.active = false;
		        Berserker = 0;
		        if (resistencia > 0) {
		            anim.CrossFade("HitImpact", 0.3F);
		            StartCoroutine("Groundeffect");
		        }
		        resistencia -= 4;
		        vida -= 1;
		        hits++;
		        movetoback = movetobackcooldown[1];
		    }
		}
	}
	
	/// <summary>
	/// Four punches of 0.2 seconds each alternate right and left, followed by a 0.5-second tail. A
	/// punch is skipped if the fighter is destroyed or knocked down at that moment. The spawned
	/// comboObj is parented so it follows the fighter.
	/// </summary>
	public virtual IEnumerator Combo() {
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = default(int);
		if (control == true && invuneravel == 0) {
			GameObject combo = (Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject);
			(combo.transform as Transform).parent = transform;
		}
		
		for (int punch = 0; punch < 4; punch++) {
			if (this.destroyed != true && invuneravel == 0) {
				speedbody.active = false;
				if (punch == 0) {
					anim.Play("SocoR_001", PlayMode.StopSameLayer);
					anim["SocoR_001"].speed = 5;
					yield return new WaitForSeconds(0.1F);
					punchseffects[punch].active = true;
				}
				
				if (punch == 1) {
					anim.Play("SocoL_001", PlayMode.StopSameLayer);
					anim["SocoL_001"].speed = 5;
					yield return new WaitForSeconds(0.1F);
					punchseffects[punch].active = true;
				}
				
				if (punch == 2) {
					anim.Play("SocoR_001", PlayMode.StopSameLayer);
					anim["SocoR_001"].speed = 5;
					yield return new WaitForSeconds(0.1F);
					punchseffects[punch].active = true;
				}
				
				if (punch == 3) {
					anim.Play("SocoL_001", PlayMode.StopSameLayer);
					anim["SocoL_001"].speed = 5;
					yield return new WaitForSeconds(0.1F);
					punchseffects[punch].active = true;
				}
				
				yield return new WaitForSeconds(0.1F);
				punchseffects[punch].active = false;
				Debug.Log(randanim);
			}
		}
		
		speedbody.active = true;
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5F);
		atacando = false;
		wait = 0;
	}
	
	/// <summary>
	/// Four strikes spaced 0.2 seconds apart. The first is always SocoR because randanim starts at
	/// 0, and the rest are picked at random from four clips.
	/// </summary>
	public virtual IEnumerator Punchs() {
		combotimer = 0;
		int randanim = default(int);
		if (control == true && invuneravel == 0) {
			GameObject combo = (Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject);
			(combo.transform as Transform).parent = transform;
		}
		
		int punch = 0;
		
		while (punch < 4) {
			if (randanim == 0) {
				anim.CrossFade("SocoR");
				anim["SocoR"].speed = 5;
			}
			
			if (randanim == 1) {
				anim.CrossFade("SocoL");
				anim["SocoL"].speed = 5;
			}
			
			if (randanim == 2) {
				anim.CrossFade("ChuteR");
				anim["ChuteR"].speed = 5;
			}
			
			if (randanim == 3) {
				anim.CrossFade("ChuteL");
				anim["ChuteL"].speed = 5;
			}
			
			yield return new WaitForSeconds(0.2F);
			randanim = Random.Range(0, 4);
			punch++;
		}
		
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5F);
		atacando = false;
		wait = 0;
	}
	
	/// <summary>
	/// The projectile fires after the full kiblastcooldown and only if control and guard are intact
	/// and no special hit cancelled it. Energy is charged only when it fires.
	/// </summary>
	public virtual IEnumerator Kiblast() {
		anim.CrossFade("Kiblast", 0.3F);
		anim["Kiblast"].speed = 1;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		kiblastCancelled = false;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control == true && invuneravel == 0 && !kiblastCancelled) {
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	
	/// <summary>
	/// Berserker protects the fighter during the wind-up. After one second, the speed-line canvas
	/// effect and the special object fire and energy is spent.
	/// </summary>
	public virtual IEnumerator Especial() {
		especialObjAnim.active = true;
		Berserker = Berserkercooldown;
		anim.CrossFade("FinalFlash", 0.3F);
		anim["FinalFlash"].speed = 2;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1.0F);
		if (control == true && invuneravel == 0) {
			exCanvas.ExActive();
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = Random.Range(0, 4);
		especialObjAnim.active = false;
		wait = 0;
	}
	
	/// <summary>
	/// After a one-second wait, it fills Berserker and both timers with dashcooldown.
	/// </summary>
	public virtual IEnumerator Dash() {
		yield return new WaitForSeconds(1.0F);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	/// <summary>
	/// Ends the dash at once, spawns dashObj at the target point, and starts the afterPP glide.
	/// Dash state is cleared half a second later.
	/// </summary>
	public virtual IEnumerator AttackPunch() {
		pressed1 = false;
		dashtimer = 0;
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2;
		if (control == true && invuneravel == 0) {
			Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds(0.5F);
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}
	
	/// <summary>
	/// Removes the whole game object one second after being started.
	/// </summary>
	public virtual IEnumerator MenosVida() {
		yield return new WaitForSeconds(1.0F);
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Spawns the ground impact effect one second later, where the fighter then stands.
	/// </summary>
	public virtual IEnumerator Groundeffect() {
		yield return new WaitForSeconds(1.0F);
		Instantiate(groundeffect, transform.position, transform.rotation);
	}
	public virtual void Main() {}
}
