/*
 * Drives a player character in Unity from joystick and button input, along with its health, energy
 * and knockdown state. Update reads the buttons and starts coroutines (Combo, Kiblast, Especial)
 * that set countdown timers and spawn attack prefabs. FixedUpdate pins the body to the ground
 * plane, counts those timers down and picks movement and animation from whichever are running.
 * During a dash, FixedUpdate casts a fan of rays and starts AttackPunch on a hit. OnTriggerEnter
 * lowers vida and resistencia on enemy hits, and FixedUpdate turns a resistencia below zero into a
 * timed knockdown. Health and energy are copied to PlayerPrefs every physics step.
 */
using UnityEngine;
using Boo.Lang;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class KamePlayer : MonoBehaviour
{
	public bool control;
	public bool atacando;
	public int vida;
	/// <summary>
	/// Ranges 0 to 100. It is spent by dashes, ki blasts and specials and refilled by the recharge
	/// logic in FixedUpdate.
	/// </summary>
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Only indices 1, 2 and 3 are read: a one-off cost per ki blast, a cost per second while
	/// dashing, and a one-off cost per special.
	/// </summary>
	public int[] gastoEnergy;
	public Transform Player;
	public Transform myTransform;
	public Animation anim;
	/// <summary>
	/// Seconds left in a knockdown. While it is above zero, input, movement and most hit reactions
	/// are skipped, and several checks treat exactly 0 as standing.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Seconds left of the fall sequence that starts when resistencia drops below zero.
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
	/// Index 0 is the knockback time for punch and ki blast hits, and index 1 is the knockback time
	/// for special hits.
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
	/// Super-armor time. While it is nonzero, FixedUpdate forces invuneravel back to 0 and
	/// OnTriggerEnter ignores punch and ki blast hits.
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
	/// A 5-degree turn about the vertical axis. The dash ray fan applies it after each of its 11
	/// rays, so the rays point at 0, 5, … 50 degrees from targetray's forward.
	/// </summary>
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
	/// <summary>
	/// Start writes indices 0 to 3, so this array must be sized to at least four entries in the
	/// Inspector.
	/// </summary>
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
	
	public KamePlayer()
	{
		stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	}
	
	/// <summary>
	/// The lookups before the first yield run before the first physics step, so FixedUpdate can use
	/// these references. Input stays locked for the first two seconds.
	/// </summary>
	public IEnumerator Start()
	{
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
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
		if (speedbody == null)
		{
			speedbody = Player.transform.Find("BodyNormal").gameObject;
		}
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
		// Layer -1 puts the dash loop below the other clips, so attacks and hit reactions override
		// it. FixedUpdate raises this layer during knockdowns and lowers it again afterwards.
		anim["dash_001"].layer = (-1);
		anim["PowerPunch"].layer = 3;
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
	}

	public void FixedUpdate()
	{
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		myTransform = transform;
		// Holds the character at a fixed height and clears the x and z parts of the rotation
		// quaternion, leaving only a turn about the vertical axis.
		float positionY = -1.53f;
		Vector3 position = transform.position;
		position.y = positionY;
		transform.position = position;
		int angle = 0;
		Quaternion rotation = transform.rotation;
		float z = angle;
		rotation.z = z;
		transform.rotation = rotation;
		int num = 0;
		Quaternion rotation2 = transform.rotation;
		float x = num;
		rotation2.x = x;
		transform.rotation = rotation2;
		Vector3 vector = targetray.forward;
		RaycastHit hitInfo = default(RaycastHit);
		float axis = CrossPlatformInputManager.GetAxis("Horizontal");
		float axis2 = CrossPlatformInputManager.GetAxis("Vertical");
		// Scaled by deltaTime and speed, but this value is only used as a facing direction and as
		// a zero test for stick input.
		movement = new Vector3(axis * Time.deltaTime * speed, 0, axis2 * Time.deltaTime * speed);
		clossestenemy component = GetComponent<clossestenemy>();
		// While knocked down, the fall and hit clips sit on high layers so that nothing else can
		// blend over them.
		if (invuneravel > 0)
		{
			anim["caido_001"].layer = 9;
			anim["HitImpact"].layer = 10;
			anim["Hit"].layer = 10;
			anim["Hit_001"].layer = 10;
			anim["dash_001"].layer = 10;
		}
		if (invuneravel <= 0)
		{
			anim["caido_001"].layer = 0;
			anim["HitImpact"].layer = 0;
			anim["Hit"].layer = 0;
			anim["Hit_001"].layer = 0;
			anim["dash_001"].layer = (-1);
		}
		// Recharge starts once energy has been below 100 for 3 seconds without charging, then adds
		// 7.5 per second. For example, from 40 it takes 8 seconds to reach the cap of 100, where
		// charging stops.
		if (charge == false && energia < 100)
		{
			delaytocharge -= Time.deltaTime;
			if (delaytocharge < 0)
			{
				charge = true;
				delaytocharge = 3;
			}
		}
		if (charge)
		{
			energia += Time.deltaTime * 15 / 2;
		}
		if (energia > 100)
		{
			charge = false;
			energia = 100;
		}
		// Running out of energy also releases the dash button state, which ends any dash in
		// progress.
		if (energia < 0)
		{
			energia = 0;
			pressed1 = false;
		}
		if (vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		// Caps health at 6, which also limits LifeFruit pickups.
		if (vida >= 6)
		{
			vida = 6;
		}
		// After death, control is removed and the body slides backward until MenosVida destroys it
		// one second later.
		if (destroyed)
		{
			control = false;
			anim.CrossFade("HitImpact", 0.3f);
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (!destroyed)
		{
			dist = Vector3.Distance(myTransform.position, Player.position);
			// A broken guard turns into a knockdown: resistencia is refilled and the recovery and
			// invulnerability timers are both started.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (recomporresisttimer > 0)
			{
				// The fall clip plays only while between 1 and 3 seconds of recovery remain.
				if (recomporresisttimer > 1 && recomporresisttimer < 3)
				{
					anim.CrossFade("caido_001", 0.3f);
				}
				recomporresisttimer -= Time.deltaTime;
			}
			if (recomporresisttimer < 0)
			{
				recomporresisttimer = 0;
			}
			if (invuneravel > 0)
			{
				atacando = false;
				anim.Stop("dash_001");
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0)
			{
				invuneravel = 0;
			}
			// The get-up clip plays during the final second of invulnerability.
			if (invuneravel != 0 && invuneravel < 1)
			{
				anim.CrossFade("levantar", 0.3f);
			}
			// After a power punch, the body drifts forward at a third of its walking speed.
			if (afterPP > 0)
			{
				anim.Stop("dash_001");
				transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if (afterPP < 0)
			{
				afterPP = 0;
			}
			// The attack, dash, special and jump-back timers only count down while control is on.
			// Because OnTriggerEnter removes control for a second on punch hits, these timers
			// freeze during that second.
			if (control)
			{
				if (inattacktimer > 0)
				{
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0)
				{
					inattacktimer = 0;
				}
				if (invuneravel == 0 && combotimer > 0)
				{
					anim.Stop("dash_001");
					transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				if (combotimer < 0)
				{
					combotimer = 0;
				}
				// During a ki blast the stick can still turn the body. The clossestenemy
				// component's especial flag stays raised until the timer ends.
				if (kiblasttimer > 0)
				{
					if (movement != Vector3.zero)
					{
						transform.rotation = Quaternion.LookRotation(movement);
					}
					kiblasttimer -= Time.deltaTime;
					component.especial = true;
				}
				if (kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
					component.especial = false;
				}
				// The 0.3-second wind-up started by the Dash button. The dash below does not move
				// until this timer is back at 0.
				if (dashantecipationtimer > 0)
				{
					anim.CrossFade("dashantecipation", 0.3f);
					anim["dashantecipation"].speed = 1;
					anim.Stop("pose_003");
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if (dashantecipationtimer < 0)
				{
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
				// Each step of an active dash drains energy, refreshes Berserker armor and moves
				// forward at dashspeed. It then casts 11 rays against layermask, and only the
				// first hit in a step starts AttackPunch, which ends the dash.
				if (invuneravel == 0 && pressed1 && dashtimer > 0f && dashantecipationtimer == 0f)
				{
					energia -= Time.deltaTime * (float)gastoEnergy[2];
					anim.Stop("pose_003");
					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					if (!atacando)
					{
						anim.CrossFade("dash_001", 0.3f);
					}
					int num2 = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					int num3 = 0;
					while (num3 < 11)
					{
						Debug.DrawRay(targetray.position, vector * raydist, Color.green);
						if (num2 == 0 && Physics.Raycast(targetray.position, vector, out hitInfo, raydist, layermask))
						{
							anim.Stop("dash_001");
							StartCoroutine(AttackPunch());
							num2 = 1;
						}
						vector = stepAngle * vector;
						num3++;
					}
				}
				// -0.1 is used so that the next block clears the whole dash state in this same
				// step. It waits while a special runs, which keeps its Berserker.
				if (pressed1 == false && especialtimer == 0f)
				{
					dashtimer = -0.1f;
				}
				if (dashtimer < 0)
				{
					Berserker = 0;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0;
				}
				if (especialtimer > 0)
				{
					// The special can only be turned during its first second.
					if (especialtimer > especialcooldown - 1 && movement != Vector3.zero)
					{
						transform.rotation = Quaternion.LookRotation(movement);
					}
					especialtimer -= Time.deltaTime;
					component.especial = true;
				}
				if (especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
					component.especial = false;
				}
				if (Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0)
				{
					Berserker = 0;
				}
				// Backward hop at walking speed, playing jumpBack for as long as the timer lasts.
				if (jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade("jumpBack", 0.3f);
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0)
				{
					jumpbacktimer = 0;
				}
			}
		}
		// Knockback is handled outside the control check, so it still pushes the body while
		// control is off after a hit.
		if (movetoback > 0)
		{
			anim.Stop("dash_001");
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (movetoback < 0)
		{
			movetoback = 0;
		}
		// Free movement always goes forward in the current facing. The facing is set from the
		// stick further down in this method.
		if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0f && dashantecipationtimer == 0f)
		{
			if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
			{
				pressionaranalogico = true;
				release = 0;
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
				anim.Stop("pose_003");
				anim.Stop("levantar");
				if (afterPP == 0f)
				{
					anim.CrossFade("dash_001", 0.3f);
				}
			}
			else
			{
				pressionaranalogico = false;
			}
		}
		// Releasing the stick starts a single 0.5-second slide. The release flag keeps it from
		// restarting until the stick is pushed again.
		if (release == 0 && !pressionaranalogico)
		{
			releasetimer = 0.5f;
			release = 1;
		}
		if (inattacktimer == 0f && releasetimer > 0f)
		{
			slideeefect.active = true;
			anim.Stop("dash_001");
			// The stop clip only plays when no dash is running, and it plays at three times normal
			// speed.
			if (dashtimer == 0f)
			{
				anim.CrossFade("dashStopGround", 0.3f);
				anim["dashStopGround"].speed = 3;
			}
			releasetimer -= Time.deltaTime;
		}
		if (releasetimer < 0)
		{
			slideeefect.active = false;
			releasetimer = 0;
		}
		if (control && !destroyed && invuneravel == 0 && inattacktimer == 0f && movement != Vector3.zero)
		{
			transform.rotation = Quaternion.LookRotation(movement);
		}
		// The idle pose plays only when there is no stick input and every action timer is at
		// exactly 0.
		if (movement == Vector3.zero && !destroyed && invuneravel == 0 && inattacktimer == 0f && dashtimer == 0f && kiblasttimer == 0f && especialtimer == 0f && combotimer == 0f && releasetimer == 0f)
		{
			anim.Stop("dash_001");
			anim.CrossFade("pose_003");
		}
	}

	public void Update()
	{
		if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			pressed = false;
		}
		// Releasing Dash sets -0.1 so that FixedUpdate's negative-timer branch clears the whole
		// dash state.
		if (CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if (!destroyed && invuneravel == 0)
		{
			if (control && invuneravel == 0)
			{
				if (CrossPlatformInputManager.GetButtonDown("Dash"))
				{
					pressed1 = true;
					dashantecipationtimer = 0.3f;
				}
				// Holding Dash with energy left arms the dash timer. Otherwise the held flag is
				// cleared, so a dash needs both energy and a held button.
				if (dashtimer == 0f && energia > 0f && CrossPlatformInputManager.GetButton("Dash"))
				{
					dashtimer = dashcooldown;
				}
				else if (dashtimer == 0f && energia > 0f)
				{
					pressed1 = false;
				}
				// A combo starts from the press frame or from holding the button, but only while
				// no dash, attack or combo timer is running.
				if (dashtimer == 0f && inattacktimer == 0f && combotimer == 0f && (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")))
				{
					StartCoroutine(Combo());
				}
				// A ki blast needs 20 energy and a special needs 50. Either one stops recharging,
				// which restarts the 3-second delay.
				if (dashtimer == 0f && inattacktimer == 0f && kiblasttimer == 0f && energia >= 20f && CrossPlatformInputManager.GetButton("Kiblast"))
				{
					charge = false;
					pressed = true;
					StartCoroutine(Kiblast());
				}
				if (dashtimer == 0f && especialtimer == 0f && energia >= 50f && CrossPlatformInputManager.GetButtonDown("Especial"))
				{
					charge = false;
					StartCoroutine(Especial());
				}
				if (CrossPlatformInputManager.GetButtonDown("Pause"))
				{
					// Debug.Break pauses play in the Unity editor.
					Debug.Break();
				}
			}
		}
	}
	
	/// <summary>
	/// Runs as a coroutine, so the punch branch can wait a second before giving control back.
	/// </summary>
	public IEnumerator OnTriggerEnter( Collider colliderTrigger)
	{
		int hits = default(int);
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
		}
		if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
		{
			// Adds 2 health, and FixedUpdate then clamps the total to 6.
			vida += 2;
		}
		if (invuneravel == 0)
		{
			// A punch takes control away for one second. Only after that second does it take 4
			// resistencia and start knockback. A guard already at 0 or below plays the fall
			// reaction and spawns a ground effect.
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
			{
				control = false;
				combotimer = 0;
				if (resistencia > 0)
				{
					anim.CrossFade("Hit_001", 0.3f);
				}
				if (resistencia <= 0)
				{
					anim.CrossFade("caidopreaction", 0.3f);
					StartCoroutine(Groundeffect());
				}
				vida--;
				hits++;
				yield return new WaitForSeconds(1);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}
			// A ki blast costs 1 resistencia and 1 health and starts knockback with no loss of
			// control.
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
			{
				if (resistencia > 0)
				{
					anim.CrossFade("Hit");
				}
				if (resistencia <= 0)
				{
					anim.CrossFade("caidopreaction", 0.3f);
					StartCoroutine(Groundeffect());
				}
				resistencia--;
				vida--;
				hits++;
				movetoback = movetobackcooldown[0];
			}
			// A special hit is not blocked by Berserker or escape. It cancels every action timer
			// and the dash, takes 4 resistencia and uses the longer knockback from index 1.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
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
					anim.CrossFade("HitImpact", 0.3f);
					StartCoroutine(Groundeffect());
				}
				resistencia -= 4;
				vida--;
				hits++;
				movetoback = movetobackcooldown[1];
			}
		}
	}

	public IEnumerator Combo()
	{
		// The attack lock lasts the whole combo cooldown, which blocks starting a new combo, ki
		// blast or stick movement during it.
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = default(int);
		if (control && invuneravel == 0)
		{
			GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		// Four punches alternate right and left at five times normal speed. Each effect appears
		// 0.1 seconds into its punch and hides 0.1 seconds later, so the punches take 0.8 seconds
		// plus a 0.5-second tail. A punch is skipped while down.
		for (int r = 0; r < 4; r++)
		{
			if (!destroyed && invuneravel == 0)
			{
				speedbody.active = false;
				if (r == 0)
				{
					anim.Play("SocoR_001");
					anim["SocoR_001"].speed = 5;
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				if (r == 1)
				{
					anim.Play("SocoL_001");
					anim["SocoL_001"].speed = 5;
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				if (r == 2)
				{
					anim.Play("SocoR_001");
					anim["SocoR_001"].speed = 5;
					yield return new WaitForSeconds(0.1f);
					punchseffects[r].active = true;
				}
				if (r == 3)
				{
					anim.Play("SocoL_001");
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
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}
	
	public IEnumerator Punchs()
	{
		combotimer = 0;
		int randanim = default(int);
		if (control && invuneravel == 0)
		{
			GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		int r = 0;
		while (r < 4)
		{
			// The first hit is always SocoR because randanim starts at 0. Each later hit is one of
			// four clips chosen at random, spaced 0.2 seconds apart.
			if (randanim == 0)
			{
				anim.CrossFade("SocoR");
				anim["SocoR"].speed = 5;
			}
			if (randanim == 1)
			{
				anim.CrossFade("SocoL");
				anim["SocoL"].speed = 5;
			}
			if (randanim == 2)
			{
				anim.CrossFade("ChuteR");
				anim["ChuteR"].speed = 5;
			}
			if (randanim == 3)
			{
				anim.CrossFade("ChuteL");
				anim["ChuteL"].speed = 5;
			}
			yield return new WaitForSeconds(0.2f);
			randanim = UnityEngine.Random.Range(0, 4);
			r++;
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	public IEnumerator Kiblast()
	{
		anim.CrossFade("Kiblast", 0.3f);
		anim["Kiblast"].speed = 1;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		// The prefab spawns, and energy is paid, only after the full cooldown, and only if the
		// character is still in control and not knocked down.
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0)
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= (float)gastoEnergy[1];
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}
	
	public IEnumerator Especial()
	{
		// The special grants Berserker armor right away, and its projectile appears one second
		// later.
		Berserker = Berserkercooldown;
		anim.CrossFade("Mafuba", 0.3f);
		anim["Mafuba"].speed = 2;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control && invuneravel == 0)
		{
			exCanvas.ExActive();
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= (float)gastoEnergy[3];
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}
	
	public IEnumerator Dash()
	{
		// After one second, starts armor, the dash timer and the attack lock, all together.
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	public IEnumerator AttackPunch()
	{
		// Clearing pressed1 and dashtimer ends the dash in FixedUpdate. afterPP then takes over
		// with a slow forward drift.
		pressed1 = false;
		dashtimer = 0;
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2;
		if (control && invuneravel == 0)
		{
			Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds(0.5f);
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}
	
	public IEnumerator MenosVida()
	{
		// Removes the whole character one second later.
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
	}
	
	public IEnumerator Groundeffect()
	{
		// Spawns at the position the character has one second after the hit.
		yield return new WaitForSeconds(1);
		Instantiate(groundeffect, transform.position, transform.rotation);
	}

	public void Main()
	{
	}
}
