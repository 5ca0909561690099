/*
 * A Unity controller for a player character that drives movement, a held dash that ends in a
 * punch, a four-punch combo, a ki blast, a special attack and a timed transformation. Update reads
 * button edges, sets flags and timers, and starts the attack coroutines. FixedUpdate counts those
 * timers down each physics step, moves the transform, picks animations and layers, regenerates
 * energy, and applies knockback and death. Timers are clamped back to exactly 0, and many checks
 * compare against 0 to mean idle. Start must finish its lookups under the Player-tagged object
 * before the other methods can use those references.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class VegetaTransformation : MonoBehaviour
{
	public bool control;

	public bool atacando;

	public int vida;

	public float energia;

	public float delaytocharge;

	public bool charge;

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

	public GameObject especialObjAnim;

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
	/// Rotates the dash ray by 5 degrees around the vertical axis per loop step, so the 11 rays in
	/// FixedUpdate sweep from 0 to 50 degrees off targetray's forward.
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

	public bool transformado;

	public float transformTime;

	/// <summary>
	/// Copy of the inspector value of transformTime taken in Start, because transformTime itself is
	/// counted down and must be refilled each time the transformation begins.
	/// </summary>
	private float transformDuration;

	public bool transformCharging;

	public float transformEnergia;

	public GameObject TransformEffects;

	public GameObject transformBody;

	/// <summary>
	/// Every Find result is dereferenced at once, so a missing child name throws here. Control
	/// stays off for the first 2 seconds.
	/// </summary>
	public virtual IEnumerator Start()
	{
		transformDuration = transformTime;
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
		// punchseffects needs at least four slots; slots 2 and 3 reuse the same right and left
		// objects as slots 0 and 1, so Combo's four punches alternate two effect objects.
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
		// Dash sits on layer -1 so that PowerPunch on layer 3, and other clips on higher layers,
		// take precedence over it.
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3;
		control = false;
		yield return new WaitForSeconds(2f);
		control = true;
	}

	public virtual void FixedUpdate()
	{
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		myTransform = transform;
		Vector3 forward;
		RaycastHit hit;
		// Pins the height to a fixed value and zeroes the rotation's x and z each step, keeping
		// the character upright on one plane.
		Vector3 position = transform.position;
		position.y = -1.53f;
		transform.position = position;
		Quaternion rotation = transform.rotation;
		rotation.z = 0f;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.x = 0f;
		transform.rotation = rotation;
		forward = targetray.forward;
		float h = CrossPlatformInputManager.GetAxis("Horizontal");
		float v = CrossPlatformInputManager.GetAxis("Vertical");
		// Only used as a facing direction for LookRotation and as a zero test; forward motion
		// itself comes from Translate along the current facing.
		movement = new Vector3(h * Time.deltaTime * speed, 0f, v * Time.deltaTime * speed);
		clossestenemy component = GetComponent<clossestenemy>();
		// While invulnerable, hit, fall and dash clips move to high layers so they win over attack
		// clips; they return to low layers once invulnerability ends.
		if (invuneravel > 0f)
		{
			anim["caido_001"].layer = 9;
			anim["HitImpact"].layer = 10;
			anim["Hit"].layer = 10;
			anim["Hit_001"].layer = 10;
			anim["dash_001"].layer = 10;
		}
		if (invuneravel <= 0f)
		{
			anim["caido_001"].layer = 0;
			anim["HitImpact"].layer = 0;
			anim["Hit"].layer = 0;
			anim["Hit_001"].layer = 0;
			anim["dash_001"].layer = -1;
		}
		// Regeneration starts only after 3 seconds below 100 with charge off, then adds 7.5 per
		// second. Example: from 40, reaching 100 takes 3 + 60 / 7.5 = 11 seconds. Kiblast and
		// Especial set charge to false, which restarts the delay.
		if (!charge && energia < 100f)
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
		if (energia < 0f)
		{
			energia = 0f;
			pressed1 = false;
		}
		// Holding Charge adds 1 per second, so transformEnergia needs just over 100 seconds of
		// holding to pass 100 and start the transformation. Releasing early keeps the amount
		// already gathered.
		if (!transformado)
		{
			if (transformCharging)
			{
				transformEnergia += Time.deltaTime;
			}
			if (transformEnergia > 100f)
			{
				transformEnergia = 100f;
				transformado = true;
				transformTime = transformDuration;
			}
			TransformEffects.active = false;
			transformBody.active = false;
		}
		if (transformado)
		{
			transformTime -= Time.deltaTime;
			TransformEffects.active = true;
			transformBody.active = true;
		}
		// transformTime only drops below zero while transformed, so this ends the transformation
		// and empties its meter for the next fill.
		if (transformTime < 0f)
		{
			transformTime = 0f;
			transformado = false;
			transformEnergia = 0f;
		}
		// Death takes effect through MenosVida one second later; destroyed blocks every control
		// branch below.
		if (vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		// Caps life at 6, which also bounds the +2 from LifeFruit.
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
			// A negative resistencia refills itself, starts the recovery timer and grants
			// invunecooldown seconds of invulnerability. The fall clip plays while recovery is
			// between 1 and 3 seconds left, and the get-up clip plays in the final second of
			// invulnerability.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (recomporresisttimer > 0f)
			{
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
			if (invuneravel < 0f)
			{
				invuneravel = 0f;
			}
			if (invuneravel > 0f && invuneravel < 1f)
			{
				anim.CrossFade("levantar", 0.3f);
			}
			// Forward drift at a third of speed after a PowerPunch; it runs even while input
			// control is off.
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
				// While inattacktimer is above zero, free movement, stick rotation and new attacks
				// are all blocked.
				if (inattacktimer > 0f)
				{
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0f)
				{
					inattacktimer = 0f;
				}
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
				// During a ki blast the character can still turn toward the stick, and the
				// clossestenemy component's especial flag stays set until the timer runs out.
				if (kiblasttimer > 0f)
				{
					if (movement != Vector3.zero)
					{
						transform.rotation = Quaternion.LookRotation(movement);
					}
					kiblasttimer -= Time.deltaTime;
					component.especial = true;
				}
				if (kiblasttimer < 0f)
				{
					atacando = false;
					kiblasttimer = 0f;
					component.especial = false;
				}
				if (dashantecipationtimer > 0f)
				{
					anim.CrossFade("dashantecipation", 0.3f);
					anim["dashantecipation"].speed = 1f;
					anim.Stop("pose_001");
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if (dashantecipationtimer < 0f)
				{
					dashantecipationtimer = 0f;
					dashantecipationeffect.active = false;
				}
				// Runs only once the 0.3 second anticipation has ended. It drains gastoEnergy[2]
				// per second and refills Berserker each step. dashtimer is not counted down
				// anywhere in this method, so it acts as an on flag that stays at dashcooldown
				// while Dash is held.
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
					int cont = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, forward * raydist, Color.green);
						// cont lets only the first ray that hits start AttackPunch in a step.
						// AttackPunch then clears pressed1 and dashtimer, which ends the dash
						// branch.
						if (cont == 0 && Physics.Raycast(targetray.position, forward, out hit, raydist, layermask.value))
						{
							anim.Stop("dash_001");
							StartCoroutine(AttackPunch());
							cont = 1;
						}
						forward = stepAngle * forward;
					}
				}
				if (!pressed1 && especialtimer == 0f)
				{
					// Setting dashtimer below zero lets the block underneath clear the dash effect
					// and Berserker and set the timer back to zero within the same step.
					// It waits while a special runs, which keeps its Berserker.
					dashtimer = -0.1f;
				}
				if (dashtimer < 0f)
				{
					Berserker = 0f;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0f;
				}
				if (especialtimer > 0f)
				{
					if (especialtimer > especialcooldown - 1f && movement != Vector3.zero)
					{
						transform.rotation = Quaternion.LookRotation(movement);
					}
					especialtimer -= Time.deltaTime;
					component.especial = true;
				}
				if (especialtimer < 0f)
				{
					atacando = false;
					especialtimer = 0f;
					component.especial = false;
				}
				// While Berserker runs, invulnerability is forced to zero, and OnTriggerEnter
				// ignores enemy punch and ki blast hits.
				if (Berserker > 0f)
				{
					invuneravel = 0f;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0f)
				{
					Berserker = 0f;
				}
				// Moves the character backward at normal speed for as long as jumpbacktimer stays
				// positive.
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
		// Knockback set by OnTriggerEnter from movetobackcooldown. It runs outside the control and
		// destroyed checks, so it still applies while the character is stunned.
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
		// Free running needs every lock clear. Movement is a forward Translate along the facing,
		// which the stick rotation block below keeps aligned.
		if (control == true && destroyed == false && atacando == false && invuneravel == 0f && pressed == false && inattacktimer == 0f && dashantecipationtimer == 0f)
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
		// Fires once when the stick goes idle: it starts a 0.5 second slide. release = 1 prevents
		// re-arming until the stick is pushed again, which resets release to 0.
		if (release == 0 && !pressionaranalogico)
		{
			releasetimer = 0.5f;
			release = 1;
		}
		// The slide shows its effect and plays dashStopGround at triple speed, unless a dash is
		// active.
		if (inattacktimer == 0f && releasetimer > 0f)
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
			releasetimer = 0f;
		}
		if (control == true && destroyed == false && invuneravel == 0f && inattacktimer == 0f && movement != Vector3.zero)
		{
			transform.rotation = Quaternion.LookRotation(movement);
		}
		// The idle pose is chosen only when the stick is centred and every action timer is zero.
		if (movement == Vector3.zero && !destroyed && invuneravel == 0f && inattacktimer == 0f && dashtimer == 0f && kiblasttimer == 0f && especialtimer == 0f && combotimer == 0f && releasetimer == 0f)
		{
			anim.Stop("dash_001");
			anim.CrossFade("pose_001");
		}
	}

	/// <summary>
	/// Button edges are read here because GetButtonDown and GetButtonUp are per-frame. Releasing
	/// Dash sets dashtimer below zero so that FixedUpdate clears the dash state.
	/// </summary>
	public virtual void Update()
	{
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
			if (CrossPlatformInputManager.GetButtonUp("Charge"))
			{
				transformCharging = false;
			}
			if (control && invuneravel == 0f)
			{
				if (CrossPlatformInputManager.GetButtonDown("Dash"))
				{
					pressed1 = true;
					dashantecipationtimer = 0.3f;
				}
				// A dash arms only when no dash is active and energy is above zero. Not holding
				// the button clears pressed1, so a tap that ends before this point cannot dash.
				if (dashtimer == 0f && !(energia <= 0f))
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
				if (dashtimer == 0f && inattacktimer == 0f && combotimer == 0f && (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")))
				{
					StartCoroutine(Combo());
				}
				// Kiblast needs at least 20 energy and Especial at least 50. Kiblast uses
				// GetButton, so holding it fires again each time kiblasttimer returns to zero.
				if (dashtimer == 0f && inattacktimer == 0f && kiblasttimer == 0f && !(energia < 20f) && CrossPlatformInputManager.GetButton("Kiblast"))
				{
					charge = false;
					pressed = true;
					StartCoroutine(Kiblast());
				}
				if (dashtimer == 0f && especialtimer == 0f && !(energia < 50f) && CrossPlatformInputManager.GetButtonDown("Especial"))
				{
					charge = false;
					StartCoroutine(Especial());
				}
				// Tracks the Charge button only while control is on and the character is not
				// invulnerable; otherwise the last value is kept until the release check above.
				transformCharging = CrossPlatformInputManager.GetButton("Charge");
				if (CrossPlatformInputManager.GetButtonDown("Pause"))
				{
					// Debug.Break pauses play mode in the Unity editor.
					Debug.Break();
				}
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine. hits is local and starts at 0 for each contact, so it only stops later
	/// branches within the same contact.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hits = default(int);
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
		}
		// Life is added here and capped at 6 on the next physics step.
		if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
		{
			vida += 2;
		}
		if (invuneravel == 0f)
		{
			// The resistencia cost and knockback are applied only after the 1 second wait.
			// Example: with resistencia 3, Hit_001 plays; a second later it becomes -1, and
			// FixedUpdate then starts recovery.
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
			// The special hit ignores Berserker and scapetimer, cancels every action and its
			// flags, and uses the stronger knockback in movetobackcooldown[1].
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
	/// Sets combotimer and inattacktimer to combocooldown; FixedUpdate drifts the character forward
	/// while combotimer runs. Each of the four punches plays at 5x speed, shows its effect after
	/// 0.1 s and hides it 0.1 s later. A punch is skipped if the character is destroyed or
	/// invulnerable at that point.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = default(int);
		if (control && invuneravel == 0f)
		{
			GameObject combo = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		for (int r = 0; r < 4; r++)
		{
			if (!destroyed && invuneravel == 0f)
			{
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
		}
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Plays four clips 0.2 s apart. The first is always SocoR because randanim starts at 0; each
	/// later one is chosen at random from the four.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0f;
		int randanim = default(int);
		if (control && invuneravel == 0f)
		{
			GameObject combo = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		int r = 0;
		while (r < 4)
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
			randanim = UnityEngine.Random.Range(0, 4);
			r++;
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// The projectile spawns only after kiblastcooldown seconds, and only if control is still on
	/// and the character is not invulnerable; energy is charged only when it spawns.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		anim.CrossFade("Kiblast", 0.3f);
		anim["Kiblast"].speed = 1f;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0f)
		{
			UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Berserker protects the windup. The stick can steer during the first second of especialtimer,
	/// and the projectile and energy cost follow after 1 second if control is on and the character
	/// is not invulnerable.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		especialObjAnim.active = true;
		Berserker = Berserkercooldown;
		anim.CrossFade("FinalFlash", 0.3f);
		anim["FinalFlash"].speed = 2f;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1f);
		if (control && invuneravel == 0f)
		{
			exCanvas.ExActive();
			UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		especialObjAnim.active = false;
		wait = 0;
	}

	/// <summary>
	/// After a 1 second wait, sets the dash flag, Berserker and the attack lock together.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		yield return new WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Ends the dash at once so the ray loop stops, spawns dashObj, and starts the afterPP forward
	/// drift.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = 0f;
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2f;
		if (control && invuneravel == 0f)
		{
			UnityEngine.Object.Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds(0.5f);
		atacipationactiontime = 0f;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	/// <summary>
	/// Removes the whole game object one second after it is started.
	/// </summary>
	public virtual IEnumerator MenosVida()
	{
		yield return new WaitForSeconds(1f);
		Destroy(gameObject);
	}

	/// <summary>
	/// Spawns the ground effect at the position the character has one second later.
	/// </summary>
	public virtual IEnumerator Groundeffect()
	{
		yield return new WaitForSeconds(1f);
		UnityEngine.Object.Instantiate(groundeffect, transform.position, transform.rotation);
	}

	public virtual void Main()
	{
	}
}
