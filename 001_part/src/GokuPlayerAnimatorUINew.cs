/*
 * Drives a player-controlled fighter in Unity. Update reads CrossPlatformInputManager buttons and
 * starts actions: dash, combo, ki blast, two specials, charging into a transformed form, and
 * reflect. FixedUpdate runs at physics rate: it counts down per-action timers, moves the
 * transform, spends and recharges energy, and handles falling, knockback and death. Most state is
 * float timers that mean "active while above zero"; each counts down past zero, and a "< 0" block
 * then clamps it to exactly 0 and undoes the action's effects. Coroutines set timers, wait, then
 * spawn prefabs and spend energy only if control is still held and invuneravel is 0.
 * OnTriggerEnter applies hits by collider name, and each FixedUpdate mirrors timers and flags into
 * a sibling CharacterAnimatorUI.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class GokuPlayerAnimatorUINew : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Master gate for movement and actions. It is false for the first 2 seconds after Start, and
	/// FixedUpdate forces it false while caindo or destroyed.
	/// </summary>
	public bool control;

	public bool atacando;

	/// <summary>
	/// Hit points. FixedUpdate caps this at 6, and at 0 or below it destroys the object. The value
	/// is written to PlayerPrefs "Vida" every physics step.
	/// </summary>
	public int vida;

	/// <summary>
	/// Energy kept in the range 0 to 100 by FixedUpdate. Ki blast needs at least 20, a special
	/// needs at least 50, and dash needs more than 0.
	/// </summary>
	public float energia;

	/// <summary>
	/// Seconds of not recharging that must pass before recharge starts. It is reset to 3 each time
	/// recharge begins.
	/// </summary>
	public float delaytocharge;

	public bool charge;

	/// <summary>
	/// Energy costs by index: 1 is taken per ki blast fired, 2 per second of dashing, and 3 per
	/// special of either form.
	/// </summary>
	public int[] gastoEnergy;

	public UnityEngine.Transform Player;

	public UnityEngine.Transform myTransform;

	public UnityEngine.Animator anim;

	/// <summary>
	/// Stagger timer. While above 0, Update ignores action input and FixedUpdate blocks movement
	/// and clears atacando. Berserker zeroes it every step.
	/// </summary>
	public float invuneravel;

	public float invunecooldown;

	/// <summary>
	/// Stagger meter. Punch and special hits take 4, ki blast hits take 1, and dropping below 0
	/// starts a stagger and refills it from resistenciavalue.
	/// </summary>
	public int resistencia;

	public int resistenciavalue;

	/// <summary>
	/// Counts down resistenciacooldown after a stagger. It is only reported to
	/// CharacterAnimatorUI.timers[6].
	/// </summary>
	public float recomporresisttimer;

	public float resistenciacooldown;

	public float speed;

	public float rotspeed;

	public float dashspeed;

	public UnityEngine.GameObject target;

	public UnityEngine.Transform targetray;

	public float raydist;

	public float inattacktimer;

	public float combotimer;

	public float combocooldown;

	public UnityEngine.GameObject comboObj;

	public float dashtimer;

	public float dashcooldown;

	public UnityEngine.GameObject dashObj;

	public UnityEngine.GameObject dasheffectobj;

	public UnityEngine.GameObject dasheffectobj2;

	/// <summary>
	/// Time left of the slow forward drift, at speed / 3, that follows a dash punch.
	/// </summary>
	public float afterPP;

	public float afterPPcooldown;

	public float kiblasttimer;

	public float kiblastcooldown;

	public UnityEngine.GameObject kiblastObj;

	public float especialtimer;

	public float especialcooldown;

	public UnityEngine.GameObject especialObj;

	public UnityEngine.GameObject especialObj2;

	public UnityEngine.GameObject[] especialObjAnim;

	public float movetoback;

	/// <summary>
	/// Knockback durations: index 0 for punch and ki blast hits, index 1 for special hits.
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
	/// While above 0, invuneravel is forced to 0 every step. OnTriggerEnter also ignores punch and
	/// ki blast hits during this time, though special hits still land.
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
	/// Angle between successive dash hit-detection rays.
	/// </summary>
	public UnityEngine.Quaternion stepAngle = UnityEngine.Quaternion.AngleAxis(5, UnityEngine.Vector3.up);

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

	public bool pressionaranalogico;

	public float releasetimer;

	/// <summary>
	/// Latch that makes the slide effect fire once per stick release. Moving the stick sets it to
	/// 0; the release check then sets it to 1.
	/// </summary>
	public int release;

	public UnityEngine.GameObject slideeefect;

	public float dashantecipationtimer;

	public int dashantecipation;

	public UnityEngine.GameObject dashantecipationeffect;

	public UnityEngine.GameObject morteControll;

	public ExSpeedLines exCanvas;

	public float clossestenemyTime;

	public bool transformado;

	public float transformTime;

	public bool transformCharging;

	public float transformEnergia;

	public UnityEngine.GameObject TransformEffects;

	public UnityEngine.GameObject transformBody;

	public float transformDegreaseDelay;

	public float transformActiveDelay;

	public bool pressed2;

	public int hits;

	public UnityEngine.LayerMask layermask2;

	public UnityEngine.GameObject[] attack;

	public float raydist2;

	public UnityEngine.Quaternion stepAngle2 = UnityEngine.Quaternion.AngleAxis(5, UnityEngine.Vector3.up);

	public UnityEngine.GameObject destroymagia;

	public UnityEngine.GameObject effect;

	public float reflecttime;

	public float reflectcooldown;

	public bool reflect;

	public UnityEngine.GameObject[] reflectpoints;

	public UnityEngine.GameObject groundSmokeSlide;

	public UnityEngine.GameObject RockCrushHitImpact;

	/// <summary>
	/// Limits the rock-crush effect to one per knockback. It is reset when movetoback ends.
	/// </summary>
	public int callrockcrush = 0;

	public bool caindo;

	public UnityEngine.Vector3 caindoRotation;

	/// <summary>
	/// Fall direction, chosen once per fall and then kept: 0 is undecided, 1 tilts and moves
	/// forward, 2 tilts and moves backward.
	/// </summary>
	public int caidoDirection = 0;

	public bool UImode;

	public float UItimer;

	public float UIcooldown;

	public UnityEngine.GameObject targetesp2;

	public float pointBlankHaTime;

	/// <summary>
	/// Duration copied into pointBlankHaTime by Especial2 for the forward rush toward the nearest
	/// enemy.
	/// </summary>
	public float pointBlankHaCooldown;

	public bool pointBlankHa;
	public UnityEngine.GameObject closestEnemy;
	public float speedpointB;
	public float newdistpointblank;

	/// <summary>
	/// Runs as a coroutine. It first looks up the ExCanvas speed-line component and the child
	/// objects of the Player-tagged object, then hides all effects. It then holds control false for
	/// 2 seconds so no input is accepted during the scene start. A missing child name throws a
	/// NullReferenceException on .gameObject and stops the rest of the setup.
	/// </summary>
	public virtual System.Collections.IEnumerator Start()
	{
		exCanvas = UnityEngine.GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100;
		delaytocharge = 3;
		Player = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform;
		anim = GetComponent<UnityEngine.Animator>();
		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		dasheffectobj2 = Player.transform.Find("DashNormal2").gameObject;
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
		slideeefect = Player.transform.Find("effectslide").gameObject;
		if (speedbody == null)
		{
			speedbody = Player.transform.Find("BodyNormal").gameObject;
		}
		// punchseffects must already have at least four slots, and Combo in transformed form also
		// reads index 5. Only indexes 0–3 are filled here.
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;

		punchseffects[0].active = false;
		punchseffects[1].active = false;

		reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
		reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
		reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;

		// Starts with a full stagger meter.
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		dasheffectobj2.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		TransformEffects.active = false;

		control = false;
		yield return new UnityEngine.WaitForSeconds(2);
		control = true;
	}


	/// <summary>
	/// Order matters throughout this method. Timers are mirrored to the animator first, so the
	/// animator sees the values from the end of the previous step. Cooldowns then run before the
	/// movement checks that depend on their reaching 0. ovj is simply true and is used wherever a
	/// flag is switched on.
	/// </summary>
	public virtual void FixedUpdate()
	{
		bool ovj = true;
		GetComponent<CharacterAnimatorUI>().timers[1] = combotimer;
		GetComponent<CharacterAnimatorUI>().timers[2] = dashtimer;
		GetComponent<CharacterAnimatorUI>().timers[3] = kiblasttimer;
		GetComponent<CharacterAnimatorUI>().timers[4] = especialtimer;
		GetComponent<CharacterAnimatorUI>().timers[5] = dashantecipationtimer;
		GetComponent<CharacterAnimatorUI>().timers[6] = recomporresisttimer;
		GetComponent<CharacterAnimatorUI>().timers[7] = movement.magnitude;
		GetComponent<CharacterAnimatorUI>().analogicoprecionado = pressionaranalogico;
		GetComponent<CharacterAnimatorUI>().timers[8] = movetoback;
		GetComponent<CharacterAnimatorUI>().timers[9] = movetoback; 
		GetComponent<CharacterAnimatorUI>().dashprecionado = pressed1;
		GetComponent<CharacterAnimatorUI>().kiblastprecionado = pressed;
		GetComponent<CharacterAnimatorUI>().chargePressionado = transformCharging;
		GetComponent<CharacterAnimatorUI>().transformado = transformado;
		GetComponent<CharacterAnimatorUI>().reflect = reflect;
		GetComponent<CharacterAnimatorUI>().UImode = UImode;

		// These values are written every physics step, so PlayerPrefs always holds the latest
		// values.
		UnityEngine.PlayerPrefs.SetInt("Vida", vida);
		UnityEngine.PlayerPrefs.SetFloat("Energia", energia);

		myTransform = transform;

		// Pins the character to a fixed height whenever it is not falling. Vertical motion only
		// happens during a fall.
		if (!caindo)
		{

			float de = -1.53f;
			UnityEngine.Vector3 posit = new UnityEngine.Vector3();
			posit = transform.position;
			posit.y = de;
			transform.position = posit;

		}

		// Zeroes the z and then the x component of the rotation quaternion each step. This leaves
		// only the y and w parts of the current rotation.
		int andar = 0;
		UnityEngine.Quaternion estadoR = transform.rotation;
		estadoR.z = andar;
		transform.rotation = estadoR;

		int girar = 0;
		UnityEngine.Quaternion bet;
		bet = transform.rotation;
		bet.x = girar;
		transform.rotation = bet;

		// During a fall control stays off. Only caindoRotation.x is used as the tilt target; the y
		// and z values copied here are not read.
		if (caindo)
		{
			control = false;

			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;


			// Example: falling from a DeadZone with no knockback gives movetoback 0, so
			// caidoDirection becomes 1. The body then lerps its x tilt toward caindoRotation.x and
			// slides forward at speed.
			if (movetoback == 0)
			{

				if (caidoDirection == 0)
				{
					caidoDirection = 1;
				}
				if (caidoDirection == 1)
				{
					float forwardTilt = UnityEngine.Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, UnityEngine.Time.deltaTime * speed / 2);
					UnityEngine.Vector3 fallAngles = new UnityEngine.Vector3();
					fallAngles = transform.eulerAngles;
					fallAngles.x = forwardTilt;
					transform.eulerAngles = fallAngles;
					transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
				}
			}

			// A knockback or death picks direction 2. Setting movetoback to 1 every step keeps the
			// knockback push below running for as long as the fall lasts.
			if (movetoback > 0 || destroyed == ovj)
			{
				if (caidoDirection == 0)
				{
					caidoDirection = 2;
				}

				if (caidoDirection == 2)
				{
					movetoback = 1;
					float x = UnityEngine.Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, UnityEngine.Time.deltaTime * speed / 2);

					UnityEngine.Vector3 fallAngles = new UnityEngine.Vector3();
					fallAngles = transform.eulerAngles;
					fallAngles.x = x;
					transform.eulerAngles = fallAngles;
					transform.Translate(UnityEngine.Vector3.back * UnityEngine.Time.deltaTime * speed);
				}
			}
		}

		// UltraInstinctMode is enabled only while UImode is set. Leaving UI mode also clears the
		// UI hit flag on both the animator script and the Animator.
		if (UImode)
		{
			GetComponent<UltraInstinctMode>().enabled = ovj;
		}

		if (!UImode)
		{
			GetComponent<UltraInstinctMode>().enabled = false;
			GetComponent<CharacterAnimatorUI>().hitUI = false;
			anim.SetBool("hitUI", false);
		}

		// Point-blank rush started by Especial2. The lock-on range is widened to 50. The character
		// moves forward at speedpointB until it is within 5 units of the locked enemy, or the
		// whole time if no enemy is locked.
		if (pointBlankHaTime > 0)
		{
			pointBlankHa = true;
			GetComponent<clossestenemy>().raydist = 50;

			closestEnemy = GetComponent<clossestenemy>().enemytolock;

			if (closestEnemy != null)
			{
				newdistpointblank = UnityEngine.Vector3.Distance(closestEnemy.transform.position, transform.position);

				pointBlankHaTime -= UnityEngine.Time.deltaTime;

				if (newdistpointblank > 5)
				{
					transform.Translate(UnityEngine.Vector3.forward * speedpointB * UnityEngine.Time.deltaTime);
				}
			}
			if (closestEnemy == null)
			{
				pointBlankHaTime -= UnityEngine.Time.deltaTime;
				transform.Translate(UnityEngine.Vector3.forward * speedpointB * UnityEngine.Time.deltaTime);
			}

		
		}

		// The rush ends only when the timer passes below 0. At that point the lock-on range goes
		// back to 20.
		if (pointBlankHaTime < 0)
		{
			pointBlankHa = false;
			GetComponent<clossestenemy>().raydist = 20;

			pointBlankHaTime = 0;
		}

		UnityEngine.Vector3 point = targetray.forward;
		UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
		// movement is scaled by deltaTime and speed. Only its direction is used for turning; its
		// magnitude is reported as timers[7].
		float x1 = CrossPlatformInputManager.GetAxis("Horizontal");
		float z1 = CrossPlatformInputManager.GetAxis("Vertical");

		movement = new UnityEngine.Vector3(x1 * UnityEngine.Time.deltaTime * speed, 0, z1 * UnityEngine.Time.deltaTime * speed);

		clossestenemy closestenemy = GetComponent<clossestenemy>();

		// While a reflect is running, the animator's combo timer is held at 0.
		if (reflecttime > 0)
		{
			reflecttime -= UnityEngine.Time.deltaTime;
			reflect = ovj;
			GetComponent<CharacterAnimatorUI>().timers[1] = 0;
		}

		if (reflecttime < 0)
		{
			reflecttime = 0;
			reflect = false;
		}

		UnityEngine.PlayerPrefs.SetFloat("TransformEnergia", transformEnergia);

		// Recharge begins after 3 seconds without charging, and only below full energy. Kiblast
		// and special presses set charge false, which restarts this wait.
		if (!charge && energia < 100)
		{
			delaytocharge -= UnityEngine.Time.deltaTime;

			if (delaytocharge < 0)
			{
				charge = ovj;
				delaytocharge = 3;
			}

		}

		// Recharge rate is 7.5 per second. Example: from 20 energy it takes 80 / 7.5 ≈ 10.7
		// seconds to refill, after the 3-second delay.
		if (charge)
		{
			energia += ((UnityEngine.Time.deltaTime * 15) / 2);
		}
		if (energia > 100)
		{
			charge = false;
			energia = 100;
		}
		// Running out of energy also drops the held dash, which stops the per-second dash drain.
		if (energia < 0)
		{
			energia = 0;
			pressed1 = false;
		}

		// MenosVida destroys the object after 1 second. It is started again on every step until
		// that happens.
		if (vida <= 0)
		{
			StartCoroutine(MenosVida());


			destroyed = ovj;



		}

		// LifeFruit pickups can push vida past the cap; it is clamped back to 6 here.
		if (vida >= 6)
		{
			vida = 6;
		}

		// A destroyed character loses control and is pushed backward every step until MenosVida
		// removes it.
		if (destroyed)
		{
			control = false;

			destroyedObj.active = ovj;

			transform.Translate(-UnityEngine.Vector3.forward * movetobackforce * UnityEngine.Time.deltaTime);
		}

		if (!destroyed)
		{
			// dist is measured to the Player-tagged object found in Start.
			dist = UnityEngine.Vector3.Distance(myTransform.position, Player.position);

			// Stagger trigger. Example: resistenciavalue 10 with three punch hits gives 10 − 12 =
			// −2. The meter is refilled and invuneravel is set to invunecooldown, which locks out
			// input.
			if (resistencia < 0)
			{

				UnityEngine.Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}

			if (recomporresisttimer > 0)
			{
				recomporresisttimer -= UnityEngine.Time.deltaTime;
			}
			if (recomporresisttimer < 0)
			{
				recomporresisttimer = 0;
			}

			if (invuneravel > 0)
			{
				atacando = false;
				invuneravel -= UnityEngine.Time.deltaTime;
			}

			if (invuneravel < 0)
			{
				invuneravel = 0;
			}

			if (afterPP > 0)
			{
				transform.Translate(UnityEngine.Vector3.forward * speed / 3 * UnityEngine.Time.deltaTime);

				afterPP -= UnityEngine.Time.deltaTime;
			}
			if (afterPP < 0)
			{
				afterPP = 0;
			}


			// Everything inside this block runs only while the player has control.
			if (control)
			{
				if (transformEnergia > 100)
				{
					transformEnergia = 100;
				}

				if (transformEnergia < 0)
				{
					transformEnergia = 0;
				}

				// Transform trigger. transformEnergia is clamped to exactly 100 on each step.
				// While charging at full, transformActiveDelay must exceed 1 second before the
				// character transforms. transformTime 10 lasts 20 seconds, because it falls at
				// half of deltaTime.
				if (!transformado)
				{
					if (transformCharging)
					{
						if (transformEnergia == 100)
						{

							transformActiveDelay += UnityEngine.Time.deltaTime;

							if (transformActiveDelay > 1)
							{
								GetComponent<CharacterAnimatorUI>().chargeRelease = ovj;
								transformado = ovj;
								transformTime = 10;

								StartCoroutine(Transformation());

							}

						}
					}
					// Releasing charge restarts the one-second hold needed at full energy.
					if (!transformCharging)
					{
						transformActiveDelay = 0;
					}


				}

				// Charging fills transformEnergia at 30 per second, so 0 to 100 takes about 3.3
				// seconds. Charging also resets the decay wait.
				if (!transformado && transformCharging)
				{
					transformEnergia += UnityEngine.Time.deltaTime * 30;
					transformDegreaseDelay = 0;


					TransformEffects.active = ovj;
				}

				// When not charging, the meter holds for 10 seconds and then drains at 15 per
				// second. transformDegreaseDelay is clamped at 10, so the drain continues until
				// charging starts again.
				if (!transformado && !transformCharging)
				{
					TransformEffects.active = false;

					if (transformEnergia > 0)
					{
						transformDegreaseDelay += UnityEngine.Time.deltaTime;

						if (transformDegreaseDelay > 10)
						{
							transformDegreaseDelay = 10;
							transformEnergia -= UnityEngine.Time.deltaTime * 15;

						}
					}
				}

				if (!transformado && transformEnergia > 100)
				{
					transformEnergia = 100;
				}



				// UI mode and the transformed dash effect exist only in the transformed form.
				if (!transformado)
				{
					dasheffectobj2.active = false;
					UImode = false;
				}


				if (transformado)
				{
					transformTime -= UnityEngine.Time.deltaTime / 2;
					TransformEffects.active = false;
					transformEnergia -= UnityEngine.Time.deltaTime * 5;
				}

				// End of the transformed form: the meter is emptied and the decay wait restarts.
				if (transformTime < 0)
				{
					transformTime = 0;
					transformEnergia = 0;
					transformTime = 0;
					transformDegreaseDelay = 0;
					transformado = false;
				}



				if (inattacktimer > 0)
				{
					inattacktimer -= UnityEngine.Time.deltaTime;
				}
				if (inattacktimer < 0)
				{
					inattacktimer = 0;
				}

				// The combo drift forward at speed / 3 pauses while staggered. The combo timer
				// itself also stops counting until the stagger ends.
				if (invuneravel == 0)
				{
					if (combotimer > 0)
					{
						transform.Translate(UnityEngine.Vector3.forward * speed / 3 * UnityEngine.Time.deltaTime);

						combotimer -= UnityEngine.Time.deltaTime;
					}
				}
				if (combotimer < 0)
				{
					combotimer = 0;
				}

				// During a ki blast the stick turns the character without moving it.
				// closestenemy.especial is held true until the timer runs out.
				if (kiblasttimer > 0)
				{
					if (movement != UnityEngine.Vector3.zero)
					{
						transform.rotation = UnityEngine.Quaternion.LookRotation(movement);
					}

					kiblasttimer -= UnityEngine.Time.deltaTime;
					closestenemy.especial = ovj;

				}
				if (kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
					closestenemy.especial = false;
				}

				// The 0.3-second dash wind-up set by the Dash press. The dash below waits for it
				// to reach 0.
				if (dashantecipationtimer > 0)
				{
					dashantecipationtimer -= UnityEngine.Time.deltaTime;
					dashantecipationeffect.active = ovj;
				}
				if (dashantecipationtimer < 0)
				{
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}

				if (invuneravel == 0)
				{
					// Dash movement. It needs the button held, dashtimer running and the wind-up
					// finished. It drains gastoEnergy[2] per second and keeps Berserker refreshed.
					if (pressed1 && dashtimer > 0)
					{
						if (dashantecipationtimer == 0)
						{

							energia -= UnityEngine.Time.deltaTime * gastoEnergy[2];


							Berserker = Berserkercooldown;

							if (!transformado)
							{
								dasheffectobj.active = ovj;
							}
							else
							{
								dasheffectobj2.active = ovj;
							}

							transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * dashspeed);

							// Casts a fan of 11 rays from targetray. Each ray is turned by
							// stepAngle from the last, so the default 5 degrees covers 50 degrees.
							// Only the first hit starts AttackPunch, and AttackPunch ends the
							// dash.
							int attack = 0;
							for (int i = 0; i < 11; i++)
							{
								UnityEngine.Debug.DrawRay(targetray.position, point * raydist, UnityEngine.Color.green);

								if (attack == 0 && UnityEngine.Physics.Raycast(targetray.position, point, out hit, raydist, layermask))
								{

									StartCoroutine(AttackPunch());

									attack = 1;
								}
								point = stepAngle * point;
							}


							posplayer = Player.position;
							newdist = UnityEngine.Vector3.Distance(transform.position, posplayer);
						}
					}
				}

				// Setting -0.1 instead of 0 lets the "dashtimer < 0" block below run once. That
				// block turns off the dash effects and Berserker, then sets the timer to exactly
				// 0.
				// It waits while a special runs, which keeps its Berserker.
				if (!pressed1 && especialtimer == 0)
				{
					dashtimer = -0.1f;
				}
				// One-shot cleanup of the dash, reached through the −0.1 setting above or from
				// Update when the Dash button is released.
				if (dashtimer < 0)
				{
					Berserker = 0;

					if (!transformado)
					{
						dasheffectobj.active = false;

					}
					else
					{
						dasheffectobj2.active = false;
					}

					wait = 0;
					dashtimer = 0;
				}

				// Specials allow turning with the stick only during the first clossestenemyTime
				// second.
				if (especialtimer > 0)
				{
					if (clossestenemyTime < 0)
					{
						clossestenemyTime = 0;
					}

					if (clossestenemyTime > 0)
					{
						clossestenemyTime -= UnityEngine.Time.deltaTime;

						if (movement != UnityEngine.Vector3.zero)
						{
							transform.rotation = UnityEngine.Quaternion.LookRotation(movement);
						}

					}

					especialtimer -= UnityEngine.Time.deltaTime;
					closestenemy.especial = ovj;

				}
				if (especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
					closestenemy.especial = false;
				}

				// Berserker is set by dash and specials. While it runs, any stagger is cancelled
				// every step.
				if (Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= UnityEngine.Time.deltaTime;
				}
				if (Berserker < 0)
				{
					Berserker = 0;
				}

				// Backward movement at speed while jumpbacktimer runs.
				if (jumpbacktimer > 0)
				{
					jumpbacktimer -= UnityEngine.Time.deltaTime;

					transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * -speed);
				}
				if (jumpbacktimer < 0)
				{
					jumpbacktimer = 0;
				}

				// Below the ki blast cost of 20, a held Kiblast is dropped.
				if (energia < 20)
				{
					if (pressed)
					{
						pressed = false;
					}
				}

			}
		}


		// Knockback runs even without control. It moves the character backward at movetobackforce
		// per second until the timer ends.
		if (movetoback > 0)
		{
			movetoback -= UnityEngine.Time.deltaTime;

			transform.Translate(-UnityEngine.Vector3.forward * movetobackforce * UnityEngine.Time.deltaTime);
		}

		// End of knockback clears the animator hit flags that OnTriggerEnter set.
		if (movetoback < 0)
		{
			movetoback = 0;
			GetComponent<CharacterAnimatorUI>().hit = false;
			GetComponent<CharacterAnimatorUI>().hit1 = false;
			GetComponent<CharacterAnimatorUI>().hitImpact = false;
			callrockcrush = 0;
		}

		// During a knockback that coincides with a stagger, RockCrushHitImpact is spawned once in
		// the final 0.1 seconds, as a child that follows the character.
		if (callrockcrush == 0)
		{
			if (invuneravel > 0)
			{
				if (movetoback > 0)
				{
					if (movetoback < 0.1f)
					{
						callrockcrush += 1;

						UnityEngine.GameObject fx3 = (UnityEngine.GameObject)Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
						fx3.transform.parent = this.transform;

					}

				}
			}
		}


		// Walking requires every action and stagger timer to be 0, and no ki blast or charge being
		// held. The character walks forward at speed in the direction it faces; turning happens at
		// the end of this method.
		if (control && !destroyed && !atacando)
		{
			if (invuneravel == 0)
			{
				if (!pressed)
				{
					if (inattacktimer == 0)
					{
						if (dashantecipationtimer == 0)
						{
							if (transformCharging == false)
							{
								if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
								{
									pressionaranalogico = true;

									release = 0;

									transform.Translate(UnityEngine.Vector3.forward * speed * UnityEngine.Time.deltaTime);

								}
								if (!(CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0))
								{
									pressionaranalogico = false;
								}
							}
						}

					}

				}

			}

		}

		// The first step with the stick released starts a 0.5-second slide effect. release then
		// stays 1 until the stick moves again.
		if (release == 0)
		{
			if (!pressionaranalogico)
			{
				releasetimer = 0.5f;
				release = 1;
			}
		}

		// The slide timer pauses while an attack is in progress.
		if (inattacktimer == 0)
		{

			if (releasetimer > 0)
			{
				slideeefect.active = ovj;

				releasetimer -= UnityEngine.Time.deltaTime;
			}

		}

		if (releasetimer < 0)
		{
			slideeefect.active = false;
			releasetimer = 0;
		}

		// Facing follows the stick whenever there is input and no attack or stagger is active.
		if (control && !destroyed && invuneravel == 0)
		{
			if (inattacktimer == 0)
			{
				if (movement != UnityEngine.Vector3.zero)
				{
					transform.rotation = UnityEngine.Quaternion.LookRotation(movement);
				}

			}
		}
	}

	/// <summary>
	/// Reads button input each frame and starts actions. Most actions require dashtimer and
	/// inattacktimer to be 0, and no UI mode, so only one action starts at a time. The coroutines
	/// set their timers before their first wait, so the timer checks block a repeat start on the
	/// next frame.
	/// </summary>
	public virtual void Update()
	{
		UnityEngine.Vector3 point = targetray.forward;
		UnityEngine.RaycastHit hit;
		hit = new UnityEngine.RaycastHit();

		if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			pressed = false;
		}
		// Releasing Dash schedules the FixedUpdate dash cleanup, even without control.
		if (CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			dashtimer = -0.1f;

			pressed1 = false;
		}

		if (control && !destroyed)
		{

			if (invuneravel == 0)
			{
				if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
				{
					pressed = false;
				}
				if (CrossPlatformInputManager.GetButtonUp("Charge"))
				{
					transformCharging = false;
					pressed2 = false;

					UImode = false;
				}

				if (invuneravel == 0)
				{
					if (!UImode)
					{
						if (!transformCharging)
						{
							// The Dash press starts the 0.3-second wind-up. The hold check below
							// then starts dashtimer on a later frame, once dashtimer is 0.
							if (CrossPlatformInputManager.GetButtonDown("Dash"))
							{
								pressed1 = true;
								dashantecipationtimer = 0.3f;
							}
						}
					}

					if (!UImode)
					{
						if (dashtimer == 0)
						{
							if (inattacktimer == 0)
							{
								if (energia > 0)
								{
									if (!transformCharging)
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
								}
							}
						}
					}

					// Attack first fans 20 rays by stepAngle2 against layermask2. The first hit is
					// reflected, and Reflect sets reflecttime, which makes the combo check below
					// skip this frame.
					if (!UImode)
					{
						if (combotimer == 0)
						{
							if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
							{
								int attact = 0;
								for (int i = 0; i < 20; i++)
								{
									UnityEngine.Debug.DrawRay(targetray.position, point * raydist2, UnityEngine.Color.green);

									if (attact == 0 && UnityEngine.Physics.Raycast(targetray.position, point, out hit, raydist2, layermask2))
									{
										destroymagia = hit.transform.gameObject;

										Reflect();

										attact = 1;
									}
									point = stepAngle2 * point;
								}
							}
						}
					}

					if (!UImode)
					{
						if (reflecttime == 0)
						{
							if (dashtimer == 0)
							{
								if (inattacktimer == 0)
								{
									if (combotimer == 0)

									{
										if (!transformCharging)
										{
											if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
											{

												StartCoroutine(Combo());
											}
										}
									}
								}
							}
						}
					}




					// Holding Kiblast repeats shots. Each shot waits for kiblasttimer to return to
					// 0 and needs at least 20 energy.
					if (!UImode)
					{
						if (dashtimer == 0)
						{
							if (inattacktimer == 0)
							{
								if (kiblasttimer == 0)
								{
									if (energia >= 20)
									{
										if (!transformCharging)
										{
											if (CrossPlatformInputManager.GetButton("Kiblast"))
											{
												charge = false;

												pressed = true;

												StartCoroutine(Kiblast());
											}
										}
									}
								}
							}
						}
					}

					// A special needs 50 energy. The transformed form uses Especial2, which
					// includes the point-blank rush.
					if (!UImode)
					{
						if (dashtimer == 0)
						{
							if (especialtimer == 0)
							{
								if (inattacktimer == 0)
								{
									if (energia >= 50)
									{
										if (!transformCharging)
										{
											if (CrossPlatformInputManager.GetButtonDown("Especial"))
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
										}
									}
								}
							}
						}
					}

					// Charge is a two-stage input. The press sets pressed2, and holding with
					// pressed2 set turns on transformCharging. In the transformed form the press
					// enters UI mode instead.
					if (!transformado)
					{
						if (dashtimer == 0)
						{
							if (invuneravel == 0)
							{
								if (inattacktimer == 0)
								{
									if (CrossPlatformInputManager.GetButtonDown("Charge"))
									{
										pressed2 = true;
									}
								}
							}
						}
					}

					if (transformado)
					{
						if (dashtimer == 0)
						{
							if (invuneravel == 0)
							{
								if (inattacktimer == 0)
								{
									if (CrossPlatformInputManager.GetButtonDown("Charge"))
									{
										pressed2 = true;
										UImode = true;
									}

								}
							}
						}
					}

					if (!transformado)
					{
						if (dashtimer == 0)
						{
							if (pressed2)
							{
								if (CrossPlatformInputManager.GetButton("Charge"))
								{
									transformCharging = true;
								}
							}
						}
					}


					// Debug.Break pauses the editor; outside the editor it does nothing.
					if (CrossPlatformInputManager.GetButtonDown("Pause"))
					{
						UnityEngine.Debug.Break();
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine, so hits is reset to 0 after 0.05 seconds. Triggers entered during that
	/// window, before the reset, cannot apply a second hit. Damage from punches and ki blasts needs
	/// no stagger, no UI mode, no point-blank rush, no Berserker and no escape; special hits skip
	/// the Berserker and escape checks.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider colliderTrigger)
	{
		// Touching a DeadZone starts the fall and schedules destruction 1 second later.
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
			caindo = true;
		}


		if (hits == 0)
		{
			if (colliderTrigger.gameObject.name == "LifeFruit")
			{
				vida += 2;
			}
		}

		if (invuneravel == 0)
		{
			if (!UImode)
			{
				if (!pointBlankHa)
				{
					if (Berserker == 0)
					{
						if (scapetimer == 0)
						{
							if (hits == 0)
							{
								// Punch hit: 1 vida and 4 resistencia are lost, charging is
								// cancelled, and the knockback with index 0 starts. The ground
								// effect is only scheduled if the meter was already empty before
								// this hit.
								if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
								{

									control = false;

									combotimer = 0;

									if (resistencia <= 0)
									{
										StartCoroutine(Groundeffect());
									}

									vida -= 1;
									hits += 1;
									transformCharging = false;
									pressed2 = false;
									GetComponent<CharacterAnimatorUI>().hit1 = true;

									control = true;

									resistencia = resistencia - 4;

									movetoback = movetobackcooldown[0];

									UnityEngine.Object fx3 = Instantiate(groundSmokeSlide, transform.position, transform.rotation);

								}

								// Ki blast hit: same as a punch but costs only 1 resistencia and
								// sets the plain hit flag. No smoke is spawned and control is not
								// toggled.
								if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
								{
									if (resistencia <= 0)
									{
										StartCoroutine(Groundeffect());
									}

									resistencia -= 1;
									vida -= 1;
									hits += 1;
									transformCharging = false;
									pressed2 = false;
									GetComponent<CharacterAnimatorUI>().hit = true;

									movetoback = movetobackcooldown[0];
								}
							}
						}
					}

					if (hits == 0)
					{
						// Special hit: every running action and Berserker are cancelled, 4
						// resistencia is lost, and the longer knockback with index 1 starts.
						if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
						{
							dashtimer = 0;
							combotimer = 0;
							especialtimer = 0;
							kiblasttimer = 0;
							scapetimer = 0;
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
							Berserker = 0;

							if (resistencia > 0)
							{
								StartCoroutine(Groundeffect());
							}

							resistencia = resistencia - 4;

							vida -= 1;
							hits += 1;
							GetComponent<CharacterAnimatorUI>().hitImpact = true;

							movetoback = movetobackcooldown[1];

						}
					}
				}
			}
		}


		yield return new UnityEngine.WaitForSeconds(.05f);
		hits = 0;
	}

	/// <summary>
	/// Sets combotimer and inattacktimer to combocooldown, then plays four punch effects of 0.2
	/// seconds each, about 0.8 seconds in total. In the transformed form it shows a single effect,
	/// punchseffects[5], for 0.9 seconds. After a further 0.5 seconds it clears atacando. A stagger
	/// during the loop skips the remaining punches.
	/// </summary>
	public virtual System.Collections.IEnumerator Combo()
	{

		combotimer = combocooldown;
		inattacktimer = combotimer;

		int randanim = 0;

		if (control)
		{
			if (invuneravel == 0)
			{
				// The combo prefab becomes a child so it moves with the character. It is created
				// only if the character is in control and not staggered when the combo starts.
				UnityEngine.GameObject combo = (UnityEngine.GameObject)Instantiate(comboObj, transform.position, target.transform.rotation);
				combo.transform.parent = this.transform;
			}
		}

		for (var i = 0; i < 4; i++)
		{
			if (!destroyed)
			{
				if (invuneravel == 0)
				{
					speedbody.active = false;

					if (!transformado)
					{
						if (i == 0)
						{
							yield return new UnityEngine.WaitForSeconds(.1f);
							punchseffects[i].active = true;
						}

						if (i == 1)
						{
							yield return new UnityEngine.WaitForSeconds(.1f);
							punchseffects[i].active = true;
						}

						if (i == 2)
						{
							yield return new UnityEngine.WaitForSeconds(.1f);
							punchseffects[i].active = true;
						}

						if (i == 3)
						{
							yield return new UnityEngine.WaitForSeconds(.1f);
							punchseffects[i].active = true;
						}

						yield return new UnityEngine.WaitForSeconds(.1f);
						punchseffects[i].active = false;

						UnityEngine.Debug.Log(randanim);
					}

					if (transformado)
					{
						if (i == 0)
						{
							yield return new UnityEngine.WaitForSeconds(.1f);
							punchseffects[5].active = true;
						}

						if (i == 0)
						{
							yield return new UnityEngine.WaitForSeconds(.9f);
							punchseffects[5].active = false;
						}

					}

					UnityEngine.Debug.Log(randanim);
				}
			}
		}



		// speedbody is hidden during each punch and shown again here.
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new UnityEngine.WaitForSeconds(.5f);

		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Spawns the combo prefab at the target point. It then waits 4 × 0.2 seconds and a further 0.5
	/// seconds before clearing atacando.
	/// </summary>
	public virtual System.Collections.IEnumerator Punchs()
	{

		combotimer = 0;

		int randanim = 0;

		if (control)
		{
			if (invuneravel == 0)
			{
				UnityEngine.GameObject combo = (UnityEngine.GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
				combo.transform.parent = this.transform;
			}
		}

		for (int i = 0; i < 4; i++)
		{
			yield return new UnityEngine.WaitForSeconds(.2f);
			randanim = UnityEngine.Random.Range(0, 4);

		}


		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new UnityEngine.WaitForSeconds(.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Sets the ki blast timers, then waits out the whole cooldown before firing. Energy is spent
	/// only if the shot actually spawns; a stagger during the wait cancels both the shot and the
	/// cost.
	/// </summary>
	public virtual System.Collections.IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;

		yield return new UnityEngine.WaitForSeconds(kiblastcooldown);

		if (control)
		{
			if (invuneravel == 0)
			{
				UnityEngine.Object fx4 = Instantiate(kiblastObj, target.transform.position, target.transform.rotation);

				energia -= gastoEnergy[1];
			}
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Normal-form special. It gives a 1-second turning window and sets Berserker immunity. It
	/// fires at 1.5 seconds of a 3-second lock.
	/// </summary>
	public virtual System.Collections.IEnumerator Especial()
	{
		clossestenemyTime = 1;
		especialObjAnim[0].active = true;

		Berserker = Berserkercooldown;

		especialtimer = 3;
		inattacktimer = 3;

		yield return new UnityEngine.WaitForSeconds(1.5f);

		if (control)
		{
			if (invuneravel == 0)
			{
				exCanvas.ExActive();
				UnityEngine.Object fx4 = Instantiate(especialObj, target.transform.position, target.transform.rotation);

				energia -= gastoEnergy[3];
			}
		}

		randomattack = UnityEngine.Random.Range(0, 4);
		especialObjAnim[0].active = false;
		wait = 0;
	}

	/// <summary>
	/// Transformed special. It starts the point-blank rush, then fires from targetesp2 at 2 seconds
	/// of a 3.5-second lock.
	/// </summary>
	public virtual System.Collections.IEnumerator Especial2()
	{
		pointBlankHaTime = pointBlankHaCooldown;

		clossestenemyTime = 1;
		especialObjAnim[1].active = true;

		Berserker = Berserkercooldown;

		especialtimer = 3.5f;
		inattacktimer = 3.5f;

		yield return new UnityEngine.WaitForSeconds(2);

		if (control)
		{
			if (invuneravel == 0)
			{
				exCanvas.ExActive();
				UnityEngine.Object fx4 = Instantiate(especialObj2, targetesp2.transform.position, targetesp2.transform.rotation);

				energia -= gastoEnergy[3];
			}
		}

		randomattack = UnityEngine.Random.Range(0, 4);
		especialObjAnim[1].active = false;
		wait = 0;
	}

	/// <summary>
	/// Waits 1 second, then starts the dash timers and Berserker directly.
	/// </summary>
	public virtual System.Collections.IEnumerator Dash()
	{



		yield return new UnityEngine.WaitForSeconds(1);

		Berserker = Berserkercooldown;

		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}


	/// <summary>
	/// Ends the dash at once: both the flag and the timer are cleared. It holds the animator's
	/// powerPunch flag for 0.5 seconds and starts the afterPP drift.
	/// </summary>
	public virtual System.Collections.IEnumerator AttackPunch()
	{


		pressed1 = false;

		dashtimer = 0;

		GetComponent<CharacterAnimatorUI>().powerPunch = true;

		if (control)
		{
			if (invuneravel == 0)
			{

				UnityEngine.Object fx5 = Instantiate(dashObj, transform.position, target.transform.rotation);
			}
		}

		afterPP = afterPPcooldown;

		yield return new UnityEngine.WaitForSeconds(.5f);

		GetComponent<CharacterAnimatorUI>().powerPunch = false;

		atacipationactiontime = 0;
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

		randomattack = UnityEngine.Random.Range(0, 4);
	}

	public virtual System.Collections.IEnumerator MenosVida()
	{
		yield return new UnityEngine.WaitForSeconds(1);

		UnityEngine.Object.Destroy(gameObject);
	}

	/// <summary>
	/// Spawns the ground impact 1 second after a hit.
	/// </summary>
	public virtual System.Collections.IEnumerator Groundeffect()
	{
		yield return new UnityEngine.WaitForSeconds(1);

		UnityEngine.GameObject fx = (UnityEngine.GameObject)Instantiate(groundeffect, transform.position, transform.rotation);
	}

	/// <summary>
	/// Enables TransformationControl. It then clears the animator's chargeRelease flag 0.3 seconds
	/// after FixedUpdate set it.
	/// </summary>
	public virtual System.Collections.IEnumerator Transformation()
	{
		GetComponent<TransformationControl>().enabled = true;
		yield return new UnityEngine.WaitForSeconds(.3f);
		GetComponent<CharacterAnimatorUI>().chargeRelease = false;
	}


	/// <summary>
	/// Turns to face back along the projectile's forward direction and removes the projectile. It
	/// then fires attack[1] from one of the three reflect points: Range(0, 3) returns 0, 1 or 2.
	/// The collider is disabled first, because Destroy only takes effect at the end of the frame.
	/// </summary>
	public virtual void Reflect()
	{
		reflecttime = reflectcooldown;

		transform.rotation = UnityEngine.Quaternion.LookRotation(-destroymagia.transform.forward);
		destroymagia.GetComponent<UnityEngine.BoxCollider>().enabled = false;
		UnityEngine.Object.Destroy(destroymagia);


		int num = UnityEngine.Random.Range(0, 3);

		UnityEngine.Object fx = Instantiate(attack[1], reflectpoints[num].transform.position, reflectpoints[num].transform.rotation);
	}

	public virtual void Main()
	{


	}
}
