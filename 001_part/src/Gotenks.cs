/*
 * Drives a player-controlled fighter: Update reads the CrossPlatformInput buttons to arm the dash
 * or start the Combo, Kiblast and Especial coroutines, FixedUpdate advances every timer and
 * applies movement, energy recharge, knockback and animation choices, and OnTriggerEnter applies
 * enemy hits. The parts share state through public float timers that FixedUpdate counts down. A
 * timer at exactly zero means idle, and a negative value is snapped back to zero, often with
 * cleanup. The coroutines set a timer and inattacktimer, wait, then spawn an attack prefab and
 * spend energia only if control is still on and invuneravel is zero. Start's Find calls under the
 * object tagged Player must finish first, since most later steps use the objects they return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class Gotenks : MonoBehaviour
{
	/// <summary>
	/// Gate for input-driven actions: false for two seconds after Start, during a punch hit's
	/// one-second stun, and once destroyed.
	/// </summary>
	public bool control;
	public bool atacando;
	public int vida;
	/// <summary>
	/// Kept between 0 and 100; recharge in FixedUpdate adds 7.5 per second once delaytocharge has
	/// counted down its 3 seconds.
	/// </summary>
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Energy costs by index: [1] is taken once per Kiblast, [2] per second while dashing, [3] once
	/// per Especial.
	/// </summary>
	public int[] gastoEnergy;
	public Transform Player;
	public Transform myTransform;
	public Animation anim;
	/// <summary>
	/// Countdown in seconds; while above zero OnTriggerEnter applies no enemy hits, Update starts
	/// no actions, and hit clips are raised to higher animation layers.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Drops by 4 per punch or especial hit and by 1 per ki blast hit; once below zero FixedUpdate
	/// refills it from resistenciavalue and starts a knockdown.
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
	/// Knockback durations: [0] after punch and ki blast hits, [1] after an especial hit.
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
	/// A 5-degree turn about the up axis, applied repeatedly to fan out the dash raycasts.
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

	public Gotenks()
	{
		stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	}

	/// <summary>
	/// Runs as a coroutine: caches exCanvas, Player and its child effect objects, switches the
	/// effects off, and keeps control off for two seconds. punchseffects needs at least four slots,
	/// and slots 2 and 3 get the same objects as slots 0 and 1.
	/// </summary>
	public virtual IEnumerator Start()
	{
		exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent("ExSpeedLines") as ExSpeedLines;
		energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = GetComponent("Animation") as Animation;
		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
		slideeefect = Player.transform.Find("effectslide").gameObject;
		if (speedbody == null) speedbody = Player.transform.Find("BodyNormal").gameObject;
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
		// Layer -1 lets every layer-0 clip override dash_001, and layer 3 lets PowerPunch play
		// over the movement clips.
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3;
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
	}

	/// <summary>
	/// One physics step: it pins height and tilt, updates energy and knockdown state, advances the
	/// attack and dash timers when control allows, moves on stick input and picks the idle or slide
	/// animation. Timers are compared with exact zero, so every negative overshoot must be clamped
	/// to 0 in the same step for later checks to see the idle state.
	/// </summary>
	public virtual void FixedUpdate()
	{
		// Publishes vida and energia under fixed PlayerPrefs keys on every physics step so other
		// scripts can read them.
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		myTransform = transform;
		// Forces the height to -1.53 and writes 0 into the rotation quaternion's raw x and z
		// components, leaving only its y and w parts.
		float posMin_y = -1.53f;
		Vector3 pos = transform.position;
		float y;
		pos.y = y = posMin_y;
		Vector3 tmp_transform_pos;
		transform.position = tmp_transform_pos = pos;
		int z_ang = 0;
		Quaternion tmp_transform_rot_z = transform.rotation;
		float z;
		tmp_transform_rot_z.z = z = z_ang;
		Quaternion tmp_transform_rot;
		transform.rotation = tmp_transform_rot = tmp_transform_rot_z;
		int x_ang = 0;
		Quaternion tmp_transform_rot_x = transform.rotation;
		float x;
		tmp_transform_rot_x.x = x = x_ang;
		Quaternion tmp_transform_rot_1;
		transform.rotation = tmp_transform_rot_1 = tmp_transform_rot_x;
		// Taken once per step, so each dash raycast fan starts from targetray's current facing.
		Vector3 forward = targetray.forward;
		RaycastHit hit = new RaycastHit();
		float moveHorizontal = CrossPlatformInputManager.GetAxis("Horizontal");
		float moveVertical = CrossPlatformInputManager.GetAxis("Vertical");
		// Scaled by deltaTime and speed, but later code only uses its direction for LookRotation
		// and tests whether it is zero.
		movement = new Vector3(moveHorizontal * Time.deltaTime * speed, 0, moveVertical * Time.deltaTime * speed);
		clossestenemy changeclose = GetComponent<clossestenemy>();
		// While invulnerable, the hit and fall clips move to layers 9 and 10 so they override the
		// others, and dash_001 is lifted from -1 to 10.
		if (invuneravel > 0L)
		{
			anim["caido_001"].layer = 9;
			anim["HitImpact"].layer = 10;
			anim["Hit"].layer = 10;
			anim["Hit_001"].layer = 10;
			anim["dash_001"].layer = 10;
		}
		// Invulnerability is clamped to 0 later in this step, so the layers are restored whenever
		// the countdown is at or below zero.
		if (invuneravel <= 0L)
		{
			anim["caido_001"].layer = 0;
			anim["HitImpact"].layer = 0;
			anim["Hit"].layer = 0;
			anim["Hit_001"].layer = 0;
			anim["dash_001"].layer = -1;
		}
		// Example: after energia drops to 40, delaytocharge counts 3 s, then charge adds 7.5 per
		// second and reaches 100 eight seconds later; passing 100 ends charging, and the delay is
		// already back at 3 for the next drain.
		if (!charge && energia < 100L)
		{
			delaytocharge -= Time.deltaTime;
			if (delaytocharge < 0L)
			{
				charge = true;
				delaytocharge = 3;
			}
		}
		if (charge) energia += Time.deltaTime * 15 / 2;
		if (energia > 100L)
		{
			charge = false;
			energia = 100;
		}
		// Running dry also clears pressed1, which ends a held dash, and Update won't re-arm the
		// dash while energia is 0.
		if (energia < 0L)
		{
			energia = 0;
			pressed1 = false;
		}
		// MenosVida is started on every step while vida is at or below zero, so several may wait
		// at once; the first to finish destroys the object.
		if (vida <= 0L)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		// Caps vida at 6, so a LifeFruit picked up at 5 only brings it to 6.
		if (vida >= 6L) vida = 6;
		// The destroyed flag is only ever set: control stays off and the body is pushed backward
		// at movetobackforce until MenosVida removes it.
		if (destroyed)
		{
			control = false;
			anim.CrossFade("HitImpact", 0.3f, PlayMode.StopSameLayer);
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (!destroyed)
		{
			dist = Vector3.Distance(myTransform.position, Player.position);
			// Knockdown: once hits push resistencia below zero it is refilled and both recovery
			// timers start. Example: with resistenciavalue 10, three punch hits give 6, 2 and -2,
			// so the third punch knocks down.
			if (resistencia < 0L)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (recomporresisttimer > 0L)
			{
				// Plays caido_001 only while the recovery countdown is between 1 and 3 seconds.
				if (recomporresisttimer > 1L && recomporresisttimer < 3L) anim.CrossFade("caido_001", 0.3f, PlayMode.StopSameLayer);
				recomporresisttimer -= Time.deltaTime;
			}
			if (recomporresisttimer < 0L) recomporresisttimer = 0;
			// While invuneravel counts down, atacando and the dash clip are cleared; its final
			// second, between 0 and 1, plays levantar.
			if (invuneravel > 0L)
			{
				atacando = false;
				anim.Stop("dash_001");
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0L) invuneravel = 0;
			if (invuneravel > 0L && invuneravel < 1L) anim.CrossFade("levantar", 0.3f, PlayMode.StopSameLayer);
			// After a PowerPunch, afterPP drifts the body forward at a third of speed for
			// afterPPcooldown seconds, even without control.
			if (afterPP > 0L)
			{
				anim.Stop("dash_001");
				transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if (afterPP < 0L) afterPP = 0;
			if (control)
			{
				if (inattacktimer > 0L) inattacktimer -= Time.deltaTime;
				if (inattacktimer < 0L) inattacktimer = 0;
				// The combo drifts forward at a third of speed while combotimer runs, but only
				// when invuneravel is 0.
				if (invuneravel == 0L && combotimer > 0L)
				{
					anim.Stop("dash_001");
					transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				if (combotimer < 0L) combotimer = 0;
				// During a ki blast the stick turns the body without moving it, since
				// inattacktimer blocks stick movement, and clossestenemy.especial stays true until
				// the timer ends.
				if (kiblasttimer > 0L)
				{
					if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
					kiblasttimer -= Time.deltaTime;
					changeclose.especial = true;
				}
				if (kiblasttimer < 0L)
				{
					atacando = false;
					kiblasttimer = 0;
					changeclose.especial = false;
				}
				// Pressing Dash starts a 0.3 s wind-up that holds the dash back, because the dash
				// block needs this timer at exactly 0.
				if (dashantecipationtimer > 0L)
				{
					anim.CrossFade("dashantecipation", 0.3f, PlayMode.StopSameLayer);
					anim["dashantecipation"].speed = 1;
					anim.Stop("pose_006");
					dashantecipationtimer -= Time.deltaTime;
					dashantecipationeffect.active = true;
				}
				if (dashantecipationtimer < 0L)
				{
					dashantecipationtimer = 0;
					dashantecipationeffect.active = false;
				}
				// Active dash: drains gastoEnergy[2] per second, keeps Berserker topped up and
				// moves at dashspeed. dashtimer is not counted down here; it stays at dashcooldown
				// until a release or AttackPunch clears it.
				if (invuneravel == 0L && pressed1 && dashtimer > 0L && dashantecipationtimer == 0L)
				{
					energia -= Time.deltaTime * gastoEnergy[2];
					anim.Stop("pose_006");
					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					if (!atacando) anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
					int hitrun = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					// Casts 11 rays from targetray, each turned 5 degrees further by stepAngle, so
					// the fan covers 50 degrees; hitrun lets only the first hit start AttackPunch
					// in this step.
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, forward * raydist, Color.green);
						if (hitrun == 0 && Physics.Raycast(targetray.position, forward, out hit, raydist, layermask))
						{
							anim.Stop("dash_001");
							StartCoroutine(AttackPunch());
							hitrun = 1;
						}
						forward = stepAngle * forward;
					}
				}
				// Releasing the dash forces a negative timer, so the cleanup below runs in the
				// same step. It waits while a special runs, which keeps its Berserker.
				if (!pressed1 && especialtimer == 0) dashtimer = -0.1f;
				// Dash cleanup drops Berserker at once, so the dash's protection ends with the
				// dash.
				if (dashtimer < 0L)
				{
					Berserker = 0;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0;
				}
				// Turning is allowed only in the special's first second, while especialtimer is
				// above especialcooldown - 1.
				if (especialtimer > 0L)
				{
					if (especialtimer > especialcooldown - 1L && movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
					especialtimer -= Time.deltaTime;
					changeclose.especial = true;
				}
				if (especialtimer < 0L)
				{
					atacando = false;
					especialtimer = 0;
					changeclose.especial = false;
				}
				// Berserker holds invuneravel at 0 on every step and, in OnTriggerEnter, blocks
				// punch and ki blast hits; especial hits still land and clear it.
				if (Berserker > 0L)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0L) Berserker = 0;
				if (jumpbacktimer > 0L)
				{
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade("jumpBack", 0.3f, PlayMode.StopSameLayer);
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0L) jumpbacktimer = 0;
			}
		}
		// Knockback from OnTriggerEnter runs even when destroyed or out of control, pushing
		// backward at movetobackforce for movetoback seconds.
		if (movetoback > 0L)
		{
			anim.Stop("dash_001");
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (movetoback < 0L) movetoback = 0;
		// Stick movement needs every action timer idle. It translates along the current facing,
		// and the LookRotation step later in this method turns that facing toward the stick.
		if (control && !destroyed && !atacando && invuneravel == 0L && !pressed && inattacktimer == 0L && dashantecipationtimer == 0L)
			if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
			{
				pressionaranalogico = true;
				release = 0;
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
				anim.Stop("pose_006");
				anim.Stop("levantar");
				if (afterPP == 0L) anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
			}
			else
			{
				// pressionaranalogico changes only when the gates above pass, so it keeps its last
				// value during attacks.
				pressionaranalogico = false;
			}
		// Fires once per stick release, since release is re-armed only when the stick is pushed
		// again. Example: letting go starts a 0.5 s slide with the slide effect on, playing
		// dashStopGround at speed 3 when no dash is armed.
		if (release == 0 && !pressionaranalogico)
		{
			releasetimer = 0.5f;
			release = 1;
		}
		if (inattacktimer == 0L && releasetimer > 0L)
		{
			slideeefect.active = true;
			anim.Stop("dash_001");
			if (dashtimer == 0L)
			{
				anim.CrossFade("dashStopGround", 0.3f, PlayMode.StopSameLayer);
				anim["dashStopGround"].speed = 3;
			}
			releasetimer -= Time.deltaTime;
		}
		if (releasetimer < 0L)
		{
			slideeefect.active = false;
			releasetimer = 0;
		}
		if (control && !destroyed && invuneravel == 0L && inattacktimer == 0L && movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
		// The idle pose plays only with no input and every timer, including the release slide, at
		// exactly 0.
		if (movement == Vector3.zero && !destroyed && invuneravel == 0L && inattacktimer == 0L && dashtimer == 0L && kiblasttimer == 0L && especialtimer == 0L && combotimer == 0L && releasetimer == 0L)
		{
			anim.Stop("dash_001");
			anim.CrossFade("pose_006");
		}
	}

	/// <summary>
	/// Reads buttons each frame. Button-up handling runs before the gates, whatever the state; new
	/// actions start only with control, no invulnerability and each action's timers at zero.
	/// </summary>
	public virtual void Update()
	{
		if (CrossPlatformInputManager.GetButtonUp("Kiblast")) pressed = false;
		// Releasing Dash sets dashtimer to -0.1 so that FixedUpdate's cleanup runs and then zeroes
		// it.
		if (CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if (!destroyed && invuneravel == 0L)
		{
			if (control && invuneravel == 0L)
			{
				if (CrossPlatformInputManager.GetButtonDown("Dash"))
				{
					pressed1 = true;
					dashantecipationtimer = 0.3f;
				}
				// While dashtimer is 0 and energia is positive, holding Dash arms it to
				// dashcooldown; not holding it clears pressed1.
				if (dashtimer == 0L && energia > 0L)
					if (CrossPlatformInputManager.GetButton("Dash")) dashtimer = dashcooldown;
					else pressed1 = false;
				// Holding Attack restarts Combo each time dashtimer, inattacktimer and combotimer
				// are all back at 0.
				if (dashtimer == 0L && inattacktimer == 0L && combotimer == 0L)
					if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")) StartCoroutine(Combo());
				// Needs at least 20 energia and stops recharge; the coroutine takes the actual
				// cost later.
				if (dashtimer == 0L && inattacktimer == 0L && kiblasttimer == 0L && energia >= 20L)
					if (CrossPlatformInputManager.GetButton("Kiblast"))
					{
						charge = false;
						pressed = true;
						StartCoroutine(Kiblast());
					}
				// Needs at least 50 energia and a fresh press of the button.
				if (dashtimer == 0L && especialtimer == 0L && energia >= 50L)
					if (CrossPlatformInputManager.GetButtonDown("Especial"))
					{
						charge = false;
						StartCoroutine(Especial());
					}
				// Debug.Break pauses the editor.
				if (CrossPlatformInputManager.GetButtonDown("Pause")) Debug.Break();
			}
		}
	}

	/// <summary>
	/// Unity runs this as a coroutine for each trigger entry. hits starts at 0 in every call and
	/// each damage branch increments it, so at most one of the three damage branches applies per
	/// entry, even after the punch branch's one-second wait.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hits;
		hits = 0;
		if (colliderTrigger.gameObject.tag == "DeadZone") StartCoroutine(MenosVida());
		if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit") vida += 2;
		if (invuneravel == 0)
		{
			// Punch hit: control is cut for one second, and resistencia and movetoback change only
			// after that wait, so FixedUpdate sees the knockdown a second after the hit.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
			{
				control = false;
				combotimer = 0;
				if (resistencia > 0) anim.CrossFade("Hit_001", 0.3f, PlayMode.StopSameLayer);
				if (resistencia <= 0L)
				{
					anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopSameLayer);
					StartCoroutine(Groundeffect());
				}
				vida--;
				hits++;
				yield return new WaitForSeconds(1);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}
			// Ki blast hit: no stun; resistencia drops by 1 at once.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
			{
				if (resistencia > 0) anim.CrossFade("Hit");
				if (resistencia <= 0L)
				{
					anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopSameLayer);
					StartCoroutine(Groundeffect());
				}
				resistencia--;
				vida--;
				hits++;
				movetoback = movetobackcooldown[0];
			}
			// Especial hit ignores Berserker and scapetimer, clears the dash, combo, especial, ki
			// blast and scape timers and both press flags, and takes 4 resistencia with the
			// knockback length from movetobackcooldown[1].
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
					anim.CrossFade("HitImpact", 0.3f, PlayMode.StopSameLayer);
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
	/// Sets combotimer and inattacktimer to combocooldown and spawns comboObj at target as a child
	/// of this transform. It then plays four alternating punches, each showing its effect for 0.1
	/// s, with speedbody hidden; with no skipped punches the sequence lasts about 1.3 s.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim;
		if (control && invuneravel == 0)
		{
			GameObject combo = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		randanim = 0;
		// A punch is skipped if the body is destroyed or invulnerable when its turn starts, so a
		// knockdown mid-combo drops the remaining punches.
		for (int r = 0; r < 4; r++)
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
			// Because Start fills slots 2 and 3 with the objects in 0 and 1, each of those two
			// effects flashes twice per combo.
			punchseffects[r].active = false;
			Debug.Log(randanim);
		}
		speedbody.active = true;
		// Random.Range with int bounds excludes the upper bound, so randomattack is 0 to 3.
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Four strikes 0.2 s apart: the first is always SocoR, then each next clip is picked at random
	/// among SocoR, SocoL, ChuteR and ChuteL. Unlike Combo it clears combotimer and sets no
	/// inattacktimer.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;
		int randanim;
		if (control && invuneravel == 0)
		{
			GameObject combo = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		randanim = 0;
		int r = 0;
		while (r < 4)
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
			randanim = UnityEngine.Random.Range(0, 4);
			r++;
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// The blast is spawned and gastoEnergy[1] paid only after kiblastcooldown, and only if control
	/// is on and invuneravel is 0 at that moment; otherwise the wind-up costs nothing.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		anim.CrossFade("Kiblast", 0.3f, PlayMode.StopSameLayer);
		anim["Kiblast"].speed = 1;
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0)
		{
			UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Raises Berserker at once, which covers the wind-up; after one second it spawns especialObj,
	/// calls exCanvas.ExActive and pays gastoEnergy[3] if still in control and not invulnerable.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		Berserker = Berserkercooldown;
		anim.CrossFade("MakanKo", 0.3f, PlayMode.StopSameLayer);
		anim["MakanKo"].speed = 2;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control && invuneravel == 0)
		{
			exCanvas.ExActive();
			UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// After one second, sets Berserker, dashtimer and inattacktimer from their cooldown fields.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Clears pressed1 and dashtimer before its first yield, so FixedUpdate's dash block stops on
	/// the next step. It spawns dashObj, starts the afterPP drift, and after 0.5 s clears the dash
	/// effect and attack flags.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = 0;
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2;
		if (control && invuneravel == 0) UnityEngine.Object.Instantiate(dashObj, target.transform.position, target.transform.rotation);
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds(0.5f);
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	/// <summary>
	/// Waits one second before destroying the object, so HitImpact and the backward push play for
	/// that second.
	/// </summary>
	public virtual IEnumerator MenosVida()
	{
		yield return new WaitForSeconds(1);
		UnityEngine.Object.Destroy(gameObject);
	}

	/// <summary>
	/// Spawns groundeffect one second after a hard hit, at the body's position at that moment.
	/// </summary>
	public virtual IEnumerator Groundeffect()
	{
		yield return new WaitForSeconds(1);
		UnityEngine.Object.Instantiate(groundeffect, transform.position, transform.rotation);
	}
}
