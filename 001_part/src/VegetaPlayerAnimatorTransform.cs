/*
 * Drives a player character from stick and button input: it moves, dashes, attacks, regenerates
 * energy, fills a transformation meter and reacts to enemy hits. Update turns button presses into
 * timers, and the coroutines set timers for each attack. FixedUpdate counts those timers down,
 * moves the body, casts the dash rays and copies the timers into CharacterAnimator. Most checks
 * test a timer for exactly 0 to mean idle, so every countdown clamps to 0 after it goes negative.
 * Main handles knockback, walking, the slide effect after the stick is released, and facing.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;
[System.Serializable]
public class VegetaPlayerAnimatorTransform : MonoBehaviour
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
	public Animator anim;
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
	public GameObject especialObj2;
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
	/// <summary>
	/// Rotates a direction 5 degrees about the vertical axis; the dash applies it after each of its
	/// 11 rays, so the rays fan from 0 to 50 degrees off targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public int randomattack;
	public LayerMask layermask;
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
	public bool transformCharging;
	public float transformEnergia;
	public GameObject TransformEffects;
	public GameObject transformBody;
	public float transformDegreaseDelay;
	public float transformActiveDelay;
	/// <summary>
	/// Runs as a coroutine: it finds the scene objects by tag and child name, hides the effects and
	/// holds control off for the first 2 seconds.
	/// </summary>
	public IEnumerator Start()
	{
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100f;
		delaytocharge = 3f;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = GetComponent<Animator>();
		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
		slideeefect = Player.transform.Find("effectslide").gameObject;
		if (speedbody == null) speedbody = Player.transform.Find("BodyNormal").gameObject;
		// punchseffects must already have at least 4 slots; slots 2 and 3 reuse the same right and
		// left children, so Combo's four punches alternate right, left, right, left.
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
		control = false;
		yield return new WaitForSeconds(2f);
		control = true;
	}
	public void FixedUpdate()
	{
		// Copies state into CharacterAnimator every physics step; its timers array needs at least
		// 10 entries, because index 9 is written.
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
		GetComponent<CharacterAnimator>().chargePressionado = transformCharging;
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		myTransform = transform;
		// Pins the height and zeroes the x and z quaternion parts, so only rotation about the
		// vertical axis remains.
		transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
		Quaternion rotation = transform.rotation;
		rotation.z = 0f;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.x = 0f;
		transform.rotation = rotation;
		Vector3 rayDirection = targetray.forward;
		RaycastHit hit = new RaycastHit();
		float horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
		float vertical = CrossPlatformInputManager.GetAxis("Vertical");
		// The per-step displacement is used only for its direction (LookRotation) and its
		// magnitude (timers[7]); the actual walking happens in Main.
		movement = new Vector3(horizontal * Time.deltaTime * speed, 0, vertical * Time.deltaTime * speed);
		clossestenemy closestEnemy = GetComponent<clossestenemy>();
		// Regeneration starts only after energy has stayed below 100 for 3 seconds, then adds 7.5
		// per second. From 40 energy, that is 3 seconds of delay plus 8 seconds to refill.
		if (!charge && !(energia >= 100))
		{
			delaytocharge -= Time.deltaTime;
			if (!(delaytocharge >= 0))
			{
				charge = true;
				delaytocharge = 3f;
			}
		}
		if (charge) energia += Time.deltaTime * 15f / 2f;
		if (!(energia <= 100))
		{
			charge = false;
			energia = 100;
		}
		// Dash drain can push energy below zero; clamping it there also drops the dash hold.
		if (!(energia >= 0))
		{
			energia = 0;
			pressed1 = false;
		}
		if (!(transformEnergia <= 100)) transformEnergia = 100;
		if (!(transformEnergia >= 0)) transformEnergia = 0;
		// The else binds to the inner if, so letting go of Charge while untransformed resets the
		// hold time. Filling at 15 per second takes about 6.7 seconds to reach 100, and the clamp
		// makes that exactly 100; holding for more than 2 more seconds then transforms for 10
		// seconds.
		if (!transformado) if (transformCharging)
			{
				if (transformEnergia == 100)
				{
					transformActiveDelay += Time.deltaTime;
					if (!(transformActiveDelay <= 2))
					{
						GetComponent<CharacterAnimator>().chargeRelease = true;
						transformado = true;
						transformTime = 10;
						StartCoroutine(Transformation());
					}
				}
			}
			else transformActiveDelay = 0;
		if (!transformado)
			if (transformCharging)
			{
				transformEnergia += Time.deltaTime * 15;
				transformDegreaseDelay = 0;
				TransformEffects.active = true;
			}
		// Decay waits 10 seconds without charging. The delay is then held at 10, so the meter
		// drains at 15 per second each step until it reaches 0.
		if (!transformado)
		{
			if (!transformCharging)
			{
				TransformEffects.active = false;
				if (!(transformEnergia <= 0))
				{
					transformDegreaseDelay += Time.deltaTime;
					if (!(transformDegreaseDelay <= 10))
					{
						transformDegreaseDelay = 10;
						transformEnergia -= Time.deltaTime * 15;
					}
				}
			}
		}
		if (!transformado)
			if (!(transformEnergia <= 100)) transformEnergia = 100;
		if (transformado)
		{
			transformTime -= Time.deltaTime;
			TransformEffects.active = false;
		}
		// When the transformation time runs out, this resets the meter and its delays and ends the
		// transformed state.
		if (!(transformTime >= 0))
		{
			transformTime = 0;
			transformEnergia = 0;
			transformTime = 0;
			transformDegreaseDelay = 0;
			transformado = false;
		}
		// Once destroyed, control stays off while the body slides back and the impulse effect
		// shows, until MenosVida removes the object.
		if (vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		// Caps life at 6; a LifeFruit (+2) can overshoot it until the next physics step.
		if (vida >= 6) vida = 6;
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (!destroyed)
		{
			dist = Vector3.Distance(myTransform.position, Player.position);
			// When resistance drops below zero it refills, starts the recovery timer and opens an
			// invulnerability window. During that window Update ignores all input but the Dash and
			// Charge releases, and atacando stays cleared.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (!(recomporresisttimer <= 0)) recomporresisttimer -= Time.deltaTime;
			if (!(recomporresisttimer >= 0)) recomporresisttimer = 0;
			// While invulnerable, any attack flag is cleared every step.
			if (!(invuneravel <= 0))
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (!(invuneravel >= 0)) invuneravel = 0;
			// Drifts forward at a third of walking speed for afterPPcooldown seconds after a power
			// punch.
			if (!(afterPP <= 0))
			{
				transform.Translate(Vector3.forward * (speed / 3) * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if (!(afterPP >= 0)) afterPP = 0;
			if (control)
			{
				// Clamping to exactly 0 matters, because Update and Main gate new actions on
				// inattacktimer == 0.
				if (!(inattacktimer <= 0)) inattacktimer -= Time.deltaTime;
				if (!(inattacktimer >= 0)) inattacktimer = 0;
				if (invuneravel == 0)
					if (!(combotimer <= 0))
					{
						transform.Translate(Vector3.forward * (speed / 3) * Time.deltaTime);
						combotimer -= Time.deltaTime;
					}
				if (!(combotimer >= 0)) combotimer = 0;
				// During a ki blast the player can still turn toward the stick, and the
				// closest-enemy component is flagged.
				if (!(kiblasttimer <= 0))
				{
					if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
					kiblasttimer -= Time.deltaTime;
					closestEnemy.especial = true;
				}
				if (!(kiblasttimer >= 0))
				{
					atacando = false;
					kiblasttimer = 0;
					closestEnemy.especial = false;
				}
				// A Dash press starts a 0.3-second anticipation; dash movement below waits for it
				// to reach 0.
				if (!(dashantecipationtimer <= 0))
				{
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if (!(dashantecipationtimer >= 0))
				{
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
				// A dash needs dashtimer set by Update and the anticipation finished. It drains
				// gastoEnergy[2] per second (gastoEnergy needs 4 entries) and keeps Berserker
				// full. The first ray that hits the layer mask starts AttackPunch, which ends the
				// dash.
				if (invuneravel == 0)
					if (pressed1)
						if (!(dashtimer <= 0) && dashantecipationtimer == 0)
						{
							energia -= Time.deltaTime * gastoEnergy[2];
							Berserker = Berserkercooldown;
							dasheffectobj.active = true;
							transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
							int punchHit = new int();
							posplayer = Player.position;
							newdist = Vector3.Distance(transform.position, posplayer);
							// rayDirection restarts from targetray.forward each step; punchHit
							// limits each step to one AttackPunch.
							for (int ray = 0; ray < 11; ray++)
							{
								Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
								if (punchHit == 0)
									if (Physics.Raycast(targetray.position, rayDirection, out hit, raydist, layermask))
									{
										StartCoroutine(AttackPunch());
										punchHit = 1;
									}
								rayDirection = stepAngle * rayDirection;
							}
						}
				// A negative value makes the check below reset the dash and its effect in the same
				// step. It waits while a special runs, which keeps its Berserker.
				if (!pressed1 && especialtimer == 0) dashtimer = -0.1f;
				if (!(dashtimer >= 0))
				{
					Berserker = 0;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0;
				}
				// Turning is allowed only in the first second of a special. For example, with a
				// cooldown of 3, the player can turn while the timer runs from 3 down to 2.
				if (!(especialtimer <= 0))
				{
					if (!(especialtimer <= (especialcooldown - 1)))
						if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
					especialtimer -= Time.deltaTime;
					closestEnemy.especial = true;
				}
				if (!(especialtimer >= 0))
				{
					atacando = false;
					especialtimer = 0;
					closestEnemy.especial = false;
				}
				// While Berserker runs (dash and specials), invulnerability is forced off, and
				// OnTriggerEnter ignores punch and ki-blast hits.
				if (!(Berserker <= 0))
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (!(Berserker >= 0)) Berserker = 0;
				if (!(jumpbacktimer <= 0))
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (!(jumpbacktimer >= 0)) jumpbacktimer = 0;
			}
		}
	}
	public void Update()
	{
		if (!destroyed)
		{
			// Releases are read before the invulnerability gate, so a dash or a charge can always
			// be stopped. The negative value lets FixedUpdate reset the dash.
			if (CrossPlatformInputManager.GetButtonUp("Dash"))
			{
				dashtimer = -0.1f;
				pressed1 = false;
			}
			if (CrossPlatformInputManager.GetButtonUp("Charge")) transformCharging = false;
			if (invuneravel == 0)
			{
				if (CrossPlatformInputManager.GetButtonUp("Kiblast")) pressed = false;
				if (control && invuneravel == 0)
				{
					if (CrossPlatformInputManager.GetButtonDown("Dash"))
					{
						pressed1 = true;
						dashantecipationtimer = 0.3f;
					}
					// The else binds to GetButton: a dash needs positive energy and a held button,
					// and a dash that ended with the button up also clears pressed1.
					if (dashtimer == 0)
						if (!(energia <= 0))
							if (CrossPlatformInputManager.GetButton("Dash")) dashtimer = dashcooldown;
							else pressed1 = false;
					// Holding Attack chains combos back to back, each starting as soon as every
					// gate timer is back at 0.
					if (dashtimer == 0)
						if (inattacktimer == 0)
							if (combotimer == 0)
								if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")) StartCoroutine(Combo());
					// A ki blast needs 20 energy. Setting charge to false stops regeneration,
					// which then waits the 3-second delay again.
					if (dashtimer == 0)
						if (inattacktimer == 0)
							if (kiblasttimer == 0)
								if (!(energia < 20))
									if (CrossPlatformInputManager.GetButton("Kiblast"))
									{
										charge = false;
										pressed = true;
										StartCoroutine(Kiblast());
									}
					// A special needs 50 energy; the transformed state picks the second special.
					if (dashtimer == 0)
						if (especialtimer == 0)
							if (!(energia < 50))
								if (CrossPlatformInputManager.GetButtonDown("Especial"))
								{
									charge = false;
									if (!transformado) StartCoroutine(Especial());
									else StartCoroutine(Especial2());
								}
					if (!transformado)
						if (CrossPlatformInputManager.GetButton("Charge")) transformCharging = true;
					if (CrossPlatformInputManager.GetButtonDown("Pause")) Debug.Break();
				}
			}
		}
	}
	/// <summary>
	/// Runs as a coroutine, so a punch hit can wait before restoring control. hits starts at 0 on
	/// each call, so a single trigger applies at most one damage branch.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hits = new int();
		if (colliderTrigger.gameObject.tag == "DeadZone") StartCoroutine(MenosVida());
		if (hits == 0)
			if (colliderTrigger.gameObject.name == "LifeFruit")
			{
				vida += 2;
			}
		// Punch and ki-blast hits are skipped during Berserker or escape time. Each one lowers
		// resistance; once it goes below zero, FixedUpdate refills it and opens the
		// invulnerability window. For example, with resistenciavalue 10, three punches bring it to
		// -2.
		if (invuneravel == 0)
		{
			if (Berserker == 0)
				if (scapetimer == 0)
					if (hits == 0)
						if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
						{
							control = false;
							combotimer = 0;
							if (resistencia <= 0) StartCoroutine(Groundeffect());
							vida -= 1;
							hits++;
							transformCharging = false;
							GetComponent<CharacterAnimator>().hit1 = true;
							// Control stays off for 1 second; resistance and knockback are applied
							// only after the wait.
							yield return new WaitForSeconds(1f);
							control = true;
							resistencia -= 4;
							movetoback = movetobackcooldown[0];
						}
			if (Berserker == 0)
				if (scapetimer == 0)
					if (hits == 0)
						if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
						{
							if (resistencia <= 0) StartCoroutine(Groundeffect());
							resistencia -= 1;
							vida -= 1;
							hits++;
							transformCharging = false;
							GetComponent<CharacterAnimator>().hit = true;
							movetoback = movetobackcooldown[0];
						}
			// A special hit ignores Berserker and escape time. It cancels every action and uses
			// the stronger knockback slot, so movetobackcooldown needs 2 entries.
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
					transformCharging = false;
					if (resistencia > 0) StartCoroutine(Groundeffect());
					resistencia -= 4;
					vida -= 1;
					hits++;
					GetComponent<CharacterAnimator>().hitImpact = true;
					movetoback = movetobackcooldown[1];
				}
		}
	}
	/// <summary>
	/// Sets both timers so walking and new actions stay blocked for combocooldown seconds. The
	/// spawned combo object is parented to the player so it follows. Each punch shows its effect
	/// after 0.1 seconds and hides it 0.1 seconds later, about 0.8 seconds in all, and the loop
	/// skips punches while destroyed or invulnerable.
	/// </summary>
	public IEnumerator Combo()
	{
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = new int();
		if (control)
			if (invuneravel == 0)
			{
				GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
				combo.transform.parent = transform;
			}
		for (int r = 0; r < 4; r++)
			if (!destroyed)
				if (invuneravel == 0)
				{
					speedbody.active = false;
					if (r == 0)
					{
						yield return new WaitForSeconds(0.1f);
						punchseffects[r].active = true;
					}
					if (r == 1)
					{
						yield return new WaitForSeconds(0.1f);
						punchseffects[r].active = true;
					}
					if (r == 2)
					{
						yield return new WaitForSeconds(0.1f);
						punchseffects[r].active = true;
					}
					if (r == 3)
					{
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
	/// Same flow as Combo without the punch effects: four 0.2-second waits, then 0.5 seconds before
	/// clearing the attack state.
	/// </summary>
	public IEnumerator Punchs()
	{
		combotimer = 0;
		int randanim = new int();
		if (control)
			if (invuneravel == 0)
			{
				GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
				combo.transform.parent = transform;
			}
		int r = 0;
		while (r < 4)
		{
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
	/// The projectile fires only after the full cooldown, and only if control remains and the
	/// player is not invulnerable; energy is charged only when it fires.
	/// </summary>
	public IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control)
			if (invuneravel == 0)
			{
				Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
				energia -= gastoEnergy[1];
			}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	/// <summary>
	/// Berserker is set first, so invulnerability stays off through the 1-second wind-up.
	/// gastoEnergy[3] is charged only if the special actually fires.
	/// </summary>
	public IEnumerator Especial()
	{
		especialObjAnim.active = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1f);
		if (control)
			if (invuneravel == 0)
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
	/// The transformed version of Especial: it spawns especialObj2 and has no animation object.
	/// </summary>
	public IEnumerator Especial2()
	{
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1f);
		if (control)
			if (invuneravel == 0)
			{
				exCanvas.ExActive();
				Instantiate(especialObj2, target.transform.position, target.transform.rotation);
				energia -= gastoEnergy[3];
			}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	/// <summary>
	/// Waits 1 second, then sets Berserker, the dash timer and the attack timer together.
	/// </summary>
	public IEnumerator Dash()
	{
		yield return new WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	/// <summary>
	/// Ends the dash at once by clearing pressed1 and dashtimer. It holds the power-punch animation
	/// flag for 0.5 seconds, while afterPP drifts the player forward.
	/// </summary>
	public IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimator>().powerPunch = true;
		if (control)
			if (invuneravel == 0)
				Instantiate(dashObj, target.transform.position, target.transform.rotation);
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}
	/// <summary>
	/// Removes the whole player object 1 second after death or a dead-zone trigger.
	/// </summary>
	public IEnumerator MenosVida()
	{
		yield return new WaitForSeconds(1f);
		Destroy(gameObject);
	}
	/// <summary>
	/// The ground effect spawns at the player's position 1 second after the hit, not at the point
	/// of impact.
	/// </summary>
	public IEnumerator Groundeffect()
	{
		yield return new WaitForSeconds(1f);
		Instantiate(groundeffect, transform.position, transform.rotation);
	}
	/// <summary>
	/// Enables TransformationControl and pulses the animator's chargeRelease flag for 0.3 seconds.
	/// </summary>
	public IEnumerator Transformation()
	{
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		GetComponent<CharacterAnimator>().chargeRelease = false;
	}
	public void Main()
	{
		// Knockback pushes the player back at movetobackforce until movetoback runs out; then the
		// animator hit flags clear.
		if (!(movetoback <= 0))
		{
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (!(movetoback >= 0))
		{
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit = false;
			GetComponent<CharacterAnimator>().hit1 = false;
			GetComponent<CharacterAnimator>().hitImpact = false;
		}
		// Walking needs control, no attack, invulnerability or ki-blast hold, and all timers at 0.
		// The player always moves along its facing, and facing comes from movement below.
		if (control)
			if (!destroyed)
				if (!atacando)
					if (invuneravel == 0)
						if (!pressed)
							if (inattacktimer == 0)
							{
								if (dashantecipationtimer == 0)
								{
									if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
									{
										pressionaranalogico = true;
										release = 0;
										transform.Translate(Vector3.forward * speed * Time.deltaTime);
									}
									else pressionaranalogico = false;
								}
							}
		// release arms the slide once per stick release: letting go starts 0.5 seconds of the
		// slide effect, and touching the stick again rearms it.
		if (release == 0)
			if (!pressionaranalogico)
			{
				releasetimer = 0.5f;
				release = 1;
			}
		if (inattacktimer == 0)
			if (!(releasetimer <= 0))
			{
				slideeefect.active = true;
				releasetimer -= Time.deltaTime;
			}
		if (!(releasetimer >= 0))
		{
			slideeefect.active = false;
			releasetimer = 0;
		}
		// movement is computed in FixedUpdate, so the facing here uses the last physics step's
		// input.
		if (control)
			if (!destroyed)
				if (invuneravel == 0)
					if (inattacktimer == 0)
						if (movement != Vector3.zero)
							transform.rotation = Quaternion.LookRotation(movement);
	}
}
