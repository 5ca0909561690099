/*
 * Runs a player-controlled fighter that walks, dashes, attacks, takes hits and transforms. Update
 * reads button edges and starts the action coroutines, which set float timers at once; FixedUpdate
 * counts those timers down, moves the transform, spends and refills energia and runs the
 * transformation gauge. A timer above 0 means its action is running, and most guards wait for
 * exactly 0. OnTriggerEnter applies damage and knockback from colliders by name or tag. Each
 * physics step copies the timers and flags into CharacterAnimator, which reads this class's state
 * rather than keeping its own.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class VegitoPlayerAnimatorSSJ : MonoBehaviour
{
	/// <summary>
	/// Gates nearly all input and movement; it is false for 2 s after Start, during the 1 s stun
	/// after a punch hit, and from then on once destroyed.
	/// </summary>
	public bool control;

	/// <summary>
	/// Walking on input needs this false; it is cleared when an invulnerable window, kiblast,
	/// special, combo or power punch ends.
	/// </summary>
	public bool atacando;

	/// <summary>
	/// Clamped to at most 6 each physics step and saved to PlayerPrefs as "Vida"; at 0 or below the
	/// object is marked destroyed and removed 1 s later.
	/// </summary>
	public int vida;

	/// <summary>
	/// Kept within 0..100. The dash drains gastoEnergy[2] per second, a kiblast costs
	/// gastoEnergy[1] and either special costs gastoEnergy[3].
	/// </summary>
	public float energia;

	/// <summary>
	/// Counts down only while charge is false and energia is below 100; when it passes 0, charging
	/// starts and it is reset to 3.
	/// </summary>
	public float delaytocharge;

	/// <summary>
	/// While true, energia rises at 7.5 per second. A kiblast or special sets it false, so
	/// refilling waits another 3 s.
	/// </summary>
	public bool charge;

	public int[] gastoEnergy;

	public Transform Player;

	public Transform myTransform;

	public Animator anim;

	/// <summary>
	/// Seconds left in the invulnerable window; while above 0, atacando is cleared and input,
	/// walking and new actions are blocked. A running Berserker forces it back to 0.
	/// </summary>
	public float invuneravel;

	public float invunecooldown;

	public int resistencia;

	/// <summary>
	/// The value resistencia refills to, both at Start and after it drops below 0.
	/// </summary>
	public int resistenciavalue;

	public float recomporresisttimer;

	public float resistenciacooldown;

	/// <summary>
	/// Walking moves speed units per second along the facing direction; combo and afterPP push at a
	/// third of that and jumpbacktimer backs off at full speed.
	/// </summary>
	public float speed;

	public float rotspeed;

	public float dashspeed;

	public GameObject target;

	public Transform targetray;

	/// <summary>
	/// Length of each ray in the dash hit scan cast from targetray.
	/// </summary>
	public float raydist;

	/// <summary>
	/// Set to the length of a combo, kiblast or special; while above 0 it blocks walking, turning
	/// to the stick, the slide timer and new combos or kiblasts.
	/// </summary>
	public float inattacktimer;

	public float combotimer;

	public float combocooldown;

	public GameObject comboObj;

	/// <summary>
	/// 0 means a dash may start; it holds dashcooldown while Dash is held and is set to -0.1 to end
	/// the dash.
	/// </summary>
	public float dashtimer;

	public float dashcooldown;

	public GameObject dashObj;

	public GameObject dasheffectobj;

	public GameObject dasheffectobj2;

	/// <summary>
	/// Seconds of forward drift at speed/3 after a power punch.
	/// </summary>
	public float afterPP;

	public float afterPPcooldown;

	public float kiblasttimer;

	public float kiblastcooldown;

	public GameObject kiblastObj;

	public float especialtimer;

	public float especialcooldown;

	public GameObject especialObj;

	public GameObject especialObj2;

	/// <summary>
	/// Especial2 toggles entries 1 and 2, so the array needs at least three elements.
	/// </summary>
	public GameObject[] especialObjAnim;

	public float movetoback;

	/// <summary>
	/// Entry 0 is the knockback time for punch and kiblast hits, entry 1 for a special hit.
	/// </summary>
	public float[] movetobackcooldown;

	/// <summary>
	/// Backward speed during knockback, also used for the drift while destroyed.
	/// </summary>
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
	/// Seconds of protection: while above 0, invuneravel is forced to 0 and punch and kiblast
	/// triggers are ignored. Dashes and specials set it.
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
	/// A 5 degree turn about the up axis; the dash applies it ten times, so its 11 rays span 0 to
	/// 50 degrees from targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5f, Vector3.up);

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
	/// Start fills four slots without allocating, so the array must already have at least four
	/// elements.
	/// </summary>
	public GameObject[] punchseffects;

	public GameObject speedbody;

	/// <summary>
	/// True while the stick is moved and walking is allowed; its fall to false arms the 0.5 s slide
	/// effect through release.
	/// </summary>
	public bool pressionaranalogico;

	public float releasetimer;

	/// <summary>
	/// 0 while walking, 1 once the slide after letting go has started, so each release plays it
	/// once.
	/// </summary>
	public int release;

	public GameObject slideeefect;

	public float dashantecipationtimer;

	public int dashantecipation;

	public GameObject dashantecipationeffect;

	public GameObject morteControll;

	public ExSpeedLines exCanvas;

	/// <summary>
	/// During the first second of a special the character turns toward the stick while this is
	/// above 0.
	/// </summary>
	public float clossestenemyTime;

	public bool transformado;

	/// <summary>
	/// Set to 10 and reduced at half the elapsed time, so a transformation lasts about 20 s.
	/// </summary>
	public float transformTime;

	public bool transformCharging;

	/// <summary>
	/// Transformation gauge, 0..100. Charging adds 30 per second, so it fills from 0 in about 3.3
	/// s.
	/// </summary>
	public float transformEnergia;

	public GameObject TransformEffects;

	public GameObject transformBody;

	/// <summary>
	/// Time since charging stopped; capped at 10, and once there the gauge drains at 15 per second,
	/// so a full gauge empties about 16.7 s after release.
	/// </summary>
	public float transformDegreaseDelay;

	/// <summary>
	/// Time the gauge has stayed exactly at 100 while charging; over 1 s starts the transformation.
	/// </summary>
	public float transformActiveDelay;

	/// <summary>
	/// Charge must be pressed while allowed before holding it sets transformCharging, so a hold
	/// that began during a stun does not count.
	/// </summary>
	public bool pressed2;

	/// <summary>
	/// Above 0 briefly after a damaging trigger, which blocks further damage and LifeFruit.
	/// </summary>
	public int hits;

	/// <summary>
	/// Each Find path must exist under the Player object, because .gameObject on a null result
	/// throws. Effects start hidden and control stays off for 2 s.
	/// </summary>
	public virtual IEnumerator Start()
	{
		// Specials call ExActive on this component, so an object named "ExCanvas" carrying it must
		// exist.
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100f;
		delaytocharge = 3f;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = GetComponent<Animator>();
		target = ((Component)((Component)Player).transform.Find("target(Player)")).gameObject;
		targetray = ((Component)((Component)Player).transform.Find("targetray(Player)")).transform;
		dasheffectobj = ((Component)((Component)Player).transform.Find("DashNormal")).gameObject;
		dasheffectobj2 = ((Component)((Component)Player).transform.Find("DashNormal2")).gameObject;
		destroyedObj = ((Component)((Component)Player).transform.Find("DestroyedImpulse")).gameObject;
		dashantecipationeffect = ((Component)((Component)Player).transform.Find("antecipationDash")).gameObject;
		slideeefect = ((Component)((Component)Player).transform.Find("effectslide")).gameObject;
		// A speedbody assigned in the Inspector is kept; only an empty one is looked up.
		if ((Object)speedbody == (Object)null)
		{
			speedbody = ((Component)((Component)Player).transform.Find("BodyNormal")).gameObject;
		}
		punchseffects[0] = ((Component)((Component)Player).transform.Find("Kick/Kick1")).gameObject;
		punchseffects[1] = ((Component)((Component)Player).transform.Find("Kick/Kick2")).gameObject;
		punchseffects[2] = ((Component)((Component)Player).transform.Find("Kick/Kick3")).gameObject;
		punchseffects[3] = ((Component)((Component)Player).transform.Find("Kick/Kick4")).gameObject;
		punchseffects[0].active = false;
		punchseffects[1].active = false;
		punchseffects[2].active = false;
		punchseffects[3].active = false;
		// resistenciavalue must be set before play, since resistencia starts from it.
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		dasheffectobj2.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		TransformEffects.active = false;
		control = false;
		yield return (object)new WaitForSeconds((float)2);
		control = true;
	}

	/// <summary>
	/// The timers array on CharacterAnimator needs at least ten slots, and indices 8 and 9 both
	/// receive movetoback.
	/// </summary>
	public virtual void FixedUpdate()
	{
		((Component)this).GetComponent<CharacterAnimator>().timers[1] = combotimer;
		((Component)this).GetComponent<CharacterAnimator>().timers[2] = dashtimer;
		((Component)this).GetComponent<CharacterAnimator>().timers[3] = kiblasttimer;
		((Component)this).GetComponent<CharacterAnimator>().timers[4] = especialtimer;
		((Component)this).GetComponent<CharacterAnimator>().timers[5] = dashantecipationtimer;
		((Component)this).GetComponent<CharacterAnimator>().timers[6] = recomporresisttimer;
		((Component)this).GetComponent<CharacterAnimator>().timers[7] = movement.magnitude;
		((Component)this).GetComponent<CharacterAnimator>().analogicoprecionado = pressionaranalogico;
		((Component)this).GetComponent<CharacterAnimator>().timers[8] = movetoback;
		((Component)this).GetComponent<CharacterAnimator>().timers[9] = movetoback;
		((Component)this).GetComponent<CharacterAnimator>().dashprecionado = pressed1;
		((Component)this).GetComponent<CharacterAnimator>().chargePressionado = transformCharging;
		((Component)this).GetComponent<CharacterAnimator>().transformado = transformado;
		// Written every step so other code can read current life and energy from PlayerPrefs.
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		myTransform = ((Component)this).transform;
		// Height is pinned to -1.53 every step, so no vertical movement persists.
		float groundHeight = -1.53f;
		Vector3 position = ((Component)this).transform.position;
		position.y = groundHeight;
		((Component)this).transform.position = position;
		// The raw quaternion x and z components are zeroed, not Euler angles; for a yaw-only
		// rotation they are already 0, so this keeps the body upright.
		Quaternion rotation = ((Component)this).transform.rotation;
		rotation.z = 0f;
		((Component)this).transform.rotation = rotation;
		rotation = ((Component)this).transform.rotation;
		rotation.x = 0f;
		((Component)this).transform.rotation = rotation;
		// Starting direction of the dash hit scan, turned by stepAngle after each ray.
		Vector3 rayDirection = targetray.forward;
		RaycastHit hit = default(RaycastHit);
		float horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
		float vertical = CrossPlatformInputManager.GetAxis("Vertical");
		// Scaled by deltaTime and speed, this vector is used only for facing and timers[7];
		// walking itself translates along forward. With a 0.02 s step and speed 10, a full stick
		// gives magnitude 0.2.
		movement = new Vector3(horizontal * Time.deltaTime * speed, 0f, vertical * Time.deltaTime * speed);
		// Its especial flag is held true while a kiblast or special runs.
		clossestenemy closestEnemy = ((Component)this).GetComponent<clossestenemy>();
		PlayerPrefs.SetFloat("TransformEnergia", transformEnergia);
		// Refill needs 3 s without charging first; from 80, energia is full about 3 + 20/7.5 ≈ 5.7
		// s later.
		if (!charge && !(energia >= 100f))
		{
			delaytocharge -= Time.deltaTime;
			if (delaytocharge < 0f)
			{
				charge = true;
				delaytocharge = 3f;
			}
		}
		if (charge)
		{
			energia += Time.deltaTime * 15f / 2f;
		}
		if (energia > 100f)
		{
			charge = false;
			energia = 100f;
		}
		// Running out of energy drops the dash hold, which ends the dash.
		if (energia < 0f)
		{
			energia = 0f;
			pressed1 = false;
		}
		if (vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		if (vida >= 6)
		{
			vida = 6;
		}
		// A destroyed character loses control, shows its impulse effect and drifts backward until
		// removed.
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			((Component)this).transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (!destroyed)
		{
			// Distance to the Player object, stored for other readers.
			dist = Vector3.Distance(myTransform.position, Player.position);
			// A punch or special hit takes 4 resistencia and a kiblast 1. Once it drops below 0,
			// it refills to resistenciavalue and starts the recovery timer and the invulnerable
			// window. During that window atacando is kept false and Update ignores input but the
			// Kiblast and Dash releases.
			if (resistencia < 0)
			{
				Debug.Log((object)"aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			// Timers follow one pattern: count down while above 0, then clamp a negative value to
			// 0, because the guards test for exactly 0.
			if (!(recomporresisttimer <= 0f))
			{
				recomporresisttimer -= Time.deltaTime;
			}
			if (recomporresisttimer < 0f)
			{
				recomporresisttimer = 0f;
			}
			if (!(invuneravel <= 0f))
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0f)
			{
				invuneravel = 0f;
			}
			if (!(afterPP <= 0f))
			{
				((Component)this).transform.Translate(Vector3.forward * speed / 3f * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if (afterPP < 0f)
			{
				afterPP = 0f;
			}
			// Everything in this block pauses while control is off, including the attack, dash and
			// transformation timers.
			if (control)
			{
				// The clamp lands the gauge on exactly 100, which the equality test below needs.
				if (transformEnergia > 100f)
				{
					transformEnergia = 100f;
				}
				if (transformEnergia < 0f)
				{
					transformEnergia = 0f;
				}
				if (!transformado)
				{
					if (transformCharging)
					{
						// Example: charging from 0 passes 100 after about 3.4 s, is clamped to
						// 100, then after 1 s more transformado is set.
						if (transformEnergia == 100f)
						{
							transformActiveDelay += Time.deltaTime;
							if (transformActiveDelay > 1f)
							{
								((Component)this).GetComponent<CharacterAnimator>().chargeRelease = true;
								transformado = true;
								transformTime = 10f;
								StartCoroutine(Transformation());
							}
						}
					}
					else
					{
						transformActiveDelay = 0f;
					}
				}
				if (!transformado && transformCharging)
				{
					// The later clamp to 100 keeps this step from pushing the gauge off exactly
					// 100.
					transformEnergia += Time.deltaTime * 30f;
					transformDegreaseDelay = 0f;
					TransformEffects.active = true;
				}
				if (!transformado && !transformCharging)
				{
					TransformEffects.active = false;
					if (!(transformEnergia <= 0f))
					{
						transformDegreaseDelay += Time.deltaTime;
						if (transformDegreaseDelay > 10f)
						{
							transformDegreaseDelay = 10f;
							transformEnergia -= Time.deltaTime * 15f;
						}
					}
				}
				if (!transformado && transformEnergia > 100f)
				{
					transformEnergia = 100f;
				}
				if (!transformado)
				{
					dasheffectobj2.active = false;
				}
				// While transformed the gauge drains at 5 per second, from 100 to 0 in the same 20
				// s as transformTime.
				if (transformado)
				{
					transformTime -= Time.deltaTime / 2f;
					TransformEffects.active = false;
					transformEnergia -= Time.deltaTime * 5f;
				}
				// Ending a transformation empties the gauge, so another needs a full recharge.
				if (transformTime < 0f)
				{
					transformTime = 0f;
					transformEnergia = 0f;
					transformTime = 0f;
					transformDegreaseDelay = 0f;
					transformado = false;
				}
				if (!(inattacktimer <= 0f))
				{
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0f)
				{
					inattacktimer = 0f;
				}
				// The combo pushes forward at speed/3; while invulnerable its timer pauses instead
				// of running.
				if (invuneravel == 0f && !(combotimer <= 0f))
				{
					((Component)this).transform.Translate(Vector3.forward * speed / 3f * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				if (combotimer < 0f)
				{
					combotimer = 0f;
				}
				// While a kiblast runs the character may turn toward the stick.
				if (!(kiblasttimer <= 0f))
				{
					if (movement != Vector3.zero)
					{
						((Component)this).transform.rotation = Quaternion.LookRotation(movement);
					}
					kiblasttimer -= Time.deltaTime;
					closestEnemy.especial = true;
				}
				// Only a negative value ends the kiblast; a timer resting at 0 leaves atacando and
				// the flag alone.
				if (!(kiblasttimer >= 0f))
				{
					atacando = false;
					kiblasttimer = 0f;
					closestEnemy.especial = false;
				}
				// The 0.3 s wind-up after Dash is pressed; the dash step below waits until it
				// reaches 0.
				if (!(dashantecipationtimer <= 0f))
				{
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if (!(dashantecipationtimer >= 0f))
				{
					dashantecipationtimer = 0f;
					dashantecipationeffect.active = false;
				}
				// A dash step runs only once the wind-up is over, Dash is held with dashtimer
				// above 0 and no invulnerable window is active. It drains energy and renews
				// Berserker each step.
				if (invuneravel == 0f && pressed1 && !(dashtimer <= 0f) && dashantecipationtimer == 0f)
				{
					energia -= Time.deltaTime * (float)gastoEnergy[2];
					Berserker = Berserkercooldown;
					if (!transformado)
					{
						dasheffectobj.active = true;
					}
					else
					{
						dasheffectobj2.active = true;
					}
					((Component)this).transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					// hitFound makes the first ray that hits start AttackPunch and stops casting
					// for the rest of the fan.
					int hitFound = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance(((Component)this).transform.position, posplayer);
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
						// layermask decides which colliders count as a hit.
						if (hitFound == 0 && Physics.Raycast(targetray.position, rayDirection, out hit, raydist, (int)layermask))
						{
							StartCoroutine(AttackPunch());
							hitFound = 1;
						}
						rayDirection = stepAngle * rayDirection;
					}
				}
				if (!pressed1 && especialtimer == 0f)
				{
					// dashtimer is never counted down; the dash lasts while pressed1 stays true.
					// Setting it to -0.1 when pressed1 drops makes the block below run, which
					// hides the dash effect and returns dashtimer to 0 so Update can start a new
					// dash. It waits while a special runs, which keeps its Berserker.
					dashtimer = -0.1f;
				}
				// Ending the dash also clears Berserker and returns dashtimer to 0 for the next
				// one.
				if (!(dashtimer >= 0f))
				{
					Berserker = 0f;
					if (!transformado)
					{
						dasheffectobj.active = false;
					}
					else
					{
						dasheffectobj2.active = false;
					}
					wait = 0;
					dashtimer = 0f;
				}
				// A special runs for especialcooldown seconds; turning with the stick is allowed
				// only while clossestenemyTime lasts.
				if (!(especialtimer <= 0f))
				{
					if (!(clossestenemyTime >= 0f))
					{
						clossestenemyTime = 0f;
					}
					if (!(clossestenemyTime <= 0f))
					{
						clossestenemyTime -= Time.deltaTime;
						if (movement != Vector3.zero)
						{
							((Component)this).transform.rotation = Quaternion.LookRotation(movement);
						}
					}
					especialtimer -= Time.deltaTime;
					closestEnemy.especial = true;
				}
				if (!(especialtimer >= 0f))
				{
					atacando = false;
					especialtimer = 0f;
					closestEnemy.especial = false;
				}
				// Forcing invuneravel to 0 here lets dash and special steps go on even after
				// resistencia breaks.
				if (!(Berserker <= 0f))
				{
					invuneravel = 0f;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0f)
				{
					Berserker = 0f;
				}
				if (!(jumpbacktimer <= 0f))
				{
					jumpbacktimer -= Time.deltaTime;
					((Component)this).transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0f)
				{
					jumpbacktimer = 0f;
				}
			}
		}
		// Knockback runs even without control or when destroyed; when it ends, the animator's hit
		// flags are cleared.
		if (!(movetoback <= 0f))
		{
			movetoback -= Time.deltaTime;
			((Component)this).transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (!(movetoback >= 0f))
		{
			movetoback = 0f;
			((Component)this).GetComponent<CharacterAnimator>().hit = false;
			((Component)this).GetComponent<CharacterAnimator>().hit1 = false;
			((Component)this).GetComponent<CharacterAnimator>().hitImpact = false;
		}
		// Walking needs every block to be clear, including the dash wind-up and transform
		// charging; it moves along the current facing, set by the turn at the end of this method.
		if (control && !destroyed && !atacando && invuneravel == 0f && !pressed && inattacktimer == 0f && dashantecipationtimer == 0f && !transformCharging)
		{
			if (CrossPlatformInputManager.GetAxis("Horizontal") != 0f || CrossPlatformInputManager.GetAxis("Vertical") != 0f)
			{
				pressionaranalogico = true;
				release = 0;
				((Component)this).transform.Translate(Vector3.forward * speed * Time.deltaTime);
			}
			else
			{
				pressionaranalogico = false;
			}
		}
		// The first step without stick input arms a 0.5 s slide effect.
		if (release == 0 && !pressionaranalogico)
		{
			releasetimer = 0.5f;
			release = 1;
		}
		// The slide effect waits while an attack timer runs.
		if (inattacktimer == 0f && !(releasetimer <= 0f))
		{
			slideeefect.active = true;
			releasetimer -= Time.deltaTime;
		}
		if (!(releasetimer >= 0f))
		{
			slideeefect.active = false;
			releasetimer = 0f;
		}
		// The body faces the stick direction whenever control allows and no attack or
		// invulnerability is active.
		if (control && !destroyed && invuneravel == 0f && inattacktimer == 0f && movement != Vector3.zero)
		{
			((Component)this).transform.rotation = Quaternion.LookRotation(movement);
		}
	}

	/// <summary>
	/// Button edges are read each frame here; FixedUpdate then acts on the flags and timers set
	/// here.
	/// </summary>
	public virtual void Update()
	{
		// Releases are handled before any guard, so a held kiblast or dash is never left on while
		// invulnerable or destroyed.
		if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			pressed = false;
		}
		if (CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if (!destroyed && invuneravel == 0f)
		{
			if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
			{
				pressed = false;
			}
			if (CrossPlatformInputManager.GetButtonUp("Charge"))
			{
				transformCharging = false;
				pressed2 = false;
			}
			if (control && invuneravel == 0f)
			{
				// A Dash press sets the hold flag and starts the 0.3 s wind-up.
				if (!transformCharging)
				{
					if (CrossPlatformInputManager.GetButtonDown("Dash"))
					{
						pressed1 = true;
						dashantecipationtimer = 0.3f;
					}
				}
				// FixedUpdate never counts dashtimer down, so it stays at dashcooldown for as long
				// as Dash is held with energy left.
				if (dashtimer == 0f && !(energia <= 0f) && !transformCharging)
				{
					if (CrossPlatformInputManager.GetButton("Dash"))
					{
						dashtimer = dashcooldown;
					}
					else
					{
						pressed1 = false;
					}
				}
				if (dashtimer == 0f && inattacktimer == 0f && combotimer == 0f && !transformCharging && (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")))
				{
					StartCoroutine(Combo());
				}
				// Kiblast sets its timers before its first yield, so holding the button does not
				// start it again on the next frame.
				if (dashtimer == 0f && inattacktimer == 0f && kiblasttimer == 0f && !(energia < 20f) && !transformCharging && CrossPlatformInputManager.GetButton("Kiblast"))
				{
					charge = false;
					pressed = true;
					StartCoroutine(Kiblast());
				}
				// A special needs a fresh press and at least 50 energia; the transformed state
				// uses Especial2.
				if (dashtimer == 0f && especialtimer == 0f && !(energia < 50f) && !transformCharging && CrossPlatformInputManager.GetButtonDown("Especial"))
				{
					charge = false;
					if (!transformado)
					{
						StartCoroutine(Especial());
					}
					else
					{
						StartCoroutine(Especial2());
					}
				}
				if (!transformado && invuneravel == 0f && CrossPlatformInputManager.GetButtonDown("Charge"))
				{
					pressed2 = true;
				}
				if (!transformado && pressed2 && CrossPlatformInputManager.GetButton("Charge"))
				{
					transformCharging = true;
				}
				// Debug.Break pauses play in the editor.
				if (CrossPlatformInputManager.GetButtonDown("Pause"))
				{
					Debug.Break();
				}
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine. Punch and kiblast hits need no invulnerable window, Berserker and
	/// scapetimer at 0, and hits at 0; a special hit ignores Berserker and scapetimer and cancels
	/// every running action.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hitsBefore = hits;
		if (((Component)colliderTrigger).gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
		}
		// The +2 can go over 6 until FixedUpdate clamps it.
		if (hits == 0 && ((Object)((Component)colliderTrigger).gameObject).name == "LifeFruit")
		{
			vida += 2;
		}
		if (invuneravel == 0f)
		{
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && ((Object)((Component)colliderTrigger).gameObject).name == "ImpulsePunchEnemy")
			{
				// A punch stuns for 1 s; the resistencia cost and the knockback apply only after
				// that wait.
				control = false;
				combotimer = 0f;
				if (resistencia <= 0)
				{
					StartCoroutine(Groundeffect());
				}
				vida--;
				hits++;
				transformCharging = false;
				pressed2 = false;
				((Component)this).GetComponent<CharacterAnimator>().hit1 = true;
				yield return (object)new WaitForSeconds((float)1);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && ((Object)((Component)colliderTrigger).gameObject).name == "ImpulseKiblastEnemy")
			{
				if (resistencia <= 0)
				{
					StartCoroutine(Groundeffect());
				}
				resistencia--;
				vida--;
				hits++;
				transformCharging = false;
				pressed2 = false;
				((Component)this).GetComponent<CharacterAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}
			// Example with resistenciavalue 8: two 4-point hits reach 0 and a third reaches -4,
			// which triggers the refill and the invulnerable window in FixedUpdate.
			if (hits == 0 && ((Object)((Component)colliderTrigger).gameObject).name == "ImpulseEspecialEnemy")
			{
				dashtimer = 0f;
				combotimer = 0f;
				especialtimer = 0f;
				kiblasttimer = 0f;
				scapetimer = 0f;
				pressed = false;
				pressed1 = false;
				if (!transformado)
				{
					dasheffectobj.active = false;
				}
				else
				{
					dasheffectobj2.active = false;
				}
				transformCharging = false;
				pressed2 = false;
				Berserker = 0f;
				// Unlike the punch and kiblast hits, this one spawns the ground effect while
				// resistencia is still above 0.
				if (resistencia > 0)
				{
					StartCoroutine(Groundeffect());
				}
				resistencia -= 4;
				vida--;
				hits++;
				((Component)this).GetComponent<CharacterAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}
		// hits stays above 0 for 0.05 s after a damaging trigger, so overlapping colliders in that
		// window count once and a LifeFruit is ignored. After a punch hit the 1 s wait comes
		// first, so the window lasts about 1.05 s. Only the trigger that raised hits clears it.
		bool tookHit = hits > hitsBefore;
		yield return (object)new WaitForSeconds(0.05f);
		if (tookHit) hits = 0;
	}

	/// <summary>
	/// Both timers are set at once to combocooldown. Four punch effects are each shown for 0.1 s
	/// after a 0.1 s wait, about 0.8 s in all; steps are skipped while destroyed or invulnerable.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = default(int);
		if (control && invuneravel == 0f)
		{
			// The combo object is parented to this transform, so it follows the character.
			GameObject combo = Object.Instantiate<GameObject>(comboObj, ((Component)this).transform.position, target.transform.rotation);
			combo.transform.parent = ((Component)this).transform;
		}
		for (int r = 0; r < 4; r++)
		{
			if (destroyed || invuneravel != 0f)
			{
				continue;
			}
			speedbody.active = false;
			if (r == 0)
			{
				yield return (object)new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if (r == 1)
			{
				yield return (object)new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if (r == 2)
			{
				yield return (object)new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if (r == 3)
			{
				yield return (object)new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			yield return (object)new WaitForSeconds(0.1f);
			punchseffects[r].active = false;
			Debug.Log((object)randanim);
		}
		speedbody.active = true;
		// Random.Range with int bounds returns 0 to 3.
		randomattack = Random.Range(0, 4);
		yield return (object)new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Spawns comboObj at the target and waits 0.8 s, then 0.5 s more, before clearing atacando.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0f;
		int randanim = default(int);
		if (control && invuneravel == 0f)
		{
			GameObject combo = Object.Instantiate<GameObject>(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = ((Component)this).transform;
		}
		for (int i = 0; i < 4; i++)
		{
			yield return (object)new WaitForSeconds(0.2f);
			randanim = Random.Range(0, 4);
		}
		randomattack = Random.Range(0, 4);
		yield return (object)new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// The projectile spawns and energy is spent only after the wind-up, and only if control
	/// remains and no invulnerable window has started.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return (object)new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0f)
		{
			Object.Instantiate<GameObject>(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= (float)gastoEnergy[1];
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Berserker covers the 1 s wind-up; the effect, projectile and energy cost happen only if
	/// control remains and no invulnerable window has started.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		clossestenemyTime = 1f;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return (object)new WaitForSeconds((float)1);
		if (control && invuneravel == 0f)
		{
			exCanvas.ExActive();
			Object.Instantiate<GameObject>(especialObj, target.transform.position, target.transform.rotation);
			energia -= (float)gastoEnergy[3];
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// The animation objects stay shown for the 0.7 s wind-up plus 1.5 s after.
	/// </summary>
	public virtual IEnumerator Especial2()
	{
		clossestenemyTime = 1f;
		especialObjAnim[1].active = true;
		especialObjAnim[2].active = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return (object)new WaitForSeconds(0.7f);
		if (control && invuneravel == 0f)
		{
			exCanvas.ExActive();
			Object.Instantiate<GameObject>(especialObj2, target.transform.position, target.transform.rotation);
			energia -= (float)gastoEnergy[3];
		}
		yield return (object)new WaitForSeconds(1.5f);
		randomattack = Random.Range(0, 4);
		especialObjAnim[1].active = false;
		especialObjAnim[2].active = false;
		wait = 0;
	}

	/// <summary>
	/// After 1 s, sets Berserker, dashtimer and inattacktimer from their cooldowns.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		yield return (object)new WaitForSeconds((float)1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Ends the dash at once: clearing pressed1 means a new dash needs a fresh press. powerPunch
	/// stays set for 0.5 s while afterPP drifts the body forward.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = 0f;
		((Component)this).GetComponent<CharacterAnimator>().powerPunch = true;
		if (control && invuneravel == 0f)
		{
			Object.Instantiate<GameObject>(dashObj, ((Component)this).transform.position, target.transform.rotation);
		}
		afterPP = afterPPcooldown;
		yield return (object)new WaitForSeconds(0.5f);
		((Component)this).GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = 0f;
		atacando = false;
		wait = 0;
		if (!transformado)
		{
			dasheffectobj.active = false;
		}
		else
		{
			dasheffectobj2.active = false;
		}
		randomattack = Random.Range(0, 4);
	}

	public virtual IEnumerator MenosVida()
	{
		yield return (object)new WaitForSeconds((float)1);
		Object.Destroy((Object)((Component)this).gameObject);
	}

	/// <summary>
	/// The effect spawns where the character is 1 s after the call, not where the hit landed.
	/// </summary>
	public virtual IEnumerator Groundeffect()
	{
		yield return (object)new WaitForSeconds((float)1);
		Object.Instantiate<GameObject>(groundeffect, ((Component)this).transform.position, ((Component)this).transform.rotation);
	}

	/// <summary>
	/// Enables the TransformationControl component and clears chargeRelease 0.3 s later.
	/// </summary>
	public virtual IEnumerator Transformation()
	{
		((Behaviour)((Component)this).GetComponent<TransformationControl>()).enabled = true;
		yield return (object)new WaitForSeconds(0.3f);
		((Component)this).GetComponent<CharacterAnimator>().chargeRelease = false;
	}

	public virtual void Main()
	{
	}
}
