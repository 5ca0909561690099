/*
 * Drives a player character from stick and button input, trading damage and knockback with other
 * objects through trigger colliders. Start looks up child objects under the Player-tagged
 * transform and holds off input for two seconds. Update reads buttons and starts the Combo,
 * Kiblast and Especial coroutines or calls Reflect. FixedUpdate counts down the action timers,
 * refills energia, moves the body and mirrors the timers into CharacterAnimator. OnTriggerEnter
 * applies hits by trigger name. These parts share the timer fields: a timer above zero means its
 * action is running, and it is clamped to exactly 0 once it goes negative, because many checks
 * test "== 0f".
 */
using System;
using System.Collections;

[Serializable]
public class MiraiTrunksPlayerAnimatorNew : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Gates input and most movement. It is false for the first two seconds after Start, and it is
	/// forced false while caindo or destroyed is set.
	/// </summary>
	public bool control;

	public bool atacando;

	public int vida;

	public float energia;

	/// <summary>
	/// Seconds energia must stay below 100 without charging before refilling starts. It is set back
	/// to 3 when charging begins.
	/// </summary>
	public float delaytocharge;

	public bool charge;

	/// <summary>
	/// Only indices 1, 2 and 3 are read: the kiblast cost per shot, the dash drain per second, and
	/// the especial cost.
	/// </summary>
	public int[] gastoEnergy;

	public UnityEngine.Transform Player;

	public UnityEngine.Transform myTransform;

	public UnityEngine.Animator anim;

	/// <summary>
	/// While above zero it clears atacando each step and blocks new input. It is loaded from
	/// invunecooldown when resistencia drops below zero.
	/// </summary>
	public float invuneravel;

	public float invunecooldown;

	/// <summary>
	/// Punch and especial hits take 4 from it and kiblast hits take 1. Below zero it resets to
	/// resistenciavalue and starts invuneravel and recomporresisttimer.
	/// </summary>
	public int resistencia;

	public int resistenciavalue;

	public float recomporresisttimer;

	public float resistenciacooldown;

	public float speed;

	public float rotspeed;

	public float dashspeed;

	public UnityEngine.GameObject target;

	public UnityEngine.Transform targetray;

	public float raydist;

	/// <summary>
	/// Locks walking, turning and new actions while an attack plays. Each attack loads it with its
	/// own cooldown.
	/// </summary>
	public float inattacktimer;

	public float combotimer;

	public float combocooldown;

	public UnityEngine.GameObject comboObj;

	public float dashtimer;

	public float dashcooldown;

	public UnityEngine.GameObject dashObj;

	public UnityEngine.GameObject dasheffectobj;

	public float afterPP;

	public float afterPPcooldown;

	public float kiblasttimer;

	public float kiblastcooldown;

	public UnityEngine.GameObject kiblastObj;

	public float especialtimer;

	public float especialcooldown;

	public UnityEngine.GameObject especialObj;

	public UnityEngine.GameObject[] especialObjAnim;

	/// <summary>
	/// Knockback timer. While above zero it pushes the body backward at movetobackforce, even
	/// without control. Hits load it from movetobackcooldown[0] or [1].
	/// </summary>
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

	/// <summary>
	/// While above zero it zeroes invuneravel every step, and it blocks the punch and kiblast
	/// damage branches in OnTriggerEnter. Dash and Especial refresh it from Berserkercooldown.
	/// </summary>
	public float Berserker;

	public float Berserkercooldown;

	public bool destroyed;

	public UnityEngine.GameObject destroyedObj;

	public float dist;

	public float distMax;

	public float distMin;

	public bool pressed;

	public bool pressed1;

	public int randomattack;

	public UnityEngine.LayerMask layermask;

	/// <summary>
	/// A 5-degree turn about the up axis, applied between raycasts. The 11 dash rays span 0 to 50
	/// degrees to one side of targetray.forward; the 20 reflect rays using stepAngle2 span 0 to 95
	/// degrees.
	/// </summary>
	public UnityEngine.Quaternion stepAngle;

	public UnityEngine.Vector3 InitialRotaion;

	public UnityEngine.Vector3 poss;

	public UnityEngine.Vector3 pointtomove;

	public float disttopoint;

	public float rot;

	public UnityEngine.Vector3 posplayer;

	public float newdist;

	public UnityEngine.Vector3 movement;

	public UnityEngine.GameObject groundeffect;

	public UnityEngine.GameObject[] punchseffects;

	public UnityEngine.GameObject speedbody;

	/// <summary>
	/// True while stick input is walking the character. When it turns false after walking, the 0.5
	/// s slide effect is armed through release and releasetimer.
	/// </summary>
	public bool pressionaranalogico;

	public float releasetimer;

	/// <summary>
	/// Set to 0 while walking and to 1 once the slide has been armed, so each stop arms it only
	/// once.
	/// </summary>
	public int release;

	public UnityEngine.GameObject slideeefect;

	public float dashantecipationtimer;

	public int dashantecipation;

	public UnityEngine.GameObject dashantecipationeffect;

	public UnityEngine.GameObject morteControll;

	public ExSpeedLines exCanvas;

	public float clossestenemyTime;

	/// <summary>
	/// Nonzero for 0.05 s after a trigger hit, so overlapping triggers in that window do not stack
	/// damage.
	/// </summary>
	public int hits;

	public UnityEngine.LayerMask layermask2;

	public UnityEngine.GameObject[] attack;

	public float raydist2;

	public UnityEngine.Quaternion stepAngle2;

	public UnityEngine.GameObject destroymagia;

	public UnityEngine.GameObject effect;

	public float reflecttime;

	public float reflectcooldown;

	public bool reflect;

	public UnityEngine.GameObject[] reflectpoints;

	public UnityEngine.GameObject groundSmokeSlide;

	public UnityEngine.GameObject RockCrushHitImpact;

	/// <summary>
	/// Allows one RockCrushHitImpact per knockback. It goes back to 0 when movetoback is clamped to
	/// 0.
	/// </summary>
	public int callrockcrush;

	/// <summary>
	/// Set on entering a DeadZone. It stops the ground pinning in FixedUpdate and keeps control
	/// off.
	/// </summary>
	public bool caindo;

	public UnityEngine.Vector3 caindoRotation;

	/// <summary>
	/// 0 means no direction yet, 1 means fall forward and 2 means fall backward. It is latched on
	/// the first falling step.
	/// </summary>
	public int caidoDirection;

	public MiraiTrunksPlayerAnimatorNew()
	{
		// Field initializers run here. Both steps are 5 degrees about Vector3.up.
		stepAngle = UnityEngine.Quaternion.AngleAxis(5f, UnityEngine.Vector3.up);
		stepAngle2 = UnityEngine.Quaternion.AngleAxis(5f, UnityEngine.Vector3.up);
	}

	public virtual IEnumerator Start()
	{
		// Transform.Find returns null when a path is missing, so each .gameObject access below
		// throws unless that child exists under the Player.
		exCanvas = UnityEngine.GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100f;
		delaytocharge = 3f;
		Player = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform;
		anim = GetComponent<UnityEngine.Animator>();
		target = (Player.transform.Find("target(Player)") as UnityEngine.Transform).gameObject;
		targetray = (Player.transform.Find("targetray(Player)") as UnityEngine.Transform);
		dasheffectobj = (Player.transform.Find("DashNormal") as UnityEngine.Transform).gameObject;
		destroyedObj = (Player.transform.Find("DestroyedImpulse") as UnityEngine.Transform).gameObject;
		dashantecipationeffect = (Player.transform.Find("antecipationDash") as UnityEngine.Transform).gameObject;
		slideeefect = (Player.transform.Find("effectslide") as UnityEngine.Transform).gameObject;
		if (speedbody == null)
		{
			speedbody = (Player.transform.Find("BodyNormal") as UnityEngine.Transform).gameObject;
		}
		// The punchseffects and reflectpoints arrays must already hold at least 4 and 3 slots from
		// the Inspector. Slots 2 and 3 reuse PunchR and PunchL, so Combo's four punches alternate
		// right, left, right, left.
		punchseffects[0] = (Player.transform.Find("Punchs1/PunchR") as UnityEngine.Transform).gameObject;
		punchseffects[1] = (Player.transform.Find("Punchs1/PunchL") as UnityEngine.Transform).gameObject;
		punchseffects[2] = (Player.transform.Find("Punchs1/PunchR") as UnityEngine.Transform).gameObject;
		punchseffects[3] = (Player.transform.Find("Punchs1/PunchL") as UnityEngine.Transform).gameObject;
		// Slots 2 and 3 are the same objects as slots 0 and 1, so these two lines switch all four
		// punch effects off.
		punchseffects[0].active = false;
		punchseffects[1].active = false;
		reflectpoints[0] = (Player.transform.Find("target(Reflect)/Left") as UnityEngine.Transform).gameObject;
		reflectpoints[1] = (Player.transform.Find("target(Reflect)/Right") as UnityEngine.Transform).gameObject;
		reflectpoints[2] = (Player.transform.Find("target(Reflect)/Front") as UnityEngine.Transform).gameObject;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		// Input stays off for two seconds. FixedUpdate and Update still run, but their control
		// checks fail.
		control = false;
		yield return new UnityEngine.WaitForSeconds(2f);
		control = true;
	}

	public virtual void FixedUpdate()
	{
		bool ovj = true;
		// CharacterAnimator receives the timers before this step counts them down, so it sees the
		// previous step's values. Slots 8 and 9 both receive movetoback.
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
		// Writes vida and energia to PlayerPrefs on every physics step.
		UnityEngine.PlayerPrefs.SetInt("Vida", vida);
		UnityEngine.PlayerPrefs.SetFloat("Energia", energia);
		myTransform = transform;
		if (!caindo)
		{
			// Pins the body to a fixed height unless it is falling.
			float groundHeight = -1.53f;
			UnityEngine.Vector3 position = transform.position;
			position.y = groundHeight;
			transform.position = position;
		}
		// Zeroes the quaternion's x and z components directly, not Euler angles, and assigns the
		// result back in two steps.
		UnityEngine.Quaternion rotation = transform.rotation;
		rotation.z = 0f;
		transform.rotation = rotation;
		UnityEngine.Quaternion rotation2 = transform.rotation;
		rotation2.x = 0f;
		transform.rotation = rotation2;
		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			// The fall direction is chosen on the first falling step: with no knockback it falls
			// forward (1); with knockback or when destroyed it falls backward (2).
			if (movetoback == 0f)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 1;
				}
				if (caidoDirection == 1)
				{
					// The lerp factor is deltaTime*speed/2. For example, with speed 10 and a step
					// of 0.02 s the factor is 0.1, so x moves 10% of the remaining gap toward
					// caindoRotation.x.
					float x = UnityEngine.Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, UnityEngine.Time.deltaTime * speed / 2f);
					UnityEngine.Vector3 euler = transform.eulerAngles;
					euler.x = x;
					transform.eulerAngles = euler;
					transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
				}
			}
			if (movetoback > 0 || destroyed == ovj)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 2;
				}
				if (caidoDirection == 2)
				{
					// Holding movetoback at 1 keeps the knockback block near the end of this
					// method pushing backward for as long as the fall lasts.
					movetoback = 1f;
					float backwardTilt = UnityEngine.Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, UnityEngine.Time.deltaTime * speed / 2f);
					UnityEngine.Vector3 euler = transform.eulerAngles;
					euler.x = backwardTilt;
					transform.eulerAngles = euler;
					transform.Translate(UnityEngine.Vector3.back * UnityEngine.Time.deltaTime * speed);
				}
			}
		}
		// The dash scan starts from this direction and rotates it by stepAngle after each ray.
		UnityEngine.Vector3 direction = targetray.forward;
		UnityEngine.RaycastHit hitInfo = default(UnityEngine.RaycastHit);
		float axis = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
		float axis2 = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
		// Only the direction of movement (for LookRotation) and its magnitude (timers[7]) are
		// used. Walking itself is a Translate along the current facing.
		movement = new UnityEngine.Vector3(axis * UnityEngine.Time.deltaTime * speed, 0f, axis2 * UnityEngine.Time.deltaTime * speed);
		clossestenemy component = GetComponent<clossestenemy>();
		// While reflecting, the animator's timers[1] is overwritten with 0 after the combotimer
		// copy above.
		if (!(reflecttime <= 0f))
		{
			reflecttime -= UnityEngine.Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimator>().timers[1] = 0;
		}
		if (!(reflecttime >= 0f))
		{
			reflecttime = 0f;
			reflect = false;
		}
		// Refilling starts after a 3 s delay and then adds 7.5 per second. From 0, a full refill
		// takes about 13.3 s after the delay. Kiblast and Especial set charge to false, which
		// starts the delay again.
		if (!charge && !(energia >= 100f))
		{
			delaytocharge -= UnityEngine.Time.deltaTime;
			if (!(delaytocharge >= 0f))
			{
				charge = true;
				delaytocharge = 3f;
			}
		}
		if (charge)
		{
			energia += UnityEngine.Time.deltaTime * 15f / 2f;
		}
		if (!(energia <= 100f))
		{
			charge = false;
			energia = 100f;
		}
		// When energia goes negative, it is clamped and the held dash is released, so the dash
		// stops draining.
		if (!(energia >= 0f))
		{
			energia = 0f;
			pressed1 = false;
		}
		// A new MenosVida coroutine starts on each step while vida stays at or below zero. The
		// first one destroys the object after one second.
		if (vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		// Caps vida at 6. A LifeFruit adds 2 before this cap is applied.
		if (vida >= 6)
		{
			vida = 6;
		}
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-UnityEngine.Vector3.forward * movetobackforce * UnityEngine.Time.deltaTime);
		}
		if (!destroyed)
		{
			dist = UnityEngine.Vector3.Distance(myTransform.position, Player.position);
			// When resistencia drops below zero, it refills and both the recovery timer and the
			// invulnerable window start.
			if (resistencia < 0)
			{
				UnityEngine.Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (!(recomporresisttimer <= 0f))
			{
				recomporresisttimer -= UnityEngine.Time.deltaTime;
			}
			if (!(recomporresisttimer >= 0f))
			{
				recomporresisttimer = 0f;
			}
			if (!(invuneravel <= 0f))
			{
				atacando = false;
				invuneravel -= UnityEngine.Time.deltaTime;
			}
			if (!(invuneravel >= 0f))
			{
				invuneravel = 0f;
			}
			// After a power punch the body drifts forward at a third of speed until afterPP runs
			// out.
			if (!(afterPP <= 0f))
			{
				transform.Translate(UnityEngine.Vector3.forward * speed / 3f * UnityEngine.Time.deltaTime);
				afterPP -= UnityEngine.Time.deltaTime;
			}
			if (!(afterPP >= 0f))
			{
				afterPP = 0f;
			}
			if (control)
			{
				if (!(inattacktimer <= 0f))
				{
					inattacktimer -= UnityEngine.Time.deltaTime;
				}
				if (!(inattacktimer >= 0f))
				{
					inattacktimer = 0f;
				}
				// The combo lunges forward at speed/3. While invuneravel is set, combotimer
				// neither moves the body nor counts down.
				if ((invuneravel == 0f) && !(combotimer <= 0f))
				{
					transform.Translate(UnityEngine.Vector3.forward * speed / 3f * UnityEngine.Time.deltaTime);
					combotimer -= UnityEngine.Time.deltaTime;
				}
				if (!(combotimer >= 0f))
				{
					combotimer = 0f;
				}
				if (!(kiblasttimer <= 0f))
				{
					// During a kiblast the stick only turns the character; it does not walk.
					if (movement != UnityEngine.Vector3.zero)
					{
						transform.rotation = UnityEngine.Quaternion.LookRotation(movement);
					}
					kiblasttimer -= UnityEngine.Time.deltaTime;
					component.especial = true;
				}
				if (!(kiblasttimer >= 0f))
				{
					atacando = false;
					kiblasttimer = 0f;
					component.especial = false;
				}
				// The 0.3 s dash anticipation shows its effect, and the dash move below waits
				// until this timer is back to 0.
				if (!(dashantecipationtimer <= 0f))
				{
					dashantecipationtimer -= UnityEngine.Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if (!(dashantecipationtimer >= 0f))
				{
					dashantecipationtimer = 0f;
					dashantecipationeffect.active = false;
				}
				// The dash drains gastoEnergy[2] per second, keeps Berserker full and moves at
				// dashspeed. The first ray that hits layermask starts AttackPunch, which zeroes
				// dashtimer and pressed1 and so ends the dash.
				if (((invuneravel == 0f) && pressed1) && (!(dashtimer <= 0f) && (dashantecipationtimer == 0f)))
				{
					energia -= UnityEngine.Time.deltaTime * gastoEnergy[2];
					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
					transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * dashspeed);
					int hitFound;
					hitFound = 0;
					posplayer = Player.position;
					newdist = UnityEngine.Vector3.Distance(transform.position, posplayer);
					int rayIndex;
					for (rayIndex = 0; rayIndex < 11; rayIndex++)
					{
						UnityEngine.Debug.DrawRay(targetray.position, direction * raydist, UnityEngine.Color.green);
						if ((hitFound == 0) && UnityEngine.Physics.Raycast(targetray.position, direction, out hitInfo, raydist, layermask))
						{
							StartCoroutine(AttackPunch());
							hitFound = 1;
						}
						direction = stepAngle * direction;
					}
				}
				// Letting go of Dash forces dashtimer negative so the cleanup below runs on the
				// same frame.
				// It waits while a special runs, which keeps its Berserker.
				if (!pressed1 && especialtimer == 0f)
				{
					dashtimer = -0.1f;
				}
				// The dash cleanup runs whenever dashtimer is negative, whether it got there by
				// release here or by the -0.1 written in Update.
				if (!(dashtimer >= 0f))
				{
					Berserker = 0f;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0f;
				}
				if (!(especialtimer <= 0f))
				{
					// For the first second of a special (clossestenemyTime is set to 1 by
					// Especial), the stick can turn the character.
					if (!(clossestenemyTime >= 0f))
					{
						clossestenemyTime = 0f;
					}
					if (!(clossestenemyTime <= 0f))
					{
						clossestenemyTime -= UnityEngine.Time.deltaTime;
						if (movement != UnityEngine.Vector3.zero)
						{
							transform.rotation = UnityEngine.Quaternion.LookRotation(movement);
						}
					}
					especialtimer -= UnityEngine.Time.deltaTime;
					component.especial = true;
				}
				if (!(especialtimer >= 0f))
				{
					atacando = false;
					especialtimer = 0f;
					component.especial = false;
				}
				// Zeroing invuneravel each step means a resistencia break during a dash or special
				// does not lock input.
				if (!(Berserker <= 0f))
				{
					invuneravel = 0f;
					Berserker -= UnityEngine.Time.deltaTime;
				}
				if (!(Berserker >= 0f))
				{
					Berserker = 0f;
				}
				// Moves the body backward at speed while jumpbacktimer runs.
				if (!(jumpbacktimer <= 0f))
				{
					jumpbacktimer -= UnityEngine.Time.deltaTime;
					transform.Translate(-UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
				}
				if (!(jumpbacktimer >= 0f))
				{
					jumpbacktimer = 0f;
				}
				// Holding Kiblast below 20 energia releases it.
				if (!(energia >= 20f) && pressed)
				{
					pressed = false;
				}
			}
		}
		// Knockback runs outside the control block, so it also applies while falling or destroyed.
		if (!(movetoback <= 0f))
		{
			movetoback -= UnityEngine.Time.deltaTime;
			transform.Translate(-UnityEngine.Vector3.forward * movetobackforce * UnityEngine.Time.deltaTime);
		}
		// The end of knockback clears the animator hit flags and re-arms the rock crush spawn.
		if (!(movetoback >= 0f))
		{
			movetoback = 0f;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
			callrockcrush = 0;
		}
		// Spawns the rock crush once, during the last 0.1 s of a knockback and only while
		// invulnerable. For example, at movetoback 0.05 it spawns, and callrockcrush = 1 blocks
		// repeats until the reset above.
		if (((callrockcrush == 0) && !(invuneravel <= 0f)) && ((!(movetoback <= 0f) && !(movetoback >= 0.1f))))
		{
			callrockcrush++;
			UnityEngine.GameObject rockCrush = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(RockCrushHitImpact, transform.position, transform.rotation);
			rockCrush.transform.parent = transform;
		}
		// Walks forward along the current facing at full speed when there is stick input and no
		// action, hit or anticipation is busy. The facing itself is set at the end of this method.
		if ((((control && !destroyed) && !atacando) && (invuneravel == 0f)) && (!pressed && (inattacktimer == 0f)) && (dashantecipationtimer == 0f))
		{
			if ((UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0f) || (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0f))
			{
				pressionaranalogico = true;
				release = 0;
				transform.Translate(UnityEngine.Vector3.forward * speed * UnityEngine.Time.deltaTime);
			}
			else
			{
				pressionaranalogico = false;
			}
		}
		// The first step without stick input after walking arms a 0.5 s slide effect.
		if ((release == 0) && !pressionaranalogico)
		{
			releasetimer = 0.5f;
			release = 1;
		}
		// The slide effect only shows and counts down while no attack is locking input.
		if ((inattacktimer == 0f) && !(releasetimer <= 0f))
		{
			slideeefect.active = true;
			releasetimer -= UnityEngine.Time.deltaTime;
		}
		if (!(releasetimer >= 0f))
		{
			slideeefect.active = false;
			releasetimer = 0f;
		}
		if (((((control && !destroyed) && (invuneravel == 0f)) && (inattacktimer == 0f)) && (movement != UnityEngine.Vector3.zero)))
		{
			transform.rotation = UnityEngine.Quaternion.LookRotation(movement);
		}
	}

	/// <summary>
	/// Button edges are read here, once per rendered frame. The two release checks run even without
	/// control, so a held dash or kiblast is still let go during a hit.
	/// </summary>
	public virtual void Update()
	{
		UnityEngine.Vector3 vector = targetray.forward;
		UnityEngine.RaycastHit raycastHit;
		raycastHit = default(UnityEngine.RaycastHit);
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			pressed = false;
		}
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			// The negative dashtimer makes the next FixedUpdate run the dash cleanup.
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if ((control && !destroyed) && (invuneravel == 0f))
		{
			if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
			{
				pressed = false;
			}
			if ((invuneravel == 0f) && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash"))
			{
				pressed1 = true;
				dashantecipationtimer = 0.3f;
			}
			// On the frame Dash goes down, GetButton is also true, so dashtimer is loaded together
			// with the anticipation. If the button is not held here, pressed1 is cleared.
			if (((dashtimer == 0f) && (inattacktimer == 0f)) && !(energia <= 0f))
			{
				if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))
				{
					dashtimer = dashcooldown;
				}
				else
				{
					pressed1 = false;
				}
			}
			if (combotimer == 0f)
			{
				if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack"))
				{
					int reflected;
					reflected = 0;
					// Sweeps 20 rays against layermask2 and reflects the first object hit. Reflect
					// sets reflecttime above zero, so the combo check right after does not fire on
					// the same frame.
					for (int i = 0; i < 20; i++)
					{
						UnityEngine.Debug.DrawRay(targetray.position, vector * raydist2, UnityEngine.Color.green);
						if ((reflected == 0) && UnityEngine.Physics.Raycast(targetray.position, vector, out raycastHit, raydist2, layermask2))
						{
							destroymagia = raycastHit.transform.gameObject;
							Reflect();
							reflected = 1;
						}
						vector = stepAngle2 * vector;
					}
				}
			}
			if ((((reflecttime == 0f) && (dashtimer == 0f)) && (inattacktimer == 0f)) && (combotimer == 0f) && (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack")))
			{
				StartCoroutine(Combo());
			}
			// Holding Kiblast with at least 20 energia restarts Kiblast each time kiblasttimer is
			// back to 0. It also stops refilling.
			if ((((dashtimer == 0f) && (inattacktimer == 0f)) && (kiblasttimer == 0f)) && (!(energia < 20f) && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast")))
			{
				charge = false;
				pressed = true;
				StartCoroutine(Kiblast());
			}
			// Especial needs at least 50 energia and a fresh press, not a held button.
			if (((((dashtimer == 0f) && (especialtimer == 0f)) && (inattacktimer == 0f)) && (!(energia < 50f) && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial"))))
			{
				charge = false;
				StartCoroutine(Especial());
			}
			if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause"))
			{
				// Debug.Break pauses the editor.
				UnityEngine.Debug.Break();
			}
		}
	}

	/// <summary>
	/// Hits are sorted by the entering object's name. A DeadZone tag starts the fall and the
	/// delayed destroy, and a LifeFruit adds 2 vida whether or not the character is invulnerable.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(UnityEngine.Collider colliderTrigger)
	{
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
			caindo = true;
		}
		if ((hits == 0) && (colliderTrigger.gameObject.name == "LifeFruit"))
		{
			vida += 2;
		}
		if (invuneravel == 0f)
		{
			// Punch hits are ignored during Berserker or a nonzero scapetimer. The ground effect
			// is checked against resistencia before the 4 is taken off. Control is set false and
			// back to true within this call, so it ends up true.
			if ((((((Berserker == 0f) && (scapetimer == 0f)) && (hits == 0)) && (colliderTrigger.gameObject.name == "ImpulsePunchEnemy"))))
			{
				control = false;
				combotimer = 0f;
				if (resistencia <= 0)
				{
					StartCoroutine(Groundeffect());
				}
				vida--;
				hits++;
				GetComponent<CharacterAnimator>().hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				UnityEngine.Object.Instantiate(groundSmokeSlide, transform.position, transform.rotation);
			}
			// A kiblast hit costs only 1 resistencia and uses the lighter hit flag.
			if ((((((Berserker == 0f) && (scapetimer == 0f)) && (hits == 0)) && (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy"))))
			{
				if (resistencia <= 0)
				{
					StartCoroutine(Groundeffect());
				}
				resistencia--;
				vida--;
				hits++;
				GetComponent<CharacterAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// Especial hits ignore Berserker and scapetimer and cancel every running action. This
			// branch spawns the ground effect when resistencia is still above zero, the opposite
			// test to the two branches above, and uses the longer knockback slot [1].
			if ((hits == 0) && (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy"))
			{
				dashtimer = 0f;
				combotimer = 0f;
				especialtimer = 0f;
				kiblasttimer = 0f;
				scapetimer = 0f;
				pressed = false;
				pressed1 = false;
				dasheffectobj.active = false;
				Berserker = 0f;
				if (resistencia > 0)
				{
					StartCoroutine(Groundeffect());
				}
				resistencia -= 4;
				vida--;
				hits++;
				GetComponent<CharacterAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}
		// Each trigger entry, including DeadZone and LifeFruit, clears hits after 0.05 s.
		yield return new UnityEngine.WaitForSeconds(0.05f);
		hits = 0;
	}

	public virtual IEnumerator Combo()
	{
		// Input stays locked for combocooldown. The spawned comboObj is parented to this body, so
		// it follows the lunge.
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim;
		randanim = 0;
		if (control && (invuneravel == 0f))
		{
			UnityEngine.GameObject combo = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(comboObj, transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		int punchIndex = 0;
		// Each of the four punches waits 0.1 s, shows its effect, waits 0.1 s and hides it: 0.8 s
		// in all. A punch is skipped if the character is destroyed or invulnerable when it comes
		// up.
		while (punchIndex < 4)
		{
			if (!destroyed && (invuneravel == 0f))
			{
				speedbody.active = false;
				if (punchIndex == 0)
				{
					yield return new UnityEngine.WaitForSeconds(0.1f);
					punchseffects[punchIndex].active = true;
				}
				if (punchIndex == 1)
				{
					yield return new UnityEngine.WaitForSeconds(0.1f);
					punchseffects[punchIndex].active = true;
				}
				if (punchIndex == 2)
				{
					yield return new UnityEngine.WaitForSeconds(0.1f);
					punchseffects[punchIndex].active = true;
				}
				if (punchIndex == 3)
				{
					yield return new UnityEngine.WaitForSeconds(0.1f);
					punchseffects[punchIndex].active = true;
				}
				yield return new UnityEngine.WaitForSeconds(0.1f);
				punchseffects[punchIndex].active = false;
				UnityEngine.Debug.Log(randanim);
			}
			punchIndex++;
		}
		// speedbody is turned back on after the loop even if every punch was skipped.
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new UnityEngine.WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	public virtual IEnumerator Punchs()
	{
		// Clears combotimer instead of loading it, spawns comboObj at the target's position, then
		// waits 4 x 0.2 s and 0.5 s before clearing atacando.
		combotimer = 0f;
		int randanim;
		randanim = 0;
		if (control && (invuneravel == 0f))
		{
			UnityEngine.GameObject combo = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		int punchIndex = 0;
		while (punchIndex < 4)
		{
			yield return new UnityEngine.WaitForSeconds(0.2f);
			randanim = UnityEngine.Random.Range(0, 4);
			punchIndex++;
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new UnityEngine.WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	public virtual IEnumerator Kiblast()
	{
		// The shot spawns only after the full kiblastcooldown. If control or invulnerability
		// changed by then, nothing spawns and no energia is spent.
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new UnityEngine.WaitForSeconds(kiblastcooldown);
		if (control && (invuneravel == 0f))
		{
			UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	public virtual IEnumerator Especial()
	{
		// The 1 s aiming window read in FixedUpdate opens here. The spawn waits a fixed second
		// whatever especialcooldown is, and costs gastoEnergy[3] only if the character can still
		// act.
		clossestenemyTime = 1f;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new UnityEngine.WaitForSeconds(1f);
		if (control && (invuneravel == 0f))
		{
			exCanvas.ExActive();
			UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	public virtual IEnumerator Dash()
	{
		// After a one-second wait, loads Berserker and the dash and attack-lock timers.
		yield return new UnityEngine.WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	public virtual IEnumerator AttackPunch()
	{
		// Clearing pressed1 and dashtimer here is what ends the dash in FixedUpdate. afterPP then
		// drifts the body forward while powerPunch stays on for 0.5 s.
		pressed1 = false;
		dashtimer = 0f;
		GetComponent<CharacterAnimator>().powerPunch = true;
		if (control && (invuneravel == 0f))
		{
			UnityEngine.Object.Instantiate(dashObj, transform.position, target.transform.rotation);
		}
		afterPP = afterPPcooldown;
		yield return new UnityEngine.WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = 0f;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	public virtual IEnumerator MenosVida()
	{
		yield return new UnityEngine.WaitForSeconds(1f);
		// Destroys the whole GameObject, so every running coroutine on it stops.
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual IEnumerator Groundeffect()
	{
		yield return new UnityEngine.WaitForSeconds(1f);
		// Spawns at the position the body has after the one-second delay, not where the hit
		// landed.
		UnityEngine.Object.Instantiate(groundeffect, transform.position, transform.rotation);
	}

	public virtual IEnumerator Transformation()
	{
		// Enables TransformationControl, then clears chargeRelease 0.3 s later.
		GetComponent<TransformationControl>().enabled = true;
		yield return new UnityEngine.WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
	}

	public virtual void Reflect()
	{
		// Needs destroymagia set by the caller. The character turns to face opposite the
		// projectile's forward.
		reflecttime = reflectcooldown;
		transform.rotation = UnityEngine.Quaternion.LookRotation(-destroymagia.transform.forward);
		// Object.Destroy only takes effect at the end of the frame, so the BoxCollider is disabled
		// first. The projectile must carry a BoxCollider for this call.
		destroymagia.GetComponent<UnityEngine.BoxCollider>().enabled = false;
		UnityEngine.Object.Destroy(destroymagia);
		// Random.Range with ints excludes the top value, so one of reflectpoints 0, 1 or 2
		// receives the attack[1] spawn.
		int pointIndex = UnityEngine.Random.Range(0, 3);
		UnityEngine.Object.Instantiate(attack[1], reflectpoints[pointIndex].transform.position, reflectpoints[pointIndex].transform.rotation);
	}

	public virtual void Main()
	{
	}
}
