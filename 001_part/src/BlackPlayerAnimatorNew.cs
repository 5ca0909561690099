/*
 * Drives a player-controlled fighter: Update reads CrossPlatformInputManager buttons and starts
 * timed actions (reflect, combo, kiblast, special, dash), while FixedUpdate counts their timers
 * down, moves and turns the transform, regenerates energy and applies knockback and falling. Most
 * actions are float timers that coroutines set to a cooldown. FixedUpdate decrements each positive
 * timer and clamps it to zero on the step it goes negative, and many gates test for exactly zero.
 * OnTriggerEnter applies damage from enemy hit objects, chosen by name, and sets knockback. Each
 * physics step copies the timers and press flags to a CharacterAnimator on the same object and
 * writes life and energy to PlayerPrefs.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class BlackPlayerAnimatorNew : MonoBehaviour
{
	/// <summary>
	/// Gates input in Update and most timed behaviour in FixedUpdate; Start holds it false for two
	/// seconds, and falling or being destroyed clears it.
	/// </summary>
	public bool control;
	
	public bool atacando;
	
	/// <summary>
	/// Lowered by one on each damaging trigger, raised by two by a LifeFruit, capped at 6 in
	/// FixedUpdate; at zero or below, the object is destroyed after one second.
	/// </summary>
	public int vida;
	
	/// <summary>
	/// Kept between 0 and 100: the dash drains it per second, kiblast and special take a cost per
	/// use, and it regenerates at 7.5 per second after a three-second delay.
	/// </summary>
	public float energia;
	
	public float delaytocharge;
	
	public bool charge;
	
	/// <summary>
	/// Read by index: 1 is the kiblast cost, 2 the dash drain per second, 3 the special cost.
	/// </summary>
	public int[] gastoEnergy;
	
	public Transform Player;
	
	public Transform myTransform;
	
	public Animator anim;
	
	/// <summary>
	/// Seconds of invulnerability left; while positive it cancels attacks, and many actions require
	/// it to be exactly zero, which the clamp in FixedUpdate provides.
	/// </summary>
	public float invuneravel;
	
	public float invunecooldown;
	
	/// <summary>
	/// Hit-stun budget: punch and special hits take 4 and kiblast hits take 1; below zero it is
	/// restored to resistenciavalue and grants invunecooldown seconds of invulnerability.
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
	
	public GameObject[] especialObjAnim;
	
	public float movetoback;
	
	/// <summary>
	/// Knockback durations: element 0 for punch and kiblast hits, element 1 for special hits.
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
	/// While positive, invuneravel is held at zero and punch and kiblast hits are ignored; dash and
	/// special set it.
	/// </summary>
	public float Berserker;
	
	public float Berserkercooldown;
	
	public bool destroyed;
	
	public GameObject destroyedObj;
	
	public float dist;
	
	public float distMax;
	
	public float distMin;
	
	public bool pressed;
	
	/// <summary>
	/// True while a dash is held; cleared on release, on a landed dash punch, on running out of
	/// energy, or when Update finds no action running and Dash not held.
	/// </summary>
	public bool pressed1;
	
	public int randomattack;
	
	public LayerMask layermask;
	
	/// <summary>
	/// A 5-degree turn about the up axis, applied repeatedly to fan the dash detection rays.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	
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
	
	public float clossestenemyTime;
	
	/// <summary>
	/// Counts damaging triggers in the current 0.05-second window; a nonzero value blocks further
	/// hits and LifeFruit pickups until OnTriggerEnter resets it.
	/// </summary>
	public int hits;

	/// <summary>
	/// Runs as a coroutine: it resolves references under the object tagged Player, hides the effect
	/// objects, then waits two seconds before enabling control.
	/// </summary>
	public IEnumerator Start()
	{
		exCanvas = ((ExSpeedLines)GameObject.Find("ExCanvas").gameObject.GetComponent(typeof(ExSpeedLines)));
		energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = ((Animator)GetComponent(typeof(Animator)));
		// Find paths are relative to the Player transform; a missing child makes the member access
		// after Find throw.
		target = ((Transform)((Transform)((Transform)Player).transform.Find("target(Player)"))).gameObject;
		targetray = ((Transform)((Transform)((Transform)Player).transform.Find("targetray(Player)"))).transform;
		dasheffectobj = ((Transform)((Transform)((Transform)Player).transform.Find("DashNormal"))).gameObject;
		destroyedObj = ((Transform)((Transform)((Transform)Player).transform.Find("DestroyedImpulse"))).gameObject;
		dashantecipationeffect = ((Transform)((Transform)((Transform)Player).transform.Find("antecipationDash"))).gameObject;
		slideeefect = ((Transform)((Transform)((Transform)Player).transform.Find("effectslide"))).gameObject;
		if (speedbody == null)
			speedbody = ((Transform)((Transform)((Transform)Player).transform.Find("BodyNormal"))).gameObject;
		// punchseffects must already hold at least four slots and reflectpoints three, because
		// these arrays are filled by index and not created here.
		punchseffects[0] = ((Transform)((Transform)((Transform)Player).transform.Find("Punchs1/PunchR"))).gameObject;
		punchseffects[1] = ((Transform)((Transform)((Transform)Player).transform.Find("Punchs1/PunchL"))).gameObject;
		punchseffects[2] = ((Transform)((Transform)((Transform)Player).transform.Find("Punchs1/PunchR"))).gameObject;
		punchseffects[3] = ((Transform)((Transform)((Transform)Player).transform.Find("Punchs1/PunchL"))).gameObject;
		punchseffects[0].active = false;
		punchseffects[1].active = false;
		reflectpoints[0] = ((Transform)((Transform)((Transform)Player).transform.Find("target(Reflect)/Left"))).gameObject;
		reflectpoints[1] = ((Transform)((Transform)((Transform)Player).transform.Find("target(Reflect)/Right"))).gameObject;
		reflectpoints[2] = ((Transform)((Transform)((Transform)Player).transform.Find("target(Reflect)/Front"))).gameObject;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		slideeefect.active = false;
		dashantecipationeffect.active = false;
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
	}

	public void FixedUpdate()
	{
		bool trueValue;
		trueValue = true;
		((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).timers[1] = combotimer;
		((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).timers[2] = dashtimer;
		((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).timers[3] = kiblasttimer;
		((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).timers[4] = especialtimer;
		((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).timers[5] = dashantecipationtimer;
		((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).timers[6] = recomporresisttimer;
		((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).timers[7] = movement.magnitude;
		((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).analogicoprecionado = pressionaranalogico;
		((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).timers[8] = movetoback;
		((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).timers[9] = movetoback;
		((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).dashprecionado = pressed1;
		((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).kiblastprecionado = pressed;
		((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).reflect = reflect;
		// Writes life and energy every step under the keys Vida and Energia.
		PlayerPrefs.SetInt("Vida", vida);
		PlayerPrefs.SetFloat("Energia", energia);
		myTransform = transform;
		float fallPitch;
		float backPitch;
		Vector3 rayDirection;
		RaycastHit hit;
		float x;
		float y;
		clossestenemy enemyFinder;
		int punched;
		int i;
		GameObject rockCrush;
		float groundY;
		Vector3 groundedPosition;
		int zeroZ;
		Quaternion flatRotationZ;
		int zeroX;
		Quaternion flatRotationX;
		float pitch;
		Vector3 fallAngles;
		float backPitchNegated;
		Vector3 backAngles;
		float newY;
		Vector3 newPosition;
		// Unless falling, the height is pinned to -1.53 every step, so translations in this method
		// cannot leave that plane.
		if (!caindo)
		{
			groundY = -1.53f;
			groundedPosition = transform.position;
			groundedPosition.y = newY = groundY;
			transform.position = newPosition = groundedPosition;
		}
		// Zeroing the x and z components of the rotation quaternion each step clears tilt left
		// from earlier steps; the fall branch applies its pitch after this.
		zeroZ = 0;
		flatRotationZ = transform.rotation;
		float newZ;
		flatRotationZ.z = newZ = zeroZ;
		Quaternion newRotationZ;
		transform.rotation = newRotationZ = flatRotationZ;
		zeroX = 0;
		flatRotationX = transform.rotation;
		float newX;
		flatRotationX.x = newX = zeroX;
		Quaternion newRotationX;
		transform.rotation = newRotationX = flatRotationX;
		// A fall, started by a DeadZone trigger, picks its direction once through caidoDirection:
		// forward if no knockback runs, backward if knockback runs or the object is destroyed. The
		// choice then holds for all later steps.
		if (caindo)
		{
			control = false;
			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;
			if (movetoback == 0)
			{
				if (caidoDirection == 0)
					caidoDirection = 1;
				if (caidoDirection == 1)
				{
					fallPitch = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
					pitch = fallPitch;
					fallAngles = transform.eulerAngles;
					float newPitch;
					fallAngles.x = newPitch = pitch;
					Vector3 newAngles;
					transform.eulerAngles = newAngles = fallAngles;
					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if (movetoback > 0 || destroyed == trueValue)
			{
				if (caidoDirection == 0)
					caidoDirection = 2;
				if (caidoDirection == 2)
				{
					// Holding movetoback at 1 keeps the knockback block further down pushing
					// backward for the whole fall.
					movetoback = 1;
					backPitch = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
					backPitchNegated = backPitch;
					backAngles = transform.eulerAngles;
					float newBackPitch;
					backAngles.x = newBackPitch = backPitchNegated;
					Vector3 newBackAngles;
					transform.eulerAngles = newBackAngles = backAngles;
					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}
		}
		rayDirection = targetray.forward;
		hit = default(RaycastHit);
		x = CrossPlatformInputManager.GetAxis("Horizontal");
		y = CrossPlatformInputManager.GetAxis("Vertical");
		// Stick input scaled by speed and step time; used for facing, and its magnitude goes to
		// the animator timers.
		movement = new Vector3(x * Time.deltaTime * speed, 0, y * Time.deltaTime * speed);
		enemyFinder = ((clossestenemy)GetComponent(typeof(clossestenemy)));
		// While a reflect runs, the combo timer sent to the animator is overwritten with 0 for
		// this step.
		if (!(reflecttime <= 0))
		{
			reflecttime -= Time.deltaTime;
			reflect = true;
			((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).timers[1] = 0;
		}
		if (!(reflecttime >= 0))
		{
			reflecttime = 0;
			reflect = false;
		}
		// Example: energy at 40 and not charging, so delaytocharge runs from 3 to below 0, then
		// charging adds 7.5 per second and reaches 100 after 8 more seconds. Kiblast and special
		// clear charge, so the delay countdown resumes.
		if (!charge && !(energia >= 100))
		{
			delaytocharge -= Time.deltaTime;
			if (!(delaytocharge >= 0))
			{
				charge = true;
				delaytocharge = 3;
			}
		}
		if (charge)
			energia += Time.deltaTime * 15 / 2;
		if (!(energia <= 100))
		{
			charge = false;
			energia = 100;
		}
		// Energy below zero, from the per-second dash drain, is clamped and ends the dash.
		if (!(energia >= 0))
		{
			energia = 0;
			pressed1 = false;
		}
		// This runs on every step while vida is at or below zero, so several MenosVida coroutines
		// can start; the first to finish destroys the object.
		if (vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		if (vida >= 6)
			vida = 6;
		// Once destroyed, control stays off and the object slides backward at movetobackforce.
		if (destroyed)
		{
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (!destroyed)
		{
			dist = Vector3.Distance(myTransform.position, Player.position);
			// Example with resistenciavalue 6: two punch hits give 6 - 4 - 4 = -2, so on the next
			// step it resets to 6, recomporresisttimer starts and invulnerability lasts
			// invunecooldown seconds.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			// Timers here follow one pattern: a positive value counts down by the step time, and a
			// negative one is clamped to 0 on the step it crosses, so each end-of-action branch
			// runs once.
			if (!(recomporresisttimer <= 0))
				recomporresisttimer -= Time.deltaTime;
			if (!(recomporresisttimer >= 0))
				recomporresisttimer = 0;
			if (!(invuneravel <= 0))
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (!(invuneravel >= 0))
				invuneravel = 0;
			// afterPP, set by AttackPunch, glides the character forward at a third of speed after
			// a landed dash punch.
			if (!(afterPP <= 0))
			{
				transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
				afterPP -= Time.deltaTime;
			}
			if (!(afterPP >= 0))
				afterPP = 0;
			if (control)
			{
				if (!(inattacktimer <= 0))
					inattacktimer -= Time.deltaTime;
				if (!(inattacktimer >= 0))
					inattacktimer = 0;
				// During a combo the character steps forward at a third of speed; while
				// invulnerable, both the step and the countdown pause.
				if (invuneravel == 0 && !(combotimer <= 0))
				{
					transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}
				if (!(combotimer >= 0))
					combotimer = 0;
				// While a kiblast winds up, the character turns toward the stick and
				// enemyFinder.especial stays set until the timer ends.
				if (!(kiblasttimer <= 0))
				{
					if (movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation(movement);
					kiblasttimer -= Time.deltaTime;
					enemyFinder.especial = true;
				}
				if (!(kiblasttimer >= 0))
				{
					atacando = false;
					kiblasttimer = 0;
					enemyFinder.especial = false;
				}
				// Update sets this to 0.3 on a Dash press, and the dash moves only once it is back
				// to zero: a 0.3-second wind-up with its effect shown.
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
				// While the dash runs, energy drains at gastoEnergy[2] per second and Berserker is
				// refilled every step, so hits that check Berserker are ignored throughout.
				if (invuneravel == 0 && pressed1 && !(dashtimer <= 0) && dashantecipationtimer == 0)
				{
					energia -= Time.deltaTime * gastoEnergy[2];
					Berserker = Berserkercooldown;
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					punched = default(int);
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					// Casts 11 rays from targetray, each turned a further 5 degrees by stepAngle,
					// spanning 50 degrees; the first hit on layermask starts AttackPunch, and
					// punched stops later rays from starting another.
					for (i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
						if (punched == 0 && Physics.Raycast(targetray.position, rayDirection, out hit, raydist, layermask))
						{
							// AttackPunch runs to its first yield at once and clears pressed1, so
							// the release check below ends the dash in this same step.
							StartCoroutine(AttackPunch());
							punched = 1;
						}
						rayDirection = stepAngle * rayDirection;
					}
				}
				// A released dash gets a timer of -0.1 rather than 0 so the negative-timer branch
				// below runs once and clears the effects and Berserker.
				// It waits while a special runs, which keeps its Berserker.
				if (!pressed1 && especialtimer == 0)
					dashtimer = -0.1f;
				if (!(dashtimer >= 0))
				{
					Berserker = 0;
					dasheffectobj.active = false;
					wait = 0;
					dashtimer = 0;
				}
				if (!(especialtimer <= 0))
				{
					if (!(clossestenemyTime >= 0))
						clossestenemyTime = 0;
					// clossestenemyTime, set to 1 by Especial, allows steering toward the stick
					// only during the special's first second.
					if (!(clossestenemyTime <= 0))
					{
						clossestenemyTime -= Time.deltaTime;
						if (movement != Vector3.zero)
							transform.rotation = Quaternion.LookRotation(movement);
					}
					especialtimer -= Time.deltaTime;
					enemyFinder.especial = true;
				}
				if (!(especialtimer >= 0))
				{
					atacando = false;
					especialtimer = 0;
					enemyFinder.especial = false;
				}
				// Berserker overrides invulnerability by forcing invuneravel to 0 while it runs.
				if (!(Berserker <= 0))
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (!(Berserker >= 0))
					Berserker = 0;
				if (!(jumpbacktimer <= 0))
				{
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (!(jumpbacktimer >= 0))
					jumpbacktimer = 0;
				// A held kiblast is released once energy falls below the 20 it needs to start.
				if (!(energia >= 20) && pressed)
					pressed = false;
			}
		}
		// Knockback runs outside the control and destroyed checks, so it also applies while
		// stunned or dying; when it ends, the CharacterAnimator hit flags and the rock-crush guard
		// are reset.
		if (!(movetoback <= 0))
		{
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		if (!(movetoback >= 0))
		{
			movetoback = 0;
			((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).hit = false;
			((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).hit1 = false;
			((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).hitImpact = false;
			callrockcrush = 0;
		}
		// Spawns one rock-crush effect per knockback, in its last 0.1 seconds and only while
		// invulnerable; callrockcrush guards the count until movetoback returns to zero.
		if (callrockcrush == 0 && !(invuneravel <= 0) && !(movetoback <= 0) && !(movetoback >= 0.1f))
		{
			callrockcrush++;
			rockCrush = (GameObject)GameObject.Instantiate(RockCrushHitImpact, transform.position, transform.rotation);
			rockCrush.transform.parent = transform;
		}
		// The else binds to the inner if, so pressionaranalogico is cleared only when every gate
		// passes and the stick is centred; while any gate fails, it keeps its last value.
		if (control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0)
			if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
			{
				pressionaranalogico = true;
				release = 0;
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
			}
			else
				pressionaranalogico = false;

		// release stays 0 while the stick is held; on the first step without input it starts a
		// 0.5-second slide effect, shown only while inattacktimer is zero.
		if (release == 0 && !pressionaranalogico)
		{
			releasetimer = 0.5f;
			release = 1;
		}
		if (inattacktimer == 0 && !(releasetimer <= 0))
		{
			slideeefect.active = true;
			releasetimer -= Time.deltaTime;
		}
		if (!(releasetimer >= 0))
		{
			slideeefect.active = false;
			releasetimer = 0;
		}
		// Facing follows the stick last, after this step's translations.
		if (control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)
			transform.rotation = Quaternion.LookRotation(movement);
	}

	/// <summary>
	/// Reads input every frame and starts actions; FixedUpdate counts down the timers set here.
	/// </summary>
	public void Update()
	{
		Vector3 rayDirection;
		rayDirection = targetray.forward;
		RaycastHit hit;
		hit = default(RaycastHit);
		if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
			pressed = false;
		// A released Dash uses the same -0.1 timer, so FixedUpdate runs its end-of-dash branch
		// once.
		if (CrossPlatformInputManager.GetButtonUp("Dash"))
		{
			dashtimer = -0.1f;
			pressed1 = false;
		}
		if (control && !destroyed && invuneravel == 0)
		{
			if (invuneravel == 0 && CrossPlatformInputManager.GetButtonDown("Dash"))
			{
				pressed1 = true;
				dashantecipationtimer = 0.3f;
			}
			// With nothing running and energy above zero, holding Dash arms dashtimer with
			// dashcooldown; otherwise pressed1 is cleared here.
			if (dashtimer == 0 && inattacktimer == 0 && !(energia <= 0))
				if (CrossPlatformInputManager.GetButton("Dash"))
				{
					dashtimer = dashcooldown;
				}
				else
				{
					pressed1 = false;
				}
			// An Attack input first scans 20 rays in stepAngle2 steps up to raydist2 on
			// layermask2; only the first hit object is reflected.
			if (combotimer == 0)
				if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
				{
					int found;
					found = default(int);
					for (int i = 0; i < 20; i++)
					{
						Debug.DrawRay(targetray.position, rayDirection * raydist2, Color.green);
						if (found == 0 && Physics.Raycast(targetray.position, rayDirection, out hit, raydist2, layermask2))
						{
							destroymagia = hit.transform.gameObject;
							Reflect();
							found = 1;
						}
						rayDirection = stepAngle2 * rayDirection;
					}
				}
			// Reflect sets reflecttime before this check, so a reflect in this frame blocks the
			// combo whenever reflectcooldown is above zero.
			if (reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
				if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
					StartCoroutine(Combo());
			// Kiblast starts while its button is held and needs at least 20 energy; the special
			// needs 50 and a fresh press.
			if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && !(energia < 20) && CrossPlatformInputManager.GetButton("Kiblast"))
			{
				charge = false;
				pressed = true;
				StartCoroutine(Kiblast());
			}
			if (dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && !(energia < 50) && CrossPlatformInputManager.GetButtonDown("Especial"))
			{
				charge = false;
				StartCoroutine(Especial());
			}
			// Debug.Break pauses the editor; this input is read only while control is on.
			if (CrossPlatformInputManager.GetButtonDown("Pause"))
				Debug.Break();
		}
	}

	/// <summary>
	/// Runs as a coroutine so hits resets 0.05 seconds after the trigger; the hits checks let only
	/// the first damaging trigger in that window count.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// A DeadZone destroys the object after one second and starts the fall handled in
		// FixedUpdate.
		if (colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
			caindo = true;
		}
		if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
			vida += 2;
		if (invuneravel == 0)
		{
			// Punch and kiblast hits are ignored during Berserker or scapetimer; a special hit is
			// not, and instead cancels every running action.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
			{
				control = false;
				combotimer = 0;
				// The check uses resistencia before the subtraction, so a punch landing on an
				// empty budget spawns the ground effect one second later.
				if (resistencia <= 0)
					StartCoroutine(Groundeffect());
				vida--;
				hits++;
				((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).hit1 = true;
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
				GameObject.Instantiate(groundSmokeSlide, transform.position, transform.rotation);
			}
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
			{
				if (resistencia <= 0)
					StartCoroutine(Groundeffect());
				resistencia--;
				vida--;
				hits++;
				((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).hit = true;
				movetoback = movetobackcooldown[0];
			}
			// Unlike the other hits, this one starts Groundeffect while resistencia is still
			// positive and uses knockback entry movetobackcooldown[1].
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
					StartCoroutine(Groundeffect());
				resistencia -= 4;
				vida--;
				hits++;
				((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).hitImpact = true;
				movetoback = movetobackcooldown[1];
			}
		}
		yield return new WaitForSeconds(0.05f);
		hits = 0;
	}

	/// <summary>
	/// Sets combotimer and inattacktimer to combocooldown, then plays four punch effects, each
	/// shown 0.1 s after a 0.1 s delay. A punch is skipped if the object is destroyed or
	/// invulnerable at that point; with all four the effects take 0.8 s, then 0.5 s pass before
	/// atacando and wait clear.
	/// </summary>
	public IEnumerator Combo()
	{
		combotimer = combocooldown;
		inattacktimer = combotimer;
		int randanim;
		randanim = default(int);
		if (control && invuneravel == 0)
		{
			GameObject combo = (GameObject)GameObject.Instantiate(comboObj, transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		for (int r = 0; r < 4; r++)
			if (!destroyed && invuneravel == 0)
			{
				// speedbody stays hidden while punches play and is shown again afterwards.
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
		// Random.Range with ints excludes the upper bound, so randomattack is 0 to 3.
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Spawns the combo object at the target point, then waits four 0.2-second steps plus 0.5 s;
	/// combotimer stays zero, so a new combo is not blocked.
	/// </summary>
	public IEnumerator Punchs()
	{
		combotimer = 0;
		int randanim;
		randanim = default(int);
		if (control && invuneravel == 0)
		{
			GameObject combo = (GameObject)GameObject.Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		int r = 0;
		while (r < 4)
		{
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
	/// Blocks other actions for kiblastcooldown, then fires at the target point; the shot and its
	/// gastoEnergy[1] cost are skipped if control was lost or invulnerability began during the
	/// wait.
	/// </summary>
	public IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0)
		{
			GameObject.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[1];
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Sets Berserker, so punch and kiblast hits are ignored during the one-second wind-up, then
	/// runs the ExSpeedLines effect, spawns the special and charges gastoEnergy[3], under the same
	/// check as Kiblast.
	/// </summary>
	public IEnumerator Especial()
	{
		clossestenemyTime = 1;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control && invuneravel == 0)
		{
			exCanvas.ExActive();
			GameObject.Instantiate(especialObj, target.transform.position, target.transform.rotation);
			energia -= gastoEnergy[3];
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// After one second, sets Berserker, dashtimer and inattacktimer to their cooldowns.
	/// </summary>
	public IEnumerator Dash()
	{
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

    #region CharacterController_BlackPlayerAnimator154
	/// <summary>
	/// Started by a dash ray hit: clears pressed1 and dashtimer so the dash ends this step, raises
	/// powerPunch on the CharacterAnimator for 0.5 s, and sets afterPP for the forward glide.
	/// </summary>
	public IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = 0;
		((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).powerPunch = true;
		if (control && invuneravel == 0)
			GameObject.Instantiate(dashObj, transform.position, target.transform.rotation);
		afterPP = afterPPcooldown;
		yield return new WaitForSeconds(0.5f);
		((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}

	/// <summary>
	/// Destroys this game object one second after it starts.
	/// </summary>
	public IEnumerator MenosVida()
	{
		yield return new WaitForSeconds(1);
		UnityEngine.Object.Destroy(gameObject);
	}

	/// <summary>
	/// Spawns the ground effect at the current pose one second after it starts.
	/// </summary>
	public IEnumerator Groundeffect()
	{
		yield return new WaitForSeconds(1);
		UnityEngine.Object.Instantiate(groundeffect, transform.position, transform.rotation);
	}

	/// <summary>
	/// Enables TransformationControl, then clears chargeRelease on the CharacterAnimator 0.3
	/// seconds later.
	/// </summary>
	public IEnumerator Transformation()
	{
		((TransformationControl)GetComponent(typeof(TransformationControl))).enabled = true;
		yield return new WaitForSeconds(0.3f);
		((CharacterAnimator)GetComponent(typeof(CharacterAnimator))).chargeRelease = false;
	}
    #endregion

	/// <summary>
	/// Together with raydist2 and stepAngle2, this shapes the 20-ray reflect scan in Update.
	/// </summary>
	public LayerMask layermask2;

	public GameObject[] attack;
	
	public float raydist2;
	
	public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
	
	public GameObject destroymagia;
	
	public GameObject effect;
	
	/// <summary>
	/// Seconds of reflect left; while positive, FixedUpdate keeps reflect true and Update starts no
	/// combo.
	/// </summary>
	public float reflecttime;
	
	public float reflectcooldown;
	
	public bool reflect;
	
	/// <summary>
	/// Start fills this with three spawn points, and Reflect picks one at random.
	/// </summary>
	public GameObject[] reflectpoints;
	
	public GameObject groundSmokeSlide;
	
	public GameObject RockCrushHitImpact;
	
	public int callrockcrush;
	
	/// <summary>
	/// Set by a DeadZone trigger; it stops the height pin and drives the fall in FixedUpdate.
	/// </summary>
	public bool caindo;
	
	/// <summary>
	/// Only x is used, as the target fall pitch; y and z are overwritten on each fall step.
	/// </summary>
	public Vector3 caindoRotation;
	
	/// <summary>
	/// Fall direction: 0 undecided, 1 forward, 2 backward.
	/// </summary>
	public int caidoDirection;

	/// <summary>
	/// Turns to face back along the projectile's forward and disables its BoxCollider before
	/// Destroy takes effect. It then spawns attack[1] at a random reflect point, where
	/// Random.Range(0, 3) yields 0 to 2.
	/// </summary>
	public void Reflect()
	{
		reflecttime = reflectcooldown;
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider>().enabled = false;
		UnityEngine.Object.Destroy(destroymagia);
		int pointIndex;
		pointIndex = UnityEngine.Random.Range(0, 3);
		GameObject.Instantiate(attack[1], reflectpoints[pointIndex].transform.position, reflectpoints[pointIndex].transform.rotation);
	}

	public void Main()
	{
		
	}
}
