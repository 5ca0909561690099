/*
 * Drives a fighting character from cross-platform input. Update turns button presses into actions
 * by setting timers and starting coroutines for combo, ki blast, special, reflect and dash.
 * FixedUpdate ticks those timers down to zero and moves, turns, grounds and knocks back the
 * character while they run. Each step it also copies timers and button flags into the
 * CharacterAnimator on the same object and writes Vida and Energia to PlayerPrefs. Trigger hits
 * lower vida and resistencia and start knockback through movetoback. Start finds effect objects
 * under the object tagged Player and blocks input for two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[ System.Serializable]
public class KuririnPlayerAnimatorNew:MonoBehaviour {
	/// <summary>
	/// While false, Update ignores actions and FixedUpdate skips timers, movement and facing; Start
	/// holds it false for two seconds, and falling clears it every step.
	/// </summary>
	public bool control;
	/// <summary>
	/// While true, analog movement in FixedUpdate is blocked; coroutines and invulnerability clear
	/// it.
	/// </summary>
	public bool atacando;
	/// <summary>
	/// Capped at 6 each physics step; at zero or below the character is destroyed.
	/// </summary>
	public  int vida;
	/// <summary>
	/// Kept between 0 and 100; it regenerates at 7.5 per second once charge is set.
	/// </summary>
	public  float energia;
	/// <summary>
	/// Seconds without charging, counted only while below 100, before regeneration starts; reset to
	/// 3.
	/// </summary>
	public  float delaytocharge;
	public  bool charge;
	/// <summary>
	/// Index 1 is the cost per ki blast, 2 the dash drain per second, 3 the cost per special, so at
	/// least four entries are needed.
	/// </summary>
	public  int[] gastoEnergy;
	public  Transform Player;
	public  Transform myTransform;
	public  Animator anim;
	/// <summary>
	/// Stun time: while above zero, actions, movement, facing and trigger hits are ignored;
	/// Berserker forces it back to zero.
	/// </summary>
	public  float invuneravel;
	public  float invunecooldown;
	/// <summary>
	/// Lowered by hits; once it drops below zero FixedUpdate refills it from resistenciavalue and
	/// sets invuneravel to invunecooldown.
	/// </summary>
	public  int resistencia;
	public  int resistenciavalue;
	public  float recomporresisttimer;
	public  float resistenciacooldown;
	public  float speed;
	public  float rotspeed;
	public  float dashspeed;
	public  GameObject target;
	public  Transform targetray;
	public  float raydist;
	/// <summary>
	/// While above zero, movement, facing and new actions are blocked; each action coroutine sets
	/// it to its own length.
	/// </summary>
	public  float inattacktimer;
	public  float combotimer;
	public  float combocooldown;
	public  GameObject comboObj;
	public  float dashtimer;
	public  float dashcooldown;
	public  GameObject dashObj;
	public  GameObject dasheffectobj;
	public  float afterPP;
	public  float afterPPcooldown;
	public  float kiblasttimer;
	public  float kiblastcooldown;
	public  GameObject kiblastObj;
	public  float especialtimer;
	public  float especialcooldown;
	public  GameObject especialObj;
	public  GameObject[] especialObjAnim;
	/// <summary>
	/// Knockback time: while above zero the character is pushed back at movetobackforce;
	/// movetobackcooldown[0] is used for punch and ki blast hits, [1] for special hits.
	/// </summary>
	public  float movetoback;
	public  float[] movetobackcooldown;
	public  float movetobackforce;
	public  float rodaraocolidirTime;
	public  float rodaraocolidirCooldown;
	public  float atacipationactiontime;
	public  float[] atacipationactioncooldown;
	public  int wait;
	public  float scapetimer;
	public  float scapecooldown;
	public  float jumpbacktimer;
	public  float jumpbackcooldown;
	public  float slide;
	public  float slidecooldown;
	/// <summary>
	/// While above zero, punch and ki blast hits are ignored and invuneravel is forced to zero.
	/// </summary>
	public  float Berserker;
	public  float Berserkercooldown;
	public  bool destroyed;
	public  GameObject destroyedObj;
	public  float dist;
	public  float distMax;
	public  float distMin;
	public  bool pressed;
	public  bool pressed1;
	public  int randomattack;
	public  LayerMask layermask;
	/// <summary>
	/// Each ray in the dash fan turns 5 degrees from the one before, so its 11 rays cover 0 to 50
	/// degrees from targetray.forward.
	/// </summary>
	public  Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	/// <summary>
	/// Turns the attack fan the same way, so its 20 rays cover 0 to 95 degrees.
	/// </summary>
	public  Quaternion stepAngle2  = Quaternion.AngleAxis(5, Vector3.up);
	public  Vector3 InitialRotaion;
	public  Vector3 poss;
	public  Vector3 pointtomove;
	public  float disttopoint;
	public  float rot;
	public  Vector3 posplayer;
	public  float newdist;
	public  Vector3 movement;
	public  GameObject groundeffect;
	/// <summary>
	/// Needs four entries; Start points slots 0 and 2 at PunchR and slots 1 and 3 at PunchL.
	/// </summary>
	public  GameObject[] punchseffects;
	public  GameObject speedbody;
	public  bool pressionaranalogico;
	public  float releasetimer;
	public  int release;
	public  GameObject slideeefect;
	public  float dashantecipationtimer;
	public  int dashantecipation;
	public  GameObject dashantecipationeffect;
	public  GameObject morteControll;
	public  ExSpeedLines exCanvas;
	public  float clossestenemyTime;
	public  int hits;
	public  LayerMask layermask2;
	public  GameObject[] attack;
	public  float raydist2;
	public  GameObject destroymagia;
	public  GameObject effect;
	public  float reflecttime;
	public  float reflectcooldown;
	public  bool reflect;
	/// <summary>
	/// Three spawn points, Left, Right and Front, picked at random by Reflect.
	/// </summary>
	public  GameObject[] reflectpoints;
	public  GameObject groundSmokeSlide;
	public  GameObject RockCrushHitImpact;
	public  int callrockcrush;
	/// <summary>
	/// Set by a DeadZone trigger; it stops the ground clamp and runs the fall motion.
	/// </summary>
	public  bool caindo;
	public  Vector3 caindoRotation;
	/// <summary>
	/// 0 means undecided, 1 falling forward, 2 falling backward; once chosen it stays for the fall.
	/// </summary>
	public  int caidoDirection;
//Codigo

	public virtual  IEnumerator Start() {
		// Find returns null if ExCanvas, Player or any child path is missing, so the following
		// lines would then throw.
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
		if( speedbody == null) speedbody = Player.transform.Find("BodyNormal").gameObject;
		// Only the first two slots are hidden here; slots 2 and 3 are the same objects.
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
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
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		// Input stays off during the two-second wait, then the coroutine ends.
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
		yield break;
	}

	/// <summary>
	/// Order matters: the animator copy and PlayerPrefs come first, then ground clamp and fall,
	/// timer ticks, knockback, movement and finally facing.
	/// </summary>
	public virtual  void FixedUpdate() {
		// The reflect block below overwrites timers[1] with zero later in the same step; slots 8
		// and 9 both carry movetoback.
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
		PlayerPrefs.SetInt("Vida",vida);
		PlayerPrefs.SetFloat("Energia",energia);
		myTransform = transform;
		// Pins the height to -1.53 unless falling.
		if( caindo == false)
		{
			float groundHeight = -1.53f;
			Vector3 groundedPosition = transform.position;
			groundedPosition.y = groundHeight;
			transform.position = groundedPosition;
		}
		// Zeroing the x and z quaternion components strips pitch and roll and leaves yaw.
		Quaternion rotationZ = transform.rotation;
		rotationZ.z = 0;
		transform.rotation = rotationZ;
		Quaternion rotationX = transform.rotation;
		rotationX.x = 0;
		transform.rotation = rotationX;
		if( caindo == true)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			// Without knockback the fall tilts toward caindoRotation.x and moves forward.
			if( movetoback == 0)
			{
				if( caidoDirection == 0)
				{
					caidoDirection = 1;
				}
				if( caidoDirection == 1)
				{
					float fallAngle = Mathf.Lerp(transform.eulerAngles.x,caindoRotation.x,Time.deltaTime * speed / 2);
					Vector3 fallEuler = transform.eulerAngles;
					fallEuler.x = fallAngle;
					transform.eulerAngles = fallEuler;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if( movetoback > 0 || destroyed == true)
			{
				if( caidoDirection == 0)
				{
					caidoDirection = 2;
				}
				if( caidoDirection == 2)
				{
					// Pinning movetoback at 1 keeps the knockback block below pushing back each
					// step as well.
					movetoback = 1;
					float fallAngle = Mathf.LerpAngle(transform.eulerAngles.x,-caindoRotation.x,Time.deltaTime * speed / 2);
					Vector3 fallEuler = transform.eulerAngles;
					fallEuler.x = fallAngle;
					transform.eulerAngles = fallEuler;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}
		Vector3 rayDirection = targetray.forward;
		RaycastHit hit = default(RaycastHit);
		float horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
		float vertical = CrossPlatformInputManager.GetAxis("Vertical");
		// Scaled by deltaTime and speed; only its direction and magnitude are used, for facing and
		// for the animator.
		movement = new Vector3(horizontal * Time.deltaTime * speed,0,vertical * Time.deltaTime * speed);
		clossestenemy closestEnemy = GetComponent<clossestenemy>();
// Se tem tempo de refletir 
		if( reflecttime > 0)
		{
			reflecttime = reflecttime - Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator>().timers[1] = 0;
		}
		if( reflecttime < 0)
		{
			reflecttime = 0;
			reflect = false;
		}
// Se o jogador não estiver recarregando a barra de energia 
		if( charge == false && energia < 100)
		{
			delaytocharge = delaytocharge - Time.deltaTime;
		}
		if( delaytocharge < 0)
		{
			charge = true;
			delaytocharge = 3;
		}
// Se estiver carregando energia 
		if( charge == true) energia += Time.deltaTime * 15 / 2;
// Se energia chagar no seu limite 
		if( energia > 100)
		{
			charge = false;
			energia = 100;
		}
// Se energia ficar restrita 
		if( energia < 0)
		{
			energia = 0;
			pressed1 = false;
		}
		// A new MenosVida starts on every step this holds; the first to finish destroys the object
		// a second later.
		if( vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}
// Se Vida for maior que 6 
		if( vida > 6) vida = 6;
// Coisas que aconteceram quando o Player foi destruido 
		if( destroyed == true)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if( !destroyed)
		{
			dist = Vector3.Distance(myTransform.position,Player.position);
			// Guard break: resistencia refills, recovery time starts, and the stun blocks actions
			// and trigger hits.
			if( resistencia < 0)
			{
				Debug.Log(("aaaaaa"));
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if( recomporresisttimer > 0)
			{
				recomporresisttimer -= Time.deltaTime;
			}
			if( recomporresisttimer < 0)
			{
				recomporresisttimer = 0;
			}
			if( invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if( invuneravel < 0)
			{
				invuneravel = 0;
			}
			// After a power punch the character drifts forward at a third of speed.
			if( afterPP > 0)
			{
				transform.Translate (Vector3.forward * (speed/3) * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if( afterPP < 0)
			{
				afterPP = 0;
			}
			if( control == true)
			{
				if( inattacktimer > 0) inattacktimer -= Time.deltaTime;
				if( inattacktimer < 0) inattacktimer = 0;
				// Each combo drifts forward at a third of speed and pauses while stunned.
				if( invuneravel == 0 && combotimer > 0)
				{
					transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				if( combotimer < 0) combotimer = 0;
				// During a ki blast the stick only turns the character, and closestEnemy.especial
				// stays on.
				if( kiblasttimer > 0)
				{
					if( movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
					kiblasttimer -= Time.deltaTime;
					closestEnemy.especial = true;
				}
				if( kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
					closestEnemy.especial = false;
				}
				if( dashantecipationtimer > 0)
				{
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if( dashantecipationtimer < 0)
				{
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
				// The dash moves only after the 0.3 second anticipation ends, drains
				// gastoEnergy[2] per second and refreshes Berserker each step. One fan of rays is
				// cast; the first hit on layermask starts AttackPunch, and hitFound keeps it to
				// one per step.
				if( invuneravel == 0 && pressed1 == true && dashtimer > 0 && dashantecipationtimer == 0)
				{
					energia -= Time.deltaTime * gastoEnergy[2];
					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					int hitFound = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position,posplayer);
					int rayIndex = 0;
					while( rayIndex < 11)
					{
						Debug.DrawRay(targetray.position,rayDirection * raydist,Color.green);
						if( hitFound == 0 && Physics.Raycast(targetray.position,rayDirection,out hit,raydist,layermask.value))
						{
							StartCoroutine(AttackPunch());
							hitFound = 1;
						}
						rayDirection = stepAngle * rayDirection;
						rayIndex++;
					}
				}
				// Setting dashtimer to -0.1 instead of 0 routes it through the < 0 branch below,
				// which clears the dash effect and Berserker.
				// It waits while a special runs, which keeps its Berserker.
				if( pressed1 == false && especialtimer == 0)
				{
					dashtimer = -0.1f;
				}
				if( dashtimer < 0)
				{
					Berserker = 0;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0;
				}
				// For the first second of a special, set by Especial, the stick can turn the
				// character.
				if( especialtimer > 0)
				{
					if( clossestenemyTime < 0)
					{
						clossestenemyTime = 0;
					}
					if( clossestenemyTime > 0)
					{
						clossestenemyTime -= Time.deltaTime;
						if( movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
					}
					especialtimer -= Time.deltaTime;
					closestEnemy.especial = true;
				}
				if( especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
					closestEnemy.especial = false;
				}
				// Berserker wipes any stun each step, so hits during a dash or special do not lock
				// input.
				if( Berserker > 0)
				{
					invuneravel = 0;
					Berserker = Berserker - Time.deltaTime;
				}
				if( Berserker < 0) Berserker = 0;
				if( jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if( jumpbacktimer < 0) jumpbacktimer = 0;
				// Stops a held ki blast once energy falls under 20.
				if( energia < 20 && pressed == true) pressed = false;
			}
		}
		// Knockback runs even without control and after destruction.
		if( movetoback > 0)
		{
			movetoback = movetoback - Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		// When knockback ends, the animator hit flags are cleared and callrockcrush is rearmed.
		if( movetoback < 0)
		{
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
			callrockcrush = 0;
		}
		// Spawns one rock crush per knockback during its last 0.1 seconds, only while stunned,
		// parented so it moves with the character.
		if( callrockcrush == 0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.10f)
		{
			callrockcrush++;
			GameObject rockCrush = (GameObject)Instantiate(RockCrushHitImpact,transform.position,transform.rotation);
			rockCrush.transform.parent = transform;
		}
		// Moves forward along the current facing; the last line of this method turns that facing
		// toward the stick.
		if( control == true && destroyed == false && atacando == false && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0)
		{
			if( CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
			{
				pressionaranalogico = true;
				release = 0;
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
			}
			else
			{
				pressionaranalogico = false;
			}
		}
		// On the first step after the stick is released, a 0.5 second slide window opens; release
		// set to 1 keeps it to once per release.
		if( release == 0 && pressionaranalogico == false)
		{
			releasetimer = 0.5f;
			release = 1;
		}
		// The slide effect shows only outside an attack.
		if( inattacktimer == 0 && releasetimer > 0)
		{
			slideeefect.active = true;
			releasetimer -= Time.deltaTime;
		}
		if( releasetimer < 0)
		{
			slideeefect.active = false;
			releasetimer = 0;
		}
		if( control == true && destroyed == false && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
	}

	/// <summary>
	/// Button edges are read here because GetButtonDown and GetButtonUp are per-frame values that a
	/// physics step can miss.
	/// </summary>
	public virtual  void Update() {
		Vector3 rayDirection = targetray.forward;
		RaycastHit hit = new RaycastHit();
		if( CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			pressed = false;
		}
		// Releasing Dash sets dashtimer to -0.1, so FixedUpdate's below-zero branch clears the
		// dash effect and Berserker.
		if( CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			dashtimer = -0.1f;
			pressed1 = false;
		}
// Botao ação
		if( control == true && destroyed == false && invuneravel == 0)
		{
			if( CrossPlatformInputManager.GetButtonUp("Kiblast"))
			{
				pressed = false;
			}
			// A press starts the 0.3 second anticipation before the dash moves.
			if( invuneravel == 0 && CrossPlatformInputManager.GetButtonDown("Dash"))
			{
				pressed1 = true;
				dashantecipationtimer = 0.3f;
			}
			// FixedUpdate never counts dashtimer down, so a dash lasts while Dash is held and
			// energy remains. It ends on release, on empty energy, or when AttackPunch hits.
			if( dashtimer == 0 && inattacktimer == 0 && energia > 0)
			{
				if( CrossPlatformInputManager.GetButton("Dash"))
				{
					dashtimer = dashcooldown;
				}
				else
				{
					pressed1 = false;
				}
			}
			// Casts a fan of 20 rays against layermask2; the first hit object is reflected.
			if( combotimer == 0)
			{
				if( CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
				{
					int hitFound = 0;
					int rayIndex = 0;
					while( rayIndex < 20)
					{
						Debug.DrawRay(targetray.position,rayDirection * raydist2,Color.green);
						if( hitFound == 0 && Physics.Raycast(targetray.position,rayDirection,out hit,raydist2,layermask2.value))
						{
							destroymagia = hit.transform.gameObject;
							Reflect();
							hitFound = 1;
						}
						rayDirection = stepAngle2 * rayDirection;
						rayIndex++;
					}
				}
			}
			// A reflect in this frame has already set reflecttime, so the same press does not also
			// start a combo.
			if( reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
			{
				if( CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
				{
					StartCoroutine(Combo());
				}
			}
			// Holding the button starts only one ki blast per cooldown, because Kiblast sets
			// kiblasttimer at once.
			if( dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20)
			{
				if( CrossPlatformInputManager.GetButton("Kiblast"))
				{
					charge = false;
					pressed = true;
					StartCoroutine(Kiblast());
				}
			}
			// Needs 50 energy and a fresh press.
			if( dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && energia >= 50)
			{
				if( CrossPlatformInputManager.GetButtonDown("Especial"))
				{
					charge = false;
					StartCoroutine(Especial());
				}
			}
			if( CrossPlatformInputManager.GetButtonDown("Pause"))
			{
				Debug.Break();
			}
		}
	}

	/// <summary>
	/// hits works as a 0.05 second guard, so several hit triggers arriving together cost only one
	/// hit.
	/// </summary>
	public virtual  IEnumerator OnTriggerEnter(Collider colliderTrigger) {
		if( colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
			caindo = true;
		}
// Se o sistema de colis o for velocidade ou ataque 
		if( hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
		{
			vida = vida + 2;
		}
		if( invuneravel == 0)
		{
			// The ground effect plays only if resistencia was already at or below zero before this
			// hit. Example with resistenciavalue 8: the third punch takes it from 0 to -4, which
			// triggers the guard break.
			if( Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
			{
				control = false;
				combotimer = 0;
				if( resistencia <= 0)
				{
					StartCoroutine(Groundeffect());
				}
				vida = vida - 1;
				hits = hits + 1;
				GetComponent<CharacterAnimator>().hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				Instantiate(groundSmokeSlide,transform.position,transform.rotation);
			}
			if( Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
			{
				if( resistencia <= 0)
				{
					StartCoroutine(Groundeffect());
				}
				resistencia = resistencia - 1;
				vida = vida - 1;
				hits = hits + 1;
				GetComponent<CharacterAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// Special hits ignore Berserker and scapetimer, cancel all actions and push back with
			// movetobackcooldown[1]; here the ground effect plays while resistencia is above zero.
			if( hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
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
				if( resistencia > 0)
				{
					StartCoroutine(Groundeffect());
				}
				resistencia = resistencia - 4;
				vida = vida - 1;
				hits = hits + 1;
				GetComponent<CharacterAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}
		// After 0.05 seconds new hits are accepted again.
		yield return new WaitForSeconds(0.05f);
		hits = 0;
	}

	/// <summary>
	/// Sets combotimer and inattacktimer to combocooldown, then shows four punch effects for 0.1
	/// seconds each after a 0.1 second wait, about 0.8 seconds in all. Punches are skipped while
	/// destroyed or stunned.
	/// </summary>
	public virtual  IEnumerator Combo() {
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = 0;
		if( control == true &&  invuneravel == 0)
		{
			GameObject combo = (GameObject)Instantiate(comboObj,transform.position,target.transform.rotation);
			combo.transform.parent = transform;
		}
		int punchIndex = 0;
		while( punchIndex < 4)
		{
			if( destroyed == false &&  invuneravel == 0)
			{
				speedbody.active = false;
				if( punchIndex == 0)
				{
					// Slots 0 and 2, and slots 1 and 3, are the same objects, so each fist flashes
					// twice.
					yield return new WaitForSeconds (0.1f);
					punchseffects[punchIndex].active = true;
				}
				if( punchIndex == 1)
				{
					yield return new WaitForSeconds (0.1f);
					punchseffects[punchIndex].active = true;
				}
				if( punchIndex == 2)
				{
					yield return new WaitForSeconds (0.1f);
					punchseffects[punchIndex].active = true;
				}
				if( punchIndex == 3)
				{
					yield return new WaitForSeconds (0.1f);
					punchseffects[punchIndex].active = true;
				}
				yield return new WaitForSeconds (0.1f);
				punchseffects[punchIndex].active = false;
				Debug.Log (randanim);
			}
			punchIndex++;
		}
		// Restores the body after the punches, then waits 0.5 seconds before clearing atacando.
		speedbody.active = true;
		randomattack = Random.Range (0,4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
		yield break;
	}

	/// <summary>
	/// Clears combotimer, spawns comboObj at the target and waits four times 0.2 seconds before
	/// resetting the attack state.
	/// </summary>
	public virtual  IEnumerator Punchs() {
		combotimer = 0;
		int randanim = 0;
		if(control && invuneravel == 0)
		{
			GameObject combo = (GameObject)Instantiate(comboObj,target.transform.position,target.transform.rotation);
			combo.transform.parent = transform;
		}
		int i = 0;
		while( i < 4)
		{
			yield return new WaitForSeconds(0.2f);
			randanim = Random.Range(0,4);
			i++;
		}
		randomattack = Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
		yield break;
	}

	/// <summary>
	/// Setting both timers before the wait keeps Update from starting another; the blast and its
	/// energy cost apply only if the character can still act when the wait ends.
	/// </summary>
	public virtual  IEnumerator Kiblast() {
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control && invuneravel == 0)
		{
			Instantiate(kiblastObj,target.transform.position,target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = Random.Range(0,4);
		wait = 0;
		yield break;
	}

	/// <summary>
	/// Berserker and clossestenemyTime give protection and steering during the 0.8 second windup;
	/// energy is charged only if the special actually fires.
	/// </summary>
	public virtual  IEnumerator Especial() {
		clossestenemyTime = 1;
		especialObjAnim[0].active = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(0.8f);
		if(control && invuneravel == 0)
		{
			exCanvas.ExActive();
			Instantiate(especialObj,target.transform.position,target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = Random.Range(0,4);
		especialObjAnim[0].active = false;
		wait = 0;
		yield break;
	}

	/// <summary>
	/// After one second, puts the dash state in place: Berserker, dashtimer and inattacktimer.
	/// </summary>
	public virtual  IEnumerator Dash() {
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
		yield break;
	}

	/// <summary>
	/// Ends the dash at once, holds powerPunch on the animator for 0.5 seconds and sets afterPP for
	/// the forward drift in FixedUpdate.
	/// </summary>
	public virtual  IEnumerator AttackPunch() {
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator>().powerPunch = true;
		if(control && invuneravel == 0)
		{
			Instantiate(dashObj,transform.position,target.transform.rotation);
		}
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0,4);
		yield break;
	}

	/// <summary>
	/// Destroys the whole object one second later.
	/// </summary>
	public virtual  IEnumerator MenosVida() {
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
		yield break;
	}

	/// <summary>
	/// The ground effect appears one second after the hit, at the position at that time.
	/// </summary>
	public virtual  IEnumerator Groundeffect() {
		yield return new WaitForSeconds(1);
		Instantiate(groundeffect,transform.position,transform.rotation);
		yield break;
	}

	/// <summary>
	/// Enables TransformationControl and clears chargeRelease on the animator 0.3 seconds later.
	/// </summary>
	public virtual  IEnumerator Transformation() {
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
		yield break;
	}

	/// <summary>
	/// Turns to face the projectile and disables its collider first, because Destroy only takes
	/// effect at the end of the frame. An int Random.Range(0,3) gives 0 to 2, picking one reflect
	/// point, where attack[1] is spawned.
	/// </summary>
	public virtual  void Reflect() {
		reflecttime = reflectcooldown;
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider>().enabled = false;
		Destroy(destroymagia);
		int reflectPoint = Random.Range(0,3);
		Instantiate(attack[1],reflectpoints[reflectPoint].transform.position,reflectpoints[reflectPoint].transform.rotation);
	}
}
