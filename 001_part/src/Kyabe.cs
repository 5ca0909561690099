/*
 * Drives a character from cross-platform input. Update reads button presses and either starts an
 * attack coroutine (combo, ki blast, special) or arms the dash. FixedUpdate counts down the many
 * timer fields, moves and turns the transform, picks animation layers and clips, and regenerates
 * energy. The timers are the shared state: a coroutine or trigger sets a timer, FixedUpdate drains
 * it, and most actions are allowed only while the related timers read exactly zero. Start must run
 * first, because it caches the Player transform, effect objects and punch objects that the other
 * methods dereference.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Kyabe : MonoBehaviour
{
	/// <summary>
	/// Gates input, movement and the timed actions in FixedUpdate. It is off for the first two
	/// seconds, during the hit pause in OnTriggerEnter, and for good once destroyed is set.
	/// </summary>
	public bool control;

	public bool atacando;

	public int vida;

	public float energia;

	public float delaytocharge;

	public bool charge;

	/// <summary>
	/// Energy costs by index: [1] is paid once per ki blast, [2] is drained per second while
	/// dashing, and [3] is paid once per special.
	/// </summary>
	public int[] gastoEnergy;

	public Transform Player;

	public Transform myTransform;

	public Animation anim;

	public float invuneravel;

	public float invunecooldown;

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

	public float movetoback;

	/// <summary>
	/// Knockback durations: [0] is used for punch and ki blast hits, and [1] for special hits.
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
	/// Start fills four slots, so the inspector array needs at least four elements. Slots 2 and 3
	/// hold the same objects as slots 0 and 1.
	/// </summary>
	public GameObject[] punchseffects;

	public GameObject speedbody;

	public bool pressionaranalogico;

	public float releasetimer;

	/// <summary>
	/// Handshake with pressionaranalogico. It is 0 while the stick is held and flips to 1 when a
	/// release starts the slide, so each release slides only once.
	/// </summary>
	public int release;

	public GameObject slideeefect;

	public float dashantecipationtimer;

	public int dashantecipation;

	public GameObject dashantecipationeffect;

	public GameObject morteControll;

	public ExSpeedLines exCanvas;

	/// <summary>
	/// A 5 degree turn about the vertical axis. The dash applies it repeatedly to sweep 11 rays
	/// across 0 to 50 degrees on one side of targetray.forward.
	/// </summary>
	public Kyabe()
	{
		stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
	}

	public IEnumerator Start()
	{
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100f;
		delaytocharge = 3f;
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
		// Slots 2 and 3 share objects with slots 0 and 1, so these two lines hide all four punch
		// effects.
		punchseffects[0].active = false;
		punchseffects[1].active = false;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		// A layer of -1 puts the dash clip below everything else, so PowerPunch on layer 3 and the
		// idle or hit clips override it.
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3;
		control = false;
		yield return new WaitForSeconds(2f);
		control = true;
	}

	/// <summary>
	/// The order of the blocks matters. Timers are clamped to zero before the later exact-zero
	/// checks read them in the same step, and knockback, sliding and idle run outside the control
	/// check.
	/// </summary>
	public void FixedUpdate()
	{
		// Writes health and energy to PlayerPrefs under the keys "Vida" and "Energia" every
		// physics step.
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		myTransform = transform;
		// Pins the height to a fixed y and clears the x and z parts of the rotation quaternion, so
		// only the y and w parts remain.
		var flwc = -1.53f;
		Vector3 position = transform.position;
		position.y = flwc;
		transform.position = position;
		Quaternion rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.x = 0;
		transform.rotation = rotation;
		var rayDirection = targetray.forward;
		RaycastHit hit;
		var h = CrossPlatformInputManager.GetAxis("Horizontal");
		var v = CrossPlatformInputManager.GetAxis("Vertical");
		// Input scaled by speed and frame time. It is used only as a facing direction for
		// LookRotation and as a zero test; actual travel comes from Translate along the forward
		// axis.
		movement = new Vector3(h * Time.deltaTime * speed, 0f, v * Time.deltaTime * speed);
		var status = GetComponent<clossestenemy>();
		// While invulnerable, the hit and fall clips, and the dash clip, sit on high layers so
		// they override the rest. Otherwise they return to layer 0 and the dash returns to -1.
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
		// Regeneration. After 3 seconds below 100 without charging, charge turns on and adds 7.5
		// per second. For example, from 40 energy, refilling takes the 3 second delay plus 60 /
		// 7.5 = 8 seconds.
		if (charge == false && energia < 100f)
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
		// Running out of energy also drops pressed1, which ends a held dash.
		if (energia < 0f)
		{
			energia = 0f;
			pressed1 = false;
		}
		// When health reaches zero, destroyed stays set, MenosVida removes the object a second
		// later, and the destroyed branch keeps pushing it back meanwhile.
		if (vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		if (vida >= 6)
		{
			vida = 6;
		}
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
			// A broken guard refills resistance and starts the recovery and invulnerability
			// timers. For example, with resistenciavalue 8, three punches at -4 each take it to -4
			// and trip this.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (recomporresisttimer > 0f)
			{
				// The fall clip plays only while 1 to 3 seconds of recovery remain.
				if (recomporresisttimer > 1f && recomporresisttimer < 3f)
				{
					anim.CrossFade("caido_001", 0.3f);
				}
				recomporresisttimer -= Time.deltaTime;
			}
			if (recomporresisttimer < 0f)
			{
				recomporresisttimer = 0f;
			}
			if (invuneravel > 0f)
			{
				atacando = false;
				anim.Stop("dash_001");
				invuneravel -= Time.deltaTime;
			}
			// Many checks compare timers to exactly 0, so every countdown is clamped to 0 rather
			// than left negative.
			if (invuneravel < 0f)
			{
				invuneravel = 0f;
			}
			if (invuneravel > 0f)
			{
				// In the last second of invulnerability, the get-up clip plays.
				if (invuneravel < 1f)
				{
					anim.CrossFade("levantar", 0.3f);
				}
			}
			// After a power punch, the character drifts forward at a third of speed.
			if (afterPP > 0f)
			{
				anim.Stop("dash_001");
				transform.Translate(Vector3.forward * speed / 3f * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if (afterPP < 0f)
			{
				afterPP = 0f;
			}
			if (control)
			{
				if (inattacktimer > 0f)
				{
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0f)
				{
					inattacktimer = 0;
				}
				// During a combo, the character lunges forward at a third of speed, unless it is
				// invulnerable.
				if (invuneravel == 0f && combotimer > 0f)
				{
					anim.Stop("dash_001");
					transform.Translate(Vector3.forward * speed / 3f * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				if (combotimer < 0f)
				{
					combotimer = 0f;
				}
				// While a ki blast winds up, the stick can re-aim the character, and the shared
				// component is flagged as busy.
				if (kiblasttimer > 0f)
				{
					if (movement != Vector3.zero)
					{
						transform.rotation = Quaternion.LookRotation(movement);
					}
					kiblasttimer -= Time.deltaTime;
					status.especial = true;
				}
				if (kiblasttimer < 0f)
				{
					atacando = false;
					kiblasttimer = 0;
					status.especial = false;
				}
				// The 0.3 second dash wind-up set in Update. Dash travel below waits until it
				// clears.
				if (dashantecipationtimer > 0f)
				{
					anim.CrossFade("dashantecipation");
					anim["dashantecipation"].speed = 1f;
					anim.Stop("pose_001");
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if (dashantecipationtimer < 0f)
				{
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
				// Held dash. It drains gastoEnergy[2] per second, keeps Berserker topped up, and
				// moves at dashspeed. The first of the 11 rays to hit layermask starts
				// AttackPunch; cont1 allows only one hit per step. rayDirection starts from
				// targetray.forward as read at the top of the step.
				if (invuneravel == 0f && pressed1 && dashtimer > 0f && dashantecipationtimer == 0f)
				{
					energia -= Time.deltaTime * gastoEnergy[2];
					anim.Stop("pose_001");
					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					if (!atacando)
					{
						anim.CrossFade("dash_001", 0.3f);
					}
					int cont1 = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
						if (cont1 == 0 && Physics.Raycast(targetray.position, rayDirection, out hit, raydist, layermask))
						{
							anim.Stop("dash_001");
							StartCoroutine(AttackPunch());
							cont1 = 1;
						}
						rayDirection = stepAngle * rayDirection;
					}
				}
				// Setting dashtimer to -0.1 makes the check below clear it to 0 in the same step.
				// That turns off the dash effect and Berserker. It waits while a special runs, which
				// keeps its Berserker.
				if (!pressed1 && especialtimer == 0f)
				{
					dashtimer = -0.1f;
				}
				// dashtimer is never counted down. It stays at dashcooldown as an on flag until
				// the Dash button is released, pressed1 drops, or AttackPunch zeroes it.
				if (dashtimer < 0f)
				{
					Berserker = 0f;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0f;
				}
				// The stick can aim the special only during its first second.
				if (especialtimer > 0f)
				{
					if (especialtimer > especialcooldown - 1f)
					{
						if (movement != Vector3.zero)
						{
							transform.rotation = Quaternion.LookRotation(movement);
						}
					}
					especialtimer -= Time.deltaTime;
					status.especial = true;
				}
				if (especialtimer < 0f)
				{
					atacando = false;
					especialtimer = 0f;
					status.especial = false;
				}
				// While Berserker runs, invulnerability is forced to zero each step.
				// OnTriggerEnter also ignores punch and ki blast hits while it is nonzero.
				if (Berserker > 0f)
				{
					invuneravel = 0f;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0f)
				{
					Berserker = 0f;
				}
				if (jumpbacktimer > 0f)
				{
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade("jumpBack", 0.3f);
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0f)
				{
					jumpbacktimer = 0f;
				}
			}
		}
		// Knockback runs outside the control and destroyed checks, so hits push the character back
		// even while control is off.
		if (movetoback > 0f)
		{
			anim.Stop("dash_001");
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (movetoback < 0f)
		{
			movetoback = 0f;
		}
		// Free movement always travels forward; the facing is set further down from the stick
		// direction.
		if (control && !destroyed && !atacando && invuneravel == 0f && !pressed && inattacktimer == 0 && dashantecipationtimer == 0)
		{
			if (CrossPlatformInputManager.GetAxis("Horizontal") != 0f || CrossPlatformInputManager.GetAxis("Vertical") != 0f)
			{
				pressionaranalogico = true;
				release = 0;
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
				anim.Stop("pose_001");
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
		// The first step after the stick is released starts a 0.5 second slide.
		if (release == 0 && !pressionaranalogico)
		{
			releasetimer = 0.5f;
			release = 1;
		}
		// The slide shows its effect, and it plays the stop clip at triple speed only when no dash
		// is active.
		if (inattacktimer == 0 && releasetimer > 0f)
		{
			slideeefect.active = true;
			anim.Stop("dash_001");
			if (dashtimer == 0f)
			{
				anim.CrossFade("dashStopGround", 0.3f);
				anim["dashStopGround"].speed = 3f;
			}
			releasetimer -= Time.deltaTime;
		}
		if (releasetimer < 0f)
		{
			slideeefect.active = false;
			releasetimer = 0;
		}
		if (control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)
		{
			transform.rotation = Quaternion.LookRotation(movement);
		}
		// Idle pose plays only when the stick is neutral and every action timer is zero.
		if (movement == Vector3.zero && !destroyed && invuneravel == 0 && inattacktimer == 0 && dashtimer == 0f && kiblasttimer == 0f && especialtimer == 0f && combotimer == 0f && releasetimer == 0)
		{
			anim.Stop("dash_001");
			anim.CrossFade("pose_001");
		}
	}

	/// <summary>
	/// Button-up checks come first, so a release in the same frame as other input is handled before
	/// new actions start.
	/// </summary>
	public void Update()
	{
		if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			pressed = false;
		}
		// A dashtimer of -0.1 makes the next FixedUpdate clear the dash state, its effect and
		// Berserker.
		if (CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if (!destroyed && invuneravel == 0f)
		{
			if (control && invuneravel == 0f)
			{
				if (CrossPlatformInputManager.GetButtonDown("Dash"))
				{
					pressed1 = true;
					dashantecipationtimer = 0.3f;
				}
				// With energy left, holding Dash arms the dash flag. Without the button held,
				// pressed1 is dropped.
				if (dashtimer == 0f && energia > 0f)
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
				// A combo starts only when no dash, attack or combo is running, and holding Attack
				// repeats it.
				if (dashtimer == 0f && inattacktimer == 0 && combotimer == 0f && (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")))
				{
					StartCoroutine(Combo());
				}
				// A ki blast needs at least 20 energy, although its cost is charged only when the
				// shot spawns.
				if (dashtimer == 0f && inattacktimer == 0 && kiblasttimer == 0f && energia >= 20f && CrossPlatformInputManager.GetButton("Kiblast"))
				{
					charge = false;
					pressed = true;
					StartCoroutine(Kiblast());
				}
				// The special needs at least 50 energy.
				if (dashtimer == 0f && especialtimer == 0f && energia >= 50f && CrossPlatformInputManager.GetButtonDown("Especial"))
				{
					charge = false;
					StartCoroutine(Especial());
				}
				if (CrossPlatformInputManager.GetButtonDown("Pause"))
				{
					// Pauses the editor.
					Debug.Break();
				}
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine. The local hits counter lets only one damage branch apply per contact.
	/// The bonus from LifeFruit is capped at 6 by FixedUpdate.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hits = 0;
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
		}
		if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
		{
			vida += 2;
		}
		if (invuneravel == 0f)
		{
			// Punch hit: input is off for one second, and only then does resistance drop by 4 and
			// the knockback start. If resistance was already at or below 0, the fall reaction
			// plays and a ground effect spawns a second later.
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
			{
				control = false;
				combotimer = 0f;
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
				yield return new WaitForSeconds(1f);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}
			// Ki blast hit: it costs one resistance and knocks back, but control stays on.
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
			// Special hit: ignores Berserker and scapetimer, cancels every running action, and
			// uses the longer knockback slot.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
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

	/// <summary>
	/// Locks actions for combocooldown. It spawns comboObj as a child at the target point, then
	/// plays four punches that alternate right and left, showing each effect for 0.1 second. If the
	/// character is destroyed or becomes invulnerable, the remaining punches are skipped. speedbody
	/// stays hidden through the punches.
	/// </summary>
	public IEnumerator Combo()
	{
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = 0;
		if (control && invuneravel == 0f)
		{
			GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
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
				anim.Play("SocoR_001");
				anim["SocoR_001"].speed = 5f;
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if (r == 1)
			{
				anim.Play("SocoL_001");
				anim["SocoL_001"].speed = 5f;
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if (r == 2)
			{
				anim.Play("SocoR_001");
				anim["SocoR_001"].speed = 5f;
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if (r == 3)
			{
				anim.Play("SocoL_001");
				anim["SocoL_001"].speed = 5f;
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
	/// The first hit always uses the right punch clip, and later hits are picked at random from
	/// four clips every 0.2 seconds.
	/// </summary>
	public IEnumerator Punchs()
	{
		combotimer = 0f;
		int randanim = 0;
		if (control && invuneravel == 0f)
		{
			GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		for (int r = 0; r < 4; r++)
		{
			if (randanim == 0)
			{
				anim.CrossFade("SocoR");
				anim["SocoR"].speed = 5f;
			}
			if (randanim == 1)
			{
				anim.CrossFade("SocoL");
				anim["SocoL"].speed = 5f;
			}
			if (randanim == 2)
			{
				anim.CrossFade("ChuteR");
				anim["ChuteR"].speed = 5f;
			}
			if (randanim == 3)
			{
				anim.CrossFade("ChuteL");
				anim["ChuteL"].speed = 5f;
			}
			yield return new WaitForSeconds(0.2f);
			randanim = Random.Range(0, 4);
		}
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Locks actions for kiblastcooldown. After that delay it spawns the blast and charges
	/// gastoEnergy[1], but only if control is still on and the character is not invulnerable.
	/// </summary>
	public IEnumerator Kiblast()
	{
		anim.CrossFade("Kiblast", 0.3f);
		anim["Kiblast"].speed = 1f;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0f)
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Berserker is set at once, so hits are ignored through the one second wind-up. The spawn, the
	/// cost and the screen effect happen only if the character still has control and is not
	/// invulnerable.
	/// </summary>
	public IEnumerator Especial()
	{
		Berserker = Berserkercooldown;
		anim.CrossFade("Kameha", 0.3f);
		anim["Kameha"].speed = 2f;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1f);
		if (control && invuneravel == 0f)
		{
			exCanvas.ExActive();
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// After one second, sets Berserker and the dash and attack locks together.
	/// </summary>
	public IEnumerator Dash()
	{
		yield return new WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Clearing pressed1 and dashtimer ends the held dash, and afterPP drives the forward drift in
	/// FixedUpdate. After 0.5 seconds the attack flags and the dash effect reset.
	/// </summary>
	public IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = 0f;
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2f;
		if (control && invuneravel == 0f)
		{
			Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds(0.5f);
		atacipationactiontime = 0f;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}

	/// <summary>
	/// Removes this object one second after the call.
	/// </summary>
	public IEnumerator MenosVida()
	{
		yield return new WaitForSeconds(1f);
		Destroy(gameObject);
	}

	/// <summary>
	/// Spawns the ground effect where the character stands one second after the call, not where it
	/// was hit.
	/// </summary>
	public IEnumerator Groundeffect()
	{
		yield return new WaitForSeconds(1f);
		Instantiate(groundeffect, transform.position, transform.rotation);
	}
}
