/*
 * Runs a player-controlled fighter: Update reads cross-platform input to set flags and timers and
 * to start attack coroutines, and FixedUpdate counts those timers down, moves and turns the body,
 * chooses animations and handles energy and health. Most timers are floats that drop by the frame
 * time, get clamped back to zero, and are then tested for exactly zero, so the clamp is what
 * re-enables the next action. OnTriggerEnter applies pickups, dead zones and enemy hits; hits
 * lower health and resistance, and when resistance falls below zero FixedUpdate starts a knockdown
 * and invulnerability window. Health and energy are written to PlayerPrefs every physics step.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class KidBuu : MonoBehaviour
{
	/// <summary>
	/// Gates input and movement; Start keeps it false for two seconds, a punch hit clears it for
	/// one second, and destruction clears it for good.
	/// </summary>
	public bool control;
	public bool atacando;
	/// <summary>
	/// Health; FixedUpdate caps it at 6 and starts destruction at zero or below, and a LifeFruit
	/// trigger adds 2.
	/// </summary>
	public int vida;
	/// <summary>
	/// Kept between 0 and 100; dash drains it per second, while ki blast and special take a fixed
	/// amount when they fire.
	/// </summary>
	public float energia;
	/// <summary>
	/// Seconds spent below 100 without charging before recharge begins; it is reset to 3 each time
	/// recharge starts.
	/// </summary>
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Read at index 1 for the ki blast cost, 2 for the dash cost per second and 3 for the special
	/// cost.
	/// </summary>
	public int[] gastoEnergy;
	public Transform Player;
	public Transform myTransform;
	public Animation anim;
	/// <summary>
	/// Knockdown countdown; while above zero, input and walking are ignored and the hit clips run
	/// on high animation layers.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Hit budget refilled from resistenciavalue; punches and specials take 4 and ki blasts 1, and
	/// going below zero triggers a knockdown.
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
	public GameObject especialObjAnim;
	public float movetoback;
	/// <summary>
	/// Knockback durations: index 0 after punch and ki blast hits, index 1 after a special hit.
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
	/// Yaw step between the dash rays; 11 rays at 5 degrees sweep 50 degrees from targetray's
	/// forward.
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

	public KidBuu()
	{
		stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
	}
	/// <summary>
	/// Finds scene objects and the Player's named children, hides the effects, then holds control
	/// off for two seconds; the part before the yield runs right away, so these references are set
	/// when physics updates start.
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
			speedbody = Player.transform.Find("BodyNormal").gameObject;

		// Combo indexes this by round 0 to 3, so it needs four slots; the right and left punch
		// objects are each stored twice to alternate.
		punchseffects[0] = Player.transform.Find("PunchsBuu/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("PunchsBuu/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("PunchsBuu/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("PunchsBuu/PunchL").gameObject;
		punchseffects[0].active = false;
		punchseffects[1].active = false;

		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		// Puts the walk and dash clip below the others and the power punch above them, so
		// PowerPunch can override a running dash.
		anim["dash_001"].layer = -1;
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

		// Pins the body to a fixed height and zeroes the quaternion's x and z parts, leaving only
		// a yaw rotation.
		float posy = -1.53f;
		transform.position = new Vector3(transform.position.x, posy, transform.position.z);
		Quaternion rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.x = 0;
		transform.rotation = rotation;

		Vector3 fwd = targetray.forward;
		RaycastHit hit;

		float h = CrossPlatformInputManager.GetAxis("Horizontal");
		float v = CrossPlatformInputManager.GetAxis("Vertical");

		// Only its direction and whether it is zero are used, to turn the body and to detect idle;
		// walking always moves along the current facing.
		movement = new Vector3(h * Time.deltaTime * speed, 0, v * Time.deltaTime * speed);

		clossestenemy clossestenemy = GetComponent<clossestenemy>();
		// While knocked down, the fall and hit clips move to layers 9 and 10 so other CrossFades
		// cannot override them.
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
			anim["dash_001"].layer = -1;
		}

		// Example: at 60 energy with no charging, recharge starts after 3 seconds and then adds
		// 7.5 per second, reaching the cap of 100 after about 5.3 seconds, where charging stops.
		if (charge == false && energia < 100)
		{
			delaytocharge -= Time.deltaTime;

			if (delaytocharge < 0)
			{
				charge = true;
				delaytocharge = 3;
			}
		}

		if (charge == true)
			energia += Time.deltaTime * 15 / 2;

		if (energia > 100)
		{
			charge = false;
			energia = 100;
		}

		// Running dry also releases the dash hold, so the dash block below stops draining.
		if (energia < 0)
		{
			energia = 0;
			pressed1 = false;
		}

		// Destruction latches: the body plays HitImpact and slides backward until MenosVida
		// removes the object one second later.
		if (vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}


		if (vida >= 6)
			vida = 6;

		if (destroyed == true)
		{
			control = false;
			anim.CrossFade("HitImpact", 0.3f, PlayMode.StopAll);
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (destroyed == false)
		{

			dist = Vector3.Distance(myTransform.position, Player.position);

			// Example: with resistenciacooldown 4, the caido_001 fall clip plays while the timer
			// is between 3 and 1, and resistance is refilled at once.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}

			if (recomporresisttimer > 0)
			{
				if (recomporresisttimer > 1 && recomporresisttimer < 3)
					anim.CrossFade("caido_001", 0.3f, PlayMode.StopAll);

				recomporresisttimer -= Time.deltaTime;
			}

			if (recomporresisttimer < 0)
				recomporresisttimer = 0;

			if (invuneravel > 0)
			{
				atacando = false;
				anim.Stop("dash_001");
				invuneravel -= Time.deltaTime;
			}

			if (invuneravel < 0)
				invuneravel = 0;

			// Plays the get-up clip during the last second of invulnerability.
			if (invuneravel > 0 && invuneravel < 1)
				anim.CrossFade("levantar", 0.3f, PlayMode.StopAll);

			// Glides forward at a third of walking speed after a power punch.
			if (afterPP > 0)
			{
				anim.Stop("dash_001");
				transform.Translate(Vector3.forward * (speed / 3) * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}

			if (afterPP < 0)
				afterPP = 0;

			// These timers only count down while control is on, so they pause during a hit stun.
			if (control == true)
			{
				if (inattacktimer > 0)
					inattacktimer -= Time.deltaTime;

				if (inattacktimer < 0)
					inattacktimer = 0;

				if (invuneravel == 0)
				{
					if (combotimer > 0)
					{
						anim.Stop("dash_001");
						transform.Translate(Vector3.forward * (speed / 3) * Time.deltaTime);
						combotimer -= Time.deltaTime;
					}
				}
				if (combotimer < 0)
					combotimer = 0;



				// While a ki blast runs, the body follows the stick and clossestenemy.especial
				// stays set; it is cleared once the timer ends.
				if (kiblasttimer > 0)
				{
					if (movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation(movement);

					kiblasttimer -= Time.deltaTime;
					clossestenemy.especial = true;
				}
				if (kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
					clossestenemy.especial = false;
				}


				// The 0.3 second wind-up set by a Dash press; dash motion below waits until it
				// reaches zero.
				if (dashantecipationtimer > 0)
				{
					anim.CrossFade("dashantecipation", 0.3f, PlayMode.StopAll);
					anim["dashantecipation"].speed = 1;
					anim.Stop("pose_004");
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if (dashantecipationtimer < 0)
				{
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}

				// Holding dash drains energy, keeps Berserker topped up and moves the body at
				// dashspeed, then casts 11 rays in a fan. The first ray that hits layermask within
				// raydist starts AttackPunch, and RE makes sure only one punch starts per step.
				// AttackPunch clears pressed1 and dashtimer, which ends the hold.
				if (invuneravel == 0 && pressed1 == true && dashtimer > 0 && dashantecipationtimer == 0)
				{
					energia -= Time.deltaTime * gastoEnergy[2];

					anim.Stop("pose_004");
					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

					if (atacando == false)
						anim.CrossFade("dash_001", 0.3f, PlayMode.StopAll);

					int RE = 0;

					posplayer = Player.position;

					newdist = Vector3.Distance(transform.position, posplayer);

					for (int z = 0; z < 11; z++)
					{
						Debug.DrawRay(targetray.position, fwd * raydist, Color.green);
						if (RE == 0)
							if (Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask))
							{
								anim.Stop("dash_001");
								StartCoroutine(AttackPunch());
								RE = 1;
							}

						fwd = stepAngle * fwd;
					}
				}
				// -0.1 rather than 0 lets the block below clear the dash state in this same step;
				// it waits while a special runs, which keeps its Berserker.
				if (pressed1 == false && especialtimer == 0)
					dashtimer = -0.1f;

				// Negative dashtimer is the release signal from Update or the check above; it
				// clears the dash state and sets the timer back to zero.
				if (dashtimer < 0)
				{
					Berserker = 0;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0;
				}

				// The body follows the stick only during the first second of the special.
				if (especialtimer > 0)
				{
					if (especialtimer > especialcooldown - 1 && movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation(movement);

					especialtimer -= Time.deltaTime;
					clossestenemy.especial = true;
				}
				if (especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
					clossestenemy.especial = false;
				}

				// Berserker forces invulnerability to zero every step, and OnTriggerEnter ignores
				// punch and ki blast hits while it is nonzero.
				if (Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0)
					Berserker = 0;

				if (jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade("jumpBack", 0.3f, PlayMode.StopAll);
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0)
					jumpbacktimer = 0;
			}
		}
		// Runs outside the control block, so knockback still moves the body during a hit stun.
		if (movetoback > 0)
		{
			anim.Stop("dash_001");
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (movetoback < 0)
			movetoback = 0;

		// Walking moves along the current facing; the rotation toward the stick is applied further
		// down in this step.
		if (control == true && destroyed == false && atacando == false && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0 )
			if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
			{
				pressionaranalogico = true;
				release = 0;
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
				anim.Stop("pose_004");
				anim.Stop("levantar");

				if (afterPP == 0)
					anim.CrossFade("dash_001", 0.3f, PlayMode.StopAll);

			}
			else
			{
				pressionaranalogico = false;
			}

		// Releasing the stick after walking arms a 0.5 second slide; release stays 1 until the
		// next walk step resets it.
		if (release == 0 && pressionaranalogico == false)
		{
			releasetimer = 0.5f;
			release = 1;
		}

		if (inattacktimer == 0 && releasetimer > 0)
		{
			slideeefect.active = true;
			anim.Stop("dash_001");

			// The stopping clip runs at triple speed, and only when no dash is active.
			if (dashtimer == 0)
			{
				anim.CrossFade("dashStopGround", 0.3f, PlayMode.StopAll);
				anim["dashStopGround"].speed = 3;
			}

			releasetimer -= Time.deltaTime;

		}
		if (releasetimer < 0)
		{
			slideeefect.active = false;

			releasetimer = 0;
		}

		if (control == true && destroyed == false && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)
			transform.rotation = Quaternion.LookRotation(movement);

		// Falls back to the idle pose only when there is no input and every action timer has
		// reached zero.
		if (movement == Vector3.zero && destroyed == false && invuneravel == 0 && inattacktimer == 0 && dashtimer == 0 && kiblasttimer == 0 && especialtimer == 0 && combotimer == 0 && releasetimer == 0)
		{
			anim.Stop("dash_001");
			anim.CrossFade("pose_004");
		}
	}
	/// <summary>
	/// Turns button edges into flags and timers for FixedUpdate, and starts action coroutines that
	/// set their own timers at once, so the same press cannot start them twice.
	/// </summary>
	public void Update()
	{
		if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
			pressed = false;

		// -0.1 instead of 0 lets the next physics step run its dash cleanup.
		if (CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			dashtimer = -0.1f;
			pressed1 = false;
		}

		if (destroyed == false && invuneravel == 0)
		{
			if (control && invuneravel == 0)
			{
				if (CrossPlatformInputManager.GetButtonDown("Dash"))
				{
					pressed1 = true;
					dashantecipationtimer = 0.3f;
				}


				// The else belongs to the inner if: with dashtimer at zero and energy left, a held
				// Dash starts the dash timer and a released one clears pressed1.
				if (dashtimer == 0 && energia > 0)
					if (CrossPlatformInputManager.GetButton("Dash"))
						dashtimer = dashcooldown;
					else pressed1 = false;

				if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
				{
					if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
						StartCoroutine(Combo());
				}

				// Needs 20 energy and stops recharge; Kiblast sets kiblasttimer at once, which
				// blocks a second start.
				if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0)
					if (energia >= 20)
						if (CrossPlatformInputManager.GetButton("Kiblast"))
						{
							charge = false;
							pressed = true;
							StartCoroutine(Kiblast());
						}

				// Needs 50 energy and a fresh press, not a held button.
				if (dashtimer == 0 && especialtimer == 0)
					if (energia >= 50)
						if (CrossPlatformInputManager.GetButtonDown("Especial"))
						{
							charge = false;
							StartCoroutine(Especial());
						}

				// Pauses the editor.
				if (CrossPlatformInputManager.GetButtonDown("Pause"))
					Debug.Break();

			}
		}
	}

	/// <summary>
	/// hits is local and starts at 0 on each call, so it only keeps a second branch from matching
	/// on the same trigger. Whether the body is invulnerable is checked when the trigger fires.
	/// Example: with resistenciavalue 10, three punch hits take resistance 10, 6, 2, then -2, which
	/// starts a knockdown.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hits = 0;

		if (colliderTrigger.gameObject.tag == "DeadZone")
			StartCoroutine(MenosVida());

		if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
		{
			vida += 2;
		}

		if (invuneravel == 0)
		{
			if (Berserker == 0 && scapetimer == 0 && hits == 0)
			{
				// Stuns for one second; the resistance loss and knockback only apply after that
				// wait.
				if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
				{
					control = false;
					combotimer = 0;

					if (resistencia > 0)
						anim.CrossFade("Hit_001", 0.3f, PlayMode.StopAll);
					if (resistencia <= 0)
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
			}

			if (Berserker == 0 && scapetimer == 0 && hits == 0)
				if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
				{
					if (resistencia > 0)
						anim.CrossFade("Hit");
					if (resistencia <= 0)
					{
						anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopAll);
						StartCoroutine(Groundeffect());
					}

					resistencia -= 1;
					vida -= 1;
					hits++;
					movetoback = movetobackcooldown[0];

				}

			// Special hits ignore Berserker and the escape timer, and they cancel every action in
			// progress.
			if (hits == 0)
				if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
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

	/// <summary>
	/// Four rounds, each playing a punch at five times speed, then showing that round's effect for
	/// 0.1 seconds; a round is skipped if destroyed or invulnerable when it starts. The combo
	/// object is parented to the body so it moves with it.
	/// </summary>
	public IEnumerator Combo()
	{
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = 0;

		if (control == true && invuneravel == 0)
		{
			var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}

		for (int r = 0; r < 4; r++)
			if (destroyed == false)
				if (invuneravel == 0)
				{
					speedbody.active = false;
					if (r == 0)
					{
						anim.Play("SocoR_001", PlayMode.StopAll);
						anim["SocoR_001"].speed = 5;
						yield return new WaitForSeconds(0.1f);
						punchseffects[r].active = true;
					}

					if (r == 1)
					{
						anim.Play("SocoL_001", PlayMode.StopAll);
						anim["SocoL_001"].speed = 5;
						yield return new WaitForSeconds(0.1f);
						punchseffects[r].active = true;
					}

					if (r == 2)
					{
						anim.Play("SocoR_001", PlayMode.StopAll);
						anim["SocoR_001"].speed = 5;
						yield return new WaitForSeconds(0.1f);
						punchseffects[r].active = true;
					}

					if (r == 3)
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
		speedbody.active = true;
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Plays four punch or kick clips 0.2 seconds apart; the first is always SocoR because randanim
	/// starts at 0.
	/// </summary>
	public IEnumerator Punchs()
	{
		combotimer = 0;
		int randanim = 0;

		if (control == true && invuneravel == 0)
		{
			var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}

		for (int r = 0; r < 4;)
		{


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
			randanim = Random.Range(0, 4);

			r++;
		}
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Timers are set before the wait, but the shot and its cost happen only if control is still on
	/// and the body is not invulnerable, so a hit during the wind-up cancels the shot and nothing
	/// is spent.
	/// </summary>
	public IEnumerator Kiblast()
	{
		anim.CrossFade("Kiblast", 0.3f, PlayMode.StopAll);
		anim["Kiblast"].speed = 1;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control == true && invuneravel == 0)
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Setting Berserker first protects the one second wind-up from punch and ki blast hits; the
	/// spawn and its cost then follow the same rule as Kiblast.
	/// </summary>
	public IEnumerator Especial()
	{
		especialObjAnim.active = true;
		Berserker = Berserkercooldown;
		anim.CrossFade("SuperNova", 0.3f, PlayMode.StopAll);
		anim["SuperNova"].speed = 2;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control == true && invuneravel == 0)
		{
			exCanvas.ExActive();
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = Random.Range(0, 4);
		especialObjAnim.active = false;
		wait = 0;
	}
	/// <summary>
	/// After a one second delay, starts a dash with Berserker and locks other actions for the dash
	/// duration.
	/// </summary>
	public IEnumerator Dash()
	{
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;

	}
	/// <summary>
	/// Clearing pressed1 and dashtimer stops the dash and the ray fan; afterPP then drives the
	/// forward glide in FixedUpdate.
	/// </summary>
	public IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = 0;
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2;
		if (control == true && invuneravel == 0)
			Instantiate(dashObj, target.transform.position, target.transform.rotation);
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds(0.5f);
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}

	/// <summary>
	/// Removes this object one second after being started.
	/// </summary>
	public IEnumerator MenosVida()
	{
		yield return new WaitForSeconds(1);

		Destroy(gameObject);
	}

	/// <summary>
	/// Spawns the ground effect one second later, at the body's position at that time.
	/// </summary>
	public IEnumerator Groundeffect()
	{
		yield return new WaitForSeconds(1);

		Instantiate(groundeffect, transform.position, transform.rotation);
	}
}
