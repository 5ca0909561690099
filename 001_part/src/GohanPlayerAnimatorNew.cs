/*
 * Drives a player-controlled fighter: it reads cross-platform input, moves and turns this
 * transform, and runs the combo, dash, ki blast, special and reflect moves as coroutines that set
 * countdown timers. Update catches button presses and starts those coroutines, and FixedUpdate
 * counts the timers down each physics step. FixedUpdate also applies movement, energy regeneration
 * and knockback, and copies timers and flags into the CharacterAnimator component. Trigger
 * contacts with enemy attack objects lower vida and resistencia and start a knockback through
 * movetoback. Timers mean idle at exactly 0, so each countdown clamps a negative overshoot back to
 * 0.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class GohanPlayerAnimatorNew : MonoBehaviour
{
	public bool control;
	public bool atacando;

	public int vida;
	public float energia;
    public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Indices read here: 1 is a one-off ki blast cost, 2 is the dash drain per second, 3 is a
	/// one-off special cost.
	/// </summary>
	public int[] gastoEnergy ;

	public Transform Player;
	public Transform myTransform;
	public Animator anim;

	public float invuneravel, invunecooldown;
	public int resistencia,resistenciavalue;
	public float recomporresisttimer, resistenciacooldown;
//move
	public float speed,rotspeed, dashspeed;
	public GameObject target;
	public Transform targetray;
	public float raydist;
	public float inattacktimer;
	//ataque 
	public float combotimer,combocooldown;
	public GameObject comboObj;
	public float dashtimer,dashcooldown;
	public GameObject dashObj;
	public GameObject dasheffectobj;
	public float afterPP, afterPPcooldown;
	//ataque
	public float kiblasttimer,kiblastcooldown;
	public GameObject kiblastObj;
	//especial
	public float especialtimer,especialcooldown;
	public GameObject especialObj;
	public GameObject[] especialObjAnim;

	public float movetoback;
	/// <summary>
	/// Index 0 is the knockback length for punch and ki blast hits, index 1 for special hits.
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

	public float Berserker, Berserkercooldown;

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
	/// A 5 degree turn about Y; the dash sweep applies it 11 times, so its rays cover 0, 5, ... 50
	/// degrees from targetray.forward.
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
	public float clossestenemyTime;

	public int hits;

	public LayerMask layermask2;
	public GameObject[] attack;
	public float raydist2;
	/// <summary>
	/// Same 5 degree step, applied 20 times by the attack sweep in Update, so its rays fan out from
	/// 0 to 95 degrees.
	/// </summary>
	public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);

	public GameObject destroymagia,effect;
	public float reflecttime, reflectcooldown;
	public bool reflect;
	public GameObject[] reflectpoints;

	public GameObject groundSmokeSlide;

	public GameObject RockCrushHitImpact;
	public int callrockcrush;

	public bool caindo;
	public Vector3 caindoRotation;
	public int caidoDirection;
	/// <summary>
	/// Runs as a coroutine, finding the "ExCanvas" object, the "Player"-tagged object and named
	/// children under it. punchseffects needs at least 4 slots and reflectpoints at least 3, since
	/// they are filled by index. Control stays off for the first two seconds.
	/// </summary>
	public IEnumerator Start()
	{
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();

		energia = 100;
        delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = GetComponent<Animator>();
		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
		slideeefect = Player.transform.Find("effectslide").gameObject;
		if (speedbody == null)
			speedbody = Player.transform.Find("BodyNormal").gameObject;
		// Slots 2 and 3 reuse the same right and left objects as 0 and 1, so Combo's four hits
		// alternate right, left, right, left.
		punchseffects [0] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects [1] = Player.transform.Find ("Punchs1/PunchL").gameObject;
		punchseffects [2] = Player.transform.Find ("Punchs1/PunchR").gameObject;
		punchseffects [3] = Player.transform.Find ("Punchs1/PunchL").gameObject;
		punchseffects[0].active = false;
		punchseffects[1].active = false;

		reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
		reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
		reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;
		resistencia = resistenciavalue;
        destroyedObj.SetActive(false);
        dasheffectobj.SetActive(false);
		slideeefect.active = false;
		dashantecipationeffect.active = false;
      
		
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
    }
	public  void FixedUpdate()
	{
		bool ovj = true;
		// Values are pushed to the animator before this step's countdowns run, so it sees the
		// previous step's timers; slots 8 and 9 both get movetoback.
		GetComponent<CharacterAnimator>().timers [1] = combotimer;
		GetComponent<CharacterAnimator>().timers [2] = dashtimer;
		GetComponent<CharacterAnimator>().timers [3] = kiblasttimer;
		GetComponent<CharacterAnimator>().timers [4] = especialtimer;
		GetComponent<CharacterAnimator>().timers [5] = dashantecipationtimer;
		GetComponent<CharacterAnimator>().timers [6] = recomporresisttimer;
		GetComponent<CharacterAnimator>().timers [7] = movement.magnitude;
		GetComponent<CharacterAnimator>().analogicoprecionado = pressionaranalogico;
		GetComponent<CharacterAnimator>().timers [8] = movetoback;
		GetComponent<CharacterAnimator>().timers [9] = movetoback;
		GetComponent<CharacterAnimator>().dashprecionado = pressed1;
		GetComponent<CharacterAnimator>().kiblastprecionado = pressed;
		GetComponent<CharacterAnimator>().reflect = reflect;
        // Life and energy are written to PlayerPrefs on every physics step.
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);
		myTransform = transform;
		// Pins the height to -1.53 unless falling, when the fall code below tilts and moves the
		// body freely.
		if (!caindo) {
			this.transform.position=new Vector3(transform.position.x, -1.53f,transform.position.z);
		}
		Quaternion q7;
		// Zeroing the quaternion's x and z components leaves only a turn about Y.
		q7=this.transform.rotation;
		q7.z=0;
		this.transform.rotation=q7;
		Quaternion q6;
		q6=this.transform.rotation;
		q6.x=0;
		this.transform.rotation=q6;

		// caidoDirection latches on the first falling step: 1 tilts and moves forward when no
		// knockback is running, 2 tilts and moves backward during knockback or after destruction;
		// later steps keep that choice.
		if(caindo){
			control=false;
			caindoRotation. y = this.transform.rotation.y;
			caindoRotation. z = this.transform.rotation.z;
			if(movetoback==0){
				if(caidoDirection==0)					caidoDirection=1;
				if(caidoDirection==1){
					float x;
				x = Mathf.Lerp (this.transform.eulerAngles.x, caindoRotation.x, Time.deltaTime*speed/2);
				this.transform.eulerAngles = new Vector3 (x, this.transform.eulerAngles.y, this.transform.eulerAngles.z);
				this.transform.Translate(Vector3.forward * Time.deltaTime*speed);
				}
			}
			if(movetoback>0||destroyed==ovj){
				
				if(caidoDirection==0)					caidoDirection=2; if(caidoDirection==2){
					// Holding movetoback at 1 keeps the knockback push below running for the whole
					// backward fall.
					movetoback=1;
				float x;
				x = Mathf.LerpAngle (this.transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime*speed/2);
				this.transform.eulerAngles = new Vector3 (x, this.transform.eulerAngles.y, this.transform.eulerAngles.z);
				this.transform.Translate(Vector3.back * Time.deltaTime*speed);
				}
			}
		}

		Vector3 direction = targetray.forward;
		RaycastHit hit=new RaycastHit();
		// movement is scaled by deltaTime and speed, but it is only used for its direction in
		// LookRotation and its magnitude in animator slot 7.
		float x1 = CrossPlatformInputManager.GetAxis("Horizontal");
		float y = CrossPlatformInputManager.GetAxis("Vertical");
		movement = new Vector3(x1 * Time.deltaTime * speed, 0, y * Time.deltaTime * speed);

		var clossestenemy = GetComponent<clossestenemy>();
		// While the reflect window lasts, the reflect flag is on and the animator's combo slot is
		// forced to 0.
		if (reflecttime > 0) {
			reflecttime = reflecttime -Time.deltaTime	;
			reflect = true;
			GetComponent<CharacterAnimator>().timers [1] =	0;
		}
		if (reflecttime < 0) {
			reflecttime = 0;
			reflect = false;
		}
		// Regeneration: with charge off and energy below 100, a 3 second delay runs down, then
		// energy rises by 7.5 per second until it passes 100, which clamps it and turns charge
		// off. Example: from 40, the refill takes 3 + 60/7.5 = 11 seconds.
		if (!charge && energia < 100) {
            delaytocharge -= Time.deltaTime;
            if (delaytocharge < 0)
            {
                charge = true;
                delaytocharge = 3;
            }
        }
		if (charge)
			energia += Time.deltaTime * 15/2;
		if (energia > 100) {
			charge = false;
			energia = 100;
		}
		// The dash drains energy per second, so hitting 0 also lets go of the dash hold.
		if (energia < 0) {
			energia = 0;
			pressed1 = false;
		}

		// MenosVida destroys this object one second after life reaches 0.
		if (vida <= 0) {
			StartCoroutine (MenosVida ());
			destroyed = ovj;
		}
		if (vida >= 6) {
			vida = 6;
		}

		// Once destroyed, control is lost and the body slides backward at movetobackforce.
		if (destroyed) {
			control = false;
            destroyedObj.SetActive(true);
            transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (!destroyed) {
		  

			dist = Vector3.Distance(myTransform.position, Player.position);

			// Breaking below 0 resistance refills it, starts the recovery timer and grants
			// invunecooldown seconds of invulnerability.
			if (resistencia < 0) {
				Debug.Log ("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (recomporresisttimer > 0) {
				recomporresisttimer = recomporresisttimer -Time.deltaTime;
			}
			if (recomporresisttimer < 0) {
				recomporresisttimer = 0;
			}
			// Invulnerability clears atacando, and many actions below and in Update need
			// invuneravel to be exactly 0.
			if (invuneravel > 0) {
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0)
			{
				invuneravel  =0;
			}
			// After a power punch the body keeps drifting forward at a third of speed for
			// afterPPcooldown seconds.
			if (afterPP > 0) {
				transform.Translate (Vector3.forward*speed/3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if (afterPP < 0) {
				afterPP = 0;
			}
			if (control) {


				// inattacktimer, set by each attack coroutine, blocks walking, turning and
				// starting other attacks until it reaches 0.
				if (inattacktimer > 0)
					inattacktimer -= Time.deltaTime;
				if (inattacktimer < 0)
					inattacktimer = 0;

				// The combo lunges forward at speed/3; its countdown pauses while invulnerable.
				if (invuneravel == 0) {
					if (combotimer > 0) {
						transform.Translate (Vector3.forward*speed/3 * Time.deltaTime);
						combotimer -= Time.deltaTime;
					}
				}
				if (combotimer < 0)
					combotimer = 0;

				// During a ki blast the stick still aims the body, and clossestenemy.especial
				// stays on until the timer ends.
				if (kiblasttimer > 0) {
					if (movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation (movement);
					kiblasttimer -= Time.deltaTime;
				

					clossestenemy.especial = ovj;
				}
				if (kiblasttimer < 0) {
					atacando = false;
					kiblasttimer = 0;
					clossestenemy.especial = false;
				}
		
				if (dashantecipationtimer > 0) {
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = ovj;
				}
				if (dashantecipationtimer < 0) {
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
				// A held dash drains energy and refreshes Berserker, which keeps invulnerability
				// at 0. It moves forward at dashspeed and casts the 11-ray fan, and found limits
				// it to one AttackPunch per step.
				if (invuneravel == 0 && pressed1 == ovj) {
					if (dashtimer > 0) {
						
						energia -= Time.deltaTime*gastoEnergy[2];
						Berserker = Berserkercooldown;
						dasheffectobj.SetActive (ovj);
						transform.Translate(Vector3.forward * Time.deltaTime*dashspeed);

                        int found;

                        found = 0;
						posplayer = Player.position;
						newdist =	Vector3.Distance(transform.position, posplayer);
						for (int i = 0; i < 11; ++i) {
							Debug.DrawRay (targetray.position, direction * raydist, Color.green);
							if (found == 0&& Physics.Raycast (targetray.position, direction, out hit, raydist, layermask)) {
                                StartCoroutine(AttackPunch());
								found=1;
							}
							direction = (stepAngle) * direction;
						}
					}

					// AttackPunch runs up to its first yield at once and clears pressed1, so after
					// a hit this branch sets the stop value in the same step.
					if (pressed1 == false) {
			
						dashtimer = -0.1f;
					}
				}	

			}
			// A negative dashtimer is the stop signal from button release or a landed hit: it
			// clears Berserker, the dash effect and wait, then returns to idle.
			if (dashtimer < 0) {
				Berserker = 0;
				dasheffectobj.SetActive (false);
				wait = 0;
				dashtimer = 0;
			}

// For the first second of a special (clossestenemyTime set by Especial) the stick can still turn
// the body.
if (invuneravel == 0) {
				if (especialtimer > 0) {
					if (clossestenemyTime < 0) {
						clossestenemyTime = 0;
					}
					if (clossestenemyTime > 0) {
						clossestenemyTime -= Time.deltaTime;
						if (movement != Vector3.zero)
							transform.rotation = Quaternion.LookRotation (movement);
					}
					especialtimer -= Time.deltaTime;
					clossestenemy.especial = ovj;
				}
				if (especialtimer < 0) {
					atacando = false;
					especialtimer = 0;
					clossestenemy.especial = false;
				}
			}

			// While Berserker runs, invulnerability is forced to 0, and OnTriggerEnter ignores
			// punch and ki blast hits.
			if (Berserker > 0) {
				invuneravel = 0;
				Berserker -= Time.deltaTime;

			}
			if (Berserker < 0)
				Berserker = 0;

			if (jumpbacktimer > 0) {
				jumpbacktimer -= Time.deltaTime;
				transform.Translate (-Vector3.forward * Time.deltaTime*speed);
			}
			if (jumpbacktimer < 0)
				jumpbacktimer = 0;


			// Ki blast hold is released when energy drops below the 20 needed to fire.
			if (energia < 20 && pressed == ovj) {
				pressed = false;
			}

		}

		// Knockback pushes backward while movetoback is positive; the step it crosses below 0
		// clears the animator hit flags and rearms the rock crush effect.
		if (movetoback > 0) {
			movetoback -= Time.deltaTime;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (movetoback < 0) {
			movetoback = 0;	
			
			GetComponent<CharacterAnimator>().hit    =	false;
			GetComponent<CharacterAnimator>().hit1    =	false;
			GetComponent<CharacterAnimator>().hitImpact =	false;
			callrockcrush =	0;
		
		}
		// The rock crush impact spawns once per knockback, in its last 0.1 second, and
		// callrockcrush blocks repeats until the knockback ends. Example: with a 0.5 second
		// knockback it appears about 0.4 seconds in.
		if (callrockcrush == 0) {
			if (invuneravel <= 0) {
				
				if( movetoback > 0 &&movetoback < 0.1f){
				callrockcrush =	callrockcrush + 1;
				GameObject rockcrush	=	Instantiate (RockCrushHitImpact, transform.position, transform.rotation);
				rockcrush.transform.parent	=	transform;
				}
			}
		}



		// Walking moves along the current facing, which the turn at the end of this method points
		// along the stick, and only when no attack, anticipation, invulnerability or ki blast hold
		// is active.
		if (control && !destroyed && !atacando && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0) {
            if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0) {
				pressionaranalogico = ovj;
				release = 0;

					transform.Translate (Vector3.forward*speed * Time.deltaTime);
			} else {
				pressionaranalogico = false;
			}
			}



			// On the first idle step after the stick was pushed, a 0.5 second slide effect starts;
			// release stays 1 until the stick is pushed again.
			if (release == 0 && pressionaranalogico == false) {
				releasetimer = 0.5f;
				release = 1;
				
			}
				
			if (inattacktimer == 0 && releasetimer > 0) {
				slideeefect.active = ovj;
				releasetimer -= Time.deltaTime;
			}
			if (releasetimer < 0) {
				slideeefect.active = false;
				releasetimer = 0;
			}

			if (control && !destroyed && invuneravel == 0 && inattacktimer == 0) {
				if (movement != Vector3.zero) {
					transform.rotation = Quaternion.LookRotation (movement);
				}
			}
	}

	/// <summary>
	/// Button down and up events are read here, per frame, since they last only for the frame they
	/// happen and a physics step can miss them.
	/// </summary>
	public  void Update()
    {
		Vector3 direction = targetray.forward;
		RaycastHit hit=new RaycastHit();

		// Releasing Kiblast ends the hold even without control.
		if (CrossPlatformInputManager.GetButtonUp("Kiblast")) {
			pressed = false;
		}

		if (control && !destroyed && invuneravel == 0) {
			// Releasing Dash sends the negative stop value that FixedUpdate acts on.
			if (CrossPlatformInputManager.GetButtonUp("Dash")) {
				
				dashtimer = -0.1f;
				pressed1 = false;
			}














			// Pressing Dash starts a 0.3 second anticipation, which blocks walking in FixedUpdate.
			if (invuneravel == 0 && CrossPlatformInputManager.GetButtonDown("Dash")) {
				
				pressed1 = true;
				dashantecipationtimer = 0.3f;
			}


			// The dash timer starts only while Dash is held with nothing else running and energy
			// above 0; otherwise the hold flag is dropped.
			if (dashtimer == 0 && inattacktimer == 0 && !(energia <= 0)) {
				if (CrossPlatformInputManager.GetButton ("Dash")) {
					dashtimer = dashcooldown;
				} else
					pressed1 = false;
			}
			// With the combo idle, an attack press first sweeps 20 rays on layermask2; the first
			// object hit goes to Reflect. That sets reflecttime, so the combo check below is
			// skipped that frame.
			if (combotimer == 0) {
				if (CrossPlatformInputManager.GetButtonDown ("Attack") || CrossPlatformInputManager.GetButton ("Attack")) {
					
					int q7;

					q7 = 0;
					for (int  i = 0; i < 20; ++i) {
						Debug.DrawRay (targetray.position, direction * raydist2, Color.green);
						if (q7 == 0&& Physics.Raycast (targetray.position, direction, out hit, raydist2, layermask2)) {
							destroymagia = hit.transform.gameObject;
							Reflect ();
							q7=1;
						}
						direction = (stepAngle2) * direction;
					}

				}
			}
	 if (reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0) {
					if (CrossPlatformInputManager.GetButtonDown ("Attack") || CrossPlatformInputManager.GetButton ("Attack")) {
			
					StartCoroutine (Combo ());
			}
					}

			// A held Kiblast fires when energy is at least 20; turning charge off restarts the
			// regeneration delay.
			if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && !(energia < 20)) {
				if (CrossPlatformInputManager.GetButton ("Kiblast")) {
					charge = false;
					pressed = true;
					StartCoroutine (Kiblast ());
				}
			}

			// A special needs at least 50 energy and a fresh press, not a hold.
			if (dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && !(energia < 50)) {
				if (CrossPlatformInputManager.GetButtonDown ("Especial")) {
					charge = false;
					StartCoroutine (Especial ());
				}
			}



			// Debug.Break pauses the editor.
			if (CrossPlatformInputManager.GetButtonDown ("Pause")) {
				Debug.Break ();
			}
		}
       
	}
     

	/// <summary>
	/// Written as a coroutine so it can clear hits after a short wait; hits lets only one contact
	/// count within that 0.05 seconds.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		if (colliderTrigger.gameObject.tag == "DeadZone") {
			StartCoroutine (MenosVida ());
			caindo = true;
		}
	
		// Life goes up by 2; FixedUpdate caps it at 6.
		if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit") {
			vida += 2;
		}

		if (invuneravel == 0) {

			// Punch hits are ignored during Berserker or scape. The ground effect only starts if
			// resistance was already used up. Example: resistencia 6 goes to 2, then -2, and
			// FixedUpdate then refills it and grants invulnerability.
			if (Berserker == 0 && scapetimer == 0)
			{
				if (hits == 0 &&colliderTrigger.gameObject.name == "ImpulsePunchEnemy") {
					control = false;
					combotimer = 0;
				
						if (resistencia <= 0) {
							StartCoroutine (Groundeffect ());
						}
						vida -= 1;
					hits += 1;
					GetComponent<CharacterAnimator>().hit1 =    true;
						control = true;
						resistencia -= 4;
					movetoback = movetobackcooldown [0];
					GameObject smokeeffect1 = Instantiate (groundSmokeSlide, transform.position, transform.rotation) as GameObject;

				}
			}
			if (Berserker == 0 && scapetimer == 0)
			{
				// A ki blast hit costs 1 resistance and 1 life and uses the shorter knockback.
				if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy") {
				
					if (resistencia <= 0) {
						StartCoroutine (Groundeffect ());
					}

					resistencia -= 1;
					vida -= 1;
					hits += 1;
					GetComponent<CharacterAnimator>().hit =    true;
					
					movetoback = movetobackcooldown [0];
				}
			}

			// A special hit ignores Berserker and scape and cancels every attack timer, hold and
			// dash effect. The ground effect starts here only while resistance is still positive,
			// but the 4 point loss applies on every such hit.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy") {
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				pressed = false;
				pressed1 = false;
				dasheffectobj.SetActive (false);
				Berserker = 0;
				if (resistencia > 0)
					StartCoroutine (Groundeffect ());
					resistencia -= 4;
				vida -= 1;
				hits += 1;
				GetComponent<CharacterAnimator>().hitImpact =    true;
				movetoback = movetobackcooldown [1];
			}

		}

		yield return new WaitForSeconds(0.05f);
			hits = 0;
	}

	/// <summary>
	/// Locks attacks for combocooldown, spawns comboObj as a child and shows each of the four punch
	/// effects for 0.1 seconds after a 0.1 second gap. Hits are skipped while destroyed or
	/// invulnerable. The body effect is hidden throughout, and the coroutine clears atacando 0.5
	/// seconds later.
	/// </summary>
	public IEnumerator Combo()
	{
		combotimer = combocooldown;
		inattacktimer = combotimer;
        int randanim;
        randanim = 0;
        if (control && invuneravel == 0) {
    
            GameObject combo;
            combo = (GameObject)Instantiate(comboObj, transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }

		for (int  i = 0; i < 4; ++i) {
			if (!destroyed && invuneravel == 0) {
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
				punchseffects [i].active = false;
               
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
	/// Clears the combo timer, spawns comboObj at the target, waits four 0.2 second steps and then
	/// clears atacando after 0.5 seconds.
	/// </summary>
	public IEnumerator Punchs()
	{
		
		combotimer = 0;
		int randanim;
		randanim = 0;
        if (control && invuneravel == 0) {
            
            GameObject combo;
            combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }

		for (int  i = 0; i < 4; ++i) {
			yield return new WaitForSeconds(0.2f);
			randanim = Random.Range (0, 4);

		}
		randomattack = Random.Range (0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}





	/// <summary>
	/// Blocks other attacks for kiblastcooldown, then spawns the projectile and charges
	/// gastoEnergy[1], but only if control is still on and not invulnerable.
	/// </summary>
	public IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;

        yield return new WaitForSeconds(kiblastcooldown);
        

        if (control && invuneravel == 0) {
			
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation );
            energia -= gastoEnergy[1];
		}
        randomattack = Random.Range(0, 4);
        wait = 0;
	}

	/// <summary>
	/// Starts Berserker and the special timers, waits a 1 second windup, then triggers the canvas
	/// effect, spawns the special at the target and charges gastoEnergy[3], again only with control
	/// and no invulnerability.
	/// </summary>
	public IEnumerator Especial()
	{
		clossestenemyTime = 1;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);

        if (control && invuneravel == 0) {
            exCanvas.ExActive();
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[3];
		}
        randomattack = Random.Range(0, 4);
        wait = 0;
    }

	/// <summary>
	/// After a 1 second wait, starts Berserker and sets the dash and attack lock timers.
	/// </summary>
	public IEnumerator Dash()
	{
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;

	}

	/// <summary>
	/// Started from the dash ray hit; everything before the yield runs in that same physics step,
	/// ending the dash. The powerPunch animator flag stays on for 0.5 seconds while afterPP drifts
	/// the body forward.
	/// </summary>
	public IEnumerator AttackPunch()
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
		dasheffectobj.SetActive (false);
		randomattack = Random.Range (0, 4);
       
    }

	public IEnumerator MenosVida()
	{
		yield return new WaitForSeconds(1);
		Destroy (gameObject);
	}

	public IEnumerator Groundeffect() {
		yield return new WaitForSeconds(1);
		Instantiate (groundeffect, transform.position, transform.rotation);
	}

	/// <summary>
	/// Enables TransformationControl, then clears the animator's chargeRelease flag 0.3 seconds
	/// later.
	/// </summary>
	public IEnumerator Transformation() {
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
	}

	/// <summary>
	/// Turns to face against the incoming object's forward direction. Its BoxCollider is disabled
	/// first, since Destroy only removes it at the end of the frame. A copy of attack[1] spawns at
	/// one of the three reflect points, because Random.Range with ints never returns 3.
	/// </summary>
	public void Reflect(){
		reflecttime = reflectcooldown;
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider> ().enabled = false;
		Destroy (destroymagia);
        int x;
        x = Random.Range(0, 3);
        Instantiate(attack[1], reflectpoints[x].transform.position, reflectpoints[x].transform.rotation);







	}


}
