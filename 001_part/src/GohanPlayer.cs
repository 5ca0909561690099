/*
 * Runs a player-controlled fighter on a fixed plane, driven by cross-platform input. Update reads
 * the buttons each frame, sets flags and timers, and starts the Combo, Kiblast and Especial
 * coroutines. FixedUpdate then counts those timers down, moves the transform, picks animation
 * clips and regenerates energy. Most actions are float timers where a nonzero value means "in
 * progress", and many gates require other timers to be exactly zero, so each countdown clamps back
 * to 0. OnTriggerEnter applies enemy hits by object name, lowering vida and resistencia and
 * setting knockback. Start keeps control off for its first two seconds while it looks up the child
 * objects that the other methods use.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class GohanPlayer : MonoBehaviour
{
	public bool control;
	public bool atacando;
	/// <summary>
	/// Life points, capped at 6 by FixedUpdate; at 0 or below the object is marked destroyed and
	/// removed one second later.
	/// </summary>
	public int vida;
	/// <summary>
	/// Energy from 0 to 100, clamped in FixedUpdate; regeneration only runs while charge is true.
	/// </summary>
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Energy costs by index: 1 per ki blast, 2 per second of dashing, 3 per special.
	/// </summary>
	public int[] gastoEnergy;
	public Transform Player;
	public Transform myTransform;
	public Animation anim;
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Stagger meter; once it drops below 0, FixedUpdate starts a knockdown and refills it from
	/// resistenciavalue.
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
	/// While above zero, FixedUpdate holds invuneravel at 0, and punch and ki blast triggers are
	/// ignored; special hits still land.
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
	/// Yaw step of 5 degrees, used to sweep the dash ray fan.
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
	/// <summary>
	/// releasetimer is the 0.5 s slide after the stick is let go; release latches so the slide
	/// starts once per release.
	/// </summary>
	public float releasetimer;
	public int release;
	public GameObject slideeefect;
	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;
	public GameObject morteControll;
	public ExSpeedLines exCanvas;

	public GohanPlayer()
	{
		// Eleven rays stepped by this angle sweep 50 degrees to one side of targetray.forward.
		stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
	}

	/// <summary>
	/// Runs as a coroutine; input is locked for two seconds after the references below are
	/// resolved.
	/// </summary>
	public virtual IEnumerator Start()
	{
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = (Animation)GetComponent(typeof(Animation));
		target = ((Component)Player.transform.Find("target(Player)")).gameObject;
		targetray = ((Component)Player.transform.Find("targetray(Player)")).transform;
		dasheffectobj = ((Component)Player.transform.Find("DashNormal")).gameObject;
		destroyedObj = ((Component)Player.transform.Find("DestroyedImpulse")).gameObject;
		dashantecipationeffect = ((Component)Player.transform.Find("antecipationDash")).gameObject;
		slideeefect = ((Component)Player.transform.Find("effectslide")).gameObject;
		if (speedbody == null)
		{
			speedbody = ((Component)Player.transform.Find("BodyNormal")).gameObject;
		}
		// Slots 2 and 3 reuse the same objects as 0 and 1, so Combo's four hits alternate right
		// and left effects.
		punchseffects[0] = ((Component)Player.transform.Find("Punchs1/PunchR")).gameObject;
		punchseffects[1] = ((Component)Player.transform.Find("Punchs1/PunchL")).gameObject;
		punchseffects[2] = ((Component)Player.transform.Find("Punchs1/PunchR")).gameObject;
		punchseffects[3] = ((Component)Player.transform.Find("Punchs1/PunchL")).gameObject;
		// Disabling slots 0 and 1 also covers 2 and 3, since they are the same objects.
		punchseffects[0].active = false;
		punchseffects[1].active = false;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		// Layer -1 puts the dash clip below the layer-0 clips so they override it; PowerPunch on
		// layer 3 overrides the dash.
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3;
		control = false;
		yield return new WaitForSeconds(2f);
		control = true;
	}

	public virtual void FixedUpdate()
	{
		// Publishes the current life and energy every physics step under the keys Vida and
		// Energia.
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		myTransform = ((Component)this).transform;
		// Pins the height and keeps only yaw by zeroing the rotation's x and z components.
		Vector3 position = ((Component)this).transform.position;
		position.y = -1.53f;
		((Component)this).transform.position = position;
		Quaternion rotation = ((Component)this).transform.rotation;
		rotation.z = 0f;
		((Component)this).transform.rotation = rotation;
		rotation = ((Component)this).transform.rotation;
		rotation.x = 0f;
		((Component)this).transform.rotation = rotation;
		Vector3 rayDirection = targetray.forward;
		RaycastHit hitInfo = default(RaycastHit);
		float horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
		float vertical = CrossPlatformInputManager.GetAxis("Vertical");
		// Scaled by speed and deltaTime, but used only as a facing direction and a zero test;
		// actual movement uses speed directly.
		movement = new Vector3(horizontal * Time.deltaTime * speed, 0f, vertical * Time.deltaTime * speed);
		// Only this component's especial flag is used, set while a ki blast or special is running.
		clossestenemy component = (clossestenemy)((Component)this).GetComponent(typeof(clossestenemy));
		// While invulnerable, the hit and fall animations sit on high layers so they override
		// attack and dash clips. At zero they drop back down.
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
		// Regeneration starts after 3 s without charging below 100, then adds 15/2 = 7.5 per
		// second, so 0 to 100 takes about 13.3 s. Kiblast and Especial clear charge, which
		// restarts the delay.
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
		// Running out of energy also drops the dash hold, which ends the dash on this step.
		if (energia < 0f)
		{
			energia = 0f;
			pressed1 = false;
		}
		if (vida <= 0)
		{
			// A new MenosVida coroutine starts on each step while vida stays at or below 0; the
			// first one to finish destroys the object after one second.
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
			((Component)this).transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (!destroyed)
		{
			dist = Vector3.Distance(myTransform.position, Player.position);
			// Knockdown: the recovery timer starts, the meter is refilled, and invulnerability
			// runs for invunecooldown seconds.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (!(recomporresisttimer <= 0f))
			{
				// The fall clip plays only while the recovery timer is strictly between 1 and 3
				// seconds.
				if (!(recomporresisttimer <= 1f) && !(recomporresisttimer >= 3f))
				{
					anim.CrossFade("caido_001", 0.3f);
				}
				recomporresisttimer -= Time.deltaTime;
			}
			if (recomporresisttimer < 0f)
			{
				recomporresisttimer = 0f;
			}
			if (!(invuneravel <= 0f))
			{
				atacando = false;
				anim.Stop("dash_001");
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0f)
			{
				invuneravel = 0f;
			}
			// The levantar clip plays during the last second of invulnerability.
			if (!(invuneravel <= 0f) && !(invuneravel >= 1f))
			{
				anim.CrossFade("levantar", 0.3f);
			}
			// After a power punch, the body drifts forward at a third of speed for afterPPcooldown
			// seconds.
			if (!(afterPP <= 0f))
			{
				anim.Stop("dash_001");
				((Component)this).transform.Translate(Vector3.forward * (speed / 3f) * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if (afterPP < 0f)
			{
				afterPP = 0f;
			}
			if (control)
			{
				if (!(inattacktimer <= 0f))
				{
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0f)
				{
					inattacktimer = 0;
				}
				// Combo drift is paused while invulnerable, but the timer is still clamped below.
				if (invuneravel == 0f)
				{
					if (!(combotimer <= 0f))
					{
						anim.Stop("dash_001");
						((Component)this).transform.Translate(Vector3.forward * (speed / 3f) * Time.deltaTime);
						combotimer -= Time.deltaTime;
					}
				}
				if (combotimer < 0f)
				{
					combotimer = 0f;
				}
				if (!(kiblasttimer <= 0f))
				{
					// During a ki blast the character can still turn toward the stick.
					if (movement != Vector3.zero)
					{
						((Component)this).transform.rotation = Quaternion.LookRotation(movement);
					}
					kiblasttimer -= Time.deltaTime;
					component.especial = true;
				}
				// This reset branch runs only when the countdown dips below zero, so it fires once
				// at the end of each ki blast.
				if (kiblasttimer < 0f)
				{
					atacando = false;
					kiblasttimer = 0f;
					component.especial = false;
				}
				// Update sets this to 0.3 s on a Dash press; the dash movement below waits until
				// it is back to 0.
				if (!(dashantecipationtimer <= 0f))
				{
					anim.CrossFade("dashantecipation", 0.3f);
					anim["dashantecipation"].speed = 1f;
					anim.Stop("pose_005");
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if (dashantecipationtimer < 0f)
				{
					dashantecipationtimer = 0f;
					dashantecipationeffect.active = false;
				}
				if (invuneravel == 0f && pressed1)
				{
					// dashtimer is not counted down here: it stays at dashcooldown while Dash is
					// held and is ended by the -0.1 reset below. Each dash step refreshes
					// Berserker.
					if (!(dashtimer <= 0f) && dashantecipationtimer == 0f)
					{
						energia -= Time.deltaTime * (float)gastoEnergy[2];
						anim.Stop("pose_005");
						Berserker = Berserkercooldown;
						dasheffectobj.active = true;
						((Component)this).transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						if (!atacando)
						{
							anim.CrossFade("dash_001", 0.3f);
						}
						int punchStarted = 0;
						posplayer = Player.position;
						newdist = Vector3.Distance(((Component)this).transform.position, posplayer);
						// Each ray is rotated 5 degrees further than the last. The first ray that
						// hits layermask starts AttackPunch, and punchStarted stops more punches
						// on this step; AttackPunch then clears pressed1 and dashtimer, which ends
						// the dash.
						for (int i = 0; i < 11; i++)
						{
							Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
							if (punchStarted == 0 && Physics.Raycast(targetray.position, rayDirection, out hitInfo, raydist, layermask.value))
							{
								anim.Stop("dash_001");
								StartCoroutine(AttackPunch());
								punchStarted = 1;
							}
							rayDirection = stepAngle * rayDirection;
						}
					}
				}
				// Any negative value works here: the next check clears Berserker and the dash
				// effect and resets dashtimer to 0.
				// It waits while a special runs, which keeps its Berserker.
				if (!pressed1 && especialtimer == 0f)
				{
					dashtimer = -0.1f;
				}
				if (dashtimer < 0f)
				{
					Berserker = 0f;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0f;
				}
				if (!(especialtimer <= 0f))
				{
					// Steering is allowed only in the first second; for example, with
					// especialcooldown 3, only while the timer is above 2.
					if (!(especialtimer <= especialcooldown - 1f) && movement != Vector3.zero)
					{
						((Component)this).transform.rotation = Quaternion.LookRotation(movement);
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
					anim.CrossFade("jumpBack", 0.3f);
					((Component)this).transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0f)
				{
					jumpbacktimer = 0f;
				}
			}
		}
		// Knockback sits outside the control and destroyed checks, so it still pushes during hit
		// stun.
		if (!(movetoback <= 0f))
		{
			anim.Stop("dash_001");
			movetoback -= Time.deltaTime;
			((Component)this).transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (movetoback < 0f)
		{
			movetoback = 0f;
		}
		// Free movement only runs when no action, hit, attack lock or dash anticipation is active.
		// Moving forward works because the facing is set from the stick below.
		if (control && !destroyed && !atacando && invuneravel == 0f && !pressed && inattacktimer == 0f && dashantecipationtimer == 0f)
		{
			if (CrossPlatformInputManager.GetAxis("Horizontal") != 0f || CrossPlatformInputManager.GetAxis("Vertical") != 0f)
			{
				pressionaranalogico = true;
				release = 0;
				((Component)this).transform.Translate(Vector3.forward * speed * Time.deltaTime);
				anim.Stop("pose_005");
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
		// A stick release with no slide latched starts a 0.5 s slide; pushing the stick again
		// clears the latch.
		if (release == 0 && !pressionaranalogico)
		{
			releasetimer = 0.5f;
			release = 1;
		}
		if (inattacktimer == 0f && !(releasetimer <= 0f))
		{
			slideeefect.active = true;
			anim.Stop("dash_001");
			// The stop clip is skipped while a dash is active.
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
		if (control && !destroyed && invuneravel == 0f && inattacktimer == 0f && movement != Vector3.zero)
		{
			((Component)this).transform.rotation = Quaternion.LookRotation(movement);
		}
		// The idle pose plays only when there is no stick input, the character is not destroyed,
		// and every action timer is zero.
		if (!(movement == Vector3.zero) || destroyed || invuneravel != 0f || inattacktimer != 0f || dashtimer != 0f || !(kiblasttimer == 0f) || !(especialtimer == 0f) || combotimer != 0f || !(releasetimer == 0f))
		{
			return;
		}
		anim.Stop("dash_001");
		anim.CrossFade("pose_005");
	}

	/// <summary>
	/// Reads buttons every frame and sets the flags and timers that FixedUpdate consumes.
	/// </summary>
	public virtual void Update()
	{
		if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			pressed = false;
		}
		if (CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			// The negative value makes the next FixedUpdate run its dash reset branch.
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if (!destroyed && invuneravel == 0f)
		{
			if (!control || !(invuneravel <= 0f))
			{
				return;
			}
			if (CrossPlatformInputManager.GetButtonDown("Dash"))
			{
				pressed1 = true;
				dashantecipationtimer = 0.3f;
			}
			// A held Dash with energy above 0 arms dashtimer, which then blocks combo, ki blast
			// and special until it is reset.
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
			// Requires 20 energy up front, but the gastoEnergy[1] cost is taken only when the
			// blast spawns.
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
			if (CrossPlatformInputManager.GetButtonDown("Pause"))
			{
				// Debug.Break pauses the game when it runs in the editor.
				Debug.Break();
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine. hits is local and starts at 0 on every call, so the later branches are
	/// skipped once the punch branch has counted its hit.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hits = default(int);
		// The dead zone removes the object after one second, whatever the invulnerability state.
		if (((Component)colliderTrigger).gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
		}
		if (hits == 0 && ((UnityEngine.Object)((Component)colliderTrigger).gameObject).name == "LifeFruit")
		{
			// The cap of 6 is applied later in FixedUpdate.
			vida += 2;
		}
		if (invuneravel == 0f)
		{
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && ((UnityEngine.Object)((Component)colliderTrigger).gameObject).name == "ImpulsePunchEnemy")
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
				// Life drops at once, but the meter loss and knockback wait one second. For
				// example, with resistenciavalue 8, two hits reach 0, the third plays the fall
				// pre-reaction and lands at -4, and that starts a knockdown.
				vida--;
				hits++;
				yield return new WaitForSeconds(1f);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && ((UnityEngine.Object)((Component)colliderTrigger).gameObject).name == "ImpulseKiblastEnemy")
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
			// Special hits ignore Berserker and scapetimer, cancel every running action, and use
			// the longer knockback.
			if (hits == 0 && ((UnityEngine.Object)((Component)colliderTrigger).gameObject).name == "ImpulseEspecialEnemy")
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
	/// Sets both the combo timer and the attack lock to combocooldown, spawns comboObj as a child
	/// at the target point, and throws four punches of about 0.2 s each, then waits 0.5 s. Punches
	/// are skipped while destroyed or invulnerable.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim = default(int);
		if (control && invuneravel == 0f)
		{
			GameObject gameObject = ((GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation));
			gameObject.transform.parent = ((Component)this).transform;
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
				anim.Play("SocoR_001", PlayMode.StopSameLayer);
				anim["SocoR_001"].speed = 5f;
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if (r == 1)
			{
				anim.Play("SocoL_001", PlayMode.StopSameLayer);
				anim["SocoL_001"].speed = 5f;
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if (r == 2)
			{
				anim.Play("SocoR_001", PlayMode.StopSameLayer);
				anim["SocoR_001"].speed = 5f;
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if (r == 3)
			{
				anim.Play("SocoL_001", PlayMode.StopSameLayer);
				anim["SocoL_001"].speed = 5f;
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			yield return new WaitForSeconds(0.1f);
			punchseffects[r].active = false;
			Debug.Log(randanim);
		}
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// randanim starts at 0, so the first clip is always SocoR; after that each of the four hits
	/// picks one of four clips at random every 0.2 s.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0f;
		int randanim = default(int);
		if (control && invuneravel == 0f)
		{
			GameObject gameObject = ((GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation));
			gameObject.transform.parent = ((Component)this).transform;
		}
		for (int i = 0; i < 4; i++)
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
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// The blast spawns and its energy is charged only if control is still held and there is no
	/// invulnerability after the wind-up, so being hit cancels it at no cost.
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
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Berserker starts at once, which shields the one-second wind-up from punch and ki blast hits.
	/// The projectile and cost follow only if control is still held.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		Berserker = Berserkercooldown;
		anim.CrossFade("Masenko", 0.3f);
		anim["Masenko"].speed = 4f;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1f);
		if (control && invuneravel == 0f)
		{
			exCanvas.ExActive();
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// After one second, sets Berserker, the dash timer and the attack lock together.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		yield return new WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Ends the dash, plays PowerPunch, spawns dashObj, and starts the afterPP forward drift; state
	/// is cleared half a second later.
	/// </summary>
	public virtual IEnumerator AttackPunch()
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
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	public virtual IEnumerator MenosVida()
	{
		yield return new WaitForSeconds(1f);
		Destroy(((Component)this).gameObject);
	}

	/// <summary>
	/// Spawns the ground effect one second after a heavy hit, at this object's pose at that moment.
	/// </summary>
	public virtual IEnumerator Groundeffect()
	{
		yield return new WaitForSeconds(1f);
		Instantiate(groundeffect, ((Component)this).transform.position, ((Component)this).transform.rotation);
	}

	public virtual void Main()
	{
	}
}
